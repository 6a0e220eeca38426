/*
 * Runs an interactive command terminal for serial I/O modules. Load fills the port, baud rate,
 * format, checksum and protocol choices; SendCmd then opens the chosen COM port with those
 * settings, sends the typed command as DCON or Modbus, shows the reply or an error text in txtRec,
 * and closes the port. Choosing the port tagged as the backplane puts the form in slot mode, which
 * locks the serial settings and routes commands through LANNOTRA.Platform.ChangeToSlot; any other
 * port uses an address instead. The model and ID combos fill lstCmd with supported command names,
 * and picking a name puts its command string into txtCmd.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DCON_Utility
{
    public partial class frmTerminal : Form
    {
        LANNOTRA.CmdDebug p = new LANNOTRA.CmdDebug("");
        LANNOTRA.CIO io = new LANNOTRA.CIO();
        /// <summary>
        /// Receives the DCON reply text by reference from doDCONCmd; SendCmd shows it when the
        /// status allows.
        /// </summary>
        string recStr = string.Empty;
        short maxAA = 255;
        /// <summary>
        /// Number of the COM port in use, e.g. 3 for COM3; SendCmd opens and closes it, and closing
        /// the form closes it too.
        /// </summary>
        short port = 1;
        /// <summary>
        /// Set when the form is activated and cleared when it closes. The event handlers and the
        /// port handler do nothing while it is false, which also keeps them idle during Load.
        /// </summary>
        bool activated;
        /// <summary>
        /// readCnt and wT are only passed by reference to the command calls in SendCmd.
        /// </summary>
        short readCnt;
        short wT;
        short miniAA;
        /// <summary>
        /// Added to a zero-based slot index to get the slot number: with offset 1, index 0 is named
        /// and switched to as Slot 1.
        /// </summary>
        byte slotOffset;
        short useTimeout = 200;
        /// <summary>
        /// True while a backplane port is selected. In that case SendCmd and cboSlot send a slot
        /// number through ChangeToSlot with address 0; otherwise the address comes from the command
        /// text or the combo.
        /// </summary>
        bool needChangeToSlot;

        public frmTerminal()
        {           
            InitializeComponent();
            // Both handlers are attached to static LANNOTRA.EventCenter events; this form reports
            // its own errors through EventCenter.Raise.
            LANNOTRA.EventCenter.doConfigEvent += new LANNOTRA.EventCenter.ConfigEventHandler(OnConfigEvent);
            LANNOTRA.EventCenter.ExceptionEvent += new LANNOTRA.EventCenter.ExceptionHandler(OnExceptionMessage);
        }

        /// <summary>
        /// Sizes the form to the full screen width and to the screen height less 32 pixels, at the
        /// top-left corner, and sets the title to the screen size as height.width, e.g. 480.640.
        /// </summary>
        private void Init()
        {
            Text = (Screen.PrimaryScreen.Bounds.Height).ToString() +
                   "." + (Screen.PrimaryScreen.Bounds.Width).ToString();

            Height = Screen.PrimaryScreen.Bounds.Height - 32;  //大概是做到TASKBAR
            Width = Screen.PrimaryScreen.Bounds.Width;
            Location = new System.Drawing.Point(0, 0);
        }       

        /// <summary>
        /// Fills the setting combos, picks the saved COM port and sets up slot or address mode.
        /// Because activated is still false here, the cboComport handler raised by these
        /// assignments only disables cboSlot.
        /// </summary>
        private void frmTerminal_Load(object sender, EventArgs e)
        {
            LANNOTRA.SearchComportOption co = LANNOTRA.Utility.sOption;
            port = co.portNumber;
            useTimeout = co.useTimeout;
            cboTimeout.SelectedIndex = 0;
            cboProtocol.Items.Add(LANNOTRA.Var.protocolStr[0]);
            cboProtocol.Items.Add(LANNOTRA.Var.protocolStr[1]);
            cboProtocol.Items.Add(LANNOTRA.Var.protocolStr[2]);
            io.netAddress = 1;


            int i = 0, index = -1;
            string s = "COM" + co.portNumber.ToString();

            // Baud rates are listed from table index 10 down to 3, so combo index i maps to
            // BaudRateSelection[10 - i], which SendCmd relies on: index 0 is entry 10 and index 7
            // is entry 3.
            for (int k = 10; k >= 3; k--)
            {
                cboBaudrate.Items.Add(LANNOTRA.Var.BaudRateSelection[k].ToString());

            }

            cboChecksum.Items.Add(LANNOTRA.Var.checksumStr[0]); //非驗向         
            cboChecksum.Items.Add(LANNOTRA.Var.checksumStr[1]); //驗            

            // Combo index j matches table index j, which SendCmd's format branches depend on.
            for (int j = 0; j < 4; j++)
            {
                cboParity.Items.Add(LANNOTRA.Var.parityS[j] + "-" + LANNOTRA.Var.parityString[j]);

            }

            cboProtocol.SelectedIndex = 0;
            cboBaudrate.SelectedIndex = 0;
            cboChecksum.SelectedIndex = 0;
            cboParity.SelectedIndex = 0;

            string backplaneCommPort = string.Empty;
            // Platform code 1 has its backplane on COM0 with slot offset 0; codes 2 and 3 use COM1
            // with offset 1. Any other code leaves the backplane name empty, so no port is tagged.
            if (LANNOTRA.Utility.OSPlatform == 1)
            {
                slotOffset = 0;
                backplaneCommPort = "COM0";
            }
            else if (LANNOTRA.Utility.OSPlatform == 2)
            {
                slotOffset = 1;
                backplaneCommPort = "COM1";
            }
            else if (LANNOTRA.Utility.OSPlatform == 3)
            {
                slotOffset = 1;
                backplaneCommPort = "COM1";

            }
            List<string> comPortList = LANNOTRA.IOAPI.GetPortList(); //告知此系統具備之COM PORT 

            // Each port is listed in list order, with a [Backplane] suffix on the backplane one,
            // and index records where the saved COMn name appears.
            foreach (string s1 in comPortList)
            {
                if (s1 != String.Empty && s1 == backplaneCommPort)//將背板序列埠 以字眼區別粗來
                {
                    cboComport.Items.Add(s1 + "[Backplane]");
                }
                else
                    cboComport.Items.Add(s1);


                if (s1 == s)
                {
                    index = i;
                }
                i++;
            }



            // If the saved port is absent, the first listed port is chosen and its number is
            // parsed from the text after COM, e.g. COM2 gives 2. With an empty list, index stays
            // -1 and nothing is selected.
            if (index == -1 && comPortList.Count > 0)
            {
                cboComport.SelectedIndex = 0;
                s = comPortList[0];
                port = Convert.ToInt16(s.Substring(3));
            }
            else
                cboComport.SelectedIndex = index;



            // The selected port name is compared without the "[Backplane]" suffix, because s holds
            // the plain port name.
            if (LANNOTRA.Utility.OSPlatform > 0 && s == backplaneCommPort)
            {
                io.netAddress = 0;
                lbSlot.Text = "Slot";
                cboParity.Enabled = false;
                cboBaudrate.Enabled = false;
                cboChecksum.Enabled = false;
                cboProtocol.Enabled = false;
                cboSlot.Items.Clear();

                // One entry per slot reported by GetSlotCount, numbered from slotOffset.
                for (int k = 0; k < LANNOTRA.Platform.GetSlotCount(); k++)
                {
                    cboSlot.Items.Add("Slot " + (k + slotOffset).ToString());
                }

                cboSlot.SelectedIndex = 0;
                cboSlot.Enabled = true;
                // needChangeToSlot is set only after the cboSlot selection, so the handler raised
                // by that selection takes the address path and sets netAddress to index 0 instead
                // of switching slots.
                this.needChangeToSlot = true;
                txtCmd.Text = "$00M";
            }
            else
            {
                io.netAddress = 1;
                lbSlot.Text = "Address";

                cboSlot.Items.Clear();

                // Address mode lists 0 to 255 so that a combo index equals its address.
                for (int k = 0; k <= 255; k++)
                {
                    cboSlot.Items.Add(k.ToString());
                }

                cboSlot.SelectedIndex = 1;
                cboParity.Enabled = true;
                cboBaudrate.Enabled = true;
                cboChecksum.Enabled = true;
                cboProtocol.Enabled = true;
                // The combo ends up unselected and disabled; in address mode SendCmd reads the
                // DCON address from the command text.
                cboSlot.SelectedIndex = -1;
                cboSlot.Enabled = false;
                this.needChangeToSlot = false;
                txtCmd.Text = "$01M";
            }

        }

        /// <summary>
        /// Shows exceptionSource as the message body and msg as the caption, only while the form is
        /// active.
        /// </summary>
        void OnExceptionMessage(string exceptionSource, string msg)
        {

            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);

            }
        }

        /// <summary>
        /// Appends title==&gt;message to lstEvent; DoEvents lets the list repaint before control
        /// returns to whatever raised the event.
        /// </summary>
        void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                lstEvent.Items.Add(title + "==>" + message);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Hides the soft input panel before sending. The empty-text check is repeated inside
        /// SendCmd, which Enter in txtCmd also calls.
        /// </summary>
        private void btnSendCmd_Click(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
            if (txtCmd.Text == String.Empty)
                return;

          SendCmd();                    
        }

        /// <summary>
        /// Builds the serial settings from the combos, opens the port and sends the command. The
        /// port is closed at the end whether or not uart_Open returned 0, and also in both error
        /// exits.
        /// </summary>
        private void SendCmd()
        {
            if (txtCmd.Text == String.Empty)
                return;      

            short stat = -1;

            io.useInterface = (short)(short)0;
            io.useTimeout = Convert.ToInt16(cboTimeout.Text);

            io.useProtocol = (short)0;
            // Protocol index 0 gives code 0, index 1 gives 1, and index 2 gives 3; the Modbus path
            // below tests for code 1.
            if (cboProtocol.SelectedIndex == 0)
            {
                io.useProtocol = 0; //DCON  
            }

            else if (cboProtocol.SelectedIndex == 1)
            {
                io.useProtocol = 1; //Modbus Rtu     
            }
            else
            {
                io.useProtocol = 3; //Modbus Ascii     
            }


            io.useChecksum = (short)cboChecksum.SelectedIndex;
            // Uses the same mapping as Load: combo index 2 gives BaudRateSelection[8] and baud
            // code 8.
            int baud = LANNOTRA.Var.BaudRateSelection[10 - cboBaudrate.SelectedIndex];
            io.useBaudrate = (short)10 - cboBaudrate.SelectedIndex;

            // Every format keeps 8 data bits. Index 0 and 1 differ only in stop bits (1 or 2);
            // index 2 uses parity code 2 and index 3 parity code 1.
            if (cboParity.SelectedIndex == 0)
            {
                io.useDataBit = 8;
                io.useParity = (short)0; //無驗向
                io.useStopBit = (short)1;
            }
            else if (cboParity.SelectedIndex == 1)
            {
                io.useDataBit = 8;
                io.useParity = (short)0; //無驗向
                io.useStopBit = (short)2;
            }
            else if (cboParity.SelectedIndex == 2)
            {
                io.useDataBit = 8;
                io.useParity = (short)2;
                io.useStopBit = (short)1;
            }
            else if (cboParity.SelectedIndex == 3)
            {
                io.useDataBit = 8;
                io.useParity = (short)1; //奇數驗向
                io.useStopBit = (short)1;
            }

            io.usePort = port;

            // A return of zero from uart_Open means success; on any other value nothing is sent
            // and txtRec keeps its old text.
            if (LANNOTRA.IOAPI.uart_Open(port, baud, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit) == 0)
            {
                string trace = "port={0},baud={1},data={2},parity={3},stop={4},timeout ={5},checksum={6}";
                string.Format(trace, port, baud, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit, io.useTimeout, io.useChecksum);


                if (cboProtocol.SelectedIndex == 0)
                {
                    try
                    {
                        if (this.needChangeToSlot)
                        {
                            io.netAddress = 0;
                            io.slotLocate = (byte)(cboSlot.SelectedIndex + slotOffset);
                        }
                        else
                        {
                            io.slotLocate = -1;
                            // The address is the two hex digits after the first character, e.g.
                            // $01M gives 1 and $1AM gives 26. A command shorter than three
                            // characters, or with non-hex digits there, throws here.
                            io.netAddress = Convert.ToByte(txtCmd.Text.Substring(1, 2), 16);
                        }

                    }
                    catch (Exception ex)
                    {
                        // A badly formed command is reported through EventCenter, the port is
                        // closed, and the method returns without touching txtRec.
                        LANNOTRA.EventCenter.Raise("Command String Format Error", ex.Message);
                        LANNOTRA.IOAPI.uart_Close(port);
                        return;
                    }

                    // slotLocate is -1 in address mode, so ChangeToSlot runs only in slot mode,
                    // and always before the command is sent.
                    if (io.slotLocate >= 0)
                    {
                        LANNOTRA.Platform.ChangeToSlot((byte)io.slotLocate);
                    }

                    stat = LANNOTRA.IOAPI.doDCONCmd(io, p, ref readCnt, txtCmd.Text, ref recStr, ref wT);

                    // Status 0 and status 12 both show the reply text; any other status is shown
                    // as its ErrorCodeStr entry.
                    if (stat == 0 || stat == 12)
                    {
                        txtRec.Text = recStr;
                    }
                    else
                    {
                        txtRec.Text = LANNOTRA.Var.ErrorCodeStr[stat];
                    }

                }
                else
                {
                    byte[] cmdBuf;
                    try
                    {

                        string instr = string.Empty;

                        // RTU text is passed as typed, e.g. 01 46 00. For ASCII, the first
                        // character is dropped and the rest is split into space-separated pairs,
                        // so :010300 becomes 01 03 00; a trailing odd character is not included.
                        if (io.useProtocol == 1)
                        {
                            instr = txtCmd.Text;
                        }
                        else
                        {
                            string instr1 = txtCmd.Text.Substring(1);
                            for (int i = 0; i < instr1.Length / 2; i++)
                            {
                                instr += instr1.Substring(i * 2, 2) + " ";
                            }
                        }

                        cmdBuf = LANNOTRA.Modbus.ModbusStrToByte(instr);
                        p.cmd = txtCmd.Text;
                    }
                    catch (Exception ex)
                    {
                        LANNOTRA.EventCenter.Raise("Command String Format Error", ex.Message);
                        LANNOTRA.IOAPI.uart_Close(port);
                        return;
                    }

                    byte[] recBuf = new byte[1024];
                    // The first command byte is used as the network address, e.g. 01 46 00 gives
                    // 1.
                    io.netAddress = cmdBuf[0];
                    stat = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)cmdBuf.Length, cmdBuf, ref readCnt, recBuf, ref wT);

                    // Status 0 and status 13 show p.rec; any other status indexes ErrorCodeStr.
                    if (stat == 0 || stat == 13)
                    {
                        txtRec.Text = p.rec;
                    }
                    else
                    {
                        txtRec.Text = LANNOTRA.Var.ErrorCodeStr[stat];
                    }

                }
            }

            LANNOTRA.IOAPI.uart_Close(port);

        }


        private void btnClrRec_Click(object sender, EventArgs e)
        {
            // Clears only the event list; txtRec keeps its text.
            lstEvent.Items.Clear();
        }

        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes each event line under the Command_Line_Result name through TLog. An
                // exception stops the loop and is reported through EventCenter, with its message
                // as the first argument.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    LANNOTRA.Document.TLog("Command_Line_Result", this.lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at Command Line Result");
            }
        }

        /// <summary>
        /// Checksum selection is available only for DCON, protocol index 0.
        /// </summary>
        private void cboProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            //DCON DRIVER

            if (cboProtocol.SelectedIndex == 0)
            {
                cboChecksum.Enabled = true;
                return;
            }
            cboChecksum.Enabled = false;

        }

        /// <summary>
        /// cboSlot is disabled first on every call, and the rest runs only once the form is active.
        /// It then reparses the port number, resets the serial combos to their first entries, and
        /// switches between slot and address mode as Load does.
        /// </summary>
        private void cboComport_SelectedIndexChanged(object sender, EventArgs e)
        {

            int cnt = 0;
            cboSlot.Enabled = false;
            if (activated)
            {
                string indexStr = (string)cboComport.Items[cboComport.SelectedIndex];

                if (indexStr.IndexOf("[Backplane]") >= 0)
                {
                    // A backplane entry reads COMn[Backplane], so only the single digit after COM
                    // is parsed, e.g. COM1[Backplane] gives 1.
                    port = Convert.ToInt16(indexStr.Substring(3, 1));
                    // Selecting the first model also refills cboIOList through
                    // cboModel_SelectedIndexChanged.
                    cboModel.SelectedIndex = 0;
                }
                else
                {
                    port = Convert.ToInt16(indexStr.Substring(3));
                }


                cboProtocol.SelectedIndex = 0;
                cboParity.SelectedIndex = 0;
                cboBaudrate.SelectedIndex = 0;
                cboChecksum.SelectedIndex = 0;
                string backplaneCommPort = string.Empty;
                if (LANNOTRA.Utility.OSPlatform == 1)
                {
                    slotOffset = 0;
                    backplaneCommPort = "COM0";
                }
                else if (LANNOTRA.Utility.OSPlatform == 2)
                {
                    backplaneCommPort = "COM1";
                    slotOffset = 1;
                }
                else if (LANNOTRA.Utility.OSPlatform == 3)
                {
                    backplaneCommPort = "COM1";
                    slotOffset = 1;
                }

                // Compares against the tagged name, whereas Load compares the plain port name.
                if (LANNOTRA.Utility.OSPlatform > 0 && indexStr == backplaneCommPort + "[Backplane]")
                {
                    io.netAddress = 0;
                    lbSlot.Text = "Slot";
                    cboSlot.Enabled = true;

                    cboSlot.Items.Clear();
                    
                    cnt = LANNOTRA.Platform.GetSlotCount();
                    for (int i = 0; i < cnt; i++)
                    {
                        cboSlot.Items.Add("Slot " + (i + slotOffset).ToString());
                    }

                    cboSlot.SelectedIndex = 0;
                    cboParity.Enabled = false;
                    cboBaudrate.Enabled = false;
                    cboChecksum.Enabled = false;
                    cboProtocol.Enabled = false;

                    txtCmd.Text = "$00M";
                    this.needChangeToSlot = true;
                }
                else
                {
                    cboSlot.SelectedIndex = -1;
                
                    io.netAddress = 1;

                    // A slotLocate of -1 keeps SendCmd from switching slots.
                    io.slotLocate = -1;
                    cboParity.Enabled = true;
                    cboBaudrate.Enabled = true;
                    cboChecksum.Enabled = true;
                    cboProtocol.Enabled = true;

                    if (cboProtocol.SelectedIndex == 0)
                    {
                        txtCmd.Text = "$01M";
                    }
                    else
                    {
                        txtCmd.Text = "01 46 00";
                    }
                    this.needChangeToSlot = false;
                }     
            }              
            
        }


        /// <summary>
        /// Looks up the selected command name through CmdParser.GetCmdByName and copies the
        /// resulting command string into txtCmd.
        /// </summary>
        private void lstCmd_SelectedIndexChanged(object sender, EventArgs e)
        {
            LANNOTRA.CmdDebug testCmd = new LANNOTRA.CmdDebug("");
            if (lstCmd.SelectedIndex != -1)
            {
                string lv2 = lstCmd.Items[lstCmd.SelectedIndex].ToString();
                testCmd.cmdName = (lv2);
                LANNOTRA.CmdParser.GetCmdByName(io, ref testCmd);
            }
            txtCmd.Text = testCmd.cmd;
        }

        private void frmTerminal_Activated(object sender, EventArgs e)
        {
            activated = true;
        }

        private void frmTerminal_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // activated is cleared first so that event handlers stop touching the closing form.
            activated = false;
            LANNOTRA.IOAPI.uart_Close(port);
        }

        private void cboSlot_SelectedIndexChanged(object sender, EventArgs e)
        {

            // In slot mode, the combo index plus slotOffset is the slot switched to, e.g. index 2
            // with offset 1 gives slot 3; in address mode, the index is the address.
            if (this.needChangeToSlot)
            {
                io.netAddress = 0;
                LANNOTRA.Platform.ChangeToSlot((byte)(cboSlot.SelectedIndex + slotOffset));
            }
            else
                io.netAddress = (short)cboSlot.SelectedIndex;
        }

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {                       
        }

        private void txtCmd_GotFocus(object sender, EventArgs e)
        {
            // Shows the soft input panel while typing; the Send button hides it again.
            inputPanel1.Enabled = true;
        }

        private void txtCmd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 13 is the carriage return from Enter, which sends without the Send
            // button; in this path the panel stays shown.
            if (Convert.ToInt16(e.KeyChar) == 13)
            {
                SendCmd();                
            }
            
        }

        private void txtCmd_TextChanged(object sender, EventArgs e)
        {
            // Keeps the command in upper case as it is typed. Assigning Text moves the caret, so
            // its position is saved and then restored.
            int caret = txtCmd.SelectionStart;
            txtCmd.Text = txtCmd.Text.ToUpper();
            txtCmd.SelectionStart = caret;
        }

        private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Model index 0 to 3 picks which list loads. IDs 7017Z and 87017Z each become /10Ch
            // and /20Ch entries, and 87017D becomes /8Ch and /16Ch entries; every other ID is
            // listed once.
            cboIOList.Items.Clear();
            List<string> loadedIOList = new List<string>();
            if(cboModel.SelectedIndex == 0)
            loadedIOList = LANNOTRA.IOList.Load87KList();
            else if (cboModel.SelectedIndex == 1)
                loadedIOList = LANNOTRA.IOList.Load7KList();
            else if (cboModel.SelectedIndex == 2)
                loadedIOList = LANNOTRA.IOList.LoadtMList();
            else if (cboModel.SelectedIndex == 3)
                loadedIOList = LANNOTRA.IOList.LoadOthers();

            foreach (string s in loadedIOList)
            {
                if (s == "7017Z" || s == "87017Z")
                {
                    cboIOList.Items.Add(s + "/10Ch");
                    cboIOList.Items.Add(s + "/20Ch");

                }
                else if (s == "87017D")
                {
                    cboIOList.Items.Add(s + "/8Ch");
                    cboIOList.Items.Add(s + "/16Ch");


                }
                else
                    cboIOList.Items.Add(s);

            }
        }

        private void cboIOList_SelectedIndexChanged(object sender, EventArgs e)
        {        
            // Stores the chosen ID text, suffix included, in io.module.ID, then rebuilds lstCmd
            // from LoadSupportCmdName; when that call returns false, lstCmd stays empty.
            if (cboIOList.SelectedIndex != -1)
            {
                io.module.ID = cboIOList.Text;
            }

            lstCmd.Items.Clear();
            List<string> loadedCmdList = new List<string>();
            if (LANNOTRA.CmdParser.LoadSupportCmdName(io, loadedCmdList))
            {
                lstCmd.Items.Clear();
                foreach (string s in loadedCmdList)
                {
                    lstCmd.Items.Add(s);
                }

            }
        }

       

    }
}
