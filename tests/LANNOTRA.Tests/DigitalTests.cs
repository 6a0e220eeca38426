using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The digital I/O windows (UI_DIO, frmRemote8KDIO) opened through their plug-ins on the
    /// simulated 7060 (COM1 address 01), the 8055 card in slot 1 of the remote 8K unit at 04 and
    /// the 87057 in backplane slot 1, and offline on the command database.
    /// </summary>
    [Collection("Sim")]
    public class DigitalTests
    {
        /// <summary>
        /// Reads the outputs through a second CIO, so the check comes from the module rather than
        /// from the window's controls. The caller must have opened the port. doCh sizes the bit
        /// buffer.
        /// </summary>
        private static uint SimDO(CIO io)
        {
            uint value = 0;
            CmdDebug cmd = new CmdDebug("ReadDO");
            Assert.Equal(0, DIOProtocol.ReadDO(io, ref cmd, ref value, new byte[io.module.doCh]));
            return value;
        }

        [Fact]
        public void UIDIO_On7060_ShowsDIWritesDOAndClearsCounterAndLatch()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Bus(1, "7060", "A1.06");
                CIO probe = Bus(1, "7060", "A1.06");
                // Taken first, so the test holds whatever DO state earlier tests left.
                uint before = SimDO(probe);
                List<string> log = RunWindow<UI_DIO>(io, false,
                    f => Find<Label>(f, "DI0").BackColor == Color.Lime,
                    f =>
                    {
                        Assert.Equal(Color.Lime, Find<Label>(f, "DI2").BackColor);
                        Assert.NotEqual(Color.Lime, Find<Label>(f, "DI1").BackColor);
                        Assert.Equal(1, (int)Find<NumericUpDown>(f, "txtAddress").Value);
                        Assert.Equal("9600", Find<ComboBox>(f, "cboBaudrate").Text);
                        CheckBox do1 = Find<CheckBox>(f, "DO1");
                        // DO1 is bit 1, mask 2.
                        Assert.Equal((before & 2) != 0, do1.Checked);
                        Click(do1);
                        // The click writes at once: only bit 1 is flipped.
                        Assert.Equal(before ^ 2u, SimDO(probe));
                        return true;
                    },
                    // input 0 was high at power-on: counted once and latched high
                    f => Find<Label>(f, "DICnt0").Text == "1" && Find<Label>(f, "HiLatch0").BackColor == Color.Lime,
                    f =>
                    {
                        Click(Find<Button>(f, "Clr0"));
                        Click(Find<Button>(f, "btnClearLatch"));
                        return true;
                    },
                    f => Find<Label>(f, "DICnt0").Text == "0" && Find<Label>(f, "HiLatch0").BackColor != Color.Lime
                         && Find<Label>(f, "lbFlagState").Text == "OK");
                Assert.Empty(log);
                // Closing the window leaves the written output as it is.
                Assert.Equal(before ^ 2u, SimDO(probe));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Remote8KDIO_On8055Card_ShowsDIWritesDOInTheChosenLanguage()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            // Only tbDI and btnExit are translated; tbDO must keep its own text "DO".
            string langFile = UseLanguage("8055", "DigitalTest", new[] { "tbDI", "btnExit" }, new[] { "Eingaenge", "Ende" });
            try
            {
                CIO io = Bus(4, "8055", "A3.50");
                io.slotLocate = 1;
                io.module.remote8K = true;
                // With slotLocate and remote8K set, the window addresses the card in slot 1 of the
                // unit at 4.
                io.module.moduleType = (short)MODULE_TYPE.Type_8kd;
                CIO probe = Bus(4, "8055", "A3.50");
                probe.slotLocate = 1;
                probe.module.remote8K = true;
                uint before = SimDO(probe);
                List<string> log = RunWindow<frmRemote8KDIO>(io, false,
                    f => Find<Label>(f, "DI0").BackColor == Color.Lime,
                    f =>
                    {
                        Assert.Equal("Eingaenge", Find<TabPage>(f, "tbDI").Text);
                        Assert.Equal("Ende", Find<Button>(f, "btnExit").Text);
                        Assert.Equal("DO", Find<TabPage>(f, "tbDO").Text);
                        // dival A5: inputs 0, 2, 5, 7 on
                        Assert.Equal("10100101", string.Concat(Enumerable.Range(0, 8).Reverse().Select(i => Find<Label>(f, "DI" + i).BackColor == Color.Lime ? "1" : "0")));
                        Click(Find<CheckBox>(f, "DO3"));
                        // DO3 is mask 8.
                        Assert.Equal(before ^ 8u, SimDO(probe));
                        return true;
                    },
                    f => Find<CheckBox>(f, "DO3").Checked == ((before & 8) == 0));
                Assert.Empty(log);
            }
            finally
            {
                EndLanguage(langFile);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void UIDIO_Offline87057_ChangesTheDatabaseAndSavesTheSlotIni()
        {
            // Trailing slash because file names are appended by concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_dio") + "/";
            Directory.CreateDirectory(dir);
            File.Delete(dir + "S3_87057.INI");
            // Both spellings are removed; the file is read back as .ini, and file names are
            // case-sensitive on Linux.
            File.Delete(dir + "S3_87057.ini");
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = dir;
            // the saved file records the firmware (OffLineIO.IOConfigComment parses it)
            CIO io = Offline("87057", 3, "A1.01", port: 0);
            // Answers the save dialogs with the description "digital test". It is stopped in
            // finally.
            Timer answer = AnswerSave("digital test");
            try
            {
                List<string> log = RunWindow<UI_DIO>(io, true,
                    f =>
                    {
                        Click(Find<CheckBox>(f, "DO0"));
                        // DO0 and DO2 give 0x0005.
                        Click(Find<CheckBox>(f, "DO2"));
                        Click(Find<Button>(f, "btnPowerOn"));
                        Find<CheckBox>(f, "ckEnable").Checked = true;
                        // Units of 0.1 s: 100 gives 10.0 s.
                        Find<NumericUpDown>(f, "txtTimeout").Value = 100;
                        Click(Find<Button>(f, "btnSetWDT"));
                        // the InputBox and then the save dialog open inside this click
                        Click(Find<Button>(f, "btnSaveAs"));
                        return true;
                    });
                Assert.Empty(log);
                string ini = File.ReadAllText(dir + "S3_87057.ini");
                Assert.Contains("[COMMENTS]", ini);
                Assert.Contains("Description=digital test", ini);
                Assert.Contains("[Slot3]\nID=87057", ini.Replace("\r", ""));
                // power-on value 0005 (DO0, DO2) and the host watchdog enabled at 10.0 s
                Assert.Contains("C07=4000053EF", ini);
                Assert.Contains("C08=7E6P000521P", ini);
                Assert.Contains("C09=4000053EF", ini);
                Assert.Contains("C0B=7E316421F", ini);
            }
            finally
            {
                answer.Stop();
                Document.autoConfigPath = oldPath;
            }
        }

        /// <summary>
        /// Checksum Enable on the configuration page of the 7050 at INIT* (it answers at 00 and
        /// without a checksum whatever it holds) is written to the module.
        /// </summary>
        [Fact]
        public void ConfigPage_ChecksumEnable_ReachesTheModule()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO probe = Bus(0, "7050", "A1.03");
                CmdDebug cmd = new CmdDebug("SetModuleConfig");
                // Clears bit 0x40 of the last byte first, so the bit asserted below can only come
                // from the window.
                Assert.Equal(0, Protocol.SetModuleConfig(probe, ref cmd, 0, 0x40, 0x06, 0x00));
                bool clicked = false;
                // Write reports the link change in a message box and closes the window: clicked
                // from the message loop, so that RunWindow's timer closes the box
                List<string> log = RunWindow<UI_DIO>(Bus(0, "7050", "A1.03"), false, new List<string>(),
                    f =>
                    {
                        // Clicks only once. Later calls return false until the window ends, hence
                        // the single log entry expected below.
                        if (!clicked)
                        {
                            clicked = true;
                            Find<ComboBox>(f, "cboChecksum").SelectedIndex = 1;
                            f.BeginInvoke((Action)(() => Click(Find<Button>(f, "btnSetting"))));
                        }
                        return false;
                    });
                Assert.Equal(new[] { "window ended at step 0" }, log);
                byte tt = 0, cc = 0, ff = 0;
                Assert.Equal(0, Protocol.GetModuleConfig(probe, ref cmd, ref tt, ref cc, ref ff));
                // Bit 0x40 of the third read-back byte holds Checksum Enable.
                Assert.Equal(0x40, ff & 0x40);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void UIDIO_Online87057InSlot1_SavesWhatWasWrittenToTheModule()
        {
            // The window uses the CIO found by the backplane search, while the probe is built
            // separately from the INI.
            CIO io = SearchBackplane().Single(x => x.slotLocate == 1);
            CIO probe = new CIO();
            probe.usePort = 0;
            probe.slotLocate = 1;
            Assert.True(Document.LoadModuleINI("87057", ref probe));
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_dio_online") + "/";
            Directory.CreateDirectory(dir);
            File.Delete(dir + "S1_87057.ini");
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = dir;
            Timer answer = AnswerSave("online test");
            CmdDebug cmd = new CmdDebug("Probe");
            IOAPI.uart_Open(0);
            try
            {
                // 0x0201 sets DO0 and DO9. The first step waits for DO9 to prove the window read
                // the module.
                Assert.Equal(0, DIOProtocol.WriteDO(probe, ref cmd, 0x0201));
                List<string> log = RunWindow<UI_DIO>(io, false,
                    f => Find<CheckBox>(f, "DO9").Checked,
                    f =>
                    {
                        Click(Find<CheckBox>(f, "DO15"));
                        Click(Find<Button>(f, "btnPowerOn"));
                        Find<CheckBox>(f, "ckEnable").Checked = true;
                        Find<NumericUpDown>(f, "txtTimeout").Value = 100;
                        Click(Find<Button>(f, "btnSetWDT"));
                        Click(Find<Button>(f, "btnSaveAs"));
                        return true;
                    });
                Assert.Empty(log);
                uint po = 0;
                Assert.Equal(0, DIOProtocol.GetDOPowerON(probe, ref cmd, ref po, new byte[16]));
                // 0x0201 plus DO15 (0x8000) gives 0x8201, stored as the power-on value by
                // btnPowerOn.
                Assert.Equal(0x8201u, po);
                string ini = File.ReadAllText(dir + "S1_87057.ini");
                Assert.Contains("C09=4082013EF", ini);      // DO_POWER_ON_VALUE
                Assert.Contains("C0B=7E316421F", ini);      // the host watchdog on, 10.0 s
            }
            finally
            {
                // Turns the host watchdog off again (timeout 100, 10.0 s), so later tests can
                // write outputs.
                Protocol.SetHostWDT(probe, ref cmd, 0, 100);
                IOAPI.uart_Close(0);
                answer.Stop();
                Document.autoConfigPath = oldPath;
            }
        }

        [Fact]
        public void OfflineProtocol_ReadsAndWritesTheCommandDatabase()
        {
            CIO io = Offline("7060", 5);

            CmdDebug cmd = new CmdDebug("SetModuleConfig");
            Assert.Equal(0, Protocol.SetModuleConfig(io, ref cmd, 0x12, 0x40, 0x0A, 0x40));
            byte tt = 0, cc = 0, ff = 0;
            Assert.Equal(0, Protocol.GetModuleConfig(io, ref cmd, ref tt, ref cc, ref ff));
            // The four values come back as hex pairs in order: 12 40 0A 40.
            Assert.Equal("!1240" + "0A40", cmd.rec);
            Assert.Equal(0x0A, cc);

            Assert.Equal(0, DIOProtocol.SetSafeValue(io, ref cmd, 0x9));
            uint value = 0;
            byte[] bits = new byte[4];
            Assert.Equal(0, DIOProtocol.GetDOSafeValue(io, ref cmd, ref value, bits));
            Assert.Equal(9u, value);
            // 9 is binary 1001; the bits are listed lowest channel first.
            Assert.Equal(new byte[] { 1, 0, 0, 1 }, bits);

            // the 7060 has no DI_REVERSE entry: the database refuses it
            Assert.NotEqual(0, DIOProtocol.SetDIReverseFlag(io, ref cmd, 1));
        }

        [Fact]
        public void HostWatchdog_TimesOutFlagsAndClears()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            CIO io = Bus(1, "7060", "A1.06");
            CmdDebug cmd = new CmdDebug("WDT");
            try
            {
                short enable = 0, timeout = 0, status = 0;
                // The timeout is 2 in units of 0.1 s, so the 400 ms sleep is enough for it to
                // expire.
                Assert.Equal(0, Protocol.SetHostWDT(io, ref cmd, 1, 2));
                Assert.Equal(0, Protocol.GetHostWDT(io, ref cmd, ref enable, ref timeout));
                Assert.Equal(1, enable);
                Assert.Equal(2, timeout);
                System.Threading.Thread.Sleep(400);
                Assert.Equal(0, Protocol.GetModuleStatus(io, ref cmd, ref status));
                Assert.Equal(0x84, status);
                // While the watchdog flag is set, an output write is refused.
                Assert.NotEqual(0, DIOProtocol.WriteDO(io, ref cmd, 1));
                Assert.Equal(0, Protocol.ClearWDTFlag(io, ref cmd));
            }
            finally
            {
                // Disables the watchdog; 0x64 = 100 restores the 10.0 s timeout.
                Protocol.SetHostWDT(io, ref cmd, 0, 0x64);
                IOAPI.uart_Close(1);
            }
        }
    }
}
