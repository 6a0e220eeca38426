using System;

namespace LANNOTRA
{
    /// <summary>
    /// What GetCounter_Freq_CF reads: getAI = the channel's input value as its mode gives it, a
    /// count or a frequency.
    /// </summary>
    public enum ckgetAI
    {
        getAI = 0
    }

    /// <summary>
    /// The counter/frequency commands: 7080/87082/7084 modules, and the counter cards (I-8080,
    /// I-8084, I-8093) of a remote 8K unit, where the card's command carries the slot, Si, after
    /// AA. Offline the settings work on the command database (OffLineIO).
    /// </summary>
    public static partial class CFProtocol
    {
        private static string Head(CIO io)
        {
            return Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "");
        }

        /// <summary>
        /// The channel's count or frequency: #AAN -> >HHHHHHHH (#AASiCj on a remote card). A live
        /// value: offline there is none (IO_ERROR).
        /// </summary>
        public static short GetCounter_Freq_CF(CIO io, ref CmdDebug dbg, short ch, short mode, ref int value)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            string command = "#" + Head(io) + (io.module.remote8K ? "C" + ch.ToString() : ch.ToString("X"));
            short ret = Protocol.Send(io, ref dbg, command, '>', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 9)
                return Protocol.ERR_FORMAT;
            value = (int)Convert.ToUInt32(reply.Substring(1, 8), 16);
            return ret;
        }

        /// <summary>
        /// $AA6N -> !AA: the counter back to its preset. No documented clear for a remote card:
        /// $AASiCj6, the $AA6N form with the slot and channel (a hint for these cards).
        /// </summary>
        public static short ClearCounter_CF(CIO io, ref CmdDebug dbg, short ch)
        {
            Protocol.ToDatabase(io, dbg, d => ClearCounter_CF(io, ref d, ch));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", "CH" + ch.ToString() + "_RESET_COUNTER", "6" + ch.ToString("X"));
            string reply = string.Empty;
            string command = "$" + Head(io) + (io.module.remote8K ? "C" + ch.ToString() + "6" : "6" + ch.ToString("X"));
            return Protocol.Send(io, ref dbg, command, '!', ref reply);
        }

        /// <summary>
        /// The Z index flag of an encoder channel: $AAS3 -> !AASS, bit ch of SS (the I-7083 form;
        /// for an I-8093 in a remote unit none is documented: $AASiS3, the same with the slot).
        /// </summary>
        public static short Get93ZIndex(CIO io, ref CmdDebug dbg, short ch, ref short zIndex)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "S3", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            zIndex = (short)((Convert.ToInt32(reply.Substring(3, 2), 16) >> ch) & 1);
            return ret;
        }

        /// <summary>
        /// The alarm mode of a 7080/87082: ~AAAn -> !AA (0 two counter alarms, 1 high/high-high
        /// alarms of counter 0).
        /// </summary>
        public static short SetModuleMode_CF(CIO io, ref CmdDebug dbg, short mode)
        {
            Protocol.ToDatabase(io, dbg, d => SetModuleMode_CF(io, ref d, mode));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "7E", "CF_ALARM_MODE", "A" + mode.ToString());
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "~" + Head(io) + "A" + mode.ToString(), '!', ref reply);
        }

        /// <summary>
        /// ~AAA -> !AAn, the read form of ~AAAn (not documented).
        /// </summary>
        public static short GetModuleMode_CF(CIO io, ref CmdDebug dbg, ref short mode)
        {
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CF_ALARM_MODE");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_REJECTED;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "~" + Head(io) + "A", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            mode = Convert.ToInt16(reply.Substring(3, 1), 16);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// @AADI -> !AAS0D00: S the alarm state (alarm mode 0: bit i = alarm of counter i enabled;
        /// mode 1: 0 disabled, 1 momentary, 2 latch), D the two DO bits. Offline from the alarm
        /// status and DO entries.
        /// </summary>
        public static short GetOutputAlarmState_CF(CIO io, ref CmdDebug dbg, short alarmMode, ref short state, byte[] doBits)
        {
            int s, d;
            if (io.isOffline)
            {
                string a0 = Protocol.OfflineBody(io, "CH0_CF_ALARM_STATUS"), a1 = Protocol.OfflineBody(io, "CH1_CF_ALARM_STATUS");
                string dout = Protocol.OfflineBody(io, "CF_DO_OUTPUT");
                if (a0 == null || a1 == null || dout == null)
                    return Protocol.ERR_REJECTED;
                if (alarmMode == 0)
                    s = (a0.StartsWith("EA") ? 1 : 0) + (a1.StartsWith("EA") ? 2 : 0);
                else
                    s = a0 == "EAM" ? 1 : a0 == "EAL" ? 2 : 0;
                d = Convert.ToInt32(dout.Substring(2), 16);
            }
            else
            {
                string reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "@" + Head(io) + "DI", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 6)
                    return Protocol.ERR_FORMAT;
                s = Convert.ToInt32(reply.Substring(3, 1), 16);
                d = Convert.ToInt32(reply.Substring(5, 1), 16);
            }
            state = (short)s;
            doBits[0] = (byte)(d & 1);
            doBits[1] = (byte)((d >> 1) & 1);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// The alarm limit of counter ch (mode 1: 0 the high, 1 the high-high limit of counter 0):
        /// read @AARP / @AARA -> !AA(8 hex) (the read forms are a hint, not documented for the
        /// 7080); offline from CHn_CF_ALARM_VALUE.
        /// </summary>
        public static short GetAlarmHiLimit_CF(CIO io, ref CmdDebug dbg, short ch, ref uint limit)
        {
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CH" + ch.ToString() + "_CF_ALARM_VALUE");
                if (body == null || body.Length < 10)
                    return Protocol.ERR_REJECTED;
                reply = "!" + Protocol.AA(io) + body.Substring(2);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "@" + Head(io) + (ch == 0 ? "RP" : "RA"), '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            if (reply.Length < 11)
                return Protocol.ERR_FORMAT;
            limit = Convert.ToUInt32(reply.Substring(3, 8), 16);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// @AAPA(8 hex) for limit 0, @AASA(8 hex) for limit 1 -> !AA.
        /// </summary>
        public static short SetAlarmHiLimit_CF(CIO io, ref CmdDebug dbg, short ch, uint limit)
        {
            Protocol.ToDatabase(io, dbg, d => SetAlarmHiLimit_CF(io, ref d, ch, limit));
            string body = (ch == 0 ? "PA" : "SA") + limit.ToString("X8");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "CH" + ch.ToString() + "_CF_ALARM_VALUE", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Head(io) + body, '!', ref reply);
        }

        /// <summary>
        /// Alarm mode 0: setting bit n enables the alarm of counter n (@AAEAn), else disables it
        /// (@AADAn). Mode 1: 'M' or 'L' enables counter 0's alarms momentary or latched (@AAEAM,
        /// @AAEAL), 0 disables them (@AADA).
        /// </summary>
        public static short SetAlarmStatus_CF(CIO io, ref CmdDebug dbg, byte alarmMode, byte setting)
        {
            Protocol.ToDatabase(io, dbg, d => SetAlarmStatus_CF(io, ref d, alarmMode, setting));
            string[] bodies;
            if (alarmMode == 0)
                bodies = new string[] { ((setting & 1) != 0 ? "EA0" : "DA0"), ((setting & 2) != 0 ? "EA1" : "DA1") };
            else
                bodies = new string[] { (setting == 0 ? "DA" : "EA" + ((char)setting).ToString()) };
            short ret = (short)IOSTATUS.IO_OK;
            for (int i = 0; i < bodies.Length && ret == (short)IOSTATUS.IO_OK; i++)
            {
                if (io.isOffline)
                    ret = Protocol.OfflineSet(io, ref dbg, "40", "CH" + i.ToString() + "_CF_ALARM_STATUS", bodies[i]);
                else
                {
                    string reply = string.Empty;
                    ret = Protocol.Send(io, ref dbg, "@" + Head(io) + bodies[i], '!', ref reply);
                }
            }
            return ret;
        }

        /// <summary>
        /// @AADO0D -> !AA: D the two DO bits (0-3); ?AA while an alarm drives the outputs.
        /// </summary>
        public static short SetDOOutput_CF(CIO io, ref CmdDebug dbg, byte value)
        {
            Protocol.ToDatabase(io, dbg, d => SetDOOutput_CF(io, ref d, value));
            string body = "DO" + value.ToString("X2");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "40", "CF_DO_OUTPUT", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Head(io) + body, '!', ref reply);
        }

        /// <summary>
        /// @AACA -> !AA: clears the latched alarm (the AI modules' form; not documented for the
        /// 7080). Nothing is latched offline (IO_ERROR).
        /// </summary>
        public static short ClearAlarmLatch_CF(CIO io, ref CmdDebug dbg)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "@" + Head(io) + "CA", '!', ref reply);
        }

        /// <summary>
        /// $AA8V -> !AA: the LED shows counter 0 (0), counter 1 (1) or the host's data (2).
        /// </summary>
        public static short SetLEDMode_CF(CIO io, ref CmdDebug dbg, short mode)
        {
            Protocol.ToDatabase(io, dbg, d => SetLEDMode_CF(io, ref d, mode));
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", "SET_LED_MODE", "8" + mode.ToString());
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Head(io) + "8" + mode.ToString(), '!', ref reply);
        }

        /// <summary>
        /// $AA8 -> !AAV.
        /// </summary>
        public static short GetLEDMode_CF(CIO io, ref CmdDebug dbg, ref short mode)
        {
            string reply;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "SET_LED_MODE");
                if (body == null || body.Length < 2)
                    return Protocol.ERR_REJECTED;
                reply = "!" + Protocol.AA(io) + body.Substring(1);
            }
            else
            {
                reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "8", '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
            }
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            mode = Convert.ToInt16(reply.Substring(3, 1), 16);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// $AA9(data) -> !AA: the data the LED shows in host mode. Offline there is no LED
        /// (IO_ERROR).
        /// </summary>
        public static short SetLEDData_CF(CIO io, ref CmdDebug dbg, string data)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Head(io) + "9" + data, '!', ref reply);
        }
    }
}
