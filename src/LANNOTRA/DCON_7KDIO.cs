namespace LANNOTRA
{
    /// <summary>
    /// The plug-in of the 7K/87K/tM/ZT digital I/O modules: their window is UI_DIO.
    /// </summary>
    public class DCON_7KDIO : IPlugin
    {
        /// <summary>
        /// Shows the DIO window modally for one module and disposes it once the dialog returns.
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                UI_DIO frmDIO = new UI_DIO(io, ifOffline);
                if (frmDIO.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frmDIO.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                frmDIO.Dispose();
            }
            catch (System.Exception excPlugIn)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", excPlugIn.Message);
            }
        }
    }
}
