using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


namespace LANNOTRA
{
    /// <summary>
    /// Panel for one module's digital outputs and its high/low alarm lights. Layout and behaviour
    /// switch on the module ID and on how many DO channels are tied to alarms (alarmDOCnt).
    /// </summary>
    public class DOAlarmCtrl : UserControl
    {
        private CIO gIO;

        private CheckBox[] btnDO;
        private Label[] ckHiAlarmDO;
        private Label[] ckLoAlarmDO;

        /// <summary>
        /// One byte per DO channel, holding 0 or 1. Index i is bit i of the packed word sent to or
        /// read from the module.
        /// </summary>
        private byte[] doBit;
        public byte[] powerOnBit;
        public byte[] safeBit;
        private Button[] btnClearLatch;

        private short[] chAlarmMode;

        private RadioButton rdo_SA;
        private RadioButton rdo_PO;
        private RadioButton rdo_DO;
        private Button btnSafeValue;
        private Button btnPowerOn;
        
        Label lbDOStatus;
        Label lbAlarmStatus;

        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;
        bool OffLineFlag = false;

        ushort powerONValue = 0;
        ushort safeValue = 0;

        public short alarmMode = 0;

        /// <summary>
        /// Sizes the alarm label arrays and chAlarmMode, while DOCh sizes the output arrays. A
        /// value of 1, or a 7016 module ID, selects the compact vertical layout.
        /// </summary>
        private short alarmDOCnt = 0;   //有幾個DO跟alarm相關

        private System.ComponentModel.IContainer components = null;
        //-------------------------------------------------------------------------------------------
        public DOAlarmCtrl(CIO io, bool ifOffline, short alarmDOCh)
        {
            Assembly ExecutingAssembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = ExecutingAssembly.GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;

            alarmDOCnt = alarmDOCh;

            // The arrays must be sized before InitDO runs, because InitDO fills them by index and
            // reads btnDO[0] for spacing.
            btnDO = new CheckBox[DOCh];
            ckHiAlarmDO = new Label[alarmDOCh];
            ckLoAlarmDO = new Label[alarmDOCh];

            doBit = new byte[DOCh];
            powerOnBit = new byte[DOCh];
            safeBit = new byte[DOCh];

            chAlarmMode = new short[alarmDOCh];
            InitDO();

              
        }

        private void InitDO()
        {
            int x = 0;
            try
            {
                int DOBase = 20;
                int buttonWidth = 45;
                int h_spacingBtn = 15;
                int h = 18;
                int vgap = 28;
                // Compact layout: one column of DO boxes under "DO Status" and a single
                // High/Low/Clear Latch group. The same test is repeated below and in
                // GetAlarmDIOStatus, so keep the three in step.
                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    btnClearLatch = new Button[1];
                    for (int j = 0; j < DOCh; j++)
                    {
                        btnDO[j] = new CheckBox();
                        btnDO[j].Width = buttonWidth;
                        btnDO[j].Height = h;
                        btnDO[j].Name = "DO:" + j.ToString();
                        btnDO[j].Text = j.ToString();
                        btnDO[j].Tag = j;
                        btnDO[j].ForeColor = Color.Black;
                        btnDO[j].Location = new Point(lbDOStatus.Left + 10, lbDOStatus.Top + (vgap - 3) * (1+j));
                        btnDO[j].Click += new EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[j]);
                    }
                }
                else
                {

                    // Room for two clear-latch buttons per channel: high at j and low at j +
                    // alarmDOCnt. The low slots line up only when alarmDOCnt equals DOCh.
                    btnClearLatch = new Button[DOCh * 2];
                    for (int j = 0; j < DOCh; j++)
                    {
                        btnDO[j] = new CheckBox();
                        btnDO[j].Width = buttonWidth;
                        btnDO[j].Height = h;
                        btnDO[j].Name = "DO" + j.ToString();
                        btnDO[j].Text = j.ToString();
                        btnDO[j].Tag = j;
                        btnDO[j].ForeColor = Color.Black;
                        // Up to eight boxes per row. With width 45 and spacing 15, box j sits at x
                        // = 20 + (j % 8) * 60, so channel 3 is at x = 200.
                        btnDO[j].Location = new Point(DOBase + (j % 8) * (btnDO[j].Width + h_spacingBtn), lbDOStatus.Top + vgap - 3);
                        btnDO[j].Click += new EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[j]);
                    }
                }
                
