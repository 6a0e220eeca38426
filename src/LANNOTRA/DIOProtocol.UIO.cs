using System;

namespace LANNOTRA
{
    /// <summary>
    /// The universal I/O card (I-8050) in a remote 8K unit: each of its 16 channels is a DI or a
    /// DO. bits[i] / bit i of value: 1 = DI, 0 = DO.
    /// </summary>
    public static partial class DIOProtocol
    {
        /// <summary>
        /// $AASiU2 -> !DDDD (no AA). Offline: UIO_CONFIG (#AASiUDDDD).
        /// </summary>
        public static short GetUIOConfig(CIO io, ref CmdDebug dbg, ref ushort value, byte[] bits)
        {
            string reply = string.Empty;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "UIO_CONFIG");
                if (body == null || body.Length < 5)
                    return Protocol.ERR_FORMAT;
                reply = "!" + body.Substring(body.Length - 4);
            }
            else
            {
                short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "U2", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            uint v = 0;
            short r = ParseHex(reply, 1, 4, ref v, bits, 16);
            if (r == (short)IOSTATUS.IO_OK)
                value = (ushort)v;
            return r;
        }

        /// <summary>
        /// #AASiUDDDD -> >. Offline: UIO_CONFIG.
        /// </summary>
        public static short SetUIOConfig(CIO io, ref CmdDebug dbg, ushort value)
        {
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "23", "UIO_CONFIG", (io.module.remote8K ? "S" + io.slotLocate.ToString() : "") + "U" + value.ToString("X4"));
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "#" + Head(io) + "U" + value.ToString("X4"), '>', ref reply);
        }
    }
}
