namespace LANNOTRA
{
    partial class frm_Logger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Logger));
            this.tbDataLogger = new System.Windows.Forms.TabControl();
            this.tbEditPage = new System.Windows.Forms.TabPage();
            this.cboCmdSelector = new System.Windows.Forms.ComboBox();
            this.lbCmdRef = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cboSpan = new System.Windows.Forms.ComboBox();
            this.cboTimeout = new System.Windows.Forms.ComboBox();
            this.cboSlotList = new System.Windows.Forms.ComboBox();
            this.btnModify = new System.Windows.Forms.Button();
            this.lbAA = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboCmpMode = new System.Windows.Forms.ComboBox();
            this.lbCmp = new System.Windows.Forms.Label();
            this.lbSendCmd = new System.Windows.Forms.Label();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.lbSpan = new System.Windows.Forms.Label();
            this.lbFormat = new System.Windows.Forms.Label();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.lbComport = new System.Windows.Forms.Label();
            this.txtCmpResponse = new System.Windows.Forms.TextBox();
            this.txtSendCmd = new System.Windows.Forms.TextBox();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.cboComport = new System.Windows.Forms.ComboBox();
            this.cboClientPort = new System.Windows.Forms.ComboBox();
            this.lbSelectCom = new System.Windows.Forms.Label();
            this.lstID = new System.Windows.Forms.ListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstCmd = new System.Windows.Forms.ListBox();
            this.tbLgger = new System.Windows.Forms.TabPage();
            this.btnView = new System.Windows.Forms.Button();
            this.cboReportList = new System.Windows.Forms.ComboBox();
            this.lbFileInterval = new System.Windows.Forms.Label();
            this.cboFileInterval = new System.Windows.Forms.ComboBox();
            this.ckFileName = new System.Windows.Forms.CheckBox();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lbFileMode = new System.Windows.Forms.Label();
            this.cboFileMode = new System.Windows.Forms.ComboBox();
            this.ckPause = new System.Windows.Forms.CheckBox();
            this.ckLogToFile = new System.Windows.Forms.CheckBox();
            this.ckErrorOnly = new System.Windows.Forms.CheckBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.opDlg = new System.Windows.Forms.OpenFileDialog();
            this.svDlg = new System.Windows.Forms.SaveFileDialog();
            this.sbar = new System.Windows.Forms.StatusBar();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.LV = new System.Windows.Forms.ListView();
            this.clmCOM = new System.Windows.Forms.ColumnHeader();
            this.clmCmd = new System.Windows.Forms.ColumnHeader();
            this.clmRec = new System.Windows.Forms.ColumnHeader();
            this.clmCmpStr = new System.Windows.Forms.ColumnHeader();
            this.clmSpan = new System.Windows.Forms.ColumnHeader();
            this.clmResult = new System.Windows.Forms.ColumnHeader();
            this.clmSendCnt = new System.Windows.Forms.ColumnHeader();
            this.clmErrorCnt = new System.Windows.Forms.ColumnHeader();
            this.clmTimeout = new System.Windows.Forms.ColumnHeader();
            this.tbDataLogger.SuspendLayout();
            this.tbEditPage.SuspendLayout();
            this.tbLgger.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDataLogger
            // 
            this.tbDataLogger.Controls.Add(this.tbEditPage);
            this.tbDataLogger.Controls.Add(this.tbLgger);
            this.tbDataLogger.Controls.Add(this.tbAbout);
            this.tbDataLogger.Location = new System.Drawing.Point(3, 1);
            this.tbDataLogger.Name = "tbDataLogger";
            this.tbDataLogger.SelectedIndex = 0;
            this.tbDataLogger.Size = new System.Drawing.Size(647, 400);
            this.tbDataLogger.TabIndex = 0;
            // 
            // tbEditPage
            // 
            this.tbEditPage.Controls.Add(this.cboCmdSelector);
            this.tbEditPage.Controls.Add(this.lbCmdRef);
            this.tbEditPage.Controls.Add(this.btnSearch);
            this.tbEditPage.Controls.Add(this.cboSpan);
            this.tbEditPage.Controls.Add(this.cboTimeout);
            this.tbEditPage.Controls.Add(this.cboSlotList);
            this.tbEditPage.Controls.Add(this.btnModify);
            this.tbEditPage.Controls.Add(this.lbAA);
            this.tbEditPage.Controls.Add(this.label3);
            this.tbEditPage.Controls.Add(this.cboCmpMode);
            this.tbEditPage.Controls.Add(this.lbCmp);
            this.tbEditPage.Controls.Add(this.lbSendCmd);
            this.tbEditPage.Controls.Add(this.lbTimeout);
            this.tbEditPage.Controls.Add(this.lbSpan);
            this.tbEditPage.Controls.Add(this.lbFormat);
            this.tbEditPage.Controls.Add(this.lbChecksum);
            this.tbEditPage.Controls.Add(this.lbBaudrate);
            this.tbEditPage.Controls.Add(this.lbProtocol);
            this.tbEditPage.Controls.Add(this.lbComport);
            this.tbEditPage.Controls.Add(this.txtCmpResponse);
            this.tbEditPage.Controls.Add(this.txtSendCmd);
            this.tbEditPage.Controls.Add(this.cboChecksum);
            this.tbEditPage.Controls.Add(this.cboFormat);
            this.tbEditPage.Controls.Add(this.cboBaudrate);
            this.tbEditPage.Controls.Add(this.cboProtocol);
            this.tbEditPage.Controls.Add(this.cboComport);
            this.tbEditPage.Controls.Add(this.cboClientPort);
            this.tbEditPage.Controls.Add(this.lbSelectCom);
            this.tbEditPage.Controls.Add(this.lstID);
            this.tbEditPage.Controls.Add(this.btnSave);
            this.tbEditPage.Controls.Add(this.btnLoad);
            this.tbEditPage.Controls.Add(this.btnRemove);
            this.tbEditPage.Controls.Add(this.btnAdd);
            this.tbEditPage.Controls.Add(this.lstCmd);
            this.tbEditPage.Location = new System.Drawing.Point(4, 25);
            this.tbEditPage.Name = "tbEditPage";
            this.tbEditPage.Size = new System.Drawing.Size(639, 371);
            this.tbEditPage.Text = "Edit Command";
            this.tbEditPage.GotFocus += new System.EventHandler(this.tbEditPage_GotFocus);
            // 
            // cboCmdSelector
            // 
            this.cboCmdSelector.Font = new System.Drawing.Font("PMingLiU", 11.25F, System.Drawing.FontStyle.Regular);
            this.cboCmdSelector.Items.Add("Get Module Name");
            this.cboCmdSelector.Location = new System.Drawing.Point(253, 212);
            this.cboCmdSelector.Name = "cboCmdSelector";
            this.cboCmdSelector.Size = new System.Drawing.Size(228, 24);
            this.cboCmdSelector.TabIndex = 186;
            this.cboCmdSelector.SelectedIndexChanged += new System.EventHandler(this.cboCmdSelector_SelectedIndexChanged_1);
            // 
            // lbCmdRef
            // 
            this.lbCmdRef.Location = new System.Drawing.Point(119, 212);
            this.lbCmdRef.Name = "lbCmdRef";
            this.lbCmdRef.Size = new System.Drawing.Size(131, 23);
            this.lbCmdRef.Text = "Command Reference";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(9, 48);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(96, 24);
            this.btnSearch.TabIndex = 172;
            this.btnSearch.Text = "Start Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cboSpan
            // 
            this.cboSpan.Items.Add("100(ms)");
            this.cboSpan.Items.Add("200(ms)");
            this.cboSpan.Items.Add("300(ms)");
            this.cboSpan.Items.Add("500(ms)");
            this.cboSpan.Items.Add("1000(ms)");
            this.cboSpan.Items.Add("1500(ms)");
            this.cboSpan.Items.Add("3000(ms)");
            this.cboSpan.Items.Add("10000(ms)");
            this.cboSpan.Items.Add("30000(ms)");
            this.cboSpan.Items.Add("60000(ms)");
            this.cboSpan.Items.Add("300000(ms)");
            this.cboSpan.Items.Add("600000(ms)");
            this.cboSpan.Items.Add("-1 (Send only one time)");
            this.cboSpan.Location = new System.Drawing.Point(254, 185);
            this.cboSpan.Name = "cboSpan";
            this.cboSpan.Size = new System.Drawing.Size(109, 23);
            this.cboSpan.TabIndex = 157;
            // 
            // cboTimeout
            // 
            this.cboTimeout.Items.Add("100(ms)");
            this.cboTimeout.Items.Add("200(ms)");
            this.cboTimeout.Items.Add("300(ms)");
            this.cboTimeout.Items.Add("500(ms)");
            this.cboTimeout.Items.Add("1000(ms)");
            this.cboTimeout.Items.Add("1500(ms)");
            this.cboTimeout.Items.Add("3000(ms)");
            this.cboTimeout.Items.Add("6000(ms)");
            this.cboTimeout.Location = new System.Drawing.Point(254, 160);
            this.cboTimeout.Name = "cboTimeout";
            this.cboTimeout.Size = new System.Drawing.Size(109, 23);
            this.cboTimeout.TabIndex = 156;
            // 
            // cboSlotList
            // 
            this.cboSlotList.Items.Add("Disable");
            this.cboSlotList.Items.Add("Enable");
            this.cboSlotList.Location = new System.Drawing.Point(254, 134);
            this.cboSlotList.Name = "cboSlotList";
            this.cboSlotList.Size = new System.Drawing.Size(109, 23);
            this.cboSlotList.TabIndex = 155;
            // 
            // btnModify
            // 
            this.btnModify.Enabled = false;
            this.btnModify.Location = new System.Drawing.Point(387, 122);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(79, 34);
            this.btnModify.TabIndex = 154;
            this.btnModify.Text = "Modify";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lbAA
            // 
            this.lbAA.Location = new System.Drawing.Point(119, 134);
            this.lbAA.Name = "lbAA";
            this.lbAA.Size = new System.Drawing.Size(90, 23);
            this.lbAA.Text = "Slot Index";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(119, 295);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 20);
            this.label3.Text = "Compare Mode";
            // 
            // cboCmpMode
            // 
            this.cboCmpMode.Items.Add("Full Match");
            this.cboCmpMode.Items.Add("String Length");
            this.cboCmpMode.Items.Add("Partial Match");
            this.cboCmpMode.Items.Add("None");
            this.cboCmpMode.Location = new System.Drawing.Point(254, 292);
            this.cboCmpMode.Name = "cboCmpMode";
            this.cboCmpMode.Size = new System.Drawing.Size(109, 23);
            this.cboCmpMode.TabIndex = 126;
            this.cboCmpMode.SelectedIndexChanged += new System.EventHandler(this.cboCmpMode_SelectedIndexChanged);
            // 
            // lbCmp
            // 
            this.lbCmp.Location = new System.Drawing.Point(119, 267);
            this.lbCmp.Name = "lbCmp";
            this.lbCmp.Size = new System.Drawing.Size(131, 23);
            this.lbCmp.Text = "Compared Response";
            // 
            // lbSendCmd
            // 
            this.lbSendCmd.Location = new System.Drawing.Point(119, 242);
            this.lbSendCmd.Name = "lbSendCmd";
            this.lbSendCmd.Size = new System.Drawing.Size(107, 23);
            this.lbSendCmd.Text = "Send Command";
            // 
            // lbTimeout
            // 
            this.lbTimeout.Location = new System.Drawing.Point(119, 159);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(90, 23);
            this.lbTimeout.Text = "Timeout (ms)";
            // 
            // lbSpan
            // 
            this.lbSpan.Location = new System.Drawing.Point(119, 185);
            this.lbSpan.Name = "lbSpan";
            this.lbSpan.Size = new System.Drawing.Size(129, 23);
            this.lbSpan.Text = "Delay for Next (ms)";
            // 
            // lbFormat
            // 
            this.lbFormat.Location = new System.Drawing.Point(119, 82);
            this.lbFormat.Name = "lbFormat";
            this.lbFormat.Size = new System.Drawing.Size(90, 23);
            this.lbFormat.Text = "Data Format";
            // 
            // lbChecksum
            // 
            this.lbChecksum.Location = new System.Drawing.Point(119, 108);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(90, 23);
            this.lbChecksum.Text = "Checksum";
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Location = new System.Drawing.Point(119, 56);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(90, 23);
            this.lbBaudrate.Text = "Baud Rate";
            // 
            // lbProtocol
            // 
            this.lbProtocol.Location = new System.Drawing.Point(119, 30);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(90, 23);
            this.lbProtocol.Text = "Protocol";
            // 
            // lbComport
            // 
            this.lbComport.Location = new System.Drawing.Point(119, 5);
            this.lbComport.Name = "lbComport";
            this.lbComport.Size = new System.Drawing.Size(90, 23);
            this.lbComport.Text = "COM Port";
            // 
            // txtCmpResponse
            // 
            this.txtCmpResponse.Location = new System.Drawing.Point(254, 266);
            this.txtCmpResponse.Name = "txtCmpResponse";
            this.txtCmpResponse.Size = new System.Drawing.Size(228, 23);
            this.txtCmpResponse.TabIndex = 120;
            this.txtCmpResponse.Text = "!017060";
            this.txtCmpResponse.GotFocus += new System.EventHandler(this.ShowKeyBoard);
            // 
            // txtSendCmd
            // 
            this.txtSendCmd.Location = new System.Drawing.Point(254, 240);
            this.txtSendCmd.Name = "txtSendCmd";
            this.txtSendCmd.Size = new System.Drawing.Size(228, 23);
            this.txtSendCmd.TabIndex = 119;
            this.txtSendCmd.Text = "$01M";
            this.txtSendCmd.GotFocus += new System.EventHandler(this.ShowKeyBoard);
            // 
            // cboChecksum
            // 
            this.cboChecksum.Items.Add("Disable");
            this.cboChecksum.Items.Add("Enable");
            this.cboChecksum.Location = new System.Drawing.Point(254, 108);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(109, 23);
            this.cboChecksum.TabIndex = 117;
            // 
            // cboFormat
            // 
            this.cboFormat.Items.Add("N,8,1");
            this.cboFormat.Items.Add("N,8,2");
            this.cboFormat.Items.Add("E,8,1");
            this.cboFormat.Items.Add("O,8,1");
            this.cboFormat.Location = new System.Drawing.Point(254, 82);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(109, 23);
            this.cboFormat.TabIndex = 116;
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Items.Add("115200");
            this.cboBaudrate.Items.Add("57600");
            this.cboBaudrate.Items.Add("38400");
            this.cboBaudrate.Items.Add("19200");
            this.cboBaudrate.Items.Add("9600");
            this.cboBaudrate.Items.Add("4800");
            this.cboBaudrate.Items.Add("2400");
            this.cboBaudrate.Items.Add("1200");
            this.cboBaudrate.Location = new System.Drawing.Point(254, 56);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(109, 23);
            this.cboBaudrate.TabIndex = 115;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Items.Add("DCON");
            this.cboProtocol.Items.Add("Modbus RTU");
            this.cboProtocol.Items.Add("Modbus ASCII");
            this.cboProtocol.Location = new System.Drawing.Point(254, 30);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(109, 23);
            this.cboProtocol.TabIndex = 114;
            // 
            // cboComport
            // 
            this.cboComport.Location = new System.Drawing.Point(254, 5);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new System.Drawing.Size(109, 23);
            this.cboComport.TabIndex = 113;
            this.cboComport.SelectedIndexChanged += new System.EventHandler(this.cboComport_SelectedIndexChanged);
            // 
            // cboClientPort
            // 
            this.cboClientPort.Location = new System.Drawing.Point(6, 20);
            this.cboClientPort.Name = "cboClientPort";
            this.cboClientPort.Size = new System.Drawing.Size(99, 23);
            this.cboClientPort.TabIndex = 99;
            this.cboClientPort.SelectedIndexChanged += new System.EventHandler(this.cboClientPort_SelectedIndexChanged);
            // 
            // lbSelectCom
            // 
            this.lbSelectCom.Location = new System.Drawing.Point(6, 2);
            this.lbSelectCom.Name = "lbSelectCom";
            this.lbSelectCom.Size = new System.Drawing.Size(99, 20);
            this.lbSelectCom.Text = "COM Port";
            // 
            // lstID
            // 
            this.lstID.Location = new System.Drawing.Point(6, 78);
            this.lstID.Name = "lstID";
            this.lstID.Size = new System.Drawing.Size(99, 290);
            this.lstID.TabIndex = 98;
            this.lstID.SelectedIndexChanged += new System.EventHandler(this.lstID_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(387, 159);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(79, 34);
            this.btnSave.TabIndex = 57;
            this.btnSave.Text = "Save ";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(387, 5);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(79, 34);
            this.btnLoad.TabIndex = 56;
            this.btnLoad.Text = "Load ";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(387, 42);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(79, 34);
            this.btnRemove.TabIndex = 23;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(387, 82);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(79, 34);
            this.btnAdd.TabIndex = 22;
            this.btnAdd.Text = "Add >>";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstCmd
            // 
            this.lstCmd.Location = new System.Drawing.Point(501, 0);
            this.lstCmd.Name = "lstCmd";
            this.lstCmd.Size = new System.Drawing.Size(138, 370);
            this.lstCmd.TabIndex = 14;
            this.lstCmd.SelectedIndexChanged += new System.EventHandler(this.lstCmd_SelectedIndexChanged);
            // 
            // tbLgger
            // 
            this.tbLgger.Controls.Add(this.LV);
            this.tbLgger.Controls.Add(this.btnView);
            this.tbLgger.Controls.Add(this.cboReportList);
            this.tbLgger.Controls.Add(this.lbFileInterval);
            this.tbLgger.Controls.Add(this.cboFileInterval);
            this.tbLgger.Controls.Add(this.ckFileName);
            this.tbLgger.Controls.Add(this.txtFileName);
            this.tbLgger.Controls.Add(this.lbFileMode);
            this.tbLgger.Controls.Add(this.cboFileMode);
            this.tbLgger.Controls.Add(this.ckPause);
            this.tbLgger.Controls.Add(this.ckLogToFile);
            this.tbLgger.Controls.Add(this.ckErrorOnly);
            this.tbLgger.Controls.Add(this.btnStop);
            this.tbLgger.Controls.Add(this.btnStart);
            this.tbLgger.Location = new System.Drawing.Point(4, 25);
            this.tbLgger.Name = "tbLgger";
            this.tbLgger.Size = new System.Drawing.Size(639, 371);
            this.tbLgger.Text = "Data Logger";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular);
            this.btnView.Location = new System.Drawing.Point(595, 7);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(41, 26);
            this.btnView.TabIndex = 171;
            this.btnView.Text = "View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // cboReportList
            // 
            this.cboReportList.Location = new System.Drawing.Point(419, 10);
            this.cboReportList.Name = "cboReportList";
            this.cboReportList.Size = new System.Drawing.Size(170, 23);
            this.cboReportList.TabIndex = 170;
            // 
            // lbFileInterval
            // 
            this.lbFileInterval.Location = new System.Drawing.Point(257, 351);
            this.lbFileInterval.Name = "lbFileInterval";
            this.lbFileInterval.Size = new System.Drawing.Size(183, 20);
            this.lbFileInterval.Text = "Interval to Change File Name";
            // 
            // cboFileInterval
            // 
            this.cboFileInterval.Items.Add("1 Hr");
            this.cboFileInterval.Items.Add("6 Hr");
            this.cboFileInterval.Items.Add("12 Hr");
            this.cboFileInterval.Items.Add("24 Hr");
            this.cboFileInterval.Items.Add("48 Hr");
            this.cboFileInterval.Items.Add("72 Hr");
            this.cboFileInterval.Items.Add("Endless");
            this.cboFileInterval.Location = new System.Drawing.Point(442, 346);
            this.cboFileInterval.Name = "cboFileInterval";
            this.cboFileInterval.Size = new System.Drawing.Size(109, 23);
            this.cboFileInterval.TabIndex = 131;
            // 
            // ckFileName
            // 
            this.ckFileName.Checked = true;
            this.ckFileName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFileName.Location = new System.Drawing.Point(3, 325);
            this.ckFileName.Name = "ckFileName";
            this.ckFileName.Size = new System.Drawing.Size(139, 17);
            this.ckFileName.TabIndex = 130;
            this.ckFileName.Text = "Use Default Name";
            this.ckFileName.CheckStateChanged += new System.EventHandler(this.ckFileName_CheckStateChanged);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(3, 347);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(228, 23);
            this.txtFileName.TabIndex = 129;
            this.txtFileName.Text = " Default(Logger_mm_dd_hh.csv style)";
            // 
            // lbFileMode
            // 
            this.lbFileMode.Location = new System.Drawing.Point(257, 325);
            this.lbFileMode.Name = "lbFileMode";
            this.lbFileMode.Size = new System.Drawing.Size(117, 20);
            this.lbFileMode.Text = "Saved File Mode";
            // 
            // cboFileMode
            // 
            this.cboFileMode.Items.Add("Overwrite");
            this.cboFileMode.Items.Add("Append");
            this.cboFileMode.Location = new System.Drawing.Point(442, 319);
            this.cboFileMode.Name = "cboFileMode";
            this.cboFileMode.Size = new System.Drawing.Size(109, 23);
            this.cboFileMode.TabIndex = 128;
            // 
            // ckPause
            // 
            this.ckPause.Location = new System.Drawing.Point(123, 10);
            this.ckPause.Name = "ckPause";
            this.ckPause.Size = new System.Drawing.Size(69, 23);
            this.ckPause.TabIndex = 21;
            this.ckPause.Text = "Pause";
            // 
            // ckLogToFile
            // 
            this.ckLogToFile.Checked = true;
            this.ckLogToFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLogToFile.Location = new System.Drawing.Point(198, 10);
            this.ckLogToFile.Name = "ckLogToFile";
            this.ckLogToFile.Size = new System.Drawing.Size(100, 23);
            this.ckLogToFile.TabIndex = 20;
            this.ckLogToFile.Text = "Log To File";
            // 
            // ckErrorOnly
            // 
            this.ckErrorOnly.Location = new System.Drawing.Point(301, 10);
            this.ckErrorOnly.Name = "ckErrorOnly";
            this.ckErrorOnly.Size = new System.Drawing.Size(121, 23);
            this.ckErrorOnly.TabIndex = 19;
            this.ckErrorOnly.Text = "Log Error Only";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(65, 7);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(52, 26);
            this.btnStop.TabIndex = 17;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(3, 7);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(56, 26);
            this.btnStart.TabIndex = 16;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(639, 371);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 3);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(636, 370);
            this.lstAbout.TabIndex = 1;
            // 
            // opDlg
            // 
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            // 
            // svDlg
            // 
            this.svDlg.FileName = "Cmd_Config";
            this.svDlg.Filter = "*.txt | *.csv";
            // 
            // sbar
            // 
            this.sbar.Location = new System.Drawing.Point(0, 402);
            this.sbar.Name = "sbar";
            this.sbar.Size = new System.Drawing.Size(652, 24);
            // 
            // LV
            // 
            this.LV.Columns.Add(this.clmCOM);
            this.LV.Columns.Add(this.clmCmd);
            this.LV.Columns.Add(this.clmRec);
            this.LV.Columns.Add(this.clmCmpStr);
            this.LV.Columns.Add(this.clmSpan);
            this.LV.Columns.Add(this.clmResult);
            this.LV.Columns.Add(this.clmSendCnt);
            this.LV.Columns.Add(this.clmErrorCnt);
            this.LV.Columns.Add(this.clmTimeout);
            this.LV.Location = new System.Drawing.Point(3, 39);
            this.LV.Name = "LV";
            this.LV.Size = new System.Drawing.Size(636, 283);
            this.LV.TabIndex = 174;
            this.LV.View = System.Windows.Forms.View.Details;
            // 
            // clmCOM
            // 
            this.clmCOM.Text = "COM";
            this.clmCOM.Width = 40;
            // 
            // clmCmd
            // 
            this.clmCmd.Text = "Command";
            this.clmCmd.Width = 70;
            // 
            // clmRec
            // 
            this.clmRec.Text = "Response Data";
            this.clmRec.Width = 110;
            // 
            // clmCmpStr
            // 
            this.clmCmpStr.Text = "Compared Data";
            this.clmCmpStr.Width = 100;
            // 
            // clmSpan
            // 
            this.clmSpan.Text = "Response(ms)";
            this.clmSpan.Width = 90;
            // 
            // clmResult
            // 
            this.clmResult.Text = "Result";
            this.clmResult.Width = 50;
            // 
            // clmSendCnt
            // 
            this.clmSendCnt.Text = "Sent ";
            this.clmSendCnt.Width = 60;
            // 
            // clmErrorCnt
            // 
            this.clmErrorCnt.Text = "Error ";
            this.clmErrorCnt.Width = 60;
            // 
            // clmTimeout
            // 
            this.clmTimeout.Text = "Timeout ";
            this.clmTimeout.Width = 60;
            // 
            // frm_Logger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(652, 426);
            this.Controls.Add(this.sbar);
            this.Controls.Add(this.tbDataLogger);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Logger";
            this.Text = "Tool for Command Data Logger";
            this.Load += new System.EventHandler(this.frm_Logger_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_Logger_Closing);
            this.tbDataLogger.ResumeLayout(false);
            this.tbEditPage.ResumeLayout(false);
            this.tbLgger.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbDataLogger;
        private System.Windows.Forms.TabPage tbEditPage;
        private System.Windows.Forms.TabPage tbLgger;
        private System.Windows.Forms.CheckBox ckLogToFile;
        private System.Windows.Forms.CheckBox ckErrorOnly;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ListBox lstCmd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.OpenFileDialog opDlg;
        private System.Windows.Forms.SaveFileDialog svDlg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboCmpMode;
        private System.Windows.Forms.Label lbCmp;
        private System.Windows.Forms.Label lbSendCmd;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.Label lbSpan;
        private System.Windows.Forms.Label lbFormat;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.Label lbComport;
        private System.Windows.Forms.TextBox txtCmpResponse;
        private System.Windows.Forms.TextBox txtSendCmd;
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.ComboBox cboFormat;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.ComboBox cboComport;
        private System.Windows.Forms.ComboBox cboClientPort;
        private System.Windows.Forms.Label lbSelectCom;
        private System.Windows.Forms.ListBox lstID;
        private System.Windows.Forms.Label lbAA;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.CheckBox ckPause;
        private System.Windows.Forms.StatusBar sbar;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ComboBox cboSlotList;
        private System.Windows.Forms.ComboBox cboTimeout;
        private System.Windows.Forms.ComboBox cboSpan;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Label lbFileInterval;
        private System.Windows.Forms.ComboBox cboFileInterval;
        private System.Windows.Forms.CheckBox ckFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lbFileMode;
        private System.Windows.Forms.ComboBox cboFileMode;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cboCmdSelector;
        private System.Windows.Forms.Label lbCmdRef;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.ComboBox cboReportList;
        private System.Windows.Forms.ListView LV;
        private System.Windows.Forms.ColumnHeader clmCOM;
        private System.Windows.Forms.ColumnHeader clmCmd;
        private System.Windows.Forms.ColumnHeader clmRec;
        private System.Windows.Forms.ColumnHeader clmCmpStr;
        private System.Windows.Forms.ColumnHeader clmSpan;
        private System.Windows.Forms.ColumnHeader clmResult;
        private System.Windows.Forms.ColumnHeader clmSendCnt;
        private System.Windows.Forms.ColumnHeader clmErrorCnt;
        private System.Windows.Forms.ColumnHeader clmTimeout;
    }
}
