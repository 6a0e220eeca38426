using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANNOTRA;

namespace DCON_Utility
{
    /// <summary>
    /// The main window: searches a COM port (Utility.SearchComport) or the backplane
    /// (Utility.SearchBackPlane), lists each module as EventCenter.FindIOEvent reports it, opens
    /// its plug-in online or a chosen model offline, and starts the tools.
    /// </summary>
    public partial class frmMain : Form
    {
        // Platform 1 puts the backplane on COM0 with slots from 0; platforms 2 and 3 on COM1 with
        // slots from 1 (as frmTerminal and frm_Logger.StartSearch do). -1: no backplane.
        short backplanePort = -1;
        byte slotOffset;
        bool searching;
        bool closeAfterSearch;
        int pollIndex = -1;

        static readonly string[] slotStatusStr = { "OK", "Slot Empty", "Firmware", "Command Error", "Command Format Error",
            "Command Failed", "Lost IO", "Wrong ID", "INIT Failed", "No [Slot] Section", "Command Count Error" };
        static readonly string[] cmdStatusStr = { "OK", "Failed", "No Response", "Not Executed", "Not Supported", "Checksum Error" };

        public frmMain()
        {
            InitializeComponent();
            // These handlers stay attached until frmMain_Closing removes them.
            EventCenter.FindIOEvent += new EventCenter.IOFoundEventHandler(OnFindIO);
            EventCenter.SearchingEvent += new EventCenter.SearchingProgressHandler(OnSearching);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            SearchComportOption co = Utility.sOption;
            // Any other platform leaves backplanePort at -1, so no port is treated as the
            // backplane.
            if (Utility.OSPlatform == 1)
            {
                backplanePort = 0;
                slotOffset = 0;
            }
            else if (Utility.OSPlatform == 2 || Utility.OSPlatform == 3)
            {
                backplanePort = 1;
                slotOffset = 1;
            }

            foreach (string s in IOAPI.GetPortList())
            {
                // The backplane port is tagged in the list. When backplanePort is -1, no port name
                // is "COM-1", so no port is tagged.
                cboPort.Items.Add(s == "COM" + backplanePort.ToString() ? s + "[Backplane]" : s);
                // The raw name is compared, so the tag does not stop the saved port being chosen.
                if (s == "COM" + co.portNumber.ToString())
                    cboPort.SelectedIndex = cboPort.Items.Count - 1;
            }
            // Falls back to the first port when the saved one is not present.
            if (cboPort.SelectedIndex == -1 && cboPort.Items.Count > 0)
                cboPort.SelectedIndex = 0;

            nudStart.Value = co.startAddress;
            nudEnd.Value = co.endAddress;
            cboTimeout.Text = co.useTimeout.ToString();
            // Listed from code 10 down to 3, so list index i is baud code 10 - i.
            for (int k = 10; k >= 3; k--)
                clbBaudrate.Items.Add(Var.BaudRateSelection[k].ToString(), co.baudrate.Contains(k));
            chkDCON.Checked = co.useDCON;
            chkRTU.Checked = co.useRTU;
            chkASCII.Checked = co.useASCII;
            chkNoChecksum.Checked = co.noChecksum;
            chkChecksum.Checked = co.needChecksum;
            chkN81.Checked = co.useN81;
            chkN82.Checked = co.useN82;
            chkE81.Checked = co.useEven;
            chkO81.Checked = co.useOdd;
            chkRTSToggle.Checked = co.needRTSToggle;
            chkSetRTS.Checked = co.needSetRTS;

            cboLocation.Items.Add("Remote");
            // Slot entries exist only on a platform with a backplane.
            if (backplanePort >= 0)
                for (int k = 0; k < Platform.GetSlotCount(); k++)
                    cboLocation.Items.Add("Slot " + (k + slotOffset).ToString());
            cboLocation.SelectedIndex = 0;
            // Setting the index raises cboSeries_SelectedIndexChanged, which fills cboModel.
            cboSeries.SelectedIndex = 0;

            foreach (string lang in Document.GetLanguages())
            {
                MenuItem mi = new MenuItem(lang, new EventHandler(mnuLanguageItem_Click));
                mi.RadioCheck = true;
                mi.Checked = (lang == Utility.Language);
                mnuLanguage.MenuItems.Add(mi);
            }
        }

