/*
 * Shows a fixed-size dialog where the user edits the comment lines for a configuration file. On
 * load it clears the shared OffLineIO.INIComment list and prefills the text. It uses either a date
 * line and an empty Description line, or the comment lines loaded for OffLineIO.oldFile from
 * Document.remoteConfigPath. Save As splits the text into lines and appends them to that list.
 * Both buttons close the form, and the OK and Cancel dialog results tell the caller which one was
 * pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LANNOTRA
{
    /// <summary>
    /// Summary description for InputBox.
    /// </summary>
    public class InputBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSaveAs.Location = new System.Drawing.Point(3, 241);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(126, 30);
            this.btnSaveAs.TabIndex = 125;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtComment.Location = new System.Drawing.Point(3, 3);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(445, 232);
            this.txtComment.TabIndex = 124;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(322, 241);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 30);
            this.btnCancel.TabIndex = 126;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(451, 278);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.txtComment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.Text = "Comments of the Configured File ";
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;

        public InputBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Events
        private void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            String text = txtComment.Text;
            // Drops one trailing newline so that a final line break adds no empty entry. For
            // example, "A\r\nB\r\n" becomes "A\r\nB\r", which splits into "A\r" and "B\r".
            if (text.EndsWith("\n")) text = text.Substring(0, text.Length - 1);
            String[] strList = text.Split('\n');
            if (strList.Length > 0)
            {
                for (int i = 0; i < strList.Length; i++)
                {
                    // Removes the carriage return left by splitting Windows line breaks on '\n',
                    // so "A\r" is stored as "A".
                    OffLineIO.INIComment.Add(strList[i].TrimEnd('\r'));	//add comment of config file
                }
            }
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void InputBox_Load(object sender, System.EventArgs e)
        {
            txtComment.Text = "";
            // The list is replaced on every load, so it holds only what the last Save As added;
            // after Cancel it stays empty.
            OffLineIO.INIComment = new System.Collections.Generic.List<string>();
            if (OffLineIO.useDefaultINI == true)
            {
                // Each prefilled line ends in "\r\n", which Save As strips again when it splits
                // the text.
                txtComment.Text = "Date Time=" + System.DateTime.Now.ToShortDateString() + "\r\n";
                txtComment.Text += "Description=";
            }
            else
            {
                System.Collections.Generic.List<string> comment = OffLineIO.LoadRemoteComment(Document.remoteConfigPath, OffLineIO.oldFile);
                if (comment.Count > 0)
                {
                    foreach (string str in comment)
                    {
                        txtComment.Text += str + "\r\n";
                    }
                }
            }
        }
        #endregion
    }
}
