using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class ChCJCCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lbChCJC;
        private void InitializeComponent()
        {
            this.lbChCJC = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // lbChCJC:
            this.lbChCJC.Location = new System.Drawing.Point(14, 0);
            this.lbChCJC.Name = "lbChCJC";
            this.lbChCJC.Size = new System.Drawing.Size(74, 17);
            this.lbChCJC.Text = "CJC Offset";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbChCJC);
            this.Name = "ChCJCCtrl";
            this.Size = new System.Drawing.Size(136, 335);
            this.ResumeLayout(false);
        }

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        CIO gIO;

        public ChCJCCtrl(CIO io, bool ifOffline)
        {
            //Get Version
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            // InitUI must run before the reads below, since GetChCJCOffset writes into the text
            // boxes it creates.
            InitUI(gIO.module.aiCh);

            for (short channel = 0; channel < gIO.module.aiCh; channel++)
            {
                GetChCJCOffset(channel);
            }
        }



        bool OffLineFlag = false;
        bool actived = false;

        Button[] upCJC;
        Button[] downCJC;
        TextBox[] txtCHCJC;

        private void InitUI(int aiCh)
        {

            try
            {

                int tempY;
                int tempX;
                int InitHeight;
                int chGap;

                InitHeight = 18;
                tempX = 20;

                upCJC = new System.Windows.Forms.Button[aiCh];
                downCJC = new System.Windows.Forms.Button[aiCh];
                txtCHCJC = new System.Windows.Forms.TextBox[aiCh];

                // 10- and 20-channel modules use a tighter row pitch so the taller column stays
                // compact.
                if ((aiCh == 10) || (aiCh == 20))
                {
                    chGap = 27;
                }
                else
                {
                    chGap = 30;
                }

                for (int i = 0; i < aiCh; i++)
                {

                    tempX = 20;

                    txtCHCJC[i] = new TextBox();
                    txtCHCJC[i].Width = 40;
                    txtCHCJC[i].Height = 25;
                    txtCHCJC[i].Name = "CJC" + i.ToString();
                    txtCHCJC[i].Text = "+00.00";
                    txtCHCJC[i].Location = new Point(tempX, InitHeight + i * chGap);
                    this.Controls.Add(txtCHCJC[i]);

                    tempX = tempX + txtCHCJC[i].Width + 5;

                    upCJC[i] = new Button();
                    upCJC[i].Width = 25;
                    upCJC[i].Height = 12;
                    upCJC[i].Name = "CP" + i.ToString();
                    // Tag holds the channel index, which the click handlers use to find the
                    // matching text box.
                    upCJC[i].Tag = i;
                    upCJC[i].Text = "+";
                    upCJC[i].Location = new Point(tempX, InitHeight + i * chGap);
                    this.Controls.Add(upCJC[i]);
                    upCJC[i].Click += new EventHandler(upEvent);

                    downCJC[i] = new Button();
                    downCJC[i].Width = 25;
                    downCJC[i].Height = 12;
                    downCJC[i].Name = "CN" + i.ToString();
                    downCJC[i].Text = "-";
                    downCJC[i].Tag = i;
                    // The down button sits directly under the 12-pixel-high up button, so both fit
                    // in one text-box row.
                    downCJC[i].Location = new Point(tempX, InitHeight + 12 + i * chGap);
                    this.Controls.Add(downCJC[i]);
                    downCJC[i].Click += new EventHandler(dwonEvent);
                    // In this module mode the step buttons start disabled, and UpdateCHCJCEnable
                    // leaves them so.
                    if ((gIO.module.ru87K == true) && (gIO.module.autoConfig == true))
                    {
                        downCJC[i].Enabled = false;
                        upCJC[i].Enabled = false;
                    }

                }
                // The control is sized from the last channel's down button, so this throws if aiCh
                // is 0. The catch below reports it instead.
                this.Height = (int)downCJC[gIO.module.aiCh - 1].Top + (int)downCJC[gIO.module.aiCh - 1].Height + 10;
                this.Width = (int)downCJC[gIO.module.aiCh - 1].Left + (int)downCJC[gIO.module.aiCh - 1].Width + 5;
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitAI failed ");
            }
        }



        private void upEvent(object sender, System.EventArgs e)
        {
            short error = 0;
            float value = 0;
            short Ch = 0;

            Ch = short.Parse(((Button)sender).Tag.ToString());
            // Parses whatever text the box holds, including user edits. Non-numeric text throws
            // here, because this handler has no try/catch.
            value = Convert.ToSingle(txtCHCJC[Ch].Text);
            value = value + 0.1f;

            // The upper clamp is inclusive (>= 40) but the lower one below uses < -40; both end at
            // exactly ±40.
            if (value >= 40)
                value = 40;
            error = SetChCJCOffset(Ch, value);

            // Reading back refreshes the text box with the device's stored value, so the display
            // shows what was actually written rather than the locally computed value.
            if (error == 0)
                error = GetChCJCOffset(Ch);

        }

        private void dwonEvent(object sender, System.EventArgs e)
        {
            float value = 0;
            short Ch = 0;
            short error = 0;

            Ch = short.Parse(((Button)sender).Tag.ToString());

            value = Convert.ToSingle(txtCHCJC[Ch].Text);
            value = value - 0.1f;

            if (value < -40)
                value = -40;

            error = SetChCJCOffset(Ch, value);

            if (error == 0)
                error = GetChCJCOffset(Ch);

        }

        public short SetChCJCOffset(short chIndex, float cjcOffset)
        {
            short ret = 0;

            CmdDebug bugTraceCmd = new CmdDebug("SetChCJC");
            string id = gIO.module.ID;
            // Scaling depends on which digit group the module ID contains: an ID containing "18"
            // is sent in tenths of a degree and one containing "19" in hundredths. If neither
            // matches, nothing is written and 0 is still returned, so the caller re-reads the
            // unchanged value.
            if (id.IndexOf("18") >= 0)
            {
                // The 0.05 half-step moves the value away from zero before the cast truncates
                // toward zero, so float noise from the 0.1 steps doesn't lose a tenth. For
                // example, 2.3f may be 2.2999; (2.2999+0.05)*10 = 23.499 casts to 23, while -2.3
                // gives -23.
                if (cjcOffset > 0)
                    ret = AIProtocol.SetCJCOffset(gIO, ref bugTraceCmd, chIndex, (short)((cjcOffset + 0.05) * 10));
                else
                    ret = AIProtocol.SetCJCOffset(gIO, ref bugTraceCmd, chIndex, (short)((cjcOffset - 0.05) * 10));
            }
            else if (id.IndexOf("19") >= 0)
            {
                // Rounded as the branch above, in hundredths: 2.1f * 100 = 209.99 is sent as 210.
                if (cjcOffset > 0)
                    ret = AIProtocol.SetCJCOffset(gIO, ref bugTraceCmd, chIndex, (short)((cjcOffset + 0.005) * 100));
                else
                    ret = AIProtocol.SetCJCOffset(gIO, ref bugTraceCmd, chIndex, (short)((cjcOffset - 0.005) * 100));
            }



            return ret;
        }

        /// <summary>
        /// Enables the step buttons only for thermocouple channel types, and disables them for
        /// every other type.
        /// </summary>
        public void UpdateCHCJCEnable(bool isMultiType, byte[] channelType)
        {
            if ((gIO.module.ru87K == true) && (gIO.module.autoConfig == true))
                return;
            if (isMultiType)
            {
                for (int ch = 0; ch < AICh; ch++)
                {
                    // In multi-type mode channelType must have at least AICh entries, or indexing
                    // throws.
                    if (channelType[ch] >= 14 && channelType[ch] <= 25) //Only thermocouple type 14~25 have CJC 
                    {
                        upCJC[ch].Enabled = true;
                        downCJC[ch].Enabled = true;
                    }
                    else
                    {
                        upCJC[ch].Enabled = false;
                        downCJC[ch].Enabled = false;
                    }
                }
            }
            else
            {
                for (int ch = 0; ch < AICh; ch++)
                {
                    // In single-type mode every channel follows the type of channel 0, so
                    // channelType needs only one element.
                    if (channelType[0] >= 14 && channelType[0] <= 25) //Only thermocouple type 14~25 have CJC 
                    {
                        upCJC[ch].Enabled = true;
                        downCJC[ch].Enabled = true;
                    }
                    else
                    {
                        upCJC[ch].Enabled = false;
                        downCJC[ch].Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the protocol error code, where 0 means success. Exceptions are reported through
        /// EventCenter, and the method then returns 0.
        /// </summary>
        public short GetChCJCOffset(short chIndex)
        {
            short ret = 0;
            float yValue = 0;
            string id = gIO.module.ID;
            CmdDebug bugTraceCmd = new CmdDebug("GetChCJC");

            try
            {
                ret = AIProtocol.GetCJCOffset(gIO, ref bugTraceCmd, chIndex, ref yValue);
                // On a nonzero return the text box keeps its previous value, which is "+00.00" for
                // a channel that was never read.
                if (ret == 0)
                    txtCHCJC[chIndex].Text = String.Format("{0:0.00}", yValue);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChCJCOffset");
            }

            return ret;
        }

        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        public string ID
        {
            get
            {
                return this.gIO.module.ID;
            }
        }
        public Int16 AICh
        {
            get
            {
                return this.gIO.module.aiCh;
            }
        }
    }
}
