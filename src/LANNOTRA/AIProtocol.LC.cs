using System;

namespace LANNOTRA
{
    /// <summary>
    /// The temperature unit of an LC module's AI (°C or °F).
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// ~AADC (°C) or ~AADF (°F) -> !AA. Offline: TEMPERATURE_FORMAT (~AADC).
        /// </summary>
        public static short SetDisplayFormat(CIO io, ref CmdDebug dbg, string format)
        {
            Protocol.ToDatabase(io, dbg, d => SetDisplayFormat(io, ref d, format));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "7E", "TEMPERATURE_FORMAT", "D" + format);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + "D" + format, '!', ref reply);
        }

        /// <summary>
        /// ~AAD -> !AAT: T C (or 0) °C gives 0, F (or 1) °F gives 1. Offline: TEMPERATURE_FORMAT.
        /// </summary>
        public static short GetDisplayFormat(CIO io, ref CmdDebug dbg, ref short format)
        {
            string reply = string.Empty;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "TEMPERATURE_FORMAT");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(1, 1);
            }
            else
            {
                short ret = Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + "D", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            if (reply.Length < 4 || "C0F1".IndexOf(reply[3]) < 0)
                return Protocol.ERR_FORMAT;
            format = (short)("C0F1".IndexOf(reply[3]) / 2);
            return (short)IOSTATUS.IO_OK;
        }
    }
}