        private short SelectedPort()
        {
            // Strips the backplane tag and the "COM" prefix, so "COM1[Backplane]" gives 1. Text
            // that is not a number after that throws.
            return Convert.ToInt16(((string)cboPort.SelectedItem).Replace("[Backplane]", "").Substring(3));
        }

        /// <summary>
        /// The window's options into Utility.sOption, which Document.SaveSearchOption keeps.
        /// </summary>
        private void ReadOptions()
        {
            SearchComportOption co = Utility.sOption;
            if (cboPort.SelectedIndex != -1)
                co.portNumber = SelectedPort();
            // Mono's NumericUpDown does not always take typed text into Value: what the fields show is used.
            nudStart.Value = Convert.ToDecimal(nudStart.Text);
            nudEnd.Value = Convert.ToDecimal(nudEnd.Text);
            co.startAddress = (short)nudStart.Value;
            co.endAddress = (short)nudEnd.Value;
            co.useTimeout = Convert.ToInt16(cboTimeout.Text);
            co.baudrate.Clear();
            foreach (int i in clbBaudrate.CheckedIndices)
                co.baudrate.Add(10 - i);
            co.useDCON = chkDCON.Checked;
            co.useRTU = chkRTU.Checked;
            co.useASCII = chkASCII.Checked;
            co.noChecksum = chkNoChecksum.Checked;
            co.needChecksum = chkChecksum.Checked;
            co.useN81 = chkN81.Checked;
            co.useN82 = chkN82.Checked;
            co.useEven = chkE81.Checked;
            co.useOdd = chkO81.Checked;
            co.needRTSToggle = chkRTSToggle.Checked;
            co.needSetRTS = chkSetRTS.Checked;
        }

        private void SetSearching(bool run)
        {
            searching = run;
            btnSearch.Enabled = !run;
            btnStop.Enabled = run;
            btnOpen.Enabled = !run;
            grpOffline.Enabled = !run;
            // The tools share the ports, so they are locked while a search runs.
            mnuTools.Enabled = !run;
        }

        /// <summary>
        /// The search sequence of frm_Logger.StartSearch, on the UI thread: the event handlers pump
        /// DoEvents, so Stop is clicked while it runs.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (cboPort.SelectedIndex == -1)
                return;
            // A running poll holds the port, so it is stopped first.
            StopPolling();
            try
            {
                ReadOptions();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Search Options");
                return;
            }
            short p = Utility.sOption.portNumber;
            // Only results of the port being searched are dropped; other ports' rows stay. The
            // loop runs backwards because RemoveAt shifts the later items.
            for (int i = lvIO.Items.Count - 1; i >= 0; i--)
                if (((CIO)lvIO.Items[i].Tag).usePort == p)
                    lvIO.Items.RemoveAt(i);

            SetSearching(true);
            try
            {
                if (p == backplanePort)
                {
                    sbar.Text = "Searching the backplane COM" + p.ToString();
                    // The backplane search opens no port here, and the options are not saved
                    // before it.
                    Utility.SearchBackPlane();
                }
                else
                {
                    // The options are saved before the search as well as after it.
                    Document.SaveSearchOption();
                    Utility.OpenCom(p);
                    Utility.SearchComport();
                    Utility.CloseCom(p);
                }
            }
            catch (Exception ex)
            {
                // The port is closed on failure too, so it is not left open.
                Utility.CloseCom(p);
                EventCenter.Raise(ex.Message, "Search COM" + p.ToString());
            }
            Document.SaveSearchOption();
            SetSearching(false);
            // Set by frmMain_Closing during the search; the second Close passes because
            // SetSearching(false) has run.
            if (closeAfterSearch)
            {
                Close();
                return;
            }
            int n = 0;
            foreach (ListViewItem item in lvIO.Items)
                if (((CIO)item.Tag).usePort == p)
                    n++;
            sbar.Text = "COM" + p.ToString() + ": " + n.ToString() + " module(s) found";
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Utility.StopSearch();
        }

