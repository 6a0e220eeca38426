namespace DCON_Utility
{
    partial class frmMain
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuLanguage = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuTerminal = new System.Windows.Forms.MenuItem();
            this.mnuLogger = new System.Windows.Forms.MenuItem();
            this.mnuRemoteConfig = new System.Windows.Forms.MenuItem();
            this.mnuPolling = new System.Windows.Forms.MenuItem();
            this.mnuConfigFolder = new System.Windows.Forms.MenuItem();
            this.mnuSlotConfig = new System.Windows.Forms.MenuItem();
            this.grpSearch = new System.Windows.Forms.GroupBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.nudStart = new System.Windows.Forms.NumericUpDown();
            this.lbEnd = new System.Windows.Forms.Label();
            this.nudEnd = new System.Windows.Forms.NumericUpDown();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.cboTimeout = new System.Windows.Forms.ComboBox();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.clbBaudrate = new System.Windows.Forms.CheckedListBox();
            this.chkDCON = new System.Windows.Forms.CheckBox();
            this.chkRTU = new System.Windows.Forms.CheckBox();
            this.chkASCII = new System.Windows.Forms.CheckBox();
            this.chkNoChecksum = new System.Windows.Forms.CheckBox();
            this.chkChecksum = new System.Windows.Forms.CheckBox();
            this.chkN81 = new System.Windows.Forms.RadioButton();
            this.chkN82 = new System.Windows.Forms.RadioButton();
            this.chkE81 = new System.Windows.Forms.RadioButton();
            this.chkO81 = new System.Windows.Forms.RadioButton();
            this.chkRTSToggle = new System.Windows.Forms.CheckBox();
            this.chkSetRTS = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lvIO = new System.Windows.Forms.ListView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.grpOffline = new System.Windows.Forms.GroupBox();
            this.cboSeries = new System.Windows.Forms.ComboBox();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.btnOffline = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.sbar = new System.Windows.Forms.StatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).BeginInit();
            this.grpSearch.SuspendLayout();
            this.grpOffline.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFile, this.mnuTools });
            this.mnuFile.Text = "File";
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuLanguage, this.mnuExit });
            this.mnuLanguage.Text = "Language";
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuTools.Text = "Tools";
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.mnuTerminal, this.mnuLogger, this.mnuRemoteConfig, this.mnuPolling, this.mnuConfigFolder, this.mnuSlotConfig });
            this.mnuTerminal.Text = "Terminal";
            this.mnuTerminal.Click += new System.EventHandler(this.mnuTerminal_Click);
            this.mnuLogger.Text = "Data Logger";
            this.mnuLogger.Click += new System.EventHandler(this.mnuLogger_Click);
            this.mnuRemoteConfig.Text = "Remote Configuration";
            this.mnuRemoteConfig.Click += new System.EventHandler(this.mnuRemoteConfig_Click);
            this.mnuPolling.Text = "Poll the Selected Module's Port";
            this.mnuPolling.Click += new System.EventHandler(this.mnuPolling_Click);
            this.mnuConfigFolder.Text = "Configuration Folder...";
            this.mnuConfigFolder.Click += new System.EventHandler(this.mnuConfigFolder_Click);
            this.mnuSlotConfig.Text = "Auto-Configure the Selected Slot";
            this.mnuSlotConfig.Click += new System.EventHandler(this.mnuSlotConfig_Click);
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.lbPort);
            this.grpSearch.Controls.Add(this.cboPort);
            this.grpSearch.Controls.Add(this.lbStart);
            this.grpSearch.Controls.Add(this.nudStart);
            this.grpSearch.Controls.Add(this.lbEnd);
            this.grpSearch.Controls.Add(this.nudEnd);
            this.grpSearch.Controls.Add(this.lbTimeout);
            this.grpSearch.Controls.Add(this.cboTimeout);
            this.grpSearch.Controls.Add(this.lbBaudrate);
            this.grpSearch.Controls.Add(this.clbBaudrate);
            this.grpSearch.Controls.Add(this.chkDCON);
            this.grpSearch.Controls.Add(this.chkRTU);
            this.grpSearch.Controls.Add(this.chkASCII);
            this.grpSearch.Controls.Add(this.chkNoChecksum);
            this.grpSearch.Controls.Add(this.chkChecksum);
            this.grpSearch.Controls.Add(this.chkN81);
            this.grpSearch.Controls.Add(this.chkN82);
            this.grpSearch.Controls.Add(this.chkE81);
            this.grpSearch.Controls.Add(this.chkO81);
            this.grpSearch.Controls.Add(this.chkRTSToggle);
            this.grpSearch.Controls.Add(this.chkSetRTS);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.btnStop);
            this.grpSearch.Location = new System.Drawing.Point(5, 3);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(750, 150);
            this.grpSearch.Text = "Search Options";
            this.lbPort.Location = new System.Drawing.Point(8, 22);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(75, 20);
            this.lbPort.Text = "COM Port";
            this.cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPort.Location = new System.Drawing.Point(85, 19);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(150, 23);
            this.lbStart.Location = new System.Drawing.Point(8, 52);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(75, 20);
            this.lbStart.Text = "Start Addr";
            this.nudStart.Location = new System.Drawing.Point(85, 49);
            this.nudStart.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudStart.Name = "nudStart";
            this.nudStart.Size = new System.Drawing.Size(60, 23);
            this.lbEnd.Location = new System.Drawing.Point(8, 82);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(75, 20);
            this.lbEnd.Text = "End Addr";
            this.nudEnd.Location = new System.Drawing.Point(85, 79);
            this.nudEnd.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudEnd.Name = "nudEnd";
            this.nudEnd.Size = new System.Drawing.Size(60, 23);
            this.lbTimeout.Location = new System.Drawing.Point(8, 112);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(75, 20);
            this.lbTimeout.Text = "Timeout ms";
            this.cboTimeout.Items.AddRange(new object[] { "100", "200", "300", "500", "1000", "2000" });
            this.cboTimeout.Location = new System.Drawing.Point(85, 109);
            this.cboTimeout.Name = "cboTimeout";
            this.cboTimeout.Size = new System.Drawing.Size(80, 23);
            this.lbBaudrate.Location = new System.Drawing.Point(250, 22);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(75, 20);
            this.lbBaudrate.Text = "Baud Rate";
            this.clbBaudrate.CheckOnClick = true;
            this.clbBaudrate.Location = new System.Drawing.Point(250, 44);
            this.clbBaudrate.MultiColumn = true;
            this.clbBaudrate.ColumnWidth = 80;
            this.clbBaudrate.Name = "clbBaudrate";
            this.clbBaudrate.Size = new System.Drawing.Size(170, 95);
            this.chkDCON.Location = new System.Drawing.Point(435, 18);
            this.chkDCON.Name = "chkDCON";
            this.chkDCON.Size = new System.Drawing.Size(110, 22);
            this.chkDCON.Text = "DCON";
            this.chkRTU.Location = new System.Drawing.Point(435, 43);
            this.chkRTU.Name = "chkRTU";
            this.chkRTU.Size = new System.Drawing.Size(110, 22);
            this.chkRTU.Text = "Modbus RTU";
            this.chkASCII.Location = new System.Drawing.Point(435, 68);
            this.chkASCII.Name = "chkASCII";
            this.chkASCII.Size = new System.Drawing.Size(110, 22);
            this.chkASCII.Text = "Modbus ASCII";
            this.chkNoChecksum.Location = new System.Drawing.Point(435, 93);
            this.chkNoChecksum.Name = "chkNoChecksum";
            this.chkNoChecksum.Size = new System.Drawing.Size(110, 22);
            this.chkNoChecksum.Text = "Checksum Off";
            this.chkChecksum.Location = new System.Drawing.Point(435, 118);
            this.chkChecksum.Name = "chkChecksum";
            this.chkChecksum.Size = new System.Drawing.Size(110, 22);
            this.chkChecksum.Text = "Checksum On";
            this.chkN81.Location = new System.Drawing.Point(550, 18);
            this.chkN81.Name = "chkN81";
            this.chkN81.Size = new System.Drawing.Size(60, 22);
            this.chkN81.Text = "N81";
            this.chkN82.Location = new System.Drawing.Point(550, 43);
            this.chkN82.Name = "chkN82";
            this.chkN82.Size = new System.Drawing.Size(60, 22);
            this.chkN82.Text = "N82";
            this.chkE81.Location = new System.Drawing.Point(550, 68);
            this.chkE81.Name = "chkE81";
            this.chkE81.Size = new System.Drawing.Size(60, 22);
            this.chkE81.Text = "E81";
            this.chkO81.Location = new System.Drawing.Point(550, 93);
            this.chkO81.Name = "chkO81";
            this.chkO81.Size = new System.Drawing.Size(60, 22);
            this.chkO81.Text = "O81";
            this.chkRTSToggle.Location = new System.Drawing.Point(550, 118);
            this.chkRTSToggle.Name = "chkRTSToggle";
            this.chkRTSToggle.Size = new System.Drawing.Size(90, 22);
            this.chkRTSToggle.Text = "RTS Toggle";
            this.chkSetRTS.Location = new System.Drawing.Point(645, 118);
            this.chkSetRTS.Name = "chkSetRTS";
            this.chkSetRTS.Size = new System.Drawing.Size(90, 22);
            this.chkSetRTS.Text = "Set RTS";
            this.btnSearch.Location = new System.Drawing.Point(645, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(95, 40);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(645, 65);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(95, 40);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lvIO
            // 
            this.lvIO.Columns.Add("Port", 60);
            this.lvIO.Columns.Add("Address/Slot", 90);
            this.lvIO.Columns.Add("ID", 90);
            this.lvIO.Columns.Add("Firmware", 75);
            this.lvIO.Columns.Add("Baud Rate", 80);
            this.lvIO.Columns.Add("Protocol", 110);
            this.lvIO.Columns.Add("Checksum", 75);
            this.lvIO.Columns.Add("Format", 60);
            this.lvIO.FullRowSelect = true;
            this.lvIO.HideSelection = false;
            this.lvIO.Location = new System.Drawing.Point(5, 158);
            this.lvIO.MultiSelect = false;
            this.lvIO.Name = "lvIO";
            this.lvIO.Size = new System.Drawing.Size(650, 210);
            this.lvIO.View = System.Windows.Forms.View.Details;
            this.lvIO.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            this.btnOpen.Location = new System.Drawing.Point(660, 158);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(95, 40);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // grpOffline
            // 
            this.grpOffline.Controls.Add(this.cboSeries);
            this.grpOffline.Controls.Add(this.cboModel);
            this.grpOffline.Controls.Add(this.cboLocation);
            this.grpOffline.Controls.Add(this.btnOffline);
            this.grpOffline.Location = new System.Drawing.Point(5, 372);
            this.grpOffline.Name = "grpOffline";
            this.grpOffline.Size = new System.Drawing.Size(750, 52);
            this.grpOffline.Text = "Offline Configuration";
            this.cboSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeries.Items.AddRange(new object[] { "7K Series", "87K Series", "tM Series", "Others" });
            this.cboSeries.Location = new System.Drawing.Point(8, 20);
            this.cboSeries.Name = "cboSeries";
            this.cboSeries.Size = new System.Drawing.Size(120, 23);
            this.cboSeries.SelectedIndexChanged += new System.EventHandler(this.cboSeries_SelectedIndexChanged);
            this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModel.Location = new System.Drawing.Point(135, 20);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new System.Drawing.Size(130, 23);
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.Location = new System.Drawing.Point(272, 20);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(100, 23);
            this.btnOffline.Location = new System.Drawing.Point(380, 17);
            this.btnOffline.Name = "btnOffline";
            this.btnOffline.Size = new System.Drawing.Size(130, 28);
            this.btnOffline.Text = "Open Offline";
            this.btnOffline.Click += new System.EventHandler(this.btnOffline_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.HorizontalScrollbar = true;
            this.lstEvent.Location = new System.Drawing.Point(5, 428);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(750, 95);
            // 
            // sbar
            // 
            this.sbar.Name = "sbar";
            this.sbar.Text = "";
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(760, 550);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.lvIO);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.grpOffline);
            this.Controls.Add(this.lstEvent);
            this.Controls.Add(this.sbar);
            this.Menu = this.mainMenu1;
            this.Name = "frmMain";
            this.Text = "DCON Utility";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).EndInit();
            this.grpSearch.ResumeLayout(false);
            this.grpOffline.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuLanguage;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem mnuTools;
        private System.Windows.Forms.MenuItem mnuTerminal;
        private System.Windows.Forms.MenuItem mnuLogger;
        private System.Windows.Forms.MenuItem mnuRemoteConfig;
        private System.Windows.Forms.MenuItem mnuPolling;
        private System.Windows.Forms.MenuItem mnuConfigFolder;
        private System.Windows.Forms.MenuItem mnuSlotConfig;
        private System.Windows.Forms.GroupBox grpSearch;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.NumericUpDown nudStart;
        private System.Windows.Forms.Label lbEnd;
        private System.Windows.Forms.NumericUpDown nudEnd;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.ComboBox cboTimeout;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.CheckedListBox clbBaudrate;
        private System.Windows.Forms.CheckBox chkDCON;
        private System.Windows.Forms.CheckBox chkRTU;
        private System.Windows.Forms.CheckBox chkASCII;
        private System.Windows.Forms.CheckBox chkNoChecksum;
        private System.Windows.Forms.CheckBox chkChecksum;
        private System.Windows.Forms.RadioButton chkN81;
        private System.Windows.Forms.RadioButton chkN82;
        private System.Windows.Forms.RadioButton chkE81;
        private System.Windows.Forms.RadioButton chkO81;
        private System.Windows.Forms.CheckBox chkRTSToggle;
        private System.Windows.Forms.CheckBox chkSetRTS;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ListView lvIO;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.GroupBox grpOffline;
        private System.Windows.Forms.ComboBox cboSeries;
        private System.Windows.Forms.ComboBox cboModel;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.Button btnOffline;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.StatusBar sbar;
    }
}
