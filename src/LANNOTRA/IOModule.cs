using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// The version line of the module layer, shown in the windows' About lists.
    /// </summary>
    public static class IOModule
    {
        public static string assemName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        public static string assemVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public static string GetVersion()
        {
            return assemVer;
        }
    }

    /// <summary>
    /// Modbus frames as text: hex byte pairs separated by spaces, e.g. "01 46 00".
    /// </summary>
    public static class Modbus
    {
        /// <summary>
        /// Throws on a pair that is not hex; the callers report it as a format error.
        /// </summary>
        public static byte[] ModbusStrToByte(string s)
        {
            List<byte> data = new List<byte>();
            foreach (string pair in s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                data.Add(Convert.ToByte(pair, 16));
            return data.ToArray();
        }

        public static string ModbusByteToStr(byte[] data, short len)
        {
            string[] pairs = new string[len];
            for (int i = 0; i < len; i++)
                pairs[i] = data[i].ToString("X2");
            return string.Join(" ", pairs);
        }

        /// <summary>
        /// The RTU frame check: CRC-16, polynomial 0xA001, start 0xFFFF; sent low byte first.
        /// </summary>
        public static ushort CRC16(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
