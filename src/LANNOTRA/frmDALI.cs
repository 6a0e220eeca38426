using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The DALI gateway's window: searches the lamps on the DALI bus, allocates and changes their
    /// short addresses, lists them with their groups and levels, sets a lamp's or a group's level
    /// and a lamp's groups, all through DALIProtocol. A search or allocation is waited for in
    /// RunMonitor (waitOpt); offline there is no bus and the commands send nothing.
    /// </summary>
    public class frmDALI : System.Windows.Forms.Form
    {
        private CIO gIO;
        private bool OfflineFlag = false, activated = false, runFlag = false;
        public string assemName = string.Empty, assemVer = string.Empty;

        /// <summary>
        /// Indexed by short address 0-63. ReadLamps sets each entry's address to its index.
        /// </summary>
        private DALIStruct[] lamp = new DALIStruct[64];
        /// <summary>
        /// Last read level per short address. Only present lamps are read, so entries of absent
        /// lamps keep older values.
        /// </summary>
        private byte[] level = new byte[64];
        private DALI_WAIT_OPT waitOpt = 0;          // 0 = nothing to wait for

        private TabControl tabDALI;
        private TabPage tbLamp, tbEvent, tbAbout;
        private ListView lvLamp;
        private Button btnSearch, btnAllocate, btnChange, btnGroup, btnLevel, btnExit, btnSaveEvent, btnClear;
        private CheckBox ckAllLamps, ckLogOption;
        private TextBox txtNewAddr, txtLevel;
        private ComboBox cboGroup, cboTarget;
        private Label lbWait, lbNewAddr, lbGroup, lbTarget, lbLevel;
        private ListBox lstEvent, lstAbout;
        private StatusBar statusBar;

        public frmDALI(CIO io, bool ifOffline)
        {
            gIO = io; OfflineFlag = ifOffline;
            System.Reflection.AssemblyName aN = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = aN.Name; assemVer = aN.Version.ToString();
            // These static events hold this form until Closing removes both handlers again.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            InitializeComponent();
            // Group g is bit g of a lamp's 16-bit group mask.
            for (int g = 0; g < 16; g++)
            {
                cboGroup.Items.Add("Group " + g);
                cboTarget.Items.Add("Group " + g);
            }
            // Inserted after the groups so the indices are 0 for the selected lamp, 1-16 for
            // groups 0-15 and 17 for all lamps. btnLevel_Click relies on this order.
            cboTarget.Items.Insert(0, "Selected lamp");
            cboTarget.Items.Add("All lamps");
            cboGroup.SelectedIndex = 0;
            cboTarget.SelectedIndex = 0;
            // Without debug the Event Log tab is removed, though OnConfigEvent still fills its
            // list.
            if (gIO.ifDebug == 0)
                tabDALI.TabPages.Remove(tbEvent);
        }

        #region ---------------- Load, Activated, Closing ----------------
        private void frmDALI_Load(object sender, EventArgs e)
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            if (gIO.isOffline || OfflineFlag)
                this.Text = ID + " [Offline Configuration]";
            else
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Utility.ToFirmware(gIO.module.Firmware)) + "]";
            ShowWait();
            try
            {
                Document.SaveUILanguage(ID, Controls);
                Document.ApplyUILanguage(ID, Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UILanguage");
            }
            EventCenter.ActivatedEvent(ID);
        }

        private void frmDALI_Activated(object sender, EventArgs e)
        {
            // The monitor loop runs inside the first Activated event until runFlag is cleared.
            if (!activated)
            {
                // Set before RunMonitor runs, because its DoEvents raises Activated again and this
                // flag keeps a second loop from starting.
                activated = true;
                runFlag = true;
                try
                {
                    // Does not return until runFlag is cleared. Button clicks and other events run
                    // inside it through DoEvents.
                    RunMonitor();
                }
                catch (Exception exc)
                {
                    runFlag = false;
                    EventCenter.Raise(exc.Message, "Run Monitor Error");
                }
            }
        }

        private void frmDALI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // The loop ends on its next pass. Clearing activated also stops OnConfigEvent and
            // OnExceptionMessage from touching the form.
            runFlag = false;
            activated = false;
        }
        #endregion

        #region ---------------- Run Monitor ----------------
        private void RunMonitor()
        {
            while (runFlag)
            {
                try
                {
                    // A search, an allocation or an address change has finished when the
                    // gateway's search status reads 0; the lamps are then read again.
                    if (waitOpt == DALI_WAIT_OPT.wait_Searching || waitOpt == DALI_WAIT_OPT.wait_Allocating
                        || waitOpt == DALI_WAIT_OPT.wait_Changing)
                    {
                        CmdDebug cmd = new CmdDebug("GetSearchStatus");
                        // A status left unwritten reads as not finished.
                        short status = 1;
                        short ret = DALIProtocol.GetSearchStatus(gIO, ref cmd, ref status);
                        if (ret != (short)IOSTATUS.IO_OK)
                        {
                            // A failed poll drops the wait rather than polling again.
                            waitOpt = 0;
                            ShowWait();
                            statusBar.Text = "GetSearchStatus failed: " + ret.ToString();
                        }
                        else if (status == 0)
                            ReadLamps();
                    }
                    // Waits 50 ms between polls. DoEvents keeps the window responding while the
                    // loop runs.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                catch (Exception e)
                {
                    // Any exception ends the loop for the rest of the window's life, since
                    // activated stays set and Activated never restarts it.
                    MessageBox.Show(e.Message, "Exception happened at RunMonitor");
                    runFlag = false;
                }
            }
        }

        private void ShowWait()
        {
            switch (waitOpt)
            {
                case DALI_WAIT_OPT.wait_Response: lbWait.Text = "Waiting for the gateway"; break;
                case DALI_WAIT_OPT.wait_LampResponse: lbWait.Text = "Waiting for the lamps"; break;
                case DALI_WAIT_OPT.wait_Searching: lbWait.Text = "Searching the DALI bus"; break;
                case DALI_WAIT_OPT.wait_Changing: lbWait.Text = "Changing the short address"; break;
                case DALI_WAIT_OPT.wait_Allocating: lbWait.Text = "Allocating short addresses"; break;
                default: lbWait.Text = "Ready"; break;
            }
            lbWait.Refresh();
        }

        /// <summary>
        /// Reads the presence map, then each present lamp's groups and level, and lists them.
        /// </summary>
        private void ReadLamps()
        {
            ulong map = 0;
            waitOpt = DALI_WAIT_OPT.wait_Response;
            ShowWait();
            CmdDebug cmd = new CmdDebug("GetPresence");
            short ret = DALIProtocol.GetPresence(gIO, ref cmd, ref map);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                waitOpt = DALI_WAIT_OPT.wait_LampResponse;
                ShowWait();
                for (int i = 0; i < 64; i++)
                {
                    lamp[i].address = (short)i;
                    // Bit i of the map is the lamp at short address i: map 0x5 gives lamps 0 and
                    // 2.
                    lamp[i].addrAllocated = ((map >> i) & 1) == 1;
                    // Cleared first so a failed GetGroup lists no groups rather than stale ones.
                    lamp[i].group = 0;
                    if (!lamp[i].addrAllocated)
                        continue;
                    ushort groups = 0;
                    cmd = new CmdDebug("GetGroup_" + i.ToString());
                    if (DALIProtocol.GetGroup(gIO, ref cmd, (byte)i, ref groups) == (short)IOSTATUS.IO_OK)
                        lamp[i].group = (short)groups;
                    cmd = new CmdDebug("GetLevel_" + i.ToString());
                    DALIProtocol.GetLevel(gIO, ref cmd, (byte)i, ref level[i]);
                }
                ListLamps();
            }
            else
                statusBar.Text = "GetPresence failed: " + ret.ToString();
            // Clearing waitOpt here also ends any search, allocation or change wait that
            // RunMonitor is polling for.
            waitOpt = 0;
            ShowWait();
        }

        private void ListLamps()
        {
            // Taken before Clear so the same short address is selected again after the refresh.
            int selected = SelectedLamp();
            lvLamp.BeginUpdate();
            lvLamp.Items.Clear();
            foreach (DALIStruct l in lamp)
            {
                if (!l.addrAllocated)
                    continue;
                string groups = string.Empty;
                for (int g = 0; g < 16; g++)
                    if (((ushort)l.group & (1 << g)) != 0)
                        groups += (groups.Length > 0 ? "," : "") + g.ToString();
                ListViewItem item = new ListViewItem(new string[] { l.address.ToString(), groups, level[l.address].ToString() });
                item.Tag = l.address;
                item.Selected = l.address == selected;
                lvLamp.Items.Add(item);
            }
            lvLamp.EndUpdate();
            statusBar.Text = lvLamp.Items.Count.ToString() + " lamps with a short address";
        }

        /// <summary>The short address of the lamp selected in the list, -1 for none.</summary>
        private int SelectedLamp()
        {
            if (lvLamp.SelectedItems.Count == 0)
                return -1;
            // Tag holds a boxed short, so the unbox must be to short. Any other type in Tag would
            // throw InvalidCastException.
            return (short)lvLamp.SelectedItems[0].Tag;
        }

        private bool Started(short ret, string what, DALI_WAIT_OPT wait)
        {
            // On failure waitOpt is left unchanged.
            if (ret != (short)IOSTATUS.IO_OK)
            {
                statusBar.Text = what + " failed: " + ret.ToString();
                return false;
            }
            waitOpt = wait;
            ShowWait();
            return true;
        }
        #endregion

        #region ---------------- Buttons ----------------
        private void btnSearch_Click(object sender, EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("StartSearch");
            Started(DALIProtocol.StartSearch(gIO, ref cmd), "Search", DALI_WAIT_OPT.wait_Searching);
        }

        private void btnAllocate_Click(object sender, EventArgs e)
        {
            // All lamps are given new addresses from 0, or only the lamps that have none.
            CmdDebug cmd = new CmdDebug("AllocateAddress");
            short ret = DALIProtocol.AllocateAddress(gIO, ref cmd, 0, (byte)(ckAllLamps.Checked ? 0x00 : 0xFF));
            Started(ret, "Allocate", DALI_WAIT_OPT.wait_Allocating);
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            int old = SelectedLamp();
            byte addr;
            // byte.TryParse rejects negatives and values over 255, and 64-255 are refused here
            // too.
            if (old < 0 || !byte.TryParse(txtNewAddr.Text, out addr) || addr > 63)
            {
                statusBar.Text = "Select a lamp and give a new short address 0-63";
                return;
            }
            CmdDebug cmd = new CmdDebug("AllocateAddress");
            // The selected lamp is sent as old * 2 + 1, so address 5 goes as 11.
            short ret = DALIProtocol.AllocateAddress(gIO, ref cmd, addr, (byte)(old * 2 + 1));
            Started(ret, "Change address", DALI_WAIT_OPT.wait_Changing);
        }

        private void btnGroup_Click(object sender, EventArgs e)
        {
            // Adds the selected lamp to the chosen group, or takes it out when it is a member.
            int addr = SelectedLamp();
            if (addr < 0)
            {
                statusBar.Text = "Select a lamp";
                return;
            }
            // With mask 0x0005, choosing group 2 gives 0x0001 and choosing group 1 gives 0x0007.
            ushort groups = (ushort)((ushort)lamp[addr].group ^ (1 << cboGroup.SelectedIndex));
            waitOpt = DALI_WAIT_OPT.wait_Response;
            ShowWait();
            CmdDebug cmd = new CmdDebug("SetGroup");
            short ret = DALIProtocol.SetGroup(gIO, ref cmd, (byte)addr, groups);
            if (ret == (short)IOSTATUS.IO_OK)
                ReadLamps();
            else
                statusBar.Text = "SetGroup failed: " + ret.ToString();
            waitOpt = 0;
            ShowWait();
        }

        private void btnLevel_Click(object sender, EventArgs e)
        {
            // Target: the selected lamp (its short address), group g (0x40+g) or all lamps (0xFF).
            int target;
            // Index 3 is group 2, sent as 0x42.
            if (cboTarget.SelectedIndex == 0)
                target = SelectedLamp();
            else if (cboTarget.SelectedIndex <= 16)
                target = 0x40 + cboTarget.SelectedIndex - 1;
            else
                target = 0xFF;
            byte lvl;
            // target is -1 when the selected-lamp entry is chosen with no lamp selected. Level 255
            // is refused.
            if (target < 0 || !byte.TryParse(txtLevel.Text, out lvl) || lvl > 254)
            {
                statusBar.Text = "Select a lamp and give a level 0-254";
                return;
            }
            waitOpt = DALI_WAIT_OPT.wait_Response;
            ShowWait();
            CmdDebug cmd = new CmdDebug("SetLevel");
            short ret = DALIProtocol.SetLevel(gIO, ref cmd, (byte)target, lvl);
            if (ret == (short)IOSTATUS.IO_OK)
                ReadLamps();        // shows the level each lamp now holds
            else
                statusBar.Text = "SetLevel failed: " + ret.ToString();
            waitOpt = 0;
            ShowWait();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Cleared before Close so the monitor loop ends; Closing clears it as well.
            runFlag = false;
            Close();
        }

        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstEvent.Items.Count; i++)
                Document.TLog(ID, lstEvent.Items[i].ToString());
            statusBar.Text = "Save Event Log OK";
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }
        #endregion

        #region ---------------- Events ----------------
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (!activated)
                return;
            // Errors are always logged, other events only with Log All Commands checked. The
            // status bar shows every event.
            if (grade == (int)EventGrade.Err || ckLogOption.Checked)
                lstEvent.Items.Add(title + "==>" + message);
            statusBar.Text = title + "==>" + message;
            Application.DoEvents();
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
                MessageBox.Show(exceptionSource, msg);
        }

        public string ID
        {
            get { return gIO.module.ID; }
        }
        #endregion

        private void InitializeComponent()
        {
            tabDALI = new TabControl();
            tbLamp = new TabPage();
            tbEvent = new TabPage();
            tbAbout = new TabPage();
            lvLamp = new ListView();
            btnSearch = new Button();
            btnAllocate = new Button();
            ckAllLamps = new CheckBox();
            lbNewAddr = new Label();
            txtNewAddr = new TextBox();
            btnChange = new Button();
            lbGroup = new Label();
            cboGroup = new ComboBox();
            btnGroup = new Button();
            lbTarget = new Label();
            cboTarget = new ComboBox();
            lbLevel = new Label();
            txtLevel = new TextBox();
            btnLevel = new Button();
            lbWait = new Label();
            ckLogOption = new CheckBox();
            lstEvent = new ListBox();
            btnSaveEvent = new Button();
            btnClear = new Button();
            lstAbout = new ListBox();
            statusBar = new StatusBar();
            btnExit = new Button();
            tabDALI.SuspendLayout();
            SuspendLayout();

            tabDALI.Controls.Add(tbLamp);
            tabDALI.Controls.Add(tbEvent);
            tabDALI.Controls.Add(tbAbout);
            tabDALI.Location = new Point(3, 3);
            tabDALI.Name = "tabDALI";
            tabDALI.Size = new Size(651, 316);

            tbLamp.Name = "tbLamp";
            tbLamp.Text = "DALI";
            tbLamp.Controls.AddRange(new Control[] { lvLamp, btnSearch, btnAllocate, ckAllLamps, lbNewAddr, txtNewAddr,
                btnChange, lbGroup, cboGroup, btnGroup, lbTarget, cboTarget, lbLevel, txtLevel, btnLevel, lbWait });
            lvLamp.Name = "lvLamp";
            lvLamp.View = View.Details;
            lvLamp.FullRowSelect = true;
            lvLamp.HideSelection = false;
            lvLamp.MultiSelect = false;
            lvLamp.Location = new Point(6, 6);
            lvLamp.Size = new Size(300, 276);
            lvLamp.Columns.Add("Address", 70);
            lvLamp.Columns.Add("Groups", 140);
            lvLamp.Columns.Add("Level", 70);

            btnSearch.Name = "btnSearch";
            btnSearch.Text = "Search";
            btnSearch.Location = new Point(320, 6);
            btnSearch.Size = new Size(100, 24);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnAllocate.Name = "btnAllocate";
            btnAllocate.Text = "Allocate";
            btnAllocate.Location = new Point(320, 40);
            btnAllocate.Size = new Size(100, 24);
            btnAllocate.Click += new EventHandler(btnAllocate_Click);
            ckAllLamps.Name = "ckAllLamps";
            ckAllLamps.Text = "Re-address all lamps";
            ckAllLamps.Location = new Point(430, 42);
            ckAllLamps.Size = new Size(200, 20);

            lbNewAddr.Name = "lbNewAddr";
            lbNewAddr.Text = "New address";
            lbNewAddr.Location = new Point(320, 82);
            lbNewAddr.Size = new Size(100, 20);
            txtNewAddr.Name = "txtNewAddr";
            txtNewAddr.Location = new Point(430, 80);
            txtNewAddr.Size = new Size(60, 22);
            btnChange.Name = "btnChange";
            btnChange.Text = "Change";
            btnChange.Location = new Point(500, 79);
            btnChange.Size = new Size(100, 24);
            btnChange.Click += new EventHandler(btnChange_Click);

            lbGroup.Name = "lbGroup";
            lbGroup.Text = "Group";
            lbGroup.Location = new Point(320, 122);
            lbGroup.Size = new Size(100, 20);
            cboGroup.Name = "cboGroup";
            cboGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup.Location = new Point(430, 120);
            cboGroup.Size = new Size(120, 22);
            btnGroup.Name = "btnGroup";
            btnGroup.Text = "Join / Leave";
            btnGroup.Location = new Point(320, 150);
            btnGroup.Size = new Size(100, 24);
            btnGroup.Click += new EventHandler(btnGroup_Click);

            lbTarget.Name = "lbTarget";
            lbTarget.Text = "Level of";
            lbTarget.Location = new Point(320, 192);
            lbTarget.Size = new Size(100, 20);
            cboTarget.Name = "cboTarget";
            cboTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTarget.Location = new Point(430, 190);
            cboTarget.Size = new Size(120, 22);
            lbLevel.Name = "lbLevel";
            lbLevel.Text = "Level (0-254)";
            lbLevel.Location = new Point(320, 222);
            lbLevel.Size = new Size(100, 20);
            txtLevel.Name = "txtLevel";
            txtLevel.Location = new Point(430, 220);
            txtLevel.Size = new Size(60, 22);
            btnLevel.Name = "btnLevel";
            btnLevel.Text = "Set Level";
            btnLevel.Location = new Point(500, 219);
            btnLevel.Size = new Size(100, 24);
            btnLevel.Click += new EventHandler(btnLevel_Click);
            lbWait.Name = "lbWait";
            lbWait.Location = new Point(320, 260);
            lbWait.Size = new Size(300, 20);

            tbEvent.Name = "tbEvent";
            tbEvent.Text = "Event Log";
            tbEvent.Controls.AddRange(new Control[] { lstEvent, btnSaveEvent, ckLogOption, btnClear });
            lstEvent.Name = "lstEvent";
            lstEvent.Location = new Point(3, 3);
            lstEvent.Size = new Size(580, 242);
            btnSaveEvent.Name = "btnSaveEvent";
            btnSaveEvent.Text = "Save to path\\log_report\\";
            btnSaveEvent.Location = new Point(3, 251);
            btnSaveEvent.Size = new Size(177, 23);
            btnSaveEvent.Click += new EventHandler(btnSaveEvent_Click);
            ckLogOption.Name = "ckLogOption";
            ckLogOption.Text = "Log All Commands";
            ckLogOption.Location = new Point(234, 251);
            ckLogOption.Size = new Size(147, 15);
            btnClear.Name = "btnClear";
            btnClear.Text = "Clear";
            btnClear.Location = new Point(413, 251);
            btnClear.Size = new Size(102, 23);
            btnClear.Click += new EventHandler(btnClear_Click);

            tbAbout.Name = "tbAbout";
            tbAbout.Text = "About";
            tbAbout.Controls.Add(lstAbout);
            lstAbout.Name = "lstAbout";
            lstAbout.Location = new Point(15, 11);
            lstAbout.Size = new Size(615, 242);

            statusBar.Name = "statusBar";
            btnExit.Name = "btnExit";
            btnExit.Text = "Exit";
            btnExit.Location = new Point(7, 325);
            btnExit.Size = new Size(74, 24);
            btnExit.Click += new EventHandler(btnExit_Click);

            ClientSize = new Size(661, 376);
            Controls.Add(statusBar);
            Controls.Add(tabDALI);
            Controls.Add(btnExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDALI";
            Text = "frmDALI";
            Load += new EventHandler(frmDALI_Load);
            Activated += new EventHandler(frmDALI_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(frmDALI_Closing);
            tabDALI.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
