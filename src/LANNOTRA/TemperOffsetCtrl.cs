using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Per-channel temperature offset of a temperature input (thermocouple or RTD), in 0.1 °C
    /// steps from -12.8 to +12.7 °C: a text box with +/- buttons per channel, the same layout as
    /// ChCJCCtrl (per-channel CJC offset), which hosts place beside it.
    /// </summary>
    public class TemperOffsetCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lbTemper;
        private void InitializeComponent()
        {
            this.lbTemper = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // lbTemper:
            this.lbTemper.Location = new System.Drawing.Point(14, 0);
            this.lbTemper.Name = "lbTemper";
            this.lbTemper.Size = new System.Drawing.Size(100, 17);
            this.lbTemper.Text = "Temper. Offset";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbTemper);
            this.Name = "TemperOffsetCtrl";
            this.Size = new System.Drawing.Size(136, 335);
            this.ResumeLayout(false);
        }

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        CIO gIO;
        bool OffLineFlag = false;

        Button[] upTemper;
        Button[] downTemper;
        TextBox[] txtTemper;

        /// <summary>
        /// Builds one row per analog input channel, then fills each row from the module. InitUI
        /// must run first because GetTemperOffset writes into txtTemper.
        /// </summary>
        public TemperOffsetCtrl(CIO io, bool ifOffline)
        {
            //Get Version
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            InitUI(gIO.module.aiCh);

            // A channel whose read fails keeps the placeholder "+00.0".
            for (short channel = 0; channel < gIO.module.aiCh; channel++)
            {
                GetTemperOffset(channel);
            }
        }

        private void InitUI(int aiCh)
        {
            try
            {
                int InitHeight = 18;
                int tempX;
                // Row pitch is 27 px for 10 or 20 channels, else 30. With 30, channel 3's row
                // starts at 18 + 3 * 30 = 108.
                int chGap = ((aiCh == 10) || (aiCh == 20)) ? 27 : 30;

                upTemper = new System.Windows.Forms.Button[aiCh];
                downTemper = new System.Windows.Forms.Button[aiCh];
                txtTemper = new System.Windows.Forms.TextBox[aiCh];

                for (int i = 0; i < aiCh; i++)
                {
                    tempX = 20;

                    txtTemper[i] = new TextBox();
                    txtTemper[i].Width = 40;
                    txtTemper[i].Height = 25;
                    txtTemper[i].Name = "TO" + i.ToString();
                    txtTemper[i].Text = "+00.0";
                    txtTemper[i].Location = new Point(tempX, InitHeight + i * chGap);
                    this.Controls.Add(txtTemper[i]);

                    tempX = tempX + txtTemper[i].Width + 5;

                    upTemper[i] = new Button();
                    upTemper[i].Width = 25;
                    upTemper[i].Height = 12;
                    upTemper[i].Name = "TP" + i.ToString();
                    // Tag carries the channel index that upEvent and downEvent parse back to a
                    // short.
                    upTemper[i].Tag = i;
                    upTemper[i].Text = "+";
                    upTemper[i].Location = new Point(tempX, InitHeight + i * chGap);
                    this.Controls.Add(upTemper[i]);
                    upTemper[i].Click += new EventHandler(upEvent);

                    downTemper[i] = new Button();
                    downTemper[i].Width = 25;
                    downTemper[i].Height = 12;
                    downTemper[i].Name = "TN" + i.ToString();
                    downTemper[i].Text = "-";
                    downTemper[i].Tag = i;
                    // The minus button sits 12 px below the plus button, which is the plus
                    // button's height, so the pair stacks beside the text box.
                    downTemper[i].Location = new Point(tempX, InitHeight + 12 + i * chGap);
                    this.Controls.Add(downTemper[i]);
                    downTemper[i].Click += new EventHandler(downEvent);
                    // With ru87K and autoConfig both set, the offsets can be read but not stepped.
                    // UpdateCHTemperEnable later sets Enabled from the range alone.
                    if ((gIO.module.ru87K == true) && (gIO.module.autoConfig == true))
                    {
                        downTemper[i].Enabled = false;
                        upTemper[i].Enabled = false;
                    }
                }
                // The control is sized to the last minus button. For 8 channels at 30 px, height =
                // (18 + 12 + 7 * 30) + 12 + 10 = 262 and width = 65 + 25 + 5 = 95. With no
                // channels the index throws and the catch reports it.
                this.Height = (int)downTemper[aiCh - 1].Top + (int)downTemper[aiCh - 1].Height + 10;
                this.Width = (int)downTemper[aiCh - 1].Left + (int)downTemper[aiCh - 1].Width + 5;
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitTemperOffset failed ");
            }
        }

        private void upEvent(object sender, System.EventArgs e)
        {
            StepOffset(short.Parse(((Button)sender).Tag.ToString()), 0.1f);
        }

        private void downEvent(object sender, System.EventArgs e)
        {
            StepOffset(short.Parse(((Button)sender).Tag.ToString()), -0.1f);
        }

        /// <summary>
        /// Writes the shown offset plus step, held within -12.8..+12.7 °C, then reads it back.
        /// </summary>
        private void StepOffset(short ch, float step)
        {
            try
            {
                // The text is parsed with the current culture. Text that will not parse throws, is
                // reported below, and nothing is written. Float sums can overshoot: 12.6 + 0.1
                // gives just over 12.7, which the clamp turns into 12.7.
                float value = Convert.ToSingle(txtTemper[ch].Text) + step;
                if (value > 12.7f)
                    value = 12.7f;
                if (value < -12.8f)
                    value = -12.8f;
                // Only a successful write is read back, so the box shows the module's value. After
                // a failure it keeps the old text.
                if (SetTemperOffset(ch, value) == 0)
                    GetTemperOffset(ch);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetTemperOffset");
            }
        }

        public short SetTemperOffset(short chIndex, float offset)
        {
            CmdDebug bugTraceCmd = new CmdDebug("SetTemperOffset_" + chIndex.ToString());
            return AIProtocol.SetTemperOffset(gIO, ref bugTraceCmd, chIndex, offset);
        }

        /// <summary>
        /// Reads channel chIndex's offset into its text box; 0 on success.
        /// </summary>
        public short GetTemperOffset(short chIndex)
        {
            short ret = 0;
            float offset = 0;
            CmdDebug bugTraceCmd = new CmdDebug("GetTemperOffset_" + chIndex.ToString());
            try
            {
                ret = AIProtocol.GetTemperOffset(gIO, ref bugTraceCmd, chIndex, ref offset);
                if (ret == 0)
                    txtTemper[chIndex].Text = String.Format("{0:+00.0;-00.0}", offset);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetTemperOffset");
            }
            return ret;
        }

        /// <summary>
        /// Enables a channel's +/- buttons only while its type is a temperature type (a range in
        /// °C: thermocouple or RTD). With one module-wide type, channelType[0] decides for all.
        /// </summary>
        public void UpdateCHTemperEnable(bool isMultiType, byte[] channelType)
        {
            for (int ch = 0; ch < gIO.module.aiCh; ch++)
            {
                // With multiple types, channelType needs an entry per channel. Otherwise only its
                // first entry is read.
                byte tt = isMultiType ? channelType[ch] : channelType[0];
                // A type counts as temperature when its range code text ends in "°C". A null range
                // code counts as not temperature.
                bool temperature = Var.gsRangeCode[tt] != null && Var.gsRangeCode[tt].EndsWith("°C");
                upTemper[ch].Enabled = temperature;
                downTemper[ch].Enabled = temperature;
            }
        }
    }
}
