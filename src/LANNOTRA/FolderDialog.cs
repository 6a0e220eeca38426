/*
 * Wraps a FolderBrowserForm behind CommonDialog, forwarding showing, resetting, disposal and the
 * selected path to the one instance built in the constructor.
 */
using System;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

namespace LANNOTRA
{
    public partial class FolderDialog : CommonDialog
    {
        public FolderDialog()
        {
            try
            {
                // If construction throws, the message is only written to the console.
                m_dialog = new FolderBrowserForm(0,0);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public DialogResult ShowDialog()
        {
            return m_dialog.ShowDialog();
        }

        public override void Reset()
        {
            m_dialog.Reset();
        }

        public string SelectedPath
        {
            get
            {
                // Drops the first nine characters; a shorter path throws
                // ArgumentOutOfRangeException.
                return m_dialog.SelectedPath.Substring(9);
            }
            set
            {
                // Stored as given, so reading it back removes nine leading characters.
                m_dialog.SelectedPath = value;
            }
        }

        public void Dispose()
        {
            m_dialog.Dispose();
        }
    }
}
