using System;

namespace LANNOTRA
{
    /// <summary>
    /// The per-channel type code (input range) and the D-sub connector state of the AI/AO modules.
    /// </summary>
    public static partial class Protocol
    {
        private static string ChDigits(CIO io, short ch)
        {
            return ch.ToString(io.module.aiCh > 16 ? "X2" : "X");
        }

        /// <summary>
        /// $AA8Ci -> !AACiRrr; a remote 8K card: $AASiCjB -> !AARRFF; Modbus holding register
        /// 40257+ch. Offline: CHn_INPUT_RANGE.
        /// </summary>
        public static short GetChTypeCode(CIO io, ref CmdDebug dbg, short ch, ref byte tt)
        {
            string reply = string.Empty;
            if (io.isOffline)
            {
                string body = OfflineBody(io, "CH" + ch + "_INPUT_RANGE");
                if (body == null || body.Length < 4)
                    return ERR_FORMAT;
                tt = Convert.ToByte(body.Substring(body.Length - 2), 16);
                return (short)IOSTATUS.IO_OK;
            }
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                ushort v = 0;
                short r = ReadHolding(io, ref dbg, (ushort)(256 + ch), ref v);
                if (r == (short)IOSTATUS.IO_OK)
                    tt = (byte)v;
                return r;
            }
            short ret;
            if (io.module.remote8K)
            {
                ret = Send(io, ref dbg, "$" + AA(io) + "S" + io.slotLocate + "C" + ch.ToString("X") + "B", '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK && reply.Length >= 5)
                    tt = Convert.ToByte(reply.Substring(3, 2), 16);
            }
            else
            {
                ret = Send(io, ref dbg, "$" + AA(io) + "8C" + ChDigits(io, ch), '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK && reply.Length >= 5)
                    tt = Convert.ToByte(reply.Substring(reply.Length - 2), 16);
            }
            if (ret == (short)IOSTATUS.IO_OK && reply.Length < 5)
                return ERR_FORMAT;
            return ret;
        }

        /// <summary>
        /// $AA7CiRrr -> !AA; a remote 8K card: $AASiCjARRFF with the module's FF; Modbus holding
        /// register 40257+ch. Offline: CHn_INPUT_RANGE.
        /// </summary>
        public static short SetChTypeCode(CIO io, ref CmdDebug dbg, short ch, byte tt)
        {
            ToDatabase(io, dbg, d => SetChTypeCode(io, ref d, ch, tt));
            if (io.isOffline)
                return OfflineSet(io, ref dbg, "24", "CH" + ch + "_INPUT_RANGE", "7C" + ChDigits(io, ch) + "R" + tt.ToString("X2"));
            if (io.useProtocol != (short)PROTOCOL.DCON)
                return WriteHolding(io, ref dbg, (ushort)(256 + ch), tt);
            string reply = string.Empty;
            if (io.module.remote8K)
                return Send(io, ref dbg, "$" + AA(io) + "S" + io.slotLocate + "C" + ch.ToString("X") + "A" + tt.ToString("X2") + ((byte)io.FF).ToString("X2"), '!', ref reply);
            return Send(io, ref dbg, "$" + AA(io) + "7C" + ChDigits(io, ch) + "R" + tt.ToString("X2"), '!', ref reply);
        }

        /// <summary>
        /// The D-sub cable of a 7017D/87017D: 1 disconnected, 0 connected. The manuals give no
        /// command for it; $AAD -> !AAS, in the form of the module's other status reads, is used.
        /// </summary>
        public static short GetDSubConnector(CIO io, ref CmdDebug dbg, ref byte status)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "$" + AA(io) + "D", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return ERR_FORMAT;
            status = Convert.ToByte(reply.Substring(3, 1), 16);
            return ret;
        }
    }
}
