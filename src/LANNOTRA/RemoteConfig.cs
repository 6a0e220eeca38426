using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class RemoteConfig : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmRemoteConfig mydlg = new frmRemoteConfig();
                if (mydlg.ShowDialog() == DialogResult.OK)
                {
                  //do nothing
                }
                // Dispose is skipped if ShowDialog throws, because the catch below does not
                // dispose the dialog.
                mydlg.Dispose();//使用Dispose彻底释放对话框
            }
            catch (Exception ex)
            {
                // The event key is the module ID joined directly to the text, with no separator.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }
}
