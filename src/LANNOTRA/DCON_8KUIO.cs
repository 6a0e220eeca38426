using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class DCON_8KUIO:IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRemote_8KUIO f = new frmRemote_8KUIO(io, ifOffline);

                // The title is set only when the dialog was confirmed.
                if (f.ShowDialog() == DialogResult.OK)
                    f.Text = io.module.ID + "====[" + io.module.Firmware + "]"; 
                f.Dispose();
            }
            catch (Exception ex)
            {
                // Construction or display failures are raised as an event instead of propagating,
                // keyed by the module ID.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }
}
