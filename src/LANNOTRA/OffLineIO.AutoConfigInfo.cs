/*
 * Maps an I/O module's identifier to two parallel lists, configuration item names in ConfigTitle
 * and command strings in ConfigCmd, and reports whether the identifier has such lists at all. One
 * switch over io.module.ID picks a branch. Each branch sets the result to true and appends its
 * names and commands in matching order, so the n-th title and the n-th command added by one call
 * sit at the same offset. Some branches lengthen or shorten their lists using TT, aiCh, the
 * Firmware value passed through Utility.ToFirmware, or a letter D in the identifier. An unmatched
 * identifier leaves both lists untouched and returns false.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class OffLineIO
    {
        /// <summary>
        /// Appends rather than replaces, so entries already in ConfigTitle and ConfigCmd stay in
        /// front, and calling twice for the same module doubles both lists. In every matched branch
        /// the two lists grow by the same count, so a title and a command can be paired by their
        /// offset from where this call began adding. For a matched identifier neither list may be
        /// null. The first Add in every branch goes to ConfigTitle, so a null ConfigCmd fails only
        /// after ConfigTitle has already gained entries. Only the 7005 branch changes io itself.
        /// </summary>
        private static bool LoadAutoConfigInfo(CIO io, List<string> ConfigTitle, List<string> ConfigCmd)
        {
            // Starts false and is set to true at the top of each case, so only the default branch
            // can return false.
            bool SupportAutoConfig = false;
            // Matching is exact and case-sensitive on the whole string. A null ID matches no case
            // label and goes to default, which returns false and leaves the lists unchanged.
            // Several labels share one branch, and C# allows each label only once in a switch, so
            // moving an identifier to another group means removing it from its old one.
            switch (io.module.ID)
            {
                // Shared by 87082 and 7080. When TT is 81 this branch adds four titles and four
                // commands; for any other TT it adds twenty-two of each. The split is decided
                // twice, once for titles and once for commands, by the same test. Both tests must
                // change together, or the lists stop lining up.
                case "87082":
                case "7080":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("INPUT_MODE");
                    ConfigTitle.Add("LOW_TRIGGER_LEVEL");
                    ConfigTitle.Add("HIGH_TRIGGER_LEVEL");
                    // With TT equal to 81 the title list ends at HIGH_TRIGGER_LEVEL. The command
                    // block below uses the identical test.
                    if (io.TT != 81)
                    {
                        ConfigTitle.Add("FILTER_STATUS");
                        ConfigTitle.Add("LOW_LEVEL_MIN_WIDTH");
                        ConfigTitle.Add("HIGH_LEVEL_MAX_WIDTH");
                        ConfigTitle.Add("CH0_MAX_COUNTER");
                        ConfigTitle.Add("CH1_MAX_COUNTER");
                        ConfigTitle.Add("CH0_PRESET_COUNTER");
                        ConfigTitle.Add("CH1_PRESET_COUNTER");
                        ConfigTitle.Add("CH0_COUNT_STATUS");
                        ConfigTitle.Add("CH1_COUNT_STATUS");
                        ConfigTitle.Add("CH0_RESET_COUNTER");
                        ConfigTitle.Add("CH1_RESET_COUNTER");
                        ConfigTitle.Add("GATE_MODE");
                        ConfigTitle.Add("CF_ALARM_MODE");
                        ConfigTitle.Add("CF_DO_OUTPUT");
                        ConfigTitle.Add("CH0_CF_ALARM_VALUE");
                        ConfigTitle.Add("CH1_CF_ALARM_VALUE");
                        ConfigTitle.Add("CH0_CF_ALARM_STATUS");
                        ConfigTitle.Add("CH1_CF_ALARM_STATUS");
                    }

                    // Commands follow the title order above: entry n of this block belongs with
                    // title n. These first four are added whatever TT holds.
                    ConfigCmd.Add("2501500A0021F");   //Module_Config
                    ConfigCmd.Add("24B021F");   //Input_Mode
                    ConfigCmd.Add("241L0821F");   //Low_Trigger_Level
                    ConfigCmd.Add("241H2421F");   //High_Trigger_Level
                    // This must stay the same test as the one guarding the titles. Otherwise
                    // ConfigCmd would carry eighteen entries that have no title, or ConfigTitle
                    // eighteen that have no command.
                    if (io.TT != 81)
                    {
                        ConfigCmd.Add("244121F");   //FilterStatus
                        ConfigCmd.Add("240L0000221F");   //Low_Level_Min_Width
                        ConfigCmd.Add("240H0000221F");   //High_Level_Max_Width
                        // The CH0/CH1 pairs here follow the order of the paired titles. Within
                        // each pair, except the CF alarm values, the two strings differ in a
                        // single character, 0 for CH0 and 1 for CH1.
                        ConfigCmd.Add("2430FFFFFFFF21F");   //Max_Counter
                        ConfigCmd.Add("2431FFFFFFFF21F");
                        ConfigCmd.Add("40P00000000021F");   //Preset_Counter
                        ConfigCmd.Add("40P10000000021F");
                        ConfigCmd.Add("2450121F");   //Count_Status
                        ConfigCmd.Add("2451121F");
                        ConfigCmd.Add("246021F");   //Reset_Counter
                        ConfigCmd.Add("246121F");
                        ConfigCmd.Add("24A221F");   //Gate_Mode
                        ConfigCmd.Add("7EA021F");   //CF_Alarm_Mode
                        ConfigCmd.Add("40DO0021F");   //CF_DO_Output
                        // Unlike the other pairs, these two strings differ by a letter, P in the
                        // first and S in the second, not by a 0/1 digit. By position the first
                        // still goes with CH0_CF_ALARM_VALUE and the second with
                        // CH1_CF_ALARM_VALUE.
                        ConfigCmd.Add("40PAFFFFFFFF21F");   //CF_Alarm_Value
                        ConfigCmd.Add("40SAFFFFFFFF21F");
                        ConfigCmd.Add("40DA021F");   //CF_Alarm_Status
                        ConfigCmd.Add("40DA121F");
                    }
                    // Worked count: with TT of 5, each list gains 4 + 18 = 22 entries. With TT of
                    // 81, each gains 4.
                    break;
                // Shared by 87084 and 7084, with no conditions. The branch adds 49 titles and 49
                // commands in this order: module, eight input ranges, XOR and filter status, eight
                // filter times, three module-wide frequency items, eight maximum counters, eight
                // preset counters, one enable entry, eight reset counters, then battery backup and
                // response delay.
                case "87084":
                case "7084":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("MODULE_XOR");
                    ConfigTitle.Add("FILTER_STATUS");
                    ConfigTitle.Add("CH0_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH1_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH2_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH3_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH4_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH5_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH6_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH7_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("MODULE_FREQMODE");
                    ConfigTitle.Add("MODULE_FREQTIMEOUT");
                    ConfigTitle.Add("MODULE_STOPONOVERFLOW");
                    ConfigTitle.Add("CH0_MAX_COUNTER");
                    ConfigTitle.Add("CH1_MAX_COUNTER");
                    ConfigTitle.Add("CH2_MAX_COUNTER");
                    ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER");
                    ConfigTitle.Add("CH5_MAX_COUNTER");
                    ConfigTitle.Add("CH6_MAX_COUNTER");
                    ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER");
                    ConfigTitle.Add("CH1_PRESET_COUNTER");
                    ConfigTitle.Add("CH2_PRESET_COUNTER");
                    ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER");
                    ConfigTitle.Add("CH5_PRESET_COUNTER");
                    ConfigTitle.Add("CH6_PRESET_COUNTER");
                    ConfigTitle.Add("CH7_PRESET_COUNTER");
                    // ENABLE_COUNTSTATUS is a single module-wide entry here, whereas the 7080
                    // branch lists count status per channel. Its command, commented Enable_Status,
                    // sits at the same offset, between the preset and reset blocks.
                    ConfigTitle.Add("ENABLE_COUNTSTATUS");
                    ConfigTitle.Add("CH0_RESET_COUNTER");
                    ConfigTitle.Add("CH1_RESET_COUNTER");
                    ConfigTitle.Add("CH2_RESET_COUNTER");
                    ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER");
                    ConfigTitle.Add("CH5_RESET_COUNTER");
                    ConfigTitle.Add("CH6_RESET_COUNTER");
                    ConfigTitle.Add("CH7_RESET_COUNTER");
                    ConfigTitle.Add("BATTERY_BACKUP_STATUS");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    //Step 2: 指令內容
                    ConfigCmd.Add("2501500A0021F");   //Module_Config
                    // In the eight input range strings, the character after C steps from 0 to 7 in
                    // step with the CH0 to CH7 titles. The characters after R are the same for all
                    // eight.
                    ConfigCmd.Add("247C0R5021F");   //Input_Range
                    ConfigCmd.Add("247C1R5021F");
                    ConfigCmd.Add("247C2R5021F");
                    ConfigCmd.Add("247C3R5021F");
                    ConfigCmd.Add("247C4R5021F");
                    ConfigCmd.Add("247C5R5021F");
                    ConfigCmd.Add("247C6R5021F");
                    ConfigCmd.Add("247C7R5021F");
                    ConfigCmd.Add("24X0021F");  //87084 Xor
                    ConfigCmd.Add("2440021F");  //FilterStatus
                    // The filter time strings step their fourth character from 0 to 7, matching
                    // CH0_LOWPASS_FILTERTIME through CH7_LOWPASS_FILTERTIME.
                    ConfigCmd.Add("24000000121F");   //LowPassFilter
                    ConfigCmd.Add("24010000121F");
                    ConfigCmd.Add("24020000121F");
                    ConfigCmd.Add("24030000121F");
                    ConfigCmd.Add("24040000121F");
                    ConfigCmd.Add("24050000121F");
                    ConfigCmd.Add("24060000121F");
                    ConfigCmd.Add("24070000121F");
                    // These three module-wide entries sit at the offsets of MODULE_FREQMODE,
                    // MODULE_FREQTIMEOUT and MODULE_STOPONOVERFLOW, in that order.
                    ConfigCmd.Add("40FH0021F");   //FreqMode
                    ConfigCmd.Add("40FT0A21F");   //TimeOut
                    ConfigCmd.Add("40SCFF21F");   //87084 StopOverFlow
                    ConfigCmd.Add("2430FFFFFFFF21F");   //Max_Counter
                    ConfigCmd.Add("2431FFFFFFFF21F");
                    ConfigCmd.Add("2432FFFFFFFF21F");
                    ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F");
                    ConfigCmd.Add("2435FFFFFFFF21F");
                    ConfigCmd.Add("2436FFFFFFFF21F");
                    ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F");   //Preset_Counter
                    ConfigCmd.Add("40P10000000021F");
                    ConfigCmd.Add("40P20000000021F");
                    ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F");
                    ConfigCmd.Add("40P50000000021F");
                    ConfigCmd.Add("40P60000000021F");
                    ConfigCmd.Add("40P70000000021F");
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("246021F");   //Reset_Counter
                    ConfigCmd.Add("246121F");
                    ConfigCmd.Add("246221F");
                    ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F");
                    ConfigCmd.Add("246521F");
                    ConfigCmd.Add("246621F");
                    ConfigCmd.Add("246721F");
                    // The last two commands pair with BATTERY_BACKUP_STATUS and
                    // RESPONSE_DELAY_TIME. This brings ConfigCmd to 49 entries, the same as
                    // ConfigTitle.
                    ConfigCmd.Add("40BB0021F");   //87084 Battery_Backup_Status
                    ConfigCmd.Add("7ERD0021F");   //87084 Response_Delay_Time
                    break;
                // Shared by 87088 and 7088, adding 79 titles and 79 commands. Module, enable
                // status and DI_REVERSE come first. Then come three eight-channel counter blocks
                // (24 entries), six eight-channel PWM blocks (48 entries), and finally four
                // module-wide entries at offsets 75 to 78.
                case "87088":
                case "7088":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("DI_REVERSE");
                    ConfigTitle.Add("CH0_MAX_COUNTER");
                    ConfigTitle.Add("CH1_MAX_COUNTER");
                    ConfigTitle.Add("CH2_MAX_COUNTER");
                    ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER");
                    ConfigTitle.Add("CH5_MAX_COUNTER");
                    ConfigTitle.Add("CH6_MAX_COUNTER");
                    ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER");
                    ConfigTitle.Add("CH1_PRESET_COUNTER");
                    ConfigTitle.Add("CH2_PRESET_COUNTER");
                    ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER");
                    ConfigTitle.Add("CH5_PRESET_COUNTER");
                    ConfigTitle.Add("CH6_PRESET_COUNTER");
                    ConfigTitle.Add("CH7_PRESET_COUNTER");
                    ConfigTitle.Add("CH0_RESET_COUNTER");
                    ConfigTitle.Add("CH1_RESET_COUNTER");
                    ConfigTitle.Add("CH2_RESET_COUNTER");
                    ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER");
                    ConfigTitle.Add("CH5_RESET_COUNTER");
                    ConfigTitle.Add("CH6_RESET_COUNTER");
                    ConfigTitle.Add("CH7_RESET_COUNTER");
                    ConfigTitle.Add("CH0_PWM_FREQUENCY");
                    ConfigTitle.Add("CH1_PWM_FREQUENCY");
                    ConfigTitle.Add("CH2_PWM_FREQUENCY");
                    ConfigTitle.Add("CH3_PWM_FREQUENCY");
                    ConfigTitle.Add("CH4_PWM_FREQUENCY");
                    ConfigTitle.Add("CH5_PWM_FREQUENCY");
                    ConfigTitle.Add("CH6_PWM_FREQUENCY");
                    ConfigTitle.Add("CH7_PWM_FREQUENCY");
                    ConfigTitle.Add("CH0_PWM_DUTY");
                    ConfigTitle.Add("CH1_PWM_DUTY");
                    ConfigTitle.Add("CH2_PWM_DUTY");
                    ConfigTitle.Add("CH3_PWM_DUTY");
                    ConfigTitle.Add("CH4_PWM_DUTY");
                    ConfigTitle.Add("CH5_PWM_DUTY");
                    ConfigTitle.Add("CH6_PWM_DUTY");
                    ConfigTitle.Add("CH7_PWM_DUTY");
                    ConfigTitle.Add("CH0_PWM_PULSECNT");
                    ConfigTitle.Add("CH1_PWM_PULSECNT");
                    ConfigTitle.Add("CH2_PWM_PULSECNT");
                    ConfigTitle.Add("CH3_PWM_PULSECNT");
                    ConfigTitle.Add("CH4_PWM_PULSECNT");
                    ConfigTitle.Add("CH5_PWM_PULSECNT");
                    ConfigTitle.Add("CH6_PWM_PULSECNT");
                    ConfigTitle.Add("CH7_PWM_PULSECNT");
                    ConfigTitle.Add("CH0_PWM_PULSEMODE");
                    ConfigTitle.Add("CH1_PWM_PULSEMODE");
                    ConfigTitle.Add("CH2_PWM_PULSEMODE");
                    ConfigTitle.Add("CH3_PWM_PULSEMODE");
                    ConfigTitle.Add("CH4_PWM_PULSEMODE");
                    ConfigTitle.Add("CH5_PWM_PULSEMODE");
                    ConfigTitle.Add("CH6_PWM_PULSEMODE");
                    ConfigTitle.Add("CH7_PWM_PULSEMODE");
                    ConfigTitle.Add("CH0_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH1_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH2_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH3_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH4_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH5_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH6_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH7_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH0_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH1_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH2_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH3_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH4_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH5_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH6_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH7_PWM_SYNCSTATE");
                    // These four titles close the list at offsets 75 to 78. They line up with the
                    // last four commands, which are commented as selecting power-on values, saving
                    // to EEPROM, response delay and saving PWM.
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SAVE_PWM");

                    // Command order mirrors the titles: module, enable status, DI reverse, then
                    // the counter blocks and the PWM blocks. In each block one character steps
                    // from 0 to 7 across the eight entries.
                    ConfigCmd.Add("2501500A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("7ED0121F");  //DI_Reverse
                    ConfigCmd.Add("2430FFFFFFFF21F");   //Max_Counter
                    ConfigCmd.Add("2431FFFFFFFF21F");
                    ConfigCmd.Add("2432FFFFFFFF21F");
                    ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F");
                    ConfigCmd.Add("2435FFFFFFFF21F");
                    ConfigCmd.Add("2436FFFFFFFF21F");
                    ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F");   //Preset_Counter
                    ConfigCmd.Add("40P10000000021F");
                    ConfigCmd.Add("40P20000000021F");
                    ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F");
                    ConfigCmd.Add("40P50000000021F");
                    ConfigCmd.Add("40P60000000021F");
                    ConfigCmd.Add("40P70000000021F");
                    ConfigCmd.Add("246021F");   //Reset_Counter
                    ConfigCmd.Add("246121F");
                    ConfigCmd.Add("246221F");
                    ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F");
                    ConfigCmd.Add("246521F");
                    ConfigCmd.Add("246621F");
                    ConfigCmd.Add("246721F");
                    // In every PWM string the character after C steps from 0 to 7 with the channel
                    // titles. The letter after it is F, D, P, M, T or N across the six blocks, in
                    // the same order as the FREQUENCY, DUTY, PULSECNT, PULSEMODE, TRIGSTATE and
                    // SYNCSTATE titles.
                    ConfigCmd.Add("24C0F00100021F");    //PWM0_Frequency
                    ConfigCmd.Add("24C1F00100021F");    //PWM1_Frequency
                    ConfigCmd.Add("24C2F00100021F");    //PWM2_Frequency
                    ConfigCmd.Add("24C3F00100021F");    //PWM3_Frequency
                    ConfigCmd.Add("24C4F00100021F");    //PWM4_Frequency
                    ConfigCmd.Add("24C5F00100021F");    //PWM5_Frequency
                    ConfigCmd.Add("24C6F00100021F");    //PWM6_Frequency
                    ConfigCmd.Add("24C7F00100021F");    //PWM7_Frequency
                    ConfigCmd.Add("24C0D50.021F");  //PWM0_Duty
                    ConfigCmd.Add("24C1D50.021F");  //PWM1_Duty
                    ConfigCmd.Add("24C2D50.021F");  //PWM2_Duty
                    ConfigCmd.Add("24C3D50.021F");  //PWM3_Duty
                    ConfigCmd.Add("24C4D50.021F");  //PWM4_Duty
                    ConfigCmd.Add("24C5D50.021F");  //PWM5_Duty
                    ConfigCmd.Add("24C6D50.021F");  //PWM6_Duty
                    ConfigCmd.Add("24C7D50.021F");  //PWM7_Duty
                    ConfigCmd.Add("24C0P000121F");  //PWM0_Pulsecnt
                    ConfigCmd.Add("24C1P000121F");  //PWM1_Pulsecnt
                    ConfigCmd.Add("24C2P000121F");  //PWM2_Pulsecnt
                    ConfigCmd.Add("24C3P000121F");  //PWM3_Pulsecnt
                    ConfigCmd.Add("24C4P000121F");  //PWM4_Pulsecnt
                    ConfigCmd.Add("24C5P000121F");  //PWM5_Pulsecnt
                    ConfigCmd.Add("24C6P000121F");  //PWM6_Pulsecnt
                    ConfigCmd.Add("24C7P000121F");  //PWM7_Pulsecnt
                    ConfigCmd.Add("24C0M021F"); //PWM0_Mode
                    ConfigCmd.Add("24C1M021F"); //PWM1_Mode
                    ConfigCmd.Add("24C2M021F"); //PWM2_Mode
                    ConfigCmd.Add("24C3M021F"); //PWM3_Mode
                    ConfigCmd.Add("24C4M021F"); //PWM4_Mode
                    ConfigCmd.Add("24C5M021F"); //PWM5_Mode
                    ConfigCmd.Add("24C6M021F"); //PWM6_Mode
                    ConfigCmd.Add("24C7M021F"); //PWM7_Mode
                    ConfigCmd.Add("24C0T021F"); //PWM0_Trigstate
                    ConfigCmd.Add("24C1T021F"); //PWM1_Trigstate
                    ConfigCmd.Add("24C2T021F"); //PWM2_Trigstate
                    ConfigCmd.Add("24C3T021F"); //PWM3_Trigstate
                    ConfigCmd.Add("24C4T021F"); //PWM4_Trigstate
                    ConfigCmd.Add("24C5T021F"); //PWM5_Trigstate
                    ConfigCmd.Add("24C6T021F"); //PWM6_Trigstate
                    ConfigCmd.Add("24C7T021F"); //PWM7_Trigstate
                    ConfigCmd.Add("24C0N021F"); //PWM0_Syncstate
                    ConfigCmd.Add("24C1N021F"); //PWM1_Syncstate
                    ConfigCmd.Add("24C2N021F"); //PWM2_Syncstate
                    ConfigCmd.Add("24C3N021F"); //PWM3_Syncstate
                    ConfigCmd.Add("24C4N021F"); //PWM4_Syncstate
                    ConfigCmd.Add("24C5N021F"); //PWM5_Syncstate
                    ConfigCmd.Add("24C6N021F"); //PWM6_Syncstate
                    ConfigCmd.Add("24C7N021F"); //PWM7_Syncstate
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // Response delay commands end in W in this branch and in the 7021A, 87028C,
                    // 87028V, 87028V2, 87024C, 87026P, 7026 and 87002 branches, but in F in 7084,
                    // 87H17, 7017R and 7005. When a branch is copied, keep the ending of the
                    // branch copied from.
                    ConfigCmd.Add("7ERD0021W");   //87088 Response_Delay_Time
                    ConfigCmd.Add("24W21F");    //87088 Save_PWM
                    break;
                // 87H17 gets two titles and two commands: its module entry and a response delay
                // entry. Its module string is the same one used by 87017.
                case "87H17":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");

                    ConfigCmd.Add("2501080A0021F"); //Module_Config
                    ConfigCmd.Add("7ERD0021F"); //87H17 Response_Delay_Time
                    break;
                // 87013 gets two entries per list. Its enable string differs from the 87017 one in
                // its fourth character.
                case "87013":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    ConfigCmd.Add("2501200A0021F"); //Module_Config
                    ConfigCmd.Add("2450F21F");  //87013 Enable_Status
                    break;
                // 87017 and 7017 get the module entry and the enable entry, two per list.
                case "87017":
                case "7017":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    // This module string is also used by 87H17, 7012, 7014 and the older-firmware
                    // path of 7017R.
                    ConfigCmd.Add("2501080A0021F"); //Module_Config
                    ConfigCmd.Add("245FF21F");  //87017 Enable_Status
                    break;
                // 87017RC, 7017C and 7017FC share two entries per list. The module string
                // 25010D0A0021F appears in no other branch.
                case "87017RC":
                case "7017C":
                case "7017FC":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    // Only the module command differs from the 87017 branch. The enable command is
                    // the same string.
                    ConfigCmd.Add("25010D0A0021F"); //Module_Config
                    ConfigCmd.Add("245FF21F");  //87017RC Enable_Status
                    break;
                case "87017ML":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    // 87017ML, 87017A5/7017A5 and 87017E5 produce identical lists, module string
                    // 25011B0A0021F plus enable 245FF21F, although they sit in three separate
                    // cases.
                    ConfigCmd.Add("25011B0A0021F"); //Module_Config
                    ConfigCmd.Add("245FF21F");  //87017ML Enable_Status
                    break;
                case "87017A5":
                case "7017A5":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    ConfigCmd.Add("25011B0A0021F"); //Module_Config
                    ConfigCmd.Add("245FF21F");  //87017A5 Enable_Status
                    break;
                case "87017E5":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    ConfigCmd.Add("25011B0A0021F"); //Module_Config
                    ConfigCmd.Add("245FF21F");  //87017E5 Enable_Status
                    break;
                // Shared by 87017R and 7017R. Utility.ToFirmware turns io.module.Firmware into a
                // number that selects the list. Below 45833 the branch adds two titles and two
                // commands and leaves the switch early. At exactly 45833 or above it adds eleven
                // of each: module, enable, eight input ranges and response delay.
                case "87017R":
                case "7017R":
                    SupportAutoConfig = true;
                    // The break inside this block ends the whole switch, so the older-firmware
                    // path never reaches the longer list below. SupportAutoConfig is already true
                    // by then, so that path still returns true.
                    if (Utility.ToFirmware(io.module.Firmware) < 45833)
                    {
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                        // Older firmware gets the same module command as 87017, while the longer
                        // list below uses 2501FF0A0021F.
                        ConfigCmd.Add("2501080A0021F"); //Module_Config
                        ConfigCmd.Add("245FF21F");  //Enable_Status
                        break;
                    }
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");

                    // Eleven commands follow in the order of the eleven titles above. The eight
                    // range strings step the character after C from 0 to 7.
                    ConfigCmd.Add("2501FF0A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("247C0R0821F");  //Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("247C6R0821F");
                    ConfigCmd.Add("247C7R0821F");
                    ConfigCmd.Add("7ERD0021F"); //87017R Response_Delay_Time
                    break;
                // 87017D chooses between two lists by aiCh alone. Exactly 16 takes the
                // sixteen-channel list; any other value, including 0 or 8, takes the eight-channel
                // list. Worked count: aiCh 16 gives 18 titles and 18 commands, and aiCh 8 gives 10
                // of each.
                case "87017D":
                    SupportAutoConfig = true;
                    if (io.module.aiCh == 16)
                    {
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE");
                        ConfigTitle.Add("CH1_INPUT_RANGE");
                        ConfigTitle.Add("CH2_INPUT_RANGE");
                        ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE");
                        ConfigTitle.Add("CH5_INPUT_RANGE");
                        ConfigTitle.Add("CH6_INPUT_RANGE");
                        ConfigTitle.Add("CH7_INPUT_RANGE");
                        ConfigTitle.Add("CH8_INPUT_RANGE");
                        ConfigTitle.Add("CH9_INPUT_RANGE");
                        ConfigTitle.Add("CH10_INPUT_RANGE");
                        ConfigTitle.Add("CH11_INPUT_RANGE");
                        ConfigTitle.Add("CH12_INPUT_RANGE");
                        ConfigTitle.Add("CH13_INPUT_RANGE");
                        ConfigTitle.Add("CH14_INPUT_RANGE");
                        ConfigTitle.Add("CH15_INPUT_RANGE");

                        ConfigCmd.Add("2501000A0021F");   //Module_Config
                        // The sixteen-channel enable string has four F characters after 245, where
                        // the eight-channel one in the else branch has two.
                        ConfigCmd.Add("245FFFF21F");  //Enable_Status
                        ConfigCmd.Add("247C0R0821F");  //Input_Range
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                        // For channels 8 to 15 the stepping character continues past 9 with A to
                        // F. So CH10_INPUT_RANGE, the eleventh range title, pairs with the string
                        // holding A, and CH15_INPUT_RANGE with the one holding F.
                        ConfigCmd.Add("247C8R0821F");
                        ConfigCmd.Add("247C9R0821F");
                        ConfigCmd.Add("247CAR0821F");
                        ConfigCmd.Add("247CBR0821F");
                        ConfigCmd.Add("247CCR0821F");
                        ConfigCmd.Add("247CDR0821F");
                        ConfigCmd.Add("247CER0821F");
                        ConfigCmd.Add("247CFR0821F");
                    }//For 87017DA/LA
                    else//Other 87017D
                    {
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE");
                        ConfigTitle.Add("CH1_INPUT_RANGE");
                        ConfigTitle.Add("CH2_INPUT_RANGE");
                        ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE");
                        ConfigTitle.Add("CH5_INPUT_RANGE");
                        ConfigTitle.Add("CH6_INPUT_RANGE");
                        ConfigTitle.Add("CH7_INPUT_RANGE");

                        ConfigCmd.Add("2501000A0021F"); //Module_Config
                        ConfigCmd.Add("245FF21F");  //87017D Enable_Status
                        ConfigCmd.Add("247C0R0821F");  //Input_Range
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                    }
                    break;
                // Shared by 87017Z and 7017Z, with two independent choices: the ID decides whether
                // a SINGLEENDED_DIFFERENTIAL entry is added, and aiCh decides between twenty and
                // ten channels. Worked count: 7017Z with aiCh 20 gives 1 + 1 + 1 + 20 = 23 entries
                // per list. 87017Z with aiCh 10 gives 1 + 1 + 10 = 12.
                case "87017Z":
                case "7017Z":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    // Only 7017Z gets this title. Both command branches below repeat the same ID
                    // test, so the extra entry lands at offset 1 in both lists.
                    if (io.module.ID == "7017Z")
                        ConfigTitle.Add("SINGLEENDED_DIFFERENTIAL");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");
                    // This is the same test as the command branch below. Any aiCh other than
                    // exactly 20 keeps the title list at CH0 through CH9.
                    if (io.module.aiCh == 20)
                    {
                        ConfigTitle.Add("CH10_INPUT_RANGE");
                        ConfigTitle.Add("CH11_INPUT_RANGE");
                        ConfigTitle.Add("CH12_INPUT_RANGE");
                        ConfigTitle.Add("CH13_INPUT_RANGE");
                        ConfigTitle.Add("CH14_INPUT_RANGE");
                        ConfigTitle.Add("CH15_INPUT_RANGE");
                        ConfigTitle.Add("CH16_INPUT_RANGE");
                        ConfigTitle.Add("CH17_INPUT_RANGE");
                        ConfigTitle.Add("CH18_INPUT_RANGE");
                        ConfigTitle.Add("CH19_INPUT_RANGE");
                    }
                    //Step 3: 加入在線更改的命令
                    if (io.module.aiCh == 20)
                    {
                        // Twenty-channel commands use two characters per channel instead of one.
                        // They run 00 to 09, then 0A to 0F, then 10 to 13, twenty entries in all,
                        // to match CH0 to CH19.
                        ConfigCmd.Add("2501000A0021F");   //Module_Config
                        if (io.module.ID == "7017Z")
                            ConfigCmd.Add("40S121F");   //87017Z Singleended_Differential
                        // The enable strings also differ with the channel count: FFFFF after 2450
                        // here, 3FF after 2450 in the ten-channel path.
                        ConfigCmd.Add("2450FFFFF21F");  //Enable_Status
                        ConfigCmd.Add("247C00R0821F");  //Input_Range
                        ConfigCmd.Add("247C01R0821F");
                        ConfigCmd.Add("247C02R0821F");
                        ConfigCmd.Add("247C03R0821F");
                        ConfigCmd.Add("247C04R0821F");
                        ConfigCmd.Add("247C05R0821F");
                        ConfigCmd.Add("247C06R0821F");
                        ConfigCmd.Add("247C07R0821F");
                        ConfigCmd.Add("247C08R0821F");
                        ConfigCmd.Add("247C09R0821F");
                        ConfigCmd.Add("247C0AR0821F");
                        ConfigCmd.Add("247C0BR0821F");
                        ConfigCmd.Add("247C0CR0821F");
                        ConfigCmd.Add("247C0DR0821F");
                        ConfigCmd.Add("247C0ER0821F");
                        ConfigCmd.Add("247C0FR0821F");
                        ConfigCmd.Add("247C10R0821F");
                        ConfigCmd.Add("247C11R0821F");
                        ConfigCmd.Add("247C12R0821F");
                        ConfigCmd.Add("247C13R0821F");
                    }//For 87017Z
                    else//Other 87017Z
                    {
                        // Ten-channel commands keep one stepping character per channel, 0 through
                        // 9, exactly as the titles count CH0 through CH9.
                        ConfigCmd.Add("2501000A0021F");   //Module_Config
                        if (io.module.ID == "7017Z")
                            ConfigCmd.Add("40S021F");   //87017Z Singleended_Differential
                        ConfigCmd.Add("24503FF21F");  //Enable_Status
                        ConfigCmd.Add("247C0R0821F");  //Input_Range
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                        ConfigCmd.Add("247C8R0821F");
                        ConfigCmd.Add("247C9R0821F");
                    }
                    break;
                // Six identifiers share twelve titles and twelve commands: module, enable, CJC
                // enable, a module-wide CJC offset, then eight per-channel CJC offsets. Unlike
                // 87018P below, this group has no input range entries.
                case "87018":
                case "7018":
                case "7018R":
                case "7018BL":
                case "87018R":
                case "7018P":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");

                    ConfigCmd.Add("2501050A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    // The CJC enable string 7EC121F is identical in every CJC branch: the 7018
                    // group, 87018P, the 87019 group, 87019Z and 87018Z.
                    ConfigCmd.Add("7EC121F");   //CJC_Enable_Status
                    // The module-wide offset string has no C-and-digit part. The eight strings
                    // after it insert C0 to C7 before 21F, matching CH0_CJC_OFFSET through
                    // CH7_CJC_OFFSET.
                    ConfigCmd.Add("249+000021F");   //Module_CJC_Offset
                    ConfigCmd.Add("249+0000C021F");   //CJC_Offset
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    break;
                // 87018P is the 7018 list with eight input ranges appended, 20 titles and 20
                // commands. Its module command is 2501000A0021F instead of the group's
                // 2501050A0021F.
                case "87018P":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("7EC121F");   //CJC_Enable_Status
                    ConfigCmd.Add("249+000021F");   //Module_CJC_Offset
                    ConfigCmd.Add("249+0000C021F");   //CJC_Offset
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    // These range strings repeat 05 after R for every channel. 87018Z uses the
                    // same characters, and the 87019 group uses 08.
                    ConfigCmd.Add("247C0R0521F");  //Input_Range
                    ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("247C2R0521F");
                    ConfigCmd.Add("247C3R0521F");
                    ConfigCmd.Add("247C4R0521F");
                    ConfigCmd.Add("247C5R0521F");
                    ConfigCmd.Add("247C6R0521F");
                    ConfigCmd.Add("247C7R0521F");
                    break;
                // Four identifiers share 28 titles and 28 commands: the twelve CJC entries, eight
                // input ranges, then eight temperature offsets, in the same order in both lists.
                case "87019R":
                case "87019":
                case "87019P":
                case "7019R":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("7EC121F");   //CJC_Enable_Status
                    ConfigCmd.Add("249+000021F");   //Module_CJC_Offset
                    ConfigCmd.Add("249+0000C021F");   //CJC_Offset
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("247C0R0821F");  //Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("247C6R0821F");
                    ConfigCmd.Add("247C7R0821F");
                    // In the temperature offset strings the character after C steps from 0 to 7,
                    // matching CH0_TEMPERATURE_OFFSET through CH7_TEMPERATURE_OFFSET.
                    ConfigCmd.Add("40A2C0T0021F");   //Temperature_Offset
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    break;
                // 87019Z and 7019Z use the 87019 list with each of its three per-channel blocks
                // widened from eight to ten channels: 4 + 10 + 10 + 10 = 34 entries per list. The
                // channel count comes from the case label, not from aiCh.
                case "87019Z":
                case "7019Z":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET");
                    ConfigTitle.Add("CH9_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH8_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH9_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    // This enable string is the same one used by the ten-channel path of 87017Z
                    // and by 87018Z.
                    ConfigCmd.Add("24503FF21F");  //Enable_Status
                    ConfigCmd.Add("7EC121F");   //CJC_Enable_Status
                    ConfigCmd.Add("249+000021F");   //Module_CJC_Offset
                    ConfigCmd.Add("249+0000C021F");   //CJC_Offset
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("249+0000C821F");
                    ConfigCmd.Add("249+0000C921F");
                    ConfigCmd.Add("247C0R0821F");  //Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("247C6R0821F");
                    ConfigCmd.Add("247C7R0821F");
                    ConfigCmd.Add("247C8R0821F");
                    ConfigCmd.Add("247C9R0821F");
                    ConfigCmd.Add("40A2C0T0021F");   //Temperature_Offset
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    ConfigCmd.Add("40A2C8T0021F");
                    ConfigCmd.Add("40A2C9T0021F");
                    break;
                // 87018Z and 7018Z get the ten-channel CJC block and ten input ranges but no
                // temperature offsets, 24 entries per list. Their range strings share the 05 after
                // R with 87018P.
                case "87018Z":
                case "7018Z":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET");
                    ConfigTitle.Add("CH9_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("24503FF21F");  //Enable_Status
                    ConfigCmd.Add("7EC121F");   //CJC_Enable_Status
                    ConfigCmd.Add("249+000021F");   //Module_CJC_Offset
                    ConfigCmd.Add("249+0000C021F");   //CJC_Offset
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("249+0000C821F");
                    ConfigCmd.Add("249+0000C921F");
                    ConfigCmd.Add("247C0R0521F");  //Input_Range
                    ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("247C2R0521F");
                    ConfigCmd.Add("247C3R0521F");
                    ConfigCmd.Add("247C4R0521F");
                    ConfigCmd.Add("247C5R0521F");
                    ConfigCmd.Add("247C6R0521F");
                    ConfigCmd.Add("247C7R0521F");
                    ConfigCmd.Add("247C8R0521F");
                    ConfigCmd.Add("247C9R0521F");
                    break;
                // 87015 and 87015P cover seven channels, CH0 to CH6, in both the range block and
                // the temperature block: 2 + 7 + 7 = 16 entries per list.
                case "87015":
                case "87015P":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    // This enable string differs from the 7015 one below only in 7F versus 3F
                    // after 245.
                    ConfigCmd.Add("2457F21F");  //Enable_Status
                    ConfigCmd.Add("247C0R2021F");  //Input_Range
                    ConfigCmd.Add("247C1R2021F");
                    ConfigCmd.Add("247C2R2021F");
                    ConfigCmd.Add("247C3R2021F");
                    ConfigCmd.Add("247C4R2021F");
                    ConfigCmd.Add("247C5R2021F");
                    ConfigCmd.Add("247C6R2021F");
                    ConfigCmd.Add("40A2C0T0021F");   //Temperature_Offset
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    break;
                // 7015 and 7015P drop CH6 from both blocks, leaving six channels per block and 14
                // entries per list.
                case "7015":
                case "7015P":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("2453F21F");  //Enable_Status
                    ConfigCmd.Add("247C0R2021F");  //Input_Range
                    ConfigCmd.Add("247C1R2021F");
                    ConfigCmd.Add("247C2R2021F");
                    ConfigCmd.Add("247C3R2021F");
                    ConfigCmd.Add("247C4R2021F");
                    ConfigCmd.Add("247C5R2021F");
                    ConfigCmd.Add("40A2C0T0021F");   //Temperature_Offset
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    break;
                // 87015T gets module, enable and eight ranges with no temperature offsets, 10
                // entries per list. Its range strings end the same way as those of 7005.
                case "87015T":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("247C0R6021F");  //Input_Range
                    ConfigCmd.Add("247C1R6021F");
                    ConfigCmd.Add("247C2R6021F");
                    ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F");
                    ConfigCmd.Add("247C5R6021F");
                    ConfigCmd.Add("247C6R6021F");
                    ConfigCmd.Add("247C7R6021F");
                    break;
                // Shared by 7005 and 87005, adding 63 entries per list: module, enable, eight
                // ranges, eight temperature offsets, eight low alarms, eight high alarms, DO safe
                // value, temperature format, twenty-four user-define values and three closing
                // entries.
                case "7005":
                case "87005":
                    // This is the only write to io in the method. It happens before the lists are
                    // filled and only for the exact ID 7005, so 87005 leaves the field as it was.
                    // Repeated calls set the same value again.
                    if (io.module.ID == "7005") io.supportedProtocol = 1;
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH0_LOW_ALARM");
                    ConfigTitle.Add("CH1_LOW_ALARM");
                    ConfigTitle.Add("CH2_LOW_ALARM");
                    ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH4_LOW_ALARM");
                    ConfigTitle.Add("CH5_LOW_ALARM");
                    ConfigTitle.Add("CH6_LOW_ALARM");
                    ConfigTitle.Add("CH7_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM");
                    ConfigTitle.Add("CH1_HIGH_ALARM");
                    ConfigTitle.Add("CH2_HIGH_ALARM");
                    ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("CH4_HIGH_ALARM");
                    ConfigTitle.Add("CH5_HIGH_ALARM");
                    ConfigTitle.Add("CH6_HIGH_ALARM");
                    ConfigTitle.Add("CH7_HIGH_ALARM");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("TEMPERATURE_FORMAT");
                    // The user-define titles form eight groups, T70 to T77, with values A, B and C
                    // each, 24 titles. The commands below follow the same order, group by group, A
                    // then B then C.
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    //Step 3: 加入在線更改的命令
                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("245FF21F");  //Enable_Status
                    ConfigCmd.Add("247C0R6021F");  //Input_Range
                    ConfigCmd.Add("247C1R6021F");
                    ConfigCmd.Add("247C2R6021F");
                    ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F");
                    ConfigCmd.Add("247C5R6021F");
                    ConfigCmd.Add("247C6R6021F");
                    ConfigCmd.Add("247C7R6021F");
                    ConfigCmd.Add("40A2C0T0021F");   //Temperature_Offset
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    // Low and high alarm strings step the character after C from 0 to 7 in two
                    // blocks of eight. They match the CH0 to CH7 LOW_ALARM titles and then the CH0
                    // to CH7 HIGH_ALARM titles.
                    ConfigCmd.Add("40DLC021F"); //Low_Alarm
                    ConfigCmd.Add("40DLC121F");
                    ConfigCmd.Add("40DLC221F");
                    ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DLC421F");
                    ConfigCmd.Add("40DLC521F");
                    ConfigCmd.Add("40DLC621F");
                    ConfigCmd.Add("40DLC721F");
                    ConfigCmd.Add("40DHC021F"); //High_Alarm
                    ConfigCmd.Add("40DHC121F");
                    ConfigCmd.Add("40DHC221F");
                    ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("40DHC421F");
                    ConfigCmd.Add("40DHC521F");
                    ConfigCmd.Add("40DHC621F");
                    ConfigCmd.Add("40DHC721F");
                    // The DO safe value and temperature format entries sit at offsets 34 and 35 of
                    // both lists, right before the 24 user-define entries at offsets 36 to 59.
                    ConfigCmd.Add("7E5000021F");   //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7EDC21F");   //87005 Temperature_Format
                    // Every A string ends like every other A string, and likewise for B and for C.
                    // Across the eight groups only the two digits after T change, from 70 to 77.
                    ConfigCmd.Add("40SAT70C3A86F00B21F"); //T70_User_Define_Value
                    ConfigCmd.Add("40SBT70C397AB12C21F");
                    ConfigCmd.Add("40SCT70C3428615B21F");
                    ConfigCmd.Add("40SAT71C3A86F00B21F"); //T71_User_Define_Value
                    ConfigCmd.Add("40SBT71C397AB12C21F");
                    ConfigCmd.Add("40SCT71C3428615B21F");
                    ConfigCmd.Add("40SAT72C3A86F00B21F"); //T72_User_Define_Value
                    ConfigCmd.Add("40SBT72C397AB12C21F");
                    ConfigCmd.Add("40SCT72C3428615B21F");
                    ConfigCmd.Add("40SAT73C3A86F00B21F"); //T73_User_Define_Value
                    ConfigCmd.Add("40SBT73C397AB12C21F");
                    ConfigCmd.Add("40SCT73C3428615B21F");
                    ConfigCmd.Add("40SAT74C3A86F00B21F"); //T74_User_Define_Value
                    ConfigCmd.Add("40SBT74C397AB12C21F");
                    ConfigCmd.Add("40SCT74C3428615B21F");
                    ConfigCmd.Add("40SAT75C3A86F00B21F"); //T75_User_Define_Value
                    ConfigCmd.Add("40SBT75C397AB12C21F");
                    ConfigCmd.Add("40SCT75C3428615B21F");
                    ConfigCmd.Add("40SAT76C3A86F00B21F"); //T76_User_Define_Value
                    ConfigCmd.Add("40SBT76C397AB12C21F");
                    ConfigCmd.Add("40SCT76C3428615B21F");
                    ConfigCmd.Add("40SAT77C3A86F00B21F"); //T77_User_Define_Value
                    ConfigCmd.Add("40SBT77C397AB12C21F");
                    ConfigCmd.Add("40SCT77C3428615B21F");
                    // The last three commands close the list at offsets 60, 61 and 62. The titles
                    // at those offsets are SET_WDT_STATUS_TIMER, CLEAR_WDT_FLAG and
                    // RESPONSE_DELAY_TIME.
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigCmd.Add("7ERD0021F");   //87005 Response_Delay_Time
                    break;
                // 87016 gives two input channels 23 entries per list. Its linear map takes four
                // entries per channel for CH0 and CH1, where the 7016 group below uses one source
                // entry and one target entry.
                case "87016":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("MODULE_SAMPLERATE");
                    ConfigTitle.Add("HALF_BRIGDE");
                    ConfigTitle.Add("EXCITATION_AO");
                    ConfigTitle.Add("AO_POWER_ON_VALUE");
                    ConfigTitle.Add("LINEAR_MAPPING_STATUS");
                    ConfigTitle.Add("CH0_LO_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH0_HI_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH0_LO_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH0_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH1_LO_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH1_HI_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH1_LO_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH1_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501000A0021F"); //Module_Config
                    // With two input channels only two range strings follow, stepping the
                    // character after C through 0 and 1.
                    ConfigCmd.Add("2450321F");  //87016 Enable_Status
                    ConfigCmd.Add("247C0R0521F");  //Input_Range
                    ConfigCmd.Add("247C1R0521F");
                    // MODULE_SAMPLERATE, at offset 4, pairs with 7ED0021F. This is the same string
                    // the 7013 and 7013P branches add for that title when the firmware value
                    // allows.
                    ConfigCmd.Add("7ED0021F");  //87016 samplerate
                    ConfigCmd.Add("7EHB0021F");  //87016 Half_Bridge
                    // Offsets 5 to 7 hold the HALF_BRIGDE, EXCITATION_AO and AO_POWER_ON_VALUE
                    // entries in both lists. The excitation string has a signed number after 24S,
                    // while the power-on string has nothing between 24S and 21F.
                    ConfigCmd.Add("24S+00.00021F");  //87016 Excitation_AO
                    ConfigCmd.Add("24S21F");  //87016 AO_Power_On_Value
                    ConfigCmd.Add("40A021F");  //87016 Linear_Mapping
                    // Eight mapping strings fill offsets 9 to 16. Strings starting 406 sit at the
                    // SOURCE titles and 407 at the TARGET titles. Within each, C0 or C1 and L or H
                    // follow the channel and the LO then HI order of the titles.
                    ConfigCmd.Add("406C0L-10.00021F");  //87016 Linear_Mapping_Def
                    ConfigCmd.Add("406C0H+10.00021F");
                    ConfigCmd.Add("407C0L-10.00021F");
                    ConfigCmd.Add("407C0H+10.00021F");
                    ConfigCmd.Add("406C1L-10.00021F");
                    ConfigCmd.Add("406C1H+10.00021F");
                    ConfigCmd.Add("407C1L-10.00021F");
                    ConfigCmd.Add("407C1H+10.00021F");
                    // These limit strings are character for character the same as those of the
                    // 7016, 7012 and 7014 groups.
                    ConfigCmd.Add("40LO-10.00021F");    //87016 Low_Alarm_Limit
                    ConfigCmd.Add("40HI+10.00021F");    //87016 High_Alarm_Limit
                    // The run from alarm setting to EEPROM save (40DA21F, 7E5000021F, 7E30FF21F,
                    // 7E121F) is repeated exactly in the 7016, 7011, 7012, 7013P and 7014 groups.
                    ConfigCmd.Add("40DA21F");   //87016 Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // Four 7016 identifiers share 13 entries per list. Unlike 87016 they have no input
                // ranges or enable status; a single CHANNEL_SELECTED entry at offset 1 takes their
                // place.
                case "7016":
                case "7016D":
                case "7016P":
                case "7016PD":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_SELECTED");
                    ConfigTitle.Add("EXCITATION_AO");
                    ConfigTitle.Add("AO_POWER_ON_VALUE");
                    ConfigTitle.Add("LINEAR_MAPPING_STATUS");
                    ConfigTitle.Add("7016_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("7016_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501050A0021F"); //Module_Config
                    // CHANNEL_SELECTED occupies offset 1 here, where most input branches put
                    // CHANNEL_ENABLE_STATUS.
                    ConfigCmd.Add("243021F");   //7016 Channel_Selected
                    ConfigCmd.Add("247+00.00021F");   //7016 Excitation_AO
                    ConfigCmd.Add("24S21F");   //7016 AO_Power_On_Value
                    ConfigCmd.Add("40A021F");   //7016 Linear_Mapping
                    // Source and target mapping use one string each here, where 87016 uses four
                    // per channel. This is why this group has two mapping titles and 87016 has
                    // eight.
                    ConfigCmd.Add("406-10.000+10.00021F");  //7016 Linear_Mapping_Def
                    ConfigCmd.Add("407-10.000+10.00021F");  //7016 Linear_Mapping_Def
                    ConfigCmd.Add("40LO-10.00021F");    //7016 Low_Alarm_Limit
                    ConfigCmd.Add("40HI+10.00021F");    //7016 High_Alarm_Limit
                    ConfigCmd.Add("40DA21F");   //7016 Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 7011, 7011P, 7011D and 7011PD add seven titles and seven commands. The two
                // identifiers containing D get an eighth pair, SET_LED_MODE, appended last.
                case "7011":
                case "7011P":
                case "7011D":
                case "7011PD":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501050A0021F"); //Module_Config
                    // This group's alarm limit strings differ from the 7012, 7014 and 7016 ones.
                    // The four commands after them are the shared alarm-setting and save run.
                    ConfigCmd.Add("40LO-2.500021F");    //87011 Low_Alarm_Limit
                    ConfigCmd.Add("40HI+2.500021F");    //87011 High_Alarm_Limit
                    ConfigCmd.Add("40DA21F");   //87011 Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // IndexOf("D") >= 0 holds for any ID containing D anywhere, so within this
                    // case it selects 7011D and 7011PD. The title and the command are added
                    // together, keeping both lists at eight.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");   //for 87011D LED设置
                    }
                    break;
                // The 7012 group has the same shape as 7011 but uses the module string
                // 2501080A0021F and the limit strings also used by 7014 and 7016. 7012D and 7012FD
                // get the SET_LED_MODE pair.
                case "7012":
                case "7012D":
                case "7012F":
                case "7012FD":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501080A0021F"); //Module_Config
                    ConfigCmd.Add("40LO-10.00021F");    //87012 Low_Alarm_Limit
                    ConfigCmd.Add("40HI+10.00021F");    //87012 High_Alarm_Limit
                    ConfigCmd.Add("40DA21F");   //87012 Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // Selects 7012D and 7012FD. For 7012 and 7012F both lists stop at seven
                    // entries.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");   //for 87012D LED设置
                    }
                    break;
                // 7013 and 7013D start with a single module entry and can gain two more:
                // SET_LED_MODE when the ID contains D, and MODULE_SAMPLERATE when the firmware
                // value is 45321 or higher. Worked count: 7013D at firmware 45321 gets 3 entries
                // per list, while 7013 below that value gets 1.
                case "7013":
                case "7013D":
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    //Step 3: 加入在線更改的命令
                    ConfigCmd.Add("2501200A0021F");   //Module_Config
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");   //for 87013D LED設置
                    }

                    // The sample-rate pair is added after the optional LED pair. Its offset is
                    // therefore 2 for 7013D and 1 for 7013, in both lists.
                    if (Utility.ToFirmware(io.module.Firmware) >= 45321)
                    {
                        ConfigTitle.Add("MODULE_SAMPLERATE");
                        ConfigCmd.Add("7ED0021F");  //calibration samplerate
                    }
                    break;
                // 7013P and 7013PD add the module command before their other titles. Each list
                // keeps its own order, so the module entry is still first in both. There are seven
                // base entries, plus SET_LED_MODE for 7013PD and MODULE_SAMPLERATE once the
                // firmware value reaches 45321, up to nine.
                case "7013P":
                case "7013PD":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigCmd.Add("2501200A0021F");   //Module_Config
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("40LO-100.0021F");    //87013P Low_Alarm_Limit
                    ConfigCmd.Add("40HI+100.0021F");    //87013P High_Alarm_Limit
                    ConfigCmd.Add("40DA21F");   //87013P Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");   //for 87013PD LED設置
                    }

                    // This is the same firmware threshold as the 7013 branch. The sample-rate pair
                    // is always the last one added, after the optional LED pair.
                    if (Utility.ToFirmware(io.module.Firmware) >= 45321)
                    {
                        ConfigTitle.Add("MODULE_SAMPLERATE");
                        ConfigCmd.Add("7ED0021F");  //calibration samplerate
                    }
                    break;
                // 7014 and 7014D get ten entries per list: module, a mapping status, one source
                // and one target entry, the alarm and DO entries, and the two closing entries.
                // 7014D also gets SET_LED_MODE.
                case "7014":
                case "7014D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("7014_LINEAR_MAPPING_STATUS");
                    ConfigTitle.Add("7014_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("7014_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501080A0021F"); //Module_Config
                    // The three mapping commands here start with 24A, 246 and 247, where the 7016
                    // group's start with 40A, 406 and 407. Their titles carry their own 7014_
                    // names.
                    ConfigCmd.Add("24A021F");   //87014 Linear_Mapping
                    ConfigCmd.Add("246-10.000+10.00021F");  //87014 Linear_Mapping_Def
                    ConfigCmd.Add("247-10.000+10.00021F");  //87014 Linear_Mapping_Def
                    ConfigCmd.Add("40LO-10.00021F");    //87014 Low_Alarm_Limit
                    ConfigCmd.Add("40HI+10.00021F");    //87014 High_Alarm_Limit
                    ConfigCmd.Add("40DA21F");   //87014 Alarm_Setting
                    ConfigCmd.Add("7E5000021F");    //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");   //for 87014D LED设置
                    }
                    break;
                // 7033 and 7033D get a single module entry, plus SET_LED_MODE for 7033D. That LED
                // string is 248021F, not the 248121F used by the 7011 to 7014 groups.
                case "7033":
                case "7033D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248021F");   //for 7033D LED设置
                    }
                    break;
                // Twenty-three identifiers share one module entry and nothing else, so each list
                // grows by exactly one.
                case "7058":
                case "7058D":
                case "7059":
                case "7059D":
                case "87040":
                case "87046":
                case "87046W":
                case "87051":
                case "87052":
                case "87053":
                case "87053ML":
                case "87053A5":
                case "87053E5":
                case "87058":
                case "87059":
                case "7041":
                case "7041D":
                case "7051":
                case "7051D":
                case "7052":
                case "7052D":
                case "7053":
                case "7053D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // The module string 2501400A0021F is also the first command of every DO branch
                    // below and of 87089.
                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    break;

                // 87041 gets thirteen entries per list: module, then five entries for the DO safe
                // value, then the same five for the DO power-on value, then two closing entries.
                // The five-entry runs follow the title order READ, COMPARE, SET EEP, value, SET.
                case "87041":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");

                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    // Each five-entry run uses this command order: a string ending in R, a compare
                    // string, a string ending in P, the compare string again, and a string ending
                    // in F. The second run repeats it with P instead of S after 7E4, 7E6 and 7E5.
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    // All four compare strings here are identical. Across the DO branches, the
                    // length of the zero runs in the compare and EEP strings is what mainly tells
                    // the groups apart: 87041 has the longest, then 87037, then 87066, then 87211.
                    ConfigCmd.Add("40000000003EF");  //87041 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S0000000021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("40000000003EF");  //87041 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("40000000003EF");  //87041 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P0000000021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("40000000003EF");  //87041 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // Thirteen identifiers share this 13-entry list. It has the titles of 87041, with
                // shorter zero runs in the EEP and compare strings.
                case "87037":
                case "87057P":
                case "87057":
                case "87061":
                case "87042":
                case "7043":
                case "7043D":
                case "7045":
                case "7045D":
                case "7042":
                case "7042D":
                case "7061":
                case "7061D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");

                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    ConfigCmd.Add("4000003EF");  //87037 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S000021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("4000003EF");  //87037 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("4000003EF");  //87037 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P000021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("4000003EF");  //87037 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                //Type 87064、87065、87066、87068、87069、7066、7066D
                case "87064":
                case "87065":
                case "87066":
                case "87068":
                case "87069":
                case "7066":
                case "7066D":
                case "7067":
                case "7067D":
                    // This list serves nine identifiers, 87064 through 7067D. Its thirteen entries
                    // have the titles of 87041, with zero runs shorter than in 87037.
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    ConfigCmd.Add("40003EF");  //87066 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S0021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("40003EF");  //87066 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("40003EF");  //87066 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P0021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("40003EF");  //87066 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // Seventeen identifiers share this list, and its compare strings are not all
                // alike. The first and third, each after a read string, are one length; the second
                // and fourth, each after an EEP string, are shorter.
                case "87054":
                case "87055":
                case "87063":
                case "7055":
                case "7055D":
                case "7044":
                case "7044D":
                case "7050":
                case "7050A":
                case "7050AD":
                case "7050D":
                case "7065":
                case "7065A":
                case "7065AD":
                case "7065B":
                case "7065BD":
                case "7065D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");

                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    ConfigCmd.Add("4000003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S0021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("40003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("4000003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P0021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("40003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 7063 through 7060D use the same mixed pattern as the group above, but with
                // shorter EEP strings and even shorter compare strings after them.
                case "7063":
                case "7063A":
                case "7063AD":
                case "7063B":
                case "7063BD":
                case "7063D":
                case "7060":
                case "7060D":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");

                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    ConfigCmd.Add("4000003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("4003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("4000003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("4003EF");  //Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 87211 uses the shortest compare string for all four compare entries. The 7063
                // group uses that string only after its EEP entries.
                case "87211":
                    SupportAutoConfig = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");

                    ConfigCmd.Add("2501400A0021F"); //Module_Config
                    ConfigCmd.Add("7E4S21R");   //Read_DO_Safe_Value
                    ConfigCmd.Add("4003EF");  //87211 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6S021P");   //Set_DO_Safe_Value_EEP
                    ConfigCmd.Add("4003EF");  //87211 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5S21F");   //Set_DO_Safe_Value
                    ConfigCmd.Add("7E4P21R");   //Read_DO_Power_On_Value
                    ConfigCmd.Add("4003EF");  //87211 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E6P021P");   //Set_DO_Power_On_Value_EEP
                    ConfigCmd.Add("4003EF");  //87211 Compare_DO_Safe_Value
                    ConfigCmd.Add("7E5P21F");   //Set_DO_Power_On_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 87089 gets three entries per list: module, VW_FREQUENCY_INDEX and
                // VW_TRIGGER_TIME.
                case "87089":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("VW_FREQUENCY_INDEX");
                    ConfigTitle.Add("VW_TRIGGER_TIME");

                    ConfigCmd.Add("2501400A0021F");   //Module_Config
                    ConfigCmd.Add("24VS021F");  //87089 VW_Frequency_Index
                    ConfigCmd.Add("24G0021F");  //87089 VW_Trigger_Time
                    break;
                // Four identifiers share 43 entries per list: module, ten entries for each of four
                // channels, then the two WDT titles. Each channel block has a safe-value half and
                // a power-on half of five entries each.
                case "7024":
                case "7024R":
                case "87024":
                case "87024D":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_SAFE");
                    ConfigTitle.Add("CH1_SET_AO_SAFE");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_SAFE");
                    ConfigTitle.Add("CH2_SET_AO_SAFE");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_SAFE");
                    ConfigTitle.Add("CH3_SET_AO_SAFE");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    // The module string 2501330A0021F is shared with 7021A, while 7021 uses
                    // 2501320A0021F.
                    ConfigCmd.Add("2501330A0021F");   //Module_Config
                    // Each five-entry half runs a string ending in R, a compare string, an EEP
                    // string ending in P, a second compare string that carries the channel digit
                    // after 23, and a string ending in F.
                    ConfigCmd.Add("7E4021R");   //Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6S0+00.00021P");   //AO_Safe_Value_EEP
                    ConfigCmd.Add("230+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E5021F");   //AO_For_Safe
                    ConfigCmd.Add("247021R");   //Set_AO_Safe
                    ConfigCmd.Add("23+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //AO_For_Power
                    // In each half the channel character advances in four places: after 7E4 or
                    // 247, after 7E6S or 7E6P, after 23 in the second compare string, and after
                    // 7E5 or 244. The first compare string stays the same for every channel.
                    ConfigCmd.Add("7E4121R");   //Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6S1+00.00021P");   //AO_Safe_Value_EEP
                    ConfigCmd.Add("231+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E5121F");   //AO_For_Safe
                    ConfigCmd.Add("247121R");   //Set_AO_Safe
                    ConfigCmd.Add("23+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //AO_For_Power
                    ConfigCmd.Add("7E4221R");   //Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6S2+00.00021P");   //AO_Safe_Value_EEP
                    ConfigCmd.Add("232+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E5221F");   //AO_For_Safe
                    ConfigCmd.Add("247221R");   //Set_AO_Safe
                    ConfigCmd.Add("23+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //AO_For_Power
                    ConfigCmd.Add("7E4321R");   //Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6S3+00.00021P");   //AO_Safe_Value_EEP
                    ConfigCmd.Add("233+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E5321F");   //AO_For_Safe
                    ConfigCmd.Add("247321R");   //Set_AO_Safe
                    ConfigCmd.Add("23+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF");  //87024 Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //AO_For_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 7021 and 7021P have one channel, nine entries per list and no EEP entries. The
                // compare string appears three times, twice in a row after the read entry.
                case "7021":
                case "7021P":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501320A0021F");   //Module_Config
                    // With only CH0 in the titles, the read and final strings have no channel
                    // character: 7E421R and 24421F here, against 7E4021R and 244021F in 7024.
                    ConfigCmd.Add("7E421R");   //Read_AO_Safe_Value
                    // This compare string has no sign character, while 7021A and the multi-channel
                    // AO branches put + before the digits.
                    ConfigCmd.Add("2300.0003EF");   //87021 Compare_AO_Safe_Value
                    ConfigCmd.Add("2300.0003EF");   //87021 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E521F");   //AO_For_Safe
                    ConfigCmd.Add("2300.0003EF");   //87021 Compare_AO_Safe_Value
                    ConfigCmd.Add("24421F");   //AO_For_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 7021A has the 7021 list with a signed compare string and a different module
                // command. A response delay pair is appended after the EEPROM save, giving ten
                // entries per list.
                case "7021A":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501330A0021F");   //Module_Config
                    ConfigCmd.Add("7E421R");   //Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87021A Compare_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");   //87021A Compare_AO_Safe_Value
                    ConfigCmd.Add("7E521F");   //AO_For_Safe
                    ConfigCmd.Add("23+00.0003EF");   //87021A Compare_AO_Safe_Value
                    ConfigCmd.Add("24421F");   //AO_For_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // The title and its command are added after the rest of both lists, so both
                    // sit at the last offset, 9.
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");   //87021A Response_Delay_Time
                    break;
                // 7022 and 87022 get two channels of nine entries each, 21 per list. Each channel
                // block starts with a range/slew entry and has no EEP entries.
                case "7022":
                case "87022":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_AO_FOR_SAFE");
                    ConfigTitle.Add("CH1_SET_AO_SAFE");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("25013F0A0021F");   //Module_Config
                    // The two range/slew strings differ only in the character after 249: 0 in the
                    // CH0 block, 1 in the CH1 block.
                    ConfigCmd.Add("24900021F");   //87022 Range_Slew
                    ConfigCmd.Add("7E4021R");   //87022 Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("230+00.0003EF"); //87022 Compare_AO_Safe_Value
                    // After range/slew, each half of a channel block is a string ending in R, two
                    // compare strings and a string ending in F. This gives nine commands per
                    // channel to match nine titles.
                    ConfigCmd.Add("7E5021F");   //87022 Set_AO_Safe
                    ConfigCmd.Add("247021R");   //87022 Read_AO_Power_On_Value
                    ConfigCmd.Add("23+00.0003EF");  //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("230+00.0003EF"); //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //87022 Set_AO_Power
                    ConfigCmd.Add("24910021F");   //87022 Range_Slew
                    ConfigCmd.Add("7E4121R");   //87022 Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("231+00.0003EF"); //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("7E5121F");   //87022 Set_AO_Safe
                    ConfigCmd.Add("247121R");   //87022 Read_AO_Power_On_Value
                    ConfigCmd.Add("23+00.0003EF");  //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("231+00.0003EF"); //87022 Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //87022 Set_AO_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 87028C gets eight channels of seven entries each, plus module and the two WDT
                // titles, 59 per list. A response delay pair appended last makes 60. Each block
                // runs range/slew, safe EEP, a read string ending in R, a compare string, power-on
                // EEP, a channel compare string and a string ending in F.
                case "87028C":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("25013F0A0021F");   //Module_Config
                    // In the eight-channel branches the read string begins 7E7, where the 7024
                    // group and the 7026 branches begin with 7E4. Every channel block below
                    // follows this same order.
                    ConfigCmd.Add("24900021F");   //***CH0_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    // From block to block the channel character moves in the range/slew string,
                    // both EEP strings, the read string, the second compare string and the final
                    // string. The first compare string is the same for every channel.
                    ConfigCmd.Add("24910021F");   //***CH1_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24920021F");   //***CH2_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24930021F");   //***CH3_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24940021F");   //***CH4_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S4+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7421R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P4+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("234+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244421F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24950021F");   //***CH5_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S5+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7521R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P5+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("235+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244521F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24960021F");   //***CH6_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S6+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7621R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P6+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("236+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244621F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24970021F");   //***CH7_Range_Slew***//87028C Range_Slew
                    ConfigCmd.Add("7E6S7+00.00021P");   //87028C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7721R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P7+00.00021P");   //87028C AO_Power_On_Value_EEP
                    ConfigCmd.Add("237+00.0003EF"); //87028C Compare_AO_Safe_Value
                    ConfigCmd.Add("244721F");   //CH0_Set_AO_Power
                    // The select and save pair follows all eight channel blocks at offsets 57 and
                    // 58. The response delay pair after it sits at offset 59.
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");   //87028C Response_Delay_Time
                    break;
                // 87028V repeats the 87028C lists entry for entry, except that its range/slew
                // strings have 2 after the channel character instead of 0. It keeps the trailing
                // response delay pair.
                case "87028V":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("25013F0A0021F");   //Module_Config
                    ConfigCmd.Add("24902021F");   //***CH0_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24912021F");   //***CH1_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24922021F");   //***CH2_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24932021F");   //***CH3_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24942021F");   //***CH4_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S4+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7421R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P4+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("234+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244421F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24952021F");   //***CH5_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S5+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7521R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P5+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("235+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244521F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24962021F");   //***CH6_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S6+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7621R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P6+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("236+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244621F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24972021F");   //***CH7_Range_Slew***//87028V Range_Slew
                    ConfigCmd.Add("7E6S7+00.00021P");   //87028V AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7721R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P7+00.00021P");   //87028V AO_Power_On_Value_EEP
                    ConfigCmd.Add("237+00.0003EF"); //87028V Compare_AO_Safe_Value
                    ConfigCmd.Add("244721F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");   //87028V Response_Delay_Time
                    break;
                // 87028V2 differs from 87028V only in the character after the channel in each
                // range/slew string: 6 instead of 2.
                case "87028V2":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("25013F0A0021F");   //Module_Config
                    ConfigCmd.Add("24906021F");   //***CH0_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24916021F");   //***CH1_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24926021F");   //***CH2_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24936021F");   //***CH3_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24946021F");   //***CH4_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S4+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7421R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P4+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("234+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244421F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24956021F");   //***CH5_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S5+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7521R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P5+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("235+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244521F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24966021F");   //***CH6_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S6+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7621R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P6+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("236+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244621F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24976021F");   //***CH7_Range_Slew***//87028V2 Range_Slew
                    ConfigCmd.Add("7E6S7+00.00021P");   //87028V2 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7721R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P7+00.00021P");   //87028V2 AO_Power_On_Value_EEP
                    ConfigCmd.Add("237+00.0003EF"); //87028V2 Compare_AO_Safe_Value
                    ConfigCmd.Add("244721F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");   //87028V2 Response_Delay_Time
                    break;
                // 87028U has 3 after the channel in its range/slew strings and the module string
                // 2501000A0021F instead of 25013F0A0021F. It has no response delay pair, so both
                // lists stop at 59.
                case "87028U":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("24903021F");   //***CH0_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24913021F");   //***CH1_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24923021F");   //***CH2_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24933021F");   //***CH3_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24943021F");   //***CH4_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S4+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7421R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P4+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("234+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244421F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24953021F");   //***CH5_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S5+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7521R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P5+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("235+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244521F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24963021F");   //***CH6_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S6+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7621R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P6+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("236+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244621F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24973021F");   //***CH7_Range_Slew***//87028U Range_Slew
                    ConfigCmd.Add("7E6S7+00.00021P");   //87028U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7721R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P7+00.00021P");   //87028U AO_Power_On_Value_EEP
                    ConfigCmd.Add("237+00.0003EF"); //87028U Compare_AO_Safe_Value
                    ConfigCmd.Add("244721F");   //CH0_Set_AO_Power
                    // Without a response delay pair, the last offset in both lists is 58.
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 87024U follows the 87028U pattern cut to four channels: 1 + 4 × 7 + 2 = 31
                // entries per list, with no response delay pair.
                case "87024U":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("24903021F");   //***CH0_Range_Slew***//87024U Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87024U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87024U AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87024U Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24913021F");   //***CH1_Range_Slew***//87024U Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87024U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87024U AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87024U Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24923021F");   //***CH2_Range_Slew***//87024U Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87024U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87024U AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87024U Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24933021F");   //***CH3_Range_Slew***//87024U Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87024U AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87024U AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87024U Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    // The four channel blocks fill offsets 1 to 28, so the select and save
                    // commands sit at 29 and 30.
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    break;
                // 87024C is the four-channel form of 87028C, with the same module and range/slew
                // strings. It has 31 entries plus the response delay pair, for 32.
                case "87024C":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("25013F0A0021F");   //Module_Config
                    ConfigCmd.Add("24900021F");   //***CH0_Range_Slew***//87024C Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87024C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87024C AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87024C Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24910021F");   //***CH1_Range_Slew***//87024C Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87024C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87024C AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87024C Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24920021F");   //***CH2_Range_Slew***//87024C Range_Slew
                    ConfigCmd.Add("7E6S2+00.00021P");   //87024C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7221R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P2+00.00021P");   //87024C AO_Power_On_Value_EEP
                    ConfigCmd.Add("232+00.0003EF"); //87024C Compare_AO_Safe_Value
                    ConfigCmd.Add("244221F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("24930021F");   //***CH3_Range_Slew***//87024C Range_Slew
                    ConfigCmd.Add("7E6S3+00.00021P");   //87024C AO_Safe_Value_EEP
                    ConfigCmd.Add("7E7321R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P3+00.00021P");   //87024C AO_Power_On_Value_EEP
                    ConfigCmd.Add("233+00.0003EF"); //87024C Compare_AO_Safe_Value
                    ConfigCmd.Add("244321F");   //CH0_Set_AO_Power
                    // The response delay pair is appended at offset 31, after the save command, in
                    // both lists.
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");   //87024C Response_Delay_Time
                    break;
                // 87026P gets 39 entries per list. Two output channels in the 87028 block form
                // come first. Then six input channels with enable, ranges, low alarms and high
                // alarms, then the DO safe value, the two WDT titles, response delay and a DI
                // counter edge entry.
                case "87026P":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH0_LOW_ALARM");
                    ConfigTitle.Add("CH1_LOW_ALARM");
                    ConfigTitle.Add("CH2_LOW_ALARM");
                    ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH4_LOW_ALARM");
                    ConfigTitle.Add("CH5_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM");
                    ConfigTitle.Add("CH1_HIGH_ALARM");
                    ConfigTitle.Add("CH2_HIGH_ALARM");
                    ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("CH4_HIGH_ALARM");
                    ConfigTitle.Add("CH5_HIGH_ALARM");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SET_DI_COUNTER_EDGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    // These range/slew strings are one character longer than in the 87028
                    // branches. The read strings begin with 7E4, as in 7024, rather than 7E7.
                    ConfigCmd.Add("249033021F");   //***CH0_Range_Slew***//87026P Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87026P AO_Safe_Value_EEP
                    ConfigCmd.Add("7E4021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87026P AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87026P Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("249133021F");   //***CH1_Range_Slew***//87026P Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87026P AO_Safe_Value_EEP
                    ConfigCmd.Add("7E4121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87026P AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87026P Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    // The input half starts here. Its enable string is the same one used by 7015
                    // and 7026, and the range strings that follow step 0 to 5.
                    ConfigCmd.Add("2453F21F");   //87026P Enable_Status
                    ConfigCmd.Add("247C0R0821F");   //Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    // Six low-alarm strings and then six high-alarm strings step the character
                    // after C from 0 to 5. They match the alarm titles in the same order.
                    ConfigCmd.Add("40DLC021F"); //Low_Alarm
                    ConfigCmd.Add("40DLC121F");
                    ConfigCmd.Add("40DLC221F");
                    ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DLC421F");
                    ConfigCmd.Add("40DLC521F");
                    ConfigCmd.Add("40DHC021F"); //High_Alarm
                    ConfigCmd.Add("40DHC121F");
                    ConfigCmd.Add("40DHC221F");
                    ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("40DHC421F");
                    ConfigCmd.Add("40DHC521F");
                    ConfigCmd.Add("7E5000021F");   //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // Response delay and DI counter edge come after the EEPROM save in both lists,
                    // at offsets 37 and 38.
                    ConfigCmd.Add("7ERD0021W");   //87026P Response_Delay_Time
                    ConfigCmd.Add("24E0321F");  //87026P_Set_DI_Counter_Edge
                    break;
                // 7026 has the 87026P layout with four input channels instead of six, giving 33
                // entries per list.
                case "7026":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH0_LOW_ALARM");
                    ConfigTitle.Add("CH1_LOW_ALARM");
                    ConfigTitle.Add("CH2_LOW_ALARM");
                    ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM");
                    ConfigTitle.Add("CH1_HIGH_ALARM");
                    ConfigTitle.Add("CH2_HIGH_ALARM");
                    ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SET_DI_COUNTER_EDGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("249033021F");   //***CH0_Range_Slew***//87026 Range_Slew
                    ConfigCmd.Add("7E6S0+00.00021P");   //87026 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E4021R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P0+00.00021P");   //87026 AO_Power_On_Value_EEP
                    ConfigCmd.Add("230+00.0003EF"); //87026 Compare_AO_Safe_Value
                    ConfigCmd.Add("244021F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("249133021F");   //***CH1_Range_Slew***//87026 Range_Slew
                    ConfigCmd.Add("7E6S1+00.00021P");   //87026 AO_Safe_Value_EEP
                    ConfigCmd.Add("7E4121R");   //CH0_Read_AO_Safe_Value
                    ConfigCmd.Add("23+00.0003EF");  //CH0_Compare_AO_Safe_Value
                    ConfigCmd.Add("7E6P1+00.00021P");   //87026 AO_Power_On_Value_EEP
                    ConfigCmd.Add("231+00.0003EF"); //87026 Compare_AO_Safe_Value
                    ConfigCmd.Add("244121F");   //CH0_Set_AO_Power
                    ConfigCmd.Add("2453F21F");   //87026 Enable_Status
                    ConfigCmd.Add("247C0R0821F");   //Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    // Four low and four high alarm strings, C0 to C3, where 87026P has six of
                    // each.
                    ConfigCmd.Add("40DLC021F"); //Low_Alarm
                    ConfigCmd.Add("40DLC121F");
                    ConfigCmd.Add("40DLC221F");
                    ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DHC021F"); //High_Alarm
                    ConfigCmd.Add("40DHC121F");
                    ConfigCmd.Add("40DHC221F");
                    ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("7E5000021F");   //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    ConfigCmd.Add("7ERD0021W");   //87026 Response_Delay_Time
                    ConfigCmd.Add("24E0321F");  //87026_Set_DI_Counter_Edge
                    break;
                // 87002 has no output-channel blocks. It gets four input channels with enable,
                // ranges, per-channel alarm mode and low and high limits, then the DO, WDT,
                // response delay and DI counter edge entries, 23 per list.
                case "87002":
                    //Step 1: 存取判斷是否支援線上設定
                    SupportAutoConfig = true;
                    //Step 2: 列出線上設定定義檔名稱
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH0_ALARM_MODE");
                    ConfigTitle.Add("CH1_ALARM_MODE");
                    ConfigTitle.Add("CH2_ALARM_MODE");
                    ConfigTitle.Add("CH3_ALARM_MODE");
                    ConfigTitle.Add("CH0_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("CH1_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("CH2_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("CH3_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("CH0_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("CH1_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("CH2_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("CH3_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SET_DI_COUNTER_EDGE");

                    ConfigCmd.Add("2501000A0021F");   //Module_Config
                    ConfigCmd.Add("2450F21F");   //87002 Enable_Status
                    ConfigCmd.Add("247C0R0821F");   //87002 Input_Range
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    // The alarm mode strings step C0 to C3, matching CH0_ALARM_MODE through
                    // CH3_ALARM_MODE.
                    ConfigCmd.Add("40DAC021F"); //Alarm_Mode
                    ConfigCmd.Add("40DAC121F");
                    ConfigCmd.Add("40DAC221F");
                    ConfigCmd.Add("40DAC321F");
                    // These limit strings end with C0 to C3 before 21F, one per channel. The 7011
                    // to 7016 groups have only a single module-wide LO string and HI string.
                    ConfigCmd.Add("40LO+00.000C021F");   //Low_Alarm_Limit
                    ConfigCmd.Add("40LO+00.000C121F");
                    ConfigCmd.Add("40LO+00.000C221F");
                    ConfigCmd.Add("40LO+00.000C321F");
                    ConfigCmd.Add("40HI+00.000C021F");   //High_Alarm_Limit
                    ConfigCmd.Add("40HI+00.000C121F");
                    ConfigCmd.Add("40HI+00.000C221F");
                    ConfigCmd.Add("40HI+00.000C321F");
                    ConfigCmd.Add("7E5000021F");   //DO_Power_On_Safe_Value
                    ConfigCmd.Add("7E30FF21F");   //Select Power on values
                    ConfigCmd.Add("7E121F");    //Save to EEPROM
                    // The last two commands are the same response delay and DI counter edge
                    // strings used by 87026P and 7026.
                    ConfigCmd.Add("7ERD0021W");   //87002 Response_Delay_Time
                    ConfigCmd.Add("24E0321F");  //87002 Set_DI_Counter_Edge
                    break;
                // Any other identifier lands here, including a near match that differs in case or
                // spacing. Both lists stay untouched.
                default:
                    break;
            }
            // True for every matched identifier, even the one-entry groups; false only from the
            // default branch.
            return SupportAutoConfig;
        }
    }
}
