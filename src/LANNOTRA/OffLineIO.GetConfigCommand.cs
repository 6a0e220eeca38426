/*
 * Builds, for one I/O module, two parallel lists of offline configuration entries: setting names
 * go into ConfigTitle and default command strings go into ConfigCmd. A single switch on
 * io.module.ID picks the branch. Some branches then narrow the result using io.TT, io.module.aiCh,
 * the value Utility.ToFirmware returns for io.module.Firmware, or whether the ID contains "D".
 * Both lists belong to the caller and are only appended to, so the n-th title added in one call
 * pairs with the n-th command added in that call. The Boolean result says whether the ID was
 * recognised, and the only other effect is writing io.supportedProtocol for "7005".
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// Static lookup from a module model name to that model's offline setting names and their
    /// default command strings. It keeps no state between calls; its only effect on the module
    /// object is the protocol flag set for "7005".
    /// </summary>
    public static partial class OffLineIO
    {
        /// <summary>
        /// Appends the setting names for io's model to ConfigTitle and the matching defaults to
        /// ConfigCmd, then returns true. For a model name not listed it returns false and leaves
        /// both lists untouched. Neither list is cleared first, so entries already in them stay in
        /// front of the new ones. Each branch adds one command per title in the same order, so the
        /// title at index i names the setting whose default is at index i. Any edit has to add or
        /// remove entries in both lists at the same position. io and io.module are read without
        /// checks, so a null there throws before anything is added.
        /// </summary>
        private static Boolean LoadGetConfigCommand(CIO io, List<string> ConfigTitle, List<string> ConfigCmd)
        {
            // Every case label sets this to true before adding anything. Only the default branch
            // leaves it false, which is how callers can tell an unknown model from a known one.
            Boolean status = false;

            // Matching is exact, ordinal and case-sensitive, so "7017c" or "7017C " match no
            // label. A null ID falls through to default and yields false rather than throwing. One
            // model name may appear under only one label in the whole switch, or the build fails.
            switch (io.module.ID)
            {
                // Both model names share one list. A change here applies to both, so a model that
                // needs different defaults has to get its own label.
                case "87082":
                // When io.TT is 81 only the first four settings are produced, and for any other
                // value the list grows to 22. The count changes with TT, not just the values.
                case "7080":
                    // Every branch sets status before its first Add. Add on a null list throws, so
                    // a null ConfigTitle or ConfigCmd shows up as an exception, never as a false
                    // result. Each branch adds at least one title before its first command. A null
                    // ConfigCmd therefore throws only after ConfigTitle has already grown, leaving
                    // the caller with a title list longer than the command list.
                    status = true;
                    // MODULE_CONFIG is the first title in every branch, and its default is always
                    // 13 characters: "2501", two characters, then "0A0021F". In this branch the
                    // two middle characters are "50". Elsewhere they are "08", "20", "0D", "1B",
                    // "FF", "00", "05", "40", "33", "32" or "3F". Comparing that middle pair is
                    // the quickest way to see which branches share a MODULE_CONFIG default.
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("INPUT_MODE");
                    ConfigTitle.Add("LOW_TRIGGER_LEVEL");
                    ConfigTitle.Add("HIGH_TRIGGER_LEVEL");
                    // This test is repeated for the commands further down. Both tests must stay
                    // identical, or the titles and commands drift out of step from index 4 onward.
                    if (io.TT != 81)
                    {
                        // The counter, preset, count-status, reset, alarm-value and alarm-status
                        // titles come in CH0/CH1 pairs. The commands below pair up in the same
                        // CH0-then-CH1 order.
                        ConfigTitle.Add("FILTER_STATUS");
                        // LOW_LEVEL_MIN_WIDTH and HIGH_LEVEL_MAX_WIDTH take indices 5 and 6 when
                        // io.TT is not 81. They pair with "240L0000221F" and "240H0000221F", where
                        // the L and H after "240" line up with LOW and HIGH in the titles.
                        // Swapping these two titles without swapping the commands would pair each
                        // width setting with the other one's default.
                        ConfigTitle.Add("LOW_LEVEL_MIN_WIDTH");
                        ConfigTitle.Add("HIGH_LEVEL_MAX_WIDTH");
                        // In the long list the counter pairs fill indices 7 to 14: max counters at
                        // 7 and 8, presets at 9 and 10, count status at 11 and 12, and reset
                        // counters at 13 and 14. In each pair the CH0 title comes first. The
                        // channel digit in the command follows directly after "243", "40P", "245"
                        // or "246".
                        ConfigTitle.Add("CH0_MAX_COUNTER"); ConfigTitle.Add("CH1_MAX_COUNTER");
                        ConfigTitle.Add("CH0_PRESET_COUNTER"); ConfigTitle.Add("CH1_PRESET_COUNTER");
                        ConfigTitle.Add("CH0_COUNT_STATUS"); ConfigTitle.Add("CH1_COUNT_STATUS");
                        ConfigTitle.Add("CH0_RESET_COUNTER"); ConfigTitle.Add("CH1_RESET_COUNTER");
                        // GATE_MODE, CF_ALARM_MODE and CF_DO_OUTPUT are the only module-wide
                        // titles between the counter pairs and the alarm pairs, at indices 15, 16
                        // and 17. They pair with "24A221F", "7EA021F" and "40DO0021F". The CF
                        // alarm entries that follow therefore start at index 18, and the list ends
                        // at index 21.
                        ConfigTitle.Add("GATE_MODE");
                        ConfigTitle.Add("CF_ALARM_MODE");
                        ConfigTitle.Add("CF_DO_OUTPUT");
                        // The alarm-value pair is told apart by a letter, not a channel digit.
                        // CH0_CF_ALARM_VALUE at index 18 pairs with "40PAFFFFFFFF21F" and
                        // CH1_CF_ALARM_VALUE at 19 pairs with "40SAFFFFFFFF21F". The alarm-status
                        // pair at 20 and 21 goes back to a digit, "40DA021F" then "40DA121F".
                        // Searching the commands for a channel digit finds the status entries but
                        // not the value entries.
                        ConfigTitle.Add("CH0_CF_ALARM_VALUE"); ConfigTitle.Add("CH1_CF_ALARM_VALUE");
                        ConfigTitle.Add("CH0_CF_ALARM_STATUS"); ConfigTitle.Add("CH1_CF_ALARM_STATUS");
                    }

                    // The first four commands line up with MODULE_CONFIG, INPUT_MODE,
                    // LOW_TRIGGER_LEVEL and HIGH_TRIGGER_LEVEL above, in that order.
                    ConfigCmd.Add("2501500A0021F");
                    // This is the command for INPUT_MODE at index 1. When io.TT is 81, this line
                    // and the next two are the last commands added. The whole result for such a
                    // module is then four pairs: module config, input mode, and the low and high
                    // trigger levels with their "241L" and "241H" defaults.
                    ConfigCmd.Add("24B021F");
                    ConfigCmd.Add("241L0821F");
                    ConfigCmd.Add("241H2421F");
                    // This has to stay the same condition as the title block above, so that the
                    // extra 18 commands appear exactly when the extra 18 titles do.
                    if (io.TT != 81)
                    {
                        // This is the first of the 18 conditional commands. It pairs with
                        // FILTER_STATUS, the first conditional title, so index 4 names the same
                        // setting in both lists whenever io.TT is not 81. When io.TT is 81, this
                        // branch gives neither list an index 4.
                        ConfigCmd.Add("244121F");
                        ConfigCmd.Add("240L0000221F");
                        ConfigCmd.Add("240H0000221F");
                        // Worked pairing: CH0_MAX_COUNTER pairs with "2430FFFFFFFF21F" and
                        // CH1_MAX_COUNTER with "2431FFFFFFFF21F". The digit after "243" follows
                        // the channel.
                        ConfigCmd.Add("2430FFFFFFFF21F"); ConfigCmd.Add("2431FFFFFFFF21F");
                        // Preset defaults: CH0_PRESET_COUNTER at index 9 gets "40P00000000021F"
                        // and CH1 at 10 gets "40P10000000021F". The next line gives the
                        // count-status pair at 11 and 12, "2450121F" and "2451121F". The line
                        // after that gives the reset pair at 13 and 14, "246021F" and "246121F".
                        ConfigCmd.Add("40P00000000021F"); ConfigCmd.Add("40P10000000021F");
                        ConfigCmd.Add("2450121F"); ConfigCmd.Add("2451121F");
                        ConfigCmd.Add("246021F"); ConfigCmd.Add("246121F");
                        ConfigCmd.Add("24A221F");
                        ConfigCmd.Add("7EA021F");
                        ConfigCmd.Add("40DO0021F");
                        ConfigCmd.Add("40PAFFFFFFFF21F"); ConfigCmd.Add("40SAFFFFFFFF21F");
                        ConfigCmd.Add("40DA021F"); ConfigCmd.Add("40DA121F");
                    }
                    // When this break is reached, the branch has added either 4 or 22 entries to
                    // each list, depending only on whether io.TT equals 81. No other field of io
                    // is read in this branch.
                    break;

                // This eight-channel list always has 49 entries. The per-channel groups run CH0 to
                // CH7 in both lists, with the module-wide settings placed between the groups.
                case "87084":
                case "7084":
                    // 87084 and 7084 get identical entries. Nothing in this branch reads io.TT,
                    // io.module.aiCh or the firmware, so both IDs always produce the same 49 pairs
                    // in the same order.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // The eight input-range titles pair one-to-one with the eight "247C<n>R50"
                    // commands below, in channel order.
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    // MODULE_XOR and FILTER_STATUS sit between the range group and the filter-time
                    // group, at indices 9 and 10. Index 0 is MODULE_CONFIG and indices 1 to 8 are
                    // the eight ranges. They pair with "24X0021F" and "2440021F". "24X0021F" is
                    // the only command in this method that starts with "24X".
                    ConfigTitle.Add("MODULE_XOR");
                    ConfigTitle.Add("FILTER_STATUS");
                    // Filter times CH0 to CH7 take indices 11 to 18 and pair with "24000000121F"
                    // through "24070000121F". The fourth character of each command is the channel
                    // digit. For example, CH5_LOWPASS_FILTERTIME at index 16 pairs with
                    // "24050000121F".
                    ConfigTitle.Add("CH0_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH1_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH2_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH3_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH4_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH5_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH6_LOWPASS_FILTERTIME"); ConfigTitle.Add("CH7_LOWPASS_FILTERTIME");
                    // The three module-wide MODULE_ titles take indices 19, 20 and 21, so the
                    // per-channel max counters that follow start at index 22.
                    ConfigTitle.Add("MODULE_FREQMODE");
                    ConfigTitle.Add("MODULE_FREQTIMEOUT");
                    ConfigTitle.Add("MODULE_STOPONOVERFLOW");
                    // Max counters take indices 22 to 29 and presets take 30 to 37. Their commands
                    // use the same "243<n>" and "40P<n>" forms as the two-channel 7080 list, with
                    // the channel digit stepping from 0 to 7. For example, CH6_PRESET_COUNTER at
                    // index 36 pairs with "40P60000000021F".
                    ConfigTitle.Add("CH0_MAX_COUNTER"); ConfigTitle.Add("CH1_MAX_COUNTER"); ConfigTitle.Add("CH2_MAX_COUNTER"); ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER"); ConfigTitle.Add("CH5_MAX_COUNTER"); ConfigTitle.Add("CH6_MAX_COUNTER"); ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER"); ConfigTitle.Add("CH1_PRESET_COUNTER"); ConfigTitle.Add("CH2_PRESET_COUNTER"); ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER"); ConfigTitle.Add("CH5_PRESET_COUNTER"); ConfigTitle.Add("CH6_PRESET_COUNTER"); ConfigTitle.Add("CH7_PRESET_COUNTER");
                    // ENABLE_COUNTSTATUS sits at index 38, between the presets and the resets. The
                    // reset counters then take 39 to 46, BATTERY_BACKUP_STATUS takes 47 and
                    // RESPONSE_DELAY_TIME takes 48, the last of the 49 pairs. Moving this one
                    // title into the reset group without moving its command would misalign every
                    // later pair by one.
                    ConfigTitle.Add("ENABLE_COUNTSTATUS");
                    ConfigTitle.Add("CH0_RESET_COUNTER"); ConfigTitle.Add("CH1_RESET_COUNTER"); ConfigTitle.Add("CH2_RESET_COUNTER"); ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER"); ConfigTitle.Add("CH5_RESET_COUNTER"); ConfigTitle.Add("CH6_RESET_COUNTER"); ConfigTitle.Add("CH7_RESET_COUNTER");
                    // BATTERY_BACKUP_STATUS pairs with "40BB0021F", which appears only in this
                    // branch. RESPONSE_DELAY_TIME here pairs with "7ERD0021F", ending in "21F" as
                    // in the 87H17, 7005 and newer-firmware 7017R lists. The 7088, 7021A, 87028,
                    // 87024C, 87026P, 7026 and 87002 lists end that entry with "21W" instead.
                    ConfigTitle.Add("BATTERY_BACKUP_STATUS");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    
                    // The order here mirrors the titles exactly: config, 8 ranges, XOR, filter
                    // status, 8 filter times, three module settings, 8 max, 8 preset, count
                    // status, 8 reset, battery, delay.
                    ConfigCmd.Add("2501500A0021F");
                    // Each range command is "247C", the channel digit, "R50" and "21F". Worked
                    // pairing: CH3_INPUT_RANGE is title index 4, and command index 4 is
                    // "247C3R5021F". Other branches keep this shape with other digits after R,
                    // such as "08", "05", "20" and "60", so range defaults differ between models
                    // only in those two digits.
                    ConfigCmd.Add("247C0R5021F"); ConfigCmd.Add("247C1R5021F"); ConfigCmd.Add("247C2R5021F"); ConfigCmd.Add("247C3R5021F");
                    ConfigCmd.Add("247C4R5021F"); ConfigCmd.Add("247C5R5021F"); ConfigCmd.Add("247C6R5021F"); ConfigCmd.Add("247C7R5021F");
                    ConfigCmd.Add("24X0021F");
                    ConfigCmd.Add("2440021F");
                    ConfigCmd.Add("24000000121F"); ConfigCmd.Add("24010000121F"); ConfigCmd.Add("24020000121F"); ConfigCmd.Add("24030000121F");
                    ConfigCmd.Add("24040000121F"); ConfigCmd.Add("24050000121F"); ConfigCmd.Add("24060000121F"); ConfigCmd.Add("24070000121F");
                    // These three commands pair with MODULE_FREQMODE, MODULE_FREQTIMEOUT and
                    // MODULE_STOPONOVERFLOW, in that order.
                    ConfigCmd.Add("40FH0021F");
                    ConfigCmd.Add("40FT0A21F");
                    ConfigCmd.Add("40SCFF21F");
                    // From here the counter commands follow the title order: max counters
                    // "243<n>", presets "40P<n>", then the single "245FF21F", then reset counters
                    // "246<n>". The same "245FF21F" string is the CHANNEL_ENABLE_STATUS default in
                    // many eight-channel branches. The string alone does not identify the setting;
                    // only its index does.
                    ConfigCmd.Add("2430FFFFFFFF21F"); ConfigCmd.Add("2431FFFFFFFF21F"); ConfigCmd.Add("2432FFFFFFFF21F"); ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F"); ConfigCmd.Add("2435FFFFFFFF21F"); ConfigCmd.Add("2436FFFFFFFF21F"); ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F"); ConfigCmd.Add("40P10000000021F"); ConfigCmd.Add("40P20000000021F"); ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F"); ConfigCmd.Add("40P50000000021F"); ConfigCmd.Add("40P60000000021F"); ConfigCmd.Add("40P70000000021F");
                    // This pairs with ENABLE_COUNTSTATUS, which sits between the preset and reset
                    // groups in the title list. It is a single module-wide entry, not one per
                    // channel.
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("246021F"); ConfigCmd.Add("246121F"); ConfigCmd.Add("246221F"); ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F"); ConfigCmd.Add("246521F"); ConfigCmd.Add("246621F"); ConfigCmd.Add("246721F");
                    ConfigCmd.Add("40BB0021F");
                    // This pairs with RESPONSE_DELAY_TIME at index 48, which brings the command
                    // count to 49, equal to the title count for this branch.
                    ConfigCmd.Add("7ERD0021F");
                    
                    break;

                // 79 entries in all. After three module settings come nine eight-channel groups
                // (counter max, preset, reset, then six PWM settings), then four module-wide
                // entries.
                case "87088":
                case "7088":
                    // 87088 and 7088 share every entry. The branch has no conditions, so both IDs
                    // always yield the same 79 pairs in the same order.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // CHANNEL_ENABLE_STATUS at index 1 pairs with "245FF21F", and DI_REVERSE at 2
                    // pairs with "7ED0121F". The 87016, 7013 and 7013P lists use the similar
                    // "7ED0021F" for MODULE_SAMPLERATE. A setting is therefore identified by its
                    // index in the list, not by its command prefix.
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("DI_REVERSE");
                    // The three counter groups take indices 3 to 26: max counters 3 to 10, presets
                    // 11 to 18, reset counters 19 to 26. Unlike the 7084 list, there is no
                    // ENABLE_COUNTSTATUS between the preset and reset groups, so the resets follow
                    // the presets directly in both lists.
                    ConfigTitle.Add("CH0_MAX_COUNTER"); ConfigTitle.Add("CH1_MAX_COUNTER"); ConfigTitle.Add("CH2_MAX_COUNTER"); ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER"); ConfigTitle.Add("CH5_MAX_COUNTER"); ConfigTitle.Add("CH6_MAX_COUNTER"); ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER"); ConfigTitle.Add("CH1_PRESET_COUNTER"); ConfigTitle.Add("CH2_PRESET_COUNTER"); ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER"); ConfigTitle.Add("CH5_PRESET_COUNTER"); ConfigTitle.Add("CH6_PRESET_COUNTER"); ConfigTitle.Add("CH7_PRESET_COUNTER");
                    ConfigTitle.Add("CH0_RESET_COUNTER"); ConfigTitle.Add("CH1_RESET_COUNTER"); ConfigTitle.Add("CH2_RESET_COUNTER"); ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER"); ConfigTitle.Add("CH5_RESET_COUNTER"); ConfigTitle.Add("CH6_RESET_COUNTER"); ConfigTitle.Add("CH7_RESET_COUNTER");
                    // The six PWM groups take indices 27 to 74, with eight titles per group in the
                    // order FREQUENCY, DUTY, PULSECNT, PULSEMODE, TRIGSTATE, SYNCSTATE. Worked
                    // index: CH5_PWM_DUTY is 27 + 8 × 1 + 5 = 40, and command 40 is
                    // "24C5D50.021F".
                    ConfigTitle.Add("CH0_PWM_FREQUENCY"); ConfigTitle.Add("CH1_PWM_FREQUENCY"); ConfigTitle.Add("CH2_PWM_FREQUENCY"); ConfigTitle.Add("CH3_PWM_FREQUENCY");
                    ConfigTitle.Add("CH4_PWM_FREQUENCY"); ConfigTitle.Add("CH5_PWM_FREQUENCY"); ConfigTitle.Add("CH6_PWM_FREQUENCY"); ConfigTitle.Add("CH7_PWM_FREQUENCY");
                    ConfigTitle.Add("CH0_PWM_DUTY"); ConfigTitle.Add("CH1_PWM_DUTY"); ConfigTitle.Add("CH2_PWM_DUTY"); ConfigTitle.Add("CH3_PWM_DUTY");
                    ConfigTitle.Add("CH4_PWM_DUTY"); ConfigTitle.Add("CH5_PWM_DUTY"); ConfigTitle.Add("CH6_PWM_DUTY"); ConfigTitle.Add("CH7_PWM_DUTY");
                    ConfigTitle.Add("CH0_PWM_PULSECNT"); ConfigTitle.Add("CH1_PWM_PULSECNT"); ConfigTitle.Add("CH2_PWM_PULSECNT"); ConfigTitle.Add("CH3_PWM_PULSECNT");
                    ConfigTitle.Add("CH4_PWM_PULSECNT"); ConfigTitle.Add("CH5_PWM_PULSECNT"); ConfigTitle.Add("CH6_PWM_PULSECNT"); ConfigTitle.Add("CH7_PWM_PULSECNT");
                    ConfigTitle.Add("CH0_PWM_PULSEMODE"); ConfigTitle.Add("CH1_PWM_PULSEMODE"); ConfigTitle.Add("CH2_PWM_PULSEMODE"); ConfigTitle.Add("CH3_PWM_PULSEMODE");
                    ConfigTitle.Add("CH4_PWM_PULSEMODE"); ConfigTitle.Add("CH5_PWM_PULSEMODE"); ConfigTitle.Add("CH6_PWM_PULSEMODE"); ConfigTitle.Add("CH7_PWM_PULSEMODE");
                    ConfigTitle.Add("CH0_PWM_TRIGSTATE"); ConfigTitle.Add("CH1_PWM_TRIGSTATE"); ConfigTitle.Add("CH2_PWM_TRIGSTATE"); ConfigTitle.Add("CH3_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH4_PWM_TRIGSTATE"); ConfigTitle.Add("CH5_PWM_TRIGSTATE"); ConfigTitle.Add("CH6_PWM_TRIGSTATE"); ConfigTitle.Add("CH7_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH0_PWM_SYNCSTATE"); ConfigTitle.Add("CH1_PWM_SYNCSTATE"); ConfigTitle.Add("CH2_PWM_SYNCSTATE"); ConfigTitle.Add("CH3_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH4_PWM_SYNCSTATE"); ConfigTitle.Add("CH5_PWM_SYNCSTATE"); ConfigTitle.Add("CH6_PWM_SYNCSTATE"); ConfigTitle.Add("CH7_PWM_SYNCSTATE");
                    // The four closing titles take indices 75 to 78, so the list has 79 pairs and
                    // SAVE_PWM is always last.
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SAVE_PWM");

                    // The first three commands pair with MODULE_CONFIG, CHANNEL_ENABLE_STATUS and
                    // DI_REVERSE.
                    ConfigCmd.Add("2501500A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7ED0121F");
                    // The counter max, preset and reset commands use the same forms and defaults
                    // as the 7084 list, with channel digit 0 to 7 in each. They start at index 3
                    // because this branch has only three entries before them.
                    ConfigCmd.Add("2430FFFFFFFF21F"); ConfigCmd.Add("2431FFFFFFFF21F"); ConfigCmd.Add("2432FFFFFFFF21F"); ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F"); ConfigCmd.Add("2435FFFFFFFF21F"); ConfigCmd.Add("2436FFFFFFFF21F"); ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F"); ConfigCmd.Add("40P10000000021F"); ConfigCmd.Add("40P20000000021F"); ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F"); ConfigCmd.Add("40P50000000021F"); ConfigCmd.Add("40P60000000021F"); ConfigCmd.Add("40P70000000021F");
                    ConfigCmd.Add("246021F"); ConfigCmd.Add("246121F"); ConfigCmd.Add("246221F"); ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F"); ConfigCmd.Add("246521F"); ConfigCmd.Add("246621F"); ConfigCmd.Add("246721F");
                    // The PWM commands are grouped by setting and then by channel. The letter
                    // after "24C<n>" walks F, D, P, M, T, N, matching FREQUENCY, DUTY, PULSECNT,
                    // PULSEMODE, TRIGSTATE and SYNCSTATE in the titles.
                    ConfigCmd.Add("24C0F00100021F"); ConfigCmd.Add("24C1F00100021F"); ConfigCmd.Add("24C2F00100021F"); ConfigCmd.Add("24C3F00100021F"); 
                    ConfigCmd.Add("24C4F00100021F"); ConfigCmd.Add("24C5F00100021F"); ConfigCmd.Add("24C6F00100021F"); ConfigCmd.Add("24C7F00100021F"); 
                    // DUTY is the only PWM group whose default carries a decimal point, "D50.0";
                    // the other groups use plain digits. Every channel gets the same default: CH0
                    // at index 35 pairs with "24C0D50.021F" and CH7 at index 42 pairs with
                    // "24C7D50.021F".
                    ConfigCmd.Add("24C0D50.021F"); ConfigCmd.Add("24C1D50.021F"); ConfigCmd.Add("24C2D50.021F"); ConfigCmd.Add("24C3D50.021F"); 
                    ConfigCmd.Add("24C4D50.021F"); ConfigCmd.Add("24C5D50.021F"); ConfigCmd.Add("24C6D50.021F"); ConfigCmd.Add("24C7D50.021F");
                    // Pulse-count defaults "P0001" fill indices 43 to 50. The single-digit mode,
                    // trigger and sync defaults, all "0" after their letter, follow at 51 to 74.
                    ConfigCmd.Add("24C0P000121F"); ConfigCmd.Add("24C1P000121F"); ConfigCmd.Add("24C2P000121F"); ConfigCmd.Add("24C3P000121F"); 
                    ConfigCmd.Add("24C4P000121F"); ConfigCmd.Add("24C5P000121F"); ConfigCmd.Add("24C6P000121F"); ConfigCmd.Add("24C7P000121F");
                    ConfigCmd.Add("24C0M021F"); ConfigCmd.Add("24C1M021F"); ConfigCmd.Add("24C2M021F"); ConfigCmd.Add("24C3M021F"); 
                    ConfigCmd.Add("24C4M021F"); ConfigCmd.Add("24C5M021F"); ConfigCmd.Add("24C6M021F"); ConfigCmd.Add("24C7M021F");
                    ConfigCmd.Add("24C0T021F"); ConfigCmd.Add("24C1T021F"); ConfigCmd.Add("24C2T021F"); ConfigCmd.Add("24C3T021F"); 
                    ConfigCmd.Add("24C4T021F"); ConfigCmd.Add("24C5T021F"); ConfigCmd.Add("24C6T021F"); ConfigCmd.Add("24C7T021F");
                    ConfigCmd.Add("24C0N021F"); ConfigCmd.Add("24C1N021F"); ConfigCmd.Add("24C2N021F"); ConfigCmd.Add("24C3N021F"); 
                    ConfigCmd.Add("24C4N021F"); ConfigCmd.Add("24C5N021F"); ConfigCmd.Add("24C6N021F"); ConfigCmd.Add("24C7N021F");
                    // These four pair, in order, with SET_WDT_STATUS_TIMER, CLEAR_WDT_FLAG,
                    // RESPONSE_DELAY_TIME and SAVE_PWM. Their last characters differ from the
                    // other entries and are kept as written.
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    // RESPONSE_DELAY_TIME at index 77 pairs with "7ERD0021W", and SAVE_PWM at 78
                    // pairs with "24W21F". "24W21F" appears nowhere else in this method, and
                    // SAVE_PWM is a title only this branch adds.
                    ConfigCmd.Add("7ERD0021W");
                    ConfigCmd.Add("24W21F");
                    
                    break;

                // The only label containing "H". It yields just two settings, and its
                // MODULE_CONFIG default differs from the 87013 one below.
                case "87H17":
                    // A fixed two-entry branch for the single ID "87H17": MODULE_CONFIG at index 0
                    // and RESPONSE_DELAY_TIME at index 1. No TT, channel-count or firmware test is
                    // made, so the result never varies for this ID.
                    status = true;                    
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");

                    // This is the same MODULE_CONFIG default, "2501080A0021F", as 87017/7017,
                    // older-firmware 7017R, 7012 and 7014. The response delay that follows ends in
                    // "21F", like the 7084 and 7005 delay entries.
                    ConfigCmd.Add("2501080A0021F");                  
                    ConfigCmd.Add("7ERD0021F");

                    break;

                // Only the 87 name is listed here. "7013" is handled further down with a different
                // list, so the two models do not share defaults.
                case "87013":
                    // Only two pairs. The MODULE_CONFIG default "2501200A0021F" is also used by
                    // the 7013 and 7013P branches, but only this branch adds CHANNEL_ENABLE_STATUS
                    // with it; neither 7013 branch has that title.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    ConfigCmd.Add("2501200A0021F");
                    // The enable default "2450F21F" is shorter than the eight-channel "245FF21F".
                    // The same string is CHANNEL_ENABLE_STATUS for the four-channel 87002 list,
                    // while the 7015 and 87015 lists use "2453F21F" and "2457F21F".
                    ConfigCmd.Add("2450F21F");

                    break;

                // Same two settings as the RC and ML branches below. Only the MODULE_CONFIG
                // default string differs between these branches.
                case "87017":
                case "7017":
                    // Only the exact IDs "87017" and "7017" land here; "87017R", "87017D",
                    // "87017Z", "87017RC", "87017ML", "87017A5" and "87017E5" each have their own
                    // label. The result is always two pairs: MODULE_CONFIG with "2501080A0021F"
                    // and CHANNEL_ENABLE_STATUS with "245FF21F".
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("2501080A0021F");
                    ConfigCmd.Add("245FF21F");                    
                    break;

                // Three model names, one of them without the 87 prefix and two 7017 variants,
                // share this two-entry list.
                case "87017RC":
                case "7017C":
                case "7017FC":
                    // The two characters between "2501" and "0A0021F" are "0D" for these three
                    // IDs. They are "08" for 87017/7017 and "1B" for 87017ML and the A5/E5 group.
                    // CHANNEL_ENABLE_STATUS is "245FF21F" in all of these branches.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                    ConfigCmd.Add("25010D0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;

                // This block gives the same two strings as the A5/E5 block below. It is kept as
                // its own label, so editing one block does not change the other.
                case "87017ML":
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25011B0A0021F");
                    ConfigCmd.Add("245FF21F");                    
                    break;

                // Note that "87017E5" shares this branch, but "7017E5" is not listed anywhere and
                // yields false.
                case "87017A5":
                case "7017A5":
                case "87017E5":
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25011B0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;

                // The list depends on firmware: at or above the threshold the module gets 11
                // settings, below it only 2. The same model name can therefore produce different
                // list lengths.
                case "87017R":
                case "7017R":
                    // status is set before the firmware test, so both the long and the short list
                    // count as a recognised model. The result is either 11 pairs or 2. The return
                    // value is true in both cases, so only the list lengths show which form was
                    // produced.
                    status = true;
                    // The comparison is inclusive. A value of exactly 45833 takes the longer list,
                    // and 45832 takes the short one.
                    if (Utility.ToFirmware(io.module.Firmware) >= 45833)
                    {
                        // With firmware at or above the threshold, the indices are: 0
                        // MODULE_CONFIG, 1 CHANNEL_ENABLE_STATUS, 2 to 9 the CH0 to CH7 ranges,
                        // and 10 RESPONSE_DELAY_TIME.
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                        ConfigTitle.Add("RESPONSE_DELAY_TIME");

                        // The MODULE_CONFIG default here differs from the older-firmware default
                        // in the else branch, so the two branches are not just a prefix and an
                        // extension of each other.
                        ConfigCmd.Add("2501FF0A0021F");
                        ConfigCmd.Add("245FF21F");
                        // Range defaults here use "R08". Worked pairing: CH4_INPUT_RANGE is index
                        // 6, and command 6 is "247C4R0821F".
                        ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                        // This pairs with RESPONSE_DELAY_TIME at index 10. Like the 7084 and 87H17
                        // delay entries it ends in "21F", not the "21W" used by 7088, 7021A and
                        // the 87028 lists.
                        ConfigCmd.Add("7ERD0021F");
                    }
                    else
                    {
                        // Older firmware keeps only the two basic settings. Code that reads
                        // CH*_INPUT_RANGE for 87017R must expect them to be absent.
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");

                        // The older-firmware MODULE_CONFIG default equals the 87017/7017 one,
                        // "2501080A0021F", not the "2501FF0A0021F" above. Index 1 is "245FF21F" in
                        // both firmware cases.
                        ConfigCmd.Add("2501080A0021F");
                        ConfigCmd.Add("245FF21F");
                    }
                    break;

                // The channel count comes from io.module.aiCh, not from the model name. One label
                // therefore covers both the 16- and 8-channel layouts.
                case "87017D":
                    // No D test is made here even though the ID contains a D, so 87017D never gets
                    // SET_LED_MODE. The only choice this branch makes is on io.module.aiCh.
                    status = true;
                    // Only exactly 16 selects the long list. Any other value, including 0 or an
                    // unset count, gets the eight-channel list.
                    if (io.module.aiCh == 16)
                    {
                        // With aiCh of 16 the list has 18 pairs: config at 0, enable at 1, and the
                        // CH0 to CH15 ranges at 2 to 17. Each title names its channel in decimal.
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                        ConfigTitle.Add("CH8_INPUT_RANGE"); ConfigTitle.Add("CH9_INPUT_RANGE"); ConfigTitle.Add("CH10_INPUT_RANGE"); ConfigTitle.Add("CH11_INPUT_RANGE");
                        ConfigTitle.Add("CH12_INPUT_RANGE"); ConfigTitle.Add("CH13_INPUT_RANGE"); ConfigTitle.Add("CH14_INPUT_RANGE"); ConfigTitle.Add("CH15_INPUT_RANGE");

                        // Both the 16- and 8-channel forms use "2501000A0021F" for MODULE_CONFIG,
                        // so index 0 is the same either way. Only index 1 and the number of range
                        // entries change.
                        ConfigCmd.Add("2501000A0021F");
                        // The channel-enable default here is longer than the "245FF21F" used by
                        // the eight-channel branch below, because it covers twice as many
                        // channels.
                        ConfigCmd.Add("245FFFF21F");
                        ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                        // In the commands, channels 10 to 15 use the single characters A to F,
                        // while the titles stay decimal. For example, CH10_INPUT_RANGE pairs with
                        // "247CAR0821F" and CH15_INPUT_RANGE with "247CFR0821F".
                        ConfigCmd.Add("247C8R0821F"); ConfigCmd.Add("247C9R0821F"); ConfigCmd.Add("247CAR0821F"); ConfigCmd.Add("247CBR0821F");
                        ConfigCmd.Add("247CCR0821F"); ConfigCmd.Add("247CDR0821F"); ConfigCmd.Add("247CER0821F"); ConfigCmd.Add("247CFR0821F");                        
                    }
                    else
                    {
                        // Eight-channel form: 10 pairs, with CH0 to CH7 at indices 2 to 9. Its
                        // titles are exactly the first ten of the 16-channel form. Its commands
                        // match the first ten there except at index 1, where "245FF21F" replaces
                        // "245FFFF21F".
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");

                        ConfigCmd.Add("2501000A0021F");
                        ConfigCmd.Add("245FF21F");
                        ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                    }
                    break;

                // This always yields at least ten range settings. The second group of ten is added
                // only for the 20-channel layout.
                case "87017Z":
                case "7017Z":
                    // Index layout: 0 MODULE_CONFIG, 1 CHANNEL_ENABLE_STATUS, 2 to 11 the CH0 to
                    // CH9 ranges, and, when aiCh is 20, 12 to 21 for CH10 to CH19. Titles are
                    // added in one pass and commands in another, each behind its own aiCh test.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE"); ConfigTitle.Add("CH9_INPUT_RANGE");
                    // The first ten range titles are added unconditionally above. This adds the
                    // remaining ten only when aiCh is exactly 20, so any other count gives the
                    // ten-channel list.
                    if (io.module.aiCh == 20)
                    {
                        ConfigTitle.Add("CH10_INPUT_RANGE"); ConfigTitle.Add("CH11_INPUT_RANGE"); ConfigTitle.Add("CH12_INPUT_RANGE"); ConfigTitle.Add("CH13_INPUT_RANGE"); 
                        ConfigTitle.Add("CH14_INPUT_RANGE"); ConfigTitle.Add("CH15_INPUT_RANGE"); ConfigTitle.Add("CH16_INPUT_RANGE"); ConfigTitle.Add("CH17_INPUT_RANGE"); 
                        ConfigTitle.Add("CH18_INPUT_RANGE"); ConfigTitle.Add("CH19_INPUT_RANGE");
                    }
                       
                    // This repeats the title test above. Both must stay the same test, or a
                    // 20-channel module ends up with 22 titles against 12 commands, or the
                    // reverse.
                    if (io.module.aiCh == 20)
                    {
                        // MODULE_CONFIG is "2501000A0021F" in both layouts, so index 0 does not
                        // depend on aiCh. Index 1 and every range command do.
                        ConfigCmd.Add("2501000A0021F");
                        // This is the twenty-channel enable default; the ten-channel one is
                        // "24503FF21F". Worked pairing: CH12_INPUT_RANGE is title index 14, and
                        // command 14 is "247C0CR0821F", with twelve written as "0C" in the
                        // two-character field.
                        ConfigCmd.Add("2450FFFFF21F");
                        // The 20-channel commands use a two-character channel field. CH0 pairs
                        // with "247C00R0821F", CH10 with "247C0AR0821F", and CH19 with
                        // "247C13R0821F".
                        ConfigCmd.Add("247C00R0821F"); ConfigCmd.Add("247C01R0821F"); ConfigCmd.Add("247C02R0821F"); ConfigCmd.Add("247C03R0821F");
                        ConfigCmd.Add("247C04R0821F"); ConfigCmd.Add("247C05R0821F"); ConfigCmd.Add("247C06R0821F"); ConfigCmd.Add("247C07R0821F");
                        ConfigCmd.Add("247C08R0821F"); ConfigCmd.Add("247C09R0821F"); ConfigCmd.Add("247C0AR0821F"); ConfigCmd.Add("247C0BR0821F");
                        ConfigCmd.Add("247C0CR0821F"); ConfigCmd.Add("247C0DR0821F"); ConfigCmd.Add("247C0ER0821F"); ConfigCmd.Add("247C0FR0821F");
                        ConfigCmd.Add("247C10R0821F"); ConfigCmd.Add("247C11R0821F"); ConfigCmd.Add("247C12R0821F"); ConfigCmd.Add("247C13R0821F");
                    }
                    else
                    {
                        // The ten-channel commands use a one-character channel field
                        // ("247C0R0821F" to "247C9R0821F"), unlike the 20-channel branch above.
                        ConfigCmd.Add("2501000A0021F");
                        // This ten-channel enable default is the same string used by 87019Z and
                        // 87018Z. CH9 at index 11 pairs with "247C9R0821F".
                        ConfigCmd.Add("24503FF21F");
                        ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                        ConfigCmd.Add("247C8R0821F"); ConfigCmd.Add("247C9R0821F"); 
                    }
                    break;

                // Six model names share this list. Every one of them gets the CJC offsets but no
                // per-channel input-range entries.
                case "87018":
                case "7018":
                case "7018R":
                case "7018BL":
                case "87018R":
                case "7018P":
                    // 87018P, 87018Z and 7018Z have their own labels with longer lists, so a P or
                    // Z suffix on an 87 ID changes the result. "7018P" and "87018R" land here and
                    // get this layout.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    // Three CJC titles lead the list: the enable flag, the module-wide offset,
                    // then eight per-channel offsets. The commands at 333-342 follow the same
                    // order.
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET"); ConfigTitle.Add("CH1_CJC_OFFSET"); ConfigTitle.Add("CH2_CJC_OFFSET"); ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET"); ConfigTitle.Add("CH5_CJC_OFFSET"); ConfigTitle.Add("CH6_CJC_OFFSET"); ConfigTitle.Add("CH7_CJC_OFFSET");
                    
                    // The MODULE_CONFIG default "2501050A0021F" is the same as in the 7016 and
                    // 7011 groups. The other CJC lists (87018P, 87019, 87019Z, 87018Z) use
                    // "2501000A0021F".
                    ConfigCmd.Add("2501050A0021F");
                    ConfigCmd.Add("245FF21F");
                    // CJC_ENABLE_STATUS at index 2 pairs with "7EC121F", and every list in this
                    // method that has that title uses the same string. MODULE_CJC_OFFSET at index
                    // 3 pairs with "249+000021F".
                    ConfigCmd.Add("7EC121F");
                    // The module-wide offset has no channel suffix. The per-channel ones that
                    // follow add "C0" to "C7" just before the "21F" ending.
                    ConfigCmd.Add("249+000021F");
                    // Worked pairing: CH0_CJC_OFFSET is index 4 in both lists and pairs with
                    // "249+0000C021F". CH7 is index 11 with "249+0000C721F", the last of this
                    // branch's 12 pairs.
                    ConfigCmd.Add("249+0000C021F"); 
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F"); 
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F"); 
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F"); 
                    ConfigCmd.Add("249+0000C721F");
                    break;

                // This is the 87018 list plus eight input ranges, giving 20 entries. Its
                // MODULE_CONFIG default differs from the shared 87018 branch above.
                case "87018P":
                    // Indices 0 to 11 hold the same titles as the shared 87018 list. Indices 12 to
                    // 19 add the CH0 to CH7 input ranges, for 20 pairs.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET"); ConfigTitle.Add("CH1_CJC_OFFSET"); ConfigTitle.Add("CH2_CJC_OFFSET"); ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET"); ConfigTitle.Add("CH5_CJC_OFFSET"); ConfigTitle.Add("CH6_CJC_OFFSET"); ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");

                    // Apart from this first string, indices 1 to 11 carry exactly the commands of
                    // the shared 87018 list: "245FF21F", "7EC121F", "249+000021F" and the eight
                    // "249+0000C<n>" offsets.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F"); ConfigCmd.Add("249+0000C121F"); ConfigCmd.Add("249+0000C221F"); ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F"); ConfigCmd.Add("249+0000C521F"); ConfigCmd.Add("249+0000C621F"); ConfigCmd.Add("249+0000C721F");
                    // The range commands come after all CJC offsets, matching the title order,
                    // where the CH*_INPUT_RANGE titles follow the CH*_CJC_OFFSET titles.
                    ConfigCmd.Add("247C0R0521F"); ConfigCmd.Add("247C1R0521F"); ConfigCmd.Add("247C2R0521F"); ConfigCmd.Add("247C3R0521F");
                    // The range default "R05" is shared with 87018Z and the 87016 list.
                    // CH7_INPUT_RANGE at index 19 pairs with "247C7R0521F", the last entry.
                    ConfigCmd.Add("247C4R0521F"); ConfigCmd.Add("247C5R0521F"); ConfigCmd.Add("247C6R0521F"); ConfigCmd.Add("247C7R0521F");
                    
                    break;

                // 28 entries: three module entries, then the module CJC offset, then three
                // eight-channel groups in this order: CJC offsets, input ranges, temperature
                // offsets.
                case "87019R":
                case "87019":
                case "87019P":
                case "7019R":
                    // Four IDs reach here: 87019R, 87019, 87019P and 7019R. The title layout is
                    // 87018P's followed by eight temperature offsets at indices 20 to 27. The
                    // range defaults at 12 to 19 use "R08", where 87018P uses "R05".
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET"); ConfigTitle.Add("CH1_CJC_OFFSET"); ConfigTitle.Add("CH2_CJC_OFFSET"); ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET"); ConfigTitle.Add("CH5_CJC_OFFSET"); ConfigTitle.Add("CH6_CJC_OFFSET"); ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    // The temperature-offset titles pair with the "40A2C<n>T00" commands at
                    // 392-393, channel by channel.
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH1_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH2_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH4_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH5_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F"); ConfigCmd.Add("249+0000C121F"); ConfigCmd.Add("249+0000C221F"); ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F"); ConfigCmd.Add("249+0000C521F"); ConfigCmd.Add("249+0000C621F"); ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                    // The temperature offsets are at indices 20 to 27, and the digit after "40A2C"
                    // is the channel. For example, CH6_TEMPERATURE_OFFSET at index 26 pairs with
                    // "40A2C6T0021F". Every channel gets the same "T00" default.
                    ConfigCmd.Add("40A2C0T0021F"); ConfigCmd.Add("40A2C1T0021F"); ConfigCmd.Add("40A2C2T0021F"); ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F"); ConfigCmd.Add("40A2C5T0021F"); ConfigCmd.Add("40A2C6T0021F"); ConfigCmd.Add("40A2C7T0021F");

                    break;

                // The ten-channel counterpart of the 87019 branch: CJC offsets, ranges and
                // temperature offsets each run CH0 to CH9, giving 34 entries.
                case "87019Z":
                case "7019Z":
                    // Index layout for 34 pairs: 0 to 3 module entries, 4 to 13 CJC offsets CH0 to
                    // CH9, 14 to 23 ranges, 24 to 33 temperature offsets. Every per-channel group
                    // here is ten long, so a channel's entries sit ten apart; CH3, for example, is
                    // at 7, 17 and 27.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET"); ConfigTitle.Add("CH1_CJC_OFFSET"); ConfigTitle.Add("CH2_CJC_OFFSET"); ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET"); ConfigTitle.Add("CH5_CJC_OFFSET"); ConfigTitle.Add("CH6_CJC_OFFSET"); ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET"); ConfigTitle.Add("CH9_CJC_OFFSET");

                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE"); ConfigTitle.Add("CH9_INPUT_RANGE");

                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH1_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH2_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH4_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH5_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");ConfigTitle.Add("CH8_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH9_TEMPERATURE_OFFSET");

                    // The channel-enable default is the same "24503FF21F" used by the ten-channel
                    // 87017Z and 87018Z branches. The eight-channel branches use "245FF21F".
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24503FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F"); ConfigCmd.Add("249+0000C121F"); ConfigCmd.Add("249+0000C221F"); ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F"); ConfigCmd.Add("249+0000C521F"); ConfigCmd.Add("249+0000C621F"); ConfigCmd.Add("249+0000C721F");
                    // The CH8 and CH9 CJC offsets extend the "249+0000C<n>" pattern with single
                    // digits, at indices 12 and 13. The range group then starts at index 14.
                    ConfigCmd.Add("249+0000C821F"); ConfigCmd.Add("249+0000C921F");
                    // The range commands for CH8 and CH9 use the single characters 8 and 9, so no
                    // two-character field is needed for ten channels.
                    ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F"); ConfigCmd.Add("247C6R0821F"); ConfigCmd.Add("247C7R0821F");
                    ConfigCmd.Add("247C8R0821F"); ConfigCmd.Add("247C9R0821F");
                    ConfigCmd.Add("40A2C0T0021F"); ConfigCmd.Add("40A2C1T0021F"); ConfigCmd.Add("40A2C2T0021F"); ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F"); ConfigCmd.Add("40A2C5T0021F"); ConfigCmd.Add("40A2C6T0021F"); ConfigCmd.Add("40A2C7T0021F");
                    // The temperature offsets for CH8 and CH9 close the list at indices 32 and 33,
                    // which brings the command count to 34, matching the titles.
                    ConfigCmd.Add("40A2C8T0021F"); ConfigCmd.Add("40A2C9T0021F");

                    break;

                // Same layout as 87019Z without the temperature offsets: 24 entries. Its range
                // defaults use "R05" where 87019Z uses "R08".
                case "87018Z":
                case "7018Z":
                    // Index layout for 24 pairs: 0 to 3 module entries, 4 to 13 CJC offsets, 14 to
                    // 23 ranges. These 24 titles are exactly the first 24 of the 87019Z list.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET"); ConfigTitle.Add("CH1_CJC_OFFSET"); ConfigTitle.Add("CH2_CJC_OFFSET"); ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET"); ConfigTitle.Add("CH5_CJC_OFFSET"); ConfigTitle.Add("CH6_CJC_OFFSET"); ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET"); ConfigTitle.Add("CH9_CJC_OFFSET");

                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE"); ConfigTitle.Add("CH9_INPUT_RANGE");

                    // Commands 0 to 13 are identical to those of 87019Z, including the ten-channel
                    // enable "24503FF21F". No "40A2" temperature entries follow the ranges.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24503FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F"); ConfigCmd.Add("249+0000C121F"); ConfigCmd.Add("249+0000C221F"); ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F"); ConfigCmd.Add("249+0000C521F"); ConfigCmd.Add("249+0000C621F"); ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("249+0000C821F"); ConfigCmd.Add("249+0000C921F");
                    ConfigCmd.Add("247C0R0521F"); ConfigCmd.Add("247C1R0521F"); ConfigCmd.Add("247C2R0521F"); ConfigCmd.Add("247C3R0521F");
                    ConfigCmd.Add("247C4R0521F"); ConfigCmd.Add("247C5R0521F"); ConfigCmd.Add("247C6R0521F"); ConfigCmd.Add("247C7R0521F");
                    ConfigCmd.Add("247C8R0521F"); ConfigCmd.Add("247C9R0521F");

                    break;

                // 87015 and 87015P have seven channels (CH0 to CH6) for both ranges and
                // temperature offsets, one more than the 7015 branch below.
                case "87015":
                case "87015P":
                    // 16 pairs: config at 0, enable at 1, the CH0 to CH6 ranges at 2 to 8, and the
                    // CH0 to CH6 temperature offsets at 9 to 15. 87015P gets exactly the same
                    // entries as 87015.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE");

                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH1_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH2_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH4_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH5_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");

                    ConfigCmd.Add("2501000A0021F");
                    // The enable default differs from the one in the 7015 branch below, which
                    // covers one channel fewer.
                    ConfigCmd.Add("2457F21F");
                    // Only this branch and the 7015 branch use the range default "R20". Worked
                    // pairing: CH6_INPUT_RANGE at index 8 pairs with "247C6R2021F".
                    ConfigCmd.Add("247C0R2021F"); ConfigCmd.Add("247C1R2021F"); ConfigCmd.Add("247C2R2021F"); ConfigCmd.Add("247C3R2021F");
                    ConfigCmd.Add("247C4R2021F"); ConfigCmd.Add("247C5R2021F"); ConfigCmd.Add("247C6R2021F");
                    // Worked pairing: CH0_TEMPERATURE_OFFSET at index 9 pairs with "40A2C0T0021F",
                    // and CH6 at index 15 pairs with "40A2C6T0021F", the last entry.
                    ConfigCmd.Add("40A2C0T0021F"); ConfigCmd.Add("40A2C1T0021F"); ConfigCmd.Add("40A2C2T0021F"); ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F"); ConfigCmd.Add("40A2C5T0021F"); ConfigCmd.Add("40A2C6T0021F");
                    break;

                // 7015 and 7015P have six channels (CH0 to CH5), one fewer than 87015. The two
                // lists are not interchangeable.
                case "7015":
                case "7015P":
                    // For 7015 and 7015P the ranges CH0 to CH5 are at indices 2 to 7 and the
                    // temperature offsets at 8 to 13. The range group is one shorter than in
                    // 87015, so each temperature offset sits one index lower than in that list;
                    // CH0 is at 8 instead of 9.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE");

                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH1_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH2_TEMPERATURE_OFFSET"); 
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH4_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");

                    // 14 commands pair with the 14 titles above: config, enable, six ranges, six
                    // temperature offsets.
                    ConfigCmd.Add("2501000A0021F");
                    // The six-channel enable default "2453F21F" is also the CHANNEL_ENABLE_STATUS
                    // command in the 87026P and 7026 lists.
                    ConfigCmd.Add("2453F21F");
                    ConfigCmd.Add("247C0R2021F"); ConfigCmd.Add("247C1R2021F"); ConfigCmd.Add("247C2R2021F"); ConfigCmd.Add("247C3R2021F");
                    ConfigCmd.Add("247C4R2021F"); ConfigCmd.Add("247C5R2021F");
                    ConfigCmd.Add("40A2C0T0021F"); ConfigCmd.Add("40A2C1T0021F"); ConfigCmd.Add("40A2C2T0021F"); ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F"); ConfigCmd.Add("40A2C5T0021F");
                    break;

                // Eight ranges but no temperature offsets, so 10 entries. The range default "R60"
                // matches the one used for 87005/7005.
                case "87015T":
                    // The titles and commands are exactly the first ten of the 87005/7005 list:
                    // config, enable "245FF21F", and the CH0 to CH7 ranges at indices 2 to 9.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");

                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("247C0R6021F"); ConfigCmd.Add("247C1R6021F"); ConfigCmd.Add("247C2R6021F"); ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F"); ConfigCmd.Add("247C5R6021F"); ConfigCmd.Add("247C6R6021F"); ConfigCmd.Add("247C7R6021F");
                    break;

                // Both names share the lists, but only "7005" also changes io.supportedProtocol.
                case "87005":
                case "7005":
                    // This compares the exact ID, so "87005" leaves io.supportedProtocol as it
                    // was. The flag is written before any list entry is added and stays set
                    // whatever the caller does with the lists.
                    if (io.module.ID == "7005")
                        io.supportedProtocol = 1;
                    // Index layout for 63 pairs: 0 config, 1 enable, 2 to 9 ranges, 10 to 17
                    // temperature offsets, 18 to 25 low alarms, 26 to 33 high alarms, 34
                    // DO_POWER_ON_SAFE_VALUE, 35 TEMPERATURE_FORMAT, 36 to 59 user values, and 60
                    // to 62 the watchdog timer, watchdog flag and response delay. This holds for
                    // both IDs; only the protocol flag differs.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE"); ConfigTitle.Add("CH2_INPUT_RANGE"); ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE"); ConfigTitle.Add("CH5_INPUT_RANGE"); ConfigTitle.Add("CH6_INPUT_RANGE"); ConfigTitle.Add("CH7_INPUT_RANGE");
                    // Title order for the per-channel groups: temperature offsets, low alarms,
                    // high alarms. The commands at 547-552 follow the same order ("40A2", then
                    // "40DL", then "40DH").
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH1_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH2_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH5_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH6_TEMPERATURE_OFFSET"); ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH0_LOW_ALARM"); ConfigTitle.Add("CH1_LOW_ALARM"); ConfigTitle.Add("CH2_LOW_ALARM"); ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH4_LOW_ALARM"); ConfigTitle.Add("CH5_LOW_ALARM"); ConfigTitle.Add("CH6_LOW_ALARM"); ConfigTitle.Add("CH7_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM"); ConfigTitle.Add("CH1_HIGH_ALARM"); ConfigTitle.Add("CH2_HIGH_ALARM"); ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("CH4_HIGH_ALARM"); ConfigTitle.Add("CH5_HIGH_ALARM"); ConfigTitle.Add("CH6_HIGH_ALARM"); ConfigTitle.Add("CH7_HIGH_ALARM");
                    // These two single titles pair with "7E5000021F" and "7EDC21F" at 553-554,
                    // which come between the high-alarm group and the T70-T77 values.
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("TEMPERATURE_FORMAT");
                    // Eight groups of three user values, T70 to T77, each ordered A, B, C. The
                    // commands at 555-562 use that same group-then-letter order.
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T70_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T70_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T71_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T71_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T72_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T72_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T73_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T73_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T74_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T74_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T75_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T75_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T76_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T76_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_A"); ConfigTitle.Add("T77_USER_DEFINE_VALUE_B"); ConfigTitle.Add("T77_USER_DEFINE_VALUE_C");
                    // The watchdog timer, watchdog flag and response delay close the list at
                    // indices 60, 61 and 62.
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");


                    // The first ten commands are exactly those of the 87015T list. From index 10
                    // on, the temperature offsets begin with "40A2C0T0021F".
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("247C0R6021F"); ConfigCmd.Add("247C1R6021F"); ConfigCmd.Add("247C2R6021F"); ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F"); ConfigCmd.Add("247C5R6021F"); ConfigCmd.Add("247C6R6021F"); ConfigCmd.Add("247C7R6021F");
                    ConfigCmd.Add("40A2C0T0021F"); ConfigCmd.Add("40A2C1T0021F"); ConfigCmd.Add("40A2C2T0021F"); ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F"); ConfigCmd.Add("40A2C5T0021F"); ConfigCmd.Add("40A2C6T0021F"); ConfigCmd.Add("40A2C7T0021F");
                    // Low-alarm entries "40DLC<n>" start at index 18 and high-alarm entries
                    // "40DHC<n>" start at 26. Nothing sits between the channel digit and the
                    // closing "21F"; for example, CH3_HIGH_ALARM at 29 is "40DHC321F".
                    ConfigCmd.Add("40DLC021F"); ConfigCmd.Add("40DLC121F"); ConfigCmd.Add("40DLC221F"); ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DLC421F"); ConfigCmd.Add("40DLC521F"); ConfigCmd.Add("40DLC621F"); ConfigCmd.Add("40DLC721F");
                    ConfigCmd.Add("40DHC021F"); ConfigCmd.Add("40DHC121F"); ConfigCmd.Add("40DHC221F"); ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("40DHC421F"); ConfigCmd.Add("40DHC521F"); ConfigCmd.Add("40DHC621F"); ConfigCmd.Add("40DHC721F");
                    // DO_POWER_ON_SAFE_VALUE at index 34 pairs with "7E5000021F", the default
                    // every list here uses for that title. TEMPERATURE_FORMAT at 35 pairs with
                    // "7EDC21F", which appears only in this branch.
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7EDC21F");
                    // Every T7x group gets the same three default payloads. Only the "T7x" part
                    // changes from group to group, so the A, B and C strings repeat across all
                    // eight lines.
                    ConfigCmd.Add("40SAT70C3A86F00B21F"); ConfigCmd.Add("40SBT70C397AB12C21F"); ConfigCmd.Add("40SCT70C3428615B21F");
                    ConfigCmd.Add("40SAT71C3A86F00B21F"); ConfigCmd.Add("40SBT71C397AB12C21F"); ConfigCmd.Add("40SCT71C3428615B21F");
                    ConfigCmd.Add("40SAT72C3A86F00B21F"); ConfigCmd.Add("40SBT72C397AB12C21F"); ConfigCmd.Add("40SCT72C3428615B21F");
                    ConfigCmd.Add("40SAT73C3A86F00B21F"); ConfigCmd.Add("40SBT73C397AB12C21F"); ConfigCmd.Add("40SCT73C3428615B21F");
                    ConfigCmd.Add("40SAT74C3A86F00B21F"); ConfigCmd.Add("40SBT74C397AB12C21F"); ConfigCmd.Add("40SCT74C3428615B21F");
                    ConfigCmd.Add("40SAT75C3A86F00B21F"); ConfigCmd.Add("40SBT75C397AB12C21F"); ConfigCmd.Add("40SCT75C3428615B21F");
                    ConfigCmd.Add("40SAT76C3A86F00B21F"); ConfigCmd.Add("40SBT76C397AB12C21F"); ConfigCmd.Add("40SCT76C3428615B21F");
                    ConfigCmd.Add("40SAT77C3A86F00B21F"); ConfigCmd.Add("40SBT77C397AB12C21F"); ConfigCmd.Add("40SCT77C3428615B21F");
                    // The last three pair with SET_WDT_STATUS_TIMER, CLEAR_WDT_FLAG and
                    // RESPONSE_DELAY_TIME, in that order.
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021F");

                    break;

                // A two-channel list with 23 entries. Module-wide entries sit between and after
                // the per-channel groups.
                case "87016":
                    // Index layout: 0 config, 1 enable, 2 and 3 ranges, 4 to 8 the five module
                    // settings, 9 to 16 the linear maps (four per channel), then 17 to 22 for the
                    // two alarm limits, alarm status, DO safe value and the watchdog pair.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE"); ConfigTitle.Add("CH1_INPUT_RANGE");
                    // MODULE_SAMPLERATE, HALF_BRIGDE, EXCITATION_AO, AO_POWER_ON_VALUE and
                    // LINEAR_MAPPING_STATUS pair with the five commands at 591-595, in that order.
                    ConfigTitle.Add("MODULE_SAMPLERATE");
                    ConfigTitle.Add("HALF_BRIGDE");
                    ConfigTitle.Add("EXCITATION_AO");
                    ConfigTitle.Add("AO_POWER_ON_VALUE");
                    ConfigTitle.Add("LINEAR_MAPPING_STATUS");
                    // Each channel gets four linear-map titles: low source, high source, low
                    // target, high target. In the commands, source lines start "406" and target
                    // lines start "407", each with an L then an H entry.
                    ConfigTitle.Add("CH0_LO_SOURCE_LINEAR_MAP"); ConfigTitle.Add("CH0_HI_SOURCE_LINEAR_MAP"); ConfigTitle.Add("CH0_LO_TARGET_LINEAR_MAP"); ConfigTitle.Add("CH0_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH1_LO_SOURCE_LINEAR_MAP"); ConfigTitle.Add("CH1_HI_SOURCE_LINEAR_MAP"); ConfigTitle.Add("CH1_LO_TARGET_LINEAR_MAP"); ConfigTitle.Add("CH1_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    // MODULE_CONFIG here is "2501000A0021F". The 7016 branch, which this ID does
                    // not reach, uses "2501050A0021F".
                    ConfigCmd.Add("2501000A0021F");
                    // The two-channel enable default is "2450321F", against "2450F21F" for the
                    // four-channel lists and "245FF21F" for eight channels.
                    ConfigCmd.Add("2450321F");
                    ConfigCmd.Add("247C0R0521F"); ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("7ED0021F");
                    ConfigCmd.Add("7EHB0021F");
                    // EXCITATION_AO at index 6 pairs with "24S+00.00021F", and AO_POWER_ON_VALUE
                    // at 7 pairs with the shorter "24S21F". Both start with "24S", so only their
                    // order keeps them apart. LINEAR_MAPPING_STATUS at 8 pairs with "40A021F".
                    ConfigCmd.Add("24S+00.00021F");
                    ConfigCmd.Add("24S21F");
                    ConfigCmd.Add("40A021F");
                    // The default mapping runs from -10 to +10 on both source and target. The
                    // low/high signs are part of the literal and carry the range.
                    ConfigCmd.Add("406C0L-10.00021F"); ConfigCmd.Add("406C0H+10.00021F"); ConfigCmd.Add("407C0L-10.00021F"); ConfigCmd.Add("407C0H+10.00021F");
                    ConfigCmd.Add("406C1L-10.00021F"); ConfigCmd.Add("406C1H+10.00021F"); ConfigCmd.Add("407C1L-10.00021F"); ConfigCmd.Add("407C1H+10.00021F");
                    // The module-wide alarm limits are at indices 17 and 18, with the same
                    // "-10.000" and "+10.000" strings as the 7016, 7012 and 7014 lists. "40DA21F"
                    // at 19 pairs with SET_ALARM_STATUS.
                    ConfigCmd.Add("40LO-10.00021F");
                    ConfigCmd.Add("40HI+10.00021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Four model names share one single-channel list. Its linear map is one source
                // entry and one target entry, not a per-channel set.
                case "7016":
                case "7016D":
                case "7016P":
                case "7016PD":
                    // Four IDs share one 13-pair list. No D test is made here, so "7016D" and
                    // "7016PD" get the same 13 pairs as "7016" and "7016P".
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // CHANNEL_SELECTED at index 1 pairs with "243021F". This title appears only in
                    // this branch, and the list has no CHANNEL_ENABLE_STATUS.
                    ConfigTitle.Add("CHANNEL_SELECTED");
                    ConfigTitle.Add("EXCITATION_AO");
                    ConfigTitle.Add("AO_POWER_ON_VALUE");
                    ConfigTitle.Add("LINEAR_MAPPING_STATUS");
                    // Each of these titles pairs with one command holding both ends, for example
                    // "406-10.000+10.00021F" for the source.
                    ConfigTitle.Add("7016_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("7016_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501050A0021F");
                    ConfigCmd.Add("243021F");
                    // EXCITATION_AO at index 2 pairs with "247+00.00021F", not the "24S+00.00021F"
                    // of the 87016 list. AO_POWER_ON_VALUE at 3 keeps "24S21F" as there, and
                    // LINEAR_MAPPING_STATUS at 4 is "40A021F" in both.
                    ConfigCmd.Add("247+00.00021F");
                    ConfigCmd.Add("24S21F");
                    ConfigCmd.Add("40A021F");
                    // The target entry at index 6 uses the same -10.000 to +10.000 literal as the
                    // source entry at index 5; the two differ only in "407" versus "406".
                    ConfigCmd.Add("406-10.000+10.00021F"); ConfigCmd.Add("407-10.000+10.00021F");
                    ConfigCmd.Add("40LO-10.00021F");
                    ConfigCmd.Add("40HI+10.00021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // The D variants get one more entry, SET_LED_MODE, appended last in both lists.
                case "7011":
                case "7011P":
                case "7011D":
                case "7011PD":
                    // Without a D the list has 7 pairs: config, low limit, high limit, alarm
                    // status, DO safe value, watchdog timer and watchdog flag at indices 0 to 6.
                    // "7011D" and "7011PD" add SET_LED_MODE at index 7.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                                        
                    // The MODULE_CONFIG default "2501050A0021F" is the same as in the 7016 list
                    // and the shared 87018 list. The 7012 list uses "2501080A0021F".
                    ConfigCmd.Add("2501050A0021F");
                    // The alarm limits default to -2.5 and +2.5 here, where the 7012 branch uses
                    // -10 and +10.
                    ConfigCmd.Add("40LO-2.500021F");
                    ConfigCmd.Add("40HI+2.500021F");
                    // SET_ALARM_STATUS at index 3 pairs with "40DA21F", the string used for that
                    // title in every list where it appears. The DO safe value and the watchdog
                    // pair follow at 4 to 6.
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // The test looks for a "D" anywhere in the ID, not only at the end. Any label
                    // added to this case that contains a D would also get the LED entry.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        // Worked case: for "7011PD", IndexOf("D") returns 5, so SET_LED_MODE
                        // becomes index 7 with "248121F". For "7011P" it returns -1, nothing is
                        // added here, and the list stops at index 6.
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");
                    }
                                      
                    break;
                // Same layout as 7011, including the LED entry for the D variants. Only the
                // MODULE_CONFIG default and the alarm-limit defaults differ.
                case "7012":
                case "7012D":
                case "7012F":
                case "7012FD":
                    // Four IDs. "7012D" and "7012FD" contain a D and get SET_LED_MODE at index 7;
                    // "7012" and "7012F" stop at index 6. The F in two of the IDs has no effect on
                    // the result.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    
                    // The MODULE_CONFIG default "2501080A0021F" differs from the 7011 list's
                    // "2501050A0021F". It is the same default as 87017/7017, 87H17 and 7014.
                    ConfigCmd.Add("2501080A0021F");
                    // These alarm limits use the "10.000" field shape, and the strings match those
                    // in the 87016, 7016 and 7014 lists exactly.
                    ConfigCmd.Add("40LO-10.00021F");
                    ConfigCmd.Add("40HI+10.00021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // Both the title and the command are added inside the one block, so the two
                    // lists stay in step whether or not the ID contains a D.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");
                    }
                                    
                    break;

                // 7013 has no alarm or watchdog settings. It gets at most three entries: config,
                // then LED mode for the D variant, then sample rate on newer firmware.
                case "7013":
                case "7013D":
                    // The entry count is 1, 2 or 3: MODULE_CONFIG always, SET_LED_MODE only for
                    // "7013D", and MODULE_SAMPLERATE only when the firmware test passes. Worked
                    // case: "7013D" with Utility.ToFirmware returning 45321 gives config at 0, LED
                    // mode at 1 and sample rate at 2.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // Unlike most branches, each title here is followed at once by its command.
                    // The pairing can be read line by line, and a null ConfigCmd fails after a
                    // single title.
                    ConfigCmd.Add("2501200A0021F");                   

                    // For plain "7013", IndexOf returns -1 and nothing is added here, so
                    // MODULE_SAMPLERATE, when added, takes index 1 instead of 2.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");
                    }

                    // An inclusive firmware test: 45321 or higher adds MODULE_SAMPLERATE. This
                    // entry always comes after LED mode when both apply.
                    if (Utility.ToFirmware(io.module.Firmware) >= 45321)
                    {
                        ConfigTitle.Add("MODULE_SAMPLERATE");
                        // MODULE_SAMPLERATE pairs with "7ED0021F", the same default the 87016 list
                        // gives that title. Below the threshold this pair is not added at all.
                        ConfigCmd.Add("7ED0021F");
                    }
                    
                    break;

                // The P variants carry the alarm and watchdog settings that plain 7013 lacks, but
                // share its LED and firmware rules.
                case "7013P":
                case "7013PD":
                    // Without a D and below the firmware threshold, the list has 7 pairs with the
                    // same seven titles as the 7011 list. "7013PD" adds SET_LED_MODE at index 7.
                    // Passing the firmware test then adds MODULE_SAMPLERATE after it, at index 8,
                    // or at index 7 for "7013P".
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    // The MODULE_CONFIG command is added before the next titles. Pairing depends
                    // only on the position within each list, not on the order of the Add calls.
                    ConfigCmd.Add("2501200A0021F");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    // The default limits here are -100 and +100. Note the field shape "100.00"
                    // against "10.000" in the 7012 branch.
                    ConfigCmd.Add("40LO-100.0021F");
                    ConfigCmd.Add("40HI+100.0021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // For "7013PD", IndexOf("D") returns 5, so SET_LED_MODE is appended after
                    // CLEAR_WDT_FLAG at index 7. It uses the same "248121F" default as the 7011
                    // and 7012 lists.
                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");
                    }

                    // Same threshold and the same appended entry as plain 7013, so both variants
                    // line up for models on newer firmware.
                    if (Utility.ToFirmware(io.module.Firmware) >= 45321)
                    {
                        ConfigTitle.Add("MODULE_SAMPLERATE");
                        ConfigCmd.Add("7ED0021F");
                    }                                       
                    break;

                // Three linear-map entries use the 7014_ names. They pair with "24A021F" and the
                // two "246"/"247" range commands.
                case "7014":
                case "7014D":
                    // Two IDs. The D test decides between 10 and 11 pairs, with SET_LED_MODE last
                    // at index 10 for "7014D". The three 7014_ titles at indices 1 to 3 appear
                    // only in this branch.
                    status = true;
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

                    ConfigCmd.Add("2501080A0021F");
                    // The source and target maps share one literal range, -10.000 to +10.000, and
                    // differ only in the "246" or "247" prefix. The 7016 list writes the same pair
                    // with "406" and "407".
                    ConfigCmd.Add("24A021F"); 
                    ConfigCmd.Add("246-10.000+10.00021F"); ConfigCmd.Add("247-10.000+10.00021F"); 
                    ConfigCmd.Add("40LO-10.00021F");
                    ConfigCmd.Add("40HI+10.00021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248121F");
                    }

                    break;

                // A single setting plus an optional LED mode. The LED default here is "248021F",
                // unlike "248121F" in the 7011-7014 branches.
                case "7033":
                case "7033D":
                    // "7033" gets one pair and "7033D" gets two. MODULE_CONFIG here is
                    // "2501000A0021F", unlike the "2501400A0021F" of the list that follows. No
                    // alarm or watchdog entries are added.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");

                    ConfigCmd.Add("2501000A0021F");

                    if (io.module.ID.IndexOf("D") >= 0)
                    {
                        ConfigTitle.Add("SET_LED_MODE");
                        ConfigCmd.Add("248021F");
                    }
                    break;

                // Many digital models share this one-entry list. Only MODULE_CONFIG is produced,
                // with the same default for every name listed.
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
                    // These 23 IDs all return the same single pair. Several of them end in D, such
                    // as "7058D" and "7051D". No D test is made here, so none of them gets
                    // SET_LED_MODE.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");                    
                    // "2501400A0021F" is also the MODULE_CONFIG default for every DO list below
                    // and for 87089, so moving an ID between these groups keeps index 0 unchanged.
                    ConfigCmd.Add("2501400A0021F");
                    break;

                // 13 entries. Two five-step runs (safe value, then power-on value) pair with READ,
                // COMPARE, _EEP, the value, and SET, followed by the watchdog pair.
                case "87041":
                    // Index layout: 0 config, 1 to 5 the safe-value run, 6 to 10 the power-on run,
                    // 11 SET_WDT_STATUS_TIMER and 12 CLEAR_WDT_FLAGE. The later DO groups keep
                    // exactly these 13 titles and change only the command strings.
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    // Each run is read, value, write, value, confirm. The value string appears
                    // twice, once paired with COMPARE and once with the value title, and the two
                    // copies are identical.
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("40000000003EF");
                    // SET_DO_SAFE_VALUE_EEP at index 3 pairs with "7E6S0000000021P", which has
                    // eight zeros between "7E6S" and "21P". The other DO groups use four, two or
                    // one zero there, and in these two entries that run of zeros is the only
                    // difference between groups.
                    ConfigCmd.Add("7E6S0000000021P");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E6P0000000021P");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E5P21F");
                    // Every list here that has SET_WDT_STATUS_TIMER uses the same watchdog pair,
                    // "7E30FF21F" and "7E121F", whether the next title is CLEAR_WDT_FLAG or
                    // CLEAR_WDT_FLAGE.
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Same 13-entry layout as 87041. Only the literal value fields differ in length,
                // so moving a name to another DO group changes its defaults.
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
                    // Thirteen IDs share this list, with the same 13 titles as 87041. Only the
                    // strings at indices 2, 3, 4, 7, 8 and 9 differ from 87041: the value strings
                    // are shorter, and each "7E6" entry has four zeros.
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4000003EF");
                    // There are four zeros between "7E6S" and "21P" here, against eight for 87041,
                    // two for the 87064 and 87054 groups, and one for the 7063 group and 87211.
                    ConfigCmd.Add("7E6S000021P");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6P000021P");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Same layout again, with the shortest value fields of the DO groups.
                case "87064":
                case "87065":
                case "87066":
                case "87068":
                case "87069":
                case "7066":
                case "7066D":
                case "7067":
                case "7067D":
                    // Nine IDs. All four value entries, at indices 2, 4, 7 and 9, are "40003EF",
                    // and both "7E6" entries have two zeros before "21P".
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6S0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6P0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Same titles as the other DO groups. Within one run, the two value strings here
                // are not the same length.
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
                    // Seventeen IDs. The COMPARE entries at indices 2 and 7 are "4000003EF" and
                    // the value entries at 4 and 9 are "40003EF". The "7E6" entries have two
                    // zeros, as in the 87064 group.
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6S0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6P0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Same titles. Here the payload in the "7E6S"/"7E6P" commands is a single
                // character.
                case "7063":
                case "7063A":
                case "7063AD":
                case "7063B":
                case "7063BD":
                case "7063D":
                case "7060":
                case "7060D":
                    // Eight IDs. The COMPARE entries at indices 2 and 7 are "4000003EF", and the
                    // value entries at 4 and 9 are "4003EF".
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6S021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6P021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // 87211 alone uses "4003EF" for all four value entries.
                case "87211":
                    // The commands for this single ID match the 7063 group at every index except 2
                    // and 7, where this list has "4003EF" instead of "4000003EF".
                    status = true;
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

                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E6S021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E6P021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // Three entries, with the two VW settings following MODULE_CONFIG in the same
                // order as their commands.
                case "87089":
                    // Three fixed pairs with no tests: MODULE_CONFIG, VW_FREQUENCY_INDEX at index
                    // 1 and VW_TRIGGER_TIME at 2. The "24VS" and "24G" commands appear only in
                    // this branch.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("VW_FREQUENCY_INDEX");
                    ConfigTitle.Add("VW_TRIGGER_TIME");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("24VS021F");
                    ConfigCmd.Add("24G0021F");
                    break;

                // Four analog-output channels with ten settings each, then the watchdog pair: 43
                // entries. Every channel block follows the same ten-step order.
                case "7024":
                case "7024R":
                case "87024":
                case "87024D":
                    // Index layout: 0 config, then ten titles per channel starting at 1 + 10 ×
                    // channel (CH0 at 1, CH1 at 11, CH2 at 21, CH3 at 31), then the watchdog pair
                    // at 41 and 42. Worked case: CH2_AO_FOR_POWER is ninth in its block, so its
                    // index is 21 + 8 = 29, and command 29 is "232+00.0003EF".
                    status = true;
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

                    // MODULE_CONFIG is "2501330A0021F", the same as 7021A. 7021 and 7021P use
                    // "2501320A0021F".
                    ConfigCmd.Add("2501330A0021F");
                    // One channel's safe-value run, in title order: read, compare value, EEPROM
                    // write, value, set. The power-on run follows with "247" and "244". The
                    // channel digit sits inside each command: "7E40" for CH0, "7E41" for CH1.
                    ConfigCmd.Add("7E4021R");
                    // The COMPARE entries are "23+00.0003EF" with no channel digit. The AO_FOR
                    // entries two steps later carry the digit, as in "230+00.0003EF" for CH0. This
                    // holds in both runs of every channel, so the same COMPARE string appears
                    // eight times in this list.
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("7E5021F");
                    ConfigCmd.Add("247021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    // The CH1 block repeats the CH0 pattern with the channel digit changed to 1,
                    // as do CH2 and CH3 below.
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("7E5121F");
                    ConfigCmd.Add("247121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("7E4221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("7E5221F");
                    ConfigCmd.Add("247221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("7E4321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("7E5321F");
                    ConfigCmd.Add("247321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // A single channel, so no channel digit appears in the commands. Six channel
                // entries pair with six commands before the watchdog pair.
                case "7021":
                case "7021P":
                    // 7021 and 7021P get nine pairs for a single channel. There are no EEP,
                    // READ_AO_POWER_VALUE or COMPARE_AO_POWER_VALUE titles, so the power run is
                    // just AO_FOR_POWER at index 5 and SET_AO_POWER at 6.
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");

                    ConfigCmd.Add("2501320A0021F");
                    ConfigCmd.Add("7E421R");
                    // COMPARE at index 2 and AO_FOR_SAFE at 3 both get "2300.0003EF", and
                    // AO_FOR_POWER at 5 gets it again. Because one string sits at three positions,
                    // only the index tells these entries apart.
                    ConfigCmd.Add("2300.0003EF");
                    ConfigCmd.Add("2300.0003EF");
                    ConfigCmd.Add("7E521F");
                    ConfigCmd.Add("2300.0003EF");
                    ConfigCmd.Add("24421F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // The same eight titles as 7021 plus a trailing RESPONSE_DELAY_TIME. The value
                // fields here carry a "+" sign, which the 7021 strings do not.
                case "7021A":
                    // Ten pairs: the nine of the 7021 layout with "+"-signed value strings and a
                    // different MODULE_CONFIG, then RESPONSE_DELAY_TIME at index 9 with
                    // "7ERD0021W".
                    status = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    // MODULE_CONFIG here is "2501330A0021F", the 7024 default. 7021 and 7021P use
                    // "2501320A0021F".
                    ConfigCmd.Add("2501330A0021F");
                    ConfigCmd.Add("7E421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E521F");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("24421F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // Appended after the watchdog entries in both lists, so it stays the last
                    // index for this model.
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");

                    break;

                // Two channels with nine settings each. Every channel block starts with its
                // range/slew command.
                case "7022":
                case "87022":
                    // Index layout: 0 config, CH0 block 1 to 9, CH1 block 10 to 18, watchdog pair
                    // 19 and 20. Each block has its range/slew title plus the 7024 titles without
                    // the two EEP ones, which makes nine per channel.
                    status = true;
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

                    // MODULE_CONFIG "25013F0A0021F" is shared with 87028C, 87028V, 87028V2 and
                    // 87024C. 87028U, 87024U, 87026P and 7026 use "2501000A0021F".
                    ConfigCmd.Add("25013F0A0021F");
                    // The range/slew command for CH0. The digit after "249" is the channel, so
                    // CH1's is "24910021F" at 1240.
                    ConfigCmd.Add("24900021F"); 
                    ConfigCmd.Add("7E4021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("7E5021F");
                    ConfigCmd.Add("247021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    // CH1's block starts at index 10. Its range/slew default differs from CH0's
                    // "24900021F" only in the channel digit. The rest of the block repeats CH0's
                    // strings with 1 in place of 0 wherever a channel digit appears.
                    ConfigCmd.Add("24910021F"); 
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("7E5121F");
                    ConfigCmd.Add("247121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    break;

                // Eight channels with seven settings each, then the watchdog pair and a trailing
                // response delay: 60 entries.
                case "87028C":
                    // Index layout: 0 config, seven titles per channel starting at 1 + 7 × channel
                    // (CH7 at 50), the watchdog pair at 57 and 58, and RESPONSE_DELAY_TIME at 59.
                    // Worked case: CH3_READ_AO_POWER_VALUE is third in its block, so its index is
                    // 22 + 2 = 24, and command 24 is "7E7321R".
                    status = true;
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

                    ConfigCmd.Add("25013F0A0021F");
                    // Each channel block opens with the "249<n>" range/slew command, then the
                    // safe-value write, read, compare, power-on write, value and set. This matches
                    // the seven per-channel titles.
                    ConfigCmd.Add("24900021F"); 
                    // CH0_AO_SAFE_VALUE_EEP at index 2 pairs with "7E6S0+00.00021P". Unlike the
                    // 7024 blocks, no READ or COMPARE step comes before the safe-value entry here,
                    // and the read step uses "7E7<n>" rather than "7E4<n>".
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    // CH1's block starts at index 8 with "24910021F". In this branch every
                    // range/slew entry is "249", the channel digit, then "0021F". The 87028V,
                    // 87028V2 and 87028U lists put "2021F", "6021F" and "3021F" after the digit
                    // instead.
                    ConfigCmd.Add("24910021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24920021F");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24930021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24940021F"); 
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24950021F"); 
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");
                    ConfigCmd.Add("24960021F"); 
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24970021F"); 
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // Added after the watchdog pair in both lists, so RESPONSE_DELAY_TIME is the
                    // final index.
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");

                    break;

                // The same 60-entry layout as 87028C. Only the range field after the channel digit
                // differs ("20" here).
                case "87028V":
                    // The titles are identical to 87028C at every index from 0 to 59. The commands
                    // differ only in the range/slew entries at indices 1, 8, 15, 22, 29, 36, 43
                    // and 50.
                    status = true;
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

                    ConfigCmd.Add("25013F0A0021F");
                    // CH0 range/slew. The next channels step the digit after "249" from 1 to 7 and
                    // keep "2021F".
                    ConfigCmd.Add("24902021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24912021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24922021F"); 
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24932021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24942021F");
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24952021F");
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");             
                    ConfigCmd.Add("24962021F"); 
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24972021F"); 
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // The trailing response delay pair, which keeps the same final position as in
                    // 87028C.
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");

                    break;

                // The same layout as 87028V, with "60" in the range field of each channel's first
                // command.
                case "87028V2":
                    // The titles are the same as in 87028C and 87028V, and so are the commands
                    // except the range/slew entries. CH3's entry at index 22, for example, is
                    // "24936021F".
                    status = true;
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

                    ConfigCmd.Add("25013F0A0021F");
                    ConfigCmd.Add("24906021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24916021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24926021F"); 
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24936021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24946021F"); 
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24956021F"); 
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");
                    ConfigCmd.Add("24966021F"); 
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24976021F");                    
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    // RESPONSE_DELAY_TIME goes to index 59 in both lists, after the watchdog pair,
                    // as in 87028C and 87028V.
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");

                    break;

                // The same per-channel layout as 87028C but without the response delay, so 59
                // entries. The range field is "30".
                case "87028U":
                    // The titles are the first 59 of the 87028C layout. RESPONSE_DELAY_TIME is
                    // never added, so CLEAR_WDT_FLAG at index 58 is always the last entry.
                    status = true;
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

                    // MODULE_CONFIG is "2501000A0021F", unlike the "25013F0A0021F" of 87028C,
                    // 87028V and 87028V2. Each range/slew entry then ends in "3021F" after the
                    // channel digit.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24903021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24913021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24923021F"); 
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24933021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24943021F"); 
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24953021F"); 
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");
                    ConfigCmd.Add("24963021F"); 
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24973021F"); 
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // The four-channel form of 87028U: 31 entries, no response delay.
                case "87024U":
                    // Index layout: 0 config, seven titles per channel starting at 1 + 7 × channel
                    // for CH0 to CH3 (indices 1 to 28), then the watchdog pair at 29 and 30.
                    status = true;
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

                    // Commands 0 to 28 equal the first 29 commands of the 87028U list, including
                    // the "2501000A0021F" config and the "3021F" range/slew endings.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24903021F");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24913021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24923021F"); 
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24933021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // The four-channel form of 87028C, including the trailing response delay: 32
                // entries.
                case "87024C":
                    // Commands 1 to 28 equal the first four channel blocks of 87028C, with
                    // range/slew ending in "0021F". The watchdog pair takes 29 and 30, and
                    // RESPONSE_DELAY_TIME lands at 31.
                    status = true;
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

                    ConfigCmd.Add("25013F0A0021F");
                    ConfigCmd.Add("24900021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24910021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24920021F");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24930021F"); 
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");

                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("7ERD0021W");

                    break;

                // Two analog-output channels (seven settings each) come first, then six
                // analog-input channels, alarms and module entries: 39 entries in all.
                case "87026P":
                    // Index layout: 0 config, 1 to 7 the CH0 output block, 8 to 14 the CH1 output
                    // block, 15 CHANNEL_ENABLE_STATUS, 16 to 21 ranges, 22 to 27 low alarms, 28 to
                    // 33 high alarms, and 34 to 38 the five closing entries. The input titles
                    // reuse the CH0 and CH1 names, so CH0 appears in both the output part and the
                    // input part.
                    status = true;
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


                    // MODULE_CONFIG here is "2501000A0021F", the same as 7026 and 87002, unlike
                    // the "25013F0A0021F" of 87028C, 87028V, 87028V2 and 87024C.
                    ConfigCmd.Add("2501000A0021F");
                    // The output-channel block uses "249<n>33" for range/slew and "7E4<n>" for the
                    // read step, unlike the "7E7<n>" used in the 87028 branches.
                    ConfigCmd.Add("249033021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E4021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    // CH1's output block starts at index 8 with "249133021F". The channel digit
                    // comes right after "249", as in the CH0 entry "249033021F".
                    ConfigCmd.Add("249133021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    // The input part starts here, with the enable entry pairing with
                    // CHANNEL_ENABLE_STATUS.
                    ConfigCmd.Add("2453F21F");
                    // The ranges at indices 16 to 21 use "R08". CH5_INPUT_RANGE at index 21 pairs
                    // with "247C5R0821F".
                    ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F"); ConfigCmd.Add("247C5R0821F");
                    // Low-alarm entries for CH0 to CH5, then high-alarm entries. This matches the
                    // title order at 1920-1931.
                    ConfigCmd.Add("40DLC021F"); ConfigCmd.Add("40DLC121F"); ConfigCmd.Add("40DLC221F"); ConfigCmd.Add("40DLC321F"); 
                    ConfigCmd.Add("40DLC421F"); ConfigCmd.Add("40DLC521F");
                    ConfigCmd.Add("40DHC021F"); ConfigCmd.Add("40DHC121F"); ConfigCmd.Add("40DHC221F"); ConfigCmd.Add("40DHC321F"); 
                    ConfigCmd.Add("40DHC421F"); ConfigCmd.Add("40DHC521F");
                    // The last five pair with DO_POWER_ON_SAFE_VALUE, SET_WDT_STATUS_TIMER,
                    // CLEAR_WDT_FLAG, RESPONSE_DELAY_TIME and SET_DI_COUNTER_EDGE.
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");                    
                    ConfigCmd.Add("7E121F");                                                
                    ConfigCmd.Add("7ERD0021W");
                    // SET_DI_COUNTER_EDGE at index 38 pairs with "24E0321F". The 7026 and 87002
                    // lists end with the same pair.
                    ConfigCmd.Add("24E0321F");
                    

                    break;

                // The same as the 87026P branch but with four input channels instead of six: 35
                // entries.
                case "7026":
                    // Index layout: 0 config, 1 to 14 the two output blocks, 15 enable, 16 to 19
                    // ranges, 20 to 23 low alarms, 24 to 27 high alarms, and 28 to 32 the closing
                    // five. The output part is the same as in 87026P; only the input part is
                    // shorter.
                    status = true;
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

                    // Commands 0 to 15 equal those of 87026P, including "2453F21F" at 15. From
                    // index 16 on, only four channels of ranges and alarms follow before the same
                    // five closing strings.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("249033021F"); 
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E4021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("249133021F"); 
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("2453F21F");
                    ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");                    
                    ConfigCmd.Add("40DLC021F"); ConfigCmd.Add("40DLC121F"); ConfigCmd.Add("40DLC221F"); ConfigCmd.Add("40DLC321F"); 
                    ConfigCmd.Add("40DHC021F"); ConfigCmd.Add("40DHC121F"); ConfigCmd.Add("40DHC221F"); ConfigCmd.Add("40DHC321F"); 
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021W");
                    ConfigCmd.Add("24E0321F");
                    break;

                // Four input channels, each with range, alarm mode, low limit and high limit,
                // grouped by setting. Module-wide entries close the list: 27 entries.
                case "87002":
                    // Index layout: 0 config, 1 enable, 2 to 5 ranges, 6 to 9 alarm modes, 10 to
                    // 13 low limits, 14 to 17 high limits, and 18 to 22 the DO safe value,
                    // watchdog pair, response delay and counter edge. Each per-channel group runs
                    // CH0 to CH3, so a channel's entries sit four apart.
                    status = true;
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

                    ConfigCmd.Add("2501000A0021F");
                    // The four-channel enable default "2450F21F" is shared with 87013.
                    ConfigCmd.Add("2450F21F");
                    ConfigCmd.Add("247C0R0821F"); ConfigCmd.Add("247C1R0821F"); ConfigCmd.Add("247C2R0821F"); ConfigCmd.Add("247C3R0821F");
                    // Alarm modes first, then the low limits and the high limits, each running C0
                    // to C3. The limit defaults are zero.
                    ConfigCmd.Add("40DAC021F"); ConfigCmd.Add("40DAC121F"); ConfigCmd.Add("40DAC221F"); ConfigCmd.Add("40DAC321F"); 
                    // Each limit here carries its channel at the end, "C0" to "C3" before "21F",
                    // unlike the module-wide "40LO" and "40HI" strings of the 7011, 7012, 7013P
                    // and 7014 lists. Worked pairing: CH2_LOW_ALARM_LIMIT at index 12 pairs with
                    // "40LO+00.000C221F".
                    ConfigCmd.Add("40LO+00.000C021F"); ConfigCmd.Add("40LO+00.000C121F"); ConfigCmd.Add("40LO+00.000C221F"); ConfigCmd.Add("40LO+00.000C321F");
                    ConfigCmd.Add("40HI+00.000C021F"); ConfigCmd.Add("40HI+00.000C121F"); ConfigCmd.Add("40HI+00.000C221F"); ConfigCmd.Add("40HI+00.000C321F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021W");
                    ConfigCmd.Add("24E0321F");
                    break;

                // An unknown model adds nothing and leaves status false. The caller gets two
                // unchanged lists and no exception.
                default:
                    // Nothing in this branch touches io.supportedProtocol, so for an unknown ID
                    // the io object is left as it was passed in.
                    break;                
            }

            // True means at least MODULE_CONFIG was appended. Every listed branch adds it first.
            return status;
        }

    }
}
