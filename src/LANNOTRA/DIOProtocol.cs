using System;

namespace LANNOTRA
{
    /// <summary>
    /// The digital I/O commands. value is the channel mask (channel i = bit i) and bits[i] its
    /// 0/1 per channel. A card in a remote 8K unit (module.remote8K) is reached at the unit's
    /// address with its slot after it (Si). Modbus: coils 0.. = DO, discrete inputs 0.. = DI; the
    /// latch, counter, power-on/safe and DI-reverse settings are sent as DCON commands only.
    /// </summary>
    public static partial class DIOProtocol
    {
        /// <summary>
        /// AA, followed by Si for a card in a remote 8K unit.
        /// </summary>
        private static string Head(CIO io)
        {
            return Protocol.AA(io) + (io.module.remote8K ? "S" + io.slotLocate.ToString() : "");
        }

        /// <summary>
        /// A parallel 8K card in a backplane slot (ChangeSlot gives its board ID): COM0 does not
        /// reach it, the platform library's i8KDI / i8KReadDO / i8KWriteDO do.
        /// </summary>
        public static bool Parallel(CIO io)
        {
            return io.slotLocate >= 0 && !io.isRemote && !io.module.remote8K && !io.module.ru87K && Platform.ChangeToSlot((byte)io.slotLocate) != string.Empty;
        }

        /// <summary>
        /// Hex digits of a DI or DO field in a read reply: 2 up to 8 channels, 4 up to 16, else 8.
        /// </summary>
        private static int FieldWidth(int ch)
        {
            return ch == 0 ? 0 : ch <= 8 ? 2 : ch <= 16 ? 4 : 8;
        }

        /// <summary>
        /// The data of @AA(data): one hex digit per four channels.
        /// </summary>
        private static string DOData(CIO io, uint value)
        {
            return value.ToString("X" + ((io.module.doCh + 3) / 4).ToString());
        }

        private static short ParseHex(string reply, int start, int width, ref uint value, byte[] bits, int bitCnt)
        {
            if (width == 0 || reply.Length < start + width)
                return Protocol.ERR_FORMAT;
            value = Convert.ToUInt32(reply.Substring(start, width), 16);
            Protocol.toBinary(value, bitCnt, bits);
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// Modbus function 01 (coils) or 02 (discrete inputs) from address 0.
        /// </summary>
        private static short ReadBits(CIO io, ref CmdDebug dbg, byte fc, int count, ref uint value, byte[] bits)
        {
            byte[] rec = new byte[256];
            short len = 0;
            short ret = Protocol.ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, fc, 0x00, 0x00, 0x00, (byte)count }, rec, ref len);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (len < 3 + (count + 7) / 8)
                return Protocol.ERR_FORMAT;
            value = 0;
            for (int i = 0; i < count && i < 32; i++)
                value |= (uint)((rec[3 + i / 8] >> (i % 8)) & 1) << i;
            Protocol.toBinary(value, count, bits);
            return ret;
        }

