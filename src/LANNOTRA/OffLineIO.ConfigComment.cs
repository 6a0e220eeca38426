using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// 實現離線模擬的功能。
    /// </summary>
    public static partial class OffLineIO
    {
        /// <summary>
        /// 產生輸出檔 [Slot0 Configurations] 到 [Slot9 Configurations] 的內容字串。
        /// </summary>
        /// <param name="slot">主機的插槽號碼, 範圍為 0 ~ 9。</param>
        /// <param name="io">IO 通道的集合。</param>
        /// <returns>[Slot0 Configurations] 到 [Slot9 Configurations] 的內容字串。</returns>
        public static System.Collections.Generic.List<string> IOConfigComment(int slot, CIO io)
        {
            System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
            short se7062Format = 0;
            short alarmType = 0;
            string idStr = io.module.ID;

            // Only the ID values " " and "Empty" mark an unused slot; for those nothing is added
            // and the empty list is returned. Any other ID, including one not named in the switch
            // below, still gets the header, ID, firmware and module config lines.
            if ((idStr != " ") && (idStr != "Empty")) //有插模組
            {
                // Remote modules get an "[R<n> Configurations]" header and local ones "[Slot<n>
                // Configurations]". For example, slot 3 gives "[R3 Configurations]" or "[Slot3
                // Configurations]".
                if (io.isRemote == true)
                    lst.Add("[R" + slot.ToString() + " Configurations]");
                else
                    lst.Add("[Slot" + slot.ToString() + " Configurations]");

                lst.Add("ID=" + idStr);
                // The firmware value is written as four upper-case hex digits plus "h". For
                // example, 0x0105 becomes "Firmware=0105h".
                lst.Add("Firmware=" + string.Format("{0:X4}h", Utility.ToFirmware(io.module.Firmware)));

                // This is the same conversion as the line above, kept as an int.
                int firmware_main = Utility.ToFirmware(io.module.Firmware);

                // AutoConfigCmd[slot] and AutoConfigTitle[slot] are read with the same index. The
                // title list must be at least as long as the command list for every module case
                // that uses a title, or indexing throws. The meaning of each command depends only
                // on its position in the list, so reordering commands changes every line produced
                // after that point.
                for (int AutoConfigCmdIndex = 0; AutoConfigCmdIndex < AutoConfigCmd[slot].Count; AutoConfigCmdIndex++)
                {
                    // Every Substring below assumes the command is long enough for its fixed
                    // offsets. A shorter command throws ArgumentOutOfRangeException, and the lines
                    // already added for this slot are lost with the exception.
                    string cmdStr = AutoConfigCmd[slot][AutoConfigCmdIndex];


                    // The MODULE_CONFIG block is written once, before the module-specific lines
                    // for index 0. A module with no commands gets no MODULE_CONFIG block.
                    if (AutoConfigCmdIndex == 0)
                    {
                        lst.Add("MODULE_CONFIG");
                        // The shown address is the base address plus slot plus one, as two hex
                        // digits. For example, base 0 and slot 2 give "03h", and base 0x10 and
                        // slot 0 give "11h".
                        lst.Add("      Net Address=> " + string.Format("{0:X2}h", (io.netAddress + slot + 1)));
                        // useBaudrate is an index into Var.BaudRateSelection, not a rate, so it
                        // must stay within that array's bounds.
                        lst.Add("      Baudrate=> " + Var.BaudRateSelection[io.useBaudrate].ToString());
                    }
                    // Any index with no matching case adds nothing, so gaps in a module's index
                    // list are silent. An unknown ID adds only the MODULE_CONFIG block.
                    switch (idStr)
                    {

                        case "87H17":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(AutoConfigCmd[slot][AutoConfigCmdIndex].Substring(4, 2), 16)]);
                                    // Masking with 0x3 keeps only the two low bits of the hex
                                    // byte, so the formatString index is always 0 to 3. For
                                    // example, "06" becomes index 2.
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 0x3]);
                                    break;
                                case 1:
                                    // The two hex digits at offset 4 are printed as a decimal
                                    // count. For example, "0A" prints "10 ms".
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                            }
                            break;

                        case "87013":
                        case "87017":
                        case "87017RC":
                        case "87017ML":
                        case "87017R":
                        case "87017A5":
                        case "87017E5":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    // Only bits 0 and 1 of the format byte select the format text.
                                    // Higher bits in the same byte are ignored here.
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 0x3]); //2010.05.05 add .將 bit 0-2 設定為 0x7 -> 改為 0x3
                                    break;
                                case 1:
                                    // The two characters at offset 3 are copied as they are, not
                                    // parsed. The "&...h" wrapper only labels them as hex.
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                    break;
                            }
                            break;

                        case "87017D":
                        case "87017Z":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 0x3]);
                                    break;
                                case 1:
                                    if (idStr == "87017D")
                                    {
                                        // For 87017D the command length decides the width of the
                                        // channel mask: length 8 carries two hex digits and any
                                        // other length four.
                                        if (cmdStr.Length == 8)
                                            lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                        else
                                            lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 4) + "h");
                                    }
                                    else
                                    {
                                        // For 87017Z, length 10 carries four mask digits and any
                                        // other length six.
                                        if (cmdStr.Length == 10)
                                            lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 4) + "h");
                                        else
                                            lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 6) + "h");
                                    }
                                    break;
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 20:
                                case 21:
                                    // The range code is at offset 6 when the command is 11
                                    // characters long and at offset 7 otherwise. It is parsed as a
                                    // two-digit hex index into gsRangeCode.
                                    if (cmdStr.Length == 11)
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    else
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(7, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(7, 2), 16)]);
                                    break;
                            }
                            break;

                        case "87018":
                        case "87018R":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                    break;

                                case 2:
                                    // The digit at offset 3 is parsed as decimal with no base, so
                                    // a non-digit character throws FormatException. Its value must
                                    // be a valid index into BooleanStr.
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + Var.BooleanStr[Convert.ToInt16(cmdStr.Substring(3, 1))]);
                                    break;

                                case 3:
                                    // The character at offset 3 is a sign or prefix and is printed
                                    // before the number. The four hex digits at offset 4 are
                                    // parsed as Int16 and divided by 100 before formatting. For
                                    // example, "+03E8" prints "+10.00" and "+0032" "+00.50". A
                                    // value from 8000h upward is outside Int16 and throws
                                    // OverflowException.
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100f));
                                    break;

                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                    // This uses the same layout as index 3, but the divisor is 10.
                                    // For example, "+03E8" prints "+100.00".
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10f)); //Alarm Limit
                                    break;
                            }
                            break;

                        case "87019":
                        case "87019P":
                        case "87019R":
                        case "87018P":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                    break;

                                case 2:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + Var.BooleanStr[Convert.ToInt16(cmdStr.Substring(3, 1))]);
                                    break;

                                case 3:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100f));
                                    break;

                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                    // 87018P alarm limits are divided by 10, while the other
                                    // modules in this group are divided by 100.
                                    if (idStr == "87018P")
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10f)); //Alarm Limit
                                    else
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100f)); //Alarm Limit
                                    break;

                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;
                                case 20:
                                case 21:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                    // The byte at offset 7 is treated as a signed 8-bit value: 128
                                    // and above are shifted down by 256. For example, "F6" = 246
                                    // becomes -10, then /10 gives -1, which prints "-01.00".
                                    if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) < 128)
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10f) + ""); //Alarm Limit
                                    else
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 256) / 10f) + ""); //Alarm Limit
                                    break;
                            }
                            break;
                        case "87015":
                        case "87015P":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                    // The byte is signed, as for 87019: "F6" prints "-01.00".
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + string.Format("{0:00.00}", (sbyte)Convert.ToByte(cmdStr.Substring(7, 2), 16) / 10f));
                                    break;
                            }
                            break;
                        case "87016":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 2:
                                case 3:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;

                                case 4:
                                    // Only bit 4 (0x10) of the hex byte at offset 3 selects the
                                    // rate: set means 10 Hz and clear means 2 Hz. For example,
                                    // "13" is 10 Hz and "03" is 2 Hz.
                                    if ((Convert.ToInt16(cmdStr.Substring(3, 2), 16) & 16) == 16)
                                        lst.Add("MODULE_SAMPLE_RATE=10 Hz");
                                    else
                                        lst.Add("MODULE_SAMPLE_RATE=2 Hz");
                                    break;
                                case 5:
                                    short multiiply;
                                    multiiply = Convert.ToInt16(cmdStr.Substring(4, 2), 16);

                                    // Only the values 0 to 3 produce a line. Bit 0 marks CH0 and
                                    // bit 1 marks CH1 as half bridge. Any other value adds
                                    // nothing.
                                    if (multiiply == 0)
                                        lst.Add("CH:0 Full Bridge  CH:1 Full Bridge");
                                    else
                                        if (multiiply == 1)
                                            lst.Add("CH:0 Half Bridge  CH:1 Full Bridge");
                                        else
                                            if (multiiply == 2)
                                                lst.Add("CH:0 Full Bridge  CH:1 Half Bridge");
                                            else
                                                if (multiiply == 3)
                                                    lst.Add("CH:0 Half Bridge  CH:1 Half Bridge");
                                    break;
                                case 6:
                                    // The seven characters at offset 3 are copied as they are,
                                    // without parsing.
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 7) + " V");
                                    break;
                                case 7:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                                case 8:
                                    short DO_Status;
                                    // This is parsed as hex, so any non-zero digit from 1 to F
                                    // means enabled.
                                    DO_Status = Convert.ToInt16(cmdStr.Substring(3, 1), 16);

                                    if (DO_Status == 0)
                                        lst.Add("LINEAR_MAPPING_STATUS=Disable Linear Mapping");
                                    else
                                        lst.Add("LINEAR_MAPPING_STATUS=Enable Linear Mapping");
                                    break;

                                case 9:
                                    // The eight mapping values at indices 9 to 16 each copy seven
                                    // characters starting at offset 6.
                                    lst.Add("CH0_LO_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 10:
                                    lst.Add("CH0_HI_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;
                                case 11:
                                    lst.Add("CH0_LO_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 12:
                                    lst.Add("CH0_HI_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 13:
                                    lst.Add("CH1_LO_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 14:
                                    lst.Add("CH1_HI_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;
                                case 15:
                                    lst.Add("CH1_LO_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 16:
                                    lst.Add("CH1_HI_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                    break;

                                case 17:
                                    lst.Add("LOW_ALARM_LIMIT=" + cmdStr.Substring(4, 7));
                                    break;

                                case 18:
                                    lst.Add("HIGH_ALARM_LIMIT=" + cmdStr.Substring(4, 7));
                                    break;

                                case 19:
                                    // The alarm mode is recognised only by exact length plus
                                    // prefix. Length 7 with "DA" means disable, and length 8 with
                                    // "EAM" or "EAL" means momentary or latch. Anything else adds
                                    // no line.
                                    if (cmdStr.Length == 7 && cmdStr.Substring(2, 2) == "DA")
                                        lst.Add("ALARM_STATUS=Disable");
                                    else if (cmdStr.Length == 8 && cmdStr.Substring(2, 3) == "EAM")
                                        lst.Add("ALARM_STATUS=Momentary ");
                                    else if (cmdStr.Length == 8 && cmdStr.Substring(2, 3) == "EAL")
                                        lst.Add("ALARM_STATUS=Latch ");
                                    break;
                                case 20:
                                    // The two hex characters at offsets 3 and 5 are shown
                                    // unparsed, as the power-on value and the safe value.
                                    lst.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [ " + cmdStr.Substring(3, 2) + " ]" + "   SAFE_VALUE [ " + cmdStr.Substring(5, 2) + " ]");
                                    break;
                                case 21:
                                    // The digit at offset 3 is the status. The hex byte at offset
                                    // 4 holds the timer in tenths of a second. For example, "1E" =
                                    // 30 prints "03.0sec". There is no separator between the
                                    // status and "WDT_TIMER".
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                            }
                            break;
                        case "87005":
                        case "7005":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    lst.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                    // Indices 2 to 9 map to channels 0 to 7. For example, index 5
                                    // gives CH3.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 2) + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);

                                    break;
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                    // This uses the same signed-byte rule as other offsets: 128
                                    // and above minus 256, then /10. Indices 10 to 17 map to
                                    // channels 0 to 7.
                                    if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) < 128)
                                        lst.Add("CH" + (AutoConfigCmdIndex - 10) + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16)) / 10f) + "");
                                    else
                                        lst.Add("CH" + (AutoConfigCmdIndex - 10) + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 256) / 10f) + "");
                                    break;
                                case 18:
                                case 19:
                                case 20:
                                case 21:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                case 29:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                    // A 9-character command means the alarm is disabled. Longer
                                    // commands carry a seven-character limit at offset 4, a mode
                                    // letter at offset 13 and the DO channel at offset 15. Indices
                                    // 18 to 25 are low alarms for CH0 to CH7, and 26 to 33 are
                                    // high alarms for CH0 to CH7.
                                    if (cmdStr.Length == 9)
                                    {
                                        if (AutoConfigCmdIndex < 26)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 18) + "_LOW_ALARM=ALARM MODE [ DISABLE ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 26) + "_HIGH_ALARM=ALARM MODE [ DISABLE ]");
                                    }
                                    else if (cmdStr.Substring(13, 1) == "M")
                                    {
                                        if (AutoConfigCmdIndex < 26)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 18) + "_LOW_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ MOMENTARY ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 26) + "_HIGH_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ MOMENTARY ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                    }
                                    else if (cmdStr.Substring(13, 1) == "L")
                                    {
                                        if (AutoConfigCmdIndex < 26)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 18) + "_LOW_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ LATCH ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 26) + "_HIGH_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ LATCH ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                    }

                                    break;
                                case 34:
                                    lst.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [ " + cmdStr.Substring(3, 2) + " ]" + "   SAFE_VALUE [ " + cmdStr.Substring(5, 2) + " ]");
                                    break;
                                case 35:
                                    lst.Add("TEMPERATURE_MODE=[ " + cmdStr.Substring(3, 1) + " ]");
                                    break;
                                // Indices 36 to 59 and 61 are skipped, so they add nothing.
                                case 60:
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                                case 62:
                                    lst.Add("RESPONSE_DELAY_TIME=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                            }
                            break;
                        case "87019Z":
                        case "87018Z":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    break;
                                case 1:
                                    // For these modules the channel mask is four hex characters,
                                    // not two.
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=&" + cmdStr.Substring(3, 4) + "h");
                                    break;
                                case 2:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + Var.BooleanStr[Convert.ToInt16(cmdStr.Substring(3, 1))]);
                                    break;
                                case 3:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100f));
                                    break;
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                    // 87019Z divides alarm limits by 100, and 87018Z divides them
                                    // by 10.
                                    if (idStr == "87019Z")
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100f));
                                    else
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10f));
                                    break;
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 20:
                                case 21:
                                case 22:
                                case 23:
                                    lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                case 29:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                    if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) < 128)
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10f) + "");
                                    else
                                        lst.Add(AutoConfigTitle[slot][AutoConfigCmdIndex] + "=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 256) / 10f) + "");
                                    break;
                            }
                            break;
                        case "87026P":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    // The format from index 0 is kept across loop iterations. The
                                    // safe and power-on cases below read it, so index 0 must come
                                    // before them in the list. If it is missing, the value stays 0
                                    // and the seven-character form is used.
                                    se7062Format = (short)(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3);
                                    break;

                                case 1: //Channel 0 Set RANGE , SLEW rate
                                case 8:
                                    // Each channel takes a block of 7 indices, so (index - 1) / 7
                                    // gives the channel. For example, index 8 gives CH1. The range
                                    // code is two hex characters at offset 4 and the slew rate is
                                    // one hex character at offset 6.
                                    lst.Add("CH" + ((AutoConfigCmdIndex - 1) / 7) + "_SET_RANGE_SLEW=Type Code=> [&" + cmdStr.Substring(4, 2) + "]h " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)] + " Slew Rate=> [" + cmdStr.Substring(6, 1) + "]h " + Var.gsSlewRate_Current[Convert.ToInt16(cmdStr.Substring(6, 1), 16)]);
                                    break;

                                case 2: //Channel 0 Safe value
                                case 9:
                                    // With format 2 the value is four characters wide. Any other
                                    // format uses seven.
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 7));
                                    break;

                                case 5: //Channel 0 Power on value
                                case 12:
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 7));
                                    break;

                                case 15: //Channel Enable status
                                    lst.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                    break;

                                case 16: //Channel 0 range code
                                case 17:
                                case 18:
                                case 19:
                                case 20:
                                case 21:
                                    // The channel number is the index minus 16. For example, index
                                    // 16 prints CH0 and index 21 prints CH5.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 16) + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;

                                case 22: //Channel 0 Alarm
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                case 29:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                    if (cmdStr.Length == 9)
                                    {
                                        // Indices 22 to 27 are low alarms for CH0 to CH5 and 28
                                        // to 33 are high alarms for CH0 to CH5.
                                        if (AutoConfigCmdIndex < 28)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 22) + "_LOW_ALARM=ALARM MODE [ DISABLE ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 28) + "_HIGH_ALARM=ALARM MODE [ DISABLE ]");
                                    }
                                    else if (cmdStr.Substring(13, 1) == "M")
                                    {
                                        if (AutoConfigCmdIndex < 28)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 22) + "_LOW_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ MOMENTARY ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 28) + "_HIGH_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ MOMENTARY ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                    }
                                    else if (cmdStr.Substring(13, 1) == "L")
                                    {
                                        if (AutoConfigCmdIndex < 28)
                                            lst.Add("CH" + (AutoConfigCmdIndex - 22) + "_LOW_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ LATCH ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                        else
                                            lst.Add("CH" + (AutoConfigCmdIndex - 28) + "_HIGH_ALARM=LIMIT VALUE [ " + (cmdStr.Substring(4, 7)) + " ]" + "ALARM MODE [ LATCH ]" + "ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                    }
                                    break;
                                case 34:
                                    // The bytes are wrapped as "&..h" here, unlike the 87016 and
                                    // 87005 forms.
                                    lst.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [&" + cmdStr.Substring(3, 2) + "h ]" + "   SAFE_VALUE [ &" + cmdStr.Substring(5, 2) + "h ]");
                                    break;
                                case 35:
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                                case 37:
                                    // The window removes the delay where the module has none
                                    // (ConfigCtrl): index 37 then holds the DI counter edge.
                                    if (AutoConfigTitle[slot][AutoConfigCmdIndex] == "RESPONSE_DELAY_TIME")
                                        lst.Add("RESPONSE_DELAY_TIME=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                            }
                            break;
                        case "87028C":
                        case "87028U":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    // This is set at index 0 and read later by the safe and
                                    // power-on cases, so ordering matters.
                                    se7062Format = (short)(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3);
                                    break;

                                case 1: //Channel 0 Set RANGE , SLEW rate
                                case 8:
                                case 15:
                                case 22:
                                case 29:
                                case 36:
                                case 43:
                                case 50:
                                    // The range code here is a single hex character at offset 4,
                                    // not two, naming the AO range 0x30 + the digit, followed by
                                    // the slew rate at offset 5. Index 50
                                    // gives (50 - 1) / 7 = CH7.
                                    lst.Add("CH" + ((AutoConfigCmdIndex - 1) / 7) + "_SET_RANGE_SLEW=Type Code=> [&" + cmdStr.Substring(4, 1) + "]h " + Var.gsRangeCode[0x30 + Convert.ToInt16(cmdStr.Substring(4, 1), 16)] + " Slew Rate=> [" + cmdStr.Substring(5, 1) + "]h " + Var.gsSlewRate_Current[Convert.ToInt16(cmdStr.Substring(5, 1), 16)]);
                                    break;

                                case 2: //Channel 0 Safe value
                                case 9:
                                case 16:
                                case 23:
                                case 30:
                                case 37:
                                case 44:
                                case 51:
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=&" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 7));
                                    break;

                                case 5: //Channel 0 Power on value
                                case 12:
                                case 19:
                                case 26:
                                case 33:
                                case 40:
                                case 47:
                                case 54:
                                    // (index - 5) / 7 gives the channel. For example, index 54
                                    // gives CH7.
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=&" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 7));
                                    break;
                                case 57:
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                            }
                            break;
                        case "87024C":
                        case "87024U":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                    se7062Format = (short)(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3);
                                    break;
                                case 1: //Channel 0 Set RANGE , SLEW rate
                                case 8:
                                case 15:
                                case 22:
                                    lst.Add("CH" + ((AutoConfigCmdIndex - 1) / 7) + "_SET_RANGE_SLEW=Type Code=> [&" + cmdStr.Substring(4, 1) + "]h " + Var.gsRangeCode[0x30 + Convert.ToInt16(cmdStr.Substring(4, 1), 16)] + " Slew Rate=> [" + cmdStr.Substring(5, 1) + "]h " + Var.gsSlewRate_Current[Convert.ToInt16(cmdStr.Substring(5, 1), 16)]);
                                    break;

                                case 2: //Channel 0 Safe value
                                case 9:
                                case 16:
                                case 23:
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=&" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 2) / 7) + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 7));
                                    break;

                                case 5: //Channel 0 Power on value
                                case 12:
                                case 19:
                                case 26:
                                    if (se7062Format == 2)
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=&" + cmdStr.Substring(5, 4));
                                    else
                                        lst.Add("CH" + ((AutoConfigCmdIndex - 5) / 7) + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 7));
                                    break;
                                case 29:
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                            }
                            break;
                        case "87024":
                        case "87024D":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    // The masked value is converted back to Int16 before indexing.
                                    // The result is the same as with the other modules.
                                    lst.Add("      Format=> " + Var.formatString[Convert.ToInt16(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3)]);
                                    break;

                                case 4: //Safe Value
                                case 14:
                                case 24:
                                case 34:
                                    // Each channel takes a block of 10 indices. For example, index
                                    // 34 gives (34 - 4) / 10 = CH3, and index 39 gives (39 - 9) /
                                    // 10 = CH3.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 4) / 10 + "_AO_SAFE_VALUE=" + cmdStr.Substring(3, 7));
                                    break;
                                case 9: //Power On Value
                                case 19:
                                case 29:
                                case 39:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 9) / 10 + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(3, 7));
                                    break;
                                case 41: //wdt setting
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;

                            }
                            break;
                        case "87054":
                        case "87042":
                        case "87055":
                        case "87063":
                        case "87041":
                        case "87037":
                        case "87057P":
                        case "87057":
                        case "87061":
                        case "87064":
                        case "87065":
                        case "87066":
                        case "87068":
                        case "87069":
                        case "87211":
                            switch (AutoConfigCmdIndex)
                            {
                                case 4: //Safe Value
                                    // This drops the first two characters and the last three. For
                                    // example, a 9-character command yields four characters. A
                                    // command shorter than 5 characters throws.
                                    lst.Add("DO_SAFE_VALUE=&" + cmdStr.Substring(2, cmdStr.Length - 5) + "h");
                                    break;
                                case 9: //Power on value
                                    lst.Add("DO_POWER_ON_VALUE=&" + cmdStr.Substring(2, cmdStr.Length - 5) + "h");
                                    break;
                                case 11://WDT
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                            }
                            break;
                        case "87082":
                            switch (AutoConfigCmdIndex)
                            {
                                case 0:
                                    lst.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                    // Masking bit 2 and dividing by 4 leaves only 0 or 1 as the
                                    // cfGateStr index. For example, "04" gives 1 and "03" gives 0.
                                    lst.Add("      Freq. Gate Time=> " + Var.cfGateStr[(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 4) / 4]);
                                    break;

                                case 1: //input mode
                                    // Input modes other than 0 to 3 add nothing.
                                    switch (cmdStr.Substring(3, 1))
                                    {
                                        case "0":
                                            lst.Add("INPUT_MODE=CH0:NON-ISOLATED; CH1:NON-ISOLATED");
                                            break;
                                        case "1":
                                            lst.Add("INPUT_MODE=CH0:    ISOLATED; CH1:    ISOLATED");
                                            break;
                                        case "2":
                                            lst.Add("INPUT_MODE=CH0:NON-ISOLATED; CH1:    ISOLATED");
                                            break;
                                        case "3":
                                            lst.Add("INPUT_MODE=CH0:    ISOLATED; CH1:NON-ISOLATED");
                                            break;
                                    }
                                    break;
                                case 2: //low trigger level
                                    // These two digits are parsed as decimal, not hex, and then
                                    // divided by 10. For example, "25" prints "2.5VOLT".
                                    lst.Add("LOW_TRIGGER_LEVEL=" + string.Format("{0:0.0}", Convert.ToInt16(cmdStr.Substring(4, 2)) / 10f) + "VOLT");
                                    break;
                                case 3: //high trigger level
                                    lst.Add("HIGH_TRIGGER_LEVEL=" + string.Format("{0:0.0}", Convert.ToInt16(cmdStr.Substring(4, 2)) / 10f) + "VOLT");
                                    break;
                                case 4: //Filter
                                    // The digit at offset 3 is parsed as decimal, so it must be a
                                    // valid index into checksumStr.
                                    lst.Add("FILTER_STATUS=" + Var.checksumStr[(Convert.ToInt16(cmdStr.Substring(3, 1)))]);
                                    break;

                                case 5:  //low width
                                    lst.Add("LOW_LEVEL_MIN_WIDTH=" + cmdStr.Substring(4, 5) + "us");
                                    break;

                                case 6: //high width
                                    lst.Add("HIGH_LEVEL_MIN_WIDTH=" + cmdStr.Substring(4, 5) + "us");
                                    break;

                                case 7:  //ch0 max count
                                case 8:  //ch1 max count
                                    // The eight characters at offset 4 are copied without parsing.
                                    // Indices 7 and 8 are CH0 and CH1.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 7) + " _MAX_COUNTER=" + cmdStr.Substring(4, 8) + "h");
                                    break;

                                case 9:  //ch0 pre count
                                case 10:  //ch1 pre count
                                    lst.Add("CH" + (AutoConfigCmdIndex - 9) + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                    break;
                                case 11:  //ch0 count status
                                case 12:  //ch1 count status
                                    lst.Add("CH" + (AutoConfigCmdIndex - 11) + "_COUNT_STATUS=" + Var.checksumStr[(Convert.ToInt16(cmdStr.Substring(4, 1)))]);
                                    break;
                                case 15:  //Gate mode
                                    lst.Add("GATE_MODE=" + Var.cfGateModeStr[Convert.ToInt16(cmdStr.Substring(3, 1))]);
                                    break;
                                case 16:  //Alarm mode
                                    lst.Add("ALARM_MODE=" + cmdStr.Substring(3, 1));
                                    // The alarm mode from index 16 is kept for indices 18 to 21.
                                    // If it is missing or comes later, mode 0 is used.
                                    alarmType = Convert.ToInt16(cmdStr.Substring(3, 1));
                                    break;
                                case 17:  //DO
                                    // Only offset 5 is checked. Values 0 to 3 are a bitmask where
                                    // bit 0 is DO0 and bit 1 is DO1. Other values add nothing.
                                    switch (cmdStr.Substring(5, 1))
                                    {
                                        case "0":
                                            lst.Add("DO_OUTPUT=DO0: OFF; DO1: OFF");
                                            break;
                                        case "1":
                                            lst.Add("DO_OUTPUT=DO0: ON; DO1: OFF");
                                            break;
                                        case "2":
                                            lst.Add("DO_OUTPUT=DO0: OFF; DO1: ON");
                                            break;
                                        case "3":
                                            lst.Add("DO_OUTPUT=DO0: ON; DO1: ON");
                                            break;
                                    }
                                    break;
                                case 18:       //value 0 = low alarm     1 = hi alarm
                                case 19:       //value 0 = low low alarm 1 = hi hi alarm
                                    // In mode 0 the two values are numbered 0 and 1. In any other
                                    // mode, index 18 is the high alarm and index 19 is the
                                    // high-high alarm.
                                    if (alarmType == 0)
                                        lst.Add("ALARM_VALUE_" + (AutoConfigCmdIndex - 18) + "=" + cmdStr.Substring(4, 8) + "h");
                                    else
                                    {
                                        if (AutoConfigCmdIndex == 18)
                                            lst.Add("HI_ALARM_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                        else
                                            lst.Add("HI_HI_ALARM_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                    }
                                    break;
                                case 20:  //Alarm Status
                                case 21:
                                    // In mode 0 only the letter at offset 2 matters. In other
                                    // modes "EAM" or "EAL" is needed, and other text adds nothing.
                                    if (alarmType == 0)
                                    {
                                        if (cmdStr.Substring(2, 1) == "E")
                                            lst.Add("ALARM_STATUS_" + (AutoConfigCmdIndex - 20) + "=ENABLE_ALARM");
                                        else
                                            lst.Add("ALARM_STATUS_" + (AutoConfigCmdIndex - 20) + "=DISABLE_ALARM");
                                    }
                                    else
                                    {
                                        if (cmdStr.Substring(2, 1) == "D")
                                            lst.Add("ALARM_STATUS=DISABLE_ALARM");
                                        else if (cmdStr.Length >= 5 && cmdStr.Substring(2, 3) == "EAM")
                                            lst.Add("ALARM_STATUS=MOMENTARY_ALARM");
                                        else if (cmdStr.Length >= 5 && cmdStr.Substring(2, 3) == "EAL")
                                            lst.Add("ALARM_STATUS=LATCH_ALARM");
                                    }
                                    break;
                            }
                            break;


                        case "87088":
                            switch (AutoConfigCmdIndex)
                            {
                                case 1:
                                    // Unlike the other modules, this mask has no leading "&".
                                    lst.Add("CHANNEL_ENABLE_STATUS=" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 2: //DI Reverse
                                    lst.Add("DIREVERSE=" + cmdStr.Substring(3, 2));
                                    break;
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 3) + "_MAXCOUNT=" + cmdStr.Substring(4, 8) + "h");
                                    break;
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 11) + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                    break;
                                case 27:
                                case 28:
                                case 29:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                    // Each PWM group covers 8 channels. For example, index 30
                                    // gives CH3 frequency and index 42 gives CH7 duty.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 27) + "_PWM_FREQUENCY=" + cmdStr.Substring(5, 6));
                                    break;
                                case 35:
                                case 36:
                                case 37:
                                case 38:
                                case 39:
                                case 40:
                                case 41:
                                case 42:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 35) + "_PWM_DUTY=" + cmdStr.Substring(5, 4));
                                    break;
                                case 43:
                                case 44:
                                case 45:
                                case 46:
                                case 47:
                                case 48:
                                case 49:
                                case 50:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 43) + "_PWM_PULSECNT=" + cmdStr.Substring(5, 4));
                                    break;
                                case 51:
                                case 52:
                                case 53:
                                case 54:
                                case 55:
                                case 56:
                                case 57:
                                case 58:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 51) + "_PWM_PULSEMODE=" + cmdStr.Substring(5, 1));
                                    break;
                                case 59:
                                case 60:
                                case 61:
                                case 62:
                                case 63:
                                case 64:
                                case 65:
                                case 66:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 59) + "_PWM_TRIGSTATE=" + cmdStr.Substring(5, 1));
                                    break;
                                case 67:
                                case 68:
                                case 69:
                                case 70:
                                case 71:
                                case 72:
                                case 73:
                                case 74:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 67) + "_PWM_SYNCSTATE=" + cmdStr.Substring(5, 1));
                                    break;
                                case 75:
                                    lst.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", ((Convert.ToInt16(cmdStr.Substring(4, 2), 16)) / 10.0f)) + "sec");
                                    break;
                                case 77:
                                    // Without the delay (ConfigCtrl removes it) index 77 holds SAVE_PWM.
                                    if (AutoConfigTitle[slot][AutoConfigCmdIndex] == "RESPONSE_DELAY_TIME")
                                        lst.Add("RESPONSE_DELAY_TIME=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                            }
                            break;
                        case "87084":
                            switch (AutoConfigCmdIndex)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                    // Indices 1 to 8 map to CH0 to CH7. There is no underscore
                                    // before INPUT_MODE.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 1) + "INPUT_MODE[" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                    break;
                                case 9:
                                    lst.Add("XOR=" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 10:
                                    lst.Add("MODULE_LPFSTATUS=" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 11) + "_LOWPASSFILTERTIME=" + cmdStr.Substring(3, 6));
                                    break;
                                case 19:
                                    lst.Add("MODULE_FREQMODE=" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 20:
                                    // The hex byte counts units of 100 ms. For example, "05"
                                    // prints "500ms".
                                    lst.Add("MODULE_FREQTIMEOUT=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16) * 100) + "ms");
                                    break;
                                case 21:
                                    lst.Add("MODULE_STOPONOVERFLOW=" + cmdStr.Substring(4, 2) + "h");
                                    break;
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                case 29:
                                    // The max count is shown without the "h" suffix that the
                                    // preset value uses.
                                    lst.Add("CH" + (AutoConfigCmdIndex - 22) + "_MAXCOUNT=" + cmdStr.Substring(4, 8));
                                    break;
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 35:
                                case 36:
                                case 37:
                                    lst.Add("CH" + (AutoConfigCmdIndex - 30) + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                    break;
                                case 38:
                                    lst.Add("MODULE_COUNTSTATUS=" + cmdStr.Substring(3, 2) + "h");
                                    break;
                                case 47:
                                    lst.Add("MODULE_BATTERY_BACKUP=" + cmdStr.Substring(4, 2) + "h");
                                    break;
                                case 48:
                                    lst.Add("RESPONSE_DELAY_TIME=" + Convert.ToInt16(cmdStr.Substring(4, 2), 16) + " ms");
                                    break;
                            }
                            break;
                    }
                }
            }

            // The list is returned even when nothing was added, never null.
            return lst;
        }

    }
}
