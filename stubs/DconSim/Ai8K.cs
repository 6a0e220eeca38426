// Stand-in analog cards of a remote 8K unit in the DconSim simulator (not the cards' firmware):
// an AI card (8017, thermocouple 8018/8019...: table keys ai=, aival=) or an AO card (8024...:
// ao=, aoval=) in a slot of a unit (key slot=N, see Cf.cs).  The unit strips S<N> and hands the
// rest of the command here: card configuration $B / $ATTFF, channel type $CjB / $CjARRFF, the
// per-channel alarms ($CjAh.., $CjRh.., $CjS; limits checked against the channel's value), the CJC
// ($3 temperature, $9[Cj] / $9SNNNN[Cj] offsets, ~C / ~CN enable), temperature offsets
// (@A3Cj / @A2CjTnn), and the AO outputs (#Cj(data), $Cj8 / $Cj6 read-back, $Cj4 / $Cj7 power-on,
// ~Cj5 / ~Cj4 safe value).  AI data, channel enable ($6 / $5VV) are the Dcon table's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DconSim
{
    public class Ai8K
    {
        public int[,] Mode;                     // [ch, 0 low / 1 high]: 0 off, 1 momentary, 2 latch
        public double[,] Limit;
        public bool[,] On;                      // alarm state (kept while latched)
        public string[,] Link;                  // DO link "SkCn", SFCF none
        public int CjcOffset, CjcEnable = 1;    // module CJC offset (counts), CJC enabled
        public int[] ChCjc, Temper;             // per channel: CJC offset (counts), temperature offset (0.1 degC)

        static readonly Dictionary<Module, Ai8K> of = new Dictionary<Module, Ai8K>();
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static Ai8K Get(Module m)
        {
            Ai8K a;
            if (!of.TryGetValue(m, out a))
            {
                int n = Math.Max(m.AiCh, 1);
                of[m] = a = new Ai8K { Mode = new int[n, 2], Limit = new double[n, 2], On = new bool[n, 2], Link = new string[n, 2], ChCjc = new int[n], Temper = new int[n] };
                for (int i = 0; i < n; i++) { a.Link[i, 0] = a.Link[i, 1] = "SFCF"; }
            }
            return a;
        }

        static string Signed(double v, string f) { return (v < 0 ? "-" : "+") + Math.Abs(v).ToString(f, inv); }

        /// <summary>The alarm state of channel ch from its value (side 1 high, 0 low).</summary>
        void Evaluate(Module m, int ch)
        {
            for (int s = 0; s < 2; s++)
            {
                bool now = Mode[ch, s] != 0 && (s == 1 ? m.AI[ch] > Limit[ch, s] : m.AI[ch] < Limit[ch, s]);
                On[ch, s] = now || (Mode[ch, s] == 2 && On[ch, s]);
            }
        }

        /// <summary>Reply, or null when the command is not one of these (or m is not an 8K card).</summary>
        public static string Execute(Module m, char lead, string body)
        {
            if (!m.Model.StartsWith("80") || m.AiCh + m.AoCh == 0) return null;
            string ok = "!" + m.AA;
            Match g;
            if (lead == '$' && body == "B") return ok + m.TT.ToString("X2") + m.FF.ToString("X2");
            if (lead == '$' && (g = Regex.Match(body, "^A([0-9A-F]{2})([0-9A-F]{2})$")).Success)
            {
                int tt = Convert.ToInt32(g.Groups[1].Value, 16);
                m.TT = tt; m.FF = Convert.ToInt32(g.Groups[2].Value, 16);
                for (int i = 0; i < m.AiCh; i++) if (Dcon.AiRanges.ContainsKey(tt)) m.AiType[i] = tt;
                for (int i = 0; i < m.AoCh; i++) if (tt >= 0x30 && tt <= 0x35) m.AoType[i] = tt - 0x30;
                return ok;
            }
            if ((lead != '~' || m.AoCh > 0) && (g = Regex.Match(body, "^C([0-9A-F])(.*)$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < Math.Max(m.AiCh, m.AoCh))
            {
                int ch = Convert.ToInt32(g.Groups[1].Value, 16);
                string rest = g.Groups[2].Value;
                if (lead == '$' && rest == "B") return ok + (m.AiCh > 0 ? m.AiType[ch] : m.AoType[ch] + 0x30).ToString("X2") + m.FF.ToString("X2");
                if (lead == '$' && (g = Regex.Match(rest, "^A([0-9A-F]{2})([0-9A-F]{2})$")).Success)
                {
                    int rr = Convert.ToInt32(g.Groups[1].Value, 16);
                    if (m.AiCh > 0 && Dcon.AiRanges.ContainsKey(rr)) m.AiType[ch] = rr;
                    else if (m.AoCh > 0 && rr >= 0x30 && rr <= 0x35) m.AoType[ch] = rr - 0x30;
                    else return null;
                    return ok;
                }
                return m.AiCh > 0 ? Input(m, lead, ch, rest) : Output(m, lead, ch, rest);
            }
            if (m.AiCh == 0) return null;
            Ai8K a = Get(m);
            if (lead == '$' && body == "3") return ">" + Signed(25.3 + a.CjcOffset / 100.0, "0000.0");
            // CJC offsets: $9 / $9Cj read, $9SNNNN / $9SNNNNCj set (module / channel)
            if (lead == '$' && (g = Regex.Match(body, "^9(C([0-9A-F]))?$")).Success)
            {
                int c = g.Groups[2].Success ? Convert.ToInt32(g.Groups[2].Value, 16) : -1;
                if (c >= m.AiCh) return null;
                int v = c < 0 ? a.CjcOffset : a.ChCjc[c];
                return ok + (v < 0 ? "-" : "+") + Math.Abs(v).ToString("X4");
            }
            if (lead == '$' && (g = Regex.Match(body, "^9([+-])([0-9A-F]{4})(C([0-9A-F]))?$")).Success)
            {
                int v = Convert.ToInt32(g.Groups[2].Value, 16) * (g.Groups[1].Value == "-" ? -1 : 1);
                if (Math.Abs(v) > 0x1000) return null;
                if (!g.Groups[4].Success) a.CjcOffset = v;
                else if (Convert.ToInt32(g.Groups[4].Value, 16) < m.AiCh) a.ChCjc[Convert.ToInt32(g.Groups[4].Value, 16)] = v;
                else return null;
                return ok;
            }
            // temperature offsets: @A3Cj read, @A2CjTnn set (nn 0.1 degC, signed byte)
            if (lead == '@' && (g = Regex.Match(body, "^A3C([0-9A-F])$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < m.AiCh)
                return ok + ((byte)(sbyte)a.Temper[Convert.ToInt32(g.Groups[1].Value, 16)]).ToString("X2");
            if (lead == '@' && (g = Regex.Match(body, "^A2C([0-9A-F])T([0-9A-F]{2})$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < m.AiCh)
            {
                a.Temper[Convert.ToInt32(g.Groups[1].Value, 16)] = (sbyte)Convert.ToByte(g.Groups[2].Value, 16);
                return ok;
            }
            if (lead == '~' && body == "C") return ok + a.CjcEnable;
            if (lead == '~' && (g = Regex.Match(body, "^C([01])$")).Success) { a.CjcEnable = g.Groups[1].Value[0] - '0'; return ok; }
            return null;
        }

        static string Input(Module m, char lead, int ch, string rest)
        {
            Ai8K a = Get(m);
            string ok = "!" + m.AA;
            Match g;
            if (lead == '$' && rest == "S")
            {
                a.Evaluate(m, ch);
                return ok + (a.On[ch, 1] ? "1" : "0") + (a.On[ch, 0] ? "1" : "0");
            }
            if (lead == '$' && (g = Regex.Match(rest, "^([AR])([HL])(.*)$")).Success)
            {
                int s = g.Groups[2].Value == "H" ? 1 : 0;
                string op = g.Groups[3].Value;
                if (g.Groups[1].Value == "R")
                {
                    if (op == "U") return ok + Signed(a.Limit[ch, s], Dcon.AiRange(m, ch).Item3);
                    if (op == "C") return ok + a.Link[ch, s];
                    return null;
                }
                if (op == "") return ok + "DML"[a.Mode[ch, s]];
                if (op == "ED") { a.Mode[ch, s] = 0; a.On[ch, s] = false; return ok; }
                if (op == "EE") { if (a.Mode[ch, s] == 0) a.Mode[ch, s] = 1; return ok; }
                if (op == "M" || op == "L") { a.Mode[ch, s] = op == "M" ? 1 : 2; return ok; }
                if ((g = Regex.Match(op, "^U([+-][0-9.]+)$")).Success) { a.Limit[ch, s] = double.Parse(g.Groups[1].Value, inv); return ok; }
                if (Regex.IsMatch(op, "^CS[0-7F]C[0-9A-F]$")) { a.Link[ch, s] = op.Substring(1); return ok; }
                return null;
            }
            return null;
        }

        static string Output(Module m, char lead, int ch, string rest)
        {
            string ok = "!" + m.AA;
            double v;
            if (lead == '#')
            {
                if (!double.TryParse(rest, NumberStyles.Float, inv, out v) || !Regex.IsMatch(rest, "^[+-]")) return null;
                if (v < Dcon.AoRanges[m.AoType[ch], 0] || v > Dcon.AoRanges[m.AoType[ch], 1]) return "?" + m.AA;
                m.AO[ch] = m.AoLast[ch] = v;
                return ">";
            }
            if (lead == '$' && rest == "8") return ok + Signed(m.AO[ch], "00.000");
            if (lead == '$' && rest == "6") return ok + Signed(m.AoLast[ch], "00.000");
            if (lead == '$' && rest == "4") { m.AoPowerOn[ch] = m.AO[ch]; return ok; }
            if (lead == '$' && rest == "7") return ok + Signed(m.AoPowerOn[ch], "00.000");
            if (lead == '~' && rest == "5") { m.AoSafe[ch] = m.AO[ch]; return ok; }
            if (lead == '~' && rest == "4") return ok + Signed(m.AoSafe[ch], "00.000");
            return null;
        }
    }
}