                ///--------------------------------------------
                ///顯示DO的alarm狀態 list clear btn
                ///-----------------------------------------
                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    int j = 0; 
                    lbAlarmStatus.Location = new Point(lbDOStatus.Left + lbDOStatus.Width + 5, lbDOStatus.Top);

                    ckHiAlarmDO[j] = new Label();
                    ckHiAlarmDO[j].Width = 30;
                    ckHiAlarmDO[j].Height = h;
                    ckHiAlarmDO[j].Name = "HiDO" + j.ToString();
                    ckHiAlarmDO[j].Text = "High";
                    ckHiAlarmDO[j].Tag = j;
                    ckHiAlarmDO[j].ForeColor = Color.Black;
                    ckHiAlarmDO[j].Location = new Point(lbAlarmStatus.Left, lbAlarmStatus.Top + vgap -3);
                    this.Controls.Add(ckHiAlarmDO[j]);

                    ckLoAlarmDO[j] = new Label();
                    ckLoAlarmDO[j].Width = 30;
                    ckLoAlarmDO[j].Height = h;
                    ckLoAlarmDO[j].Name = "LoDO" + j.ToString();
                    ckLoAlarmDO[j].Text = "Low";
                    ckLoAlarmDO[j].Tag = j;
                    ckLoAlarmDO[j].ForeColor = Color.Black;

                    ckLoAlarmDO[j].Location = new Point(lbAlarmStatus.Left, lbAlarmStatus.Top + ((vgap-3) * 2));
                    this.Controls.Add(ckLoAlarmDO[j]);

                    btnClearLatch[0] = new Button();
                    btnClearLatch[0].Width = buttonWidth + 30;
                    btnClearLatch[0].Height = h;
                    btnClearLatch[0].Name = "CLath" + j.ToString();
                    btnClearLatch[0].Text = "Clear Latch";
                    btnClearLatch[0].Tag = 0;
                    btnClearLatch[0].Location = new Point(ckLoAlarmDO[j].Left + ckLoAlarmDO[j].Width + 5,  lbAlarmStatus.Top + ((vgap-3) * 2));
                    btnClearLatch[0].Click += new EventHandler(ClearCHAlarmLatchHandler);
                    this.Controls.Add(btnClearLatch[0]);
            

                    btnPowerOn.Location = new Point(lbAlarmStatus.Left + lbAlarmStatus.Width + 35, lbAlarmStatus.Top);
                    btnSafeValue.Location = new Point(btnPowerOn.Left, btnPowerOn.Top + 40);

