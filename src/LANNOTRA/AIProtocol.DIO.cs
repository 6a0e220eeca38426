using System;

namespace LANNOTRA
{
    /// <summary>
    /// The alarm/DIO state of the AI modules with digital channels (7002, 7011, 7012, ...).
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// @AADI -> !AASOOII: S the alarm mode (0 off, 1 momentary, 2 latch), OO the DO bits, II
        /// the DI bits. Offline only the mode is known: SET_ALARM_STATUS (DA, EAM, EAL).
        /// </summary>
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug dbg, ref short mode, ref short doVal, ref short diVal)
        {
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "SET_ALARM_STATUS");
                if (body == null || body.Length < 2)
                    return (short)IOSTATUS.IO_ERROR;
                mode = (short)(body.StartsWith("D") ? 0 : body.StartsWith("EAL") ? 2 : 1);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "DI", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 8)
                return Protocol.ERR_FORMAT;
            mode = Convert.ToInt16(reply.Substring(3, 1), 16);
            doVal = Convert.ToInt16(reply.Substring(4, 2), 16);
            diVal = Convert.ToInt16(reply.Substring(6, 2), 16);
            return ret;
        }
    }
}
