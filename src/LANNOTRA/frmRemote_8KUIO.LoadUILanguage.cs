using System;

namespace LANNOTRA
{
    public partial class frmRemote_8KUIO
    {
        /// <summary>
        /// The mirror of SaveUILanguage: the texts of the chosen language, set by control name on
        /// the same controls. English is the designer's own text, so nothing is read for it.
        /// </summary>
        private void LoadUILanguage()
        {
            try
            {
                Document.ApplyUILanguage(ID, this.Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }
    }
}
