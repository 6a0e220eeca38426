
namespace LANNOTRA
{
    public class DCON_7KAI : IPlugin
    {
        /// <summary>
        /// Shows the analog input dialog modally for one 7K/87K/tM module and disposes it once the
        /// dialog returns.
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmAI_VC frmAI = new frmAI_VC(io, ifOffline);
                if (frmAI.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frmAI.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                frmAI.Dispose();
            }
            catch (System.Exception excPlugIn)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", excPlugIn.Message);
            }
        }
    }
}
