using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The counter/frequency channels of a card (I-8084, I-8080, I-8082) in a remote 8K unit or of
    /// a 7084/87084 or 7080/87082 module: per channel the mode and XOR, the value and a clear. The
    /// 7080/87082 also get their alarm, DO and LED panel (i7080Alarm) on an Alarm tab.
    /// </summary>
    public partial class frmRemote8K84 : System.Windows.Forms.Form
    {
        protected CIO gIO;

        bool OfflineFlag = false, activated = false, runFlag = false;
        public string assemName = String.Empty, assemVer = String.Empty;
        // configBit[ch] = the channel's mode, formatBit = the XOR bits of the channels.
        ChCntConfig chConfig = new ChCntConfig();
        i7080Alarm cfAlarm = null;

        private TabControl tab84;
        private TabPage tbCounter, tbEvent, tbAbout;
        private ComboBox[] cboMode;
        private CheckBox[] ckXor;
        private TextBox[] txtCnt;
        private Button[] btnClr;
        private CheckBox ckLogOption;
        private ListBox lstEvent, lstAbout;
        private Button btnSaveEvent, btnClear, btnExit;
        private StatusBar statusBar;

        public frmRemote8K84(CIO io, bool ifOffline)
        {
            // gIO has to be set before InitializeComponent, which sizes every per-channel control
            // array from CFCh.
            gIO = io; OfflineFlag = ifOffline;
            System.Reflection.AssemblyName aN = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = aN.Name; assemVer = aN.Version.ToString();

            // Both handlers stay attached until Closing removes them, and both return early while
            // activated is false.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            InitializeComponent();
            // Runs after InitializeComponent because it inserts into tab84 and disables the mode
            // and XOR controls that InitializeComponent builds.
            ConfigID();
        }

        public string ID
        {
            get { return gIO.module.ID; }
        }

        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }

        public short CFCh
        {
            // Capped at 8 because the XOR bits share the single byte formatBit. The control arrays
            // are sized from this same value, so every loop over CFCh stays inside them.
            get { return (short)Math.Min((int)gIO.module.cfCh, 8); }
        }

        #region Channel access (a slot card of the controller overrides these)
        /// <summary>
        /// These four return 0 on success, and callers treat any other value as a failure.
        /// </summary>
        protected virtual short ReadChannel(short ch, ref int value)
        {
            CmdDebug cmdDebug = new CmdDebug("GetCounter_Freq_CF_" + ch.ToString());
            return CFProtocol.GetCounter_Freq_CF(gIO, ref cmdDebug, ch, (short)ckgetAI.getAI, ref value);
        }

        protected virtual short ClearChannel(short ch)
        {
            CmdDebug cmdDebug = new CmdDebug("Clear_Counter_CF_" + ch.ToString());
            return CFProtocol.ClearCounter_CF(gIO, ref cmdDebug, ch);
        }

        protected virtual short GetChConfig(short ch, ref short mode, ref short xor)
        {
            CmdDebug cmdDebug = new CmdDebug("Get8KConfig_" + ch.ToString());
            return i8KProtocol.Get8KConfig(gIO, ref cmdDebug, ch, ref mode, ref xor);
        }

        protected virtual short SetChConfig(short ch, short mode, short xor)
        {
            CmdDebug cmdDebug = new CmdDebug("Set8KConfig_" + ch.ToString());
            return i8KProtocol.Set8KConfig(gIO, ref cmdDebug, ch, mode, xor);
        }
        #endregion

        #region Value Change Events
        private void Clear_Counter(object sender, EventArgs e)
        {
            // Each Clear button's Tag holds its channel number as text.
            ClearChannel(short.Parse(((Button)sender).Tag.ToString()));
        }

        private void SetChannelMode(object sender, EventArgs e)
        {
            // Setting SelectedIndex from code (GetChannelMode) raises this too; activated keeps
            // those read-backs from being written.
            if (activated == true)
            {
                short ch = short.Parse(((ComboBox)sender).Tag.ToString());
                // Keeps the cached XOR bit of this channel. For example, formatBit 0x04 with ch 2
                // gives 1.
                UpdateChConfig(ch, (short)cboMode[ch].SelectedIndex, (short)((chConfig.formatBit >> ch) & 1));
            }
        }

        private void SetXOR(object sender, EventArgs e)
        {
            if (activated == true)
            {
                short ch = short.Parse(((CheckBox)sender).Tag.ToString());
                // Click fires after Checked has changed, and setting Checked from code never
                // raises it. The cached mode is sent back unchanged.
                UpdateChConfig(ch, chConfig.configBit[ch], (short)(ckXor[ch].Checked ? 1 : 0));
            }
        }

        private void UpdateChConfig(short ch, short m, short x)
        {
            // Reads back only when the write succeeded.
            if (SetChConfig(ch, m, x) == 0)
                GetChannelMode(ch);
        }

        private void GetChannelMode(short ch)
        {
            short mode = 0, xor = 0;
            // The range check keeps an unexpected device mode from making SelectedIndex throw. On
            // failure, the cache and the controls keep their earlier values.
            if (GetChConfig(ch, ref mode, ref xor) == 0 && mode >= 0 && mode < cboMode[ch].Items.Count)
            {
                chConfig.configBit[ch] = (byte)mode;
                // Sets or clears bit ch only. For example, 0x05 with ch 1 and xor 1 gives 0x07,
                // and 0x05 with ch 0 and xor 0 gives 0x04.
                chConfig.formatBit = (byte)(xor == 1 ? chConfig.formatBit | (1 << ch) : chConfig.formatBit & ~(1 << ch));
                cboMode[ch].SelectedIndex = mode;
                ckXor[ch].Checked = (xor == 1);
            }
        }

        private void LoadConfig()
        {
            for (short ch = 0; ch < CFCh; ch++)
                GetChannelMode(ch);
            if (cfAlarm != null)
            {
                // The module's type code: 0x51 (frequency) locks the alarms.
                short tt = 0, ff = 0;
                CmdDebug cmdDebug = new CmdDebug("GetModuleConfig");
                // Channel -1 asks for the module-wide setting. gIO.TT changes only on success;
                // otherwise its previous value is passed on.
                if (i8KProtocol.Get8KConfig(gIO, ref cmdDebug, -1, ref tt, ref ff) == 0)
                    gIO.TT = tt;
                cfAlarm.UpdateTT((byte)gIO.TT);
            }
        }

        private void frmRemote8K84_Load(object sender, EventArgs e)
        {
            try
            {
                LoadVer();
                SaveUILanguage();
                LoadUILanguage();
                LoadConfig();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // isRemote is tested first, so a remote unit always gets the firmware-plus-offline
            // title.
            if (gIO.isRemote == true)
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline == true)
                this.Text = ID + " [Offline Configuration]";
            else if (gIO.module.Firmware == string.Empty)
                this.Text = ID + " Slot[" + gIO.slotLocate.ToString() + "]";
            else this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]";
            tab84.SelectedIndex = 0;
            EventCenter.ActivatedEvent(ID);
        }

        private void frmRemote8K84_Activated(object sender, EventArgs e)
        {
            if (activated == false)
            {
                // RunMonitor does not return until runFlag is cleared, so this handler stays on
                // the stack while the form is open. activated makes later Activated events skip
                // it.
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

        private void frmRemote8K84_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // The monitor loop ends after its current pass. Clearing activated silences the event
            // handlers and the mode and XOR writes.
            runFlag = false;
            activated = false;
            if (cfAlarm != null)
                cfAlarm.Release();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Polls the channels' values (and the 7080 alarm state) until runFlag is cleared, on the
        /// UI thread; DoEvents lets clicks and closing through.
        /// </summary>
        private void RunMonitor()
        {
            int iVal = 0;
            while (runFlag)
            {
                // runFlag is checked per channel so that closing stops the reads mid-pass.
                for (short ch = 0; ch < CFCh && runFlag; ch++)
                {
                    if (ReadChannel(ch, ref iVal) == 0)
                        txtCnt[ch].Text = iVal.ToString("D10");
                    System.Threading.Thread.Sleep(2);
                }
                if (cfAlarm != null && runFlag)
                    cfAlarm.GetAlarmStatus();
                // This pump is the only point where Exit or Closing can run and clear runFlag.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        #region Programming Methods
        private void ConfigID()
        {
            // Any ID containing "7080" qualifies, while "87082" must match exactly.
            if (ID.IndexOf("7080") >= 0 || ID == "87082")
            {
                cfAlarm = new i7080Alarm(gIO, OfflineFlag);
                TabPage tbAlarm = new TabPage("Alarm");
                tbAlarm.Name = "tbAlarm";
                tbAlarm.Controls.Add(cfAlarm);
                // Index 1 places Alarm right after the counter tab. The sizes that follow replace
                // those set in InitializeComponent so the alarm panel fits.
                tab84.TabPages.Insert(1, tbAlarm);
                tab84.Size = new Size(cfAlarm.Width + 12, cfAlarm.Height + 32);
                ClientSize = new Size(tab84.Width + 8, tab84.Bottom + 60);
            }
            // Mode and XOR are the cards' settings ($AA8Ci/$AA7CiRrr), which a 7080/87082 rejects.
            if (cfAlarm != null)
                for (int ch = 0; ch < cboMode.Length; ch++)
                    cboMode[ch].Enabled = ckXor[ch].Enabled = false;
            // The Event Log tab is shown only in debug mode. OnConfigEvent still fills lstEvent
            // when the tab is hidden.
            if (gIO.ifDebug == 0)
                tab84.TabPages.Remove(tbEvent);
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated == true)
                MessageBox.Show(exceptionSource, msg);
        }

        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated == true)
            {
                // Grades 0 and 4 reach the list only with "Log All Commands" checked. Grade 2 also
                // stops the monitor and closes the form, and unknown grades are ignored.
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked == true)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked == true) lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 6:
                        MessageBox.Show(Var.ZTConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                Application.DoEvents();
            }
        }

        private void SaveUILanguage()
        {
            try
            {
                // Runs before LoadUILanguage, so it records the texts as InitializeComponent set
                // them.
                Document.SaveUILanguage(ID, Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        private void LoadUILanguage()
        {
            try
            {
                Document.ApplyUILanguage(ID, Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
            if (cfAlarm != null)
                lstAbout.Items.Add(cfAlarm.assemName + ".dll Version :" + cfAlarm.assemVer);
        }

        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                statusBar.Text = "Save Event Log OK";
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }
        #endregion

        /// <summary>
        /// The position of each entry in modes is the mode value written to and read from the
        /// device, so their order matters. The tab height leaves room for at least 7 rows of 25
        /// pixels.
        /// </summary>
        private void InitializeComponent()
        {
            string[] modes = { "Up Counter", "Frequency", "Pulse/Dir", "Up/Down" };
            int n = CFCh;
            tab84 = new TabControl();
            tbCounter = new TabPage();
            tbEvent = new TabPage();
            tbAbout = new TabPage();
            ckLogOption = new CheckBox();
            lstEvent = new ListBox();
            btnSaveEvent = new Button();
            btnClear = new Button();
            lstAbout = new ListBox();
            statusBar = new StatusBar();
            btnExit = new Button();
            cboMode = new ComboBox[n];
            ckXor = new CheckBox[n];
            txtCnt = new TextBox[n];
            btnClr = new Button[n];
            SuspendLayout();

            tab84.Controls.Add(tbCounter);
            tab84.Controls.Add(tbEvent);
            tab84.Controls.Add(tbAbout);
            tab84.Location = new Point(3, 8);
            tab84.Name = "tab84";
            tab84.Size = new Size(548, 60 + 25 * Math.Max(n, 7));

            tbCounter.Name = "tbCounter";
            tbCounter.Text = "Counter/Frequency";
            string[] heads = { "Mode", "XOR", "Value", "" };
            int[] cols = { 66, 177, 247, 373 };
            for (int i = 0; i < 3; i++)
            {
                Label lb = new Label();
                lb.Name = "lbHead" + i.ToString();
                lb.Text = heads[i];
                lb.Location = new Point(cols[i], 8);
                lb.Size = new Size(60, 16);
                tbCounter.Controls.Add(lb);
            }
            for (int ch = 0; ch < n; ch++)
            {
                int y = 30 + 25 * ch;
                Label lb = new Label();
                lb.Name = "lbCh" + ch.ToString();
                lb.Text = "CH:" + ch.ToString();
                lb.Location = new Point(16, y + 2);
                lb.Size = new Size(45, 18);
                cboMode[ch] = new ComboBox();
                cboMode[ch].Name = "cboMode" + ch.ToString();
                cboMode[ch].DropDownStyle = ComboBoxStyle.DropDownList;
                cboMode[ch].Items.AddRange(modes);
                cboMode[ch].Location = new Point(cols[0], y);
                cboMode[ch].Size = new Size(100, 21);
                cboMode[ch].Tag = ch.ToString();
                cboMode[ch].SelectedIndexChanged += new EventHandler(SetChannelMode);
                ckXor[ch] = new CheckBox();
                ckXor[ch].Name = "ckXor" + ch.ToString();
                ckXor[ch].Location = new Point(cols[1], y);
                ckXor[ch].Size = new Size(24, 22);
                ckXor[ch].Tag = ch.ToString();
                ckXor[ch].Click += new EventHandler(SetXOR);
                txtCnt[ch] = new TextBox();
                txtCnt[ch].Name = "txtCnt" + ch.ToString();
                txtCnt[ch].Location = new Point(cols[2], y);
                txtCnt[ch].Size = new Size(104, 23);
                txtCnt[ch].ReadOnly = true;
                btnClr[ch] = new Button();
                btnClr[ch].Name = "btnClr" + ch.ToString();
                btnClr[ch].Text = "Clear";
                btnClr[ch].Location = new Point(cols[3], y);
                btnClr[ch].Size = new Size(60, 22);
                btnClr[ch].Tag = ch.ToString();
                btnClr[ch].Click += new EventHandler(Clear_Counter);
                tbCounter.Controls.AddRange(new Control[] { lb, cboMode[ch], ckXor[ch], txtCnt[ch], btnClr[ch] });
            }

            tbEvent.Name = "tbEvent";
            tbEvent.Text = "Event Log";
            lstEvent.Name = "lstEvent";
            lstEvent.Location = new Point(3, 3);
            lstEvent.Size = new Size(534, 178);
            btnSaveEvent.Name = "btnSaveEvent";
            btnSaveEvent.Text = "Save to path\\log_report\\";
            btnSaveEvent.Location = new Point(3, 187);
            btnSaveEvent.Size = new Size(177, 23);
            btnSaveEvent.Click += new EventHandler(btnSaveEvent_Click);
            btnClear.Name = "btnClear";
            btnClear.Text = "Clear";
            btnClear.Location = new Point(198, 186);
            btnClear.Size = new Size(102, 23);
            btnClear.Click += new EventHandler(btnClear_Click);
            ckLogOption.Name = "ckLogOption";
            ckLogOption.Text = "Log All Commands";
            ckLogOption.Location = new Point(315, 189);
            ckLogOption.Size = new Size(147, 15);
            tbEvent.Controls.AddRange(new Control[] { ckLogOption, lstEvent, btnSaveEvent, btnClear });

            tbAbout.Name = "tbAbout";
            tbAbout.Text = "About";
            lstAbout.Name = "lstAbout";
            lstAbout.Location = new Point(0, 3);
            lstAbout.Size = new Size(535, 178);
            tbAbout.Controls.Add(lstAbout);

            btnExit.Name = "btnExit";
            btnExit.Text = "Exit";
            btnExit.Location = new Point(10, tab84.Bottom + 6);
            btnExit.Size = new Size(74, 24);
            btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExit.Click += new EventHandler(btnExit_Click);
            statusBar.Name = "statusBar";

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(556, tab84.Bottom + 60);
            Controls.Add(tab84);
            Controls.Add(statusBar);
            Controls.Add(btnExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRemote8K84";
            Text = "frmRemote8K84";
            Load += new EventHandler(frmRemote8K84_Load);
            Activated += new EventHandler(frmRemote8K84_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(frmRemote8K84_Closing);
            ResumeLayout(false);
        }
    }
}
