using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANNOTRA
{
    /// <summary>
    /// The analog output commands AOCtrl sends (DCON), for the 7K/87K AO modules (channel N, one
    /// hex digit; none for a one-channel module) and the AO cards of a remote 8K unit (SiCj after
    /// AA). Data is in the module's data format fmt (FF bits 0-1): +05.000 engineering, +050.00
    /// percent, or four hex digits. Offline the power-on, safe and type/slew settings work on the
    /// OffLineIO command database; outputs and read-backs are live and have no offline value.
    /// </summary>
    public static partial class AOProtocol
    {
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// The channel digit N of a 7K/87K command: none for a one-output module or channel -1.
        /// </summary>
        private static string Digit(CIO io, short ch)
        {
            return ch < 0 || io.module.aoCh == 1 ? "" : ch.ToString("X");
        }

        private static string Head(CIO io, char lead, short ch)
        {
            if (io.module.remote8K)
                return lead + Protocol.AA(io) + "S" + io.slotLocate.ToString() + "C" + ch.ToString("X");
            return lead + Protocol.AA(io) + Digit(io, ch);
        }

        /// <summary>
        /// A channel command: $AA(code)N, or $AASiCj(code) on a remote 8K card.
        /// </summary>
        private static string Cmd(CIO io, char lead, short ch, string code)
        {
            if (io.module.remote8K)
                return Head(io, lead, ch) + code;
            return lead + Protocol.AA(io) + code + Digit(io, ch);
        }

        private static string Data(short fmt, float value, int hex)
        {
            if (fmt == 2)
                return ((ushort)hex).ToString("X4");
            return (value < 0 ? "-" : "+") + Math.Abs(value).ToString(fmt == 1 ? "000.00" : "00.000", inv);
        }

        private static short Parse(string data, short fmt, ref float value, ref int hex)
        {
            if (fmt == 2)
            {
                Match h = Regex.Match(data, "^[0-9A-F]+");
                if (!h.Success)
                    return Protocol.ERR_FORMAT;
                hex = Convert.ToInt32(h.Value, 16);
                value = hex;
                return (short)IOSTATUS.IO_OK;
            }
            Match m = Regex.Match(data, "^[+-]?[0-9.]+");
            if (!m.Success)
                return Protocol.ERR_FORMAT;
            value = float.Parse(m.Value, inv);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// A read command -> !AA(data), parsed in format fmt.
        /// </summary>
        private static short Read(CIO io, ref CmdDebug dbg, string command, short fmt, ref float value, ref int hex)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, command, '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            return Parse(reply.Substring(3), fmt, ref value, ref hex);
        }

        /// <summary>
        /// #AAN(data) -> > (#AASiCj(data) on a remote 8K card).
        /// </summary>
        public static short Write_AO(CIO io, ref CmdDebug dbg, short ch, short fmt, float value, int hex)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, Head(io, '#', ch) + Data(fmt, value, hex), '>', ref reply);
        }

        /// <summary>
        /// $AA8N -> !AA(data): the output read back. A remote 8K card: $AASiCj8, the same read in
        /// the card form (its manual lists only $AASiCj6).
        /// </summary>
        public static short Read_AO(CIO io, ref CmdDebug dbg, short ch, short fmt, ref float value, ref int hex)
        {
            return Read(io, ref dbg, Cmd(io, '$', ch, "8"), fmt, ref value, ref hex);
        }

        /// <summary>
        /// $AA6N -> !AA(data): the last output command's value.
        /// </summary>
        public static short Read_LastAO(CIO io, ref CmdDebug dbg, short ch, short fmt, ref float value, ref int hex)
        {
            return Read(io, ref dbg, Cmd(io, '$', ch, "6"), fmt, ref value, ref hex);
        }

        /// <summary>
        /// Makes the current output the power-on value ($AA4N; a remote 8K card: $AASiCj4): online
        /// the value is not sent, so no live output changes. Offline: CHn_AO_POWER_ON_VALUE_EEP
        /// (~AA6PN(data)), CHn_AO_FOR_POWER and CHn_COMPARE_AO_POWER_VALUE. A profile without the
        /// EEP entry (7021, 7021A, 7022) keeps the value in its FOR entry, in the profile's form:
        /// the channel digit only with more than one output, no sign where its entry has none.
        /// </summary>
        public static short SetPowerOn_AO(CIO io, ref CmdDebug dbg, short fmt, short ch, short hex, float value)
        {
            return SetStored(io, ref dbg, fmt, ch, hex, value, 'P');
        }

        /// <summary>
        /// Makes the current output the safe value (~AA5N; a remote 8K card: ~AASiCj5), as
        /// SetPowerOn_AO. Offline:
        /// CHn_AO_SAFE_VALUE_EEP (~AA6SN(data)), CHn_AO_FOR_SAFE and CHn_COMPARE_AO_SAFE_VALUE.
        /// Of the FOR and COMPARE entries, only those the module's profile has are written (the
        /// 87026P, 7026, 87024C/U and 87028 profiles have none for the safe value).
        /// </summary>
        public static short SetSafeValue_AO(CIO io, ref CmdDebug dbg, short fmt, short ch, short hex, float value)
        {
            return SetStored(io, ref dbg, fmt, ch, hex, value, 'S');
        }

        private static short SetStored(CIO io, ref CmdDebug dbg, short fmt, short ch, short hex, float value, char which)
        {
            Protocol.ToDatabase(io, dbg, d => SetStored(io, ref d, fmt, ch, hex, value, which));
            string data = Data(fmt, value, hex);
            short ret;
            if (io.isOffline)
            {
                string n = ch.ToString(), name = which == 'P' ? "POWER" : "SAFE", digit = Digit(io, ch);
                string forTitle = "CH" + n + "_AO_FOR_" + name, compareTitle = "CH" + n + "_COMPARE_AO_" + name + "_VALUE";
                string eepTitle = "CH" + n + (which == 'P' ? "_AO_POWER_ON_VALUE_EEP" : "_AO_SAFE_VALUE_EEP"), forBody = Protocol.OfflineBody(io, forTitle);
                ret = (short)IOSTATUS.IO_OK;
                if (forBody == null || Protocol.OfflineBody(io, eepTitle) != null)
                    ret = Protocol.OfflineSet(io, ref dbg, "7E", eepTitle, "6" + which + ch.ToString("X") + data);
                else if (!Regex.IsMatch(forBody.Substring(digit.Length), "^[+-]"))
                    data = data.TrimStart('+');
                if (ret == (short)IOSTATUS.IO_OK && forBody != null)
                    ret = Protocol.OfflineSet(io, ref dbg, "23", forTitle, digit + data);
                if (ret == (short)IOSTATUS.IO_OK && Protocol.OfflineBody(io, compareTitle) != null)
                    ret = Protocol.OfflineSet(io, ref dbg, "23", compareTitle, data);
                return ret;
            }
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, which == 'P' ? Cmd(io, '$', ch, "4") : Cmd(io, '~', ch, "5"), '!', ref reply);
        }

        /// <summary>
        /// $AA7N -> !AA(data). Offline: the value of CHn_AO_POWER_ON_VALUE_EEP, or of
        /// CHn_AO_FOR_POWER where the profile has no EEP entry.
        /// </summary>
        public static short GetPowerOn_AO(CIO io, ref CmdDebug dbg, short fmt, short ch, ref float value, ref int hex)
        {
            if (io.isOffline)
                return GetStored(io, fmt, ch, "_AO_POWER_ON_VALUE_EEP", "_AO_FOR_POWER", ref value, ref hex);
            return Read(io, ref dbg, Cmd(io, '$', ch, "7"), fmt, ref value, ref hex);
        }

        /// <summary>
        /// ~AA4N -> !AA(data). Offline: the value of CHn_AO_SAFE_VALUE_EEP, or of CHn_AO_FOR_SAFE.
        /// </summary>
        public static short GetSafeValue_AO(CIO io, ref CmdDebug dbg, short fmt, short ch, ref float value, ref int hex)
        {
            if (io.isOffline)
                return GetStored(io, fmt, ch, "_AO_SAFE_VALUE_EEP", "_AO_FOR_SAFE", ref value, ref hex);
            return Read(io, ref dbg, Cmd(io, '~', ch, "4"), fmt, ref value, ref hex);
        }

        private static short GetStored(CIO io, short fmt, short ch, string title, string forTitle, ref float value, ref int hex)
        {
            if (ch < 0)
                ch = 0;
            string n = ch.ToString();
            string body = Protocol.OfflineBody(io, "CH" + n + title);
            int skip = 3;
            // no EEP entry (7021, 7021A, 7022): the FOR entry, after its channel digit
            if (body == null)
            {
                body = Protocol.OfflineBody(io, "CH" + n + forTitle);
                skip = Digit(io, ch).Length;
            }
            if (body == null || body.Length <= skip)
                return Protocol.ERR_FORMAT;
            return Parse(body.Substring(skip), fmt, ref value, ref hex);
        }

        /// <summary>
        /// $AA9N -> !AATS: type T (one hex digit, two for the 0x3n codes) and slew rate S.
        /// Offline: CHn_SET_RANGE_SLEW ($AA9NTS).
        /// </summary>
        public static short GetAOTypeSlew(CIO io, ref CmdDebug dbg, short ch, ref byte tt, ref byte slew)
        {
            string ts;
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "CH" + ch.ToString() + "_SET_RANGE_SLEW");
                if (body == null || body.Length < 4)
                    return Protocol.ERR_FORMAT;
                ts = body.Substring(2);
            }
            else
            {
                string reply = string.Empty;
                short ret = Protocol.Send(io, ref dbg, Cmd(io, '$', ch, "9"), '!', ref reply);
                if (ret != (short)IOSTATUS.IO_OK)
                    return ret;
                if (reply.Length < 5)
                    return Protocol.ERR_FORMAT;
                ts = reply.Substring(3);
            }
            tt = Convert.ToByte(ts.Substring(0, ts.Length - 1), 16);
            slew = Convert.ToByte(ts.Substring(ts.Length - 1), 16);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// $AA9NTS -> !AA. Offline: CHn_SET_RANGE_SLEW.
        /// </summary>
        public static short SetAOTypeSlew(CIO io, ref CmdDebug dbg, short ch, byte tt, byte slew)
        {
            Protocol.ToDatabase(io, dbg, d => SetAOTypeSlew(io, ref d, ch, tt, slew));
            string body = "9" + ch.ToString("X") + tt.ToString(tt < 0x10 ? "X" : "X2") + slew.ToString("X");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "24", "CH" + ch.ToString() + "_SET_RANGE_SLEW", body);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + body, '!', ref reply);
        }

        /// <summary>
        /// $AAB -> !AADD: bit i set = channel i's wire open (current outputs); bits[i] the same.
        /// </summary>
        public static short GetChWiringStatus(CIO io, ref CmdDebug dbg, ref uint wiring, byte[] bits)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "B", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            wiring = Convert.ToUInt32(reply.Substring(3, 2), 16);
            Protocol.toBinary(wiring, io.module.aoCh, bits);
            return ret;
        }
    }
}
