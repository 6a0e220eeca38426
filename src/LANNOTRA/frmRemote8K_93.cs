/*
 * Shows a form for a three-channel encoder module: it displays each channel's counter and Z index
 * status, and it reads and writes each channel's mode and XOR setting. On Load it records the
 * designer texts for UI language files and reads each channel's configuration into the combo boxes
 * and check boxes. The first Activated event sets activated and runFlag, then starts RunMonitor, a
 * polling loop on the UI thread that pumps messages with DoEvents. The loop stops when runFlag is
 * cleared by Exit, Closing, a config event of grade 2 or an exception. Every write to the device
 * is followed by a read-back, so the controls and the chMode and chXor caches show the device's
 * state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frmRemote8K_93 : System.Windows.Forms.Form
    {	
        private CIO gIO;

        /// <summary>
        /// runFlag keeps RunMonitor looping. activated gates the change handlers and the shared
        /// event handlers, and it makes sure the monitor loop is started only once.
        /// </summary>
        bool OfflineFlag = false, frmActivated = false, activated = false, runFlag = false;
        public string assemName = String.Empty, assemVer = String.Empty;
        /// <summary>
        /// Last mode and XOR value read from the device for channels 0 to 2. A write that changes
        /// one setting sends the cached value of the other one unchanged.
        /// </summary>
        short[] chMode = new short[3];
        short[] chXor = new short[3];

        private System.Windows.Forms.TabControl tab84;

        private System.Windows.Forms.TabPage tbEncoder;
        private System.Windows.Forms.Label lbOvflw;
        private System.Windows.Forms.TextBox txtOv2;
        private System.Windows.Forms.TextBox txtOv1;
        private System.Windows.Forms.TextBox txtOv0;
        private System.Windows.Forms.Label lbCFVal;
        private System.Windows.Forms.TextBox txtCnt2;
        private System.Windows.Forms.TextBox txtCnt1;
        private System.Windows.Forms.TextBox txtCnt0;
        private System.Windows.Forms.Button btnClr2;
        private System.Windows.Forms.Button btnClr1;
        private System.Windows.Forms.Button btnClr0;
        private System.Windows.Forms.ComboBox cboMode2;
        private System.Windows.Forms.ComboBox cboMode1;
        private System.Windows.Forms.ComboBox cboMode0;
        private System.Windows.Forms.Label lbChMode;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox ckXor2;
        private System.Windows.Forms.CheckBox ckXor1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckXor0;
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The EventCenter handlers are attached before the controls exist, but both handlers do
		/// nothing until activated is set, which happens after InitializeComponent has run.
		/// </summary>
		public frmRemote8K_93(CIO io, bool ifOffline)
		{
            gIO = io; OfflineFlag = ifOffline;
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName aN = assem.GetName();
            assemName = aN.Name; assemVer = aN.Version.ToString();

            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ConfigID();
		}

        #region Value Change Events
        //*** Clear counter of input channels ***
        private void Clear_Counter(object sender, System.EventArgs e)
        {
            // The button Tag holds the channel number ("0", "1" or "2"), so all three Clear
            // buttons share this handler.
            short ch = short.Parse(((Button)sender).Tag.ToString()); 
            CmdDebug cmdDebug = new CmdDebug("Clear_Counter_CF_" + ch.ToString());

            short bRet = -1;
            // The result is not checked, and the counter box is left as it is. The cleared value
            // appears on the next RunMonitor pass.
            bRet = CFProtocol.ClearCounter_CF(gIO, ref cmdDebug, ch);
        }

        //*** Set Channel Mode ***
        private void SetChannelMode(object sender, System.EventArgs e)
        {
            short ch, cbIndex;
            ComboBox[] cboMode = { cboMode0, cboMode1, cboMode2 };

            // During Load, LoadConfig sets SelectedIndex before activated is true. That raises
            // SelectedIndexChanged, and without this guard the value just read would be written
            // straight back to the device.
            if (activated == true)
            {
                ch = short.Parse(((ComboBox)sender).Tag.ToString());
                cbIndex = (short)cboMode[ch].SelectedIndex;
                // Sends the new mode together with the cached XOR value, so the XOR setting on the
                // device stays as it was.
                UpdateChConfig(ch, cbIndex, chXor[ch]);
            }
        }

        /// <summary>
        /// Writes mode m and XOR x for one channel. Only on a zero (success) return does it read
        /// the channel back, which refreshes the caches and controls. On failure the controls keep
        /// the user's choice even though the device was not changed.
        /// </summary>
        private void UpdateChConfig(int ch, short m, short x)
        {
            short bRet = -1;

            CmdDebug cmdDebug = new CmdDebug("Set8KConfig_" + ch.ToString());

            bRet = i8KProtocol.Set8KConfig(gIO, ref cmdDebug, (short)ch, m, x);

            if (bRet == 0)
            {
                GetChannelMode(ch);
            }
        }
        //XOR
        private void SetXOR(object sender, System.EventArgs e)
        {
            CheckBox[] chkXor = { ckXor0, ckXor1, ckXor2 };
            short ch;

            if (activated == true)
            {
                ch = short.Parse(((CheckBox)sender).Tag.ToString());
                // The Click handler runs after the box has toggled, so Checked is already the new
                // state. It is sent as 1 or 0 together with the cached mode.
                if (chkXor[ch].Checked == true)
                    UpdateChConfig(ch, chMode[ch], 1);
                else
                    UpdateChConfig(ch, chMode[ch], 0);
            }
        }

        /// <summary>
        /// Activated fires each time the form regains focus, and also during the DoEvents calls
        /// inside RunMonitor. The activated flag stops a second monitor loop from nesting inside
        /// the first. Because RunMonitor runs until runFlag is cleared, this handler does not
        /// return while monitoring.
        /// </summary>
        private void frmRemote8K_93_Activated(object sender, System.EventArgs e)
        {
            if (activated == false)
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
        //Load version info, UI language and channel config
        private void frmRemote8K_93_Load(object sender, System.EventArgs e)
        {
            try
            {
                // SaveUILanguage runs before LoadUILanguage, so the texts it records are the
                // designer texts, captured before any loaded language replaces them.
                LoadVer();
                SaveUILanguage();
                LoadUILanguage();
                LoadConfig(gIO);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // Chooses the title from the connection state. In remote mode the title shows the
            // firmware and the offline tag, in local offline mode only the tag, and otherwise only
            // the firmware. For example, Firmware 258 is shown as "0102".
            if (gIO.isRemote == true)
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline == true && gIO.isRemote == false)
                this.Text = ID + " [Offline Configuration]";
            else this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]"; 
            
            tab84.SelectedIndex = 0;
            EventCenter.ActivatedEvent(ID);
        }

        /// <summary>
        /// Reads all three channels in turn. A channel whose read fails keeps its designer
        /// defaults: no mode selected and XOR unchecked.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            bool bRet = false;
            gIO = io;
            short mode, xor;
            mode = 0; xor = 0;

            for (int ch = 0; ch < 3; ch++)
            {
                GetChannelMode(ch);
            }
        }

        /// <summary>
        /// Reads one channel's mode and XOR flag from the device. On a zero return it updates the
        /// caches and controls. Mode is used directly as the combo index, so it must be 0 to 3 to
        /// match the four items, and any XOR value other than 1 unchecks the box.
        /// </summary>
        private void GetChannelMode(int ch)
        {
            short bRet = -1;
            short mode = 0, xor = 0;
            ComboBox[] cboMode = { cboMode0, cboMode1, cboMode2 };
            CheckBox[] chkXor = { ckXor0, ckXor1, ckXor2 };

            CmdDebug cmdDebug = new CmdDebug("Get8KConfig");

            bRet = i8KProtocol.Get8KConfig(gIO, ref cmdDebug, (short)ch, ref mode, ref xor);
            if (bRet == 0)
            {
                chMode[ch] = mode;
                chXor[ch] = xor;
                // After activation this assignment can raise SelectedIndexChanged, which calls
                // SetChannelMode with the value just read. Assigning the same index raises no
                // event.
                cboMode[ch].SelectedIndex = mode;
                if (xor == 1)
                    chkXor[ch].Checked = true;
                else chkXor[ch].Checked = false;
            }
        }

        //Exit it 
        private void frmRemote8K_93_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method. Without this the shared events would keep calling into the closed form.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Clearing runFlag ends the RunMonitor loop at its next check.
            runFlag = false;
            activated = false;
        }
        #endregion

        /// <summary>
        /// Polls each channel in turn, from 0 to 2, until runFlag is false. For every channel whose
        /// counter read succeeds, it shows the value and then reads and shows that channel's Z
        /// index. Each full pass ends with one DoEvents call, which is the only point where clicks,
        /// Closing and other events can run and clear runFlag.
        /// </summary>
        private void RunMonitor()
        {
            int step = 0;
            float fVal = 0f; 
            short bRet, addr, value;
            TextBox[] txtCnt = { txtCnt0, txtCnt1, txtCnt2 };
            TextBox[] txtOv = { txtOv0, txtOv1, txtOv2 };

            int iVal = 0;
            ushort ctrStopMode = 0, limit = 0, freq = 0;
            short zIndex = 0;

            while (runFlag)
            {
                try
                {
                    for (addr = 0; addr < 3; addr++)
                    {
                        CmdDebug cmdDebug = new CmdDebug("GetCounter_Freq_CF_" + addr.ToString());
                        bRet = CFProtocol.GetCounter_Freq_CF(gIO, ref cmdDebug, addr, (short)ckgetAI.getAI, ref iVal);

                        if (bRet == 0)
                        {
                            // "D10" pads the count to ten digits, so 1234 is shown as
                            // "0000001234".
                            txtCnt[addr].Text = iVal.ToString("D10");
                            // A 2 ms pause before the Z index request. The whole loop runs on the
                            // UI thread, so this also blocks the form.
                            System.Threading.Thread.Sleep(2);

                            cmdDebug = new CmdDebug("Get93ZIndex_" + addr.ToString());
                            // The return value is not checked. If the read fails, zIndex keeps its
                            // previous value (0 at the start), and that value is shown.
                            CFProtocol.Get93ZIndex(gIO, ref cmdDebug, addr, ref zIndex);
                            txtOv[addr].Text = zIndex.ToString();
                            // A value of 1 marks the channel in red with white text. Any other
                            // value restores the normal colours.
                            if (zIndex == 1)
                            {
                                txtOv[addr].BackColor = Color.Red;
                                txtOv[addr].ForeColor = Color.White;
                            }
                            else
                            {
                                txtOv[addr].BackColor = Color.White;
                                txtOv[addr].ForeColor = Color.Black;
                            }
                        }
                    }

                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Exception happened at Step " + step.ToString());
                    runFlag = false;
                }
            }
        }

        #region Programming Methods
        private void ConfigID()
        {

        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated == true)
            {
                MessageBox.Show(exceptionSource, msg );
            }
        }

        /// <summary>
        /// Handles shared config events only while the form is active. Grades 0 and 4 go to the
        /// status bar and are logged only if "Log All Commands" is checked. Grades 1, 3, 5 and 6
        /// show a message box and are always logged. Grade 2 stops monitoring and closes the form.
        /// Any other grade is ignored.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated == true)
            {
                switch (grade)
                {
                    case 0://EventCenter.EVT_INFO
                    case 4://EventCenter.EVT_CMD
                        if (ckLogOption.Checked == true)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1://EventCenter.EVT_HIT
                        System.Windows.Forms.MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2://EventCenter.EVT_CONFIG
                        if (ckLogOption.Checked == true) lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        // Close raises Closing, which clears activated and detaches this handler
                        // from the event.
                        this.Close();
                        break;
                    case 3://EventCenter.EVT_FORMLOAD
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5://EventCenter.EVT_OFFLINE_CONFIRM
                        System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 6://EventCenter.EVT_ZTNET_CONFIRM
                        System.Windows.Forms.MessageBox.Show(Var.ZTConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Builds two parallel lists of control names and their texts, then saves them for this
        /// module ID under "English". It looks only at top-level controls and at the direct
        /// children of each tab page. Combo boxes, text boxes and list boxes are skipped, and so
        /// are controls with empty text, such as the XOR check boxes. Tab page captions are always
        /// recorded. For example, btnExit adds the pair ("btnExit", "Exit").
        /// </summary>
        private void SaveUILanguage()
        {
            string id = string.Empty, value = string.Empty;
            ArrayList id2sArrayList = new ArrayList();
            ArrayList id2vArrayList = new ArrayList();
            String value1 = String.Empty;

            try
            {

                foreach (Control ctl in Controls)
                {
                    if (ctl is ComboBox)
                    {
                        continue;
                    }

                    if (ctl is TextBox)//txt box
                    {
                        continue;
                    }
                    else if (ctl is TabControl)//tab control
                    {
                        TabControl temp = (TabControl)ctl;
                        for (int i = 0; i < temp.TabPages.Count; i++)
                        {
                            id = temp.TabPages[i].Name;
                            value = temp.TabPages[i].Text;
                            id2sArrayList.Add(id);
                            id2vArrayList.Add(value);//save language
                            foreach (Control ctl2 in temp.TabPages[i].Controls)
                            {
                                if (ctl2 is ComboBox)
                                {
                                    continue;
                                }

                                if (ctl2 is TextBox)//txt box
                                {
                                    continue;
                                }
                                if (ctl2 is ListBox)
                                {
                                    continue;
                                }
                                id = ctl2.Name.ToString();
                                value = ctl2.Text;
                                if ((value != "" && value != null))
                                {
                                    id2sArrayList.Add(id);
                                    id2vArrayList.Add(value);//save language
                                }
                            }
                        }
                    }
                    else if (ctl is ListBox)//list box
                    {
                        continue;
                    }
                    else
                    {
                        id = ctl.Name.ToString();
                        value = ctl.Text;
                        if ((value != "" && value != null))
                        {
                            id2sArrayList.Add(id);
                            id2vArrayList.Add(value);//save language
                        }
                    }
                }
                Document.SaveUILanguage(ID, "English", id2sArrayList, id2vArrayList, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }
        //Exit it
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // runFlag is cleared before Close so that the monitor loop, which is running outside
            // this handler, leaves its while loop once Close returns.
            runFlag = false;
            this.Close();
        }
        #endregion

        //ID & Firmware
        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }
        public short DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }
        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        public int Firmware
        {
            get
            {
                // The module's raw firmware value is converted by Utility.ToFirmware. The form
                // title shows the result as four hex digits.
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        //Save to about page message about assembly version
        private void LoadVer()
        {
            // Adds one line for each of three assemblies: this one, the IOModule one and the
            // Utility one.
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
        }

        public short CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }

        //Save Message
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            // Writes the list entries one by one, in list order. If an entry fails, the entries
            // before it stay written, and the status text is not updated.
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
                statusBar.Text = "Save Event Log OK";
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }
        //Clean Message
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Clears only the on-screen list. Entries already saved by btnSaveEvent_Click are not
            // affected.
            lstEvent.Items.Clear();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal releases the components container. The base class always
            // completes the dispose.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemote8K_93));
            tab84 = new System.Windows.Forms.TabControl();
            tbEncoder = new System.Windows.Forms.TabPage();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            ckXor2 = new System.Windows.Forms.CheckBox();
            ckXor1 = new System.Windows.Forms.CheckBox();
            label7 = new System.Windows.Forms.Label();
            ckXor0 = new System.Windows.Forms.CheckBox();
            lbOvflw = new System.Windows.Forms.Label();
            txtOv2 = new System.Windows.Forms.TextBox();
            txtOv1 = new System.Windows.Forms.TextBox();
            txtOv0 = new System.Windows.Forms.TextBox();
            lbCFVal = new System.Windows.Forms.Label();
            txtCnt2 = new System.Windows.Forms.TextBox();
            txtCnt1 = new System.Windows.Forms.TextBox();
            txtCnt0 = new System.Windows.Forms.TextBox();
            btnClr2 = new System.Windows.Forms.Button();
            btnClr1 = new System.Windows.Forms.Button();
            btnClr0 = new System.Windows.Forms.Button();
            cboMode2 = new System.Windows.Forms.ComboBox();
            cboMode1 = new System.Windows.Forms.ComboBox();
            cboMode0 = new System.Windows.Forms.ComboBox();
            lbChMode = new System.Windows.Forms.Label();
            tbEvent = new System.Windows.Forms.TabPage();
            ckLogOption = new System.Windows.Forms.CheckBox();
            lstEvent = new System.Windows.Forms.ListBox();
            btnSaveEvent = new System.Windows.Forms.Button();
            btnClear = new System.Windows.Forms.Button();
            tbAbout = new System.Windows.Forms.TabPage();
            lstAbout = new System.Windows.Forms.ListBox();
            statusBar = new System.Windows.Forms.StatusBar();
            btnExit = new System.Windows.Forms.Button();
            tab84.SuspendLayout();
            tbEncoder.SuspendLayout();
            tbEvent.SuspendLayout();
            tbAbout.SuspendLayout();
            SuspendLayout();
            // 
            // tab84
            // 
            tab84.Controls.Add(tbEncoder);
            tab84.Controls.Add(tbEvent);
            tab84.Controls.Add(tbAbout);
            tab84.Location = new System.Drawing.Point(3, 8);
            tab84.Name = "tab84";
            tab84.SelectedIndex = 0;
            tab84.Size = new System.Drawing.Size(548, 246);
            tab84.TabIndex = 62;
            // 
            // tbEncoder
            // 
            tbEncoder.Controls.Add(label13);
            tbEncoder.Controls.Add(label14);
            tbEncoder.Controls.Add(label15);
            tbEncoder.Controls.Add(ckXor2);
            tbEncoder.Controls.Add(ckXor1);
            tbEncoder.Controls.Add(label7);
            tbEncoder.Controls.Add(ckXor0);
            tbEncoder.Controls.Add(lbOvflw);
            tbEncoder.Controls.Add(txtOv2);
            tbEncoder.Controls.Add(txtOv1);
            tbEncoder.Controls.Add(txtOv0);
            tbEncoder.Controls.Add(lbCFVal);
            tbEncoder.Controls.Add(txtCnt2);
            tbEncoder.Controls.Add(txtCnt1);
            tbEncoder.Controls.Add(txtCnt0);
            tbEncoder.Controls.Add(btnClr2);
            tbEncoder.Controls.Add(btnClr1);
            tbEncoder.Controls.Add(btnClr0);
            tbEncoder.Controls.Add(cboMode2);
            tbEncoder.Controls.Add(cboMode1);
            tbEncoder.Controls.Add(cboMode0);
            tbEncoder.Controls.Add(lbChMode);
            tbEncoder.Location = new System.Drawing.Point(4, 25);
            tbEncoder.Name = "tbEncoder";
            tbEncoder.Size = new System.Drawing.Size(540, 238);
            tbEncoder.Text = "Encoder Value";
            // 
            // label13
            // 
            label13.Location = new System.Drawing.Point(16, 94);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(35, 18);
            label13.Text = "CH:2";
            // 
            // label14
            // 
            label14.Location = new System.Drawing.Point(16, 69);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(35, 18);
            label14.Text = "CH:1";
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point(16, 43);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(35, 18);
            label15.Text = "CH:0";
            // 
            // ckXor2
            // 
            ckXor2.Location = new System.Drawing.Point(177, 99);
            ckXor2.Name = "ckXor2";
            ckXor2.Size = new System.Drawing.Size(24, 22);
            ckXor2.TabIndex = 842;
            ckXor2.Tag = "2";
            ckXor2.Click += new System.EventHandler(SetXOR);
            // 
            // ckXor1
            // 
            ckXor1.Location = new System.Drawing.Point(177, 76);
            ckXor1.Name = "ckXor1";
            ckXor1.Size = new System.Drawing.Size(24, 22);
            ckXor1.TabIndex = 841;
            ckXor1.Tag = "1";
            ckXor1.Click += new System.EventHandler(SetXOR);
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            label7.Location = new System.Drawing.Point(177, 26);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(34, 14);
            label7.Text = "XOR";
            // 
            // ckXor0
            // 
            ckXor0.Location = new System.Drawing.Point(177, 48);
            ckXor0.Name = "ckXor0";
            ckXor0.Size = new System.Drawing.Size(24, 22);
            ckXor0.TabIndex = 840;
            ckXor0.Tag = "0";
            ckXor0.Click += new System.EventHandler(SetXOR);
            // 
            // lbOvflw
            // 
            lbOvflw.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            lbOvflw.Location = new System.Drawing.Point(454, 25);
            lbOvflw.Name = "lbOvflw";
            lbOvflw.Size = new System.Drawing.Size(89, 16);
            lbOvflw.Text = "Z Index Status";
            // 
            // txtOv2
            // 
            txtOv2.Location = new System.Drawing.Point(467, 92);
            txtOv2.Name = "txtOv2";
            txtOv2.Size = new System.Drawing.Size(62, 23);
            txtOv2.TabIndex = 829;
            // 
            // txtOv1
            // 
            txtOv1.Location = new System.Drawing.Point(467, 67);
            txtOv1.Name = "txtOv1";
            txtOv1.Size = new System.Drawing.Size(62, 23);
            txtOv1.TabIndex = 828;
            // 
            // txtOv0
            // 
            txtOv0.Location = new System.Drawing.Point(467, 42);
            txtOv0.Name = "txtOv0";
            txtOv0.Size = new System.Drawing.Size(62, 23);
            txtOv0.TabIndex = 827;
            txtOv0.Tag = "0";
            // 
            // lbCFVal
            // 
            lbCFVal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            lbCFVal.Location = new System.Drawing.Point(252, 24);
            lbCFVal.Name = "lbCFVal";
            lbCFVal.Size = new System.Drawing.Size(78, 16);
            lbCFVal.Text = "Encoder Value";
            // 
            // txtCnt2
            // 
            txtCnt2.Location = new System.Drawing.Point(247, 93);
            txtCnt2.Name = "txtCnt2";
            txtCnt2.Size = new System.Drawing.Size(104, 23);
            txtCnt2.TabIndex = 749;
            // 
            // txtCnt1
            // 
            txtCnt1.Location = new System.Drawing.Point(247, 68);
            txtCnt1.Name = "txtCnt1";
            txtCnt1.Size = new System.Drawing.Size(104, 23);
            txtCnt1.TabIndex = 748;
            // 
            // txtCnt0
            // 
            txtCnt0.Location = new System.Drawing.Point(247, 43);
            txtCnt0.Name = "txtCnt0";
            txtCnt0.Size = new System.Drawing.Size(104, 23);
            txtCnt0.TabIndex = 747;
            txtCnt0.Tag = "0";
            // 
            // btnClr2
            // 
            btnClr2.Location = new System.Drawing.Point(373, 97);
            btnClr2.Name = "btnClr2";
            btnClr2.Size = new System.Drawing.Size(50, 20);
            btnClr2.TabIndex = 741;
            btnClr2.Tag = "2";
            btnClr2.Text = "Clear ";
            btnClr2.Click += new System.EventHandler(Clear_Counter);
            // 
            // btnClr1
            // 
            btnClr1.Location = new System.Drawing.Point(373, 73);
            btnClr1.Name = "btnClr1";
            btnClr1.Size = new System.Drawing.Size(50, 20);
            btnClr1.TabIndex = 740;
            btnClr1.Tag = "1";
            btnClr1.Text = "Clear ";
            btnClr1.Click += new System.EventHandler(Clear_Counter);
            // 
            // btnClr0
            // 
            btnClr0.Location = new System.Drawing.Point(373, 47);
            btnClr0.Name = "btnClr0";
            btnClr0.Size = new System.Drawing.Size(50, 20);
            btnClr0.TabIndex = 739;
            btnClr0.Tag = "0";
            btnClr0.Text = "Clear ";
            btnClr0.Click += new System.EventHandler(Clear_Counter);
            // 
            // cboMode2
            // 
            cboMode2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            cboMode2.Items.Add("Stop");
            cboMode2.Items.Add("CW/CCW");
            cboMode2.Items.Add("Pulse/Dir");
            cboMode2.Items.Add("A/B Phase");
            cboMode2.Location = new System.Drawing.Point(66, 95);
            cboMode2.Name = "cboMode2";
            cboMode2.Size = new System.Drawing.Size(80, 19);
            cboMode2.TabIndex = 716;
            cboMode2.Tag = "2";
            cboMode2.SelectedIndexChanged += new System.EventHandler(SetChannelMode);
            // 
            // cboMode1
            // 
            cboMode1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            cboMode1.Items.Add("Stop");
            cboMode1.Items.Add("CW/CCW");
            cboMode1.Items.Add("Pulse/Dir");
            cboMode1.Items.Add("A/B Phase");
            cboMode1.Location = new System.Drawing.Point(66, 71);
            cboMode1.Name = "cboMode1";
            cboMode1.Size = new System.Drawing.Size(80, 19);
            cboMode1.TabIndex = 715;
            cboMode1.Tag = "1";
            cboMode1.SelectedIndexChanged += new System.EventHandler(SetChannelMode);
            // 
            // cboMode0
            // 
            cboMode0.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            cboMode0.Items.Add("Stop");
            cboMode0.Items.Add("CW/CCW");
            cboMode0.Items.Add("Pulse/Dir");
            cboMode0.Items.Add("A/B Phase");
            cboMode0.Location = new System.Drawing.Point(66, 45);
            cboMode0.Name = "cboMode0";
            cboMode0.Size = new System.Drawing.Size(80, 19);
            cboMode0.TabIndex = 714;
            cboMode0.Tag = "0";
            cboMode0.SelectedIndexChanged += new System.EventHandler(SetChannelMode);
            // 
            // lbChMode
            // 
            lbChMode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            lbChMode.Location = new System.Drawing.Point(66, 26);
            lbChMode.Name = "lbChMode";
            lbChMode.Size = new System.Drawing.Size(80, 15);
            lbChMode.Text = "Encoderl Mode";
            // 
            // tbEvent
            // 
            tbEvent.Controls.Add(ckLogOption);
            tbEvent.Controls.Add(lstEvent);
            tbEvent.Controls.Add(btnSaveEvent);
            tbEvent.Controls.Add(btnClear);
            tbEvent.Location = new System.Drawing.Point(4, 25);
            tbEvent.Name = "tbEvent";
            tbEvent.Size = new System.Drawing.Size(540, 217);
            tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            ckLogOption.Location = new System.Drawing.Point(315, 189);
            ckLogOption.Name = "ckLogOption";
            ckLogOption.Size = new System.Drawing.Size(147, 15);
            ckLogOption.TabIndex = 114;
            ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            lstEvent.Location = new System.Drawing.Point(3, 3);
            lstEvent.Name = "lstEvent";
            lstEvent.Size = new System.Drawing.Size(534, 178);
            lstEvent.TabIndex = 113;
            // 
            // btnSaveEvent
            // 
            btnSaveEvent.Location = new System.Drawing.Point(3, 187);
            btnSaveEvent.Name = "btnSaveEvent";
            btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            btnSaveEvent.TabIndex = 112;
            btnSaveEvent.Text = "Save to path\\log_report\\";
            btnSaveEvent.Click += new System.EventHandler(btnSaveEvent_Click);
            // 
            // btnClear
            // 
            btnClear.Location = new System.Drawing.Point(198, 186);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(102, 23);
            btnClear.TabIndex = 111;
            btnClear.Text = "Clear";
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // tbAbout
            // 
            tbAbout.Controls.Add(lstAbout);
            tbAbout.Location = new System.Drawing.Point(4, 25);
            tbAbout.Name = "tbAbout";
            tbAbout.Size = new System.Drawing.Size(540, 217);
            tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            lstAbout.Location = new System.Drawing.Point(0, 3);
            lstAbout.Name = "lstAbout";
            lstAbout.Size = new System.Drawing.Size(535, 178);
            lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            statusBar.Location = new System.Drawing.Point(0, 287);
            statusBar.Name = "statusBar";
            statusBar.Size = new System.Drawing.Size(556, 24);
            // 
            // btnExit
            // 
            btnExit.Location = new System.Drawing.Point(10, 260);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(74, 24);
            btnExit.TabIndex = 64;
            btnExit.Text = "Exit";
            btnExit.Click += new System.EventHandler(btnExit_Click);
            // 
            // frmRemote8K_93
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(556, 311);
            Controls.Add(tab84);
            Controls.Add(statusBar);
            Controls.Add(btnExit);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRemote8K_93";
            Text = "frmRemote8K_93";
            Load += new System.EventHandler(frmRemote8K_93_Load);
            Activated += new System.EventHandler(frmRemote8K_93_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(frmRemote8K_93_Closing);
            tab84.ResumeLayout(false);
            tbEncoder.ResumeLayout(false);
            tbEvent.ResumeLayout(false);
            tbAbout.ResumeLayout(false);
            ResumeLayout(false);

		}
        #endregion
	}
}
