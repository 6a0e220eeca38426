using System;
using System.Collections;
using System.Windows.Forms;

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
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            try
            {
                if (Utility.Language == "English")
                    return;
                if (!Document.LoadUILanguage(ID, Utility.Language, names, texts))
                    return;
                foreach (Control ctl in Controls)
                {
                    if (ctl is ComboBox || ctl is TextBox || ctl is ListBox)
                        continue;
                    if (ctl is TabControl)
                    {
                        TabControl temp = (TabControl)ctl;
                        for (int i = 0; i < temp.TabPages.Count; i++)
                        {
                            SetUIText(temp.TabPages[i], names, texts);
                            foreach (Control ctl2 in temp.TabPages[i].Controls)
                            {
                                if (ctl2 is ComboBox || ctl2 is TextBox || ctl2 is ListBox)
                                    continue;
                                SetUIText(ctl2, names, texts);
                            }
                        }
                    }
                    else
                        SetUIText(ctl, names, texts);
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        private static void SetUIText(Control ctl, ArrayList names, ArrayList texts)
        {
            int idx = names.IndexOf(ctl.Name);
            if (idx >= 0 && (string)texts[idx] != "")
                ctl.Text = (string)texts[idx];
        }
    }
}
