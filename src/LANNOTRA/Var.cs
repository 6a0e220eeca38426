namespace LANNOTRA
{
    /// <summary>
    /// Shared lookup tables and message texts. Every table is null until Init runs, which
    /// Utility.Init does once at start-up.
    /// </summary>
    public static class Var
    {
        /// <summary>Baud rate in bps per DCON baud code; codes 3..10 are 1200..115200, 0..2 unused.</summary>
        public static int[] BaudRateSelection;
        /// <summary>0 DCON, 1 Modbus RTU, 2 Modbus ASCII, 3 label for UART_PROTOCOL_BOTH.</summary>
        public static string[] protocolStr;
        /// <summary>Indexed by 0/1: checksum, filter and counter status.</summary>
        public static string[] checksumStr;
        /// <summary>Combo order 0 N81, 1 N82, 2 E81, 3 O81: short tag and its long text.</summary>
        public static string[] parityS;
        public static string[] parityString;
        /// <summary>DCON data format (FF bits 0-1).</summary>
        public static string[] formatString;
        /// <summary>Range text per DCON type code. AO codes are held in their 0x30-based form.</summary>
        public static string[] gsRangeCode;
        /// <summary>Full-scale high/low per type code, in engineering units (mV, V, mA or degC).</summary>
        public static float[] gTypeMax;
        public static float[] gTypeMin;
        /// <summary>Scale from engineering units to the Modbus integer, per type code.</summary>
        public static float[] gMEnginSize;
        /// <summary>AO slew-rate text per slew code 0..F.</summary>
        public static string[] gsSlewRate_Current;
        public static string[] gsSlewRate_Voltage;
        /// <summary>Text per IOAPI/protocol status code.</summary>
        public static string[] ErrorCodeStr;
        public static string[] BooleanStr;
        /// <summary>Frequency gate time, indexed by bit 2 of the data format.</summary>
        public static string[] cfGateStr;
        /// <summary>Counter gate mode, indexed by a decimal digit.</summary>
        public static string[] cfGateModeStr;

        public static string possibleInitConfigInfo = "";
        public static string communicationConfigInfo = "";
        public static string communicationConfigError = "";
        public static string ZTConfigInfo = "";
        public static string remoteConfigInfo = "";

        public static string assemName = "";
        public static string assemVer = "";

        public static void Init()
        {
            string u = "Unknown";
            string e = "Unknown Error";

            System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            assemName = name.Name;
            assemVer = name.Version.ToString();

            BaudRateSelection = new int[] { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
            protocolStr = new string[] { "DCON", "Modbus RTU", "Modbus ASCII", "DCON + Modbus RTU" };
            checksumStr = new string[] { "Disable", "Enable" };
            parityS = new string[] { "N81", "N82", "E81", "O81" };
            parityString = new string[] { "None Parity, 1 Stop Bit", "None Parity, 2 Stop Bits", "Even Parity, 1 Stop Bit", "Odd Parity, 1 Stop Bit" };
            formatString = new string[] { "Engineering Unit", "% of FSR", "2's Complement HEX", "Ohms" };
            BooleanStr = new string[] { "False", "True" };
            cfGateStr = new string[] { "0.1 sec", "1.0 sec" };
            cfGateModeStr = new string[] { "Low Active", "High Active", "No Gate", u, u, u, u, u, u, u };

            gsSlewRate_Current = new string[] { "Immediate", "0.0625 mA/sec", "0.125 mA/sec", "0.25 mA/sec",
                "0.5 mA/sec", "1 mA/sec", "2 mA/sec", "4 mA/sec", "8 mA/sec", "16 mA/sec", "32 mA/sec",
                "64 mA/sec", "128 mA/sec", "256 mA/sec", "512 mA/sec", "1024 mA/sec" };
            gsSlewRate_Voltage = new string[] { "Immediate", "0.0625 V/sec", "0.125 V/sec", "0.25 V/sec",
                "0.5 V/sec", "1 V/sec", "2 V/sec", "4 V/sec", "8 V/sec", "16 V/sec", "32 V/sec",
                "64 V/sec", "128 V/sec", "256 V/sec", "512 V/sec", "1024 V/sec" };

            // 12: a DCON reply that is not the expected one; 13: the command failed, or a Modbus
            // exception reply; 15: no reply within the timeout.
            ErrorCodeStr = new string[] {
                "OK", e, e, e, e, e, e, e, e, e, e, e, "Reply Error", "Command Failed", e, "Timeout", // 0
                e, e, e, e, e, e, e, e, e, e, e, e, e, e, e, e // 16
            };

            possibleInitConfigInfo = "The module may be in INIT* state, so its initial settings and the configured settings may differ. Check the INIT* switch.";
            communicationConfigInfo = "The communication settings no longer match the current connection. Search for the module again with the new settings.";
            communicationConfigError = "The communication settings are not correct.";
            ZTConfigInfo = "ZT module: the new setting is stored and takes effect after the module is restarted.";
            remoteConfigInfo = "The configuration was sent to the remote module.";

            // Codes not defined by any module read "Unknown"; 0xFF is the 7017R entry that keeps
            // the per-channel codes.
            gsRangeCode = new string[] {
                "-15 mV ~ +15 mV", "-50 mV ~ +50 mV", "-100 mV ~ +100 mV", "-500 mV ~ +500 mV", // 0x00
                "-1 V ~ +1 V", "-2.5 V ~ +2.5 V", "-20 mA ~ +20 mA", "+4 mA ~ +20 mA", // 0x04
                "-10 V ~ +10 V", "-5 V ~ +5 V", "-1 V ~ +1 V", "-500 mV ~ +500 mV", // 0x08
                "-150 mV ~ +150 mV", "-20 mA ~ +20 mA", "J TC -210 ~ +760 °C", "K TC -270 ~ +1372 °C", // 0x0C
                "T TC -270 ~ +400 °C", "E TC -270 ~ +1000 °C", "R TC 0 ~ +1768 °C", "S TC 0 ~ +1768 °C", // 0x10
                "B TC 0 ~ +1820 °C", "N TC -270 ~ +1300 °C", "C TC 0 ~ +2320 °C", "L TC -200 ~ +800 °C", // 0x14
                "M TC -200 ~ +100 °C", "L(DIN43710) TC -200 ~ +900 °C", "0 mA ~ +20 mA", "-150 V ~ +150 V", // 0x18
                "-50 V ~ +50 V", u, u, u, // 0x1C
                "Pt100(0.00385) -100 ~ +100 °C", "Pt100(0.00385) 0 ~ +100 °C", "Pt100(0.00385) 0 ~ +200 °C", "Pt100(0.00385) 0 ~ +600 °C", // 0x20
                "Pt100(0.003916) -100 ~ +100 °C", "Pt100(0.003916) 0 ~ +100 °C", "Pt100(0.003916) 0 ~ +200 °C", "Pt100(0.003916) 0 ~ +600 °C", // 0x24
                "Ni120 -80 ~ +100 °C", "Ni120 0 ~ +100 °C", "Pt1000(0.00385) -200 ~ +600 °C", "Cu100(0.00421) -20 ~ +150 °C", // 0x28
                "Cu100(0.00427) 0 ~ +200 °C", "Cu1000(0.00421) -20 ~ +150 °C", "Pt100(0.00385) -200 ~ +200 °C", "Pt100(0.003916) -200 ~ +200 °C", // 0x2C
                "0 mA ~ +20 mA", "+4 mA ~ +20 mA", "0 V ~ +10 V", "-10 V ~ +10 V", // 0x30
                "0 V ~ +5 V", "-5 V ~ +5 V", u, u, // 0x34
                u, u, u, u, // 0x38
                u, u, u, u, // 0x3C
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0x40
                "Counter", "Frequency", u, u, // 0x50
                u, u, u, u, // 0x54
                u, u, u, u, // 0x58
                u, u, u, u, // 0x5C
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0x60
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0x70
                "Pt100(0.00385) -200 ~ +600 °C", "Pt100(0.003916) -200 ~ +600 °C", "Cu50(0.00428) -50 ~ +150 °C", "Ni100 -60 ~ +180 °C", // 0x80
                u, u, u, u, // 0x84
                u, u, u, u, // 0x88
                u, u, u, u, // 0x8C
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0x90
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0xA0
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0xB0
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0xC0
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0xD0
                u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, u, // 0xE0
                u, u, u, u, // 0xF0
                u, u, u, u, // 0xF4
                u, u, u, u, // 0xF8
                u, u, u, "Per-Channel Type Codes" // 0xFC
            };

            gTypeMax = new float[] {
                15f, 50f, 100f, 500f, 1f, 2.5f, 20f, 20f, 10f, 5f, 1f, 500f, 150f, 20f, 760f, 1372f, // 0x00
                400f, 1000f, 1768f, 1768f, 1820f, 1300f, 2320f, 800f, 100f, 900f, 20f, 150f, 50f, 0f, 0f, 0f, // 0x10
                100f, 100f, 200f, 600f, 100f, 100f, 200f, 600f, 100f, 100f, 600f, 150f, 200f, 150f, 200f, 200f, // 0x20
                20f, 20f, 10f, 10f, 5f, 5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x30
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x40
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x50
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x60
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x70
                600f, 600f, 150f, 180f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x80
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x90
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xA0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xB0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xC0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xD0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xE0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f // 0xF0
            };
            gTypeMin = new float[] {
                -15f, -50f, -100f, -500f, -1f, -2.5f, -20f, 4f, -10f, -5f, -1f, -500f, -150f, -20f, -210f, -270f, // 0x00
                -270f, -270f, 0f, 0f, 0f, -270f, 0f, -200f, -200f, -200f, 0f, -150f, -50f, 0f, 0f, 0f, // 0x10
                -100f, 0f, 0f, 0f, -100f, 0f, 0f, 0f, -80f, 0f, -200f, -20f, 0f, -20f, -200f, -200f, // 0x20
                0f, 4f, 0f, -10f, 0f, -5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x30
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x40
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x50
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x60
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x70
                -200f, -200f, -50f, -60f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x80
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0x90
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xA0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xB0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xC0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xD0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, // 0xE0
                0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f // 0xF0
            };

            // Largest power of ten that keeps the full scale within a signed 16-bit register
            // (|limit| x factor <= 32767), e.g. 10 V -> 1000, 15 mV -> 1000, 1372 degC -> 10.
            // Codes without a range use 1, so the division in aiAlarmCtrl stays finite.
            gMEnginSize = new float[] {
                1000f, 100f, 100f, 10f, 10000f, 10000f, 1000f, 1000f, 1000f, 1000f, 10000f, 10f, 100f, 1000f, 10f, 10f, // 0x00
                10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 100f, 10f, 1000f, 100f, 100f, 1f, 1f, 1f, // 0x10
                100f, 100f, 100f, 10f, 100f, 100f, 100f, 10f, 100f, 100f, 10f, 100f, 100f, 100f, 100f, 100f, // 0x20
                1000f, 1000f, 1000f, 1000f, 1000f, 1000f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x30
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x40
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x50
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x60
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x70
                10f, 10f, 100f, 100f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x80
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0x90
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0xA0
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0xB0
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0xC0
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0xD0
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, // 0xE0
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f // 0xF0
            };
        }
    }
}
