using System;
using System.Windows.Forms;
namespace LANNOTRA
{
    public class I8026W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8026W frmP = new frmI8026W(io);
                // ShowDialog blocks until the window closes; only an OK result retitles it.
                if (frmP.ShowDialog() == DialogResult.OK)
                {
                    frmP.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                frmP.Dispose();
            }
            catch (Exception ex)
            {
                // Load or display failures go to the event log under the module ID rather than
                // reaching the host.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }
}
