using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class ChCntConfig
    {
        public byte[] configBit = new byte[8];
        public byte formatBit = 0;
    }
    public class DCON_8K84 : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        { 
            try
            {
                frmRemote8K84 dlg = new frmRemote8K84(io, ifOffline);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // Disposing only here is skipped if ShowDialog throws.
                dlg.Dispose();
            }
            catch (Exception e)
            {
                // Any exception thrown while building or showing the dialog ends up here and is
                // reported as an event, keyed by the module ID, instead of propagating to the
                // host.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }       
    }
}
