// Stand-in AI extras of the DconSim simulator (not the modules' firmware): the module-wide alarm
// of the 7011/7012/7014/7016 (limits, momentary/latch, the two alarm DO: DO0 low, DO1 high),
// the LED display of the D models, the linear mapping of the 7014 ($ forms) and 7016 (@ forms),
// and the single-ended/D-sub reads of the 7017Z/7017D.
// Table keys: alarm=1, led=1, lin=1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DconSim
{
    public class Ai
    {
        public bool Alarm, Led, Lin;
        public int Mode;                        // 0 off, 1 momentary, 2 latch
        public double Hi = 10, Lo = -10;
        public bool HiOn, LoOn;                 // alarm state (kept while latched)
        public int LedMode = 1;                 // 1 module data, 2 host
        public string LedData = "";
        public int LinOn;
        public double[] Map = { -10, 10, -10, 10 };   // source lo, hi, target lo, hi
        public int Single;

        static readonly Dictionary<Module, Ai> of = new Dictionary<Module, Ai>();
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        const string Num = "([+-][0-9.]+)";

        static Ai Get(Module m, bool make)
        {
            Ai a;
            if (!of.TryGetValue(m, out a) && make) of[m] = a = new Ai();
            return a;
        }

        public static void Key(Module m, string k, string v)
        {
            Ai a = Get(m, true);
            if (k == "alarm") a.Alarm = v == "1";
            else if (k == "led") a.Led = v == "1";
            else a.Lin = v == "1";
        }

        static string Eng(Module m, double v)
        {
            return (v < 0 ? "-" : "+") + Math.Abs(v).ToString(Dcon.AiRange(m, 0).Item3, inv);
        }

        static double D(Match g, int i) { return double.Parse(g.Groups[i].Value, inv); }

        /// <summary>The alarm state from channel 0's value; with the alarm on it drives DO0/DO1.</summary>
        static void Evaluate(Module m, Ai a)
        {
            if (a.Mode == 0 || m.AiCh == 0) { a.HiOn = a.LoOn = false; return; }
            bool hi = m.AI[0] > a.Hi, lo = m.AI[0] < a.Lo;
            a.HiOn = hi || (a.Mode == 2 && a.HiOn);
            a.LoOn = lo || (a.Mode == 2 && a.LoOn);
            m.DO = (a.LoOn ? 1u : 0) | (a.HiOn ? 2u : 0);
        }

        /// <summary>Reply, or null when the command is not one of these (or not this module's).</summary>
        public static string Execute(Module m, char lead, string body)
        {
            string ok = "!" + m.AA;
            Match g;
            if (lead == '@' && (m.Model.Contains("17Z") || m.Model.Contains("17D")))
            {
                if (body == "S") return ok + Get(m, true).Single;
                if ((g = Regex.Match(body, "^S([01])$")).Success) { Get(m, true).Single = int.Parse(g.Groups[1].Value); return ok; }
            }
            if (lead == '$' && body == "D" && m.Model.Contains("17D")) return ok + "0";
            Ai a = Get(m, false);
            if (a == null) return null;
            if (a.Alarm)
            {
                Evaluate(m, a);
                if (lead == '@')
                {
                    if ((g = Regex.Match(body, "^EA([ML])$")).Success) { a.Mode = g.Groups[1].Value == "M" ? 1 : 2; Evaluate(m, a); return ok; }
                    if (body == "DA") { a.Mode = 0; Evaluate(m, a); return ok; }
                    if ((g = Regex.Match(body, "^HI" + Num + "$")).Success) { a.Hi = D(g, 1); return ok; }
                    if ((g = Regex.Match(body, "^LO" + Num + "$")).Success) { a.Lo = D(g, 1); return ok; }
                    if (body == "RH") return ok + Eng(m, a.Hi);
                    if (body == "RL") return ok + Eng(m, a.Lo);
                    if (body == "CA") { a.HiOn = a.LoOn = false; Evaluate(m, a); return ok; }
                    if (body == "DI") return ok + a.Mode + ((int)m.DO).ToString("X2") + ((int)m.DI).ToString("X2");
                    if (body == "RA") return ok + (a.HiOn ? "01" : "00") + (a.LoOn ? "01" : "00");
                    if (Regex.IsMatch(body, "^RAC[0-9A-F]$")) return ok + a.Mode;
                    if ((g = Regex.Match(body, "^DO([0-9A-F]{2})$")).Success)
                    {
                        if (a.Mode > 0) return "?" + m.AA;     // the alarm drives the outputs
                        m.DO = Convert.ToUInt32(g.Groups[1].Value, 16) & m.DoMask;
                        return ok;
                    }
                }
                if (lead == '~')
                {
                    if (body == "4") return ok + ((int)m.DoPowerOn).ToString("X2") + ((int)m.DoSafe).ToString("X2");
                    if ((g = Regex.Match(body, "^5([0-9A-F]{2})([0-9A-F]{2})$")).Success)
                    {
                        m.DoPowerOn = Convert.ToUInt32(g.Groups[1].Value, 16);
                        m.DoSafe = Convert.ToUInt32(g.Groups[2].Value, 16);
                        return ok;
                    }
                }
            }
            if (a.Led && lead == '$')
            {
                if (body == "8") return ok + a.LedMode;
                if ((g = Regex.Match(body, "^8([12])$")).Success) { a.LedMode = int.Parse(g.Groups[1].Value); return ok; }
                if ((g = Regex.Match(body, "^9(.+)$")).Success)
                {
                    if (a.LedMode != 2) return "?" + m.AA;
                    a.LedData = g.Groups[1].Value;
                    return ok;
                }
            }
            // 7014: $AAA, $AA6/7(lo)(hi), $AA3/5 reads; 7016: the same on @ with 6/7 reads
            if (a.Lin && lead == (m.Model.StartsWith("7014") ? '$' : '@'))
            {
                bool d = lead == '$';
                if (body == "A") return ok + a.LinOn;
                if ((g = Regex.Match(body, "^A([01])$")).Success) { a.LinOn = int.Parse(g.Groups[1].Value); return ok; }
                if ((g = Regex.Match(body, "^([67])" + Num + Num + "$")).Success)
                {
                    int k = g.Groups[1].Value == "6" ? 0 : 2;
                    a.Map[k] = D(g, 2); a.Map[k + 1] = D(g, 3);
                    return ok;
                }
                if (body == (d ? "3" : "6")) return ok + Eng(m, a.Map[0]) + Eng(m, a.Map[1]);
                if (body == (d ? "5" : "7")) return ok + Eng(m, a.Map[2]) + Eng(m, a.Map[3]);
            }
            return null;
        }
    }
}
