using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
    /// <summary>
    /// Identify the plattform on which the program is running.
    /// </summary>
    public static class Platform
    {

        /// <summary>
        /// Fixed at compile time: this build always reports CE5, whatever device it runs on.
        /// </summary>
        private const int OSID = (int)OSType.CE5;
        private const string lib = "CE5_PlatFormBase.dll";

        [DllImport(lib, EntryPoint = "QueryCounter")]
        private static extern int QueryCounter(ref long count);
        [DllImport(lib, EntryPoint = "QueryFrequency")]
        private static extern int QueryFrequency(ref long frequency);
        [DllImport(lib, EntryPoint = "ChangeSlot")]
        private static extern Int16 ChangeSlot(byte slot);

        [DllImport(lib, EntryPoint = "GetMCUSlotCount")]
        private static extern int GetMCUSlotCount();

        [DllImport(lib, EntryPoint = "FloatToHex")]
        public static extern uint FloatToHex(float fVal);

        [DllImport(lib, EntryPoint = "i8KWriteDO")]
        public static extern void i8KWriteDO(short slot, short doCh, uint lVal);

        [DllImport(lib, EntryPoint = "i8KReadDO")]
        public static extern uint i8KReadDO(short slot);

        [DllImport(lib, EntryPoint = "i8KDI")]
        public static extern uint i8KDI(short slot, short diCh);

        [DllImport(lib, EntryPoint = "IsSlot")]
        public static extern int IsSlot(short slot);

        // The I-8026W's analog channels and the I-8172W's FRnet groups (port 0-1, group 0-7 of 16
        // channels); these entry-point names are not documented: chosen in the form of the i8K ones.
        [DllImport(lib, EntryPoint = "i8KAI")]
        public static extern float i8KAI(short slot, short aiCh);

        [DllImport(lib, EntryPoint = "i8KWriteAO")]
        public static extern void i8KWriteAO(short slot, short aoCh, float fVal);

        [DllImport(lib, EntryPoint = "i8KReadAO")]
        public static extern float i8KReadAO(short slot, short aoCh);

        [DllImport(lib, EntryPoint = "FRnetDI")]
        public static extern ushort FRnetDI(short slot, short port, short group);

        [DllImport(lib, EntryPoint = "FRnetWriteDO")]
        public static extern void FRnetWriteDO(short slot, short port, short group, ushort wVal);

        [DllImport(lib, EntryPoint = "FRnetReadDO")]
        public static extern ushort FRnetReadDO(short slot, short port, short group);

        // The I-8084W counter card (channels 0-7): count or frequency, clear, mode and XOR; these
        // entry-point names are not documented either: chosen in the same form.
        [DllImport(lib, EntryPoint = "i8084ReadCnt")]
        public static extern uint i8084ReadCnt(short slot, short ch);

        [DllImport(lib, EntryPoint = "i8084ClearCnt")]
        public static extern void i8084ClearCnt(short slot, short ch);

        [DllImport(lib, EntryPoint = "i8084GetConfig")]
        public static extern int i8084GetConfig(short slot, short ch, ref short mode, ref short xor);

        [DllImport(lib, EntryPoint = "i8084SetConfig")]
        public static extern int i8084SetConfig(short slot, short ch, short mode, short xor);

        public static string GetVersion()
        {
            // Get version of executable.
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            return assemblyName.Version.ToString();
        }

        public static string GetAppPath()
        {
            // Get Current executing Directory
            string ExecutableName
                = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.Substring(0);
            return Path.GetDirectoryName(new Uri(ExecutableName).LocalPath);
        }

        public static int GetPlatForm()
        {
            return OSID;
        }

        public static string ChangeToSlot(byte slot)
        {
            // The native call both selects the slot and returns the board ID of the module in it.
            Int16 BID = (Int16)ChangeSlot(slot);

            // ChangeSlot returns -1 when it yields no board ID; an unmatched ID in 0..8000 also
            // maps to an empty string.
            if (BID == -1)
            {
                return string.Empty;
            }
            else if (BID == 112)
            {
                return "8017H";
            }
            else if (BID == 124)
            {
                return "8017C";
            }
            else if (BID == 125)
            {
                return "8017D";
            }
            else if (BID == 8026 || BID == 8084 || BID == 8172)
            {
                return BID.ToString() + "W";    // slot cards with their own window: module.ini [8026W]
            }
            else if (BID > 8000)
            {
                return BID.ToString();
            }

            return string.Empty;
        }

        public static int GetSlotCount()
        {
            return GetMCUSlotCount();
        }

        /// <summary>
        /// Returns the native status; the tick count is written into count.
        /// </summary>
        public static int QueryPerformanceCounter(ref long count)
        {
            return QueryCounter(ref count);
        }

        public static int QueryPerformanceFrequency(ref long frequency)
        {
            return QueryFrequency(ref frequency);
        }

        static string AscArr2Str(byte[] b)
        {
            // Each ASCII byte is widened to a two-byte Unicode character before decoding, so one
            // byte gives one character.
            byte[] converted = System.Text.Encoding.Convert(
                    System.Text.Encoding.ASCII,
                    System.Text.Encoding.Unicode,
                    b
                );
            return System.Text.Encoding.Unicode.GetString(converted, 0, converted.Length);
        }

        public static string Arr2Str(byte[] buffer)
        {
            // The buffer must already hold UTF-16 little-endian text; an odd trailing byte does
            // not form a full character.
            return new System.Text.UnicodeEncoding().GetString(buffer, 0, buffer.Length);
        }
    }

    public enum OSType
    {
        PC = 0, CE5 = 1, CE6 = 2, XPE = 3
    }
}
