using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
    public class DOCtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        private Label lbDOStatus;
        private RadioButton rdo_SA;
        private RadioButton rdo_PO;
        private RadioButton rdo_DO;
        private Button btnSafeValue;
        private Button btnPowerOn;
        private CheckBox ckEnablePowerON;

        private bool OffLineFlag = false;
        private bool activated = false;
        private uint OffLineDO = 0x0;

        private CIO gIO;
        private CheckBox[] btnDO;
        private byte[] doBit;
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;


        public DOCtrl(CIO io, bool ifOffline)
        {
            Assembly thisasm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName thisass = thisasm.GetName();
            assemName = thisass.Name;
            assemVer = thisass.Version.ToString();
            InitializeComponent();
            onColor = Color.Red;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(64, 0, 0);
            offForeColor = Color.LightGray;
            gIO = io;
            OffLineFlag = ifOffline;
            btnDO = new CheckBox[DOCh];
            doBit = new byte[DOCh];
            InitDO();
            // Enables ckEnablePowerON_CheckStateChanged only after InitDO has finished setting the
            // controls up.
            activated = true;
        }

        private void InitDO()
        {
            try
            {
                int left = 20; //Value of the Left
                int btnW = 45; //width of the button
                int btnTW = 15;  //Width between two neighbor
                int btnH = 22;   //the height of the button
                btnDO = new CheckBox[DOCh];

                for (int i = 0; i < DOCh; i++)
                {
                    btnDO[i] = new CheckBox();
                    btnDO[i].Width = btnW;
                    btnDO[i].Height = btnH;
                    btnDO[i].Name = "DO" + i.ToString();
                    btnDO[i].Text = "" + i;
                    btnDO[i].Tag = (Object)i; //Use the Tag special purpose 
                    btnDO[i].ForeColor = Color.Black;
                    // Eight checkboxes per row: channel 10 goes to column 2 of row 1, at x = 20 +
                    // 2*60 = 140, 30 below the row 0 line.
                    btnDO[i].Location = new Point(left + (i % 8) * (btnDO[i].Width + btnTW), 30 + this.lbDOStatus.Top + (i / 8 * 30));
                    btnDO[i].Click += new EventHandler(DOButtonHandler);
                    this.Controls.Add(btnDO[i]);
                }

                //for TP-87K-Series
                if (gIO.module.remote8K && gIO.module.doCh > 0)
                {
                    ckEnablePowerON.Visible = true;
                    Get8KDOPowerONStatus();
                    // Layout depends on the last channel's row, so DOCh must be at least 1 or
                    // btnDO[DOCh - 1] is out of range; the catch below then reports the failure.
                    ckEnablePowerON.Location = new Point(btnDO[0].Left, btnDO[DOCh - 1].Top + 60);
                    btnPowerOn.Location = new Point(btnDO[0].Left, ckEnablePowerON.Top + 40);
                }
                else
                {
                    btnPowerOn.Location = new Point(btnDO[0].Left, btnDO[DOCh - 1].Top + 60);
                }
                btnSafeValue.Location = new Point(btnDO[0].Left, btnPowerOn.Top + 40);

                rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);

                this.Height = rdo_SA.Top + rdo_SA.Height + 10;
                this.Width = btnDO[Math.Min((int)DOCh, 8) - 1].Left + btnW + 10;

                // In offline mode the simulated outputs start from the power-on value read from
                // the module.
                if (OffLineFlag)
                {
                    short readOK = 0x0;
                    uint PO = 0;
                    uint SA = 0;
                    byte[] DO_PowerON = new byte[DOCh];
                    CmdDebug cd = new CmdDebug("GetDOPowerON");
                    readOK = DIOProtocol.GetDOPowerON(gIO, ref cd, ref PO, DO_PowerON);
                    OffLineDO = PO;
                }

                //Whether need to diactive the power on and safe value setting for ru87K 
                if (gIO.module.ru87K && gIO.module.autoConfig == true)
                {
                    btnPowerOn.Enabled = false;
                    btnSafeValue.Enabled = false;
                }
                // A parallel card in a backplane slot has no power-on or safe value to set or read.
                if (DIOProtocol.Parallel(gIO))
                    btnPowerOn.Visible = btnSafeValue.Visible = rdo_DO.Visible = rdo_PO.Visible = rdo_SA.Visible = false;
            }
            catch (Exception x)
            {
                EventCenter.Raise(x.Message, "Init DO failed ");
            }

        }

        private void Get8KDOPowerONStatus()
        {
            // activated is cleared while the checkbox is set from the module, so
            // ckEnablePowerON_CheckStateChanged does not treat this as a user change and send
            // commands back to the module.
            activated = false;
            if (gIO.module.remote8K && gIO.module.doCh > 0)
            {
                CmdDebug cd = new CmdDebug("GetPowerONStatus");
                short OK = 0;
                DIOProtocol.GetPowerONStatus(gIO, ref cd, ref OK);
                if (OK == 1)
                {
                    btnPowerOn.Enabled = true;
                    ckEnablePowerON.Checked = true;
                }
                else
                {
                    btnPowerOn.Enabled = false;
                    ckEnablePowerON.Checked = false;
                }
            }
            activated = true;
        }

        private void DOButtonHandler(Object sender, EventArgs e)
        {
            short readOK = 0x0;
            short writeOK = 0x0;
            CmdDebug cd = new CmdDebug("");
            cd = new CmdDebug("DO_");

            uint DOOut = 0;

            if (rdo_DO.Checked) //When the option is read DO, it will write the value to card  
            {
                // The checkbox Tag holds the channel index set in InitDO, so the index is
                // recovered from Tag rather than parsed from the name or text.
                readOK = short.Parse(((CheckBox)sender).Tag.ToString());
                if (btnDO[(int)readOK].Checked == true)
                    doBit[(int)readOK] = 1;
                else
                    doBit[(int)readOK] = 0;

                // When useProtocol is above zero only the clicked channel is written, and
                // OffLineDO is not updated, so offline reads in UpdateDO will not show this
                // change.
                if (gIO.useProtocol > 0)//Needn't assemble all the DO to one DWORD while it only write one value to a special channel 
                    writeOK = DIOProtocol.WriteDOBit(gIO, ref cd, (int)readOK, doBit[(int)readOK]);
                else
                {
                    // Packs one byte per channel into a mask with channel i at bit i; e.g. doBit
                    // {1,0,1} gives 1 + 4 = 5. With a uint, only the first 32 channels can be
                    // represented.
                    for (int i = 0; i < DOCh; i++)
                        DOOut += (uint)doBit[i] << i;

                    if (!(gIO.isOffline))
                        writeOK = DIOProtocol.WriteDO(gIO, ref cd, DOOut);

                    // OffLineDO is what UpdateDO shows in offline mode, so it is stored even when
                    // no write is sent.
                    OffLineDO = DOOut;
                }

            }
        }

        public void UpdateDO()
        {
            short readOK = 0x0;
            uint SA = 0x0;
            uint PO = 0;

            CmdDebug cd = new CmdDebug("GetPower_Safe_AI");

            byte[] DO_PowerON = new byte[DOCh];
            byte[] DO_SafeValue = new byte[DOCh];

            if (rdo_DO.Checked)
            {
                //For TP-87K-Series
                if (gIO.module.remote8K && gIO.module.doCh > 0)
                {
                    if (ckEnablePowerON.Checked)
                        btnPowerOn.Enabled = true;
                    else
                        btnPowerOn.Enabled = false; //Need disable the power on setting
                }
                else
                {
                    // An auto-configured RU-87Pn slot keeps them disabled, as InitDO set them.
                    btnPowerOn.Enabled = !(gIO.module.ru87K && gIO.module.autoConfig);
                }
                btnSafeValue.Enabled = !(gIO.module.ru87K && gIO.module.autoConfig);
                uint dout= 0;

                // bdout is sized by module.doCh, which is the same value as DOCh, so the loop
                // below stays within bounds.
                byte[] bdout = new byte[gIO.module.doCh];
                cd = new CmdDebug("ReadDO");
                if (OffLineFlag)
                {
                    dout = OffLineDO;
                    Protocol.toBinary(dout, DOCh, bdout);
                    readOK = 0;
                }
                else
                {
                    readOK = DIOProtocol.ReadDO(gIO, ref cd, ref dout, bdout);
                }

                if (readOK == 0)
                {
                    // doBit now refers to the array filled by the read, so later mask building in
                    // the click handlers uses the channel states shown on screen.
                    doBit = bdout;
                    for (int i = 0; i < DOCh; i++)
                    {
                        if (bdout[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }

            // In the power-on and safe-value views the checkboxes show stored values rather than
            // live outputs, so both set buttons are disabled to avoid writing them back.
            if (rdo_PO.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                UpdatePO();
            }
            else if (rdo_SA.Checked)
            {
                btnSafeValue.Enabled = false;
                btnPowerOn.Enabled = false;
                cd = new CmdDebug("GetDOSafeValue");
                readOK = DIOProtocol.GetDOSafeValue(gIO, ref cd, ref SA, DO_SafeValue);

                if (readOK == 0)
                {
                    for (short i = 0; i < DOCh; i++)
                    {
                        if (DO_SafeValue[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }
        }

        private void UpdatePO()
        {
            short readOK = 0x0;
            uint SA = 0x0;
            uint PO = 0;

            byte[] DO_PowerON = new byte[DOCh];
            CmdDebug cd = new CmdDebug("GetDOPowerON");
            readOK = DIOProtocol.GetDOPowerON(gIO, ref cd, ref PO, DO_PowerON);
            if (readOK == 0)
            {
                for (short i = 0; i < DOCh; i++)
                {
                    if (DO_PowerON[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Channel count comes from the module every time it is read; btnDO and doBit are sized
        /// from it once at construction.
        /// </summary>
        short DOCh { get { return gIO.module.doCh; } }

        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            int i = 0; ;
            short OK = 0x0;
            CmdDebug cd = new CmdDebug("SetDO_PowerON");
            uint DOOut = 0;
            for (int index = 0; index < DOCh; index++)
            {
                // The stored power-on value is the current doBit state, packed the same way as in
                // DOButtonHandler.
                DOOut += (uint)doBit[index] << index;
            }
            OK = DIOProtocol.SetDOPowerON(gIO, ref cd, DOOut);

            if (OK == 0)
            {
            }
        }

        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            int i = 0; ;
            short OK = 0x0;
            CmdDebug cd = new CmdDebug("SetDO_SafeValue");
            uint DOOut = 0;
            for (int index = 0; index < DOCh; index++)
            {
                // The stored safe value is the current doBit state, packed the same way as in
                // DOButtonHandler.
                DOOut += (uint)doBit[index] << index;
            }
            OK = DIOProtocol.SetSafeValue(gIO, ref cd, DOOut);
            if (OK == 0)
            {
            }
        }
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.ckEnablePowerON = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 17);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDOStatus.Text = "DO Status";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(130, 218);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 80;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(132, 200);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 79;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(132, 179);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 78;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(15, 215);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 77;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(15, 179);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 76;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(btnPowerOn_Click);
            // 
            // ckEnablePowerON
            // 
            this.ckEnablePowerON.Location = new System.Drawing.Point(15, 150);
            this.ckEnablePowerON.Name = "ckEnablePowerON";
            this.ckEnablePowerON.Size = new System.Drawing.Size(173, 23);
            this.ckEnablePowerON.TabIndex = 81;
            this.ckEnablePowerON.Text = "Enable Power On Value";
            this.ckEnablePowerON.Visible = false;
            this.ckEnablePowerON.CheckStateChanged += new System.EventHandler(this.ckEnablePowerON_CheckStateChanged);
            // 
            // DOCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ckEnablePowerON);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOCtrl";
            this.Size = new System.Drawing.Size(546, 253);
            this.ResumeLayout(false);

        }

        #endregion

        private void ckEnablePowerON_CheckStateChanged(object sender, EventArgs e)
        {
            short OK=-1;
            // Runs only for user changes; during construction and Get8KDOPowerONStatus activated
            // is false.
            if (activated)
            {

                if (ckEnablePowerON.Checked == false)
                {
                    CmdDebug cd = new CmdDebug("DisablePowerOnValue");
                    DIOProtocol.DisablePowerOnValue(gIO, ref cd);
                }
                else
                {
                    CmdDebug cd = new CmdDebug("SetPowerOnValue");
                    uint DOOut = 0;

                    for (int i = 0; i < DOCh; i++)
                        DOOut += (uint)doBit[i] << i;
                    OK = DIOProtocol.SetDOPowerON(gIO, ref cd, DOOut);
                }
                // Reads the state back from the module so that the checkbox and the Set Power On
                // button match what the module reports, whatever the command result was.
                Get8KDOPowerONStatus();
            }
        }
    }
}
