
namespace LANNOTRA
{
    public class DCON_DIO : IPlugin
    {
        /// <summary>
        /// Shows the DIO dialog modally for one module and disposes it once the dialog returns.
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRemote8KDIO frmDIO = new frmRemote8KDIO(io, ifOffline);
                if (frmDIO.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frmDIO.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                frmDIO.Dispose();
            }
            catch (System.Exception excPlugIn)
            {
                // Failures while building or showing the form are reported through EventCenter
                // rather than thrown to the host.
                EventCenter.Raise( io.module.ID + "Load Form Failed", excPlugIn.Message);
            }
        }
    }
}
