using System;
namespace LANNOTRA
{
    public class I8172W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmFRNet f = new frmFRNet(io);
                if(f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // This runs only after the dialog has closed with OK.
                    f.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                // An exception from the form skips this Dispose.
                f.Dispose();
            }
            catch (Exception ex)
            {
                // Load failures are reported as an event instead of being rethrown.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }
}
