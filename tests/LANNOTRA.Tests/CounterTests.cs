/*
 * Drives the counter windows of simulated modules through the TestUtil helpers and then checks
 * module state with direct CFProtocol and i8KProtocol calls. Each window test gives Open a
 * callback that works as a small state machine. It keeps its phase in captured locals, returns
 * false while it waits or right after an action, and returns true once the expected display shows.
 * Tests that query the module after its window closes open serial port 1 themselves and close it
 * in finally. The 7080 tests put alarm status and mode back to 0, and the 87082 test turns its DO
 * off again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Jobs 4e, 4f, 4l: the counter windows on the simulated modules of stubs/modules.txt: the
    /// 7080 at 07, the remote 8K unit at 04 (an 8093 in slot 0, an 8084 in slot 2) and the 87082
    /// in slot 3 of the RU-87P4 at 20 (address 24) on COM1, and the I-8084W in backplane slot 7;
    /// each opened through its plug-in.
    /// </summary>
    [Collection("Sim")]
    public class CounterTests
    {
        /// <summary>
        /// Reads channel ch's counter box. An empty box gives -1, so callers can wait for a first
        /// reading, as distinct from a count of 0. Any other text must parse as a long.
        /// </summary>
        private static long Value(Form f, int ch)
        {
            string s = Find<TextBox>(f, "txtCnt" + ch.ToString()).Text;
            return s == string.Empty ? -1 : long.Parse(s);
        }

        /// <summary>
        /// Builds a card of the remote unit at address 4 on port 1 from its slot, ID and firmware,
        /// then fills the rest from the module INI.
        /// </summary>
        private static CIO RemoteCard(string id, short slot)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 4;
            io.slotLocate = slot;
            io.module.remote8K = true;
            io.module.ID = id;
            io.module.Firmware = "A3.50";
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }

        [Fact]
        public void Remote8093Window_ReadsEncodersSetsModeAndClears()
        {
            CIO io = RemoteCard("8093", 0);
            long before = -1, after = -1;
            short mode = -1, xor = -1;
            // Phase one waits until channel 0 has counted to at least 100 and mode box 1 shows
            // index 3. Phase two passes once the clear has brought channel 0 below the count
            // captured before.
            bool done = Open(io, true, (f, n) =>
            {
                if (before < 0)
                {
                    if (Value(f, 0) < 100 || Find<ComboBox>(f, "cboMode1").SelectedIndex != 3)
                        return false;
                    before = Value(f, 0);
                    Find<ComboBox>(f, "cboMode1").SelectedIndex = 0;       // Stop
                    CmdDebug cmd = new CmdDebug("Get8KConfig");
                    // Reads counter 1's mode and xor from the module right after the mode box
                    // changed; the asserts expect 0 for both.
                    i8KProtocol.Get8KConfig(io, ref cmd, 1, ref mode, ref xor);
                    Find<Button>(f, "btnClr0").PerformClick();
                    return false;
                }
                after = Value(f, 0);
                return after < before;
            });
            Assert.True(done, "count " + before + " then " + after);
            Assert.Equal(0, mode);
            Assert.Equal(0, xor);
        }

        [Fact]
        public void Remote8084Window_ReadsCountersSetsModeAndXorAndClears()
        {
            CIO io = RemoteCard("8084", 2);
            long before = -1;
            int step = 0;
            bool done = Open(io, true, (f, n) =>
            {
                switch (step)
                {
                    case 0:
                        // Waits until all 8 boxes show a reading before changing anything.
                        if (Enumerable.Range(0, 8).Any(ch => Value(f, ch) < 0))
                            return false;
                        Find<ComboBox>(f, "cboMode3").SelectedIndex = 1;       // Frequency
                        Click(Find<CheckBox>(f, "ckXor5"));
                        before = Value(f, 0);
                        Find<Button>(f, "btnClr0").PerformClick();
                        step = 1;
                        return false;
                    default:
                        // Passes once channel 3, now set to Frequency, reads 40 and the clear has
                        // brought channel 0 below its earlier count.
                        return Value(f, 3) == 40 && Value(f, 0) < before;
                }
            });
            Assert.True(done);
            short mode = -1, xor = -1;
            CmdDebug cmd = new CmdDebug("Get8KConfig");
            // The window has closed by now, so port 1 is opened again to query the card directly.
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                // Channel 5's xor was toggled by ckXor5, and channel 3's mode 1 was chosen in
                // cboMode3.
                Assert.Equal(0, i8KProtocol.Get8KConfig(io, ref cmd, 5, ref mode, ref xor));
                Assert.Equal(1, xor);
                Assert.Equal(0, i8KProtocol.Get8KConfig(io, ref cmd, 3, ref mode, ref xor));
                Assert.Equal(1, mode);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void I8084WWindow_ReadsTheSlotCardThroughThePlatformLibrary()
        {
            CIO io = new CIO();
            io.usePort = 0;
            io.slotLocate = 7;
            // Platform.ChangeToSlot(7) gives the ID of the card in backplane slot 7, whose INI
            // selects the I8084W class used on port 0.
            io.module.ID = Platform.ChangeToSlot(7);
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            Assert.Equal("I8084W", io.module.moduleClass);
            long before = -1;
            string title = string.Empty;
            bool done = Open(io, true, (f, n) =>
            {
                if (before < 0)
                {
                    // Waits until counter 7 reaches 40, then captures the title, switches channel
                    // 2 to Frequency and clears counter 7.
                    if (Value(f, 7) < 40)
                        return false;
                    title = f.Text;
                    Find<ComboBox>(f, "cboMode2").SelectedIndex = 1;       // Frequency
                    before = Value(f, 7);
                    Find<Button>(f, "btnClr7").PerformClick();
                    return false;
                }
                // Passes once channel 2 reads 30 and counter 7 is below the value captured before
                // the clear.
                return Value(f, 2) == 30 && Value(f, 7) < before;
            });
            Assert.True(done);
            Assert.Equal("8084W Slot[7]", title);
        }

        [Fact]
        public void Alarm7080Panel_ReadsAndSetsAlarmLimitStatusAndDO()
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 7;
            io.module.ID = "7080";
            io.module.Firmware = "A1.05";
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            int step = 0;
            string do0 = string.Empty;
            bool done = Open(io, true, (f, n) =>
            {
                switch (step)
                {
                    case 0:
                        // Waits for a first reading of channel 0 with the alarm mode box at index
                        // 0.
                        if (Value(f, 0) < 0 || Find<ComboBox>(f, "cboCFAlarmMode").SelectedIndex != 0)
                            return false;
                        Find<TabControl>(f, "tab84").SelectedTab = Find<TabPage>(f, "tbAlarm");
                        Find<TextBox>(f, "txtAlarmLimit0").Text = "50";
                        // 4000000000 is larger than int.MaxValue but fits the uint limit that
                        // GetAlarmHiLimit_CF returns.
                        Find<TextBox>(f, "txtAlarmLimit1").Text = "4000000000";
                        Find<ComboBox>(f, "cboAlarmType0").SelectedIndex = 1;    // enable
                        Find<ComboBox>(f, "cboAlarmType1").SelectedIndex = 0;
                        Find<Button>(f, "btnSetAlarm").PerformClick();
                        step = 1;
                        return false;
                    case 1:
                        // Phase two waits until DO0's label shows channel 0's high alarm as on,
                        // because the count has passed limit 50. It then clicks DO1.
                        do0 = Find<CheckBox>(f, "ckDO0").Text;
                        if (do0 != "Ch 0 Hi-Alarm ON")
                            return false;
                        Click(Find<CheckBox>(f, "ckDO1"));
                        step = 2;
                        return false;
                    default:
                        return Find<CheckBox>(f, "ckDO1").Text == "DO 1 ON";
                }
            });
            Assert.True(done, "DO0: " + do0);
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CmdDebug cmd = new CmdDebug("Check");
                uint limit = 0;
                short state = -1;
                byte[] dobits = new byte[2];
                // With the window closed, the module itself is read: limit 50, state 1 for alarm
                // channel 0, and both DO bits set.
                Assert.Equal(0, CFProtocol.GetAlarmHiLimit_CF(io, ref cmd, 0, ref limit));
                Assert.Equal(50u, limit);
                Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 0, ref state, dobits));
                Assert.Equal(1, state);
                Assert.Equal(new byte[] { 1, 1 }, dobits);
                // while alarm 0 drives DO0, a DO write keeps it; alarm mode 1 refuses DO writes
                Assert.Equal(0, CFProtocol.SetModuleMode_CF(io, ref cmd, 1));
                Assert.Equal(0, CFProtocol.SetAlarmStatus_CF(io, ref cmd, 1, (byte)'M'));
                Assert.Equal(Protocol.ERR_REJECTED, CFProtocol.SetDOOutput_CF(io, ref cmd, 0));
                // Alarm status 1 and the module mode go back to 0, so later tests start in alarm
                // mode 0.
                Assert.Equal(0, CFProtocol.SetAlarmStatus_CF(io, ref cmd, 1, 0));
                Assert.Equal(0, CFProtocol.SetModuleMode_CF(io, ref cmd, 0));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// Alarm mode 1 with channel 0 in Latch and its alarm latched on: DO0 can be clicked, and
        /// the click clears the latch on the module.
        /// </summary>
        [Fact]
        public void Alarm7080Panel_LatchedAlarm_ClickOnTheDOClearsTheLatch()
        {
            // Bus builds the 7080 at address 7 with firmware A1.05.
            CIO io = Bus(7, "7080", "A1.05");
            CmdDebug cmd = new CmdDebug("Latch");
            short state = -1;
            byte[] dobits = new byte[2];
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                // counter 0 passes limit 0 and latches DO0; then only the latch holds it on
                Assert.Equal(0, CFProtocol.SetModuleMode_CF(io, ref cmd, 1));
                Assert.Equal(0, CFProtocol.SetAlarmHiLimit_CF(io, ref cmd, 0, 0));
                Assert.Equal(0, CFProtocol.SetAlarmStatus_CF(io, ref cmd, 1, (byte)'L'));
                Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 1, ref state, dobits));
                Assert.Equal(0, CFProtocol.SetAlarmHiLimit_CF(io, ref cmd, 0, 0xFFFFFFFF));
                bool clicked = false;
                // Each call selects the alarm tab and clicks DO0 once, only while it shows the
                // alarm on and is enabled. The test finishes when the label turns to OFF.
                bool done = Open(io, false, (f, n) =>
                {
                    Find<TabControl>(f, "tab84").SelectedTab = Find<TabPage>(f, "tbAlarm");
                    CheckBox do0 = Find<CheckBox>(f, "ckDO0");
                    if (!clicked && do0.Text == "Ch 0 Hi-Alarm ON" && do0.Enabled)
                    {
                        Click(do0);
                        clicked = true;
                    }
                    return clicked && do0.Text == "Ch 0 Hi-Alarm OFF";
                });
                Assert.True(done, "clicked: " + clicked);
                Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 1, ref state, dobits));
                // State 2 and both DO bits off show that the latch was cleared on the module.
                Assert.Equal(2, state);
                Assert.Equal(new byte[] { 0, 0 }, dobits);
            }
            finally
            {
                // Status, limit and mode are reset even if the test fails, leaving the simulated
                // 7080 in mode 0 for the other "Sim" tests.
                CFProtocol.SetAlarmStatus_CF(io, ref cmd, 1, 0);
                CFProtocol.SetAlarmHiLimit_CF(io, ref cmd, 0, 0xFFFFFFFF);
                CFProtocol.SetModuleMode_CF(io, ref cmd, 0);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Counter87082BehindTheHub_HasModeAndXorDisabled_CountsAndSetsItsDO()
        {
            // SearchBus(0x20) lists the modules found behind the unit at 0x20; the 87082 is picked
            // by its ID.
            CIO io = SearchBus(0x20).Single(x => x.module.ID == "87082");
            bool modeOrXor = true;
            int step = 0;
            bool done = Open(io, true, (f, n) =>
            {
                switch (step)
                {
                    case 0:
                        if (Value(f, 0) < 0 || Find<CheckBox>(f, "ckDO1").Text != "DO(1): OFF")
                            return false;
                        // Records whether mode box 0 or xor box 1 was enabled once readings had
                        // arrived; the test expects both to be disabled.
                        modeOrXor = Find<ComboBox>(f, "cboMode0").Enabled || Find<CheckBox>(f, "ckXor1").Enabled;
                        Click(Find<CheckBox>(f, "ckDO1"));
                        step = 1;
                        return false;
                    default:
                        // Passes once DO1 shows ON and channel 0 has counted above 0.
                        return Find<CheckBox>(f, "ckDO1").Text == "DO(1): ON" && Value(f, 0) > 0;
                }
            });
            Assert.True(done);
            Assert.False(modeOrXor);
            // The card found by the search carries address 0x24, not the unit's 0x20.
            Assert.Equal(0x24, io.netAddress);
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CmdDebug cmd = new CmdDebug("Check");
                // Writing DO output 0 switches the DO the window turned on back off.
                Assert.Equal(0, CFProtocol.SetDOOutput_CF(io, ref cmd, 0));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Search_ListsTheCounterCardsOfTheRemoteUnitWithTheirWindows()
        {
            List<CIO> found = SearchBus(4);
            CIO i8093 = found.Single(io => io.module.ID == "8093"), i8084 = found.Single(io => io.module.ID == "8084");
            // The unit itself, ID 8410, is listed first, ahead of its cards.
            Assert.Equal("8410", found[0].module.ID);
            Assert.True(i8093.module.remote8K);
            Assert.Equal(0, i8093.slotLocate);
            Assert.Equal("DCON_8K93", i8093.module.moduleClass);
            Assert.Equal(2, i8084.slotLocate);
            Assert.Equal("DCON_8K84", i8084.module.moduleClass);
            // The 8084's INI gives it 8 counter channels.
            Assert.Equal(8, i8084.module.cfCh);
        }

        [Fact]
        public void RemoteUnitSlots_AnswerForTheirCardsOnly()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO unit = RemoteCard("8093", 0);
                SlotIO slots = new SlotIO();
                CmdDebug cmd = new CmdDebug("GetSlotIO");
                // GetSlotIO reads the remote unit's slot IDs, and the test compares the first four
                // bytes.
                Assert.Equal(0, i8KProtocol.GetSlotIO(unit, ref cmd, slots, 2));
                Assert.Equal(new byte[] { 0x93, 0x55, 0x84, 0xFF }, slots.id.Take(4).ToArray());
                string name = string.Empty;
                unit.slotLocate = 2;
                // With slotLocate set to 2, the real-slot-ID query is expected to answer "!0484".
                Assert.Equal(0, i8KProtocol.GetMCURealSlotID(unit, ref cmd, ref name));
                Assert.Equal("!0484", name);
                int value = 0;
                unit.slotLocate = 3;        // empty slot
                // Slot 3 holds no card, so a counter read addressed to it is refused with
                // ERR_REJECTED.
                Assert.Equal(Protocol.ERR_REJECTED, CFProtocol.GetCounter_Freq_CF(unit, ref cmd, 0, (short)ckgetAI.getAI, ref value));
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void CounterSettings_Offline_WorkOnTheCommandDatabase()
        {
            // Offline builds a 7080 in slot 3 with address 1, so the calls below work on the
            // command database instead of a port.
            CIO io = Offline("7080", 3, address: 1);
            CmdDebug cmd = new CmdDebug("Offline");
            uint limit = 0;
            short state = -1;
            byte[] dobits = new byte[2];
            int value = 0;
            Assert.Equal(0, CFProtocol.SetAlarmHiLimit_CF(io, ref cmd, 1, 1234));
            Assert.Equal(0, CFProtocol.GetAlarmHiLimit_CF(io, ref cmd, 1, ref limit));
            Assert.Equal(1234u, limit);
            Assert.Equal(0, CFProtocol.SetAlarmStatus_CF(io, ref cmd, 0, 2));
            // DO output value 1 reads back as dobits {1, 0}. The state read back is the status 2
            // set for channel 0.
            Assert.Equal(0, CFProtocol.SetDOOutput_CF(io, ref cmd, 1));
            Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 0, ref state, dobits));
            Assert.Equal(2, state);
            Assert.Equal(new byte[] { 1, 0 }, dobits);
            // The offline writes land in slot 3's database, and GetCmd returns the command stored
            // under the CH1_CF_ALARM_STATUS title.
            Assert.Equal("40EA121F", OffLineIO.GetCmd(3, "CH1_CF_ALARM_STATUS", ref value));
            // A counter read is expected to fail offline, unlike the settings above.
            Assert.NotEqual(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, (short)ckgetAI.getAI, ref value));
        }
    }
}