        /// <summary>
        /// $AA6 -> !DDEE00: the DO field, then the DI field (FieldWidth digits each). Modbus
        /// function 01. A live state: offline there is none to read.
        /// </summary>
        public static short ReadDO(CIO io, ref CmdDebug dbg, ref uint value, byte[] bits)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            if (Parallel(io))
            {
                value = Platform.i8KReadDO(io.slotLocate);
                Protocol.toBinary(value, io.module.doCh, bits);
                return (short)IOSTATUS.IO_OK;
            }
            if (io.useProtocol != (short)PROTOCOL.DCON)
                return ReadBits(io, ref dbg, 0x01, io.module.doCh, ref value, bits);
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "6", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            return ParseHex(reply, 1, FieldWidth(io.module.doCh), ref value, bits, io.module.doCh);
        }

        /// <summary>
        /// $AA6 -> !DDEE00, the DI field. Modbus function 02.
        /// </summary>
        public static short ReadDI(CIO io, ref CmdDebug dbg, ref uint value, byte[] bits)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            if (Parallel(io))
            {
                value = Platform.i8KDI(io.slotLocate, io.module.diCh);
                Protocol.toBinary(value, io.module.diCh, bits);
                return (short)IOSTATUS.IO_OK;
            }
            if (io.useProtocol != (short)PROTOCOL.DCON)
                return ReadBits(io, ref dbg, 0x02, io.module.diCh, ref value, bits);
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "6", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            return ParseHex(reply, 1 + FieldWidth(io.module.doCh), FieldWidth(io.module.diCh), ref value, bits, io.module.diCh);
        }

        /// <summary>
        /// @AA(data) -> > (a remote 8K card: #AASi00(data)). Modbus function 15 on coils 0...
        /// Offline there is no output to set.
        /// </summary>
        public static short WriteDO(CIO io, ref CmdDebug dbg, uint value)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_OK;
            if (Parallel(io))
            {
                Platform.i8KWriteDO(io.slotLocate, io.module.doCh, value);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                int n = io.module.doCh, bytes = (n + 7) / 8;
                byte[] req = new byte[7 + bytes];
                req[0] = (byte)io.netAddress; req[1] = 0x0F; req[5] = (byte)n; req[6] = (byte)bytes;
                for (int i = 0; i < bytes; i++)
                    req[7 + i] = (byte)(value >> (8 * i));
                byte[] rec = new byte[256];
                short len = 0;
                return Protocol.ModbusCmd(io, ref dbg, req, rec, ref len);
            }
            if (io.module.remote8K)
                return Protocol.Send(io, ref dbg, "#" + Head(io) + "00" + value.ToString("X" + FieldWidth(io.module.doCh).ToString()), '>', ref reply);
            return Protocol.Send(io, ref dbg, "@" + Head(io) + DOData(io, value), '>', ref reply);
        }

        /// <summary>
        /// One output: Modbus function 05 on coil ch; DCON #AA1c0D -> >. Offline: nothing to set.
        /// </summary>
        public static short WriteDOBit(CIO io, ref CmdDebug dbg, int ch, byte value)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_OK;
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                byte[] rec = new byte[256];
                short len = 0;
                return Protocol.ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x05, (byte)(ch >> 8), (byte)ch, (byte)(value != 0 ? 0xFF : 0x00), 0x00 }, rec, ref len);
            }
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "#" + Head(io) + "1" + ch.ToString("X") + (value != 0 ? "01" : "00"), '>', ref reply);
        }

        /// <summary>
        /// ~AA4P or ~AA4S -> !AA(data): the stored value, FieldWidth digits (8-bit modules VV00).
        /// Offline: the ~AA6P/~AA6S entry, else the @AA(data) entry of the value.
        /// </summary>
        private static short GetStoredDO(CIO io, ref CmdDebug dbg, string ps, ref uint value, byte[] bits)
        {
            if (io.isOffline)
            {
                string name = ps == "P" ? "POWER_ON" : "SAFE";
                string body = Protocol.OfflineBody(io, "SET_DO_" + name + "_VALUE_EEP");
                if (body != null)
                    body = body.Substring(2);
                else
                    body = Protocol.OfflineBody(io, "DO_" + name + "_VALUE");
                if (body == null || body.Length == 0)
                    return Protocol.ERR_FORMAT;
                return ParseHex(body, 0, body.Length, ref value, bits, io.module.doCh);
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "~" + Head(io) + "4" + ps, '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            return ParseHex(reply, 3, FieldWidth(io.module.doCh), ref value, bits, io.module.doCh);
        }

        public static short GetDOPowerON(CIO io, ref CmdDebug dbg, ref uint value, byte[] bits)
        {
            return GetStoredDO(io, ref dbg, "P", ref value, bits);
        }

        public static short GetDOSafeValue(CIO io, ref CmdDebug dbg, ref uint value, byte[] bits)
        {
            return GetStoredDO(io, ref dbg, "S", ref value, bits);
        }

        /// <summary>
        /// ~AA6P(data) / ~AA6S(data) stores the value directly (newer firmware; the command is not
        /// documented, its form is the database's). A module that rejects it gets the documented
        /// way: @AA(data), which sets the outputs, then ~AA5P / ~AA5S (the outputs become the
        /// stored value). A remote 8K card: #AASi00(data), then ~AASi5P / ~AASi5S. Offline: the
        /// COMPARE, _EEP and DO_ entries of the value.
        /// </summary>
        private static short SetStoredDO(CIO io, ref CmdDebug dbg, string ps, uint value)
        {
            Protocol.ToDatabase(io, dbg, d => SetStoredDO(io, ref d, ps, value));
            string reply = string.Empty;
            if (io.isOffline)
            {
                string name = ps == "P" ? "POWER_ON_VALUE" : "SAFE_VALUE";
                string compare = Protocol.OfflineBody(io, ps == "P" ? "COMPARE_DO_POWER" : "COMPARE_DO_SAFE_VALUE");
                string eep = Protocol.OfflineBody(io, "SET_DO_" + name + "_EEP");
                string plain = Protocol.OfflineBody(io, "DO_" + name);
                if (compare == null || eep == null || plain == null)
                    return Protocol.ERR_FORMAT;
                short r = Protocol.OfflineSet(io, ref dbg, "40", ps == "P" ? "COMPARE_DO_POWER" : "COMPARE_DO_SAFE_VALUE",
                    value.ToString("X" + Math.Min(FieldWidth(io.module.doCh), compare.Length).ToString()).PadRight(compare.Length, '0'));
                if (r == (short)IOSTATUS.IO_OK)
                    r = Protocol.OfflineSet(io, ref dbg, "7E", "SET_DO_" + name + "_EEP", "6" + ps + value.ToString("X" + (eep.Length - 2).ToString()));
                if (r == (short)IOSTATUS.IO_OK)
                    r = Protocol.OfflineSet(io, ref dbg, "40", "DO_" + name, value.ToString("X" + plain.Length.ToString()));
                return r;
            }
            short ret = Protocol.ERR_REJECTED;
            if (!io.module.remote8K)
                ret = Protocol.Send(io, ref dbg, "~" + Head(io) + "6" + ps + DOData(io, value), '!', ref reply);
            if (ret != Protocol.ERR_REJECTED)
                return ret;
            ret = WriteDO(io, ref dbg, value);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            return Protocol.Send(io, ref dbg, "~" + Head(io) + "5" + ps, '!', ref reply);
        }

        public static short SetDOPowerON(CIO io, ref CmdDebug dbg, uint value)
        {
            return SetStoredDO(io, ref dbg, "P", value);
        }

        public static short SetSafeValue(CIO io, ref CmdDebug dbg, uint value)
        {
            return SetStoredDO(io, ref dbg, "S", value);
        }

        /// <summary>
        /// ~AASi4PS -> !AAS: 1 the card uses its power-on value (remote 8K units). Offline: none.
        /// </summary>
        public static short GetPowerONStatus(CIO io, ref CmdDebug dbg, ref short enabled)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "~" + Head(io) + "4PS", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            enabled = Convert.ToInt16(reply.Substring(3, 1), 16);
            return ret;
        }

        /// <summary>
        /// ~AASi5PC -> !AA: the card stops using its power-on value. Offline: nothing to send.
        /// </summary>
        public static short DisablePowerOnValue(CIO io, ref CmdDebug dbg)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "~" + Head(io) + "5PC", '!', ref reply);
        }

        /// <summary>
        /// #AAN -> !AA + 5 decimal digits (a remote 8K card: #AASiCj). Callers skip it offline.
        /// </summary>
        public static short ReadDICnt(CIO io, ref CmdDebug dbg, int ch, ref uint count)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "#" + Head(io) + (io.module.remote8K ? "C" : "") + ch.ToString("X"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            count = Convert.ToUInt32(reply.Substring(3));
            return ret;
        }

        /// <summary>
        /// $AACN -> !AA (a remote 8K card: $AASiCj).
        /// </summary>
        public static short ClearDICnt(CIO io, ref CmdDebug dbg, int ch)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Head(io) + "C" + ch.ToString("X"), '!', ref reply);
        }

        /// <summary>
        /// $AAL1 (hiLo 1, inputs that went high) or $AAL0 (went low) -> !(data)00, the DI field
        /// without AA. A remote 8K card: $AASiL1 / $AASiL0, the same form (not documented there).
        /// A live state: offline there is none.
        /// </summary>
        public static short ReadDILatch(CIO io, ref CmdDebug dbg, short hiLo, ref uint value, byte[] bits)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Head(io) + "L" + (hiLo != 0 ? "1" : "0"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            return ParseHex(reply, 1, FieldWidth(io.module.diCh), ref value, bits, io.module.diCh);
        }

        /// <summary>
        /// $AAC -> !AA clears both latches (a remote 8K card: $AASiC).
        /// </summary>
        public static short ClearDILatch(CIO io, ref CmdDebug dbg)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Head(io) + "C", '!', ref reply);
        }

        /// <summary>
        /// ~AAD -> !AAVV, bit 0 the DI active state (1 reversed). Offline: DI_REVERSE (~AADVV).
        /// </summary>
        public static short GetDIReverseFlag(CIO io, ref CmdDebug dbg, ref short flag)
        {
            if (io.isOffline)
            {
                string body = Protocol.OfflineBody(io, "DI_REVERSE");
                if (body == null || body.Length < 3)
                    return Protocol.ERR_FORMAT;
                flag = (short)(Convert.ToInt16(body.Substring(1, 2), 16) & 1);
                return (short)IOSTATUS.IO_OK;
            }
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + "D", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            flag = (short)(Convert.ToInt16(reply.Substring(3, 2), 16) & 1);
            return ret;
        }

        /// <summary>
        /// ~AADVV -> !AA, VV 00 normal or 01 reversed. Offline: DI_REVERSE.
        /// </summary>
        public static short SetDIReverseFlag(CIO io, ref CmdDebug dbg, short flag)
        {
            Protocol.ToDatabase(io, dbg, d => SetDIReverseFlag(io, ref d, flag));
            string vv = (flag & 1).ToString("X2");
            if (io.isOffline)
                return Protocol.OfflineSet(io, ref dbg, "7E", "DI_REVERSE", "D" + vv);
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "~" + Protocol.AA(io) + "D" + vv, '!', ref reply);
        }
    }
}
