using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class I8084W : IPlugin
    {
             public void Execute(CIO io, bool ifOffline)
            {
            try
            {
                frmI8084W frmI80842 = new frmI8084W(io);
                if (frmI80842.ShowDialog() == DialogResult.OK)
                {
                    frmI80842.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                // A form shown with ShowDialog is not disposed on close, so it is released here.
                frmI80842.Dispose();
            }
            catch (System.Exception ex)
            {
                // Failures go to the event center with the module id rather than to the host.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    
    }
}
