using System;

namespace LANNOTRA
{
    /// <summary>
    /// The configuration of a card (ch -1) or of one of its channels: for a counter channel tt is
    /// the mode (0-based) and ff the XOR (1 inverted). A stand-alone counter module (7084/87084)
    /// keeps the mode as its channel type code 50+mode and the XOR as a bit mask of the module.
    /// </summary>
    public static partial class i8KProtocol
    {
        /// <summary>
        /// Card: $AASiB -> !AATTFF. Channel: no documented command; $AASiCjB -> !AAMMXX, in the
        /// form of the per-channel AO configuration read. A stand-alone module: $AA2 -> !AATTCCFF,
        /// or $AA8Cj -> !AACjRrr and $AAX -> !AAvv (XOR mask, the read form of MODULE_XOR).
        /// Offline from MODULE_CONFIG, or CHn_INPUT_RANGE and MODULE_XOR.
        /// </summary>
        public static short Get8KConfig(CIO io, ref CmdDebug dbg, short ch, ref short tt, ref short ff)
        {
            string reply = string.Empty;
            short ret = (short)IOSTATUS.IO_OK;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, ch < 0 ? "MODULE_CONFIG" : "CH" + ch.ToString() + "_INPUT_RANGE");
                string xor = ch < 0 ? string.Empty : Protocol.OfflineBody(io, "MODULE_XOR");
                if (body == null || xor == null)
                    return Protocol.ERR_REJECTED;
                if (ch < 0)
                {
                    tt = Convert.ToInt16(body.Substring(2, 2), 16);
                    ff = Convert.ToInt16(body.Substring(6, 2), 16);
                }
                else
                {
                    tt = (short)(Convert.ToInt16(body.Substring(body.Length - 2), 16) - 0x50);
                    ff = (short)((Convert.ToInt32(xor.Substring(1), 16) >> ch) & 1);
                }
                return ret;
            }
            if (io.module.remote8K)
            {
                ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + (ch < 0 ? "" : "C" + ch.ToString()) + "B", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 7)
                    return Protocol.ERR_FORMAT;
                tt = Convert.ToInt16(reply.Substring(3, 2), 16);
                ff = Convert.ToInt16(reply.Substring(5, 2), 16);
                return ret;
            }
            if (ch < 0)
            {
                ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "2", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 9)
                    return Protocol.ERR_FORMAT;
                tt = Convert.ToInt16(reply.Substring(3, 2), 16);
                ff = Convert.ToInt16(reply.Substring(7, 2), 16);
                return ret;
            }
            ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "8C" + ch.ToString("X"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 8)
                return Protocol.ERR_FORMAT;
            short mode = (short)(Convert.ToInt16(reply.Substring(reply.Length - 2), 16) - 0x50);
            ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "X", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            tt = mode;
            ff = (short)((Convert.ToInt32(reply.Substring(3, 2), 16) >> ch) & 1);
            return ret;
        }

        /// <summary>
        /// The inverse of Get8KConfig: $AASiATTFF (card), $AASiCjAMMXX (channel; not documented,
        /// the form of $AASiCjARRFF). A stand-alone module's channel: $AA7CjRrr, then the XOR
        /// mask with the channel's bit changed, $AAXvv. Offline into the same entries. A stand-alone
        /// module's own TT/FF (ch -1) is set by Protocol.SetModuleConfig, so online it is refused.
        /// </summary>
        public static short Set8KConfig(CIO io, ref CmdDebug dbg, short ch, short tt, short ff)
        {
            string reply = string.Empty;
            short ret;
            if (io.module.remote8K && !io.isOffline)
                return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + (ch < 0 ? "" : "C" + ch.ToString()) + "A" + tt.ToString("X2") + ff.ToString("X2"), '!', ref reply);
            if (ch < 0)
            {
                string body = Protocol.OfflineBody(io, "MODULE_CONFIG");
                if (!io.isOffline || body == null)
                    return Protocol.ERR_REJECTED;
                return Protocol.OfflineSet(io, ref dbg, "25", "MODULE_CONFIG", body.Substring(0, 2) + tt.ToString("X2") + body.Substring(4, 2) + ff.ToString("X2"));
            }
            short mode = 0, xor = 0, mask = 0;
            string range = "7C" + ch.ToString("X") + "R" + (tt + 0x50).ToString("X2");
            if (io.isOffline)
            {
                string x = Protocol.OfflineBody(io, "MODULE_XOR");
                if (x == null)
                    return Protocol.ERR_REJECTED;
                mask = Convert.ToInt16(x.Substring(1), 16);
                ret = Protocol.OfflineSet(io, ref dbg, "24", "CH" + ch.ToString() + "_INPUT_RANGE", range);
            }
            else
            {
                ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + range, '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK)
                    ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "X", '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK)
                {
                    if (reply.Length < 5)
                        return Protocol.ERR_FORMAT;
                    mask = Convert.ToInt16(reply.Substring(3, 2), 16);
                }
            }
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            mask = (short)(ff == 1 ? mask | (1 << ch) : mask & ~(1 << ch));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", "MODULE_XOR", "X" + mask.ToString("X2"));
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "X" + mask.ToString("X2"), '!', ref reply);
        }
    }
}
