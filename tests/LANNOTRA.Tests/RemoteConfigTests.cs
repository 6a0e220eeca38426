/*
 * Checks configurations built offline in OffLineIO's static command lists: SaveSlotConfig writes
 * them, GetOfflineIOFromFile or Config reads them back, and RemoteConfig or Config sends them to a
 * simulated 7050 at INIT* on COM1 or an 87057 in backplane slot 1. A module reply is then read to
 * confirm the change. The constructor points Document's two configuration folders at temp folders
 * and Dispose restores them. OffLineIO.AutoConfigCmd, INIComment and the static idx are shared
 * between tests, so each test resets the slot list it uses before filling it. One test drives
 * frmRemoteConfig with a polling timer that answers message boxes, file dialogs and the module
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Jobs 6 and 7: a configuration made offline (OffLineIO's command database, saved by
    /// SaveSlotConfig) applied to the 7050 at INIT* on COM1 and to the 87057 in backplane slot 1.
    /// </summary>
    [Collection("Sim")]
    public class RemoteConfigTests : IDisposable
    {
        /// <summary>
        /// Passed by ref to every SetCmd call; being static, whatever SetCmd leaves in it carries
        /// into later calls and later tests.
        /// </summary>
        private static int idx;
        /// <summary>
        /// Read when the test class is constructed; xUnit builds one instance per test and disposes
        /// it afterwards, so each test gets its folders back.
        /// </summary>
        private readonly string oldAuto = Document.autoConfigPath, oldRemote = Document.remoteConfigPath;

        /// <summary>
        /// The configuration folders of the tests' own (otherwise they come from the registry,
        /// which other runs write).
        /// </summary>
        public RemoteConfigTests()
        {
            // Ends with a separator because tests and callers join folder and file name by plain
            // concatenation, as path + "R0_7050.ini".
            Document.autoConfigPath = Path.Combine(Path.GetTempPath(), "lannotra_slotini") + Path.DirectorySeparatorChar;
            Document.remoteConfigPath = Path.Combine(Path.GetTempPath(), "lannotra_remoteini") + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            Document.autoConfigPath = oldAuto;
            Document.remoteConfigPath = oldRemote;
        }

        /// <summary>
        /// The 7050 as frmRemoteConfig prepares it when the model is chosen: found at INIT*, then
        /// its default offline commands in slot 0.
        /// </summary>
        private static CIO OfflineRemote7050()
        {
            CIO io = new CIO();
            io.module.ID = "7050";
            io.isRemote = true;
            io.slotLocate = 0;
            io.usePort = 1;
            io.useBaudrate = 6;
            // Fills the module's description from its INI by ref before the INIT* search needs it.
            Document.LoadModuleINI(io.module.ID, ref io);
            string searched = string.Empty;
            int initMode = 0;
            // The search must find the module at INIT* and report its ID.
            Assert.True(Utility.SearchINITIO(io, ref searched, ref initMode));
            Assert.Equal("7050", searched);
            io.isOffline = true;
            // A fresh list for slot 0, so GetOffLineIO starts from the default commands, not from
            // an earlier test's.
            OffLineIO.AutoConfigCmd[0] = new List<string>();
            io.remoteProtocol = io.supportedProtocol;
            OffLineIO.GetOffLineIO(io);
            return io;
        }

        private static string Reply(CIO io, string command)
        {
            CmdDebug cmd = new CmdDebug("ReadBack");
            string reply = string.Empty;
            // Status 0 is required; the reply text is returned for comparison.
            Assert.Equal(0, Protocol.Send(io, ref cmd, command, '!', ref reply));
            return reply;
        }

        [Fact]
        public void RemoteConfigWindow_Opens_ListingPortsAndModels()
        {
            frmRemoteConfig form = new frmRemoteConfig();
            form.Show();
            Application.DoEvents();
            ComboBox ports = Find<ComboBox>(form, "cboComport");
            ComboBox models = Find<ComboBox>(form, "cboRemoteID");
            Assert.Contains("COM1", ports.Items.Cast<object>());
            // The model list starts with the placeholder entry.
            Assert.Equal("Select I/O", models.Items[0]);
            Assert.Contains("7050", models.Items.Cast<object>());
            // Config reveals the model list.
            Find<Button>(form, "btnConfig").PerformClick();
            Assert.True(models.Visible);
            Find<Button>(form, "btnExit").PerformClick();
            Application.DoEvents();
            // Exit closes and disposes the window.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RemoteFile_AppliedToModuleAtInit_ModuleKeepsTheNewConfiguration()
        {
            CIO io = OfflineRemote7050();
            OffLineIO.SetCmd(io, 0, 0, ref idx, "25", "MODULE_CONFIG", "09400640");
            OffLineIO.SetCmd(io, 0, 0, ref idx, "40", "COMPARE_DO_SAFE_VALUE", "2A00");
            OffLineIO.SetCmd(io, 0, 0, ref idx, "7E", "SET_DO_SAFE_VALUE_EEP", "6S2A");
            OffLineIO.INIComment = new List<string> { "Description=remote test" };
            string path = Document.remoteConfigPath;
            // Written into the temp remote folder, with the comment line added to the file.
            Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_7050.ini"));

            // frmRemoteConfig: file chosen, module searched at INIT*, comments shown, then the
            // module window's To Remote (iniComment.ToRemote) sends the commands.
            string moduleID = string.Empty, searched = string.Empty;
            int initMode = 0;
            CIO fileIO = new CIO();
            fileIO.usePort = 1;
            // Reads the file back into a new CIO and returns the ID stored in it.
            fileIO = OffLineIO.GetOfflineIOFromFile(fileIO, path, "R0_7050.ini", ref moduleID);
            Document.LoadModuleINI(fileIO.module.ID, ref fileIO);
            // The module at INIT* must be the file's model.
            Assert.True(Utility.SearchINITIO(fileIO, ref searched, ref initMode));
            Assert.Equal(moduleID, searched);
            Assert.Contains("Description=remote test", OffLineIO.LoadRemoteComment(path, "R0_7050.ini"));
            fileIO.isRemote = true;
            short cmdCnt = 0;
            short[] cmdStatus = new short[256];
            // Assert.All below covers all 256 status entries, not only the first cmdCnt.
            Assert.Equal(OffLineIO.SLOTOK, OffLineIO.RemoteConfig(fileIO, (byte)fileIO.remoteProtocol, ref cmdCnt, ref cmdStatus));
            // 13 commands are sent in all, the module's default commands from GetOffLineIO
            // included.
            Assert.Equal(13, cmdCnt);
            Assert.All(cmdStatus, s => Assert.Equal(OffLineIO.CMDOK, s));

            try
            {
                CIO init = new CIO();
                init.netAddress = 0;
                // Port 1 opened directly to question the module at address 00 after the
                // configuration.
                IOAPI.uart_Open(1, 9600, 8, 0, 1);
                Assert.Equal("!00400640", Reply(init, "$002"));
                Assert.Equal("!002A00", Reply(init, "~004S"));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// Configure I/O by File as a user does it: a file that is not a configuration, then the
        /// 7050's file saved at 19200, the wrong file and the good one again. The 7050 at INIT*
        /// (9600) is found, its window opens and its Write sets the module to 19200. A file whose
        /// load fails (its module ID has one character) is then reported in a message box.
        /// </summary>
        [Fact]
        public void RemoteWindow_ByFile_WrongAndGoodFilesInTurn_WritesTheModule()
        {
            CIO io = OfflineRemote7050();
            OffLineIO.SetCmd(io, 0, 0, ref idx, "25", "MODULE_CONFIG", "01400700");
            OffLineIO.INIComment = new List<string>();
            string path = Document.remoteConfigPath;
            Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_7050.ini"));
            // A file that is not a configuration, a copy of the 7050 file with its ID changed to
            // 7060, and a file whose module ID has one character.
            Write(path, "R0_NOTES.ini", "not a configuration");
            File.WriteAllText(path + "R0_7060.ini", File.ReadAllText(path + "R0_7050.ini").Replace("7050", "7060"));
            Write(path, "R0_SHORT.ini", "[R0 Configurations]", "ID=7060", "[R0_0]", "ID=7", "TOTAL=1", "C00=2501400600");

            // Texts of message boxes seen, in order.
            List<string> boxes = new List<string>();
            // The file the next dialog is answered with; cleared once used so each dialog is
            // answered once.
            string file = null;
            bool written = false;
            int ticks = 0;
            Func<Control, IEnumerable<Control>> all = null;
            // Recursive descendant list: declared null first so the lambda can call itself.
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            frmRemoteConfig form = new frmRemoteConfig();
            Timer t = new Timer();
            t.Interval = 300;
            t.Tick += (s, e) =>
            {
                // Snapshot with ToList, because closing a form changes Application.OpenForms while
                // it is being enumerated.
                foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o != form).ToList())
                {
                    if (o.GetType().Name.IndexOf("MessageBox") >= 0)
                    {
                        boxes.Add(o.Text);
                        o.Close();
                    }
                    else if (o.GetType().Name.IndexOf("Dialog") >= 0 && file != null)
                    {
                        all(o).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path + file;
                        file = null;
                        all(o).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else if (o is UI_DIO && !written)
                    {
                        written = true;
                        // BeginInvoke makes the Write click run after this tick returns instead of
                        // inside it.
                        o.BeginInvoke((Action)(() => Click(Find<Button>(o, "btnSetting"))));
                    }
                    else if (o is UI_DIO && (boxes.Count > 0 || ++ticks > 40))
                        o.Close();
                }
            };
            try
            {
                form.Show();
                Application.DoEvents();
                Find<ComboBox>(form, "cboComport").SelectedItem = "COM1";
                t.Start();
                // Set before the click because the click blocks in the dialog that the timer then
                // answers.
                file = "R0_NOTES.ini";
                Click(Find<Button>(form, "btnByFile"));
                // Next stays hidden for a file that is not a configuration.
                Assert.False(Find<Button>(form, "btnOK").Visible);
                file = "R0_7050.ini";
                Click(Find<Button>(form, "btnByFile"));
                Assert.True(Find<Button>(form, "btnOK").Visible);
                // a refused file or another module's after a good one hides Next, and the good file works again
                foreach (string other in new[] { "R0_NOTES.ini", "R0_7060.ini" })
                {
                    file = other;
                    Click(Find<Button>(form, "btnByFile"));
                    Assert.False(Find<Button>(form, "btnOK").Visible);
                    file = "R0_7050.ini";
                    Click(Find<Button>(form, "btnByFile"));
                    Assert.True(Find<Button>(form, "btnOK").Visible);
                }
                Click(Find<Button>(form, "btnOK"));
                // The last box reports the module written.
                Assert.Equal("Configure 7050 OK", boxes.Last());
                // saved again to the folder and name it was opened from, as iniComment's save gives
                // them, the file stays; saved under another name, the opened file is removed
                Document.remoteConfigPath = path;
                Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_7050.ini") && File.Exists(path + "R0_7050.ini"));
                Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_COPY.ini") && !File.Exists(path + "R0_7050.ini"));
                // with no stored folder, the first save to the default folder under the offered name keeps the file
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Apps\Dcon_Utility"))
                    key.DeleteValue("Remote", false);
                Document.Init();
                OffLineIO.GetOffLineIO(io);
                Document.remoteConfigPath = Path.Combine(Platform.GetAppPath(), "RemoteConfig") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(Document.remoteConfigPath);
                Assert.True(OffLineIO.SaveSlotConfig(io, Document.remoteConfigPath, "R0_7050.ini") && File.Exists(Document.remoteConfigPath + "R0_7050.ini"));

                CIO init = new CIO();
                init.netAddress = 0;
                IOAPI.uart_Open(1, 9600, 8, 0, 1);
                // The reply shows the configuration from the file written to the module.
                Assert.Equal("!00400700", Reply(init, "$002"));
                RaiseActivated(form);
                // Only boxes after this count are compared, so earlier reports do not count.
                int shown = boxes.Count;
                file = "R0_SHORT.ini";
                Click(Find<Button>(form, "btnByFile"));
                // The one-character module ID makes the load fail, and exactly one box reports it.
                Assert.Equal(new List<string> { "Load R0_SHORT.ini Failed" }, boxes.Skip(shown).ToList());
            }
            finally
            {
                t.Stop();
                IOAPI.uart_Close(1);
                // Exit, so that the window, once activated, shows no later test's report
                Find<Button>(form, "btnExit").PerformClick();
            }
        }

        [Fact]
        public void SlotFile_AppliedToBackplaneSlot_ChangesTheSlotModule()
        {
            CIO io = new CIO();
            io.module.ID = "87057";
            io.module.Firmware = "A1.01";
            io.slotLocate = 1;
            io.isOffline = true;
            // Fresh list for slot 1 before the offline defaults are loaded.
            OffLineIO.AutoConfigCmd[1] = new List<string>();
            OffLineIO.GetOffLineIO(io);
            OffLineIO.SetCmd(io, 0, 1, ref idx, "40", "COMPARE_DO_SAFE_VALUE", "1234");
            OffLineIO.SetCmd(io, 0, 1, ref idx, "7E", "SET_DO_SAFE_VALUE_EEP", "6S1234");
            OffLineIO.INIComment = new List<string>();
            string path = Document.autoConfigPath;
            // Without a folder and name, the file goes to the slot folder as S1_87057.INI, the
            // name Config reads below.
            Assert.True(OffLineIO.SaveSlotConfig(io));

            short cmdCnt = 0;
            short[] cmdStatus = null;
            // cmdStatus starts null; Config fills it, which Assert.All then checks.
            Assert.Equal(OffLineIO.SLOTOK, OffLineIO.Config(0, "87057", path, "S1_87057.INI", 1, ref cmdCnt, ref cmdStatus));
            Assert.Equal(13, cmdCnt);
            Assert.All(cmdStatus, s => Assert.Equal(OffLineIO.CMDOK, s));

            try
            {
                CIO slot = new CIO();
                slot.usePort = 0;
                slot.netAddress = 0;
                slot.slotLocate = 1;
                // Port 0 with slot 1 reaches the backplane module that was just configured.
                IOAPI.uart_Open(0);
                Assert.Equal("!001234", Reply(slot, "~004S"));
            }
            finally
            {
                IOAPI.uart_Close(0);
            }
        }

        /// <summary>
        /// Builds a file from literal lines through Log's overwrite calls, so readers can be given
        /// files SaveSlotConfig would not write.
        /// </summary>
        private static void Write(string path, string file, params string[] lines)
        {
            Log log = new Log(path, file);
            log.OpenOverwrite("[SYSTEM]");
            log.Overwrite(new List<string>(lines));
        }

        [Fact]
        public void SlotFile_MissingSectionWrongModuleSilentOrNoSlot_IsReportedByStatus()
        {
            short cmdCnt = 0;
            short[] cmdStatus = null;
            string path = Document.autoConfigPath;
            Write(path, "S_RULES.INI", "[Slot2]", "ID=87057", "TOTAL=1", "C00=2500400A0021F",
                "[Slot3]", "ID=87057", "TOTAL=1", "C00=2500400A0021F",
                "[Slot8]", "ID=87057", "TOTAL=1", "C00=2500400A0021F");
            // No section for slot 5 and a file that does not exist both give SLOTADDRESSERR.
            Assert.Equal(OffLineIO.SLOTADDRESSERR, OffLineIO.Config(0, "87057", path, "S_RULES.INI", 5, ref cmdCnt, ref cmdStatus));
            Assert.Equal(OffLineIO.SLOTADDRESSERR, OffLineIO.Config(0, "87057", path, "S_NONE.INI", 1, ref cmdCnt, ref cmdStatus));
            // Slots 2, 3 and 8 give different statuses for the same section content, so what
            // decides them is what the simulated backplane holds in those slots.
            Assert.Equal(OffLineIO.SLOTWRONGID, OffLineIO.Config(0, "87057", path, "S_RULES.INI", 2, ref cmdCnt, ref cmdStatus));
            Assert.Equal(OffLineIO.SLOTINITFAIL, OffLineIO.Config(0, "87057", path, "S_RULES.INI", 3, ref cmdCnt, ref cmdStatus));
            Assert.Equal(OffLineIO.SLOTLOSTIO, OffLineIO.Config(0, "87057", path, "S_RULES.INI", 8, ref cmdCnt, ref cmdStatus));
            // a command that fails in the middle (an "R" read-back with no command after it) ends
            // the run as failed
            Write(path, "S_LAST.INI", "[Slot1]", "ID=87057", "TOTAL=1", "C00=24M21R");
            Assert.Equal(OffLineIO.SLOTCMDFAIL, OffLineIO.Config(0, "87057", path, "S_LAST.INI", 1, ref cmdCnt, ref cmdStatus));
        }

        /// <summary>
        /// The reader takes the ID from the [R0 Configurations] comment block that SaveSlotConfig
        /// writes (through IOConfigComment) and the commands from the [R0_protocol] section; a
        /// file without them gives null; the 7050 at INIT* is not the file's 7060.
        /// </summary>
        [Fact]
        public void RemoteFile_ReaderTakesWhatTheWriterWrote_AndRefusesOtherFiles()
        {
            CIO io = new CIO();
            io.module.ID = "7060";
            io.module.Firmware = "A1.06";
            io.isRemote = true;
            io.slotLocate = 0;
            io.remoteProtocol = 1;
            OffLineIO.AutoConfigCmd[0] = new List<string>();
            OffLineIO.GetOffLineIO(io);
            OffLineIO.SetCmd(io, 0, 0, ref idx, "25", "MODULE_CONFIG", "1240C700");
            // Copied before saving because the reader refills AutoConfigCmd[0], which is compared
            // with this copy below.
            List<string> saved = new List<string>(OffLineIO.AutoConfigCmd[0]);
            OffLineIO.INIComment = new List<string>();
            string path = Document.remoteConfigPath;
            Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_7060.ini"));
            List<string> lines = new Log(path, "R0_7060.ini").ReadAll(-1);
            Assert.Contains("[R0 Configurations]", lines);
            // The command section is named after remote protocol 1.
            Assert.Contains("[R0_1]", lines);

            string id = string.Empty;
            CIO read = OffLineIO.GetOfflineIOFromFile(new CIO(), path, "R0_7060.ini", ref id);
            Assert.Equal("7060", id);
            Assert.Equal(saved, OffLineIO.AutoConfigCmd[0]);
            // The address 0x12 is the first two hex digits of the MODULE_CONFIG parameter set
            // above.
            Assert.Equal(0x12, read.netAddress);
            Assert.Equal(1, read.remoteProtocol);
            Assert.Equal(1, read.useParity);
            Assert.Equal(7, read.useBaudrate);
            short cmdCnt = 0;
            short[] cmdStatus = null;
            // The file names a 7060, but the module at INIT* is the 7050.
            Assert.Equal(OffLineIO.SLOTWRONGID, OffLineIO.RemoteConfig(read, 1, ref cmdCnt, ref cmdStatus));

            // a 7021A saved offline lacks its profile's delay line: the read titles still name the read commands
            io.module.ID = "7021A";
            OffLineIO.GetOffLineIO(io);
            // Updates slot 0's delay commands before the titles and commands are copied.
            OffLineIO.UpdateDelayCmd(0, false);
            List<string> titles = new List<string>(OffLineIO.AutoConfigTitle[0]);
            saved = new List<string>(OffLineIO.AutoConfigCmd[0]);
            Assert.True(OffLineIO.SaveSlotConfig(io, path, "R0_7021A.ini"));
            OffLineIO.GetOfflineIOFromFile(new CIO(), path, "R0_7021A.ini", ref id);
            // Reading the file back must give the same titles and commands as before the save.
            Assert.Equal(titles, OffLineIO.AutoConfigTitle[0]);
            Assert.Equal(saved, OffLineIO.AutoConfigCmd[0]);

            Assert.Null(OffLineIO.GetOfflineIOFromFile(new CIO(), path, "R0_NONE.ini", ref id));
            Write(path, "R0_BAD.ini", "[R0 Configurations]", "ID=7060", "[R1_0]", "ID=7060", "TOTAL=1", "C00=250140060021F");
            // A file whose command section is [R1_0] instead of [R0_1] is refused as well.
            Assert.Null(OffLineIO.GetOfflineIOFromFile(new CIO(), path, "R0_BAD.ini", ref id));
        }
    }
}
