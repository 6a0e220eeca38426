/*
 * Drives the main window, the terminal and the tool windows against the simulated bus. Search
 * tests set the options through the form's controls with SetBusOptions and press Search. They
 * compare the lvIO rows, which Rows flattens into "|"-joined subitems: port, address, ID,
 * firmware, baud, protocol, checksum and format. RunClosingWindows closes any window a button
 * opens, so the click can return. Handlers added to the static EventCenter events, and changes to
 * shared options or paths, are undone in finally blocks so later tests start clean.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DCON_Utility;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Shares the "Sim" collection with the logger tests, so xUnit does not run them in parallel on
    /// the same simulated bus.
    /// </summary>
    [Collection("Sim")]
    public class MainWindowTests
    {
        private static frmMain ShowMain()
        {
            frmMain f = new frmMain();
            f.Show();
            Application.DoEvents();
            return f;
        }

        private static void SelectPort(frmMain f, string port)
        {
            ComboBox cbo = Find<ComboBox>(f, "cboPort");
            cbo.SelectedIndex = cbo.Items.IndexOf(port);
        }

        /// <summary>
        /// Options for COM1 address 1-5, 115200/19200/9600, DCON and RTU, checksum off and on, N81.
        /// </summary>
        private static void SetBusOptions(frmMain f, int start, int end)
        {
            SelectPort(f, "COM1");
            Find<NumericUpDown>(f, "nudStart").Value = start;
            Find<NumericUpDown>(f, "nudEnd").Value = end;
            // The timeout is set through the combo's text.
            Find<ComboBox>(f, "cboTimeout").Text = "100";
            CheckedListBox baud = Find<CheckedListBox>(f, "clbBaudrate");
            for (int i = 0; i < baud.Items.Count; i++)
                baud.SetItemChecked(i, i == 0 || i == 3 || i == 4);
            Find<CheckBox>(f, "chkDCON").Checked = true;
            Find<CheckBox>(f, "chkRTU").Checked = true;
            Find<CheckBox>(f, "chkASCII").Checked = false;
            Find<CheckBox>(f, "chkNoChecksum").Checked = true;
            Find<CheckBox>(f, "chkChecksum").Checked = true;
            Find<RadioButton>(f, "chkN81").Checked = true;
        }

        private static List<string> Rows(frmMain f)
        {
            List<string> rows = new List<string>();
            foreach (ListViewItem item in Find<ListView>(f, "lvIO").Items)
                rows.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            return rows;
        }

        /// <summary>
        /// Runs action while a timer closes every other window that opens, and returns their
        /// titles together with the messages of the window's event list.
        /// </summary>
        private static string RunClosingWindows(frmMain f, Action action)
        {
            // The timer closes every visible form other than f and records its title. Because
            // action runs synchronously, the timer can tick only while action pumps messages, for
            // example inside a modal loop.
            List<string> seen = new List<string>();
            Timer t = new Timer();
            t.Interval = 500;
            t.Tick += (s, e) =>
            {
                // ToList copies the list because closing a form removes it from OpenForms during
                // the loop.
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                    if (o != f && o.Visible)
                    {
                        seen.Add(o.Text);
                        o.Close();
                    }
            };
            t.Start();
            action();
            t.Stop();
            // Event messages are added after the titles, so callers can search both with one
            // Contains.
            foreach (object o in Find<ListBox>(f, "lstEvent").Items)
                seen.Add(o.ToString());
            return string.Join("\n", seen);
        }

        [Fact]
        public void Search_ListsEveryBusModuleWithItsSettingsAsFound()
        {
            frmMain f = ShowMain();
            List<string> found = new List<string>();
            // Records each module the search reports, to check that each one gets exactly one row.
            EventCenter.IOFoundEventHandler h = io => found.Add(io.module.ID);
            EventCenter.FindIOEvent += h;
            try
            {
                SetBusOptions(f, 1, 3);
                Find<Button>(f, "btnSearch").PerformClick();
                List<string> rows = Rows(f);
                Assert.Equal(found.Count, rows.Count);
                Assert.Contains("COM1|1 [01h]|7060|A1.06|9600|DCON|Disable|N81", rows);
                Assert.Contains("COM1|2 [02h]|7017|B2.01|19200|DCON|Enable|N81", rows);
                Assert.Contains("COM1|3 [03h]|87024|A1.02|115200|DCON|Disable|N81", rows);

                SetBusOptions(f, 5, 5);
                Find<Button>(f, "btnSearch").PerformClick();
                rows = Rows(f);
                // The firmware column is not checked for the RTU module at address 5.
                Assert.Contains(rows, r => r.StartsWith("COM1|5 [05h]|7055|") && r.EndsWith("|9600|Modbus RTU|Disable|N81"));
                // Search stores the end address in the shared options.
                Assert.Equal(5, Utility.sOption.endAddress);
            }
            finally
            {
                EventCenter.FindIOEvent -= h;
                f.Close();
            }
        }

        /// <summary>
        /// A tM module's ID has three characters: the tC8 at 0D is listed and its window opens.
        /// </summary>
        [Fact]
        public void Search_ListsATMModuleWhoseWindowOpens()
        {
            frmMain f = ShowMain();
            try
            {
                SetBusOptions(f, 13, 13);
                Find<Button>(f, "btnSearch").PerformClick();
                Assert.Equal(new List<string> { "COM1|13 [0Dh]|tC8|A1.00|9600|DCON|Disable|N81" }, Rows(f));
                Find<ListView>(f, "lvIO").Items[0].Selected = true;
                Assert.Contains("tC8", RunClosingWindows(f, () => Find<Button>(f, "btnOpen").PerformClick()));
            }
            finally
            {
                f.Close();
            }
        }

        /// <summary>
        /// A remote 8K unit with firmware older than A3.07 (the 8410 at 0E): its 8018 card (slot
        /// id 0x18) is listed under its slot.
        /// </summary>
        [Fact]
        public void Search_ListsThe8018CardOfAnOldRemote8KUnit()
        {
            frmMain f = ShowMain();
            try
            {
                SetBusOptions(f, 14, 14);
                Find<Button>(f, "btnSearch").PerformClick();
                List<string> rows = Rows(f);
                Assert.Equal(2, rows.Count);
                Assert.StartsWith("COM1|14 [0Eh]|8410|A1.50|9600|DCON|", rows[0]);
                Assert.StartsWith("COM1|14 [0Eh] Slot 0|8018|", rows[1]);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void Search_UsesTheTypedEndAddress()
        {
            frmMain f = ShowMain();
            try
            {
                SetBusOptions(f, 1, 3);
                // Typing changes the field's text; the next Search must use it.
                Find<NumericUpDown>(f, "nudEnd").Text = "2";
                Find<Button>(f, "btnSearch").PerformClick();
                // Typing 1 after 2 must narrow the next search to address 1 alone.
                Find<NumericUpDown>(f, "nudEnd").Text = "1";
                Find<Button>(f, "btnSearch").PerformClick();
                Assert.Equal(1, Utility.sOption.endAddress);
                Assert.Equal(new List<string> { "COM1|1 [01h]|7060|A1.06|9600|DCON|Disable|N81" }, Rows(f));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void Stop_EndsALongSearch()
        {
            frmMain f = ShowMain();
            int probes = 0;
            // Presses Stop from inside the search's own progress event on the fifth probe. Without
            // it, the 0 to 255 range would run for a long time.
            EventCenter.SearchingProgressHandler h = io =>
            {
                if (++probes == 5)
                    Find<Button>(f, "btnStop").PerformClick();
            };
            EventCenter.SearchingEvent += h;
            try
            {
                SetBusOptions(f, 0, 255);
                Stopwatch sw = Stopwatch.StartNew();
                Find<Button>(f, "btnSearch").PerformClick();
                Assert.True(sw.ElapsedMilliseconds < 5000, sw.ElapsedMilliseconds.ToString());
                // Allows one more probe to finish after Stop.
                Assert.InRange(probes, 5, 6);
                Assert.True(Find<Button>(f, "btnSearch").Enabled);
                Assert.False(Utility.SearchRun);
            }
            finally
            {
                EventCenter.SearchingEvent -= h;
                f.Close();
            }
        }

        [Fact]
        public void BackplaneSearch_ListsTheSlotModules()
        {
            frmMain f = ShowMain();
            try
            {
                // On the backplane, baud and format show "-" and the address column shows the
                // slot.
                SelectPort(f, "COM0[Backplane]");
                Find<Button>(f, "btnSearch").PerformClick();
                List<string> rows = Rows(f);
                Assert.Contains("COM0|Slot 1|87057|A1.01|-|DCON|Disable|-", rows);
                Assert.Contains("COM0|Slot 2|87017|B1.20|-|DCON|Disable|-", rows);
                Assert.Contains(rows, r => r.StartsWith("COM0|Slot 3|8017H|"));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void SlotAutoConfig_AppliesTheSlotFileAndListsEachCommand()
        {
            frmMain f = ShowMain();
            // Ends with a separator because the slot file name is appended to it directly, as
            // autoConfigPath is in the form.
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_autoconfig") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            string path = Document.autoConfigPath;
            try
            {
                SelectPort(f, "COM0[Backplane]");
                Find<Button>(f, "btnSearch").PerformClick();
                ListViewItem slot1 = Find<ListView>(f, "lvIO").Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "Slot 1");
                // The slot's command database (made by the search) as SaveSlotConfig writes it.
                List<string> lines = new List<string> { "[SYSTEM]", "UNIT=WINPAC", "[Slot1]", "ID=87057",
                    "TOTAL=" + OffLineIO.AutoConfigCmd[1].Count.ToString("X") };
                for (int i = 0; i < OffLineIO.AutoConfigCmd[1].Count; i++)
                    lines.Add("C" + i.ToString("X2") + "=" + OffLineIO.AutoConfigCmd[1][i]);
                File.WriteAllLines(dir + "S1_87057.INI", lines);
                // Points the form at the temporary folder; the old path is restored in finally.
                Document.autoConfigPath = dir;
                slot1.Selected = true;
                // Cleared so that only this run's messages are checked.
                Find<ListBox>(f, "lstEvent").Items.Clear();
                // Menu items are not child controls, so they are fetched by field.
                Field<MenuItem>(f, "mnuSlotConfig").PerformClick();
                string events = string.Join("\n", Find<ListBox>(f, "lstEvent").Items.Cast<object>());
                Assert.Contains("S1_87057.INI ==> OK", events);
                Assert.Contains("Command 0: OK", events);
            }
            finally
            {
                Document.autoConfigPath = path;
                f.Close();
            }
        }

        [Fact]
        public void OpenAndOffline_AskThePluginToOpen()
        {
            frmMain f = ShowMain();
            try
            {
                SetBusOptions(f, 1, 1);
                Find<Button>(f, "btnSearch").PerformClick();
                ListView lv = Find<ListView>(f, "lvIO");
                lv.Items[0].Selected = true;
                string opened = RunClosingWindows(f, () => Find<Button>(f, "btnOpen").PerformClick());
                Assert.Contains("7060", opened);

                Find<ComboBox>(f, "cboSeries").SelectedIndex = 1;
                ComboBox model = Find<ComboBox>(f, "cboModel");
                model.SelectedIndex = model.Items.IndexOf("87057");
                Find<ComboBox>(f, "cboLocation").SelectedIndex = 2;
                Find<ListBox>(f, "lstEvent").Items.Clear();
                // The offline window is checked by its title, and then by the commands it filled
                // in for slot 1.
                opened = RunClosingWindows(f, () => Find<Button>(f, "btnOffline").PerformClick());
                Assert.Contains("87057", opened);
                Assert.True(OffLineIO.AutoConfigCmd[1].Count > 0);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void Polling_ReadsTheListedModulesUntilStopped()
        {
            frmMain f = ShowMain();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                SetBusOptions(f, 2, 2);
                Find<Button>(f, "btnSearch").PerformClick();
                Find<ListView>(f, "lvIO").Items[0].Selected = true;
                // Console output is captured so that the polling can be seen; the original writer
                // is restored in finally.
                Console.SetOut(output);
                Field<MenuItem>(f, "mnuPolling").PerformClick();
                Assert.True(Field<MenuItem>(f, "mnuPolling").Checked);
                // Pumps messages for about one second so that polling can run.
                for (int i = 0; i < 100; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // The second click turns polling off and clears the check mark.
                Field<MenuItem>(f, "mnuPolling").PerformClick();
                Assert.False(Field<MenuItem>(f, "mnuPolling").Checked);
                Assert.Contains("LANNOTRA.CIO", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                f.Close();
            }
        }

        [Fact]
        public void Terminal_SendsDCONAndModbusCommandsAndShowsTheReplies()
        {
            // The terminal opens on the saved port number.
            Utility.sOption.portNumber = 1;
            frmTerminal t = new frmTerminal();
            try
            {
                t.Show();
                Application.DoEvents();
                Find<ComboBox>(t, "cboBaudrate").SelectedIndex = 4;   // 9600
                Find<TextBox>(t, "txtCmd").Text = "$01M";
                Find<Button>(t, "btnSendCmd").PerformClick();
                Assert.Equal("!017060", Find<TextBox>(t, "txtRec").Text);

                // The command list of a model, for the address of the last command sent.
                Find<ComboBox>(t, "cboModel").SelectedIndex = 1;      // 7K Series
                ComboBox ids = Find<ComboBox>(t, "cboIOList");
                ids.SelectedIndex = ids.Items.IndexOf("7017Z/10Ch");
                ListBox cmds = Find<ListBox>(t, "lstCmd");
                cmds.SelectedIndex = cmds.Items.IndexOf("Read Firmware Version");
                Assert.Equal("$01F", Find<TextBox>(t, "txtCmd").Text);
                Find<Button>(t, "btnSendCmd").PerformClick();
                Assert.Equal("!01A1.06", Find<TextBox>(t, "txtRec").Text);

                Find<ComboBox>(t, "cboProtocol").SelectedIndex = 1;   // Modbus RTU
                Find<TextBox>(t, "txtCmd").Text = "05 46 00";
                Find<Button>(t, "btnSendCmd").PerformClick();
                // The Modbus command and reply are space-separated hex bytes.
                Assert.Equal("05 46 00 00 70 55 00", Find<TextBox>(t, "txtRec").Text);
            }
            finally
            {
                t.Close();
            }
        }

        /// <summary>
        /// The saved port, or the first port (the backplane) when the saved one is not there.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(9)]
        public void Terminal_SendsToTheChosenBackplaneSlot(short savedPort)
        {
            Utility.sOption.portNumber = savedPort;
            frmTerminal t = new frmTerminal();
            try
            {
                t.Show();
                Application.DoEvents();
                // Slot index 2 answers as 87017, the module the backplane search lists in Slot 2.
                Find<ComboBox>(t, "cboSlot").SelectedIndex = 2;
                Find<TextBox>(t, "txtCmd").Text = "$00M";
                Find<Button>(t, "btnSendCmd").PerformClick();
                Assert.Equal("!0087017", Find<TextBox>(t, "txtRec").Text);
            }
            finally
            {
                t.Close();
                // Puts the saved port back for the tests that follow.
                Utility.sOption.portNumber = 1;
            }
        }

        /// <summary>
        /// The Tools windows open on a machine with no serial port: the working folder is an
        /// empty one, so no port is listed.
        /// </summary>
        [Theory]
        [InlineData(typeof(frmTerminal))]
        [InlineData(typeof(frm_Logger))]
        [InlineData(typeof(frmRemoteConfig))]
        public void ToolWindow_OpensWithNoSerialPort(Type window)
        {
            string cwd = Directory.GetCurrentDirectory();
            string empty = Path.Combine(Path.GetTempPath(), "lannotra_noports");
            Directory.CreateDirectory(empty);
            Form f = (Form)Activator.CreateInstance(window);
            try
            {
                // Switched after the form is created but before it is shown, so the window finds
                // no port while it loads.
                Directory.SetCurrentDirectory(empty);
                f.Show();
                Application.DoEvents();
                Assert.True(f.Visible);
                Assert.Equal(0, Find<ComboBox>(f, "cboComport").Items.Count);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                f.Close();
                f.Dispose();
                // Needed for the frm_Logger case, whose static flag outlives the closed window.
                SetStatic(typeof(frm_Logger), "activated", false);
            }
        }

        [Fact]
        public void FolderDialog_ReturnsTheChosenFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_folder");
            Directory.CreateDirectory(dir);
            FolderDialog fd = new FolderDialog();
            fd.SelectedPath = dir;
            Timer t = new Timer();
            t.Interval = 300;
            // Clicks OK on a visible FolderBrowserForm while ShowDialog below blocks the test
            // thread.
            t.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                    if (o is FolderBrowserForm && o.Visible)
                        Find<Button>(o, "btnOK").PerformClick();
            };
            t.Start();
            DialogResult r = fd.ShowDialog();
            t.Stop();
            Assert.Equal(DialogResult.OK, r);
            // The path set before showing is returned unchanged after OK.
            Assert.Equal(dir, fd.SelectedPath);
            fd.Dispose();
        }
    }
}
