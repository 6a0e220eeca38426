/*
 * Drives the data logger window (frm_Logger) through its own controls against the simulated bus,
 * then checks its result list view, the CSV reports it writes and the command and file-setting
 * files it saves and loads. Each test builds commands with Add, and Run starts logging with a UI
 * timer that clicks Stop after a delay. A dialog the next click will open is answered by a timer
 * armed beforehand with AnswerFileDialog, because that click blocks until the dialog closes. Every
 * window made by Open is released by Done in a finally block, which also clears the static
 * 'activated' flag. Tests that change Utility.sOption or Setting.ini save both first and put them
 * back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The data logger (job 9) on the simulated bus: the 7060 at address 01, 9600 baud.
    /// </summary>
    [Collection("Sim")]
    public class LoggerTests
    {
        /// <summary>
        /// Folder of the assembly that holds frm_Logger; the report, cmd_config, Setting.ini and
        /// Logger.dll paths are all built under it.
        /// </summary>
        private static readonly string dir = Path.GetDirectoryName(typeof(frm_Logger).Assembly.Location);

        /// <summary>
        /// Clicks a button that sits directly on one of the data logger's tab pages; the cast on
        /// the next line fails for a button nested deeper.
        /// </summary>
        private static void Click(Form f, string button)
        {
            Button b = Find<Button>(f, button);
            // The button's page is selected first because PerformClick does nothing for a button
            // that cannot be selected, as one on a hidden tab page is.
            Find<TabControl>(f, "tbDataLogger").SelectedTab = (TabPage)b.Parent;
            // Lets the page switch take effect before the click, and the second DoEvents lets
            // messages the click's handler posted run before the caller reads the form.
            Application.DoEvents();
            b.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Fills the Edit page for a command to COM1 at 9600, N81, no checksum, timeout 100 ms, and
        /// adds it. Span index 12 is "send only one time" per pass.
        /// </summary>
        private static void Add(Form f, string cmd, int cmpMode, string compared, int spanIndex)
        {
            ComboBox port = Find<ComboBox>(f, "cboComport");
            // IndexOf gives -1 when COM1 is not listed, which clears the selection rather than
            // throwing.
            port.SelectedIndex = port.Items.IndexOf("COM1");
            Find<ComboBox>(f, "cboBaudrate").SelectedIndex = 4;
            Find<ComboBox>(f, "cboChecksum").SelectedIndex = 0;
            Find<ComboBox>(f, "cboFormat").SelectedIndex = 0;
            Find<ComboBox>(f, "cboTimeout").SelectedIndex = 0;
            // The interval comes from the caller; index 12 sends once per pass, so a short Run
            // gives each command a small, equal count.
            Find<ComboBox>(f, "cboSpan").SelectedIndex = spanIndex;
            Find<ComboBox>(f, "cboCmpMode").SelectedIndex = cmpMode;
            Find<TextBox>(f, "txtSendCmd").Text = cmd;
            Find<TextBox>(f, "txtCmpResponse").Text = compared;
            Click(f, "btnAdd");
        }

        /// <summary>
        /// Start, and Stop pressed after ms; returns once the logging loop has ended.
        /// </summary>
        private static void Run(Form f, int ms)
        {
            // A Windows Forms timer ticks on the UI thread, so Stop can only be clicked while the
            // Start click's handler keeps pumping messages during logging.
            Timer stop = new Timer();
            stop.Interval = ms;
            // Stops itself first so Stop is clicked once, even if the loop pumps messages again
            // before the click returns.
            stop.Tick += (s, e) => { stop.Stop(); Click(f, "btnStop"); };
            stop.Start();
            Click(f, "btnStart");
            // Reached only after the Start click has returned, so the timer has already fired.
            stop.Dispose();
        }

        /// <summary>
        /// Reads one cell of the result list; rows follow command order, and the tests use column 1
        /// for the command, 2 for the last reply, 5 for the compare result, 6 for sends, 7 for
        /// failed compares and 8 for timeouts.
        /// </summary>
        private static string Cell(Form f, int row, int col)
        {
            return Find<ListView>(f, "LV").Items[row].SubItems[col].Text;
        }

        /// <summary>
        /// Month, day and hour without zero padding: 5 March at 09:xx gives "3_5_9.csv". It is
        /// computed at call time, so it names only a report written within the same hour.
        /// </summary>
        private static string Stamp()
        {
            DateTime now = DateTime.Now;
            return now.Month + "_" + now.Day + "_" + now.Hour + ".csv";
        }

        /// <summary>
        /// Pre-order walk of every descendant control, each parent yielded before its children, so
        /// file dialogs can be searched for their inner file name box and buttons.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x))
                    yield return y;
            }
        }

        /// <summary>
        /// Types the file name into the Save/Open dialog that the next click opens, and confirms;
        /// null cancels the dialog.
        /// </summary>
        private static void AnswerFileDialog(string file)
        {
            // Polls every 300 ms because the dialog only exists once the caller's click has opened
            // it; the ticks run inside the dialog's modal loop.
            Timer t = new Timer();
            t.Interval = 300;
            t.Tick += (s, e) =>
            {
                // Any open form other than a logger window is taken to be the dialog; until one
                // appears the tick just returns and polling goes on.
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is frm_Logger));
                if (dlg == null)
                    return;
                // Stopped before acting so each call answers exactly one dialog.
                t.Stop();
                if (file != null)
                    All(dlg).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // Null picks Cancel; otherwise whichever of Save or Open the dialog offers is
                // pressed.
                All(dlg).OfType<Button>().First(b => file == null ? b.Text == "Cancel" : b.Text == "Save" || b.Text == "Open").PerformClick();
            };
            t.Start();
        }

        private static frm_Logger Open()
        {
            // Show runs the form's Load; DoEvents lets messages posted during loading be handled
            // before the test touches controls.
            frm_Logger f = new frm_Logger();
            try
            {
                f.Show();
                Application.DoEvents();
            }
            catch
            {
                // A form that failed to show is still closed and its static flag reset, then the
                // original exception is rethrown.
                Done(f);
                throw;
            }
            return f;
        }

        private static void Done(Form f)
        {
            // Close then Dispose, so the form's closing handlers run before its handles go.
            f.Close();
            f.Dispose();
            // A closed logger keeps its static 'activated' set; cleared so a later logger shows no
            // message box before its Load.
            SetStatic(typeof(frm_Logger), "activated", false);
        }

        [Fact]
        public void DataLoggerItem_FindsModulesLogsRepliesCountsAndStops()
        {
            // Saves the shared search options and the current Setting.ini text, or null if the
            // file is absent, so the finally block can restore or delete it.
            SearchComportOption saved = Utility.sOption;
            string setting = Path.Combine(dir, "document", "Setting.ini");
            string settingText = File.Exists(setting) ? File.ReadAllText(setting) : null;
            // Addresses 1 to 3 are searched with a 100 ms timeout; the simulated bus answers at 1
            // and 3, which the search result below checks.
            Utility.sOption = new SearchComportOption();
            Utility.sOption.startAddress = 1;
            Utility.sOption.endAddress = 3;
            Utility.sOption.useTimeout = 100;
            // Default report name "Logger" plus the hour stamp, as the window writes it when the
            // default file name is kept.
            string report = Path.Combine(dir, "log_report", "Logger" + Stamp());
            // Holds a failure from inside the timer so it can be rethrown on the test thread after
            // the modal dialog has closed.
            Exception failure = null;

            // The main window's Data logger item: LoadDLL -> Logger.Execute(null, false) ->
            // ShowDialog. The user's steps run from a timer inside the dialog.
            Timer drive = new Timer();
            drive.Interval = 200;
            drive.Tick += (s, e) =>
            {
                // Waits for the logger shown modally by LoadDLL; until it appears the tick just
                // returns.
                frm_Logger f = Application.OpenForms.OfType<frm_Logger>().LastOrDefault(x => x.Modal);
                if (f == null)
                    return;
                // Stopped first so the scripted steps run once.
                drive.Stop();
                try
                {
                    ComboBox client = Find<ComboBox>(f, "cboClientPort");
                    client.SelectedIndex = client.Items.IndexOf("COM1");
                    // Searched twice; the second search must give the same two modules, not
                    // duplicates.
                    Click(f, "btnSearch");
                    ListBox ids = Find<ListBox>(f, "lstID");
                    Assert.Equal(new[] { "AA[1],7060", "AA[3],87024" }, ids.Items.Cast<string>());
                    Click(f, "btnSearch");
                    Assert.Equal(new[] { "AA[1],7060", "AA[3],87024" }, ids.Items.Cast<string>());

                    // The 7060's name query with its searched reply, then its firmware compared
                    // with a wrong one, then an address nobody has.
                    ids.SelectedIndex = 0;
                    TextBox send = Find<TextBox>(f, "txtSendCmd"), cmp = Find<TextBox>(f, "txtCmpResponse");
                    Assert.Equal("$01M", send.Text);
                    Assert.Equal("!017060", cmp.Text);
                    Find<ComboBox>(f, "cboSpan").SelectedIndex = 1;
                    Click(f, "btnAdd");
                    ComboBox cmds = Find<ComboBox>(f, "cboCmdSelector");
                    cmds.SelectedIndex = cmds.Items.IndexOf("Read Firmware Version");
                    Assert.Equal("$01F", send.Text);
                    cmp.Text = "!01A9.99";
                    Click(f, "btnAdd");
                    // The address list index is the address itself; 0x30 is an address with no
                    // module, so its command can only time out.
                    Find<ComboBox>(f, "cboSlotList").SelectedIndex = 0x30;
                    send.Text = "$30M";
                    cmp.Text = "!307060";
                    Click(f, "btnAdd");

                    // One second of logging, after which Stop ends the loop.
                    Run(f, 1000);

                    Assert.True(Find<Button>(f, "btnStart").Enabled);
                    // The first row's send count is the reference; the other rows are expected to
                    // have been sent the same number of times.
                    int sent = int.Parse(Cell(f, 0, 6));
                    Assert.True(sent >= 1);
                    // Matching reply: compare True, with no failed compares and no timeouts.
                    Assert.Equal(new[] { "!017060", "True", "0", "0" }, new[] { Cell(f, 0, 2), Cell(f, 0, 5), Cell(f, 0, 7), Cell(f, 0, 8) });
                    // A reply that differs from the expected firmware counts one failed compare
                    // per send.
                    Assert.Equal(new[] { "!01A1.06", "False", sent.ToString(), "0" }, new[] { Cell(f, 1, 2), Cell(f, 1, 5), Cell(f, 1, 7), Cell(f, 1, 8) });
                    // The silent address counts one timeout per send and no failed compares.
                    Assert.Equal(new[] { "Timeout Error", "False", "0", sent.ToString() }, new[] { Cell(f, 2, 2), Cell(f, 2, 5), Cell(f, 2, 7), Cell(f, 2, 8) });

                    string[] lines = File.ReadAllLines(report);
                    Assert.StartsWith("Time,Command Index,COM,Command,Response Data", lines[0]);
                    // One header line plus one line for every send of each of the three commands:
                    // 4 sends give 13 lines.
                    Assert.Equal(1 + 3 * sent, lines.Length);
                    string[] last = lines.Last().Split(',');
                    // Fields 1 to 5 of the last line: command index, port, command, response and
                    // expected reply.
                    Assert.Equal(new[] { "2", "COM1", "$30M", "Timeout Error", "!307060" }, last.Skip(1).Take(5));
                    Assert.Equal(new[] { "Full Match", "False", sent.ToString(), "0", sent.ToString() }, last.Skip(7).Take(5));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    // Closing the dialog ends its ShowDialog so LoadDLL can return, whether the
                    // steps passed or failed.
                    f.Close();
                }
            };
            try
            {
                drive.Start();
                // Blocks until the modal logger is closed by the timer above.
                Assert.True(Utility.LoadDLL(dir + "\\system\\ioLib\\Logger.dll", "LANNOTRA", "Logger"));
                if (failure != null)
                    ExceptionDispatchInfo.Capture(failure).Throw();
            }
            finally
            {
                drive.Dispose();
                // The logger shown by LoadDLL is not closed through Done, so its flag is cleared
                // here.
                SetStatic(typeof(frm_Logger), "activated", false);
                Utility.sOption = saved;
                if (settingText == null)
                    File.Delete(setting);
                else
                    File.WriteAllText(setting, settingText);
            }
        }

        [Fact]
        public void CompareModes_FullLengthPartialAndNone()
        {
            frm_Logger f = Open();
            try
            {
                // Each row holds a compare mode index, the expected reply and the expected compare
                // result against the 7060's "!017060": mode 0 needs the same text, mode 1 the same
                // length ("!01ABCD" has 7 characters, "!0170" has 5), mode 2 a contained part, and
                // mode 3 always passes.
                string[,] cases =
                {
                    { "0", "!017060", "True" }, { "0", "!017061", "False" },
                    { "1", "!01ABCD", "True" }, { "1", "!0170", "False" },
                    { "2", "7060", "True" }, { "2", "7061", "False" },
                    { "3", "", "True" },
                };
                for (int i = 0; i < cases.GetLength(0); i++)
                    Add(f, "$01M", int.Parse(cases[i, 0]), cases[i, 1], 12);
                Run(f, 300);
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    Assert.Equal(cases[i, 2], Cell(f, i, 5));
                    // A passing row must show no failed compares; a failing row must show one
                    // failed compare for every send.
                    Assert.Equal(cases[i, 2] == "True" ? "0" : Cell(f, i, 6), Cell(f, i, 7));
                }
            }
            finally
            {
                Done(f);
            }
        }

        /// <summary>
        /// Runs a single always-passing command with the given interval for 1.5 s and returns how
        /// many times it was sent.
        /// </summary>
        private static int Sends(int spanIndex)
        {
            frm_Logger f = Open();
            try
            {
                Add(f, "$01M", 3, "", spanIndex);
                Run(f, 1500);
                return int.Parse(Cell(f, 0, 6));
            }
            finally
            {
                Done(f);
            }
        }

        [Fact]
        public void SendInterval_FiveTimesLongerGivesAboutAFifthOfTheSends()
        {
            int fast = Sends(0);
            int slow = Sends(3);
            // The bounds 3 to 7 around the expected ratio of five leave room for timer jitter and
            // the partial interval at each end of the run.
            Assert.InRange(fast / (double)slow, 3.0, 7.0);
        }

        [Fact]
        public void ReportFile_UserNamePlusMonthDayHour_AppendKeepsEachRun()
        {
            string stamp = Stamp();
            string report = Path.Combine(dir, "log_report", "Run" + stamp);
            // Removes any earlier report of this hour so only this test's two runs are counted.
            File.Delete(report);
            frm_Logger f = Open();
            try
            {
                Add(f, "$01M", 0, "!017060", 12);
                // Unchecking the default name makes the window use the typed name "Run".
                Find<CheckBox>(f, "ckFileName").Checked = false;
                Find<TextBox>(f, "txtFileName").Text = "Run";
                // Index 1 is Append, as the saved file setting line below shows.
                Find<ComboBox>(f, "cboFileMode").SelectedIndex = 1;
                Run(f, 200);
                Run(f, 200);

                Assert.Contains("Run" + stamp, Find<ComboBox>(f, "cboReportList").Items.Cast<string>());
                // In Append mode each run adds its own header to the same file, so two runs leave
                // two header lines.
                Assert.Equal(2, File.ReadAllLines(report).Count(l => l.StartsWith("Time,")));
                // The file settings are stored beside the command file, one line after the file's
                // first line, holding the default-name flag, name and mode.
                Assert.Equal("False,Run,Append,1,", File.ReadAllLines(Path.Combine(dir, "cmd_config", "cmd_config.txt_FileConfig.csv"))[1]);
            }
            finally
            {
                Done(f);
            }
        }

        [Fact]
        public void Pattern_SavedUnderDefaultName_KeepsModifyAndFileSettings_RemoveLeavesSendingEntries()
        {
            frm_Logger f = Open();
            try
            {
                Add(f, "$01M", 0, "!017060", 12);
                Add(f, "$01F", 0, "!01A1.00", 12);
                Add(f, "$012", 0, "!01400600", 12);
                Find<CheckBox>(f, "ckFileName").Checked = false;
                Find<TextBox>(f, "txtFileName").Text = "Pat";
                Find<ComboBox>(f, "cboFileMode").SelectedIndex = 1;
                Find<ComboBox>(f, "cboFileInterval").SelectedIndex = 3;
                File.Delete(Path.Combine(dir, "cmd_config", "cmd_config.txt"));
                AnswerFileDialog(Path.Combine(dir, "cmd_config", "cmd_config.txt"));
                // Saving under cmd_config.txt writes cmd_config.txt.csv, the file loaded back
                // below.
                Click(f, "btnSave");
                ListBox list = Find<ListBox>(f, "lstCmd");
                list.SelectedIndex = 1;
                Find<TextBox>(f, "txtCmpResponse").Text = "!01A1.06";
                // Changes entry 1's expected reply after the save, and the file settings are
                // changed too, so the load shows which of them it keeps.
                Click(f, "btnModify");
                Find<CheckBox>(f, "ckFileName").Checked = true;
                Find<ComboBox>(f, "cboFileInterval").SelectedIndex = 0;

                AnswerFileDialog(Path.Combine(dir, "cmd_config", "cmd_config.txt.csv"));
                Click(f, "btnLoad");
                // After the load, entry 1 still has the modified reply, while the file settings
                // below are back to those saved.
                Assert.Equal(new[] { "[0]$01M==>!017060", "[1]$01F==>!01A1.06", "[2]$012==>!01400600" }, list.Items.Cast<string>());
                TextBox name = Find<TextBox>(f, "txtFileName");
                // The name box is enabled because the loaded setting has the default name
                // unchecked.
                Assert.Equal(new object[] { false, "Pat", true, 1, 3 }, new object[] { Find<CheckBox>(f, "ckFileName").Checked,
                    name.Text, name.Enabled, Find<ComboBox>(f, "cboFileMode").SelectedIndex, Find<ComboBox>(f, "cboFileInterval").SelectedIndex });
                list.SelectedIndex = 0;
                // Removing the first entry leaves only the other two to be sent and listed.
                Click(f, "btnRemove");
                Run(f, 300);
                Assert.Equal(2, Find<ListView>(f, "LV").Items.Count);
                Assert.Equal(new[] { "$01F", "!01A1.06", "True", "$012", "!01400600", "True" },
                    new[] { Cell(f, 0, 1), Cell(f, 0, 2), Cell(f, 0, 5), Cell(f, 1, 1), Cell(f, 1, 2), Cell(f, 1, 5) });
            }
            finally
            {
                Done(f);
            }
        }

        /// <summary>
        /// A COM1 entry added with the address list as the port left it has address 1; Modify after
        /// another address is chosen: the entry, shown again, has the new address.
        /// </summary>
        [Fact]
        public void Modify_TakesTheChosenAddress()
        {
            frm_Logger f = Open();
            try
            {
                Add(f, "$01M", 0, "!017060", 12);
                ListBox list = Find<ListBox>(f, "lstCmd");
                list.SelectedIndex = 0;
                ComboBox address = Find<ComboBox>(f, "cboSlotList");
                // Index 1 shows the entry added for address 01.
                Assert.Equal(1, address.SelectedIndex);
                address.SelectedIndex = 3;
                Find<TextBox>(f, "txtSendCmd").Text = "$03M";
                Find<TextBox>(f, "txtCmpResponse").Text = "!0387024";
                Click(f, "btnModify");
                // Deselecting and reselecting makes the window read the stored entry back into the
                // Edit page.
                list.SelectedIndex = -1;
                list.SelectedIndex = 0;
                Assert.Equal(3, address.SelectedIndex);
            }
            finally
            {
                Done(f);
            }
        }

        /// <summary>
        /// Client ports: a search on COM1 and then on a port where nothing answers, stopped; and a
        /// saved port whose interface outlives its device opens the Edit page on the first port.
        /// </summary>
        [Fact]
        public void ClientPort_SearchThatFindsNothing_AndSavedPortThatIsGone()
        {
            SearchComportOption saved = Utility.sOption;
            string setting = Path.Combine(dir, "document", "Setting.ini");
            string settingText = File.Exists(setting) ? File.ReadAllText(setting) : null;
            Utility.sOption = new SearchComportOption();
            Utility.sOption.startAddress = 1;
            // Only address 1 is searched, which keeps each search short.
            Utility.sOption.endAddress = 1;
            Utility.sOption.useTimeout = 100;
            CIO gone = new CIO();
            gone.usePort = 24;
            frm_Logger f = null;
            try
            {
                // The simulated port 24 exists only inside this block.
                using (PtyPeer peer = new PtyPeer(24))
                {
                    f = Open();
                    ComboBox client = Find<ComboBox>(f, "cboClientPort");
                    foreach (string port in new[] { "COM1", "COM24" })
                    {
                        client.SelectedIndex = client.Items.IndexOf(port);
                        Click(f, "btnSearch");
                        // The second click stops the search the first one started.
                        Click(f, "btnSearch");
                    }
                    // After the COM24 search the found list is empty.
                    Assert.Empty(Find<ListBox>(f, "lstID").Items);
                    // Closed while port 24 still exists; f is cleared so the finally block does
                    // not close it again.
                    Done(f);
                    f = null;
                }
                // As a search that found a module on COM24 leaves it.
                IOAPI.GetClient(gone);
                // Setting.ini-style option now names port 24 as the saved port.
                Utility.sOption.portNumber = 24;
                f = Open();
                // The saved port's device is gone, so the Edit page falls back to the first port.
                Assert.Equal(0, Find<ComboBox>(f, "cboComport").SelectedIndex);
            }
            finally
            {
                if (f != null)
                    Done(f);
                // Removes the interface entry kept for port 24 so later tests do not see it.
                IOAPI.InterfaceContainer.Remove(IOAPI.GetClient(gone));
                Utility.sOption = saved;
                if (settingText == null)
                    File.Delete(setting);
                else
                    File.WriteAllText(setting, settingText);
            }
        }

        [Fact]
        public void ModifyOnLoadedEntry_KeepsPartialMatchAndNone_CancelledLoadKeepsList()
        {
            frm_Logger f = Open();
            try
            {
                // Three commands with Partial Match, Full Match and None, saved to Modes and
                // loaded back as Modes.csv.
                Add(f, "$01M", 2, "7060", 12);
                Add(f, "$01F", 0, "!01A1.06", 12);
                Add(f, "$01M", 3, "7061", 12);
                AnswerFileDialog(Path.Combine(dir, "cmd_config", "Modes"));
                Click(f, "btnSave");
                AnswerFileDialog(Path.Combine(dir, "cmd_config", "Modes.csv"));
                Click(f, "btnLoad");
                // Modify on a loaded entry must keep its compare mode, which the saved lines
                // checked below show.
                Click(f, "btnModify");
                AnswerFileDialog(null);
                // A cancelled load leaves the loaded list in place, so the run still has three
                // passing entries.
                Click(f, "btnLoad");
                Run(f, 300);

                // The None entry passes even though its expected reply does not match.
                Assert.Equal(new[] { "True", "True", "True" }, new[] { Cell(f, 0, 5), Cell(f, 1, 5), Cell(f, 2, 5) });
                string[] saved = File.ReadAllLines(Path.Combine(dir, "cmd_config", "Modes.csv"));
                Assert.EndsWith(",$01M,7060,Partial Match,", saved[1]);
                Assert.EndsWith(",$01M,7061,None,", saved[3]);
            }
            finally
            {
                Done(f);
            }
        }

        [Fact]
        public void CommandList_SavedToCmdConfigAndLoadedBack()
        {
            frm_Logger f = Open();
            try
            {
                // Span index 3 on the first entry and 4 on the second, so the second entry's
                // interval can be checked after the load.
                Add(f, "$01M", 0, "!017060", 3);
                Add(f, "$01F", 2, "A1", 4);
                AnswerFileDialog(Path.Combine(dir, "cmd_config", "Pair"));
                Click(f, "btnSave");
                ListBox list = Find<ListBox>(f, "lstCmd");
                list.SelectedIndex = 0;
                // Removes one entry so the loaded list can be seen to replace the current one.
                Click(f, "btnRemove");
                Assert.Equal(1, list.Items.Count);

                AnswerFileDialog(Path.Combine(dir, "cmd_config", "Pair.csv"));
                Click(f, "btnLoad");
                Assert.Equal(new[] { "[0]$01M==>!017060", "[1]$01F==>A1" }, list.Items.Cast<string>());
                list.SelectedIndex = 1;
                // Span index 4 is shown as "1000(ms)" once the loaded entry is selected again.
                Assert.Equal("1000(ms)", Find<ComboBox>(f, "cboSpan").Text);
                // Untouched file settings are saved as default name on, name "Logger", Overwrite.
                Assert.Equal("True,Logger,Overwrite,1,", File.ReadAllLines(Path.Combine(dir, "cmd_config", "Pair_FileConfig.csv"))[1]);
            }
            finally
            {
                Done(f);
            }
        }
    }
}
