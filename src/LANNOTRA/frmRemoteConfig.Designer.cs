namespace LANNOTRA
{
    partial class frmRemoteConfig
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemoteConfig));
            this.tabAutoConfig = new System.Windows.Forms.TabControl();
            this.tbAutoConfig = new System.Windows.Forms.TabPage();
            this.rdo87K = new System.Windows.Forms.RadioButton();
            this.rdo7K = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lbComments = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnByFile = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.cboRemoteID = new System.Windows.Forms.ComboBox();
            this.lbSelIO = new System.Windows.Forms.Label();
            this.cboComport = new System.Windows.Forms.ComboBox();
            this.lbComport = new System.Windows.Forms.Label();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.opDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.cboAddress = new System.Windows.Forms.ComboBox();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.lbAddress = new System.Windows.Forms.Label();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.tabAutoConfig.SuspendLayout();
            this.tbAutoConfig.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAutoConfig
            // 
            this.tabAutoConfig.Controls.Add(this.tbAutoConfig);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Location = new System.Drawing.Point(3, 3);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new System.Drawing.Size(620, 333);
            this.tabAutoConfig.TabIndex = 67;
            // 
            // tbAutoConfig
            // 
            this.tbAutoConfig.Controls.Add(this.rdo87K);
            this.tbAutoConfig.Controls.Add(this.rdo7K);
            this.tbAutoConfig.Controls.Add(this.btnCancel);
            this.tbAutoConfig.Controls.Add(this.btnOK);
            this.tbAutoConfig.Controls.Add(this.lbComments);
            this.tbAutoConfig.Controls.Add(this.txtComment);
            this.tbAutoConfig.Controls.Add(this.btnByFile);
            this.tbAutoConfig.Controls.Add(this.btnConfig);
            this.tbAutoConfig.Controls.Add(this.cboRemoteID);
            this.tbAutoConfig.Controls.Add(this.lbSelIO);
            this.tbAutoConfig.Controls.Add(this.cboComport);
            this.tbAutoConfig.Controls.Add(this.lbComport);
            this.tbAutoConfig.Location = new System.Drawing.Point(4, 25);
            this.tbAutoConfig.Name = "tbAutoConfig";
            this.tbAutoConfig.Size = new System.Drawing.Size(612, 304);
            this.tbAutoConfig.Text = "Auto Configuration";
            this.tbAutoConfig.Click += new System.EventHandler(this.tbAutoConfig_Click);
            // 
            // rdo87K
            // 
            this.rdo87K.Checked = true;
            this.rdo87K.Location = new System.Drawing.Point(462, 44);
            this.rdo87K.Name = "rdo87K";
            this.rdo87K.Size = new System.Drawing.Size(63, 19);
            this.rdo87K.TabIndex = 130;
            this.rdo87K.Text = "87K";
            this.rdo87K.Visible = false;
            this.rdo87K.CheckedChanged += new System.EventHandler(this.rdo87K_CheckedChanged);
            // 
            // rdo7K
            // 
            this.rdo7K.Location = new System.Drawing.Point(414, 44);
            this.rdo7K.Name = "rdo7K";
            this.rdo7K.Size = new System.Drawing.Size(42, 19);
            this.rdo7K.TabIndex = 129;
            this.rdo7K.TabStop = false;
            this.rdo7K.Text = "7K";
            this.rdo7K.Visible = false;
            this.rdo7K.CheckedChanged += new System.EventHandler(this.rdo7K_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(123, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 34);
            this.btnCancel.TabIndex = 125;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(3, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 34);
            this.btnOK.TabIndex = 124;
            this.btnOK.Text = "Next";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbComments
            // 
            this.lbComments.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbComments.Location = new System.Drawing.Point(3, 102);
            this.lbComments.Name = "lbComments";
            this.lbComments.Size = new System.Drawing.Size(310, 17);
            this.lbComments.Text = "Check comments of the configuration";
            this.lbComments.Visible = false;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtComment.Location = new System.Drawing.Point(3, 122);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(606, 122);
            this.txtComment.TabIndex = 123;
            this.txtComment.Visible = false;
            // 
            // btnByFile
            // 
            this.btnByFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnByFile.Location = new System.Drawing.Point(8, 69);
            this.btnByFile.Name = "btnByFile";
            this.btnByFile.Size = new System.Drawing.Size(272, 30);
            this.btnByFile.TabIndex = 81;
            this.btnByFile.Text = "Configure I/O by File";
            this.btnByFile.Click += new System.EventHandler(this.btnByFile_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnConfig.Location = new System.Drawing.Point(8, 33);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(272, 30);
            this.btnConfig.TabIndex = 79;
            this.btnConfig.Text = "Configure as Factory Default";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // cboRemoteID
            // 
            this.cboRemoteID.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboRemoteID.Items.Add("Select I/O ");
            this.cboRemoteID.Items.Add("7005");
            this.cboRemoteID.Items.Add("7015");
            this.cboRemoteID.Items.Add("7015P");
            this.cboRemoteID.Items.Add("87018Z");
            this.cboRemoteID.Items.Add("7017R");
            this.cboRemoteID.Items.Add("87028U");
            this.cboRemoteID.Items.Add("7016");
            this.cboRemoteID.Items.Add("87016");
            this.cboRemoteID.Items.Add("7011");
            this.cboRemoteID.Items.Add("7012");
            this.cboRemoteID.Items.Add("7013");
            this.cboRemoteID.Items.Add("7014");
            this.cboRemoteID.Items.Add("7014D");
            this.cboRemoteID.Items.Add("7033");
            this.cboRemoteID.Items.Add("7060D");
            this.cboRemoteID.Location = new System.Drawing.Point(296, 37);
            this.cboRemoteID.Name = "cboRemoteID";
            this.cboRemoteID.Size = new System.Drawing.Size(104, 26);
            this.cboRemoteID.TabIndex = 78;
            this.cboRemoteID.Visible = false;
            this.cboRemoteID.SelectedIndexChanged += new System.EventHandler(this.cboRemoteID_SelectedIndexChanged);
            // 
            // lbSelIO
            // 
            this.lbSelIO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbSelIO.Location = new System.Drawing.Point(301, 10);
            this.lbSelIO.Name = "lbSelIO";
            this.lbSelIO.Size = new System.Drawing.Size(104, 19);
            this.lbSelIO.Visible = false;
            // 
            // cboComport
            // 
            this.cboComport.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboComport.Location = new System.Drawing.Point(107, 3);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new System.Drawing.Size(103, 26);
            this.cboComport.TabIndex = 76;
            // 
            // lbComport
            // 
            this.lbComport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbComport.Location = new System.Drawing.Point(12, 3);
            this.lbComport.Name = "lbComport";
            this.lbComport.Size = new System.Drawing.Size(86, 19);
            this.lbComport.Text = "COM Port";
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(612, 304);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 15);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(605, 258);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 378);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(625, 24);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(7, 342);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(104, 34);
            this.btnExit.TabIndex = 66;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // opDlg
            // 
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSaveAs.Location = new System.Drawing.Point(202, 97);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(210, 30);
            this.btnSaveAs.TabIndex = 100;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.Visible = false;
            // 
            // lbProtocol
            // 
            this.lbProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbProtocol.Location = new System.Drawing.Point(202, 138);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(77, 19);
            this.lbProtocol.Text = "Protocol";
            this.lbProtocol.Visible = false;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboProtocol.Location = new System.Drawing.Point(291, 138);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(103, 26);
            this.cboProtocol.TabIndex = 95;
            this.cboProtocol.Visible = false;
            // 
            // lbParity
            // 
            this.lbParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbParity.Location = new System.Drawing.Point(202, 168);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(67, 19);
            this.lbParity.Text = "Parity";
            this.lbParity.Visible = false;
            // 
            // cboAddress
            // 
            this.cboAddress.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboAddress.Location = new System.Drawing.Point(291, 231);
            this.cboAddress.Name = "cboAddress";
            this.cboAddress.Size = new System.Drawing.Size(104, 26);
            this.cboAddress.TabIndex = 99;
            this.cboAddress.Visible = false;
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbBaudrate.Location = new System.Drawing.Point(202, 262);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(84, 19);
            this.lbBaudrate.Text = "Baudrate";
            this.lbBaudrate.Visible = false;
            // 
            // cboParity
            // 
            this.cboParity.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboParity.Location = new System.Drawing.Point(292, 170);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(103, 26);
            this.cboParity.TabIndex = 96;
            this.cboParity.Visible = false;
            // 
            // cboChecksum
            // 
            this.cboChecksum.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboChecksum.Location = new System.Drawing.Point(291, 200);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(104, 26);
            this.cboChecksum.TabIndex = 97;
            this.cboChecksum.Visible = false;
            // 
            // lbAddress
            // 
            this.lbAddress.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbAddress.Location = new System.Drawing.Point(200, 231);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(74, 19);
            this.lbAddress.Text = "Address";
            this.lbAddress.Visible = false;
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboBaudrate.Location = new System.Drawing.Point(292, 262);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(103, 26);
            this.cboBaudrate.TabIndex = 98;
            this.cboBaudrate.Visible = false;
            // 
            // lbChecksum
            // 
            this.lbChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbChecksum.Location = new System.Drawing.Point(196, 200);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(91, 19);
            this.lbChecksum.Text = "Checksum";
            this.lbChecksum.Visible = false;
            // 
            // frmRemoteConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(625, 402);
            this.Controls.Add(this.tabAutoConfig);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.lbProtocol);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.cboAddress);
            this.Controls.Add(this.lbBaudrate);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.cboChecksum);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.cboBaudrate);
            this.Controls.Add(this.lbChecksum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemoteConfig";
            this.Text = "Remote I/O Configuration";
            this.Load += new System.EventHandler(this.frmRemoteConfig_Load);
            this.Activated += new System.EventHandler(this.frmRemoteConfig_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemoteConfig_Closing);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbAutoConfig.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabAutoConfig;
        private System.Windows.Forms.TabPage tbAutoConfig;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.OpenFileDialog opDlg;
        private System.Windows.Forms.Button btnByFile;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.ComboBox cboRemoteID;
        private System.Windows.Forms.Label lbSelIO;
        private System.Windows.Forms.ComboBox cboComport;
        private System.Windows.Forms.Label lbComport;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.ComboBox cboAddress;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbComments;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rdo87K;
        private System.Windows.Forms.RadioButton rdo7K;
    }
}
