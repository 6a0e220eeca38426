/*
 * Configures and monitors one analog-input module held in a shared CIO object. The constructor
 * works out parity and delay support from the firmware word and the model ID. ConfigID then fills
 * the combos, builds the child controls for that model and removes the tab pages it does not use.
 * Load reads the configuration and maps the FF bits and TT code onto the combos. The first
 * Activated event starts RunMonitor, a polling loop on the UI thread. After activation, combo
 * changes write FF bits through ioConfig and the Set button writes the whole module configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
namespace LANNOTRA
{
    public class frmAI_VC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows Differential or Single-Ended. It starts hidden, and ConfigID reveals it only for
        /// the 7017D/87017D/7017Z/87017Z branch.
        /// </summary>
        private System.Windows.Forms.Label lbSingleEnd;
        /// <summary>
        /// Receives the latest grade 0 or grade 4 event text from OnConfigEvent.
        /// </summary>
        private System.Windows.Forms.StatusBar statusBar;
        /// <summary>
        /// Toggling this box after activation calls SetSingleMode. GetSingleMode also sets it to
        /// match the mode read from the module.
        /// </summary>
        private System.Windows.Forms.CheckBox ckSingleEnded;
        /// <summary>
        /// Holds seven pages in a fixed designer order. Every RemoveAt and index lookup in ConfigID
        /// depends on that order.
        /// </summary>
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.CheckBox ckSoftWDT;
        private System.Windows.Forms.Label lbDataFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Label lbFastMode;
        private System.Windows.Forms.ComboBox cboFastMode;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.ComboBox cboInputFilter;
        private System.Windows.Forms.Label lbTypeCode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tabAlarm;
        private System.Windows.Forms.TabPage tabWDT;
        private System.Windows.Forms.TabPage tbDI;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSetting;
        /// <summary>
        /// Holds Connected or Disconnected, written by GetDSubStatus on each monitor pass once
        /// hasDSub is set.
        /// </summary>
        private System.Windows.Forms.TextBox txtDSub;
        private System.Windows.Forms.Label lbDSub;
        /// <summary>
        /// The one CIO instance given to every child control. The form reads model ID, firmware,
        /// channel counts, protocol and the FF and TT bytes through it.
        /// </summary>
        private CIO gIO;
        /// <summary>
        /// Created in every ConfigID branch. Load, the combo handlers and btnSetting all call
        /// through it, so it must exist before Load runs.
        /// </summary>
        private ConfigCtrl ioConfig;
        /// <summary>
        /// Created in every ConfigID branch. RunMonitor calls it on every pass, and the AO control
        /// is placed below it.
        /// </summary>
        private AICtrl ai;
        /// <summary>
        /// Created only when ConfigTypeWDT is called with ifWdt true. hasWDT records that, and
        /// RunMonitor and LoadVer check it.
        /// </summary>
        private WDTCtrl wdt;
        private DICtrl di;
        private DILatchCtrl diLatch;
        private DICntCtrl diCnt;
        /// <summary>
        /// Created only in the 7002/2002, 87002/tAD4P2C2 and 7012/7014/7016 branches. Those are the
        /// same branches that request a WDT.
        /// </summary>
        private aiAlarmCtrl aiAlarm;
        private DOAlarmCtrl doAlarm;
        /// <summary>
        /// Created only in the 7012/7014/7016 branch. LoadVer reads it when the second-to-last ID
        /// character is D.
        /// </summary>
        private LEDCtrl led;
        /// <summary>
        /// Created only for 7014 and 7016. RunMonitor updates it with the current channel type
        /// codes when it is not null.
        /// </summary>
        private LinearCtrl linear;
        /// <summary>
        /// Created only when the module reports analog outputs. RunMonitor updates it when it is
        /// not null.
        /// </summary>
        private AOCtrl ao;
        /// <summary>
        /// Created only for remote or slot-located modules. btnSetting pushes through it when
        /// gIO.isRemote is set.
        /// </summary>
        private iniComment iniCtrl;
        /// <summary>
        /// InitializeComponent never assigns it, so it stays null and Dispose only reaches the base
        /// call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container when disposing is true, then always defers to the base
        /// Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Several controls start hidden (single-ended label and box,
        /// DSub label and text, soft WDT box), and ConfigID shows them per model. The handlers for
        /// Load, Activated, Closing, the three format combos, the single-ended box, Set and Exit
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAI_VC));
            this.lbSingleEnd = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.ckSingleEnded = new System.Windows.Forms.CheckBox();
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.txtDSub = new System.Windows.Forms.TextBox();
            this.lbDSub = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.ckSoftWDT = new System.Windows.Forms.CheckBox();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbFastMode = new System.Windows.Forms.Label();
            this.cboFastMode = new System.Windows.Forms.ComboBox();
            this.lbFilter = new System.Windows.Forms.Label();
            this.cboInputFilter = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tabAlarm = new System.Windows.Forms.TabPage();
            this.tabWDT = new System.Windows.Forms.TabPage();
            this.tbDI = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSingleEnd
            // 
            this.lbSingleEnd.Location = new System.Drawing.Point(248, 398);
            this.lbSingleEnd.Name = "lbSingleEnd";
            this.lbSingleEnd.Size = new System.Drawing.Size(108, 20);
            this.lbSingleEnd.Text = "SingleEnd";
            this.lbSingleEnd.Visible = false;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 431);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(673, 24);
            // 
            // ckSingleEnded
            // 
            this.ckSingleEnded.Location = new System.Drawing.Point(86, 397);
            this.ckSingleEnded.Name = "ckSingleEnded";
            this.ckSingleEnded.Size = new System.Drawing.Size(138, 22);
            this.ckSingleEnded.TabIndex = 57;
            this.ckSingleEnded.Text = "Enable SingleEnded";
            this.ckSingleEnded.Visible = false;
            this.ckSingleEnded.CheckStateChanged += new System.EventHandler(this.ckSingleEnded_CheckStateChanged);
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tabAlarm);
            this.tabAI.Controls.Add(this.tabWDT);
            this.tabAI.Controls.Add(this.tbDI);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(1, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(669, 386);
            this.tabAI.TabIndex = 56;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.txtDSub);
            this.tbConfiguration.Controls.Add(this.lbDSub);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.ckSoftWDT);
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbFastMode);
            this.tbConfiguration.Controls.Add(this.cboFastMode);
            this.tbConfiguration.Controls.Add(this.lbFilter);
            this.tbConfiguration.Controls.Add(this.cboInputFilter);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(661, 357);
            this.tbConfiguration.Text = "Configuration";
            // 
            // txtDSub
            // 
            this.txtDSub.Location = new System.Drawing.Point(114, 313);
            this.txtDSub.Name = "txtDSub";
            this.txtDSub.Size = new System.Drawing.Size(94, 23);
            this.txtDSub.TabIndex = 112;
            this.txtDSub.Text = "0";
            this.txtDSub.Visible = false;
            // 
            // lbDSub
            // 
            this.lbDSub.Location = new System.Drawing.Point(8, 313);
            this.lbDSub.Name = "lbDSub";
            this.lbDSub.Size = new System.Drawing.Size(109, 19);
            this.lbDSub.Text = "DSub Connector";
            this.lbDSub.Visible = false;
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(305, 283);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(234, 27);
            this.btnSetting.TabIndex = 106;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // ckSoftWDT
            // 
            this.ckSoftWDT.Location = new System.Drawing.Point(7, 288);
            this.ckSoftWDT.Name = "ckSoftWDT";
            this.ckSoftWDT.Size = new System.Drawing.Size(292, 22);
            this.ckSoftWDT.TabIndex = 101;
            this.ckSoftWDT.Text = "Enable Check Command Received Timeout";
            this.ckSoftWDT.Visible = false;
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Location = new System.Drawing.Point(8, 147);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
            this.lbDataFormat.Text = "Data Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Location = new System.Drawing.Point(126, 142);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 78;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // lbFastMode
            // 
            this.lbFastMode.Location = new System.Drawing.Point(7, 171);
            this.lbFastMode.Name = "lbFastMode";
            this.lbFastMode.Size = new System.Drawing.Size(110, 16);
            this.lbFastMode.Text = "Fast Mode";
            // 
            // cboFastMode
            // 
            this.cboFastMode.Location = new System.Drawing.Point(125, 166);
            this.cboFastMode.Name = "cboFastMode";
            this.cboFastMode.Size = new System.Drawing.Size(124, 23);
            this.cboFastMode.TabIndex = 75;
            this.cboFastMode.SelectedIndexChanged += new System.EventHandler(this.cboFastMode_SelectedIndexChanged);
            // 
            // lbFilter
            // 
            this.lbFilter.Location = new System.Drawing.Point(7, 195);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(110, 16);
            this.lbFilter.Text = "60/50 Hz";
            // 
            // cboInputFilter
            // 
            this.cboInputFilter.Location = new System.Drawing.Point(125, 190);
            this.cboInputFilter.Name = "cboInputFilter";
            this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
            this.cboInputFilter.TabIndex = 72;
            this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
            // 
            // lbTypeCode
            // 
            this.lbTypeCode.Location = new System.Drawing.Point(7, 219);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(125, 214);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 69;
            // 
            // tbAI
            // 
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(661, 357);
            this.tbAI.Text = "AI";
            // 
            // tabAlarm
            // 
            this.tabAlarm.Location = new System.Drawing.Point(4, 25);
            this.tabAlarm.Name = "tabAlarm";
            this.tabAlarm.Size = new System.Drawing.Size(661, 357);
            this.tabAlarm.Text = "DO/Alarm";
            // 
            // tabWDT
            // 
            this.tabWDT.Location = new System.Drawing.Point(4, 25);
            this.tabWDT.Name = "tabWDT";
            this.tabWDT.Size = new System.Drawing.Size(661, 357);
            this.tabWDT.Text = "Host WDT";
            // 
            // tbDI
            // 
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(661, 357);
            this.tbDI.Text = "DI";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(661, 357);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(315, 283);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 110;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(633, 258);
            this.lstEvent.TabIndex = 109;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 281);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 108;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(198, 280);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(661, 357);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(8, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(621, 274);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(6, 395);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 55;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmAI_VC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(673, 455);
            this.Controls.Add(this.lbSingleEnd);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ckSingleEnded);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAI_VC";
            this.Text = "frmAI_VC";
            this.Load += new System.EventHandler(this.frmAI_VC_Load);
            this.Activated += new System.EventHandler(this.frmAI_VC_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAI_VC_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Filled by ioConfig.GetConfig during Load. LoadConfig reads gIO.TT and gIO.FF instead of
        /// these fields.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;
        private bool hasDI = false;
        private bool hasDILatch = false;
        private bool hasWDT = false;
        private bool hasCnt = false;
        /// <summary>
        /// Set by ConfigTypeWDT. When true, the module type-code combo is hidden, and LoadConfig
        /// and btnSetting skip it unless the ID is 7017R.
        /// </summary>
        private bool multiTypeCode = false;
        private short useDataFormat = 0;//0 = Engin , 1 = Percent, 2 = 2's complement, 3 = HEX
        /// <summary>
        /// Name and version of this assembly. LoadVer lists them first on the About tab.
        /// </summary>
        public String assemName = String.Empty, assemVer = String.Empty;
        /// <summary>
        /// frmActivated and activated gate the event and combo handlers until the first Activated
        /// event. runFlag keeps RunMonitor looping. OfflineFlag is passed to every child control.
        /// </summary>
        private bool frmActivated = false, activated = false, runFlag = false, OfflineFlag = false;
        /// <summary>
        /// Its starting length of 256 is replaced in ConfigID, often after AICtrl or aiAlarmCtrl
        /// was constructed. Those controls received the array that existed at their construction.
        /// RunMonitor later replaces it with the array returned by ai.UpdateAI.
        /// </summary>
        private byte[] useChannelTypeCode = new byte[256];
        /// <summary>
        /// The range codes this model accepts. ConfigID sets it per branch, and it is passed to
        /// AICtrl and to ai.UpdateUI.
        /// </summary>
        private byte[] supportChannelTypeCode = new byte[256];
        /// <summary>
        /// These four flags are passed to ConfigCtrl's constructor. supportModbusEngineer also
        /// decides whether the Modbus data-format list has one item or two.
        /// </summary>
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;
        /// <summary>
        /// Set only for online models whose ID contains D in the 7017D/7017Z group. It makes
        /// RunMonitor poll the DSub connector on every pass.
        /// </summary>
        private bool hasDSub = false;
        /// <summary>
        /// Kept in step with the module by GetSingleMode and by offline SetSingleMode, then passed
        /// to ai.UpdateUI.
        /// </summary>
        private bool isSingleEnded = false;
        /// <summary>
        /// Reads the assembly identity for the About tab, then derives feature flags from the
        /// firmware word and model ID before building the UI. A failure in ConfigID is only raised
        /// as an event, so the form may still open partly built.
        /// </summary>
        public frmAI_VC(CIO io, bool ifOffline)
        {
            // The About tab shows this assembly's own name and version, read once here.
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = asm.GetName();
            this.assemName = assemblyName.Name;
            this.assemVer = assemblyName.Version.ToString();
            gIO = io;
            // Firmware is converted from the module's stored value on each property read, so it is
            // captured once for the checks below.
            int firmware = this.Firmware;
            string id = gIO.module.ID;
            // Parity settings apply from firmware 0xB206 and always apply to the listed models.
            if (((((firmware >= 0xB206) || (id == "7002")) || (id == "87002")) || (id == "2002")))
            {
                supportParity = true;
            }
            // Delay options apply from firmware 0xB301, or to the 7002, 87002 and 2002 regardless
            // of firmware.
            if ((((((firmware >= 0xB301) || (id == "7002"))
                || (id == "87002")) || (id == "2002"))))
            {
                supportDelay = true;
            }
            // For DCON, a "17" model on firmware 0xC104 loses the delay option even when the check
            // above granted it.
            if ((((gIO.useProtocol < 1)
                && (id.IndexOf("17") >= 0))))
            {
                if ((firmware == 0xC104))
                {
                    supportDelay = false;
                }
            }
            // All tAD models get both options regardless of firmware.
            if ((id.IndexOf("tAD") >= 0))
            {
                supportParity = true;
                supportDelay = true;
            }
            // Both gates stay false through InitializeComponent, ConfigID and Load. Selection
            // changes made while loading therefore write nothing back to the module.
            activated = false;
            frmActivated = false;
            InitializeComponent();
            // The handlers are static-event subscriptions. Closing removes them, so the event
            // source does not keep a closed form alive.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);//UI
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);//UI
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(this.OnProtocolChanged);//UI
            // OfflineFlag must be set before ConfigID, which reads it to decide DSub visibility,
            // whether the single-ended box is enabled, and the mode of every child control.
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        //from EventCenter.OnProtocol
        private void OnProtocolChanged(int protocol)
        {
            // Acts only on remote modules and ignores local ones. It stores the new protocol and
            // rebuilds the data-format list.
            int i;
            if (gIO.isRemote)
            {
                // Protocol 2 is stored as remote protocol 3. Every other value is stored
                // unchanged, so cboDataFormat_SelectedIndexChanged reads the same number later.
                if (protocol == 2)
                {
                    gIO.remoteProtocol = 3;
                }
                else
                {
                    gIO.remoteProtocol = (short)protocol;
                }
                // The list is rebuilt from empty, so the previous selection no longer applies.
                // LoadConfig or the user must pick a format again.
                this.cboDataFormat.Items.Clear();
                // Below 1 means DCON here, which offers the first three format strings so that the
                // combo index equals the FF format bits.
                if ((protocol < 1))
                {
                    for (i = 0; (i < 3); i++)
                    {
                        this.cboDataFormat.Items.Add(Var.formatString[i]);
                    }
                }
                else
                {
                    // Modbus engineering format is offered from firmware 0xB209, except for the
                    // listed models. The item order here must match
                    // cboDataFormat_SelectedIndexChanged.
                    if (!(((((this.Firmware < 0xB209) && (this.ID != "7002"))
                                && (this.ID != "87002")) && (this.ID != "2002"))
                                && (this.ID != "7017HL") && (this.ID.IndexOf("tAD") < 0)))
                    {
                        this.supportModbusEngineer = true;
                        this.cboDataFormat.Items.Add(Var.formatString[2]);
                        this.cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        this.cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                }
            }
        }
        /// <summary>
        /// update g_IO.isSingleEnd , g_Io.aiCh
        /// </summary>
        public short GetSingleMode()
        {
            // Reads the single-ended/differential flag and sets the channel count. 17Z models
            // double 10 to 20 and the others double 8 to 16. On a read failure, aiCh and the check
            // box keep their previous values.
            short retVal = -1;
            // Stays 0 if the read fails, but it is then unused because every update below requires
            // retVal 0.
            byte value = 0;
            String id = gIO.module.ID;
            CmdDebug debugCmd = new CmdDebug("GetSingleMode");
            retVal = AIProtocol.Get17ZSingleEnded(gIO, ref debugCmd, ref value);
            if ((retVal == 0))
            {
                if ((value == 0))
                {
                    this.isSingleEnded = false;
                    if ((id.IndexOf("17Z") >= 0))
                        gIO.module.aiCh = 10;
                    else
                        gIO.module.aiCh = 8;
                    this.lbSingleEnd.Text = "Differential";
                }
                else
                {
                    this.isSingleEnded = true;
                    if ((id.IndexOf("17Z") >= 0))
                        gIO.module.aiCh = 20;
                    else
                        gIO.module.aiCh = 16;
                    this.lbSingleEnd.Text = "Single-Ended";
                }
                // Setting Checked fires CheckStateChanged. SetSingleMode runs only after
                // activation, so this is not re-entered during construction.
                this.ckSingleEnded.Checked = isSingleEnded;
                // A non-negative slotLocate also updates the stored offline command set, so later
                // writes use the new channel mode.
                if ((gIO.slotLocate >= 0))
                {
                    OffLineIO.ChangeSingle_DifferentConfigCmd(gIO, this.isSingleEnded);
                }
            }
            // Returns the protocol result unchanged, so 0 means the mode was read and applied.
            return retVal;
        }

        /// <summary>
        /// Builds the data-format list and fast-mode options, then, by model, the type-code lists
        /// and child controls. Tabs are removed by index, so each branch depends on the fixed tab
        /// order: Config, AI, Alarm, WDT, DI, Event, About. Each RemoveAt shifts the later pages
        /// down.
        /// </summary>
        private void ConfigID()
        {
            int i;
            byte k;
            // Protocol 0 lists the three DCON formats. Any other value gets the Modbus list, whose
            // length depends on firmware and model.
            if ((gIO.useProtocol == 0))
            {
                for (i = 0; (i < 3); i++)
                {
                    this.cboDataFormat.Items.Add(Var.formatString[i]);
                }
            }
            else
            {
                if (!(((((this.Firmware < 0xB209) && (this.ID != "7002"))
                            && (this.ID != "87002")) && (this.ID != "2002"))
                            && (this.ID != "7017HL") && (this.ID.IndexOf("tAD") < 0)))
                {
                    supportModbusEngineer = true;
                    this.cboDataFormat.Items.Add(Var.formatString[2]);
                    this.cboDataFormat.Items.Add(Var.formatString[0]);
                }
                else
                {
                    this.cboDataFormat.Items.Add(Var.formatString[2]);
                }
            }
            // 7017HL gets no filter items here. Load later fills this combo with Normal and Fast
            // mode for channels 4 to 7.
            if ((ID != "7017HL"))
            {
                this.cboInputFilter.Items.Add("60Hz");
                this.cboInputFilter.Items.Add("50Hz");
            }
            this.cboFastMode.Items.Add("Normal Mode");
            this.cboFastMode.Items.Add("Fast Mode");
            // Fast mode is offered when the ID contains any of these substrings. For example,
            // 7017R matches on R and 7017F on F, while 7017 alone leaves the combo disabled.
            if ((this.ID.IndexOf("F") >= 0) || (this.ID.IndexOf("R") >= 0)
                || (this.ID.IndexOf("A5") >= 0) || (this.ID.IndexOf("87017") >= 0)
                || (this.ID.IndexOf("002") >= 0) || (this.ID == "7017HL")
                || (this.ID.IndexOf("tAD") >= 0))
            {
                this.cboFastMode.Enabled = true;
            }
            else
            {
                this.cboFastMode.Enabled = false;
            }
            // 7017D, 87017D, 7017Z and 87017Z set a range per channel, so the module type-code
            // combo is hidden later by ConfigTypeWDT(true, false).
            if ((((this.ID == "7017D") || (this.ID == "87017D"))
                        || (this.ID == "87017Z") || (this.ID == "7017Z"))) //8 type code in one software
            {
                supportModuleTypeCode = false;
                // Replaces the initial 256-entry array with exactly the eight codes this group
                // offers.
                supportChannelTypeCode = new byte[8];
                // The codes run 7 to 13 and then 0x1a, giving eight entries.
                for (k = 7; (k <= 13); k++)
                {
                    supportChannelTypeCode[k - 7] = k;
                }
                supportChannelTypeCode[7] = 0x1a;
                // The DSub connector is shown only online for D models, since reading it needs the
                // module.
                if (!OfflineFlag)
                {
                    if (ID.IndexOf("D") >= 0)
                    {
                        hasDSub = true;
                        this.lbDSub.Visible = true;
                        this.txtDSub.Visible = true;
                    }
                }
                this.ckSingleEnded.Visible = true;
                this.lbSingleEnd.Visible = true;
                // 7017Z can always switch modes. Other models in this group can switch only in
                // offline configuration.
                if (ID == "7017Z")
                    ckSingleEnded.Enabled = true;
                else if (OfflineFlag)
                {
                    ckSingleEnded.Enabled = true;
                }
                else
                    ckSingleEnded.Enabled = false;
                // aiCh must be known before the AI control is built and before useChannelTypeCode
                // is sized below.
                GetSingleMode();
                // Each branch builds ConfigCtrl after the support flags are final, so the flags it
                // receives match this model.
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);
                ConfigTypeWDT(true, false);
                // Three removals at index 2 drop Alarm, WDT and DI, leaving Config, AI, Event and
                // About.
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                // Sized to the channel count that GetSingleMode set above. For example, a
                // single-ended 7017Z gets 20 entries.
                useChannelTypeCode = new byte[gIO.module.aiCh];
                UpdateSingleEndedUI();
            }
            else if ((ID == "7017HL"))
            {
                supportModuleTypeCode = false;
                supportChannelTypeCode = new byte[9];
                for (k = 0; (k < 8); k++)
                {
                    supportChannelTypeCode[k] = k;
                }
                supportChannelTypeCode[8] = 0x1a;
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);
                ConfigTypeWDT(true, false);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                useChannelTypeCode = new byte[gIO.module.aiCh];
            }
            else if ((((ID == "7002") || (ID == "2002"))))
            {
                supportModuleTypeCode = false;
                supportChannelTypeCode = new byte[8];
                for (k = 7; (k <= 13); k++)
                {
                    supportChannelTypeCode[k - 7] = k;
                }
                supportChannelTypeCode[7] = 0x1a;
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);
                tabAI.TabPages[1].Text = "AI/DO Alarm";
                // Removing the Alarm page puts WDT at index 2 and DI at index 3.
                tabAI.TabPages.RemoveAt(2);
                ConfigTypeWDT(true, true);
                tabAI.TabPages[2].Controls.Add(wdt);//WDT

                // The DI, latch and counter controls are stacked 30 pixels apart on the DI page,
                // which is at index 3 once Alarm has been removed.
                hasDI = true;
                di = new DICtrl(gIO, OfflineFlag);// Di
                tabAI.TabPages[3].Controls.Add(di);
                di.Location = new Point(20, 20);
                hasDILatch = true;
                diLatch = new DILatchCtrl(gIO, OfflineFlag);// DI Latch
                tabAI.TabPages[3].Controls.Add(diLatch);
                diLatch.Location = new Point(di.Left, ((di.Top + di.Height) + 30));
                hasCnt = true;
                diCnt = new DICntCtrl(gIO, OfflineFlag, false);//Di Cnt
                tabAI.TabPages[3].Controls.Add(diCnt);
                diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height + 30);
                //AI Alarm
                aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
                aiAlarm.Location = new Point((ai.Left + ai.Width - 10), ai.Top - 5);
                this.tabAI.TabPages[1].Controls.Add(aiAlarm);
                ai.Top = ai.Top + 20;
                // The DO alarm is given the module's DO channel count here. The 7012 branch passes
                // 1 instead.
                doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
                doAlarm.Location = new Point(ai.Left, ai.Top + ai.Height);
                this.tabAI.TabPages[1].Controls.Add(doAlarm);

            }
            else if ((((ID == "87002") || (ID == "tAD4P2C2"))))
            {
                cboInputFilter.Visible = false;
                lbFilter.Visible = false;
                supportModuleTypeCode = false;
                supportChannelTypeCode = new byte[8];
                // The codes run 5 to 10, then 13 and 26.
                for (k = 5; (k <= 10); k++)
                {
                    supportChannelTypeCode[k - 5] = k;
                }
                // Codes 5 to 10 fill indices 0 to 5, so these two set the last two slots and
                // complete eight entries.
                supportChannelTypeCode[6] = 13;
                supportChannelTypeCode[7] = 26;
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);
                this.tabAI.TabPages[1].Text = "AI/DO Alarm";
                tabAI.TabPages.RemoveAt(2);
                ConfigTypeWDT(true, true);
                tabAI.TabPages[2].Controls.Add(wdt);//WDT

                hasDI = true;
                di = new DICtrl(gIO, OfflineFlag);// Di
                tabAI.TabPages[3].Controls.Add(di);
                di.Location = new Point(20, 10);
                hasDILatch = true;
                diLatch = new DILatchCtrl(gIO, OfflineFlag);// DI Latch
                tabAI.TabPages[3].Controls.Add(diLatch);
                diLatch.Location = new Point(di.Left, (di.Top + di.Height));
                hasCnt = true;
                diCnt = new DICntCtrl(gIO, OfflineFlag, false);//Di Cnt
                tabAI.TabPages[3].Controls.Add(diCnt);
                diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height);
                //AI Alarm
                aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
                aiAlarm.Location = new Point((ai.Left + ai.Width - 10), ai.Top - 5);
                this.tabAI.TabPages[1].Controls.Add(aiAlarm);
                ai.Top = ai.Top + 20;
                doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
                doAlarm.Location = new Point(ai.Left, ai.Top + ai.Height);
                this.tabAI.TabPages[1].Controls.Add(doAlarm);
            }
            else if ((ID.IndexOf("7012") >= 0) || ID.StartsWith("7014") || ID.StartsWith("7016"))
            {
                supportModuleTypeCode = true;
                supportChannelTypeCode = new byte[6];
                for (k = 8; (k <= 13); k++)
                {
                    supportChannelTypeCode[(k - 8)] = k;
                }
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, this.supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);

                // false tells the AI control that ranges are not per channel, consistent with
                // ConfigTypeWDT(false, true) below, which keeps the combo visible.
                ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[1].Controls.Add(ai);

                // The 7012 alarm uses a one-entry type code array fixed at 8.
                useChannelTypeCode = new byte[1];
                useChannelTypeCode[0] = 8;
                aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
                aiAlarm.Location = new Point(ai.Left + ai.Width, 0);
                this.tabAI.TabPages[1].Controls.Add(aiAlarm);

                // Only one DO channel is passed to the DO alarm for this group.
                doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, 1);
                doAlarm.Location = new Point(ai.Left, aiAlarm.Top + aiAlarm.Height);
                this.tabAI.TabPages[1].Controls.Add(doAlarm);

                hasDI = true;
                di = new DICtrl(gIO, OfflineFlag);// Di
                // The DI and LED controls are placed on the AI page under the DO alarm, so the
                // separate DI page is removed below.
                di.Location = new Point(ai.Left, doAlarm.Height + doAlarm.Top);
                this.tabAI.TabPages[1].Controls.Add(di);

                // Without a latch control, RunMonitor skips the latch update and LoadVer does not
                // list it.
                hasDILatch = false;

                hasCnt = true;
                diCnt = new DICntCtrl(gIO, OfflineFlag, false);//Di Cnt
                tabAI.TabPages[1].Controls.Add(diCnt);
                diCnt.Location = new Point(di.Left + di.Width + 10, di.Top);

                led = new LEDCtrl(gIO, OfflineFlag);
                this.led.Location = new Point(di.Left, di.Top + di.Height + 10);
                tabAI.TabPages[1].Controls.Add(led);

                // After removing Alarm, the order is Config, AI, WDT, DI, Event, About. Removing
                // index 3 drops DI, leaving WDT at index 2.
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(3);

                ConfigTypeWDT(false, true);
                tabAI.TabPages[2].Controls.Add(wdt);
                // 7014/7016 also map their input linearly: the removed Alarm page holds it.
                if (ID.IndexOf("7012") < 0)
                {
                    // Each channel starts with the module type code. For example, AICh 1 and TT 8
                    // give the array {8}.
                    linear = new LinearCtrl(gIO, OfflineFlag, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat((byte)gIO.TT, AICh)));
                    tabAlarm.Text = "Linear Mapping";
                    tabAlarm.Controls.Add(linear);
                    // Inserting at index 3 puts Linear Mapping right after Host WDT.
                    tabAI.TabPages.Insert(3, tabAlarm);
                }

                // Each item reads "[" plus two hex digits, "] " and the range text. LoadConfig and
                // btnSetting parse the two digits back into the code.
                for (i = 8; (i <= 13); i++)
                {
                    cboTypeCode.Items.Add(("[" +
                                    (Utility.Hex(i, 2)
                                    + ("] " + Var.gsRangeCode[i]))));
                }
            }
            else if ((ID.IndexOf("tAD") >= 0 && ID != "tAD4P2C2"))
            {
                supportModuleTypeCode = true;
                if ((ID == "tAD5"))
                {
                    supportChannelTypeCode = new byte[4];
                    supportChannelTypeCode[0] = 5;
                    supportChannelTypeCode[1] = 8;
                    supportChannelTypeCode[2] = 9;
                    supportChannelTypeCode[3] = 10;
                    cboTypeCode.Items.Add("[" + Utility.Hex(5, 2) + "] " + Var.gsRangeCode[5]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(8, 2) + "] " + Var.gsRangeCode[8]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(9, 2) + "] " + Var.gsRangeCode[9]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(10, 2) + "] " + Var.gsRangeCode[10]);
                }
                else if ((ID == "tAD5C"))
                {
                    supportChannelTypeCode = new byte[3];
                    supportChannelTypeCode[0] = 7;
                    supportChannelTypeCode[1] = 13;
                    supportChannelTypeCode[2] = 26;
                    cboTypeCode.Items.Add("[" + Utility.Hex(7, 2) + "] " + Var.gsRangeCode[7]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                }
                else if ((ID == "tAD8"))
                {
                    supportChannelTypeCode = new byte[5];
                    supportChannelTypeCode[0] = 5;
                    supportChannelTypeCode[1] = 8;
                    supportChannelTypeCode[2] = 9;
                    supportChannelTypeCode[3] = 10;
                    supportChannelTypeCode[4] = 11;
                    cboTypeCode.Items.Add("[" + Utility.Hex(5, 2) + "] " + Var.gsRangeCode[5]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(8, 2) + "] " + Var.gsRangeCode[8]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(9, 2) + "] " + Var.gsRangeCode[9]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(10, 2) + "] " + Var.gsRangeCode[10]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(11, 2) + "] " + Var.gsRangeCode[11]);
                }
                else if ((ID == "tAD8C"))
                {
                    supportChannelTypeCode = new byte[3];
                    supportChannelTypeCode[0] = 7;
                    supportChannelTypeCode[1] = 13;
                    supportChannelTypeCode[2] = 26;
                    cboTypeCode.Items.Add("[" + Utility.Hex(7, 2) + "] " + Var.gsRangeCode[7]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
                    cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                }
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode, useChannelTypeCode);
                // For tAD models the AI grid sits 20 pixels to the right of the config control on
                // the Configuration page.
                tabAI.TabPages[0].Controls.Add(ai);
                ai.Location = new Point(((ioConfig.Left + ioConfig.Width) + 20), ioConfig.Top);

                // The AI control sits beside the config on tab 0, so the AI tab is also removed,
                // leaving Config, Event and About.
                ConfigTypeWDT(false, false);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(1);
                useChannelTypeCode = new byte[gIO.module.aiCh];
                // The Set button moves to 30 pixels inside the config control's left edge, since
                // the AI grid takes the right side.
                btnSetting.Left = ioConfig.Left + 30;
            }
            else
            {
                // 7017R from firmware 0xB309 uses per-channel type codes, with the combo still
                // shown and 0xff added.
                if (((Firmware >= 0xB309) && ((ID == "7017R"))))
                {
                    supportModuleTypeCode = false;
                    supportChannelTypeCode = new byte[8];
                    for (k = 7; (k <= 13); k++)
                    {
                        supportChannelTypeCode[k - 7] = k;
                        this.cboTypeCode.Items.Add(("[" +
                                        (Utility.Hex(k, 2)
                                        + ("] " + Var.gsRangeCode[k]))));
                    }
                    supportChannelTypeCode[7] = 0x1a;
                    this.cboTypeCode.Items.Add("[" + Utility.Hex(0x1a, 2) + "] " + Var.gsRangeCode[0x1a]);
                    this.cboTypeCode.Items.Add("[" + Utility.Hex(0xff, 2) + "] " + Var.gsRangeCode[0xff]);
                    // hasWDT is still false at this point, so no WDT control is created for 7017R.
                    ConfigTypeWDT(true, hasWDT);

                    ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                    tabAI.TabPages[1].Controls.Add(ai);
                }
                else
                {
                    // The checks below run in order, so an ID containing C takes the first list
                    // even if it also matches ML, A5 or 87017R.
                    supportModuleTypeCode = true;
                    if ((ID.IndexOf("C") >= 0))
                    {
                        // Firmware 0 is treated as new, so those modules get the full list.
                        if ((!((Firmware < 0xB202) && (Firmware != 0))))
                        {
                            supportChannelTypeCode = new byte[3];
                            supportChannelTypeCode[0] = 7;
                            supportChannelTypeCode[1] = 13;
                            supportChannelTypeCode[2] = 26;
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(7, 2) + "] " + Var.gsRangeCode[7]);
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                        }
                        else
                        {
                            supportChannelTypeCode = new byte[1];
                            supportChannelTypeCode[0] = 13;
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
                        }
                    }
                    else if ((ID.IndexOf("ML") >= 0 || ID.IndexOf("E5") >= 0))
                    {
                        if ((!((Firmware < 0xB108)
                                    && (Firmware != 0))))
                        {
                            supportChannelTypeCode = new byte[2];
                            supportChannelTypeCode[0] = 8;
                            supportChannelTypeCode[1] = 27;
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(8, 2) + "] " + Var.gsRangeCode[8]);
                            this.cboTypeCode.Items.Add("[" + Utility.Hex(27, 2) + "] " + Var.gsRangeCode[27]);
                        }
                        else
                        {
                            supportChannelTypeCode = new byte[2];
                            supportChannelTypeCode[0] = 27;
                            supportChannelTypeCode[1] = 28;
                            for (k = 27; (k <= 28); k++)
                            {
                                cboTypeCode.Items.Add(("[" +
                                                (Utility.Hex(k, 2)
                                                + ("] " + Var.gsRangeCode[k]))));
                            }
                        }
                    }
                    else if ((ID.IndexOf("A5") >= 0))
                    {
                        supportChannelTypeCode = new byte[2];
                        supportChannelTypeCode[0] = 27;
                        supportChannelTypeCode[1] = 28;
                        for (k = 27; (k <= 28); k++)
                        {
                            cboTypeCode.Items.Add(("[" +
                                            (Utility.Hex(k, 2)
                                            + ("] " + Var.gsRangeCode[k]))));
                        }
                    }
                    else if ((ID == "87017R" && Firmware >= 0xF300))
                    {
                        supportDelay = false;
                        supportChannelTypeCode = new byte[9];
                        for (k = 7; (k <= 13); k++)
                        {
                            supportChannelTypeCode[k - 7] = k;
                        }
                        supportChannelTypeCode[7] = 0x1a;
                        supportChannelTypeCode[8] = 29;
                        for (k = 7; (k <= 13); k++)
                        {
                            cboTypeCode.Items.Add(("[" +
                                            (Utility.Hex(k, 2)
                                            + ("] " + Var.gsRangeCode[k]))));
                        }
                        cboTypeCode.Items.Add("[" + Utility.Hex(0x1a, 2) + "] " + Var.gsRangeCode[0x1a]);
                        cboTypeCode.Items.Add("[" + Utility.Hex(0x1d, 2) + "] " + Var.gsRangeCode[0x1d]);
                    }
                    else if (!((Firmware >= 0xF000) || ((Firmware < 0xB202) && (Firmware != 0))))
                    {
                        supportChannelTypeCode = new byte[8];
                        for (k = 7; (k <= 13); k++)
                        {
                            supportChannelTypeCode[k - 7] = k;
                        }
                        supportChannelTypeCode[7] = 0x1a;
                        for (k = 7; (k <= 13); k++)
                        {
                            cboTypeCode.Items.Add(("[" +
                                            (Utility.Hex(k, 2)
                                            + ("] " + Var.gsRangeCode[k]))));
                        }
                        cboTypeCode.Items.Add("[" + Utility.Hex(0x1a, 2) + "] " + Var.gsRangeCode[0x1a]);
                    }
                    else
                    {
                        supportChannelTypeCode = new byte[6];
                        for (k = 8; (k <= 13); k++)
                        {
                            supportChannelTypeCode[k - 8] = k;
                        }
                        for (k = 8; (k <= 13); k++)
                        {
                            cboTypeCode.Items.Add(("[" +
                                            (Utility.Hex(k, 2)
                                            + ("] " + Var.gsRangeCode[k]))));
                        }
                    }
                    // The 87026P and 7026 set each input's range ($AA7CiRrr); their module type code is 00.
                    ConfigTypeWDT(ID == "87026P" || ID == "7026", false);
                    ai = new AICtrl(gIO, OfflineFlag, ID == "87026P" || ID == "7026", supportChannelTypeCode, useChannelTypeCode);
                    tabAI.TabPages[1].Controls.Add(ai);
                }
                if ((ID == "7017R"))
                {
                    // Set after the AI control is built, so only ConfigCtrl sees module-level type
                    // code for 7017R.
                    supportModuleTypeCode = true;
                }
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
                // Three removals at index 2 leave Configuration, AI, Event Log and About.
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                tabAI.TabPages.RemoveAt(2);
                // Sized per input channel after the AI control was built. With zero inputs it is
                // empty until the output branch below allocates one entry.
                useChannelTypeCode = new byte[gIO.module.aiCh];
            }
            if (gIO.module.aoCh > 0)
            {
                // These IDs give each output its own type code. Their cboTypeCode is hidden when
                // the module has no inputs.
                bool aoChannelType = ID.IndexOf("28") >= 0 || ID.IndexOf("22") >= 0 || ID.IndexOf("26") >= 0 || ID.IndexOf("24C") >= 0 || ID.IndexOf("24U") >= 0 || ID == "tDA1P1R1";
                // The analog outputs (87024, 7021, 87026...) on the AI tab; a module with outputs
                // only has the AO type codes (0x30-0x35) as its module type code, unless each
                // output has its own (87028, 87024C/U), which hides it as for the 87026P.
                if (AICh == 0)
                {
                    // A module without inputs keeps one entry so that LoadConfig can store the
                    // module type code in element 0.
                    useChannelTypeCode = new byte[1];
                    cboTypeCode.Items.Clear();
                    for (k = 0x30; k <= 0x35; k++)
                        cboTypeCode.Items.Add("[" + Utility.Hex(k, 2) + "] " + Var.gsRangeCode[k]);
                    // hasWDT is passed unchanged, so this call changes only the combo visibility
                    // and never creates a WDT control.
                    ConfigTypeWDT(aoChannelType, hasWDT);
                }
                // The 87026P's and 7026's channel type codes are 0x30-0x35, the "22" IDs' 0, 1, 2
                // and 4 (AOCtrl sets them so too).
                ao = new AOCtrl(gIO, OfflineFlag, aoChannelType, ID == "87026P" || ID == "7026" ? new byte[] { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35 } : ID.IndexOf("22") >= 0 ? new byte[] { 0, 1, 2, 4 } : new byte[] { 0, 1, 2, 3, 4, 5 });
                tabAI.TabPages[1].Controls.Add(ao);
                // Outputs are placed right under the AI grid, so ai must already exist. Every
                // branch above creates it.
                ao.Top = ai.Top + ai.Height;
                // Below the AI rows the outputs may pass the page's bottom.
                tabAI.TabPages[1].AutoScroll = true;
            }
            // Remote and slot-located modules get the ini control above the Set button, which is
            // widened to match and relabelled as a write to the module.
            if ((gIO.isRemote || (gIO.slotLocate >= 0)))
            {
                this.iniCtrl = new iniComment(gIO);
                tabAI.TabPages[0].Controls.Add(iniCtrl);
                iniCtrl.Location = new Point(this.btnSetting.Left, this.btnSetting.Top - this.btnSetting.Height - 10);
                this.btnSetting.Width = iniCtrl.Width;
                this.btnSetting.Text = "Write Configurations to I/O Module";
            }
            // Without debug mode, the Event Log tab is located by name because earlier removals
            // shift its index.
            if ((gIO.ifDebug == 0))
            {
                // The loop stops at the Event Log page. If no page had that name, i would equal
                // the page count and RemoveAt would throw.
                i = 0;
                foreach (TabPage item in this.tabAI.TabPages)
                {
                    if ((item.Name == "tbEvent"))
                    {
                        break;
                    }
                    i++;
                }
                this.tabAI.TabPages.RemoveAt(i);
            }
            // Auto-configured modules are read-only in this form.
            if ((gIO.module.ru87K && gIO.module.autoConfig))
            {
                this.cboFastMode.Enabled = false;
                this.cboDataFormat.Enabled = false;
                this.cboTypeCode.Enabled = false;
                cboDataFormat.Enabled = false;
                this.btnSetting.Enabled = false;
                this.ckSoftWDT.Enabled = false;
            }
        }

        //from EventCenter.OnException
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Messages are shown only while the form is active. exceptionSource becomes the text
            // and msg the caption.
            if (activated)
            {
                System.Windows.Forms.MessageBox.Show(exceptionSource, msg);
            }
        }
        //from OnConfigEvent EventCenter
        private void OnConfigEvent(int grade, string title, string message)
        {
            // Events before the first activation or after closing are dropped. The grade selects
            // status, popup, close or log behaviour.
            if (frmActivated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        // Grades 0 and 4 always update the status bar and are logged only when Log
                        // All Commands is checked.
                        if (ckLogOption.Checked)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        break;
                    // Grade 1 always pops up and is always logged. Unlisted grades are ignored,
                    // though DoEvents below still runs.
                    case 1:
                        System.Windows.Forms.MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // A communication mismatch closes the form and stops the monitor loop.
                    case 2:
                        if (ckLogOption.Checked)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo/*communication setting does not match the current communication*/, message);
                        this.runFlag = false;
                        this.Close();
                        break;
                    // Grade 3 is logged before the error box. Unlike grade 2, it keeps the form
                    // open.
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigError/*Communication setting is not correct.*/, message);
                        break;
                    case 5:
                        System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo/*Possible initial status and configured status maybe different*/, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Lets the status bar and list repaint when the event is raised during long work
                // on the UI thread.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        private void LoadConfig(CIO io)
        {
            // Set when any combo item's code equals TT. It decides whether the missing-type
            // message appears.
            bool Matched = false;
            gIO = io;
            int protocol = 0;
            // Remote modules use the protocol stored by OnProtocolChanged, so the index mapping
            // matches the list that OnProtocolChanged built.
            if (!gIO.isRemote)
            {
                protocol = gIO.useProtocol;
            }
            else
            {
                protocol = gIO.remoteProtocol;
            }
            // For the DCON protocol (below 1), the combo index equals the two low FF bits, with
            // items formatString[0..2]. For Modbus the combo holds only [2] then optionally [0].
            // FF format 0 maps to the last index (1, or 0 when the combo holds one item) and
            // anything else maps to index 0.
            if ((protocol < 1))
            {
                cboDataFormat.SelectedIndex = (gIO.FF & 3);
            }
            else
            {
                if (((gIO.FF & 3) == 0))
                {
                    cboDataFormat.SelectedIndex = cboDataFormat.Items.Count - 1;
                }
                else
                {
                    cboDataFormat.SelectedIndex = 0;
                }
            }
            // Stores the raw two format bits before the later fast-mode and filter assignments.
            useDataFormat = (short)(gIO.FF & 3);

            // Bit 5 of FF is fast mode and bit 7 is the 60/50 Hz filter. For example, FF 0xA0
            // gives fast mode and 50Hz.
            cboFastMode.SelectedIndex = ((gIO.FF & 32) >> 5);
            // These two models have no filter items when their combo is hidden, so setting an
            // index would fail.
            if ((((ID != "87002") && (ID != "tAD4P2C2"))))
            {
                cboInputFilter.SelectedIndex = ((gIO.FF & 128) >> 7);
            }
            // Only single-range modules, or 7017R, carry the module type code in the combo. The
            // first two hex digits after "[" in each item are matched against TT. For example,
            // "[0D] ..." parses to 13.
            if ((!multiTypeCode
                        || (ID == "7017R")))
            {
                // The loop does not stop at the first match. With unique codes in the combo only
                // one item matches, so the result is the same.
                for (int i = 0; (i < cboTypeCode.Items.Count); i++)
                {
                    string value = ((string)(cboTypeCode.Items[i]));
                    if ((Convert.ToByte(value.Substring(1, 2), 16) == gIO.TT))
                    {
                        // Only element 0 is written, so useChannelTypeCode must have at least one
                        // element. It does after ConfigID, which allocates aiCh or 1 entries.
                        useChannelTypeCode[0] = (byte)gIO.TT;

                        cboTypeCode.SelectedIndex = i;
                        Matched = true;
                    }
                }
                // If no item matches, the combo keeps its previous selection and only a message is
                // shown.
                if ((!Matched))
                    MessageBox.Show(gIO.module.ID + "has not type " + String.Format("{0:X2}h", gIO.TT), "Error");
            }
        }
        private void frmAI_VC_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared again so that combo changes made by LoadConfig below do not write FF
                // bits.
                this.activated = false;
                this.ioConfig.SaveUILanguage(this.Controls);
                this.ioConfig.LoadUILanguage(this.Controls);
                // For 7017HL the filter combo is reused as the mode for channels 4 to 7, and the
                // fast-mode label now refers to channels 0 to 3.
                if ((this.ID == "7017HL"))
                {
                    this.lbFilter.Text = "Mode CH:4~7";
                    this.cboInputFilter.Items.Clear();
                    this.cboInputFilter.Items.Add("Normal Mode");
                    this.cboInputFilter.Items.Add("Fast Mode");
                    this.lbFastMode.Text = "Mode Ch:0~3";
                }

                // Fills useTT and useFF. LoadConfig then works from gIO.TT and gIO.FF.
                ioConfig.GetConfig(ref useTT, ref useFF);
                this.LoadConfig(gIO);
                LoadVer();
                // Pauses 100 ms after loading, before the title is set and the activation event is
                // raised.
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at Form Load");
            }
            // The title shows the firmware word in four hex digits. For example, firmware 0xB309
            // gives "Firmware[B309]". Offline local modules show only the offline label.
            if (gIO.isRemote)
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", this.Firmware) + "] [Offline Configuration]";
            else
                if (this.gIO.isOffline && !gIO.isRemote)
                    this.Text = ID + " [Offline Configuration]";
                else
                    this.Text = ID + " Firmware[" + String.Format("{0:X4}", this.Firmware) + "]";
            tabAI.SelectedIndex = 0;
            // Raised after the title and first tab are set, outside the try, so it runs even if
            // loading failed.
            EventCenter.ActivatedEvent(ID);
        }
        private void LoadVer()
        {
            // Lists the form's own assembly, then the shared libraries, then each child control
            // that exists for this model.
            this.lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
            this.lstAbout.Items.Add(Protocol.assemName + ".dll Version :" + Protocol.assemVer);
            this.lstAbout.Items.Add(this.ioConfig.assemName + ".dll Version :" + this.ioConfig.assemVer);
            this.lstAbout.Items.Add(this.ai.assemName + ".dll Version :" + this.ai.assemVer);
            // Every ConfigID branch that requests a WDT also creates both alarm controls, so all
            // three can be listed together.
            if (this.hasWDT)
            {
                this.lstAbout.Items.Add(this.aiAlarm.assemName + ".dll Version :" + this.aiAlarm.assemVer);
                this.lstAbout.Items.Add(this.wdt.assemName + ".dll Version :" + this.wdt.assemVer);
                this.lstAbout.Items.Add(this.doAlarm.assemName + ".dll Version :" + this.doAlarm.assemVer);
            }
            // The latch and counter are nested under DI because only branches that set hasDI
            // create them.
            if (this.hasDI)
            {
                this.lstAbout.Items.Add(this.di.assemName + ".dll Version :" + this.di.assemVer);
                if (this.hasCnt)
                    this.lstAbout.Items.Add(this.diCnt.assemName + ".dll Version :" + this.diCnt.assemVer);
                if (this.hasDILatch)
                    this.lstAbout.Items.Add(this.diLatch.assemName + ".dll Version :" + this.diLatch.assemVer);

            }
            // "D" second to last marks models whose LED control is listed. led is created only in
            // the 7012 branch.
            if (gIO.module.ID.Substring(this.ID.Length - 2, 1) == "D")
            {
                this.lstAbout.Items.Add(this.led.assemName + ".dll Version :" + this.led.assemVer);
            }
            // Remote modules always have an iniCtrl, because ConfigID creates it when gIO.isRemote
            // is set.
            if (gIO.isRemote)
            {
                this.lstAbout.Items.Add(this.iniCtrl.assemName + ".dll Version :" + this.iniCtrl.assemVer);
            }
        }
        /// <summary>
        /// Hides the module type-code combo for per-channel models, except 7017R, and creates the
        /// WDT control only when requested.
        /// </summary>
        private void ConfigTypeWDT(bool multitype, bool ifWdt)
        {
            // Later calls overwrite earlier ones. For example, the output branch can change
            // multiTypeCode after the input branch set it.
            multiTypeCode = multitype;
            hasWDT = ifWdt;

            // Hiding is one-way: a later call with multitype false does not make the combo visible
            // again.
            if ((multitype && ID != "7017R"))
            {
                cboTypeCode.Visible = false;
                lbTypeCode.Visible = false;
            }
            if ((ifWdt))
            {
                wdt = new WDTCtrl(gIO, OfflineFlag);//wdt control
            }
        }
        /// <summary>
        /// Recomputed from the module's firmware field on every read, so comparisons such as 0xB309
        /// work against the converted integer.
        /// </summary>
        public int Firmware { get { return Utility.ToFirmware(gIO.module.Firmware); } }
        public String ID { get { return gIO.module.ID; } }
        public short DOCh { get { return gIO.module.doCh; } }
        public short DICh { get { return gIO.module.diCh; } }
        /// <summary>
        /// Input channel count. GetSingleMode changes it for the 7017Z/7017D group when the channel
        /// mode changes.
        /// </summary>
        public short AICh { get { return gIO.module.aiCh; } }
        public short CommunicationInterface { get { return gIO.useInterface; } }
        public short Comport { get { return gIO.usePort; } }

        /// <summary>
        /// Detaches the three static handlers, which works because delegates with the same target
        /// and method compare equal. It then clears runFlag so RunMonitor exits on its next check.
        /// </summary>
        private void frmAI_VC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(this.OnProtocolChanged);
            runFlag = false;
            activated = false;
            frmActivated = false;
        }

        /// <summary>
        /// Runs only once per form instance. RunMonitor does not return until runFlag clears, so
        /// this handler stays on the call stack while the form is open.
        /// </summary>
        private void frmAI_VC_Activated(object sender, EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    // Later Activated events raised during DoEvents inside the loop find
                    // frmActivated true and do nothing, so the loop is never nested.
                    this.RunMonitor();
                }
                catch (Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }
        /// <summary>
        /// Runs the polling loop on the UI thread from the first Activated event.
        /// Application.DoEvents keeps the form responsive and lets runFlag be cleared by Exit,
        /// Close or a failed write. A per-iteration exception is shown with the step reached and
        /// the loop continues, so a failing device shows a message on every pass until runFlag goes
        /// false.
        /// </summary>
        private void RunMonitor()
        {
            short step = 0;
            // One zero entry per DO channel. For example, a module with two DO channels starts
            // with {0, 0}.
            short[] preDOVal = new short[DOCh];//pre DO Value
            short wdtAlarm = 0, alarmInit = 0, cnt0 = 0;
            while (runFlag)
            {
                try
                {
                    // Step numbers identify which update failed in the exception message. Step 3
                    // is set before the WDT steps 0 to 2 because the AI update runs first.
                    step = 3;
                    // The AI control returns the current per-channel type codes. They replace the
                    // array shared with the alarm controls, so the alarm range handling follows
                    // any range change made on the AI tab.
                    useChannelTypeCode = ai.UpdateAI();
                    // Outputs are refreshed right after the inputs, so both reflect the same pass.
                    if (ao != null)
                        ao.UpdateAO();
                    if (hasWDT)
                    {
                        step = 0;
                        wdt.UpdateWDT();// WDT Status
                        step = 1;
                        // preDOVal starts as an array of DOCh zeros and is then replaced by the
                        // value from UpdateUseTypeCode. The DO alarm therefore compares against
                        // the previous pass's result.
                        doAlarm.UpdateAlarmDO(preDOVal);// DI OR AI Alarm result
                        step = 2;
                        preDOVal = aiAlarm.UpdateUseTypeCode(useChannelTypeCode);
                        if (linear != null)
                            linear.UpdateLinearMap(useChannelTypeCode);
                    }
                    // Pauses 5 ms between the AI/alarm group and the DI group.
                    Thread.Sleep(5);
                    if (hasDI)
                    {
                        // These counters are reset on every pass, so UpdateAlarmDIO always starts
                        // from zero rather than from the last reading.
                        cnt0 = 0;
                        wdtAlarm = 0;
                        alarmInit = 0;

                        step = 4;
                        di.UpdateAlarmDIO(ref cnt0, ref wdtAlarm, ref alarmInit);// DI Status
                        step = 5;
                        if (hasDILatch)
                            diLatch.UpdateDILatch();// DI Latch Status
                        step = 6;
                        if (hasCnt)
                            diCnt.UpdateCnt();

                    }
                    // Step 7 covers the DSub read and DoEvents, the last work of each pass.
                    step = 7;
                    if (hasDSub)
                        GetDSubStatus();
                    // Processes queued UI messages so buttons, tab changes and Close work, and so
                    // a cleared runFlag is seen on the next loop check.
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "RunMonitor Exception happened at Step " + step.ToString());
                    // Clearing runFlag ends the loop after the first failure. Monitoring does not
                    // restart for this form, because frmActivated stays true.
                    runFlag = false;
                }
            }
        }

        private void cboInputFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These handlers fire while LoadConfig sets the selection during Load. The flags stay
            // false until the first Activated event, so loading never writes FF bits back.
            if ((frmActivated && activated))
            {
                // Index 0 is 60Hz and index 1 is 50Hz, so the index is written as bit 7. For
                // 7017HL the same bit follows Normal or Fast mode for channels 4 to 7.
                byte value = (Byte)cboInputFilter.SelectedIndex;
                ioConfig.SetFFBit(7, value);
            }
        }
        private void cboFastMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((frmActivated && activated))
            {
                // Normal Mode is index 0 and Fast Mode index 1, written as bit 5.
                byte value = (Byte)cboFastMode.SelectedIndex;
                ioConfig.SetFFBit(5, value);
            }
        }
        private void cboDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((frmActivated && activated))
            {
                // Under Modbus, a SelectedIndex outside 0 and 1 leaves value at 0, which is
                // written as engineering format.
                byte value = 0;
                // Remote modules follow the protocol stored by OnProtocolChanged. Local modules
                // use gIO.useProtocol in the else branch.
                if (this.gIO.isRemote)
                {
                    if (gIO.remoteProtocol > 0)
                    {
                        // With Modbus, the combo order is [2's complement, Engineering], so index
                        // 0 maps to format 2 and index 1 maps to format 0. It must match the order
                        // used in ConfigID and OnProtocolChanged.
                        switch (cboDataFormat.SelectedIndex)
                        {
                            case 0:
                                value = 2;
                                break;
                            case 1:
                                value = 0;
                                break;
                        }
                    }
                    else
                        value = (Byte)cboDataFormat.SelectedIndex;

                    // Format bits are FF bit 0 and bit 1. Engineering is 00, percent is 01, 2's
                    // complement is 10 and hex is 11.
                    switch (value)
                    {
                        case 0://ENGIN
                        case 1://PERCENT
                            ioConfig.SetFFBit(0, value);
                            ioConfig.SetFFBit(1, (Byte)0);
                            break;
                        case 2://TWO'S COMPLEMENT
                            ioConfig.SetFFBit(0, (Byte)0);
                            ioConfig.SetFFBit(1, (Byte)1);
                            break;
                        case 3://HEX
                            ioConfig.SetFFBit(0, (Byte)1);
                            ioConfig.SetFFBit(1, (Byte)1);
                            break;
                    }
                }
                else
                {
                    // The local path has no hex case, so value 3 would write no bits.
                    if (gIO.useProtocol > 0)
                    {
                        switch (cboDataFormat.SelectedIndex)
                        {
                            case 0:
                                value = 2;
                                break;
                            case 1:
                                value = 0;
                                break;
                        }
                    }
                    else
                        value = (Byte)cboDataFormat.SelectedIndex;
                    switch (value)
                    {
                        case 0://ENGIN
                        case 1:// PERCENT
                            ioConfig.SetFFBit(0, value);
                            ioConfig.SetFFBit(1, (Byte)0);
                            break;
                        case 2://TWO'S COMPLEMENT
                            ioConfig.SetFFBit(0, (Byte)0);
                            ioConfig.SetFFBit(1, (Byte)1);
                            break;
                    }
                }
            }
        }
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Stays 0 for per-channel models, whose ranges come from the AI control instead.
            byte tt = 0;
            short ret = 0;
            // The type code is read only when the combo is shown. Otherwise tt stays 0 and
            // per-channel codes come from the AI control. SelectedIndex of -1 would throw here.
            if ((!multiTypeCode
                        || (ID == "7017R")))
            {
                // The first two characters after "[" are the hex code. For example, "[1A] ..."
                // gives tt 26.
                string value = ((string)(cboTypeCode.Items[cboTypeCode.SelectedIndex]));
                tt = Convert.ToByte(value.Substring(1, 2), 16);
            }
            // A nonzero result is treated as a failure to write.
            ret = ioConfig.UpdateModuleConfig(tt);
            // A failed write closes the form and stops monitoring rather than leaving stale
            // settings on screen.
            if ((ret != 0))
            {
                runFlag = false;
                this.Close();
            }
            else
            {
                if ((this.Firmware >= 0xB309
                        && (ID == "7017R")))
                {
                    // 0xff is the extra entry offered for 7017R. Any other code is copied to every
                    // channel so the alarm controls use the new range.
                    if (tt != 0xff)
                    {
                        // Copies the new code to each input so that the next RunMonitor pass
                        // starts from it, until ai.UpdateAI returns a new array.
                        for (short ch = 0; (ch < AICh); ch++)
                        {
                            ai.GetChTypeCode(ch);
                            useChannelTypeCode[ch] = tt;
                        }
                    }
                }
                // Re-reads the configuration into the combos after a successful write.
                LoadConfig(gIO);
            }
            // Remote configurations are pushed through the ini control after every write attempt,
            // even a failed one.
            if (this.gIO.isRemote)
                this.iniCtrl.ToRemote();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Clearing runFlag before Close lets RunMonitor leave its loop after the current pass.
            runFlag = false;
            this.Close();
        }
        public short GetDSubStatus()
        {
            byte value = 0;
            short retVal = 0;
            CmdDebug debugCmd = new CmdDebug("GetDSubStatus");
            // Each call sends one connector read. RunMonitor makes it every pass while hasDSub is
            // set.
            retVal = Protocol.GetDSubConnector(gIO, ref debugCmd, ref value);
            // A nonzero return leaves the text box unchanged. Any value other than 1 is shown as
            // Connected.
            if ((retVal == 0))
            {
                if ((value == 1))
                    this.txtDSub.Text = "Disconnected";
                else
                    this.txtDSub.Text = "Connected";
            }
            return retVal;
        }
        public short SetSingleMode()
        {
            // Stays -1 when the ID contains neither 17Z nor 17D, so the caller sees the request as
            // not handled.
            short retVal = -1;
            bool[] SingleModeMap = { false, true };
            byte value = 0;
            String id = gIO.module.ID;
            try
            {
                // Only the 17Z and 17D families support switching between single-ended and
                // differential inputs.
                if ((id.IndexOf("17Z") >= 0 || id.IndexOf("17D") >= 0))
                {
                    CmdDebug debugCmd = new CmdDebug("SetSingleMode");
                    if (ckSingleEnded.Checked)
                        value = 1;
                    else
                        value = 0;
                    // Offline mode changes only the stored command set. Value 0 or 1 indexes the
                    // map.
                    if (OfflineFlag)
                    {
                        this.isSingleEnded = SingleModeMap[value - 0];
                        OffLineIO.ChangeSingle_DifferentConfigCmd(gIO, isSingleEnded);
                        retVal = 0;
                    }
                    else
                        retVal = AIProtocol.Set17ZSingleEnded(gIO, ref debugCmd, (byte)value);
                    // Re-reading the mode updates aiCh before the AI control redraws its channels.
                    if (retVal == 0)
                    {
                        // Only a successful set re-reads the mode. On failure, the channel count
                        // and the AI layout stay as they were.
                        GetSingleMode();
                        UpdateSingleEndedUI();
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetSingleMode");
            }
            return retVal;
        }
        /// <summary>
        /// Redraws the AI grid for the current channel mode using the model's supported codes.
        /// ConfigID calls it only after ai exists.
        /// </summary>
        private void UpdateSingleEndedUI()
        {
            ai.UpdateUI(isSingleEnded, supportChannelTypeCode);
        }

        /// <summary>
        /// Ignored before the first activation, so the Checked value set by GetSingleMode during
        /// construction does not write to the module.
        /// </summary>
        private void ckSingleEnded_CheckStateChanged(object sender, EventArgs e)
        {
            if (frmActivated)
                this.SetSingleMode();
        }
    }
}
