using System;

namespace LANNOTRA
{
    /// <summary>
    /// The LC lighting modules: whether the DI drives the relay (DI connection) and the relay's
    /// ON delay. The commands are documented for the SC-6104-W5 only (not for the LC models):
    /// $AALC0n / $AALC1 -> !AAn, $AALC2nnnn / $AALC3 -> !AAnnnn; n 0 off, 1 on (values not
    /// documented), nnnn the delay in ms as four hex digits (unit and base not documented).
    /// </summary>
    public static partial class DIOProtocol
    {
        /// <summary>
        /// $AALC1 -> !AAn. Offline: DI_CONNECTION ($AALC0n).
        /// </summary>
        public static short GetDIConnection(CIO io, ref CmdDebug dbg, ref short status)
        {
            string reply = string.Empty;
            short ret = GetLC(io, ref dbg, "DI_CONNECTION", "1", 1, ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
                status = Convert.ToInt16(reply.Substring(3, 1), 16);
            return ret;
        }

        /// <summary>
        /// $AALC0n -> !AA, n 1 connected, 0 not. Offline: DI_CONNECTION.
        /// </summary>
        public static short SetDIConnection(CIO io, ref CmdDebug dbg, short enable)
        {
            return SetLC(io, ref dbg, "DI_CONNECTION", "0" + (enable != 0 ? "1" : "0"));
        }

        /// <summary>
        /// $AALC3 -> !AAnnnn, ms. Offline: ON_DELAY_TIME ($AALC2nnnn).
        /// </summary>
        public static short GetONDelayTime(CIO io, ref CmdDebug dbg, ref short delay)
        {
            string reply = string.Empty;
            short ret = GetLC(io, ref dbg, "ON_DELAY_TIME", "3", 4, ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
                delay = Convert.ToInt16(reply.Substring(3, 4), 16);
            return ret;
        }

        /// <summary>
        /// $AALC2nnnn -> !AA. Offline: ON_DELAY_TIME.
        /// </summary>
        public static short SetONDelayTime(CIO io, ref CmdDebug dbg, short delay)
        {
            return SetLC(io, ref dbg, "ON_DELAY_TIME", "2" + delay.ToString("X4"));
        }

        /// <summary>
        /// $AALC(read) -> !AA + width digits in reply. Offline the stored set command's data,
        /// in the same form.
        /// </summary>
        private static short GetLC(CIO io, ref CmdDebug dbg, string title, string read, int width, ref string reply)
        {
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, title);
                if (body == null || body.Length < 3 + width)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(3, width);
                dbg.cmd = "$" + Protocol.AA(io) + "LC" + read;
                dbg.rec = reply;
                return (short)IOSTATUS.IO_OK;
            }
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "LC" + read, '!', ref reply);
            if (ret == (short)IOSTATUS.IO_OK && reply.Length < 3 + width)
                return Protocol.ERR_FORMAT;
            return ret;
        }

        private static short SetLC(CIO io, ref CmdDebug dbg, string title, string data)
        {
            Protocol.ToDatabase(io, dbg, d => SetLC(io, ref d, title, data));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", title, "LC" + data);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "LC" + data, '!', ref reply);
        }
    }
}
