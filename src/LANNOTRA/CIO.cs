using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// A module window opened for one CIO; LoadDLL runs a tool with Execute(null, false).
    /// </summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }

    /// <summary>
    /// What is known of the module itself: filled by the search and by Document.LoadModuleINI.
    /// </summary>
    public class ModuleInfo
    {
        public string ID = string.Empty;
        public string Firmware = string.Empty;
        public string configFirmware = string.Empty;
        public string searchedIDResult = string.Empty;
        public short moduleType = (short)MODULE_TYPE.Type_DEFAULT;
        public string moduleNameSpace = string.Empty;
        public string moduleClass = string.Empty;
        public string moduleDLL = string.Empty;
        public short aiCh, aoCh, diCh, doCh, cfCh, pwmCh;
        public bool hasDIActive = false;
        public short defaultDIActive = 0;
        public bool autoConfig = false;
        public bool ru87K = false;
        public bool remote8K = false;
        public short[] slotStatus = new short[8];
        public short slotCount = 0;
    }

    /// <summary>
    /// One module and the link it is reached on. A class: callees change it and callers read it.
    /// </summary>
    public class CIO
    {
        public const int UART_PROTOCOL_DCON = 0;
        public const int UART_PROTOCOL_RTU = 1;
        public const int UART_PROTOCOL_BOTH = 3;
        public const int PARITY_NONE = 0;
        public const int PARITY_ODD = 1;
        public const int PARITY_EVEN = 2;
        public const int STOP_BIT_11 = 1;
        public const int STOP_BIT_2 = 2;

        public ModuleInfo module = new ModuleInfo();

        public short useProtocol = (short)PROTOCOL.DCON;
        public short supportedProtocol = (short)PROTOCOL.DCON;
        public short remoteProtocol = (short)PROTOCOL.DCON;
        public short slotLocate = -1;
        public short netAddress = 0;
        public short usePort = 1;
        public short useInterface = 0;
        public int useBaudrate = (int)BAUD.B_115200;
        public short useDataBit = (short)DATALEN.LEN_8;
        public short useParity = (short)PARITY.NONE;
        public short useStopBit = (short)STOPBIT._1;
        public short useChecksum = (short)CHECKSUM.CHECKSUM_DISABLE;
        public short useTimeout = 300;
        public short TT = 0;
        public short FF = 0;
        public short retry = 1;
        public short delayTime = 0;
        public short ifDebug = 0;
        public bool isRemote = false;
        public bool isOffline = false;
        public bool isINIT = false;
    }

    /// <summary>
    /// One command of a protocol call: its name, the text sent and the reply received.
    /// </summary>
    public class CmdDebug
    {
        public const short DATABASE_AND_EEPROM = 0;
        public const short ONLY_DATABASE = 1;

        public string cmdName = string.Empty;
        public string cmd = string.Empty;
        public string originalCmd = string.Empty;
        public string rec = string.Empty;
        public short cmdType = DATABASE_AND_EEPROM;

        public CmdDebug(string cmdName)
        {
            this.cmdName = cmdName;
        }
    }

    /// <summary>
    /// Which settings a search already found a module at (index = baud code / protocol code).
    /// </summary>
    public struct SearchTrace
    {
        public short[] baud;
        public short[] protocol;
        public bool n81, e81, o81, n82, checkEnable, checksmDisable;
    }

    /// <summary>
    /// The modules found on one port.
    /// </summary>
    public class ClientInterface : List<CIO>
    {
        public short interfaceType = 0;
        public short portIndex = 0;
    }

    public class MemoryReg
    {
    }

    public enum RegType { DI, DO, AI, AO }

    public class AutoConfigStruct
    {
    }

    /// <summary>
    /// The cards of a remote 8K unit: board ID (0x00/0xFF empty) and type (0 digital) per slot.
    /// </summary>
    public class SlotIO
    {
        public byte[] id = new byte[8];
        public byte[] type = new byte[8];
    }

    public static class CommMsg
    {
        public const int infoMessage = 0;
        public const int errorMessage = 1;
    }

    public enum CError { ERR_NO_ERROR = 0 }

    public enum IOSTATUS { IO_OK = 0, IO_ERROR = -1 }

    public enum PROTOCOL { DCON = 0, RTU = 1, ASCII = 3 }

    public enum STOPBIT { _1 = 1, _2 = 2 }

    public enum PARITY { NONE = 0, ODD = 1, EVEN = 2 }

    public enum DATALEN { LEN_7 = 7, LEN_8 = 8 }

    public enum CHECKSUM { CHECKSUM_DISABLE = 0, CHECKSUM_ENABLE = 1 }

    public enum MODULE_TYPE { Type_DEFAULT = -1, Type_8kp = 1, Type_8kd = 2 }

    public enum FRAME { N81 = 0, O81 = 1, E81 = 2, N82 = 3 }

    public enum PLATFORM { PLATFORM_PC = 0, PLATFORM_LINUX = 1, PLATFORM_WIN32 = 2, PLATFORM_WIN64 = 3 }

    public enum EventGrade { Status = 0, Err = 1, Warning = 2, WarningOffline = 3, Unkown = 4, Confirm = 5, ConfirmZT = 6 }

    public enum ErrorType { DataCorrect = 0, DataOverRange = 1, Timeout = 2 }

    public enum BAUD { B_1200 = 3, B_2400 = 4, B_4800 = 5, B_9600 = 6, B_19200 = 7, B_38400 = 8, B_57600 = 9, B_115200 = 10 }
}
