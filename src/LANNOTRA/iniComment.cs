/*
 * Saves the configuration of one I/O module (a CIO) to an INI file, and for remote modules sends
 * the configuration to the module and reports the outcome. The save button first opens InputBox to
 * collect comment lines into OffLineIO.INIComment. SaveAs then asks for a path, calls
 * OffLineIO.SaveSlotConfig and records the chosen folder in Document and under HKLM in the
 * registry. ToRemote calls OffLineIO.RemoteConfig and turns its status code into a message from a
 * static lookup table. The static configFile holds the last chosen file name for every instance,
 * and ShowComment reads it to reload comments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;
using Microsoft.Win32; 

namespace LANNOTRA
{
    /// <summary>
    /// Summary description for iniComment.
    /// </summary>
    public class iniComment : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btnToIO;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Label lbComments;
        private System.Windows.Forms.Button btnSaveAs;
        /// <summary>
        /// Module this control works on; its isRemote, slotLocate and module.ID choose the save
        /// path, the default file name and the command list.
        /// </summary>
        private CIO gIO;
        private RegistryKey programName;
        private RegistryKey start;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Static tables are refilled on every construction, so each instance writes the same
        /// messages into shared arrays.
        /// </summary>
        public iniComment(CIO io)
        {
            gIO = io;
            Assembly ThisAssembly = Assembly.GetExecutingAssembly();
            AssemblyName AssemName = ThisAssembly.GetName();
            assemName = AssemName.Name;
            assemVer = AssemName.Version.ToString();	
            //dcon indication string Hex
            ConfigStatusStr[0] = "OK";
            ConfigStatusStr[1] = "Module scanned in empty slot";
            ConfigStatusStr[2] = "Commands not compiable";
            ConfigStatusStr[3] = "Configuration failed";
            ConfigStatusStr[4] = "Configuration command wrong format";
            ConfigStatusStr[5] = "Read configuration failed";
            ConfigStatusStr[6] = "Can not find module, ";
            ConfigStatusStr[7] = "Incorrect module name";
            ConfigStatusStr[8] = "INIT* pin not shorted,connect INIT* to GND and reset the power";
            ConfigStatusStr[9] = "Module address over 255 (FFh)";
            ConfigStatusStr[10] = "Command count different";
            ConfigStatusStr[11] = "Set response delay time failed";
            ConfigStatusStr[0x100] = "Protocol not supported";

            // Indexes 0 to 5 fill all six entries of this table.
            CmdStatusStr[0] = "OK";
            CmdStatusStr[1] = "Failed";
            CmdStatusStr[2] = "No response";
            CmdStatusStr[3] = "Not executed";
            CmdStatusStr[4] = "Not supported";
            CmdStatusStr[5] = "Checksum error";
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // For local modules the write-to-module button is hidden; InitializeComponent also
            // creates it hidden and disabled.
            if (io.isRemote == false)
                btnToIO.Visible = false;
        }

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnToIO = new System.Windows.Forms.Button();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.lbComments = new System.Windows.Forms.Label();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnToIO
            // 
            this.btnToIO.Enabled = false;
            this.btnToIO.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnToIO.Location = new System.Drawing.Point(0, 3);
            this.btnToIO.Name = "btnToIO";
            this.btnToIO.Size = new System.Drawing.Size(312, 30);
            this.btnToIO.TabIndex = 123;
            this.btnToIO.Text = "Write Configurations to I/O Module";
            this.btnToIO.Visible = false;
            this.btnToIO.Click += new System.EventHandler(this.btnToIO_Click);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtComment.Location = new System.Drawing.Point(3, 219);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(309, 10);
            this.txtComment.TabIndex = 121;
            this.txtComment.Visible = false;
            // 
            // lbComments
            // 
            this.lbComments.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbComments.Location = new System.Drawing.Point(17, 232);
            this.lbComments.Name = "lbComments";
            this.lbComments.Size = new System.Drawing.Size(236, 26);
            this.lbComments.Text = "Comments Of Configured File ";
            this.lbComments.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbComments.Visible = false;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSaveAs.Location = new System.Drawing.Point(1, 3);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(311, 30);
            this.btnSaveAs.TabIndex = 124;
            this.btnSaveAs.Text = "Save Configurations to the File";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // iniComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.lbComments);
            this.Controls.Add(this.btnToIO);
            this.Controls.Add(this.txtComment);
            this.Name = "iniComment";
            this.Size = new System.Drawing.Size(315, 38);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private string pathString = null;
        /// <summary>
        /// Subkey under HKEY_LOCAL_MACHINE where SaveAs stores the last save folders as the values
        /// "Remote" and "AutoConfig".
        /// </summary>
        private string keyPathString = @"SOFTWARE\Apps\Dcon_Utility";
        /// <summary>
        /// Static, so a name chosen in one instance's SaveAs is what ShowComment uses in any
        /// instance; it is empty until a save dialog is confirmed with commands present.
        /// </summary>
        private static string configFile = string.Empty;
        /// <summary>
        /// Indexed directly by the status code from OffLineIO.RemoteConfig in ToRemote.
        /// </summary>
        private static string[] ConfigStatusStr = new string[512];
        private static string[] CmdStatusStr = new string[6];

        /// <summary>
        /// Shows or hides the comment label, text box and save button together. Showing also
        /// empties OffLineIO.INIComment and prefills the text in the same way as InputBox.
        /// </summary>
        public void ShowComment(bool s)
        {
            lbComments.Visible = s;
            txtComment.Visible = s;
            btnSaveAs.Visible = s;
            if (s == true)
            {
                txtComment.Text = "";
                OffLineIO.INIComment = new List<string>();
                if (OffLineIO.useDefaultINI == true)
                {
                    txtComment.Text = "Date Time=" + DateTime.Now.ToShortDateString() + "\r\n";
                    txtComment.Text += "Description=";
                }
                else
                {
                    // Loads the comments of configFile, the last file saved through SaveAs, from
                    // the remote configuration folder.
                    List<string> comment = OffLineIO.LoadRemoteComment(Document.remoteConfigPath, configFile);
                    if (comment.Count > 0)
                    {
                        foreach (string str in comment)
                        {
                            txtComment.Text += str + "\r\n";
                        }
                    }
                }
            }
        }

        private void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            // Nothing happens for a local module without a slot (slotLocate below 0).
            if (gIO.isRemote == true || gIO.slotLocate >= 0)
            {
                InputBox input = new InputBox();
                // By the time SaveAs runs, the dialog's Save As button has already appended the
                // comment lines to OffLineIO.INIComment.
                if (input.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.SaveAs();
                }
            }
        }

        /// <summary>
        /// Asks for a file name and saves the module's configuration there. A remote module gets
        /// the default name "R0_&lt;ID&gt;.ini". A local module in slot 3 gets "S3_&lt;ID&gt;.ini".
        /// Nothing is written if the dialog is cancelled or the module has no configuration
        /// commands. A file that is not written or a failed registry write is reported through
        /// EventCenter.
        /// </summary>
        private void SaveAs()
        {
            string defaultPath = string.Empty;
            string defaultFileName = string.Empty;
            try
            {
                // A new dialog is created on each call, so no filter or file name carries over
                // from an earlier save.
                saveDlg = new SaveFileDialog();
                saveDlg.Filter = "INI ini files|*.ini";
                string strtmpPath = string.Empty;
                if (gIO.isRemote == true)  //for remote module
                {
                    defaultPath = Document.remoteConfigPath;
                    defaultFileName = "R0_" + gIO.module.ID + ".ini";
                    saveDlg.InitialDirectory = Document.remoteConfigPath;
                    saveDlg.FileName = "R0_" + gIO.module.ID + ".ini";
                    strtmpPath = Document.remoteConfigPath;
                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        // Remote modules use command list 0, local modules the list at their slot
                        // index; an empty list skips saving without any message.
                        if (OffLineIO.AutoConfigCmd[0].Count > 0)
                        {
                            // Splits the chosen path (\ or / separated) into file name and folder,
                            // joined again with the system separator. For example, "C:\cfg\R0_5.ini"
                            // gives "R0_5.ini" and "C:\cfg\", with the trailing backslash kept.
                            string[] tmpStr = saveDlg.FileName.Split('\\', '/');
                            // configFile is set before saving, so the catch message names the file
                            // that failed.
                            configFile = tmpStr[tmpStr.Length - 1];
                            strtmpPath = string.Empty;
                            for (int i = 0; i < (tmpStr.Length - 1); i++)
                            {
                                strtmpPath += tmpStr[i] + Path.DirectorySeparatorChar;
                            }
                            // The folder is recorded before the write, so Document keeps it even
                            // when SaveSlotConfig then fails.
                            Document.remoteConfigPath = strtmpPath;
                            // A false result becomes an IOException so that the catch block
                            // reports it like any other failure.
                            if (!OffLineIO.SaveSlotConfig(gIO, strtmpPath, configFile))
                                throw new IOException(strtmpPath + configFile + " was not written");

                            // Runs only after the file was written, so a registry failure is
                            // reported even though the file already exists.
                            start = Microsoft.Win32.Registry.LocalMachine;
                            programName = start.CreateSubKey(keyPathString);
                            programName.SetValue("Remote", Document.remoteConfigPath);
                            programName.Close();

                        }
                    }
                }
                else
                {
                    //for local I/O Module 
                    if (gIO.slotLocate >= 0)
                    {
                        defaultPath = Document.autoConfigPath;
                        defaultFileName = "S" + gIO.slotLocate.ToString() + "_" + gIO.module.ID + ".ini";
                        saveDlg.InitialDirectory = Document.autoConfigPath;
                        saveDlg.FileName = defaultFileName;
                        strtmpPath = Document.autoConfigPath;
                        if (saveDlg.ShowDialog() == DialogResult.OK)
                        {
                            if (OffLineIO.AutoConfigCmd[gIO.slotLocate].Count > 0)
                            {
                                // For example, "D:\auto\S3_X.ini" gives the file name "S3_X.ini"
                                // and the folder "D:\auto\".
                                string[] tmpStr = saveDlg.FileName.Split('\\', '/');
                                configFile = tmpStr[tmpStr.Length - 1];
                                strtmpPath = string.Empty;
                                for (int i = 0; i < (tmpStr.Length - 1); i++)
                                {
                                    strtmpPath += tmpStr[i] + Path.DirectorySeparatorChar;
                                }
                                Document.autoConfigPath = strtmpPath + "\\";
                                if (!OffLineIO.SaveSlotConfig(gIO, strtmpPath, configFile))
                                    throw new IOException(strtmpPath + configFile + " was not written");

                                start = Microsoft.Win32.Registry.LocalMachine;
                                programName = start.CreateSubKey(keyPathString);
                                programName.SetValue("AutoConfig", Document.autoConfigPath);
                                programName.Close();

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the dialog, the save and the registry write alike; if the
                // failure came before configFile was set, the message shows the previous name.
                EventCenter.Raise(ex.Message, "Save Config File as " + configFile + " Failed");
            }
        }

        private void btnToIO_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing for local modules. On success it logs the command count and shows
        /// Var.remoteConfigInfo in a message box; on failure it logs the text for the status code.
        /// </summary>
        public void ToRemote()
        {
            if (gIO.isRemote == true)
            {
                short cmdCount = 0;
                // Passed by reference together with cmdCount, but only cmdCount is read back here.
                short[] responseDelayTime = new short[256];
                try
                {
                    short status = OffLineIO.RemoteConfig(gIO, (byte)gIO.remoteProtocol, ref cmdCount, ref responseDelayTime);
                    // A status of 0 means success; any other value selects a message from
                    // ConfigStatusStr, and an unfilled code gives a null message.
                    if (status == 0)
                    {
                        LANNOTRA.EventCenter.ConfigEvent(0, "Configure " + gIO.module.ID + " OK",
                            "Total Configure Command Count " + cmdCount.ToString());

                        System.Windows.Forms.MessageBox.Show(Var.remoteConfigInfo, "Configure " + gIO.module.ID + " OK");
                    }
                    else
                    {
                        // A status outside 0 to 511 makes the lookup throw, and the catch below
                        // then reports it as an exception.
                        LANNOTRA.EventCenter.ConfigEvent(1, "Configure " + gIO.module.ID + " Failed", ConfigStatusStr[status]);
                    }
                }
                catch (System.Exception ex)
                {
                    LANNOTRA.EventCenter.ConfigEvent(1, "Configure " + gIO.module.ID + " Exception", ex.Message);
                }
            }
        }
    }
}
