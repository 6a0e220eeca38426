using System;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>
    /// The thermocouple/RTD extras of the AI modules and of the AI cards in remote 8K units (the
    /// slot then goes into the command after AA as Si): the cold-junction (CJC) temperature,
    /// offsets and enable, and the per-channel temperature offset. Offline they work on the
    /// OffLineIO command database (CJC_ENABLE_STATUS, MODULE_CJC_OFFSET, CHn_CJC_OFFSET,
    /// CHn_TEMPERATURE_OFFSET).
    /// </summary>
    public static partial class AIProtocol
    {
        private static string CardHead(CIO io, char lead)
        {
            return lead + Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "");
        }

        /// <summary>
        /// Counts of a CJC offset a degree: an 8018/x018 model takes tenths, the others hundredths
        /// (the scaling ChCJCCtrl sends with).
        /// </summary>
        public static float CJCScale(CIO io)
        {
            return io.module.ID.IndexOf("18") >= 0 ? 10f : 100f;
        }

        /// <summary>
        /// $AA9SNNNN (module, ch -1) / $AA9SNNNNCi (channel) -> !AA: S the sign, NNNN the counts in
        /// hex. Offline: MODULE_CJC_OFFSET / CHn_CJC_OFFSET.
        /// </summary>
        public static short SetCJCOffset(CIO io, ref CmdDebug dbg, short ch, short offset)
        {
            Protocol.ToDatabase(io, dbg, d => SetCJCOffset(io, ref d, ch, offset));
            string body = "9" + (offset < 0 ? "-" : "+") + Math.Abs((int)offset).ToString("X4") + (ch < 0 ? "" : "C" + ch.ToString("X"));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", ch < 0 ? "MODULE_CJC_OFFSET" : "CH" + ch.ToString() + "_CJC_OFFSET", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, CardHead(io, '$') + body, '!', ref reply);
        }

        /// <summary>
        /// The CJC offset in °C (counts / CJCScale). The manuals give only the set form; $AA9 /
        /// $AA9Ci -> !AASNNNN, its read counterpart, is used. Offline: the stored set command.
        /// </summary>
        public static short GetCJCOffset(CIO io, ref CmdDebug dbg, short ch, ref float offset)
        {
            string data;
            if (io.isOffline)
            {
                data = Protocol.OfflineBody(io, ch < 0 ? "MODULE_CJC_OFFSET" : "CH" + ch.ToString() + "_CJC_OFFSET");
                if (data == null || data.Length < 6)
                    return Protocol.ERR_FORMAT;
                data = data.Substring(1);
            }
            else
            {
                string reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, CardHead(io, '$') + "9" + (ch < 0 ? "" : "C" + ch.ToString("X")), '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 8)
                    return Protocol.ERR_FORMAT;
                data = reply.Substring(3);
            }
            if (data[0] != '+' && data[0] != '-')
                return Protocol.ERR_FORMAT;
            int counts = Convert.ToInt32(data.Substring(1, 4), 16);
            offset = (data[0] == '-' ? -counts : counts) / CJCScale(io);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// $AA3 -> >(data): the CJC temperature in °C (+0030.0). A live value: offline there is none.
        /// </summary>
        public static short GetCJCTemperature(CIO io, ref CmdDebug dbg, ref float temperature)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, CardHead(io, '$') + "3", '>', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            float t;
            if (!float.TryParse(reply.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out t))
                return Protocol.ERR_FORMAT;
            temperature = t;
            return ret;
        }

        /// <summary>
        /// ~AAC -> !AAN: 1 CJC enabled, 0 disabled. Offline: CJC_ENABLE_STATUS (~AACN).
        /// </summary>
        public static short GetCJCEnable(CIO io, ref CmdDebug dbg, ref short enable)
        {
            string reply = string.Empty;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CJC_ENABLE_STATUS");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                short ret = Protocol.Send(io, ref dbg, CardHead(io, '~') + "C", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            if (reply.Length < 4 || (reply[3] != '0' && reply[3] != '1'))
                return Protocol.ERR_FORMAT;
            enable = (short)(reply[3] - '0');
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// ~AACN -> !AA, N 1 enable, 0 disable. Offline: CJC_ENABLE_STATUS.
        /// </summary>
        public static short SetCJCEnable(CIO io, ref CmdDebug dbg, short enable)
        {
            Protocol.ToDatabase(io, dbg, d => SetCJCEnable(io, ref d, enable));
            string body = "C" + (enable != 0 ? "1" : "0");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "7E", "CJC_ENABLE_STATUS", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, CardHead(io, '~') + body, '!', ref reply);
        }

        /// <summary>
        /// @AAA2CiTnn -> !AA: channel i's temperature offset, nn its 0.1 °C steps as a signed byte
        /// (01-7F +0.1..+12.7, 80-FF -12.8..-0.1). Offline: CHn_TEMPERATURE_OFFSET.
        /// </summary>
        public static short SetTemperOffset(CIO io, ref CmdDebug dbg, short ch, float offset)
        {
            Protocol.ToDatabase(io, dbg, d => SetTemperOffset(io, ref d, ch, offset));
            int steps = (int)Math.Round(offset * 10);
            if (steps > 127 || steps < -128)
                return Protocol.ERR_REJECTED;
            string body = "A2C" + ch.ToString("X") + "T" + ((byte)(sbyte)steps).ToString("X2");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "CH" + ch.ToString() + "_TEMPERATURE_OFFSET", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, CardHead(io, '@') + body, '!', ref reply);
        }

        /// <summary>
        /// @AAA3Ci -> !AANN: channel i's temperature offset in °C. Offline: CHn_TEMPERATURE_OFFSET.
        /// </summary>
        public static short GetTemperOffset(CIO io, ref CmdDebug dbg, short ch, ref float offset)
        {
            string nn;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CH" + ch.ToString() + "_TEMPERATURE_OFFSET");
                if (body == null || body.IndexOf('T') < 0 || body.Length < body.IndexOf('T') + 3)
                    return Protocol.ERR_FORMAT;
                nn = body.Substring(body.IndexOf('T') + 1, 2);
            }
            else
            {
                string reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, CardHead(io, '@') + "A3C" + ch.ToString("X"), '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 5)
                    return Protocol.ERR_FORMAT;
                nn = reply.Substring(3, 2);
            }
            offset = (sbyte)Convert.ToByte(nn, 16) / 10f;
            return (short)IOSTATUS.IO_OK;
        }
    }
}
