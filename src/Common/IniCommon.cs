/*
 * Central tables of INI section and key names for the programmer's settings, held as static string
 * arrays. config_node lists section names, and each other array lists the keys of one section,
 * with array names mirroring those section names. Nothing here reads or writes a file; the arrays
 * only supply literal strings and their positions.
 */
namespace JS_Visual_Programmer.Common
{
    /// <summary>
    /// static readonly fixes each array reference, but elements stay assignable, so a write into
    /// any array changes it for every reader.
    /// </summary>
    public static class IniCommon
    {
        /// <summary>
        /// Index 0 is the series table section. Indexes 1 and 2 are a prefix and a suffix rather
        /// than a full name, so the protocol table sits at index 3 and the rolling code section at
        /// index 14, giving 15 entries.
        /// </summary>
        public static readonly string[] config_node = { "UI_CONFIG_CHIP_SERIES_SEL_TABLE",
                "UI_CONFIG_CHIP_", "_SEL_TABLE",
                "UI_CONFIG_PROTOCOL_SEL_TABLE",
                "UI_CONFIG",
                "UI_SETTING_CONFIG_SYSTEM",
                "UI_SETTING_CONFIG_PRODUCE",
                "UI_SETTING_CONFIG_MACHINE",
                "UI_SETTING_CONFIG_DOWNLOAD_MODE",
                "UI_SETTING_CONFIG_PARAMETER",
                "UI_CONFIG_CHIP_FLAG_TABLE",
                "UI_CHIP_CORE",
                "UI_CONFIG_CUSTOMER_ID_TABLE",
                "UI_CONFIG_ADDR_CUSTOMER_ID_TABLE",
                "UI_SETTING_CONFIG_ROLLING_CODE"
        };

        /// <summary>
        /// A one-key table whose name mirrors the UI_CHIP_CORE section at config_node index 11.
        /// </summary>
        public static readonly string[] ui_chip_core_table =  { "chip_core" };

        /// <summary>
        /// Index 0 holds the count key and indexes 1 to 21 hold the numbered keys, so
        /// chip_series_type_N sits at index N and the array has 22 entries.
        /// </summary>
        public static readonly string[] ui_config_chip_series_sel_table = {"chip_all_num","chip_series_type_1","chip_series_type_2",
                "chip_series_type_3","chip_series_type_4","chip_series_type_5","chip_series_type_6",
                "chip_series_type_7","chip_series_type_8","chip_series_type_9","chip_series_type_10",
                "chip_series_type_11","chip_series_type_12","chip_series_type_13","chip_series_type_14",
                "chip_series_type_15","chip_series_type_16","chip_series_type_17","chip_series_type_18",
                "chip_series_type_19","chip_series_type_20","chip_series_type_21"
        };

        /// <summary>
        /// Same layout and same count key, chip_all_num, as the series table; chip_flag_N is at
        /// index N.
        /// </summary>
        public static readonly string[] ui_config_chip_flag_table = {"chip_all_num","chip_flag_1","chip_flag_2",
                "chip_flag_3","chip_flag_4","chip_flag_5","chip_flag_6",
                "chip_flag_7","chip_flag_8","chip_flag_9","chip_flag_10",
                "chip_flag_11","chip_flag_12","chip_flag_13","chip_flag_14",
                "chip_flag_15","chip_flag_16","chip_flag_17","chip_flag_18",
                "chip_flag_19","chip_flag_20","chip_flag_21"
        };

        /// <summary>
        /// Same 22-entry layout with chip_all_num first; customer_id_N is at index N.
        /// </summary>
        public static readonly string[] ui_config_customer_id_table = {"chip_all_num","customer_id_1","customer_id_2",
                "customer_id_3","customer_id_4","customer_id_5","customer_id_6",
                "customer_id_7","customer_id_8","customer_id_9","customer_id_10",
                "customer_id_11","customer_id_12","customer_id_13","customer_id_14",
                "customer_id_15","customer_id_16","customer_id_17","customer_id_18",
                "customer_id_19","customer_id_20","customer_id_21"
        };

        /// <summary>
        /// Same 22-entry layout; addr_customer_id_N is at index N.
        /// </summary>
        public static readonly string[] ui_config_addr_customer_id_table = {"chip_all_num","addr_customer_id_1","addr_customer_id_2",
                "addr_customer_id_3","addr_customer_id_4","addr_customer_id_5","addr_customer_id_6",
                "addr_customer_id_7","addr_customer_id_8","addr_customer_id_9","addr_customer_id_10",
                "addr_customer_id_11","addr_customer_id_12","addr_customer_id_13","addr_customer_id_14",
                "addr_customer_id_15","addr_customer_id_16","addr_customer_id_17","addr_customer_id_18",
                "addr_customer_id_19","addr_customer_id_20","addr_customer_id_21"
        };

