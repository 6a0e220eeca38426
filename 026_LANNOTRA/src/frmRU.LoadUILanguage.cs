using System;
using System.Collections;
using System.Windows.Forms;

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
            ArrayList ControlPoint = new ArrayList();
            ArrayList TextPoint = new ArrayList();
            try
            {
                if (Utility.Language == "English")
                    return;
                if (!Document.LoadUILanguage(gIO.module.ID, Utility.Language, ControlPoint, TextPoint))
                    return;
                foreach (Control item in this.Controls)
                {
                    if (item is ComboBox || item is TextBox || item is ListBox)
                    {
                        continue;
                    }
                    else if (item is TabControl)
                    {
                        TabControl tabCon = (TabControl)item;
                        for (int i = 0; i < tabCon.TabPages.Count; i++)
                        {
                            SetUIText(tabCon.TabPages[i], ControlPoint, TextPoint);
                            foreach (Control TabItem in tabCon.TabPages[i].Controls)
                            {
                                if (TabItem is ComboBox || TabItem is TextBox || TabItem is NumericUpDown || TabItem is ListBox)
                                    continue;
                                SetUIText(TabItem, ControlPoint, TextPoint);
                            }
                        }
                    }
                    else
                    {
                        SetUIText(item, ControlPoint, TextPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        private static void SetUIText(Control item, ArrayList ControlPoint, ArrayList TextPoint)
        {
            int idx = ControlPoint.IndexOf(item.Name);
            if (idx >= 0 && (string)TextPoint[idx] != "")
                item.Text = (string)TextPoint[idx];
        }
    }
}
