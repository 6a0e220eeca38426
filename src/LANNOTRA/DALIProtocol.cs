using System;

namespace LANNOTRA
{
    /// <summary>
    /// The DALI gateway's (DGW-521) DCON commands, all @AAD...: search, its status, the presence
    /// map and the short-address allocation as the gateway's manual documents them. Setting
    /// and querying a level (@AADLaavv, @AADLaa) and a lamp's groups (@AADGaammmm, @AADGaa) are not
    /// documented: chosen in the same form. Offline there is no DALI bus: nothing is sent.
    /// </summary>
    public static partial class DALIProtocol
    {
        private static short Send(CIO io, ref CmdDebug dbg, string body, ref string reply)
        {
            if (io.isOffline)
                return IOAPI.ERR_PORT;
            return Protocol.Send(io, ref dbg, "@" + Protocol.AA(io) + "D" + body, '!', ref reply);
        }

        /// <summary>@AADF1: the gateway starts searching the lamps on its bus.</summary>
        public static short StartSearch(CIO io, ref CmdDebug dbg)
        {
            string reply = string.Empty;
            return Send(io, ref dbg, "F1", ref reply);
        }

        /// <summary>@AADF -> !AAs: s 0 when the search (or an allocation) has finished.</summary>
        public static short GetSearchStatus(CIO io, ref CmdDebug dbg, ref short status)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "F", ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (reply.Length < 4)
                    return Protocol.ERR_FORMAT;
                status = Convert.ToInt16(reply.Substring(3, 1), 16);
            }
            return ret;
        }

        /// <summary>@AADP -> !AA + 16 hex digits: bit n set = a lamp answers at short address n.</summary>
        public static short GetPresence(CIO io, ref CmdDebug dbg, ref ulong map)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "P", ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (reply.Length != 19)
                    return Protocol.ERR_FORMAT;
                map = Convert.ToUInt64(reply.Substring(3), 16);
            }
            return ret;
        }

        /// <summary>
        /// @AADNddff: allocate short addresses from dd; select 0x00 = all lamps, 0xFF = the lamps
        /// without one, 2*a+1 = the lamp at short address a (it gets dd).
        /// </summary>
        public static short AllocateAddress(CIO io, ref CmdDebug dbg, byte address, byte select)
        {
            string reply = string.Empty;
            return Send(io, ref dbg, "N" + address.ToString("X2") + select.ToString("X2"), ref reply);
        }

        /// <summary>@AADLaavv: target 0x00-0x3F a lamp, 0x40+g group g, 0xFF all; level 0-254.</summary>
        public static short SetLevel(CIO io, ref CmdDebug dbg, byte target, byte level)
        {
            string reply = string.Empty;
            return Send(io, ref dbg, "L" + target.ToString("X2") + level.ToString("X2"), ref reply);
        }

        /// <summary>@AADLaa -> !AAvv: the level the lamp holds.</summary>
        public static short GetLevel(CIO io, ref CmdDebug dbg, byte address, ref byte level)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "L" + address.ToString("X2"), ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (reply.Length != 5)
                    return Protocol.ERR_FORMAT;
                level = Convert.ToByte(reply.Substring(3), 16);
            }
            return ret;
        }

        /// <summary>@AADGaammmm: the lamp's groups, bit g = member of group g.</summary>
        public static short SetGroup(CIO io, ref CmdDebug dbg, byte address, ushort groups)
        {
            string reply = string.Empty;
            return Send(io, ref dbg, "G" + address.ToString("X2") + groups.ToString("X4"), ref reply);
        }

        /// <summary>@AADGaa -> !AAmmmm.</summary>
        public static short GetGroup(CIO io, ref CmdDebug dbg, byte address, ref ushort groups)
        {
            string reply = string.Empty;
            short ret = Send(io, ref dbg, "G" + address.ToString("X2"), ref reply);
            if (ret == (short)IOSTATUS.IO_OK)
            {
                if (reply.Length != 7)
                    return Protocol.ERR_FORMAT;
                groups = Convert.ToUInt16(reply.Substring(3), 16);
            }
            return ret;
        }
    }
}
