/*
 * Caches per-slot configuration command lists for I/O modules, edits them, saves and loads them as
 * INI sections, and replays them over a serial port. AutoConfigTitle and AutoConfigCmd hold
 * parallel lists per slot (title k names command k), and slotID tags each slot with the module ID
 * its lists were loaded for; the save overloads refuse a slot whose tag differs. Config and
 * RemoteConfig open the UART, check the module name, send each command with "00" after its leading
 * character and record one status per command. oldPath and oldFile record where a remote
 * configuration came from.
 */
namespace LANNOTRA
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;

    public static partial class OffLineIO
    {
        /// <summary>
        /// Native library that the StartConfig import below binds to.
        /// </summary>
        private const string lib = "autoConfig.dll";

        /// <summary>
        /// Reads the INI file at path+file and replays the "[SlotN]" section (N = slot) on the
        /// module in that slot. The expected layout is the one SaveSlotConfig writes: the header,
        /// then ID=..., then TOTAL=&lt;hex count&gt;, then one key=command line per command. cmdCnt
        /// and cmdStatus come back holding the number of commands run and one status per command.
        /// The result is 0 when nothing failed; otherwise it is the code of the last failing
        /// command or an early-exit code.
        /// </summary>
        public static short Config(short port, string id, string path, string file, byte slot, ref short cmdCnt, ref short[] cmdStatus)
        {
            short ret = 0, err = 0, dconErr = 0;
            string cmdReturn = string.Empty;
            short sioReturn = 0;
            Log logUtil = new Log(path, file);
            List<string> data = logUtil.ReadAll(-1);
            List<string> dataToSlot = new List<string>();
            bool isFind = false;
            // Lines are collected from the matching header to the end of the file, without
            // stopping at the next section, so dataToSlot[0] is the header, [1] the ID line, [2]
            // TOTAL and [3] the first command.
            foreach (string str in data)
            {
                if (str == ("[Slot" + slot.ToString() + "]"))
                {
                    isFind = true;
                }
                if (isFind)
                {
                    dataToSlot.Add(str);
                }
            }
            // With no such header nothing is opened and SLOTADDRESSERR is returned.
            if (!isFind)
            {
                return SLOTADDRESSERR;
            }
            CIO cio = new CIO();
            cio.usePort = port;
            cio.slotLocate = slot;
            cio.netAddress = 0;
            cio.useInterface = 0;
            cio.useProtocol = 0;
            cio.useTimeout = 500;
            cio.retry = 1;
            cio.delayTime = 0;
            // Every return below this point closes the port again.
            IOAPI.uart_Open(port, 115200, 8, 0, 1);
            // Platform.IsSlot must return 1 for the slot; otherwise the call returns SLOTLOSTIO.
            if (Platform.IsSlot(slot) != 1)
            {
                IOAPI.uart_Close(port);
                return SLOTLOSTIO;
            }
            Platform.ChangeToSlot(slot);
            CmdDebug cmd = new CmdDebug("GetModuleName");
            // Reads the module name; the reply from index 3 on must equal id exactly.
            ret = IOAPI.doDCONCmd(cio, cmd, ref sioReturn, "$00M", ref cmdReturn, ref dconErr);
            if (ret != 0)
            {
                IOAPI.uart_Close(port);
                return SLOTINITFAIL;
            }
            if (cmdReturn.Substring(3) != id)
            {
                IOAPI.uart_Close(port);
                return SLOTWRONGID;
            }
            // Three or fewer lines means the section has no command lines, so the call ends with
            // err still 0.
            if (dataToSlot.Count <= 3)
            {
                IOAPI.uart_Close(port);
                return err;
            }
            // The ID line must be a single key=value pair whose value is id; otherwise the call
            // ends quietly with 0.
            string[] tmpArr = dataToSlot[1].Split('=');
            if (tmpArr.Length != 2)
            {
                IOAPI.uart_Close(port);
                return err;
            }
            if (tmpArr[1] != id)
            {
                IOAPI.uart_Close(port);
                return err;
            }
            tmpArr = dataToSlot[2].Split('=');
            // TOTAL is hex, so TOTAL=1A gives 26 commands and a 26-entry status array.
            cmdCnt = Convert.ToInt16(tmpArr[1], 16);
            cmdStatus = new short[cmdCnt];
            string head = string.Empty;
            string resCmd = string.Empty;
            string sendCmd = string.Empty;
            int i = 0;
            for (int j = 3; j < (cmdCnt + 3); j++)
            {
                i = j;
                cmdReturn = string.Empty;
                tmpArr = dataToSlot[i].Split('=');
                head = string.Empty;
                resCmd = string.Empty;
                sendCmd = tmpArr[1];
                if (i == 3)
                {
                    // For IDs beginning 7080 and for 87082, a first command whose characters 4-5
                    // are "51" cuts the run to four commands. cmdCnt then returns 4 while
                    // cmdStatus keeps its full length.
                    if ((id.Substring(0, 4) == "7080") || (id == "87082"))
                    {
                        if (sendCmd.Substring(4, 2) == "51")
                        {
                            cmdCnt = 4;
                        }
                    }
                }
                // Entry layout: two hex digits for the leading character, then the body, then two
                // hex digits giving the expected first reply character, then one flag letter. For
                // a 9-character entry the body is characters 2-5 and the reply character comes
                // from characters 6-7.
                head = Convert.ToChar(Convert.ToInt16(sendCmd.Substring(sendCmd.Length - 3, 2), 0x10)).ToString();
                resCmd = sendCmd.Substring(sendCmd.Length - 1, 1);
                // The sent text is the leading character, then "00", then the stored body.
                string cmdstr = Convert.ToChar(Convert.ToInt16(sendCmd.Substring(0, 2), 0x10)).ToString() + "00" + sendCmd.Substring(2, sendCmd.Length - 5);
                cmd = new CmdDebug("Slot_" + slot.ToString() + "_Cmd_" + (i-3).ToString() + "_" + cmdstr);
                try
                {
                    // Status starts as CMDNOEXECUTE and is overwritten by the outcome below;
                    // commands flagged P get cmdType -1 before sending.
                    cmdStatus[i - 3] = CMDNOEXECUTE;
                    if (resCmd == "P")
                        cmd.cmdType = -1;
                    ret = IOAPI.doDCONCmd(cio, cmd, ref sioReturn, cmdstr, ref cmdReturn, ref dconErr);
                    // A reply beginning with '?' marks CMDFAILED, and a reply whose first
                    // character differs from the expected one marks CMDNOTSUPPORT. Either case
                    // sets err, which keeps the last failure even if later commands succeed.
                    if (ret == 0)
                    {
                        if (cmdReturn.Substring(0, 1) == "?")
                        {
                            err = SLOTCMDFAIL;
                            cmdStatus[i - 3] = CMDFAILED;
                        }
                        else if (cmdReturn.Substring(0, 1) != head)
                        {
                            err = SLOTCMDFORMATERR;
                            cmdStatus[i - 3] = CMDNOTSUPPORT;
                        }
                        else
                        {
                            cmdStatus[i - 3] = CMDOK;
                            // With flag R, the reply from index 3 is compared with the next
                            // entry's body. If they differ, the next entry is marked OK and
                            // skipped; if they are equal, the next four are. For example, with j =
                            // 3 and a differing reply, the loop resumes at j = 5.
                            if (resCmd == "R")
                            {
                                string[] newCmd = dataToSlot[i + 1].Split('=');
                                if (cmdReturn.Substring(3) != newCmd[1].Substring(2, newCmd[1].Length - 5))
                                {
                                    cmdStatus[(i - 3 )+ 1] = CMDOK;
                                    j++;
                                }
                                else
                                {
                                    cmdStatus[(i - 3) + 1] = CMDOK;
                                    cmdStatus[(i - 3) + 2] = CMDOK;
                                    cmdStatus[(i - 3) + 3] = CMDOK;
                                    cmdStatus[(i - 3) + 4] = CMDOK;
                                    j = j + 4;
                                }
                            }
                            else if (resCmd == "P")
                            {
                                cmdStatus[(i - 3) + 1] = CMDOK;
                                cmdStatus[(i - 3) + 2] = CMDOK;
                                j += 2;
                            }
                        }
                    }
                    else
                    {
                        // No reply sets err only for commands not flagged P; both cases record
                        // CMDNORESPONSE.
                        if (resCmd != "P")
                        {
                            err = SLOTCMDFAIL;
                            cmdStatus[i - 3] = CMDNORESPONSE;
                        }
                        else
                            cmdStatus[i - 3] = CMDNORESPONSE;
                    }
                }
                catch (Exception)
                {
                    // Any exception while sending or checking a command ends the whole run with
                    // SLOTCMDFAIL after closing the port.
                    IOAPI.uart_Close(port);
                    return SLOTCMDFAIL;
                }
            }
            IOAPI.uart_Close(port);
            return err;
        }
        /// <summary>
        /// Loads a fresh profile for io into local lists, leaving the shared per-slot lists
        /// untouched, and finds the first title equal to cmdName. Its command is rebuilt as the
        /// leading character, then io.netAddress as two uppercase hex digits, then the body;
        /// netAddress 10, for example, puts "0A" there.
        /// </summary>
        public static string SearchOfflineCmd(CIO io, string cmdName)
        {
            List<string> AutoConfigTitle = new List<string>();
            List<string> AutoConfigCmd = new List<string>();
            LoadAutoConfigInfo(io, AutoConfigTitle, AutoConfigCmd);
            string resCmd = string.Empty;
            string head = string.Empty;
            int cnt = 0;
            foreach (string s in AutoConfigTitle)
            {
                if (s == cmdName)
                {
                    head = AutoConfigCmd[cnt];
                    break;
                }
                cnt++;
            }
            resCmd = Convert.ToChar(Convert.ToInt16(head.Substring(0, 2), 0x10)).ToString() + string.Format("{0:X2}", io.netAddress) + head.Substring(2, head.Length - 5);
            return resCmd;
        }

        //Remote
        public static short RemoteConfig(CIO io, byte useProtocol, ref short cmdCnt, ref short[] cmdStatus)
        {
            short ret = 0, dconErr = 0;
            string cmdReturn = string.Empty;
            short sioReturn = 0;
            short port = io.usePort;
            short err = SLOTOK;

            io.slotLocate = 0;
            io.netAddress = 0;
            io.useInterface = 0;
            io.useProtocol = 0;
            io.useTimeout = 500;
            io.retry = 1;
            io.delayTime = 0;
            io.isOffline = false;

            // IDs beginning "70" or lowercase "t" are opened at 9600 baud, all others at 115200.
            if ((io.module.ID.Substring(0, 2) == "70") || (io.module.ID.Substring(0, 1) == "t"))
                IOAPI.uart_Open(port, 9600, 8, 0, 1);
            else
                IOAPI.uart_Open(port, 115200, 8, 0, 1);

            // 87040, 87041 and 87042 have no INIT pin
            bool bINITPin = false;
            short ret2 = 0;
            // The INIT pin is queried only for modules with supportedProtocol not above 0 that are
            // not 87041, 87042 or an 87040 whose only channels are DI/DO. For all the others the
            // pin is taken as set.
            if ((io.supportedProtocol <= 0) &&
                 (io.module.ID != "87041") && //Don't have init pin
                 (io.module.ID != "87042") && //Don't have init pin
                (!((io.module.ID == "87040") && //Special case
                    ((io.module.diCh > 0) || (io.module.doCh > 0)) &&
                    (io.module.aiCh == 0) && (io.module.aoCh == 0) && (io.module.cfCh == 0) && (io.module.pwmCh == 0))))
            {
                CmdDebug cmd2 = new CmdDebug("Get INIT Pin");
                ret2 = Protocol.GetINIPin(io, ref cmd2, ref bINITPin);
            }
            else
            {
                bINITPin = true;
            }

            if (bINITPin)
            {
                CmdDebug cmd = new CmdDebug("GetModuleName");
                // This is the same name check as in Config: the reply from index 3 on must equal
                // io.module.ID.
                ret = IOAPI.doDCONCmd(io, cmd, ref sioReturn, "$00M", ref cmdReturn, ref dconErr);
                if (ret != 0)
                {
                    io.isOffline = true;
                    IOAPI.uart_Close(port);
                    return SLOTINITFAIL;
                }
                if (cmdReturn.Substring(3) != io.module.ID)
                {
                    io.isOffline = true;
                    IOAPI.uart_Close(port);
                    return SLOTWRONGID;
                }

                // An empty slot-0 list skips all sending, and the call returns SLOTOK.
                if (AutoConfigCmd[0].Count > 0)
                {
                    //Add New Protocol
                    if (io.module.ID.Substring(0, 2) != "87")
                    {
                        // For non-87 modules with a protocol set, "$00P" plus remoteProtocol is
                        // sent first; any error there returns PROTOCOLNOTSUPPORT before the
                        // command list runs.
                        if (io.supportedProtocol > 0) //Add new protocol
                        {
                            CmdDebug cmd1 = new CmdDebug("Set Module Protocol");
                            ret = IOAPI.doDCONCmd(io, cmd1, ref sioReturn, "$00P" + io.remoteProtocol, ref cmdReturn, ref dconErr);
                            if (ret != 0)
                            {
                                io.isOffline = true;
                                IOAPI.uart_Close(port);
                                return PROTOCOLNOTSUPPORT;
                            }
                        }
                    }

                    // cmdCnt and cmdStatus are sized from the list; the 7080/87082 rule from
                    // Config can then cut the run to four commands.
                    cmdCnt = (short)AutoConfigCmd[0].Count;
                    cmdStatus = new short[cmdCnt];
                    if ((io.module.ID.Substring(0, 4) == "7080") || (io.module.ID == "87082"))
                    {
                        if (AutoConfigCmd[0][0].Substring(4, 2) == "51")
                        {
                            cmdCnt = 4;
                        }
                    }

                    // The loop body mirrors Config, but the status index is j itself and the debug
                    // name includes the title at j.
                    for (int j = 0; j < cmdCnt; j++)
                    {
                        cmdReturn = string.Empty;
                        string head = string.Empty;
                        string resCmd = string.Empty;
                        string sendCmd = AutoConfigCmd[0][j];
                        head = Convert.ToChar(Convert.ToInt16(sendCmd.Substring(sendCmd.Length - 3, 2), 16)).ToString();
                        resCmd = sendCmd.Substring(sendCmd.Length - 1, 1);
                        string cmdstr = Convert.ToChar(Convert.ToInt16(sendCmd.Substring(0, 2), 16)).ToString() + "00" + sendCmd.Substring(2, sendCmd.Length - 5);
                        cmd = new CmdDebug( "R_" + io.module.ID +"_" + AutoConfigTitle[0][j] + "_" + cmdstr);
                        try
                        {
                            cmdStatus[j] = CMDNOEXECUTE;
                            if (resCmd == "P")
                                cmd.cmdType = -1;


                            ret = IOAPI.doDCONCmd(io, cmd, ref sioReturn, cmdstr, ref cmdReturn, ref dconErr);

                            if (ret == 0)
                            {
                                if (cmdReturn.Substring(0, 1) == "?")
                                {
                                    err = SLOTCMDFAIL;
                                    cmdStatus[j] = CMDFAILED;
                                }
                                else if (cmdReturn.Substring(0, 1) != head)
                                {
                                    err = SLOTCMDFORMATERR;
                                    cmdStatus[j] = CMDNOTSUPPORT;
                                }
                                else
                                {
                                    cmdStatus[j] = CMDOK;
                                    if (resCmd == "R")
                                    {
                                        if (cmdReturn.Substring(3) != AutoConfigCmd[0][j + 1].Substring(2, AutoConfigCmd[0][j + 1].Length - 5))
                                        {
                                            cmdStatus[j + 1] = CMDOK;
                                            j++;
                                        }
                                        else
                                        {
                                            cmdStatus[j + 1] = CMDOK;
                                            cmdStatus[j + 2] = CMDOK;
                                            cmdStatus[j + 3] = CMDOK;
                                            cmdStatus[j + 4] = CMDOK;
                                            j = j + 4;
                                        }
                                    }
                                    else if (resCmd == "P")
                                    {
                                        cmdStatus[j + 1] = CMDOK;
                                        cmdStatus[j + 2] = CMDOK;
                                        j += 2;
                                    }
                                }
                            }
                            else
                            {
                                // Unlike in Config, a P-flagged command with no reply keeps
                                // CMDNOEXECUTE and leaves err unchanged.
                                if (resCmd != "P")
                                {
                                    err = SLOTCMDFAIL;
                                    cmdStatus[j] = CMDNORESPONSE;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // The exception message is printed to the console before SLOTCMDFAIL
                            // is returned.
                            IOAPI.uart_Close(port);
                            io.isOffline = true;
                            Console.WriteLine("SendCmd Exception " + exc.Message);
                            return SLOTCMDFAIL;
                        }



                    }
                }
            }
            else
            {
                // Without the INIT pin, $00M is never sent and the call returns SLOTINITFAIL.
                io.isOffline = true;
                IOAPI.uart_Close(port);
                return SLOTINITFAIL;
            }

            io.isOffline = true;
            IOAPI.uart_Close(port);
            return err;
        }

        /// <summary>
        /// Returns the UTF-16 little-endian bytes of s, two per character.
        /// </summary>
        public static byte[] Str2Arr(string s)
        {
            return (new UnicodeEncoding()).GetBytes(s);
        }

        /// <summary>
        /// Converts those UTF-16 bytes to one ASCII byte per character; characters outside ASCII
        /// become '?' under the default replacement fallback.
        /// </summary>
        public static byte[] Str2AscArr(string s)
        {
            return Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Str2Arr(s));
        }

        /// <summary>
        /// Reverses Str2AscArr, turning ASCII bytes back into a string.
        /// </summary>
        private static string AscArr2Str(byte[] b)
        {
            return Encoding.Unicode.GetString(Encoding.Convert(Encoding.ASCII, Encoding.Unicode, b));
        }

        /// <summary>
        /// Reverses Str2Arr by decoding the whole buffer as UTF-16 little-endian.
        /// </summary>
        public static string Arr2Str(byte[] buffer)
        {
            return (new UnicodeEncoding()).GetString(buffer, 0, buffer.Length);
        }

        [DllImport(lib)]
        private static extern short StartConfig(byte[] iniFile, int slot, ref short slotCmdCnt, short[] slotCmdStatus);

        /// <summary>
        /// Keeps a slot's RESPONSE_DELAY_TIME entry present or absent. Adding appends to both
        /// lists, and removing deletes the same index from both, so titles and commands stay
        /// aligned. An entry that is already present is left as it is when hasDelay is true.
        /// </summary>
        public static void UpdateDelayCmd(int slot, bool hasDelay)
        {
            //RESPONSE_DELAY_TIME,7ERD0021W
            int cnt = 0;
            bool isHad = false;
            // cnt ends at the entry's index when it is found, and it is used only in that case.
            foreach (string s in AutoConfigTitle[slot])
            {
                if (s == "RESPONSE_DELAY_TIME")
                {
                    isHad = true;
                    break;
                }
                cnt++;
            }
            if (hasDelay)
            {
                //has but no find
                if (!isHad)
                {
                    AutoConfigTitle[slot].Add("RESPONSE_DELAY_TIME");
                    AutoConfigCmd[slot].Add("7ERD0021W");
                }
            }
            if (!hasDelay)
            {
                if (isHad)
                {
                    AutoConfigCmd[slot].RemoveAt(cnt);
                    AutoConfigTitle[slot].RemoveAt(cnt);
                }
            }
        }
        /// <summary>
        /// Ensures slot io.slotLocate holds the profile for io's module. The lists are reloaded
        /// when they are missing, empty or tagged with another module ID, and kept otherwise.
        /// Returns false when loading fails or the first command is empty.
        /// </summary>
        public static bool GetOffLineIO(CIO io)
        {
            bool isSuccess = true;

            short iSlot = io.slotLocate;

            // A remote module marks the default file R0_<ID>.ini in the remote config folder as
            // its origin, which SaveSlotConfig(io, path, name) compares against.
            if (io.isRemote)
            {
                useDefaultINI = true;
                oldPath = Document.remoteConfigPath;
                oldFile = "R0_" + io.module.ID + ".ini";
            }

            if ((AutoConfigCmd[iSlot] == null) || (AutoConfigCmd[iSlot].Count == 0))
            {
                slotID[iSlot] = io.module.ID;
                AutoConfigTitle[iSlot] = new List<string>();
                AutoConfigCmd[iSlot] = new List<string>();

                isSuccess = LoadAutoConfigInfo(io, AutoConfigTitle[iSlot], AutoConfigCmd[iSlot]);
                if (isSuccess != true)
                    return isSuccess;
            }
            else
            {
                if (io.module.ID != slotID[iSlot])
                {
                    slotID[iSlot] = io.module.ID;
                    AutoConfigTitle[iSlot] = new List<string>();
                    AutoConfigCmd[iSlot] = new List<string>();

                    isSuccess = LoadAutoConfigInfo(io, AutoConfigTitle[iSlot], AutoConfigCmd[iSlot]);
                    if (isSuccess != true)
                        return isSuccess;
                }
            }
            // For IDs beginning 7 or t/T, characters 6-7 of the first command become "06". With
            // remoteProtocol set and any AI or AO channel, characters 8-9 also become "02".
            // GetOfflineIOFromFile reads those positions as the format byte and FF, so 0x06 gives
            // parity case 0 (None/8/1) with baud code 6. The length is unchanged, and repeating
            // the call with the same settings changes nothing.
            if ((io.module.ID.Substring(0, 1) == "7") || (io.module.ID.Substring(0, 1).ToLower() == "t"))
            {
                if (AutoConfigCmd[iSlot][0].Length == 0)
                    return false;
                string s = AutoConfigCmd[iSlot][0];
                if (io.remoteProtocol == 0)
                    AutoConfigCmd[iSlot][0] = s.Substring(0, 6) + "06" + s.Substring(8);
                else
                {
                    if ((io.module.aiCh > 0) || (io.module.aoCh > 0))
                        AutoConfigCmd[iSlot][0] = s.Substring(0, 6) + "0602" + s.Substring(10);
                    else
                        AutoConfigCmd[iSlot][0] = s.Substring(0, 6) + "06" + s.Substring(8);
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Loads a remote module's configuration file into slot 0 and sets io's serial and address
        /// fields from its first command. Returns null, after raising an event, for an empty file,
        /// an unsupported module or no matching section; otherwise it returns io itself.
        /// </summary>
        public static CIO GetOfflineIOFromFile(CIO io, string path, string file, ref string iniConfigID)
        {
            // A remote io records this file as its origin, so a later save under another name
            // deletes it.
            if (io.isRemote)
            {
                useDefaultINI = false;
                oldFile = file;
                oldPath = path;
            }

            AutoConfigCmd[0] = new List<string>(); ;
            AutoConfigTitle[0] = new List<string>();
            List<string> data = new List<string>();

            Log logUtil = new Log(path, file);
            data = logUtil.ReadAll(-1);

            // FIRMWARE is read before the empty check.
            string ini_unit = TextUtil.GetINI(data, "[SYSTEM]", "FIRMWARE", "");
            io.module.configFirmware = ini_unit;

            if (data.Count == 0)
            {
                EventCenter.Raise("GetOfflineIOFromFile", "No Data in " + path + file);
                return null;
            }

            // The ID under [R0 Configurations] picks the profile that LoadAutoConfigInfo fills; an
            // empty command list after that means the module is unsupported.
            iniConfigID = TextUtil.GetINI(data, "[R0 Configurations]", "ID", "");
            io.module.ID = iniConfigID;

            LoadAutoConfigInfo(io, AutoConfigTitle[0], AutoConfigCmd[0]);
            if (AutoConfigCmd[0].Count == 0)
            {
                EventCenter.Raise("GetOfflineIOFromFile", "Not Support for module " + iniConfigID);
                return null;
            }
            bool findRightSlot = false;
            bool nextData = false;
            bool beginToAppend = false;
            short total = 0;
            // Only the profile's titles are kept; the commands are refilled from the file.
            AutoConfigCmd[0].Clear();


            // The loop makes one pass over the lines. A line containing "[R0_" sets the protocol
            // from the character after it ("[R0_3]" gives 3) and starts the ID search. The
            // following ID= line sets the module ID and marks the next line as TOTAL, and every
            // line after TOTAL has its value after '=' appended. Because the checks run in this
            // order, the TOTAL line itself is not appended.
            foreach (string s in data)
            {
                if (beginToAppend == true)
                {
                    string[] tmp1 = s.Split('=');
                    AutoConfigCmd[0].Add(tmp1[1]);
                    total++;
                }
                if (nextData == true)
                {
                    string[] tmp2 = s.Split('=');
                    total = Convert.ToInt16(tmp2[1], 16);
                    nextData = false;
                    beginToAppend = true;
                }
                if (s.IndexOf("[R0_") >= 0)
                {
                    io.remoteProtocol = Convert.ToInt16(s.Substring(4, 1));
                    io.supportedProtocol = io.remoteProtocol;
                    io.useProtocol = 0;
                    findRightSlot = true;
                }

                if (findRightSlot == true)
                {
                    string[] arr = s.Split('=');
                    if (arr.Length == 2)
                    {
                        if (arr[0] == "ID")
                        {
                            io.module.ID = arr[1];

                            iniConfigID = arr[1];
                            slotID[0] = iniConfigID;
                            nextData = true;
                            findRightSlot = false;
                        }
                    }
                }
            }
            // If no ID line followed an [R0_ header, nothing was appended.
            if (beginToAppend == false)
            {
                EventCenter.Raise("GetOfflineIOFromFile", "Not The Same ID With Config File " + iniConfigID);
                return null;
            }
            // A file saved without the delay command has one command fewer than the profile's
            // titles; its title goes too, so UpdateDelayCmd and GetCmd see parallel lists.
            if (AutoConfigCmd[0].Count < AutoConfigTitle[0].Count)
                AutoConfigTitle[0].Remove("RESPONSE_DELAY_TIME");
            // The first command is read as hex pairs: characters 2-3 are the address, 4-5 TT, 6-7
            // the format byte and 8-9 FF.
            string r = AutoConfigCmd[0][0];
            io.slotLocate = 0;
            io.netAddress = Convert.ToInt16(r.Substring(2, 2), 16);
            io.TT = Convert.ToInt16(r.Substring(4, 2), 16);

            //Get parity and stop bit
            short Format = Convert.ToInt16(r.Substring(6, 2), 0x10);
            // The format byte's two high bits select parity and stop bits, and its low six bits
            // hold the baud code. For example, 0x86 gives case 2 (Even/8/1) and baud code 6.
            switch ((short)((Format >> 6) & 0xFF))
            {
                case 0:   // None / 8 / 1 
                    io.useParity = 0;
                    io.useDataBit = 8;
                    io.useStopBit = 1;
                    break;
                case 1:   // None / 8 / 2 
                    io.useParity = 0;
                    io.useDataBit = 8;
                    io.useStopBit = 2;
                    break;
                case 2:   // Even / 8 / 1
                    io.useParity = 2;
                    io.useDataBit = 8;
                    io.useStopBit = 1;
                    break;
                case 3:   // Odd / 8 / 1
                    io.useParity = 1;
                    io.useDataBit = 8;
                    io.useStopBit = 1;
                    break;
            }
            io.useBaudrate = (short)(Format & 0x3f);

            io.FF = Convert.ToInt16(r.Substring(8, 2), 16);
            io.useInterface = 0;
            io.useProtocol = 0;
            // The timeout set here is 300, while Config and RemoteConfig use 500.
            io.useTimeout = 300;
            io.retry = 1;
            io.delayTime = 0;
            return io;
        }
        /// <summary>
        /// Empties a slot's cache, so the next GetOffLineIO call for that slot reloads its profile.
        /// </summary>
        public static void RemoveOfflineIO(int slot)
        {
            slotID[slot] = "";
            AutoConfigTitle[slot] = new List<string>();
            AutoConfigCmd[slot] = new List<string>();
        }
        /// <summary>
        /// Searches the slot's titles in order and returns the command at the first matching
        /// position, with that 0-based position in index. Returns -1 and an empty string when no
        /// title matches.
        /// </summary>
        public static string GetCmd(short slot, string cmdName, ref int index)
        {

            index = -1;
            foreach (string s in AutoConfigTitle[slot])
            {
                index = index + 1;
                if (s == cmdName)
                    return AutoConfigCmd[slot][index];
            }

            index = -1;
            return string.Empty;
        }
        /// <summary>
        /// Replaces the named entry wholesale with updateCmd and returns it. An unknown name raises
        /// an event and returns an empty string with index -1.
        /// </summary>
        public static string UpdateCmd(CIO io, short aa, short slot, ref int index, string cmdName, string updateCmd)
        {
            string resCmd = string.Empty;

            string cmd = GetCmd(slot, cmdName, ref index);
            if (index == -1)
            {
                EventCenter.Raise("Command not find error", cmdName);
                return resCmd;
            }

            AutoConfigCmd[slot][index] = updateCmd;

            return updateCmd;
        }
        /// <summary>
        /// Rebuilds the named entry from cmdHead and cmdBody, keeping the stored entry's last three
        /// characters (the reply digits and the flag). Returns the reply a module would give: the
        /// reply character alone when it is '&gt;', otherwise that character followed by aa as two
        /// hex digits. Failures return "?" plus aa, so aa = 1 gives "?01".
        /// </summary>
        public static string SetCmd(CIO io, short aa, short slot, ref int index, string cmdHead, string cmdName, string cmdBody)
        {
            string resCmd = "?" + string.Format("{0:X2}", aa); ;

            string cmd = GetCmd(slot, cmdName, ref index);
            if (index == -1)
            {
                EventCenter.Raise("Command not find error", cmdName);
                return resCmd;
            }

            // cmdHead must match the stored entry's first two characters; otherwise the entry is
            // left unchanged and error events are raised.
            if (cmdHead != cmd.Substring(0, 2))
            {
                EventCenter.Raise("Command error", cmdName);
                EventCenter.ConfigEvent(1, index.ToString() + " :: " + cmdName + "[ " + cmd + " ]; [ " + cmdBody + " ];", " (" + Var.ErrorCodeStr[13] + ")");
                return resCmd;
            }

            string checksum = cmd.Substring(cmd.Length - 3, 3);
            string checksumHex = Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
            // newCmd joins cmdHead, cmdBody and the kept three characters; the X2 specifier has no
            // effect on a string argument.
            string newCmd = string.Format("{0:X2}", cmdHead + cmdBody + checksum);

            if (checksumHex == ">")
                resCmd = checksumHex;
            else
                resCmd = checksumHex + string.Format("{0:X2}", aa);

            EventCenter.ConfigEvent(0, "Index[" + index.ToString() + "] :: " + cmdName + "[ " + newCmd + " ]; [ Command Updated OK ];", " (" + Var.ErrorCodeStr[0] + ")");
            AutoConfigCmd[slot][index] = newCmd;


            return resCmd;
        }

        /// <summary>
        /// Replaces a slot's commands with configCmd. For 87017Z and 87017D, the command count sets
        /// the AI channel count (22 gives 20, else 10; 18 gives 16, else 8) before the profile is
        /// loaded. On success the slot is tagged with the module ID and holds the configCmd list
        /// object itself; on failure the tag is unchanged and configCmd is not stored.
        /// </summary>
        public static bool UpdateConfigCmd(CIO io, List<string> configCmd)
        {
            bool isSuccess = false;

            short iSlot = io.slotLocate;

            AutoConfigTitle[iSlot] = new List<string>();
            AutoConfigCmd[iSlot] = new List<string>();

            if (io.module.ID == "87017Z")
            {
                if (configCmd.Count == 22)
                    io.module.aiCh = 20;
                else
                    io.module.aiCh = 10;
            }
            if (io.module.ID == "87017D")
            {
                if (configCmd.Count == 18)
                    io.module.aiCh = 16;
                else
                    io.module.aiCh = 8;
            }

            isSuccess = LoadAutoConfigInfo(io, AutoConfigTitle[iSlot], AutoConfigCmd[iSlot]);
            if (isSuccess == true)
            {
                slotID[iSlot] = io.module.ID;
                AutoConfigCmd[iSlot] = configCmd;
            }
            return isSuccess;
        }
        /// <summary>
        /// Reloads a slot's default profile after a single-ended or differential switch. AI
        /// channels become 20 or 10 for any ID containing 17Z, and 16 or 8 for 87017D. On success
        /// the slot is tagged with the module ID.
        /// </summary>
        public static bool ChangeSingle_DifferentConfigCmd(CIO io, bool singleEnded)
        {
            bool isSuccess = false;

            short iSlot = io.slotLocate;

            AutoConfigTitle[iSlot] = new List<string>();
            AutoConfigCmd[iSlot] = new List<string>();

            if (io.module.ID.IndexOf("17Z") >= 0)
            {
                if (singleEnded)
                    io.module.aiCh = 20;
                else
                    io.module.aiCh = 10;
            }
            if (io.module.ID == "87017D")
            {
                if (singleEnded)
                    io.module.aiCh = 16;
                else
                    io.module.aiCh = 8;
            }

            isSuccess = LoadAutoConfigInfo(io, AutoConfigTitle[iSlot], AutoConfigCmd[iSlot]);
            if (isSuccess == true)
            {
                slotID[iSlot] = io.module.ID;
            }
            return isSuccess;
        }
        /// <summary>
        /// Writes the slot's commands, replacing the file, to S&lt;slot&gt;_&lt;ID&gt;.INI in the
        /// auto-config folder, or to R&lt;slot&gt;_&lt;ID&gt;.INI in the remote folder for remote
        /// modules. Nothing is written unless the slot's tag equals io.module.ID, and any exception
        /// returns false.
        /// </summary>
        public static bool SaveSlotConfig(CIO io)
        {
            bool isSaved = false;
            if (slotID[io.slotLocate] != io.module.ID)
            {
                isSaved = false;
            }
            else
            {
                try
                {
                    Log logUtil;
                    if (io.isRemote)
                        logUtil = new Log(Document.remoteConfigPath, "R" + io.slotLocate.ToString() + "_" + io.module.ID + ".INI");
                    else
                        logUtil = new Log(Document.autoConfigPath, "S" + io.slotLocate.ToString() + "_" + io.module.ID + ".INI");
                    logUtil.OpenOverwrite("[SYSTEM]");
                    List<string> dataToSlot = new List<string>();

                    if (io.isRemote)
                    {
                        dataToSlot.Add("UNIT=REMOTE " + io.module.ID);
                        dataToSlot.Add("FIRMWARE=" + io.module.Firmware);
                    }
                    else
                    {
                        // OSPlatform values other than 1 to 3 write no UNIT line.
                        switch (Utility.OSPlatform)
                        {
                            case 1:
                                dataToSlot.Add("UNIT=WINPAC");
                                break;
                            case 2:
                                dataToSlot.Add("UNIT=XPAC-CE6");
                                break;
                            case 3:
                                dataToSlot.Add("UNIT=XPAC-WES");
                                break;
                        }
                    }

                    dataToSlot.Add("[COMMENTS]");
                    foreach (string comment in INIComment)
                    {
                        dataToSlot.Add(comment);
                    }
                    List<string> slotComment = IOConfigComment(io.slotLocate, io);
                    foreach (string comment in slotComment)
                    {
                        dataToSlot.Add(comment);
                    }
                    dataToSlot.Add("\n");

                    // The header is the one the readers search for: "[SlotN]" for Config, and
                    // "[R<slot>_<protocol>]" for GetOfflineIOFromFile's "[R0_" search.
                    if (io.isRemote)
                    {
                        dataToSlot.Add("[R" + io.slotLocate.ToString() + "_" + io.remoteProtocol.ToString() + "]");
                    }
                    else
                        dataToSlot.Add("[Slot" + io.slotLocate.ToString() + "]");

                    dataToSlot.Add("ID=" + io.module.ID);
                    // TOTAL is written in hex without padding (26 commands gives 1A), and keys run
                    // C00, C01 up to C19; the readers use only the part after '='.
                    dataToSlot.Add("TOTAL=" + string.Format("{0:X}", AutoConfigCmd[io.slotLocate].Count));
                    int index = 0;
                    foreach (string s in AutoConfigCmd[io.slotLocate])
                    {
                        dataToSlot.Add(string.Format("C{0:X2}={1}",index, s));
                        index++;
                    }

                    logUtil.Overwrite(dataToSlot);
                    isSaved = true;
                }
                catch (Exception exc)
                {
                    isSaved = false;
                }
            }

            return isSaved;
        }

        /// <summary>
        /// Returns the lines between [SYSTEM] and the next line containing '[', followed by the
        /// lines between [COMMENTS] and the next such line. Headers must match exactly, and a
        /// missing header contributes nothing.
        /// </summary>
        public static List<string> LoadRemoteComment(string path, string file)
        {
            Log logUtil = new Log(path, file);
            List<string> data, returnValue = new List<string>();
            data = logUtil.ReadAll(-1);
            bool beginTag = false;
            beginTag = false;
            string cmdReturn = string.Empty;
            foreach (string s in data)
            {
                cmdReturn = s;
                if (beginTag == true)
                {
                    if (cmdReturn.IndexOf("[") >= 0)
                    {
                        break;
                    }
                    else
                        returnValue.Add(cmdReturn);
                }
                else
                {
                    if (cmdReturn == "[SYSTEM]")
                        beginTag = true;
                }
            }

            beginTag = false;
            foreach (string s in data)
            {
                cmdReturn = s;
                if (beginTag == true)
                {
                    if (cmdReturn.IndexOf("[") >= 0)
                    {
                        break;
                    }
                    else
                        returnValue.Add(cmdReturn);
                }
                else
                {
                    if (cmdReturn == "[COMMENTS]")
                        beginTag = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Produces the same output as the other overload, but to the path and name the caller
        /// chooses.
        /// </summary>
        public static bool SaveSlotConfig(CIO io, string path, string name)
        {
            bool isSaved = false;
            if (slotID[io.slotLocate] != io.module.ID)
            {
                isSaved = false;
            }
            else
            {
                try
                {
                    Log logUtil = new Log(path, name);
                    logUtil.OpenOverwrite("[SYSTEM]");
                    List<string> dataToSlot = new List<string>();

                    if (io.isRemote)
                    {
                        dataToSlot.Add("UNIT=REMOTE " + io.module.ID);
                        dataToSlot.Add("FIRMWARE=" + io.module.Firmware);
                    }
                    else
                    {
                        switch (Utility.OSPlatform)
                        {
                            case 1:
                                dataToSlot.Add("UNIT=WINPAC");
                                break;
                            case 2:
                                dataToSlot.Add("UNIT=XPAC-CE6");
                                break;
                            case 3:
                                dataToSlot.Add("UNIT=XPAC-WES");
                                break;
                        }
                    }
                    dataToSlot.Add("[COMMENTS]");
                    foreach (string comment in INIComment)
                    {
                        dataToSlot.Add(comment);
                    }
                    List<string> slotComment = IOConfigComment(io.slotLocate, io);
                    foreach (string comment in slotComment)
                    {
                        dataToSlot.Add(comment);
                    }
                    dataToSlot.Add("\n");
                    if (io.isRemote)
                        dataToSlot.Add("[R" + io.slotLocate.ToString() + "_" + io.remoteProtocol.ToString() + "]");
                    else
                        dataToSlot.Add("[Slot" + io.slotLocate.ToString() + "]");
                    dataToSlot.Add("ID=" + io.module.ID);
                    dataToSlot.Add("TOTAL=" + string.Format("{0:X}", AutoConfigCmd[io.slotLocate].Count));
                    int index = 0;

                    foreach (string s in AutoConfigCmd[io.slotLocate])
                    {
                        dataToSlot.Add(string.Format("C{0:X2}={1}",index, s));
                        index++;
                    }

                    logUtil.Overwrite(dataToSlot);

                    // oldPath and oldFile come from GetOffLineIO (the default remote file) or from
                    // GetOfflineIOFromFile (the file it loaded). An exception while deleting lands
                    // in the catch and returns false even though the new file was written.
                    isSaved = true;
                    // A remote file saved under another name: delete the original file
                    if (io.isRemote && ((oldPath != Document.remoteConfigPath) || (oldFile != name)))
                        FileUtil.DeleteFile(oldPath + oldFile);
                }
                catch (Exception exc)
                {
                    isSaved = false;
                }

            }
            return isSaved;
        }
    }
}
