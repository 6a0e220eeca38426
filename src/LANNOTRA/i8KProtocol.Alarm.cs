using System;

namespace LANNOTRA
{
    /// <summary>
    /// The alarms of an AI card in a remote 8K unit (alarm8KCtrl), per channel Cj and per side h
    /// (H high, L low; hiLo 1 / 0): mode, limit, the DO channel of a DO card the alarm drives, and
    /// the alarm state. Offline the set commands go into the command database under
    /// CHn_HIGH_ALARM_MODE / _LIMIT / _DO (CHn_LOW_...), and the reads take them back from there.
    /// </summary>
    public static partial class i8KProtocol
    {
        private static string Side(short ch, short hiLo)
        {
            return "C" + ch.ToString("X") + "A" + (hiLo == 1 ? "H" : "L");
        }

        private static string AlarmTitle(short ch, short hiLo, string what)
        {
            return "CH" + ch.ToString() + (hiLo == 1 ? "_HIGH_ALARM_" : "_LOW_ALARM_") + what;
        }

        private static short AlarmSet(CIO io, ref CmdDebug dbg, string title, string body)
        {
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", title, body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + body, '!', ref reply);
        }

        /// <summary>
        /// data = what a read answers after !AA; offline the value part of the stored set command
        /// (its body after setHead).
        /// </summary>
        private static short AlarmGet(CIO io, ref CmdDebug dbg, string title, string body, string setHead, ref string data)
        {
            if (io.isOffline)
            {
                string stored = Protocol.OfflineBody(io, title);
                if (stored == null || !stored.StartsWith(setHead))
                    return Protocol.ERR_FORMAT;
                data = stored.Substring(setHead.Length);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + body, '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            data = reply.Substring(3);
            return ret;
        }

        /// <summary>
        /// $AASiCjAh -> !AAm: m D disabled (0), M momentary (1), L latch (2).
        /// </summary>
        public static short Get_8K_AlarmMode(CIO io, ref CmdDebug dbg, short ch, short hiLo, ref short mode)
        {
            string data = string.Empty;
            short ret = AlarmGet(io, ref dbg, AlarmTitle(ch, hiLo, "MODE"), Side(ch, hiLo), Side(ch, hiLo), ref data);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            mode = (short)(data.StartsWith("M") ? 1 : data.StartsWith("L") ? 2 : 0);
            return ret;
        }

        /// <summary>
        /// Mode 0: $AASiCjAhED (the documented disable, AhES with S = D) -> !AA. Modes 1/2:
        /// $AASiCjAhM / $AASiCjAhL (momentary / latch; the manuals of these units give only the
        /// enable/disable form, this is the M/L form of the same command).
        /// </summary>
        public static short Set_8K_AlarmMode(CIO io, ref CmdDebug dbg, short ch, short hiLo, short mode)
        {
            return AlarmSet(io, ref dbg, AlarmTitle(ch, hiLo, "MODE"), Side(ch, hiLo) + (mode == 1 ? "M" : mode == 2 ? "L" : "ED"));
        }

        /// <summary>
        /// $AASiCjRhU -> !AA(data): the limit in engineering units.
        /// </summary>
        public static short Get_8K_AlarmLimit(CIO io, ref CmdDebug dbg, short ch, short hiLo, ref float limit)
        {
            string data = string.Empty;
            short ret = AlarmGet(io, ref dbg, AlarmTitle(ch, hiLo, "LIMIT"), "C" + ch.ToString("X") + "R" + (hiLo == 1 ? "H" : "L") + "U", Side(ch, hiLo) + "U", ref data);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            float[] v = AIProtocol.EngValues(data);
            if (v.Length < 1)
                return Protocol.ERR_FORMAT;
            limit = v[0];
            return ret;
        }

        /// <summary>
        /// $AASiCjAhU(data) -> !AA: data in engineering units in the format of the channel's type
        /// code tt (e.g. $01S3C0AHU+001.00).
        /// </summary>
        public static short Set_8K_AlarmLimit(CIO io, ref CmdDebug dbg, short ch, short tt, short hiLo, float limit)
        {
            return AlarmSet(io, ref dbg, AlarmTitle(ch, hiLo, "LIMIT"), Side(ch, hiLo) + "U" + AIProtocol.EngText((byte)tt, limit));
        }

        /// <summary>
        /// $AASiCjRhC -> !AASkCn: the alarm drives DO channel n of the card in slot k; slot F = no
        /// DO connected (-1 / -1).
        /// </summary>
        public static short Get_8K_AlarmConnection(CIO io, ref CmdDebug dbg, short ch, short hiLo, ref short doSlot, ref short doCh)
        {
            string data = string.Empty;
            short ret = AlarmGet(io, ref dbg, AlarmTitle(ch, hiLo, "DO"), "C" + ch.ToString("X") + "R" + (hiLo == 1 ? "H" : "L") + "C", Side(ch, hiLo) + "C", ref data);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (data.Length < 4 || data[0] != 'S' || data[2] != 'C')
                return Protocol.ERR_FORMAT;
            bool none = data[1] == 'F';
            doSlot = none ? (short)-1 : Convert.ToInt16(data.Substring(1, 1), 16);
            doCh = none ? (short)-1 : Convert.ToInt16(data.Substring(3, 1), 16);
            return ret;
        }

        /// <summary>
        /// $AASiCjAhCSkCn -> !AA; doSlot -1 (no DO) is sent as slot F, channel F.
        /// </summary>
        public static short Set_8K_AlarmConnection(CIO io, ref CmdDebug dbg, short ch, short hiLo, short doSlot, short doCh)
        {
            string link = doSlot < 0 || doCh < 0 ? "SFCF" : "S" + doSlot.ToString("X") + "C" + doCh.ToString("X");
            return AlarmSet(io, ref dbg, AlarmTitle(ch, hiLo, "DO"), Side(ch, hiLo) + "C" + link);
        }

        /// <summary>
        /// $AASiCjS -> !AAHL: H, L 1 in alarm, 0 not. A live state: offline there is none.
        /// </summary>
        public static short Get_8K_AlarmStatus(CIO io, ref CmdDebug dbg, short ch, ref short hi, ref short lo)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + "C" + ch.ToString("X") + "S", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            hi = (short)(reply[3] == '1' ? 1 : 0);
            lo = (short)(reply[4] == '1' ? 1 : 0);
            return ret;
        }
    }
}
