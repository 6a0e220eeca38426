// Stand-in DALI gateway (DGW-521) of the DconSim simulator; not the gateway's firmware.  A module
// line with lamps=AA:GGGG,... has lamps on its DALI bus: AA the short address (hex, -- for none),
// GGGG the group mask (bit n = group n).  Commands after @AAD (F, P, N as the manual gives them):
//   F1 start a search; F status (1 busy, 0 finished); P presence map (16 hex digits, bit n = short
//   address n, as found by the last search or allocation);
//   Nddff allocate short addresses: ff 00 all lamps from dd up, FF the lamps without an address
//   from the first free address >= dd, 2*a+1 the lamp at a gets dd (one address);
//   Laavv set the level (aa 00-3F lamp, 40-4F group 0-15, FF all lamps); Laa query a lamp's level;
//   Gaa query a lamp's group mask; Gaammmm set it.
//   (L and G are not documented: the program's choice.)  A search or allocation is busy 300 ms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DconSim
{
    public static class Dali
    {
        class Lamp { public int Addr, Groups, Level; }
        class Gateway { public List<Lamp> Lamps = new List<Lamp>(); public ulong Map; public DateTime Busy; }
        static readonly Dictionary<Module, Gateway> gateways = new Dictionary<Module, Gateway>();

        static Gateway Of(Module m)
        {
            if (string.IsNullOrEmpty(m.Lamps)) return null;
            Gateway gw;
            if (gateways.TryGetValue(m, out gw)) return gw;
            gw = new Gateway();
            foreach (string l in m.Lamps.Split(','))
            {
                string[] p = l.Split(':');
                gw.Lamps.Add(new Lamp { Addr = p[0] == "--" ? -1 : Convert.ToInt32(p[0], 16), Groups = p.Length > 1 ? Convert.ToInt32(p[1], 16) : 0 });
            }
            return gateways[m] = gw;
        }

        static int H(Match g, int i) { return Convert.ToInt32(g.Groups[i].Value, 16); }

        /// <summary>Starts a search or allocation: the presence map is what the bus has now.</summary>
        static void Busy(Gateway gw)
        {
            gw.Busy = DateTime.Now.AddMilliseconds(300);
            gw.Map = 0;
            foreach (Lamp l in gw.Lamps) if (l.Addr >= 0) gw.Map |= 1UL << l.Addr;
        }

        static bool Allocate(Gateway gw, int dd, int ff)
        {
            if (dd > 63) return false;
            if (ff == 0x00)
            {
                if (dd + gw.Lamps.Count > 64) return false;
                foreach (Lamp l in gw.Lamps) l.Addr = dd++;
                return true;
            }
            if (ff == 0xFF)
            {
                foreach (Lamp l in gw.Lamps.Where(x => x.Addr < 0))
                {
                    while (dd < 64 && gw.Lamps.Any(x => x.Addr == dd)) dd++;
                    if (dd > 63) return false;
                    l.Addr = dd;
                }
                return true;
            }
            Lamp one = gw.Lamps.FirstOrDefault(x => x.Addr == ff >> 1);
            if ((ff & 1) == 0 || one == null || gw.Lamps.Any(x => x != one && x.Addr == dd)) return false;
            one.Addr = dd;
            return true;
        }

        /// <summary>Reply to @AAD+body; null when the module is no DALI gateway or the body is unknown.</summary>
        public static string Execute(Module m, string body)
        {
            Gateway gw = Of(m);
            if (gw == null) return null;
            string ok = "!" + m.AA;
            Match g;
            if (body == "F1") { Busy(gw); return ok; }
            if (body == "F") return ok + (DateTime.Now < gw.Busy ? "1" : "0");
            if (body == "P") return ok + gw.Map.ToString("X16");
            if ((g = Regex.Match(body, "^N([0-9A-F]{2})([0-9A-F]{2})$")).Success)
            {
                if (!Allocate(gw, H(g, 1), H(g, 2))) return "?" + m.AA;
                Busy(gw);
                return ok;
            }
            if ((g = Regex.Match(body, "^L([0-9A-F]{2})([0-9A-F]{2})$")).Success)
            {
                int aa = H(g, 1), vv = H(g, 2);
                if (vv == 0xFF || (aa > 0x4F && aa != 0xFF)) return "?" + m.AA;
                foreach (Lamp l in gw.Lamps)
                    if (aa == 0xFF || (aa < 0x40 && l.Addr == aa) || (aa >= 0x40 && (l.Groups & (1 << (aa - 0x40))) != 0))
                        l.Level = vv;
                return ok;
            }
            Lamp lamp = null;
            if ((g = Regex.Match(body, "^[LG]([0-9A-F]{2})")).Success)
            {
                lamp = gw.Lamps.FirstOrDefault(x => x.Addr == H(g, 1) && x.Addr >= 0);
                if (lamp == null) return "?" + m.AA;    // no lamp answers at that address
            }
            if (Regex.IsMatch(body, "^L[0-9A-F]{2}$")) return ok + lamp.Level.ToString("X2");
            if (Regex.IsMatch(body, "^G[0-9A-F]{2}$")) return ok + lamp.Groups.ToString("X4");
            if ((g = Regex.Match(body, "^G[0-9A-F]{2}([0-9A-F]{4})$")).Success)
            {
                lamp.Groups = H(g, 1);
                return ok;
            }
            return null;
        }
    }
}
