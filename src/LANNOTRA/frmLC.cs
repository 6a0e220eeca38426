using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class frmLC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets gIO.isOffline before InitializeComponent and ConfigID, because every child control
        /// is built with the offline flag. ConfigID must follow InitializeComponent, since it
        /// places controls on tbConfiguration, tabAI and btnSetting.
        /// </summary>
        public frmLC(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName1 = assem.GetName();
            assemName = assemName1.Name;
            assemVer = assemName1.Version.ToString();
            gIO = io;
            gIO.isOffline = ifOffline;

            InitializeComponent();

            // These handlers sit on static EventCenter events. frmLC_Closing removes them, so a
            // closed form is not kept alive or called again.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();

            }
            catch (Exception e1)
            {
                EventCenter.Raise(e1.Message, "Init UI failed ");
                return;
            }

        }

        #region Private Member Variables
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tabWDT;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.RadioButton rdoF;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rdoC;
        private System.Windows.Forms.Label lbDisplayFormat;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Label lbBit3;

        private System.Windows.Forms.Label lbBit2;
        private System.Windows.Forms.Label lbBit1;
        private System.Windows.Forms.Label lbBit0;
        private System.Windows.Forms.Label lbONDelay;
        private System.Windows.Forms.CheckBox cKDIConnection;
        private System.Windows.Forms.TextBox txtOnDelay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbDelayLimit;
        private AICtrl ai;
        private ConfigCtrl ioConfig;
        private WDTCtrl wdt;
        private DOCtrl doCtl;
        private DICtrl di;
        private dipSwCtrl dipSW;
        private iniComment iniCtrl;
        private TemperOffsetCtrl temper;
        private AOCtrl ao;
        private System.ComponentModel.IContainer components = null;
        private CIO gIO;
        private byte useTT = 0;
        private byte useFF = 0;
        private bool hasWDT = false;

        private bool multiTypeCode = false;
        private bool hasDipSW = true;
        private byte[] dipArray = new byte[16];
        private int hardwareAddress = 0;
        private bool hardwareConfig = false;
        private int hardwareFormat = 0;
        private int hardwareTypeCode = 0;

        private bool enableSoftwareConfig = false;
        private bool preSoftwareFlag = false;
        private short useDataFormat = 0;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private bool frmActivated = false;
        private bool activated = false;
        private bool runFlag = false;
        private bool OfflineFlag = false;

        private byte[] useChannelTypeCode = new byte[256];
        private byte[] supportChannelTypeCode = new byte[256];
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private System.Windows.Forms.Label[] lbBit = new System.Windows.Forms.Label[4];
        private bool supportModuleTypeCode = false;

        private const int gradeNotice = 0;
        private const int gradeShow = 1;
        private const int gradeShowThenExit = 2;
        private const int gradeExceptionCatch = 3;
        private const int gradeException = 4;
        private const int gradePossibleInitError = 5;
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLC));
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tabWDT = new System.Windows.Forms.TabPage();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBit3 = new System.Windows.Forms.Label();
            this.lbBit2 = new System.Windows.Forms.Label();
            this.lbBit1 = new System.Windows.Forms.Label();
            this.lbBit0 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rdoF = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdoC = new System.Windows.Forms.RadioButton();
            this.lbDisplayFormat = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tabAI = new System.Windows.Forms.TabControl();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.cKDIConnection = new System.Windows.Forms.CheckBox();
            this.lbONDelay = new System.Windows.Forms.Label();
            this.txtOnDelay = new System.Windows.Forms.TextBox();
            this.lbDelayLimit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbAbout.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tabAI.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(565, 275);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(540, 242);
            this.lstAbout.TabIndex = 0;
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(565, 275);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(315, 236);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 234);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 113;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(544, 226);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(186, 233);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            // 
            // tabWDT
            // 
            this.tabWDT.Location = new System.Drawing.Point(4, 25);
            this.tabWDT.Name = "tabWDT";
            this.tabWDT.Size = new System.Drawing.Size(565, 275);
            this.tabWDT.Text = "Host WDT";
            // 
            // tbAI
            // 
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(565, 275);
            this.tbAI.Text = "AI & DIO";
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.label1);
            this.tbConfiguration.Controls.Add(this.lbDelayLimit);
            this.tbConfiguration.Controls.Add(this.txtOnDelay);
            this.tbConfiguration.Controls.Add(this.lbONDelay);
            this.tbConfiguration.Controls.Add(this.cKDIConnection);
            this.tbConfiguration.Controls.Add(this.lbBit3);
            this.tbConfiguration.Controls.Add(this.lbBit2);
            this.tbConfiguration.Controls.Add(this.lbBit1);
            this.tbConfiguration.Controls.Add(this.lbBit0);
            this.tbConfiguration.Controls.Add(this.pictureBox2);
            this.tbConfiguration.Controls.Add(this.rdoF);
            this.tbConfiguration.Controls.Add(this.pictureBox1);
            this.tbConfiguration.Controls.Add(this.rdoC);
            this.tbConfiguration.Controls.Add(this.lbDisplayFormat);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(565, 275);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbBit3
            // 
            this.lbBit3.BackColor = System.Drawing.Color.White;
            this.lbBit3.Location = new System.Drawing.Point(351, 146);
            this.lbBit3.Name = "lbBit3";
            this.lbBit3.Size = new System.Drawing.Size(122, 21);
            this.lbBit3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBit2
            // 
            this.lbBit2.BackColor = System.Drawing.Color.White;
            this.lbBit2.Location = new System.Drawing.Point(351, 107);
            this.lbBit2.Name = "lbBit2";
            this.lbBit2.Size = new System.Drawing.Size(122, 21);
            this.lbBit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBit1
            // 
            this.lbBit1.BackColor = System.Drawing.Color.White;
            this.lbBit1.Location = new System.Drawing.Point(351, 70);
            this.lbBit1.Name = "lbBit1";
            this.lbBit1.Size = new System.Drawing.Size(122, 21);
            this.lbBit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBit0
            // 
            this.lbBit0.BackColor = System.Drawing.Color.White;
            this.lbBit0.Location = new System.Drawing.Point(351, 31);
            this.lbBit0.Name = "lbBit0";
            this.lbBit0.Size = new System.Drawing.Size(122, 21);
            this.lbBit0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(207, 196);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 22);
            // 
            // rdoF
            // 
            this.rdoF.Location = new System.Drawing.Point(186, 198);
            this.rdoF.Name = "rdoF";
            this.rdoF.Size = new System.Drawing.Size(20, 19);
            this.rdoF.TabIndex = 104;
            this.rdoF.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(143, 197);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            // 
            // rdoC
            // 
            this.rdoC.Checked = true;
            this.rdoC.Location = new System.Drawing.Point(122, 199);
            this.rdoC.Name = "rdoC";
            this.rdoC.Size = new System.Drawing.Size(20, 19);
            this.rdoC.TabIndex = 101;
            // 
            // lbDisplayFormat
            // 
            this.lbDisplayFormat.Location = new System.Drawing.Point(10, 199);
            this.lbDisplayFormat.Name = "lbDisplayFormat";
            this.lbDisplayFormat.Size = new System.Drawing.Size(101, 20);
            this.lbDisplayFormat.Text = "Display Format";
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(252, 197);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(221, 27);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tabWDT);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(573, 304);
            this.tabAI.TabIndex = 126;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(3, 313);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 28);
            this.btnExit.TabIndex = 127;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 351);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(579, 24);
            // 
            // cKDIConnection
            // 
            this.cKDIConnection.Location = new System.Drawing.Point(118, 138);
            this.cKDIConnection.Name = "cKDIConnection";
            this.cKDIConnection.Size = new System.Drawing.Size(24, 24);
            this.cKDIConnection.TabIndex = 107;
            // 
            // lbONDelay
            // 
            this.lbONDelay.Location = new System.Drawing.Point(9, 169);
            this.lbONDelay.Name = "lbONDelay";
            this.lbONDelay.Size = new System.Drawing.Size(107, 21);
            this.lbONDelay.Text = "ON Delay Time ";
            // 
            // txtOnDelay
            // 
            this.txtOnDelay.Location = new System.Drawing.Point(122, 167);
            this.txtOnDelay.Name = "txtOnDelay";
            this.txtOnDelay.Size = new System.Drawing.Size(84, 23);
            this.txtOnDelay.TabIndex = 109;
            // 
            // lbDelayLimit
            // 
            this.lbDelayLimit.Location = new System.Drawing.Point(212, 169);
            this.lbDelayLimit.Name = "lbDelayLimit";
            this.lbDelayLimit.Size = new System.Drawing.Size(93, 21);
            this.lbDelayLimit.Text = "0 ~ 3000 ms";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 18);
            this.label1.Text = "DI Connection";
            // 
            // frmLC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(579, 375);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabAI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLC";
            this.Text = "frmLC";
            this.Load += new System.EventHandler(this.frmLC_Load);
            this.Activated += new System.EventHandler(this.frmLC_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLC_Closing);
            this.tbAbout.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tabAI.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Protocol 2 is stored as remote protocol 3, and other values are stored as given. The
        /// event is ignored when the module is not remote.
        /// </summary>
        private void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote)
                if (protocol == 2)
                    gIO.remoteProtocol = 3;
                else
                    gIO.remoteProtocol = (short)protocol;
        }

        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte newFormat;
                short rtn;

                // The DI connection and ON delay are written to the module before
                // UpdateModuleConfig. They stay written even if that update fails and the form
                // closes.
                if (cKDIConnection.Checked) EnableDIConnection(true); else EnableDIConnection(false);

                // Convert.ToInt16 throws on non-numeric text or values outside the short range.
                // That is caught below, before the display format or module configuration is
                // written.
                SetONDelay(Convert.ToInt16(txtOnDelay.Text));

                if (rdoC.Checked)
                    SetDisplayFormat("C");
                else
                    SetDisplayFormat("F");
                newFormat = 0;

                rtn = 0;
                rtn = (short)ioConfig.UpdateModuleConfig(newFormat);
                // A non-zero result stops the monitor loop and closes the form. On success the
                // data format and display format are read back from the module.
                if (rtn != 0)
                {
                    runFlag = false;
                    Close();
                }
                else
                {
                    LoadConfig(gIO);
                    GetDisplayFormat();
                }
                // iniCtrl always exists here, because ConfigID creates it whenever the module is
                // remote.
                if (gIO.isRemote) iniCtrl.ToRemote();
            }
            catch (Exception exception1)
            {
                EventCenter.Raise(exception1.Message, "Show type code error");
                return;
            }
        }
        private void LoadConfig(CIO io)
        {
            gIO = io;
            int protocol = 0;
            if (gIO.isRemote) protocol = gIO.remoteProtocol;
            else protocol = gIO.useProtocol;
            // Keeps only the low two bits of FF. For example, FF = 0x0E gives 2.
            useDataFormat = (short)((short)gIO.FF & (short)3);
        }

        private void frmLC_Load(object sender, System.EventArgs e)
        {
            try
            {
                // LoadVer reads version data from ioConfig, ai and wdt. If ConfigID failed before
                // creating them, this throws and the catch skips the title and ActivatedEvent.
                LoadVer();

                ioConfig.GetConfig(ref useTT, ref useFF);
                LoadConfig(gIO);
                GetDisplayFormat();
                CheckDIConnection();
                GetONDelay();
                // lbBit must be filled here because RunMonitor writes to it, and Load always runs
                // before the first Activated.
                lbBit[0] = lbBit0;
                lbBit[1] = lbBit1;
                lbBit[2] = lbBit2;
                lbBit[3] = lbBit3;

                // This runs after ConfigID, so it overrides the width ConfigID gave btnSetting for
                // remote or slotted modules.
                btnSetting.Width = 50;
            }
            catch (Exception exception1)
            {
                EventCenter.Raise(exception1.Message, "Exception at FormLoad");
                return;
            }
            // Firmware is shown as four hex digits. For example, 0x102 is shown as "0102".
            if (gIO.isRemote)
                Text = ID + " Firmware[" + string.Format("{0:X4}", (Firmware)) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote) Text = ID + " [Offline Configuration]";
            else Text = ID + " Firmware[" + string.Format("{0:X4}", (Firmware)) + "]";
            tabAI.SelectedIndex = 0;

            EventCenter.ActivatedEvent(ID);
        }
        private short EnableDIConnection(bool flag)
        {
            short rtn = 0;
            CmdDebug cmdDebug = new CmdDebug("EnableDIConnection");

            if (flag)
                rtn = DIOProtocol.SetDIConnection(gIO, ref cmdDebug, 1);
            else
                rtn = DIOProtocol.SetDIConnection(gIO, ref cmdDebug, 0);

            // Reading the state back makes the checkbox show what the module actually reports.
            if (rtn == (short)CError.ERR_NO_ERROR) CheckDIConnection();

            return rtn;
        }
        private short CheckDIConnection()
        {
            short rtn = 0;
            short status = 0;
            CmdDebug cmdDebug = new CmdDebug("GetDIConnection");

            rtn = DIOProtocol.GetDIConnection(gIO, ref cmdDebug, ref status);

            if (rtn == (short)CError.ERR_NO_ERROR)
            {
                // Any non-zero status counts as connected. If the read fails, the checkbox keeps
                // its previous state.
                if (status == 0) cKDIConnection.Checked = false;
                else cKDIConnection.Checked = true;
            }
            return rtn;
        }
        private short SetONDelay(short dly)
        {
            short rtn = 0;
            CmdDebug cmdDebug = new CmdDebug("SetONDelayTime");

            rtn = DIOProtocol.SetONDelayTime(gIO, ref cmdDebug, Convert.ToInt16(txtOnDelay.Text));

            if (rtn == (short)CError.ERR_NO_ERROR)
                GetONDelay();

            return rtn;
        }

        private short GetONDelay()
        {
            short rtn = 0;
            short delay = 0;
            CmdDebug cmdDebug = new CmdDebug("GetONDelayTime");

            rtn = DIOProtocol.GetONDelayTime(gIO, ref cmdDebug, ref delay);

            // If the read fails, the text box keeps whatever it held before.
            if (rtn == (short)CError.ERR_NO_ERROR)
            {
                txtOnDelay.Text = delay.ToString();
            }
            return rtn;
        }
        public short SetDisplayFormat(string format)
        {
            short rtn = 0;
            CmdDebug cmdDebug = new CmdDebug("SetDisplayFormat");

            rtn = AIProtocol.SetDisplayFormat(gIO, ref cmdDebug, format);

            return rtn;
        }
        public short GetDisplayFormat()
        {
            short rtn = 0;
            short mData = 0;
            CmdDebug cmdDebug = new CmdDebug("GetDisplayFormat");

            rtn = AIProtocol.GetDisplayFormat(gIO, ref cmdDebug, ref mData);

            if (rtn == (short)CError.ERR_NO_ERROR)
            {
                // 0 selects C, and any other value selects F. If the read fails, the radio buttons
                // are left unchanged.
                if (mData == 0)
                    rdoC.Checked = true;
                else
                    rdoF.Checked = true;
            }
            return rtn;
        }
        private void ConfigID()
        {
            try
            {
                supportModuleTypeCode = false;
                multiTypeCode = false;
                supportDelay = true;
                supportParity = true;
                supportModbusEngineer = true;
                // hasDipSW starts true and is never cleared, so the DIP switch control is always
                // built. It is right-aligned on the configuration tab.
                if (hasDipSW)
                {
                    dipSW = new dipSwCtrl(gIO, OfflineFlag, tbConfiguration.Height, 4, Color.Red);
                    tbConfiguration.Controls.Add(dipSW);
                    dipSW.Left = tbConfiguration.Width - dipSW.Width;
                }

                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);

                // The INI control is placed 10 px above btnSetting, and btnSetting is widened to
                // match it.
                if (gIO.isRemote || gIO.slotLocate >= 0)
                {
                    iniCtrl = new iniComment(gIO);
                    tabAI.TabPages[0].Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnSetting.Left, btnSetting.Top - btnSetting.Height - 10);
                    btnSetting.Width = iniCtrl.Width;
                    btnSetting.Text = "Write Configurations to I/O Module";
                }
                // This replaces the 256-byte default with a single supported type code.
                supportChannelTypeCode=new byte[1];
                supportChannelTypeCode[0] = 32;
                ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode,useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);
                ai.Top=10;

                // The offset control starts 10 px inside the right edge of the AI control. DI, DO
                // and AO are stacked below the AI control with a 5 px gap.
                temper = new TemperOffsetCtrl(gIO, OfflineFlag);
                tabAI.TabPages[1].Controls.Add(temper);
                temper.Location = new Point(ai.Left + ai.Width - 10, 0);

                di = new DICtrl(gIO, OfflineFlag);
                tabAI.TabPages[1].Controls.Add(di);
                di.Top = ai.Top + ai.Height + 5;

                doCtl = new DOCtrl(gIO, OfflineFlag);
                tabAI.TabPages[1].Controls.Add(doCtl);
                doCtl.Top = di.Top + di.Height + 5;

                // LC221: its analog outputs (AOCtrl sends the fourth type, index 3, as code 4)
                if (gIO.module.aoCh > 0)
                {
                    ao = new AOCtrl(gIO, OfflineFlag, true, new byte[] { 0, 1, 2, 4 });
                    tabAI.TabPages[1].Controls.Add(ao);
                    ao.Top = doCtl.Top + doCtl.Height + 5;
                }

                hasWDT = true;
                wdt = new WDTCtrl(gIO, OfflineFlag);
                tabAI.TabPages[2].Controls.Add(wdt);
                wdt.Top = 0;

                // Looks up the Event Log page by name. The pages at indices 0 to 2 are not
                // shifted, because Event Log comes after them.
                if (gIO.ifDebug == 0)
                {
                    int tpIndex = 0;
                    foreach (TabPage tp in tabAI.TabPages)
                    {
                        if (tp.Name == "tbEvent") { break; }
                        tpIndex++;
                    }
                    tabAI.TabPages.RemoveAt(tpIndex);
                }
            }
            catch (Exception e1)
            {
                EventCenter.Raise(e1.Message, "ConfigID failed ");
                return;
            }

        }
        /// <summary>
        /// Polls the module on the UI thread until runFlag is cleared by Exit, Closing, a
        /// gradeShowThenExit event or a failed module update. Application.DoEvents at the end of
        /// each pass keeps the form responsive while the loop runs.
        /// </summary>
        private void RunMonitor()
        {
            short rtn = 0;
            short sval = 0;
            string[] leftTitleHex = { "DCON", "Software Configure", "AA = Rotoary + 16", "INIT True" };
            string[] leftTitle = { "Modbus RTU", "Hardware Configure", "AA = Rotoary", "INIT False" };
            bool loadConfigs = false;
            while (runFlag)
            {
                if (hasDipSW)
                {
                    sval = 0;
                    dipSW.UpdateDipSwich(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref loadConfigs);

                    sval = 1;
                    enableSoftwareConfig = ioConfig.UpdateZTSoftwareConfig(dipArray);

                    // Only the first four DIP entries have labels. A value of 1 shows the
                    // leftTitleHex text, and anything else shows the leftTitle text.
                    for (int ii = 0; ii < 4; ii++)
                    {
                        if (dipArray[ii] == 1) lbBit[ii].Text = leftTitleHex[ii];
                        else lbBit[ii].Text = leftTitle[ii];
                    }
                    // A change between software and hardware configuration sets loadConfigs.
                    if (enableSoftwareConfig != preSoftwareFlag)
                    {
                        loadConfigs = true;
                        preSoftwareFlag = enableSoftwareConfig;
                    }
                    // This overwrites the hardwareConfig value that UpdateDipSwich just returned,
                    // so it always equals the inverse of the software flag.
                    hardwareConfig = !enableSoftwareConfig;
                    sval = 5;

                }
                // useChannelTypeCode is replaced by the array the AI control returns on each pass.
                useChannelTypeCode = ai.UpdateAI();
                if (ao != null) ao.UpdateAO();

                if (hasWDT)
                {
                    wdt.UpdateWDT();
                    // Offline mode adds up to 20 ms of extra pause to each pass, on top of the 5
                    // ms below.
                    if (gIO.isOffline) Thread.Sleep(10);

                    di.UpdateDI();
                    doCtl.UpdateDO();
                    if (gIO.isOffline) Thread.Sleep(10);
                }
                Thread.Sleep(5);
                Application.DoEvents();
            }
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Events that arrive before the first activation or after closing are dropped.
            if (activated)
            {
                // exceptionSource is shown as the message text and msg as the caption.
                MessageBox.Show(exceptionSource, msg);
            }
        }

        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                // Notice and exception grades always update the status bar but are logged only
                // when "Log All Commands" is checked. Show, exception-catch and init-error grades
                // are always logged.
                switch (grade)
                {
                    case gradeNotice:
                    case gradeException:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case gradeShow:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case gradeShowThenExit:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // Clearing runFlag ends the monitor loop when it next checks the flag.
                        runFlag = false;
                        Close();
                        break;
                    case gradeExceptionCatch:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case gradePossibleInitError:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                Application.DoEvents();
            }
        }

        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
            lstAbout.Items.Add(Protocol.assemName + ".dll Version :" + Protocol.assemVer);
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(ai.assemName + ".dll Version :" + ai.assemVer);
            lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            if (gIO.isRemote)
                lstAbout.Items.Add(iniCtrl.assemName + ".dll Version :" + iniCtrl.assemVer);
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            Close();
        }

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each list entry is written as its own log line under the module ID.
                for (int i = 0; i < this.lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, this.lstEvent.Items[i].ToString());
                }
            }
            catch (Exception exception1)
            {
                EventCenter.Raise(exception1.Message, "Exception at SaveEventMessage");
                return;
            }
        }

        private void frmLC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing runFlag lets a running RunMonitor loop exit. Clearing activated stops the
            // event handlers from touching the closing form.
            runFlag = false;
            activated = false;

            frmActivated = false;
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
        }

        /// <summary>
        /// Activated fires every time the form regains focus. The frmActivated guard makes sure the
        /// monitor loop starts only once. This handler does not return until RunMonitor's loop
        /// ends.
        /// </summary>
        private void frmLC_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    RunMonitor();
                }
                catch (Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }

        }
        /// <summary>
        /// Collects control name and text pairs for the "English" UI language file. The name and
        /// text lists stay aligned by index.
        /// </summary>
        private void SaveUILanguage()
        {
            string controlName = string.Empty;
            string controlText = string.Empty;
            System.Collections.ArrayList name = new System.Collections.ArrayList();
            System.Collections.ArrayList text = new System.Collections.ArrayList();

            string path = string.Empty;
            try
            {
                // Only the form's direct controls and the controls on each tab page are visited.
                // Controls nested inside user controls are not.
                foreach (Control ctrol in Controls)
                {
                    if (ctrol is ComboBox) { }
                    else if (ctrol is TextBox) { }
                    else if (ctrol is TabControl)
                    {
                        TabControl tCtrl = (TabControl)ctrol;
                        for (int i = 0; i < tCtrl.TabPages.Count; i++)
                        {
                            // Tab pages are always recorded, even when their text is empty. Other
                            // controls are recorded only when they have text.
                            controlName = tCtrl.TabPages[i].Name;
                            controlText = tCtrl.TabPages[i].Text;
                            name.Add(controlName);
                            text.Add(controlText);


                            foreach (Control subCtrl in tCtrl.TabPages[i].Controls)
                            {
                                if (subCtrl is ComboBox) { continue; }
                                else if (subCtrl is TextBox) { continue; }
                                else if (subCtrl is NumericUpDown) { continue; }
                                else if (subCtrl is ListBox) { continue; }
                                else
                                {
                                    controlName = subCtrl.Name.ToString();
                                    controlText = subCtrl.Text;
                                    if (controlText != "" && controlText != null)
                                    {
                                        name.Add(controlName);
                                        text.Add(controlText);
                                    }
                                }

                            }
                        }
                    }
                    else if (ctrol is ListBox) { }
                    else
                    {
                        controlName = ctrol.Name.ToString();
                        controlText = ctrol.Text;
                        if (controlText != "" && controlText != null)
                        {
                            name.Add(controlName);
                            text.Add(controlText);
                        }
                    }
                }
                Document.SaveUILanguage(ID, "English", name, text, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
                return;
            }
        }

        int Firmware { get { return Utility.ToFirmware(gIO.module.Firmware); } }
        string ID { get { return gIO.module.ID; } }
        short AICh { get { return gIO.module.aiCh; } }
        short DOCh { get { return gIO.module.doCh; } }
    }
}
