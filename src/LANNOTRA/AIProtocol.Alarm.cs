using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANNOTRA
{
    /// <summary>
    /// The alarm, alarm DO and linear mapping commands of the AI modules (7011/7012/7014/7016,
    /// 7002/87002/7026/tAD4P2C2, 87016). Offline they work on the OffLineIO command database.
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// A value as the module's engineering data: sign and five digits, the decimal point placed
        /// for the full scale of type code tt (+10.000, +2.5000, -100.00).
        /// </summary>
        internal static string EngText(byte tt, float value)
        {
            float max = Var.gTypeMax[tt];
            string f = max < 10 ? "0.0000" : max < 100 ? "00.000" : max < 1000 ? "000.00" : "0000.0";
            return (value < 0 ? "-" : "+") + Math.Abs(value).ToString(f, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The signed numbers (+dd.ddd) of a reply or database body, in order.
        /// </summary>
        internal static float[] EngValues(string text)
        {
            MatchCollection m = Regex.Matches(text, "[+-][0-9.]+");
            float[] v = new float[m.Count];
            for (int i = 0; i < m.Count; i++)
                v[i] = float.Parse(m[i].Value, CultureInfo.InvariantCulture);
            return v;
        }

        private static string Ch(CIO io, short ch)
        {
            return ch < 0 ? "" : "C" + ch.ToString("X");
        }

        /// <summary>
        /// @AADA -> !AA: the module's alarm off (ch -1); @AADHCi / @AADLCi the high or low alarm
        /// of one channel. Offline: SET_ALARM_STATUS / CHn_HIGH_ALARM, CHn_LOW_ALARM.
        /// </summary>
        public static short DisableAI_Alarm(CIO io, ref CmdDebug dbg, short hiLo, short ch)
        {
            Protocol.ToDatabase(io, dbg, d => DisableAI_Alarm(io, ref d, hiLo, ch));
            string body = ch < 0 ? "DA" : "D" + (hiLo == 1 ? "H" : "L") + Ch(io, ch);
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", ch < 0 ? "SET_ALARM_STATUS" : "CH" + ch + (hiLo == 1 ? "_HIGH_ALARM" : "_LOW_ALARM"), body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + body, '!', ref reply);
        }

        /// <summary>
        /// @AAEAT -> !AA, T = M momentary or L latch. Offline: SET_ALARM_STATUS.
        /// </summary>
        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug dbg, string mode)
        {
            Protocol.ToDatabase(io, dbg, d => EnableSimpleAI_Alarm(io, ref d, mode));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "SET_ALARM_STATUS", "EA" + mode);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "EA" + mode, '!', ref reply);
        }

        /// <summary>
        /// @AADACi -> !AA. Offline: CHn_ALARM_MODE.
        /// </summary>
        public static short DisableAI_ChAlarm(CIO io, ref CmdDebug dbg, short ch)
        {
            Protocol.ToDatabase(io, dbg, d => DisableAI_ChAlarm(io, ref d, ch));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "CH" + ch + "_ALARM_MODE", "DA" + Ch(io, ch));
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "DA" + Ch(io, ch), '!', ref reply);
        }

        /// <summary>
        /// @AAEATCi -> !AA, T = M or L. Offline: CHn_ALARM_MODE.
        /// </summary>
        public static short EnableAI_ChAlarmMode(CIO io, ref CmdDebug dbg, short ch, string mode)
        {
            Protocol.ToDatabase(io, dbg, d => EnableAI_ChAlarmMode(io, ref d, ch, mode));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "CH" + ch + "_ALARM_MODE", "EA" + mode + Ch(io, ch));
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "EA" + mode + Ch(io, ch), '!', ref reply);
        }

        /// <summary>
        /// The alarm mode of one channel: 0 disabled, 1 momentary, 2 latch. @AARACi -> !AAS; the
        /// manuals list @AARACi without its reply, so the mode digit after AA is taken. Offline:
        /// CHn_ALARM_MODE (DACi, EAMCi, EALCi).
        /// </summary>
        public static short GetAI_ChAlarmMode(CIO io, ref CmdDebug dbg, short ch, ref short mode)
        {
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CH" + ch + "_ALARM_MODE");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_FORMAT;
                mode = (short)(body.StartsWith("D") ? 0 : body.StartsWith("EAL") ? 2 : 1);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "RA" + Ch(io, ch), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            mode = Convert.ToInt16(reply.Substring(3, 1), 16);
            return ret;
        }

        /// <summary>
        /// @AAHI(data)[Ci] / @AALO(data)[Ci] -> !AA: the high (hiLo 1) or low limit, in the
        /// engineering format of type code tt; ch -1 is the module's single alarm. Offline:
        /// SET_HIGH/LOW_ALARM_LIMIT or CHn_HIGH/LOW_ALARM_LIMIT.
        /// </summary>
        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug dbg, short ch, byte tt, short hiLo, float limit)
        {
            Protocol.ToDatabase(io, dbg, d => SetSimpleAI_AlarmLimit(io, ref d, ch, tt, hiLo, limit));
            string body = (hiLo == 1 ? "HI" : "LO") + EngText(tt, limit) + Ch(io, ch);
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", (ch < 0 ? "SET_" : "CH" + ch + "_") + (hiLo == 1 ? "HIGH" : "LOW") + "_ALARM_LIMIT", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + body, '!', ref reply);
        }

        /// <summary>
        /// @AARH[Ci] / @AARL[Ci] -> !AA(data). Offline: the limit stored in the database.
        /// </summary>
        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug dbg, short ch, short hiLo, ref float limit)
        {
            string text;
            if (io.isOffline)
            {
                text = Protocol.OfflineBody(io, (ch < 0 ? "SET_" : "CH" + ch + "_") + (hiLo == 1 ? "HIGH" : "LOW") + "_ALARM_LIMIT");
                if (text == null)
                    return Protocol.ERR_FORMAT;
            }
            else
            {
                text = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "R" + (hiLo == 1 ? "H" : "L") + Ch(io, ch), '!', ref text);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                text = text.Substring(3);
            }
            float[] v = EngValues(text);
            if (v.Length < 1)
                return Protocol.ERR_FORMAT;
            limit = v[0];
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// The DO of an AI module: @AADO(data) -> !AA for all outputs (ch -1); one output (ch) with
        /// Modbus function 05. The outputs are live: offline nothing is sent.
        /// </summary>
        public static short SetAI_DOOutput(CIO io, ref CmdDebug dbg, short ch, short value)
        {
            if (io.isOffline)
            {
                dbg.cmd = "@" + Protocol.AA(io) + "DO" + value.ToString("X2");
                return (short)IOSTATUS.IO_OK;
            }
            if (ch >= 0 && io.useProtocol > 0)
            {
                byte[] rec = new byte[256];
                short len = 0;
                return Protocol.ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x05, (byte)(ch >> 8), (byte)ch, (byte)(value != 0 ? 0xFF : 0x00), 0x00 }, rec, ref len);
            }
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "DO" + value.ToString("X2"), '!', ref reply);
        }

        /// <summary>
        /// @AACA -> !AA clears the latched alarm (ch -1); @AACHCi / @AACLCi the high or low latch
        /// of one channel.
        /// </summary>
        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug dbg, short hiLo, short ch)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + (ch < 0 ? "CA" : "C" + (hiLo == 1 ? "H" : "L") + Ch(io, ch)), '!', ref reply);
        }

        /// <summary>
        /// Which channels are in high and in low alarm. The manuals give no read of the per-channel
        /// alarm state in this form; @AARA -> !AAHHLL (HH the high, LL the low alarm bits) is
        /// used. A live state: offline there is none.
        /// </summary>
        public static short GetAIAlarmON_HiLo(CIO io, ref CmdDebug dbg, short ch, out short raw, out short hiRaw, byte[] hi, byte[] lo)
        {
            raw = 0;
            hiRaw = 0;
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "RA", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 7)
                return Protocol.ERR_FORMAT;
            hiRaw = Convert.ToInt16(reply.Substring(3, 2), 16);
            raw = Convert.ToInt16(reply.Substring(5, 2), 16);
            Protocol.toBinary((uint)hiRaw, hi.Length, hi);
            Protocol.toBinary((uint)raw, lo.Length, lo);
            return ret;
        }

        /// <summary>
        /// ~AA5PPSS -> !AA: the power-on and safe values of the DO. Offline:
        /// DO_POWER_ON_SAFE_VALUE.
        /// </summary>
        public static short SetPower_Safe_AI(CIO io, ref CmdDebug dbg, ushort powerOn, ushort safe)
        {
            Protocol.ToDatabase(io, dbg, d => SetPower_Safe_AI(io, ref d, powerOn, safe));
            string body = "5" + powerOn.ToString("X2") + safe.ToString("X2");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "7E", "DO_POWER_ON_SAFE_VALUE", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + body, '!', ref reply);
        }

        /// <summary>
        /// ~AA4 -> !AAPPSS. Offline: DO_POWER_ON_SAFE_VALUE.
        /// </summary>
        public static short GetPower_Safe_AI(CIO io, ref CmdDebug dbg, out ushort powerOn, out ushort safe)
        {
            powerOn = 0;
            safe = 0;
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "DO_POWER_ON_SAFE_VALUE");
                if (body == null || body.Length < 5)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + "4", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 7)
                    return Protocol.ERR_FORMAT;
            }
            powerOn = Convert.ToUInt16(reply.Substring(3, 2), 16);
            safe = Convert.ToUInt16(reply.Substring(5, 2), 16);
            return (short)IOSTATUS.IO_OK;
        }

        #region Linear mapping
        // 7014: $AAAV, $AA6(lo)(hi), $AA7(lo)(hi), read $AAA, $AA3, $AA5. 87016: @AAAV (bit per
        // channel), @AA6CiL(d), @AA6CiH(d), @AA7CiL(d), @AA7CiH(d), read @AAA, @AA6Ci, @AA7Ci.
        // 7016: the database's @AA6(lo)(hi) / @AA7(lo)(hi); its reads are not in the manuals, the
        // 87016 form without the channel is used (@AAA, @AA6, @AA7 -> !AA(lo)(hi)).
        private static bool Is7014(CIO io) { return io.module.ID.IndexOf("7014") >= 0; }
        private static bool Is87016(CIO io) { return io.module.ID.IndexOf("87016") >= 0; }

        private static string LinearHead(CIO io) { return (Is7014(io) ? "$" : "@") + Protocol.AA(io); }

        /// <summary>
        /// Linear mapping on (1) or off (0): $AAAV (7014) / @AAAV (7016, 87016: every channel).
        /// Offline: 7014_LINEAR_MAPPING_STATUS / LINEAR_MAPPING_STATUS.
        /// </summary>
        public static short SetLinearModeStatus(CIO io, ref CmdDebug dbg, short enable)
        {
            Protocol.ToDatabase(io, dbg, d => SetLinearModeStatus(io, ref d, enable));
            int v = enable == 0 ? 0 : Is87016(io) ? (1 << io.module.aiCh) - 1 : 1;
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, Is7014(io) ? "24" : "40", Is7014(io) ? "7014_LINEAR_MAPPING_STATUS" : "LINEAR_MAPPING_STATUS", "A" + v.ToString("X"));
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, LinearHead(io) + "A" + v.ToString("X"), '!', ref reply);
        }

        /// <summary>
        /// $AAA / @AAA -> !AAV: 1 when mapping is on (any channel on an 87016).
        /// </summary>
        public static short GetLinearModeStatus(CIO io, ref CmdDebug dbg, ref short enable)
        {
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, Is7014(io) ? "7014_LINEAR_MAPPING_STATUS" : "LINEAR_MAPPING_STATUS");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_FORMAT;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, LinearHead(io) + "A", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 4)
                    return Protocol.ERR_FORMAT;
            }
            enable = (short)(Convert.ToInt32(reply.Substring(3, 1), 16) != 0 ? 1 : 0);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// Source range [srcLo, srcHi] mapped to [tgtLo, tgtHi] for channel ch, in the format of
        /// type code tt. Offline: the ..._LINEAR_MAP entries.
        /// </summary>
        public static short SetLinearMapConfig(CIO io, ref CmdDebug dbg, short tt, short ch, float srcLo, float srcHi, float tgtLo, float tgtHi)
        {
            Protocol.ToDatabase(io, dbg, d => SetLinearMapConfig(io, ref d, tt, ch, srcLo, srcHi, tgtLo, tgtHi));
            byte t = (byte)tt;
            string[] title, body;
            if (Is87016(io))
            {
                title = new string[] { "CH" + ch + "_LO_SOURCE_LINEAR_MAP", "CH" + ch + "_HI_SOURCE_LINEAR_MAP", "CH" + ch + "_LO_TARGET_LINEAR_MAP", "CH" + ch + "_HI_TARGET_LINEAR_MAP" };
                body = new string[] { "6" + Ch(io, ch) + "L" + EngText(t, srcLo), "6" + Ch(io, ch) + "H" + EngText(t, srcHi), "7" + Ch(io, ch) + "L" + EngText(t, tgtLo), "7" + Ch(io, ch) + "H" + EngText(t, tgtHi) };
            }
            else
            {
                string model = Is7014(io) ? "7014" : "7016";
                title = new string[] { model + "_SOURCE_LINEAR_MAP", model + "_TARGET_LINEAR_MAP" };
                body = new string[] { "6" + EngText(t, srcLo) + EngText(t, srcHi), "7" + EngText(t, tgtLo) + EngText(t, tgtHi) };
            }
            short ret = (short)IOSTATUS.IO_OK;
            for (int i = 0; i < body.Length && ret == (short)IOSTATUS.IO_OK; i++)
            {
                if (io.isOffline)
                    ret = Protocol.OfflineSet(io, ref dbg, Is7014(io) ? "24" : "40", title[i], body[i]);
                else
                {
                    string reply = string.Empty;
                    ret = Protocol.Send(io, ref dbg, LinearHead(io) + body[i], '!', ref reply);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the source and target ranges of channel ch: $AA3 / $AA5 (7014), @AA6Ci / @AA7Ci
        /// (87016), @AA6 / @AA7 (7016), each -> !AA[Ci](lo)(hi). Offline: the database entries.
        /// </summary>
        public static short GetLinearMapConfig(CIO io, ref CmdDebug dbg, short ch, ref float srcLo, ref float srcHi, ref float tgtLo, ref float tgtHi)
        {
            float[] v = new float[4];
            for (int k = 0; k < 2; k++)
            {
                string text;
                if (io.isOffline)
                {
                    if (Is87016(io))
                    {
                        string lo = Protocol.OfflineBody(io, "CH" + ch + (k == 0 ? "_LO_SOURCE" : "_LO_TARGET") + "_LINEAR_MAP");
                        string hi = Protocol.OfflineBody(io, "CH" + ch + (k == 0 ? "_HI_SOURCE" : "_HI_TARGET") + "_LINEAR_MAP");
                        text = lo == null || hi == null ? null : lo.Substring(3) + hi.Substring(3);
                    }
                    else
                        text = Protocol.OfflineBody(io, (Is7014(io) ? "7014" : "7016") + (k == 0 ? "_SOURCE" : "_TARGET") + "_LINEAR_MAP");
                    if (text == null)
                        return Protocol.ERR_FORMAT;
                }
                else
                {
                    string command = Is7014(io) ? (k == 0 ? "3" : "5") : (k == 0 ? "6" : "7") + Ch(io, Is87016(io) ? ch : (short)-1);
                    text = string.Empty;
                    short ret = Protocol.Send(io, ref dbg, LinearHead(io) + command, '!', ref text);
                    if (ret != (short)IOSTATUS.IO_OK)
                        return ret;
                    text = text.Substring(3);
                }
                float[] pair = EngValues(text);
                if (pair.Length < 2)
                    return Protocol.ERR_FORMAT;
                v[2 * k] = pair[0];
                v[2 * k + 1] = pair[1];
            }
            srcLo = v[0];
            srcHi = v[1];
            tgtLo = v[2];
            tgtHi = v[3];
            return (short)IOSTATUS.IO_OK;
        }
        #endregion
    }
}
