using System;

namespace LANNOTRA
{
    /// <summary>
    /// The general DCON/Modbus commands of every module: name, firmware, configuration,
    /// protocol. The other protocol classes send through Send and ModbusCmd here.
    /// </summary>
    public static partial class Protocol
    {
        public const short ERR_REJECTED = 13;   // the module answered ?AA
        public const short ERR_FORMAT = 12;     // the reply is not of the expected form

        public static string assemName = "Protocol";
        public static string assemVer = IOModule.assemVer;

        public static string GetVersion()
        {
            return assemVer;
        }

        /// <summary>
        /// The module's address as two hex digits.
        /// </summary>
        public static string AA(CIO io)
        {
            return string.Format("{0:X2}", io.netAddress);
        }

        /// <summary>
        /// Sends a DCON command and checks that the reply starts with lead: 0, ERR_REJECTED for
        /// ?AA, ERR_FORMAT for another reply, or the IOAPI status. A backplane module's slot is
        /// selected first.
        /// </summary>
        public static short Send(CIO io, ref CmdDebug dbg, string command, char lead, ref string reply)
        {
            short recLen = 0;
            short aux = 0;
            if (io.slotLocate >= 0 && !io.isRemote && !io.module.remote8K && !io.module.ru87K)
                Platform.ChangeToSlot((byte)io.slotLocate);
            short ret = IOAPI.doDCONCmd(io, dbg, ref recLen, command, ref reply, ref aux);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (dbg.cmdType == -1 && reply == string.Empty)
                return (short)IOSTATUS.IO_OK;
            if (reply.StartsWith("?"))
                return ERR_REJECTED;
            if (reply.Length == 0 || reply[0] != lead)
                return ERR_FORMAT;
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// Sends a Modbus request (station, function, data) and checks that the reply is of the
        /// same function; rec holds the reply frame.
        /// </summary>
        public static short ModbusCmd(CIO io, ref CmdDebug dbg, byte[] request, byte[] rec, ref short recLen)
        {
            short aux = 0;
            short ret = IOAPI.doModbusCmd(io, dbg, (short)request.Length, request, ref recLen, rec, ref aux);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (recLen < 3 || rec[1] != request[1])
                return ERR_FORMAT;
            return (short)IOSTATUS.IO_OK;
        }

        /// <summary>
        /// DCON $AAM, Modbus function 0x46 sub 00 (the model number as six BCD digits, then 00). The raw reply is kept in module.searchedIDResult for the logger.
        /// </summary>
        public static short GetModuleName(CIO io, ref string name)
        {
            if (Utility.SearchRun)
                EventCenter.Searching(io);
            CmdDebug dbg = new CmdDebug("GetModuleName");
            if (io.useProtocol == (short)PROTOCOL.DCON)
            {
                string reply = string.Empty;
                short ret = Send(io, ref dbg, "$" + AA(io) + "M", '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK)
                {
                    name = reply.Substring(3);
                    io.module.searchedIDResult = reply;
                }
                return ret;
            }
            else
            {
                byte[] rec = new byte[256];
                short len = 0;
                short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x46, 0x00 }, rec, ref len);
                if (ret == (short)IOSTATUS.IO_OK)
                {
                    if (len < 7)
                        return ERR_FORMAT;
                    name = (rec[3].ToString("X2") + rec[4].ToString("X2") + rec[5].ToString("X2")).TrimStart('0');
                    io.module.searchedIDResult = dbg.rec;
                }
                return ret;
            }
        }

        /// <summary>
        /// A backplane slot's module: the slot is already selected, and it answers at 00.
        /// </summary>
        public static short GetModuleName(int slot, ref CIO io)
        {
            string name = string.Empty;
            io.netAddress = 0;
            io.useProtocol = (short)PROTOCOL.DCON;
            short ret = GetModuleName(io, ref name);
            if (ret == (short)IOSTATUS.IO_OK)
                io.module.ID = name;
            return ret;
        }

        /// <summary>
        /// DCON $AAF; Modbus function 0x46 sub 0x20 (major, minor, build numbers) as "major.minor".
        /// </summary>
        public static short GetFirmware(CIO io, ref string firmware)
        {
            CmdDebug dbg = new CmdDebug("GetFirmware");
            if (io.useProtocol == (short)PROTOCOL.DCON)
            {
                string reply = string.Empty;
                short ret = Send(io, ref dbg, "$" + AA(io) + "F", '!', ref reply);
                if (ret == (short)IOSTATUS.IO_OK)
                    firmware = reply.Substring(3);
                return ret;
            }
            byte[] rec = new byte[256];
            short len = 0;
            short r = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x46, 0x20 }, rec, ref len);
            if (r == (short)IOSTATUS.IO_OK)
            {
                if (len < 5)
                    return ERR_FORMAT;
                firmware = rec[3].ToString() + "." + rec[4].ToString("D2");
            }
            return r;
        }

        /// <summary>
        /// $AAP -> !AASC: S the protocols the module supports (0 DCON, 1 DCON and RTU, 3 both),
        /// C the one in use. The fourth argument receives S.
        /// </summary>
        public static short GetModuleProtocol(CIO io, ref CmdDebug dbg, ref byte current, ref byte supported)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "$" + AA(io) + "P", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return ERR_FORMAT;
            supported = Convert.ToByte(reply.Substring(3, 1), 16);
            current = Convert.ToByte(reply.Substring(4, 1), 16);
            return ret;
        }

        /// <summary>
        /// $AAI -> !AAS: S 0 when INIT* is shorted to ground (active), 1 when open.
        /// </summary>
        public static short GetINIPin(CIO io, ref CmdDebug dbg, ref bool initActive)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "$" + AA(io) + "I", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return ERR_FORMAT;
            initActive = reply.Substring(3, 1) == "0";
            return ret;
        }

        /// <summary>
        /// Modbus function 0x46 sub 05 -> AA 46 05 00 BR 00 PA 00 MD 00 00: the baud code, the
        /// frame code and the protocol (0 DCON, 1 RTU) of the module's port.
        /// </summary>
        public static short GetCommunicationPara(CIO io, ref CmdDebug dbg, ref byte baud1, ref byte baud2, ref byte frame, ref byte protocol)
        {
            byte[] rec = new byte[256];
            short len = 0;
            short ret = ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x46, 0x05, 0x00 }, rec, ref len);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (len < 9)
                return ERR_FORMAT;
            baud1 = rec[4];
            baud2 = rec[4];
            frame = rec[6];
            protocol = rec[8];
            return ret;
        }
    }
}