                    rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                    rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                    rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);


                    this.Height = rdo_SA.Top + rdo_SA.Height + 5;
                    this.Width = rdo_PO.Left + rdo_PO.Width;
                }
                else
                {
                    // On these modules the alarm column starts right of the power-on button
                    // instead of under the alarm label.
                    if (ID.IndexOf("002") >= 0 || ID == "tAD4P2C2")
                    {
                        DOBase = btnPowerOn.Left + btnPowerOn.Width;
                        lbAlarmStatus.Location = new Point(DOBase, lbDOStatus.Top);
                    }
                    else
                        DOBase = lbAlarmStatus.Left;
                    
                    for (int j = 0; j < alarmDOCnt; j++)
                    {
                        ckHiAlarmDO[j] = new Label();
                        ckHiAlarmDO[j].Width = buttonWidth;
                        ckHiAlarmDO[j].Height = h;
                        ckHiAlarmDO[j].Name = "HiDO" + j.ToString();
                        ckHiAlarmDO[j].Text = "H:" + j.ToString();
                        ckHiAlarmDO[j].Tag = j;
                        ckHiAlarmDO[j].ForeColor = Color.Black;
                        // Each channel's column stacks, top to bottom: high label, high Clear
                        // Latch, low label, low Clear Latch.
                        ckHiAlarmDO[j].Location = new Point(DOBase + (j % 8) * (btnDO[j].Width + h_spacingBtn), lbAlarmStatus.Top + vgap + 2);
                        this.Controls.Add(ckHiAlarmDO[j]);

                        //clear latch button
                        btnClearLatch[j] = new Button();
                        btnClearLatch[j].Width = buttonWidth;
                        btnClearLatch[j].Height = h+5;
                        btnClearLatch[j].Name = "CLath" + j.ToString();
                        btnClearLatch[j].Text = "Clear Latch";
                        btnClearLatch[j].Tag = j;
                        btnClearLatch[j].ForeColor = Color.Black;

                        btnClearLatch[j].Location = new Point(DOBase + (j % 8) * ((btnDO[0].Width + h_spacingBtn)), ckHiAlarmDO[j].Top + 30);
                        btnClearLatch[j].Click += new EventHandler(ClearCHAlarmLatchHandler);
                        this.Controls.Add(btnClearLatch[j]);

                        ckLoAlarmDO[j] = new Label();
                        ckLoAlarmDO[j].Width = buttonWidth;
                        ckLoAlarmDO[j].Height = h;
                        ckLoAlarmDO[j].Name = "LoDO" + j.ToString();
                        ckLoAlarmDO[j].Text = "L:" + j.ToString();
                        ckLoAlarmDO[j].Tag = j;
                        ckLoAlarmDO[j].ForeColor = Color.Black;
                        ckLoAlarmDO[j].Location = new Point(DOBase + (j % 8) * ((btnDO[0].Width + h_spacingBtn)), btnClearLatch[j].Top +40);
                        this.Controls.Add(ckLoAlarmDO[j]);

                        btnClearLatch[j + alarmDOCnt] = new Button();
                        btnClearLatch[j + alarmDOCnt].Width = buttonWidth;
                        btnClearLatch[j + alarmDOCnt].Height = h+5;
                        btnClearLatch[j + alarmDOCnt].Name = "CLath" + j.ToString();
                        btnClearLatch[j + alarmDOCnt].Text = "Clear Latch";
                        // The tag is j + 4, not j + alarmDOCnt. ClearCHAlarmLatchHandler treats
                        // tags of 4 and above as low-alarm buttons for channel tag - 4.
                        btnClearLatch[j + alarmDOCnt].Tag = j + 4;
                        btnClearLatch[j + alarmDOCnt].ForeColor = Color.Black;
                        btnClearLatch[j + alarmDOCnt].Location = new Point(DOBase + (j % 8) * ((btnDO[0].Width + h_spacingBtn)), ckLoAlarmDO[j].Top + 30);
                        btnClearLatch[j + alarmDOCnt].Click += new EventHandler(ClearCHAlarmLatchHandler);
                        this.Controls.Add(btnClearLatch[j + alarmDOCnt]);
                       
                    }

                    if (ID.IndexOf("002") >= 0 || ID == "tAD4P2C2")
                    {
                        btnPowerOn.Location = new Point(btnDO[0].Left + 10, btnDO[0].Top + 40);
                        btnSafeValue.Location = new Point(btnDO[0].Left + 10, btnPowerOn.Top + 40);

                        rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                        rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                        rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);
                        // Sizes the control from the last clear-latch button, so
                        // btnClearLatch[DOCh * 2 - 1] must exist at this point.
                        this.Height = btnClearLatch[DOCh * 2 - 1].Top + btnClearLatch[0].Height + 10;
                        this.Width = btnClearLatch[DOCh * 2 - 1].Left + btnClearLatch[DOCh * 2 - 1].Width + 10;
                    }
                    else
                    {
                        this.Height = btnClearLatch[DOCh * 2 -1].Top + btnClearLatch[0].Height + 10;
                    }
                    
                }


                //dont set power on/ safe values


                if (gIO.module.ru87K && gIO.module.autoConfig)
                {
                    btnPowerOn.Enabled = false;
                    btnSafeValue.Enabled = false;
                }

            }
            catch (Exception e)
            {
                // The failure is reported and construction carries on, so any controls not yet
                // created stay null.
                EventCenter.Raise(e.Message, "Init DO failed ");
                return;
            }

        }

        //-------------------------------------------------------------------------------------------
        private void DOButtonHandler(object sender, EventArgs e)
        {
            short chtmp = 0;
            short bitvalue = 0;

            CmdDebug CmdTmp = new CmdDebug("");

            CmdTmp = new CmdDebug("AI_DOOutput");

            short uiDIOOutData = 0;
            // Outputs are written only in live-DO view. In the power-on/safe views the boxes show
            // stored values, and clicking them sends nothing.
            if (rdo_DO.Checked)
            {

                chtmp = short.Parse(((CheckBox)sender).Tag.ToString());
                if (btnDO[chtmp].Checked)
                    doBit[chtmp] = 1;
                else
                    doBit[chtmp] = 0;

                // When the protocol flag is positive, only the clicked channel is sent. Otherwise
                // the whole mask is sent with channel -1; for example, bits 1,0,1 pack to 5.
                if (gIO.useProtocol > 0)
                    bitvalue = AIProtocol.SetAI_DOOutput(gIO, ref CmdTmp, chtmp, doBit[chtmp]);
                else
                {
                    for (int i = 0; i < DOCh; i++)
                        uiDIOOutData += (short)(doBit[i] << i);

                    bitvalue = AIProtocol.SetAI_DOOutput(gIO, ref CmdTmp, -1, uiDIOOutData);
                }


            }



        }



        //-------------------------------------------------------------------------------------------
        public void UpdateAlarmDO(short[] alarmArr)
        {
            // This keeps a reference to the caller's array rather than a copy. It is indexed by DO
            // channel below.
            chAlarmMode = alarmArr;




            // In live view the module's DO and alarm state is read. In either stored view the
            // saved power-on/safe word is read instead, and the set buttons are disabled so stored
            // values cannot be written back over themselves.
            if (rdo_DO.Checked)
            {
                // An auto-configured RU-87Pn slot keeps them disabled, as InitDO set them.
                btnPowerOn.Enabled = btnSafeValue.Enabled = !(gIO.module.ru87K && gIO.module.autoConfig);

                GetAlarmDIOStatus();
            }
            else if (rdo_PO.Checked || rdo_SA.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                GetPowerOnSafeConfig();
            }
        }

        //-------------------------------------------------------------------------------------------
        private void ClearCHAlarmLatchHandler(object sender, EventArgs e)
        {

            short result = 0;
            
            short chIndex=0;



            short btnIndex = 0;

            // Modules with fewer than three AI channels have one Clear Latch button. It clears
            // both high and low latches on all channels (-1).
            if (AICh < 3) //7015 和 7016 clear latch btn只有一個,需要分開處理
            {
                result = ClearAlarmLatch(-1, 1); //high資料清除
                result = ClearAlarmLatch(-1, 0); //low 資料清除
            }
            else
            {
                btnIndex = short.Parse(((Button)sender).Tag.ToString());
                // Tags 0–3 clear the high latch of that channel. Tags 4 and up clear the low latch
                // of channel tag - 4.
                if (btnIndex < 4)
                    result = ClearAlarmLatch(btnIndex, 1);
                else
                    result = ClearAlarmLatch((short)(btnIndex - 4), 0);
            }
            
        }

        public short ClearAlarmLatch(short chIndex, short hilo)
        {
            short result = 0;
            CmdDebug CmdTmp = new CmdDebug("");
            // Offline, nothing is sent and 0 is returned.
            if (!OffLineFlag)
            {
                if (hilo == 0)
                {
                    CmdTmp = new CmdDebug("Clear_Low_AlarmLatch_" + chIndex.ToString());
                    result = AIProtocol.ClearAI_AlarmLatch(gIO, ref CmdTmp, (short)0, chIndex);

                }
                else
                {
                    CmdTmp = new CmdDebug("Clear_High_AlarmLatch_" + chIndex.ToString());
                    result = AIProtocol.ClearAI_AlarmLatch(gIO, ref CmdTmp, 1, chIndex);
                }
            }
            return result;
        }

        /// <summary>
        /// Clears the low latches, then the high latches, on all channels. Only the result of the
        /// high clear is returned.
        /// </summary>
        public short ClearAlarmLatch()
        {
            short result = 0;
            CmdDebug CmdTmp = new CmdDebug("");
            if (!OffLineFlag)
            {
                {
                    CmdTmp = new CmdDebug("Clear_Low_AlarmLatch");
                    result = AIProtocol.ClearAI_AlarmLatch(gIO, ref CmdTmp, (short)0, -1);
                }
                {
                    CmdTmp = new CmdDebug("Clear_High_AlarmLatch");
                    result = AIProtocol.ClearAI_AlarmLatch(gIO, ref CmdTmp, (short)1, -1);
                }
            }
            return result;
        }

        //-------------------------------------------------------------------------------------------
        private short GetAlarmDIOStatus()
        {
            short result = 0;
            short uiDIOOutData = 0;
            short uiDIInData = 0;
            CmdDebug CmdTmp = new CmdDebug("GetAlarmStatus_DIO");


            // Offline there is no module to read, so the local bits are packed and unpacked again
            // below. This leaves the displayed state unchanged.
            if (OffLineFlag)
            {
                for (int j = 0; j < DOCh; j++)
                    uiDIOOutData += (short)(doBit[j] << j);
                result = 0;
            }
            else
            {
                result = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref CmdTmp, ref alarmMode, ref uiDIOOutData, ref uiDIInData);

            }

          

            if (result == 0)
            {
                // Unpacks the output word into doBit before any checkbox is updated from it.
                Protocol.toBinary((uint)uiDIOOutData, DOCh, doBit);
                if (gIO.module.ID == "7026" || gIO.module.ID == "87002" || ID == "tAD4P2C2")
                {
                    for (int j = 0; j < DOCh; j++)
                    {
                        // Clear Latch is enabled only for channels whose alarm mode is 2. Any
                        // nonzero mode makes the output alarm-driven, so the box is disabled and
                        // only mirrors doBit.
                        if (chAlarmMode[j] == 2)
                        {
                            btnClearLatch[j].Enabled = true;
                            btnClearLatch[j + DOCh].Enabled = true;
                        }
                        else
                        {
                            btnClearLatch[j].Enabled = false;
                            btnClearLatch[j + DOCh].Enabled = false;
                        }

                        if (chAlarmMode[j] != 0)
                        {
                            btnDO[j].Enabled = false;
                            btnDO[j].Checked = false;
                            
                            if (doBit[j] == 1)
                                btnDO[j].Checked = true;
                            else
                                btnDO[j].Checked = false;
                        }
                        else
                        {
                            btnDO[j].Enabled = true;
                            btnDO[j].Enabled = true;
                            ckHiAlarmDO[j].Enabled = false;
                            ckLoAlarmDO[j].Enabled = false;
                            if (doBit[j] == 1)
                                btnDO[j].Checked = true;
                            else
                                btnDO[j].Checked = false;
                        }

                    }

                    getDOAlarmON();
                   
                }
                else 
                {
                    
                    if (alarmMode > 0)
                    {
                        if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                        {
                            btnClearLatch[0].Enabled = true;
                            btnDO[0].Enabled = false;
                            btnDO[1].Enabled = false;
                            btnDO[0].Checked = false;
                            btnDO[1].Checked = false;

                            // In the compact layout, output 0 drives the Low light and output 1
                            // drives the High light.
                            if (doBit[0] == 1)
                                ckLoAlarmDO[0].BackColor = Color.Red;
                            else
                                ckLoAlarmDO[0].BackColor = Color.White;
                            if (doBit[1] == 1)
                                ckHiAlarmDO[0].BackColor = Color.Red;
                            else
                                ckHiAlarmDO[0].BackColor = Color.White;
                        }
                        else
                        {
                            for (int j = 0; j < DOCh; j++)
                            {
                                btnDO[j].Enabled = false;
                                btnDO[j].Checked = false;
                                if (doBit[j] == 1)
                                    btnDO[j].Checked = true;
                                else
                                    btnDO[j].Checked = false;
                            }

                            getDOAlarmON();
                        }
                    }
                    else
                    {
                        if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                        {
                            for (int j = 0; j < DOCh; j++)//0 and 1爲第一組AI所產出的DIO
                            {
                                btnDO[j].Enabled = true;
                                btnDO[j].Enabled = true;
                                if (doBit[j] == 1)
                                    btnDO[j].Checked = true;
                                else
                                    btnDO[j].Checked = false;
                            }
                            ckHiAlarmDO[0].BackColor = Color.Gray;
                            ckLoAlarmDO[0].BackColor = Color.Gray;
                            btnClearLatch[0].Enabled = false;
                        }
                        else
                        {
                            for (int j = 0; j < DOCh; j++)
                            {
                                btnDO[j].Enabled = true;
                                btnDO[j].Enabled = true;

                                ckHiAlarmDO[j].Enabled = false;
                                ckLoAlarmDO[j].Enabled = false;
                                if (doBit[j] == 1)
                                    btnDO[j].Checked = true;
                                else
                                    btnDO[j].Checked = false;
                            }
                        }

                    }

                }
            }
            return result;

        }

        /// <summary>
        /// Reads the high/low alarm flags for all channels (-1) and colours each pair red when set
        /// and white when clear. Nothing changes if the read fails.
        /// </summary>
        private void getDOAlarmON()
        {
            short lo_hichanl;
            short hichanl;
            short lochanl;
            short dumdat = 0;
            byte[] hiAlarm = new byte[alarmDOCnt];
            byte[] lowAlarm = new byte[alarmDOCnt];
            short sw = 0;
            CmdDebug CmdTmp = new CmdDebug("GetAIAlarmON_HiLo");
            sw = AIProtocol.GetAIAlarmON_HiLo(gIO, ref CmdTmp, -1, out dumdat, out hichanl, hiAlarm,lowAlarm);

            if (sw == 0)
            {
                for (short i = 0; i < alarmDOCnt; i++)
                {
                    ckHiAlarmDO[i].Enabled = true;
                    ckLoAlarmDO[i].Enabled = true;

                    if (hiAlarm[i] == 1)
                        ckHiAlarmDO[i].BackColor = Color.Red;
                    else
                        ckHiAlarmDO[i].BackColor = Color.White;

                    if (lowAlarm[i] == 1)
                        ckLoAlarmDO[i].BackColor = Color.Red;
                    else
                        ckLoAlarmDO[i].BackColor = Color.White;
                }

            }
        }

       

        /// <summary>
        /// Both words are always written together, so the value not being changed is sent again
        /// from its current bit array.
        /// </summary>
        private short SetPowerOnSafeValue()
        {

            short uiresult = 0;
            CmdDebug CmdTmp = new CmdDebug("SetPower_Safe_AI");

            ushort powervalue = 0;
            ushort safevalue = 0;

            for (int i = 0; i < DOCh; i++)
                powervalue += (ushort)(powerOnBit[i] << i);

            for (int i = 0; i < DOCh; i++)
                safevalue += (ushort)(safeBit[i] << i);

            uiresult = AIProtocol.SetPower_Safe_AI(gIO, ref CmdTmp, powervalue, safevalue);
            // The cached words are updated only when the write returns 0.
            if (uiresult == 0)
            {
                powerONValue = powervalue;
                safeValue = safevalue;
            }

            return uiresult;
        }

        private short GetPowerOnSafeConfig()
        {
         
            short uiresult = 0;
            ushort powervalue = 0;

            ushort safevalue = 0;
            CmdDebug CmdTmp = new CmdDebug("GetPower_Safe_AI");
            // The cache and bit arrays are updated from whatever the read returned, without
            // checking uiresult.
            uiresult = AIProtocol.GetPower_Safe_AI(gIO, ref CmdTmp, out powervalue, out safevalue);
            powerONValue = powervalue;
            safeValue = safevalue;

     

            // Bits are unpacked by module doCh into arrays sized by DOCh at construction.
            Protocol.toBinary((uint)powervalue, gIO.module.doCh, powerOnBit);
            Protocol.toBinary((uint)safevalue, gIO.module.doCh, safeBit);


            for (short i = 0; i < DOCh; i++)
            {

                if (rdo_PO.Checked)
                {
                    if (powerOnBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }

            return uiresult;

        }

     

        private string ID
        {
            get {return gIO.module.ID;}
        }

        private short DOCh
        {
            get{return gIO.module.doCh;}
        }

        private short DICh
        {
            get{return gIO.module.diCh;}
        }

        private short AICh
        {
            get { return gIO.module.aiCh; }
        }

        
        /// <summary>
        /// Saves the outputs currently shown as the power-on value. The safe value is re-sent
        /// unchanged.
        /// </summary>
        private void btnSetPowerOn_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < DOCh; i++)
            {
                powerOnBit[i] = doBit[i];
            }
            SetPowerOnSafeValue();
        }

        /// <summary>
        /// Saves the outputs currently shown as the safe value. The power-on value is re-sent
        /// unchanged.
        /// </summary>
        private void btnSetSafeValue_Click(object sender, EventArgs e)
        {
            int i = 0;
            for (i = 0; i < DOCh; i++)
            {
                safeBit[i] = doBit[i];
            }
            SetPowerOnSafeValue();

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
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.lbAlarmStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(359, 50);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 74;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(361, 32);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 73;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(361, 11);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 72;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(244, 47);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 71;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(244, 11);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 70;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 11);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDOStatus.Text = "DO Status"; 
            // 
            // lbAlarmStatus
            // 
            this.lbAlarmStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbAlarmStatus.Location = new System.Drawing.Point(15, 63);
            this.lbAlarmStatus.Name = "lbAlarmStatus";
            this.lbAlarmStatus.Size = new System.Drawing.Size(109, 23);
            this.lbAlarmStatus.Text = "Alarm Status";
            // 
            //           DOAlarmCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAlarmStatus);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOAlarmCtrl";
            this.Size = new System.Drawing.Size(539, 212);
            this.ResumeLayout(false);
        }

	
      
    }
}
