using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The universal I/O window (frmRemote_8KUIO) on the simulated I-8050 card in slot 0 of the
    /// remote 8K unit at COM1 address 3C, and the LC window (frmLC) on the simulated LC504 at 3D,
    /// both opened through Utility.LoadIO.
    /// </summary>
    [Collection("Sim")]
    public class UioLcTests
    {
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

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
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }

        /// <summary>
        /// The module of that ID that a search of one COM1 address finds, as the main window lists it.
        /// </summary>
        private static CIO Search(short address, string id)
        {
            SearchComportOption saved = Utility.sOption;
            List<CIO> found = new List<CIO>();
            EventCenter.IOFoundEventHandler h = io => found.Add(io);
            EventCenter.FindIOEvent += h;
            try
            {
                Utility.sOption = new SearchComportOption();
                Utility.sOption.startAddress = address;
                Utility.sOption.endAddress = address;
                Utility.sOption.baudrate.Remove(10);
                Assert.True(Utility.OpenCom(1));
                Utility.SearchComport();
            }
            finally
            {
                EventCenter.FindIOEvent -= h;
                Utility.CloseCom(1);
                Utility.sOption = saved;
            }
            return found.Single(io => io.module.ID == id);
        }

        /// <summary>
        /// Opens the module's window through Utility.LoadIO (modal), starts its monitor (Activated
        /// never comes without a window manager), runs the steps one a timer tick, each until it
        /// returns true (at most 40 ticks), then closes it. Returns what went wrong.
        /// </summary>
        private static List<string> RunWindow<TForm>(CIO io, params Func<TForm, bool>[] steps) where TForm : Form
        {
            List<string> log = new List<string>();
            int step = 0, tries = 0;
            bool busy = false, activated = false;
            Timer t = new Timer();
            t.Interval = 250;
            t.Tick += (s, e) =>
            {
                TForm f = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (busy || f == null || !f.Visible)
                    return;
                if (!activated)
                {
                    activated = true;
                    MethodInfo onActivated = typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance);
                    f.BeginInvoke(new Action(() => onActivated.Invoke(f, new object[] { EventArgs.Empty })));
                    return;
                }
                busy = true;
                try
                {
                    if (step < steps.Length && steps[step](f))
                    {
                        step++;
                        tries = 0;
                    }
                    else if (++tries > 40)
                    {
                        log.Add("step " + step + " never done");
                        step = steps.Length;
                    }
                }
                catch (Exception x)
                {
                    log.Add("step " + step + ": " + x);
                    step = steps.Length;
                }
                busy = false;
                if (step >= steps.Length)
                    f.Close();
            };
            t.Start();
            bool loaded = Utility.LoadIO("/no/such/ioLib/" + io.module.moduleDLL + ".dll", io, false);
            t.Stop();
            if (!loaded || step < steps.Length)
                log.Add("window ended at step " + step);
            return log;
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
        public void UIOWindow_On8050Card_SetsDirectionsWritesDOAndReadsDI()
        {
            CIO card = Search(0x3C, "8050");
            Assert.Equal("DCON_8KUIO", card.module.moduleClass);
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            try
            {
                CIO probe = Bus(0x3C, "8050", 0);
                ushort dirs;
                uint states;
                List<string> log = RunWindow<frmRemote_8KUIO>(card,
                    f =>
                    {
                        // channels 0-7 inputs, 8-15 outputs, chosen in the window
                        for (int i = 0; i < 16; i++)
                            Find<ComboBox>(f, "cboMode" + i).SelectedIndex = i < 8 ? 1 : 0;
                        ReadCard(probe, out dirs, out states);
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
                            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
                        }
                        uint before = states;
                        ReadCard(probe, out dirs, out states);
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
                                if (!lamp.Visible || lamp.Text != (on ? "ON" : "OFF"))
                                    return false;
                                Assert.Equal(on ? Color.Lime : Color.FromArgb(0, 64, 0), lamp.BackColor);
                            }
                            else if (Find<CheckBox>(f, "ckDO" + i).Checked != on)
                                return false;
                        }
                        Assert.Equal(0xC3u, states & 0xFF);
                        return true;
                    });
                Assert.Empty(log);
            }
            finally
            {
                IOAPI.uart_Close(1);
            }
        }
    }
}
