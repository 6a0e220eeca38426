using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// The LED display of the D models (7011D/7012D/7013D/7014D/7016D...): what it shows, the
    /// module's own data ($AA81) or the host's ($AA82), and the data sent while the host has it.
    /// Only IDs containing "D" have a display; the others get the panel disabled.
    /// </summary>
    public class LEDCtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private Label lbLED;
        private ComboBox cboLEDOption;
        private Label lbLedData;
        private TextBox txtLEDData;
        private Button btnSetLED;

        private CIO gIO;
        private bool OffLineFlag = false;
        private bool activated = false;

        public LEDCtrl(CIO io, bool ifOffline)
        {
            Assembly thisasm = Assembly.GetExecutingAssembly();
            AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            // InitializeComponent creates the controls, so it must run before any of them is
            // touched.
            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            // The test is case-sensitive, so only a capital D in the ID counts.
            if (gIO.module.ID.IndexOf("D") >= 0)
            {
                GetLEDMode();
                // the data is live: offline there is no display to send it to
                btnSetLED.Enabled = !OffLineFlag;
            }
            else
            {
                cboLEDOption.Enabled = false;
                btnSetLED.Enabled = false;
            }
            // On auto-configured modules the mode stays shown but locked. The data button is
            // unaffected.
            if (gIO.module.ru87K && gIO.module.autoConfig)
                cboLEDOption.Enabled = false;
            // Set last, so selecting the mode during construction writes nothing to the device.
            activated = true;
        }

        /// <summary>
        /// Mode 1 (module data) is item 0, mode 2 (host control) item 1.
        /// </summary>
        private void GetLEDMode()
        {
            short mode = 0;
            CmdDebug cd = new CmdDebug("GetLEDMode");
            // A failed read or a mode outside 1 to 2 leaves the selection as it was.
            if (CFProtocol.GetLEDMode_CF(gIO, ref cd, ref mode) == 0 && mode >= 1 && mode <= 2)
            {
                // The previous flag is restored rather than set to true, because the constructor
                // calls this before activated becomes true.
                bool was = activated;
                activated = false;
                cboLEDOption.SelectedIndex = mode - 1;
                activated = was;
            }
        }

        private void cboLEDOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                CmdDebug cd = new CmdDebug("SetLEDMode");
                // The mode is read back only after a successful write. A failed write leaves the
                // user's choice showing.
                if (CFProtocol.SetLEDMode_CF(gIO, ref cd, (short)(cboLEDOption.SelectedIndex + 1)) == 0)
                    GetLEDMode();
            }
        }

        private void btnSetLED_Click(object sender, EventArgs e)
        {
            CmdDebug cd = new CmdDebug("Send LED Data");
            // The return code is not checked, and the text is sent unchanged.
            CFProtocol.SetLEDData_CF(gIO, ref cd, txtLEDData.Text);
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
            this.lbLED = new System.Windows.Forms.Label();
            this.cboLEDOption = new System.Windows.Forms.ComboBox();
            this.lbLedData = new System.Windows.Forms.Label();
            this.txtLEDData = new System.Windows.Forms.TextBox();
            this.btnSetLED = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbLED
            // 
            this.lbLED.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbLED.Location = new System.Drawing.Point(15, 8);
            this.lbLED.Name = "lbLED";
            this.lbLED.Size = new System.Drawing.Size(110, 23);
            this.lbLED.Text = "LED Display";
            // 
            // cboLEDOption
            // 
            this.cboLEDOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLEDOption.Items.AddRange(new object[] {
            "Show AI Value",
            "Host Control"});
            this.cboLEDOption.Location = new System.Drawing.Point(130, 6);
            this.cboLEDOption.Name = "cboLEDOption";
            this.cboLEDOption.Size = new System.Drawing.Size(133, 23);
            this.cboLEDOption.TabIndex = 1;
            this.cboLEDOption.SelectedIndexChanged += new System.EventHandler(this.cboLEDOption_SelectedIndexChanged);
            // 
            // lbLedData
            // 
            this.lbLedData.Location = new System.Drawing.Point(15, 40);
            this.lbLedData.Name = "lbLedData";
            this.lbLedData.Size = new System.Drawing.Size(110, 21);
            this.lbLedData.Text = "LED Data";
            // 
            // txtLEDData
            // 
            this.txtLEDData.Location = new System.Drawing.Point(130, 38);
            this.txtLEDData.Name = "txtLEDData";
            this.txtLEDData.Size = new System.Drawing.Size(133, 23);
            this.txtLEDData.TabIndex = 2;
            // 
            // btnSetLED
            // 
            this.btnSetLED.Location = new System.Drawing.Point(270, 36);
            this.btnSetLED.Name = "btnSetLED";
            this.btnSetLED.Size = new System.Drawing.Size(133, 27);
            this.btnSetLED.TabIndex = 3;
            this.btnSetLED.Text = "Write Data To LED";
            this.btnSetLED.Click += new System.EventHandler(this.btnSetLED_Click);
            // 
            // LEDCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbLED);
            this.Controls.Add(this.cboLEDOption);
            this.Controls.Add(this.lbLedData);
            this.Controls.Add(this.txtLEDData);
            this.Controls.Add(this.btnSetLED);
            this.Name = "LEDCtrl";
            this.Size = new System.Drawing.Size(410, 70);
            this.ResumeLayout(false);
        }
    }
}
