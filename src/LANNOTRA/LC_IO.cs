using System;
using System.Windows.Forms;
namespace LANNOTRA
{
    public class LC_IO : IPlugin
    {
        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            // Any exception from building or showing the form is raised as an event instead of
            // reaching the host.
            try
            {
                frmLC f = new frmLC(io, ifOffline);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    f.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // ShowDialog leaves a modal form undisposed, so it is disposed here.
                f.Dispose();
            }
            catch (Exception ex)
            { EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message); }
        }

        #endregion
    }
}
