using System;
using System.IO;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class FolderDialog
    {
        FolderBrowserForm m_dialog;

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // Only OK counts as a chosen folder.
            return m_dialog.ShowDialog() == DialogResult.OK;
        }
    }

    /// <summary>
    /// A small folder picker: the folder's path, its sub-folders (double-click to enter, ".." to
    /// go up), OK and Cancel. As the device's own picker, SelectedPath is read back under the
    /// shell root "My Device", which FolderDialog strips.
    /// </summary>
    public class FolderBrowserForm : Form
    {
        private TextBox txtPath;
        private ListBox lstFolders;
        private Button btnOK;
        private Button btnCancel;
        private string path = string.Empty;

        public FolderBrowserForm(int x, int y)
        {
            InitializeComponent();
            Location = new System.Drawing.Point(x, y);
        }

        private void InitializeComponent()
        {
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lstFolders = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtPath.Location = new System.Drawing.Point(5, 5);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(370, 23);
            this.lstFolders.Location = new System.Drawing.Point(5, 33);
            this.lstFolders.Name = "lstFolders";
            this.lstFolders.Size = new System.Drawing.Size(370, 210);
            this.lstFolders.DoubleClick += new System.EventHandler(this.lstFolders_DoubleClick);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(195, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(290, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 283);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lstFolders);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FolderBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Choose a Folder";
            this.Load += new System.EventHandler(this.FolderBrowserForm_Load);
            this.ResumeLayout(false);
        }

        public string SelectedPath
        {
            // Get adds "My Device" in front of the shown path, while set only seeds the starting
            // folder, so the two are not symmetric. "\Temp" reads back as "My Device\Temp".
            get { return "My Device" + txtPath.Text; }
            set { path = value; }
        }

        public void Reset()
        {
            path = string.Empty;
        }

        private void FolderBrowserForm_Load(object sender, EventArgs e)
        {
            // Backslashes become the platform's separator before the first listing.
            ShowFolder(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        private void ShowFolder(string folder)
        {
            txtPath.Text = folder;
            lstFolders.Items.Clear();
            // ".." is always item 0, and the double-click handler treats item 0 as "go up".
            lstFolders.Items.Add("..");
            try
            {
                // A folder that cannot be listed shows only "..", and the error goes to the
                // console.
                foreach (string d in Directory.GetDirectories(folder))
                    lstFolders.Items.Add(Path.GetFileName(d));
            }
            catch (Exception ex)
            {
                Console.WriteLine("FolderBrowserForm " + folder + " " + ex.Message);
            }
        }

        private void lstFolders_DoubleClick(object sender, EventArgs e)
        {
            if (lstFolders.SelectedIndex == -1)
                return;
            string folder = txtPath.Text;
            // Trailing separators are trimmed so that going up leaves the last real folder. A root
            // trims to empty and stays where it is.
            string trimmed = folder.TrimEnd(Path.DirectorySeparatorChar);
            if (lstFolders.SelectedIndex == 0)
            {
                // GetDirectoryName returns null at a root, and then the current folder is kept.
                if (trimmed != string.Empty)
                    folder = Path.GetDirectoryName(trimmed) ?? folder;
            }
            else
                folder = Path.Combine(folder, (string)lstFolders.SelectedItem);
            ShowFolder(folder);
        }
    }
}
