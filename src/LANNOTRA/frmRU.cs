/*
 * Configures and monitors the hot-swap slots of a connected unit whose module ID ends in its slot
 * count. The constructor builds one offline CIO and one row of controls per slot. Load reads each
 * slot's stored module ID and command list from EEPROM, and the first activation enters
 * RunMonitor, a polling loop on the UI thread that shows scanned modules and per-slot status until
 * runFlag is cleared. Users choose a wanted module per slot by combo box, by copying the scanned
 * IDs, or from an INI file, and WriteConfig sends changed IDs and the slot command lists through
 * RU87Protocol on the shared gIO connection. wantConfigSlotID is compared with configEEPSlotID to
 * pick the slots that need an ID write, and slotCmdList holds the commands that are written, saved
 * and reloaded.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Threading;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// Summary description for frmRU.
    /// </summary>
    public partial class frmRU : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer controls created and placed by InitializeComponent. SaveUILanguage records
        /// their non-empty Text values by control name, so renaming one changes the key its caption
        /// is stored under.
        /// </summary>
        private Button btnLoadConfig;
        private TabControl tabAutoConfig;
        private TabPage tbAotoConfig;
        private Label lbAutoStatus;
        private Label lbSlotAA;
        private Label lbConfigIO;
        private TabPage tbResult;
        private TabPage tbEvent;
        private CheckBox ckLogOption;
        private Button btnSaveEvent;
        private ListBox lstEvent;
        private Button btnClear;
        private TabPage tbConfig;
        private StatusBar statusBar;
        private Button btnExit;
        private Label lbScanned;
        private TabPage tbAbout;
        private ListBox lstAbout;
        private ProgressBar pbConfig;
        private ListBox lstConfigResult;
        private OpenFileDialog openFDlg;
        private Label lbSysReady;
        private Label lbAddress;
        private Label lbBaudrate;
        private Label lbChecksum;
        private Label lbAutoLED;
        private TextBox txtChecksum;
        private TextBox txtBaud;
        private TextBox txtAA;
        private TextBox txtSysRdy;
        private TextBox txtAutoConfig;
        private System.Windows.Forms.Timer timer1;
        private Label lbSLED;
        private TabPage tbData;
        private ListBox lstConfigData;
        private Button btnSaveConfig;
        private SaveFileDialog saveDlg;
        private Button btnWriteTo87Pn;
        private Button btnSetScanned;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by ConfigID from the prefix of the unit ID, after the constructor has built the slot
        /// UI.
        /// </summary>
        private int CPUType = 0; // ruCPUType 
        /// <summary>
        /// Number of slots, taken from the last character of the unit ID in the constructor. It
        /// sizes the per-slot arrays and bounds the slot loops, and it stays 0 if that parse fails,
        /// so those loops then do nothing.
        /// </summary>
        private int slotCount = 0;
        /// <summary>
        /// Live state from the hot-swap scan. GetSlotData stores each slot's scanned ID, or "Empty"
        /// for a reply shorter than five characters, together with its firmware value.
        /// </summary>
        private string[] currentSlotID;
        private uint[] currentSlotFirmV;

        /// <summary>
        /// Module ID held in the unit's EEPROM for each slot as last read by LoadSlotEEPData, with
        /// a single space for an empty slot. WriteConfig asks for confirmation and writes the ID
        /// only where this differs from wantConfigSlotID, and the read-back after a slot's write
        /// refreshes it.
        /// </summary>
        private string[] configEEPSlotID;
        private uint[] configEEPSlotFirmV;
        /// <summary>
        /// Module ID the user wants per slot. The combo handler, Set As Scanned, Configure, the INI
        /// loader and LoadSlotEEPData set it. A single space means blank and "Empty" means cleared
        /// but not yet written. WriteConfig, the file save and the comparison with configEEPSlotID
        /// all read it.
        /// </summary>
        private string[] wantConfigSlotID;
        /// <summary>
        /// Firmware value sent with each changed ID by SetEEPSlotFirm. Only the INI loader assigns
        /// it, setting it to 0 for every slot.
        /// </summary>
        private uint[] wantConfigSlotFirmV;
        /// <summary>
        /// One offline CIO per slot, carrying the slot address and the unit's link settings. Module
        /// INIs are loaded into it, OffLineIO builds that slot's commands from it, and TT and FF
        /// are set on it from the slot's first command.
        /// </summary>
        private CIO[] offIO;
        /// <summary>
        /// Last status code per slot from GetConfigStatus. RunMonitor reads it to choose between a
        /// solid and a blinking system-ready box, and a timed-out poll leaves the previous code in
        /// place.
        /// </summary>
        private short[] slotConfigStatus;
        private List<string>[] slotTitleList;
        /// <summary>
        /// Command strings per slot, in the order they are written to the unit, saved as C00, C01
        /// and so on, and read back from it. Entries stay null until a slot is selected,
        /// configured, read from EEPROM or filled from a file. The first command's characters 2–3
        /// hold the slot address.
        /// </summary>
        private List<string>[] slotCmdList;
        /// <summary>
        /// Per-slot controls created by InitUI. The combo boxes and Configure buttons carry their
        /// slot index in Tag, and the shared handlers parse it back to find the slot.
        /// </summary>
        private Button[] btnConfig;
        private ComboBox[] cboConfigID;
        private Label[] lbSlotAdd;
        private Label[] lbSlotStatus;
        private Label[] lbScanIO;
        private Label[] lbSlotIndex;
        private Label[] lbSlotLED;
        /// <summary>
        /// Connection to the unit used by every protocol call in this form. Because it is static,
        /// all instances of the form share it and the latest constructor call sets it. WriteConfig
        /// and LoadSlotConfigCmd raise its retry count and timeout around slot work and then set
        /// them back.
        /// </summary>
        private static CIO gIO;
        /// <summary>
        /// Name and version of the executing assembly, filled in the constructor and shown first in
        /// the About list by LoadVer.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Set by the first Activated event so that the monitor loop is started only once; cleared
        /// on close.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Gate for reactions to UI and program events: OnSelectIOChanged, OnExceptionMessage and
        /// OnConfigEvent do nothing while it is false. It is false during construction and Load, is
        /// set on first activation, and is cleared around the save-description dialog and on exit.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition of RunMonitor. WriteConfig clears it before writing and sets it again
        /// afterwards. Exit, close and a grade 2 config event also clear it.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Blink phase toggled on every timer tick. The ready box and the slot LEDs pick their
        /// colour from it on each poll.
        /// </summary>
        private bool flashTime = false;
        /// <summary>
        /// Eleven timeouts, one per baud-rate index, so a useBaudrate above 10 would index past the
        /// end.
        /// </summary>
        private short[] extraTimeout = new short[11];
        /// <summary>
        /// Hot-swap I/O reset time read at Load on firmware 41730 and above, kept so that Closing
        /// can write it back. Being static, it is shared by all instances.
        /// </summary>
        private static short resetTime=0;
        private static string configFile = string.Empty;
        /// <summary>
        /// Subscribes to the static EventCenter events first, then builds the designer controls,
        /// the per-slot state and the slot UI. An exception inside the try is reported and the
        /// constructor still returns normally, with the steps after the failing one left undone.
        /// </summary>
        public frmRU(CIO io, bool ifOffline)
        {
            // The executing assembly's name and version feed the About list. The local assemName
            // hides the field of the same name, so the field is set through this.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            // Both handlers are removed in frmRU_Closing with equal delegates, and both act only
            // while activated is true.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Must run before LoadVer and InitUI, which add items and controls to lstAbout and to
            // the tab pages created here.
            InitializeComponent();
            gIO = io;
            try
            {
                for (short i = 0; i < extraTimeout.Length; i++)
                {
                    // Per-baud-rate reply timeout in ms, indexed by gIO.useBaudrate: index 0 gets
                    // 2000, each higher index 100 less, so index 10 gets 1000. Faster links wait
                    // less for EEPROM writes and reads.
                    extraTimeout[i] = (short)(2000 - i * 100);
                }
                // Temporary title; frmRU_Load replaces it with the ID and firmware.
                this.Text = gIO.module.ID;

                // The slot count is the last character of the module ID, so an ID ending in "8"
                // gives 8 slots. A non-digit last character throws here, and the catch below skips
                // all slot arrays and the UI.
                slotCount = Convert.ToInt16(gIO.module.ID.Substring(gIO.module.ID.Length - 1, 1));
                // The slot state arrays are all sized here, while the per-slot control arrays are
                // sized in InitUI.
                currentSlotFirmV = new uint[slotCount];
                currentSlotID = new string[slotCount];
                configEEPSlotID = new string[slotCount];
                configEEPSlotFirmV = new uint[slotCount];
                wantConfigSlotID = new string[slotCount];
                wantConfigSlotFirmV = new uint[slotCount];
                slotConfigStatus = new short[slotCount];
                slotCmdList = new List<string>[slotCount];
                offIO = new CIO[slotCount];

                for (short i = 0; i < slotCount; i++)
                {

                    // Each slot gets its own offline CIO, marked offline and tagged with its slot
                    // index.
                    offIO[i] = new CIO();
                    offIO[i].slotLocate = i;
                    offIO[i].isOffline = true;
                    // moduleType -1 marks a slot with no module loaded until a module INI is read
                    // into it.
                    offIO[i].module.moduleType = -1;
                    // Each slot module answers at the unit's own address plus slot index plus one.
                    // With unit address 0x10, slot 0 is 0x11 and slot 2 is 0x13, matching the hex
                    // shown in lbSlotAdd.
                    offIO[i].netAddress = (short)(gIO.netAddress + i + 1);
                    // The slot CIO copies the unit's baud rate, parity, data bits, stop bits,
                    // protocol and checksum, so its link settings match gIO's.
                    offIO[i].useBaudrate = gIO.useBaudrate;
                    offIO[i].useParity = gIO.useParity;
                    offIO[i].useDataBit = gIO.useDataBit;
                    offIO[i].useStopBit = gIO.useStopBit;
                    offIO[i].useProtocol = gIO.useProtocol;
                    offIO[i].useChecksum = gIO.useChecksum;
                    offIO[i].module.Firmware = "0";

                }
                // LoadVer needs lstAbout, InitUI needs slotCount and gIO.netAddress for the
                // address labels, and ConfigID reads the firmware through the Firmware property.
                LoadVer();
                InitUI();
                ConfigID();

            }
            catch (Exception ex)
            {
                // The message goes to EventCenter with a fixed title. Construction then finishes
                // without the steps after the failure.
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        /// <summary>
        /// Standard disposal: the designer container is disposed only on explicit disposal, then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Tab pages are added in the order System &amp; LED status, Auto
        /// Configuration, Configured Data, Configured Result, Event Log and About, and frmRU_Load
        /// removes index 2 by position, so this order must be kept. timer1 gets its interval and is
        /// enabled in frmRU_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRU));
            this.btnLoadConfig = new System.Windows.Forms.Button();
            this.tabAutoConfig = new System.Windows.Forms.TabControl();
            this.tbConfig = new System.Windows.Forms.TabPage();
            this.lbSLED = new System.Windows.Forms.Label();
            this.txtSysRdy = new System.Windows.Forms.TextBox();
            this.txtAutoConfig = new System.Windows.Forms.TextBox();
            this.txtChecksum = new System.Windows.Forms.TextBox();
            this.txtBaud = new System.Windows.Forms.TextBox();
            this.txtAA = new System.Windows.Forms.TextBox();
            this.lbAutoLED = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.lbSysReady = new System.Windows.Forms.Label();
            this.tbAotoConfig = new System.Windows.Forms.TabPage();
            this.lbScanned = new System.Windows.Forms.Label();
            this.lbAutoStatus = new System.Windows.Forms.Label();
            this.lbSlotAA = new System.Windows.Forms.Label();
            this.lbConfigIO = new System.Windows.Forms.Label();
            this.tbData = new System.Windows.Forms.TabPage();
            this.lstConfigData = new System.Windows.Forms.ListBox();
            this.tbResult = new System.Windows.Forms.TabPage();
            this.lstConfigResult = new System.Windows.Forms.ListBox();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.pbConfig = new System.Windows.Forms.ProgressBar();
            this.openFDlg = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btnSetScanned = new System.Windows.Forms.Button();
            this.btnWriteTo87Pn = new System.Windows.Forms.Button();
            this.tabAutoConfig.SuspendLayout();
            this.tbConfig.SuspendLayout();
            this.tbAotoConfig.SuspendLayout();
            this.tbData.SuspendLayout();
            this.tbResult.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoadConfig
            // 
            this.btnLoadConfig.Location = new System.Drawing.Point(303, 361);
            this.btnLoadConfig.Name = "btnLoadConfig";
            this.btnLoadConfig.Size = new System.Drawing.Size(352, 36);
            this.btnLoadConfig.TabIndex = 23;
            this.btnLoadConfig.Text = "Load configuration from file and write to 87PN";
            this.btnLoadConfig.Click += new System.EventHandler(this.btnLoadConfig_Click);
            // 
            // tabAutoConfig
            // 
            this.tabAutoConfig.Controls.Add(this.tbConfig);
            this.tabAutoConfig.Controls.Add(this.tbAotoConfig);
            this.tabAutoConfig.Controls.Add(this.tbData);
            this.tabAutoConfig.Controls.Add(this.tbResult);
            this.tabAutoConfig.Controls.Add(this.tbEvent);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tabAutoConfig.Location = new System.Drawing.Point(3, 3);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new System.Drawing.Size(684, 353);
            this.tabAutoConfig.TabIndex = 21;
            // 
            // tbConfig
            // 
            this.tbConfig.Controls.Add(this.lbSLED);
            this.tbConfig.Controls.Add(this.txtSysRdy);
            this.tbConfig.Controls.Add(this.txtAutoConfig);
            this.tbConfig.Controls.Add(this.txtChecksum);
            this.tbConfig.Controls.Add(this.txtBaud);
            this.tbConfig.Controls.Add(this.txtAA);
            this.tbConfig.Controls.Add(this.lbAutoLED);
            this.tbConfig.Controls.Add(this.lbAddress);
            this.tbConfig.Controls.Add(this.lbBaudrate);
            this.tbConfig.Controls.Add(this.lbChecksum);
            this.tbConfig.Controls.Add(this.lbSysReady);
            this.tbConfig.Location = new System.Drawing.Point(4, 27);
            this.tbConfig.Name = "tbConfig";
            this.tbConfig.Size = new System.Drawing.Size(676, 309);
            this.tbConfig.Text = "System & LED status";
            // 
            // lbSLED
            // 
            this.lbSLED.Location = new System.Drawing.Point(270, 63);
            this.lbSLED.Name = "lbSLED";
            this.lbSLED.Size = new System.Drawing.Size(132, 20);
            this.lbSLED.Text = "Slot LED Status";
            // 
            // txtSysRdy
            // 
            this.txtSysRdy.BackColor = System.Drawing.Color.DarkSlateGray;
            this.txtSysRdy.Location = new System.Drawing.Point(123, 60);
            this.txtSysRdy.Name = "txtSysRdy";
            this.txtSysRdy.Size = new System.Drawing.Size(27, 23);
            this.txtSysRdy.TabIndex = 17;
            // 
            // txtAutoConfig
            // 
            this.txtAutoConfig.Location = new System.Drawing.Point(123, 126);
            this.txtAutoConfig.Name = "txtAutoConfig";
            this.txtAutoConfig.Size = new System.Drawing.Size(87, 23);
            this.txtAutoConfig.TabIndex = 16;
            // 
            // txtChecksum
            // 
            this.txtChecksum.BackColor = System.Drawing.Color.White;
            this.txtChecksum.Location = new System.Drawing.Point(123, 159);
            this.txtChecksum.Name = "txtChecksum";
            this.txtChecksum.Size = new System.Drawing.Size(87, 23);
            this.txtChecksum.TabIndex = 15;
            // 
            // txtBaud
            // 
            this.txtBaud.Location = new System.Drawing.Point(123, 193);
            this.txtBaud.Name = "txtBaud";
            this.txtBaud.Size = new System.Drawing.Size(87, 23);
            this.txtBaud.TabIndex = 14;
            // 
            // txtAA
            // 
            this.txtAA.Location = new System.Drawing.Point(123, 93);
            this.txtAA.Name = "txtAA";
            this.txtAA.Size = new System.Drawing.Size(87, 23);
            this.txtAA.TabIndex = 13;
            // 
            // lbAutoLED
            // 
            this.lbAutoLED.Location = new System.Drawing.Point(20, 127);
            this.lbAutoLED.Name = "lbAutoLED";
            this.lbAutoLED.Size = new System.Drawing.Size(97, 20);
            this.lbAutoLED.Text = "Auto Config.";
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(20, 97);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(83, 20);
            this.lbAddress.Text = "Address";
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Location = new System.Drawing.Point(20, 196);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(83, 20);
            this.lbBaudrate.Text = "Baud rate";
            // 
            // lbChecksum
            // 
            this.lbChecksum.Location = new System.Drawing.Point(20, 160);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(83, 20);
            this.lbChecksum.Text = "Checksum";
            // 
            // lbSysReady
            // 
            this.lbSysReady.Location = new System.Drawing.Point(20, 63);
            this.lbSysReady.Name = "lbSysReady";
            this.lbSysReady.Size = new System.Drawing.Size(68, 20);
            this.lbSysReady.Text = "S.RDY";
            // 
            // tbAotoConfig
            // 
            this.tbAotoConfig.Controls.Add(this.btnWriteTo87Pn);
            this.tbAotoConfig.Controls.Add(this.btnSetScanned);
            this.tbAotoConfig.Controls.Add(this.lbScanned);
            this.tbAotoConfig.Controls.Add(this.lbAutoStatus);
            this.tbAotoConfig.Controls.Add(this.lbSlotAA);
            this.tbAotoConfig.Controls.Add(this.lbConfigIO);
            this.tbAotoConfig.Location = new System.Drawing.Point(4, 27);
            this.tbAotoConfig.Name = "tbAotoConfig";
            this.tbAotoConfig.Size = new System.Drawing.Size(676, 322);
            this.tbAotoConfig.Text = "Auto Configuration";
            // 
            // lbScanned
            // 
            this.lbScanned.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbScanned.Location = new System.Drawing.Point(573, 9);
            this.lbScanned.Name = "lbScanned";
            this.lbScanned.Size = new System.Drawing.Size(100, 21);
            this.lbScanned.Text = "Scanned I/O";
            // 
            // lbAutoStatus
            // 
            this.lbAutoStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbAutoStatus.Location = new System.Drawing.Point(215, 9);
            this.lbAutoStatus.Name = "lbAutoStatus";
            this.lbAutoStatus.Size = new System.Drawing.Size(197, 21);
            this.lbAutoStatus.Text = "Slot Configuration Status";
            // 
            // lbSlotAA
            // 
            this.lbSlotAA.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbSlotAA.Location = new System.Drawing.Point(112, 9);
            this.lbSlotAA.Name = "lbSlotAA";
            this.lbSlotAA.Size = new System.Drawing.Size(87, 21);
            this.lbSlotAA.Text = "Addr.[Hex]";
            // 
            // lbConfigIO
            // 
            this.lbConfigIO.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbConfigIO.Location = new System.Drawing.Point(8, 9);
            this.lbConfigIO.Name = "lbConfigIO";
            this.lbConfigIO.Size = new System.Drawing.Size(116, 21);
            this.lbConfigIO.Text = "Configued I/O";
            // 
            // tbData
            // 
            this.tbData.Controls.Add(this.lstConfigData);
            this.tbData.Location = new System.Drawing.Point(4, 27);
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(676, 309);
            this.tbData.Text = "Configured Data";
            // 
            // lstConfigData
            // 
            this.lstConfigData.Location = new System.Drawing.Point(4, 4);
            this.lstConfigData.Name = "lstConfigData";
            this.lstConfigData.Size = new System.Drawing.Size(634, 306);
            this.lstConfigData.TabIndex = 0;
            // 
            // tbResult
            // 
            this.tbResult.Controls.Add(this.lstConfigResult);
            this.tbResult.Location = new System.Drawing.Point(4, 27);
            this.tbResult.Name = "tbResult";
            this.tbResult.Size = new System.Drawing.Size(676, 309);
            this.tbResult.Text = "Configured Result";
            // 
            // lstConfigResult
            // 
            this.lstConfigResult.Location = new System.Drawing.Point(4, 1);
            this.lstConfigResult.Name = "lstConfigResult";
            this.lstConfigResult.Size = new System.Drawing.Size(631, 306);
            this.lstConfigResult.TabIndex = 1;
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 27);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(676, 309);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(389, 281);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 120;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(7, 273);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(213, 23);
            this.btnSaveEvent.TabIndex = 119;
            this.btnSaveEvent.Text = "Save To path\\Log_Report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(635, 258);
            this.lstEvent.TabIndex = 118;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(246, 273);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 117;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 27);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(676, 309);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 3);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(634, 306);
            this.lstAbout.TabIndex = 3;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 418);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(690, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 361);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 36);
            this.btnExit.TabIndex = 56;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pbConfig
            // 
            this.pbConfig.Location = new System.Drawing.Point(1, 405);
            this.pbConfig.Name = "pbConfig";
            this.pbConfig.Size = new System.Drawing.Size(654, 13);
            // 
            // openFDlg
            // 
            this.openFDlg.FileName = "openFileDialog1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(88, 362);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(188, 36);
            this.btnSaveConfig.TabIndex = 57;
            this.btnSaveConfig.Text = "Save configuration";
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnSetScanned
            // 
            this.btnSetScanned.Location = new System.Drawing.Point(3, 293);
            this.btnSetScanned.Name = "btnSetScanned";
            this.btnSetScanned.Size = new System.Drawing.Size(121, 26);
            this.btnSetScanned.TabIndex = 58;
            this.btnSetScanned.Text = "Set As Scanned";
            this.btnSetScanned.Click += new System.EventHandler(this.btnSetScanned_Click);
            // 
            // btnWriteTo87Pn
            // 
            this.btnWriteTo87Pn.Location = new System.Drawing.Point(130, 293);
            this.btnWriteTo87Pn.Name = "btnWriteTo87Pn";
            this.btnWriteTo87Pn.Size = new System.Drawing.Size(120, 26);
            this.btnWriteTo87Pn.TabIndex = 59;
            this.btnWriteTo87Pn.Text = "Write To 87PN";
            this.btnWriteTo87Pn.Click += new System.EventHandler(this.btnWriteTo87Pn_Click);
            // 
            // frmRU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(690, 442);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.pbConfig);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnLoadConfig);
            this.Controls.Add(this.tabAutoConfig);
            this.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRU";
            this.Text = "frmRU";
            this.Load += new System.EventHandler(this.frmRU_Load);
            this.Activated += new System.EventHandler(this.frmRU_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRU_Closing);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbConfig.ResumeLayout(false);
            this.tbAotoConfig.ResumeLayout(false);
            this.tbData.ResumeLayout(false);
            this.tbResult.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //same as EEPROM but only overwrite not exist slots
        private void btnSetScanned_Click(object sender, EventArgs e)
        {
            // Copies the live scan into the wanted configuration. Each slot's scanned ID is looked
            // up among that slot's combo items, and when found it becomes the selected and wanted
            // module, with its INI and commands loaded. A scanned ID that is not in the list
            // raises an error event for that slot, and the loop goes on to the next. Nothing is
            // written to the unit here; WriteConfig does that.
            bool isScaneedIOAvailable = false;

            for (short i = 0; i < slotCount; i++)
            {
                // Reset for every slot so one slot's match never carries over to the next.
                isScaneedIOAvailable = false;
                // Exact, case-sensitive match against the items, so "Empty" matches only if the
                // module list contains an "Empty" entry.
                foreach (String name in cboConfigID[i].Items)
                {
                    if (name == lbScanIO[i].Text)
                    {
                        isScaneedIOAvailable = true;
                        break;
                    }
                }
                if (isScaneedIOAvailable)
                {
                    // Setting Text on the combo may also fire OnSelectIOChanged when activated,
                    // which does the same reload. The ID check below then skips the second load.
                    cboConfigID[i].Text = lbScanIO[i].Text;
                    string config = cboConfigID[i].Text;
                    if (offIO[i].module.ID != config)
                    {

                        // "Empty" clears the wanted ID but leaves offIO[i] and slotCmdList[i] as
                        // they were, unlike OnSelectIOChanged which also clears them.
                        if (config == "Empty")
                        {
                            wantConfigSlotID[i] = "Empty";
                            OffLineIO.RemoveOfflineIO(i);
                        }
                        else
                        {
                            //#13 load module ini
                            offIO[i].module.ID = config;
                            // The INI is loaded before GetOffLineIO, and AutoConfigCmd[i] is read
                            // only after it, so the slot's commands are the list built for the
                            // newly chosen module. That list replaces any commands read from
                            // EEPROM or a file.
                            Boolean ret = Document.LoadModuleINI(offIO[i].module.ID, ref offIO[i]);
                            //重建offIO[i]
                            OffLineIO.GetOffLineIO(offIO[i]);
                            slotCmdList[i] = OffLineIO.AutoConfigCmd[i];
                            wantConfigSlotID[i] = offIO[i].module.ID;


                        }
                    }
                }
                else
                {
                    // Reported per slot; the other slots are still processed.
                    EventCenter.Raise("Set As Scanned Error", lbScanIO[i].Text + " is not in the support list");
                }
             }
        }

        /// <summary>
        /// Handles SelectedIndexChanged for every slot combo box. It turns the selected text into
        /// the slot's wanted ID. "Empty" clears the slot, and any other text loads that module's
        /// INI and commands when it differs from the current one.
        /// </summary>
        private void OnSelectIOChanged(object sender, System.EventArgs e)
        {
            // activated is false during form load and the save-description dialog. Index changes
            // made by code then, such as FindConfigIO selecting the EEPROM ID, do not rebuild the
            // slot.
            if (activated)
            {
                //载入对应的io 配置指令
                short i = Int16.Parse(((ComboBox)sender).Tag.ToString());

                string config = cboConfigID[i].Text;


                if (config == "Empty")
                {
                    wantConfigSlotID[i] = "Empty";
                    OffLineIO.RemoveOfflineIO(i);
                    // After RemoveOfflineIO the slot's list is read again from OffLineIO, so
                    // slotCmdList matches the cleared slot.
                    slotCmdList[i] = OffLineIO.AutoConfigCmd[i];
                    // The slot keeps its address, link settings and offline flag; only its module
                    // is cleared, so a later selection on this slot loads the module again.
                    offIO[i].module.ID = string.Empty;

                }
                else
                {
                    // Only a changed ID reloads the module INI and rebuilds commands, so
                    // reselecting the same module keeps edited or EEPROM-loaded commands.
                    if (offIO[i].module.ID != config)
                    {
                        offIO[i].module.ID = config;
                        //从模组ini加载资讯到[96]
                        Boolean ret = Document.LoadModuleINI(offIO[i].module.ID, ref offIO[i]);
                        //重建offIO[i]
                        OffLineIO.GetOffLineIO(offIO[i]);
                        slotCmdList[i] = OffLineIO.AutoConfigCmd[i];
                        wantConfigSlotID[i] = offIO[i].module.ID;
                    }
                }

            }
        }

        /// <summary>
        /// Handles a slot's Configure button. It loads the module INI if the selected ID changed,
        /// loads the module's DLL into the slot CIO, rebuilds the slot's commands, forces the slot
        /// address into the first one and takes TT and FF from it. An exception at any step,
        /// including an empty command list at the [0] access, is reported and leaves
        /// wantConfigSlotID unchanged.
        /// </summary>
        private void OnConfigureIO(object sender, System.EventArgs e)
        {
            // Tag holds the slot index, and ToString followed by Parse turns the boxed int back
            // into a short.
            short i = short.Parse(((Button)sender).Tag.ToString());
            string config = cboConfigID[i].Text;

            // Unlike the combo handler, this handler treats "Empty" like any other text: it is
            // stored as the module ID and its INI load is attempted.
            if (offIO[i].module.ID != config)
            {
                offIO[i].module.ID = config;
                Boolean ret = Document.LoadModuleINI(offIO[i].module.ID, ref offIO[i]);
            }
            try
            {
                // The module DLL is named by moduleDLL, which comes from the module INI loaded
                // above, so the INI load must run first.
                Utility.LoadIO(Platform.GetAppPath() + "\\system\\ioLib\\" + offIO[i].module.moduleDLL + ".dll", offIO[i], true);

                // loadIO而所有的cmd都没有，所以这里GetOffLineIO有意义
                OffLineIO.GetOffLineIO(offIO[i]);
                slotCmdList[i] = OffLineIO.AutoConfigCmd[i];
                // The first command's leading address byte is forced to the slot address, slot
                // index plus one in two hex digits. Slot 2 turns "25xx..." into "2503...", keeping
                // everything from char 4 on.
                slotCmdList[i][0] = "25" + (i + 1).ToString("X2") + slotCmdList[i][0].Substring(4);
                // TT is the hex byte at chars 4–5 of the first command, FF the low two bits of the
                // byte at chars 8–9. For "250351000C..." TT is 0x51. WriteConfig's 87082 special
                // case reads TT.
                offIO[i].TT = Convert.ToByte(slotCmdList[i][0].Substring(4, 2), 16);
                // Example: a byte "0E" at chars 8–9 gives 0x0E & 0x03 = 2, so FF is always 0 to 3.
                offIO[i].FF = (byte)(Convert.ToByte(slotCmdList[i][0].Substring(8, 2), 16) & 0x03);
                // Set last, so the wanted ID changes only when every step above succeeded.
                wantConfigSlotID[i] = offIO[i].module.ID;
             }
             catch (Exception ex)
             {
                 EventCenter.Raise(ex.Message, "Load " + offIO[i].module.ID + "ConfigIO");
             }
        }

        /// <summary>
        /// Writes the current wanted configuration. The call returns only after the monitor loop
        /// that WriteConfig restarts has ended.
        /// </summary>
        private void btnWriteTo87Pn_Click(object sender, System.EventArgs e)
        {
            WriteConfig();
        }

        /// <summary>
        /// Writes the wanted configuration to the unit slot by slot and then restarts monitoring.
        /// For each slot it confirms and writes a changed module ID and firmware, or clears the
        /// slot. It then writes the command count, a start flag, each command and a stop flag, logs
        /// the outcome in the result list, waits 2 s and reads the slot back from EEPROM. Retry
        /// count and timeout are raised during each slot and restored after it.
        /// </summary>
        private void WriteConfig()
        {
            // msg is the slot's header line, which ends in OK or Failed. msg2 gathers the error
            // lines, and the slot is reported OK exactly when msg2 stays empty.
            string msg = string.Empty;
            string msg2 = string.Empty;
            bool errorFlg = false;
            bool writeFlg = false;
            // tempRetCnt is reset for each slot and stays 0 unless a command-count write fails.
            // The slot is read back from EEPROM only when it is 0.
            Int16 ret = 0;
            Int16 tempRetCnt = 0;
            Int16 tempRet = 0;
            Int16 tempTimeout = 0;
            // Yes by default, so slots whose ID is unchanged skip the dialog but still have their
            // commands written.
            DialogResult result = DialogResult.Yes;

            try
            {
                // The monitor loop must stop before any write. It shares gIO with these calls and
                // would interleave its own requests.
                runFlag = false;
                timer1.Enabled = false;
                // Both lists are cleared here, and the read-backs at the end of each slot refill
                // lstConfigData.
                lstConfigData.Items.Clear();
                lstConfigResult.Items.Clear();
                CmdDebug cmd;
                for (Int16 i = 0; i < slotCount; i++)
                {
                    // Per-slot state is reset at the top of each pass, so one slot's outcome never
                    // affects the next.
                    result = DialogResult.Yes;
                    pbConfig.Value = 0;
                    msg2 = "";
                    errorFlg = false;
                    tempRetCnt = 0;
                    msg = "Slot " + i + "  .......";
                    // Writes get 5 retries and the longer per-baud timeout. Both are restored at
                    // the end of each slot pass, retry to 1 rather than to its earlier value.
                    gIO.retry = 5;
                    tempTimeout = gIO.useTimeout;
                    // Example: baud index 3 gives 2000 − 300 = 1700 ms. The earlier timeout is
                    // restored at the end of the slot.
                    gIO.useTimeout = extraTimeout[gIO.useBaudrate];
                    // Only slots whose wanted ID differs from the EEPROM ID ask for confirmation
                    // and rewrite the ID and firmware. Equal slots still rewrite their command
                    // list below.
                    if (configEEPSlotID[i] == wantConfigSlotID[i])
                    {
                        //This slot does not need to update
                    }
                    else
                    {
                        string ChkItem = string.Format("Write {0} to 87PN ?", wantConfigSlotID[i]);
                        result = MessageBox.Show(
                           ChkItem, "Waring at slot " + i,
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question,
                               MessageBoxDefaultButton.Button1);

                        if (result == DialogResult.Yes)
                        {
                            // Each protocol call gets a CmdDebug named after the call and the
                            // slot. LoadSlotEEPData shows its cmd and rec fields when a reply is
                            // malformed.
                            cmd = new CmdDebug("WriteSlotEEPID_" + i);
                            if (wantConfigSlotID[i] == "Empty")
                            {
                                OffLineIO.RemoveOfflineIO(i);
                                // A single space is the marker this form uses for a cleared slot:
                                // load, save and the Length >= 5 check below all treat it as
                                // empty.
                                wantConfigSlotID[i] = " ";
                                // The blank marker is written as the slot's ID, and
                                // LoadSlotEEPData treats a one-character ID as an empty slot when
                                // reading it back.
                                ret = RU87Protocol.WriteSlotEEPID(gIO, ref cmd, i, wantConfigSlotID[i]);
                                cmd = new CmdDebug("SetHotSwapSlotCmdCnt_" + i);
                                // Clearing writes a zero command count and then toggles the start
                                // and stop flags, so the unit commits an empty list for the slot.
                                tempRet = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmd, i, (ushort)0);

                                cmd = new CmdDebug("SetHotSwapSlotCmdFlag" + i);
                                ret = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmd, i, (short)1);

                                ret = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmd, i, (short)0);

                            }
                            else
                            {
                                // A failed ID write still lets the firmware write run, but
                                // errorFlg then stops the command writes below.
                                ret = RU87Protocol.WriteSlotEEPID(gIO, ref cmd, i, wantConfigSlotID[i]);
                                if (ret != 0)
                                {
                                    msg2 += "Write module ID to CPU failed at slot " + i + "\n";
                                    errorFlg = true;
                                }

                                ret = RU87Protocol.SetEEPSlotFirm(gIO, ref cmd, i, wantConfigSlotFirmV[i]);
                                if (ret != 0)
                                {
                                    msg2 += "Write module Firmware to CPU failed at slot " + i + "\n";
                                    errorFlg = true;
                                }
                            }
                        }
                        else
                        {
                            // A declined slot gets a plain "No" box and result stays No, so its
                            // commands are skipped. With msg2 empty it is logged as OK and then
                            // read back, which resets its wanted ID to what EEPROM holds when that
                            // read succeeds.
                            MessageBox.Show("No");
                        }
                    }
                    if (result == DialogResult.Yes)
                    {
                        // Commands are written only for real module IDs of five or more
                        // characters. The blank marker and short IDs skip this, and so does a slot
                        // whose ID or firmware write failed.
                        if (!errorFlg && wantConfigSlotID[i].Length >= 5)
                        {
                            // An empty list writes nothing, not even a zero count, and tempRetCnt
                            // stays 0.
                            if (slotCmdList[i].Count > 0)
                            {
                                // The bar counts the commands sent for this slot and starts from 0
                                // for each slot.
                                pbConfig.Maximum = slotCmdList[i].Count;
                                Int16 idx = 0;
                                cmd = new CmdDebug("SetHotSwapSlotCmdCnt_" + i);
                                // For module 87082 with type byte 0x51, only the first four
                                // commands are counted and sent, whatever the list holds. The
                                // break below must match this count of 4.
                                if (offIO[i].module.ID == "87082" && offIO[i].TT == 0x51)
                                {
                                    tempRetCnt = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmd, i, (ushort)4);
                                }
                                else
                                {
                                    tempRetCnt = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmd, i, (ushort)slotCmdList[i].Count);
                                }

                                // A failed count write is reported and the slot is left as the unit
                                // holds it: no start and stop flags (they would store an empty list)
                                // and no read-back; the next slot is written.
                                if (tempRetCnt != 0)
                                {
                                    msg2 += "Write command count failed at slot " + i + "\n";
                                }
                                else
                                {
                                    //write here start flag = 1
                                    cmd = new CmdDebug("SetHotSwapSlotCmdStartFlag_" + i);
                                    // The command writes are framed by start flag 1 before and stop
                                    // flag 0 after. Per-command failures are logged but do not stop
                                    // the rest.
                                    ret = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmd, i, (short)1);
                                    if (ret != 0)
                                        msg2 += "Start command flag failed at slot " + i + "\n";
                                    // idx counts the commands sent, for the error text and the
                                    // progress bar.
                                    foreach (string cmdStr in slotCmdList[i])
                                    {
                                        //將cmd 寫入到 
                                        cmd = new CmdDebug("SetHotSwapSlotCmd_" + i + "_" + idx);
                                        tempRet = RU87Protocol.SetHotSwapSlotCmd(gIO, ref cmd, i, (short)0, cmdStr);
                                        if (tempRet != 0)
                                        {
                                            msg2 += "Write " + idx + " command failed at slot " + i + "\n";
                                        }
                                        idx++;
                                        // idx is incremented before the bar is set, so after n
                                        // commands the bar shows n. In the 87082 case the bar
                                        // stops at 4 of a larger maximum.
                                        pbConfig.Value = idx;
                                        if (offIO[i].module.ID == "87082" && offIO[i].TT == 0x51)
                                        {
                                            if (idx == 4)
                                                break;
                                        }
                                    }
                                    //write here stop flag =0
                                    cmd = new CmdDebug("SetHotSwapSlotCmdStopFlag_" + i);
                                    ret = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmd, i, (short)0);
                                    if (ret != 0)
                                        msg2 += "Stop command flag failed at slot " + i + "\n";
                                }
                            }
                        }
                    }
                    // Each slot's result goes to the list as one block: error lines first, then
                    // the header ending in Failed, then a separator.
                    if (msg2 == string.Empty)
                    {
                        msg += "OK \n";
                        lstConfigResult.Items.Add(msg);
                    }
                    else
                    {
                        msg += "Failed \n";
                        lstConfigResult.Items.Add(msg2);
                        lstConfigResult.Items.Add(msg);
                    }
                    lstConfigResult.Items.Add("*****************************************************\n");
                    //等87PN 回传连送??
                    Thread.Sleep(2000);
                    //重读一次该 slot 的资料
                    if (tempRetCnt == 0)
                        LoadSlotEEPData(i);

                    gIO.retry = 1;
                    gIO.useTimeout = tempTimeout;
                }
            }
            catch (Exception)
            {
            }
            // Reached also after any exception, since the catch is empty. RunMonitor loops until
            // runFlag goes false, so this method does not return until then: the blink timer
            // starts first.
            runFlag = true;
            timer1.Enabled = true;
            RunMonitor();
        }

        /// <summary>
        /// Reads every slot's EEPROM ID and commands in slot order. frmRU_Load calls it before the
        /// blink timer starts and before the monitor loop begins.
        /// </summary>
        private void LoadData()
        {
            for (short i = 0; i < slotCount; i++)
            {
                LoadSlotEEPData(i);
            }
        }

        /// <summary>
        /// Reads one slot's stored module ID. For a supported ID it makes that ID both the EEPROM
        /// and the wanted ID, loads the module INI into the slot CIO, rebuilds its commands and
        /// reads the stored ones. A failed ID request changes nothing and shows nothing.
        /// </summary>
        private void LoadSlotEEPData(short slot)
        {
            short ret = 0;
            CmdDebug cmd = new CmdDebug("GetSlotEEPID_" + slot);
            string slotID = string.Empty;
            ret = RU87Protocol.GetSlotEEPID(gIO, ref cmd, slot, ref slotID);
            if (ret == 0)
            {
                // Reply length rules: 1 character means an empty slot, 5 to 8 a module ID,
                // anything else is shown raw as an error and the slot is left as it was.
                if (slotID.Length > 8 || (slotID.Length < 5 && slotID.Length > 1))
                {
                    MessageBox.Show(cmd.cmd + "  " + cmd.rec + " " + slotID, "error");
                }
                else if (slotID.Length == 1)
                {
                    // Index 0 of the module list is taken to be the empty entry.
                    cboConfigID[slot].SelectedIndex = 0;
                    configEEPSlotID[slot] = " ";
                    wantConfigSlotID[slot] = " ";
                }
                else
                {
                    // Example: a reply "87017" has five characters and reaches here. If no combo
                    // item equals it, FindConfigIO shows a message and the slot's IDs and commands
                    // stay as they were.
                    if (FindConfigIO(slot, slotID) == true)
                    {
                        configEEPSlotID[slot] = slotID;
                        wantConfigSlotID[slot] = slotID;


                        // The slot CIO is loaded from the stored ID before LoadSlotConfigCmd,
                        // which copies the commands built here and then overwrites them with the
                        // stored ones.
                        offIO[slot].module.ID = slotID;
                        //a.#13加载模组ini
                        Boolean result = Document.LoadModuleINI(offIO[slot].module.ID, ref offIO[slot]);
                        //重建offIO[slot]
                        OffLineIO.GetOffLineIO(offIO[slot]);

                        LoadSlotConfigCmd(slot);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first combo item equal to name and returns true, or shows a not-supported
        /// box and returns false. Changing SelectedIndex raises OnSelectIOChanged, which does work
        /// only while activated is true.
        /// </summary>
        private Boolean FindConfigIO(short slot, string name)
        {
            Boolean result = false;
            for (int i = 0; i < cboConfigID[slot].Items.Count; i++)
            {
                if ((string)cboConfigID[slot].Items[i] == name)
                {
                    cboConfigID[slot].SelectedIndex = i;
                    result = true;
                    break;
                }
            }
            if (result == false)
                MessageBox.Show(name + " is not supported","Not support error");
            return result;

        }
        /// <summary>
        /// Reads a slot's stored command list: first the count, then each command by 1-based index
        /// with its status, listing each one in lstConfigData. The results overwrite a copy of the
        /// slot's offline commands. The first command is then re-addressed to the slot, TT and FF
        /// are taken from it, and the list is handed back to OffLineIO. A failed count read leaves
        /// slotCmdList as it was.
        /// </summary>
        private void LoadSlotConfigCmd(short slot)
        {
            Boolean isEnd = false;
            //读取并显示该Ｉ／Ｏ每个 cmd config 资料
            Int16 ret = 0;
            Int16 retb = 0;
            ushort retc = 0;
            // Indexed by the status byte returned per command. A value above 5 throws
            // IndexOutOfRange, which no catch in this method stops.
            string[] tIOStatus ={
                         "OK",
                         "Failed",
                         "No Response",
                         "Not Executed",
                         "Not support",
                         "Checksum error",
                     };
            CmdDebug cmd = new CmdDebug("GetHotSwapSlotCmdCnt_" + slot);
            short tempTimeout = 0;
            String tempStr = string.Empty;
            // retc receives the number of stored commands. With 0, no command is read and the
            // copied offline commands are kept, though they are still re-addressed below.
            ret = RU87Protocol.GetHotSwapSlotCmdCnt(gIO, ref cmd, slot, ref retc);
            if (ret == 0)
            {
                // The list starts as a copy of the offline default commands so that its count
                // covers the index writes below. Entries past the default count would throw.
                slotCmdList[slot] = new List<string>();
                foreach (string str in OffLineIO.AutoConfigCmd[slot])
                {
                    slotCmdList[slot].Add(str);
                }
                // Example: retc 3 reads indices 1, 2 and 3 into list positions 0, 1 and 2.
                for (ushort i = 1; i <= retc; i++)
                {
                    // Before the first read the unit's continuous mode is set to 0. After a
                    // successful first read it goes back to 1. After a failed read it is set to 0
                    // and restored on the next success.
                    if (i == 1)
                    {
                        //87k 添加ff 处理 先将continue关掉
                        cmd = new CmdDebug("Set" + slot + " 87PContinous as 0 begin");
                        retb = RU87Protocol.Set87PContinous(gIO, ref cmd, (short)0);

                    }
                    string strCmd = string.Empty;
                    short status = 0;
                    Byte seq = 0;
                    short retStatus = 0;
                    // Each read uses 5 retries and the per-baud timeout, and both are restored
                    // after it.
                    gIO.retry = 5;
                    tempTimeout = gIO.useTimeout;
                    gIO.useTimeout = extraTimeout[gIO.useBaudrate];
                    cmd = new CmdDebug("Get" + slot + " HotSwapSlotCMD " + i);
                    // The call fills in the command text and a status value that indexes
                    // tIOStatus.
                    ret = RU87Protocol.GetHotSwapSlotCMD(gIO, ref cmd, slot, (short)i, ref retStatus, ref strCmd, ref seq, ref status);
                    //彩虹版本 OK 是0
                    if (ret == 0)
                    {
                        if (i == 1)
                        {
                            cmd = new CmdDebug("Set" + slot + " 87PContinous as 1");
                            retb = RU87Protocol.Set87PContinous(gIO, ref cmd, (short)1);
                        }
                        else
                        {
                            if (isEnd)
                            {
                                cmd = new CmdDebug("Set" + slot + " 87PContinous as 1 again");
                                retb = RU87Protocol.Set87PContinous(gIO, ref cmd, (short)1);
                                isEnd = false;
                            }

                        }
                        // Example: slot 1, index 2 with status 0 lists as
                        // "S[1][2]Cmd[<command>],[OK]".
                        tempStr = string.Format("S[{0}][{1}]Cmd[{2}],[{3}]", slot, i, strCmd, tIOStatus[retStatus]);
                    }
                    else
                    {

                        cmd = new CmdDebug("Set" + slot + " 87PContinous as 0 end");
                        retb = RU87Protocol.Set87PContinous(gIO, ref cmd, (short)0);
                        isEnd = true;
                        // A failed read is listed with ERROR and NO DATA in place of the command
                        // and status.
                        tempStr = string.Format("S[{0}][{1}]Cmd[{2}],[{3}]", slot, i, "ERROR", "NO DATA");
                    }
                    lstConfigData.Items.Add(tempStr);
                    // A failed read stores an empty string at that position, so the list keeps one
                    // entry per command index.
                    slotCmdList[slot][i - 1] = strCmd;
                    gIO.retry = 1;
                    gIO.useTimeout = tempTimeout;
                    //打完一個cmd 釋放 資源會卡50ms 以上 改成不顯示
                }
                // Count guards the [0] access. The first entry must still have at least four
                // characters for Substring(4), and nothing in this method catches a throw there.
                if (slotCmdList[slot].Count > 0)
                {
                    //if slot>0  這支讀到的cmd 會從   0cc381000c2 改成  0cc582000c2
                    slotCmdList[slot][0] = "25" + (slot + 1).ToString("X2") + slotCmdList[slot][0].Substring(4);
                    offIO[slot].TT = Convert.ToByte(slotCmdList[slot][0].Substring(4, 2), 16);
                    offIO[slot].FF = (byte)(Convert.ToByte(slotCmdList[slot][0].Substring(8, 2), 16) & 0x03);
                    // The re-addressed list is passed to OffLineIO, so its view of the slot
                    // matches what was read.
                    OffLineIO.UpdateConfigCmd(offIO[slot], slotCmdList[slot]);

                }
            }
        }

        /// <summary>
        /// Loads a saved configuration file and writes it at once. The file needs a [SYSTEM]
        /// section whose UNIT matches the connected unit, and [Slot0] to [Slot7] sections with ID=
        /// and Cnn= lines. After parsing, each slot CIO is reloaded from its wanted ID and given
        /// the file's commands, and then WriteConfig runs. Cancelling the dialog changes nothing.
        /// </summary>
        private void btnLoadConfig_Click(object sender, System.EventArgs e)
        {
            // A new dialog replaces the designer one on each click, so the dialog always opens in
            // Document.autoConfigPath.
            openFDlg = new OpenFileDialog();
            openFDlg.InitialDirectory = Document.autoConfigPath;
            openFDlg.Filter = "INI files (*.ini)|*.INI";
            string filename;
            // secFlg arms the UNIT check from the [SYSTEM] line until the first line containing
            // UNIT.
            bool secFlg = false;
            // One flag per section [Slot0] to [Slot7]. Only one is true at a time, and it stays
            // set to the end of the file, so lines after [Slot7] still go to slot 7.
            bool[] cmdFlg = new bool[(int)8];

            if (openFDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filename = openFDlg.FileName;
                secFlg = false;

                // The path is split into folder and file name because Log takes them separately.
                // Both separators are accepted, and the folder part keeps its trailing separator.
                string[] dir = filename.Split('\\', '/');
                string iniFilename = dir[dir.Length - 1];
                string Path = filename.Substring(0, filename.Length - iniFilename.Length);
                Log lgAutoConfig = new Log(Path, iniFilename);
                // Each entry is handled as one line of the file against the section flags below.
                List<string> configCmdList = lgAutoConfig.ReadAll(-1, ',', 0, false);

                foreach (string configLine in configCmdList)
                {
                    if (secFlg)
                    {
                        // The first line containing UNIT after [SYSTEM] must equal the part of the
                        // connected unit's ID after the first '-'. A line without '=' or an ID
                        // without '-' throws here.
                        if (configLine.IndexOf("UNIT") >= 0)//"UNIT = 87042 
                        {
                            secFlg = false;
                            string[] unit = configLine.Split('=');

                            string[] conUnit = gIO.module.ID.Split('-');

                            //a. 在这里要检查 unit 里写的模组跟现在链接的cpu是否一样，包括dll模式跟ini模组一样
                            if (unit[1].Trim() != conUnit[1].TrimStart(' '))
                            {
                                MessageBox.Show("Invalid auto configuration ini file", "File format error");
                                return;
                            }
                            // All slots are cleared only once the UNIT check passes, so a rejected
                            // file leaves the current setup untouched.
                            for (short i = 0; i < slotCount; i++)
                            {
                                wantConfigSlotID[i] = " ";
                                wantConfigSlotFirmV[i] = 0;
                                if (slotCmdList[i] != null) slotCmdList[i].Clear();
                                else slotCmdList[i] = new List<string>();
                            }
                        }
                    }
                    // The section checks run before the header test below, so the [SlotN] line
                    // itself is handled by the previous section's block. It has no '=' and so adds
                    // nothing.
                    if (cmdFlg[0])
                    {
                        //ID=87042
                        string[] tempStr = configLine.Split('=');
                        // The key is trimmed, but the value only loses its leading spaces.
                        // Example: "ID= 87042" makes the slot's wanted ID "87042".
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[0] = tempStr[1].TrimStart(' ');
                        }
                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            // Any key that starts with C, such as C0A, is taken as a command; the
                            // number after the C is not checked.
                            slotCmdList[0].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    // Same parsing for slot 1. The blocks for slots 2 to 7 repeat it with their
                    // own index.
                    if (cmdFlg[1])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            
                            wantConfigSlotID[1] =tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[1].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    if (cmdFlg[2])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[2] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[2].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    if (cmdFlg[3])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[3] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[3].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    if (cmdFlg[4])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[4] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[4].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    if (cmdFlg[5])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[5] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[5].Add(tempStr[1].TrimStart(' '));
                        }

                    }
                    if (cmdFlg[6])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[6] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[6].Add(tempStr[1].TrimStart(' '));
                        }

                    }
                    if (cmdFlg[7])
                    {
                        string[] tempStr = configLine.Split('=');
                        if (tempStr[0].Trim() == "ID")
                        {
                            wantConfigSlotID[7] = tempStr[1].TrimStart(' ');
                        }

                        else if (tempStr[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[7].Add(tempStr[1].TrimStart(' '));
                        }

                    }

                    // Headers are matched exactly, so spacing or case differences are not
                    // recognised and their lines go to the current section. A slot header ends
                    // the section before it, also where Save left out the slots between.
                    if (configLine.StartsWith("[Slot"))
                        cmdFlg = new bool[8];
                    // [SYSTEM] only arms the UNIT check. It is not a slot header, so it does not
                    // reset the slot flags.
                    if (configLine == "[SYSTEM]")
                    {
                        secFlg = true;

                    }
                    else if (configLine == "[Slot0]")
                    {
                        cmdFlg[0] = true;
                    }
                    else if (configLine == "[Slot1]")
                    {
                        cmdFlg[0] = false;
                        cmdFlg[1] = true;
                    }
                    else if (configLine == "[Slot2]")
                    {
                        cmdFlg[1] = false;
                        cmdFlg[2] = true;
                    }
                    else if (configLine == "[Slot3]")
                    {
                        cmdFlg[2] = false;
                        cmdFlg[3] = true;
                    }
                    else if (configLine == "[Slot4]")
                    {
                        cmdFlg[3] = false;
                        cmdFlg[4] = true;
                    }
                    else if (configLine == "[Slot5]")
                    {
                        cmdFlg[4] = false;
                        cmdFlg[5] = true;
                    }
                    else if (configLine == "[Slot6]")
                    {
                        cmdFlg[5] = false;
                        cmdFlg[6] = true;
                    }
                    else if (configLine == "[Slot7]")
                    {
                        cmdFlg[6] = false;
                        cmdFlg[7] = true;
                    }


                }

                //#13
                for (int i = 0; i < slotCount; i++)
                {
                    //#13
                    //先覆盖当前的offLine资料                    
                    offIO[i].module.ID = wantConfigSlotID[i];
                    //从模组ini加载资讯到[96]
                    Boolean ret = Document.LoadModuleINI(offIO[i].module.ID, ref offIO[i]);
                    //重建offIO[i]
                    OffLineIO.GetOffLineIO(offIO[i]);
                    // Only a slot that has file commands pushes them into OffLineIO. For the
                    // others, OffLineIO keeps what GetOffLineIO built, and slotCmdList is left as
                    // parsed.
                    if (slotCmdList[i].Count > 0)
                        OffLineIO.UpdateConfigCmd(offIO[i], slotCmdList[i]);
                }
                // The loaded setup is written at once, with the usual per-slot confirmation for
                // changed IDs.
                WriteConfig();
            }
        }
        /// <summary>
        /// Lists this assembly's version first, then the versions the three libraries report.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("IOModule.dll Version :" + IOModule.GetVersion());
            lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion());
            lstAbout.Items.Add("Protocol.dll Version :" + Protocol.GetVersion());
        }
        /// <summary>
        /// The unit's firmware as a number from Utility.ToFirmware. Load, Closing and ConfigID read
        /// it.
        /// </summary>
        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }
        /// <summary>
        /// Unit module ID from gIO, used in the title and passed to EventCenter.ActivatedEvent.
        /// </summary>
        public string ID
        {
            get { return (string)gIO.module.ID; }
        }
        /// <summary>
        /// Clearing runFlag lets the monitor loop end at its next check, and clearing activated
        /// silences event handling before Close runs.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            activated = false;
            Close();
        }
        /// <summary>
        /// Stops the blink timer, writes back the hot-swap reset time saved at load on firmware
        /// 41730 and above, and detaches the static event handlers. It also runs when a grade 2
        /// config event closes the form.
        /// </summary>
        private void frmRU_Closing(object sender, CancelEventArgs e)
        {
            short ret = 0;
            short resetTimeTemp = 0;
            timer1.Enabled = false;

            // Firmware 41730 and above support the hot-swap I/O reset time. Load sets it to 0 for
            // the session, and closing puts back the value read at load.
            if (Firmware >= 41730)
            {//hotswap skip input io initial from power on or reset pin
                CmdDebug cmd = new CmdDebug("SetHotSwapIOResetTime");

                //back to intial time
                ret = RU87Protocol.SetHotSwapIOResetTime(gIO, ref cmd, resetTime);

                if (ret != 0)
                    MessageBox.Show("Set HotSwap IOResetTime failed", "Error");
                else
                {
                    cmd = new CmdDebug("GetHotSwapIOResetTime");
                    RU87Protocol.GetHotSwapIOResetTime(gIO, ref cmd, ref resetTimeTemp);
                    // The value is read back to confirm the restore took effect.
                    if (resetTime != resetTimeTemp)
                    {
                        MessageBox.Show("IOResetTime " + resetTimeTemp + "sec is not the same as previous value " + resetTime + "sec", "Error");

                    }
                }

            }

            // Removing a new delegate of the same target and method detaches the one added in the
            // constructor. Without this the static event keeps the closed form alive and still
            // calling it.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            runFlag = false;
            activated = false;
            frmActivated = false;
        }

        private void frmRU_Activated(object sender, EventArgs e)
        {
            // Activated fires on every refocus. The flag starts the monitor only once, and
            // RunMonitor does not return while it runs.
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
                    // An exception out of the monitor stops it and is reported. frmActivated stays
                    // true, so later activations do not restart it.
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }
        /// <summary>
        /// Prepares the form before its first activation. It drops the Configured Data tab, calls
        /// SaveUILanguage and LoadUILanguage, shows the unit settings, zeroes the hot-swap reset
        /// time on newer firmware, hides the Event Log tab outside debug mode, reads all slots and
        /// starts the blink timer. EventCenter.ActivatedEvent is raised at the end even after an
        /// exception.
        /// </summary>
        private void frmRU_Load(object sender, System.EventArgs e)
        {
            short ret = 0;
            // Kept false through the load, so combo index changes made while the slots are read do
            // not rebuild them.
            activated = false;
            // The tab at index 2 (Configured Data) is removed before the language texts are saved,
            // so its caption is not recorded.
            tabAutoConfig.TabPages.RemoveAt(2);
            try
            {
                // SaveUILanguage runs first, so it records the captions as set by the designer and
                // InitUI before LoadUILanguage runs.
                SaveUILanguage();
                LoadUILanguage();

                // The firmware number is shown as four uppercase hex digits after the ID.
                this.Text = ID + "Firmware[" + Firmware.ToString("X4") + "]";
                // Example: address 16 shows as "16[10h]".
                txtAA.Text = string.Format("{0}[{1:X2}h]", gIO.netAddress, gIO.netAddress);
                // The baud and checksum indexes on gIO select display strings from the Var tables.
                txtBaud.Text = Var.BaudRateSelection[gIO.useBaudrate].ToString();
                txtChecksum.Text = Var.checksumStr[gIO.useChecksum];

                if (Firmware >= 41730)
                {//hotswap skip input io initial from power on or reset pin
                    CmdDebug cmd = new CmdDebug("GetHotSwapIOResetTime");
                    ret = RU87Protocol.GetHotSwapIOResetTime(gIO, ref cmd, ref resetTime);
                    if (ret != 0)
                        MessageBox.Show("Get HotSwap IOResetTime failed", "Error");
                    else
                    {
                        // A nonzero reset time is saved in resetTime for restoring on close and
                        // set to 0 while the form is open.
                        if (resetTime != 0)
                        {
                            cmd = new CmdDebug("SetHotSwapIOResetTime");
                            RU87Protocol.SetHotSwapIOResetTime(gIO, ref cmd, 0);
                        }
                    }
                }



                // The Event Log tab is found by name because removing index 2 shifted the
                // positions. If it were absent, atPage would equal the page count and RemoveAt
                // would throw into the catch below.
                if (gIO.ifDebug == 0)
                {
                    int atPage = 0;
                    foreach (TabPage item in tabAutoConfig.TabPages)
                    {
                        if (item.Name == "tbEvent")
                            break;
                        else
                            atPage++;
                    }
                    tabAutoConfig.TabPages.RemoveAt(atPage);
                }
               
                // Every slot is read before the timer starts and before any monitoring, while
                // activated is still false.
                LoadData();

                // The 2 s tick only toggles flashTime, which gives the blink rate of the status
                // LEDs.
                timer1.Enabled = true;
                timer1.Interval = 2000;

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            EventCenter.ActivatedEvent(ID);
        }
        /// <summary>
        /// Polls the unit until runFlag is false. For each slot it reads the scanned ID and
        /// firmware, then the configuration status, pausing 10 ms in all per slot. It then shows
        /// the system-ready box solid lime when no slot has a fault code, or blinking with
        /// flashTime otherwise.
        /// </summary>
        private void RunMonitor()
        {
            short ret = 0;
            bool isAllSlotOK = true;
            byte tSR = 0;
            int tTimer = 0;
            float tempEnvET = 0;
            short tfb = 0;
            long tdt = 0;
            uint fivmew = 0;
            ushort tc = 0;
            ushort tt = 0;
            // Polling runs on the UI thread. Application.DoEvents keeps the form responsive, and
            // button handlers run nested inside this loop. runFlag going false is the only exit.
            while (runFlag)
            {
                short i = 0;
                for (i = 0; i < slotCount; i++)
                {
                    // The scanned ID of a slot is read before its status, so both labels of a row
                    // are refreshed in the same pass.
                    GetSlotData(i);
                    Thread.Sleep(2);
                    GetConfigStatus(i);
                    Thread.Sleep(5);
                    Thread.Sleep(3);
                }
                // Faults are judged on the statuses stored in this pass, or on earlier ones for
                // slots whose status read timed out.
                isAllSlotOK = true;
                for (i = 0; i < slotCount; i++)
                {
                    // A slot counts as faulty for codes 3 to 127 and from 129 up. So 0, 1, 2 and
                    // 128 keep system ready solid.
                    if ((slotConfigStatus[i] >= 3 && slotConfigStatus[i] < 128) || slotConfigStatus[i] > 128)
                        isAllSlotOK = false;
                }
                if (isAllSlotOK)
                {
                    txtSysRdy.BackColor = System.Drawing.Color.Lime;
                    txtSysRdy.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    if (flashTime)
                    {
                        txtSysRdy.BackColor = System.Drawing.Color.DarkSlateGray;
                        txtSysRdy.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        txtSysRdy.BackColor = System.Drawing.Color.Lime;
                        txtSysRdy.ForeColor = System.Drawing.Color.Black;
                    }
                }
                Application.DoEvents();
            }
        }



        /// <summary>
        /// Reads one slot's scanned module ID and, for a real ID, its firmware. A failed ID read
        /// leaves the slot's earlier values and label unchanged.
        /// </summary>
        private void GetSlotData(short slot)
        {
            short ret = 0;
            uint fiv = 0;
            string slotID = String.Empty;
            CmdDebug cmd = new CmdDebug("GetHotSwapSlotID" + slot);
            ret = RU87Protocol.GetHotSwapSlotID(gIO, ref cmd, slot, ref slotID);
            if (ret == 0)
            {
                //沒有任何輸入
                if (slotID.Length < 5)
                {
                    currentSlotID[slot] = "Empty";
                    lbScanIO[slot].Text = "Empty";
                }
                else
                {
                    currentSlotID[slot] = slotID;
                    // This label is the text that Set As Scanned copies into the wanted
                    // configuration.
                    lbScanIO[slot].Text = slotID;
                    cmd = new CmdDebug("GetHotSwapSlotFirm" + slot);
                    ret = RU87Protocol.GetHotSwapSlotFirm(gIO, ref cmd, slot, ref fiv);

                    currentSlotFirmV[slot] = fiv;
                }
            }
        }

        /// <summary>
        /// Reads one slot's configuration status. It updates the unit-wide auto-config text and the
        /// Load button, colours the slot LED and status label, and writes the code with its
        /// meaning. A failed read shows a time-out text and keeps the stored status.
        /// </summary>
        private void GetConfigStatus(short slot)
        {
            short ret = 0;
            short statusT = 0;

            CmdDebug cmd = new CmdDebug("GetHotSwapSlotStatus" + slot);
            ret = RU87Protocol.GetHotSwapSlotStatus(gIO, ref cmd, slot, ref statusT);
            if (ret == 0)
            {
                // Stored before the display update, so RunMonitor judges this pass on the new
                // code.
                slotConfigStatus[slot] = statusT;
                // Every slot reports the unit-wide auto-config state, so the last slot polled sets
                // the text and the Load button.
                if (statusT >= 128)
                {
                    txtAutoConfig.Text = "Disable";
                    btnLoadConfig.Enabled = false;
                }
                else
                {
                    txtAutoConfig.Text = "Enable";
                    btnLoadConfig.Enabled = true;
                }

                // Codes 1 and 2 blink the slot LED between maroon and red on the timer. 0 and 128
                // are off, and every other code is solid red.
                if (statusT == 1 || statusT == 2)
                {
                    if (flashTime)
                    {
                        lbSlotLED[slot].BackColor = System.Drawing.Color.Maroon;
                    }
                    else
                    {
                        lbSlotLED[slot].BackColor = System.Drawing.Color.Red;
                    }
                    lbSlotStatus[slot].BackColor = System.Drawing.Color.Yellow;
                    lbSlotStatus[slot].ForeColor = System.Drawing.Color.Black;
                }
                else if (statusT == 0 || statusT == 128)
                {
                    lbSlotLED[slot].BackColor = System.Drawing.Color.Maroon;
                    lbSlotStatus[slot].BackColor = System.Drawing.Color.White;
                    lbSlotStatus[slot].ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    lbSlotLED[slot].BackColor = System.Drawing.Color.Red;
                    lbSlotStatus[slot].BackColor = System.Drawing.Color.Red;
                    lbSlotStatus[slot].ForeColor = System.Drawing.Color.White;
                }

                // Example: status 3 shows "[03] Configuration failed". Codes not listed show their
                // hex value with "unknown error code".
                switch (statusT)
                {
                    case 0x00:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] OK";
                        break;
                    case 0x01:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Module scanned in Empty slot";
                        break;
                    case 0x02:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Commands not compiable";
                        break;
                    case 0x03:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Configuration failed";
                        break;
                    case 0x04:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Configuration command wrong format";
                        break;
                    case 0x05:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Read configuration failed";
                        break;
                    case 0x06:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Can not find module";
                        break;
                    case 0x07:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Incorrect module name";
                        break;
                    case 0x08:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Internal INIT* pin failed";
                        break;
                    case 0x09:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Module address over 255 (FFh)";
                        break;
                    case 0x0A:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Command count different";
                        break;
                    case 0x0B:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Module response failed";
                        break;
                    case 0x0C:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Module name invalid";
                        break;

                    case 0x80:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Auto Config. Disabled and initialize ok";
                        break;
                    case 0x81:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Auto Config. Disabled and internal INIT* pin failed";
                        break;
                    case 0x82:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] Auto Config. and module address over 255 (FFh)";
                        break;

                    default:
                        lbSlotStatus[slot].Text = "[" + statusT.ToString("X2") + "] unknown error code";
                        break;
                }
            }
            else
            {
                lbSlotStatus[slot].Text = "Time Out  Error";
            }
        }
        /// <summary>
        /// Runs every 2 s once Load starts the timer. RunMonitor and GetConfigStatus pick up the
        /// new phase on their next pass, so each blink step lasts 2 s.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            flashTime = !flashTime;
        }
        /// <summary>
        /// Writes each event line, in list order, to the log under the unit's ID. The on-screen
        /// list is kept.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(gIO.module.ID, lstEvent.Items[i].ToString());
                }

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }
        /// <summary>
        /// Builds a configuration INI from the wanted IDs and command lists and writes it where the
        /// user chooses. The file holds [SYSTEM] with UNIT, a [COMMENTS] section with time and
        /// description, the module comments, and then one section per non-blank slot, which
        /// btnLoadConfig_Click reads back. The content is built before the save dialog, and
        /// cancelling writes nothing.
        /// </summary>
        private void btnSaveConfig_Click(object sender, System.EventArgs e)
        {
            // activated is cleared while the description dialog is open, so events and index
            // changes from nested monitor polling are ignored until it closes.
            activated = false;
            frmDes frmDescription = new frmDes();
            if (frmDescription.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Console.WriteLine("");
            }
            frmDescription.Dispose();
            activated = true;
            // The description is read from frmDes after the dialog closes, whichever button closed
            // it.
            string description = frmDes.Description;

            string[] comments = { "Engineering Format", "", "Hex Format", "Raw Hex Format", };
            Int16 BRCB = 0;
            string ePath = FileUtil.GetAppPath() + "Auto_Config\\";
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "INI files (*.ini)|*.INI";
            saveDlg.InitialDirectory = ePath;
            List<string> contentOfFile = new List<string>();
            contentOfFile.Add("[SYSTEM]");
            // UNIT is the part of the unit ID after the first '-', which is the value
            // btnLoadConfig_Click checks.
            string[] conUnit = gIO.module.ID.Split('-');
            contentOfFile.Add("UNIT = " + conUnit[1]);
            contentOfFile.Add("[COMMENTS]");
            // Time and description go under [COMMENTS], which the loader passes over because no
            // slot flag is set there.
            contentOfFile.Add("Date Time=" + DateTime.Now.ToString());
            contentOfFile.Add("Description=" + description);


            contentOfFile.Add(" ");
            List<string> docComment = new List<string>();
            for (short i = 0; i < slotCount; i++)
            {
                // Each configured slot adds the comments of its own module; they show the unit's
                // address plus slot + 1.
                if (wantConfigSlotID[i] != " " && wantConfigSlotID[i] != "Empty")
                {
                    CIO slotIO = new CIO();
                    // A temporary CIO carries the slot's module and baud index, with the unit's
                    // own address, for the comment builder.
                    slotIO.module = offIO[i].module;
                    slotIO.netAddress = gIO.netAddress;
                    slotIO.useBaudrate = offIO[i].useBaudrate;
                    docComment.AddRange(OffLineIO.IOConfigComment(i, slotIO));
                }
            }
            foreach (string sCmt in docComment)
            {
                contentOfFile.Add(sCmt);
            }
            for (short i = 0; i < slotCount; i++)
            {
                // Slots with the blank marker are left out. A slot that is "Empty" is still
                // written, with ID=Empty.
                if (wantConfigSlotID[i] != " ")
                {
                    contentOfFile.Add("[Slot" + i + "]");
                    contentOfFile.Add("ID=" + wantConfigSlotID[i]);
                    // TOTAL and the C keys are hex, so the 11th command is C0A. The loader ignores
                    // TOTAL and reads commands in file order.
                    contentOfFile.Add("TOTAL=" + String.Format("{0:X}", slotCmdList[i].Count));
                    for (int j = 0; j < slotCmdList[i].Count; j++)
                    {
                        contentOfFile.Add("C" + String.Format("{0:X2}", j) + "=" + slotCmdList[i][j]);
                    }
                }
            }
            if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Folder and file name are split because Log takes them separately. OpenOverwrite
                // and Overwrite are then called with the built lines.
                string[] dir = saveDlg.FileName.Split('\\', '/');
                string filename = dir[dir.Length - 1];
                ePath = saveDlg.FileName.Substring(0, saveDlg.FileName.Length - filename.Length);
                Log lgAutoConfig = new Log(ePath, filename);
                lgAutoConfig.OpenOverwrite("");
                lgAutoConfig.Overwrite(contentOfFile);
            }
        }

        /// <summary>
        /// Sets CPUType from the unit ID prefix and reports any error through EventCenter.
        /// </summary>
        private void ConfigID()
        {
            Int32 No = 10;

            try
            {
                String cpuName = gIO.module.ID;

                int cpuVersion = Firmware;
                // CPU type from the ID prefix: RU gives 0, USB 1, ET with a 7-character ID 2.
                // Anything else keeps 0. An ID shorter than three characters and not starting with
                // RU throws and is reported.
                if (cpuName.Substring(0, 2) == "RU")
                    CPUType = 0;
                else if (cpuName.Substring(0, 3) == "USB")
                    CPUType = 1;
                else if (cpuName.Substring(0, 2) == "ET" && cpuName.Length == 7)
                    CPUType = 2;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed " );
            }
        }
        /// <summary>
        /// Shows exception messages only while activated, using the source as the box text and the
        /// message as its caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Reacts to config events by grade while activated. Grades 0 and 4 set the status bar and
        /// log only when the option is checked. Grades 1 and 5 show a box and log. Grade 2 shows
        /// the communication info, stops the monitor and closes the form, and grade 3 logs and
        /// shows the communication error. Other grades only lead to the DoEvents call.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case 0: //info
                    case 4: //others
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1://infoShow
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // Grade 2 stops the monitor loop and closes the form after the message.
                    case 2://critical		                          
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        // Close raises Closing, which restores the reset time and detaches these
                        // handlers.
                        this.Close();
                        break;
                    case 3://critical		                          
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5://PossibleInitConfig
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;

                }
                // Lets the UI repaint after each event, since events can arrive while the polling
                // loop holds the UI thread.
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Builds the per-slot controls. The Auto Configuration tab gets one row per slot, 32 px
        /// apart from y 40, with combo, address, status, Configure button and scanned ID. The
        /// System &amp; LED status tab gets an index label and an LED per slot.
        /// </summary>
        private void InitUI()
        {
            int startY = 40;
            int Height = 15;
            int btnHeight = 23;
            int stepInterval = 32;
            int startYAutoConfig = 40;

            //#1 slot config area
            btnConfig = new Button[slotCount];
            cboConfigID = new ComboBox[slotCount];
            lbSlotIndex = new Label[slotCount];
            lbSlotLED = new Label[slotCount];
            lbSlotAdd = new Label[slotCount];
            lbSlotStatus = new Label[slotCount];
            lbScanIO = new Label[slotCount];
            for (int i = 0; i < slotCount; i++)
            {
                //Config area part 
                {
                    //#1
                    lbSlotIndex[i] = new Label();
                    lbSlotIndex[i].Width = 20;
                    lbSlotIndex[i].Height = btnHeight;
                    lbSlotIndex[i].Name = "SIndex" + i;
                    lbSlotIndex[i].Text = i.ToString();
                    lbSlotIndex[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                    // The index labels stack in one column, 32 px per slot, while the LEDs wrap
                    // into columns of four.
                    lbSlotIndex[i].Top = lbAddress.Top + i * stepInterval;
                    lbSlotIndex[i].Left = lbSLED.Left;
                    tbConfig.Controls.Add(lbSlotIndex[i]);


                    //#7 
                    {
                        lbSlotLED[i] = new Label();
                        lbSlotLED[i].Width = btnHeight - 3;
                        lbSlotLED[i].Height = btnHeight;
                        lbSlotLED[i].Name = "SIndex" + i;
                        lbSlotLED[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                        // Example at 96 DPI: slot 5 sits in row 5 % 4 = 1 and column 5 / 4 = 1, so
                        // its LED is at top 97 + 32 = 129 and left 270 + 100 + 30 = 400.
                        lbSlotLED[i].Top = lbAddress.Top + (i % 4) * stepInterval;
                        lbSlotLED[i].Left = lbSlotIndex[i].Left + (i / 4) * 100 + 30;
                        tbConfig.Controls.Add(lbSlotLED[i]);
                    }

                }

                {
                    //#0
                    cboConfigID[i] = new ComboBox();
                    cboConfigID[i].Width = 80;
                    cboConfigID[i].Height = btnHeight;
                    cboConfigID[i].Name = "IOList" + i;
                    // The loop index is boxed into Tag, and OnSelectIOChanged parses it back.
                    cboConfigID[i].Tag = i;
                    cboConfigID[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                    cboConfigID[i].Location = new Point(15, startYAutoConfig + i * stepInterval);
                    // Each combo fills its items from its own call to Load87KList.
                    List<string> lst87k = OffLineIO.Load87KList();
                    foreach (string id in lst87k)
                    {
                        cboConfigID[i].Items.Add(id);
                    }
                    // The handler is attached after the items are added. Adding items does not
                    // change the selection, so the handler first runs when a selection is set.
                    cboConfigID[i].SelectedIndexChanged += new System.EventHandler(OnSelectIOChanged);
                    tbAotoConfig.Controls.Add(cboConfigID[i]);

                    //#8 
                    {
                        lbSlotAdd[i] = new Label();
                        lbSlotAdd[i].Width = 40;
                        lbSlotAdd[i].Height = btnHeight;
                        lbSlotAdd[i].Name = "SlotIndex" + i;
                        // Example: address 0x10 and slot 2 show "13".
                        lbSlotAdd[i].Text = String.Format("{0:X2}", (i + gIO.netAddress + 1));
                        lbSlotAdd[i].BackColor = Color.White;
                        lbSlotAdd[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                        lbSlotAdd[i].Location = new System.Drawing.Point(120, startYAutoConfig + i * stepInterval);
                        tbAotoConfig.Controls.Add(lbSlotAdd[i]);
                    }

                    //#11
                    {
                        lbSlotStatus[i] = new Label();
                        lbSlotStatus[i].Width = 300;
                        lbSlotStatus[i].Height = btnHeight;
                        lbSlotStatus[i].Name = "SlotStatus" + i;
                        lbSlotStatus[i].Text = "-";
                        lbSlotStatus[i].TextAlign = ContentAlignment.TopCenter;
                        lbSlotStatus[i].ForeColor = Color.Black;
                        lbSlotStatus[i].BackColor = Color.White;
                        lbSlotStatus[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                        lbSlotStatus[i].Location = new System.Drawing.Point(180, startYAutoConfig + i * stepInterval);
                        tbAotoConfig.Controls.Add(lbSlotStatus[i]);
                    }

                    //#10
                    {
                        btnConfig[i] = new Button();
                        btnConfig[i].Width = 80;
                        btnConfig[i].Height = btnHeight;
                        btnConfig[i].Text = "Configure";
                        btnConfig[i].Name = "Config_" + i;
                        btnConfig[i].Tag = i;
                        btnConfig[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                        btnConfig[i].Location = new System.Drawing.Point(490, startYAutoConfig + i * stepInterval);
                        btnConfig[i].Click += new System.EventHandler(OnConfigureIO);
                        tbAotoConfig.Controls.Add(btnConfig[i]);
                    }

                    lbScanIO[i] = new Label();
                    lbScanIO[i].Width = 80;
                    lbScanIO[i].Height = btnHeight;
                    lbScanIO[i].BackColor = Color.Aqua;
                    lbScanIO[i].Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);

                    lbScanIO[i].Name = "ScanIO" + i;
                    // Starts as "Empty", so Set As Scanned used before the first poll compares
                    // against that text.
                    lbScanIO[i].Text = "Empty";
                    lbScanIO[i].ForeColor = Color.Black;
                    lbScanIO[i].BackColor = Color.White;
                    lbScanIO[i].Location = new System.Drawing.Point(570, startYAutoConfig + i * stepInterval);
                    tbAotoConfig.Controls.Add(lbScanIO[i]);
                }



            }
        }
        /// <summary>
        /// Clears only the on-screen event list.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Records the English captions of the form's controls under the unit ID. Tab page names
        /// and texts are always recorded, while other controls are recorded only with non-empty
        /// text, skipping combo boxes, text boxes, number boxes and lists. The per-slot labels and
        /// Configure buttons that InitUI put on the tab pages are already present, so texts like
        /// "Configure" and "-" are recorded too. Any exception is reported through EventCenter.
        /// </summary>
        private void SaveUILanguage()
        {
            string ControlPointName = string.Empty;
            string ControlPointText = string.Empty;
            ArrayList ControlPoint = new ArrayList();
            ArrayList TextPoint = new ArrayList();

            string id = string.Empty;


            try
            {
                // Only controls with a nonempty Text are recorded by name. Combos, text boxes and
                // lists are skipped since their text is data, not a caption.
                foreach (Control item in this.Controls)
                {
                    if (item is ComboBox)
                    {
                        continue;
                    }
                    else if (item is TextBox)
                    {
                        continue;
                    }
                    else if (item is TabControl)
                    {
                        TabControl tabCon = (TabControl)item;
                        for (int i = 0; i < tabCon.TabPages.Count; i++)
                        {
                            ControlPointName = tabCon.TabPages[i].Name;
                            ControlPointText = tabCon.TabPages[i].Text;
                            ControlPoint.Add(ControlPointName);
                            TextPoint.Add(ControlPointText);

                            foreach (Control TabItem in tabCon.TabPages[i].Controls)
                            {
                                if (TabItem is ComboBox)
                                {
                                    continue;
                                }
                                else if (TabItem is TextBox)
                                {
                                    continue;
                                }
                                else if (TabItem is NumericUpDown)
                                {
                                    continue;
                                }
                                else if (TabItem is ListBox)
                                {
                                    continue;
                                }
                                else
                                {
                                    ControlPointName = TabItem.Name.ToString();
                                    ControlPointText = TabItem.Text;
                                    if (ControlPointText != "" && ControlPointText != null)
                                    {
                                        ControlPoint.Add(ControlPointName);
                                        TextPoint.Add(ControlPointText);
                                    }

                                }




                            }
                        }


                        continue;
                    }
                    else if (item is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        ControlPointName = item.Name.ToString();
                        ControlPointText = item.Text;
                        if (ControlPointText != "" && ControlPointText != null)
                        {
                            ControlPoint.Add(ControlPointName);
                            TextPoint.Add(ControlPointText);
                        }

                    }



                }
                Document.SaveUILanguage(gIO.module.ID, "English", ControlPoint, TextPoint, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }

        }


    }


}
