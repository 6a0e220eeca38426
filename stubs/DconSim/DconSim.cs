// Stand-in for DCON/Modbus serial I/O modules: a plain simulator for testing the utility under
// Mono on Linux, not the real devices or their firmware.  It reads a module table (modules.txt),
// opens one pseudo-terminal per bus named in it and links COM0, COM1, ... in the run folder to
// the pty slaves, then answers the commands the program sends, computing every reply from the
// module state kept in memory (what a set command sets is kept until the simulator stops).
// A module answers only when the line's baud/framing (read from the pty master, which reports the
// termios the program set on its end) matches its own configuration.
// Usage: mono DconSim.exe <runfolder> [table]   (log on stderr)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DconSim
{
    /// <summary>One simulated module and its state.</summary>
    public class Module
    {
        public string Bus, Model, Fw, Proto;   // Proto: DCON, RTU, ASCII, BOTH (DCON + RTU), "-" (silent)
        public int Addr, Slot = -1, TT, CC, FF;
        public int Sp = -1, ProtoSet, Init = 1, Board = -1, RespDelay;
        public int DiCh, DoCh, AiCh, AoCh;
        public uint DI, DO, DoPowerOn, DoSafe;
        public uint HiLatch, LoLatch;           // DI latches ($AAL1 / $AAL0)
        public bool PowerOnUsed;                // remote 8K card: power-on value in use (~AASi4PS)
        public int Dip = -1;                    // ZT/LC DIP switches (~AADS), -1 none
        public int[] Counter = new int[0];
        public Hub Hub;                         // RU-87Pn hot-swap unit (Hub.cs)
        public string Lamps;                    // DALI gateway: its lamps (Dali.cs)
        public double[] AI = new double[0];
        public int[] AiType = new int[0];
        public int ChEnable;
        public double[] AO = new double[0], AoLast, AoPowerOn, AoSafe;
        public int[] AoType = new int[0], AoSlew;
        public bool WdtOn, WdtFlag;
        public int WdtTime = 0x64;              // 0.1 s units
        public DateTime LastHost = DateTime.Now;

        public string AA { get { return (Slot >= 0 || Init == 0 ? 0 : Addr).ToString("X2"); } }
        public bool Checksum { get { return Init != 0 && (FF & 0x40) != 0; } }
        // INIT* shorted (init=0): the module answers at address 00 without checksum, on the line
        // the program opens for remote configuration (9600 N81 for 7K/tM models, else 115200 N81).
        public int LineCC { get { return Init != 0 ? CC : Model.StartsWith("7") || Model.ToLower().StartsWith("t") ? 0x06 : 0x0A; } }
        public bool TalksDcon { get { return Proto == "DCON" || Proto == "BOTH"; } }
        public bool TalksRtu { get { return Proto == "RTU" || Proto == "BOTH"; } }
        public uint DoMask { get { return DoCh >= 32 ? 0xFFFFFFFF : (1u << DoCh) - 1; } }
        public int ProtoCode { get { return Proto == "RTU" ? 1 : Proto == "ASCII" ? 2 : Proto == "BOTH" ? 3 : 0; } }

        /// <summary>Sets the host-watchdog flag when the host has been silent too long.</summary>
        public void CheckWatchdog()
        {
            if (!WdtOn || WdtFlag || (DateTime.Now - LastHost).TotalMilliseconds < WdtTime * 100) return;
            WdtFlag = true;
            DO = DoSafe;
            for (int i = 0; i < AoCh; i++) AO[i] = AoSafe[i];
            Program.Log(Bus + " " + AA + ": host watchdog timeout, outputs at safe value");
        }
    }

    public static class Program
    {
        static readonly object logLock = new object();
        public static void Log(string s)
        {
            lock (logLock) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }

        static int Main(string[] args)
        {
            if (args.Length < 1) { Console.Error.WriteLine("usage: DconSim.exe <runfolder> [table]"); return 2; }
            Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
            string run = Path.GetFullPath(args[0]);
            string table = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(run, "modules.txt"));
            Directory.SetCurrentDirectory(run);
            List<Module> mods = Table.Load(table);
            var buses = new SortedDictionary<string, List<Module>>();
            foreach (Module m in mods)
            {
                if (!buses.ContainsKey(m.Bus)) buses[m.Bus] = new List<Module>();
                buses[m.Bus].Add(m);
            }
            foreach (var kv in buses)
            {
                var bus = new Bus(kv.Key, kv.Value, Path.Combine(run, kv.Key));
                new Thread(bus.Run) { IsBackground = false, Name = kv.Key }.Start();
            }
            Log("table " + table + ": " + mods.Count + " modules; buses " + string.Join(",", buses.Keys));
            return 0;
        }
    }

    /// <summary>Reads the module table file (format described in stubs/modules.txt).</summary>
    public static class Table
    {
        public static List<Module> Load(string file)
        {
            var list = new List<Module>();
            var inv = CultureInfo.InvariantCulture;
            foreach (string raw in File.ReadAllLines(file))
            {
                string[] t = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 0 || t[0].StartsWith("#") || t[0] == "slots") continue;
                if (t.Length < 6) { Program.Log("table: skipped line: " + raw); continue; }
                var m = new Module { Bus = t[0], Model = t[2], Fw = t[3], Proto = t[5].ToUpperInvariant() };
                if (m.Model.Contains("-87P")) m.Hub = new Hub(m);
                int a = Convert.ToInt32(t[1], 16);
                if (m.Bus == "COM0") m.Slot = a; else m.Addr = a;
                if (t[4] != "-")
                {
                    m.TT = Convert.ToInt32(t[4].Substring(0, 2), 16);
                    m.CC = Convert.ToInt32(t[4].Substring(2, 2), 16);
                    m.FF = Convert.ToInt32(t[4].Substring(4, 2), 16);
                }
                string aival = "", aoval = "";
                for (int i = 6; i < t.Length; i++)
                {
                    int eq = t[i].IndexOf('=');
                    if (eq < 0) continue;
                    string k = t[i].Substring(0, eq), v = t[i].Substring(eq + 1);
                    switch (k)
                    {
                        case "di": m.DiCh = int.Parse(v); break;
                        case "do": m.DoCh = int.Parse(v); break;
                        case "ai": m.AiCh = int.Parse(v); break;
                        case "ao": m.AoCh = int.Parse(v); break;
                        case "dival": m.DI = Convert.ToUInt32(v, 16); break;
                        case "doval": m.DO = Convert.ToUInt32(v, 16); break;
                        case "aival": aival = v; break;
                        case "aoval": aoval = v; break;
                        case "sp": m.Sp = int.Parse(v); break;
                        case "init": m.Init = int.Parse(v); break;
                        case "rd": m.RespDelay = Convert.ToInt32(v, 16); break;
                        case "board": m.Board = int.Parse(v); break;
                        case "dip": m.Dip = Convert.ToInt32(v, 16); break;
                        case "reset": m.Hub.ResetTime = Convert.ToInt32(v, 16); break;
                        case "lamps": m.Lamps = v; break;
                        case "frdi": break;             // the platform library's (CE5_PlatFormBase.c)
                        case "cf": case "cfval": case "slot": Cf.Key(m, k, v); break;
                        case "alarm": case "led": case "lin": Ai.Key(m, k, v); break;
                        default: Program.Log("table: unknown key " + k); break;
                    }
                }
                m.ProtoSet = m.ProtoCode;
                m.Counter = new int[m.DiCh];
                // inputs high at power-on: a rising edge each (counted, high latch); low: low latch
                for (int i = 0; i < m.DiCh; i++) { m.Counter[i] = (int)(m.DI >> i & 1); if ((m.DI >> i & 1) == 0) m.LoLatch |= 1u << i; }
                m.HiLatch = m.DI;
                m.AI = Values(aival, m.AiCh);
                m.AiType = new int[m.AiCh];
                for (int i = 0; i < m.AiCh; i++) m.AiType[i] = m.TT;
                m.ChEnable = m.AiCh >= 8 ? 0xFF : (1 << m.AiCh) - 1;
                m.AO = Values(aoval, m.AoCh);
                m.AoLast = (double[])m.AO.Clone(); m.AoPowerOn = new double[m.AoCh]; m.AoSafe = new double[m.AoCh];
                m.AoType = new int[m.AoCh]; m.AoSlew = new int[m.AoCh];
                for (int i = 0; i < m.AoCh; i++) m.AoType[i] = m.TT >= 0x30 && m.TT <= 0x35 ? m.TT - 0x30 : 2;
                list.Add(m);
            }
            Hub.Link(list);
            Cf.Link(list);
            return list;
        }

        static double[] Values(string csv, int n)
        {
            var d = new double[n];
            string[] p = csv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < n && i < p.Length; i++) d[i] = double.Parse(p[i], CultureInfo.InvariantCulture);
            return d;
        }
    }

    /// <summary>One bus: a pty pair whose slave is linked as COMn; reads frames and answers them.</summary>
    public class Bus
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;
        const uint CSTOPB = 0x40, PARENB = 0x100, PARODD = 0x200, CMSPAR = 0x40000000;
        [StructLayout(LayoutKind.Sequential)] struct PollFd { public int fd; public short events, revents; }
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, UIntPtr n);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, UIntPtr n);
        [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, UIntPtr n, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int act, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] static extern int unlink(string path);

        static readonly int[] bauds = { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        static readonly string[] frames = { "N81", "N82", "E81", "O81" };

        readonly string name;
        readonly List<Module> mods;
        readonly int master, slave;
        readonly List<byte> buf = new List<byte>();
        readonly string slotFile;

        public Bus(string name, List<Module> mods, string link)
        {
            this.name = name; this.mods = mods;
            string sf = Environment.GetEnvironmentVariable("DCON_SIM_SLOTFILE");
            slotFile = string.IsNullOrEmpty(sf) ? ".simslot" : sf;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("posix_openpt failed, errno " + Marshal.GetLastWin32Error());
            string pts = Marshal.PtrToStringAnsi(ptsname(master));
            // Keep a slave fd open: raw mode (nothing echoes before the program sets its own mode),
            // and the master never sees a hang-up when the program closes the port.
            slave = open(pts, O_RDWR | O_NOCTTY);
            var t = new byte[60];
            tcgetattr(slave, t); cfmakeraw(t); tcsetattr(slave, 0, t);
            unlink(link);
            if (symlink(pts, link) != 0) throw new IOException("symlink " + link + " failed, errno " + Marshal.GetLastWin32Error());
            Program.Log(name + ": " + link + " -> " + pts);
        }

        /// <summary>Current line setting as a CC byte (baud code | frame << 6), -1 if unknown.</summary>
        int LineCC()
        {
            var t = new byte[60];
            if (tcgetattr(master, t) != 0) return -1;
            uint cflag = BitConverter.ToUInt32(t, 8), sp = cfgetospeed(t);
            int code = sp == 9 ? 3 : sp == 11 ? 4 : sp == 12 ? 5 : sp == 13 ? 6 : sp == 14 ? 7 : sp == 15 ? 8
                     : sp == 0x1001 ? 9 : sp == 0x1002 ? 10 : -1;
            bool parity = (cflag & (PARENB | CMSPAR)) != 0;   // CMSPAR: parity mark left by nullmodem.c
            int frame = parity ? ((cflag & PARODD) != 0 ? 3 : 2) : (cflag & CSTOPB) != 0 ? 1 : 0;
            return code < 0 ? -1 : code | frame << 6;
        }

        public static string Describe(int cc)
        {
            return cc < 0 ? "?" : ((cc & 0x3F) < bauds.Length ? bauds[cc & 0x3F] : 0) + " " + frames[(cc >> 6) & 3];
        }

        int SelectedSlot()
        {
            try { return int.Parse(File.ReadAllText(slotFile).Trim()); } catch { return -1; }
        }

        bool Addressed(Module m, int aa)
        {
            return m.Slot >= 0 ? aa == 0 && m.Slot == SelectedSlot() : (m.Init == 0 ? 0 : m.Addr) == aa;
        }

        public void Run()
        {
            var fds = new[] { new PollFd { fd = master, events = POLLIN } };
            var rb = new byte[512];
            while (true)
            {
                fds[0].revents = 0;
                int r = poll(fds, (UIntPtr)1, buf.Count > 0 ? 50 : 1000);
                if (r == 0)
                {
                    if (buf.Count > 0) Program.Log(name + " [" + Describe(LineCC()) + "] dropped " + Show(buf.ToArray()));
                    buf.Clear();
                    continue;
                }
                if (r < 0 || (fds[0].revents & POLLIN) == 0) { Thread.Sleep(50); continue; }
                long n = (long)read(master, rb, (UIntPtr)rb.Length);
                if (n <= 0) { Thread.Sleep(50); continue; }
                for (int i = 0; i < n; i++) buf.Add(rb[i]);
                try { while (NextFrame()) { } }
                catch (Exception e) { Program.Log(name + ": " + e); buf.Clear(); }
            }
        }

        /// <summary>Takes one complete frame off the buffer and answers it; false if none yet.</summary>
        bool NextFrame()
        {
            if (buf.Count == 0) return false;
            char c0 = (char)buf[0];
            int cr = buf.IndexOf(13), lf = buf.IndexOf(10);
            if ("$#%@~".IndexOf(c0) >= 0 && cr >= 0)
            {
                string cmd = Encoding.ASCII.GetString(buf.GetRange(0, cr).ToArray());
                buf.RemoveRange(0, cr + 1);
                OnDcon(cmd);
                return true;
            }
            if (c0 == ':' && lf >= 0)
            {
                string cmd = Encoding.ASCII.GetString(buf.GetRange(0, lf + 1).ToArray());
                buf.RemoveRange(0, lf + 1);
                OnModbusAscii(cmd);
                return true;
            }
            // A Modbus RTU frame is taken as soon as the whole buffer gives a zero CRC remainder,
            // not at the 3.5-character silence the Modbus serial-line standard uses to end a
            // frame. Bytes that never reach a zero CRC are dropped only after 50 ms of quiet.
            if (buf.Count >= 4 && Modbus.Crc(buf.ToArray(), buf.Count) == 0)
            {
                byte[] f = buf.ToArray();
                buf.Clear();
                OnModbusRtu(f);
                return true;
            }
            return false;
        }

        void CheckWatchdogs() { foreach (Module m in mods) m.CheckWatchdog(); }

        void OnDcon(string raw)
        {
            int line = LineCC();
            string head = name + " [" + Describe(line) + "] <- " + Show(Encoding.ASCII.GetBytes(raw + "\r"));
            CheckWatchdogs();
            string why = raw.StartsWith("~**") ? "host OK broadcast" : "nobody there";
            foreach (Module m in mods)
            {
                if (!m.TalksDcon) continue;
                string body = m.Checksum ? Dcon.StripChecksum(raw) : raw;
                int aa;
                if (body == null && raw.Length >= 3 && int.TryParse(raw.Substring(1, 2), NumberStyles.HexNumber, null, out aa) && Addressed(m, aa))
                    why = m.Model + " at " + m.AA + " wants a valid checksum";
                if (body == "~**")
                {
                    if (line == m.LineCC) m.LastHost = DateTime.Now;   // host OK, no reply
                    continue;
                }
                if (body == null || body.Length < 3 || !int.TryParse(body.Substring(1, 2), NumberStyles.HexNumber, null, out aa)
                    || !Addressed(m, aa)) continue;
                if (line != m.LineCC) { Program.Log(head + "  (no answer: " + m.Model + " at " + m.AA + " is " + Describe(m.CC) + ")"); return; }
                bool chk = m.Checksum;
                int delay = m.RespDelay;
                string reply = Dcon.Execute(m, body[0], body.Substring(3));
                if (reply == null) { Program.Log(head + "  (no answer)"); return; }
                if (chk) reply += Dcon.Sum(reply);
                if (delay > 0) Thread.Sleep(delay);
                Send(Encoding.ASCII.GetBytes(reply + "\r"), head);
                return;
            }
            Program.Log(head + "  (no answer: " + why + ")");
        }

        void OnModbusRtu(byte[] f)
        {
            int line = LineCC();
            string head = name + " [" + Describe(line) + "] <- RTU " + Hex(f);
            CheckWatchdogs();
            foreach (Module m in mods)
            {
                if (!m.TalksRtu || !Addressed(m, f[0])) continue;
                if (line != m.LineCC) { Program.Log(head + "  (no answer: " + m.Model + " at " + m.AA + " is " + Describe(m.CC) + ")"); return; }
                int delay = m.RespDelay;
                byte[] pdu = new byte[f.Length - 3];
                Array.Copy(f, 1, pdu, 0, pdu.Length);
                byte[] rep = Modbus.Execute(m, pdu);
                if (rep == null) { Program.Log(head + "  (no answer)"); return; }
                var o = new byte[rep.Length + 3];
                o[0] = f[0];
                Array.Copy(rep, 0, o, 1, rep.Length);
                ushort crc = Modbus.Crc(o, o.Length - 2);
                o[o.Length - 2] = (byte)crc; o[o.Length - 1] = (byte)(crc >> 8);
                if (delay > 0) Thread.Sleep(delay);
                Send(o, head);
                return;
            }
            Program.Log(head + "  (no answer: nobody there)");
        }

        void OnModbusAscii(string raw)
        {
            int line = LineCC();
            string head = name + " [" + Describe(line) + "] <- " + Show(Encoding.ASCII.GetBytes(raw));
            CheckWatchdogs();
            string hex = raw.TrimEnd('\r', '\n').Substring(1);
            if (hex.Length < 6 || hex.Length % 2 != 0) { Program.Log(head + "  (bad frame)"); return; }
            var f = new byte[hex.Length / 2];
            int sum = 0;
            for (int i = 0; i < f.Length; i++) { f[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16); sum += f[i]; }
            if ((sum & 0xFF) != 0) { Program.Log(head + "  (bad LRC)"); return; }
            foreach (Module m in mods)
            {
                if (m.Proto != "ASCII" || !Addressed(m, f[0])) continue;
                if (line != m.LineCC) { Program.Log(head + "  (no answer: " + m.Model + " at " + m.AA + " is " + Describe(m.CC) + ")"); return; }
                int delay = m.RespDelay;
                byte[] pdu = new byte[f.Length - 2];
                Array.Copy(f, 1, pdu, 0, pdu.Length);
                byte[] rep = Modbus.Execute(m, pdu);
                if (rep == null) { Program.Log(head + "  (no answer)"); return; }
                var sb = new StringBuilder(":" + f[0].ToString("X2"));
                int lrc = f[0];
                foreach (byte b in rep) { sb.Append(b.ToString("X2")); lrc += b; }
                sb.Append(((-lrc) & 0xFF).ToString("X2")).Append("\r\n");
                if (delay > 0) Thread.Sleep(delay);
                Send(Encoding.ASCII.GetBytes(sb.ToString()), head);
                return;
            }
            Program.Log(head + "  (no answer: nobody there)");
        }

        void Send(byte[] data, string head)
        {
            write(master, data, (UIntPtr)data.Length);
            bool text = data.Length > 0 && (data[0] == '!' || data[0] == '>' || data[0] == '?' || data[0] == ':');
            Program.Log(head + "  -> " + (text ? Show(data) : "RTU " + Hex(data)));
        }

        static string Hex(byte[] b) { return BitConverter.ToString(b).Replace("-", " "); }

        static string Show(byte[] b)
        {
            var sb = new StringBuilder();
            foreach (byte c in b)
                sb.Append(c == 13 ? "\\r" : c == 10 ? "\\n" : c >= 32 && c < 127 ? ((char)c).ToString() : "<" + c.ToString("X2") + ">");
            return sb.ToString();
        }
    }
}
