using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{

    public class i7080Alarm : UserControl
    {
        private ComboBox cboCFAlarmMode;
        private Label lbCFAlarm;
        private Label lbAlarm0;
        private ComboBox cboAlarmType0;
        private Label lbAlarm1;
        private ComboBox cboAlarmType1;
        private Button btnSetAlarm;
        private CheckBox ckDO0;
        private CheckBox ckDO1;
        private Panel pnLed;
        private Button btnSetLED;
        private TextBox txtLEDData;
        private Label lbLED;
        private ComboBox cboLEDOption;
        private Label lbLedData;
        private TextBox txtAlarmLimit0;
        private TextBox txtAlarmLimit1;
        private Label lbLimit0;
        private Label lbLimit1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;

        private CIO gIO;

        private System.ComponentModel.IContainer components = null;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// -1 means UpdateTT has not run yet. Until then, the DO handler uses the alarm-type paths
        /// rather than the 'Q' path.
        /// </summary>
        private static short useTT = -1;
        /// <summary>
        /// These two cached DO bits are refreshed by each alarm-state read and toggled by clicks.
        /// Because they are static, they are shared across instances.
        /// </summary>
        private static byte[] DOBitArr = new byte[2];
        private static short CFAlarmType = 0;

        /// <summary>
        /// C# OFFLINE configuration
        /// </summary>
        private bool OffLineFlag = false;
        /// <summary>
        /// C# OFFLINE configuration
        /// </summary>
        private AutoConfigStruct offlineConfig = new AutoConfigStruct();

        private bool activated = false;

        /// <summary>
        /// C# OFFLINE configuration
        /// </summary>
        public i7080Alarm(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName Aname = Asm.GetName();
            assemName = Aname.Name;

            assemVer = Aname.Version.ToString();

            gIO = io;
            OffLineFlag = ifOffline;
            InitializeComponent();
            InitUI();
        }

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
            this.cboCFAlarmMode = new ComboBox();
            this.lbCFAlarm = new Label();
            this.lbAlarm0 = new Label();
            this.cboAlarmType0 = new ComboBox();
            this.lbAlarm1 = new Label();
            this.cboAlarmType1 = new ComboBox();
            this.btnSetAlarm = new Button();
            this.ckDO0 = new CheckBox();
            this.ckDO1 = new CheckBox();
            this.pnLed = new Panel();
            this.lbLedData = new Label();
            this.btnSetLED = new Button();
            this.txtLEDData = new TextBox();
            this.lbLED = new Label();
            this.cboLEDOption = new ComboBox();
            this.txtAlarmLimit0 = new TextBox();
            this.txtAlarmLimit1 = new TextBox();
            this.lbLimit0 = new Label();
            this.lbLimit1 = new Label();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.pnLed.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboCFAlarmMode
            // 
            this.cboCFAlarmMode.Items.AddRange(new object[] {
            "Mode 0",
            "Mode 1"});
            this.cboCFAlarmMode.Location = new Point(143, 14);
            this.cboCFAlarmMode.Name = "cboCFAlarmMode";
            this.cboCFAlarmMode.Size = new Size(119, 23);
            this.cboCFAlarmMode.TabIndex = 0;
            this.cboCFAlarmMode.SelectedIndexChanged += new EventHandler(this.cboCFAlarmMode_SelectedIndexChanged);
            // 
            // lbCFAlarm
            // 
            this.lbCFAlarm.Location = new Point(3, 14);
            this.lbCFAlarm.Name = "lbCFAlarm";
            this.lbCFAlarm.Size = new Size(121, 21);
            this.lbCFAlarm.Text = "Alarm Mode";
            this.lbCFAlarm.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbAlarm0
            // 
            this.lbAlarm0.Location = new Point(13, 12);
            this.lbAlarm0.Name = "lbAlarm0";
            this.lbAlarm0.Size = new Size(121, 21);
            this.lbAlarm0.Text = "Alarm Status";
            this.lbAlarm0.TextAlign = ContentAlignment.TopCenter;
            // 
            // cboAlarmType0
            // 
            this.cboAlarmType0.Location = new Point(140, 9);
            this.cboAlarmType0.Name = "cboAlarmType0";
            this.cboAlarmType0.Size = new Size(119, 23);
            this.cboAlarmType0.TabIndex = 3;
            // 
            // lbAlarm1
            // 
            this.lbAlarm1.Location = new Point(10, 73);
            this.lbAlarm1.Name = "lbAlarm1";
            this.lbAlarm1.Size = new Size(124, 21);
            this.lbAlarm1.Text = "Alarm Status";
            this.lbAlarm1.TextAlign = ContentAlignment.TopCenter;
            // 
            // cboAlarmType1
            // 
            this.cboAlarmType1.Location = new Point(140, 73);
            this.cboAlarmType1.Name = "cboAlarmType1";
            this.cboAlarmType1.Size = new Size(119, 23);
            this.cboAlarmType1.TabIndex = 6;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new Point(140, 140);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new Size(119, 32);
            this.btnSetAlarm.TabIndex = 8;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new EventHandler(this.btnSetAlarm_Click);
            // 
            // ckDO0
            // 
            this.ckDO0.Location = new Point(20, 15);
            this.ckDO0.Name = "ckDO0";
            this.ckDO0.Size = new Size(170, 29);
            this.ckDO0.TabIndex = 9;
            this.ckDO0.Tag = "0";
            this.ckDO0.Text = "DO 0";
            this.ckDO0.Click += new EventHandler(this.cfDOOutput);
            // 
            // ckDO1
            // 
            this.ckDO1.Location = new Point(194, 15);
            this.ckDO1.Name = "ckDO1";
            this.ckDO1.Size = new Size(141, 29);
            this.ckDO1.TabIndex = 10;
            this.ckDO1.Tag = "1";
            this.ckDO1.Text = "DO 1";
            this.ckDO1.Click += new EventHandler(this.cfDOOutput);
            // 
            // pnLed
            // 
            this.pnLed.Controls.Add(this.lbLedData);
            this.pnLed.Controls.Add(this.btnSetLED);
            this.pnLed.Controls.Add(this.txtLEDData);
            this.pnLed.Controls.Add(this.lbLED);
            this.pnLed.Controls.Add(this.cboLEDOption);
            this.pnLed.Location = new Point(357, 6);
            this.pnLed.Name = "pnLed";
            this.pnLed.Size = new Size(269, 305);
            // 
            // lbLedData
            // 
            this.lbLedData.Location = new Point(33, 90);
            this.lbLedData.Name = "lbLedData";
            this.lbLedData.Size = new Size(121, 21);
            this.lbLedData.Text = "LED Data";
            this.lbLedData.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnSetLED
            // 
            this.btnSetLED.Location = new Point(33, 154);
            this.btnSetLED.Name = "btnSetLED";
            this.btnSetLED.Size = new Size(133, 32);
            this.btnSetLED.TabIndex = 9;
            this.btnSetLED.Text = "Write Data To LED";
            this.btnSetLED.Click += new EventHandler(this.btnSetLED_Click);
            // 
            // txtLEDData
            // 
            this.txtLEDData.Location = new Point(33, 116);
            this.txtLEDData.Name = "txtLEDData";
            this.txtLEDData.Size = new Size(133, 23);
            this.txtLEDData.TabIndex = 3;
            // 
            // lbLED
            // 
            this.lbLED.Location = new Point(33, 5);
            this.lbLED.Name = "lbLED";
            this.lbLED.Size = new Size(133, 21);
            this.lbLED.Text = "Select Display Option";
            this.lbLED.TextAlign = ContentAlignment.TopCenter;
            // 
            // cboLEDOption
            // 
            this.cboLEDOption.Items.AddRange(new object[] {
            "Show CH:0",
            "Show CH:1",
            "Host Control"});
            this.cboLEDOption.Location = new Point(33, 29);
            this.cboLEDOption.Name = "cboLEDOption";
            this.cboLEDOption.Size = new Size(133, 23);
            this.cboLEDOption.TabIndex = 1;
            this.cboLEDOption.SelectedIndexChanged += new EventHandler(this.cboLEDOption_SelectedIndexChanged);
            // 
            // txtAlarmLimit0
            // 
            this.txtAlarmLimit0.Location = new Point(140, 38);
            this.txtAlarmLimit0.Name = "txtAlarmLimit0";
            this.txtAlarmLimit0.Size = new Size(119, 23);
            this.txtAlarmLimit0.TabIndex = 12;
            // 
            // txtAlarmLimit1
            // 
            this.txtAlarmLimit1.Location = new Point(140, 102);
            this.txtAlarmLimit1.Name = "txtAlarmLimit1";
            this.txtAlarmLimit1.Size = new Size(119, 23);
            this.txtAlarmLimit1.TabIndex = 13;
            // 
            // lbLimit0
            // 
            this.lbLimit0.Location = new Point(13, 40);
            this.lbLimit0.Name = "lbLimit0";
            this.lbLimit0.Size = new Size(121, 21);
            this.lbLimit0.Text = "Alarm Limit 0";
            this.lbLimit0.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbLimit1
            // 
            this.lbLimit1.Location = new Point(10, 104);
            this.lbLimit1.Name = "lbLimit1";
            this.lbLimit1.Size = new Size(121, 21);
            this.lbLimit1.Text = "Alarm Limit 1";
            this.lbLimit1.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Location = new Point(18, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(331, 41);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cboCFAlarmMode);
            this.panel3.Controls.Add(this.lbCFAlarm);
            this.panel3.Location = new Point(18, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(331, 53);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbLimit1);
            this.panel4.Controls.Add(this.txtAlarmLimit1);
            this.panel4.Controls.Add(this.lbLimit0);
            this.panel4.Controls.Add(this.txtAlarmLimit0);
            this.panel4.Controls.Add(this.btnSetAlarm);
            this.panel4.Controls.Add(this.lbAlarm1);
            this.panel4.Controls.Add(this.cboAlarmType1);
            this.panel4.Controls.Add(this.cboAlarmType0);
            this.panel4.Controls.Add(this.lbAlarm0);
            this.panel4.Location = new Point(18, 112);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(331, 199);
            // 
            // i7080Alarm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnLed);
            this.Controls.Add(this.ckDO1);
            this.Controls.Add(this.ckDO0);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Name = "i7080Alarm";
            this.Size = new Size(646, 325);
            this.pnLed.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitUI()
        {
            // The alarm and LED write controls are disabled up front in this configuration, and
            // UpdateTT leaves them so.
            if (gIO.module.ru87K && gIO.module.autoConfig)
            {
                cboLEDOption.Enabled = false;   //C# OFFLINE configuration, 2015/07/29
                btnSetAlarm.Enabled = false;    //C# OFFLINE configuration, 2015/07/29
                cboCFAlarmMode.Enabled = false; //C# OFFLINE configuration, 2015/07/29
                btnSetLED.Enabled = false;      //C# OFFLINE configuration, 2015/07/29
            }
            // The LED panel is shown only when moduleType is -1.
            if (gIO.module.moduleType != -1)
            {
                pnLed.Visible = false;
            }
        }

        /// <summary>
        /// 為了確保Scan時參數一定初始化正確(避免一些mouse和Keyboard的時序問題)，故用一個function包起來
        /// </summary>
        public void LoadAlarmConfig()
        {
            // Clearing activated around the read keeps the programmatic SelectedIndex changes from
            // being sent back to the module as if the user had picked them.
            activated = false;

            getModuleMode();
            activated = true;
        }

        public void Release()
        {
            // activated is cleared before disposal so that any events raised during teardown send
            // no commands.
            activated = false;
            this.Dispose();
        }

        private void cboCFAlarmMode_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (activated == true)
            {
                short rtn = 0;
                short value = (short)cboCFAlarmMode.SelectedIndex;
                CmdDebug cmdDebug = new CmdDebug("SetModuleAlarmMode");
                rtn = CFProtocol.SetModuleMode_CF(gIO, ref cmdDebug, value);
                // The mode is read back after setting it, so the combo and the alarm lists show
                // what the module accepted, even when the set failed.
                getModuleMode();
            }
        }

        private void getModuleMode()
        {

            short rtn = 0;
            short mode = 0;
            CmdDebug cmdDebug = new CmdDebug("GetModuleAlarmMode");

            rtn = CFProtocol.GetModuleMode_CF(gIO, ref cmdDebug, ref mode);
            if (rtn == 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged. This is only harmless because
                // LoadAlarmConfig clears activated first, which keeps the handler from writing the
                // mode back and recursing.
                cboCFAlarmMode.SelectedIndex = mode;
                // The mode is cached in a static field, which all instances of this control share.
                // The DO and alarm handlers branch on this cache, not on the combo box.
                CFAlarmType = mode;
                //out 為了顯示在GUI的string
                updateAlarmStatus();
                getAlarmLimitStatus();
            }

        }

        private void updateAlarmStatus()
        {
            // The combos are cleared and refilled, so the item count depends on the mode: two
            // items in mode 0, three otherwise. Any SelectedIndex set afterward must fit that
            // count.
            cboAlarmType0.Items.Clear();
            cboAlarmType1.Items.Clear();
            if (CFAlarmType == 0)
            {

                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Enable");

                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Enable");

                lbLimit0.Text = "CH:0 Alarm Limit";
                lbLimit1.Text = "CH:1 Alarm Limit";

            }
            else
            {
                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Momentary");
                cboAlarmType0.Items.Add("Latch");

                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Momentary");
                cboAlarmType1.Items.Add("Latch");

                lbLimit0.Text = "High Alarm Limit";
                lbLimit1.Text = "High-High Alarm Limit";
            }
        }

        private void getAlarmLimitStatus()
        {

            TextBox[] txtAlarmLimit = new TextBox[2] { txtAlarmLimit0, txtAlarmLimit1 };

            short rtn = 0;
            short mode = 0;
            uint data = 0;

            CmdDebug cmdDebug = new CmdDebug("GetAlarmDOStatus");

            rtn = CFProtocol.GetOutputAlarmState_CF(gIO, ref cmdDebug, CFAlarmType, ref mode, DOBitArr);

            if (rtn == 0)
            {
                // The loop runs gIO.module.cfCh times and indexes a two-element TextBox array, so
                // cfCh above 2 would throw IndexOutOfRange. If cfCh is 0, the limits and combo
                // selections are left as they were.
                for (short i = 0; i < gIO.module.cfCh; i++)
                {
                    if (CFAlarmType == 0)
                    {
                        cboAlarmType1.Visible = true;
                        switch (mode)
                        {
                            case 0:     // 0	0	Both Alarm0 and Alarm1 disable
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 1:     // 0	1	Alarm0 enable, Alarm1 disable
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 2:     // 1	0	Alarm0 diable, Alarm1 enable
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                            case 3:     // 1	1	Both Alarm0 and Alarm1 enable
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                        }
                    }
                    else
                    {
                        // Any mode other than 0 hides the channel 1 selector and label, and
                        // channel 0's combo index is taken straight from the mode value, so the
                        // module's mode code must stay within the three items Disable, Momentary
                        // and Latch.
                        cboAlarmType1.Visible = false;
                        lbAlarm1.Visible = false;
                        cboAlarmType0.SelectedIndex = mode;
                    }
                    // The DO 0 checkbox can only be clicked while the mode is 0. It is
                    // re-evaluated for every channel, but mode does not change inside the loop, so
                    // the result is the same each time.
                    if (mode == 0) { ckDO0.Enabled = true; }
                    else { ckDO0.Enabled = false; }

                    // Get alarm high limit
                    cmdDebug = new CmdDebug("GetAlarmLimitStatus");

                    // The return code of the limit read is not checked. On failure, data keeps its
                    // previous value (0 on the first channel, the prior channel's limit after
                    // that) and is still written to the text box.
                    rtn = CFProtocol.GetAlarmHiLimit_CF(gIO, ref cmdDebug, i, ref data);

                    txtAlarmLimit[i].Text = data.ToString();
                }
            }
        }

        public void UpdateTT(byte tt)
        {
            try
            {
                // activated stays false while the controls are loaded, so the index changes they
                // cause send nothing. The catch turns it back on, so the panel stays usable after
                // an exception.
                activated = false;
                bool free = !(gIO.module.ru87K && gIO.module.autoConfig);
                // The LED controls are enabled only when the module ID contains a "D".
                if (gIO.module.ID.IndexOf("D") >= 0)
                {
                    cboLEDOption.Enabled = free;
                    btnSetLED.Enabled = free;
                    GetLEDMode();
                }
                else
                {
                    cboLEDOption.Enabled = false;
                    btnSetLED.Enabled = false;
                }
                // For type 'Q' the alarm settings are locked and not loaded. cfDOOutput then
                // toggles the DOs directly, with no check of the alarm state.
                if (tt == (byte)'Q')
                {
                    cboCFAlarmMode.Enabled = false;
                    cboAlarmType0.Enabled = false;
                    cboAlarmType1.Enabled = false;
                    btnSetAlarm.Enabled = false;
                }
                else
                {
                    cboCFAlarmMode.Enabled = free;
                    cboAlarmType0.Enabled = true;
                    cboAlarmType1.Enabled = true;
                    btnSetAlarm.Enabled = free;
                    LoadAlarmConfig();
                }
                // useTT is stored before activated is set, so the DO handler sees the current
                // type.
                useTT = tt;
                activated = true;
            }
            catch (Exception e)
            {
                activated = true;
                Console.WriteLine("Exception at OnUpdateIO of i7080Alarm.dll" + e.Message);
            }
        }

        private void cfDOOutput(object sender, EventArgs e)
        {

            short rtn = 0;
            // Each checkbox's Tag holds its output index, "0" or "1". This index picks the bit in
            // DOBitArr and the matching alarm combo.
            short index = short.Parse(((CheckBox)sender).Tag.ToString());
            byte DONew = 0;

            if (activated == true)
            {
                if (useTT == (byte)'Q')
                {
                    // Clicking toggles only the cached bit for this output, then sends both bits
                    // packed together. Bit 0 is DO 0 and bit 1 is DO 1, so with DO0 = 1 and DO1 =
                    // 1 the value sent is 1 + 1*2 = 3.
                    DOBitArr[index] = (byte)(1 - DOBitArr[index]);
                    // DONew can only be 0 to 3, and this holds only while DOBitArr entries stay at
                    // 0 or 1. The 1 - x toggle keeps them there only if the module reports 0 or 1
                    // for each output.
                    DONew = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                    CmdDebug cmdDebug = new CmdDebug("Write DO");
                    rtn = CFProtocol.SetDOOutput_CF(gIO, ref cmdDebug, DONew);
                }
                else
                {
                    if (CFAlarmType == 1)
                    {

                        // In the non-zero alarm mode, a click on a DO whose cached bit is on sends
                        // a latch clear instead of toggling the output, but only when channel 0 is
                        // set to Latch (index 2). Which checkbox was clicked does not matter here.
                        if ((cboAlarmType0.SelectedIndex == 2) && (DOBitArr[index] == 1))
                        {
                            CmdDebug cmdDebug = new CmdDebug("ClearAlarmLatch");
                            rtn = CFProtocol.ClearAlarmLatch_CF(gIO, ref cmdDebug);
                        }
                        else if (cboAlarmType0.SelectedIndex == 0)
                        {

                            DOBitArr[index] = (byte)(1 - DOBitArr[index]);
                            DONew = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            CmdDebug cmdDebug = new CmdDebug("Write DO");
                            rtn = CFProtocol.SetDOOutput_CF(gIO, ref cmdDebug, DONew);
                        }


                    }
                    else
                    {
                        ComboBox[] cbo_AlarmType = new ComboBox[2] { cboAlarmType0, cboAlarmType1 };
                        // In mode 0, an output can be written by hand only when its own channel's
                        // alarm is Disabled. When the alarm is enabled, it owns that DO and the
                        // click sends nothing.
                        if (cbo_AlarmType[index].SelectedIndex == 0)
                        {
                            DOBitArr[index] = (byte)(1 - DOBitArr[index]);
                            DONew = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            CmdDebug cmdDebug = new CmdDebug("Write DO");
                            rtn = CFProtocol.SetDOOutput_CF(gIO, ref cmdDebug, DONew);
                        }
                    }
                }
            }
        }

        public void GetAlarmStatus()
        {

            short rtn = 0;
            short mode = 0;

            CmdDebug cmdDebug = new CmdDebug("GetAlarmDOStatus");

            // This re-reads the alarm mode and fills DOBitArr. The checkbox text and color are
            // then driven by those bits.
            rtn = CFProtocol.GetOutputAlarmState_CF(gIO, ref cmdDebug, CFAlarmType, ref mode, DOBitArr);

            if (rtn == 0)
            {

                if (CFAlarmType == 0)
                {
                    switch (mode)
                    {
                        case 0:     // 0	0	Both Alarm0 and Alarm1 disable

                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 1:     // 0	1	Alarm0 enable, Alarm1 disable

                            ckDO0.Enabled = false;
                            ckDO1.Enabled = true;

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = System.Drawing.Color.Gray;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO 1 ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO 1 OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 2:     // 1	0	Alarm0 diable, Alarm1 enable


                            ckDO0.Enabled = true;
                            ckDO1.Enabled = false;

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO 0 ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO 0 OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = System.Drawing.Color.Gray;
                            }
                            break;
                        case 3:     // 1	1	Both Alarm0 and Alarm1 enable

                            ckDO0.Enabled = false;
                            ckDO1.Enabled = false;

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = System.Drawing.Color.Gray;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = System.Drawing.Color.Gray;
                            }
                            break;


                    }
                }
                else
                {
                    switch (mode)
                    {
                        case 0:

                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON"; ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF"; ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON"; ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF"; ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 1:
                        case 2:
                            // Momentary (1) locks both outputs, because the alarms drive them. In
                            // Latch (2) a click on an output that is on clears the latch.
                            ckDO0.Enabled = (mode == 2);
                            ckDO1.Enabled = (mode == 2);

                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON"; ckDO0.BackColor = System.Drawing.Color.Red; ckDO0.Checked = true;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF"; ckDO0.BackColor = System.Drawing.Color.Gray; ckDO0.Checked = false;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm ON"; ckDO1.BackColor = System.Drawing.Color.Red; ckDO1.Checked = true;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm OFF"; ckDO1.BackColor = System.Drawing.Color.Gray; ckDO1.Checked = false;
                            }
                            break;
                    }

                }
            }
        }

        private void btnSetAlarm_Click(object sender, EventArgs e)
        {

            short rtn = 0;
            byte setMode = 0;
            UInt32 alarmLimit = 0;
            TextBox[] txtAlarmLimit = new TextBox[2] { txtAlarmLimit0, txtAlarmLimit1 };

            // 設定 Alarm limit
            for (short i = 0; i < gIO.module.cfCh; i++)
            {
                // Convert.ToUInt32 throws on empty, non-numeric or negative text, and there is no
                // catch here. A bad value stops the click partway, after any earlier channels'
                // limits were already sent.
                alarmLimit = Convert.ToUInt32(txtAlarmLimit[i].Text);
                CmdDebug cmdDebug = new CmdDebug("SetAlarmLimit");
                rtn = CFProtocol.SetAlarmHiLimit_CF(gIO, ref cmdDebug, i, alarmLimit);
            }

            if (CFAlarmType == 0)
            {
                // This packs the two Disable/Enable selections into one code: channel 0 is bit 0
                // and channel 1 is bit 1, so Enable/Disable gives 1 + 0*2 = 1. That matches the
                // case table in getAlarmLimitStatus. A combo with nothing selected has index -1,
                // which makes the sum negative and wraps the byte.
                setMode = (byte)(cboAlarmType0.SelectedIndex + cboAlarmType1.SelectedIndex * 2);
            }
            else
            {
                // The non-zero mode sends a character code: 'M' for Momentary, 'L' for Latch, and
                // 0 for Disable. With no selection, setMode stays 0.
                if (cboAlarmType0.SelectedIndex == 1)
                    setMode = (byte)'M';
                else if (cboAlarmType0.SelectedIndex == 2)
                    setMode = (byte)'L';
                else if (cboAlarmType0.SelectedIndex == 0)
                {
                    setMode = 0;
                }
            }

            CmdDebug cmdDebugAlarm = new CmdDebug("SetAlarmStatus");
            rtn = CFProtocol.SetAlarmStatus_CF(gIO, ref cmdDebugAlarm, (byte)CFAlarmType, setMode);

            // The alarm combos are rebuilt and then re-read from the module, so what is displayed
            // after a set is the module's state, not the user's selection.
            updateAlarmStatus();
            getAlarmLimitStatus();

        }

        private void cboLEDOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            short rtn = 0;

            if (activated == true)
            {
                CmdDebug cmdDebugSend = new CmdDebug("SetAlarmLimit");
                rtn = CFProtocol.SetLEDMode_CF(gIO, ref cmdDebugSend, (short)cboLEDOption.SelectedIndex);

                if (rtn == 0)
                    GetLEDMode();
            }
        }

        private void GetLEDMode()
        {
            short rtn = 0;
            short mode = 0;

            CmdDebug cmdDebugGET = new CmdDebug("SetAlarmLimit");
            rtn = CFProtocol.GetLEDMode_CF(gIO, ref cmdDebugGET, ref mode);

            if (rtn == 0)
                cboLEDOption.SelectedIndex = mode;
        }


        private void btnSetLED_Click(object sender, EventArgs e)
        {

            short rtn = 0;

            CmdDebug cmdSendDataDebug = new CmdDebug("Send LED Data");
            rtn = CFProtocol.SetLEDData_CF(gIO, ref cmdSendDataDebug, this.txtLEDData.Text);

        }



    }
}
