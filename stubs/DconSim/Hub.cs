// Stand-in for the own commands of an RU-87Pn / ET-87Pn / USB-87Pn hot-swap unit (part of the
// DconSim simulator; not the unit's firmware).  No public command table exists: these are the
// commands the program's RU87Protocol chose, $AAH + a letter + the slot as one hex digit.  The
// 87K modules in the unit's slots are ordinary modules of the table at unit address + slot + 1.
// The unit keeps per slot the configured module ID and firmware (its EEPROM), the command count
// and the stored configuration commands; and its continuous mode and I/O reset time.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DconSim
{
    public class Hub
    {
        public readonly int Slots;
        public readonly Module[] InSlot;
        public readonly string[] EepId;         // " " = no module configured
        public readonly int[] EepFw, CmdCnt;
        public readonly List<string>[] Cmds, Pending;
        public bool Continuous = true;
        public int ResetTime;                   // seconds

        public Hub(Module unit)
        {
            Slots = unit.Model[unit.Model.Length - 1] - '0';
            InSlot = new Module[Slots];
            EepId = new string[Slots];
            EepFw = new int[Slots];
            CmdCnt = new int[Slots];
            Cmds = new List<string>[Slots];
            Pending = new List<string>[Slots];
        }

        /// <summary>Puts each table module at unit address + slot + 1 into the slot; the EEPROM
        /// starts configured for the modules found there.</summary>
        public static void Link(List<Module> mods)
        {
            foreach (Module u in mods)
            {
                if (u.Hub == null) continue;
                for (int i = 0; i < u.Hub.Slots; i++)
                {
                    u.Hub.InSlot[i] = mods.Find(s => s.Bus == u.Bus && s.Slot < 0 && s.Hub == null && s.Addr == u.Addr + i + 1);
                    u.Hub.EepId[i] = u.Hub.InSlot[i] != null ? u.Hub.InSlot[i].Model : " ";
                    u.Hub.Cmds[i] = new List<string>();
                }
            }
        }

        /// <summary>0 OK, 1 module in a slot configured empty, 6 configured module missing,
        /// 7 another module, 0A stored commands fewer or more than the count.</summary>
        int Status(int i)
        {
            bool conf = EepId[i].Trim() != "";
            if (InSlot[i] == null) return conf ? 6 : 0;
            if (!conf) return 1;
            if (InSlot[i].Model != EepId[i]) return 7;
            return CmdCnt[i] != Cmds[i].Count ? 0x0A : 0;
        }

        /// <summary>Result of a stored command's last run: 0 OK, 2 no module, 3 not executed
        /// (another module than configured).</summary>
        int Result(int i)
        {
            return InSlot[i] == null ? 2 : InSlot[i].Model != EepId[i] ? 3 : 0;
        }

        /// <summary>Reply to $AA + body ("H..."), null when it is not a command of this unit.</summary>
        public static string Execute(Module m, string body)
        {
            Hub h = m.Hub;
            if (h == null) return null;
            string ok = "!" + m.AA;
            Match g = Regex.Match(body, "^([A-Z])([0-9A-F])(.*)$");
            if (body == "T") return ok + h.ResetTime.ToString("X2");
            if (body.StartsWith("T") && Regex.IsMatch(body, "^T[0-9A-F]{2}$")) { h.ResetTime = Convert.ToInt32(body.Substring(1), 16); return ok; }
            if (body == "C0" || body == "C1") { h.Continuous = body == "C1"; return ok; }
            if (!g.Success) return null;
            string c = g.Groups[1].Value, rest = g.Groups[3].Value;
            int i = Convert.ToInt32(g.Groups[2].Value, 16);
            if (i >= h.Slots) return null;
            Module s = h.InSlot[i];
            switch (c)
            {
                case "S": return rest == "" ? ok + h.Status(i).ToString("X2") : null;
                case "M": return rest == "" ? ok + (s != null ? s.Model : "") : null;
                case "F": return rest == "" && s != null ? ok + s.Fw : null;
                case "E":
                    if (rest == "") return ok + h.EepId[i];
                    h.EepId[i] = rest;
                    return ok;
                case "V":
                    if (!Regex.IsMatch(rest, "^[0-9A-F]{4}$")) return null;
                    h.EepFw[i] = Convert.ToInt32(rest, 16);
                    return ok;
                case "N":
                    if (rest == "") return ok + h.CmdCnt[i].ToString("X2");
                    if (!Regex.IsMatch(rest, "^[0-9A-F]{2}$")) return null;
                    h.CmdCnt[i] = Convert.ToInt32(rest, 16);
                    return ok;
                case "L":
                    if (rest == "1") { h.Pending[i] = new List<string>(); return ok; }
                    if (rest != "0" || h.Pending[i] == null) return null;
                    h.Cmds[i] = h.Pending[i];
                    h.Pending[i] = null;
                    return ok;
                case "W":
                    if (h.Pending[i] == null || !Regex.IsMatch(rest, "^[0-9A-F]{2}.+$")) return null;
                    int j = Convert.ToInt32(rest.Substring(0, 2), 16);
                    if (j == 0 || j == h.Pending[i].Count + 1) h.Pending[i].Add(rest.Substring(2));
                    else if (j <= h.Pending[i].Count) h.Pending[i][j - 1] = rest.Substring(2);
                    else return null;
                    return ok;
                case "R":
                    if (!Regex.IsMatch(rest, "^[0-9A-F]{2}$")) return null;
                    int k = Convert.ToInt32(rest, 16);
                    if (k < 1 || k > h.Cmds[i].Count) return null;
                    return ok + k.ToString("X2") + h.Status(i).ToString("X2") + h.Result(i).ToString("X") + h.Cmds[i][k - 1];
            }
            return null;
        }
    }
}
