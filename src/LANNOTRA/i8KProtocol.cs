using System;

namespace LANNOTRA
{
    /// <summary>
    /// The cards in the slots of a remote 8K unit: the unit answers at its own address, the
    /// slot (io.slotLocate) goes into the command as Si.
    /// </summary>
    public static partial class i8KProtocol
    {
        private static string Slot(CIO io)
        {
            return "S" + io.slotLocate.ToString();
        }

        /// <summary>
        /// The card number of each slot, two hex digits a slot (00/FF empty): page 0 $AAT (slots
        /// 0-3), page 1 $AAT1 (slots 4-7), page 2 $AAT3 (all slots at once, newer firmware).
        /// </summary>
        public static short GetSlotIO(CIO io, ref CmdDebug dbg, SlotIO slots, short page)
        {
            string reply = string.Empty;
            string[] command = { "T", "T1", "T3" };
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + command[page], '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            int first = page == 1 ? 4 : 0;
            for (int i = 0; 3 + i * 2 + 2 <= reply.Length && first + i < slots.id.Length; i++)
                slots.id[first + i] = Convert.ToByte(reply.Substring(3 + i * 2, 2), 16);
            return ret;
        }

        /// <summary>
        /// $AAT2 -> >TTTT..: one hex digit a slot, 0 a digital card, else analog (F none).
        /// </summary>
        public static short GetSlotType(CIO io, ref CmdDebug dbg, SlotIO slots)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + "T2", '>', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            for (int i = 0; i + 1 < reply.Length && i < slots.type.Length; i++)
                slots.type[i] = Convert.ToByte(reply.Substring(i + 1, 1), 16);
            return ret;
        }

        /// <summary>
        /// The model the unit's MCU reports for the slot, as the raw reply !AA + the model without
        /// its leading "80" (e.g. !0117H). No documented command: $AASiM in the form of $AAM.
        /// </summary>
        public static short GetMCURealSlotID(CIO io, ref CmdDebug dbg, ref string name)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + "M", '!', ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
                name = reply;
            return ret;
        }

        /// <summary>
        /// The single-ended jumper of an 8017H card (1 single-ended). No documented command:
        /// $AASiJ -> !AAn, in the form of the other slot queries.
        /// </summary>
        public static short Get_8017H_Jump(CIO io, ref CmdDebug dbg, ref short jumper)
        {
            string reply = string.Empty;
            short ret = Protocol.Send(io, ref dbg, "$" + Protocol.AA(io) + Slot(io) + "J", '!', ref reply);
            if (ret != (short)IOSTATUS.IO_OK)
                return ret;
            if (reply.Length < 4)
                return Protocol.ERR_FORMAT;
            jumper = Convert.ToInt16(reply.Substring(3, 1), 16);
            return ret;
        }
    }
}
