using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// What the tests share: finding and clicking controls, private fields, the modules on the
    /// simulated bus or offline, a search of one address, and driving a module's window opened
    /// through Utility.LoadIO (the test files say `using static LANNOTRA.Tests.TestUtil;`).
    /// </summary>
    public static class TestUtil
    {
        /// <summary>The control of that name (the which-th of them) anywhere in root.</summary>
        public static T Find<T>(Control root, string name, int which = 0) where T : Control
        {
            return (T)root.Controls.Find(name, true)[which];
        }

        /// <summary>A user's click: a check box toggles, then Click is raised.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Selects the first item that starts with start.</summary>
        public static void Select(ComboBox c, string start)
        {
            c.SelectedIndex = c.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(start));
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        /// <summary>
        /// The activation a window manager gives a new window (bare Xvfb has none): the window's
        /// RunMonitor loop runs in it.
        /// </summary>
        public static void RaiseActivated(Form f)
        {
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
        }

        /// <summary>A module on COM1, at 9600 baud unless another is given.</summary>
        public static CIO Bus(short address, string id, string firmware, BAUD baud = BAUD.B_9600)
        {
            CIO io = new CIO();
            io.module.ID = id;
            io.module.Firmware = firmware;
            io.usePort = 1;
            io.netAddress = address;
            io.useBaudrate = (int)baud;
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }

        /// <summary>A module offline in a slot, with its default commands in the command database.</summary>
        public static CIO Offline(string id, short slot, string firmware = "", short address = 0, short port = 1)
        {
            CIO io = new CIO();
            io.module.ID = id;
            io.module.Firmware = firmware;
            io.isOffline = true;
            io.slotLocate = slot;
            io.netAddress = address;
            io.usePort = port;
            Assert.True(Document.LoadModuleINI(id, ref io));
            OffLineIO.AutoConfigCmd[slot] = new List<string>();
            Assert.True(OffLineIO.GetOffLineIO(io));
            return io;
        }

        /// <summary>The modules that a search of the backplane (COM0) finds, in its order.</summary>
        public static List<CIO> SearchBackplane()
        {
            List<CIO> found = new List<CIO>();
            EventCenter.IOFoundEventHandler h = io => found.Add(io);
            EventCenter.FindIOEvent += h;
            try
            {
                Utility.SearchBackPlane();
            }
            finally
            {
                EventCenter.FindIOEvent -= h;
            }
            return found;
        }

        /// <summary>
        /// The modules that a search of one COM1 address finds (default options but the last baud
        /// rate), in the order the main window lists them.
        /// </summary>
        public static List<CIO> SearchBus(short address)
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
            return found;
        }

        /// <summary>
        /// Saves texts of the module's window in a language of the test's own and chooses it;
        /// returns the language file, for EndLanguage.
        /// </summary>
        public static string UseLanguage(string id, string language, string[] names, string[] texts)
        {
            string file = FileUtil.GetAppPath() + "document/language/" + language + ".ini";
            Document.SaveUILanguage(id, language, new ArrayList(names), new ArrayList(texts), true);
            Utility.Language = language;
            return file;
        }

        public static void EndLanguage(string file)
        {
            Utility.Language = "English";
            File.Delete(file);
        }

        /// <summary>
        /// A started timer that answers the comment box and the save dialog that a window's Save
        /// (iniComment) opens; the caller stops it.
        /// </summary>
        public static Timer AnswerSave(string description)
        {
            Timer answer = new Timer();
            answer.Interval = 300;
            answer.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (o is InputBox && o.Visible)
                    {
                        Find<TextBox>(o, "txtComment").Text = "Date Time=today\r\nDescription=" + description;
                        Find<Button>(o, "btnSaveAs").PerformClick();
                    }
                    else if (o.Visible && o.AcceptButton != null && o.GetType().Name.IndexOf("Dialog") >= 0)
                        o.AcceptButton.PerformClick();
                }
            };
            answer.Start();
            return answer;
        }

        public static List<string> RunWindow<TForm>(CIO io, bool offline, params Func<TForm, bool>[] steps) where TForm : Form
        {
            return RunWindow<TForm>(io, offline, null, steps);
        }

        /// <summary>
        /// Opens the module's window through Utility.LoadIO (modal) while a timer runs the steps,
        /// one a tick, each until it returns true (at most 40 ticks), then closes the window. Any
        /// other window that opens meanwhile (but the comment box and dialogs) is closed: a
        /// message box's caption is kept in boxes (when given), others are logged. Returns the log.
        /// </summary>
        public static List<string> RunWindow<TForm>(CIO io, bool offline, List<string> boxes, params Func<TForm, bool>[] steps) where TForm : Form
        {
            List<string> log = new List<string>();
            int step = 0, tries = 0;
            bool busy = false, activated = false;
            Timer t = new Timer();
            t.Interval = 250;
            t.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
                    if (!(o is TForm) && !(o is InputBox) && o.Visible && o.GetType().Name.IndexOf("Dialog") < 0)
                    {
                        if (boxes != null && o.GetType().Name.IndexOf("MessageBox") >= 0)
                            boxes.Add(o.Text);
                        else
                            log.Add("unexpected window: " + o.Text);
                        o.Close();
                    }
                // a step that opens a modal window runs nested ticks: they wait
                if (busy)
                    return;
                TForm f = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (f == null || !f.Visible)
                    return;
                // Activated is raised from the message loop rather than inside this tick.
                if (!activated)
                {
                    activated = true;
                    f.BeginInvoke(new Action(() => RaiseActivated(f)));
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
            bool loaded = Utility.LoadIO("/no/such/ioLib/" + io.module.moduleDLL + ".dll", io, offline);
            t.Stop();
            if (!loaded || step < steps.Length)
                log.Add("window ended at step " + step);
            return log;
        }

        /// <summary>
        /// Opens the module's window with Utility.LoadIO (on its port opened at 9600 when
        /// openPort); a timer activates it, then calls step with the window and the step number
        /// from 0 until it returns true or 20 s pass, then closes the window.
        /// </summary>
        public static bool Open(CIO io, bool openPort, Func<Form, int, bool> step)
        {
            bool done = false, busy = false;
            int n = 0;
            DateTime end = DateTime.Now.AddSeconds(20);
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (busy || f == null || !f.Visible)
                    return;
                if (n++ == 0)
                {
                    // the monitor loop runs from the message loop, not inside this tick (which
                    // would hold the timer back); the later ticks run inside the loop
                    f.BeginInvoke((Action)(() => RaiseActivated(f)));
                    return;
                }
                busy = true;
                if (DateTime.Now > end || (done = step(f, n - 2)))
                {
                    t.Stop();
                    f.Close();
                }
                busy = false;
            };
            t.Start();
            if (openPort)
                IOAPI.uart_Open(io.usePort, 9600, 8, 0, 1);
            try
            {
                Assert.True(Utility.LoadIO("none.dll", io, false));
            }
            finally
            {
                t.Stop();
                if (openPort)
                    IOAPI.uart_Close(io.usePort);
            }
            return done;
        }
    }
}
