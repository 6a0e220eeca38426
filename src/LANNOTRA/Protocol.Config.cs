using System;

namespace LANNOTRA
{
    /// <summary>
    /// The configuration commands ConfigCtrl, dipSwCtrl and WDTCtrl send: $AA2 / %AANNTTCCFF,
    /// $AAPN, the response delay, the host watchdog, and their Modbus forms. Offline (io.isOffline)
    /// they read and change the OffLineIO command database instead of a module.
    /// </summary>
    public static partial class Protocol
    {
        /// <summary>
        /// bits[i] = bit i of value, for i below bitCnt.
        /// </summary>
        public static void toBinary(uint value, int bitCnt, byte[] bits)
        {
            for (int i = 0; i < bitCnt && i < bits.Length; i++)
                bits[i] = (byte)((value >> i) & 1);
        }

        #region Offline database
        /// <summary>
        /// The body of the stored command of a title (lead and reply/flag stripped), or null.
        /// </summary>
        internal static string OfflineBody(CIO io, string title)
        {
            int idx = -1;
            string entry = OffLineIO.GetCmd(io.slotLocate, title, ref idx);
            if (idx < 0 || entry.Length < 5)
                return null;
            return entry.Substring(2, entry.Length - 5);
        }

        /// <summary>
        /// Replaces the body of a title's stored command; dbg gets the command and the simulated
        /// reply. 0 when the reply is ! or >, else ERR_REJECTED.
        /// </summary>
        internal static short OfflineSet(CIO io, ref CmdDebug dbg, string head, string title, string body)
        {
            int idx = -1;
            string reply = OffLineIO.SetCmd(io, io.netAddress, io.slotLocate, ref idx, head, title, body);
            dbg.cmd = Convert.ToChar(Convert.ToByte(head, 16)).ToString() + AA(io) + body;
            dbg.rec = reply;
            return (reply.StartsWith("!") || reply.StartsWith(">")) ? (short)IOSTATUS.IO_OK : ERR_REJECTED;
        }

        /// <summary>
        /// A write to a module that has a command database (a backplane module: the search loads
        /// one for it), DATABASE_AND_EEPROM or ONLY_DATABASE (ConfigCtrl's baud, parity and
        /// checksum changes), changes its entry there too: write, the set method's own call, runs
        /// once more on the database (offline) before the module gets it.
        /// </summary>
        internal static void ToDatabase(CIO io, CmdDebug dbg, Func<CmdDebug, short> write)
        {
            if (io.isOffline || io.slotLocate < 0 || io.module.remote8K
                || OffLineIO.slotID[io.slotLocate] != io.module.ID || OffLineIO.AutoConfigCmd[io.slotLocate].Count == 0)
                return;
            io.isOffline = true;
            try
            {
                write(new CmdDebug(dbg.cmdName));
            }
            finally
            {
                io.isOffline = false;
            }
        }

        /// <summary>
        /// NN TT CC FF of the stored MODULE_CONFIG command.
        /// </summary>
        private static short OfflineConfig(CIO io, ref CmdDebug dbg, ref byte nn, ref byte tt, ref byte cc, ref byte ff)
        {
            string body = OfflineBody(io, "MODULE_CONFIG");
            if (body == null || body.Length < 8)
                return ERR_FORMAT;
            nn = Convert.ToByte(body.Substring(0, 2), 16);
            tt = Convert.ToByte(body.Substring(2, 2), 16);
            cc = Convert.ToByte(body.Substring(4, 2), 16);
            ff = Convert.ToByte(body.Substring(6, 2), 16);
            dbg.cmd = "$" + AA(io) + "2";
            dbg.rec = "!" + body.Substring(0, 8);
            return (short)IOSTATUS.IO_OK;
        }

        private static short OfflineSetConfig(CIO io, ref CmdDebug dbg, byte nn, byte tt, byte cc, byte ff)
        {
            return OfflineSet(io, ref dbg, "25", "MODULE_CONFIG", nn.ToString("X2") + tt.ToString("X2") + cc.ToString("X2") + ff.ToString("X2"));
        }
        #endregion

