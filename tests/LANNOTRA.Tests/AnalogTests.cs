/*
 * Drives the analog input window against modules on COM1 and against the offline command database,
 * then checks the result by querying the module directly or by reading the saved file. Most tests
 * open the port, open frmAI_VC through RunWindow with a chain of lambdas, and then assert on the
 * log it returns. In that chain, some lambdas only test the window's text, and the others change
 * controls and return true. A second CIO with its own CmdDebug reads the module behind the
 * window's back. The port is always closed in finally. The last two tests call the conversion and
 * protocol methods without a window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The analog input window (frmAI_VC through DCON_7KAI) on the simulated 7017R (COM1 0B), 7012D
    /// (08) and 7014D (09), and offline on the command database.
    /// </summary>
    [Collection("Sim")]
    public class AnalogTests
    {
        [Fact]
        public void AIWindow_On7017R_ShowsValuesSetsTypeCodeEnableAndDataFormat()
        {
            // Opened before RunWindow and closed in finally, so the next test in the serial "Sim"
            // collection can open COM1 again.
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Bus(0x0B, "7017R", "B3.10");
                // A second handle on the same module, address 0B. Its reads go straight to the
                // module, not through the window's state.
                CIO probe = Bus(0x0B, "7017R", "B3.10");
                CmdDebug cmd = new CmdDebug("probe");
                List<string> log = RunWindow<frmAI_VC>(io, false,
                    // type 08 (+-10 V) in engineering units
                    f => Find<Label>(f, "AIVal5").Text == "+06.500",
                    f =>
                    {
                        // Checked only after AIVal5 has shown a value, so channel 7 has also been
                        // read by then.
                        Assert.Equal("-08.000", Find<Label>(f, "AIVal7").Text);
                        ComboBox ct = Find<ComboBox>(f, "CT3");
                        Assert.StartsWith("[08]", (string)ct.SelectedItem);
                        Select(ct, "[09]");
                        Click(Find<Button>(f, "TS3"));
                        // Unchecks channel 1's enable. This is checked below as mask 0xFD, which
                        // has only bit 1 clear.
                        Click(Find<CheckBox>(f, "En1"));
                        return true;
                    },
                    // channel 3 now +-5 V: its value in that range's format
                    f => Find<Label>(f, "AIVal3").Text == "+4.0000",
                    f =>
                    {
                        byte tt = 0;
                        uint mask = 0;
                        // Channel 3 reads back type 09, so the TS3 click wrote the combo's new
                        // type to the module.
                        Assert.Equal(0, Protocol.GetChTypeCode(probe, ref cmd, 3, ref tt));
                        Assert.Equal(9, tt);
                        Assert.Equal(0, AIProtocol.GetChannelEnable(probe, ref cmd, ref mask));
                        Assert.Equal(0xFDu, mask);
                        Assert.False(Find<CheckBox>(f, "En1").Checked);
                        // data format 2's complement hex, written with the module configuration
                        Find<ComboBox>(f, "cboDataFormat").SelectedIndex = 2;
                        Click(Find<Button>(f, "btnSetting"));
                        return true;
                    },
                    f => Find<Label>(f, "AIVal0").Text == "0CCD",
                    f =>
                    {
                        // Puts the engineering-units format back, so the module leaves this test
                        // showing +01.000 again.
                        Find<ComboBox>(f, "cboDataFormat").SelectedIndex = 0;
                        Click(Find<Button>(f, "btnSetting"));
                        return true;
                    },
                    f => Find<Label>(f, "AIVal0").Text == "+01.000");
                Assert.Empty(log);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        /// <summary>
        /// The configuration page of the 7017R (it has a response delay) with the Delay box left
        /// empty still writes the data format chosen with it to the module.
        /// </summary>
        [Fact]
        public void AIWindow_On7017R_EmptyDelayStillWritesTheDataFormat()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            // Created before the try so that the finally can use it to restore the configuration.
            CIO probe = Bus(0x0B, "7017R", "B3.10");
            CmdDebug cmd = new CmdDebug("probe");
            try
            {
                byte tt = 0, cc = 0, ff = 0;
                List<string> boxes = new List<string>();
                List<string> log = RunWindow<frmAI_VC>(Bus(0x0B, "7017R", "B3.10"), false, boxes,
                    f =>
                    {
                        // With the Delay box emptied, btnSetting must still write the data format
                        // chosen on the next line.
                        Find<TextBox>(f, "txtDelayTime").Text = "";
                        Find<ComboBox>(f, "cboDataFormat").SelectedIndex = 2;
                        // the empty delay is reported in a message box: clicked from the message
                        // loop, so that RunWindow's timer closes the box
                        f.BeginInvoke((System.Action)(() => Click(Find<Button>(f, "btnSetting"))));
                        return true;
                    },
                    f => Protocol.GetModuleConfig(probe, ref cmd, ref tt, ref cc, ref ff) == 0 && (ff & 3) == 2);
                Assert.Empty(log);
                // Exactly one message box appeared, the one for the empty delay.
                Assert.Single(boxes);
            }
            finally
            {
                // Writes the module's configuration back even if the test failed, because later
                // tests on address 0B read values in that configuration.
                Protocol.SetModuleConfig(probe, ref cmd, 0x0B, 0x08, 0x06, 0x00);
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_On7012D_WritesDOSetsAlarmThatDrivesTheDOAndLED()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Bus(8, "7012D", "B1.02");
                CIO probe = Bus(8, "7012D", "B1.02");
                CmdDebug cmd = new CmdDebug("probe");
                short mode = 0, doVal = 0, diVal = 0;
                List<string> log = RunWindow<frmAI_VC>(io, false,
                    f => Find<Label>(f, "AIVal0").Text == "+04.250",
                    f =>
                    {
                        // Turning DO0 on gives doVal 1. The second click turns it off again, so
                        // the later doVal of 2 comes from the alarm alone.
                        Click(Find<CheckBox>(f, "DO:0"));
                        Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmStatus_DIO(probe, ref cmd, ref mode, ref doVal, ref diVal));
                        Assert.Equal(1, doVal);
                        Assert.Equal(1, diVal);
                        Click(Find<CheckBox>(f, "DO:0"));
                        Find<TextBox>(f, "txtHiLimit0").Text = "3";
                        Find<TextBox>(f, "txtLoLimit0").Text = "-3";
                        // The first combo in aiAlarmCtrl sets the alarm mode. Index 1 reads back
                        // below as mode 1, a momentary alarm.
                        Find<Control>(f, "aiAlarmCtrl").Controls.OfType<ComboBox>().First().SelectedIndex = 1;
                        Click(Find<Button>(f, "btnSetAlarm"));
                        return true;
                    },
                    f =>
                    {
                        float hi = 0, lo = 0;
                        // The fourth argument picks the limit: 1 reads the high limit and 0 the
                        // low one.
                        Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmLimit(probe, ref cmd, -1, 1, ref hi));
                        Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmLimit(probe, ref cmd, -1, 0, ref lo));
                        Assert.Equal(3f, hi);
                        Assert.Equal(-3f, lo);
                        // 4.25 is past the high limit: momentary alarm, DO1 on
                        Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmStatus_DIO(probe, ref cmd, ref mode, ref doVal, ref diVal));
                        Assert.Equal(1, mode);
                        Assert.Equal(2, doVal);
                        // Writing the alarm leaves the text box as typed, without reformatting it.
                        Assert.Equal("3", Find<TextBox>(f, "txtHiLimit0").Text);
                        Find<ComboBox>(f, "cboLEDOption").SelectedIndex = 1;
                        Find<TextBox>(f, "txtLEDData").Text = "+12.34";
                        short led = 0;
                        // Selecting LED option 1 shows up on the module as LED mode 2.
                        // SetLEDData_CF is then accepted for "+12.34".
                        Assert.Equal(0, CFProtocol.GetLEDMode_CF(probe, ref cmd, ref led));
                        Assert.Equal(2, led);
                        Assert.Equal(0, CFProtocol.SetLEDData_CF(probe, ref cmd, "+12.34"));
                        // Alarm mode and LED option go back to index 0 before the window closes.
                        // The check after RunWindow expects mode 0.
                        Find<Control>(f, "aiAlarmCtrl").Controls.OfType<ComboBox>().First().SelectedIndex = 0;
                        Click(Find<Button>(f, "btnSetAlarm"));
                        Find<ComboBox>(f, "cboLEDOption").SelectedIndex = 0;
                        return true;
                    });
                Assert.Empty(log);
                Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmStatus_DIO(probe, ref cmd, ref mode, ref doVal, ref diVal));
                Assert.Equal(0, mode);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_On7012D_KeepsTheModulesAlarmLimits()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO probe = Bus(8, "7012D", "B1.02");
                CmdDebug cmd = new CmdDebug("probe");
                float hi = 0;
                // Limits of +5 and -5 are written before the window opens. The window must show
                // these instead of its own defaults.
                Assert.Equal(0, AIProtocol.SetSimpleAI_AlarmLimit(probe, ref cmd, -1, 8, 1, 5f));
                Assert.Equal(0, AIProtocol.SetSimpleAI_AlarmLimit(probe, ref cmd, -1, 8, 0, -5f));
                List<string> log = RunWindow<frmAI_VC>(Bus(8, "7012D", "B1.02"), false,
                    f => Find<Label>(f, "AIVal0").Text == "+04.250",
                    f =>
                    {
                        Assert.Equal("5", Find<TextBox>(f, "txtHiLimit0").Text);
                        Assert.Equal("-5", Find<TextBox>(f, "txtLoLimit0").Text);
                        return true;
                    });
                Assert.Empty(log);
                // Read again after closing, so closing the window did not overwrite the module's
                // high limit.
                Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmLimit(probe, ref cmd, -1, 1, ref hi));
                Assert.Equal(5f, hi);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_On7014D_LinearMappingReadsAndWrites()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO io = Bus(9, "7014D", "B1.03");
                CIO probe = Bus(9, "7014D", "B1.03");
                CmdDebug cmd = new CmdDebug("probe");
                List<string> log = RunWindow<frmAI_VC>(io, false,
                    f => Find<TextBox>(f, "txtSourceLow0").Text == "-010.000",
                    f =>
                    {
                        Click(Find<CheckBox>(f, "ckLinearMap"));
                        return true;
                    },
                    // a type change while mapping is on resets the source range to the new type's
                    f =>
                    {
                        // Returns false while btnConfigLinear is disabled, so this step waits
                        // until turning on mapping has enabled it.
                        if (!Find<Button>(f, "btnConfigLinear").Enabled)
                            return false;
                        Select(Find<ComboBox>(f, "cboTypeCode"), "[09]");
                        Click(Find<Button>(f, "btnSetting"));
                        return true;
                    },
                    f => Find<TextBox>(f, "txtSourceHigh0").Text == "5",
                    f =>
                    {
                        // The source high of 9 lies outside the new +-5 V range. The module is
                        // expected to store 5 in its place.
                        Find<TextBox>(f, "txtSourceLow0").Text = "-2.5";
                        Find<TextBox>(f, "txtSourceHigh0").Text = "9";
                        Find<TextBox>(f, "txtTargetLow0").Text = "0";
                        Find<TextBox>(f, "txtTargetHigh0").Text = "2.5";
                        Click(Find<Button>(f, "btnConfigLinear"));
                        return true;
                    });
                Assert.Empty(log);
                short on = 0;
                float sl = 0, sh = 0, tl = 0, th = 0;
                Assert.Equal(0, AIProtocol.GetLinearModeStatus(probe, ref cmd, ref on));
                Assert.Equal(1, on);
                Assert.Equal(0, AIProtocol.GetLinearMapConfig(probe, ref cmd, 0, ref sl, ref sh, ref tl, ref th));
                // the source high is held to the +-5 V range
                Assert.Equal(new[] { -2.5f, 5f, 0f, 2.5f }, new[] { sl, sh, tl, th });
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void AIWindow_Offline7012D_ChangesTheDatabaseAndSavesTheSlotIni()
        {
            // A private directory, with the old ini deleted, so the file read afterwards can only
            // come from this run.
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_ai") + "/";
            Directory.CreateDirectory(dir);
            File.Delete(dir + "S4_7012D.ini");
            string oldPath = Document.autoConfigPath;
            // The window saves its slot file under autoConfigPath. The path is put back in
            // finally.
            Document.autoConfigPath = dir;
            // An offline 7012D in slot 4, which is why the file is named S4_7012D.ini.
            CIO io = Offline("7012D", 4, "B1.02", port: 0);
            // A timer that answers the save prompt with "analog test". The ini is expected to
            // carry that text as its Description. The timer is stopped in finally.
            Timer answer = AnswerSave("analog test");
            try
            {
                List<string> log = RunWindow<frmAI_VC>(io, true,
                    f => Find<TextBox>(f, "txtHiLimit0").Text == "10",
                    f =>
                    {
                        Find<TextBox>(f, "txtHiLimit0").Text = "7.5";
                        Find<TextBox>(f, "txtLoLimit0").Text = "-2";
                        Find<Control>(f, "aiAlarmCtrl").Controls.OfType<ComboBox>().First().SelectedIndex = 2;
                        Click(Find<Button>(f, "btnSetAlarm"));
                        Find<ComboBox>(f, "cboLEDOption").SelectedIndex = 1;
                        // Saves the changed alarm limits, alarm mode and LED option as commands
                        // into the slot ini.
                        Click(Find<Button>(f, "btnSaveAs"));
                        return true;
                    });
                Assert.Empty(log);
                string ini = File.ReadAllText(dir + "S4_7012D.ini");
                Assert.Contains("Description=analog test", ini);
                Assert.Contains("40LO-02.00021F", ini);
                Assert.Contains("40HI+07.50021F", ini);
                Assert.Contains("40EAL21F", ini);
                Assert.Contains("248221F", ini);
            }
            finally
            {
                answer.Stop();
                Document.autoConfigPath = oldPath;
            }
        }

        [Fact]
        public void ChannelData_IsReadInTheModulesDataFormat()
        {
            short hex;
            // The second argument is the data format, and each string is parsed as that format's
            // text.
            Assert.Equal(5.123f, AICtrl.ToValue("+05.123", 0, out hex));
            Assert.Equal(-51.5f, AICtrl.ToValue("-051.50", 1, out hex));
            // In format 2 the text is a signed 16-bit hex word. 0x8001 is -32767, which is
            // returned both as the float and in hex.
            Assert.Equal(-32767f, AICtrl.ToValue("8001", 2, out hex));
            Assert.Equal(-32767, hex);
        }

        [Fact]
        public void AlarmLimit_IsWrittenInTheFormatOfItsRange()
        {
            // Offline, so SetSimpleAI_AlarmLimit only stores the command text, which GetCmd then
            // reads back.
            CIO io = Offline("7011D", 6, "B1.00");
            CmdDebug cmd = new CmdDebug("limit");
            // idx is passed by ref to each GetCmd lookup.
            int idx = 0;
            // +-2.5 V: four decimals; +-150 mV: two
            Assert.Equal(0, AIProtocol.SetSimpleAI_AlarmLimit(io, ref cmd, -1, 0x05, 1, 1.25f));
            Assert.Equal("40HI+1.250021F", OffLineIO.GetCmd(6, "SET_HIGH_ALARM_LIMIT", ref idx));
            Assert.Equal(0, AIProtocol.SetSimpleAI_AlarmLimit(io, ref cmd, -1, 0x0C, 0, -120.5f));
            Assert.Equal("40LO-120.5021F", OffLineIO.GetCmd(6, "SET_LOW_ALARM_LIMIT", ref idx));
            float lo = 0;
            // Reading the low limit back from the stored command gives the value written, -120.5.
            Assert.Equal(0, AIProtocol.GetSimpleAI_AlarmLimit(io, ref cmd, -1, 0, ref lo));
            Assert.Equal(-120.5f, lo);
        }
    }
}
