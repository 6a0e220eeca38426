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
    /// The analog cards of the simulated remote 8K unit at COM1 0C (an 8017 in slot 0, an 8024 AO
    /// card in slot 1, an 8019 thermocouple card in slot 2) in frmRemote8KAI through DCON_8KAI, and
    /// the 87024 AO module (COM1 03) in frmAI_VC with its AOCtrl, online and offline, and the
    /// 87026P, 7026 and 87028C offline.
    /// </summary>
    [Collection("Sim")]
    public class Remote8KAnalogTests
    {
        /// <summary>
        /// Builds the CIO of one card of the remote unit at port 1, address 0x0C, without a search.
        /// The load must succeed or the card has no profile.
        /// </summary>
        private static CIO Card(string id, short slot)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 0x0C;
            io.useBaudrate = (int)BAUD.B_9600;
            io.slotLocate = slot;
            io.module.remote8K = true;
            io.module.ID = id;
            io.module.Firmware = "A3.50";
            io.module.moduleType = (short)MODULE_TYPE.Type_8kp;
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }

        [Fact]
        public void Remote8KAIWindow_On8019Card_ShowsValuesSetsTypeCJCOffsetsAndAlarms()
        {
            // The search lists the unit and its cards. The port is then opened for the window and
            // closed in finally.
            List<CIO> found = SearchBus(0x0C);
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                // The unit comes first and its cards follow in slot order, so found[3] is the 8019
                // in slot 2.
                Assert.Equal(new[] { "8410", "8017", "8024", "8019" }, found.Select(x => x.module.ID).ToArray());
                Assert.All(found.Skip(1), x => Assert.Equal("DCON_8KAI", x.module.moduleClass));
                CIO io = found[3];
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmRemote8KAI>(io, false, boxes,
                    // type K thermocouple, degC
                    f => Find<Label>(f, "AIVal1").Text == "+0100.0",
                    f =>
                    {
                        Assert.Equal("+0025.5", Find<Label>(f, "AIVal0").Text);
                        Select(Find<ComboBox>(f, "CT1"), "[0E]");
                        Click(Find<Button>(f, "TS1"));
                        Assert.StartsWith("[0E]", (string)Find<ComboBox>(f, "CT1").SelectedItem);
                        return true;
                    },
                    // the CJC temperature is read while a thermocouple channel exists
                    f => Find<TextBox>(f, "txtCJCTemper").Text == "25.3",
                    f =>
                    {
                        Click(Find<Button>(f, "btnUp"));
                        Assert.Equal("0.10", Find<TextBox>(f, "txtCJCOffset").Text);
                        Click(Find<Button>(f, "CN0"));
                        Assert.Equal("-0.10", Find<TextBox>(f, "CJC0").Text);
                        // Two clicks give +00.2, so each click adds 0.1 degC. The probe below
                        // reads 0.2 back from the card.
                        Click(Find<Button>(f, "TP2"));
                        Click(Find<Button>(f, "TP2"));
                        Assert.Equal("+00.2", Find<TextBox>(f, "TO2").Text);
                        Assert.True(Find<Button>(f, "TP2").Enabled);
                        return true;
                    },
                    f => Find<TextBox>(f, "txtCJCTemper").Text == "25.4",
                    f =>
                    {
                        // high alarm of channel 0 (25.5 degC): latch above 30, to DO slot 1 ch 3
                        Find<CheckBox>(f, "ckEnHiDOMap").Checked = true;
                        Find<ComboBox>(f, "cboHiDOSlot").SelectedIndex = 1;
                        Find<ComboBox>(f, "cboHiDOCh").SelectedIndex = 3;
                        Find<ComboBox>(f, "cboHiAlarmType").SelectedIndex = 2;
                        Find<TextBox>(f, "txtHiLimit").Text = "30";
                        // Posted so the click runs after this step returns. The box it opens would
                        // otherwise block the step.
                        f.BeginInvoke(new Action(() => Click(Find<Button>(f, "btnSetHiAlarm"))));
                        return true;
                    },
                    f => boxes.Count == 1,
                    f =>
                    {
                        // low alarm below 50, momentary, no DO
                        Find<CheckBox>(f, "ckEnLoDOMap").Checked = true;
                        Find<ComboBox>(f, "cboLoDOSlot").SelectedIndex = 0;
                        Find<ComboBox>(f, "cboLoDOCh").SelectedIndex = 0;
                        Find<ComboBox>(f, "cboLoAlarmType").SelectedIndex = 1;
                        Find<TextBox>(f, "txtLoLimit").Text = "50";
                        f.BeginInvoke(new Action(() => Click(Find<Button>(f, "btnSetLoAlarm"))));
                        return true;
                    },
                    f => boxes.Count == 2 && Find<Label>(f, "lbLoStatus").BackColor == Color.Red,
                    f =>
                    {
                        Assert.Equal(Color.White, Find<Label>(f, "lbHiStatus").BackColor);
                        Assert.Equal("30", Find<TextBox>(f, "txtHiLimit").Text);
                        Assert.Equal(2, Find<ComboBox>(f, "cboHiAlarmType").SelectedIndex);
                        Assert.Equal(1, Find<ComboBox>(f, "cboHiDOSlot").SelectedIndex);
                        Assert.Equal(3, Find<ComboBox>(f, "cboHiDOCh").SelectedIndex);
                        Assert.True(Find<CheckBox>(f, "ckEnHiDOMap").Checked);
                        return true;
                    });
                Assert.Empty(log);
                Assert.Equal(new[] { "Cofigure OK", "Cofigure OK" }, boxes);

                // Reads through a separate CIO, so the values come from the card, not from the
                // window.
                CIO probe = Card("8019", 2);
                CmdDebug cmd = new CmdDebug("probe");
                byte tt = 0;
                Assert.Equal(0, Protocol.GetChTypeCode(probe, ref cmd, 1, ref tt));
                Assert.Equal(0x0E, tt);
                float v = 0;
                Assert.Equal(0, AIProtocol.GetTemperOffset(probe, ref cmd, 2, ref v));
                Assert.Equal(0.2f, v, 3);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void Remote8KAIWindow_On8024Card_InTheChosenLanguage_WritesAndReadsBackOutputPowerOnAndType()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            // Only tbAI and btnExit are translated. tbConfiguration keeps its default caption,
            // which the first step checks.
            string langFile = UseLanguage("8024", "AnalogTest8K", new[] { "tbAI", "btnExit" }, new[] { "Ausgaenge", "Ende" });
            try
            {
                CIO io = Card("8024", 1);
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmRemote8KAI>(io, false, boxes,
                    f => Find<Label>(f, "AOVal2").Text == "-02.500",
                    f =>
                    {
                        Assert.Equal("Ausgaenge", Find<TabPage>(f, "tbAI").Text);
                        Assert.Equal("Ende", Find<Button>(f, "btnExit").Text);
                        Assert.Equal("Configuration", Find<TabPage>(f, "tbConfiguration").Text);
                        Assert.Equal("05.000", Find<Label>(f, "AOVal1").Text);
                        Assert.StartsWith("[33]", (string)Find<ComboBox>(f, "CT0").SelectedItem);
                        Find<TextBox>(f, "txtAO0").Text = "7.5";
                        Click(Find<Button>(f, "AO0"));
                        return true;
                    },
                    f => Find<Label>(f, "AOVal0").Text == "07.500",
                    f =>
                    {
                        Click(Find<Button>(f, "btnSetPowerOn"));
                        Select(Find<ComboBox>(f, "CT3"), "[32]");
                        Assert.StartsWith("[32]", (string)Find<ComboBox>(f, "CT3").SelectedItem);
                        return true;
                    });
                Assert.Empty(log);
                Assert.Empty(boxes);

                CmdDebug cmd = new CmdDebug("probe");
                float v = 0;
                int hex = 0;
                // Channel 0's power-on value is the 7.5 written just before btnSetPowerOn. cmd.cmd
                // holds the last command sent.
                Assert.Equal(0, AOProtocol.GetPowerOn_AO(io, ref cmd, 0, 0, ref v, ref hex));
                Assert.Equal(7.5f, v);
                Assert.Equal("$0CS1C07", cmd.cmd);
                byte tt = 0;
                Assert.Equal(0, Protocol.GetChTypeCode(io, ref cmd, 3, ref tt));
                Assert.Equal(0x32, tt);
            }
            finally
            {
                EndLanguage(langFile);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_On87024_WritesReadsBackAndSetsPowerOnAndSafeValues()
        {
            // The 87024 answers at 115200, as in the bus search.
            IOAPI.uart_Open(1, 115200, 8, 0, 1);
            try
            {
                CIO io = Bus(3, "87024", "A1.02", BAUD.B_115200);
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmAI_VC>(io, false, boxes,
                    // the read-back is the second AOVal label of a channel
                    f => Find<Label>(f, "AOVal2", 1).Text == "10.000",
                    f =>
                    {
                        Find<TextBox>(f, "txtAO3").Text = "3.25";
                        Click(Find<Button>(f, "AO3"));
                        return true;
                    },
                    f => Find<Label>(f, "AOVal3", 1).Text == "03.250" && Find<Label>(f, "AOVal3").Text == "03.250",
                    f =>
                    {
                        Click(Find<Button>(f, "btnSetPowerOn"));
                        Click(Find<Button>(f, "btnSetSafeValue"));
                        return true;
                    });
                Assert.Empty(log);
                Assert.Empty(boxes);

                CmdDebug cmd = new CmdDebug("probe");
                float v = 0;
                int hex = 0;
                Assert.Equal(0, AOProtocol.GetPowerOn_AO(io, ref cmd, 0, 3, ref v, ref hex));
                Assert.Equal(3.25f, v);
                Assert.Equal(0, AOProtocol.GetSafeValue_AO(io, ref cmd, 0, 3, ref v, ref hex));
                Assert.Equal(3.25f, v);
                Assert.Equal("~034" + "3", cmd.cmd);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// Power-on and safe values are taken from the live outputs; saving them must leave those
        /// outputs unchanged.
        /// </summary>
        [Fact]
        public void AIWindow_On87024_SetPowerOnAndSafeValueKeepTheLiveOutputs()
        {
            IOAPI.uart_Open(1, 115200, 8, 0, 1);
            try
            {
                CIO io = Bus(3, "87024", "A1.02", BAUD.B_115200);
                CmdDebug cmd = new CmdDebug("probe");
                float[] before = new float[4], after = new float[4];
                int hex = 0;
                for (short ch = 0; ch < 4; ch++)
                    Assert.Equal(0, AOProtocol.Read_AO(io, ref cmd, ch, 0, ref before[ch], ref hex));
                List<string> log = RunWindow<frmAI_VC>(io, false,
                    f => Find<Label>(f, "AOVal2", 1).Text == "10.000",
                    f =>
                    {
                        Click(Find<Button>(f, "btnSetPowerOn"));
                        Click(Find<Button>(f, "btnSetSafeValue"));
                        return true;
                    });
                Assert.Empty(log);
                for (short ch = 0; ch < 4; ch++)
                    Assert.Equal(0, AOProtocol.Read_AO(io, ref cmd, ch, 0, ref after[ch], ref hex));
                Assert.Equal(before, after);
                // Channel 2's stored power-on value is the 10.000 shown live when the window
                // opened.
                Assert.Equal(0, AOProtocol.GetPowerOn_AO(io, ref cmd, 0, 2, ref after[2], ref hex));
                Assert.Equal(10f, after[2]);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_Offline87024_SetsPowerOnAndSafeValuesInTheDatabaseAndSaves()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_ao") + "/";
            Directory.CreateDirectory(dir);
            // A file left by an earlier run is deleted, so the checks read only what this run
            // saved.
            File.Delete(dir + "S5_87024.ini");
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = dir;
            CIO io = Offline("87024", 5, "0", port: 0);
            // Answers the save dialog with the description the file must then hold. It is stopped
            // in finally.
            Timer answer = AnswerSave("ao test");
            try
            {
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmAI_VC>(io, true, boxes,
                    f => Find<TextBox>(f, "txtAO1").Text == "0.000",
                    f =>
                    {
                        // Order matters: power-on is stored while the output is 4.5 and the safe
                        // value while it is 2. The saved entries therefore carry +04.500 and
                        // +02.000.
                        Find<TextBox>(f, "txtAO1").Text = "4.5";
                        Click(Find<Button>(f, "AO1"));
                        Click(Find<Button>(f, "btnSetPowerOn"));
                        Find<TextBox>(f, "txtAO1").Text = "2";
                        Click(Find<Button>(f, "AO1"));
                        Click(Find<Button>(f, "btnSetSafeValue"));
                        Click(Find<Button>(f, "btnSaveAs"));
                        return true;
                    });
                Assert.Empty(log);
                Assert.Empty(boxes);
                CmdDebug cmd = new CmdDebug("offline");
                float v = 0;
                int hex = 0;
                Assert.Equal(0, AOProtocol.GetPowerOn_AO(io, ref cmd, 0, 1, ref v, ref hex));
                Assert.Equal(4.5f, v);
                string ini = File.ReadAllText(dir + "S5_87024.ini");
                Assert.Contains("Description=ao test", ini);
                Assert.Contains("7E6P1+04.50021P", ini);
                Assert.Contains("231+04.5003EF", ini);
                Assert.Contains("7E6S1+02.00021P", ini);
            }
            finally
            {
                answer.Stop();
                Document.autoConfigPath = oldPath;
            }
        }

        /// <summary>
        /// The 87026P and the 7026 offline: their AO channels' type codes are 0x30-0x35 and their
        /// inputs have a range each (no module type code), so the window opens with no box and no
        /// reset; an output type and a safe value chosen (the profiles have no FOR and COMPARE
        /// entries for the safe value) and CH1's power-on template are saved under their channels.
        /// The 87028C, a type per output and no inputs, has no module type code either, and its
        /// saved comment names the chosen output range. The 87022's profile has no EEP entries:
        /// the safe value is its FOR and COMPARE entries'. Each listed type is stored as listed,
        /// and the stored safe value is read back.
        /// </summary>
        [Theory]
        [InlineData("87026P", "[32]", "[33]", "C01=249032021F", "C09=7E6S1+05.00021P", "C0C=7E6P1+00.00021P", "C25=24E0321F")]
        [InlineData("7026", "[32]", "[33]", "C01=249032021F", "C09=7E6S1+05.00021P", "C0C=7E6P1+00.00021P", "C1F=24E0321F")]
        [InlineData("87028C", "[02]", "[00]", "C01=24902021F", "C09=7E6S1+05.00021P", "C0C=7E6P1+00.00021P", "CH0_SET_RANGE_SLEW=Type Code=> [&2]h 0 V ~ +10 V ")]
        [InlineData("87022", "[04]", "[00]", "C01=24904021F", "C0C=23+05.0003EF", "C0D=231+05.0003EF")]
        public void AIWindow_Offline87026PAnd7026_OpenWithoutErrorsAndSaveChosenValuesUnderTheirChannels(string id, string chosenType, string ch1Type, string chosenEntry, params string[] lines)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_ao") + "/";
            Directory.CreateDirectory(dir);
            File.Delete(dir + "S6_" + id + ".ini");
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = dir;
            CIO io = Offline(id, 6, "A1.00", port: 0);
            Timer answer = AnswerSave(id + " test");
            List<string> errors = new List<string>();
            EventCenter.ExceptionHandler h = (source, msg) => errors.Add(source + ": " + msg);
            EventCenter.ExceptionEvent += h;
            try
            {
                List<string> boxes = new List<string>();
                string type = null;
                // Waits for CT1 to have a selection and keeps its text for the ch1Type check.
                List<string> log = RunWindow<frmAI_VC>(io, true, boxes,
                    f => (type = (string)Find<ComboBox>(Field<AOCtrl>(f, "ao"), "CT1").SelectedItem) != null,
                    f =>
                    {
                        AOCtrl ao = Field<AOCtrl>(f, "ao");
                        ComboBox ct0 = Find<ComboBox>(ao, "CT0");
                        // The items are copied first in case choosing a type refills the list.
                        foreach (string item in ct0.Items.Cast<string>().ToList())
                        {
                            ct0.SelectedItem = item;
                            Click(Find<Button>(ao, "TS0"));
                            Assert.Equal(item, ct0.SelectedItem);
                        }
                        return true;
                    },
                    // posted, so that a box they raise is closed by the next tick
                    f => f.BeginInvoke((Action)(() =>
                    {
                        AOCtrl ao = Field<AOCtrl>(f, "ao");
                        Select(Find<ComboBox>(ao, "CT0"), chosenType);
                        Click(Find<Button>(ao, "TS0"));
                        Find<TextBox>(ao, "txtAO1").Text = "5";
                        Click(Find<Button>(ao, "AO1"));
                        Click(Find<Button>(ao, "btnSetSafeValue"));
                        Find<TextBox>(ao, "txtAO1").Text = "0";
                        Click(Find<Button>(ao, "AO1"));
                        Find<RadioButton>(ao, "rdoSA").Checked = true;
                    })) != null,
                    f => Find<Label>(Field<AOCtrl>(f, "ao"), "AOVal1").Text == "05.000",
                    f =>
                    {
                        Click(Find<Button>(f, "btnSaveAs"));
                        return true;
                    });
                Assert.Empty(log);
                Assert.Empty(boxes);
                Assert.Empty(errors);
                Assert.StartsWith(ch1Type, type);
                // firmware A1.00 has no response delay: the window removed it, and the DI counter
                // edge command that took its place is not printed as one
                string ini = File.ReadAllText(dir + "S6_" + id + ".ini");
                Assert.Contains("Description=" + id + " test", ini);
                Assert.Contains(chosenEntry, ini);
                Assert.All(lines, x => Assert.Contains(x, ini));
                Assert.DoesNotContain("RESPONSE_DELAY_TIME=", ini);
            }
            finally
            {
                EventCenter.ExceptionEvent -= h;
                answer.Stop();
                Document.autoConfigPath = oldPath;
            }
        }

        [Fact]
        public void Remote8KAIWindow_On8017Card_SetsTheCardsTypeAndDataFormat()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Card("8017", 0);
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmRemote8KAI>(io, false, boxes,
                    f => Find<Label>(f, "AIVal0").Text == "+05.123",
                    f =>
                    {
                        Assert.StartsWith("[08]", (string)Find<ComboBox>(f, "cboTypeCode").SelectedItem);
                        Assert.Equal(0, Find<ComboBox>(f, "cboDataFormat").SelectedIndex);
                        // +-5 V in % of FSR
                        Select(Find<ComboBox>(f, "cboTypeCode"), "[09]");
                        Find<ComboBox>(f, "cboDataFormat").SelectedIndex = 1;
                        Click(Find<Button>(f, "btnSetting"));
                        return true;
                    },
                    f => Find<Label>(f, "AIVal0").Text == "+100.00" && Find<Label>(f, "AIVal1").Text == "-025.00");
                Assert.Empty(log);
                Assert.Empty(boxes);
            }
            finally
            {
                CmdDebug cmd = new CmdDebug("restore");
                // The card's state stays in the simulator for later tests. Type 0x08 and format 0,
                // the values the test found, are put back.
                i8KProtocol.Set8KConfig(Card("8017", 0), ref cmd, -1, 0x08, 0x00);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void CardAlarm_StatusFollowsTheValueAndNoDOReadsBackAsNone()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Card("8017", 0);      // channel 0 reads +5.123 V
                CmdDebug cmd = new CmdDebug("alarm");
                // The outputs start at -1, so a call that leaves them unset fails the checks.
                short hi = -1, lo = -1, slot = 0, ch = 0, mode = -1;
                Assert.Equal(0, i8KProtocol.Set_8K_AlarmMode(io, ref cmd, 0, 1, 1));
                // A limit of 6 is above the 5.123 V reading, so the high status stays 0. At 5 it
                // turns 1.
                Assert.Equal(0, i8KProtocol.Set_8K_AlarmLimit(io, ref cmd, 0, 0x08, 1, 6f));
                Assert.Equal("$0CS0C0AHU+06.000", cmd.cmd);
                Assert.Equal(0, i8KProtocol.Get_8K_AlarmStatus(io, ref cmd, 0, ref hi, ref lo));
                Assert.Equal(0, hi);
                Assert.Equal(0, i8KProtocol.Set_8K_AlarmLimit(io, ref cmd, 0, 0x08, 1, 5f));
                Assert.Equal(0, i8KProtocol.Get_8K_AlarmStatus(io, ref cmd, 0, ref hi, ref lo));
                Assert.Equal(1, hi);
                // -1 for slot and channel means no DO, and it reads back as -1.
                Assert.Equal(0, i8KProtocol.Set_8K_AlarmConnection(io, ref cmd, 0, 1, -1, -1));
                Assert.Equal(0, i8KProtocol.Get_8K_AlarmConnection(io, ref cmd, 0, 1, ref slot, ref ch));
                Assert.Equal(-1, slot);
                Assert.Equal(-1, ch);
                // After switching the mode to 0, the high status reads 0 again, although the limit
                // of 5 is still below the value.
                Assert.Equal(0, i8KProtocol.Set_8K_AlarmMode(io, ref cmd, 0, 1, 0));
                Assert.Equal(0, i8KProtocol.Get_8K_AlarmMode(io, ref cmd, 0, 1, ref mode));
                Assert.Equal(0, mode);
                Assert.Equal(0, i8KProtocol.Get_8K_AlarmStatus(io, ref cmd, 0, ref hi, ref lo));
                Assert.Equal(0, hi);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void TemperatureAndCJCOffsets_Offline_AreCodedAsTheCommandsGiveThem()
        {
            CIO io = Offline("87019R", 6, "0", 1);
            CmdDebug cmd = new CmdDebug("offline");
            float v = 0;
            // 0.1 degC steps as a signed byte
            Assert.Equal(0, AIProtocol.SetTemperOffset(io, ref cmd, 2, -0.5f));
            Assert.Equal("@01A2C2TFB", cmd.cmd);
            Assert.Equal(0, AIProtocol.GetTemperOffset(io, ref cmd, 2, ref v));
            Assert.Equal(-0.5f, v, 3);
            Assert.Equal(Protocol.ERR_REJECTED, AIProtocol.SetTemperOffset(io, ref cmd, 2, 13f));
            // a "19" model counts the CJC offset in hundredths of a degree
            Assert.Equal(0, AIProtocol.SetCJCOffset(io, ref cmd, -1, -25));
            Assert.Equal("$019-0019", cmd.cmd);
            Assert.Equal(0, AIProtocol.GetCJCOffset(io, ref cmd, -1, ref v));
            Assert.Equal(-0.25f, v, 3);
        }
    }
}
