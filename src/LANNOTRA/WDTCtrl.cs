using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// The host watchdog: enable and timeout (0.1 s units), read once and written by Set, and the
    /// module's watchdog timeout flag, read on every UpdateWDT, with its Clear button. Offline the
    /// settings are those of the command database and there is no flag.
    /// </summary>
    public class WDTCtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private Label lbWDT;
        private CheckBox ckEnable;
        private Label lbTimeout;
        private NumericUpDown txtTimeout;
        private Button btnSetWDT;
        private Label lbFlag;
        private Label lbFlagState;
        private Button btnClearFlag;

        private bool OffLineFlag = false;
        private CIO gIO;

        public WDTCtrl(CIO io, bool ifOffline)
        {
            Assembly thisasm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            // Offline the module status is never read because UpdateWDT returns at once, so the
            // flag shows "-" and cannot be cleared.
            if (OffLineFlag)
            {
                btnClearFlag.Enabled = false;
                lbFlagState.Text = "-";
            }
            // With ru87K and autoConfig both set, the settings are shown but not written.
            if (gIO.module.ru87K && gIO.module.autoConfig == true)
                btnSetWDT.Enabled = false;
            GetWDT();
        }

        private void GetWDT()
        {
            short enable = 0, timeout = 0;
            CmdDebug cd = new CmdDebug("GetHostWDT");
            short OK = Protocol.GetHostWDT(gIO, ref cd, ref enable, ref timeout);
            if (OK == 0)
            {
                ckEnable.Checked = enable != 0;
                // NumericUpDown.Value throws outside Minimum..Maximum, so the read timeout is held
                // to 1..255: 0 shows as 1 and 300 as 255.
                txtTimeout.Value = Math.Max(txtTimeout.Minimum, Math.Min(txtTimeout.Maximum, timeout));
            }
        }

        /// <summary>
        /// Reads the module status (~AA0) and shows the watchdog timeout flag.
        /// </summary>
        public void UpdateWDT()
        {
            if (OffLineFlag)
                return;
            short status = 0;
            CmdDebug cd = new CmdDebug("GetModuleStatus");
            short OK = Protocol.GetModuleStatus(gIO, ref cd, ref status);
            if (OK == 0)
            {
                // Bit 2 (0x04) of the status is the watchdog timeout flag. Status 0x06 reads
                // Timeout and 0x02 reads OK.
                bool timeout = (status & 0x04) != 0;
                lbFlagState.Text = timeout ? "Timeout" : "OK";
                lbFlagState.BackColor = timeout ? Color.Red : Color.Lime;
            }
        }

        private void btnSetWDT_Click(object sender, EventArgs e)
        {
            CmdDebug cd = new CmdDebug("SetHostWDT");
            short OK = Protocol.SetHostWDT(gIO, ref cd, (short)(ckEnable.Checked ? 1 : 0), (short)txtTimeout.Value);
            // Reading back after a successful write shows what the module kept.
            if (OK == 0)
                GetWDT();
        }

        private void btnClearFlag_Click(object sender, EventArgs e)
        {
            CmdDebug cd = new CmdDebug("ClearWDTFlag");
            short OK = Protocol.ClearWDTFlag(gIO, ref cd);
            // Re-reading shows the flag's state after the clear.
            if (OK == 0)
                UpdateWDT();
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
            this.lbWDT = new System.Windows.Forms.Label();
            this.ckEnable = new System.Windows.Forms.CheckBox();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.NumericUpDown();
            this.btnSetWDT = new System.Windows.Forms.Button();
            this.lbFlag = new System.Windows.Forms.Label();
            this.lbFlagState = new System.Windows.Forms.Label();
            this.btnClearFlag = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbWDT
            // 
            this.lbWDT.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbWDT.Location = new System.Drawing.Point(15, 17);
            this.lbWDT.Name = "lbWDT";
            this.lbWDT.Size = new System.Drawing.Size(200, 23);
            this.lbWDT.Text = "Host Watchdog";
            // 
            // ckEnable
            // 
            this.ckEnable.Location = new System.Drawing.Point(20, 50);
            this.ckEnable.Name = "ckEnable";
            this.ckEnable.Size = new System.Drawing.Size(200, 22);
            this.ckEnable.Text = "Enable Host Watchdog";
            // 
            // lbTimeout
            // 
            this.lbTimeout.Location = new System.Drawing.Point(20, 82);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(150, 20);
            this.lbTimeout.Text = "Timeout (0.1 s)";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(175, 80);
            this.txtTimeout.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(70, 24);
            this.txtTimeout.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // btnSetWDT
            // 
            this.btnSetWDT.Location = new System.Drawing.Point(20, 115);
            this.btnSetWDT.Name = "btnSetWDT";
            this.btnSetWDT.Size = new System.Drawing.Size(102, 26);
            this.btnSetWDT.Text = "Set";
            this.btnSetWDT.Click += new System.EventHandler(this.btnSetWDT_Click);
            // 
            // lbFlag
            // 
            this.lbFlag.Location = new System.Drawing.Point(20, 160);
            this.lbFlag.Name = "lbFlag";
            this.lbFlag.Size = new System.Drawing.Size(150, 20);
            this.lbFlag.Text = "Watchdog Flag";
            // 
            // lbFlagState
            // 
            this.lbFlagState.Location = new System.Drawing.Point(175, 158);
            this.lbFlagState.Name = "lbFlagState";
            this.lbFlagState.Size = new System.Drawing.Size(70, 22);
            this.lbFlagState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClearFlag
            // 
            this.btnClearFlag.Location = new System.Drawing.Point(260, 156);
            this.btnClearFlag.Name = "btnClearFlag";
            this.btnClearFlag.Size = new System.Drawing.Size(102, 26);
            this.btnClearFlag.Text = "Clear";
            this.btnClearFlag.Click += new System.EventHandler(this.btnClearFlag_Click);
            // 
            // WDTCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbWDT);
            this.Controls.Add(this.ckEnable);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.btnSetWDT);
            this.Controls.Add(this.lbFlag);
            this.Controls.Add(this.lbFlagState);
            this.Controls.Add(this.btnClearFlag);
            this.Name = "WDTCtrl";
            this.Size = new System.Drawing.Size(400, 200);
            this.ResumeLayout(false);
        }
    }
}
