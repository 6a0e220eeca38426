using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class HotSwap:IPlugin
    {
        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRU frm = new frmRU(io, ifOffline);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    frm.Text = io.module.ID + "====["+io.module.Firmware+"]";
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // Failures from building or showing the dialog are reported through EventCenter
                // instead of being rethrown.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }

        #endregion
    }
    /// <summary>
    /// 外部电源外种类,如87Pn的M4416
    /// </summary>
    public enum RUType
    {
        RU,
        USB,
        ET
    }
}
