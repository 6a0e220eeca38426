using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;

namespace LANNOTRA
{
    public class Logger : IPlugin
    {
        #region IPlugin Members

        

        public void Execute(CIO io, Boolean ifOffline)
        {
            try
            {
                frm_Logger frm = new frm_Logger();
                // ShowDialog blocks until the logging window closes, so Dispose runs only after
                // the user is done with it.
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure opening the window is reported as an event keyed by the module ID
                // (none for the tool's null io) rather than thrown back to the caller.
                EventCenter.Raise((io == null ? string.Empty : io.module.ID) + "Load Form Failed", ex.Message);
            }
        }
        #endregion
    }

    public struct FilePattern
    {
        public short saveMode;
        public short saveInterval;
        public bool ifDefaultName;
        public string fileName;
        /// <summary>
        /// Open writer for the log file; the struct holds the reference, so copies share the same
        /// writer.
        /// </summary>
        public System.IO.StreamWriter useLog;
        public string fileStamp;
    }
    public struct LogPattern
    {
        public CIO io; //the channel this pattern runs on
        /// <summary>
        /// Ticks of the previous send, checked against the send interval.
        /// </summary>
        public Int64 preTicks; //to check send interval.
        public Int64 nextCmdTicks; //used in send delay
        
        public string comparedStr; // str for compare,
        public short compareMode; //compare before / compare after save
        public CmdDebug cmdPtn;//interactive debug format

        public uint sendLoopCnt;

        // error counter
        public short errType;
        public uint timeoutCnt;
        public uint errorCnt;

        public bool finished;
    }
}
