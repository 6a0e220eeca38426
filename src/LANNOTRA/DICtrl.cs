using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// DI lamps, eight to a row, lit (Lime) for a channel that reads 1. Offline there is no
    /// input to read and the lamps stay as they are.
    /// </summary>
    public class DICtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private Label lbDIStatus;
        private Label[] lbDI;
        private byte[] diBit;

        private bool OffLineFlag = false;
        private CIO gIO;
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;

        public DICtrl(CIO io, bool ifOffline)
        {
            Assembly thisasm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            InitializeComponent();
            onColor = Color.Lime;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(0, 64, 0);
            offForeColor = Color.LightGray;
            gIO = io;
            OffLineFlag = ifOffline;
            InitDI();
        }

        private void InitDI()
        {
            try
            {
                int left = 20;
                int lbW = 45;
                int lbTW = 15;
                int lbH = 22;
                lbDI = new Label[DICh];
                diBit = new byte[DICh];

                for (int i = 0; i < DICh; i++)
                {
                    lbDI[i] = new Label();
                    lbDI[i].Width = lbW;
                    lbDI[i].Height = lbH;
                    lbDI[i].Name = "DI" + i.ToString();
                    lbDI[i].Text = i.ToString();
                    lbDI[i].Tag = (Object)i;
                    lbDI[i].TextAlign = ContentAlignment.MiddleCenter;
                    lbDI[i].BackColor = offColor;
                    lbDI[i].ForeColor = offForeColor;
                    lbDI[i].Location = new Point(left + (i % 8) * (lbW + lbTW), 30 + this.lbDIStatus.Top + (i / 8 * 30));
                    this.Controls.Add(lbDI[i]);
                }

                // Sized from the last lamp; a module without DI channels makes this throw, which
                // the catch reports.
                this.Height = lbDI[DICh - 1].Top + lbDI[DICh - 1].Height + 10;
                this.Width = lbDI[Math.Min((int)DICh, 8) - 1].Left + lbW + 10;
            }
            catch (Exception x)
            {
                EventCenter.Raise(x.Message, "Init DI failed ");
            }
        }

        private void ShowDI(uint value)
        {
            Protocol.toBinary(value, DICh, diBit);
            for (int i = 0; i < DICh; i++)
            {
                lbDI[i].BackColor = diBit[i] == 1 ? onColor : offColor;
                lbDI[i].ForeColor = diBit[i] == 1 ? onForeColor : offForeColor;
            }
        }

        /// <summary>
        /// Reads the inputs and lights the lamps; a failed read leaves them as they are.
        /// </summary>
        public void UpdateDI()
        {
            if (OffLineFlag)
                return;
            uint data = 0;
            byte[] bits = new byte[DICh];
            CmdDebug cd = new CmdDebug("ReadDI");
            short readOK = DIOProtocol.ReadDI(gIO, ref cd, ref data, bits);
            if (readOK == 0)
                ShowDI(data);
        }

        /// <summary>
        /// The DI of the AI modules with alarm outputs (7002/87002/7012) come with their alarm
        /// state (@AADI); the lamps show the DI bits. The host resets the three values every pass
        /// and does not read them: they get the alarm mode, the DO bits and the DI bits read.
        /// </summary>
        public void UpdateAlarmDIO(ref short cnt0, ref short wdtAlarm, ref short alarmInit)
        {
            if (OffLineFlag)
                return;
            short mode = 0, doVal = 0, diVal = 0;
            CmdDebug cd = new CmdDebug("GetAlarmStatus_DIO");
            short readOK = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cd, ref mode, ref doVal, ref diVal);
            if (readOK == 0)
            {
                ShowDI((uint)diVal);
                alarmInit = mode;
                wdtAlarm = doVal;
                cnt0 = diVal;
            }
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
            this.lbDIStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbDIStatus
            // 
            this.lbDIStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDIStatus.Location = new System.Drawing.Point(15, 17);
            this.lbDIStatus.Name = "lbDIStatus";
            this.lbDIStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDIStatus.Text = "DI Status";
            // 
            // DICtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbDIStatus);
            this.Name = "DICtrl";
            this.Size = new System.Drawing.Size(546, 120);
            this.ResumeLayout(false);
        }
    }
}