        #region Modbus registers
        // Holding registers / coils of the module settings (0-based protocol addresses).
        private const ushort REG_ADDRESS = 484, REG_TYPECODE = 486, REG_WDT_TIME = 488;
        private const ushort COIL_FILTER = 258, COIL_FAST = 259, COIL_WDT_ON = 260, COIL_FORMAT = 268, COIL_WDT_FLAG = 269;

        private static short ReadHolding(CIO io, ref CmdDebug dbg, ushort reg, ref ushort value)
        {
            byte[] rec = new byte[256];
            short len = 0;
            short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x03, (byte)(reg >> 8), (byte)reg, 0x00, 0x01 }, rec, ref len);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (len < 5)
                    return ERR_FORMAT;
                value = (ushort)((rec[3] << 8) | rec[4]);
            }
            return ret;
        }

        private static short WriteHolding(CIO io, ref CmdDebug dbg, ushort reg, ushort value)
        {
            byte[] rec = new byte[256];
            short len = 0;
            return ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x06, (byte)(reg >> 8), (byte)reg, (byte)(value >> 8), (byte)value }, rec, ref len);
        }

        private static short ReadCoil(CIO io, ref CmdDebug dbg, ushort coil, ref byte bit)
        {
            byte[] rec = new byte[256];
            short len = 0;
            short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x01, (byte)(coil >> 8), (byte)coil, 0x00, 0x01 }, rec, ref len);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (len < 4)
                    return ERR_FORMAT;
                bit = (byte)(rec[3] & 1);
            }
            return ret;
        }

        private static short WriteCoil(CIO io, ref CmdDebug dbg, ushort coil, byte bit)
        {
            byte[] rec = new byte[256];
            short len = 0;
            return ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x05, (byte)(coil >> 8), (byte)coil, (byte)(bit != 0 ? 0xFF : 0x00), 0x00 }, rec, ref len);
        }
        #endregion

        /// <summary>
        /// $AA2 -> !AATTCCFF; dbg.rec keeps the raw reply. Offline: the MODULE_CONFIG entry.
        /// </summary>
        public static short GetModuleConfig(CIO io, ref CmdDebug dbg, ref byte tt, ref byte cc, ref byte ff)
        {
            if (io.isOffline)
            {
                byte nn = 0;
                return OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
            }
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "$" + AA(io) + "2", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 9)
                return ERR_FORMAT;
            tt = Convert.ToByte(reply.Substring(3, 2), 16);
            cc = Convert.ToByte(reply.Substring(5, 2), 16);
            ff = Convert.ToByte(reply.Substring(7, 2), 16);
            return ret;
        }

        /// <summary>
        /// %AANNTTCCFF -> !NN. Offline: the MODULE_CONFIG entry.
        /// </summary>
        public static short SetModuleConfig(CIO io, ref CmdDebug dbg, byte newAddr, byte tt, byte cc, byte ff)
        {
            ToDatabase(io, dbg, d => SetModuleConfig(io, ref d, newAddr, tt, cc, ff));
            if (io.isOffline)
                return OfflineSetConfig(io, ref dbg, newAddr, tt, cc, ff);
            string reply = string.Empty;
            return Send(io, ref dbg, "%" + AA(io) + newAddr.ToString("X2") + tt.ToString("X2") + cc.ToString("X2") + ff.ToString("X2"), '!', ref reply);
        }

        /// <summary>
        /// $AAPN -> !AA (N 0 DCON, 1 Modbus RTU, 3 both), in effect after the next power-on.
        /// Offline the database has no protocol entry (a remote file keeps it in io.remoteProtocol),
        /// so nothing is sent.
        /// </summary>
        public static short SetModuleProtocol(CIO io, ref CmdDebug dbg, byte protocol)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_OK;
            string reply = string.Empty;
            return Send(io, ref dbg, "$" + AA(io) + "P" + protocol.ToString("X"), '!', ref reply);
        }

        /// <summary>
        /// ~AARD -> !AAVV, VV the delay in ms (hex). Offline: RESPONSE_DELAY_TIME.
        /// </summary>
        public static short GetResponseDelayTime(CIO io, ref CmdDebug dbg, ref short ms)
        {
            string reply = string.Empty;
            if (io.isOffline)
            {
                string body = OfflineBody(io, "RESPONSE_DELAY_TIME");
                if (body == null || body.Length < 4)
                    return ERR_FORMAT;
                ms = Convert.ToInt16(body.Substring(2, 2), 16);
                return (short)IOSTATUS.IO_OK;
            }
            short ret = Send(io, ref dbg, "~" + AA(io) + "RD", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return ERR_FORMAT;
            ms = Convert.ToInt16(reply.Substring(3, 2), 16);
            return ret;
        }

        /// <summary>
        /// ~AARDVV -> !AA. Offline: RESPONSE_DELAY_TIME.
        /// </summary>
        public static short SetResponseDelayTime(CIO io, ref CmdDebug dbg, short ms)
        {
            ToDatabase(io, dbg, d => SetResponseDelayTime(io, ref d, ms));
            if (io.isOffline)
                return OfflineSet(io, ref dbg, "7E", "RESPONSE_DELAY_TIME", "RD" + ms.ToString("X2"));
            string reply = string.Empty;
            return Send(io, ref dbg, "~" + AA(io) + "RD" + ms.ToString("X2"), '!', ref reply);
        }

        /// <summary>
        /// Modbus holding register 40485. Offline: NN of MODULE_CONFIG.
        /// </summary>
        public static short GetModbusAddress(CIO io, ref CmdDebug dbg, ref byte addr)
        {
            if (io.isOffline)
            {
                byte tt = 0, cc = 0, ff = 0;
                return OfflineConfig(io, ref dbg, ref addr, ref tt, ref cc, ref ff);
            }
            ushort v = 0;
            short ret = ReadHolding(io, ref dbg, REG_ADDRESS, ref v);
            if (ret == (short)IOSTATUS.IO_OK)
                addr = (byte)v;
            return ret;
        }

        /// <summary>
        /// Modbus function 0x46 sub 04: AA 46 04 NEW 00 00 00 -> AA 46 04 00 .., byte 3 0 = done.
        /// Offline: NN of MODULE_CONFIG.
        /// </summary>
        public static short SetModbusAddress(CIO io, ref CmdDebug dbg, byte addr)
        {
            ToDatabase(io, dbg, d => SetModbusAddress(io, ref d, addr));
            byte nn = 0, tt = 0, cc = 0, ff = 0;
            if (io.isOffline)
            {
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                return r != (short)IOSTATUS.IO_OK ? r : OfflineSetConfig(io, ref dbg, addr, tt, cc, ff);
            }
            byte[] rec = new byte[256];
            short len = 0;
            short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x46, 0x04, addr, 0x00, 0x00, 0x00 }, rec, ref len);
            if (ret == (short)IOSTATUS.IO_OK && (len < 4 || rec[3] != 0))
                return ERR_REJECTED;
            return ret;
        }

        /// <summary>
        /// Modbus coils 00259 (filter, FF bit 7) and 00260 (fast mode, FF bit 5). The fast-mode
        /// coil is not documented; 00260, beside the filter coil, is used. Offline: FF bits.
        /// </summary>
        public static short GetModuleFF(CIO io, ref CmdDebug dbg, ref byte filterBit, ref byte fastBit)
        {
            if (io.isOffline)
            {
                byte nn = 0, tt = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                filterBit = (byte)((ff >> 7) & 1);
                fastBit = (byte)((ff >> 5) & 1);
                return r;
            }
            short ret = ReadCoil(io, ref dbg, COIL_FILTER, ref filterBit);
            if (ret == (short)IOSTATUS.IO_OK)
                ret = ReadCoil(io, ref dbg, COIL_FAST, ref fastBit);
            return ret;
        }

        /// <summary>
        /// Writes FF bit 7 to coil 00259 and bit 5 to coil 00260. Offline: FF of MODULE_CONFIG.
        /// </summary>
        public static short SetModuleFF(CIO io, ref CmdDebug dbg, byte ffMode)
        {
            ToDatabase(io, dbg, d => SetModuleFF(io, ref d, ffMode));
            if (io.isOffline)
            {
                byte nn = 0, tt = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                return r != (short)IOSTATUS.IO_OK ? r : OfflineSetConfig(io, ref dbg, nn, tt, cc, (byte)((ff & 0x5F) | (ffMode & 0xA0)));
            }
            short ret = WriteCoil(io, ref dbg, COIL_FILTER, (byte)((ffMode >> 7) & 1));
            if (ret == (short)IOSTATUS.IO_OK)
                ret = WriteCoil(io, ref dbg, COIL_FAST, (byte)((ffMode >> 5) & 1));
            return ret;
        }

        /// <summary>
        /// Modbus coil 00269: 1 engineering units, 0 hex. Offline: FF bits 0-1 (0 engineering).
        /// </summary>
        public static short GetModbusDataFormat(CIO io, ref CmdDebug dbg, ref byte fmt)
        {
            if (io.isOffline)
            {
                byte nn = 0, tt = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                fmt = (byte)((ff & 3) == 0 ? 1 : 0);
                return r;
            }
            return ReadCoil(io, ref dbg, COIL_FORMAT, ref fmt);
        }

        public static short SetModbusDataFormat(CIO io, ref CmdDebug dbg, byte fmt)
        {
            ToDatabase(io, dbg, d => SetModbusDataFormat(io, ref d, fmt));
            if (io.isOffline)
            {
                byte nn = 0, tt = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                return r != (short)IOSTATUS.IO_OK ? r : OfflineSetConfig(io, ref dbg, nn, tt, cc, (byte)((ff & 0xFC) | (fmt != 0 ? 0 : 2)));
            }
            return WriteCoil(io, ref dbg, COIL_FORMAT, fmt);
        }

        /// <summary>
        /// Modbus holding register 40487. Offline: TT of MODULE_CONFIG.
        /// </summary>
        public static short GetModuleTypeCode(CIO io, ref CmdDebug dbg, ref byte tt)
        {
            if (io.isOffline)
            {
                byte nn = 0, cc = 0, ff = 0;
                return OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
            }
            ushort v = 0;
            short ret = ReadHolding(io, ref dbg, REG_TYPECODE, ref v);
            if (ret == (short)IOSTATUS.IO_OK)
                tt = (byte)v;
            return ret;
        }

        public static short SetModuleTypeCode(CIO io, ref CmdDebug dbg, byte tt)
        {
            ToDatabase(io, dbg, d => SetModuleTypeCode(io, ref d, tt));
            if (io.isOffline)
            {
                byte nn = 0, t = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref t, ref cc, ref ff);
                return r != (short)IOSTATUS.IO_OK ? r : OfflineSetConfig(io, ref dbg, nn, tt, cc, ff);
            }
            return WriteHolding(io, ref dbg, REG_TYPECODE, tt);
        }

        /// <summary>
        /// Modbus function 0x46 sub 06: AA 46 06 00 BR 00 PA 00 MD 00 00, the layout of the sub 05
        /// reply (the request itself is not documented); byte 3 of the reply 0 = done. Offline: CC
        /// of MODULE_CONFIG.
        /// </summary>
        public static short SetCommunicationPara(CIO io, ref CmdDebug dbg, byte baud, byte frame, byte protocol)
        {
            ToDatabase(io, dbg, d => SetCommunicationPara(io, ref d, baud, frame, protocol));
            if (io.isOffline)
            {
                byte nn = 0, tt = 0, cc = 0, ff = 0;
                short r = OfflineConfig(io, ref dbg, ref nn, ref tt, ref cc, ref ff);
                return r != (short)IOSTATUS.IO_OK ? r : OfflineSetConfig(io, ref dbg, nn, tt, (byte)(baud | (frame << 6)), ff);
            }
            byte[] rec = new byte[256];
            short len = 0;
            short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x46, 0x06, 0x00, baud, 0x00, frame, 0x00, protocol, 0x00, 0x00 }, rec, ref len);
            if (ret == (short)IOSTATUS.IO_OK && (len < 4 || rec[3] != 0))
                return ERR_REJECTED;
            return ret;
        }

        /// <summary>
        /// The DIP and rotary switches of ZT/LC modules. No documented DCON command: ~AADS ->
        /// !AARRSSSS, RR the rotary switch (position in bits 4-7), SSSS switch i in bit i. The
        /// switches are hardware, so offline there is nothing to read.
        /// </summary>
        public static short ReadDipSW(CIO io, ref CmdDebug dbg, ref short rotary, byte[] dip)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "~" + AA(io) + "DS", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 9)
                return ERR_FORMAT;
            rotary = Convert.ToInt16(reply.Substring(3, 2), 16);
            toBinary(Convert.ToUInt32(reply.Substring(5, 4), 16), 16, dip);
            return ret;
        }

        #region Host watchdog
        /// <summary>
        /// ~AA2 -> !AAEVV: E 1 enabled, VV the timeout in 0.1 s. Modbus: coil 00261 and holding
        /// 40489. Offline: SET_WDT_STATUS_TIMER (~AA3EVV).
        /// </summary>
        public static short GetHostWDT(CIO io, ref CmdDebug dbg, ref short enable, ref short timeout)
        {
            if (io.isOffline)
            {
                string body = OfflineBody(io, "SET_WDT_STATUS_TIMER");
                if (body == null || body.Length < 4)
                    return ERR_FORMAT;
                enable = Convert.ToInt16(body.Substring(1, 1), 16);
                timeout = Convert.ToInt16(body.Substring(2, 2), 16);
                return (short)IOSTATUS.IO_OK;
            }
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                byte on = 0;
                ushort t = 0;
                short r = ReadCoil(io, ref dbg, COIL_WDT_ON, ref on);
                if (r == (short)IOSTATUS.IO_OK)
                    r = ReadHolding(io, ref dbg, REG_WDT_TIME, ref t);
                enable = on;
                timeout = (short)t;
                return r;
            }
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "~" + AA(io) + "2", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 6)
                return ERR_FORMAT;
            enable = Convert.ToInt16(reply.Substring(3, 1), 16);
            timeout = Convert.ToInt16(reply.Substring(4, 2), 16);
            return ret;
        }

        /// <summary>
        /// ~AA3EVV -> !AA. Modbus: holding 40489, then coil 00261. Offline: SET_WDT_STATUS_TIMER.
        /// </summary>
        public static short SetHostWDT(CIO io, ref CmdDebug dbg, short enable, short timeout)
        {
            ToDatabase(io, dbg, d => SetHostWDT(io, ref d, enable, timeout));
            string data = (enable != 0 ? "1" : "0") + timeout.ToString("X2");
            if (io.isOffline)
                return OfflineSet(io, ref dbg, "7E", "SET_WDT_STATUS_TIMER", "3" + data);
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                short r = WriteHolding(io, ref dbg, REG_WDT_TIME, (ushort)timeout);
                if (r == (short)IOSTATUS.IO_OK)
                    r = WriteCoil(io, ref dbg, COIL_WDT_ON, (byte)(enable != 0 ? 1 : 0));
                return r;
            }
            string reply = string.Empty;
            return Send(io, ref dbg, "~" + AA(io) + "3" + data, '!', ref reply);
        }

        /// <summary>
        /// ~AA0 -> !AASS: bit 7 watchdog enabled, bit 2 a watchdog timeout occurred. Modbus: coils
        /// 00261 and 00270 in the same bits. A live state: offline there is none to read.
        /// </summary>
        public static short GetModuleStatus(CIO io, ref CmdDebug dbg, ref short status)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            if (io.useProtocol != (short)PROTOCOL.DCON)
            {
                byte on = 0, flag = 0;
                short r = ReadCoil(io, ref dbg, COIL_WDT_ON, ref on);
                if (r == (short)IOSTATUS.IO_OK)
                    r = ReadCoil(io, ref dbg, COIL_WDT_FLAG, ref flag);
                status = (short)((on << 7) | (flag << 2));
                return r;
            }
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "~" + AA(io) + "0", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return ERR_FORMAT;
            status = Convert.ToInt16(reply.Substring(3, 2), 16);
            return ret;
        }

        /// <summary>
        /// ~AA1 -> !AA clears the watchdog timeout flag; Modbus: 1 to coil 00270. Offline there is
        /// no flag to clear.
        /// </summary>
        public static short ClearWDTFlag(CIO io, ref CmdDebug dbg)
        {
            if (io.isOffline)
                return (short)IOSTATUS.IO_ERROR;
            if (io.useProtocol != (short)PROTOCOL.DCON)
                return WriteCoil(io, ref dbg, COIL_WDT_FLAG, 1);
            string reply = string.Empty;
            return Send(io, ref dbg, "~" + AA(io) + "1", '!', ref reply);
        }
        #endregion
    }
}
