using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The universal I/O window (frmRemote_8KUIO) on the simulated I-8050 card in slot 0 of the
    /// remote 8K unit at COM1 address 3C, and the LC window (frmLC) on the simulated LC504 at 3D,
    /// both found by a search and opened through Utility.LoadIO; the LC temperature unit offline.
    /// </summary>
    [Collection("Sim")]
    public class UioLcTests
    {
        /// <summary>
        /// A second handle on the same bus module, used to read back what the window wrote. A slot
        /// of 0 or more marks a remote 8K card; -1 is a plain bus module.
        /// </summary>
        private static CIO Bus(short address, string id, short slot)
        {
            CIO io = new CIO();
            io.module.ID = id;
            io.module.Firmware = "A3.50";
            io.usePort = 1;
            io.netAddress = address;
            io.useBaudrate = (int)BAUD.B_9600;
            io.slotLocate = slot;
            io.module.remote8K = slot >= 0;
            // Asserted here so a missing INI fails at once rather than in a later read.
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }

        /// <summary>
        /// The card's directions (1 = DI) and channel states as the card reports them.
        /// </summary>
        private static void ReadCard(CIO probe, out ushort dirs, out uint states)
        {
            dirs = 0;
            states = 0;
            CmdDebug cmd = new CmdDebug("probe");
            Assert.Equal(0, DIOProtocol.GetUIOConfig(probe, ref cmd, ref dirs, new byte[16]));
            Assert.Equal(0, DIOProtocol.ReadDI(probe, ref cmd, ref states, new byte[16]));
        }

        [Fact]
        public void UIOWindow_On8050Card_SetsDirectionsWritesDOAndReadsDIInTheChosenLanguage()
        {
            CIO card = SearchBus(0x3C).Single(io => io.module.ID == "8050");
            Assert.Equal("DCON_8KUIO", card.module.moduleClass);
            // The window and the probe share port 1 at 9600.
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            string langFile = UseLanguage("8050", "UioTest", new[] { "tbPWM", "btnExit" }, new[] { "Kanaele", "Ende" });
            try
            {
                CIO probe = Bus(0x3C, "8050", 0);
                ushort dirs;
                uint states;
                List<string> log = RunWindow<frmRemote_8KUIO>(card, false,
                    f =>
                    {
                        Assert.Equal("Kanaele", Find<TabPage>(f, "tbPWM").Text);
                        Assert.Equal("Ende", Find<Button>(f, "btnExit").Text);
                        Assert.Equal("Event", Find<TabPage>(f, "tbEvent").Text);
                        // the Event tab: Save writes the list to log_report, Clear empties it
                        ListBox events = Find<ListBox>(f, "lstEvent");
                        events.Items.Add("uio test");
                        Click(Find<Button>(f, "btnSaveEvent"));
                        Assert.Equal("Save Event Log OK", Find<StatusBar>(f, "statusBar").Text);
                        Click(Find<Button>(f, "btnClear"));
                        Assert.Empty(events.Items);
                        // channels 0-7 inputs, 8-15 outputs, chosen in the window
                        for (int i = 0; i < 16; i++)
                            Find<ComboBox>(f, "cboMode" + i).SelectedIndex = i < 8 ? 1 : 0;
                        ReadCard(probe, out dirs, out states);
                        // Bit i is set when channel i is an input, so channels 0-7 as DI give
                        // 0x00FF.
                        Assert.Equal(0x00FF, dirs);
                        return true;
                    },
                    f =>
                    {
                        // every output flipped from its box (a click toggles it, then writes it)
                        ReadCard(probe, out dirs, out states);
                        for (int i = 8; i < 16; i++)
                        {
                            CheckBox box = Find<CheckBox>(f, "ckDO" + i);
                            Assert.True(box.Visible);
                            Click(box);
                        }
                        uint before = states;
                        ReadCard(probe, out dirs, out states);
                        // Only the output byte is compared, since channels 0-7 follow the card's
                        // inputs. Example: high byte 0x12 before the clicks must read back 0xED.
                        Assert.Equal((before ^ 0xFF00) & 0xFF00, states & 0xFF00);
                        return true;
                    },
                    f =>
                    {
                        // inputs: dival C3 on channels 0-7
                        ReadCard(probe, out dirs, out states);
                        for (int i = 0; i < 16; i++)
                        {
                            bool on = ((states >> i) & 1) == 1;
                            if (i < 8)
                            {
                                Label lamp = Find<Label>(f, "lbDI" + i);
                                // False means the window does not yet show the card's states, so
                                // this step is not done.
                                if (!lamp.Visible || lamp.Text != (on ? "ON" : "OFF"))
                                    return false;
                                // The off colour is dark green (0, 64, 0), not the control's
                                // default.
                                Assert.Equal(on ? Color.Lime : Color.FromArgb(0, 64, 0), lamp.BackColor);
                            }
                            else if (Find<CheckBox>(f, "ckDO" + i).Checked != on)
                                return false;
                        }
                        // 0xC3 means channels 0, 1, 6 and 7 are on.
                        Assert.Equal(0xC3u, states & 0xFF);
                        return true;
                    });
                Assert.Empty(log);
            }
            finally
            {
                // Restores the language file so later windows show their usual text.
                EndLanguage(langFile);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void TemperatureUnit_Offline_WorksOnTheCommandDatabase()
        {
            CIO io = Offline("87005", 6, address: 2);
            CmdDebug cmd = new CmdDebug("Offline");
            short unit = -1;
            Assert.Equal(0, AIProtocol.GetDisplayFormat(io, ref cmd, ref unit));
            // The offline unit starts at 0 and reads 1 once "F" is set.
            Assert.Equal(0, unit);
            Assert.Equal(0, AIProtocol.SetDisplayFormat(io, ref cmd, "F"));
            // The command carries the module address 2 given to Offline.
            Assert.Equal("~02DF", cmd.cmd);
            Assert.Equal(0, AIProtocol.GetDisplayFormat(io, ref cmd, ref unit));
            Assert.Equal(1, unit);
            int idx = 0;
            // The database entry stored for module 6 under TEMPERATURE_FORMAT after the set.
            Assert.Equal("7EDF21F", OffLineIO.GetCmd(6, "TEMPERATURE_FORMAT", ref idx));
        }

        [Fact]
        public void LCWindow_OnLC504_ReadsAndWritesRelayDIConnectionOnDelayWatchdogAndConfig()
        {
            CIO lc = SearchBus(0x3D).Single(io => io.module.ID == "LC504");
            Assert.Equal("LC_IO", lc.module.moduleClass);
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            CIO probe = Bus(0x3D, "LC504", -1);
            CmdDebug cmd = new CmdDebug("probe");
            // The relay state is kept from before the first write so finally can put it back.
            uint relays = 0;
            try
            {
                List<string> log = RunWindow<frmLC>(lc, false,
                    f =>
                    {
                        // dival 5: DI 0 and 2 on; DIP switches 0 and 1 on; the AI; the settings read
                        if (Find<Label>(f, "DI0").BackColor != Color.Lime || Find<Label>(f, "lbBit3").Text == "")
                            return false;
                        Assert.Equal(Color.Lime, Find<Label>(f, "DI2").BackColor);
                        Assert.NotEqual(Color.Lime, Find<Label>(f, "DI1").BackColor);
                        Assert.Equal(new[] { "DCON", "Software Configure", "AA = Rotoary", "INIT False" },
                            Enumerable.Range(0, 4).Select(i => Find<Label>(f, "lbBit" + i).Text));
                        Assert.Equal("+025.50", Find<Label>(f, "AIVal0").Text);
                        Assert.Equal(0x3D, (int)Find<NumericUpDown>(f, "txtAddress").Value);
                        Assert.Equal("0", Find<TextBox>(f, "txtOnDelay").Text);
                        Assert.False(Find<CheckBox>(f, "cKDIConnection").Checked);
                        Assert.True(Find<RadioButton>(f, "rdoC").Checked);
                        // temperature offset of the AI, one step up
                        Assert.Equal("+00.0", Find<TextBox>(f, "TO0").Text);
                        Click(Find<Button>(f, "TP0"));
                        Assert.Equal("+00.1", Find<TextBox>(f, "TO0").Text);
                        // relay 1 switched from the window
                        Assert.Equal(0, DIOProtocol.ReadDO(probe, ref cmd, ref relays, new byte[4]));
                        Click(Find<CheckBox>(f, "DO1"));
                        uint now = 0;
                        Assert.Equal(0, DIOProtocol.ReadDO(probe, ref cmd, ref now, new byte[4]));
                        // DO1 is bit 1. Example: relays 0 before the click reads 2 after it.
                        Assert.Equal(relays ^ 2u, now);
                        return true;
                    },
                    f =>
                    {
                        // All four settings are entered first, because the one Setting click
                        // writes them together.
                        Find<CheckBox>(f, "cKDIConnection").Checked = true;
                        Find<TextBox>(f, "txtOnDelay").Text = "300";
                        Find<RadioButton>(f, "rdoF").Checked = true;
                        Find<TextBox>(f, "txtDelayTime").Text = "5";
                        Find<Button>(f, "btnSetting").PerformClick();
                        short v = 0;
                        Assert.Equal(0, DIOProtocol.GetDIConnection(probe, ref cmd, ref v));
                        Assert.Equal(1, v);
                        Assert.Equal(0, DIOProtocol.GetONDelayTime(probe, ref cmd, ref v));
                        Assert.Equal(300, v);
                        Assert.Equal(0, AIProtocol.GetDisplayFormat(probe, ref cmd, ref v));
                        Assert.Equal(1, v);
                        Assert.Equal(0, Protocol.GetResponseDelayTime(probe, ref cmd, ref v));
                        Assert.Equal(5, v);
                        Assert.Equal("300", Find<TextBox>(f, "txtOnDelay").Text);
                        f.Controls.OfType<TabControl>().First().SelectedIndex = 2;
                        return true;
                    },
                    // the DI now drive the relays, after the ON delay
                    f => Enumerable.Range(0, 4).All(i => Find<CheckBox>(f, "DO" + i).Checked == (i == 0 || i == 2)),
                    f =>
                    {
                        // Turns off the host watchdog with a timeout of 50; the read-back must
                        // show off and 50.
                        Find<CheckBox>(f, "ckEnable").Checked = false;
                        Find<NumericUpDown>(f, "txtTimeout").Value = 50;
                        Find<Button>(f, "btnSetWDT").PerformClick();
                        short on = 1, timeout = 0;
                        Assert.Equal(0, Protocol.GetHostWDT(probe, ref cmd, ref on, ref timeout));
                        Assert.Equal(0, on);
                        Assert.Equal(50, timeout);
                        return true;
                    });
                Assert.Empty(log);
            }
            finally
            {
                // Undoes every setting the test changed, so later tests see the module as it was.
                // Results are not asserted, so one failed write does not skip the rest.
                DIOProtocol.SetDIConnection(probe, ref cmd, 0);
                AIProtocol.SetTemperOffset(probe, ref cmd, 0, 0);
                DIOProtocol.SetONDelayTime(probe, ref cmd, 0);
                AIProtocol.SetDisplayFormat(probe, ref cmd, "C");
                Protocol.SetResponseDelayTime(probe, ref cmd, 0);
                // Relays are written back only after DI connection is off, because while it is on
                // the DI drive the relays.
                DIOProtocol.WriteDO(probe, ref cmd, relays);
                IOAPI.uart_Close(1);
            }
        }
    }
}
