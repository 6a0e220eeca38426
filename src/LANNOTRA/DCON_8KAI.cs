using System;

namespace LANNOTRA
{
    public class DCON_8KAI : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRemote8KAI frm = new frmRemote8KAI(io, ifOffline);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frm.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // Dispose runs only when ShowDialog returns; an exception skips it and jumps to
                // the catch, leaving the form undisposed.
                frm.Dispose();
            }
            catch (System.Exception ex)
            {
                // Any failure to build or show the dialog is reported through EventCenter, so
                // Execute never throws to its caller.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }	
}
