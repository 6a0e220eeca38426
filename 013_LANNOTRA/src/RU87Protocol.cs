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
    }
}
