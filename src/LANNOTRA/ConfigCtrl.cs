/*
 * A WinForms user control that shows a serial module's communication settings and writes them
 * back: protocol, address, baud code, parity and stop bits, checksum, response delay and the DI
 * reverse flag. All reads and writes go through Protocol and DIOProtocol calls on one shared CIO
 * object. The constructor reads the module with GetConfig, fills the combo lists in LoadUI, then
 * selects entries in ShowInitCommUI, and the indexes selected there become the baseline that
 * UpdateModuleConfig compares against. UpdateModuleConfig sends one packed config write for DCON,
 * or separate type code, filter/fast, data format, address and link writes otherwise. The ffBit
 * array holds the FF bits between reads, the checksum combo, SetFFBit callers and the byte packed
 * for writing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LANNOTRA
{
    /// <summary>
    /// Holds one CIO for its whole life and updates its TT, FF, netAddress, remoteProtocol, isINIT
    /// and module.ID fields as settings are read and written, so other code that shares that CIO
    /// sees the new values.
    /// </summary>
    public class ConfigCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Its range is reset by the constructor according to the protocol, so the designer maximum
        /// of 255 applies only before that.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtAddress;
        /// <summary>
        /// Kept in step with txtAddress by txtAddress_ValueChanged.
        /// </summary>
        private System.Windows.Forms.Label lbHex;
        private System.Windows.Forms.Label lbDelayTime;
        /// <summary>
        /// Free text. UpdateModuleConfig parses it as Int16, and GetDelayTime overwrites it with
        /// the value read from the module.
        /// </summary>
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.Label lbAddress;
        /// <summary>
        /// The item positions in the four combos double as codes: the checksum index is the FF bit
        /// 6 value, the baud index is 10 minus the baud code, and the parity index picks a
        /// parity/stop-bit pair.
        /// </summary>
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.ComboBox cboBaudrate;
        /// <summary>
        /// Hidden by the designer. LoadUI shows it only for modules whose ID starts with "ZT", and
        /// UpdateZTSoftwareConfig may force it checked and disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox ckZTSoftware;
        /// <summary>
        /// Shown only when gIO.module.hasDIActive is set. GetConfig sets its state from the module
        /// and UpdateModuleConfig writes it back.
        /// </summary>
        private System.Windows.Forms.CheckBox ckDIReverse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting SelectedIndex or Value later also fires the handlers wired here. During
        /// construction, ShowInitCommUI therefore runs cboChecksum_SelectedIndexChanged, which
        /// writes ffBit[6], and cboProtocol_SelectedIndexChanged, which raises OnProtocolChanged
        /// for a remote module.
        /// </summary>
        private void InitializeComponent()
        {
           this.txtAddress = new System.Windows.Forms.NumericUpDown();
           this.lbHex = new System.Windows.Forms.Label();
           this.lbDelayTime = new System.Windows.Forms.Label();
           this.txtDelayTime = new System.Windows.Forms.TextBox();
           this.lbParity = new System.Windows.Forms.Label();
           this.lbChecksum = new System.Windows.Forms.Label();
           this.lbBaudrate = new System.Windows.Forms.Label();
           this.lbProtocol = new System.Windows.Forms.Label();
           this.lbAddress = new System.Windows.Forms.Label();
           this.cboChecksum = new System.Windows.Forms.ComboBox();
           this.cboParity = new System.Windows.Forms.ComboBox();
           this.cboProtocol = new System.Windows.Forms.ComboBox();
           this.cboBaudrate = new System.Windows.Forms.ComboBox();
           this.ckZTSoftware = new System.Windows.Forms.CheckBox();
           this.ckDIReverse = new System.Windows.Forms.CheckBox();
           this.SuspendLayout();
            // 
            // txtAddress
            // 
           this.txtAddress.Location = new System.Drawing.Point(128, 38);
           this.txtAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
           this.txtAddress.Name = "txtAddress";
           this.txtAddress.Size = new System.Drawing.Size(79, 24);
           this.txtAddress.TabIndex = 102;
           this.txtAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
           this.txtAddress.ValueChanged += new System.EventHandler(this.txtAddress_ValueChanged);
            // 
            // lbHex
            // 
           this.lbHex.Location = new System.Drawing.Point(213, 40);
           this.lbHex.Name = "lbHex";
           this.lbHex.Size = new System.Drawing.Size(50, 17);
           this.lbHex.Text = "01H";
           this.lbHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbDelayTime
            // 
           this.lbDelayTime.Location = new System.Drawing.Point(5, 243);
           this.lbDelayTime.Name = "lbDelayTime";
           this.lbDelayTime.Size = new System.Drawing.Size(102, 20);
           this.lbDelayTime.Text = "Response Delay";
            // 
            // txtDelayTime
            // 
           this.txtDelayTime.Location = new System.Drawing.Point(128, 240);
           this.txtDelayTime.Name = "txtDelayTime";
           this.txtDelayTime.Size = new System.Drawing.Size(53, 23);
           this.txtDelayTime.TabIndex = 100;
           this.txtDelayTime.Text = "0";
            // 
            // lbParity
            // 
           this.lbParity.Location = new System.Drawing.Point(7, 93);
           this.lbParity.Name = "lbParity";
           this.lbParity.Size = new System.Drawing.Size(102, 19);
           this.lbParity.Text = "Parity(INIT*)";
            // 
            // lbChecksum
            // 
           this.lbChecksum.Location = new System.Drawing.Point(5, 119);
           this.lbChecksum.Name = "lbChecksum";
           this.lbChecksum.Size = new System.Drawing.Size(112, 16);
           this.lbChecksum.Text = "Checksum(INIT*)";
            // 
            // lbBaudrate
            // 
           this.lbBaudrate.Location = new System.Drawing.Point(7, 67);
           this.lbBaudrate.Name = "lbBaudrate";
           this.lbBaudrate.Size = new System.Drawing.Size(118, 21);
           this.lbBaudrate.Text = "Baud Rate(INIT*)";
            // 
            // lbProtocol
            // 
           this.lbProtocol.Location = new System.Drawing.Point(7, 12);
           this.lbProtocol.Name = "lbProtocol";
           this.lbProtocol.Size = new System.Drawing.Size(118, 22);
           this.lbProtocol.Text = "Protocol(INIT*)";
            // 
            // lbAddress
            // 
           this.lbAddress.Location = new System.Drawing.Point(6, 39);
           this.lbAddress.Name = "lbAddress";
           this.lbAddress.Size = new System.Drawing.Size(65, 17);
           this.lbAddress.Text = "Address";
            // 
            // cboChecksum
            // 
           this.cboChecksum.Location = new System.Drawing.Point(128, 114);
           this.cboChecksum.Name = "cboChecksum";
           this.cboChecksum.Size = new System.Drawing.Size(124, 23);
           this.cboChecksum.TabIndex = 99;
           this.cboChecksum.SelectedIndexChanged += new System.EventHandler(this.cboChecksum_SelectedIndexChanged);
            // 
            // cboParity
            // 
           this.cboParity.Location = new System.Drawing.Point(128, 89);
           this.cboParity.Name = "cboParity";
           this.cboParity.Size = new System.Drawing.Size(124, 23);
           this.cboParity.TabIndex = 98;
           this.cboParity.SelectedIndexChanged += new System.EventHandler(this.cboParity_SelectedIndexChanged);
            // 
            // cboProtocol
            // 
           this.cboProtocol.Location = new System.Drawing.Point(128, 11);
           this.cboProtocol.Name = "cboProtocol";
           this.cboProtocol.Size = new System.Drawing.Size(124, 23);
           this.cboProtocol.TabIndex = 97;
           this.cboProtocol.SelectedIndexChanged += new System.EventHandler(this.cboProtocol_SelectedIndexChanged);
            // 
            // cboBaudrate
            // 
           this.cboBaudrate.Location = new System.Drawing.Point(128, 63);
           this.cboBaudrate.Name = "cboBaudrate";
           this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
           this.cboBaudrate.TabIndex = 96;
           this.cboBaudrate.SelectedIndexChanged += new System.EventHandler(this.cboBaudrate_SelectedIndexChanged);
            // 
            // ckZTSoftware
            // 
           this.ckZTSoftware.Location = new System.Drawing.Point(3, 289);
           this.ckZTSoftware.Name = "ckZTSoftware";
           this.ckZTSoftware.Size = new System.Drawing.Size(244, 22);
           this.ckZTSoftware.TabIndex = 110;
           this.ckZTSoftware.Text = "Enable ZT Software Configuration";
           this.ckZTSoftware.Visible = false;
            // 
            // ckDIReverse
            // 
           this.ckDIReverse.Checked = true;
           this.ckDIReverse.CheckState = System.Windows.Forms.CheckState.Checked;
           this.ckDIReverse.Location = new System.Drawing.Point(3, 267);
           this.ckDIReverse.Name = "ckDIReverse";
           this.ckDIReverse.Size = new System.Drawing.Size(201, 19);
           this.ckDIReverse.TabIndex = 118;
           this.ckDIReverse.Text = "Reverse DI State (INIT*)";
           this.ckDIReverse.Visible = false;
            // 
            // ConfigCtrl
            // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
           this.Controls.Add(this.ckDIReverse);
           this.Controls.Add(this.ckZTSoftware);
           this.Controls.Add(this.txtAddress);
           this.Controls.Add(this.lbHex);
           this.Controls.Add(this.lbDelayTime);
           this.Controls.Add(this.txtDelayTime);
           this.Controls.Add(this.lbParity);
           this.Controls.Add(this.lbChecksum);
           this.Controls.Add(this.lbBaudrate);
           this.Controls.Add(this.lbProtocol);
           this.Controls.Add(this.lbAddress);
           this.Controls.Add(this.cboChecksum);
           this.Controls.Add(this.cboParity);
           this.Controls.Add(this.cboProtocol);
           this.Controls.Add(this.cboBaudrate);
           this.Name = "ConfigCtrl";
           this.Size = new System.Drawing.Size(265, 317);
           this.ResumeLayout(false);

        }

        #region Variables
        /// <summary>
        /// Stays null in the shown code, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
      
        private String pathString = null;
        private string keyPathString = @"SOFTWARE\Apps\Dcon_Utility";

        /// <summary>
        /// Baseline combo indexes. Only ShowInitCommUI assigns them, so they keep the selections
        /// made at construction and every later UpdateModuleConfig compares against those.
        /// </summary>
        private int parityIndex = 0;
        private int protocolIndex = 0;
        private int checksumIndex = 0;
        private int baudrateIndex = 0;

        /// <summary>
        /// Address as stored in the module, from the DCON reply or GetModbusAddress.
        /// UpdateZTSoftwareConfig restores it into txtAddress when software configuration is
        /// switched on.
        /// </summary>
        private Byte eepAddress = 1;
        private Byte eepChecksum = 0;
        private Byte eepBaud = 0;

        /// <summary>
        /// Address from the CIO at construction. UpdateZTSoftwareConfig restores it when software
        /// configuration is switched off.
        /// </summary>
        private Byte useNetAddress = 1;
        private Byte useTypeCode = 0x40;
        /// <summary>
        /// Baud code from the low six bits of the DCON config reply; initially 10, the first baud
        /// entry.
        /// </summary>
        private Byte useBaudrate = 10;
        private Byte useChecksum = 0;
        private Byte useFF = 0;
        /// <summary>
        /// One entry per FF bit, indexed by bit number. UpdateModuleConfig repacks entries 0 to 7
        /// into the byte it caches and sends.
        /// </summary>
        private Byte[] ffBit = new Byte[9];
        /// <summary>
        /// Copied from gIO at construction and never changed afterwards. It chooses the DCON or
        /// Modbus path in GetConfig and UpdateModuleConfig even after the user picks another
        /// protocol.
        /// </summary>
        private Byte useProtocol = 0;
        private Byte TypeCode = 0;
        /// <summary>
        /// Set by the parity switch in UpdateModuleConfig and used only to derive protocolBit.
        /// </summary>
        private Byte useParity = 0;
        private Byte useDataBit = 8;
        private Byte useStopBit = 1;
        private Byte supportedProtocol = 0;

        private float useDelayTime = 0;
        /// <summary>
        /// Constructor flags that decide which queries GetConfig runs, which writes
        /// UpdateModuleConfig sends and which fields LoadUI disables.
        /// </summary>
        private bool SupportDelayTime = false;
        private bool SupportParity = false;
        private bool SupportModbusEngineer = false;
        private bool SupportTypeCode = false;

        private bool activated = false;

        private CIO gIO;

        /// <summary>
        /// Filled in the constructor from the executing assembly and Protocol.GetVersion.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        #region OFFLINE
        /// <summary>
        /// When true, SetDelayTime and GetDelayTime skip the device and return -1.
        /// </summary>
        bool OffLineFlag = false;
        private static string configFile = string.Empty;
        AutoConfigStruct offlineConfig=new AutoConfigStruct();
        #endregion
        /// <summary>
        /// One-shot latches for UpdateZTSoftwareConfig. Each is cleared when the other mode is
        /// chosen, so txtAddress is reloaded only on a switch between modes and later user edits
        /// survive repeated calls.
        /// </summary>
        bool softConfigChanged = false;					
        bool hardConfigChanged = false;
        Microsoft.Win32.RegistryKey programName = null;
        Microsoft.Win32.RegistryKey start = null;
        #endregion

        #region Public Method
        /// <summary>
        /// io must already have its module, protocol and address set, because GetConfig and LoadUI
        /// talk to the device and read those fields during construction.
        /// </summary>
        public ConfigCtrl(CIO io, bool ifOffline, bool parityFlag, bool delayFlag, bool modFlag, bool hasTypeCode)
        {
            // The name and version of the executing assembly are stored in the public fields for
            // display elsewhere.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName1 = assem.GetName();
            assemName = assemName1.Name;
            assemVer = assemName1.Version.ToString();
            protoVer = Protocol.GetVersion();
            
            // Runs before any field access to the controls, because the constructor body sets
            // their limits and state.
            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            activated = false;

            useProtocol = (byte)gIO.useProtocol;
            SupportParity = parityFlag;
            SupportDelayTime = delayFlag;
            // A slot of -1 means no slot, so only modules in a slot pass the delay-time support
            // flag to OffLineIO.
            if (io.slotLocate >= 0) OffLineIO.UpdateDelayCmd((int)io.slotLocate, SupportDelayTime);
            
            SupportModbusEngineer = modFlag;
            SupportTypeCode = hasTypeCode;

            // DCON accepts addresses 0x00-0xFF. Modbus RTU only allows 0x01-0xF7, and there the
            // checksum choice does not apply.
            if (gIO.useProtocol < CIO.UART_PROTOCOL_RTU)
            {
                txtAddress.Maximum = 0xff;
                txtAddress.Minimum = 0x00;
            }
            else
            {
                txtAddress.Maximum = 0xf7;
                txtAddress.Minimum = 0x01;
                // The Modbus range leaves the checksum combo disabled, although LoadUI re-enables
                // it for remote modules.
                cboChecksum.Enabled = false;
            }
            // Keeps the CIO address so UpdateZTSoftwareConfig can go back to the hardware address
            // later.
            useNetAddress = (Byte)io.netAddress;
            
            ckDIReverse.Visible = gIO.module.hasDIActive;
            // Must run after gIO, the protocol and the Support* flags are set, because the reads
            // it issues depend on them. LoadUI fills the combos before ShowInitCommUI picks their
            // indexes.
            GetConfig(ref useTypeCode,ref useFF);
            LoadUI();
            ShowInitCommUI();
        }

        /// <summary>
        /// Disposes the control, so it must not be used after this call.
        /// </summary>
        public void Release()
        {
            activated = false;
            this.Dispose();
        }

        /// <summary>
        /// tt and ff are out values, and the constructor passes the useTypeCode and useFF fields
        /// themselves. Besides the result it updates gIO.TT, gIO.FF, eepAddress, ffBit,
        /// txtDelayTime and ckDIReverse.
        /// </summary>
        public short GetConfig(ref Byte tt, ref Byte ff)
        {
            short r = 0;
            Byte orgBaud = 0;
            string sBuffer = string.Empty;

            try
            {
                if (useProtocol == CIO.UART_PROTOCOL_DCON)
                {
                    CmdDebug DebugText = new CmdDebug("GetModuleConfig");
                    // For DCON a single reply carries the type code, the baud/format byte and the
                    // FF byte.
                    r = Protocol.GetModuleConfig(gIO, ref DebugText, ref tt, ref orgBaud, ref ff);
                    if (r == 0)
                    {
                        Byte format = 0;
                        useTypeCode = tt;
                        // The low six bits hold the baud code and the top two hold the parity/stop
                        // format, matching the byte that UpdateModuleConfig writes back. Only the
                        // baud code is kept here.
                        useBaudrate = (byte)(orgBaud & 0x3F);
                        format=(byte)((orgBaud & 0xC0) >> 6);
                        
                        Protocol.toBinary(ff, 8, ffBit);
                        useFF = ff;
                        // These cached values are what UpdateModuleConfig compares against when it
                        // decides whether a DCON EEPROM write is needed.
                        gIO.TT = tt;
                        gIO.FF = ff;
                        if (DebugText.rec.Length == 9 || DebugText.rec.Length==11)
                        {
                            // Only replies of 9 or 11 characters are parsed for an address; the
                            // two hex digits come after the first character. Any other length
                            // keeps the earlier eepAddress.
                            eepAddress = Convert.ToByte(DebugText.rec.Substring(1, 2), 16);
                        }
                    }
                }
                else
                {
                    CmdDebug DebugText = new CmdDebug("GetModbusAddress");
                    // The address is written straight into eepAddress by reference. txtAddress is
                    // not touched here, because ShowInitCommUI fills it from gIO.netAddress.
                    r = Protocol.GetModbusAddress(gIO, ref DebugText, ref this.eepAddress);

                    // Modbus modules have no single FF byte, so the bits are rebuilt from separate
                    // reads: bit 5 and bit 7 from filter/fast mode, bit 1 from the data format.
                    for (int i = 0; i < 8; i++) ffBit[i] = 0x00;

                    byte genABit = 0;
                    byte modalBit = 0;
                    byte modbusDataFormat = 0;
                    byte convertBit = 0;

                    #region When gIO.module.aiCh==0 no filter and fast response mode
                    // Modules with no AI channels have no filter or fast mode, so that query is
                    // skipped and bits 5 and 7 stay 0.
                    if (gIO.module.aiCh > 0)
                    {
                        DebugText = new CmdDebug("GetFilterFastMode");
                        r = Protocol.GetModuleFF(gIO, ref DebugText, ref convertBit, ref modalBit);
                        if (r == 0)
                        {
                            ffBit[5] = modalBit;
                            ffBit[7] = convertBit;
                        }
                    }
                    #endregion

                    if (SupportModbusEngineer)
                    {
                        DebugText = new CmdDebug("GetModbusDataFormat");
                        r = Protocol.GetModbusDataFormat(gIO, ref DebugText, ref modbusDataFormat);
                        if (r == 0)
                        {
                            // Data format 0 is shown as ffBit[1] = 1. UpdateModuleConfig reverses
                            // this when it writes the format back.
                            if (modbusDataFormat == 0)
                            {
                                ffBit[0] = 0x00;
                                ffBit[1] = 0x01;
                            }
                            else
                            {
                                ffBit[0] = 0x00;
                                ffBit[1] = 0x00;
                            }
                        }
                    }
                    else
                    {
                        // Without the engineer data-format command, bit 1 is set as if format 0
                        // had been read.
                        ffBit[0] = 0x00;
                        ffBit[1] = 0x01;
                    }

                    ff = 0x00;
                    // Packs ffBit[0..7] into one byte, bit i from ffBit[i]; e.g. ffBit[1]=1 and
                    // ffBit[5]=1 give 0x22. Each entry has to be 0 or 1 or it spills into higher
                    // bits.
                    for (int i = 0; i < 8; i++) ff += (Byte)(ffBit[i] << i);
                    gIO.FF = ff;
                    // The Modbus type code starts at 0 and is replaced only when the type code
                    // read below succeeds.
                    gIO.TT = 0;

                    if (SupportTypeCode)
                    {
                        DebugText = new CmdDebug("GetModuleTypeCode");
                        r = Protocol.GetModuleTypeCode(gIO, ref DebugText, ref tt);
                        if (r == 0) gIO.TT = tt;
                    }
                }

                // GetDelayTime also writes the value it reads into txtDelayTime. Its return value
                // is not kept.
                if (SupportDelayTime)
                    GetDelayTime();

                // The check box follows isDiReverse whatever the read returns. Its result also
                // replaces r, so r reflects this read when the module has DI.
                Int16 isDiReverse = 0;
                if (gIO.module.hasDIActive)
                {
                    CmdDebug DebugText = new CmdDebug("GetDIReverseFlag");
                    r = DIOProtocol.GetDIReverseFlag(gIO, ref DebugText, ref isDiReverse);
                    if (isDiReverse == 0)
                        ckDIReverse.Checked = false;
                    else
                        ckDIReverse.Checked = true;
                }

            }
            catch (System.Exception e) { EventCenter.Raise(e.Message, "Exception at GetConfig"); }
            // r holds the code from the last call made, so an earlier failure can be hidden by a
            // later success. Exceptions are reported through EventCenter and do not propagate.
            return r;
        }

        /// <summary>
        /// Any exception stops the filling part-way and is reported through EventCenter, which can
        /// leave combos with fewer items than ShowInitCommUI expects.
        /// </summary>
        private void LoadUI()
        {
            try
            {
                short sp = gIO.supportedProtocol;
                // The protocol list grows with the supported set: -1 or DCON gives one entry, RTU
                // gives two, BOTH gives three. Any other value leaves the list empty, and
                // selecting an index in ShowInitCommUI then throws.
                if(sp==-1 || sp == CIO.UART_PROTOCOL_DCON)
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_DCON]);
                else if(sp==CIO.UART_PROTOCOL_RTU)
                {
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_DCON]);
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_RTU]);
                }
                else if(sp==CIO.UART_PROTOCOL_BOTH)
                {
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_DCON]);
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_RTU]);
                    cboProtocol.Items.Add(Var.protocolStr[CIO.UART_PROTOCOL_BOTH]);
                }

                
                if (SupportDelayTime == false)
                    txtDelayTime.Enabled = false;

                if (SupportParity == false)
                    cboParity.Enabled = false;
                
                // Lists the baud codes from highest to lowest (10 to 3). The index arithmetic used
                // elsewhere depends on this order.
                for (int i = 10; i >= 3; i--)
                    cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());

                // Index 0 and 1 match the value stored in FF bit 6 by ShowInitCommUI and
                // cboChecksum_SelectedIndexChanged.
                cboChecksum.Items.Add(Var.checksumStr[0]);
                cboChecksum.Items.Add(Var.checksumStr[1]);

                // The order of these four entries has to match the parity switches in
                // ShowInitCommUI and UpdateModuleConfig.
                for (int i = 0; i < 4; i++)
                    cboParity.Items.Add(Var.parityS[i] + "-" + Var.parityString[i]);

                // The first test is true for any module that is not remote and has a slot, and
                // also for LC, Z, 20 and ru87K modules. For these the link settings are locked,
                // and modules in a slot get address 0.
                if (!(gIO.isRemote || gIO.slotLocate == -1) || (gIO.module.ID.IndexOf("LC") >= 0 || gIO.module.ID.Substring(0, 1) == "Z" || gIO.module.ID.Substring(0, 2) == "20" || gIO.module.ru87K))
                {
                    cboProtocol.Enabled = false;
                    cboBaudrate.Enabled = false;
                    cboParity.Enabled = false;
                    cboChecksum.Enabled = false;
                    // ShowInitCommUI runs after LoadUI and sets txtAddress from gIO.netAddress
                    // again, so the shown value is the CIO address.
                    if (gIO.slotLocate >= 0) txtAddress.Value = 0;
                    txtAddress.Enabled = false;
                    // A module ID shorter than two characters makes Substring throw, which ends up
                    // in the catch below.
                    if (gIO.module.ID.Substring(0, 2) == "ZT")
                    {
                        ckZTSoftware.Checked = false;				
                        ckZTSoftware.Visible = true;
                    }
                    else
                        ckZTSoftware.Visible = false;
                }
                else if (gIO.isRemote)
                {
                    // Remote modules get all four link combos re-enabled, which lifts the earlier
                    // disabling of cboParity (parity unsupported) and of cboChecksum (RTU). A
                    // local module with no slot that matches neither branch keeps those earlier
                    // settings.
                    cboProtocol.Enabled = true;
                    cboBaudrate.Enabled = true;
                    cboParity.Enabled = true;
                    cboChecksum.Enabled = true;
                    if (gIO.module.ID.Substring(0, 2) == "ZT")
                    {
                        ckZTSoftware.Checked = false;			
                        ckZTSoftware.Visible = true;
                    }
                    else
                        ckZTSoftware.Visible = false;
                }
                
            }
            catch (System.Exception e) { EventCenter.Raise(e.Message, "Load Communication UI failed "); }
        }

        /// <summary>
        /// Callers such as the checksum handler change single FF bits here. The change reaches the
        /// module only on the next UpdateModuleConfig, which repacks ffBit.
        /// </summary>
        public void SetFFBit(int index, byte Val)
        {
            // Indexes 8 and up are ignored, so the spare ninth element is never written here.
            // GetFFBit does no such check.
            if (index < 8) ffBit[index] = Val;
        }

        /// <summary>
        /// An index below 0 or above 8 throws IndexOutOfRangeException from the nine-element array.
        /// </summary>
        public byte GetFFBit(int index)
        {
            return ffBit[index];
        }

        /// <summary>
        /// Selections made here also fire the combo handlers. An exception stops the remaining
        /// selections, so the baseline index fields assigned after that point keep 0.
        /// </summary>
        private void ShowInitCommUI()
        {
            try
            {
                // NumericUpDown throws when the value is outside Minimum..Maximum. For example,
                // netAddress 0 under RTU, where the minimum is 1, throws here and skips every
                // later selection.
                txtAddress.Value = gIO.netAddress;
                if (gIO.isRemote)
                {
                    // The "both" protocol value does not match its combo position, so it is mapped
                    // to index 2 by hand. Other values are taken as the index as they stand.
                    if (gIO.remoteProtocol == CIO.UART_PROTOCOL_BOTH)
                        cboProtocol.SelectedIndex = 2;
                    else
                        cboProtocol.SelectedIndex = gIO.remoteProtocol;
                }
                else
                {
                    if (gIO.useProtocol == CIO.UART_PROTOCOL_BOTH)
                        cboProtocol.SelectedIndex = 2;
                    else
                        cboProtocol.SelectedIndex = gIO.useProtocol;
                }
                // Baseline for the uProtocol test in UpdateModuleConfig.
                protocolIndex = cboProtocol.SelectedIndex;

                // Baud codes 10 down to 3 are listed in that order by LoadUI, so index = 10 -
                // code; e.g. code 10 is index 0 and code 3 is index 7. A code outside 3..10 gives
                // an index the list lacks.
                cboBaudrate.SelectedIndex = 10 - gIO.useBaudrate;
                baudrateIndex = cboBaudrate.SelectedIndex;

                // checksumIndex is taken from bit 6 of FF, so the combo and the change test in
                // UpdateModuleConfig start from what the module (or the file) holds.
                checksumIndex = (gIO.FF & 0x40) >> 6;
                cboChecksum.SelectedIndex = checksumIndex;

                if (gIO.useParity == CIO.PARITY_NONE)
                {
                    // Parity index 0 and 1 both mean no parity; they differ only in stop bits
                    // (index 1 is two stop bits). This has to stay in step with the switch in
                    // UpdateModuleConfig.
                    if (gIO.useStopBit == CIO.STOP_BIT_11)
                        cboParity.SelectedIndex = 0;
                    else
                        cboParity.SelectedIndex = 1;
                }
                else if (gIO.useParity == CIO.PARITY_EVEN)
                {
                    cboParity.SelectedIndex = 2;
                }
                else if (gIO.useParity == CIO.PARITY_ODD)
                {
                    cboParity.SelectedIndex = 3;
                } else {
            				// An unknown parity value falls back to index 0, no parity with one
            				// stop bit.
            				cboParity.SelectedIndex = 0;
            			}
                // Baseline for the parity-change test in UpdateModuleConfig.
                parityIndex = cboParity.SelectedIndex;
            }
            catch (System.Exception e) { EventCenter.Raise(e.Message, "ShowCommunicationUI failed "); }
        }

        /// <summary>
        /// tt is the type code to send. The method returns 0 on success and also after a caught
        /// exception, -1 when oKFlag is set and 13 when the DCON config write fails. On success the
        /// FF cache gets the repacked ffBit bits.
        /// </summary>
        public short UpdateModuleConfig(Byte tt)
        {
            bool oKFlag = false;
            bool uFlag = false;
            bool uCk = false;
            bool uProtocol = false;
            bool uParity = false;
            bool uDebug = false;

            CmdDebug DebugText;
            Byte param = 0;
            Byte protocolBit = 0;

            // The NumericUpDown range (at most 0xFF) keeps this cast to Byte lossless.
            Byte Addr = (Byte)txtAddress.Value;
            // Inverse of the mapping in ShowInitCommUI: index 0 gives code 10 and index 7 gives
            // code 3.
            Byte baudRate = (Byte)(10 - cboBaudrate.SelectedIndex);
            short r = 0;
            short pd = 0;

            #region Getݲ
            // The checksum combo index, 0 or 1, becomes FF bit 6.
            ffBit[6] = (byte)(cboChecksum.SelectedIndex);
            byte Val = 0x00;
            // Same packing as in GetConfig; ffBit[6] is overwritten first so the checksum bit
            // comes from the checksum combo.
            for (int i = 0; i < 8; i++) Val += (Byte)(ffBit[i] << i);
            #endregion

            // The flag names do not follow the field names: a baud change sets uParity and a
            // parity change sets uFlag. Each one counts only as "something changed" in the checks
            // below.
            if (cboBaudrate.SelectedIndex != baudrateIndex) uParity = true;
            if (cboChecksum.SelectedIndex != checksumIndex) uCk = true;
            if (cboParity.SelectedIndex != parityIndex) uFlag = true;
            if (cboProtocol.SelectedIndex != protocolIndex) uProtocol = true;
            
            //to update delay time
            if (SupportDelayTime == true)
            {
                // Text that is empty or not a number is reported, and the other settings are
                // still written.
                try
                {
                    SetDelayTime(Convert.ToInt16(txtDelayTime.Text));
                }
                catch (System.Exception e) { EventCenter.Raise(e.Message, "Exception at SetDelayTime"); }
            }

            // The DI reverse flag is written on every call, changed or not. Its result in pd takes
            // no part in the return value.
            if (gIO.module.hasDIActive == true)
            {
                DebugText = new CmdDebug("SetDIReverseFlag");
                if (ckDIReverse.Checked == true)
                    pd = DIOProtocol.SetDIReverseFlag(gIO, ref DebugText, 0x01);
                else
                    pd = DIOProtocol.SetDIReverseFlag(gIO, ref DebugText, 0x00);
            }

            // With no parity entry selected (index -1) no case matches, and useParity and
            // useStopBit keep their previous values, initially 0 and 1.
            switch (cboParity.SelectedIndex)
            {
                case 0:
                    useParity = CIO.PARITY_NONE;
                    useStopBit = CIO.STOP_BIT_11;
                    break;
                case 1:
                    useParity = CIO.PARITY_NONE;
                    useStopBit = CIO.STOP_BIT_2;
                    break;
                case 2:
                    useParity = CIO.PARITY_EVEN;
                    useStopBit = CIO.STOP_BIT_11;
                    break;
                case 3:
                    useParity = CIO.PARITY_ODD;
                    useStopBit = CIO.STOP_BIT_11;
                    break;
            }

            // A two-stop-bit setting always takes code 1, whatever the parity. Otherwise none is
            // 0, even is 2 and odd is 3.
            if (useStopBit == 2)
                protocolBit = 1;
            else
            {
                // A parity value outside these three cases leaves protocolBit at 0.
                switch (useParity)
                {
                    case CIO.PARITY_NONE: protocolBit = 0x00; break;
                    case CIO.PARITY_ODD: protocolBit = 0x03; break;
                    case CIO.PARITY_EVEN: protocolBit = 0x02; break;
                }
            }

            //0=>DCON 1=>MODBUS_RTU
            if (uProtocol)
            {
                // Combo index 2 (both protocols) goes out as 0x03. Indexes 0 and 1 go out
                // unchanged. param stays 0 when the protocol did not change.
                if (cboProtocol.SelectedIndex == 2)
                    param = 0x03;
                else
                    param = (Byte)cboProtocol.SelectedIndex;
            }

            try
            {
                // Chooses the path from useProtocol, the protocol in use at construction, and not
                // from the protocol combo.
                if (useProtocol == CIO.UART_PROTOCOL_DCON)
                {
                    bool oITS = false;
                    if (gIO.isRemote)
                    {
                        uDebug = true;
                        oITS = true;
                        // For a remote DCON module the config is always written, and the INIT
                        // state is flagged on gIO.
                        gIO.isINIT = oITS;
                    }

                    DebugText = new CmdDebug("SetModuleConfig");
                    // A baud, parity or checksum change is written with ONLY_DATABASE and is not
                    // read back. Otherwise the write goes to EEPROM, and only when FF, type code
                    // or address really differ.
                    if (uFlag || uParity || uCk)
                    {
                        uDebug = true;
                        DebugText.cmdType = CmdDebug.ONLY_DATABASE;
                    }
                    else
                    {
                        DebugText.cmdType = CmdDebug.DATABASE_AND_EEPROM;
                        // Without a link change, a DCON module is written only when FF, type code
                        // or address differ from the cached gIO values. For example, an unchanged
                        // form leaves uDebug false for a local module, and nothing is sent.
                        if ((gIO.FF != Val) || (gIO.TT != tt) || (gIO.netAddress != Addr)) uDebug = true;
                    }

                    if (uDebug)
                    {
                        // The baud byte carries the baud code in bits 0-5 and protocolBit in bits
                        // 6-7; e.g. code 10 with even parity (2) gives 10 + (2 << 6) = 138.
                        r = Protocol.SetModuleConfig(gIO, ref DebugText, Addr, tt, (Byte)(baudRate + (protocolBit << 6)), Val);
                        // Returning here skips the protocol change, the error event and the FF
                        // cache update below.
                        if (r != 0) return 13;
                        if (DebugText.cmdType == CmdDebug.DATABASE_AND_EEPROM)
                        {
                            // The re-read refreshes gIO.TT and gIO.FF from the module, but both
                            // are then set to the values just written.
                            GetConfig(ref useTypeCode,ref useFF);

                            #region OFFLINE
                            if (gIO.isOffline == false)
                            {
                                // Changing the address from 0 to a non-zero value is reported as
                                // an error event, unless a later step clears oKFlag.
                                if (gIO.netAddress == 0 && Addr != 0)
                                {
                                    oKFlag = true;
                                }

                                if (gIO.module.ID.Substring(0, 2) == "ZT")
                                {
                                    if (ckZTSoftware.Checked == true)
                                    {
                                        eepAddress = Addr;
                                        EventCenter.ConfigEvent(CommMsg.infoMessage,
                                            DateTime.Now.ToString() + " :: " + DebugText.cmdName + "Cmd=" + DebugText.cmd + "; Rec=" + DebugText.rec,
                                            "Error Code=" + r.ToString() + " (" + Var.ZTConfigInfo + ")");
                                        oKFlag = false;
                                    }
                                }
                                
                                #region Read back module name
                                string tempStr = String.Empty;
                                // Reading the name back confirms the module still answers after
                                // the write. If that read fails, oKFlag is set.
                                pd = Protocol.GetModuleName(gIO, ref tempStr);
                                if (pd == 0)
                                {
                                    // The module's ID is replaced by the name read back, so the
                                    // later ZT prefix checks use the fresh name.
                                    gIO.module.ID = tempStr;
                                    oKFlag = false;
                                }
                                else
                                {
                                    oKFlag = true;
                                }
                                #endregion
                            }
                            #endregion
                            gIO.TT = tt;
                            gIO.FF = Val;
                        }
                        else
                        {
                            // For a database-only write, a remote module re-reads its config into
                            // the cache. A local one sets oKFlag, so the method raises the error
                            // event and returns -1.
                            if (gIO.isRemote)
                            {
                                GetConfig(ref useTypeCode,ref useFF);
                                gIO.TT = useTypeCode;
                                gIO.FF = useFF;
                            }
                            else
                                oKFlag = true;
                        }
                    }

                    if (uProtocol)
                    {
                        if (gIO.isRemote)
                        {
                            // A remote module only records the new code (0, 1 or 3 for both) on
                            // gIO. No command is sent to it.
                            gIO.remoteProtocol = param;
                        }
                        else
                        {
                            DebugText = new CmdDebug("SetModuleProtocol");
                            DebugText.cmdType = CmdDebug.ONLY_DATABASE;
                            r = Protocol.SetModuleProtocol(gIO, ref DebugText, param);
                            // Both results set oKFlag, so a local protocol change always raises
                            // the error event below.
                            if (r != 0) oKFlag = true;
                            else
                            {
                                oKFlag = true;
                            }
                        }
                    }

                    // The event text is built from the last DebugText and r, which may come from
                    // the config write or the protocol write.
                    if (oKFlag)
                    {
                        EventCenter.ConfigEvent(CommMsg.errorMessage,
                            DateTime.Now.ToString() + " :: " + DebugText.cmdName + "Cmd=" + DebugText.cmd + "; Rec=" + DebugText.rec,
                            "Error Code=" + r.ToString() + " (" + Var.ErrorCodeStr[r] + ")");
                    }
                }
                else
                {
                    #region ModuleType Update Only Available in ASCII Cmd set DCON
                    // Under Modbus each step replaces r, and successes set oKFlag false. Only the
                    // link write below sets it true, so -1 comes back exactly when that write was
                    // attempted.
                    if (SupportTypeCode)
                    {
                        if (tt != gIO.TT)
                        {
                            DebugText = new CmdDebug("SetModuleType");
                            r = Protocol.SetModuleTypeCode(gIO, ref DebugText, tt);
                            if (r == 0)
                            {
                                gIO.TT = tt;
                                oKFlag = false;
                            }
                        }
                    }
                    #endregion

                    #region Update Module Filter and Fast Mode
                    if (gIO.module.aiCh > 0)
                    {
                        // Only bits 7 and 5 are sent; e.g. ffBit[7]=1 and ffBit[5]=0 give 0x80.
                        Byte ffMode = (Byte)((ffBit[7] << 7) + (ffBit[5] << 5));
                        DebugText = new CmdDebug("SetFilterFastMode");
                        r = Protocol.SetModuleFF(gIO, ref DebugText, ffMode);
                        if (r == 0)
                        {
                            oKFlag = false;
                        }
                    }
                    #endregion

                    #region Update Module Modbus-Engineer Mode
                    if (SupportModbusEngineer)
                    {
                        DebugText = new CmdDebug("SetModbusDataFormat");
                        // Reverses the GetConfig mapping: bit 1 set sends format 0, bit 1 clear
                        // sends format 1.
                        if (ffBit[1] == 0x00)
                            r = Protocol.SetModbusDataFormat(gIO, ref DebugText, 0x01);
                        if (ffBit[1] == 0x01)
                            r = Protocol.SetModbusDataFormat(gIO, ref DebugText, 0x00);
                        if (r == 0)
                        {
                            oKFlag = false;
                        }
                    }
                    #endregion

                    #region Update Module Address
                    // The address goes out only when it differs from the CIO address. For a ZT
                    // module with software configuration off, a successful write updates neither
                    // gIO.netAddress nor eepAddress.
                    if (Addr != gIO.netAddress)
                    {
                        DebugText = new CmdDebug("SetModbusAddress");
                        r = Protocol.SetModbusAddress(gIO, ref DebugText, Addr);
                        if (r == 0)
                        {
                            if (gIO.module.ID.Substring(0, 2) == "ZT")
                            {
                                if (ckZTSoftware.Checked == true)
                                {
                                    eepAddress = Addr;
                                    EventCenter.ConfigEvent(CommMsg.infoMessage,
                                        DateTime.Now.ToString() + " :: " + DebugText.cmdName + "Cmd=" + DebugText.cmd + "; Rec=" + DebugText.rec,
                                        "Error Code=" + r.ToString() + " (" + Var.ZTConfigInfo + ")");
                                    oKFlag = false;
                                }
                            }
                            else
                            {
                                gIO.netAddress = Addr;
                                oKFlag = false;
                            }
                        }
                    }
                    #endregion

                    // A checksum-only change does not set uDebug here, so on this path it reaches
                    // only the cached FF value written at the end.
                    if (uFlag || uParity || uProtocol) uDebug = true;

                    if (uDebug)
                    {
                        DebugText = new CmdDebug("SetCommunicationPara");
                        // baudRate is the code from the combo, protocolBit the parity/stop code
                        // and param the protocol code, which stays 0 when the protocol was not
                        // changed.
                        r = Protocol.SetCommunicationPara(gIO, ref DebugText, baudRate, protocolBit, param);
                        if (r != 0)
                        {
                            oKFlag = true;
                        }
                        else
                        {
                            // A successful link change resets the shown address to 0 and logs the
                            // event, and oKFlag makes the method return -1.
                            EventCenter.UpdateAddress(0);
                            EventCenter.ConfigEvent(CommMsg.errorMessage,
                                DateTime.Now.ToString() + " :: " + DebugText.cmdName + "Cmd=" + DebugText.cmd + "; Rec=" + DebugText.rec,
                                "Error Code=" + r.ToString() + " (" + Var.ErrorCodeStr[r] + ")");
                            oKFlag = true;
                        }
                    }
                }

                if (oKFlag)
                {
                    // -1 means the change needs attention, and the FF cache is left as it was. 13
                    // means the DCON write failed.
                    r = -1;
                    return r;
                }

                // The repacking includes any bits changed through SetFFBit since the last read, so
                // gIO.FF matches what the form now shows.
                Val = 0x00;
                for (int i = 0; i < 8; i++) Val += (Byte)(ffBit[i] << i);
                gIO.FF = Val;
                r = 0;
            }
            catch (System.Exception e) { EventCenter.Raise(e.Message, "Exception at UpdateModuleConfig"); r = 0; }
            return r;
        }

        /// <summary>
        /// dipArray needs at least 8 entries for LC504 and 5 for other modules. The return value is
        /// the software-configuration check box state after any forced change.
        /// </summary>
        public bool UpdateZTSoftwareConfig(Byte[] dipArray)
        {
            if (gIO.module.ID == "LC504")
            {
                int val = 0;
                // For LC504 the loop sums bits 4-7 of the DIP array but does not use the total.
                // Switch 1 unlocks the link fields, and switch 0 also unlocks the checksum.
                for (int i = 4; i < 8; i++)
                    val += dipArray[i] << i;

                // Switch 1 on makes the link fields editable. Switch 1 off locks them all,
                // whatever switch 0 says.
                if (dipArray[1] == 1)
                {
                    cboBaudrate.Enabled = true;
                    cboParity.Enabled = true;
                    cboProtocol.Enabled = true;
                    txtAddress.Enabled = true;

                    if (dipArray[0] == 0)
                    {
                        cboChecksum.Enabled = false;
                    }
                    else
                    {
                        cboChecksum.Enabled = true;
                    }
                }
                else
                {
                    txtAddress.Enabled = false;

                    cboBaudrate.Enabled = false;
                    cboParity.Enabled = false;
                    cboProtocol.Enabled = false;
                    cboChecksum.Enabled = false;
                }
            }
            else
            {
                int val = 0;
                // Packs switches 0-4 into a number with bit i from entry i. For example,
                // {0,1,0,0,0} gives 2, so the software check box becomes editable.
                for (int i = 0; i < 5; i++)
                    val += dipArray[i] << i;

                // All of switches 0-4 off forces software configuration on. Otherwise the address
                // swaps between the EEPROM value and the hardware value, loading each one only
                // once per switch.
                if (val == 0)
                {
                    ckZTSoftware.Checked = true;
                    ckZTSoftware.Enabled = false;
                }
                else
                {
                    ckZTSoftware.Enabled = true;
                    if (ckZTSoftware.Checked == true)
                    {
                        hardConfigChanged = false;
                        if (softConfigChanged == false)
                        {
                            softConfigChanged = true;
                            txtAddress.Value = eepAddress;
                        }
                        txtAddress.Enabled = true;
                    }
                    else
                    {
                        softConfigChanged = false;
                        txtAddress.Enabled = false;
                        if (hardConfigChanged == false)
                        {
                            hardConfigChanged = true;
                            txtAddress.Value = useNetAddress;
                        }
                    }
                }
            }
            return ckZTSoftware.Checked;
        }

        /// <summary>
        /// The return value is the write result, not the read-back result. The text box ends up
        /// showing what the module reports.
        /// </summary>
        public short SetDelayTime(Int16 delayT)
        {
            short r;
            CmdDebug DebugText;
            // Returns 0 when delay time is not supported and -1 when offline; otherwise it returns
            // the device result and then shows the value read back.
            if (!SupportDelayTime) return 0;

            r = -1;
            DebugText = new CmdDebug("SetDelayTime");
            if (!OffLineFlag)
            {
                r = Protocol.SetResponseDelayTime(gIO, ref DebugText, delayT);
                GetDelayTime();
            }
            return r;
        }

        /// <summary>
        /// Returns 0 when unsupported and -1 when offline, and in both cases leaves txtDelayTime
        /// unchanged.
        /// </summary>
        private short GetDelayTime()
        {
            Int16 delayT = 0;
            short r;
            CmdDebug DebugText;
            if (!SupportDelayTime) return 0;

            r = -1;
            DebugText = new CmdDebug("GetDelayTime");
            if (!OffLineFlag)
            {
                r = Protocol.GetResponseDelayTime(gIO, ref DebugText, ref delayT);
                txtDelayTime.Text = delayT.ToString();
            }
            return r;
        }

        /// <summary>
        /// Both properties read straight from the shared CIO, so they follow any change made to it
        /// elsewhere.
        /// </summary>
        public Int16 CommunicationInterface
        {
            get { return gIO.useInterface; }
        }

        public Int16 Comport
        {
            get { return gIO.usePort; }
        }
		#region Save UI Language
        /// <summary>
        /// Collects name/caption pairs for labels, check boxes and tab pages. Input controls are
        /// skipped and so are empty captions. The pairs are saved under the module ID as English.
        /// </summary>
        public void SaveUILanguage(Control.ControlCollection parentControls)
        {
            string tagName = string.Empty;
            string Language = string.Empty;

            ArrayList TagArray = new ArrayList();
            ArrayList LanArray = new ArrayList();

            string s = string.Empty;

            try
            {
                // Only direct children and the controls directly on tab pages are visited.
                // Children of other containers, such as group boxes, are not.
                for (int i = 0; i < parentControls.Count; i++)
                {
                    Control TControl = parentControls[i];

                    if (TControl is ComboBox)
                    {
                        continue;
                    }
                    else if (TControl is TextBox)
                    {
                        continue;
                    }
                    // Tab Control
                    else if (TControl is TabControl)
                    {
                        TabControl tabControl1 = (TabControl)TControl;

                        for (int j = 0; j < tabControl1.TabPages.Count; j++)
                        {
                            tagName = tabControl1.TabPages[j].Name;
                            Language = tabControl1.TabPages[j].Text;

                            TagArray.Add(tagName);
                            LanArray.Add(Language);

                            foreach (Control ctrl in tabControl1.TabPages[j].Controls)
                            {
                                if (ctrl is ComboBox) continue;
                                if (ctrl is TextBox) continue;
                                if (ctrl is NumericUpDown) continue;
                                if (ctrl is ListBox) continue;

                                // The control name is the key that LoadUILanguage later uses to
                                // find the control again.
                                tagName = ctrl.Name.ToString();
                                Language = ctrl.Text;
                                // Blank captions are left out, so their controls keep their
                                // designer text when a language is applied.
                                if (Language != "" && Language != null)
                                {
                                    TagArray.Add(tagName);
                                    LanArray.Add(Language);
                                }
                            }
                        }
                    }
                    else if (TControl is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        tagName = TControl.Name.ToString();
                        Language = TControl.Text;

                        if (Language != "" && Language != null)
                        {
                            TagArray.Add(tagName);
                            LanArray.Add(Language);
                        }
                    }
                }
                // Writes both lists in step, so entry i of TagArray names the control whose
                // caption is entry i of LanArray.
                Document.SaveUILanguage(gIO.module.ID, "English", TagArray, LanArray, false);
            }
            catch (System.Exception e) { EventCenter.Raise(e.Message, "Exception at SaveUILanguage"); }
        }
        /// <summary>
        /// The mirror of SaveUILanguage: the texts of Utility.Language for the module ID go on the
        /// same controls, found by name. English is what the designers set, so it loads nothing.
        /// </summary>
        public void LoadUILanguage(Control.ControlCollection parentControls)
        {
            try
            {
                // Any failure while applying the texts is reported through EventCenter and leaves
                // the remaining controls as they were.
                Document.ApplyUILanguage(gIO.module.ID, parentControls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }
		#endregion
        /// <summary>
        /// -1 means no slot, which is how LoadUI and the constructor test it.
        /// </summary>
        public Int16 SlotLocate
        {
            get { return gIO.slotLocate; }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Also fires when ShowInitCommUI selects the checksum. UpdateModuleConfig sets bit 6 again
        /// from the combo, so the bit stays in step either way.
        /// </summary>
        private void cboChecksum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetFFBit(6, (byte)cboChecksum.SelectedIndex);
        }
        #endregion
        
        /// <summary>
        /// The value is a whole number within the control's range, so the decimal's text parses as
        /// Int16.
        /// </summary>
        private void txtAddress_ValueChanged(object sender, EventArgs e)
        {
            // Shows the address in hex, e.g. 26 becomes "[1AH]".
            lbHex.Text = String.Format("[{0:X2}H]", Convert.ToInt16(txtAddress.Value.ToString()));
        }

        /// <summary>
        /// Passes the combo index as it stands, so 2 stands for both protocols. This also fires
        /// while ShowInitCommUI makes its first selection.
        /// </summary>
        private void cboProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            //only set remote module protocol
            if (gIO.isRemote)
                EventCenter.OnProtocolChanged(cboProtocol.SelectedIndex);
        }

        /// <summary>
        /// Wired in InitializeComponent but empty. Baud and parity changes are picked up only when
        /// UpdateModuleConfig compares indexes.
        /// </summary>
        private void cboBaudrate_SelectedIndexChanged(object sender, EventArgs e) { }

        private void cboParity_SelectedIndexChanged(object sender, EventArgs e) { }
    }
}
