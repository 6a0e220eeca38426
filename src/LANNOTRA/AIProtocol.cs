/*
 * Reads one analog-input channel, choosing DCON or Modbus from io.useProtocol. DCON parses the
 * text after the '>' lead as an invariant-culture float. Any other protocol reads one input
 * register and keeps its signed 16-bit raw value. status always mirrors the return code.
 */
using System;

namespace LANNOTRA
{
    /// <summary>
    /// The analog-input commands.
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// One channel in engineering units: DCON #AAN -> >+dd.ddd (#AASiCj in a remote 8K unit),
        /// Modbus function 04 on input register ch.
        /// </summary>
        public static short ReadAI(CIO io, ref CmdDebug dbg, short ch, short ilog, short flag, ref float value, ref short status)
        {
            if (io.useProtocol == (short)PROTOCOL.DCON)
            {
                string reply = string.Empty;
                // A 7K/87K channel goes as one hex digit, a remote 8K card's in decimal after S
                // and C: channel 10 gives "A" or "C10".
                string command = io.module.remote8K
                    ? "#" + Protocol.AA(io) + "S" + io.slotLocate.ToString() + "C" + ch.ToString()
                    : "#" + Protocol.AA(io) + ch.ToString("X");
                short ret = Protocol.Send(io, ref dbg, command, '>', ref reply);
                status = ret;
                if (ret == (short)IOSTATUS.IO_OK)
                    value = float.Parse(reply.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
                return ret;
            }
            byte[] rec = new byte[256];
            short len = 0;
            // The request asks for one register starting at ch, with its address split into high
            // and low bytes.
            short r = Protocol.ModbusCmd(io, ref dbg, new byte[] { (byte)io.netAddress, 0x04, (byte)(ch >> 8), (byte)ch, 0x00, 0x01 }, rec, ref len);
            status = r;
            // rec[3] and rec[4] are the register's bytes after the address, function and count
            // bytes. The short cast makes 0xFFFF read as -1.
            if (r == (short)IOSTATUS.IO_OK)
                value = (short)((rec[3] << 8) | rec[4]);
            return r;
        }
    }
}