        /// <summary>
        /// Same 22-entry layout; chip_type_N is at index N.
        /// </summary>
        public static readonly string[] ui_config_chip_sel_table = {"chip_all_num","chip_type_1","chip_type_2",
                "chip_type_3","chip_type_4","chip_type_5","chip_type_6",
                "chip_type_7","chip_type_8","chip_type_9","chip_type_10",
                "chip_type_11","chip_type_12","chip_type_13","chip_type_14",
                "chip_type_15","chip_type_16","chip_type_17","chip_type_18",
                "chip_type_19","chip_type_20","chip_type_21"
        };

        /// <summary>
        /// The count key here is protocol_all_num instead of chip_all_num, with protocol_type_N at
        /// index N.
        /// </summary>
        public static readonly string[] ui_config_protocol_sel_table = {"protocol_all_num","protocol_type_1","protocol_type_2",
                "protocol_type_3","protocol_type_4","protocol_type_5","protocol_type_6",
                "protocol_type_7","protocol_type_8","protocol_type_9","protocol_type_10",
                "protocol_type_11","protocol_type_12","protocol_type_13","protocol_type_14",
                "protocol_type_15","protocol_type_16","protocol_type_17","protocol_type_18",
                "protocol_type_19","protocol_type_20","protocol_type_21"
        };

        /// <summary>
        /// Ten keys for the UI_CONFIG section at config_node index 4. The two file path keys are at
        /// indexes 4 and 5, and chip_core_sel is last at index 9.
        /// </summary>
        public static readonly string[] ui_config_table = {"chip_series_type_sel","chip_type_sel","protocol_sel",
                "port_type_sel","bin_file_path","nvr_file_path","swd_speed_khz","online_download_en","download_mode_select","chip_core_sel"
        };

        /// <summary>
        /// Six keys, from green_led_enable at index 0 through crc_read_enable at index 5.
        /// </summary>
        public static readonly string[] ui_setting_config_system_table = {"green_led_enable","red_led_enable",
                "beep_enable","display_enable","key_enable","crc_read_enable"
        };

        /// <summary>
        /// A single key, produce_count, at index 0.
        /// </summary>
        public static readonly string[] ui_setting_config_produce_table = { "produce_count"};

        /// <summary>
        /// Eleven keys: five enable keys at indexes 0 to 4, then six time keys from
        /// power_up_stable_time at 5 to power_off_stable_time at 10.
        /// </summary>
        public static readonly string[] ui_setting_config_machine_table = {"manual_start_enable","auto_download_enable",
                "automated_download_enable","barcode_scanner_enable","super_download_enable",
                "power_up_stable_time","machine_start_time","machine_busy_time","machine_ok_time","machine_ng_time","power_off_stable_time"
        };

        /// <summary>
        /// Seven keys: six enable keys, then work_mode at index 6.
        /// </summary>
        public static readonly string[] ui_setting_config_download_mode_table = {"chip_download_enable", "upgrade_download_enable",
                "single_upgrade_enable", "chip_check_enable", "chip_erase_enable", "chip_verification_enable", "work_mode"
        };

        /// <summary>
        /// Ten keys; main_code_check_length at index 4 is the only one not ending in _enable.
        /// </summary>
        public static readonly string[] ui_setting_config_parameter_table = {"code_proteck_enable","BootLoader_enable",
                 "write_main_code_area_enable","main_code_check_enable","main_code_check_length",
                 "write_NVR_0_1_area_enable","reset_pin_enable","SWD_CLK_up_enable",
                 "MAP_enable","super_mode_enable"
        };

        /// <summary>
        /// Rolling code keys: start address, start value (64-bit), sum value, end value (64-bit),
        /// byte count, big-endian flag, MAIN-area flag, forbid end value, forbid rolling code.
        /// </summary>
        public static readonly string[] ui_setting_config_rolling_code_table = {"rolling_code_start_address","rolling_code_start_value",
                 "rolling_code_sum_value","rolling_code_end_value","rolling_code_byte_number",
                 "rolling_code_big_endian_enable","rolling_code_main_area_enable",
                 "forbid_end_value_enable","forbid_rolling_code_enable"
        };
    }
}
