using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// The latched DI states: a row of lamps for the inputs that went high and one for those
    /// that went low since the last clear, and a Clear Latch button. Offline there is no latch.
    /// </summary>
    public class DILatchCtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private Label lbHigh;
        private Label lbLow;
        private Button btnClearLatch;
        private Label[] lbHiLatch;
        private Label[] lbLoLatch;

        private bool OffLineFlag = false;
        private CIO gIO;
        private Color offColor;
        private Color onColor;

        public DILatchCtrl(CIO io, bool ifOffline)
        {
            Assembly thisasm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            InitializeComponent();
            onColor = Color.Lime;
            offColor = Color.FromArgb(0, 64, 0);
            gIO = io;
            OffLineFlag = ifOffline;
            InitLatch();
        }

        private Label[] InitRow(string name, int top)
        {
            Label[] row = new Label[DICh];
            for (int i = 0; i < DICh; i++)
            {
                row[i] = new Label();
                row[i].Width = 45;
                row[i].Height = 22;
                row[i].Name = name + i.ToString();
                row[i].Text = i.ToString();
                row[i].Tag = (Object)i;
                row[i].TextAlign = ContentAlignment.MiddleCenter;
                row[i].BackColor = offColor;
                row[i].ForeColor = Color.LightGray;
                row[i].Location = new Point(20 + (i % 8) * 60, top + (i / 8 * 30));
                this.Controls.Add(row[i]);
            }
            return row;
        }

        private void InitLatch()
        {
            try
            {
                lbHiLatch = InitRow("HiLatch", lbHigh.Top + 25);
                // The low row is placed under the last high lamp, so it clears however many lines
                // the high row takes.
                lbLow.Top = lbHiLatch[DICh - 1].Top + 35;
                lbLoLatch = InitRow("LoLatch", lbLow.Top + 25);
                btnClearLatch.Location = new Point(20, lbLoLatch[DICh - 1].Top + 40);
                this.Height = btnClearLatch.Top + btnClearLatch.Height + 10;
                // The width comes from the end of the first line, which holds at most eight lamps.
                this.Width = lbHiLatch[Math.Min((int)DICh, 8) - 1].Left + 55;
                // Offline there is no latch to clear.
                if (OffLineFlag)
                    btnClearLatch.Enabled = false;
            }
            catch (Exception x)
            {
                EventCenter.Raise(x.Message, "Init DI Latch failed ");
            }
        }

        private void ShowRow(Label[] row, byte[] bits)
        {
            // Only a bit of 1 lights the lamp; any other value shows it off.
            for (int i = 0; i < DICh; i++)
                row[i].BackColor = bits[i] == 1 ? onColor : offColor;
        }

        /// <summary>
        /// Reads the high and the low latch; a failed read leaves its row as it is.
        /// </summary>
        public void UpdateDILatch()
        {
            if (OffLineFlag)
                return;
            uint data = 0;
            byte[] bits = new byte[DICh];
            CmdDebug cd = new CmdDebug("ReadDILatch_High");
            // The latch selector is 1 for high and 0 for low.
            if (DIOProtocol.ReadDILatch(gIO, ref cd, 1, ref data, bits) == 0)
                ShowRow(lbHiLatch, bits);
            // A fresh array for this read means the low row never shows bits left over from the
            // high read.
            bits = new byte[DICh];
            cd = new CmdDebug("ReadDILatch_Low");
            if (DIOProtocol.ReadDILatch(gIO, ref cd, 0, ref data, bits) == 0)
                ShowRow(lbLoLatch, bits);
        }

        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            CmdDebug cd = new CmdDebug("ClearDILatch");
            short OK = DIOProtocol.ClearDILatch(gIO, ref cd);
            // The rows are redrawn only when the clear succeeded.
            if (OK == 0)
                UpdateDILatch();
        }

        short DICh { get { return gIO.module.diCh; } }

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
            this.lbHigh = new System.Windows.Forms.Label();
            this.lbLow = new System.Windows.Forms.Label();
            this.btnClearLatch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbHigh
            // 
            this.lbHigh.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbHigh.Location = new System.Drawing.Point(15, 10);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new System.Drawing.Size(200, 23);
            this.lbHigh.Text = "DI Latch High";
            // 
            // lbLow
            // 
            this.lbLow.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbLow.Location = new System.Drawing.Point(15, 70);
            this.lbLow.Name = "lbLow";
            this.lbLow.Size = new System.Drawing.Size(200, 23);
            this.lbLow.Text = "DI Latch Low";
            // 
            // btnClearLatch
            // 
            this.btnClearLatch.Location = new System.Drawing.Point(20, 150);
            this.btnClearLatch.Name = "btnClearLatch";
            this.btnClearLatch.Size = new System.Drawing.Size(102, 26);
            this.btnClearLatch.Text = "Clear Latch";
            this.btnClearLatch.Click += new System.EventHandler(this.btnClearLatch_Click);
            // 
            // DILatchCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbHigh);
            this.Controls.Add(this.lbLow);
            this.Controls.Add(this.btnClearLatch);
            this.Name = "DILatchCtrl";
            this.Size = new System.Drawing.Size(546, 190);
            this.ResumeLayout(false);
        }
    }
}
