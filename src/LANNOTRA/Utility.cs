using System;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
    public static class Utility
    {
        public static string GetVersion()
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            return (assemName.Version.ToString());
        }      
        
        /// <summary>
        /// A failed platform probe falls back to Linux, which selects port 0 and zero-based slots
        /// everywhere. Document failures are only logged, so Var.Init always runs.
        /// </summary>
        public static void Init()
        {
            /******************** Initialize the Platform Information **********************/
            try
            {
                OSPlatform = (short)Platform.GetPlatForm();
            }
            catch (Exception e)
            {
                OSPlatform = (int)PLATFORM.PLATFORM_LINUX;
            }

            /******************** Initialize the variable file **********************/
            try
            {
                Document.Init();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception at Document Init " + e.Message);
            }

            /******************** Initialize the variables used in communication **********************/
            Var.Init();
        }

        /// <summary>
        /// The type name is dllName.dllClass. Execute(null,false) runs the plug-in without an IO.
        /// Any failure, including a type not found or not implementing IPlugin, is reported and
        /// returns false.
        /// </summary>
        public static bool LoadDLL(string path, string dllName, string dllClass)
        {
            try
            {
                System.Reflection.Assembly assem = System.IO.File.Exists(path) ? System.Reflection.Assembly.LoadFrom(path) : System.Reflection.Assembly.GetExecutingAssembly();
                IPlugin plugTest = (IPlugin)assem.CreateInstance(dllName + "." + dllClass);
                plugTest.Execute(null, false);
                return true;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message,"Load DLL " + dllName + " from " + path);
                return false;
            }

        }

        /// <summary>
        /// On failure the IO's port is closed so a half-loaded module does not keep it open.
        /// </summary>
        public static bool LoadIO(string path, CIO io, bool ifOffline)
        {
            try
            {
                System.Reflection.Assembly assem = System.IO.File.Exists(path) ? System.Reflection.Assembly.LoadFrom(path) : System.Reflection.Assembly.GetExecutingAssembly();
                IPlugin plugTest = (IPlugin)assem.CreateInstance(io.module.moduleNameSpace + "." + io.module.moduleClass);
                plugTest.Execute(io, ifOffline);
                return true;
            }
            catch (Exception e)
            {
                IOAPI.uart_Close(io.usePort);
                EventCenter.Raise(path + "\n  " + e.Message, "Load IO " + io.module.ID + " from " + path);
                return false;
            }

        }

        #region "Plug-and-Play"
        public static uint FloatToHex(float fVal)
        {
            return Platform.FloatToHex(fVal);

        }

        /// <summary>
        /// The port argument is overwritten by platform: 0 on Linux and 1 on Win32/Win64. Otherwise
        /// the caller's value is used.
        /// </summary>
        public static bool OpenBackPlaneCom(ref short port)
        {
            short ret = (short)IOSTATUS.IO_OK;


            if (OSPlatform == (int)PLATFORM.PLATFORM_LINUX)
                port = 0;//WIN9, WinCE, Linux
            else if (OSPlatform == (int)PLATFORM.PLATFORM_WIN32 || OSPlatform == (int)PLATFORM.PLATFORM_WIN64)
                port = 1;

            if (IOAPI.uart_Open(port) == (ushort)IOSTATUS.IO_OK)
            {
                return true;
            }

            EventCenter.Raise("Can not open Backplane Comport " + port.ToString(),
                              "Exception at OpenBackPlaneCom");
            return false;
        }

        /// <summary>
        /// Returns the module name at a slot, or an empty string when the query fails or the name
        /// is under 4 characters. The backplane port must already be open.
        /// </summary>
        public static string SearchBackPlane(short slot, ref CIO io)
        {
            ResetSearchTrace();

            short ret;

            Platform.ChangeToSlot((byte)slot);
            ret = Protocol.GetModuleName((int)slot, ref io);

            if (ret == (short)IOSTATUS.IO_OK)
            {
                string name = io.module.ID;
                if ((name != string.Empty) && (name.Length >= 4))
                {
                    return name;
                }

            }
            return string.Empty;


        }

        public static void CloseBackPlaneCom()
        {
            short port = 0;

            if (OSPlatform == (int)PLATFORM.PLATFORM_LINUX)
                port = 0;//WIN9, WinCE, Linux
            else if (OSPlatform == (int)PLATFORM.PLATFORM_WIN32 || OSPlatform == (int)PLATFORM.PLATFORM_WIN64)
                port = 1;

            IOAPI.uart_Close(port);

        }
        #endregion

        #region "Searching"
        /// <summary>
        /// Enumerates backplane slots and adds each module found. Linux uses port 0 and slots 0 to
        /// count-1, while Win32/Win64 use port 1 and slots 1 to count. On other platforms the range
        /// 0 to 7 on port 0 is kept.
        /// </summary>
        public static void SearchBackPlane()
        {
            short errCode;
            short port;
            byte slotStart;
            byte slotEnd;

            port = 0;
            slotStart = 0;
            slotEnd = 8;
            ResetSearchTrace();

            if (OSPlatform == (int)PLATFORM.PLATFORM_LINUX)   // Linux
            {
                port = 0;  //WIN9, WinCE, Linux
                slotStart = 0;
                slotEnd = (byte)Platform.GetSlotCount();
            }
            else if (OSPlatform == (int)PLATFORM.PLATFORM_WIN32 || OSPlatform == (int)PLATFORM.PLATFORM_WIN64)
            {
                port = 1;
                slotStart = 1;
                slotEnd = (byte)((int)Platform.GetSlotCount() + 1);
            }

            if (IOAPI.uart_Open(port) == (ushort)IOSTATUS.IO_OK)
            {
                ClearIO(0, port);
                for (byte index = slotStart; index < slotEnd; index++)
                {
                    string str = Platform.ChangeToSlot(index);

                    CIO cio = new CIO();
                    cio.module.ID = "";
                    cio.usePort = port;

                    // A slot switch that returns a name identifies the module directly. Otherwise
                    // the slot is queried by protocol.
                    if (str != string.Empty)
                    {
                        cio.module.ID = str.ToString();
                        cio.slotLocate = index;
                        Document.LoadModuleINI(cio.module.ID, ref cio);
                        AddIOToSearchPort(cio);
                    }
                    else
                    {
                        errCode = Protocol.GetModuleName((int)index, ref cio);
                        if (errCode == (short)IOSTATUS.IO_OK)
                        {
                            string name = cio.module.ID;
                            cio.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;
                            // Names shorter than 4 characters are treated as no module.
                            if ((name != string.Empty) && (name.Length >= 4))
                            {
                                cio.slotLocate = index;
                                Document.LoadModuleINI(name, ref cio);
                                AddIOToSearchPort(cio);
                            }
                        }
                    }

                } // for (index = slotstart; index < slotend; index++)
		IOAPI.uart_Close(port);

            } // if(~ok)


        }

        /// <summary>
        /// Clearing SearchRun makes the running SearchComport loops exit at their next check.
        /// </summary>
        public static void StopSearch()
        {
            IOAPI.uart_Close(ServicePort);
            SearchRun = false;
        }

        /// <summary>
        /// The port argument is ignored, and the last port given to OpenCom is closed.
        /// </summary>
        public static void CloseCom(int port)
        {
            SearchRun = false;
            IOAPI.uart_Close(ServicePort);
        }

        /// <summary>
        /// Records the port as ServicePort even on failure, so StopSearch and CloseCom close it.
        /// The 100 ms pause after a successful open lets the line settle before the first query.
        /// </summary>
        public static bool OpenCom(int port)
        {
            ServicePort = (short)port;
            try
            {
                if (IOAPI.uart_Open(ServicePort) == (ushort)IOSTATUS.IO_OK)
                {
                    PortOpen = true;
                    System.Threading.Thread.Sleep(100);									
                    return true;
                }

                PortOpen = false;
                return false;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Can not open Backplane Comport " + port.ToString());
                return false;
            }
        }

        /// <summary>
        /// The baud a module talks in INIT*: 9600 for the 7K and tM models (IDs starting with "7"
        /// or "t"), 115200 for the others.
        /// </summary>
        public static int InitBaudrate(string id)
        {
            return (id.Substring(0, 1) == "7") || (id.Substring(0, 1).ToLower() == "t") ? (int)BAUD.B_9600 : (int)BAUD.B_115200;
        }

        /// <summary>
        /// Opens the port at the IO's baud, queries the module at address 0, and reports whether
        /// the INIT* pin state allows configuration. netAddress is always restored and the port
        /// always closed before returning. errCode is -3 when the open throws and -1 when INIT* is
        /// in its normal state.
        /// </summary>
        public static bool SearchINITIO(CIO tempIO, ref string resultID, ref int errCode)
        {
            short port = tempIO.usePort  ;
            short ret = (short)IOSTATUS.IO_OK;
            errCode = 0;
            short saveNA = tempIO.netAddress;

            try
            {
                // Only 9600 and 115200 open the port. For any other baud the port is left as it
                // was.
                if (tempIO.useBaudrate == (int)BAUD.B_9600)
                    IOAPI.uart_Open(tempIO.usePort, 9600, 8, 0, 1);
                else if (tempIO.useBaudrate == (int)BAUD.B_115200)
                    IOAPI.uart_Open(tempIO.usePort, 115200, 8, 0, 1);
            }
            catch (Exception e)
            {
                errCode = -3;
                tempIO.netAddress = saveNA;
                EventCenter.Raise(e.Message, "Open Comport " + tempIO.usePort.ToString() + " failed");
                return false;
            }

            // Address 0 is queried because a module with INIT* active answers there regardless of
            // its configured address.
            tempIO.netAddress = 0;
            tempIO.isOffline = false;
            CmdDebug cmd = new CmdDebug("GetINITPin");
            bool INITState = false;
            string ID = string.Empty;
            string Firm = string.Empty;


            ret = Protocol.GetModuleName(tempIO, ref resultID);
            if (ret == (short)IOSTATUS.IO_OK)
            {

                Protocol.GetFirmware(tempIO, ref Firm);
                tempIO.module.Firmware = Firm;


                byte minP = 0;
                byte maxP = 0;
                cmd = new CmdDebug("GetModuleProtocol");
                Protocol.GetModuleProtocol(tempIO, ref cmd, ref minP, ref maxP);
                tempIO.supportedProtocol = maxP;
                tempIO.useProtocol = (byte)PROTOCOL.DCON;
                bool support82nd;

                // A module reporting no protocol support, other than 87041/87042, is assumed to
                // have the 2nd-generation INIT* command. An 87040 with only digital channels is
                // the exception and does not have it.
                if (maxP <= 0 && !(tempIO.module.ID == "87041") && !(tempIO.module.ID == "87042"))
                {
                    if (tempIO.module.ID == "87040" && (tempIO.module.diCh > 0 || tempIO.module.doCh > 0))
                    {
                        if (tempIO.module.aiCh == 0 && tempIO.module.aoCh == 0
                            && tempIO.module.cfCh == 0 && tempIO.module.pwmCh == 0)
                            support82nd = false;
                        else
                            support82nd = true;
                    }
                    else
                        support82nd = true;
                }
                else
                    support82nd = false;

                // Modules without the INIT* query are treated as configurable because they
                // answered at address 0.
                if (support82nd == false)
                    INITState = true;
                else
                {
                    cmd = new CmdDebug("GetINITPin");
                    ret = Protocol.GetINIPin(tempIO, ref cmd, ref INITState);
                    if (ret == (short)IOSTATUS.IO_OK)
                    {
                        if (INITState == false)  //normal state
                        {
                            errCode = -1;
                            tempIO.isOffline = true;
                            IOAPI.uart_Close(tempIO.usePort);
                            tempIO.netAddress = saveNA;
                            return INITState;
                        }
                    }
                    else
                    {
                        tempIO.netAddress = saveNA;
                        tempIO.isOffline = true;
                        IOAPI.uart_Close(tempIO.usePort);
                        // If the pin cannot be read, a module whose maximum protocol is RTU still
                        // counts as found.
                        if (maxP == (byte)PROTOCOL.RTU)
                            return true;
                        else
                            return false;
                    }
                }

            }
            else
            {
                // When no module answers at address 0, the result stays false and the user is told
                // to check INIT*.
                EventCenter.Raise(Var.possibleInitConfigInfo, "Module Not Found, Check INIT* State");
            }

            tempIO.netAddress = saveNA;
            tempIO.isOffline = true;
            IOAPI.uart_Close(tempIO.usePort);


            return INITState;
        }


        /// <summary>
        /// Clears the 256-address trace before each search, so duplicates are suppressed only
        /// within one run. The arrays of 11 baud and 4 protocol entries bound the indices that
        /// VerifySearch accepts.
        /// </summary>
        private static void ResetSearchTrace() 
        {   //reset  io_search content
            for(int i=0; i<256; i++)
            {
                checkSearch[i].baud = new short[11];
                checkSearch[i].protocol = new short[4];
                checkSearch[i].n81 = false;
                checkSearch[i].e81 = false;
                checkSearch[i].o81 = false;
                checkSearch[i].n82 = false;
                checkSearch[i].checkEnable = false;
                checkSearch[i].checksmDisable = false;
            }
        }

        /// <summary>
        /// Scans every address from start to end at each selected baud. For each selected protocol
        /// it tries one framing only: the first of N81, N82, even, odd that is enabled. PortOpen
        /// must already be set by OpenCom.
        /// </summary>
        public static void SearchComport()
        {
            SearchRun = true;
            short port = sOption.portNumber;
            short ret = (short)IOSTATUS.IO_OK;
            string resultID = string.Empty;
            string firm = string.Empty;

            ResetSearchTrace();

            if (PortOpen)
            {
                ClearIO(0, port);
                // A reversed range is fixed by starting at 0 rather than by swapping the bounds.
                if (sOption.startAddress > sOption.endAddress)
                    sOption.startAddress = 0;
                for (short na = sOption.startAddress; na <= sOption.endAddress; na++)
                {

                    if (SearchRun == false)
                        break;
                    for (short i = 0; i < sOption.baudrate.Count; i++)
                    {
                    

                        if (SearchRun == false)
                            break;

                        // sOption.baudrate holds indices into Var.BaudRateSelection. The index,
                        // not the rate, is stored as useBaudrate and used by the trace.
                        int bi = (int)sOption.baudrate[i];
                        int b = Var.BaudRateSelection[bi];


                        // Only the speed changes per pass. Framing changes per candidate through
                        // uart_ChangeFormat.
                        IOAPI.uart_ChangeBaudrate(port, b);

                        CIO searchedIO;

                        if (sOption.useDCON)
                        {

                            ///////////////NoCheckSum/////////////////
                            if (sOption.noChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    // break leaves only the baud loop, but the address loop checks
                                    // SearchRun at its top and stops too.
                                    if (SearchRun == false)
                                        break;
                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    // Protocol 0 is used for the no-checksum DCON pass, and the
                                    // checksum variant below sets PROTOCOL.DCON explicitly.
                                    searchedIO.useProtocol = 0;

                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.NONE;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    // DCON candidates go through GetIOName so that hubs are
                                    // expanded and duplicates skipped. A false result ends the
                                    // search at once with return, leaving SearchRun false.
                                    SearchRun = GetIOName(searchedIO);

                                    if (SearchRun == false)
                                        return;
                                }
                                else if (sOption.useN82)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = 0;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;

                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.NONE;
                                    searchedIO.useStopBit = (int)STOPBIT._2;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                                else if (sOption.useEven)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = 0;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;

                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.EVEN;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;
                                }
                                else if (sOption.useOdd)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();
                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = 0;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;

                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.ODD;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                            }

                            ///////////////NeedCheckSum/////////////////
                            if (sOption.needChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = (byte)PROTOCOL.DCON;

                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.NONE;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_ENABLE;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                                else if (sOption.useN82)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = (byte)PROTOCOL.DCON;
                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.NONE;
                                    searchedIO.useStopBit = (int)STOPBIT._2;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_ENABLE;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                                else if (sOption.useEven)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = (byte)PROTOCOL.DCON;

                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.EVEN;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_ENABLE;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                                else if (sOption.useOdd)
                                {
                                    if (SearchRun == false)
                                        break;

                                    searchedIO = new CIO();

                                    searchedIO.slotLocate = -1;
                                    searchedIO.usePort = port;
                                    searchedIO.netAddress = na;
                                    searchedIO.useTimeout = sOption.useTimeout;
                                    searchedIO.useProtocol = (byte)PROTOCOL.DCON;
                                    searchedIO.useBaudrate = (int)bi;
                                    searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                    searchedIO.useParity = (int)PARITY.ODD;
                                    searchedIO.useStopBit = (int)STOPBIT._1;
                                    searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_ENABLE;
                                    SearchRun = GetIOName(searchedIO);
                                    if (SearchRun == false)
                                        return;

                                }
                            }
                        }

                        if (sOption.useRTU)
                        {
                            if (sOption.useN81)
                            {                                
                                if(SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (byte)PROTOCOL.RTU;
                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.NONE;
                                searchedIO.useStopBit = (int)STOPBIT._1;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                // RTU and ASCII candidates are queried directly, without
                                // VerifySearch or hub expansion, so they can be added again if
                                // already found.
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length >= 3)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (byte)PROTOCOL.RTU;


                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.NONE;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useStopBit = (int)STOPBIT._2;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (byte)PROTOCOL.RTU;

                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useParity = (int)PARITY.EVEN;
                                searchedIO.useStopBit = (int)STOPBIT._1;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (byte)PROTOCOL.RTU;

                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useParity = (int)PARITY.ODD;
                                searchedIO.useStopBit = (int)STOPBIT._1;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                        }

                        if (sOption.useASCII)
                        {
                            if (sOption.useN81)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();
                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (int)PROTOCOL.ASCII;

                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.NONE;
                                searchedIO.useStopBit = (int)STOPBIT._1;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);
                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (int)PROTOCOL.ASCII;

                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.NONE;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useStopBit = (int)STOPBIT._2;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (int)PROTOCOL.ASCII;


                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.EVEN;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useStopBit = (int)STOPBIT._1;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                if (SearchRun == false)
                                    break;
                                searchedIO = new CIO();

                                searchedIO.slotLocate = -1;
                                searchedIO.usePort = port;
                                searchedIO.netAddress = na;
                                searchedIO.useTimeout = sOption.useTimeout;
                                searchedIO.useProtocol = (int)PROTOCOL.ASCII;


                                searchedIO.useBaudrate = (int)bi;
                                searchedIO.useDataBit = (int)DATALEN.LEN_8;
                                searchedIO.useParity = (int)PARITY.ODD;
                                searchedIO.useChecksum = (byte)CHECKSUM.CHECKSUM_DISABLE;
                                searchedIO.useStopBit = (int)STOPBIT._1;

                                IOAPI.uart_ChangeFormat(searchedIO.usePort, (byte)searchedIO.useDataBit,
                                (byte)searchedIO.useParity, (byte)searchedIO.useStopBit);
                                ret = Protocol.GetModuleName(searchedIO, ref resultID);

                                if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
                                {
                                    searchedIO.module.ID = resultID;
                                    AddIOToSearchPort(searchedIO);
                                }
                            }

                        }

                    } // loop by baudrate
                } // loop by NA
            }

            SearchRun = false;
        }
        /// <summary>
        /// Returns true when this address was already confirmed for the same baud, protocol,
        /// checksum and frame, so GetIOName skips a duplicate query. It checks only the slot of
        /// netAddress, which must be between 0 and 255, and useBaudrate must be below 11.
        /// </summary>
        private static bool VerifySearch(CIO io)
        {
            short na = io.netAddress;
            short protocol = io.useProtocol;
            short baud = (short)io.useBaudrate;
            short chk = io.useChecksum;
            short frame = 0;

            if (io.useParity == (int)PARITY.NONE && io.useStopBit == (int)STOPBIT._1)
                frame = (short)FRAME.N81;
            else if (io.useParity == (int)PARITY.NONE && io.useStopBit == (int)STOPBIT._2)
                frame = (short)FRAME.N82;
            else if (io.useParity == (int)PARITY.ODD)
                frame = (short)FRAME.O81;
            else if (io.useParity == (int)PARITY.EVEN)
                frame = (short)FRAME.E81;

            // Every one of baud, protocol, checksum and frame must already be marked for the
            // combination to count as seen. The marks are set separately, so one module found in
            // two settings can mark a third combination as seen.
            if (checkSearch[na].baud[baud] == 0)
            {
                return false;
            }
            else if (checkSearch[na].protocol[protocol] == 0)
            {
                return false;
            }
            else if (chk == 0 && !checkSearch[na].checksmDisable)
            {
                return false;
            }
            else if (chk == 1 && !checkSearch[na].checkEnable)
            {
                return false;
            }
            else if (frame == 0 && !checkSearch[na].n81)
            {
                return false;
            }
            else if (frame == 1 && !checkSearch[na].o81)
            {
                return false;
            }
            else if (frame == 2 && !checkSearch[na].e81)
            {
                return false;
            }
            else if (frame == 3 && !checkSearch[na].n82)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Records the settings under which a module answered at this address. Called first in
        /// AddIOToSearchPort, so every added module blocks a re-query in VerifySearch.
        /// </summary>
        private static void ConfirmSearch(CIO io)
        {
            short na = io.netAddress;
            short protocol = io.useProtocol;
            short baud = (short)io.useBaudrate;
            short chk = io.useChecksum;
            short frame = 0;

            if (io.useParity == (int)PARITY.NONE && io.useStopBit == (int)STOPBIT._1)
                frame = (short)FRAME.N81;
            else if (io.useParity == (int)PARITY.NONE && io.useStopBit == (int)STOPBIT._2)
                frame = (short)FRAME.N82;
            else if (io.useParity == (int)PARITY.ODD)
                frame = (short)FRAME.O81;
            else if (io.useParity == (int)PARITY.EVEN)
                frame = (short)FRAME.E81;

            if (checkSearch[na].baud[baud] == 0)
            {
                checkSearch[na].baud[baud] = 1;
            }
            if (checkSearch[na].protocol[protocol] == 0)
            {
                checkSearch[na].protocol[protocol] = 1;
            }
            if (chk == 0 && !checkSearch[na].checksmDisable)
            {
                checkSearch[na].checksmDisable = true;
            }
            if (chk == 1 && !checkSearch[na].checkEnable)
            {
                checkSearch[na].checkEnable = true;
            }
            if (frame == 0 && !checkSearch[na].n81)
            {
                checkSearch[na].n81 = true;
            }
            if (frame == 1 && !checkSearch[na].o81)
            {
                checkSearch[na].o81 = true;
            }
            if (frame == 2 && !checkSearch[na].e81)
            {
                checkSearch[na].e81 = true;
            }
            if (frame == 3 && !checkSearch[na].n82)
            {
                checkSearch[na].n82 = true;
            }

        }


        /// <summary>
        /// Queries one address with the given framing and adds any found module, expanding the
        /// slots behind RU/ET/USB and 8K hubs. The return value becomes SearchRun, so false stops
        /// the caller's scan; a Stop during the query (SearchRun cleared) is kept.
        /// </summary>
        private static bool GetIOName(CIO io)
        {
            bool result = true;
            bool found = false;
            short ret = (short)IOSTATUS.IO_ERROR;
            string resultID = string.Empty;



            // An address already confirmed with these settings is not queried again, which keeps
            // the search going (true).
            found = VerifySearch(io);
            if (found)
                return result;


            // The framing must be switched before the query because the port was opened with the
            // default format.
            IOAPI.uart_ChangeFormat(io.usePort, (byte)io.useDataBit,
                (byte)io.useParity, (byte)io.useStopBit);
            ret = Protocol.GetModuleName(io, ref resultID);
            if (ret == (short)IOSTATUS.IO_OK && resultID.Length > 2)
            {
                io.module.ID = resultID;

                CmdDebug cmd;
                string firm = string.Empty;


		// The ID here is always longer than 2 characters, so the check against an empty string
		// always passes.
		if (resultID != string.Empty)
		{
            if (resultID == "RU-87P1" || resultID == "RU-87P2" || resultID == "RU-87P4" || resultID == "RU-87P8"
                  || resultID == "ET-87P4" || resultID == "ET-87P8" || resultID == "USB-87P1" || resultID == "USB-87P2"
                  || resultID == "USB-87P4" || resultID == "USB-87P8")
			{
					io.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;

					Protocol.GetFirmware(io, ref firm);
					io.module.Firmware = firm;

                    short slotStatus = -1;
                    // The last character of the hub name is the slot count: "RU-87P4" gives 4
                    // and "USB-87P8" gives 8.
                    short slotCount = System.Convert.ToInt16(resultID.Substring(resultID.Length - 1, 1));
                    io.module.slotStatus = new short[slotCount];
                    io.module.slotCount = (short)slotCount;
                    for (int i = 0; i < slotCount; i++)
                    {
                        cmd = new CmdDebug("GetHotSwapSlotStatus_" + i.ToString());
                        cmd.cmdType = 100;
                        ret = RU87Protocol.GetHotSwapSlotStatus(io, ref cmd, (short)i, ref slotStatus);

                        if (ret == (short)IOSTATUS.IO_OK)
                        {
                            io.module.slotStatus[i] = slotStatus;
                            // A status below 0x80 marks the hub as auto-configuring. The flag is
                            // overwritten on every slot, so the last slot read successfully
                            // decides it.
                            if (slotStatus < 0x80)
                                io.module.autoConfig = true;
                            else
                                io.module.autoConfig = false;
                        }
                    }

                    AddIOToSearchPort(io);
                    for (int i = 0; i < slotCount; i++)
                    {
                        string name = string.Empty;
                        // Only slot status 0 or 0x80 is probed for a module. Any other status, or
                        // a slot whose status read failed and so stayed 0, is skipped or probed as
                        // is.
                        if (io.module.slotStatus[i] == 0 || io.module.slotStatus[i] == 0x80)
                        {
                            CIO searchedIO = new CIO();
                            searchedIO.slotLocate = io.slotLocate;
                            searchedIO.usePort = io.usePort;
                            searchedIO.useTimeout = io.useTimeout;
                            searchedIO.useProtocol = io.useProtocol;
                            searchedIO.useBaudrate = io.useBaudrate;
                            searchedIO.useDataBit = io.useDataBit;
                            searchedIO.useParity = io.useParity;
                            searchedIO.useChecksum = io.useChecksum;
                            searchedIO.useStopBit = io.useStopBit;
                            searchedIO.module.autoConfig = io.module.slotStatus[i] < 0x80;

                            // Modules behind an RU/ET/USB hub answer at consecutive addresses
                            // after the hub. With the hub at 10, slot 0 is queried at 11 and slot
                            // 2 at 13.
                            searchedIO.netAddress = (short)(io.netAddress + i + 1);
                            searchedIO.module.ru87K = true;


                            // Hitting a slot address already recorded returns from the whole
                            // method, and later slots are not probed.
                            found = VerifySearch(searchedIO);
                            if (found)
                                return result;

                            cmd = new CmdDebug("Get Module Name" + i.ToString());
                            ret = Protocol.GetModuleName(searchedIO, ref name);
                            if (ret == (short)IOSTATUS.IO_OK && name.Length > 3)
                            {
                                searchedIO.module.ID = name;
                                AddIOToSearchPort(searchedIO);
                            }
                        }
                    }

                    // The return value feeds SearchRun. A false result ends the whole comport
                    // search after these hubs, while RU hubs let the scan go on.
                    if (resultID == "ET-87P4" || resultID == "ET-87P8"
                    || resultID == "USB-87P1" || resultID == "USB-87P2"
                    || resultID == "USB-87P4" || resultID == "USB-87P8")
						result = false;
					else
						result = true;

				}
				else if (resultID == "8KE4" || resultID == "8KE8" || resultID == "8430" || resultID == "8830" 
                  || resultID == "8431" || resultID == "8831" || resultID == "8441" || resultID == "8841"
                  || resultID == "8410" || resultID == "8810" || resultID == "8411" || resultID == "8811"
                  || resultID == "iP-8411" || resultID == "iP-8811")
				{
					string Remote8K = string.Empty;
					short sub = 0;
					io.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;

					Protocol.GetFirmware(io, ref firm);
					io.module.Firmware = firm;


					// The digit after the model's leading 8 is the slot count: "8430" and "iP-8411"
					// give 4, "8830" gives 8; the 8KE units end in it: "8KE4" gives 4.
					short main = System.Convert.ToInt16(resultID.StartsWith("8KE") ? resultID.Substring(3, 1) : resultID.Substring(resultID.IndexOf('8') + 1, 1));
					io.module.slotStatus = new short[main];
					io.module.slotCount = (short)main;



					// A firmware string such as "A1.96" becomes 0xA196 = 41366. The comparisons
					// below gate which slot commands the hub understands.
					int firmware = ToFirmware(io.module.Firmware);

					AddIOToSearchPort(io);

					SlotIO slotIO = new SlotIO();
					cmd = new CmdDebug("GetSlotIO_0");
					ret = i8KProtocol.GetSlotIO(io, ref cmd, slotIO, 0);


					if (ret == (short)IOSTATUS.IO_OK)
					{
						// Hubs with more than four slots need a second GetSlotIO page to cover
						// slots 4 to 7.
						if (io.module.slotCount > 4)
						{
							cmd = new CmdDebug("GetSlotIO_1");

							i8KProtocol.GetSlotIO(io, ref cmd, slotIO, 1);
						}
						// Slot types are read only above 41366, so on older firmware slotIO.type
						// stays as SlotIO left it and every slot falls to the digital branch when
						// it is 0.
						if (firmware > 41366)
						{
							cmd = new CmdDebug("GetSlotType");
							i8KProtocol.GetSlotType(io, ref cmd, slotIO);
						}
						if (firmware > 41732)
						{
							cmd = new CmdDebug("GetSlotIO_3");
							i8KProtocol.GetSlotIO(io, ref cmd, slotIO, 2);
						}
						for (int i = 0; i < main; i++)
						{
							CIO searchedIO = new CIO();
							searchedIO.netAddress = io.netAddress;
							searchedIO.usePort = io.usePort;
							searchedIO.useProtocol = io.useProtocol;
							searchedIO.useTimeout = io.useTimeout;
							searchedIO.useChecksum = io.useChecksum;
							searchedIO.useDataBit = io.useDataBit;
							searchedIO.useParity = io.useParity;
							searchedIO.useStopBit = io.useStopBit;
							searchedIO.module.moduleType = (short)0;
							searchedIO.useBaudrate = io.useBaudrate;
							searchedIO.slotLocate = (short)i;

							searchedIO.module.remote8K = true;


							// 0x00 and 0xFF in the id table mean an empty slot, so no module is
							// added for it.
							if (slotIO.id[i] != 0x0 && slotIO.id[i] != 0xFF)
							{
								string name = string.Empty;

								if (firmware > 41735)
								{
									cmd = new CmdDebug("GetMCURealSlotID");
									ret = i8KProtocol.GetMCURealSlotID(searchedIO, ref cmd, ref Remote8K);
								}
								if (slotIO.type[i] == 0)
								{
									searchedIO.module.moduleType = (short)MODULE_TYPE.Type_8kd;


									if (slotIO.id[i] == 0x5F)
									{
										searchedIO.module.ID = "8015T";
									}
									else if (slotIO.id[i] == 0x82)
									{
										searchedIO.module.ID = "8082";
									}
									else if (slotIO.id[i] == 0x17)
									{
										if (firmware >= 41735)
										{
											if (Remote8K != "")
											{
												// Remote8K holds the name reported by the hub MCU.
												// The first three characters are dropped and "80" is
												// prefixed to form the ID.
												searchedIO.module.ID = "80" + Remote8K.Substring(3);
											}
											else
												searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");

										}
										else
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");

									}
									else if (slotIO.id[i] == 0x18)
									{
										if (firmware >= 41735)
										{
											if (Remote8K != "")
											{
												searchedIO.module.ID = Remote8K;
												searchedIO.module.ID = "80" + Remote8K.Substring(3);
											}
											else
												searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
										}
										else
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
									}
									else if (slotIO.id[i] == 0x19)
									{
										if (firmware >= 41735)
										{
											if (Remote8K != "")
											{
												searchedIO.module.ID = "80" + Remote8K.Substring(3);
											}
											else
												searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");

										}
										else
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
									}
									else if (slotIO.id[i] == 0x28)
									{
										if (firmware >= 42033)
										{
											if (Remote8K != "")
											{
												searchedIO.module.ID = "80" + Remote8K.Substring(3);
											}
											else
												searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
										}
										else
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
									}
									else
									{
										searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
									}

									searchedIO.module.moduleType = (short)MODULE_TYPE.Type_8kd;
									AddIOToSearchPort(searchedIO);

								}
								else // module type = A/D  
								{
									searchedIO.module.moduleType = (short)MODULE_TYPE.Type_8kp;

									if (slotIO.id[i] == 0x7F)
									{
										// cmd here is the last CmdDebug created above, reused for
										// the jumper query.
										i8KProtocol.Get_8017H_Jump(searchedIO, ref cmd, ref sub);
										if (sub == 1)
											searchedIO.module.ID = "8017HS";
										else
											searchedIO.module.ID = "8017H/HS";
									}
									else if (slotIO.id[i] == 0x80)
									{
										if (firmware >= 42016)
										{
											if (Remote8K != "")
												searchedIO.module.ID = Remote8K;
										}
										else
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
									}
									else
									{
										// Ids above 0x64 are printed with three hex digits, so
										// 0x87 gives "8087", while lower ids use two digits: 0x17
										// gives "8017".
										if (slotIO.id[i] > 0x64)
										{
											searchedIO.module.moduleType = (short)0;
											searchedIO.module.ID = "8" + slotIO.id[i].ToString("X3");
										}
										else
										{
											searchedIO.module.moduleType = (short)MODULE_TYPE.Type_8kp;
											searchedIO.module.ID = "80" + slotIO.id[i].ToString("X2");
										}
									}

									AddIOToSearchPort(searchedIO);
								}
							}
						}
					}
					// These 8410/8810/8411/8811 hubs let the search continue. The 8KE and 84x/88x
					// data-acquisition hubs return false and stop it.
					if (resultID == "8410" || resultID == "8810" || resultID == "8411" || resultID == "8811"
	                  || resultID == "iP-8411" || resultID == "iP-8811")
						result = true;
					else
						result = false;
				}
				else
				{
                    io.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;

                    Protocol.GetFirmware(io, ref firm);
                    io.module.Firmware = firm;

                    // A plain module reached over the serial port has no backplane slot, so -1
                    // also keeps OffLineIO from being called for it.
                    io.slotLocate = -1;
                    AddIOToSearchPort(io);
                    result = true;
				}
		}
            }

            return result && SearchRun;
        }

        private static void ClearIO(short interfaceType, short portIndex)
        {
            ClientInterface client = IOAPI.GetClient(interfaceType, portIndex);
            if (client != null)
                client.Clear();
        }
        /// <summary>
        /// Every discovery path funnels through here. It marks the search trace, refreshes firmware
        /// and INI hardware data, works out the supported protocol, and registers the IO with its
        /// client and the event center.
        /// </summary>
        private static void AddIOToSearchPort(CIO io)
        {
            string firm = string.Empty;
            byte minP = 0;
            byte maxP = 0;
            bool loadINI = false;
            short ret = (int)IOSTATUS.IO_OK;

            ConfirmSearch(io);

            if (Debug)
                io.ifDebug = 1;
            else
                io.ifDebug = 0;

            short ret1 = Protocol.GetFirmware(io, ref firm);
            if (ret1 == (short)IOSTATUS.IO_OK && firm.Length > 2)
                io.module.Firmware = firm;



            loadINI = Document.LoadModuleINI(io.module.ID, ref io); // read hardware info from document/module/ini
            // Substring(0,2) throws for IDs shorter than two characters. IDs not starting with 80
            // or 81 are forced to the default module type, overriding the INI.
            if (!(io.module.ID.Substring(0, 2) == "80" || io.module.ID.Substring(0, 2) == "81"))
            {
                io.module.moduleType = (short)MODULE_TYPE.Type_DEFAULT;
            }


            if (io.useProtocol == (short)PROTOCOL.DCON)
            {
                CmdDebug cmd = new CmdDebug("GetModuleProtocol");
                // The output arguments are passed as (maxP, minP), swapped relative to
                // SearchINITIO, so supportedProtocol takes whatever the call writes into the
                // second slot.
                ret = Protocol.GetModuleProtocol(io, ref cmd, ref maxP, ref minP);
                if (ret != (short)IOSTATUS.IO_OK)
                    io.supportedProtocol = (byte)PROTOCOL.DCON;
                else
                    io.supportedProtocol = minP;
            }
            else
            {
                byte port1stBaud = 0;
                byte port2ndBaud = 0;

                CmdDebug cmd = new CmdDebug("GetCommunicationPara");
                ret = Protocol.GetCommunicationPara(io, ref cmd, ref port1stBaud, ref port2ndBaud, ref maxP, ref minP);
                if (ret != (short)IOSTATUS.IO_OK)
                    io.supportedProtocol = (byte)PROTOCOL.DCON;
                else
                {
                    // A DCON answer on the Modbus path means the module also speaks RTU, since it
                    // was reached with a non-DCON protocol.
                    if (minP == (byte)PROTOCOL.DCON)
                        io.supportedProtocol = (byte)PROTOCOL.RTU;
                    else
                        io.supportedProtocol = minP;
                }
            }




            // avoid get slot while offline
            if (io.slotLocate >= 0 && !io.module.remote8K)
                OffLineIO.GetOffLineIO(io); //save INIT* pins


            // GetClient must return a client for this port, because a null result throws here.
            ClientInterface cif = IOAPI.GetClient(io);
            cif.Add(io);
            EventCenter.FindIO(io);

        }
        #endregion



        /// <summary>
        /// Cnt is the minimum digit count and 0 means no padding: Hex(10,2) gives "0A". A Cnt
        /// outside 0 to 8 returns an empty string, and negative data prints as a 32-bit
        /// two's-complement value.
        /// </summary>
        public static string Hex(int data, int Cnt)
        {
            string str = string.Empty;
			switch (Cnt)
            {
                case 0:
                    str = string.Format("{0:X}", data);
                break;
            case 1:
                str = string.Format("{0:X1}", data);
                break;
            case 2:
                str = string.Format("{0:X2}", data);
                break;
            case 3:
                str = string.Format("{0:X3}", data);
                break;
            case 4:
                str = string.Format("{0:X4}", data);
                break;
            case 5:
                str = string.Format("{0:X5}", data);
                break;
            case 6:
                str = string.Format("{0:X6}", data);
                break;
            case 7:
                str = string.Format("{0:X7}", data);
                break;
            case 8:
                str = string.Format("{0:X8}", data);
                break;
            }
            return str;
        }
        /// <summary>
        /// Classifies a command by its first character. An empty cmd throws
        /// ArgumentOutOfRangeException from Substring.
        /// </summary>
        public static bool IsDCON(string cmd)
        {
            string head = cmd.Substring(0, 1);
            if (head == "$" || head == "@" || head == "#" || head == "~" || head == "%")
                return true;
            else
                return false;
        }

        public static bool IsASCII(string cmd)
        {
            string head = cmd.Substring(0, 1);
            if (head == ":")
                return true;
            else
                return false;
        
        }
        /// <summary>
        /// Converts a firmware text to a comparable integer by reading its digits as hex. "A1.96"
        /// gives 0xA196 = 41366 and "A2.5" is padded to "A205" = 0xA205. Text without a dot is
        /// parsed whole, and non-hex text throws FormatException.
        /// </summary>
        public static int ToFirmware(string firm)
        {
            // A parallel 8K card in a slot has no firmware: 0, as an offline module's "0".
            if (firm == string.Empty)
                return 0;
            if (firm.IndexOf(".") < 0)
            {
                return Convert.ToInt32(firm, 16);
            }
            else
            {
                string str1 = firm.Substring(0, firm.IndexOf("."));
                string str2 = firm.Substring(firm.IndexOf(".") + 1);
                // The minor part is padded to two digits so that ".5" ranks below ".10" after
                // concatenation.
                if (str2.Length == 1)
                    str2 = "0" + str2;
                return Convert.ToInt32(str1 + str2, 16);
            }

        }

        /// <summary>
        /// Bit i of value goes to element i, least significant first. For example, 6 with bitCnt 3
        /// gives {0,1,1}. bitCnt above 32 repeats bits, because the shift count is masked to 5
        /// bits.
        /// </summary>
        public static byte[] ToBitArray(uint value, int bitCnt)
        {
            byte[] _result = new byte[bitCnt];
            for (int i = 0; i < bitCnt; i++)
                _result[i] = (byte)((value >> i) & 0x1);

            return _result;
        }
        /// <summary>
        /// This is the inverse of ToBitArray. Elements must be 0 or 1, because larger bytes are
        /// added after shifting and spill into higher bits.
        /// </summary>
        public static uint BitToLong(byte[] bitArr, int bitCnt)
        {
            uint val = 0;
            for (int i = 0; i < bitCnt; i++)
                val += (uint)(bitArr[i] << i);

            return val;
        }

        /// <summary>
        /// Reduces user text to an address of 0 to 255. Empty text or text with any non-digit gives
        /// "1", and values above 255 are clamped. Digit strings too long for Int32 throw
        /// OverflowException.
        /// </summary>
        public static string GetValidAddress(string str)
        {
            bool isOK = true;
            char c;
            string newString = str;

            for (int i = 0; i < newString.Length; i++)
            {
                c = newString[i];
                if (c < '0' || c > '9')
                    isOK = false;
            }

            if (!isOK || newString.Length == 0) return "1";

            if (Convert.ToInt32(str) > 255) return "255";
            return ((byte)(Convert.ToInt32(str) & 0xFF)).ToString(); 
        }
        static CIO searchedIO = new CIO();
        /// <summary>
        /// SearchTrace is indexed by network address, so 256 entries cover every byte address.
        /// </summary>
        static SearchTrace[] checkSearch = new SearchTrace[256];

        public static string UseLanguage = string.Empty;
        public static short OSPlatform=0;


        public static SearchComportOption sOption = new SearchComportOption();
        public static bool SearchRun = false;
        public static bool PortOpen = false;
        public static short ServicePort = 1;
        /// <summary>
        /// Static initialisers run in textual order, so assem must stay above assemN and the fields
        /// that use it.
        /// </summary>
        static System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
        static System.Reflection.AssemblyName assemN = assem.GetName();
        public static string assemName = assemN.Name;
        public static string assemVer = assemN.Version.ToString();
        public static bool Debug = false;
        public static bool RTS_TOGGLE = false;
        public static string Language = "English";

    }
}
