namespace DCON_Utility
{
    partial class frmTerminal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminal));
            this.lbRec = new System.Windows.Forms.Label();
            this.lbCmd = new System.Windows.Forms.Label();
            this.txtRec = new System.Windows.Forms.TextBox();
            this.lbSlot = new System.Windows.Forms.Label();
            this.btnSendCmd = new System.Windows.Forms.Button();
            this.lstCmd = new System.Windows.Forms.ListBox();
            this.txtCmd = new System.Windows.Forms.TextBox();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.lbParity = new System.Windows.Forms.Label();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClrRec = new System.Windows.Forms.Button();
            this.lbTimeUnit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboComport = new System.Windows.Forms.ComboBox();
            this.cboTimeout = new System.Windows.Forms.ComboBox();
            this.cboSlot = new System.Windows.Forms.ComboBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.lbSelIO = new System.Windows.Forms.Label();
            this.cboIOList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbRec
            // 
            this.lbRec.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbRec.Location = new System.Drawing.Point(5, 143);
            this.lbRec.Name = "lbRec";
            this.lbRec.Size = new System.Drawing.Size(91, 18);
            this.lbRec.Text = "Response";
            // 
            // lbCmd
            // 
            this.lbCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbCmd.Location = new System.Drawing.Point(5, 117);
            this.lbCmd.Name = "lbCmd";
            this.lbCmd.Size = new System.Drawing.Size(91, 18);
            this.lbCmd.Text = "Command";
            // 
            // txtRec
            // 
            this.txtRec.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.txtRec.Location = new System.Drawing.Point(102, 143);
            this.txtRec.Name = "txtRec";
            this.txtRec.Size = new System.Drawing.Size(511, 24);
            this.txtRec.TabIndex = 165;
            // 
            // lbSlot
            // 
            this.lbSlot.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbSlot.Location = new System.Drawing.Point(258, 67);
            this.lbSlot.Name = "lbSlot";
            this.lbSlot.Size = new System.Drawing.Size(75, 17);
            this.lbSlot.Text = "Slot";
            // 
            // btnSendCmd
            // 
            this.btnSendCmd.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.btnSendCmd.Location = new System.Drawing.Point(533, 8);
            this.btnSendCmd.Name = "btnSendCmd";
            this.btnSendCmd.Size = new System.Drawing.Size(80, 97);
            this.btnSendCmd.TabIndex = 162;
            this.btnSendCmd.Text = "Send";
            this.btnSendCmd.Click += new System.EventHandler(this.btnSendCmd_Click);
            // 
            // lstCmd
            // 
            this.lstCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lstCmd.Location = new System.Drawing.Point(3, 168);
            this.lstCmd.Name = "lstCmd";
            this.lstCmd.Size = new System.Drawing.Size(157, 254);
            this.lstCmd.TabIndex = 161;
            this.lstCmd.SelectedIndexChanged += new System.EventHandler(this.lstCmd_SelectedIndexChanged);
            // 
            // txtCmd
            // 
            this.txtCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.txtCmd.Location = new System.Drawing.Point(102, 117);
            this.txtCmd.Name = "txtCmd";
            this.txtCmd.Size = new System.Drawing.Size(511, 24);
            this.txtCmd.TabIndex = 160;
            this.txtCmd.TextChanged += new System.EventHandler(this.txtCmd_TextChanged);
            this.txtCmd.GotFocus += new System.EventHandler(this.txtCmd_GotFocus);
            this.txtCmd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCmd_KeyPress);
            // 
            // lbTimeout
            // 
            this.lbTimeout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbTimeout.Location = new System.Drawing.Point(5, 87);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(96, 18);
            this.lbTimeout.Text = "Timeout";
            // 
            // lbParity
            // 
            this.lbParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbParity.Location = new System.Drawing.Point(258, 34);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(66, 19);
            this.lbParity.Text = "Format";
            // 
            // lbChecksum
            // 
            this.lbChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbChecksum.Location = new System.Drawing.Point(5, 60);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(91, 23);
            this.lbChecksum.Text = "Checksum";
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbBaudrate.Location = new System.Drawing.Point(5, 32);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(91, 21);
            this.lbBaudrate.Text = "Baud Rate";
            // 
            // lbProtocol
            // 
            this.lbProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbProtocol.Location = new System.Drawing.Point(258, 4);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(75, 25);
            this.lbProtocol.Text = "Protocol";
            // 
            // cboChecksum
            // 
            this.cboChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboChecksum.Location = new System.Drawing.Point(102, 58);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(150, 26);
            this.cboChecksum.TabIndex = 158;
            // 
            // cboParity
            // 
            this.cboParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboParity.Location = new System.Drawing.Point(350, 32);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(175, 26);
            this.cboParity.TabIndex = 157;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboProtocol.Location = new System.Drawing.Point(350, 3);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(175, 26);
            this.cboProtocol.TabIndex = 156;
            this.cboProtocol.SelectedIndexChanged += new System.EventHandler(this.cboProtocol_SelectedIndexChanged);
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboBaudrate.Location = new System.Drawing.Point(102, 30);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(150, 26);
            this.cboBaudrate.TabIndex = 155;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnSaveEvent.Location = new System.Drawing.Point(312, 408);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(263, 26);
            this.btnSaveEvent.TabIndex = 154;
            this.btnSaveEvent.Text = "Save to \\logger_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lstEvent.Location = new System.Drawing.Point(166, 170);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(447, 236);
            this.lstEvent.TabIndex = 153;
            // 
            // btnClrRec
            // 
            this.btnClrRec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnClrRec.Location = new System.Drawing.Point(180, 408);
            this.btnClrRec.Name = "btnClrRec";
            this.btnClrRec.Size = new System.Drawing.Size(126, 26);
            this.btnClrRec.TabIndex = 152;
            this.btnClrRec.Text = "Clear ";
            this.btnClrRec.Click += new System.EventHandler(this.btnClrRec_Click);
            // 
            // lbTimeUnit
            // 
            this.lbTimeUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbTimeUnit.Location = new System.Drawing.Point(223, 93);
            this.lbTimeUnit.Name = "lbTimeUnit";
            this.lbTimeUnit.Size = new System.Drawing.Size(29, 17);
            this.lbTimeUnit.Text = "ms";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(5, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 21);
            this.label2.Text = "COM Port";
            // 
            // cboComport
            // 
            this.cboComport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboComport.Location = new System.Drawing.Point(102, 2);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new System.Drawing.Size(150, 26);
            this.cboComport.TabIndex = 178;
            this.cboComport.SelectedIndexChanged += new System.EventHandler(this.cboComport_SelectedIndexChanged);
            // 
            // cboTimeout
            // 
            this.cboTimeout.Items.Add("100");
            this.cboTimeout.Items.Add("200");
            this.cboTimeout.Items.Add("300");
            this.cboTimeout.Items.Add("500");
            this.cboTimeout.Items.Add("1000");
            this.cboTimeout.Items.Add("1500");
            this.cboTimeout.Items.Add("2000");
            this.cboTimeout.Items.Add("5000");
            this.cboTimeout.Location = new System.Drawing.Point(102, 87);
            this.cboTimeout.Name = "cboTimeout";
            this.cboTimeout.Size = new System.Drawing.Size(109, 23);
            this.cboTimeout.TabIndex = 190;
            // 
            // cboSlot
            // 
            this.cboSlot.Items.Add("100");
            this.cboSlot.Items.Add("200");
            this.cboSlot.Items.Add("300");
            this.cboSlot.Items.Add("500");
            this.cboSlot.Items.Add("1000");
            this.cboSlot.Items.Add("1500");
            this.cboSlot.Items.Add("2000");
            this.cboSlot.Items.Add("5000");
            this.cboSlot.Location = new System.Drawing.Point(350, 61);
            this.cboSlot.Name = "cboSlot";
            this.cboSlot.Size = new System.Drawing.Size(61, 23);
            this.cboSlot.TabIndex = 191;
            this.cboSlot.SelectedIndexChanged += new System.EventHandler(this.cboSlot_SelectedIndexChanged);
            // 
            // inputPanel1
            // 
            this.inputPanel1.Enabled = true;
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // cboModel
            // 
            this.cboModel.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboModel.Items.Add("87K Series");
            this.cboModel.Items.Add("7K Series");
            this.cboModel.Items.Add("tM Series");
            this.cboModel.Items.Add("Others");
            this.cboModel.Location = new System.Drawing.Point(417, 60);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new System.Drawing.Size(108, 26);
            this.cboModel.TabIndex = 237;
            this.cboModel.SelectedIndexChanged += new System.EventHandler(this.cboModel_SelectedIndexChanged);
            // 
            // lbSelIO
            // 
            this.lbSelIO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbSelIO.Location = new System.Drawing.Point(258, 89);
            this.lbSelIO.Name = "lbSelIO";
            this.lbSelIO.Size = new System.Drawing.Size(79, 19);
            this.lbSelIO.Text = "Select ID";
            // 
            // cboIOList
            // 
            this.cboIOList.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold);
            this.cboIOList.Items.Add("7084");
            this.cboIOList.Items.Add("7018Z");
            this.cboIOList.Location = new System.Drawing.Point(350, 87);
            this.cboIOList.Name = "cboIOList";
            this.cboIOList.Size = new System.Drawing.Size(175, 26);
            this.cboIOList.TabIndex = 236;
            this.cboIOList.SelectedIndexChanged += new System.EventHandler(this.cboIOList_SelectedIndexChanged);
            // 
            // frmTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(616, 438);
            this.Controls.Add(this.cboModel);
            this.Controls.Add(this.lbSelIO);
            this.Controls.Add(this.cboIOList);
            this.Controls.Add(this.cboSlot);
            this.Controls.Add(this.cboTimeout);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboComport);
            this.Controls.Add(this.lbTimeUnit);
            this.Controls.Add(this.lbRec);
            this.Controls.Add(this.lbCmd);
            this.Controls.Add(this.txtRec);
            this.Controls.Add(this.lbSlot);
            this.Controls.Add(this.btnSendCmd);
            this.Controls.Add(this.lstCmd);
            this.Controls.Add(this.txtCmd);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.lbChecksum);
            this.Controls.Add(this.lbBaudrate);
            this.Controls.Add(this.lbProtocol);
            this.Controls.Add(this.cboChecksum);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.cboBaudrate);
            this.Controls.Add(this.btnSaveEvent);
            this.Controls.Add(this.lstEvent);
            this.Controls.Add(this.btnClrRec);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTerminal";
            this.Text = "frmTerminal";
            this.Load += new System.EventHandler(this.frmTerminal_Load);
            this.Activated += new System.EventHandler(this.frmTerminal_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTerminal_Closing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbRec;
        private System.Windows.Forms.Label lbCmd;
        private System.Windows.Forms.TextBox txtRec;
        private System.Windows.Forms.Label lbSlot;
        private System.Windows.Forms.Button btnSendCmd;
        private System.Windows.Forms.ListBox lstCmd;
        private System.Windows.Forms.TextBox txtCmd;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClrRec;
        private System.Windows.Forms.Label lbTimeUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboComport;
        private System.Windows.Forms.ComboBox cboTimeout;
        private System.Windows.Forms.ComboBox cboSlot;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.ComboBox cboModel;
        private System.Windows.Forms.Label lbSelIO;
        private System.Windows.Forms.ComboBox cboIOList;
    }
}