        /// <summary>
        /// The progress line of frm_Logger's search handler.
        /// </summary>
        private void OnSearching(CIO io)
        {
            string s = "COM:" + io.usePort.ToString() + "[" + Var.parityS[Frame(io)] + "]";
            if (io.slotLocate >= 0)
                s += " || Slot:" + io.slotLocate.ToString();
            else
                s += " || Address:" + io.netAddress.ToString() + String.Format("[{0:X2}h]", io.netAddress);
            s += " || Baud Rate:" + Var.BaudRateSelection[io.useBaudrate].ToString();
            s += " || Checksum:" + Var.checksumStr[io.useChecksum];
            sbar.Text = s;
            // Lets a Stop click and the window's painting run while the search is busy.
            Application.DoEvents();
        }

        /// <summary>
        /// Index into Var.parityS (N81, N82, E81, O81) of the IO's framing.
        /// </summary>
        private static int Frame(CIO io)
        {
            if (io.useParity == (int)PARITY.EVEN)
                return 2;
            if (io.useParity == (int)PARITY.ODD)
                return 3;
            // Parity is tested first, so even or odd framing maps to 2 or 3 whatever the stop bits
            // are.
            return io.useStopBit == (int)STOPBIT._2 ? 1 : 0;
        }

        private void OnFindIO(CIO io)
        {
            bool slot = (io.usePort == backplanePort && io.slotLocate >= 0);
            // Address 10 shows as "10 [0Ah]".
            string where = slot ? "Slot " + io.slotLocate.ToString() : String.Format("{0} [{0:X2}h]", io.netAddress);
            if (!slot && io.slotLocate >= 0)
                where += " Slot " + io.slotLocate.ToString();
            ListViewItem item = new ListViewItem(new string[] {
                "COM" + io.usePort.ToString(), where, io.module.ID, io.module.Firmware,
                slot ? "-" : Var.BaudRateSelection[io.useBaudrate].ToString(),
                Var.protocolStr[io.useProtocol == (short)PROTOCOL.ASCII ? 2 : io.useProtocol],
                Var.checksumStr[io.useChecksum],
                slot ? "-" : Var.parityS[Frame(io)] });
            item.Tag = io;
            lvIO.Items.Add(item);
            Application.DoEvents();
        }

        void OnExceptionMessage(string exceptionSource, string msg)
        {
            AddEvent(msg + " ==> " + exceptionSource);
        }

        void OnConfigEvent(int grade, string title, string message)
        {
            AddEvent(title + " ==> " + message);
        }

        private void AddEvent(string text)
        {
            // The polling thread's command traces come from outside the window's thread.
            if (InvokeRequired)
            {
                // Posts without waiting, so the calling thread is not blocked by the window.
                BeginInvoke(new Action<string>(AddEvent), text);
                return;
            }
            // A ListBox item shows one line, so newlines become spaces.
            lstEvent.Items.Add(text.Replace("\n", " "));
            // Selecting the newest item scrolls it into view.
            lstEvent.SelectedIndex = lstEvent.Items.Count - 1;
            Application.DoEvents();
        }

        private CIO SelectedIO()
        {
            if (lvIO.SelectedItems.Count == 0)
                return null;
            return (CIO)lvIO.SelectedItems[0].Tag;
        }

        /// <summary>
        /// A slot module on the backplane port uses it as it is; a bus module's port takes the
        /// module's own baud rate and framing.
        /// </summary>
        private bool OpenPort(CIO io)
        {
            short ret;
            // The backplane port is opened as it is; only a bus port takes the module's settings.
            if (io.usePort == backplanePort)
                ret = IOAPI.uart_Open(io.usePort);
            else
                ret = IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
            if (ret != (short)IOSTATUS.IO_OK)
                EventCenter.Raise("Can not open COM" + io.usePort.ToString(), "Open " + io.module.ID);
            return ret == (short)IOSTATUS.IO_OK;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            CIO io = SelectedIO();
            // Double-clicking the list also comes here, so a search in progress is checked again.
            if (io == null || searching)
                return;
            StopPolling();
            // The plug-in is loaded only when its port opened.
            if (OpenPort(io))
                Utility.LoadIO(FileUtil.GetAppPath() + "system\\ioLib\\" + io.module.moduleDLL + ".dll", io, false);
        }

