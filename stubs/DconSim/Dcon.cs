// Stand-in DCON command set of the simulated modules (part of the DconSim simulator; not the
// modules' firmware).  A command is <lead><AA><body>; Execute looks the body up in a table of
// (lead, pattern, handler).  A handler returns the reply, or null when the command does not apply
// to this module (the next entry is tried; if none applies the module answers ?AA), or NoAnswer
// to stay silent.  To add a command, add a line to the table in the static constructor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DconSim
{
    public static class Dcon
    {
        public const string NoAnswer = "\0";
        const string X = "[0-9A-F]";
        delegate string Handler(Module m, Match g);
        class Cmd { public char Lead; public Regex Re; public Handler Run; }
        static readonly List<Cmd> table = new List<Cmd>();
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static void Add(char lead, string pattern, Handler h)
        {
            table.Add(new Cmd { Lead = lead, Re = new Regex("^" + pattern + "$"), Run = h });
        }

        /// <summary>Reply text without checksum and CR; null = no answer.</summary>
        public static string Execute(Module m, char lead, string body)
        {
            foreach (Cmd c in table)
            {
                if (c.Lead != lead) continue;
                Match g = c.Re.Match(body);
                if (!g.Success) continue;
                string r = c.Run(m, g);
                if (r == NoAnswer) return null;
                if (r != null) return r;
            }
            return "?" + m.AA;
        }

        public static string Sum(string s)
        {
            int sum = 0;
            foreach (char c in s) sum += c;
            return (sum & 0xFF).ToString("X2");
        }

        /// <summary>Command without its checksum, or null when the checksum is missing or wrong.</summary>
        public static string StripChecksum(string raw)
        {
            int chk;
            if (raw.Length < 3 || !int.TryParse(raw.Substring(raw.Length - 2), NumberStyles.HexNumber, null, out chk)) return null;
            string body = raw.Substring(0, raw.Length - 2);
            return Sum(body) == chk.ToString("X2") ? body : null;
        }

        // ---- helpers ----
        static string Ok(Module m) { return "!" + m.AA; }
        static string X2(int v) { return (v & 0xFF).ToString("X2"); }
        static int H(Match g, int i) { return Convert.ToInt32(g.Groups[i].Value, 16); }
        static string Signed(double v, string fmt) { return (v < 0 ? "-" : "+") + Math.Abs(v).ToString(fmt, inv); }

        /// <summary>AI input ranges by type code: min, max, engineering format.</summary>
        public static readonly Dictionary<int, Tuple<double, double, string>> AiRanges = new Dictionary<int, Tuple<double, double, string>>
        {
            { 0x07, Tuple.Create(4.0, 20.0, "00.000") },     // +4 ~ +20 mA
            { 0x08, Tuple.Create(-10.0, 10.0, "00.000") },   // +-10 V
            { 0x09, Tuple.Create(-5.0, 5.0, "0.0000") },     // +-5 V
            { 0x0A, Tuple.Create(-1.0, 1.0, "0.0000") },     // +-1 V
            { 0x0B, Tuple.Create(-500.0, 500.0, "000.00") }, // +-500 mV
            { 0x0C, Tuple.Create(-150.0, 150.0, "000.00") }, // +-150 mV
            { 0x0D, Tuple.Create(-20.0, 20.0, "00.000") },   // +-20 mA
            { 0x0E, Tuple.Create(-210.0, 760.0, "0000.0") }, // J thermocouple degC
            { 0x0F, Tuple.Create(-270.0, 1372.0, "0000.0") },// K thermocouple degC
            { 0x1A, Tuple.Create(0.0, 20.0, "00.000") },     // 0 ~ +20 mA
            { 0x20, Tuple.Create(-100.0, 100.0, "000.00") }, // Pt100 -100 ~ +100 degC (LC504)
        };

        /// <summary>AO output ranges by AO type (TT - 0x30): 0-20 mA, 4-20 mA, 0-10 V, +-10 V, 0-5 V, +-5 V.</summary>
        public static readonly double[,] AoRanges = { { 0, 20 }, { 4, 20 }, { 0, 10 }, { -10, 10 }, { 0, 5 }, { -5, 5 } };

        public static double FullScale(Tuple<double, double, string> r) { return Math.Max(Math.Abs(r.Item1), Math.Abs(r.Item2)); }

        public static Tuple<double, double, string> AiRange(Module m, int ch)
        {
            Tuple<double, double, string> r;
            return AiRanges.TryGetValue(m.AiType[ch], out r) ? r : AiRanges[0x08];
        }

        /// <summary>One AI value in the module's data format (FF bits 0-1).</summary>
        public static string AiText(Module m, int ch)
        {
            var r = AiRange(m, ch);
            double v = Math.Max(r.Item1, Math.Min(r.Item2, m.AI[ch])), fs = FullScale(r);
            switch (m.FF & 3)
            {
                case 1: return Signed(v / fs * 100, "000.00");
                case 2: return ((ushort)(short)Math.Round(v / fs * 32767)).ToString("X4");
                default: return Signed(v, r.Item3);
            }
        }

        static int Width(int ch) { return ch == 0 ? 0 : ch <= 8 ? 2 : ch <= 16 ? 4 : 8; }

        /// <summary>DO bits then DI bits, padded with 0 to minLen characters.</summary>
        static string DioData(Module m, int minLen)
        {
            string s = (m.DoCh > 0 ? m.DO.ToString("X" + Width(m.DoCh)) : "") + (m.DiCh > 0 ? m.DI.ToString("X" + Width(m.DiCh)) : "");
            return s.PadRight(minLen, '0');
        }

        static bool Dio(Module m) { return m.DiCh + m.DoCh > 0; }

        static string WriteDo(Module m, uint value)
        {
            if (m.DoCh == 0) return null;
            if (m.WdtFlag) return "!";          // ignored while the host watchdog timeout is set
            m.DO = value & m.DoMask;
            return ">";
        }

        /// <summary>The AO channel N of a command, or 0 where a one-output module's command has
        /// none (AOProtocol leaves it out there); such a command of a module with more outputs
        /// names no channel.</summary>
        static int Ao(Module m, Match g) { return g.Groups[1].Value != "" ? H(g, 1) : m.AoCh == 1 ? 0 : int.MaxValue; }

        static string WriteAo(Module m, int ch, string data)
        {
            double v;
            if (ch >= m.AoCh || !double.TryParse(data, NumberStyles.Float, inv, out v)) return null;
            if (v < AoRanges[m.AoType[ch], 0] || v > AoRanges[m.AoType[ch], 1]) return "?";
            if (m.WdtFlag) return "!";
            m.AO[ch] = m.AoLast[ch] = v;
            return ">";
        }

        static string SetConfig(Module m, Match g)
        {
            int nn = H(g, 1), tt = H(g, 2), cc = H(g, 3), ff = H(g, 4);
            if ((cc & 0x3F) < 3 || (cc & 0x3F) > 10) return null;
            if (m.AiCh > 0 && !AiRanges.ContainsKey(tt)) return null;
            if (m.AoCh > 0 && (tt < 0x30 || tt > 0x35)) return null;
            if (m.Slot < 0) m.Addr = nn;
            m.TT = tt; m.CC = cc; m.FF = ff;
            for (int i = 0; i < m.AiCh; i++) m.AiType[i] = tt;
            for (int i = 0; i < m.AoCh; i++) m.AoType[i] = tt - 0x30;
            return "!" + m.AA;                  // answers with the new address
        }

        static Dcon()
        {
            // identification and configuration
            Add('$', "M", (m, g) => Ok(m) + m.Model);
            Add('$', "F", (m, g) => Ok(m) + m.Fw);
            Add('$', "2", (m, g) => Ok(m) + X2(m.TT) + X2(m.CC) + X2(m.FF));
            Add('%', "(" + X + "{2})(" + X + "{2})(" + X + "{2})(" + X + "{2})", SetConfig);
            // $AAP: S = supported (0 DCON, 1 DCON or RTU, 3 also DCON+RTU), C = protocol set.
            Add('$', "P", (m, g) => m.Sp < 0 ? null : Ok(m) + m.Sp.ToString("X") + m.ProtoSet.ToString("X"));
            // $AAPN: stored; takes effect at the next power-on (i.e. not while the simulator runs).
            Add('$', "P([013])", (m, g) =>
            {
                int n = H(g, 1);
                if (m.Sp < 0 || n > m.Sp) return null;
                m.ProtoSet = n;
                return Ok(m);
            });
            Add('$', "I", (m, g) => Ok(m) + m.Init);
            Add('~', "RD", (m, g) => Ok(m) + X2(m.RespDelay));
            Add('~', "RD(" + X + "{2})", (m, g) =>
            {
                if (H(g, 1) > 0x1E) return null;
                m.RespDelay = H(g, 1);
                return Ok(m);
            });

            // host watchdog
            Add('~', "0", (m, g) => Ok(m) + X2((m.WdtOn ? 0x80 : 0) | (m.WdtFlag ? 0x04 : 0)));
            Add('~', "1", (m, g) => { m.WdtFlag = false; m.LastHost = DateTime.Now; return Ok(m); });
            Add('~', "2", (m, g) => Ok(m) + (m.WdtOn ? "1" : "0") + X2(m.WdtTime));
            Add('~', "3([01])(" + X + "{2})", (m, g) =>
            {
                if (H(g, 1) == 1 && H(g, 2) == 0) return null;
                m.WdtOn = H(g, 1) == 1; m.WdtTime = H(g, 2); m.LastHost = DateTime.Now;
                return Ok(m);
            });

            // AI alarms and alarm DO, LED display, linear mapping, 7017Z/D extras (Ai.cs)
            foreach (char lead in "$@~")
                Add(lead, "(.*)", (m, g) => Ai.Execute(m, lead, g.Groups[1].Value));
            // LC lighting modules and the 8K universal I/O card (Lc.cs)
            foreach (char lead in "$#~%@")
                Add(lead, "(.*)", (m, g) => Lc.Execute(m, lead, g.Groups[1].Value));
            // analog cards of a remote 8K unit (Ai8K.cs)
            foreach (char lead in "$#@~")
                Add(lead, "(.*)", (m, g) => Ai8K.Execute(m, lead, g.Groups[1].Value));

            // analog input
            Add('#', "", (m, g) => m.AiCh == 0 ? null : ">" + string.Concat(Enumerable.Range(0, m.AiCh).Select(i => AiText(m, i))));
            Add('#', "(" + X + ")", (m, g) =>
            {
                int n = H(g, 1);
                // DI counter (also on the AI modules with a DI: 7012D, 7014D)
                if (m.DiCh > 0) return n < m.DiCh ? Ok(m) + m.Counter[n].ToString("D5") : null;
                if (m.AiCh > 0) return n < m.AiCh ? ">" + AiText(m, n) : null;
                return null;
            });
            Add('$', "5(" + X + "{2})", (m, g) =>
            {
                if (m.AiCh == 0) return null;
                m.ChEnable = H(g, 1);
                return Ok(m);
            });
            Add('$', "6", (m, g) => m.AiCh > 0 ? Ok(m) + X2(m.ChEnable) : Dio(m) ? "!" + DioData(m, 6) : null);
            Add('$', "8C(" + X + "{1,2})", (m, g) =>
            {
                int ch = H(g, 1);
                if (ch < m.AiCh) return Ok(m) + "C" + g.Groups[1].Value + "R" + X2(m.AiType[ch]);
                if (ch < m.AoCh) return Ok(m) + "C" + g.Groups[1].Value + "R" + X2(m.AoType[ch] + 0x30);
                return null;
            });
            Add('$', "7C(" + X + "{1,2})R(" + X + "{2})", (m, g) =>
            {
                int ch = H(g, 1), rr = H(g, 2);
                if (ch < m.AiCh && AiRanges.ContainsKey(rr)) { m.AiType[ch] = rr; return Ok(m); }
                if (ch < m.AoCh && rr >= 0x30 && rr <= 0x35) { m.AoType[ch] = rr - 0x30; return Ok(m); }
                return null;
            });

            // digital I/O
            Add('@', "", (m, g) => Dio(m) ? ">" + DioData(m, 4) : null);
            Add('@', "(" + X + "{1,8})", (m, g) => WriteDo(m, (uint)H(g, 1)));   // one hex digit per 4 DO
            Add('#', "00(" + X + "{2}|" + X + "{4})", (m, g) => WriteDo(m, (uint)H(g, 1)));
            Add('#', "1(" + X + ")(0[01])", (m, g) =>
            {
                int c = H(g, 1);
                if (c >= m.DoCh) return null;
                return WriteDo(m, H(g, 2) == 1 ? m.DO | (1u << c) : m.DO & ~(1u << c));
            });
            Add('$', "C(" + X + ")", (m, g) =>
            {
                if (H(g, 1) >= m.DiCh) return null;
                m.Counter[H(g, 1)] = 0;
                return Ok(m);
            });
            // DI latches: $AAL1 inputs that went high, $AAL0 went low (!(data)00, no AA); $AAC
            // clears both.  An input that is high at power-on counts as having gone high.
            Add('$', "L([01])", (m, g) => m.DiCh == 0 ? null
                : "!" + (H(g, 1) == 1 ? m.HiLatch : m.LoLatch).ToString("X" + Width(m.DiCh)).PadRight(4, '0'));
            Add('$', "C", (m, g) =>
            {
                if (m.DiCh == 0) return null;
                m.HiLatch = m.LoLatch = 0;
                return Ok(m);
            });
            // ~AA(Si)4PS: 1 when the power-on value is in use; ~AA(Si)5PC stops using it (~5P
            // starts) - remote 8K cards.
            // ~AADS (ZT/LC DIP and rotary switches; not in the manuals, the form the program uses):
            // !AARRSSSS, RR the rotary switch in bits 4-7, SSSS switch i in bit i (table key dip=).
            Add('~', "DS", (m, g) => m.Dip < 0 ? null : Ok(m) + X2((m.Addr & 0x0F) << 4) + m.Dip.ToString("X4"));
            Add('~', "4PS", (m, g) => m.DoCh == 0 ? null : Ok(m) + (m.PowerOnUsed ? "1" : "0"));
            Add('~', "5PC", (m, g) =>
            {
                if (m.DoCh == 0) return null;
                m.PowerOnUsed = false;
                return Ok(m);
            });
            Add('~', "4([PS])", (m, g) => m.DoCh == 0 ? null
                : Ok(m) + (g.Groups[1].Value == "P" ? m.DoPowerOn : m.DoSafe).ToString("X" + Width(m.DoCh)).PadRight(4, '0'));
            Add('~', "5([PS])", (m, g) =>
            {
                if (m.DoCh == 0) return null;
                if (g.Groups[1].Value == "P") { m.DoPowerOn = m.DO; m.PowerOnUsed = true; } else m.DoSafe = m.DO;
                return Ok(m);
            });
            // ~AA6P(data) / ~AA6S(data): power-on / safe value written directly (the offline
            // database's SET_DO_..._EEP entries; not in the manuals, answered here in that form).
            Add('~', "6([PS])(" + X + "{1,8})", (m, g) =>
            {
                if (m.DoCh == 0) return null;
                uint v = Convert.ToUInt32(g.Groups[2].Value, 16) & m.DoMask;
                if (g.Groups[1].Value == "P") m.DoPowerOn = v; else m.DoSafe = v;
                return Ok(m);
            });

            // analog output; a one-output module's commands also without the channel digit N,
            // and its data also without a sign (the 7021 profile writes it so)
            Add('#', "(" + X + ")([+-][0-9.]+)", (m, g) => WriteAo(m, H(g, 1), g.Groups[2].Value));
            Add('#', "()([+-]?[0-9.]+)", (m, g) => WriteAo(m, Ao(m, g), g.Groups[2].Value));
            Add('$', "6(" + X + "?)", (m, g) => Ao(m, g) < m.AoCh ? Ok(m) + Signed(m.AoLast[Ao(m, g)], "00.000") : null);
            Add('$', "8(" + X + "?)", (m, g) => Ao(m, g) < m.AoCh ? Ok(m) + Signed(m.AO[Ao(m, g)], "00.000") : null);
            Add('$', "4(" + X + "?)", (m, g) =>
            {
                if (Ao(m, g) >= m.AoCh) return null;
                m.AoPowerOn[Ao(m, g)] = m.AO[Ao(m, g)];
                return Ok(m);
            });
            Add('$', "7(" + X + "?)", (m, g) => Ao(m, g) < m.AoCh ? Ok(m) + Signed(m.AoPowerOn[Ao(m, g)], "00.000") : null);
            Add('~', "4(" + X + "?)", (m, g) => Ao(m, g) < m.AoCh ? Ok(m) + Signed(m.AoSafe[Ao(m, g)], "00.000") : null);
            Add('~', "5(" + X + "?)", (m, g) =>
            {
                if (Ao(m, g) >= m.AoCh) return null;
                m.AoSafe[Ao(m, g)] = m.AO[Ao(m, g)];
                return Ok(m);
            });
            Add('$', "9(" + X + "?)", (m, g) => Ao(m, g) < m.AoCh ? Ok(m) + m.AoType[Ao(m, g)].ToString("X") + m.AoSlew[Ao(m, g)].ToString("X") : null);
            Add('$', "9(" + X + ")([0-5])(" + X + ")", (m, g) =>
            {
                int ch = H(g, 1);
                if (ch >= m.AoCh) return null;
                m.AoType[ch] = H(g, 2); m.AoSlew[ch] = H(g, 3);
                return Ok(m);
            });

            // RU-87Pn hot-swap unit (Hub.cs)
            Add('$', "H(.*)", (m, g) => Hub.Execute(m, g.Groups[1].Value));

            // DALI gateway (Dali.cs)
            Add('@', "D(.*)", (m, g) => Dali.Execute(m, g.Groups[1].Value));

            // counter/frequency modules and remote 8K units with their cards (Cf.cs)
            foreach (char lead in "$#@~")
                Add(lead, "(.*)", (m, g) => Cf.Execute(m, lead, g.Groups[1].Value));
        }
    }
}
