using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's cold junction (CJC): its temperature, read live while a thermocouple channel
    /// exists, the module-wide CJC offset (+/- 0.1 °C steps, within ±40 °C) and CJC enable.
    /// ChCJCCtrl holds the per-channel CJC offsets.
    /// </summary>
    public class mCJCCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lbModuleCJC;
        private System.Windows.Forms.Label lbCJCTemper;
        private System.Windows.Forms.TextBox txtCJCTemper;
        private System.Windows.Forms.Label lbCJCOffset;
        private System.Windows.Forms.TextBox txtCJCOffset;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.CheckBox ckCJCEnable;

        private void InitializeComponent()
        {
            this.lbModuleCJC = new System.Windows.Forms.Label();
            this.lbCJCTemper = new System.Windows.Forms.Label();
            this.txtCJCTemper = new System.Windows.Forms.TextBox();
            this.lbCJCOffset = new System.Windows.Forms.Label();
            this.txtCJCOffset = new System.Windows.Forms.TextBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.ckCJCEnable = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();

            // lbModuleCJC:
            this.lbModuleCJC.Location = new System.Drawing.Point(10, 0);
            this.lbModuleCJC.Name = "lbModuleCJC";
            this.lbModuleCJC.Size = new System.Drawing.Size(100, 17);
            this.lbModuleCJC.Text = "Module CJC";
            // lbCJCTemper:
            this.lbCJCTemper.Location = new System.Drawing.Point(10, 22);
            this.lbCJCTemper.Name = "lbCJCTemper";
            this.lbCJCTemper.Size = new System.Drawing.Size(100, 17);
            this.lbCJCTemper.Text = "CJC Temper.(°C)";
            // txtCJCTemper:
            this.txtCJCTemper.Location = new System.Drawing.Point(115, 20);
            this.txtCJCTemper.Name = "txtCJCTemper";
            this.txtCJCTemper.ReadOnly = true;
            this.txtCJCTemper.Size = new System.Drawing.Size(60, 23);
            this.txtCJCTemper.Text = "";
            // lbCJCOffset:
            this.lbCJCOffset.Location = new System.Drawing.Point(190, 22);
            this.lbCJCOffset.Name = "lbCJCOffset";
            this.lbCJCOffset.Size = new System.Drawing.Size(74, 17);
            this.lbCJCOffset.Text = "CJC Offset";
            // txtCJCOffset:
            this.txtCJCOffset.Location = new System.Drawing.Point(265, 20);
            this.txtCJCOffset.Name = "txtCJCOffset";
            this.txtCJCOffset.Size = new System.Drawing.Size(50, 23);
            this.txtCJCOffset.Text = "+00.00";
            // btnUp:
            this.btnUp.Location = new System.Drawing.Point(320, 20);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(25, 12);
            this.btnUp.Text = "+";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // btnDown:
            this.btnDown.Location = new System.Drawing.Point(320, 32);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(25, 12);
            this.btnDown.Text = "-";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // ckCJCEnable:
            this.ckCJCEnable.Location = new System.Drawing.Point(360, 20);
            this.ckCJCEnable.Name = "ckCJCEnable";
            this.ckCJCEnable.Size = new System.Drawing.Size(110, 22);
            this.ckCJCEnable.Text = "CJC Enable";
            this.ckCJCEnable.CheckedChanged += new System.EventHandler(this.ckCJCEnable_CheckedChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbModuleCJC);
            this.Controls.Add(this.lbCJCTemper);
            this.Controls.Add(this.txtCJCTemper);
            this.Controls.Add(this.lbCJCOffset);
            this.Controls.Add(this.txtCJCOffset);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.ckCJCEnable);
            this.Name = "mCJCCtrl";
            this.Size = new System.Drawing.Size(475, 50);
            this.ResumeLayout(false);
        }

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        CIO gIO;
        bool OffLineFlag = false;
        // Suppresses the enable write while the box is set from the module's value.
        bool actived = false;

        public mCJCCtrl(CIO io, bool ifOffline)
        {
            //Get Version
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            // With both flags set, the step buttons and the enable box are locked, but both values
            // are still read below so the boxes show the module's settings.
            if ((gIO.module.ru87K == true) && (gIO.module.autoConfig == true))
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                ckCJCEnable.Enabled = false;
            }
            // Both reads run while actived is still false, so filling the enable box from the
            // module does not write it back.
            GetCJCOffset();
            GetCJCEnable();
            actived = true;
        }

        /// <summary>
        /// Called on every pass of the host's monitor loop: reads the CJC temperature while a
        /// thermocouple channel exists (online only); otherwise the box is cleared and greyed.
        /// </summary>
        public void UpdateCJCTemper(bool existThermocouple)
        {
            txtCJCTemper.Enabled = existThermocouple;
            // Offline, no protocol call is made and the box stays empty even when a thermocouple
            // channel exists.
            if (!existThermocouple || OffLineFlag)
            {
                txtCJCTemper.Text = "";
                return;
            }
            float temperature = 0;
            CmdDebug bugTraceCmd = new CmdDebug("GetCJCTemperature");
            // On a nonzero return the last reading shown is left in place.
            if (AIProtocol.GetCJCTemperature(gIO, ref bugTraceCmd, ref temperature) == 0)
                txtCJCTemper.Text = String.Format("{0:0.0}", temperature);
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            StepOffset(0.1f);
        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            StepOffset(-0.1f);
        }

        /// <summary>
        /// Writes the shown module CJC offset plus step (held within ±40 °C, sent in the model's
        /// counts, AIProtocol.CJCScale), then reads it back.
        /// </summary>
        private void StepOffset(float step)
        {
            try
            {
                // The base is whatever the box holds, typed text included. Text that does not
                // parse throws, is reported below, and nothing is written. Parsing and the format
                // in GetCJCOffset both use the current culture.
                float value = Convert.ToSingle(txtCJCOffset.Text) + step;
                // The clamp applies after the step: 39.95 + 0.1 gives 40.05, which is sent as 40.
                if (value > 40)
                    value = 40;
                if (value < -40)
                    value = -40;
                CmdDebug bugTraceCmd = new CmdDebug("SetModuleCJC");
                float counts = value * AIProtocol.CJCScale(gIO);
                // Adding 0.5 away from zero before the truncating cast rounds to the nearest
                // count: 12.5 gives 13, -12.5 gives -13 and 12.4 gives 12.
                short ret = AIProtocol.SetCJCOffset(gIO, ref bugTraceCmd, -1, (short)(counts + (counts > 0 ? 0.5f : -0.5f)));
                // When the write fails, the box keeps its old text rather than the stepped value.
                if (ret == 0)
                    GetCJCOffset();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetModuleCJC");
            }
        }

        public short GetCJCOffset()
        {
            float offset = 0;
            CmdDebug bugTraceCmd = new CmdDebug("GetModuleCJC");
            short ret = AIProtocol.GetCJCOffset(gIO, ref bugTraceCmd, -1, ref offset);
            if (ret == 0)
                txtCJCOffset.Text = String.Format("{0:0.00}", offset);
            return ret;
        }

        public short GetCJCEnable()
        {
            short enable = 0;
            CmdDebug bugTraceCmd = new CmdDebug("GetCJCEnable");
            short ret = AIProtocol.GetCJCEnable(gIO, ref bugTraceCmd, ref enable);
            if (ret == 0)
            {
                // The earlier flag is restored rather than set to true, so a read from the
                // constructor leaves writes off. Checked raises CheckedChanged only when the value
                // changes.
                bool was = actived;
                actived = false;
                ckCJCEnable.Checked = enable == 1;
                actived = was;
            }
            return ret;
        }

        private void ckCJCEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!actived)
                return;
            CmdDebug bugTraceCmd = new CmdDebug("SetCJCEnable");
            AIProtocol.SetCJCEnable(gIO, ref bugTraceCmd, (short)(ckCJCEnable.Checked ? 1 : 0));
            // The read-back makes the box show the module's state. If that read fails, the box
            // keeps the clicked state.
            GetCJCEnable();
        }
    }
}
