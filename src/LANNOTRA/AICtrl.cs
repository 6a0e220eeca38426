using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// AI grid: one row per channel with its value as the module sends it (engineering, % of FSR
    /// or 2's complement hex, FF bits 0-1), its enable box and, for modules with a code per
    /// channel, its type code with a Set button. Ten rows to a column. Offline there is no value
    /// to read; enable and type codes work on the command database.
    /// </summary>
    public class AICtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private Label lbAIStatus;
        private Label[] lbCH;
        private Label[] lbAIVal;
        private CheckBox[] ckEnable;
        private ComboBox[] cboChType;
        private Button[] btnSetType;

        private CIO gIO;
        private bool OffLineFlag = false;
        private bool ifMultiTypeCode = false;
        private bool activated = false;
        private byte[] supportChannelTypeCode;
        /// <summary>
        /// The control's own codes: one per channel when multi, else the module's TT in [0].
        /// Hosts replace their array with the one UpdateAI returns.
        /// </summary>
        private byte[] useChTypeCode;
        private string[] aiText;
        private float[] aiValue;
        private short[] aiHex;
        private byte[] chEnable;

        public AICtrl(CIO io, bool ifOffline, bool multiTypeCode, byte[] supportChTypeCode, byte[] useChTypeCode)
        {
            Assembly thisasm = Assembly.GetExecutingAssembly();
            AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            ifMultiTypeCode = multiTypeCode;
            supportChannelTypeCode = supportChTypeCode;
            InitAI();
        }

        private short AICh { get { return gIO.module.aiCh; } }

        private void InitAI()
        {
            // This stays false while the rows are rebuilt, so no handler acts on a half-built
            // grid. It is set again after the catch, so it is true even when the rebuild failed.
            activated = false;
            try
            {
                if (lbCH != null)
                {
                    // Entries can be null: enable boxes exist only when there is more than one
                    // channel, and combos and Set buttons only with per-channel codes.
                    foreach (Control[] row in new Control[][] { lbCH, lbAIVal, ckEnable, cboChType, btnSetType })
                        foreach (Control c in row)
                            if (c != null)
                            {
                                this.Controls.Remove(c);
                                c.Dispose();
                            }
                }
                lbCH = new Label[AICh];
                lbAIVal = new Label[AICh];
                ckEnable = new CheckBox[AICh];
                cboChType = new ComboBox[AICh];
                btnSetType = new Button[AICh];
                aiText = new string[AICh];
                aiValue = new float[AICh];
                aiHex = new short[AICh];
                chEnable = new byte[AICh];
                // With per-channel codes there is one slot per channel, filled from the module
                // below. Otherwise the single slot holds TT.
                useChTypeCode = new byte[ifMultiTypeCode ? AICh : 1];
                useChTypeCode[0] = (byte)gIO.TT;

                // Sizing starts from the status label, so the control is never smaller than it.
                int right = lbAIStatus.Right, bottom = lbAIStatus.Bottom;
                for (int i = 0; i < AICh; i++)
                {
                    // ten rows to a column; a column is 330 wide
                    int x = 10 + (i / 10) * 330;
                    // For example, channel 13 lands in column 1 (x 340), row 3 (78 below the first
                    // row).
                    int y = lbAIStatus.Bottom + 5 + (i % 10) * 26;
                    lbCH[i] = new Label();
                    lbCH[i].Name = "CH" + i.ToString();
                    lbCH[i].Text = "CH:" + i.ToString();
                    lbCH[i].Bounds = new Rectangle(x, y + 3, 45, 20);
                    this.Controls.Add(lbCH[i]);

                    lbAIVal[i] = new Label();
                    lbAIVal[i].Name = "AIVal" + i.ToString();
                    lbAIVal[i].Text = "";
                    lbAIVal[i].BorderStyle = BorderStyle.FixedSingle;
                    lbAIVal[i].TextAlign = ContentAlignment.MiddleRight;
                    lbAIVal[i].BackColor = Color.White;
                    lbAIVal[i].Bounds = new Rectangle(x + 45, y, 80, 22);
                    this.Controls.Add(lbAIVal[i]);
                    x += 130;

                    // a single-channel module has nothing to enable
                    if (AICh > 1)
                    {
                        ckEnable[i] = new CheckBox();
                        ckEnable[i].Name = "En" + i.ToString();
                        ckEnable[i].Tag = i;
                        ckEnable[i].Bounds = new Rectangle(x, y, 20, 22);
                        ckEnable[i].CheckedChanged += new EventHandler(OnEnableChanged);
                        this.Controls.Add(ckEnable[i]);
                    }
                    x += 25;

                    if (ifMultiTypeCode)
                    {
                        cboChType[i] = new ComboBox();
                        cboChType[i].Name = "CT" + i.ToString();
                        cboChType[i].DropDownStyle = ComboBoxStyle.DropDownList;
                        cboChType[i].Bounds = new Rectangle(x, y, 125, 22);
                        foreach (byte code in supportChannelTypeCode)
                            cboChType[i].Items.Add("[" + Utility.Hex(code, 2) + "] " + Var.gsRangeCode[code]);
                        this.Controls.Add(cboChType[i]);
                        x += 128;

                        btnSetType[i] = new Button();
                        btnSetType[i].Name = "TS" + i.ToString();
                        btnSetType[i].Text = "Set";
                        btnSetType[i].Tag = i;
                        btnSetType[i].Bounds = new Rectangle(x, y, 40, 22);
                        btnSetType[i].Click += new EventHandler(OnSetTypeClick);
                        this.Controls.Add(btnSetType[i]);
                        x += 45;
                    }
                    right = Math.Max(right, x);
                    bottom = Math.Max(bottom, y + 22);
                }
                this.Width = right + 10;
                this.Height = bottom + 10;

                GetEnable();
                if (ifMultiTypeCode)
                    for (short ch = 0; ch < AICh; ch++)
                        GetChTypeCode(ch);
            }
            catch (Exception x)
            {
                EventCenter.Raise(x.Message, "Init AI failed ");
            }
            activated = true;
        }

        /// <summary>
        /// Rebuilds the rows after the host changed module.aiCh (single-ended 16/20 channels,
        /// differential 8/10).
        /// </summary>
        public void UpdateUI(bool isSingleEnded, byte[] supportChTypeCode)
        {
            supportChannelTypeCode = supportChTypeCode;
            InitAI();
        }

        /// <summary>
        /// Reads every channel and shows its data; returns the type codes in use (the module's TT
        /// when the module has one code).
        /// </summary>
        public byte[] UpdateAI()
        {
            // With a single code, TT is read again on every pass.
            if (!ifMultiTypeCode)
                useChTypeCode[0] = (byte)gIO.TT;
            // offline there is no value; an AO module in this window has no inputs to read
            if (OffLineFlag || AICh == 0)
                return useChTypeCode;
            CmdDebug cd = new CmdDebug("ReadAIData");
            short readOK = AIProtocol.ReadAIData(gIO, ref cd, aiText);
            // When a read fails, the labels, aiValue and aiHex keep their last values.
            if (readOK == 0)
            {
                for (int i = 0; i < AICh; i++)
                {
                    // The low two bits of FF select the data format.
                    aiValue[i] = ToValue(aiText[i], (short)(gIO.FF & 3), out aiHex[i]);
                    lbAIVal[i].Text = aiText[i];
                }
            }
            return useChTypeCode;
        }

        /// <summary>
        /// A channel's data as a number: the 2's complement word for data format 2 (hex also in
        /// hex), else the engineering or percent value.
        /// </summary>
        public static float ToValue(string data, short dataFormat, out short hex)
        {
            hex = 0;
            // Missing or empty data counts as 0.
            if (string.IsNullOrEmpty(data))
                return 0;
            if (dataFormat == 2)
            {
                // Data format 2 sends a 16-bit 2's complement word in hex. Parsing it unsigned and
                // then casting keeps the bits, so "FFFF" gives -1 and "8000" gives -32768.
                hex = (short)Convert.ToUInt16(data, 16);
                return hex;
            }
            // The invariant culture makes "." the decimal point whatever the system locale. Text
            // that does not parse throws.
            return float.Parse(data, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The last pass's values, hex words and enable bits, and the data format they are in.
        /// </summary>
        public void GetAIStatus(float[] eng, short[] hex, byte[] enable, ref short dataFormat)
        {
            // Only indexes below both AICh and each array's length are copied. Longer arrays keep
            // their tail.
            for (int i = 0; i < AICh; i++)
            {
                if (i < eng.Length) eng[i] = aiValue[i];
                if (i < hex.Length) hex[i] = aiHex[i];
                if (i < enable.Length) enable[i] = chEnable[i];
            }
            dataFormat = (short)(gIO.FF & 3);
        }

        /// <summary>
        /// Reads channel ch's type code into the control and its combo.
        /// </summary>
        public short GetChTypeCode(short ch)
        {
            byte tt = 0;
            CmdDebug cd = new CmdDebug("GetChTypeCode_" + ch.ToString());
            short ret = Protocol.GetChTypeCode(gIO, ref cd, ch, ref tt);
            // A channel past the array, as with a single code, is not stored.
            if (ret == 0 && ch < useChTypeCode.Length)
            {
                useChTypeCode[ch] = tt;
                // The items are matched on the two hex digits after "[", so this depends on the
                // "[hh] name" text that InitAI builds.
                if (cboChType[ch] != null)
                    for (int k = 0; k < cboChType[ch].Items.Count; k++)
                        if (Convert.ToByte(((string)cboChType[ch].Items[k]).Substring(1, 2), 16) == tt)
                            cboChType[ch].SelectedIndex = k;
            }
            return ret;
        }

        private void OnSetTypeClick(object sender, EventArgs e)
        {
            // Tag holds the channel index set in InitAI.
            short ch = Convert.ToInt16(((Button)sender).Tag);
            // With nothing selected there is no code to send.
            if (cboChType[ch].SelectedIndex < 0)
                return;
            byte tt = Convert.ToByte(((string)cboChType[ch].SelectedItem).Substring(1, 2), 16);
            CmdDebug cd = new CmdDebug("SetChTypeCode_" + ch.ToString());
            short ret = Protocol.SetChTypeCode(gIO, ref cd, ch, tt);
            if (ret != 0)
                EventCenter.ConfigEvent(0, cd.cmdName, "Cmd=" + cd.cmd + "; Rec=" + cd.rec);
            // The code is read back even after a failed set, so the combo and useChTypeCode show
            // what the module holds.
            GetChTypeCode(ch);
        }

        private void GetEnable()
        {
            // A single channel counts as always enabled and is not queried. With no channels there
            // is nothing to read.
            if (AICh < 2)
            {
                if (AICh == 1)
                    chEnable[0] = 1;
                return;
            }
            uint mask = 0;
            CmdDebug cd = new CmdDebug("GetChannelEnable");
            // If the mask cannot be read, every channel is shown as enabled.
            if (AIProtocol.GetChannelEnable(gIO, ref cd, ref mask) != 0)
                mask = 0xFFFFFFFF;
            // Setting Checked raises CheckedChanged. Clearing activated keeps OnEnableChanged from
            // writing the mask back in the middle of a refresh, and the earlier state is restored
            // afterwards.
            bool was = activated;
            activated = false;
            for (int i = 0; i < AICh; i++)
            {
                // Bit i is channel i, so a mask of 0x5 enables channels 0 and 2 only.
                chEnable[i] = (byte)((mask >> i) & 1);
                ckEnable[i].Checked = chEnable[i] == 1;
                lbAIVal[i].BackColor = chEnable[i] == 1 ? Color.White : Color.LightGray;
            }
            activated = was;
        }

        private void OnEnableChanged(object sender, EventArgs e)
        {
            if (!activated)
                return;
            uint mask = 0;
            // The mask is rebuilt from every box, so one change writes the bits of all channels.
            for (int i = 0; i < AICh; i++)
                if (ckEnable[i].Checked)
                    mask |= 1u << i;
            CmdDebug cd = new CmdDebug("SetChannelEnable");
            AIProtocol.SetChannelEnable(gIO, ref cd, mask);
            // Reading the mask back shows what the module accepted.
            GetEnable();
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
            this.lbAIStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbAIStatus
            // 
            this.lbAIStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbAIStatus.Location = new System.Drawing.Point(10, 8);
            this.lbAIStatus.Name = "lbAIStatus";
            this.lbAIStatus.Size = new System.Drawing.Size(93, 23);
            this.lbAIStatus.Text = "AI Status";
            // 
            // AICtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAIStatus);
            this.Name = "AICtrl";
            this.Size = new System.Drawing.Size(330, 120);
            this.ResumeLayout(false);
        }
    }
}
