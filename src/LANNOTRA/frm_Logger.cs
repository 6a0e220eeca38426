/*
 * A serial data logger window: it keeps a list of command entries, sends each one over its own COM
 * settings, compares each reply with an expected string, and shows the results and can write them
 * to CSV report files. Entries are built from the edit controls by btnAdd_Click and
 * btnModify_Click, or loaded from a CSV pair by btnLoad_Click, and are held in the static
 * loggerList. A search on a client port fills lstID and portIOList at matching positions, so
 * picking a module fills the edit controls. btnStart_Click opens the ports, saves the file
 * settings through SaveFileMode (which also creates fPattern) and then runs runMonitor on the UI
 * thread. runMonitor loops while runFlag is set and pumps window messages once per pass, so
 * btnStop_Click, the Closing handler or a grade 2 configuration event end it by clearing runFlag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO.Ports;
using LANNOTRA;

namespace LANNOTRA
{
    public partial class frm_Logger : System.Windows.Forms.Form
    {
        /// <summary>
        /// class avairable variable
        /// </summary>
        private static List<LogPattern> loggerList = null;
        /// <summary>
        /// Modules of the selected client port, in the same order as the lstID items, so
        /// lstID.SelectedIndex indexes into it. LoadClientIO replaces it whenever the ID list is
        /// rebuilt from the interface container.
        /// </summary>
        private static List<CIO> portIOList = null;
        /// <summary>
        /// Keeps runMonitor looping. Only btnStart_Click sets it; btnStop_Click, the Closing
        /// handler and a grade 2 configuration event clear it. Because it is static, every open
        /// logger window shares it.
        /// </summary>
        private static bool runFlag = false;
        /// <summary>
        /// Stays false until frm_Logger_Load has set up every control, so configuration and
        /// exception events raised before then show no message box. Nothing in this class sets it
        /// back to false.
        /// </summary>
        private static bool activated = false ;

        /// <summary>
        /// COM number treated as the backplane: 0 on platform 1, and 1 on platforms 2 and 3, set by
        /// the two port combo handlers. On other platforms it keeps its last value, 0 at start.
        /// Entries on this port store a slot instead of a network address.
        /// </summary>
        private static short backPlanePort = 0;
        /// <summary>
        /// Counts completed passes over loggerList while not paused; btnStart_Click sets it to 0
        /// before each run.
        /// </summary>
        private static uint totalLoopCnt = 0;
        /// <summary>
        /// Base name of the current command file, without .csv. SaveCmdConfig writes configFile +
        /// ".csv" and SaveFileMode writes configFile + "_FileConfig.csv", both in configPath.
        /// btnSave_Click and btnLoad_Click replace both values.
        /// </summary>
        private static string configFile = "cmd_config.txt";
        /// <summary>
        /// Folder of the current command file, ending in a backslash. It starts at the app's
        /// cmd_config folder, so SaveFileMode and btnModify_Click write there until a file is saved
        /// or loaded.
        /// </summary>
        private static string configPath = FileUtil.GetAppPath() + "cmd_config\\";

        /// <summary>
        /// Baud rate by useBaudrate code: codes 3 to 10 give 1200 to 115200, and codes 0 to 2 give
        /// 0. The code is 10 minus the cboBaudrate index, so index 0 gives code 10 and 115200, and
        /// index 4 gives code 6 and 9600.
        /// </summary>
        private static int[] baud = { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Timeout in ms by cboTimeout index. btnAdd_Click and btnModify_Click store the value, and
        /// the select handlers search this table for it again, falling back to index 0 (100) when
        /// it is absent.
        /// </summary>
        private static int[] timeoutArr = { 100, 200,300, 500, 1000, 1500, 3000, 6000 };
        /// <summary>
        /// Time from the start of one entry's send until runMonitor moves on, by cboSpan index. The
        /// first seven values equal timeoutArr's, so raising the span index to the timeout index
        /// keeps the span at least the timeout up to 3000; index 7 gives 10000 where timeoutArr has
        /// 6000. The last value, -1, ends runMonitor's wait loop right after the send.
        /// </summary>
        private static int[] spanArr = { 100, 200, 300, 500, 1000, 1500, 3000,10000,30000, 60000,300000,600000,-1 };

        /// <summary>
        /// Name and version of the executing assembly, filled by LoadVer and shown in lstAbout.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Collects modules reported while searching: OnSearchEvent adds them, and StartSearch
        /// clears the list before some searches.
        /// </summary>
        ArrayList IOList = new ArrayList();
        /// <summary>
        /// Report file settings and the open StreamWriter. SaveFileMode creates a new instance from
        /// the controls, runMonitor opens, rotates and closes useLog through it, and btnLoad_Click
        /// writes stored settings into it.
        /// </summary>
        FilePattern fPattern;
        /// <summary>
        /// Folder btnView_Click reads reports from; runMonitor writes them to the same app-relative
        /// log_report folder.
        /// </summary>
        string reportPath = FileUtil.GetAppPath() + "log_report\\";
        /// <summary>
        /// used to cancel to search the connected modules
        /// </summary>
        private bool searchFlag;
        /// <summary>
        /// Set by btnSearch_Click from cboClientPort.
        /// </summary>
        private short port;         //search port

        /// <summary>
        /// frm_Logger constructor
        /// </summary>
        public frm_Logger()
        {
            // The lists are static, so creating a window replaces them for every open logger
            // window as well.
            loggerList = new List<LogPattern>();
            portIOList = new List<CIO>();
            // Handlers are attached to the static EventCenter events before the controls exist.
            // They show nothing until activated or searchFlag is set, and frm_Logger_Closing
            // detaches them.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.SearchingEvent += new EventCenter.SearchingProgressHandler(OnSearchChagneEvent);
            EventCenter.FindIOEvent += new EventCenter.IOFoundEventHandler(OnSearchEvent);
            
            InitializeComponent();
        }
        /// <summary>
        /// MessageBox.Show takes the text first, so the source becomes the message body and msg
        /// becomes the caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Reacts by grade: 2 shows the info with the message as caption, stops any run and closes
        /// the window; 3 shows an error; 5 shows an info captioned with the title; 0, 1 and any
        /// other grade show nothing. DoEvents then processes pending window messages before
        /// returning to whoever raised the event.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case 2:
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // Clearing runFlag before Close lets a running runMonitor leave its loop
                        // at its next check.
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        break;
                    case 0:
                        break;
                    case 1:
                        break;
                }
                System.Windows.Forms.Application.DoEvents(); 
            }
        }
        /// <summary>
        ///  Load List all Client Port numbers
        ///  Load COM port numbers
        ///  Load Polling loop number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_Logger_Load(object sender, EventArgs e)
        {
            // The static lists may still hold entries from an earlier window, so they are emptied
            // first; any exception here is ignored.
            try
            {
                if (loggerList != null)
                {
                    loggerList.Clear();
                }
                if (portIOList != null)
                {
                    portIOList.Clear();
                }
            }
            catch (Exception ex)
            {
            }

            // Initialize cbClietPort item
            SearchComportOption so = Utility.sOption;
            // Port of the last search, taken from the shared search options; it decides which
            // client interface and which COM entry are selected at start.
            int port = so.portNumber;

            //Get all available COM port
            string[] ports = IOAPI.GetPortList().ToArray();

            // cboClientPort lists every port name IOAPI reports. The same names fill cboComport
            // below, and both are later matched as "COM" plus a number and parsed with
            // Substring(3).
            foreach (string pt in ports)
            {
                cboClientPort.Items.Add(pt);
            }
            // Initialize cbClientPort item
            int clientPortIndex = 0;
            int i = 0;
            // For the interface whose portIndex equals the saved port, its "COM<n>" entry in
            // cboClientPort is selected. That raises cboClientPort_SelectedIndexChanged, which
            // sets the slot or address list and the ID list. If several interfaces match, the last
            // one's position is kept.
            if (IOAPI.InterfaceContainer.Count > 0)
            {
                foreach (ClientInterface cl in IOAPI.InterfaceContainer)
                {
                    int c = 0;
                    if (port == cl.portIndex)
                    {
                        foreach (string p in cboClientPort.Items)
                        {
                            if (p == ("COM" + port.ToString()))
                            {
                                cboClientPort.SelectedIndex = c;
                                break;
                            }
                            c++;
                        }
                        // clientPortIndex is a position in IOAPI.InterfaceContainer here; it is
                        // set back to 0 below and then holds a position in ports.
                        clientPortIndex = i;
                    }
                    i++;
                }
                // Initialize Client IO List
                LoadClientIOList(clientPortIndex);
            }
            // cboComport gets the same names, and the one equal to cboClientPort's text is
            // selected, or index 0 if none is. Selecting it raises
            // cboComport_SelectedIndexChanged, which fills cboSlotList. With no ports, nothing is
            // selected.
            i = 0;
            clientPortIndex = 0;
            //append Com Port
            foreach (string p in ports)
            {
                cboComport.Items.Add(p);
                if (p == cboClientPort.Text)
                {
                    clientPortIndex = i;
                }

                i++;
            }
            // Set Initial Com Port
            if (ports.Length > 0)
                cboComport.SelectedIndex = clientPortIndex;
            // Set Initial Communication interface 
            cboProtocol.SelectedIndex = 0;
            // Set Initial Communication Format
            cboFormat.SelectedIndex = 0;
            // Set Initial Communication Baudrate
            cboBaudrate.SelectedIndex = 0;
            // Set Initial Communication Checksum
            cboChecksum.SelectedIndex = 0;
            // Set Initial Compared Mode 
            cboCmpMode.SelectedIndex = 0;
            // Set Initial File Mode 
            cboFileMode.SelectedIndex = 0;
            // Set Initial Timeout
            cboTimeout.SelectedIndex = 1;
            // Interval for Sending a command      
            cboSpan.SelectedIndex = 1;
            //File Interval Time
            cboFileInterval.SelectedIndex = 0;
            //Checked File Name
            ckFileName.Checked = true;
            //Disable File Name
            txtFileName.Enabled = false;
            // Set only after every default above is in place, so events raised during setup show
            // no box. The defaults are timeout index 1 (200), span index 1 (200) and File Interval
            // index 0 (1 hour).
            activated = true;

            // No run is active yet, so Stop starts disabled; ChangeEnableOption swaps Start and
            // Stop from here on.
            btnStop.Enabled = false;
            LoadVer();
            tbDataLogger.SelectedIndex = 0;
        }
        /// Get Libray version 
        private void LoadVer()
        {
            // Get library version
            Assembly AS = Assembly.GetExecutingAssembly();
            // lstAbout gets four lines: this assembly's name and version, then the versions that
            // IOAPI, Platform and Utility report, listed under fixed dll names.
            System.Reflection.AssemblyName AN = AS.GetName();

            assemName = AN.Name;
            assemVer = AN.Version.ToString();

            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("CommuIO.dll Version :" + IOAPI.GetVersion().ToString());
            lstAbout.Items.Add("Platform.dll Version :" + Platform.GetVersion().ToString());
            lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion().ToString());
      
        }
        /// <summary>
        /// Load IO List from IOAPI
        /// </summary>
        private void LoadClientIO(int index)
        {
            // Rebuilds lstID and portIOList together from one client interface, adding each module
            // to both or to neither, so after this call lstID item i describes portIOList[i]. Slot
            // modules whose ID starts with "80" or "81" are left out, and so are addressed modules
            // whose protocol is not 0. Items read "S[slot],ID" or "AA[address],ID".
            lstID.Items.Clear();
            portIOList = new List<CIO>();

            // index must be a valid position in IOAPI.InterfaceContainer; callers take it from a
            // portIndex match.
            ClientInterface ci = IOAPI.InterfaceContainer[index];
            foreach (CIO io in ci)
            {
                if (io.slotLocate >= 0)
                {
                    if (io.module.ID.Substring(0, 2) != "80" && io.module.ID.Substring(0, 2) != "81")
                    {   //if the IO is not AA type, calculator DOU number.
                        portIOList.Add(io);
                        lstID.Items.Add("S[" + io.slotLocate.ToString() + "]," + io.module.ID);
                    }

                }
                else
                {
                    if (io.useProtocol == 0)
                    {
                        portIOList.Add(io);
                        lstID.Items.Add("AA[" + io.netAddress.ToString() + "]," + io.module.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Mode 0 is the running state: Start and the file mode are locked and Stop is enabled. Any
        /// other mode restores the idle state.
        /// </summary>
        private void ChangeEnableOption(int mode)
        {
            if (mode == 0)
            {
                cboFileMode.Enabled = false;
                btnStart.Enabled = false;
                btnStop.Enabled = true;
            }
            else
            {
                cboFileMode.Enabled = true;
                btnStart.Enabled = true;
                btnStop.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds fPattern from the file controls and writes it as one CSV row under the header
        /// to configPath + configFile + "_FileConfig.csv", through Log's OpenOverwrite and
        /// Overwrite. With the defaults this is "cmd_config.txt_FileConfig.csv", holding a row such
        /// as "True,Logger,Overwrite,1,". btnLoad_Click reads that row back.
        /// </summary>
        private void SaveFileMode()
        {
            string title = "UseDefaultName,FileName,SaveMode,SaveInterval(hr)";
            List<string> Save = new List<string>();
            fPattern = new FilePattern();
            // saveMode 0 makes runMonitor truncate the report file when it opens it; any other
            // value appends to it.
            fPattern.saveMode = (short)cboFileMode.SelectedIndex;
            //Save interval
            switch (cboFileInterval.SelectedIndex)
            {
                // Hours after which runMonitor starts a new report file. Index 6 stores -1, which
                // never starts one. btnLoad_Click maps the stored hours back to an index with the
                // same list.
                case 0:
                    fPattern.saveInterval = 1;
                    break;//1hr
                case 1:
                    fPattern.saveInterval = 6;
                    break;//6hr
                case 2:
                    fPattern.saveInterval = 12;
                    break;//12hr
                case 3:
                    fPattern.saveInterval = 24;
                    break;//24hr
                case 4:
                    fPattern.saveInterval = 48;
                    break;//48hr
                case 5:
                    fPattern.saveInterval = 72;
                    break;//72hr
                case 6:
                    fPattern.saveInterval = -1;
                    break; //Endless
            }
            // With the default name the report base name is "Logger"; otherwise the typed text is
            // used as is, and runMonitor appends the stamp to it.
            fPattern.ifDefaultName = ckFileName.Checked;
            if (ckFileName.Checked)
            {
                fPattern.fileName = "Logger";
            }
            else
            {
                fPattern.fileName = txtFileName.Text;
            }
            // The row's fields follow the header's order, and the trailing comma leaves an empty
            // fifth field.
            string input = string.Empty;
            input += fPattern.ifDefaultName.ToString() + ",";
            input += fPattern.fileName.ToString() + ",";
            if (fPattern.saveMode == 0)
            { input += "Overwrite,"; }
            else
            { input += "Append,"; }
            input += fPattern.saveInterval.ToString() + ",";
            Save.Add(input);

            Log doc = new Log(configPath, configFile + "_FileConfig.csv");
            doc.OpenOverwrite(title);
            doc.Overwrite(Save);
        }
        /// <summary>
        /// Add commands to list
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            // Builds a new entry from the edit controls and appends it to loggerList and lstCmd at
            // the same position. The entry is named "Cmd" plus that position.
            LogPattern logPattern;
            logPattern = new LogPattern();
            logPattern.io = new CIO();


            // The COM number is the combo text after its three-letter prefix, so "COM3" gives 3;
            // text that is not a number after the prefix makes Convert throw.
            logPattern.io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));
            // Inverse of the mapping in lstCmd_SelectedIndexChanged: baud index 4 gives code 6,
            // which runMonitor turns into baud[6] = 9600.
            logPattern.io.useBaudrate = (short)(10 - cboBaudrate.SelectedIndex);
            logPattern.io.useChecksum = (short)cboChecksum.SelectedIndex;
            // On the backplane port the combo lists slots, so its index becomes the slot. On
            // platform 1 the labels start at Slot0 and the slot equals the index; elsewhere they
            // start at Slot1, so index 2 gives slot 3. Other ports list addresses 0 to 255, so the
            // index is the address, and slotLocate -1 marks the entry as addressed.
            if (logPattern.io.usePort == backPlanePort)
            {  //Backplane COM
                //set Slot
                if (Utility.OSPlatform == 1)
                {
                    logPattern.io.slotLocate = (short)cboSlotList.SelectedIndex;
                }
                else
                {
                    logPattern.io.slotLocate = (short)(cboSlotList.SelectedIndex + 1);
                }

                logPattern.io.netAddress = 0x00;
            }
            else
            {   //set AA[XXh],  like in M7000 module's modulebase 
                logPattern.io.slotLocate = -1;
                logPattern.io.netAddress = (short)cboSlotList.SelectedIndex;
            }

            //Set data format, such as, protocol, 8N1, baud rate
            if (cboProtocol.SelectedIndex > 1)
            {   // ASCII  data is 7bits , 6bits, 5bits data
                // Protocol index 2 or higher is stored as code 3, so the codes in use are 0, 1 and
                // 3; both select handlers map 3 back to index 2.
                logPattern.io.useProtocol = 3;
            }
            else
            {   // DCON and Modbus are 8 bits Data
                logPattern.io.useProtocol = (short)cboProtocol.SelectedIndex;
            }

            // Format indexes 0 to 3 set N81, N82, E81 or O81 (parity 0 none, 2 even, 1 odd). Any
            // other index leaves the fields as the new CIO holds them.
            if (cboFormat.SelectedIndex == 0)
            {   // 8 bits data, None parity, 1 bit Stop
                logPattern.io.useDataBit = 8;
                logPattern.io.useParity = 0x00;
                logPattern.io.useStopBit = 1;
            }
            else if (cboFormat.SelectedIndex == 1)
            {   // 8 bits data, None parity, 2 bit Stop
                logPattern.io.useDataBit = 8;
                logPattern.io.useParity = 0x00;
                logPattern.io.useStopBit = 2;
            }
            else if (cboFormat.SelectedIndex == 2)
            {   //8 bits data, Even parity, 1 bit Stop
                logPattern.io.useDataBit = 8;
                logPattern.io.useParity = 0x02;
                logPattern.io.useStopBit = 1;
            }
            else if (cboFormat.SelectedIndex == 3)
            {   //8 bits data, Odd parity, 1 bit Stop
                logPattern.io.useDataBit = 8;
                logPattern.io.useParity = 0x01;
                logPattern.io.useStopBit = 1;
            }
            // If the span index is not past the timeout index, the span combo is moved up to the
            // timeout index and that span is stored. For example, timeout index 4 (1000) with span
            // index 2 (300) gives span index 4 and 1000. Timeout index 7 (6000) gives a span of
            // 10000.
            logPattern.io.useTimeout = (short)timeoutArr[cboTimeout.SelectedIndex];
            if (cboSpan.SelectedIndex <= cboTimeout.SelectedIndex)
            {
                cboSpan.SelectedIndex = cboTimeout.SelectedIndex;
                logPattern.nextCmdTicks = spanArr[cboTimeout.SelectedIndex];
            }
            else
            {
                logPattern.nextCmdTicks = spanArr[cboSpan.SelectedIndex];
            }

            //set Command
            logPattern.cmdPtn = new CmdDebug("Cmd" + (loggerList.Count).ToString());
            logPattern.cmdPtn.cmd = txtSendCmd.Text;
            logPattern.cmdPtn.originalCmd = txtSendCmd.Text;
            logPattern.comparedStr = txtCmpResponse.Text;
            logPattern.compareMode = (short)cboCmpMode.SelectedIndex;

            //Save List
            lstCmd.Items.Add("[" + loggerList.Count.ToString() + "]" + logPattern.cmdPtn.cmd + "==>" + logPattern.comparedStr);
            // The lstCmd item added above, shown as "[n]command==>expected", has the same position
            // as this entry; the remove, select and modify handlers rely on that.
            loggerList.Add(logPattern);

        }
        /// <summary>
        /// remove command target from list
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes the selected entry and rebuilds lstCmd. Each remaining entry gets a new
            // CmdDebug named "Cmd" plus its new position, with its cmd text copied, so names keep
            // matching positions. The rebuilt items read "CmdN==>command".
            int list = lstCmd.SelectedIndex;
            if (list != -1)
            {
                loggerList.RemoveAt(list);
                lstCmd.Items.Clear();
                for (int i = 0; i < loggerList.Count; i++)
                {
                    LogPattern lp = loggerList[i];
                    CmdDebug cp = lp.cmdPtn;
                    lp.cmdPtn = new CmdDebug("Cmd" + i.ToString());
                    lp.cmdPtn.cmd = cp.cmd;
                    lstCmd.Items.Add(lp.cmdPtn.cmdName + "==>" + lp.cmdPtn.cmd);
                }

            }
        }
        /// <summary>
        /// Edit target command 
        /// </summary>
        private void lstCmd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected entry into the edit controls, reversing btnAdd_Click's mappings,
            // and enables Modify so edits can be written back to the same position. Setting
            // cboComport first raises its handler, which reloads the slot or address list before
            // UpdateCboAddress selects the entry's slot or address.
            int list = lstCmd.SelectedIndex;
            if (list != -1)
            {
                LogPattern lp = loggerList[list];
                int c = -1;
                // Every item is compared, so when several match, the last one stays selected.
                foreach (string s in cboComport.Items)
                {
                    c++;
                    if (("COM" + lp.io.usePort.ToString()) == s)
                        cboComport.SelectedIndex = c;
                }
                if (c == -1)
                {
                    MessageBox.Show(("Can not find COM" + lp.io.usePort.ToString()), "Error");
                }

                // Code 0 maps to index 0, 1 to 1 and 3 to 2. Any other code shows a message and
                // leaves the protocol combo as it was.
                if (lp.io.useProtocol == 0)
                {
                    cboProtocol.SelectedIndex = 0;
                }
                else if (lp.io.useProtocol == 1)
                {
                    cboProtocol.SelectedIndex = 1;
                }
                else if (lp.io.useProtocol == 3)
                {
                    cboProtocol.SelectedIndex = 2;
                }
                else
                {
                    MessageBox.Show("Unknow Protocol " + lp.io.useProtocol.ToString(), "Error");
                }

                // data format
                if (lp.io.useStopBit == 2)
                {
                    cboFormat.SelectedIndex = 1;
                }
                else if (lp.io.useParity == 2)
                {
                    cboFormat.SelectedIndex = 2;
                }
                else if (lp.io.useParity == 1)
                {
                    cboFormat.SelectedIndex = 3;
                }
                else
                {
                    cboFormat.SelectedIndex = 0;
                }

                // checksum
                cboChecksum.SelectedIndex = lp.io.useChecksum;
                // baudrate
                cboBaudrate.SelectedIndex = 10 - lp.io.useBaudrate;

                // slot or address
                if (lp.io.slotLocate == -1)
                {
                    // Either list is refilled and the entry's value selected, with the combo
                    // disabled; picking a port again enables it.
                    UpdateCboAddress(1, lp.io.netAddress, false);
                }
                else
                {
                    UpdateCboAddress(0, lp.io.slotLocate, false);
                }

                // timeout
                bool IsFound = false;
                // The table values are distinct, so at most one index matches. A value not in the
                // table, possible after loading an edited file, falls back to index 0 (100).
                for (int i = 0; i < timeoutArr.Length; i++)
                {
                    if (lp.io.useTimeout == timeoutArr[i])
                    {
                        IsFound = true;
                        cboTimeout.SelectedIndex = i;
                    }
                }
                if (IsFound == false)
                {
                    cboTimeout.SelectedIndex = 0;
                }

                // send delay
                IsFound = false;
                // Same lookup for the span: -1 matches the last index, and an unknown value falls
                // back to index 0. The span is not raised to the timeout here; btnModify_Click
                // does that.
                for (int i = 0; i < spanArr.Length; i++)
                {
                    if (lp.nextCmdTicks == spanArr[i])
                    {
                        IsFound = true;
                        cboSpan.SelectedIndex = i;
                    }
                }
                if (IsFound == false)
                {
                    cboSpan.SelectedIndex = 0;
                }

                //text
                txtSendCmd.Text = lp.cmdPtn.cmd;
                // The entry's compare mode is shown before its text (mode 3 clears the text), so
                // Modify saves it back unchanged.
                cboCmpMode.SelectedIndex = lp.compareMode;
                txtCmpResponse.Text = lp.comparedStr;
                btnModify.Enabled = true;
            }
        }

        /// <summary>
        /// Checking the default name forces Overwrite (index 0) and locks both the mode and the
        /// name. Unchecking only unlocks them and keeps the current mode.
        /// </summary>
        private void ckFileName_CheckStateChanged(object sender, EventArgs e)
        {
            if (ckFileName.Checked)
            {
                cboFileMode.SelectedIndex = 0;
                cboFileMode.Enabled = false;
                txtFileName.Enabled = false;
            }
            else
            {
                cboFileMode.Enabled = true;
                txtFileName.Enabled = true;
            }
        }
        
        /// <summary>
        /// Data Logger Main fuction 1. Open COM 2. Get propper Data 3.Porcess commands
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Opens each entry's port with that entry's rate and format, so a port shared by
            // several entries is opened once per entry. Only IOException is caught; if any open
            // fails, every entry's port is closed and no run starts.
            short ret = 0;

            bool FlagCOMNotOpen = false;
            //Save filename and fileMode 
            SaveFileMode();

            // SaveFileMode has run by now, because runMonitor reads fPattern. With no entries, no
            // port is opened and the run only pumps messages until it is stopped.
            if (loggerList.Count > 0)
            {
                foreach (LogPattern lp in loggerList)
                {
                    //Open comport
                    try
                    {                    //Initial Serial port
                        ret = IOAPI.uart_Open(lp.io.usePort, baud[lp.io.useBaudrate], (byte)(lp.io.useDataBit), (byte)(lp.io.useParity), (byte)(lp.io.useStopBit));
                        sbar.Text = "Open COM Port " + lp.io.usePort.ToString() + " OK";
                    }
                    catch (System.IO.IOException ex)
                    {
                        MessageBox.Show("Open COM Port error code =" + ret.ToString() + " ;" + ex.Message, "Error");
                        FlagCOMNotOpen = true;
                    }
                }
                if (FlagCOMNotOpen)
                {
                    foreach (LogPattern lp in loggerList)
                    { //Close comport
                        IOAPI.uart_Close(lp.io.usePort);
                        sbar.Text = "Open COM Port " + lp.io.usePort.ToString() + " Failed and Closed";
                    }
                    return;
                }
            }

            // Counters and the list view start empty for each run; runMonitor adds a row again on
            // each entry's first send.
            totalLoopCnt = 0;
            runFlag = true;

            //Clear report
            LV.Items.Clear();
            ChangeEnableOption(0);//Stop enable,Start disable

            // runMonitor returns only when runFlag is cleared or a Modbus command string fails to
            // convert. This click handler therefore stays on the stack for the whole run, while
            // DoEvents inside the loop handles other clicks.
            runMonitor();
        }
        /// <summary>
        /// Polling commands to Record response
        /// and Output Listview
        /// </summary>
        private void runMonitor()
        {
            // Sends every entry in order, pass after pass. For each send it records the reply, the
            // comparison result and the elapsed timer ticks in the list view, and in a CSV report
            // if logging is on. Each entry holds the loop until its span has passed since its send
            // began, so three entries with spans of 200 make a pass of at least 600 timer units.
            // While Pause is checked, nothing is sent but messages are still pumped.
            long headTicks = 0, postTicks = 0;
            long sendSpan = 0;
            short io_Stat = 0;
            short recDataLen = 0;

            bool IsFileExists = false;

            bool Flag = false;

            string io_Data = string.Empty;

            // Report header with twelve columns. Each logRec below adds its fields in this order,
            // each followed by a comma, and btnView_Click reads them back by position.
            string strLog = "Time,Command Index,COM,Command,Response Data,Compared Data,Response Time,Compare Mode,Result,Send Count,Compared Error Count,Timeout Count";
            string path;
            // Last position used when adding finished report names to cboReportList; it starts at
            // -1 on each run.
            int index = -1;
            string saveFolder = FileUtil.GetAppPath() + "log_report\\";

            //get Filename stamp
            fPattern.fileStamp = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString() + ".csv";
            // The hour the open file's stamp names; its File Interval counts from there.
            DateTime fileHour = DateTime.Today.AddHours(DateTime.Now.Hour);
            //Save
            if (ckLogToFile.Checked)
            {
                // The report name is the base name followed by month_day_hour.csv. Overwrite mode
                // truncates an existing file of that name and Append adds to it; either way the
                // header is written first.
                FileUtil.MKDir(saveFolder);
                path = FileUtil.GetAppPath() + "log_report\\" + fPattern.fileName + fPattern.fileStamp;
                if (fPattern.saveMode == 0)// overwrite or Append file
                {
                    fPattern.useLog = new StreamWriter(path, false, Encoding.Default);
                }
                else
                {
                    fPattern.useLog = new StreamWriter(path, true, Encoding.Default);
                }
                fPattern.useLog.WriteLine(strLog);
            }

            //Intial Timer
            HiResTimer lTimer = new HiResTimer();

            //Reset error count....
            for (int i = 0; i < loggerList.Count; i++)
            {
                // Counters restart at zero for each run, and the entry is stored back so the list
                // holds the reset values.
                LogPattern lp = loggerList[i];
                lp.errorCnt = 0;
                lp.sendLoopCnt = 0;
                lp.timeoutCnt = 0;
                loggerList[i] = lp;
            }
            headTicks = 0;
            sendSpan = 0;

            // Each pass runs only when not paused. The DoEvents after it is the only call in this
            // loop that handles clicks such as Stop and Pause, so a Stop takes effect once the
            // current pass ends.
            while (runFlag)
            {
                if (ckPause.Checked == false)
                {   // if not pause logger then run code below
                    // Log commands
                    for (int ln = 0; ln < loggerList.Count; ln++)
                    {
                        short addr = 0;
                        // The stamp of the next file, in the format of fileStamp set before
                        // the loop, and the File Interval test below are taken from one moment,
                        // before the send: a new file never gets the hour of the one it closes.
                        DateTime now = DateTime.Now;
                        string tStamp = now.Month.ToString() + "_"
                            + now.Day.ToString() + "_"
                            + now.Hour.ToString() + ".csv";//For save new file

                        // Record time as month_day_hour:minute:second:millisecond with no zero
                        // padding, so minute 5 appears as "5".
                        string sTime = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString() +
                            ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString() + ":" + System.DateTime.Now.Millisecond.ToString(); ;
                        string logRec = "";
                        // pRec holds the six list view columns named below. pRec[3] is filled
                        // before the send and the others as the send proceeds.
                        string[] pRec = new string[6];

                        /*
                        subitem in logger listview;
                        pRec[0]  = port;
                        pRec[1]  = cmdPatternText;
                        pRec[2]  = recData;
                        pRec[3]  = comparedText;
                        pRec[4]  = spanText;
                        pRec[5]  = ifReadSuccessfully;
                        */
                         LogPattern log = loggerList[ln];
                        if (!IsFileExists)  //File Not exists
                        {
                            IsFileExists = true;
                        }
                        logRec += sTime + ",";
                        logRec += ln + ",";
                        // headTicks starts the span wait and preTicks starts the response time;
                        // both come from the same timer at the start of the entry.
                        headTicks = lTimer.Value;
                        log.preTicks = lTimer.Value;

                        log.finished = false;
                        // finished makes the do-while send only once. The first iteration sends
                        // and sets it; later iterations only reread the timer until postTicks -
                        // headTicks reaches sendSpan. With sendSpan -1 the condition fails at
                        // once, so the next entry follows straight away.
                        sendSpan = log.nextCmdTicks;

                        do
                        {
                            // The rate and format are applied again before every send, because
                            // entries that share one port may differ in both.
                            if (!log.finished)
                            {
                                //Change Baudrate
                                IOAPI.uart_ChangeBaudrate(log.io.usePort, baud[log.io.useBaudrate]);

                                //Dispaly Com port to col[0]
                                pRec[0] = "COM" + log.io.usePort.ToString();
                                logRec += pRec[0] + ",";

                                //Change Dataformat
                                IOAPI.uart_ChangeFormat(log.io.usePort, (byte)log.io.useDataBit, (byte)log.io.useParity, (byte)log.io.useStopBit);
                                //Dispaly Command to col[1]
                                pRec[1] = log.cmdPtn.cmd;
                                logRec += pRec[1] + ",";

                                pRec[3] = log.comparedStr;

                                // Each send starts as DataCorrect. A mismatch or timeout below
                                // changes it, and the errors-only option writes only records where
                                // it changed.
                                log.errType = (short)ErrorType.DataCorrect;

                                // Backplane entries switch the platform to their slot before the
                                // send; addressed entries (slotLocate -1) do not.
                                if (log.io.slotLocate >= 0)
                                { //backplane card
                                    Platform.ChangeToSlot((byte)log.io.slotLocate);
                                }
                                // Protocol 0 goes through doDCONCmd, which returns the reply text
                                // in io_Data. Any other code takes the Modbus path below.
                                if (log.io.useProtocol == 0)
                                {
                                    io_Stat = IOAPI.doDCONCmd(log.io, log.cmdPtn, ref recDataLen, log.cmdPtn.originalCmd, ref io_Data, ref addr);
                                }
                                else
                                {
                                    /*Convert String to MODBUS get propper data
                                     * 
                                     */
                                    byte[] bCmd = null;
                                    try
                                    {
                                        // The command text is converted to bytes first; if that
                                        // throws, the run ends at once.
                                        bCmd = Modbus.ModbusStrToByte(log.cmdPtn.originalCmd);
                                    }
                                    catch (Exception ex)
                                    {
                                        EventCenter.Raise("Command String Format Error", ex.Message);
                                        // Leaves runMonitor at once, ending the run as Stop does
                                        // (ports closed, Start enabled again); the report file is
                                        // closed here, the report list is not updated.
                                        btnStop_Click(this, EventArgs.Empty);
                                        if (fPattern.useLog != null)
                                        {
                                            fPattern.useLog.Close();
                                        }
                                        return;
                                    }
                                    // Reply bytes are written into a 1024-byte buffer, with their
                                    // count returned in recDataLen.
                                    byte[] recData = new byte[1024];
                                    io_Stat = IOAPI.doModbusCmd(log.io, log.cmdPtn,(short)bCmd.Length, bCmd, ref recDataLen,recData,ref addr);
                                    // cmd is set back to originalCmd after the call.
                                    log.cmdPtn.cmd = log.cmdPtn.originalCmd;
                                    // Status 0 or 13 decodes the reply bytes to text. Any other
                                    // status records its text from Var.ErrorCodeStr, and that text
                                    // becomes the response compared below.
                                    if ((io_Stat == 0) || (io_Stat == 13))
                                    {
                                        log.cmdPtn.rec = Modbus.ModbusByteToStr(recData, recDataLen);
                                    }
                                    else
                                    {
                                        log.cmdPtn.rec = Var.ErrorCodeStr[io_Stat];//record error message 
                                    }
                                    io_Data = log.cmdPtn.rec;
                                }
                                // sendLoopCnt counts this entry's sends in the run; the value 1
                                // marks the first send, when the list view row is created.
                                log.sendLoopCnt++;
                                log.finished = true;

                                // Status 15 is treated as a timeout for both protocols: the reply
                                // is not compared, Result is False and timeoutCnt grows. errorCnt
                                // counts only comparison failures.
                                if (io_Stat != 15)
                                {
                                    //Dispaly response data to col[2]
                                    pRec[2] = io_Data;
                                    logRec += pRec[2] + ",";
                                    //Dispaly Compared string to col[3]
                                    logRec += pRec[3] + ",";

                                    /*********************************************/

                                    if (log.compareMode == 0)
                                    { //Compare Response Data.
                                        // Mode 0 needs an exact, case-sensitive match, so the
                                        // reply "abc" fails against "ABC".
                                        if (io_Data == log.comparedStr)
                                        {
                                            Flag = true;
                                        }
                                        else
                                        {
                                            log.errType = (short)ErrorType.DataOverRange;
                                            log.errorCnt++;
                                            Flag = false;   
                                        }
                                    }
                                    else if (log.compareMode == 1)
                                    {   //Compared string length
                                        // Mode 1 checks only the lengths, so the reply "12" passes
                                        // against "99".
                                        if (io_Data.Length == log.comparedStr.Length)
                                        {
                                            Flag = true;
                                        }
                                        else
                                        {
                                            log.errType = (short)ErrorType.DataOverRange;
                                            log.errorCnt++;
                                            Flag = false;
                                        }
                                    }
                                    else if (log.compareMode == 2)
                                    {   //compare partial  string
                                        // Mode 2 passes when the expected text occurs anywhere in
                                        // the reply. An empty expected text is found at position
                                        // 0, so it always passes.
                                        if (io_Data.IndexOf(log.comparedStr) >= 0)
                                        {
                                            Flag = true;
                                        }
                                        else
                                        {
                                            log.errType = (short)ErrorType.DataOverRange;
                                            log.errorCnt++;
                                            Flag = false;
                                        }
                                    }
                                    else
                                    {   //Do not compare
                                        // Mode 3, and any other mode value, passes without
                                        // comparing.
                                        Flag = true;
                                    }
                                }
                                else
                                { //Comm Timeout
                                    log.errType = (short)ErrorType.Timeout;
                                    log.timeoutCnt++;

                                    pRec[2] = ("Timeout Error");
                                    logRec += "Timeout Error,";
                                    //Dispaly Compared string
                                    logRec += pRec[3] + ",";
                                    Flag = false;
                                }
                                //Check response time
                                postTicks = lTimer.Value;
                                // The response time is the timer difference from preTicks, taken
                                // before the port setup, to a reading after the comparison, so it
                                // includes setup and compare time as well as the reply.
                                pRec[4] = (postTicks - log.preTicks).ToString();
                                logRec += pRec[4] + ",";

                                // Mode label for the report. Mode 1 is written here as "String
                                // Length Match", while SaveCmdConfig writes "Length Match".
                                if (log.compareMode == 0)
                                {
                                    logRec += "Full Match,";
                                }
                                else if (log.compareMode == 1)
                                {
                                    logRec += "String Length Match,";
                                }
                                else if (log.compareMode == 2)
                                {
                                    logRec += "Partial Match,";
                                }
                                else
                                {
                                    logRec += "No Compared,";
                                }
                                // result
                                pRec[5] = (Flag).ToString();
                                logRec += pRec[5] + ",";

                                // The first send of each entry adds its row. On the first pass
                                // rows are added in entry order, so row ln belongs to entry ln;
                                // later sends only update the columns that change.
                                if (log.sendLoopCnt == 1)
                                {
                                    /*
                                     * Original Col Index and name
                                     *  in frm_logger
                                     *   clmCOM
                                     *   clmCmd
                                     *   clmRec
                                     *   clmCmpStr
                                     *   clmSpan
                                     *   clmResult
                                     *   clmSendCnt
                                     *   clmErrorCnt
                                     *   clmTimeout
                                     */
                                    /***Com**/
                                    ListViewItem lvCOM = new ListViewItem();
                                    lvCOM.Text = pRec[0];
                                    LV.Items.Add(lvCOM); //add to 0 column
                                    /** command aka. PID*/
                                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = pRec[1];
                                    LV.Items[ln].SubItems.Add(subItem);//add to 1 column
                                    /**response data**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = pRec[2];
                                    LV.Items[ln].SubItems.Add(subItem);//add to 2 column
                                    /**Compared string**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = pRec[3];
                                    LV.Items[ln].SubItems.Add(subItem);//add to 3 column
                                    /**Response Delay**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = pRec[4];
                                    LV.Items[ln].SubItems.Add(subItem);//add to 4 column
                                    /**Error Result**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = pRec[5];
                                    LV.Items[ln].SubItems.Add(subItem);//add to 5 column
                                    /**Stat message**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = log.sendLoopCnt.ToString();
                                    LV.Items[ln].SubItems.Add(subItem);//add to 6 column
                                    logRec += log.sendLoopCnt.ToString() + ",";
                                    /***Compard err cnt***/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = log.errorCnt.ToString();
                                    LV.Items[ln].SubItems.Add(subItem);//add to 7 column
                                    logRec += log.errorCnt.ToString() + ",";
                                    /**timeout cnt**/
                                    subItem = new ListViewItem.ListViewSubItem();
                                    subItem.Text = log.timeoutCnt.ToString();
                                    LV.Items[ln].SubItems.Add(subItem);//add to 8 column
                                    logRec += log.timeoutCnt.ToString() + ",";
                                }
                                else
                                {
                                    //Update ListView Data
                                    LV.Items[ln].SubItems[2].Text = pRec[2];
                                    // Column 3 (the expected text) and columns 0 and 1 keep the
                                    // values from the first send.
                                    LV.Items[ln].SubItems[4].Text = pRec[4];
                                    LV.Items[ln].SubItems[5].Text = pRec[5];
                                    LV.Items[ln].SubItems[6].Text = (log.sendLoopCnt).ToString();
                                    logRec += log.sendLoopCnt.ToString() + ",";
                                    LV.Items[ln].SubItems[7].Text = (log.errorCnt).ToString();
                                    logRec += log.errorCnt.ToString() + ",";
                                    LV.Items[ln].SubItems[8].Text = (log.timeoutCnt).ToString();
                                    logRec += log.timeoutCnt.ToString() + ",";
                                }
                                if (ckLogToFile.Checked)
                                {
                                    // fileStamp holds month_day_hour, e.g. "3_7_14.csv", and a new
                                    // file starts once the File Interval (hours) has passed since
                                    // the open file's hour; never for Endless (-1). The closed
                                    // file is added to cboReportList for viewing.
                                    if (fPattern.saveInterval > 0 && now >= fileHour.AddHours(fPattern.saveInterval))
                                    {
                                        // The new file's hour is the current whole hour. A run
                                        // started at 14:20 with a 6 hour interval rotates on the
                                        // first record at or after 20:00, and the next rotation
                                        // then falls due at 02:00.
                                        fileHour = now.Date.AddHours(now.Hour);
                                        // The name added is that of the file being closed, because
                                        // fileStamp changes only after it.
                                        cboReportList.Items.Add(fPattern.fileName + fPattern.fileStamp);
                                        index++;
                                        cboReportList.SelectedIndex = index;

                                        fPattern.fileStamp = tStamp;
                                        fPattern.useLog.Flush();
                                        fPattern.useLog.Close();
                                        // change to next file stamp
                                        path = saveFolder + fPattern.fileName + fPattern.fileStamp;
                                        // The new file opens in the same mode, and the header is
                                        // written again in both modes, so an appended file repeats
                                        // it.
                                        if (fPattern.saveMode == 0)
                                        {//over write
                                            fPattern.useLog = new StreamWriter(path, false, Encoding.Default);
                                            fPattern.useLog.WriteLine(strLog);
                                        }
                                        else
                                        {//Append
                                            fPattern.useLog = new StreamWriter(path, true, Encoding.Default);
                                            fPattern.useLog.WriteLine(strLog);
                                        }
                                    }
                                    // With errors only, records whose errType is still DataCorrect
                                    // are dropped; the file is flushed after each entry either
                                    // way.
                                    if (ckErrorOnly.Checked)
                                    {//record only error only 
                                        if (log.errType != (short)ErrorType.DataCorrect)
                                        {
                                            fPattern.useLog.WriteLine(logRec);
                                        }
                                    }
                                    else
                                    {
                                        fPattern.useLog.WriteLine(logRec);
                                    }

                                    fPattern.useLog.Flush();
                                }
                         // Stores the updated entry back so its counters and flags carry into the
                         // next pass.
                         loggerList[ln] = log;
                            }
                            // Rereads the timer for the span test. Once finished is true, the loop
                            // only spins here until the span has passed, without pumping messages.
                            postTicks = lTimer.Value;
                        } while (((int)(postTicks - headTicks)) < (sendSpan));

                    }
                    totalLoopCnt++;
                }
                Application.DoEvents();
            }
            // After the loop, the current report name is added to cboReportList unless it is
            // already the shown text; then any open report is flushed and closed.
            if (cboReportList.Text != fPattern.fileName + fPattern.fileStamp)
            {
                cboReportList.Items.Add(fPattern.fileName + fPattern.fileStamp);
                index++;
                cboReportList.SelectedIndex = index;
            }
            if (fPattern.useLog != null)
            {
                fPattern.useLog.Flush();
                fPattern.useLog.Close();
            }
        }
        /// <summary>
        /// Stop COM cofig
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Usually reached from the DoEvents call at the end of a pass, so runMonitor sees
            // runFlag false as soon as this returns and ends before another send. Each entry's
            // port is closed here; runMonitor also calls this directly when a command string fails
            // to convert.
            runFlag = false;

            ChangeEnableOption(1);//Stop disable,Start enable

            //Close COM port
            foreach (LogPattern lp in loggerList)
            {   //Close comport
                IOAPI.uart_Close(lp.io.usePort);
                sbar.Text = "Stop Data Logger COM Port " + lp.io.usePort.ToString() + " Closed";
            }

        }
        /// <summary>
        /// close COM port
        /// </summary>
        private void frm_Logger_Closing(object sender, CancelEventArgs e)
        {
            // Unsubscribed so a closed window shows no more message boxes when another opens.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.SearchingEvent -= new EventCenter.SearchingProgressHandler(OnSearchChagneEvent);
            EventCenter.FindIOEvent -= new EventCenter.IOFoundEventHandler(OnSearchEvent);
            // A running runMonitor leaves its loop at its next check; each entry's port is closed
            // here without waiting for that.
            runFlag = false;
            //Close COM port
            foreach (LogPattern lp in loggerList)
            {   //Close comport
                IOAPI.uart_Close(lp.io.usePort);
            }

        }
        /// <summary>
        /// save commands and configurations
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Lets the user pick a file in the cmd_config folder (created if missing), then takes
            // the chosen name as configFile and its folder as configPath. Both CSV files are
            // written there, so choosing "run" writes "run.csv" with the commands and
            // "run_FileConfig.csv" with the file settings.
            string files = FileUtil.GetAppPath() + "cmd_config\\";
            FileUtil.MKDir(files);

            SaveFileDialog svDlg = new SaveFileDialog();
            svDlg.InitialDirectory = files;

            if (svDlg.ShowDialog() == DialogResult.OK)
            {
                string p = svDlg.FileName;
                // The path is split on both separators and the folder is rebuilt with a backslash
                // after each part, so "C:\cfg\run" gives the folder "C:\cfg\" and the name "run".
                string[] dir = p.Split(new char[] { '\\', '/' });
                string f = dir[dir.Length - 1];
                files = string.Empty;
                for (int i = 0; i < (dir.Length - 1); i++)
                {
                    files += dir[i] + "\\";
                }

                configFile = f;
                configPath = files;
                //Save commands
                SaveCmdConfig(files, f + ".csv");

                //Save file mode
                SaveFileMode();
            }
        }
        /// <summary>
        /// Writes one row per entry under the header, in loggerList order, for btnLoad_Click to
        /// parse by position. An entry on COM2 using DCON with code 6, N81, checksum 0, address 10,
        /// slot -1, timeout 200 and span 200 gives
        /// "COM2,DCON,9600,N81,0,A,-1,200,200,&lt;command&gt;,&lt;expected&gt;,Full Match,".
        /// </summary>
        private void SaveCmdConfig(string path, string fileName)
        {
            string title = "COM,Protocol,Baudrate,DataFormat,Checksum,Address,Slot,Timeout(ms),Timespan(ms),SendCmd,ComparedStr,ComparedMode";
            List<string> Save = new List<string>();

            for (int i = 0; i < loggerList.Count; i++)
            {
                LogPattern lp = loggerList[i];
                string p = string.Empty;
                //Save COM port
                p += "COM" + lp.io.usePort.ToString() + ",";
                //Save Protocol
                if (lp.io.useProtocol == 0)
                {
                    p += "DCON,";
                } 
                else if(lp.io.useProtocol == 1) 
                {
                    p += "RTU,";
                }
                else
                {
                    // Any code other than 0 and 1, not only 3, is written as ASCII.
                    p += "ASCII,";
                }
                //Save Baudrate
                p += (baud[lp.io.useBaudrate]).ToString() + ",";

                //Save DataFormat
                if (lp.io.useStopBit == 2)
                { //N82
                    // The format is named with the same precedence as the select handlers: two
                    // stop bits first, then even parity, then odd parity, else N81.
                    p += "N82,";
                }
                else if (lp.io.useParity == 2)
                {//E81
                    p += "E81,";
                }
                else if (lp.io.useParity == 1)
                {//O81
                    p += "O81,";
                }
                else
                {//N81
                    p += "N81,";
                }
                //Save Checksum
                p += (lp.io.useChecksum).ToString() + ",";
                //Save Address
                p += (lp.io.netAddress).ToString("X") + ",";
                //Save Slot
                p += (lp.io.slotLocate).ToString() + ",";
                //Save timeout
                p += (lp.io.useTimeout).ToString() + ",";
                //Save delay span
                p += (lp.nextCmdTicks).ToString() + ",";
                //Save command
                p += lp.cmdPtn.originalCmd + ",";
                //Save Compared String
                p += lp.comparedStr + ",";
                //Save Compared Method
                if (lp.compareMode == 0)
                {
                    // Of these names, btnLoad_Click tests only "Full Match", "Length Match" and
                    // "None"; "Partial Match" is read back through its fallback branch.
                    p += "Full Match,";
                }
                else if (lp.compareMode == 1)
                {
                    p += "Length Match,";
                }
                else if (lp.compareMode == 2)
                {
                    p += "Partial Match,";
                }
                else
                {
                    p += "None,";
                }
                Save.Add(p);
            }

            // Every row ends with a comma, which leaves an empty thirteenth field that
            // btnLoad_Click does not read.
            Log doc = new Log(path, fileName);
            doc.OpenOverwrite(title);
            doc.Overwrite(Save);
        }
        /// <summary>
        /// load commands and configurations and process errors
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Reads a command file chosen from cmd_config, together with its _FileConfig.csv
            // partner in the same folder. loggerList and lstCmd are replaced only when the command
            // file has at least one row after its header, and fields are read at the positions
            // SaveCmdConfig writes them.
            OpenFileDialog opDlg = new OpenFileDialog();
            opDlg.InitialDirectory = FileUtil.GetAppPath() + "cmd_config\\";
            string files = FileUtil.GetAppPath() + "cmd_config\\";
            FileUtil.MKDir(files);

            if (opDlg.ShowDialog() == DialogResult.OK)
            {
                string p = opDlg.FileName;

                string[] dir = p.Split(new char[] { '\\', '/' });
                configFile = dir[dir.Length - 1];
                //Extract a File Name Only.
                // Drops only the last extension: "cmd_config.txt.csv" gives "cmd_config.txt", so the
                // file settings are looked up as "cmd_config.txt_FileConfig.csv", the name
                // btnSave_Click writes.
                configFile = Path.GetFileNameWithoutExtension(configFile);
                files = string.Empty;
                for (int i = 0; i < (dir.Length - 1); i++)
                {
                    files += dir[i] + "\\";
                }

                // Both files are read with the same ReadAll arguments. Read2[1], the file settings
                // row, must exist whenever the command file has rows.
                Log doc = new Log(files, dir[dir.Length - 1]);
                List<string> Read = doc.ReadAll(-1, ',', 0, true);

                //Reading File_Mode
                Log doc2 = new Log(files, configFile + "_FileConfig.csv");
                List<string> Read2 = doc2.ReadAll(-1, ',', 0, true);
                int cnt = 0;

                if (Read.Count > 1)
                {   // line 0 is title, shoud start from line 1
                    // Emptied with the list box only once rows were read, so a cancelled Load
                    // keeps the commands shown and sent.
                    loggerList = new List<LogPattern>();
                    lstCmd.Items.Clear();
                    foreach (string ln in Read)
                    {
                        if (cnt > 0)
                        { // line 0 is title, shoud start from line 1
                            // Fields by position: 0 COM, 1 protocol, 2 baud, 3 format, 4 checksum,
                            // 5 hex address, 6 slot, 7 timeout, 8 span, 9 command, 10 expected
                            // text, 11 compare mode.
                            string[] e1 = ln.Split(new char[] { ',' });
                            LogPattern lp;
                            lp = new LogPattern();
                            lp.io = new CIO();
                            //COM port
                            lp.io.usePort = Convert.ToInt16(e1[0].Substring(3));

                            //Read Protocol
                            if (e1[1] == "DCON")
                            {
                                // An unknown protocol name leaves useProtocol as the new CIO holds
                                // it.
                                lp.io.useProtocol = 0;
                            }
                            else if (e1[1] == "RTU")
                            {
                                lp.io.useProtocol = 1;
                            }
                            else if (e1[1] == "ASCII")
                            {
                                lp.io.useProtocol = 3;
                            }

                            //Read Baudrate
                            if (e1[2] == "115200")
                            {
                                // Rate text maps to the code used by baud, so "9600" gives 6. Any
                                // unlisted text, including a saved "0", falls back to 6 (9600).
                                lp.io.useBaudrate = 10;
                            }
                            else if (e1[2] == "57600")
                            {
                                lp.io.useBaudrate = 9;
                            }
                            else if (e1[2] == "38400")
                            {
                                lp.io.useBaudrate = 8;
                            }
                            else if (e1[2] == "19200")
                            {
                                lp.io.useBaudrate = 7;
                            }
                            else if (e1[2] == "9600")
                            {
                                lp.io.useBaudrate = 6;
                            }
                            else if (e1[2] == "4800")
                            {
                                lp.io.useBaudrate = 5;
                            }
                            else if (e1[2] == "2400")
                            {
                                lp.io.useBaudrate = 4;
                            }
                            else if (e1[2] == "1200")
                            {
                                lp.io.useBaudrate = 3;
                            }
                            else
                            {
                                lp.io.useBaudrate = 6;
                            }


                            //Read DataFormat
                            lp.io.useDataBit = 8;
                            // Data bits are always 8, and an unknown format name reads as N81.
                            if (e1[3] == "N81")
                            {
                                lp.io.useParity = 0x00;
                                lp.io.useStopBit = 1;
                            }
                            else if (e1[3] == "N82")
                            { // N82
                                lp.io.useParity = 0x00;
                                lp.io.useStopBit = 2;
                            }
                            else if (e1[3] == "E81")
                            {// E81
                                lp.io.useParity = 0x02;
                                lp.io.useStopBit = 1;
                            }
                            else if (e1[3] == "O81")
                            {// O81
                                lp.io.useParity = 0x01;
                                lp.io.useStopBit = 1;
                            }
                            else
                            {// N81
                                lp.io.useParity = 0x00;
                                lp.io.useStopBit = 1;
                            }
                            //Read Checksum
                            lp.io.useChecksum = Convert.ToInt16(e1[4]);

                            //Read Address
                            lp.io.netAddress = Convert.ToInt16(e1[5], 16);

                            //Read Slot                            
                            lp.io.slotLocate = Convert.ToInt16(e1[6]);

                            //Read timeout
                            lp.io.useTimeout = Convert.ToInt16(e1[7]);

                            //Read delay span
                            lp.nextCmdTicks = Convert.ToInt32(e1[8]);

                            //Read command
                            lp.cmdPtn = new CmdDebug("Cmd" + (cnt - 1).ToString());
                            // The entry is named "Cmd" plus its row position, so row 1 gives Cmd0.
                            // The address above was read as hex, the inverse of ToString("X"), so
                            // "A" gives 10; a numeric field that does not parse makes Convert
                            // throw.
                            lp.cmdPtn.cmd = e1[9];
                            lp.cmdPtn.originalCmd = e1[9];

                            //Read Compared String
                            lp.comparedStr = e1[10];

                            // lstCmd shows the same "[n]command==>expected" form as btnAdd_Click.
                            lstCmd.Items.Add("[" + (cnt - 1).ToString() + "]" + lp.cmdPtn.cmd + "==>" + lp.comparedStr);

                            //Read Compared Method
                            if (e1[11] == "Full Match")
                            {
                                lp.compareMode = 0;
                            }
                            else if (e1[11] == "Length Match")
                            {
                                lp.compareMode = 1;
                            }
                            else if (e1[11] == "None")
                            {
                                lp.compareMode = 3;
                            }
                            else
                            {
                                // Any other name, "Partial Match" included, becomes mode 2.
                                lp.compareMode = 2;
                            }
                            //Read Default file name
                            string l = Read2[1];
                            string[] e2 = l.Split(new char[] { ',' });
                            // Row 1 of the file settings is read again for each command. The
                            // values go into fPattern and, after the loop, into the controls,
                            // from which SaveFileMode rebuilds fPattern when Start is pressed.
                            fPattern.ifDefaultName = Convert.ToBoolean(e2[0]);
                            fPattern.fileName = e2[1];
                            if (e2[2] == "Overwrite")//mode
                            {
                                fPattern.saveMode = 0;
                            }
                            else
                            { fPattern.saveMode = 1; }


                            fPattern.saveInterval = Convert.ToInt16(e2[3]);
                            loggerList.Add(lp);
                        }
                        cnt++;
                    }
                    // The loaded file settings are shown in the controls. cboFileInterval gets the
                    // position of the stored hours in the same list SaveFileMode maps from, or -1
                    // when the hours are not in it.
                    ckFileName.CheckState = fPattern.ifDefaultName ? CheckState.Checked : CheckState.Unchecked;
                    txtFileName.Text = fPattern.fileName;
                    cboFileMode.SelectedIndex = fPattern.saveMode;
                    cboFileInterval.SelectedIndex = Array.IndexOf(new int[] { 1, 6, 12, 24, 48, 72, -1 }, (int)fPattern.saveInterval);
                    // Selecting entry 0 raises lstCmd_SelectedIndexChanged, which fills the edit
                    // controls from it. configPath now points at the loaded folder, so Modify
                    // saves there.
                    lstCmd.SelectedIndex = 0;
                    configPath = files;
                }
            }


        }
        /// <summary>
        /// Update idlist and slots number when changing port
        /// </summary>
        private void cboClientPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Backplane port, active crad port initial & idle card port initial
            if (Utility.OSPlatform == 1)
            {
                // Sets the backplane port for the platform and switches cboSlotList to slots
                // (Slot0 or Slot1 selected) or addresses (address 1 selected), with the combo
                // enabled. It then loads the ID list of the chosen port's client interface, if
                // there is one.
                backPlanePort = 0;
            }
            else if ((Utility.OSPlatform == 2) || (Utility.OSPlatform == 3))
            {
                backPlanePort = 1;
            }
            //  Whether COM port is Backplane or not
            if (cboClientPort.Text == ("COM" + backPlanePort.ToString()))
            {
                UpdateCboAddress(0, 0, true);
            }
            else
            {
                UpdateCboAddress(1, 1, true);
            }

            if (cboClientPort.SelectedIndex != -1)
            {
                // The port number is the text after "COM"; a port without a client interface
                // leaves lstID unchanged.
                string comportNo = (string)cboClientPort.Items[cboClientPort.SelectedIndex];
                int portNo = Convert.ToInt16(comportNo.Substring(3));
                int clientIndex = GetClientPortIndex(portNo);
                if (clientIndex != -1)
                {
                    LoadClientIOList(clientIndex);
                }
            }
        }
        /// <summary>
        /// Returns the position in IOAPI.InterfaceContainer of the interface with this portIndex
        /// (the last one if several match), or -1 when none matches or the container is empty.
        /// </summary>
        private int GetClientPortIndex(int portNo)
        {
            int clientPortIndex = -1;
            int i = 0;
            if (IOAPI.InterfaceContainer.Count > 0)
            {
                foreach (ClientInterface cl in IOAPI.InterfaceContainer)
                {
                    if (portNo == cl.portIndex)
                    {
                        clientPortIndex = i;
                    }
                    i++;
                }
            }
            return clientPortIndex;
        }

        /// <summary>
        /// Skips loading when the container is empty; the index itself is passed on unchecked.
        /// </summary>
        private void LoadClientIOList(int clientIndex)
        {
            if (IOAPI.InterfaceContainer.Count > 0)
            {
                LoadClientIO(clientIndex);
            }
        }

        /// <summary>
        /// Update config when changing ID in ID List listbox
        /// </summary>
        private void lstID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection i fills the edit controls from portIOList[i]. Any exception, including an
            // index out of range when lstID and portIOList differ in length, is written to the
            // console and otherwise ignored.
            if (lstID.SelectedIndex != -1)
            {
                try 
                {
                    CIO io = portIOList[lstID.SelectedIndex];          
                    UpdateFunction(io);
                } 
                catch (Exception ex) 
                {
                    Console.WriteLine(ex.Message + "  ioCnt ={0}, index ={1}", portIOList.Count, lstID.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Set Config when changing ID in IDlist listbox
        /// </summary>
        private void UpdateFunction(CIO io)
        {
            // set com port
            int i = 0;
            // Copies a searched module's settings into the edit controls, loads its supported
            // command names into cboCmdSelector and puts its searched ID result in the expected
            // text. COM items are matched by the number after "COM", stopping at the first match.
            foreach (string s in cboComport.Items)
            {
                if (Convert.ToInt16(s.Substring(3)) == io.usePort)
                {
                    cboComport.SelectedIndex = i;
                    break;
                }
                i++;
            }

            // protocol
            if (io.useProtocol == 0)
            {
                cboProtocol.SelectedIndex = 0;
            }
            else if (io.useProtocol == 1)
            {
                cboProtocol.SelectedIndex = 1;
            }
            else if (io.useProtocol == 3)
            {
                cboProtocol.SelectedIndex = 2;
            }
            else
            {
                MessageBox.Show("Unknow Protocol " + io.useProtocol.ToString(), "Error");
            }

            // data format
            if (io.useStopBit == 2)
            {
                cboFormat.SelectedIndex = 1;
            }
            else if (io.useParity == 2)
            {
                cboFormat.SelectedIndex = 2;
            }
            else if (io.useParity == 1)
            {
                cboFormat.SelectedIndex = 3;
            }
            else
            {
                cboFormat.SelectedIndex = 0;
            }

            // checksum
            if (io.useProtocol > 0)
            {
                // Checksum can be chosen only for protocol 0; for other protocols the combo is
                // disabled and keeps its previous value.
                cboChecksum.Enabled = false;
            }
            else
            {
                cboChecksum.Enabled = true;
                cboChecksum.SelectedIndex = io.useChecksum;
            }
            cboBaudrate.SelectedIndex = 10 - io.useBaudrate;
            // timeout
            bool IsFound = false;
            for (i = 0; i < timeoutArr.Length; i++)
            {
                if (io.useTimeout == timeoutArr[i])
                {
                    IsFound = true;
                    cboTimeout.SelectedIndex = i;
                }
            }
            if (IsFound == false)
            {
                cboTimeout.SelectedIndex = 0;
            }

            // slot or address
            if (io.slotLocate == -1)
            {
                UpdateCboAddress(1, io.netAddress, false);
            }
            else
            {
                UpdateCboAddress(0, io.slotLocate, false);
            }

            //add support command list
            cboCmdSelector.Items.Clear();
            List<string> nameList = new List<string>();
            // The selector is refilled only with the names LoadSupportCmdName returns when it
            // reports success.
            if (CmdParser.LoadSupportCmdName(io, nameList) == true)
            {
                foreach (string name in nameList)
                {
                    cboCmdSelector.Items.Add(name);
                }
            }
            // Selecting index 0 raises the command selector handler, which fills txtSendCmd with
            // the first supported command; this needs at least one name in the list.
            cboCmdSelector.SelectedIndex = 0;

            // This runs after the selector handler, so the searched ID result is what ends up in
            // txtCmpResponse.
            txtCmpResponse.Text = io.module.searchedIDResult;


        }
        /// <summary>
        /// Update Slot info if change Com Port. 
        /// </summary>
        private void cboComport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the backplane port the slot list is reloaded and enabled with no slot selected.
            if (Utility.OSPlatform == 1)
            {
                backPlanePort = 0;
            }
            else if ((Utility.OSPlatform == 2) || (Utility.OSPlatform == 3))
            {
                backPlanePort = 1;
            }
            if (cboComport.Text == ("COM" + backPlanePort.ToString()))
            {
                LoadSlotList();
            }
            else
            {
                // Other ports get the address list with address 1 selected, as in
                // cboClientPort_SelectedIndexChanged.
                UpdateCboAddress(1, 1, true);
            }
        }
        /// <summary>
        /// Fills cboSlotList with one item per slot that Platform reports: from "Slot0" upward on
        /// platform 1 and from "Slot1" upward on platforms 2 and 3, so a count of 4 gives Slot0 to
        /// Slot3 or Slot1 to Slot4. Other platforms leave the list empty. btnAdd_Click and
        /// btnModify_Click turn the index back into a slot number to match.
        /// </summary>
        private void LoadSlotList()
        {
            cboSlotList.Enabled = true;

            int slotCnt = 0;
            cboSlotList.Items.Clear();
            if (Utility.OSPlatform == 1)
            {
                slotCnt = (int)Platform.GetSlotCount();
                for (int i = 0; i < slotCnt; i++)
                {
                    cboSlotList.Items.Add("Slot" + i.ToString());
                }
            }
            else if ((Utility.OSPlatform == 2) || (Utility.OSPlatform == 3))// Whether CE OS or not

            {
                slotCnt = (int)(Platform.GetSlotCount() + 1);
                for (int i = 1; i < slotCnt; i++)
                {
                    cboSlotList.Items.Add("Slot" + i.ToString());
                }
            }

        }

        /// <summary>
        /// Update the config target command
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // Overwrites the selected entry from the edit controls, using the same mappings and
            // span raise as btnAdd_Click. The entry keeps its position, gets the name "Cmd" plus
            // that position, and its lstCmd item is updated.
            int list = lstCmd.SelectedIndex;
            if (list != -1)
            {
                LogPattern lp = loggerList[list];
                lp.io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));

                lp.io.useBaudrate = (short)(10 - cboBaudrate.SelectedIndex);
                lp.io.useChecksum = (short)cboChecksum.SelectedIndex;
                if (lp.io.usePort == backPlanePort)
                {  //Backplane COM
                    //set Slot
                    if (Utility.OSPlatform == 1)
                    {
                        lp.io.slotLocate = (short)cboSlotList.SelectedIndex;
                    }
                    else
                    {
                        lp.io.slotLocate = (short)(cboSlotList.SelectedIndex + 1);
                    }

                    lp.io.netAddress = 0x00;
                }
                else
                {   //set AA[XXh],  like in M7000 module's modulebase 
                    lp.io.slotLocate = -1;
                    lp.io.netAddress = (short)cboSlotList.SelectedIndex;
                }
                if (cboProtocol.SelectedIndex > 1)
                {   // ASCII  data is 7bits , 6bits, 5bits data
                    lp.io.useProtocol = 3;
                }
                else
                {   // DCON and Modbus are 8 bits Data
                    lp.io.useProtocol = (short)cboProtocol.SelectedIndex;
                }

                if (cboFormat.SelectedIndex == 0)
                {   // 8 bits data, None parity, 1 bit Stop
                    lp.io.useDataBit = 8;
                    lp.io.useParity = 0x00;
                    lp.io.useStopBit = 1;
                }
                else if (cboFormat.SelectedIndex == 1)
                {   // 8 bits data, None parity, 2 bit Stop
                    lp.io.useDataBit = 8;
                    lp.io.useParity = 0x00;
                    lp.io.useStopBit = 2;
                }
                else if (cboFormat.SelectedIndex == 2)
                {   //8 bits data, Even parity, 1 bit Stop
                    lp.io.useDataBit = 8;
                    lp.io.useParity = 0x02;
                    lp.io.useStopBit = 1;
                }
                else if (cboFormat.SelectedIndex == 3)
                {   //8 bits data, Odd parity, 1 bit Stop
                    lp.io.useDataBit = 8;
                    lp.io.useParity = 0x01;
                    lp.io.useStopBit = 1;
                }
                lp.io.useTimeout = (short)timeoutArr[cboTimeout.SelectedIndex];
                if (cboSpan.SelectedIndex <= cboTimeout.SelectedIndex)
                {
                    cboSpan.SelectedIndex = cboTimeout.SelectedIndex;
                    lp.nextCmdTicks = spanArr[cboTimeout.SelectedIndex];
                }
                else
                {
                    lp.nextCmdTicks = spanArr[cboSpan.SelectedIndex];
                }
                lp.cmdPtn = new CmdDebug("Cmd" + list.ToString());
                lp.cmdPtn.cmd = txtSendCmd.Text;
                lp.cmdPtn.originalCmd = txtSendCmd.Text;
                lp.comparedStr = txtCmpResponse.Text;
                lstCmd.Items[list] = "[" + list.ToString() + "]" + lp.cmdPtn.cmd + "==>" + lp.comparedStr;
                lp.compareMode = (short)cboCmpMode.SelectedIndex;
                loggerList[list] = lp;

            }

            // The command file is saved whether or not an entry was selected. configPath starts
            // out non-empty, so before any Save or Load this writes "cmd_config.txt.csv" in the
            // app's cmd_config folder.
            if (configPath != string.Empty)
            { //Save data to exist config file
                SaveCmdConfig(configPath, configFile + ".csv");
            }

            btnModify.Enabled = false;
        }
        /// <summary>
        /// set input panel enable when setting target
        /// </summary>
        private void ShowKeyBoard(object sender, EventArgs e)
        {
            // Enables the on-screen input panel; tbEditPage_GotFocus turns it off again.
            inputPanel1.Enabled = true;
        }
        private void tbEditPage_GotFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }
        /// <summary>
        /// clear command when changing compare mode
        /// </summary>
        private void cboCmpMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 3 needs no expected text, so the text is cleared and locked, and entries added
            // or modified in this mode store an empty comparedStr.
            if (cboCmpMode.SelectedIndex == 3)
            {
                txtCmpResponse.Text = "";
                txtCmpResponse.Enabled = false;
            }
            else
            {
                txtCmpResponse.Enabled = true;
            }
        }
        /// <summary>
        /// search backplane & com port IO, 
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // One button toggles the search by its caption. "Start Search" starts a search on the
            // selected client port; the other caption stops it, closes the port and reloads lstID
            // from the interface container. lstID is disabled from the first click, and StopSearch
            // enables it again.
            lstID.Enabled = false;
            if (cboClientPort.SelectedIndex == -1)
            {
                return;
            }
            // The port is read again on every click, so stopping uses whichever port is selected
            // at that moment.
            port = Convert.ToInt16(cboClientPort.Text.Substring(3));

            if (btnSearch.Text == "Start Search")
            {
                btnSearch.Text = "Stop Search";
                StartSearch(port);
            }
            else
            {
                btnSearch.Text = "Start Search";
                StopSearch(port);

                int clientIndex = GetClientPortIndex(port);
                //load Client IO List
                if (clientIndex != -1)
                {
                    LoadClientIOList(clientIndex);
                }
            }

        }
        /// <summary>
        /// Sets searchFlag so the search events update the status bar and lstID, stores the port in
        /// the search options, and starts either a backplane search or a COM search. The backplane
        /// is port 0 on platform 1 and port 1 on platforms 2 and 3; on other platforms every port
        /// is searched as a COM port. COM searches open the port and save the options before
        /// starting, and the options are saved again at the end in every case.
        /// </summary>
        private void StartSearch(int p)
        {
            searchFlag = true;
            if (Utility.OSPlatform == 1)
            { //DOS
                if (p == 0)
                { // backplane
                    Utility.sOption.portNumber = (short)p;

                    ClearLstV();
                    //search all backplane IO                      

                    Utility.SearchBackPlane();
                }
                else
                {
                    Utility.sOption.portNumber = (short)p;
                    Document.SaveSearchOption();

                    ClearLstV();

                    Utility.OpenCom(p);
                    // search all existing IO in each available COM port
                    Utility.SearchComport();
                }
            }
            else if (Utility.OSPlatform == 2)
            { //CE 5.0
                if (p == 1)
                { // backplane
                    //clear searched comport list
                    Utility.sOption.portNumber = (short)p;


                    IOList.Clear();
                    ClearLstV();

                    Utility.SearchBackPlane();
                }
                else
                {
                    Utility.sOption.portNumber = (short)p;
                    Document.SaveSearchOption();

                    ClearLstV();

                    Utility.OpenCom(p);
                    // search all existing IO in each available COM port

                    Utility.SearchComport();
                }
            }
            else if (Utility.OSPlatform == 3)   //Add to support both Backplane and Serial port search
            {            //CE6.0
                if (p == 1)
                { // backplane
                    Utility.sOption.portNumber = (short)p;
                    // clear searched comport list
                    ClearLstV();
                    Utility.SearchBackPlane();
                }
                else
                {
                    Utility.sOption.portNumber = (short)p;
                    Document.SaveSearchOption();

                    IOList.Clear();
                    ClearLstV();

                    Utility.OpenCom(p);
                    // search all existing IO in each available COM port

                    Utility.SearchComport();
                }
            }
            else
            {          //  X86 
                // clear searched comport list

                Utility.sOption.portNumber = (short)p;
                Document.SaveSearchOption();
                ClearLstV();

                Utility.OpenCom(p);
                // search all existing IO in each available COM port
                Utility.SearchComport();
            }
            Document.SaveSearchOption();
        }
        private void ClearLstV()
        {
            lstID.Items.Clear();
        }
        /// <summary>
        /// Clears searchFlag so later search events are ignored, enables lstID again and closes the
        /// port.
        /// </summary>
        private void StopSearch(short p)
        {
            lstID.Enabled = true;
            searchFlag = false;

            // Port close
            Utility.CloseCom(p);
        }
        /// <summary>
        /// Shows the module being probed in the status bar, such as "COM:2[...] || Address:10[0Ah]
        /// || Baud Rate:... || Checksum:...". The format label comes from the first set search
        /// option among N81, N82, even and odd, or index 0 when none is set; DoEvents processes
        /// pending messages between reports.
        /// </summary>
        private void OnSearchChagneEvent(CIO io)
        {
            if (searchFlag)
            {
                int i = 0;
                if (Utility.sOption.useN81)
                {
                    i = 0;
                }
                else if (Utility.sOption.useN82)
                {
                    i = 1;
                }
                else if (Utility.sOption.useEven)
                {
                    i = 2;
                }
                else if (Utility.sOption.useOdd)
                {
                    i = 3;
                }
                string s = "COM:" + Utility.sOption.portNumber.ToString() + "[" + Var.parityS[i] + "]";
                if (io.slotLocate >= 0)
                {
                    s += " || Slot:" + io.slotLocate.ToString() + String.Format("[{0:X2}h]", io.slotLocate);
                }
                else
                {
                    s += " || Address:" + io.netAddress.ToString() + String.Format("[{0:X2}h]", io.netAddress);
                }
                s += " || Baud Rate:" + Var.BaudRateSelection[io.useBaudrate].ToString();
                s += " || Checksum:" + Var.checksumStr[io.useChecksum];

                sbar.Text = s;
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Lists each found module whose protocol is below 1 and whose ID does not start with "80"
        /// or "81", in the same S[...] or AA[...] form as LoadClientIO, and keeps it in IOList.
        /// lstID is disabled meanwhile and is rebuilt together with portIOList when the search
        /// stops.
        /// </summary>
        private void OnSearchEvent(CIO io)
        {
            if (searchFlag)
            {
                if (io.useProtocol < 1 && io.module.ID.Substring(0, 2) != "80" && io.module.ID.Substring(0, 2) != "81")
                {   //Not execute for Modbus yet.
                    if (io.slotLocate == -1)
                    {
                        lstID.Items.Add("AA[" + io.netAddress.ToString() + "]" + "," + io.module.ID);
                    }
                    else
                    {
                        lstID.Items.Add("S[" + io.slotLocate.ToString() + "]" + "," + io.module.ID);
                    }

                    IOList.Add(io);
                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Looks up the chosen name for the selected module and puts its command text in
        /// txtSendCmd. The first name also fills the expected text with the searched ID result, and
        /// other names clear it. With no command selected, the text comes from a new CmdDebug.
        /// </summary>
        private void cboCmdSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstID.SelectedIndex != -1)
            {
               
                CIO io = portIOList[lstID.SelectedIndex];
                CmdDebug cd = new CmdDebug("");
                if (cboCmdSelector.SelectedIndex != -1)
                {
                    string cmdn = cboCmdSelector.Items[cboCmdSelector.SelectedIndex].ToString();
                    cd.cmdName = cmdn;
                    CmdParser.GetCmdByName(io, ref cd);
                }
                txtSendCmd.Text = cd.cmd;
                if (cboCmdSelector.SelectedIndex == 0)
                {
                    txtCmpResponse.Text = io.module.searchedIDResult;
                }
                else
                {
                    txtCmpResponse.Text = "";
                }


            }
        }
        /// <summary>
        /// Update address combo info according to port info. 
        /// </summary>
        private void UpdateCboAddress(int addType, int address, bool enable)
        {
            // addType 0 shows the slot list and selects the slot: index = address on platform 1,
            // and address - 1 elsewhere (with 0 kept at 0), so slot 3 selects "Slot3" in both
            // layouts. Any other addType lists addresses 0 to 255 as "n[XXh]", such as "10[0Ah]",
            // and selects index address. enable decides whether the user can change the selection.
            if (addType == 0)
            {  //Slot
                lbAA.Text = "Slot";
                LoadSlotList();
                if (Utility.OSPlatform == 1)
                {
                    cboSlotList.SelectedIndex = address;
                }
                else
                {
                    if (address == 0)
                    {//must +1 for Modbus Card
                        cboSlotList.SelectedIndex = 0;
                    }
                    else
                    { cboSlotList.SelectedIndex = address - 1; }
                }

            }
            else
            {  // Address
                lbAA.Text = "Address";

                cboSlotList.Items.Clear();
                for (int i = 0; i < 256; i++)
                {
                    cboSlotList.Items.Add(i.ToString() + "[" + i.ToString("X2") + "h]");
                }
                cboSlotList.SelectedIndex = (int)address;
            }
            // disable/enable slot
            cboSlotList.Enabled = enable;
        }

        /// <summary>
        /// Reloads the list view from the report chosen in cboReportList and skips the first line
        /// as the header. Columns are taken by report position: 2 COM, 3 command, 4 response, 5
        /// expected text, 6 response time, 8 result, 9 to 11 counts, leaving out time, index and
        /// mode. Each record becomes its own row, unlike the run view, which keeps one row per
        /// entry.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (cboReportList.Items.Count > 0)
            {
                string lst = (string)cboReportList.Items[cboReportList.SelectedIndex];
                LV.Items.Clear();
                Log doc = new Log(reportPath, lst);
                List<string> Read = doc.ReadAll(-1, ',', 0, true);
                //title
                Read.RemoveAt(0);
                //Write View
                int index = 0;
                foreach (string ln in Read)
                {
                    string[] psr = ln.Split(new char[] { ',' });
                    /*
                     * Original Col Index and name
                     *  in frm_logger
                     *   clmCOM
                     *   clmCmd
                     *   clmRec
                     *   clmCmpStr
                     *   clmSpan
                     *   clmResult
                     *   clmSendCnt
                     *   clmErrorCnt
                     *   clmTimeout
                     */
                    /***Com**/
                    ListViewItem lvCOM = new ListViewItem();
                    lvCOM.Text = psr[2];
                    LV.Items.Add(lvCOM); //add to 0 column
                    /** command aka. PID*/
                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[3 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 1 column
                    /**response data**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[4 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 2 column
                    /**Compared string**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[5 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 3 column
                    /**Response Delay**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[6 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 4 column
                    /**Error Result**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[8 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 5 column
                    /**Send count**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[9 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 6 column
                    /**Compard err cnt**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = psr[10 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 7 column
                    /**timeout cnt**/
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text =psr[11 ];
                    LV.Items[index].SubItems.Add(subItem);//add to 8 column
                    index++;
                }
                
            }
        }

        /// <summary>
        /// Same lookup as cboCmdSelector_SelectedIndexChanged: the chosen name's command goes to
        /// txtSendCmd, and the expected text is the searched ID result for index 0 and empty
        /// otherwise.
        /// </summary>
        private void cboCmdSelector_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (lstID.SelectedIndex != -1)
            {

                CIO io = portIOList[lstID.SelectedIndex];
                CmdDebug cd = new CmdDebug("");
                if (cboCmdSelector.SelectedIndex != -1)
                {
                    string cmdn = cboCmdSelector.Items[cboCmdSelector.SelectedIndex].ToString();
                    cd.cmdName = cmdn;
                    CmdParser.GetCmdByName(io, ref cd);
                }
                txtSendCmd.Text = cd.cmd;
                if (cboCmdSelector.SelectedIndex == 0)
                {
                    txtCmpResponse.Text = io.module.searchedIDResult;
                }
                else
                {
                    txtCmpResponse.Text = "";
                }


            }
        }
    }
}
