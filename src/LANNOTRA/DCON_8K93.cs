using System;

namespace LANNOTRA
{
    public class DCON_8K93 : IPlugin
    {
        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRemote8K_93 frm = new frmRemote8K_93(io, ifOffline);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frm.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here explicitly.
                frm.Dispose();
            }
            catch (Exception excep)
            {
                // Any failure is reported to the host with the module ID and not rethrown, so the
                // caller keeps running.
                EventCenter.Raise(io.module.ID + "Load Form Failed", excep.Message);
            }
        }

        #endregion
    }
}
