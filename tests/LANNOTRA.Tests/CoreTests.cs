/*
 * Runs xUnit checks on the core parts of the tool: module INI loading, INI text lookup, UI
 * language files, the offline command database, DCON and Modbus framing, and saving slot
 * configurations. Each serial test creates a PtyPeer on a port number and opens that port with
 * IOAPI.uart_Open. It arms the peer's reply with Answer before sending the command, joins the
 * returned thread after the call, and closes the port in finally. Tests that redirect the static
 * Document.autoConfigPath, or hook the static EventCenter.ExceptionEvent, restore the old path or
 * unhook the handler in finally, because every test shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Utility.Init runs once, before the first test of this class uses any other type here.
        /// </summary>
        static CoreTests()
        {
            Utility.Init();
        }

        [Fact]
        public void LoadModuleINI_FillsPluginAndChannelsButKeepsSearchFields()
        {
            CIO io = new CIO();
            io.module.ID = "7060";
            io.netAddress = 5;
            // The INI fills the plug-in class, its namespace and the channel counts. The asserts
            // that follow show that netAddress 5 and ID "7060" survive the load. An ID with no INI
            // returns false.
            Assert.True(Document.LoadModuleINI("7060", ref io));
            Assert.Equal("DCON_7KDIO", io.module.moduleClass);
            Assert.Equal("LANNOTRA", io.module.moduleNameSpace);
            Assert.Equal(4, io.module.diCh);
            Assert.Equal(4, io.module.doCh);
            Assert.Equal(5, io.netAddress);
            Assert.Equal("7060", io.module.ID);
            Assert.False(Document.LoadModuleINI("NO-SUCH", ref io));
        }

        [Fact]
        public void LogAndTextUtil_ReadIniSections()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_ini") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "a.ini", "[SYSTEM]\nFIRMWARE=A1.06\n\n[Slot1]\nID=87057\nTOTAL=02\n");
            // The test writes its own a.ini into the temp folder. ID exists only under [Slot1], so
            // the [SYSTEM] lookup of ID falls back to the given default "none". This shows that a
            // lookup stays inside its own section.
            List<string> lines = new Log(dir, "a.ini").ReadAll(-1);
            Assert.Equal("87057", TextUtil.GetINI(lines, "[Slot1]", "ID", ""));
            Assert.Equal("A1.06", TextUtil.GetINI(lines, "[SYSTEM]", "FIRMWARE", ""));
            Assert.Equal("none", TextUtil.GetINI(lines, "[SYSTEM]", "ID", "none"));
        }

        /// <summary>
        /// A window's texts saved in a language, then another text of it saved without overwriting:
        /// a short pair saved first ("a=1") is kept.
        /// </summary>
        [Fact]
        public void SaveUILanguage_SecondSaveKeepsAShortPair()
        {
            // The language file is deleted in finally, so a later run starts without the pairs
            // written here.
            string file = FileUtil.GetAppPath() + "document/language/IniTest.ini";
            try
            {
                Document.SaveUILanguage("7060", "IniTest", new ArrayList { "a" }, new ArrayList { "1" }, false);
                Document.SaveUILanguage("7060", "IniTest", new ArrayList { "btnExit" }, new ArrayList { "Ende" }, false);
                ArrayList names = new ArrayList(), texts = new ArrayList();
                Assert.True(Document.LoadUILanguage("7060", "IniTest", names, texts));
                // Names and texts come back in save order, with the first save's pair before the
                // second's.
                Assert.Equal(new object[] { "a", "btnExit" }, names.ToArray());
                Assert.Equal(new object[] { "1", "Ende" }, texts.ToArray());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OffLine_SetCmdKeepsReplyAndFlag_GetCmdReadsItBack()
        {
            CIO io = new CIO();
            // Slot 6's database holds one title with one stored command, so title index 0 points
            // at "2501500A0021F".
            OffLineIO.AutoConfigTitle[6] = new List<string> { "MODULE_CONFIG" };
            OffLineIO.AutoConfigCmd[6] = new List<string> { "2501500A0021F" };
            int idx = 0;
            // The expected results show SetCmd keeping the stored "25" prefix and the "21F" tail
            // and swapping in the 8 data characters between them: "25" + "01080A40" + "21F" is
            // what GetCmd reads back. The reply "!01" carries address 1.
            Assert.Equal("!01", OffLineIO.SetCmd(io, 1, 6, ref idx, "25", "MODULE_CONFIG", "01080A40"));
            Assert.Equal("2501080A4021F", OffLineIO.GetCmd(6, "MODULE_CONFIG", ref idx));
            // idx comes back as the title's index in AutoConfigTitle[6], here 0.
            Assert.Equal(0, idx);
            // Command "24" differs from the "25" that the stored entry starts with, and the
            // expected reply is "?01" instead of "!01".
            Assert.Equal("?01", OffLineIO.SetCmd(io, 1, 6, ref idx, "24", "MODULE_CONFIG", "01"));
            OffLineIO.GetCmd(6, "NO_SUCH", ref idx);
            // A title missing from the slot's list sets idx to -1.
            Assert.Equal(-1, idx);
        }

        /// <summary>
        /// Builds an IO bound to one serial port with a timeout of 300; callers add checksum or
        /// protocol settings on top.
        /// </summary>
        private static CIO LineIO(short port)
        {
            CIO io = new CIO();
            io.usePort = port;
            io.useTimeout = 300;
            return io;
        }

        [Fact]
        public void DCON_ChecksumAddedAndChecked_TimeoutWithoutReply()
        {
            // The PtyPeer stands at the other end of port 21. Each Answer call arms one reply on a
            // thread that the test joins after the command returns.
            using (PtyPeer peer = new PtyPeer(21))
            {
                Assert.Equal(0, IOAPI.uart_Open(21, 9600, 8, 0, 1));
                try
                {
                    CIO io = LineIO(21);
                    io.useChecksum = 1;
                    CmdDebug cmd = new CmdDebug("GetModuleName");
                    short len = 0, aux = 0;
                    string reply = string.Empty;
                    string sent = null;
                    // The peer reads the request up to '\r', keeps it in sent and answers
                    // "!017060" followed by that text's own DCON checksum.
                    var t = peer.Answer('\r', req => { sent = Encoding.ASCII.GetString(req); return Encoding.ASCII.GetBytes("!017060" + IOAPI.DCONChecksum("!017060") + "\r"); });
                    Assert.Equal(0, IOAPI.doDCONCmd(io, cmd, ref len, "$01M", ref reply, ref aux));
                    t.Join();
                    // With useChecksum 1, two hex digits go before the '\r'. D2 is the low byte of
                    // 0x24+0x30+0x31+0x4D, the ASCII codes of "$01M". The reply returned and
                    // cmd.cmd both leave out the checksum and the CR.
                    Assert.Equal("$01MD2\r", sent);
                    Assert.Equal("!017060", reply);
                    Assert.Equal("$01M", cmd.cmd);

                    // Checksum 00 does not match "!017060". Its ASCII codes sum to 0x14F, low byte
                    // 4F, so the reply is refused with ERR_REPLY.
                    t = peer.Answer('\r', req => Encoding.ASCII.GetBytes("!01706000\r"));
                    Assert.Equal(IOAPI.ERR_REPLY, IOAPI.doDCONCmd(io, cmd, ref len, "$01M", ref reply, ref aux));
                    t.Join();

                    // No Answer is armed this time, so nothing replies and the call runs into the
                    // 300 timeout.
                    Assert.Equal(IOAPI.ERR_TIMEOUT, IOAPI.doDCONCmd(io, cmd, ref len, "$02M", ref reply, ref aux));
                }
                finally
                {
                    IOAPI.uart_Close(21);
                }
            }
        }

        [Fact]
        public void Modbus_RtuCrcAndAsciiLrcFrames()
        {
            using (PtyPeer peer = new PtyPeer(22))
            {
                Assert.Equal(0, IOAPI.uart_Open(22, 9600, 8, 0, 1));
                try
                {
                    CIO io = LineIO(22);
                    io.useProtocol = (short)PROTOCOL.RTU;
                    CmdDebug cmd = new CmdDebug("ModbusName");
                    short len = 0, aux = 0;
                    byte[] rec = new byte[64];
                    byte[] sent = null;
                    byte[] answer = { 0x01, 0x46, 0x00, 0x00, 0x70, 0x60, 0x00, 0, 0 };
                    // The reply's CRC goes into bytes 7 and 8, low byte first, which is the Modbus
                    // RTU order.
                    ushort crc = Modbus.CRC16(answer, 7);
                    answer[7] = (byte)crc; answer[8] = (byte)(crc >> 8);
                    // -1 stands where the other calls pass '\r' or '\n', since an RTU frame has no
                    // end character.
                    var t = peer.Answer(-1, req => { sent = req; return answer; });
                    Assert.Equal(0, IOAPI.doModbusCmd(io, cmd, 3, new byte[] { 0x01, 0x46, 0x00 }, ref len, rec, ref aux));
                    t.Join();
                    // The 3 request bytes go out with CRC bytes 0x12 0x60 appended. len 7 and
                    // cmd.rec cover only the reply's 7 data bytes, without its CRC.
                    Assert.Equal(new byte[] { 0x01, 0x46, 0x00, 0x12, 0x60 }, sent);
                    Assert.Equal(7, len);
                    Assert.Equal("01 46 00 00 70 60 00", cmd.rec);

                    io.useProtocol = (short)PROTOCOL.ASCII;
                    string text = null;
                    // ASCII frames end in CR LF, so the peer reads up to '\n'.
                    t = peer.Answer('\n', req => { text = Encoding.ASCII.GetString(req); return Encoding.ASCII.GetBytes(":0183030475\r\n"); });
                    // The reply's LRC 75 is the two's complement of 0x01+0x83+0x03+0x04 = 0x8B, so
                    // the frame checks out. ERR_EXCEPTION comes from function code 0x83, which is
                    // 0x03 with its top bit set.
                    Assert.Equal(IOAPI.ERR_EXCEPTION, IOAPI.doModbusCmd(io, cmd, 3, new byte[] { 0x01, 0x03, 0x00 }, ref len, rec, ref aux));
                    t.Join();
                    // The request's LRC FC is the two's complement of 0x01+0x03+0x00 = 0x04.
                    Assert.Equal(":010300FC\r\n", text);
                    // cmd.rec keeps the exception reply's bytes without its LRC.
                    Assert.Equal("01 83 03 04", cmd.rec);
                }
                finally
                {
                    IOAPI.uart_Close(22);
                }
            }
        }

        /// <summary>
        /// Save of a digital module's window offline in slot 3 to a file that cannot be written (a
        /// folder of that name is in the way): the failure reaches the main window's message list.
        /// </summary>
        [Fact]
        public void SaveAs_FileThatCannotBeWritten_IsReported()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lannotra_save_failed") + "/";
            // A folder with the exact name of the file the save will write makes the write fail.
            Directory.CreateDirectory(dir + "S3_87057.ini");
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = dir;
            // AnswerSave returns a running Timer, which is stopped in finally.
            Timer answer = TestUtil.AnswerSave("failed save");
            List<string> reports = new List<string>();
            // The handler only collects report texts; RunWindow stops once the first report has
            // arrived.
            EventCenter.ExceptionHandler h = (source, msg) => reports.Add(msg);
            EventCenter.ExceptionEvent += h;
            try
            {
                CIO io = TestUtil.Offline("87057", 3, "A1.01", port: 0);
                List<string> boxes = new List<string>();
                // clicked from the message loop, so that RunWindow's timer closes the window's
                // message box of the report
                List<string> log = TestUtil.RunWindow<UI_DIO>(io, true, boxes,
                    f =>
                    {
                        f.BeginInvoke((Action)(() => TestUtil.Click(TestUtil.Find<Button>(f, "btnSaveAs"))));
                        return true;
                    },
                    f => reports.Count > 0);
                // An empty log and one single report naming the slot-3 file are the expected
                // outcome.
                Assert.Empty(log);
                Assert.Equal(new[] { "Save Config File as S3_87057.ini Failed" }, reports);
            }
            finally
            {
                EventCenter.ExceptionEvent -= h;
                answer.Stop();
                Document.autoConfigPath = oldPath;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SaveSlotConfig_CommentsNameTheProfilesChannelsWithDecimalsAndSign()
        {
            string oldPath = Document.autoConfigPath;
            Document.autoConfigPath = Path.Combine(Path.GetTempPath(), "lannotra_comment") + "/";
            Directory.CreateDirectory(Document.autoConfigPath);
            Dictionary<string, List<string>> ini = new Dictionary<string, List<string>>();
            try
            {
                CIO p15 = TestUtil.Offline("87015", 3, "A1.00");
                CmdDebug cmd = new CmdDebug("SetTemperOffset");
                // Sets channel 0's temperature offset of the 87015 to -1.5 in its offline data
                // before the save, so the file shows it as -01.50.
                Assert.Equal(0, AIProtocol.SetTemperOffset(p15, ref cmd, 0, -1.5f));
                foreach (CIO io in new[] { TestUtil.Offline("87026P", 1, "A1.00"), TestUtil.Offline("7005", 2, "A1.00"), p15, TestUtil.Offline("87082", 4, "A1.00") })
                {
                    Assert.True(OffLineIO.SaveSlotConfig(io));
                    // The file is read inside try, while autoConfigPath still points at the temp
                    // folder; finally restores the path before the asserts below. The file name is
                    // "S", the slot, "_", the ID and ".INI".
                    ini[io.module.ID] = File.ReadAllLines(Document.autoConfigPath + "S" + io.slotLocate + "_" + io.module.ID + ".INI").ToList();
                }
            }
            finally
            {
                Document.autoConfigPath = oldPath;
            }
            // keys picks every line containing part + "=" and keeps the text before '=', in file
            // order. chs builds "CH0"+part up to "CH(n-1)"+part.
            Func<string, string, IEnumerable<string>> keys = (id, part) => ini[id].Where(l => l.Contains(part + "=")).Select(l => l.Substring(0, l.IndexOf('=')));
            Func<int, string, IEnumerable<string>> chs = (n, part) => Enumerable.Range(0, n).Select(i => "CH" + i + part);
            Assert.Equal(chs(6, "_INPUT_RANGE"), keys("87026P", "_INPUT_RANGE"));
            // In the 87026P file all six low alarm keys come before the six high alarm keys; the
            // 7005 follows the same order with eight channels.
            Assert.Equal(chs(6, "_LOW_ALARM").Concat(chs(6, "_HIGH_ALARM")), keys("87026P", "_ALARM"));
            Assert.Equal(chs(8, "_LOW_ALARM").Concat(chs(8, "_HIGH_ALARM")), keys("7005", "_ALARM"));
            Assert.Contains("CH0_TEMPERATURE_OFFSET=-01.50", ini["87015"]);
            Assert.Contains("LOW_TRIGGER_LEVEL=0.8VOLT", ini["87082"]);
        }
    }
}
