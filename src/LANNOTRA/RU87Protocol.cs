using System;

namespace LANNOTRA
{
    /// <summary>
    /// The RU-87Pn / ET-87Pn / USB-87Pn hot-swap units, addressed at the unit's own address.
    /// No public command table exists for them; each command is in the DCON form of its
    /// neighbours, with the slot as one hex digit.
    /// </summary>
    public static partial class RU87Protocol
    {
        /// <summary>
        /// $AAHSi -> !AAss: the slot's status byte (below 0x80 auto-configuration on).
        /// </summary>
        public static short GetHotSwapSlotStatus(CIO io, ref CmdDebug dbg, short slot, ref short status)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HS" + slot.ToString("X"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            status = Convert.ToInt16(reply.Substring(3, 2), 16);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHMi -> !AA(name): the model in the slot now, in the form of $AAM; !AA alone for an
        /// empty slot.
        /// </summary>
        public static short GetHotSwapSlotID(CIO io, ref CmdDebug dbg, short slot, ref string id)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HM" + slot.ToString("X"), '!', ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
                id = reply.Substring(3);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHFi -> !AA(firmware): the slot module's firmware as its $AAF gives it (A1.01), returned
        /// in the 0xA101 form.
        /// </summary>
        public static short GetHotSwapSlotFirm(CIO io, ref CmdDebug dbg, short slot, ref uint firmware)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HF" + slot.ToString("X"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            firmware = (uint)Utility.ToFirmware(reply.Substring(3));
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHEi -> !AA(id): the module ID configured for the slot in the unit's EEPROM, a single
        /// space when none.
        /// </summary>
        public static short GetSlotEEPID(CIO io, ref CmdDebug dbg, short slot, ref string id)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HE" + slot.ToString("X"), '!', ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
                id = reply.Substring(3);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHEi(id) -> !AA: stores the slot's module ID (" " clears it), the write form of
        /// GetSlotEEPID.
        /// </summary>
        public static short WriteSlotEEPID(CIO io, ref CmdDebug dbg, short slot, string id)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HE" + slot.ToString("X") + id, '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHVi(ffff) -> !AA: stores the firmware expected in the slot, four hex digits (0xA101).
        /// </summary>
        public static short SetEEPSlotFirm(CIO io, ref CmdDebug dbg, short slot, uint firmware)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HV" + slot.ToString("X") + firmware.ToString("X4"), '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHNi -> !AAnn: the number of configuration commands stored for the slot.
        /// </summary>
        public static short GetHotSwapSlotCmdCnt(CIO io, ref CmdDebug dbg, short slot, ref ushort count)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HN" + slot.ToString("X"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            count = Convert.ToUInt16(reply.Substring(3, 2), 16);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHNi(nn) -> !AA: sets the number of commands that the next list for the slot holds.
        /// </summary>
        public static short SetHotSwapSlotCmdCnt(CIO io, ref CmdDebug dbg, short slot, ushort count)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HN" + slot.ToString("X") + count.ToString("X2"), '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHLi(f) -> !AA: f 1 starts a new command list for the slot, f 0 ends it and stores it.
        /// </summary>
        public static short SetHotSwapSlotCmdFlag(CIO io, ref CmdDebug dbg, short slot, short flag)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HL" + slot.ToString("X") + flag.ToString("X"), '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHWi(jj)(entry) -> !AA: writes one command, in the offline database form, as number jj
        /// (1-based) of the list started by SetHotSwapSlotCmdFlag; jj 00 appends it.
        /// </summary>
        public static short SetHotSwapSlotCmd(CIO io, ref CmdDebug dbg, short slot, short index, string cmdStr)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HW" + slot.ToString("X") + index.ToString("X2") + cmdStr, '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHRi(jj) -> !AA(jj)(ss)(r)(entry): stored command jj (1-based) of the slot, with the
        /// slot's status ss and the result r of the command's last run (0 OK, 1 failed, 2 no
        /// response, 3 not executed, 4 not supported, 5 checksum error).
        /// </summary>
        public static short GetHotSwapSlotCMD(CIO io, ref CmdDebug dbg, short slot, short index, ref short result, ref string cmdStr, ref byte seq, ref short status)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HR" + slot.ToString("X") + index.ToString("X2"), '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 8)
                return Protocol.ERR_FORMAT;
            seq = Convert.ToByte(reply.Substring(3, 2), 16);
            status = Convert.ToInt16(reply.Substring(5, 2), 16);
            result = Convert.ToInt16(reply.Substring(7, 1), 16);
            cmdStr = reply.Substring(8);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHC(v) -> !AA: the unit's continuous mode off (0) or on (1).
        /// </summary>
        public static short Set87PContinous(CIO io, ref CmdDebug dbg, short on)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HC" + on.ToString("X"), '!', ref reply);
        }

        /// <summary>
        /// No documented command: $AAHT -> !AAtt: the time in seconds (hex) for which the unit skips the slot modules'
        /// input initialisation after power-on or reset.
        /// </summary>
        public static short GetHotSwapIOResetTime(CIO io, ref CmdDebug dbg, ref short seconds)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HT", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 5)
                return Protocol.ERR_FORMAT;
            seconds = Convert.ToInt16(reply.Substring(3, 2), 16);
            return ret;
        }

        /// <summary>
        /// No documented command: $AAHT(tt) -> !AA: sets that time, seconds in hex.
        /// </summary>
        public static short SetHotSwapIOResetTime(CIO io, ref CmdDebug dbg, short seconds)
        {
            string reply = string.Empty;
            return Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "HT" + seconds.ToString("X2"), '!', ref reply);
        }
    }
}