        private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> models = new List<string>();
            if (cboSeries.SelectedIndex == 0)
                models = IOList.Load7KList();
            else if (cboSeries.SelectedIndex == 1)
                models = IOList.Load87KList();
            else if (cboSeries.SelectedIndex == 2)
                models = IOList.LoadtMList();
            else if (cboSeries.SelectedIndex == 3)
                models = IOList.LoadOthers();
            cboModel.Items.Clear();
            foreach (string s in models)
                cboModel.Items.Add(s);
            if (cboModel.Items.Count > 0)
                cboModel.SelectedIndex = 0;
        }

        /// <summary>
        /// An offline module as frmRemoteConfig (remote: slot 0, address 1) and frmRU (a slot,
        /// firmware "0") prepare it: its commands are made fresh in OffLineIO's database, then its window opens
        /// with ifOffline true.
        /// </summary>
        private void btnOffline_Click(object sender, EventArgs e)
        {
            if (cboModel.SelectedIndex == -1)
                return;
            StopPolling();
            CIO io = new CIO();
            io.module.ID = cboModel.Text;
            io.isOffline = true;
            io.useTimeout = 500;
            io.module.Firmware = "0";
            // Index 0 is "Remote" and slots start at index 1. On platform 1, index 1 is slot 0; on
            // platforms 2 and 3 it is slot 1.
            if (cboLocation.SelectedIndex <= 0)
            {
                io.isRemote = true;
                io.slotLocate = 0;
                io.netAddress = 1;
                io.usePort = Utility.sOption.portNumber;
                // A remote offline module takes the model's initial baud rate.
                io.useBaudrate = Utility.InitBaudrate(io.module.ID);
            }
            else
            {
                io.slotLocate = (short)(cboLocation.SelectedIndex - 1 + slotOffset);
                io.usePort = backplanePort;
            }
            if (!Document.LoadModuleINI(io.module.ID, ref io))
            {
                EventCenter.Raise("Not Support For " + io.module.ID, "Offline Configuration");
                return;
            }
            // Only IDs starting with "80" or "81" keep the module type set by LoadModuleINI.
            if (!(io.module.ID.Substring(0, 2) == "80" || io.module.ID.Substring(0, 2) == "81"))
                io.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;
            // The slot's command list is emptied before GetOffLineIO fills it, so no commands of
            // an earlier offline module remain. A remote module uses the slot 0 entry.
            OffLineIO.AutoConfigCmd[io.slotLocate] = new List<string>();
            if (!OffLineIO.GetOffLineIO(io))
            {
                EventCenter.Raise("Not Support For " + io.module.ID, "Offline Configuration");
                return;
            }
            Utility.LoadIO(FileUtil.GetAppPath() + "system\\ioLib\\" + io.module.moduleDLL + ".dll", io, true);
        }

        private void mnuTerminal_Click(object sender, EventArgs e)
        {
            StopPolling();
            try
            {
                // The terminal opens even when the options could not be read.
                ReadOptions();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Search Options");
            }
            frmTerminal f = new frmTerminal();
            f.ShowDialog();
            f.Dispose();
        }

        private void mnuLogger_Click(object sender, EventArgs e)
        {
            StopPolling();
            Utility.LoadDLL(FileUtil.GetAppPath() + "system\\ioLib\\Logger.dll", "LANNOTRA", "Logger");
        }

        private void mnuRemoteConfig_Click(object sender, EventArgs e)
        {
            StopPolling();
            Utility.LoadDLL(FileUtil.GetAppPath() + "system\\ioLib\\RemoteConfig.dll", "LANNOTRA", "RemoteConfig");
        }

        /// <summary>
        /// NodeManager's polling of the selected module's port (every listed module there);
        /// clicking again stops it.
        /// </summary>
        private void mnuPolling_Click(object sender, EventArgs e)
        {
            // A running poll is stopped by the same menu item.
            if (pollIndex >= 0)
            {
                StopPolling();
                return;
            }
            CIO io = SelectedIO();
            if (io == null)
                return;
            NodeManager.InterfaceList = IOAPI.InterfaceContainer;
            int i = NodeManager.InterfaceList.IndexOf(IOAPI.GetClient(io));
            if (!OpenPort(io))
                return;
            // The port is opened before the interface starts polling.
            NodeManager.StartupInterface(i);
            pollIndex = i;
            mnuPolling.Checked = true;
            sbar.Text = "Polling COM" + io.usePort.ToString();
        }

        /// <summary>
        /// The worker ends after its current pass over the modules, so the port is closed only
        /// after that pass can have ended.
        /// </summary>
        private void StopPolling()
        {
            if (pollIndex < 0)
                return;
            ClientInterface node = NodeManager.InterfaceList[pollIndex];
            NodeManager.ShutdownInterface(pollIndex);
            int ms = 100;
            foreach (CIO m in node)
                ms += m.module.aiCh * m.useTimeout * Math.Max(1, (int)m.retry) + 100;
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // Keeps the window and queued AddEvent calls running during the wait.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // Closed only after the wait, so the worker does not lose its port during a pass.
            IOAPI.uart_Close(node.portIndex);
            // Reset after closing, so a later StopPolling does nothing.
            pollIndex = -1;
            mnuPolling.Checked = false;
            sbar.Text = "Polling stopped";
        }

        /// <summary>
        /// The folder of the slot configuration files, kept in the registry as iniComment keeps it.
        /// </summary>
        private void mnuConfigFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FolderDialog fd = new FolderDialog();
                fd.SelectedPath = Document.autoConfigPath;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    string path = fd.SelectedPath;
                    // The trailing backslash lets file names be appended directly.
                    Document.autoConfigPath = path.EndsWith("\\") ? path : path + "\\";
                    // Writing under LocalMachine can fail without administrator rights; the catch
                    // reports it.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Apps\Dcon_Utility");
                    key.SetValue("AutoConfig", Document.autoConfigPath);
                    key.Close();
                    sbar.Text = "Configuration folder: " + Document.autoConfigPath;
                }
                fd.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Configuration Folder");
            }
        }

        /// <summary>
        /// Applies S&lt;slot&gt;_&lt;ID&gt;.INI of the configuration folder to the selected backplane slot
        /// module and lists the status of each command.
        /// </summary>
        private void mnuSlotConfig_Click(object sender, EventArgs e)
        {
            CIO io = SelectedIO();
            if (io == null || io.usePort != backplanePort || io.slotLocate < 0)
            {
                EventCenter.Raise("Select a module of the backplane", "Auto-Configure Slot");
                return;
            }
            StopPolling();
            string file = "S" + io.slotLocate.ToString() + "_" + io.module.ID + ".INI";
            short cmdCnt = 0;
            short[] cmdStatus = new short[0];
            try
            {
                short ret = OffLineIO.Config(io.usePort, io.module.ID, Document.autoConfigPath, file, (byte)io.slotLocate, ref cmdCnt, ref cmdStatus);
                // A code outside the table is shown as its number.
                AddEvent(file + " ==> " + (ret >= 0 && ret < slotStatusStr.Length ? slotStatusStr[ret] : ret.ToString()));
                // Bounded by both the count and the array, whichever is shorter.
                for (int i = 0; i < cmdCnt && i < cmdStatus.Length; i++)
                    AddEvent("  Command " + i.ToString() + ": " + cmdStatusStr[cmdStatus[i]]);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Auto-Configure " + file);
            }
        }

        private void mnuLanguageItem_Click(object sender, EventArgs e)
        {
            foreach (MenuItem mi in mnuLanguage.MenuItems)
                mi.Checked = (mi == sender);
            Utility.Language = ((MenuItem)sender).Text;
            Document.SaveSearchOption();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closed inside the search's DoEvents, the window would leave Application.Run waiting:
            // the search is stopped and the window closes when it has ended.
            if (searching)
            {
                Utility.StopSearch();
                // This close is cancelled and flagged, so btnSearch_Click calls Close again once
                // the search returns and searching is false.
                e.Cancel = closeAfterSearch = true;
                return;
            }
            StopPolling();
            // The same parsing as SelectedPort, applied to every listed port.
            foreach (object s in cboPort.Items)
                IOAPI.uart_Close(Convert.ToInt16(((string)s).Replace("[Backplane]", "").Substring(3)));
            // A new delegate with the same target and method removes the one added in the
            // constructor. EventCenter's events are static, so without this they would keep
            // calling into a closed window.
            EventCenter.FindIOEvent -= new EventCenter.IOFoundEventHandler(OnFindIO);
            EventCenter.SearchingEvent -= new EventCenter.SearchingProgressHandler(OnSearching);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
        }
    }
}
