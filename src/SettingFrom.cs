/*
 * Builds and runs the programmer settings dialog: the constructor fills every control from
 * config.cfg through update_cfg, writes defaults back for missing or inconsistent entries, and
 * then applies per-chip restrictions based on emain.GetCurChipID(). A programming count and an
 * unlock code are kept in cipher.bin, whose bytes are XORed with their index and the low byte of
 * ENCRYPT_KEY. FileRead and FileWrite undo that mask, hand the plain buffer to GetNumber/SetNumber
 * or GetCipher/SetCipher, and FileWrite masks it again before writing. While the dialog is open,
 * event handlers keep the radio buttons, check boxes and text boxes consistent with each other.
 * Several of those handlers also fire during construction, because setting Checked or Text raises
 * the wired events. button_save_Click validates the rolling-code fields, writes the count to
 * cipher.bin, reports it through the UILabelText delegate, stores all settings in config.cfg and
 * closes the form; any failed check closes it without saving.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using System.Net.NetworkInformation;
using System.IO;
using JS_Visual_Programmer.Common;
using static JS_Visual_Programmer.MainForm;


namespace JS_Visual_Programmer
{
    public partial class SettingFrom : Form
    {

        /// <summary>
        /// Callback that button_save_Click invokes with the count text. Whoever creates the form
        /// must assign it before Save is pressed, because invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        public ContPrint UILabelText;                                           //value of the cont

        /// <summary>
        /// Directory of the running executable. Both file paths below are built from it, so the dll
        /// and cipher folders must sit beside the executable.
        /// </summary>
        private static readonly string dir = Application.StartupPath;           //Path of the Application 
        /// <summary>
        /// Read and written by every update_cfg call in this form, using section names from
        /// IniCommon.config_node and key names from the IniCommon tables.
        /// </summary>
        public static readonly string config_path =  dir + "\\dll\\config.cfg"; //Path of the config.cfg
        /// <summary>
        /// Bytes 0..3 hold the masked count and bytes 4..9 hold the masked unlock bytes, as
        /// GetNumber, SetNumber, GetCipher and SetCipher index them.
        /// </summary>
        public static readonly string cipher_path = dir + "\\cipher\\cipher.bin";//Path of the cipher.bin
         public FileOperation update_cfg = new FileOperation();

        /// <summary>
        /// Copy of the language flag passed to the constructor. True selects the Warning, Error and
        /// Succeed dialogs; false selects the Chinese message boxes.
        /// </summary>
        public bool Langue_English_temp = false;                                //LangFlag
        /// <summary>
        /// Set from cipher.bin by the constructor and refreshed by Save only after FileWrite
        /// succeeds. Convert.ToUInt32 turns a null string into 0, so a missing file leaves it at 0.
        /// </summary>
        public uint num;                                                            //烧录次数
        /// <summary>
        /// Set to 1 by the constructor only when the current chip id has a row in
        /// crc32_barcode_chip; otherwise it stays 0.
        /// </summary>
        public byte barcode_save_en;                                             //扫码地址存储功能是否开启
        /// <summary>
        /// Follows the same rule as barcode_save_en; the two flags are always set together.
        /// </summary>
        public byte crc32_save_en;                                               //CRC32校验功能是否开启
        /// <summary>
        /// Taken from the matching crc32_barcode_chip row, or 0 when no row matches. It is shown in
        /// hex in a box the user cannot edit.
        /// </summary>
        public uint barcode_save_address;
        /// <summary>
        /// CRC32 counterpart of barcode_save_address, filled by the same table lookup.
        /// </summary>
        public uint crc32_save_address;
        
        //加密后的key
        private uint ENCRYPT_KEY = 0x12345678;

        /// <summary>
        /// One row of the per-chip table below, pairing a chip id with the addresses where a CRC32
        /// and a barcode are stored. The constructor scans the table and uses the first row whose
        /// id equals the current chip id.
        /// </summary>
        public struct Crc32_Barcode_Chip                                //扫码功能相关，为了兼容芯片特性
        {
            public TYPE_ENUM_CHIP_ID cur_chip_id;                        //扫码支持的芯片id
            /// <summary>
            /// Copied into crc32_save_address and textBox_crc32_save_address when this row matches.
            /// </summary>
            public uint crc32_save_address;                             //crc32校验码保存地址
            public uint barcode_save_address;                           //扫码地址保存地址
            /// <summary>
            /// Fills all three fields; a struct constructor must assign every field before it
            /// returns.
            /// </summary>
            public Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID id, uint crc32_addr, uint barcode_addr)
            {
                cur_chip_id = id;
                crc32_save_address = crc32_addr;
                barcode_save_address = barcode_addr;
            }
        }

        /************************CRC32和扫码地址信息，为了兼容芯片的不同参数，关于芯片的信息必须放到数组里，示例如下，注意会受累加和影响************************/
        public Crc32_Barcode_Chip[] crc32_barcode_chip =                //TS32FX系列的芯片有M0，和M3的型号，运行的程序不一样，因为数据部分会覆盖内部的数据，所以仅适用M3
        {
            //选择对应的CHIP_ID，存入CRC32的地址，存入BarCode的地址
            new Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX,0x7FFC,0x7FF0),
            new Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T030,0x1FF00400,0x1FF00410),
            new Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T031,0x1FF01000,0x1FF01010),
            new Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID.CHIP_ID_JS8L810,0x3FA0,0x3FB0),
            new Crc32_Barcode_Chip(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32M04X,0x11000,0x11010)
        };
        /**********************************************************************************************************************************/

        public struct Rolling_Code_Save_Address_Check
        {
            /// <summary>
            /// Compared with emain.GetCurChipID() by button_save_Click to pick the row whose
            /// start-address bounds apply.
            /// </summary>
            public TYPE_ENUM_CHIP_ID cur_chip_id;                        
            /// <summary>
            /// The argument order is id, main limit, main first, main end, nvr limit, nvr first,
            /// nvr end, which differs from the field declaration order below. The table rows follow
            /// this argument order.
            /// </summary>
            public Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID id, ushort main_limit, uint main_first_address, uint main_end_address, ushort nvr_limit, uint nvr_first_address, uint nvr_end_address)
            {
                cur_chip_id = id;
                rolling_main_limit = main_limit;
                rolling_main_first_address = main_first_address;
                rolling_main_end_address = main_end_address;
                rolling_nvr_limit = nvr_limit;
                rolling_nvr_first_address = nvr_first_address;
                rolling_nvr_end_address = nvr_end_address;

            }
            /// <summary>
            /// A value of 1 turns on the start-address range check for the MAIN position in
            /// button_save_Click; any other value skips the check.
            /// </summary>
            public ushort rolling_main_limit;
            /// <summary>
            /// Same switch for the NVR position. Rows with 0 here accept any start address when NVR
            /// is selected.
            /// </summary>
            public ushort rolling_nvr_limit;
            /// <summary>
            /// Inclusive lower bound of the MAIN start address; only values strictly below it are
            /// rejected.
            /// </summary>
            public uint rolling_main_first_address;
            /// <summary>
            /// Inclusive upper bound. With an end of 0x7FF8, the address 0x7FF8 is accepted and
            /// 0x7FF9 is rejected.
            /// </summary>
            public uint rolling_main_end_address;
            /// <summary>
            /// Inclusive lower bound used when the NVR position is selected and rolling_nvr_limit
            /// is 1.
            /// </summary>
            public uint rolling_nvr_first_address;
            /// <summary>
            /// Inclusive upper bound for NVR, compared in the same way as the MAIN bound.
            /// </summary>
            public uint rolling_nvr_end_address;
        }

        /************************滚码区域检测，信息同上，也会受累加和影响************************/
        public Rolling_Code_Save_Address_Check[] rolling_code_save_address_check =   
        {
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX,1,0x7FE0,32752,0,0,0),
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T030,1,0x00000000,0x7FF8,1,0x1FF00420,0x1FF005B8),  
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T031,1,0x00000000,0xFFF8,1,0x1FF01020,0x1FF011B8),
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_JS8L810,1,0x3FC0,0x3FF8,0,0,0),
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32M04X,1,0x00000000,0xFFF8,1,0x11020,0x111B8),
            new Rolling_Code_Save_Address_Check(TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010,1,0x00000000,0x7FF8,0,0,0),
        };             
        /**********************************************************************************************************************************/


        public SettingFrom()
        {
            // Only builds the controls. None of the config loading, language switching or chip
            // restrictions of the other constructor run, and Langue_English_temp keeps its false
            // default.
            InitializeComponent();
        }
       
        /// <summary>
        /// Main constructor. It builds the controls, applies the language, then loads config.cfg
        /// and cipher.bin. The later steps must follow InitializeComponent because they write into
        /// the controls it creates.
        /// </summary>
        public SettingFrom(uint count, bool Langue_English_pri)
        {        
            // Stored before InitializeComponent so that handlers raised while loading, such as the
            // byte-count and length warnings, already use the right dialog language.
            Langue_English_temp = Langue_English_pri;
                            
            // Creates and wires every control with its Chinese text and default values. The
            // English block below then overwrites only the texts.
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedDialog; //界面大小不可调整
            this.MaximizeBox = false;                           //禁用最大化按钮  

            //language selection
            if (Langue_English_pri)
            {        
                // Only English texts are set here; the Chinese ones come from InitializeComponent.
                // A new control needs its English text added in this block.
                button_save.Text = "Save";
                this.Text = "PROGRAMMER ";
                button_close.Text = "Exit";
                tabPage_machine .Text = "Programmer Control";
                groupBox4.Text = "Status";
                        label1 .Text = " Working Condition：";
                        label_StableTime .Text = "    Power On（ms）："; 
                        groupBox3.Text = "Work Mode："; 
                            radioButton_ChipVerification .Text = "Checksum";
                            radioButton_ChipErase .Text = "Chip Erase";
                            radioButton_ChipCheck .Text = "Emp Check";
                            radioButton_UpgradeDownload .Text = "PCBA";         
                            radioButton_SingleUpgrade .Text = "Single Upgrade";    
                            radioButton_ChipDownload .Text = "Chip Download";       
                    groupBox2 .Text = "Download Type";
                        radioButton_AutoDownload .Text = "Auto";
                            radioButton_AutomatedDownload .Text = "Machine ";
                            radioButton_BarcodeScanner .Text = "Barcode Scanner";
                            radioButton_ManuallyDownload .Text = "Manual Operation";                        
                groupBox1 .Text = "Machine Configuration";
                        label_start_time .Text = " Start Time：";
                        label_busy_time .Text = "Busy Time：";
                        label_OK_time .Text = "OK Time：";
                        label_NG_time .Text = "NG Time：";                       
                tabPage_produce .Text = "Count Setting";
                    button_Unlock .Text = "Get Permission";
                    label2 .Text = "MAC：";
                    label_programmer_count .Text = "Count：";
                label_PowerOffTime .Text = "   Power Off（ms）：";  
                tabPage_rolling_code.Text = "Rolling Code Setting";
                    groupBox_writing_infomation.Text = "Writing Infomation";
                    label_start_address.Text ="Start Addr(HEX):";
                    label_start_value.Text ="Start Value(HEX):";
                    label_sum_value.Text ="Sum Value(HEX):";
                    label_end_value.Text ="End Value(HEX):";
                    label_bytes.Text ="Bytes(1~8):";
                    groupBox_permutation_mode.Text ="Permutation Mode";
                        radioButton_little_endian.Text ="Little Endian";
                        radioButton_big_endian.Text ="Big_Endian";
                    groupBox_position.Text ="Position";
                    checkBox_forbid_end_value.Text = "Forbid End Value";
                    checkBox_forbid_rolling_code.Text = "Forbid Rolling Code";
                tabPage_other_setting.Text = "Other Setting";
                    groupBox_barcode_information.Text ="Barcode Information";
                     label_barcode_save_address.Text ="Save Address";
                    label_barcode_bytes_number.Text ="Bytes";
                    groupBox_crc_information.Text ="Verify Info";
                    label_crc32_save_address.Text ="Save Address";
                    label_crc32_bytes_number.Text ="Bytes";  
            }

            #region ini config
            // 0xFF is outside 0..5, so if the search below finds no set work-mode flag, the switch
            // falls to its default.
            int func_mode = 0xFF;
            // Each download-type button takes its stored 0/1 flag. Setting Checked raises
            // radioButton_CheckedChanged, and checking one button in the group clears its
            // siblings, so the last set flag wins on screen.
            radioButton_ManuallyDownload.Checked = Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[0], config_path));
            radioButton_AutoDownload.Checked = Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[1], config_path));
            radioButton_AutomatedDownload.Checked = Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[2], config_path));
            radioButton_BarcodeScanner.Checked = Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[3], config_path));
            uint func_temp1 = 0;
            func_temp1 = Convert.ToUInt32(radioButton_ManuallyDownload.Checked);
            func_temp1 += Convert.ToUInt32(radioButton_AutoDownload.Checked);
            func_temp1 += Convert.ToUInt32(radioButton_AutomatedDownload.Checked);
            func_temp1 += Convert.ToUInt32(radioButton_BarcodeScanner.Checked);
            // Repairs the stored state when the number of checked download types is not exactly
            // one. For example, four missing keys give a sum of 0; Manual then becomes the only
            // checked type and all four keys are rewritten so the file agrees with the form.
            if (1 != func_temp1)
            {
                radioButton_ManuallyDownload.Checked  = true;
                radioButton_AutoDownload.Checked = false;
                radioButton_AutomatedDownload.Checked = false;
                radioButton_BarcodeScanner.Checked = false;
                update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[0], Convert.ToUInt32(radioButton_ManuallyDownload.Checked), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[1], Convert.ToUInt32(radioButton_AutoDownload.Checked), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[2], Convert.ToUInt32(radioButton_AutomatedDownload.Checked), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[3], Convert.ToUInt32(radioButton_BarcodeScanner.Checked), config_path);
            }

            // JS32L011 gets only the normal entry, while every other chip gets both entries. Index
            // 1 therefore exists only on chips other than JS32L011.
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == emain.GetCurChipID())
            {
                if (Langue_English_pri)
                {
                    comboBox_SuperDownload.Items.Add("Normal Mode");
                }
                else
                {
                    comboBox_SuperDownload.Items.Add("普通模式");
                }
            }
            else
            {
                if (Langue_English_pri)
                {
                    comboBox_SuperDownload.Items.Add("Normal Mode");
                    comboBox_SuperDownload.Items.Add("Super Mode");
                }
                else
                {
                    comboBox_SuperDownload.Items.Add("普通模式");
                    comboBox_SuperDownload.Items.Add("超级模式");
                }
            }

            // Key 4 holds the combo index written by Save. A non-zero value selects index 1 and
            // keeps chip verification enabled; zero selects index 0 and disables verification only
            // on JS32L011.
            if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[4], config_path)))
            {
                comboBox_SuperDownload.SelectedIndex = 1;
                radioButton_ChipVerification.Enabled  = true;
            }
            else
            {
                comboBox_SuperDownload.SelectedIndex =  0;
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == emain.GetCurChipID())
                {
                    radioButton_ChipVerification.Enabled  = false;
                }
                else
                {
                    radioButton_ChipVerification.Enabled  = true;
                }
            }
            //扫码烧录开启时，支持芯片校验
            if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[3], config_path)))
            {
                // Runs after the combo branch, so it overrides that branch and also the disabling
                // that radioButton_CheckedChanged applied when the barcode button was checked. The
                // JS32L011 and JS32L010 blocks further down disable verification again.
                radioButton_ChipVerification.Enabled = true;
            }


            string Parameter_Configuration_Temp = null;
            // Every timing key follows the same pattern. An empty string from File_ReadString
            // means the key is absent, so the default shown in the box is also written back;
            // otherwise the stored text is shown as-is, without a numeric check.
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[5], config_path);
            if (Parameter_Configuration_Temp.Length == 0)
            {
                textBox_StableTime.Text = "50";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[5], textBox_StableTime.Text, config_path);
            }
            else
            {
                textBox_StableTime.Text = Parameter_Configuration_Temp;
            }
            // Start delay. The default 80 matches the box's designer text.
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[6], config_path);
            if (0 == Parameter_Configuration_Temp.Length)
            {
                textBox_start_time.Text = "80";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[6], textBox_start_time.Text, config_path);
            }
            else
            {
                textBox_start_time.Text = Parameter_Configuration_Temp;
            }
            // The busy, OK and NG delays use the same read-or-default pattern, each defaulting to
            // 80.
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[7], config_path);
            if (0 == Parameter_Configuration_Temp.Length)
            {
                textBox_busy_time.Text = "80";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[7], textBox_busy_time.Text, config_path);
            }
            else
            {
                textBox_busy_time.Text = Parameter_Configuration_Temp;
            }
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[8], config_path);
            if (0 == Parameter_Configuration_Temp.Length)
            {
                textBox_OK_time.Text = "80";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[8], textBox_OK_time.Text, config_path);
            }
            else
            {
                textBox_OK_time.Text = Parameter_Configuration_Temp;
            }
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[9], config_path);
            if (0 == Parameter_Configuration_Temp.Length)
            {
                textBox_NG_time.Text = "80";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[9], textBox_NG_time.Text, config_path);
            }
            else
            {
                textBox_NG_time.Text = Parameter_Configuration_Temp;
            }
            // Power-off time also defaults to 80, whereas the stable time above defaults to 50.
            Parameter_Configuration_Temp = update_cfg.File_ReadString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[10], config_path);
            if (0 == Parameter_Configuration_Temp.Length)
            {
                textBox_PowerOffTime.Text = "80";
                update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[10], textBox_PowerOffTime.Text, config_path);
            }
            else
            {
                textBox_PowerOffTime.Text = Parameter_Configuration_Temp;
            }

            string str1=null;
            //从cipher.bin文件中解密烧录次数
            FileRead(ref str1, TYPE_ENCRYPT.NUMBER);
            // When cipher.bin is missing, FileRead leaves str1 null. Assigning null to Text shows
            // an empty box, and Convert.ToUInt32(null) returns 0.
            textBox_programmer_count.Text = str1;
            num = Convert.ToUInt32(str1);

            //从PC中获取MAC地址
            string str2 = GetMac();
            // The placeholder stays when GetMac returns an empty string, which happens when the
            // concatenated physical addresses are shorter than 12 characters.
            textBox_MAC.Text = "XX:XX:XX:XX:XX:XX";
            if (!string.IsNullOrEmpty(str2))
            {
                textBox_MAC.Text = str2;
            }

            // Rewrites bytes 4..9 of cipher.bin from the current MAC every time the dialog opens,
            // so the code button_Unlock_Click compares against always follows the first 12 hex
            // characters of this machine's adapter addresses. With an empty MAC, SetCipher leaves
            // the buffer as read and the file is rewritten unchanged.
            FileWrite(null, TYPE_ENCRYPT.CIPHER);

            //遍历是否一个模式被选中,若都未选中序号为0
            uint func_temp = 0;
            // Work-mode flags live in section config_node[8]. Keys 0..5 of
            // ui_setting_config_download_mode_table are, in order, ChipDownload, UpgradeDownload,
            // SingleUpgrade, ChipCheck, ChipErase and ChipVerification, the same order Save writes
            // them.
            int selectCount = 0;
            // Sums the six flags straight from the file, so two set flags give 2.
            for (selectCount = 0; selectCount < 6; selectCount++)
            {
                func_temp += Convert.ToUInt32(update_cfg.File_ReadInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[selectCount], config_path));
            }
            // Any sum other than 1, whether none or several flags are set, resets the file so that
            // only index 1, UpgradeDownload, is set.
            if (1 != func_temp)
            {
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[0], Convert.ToUInt32(false), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[1], Convert.ToUInt32(true), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[2], Convert.ToUInt32(false), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[3], Convert.ToUInt32(false), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[4], Convert.ToUInt32(false), config_path);
                update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[5], Convert.ToUInt32(false), config_path);
            }

            //查找选中的模式序号
            for (selectCount = 0; selectCount < 6; selectCount++)
            {
                // Takes the lowest index whose flag is set; after the reset above, that is index
                // 1.
                if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[selectCount], config_path)))
                {
                    func_mode = selectCount;
                    break;
                }
            }
            // All six buttons are cleared first so that only the switch decides. Each assignment
            // can raise the CheckedChanged handlers that enable or disable
            // checkBox_forbid_rolling_code.
            radioButton_ChipDownload.Checked = false;
            radioButton_UpgradeDownload.Checked = false;
            radioButton_SingleUpgrade.Checked = false;
            radioButton_ChipCheck.Checked = false;
            radioButton_ChipErase.Checked = false;
            radioButton_ChipVerification.Checked = false;

            // Maps the index to its button in the same order as the download_mode keys. Both index
            // 1 and the fallback select UpgradeDownload.
            switch (func_mode)
            {
                case 0:
                    radioButton_ChipDownload.Checked = true;
                    break;
                case 1:
                    radioButton_UpgradeDownload.Checked = true;
                    break;
                case 2:
                    radioButton_SingleUpgrade.Checked = true;
                    break;
                case 3:
                    radioButton_ChipCheck.Checked = true;
                    break;
                case 4:
                    radioButton_ChipErase.Checked = true;
                    break;
                case 5:
                    radioButton_ChipVerification.Checked = true;
                    break;
                default:
                    radioButton_UpgradeDownload.Checked = true; //默认bootloader模式
                    break;
            }

            //喷号参数初始化
                                            
            string rolling_code_radio_temp = null;
            // The byte count is loaded before the value boxes because their TextChanged handlers
            // compare lengths against it. At this point checkBox_forbid_rolling_code is still
            // unchecked, so those checks run during loading. A stored count outside 1..8 also
            // triggers the byte-count warning here.
            rolling_code_radio_temp = update_cfg.File_ReadString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[4], config_path);
            if (0 == rolling_code_radio_temp.Length)
            {
                textBox_byte_number.Text = "1";
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[4], textBox_byte_number.Text, config_path);
            }
            else
            {
                textBox_byte_number.Text = rolling_code_radio_temp;
            }
            // Rolling-code keys in config_node[14] are indexed as 0 start address, 1 start value,
            // 2 sum value, 3 end value, 4 byte count. Each is stored as typed, in hex digits.
            rolling_code_radio_temp = update_cfg.File_ReadString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], config_path);
            if (0 == rolling_code_radio_temp.Length)
            {
                textBox_start_address.Text = "0";
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], textBox_start_address.Text, config_path);
            }
            else
            {
                textBox_start_address.Text = rolling_code_radio_temp;
            }
            // Setting the start value raises textBox_start_value_TextChanged, which warns if the
            // text is longer than twice the byte count loaded above; for example, "123" warns with
            // a count of 1.
            rolling_code_radio_temp = update_cfg.File_ReadString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path);
            if (0 == rolling_code_radio_temp.Length)
            {
                textBox_start_value.Text = "0";
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], textBox_start_value.Text, config_path);
            }
            else
            {
                textBox_start_value.Text = rolling_code_radio_temp;
            }
            rolling_code_radio_temp = update_cfg.File_ReadString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], config_path);
            if (0 == rolling_code_radio_temp.Length)
            {
                textBox_sum_value.Text = "0";
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], textBox_sum_value.Text, config_path);
            }
            else
            {
                textBox_sum_value.Text = rolling_code_radio_temp;
            }
            // Setting the end value raises the matching end-value length check.
            rolling_code_radio_temp = update_cfg.File_ReadString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path);
            if (0 == rolling_code_radio_temp.Length)
            {
                textBox_end_value.Text = "0";
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], textBox_end_value.Text, config_path);
            }
            else
            {
                textBox_end_value.Text = rolling_code_radio_temp;
            }


            // A non-zero key 5 means big endian, matching Save, which writes 1 whenever little
            // endian is not checked.
            if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[5], config_path)))
            {
                radioButton_little_endian.Checked = false;
                radioButton_big_endian.Checked = true;
            }
            else
            {
                radioButton_little_endian.Checked = true;
                radioButton_big_endian.Checked = false;
            }
            // A non-zero key 6 means MAIN and zero means NVR, so a missing key selects NVR.
            if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[6], config_path)))
            {
                radioButton_NVR.Checked = false;
                radioButton_MAIN.Checked = true;
            }
            else
            {
                radioButton_NVR.Checked = true;
                radioButton_MAIN.Checked = false;
            }

            // Both forbid boxes are forced on and their keys rewritten to 1 on every opening,
            // regardless of what was saved, so rolling code always starts disabled. Checking the
            // box also raises checkBox_forbid_rolling_code_CheckedChanged, which disables the same
            // inputs as the branch below.
            checkBox_forbid_end_value.Checked = true;
            checkBox_forbid_rolling_code.Checked = true;
            update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[7], 1, config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[8], 1, config_path);
            // With the box checked, every rolling-code input is disabled and forbid-end-value is
            // held checked and greyed out.
            if (checkBox_forbid_rolling_code.Checked)
            {
                textBox_byte_number.Enabled = false;
                textBox_start_address.Enabled = false;
                textBox_start_value.Enabled = false;
                textBox_sum_value.Enabled = false;
                textBox_end_value.Enabled = false;
                radioButton_little_endian.Enabled = false;
                radioButton_big_endian.Enabled = false;
                radioButton_NVR.Enabled = false;
                radioButton_MAIN.Enabled = false;
                checkBox_forbid_end_value.Checked = true;
                checkBox_forbid_end_value.Enabled = false;
            }
            else
            {
                textBox_byte_number.Enabled = true;
                textBox_start_address.Enabled = true;
                textBox_start_value.Enabled = true;
                textBox_sum_value.Enabled = true;
                radioButton_little_endian.Enabled = true;
                radioButton_big_endian.Enabled = true;
                radioButton_NVR.Enabled = true;
                radioButton_MAIN.Enabled = true;
                if (checkBox_forbid_end_value.Checked)
                {
                    textBox_end_value.Enabled = false;
                }
                else
                {
                    textBox_end_value.Enabled = true;
                }
            }
            //FIREFLY的NVR代表MAIN，强制为MAIN
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == emain.GetCurChipID())
            {
                // On TS32FX the position is fixed to MAIN and key 6 is rewritten to 1, so Save's
                // address check uses the MAIN bounds of that chip's row.
                radioButton_NVR.Checked = false;
                radioButton_NVR.Enabled = false;
                radioButton_MAIN.Checked = true; 
                update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[6], 1, config_path);
            }
            //保密机型
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == emain.GetCurChipID())
            {
                // On JS32L011 the whole rolling-code tab is disabled, and verification and barcode
                // download are unavailable. radioButton_CheckedChanged applies the same two
                // restrictions whenever the download type changes.
                tabPage_rolling_code.Enabled = false;
                radioButton_ChipVerification.Enabled = false;
                radioButton_BarcodeScanner.Enabled = false;
            }
            //仿真器
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010 == emain.GetCurChipID())
            {
                // JS32L010 loses verification and barcode download but keeps the rolling-code tab.
                radioButton_ChipVerification.Enabled = false;
                radioButton_BarcodeScanner.Enabled = false;
            }

            //CRC32 + 扫码地址 初始化
            barcode_save_en = 0;
            // These are the defaults when the chip has no row in crc32_barcode_chip: both features
            // off, addresses 0 and empty address boxes. All four boxes stay disabled whatever the
            // lookup finds.
            barcode_save_address = 0;
            crc32_save_en = 0;
            crc32_save_address = 0;
            textBox_crc32_save_address.Text = "";
            textBox_barcode_save_address.Text = "";
            textBox_barcode_save_address.Enabled = false;
            textBox_barcode_bytes_number.Enabled = false;
            textBox_crc32_save_address.Enabled = false;
            textBox_crc32_bytes_number.Enabled = false;
            // Linear search on chip id. The first match turns both features on and shows the
            // addresses as lowercase hex without a prefix; for example, 0x7FFC is shown as "7ffc".
            for (int i = 0; i < crc32_barcode_chip.Length; i++)
            {
                if (emain.GetCurChipID() == (uint)crc32_barcode_chip[i].cur_chip_id)
                {
                    crc32_save_en = 1;
                    barcode_save_en = 1;
                    crc32_save_address = crc32_barcode_chip[i].crc32_save_address;
                    barcode_save_address = crc32_barcode_chip[i].barcode_save_address;
                    textBox_crc32_save_address.Text = Convert.ToString(crc32_save_address, 16);
                    textBox_barcode_save_address.Text = Convert.ToString(barcode_save_address, 16);
                    break;
                }
            }
            #endregion
        }
        #region MD5 Encrypt
        /// <summary>
        /// Hashes the UTF-8 bytes of password with MD5 and appends each byte using format "X",
        /// which drops leading zeros. Byte 0x0A adds "A" and 0xAB adds "AB", so the result is 16 to
        /// 32 uppercase characters long rather than a fixed width.
        /// </summary>
        public static string MD5Encrypt32(string password)
        {
            string cl = password;
            string PwdHex = "";
            MD5 md5 = MD5.Create();
            // ComputeHash always returns 16 bytes for MD5, so the loop below runs 16 times.
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));                       //进行MD5加密
            for (int i = 0; i < s.Length; i++)                                            //将MD5加密后的byte数组转化为字符串保存到PwdHex输出
            {
                PwdHex = PwdHex + s[i].ToString("X");
            }
            return PwdHex;
        }
        #endregion
        #region FileDateEncrypt
        /// <summary>
        /// XORs every byte with the low byte of its index and the low byte of ENCRYPT_KEY. Applying
        /// it twice restores the input, which is how FileRead unmasks and how FileWrite unmasks and
        /// then masks again. For example, index 5 is XORed with 5 and the key byte, and index 261
        /// is also XORed with 5 because the cast to byte keeps only the low 8 bits.
        /// </summary>
        public void FileDateEncrypt(ref byte[] buf)
        {

            uint i =0;
            

            for (i = 0; i < (long)buf.Length; i++)
            {
                buf[i] = (byte )( buf[i] ^ (i + 0) ^(ENCRYPT_KEY & 0xff));
            }
            return;
        }
        #endregion
        #region DateDisposal
        /*在key固定的指针下，加长数据的类型*/
        public void DateDisposal(ref byte[] fd,string str, TYPE_ENCRYPT type)
        {
            // For NUMBER, writes the string's value into fd[0..3] least significant byte first,
            // the same layout SetNumber uses. The CIPHER case leaves fd untouched.
            switch (type)
            {
                case TYPE_ENCRYPT.NUMBER:
                    // Convert.ToUInt32 parses decimal text and accepts at most 4294967295. The
                    // value is re-parsed for each of the four bytes.
                    fd[0] = (byte)(Convert.ToUInt32(str) & 0xff);
                    fd[1] = (byte)((Convert.ToUInt32(str) >> 8) & 0xff);
                    fd[2] = (byte)((Convert.ToUInt32(str) >> 16) & 0xff);
                    fd[3] = (byte)((Convert.ToUInt32(str) >> 24) & 0xff);
                    break;
                case TYPE_ENCRYPT.CIPHER:

                    break;
                default:
                    break;
            }


        }
        #endregion       
        #region GetMac
        /// <summary>
        /// Concatenates the physical addresses of all interfaces in enumeration order, as uppercase
        /// hex without separators. It then formats the first 12 characters as six colon-separated
        /// pairs and returns an empty string when fewer than 12 characters are found.
        /// </summary>
        public static string GetMac()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder s = new StringBuilder();
            NetworkInterface[] NetCardInfo = NetworkInterface.GetAllNetworkInterfaces();  //NetCardInfo是个数组
            foreach (NetworkInterface Item in NetCardInfo)
            {
                // Interfaces without a hardware address contribute an empty string, so the first
                // 12 characters come from the first adapters that have one.
                s.Append(Item.GetPhysicalAddress().ToString());
            }
            if (s.Length >= 12)
            {
                // Each insert shifts the later characters, hence the positions 2, 5, 8, 11 and 14.
                // "AABBCCDDEEFF" becomes "AA:BB:CC:DD:EE:FF", and the 17-character copy drops
                // anything that came from later adapters.
                s.Insert(2, ':');
                s.Insert(5, ':');
                s.Insert(8, ':');
                s.Insert(11, ':');
                s.Insert(14, ':');
                sb.Append(s.ToString(), 0, 17);
            }
           
            return sb.ToString();
        }
        #endregion
        #region 获取数字
        /*从考录出来的缓冲区内获取数据类型*/
        public bool GetNumber(ref string str,byte[] fd)
        {

            // Rebuilds a 32-bit unsigned value from fd[0..3], least significant byte first, and
            // renders it in decimal. For example, the bytes 10 27 00 00 in hex give 0x2710, which
            // becomes the text "10000". fd must hold at least four bytes.
            str= (fd[0] | ((uint)fd[1] << 8) | ((uint)fd[2] << 16) | ((uint)fd[3] << 24)).ToString();                                   //解密为每个字节

            return true;
        }
        #endregion
        #region 写入数字
        /// <summary>
        /// Inverse of GetNumber: "10000" is stored as 0x10, 0x27, 0x00, 0x00 in fd[0..3]. Text that
        /// is not a decimal uint makes Convert.ToUInt32 throw, and the exception passes through
        /// FileWrite to its caller.
        /// </summary>
        public bool SetNumber(string str, ref byte[] fd)
        {
            fd[0] = (byte)(Convert.ToUInt32(str) & 0xff);
            fd[1] = (byte)((Convert.ToUInt32(str) >> 8) & 0xff);
            fd[2] = (byte)((Convert.ToUInt32(str) >> 16) & 0xff);
            fd[3] = (byte)((Convert.ToUInt32(str) >> 24) & 0xff);
            return true;
        }
        #endregion
        #region 获取密钥
        /*从考录出来的缓冲区内获取数据类型*/
        public bool GetCipher(ref string str, byte[] fd)
        {
            // The unlock code starts right after the four count bytes.
            int offset = 4;
            // Appends the decimal text of fd[4] through fd[9] with no separator, so the bytes 12
            // and 7 contribute "127". str is appended to rather than replaced, so callers pass
            // null or empty, and fd must hold at least ten bytes.
            for (int i = 0; i<6; i++ )
            {
                str = str +fd[i+offset].ToString();
            }
            return true;
        }
        #endregion
        #region 写入密钥
        /// <summary>
        /// Fills fd[4..9] from the MAC returned by GetMac and reports whether one was available.
        /// </summary>
        public bool SetCipher(string str, ref byte[] fd)
        {
            int offset = 4;
            byte[][] byte_cipher;
            uint cipher, j;
            string con = GetMac();
            // An empty MAC leaves fd unchanged and returns false; FileWrite still writes the
            // buffer back as it was read.
            if (con.Length == 0)
            {
                return false;
            }
            // Splitting "AA:BB:CC:DD:EE:FF" gives six two-character strings, so j runs from 0 to 5
            // and writes exactly fd[4..9].
            string[] s = con.Split(':'); //以':'分割字符串

            byte_cipher = new byte[s.Length][]; //开辟分割后每个字符串存储

            // Encoding.Default turns each hex pair into the codes of its two characters, which the
            // next loop combines.
            for (cipher = 0; cipher < s.Length; cipher++)
            {
                //对每个字符串进行编码
                byte_cipher[cipher] = Encoding.Default.GetBytes(s[cipher]);
            }

            // Each stored byte is the XOR of the pair's two character codes, its position 4+j and
            // the key's low byte. FileWrite then masks the whole buffer again, and GetCipher later
            // reads back exactly these unmasked values.
            for (j = 0; j < s.Length; j++)
            {
                /*对单个字符进行加密*/
                fd[offset + j] = (byte)(byte_cipher[j][0] ^ byte_cipher[j][1] ^ (offset + j) ^ (ENCRYPT_KEY & 0xff));
            }

            return true;
        }
        #endregion
        #region FileRead
        /*获取cipher.bin文件中的数据*/
        public void FileRead(ref string str, TYPE_ENCRYPT type)
        {
            // A missing file shows an error, masks and disables the count, password and unlock
            // controls, and returns without touching str.
            string path = cipher_path;
            if (!File.Exists(path))
            {
                MessageBox.Show("cipher.bin文件缺失！\r\n请查看安装目录下是否存在当前文件\r\n" + path, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                textBox_programmer_count.Text = "********";
                textBox_cipher.Text = "********";
                textBox_programmer_count.Enabled = false;
                textBox_cipher.Enabled = false;
                button_Unlock.Enabled = false;
                return;
            }
            // The whole file is read and unmasked in memory. GetNumber needs at least 4 bytes and
            // GetCipher at least 10.
            byte[] buf = File.ReadAllBytes(path);
            FileDateEncrypt(ref buf);
            switch (type)
            {
                case TYPE_ENCRYPT.NUMBER:
                    GetNumber(ref str, buf);
                    break;
                case TYPE_ENCRYPT.CIPHER:
                    GetCipher(ref str, buf);
                    break;
                default:
                    return;
            }

        }
        #endregion
        #region FileWrite
        /*将数据刷到cipher.bin文件中*/
        public bool FileWrite(string str, TYPE_ENCRYPT type)
        {
            // Read-modify-write: unmask the whole file, change only the bytes the type selects,
            // mask again and write back the same length. Bytes outside the selected range keep
            // their content.
            string path = cipher_path;
            if (!File.Exists(path))
            {
                MessageBox.Show("cipher.bin文件缺失！\r\n请查看安装目录下是否存在当前文件\r\n" + path, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                textBox_programmer_count.Text = "********";
                textBox_cipher.Text = "********";
                textBox_programmer_count.Enabled = false;
                textBox_cipher.Enabled = false;
                button_Unlock.Enabled = false;
                return false;
            }
            byte[] buf = File.ReadAllBytes(path);
            FileDateEncrypt(ref buf);
            switch (type)
            {
                case TYPE_ENCRYPT.NUMBER:
                    SetNumber(str, ref buf);
                    break;
                case TYPE_ENCRYPT.CIPHER:
                    SetCipher(str, ref buf);
                    break;
                default:
                    break;
            }
            FileDateEncrypt(ref buf);
            // File.OpenWrite does not truncate, but the buffer has the file's own length, so every
            // byte is overwritten.
            FileStream fs = File.OpenWrite(path);
            fs.Write(buf, 0, buf.Length);
            fs.Close();
            return true;
        }
        #endregion
        /// <summary>
        /// Closes without saving anything from the dialog. Entries the constructor repaired or
        /// defaulted, and the refreshed unlock bytes, are already on disk.
        /// </summary>
        private void button_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Selects which region of cipher.bin FileRead, FileWrite and DateDisposal work on: NUMBER
        /// covers bytes 0..3 and CIPHER covers bytes 4..9.
        /// </summary>
        public enum TYPE_ENCRYPT
        {
             NUMBER = 0,
             CIPHER = 1,
        };

        /// <summary>
        /// Signature of UILabelText, which receives the count text after Save.
        /// </summary>
        public delegate void ContPrint(string str);//声明委托类型
        #region Button_Save 点击保存初始化
        /// <summary>
        /// Validates the rolling-code fields only when rolling code is enabled, then writes
        /// cipher.bin and config.cfg and closes. Each failed check shows a message and closes the
        /// form with nothing saved, so the user must reopen the dialog and enter the values again.
        /// </summary>
        public void button_save_Click(object sender, EventArgs e)
        {
            
            ushort number_temp = 0;
            int start_value_len = 0;
            int end_value_len = 0;
            //检查数据正确性
            if (!checkBox_forbid_rolling_code.Checked)
            {
                // An empty byte-count box yields 0, which fails the 1..8 range check below.
                if (textBox_byte_number.Text.Length == 0)
                {
                    number_temp = 0;
                }
                else
                {
                    // Parsed as hex, but MaxLength 1 and the key filter admit only the digits
                    // 1..8, so the hex and decimal readings agree.
                    number_temp = Convert.ToUInt16(textBox_byte_number.Text, 16);
                }
                // Lengths are counted in hex digits: a count of n bytes allows up to 2n digits.
                // For example, 3 bytes allow "FFFFFF" but not "1000000".
                start_value_len = textBox_start_value.Text.Length;
                end_value_len = textBox_end_value.Text.Length;

                if (number_temp <= 0 || number_temp > 8)
                {
                    if (Langue_English_temp==false)
                    {
                        MessageBox.Show("请输入一个1到8之间的整数", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Warning warning = new Warning("Input integer from 1 to 8");
                        warning.StartPosition = FormStartPosition.CenterScreen;
                        warning.ShowDialog();
                    }
                    this.Close();
                    return;
                }
                else if ((textBox_end_value.Text.Length == 0) || (end_value_len > (number_temp * 2))
                     || (textBox_start_value.Text.Length == 0) || (start_value_len > (number_temp * 2))
                     || (textBox_start_address.Text.Length == 0) || (textBox_sum_value.Text.Length == 0)
                     || ((textBox_end_value.Text.Length == 0) && (checkBox_forbid_end_value.Checked == false)))
                {
                    // Reached when the end, start, address or sum box is empty, or when the start
                    // or end value is too long. Because the first test covers an empty end value
                    // on its own, an empty end is refused even while the end value is forbidden.
                    if (Langue_English_temp == false)
                    {
                        MessageBox.Show("内容错误", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Warning warning = new Warning("Content Error!");
                        warning.StartPosition = FormStartPosition.CenterScreen;
                        warning.ShowDialog();
                    }
                    this.Close();
                    return;
                }
                else if ((checkBox_forbid_end_value.Checked == false) && (System.Convert.ToUInt64(textBox_start_value.Text, 16) + Convert.ToUInt16(textBox_sum_value.Text, 16) > System.Convert.ToUInt64(textBox_end_value.Text, 16)))
                {
                    // Applies only when the end value is in use. Start plus sum, both read as hex,
                    // must not exceed end: start 0x10, sum 0x05 and end 0x14 give 0x15 > 0x14 and
                    // are refused, while end 0x15 passes.
                    if (Langue_English_temp == false)
                    {
                        MessageBox.Show("结束值太小", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Warning warning = new Warning("End value too little!");
                        warning.StartPosition = FormStartPosition.CenterScreen;
                        warning.ShowDialog();
                    }
                    this.Close();
                    return;
                }
                // Looks up the current chip's row and range-checks the hex start address against
                // the MAIN or NVR bounds chosen by the position buttons. Chips with no row are not
                // checked.
                for (int i = 0; i < rolling_code_save_address_check.Length; i++)
                {
                    if (emain.GetCurChipID() == (uint)rolling_code_save_address_check[i].cur_chip_id)
                    {
                        // Parsed as hex from at most 8 digits, so any uint can be entered.
                        uint temp = Convert.ToUInt32(textBox_start_address.Text, 16);
                        // MAIN is tested first; every other case, including neither button
                        // checked, uses the NVR bounds.
                        if (radioButton_MAIN.Checked)
                        {
                            // The bounds apply only when the row's MAIN limit is 1. The break ends
                            // the search after a passing check.
                            if (1 == rolling_code_save_address_check[i].rolling_main_limit)
                            {
                                if ((temp < rolling_code_save_address_check[i].rolling_main_first_address) ||
                                  (temp > rolling_code_save_address_check[i].rolling_main_end_address))
                                {
                                    if (Langue_English_temp == false)
                                    {
                                        string temp_string = null;
                                        // The message shows the allowed range as lowercase hex
                                        // without "0x"; for the JS8L810 row it reads from 3fc0 to
                                        // 3ff8.
                                        temp_string = "首地址" + Convert.ToString(rolling_code_save_address_check[i].rolling_main_first_address, 16) + "到" + Convert.ToString(rolling_code_save_address_check[i].rolling_main_end_address, 16);
                                        MessageBox.Show(temp_string, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        string temp_string = null;
                                        temp_string = "ADR " + Convert.ToString(rolling_code_save_address_check[i].rolling_main_first_address, 16) + "to" + Convert.ToString(rolling_code_save_address_check[i].rolling_main_end_address, 16);
                                        Warning warning = new Warning(temp_string);
                                        warning.StartPosition = FormStartPosition.CenterScreen;
                                        warning.ShowDialog();
                                    }
                                    this.Close();
                                    return;
                                }
                                break;
                            }
                        }
                        else
                        {
                            // The NVR path mirrors the MAIN one using the nvr fields, and rows
                            // with an NVR limit of 0 let any address through.
                            if (1 == rolling_code_save_address_check[i].rolling_nvr_limit)
                            {
                                if ((temp < rolling_code_save_address_check[i].rolling_nvr_first_address) ||
                                  (temp > rolling_code_save_address_check[i].rolling_nvr_end_address))
                                {
                                    if (Langue_English_temp == false)
                                    {
                                        string temp_string = null;
                                        temp_string = "首地址" + Convert.ToString(rolling_code_save_address_check[i].rolling_nvr_first_address, 16) + "到" + Convert.ToString(rolling_code_save_address_check[i].rolling_nvr_end_address, 16);
                                        MessageBox.Show(temp_string, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        string temp_string = null;
                                        temp_string = "ADR " + Convert.ToString(rolling_code_save_address_check[i].rolling_nvr_first_address, 16) + "to" + Convert.ToString(rolling_code_save_address_check[i].rolling_nvr_end_address, 16);
                                        Warning warning = new Warning(temp_string);
                                        warning.StartPosition = FormStartPosition.CenterScreen;
                                        warning.ShowDialog();
                                    }
                                    this.Close();
                                    return;
                                }
                                break;
                            }
                        }                        
                    }
                }                
            }
            //将配置刷到ini 文件
            //先将烧写次数刷到cipher.bin文件
            if (textBox_programmer_count.Enabled)
            {
                // The count is written only after button_Unlock_Click has enabled its box. num
                // changes only if cipher.bin exists, and text that is not a decimal uint throws
                // from SetNumber before any config.cfg key is written.
                if (FileWrite(textBox_programmer_count.Text, TYPE_ENCRYPT.NUMBER))
                {
                    num = Convert.ToUInt32(textBox_programmer_count.Text);
                }
            }
            // Reports the box text whether or not it was saved, so a locked box passes on the
            // value loaded from cipher.bin.
            UILabelText(textBox_programmer_count.Text);
            // The download-type flags and the combo index go to config_node[7] keys 0..4, and the
            // timing texts to keys 5..10; these are the keys the constructor reads.
            update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[0], Convert.ToUInt32(radioButton_ManuallyDownload.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[1], Convert.ToUInt32(radioButton_AutoDownload.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[2], Convert.ToUInt32(radioButton_AutomatedDownload.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[3], Convert.ToUInt32(radioButton_BarcodeScanner.Checked), config_path);
            // The selected index is stored as the super-mode flag: 0 for normal and 1 for super.
            update_cfg.File_WriteInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[4], (ulong)comboBox_SuperDownload.SelectedIndex, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[5], textBox_StableTime.Text, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[6], textBox_start_time.Text, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[7], textBox_busy_time.Text, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[8], textBox_OK_time.Text, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[9], textBox_NG_time.Text, config_path);
            update_cfg.File_WriteString(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[10], textBox_PowerOffTime.Text, config_path);

            // Each work-mode flag is stored as 0 or 1, in the key order the constructor's switch
            // expects.
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[0],  Convert.ToUInt32(radioButton_ChipDownload.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[1],  Convert.ToUInt32(radioButton_UpgradeDownload.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[2],  Convert.ToUInt32(radioButton_SingleUpgrade.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[3], Convert.ToUInt32(radioButton_ChipCheck.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[4], Convert.ToUInt32(radioButton_ChipErase.Checked), config_path);
            update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[5], Convert.ToUInt32(radioButton_ChipVerification.Checked), config_path);

            // Reads the flags back and stores the index of the first set flag under key 6 of the
            // same table; for example, 3 when chip check is selected. If no flag is set, key 6
            // keeps its old value.
            for (ulong i = 0; i < 6; i++)
            {
                // Reading back from the file rather than from the buttons stores exactly what was
                // just persisted.
                if (Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[i], config_path)))
                {
                    //存入烧录模式
                    update_cfg.File_WriteInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[6], i, config_path);
                    break;
                }
            }

            //喷号参数
            if (!checkBox_forbid_rolling_code.Checked)
            {
                // Rolling-code texts are saved only when rolling code is enabled; otherwise the
                // previous values stay in the file while the forbid flag below is set.
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[4], textBox_byte_number.Text, config_path);
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], textBox_start_address.Text, config_path);
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], textBox_start_value.Text, config_path);
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], textBox_sum_value.Text, config_path);
                update_cfg.File_WriteString(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], textBox_end_value.Text, config_path);

                // Endianness and position use the encoding the constructor reads: 1 means big
                // endian for key 5 and MAIN for key 6.
                if (radioButton_little_endian.Checked)
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[5], 0, config_path);
                }
                else
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[5], 1, config_path);
                }
                // When neither position button is checked, this stores 1, MAIN, because only NVR
                // is tested.
                if (radioButton_NVR.Checked)
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[6], 0, config_path);
                }
                else
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[6], 1, config_path);
                }
                // Key 7 mirrors the forbid-end-value box. It is written only on the enabled path,
                // and the constructor resets it to 1 on the next opening.
                if (checkBox_forbid_end_value.Checked)
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[7], 1, config_path);
                }
                else
                {
                    update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[7], 0, config_path);
                }
            }
            // Key 8 is written on both paths, so the stored forbid state always matches the box.
            if (checkBox_forbid_rolling_code.Checked)
            {
                update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[8], 1, config_path);
            }
            else
            {
                update_cfg.File_WriteInteger(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[8], 0, config_path);
            }
            
            // Shows the success message in the selected language, after which the form closes.
            if (Langue_English_temp==false)
            {
                MessageBox.Show("保存成功", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
            else
            {
                Succeed successful = new Succeed();
                successful.StartPosition = FormStartPosition.CenterScreen;
                successful.ShowDialog();
            }
            
            this.Close();
        }
        #endregion
        #region Button_Unlock 点击获取权限
        /// <summary>
        /// Compares the password box with the code rebuilt from bytes 4..9 of cipher.bin. On a
        /// match, the count box is unlocked and the password controls are disabled, so unlocking
        /// happens once per opening.
        /// </summary>
        private void button_Unlock_Click(object sender, EventArgs e)
        {
            string Num1 = null;
            // Num1 stays null when cipher.bin is missing; TextBox.Text is never null, so no entry
            // can match.
            FileRead(ref Num1, TYPE_ENCRYPT.CIPHER);
            if (Num1 == textBox_cipher.Text)
            {
                textBox_programmer_count.Enabled = true;
                button_Unlock.Enabled = false;
                textBox_cipher.Enabled = false;

            }
            else
            {
                if (Langue_English_temp == true)
                {
                    Error err = new Error();
                    err.StartPosition = FormStartPosition.CenterScreen;
                    err.ShowDialog();
                }

                else
                {
                    MessageBox.Show("输入密码错误","提示");
                }
                    
            }
        }
        #endregion
        #region TextBox_KeyPress
        /// <summary>
        /// Leaves every key unhandled, so the timing, password and count boxes it is attached to
        /// accept any character; only MaxLength limits them.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
        #region 单选框状态
        /// <summary>
        /// Shared by all four download-type buttons and raised for the button being cleared as well
        /// as the one being checked. It therefore recomputes the work-mode enables from scratch
        /// each time instead of relying on the previous state.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Baseline: every work mode is enabled except single upgrade, which is re-enabled
            // below only for TS32FX and JS32L010.
            radioButton_ChipDownload.Enabled = true;
            radioButton_UpgradeDownload.Enabled = true;
            radioButton_SingleUpgrade.Enabled = false;
            radioButton_ChipCheck.Enabled = true;
            radioButton_ChipErase.Enabled = true;
            radioButton_ChipVerification.Enabled = true;

            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == emain.GetCurChipID() || (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010 == emain.GetCurChipID())
            {

                radioButton_SingleUpgrade.Enabled = true;
            }

            // Keeps JS32L011's load-time restrictions in place whenever the download type changes.
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == emain.GetCurChipID())
            {
                radioButton_ChipVerification.Enabled = false;
                radioButton_BarcodeScanner.Enabled = false;
            }

            // In machine download, single upgrade is disabled, and a checked PCBA or
            // single-upgrade mode is replaced by chip download, although the PCBA button itself
            // stays enabled. Only this mode enables the four delay boxes.
            if (radioButton_AutomatedDownload.Checked)
            {
                radioButton_SingleUpgrade.Enabled = false;
                radioButton_UpgradeDownload.Enabled = true;
                if (radioButton_UpgradeDownload.Checked || radioButton_SingleUpgrade.Checked)
                {
                    radioButton_ChipDownload.Checked = true;
                }
                textBox_start_time.Enabled = true;
                textBox_busy_time.Enabled = true;
                textBox_OK_time.Enabled = true;
                textBox_NG_time.Enabled = true;              
            }
            else
            {
                // Every other download type greys out the delay boxes but keeps their text, and
                // Save still writes that text.
                textBox_start_time.Enabled = false;
                textBox_busy_time.Enabled = false;
                textBox_OK_time.Enabled = false;
                textBox_NG_time.Enabled = false;
            }
            // Barcode download forces PCBA and disables the other five work modes, so PCBA is the
            // only work mode that can be saved together with barcode download.
            if (radioButton_BarcodeScanner.Checked)
            {
                if (!radioButton_UpgradeDownload.Checked)
                {
                    radioButton_UpgradeDownload.Checked = true;
                }
                radioButton_ChipDownload.Enabled = false;
                radioButton_SingleUpgrade.Enabled = false;
                radioButton_ChipCheck.Enabled = false;
                radioButton_ChipErase.Enabled = false;
                radioButton_ChipVerification.Enabled = false;
            }
        }
        #endregion
        #region 工作模式状态
        /*superGroupbox*/
        private void comboBox_SuperDownload_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Super mode moves a checked verification mode to chip download; both branches leave
            // verification enabled.
            if (comboBox_SuperDownload.SelectedIndex == 1)
            {
                if (radioButton_ChipVerification.Checked)
                {
                    radioButton_ChipDownload.Checked = true;
                }
                radioButton_ChipVerification.Enabled = true;
            }
            else
            {
                radioButton_ChipVerification.Enabled = true;
            }
        }
        #endregion
        #region 选项栏处置
        /// <summary>
        /// Marks every key as handled so the keyboard cannot change the combo's text.
        /// </summary>
        private void comboBox_SuperDownload_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Opens the drop-down list on any mouse press on the combo.
        /// </summary>
        private void comboBox_SuperDownload_MouseDown(object sender, MouseEventArgs e)
        {
            this.comboBox_SuperDownload.DroppedDown = true;
        }

        private void comboBox_SuperDownload_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        #endregion

        #region  页面2
        private void RadioButton_ChipDownload_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void TextBox_StableTime_TextChanged(object sender, EventArgs e)
        {

        }

        private void TextBox_start_time_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the forbid-rolling-code box editable again when PCBA is checked. Erase, check,
        /// verification and single upgrade disable it, chip download enables it, and no handler
        /// re-enables it when a mode is merely unchecked.
        /// </summary>
        private void RadioButton_UpgradeDownload_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_UpgradeDownload.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Only sets the background colour; all loading has already happened in the constructor,
        /// before Load.
        /// </summary>
        private void SettingFrom_Load(object sender, EventArgs e)
        {           
            this.BackColor = Color.White;
        }

        private void label_StableTime_Click(object sender, EventArgs e)
        {

        }

        private void label_PowerOffTime_Click(object sender, EventArgs e)
        {

        }

        private void radioButton_ChipVerification_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void textBox_start_address_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised on every edit and also when the constructor loads the value. Clearing the box
        /// gives 0 and shows the 1..8 warning, for example while the user replaces one digit with
        /// another.
        /// </summary>
        private void textBox_byte_number_TextChanged(object sender, EventArgs e)
        {
            ushort number_temp = 0;
            if (textBox_byte_number.Text.Length == 0)
            {
                number_temp = 0;
            }
            else
            {
                number_temp = Convert.ToUInt16(textBox_byte_number.Text, 16);
            }
            // Only warns: the text stays as typed, and button_save_Click repeats the check.
            if (number_temp <= 0 || number_temp > 8)
            {
                if (Langue_English_temp==false)
                {
                    MessageBox.Show("请输入一个1到8之间的整数", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
                else
                {
                    Warning warning = new Warning("Input integer from 1 to 8");
                    warning.StartPosition = FormStartPosition.CenterScreen;
                    warning.ShowDialog();
                }
                return;
            }

        }

        private void label_byte_number_Click(object sender, EventArgs e)
        {
            
        }

        private void label5_Click(object sender, EventArgs e)
        {
           
        }

        private void groupBox_write_message_Enter(object sender, EventArgs e)
        {
           
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// Greys out the end-value box while the end value is forbidden; button_save_Click then
        /// skips the start-plus-sum versus end check.
        /// </summary>
        private void checkBox_forbid_end_value_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_forbid_end_value.Checked)
            {
                textBox_end_value.Enabled = false;
            }
            else
            {
                textBox_end_value.Enabled = true;
            }
        }

        private void groupBox_position_Enter(object sender, EventArgs e)
        {

        }

        private void radioButton_NVR_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disables the forbid-rolling-code box without changing whether it is checked, so the
        /// rolling-code setting cannot be toggled while erase is selected.
        /// </summary>
        private void radioButton_ChipErase_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_ChipErase.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = false;
            }
        }

        private void label_start_time_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the rolling-code inputs in step with the box. Checked disables every input and
        /// locks forbid-end-value on. Unchecked enables them, re-checks forbid-end-value and makes
        /// it editable, so the end value always starts out forbidden.
        /// </summary>
        private void checkBox_forbid_rolling_code_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_forbid_rolling_code.Checked)
            {
                textBox_byte_number.Enabled = false;
                textBox_start_address.Enabled = false;
                textBox_start_value.Enabled = false;
                textBox_sum_value.Enabled = false;
                textBox_end_value.Enabled = false;
                radioButton_little_endian.Enabled = false;
                radioButton_big_endian.Enabled = false;
                radioButton_NVR.Enabled = false;
                radioButton_MAIN.Enabled = false;
                // Setting Checked also raises checkBox_forbid_end_value_CheckedChanged, which
                // disables the end-value box a second time.
                checkBox_forbid_end_value.Checked = true;
                checkBox_forbid_end_value.Enabled = false;
            }
            else
            {
                textBox_byte_number.Enabled = true;
                textBox_start_address.Enabled = true;
                textBox_start_value.Enabled = true;
                textBox_sum_value.Enabled = true;
                radioButton_little_endian.Enabled = true;
                radioButton_big_endian.Enabled = true;
                // TS32FX, JS32L010 and JS8L810 have NVR cleared and disabled. Clearing NVR does
                // not check MAIN; if neither ends up checked, Save still stores MAIN because it
                // only tests NVR.
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == emain.GetCurChipID() || (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010 == emain.GetCurChipID() || (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS8L810 == emain.GetCurChipID())
                {
                    radioButton_NVR.Checked = false;
                    radioButton_NVR.Enabled = false;
                }
                else
                {
                    radioButton_NVR.Enabled = true;
                }
                radioButton_MAIN.Enabled = true;
                checkBox_forbid_end_value.Checked = true;
                checkBox_forbid_end_value.Enabled = true;

                // Matches the forced forbid-end-value tick above; unticking that box is what makes
                // the end value editable.
                textBox_end_value.Enabled = false;
                
            }
        }

        /// <summary>
        /// Warns when the start value has more hex digits than twice the byte count, for example
        /// five digits with a count of 2. The check is skipped while rolling code is forbidden, and
        /// the text is left as typed.
        /// </summary>
        private void textBox_start_value_TextChanged(object sender, EventArgs e)
        {
            ushort number_temp = 0;
            int start_value_len = 0;
            if (textBox_byte_number.Text.Length == 0)
            {
                number_temp = 0;
            }
            else
            {
                // The count is read fresh on every change, so lowering the byte count does not
                // re-check a value already entered; button_save_Click performs that check on save.
                number_temp = Convert.ToUInt16(textBox_byte_number.Text, 16);
            }
            start_value_len = textBox_start_value.Text.Length;
            if (!checkBox_forbid_rolling_code.Checked)
            {
                if (start_value_len > (number_temp * 2))
                {
                    if (Langue_English_temp == false)
                    {
                        MessageBox.Show("起始值长度错误", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Warning warning = new Warning("Start value length error");
                        warning.StartPosition = FormStartPosition.CenterScreen;
                        warning.ShowDialog();
                    }
                    return;
                }
            }
                  
        }

        /// <summary>
        /// Lets through only the digits 1 to 8 and backspace (character 8). Together with MaxLength
        /// 1, the box holds a single digit.
        /// </summary>
        private void textBox_byte_number_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((int)e.KeyChar >= '1' && e.KeyChar <= '8') ||
               (e.KeyChar == 8)
               )
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBox_start_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts hex digits in either case plus backspace; every other typed character is
            // swallowed, matching the hex parse in button_save_Click.
            if (((int)e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
               ((int)e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
               ((int)e.KeyChar >= '0' && e.KeyChar <= '9') ||
               (e.KeyChar == 8)
               )
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void label_start_address_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same hex filter as the start value, so the up to 8 typed digits always parse with
        /// Convert.ToUInt32(text, 16).
        /// </summary>
        private void textBox_start_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((int)e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
               ((int)e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
               ((int)e.KeyChar >= '0' && e.KeyChar <= '9') ||
               (e.KeyChar == 8)
               )
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBox_sum_value_TextChanged(object sender, EventArgs e)
        {

        }
     
        /// <summary>
        /// Same hex filter. With MaxLength 2, the sum stays within 0x00..0xFF, the range shown
        /// beside the box.
        /// </summary>
        private void textBox_sum_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((int)e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
               ((int)e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
               ((int)e.KeyChar >= '0' && e.KeyChar <= '9') ||
               (e.KeyChar == 8)
               )
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// End-value counterpart of the start-value length check: with a count of 1, "FF" passes
        /// and "100" warns.
        /// </summary>
        private void textBox_end_value_TextChanged(object sender, EventArgs e)
        {
            ushort number_temp = 0;
            int end_value_len = 0;
            if (textBox_byte_number.Text.Length == 0)
            {
                number_temp = 0;
            }
            else
            {
                number_temp = Convert.ToUInt16(textBox_byte_number.Text, 16);
            }
            end_value_len = textBox_end_value.Text.Length;
            if (!checkBox_forbid_rolling_code.Checked)
            {
                if (end_value_len > (number_temp * 2))
                {
                    if (Langue_English_temp==false)
                    {
                        MessageBox.Show("结束值长度错误", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Warning warning = new Warning("End value length error");
                        warning.StartPosition = FormStartPosition.CenterScreen;
                        warning.ShowDialog();
                    }

                    return;
                }
            }      

        }

        /// <summary>
        /// Same hex filter as the other rolling-code value boxes.
        /// </summary>
        private void textBox_end_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((int)e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
               ((int)e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
               ((int)e.KeyChar >= '0' && e.KeyChar <= '9') ||
               (e.KeyChar == 8)
               )
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void tabPage_rolling_code_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chip download makes the forbid-rolling-code box editable again, like PCBA does.
        /// </summary>
        private void radioButton_ChipDownload_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton_ChipDownload.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = true;
            }
        }

        /// <summary>
        /// Single upgrade locks the forbid-rolling-code box in its current state.
        /// </summary>
        private void radioButton_SingleUpgrade_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SingleUpgrade.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = false;
            }
        }

        /// <summary>
        /// Blank check locks the forbid-rolling-code box in its current state.
        /// </summary>
        private void radioButton_ChipCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_ChipCheck.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = false;
            }
        }

        /// <summary>
        /// Verification locks the forbid-rolling-code box in its current state.
        /// </summary>
        private void radioButton_ChipVerification_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton_ChipVerification.Checked)
            {
                checkBox_forbid_rolling_code.Enabled = false;
            }
        }

        private void label7_Click(object sender, EventArgs e)
        {

        }


    }
}
