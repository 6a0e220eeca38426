using System;

namespace LANNOTRA
{
    public partial class frmRU
    {
        /// <summary>
        /// The mirror of SaveUILanguage: the texts of the chosen language, set by control name on
        /// the same controls. English is the designer's own text, so nothing is read for it.
        /// </summary>
        private void LoadUILanguage()
        {
            try
            {
                Document.ApplyUILanguage(gIO.module.ID, this.Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }
    }
}
