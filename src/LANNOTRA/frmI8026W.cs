using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The I-8026W multi-function card in a slot of the controller: its AI, AO, DI and DO, read and
    /// written through the platform library's slot I/O (Platform.i8K*); the channel counts come from
    /// module.ini. RunMonitor shows the inputs and the outputs read back.
    /// </summary>
    public class frmI8026W : System.Windows.Forms.Form
    {
        private CIO gIO;
        private bool activated = false, runFlag = false;
        public string assemName = string.Empty, assemVer = string.Empty;

        private TextBox[] txtAI, txtAO;
        private Label[] lbAO;
        private Button[] btnAO;
        private CheckBox[] ckDI, ckDO;

        private TabControl tab8026;
        private TabPage tbAI, tbAO, tbDIO, tbEvent, tbAbout;
        private CheckBox ckLogOption;
        private ListBox lstEvent, lstAbout;
        private Button btnSaveEvent, btnClear, btnExit;
        private StatusBar statusBar;

        public frmI8026W(CIO io)
        {
            gIO = io;
            System.Reflection.AssemblyName aN = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = aN.Name; assemVer = aN.Version.ToString();
            // These static events hold delegates to this form; Closing removes them so that a
            // closed form is no longer called.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            InitializeComponent();
            // This needs the tab pages made by InitializeComponent. The arrays are sized from the
            // module's channel counts, and a count of zero leaves that page without rows.
            InitChannels();
            if (gIO.ifDebug == 0)
                tab8026.TabPages.Remove(tbEvent);
        }

        /// <summary>One row per channel: AI value; AO value to write, Set, read-back; DI and DO boxes.</summary>
        private void InitChannels()
        {
            txtAI = new TextBox[gIO.module.aiCh];
            for (int i = 0; i < txtAI.Length; i++)
            {
                // Rows are 30 px apart, so channel 2 has its label at y = 80 and its text box at y
                // = 78.
                tbAI.Controls.Add(NewLabel("AI " + i, 20, 20 + i * 30));
                txtAI[i] = new TextBox();
                txtAI[i].Name = "txtAI" + i;
                txtAI[i].ReadOnly = true;
                txtAI[i].Location = new Point(100, 18 + i * 30);
                txtAI[i].Size = new Size(120, 22);
                tbAI.Controls.Add(txtAI[i]);
            }
            txtAO = new TextBox[gIO.module.aoCh];
            lbAO = new Label[gIO.module.aoCh];
            btnAO = new Button[gIO.module.aoCh];
            for (int i = 0; i < txtAO.Length; i++)
            {
                tbAO.Controls.Add(NewLabel("AO " + i, 20, 20 + i * 30));
                txtAO[i] = new TextBox();
                txtAO[i].Name = "txtAO" + i;
                txtAO[i].Location = new Point(100, 18 + i * 30);
                txtAO[i].Size = new Size(100, 22);
                btnAO[i] = new Button();
                btnAO[i].Name = "btnAO" + i;
                btnAO[i].Text = "Set";
                // btnAO_Click reads the channel back from Tag as an int and uses it as the index
                // into txtAO.
                btnAO[i].Tag = i;
                btnAO[i].Location = new Point(210, 17 + i * 30);
                btnAO[i].Size = new Size(60, 24);
                btnAO[i].Click += new EventHandler(btnAO_Click);
                // This label shows the read-back value filled in by RunMonitor; the text box
                // beside it only holds what will be written.
                lbAO[i] = NewLabel("", 290, 20 + i * 30);
                lbAO[i].Name = "lbAO" + i;
                tbAO.Controls.AddRange(new Control[] { txtAO[i], btnAO[i], lbAO[i] });
            }
            ckDI = new CheckBox[gIO.module.diCh];
            tbDIO.Controls.Add(NewLabel("DI", 20, 20));
            for (int i = 0; i < ckDI.Length; i++)
            {
                // Boxes are 60 px apart, so DI 3 sits at x = 100 + 3*60 = 280.
                ckDI[i] = NewBox("DI" + i, i, 100 + i * 60, 18);
                ckDI[i].AutoCheck = false;      // inputs: shown only
                tbDIO.Controls.Add(ckDI[i]);
            }
            ckDO = new CheckBox[gIO.module.doCh];
            tbDIO.Controls.Add(NewLabel("DO", 20, 60));
            for (int i = 0; i < ckDO.Length; i++)
            {
                ckDO[i] = NewBox("DO" + i, i, 100 + i * 60, 58);
                ckDO[i].Click += new EventHandler(DOButtonHandler);
                tbDIO.Controls.Add(ckDO[i]);
            }
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label lb = new Label();
            lb.Text = text;
            lb.Location = new Point(x, y);
            lb.Size = new Size(70, 20);
            return lb;
        }

        private static CheckBox NewBox(string name, int ch, int x, int y)
        {
            CheckBox ck = new CheckBox();
            ck.Name = name;
            ck.Text = ch.ToString();
            ck.Tag = ch;
            ck.Location = new Point(x, y);
            ck.Size = new Size(50, 22);
            return ck;
        }

        #region ---------------- Load, Activated, Closing ----------------
        private void frmI8026W_Load(object sender, EventArgs e)
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.Text = ID + "====Slot[" + gIO.slotLocate + "]";
            tab8026.SelectedIndex = 0;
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

        private void frmI8026W_Activated(object sender, EventArgs e)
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

        private void frmI8026W_Closing(object sender, System.ComponentModel.CancelEventArgs e)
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
                    for (short i = 0; i < txtAI.Length; i++)
                        txtAI[i].Text = Platform.i8KAI(slot, i).ToString("0.0000");
                    // The AO is read back from the card on each pass, so the label shows what the
                    // card holds rather than what was typed.
                    for (short i = 0; i < lbAO.Length; i++)
                        lbAO[i].Text = Platform.i8KReadAO(slot, i).ToString("0.0000");
                    // All DI come in one word where bit i is channel i, so a word of 6 checks DI1
                    // and DI2.
                    uint di = Platform.i8KDI(slot, gIO.module.diCh);
                    for (int i = 0; i < ckDI.Length; i++)
                        ckDI[i].Checked = ((di >> i) & 1) == 1;
                    // The DO word is read back on each pass, so the boxes follow the card's state
                    // and not only the last click.
                    uint dout = Platform.i8KReadDO(slot);
                    for (int i = 0; i < ckDO.Length; i++)
                        ckDO[i].Checked = ((dout >> i) & 1) == 1;
                    // The loop runs on the UI thread, so without DoEvents no click, Set or close
                    // would be handled.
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
        #endregion

        #region ---------------- Buttons ----------------
        private void DOButtonHandler(object sender, EventArgs e)
        {
            // Click comes after the box has toggled: the DO word is built from all the boxes.
            uint dout = 0;
            for (int i = 0; i < ckDO.Length; i++)
                if (ckDO[i].Checked)
                    dout |= 1u << i;
            // All doCh channels are written at once, so an unchecked box clears its channel. With
            // DO0 and DO2 checked, the word is 5.
            Platform.i8KWriteDO(gIO.slotLocate, gIO.module.doCh, dout);
        }

        private void btnAO_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            float val;
            // The text is parsed in the current culture. On failure nothing is written and the
            // status bar says so.
            if (!float.TryParse(txtAO[ch].Text, out val))
            {
                statusBar.Text = "AO " + ch + ": not a number";
                return;
            }
            Platform.i8KWriteAO(gIO.slotLocate, (short)ch, val);
            statusBar.Text = "AO " + ch + " = " + val.ToString();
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
            tab8026 = new TabControl();
            tbAI = new TabPage();
            tbAO = new TabPage();
            tbDIO = new TabPage();
            tbEvent = new TabPage();
            tbAbout = new TabPage();
            ckLogOption = new CheckBox();
            lstEvent = new ListBox();
            btnSaveEvent = new Button();
            btnClear = new Button();
            lstAbout = new ListBox();
            statusBar = new StatusBar();
            btnExit = new Button();
            tab8026.SuspendLayout();
            SuspendLayout();

            tab8026.Controls.AddRange(new Control[] { tbAI, tbAO, tbDIO, tbEvent, tbAbout });
            tab8026.Location = new Point(3, 3);
            tab8026.Name = "tab8026";
            tab8026.Size = new Size(651, 316);
            tbAI.Name = "tbAI";
            tbAI.Text = "AI";
            tbAO.Name = "tbAO";
            tbAO.Text = "AO";
            tbDIO.Name = "tbDIO";
            tbDIO.Text = "DI/DO";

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
            Controls.Add(tab8026);
            Controls.Add(btnExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmI8026W";
            Text = "frmI8026W";
            Load += new EventHandler(frmI8026W_Load);
            Activated += new EventHandler(frmI8026W_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(frmI8026W_Closing);
            tab8026.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
