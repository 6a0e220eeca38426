/*****************************
 *  To handle slot error information
 * */
namespace LANNOTRA
{
    /// <summary>
    /// Slot status codes run 0 to 10, and the auto config library codes start at 128. The command
    /// result codes reuse 0 to 5, so a value only has meaning together with the family it was read
    /// from.
    /// </summary>
    public static class AutoConfig
    {
        /// <summary>
        /// Communication port of the backplane
        /// </summary>
        public static short BackPlaneComport = 0;
        
        /// <summary>
        /// Slot OK
        /// </summary>
        public static readonly short SLOTOK = 0;
        /// <summary>
        /// Slot Empty
        /// </summary>
        public static readonly short SLOTEMPTY = 1;
        /// <summary>
        /// Slot EIO Firmware
        /// </summary>
        public static readonly short SLOTFIRM = 2;
        /// <summary>
        /// Slot return error code
        /// </summary>
        public static readonly short SLOTCMDERR = 3;
        /// <summary>
        /// Slot return Command format error
        /// </summary>
        public static readonly short SLOTCMDFORMATERR = 4;
        /// <summary>
        /// Slot return Fail
        /// </summary>
        public static readonly short SLOTCMDFAIL = 5;
        /// <summary>
        /// Slot return no reply
        /// </summary>
        public static readonly short SLOTLOSTIO = 6;
        /// <summary>
        /// Slot ID error
        /// </summary>
        public static readonly short SLOTWRONGID = 7;
        /// <summary>
        /// Slot initialize fails
        /// </summary>
        public static readonly short SLOTINITFAIL = 8;
        /// <summary>
        /// Slot address error
        /// </summary>
        public static readonly short SLOTADDRESSERR = 9;
        /// <summary>
        /// Slot Size mismatch
        /// </summary>
        public static readonly short SLOTCMDCNTERR = 10;

        /// <summary>
        /// Slot was disabled in the auto config utility
        /// </summary>
        public static readonly short AUTODISABLE = 128;
        /// <summary>
        /// Fail to initil auto config library
        /// </summary>
        public static readonly short AUTOINITFAIL = 129;

        /// <summary>
        /// Command OK
        /// </summary>
        public static readonly short CMDOK = 0;
        /// <summary>
        /// Command Fail
        /// </summary>
        public static readonly short CMDFAILED = 1;
        /// <summary>
        /// Command return no reply
        /// </summary>
        public static readonly short CMDNORESPONSE = 2;
        /// <summary>
        /// Command not execute
        /// </summary>
        public static readonly short CMDNOEXECUTE = 3;
        /// <summary>
        /// Command not supported
        /// </summary>
        public static readonly short CMDNOTSUPPORT = 4;
        /// <summary>
        /// Command Checksum error
        /// </summary>
        public static readonly short CMDCHECKSUMERROR = 5;
    }

}
