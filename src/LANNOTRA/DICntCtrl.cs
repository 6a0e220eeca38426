namespace LANNOTRA
{
    using System;

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DICntCtrl : System.Windows.Forms.UserControl
    {

        private System.ComponentModel.IContainer components = null;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        private bool OffLineFlag = false;

        private bool if32Bit = false;
        #region  [ Constructor ]

        public DICntCtrl(CIO io, bool ifOffline, bool hex32)
        {
            gIO = io;
            if32Bit = hex32;
            OffLineFlag = ifOffline;

            InitializeComponent();

            // Runs after InitializeComponent because the counter layout is placed relative to
            // lbCnt.
            this.InitDI(gIO.module.diCh);
        }

        #endregion

        #region  [ Dispose ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion



        #region  [ Count ]

        private CIO gIO;

        private Label lbCnt;
        private Label[] lbDICnt;
        private Button[] btnClr;
        private void InitializeComponent()
        {
            this.lbCnt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbCnt
            // 
            this.lbCnt.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCnt.Location = new System.Drawing.Point(20, 10);
            this.lbCnt.Name = "lbCnt";
            this.lbCnt.Size = new System.Drawing.Size(95, 19);
            this.lbCnt.Text = "DI Counter";
            // 
            // DICntCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;            
            this.Controls.Add(this.lbCnt);
            this.Name = "DICntCtrl";
            this.Size = new System.Drawing.Size(503, 284);
            this.ResumeLayout(false);

        }

        private void InitDI(int diCh)
        {
            try
            {
                int btnWidth = 50;
                int btnHeight = 18;

                int uiCtrlY = 50;
                int ctrlDiffX = 15;

                lbDICnt = new Label[diCh];
                btnClr = new Button[diCh];


                // Wider cells leave room for 32-bit counter values.
                if (if32Bit) btnWidth = 60;

                for (int i = 0; i < diCh; i++)
                {
                    
                    lbDICnt[i] = new Label();
                    lbDICnt[i].Width = btnWidth;
                    lbDICnt[i].Height = btnHeight;
                    lbDICnt[i].BackColor = Color.Aqua;
                    lbDICnt[i].Name = "DICnt" + i.ToString();
                    lbDICnt[i].Text = "0";
                    lbDICnt[i].ForeColor = Color.White;
                    lbDICnt[i].BackColor = Color.DimGray;

                    // One to four channels sit in a single row to the right of the title label;
                    // more channels wrap into rows of eight below it, each row 50 pixels lower.
                    if (diCh == 1)
                    {
                        lbDICnt[0].Location = new Point(lbCnt.Left + lbCnt.Width + 10, lbCnt.Top);
                    }
                    else if (diCh > 1 && diCh <= 4)
                        lbDICnt[i].Location = new Point(lbCnt.Left + lbCnt.Width + i % 8 * (lbDICnt[i].Width + ctrlDiffX), lbCnt.Top);
                    else
                        lbDICnt[i].Location = new Point(20 + i % 8 * (lbDICnt[i].Width + ctrlDiffX), lbCnt.Top + 30 + i / 8 * uiCtrlY);

                    this.Controls.Add(lbDICnt[i]);

                    btnClr[i] = new Button();
                    btnClr[i].Width = btnWidth;
                    btnClr[i].Height = btnHeight + 3;
                    btnClr[i].Name = "Clr" + i.ToString();
                    btnClr[i].Text = "Clear";

                    if (diCh == 1)
                    {
                        btnClr[0].Location = new Point(lbDICnt[0].Left + lbDICnt[0].Width + 10, lbCnt.Top);
                    }
                    else if (diCh > 1 && diCh <= 4)
                        btnClr[i].Location = new Point(lbCnt.Left + lbCnt.Width + i % 8 * (btnClr[i].Width + ctrlDiffX), lbDICnt[0].Top + 30);
                    else
                        btnClr[i].Location = new Point(20 + i % 8 * (btnClr[i].Width + ctrlDiffX), lbDICnt[0].Top + 30 + i / 8 * uiCtrlY);


                    this.Controls.Add(btnClr[i]);
                    btnClr[i].Click += new EventHandler(this.ClrCntButtonHandler);

                }//for-loop

                // Needs at least one channel; with diCh of zero btnClr[diCh - 1] throws, which the
                // catch below reports through EventCenter.
                this.Height = btnClr[diCh - 1].Top + btnClr[diCh - 1].Height + 10;

                // Rows hold eight channels, so width is set by the eighth button. With 60-pixel
                // cells, btnClr[7].Left is 20 + 7 * 75 = 545, giving width 545 + 60 + 5 = 610.
                if (diCh > 8)
                    this.Width = btnClr[7].Left + btnClr[7].Width + 5;  // for more than 8 channels
                else
                    this.Width = btnClr[diCh - 1].Left + btnClr[diCh - 1].Width + 5;

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDI failed ");
            }

        }

        private void ClrCntButtonHandler(object sender, System.EventArgs e)
        { 

            short i = 0;
            short retCode = 0;
            // The channel index is parsed from the button name after its "Clr" prefix, so the
            // names set in InitDI must keep that prefix. The return code is not shown to the user.
            i = Convert.ToInt16(((Button)sender).Name.Substring(3));
            retCode = ClearDICnt(i);
        }

        /// <summary>
        /// Reads every channel in turn, so one failing channel does not stop the others from
        /// updating.
        /// </summary>
        public void UpdateCnt()
        {
            for (int i = 0; i < gIO.module.diCh; i++)
                ReadDICnt(i);
        }


        private short ReadDICnt(int chIndex)
        {
            short retCode = 0;
            uint count = 0;
            CmdDebug DebugCMD = new CmdDebug("ReadDICnt");

            // Offline mode never touches the device and leaves the label text unchanged, returning
            // zero.
            if (!OffLineFlag)
            {
                // Only a zero return code shows the count; any other code shows "Error" for that
                // channel.
                retCode = DIOProtocol.ReadDICnt(gIO, ref DebugCMD, chIndex, ref count);

                if (retCode == 0)
                    lbDICnt[chIndex].Text = count.ToString();
                else
                    lbDICnt[chIndex].Text = "Error";


            }
            return retCode;
        }

        private short ClearDICnt(int chIndex)
        {
            short retCode = 0;
            CmdDebug DebugCMD = new CmdDebug("ClearDICnt");

            // Offline mode sends nothing and reports success with zero.
            if (!OffLineFlag)
            {
                retCode = DIOProtocol.ClearDICnt(gIO, ref DebugCMD, chIndex);
            }
            return retCode;
        }



        #endregion



    }//class
}//namespace
