// Stand-in LC lighting modules and 8K universal I/O cards of the DconSim simulator (not the
// modules' firmware).
// LC modules (model LC...): $AALC0n / $AALC1 DI connection (1: relay i follows DI i),
// $AALC2nnnn / $AALC3 ON delay (ms, hex, 0-3000: a relay the DI connection switches on does so
// once the delay has passed since its DI went on), ~AADC / ~AADF / ~AAD temperature unit,
// $AA6 -> !DDII00 its relays (DO) and DI, %AANNTTCCFF keeps its one sensor type whatever TT,
// @AAA3Ci / @AAA2CiTnn temperature offset of AI i (nn 0.1 degC, signed byte).
// I-8050 cards (model 8050, a card line with slot=N, di=16 do=16): $AASiU2 -> !DDDD and
// #AASiUDDDD -> > per channel 1 = DI, 0 = DO; $AASi6 reads DO, then each channel's state (a DI
// channel its input, a DO channel its output).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DconSim
{
    public class Lc
    {
        public int Conn, Delay, Uio;
        public int[] Temper = new int[16];      // temperature offset of each AI, 0.1 degC as a signed byte
        public char Unit = 'C';
        public DateTime[] OnSince = new DateTime[32];
        public uint SeenDI;

        static readonly Dictionary<Module, Lc> of = new Dictionary<Module, Lc>();

        /// <summary>Reply, or null when the command is not one of these (or not this module's).</summary>
        public static string Execute(Module m, char lead, string body)
        {
            bool lc = m.Model.StartsWith("LC");
            if (!lc && m.Model != "8050") return null;
            Lc s;
            if (!of.TryGetValue(m, out s)) of[m] = s = new Lc();
            string ok = "!" + m.AA;
            Match g;
            if (!lc)
            {
                if (lead == '$' && body == "U2") return "!" + s.Uio.ToString("X4");
                if (lead == '#' && (g = Regex.Match(body, "^U([0-9A-F]{4})$")).Success) { s.Uio = Convert.ToInt32(g.Groups[1].Value, 16); return ">"; }
                if (lead == '$' && body == "6")
                    return "!" + m.DO.ToString("X4") + (((m.DI & (uint)s.Uio) | (m.DO & ~(uint)s.Uio)) & 0xFFFF).ToString("X4");
                return null;
            }
            s.Follow(m);
            if (lead == '%' && (g = Regex.Match(body, "^([0-9A-F]{2})[0-9A-F]{2}([0-9A-F]{2})([0-9A-F]{2})$")).Success)
            {
                // one fixed sensor: the type code sent is not kept (the LC window sends 00)
                int cc = Convert.ToInt32(g.Groups[2].Value, 16);
                if ((cc & 0x3F) < 3 || (cc & 0x3F) > 10) return null;
                m.Addr = Convert.ToInt32(g.Groups[1].Value, 16); m.CC = cc; m.FF = Convert.ToInt32(g.Groups[3].Value, 16);
                return "!" + m.AA;
            }
            if (lead == '$' && body == "6") return "!" + m.DO.ToString("X2") + m.DI.ToString("X2") + "00";   // its one AI has no channel enable
            if (lead == '$' && body == "LC1") return ok + s.Conn;
            if (lead == '$' && (g = Regex.Match(body, "^LC0([01])$")).Success) { s.Conn = g.Groups[1].Value[0] - '0'; s.SeenDI = 0; s.Follow(m); return ok; }
            if (lead == '$' && body == "LC3") return ok + s.Delay.ToString("X4");
            if (lead == '$' && (g = Regex.Match(body, "^LC2([0-9A-F]{4})$")).Success)
            {
                int d = Convert.ToInt32(g.Groups[1].Value, 16);
                if (d > 3000) return null;
                s.Delay = d;
                return ok;
            }
            if (lead == '@' && (g = Regex.Match(body, "^A3C([0-9A-F])$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < m.AiCh)
                return ok + s.Temper[Convert.ToInt32(g.Groups[1].Value, 16)].ToString("X2");
            if (lead == '@' && (g = Regex.Match(body, "^A2C([0-9A-F])T([0-9A-F]{2})$")).Success && Convert.ToInt32(g.Groups[1].Value, 16) < m.AiCh)
            {
                s.Temper[Convert.ToInt32(g.Groups[1].Value, 16)] = Convert.ToInt32(g.Groups[2].Value, 16);
                return ok;
            }
            if (lead == '~' && body == "D") return ok + s.Unit;
            if (lead == '~' && (g = Regex.Match(body, "^D([CF])$")).Success) { s.Unit = g.Groups[1].Value[0]; return ok; }
            return null;
        }

        /// <summary>With the DI connection on, relay i follows DI i (on after the ON delay).</summary>
        void Follow(Module m)
        {
            if (Conn == 0) return;
            for (int i = 0; i < Math.Min(m.DiCh, m.DoCh); i++)
            {
                uint bit = 1u << i;
                if ((m.DI & bit) != 0 && (SeenDI & bit) == 0) OnSince[i] = DateTime.Now;
                if ((m.DI & bit) == 0) m.DO &= ~bit;
                else if ((DateTime.Now - OnSince[i]).TotalMilliseconds >= Delay) m.DO |= bit;
            }
            SeenDI = m.DI;
        }
    }
}
