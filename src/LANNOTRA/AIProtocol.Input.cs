using System;
using System.Text.RegularExpressions;

namespace LANNOTRA
{
    /// <summary>
    /// The input side of the AI modules: all channels' data, channel enable, single-ended or
    /// differential wiring (7017Z/7017D). Offline they work on the OffLineIO command database.
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// Every channel's data as the module sends it, in its data format (FF bits 0-1): DCON #AA
        /// (#AASi on a remote 8K card) -> >(data)(data)..., +dd.ddd per channel, or four hex digits
        /// in 2's complement format; Modbus function 04 from register 0, shown as the number (hex
        /// in 2's complement format). A live value: offline there is none.
        /// </summary>
        public static short ReadAIData(CIO io, ref CmdDebug dbg, string[] data)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            bool hex = (io.FF & 3) == 2;
            if (io.useProtocol == (short)PROTOCOL.DCON)
            {
                string reply = string.Empty;
                string command = "#" + Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "");
                short ret = Protocol.Send(io, ref dbg, command, '>', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                MatchCollection m = Regex.Matches(reply.Substring(1), hex ? "[0-9A-F]{4}" : "[+-][0-9.]+");
                if (m.Count < Math.Min(data.Length, (int)io.module.aiCh))
                    return Protocol.ERR_FORMAT;
                for (int i = 0; i < data.Length && i < m.Count; i++)
                    data[i] = m[i].Value;
                return ret;
            }
            byte[] rec = new byte[256];
            short len = 0;
            short r = Protocol.ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x04, 0x00, 0x00, 0x00, (byte)data.Length }, rec, ref len);
            if (r != (short)IOSTATUS.IO_OK)
                return r;
            if (len < 3 + 2 * data.Length)
                return Protocol.ERR_FORMAT;
            for (int i = 0; i < data.Length; i++)
            {
                short v = (short)((rec[3 + 2 * i] << 8) | rec[4 + 2 * i]);
                data[i] = hex ? ((ushort)v).ToString("X4") : v.ToString();
            }
            return r;
        }

        /// <summary>
        /// $AA6 ($AASi6 on a remote 8K card) -> !AAVV (VVVV above 8 channels): bit i set = channel i
        /// enabled. Offline:
        /// CHANNEL_ENABLE_STATUS.
        /// </summary>
        public static short GetChannelEnable(CIO io, ref CmdDebug dbg, ref uint mask)
        {
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CHANNEL_ENABLE_STATUS");
                if (body == null || body.Length < 3)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "") + "6", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 5)
                    return Protocol.ERR_FORMAT;
            }
            mask = Convert.ToUInt32(reply.Substring(3, io.module.aiCh > 8 ? Math.Min(4, reply.Length - 3) : 2), 16);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// $AA5VV ($AASi5VV on a remote 8K card; VVVV above 8 channels) -> !AA. Offline:
        /// CHANNEL_ENABLE_STATUS.
        /// </summary>
        public static short SetChannelEnable(CIO io, ref CmdDebug dbg, uint mask)
        {
            Protocol.ToDatabase(io, dbg, d => SetChannelEnable(io, ref d, mask));
            string body = "5" + mask.ToString(io.module.aiCh > 8 ? "X4" : "X2");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", "CHANNEL_ENABLE_STATUS", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "") + body, '!', ref reply);
        }

        /// <summary>
        /// 0 differential, 1 single-ended. @AAS -> !AAV: the manuals give only the set form @AASV,
        /// this read is its counterpart. Offline: SINGLEENDED_DIFFERENTIAL (7017Z), else the channel
        /// count the database was made for (16 or 20 = single-ended).
        /// </summary>
        public static short Get17ZSingleEnded(CIO io, ref CmdDebug dbg, ref byte single)
        {
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "SINGLEENDED_DIFFERENTIAL");
                if (body != null && body.Length >= 2)
                    single = Convert.ToByte(body.Substring(1, 1), 16);
                else
                    single = (byte)(io.module.aiCh == 16 || io.module.aiCh == 20 ? 1 : 0);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "S", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            single = Convert.ToByte(reply.Substring(3, 1), 16);
            return ret;
        }

        /// <summary>
        /// @AASV -> !AA, V 1 single-ended, 0 differential. Offline: SINGLEENDED_DIFFERENTIAL.
        /// </summary>
        public static short Set17ZSingleEnded(CIO io, ref CmdDebug dbg, byte single)
        {
            Protocol.ToDatabase(io, dbg, d => Set17ZSingleEnded(io, ref d, single));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "SINGLEENDED_DIFFERENTIAL", "S" + single.ToString());
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "S" + single.ToString(), '!', ref reply);
        }
    }
}
