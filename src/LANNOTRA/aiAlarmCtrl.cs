using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class aiAlarmCtrl : UserControl
    {
        private CIO gIO;
        private TextBox[] txtHLimit;
        private TextBox[] txtLLimit;
        private ComboBox[] cboAlarmMode;
        public float[] alarmHiLimit;
        public float[] alarmLoLimit;
        private byte[] channelTypeCode;
        private short[] alarmArr;

        public string assemName=string.Empty;
        public string assemVer=string.Empty;
        public string protoVer = string.Empty;

        private bool OffLineFlag = false;  //目前沒有使用
        private int AlarmChCount = 0;
        private short moduleTypeCode=-1;

        public aiAlarmCtrl(CIO io,bool ifOffline,byte[] chTypeCode)
        {
            System.Reflection.Assembly tmpAssem=
                System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName tmpAN=tmpAssem.GetName();
            assemName = tmpAN.Name;
            assemVer = tmpAN.Version.ToString();

            InitializeComponent();

            gIO = io;
            OffLineFlag = ifOffline;
            channelTypeCode = chTypeCode;            

            string ModuleCode = string.Empty;
            // Module IDs starting with "87" drop the leading '8', so "87011" maps to "7011". The
            // exception is "87002", whose substring "7002" is matched by the same case as
            // 7002/2002. Any other ID shorter than four characters makes Substring throw.
            if (ID.Substring(0, 2) == "87")
                ModuleCode = ID.Substring(1, 4);
            else if (ID == "7026" || ID == "tAD4P2C2")
                ModuleCode = ID;
            else
                ModuleCode = ID.Substring(0, 4);

            // Each case sizes the text-box, limit, combo and alarmArr arrays. An ID that reaches
            // default leaves them all null, and InitUI then throws as soon as the loop touches
            // txtHLimit.
            switch (ModuleCode)
            {
                case "7002":
                case "2002":
                case "87002":
                case "tAD4P2C2":
                    txtHLimit = new TextBox[DOCh];
                    txtLLimit = new TextBox[DOCh];

                    alarmHiLimit = new float[DOCh];
                    alarmLoLimit = new float[DOCh];

                    // 7002 and 2002 share one alarm mode across all channels, so they get a single
                    // combo box. 87002 and tAD4P2C2 get one combo box per channel.
                    if ((ID != "87002") && (ID != "tAD4P2C2"))
                        cboAlarmMode = new ComboBox[1];
                    else
                        cboAlarmMode = new ComboBox[DOCh];

                    AlarmChCount = DOCh;
                    alarmArr = new short[DOCh];
                    break;
                case "7011":
                case "7012":
                case "7013":
                case "7014":
                case "7016":
                    txtHLimit=new TextBox[1];
                    txtLLimit=new TextBox[1];
                    alarmHiLimit = new float[1];
                    alarmLoLimit = new float[1];
                    cboAlarmMode = new ComboBox[1];
                    AlarmChCount = 1;
                    alarmArr = new short[1];
                    break;
                case "7026":
                    txtHLimit = new TextBox[DOCh];
                    txtLLimit = new TextBox[DOCh];

                    alarmHiLimit = new float[DOCh];
                    alarmLoLimit = new float[DOCh];

                    cboAlarmMode = new ComboBox[DOCh];
                    AlarmChCount = DOCh;
                    alarmArr = new short[DOCh];
                    break;
                default:
                    break;
            }

            InitUI();

            // Per-channel modules read their mode in GetAlarmConfig instead. For the others the
            // single mode comes from the DIO status call, which must run after InitUI has created
            // cboAlarmMode[0].
            if ( (ID != "7026") && (ID != "87002") && (ID != "tAD4P2C2"))
                GetAlarmDIOStatus();

            GetAlarmConfig();
        }

        private void InitUI()
        {
            int iHeight = lbHighAlarm.Top + lbHighAlarm.Height+5;
            int iInterval = 35;
            // iChCount and iInterval are worked out here but never used for layout. Rows always
            // sit 35 px apart, because iInterval is reassigned to 30 in both branches before the
            // loop.
            int iChCount = AICh / 2;
            int iLeft = 20;
            if (AICh > 10) iChCount = AICh / 2;
            else iChCount = AICh;
            if (AICh == 10 || AICh == 20) iInterval = 30;
            else iInterval = 30;

            // Row i sits at iHeight + i*35. For example, with the header labels at top 10 and
            // height 20, iHeight is 35, so row 2 sits at y = 105.
            for (int i = 0; i < AlarmChCount; i++)
            {
                iLeft = lbHighAlarm.Left;
                txtHLimit[i] = new TextBox();
                txtHLimit[i].Width = lbHighAlarm.Width - 5;
                txtHLimit[i].Height = 22;
                txtHLimit[i].Name = "txtHiLimit" + i.ToString();
                txtHLimit[i].Text = "0";
                txtHLimit[i].ForeColor = Color.Black;
                txtHLimit[i].BackColor = Color.White;
                txtHLimit[i].Location = new Point(iLeft, iHeight + i*iInterval);
                this.Controls.Add(txtHLimit[i]);
                

                iLeft = lbLowAlarm.Left;
                txtLLimit[i] = new TextBox();
                txtLLimit[i].Width = lbLowAlarm.Width - 5;
                txtLLimit[i].Height = 22;
                txtLLimit[i].Name = "txtLoLimit" + i.ToString();
                txtLLimit[i].Text = "0";
                txtLLimit[i].ForeColor = Color.Black;
                txtLLimit[i].BackColor = Color.White;
                txtLLimit[i].Location = new Point(iLeft, iHeight + i*iInterval);
                this.Controls.Add(txtLLimit[i]);
                
                iLeft = lbAlarmMode.Left;
                // Only per-channel modules get a combo box in each row. Single-mode modules fill
                // cboAlarmMode[0] in the block below instead.
                if (ID == "7026" || ID == "87002" || ID =="tAD4P2C2")
                {
                    cboAlarmMode[i] = new ComboBox();
                    cboAlarmMode[i].Width = lbAlarmMode.Width - 5;
                    cboAlarmMode[i].Location = new Point(iLeft, iHeight + i * iInterval);
                    this.Controls.Add(cboAlarmMode[i]);
                    cboAlarmMode[i].Items.Add("Disable");
                    cboAlarmMode[i].Items.Add("Momentary");
                    cboAlarmMode[i].Items.Add("Latch");
                }
            }

            if (ID != "7026")
            {
                if (ID == "87002" || ID == "tAD4P2C2")
                {
                    // The button goes under the last channel's combo box. This needs DOCh >= 1,
                    // and those combo boxes must already exist from the loop above.
                    btnSetAlarm.Location = new Point(cboAlarmMode[DOCh - 1].Left, cboAlarmMode[DOCh - 1].Top + cboAlarmMode[DOCh - 1].Height + 10);
                }
                else
                {
                    cboAlarmMode[0] = new ComboBox();
                    cboAlarmMode[0].Width = lbAlarmMode.Width - 5;
                    this.Controls.Add(cboAlarmMode[0]);
                    if (ID == "7002" || ID == "2002")
                    {
                        // For 7002/2002 the shared mode label, combo box and button are stacked
                        // beside rows 1 to 3. This assumes DOCh is at least 4, or txtLLimit[3] is
                        // out of range.
                        lbAlarmMode.Location = new Point(txtLLimit[1].Left + txtLLimit[1].Width + 5, txtLLimit[1].Top);
                        cboAlarmMode[0].Location = new Point(lbAlarmMode.Left + 5, txtLLimit[2].Top);
                        btnSetAlarm.Location = new Point(lbAlarmMode.Left, txtLLimit[3].Top);
                    }
                    else
                    {
                        lbAlarmMode.Location = new Point(lbLowAlarm.Left + lbLowAlarm.Width + 5, lbLowAlarm.Top);
                        cboAlarmMode[0].Location = new Point(txtLLimit[0].Left + txtLLimit[0].Width + 5, txtLLimit[0].Top);
                        btnSetAlarm.Location = new Point(cboAlarmMode[0].Left + cboAlarmMode[0].Width+5, cboAlarmMode[0].Top);
                    }

                    cboAlarmMode[0].Items.Add("Disable");
                    cboAlarmMode[0].Items.Add("Momentary");
                    cboAlarmMode[0].Items.Add("Latch");
                }
            }
            
            // The control is sized to end just past the Set button, so the button must be placed
            // before this line runs.
            this.Width = btnSetAlarm.Left +btnSetAlarm.Width +5;
            this.Height = btnSetAlarm.Top + btnSetAlarm.Height + 10;

            // When the module is configured automatically, the user cannot push limits by hand.
            // GetAlarmConfig still runs and shows the device values.
            if(gIO.module.ru87K && gIO.module.autoConfig)
            {
                btnSetAlarm.Enabled = false;
            }
        }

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
                // 7016 and 87016 always report one AI channel here, whatever the module reports.
                if (ID == "87016" || ID == "7016") return 1;
                else return gIO.module.aiCh;
            }
        }

        /// <summary>
        /// Called when input types change. Limits are reset to the full range of the new type,
        /// written to the device, and the modes that were read back are returned. Single-channel
        /// modules only react to a change in chType[0]; their first call (moduleTypeCode -1) only
        /// records the type, so opening the window keeps the module's stored limits.
        /// </summary>
        public short [] UpdateUseTypeCode(byte[] chType)
        {                        
            bool bChange = false;
            // This is a substring match, so "87011" and similar IDs also take the single-channel
            // path. chType must not be longer than channelTypeCode.
            if (gIO.module.ID.IndexOf("7011") >= 0 ||
                gIO.module.ID.IndexOf("7013P") >= 0 ||
                gIO.module.ID.IndexOf("7012") >= 0 ||
                gIO.module.ID.IndexOf("7014") >= 0 ||
                gIO.module.ID.IndexOf("7016") >= 0) 
            {
                if (moduleTypeCode != chType[0])
                {
                    bool first = moduleTypeCode == -1;
                    moduleTypeCode = chType[0];
                    for (int i = 0; i < chType.Length; i++)
                        channelTypeCode[i] = chType[i];
                    if (first)
                        return alarmArr;

                    txtHLimit[0].Text = Var.gTypeMax[chType[0]].ToString();
                    txtLLimit[0].Text = Var.gTypeMin[chType[0]].ToString();

                    UpdateAlarmConfig();
                }
                
            }
            else
            {
                for (int i = 0; i < chType.Length; i++)
                {
                    if (channelTypeCode[i] != chType[i])
                    {
                        bChange = true;
                        channelTypeCode[i] = chType[i];

                        // Only the first DOCh channels have limit boxes. Type changes on channels
                        // beyond that are stored, and they still trigger a write.
                        if (i < DOCh)
                        {
                            txtHLimit[i].Text = Var.gTypeMax[chType[i]].ToString();
                            txtLLimit[i].Text = Var.gTypeMin[chType[i]].ToString();
                        }
                    }
                }

                if (bChange) UpdateAlarmConfig();
            }
            return alarmArr;
        }

        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            UpdateAlarmConfig();
        }

        /// <summary>
        /// Order matters: modes are written first, then limits, then everything is read back. The
        /// read-back makes the boxes show what the device actually holds, not what was typed.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float hi = 0f;
            float lo = 0f;
            short alarmSet = 0;
            short result = -1;
            string[] AlarmTypeChar = { "D", "M", "L" };
            CmdDebug gCmd = new CmdDebug("");

            if (ID == "7026" || ID == "87002" || ID == "tAD4P2C2")
            {
                for (int i = 0; i < DOCh; i++)
                {
                    // SelectedIndex is -1 if no item is selected, and AlarmTypeChar[-1] would
                    // throw. So this relies on GetAlarmConfig having set a mode beforehand. Index
                    // 1 maps to "M", index 2 to "L".
                    alarmSet = (short)cboAlarmMode[i].SelectedIndex;
                    if (alarmSet == 0) 
                    {
                        gCmd = new CmdDebug("DisableAI_ChAlarm_" + i.ToString());
                        result = AIProtocol.DisableAI_ChAlarm(gIO, ref gCmd, (short)i);
                    }
                    else
                    {
                        gCmd = new CmdDebug("EnableAI_ChAlarmMode_" + i.ToString());
                        result = AIProtocol.EnableAI_ChAlarmMode(gIO, ref gCmd, (short)i, AlarmTypeChar[alarmSet]);
                    }

                }
            }
            else
            {
                alarmSet = (short)cboAlarmMode[0].SelectedIndex;
                if (alarmSet == 0)
                {
                    gCmd = new CmdDebug("DisableAI_Alarm");
                    result = AIProtocol.DisableAI_Alarm(gIO, ref gCmd, 0, -1);
                }
                else
                {
                    gCmd = new CmdDebug("EnableSimpleAI_Alarm");
                    result = AIProtocol.EnableSimpleAI_Alarm(gIO, ref gCmd, AlarmTypeChar[alarmSet]);
                }
            }

            if (ID == "7002" || ID == "2002" || ID == "7026" || ID == "87002" || ID == "tAD4P2C2")
            {
                for (short i = 0; i < DOCh; i++)
                {
                    // With useProtocol > 0, the value typed in engineering units is scaled by the
                    // type's factor before sending. For example, 5 with a factor of 1000 is sent
                    // as 5000. GetAlarmConfig divides by the same factor. Convert.ToSingle throws
                    // on text that is not a number.
                    if (gIO.useProtocol > 0)
                    {
                        hi = Convert.ToSingle(txtHLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];
                        lo = Convert.ToSingle(txtLLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];
                    }
                    else
                    {
                        hi = Convert.ToSingle(txtHLimit[i].Text);
                        lo = Convert.ToSingle(txtLLimit[i].Text);
                    }

                    gCmd = new CmdDebug("Set_High_AlarmLimit_" + i.ToString());
                    result = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref gCmd, i, channelTypeCode[i], 1, hi);

                    gCmd = new CmdDebug("Set_Low_AlarmLimit_" + i.ToString());
                    result = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref gCmd, i, channelTypeCode[i], 0, lo);
                }
            }
            else
            {
                lo = Convert.ToSingle(txtLLimit[0].Text);
                hi = Convert.ToSingle(txtHLimit[0].Text);
                gCmd = new CmdDebug("Set_Low_AlarmLimit");
                // Channel -1 addresses the module-wide limit. Unlike the per-channel branch, this
                // value is not scaled.
                result = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref gCmd, -1, channelTypeCode[0], 0, lo);

                gCmd = new CmdDebug("Set_High_AlarmLimit");
                result = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref gCmd, -1, channelTypeCode[0], 1, hi);
            }

            if ((ID != "7026") && (ID != "87002") && (ID != "tAD4P2C2"))
                GetAlarmDIOStatus();

            GetAlarmConfig();
        }

        /// <summary>
        /// Returns only the result of the last protocol call. Earlier failures just leave the
        /// previous text in place.
        /// </summary>
        public short GetAlarmConfig()
        {
            short result = 0;
            float hi = 0f;
            float lo = 0f;
            short mode=0;
            CmdDebug gCmd = new CmdDebug("");

            if (ID == "7002" || ID == "2002" || ID == "7026" || ID == "87002" || ID == "tAD4P2C2")
            {
                for (short i = 0; i < DOCh; i++)
                {
                    gCmd = new CmdDebug("Get_Low_AlarmLimit_" + i.ToString());
                    // Argument 0 selects the low limit and 1 selects the high limit, the same as
                    // in SetSimpleAI_AlarmLimit.
                    result = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref gCmd, i, 0, ref lo);
                    if (result == 0)
                    {
                        if (gIO.useProtocol > 0)
                            txtLLimit[i].Text = (lo / Var.gMEnginSize[channelTypeCode[i]]).ToString();
                        else
                            txtLLimit[i].Text = lo.ToString();
                    }

                    gCmd = new CmdDebug("Get_High_AlarmLimit_" + i.ToString());
                    result = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref gCmd, i, 1, ref hi);
                    if (result == 0)
                    {
                        if (gIO.useProtocol > 0)
                            txtHLimit[i].Text = (hi / Var.gMEnginSize[channelTypeCode[i]]).ToString();
                        else
                            txtHLimit[i].Text = hi.ToString();
                    }
                    if (ID == "7026" || ID == "87002" || ID == "tAD4P2C2")
                    {
                        gCmd = new CmdDebug("GetAI_ChAlarmMode_" + i.ToString());
                        result = AIProtocol.GetAI_ChAlarmMode(gIO, ref gCmd, i, ref mode);
                        if (result == 0)
                        {
                            // alarmArr keeps the raw mode from the device (0 is disable, 1 is
                            // momentary, 2 is latch) for the caller of UpdateUseTypeCode. A mode
                            // outside 0 to 2 would make SelectedIndex throw.
                            alarmArr[i] = mode;
                            cboAlarmMode[i].SelectedIndex = mode;
                        }
                    }
                }
                
            }
            else
            {
                gCmd = new CmdDebug("Get_Low_AlarmLimit");
                result = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref gCmd,-1,  0, ref lo);
                if (result == 0)
                {
                    txtLLimit[0].Text = lo.ToString();
                }

                gCmd = new CmdDebug("Get_High_AlarmLimit");
                result = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref gCmd,-1, 1, ref hi);
                if (result == 0)
                {
                    txtHLimit[0].Text = hi.ToString();
                }

               
            }            
            return result;
        }

        /// <summary>
        /// Only the mode is applied. The hiSet and loSet values that come back are not used.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            short result = 0;
            short mode =0;
            short hiSet=0;
            short loSet=0;

            CmdDebug gCmd = new CmdDebug("GetAlarmStatus_DIO");
            result = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref gCmd, ref mode, ref hiSet, ref loSet);
            if (result == 0)
            {
                cboAlarmMode[0].SelectedIndex = mode;               
            }

            return result;
        }

        
    }
}
