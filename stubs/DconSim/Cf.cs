// Stand-in counter/frequency modules of the DconSim simulator (not the modules' firmware): the
// 7080/87082 (two counters, alarms, DO, LED), and remote 8K units (8410, 8430, 8KE4, ...) whose
// slots hold cards (counters 8080/8084, encoder 8093, others).  A card is a table line at the
// unit's address with key slot=N (its slot in the unit); it answers the unit's commands that
// carry S<N>.
// Table keys: cf=N (counter channels), cfval=r0,r1,... (pulses a second of each channel).
// A channel counts at its rate from the start (or its last clear) while its mode counts; it reads
// the rate in frequency mode (7080: TT 51; 8080/8084: mode 1); mode 0 of an 8093 is Stop.
// XOR set makes the channel count down.  Z index of an 8093 channel: bit = (count / 500) & 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DconSim
{
    public class Cf
    {
        public int Ch;
        public double[] Rate = new double[0];
        public long[] Offset;
        public DateTime[] Since;
        public int[] Mode, Xor;
        public int Slot = -1;
        public Module[] Cards;                  // a remote 8K unit: its cards by slot
        public int AlarmMode, AlarmSet, ManualDO, LatchedDO, Led;   // 7080: alarms, DO, LED
        public uint[] Limit = { 0xFFFFFFFF, 0xFFFFFFFF };
        public string LedData = "";

        static readonly Dictionary<Module, Cf> of = new Dictionary<Module, Cf>();

        static Cf Get(Module m, bool make)
        {
            Cf c;
            if (!of.TryGetValue(m, out c) && make) of[m] = c = new Cf();
            return c;
        }

        /// <summary>Table keys cf=, cfval=, slot=.</summary>
        public static void Key(Module m, string k, string v)
        {
            Cf c = Get(m, true);
            if (k == "cf") c.Ch = int.Parse(v);
            else if (k == "slot") c.Slot = int.Parse(v);
            else c.Rate = v.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>Sizes the channels and moves each card into its unit (off the bus list).</summary>
        public static void Link(List<Module> list)
        {
            foreach (var kv in of.ToList())
            {
                Cf c = kv.Value;
                Array.Resize(ref c.Rate, c.Ch);
                c.Offset = new long[c.Ch]; c.Since = Enumerable.Repeat(DateTime.Now, c.Ch).ToArray();
                c.Mode = new int[c.Ch]; c.Xor = new int[c.Ch];
                for (int i = 0; i < c.Ch; i++) c.Mode[i] = kv.Key.Model == "8093" ? 3 : 0;
                if (c.Slot < 0) continue;
                Module unit = list.FirstOrDefault(u => u.Bus == kv.Key.Bus && u.Addr == kv.Key.Addr && (Get(u, false) ?? new Cf()).Slot < 0);
                if (unit == null) continue;
                Cf uc = Get(unit, true);
                if (uc.Cards == null) uc.Cards = new Module[8];
                uc.Cards[c.Slot] = kv.Key;
                list.Remove(kv.Key);
            }
        }

        bool Counts(Module m, int ch)
        {
            if (m.Model == "8093") return Mode[ch] != 0;
            if (m.Model.StartsWith("80")) return Mode[ch] != 1;
            return m.TT != 0x51;
        }

        long Value(Module m, int ch)
        {
            if (!Counts(m, ch)) return m.Model == "8093" ? Offset[ch] : (long)Rate[ch];
            long n = (long)((DateTime.Now - Since[ch]).TotalSeconds * Rate[ch]);
            return Offset[ch] + (Xor[ch] == 1 ? -n : n);
        }

        void Fold(Module m, int ch)
        {
            if (Counts(m, ch)) Offset[ch] = Value(m, ch);
            Since[ch] = DateTime.Now;
        }

        /// <summary>7080 DO bits: the alarms drive theirs (mode 0: counter n >= limit n drives DO n;
        /// mode 1: counter 0 >= limit 0 drives DO0, >= limit 1 DO1; latched until @AACA).</summary>
        int DoBits(Module m)
        {
            int alarm = 0, driven = AlarmMode == 0 ? AlarmSet : AlarmSet != 0 ? 3 : 0;
            for (int i = 0; i < 2; i++)
                if ((driven >> i & 1) != 0 && (uint)Value(m, AlarmMode == 0 ? i : 0) >= Limit[i]) alarm |= 1 << i;
            if (AlarmMode == 1 && AlarmSet == 2) alarm = LatchedDO |= alarm;
            return (ManualDO & ~driven) | alarm;
        }

        static string X8(long v) { return ((uint)v).ToString("X8"); }

        public static string Execute(Module m, char lead, string body)
        {
            Cf c = Get(m, false);
            if (c == null) return null;
            string ok = "!" + m.AA;
            Match g;
            if (c.Cards != null)
            {
                int n = c.Cards.Length;
                Func<int, int, string> ids = (a, b) => string.Concat(Enumerable.Range(a, b).Select(i => i < n && c.Cards[i] != null ? c.Cards[i].Model.Substring(2, 2) : "FF"));
                int slots = char.IsDigit(m.Model[1]) ? m.Model[1] - '0' : 8;
                if (lead == '$' && body == "T") return ok + ids(0, 4);
                if (lead == '$' && body == "T1") return ok + ids(4, 4);
                if (lead == '$' && body == "T3") return ok + ids(0, slots);
                if (lead == '$' && body == "T2") return ">" + string.Concat(Enumerable.Range(0, slots).Select(i => c.Cards[i] != null ? (c.Cards[i].DiCh + c.Cards[i].DoCh > 0 ? "0" : "1") : "F"));
                if ((g = Regex.Match(body, "^S([0-7])(.*)$")).Success)
                {
                    Module card = c.Cards[int.Parse(g.Groups[1].Value)];
                    if (card == null) return null;
                    if (lead == '$' && g.Groups[2].Value == "M") return ok + card.Model.Substring(2);
                    return Execute(card, lead, g.Groups[2].Value) ?? Dcon.Execute(card, lead, g.Groups[2].Value);   // DIO cards: the Dcon table
                }
                return null;
            }
            if (c.Slot >= 0)
            {
                // a card: #Cj value, $CjB / $CjAMMXX mode and XOR, $Cj6 clear, $S3 Z index
                if (lead == '#' && (g = Regex.Match(body, "^C([0-7])$")).Success && int.Parse(g.Groups[1].Value) < c.Ch)
                    return ">" + X8(c.Value(m, int.Parse(g.Groups[1].Value)));
                if (lead != '$') return null;
                if ((g = Regex.Match(body, "^C([0-7])(B|6|A([0-9A-F]{2})([0-9A-F]{2}))$")).Success)
                {
                    int ch = int.Parse(g.Groups[1].Value);
                    if (ch >= c.Ch) return null;
                    if (body.EndsWith("B")) return ok + c.Mode[ch].ToString("X2") + c.Xor[ch].ToString("X2");
                    if (g.Groups[2].Value == "6") { c.Offset[ch] = 0; c.Since[ch] = DateTime.Now; return ok; }
                    int mode = Convert.ToInt32(g.Groups[3].Value, 16), xor = Convert.ToInt32(g.Groups[4].Value, 16);
                    if (mode > 3 || xor > 1) return null;
                    c.Fold(m, ch);
                    c.Mode[ch] = mode; c.Xor[ch] = xor;
                    return ok;
                }
                if (body == "S3" && m.Model == "8093")
                    return ok + Enumerable.Range(0, c.Ch).Sum(i => (int)((c.Value(m, i) / 500) & 1) << i).ToString("X2");
                return null;
            }
            // a 7080/87082 module
            if (lead == '#' && (g = Regex.Match(body, "^([0-9A-F])$")).Success && Convert.ToInt32(body, 16) < c.Ch)
                return ">" + X8(c.Value(m, Convert.ToInt32(body, 16)));
            if (lead == '$' && (g = Regex.Match(body, "^6([0-9A-F])$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < c.Ch)
            {
                int ch = Convert.ToInt32(g.Groups[1].Value, 16);
                c.Offset[ch] = 0; c.Since[ch] = DateTime.Now;
                return ok;
            }
            if (lead == '$' && body == "8") return ok + c.Led;
            if (lead == '$' && Regex.IsMatch(body, "^8[0-2]$")) { c.Led = body[1] - '0'; return ok; }
            if (lead == '$' && body.StartsWith("9") && c.Led == 2) { c.LedData = body.Substring(1); return ok; }
            if (lead == '~' && body == "A") return ok + c.AlarmMode;
            if (lead == '~' && Regex.IsMatch(body, "^A[01]$"))
            {
                c.AlarmMode = body[1] - '0'; c.AlarmSet = 0; c.LatchedDO = 0;
                return ok;
            }
            if (lead != '@') return null;
            if (body == "DI")
                return ok + c.AlarmSet.ToString("X") + "0" + c.DoBits(m).ToString("X") + "00";
            if ((g = Regex.Match(body, "^DO([0-9A-F]{2})$")).Success)
            {
                if (c.AlarmMode == 1 && c.AlarmSet != 0) return null;
                c.ManualDO = Convert.ToInt32(g.Groups[1].Value, 16) & 3;
                return ok;
            }
            if (c.AlarmMode == 0 && (g = Regex.Match(body, "^([ED])A([01])$")).Success)
            {
                int bit = 1 << (g.Groups[2].Value[0] - '0');
                c.AlarmSet = g.Groups[1].Value == "E" ? c.AlarmSet | bit : c.AlarmSet & ~bit;
                return ok;
            }
            if (c.AlarmMode == 1 && (g = Regex.Match(body, "^EA([ML])$")).Success) { c.AlarmSet = body[2] == 'M' ? 1 : 2; return ok; }
            if (c.AlarmMode == 1 && body == "DA") { c.AlarmSet = 0; c.LatchedDO = 0; return ok; }
            if ((g = Regex.Match(body, "^([PS])A([0-9A-F]{8})$")).Success)
            {
                c.Limit[g.Groups[1].Value == "P" ? 0 : 1] = Convert.ToUInt32(g.Groups[2].Value, 16);
                return ok;
            }
            if (body == "RP" || body == "RA") return ok + c.Limit[body == "RP" ? 0 : 1].ToString("X8");
            if (body == "CA") { c.LatchedDO = 0; return ok; }
            return null;
        }
    }
}
