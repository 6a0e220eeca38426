using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// The serial link: COM ports by number (port N is the device COMN), DCON text commands and
    /// Modbus RTU/ASCII frames. Status 0 = OK, 1 = port not open, 12 = reply error (checksum,
    /// frame), 13 = Modbus exception reply, 15 = timeout.
    /// </summary>
    public static class IOAPI
    {
        public const short ERR_PORT = 1;
        public const short ERR_REPLY = 12;
        public const short ERR_EXCEPTION = 13;
        public const short ERR_TIMEOUT = 15;

        /// <summary>
        /// Shared and unsynchronized. GetClient(CIO) appends one entry for each new interface and
        /// port pair, and nothing here removes entries.
        /// </summary>
        public static List<ClientInterface> InterfaceContainer = new List<ClientInterface>();
        /// <summary>
        /// One SerialPort per port number. An entry stays after its port closes unexpectedly, and
        /// the send methods then return ERR_PORT because they also check IsOpen.
        /// </summary>
        private static Dictionary<short, SerialPort> ports = new Dictionary<short, SerialPort>();

        public static string GetVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static short uart_Open(short port)
        {
            // Defaults are 115200 baud, 8 data bits, parity code 0 and stop-bit code 1, translated
            // by ToParity and ToStopBits.
            return uart_Open(port, 115200, 8, 0, 1);
        }

        /// <summary>
        /// Opens the port, or sets the new line settings on it when it is already open.
        /// </summary>
        public static short uart_Open(short port, int baudBps, byte dataBits, byte parity, byte stopBits)
        {
            try
            {
                SerialPort sp;
                // A missing entry or a closed port gets a new SerialPort that replaces the entry.
                // An open one is reconfigured in place below.
                if (!ports.TryGetValue(port, out sp) || !sp.IsOpen)
                {
                    sp = new SerialPort("COM" + port.ToString(), baudBps, ToParity(parity), dataBits, ToStopBits(stopBits));
                    sp.Encoding = Encoding.ASCII;
                    sp.Open();
                    // Stored only after Open succeeds, so a failed open leaves any previous entry
                    // as it was.
                    ports[port] = sp;
                    return (short)IOSTATUS.IO_OK;
                }
                // The baud status is not checked. It cannot be ERR_PORT here because the entry
                // exists, and a setting the driver rejects throws into the catch.
                uart_ChangeBaudrate(port, baudBps);
                return uart_ChangeFormat(port, dataBits, parity, stopBits);
            }
            catch (Exception e)
            {
                // Any exception, including settings the driver rejects, is logged to the console
                // and reported as ERR_PORT.
                Console.WriteLine("uart_Open COM" + port.ToString() + " " + e.Message);
                return ERR_PORT;
            }
        }

        public static short uart_Close(short port)
        {
            SerialPort sp;
            // The entry is removed before closing, so the next uart_Open builds a new SerialPort.
            // An unknown port still returns OK.
            if (ports.TryGetValue(port, out sp))
            {
                ports.Remove(port);
                if (sp.IsOpen)
                    sp.Close();
            }
            return (short)IOSTATUS.IO_OK;
        }

        public static short uart_ChangeBaudrate(short port, int baudBps)
        {
            SerialPort sp;
            if (!ports.TryGetValue(port, out sp))
                return ERR_PORT;
            // Properties are assigned only when they differ, so an unchanged value does not
            // reconfigure an open port.
            if (sp.BaudRate != baudBps)
                sp.BaudRate = baudBps;
            return (short)IOSTATUS.IO_OK;
        }

        public static short uart_ChangeFormat(short port, byte dataBits, byte parity, byte stopBits)
        {
            SerialPort sp;
            // Only presence in the table is checked, not IsOpen.
            if (!ports.TryGetValue(port, out sp))
                return ERR_PORT;
            if (sp.DataBits != dataBits)
                sp.DataBits = dataBits;
            if (sp.Parity != ToParity(parity))
                sp.Parity = ToParity(parity);
            if (sp.StopBits != ToStopBits(stopBits))
                sp.StopBits = ToStopBits(stopBits);
            return (short)IOSTATUS.IO_OK;
        }

        private static Parity ToParity(byte parity)
        {
            // Any code other than PARITY.ODD or PARITY.EVEN means no parity.
            if (parity == (byte)PARITY.ODD)
                return Parity.Odd;
            if (parity == (byte)PARITY.EVEN)
                return Parity.Even;
            return Parity.None;
        }

        private static StopBits ToStopBits(byte stopBits)
        {
            // Only STOPBIT._2 gives two stop bits. Every other code gives one, and 1.5 is never
            // selected.
            return stopBits == (byte)STOPBIT._2 ? StopBits.Two : StopBits.One;
        }

        /// <summary>
        /// Sends a DCON command (with its checksum when io.useChecksum is 1, then CR) and reads the
        /// reply up to CR, its checksum checked and stripped. cmdType -1 needs no reply.
        /// </summary>
        public static short doDCONCmd(CIO io, CmdDebug cmd, ref short recLen, string sendCmd, ref string reply, ref short aux)
        {
            SerialPort sp;
            // Outputs are cleared before the port check, so on ERR_PORT a caller sees an empty
            // reply and recLen 0.
            reply = string.Empty;
            recLen = 0;
            cmd.cmd = sendCmd;
            cmd.rec = string.Empty;
            if (!ports.TryGetValue(io.usePort, out sp) || !sp.IsOpen)
                return ERR_PORT;

            string frame = sendCmd;
            if (io.useChecksum == (short)CHECKSUM.CHECKSUM_ENABLE)
                frame += DCONChecksum(sendCmd);
            byte[] send = Encoding.ASCII.GetBytes(frame + "\r");
            short ret = ERR_TIMEOUT;
            // Only a timeout is retried, and a reply that fails its checksum ends the loop. A
            // retry count of 0 or less still makes one attempt.
            for (int attempt = 0; attempt < Math.Max(1, (int)io.retry) && ret == ERR_TIMEOUT; attempt++)
            {
                // The delay comes before every attempt, the first one included.
                if (io.delayTime > 0)
                    System.Threading.Thread.Sleep(io.delayTime);
                // Bytes left from an earlier attempt are dropped so they are not read as this
                // reply.
                sp.DiscardInBuffer();
                sp.Write(send, 0, send.Length);
                List<byte> rec = new List<byte>();
                if (ReadUntil(sp, rec, (byte)'\r', io.useTimeout))
                {
                    // ReadUntil returned true, so the last byte is the CR and Count is at least 1.
                    // The CR is left out.
                    string text = Encoding.ASCII.GetString(rec.ToArray(), 0, rec.Count - 1);
                    cmd.rec = text;
                    ret = (short)IOSTATUS.IO_OK;
                    if (io.useChecksum == (short)CHECKSUM.CHECKSUM_ENABLE)
                    {
                        // The reply needs at least one character plus two checksum digits. The
                        // string comparison is ordinal and DCONChecksum writes upper-case hex, so
                        // lower-case digits in a reply count as a mismatch.
                        if (text.Length < 3 || DCONChecksum(text.Substring(0, text.Length - 2)) != text.Substring(text.Length - 2))
                            ret = ERR_REPLY;
                        else
                            text = text.Substring(0, text.Length - 2);
                    }
                    // On a checksum mismatch, reply and recLen still get the text with its two
                    // checksum characters.
                    reply = text;
                    recLen = (short)text.Length;
                }
            }
            // For commands that expect no reply, a timeout counts as success. A reply that fails
            // its checksum still reports ERR_REPLY.
            if (cmd.cmdType == -1 && ret == ERR_TIMEOUT)
                ret = (short)IOSTATUS.IO_OK;
            Trace(io, cmd);
            return ret;
        }

        /// <summary>
        /// Sends a Modbus frame (send = station, function, data; no CRC/LRC) as RTU (io.useProtocol
        /// 1) or ASCII (3), and returns the reply frame without CRC/LRC in recBuf.
        /// </summary>
        public static short doModbusCmd(CIO io, CmdDebug cmd, short sendLen, byte[] send, ref short recLen, byte[] recBuf, ref short aux)
        {
            SerialPort sp;
            recLen = 0;
            cmd.cmd = Modbus.ModbusByteToStr(send, sendLen);
            cmd.rec = string.Empty;
            if (!ports.TryGetValue(io.usePort, out sp) || !sp.IsOpen)
                return ERR_PORT;

            bool ascii = io.useProtocol == (short)PROTOCOL.ASCII;
            byte[] frame;
            if (ascii)
            {
                byte lrc = 0;
                StringBuilder sb = new StringBuilder(":");
                for (int i = 0; i < sendLen; i++)
                {
                    // The LRC is the two's complement of the byte sum. For example, 01 03 00 00 00
                    // 0A sums to 0x0E and gives 0xF2, so the frame is ":01030000000AF2\r\n".
                    lrc += send[i];
                    sb.Append(send[i].ToString("X2"));
                }
                sb.Append(((byte)(-lrc)).ToString("X2") + "\r\n");
                frame = Encoding.ASCII.GetBytes(sb.ToString());
            }
            else
            {
                frame = new byte[sendLen + 2];
                Array.Copy(send, frame, sendLen);
                ushort crc = Modbus.CRC16(send, sendLen);
                // The CRC goes low byte first.
                frame[sendLen] = (byte)(crc & 0xFF);
                frame[sendLen + 1] = (byte)(crc >> 8);
            }

            short ret = ERR_TIMEOUT;
            for (int attempt = 0; attempt < Math.Max(1, (int)io.retry) && ret == ERR_TIMEOUT; attempt++)
            {
                if (io.delayTime > 0)
                    System.Threading.Thread.Sleep(io.delayTime);
                sp.DiscardInBuffer();
                sp.Write(frame, 0, frame.Length);
                List<byte> rec = new List<byte>();
                byte[] data = null;
                // ASCII replies end at LF. RTU frames have no end byte, so end -1 reads until 20
                // ms pass with no new byte.
                if (ascii)
                {
                    if (ReadUntil(sp, rec, (byte)'\n', io.useTimeout))
                    {
                        string text = Encoding.ASCII.GetString(rec.ToArray()).Trim();
                        // A reply without the leading colon becomes an empty array and fails the
                        // length test below.
                        data = text.StartsWith(":") ? Modbus.ModbusStrToByte(HexPairs(text.Substring(1))) : new byte[0];
                        byte lrc = 0;
                        // Summing every byte, the LRC included, gives 0 for an intact frame. At
                        // least station, function and LRC must be present.
                        foreach (byte b in data)
                            lrc += b;
                        if (data.Length < 3 || lrc != 0)
                            data = null;
                        // Set even when data is kept, so a bad ASCII reply is not retried. A valid
                        // reply overwrites it with its result below.
                        ret = ERR_REPLY;
                    }
                }
                else if (ReadUntil(sp, rec, -1, io.useTimeout))
                {
                    ret = ERR_REPLY;
                    // At least station, function and two CRC bytes must be present. The received
                    // CRC is read low byte first.
                    if (rec.Count >= 4 && Modbus.CRC16(rec.ToArray(), rec.Count - 2) == (rec[rec.Count - 2] | (rec[rec.Count - 1] << 8)))
                        data = rec.ToArray();
                }
                if (data != null)
                {
                    // Drops the LRC (one byte) or the CRC (two bytes), and caps recLen at
                    // recBuf.Length.
                    recLen = (short)Math.Min(data.Length - (ascii ? 1 : 2), recBuf.Length);
                    Array.Copy(data, recBuf, recLen);
                    cmd.rec = Modbus.ModbusByteToStr(recBuf, recLen);
                    // A function code with the high bit set marks a Modbus exception reply.
                    ret = (recBuf[1] & 0x80) != 0 ? ERR_EXCEPTION : (short)IOSTATUS.IO_OK;
                }
            }
            Trace(io, cmd);
            return ret;
        }

        /// <summary>
        /// Reads into rec until the end byte, or with end -1 until the line is quiet for 20 ms
        /// after the first byte. False when nothing (complete) came within timeout ms.
        /// </summary>
        private static bool ReadUntil(SerialPort sp, List<byte> rec, int end, int timeout)
        {
            // One deadline covers the whole read, not each byte.
            DateTime limit = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                // After the first byte in gap mode the deadline no longer applies. Each further
                // byte may take up to 20 ms, so a steady stream keeps the read going.
                int left = rec.Count > 0 && end < 0 ? 20 : (int)(limit - DateTime.Now).TotalMilliseconds;
                if (left <= 0)
                    return rec.Count > 0 && end < 0;
                sp.ReadTimeout = left;
                int b;
                try
                {
                    b = sp.ReadByte();
                }
                catch (TimeoutException)
                {
                    return rec.Count > 0 && end < 0;
                }
                if (b < 0)
                    return false;
                rec.Add((byte)b);
                // end -1 never matches, since b is 0 to 255 here.
                if (b == end)
                    return true;
            }
        }

        private static string HexPairs(string hex)
        {
            StringBuilder sb = new StringBuilder();
            // "0103F2" becomes "01 03 F2 ". An odd trailing digit is dropped.
            for (int i = 0; i + 1 < hex.Length; i += 2)
                sb.Append(hex.Substring(i, 2) + " ");
            return sb.ToString();
        }

        /// <summary>
        /// The DCON checksum: the sum of the characters, low byte, as two hex digits.
        /// </summary>
        public static string DCONChecksum(string text)
        {
            int sum = 0;
            // Chars are added as their numeric values and only the low byte of the sum is kept, so
            // a sum of 0x1D2 gives "D2".
            foreach (char c in text)
                sum += c;
            return (sum & 0xFF).ToString("X2");
        }

        private static void Trace(CIO io, CmdDebug cmd)
        {
            if (io.ifDebug != 0)
                EventCenter.ConfigEvent((int)EventGrade.Unkown, cmd.cmdName, "Cmd=" + cmd.cmd + "; Rec=" + cmd.rec);
        }

        /// <summary>
        /// The names of the COM ports: COMn devices of the working folder and of the system.
        /// </summary>
        public static List<string> GetPortList()
        {
            List<string> list = new List<string>();
            // File.Exists with a bare name looks in the working folder, so these names are found
            // only as files there.
            for (int i = 0; i < 256; i++)
                if (System.IO.File.Exists("COM" + i.ToString()))
                    list.Add("COM" + i.ToString());
            // Names such as "COM3:" are listed without the colon, and names already found as files
            // are not added twice.
            foreach (string name in SerialPort.GetPortNames())
                if (name.StartsWith("COM") && !list.Contains(name.TrimEnd(':')))
                    list.Add(name.TrimEnd(':'));
            return list;
        }

        public static ClientInterface GetClient(short interfaceType, short portIndex)
        {
            foreach (ClientInterface client in InterfaceContainer)
                if (client.interfaceType == interfaceType && client.portIndex == portIndex)
                    return client;
            return null;
        }

        public static ClientInterface GetClient(CIO io)
        {
            ClientInterface client = GetClient(io.useInterface, io.usePort);
            // The entry is created and registered on first use, so later calls for the same
            // interface and port return the same object.
            if (client == null)
            {
                client = new ClientInterface();
                client.interfaceType = io.useInterface;
                client.portIndex = io.usePort;
                InterfaceContainer.Add(client);
            }
            return client;
        }
    }
}
