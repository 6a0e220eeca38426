using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The RU-87P4 hot-swap unit of stubs/modules.txt (address 20, 9600 N81) with an 87057 in slot
    /// 0 (address 21), an 87017 in slot 2 (address 23) and an 87082 in slot 3 (address 24).
    /// </summary>
    [Collection("Sim")]
    public class HotSwapTests
    {
        /// <summary>
        /// RU-87P4 at 0x20 on COM1. Unlike the other helpers, the INI load result is not checked
        /// here.
        /// </summary>
        private static CIO Unit()
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 0x20;
            io.useBaudrate = (int)BAUD.B_9600;
            io.module.ID = "RU-87P4";
            io.module.Firmware = "A3.05";
            Document.LoadModuleINI(io.module.ID, ref io);
            return io;
        }

        /// <summary>
        /// Limits the search to one address at 9600 N81, DCON without checksum, with a 100 timeout.
        /// </summary>
        private static void SearchOptions(short port, short address)
        {
            SearchComportOption op = Utility.sOption;
            op.portNumber = port;
            op.startAddress = address;
            op.endAddress = address;
            op.useTimeout = 100;
            op.baudrate.Clear();
            op.baudrate.Add((int)BAUD.B_9600);
            op.useDCON = true;
            op.useRTU = false;
            op.useASCII = false;
            op.noChecksum = true;
            op.needChecksum = false;
            op.useN81 = true;
        }

        [Fact]
        public void Search_ListsTheUnitAndTheModulesInItsSlots()
        {
            List<CIO> found = new List<CIO>();
            // Removed in finally, so later searches do not add to this list.
            EventCenter.IOFoundEventHandler h = io => found.Add(io);
            EventCenter.FindIOEvent += h;
            try
            {
                SearchOptions(1, 0x20);
                Assert.True(Utility.OpenCom(1));
                Utility.SearchComport();
            }
            finally
            {
                EventCenter.FindIOEvent -= h;
                IOAPI.uart_Close(1);
            }
            // The unit comes first, then its filled slots in order; the empty slot 1 yields no
            // entry.
            Assert.Equal(new[] { "RU-87P4", "87057", "87017", "87082" }, found.Select(io => io.module.ID).ToArray());
            // Each address is 0x20 + slot + 1.
            Assert.Equal(new short[] { 0x20, 0x21, 0x23, 0x24 }, found.Select(io => io.netAddress).ToArray());
            Assert.Equal(4, found[0].module.slotCount);
            Assert.True(found[0].module.autoConfig);
            Assert.True(found[1].module.ru87K && found[2].module.ru87K && found[3].module.ru87K);
        }

        [Fact]
        public void Search_TakesTheSlotCountOfAUsbUnitFromTheLastCharacterOfItsName()
        {
            List<string> found = new List<string>();
            List<string> asked = new List<string>();
            EventCenter.IOFoundEventHandler h = io => found.Add(io.module.ID);
            EventCenter.FindIOEvent += h;
            // A fake unit on port 23 named USB-87P8 at 0x30. Only address 0x35 names a module.
            using (PtyPeer peer = new PtyPeer(23))
            {
                bool stop = false;
                Thread unit = new Thread(() =>
                {
                    while (!stop)
                    {
                        string cmd = peer.ReadLine(50).TrimEnd('\r');
                        // Empty or partial reads are skipped, so the loop keeps polling until stop
                        // is set.
                        if (cmd.Length < 4)
                            continue;
                        asked.Add(cmd);
                        string reply = cmd == "$30M" ? "!30USB-87P8" : cmd == "$30F" ? "!30A3.05"
                            : cmd.StartsWith("$30HS") ? "!3080" : cmd == "$35M" ? "!3587057" : null;
                        if (reply != null)
                            peer.Write(reply + "\r");
                    }
                });
                unit.Start();
                try
                {
                    SearchOptions(23, 0x30);
                    Assert.True(Utility.OpenCom(23));
                    Utility.SearchComport();
                }
                finally
                {
                    // Set before Join. The thread sees it within one 50 ms read.
                    stop = true;
                    unit.Join();
                    EventCenter.FindIOEvent -= h;
                    IOAPI.uart_Close(23);
                }
            }
            Assert.Equal(new[] { "USB-87P8", "87057" }, found.ToArray());
            // 8 slot queries: the slot count comes from the trailing '8' of USB-87P8.
            Assert.Equal(8, asked.Count(c => c.StartsWith("$30HS")));
            // 0x30 + 7 + 1 = 0x38 is the address of the last slot, 7, so it must have been asked.
            Assert.Contains("$38M", asked);
        }

        /// <summary>
        /// A timer that calls step until it returns true. Mono never fires a timer again while its
        /// tick runs, so each step that blocks (in the window's monitor loop, which the later
        /// ticks run inside) has a timer of its own.
        /// </summary>
        private static System.Windows.Forms.Timer Every(List<System.Windows.Forms.Timer> timers, Func<System.Windows.Forms.Timer, bool> step)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 200;
            t.Tick += (s, e) =>
            {
                // The timer stops itself once its step reports done.
                if (step(t))
                    t.Stop();
            };
            timers.Add(t);
            t.Start();
            return t;
        }

        private static frmRU Window()
        {
            // Only a visible unit window counts, so a closed one is ignored.
            return Application.OpenForms.OfType<frmRU>().FirstOrDefault(f => f.Visible);
        }

        [Fact]
        public void OpenUnit_ShowsItsSlots_WritesASlotConfigurationAndReadsItBack()
        {
            CIO unit = Unit();
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            Dictionary<string, string> shown = new Dictionary<string, string>();
            // Seeded so += works and the assert message exists even if no other window opened.
            shown["other"] = "";
            short timeWhileOpen = -1;
            DateTime limit = DateTime.Now.AddSeconds(60);
            List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();
            // Message boxes and other windows: Yes where asked, else closed.
            Every(timers, t =>
            {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips the unit window itself and hidden forms.
                    if (o is frmRU || !o.Visible)
                        continue;
                    shown["other"] += o.Text + ";";
                    // "&" is stripped because a button text may carry a mnemonic.
                    Button yes = o.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                    if (yes != null)
                        yes.PerformClick();
                    else
                        o.Close();
                }
                return false;
            });
            // The activation a window manager gives a new window (bare Xvfb has none): the
            // window's monitor loop runs in it.
            Every(timers, t =>
            {
                if (Window() == null)
                    return false;
                // Stopped before raising, because the activation may run the monitor loop and not
                // return.
                t.Stop();
                RaiseActivated(Window());
                return true;
            });
            // Once the monitor has read the slots: choose an 87053 for the empty slot 1, open its
            // window offline (Configure) and write (the click returns when the window closes).
            Every(timers, t =>
            {
                frmRU ru = Window();
                // ScanIO2 showing 87017 means the monitor has read the slots.
                if (ru == null || Find<Label>(ru, "ScanIO2").Text != "87017")
                    return false;
                t.Stop();
                for (int i = 0; i < 4; i++)
                    shown["slot" + i] = Find<ComboBox>(ru, "IOList" + i).Text + "|" + Find<Label>(ru, "SlotIndex" + i).Text + "|"
                        + Find<Label>(ru, "SlotStatus" + i).Text + "|" + Find<Label>(ru, "ScanIO" + i).Text;
                CmdDebug cmd = new CmdDebug("GetHotSwapIOResetTime");
                // Read while the window is open; expected 0 here and 5 after the window closes.
                RU87Protocol.GetHotSwapIOResetTime(unit, ref cmd, ref timeWhileOpen);
                Find<TabControl>(ru, "tabAutoConfig").SelectedTab = (TabPage)Find<Control>(ru, "tbAotoConfig");
                ComboBox cbo = Find<ComboBox>(ru, "IOList1");
                cbo.SelectedIndex = cbo.Items.IndexOf("87053");
                // Opens the 87053 window offline. The other-windows timer closes it, so its title
                // starts shown["other"].
                Find<Button>(ru, "Config_1").PerformClick();
                Find<Button>(ru, "btnWriteTo87Pn").PerformClick();
                return true;
            });
            // Once every slot is written and read back and the monitor shows slot 1 (or after
            // 60 s): close.
            Every(timers, t =>
            {
                frmRU ru = Window();
                // Waits for four "*" result lines and slot 1 at status [06], unless the 60 s
                // deadline has passed.
                if (ru == null || (DateTime.Now < limit && (Find<ListBox>(ru, "lstConfigResult").Items.Cast<object>().Count(o => o.ToString().StartsWith("*")) < 4
                    || !Find<Label>(ru, "SlotStatus1").Text.StartsWith("[06]"))))
                    return false;
                t.Stop();
                shown["after1"] = Find<ComboBox>(ru, "IOList1").Text + "|" + Find<Label>(ru, "SlotStatus1").Text;
                // lstConfigData is read from a field rather than found among the controls.
                ListBox data = Field<ListBox>(ru, "lstConfigData");
                shown["data"] = string.Join("\n", data.Items.Cast<object>());
                shown["result"] = string.Join("\n", Find<ListBox>(ru, "lstConfigResult").Items.Cast<object>());
                ru.Close();
                return true;
            });
            try
            {
                // LoadIO returns only when the unit window closes; the timers drive the window
                // meanwhile.
                Assert.True(Utility.LoadIO(Platform.GetAppPath() + "\\system\\ioLib\\HotSwap.dll", unit, false));
                timers.ForEach(t => t.Stop());

                // The titles of other windows serve as the failure message if the last step never
                // ran.
                Assert.True(shown.ContainsKey("after1"), shown["other"]);
                Assert.Equal("87057|21|[00] OK|87057", shown["slot0"]);
                Assert.Equal("Empty|22|[00] OK|Empty", shown["slot1"]);
                Assert.Equal("87017|23|[00] OK|87017", shown["slot2"]);
                Assert.Equal(0, timeWhileOpen);
                Assert.StartsWith("87053", shown["other"]);
                Assert.EndsWith("[Offline Configuration];Waring at slot 1;", shown["other"]);
                Assert.Equal("87053|[06] Can not find module", shown["after1"]);
                Assert.DoesNotContain("Failed", shown["result"]);

                CmdDebug cmd = new CmdDebug("check");
                string id = string.Empty, entry = string.Empty;
                ushort count = 0;
                short seconds = 0, result = -1, status = 0;
                byte seq = 0;
                Assert.Equal(0, RU87Protocol.GetSlotEEPID(unit, ref cmd, 1, ref id));
                Assert.Equal("87053", id);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(unit, ref cmd, 1, ref count));
                Assert.True(count > 0);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCMD(unit, ref cmd, 1, (short)count, ref result, ref entry, ref seq, ref status));
                Assert.Equal(2, result);
                // Status 6 matches the "[06]" shown for slot 1.
                Assert.Equal(6, status);
                Assert.Contains("S[1][" + count + "]Cmd[" + entry + "],[No Response]", shown["data"]);
                // Configure gave the first command (%AANNTTCCFF) the slot's address, slot + 1.
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCMD(unit, ref cmd, 1, 1, ref result, ref entry, ref seq, ref status));
                Assert.StartsWith("2502", entry);
                Assert.Equal(0, RU87Protocol.GetHotSwapIOResetTime(unit, ref cmd, ref seconds));
                Assert.Equal(5, seconds);
            }
            finally
            {
                timers.ForEach(t => t.Stop());
                CmdDebug cmd = new CmdDebug("restore");
                // Slot 1 is left without an ID and with no stored commands, as the simulator
                // starts.
                RU87Protocol.WriteSlotEEPID(unit, ref cmd, 1, " ");
                ClearSlotList(unit, 1);
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// Depth first through every nested control, so buttons inside panels are found.
        /// </summary>
        private static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x))
                    yield return y;
            }
        }

        /// <summary>
        /// Opens the unit's window through Utility.LoadIO while timers answer its dialogs (Yes; the
        /// description; file as the file name) and activate it; once the monitor has read the slots,
        /// act runs (it may block in the window's monitor loop); the window closes once done
        /// returns true or after 60 s. Returns the exceptions of act.
        /// </summary>
        private static string RunUnit(string file, Action<frmRU> act, Func<frmRU, bool> done)
        {
            string errors = "";
            DateTime limit = DateTime.Now.AddSeconds(60);
            List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();
            Every(timers, t =>
            {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (o is frmRU || !o.Visible)
                        continue;
                    // Any of these texts counts as the confirming button.
                    Button yes = All(o).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "OK", "Save", "Open" }.Contains(b.Text.Replace("&", "")));
                    if (o is frmDes)
                        Find<TextBox>(o, "txtDescription").Text = "ru test";
                    // The editable combo box of a file dialog takes the file name.
                    ComboBox name = All(o).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                        name.Text = file;
                    if (yes != null)
                        yes.PerformClick();
                    else
                        o.Close();
                }
                return false;
            });
            Every(timers, t =>
            {
                if (Window() == null)
                    return false;
                RaiseActivated(Window());
                return true;
            });
            Every(timers, t =>
            {
                frmRU ru = Window();
                if (ru == null || Find<Label>(ru, "ScanIO2").Text != "87017")
                    return false;
                t.Stop();
                try
                {
                    // Exceptions are collected and returned to the test instead of escaping the
                    // tick.
                    act(ru);
                }
                catch (Exception x)
                {
                    errors += x.ToString();
                }
                return true;
            });
            Every(timers, t =>
            {
                frmRU ru = Window();
                // An error from act also closes the window at once.
                if (ru == null || (DateTime.Now < limit && errors == "" && !done(ru)))
                    return false;
                t.Stop();
                ru.Close();
                return true;
            });
            try
            {
                Assert.True(Utility.LoadIO(Platform.GetAppPath() + "\\system\\ioLib\\HotSwap.dll", Unit(), false));
            }
            finally
            {
                timers.ForEach(t => t.Stop());
            }
            return errors;
        }

        private static int Written(frmRU ru)
        {
            // Each written slot adds a line starting with "*"; the unit has four slots.
            return Find<ListBox>(ru, "lstConfigResult").Items.Cast<object>().Count(o => o.ToString().StartsWith("*"));
        }

        /// <summary>Leaves a slot of the unit with no stored commands, as the simulator starts.</summary>
        private static void ClearSlotList(CIO unit, short slot)
        {
            CmdDebug cmd = new CmdDebug("restore");
            // Count 0 inside the same flag 1 then 0 sequence used around the command write in the
            // refused-count test.
            RU87Protocol.SetHotSwapSlotCmdCnt(unit, ref cmd, slot, 0);
            RU87Protocol.SetHotSwapSlotCmdFlag(unit, ref cmd, slot, 1);
            RU87Protocol.SetHotSwapSlotCmdFlag(unit, ref cmd, slot, 0);
        }

        [Fact]
        public void EmptyThenAModuleOnASlot_IsWrittenAndTheLightsBlinkAgain()
        {
            CIO unit = Unit();
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            string result = "";
            bool blinking = false;
            try
            {
                string errors = RunUnit("", ru =>
                {
                    Find<TabControl>(ru, "tabAutoConfig").SelectedTab = (TabPage)Find<Control>(ru, "tbAotoConfig");
                    ComboBox cbo = Find<ComboBox>(ru, "IOList1");
                    cbo.SelectedIndex = cbo.Items.IndexOf("87058");
                    // Switches away and back before writing; the later asserts require the final
                    // choice, 87058.
                    cbo.SelectedIndex = 0;
                    cbo.SelectedIndex = cbo.Items.IndexOf("87058");
                    Find<Button>(ru, "btnWriteTo87Pn").PerformClick();
                }, ru =>
                {
                    if (Written(ru) < 4)
                        return false;
                    result = string.Join("\n", Find<ListBox>(ru, "lstConfigResult").Items.Cast<object>());
                    // timer1 running means the lights blink again.
                    blinking = Field<System.Windows.Forms.Timer>(ru, "timer1").Enabled;
                    return true;
                });
                Assert.Equal("", errors);
                Assert.DoesNotContain("Failed", result);
                Assert.True(blinking);
                CmdDebug cmd = new CmdDebug("check");
                string id = string.Empty;
                ushort count = 0;
                Assert.Equal(0, RU87Protocol.GetSlotEEPID(unit, ref cmd, 1, ref id));
                Assert.Equal("87058", id);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(unit, ref cmd, 1, ref count));
                Assert.True(count > 0);
            }
            finally
            {
                CmdDebug cmd = new CmdDebug("restore");
                RU87Protocol.WriteSlotEEPID(unit, ref cmd, 1, " ");
                ClearSlotList(unit, 1);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void SaveConfiguration_WritesEachSlotsCommentsAndLoadWritesItBack()
        {
            CIO unit = Unit();
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ru_test.ini");
            System.IO.File.Delete(file);
            try
            {
                // The file path is passed so the save and open dialogs receive it.
                string errors = RunUnit(file, ru =>
                {
                    Find<Button>(ru, "btnSaveConfig").PerformClick();
                    Find<Button>(ru, "btnLoadConfig").PerformClick();
                }, ru => Written(ru) == 4);
                Assert.Equal("", errors);
                List<string> lines = System.IO.File.ReadAllLines(file).ToList();
                Assert.Contains("Description=ru test", lines);
                // Only the slots are saved, not the unit's own ID.
                Assert.DoesNotContain("ID=RU-87P4", lines);
                int comments0 = lines.IndexOf("[Slot0 Configurations]"), comments2 = lines.IndexOf("[Slot2 Configurations]");
                Assert.True(comments0 > 0 && comments2 > comments0);
                // The first line of each slot's comment section is its ID.
                Assert.Equal("ID=87057", lines[comments0 + 1]);
                Assert.Equal("ID=87017", lines[comments2 + 1]);
                CmdDebug cmd = new CmdDebug("check");
                foreach (short slot in new short[] { 0, 2 })
                {
                    ushort count = 0;
                    Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(unit, ref cmd, slot, ref count));
                    // TOTAL, two lines below the slot header, is the command count in hex.
                    Assert.Equal("TOTAL=" + count.ToString("X"), lines[lines.IndexOf("[Slot" + slot + "]") + 2]);
                    Assert.True(count > 0);
                }
            }
            finally
            {
                CmdDebug cmd = new CmdDebug("restore");
                foreach (short slot in new short[] { 0, 2 })
                {
                    // Puts back the IDs the simulator starts with.
                    RU87Protocol.WriteSlotEEPID(unit, ref cmd, slot, slot == 0 ? "87057" : "87017");
                    ClearSlotList(unit, slot);
                }
                System.IO.File.Delete(file);
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// Load writes a file whose slot 0 holds more commands than the unit counts (256: its
        /// command-count write is refused): slot 0 is reported failed and keeps its stored list,
        /// the later slots are written and the window polls again.
        /// </summary>
        [Fact]
        public void Write_ARefusedCommandCountFailsThatSlotOnly()
        {
            CIO unit = Unit();
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ru_count.ini");
            System.IO.File.Delete(file);
            string stored = "2501400A0021F", result = "";
            bool polling = false;
            CmdDebug cmd = new CmdDebug("setup");
            // Count 1, then the flag 1, write, flag 0 sequence stores one known command in slot 0.
            RU87Protocol.SetHotSwapSlotCmdCnt(unit, ref cmd, 0, 1);
            RU87Protocol.SetHotSwapSlotCmdFlag(unit, ref cmd, 0, 1);
            RU87Protocol.SetHotSwapSlotCmd(unit, ref cmd, 0, 0, stored);
            RU87Protocol.SetHotSwapSlotCmdFlag(unit, ref cmd, 0, 0);
            try
            {
                string errors = RunUnit(file, ru =>
                {
                    Find<Button>(ru, "btnSaveConfig").PerformClick();
                    List<string> lines = System.IO.File.ReadAllLines(file).ToList();
                    // The first command line is three below the header, after ID and TOTAL.
                    int first = lines.IndexOf("[Slot0]") + 3;
                    // 256 extra copies make slot 0's count one the unit refuses.
                    lines.InsertRange(first, Enumerable.Repeat(lines[first], 256));
                    System.IO.File.WriteAllLines(file, lines);
                    Find<Button>(ru, "btnLoadConfig").PerformClick();
                }, ru =>
                {
                    if (Written(ru) < 4)
                        return false;
                    result = string.Join("\n", Find<ListBox>(ru, "lstConfigResult").Items.Cast<object>());
                    // runFlag and timer1 together show the window polls again after the failed
                    // slot.
                    polling = Field<bool>(ru, "runFlag") && Field<System.Windows.Forms.Timer>(ru, "timer1").Enabled;
                    return true;
                });
                Assert.Equal("", errors);
                Assert.Contains("Write command count failed at slot 0", result);
                Assert.Contains("Slot 0  .......Failed", result);
                Assert.Contains("Slot 2  .......OK", result);
                Assert.True(polling);
                string entry = string.Empty;
                ushort count = 0;
                short res = 0, status = 0;
                byte seq = 0;
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(unit, ref cmd, 0, ref count));
                Assert.Equal(1, count);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCMD(unit, ref cmd, 0, 1, ref res, ref entry, ref seq, ref status));
                Assert.Equal(stored, entry);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(unit, ref cmd, 2, ref count));
                Assert.True(count > 0);
            }
            finally
            {
                foreach (short slot in new short[] { 0, 2 })
                    ClearSlotList(unit, slot);
                System.IO.File.Delete(file);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void OpenUnit_ShowsTheTextsOfTheChosenLanguage()
        {
            CIO unit = Unit();
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            // Saved and restored in finally, since the language setting is shared.
            string language = Utility.Language;
            // Writes Deutsch.ini with two texts; the file is deleted in finally.
            Document.SaveUILanguage(unit.module.ID, "Deutsch", new System.Collections.ArrayList { "btnExit", "tbAbout" },
                new System.Collections.ArrayList { "Beenden", "Info" }, true);
            frmRU ru = new frmRU(unit, false);
            try
            {
                Utility.Language = "Deutsch";
                ru.Show();
                Application.DoEvents();
                Assert.Equal("Beenden", Find<Button>(ru, "btnExit").Text);
                Assert.Equal("Info", Find<Control>(ru, "tbAbout").Text);
                // An untranslated control keeps its English text.
                Assert.Equal("Save configuration", Find<Button>(ru, "btnSaveConfig").Text);
            }
            finally
            {
                Utility.Language = language;
                ru.Close();
                System.IO.File.Delete(FileUtil.GetAppPath() + "document\\language\\Deutsch.ini");
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Description_IsOneLineAndCancelKeepsTheLastOne()
        {
            // Fills in and answers the dialog while ShowDialog blocks.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            string button = "btnOK";
            t.Tick += (s, e) =>
            {
                frmDes d = Application.OpenForms.OfType<frmDes>().FirstOrDefault(f => f.Visible);
                if (d == null)
                    return;
                // Expected below as "line one line two": the line break becomes one space.
                Find<TextBox>(d, "txtDescription").Text = "line one\r\nline two";
                Find<Button>(d, button).PerformClick();
            };
            t.Start();
            try
            {
                using (frmDes d = new frmDes())
                    Assert.Equal(DialogResult.OK, d.ShowDialog());
                Assert.Equal("line one line two", frmDes.Description);
                button = "btnCancel";
                frmDes.Description = "kept";
                using (frmDes d = new frmDes())
                    Assert.Equal(DialogResult.Cancel, d.ShowDialog());
                // Cancel leaves the static Description as it was.
                Assert.Equal("kept", frmDes.Description);
            }
            finally
            {
                t.Stop();
            }
        }
    }
}
