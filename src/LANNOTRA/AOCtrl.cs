using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    #region AO control    
    /// <summary>
    /// User control that lists the analog output channels of one module. For each channel it holds
    /// an output box, a value label and a readback label, and, depending on the module ID, type and
    /// slew controls. It writes values and reads them back through AOProtocol.
    /// </summary>
    public class AOCtrl : UserControl
    {
        #region Define Component
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            lbWireStatus = new System.Windows.Forms.Label();
            lbReadBack = new System.Windows.Forms.Label();
            lbAO = new System.Windows.Forms.Label();
            rdoSA = new System.Windows.Forms.RadioButton();
            rdoPO = new System.Windows.Forms.RadioButton();
            rdoAO = new System.Windows.Forms.RadioButton();
            btnSetSafeValue = new System.Windows.Forms.Button();
            btnSetPowerOn = new System.Windows.Forms.Button();
            ckAsEngineer = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbWireStatus
            // 
            lbWireStatus.Location = new System.Drawing.Point(247, 2);
            lbWireStatus.Name = "lbWireStatus";
            lbWireStatus.Size = new System.Drawing.Size(45, 19);
            lbWireStatus.Text = "Wiring";
            // 
            // lbReadBack
            // 
            lbReadBack.Location = new System.Drawing.Point(375, 3);
            lbReadBack.Name = "lbReadBack";
            lbReadBack.Size = new System.Drawing.Size(69, 18);
            lbReadBack.Text = "Readback";
            // 
            // lbAO
            // 
            lbAO.Location = new System.Drawing.Point(304, 3);
            lbAO.Name = "lbAO";
            lbAO.Size = new System.Drawing.Size(65, 18);
            lbAO.Text = "AO Value";
            // 
            // rdoSA
            // 
            rdoSA.Location = new System.Drawing.Point(133, 277);
            rdoSA.Name = "rdoSA";
            rdoSA.Size = new System.Drawing.Size(165, 23);
            rdoSA.TabIndex = 52;
            rdoSA.Text = "Read Safe Value";
            // 
            // rdoPO
            // 
            rdoPO.Location = new System.Drawing.Point(135, 259);
            rdoPO.Name = "rdoPO";
            rdoPO.Size = new System.Drawing.Size(165, 19);
            rdoPO.TabIndex = 51;
            rdoPO.Text = "Read Power ON Value";
            // 
            // rdoAO
            // 
            rdoAO.Checked = true;
            rdoAO.Location = new System.Drawing.Point(135, 238);
            rdoAO.Name = "rdoAO";
            rdoAO.Size = new System.Drawing.Size(84, 20);
            rdoAO.TabIndex = 50;
            rdoAO.Text = "Read AO";
            // 
            // btnSetSafeValue
            // 
            btnSetSafeValue.Location = new System.Drawing.Point(18, 275);
            btnSetSafeValue.Name = "btnSetSafeValue";
            btnSetSafeValue.Size = new System.Drawing.Size(102, 26);
            btnSetSafeValue.TabIndex = 49;
            btnSetSafeValue.Text = "Set Safe Value";
            btnSetSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnSetPowerOn
            // 
            btnSetPowerOn.Location = new System.Drawing.Point(17, 243);
            btnSetPowerOn.Name = "btnSetPowerOn";
            btnSetPowerOn.Size = new System.Drawing.Size(103, 26);
            btnSetPowerOn.TabIndex = 48;
            btnSetPowerOn.Text = "Set Power On";
            btnSetPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // ckAsEngineer
            // 
            ckAsEngineer.Location = new System.Drawing.Point(304, 277);
            ckAsEngineer.Name = "ckAsEngineer";
            ckAsEngineer.Size = new System.Drawing.Size(279, 21);
            ckAsEngineer.TabIndex = 53;
            ckAsEngineer.Text = "Operate AO Data as engineering format";
            // 
            // AOCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ckAsEngineer);
            this.Controls.Add(lbWireStatus);
            this.Controls.Add(lbReadBack);
            this.Controls.Add(lbAO);
            this.Controls.Add(rdoSA);
            this.Controls.Add(rdoPO);
            this.Controls.Add(rdoAO);
            this.Controls.Add(btnSetSafeValue);
            this.Controls.Add(btnSetPowerOn);
            this.Name = "AOCtrl";
            this.Size = new System.Drawing.Size(589, 310);
            this.ResumeLayout(false);

        }
        
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;        
        private CIO gIO = null;        
        private bool OffLineFlag = false;

        byte[] useChTypeCode;
        private bool ifMultiTypeCode = false;
        private byte[] preChTypeCode;
        private bool activated = false;
        private byte useDataFormat = 0x00;
        private byte preDataFormat = 0x00;
        byte[] supportChannelTypeCode;
        private bool showAsEngineer = false;
        private bool changeFlag = false;
        private int selectUpdateIndex = 0;

        Label[] lbCH;
        Label[] lbAOVal;
        Label[] lbWire;
        Label[] lbAOReadBack;
        Label[] lbUnit;
        Label[] lbRange;
        TextBox[] txtOutput;
        Button[] btnAO;
        float[] realAO;
        short[] realAOHex;
        float[] offlineAO;
        short[] offlineAOHex;
        ComboBox[] cboChType;
        ComboBox[] cboChSlew;
        Button[] btnTypeSlew;
        private System.Windows.Forms.Label lbWireStatus;
        private System.Windows.Forms.Label lbReadBack;
        private System.Windows.Forms.Label lbAO;
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoAO;
        private System.Windows.Forms.Button btnSetSafeValue;
        private System.Windows.Forms.Button btnSetPowerOn;
        private System.Windows.Forms.CheckBox ckAsEngineer;

        /// <summary>
        /// The order matters here. InitAO must build the per-channel arrays before type codes are
        /// loaded or initial values are read. The control is marked activated only at the very end.
        /// </summary>
        public AOCtrl(CIO io, bool ifOffline, bool ifMulti, byte[] supportChTypeCode)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName n = myAssembly.GetName();
            assemName = n.Name;
            assemVer = n.Version.ToString();

            InitializeComponent();

            this.gIO = io;
            // The low two bits of FF select the data format. By the branches below, 0 is
            // engineering, 1 is percent and 2 is hex.
            this.useDataFormat = (byte)(gIO.FF & 0x03);
            OffLineFlag = ifOffline;
            this.ifMultiTypeCode = ifMulti;
            // InitAO sizes every per-channel array from module.aoCh. All later loops over AOCh
            // depend on those arrays having that length.
            InitAO(this.gIO.module.aoCh);
                        
            supportChannelTypeCode = supportChTypeCode; 
            // With per-channel type codes, both code arrays hold one entry per channel. Otherwise
            // they hold a single entry that follows the module-wide TT.
            if (ifMulti)
            {                
                useChTypeCode = new byte[this.AOCh];
                preChTypeCode = new byte[this.AOCh];
                
                // The combo box items must exist before GetTypeSlew runs, because it selects the
                // item whose bracketed hex prefix matches the code read from the module.
                InitChTypeCode(supportChTypeCode);
                for (short i = 0; i < gIO.module.aoCh; i++)
                    GetTypeSlew(i);
                // The codes just read are the start: UpdateAO resets the offline values only when
                // a code changes later, not on its first pass.
                preChTypeCode = (byte[])useChTypeCode.Clone();
            }
            else
            {                
                useChTypeCode = new byte[1];
                preChTypeCode = new byte[1];
                preChTypeCode[0] = (byte)this.gIO.TT;
            }
            // Offline, the initial text comes from the power-on value (action 1). Online, it comes
            // from the current output (action 0).
            if (OffLineFlag)
                GetInitOutput(1);
            else
                GetInitOutput(0);
            // Set last so that OnCHTypeCodeChanged ignores the SelectedIndex changes made while
            // the constructor loads type codes. Without this, those changes would be sent back to
            // the module as type-change commands.
            activated = true;            
        }

        /// <summary>
        /// Fills each channel's type combo box with "[XX] description" items. GetTypeSlew,
        /// GetChTypeCode and OnCHTypeCodeChanged all parse the two hex digits between the brackets,
        /// so the item format must stay as it is.
        /// </summary>
        private void InitChTypeCode(byte[] supportTypeCode)
        {
            for (int j = 0; j < this.gIO.module.aoCh; j++)
            {
                this.cboChType[j].Items.Clear();
                for (int n = 0; n < supportTypeCode.Length; n++)
                {
                    // gsRangeCode is indexed by the code in its 0x30-based form. Codes below 0x30
                    // are therefore shifted up for the lookup, while the bracket still shows the
                    // original code.
                    if (supportTypeCode[n] < 0x30)
                        this.cboChType[j].Items.Add("[" + Utility.Hex(supportTypeCode[n], 2) + "] " + Var.gsRangeCode[supportTypeCode[n] + 0x30]);
                    else
                        this.cboChType[j].Items.Add("[" + Utility.Hex(supportTypeCode[n], 2) + "] " + Var.gsRangeCode[supportTypeCode[n]]);
                }
            }            
        }

        /// <summary>
        /// Creates the per-channel controls row by row and moves offsetX along each row, so the
        /// order of creation is also the left-to-right order on screen. Any exception is reported
        /// through EventCenter, which can leave some arrays only partly filled.
        /// </summary>
        private void InitAO(short aoCh)
        {
            try
            {
                int offsetY = 40;
                int offsetX = 20;
                this.lbCH = new Label[aoCh];
                this.txtOutput = new TextBox[aoCh];
                this.btnAO = new Button[aoCh];
                this.lbWire = new Label[aoCh];
                this.lbAOVal = new Label[aoCh];
                this.lbAOReadBack = new Label[aoCh];
                this.lbUnit = new Label[aoCh];
                this.lbRange = new Label[aoCh];
                this.cboChType = new ComboBox[aoCh];
                this.cboChSlew = new ComboBox[aoCh];
                this.btnTypeSlew = new Button[aoCh];
                // Module families that show type and slew controls get a tighter row pitch of 25
                // pixels. All others use 40.
                if (ID.IndexOf("28") >= 0 || ID.IndexOf("22") >= 0 || ID.IndexOf("26") >= 0 || ID.IndexOf("24C") >= 0 || ID.IndexOf("24U") >= 0)
                    offsetY = 25;
                else
                    offsetY = 40;
                realAO = new float[aoCh];
                realAOHex = new short[aoCh];
                offlineAO = new float[aoCh];
                offlineAOHex = new short[aoCh];

                // Row i is placed at y = 30 + i * offsetY. For example, with a pitch of 25,
                // channel 3 sits at y = 105.
                for (int i = 0; i < aoCh; i++)
                {                    
                    offsetX = 5;
                    lbCH[i] = new Label();                    
                    lbCH[i].Width = 35;
                    lbCH[i].Height = 18;
                    // Names end with the channel number. AOButtonHandler recovers the channel
                    // index from the last character of the button name.
                    lbCH[i].Name = "CH" + i.ToString();
                    lbCH[i].Text = "CH:" + i.ToString();
                    lbCH[i].Location = new Point(offsetX, 30 + i * offsetY);
                    this.Controls.Add(lbCH[i]);

                    offsetX = offsetX + lbCH[i].Width + 2;
                    // A type combo box is created only for the module IDs that pass this test. For
                    // all other IDs, cboChType[i] stays null.
                    if (!(ID.IndexOf("28") < 0 && ID.IndexOf("22") < 0 && ID.IndexOf("26") < 0 && ID.IndexOf("24C") < 0 && ID.IndexOf("24U") < 0 && ID != "LC221" && ID != "tDA1P1R1" && 
                        this.gIO.module.ID != "8024" && !(this.gIO.module.ID == "8026" && this.gIO.module.moduleType == 1) && !(this.gIO.module.ID == "8022" && this.gIO.module.moduleType==1)))
                    {
                        cboChType[i] = new ComboBox();                        
                        cboChType[i].Width = 100;
                        cboChType[i].Height = 20;
                        cboChType[i].Name = "CT" + i.ToString();
                        // The Tag holds the channel index that OnCHTypeCodeChanged reads back.
                        cboChType[i].Tag = i;
                        cboChType[i].Location = new Point(offsetX, 30 + i * offsetY);
                        this.Controls.Add(cboChType[i]);

                        offsetX = offsetX + cboChType[i].Width + 2;

                        // For these four IDs, a type change is applied as soon as the selection
                        // changes. Other IDs get a slew combo box and a "Set" button that send
                        // type and slew together.
                        if (this.ID == "8024" || this.ID == "8022" || this.ID == "8026" || this.ID == "8028C")
                            cboChType[i].SelectedIndexChanged += new EventHandler(this.OnCHTypeCodeChanged);
                        else
                        {
                            cboChSlew[i] = new ComboBox();
                            cboChSlew[i].Width = 95;
                            cboChSlew[i].Height = 20;
                            cboChSlew[i].Name = "CS" + i.ToString();
                            cboChSlew[i].Location = new Point(offsetX, 30 + i * offsetY);
                            this.Controls.Add(cboChSlew[i]);

                            offsetX = offsetX + cboChSlew[i].Width + 2;

                            btnTypeSlew[i] = new Button();
                            btnTypeSlew[i].Width = 40;
                            btnTypeSlew[i].Height = 20;
                            btnTypeSlew[i].Name = "TS" + i.ToString();
                            btnTypeSlew[i].Text = "Set";
                            btnTypeSlew[i].Location = new Point(offsetX, 30 + i * offsetY);
                            this.Controls.Add(btnTypeSlew[i]);

                            offsetX = offsetX + btnTypeSlew[i].Width + 5;

                            // The "Set" button shares AOButtonHandler with the output button. The
                            // "TS" name prefix routes it to the type/slew branch.
                            btnTypeSlew[i].Click += new EventHandler(this.AOButtonHandler);
                        }
                    }

                    this.btnAO[i] = new Button();
                    btnAO[i].Width = 50;
                    btnAO[i].Height = 20;
                    btnAO[i].Name = "AO" + i.ToString();
                    btnAO[i].Text = "Output";
                    btnAO[i].Location = new Point(offsetX, 30 + i * offsetY);
                    this.Controls.Add(btnAO[i]);
                    offsetX = offsetX + btnAO[i].Width;

                    this.txtOutput[i] = new TextBox();
                    txtOutput[i].Width = 50;
                    txtOutput[i].Height = 20;
                    txtOutput[i].Name = "txtAO" + i.ToString();
                    txtOutput[i].Text = "0";
                    txtOutput[i].Location = new Point(offsetX, 30 + i * offsetY);
                    this.Controls.Add(txtOutput[i]);

                    offsetX = offsetX + txtOutput[i].Width + 5;

                    // Only these IDs get a wiring label. The shared "Wiring" header is moved above
                    // that column.
                    if (ID.IndexOf("28") >= 0 || ID.IndexOf("24C") >= 0 || ID.IndexOf("24U") >= 0)
                    {
                        lbWireStatus.Left = offsetX - 5;
                        
                        lbWire[i] = new Label();
                        lbWire[i].Width = 45;
                        lbWire[i].Height = 18;
                        lbWire[i].Name = "Wire" + i.ToString();
                        lbWire[i].Text = "Open";
                        lbWire[i].BackColor = Color.White;
                        lbWire[i].Location = new Point(offsetX, 30 + i * offsetY);
                        this.Controls.Add(lbWire[i]);
                        offsetX = offsetX + lbWire[i].Width + 5;
                    }
                    else
                        lbWireStatus.Visible = false;

                    lbAO.Left = offsetX - 5;
                    // For these four IDs there is no separate value label, so lbAOVal[i] stays
                    // null and the "AO Value" header is hidden.
                    if (this.ID != "8024" && this.ID != "8022" && this.ID != "8026" && this.ID != "8028C")
                    {
                        lbAOVal[i] = new Label();
                        lbAOVal[i].Width = 65;
                        lbAOVal[i].Height = 18;
                        lbAOVal[i].Name = "AOVal" + i.ToString();
                        lbAOVal[i].Text = "0";
                        lbAOVal[i].BackColor = Color.White;
                        lbAOVal[i].Location = new Point(offsetX, 30 + i * offsetY);
                        this.Controls.Add(lbAOVal[i]);
                        offsetX = offsetX + lbAOVal[i].Width + 5;
                    }
                    else
                        lbAO.Visible = false;

                    lbReadBack.Left = offsetX;
                    lbReadBack.Width = 72;
                    lbReadBack.Text = "ReadBack";
                    // The readback label reuses the "AOVal" name prefix. Nothing in the handlers
                    // looks controls up by this name.
                    lbAOReadBack[i] = new Label();
                    lbAOReadBack[i].Width = 65;
                    lbAOReadBack[i].Height = 18;
                    lbAOReadBack[i].Name = "AOVal" + i.ToString();
                    lbAOReadBack[i].Text = "0";
                    lbAOReadBack[i].BackColor = Color.Yellow;
                    lbAOReadBack[i].Location = new Point(offsetX, 30 + i * offsetY);
                    this.Controls.Add(lbAOReadBack[i]);

                    if (this.ID != "8024" && this.ID != "8022" && this.ID != "8026" && this.ID != "8028C")
                    {
                        offsetX = offsetX + lbAOReadBack[i].Width + 5;

                        lbUnit[i] = new Label();
                        lbUnit[i].Width = 180;
                        lbUnit[i].Height = 18;
                        lbUnit[i].Name = "Unit" + i.ToString();
                        lbUnit[i].Text = "**";
                        lbUnit[i].Location = new Point(offsetX, 30 + i * offsetY);
                        this.Controls.Add(lbUnit[i]);
                    }

                    // Click is wired after the name is set, so the "AO" prefix is already in place
                    // when the handler parses it.
                    this.btnAO[i].Click += new EventHandler(this.AOButtonHandler);                    
                                        
                    // This layout change runs once per channel. It only sets absolute positions
                    // and visibility, so repeating it gives the same result.
                    if ((ID.IndexOf("21") >= 0 || ID.IndexOf("22") >= 0 || ID == "87026") && !this.gIO.module.remote8K)
                    {
                        if (ID == "7021A" && gIO.useProtocol == 1)
                        { }
                        else
                        {
                            rdoAO.Top = btnSetPowerOn.Top;
                            btnSetSafeValue.Top = btnSetPowerOn.Top + btnSetPowerOn.Height;
                            rdoPO.Visible = false;
                            rdoSA.Top = btnSetSafeValue.Top;
                        }
                    }
                    else if (this.gIO.module.remote8K)
                    {
                        // Remote modules hide every read-mode selector. Only the power-on button
                        // and the output rows stay.
                        btnSetSafeValue.Visible = false;
                        rdoAO.Visible = false;
                        rdoPO.Visible = false;
                        rdoSA.Visible = false;
                        ckAsEngineer.Visible = false;
                    }

                }
                // With auto-configuration on these modules, the power-on and safe values cannot be
                // set from here.
                if (this.gIO.module.ru87K && this.gIO.module.autoConfig)
                {
                    btnSetPowerOn.Enabled = false;
                    btnSetSafeValue.Enabled = false;
                }
                
                // The width follows the unit label of channel 0. This assumes at least one channel
                // and a created lbUnit[0].
                if (ifMultiTypeCode)
                {
                    //if no type slew combo box, no range label be resized.
                    if (this.ID != "8024" && this.ID != "8022" && this.ID != "8026" && this.ID != "8028C")
                        this.Width = lbUnit[0].Left + lbUnit[0].Width + 20;
                }
                else
                    this.Width = ckAsEngineer.Left + ckAsEngineer.Width+5;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "InitAO failed ");
            }
        }

        /// <summary>
        /// Shared click handler. The "AO" buttons write an output value, and the "TS" buttons set
        /// the channel type and slew. Parse errors in the text box surface as exceptions and are
        /// reported through EventCenter.
        /// </summary>
        private void AOButtonHandler(object sender, EventArgs e)
        {
            float useFVal=0;
            short useHVal = 0;
            int chIndex = 0;
            short rtCode = 0;

            try
            {
                // Takes the index from the last character of the name, so "AO3" gives 3.
                chIndex = Convert.ToInt16(((Button)sender).Name.Substring(((Button)sender).Name.Length - 1));
                if (((Button)sender).Name.Substring(0, 2) == "AO")
                {
                    byte chTypeCode = 0x00;
                    // The type code decides how the typed value is scaled, so it must match the
                    // channel being written.
                    if (this.ifMultiTypeCode)
                        chTypeCode = this.useChTypeCode[chIndex];
                    else
                        chTypeCode = (byte)gIO.TT;

                    // Engineering format sends a float and a zero hex word. Hex format sends a hex
                    // word and a zero float. The protocol call uses the one that matches
                    // useDataFormat.
                    if (useDataFormat == 0x00)
                    {
                        //engineering format
                        if (gIO.useProtocol < 0x01)
                        {
                            useFVal = Convert.ToSingle(this.txtOutput[chIndex].Text);
                            useHVal = 0;
                        }
                        else
                        {
                            // With the engineering box ticked under a newer protocol, the value is
                            // sent as a scaled integer. For example, 12.5 mA is sent as 12500.
                            if (ckAsEngineer.Checked)
                                useFVal = FloatToEngineering(chTypeCode, Convert.ToSingle(this.txtOutput[chIndex].Text));
                            else
                                useFVal = Convert.ToSingle(this.txtOutput[chIndex].Text);
                            useHVal = 0;
                        }
                    }
                    else if (useDataFormat == 0x01)
                    {
                        //percent format
                        if (ckAsEngineer.Checked)
                            useFVal = ToAOPercent(chTypeCode, Convert.ToSingle(this.txtOutput[chIndex].Text));
                        else
                            useFVal = Convert.ToSingle(this.txtOutput[chIndex].Text);
                        
                        useHVal = 0;
                    }
                    else
                    {
                        // With the engineering box ticked in hex format, a physical value is
                        // turned into the raw word. For example, 5 V on a 0–10 V range of a 12-bit
                        // module gives 0x7FF.
                        if (ckAsEngineer.Checked)
                            useHVal = (short)ToAOHex(chTypeCode, Convert.ToSingle(this.txtOutput[chIndex].Text));
                        else
                            useHVal = Convert.ToInt16(this.txtOutput[chIndex].Text, 0x10);
                            
                        useFVal = 0;
                    }

                    rtCode = WriteAO((short)chIndex, useFVal, useHVal);
                }
                else if (((Button)sender).Name.Substring(0, 2) == "TS")
                {
                    int typeCode = 0;
                    if (this.ID.IndexOf("22") >= 0)
                    {
                        // For "22" IDs, list position 3 maps to type code 4. Every other position
                        // is sent as the type code itself.
                        if ((byte)cboChType[chIndex].SelectedIndex == 0x03)
                            rtCode = SetChTypeSlew((short)chIndex, 0x04, (byte)cboChSlew[chIndex].SelectedIndex);
                        else
                            rtCode = SetChTypeSlew((short)chIndex, (byte)cboChType[chIndex].SelectedIndex, (byte)cboChSlew[chIndex].SelectedIndex);
                    }
                    else
                    {
                        // For 87026P and 7026 the list starts at code 0x30, so the index is shifted up by
                        // 0x30.
                        if (this.ID == "87026P" || this.ID == "7026")
                            rtCode = SetChTypeSlew((short)chIndex, (byte)(cboChType[chIndex].SelectedIndex + 0x30), (byte)cboChSlew[chIndex].SelectedIndex);
                        else
                        {
                            if ((this.ID == "tDA1P1R1" || this.ID == "LC221") && cboChType[chIndex].SelectedIndex == 0x03)
                                typeCode = 0x04;
                            else
                                typeCode = cboChType[chIndex].SelectedIndex;
                            rtCode = SetChTypeSlew((short)chIndex, (byte)typeCode, (byte)cboChSlew[chIndex].SelectedIndex);
                        }
                    }
                    // After a successful set, the channel is read back so that the combo boxes,
                    // the unit and useChTypeCode show what the module actually holds.
                    if (rtCode == 0)
                    {
                        GetTypeSlew((short)chIndex);
                    }
                    
                }
            }
            catch (Exception ee)
            {
                EventCenter.Raise(ee.Message, "Write Analog output error");
            }
        }

        /// <summary>
        /// Sends one channel's value when online. Offline, nothing is sent and the return code
        /// stays 0.
        /// </summary>
        private short WriteAO(short chIndex, float aoFVal, short aoHex)
        {

            short returnCode = 0;
            CmdDebug dbg;
            if (!gIO.isOffline)
            {                
                dbg = new CmdDebug("WriteAO_" + chIndex.ToString());
                returnCode = AOProtocol.Write_AO(gIO, ref dbg, chIndex, (short)useDataFormat, aoFVal, (int)aoHex);
            }
            // The offline cache always takes the new value. realAO changes only on success, and
            // that is the value SetPowerOnValue and SetSafeValue store offline (online the module
            // stores its current output).
            offlineAO[chIndex] = aoFVal;
            offlineAOHex[chIndex] = aoHex;
            if (returnCode == 0)
            {
                realAO[chIndex] = aoFVal;
                realAOHex[chIndex] = aoHex;
            }
            return returnCode;            
        }

        /// <summary>
        /// Periodic refresh. It handles a data format change, reads the values for the selected
        /// mode, reacts to type code changes and returns the current type codes.
        /// </summary>
        public byte[] UpdateAO()
        {

            short retCode = 0;
            CmdDebug dbg = new CmdDebug("ReadAO");
            float fVal = 0;
            float fSafeVal = 0;
            int lVal = 0;
            int lSafeVal = 0;
            int addrIndex = 0;

            // FF is read again on every refresh, because the format can change outside this
            // control.
            useDataFormat = (byte)(gIO.FF &0x03);
            if (preDataFormat != useDataFormat)
            {
                //Data format change
                //read safe value
                if (this.OffLineFlag || this.gIO.slotLocate >= 0)//I-87K remote I/O: GetSafeValue(-1,...) is invalidly
                {
                    // Each call is followed by a 10 ms pause before the next one goes to the
                    // module.
                    for (short i = 0; i < AOCh; i++)
                    {
                        this.GetSafeValue(i, ref fSafeVal, ref lSafeVal);
                        System.Threading.Thread.Sleep(10);
                        this.GetPowerOnValue(i, ref fSafeVal, ref lSafeVal);
                        System.Threading.Thread.Sleep(10);
                    }                    
                }
                // The text boxes are refilled in the new format, so that "0x800" is not later read
                // as a percent.
                GetInitOutput(0);

                preDataFormat = useDataFormat;

            }
            //set read AO value as default action
            if(rdoAO.Checked)
            {                
                // addrIndex records which set of values is shown: 0 for live output, 1 for
                // power-on, 2 for safe value. GetInitOutput uses the same numbering.
                addrIndex = 0;
                this.btnSetPowerOn.Enabled = true;
                this.btnSetSafeValue.Enabled = true;
                //read AO
                dbg = new CmdDebug("ReadAO");
                for (byte i = 0; i < AOCh; i++)
                {
                    // ReadAO fills the readback label, and ReadLastAO fills the value label.
                    // Remote modules only get the readback.
                    ReadAO(i, ref fVal, ref lVal);
                    if (!this.gIO.module.remote8K)
                        ReadLastAO(i, ref fVal, ref lVal);
                }
            }
            // The set buttons are enabled only while live outputs are shown. In the other modes
            // the shown values are not what SetPowerOnValue would store.
            if (rdoPO.Checked)
            {                
                addrIndex = 1;
                this.btnSetPowerOn.Enabled = false;
                this.btnSetSafeValue.Enabled = false;
                //read Power ON
                ReadPowerON();
            }
            else if (rdoSA.Checked)
            {
                addrIndex = 2;
                this.btnSetSafeValue.Enabled = false;
                this.btnSetPowerOn.Enabled = false;
                //read Safe Value
                ReadSafeValue();
            }
            
            //check range code
            bool updateFlag = false;
            if (ifMultiTypeCode)
            {

                for (short i = 0; i < AOCh; i++)
                {
                    if (useChTypeCode[i] != preChTypeCode[i])
                    {
                        updateFlag = true;
                        //update stored value                            
                        float zero = 0, four = 4;
                        short ifour = 4;
                        short izero = 0;
                        if (OffLineFlag)
                        {                            
                            // A code that is 1 modulo 48 is the 4–20 mA range, where 4 is the
                            // lowest valid output. Every other range resets to 0.
                            if ((int)(useChTypeCode[i] % 48) == 0x01)
                            {
                                offlineAO[i] = realAO[i] = four;
                                offlineAOHex[i] = realAOHex[i] = ifour;
                                WriteAO(i, four, ifour);
                            }
                            else
                            {
                                offlineAO[i] = realAO[i] = zero;
                                offlineAOHex[i] = realAOHex[i] = izero;
                                WriteAO(i, zero, izero);
                            }
                            // Offline, the power-on and safe values are also reset, to the same
                            // reset value, because the old ones may lie outside the new range.
                            SetPowerOnValue(i);
                            SetSafeValue(i);
                        }                        
                        // The new code is recorded so that the reset happens only once per change.
                        preChTypeCode[i] = useChTypeCode[i];
                    }
                }
            }
            else
            {
                // In single-code mode, the code is taken from TT on every refresh, so a
                // module-wide type change is picked up here.
                useChTypeCode[0] = (byte)gIO.TT;
                if (useChTypeCode[0] != preChTypeCode[0])
                {
                    
                    updateFlag = true;
                    if (OffLineFlag)
                    {
                        //restore stored value
                        for (short i = 0; i < AOCh; i++)
                        {
                            float zero = 0, four = 4;
                            short ifour = 4;
                            short izero = 0;
                            if ((int)(useChTypeCode[0] % 48) == 0x01)
                            {
                                offlineAO[i] = realAO[i] = four;
                                offlineAOHex[i] = realAOHex[i] = ifour;
                                WriteAO(i, four, ifour);
                            }
                            else
                            {
                                offlineAO[i] = realAO[i] = zero;
                                offlineAOHex[i] = realAOHex[i] = izero;
                                WriteAO(i, zero, izero);
                            }
                            SetPowerOnValue(i);
                            SetSafeValue(i);
                        }
                    }                    
                    preChTypeCode[0] = useChTypeCode[0];
                }
            }
            //if there is changed, update the power ON value and safe value
            if (updateFlag)
            {
                // After a type change, the text boxes are reloaded from the set of values
                // currently shown.
                GetInitOutput(addrIndex);
            }

            //update txtOuput
            if (this.showAsEngineer != this.ckAsEngineer.Checked || this.selectUpdateIndex != addrIndex)
            {

                for (int i = 0; i < AOCh; i++)
                    this.txtOutput[i].Text = this.lbAOVal[i].Text;
                this.showAsEngineer = this.ckAsEngineer.Checked;
                this.selectUpdateIndex = addrIndex;
            }

            // Returns the internal array itself, not a copy.
            return useChTypeCode;
        }

        /// <summary>
        /// Reads a channel's type and slew and syncs the combo boxes. The four IDs without slew use
        /// the type-only command instead.
        /// </summary>
        private void GetTypeSlew(short chIndex)
        {
            short retCode = 0;
            byte typeCode = 0;
            byte slewRate = 0;
            bool isFind = false;
            string id = this.gIO.module.ID;
            try
            {
                if (this.ID == "8024" || this.ID == "8022" || this.ID == "8026" || this.ID == "8028C")
                {
                    this.GetChTypeCode(chIndex);
                }
                else
                {

                    Document.TLog(this.ID, "bug 1");
                    if (id.IndexOf("28") >= 0 || id.IndexOf("22") >= 0 || id.IndexOf("26") >= 0 || this.ID.IndexOf("24C") >= 0 || this.ID.IndexOf("24U") >= 0 || this.ID == "LC221" || this.ID == "tDA1P1R1")
                    {

                        CmdDebug dbg = new CmdDebug("GetChTypeSlew_" + chIndex.ToString());
                        retCode = AOProtocol.GetAOTypeSlew(gIO, ref dbg, chIndex, ref typeCode, ref slewRate);
                        if (retCode == 0)
                        {
                            int useTypeCode = 0;
                            // Codes below 5 are shifted into the 0x30 form. That shifted value is
                            // not used further on.
                            if (typeCode < 0x05)
                                useTypeCode = typeCode + 0x30;
                            else
                                useTypeCode = typeCode;
                            cboChSlew[chIndex].Items.Clear();
                            // Codes 0 and 1 modulo 0x30 are current ranges and get the mA unit and
                            // the current slew table. All others are voltage ranges.
                            if ((int)(typeCode % 0x30) < 0x02)
                            {
                                if (useDataFormat == 0x01)
                                    this.lbUnit[chIndex].Text = "%";
                                else
                                    this.lbUnit[chIndex].Text = "mA";
                                for (int i = 0; i < 0x0F; i++)
                                {
                                    this.cboChSlew[chIndex].Items.Add(Var.gsSlewRate_Current[i]);
                                }
                            }
                            else
                            {
                                if (useDataFormat == 0x01)
                                    lbUnit[chIndex].Text = "%";
                                else
                                {
                                    if ((int)(typeCode % 0x30) < 0x02)
                                        lbUnit[chIndex].Text = "mA";
                                    else
                                        lbUnit[chIndex].Text = "V";
                                }
                                // Both slew tables are read for indexes 0 to 14, so each must hold
                                // at least 15 entries.
                                for (int i = 0; i < 0x0F; i++)
                                {
                                    this.cboChSlew[chIndex].Items.Add(Var.gsSlewRate_Voltage[i]);
                                }
                            }
                            
                            this.useChTypeCode[chIndex] = typeCode;
                            for (int i = 0; i < cboChType[chIndex].Items.Count; i++)
                            {
                                string show = (string)this.cboChType[chIndex].Items[i];
                                // Each item is matched by its two hex digits inside "[..]", so the
                                // item format from InitChTypeCode must be kept.
                                if (Convert.ToByte(show.Substring(1, 2), 0x10) == typeCode)
                                {
                                    this.cboChType[chIndex].SelectedIndex = i;
                                    isFind = true;
                                }

                            }
                            if (!isFind)
                                System.Windows.Forms.MessageBox.Show(gIO.module.ID + "has not channel type " + string.Format("{0:X2}h", typeCode), "Error");
                            // The slew rate returned by the module is used directly as the list
                            // index.
                            this.cboChSlew[chIndex].SelectedIndex = (int)slewRate;
                        }
                    }
                }    
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Exception at GetChTypeSlew");
            }
        }

        /// <summary>
        /// Sends the newly selected type at once. This is skipped while the constructor is still
        /// loading codes, which is why activated is checked first.
        /// </summary>
        private void OnCHTypeCodeChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                CmdDebug dbg = new CmdDebug("");
                short chIndex = short.Parse(((ComboBox)sender).Tag.ToString());
                short retCode = 0;
                // The code comes from the "[XX]" prefix of the selected text, not from the index,
                // because the list holds only the supported codes.
                byte tcode = Convert.ToByte(cboChType[chIndex].Text.Substring(1, 2), 0x10);                
                try
                {
                    dbg = new CmdDebug("SetChTypeCode_" + chIndex.ToString());
                    retCode = Protocol.SetChTypeCode(gIO, ref dbg, chIndex, tcode);
                    if (retCode == 0)
                    {//success
                        // On 8024 all channels are read again after a change. Only the changed
                        // channel is read again for the other IDs.
                        if (ID == "8024")
                        {
                            for (chIndex = 0; chIndex < AOCh; chIndex++)
                                GetChTypeCode(chIndex);
                        }
                        else
                        {
                            GetChTypeCode(chIndex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Exception at SetChTypeCode cmd=" + dbg.cmd + "rec=" + dbg.rec);
                }
                
            }            
        }

        /// <summary>
        /// Reads a channel's type code into useChTypeCode and selects the matching item. It returns
        /// -1 if an exception occurs before the protocol call returns.
        /// </summary>
        public short GetChTypeCode(short chIndex)
        {
            short rtCode = -1;
            bool isFind = false;
            try
            {
                CmdDebug dbg = new CmdDebug("GetChTypeCode_" + chIndex.ToString());
                byte typeCode = 0x00;
                rtCode = Protocol.GetChTypeCode(gIO, ref dbg, chIndex, ref typeCode);
                Document.TLog(this.ID, "bug 4_"+chIndex.ToString());
                if (rtCode == 0)
                {                    
                    useChTypeCode[chIndex] = typeCode;
                    for (int i = 0; i < cboChType[chIndex].Items.Count; i++)
                    {
                        string show = (string)this.cboChType[chIndex].Items[i];
                        if (Convert.ToByte(show.Substring(1, 2), 0x10) == typeCode)
                        {
                            cboChType[chIndex].SelectedIndex = i;
                            isFind = true;
                            // Stops at the first match, so the first of any duplicate codes in the
                            // list is the one selected.
                            break;
                        }
                    }
                    if(!isFind)
                        System.Windows.Forms.MessageBox.Show(gIO.module.ID + "has not channel type " + string.Format("{0:X2}h",typeCode), "Error");
                }
                
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Exception at GetChTypeCode");
            }
            return rtCode;
        }

        /// <summary>
        /// Offline, the value comes from the local cache instead of the module. The readback label
        /// is updated only when the read succeeds.
        /// </summary>
        private short ReadAO(short chIndex, ref float aoFVal, ref int aoHVal)
        {
            short rtCode = 0;
            byte tt = 0x00;
            if(ifMultiTypeCode)
                tt = useChTypeCode[chIndex];
            else
                tt = (byte)gIO.TT;
            CmdDebug dbg = new CmdDebug("ReadAO_" + chIndex.ToString());
                        
            if (OffLineFlag)
            {
                aoFVal = offlineAO[chIndex];
                aoHVal = offlineAOHex[chIndex];
            }
            else
            {
                // The module returns the value in the current data format, so useDataFormat must
                // match what ShowData expects.
                rtCode = AOProtocol.Read_AO(gIO, ref dbg, chIndex, (short)useDataFormat, ref aoFVal, ref aoHVal);
            }

            if (rtCode == 0)
            {
                ShowData(chIndex, 1, tt, aoFVal, aoHVal);
            }
            return rtCode;
        }

        private short ReadLastAO(short chIndex, ref float aoFVal, ref int aoHVal)
        {
            short rtCode = 0;
            CmdDebug dbg = new CmdDebug("ReadLastAO_" + chIndex.ToString());
            byte tt = 0x00;
            if (ifMultiTypeCode)
                tt = useChTypeCode[chIndex];
            else
                tt = (byte)gIO.TT;
            if (OffLineFlag)
            {
                aoFVal = offlineAO[chIndex];
                aoHVal = offlineAOHex[chIndex];
            }
            else
            {
                rtCode = AOProtocol.Read_LastAO(gIO, ref dbg, chIndex, (short)useDataFormat, ref aoFVal, ref aoHVal);
            }

            if (rtCode == 0)
            {
                ShowData(chIndex, 0, tt, aoFVal, aoHVal);
            }
            return rtCode;
        }

        /// <summary>
        /// Type 0 fills the value label and the unit label, and any other type fills the readback
        /// label. tt is the range code, and tc is the same code in 0x30 form for the range-name
        /// lookup.
        /// </summary>
        private void ShowData(short chIndex, int type, byte tt, float aoFVal, int aoHVal)
        {
            byte tc = 0x00;
            if (tt < 0x30)
                tc = (byte)(tt + 0x30);
            else
                tc = (byte)tt;
            if (type == 0)
            {
                
                if (this.useDataFormat == 0x02)
                {

                    // "26" IDs treat the hex word as unsigned. Others treat it as signed 16-bit.
                    // For example, 0xFFFF is 65535 in the first case and -1 in the second.
                    if (this.ID.IndexOf("26") >= 0)
                        aoFVal = ToAOFloat(tt, (UInt16)aoHVal);
                    else
                        aoFVal = ToAOFloat(tt, (short)aoHVal);
                    
                    if (this.ckAsEngineer.Checked)
                    {
                        this.lbUnit[chIndex].Text = Var.gsRangeCode[tc];
                        this.lbAOVal[chIndex].Text = string.Format("{0:00.000}", aoFVal);
                    }
                    else
                    {
                        // These IDs use 12-bit words and show three hex digits. For example, 0x7FF
                        // shows as "7FF".
                        if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0 || this.ID == "87028C")
                            this.lbAOVal[chIndex].Text = string.Format("{0:X3}", (aoHVal & 0x0FFF));
                        else
                            this.lbAOVal[chIndex].Text = string.Format("{0:X4}", (aoHVal & 0xFFFF));

                        switch (ID)
                        {
                            case "7021":
                            case "7021P":
                            case "7021A":
                            case "7022":
                            case "87022":
                            case "87028C":
                                switch ((byte)(tt % 48))
                                {
                                    case 0x00:
                                    case 0x01:
                                    case 0x02:
                                    case 0x04:
                                        lbUnit[chIndex].Text = "0~ FFF";
                                        break;
                                    case 0x03:
                                    case 0x05:
                                        lbUnit[chIndex].Text = "800~ 7FF";
                                        break;
                                }
                                break;
                            case "7024":
                                switch ((byte)(tt % 48))
                                {
                                    case 0x00:
                                    case 0x01:
                                    case 0x02:
                                    case 0x04:
                                        lbUnit[chIndex].Text = "0~ 3FFF";
                                        break;
                                    case 0x03:
                                    case 0x05:
                                        lbUnit[chIndex].Text = "C000~ 3FFF";
                                        break;
                                }
                                break;
                            default:
                                switch ((byte)(tt % 48))
                                {
                                    case 0x00:
                                    case 0x01:
                                    case 0x02:
                                    case 0x04:
                                        this.lbUnit[chIndex].Text = "0~ FFFF";
                                        break;
                                    case 0x03:
                                    case 0x05:
                                        this.lbUnit[chIndex].Text = "8000~ 7FFF";
                                        break;
                                }
                                break;
                        }
                    
                    }
                }
                else if (this.useDataFormat == 0x01)
                {
                    if (this.ckAsEngineer.Checked)
                    {
                        this.lbAOVal[chIndex].Text = string.Format("{0:00.000}", this.PercentToAO(tt, aoFVal));
                        this.lbUnit[chIndex].Text = Var.gsRangeCode[tc];
                    }
                    else
                    {
                        this.lbAOVal[chIndex].Text = string.Format("{0:00.000}", aoFVal);
                        lbUnit[chIndex].Text = "(0~100)%";
                    }
                }
                else
                {
                    if (gIO.useProtocol < 0x01)
                    {

                        this.lbUnit[chIndex].Text = Var.gsRangeCode[tc];
                        this.lbAOVal[chIndex].Text = string.Format("{0:00.000}", aoFVal);                        
                    }
                    else
                    {
                        if (this.ckAsEngineer.Checked)
                        {
                            this.lbUnit[chIndex].Text = Var.gsRangeCode[tc];
                            this.lbAOVal[chIndex].Text = string.Format("{0:00.000}", this.EngineeringToAOFloat(tt, aoFVal));
                        }
                        else
                        {
                            switch ((byte)(tt % 48))
                            {
                                case 0x00:
                                    this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "0~20000";
                                    break;
                                case 0x01:
                                    this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "4~20000";
                                    break;
                                case 0x02:
                                    this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "0~10000";
                                    break;
                                case 0x03:
                                    // Raw values above 36767 are shown as signed by subtracting
                                    // 65536. For example, 63036 shows as -2500.
                                    if (aoFVal > 36767)
                                        this.lbAOVal[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536));
                                    else
                                        this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "-10000~10000";
                                    break;
                                case 0x04:
                                    this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "0~5000";
                                    break;
                                case 0x05:
                                    if (aoFVal > 36767)
                                        this.lbAOVal[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536));
                                    else
                                        this.lbAOVal[chIndex].Text = string.Format("{0}", aoFVal);
                                    this.lbUnit[chIndex].Text = "-5000~5000";
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                //ReadBack
                if (this.useDataFormat == 0x02)
                {
                    if (this.ID.IndexOf("26") >= 0)
                        aoFVal = ToAOFloat(tt, (UInt16)aoHVal);
                    else
                        aoFVal = ToAOFloat(tt, (short)aoHVal);

                    if (this.ckAsEngineer.Checked)
                        this.lbAOReadBack[chIndex].Text = string.Format("{0:00.000}", aoFVal);
                    else
                    {
                        if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0 || this.ID=="87028C")
                            this.lbAOReadBack[chIndex].Text = string.Format("{0:X3}", (aoHVal & 0x0FFF));
                        else
                            this.lbAOReadBack[chIndex].Text = string.Format("{0:X4}", (aoHVal & 0xFFFF));
                    }
                }
                else if (this.useDataFormat == 0x01)
                {
                    if (this.ckAsEngineer.Checked)
                        lbAOReadBack[chIndex].Text = string.Format("{0:00.000}", this.PercentToAO(tt, aoFVal));
                    else
                        lbAOReadBack[chIndex].Text = string.Format("{0:00.000}", aoFVal);
                }
                else
                {
                    if (gIO.useProtocol < 0x01)
                        this.lbAOReadBack[chIndex].Text = string.Format("{0:00.000}", aoFVal);
                    else
                    {
                        if (this.ckAsEngineer.Checked)
                            this.lbAOReadBack[chIndex].Text = string.Format("{0:00.000}", this.EngineeringToAOFloat(tt, aoFVal));
                        else
                        {
                            switch (tt % 48)
                            {
                                case 0x00:
                                case 0x01:
                                case 0x02:
                                case 0x04:
                                    this.lbAOReadBack[chIndex].Text = string.Format("{0}", aoFVal);
                                    break;
                                case 0x03:
                                case 0x05:
                                    if (aoFVal > 36767)
                                        this.lbAOReadBack[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536));
                                    else
                                        this.lbAOReadBack[chIndex].Text = string.Format("{0}", aoFVal);
                                    break;
                            }
                        }
                    }
                }
            }
        }

       

        /// <summary>
        /// Fills the text boxes for every channel. Action 0 uses the current output, action 1 the
        /// power-on value and action 2 the safe value. Any other action leaves retCode at -1 and
        /// only sets the cache to zero.
        /// </summary>
        private void GetInitOutput(int action)
        {
            short retCode = -1;
            for (short chIndex = 0; chIndex < AOCh; chIndex++)
            {
                float initVal = 0;
                int initValH = 0;
                byte tt = 0x00;
                if (ifMultiTypeCode)
                    tt = useChTypeCode[chIndex];
                else
                    tt = (byte)gIO.TT;

                if (action == 0)
                {//initial value is current value
                    // Modules of type -1 read the last written output instead of the readback.
                    if (gIO.module.moduleType == -1)
                        retCode = this.ReadLastAO(chIndex, ref initVal, ref initValH);
                    else
                        retCode = this.ReadAO(chIndex, ref initVal, ref initValH);
                }
                else if (action == 1)
                    retCode = this.GetPowerOnValue(chIndex, ref initVal, ref initValH);
                else if (action == 2)
                    retCode = this.GetSafeValue(chIndex, ref initVal, ref initValH);

                // The offline cache takes the value even when the read failed. In that case it
                // gets whatever the read left behind, starting from zero.
                offlineAO[chIndex] = initVal;
                offlineAOHex[chIndex] = (short)initValH;

                if (retCode == 0)
                {
                    switch (this.useDataFormat)
                    {
                        case 0x00:
                            if (gIO.useProtocol < 0x01)
                                this.txtOutput[chIndex].Text = string.Format("{0:0.000}", initVal);
                            else
                            {
                                if (this.ckAsEngineer.Checked)
                                    this.txtOutput[chIndex].Text = string.Format("{0:0.000}", this.EngineeringToAOFloat(tt, initVal));
                                else
                                {
                                    switch ((byte)(tt % 48))
                                    {
                                        case 0x00:
                                        case 0x01:
                                        case 0x02:
                                        case 0x04:
                                            this.txtOutput[chIndex].Text = string.Format("{0}", initVal);
                                            break;
                                        case 0x03:
                                        case 0x05:
                                            // Signed ranges arrive as unsigned integers. For
                                            // example, 63036 is shown as -2500.
                                            if (initVal > 36767)
                                                this.txtOutput[chIndex].Text = string.Format("{0}", (short)(initVal - 65536));
                                            else
                                                this.txtOutput[chIndex].Text = string.Format("{0}", initVal);
                                            break;
                                    }
                                }
                            }
                            break;
                        case 0x01:
                            if (this.ckAsEngineer.Checked)
                                this.txtOutput[chIndex].Text = this.PercentToAO(tt, initVal).ToString();
                            else
                                this.txtOutput[chIndex].Text = string.Format("{0:0.000}", initVal);
                            break;
                        case 0x02:
                            if (this.ckAsEngineer.Checked)
                            {
                                if (this.ID.IndexOf("26") >= 0)
                                    this.txtOutput[chIndex].Text = string.Format("{0:0.000}", this.ToAOFloat(tt, (UInt16)initValH));
                                else
                                    this.txtOutput[chIndex].Text = string.Format("{0:0.000}", this.ToAOFloat(tt, (short)initValH));
                            }
                            else
                            {
                                if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0)
                                    this.txtOutput[chIndex].Text = string.Format("{0:X3}", (Int16)initValH);
                                else
                                    this.txtOutput[chIndex].Text = string.Format("{0:X4}", (Int16)initValH);
                            }
                            break;
                    }
                }
            }
        }

        private void ReadPowerON()
        {
            short retCode = 0;
            float fVal = 0;
            int lVal = 0;
            for (short i = 0; i < this.AOCh; i++)
            {
                try
                {                    
                    // 7021 and 7021P read nothing here, so they show the values left from the
                    // previous channel, or zeros for the first channel.
                    if (ID != "7021" && ID != "7021P")
                        retCode = this.GetPowerOnValue(i, ref fVal, ref lVal);
                    else
                    {
                        if (ID == "7021A")
                            retCode = this.GetPowerOnValue(-1, ref fVal, ref lVal);
                    }
                    byte tt = 0x00;
                    if (ifMultiTypeCode)
                        tt = useChTypeCode[i];
                    else
                        tt = (byte)gIO.TT;
                    ShowData(i, 0, tt, fVal, lVal);
                    ShowData(i, 1, tt, fVal, lVal);
                }
                catch (Exception e)
                {
                    EventCenter.Raise(e.Message, " Exception at Read Power ON Value");
                }
            }
        }

        private void ReadSafeValue()
        {
            short retCode = 0;
            float fVal = 0;
            int lVal = 0;
            for (short i = 0; i < AOCh; i++)
            {
                // IDs containing "7021" ask for the safe value with channel -1, and the answer is
                // shown on every row. Channels whose read fails are skipped.
                if (this.ID.IndexOf("7021") < 0)
                    retCode = this.GetSafeValue(i, ref fVal, ref lVal);
                else
                {
                    retCode = this.GetSafeValue(-1, ref fVal, ref lVal);
                }
                if (retCode != 0)
                    continue;
                byte tt = 0x00;
                if (ifMultiTypeCode)
                    tt = useChTypeCode[i];
                else
                    tt = (byte)gIO.TT;
                this.ShowData(i, 0, tt, fVal, lVal);
                this.ShowData(i, 1, tt, fVal, lVal);
            }
        }

        /// <summary>
        /// Makes this channel's current output its power-on value (offline: the last successfully
        /// written value, realAO or realAOHex).
        /// </summary>
        private short SetPowerOnValue(short chIndex)
        {
            short rtCode = 0;
            CmdDebug dbg = new CmdDebug("SetAOPowerOnValue_" + chIndex.ToString());
            rtCode = AOProtocol.SetPowerOn_AO(gIO, ref dbg, (short)useDataFormat, chIndex, realAOHex[chIndex], realAO[chIndex]);
            return rtCode;
        }

        private short GetPowerOnValue(short chIndex, ref float powerOnFVal, ref int powerOnLVal)
        {
            short returnCode = 0;
            // The integer output is cleared first, so a call that does not set it returns 0 rather
            // than a stale value.
            powerOnLVal = 0;
            CmdDebug dbg = new CmdDebug("GetAOPowerOnValue_" + chIndex.ToString());
            try
            {
                returnCode = AOProtocol.GetPowerOn_AO(gIO, ref dbg, (short)useDataFormat, chIndex, ref powerOnFVal, ref powerOnLVal);
            }
            catch (Exception)
            { throw; }
            return returnCode;
        }

        private short SetSafeValue(short chIndex)
        {
            short rtCode = 0;
            CmdDebug dbg = new CmdDebug("SetAOSafeValue_" + chIndex.ToString());
            rtCode = AOProtocol.SetSafeValue_AO(gIO, ref dbg, (short)useDataFormat, chIndex, realAOHex[chIndex], realAO[chIndex]);
            return rtCode;
        }

        private short GetSafeValue(short chIndex, ref float safeFVal, ref int safeLVal)
        {
            short rtCode = 0;
            // The integer output is cleared first, just as in GetPowerOnValue.
            safeLVal = 0;
            CmdDebug dbg = new CmdDebug("GetAOSafeValue_" + chIndex.ToString());
            rtCode = AOProtocol.GetSafeValue_AO(gIO, ref dbg, (short)useDataFormat, chIndex, ref safeFVal, ref safeLVal);
            return rtCode;
        }

        private short SetChTypeSlew(short chIndex, byte typeCode, byte slewRate)
        {
            short rtCode = -1;
            string id = this.gIO.module.ID;
            // Only these module IDs are sent the command. For any other ID this returns -1 without
            // contacting the module.
            if (id.IndexOf("28") >= 0 || id.IndexOf("22") >= 0 || id.IndexOf("26") >= 0 || this.ID.IndexOf("24C") >= 0 || this.ID.IndexOf("24U") >= 0 || this.ID == "LC221" || this.ID == "tDA1P1R1")
            {
                CmdDebug dbg = new CmdDebug("SetChTypeSlew_" + chIndex.ToString());
                rtCode = AOProtocol.SetAOTypeSlew(gIO, ref dbg, chIndex, typeCode, slewRate);
                if (rtCode == 0)
                {
                    // The local code changes only after the module accepts it.
                    this.useChTypeCode[chIndex] = typeCode;
                }
            }
            return rtCode;
        }

        /// <summary>
        /// Sets range and unit labels from the type codes. Codes 0 and 1 modulo 0x30 are current
        /// and show mA. In percent format, the unit shows "%" unless the engineering box is ticked.
        /// </summary>
        private void UpdateUnit()
        {
            byte tt = 0x00;
            for (int i = 0; i < AOCh; i++)
            {
                if (ifMultiTypeCode)
                {
                    tt = this.useChTypeCode[i];
                }
                else
                {
                    tt = this.useChTypeCode[0];
                }                
                if (!ifMultiTypeCode)
                {
                    if (tt < 0x30)
                        this.lbRange[i].Text = Var.gsRangeCode[tt + 0x30];
                    else
                        this.lbRange[i].Text = Var.gsRangeCode[tt];
                }
                if ((int)(tt % 0x30) < 0x02)
                {
                    if (useDataFormat == 0x01)
                    {
                        if (this.ckAsEngineer.Checked)
                            this.lbUnit[i].Text = "mA";
                        else
                            this.lbUnit[i].Text = "%";
                    }
                    else
                        this.lbUnit[i].Text = "mA";
                }
                else
                {
                    if (useDataFormat == 0x01)
                    {
                        if (this.ckAsEngineer.Checked)
                            this.lbUnit[i].Text = "V";
                        else
                            this.lbUnit[i].Text = "%";
                    }
                    else
                        lbUnit[i].Text = "V";
                }
            }
        }

        private int Firmware
        { get { return Utility.ToFirmware(this.gIO.module.Firmware); } }
        private string ID
        { get { return gIO.module.ID; } }
        private short DOCh
        { get { return gIO.module.doCh; } }
        private short DICh
        { get { return gIO.module.diCh; } }
        private short AICh
        { get { return gIO.module.aiCh; } }
        private short AOCh
        { get { return gIO.module.aoCh; } }

        #region ***** AO convert (to Hex, Voltage, Current) ***** 
        /// <summary>
        /// Turns a raw output word into a physical value. The scale depends on the range code and
        /// on the module family: 12-bit 0xFFF, 14-bit 0x3FFF or 16-bit 0xFFFF.
        /// </summary>
        private float ToAOFloat(short typeCode, int rawData)
        {
            float retFVal = 0;
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7021") >= 0 || this.ID.IndexOf("7022") >= 0 || this.ID == "87028C")
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFF, 0, 20, ref retFVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((UInt16)rawData, 0, 0x3FFF, 0, 20, ref retFVal);
                    else
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFFF, 0, 20, ref retFVal);
                    break;
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7021") >= 0 || this.ID.IndexOf("7022") >= 0 || this.ID == "87028C")
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFF, 4, 20, ref retFVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((UInt16)rawData, 0, 0x3FFF, 4, 20, ref retFVal);
                    else
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFFF, 4, 20, ref retFVal);
                    break;
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7021") >= 0 || this.ID.IndexOf("7022") >= 0 || this.ID == "87028C")
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFF, 0, +10, ref retFVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((UInt16)rawData, 0, 0x3FFF, 0, +10, ref retFVal);
                    else
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFFF, 0, +10, ref retFVal);
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((Int32)rawData, -16384, +16383, -10, +10, ref retFVal);
                    else if (this.ID == "87028C" || this.ID == "7021A")
                    {
                        if (rawData > 0x7FF)//make sure that it is a negative value which 800h represent -2048
                            rawData = -1 * (0x1000 - rawData);
                        this.aoHexToFloat((Int32)rawData, -2048, +2047, -10, +10, ref retFVal);
                    }
                    else
                    {
                        if (rawData > 0x7FFF)//make sure that it is a negative value which 8000 represent -32768
                            rawData = -1 * (0x10000 - rawData);

                        this.aoHexToFloat((Int32)rawData, -32768, +32767, -10, +10, ref retFVal);
                    }
                    break;
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7022") >= 0 || this.ID == "87028C" || this.ID == "7021A")
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFF, 0, +5, ref retFVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((UInt16)rawData, 0, 0x3FFF, 0, +5, ref retFVal);
                    else
                        this.aoHexToFloat((UInt16)rawData, 0, 0xFFFF, 0, +5, ref retFVal);
                    break;
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoHexToFloat((Int32)rawData, -16384, +16383, -5, +5, ref retFVal);
                    else if (this.ID == "87028C" || this.ID == "7021A")
                    {
                        if (rawData > 0x7FF)//make sure that it is a negative value which 800h represent -2048
                            rawData = -1 * (0x1000 - rawData);
                        this.aoHexToFloat((Int32)rawData, -2048, +2047, -5, +5, ref retFVal);
                    }
                    else
                    {
                        if (rawData > 0x7FFF)//make sure that it is a negative value which 8000 represent -32768
                            rawData = -1 * (0x10000 - rawData);

                        this.aoHexToFloat((Int32)rawData, -32768, +32767, -5, +5, ref retFVal);
                    }
                    break;
            }
            return retFVal;
        }

        /// <summary>
        /// This is a linear map from refBegin..refEnd onto targetBegin..targetEnd. For example, raw
        /// 0x800 on 0..0xFFF to 4..20 mA gives 20 - 16 × (4095 - 2048) / 4095 ≈ 12.0 mA.
        /// </summary>
        private void aoHexToFloat(Int32 rawData, int refBegin, int refEnd, float targetBegin, float targetEnd, ref float ResultData)
        {
            ResultData = targetEnd - (targetEnd - targetBegin) * ((float)(refEnd - rawData) / (refEnd - refBegin));
        }

        /// <summary>
        /// The inverse of ToAOFloat. It turns a physical value into a raw word for the module's
        /// resolution.
        /// </summary>
        private int ToAOHex(short typeCode, float rawData)
        {
            int retHVal = 0;
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0 || this.ID == "87028C")
                        this.aoFloatToHex(rawData, 0, 20, 0, 0xFFF, ref retHVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, 0, 20, 0, 0x3FFF, ref retHVal);
                    else
                        this.aoFloatToHex(rawData, 0, 20, 0, 0xFFFF, ref retHVal);
                    break;
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0 || this.ID == "87028C")
                        this.aoFloatToHex(rawData, 4, 20, 0, 0xFFF, ref retHVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, 4, 20, 0, 0x3FFF, ref retHVal);
                    else
                        this.aoFloatToHex(rawData, 4, 20, 0, 0xFFFF, ref retHVal);
                    break;
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7022") >= 0 || this.ID.IndexOf("7021") >= 0 || this.ID == "87028C")
                        this.aoFloatToHex(rawData, 0, +10, 0, 0xFFF, ref retHVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, 0, +10, 0, 0x3FFF, ref retHVal);
                    else
                        this.aoFloatToHex(rawData, 0, +10, 0, 0xFFFF, ref retHVal);
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, -10, +10, -16384, +16383, ref retHVal);
                    else if (this.ID == "87028C" || this.ID == "7021A")
                    {
                        this.aoFloatToHex(rawData, -10, +10, -2048, +2047, ref retHVal);
                        if (retHVal < 0)//make sure that it is a negative value
                            retHVal = 0x1000 + retHVal;
                    }
                    else
                        this.aoFloatToHex(rawData, -10, +10, -32768, +32767, ref retHVal);
                    break;
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                    if (this.ID.IndexOf("7022") >= 0 || this.ID == "87028C" || this.ID == "7021A")
                        this.aoFloatToHex(rawData, 0, +5, 0, 0xFFF, ref retHVal);
                    else if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, 0, +5, 0, 0x3FFF, ref retHVal);
                    else
                        this.aoFloatToHex(rawData, 0, +5, 0, 0xFFFF, ref retHVal);
                    break;
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (this.ID.IndexOf("7024") >= 0 && this.ID.IndexOf("24C") < 0 && this.ID.IndexOf("24U") < 0)
                        this.aoFloatToHex(rawData, -5, +5, -16384, +16383, ref retHVal);
                    else if (this.ID == "87028C" || this.ID == "7021A")
                    {
                        this.aoFloatToHex(rawData, -5, +5, -2048, +2047, ref retHVal);
                        if (retHVal < 0)//make sure that it is a negative value
                            retHVal = 0x1000 + retHVal;
                    }
                    else
                        this.aoFloatToHex(rawData, -5, +5, -32768, +32767, ref retHVal);
                    break;
            }
            return retHVal;
        }


        /// <summary>
        /// The result is truncated toward zero and cast to Int16. For example, 12 mA on 4..20 to
        /// 0..0xFFF gives 2047.5, which becomes 2047. Targets above 32767 wrap to negative values,
        /// so 0xFFFF becomes -1 with the same 16 bits.
        /// </summary>
        private void aoFloatToHex(float rawData, float refBegin, float refEnd, int targetBegin, int targetEnd, ref int ResultData)
        {
            ResultData = (Int16)(targetEnd - (targetEnd - targetBegin) * ((refEnd - rawData) / (refEnd - refBegin)));
        }

        /// <summary>
        /// Turns a physical value into a percent of span. For example, 12 mA on 4–20 mA gives (12 -
        /// 4) / 16 × 100 = 50. Bipolar ranges divide by the positive limit, so -5 V on ±10 V gives
        /// -50. Any other code returns 0.
        /// </summary>
        private float ToAOPercent(short typeCode, float rawData)
        {
            float returnFVal = 0;
            //mA and V have 16 types
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                    returnFVal = rawData / (20) * 100;
                    break;
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                    returnFVal = (rawData - 4) / (16) * 100;
                    break;
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                    returnFVal = rawData / (10) * 100;
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    returnFVal = rawData / (10) * 100;
                    break;
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                    returnFVal = rawData / (5) * 100;
                    break;
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    returnFVal = rawData / (5) * 100;
                    break;
            }
            return returnFVal;
        }

        /// <summary>
        /// The inverse of ToAOPercent. For example, 50% on 4–20 mA gives 12. Code 6 is scaled like
        /// 0–20 mA, and any other code returns 0.
        /// </summary>
        private float PercentToAO(short typeCode, float rawData)
        {
            float returnFVal = 0;
            //mA and V have 16 types
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                    returnFVal = rawData / (100) * 20;
                    break;
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                    returnFVal = (rawData)/100 * (16) + 4;
                    break;
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                    returnFVal = (rawData) / 100 * (10);
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    returnFVal = (rawData) / 100 * (10);
                    break;
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                    returnFVal = (rawData) / 100 * (5);
                    break;
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    returnFVal = (rawData) / 100 * (5);
                    break;
                case 0x06://0 to 20 mA, output is 0~FFFF and 0~FFF
                    returnFVal = (rawData) / 100 * (20);
                    break;
            }
            return returnFVal;
        }

        /// <summary>
        /// Scales to thousandths. For example, 12.5 becomes 12500. Negative values on bipolar
        /// ranges are stored as unsigned 16-bit, so -2.5 V becomes -2500 + 65536 = 63036. The cast
        /// to int truncates.
        /// </summary>
        private int FloatToEngineering(short typeCode, float rawData)
        {
            float retVal = 0;
            //mA and V have 16 types
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                case 0x06://0 to 20 mA, output is 0~FFFF and 0~FFF
                    retVal = rawData * 1000;
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (rawData < 0)
                        retVal = rawData * 1000 + 65536;
                    else
                        retVal = rawData * 1000;
                    break;
            }
            return (int)retVal;
        }

        /// <summary>
        /// The inverse of FloatToEngineering. For example, 63036 on a bipolar range becomes -(65536
        /// - 63036) / 1000 = -2.5.
        /// </summary>
        private float EngineeringToAOFloat(short typeCode, float rawData)
        {
            float retVal = 0;
            //mA and V have 16 types
            switch (typeCode % 48)
            {
                case 0x00://0 to 20 mA, output is 0~FFFF and 0~FFF
                case 0x01://4 to 20 mA, output is 0~FFFF and 0~FFF
                case 0x02://0 to 10 V, output is 0~FFFF and 0~FFF
                case 0x04://0 to 5 V, output is 0~FFFF and 0~FFF
                case 0x06://0 to 20 mA, output is 0~FFFF and 0~FFF
                    retVal = rawData / 1000;
                    break;
                case 0x03://-10 to 10 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                case 0x05://-5 to 5 V, note that analog value may be nagative, output is 8000~7FFF(-32768~32767) and 800~7FF(-2048~2047)
                    if (rawData > 32767)
                        retVal = -1 * ((65536 - rawData)) / 1000;
                    else
                        retVal = rawData / 1000;

                    break;
            }
            return retVal;
        }
        #endregion

        #region ***** Wiring & Others *****

        /// <summary>
        /// Offline, this reports every channel's bit as 0.
        /// </summary>
        private short GetWiring(ref uint wiring, byte[] bitArr)
        {
            short rtCode = 0;
            CmdDebug dbg = new CmdDebug("GetWiring");
            if (!OffLineFlag)
            {
                rtCode = AOProtocol.GetChWiringStatus(gIO, ref dbg, ref wiring, bitArr);
            }
            else
            {
                wiring = 0;
                Protocol.toBinary(wiring, gIO.module.aoCh, bitArr);
            }
            return rtCode;
        }
        #endregion

        private void btnSetPowerOn_Click(object sender, EventArgs e)
        {
            ConfigPowerOn();           
        }

        /// <summary>
        /// Makes each channel's current output its power-on value (offline: the last successfully
        /// written value), one channel at a time. Failures are not reported.
        /// </summary>
        private void ConfigPowerOn()
        {
            for (short i = 0; i < AOCh; i++)
                this.SetPowerOnValue(i);
        }

        private void btnSetSafeValue_Click(object sender, EventArgs e)
        {
            ConfigSafeValue();
        }

        /// <summary>
        /// Makes each channel's current output its safe value (offline: the last successfully
        /// written value), one channel at a time. Failures are not reported.
        /// </summary>
        private void ConfigSafeValue()
        {
            for (short i = 0; i < AOCh; i++)
                this.SetSafeValue(i);
        }

    }
    #endregion
}
