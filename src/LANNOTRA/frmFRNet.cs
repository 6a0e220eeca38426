using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The I-8172W FRnet card in a slot of the controller: the DI and DO of the FRnet nodes on its
    /// two ports, 8 DI and 8 DO groups of 16 channels a port, read and written through the platform
    /// library (Platform.FRnet*). The list shows every group's DI and DO word of the chosen port;
    /// the boxes show the chosen group's channels, and a click on a DO box writes its group.
    /// </summary>
    public class frmFRNet : System.Windows.Forms.Form
    {
        private CIO gIO;
        private bool activated = false, runFlag = false;
        public string assemName = string.Empty, assemVer = string.Empty;

        private CheckBox[] ckDI = new CheckBox[16], ckDO = new CheckBox[16];

        private TabControl tabFRNet;
        private TabPage tbFRNet, tbEvent, tbAbout;
        private ComboBox cboPort, cboGroup;
        private Label lbPort, lbGroup, lbDI, lbDO;
        private ListView lvGroup;
        private CheckBox ckLogOption;
        private ListBox lstEvent, lstAbout;
        private Button btnSaveEvent, btnClear, btnExit;
        private StatusBar statusBar;

        public frmFRNet(CIO io)
        {
            gIO = io;
            System.Reflection.AssemblyName aN = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = aN.Name; assemVer = aN.Version.ToString();
            // These static events hold delegates to this form; Closing removes them so that a
            // closed form is no longer called.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            InitializeComponent();
            for (int g = 0; g < 8; g++)
            {
                cboGroup.Items.Add("Group " + g);
                // Row g is group g. RunMonitor writes lvGroup.Items[g], with subitem 1 holding the
                // DI word and subitem 2 the DO word.
                lvGroup.Items.Add(new ListViewItem(new string[] { g.ToString(), "", "" }));
            }
            cboPort.Items.AddRange(new object[] { "Port 0", "Port 1" });
            // Both combos get an index before the first Activated, so the monitor starts on port 0
            // and group 0 instead of -1.
            cboPort.SelectedIndex = 0;
            cboGroup.SelectedIndex = 0;
            for (int i = 0; i < 16; i++)
            {
                ckDI[i] = NewBox("DI" + i, i, 150);
                ckDI[i].AutoCheck = false;      // inputs: shown only
                ckDO[i] = NewBox("DO" + i, i, 220);
                ckDO[i].Click += new EventHandler(DOButtonHandler);
                tbFRNet.Controls.Add(ckDI[i]);
                tbFRNet.Controls.Add(ckDO[i]);
            }
            // The Event Log tab is kept only when ifDebug is nonzero.
            if (gIO.ifDebug == 0)
                tabFRNet.TabPages.Remove(tbEvent);
        }

        private static CheckBox NewBox(string name, int ch, int y)
        {
            // Eight boxes a row, channel 8-15 on the second row.
            CheckBox ck = new CheckBox();
            ck.Name = name;
            ck.Text = ch.ToString();
            ck.Tag = ch;
            // Example: channel 11 of DI lies at x = 290 + 3*44 = 422 and y = 150 + 26 = 176.
            ck.Location = new Point(290 + (ch % 8) * 44, y + (ch / 8) * 26);
            ck.Size = new Size(42, 22);
            return ck;
        }

        #region ---------------- Load, Activated, Closing ----------------
        private void frmFRNet_Load(object sender, EventArgs e)
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.Text = ID + "====Slot[" + gIO.slotLocate + "]";
            tabFRNet.SelectedIndex = 0;
            try
            {
                // A failure here is only reported through EventCenter, and the form still loads.
                Document.SaveUILanguage(ID, Controls);
                Document.ApplyUILanguage(ID, Controls);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UILanguage");
            }
            EventCenter.ActivatedEvent(ID);
        }

        private void frmFRNet_Activated(object sender, EventArgs e)
        {
            // The monitor loop runs inside the first Activated event until runFlag is cleared.
            if (!activated)
            {
                // This is set before the loop starts because the loop's DoEvents can raise
                // Activated again, and the flag keeps a second loop from nesting inside the first.
                activated = true;
                runFlag = true;
                try
                {
                    RunMonitor();
                }
                catch (Exception exc)
                {
                    runFlag = false;
                    EventCenter.Raise(exc.Message, "Run Monitor Error");
                }
            }
        }

        private void frmFRNet_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Closing is raised from inside the loop's DoEvents. Clearing runFlag ends the loop at
            // its next check, and clearing activated makes both event handlers ignore later
            // events.
            runFlag = false;
            activated = false;
        }
        #endregion

        #region ---------------- Run Monitor ----------------
        private void RunMonitor()
        {
            short slot = gIO.slotLocate;
            while (runFlag)
            {
                try
                {
                    // The port is read on each pass, so a new port takes effect on the next pass.
                    short port = (short)cboPort.SelectedIndex;
                    for (short g = 0; g < 8; g++)
                    {
                        ushort di = Platform.FRnetDI(slot, port, g);
                        ushort dout = Platform.FRnetReadDO(slot, port, g);
                        // The word is shown as four hex digits, so a DI word of 261 shows as 0105.
                        SetText(lvGroup.Items[g].SubItems[1], di.ToString("X4"));
                        SetText(lvGroup.Items[g].SubItems[2], dout.ToString("X4"));
                        // Only the selected group drives the boxes; the other groups only fill the
                        // list.
                        if (g != cboGroup.SelectedIndex)
                            continue;
                        for (int i = 0; i < 16; i++)
                        {
                            // Bit i is channel i, so a word of 0x0005 checks channels 0 and 2.
                            ckDI[i].Checked = ((di >> i) & 1) == 1;
                            ckDO[i].Checked = ((dout >> i) & 1) == 1;
                        }
                    }
                    // The loop runs on the UI thread, so without DoEvents no click, combo change
                    // or close would be handled. One pass takes about 50 ms plus the read time.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                catch (Exception e)
                {
                    // Any exception ends the loop after one message box.
                    MessageBox.Show(e.Message, "Exception happened at RunMonitor");
                    runFlag = false;
                }
            }
        }

        private static void SetText(ListViewItem.ListViewSubItem item, string text)
        {
            // Only a changed text is set, so the list does not flicker.
            if (item.Text != text)
                item.Text = text;
        }
        #endregion

        #region ---------------- Buttons ----------------
        private void DOButtonHandler(object sender, EventArgs e)
        {
            // Click comes after the box has toggled: the group's DO word is built from its 16 boxes.
            ushort dout = 0;
            for (int i = 0; i < 16; i++)
                if (ckDO[i].Checked)
                    dout |= (ushort)(1 << i);
            // The whole 16-bit word of the selected port and group is written, so every other
            // channel takes the state the last poll showed. With boxes 0 and 3 checked, the word
            // is 0x0009.
            Platform.FRnetWriteDO(gIO.slotLocate, (short)cboPort.SelectedIndex, (short)cboGroup.SelectedIndex, dout);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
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
            // Errors are always listed, and other grades only when Log All Commands is checked.
            // The status bar shows every event.
            if (grade == (int)EventGrade.Err || ckLogOption.Checked)
                lstEvent.Items.Add(title + "==>" + message);
            statusBar.Text = title + "==>" + message;
            // This lets the status bar repaint while the monitor loop holds the UI thread.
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
            tabFRNet = new TabControl();
            tbFRNet = new TabPage();
            tbEvent = new TabPage();
            tbAbout = new TabPage();
            lbPort = new Label();
            cboPort = new ComboBox();
            lbGroup = new Label();
            cboGroup = new ComboBox();
            lbDI = new Label();
            lbDO = new Label();
            lvGroup = new ListView();
            ckLogOption = new CheckBox();
            lstEvent = new ListBox();
            btnSaveEvent = new Button();
            btnClear = new Button();
            lstAbout = new ListBox();
            statusBar = new StatusBar();
            btnExit = new Button();
            tabFRNet.SuspendLayout();
            SuspendLayout();

            tabFRNet.Controls.AddRange(new Control[] { tbFRNet, tbEvent, tbAbout });
            tabFRNet.Location = new Point(3, 3);
            tabFRNet.Name = "tabFRNet";
            tabFRNet.Size = new Size(651, 316);
            tbFRNet.Name = "tbFRNet";
            tbFRNet.Text = "FRnet";
            tbFRNet.Controls.AddRange(new Control[] { lbPort, cboPort, lbGroup, cboGroup, lbDI, lbDO, lvGroup });
            lbPort.Text = "Port";
            lbPort.Location = new Point(6, 10);
            lbPort.Size = new Size(50, 20);
            cboPort.Name = "cboPort";
            cboPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPort.Location = new Point(60, 8);
            cboPort.Size = new Size(100, 22);
            lvGroup.Name = "lvGroup";
            lvGroup.View = View.Details;
            lvGroup.Location = new Point(6, 40);
            lvGroup.Size = new Size(260, 240);
            lvGroup.Columns.Add("Group", 60);
            lvGroup.Columns.Add("DI", 90);
            lvGroup.Columns.Add("DO", 90);
            lbGroup.Text = "Group";
            lbGroup.Location = new Point(290, 10);
            lbGroup.Size = new Size(60, 20);
            cboGroup.Name = "cboGroup";
            cboGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroup.Location = new Point(360, 8);
            cboGroup.Size = new Size(100, 22);
            lbDI.Text = "DI";
            lbDI.Location = new Point(290, 128);
            lbDI.Size = new Size(60, 20);
            lbDO.Text = "DO";
            lbDO.Location = new Point(290, 198);
            lbDO.Size = new Size(60, 20);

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
            Controls.Add(tabFRNet);
            Controls.Add(btnExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFRNet";
            Text = "frmFRNet";
            Load += new EventHandler(frmFRNet_Load);
            Activated += new EventHandler(frmFRNet_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(frmFRNet_Closing);
            tabFRNet.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
