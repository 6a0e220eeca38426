using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LANNOTRA.Tests.TestUtil;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The DALI gateway (COM1 address 0A) and the 8055 / I-8026W / I-8172W cards in backplane slots
    /// 4, 5 and 6 of stubs/modules.txt, each opened through its plug-in as the main window does.
    /// </summary>
    [Collection("Sim")]
    public class SlotCardTests
    {
        /// <summary>
        /// A backplane card: port 0, the slot's own ID from Platform.ChangeToSlot, and its module
        /// INI must load.
        /// </summary>
        private static CIO SlotCard(byte slot)
        {
            CIO io = new CIO();
            io.usePort = 0;
            io.slotLocate = slot;
            io.module.ID = Platform.ChangeToSlot(slot);
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            return io;
        }

        [Fact]
        public void BackplaneSearch_ListsTheSlotCardsWithTheirWindows()
        {
            List<CIO> found = SearchBackplane();
            // Single also checks that each slot appears exactly once in the search result.
            CIO i8026 = found.Single(io => io.slotLocate == 5), i8172 = found.Single(io => io.slotLocate == 6);
            Assert.Equal("8026W", i8026.module.ID);
            Assert.Equal("I8026W", i8026.module.moduleClass);
            Assert.Equal(6, i8026.module.aiCh);
            Assert.Equal("8172W", i8172.module.ID);
            Assert.Equal("I8172W", i8172.module.moduleClass);
            Assert.Equal("8055", found.Single(io => io.slotLocate == 4).module.ID);   // no window of its own
        }

        [Fact]
        public void DALIWindow_FindsLampsAllocatesAddressesAndSetsAGroupLevel()
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 0x0A;
            io.module.ID = "DGW-521";
            io.module.Firmware = "A1.00";
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                int searched = -1;
                List<string> rows = new List<string>();
                // The callback is called repeatedly with the form and a call count; returning true
                // ends the wait.
                bool done = Open(io, false, (f, n) =>
                {
                    ListView lv = Find<ListView>(f, "lvLamp");
                    bool ready = Find<Label>(f, "lbWait").Text == "Ready";
                    // The first call starts the search; later calls wait for "Ready" before acting
                    // on the list.
                    if (n == 0)
                        Find<Button>(f, "btnSearch").PerformClick();
                    else if (searched < 0 && ready && lv.Items.Count > 0)
                    {
                        // The number of lamps found before allocation is recorded; allocation must
                        // then bring the list to 4.
                        searched = lv.Items.Count;
                        Find<Button>(f, "btnAllocate").PerformClick();
                    }
                    else if (searched >= 0 && ready && lv.Items.Count == 4)
                    {
                        Find<ComboBox>(f, "cboTarget").SelectedIndex = 1;     // group 0
                        Find<TextBox>(f, "txtLevel").Text = "200";
                        Find<Button>(f, "btnLevel").PerformClick();
                        foreach (ListViewItem item in lv.Items)
                            rows.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                        return true;
                    }
                    return false;
                });
                Assert.True(done, "searched " + searched);
                Assert.InRange(searched, 2, 4);     // the lamps that had a short address
                // Rows are the subitems joined by "|"; exactly the two lamps of group 0 must show
                // level 200.
                Assert.Contains("0|0|200", rows);
                Assert.Contains("1|0,1|200", rows);
                Assert.Equal(2, rows.Count(r => r.EndsWith("|200")));
                byte level = 0;
                CmdDebug cmd = new CmdDebug("GetLevel");
                // Read back from the gateway, so the level is confirmed beyond what the window
                // shows.
                Assert.Equal(0, DALIProtocol.GetLevel(io, ref cmd, 1, ref level));
                Assert.Equal(200, level);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void DALIProtocol_ChangesAShortAddressOnlyToAFreeOne()
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 0x0A;
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CmdDebug cmd = new CmdDebug("AllocateAddress");
                // Rejected because address 1 is already taken; the fourth argument is written as
                // address * 2 + 1 (lamp 0 gives 1, lamp 40 gives 81).
                Assert.Equal(Protocol.ERR_REJECTED, DALIProtocol.AllocateAddress(io, ref cmd, 1, 0 * 2 + 1));
                Assert.Equal(0, DALIProtocol.AllocateAddress(io, ref cmd, 40, 0 * 2 + 1));
                short status = 1;
                // Polls up to 20 × 100 ms = 2 s until the search status returns to 0.
                for (int i = 0; i < 20 && status != 0; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Assert.Equal(0, DALIProtocol.GetSearchStatus(io, ref cmd, ref status));
                }
                ulong map = 0;
                Assert.Equal(0, DALIProtocol.GetPresence(io, ref cmd, ref map));
                // The mask keeps bits 40 and 0: address 40 must be present and address 0 free.
                Assert.Equal(1UL << 40, map & ((1UL << 40) | 1));
                // Moved back so later tests find the lamp at address 0 again.
                Assert.Equal(0, DALIProtocol.AllocateAddress(io, ref cmd, 0, 40 * 2 + 1));   // back
                io.isOffline = true;
                cmd = new CmdDebug("StartSearch");
                Assert.Equal(IOAPI.ERR_PORT, DALIProtocol.StartSearch(io, ref cmd));
                Assert.Equal(string.Empty, cmd.cmd);        // offline: nothing sent
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }

        [Fact]
        public void I8026WWindow_ShowsTheChannelsAndWritesAOAndDO()
        {
            CIO io = SlotCard(5);
            // AO1 is zeroed first so the 7.5 written below shows as a change.
            Platform.i8KWriteAO(5, 1, 0f);
            uint before = Platform.i8KReadDO(5);
            string ai = null, di = null, ao = null;
            bool done = Open(io, false, (f, n) =>
            {
                // Nothing on the first call; readings are taken on the second.
                if (n == 0)
                    return false;
                if (n == 1)
                {
                    ai = string.Join(" ", Enumerable.Range(0, 6).Select(i => Find<TextBox>(f, "txtAI" + i).Text));
                    di = string.Join("", Enumerable.Range(0, 3).Select(i => Find<CheckBox>(f, "DI" + i).Checked ? "1" : "0"));
                    Find<TabControl>(f, "tab8026").SelectedIndex = 1;     // AO: its buttons can be clicked
                    Find<TextBox>(f, "txtAO1").Text = "7.5";
                    Find<Button>(f, "btnAO1").PerformClick();
                    Click(Find<CheckBox>(f, "DO1"));
                    return false;
                }
                ao = Find<Label>(f, "lbAO1").Text;
                return f.Text == "8026W====Slot[5]";
            });
            Assert.True(done);
            Assert.Equal("1.2500 -2.5000 3.7500 0.0000 9.5000 -0.1250", ai);
            Assert.Equal("101", di);
            Assert.Equal("7.5000", ao);
            Assert.Equal(7.5f, Platform.i8KReadAO(5, 1));
            // Clicking DO1 toggles bit 1, so the output is the earlier value XOR 2.
            Assert.Equal(before ^ 2u, Platform.i8KReadDO(5));
        }

        [Fact]
        public void ParallelDIOCard_ShowsDIAndWritesDOThroughThePlatformLibrary()
        {
            CIO io = SlotCard(4);
            uint before = Platform.i8KReadDO(4);
            string di = null, title = null, shown = null;
            bool done = Open(io, false, (f, n) =>
            {
                if (n == 0)
                    return false;
                if (n == 1)
                {
                    di = string.Concat(Enumerable.Range(0, 8).Reverse().Select(i => Find<Label>(f, "DI" + i).BackColor == Color.Lime ? "1" : "0"));
                    title = f.Text;
                    Find<TabControl>(f, "tabDIO").SelectedTab = Find<TabPage>(f, "tbDO");
                    Click(Find<CheckBox>(f, "DO3"));
                    return false;
                }
                // the card has no power-on or safe value: no controls for them
                shown = string.Join(",", new[] { "DO3", "btnPowerOn", "btnSafeValue", "rdo_PO", "rdo_SA" }.Where(c => Find<Control>(f, c).Visible));
                // Done once DO3 shows the toggled state of bit 3 (value 8).
                return Find<CheckBox>(f, "DO3").Checked == ((before & 8) == 0);
            });
            Assert.True(done);
            Assert.Equal("10100101", di);       // dival A5
            Assert.StartsWith("8055", title);
            Assert.Equal("DO3", shown);
            // Clicking DO3 toggles bit 3: earlier value XOR 8.
            Assert.Equal(before ^ 8u, Platform.i8KReadDO(4));
        }

        [Fact]
        public void FRnetWindow_ShowsNodeDIAndWritesAGroupsDO()
        {
            CIO io = SlotCard(6);
            // Read before the window opens so the toggle can be checked by XOR at the end.
            ushort before = Platform.FRnetReadDO(6, 0, 1);
            string di = null, port1 = null;
            bool done = Open(io, false, (f, n) =>
            {
                ListView lv = Find<ListView>(f, "lvGroup");
                if (n == 0)
                {
                    Find<ComboBox>(f, "cboGroup").SelectedIndex = 1;
                    return false;
                }
                if (n == 2)
                {
                    di = lv.Items[1].SubItems[1].Text + " " + string.Join("", Enumerable.Range(0, 16).Select(i => Find<CheckBox>(f, "DI" + i).Checked ? "1" : "0"));
                    Click(Find<CheckBox>(f, "DO3"));
                    // Switching to port 1 changes the list; its first row is read two calls later.
                    Find<ComboBox>(f, "cboPort").SelectedIndex = 1;
                    return false;
                }
                if (n == 4)
                {
                    port1 = lv.Items[0].SubItems[1].Text;
                    return true;
                }
                return false;
            });
            Assert.True(done);
            Assert.Equal("1234 0010110001001000", di);     // 0x1234, channel 0 first
            Assert.Equal("8001", port1);
            // DO3 flips bit 3 (value 8) of the word read before the window opened.
            Assert.Equal((ushort)(before ^ 8), Platform.FRnetReadDO(6, 0, 1));
        }
    }
}
