/*
 * Runs the main window of a chip programming tool. The user picks a core, a series, a chip and an
 * image file; the form checks the image and packs a command block, NVR data, driver, short loader,
 * code and an offset table. Each packed file goes to a BurnInterface object through GetFile, and
 * BurnInterface.Download is then started on a new thread. Settings are kept in config.cfg in the
 * dll folder beside the executable, while chip lists and chip flags come from a per-core config
 * file whose path the core selection sets. BinFileCheck must run on the chosen file before
 * packing, because it sets the header length, NVR length, download limit and chip checks that
 * GetNvr, GetCode and GetCmd read. The worker reports back through four delegates that queue onto
 * the UI thread, and WndProc rescans and reconnects the HID programmer whenever Windows reports a
 * device change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using JS_Visual_Programmer.Common;

namespace JS_Visual_Programmer
{
	/// <summary>
	/// Keeps one live instance in emain and spreads its state over fields that the selection
	/// handlers, BinFileCheck and the packers all read and write, so the order in which those run
	/// decides what a download contains. Selection, checking and packing all run on the UI thread;
	/// only ProcessDownload.Download runs on a thread of its own.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each step value is cast to a single byte and written after offset 256 of the command
        /// block in GetCmd, so values must stay below 256, and renumbering a step changes the
        /// command block of every sequence that uses it.
        /// </summary>
        public enum TYPE_ENUM_PROGRAMMER_WORK_STATUS
        {
            WORK_STATUS_IDLE = 0,
            WORK_STATUS_WAIT_FOR_START = 1,
            WORK_STATUS_CHECK_CHIP_ONLINE = 2,
            WORK_STATUS_CHIP_RESET = 3,
            WORK_STATUS_DOWNLOAD_SHORT = 4,
            WORK_STATUS_DOWNLOAD_DRIVER = 5,
            WORK_STATUS_CHIP_EMPTY_CHECK = 6,
            WORK_STATUS_CHIP_SEASE = 7,
            WORK_STATUS_PROGRAM = 8,
            WORK_STATUS_VERIFY = 9,
            WORK_STATUS_NVR_CHIP_EMPTY_CHECK = 10,
            WORK_STATUS_NVR_CHIP_SEASE = 11,
            WORK_STATUS_NVR_PROGRAM = 12,
            WORK_STATUS_NVR_VERIFY = 13,
            WORK_STATUS_SUCCESS = 14,
            WORK_STATUS_SINGLE_LINE_UPGRADE = 15,
            WORK_STATUS_SINGLE_LINE_SUCCESS = 16,
            WORK_STATUS_CMD_NVR_CHIP_SEASE = 17,
            WORK_STATUS_EXIT = 18,
            WORK_STATUS_CHECK_CHIP_ID = 19,
            WORK_STATUS_READ_CHIP_CRC16 = 20,
            WORK_STATUS_WAIT_FOR_FREE = 21,
            WORK_STATUS_CHECK_PROGRAM_CNT_FULL = 22,
            WORK_STATUS_NVR_DOWNLOAD_DRIVER = 23,
            WORK_STATUS_ROLLING_CODE_SAVE  = 24,
            /// <summary>
            /// Takes the implicit value 25, one past WORK_STATUS_ROLLING_CODE_SAVE.
            /// </summary>
            TYPE_ENUM_WORK_STATUS_END,
        }

        /// <summary>
        /// Several names share a value (0x1001 and 0x0007 appear twice), so a value cannot be
        /// mapped back to one name. CHIP_ID_TYPE_MAX follows the last value and is 0x0009.
        /// </summary>
        public enum TYPE_ENUM_CHIP_ID
        {
            /// <summary>
            /// Since this name and CHIP_ID_JSH300X share 0x1001, every test against CHIP_ID_TS32FX
            /// in this class also holds for a series whose config flag is that value: such an image
            /// skips the header chip-ID check, leaves its last 32 bytes out of the checksum and
            /// takes the first branch of SetWorkModeTable.
            /// </summary>
            CHIP_ID_TS32FX = 0x1001,
            CHIP_ID_JSH300X = 0x1001,
            /// <summary>
            /// Images for this ID also skip the header chip-ID comparison in BinFileCheck and keep
            /// their checksum label when compatible mode is toggled, because both places exempt it
            /// together with CHIP_ID_TS32FX.
            /// </summary>
            CHIP_ID_JS32L010 = 0x2000,
            CHIP_ID_JS32L011 = 0xC0C0,
            CHIP_ID_JS32T030 = 0x0004,
            CHIP_ID_JS32T030_1 = 0x0005,
            CHIP_ID_JS8L810 = 0x0006,
            /// <summary>
            /// CHIP_ID_JS32T031 and CHIP_ID_JS32T0C0 both equal 0x0007, so in the third Cortex-M0
            /// test of SetWorkModeTable either name matches the same chip flag.
            /// </summary>
            CHIP_ID_JS32T031 = 0x0007,
            CHIP_ID_JS32T0C0 = 0x0007,
            CHIP_ID_JS32M04X = 0x0008,
            CHIP_ID_TYPE_MAX,
        }

        /// <summary>
        /// The values follow the order of chip_core_tab: the core handler casts a core string's
        /// index in that array to this type, so the two lists must keep the same order. A string
        /// that is not in the array gives -1, a value with no name here.
        /// </summary>
        public enum TYPE_ENUM_CHIP_CORE
        {
            CHIP_CORE_CORTEX_M0 = 0,
            CHIP_CORE_C51 = 1,
            CHIP_CORE_RISC_V = 2,
            CHIP_CORE_TYPE_MAX,
        }

        /// <summary>
        /// These five delegate types match the helpers that re-invoke themselves: when a caller is
        /// off the UI thread, ButtonDownload, ContPrint, CoursePrint, TextPrint and VersionPrint
        /// wrap themselves in one of these and queue it onto the UI thread with BeginInvoke.
        /// </summary>
        public delegate void CallButtonText(bool IsDownload);
        public delegate void CallContPrint(string str);
        public delegate void CallCoursePrint(int value);
        public delegate void CallTextPrint(string str);
        public delegate void CallVersionPrint(string str);

    /// <summary>
    /// Application.StartupPath is read once when the class is initialised; config.cfg, the Driver
    /// folder tree and the Help folder are all resolved relative to it, so those folders are looked
    /// for beside the executable and not in the working directory.
    /// </summary>
    private static readonly string dir = Application.StartupPath;
    /// <summary>
    /// The UI settings in this class are read and written through this path, with section and key
    /// names from the IniCommon tables: the last core, series, chip, image path and mode index, and
    /// the programmer settings that GetCmd copies into the command block.
    /// </summary>
    public static readonly string config_path = dir + "\\dll\\config.cfg";
    /// <summary>
    /// Null until init_combobox_chip_core or the core handler sets it to
    /// Driver\&lt;core&gt;\&lt;core&gt;_config.cfg under the startup folder; for a core named C51
    /// that is ...\Driver\C51\C51_config.cfg. Series names, chip lists, chip flags and the
    /// OTP-related values in GetCmd are all read from this file, so they change with the core.
    /// </summary>
    public static string chip_core_config_path = null;
    /// <summary>
    /// The position of each name defines its TYPE_ENUM_CHIP_CORE value: CORTEX-M0 is 0, C51 is 1
    /// and RISC-V is 2, matching the enum.
    /// </summary>
    public static readonly string[] chip_core_tab = { "CORTEX-M0", "C51", "RISC-V" };
    /// <summary>
    /// Set once in the constructor; code without a form reference reaches the window through it, as
    /// ToolStripMenuItem_parameter_Click does for the chip ID. A second MainForm would overwrite
    /// it.
    /// </summary>
    public static MainForm emain = null;

    /// <summary>
    /// The Windows WM_DEVICECHANGE message number, which WndProc watches to rescan for programmers
    /// after a plug or unplug.
    /// </summary>
    public const int WM_DEVICE_CHANGE = 0x0219;
    /// <summary>
    /// Replaced by the list ProcessDownload.Scan returns each time the constructor or WndProc
    /// scans; UpdateDeviceCombox shows it and copies its first element into selectBurn.burnInfo.
    /// </summary>
    public List<HIDDevice.interfaceDetails> gDeviceList = new List<HIDDevice.interfaceDetails>();
    /// <summary>
    /// Four little-endian 32-bit slots that StructureTable fills and GetTable sends. A slot holding
    /// 0xFF in all four bytes reads back through BitConverter as -1, which both methods treat as
    /// not yet placed; only the first slot starts with a placed value.
    /// </summary>
    private byte[] table = new byte[16] { 0, 0x30, 0, 0, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Button buttonSend;
    public System.Windows.Forms.ComboBox comboBox_chip_series_sel;
    private System.Windows.Forms.ComboBox comboBox_chip_sel;
    private System.Windows.Forms.Label label_chip_sel;
    /// <summary>
    /// Shows the image checksum once a file passes BinFileCheck or GetCode, as eight hex digits, or
    /// four in compatible mode; the chip-ID and model-name rejections put back the placeholder text
    /// in light grey.
    /// </summary>
    private System.Windows.Forms.Label label_check_sel;
    private System.Windows.Forms.Label label_ch;
    private System.Windows.Forms.Label label_chip_series_sel;
    /// <summary>
    /// Its Text is the image path that BinFileCheck, GetNvr and GetCode open, so all three read the
    /// same file; comboBox_KeyPress blocks typing, leaving the browse dialog and the saved path as
    /// the only sources.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBox_load_bin_file;
    
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_file;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DownloadSet;
    private System.Windows.Forms.Button button_load_file;
    
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_parameter;
    private System.Windows.Forms.TextBox textBox_InputMessage;
    private System.Windows.Forms.ProgressBar skinProgressBar_course;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboBox_BootBin;
    private System.Windows.Forms.Button button_BootFileSet;
    private System.Windows.Forms.Label label_FileVersions;
    private System.Windows.Forms.Button button_Update;
    private System.Windows.Forms.GroupBox groupBox_Message;
    private System.Windows.Forms.Button button_ClearText;
    private System.Windows.Forms.Button button_SaveText;
    /// <summary>
    /// With Versions true the four items are online, offline, parameters and code; start_download
    /// takes index 0 as a DAP run, and GetDownloadFile skips the command block at index 3 and skips
    /// NVR, driver, short, code and table at index 2. With Versions false the only item is index 0,
    /// which takes the custom path.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBox_OfflineModeSelect;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage_Download;
    private System.Windows.Forms.TabPage tabPage_Update;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label_FirmwareVersions;
    private System.Windows.Forms.Button button_GetVersions;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Help;
    private System.Windows.Forms.Label label2;
    /// <summary>
    /// Displays ProduceCount, or the unlimited text when the count is 0; BinFileCheck,
    /// ProduceCount_Init and ContPrint all write it.
    /// </summary>
    private System.Windows.Forms.Label label_DownloadCnt;
    /// <summary>
    /// Disabled in the constructor, so it only shows what was found; the device used is the first
    /// one in gDeviceList.
    /// </summary>
    private System.Windows.Forms.ComboBox cmbDeviceList;
    /// <summary>
    /// Color1 shows the link state: red from the start and whenever the selected device is lost or
    /// a reconnect fails, green after a successful Connect.
    /// </summary>
    public LED led1;
    private System.Windows.Forms.Label label_chip_core;
    public System.Windows.Forms.ComboBox comboBox_chip_core_sel;
    private System.Windows.Forms.ComboBox comboBox_load_nvr_file;
    private System.Windows.Forms.Button button_load_nvr_file;
    /// <summary>
    /// Checked means the image has no header and its NVR data comes from a separate file:
    /// BinFileCheck then sets bin_header_len to 0 and computes a CRC16, and GetNvr and GetCode take
    /// their compatible branches.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBox_compatible_mode;

    /// <summary>
    /// Created in the constructor and kept for the form's lifetime; it holds the connection and
    /// every file handed over through GetFile, and its Download method is what DownloadThread runs.
    /// </summary>
    private BurnInterface ProcessDownload = null;
    /// <summary>
    /// Each start creates a new thread and overwrites this reference without waiting on the
    /// previous one; button_GetVersions_Click starts one the same way.
    /// </summary>
    private Thread DownloadThread = null;

    /// <summary>
    /// Tracks the chosen programmer: burnInfo is the device entry, selectItemIndex is -1 when none
    /// is chosen, and IsOpen becomes true only after Connect succeeds. selectBurn is a struct
    /// field, so the member assignments elsewhere change the field itself and not a copy.
    /// </summary>
    public struct SelectBurn
    {
        public HIDDevice.interfaceDetails burnInfo;
        public int selectItemIndex;
        public bool IsOpen;
    }
    SelectBurn selectBurn;
    /// <summary>
    /// The step sequence written at the end of the command block; null until GetCmd first calls
    /// SetWorkModeTable, and replaced only when that call's mode index has a case for the current
    /// core and chip.
    /// </summary>
    private TYPE_ENUM_PROGRAMMER_WORK_STATUS[] WorkModeTable = null;

    /// <summary>
    /// Field initializers run before the constructor body, so the value written here decides the
    /// window title and the mode list; buttonSend_Click and start_download read it again on each
    /// click to decide whether index 0 means a DAP run.
    /// </summary>
    public bool Versions = false;
    /// <summary>
    /// Read in the constructor right after InitializeComponent, so only the value written here
    /// relabels the controls; every message and dialog in the class also checks it at the moment it
    /// is produced.
    /// </summary>
    public bool Langue_English = false;

    /// <summary>
    /// The core name read from the per-core config; GetDriver and GetShort put it in their folder
    /// paths and GetCmd writes up to 19 of its characters into the command block. GetCmd reads its
    /// Length, so the core handler must have set it before packing.
    /// </summary>
    public string config_chip_core = null;
    /// <summary>
    /// Derived from config_chip_core's position in chip_core_tab; it picks the SetWorkModeTable
    /// branch and fills command bytes 28 to 31.
    /// </summary>
    public TYPE_ENUM_CHIP_CORE chip_core_type = TYPE_ENUM_CHIP_CORE.CHIP_CORE_CORTEX_M0;
    /// <summary>
    /// Byte count of the NVR region, set by BinFileCheck from the header, from the separate NVR
    /// file's size, or as 1536; GetNvr allocates this many bytes and GetCode skips this many after
    /// the header.
    /// </summary>
    private ushort bin_file_nvr_len = 0;   //NVR配置的大小
    /// <summary>
    /// 16 or 128 for a headed image and 0 in compatible mode, all set by BinFileCheck; GetNvr and
    /// GetCode use it as the offset where the payload begins, so they must see the value from a
    /// check of the same file.
    /// </summary>
    private int bin_header_len = 16;      //bin文件头部大小
    /// <summary>
    /// Created at the start of config_ini, which the constructor calls before any handler can use
    /// it.
    /// </summary>
    public FileOperation config_ini_file = null;

    /// <summary>
    /// Zero means the image sets no limit; a 128-byte header whose check passes puts its decoded
    /// limit here. When non-zero it takes the place of the SettingFrom count in ProduceCount and in
    /// command bytes 24 to 27.
    /// </summary>
    private uint write_timers_limit = 0;
    /// <summary>
    /// The count shown in label_DownloadCnt and passed to new SettingFrom instances: fm.num when
    /// write_timers_limit is 0, otherwise the limit.
    /// </summary>
    private uint ProduceCount = 0;
    /// <summary>
    /// Set only by BinFileCheck in compatible mode, and written high byte first into command bytes
    /// 165 and 166.
    /// </summary>
    private uint crc16_bit_dl = 0;
    /// <summary>
    /// The download-settings dialog; GetCmd copies its num, barcode and CRC fields into the command
    /// block. It is replaced when the series changes and each time its menu opens, and only its
    /// count carries over, through ProduceCount.
    /// </summary>
    private SettingFrom fm = null;
    /// <summary>
    /// True while no run is in progress: buttonSend_Click starts a run when it is true and cancels
    /// when it is false. config_ini sets it first, and ButtonDownload keeps it in step with the
    /// worker.
    /// </summary>
    private bool download_idle_status = false;
    /// <summary>
    /// Set by the upgrade button and cleared by start_download when it packs the upgrade image.
    /// </summary>
    private bool BootUpgradeStatus = false;

        /// <summary>
        /// Disposes the designer container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and wires the handlers; no combo box gets items here. Five
        /// combo boxes route KeyPress to comboBox_KeyPress so they cannot be typed into, and three
        /// route MouseDown to comboBox_MouseDown so a click opens their list. The title set here is
        /// always replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_compatible_mode = new System.Windows.Forms.CheckBox();
            this.comboBox_load_nvr_file = new System.Windows.Forms.ComboBox();
            this.button_load_nvr_file = new System.Windows.Forms.Button();
            this.comboBox_chip_core_sel = new System.Windows.Forms.ComboBox();
            this.label_chip_core = new System.Windows.Forms.Label();
            this.label_DownloadCnt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_OfflineModeSelect = new System.Windows.Forms.ComboBox();
            this.button_load_file = new System.Windows.Forms.Button();
            this.comboBox_load_bin_file = new System.Windows.Forms.ComboBox();
            this.comboBox_chip_sel = new System.Windows.Forms.ComboBox();
            this.comboBox_chip_series_sel = new System.Windows.Forms.ComboBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.label_ch = new System.Windows.Forms.Label();
            this.label_chip_series_sel = new System.Windows.Forms.Label();
            this.label_chip_sel = new System.Windows.Forms.Label();
            this.label_check_sel = new System.Windows.Forms.Label();
            this.skinProgressBar_course = new System.Windows.Forms.ProgressBar();
            this.textBox_InputMessage = new System.Windows.Forms.TextBox();
            this.button_Update = new System.Windows.Forms.Button();
            this.label_FileVersions = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_BootBin = new System.Windows.Forms.ComboBox();
            this.button_BootFileSet = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_file = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DownloadSet = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_parameter = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_Message = new System.Windows.Forms.GroupBox();
            this.button_ClearText = new System.Windows.Forms.Button();
            this.button_SaveText = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Download = new System.Windows.Forms.TabPage();
            this.tabPage_Update = new System.Windows.Forms.TabPage();
            this.button_GetVersions = new System.Windows.Forms.Button();
            this.label_FirmwareVersions = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDeviceList = new System.Windows.Forms.ComboBox();
            this.led1 = new LED();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox_Message.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_Download.SuspendLayout();
            this.tabPage_Update.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_compatible_mode);
            this.groupBox1.Controls.Add(this.comboBox_load_nvr_file);
            this.groupBox1.Controls.Add(this.button_load_nvr_file);
            this.groupBox1.Controls.Add(this.comboBox_chip_core_sel);
            this.groupBox1.Controls.Add(this.label_chip_core);
            this.groupBox1.Controls.Add(this.label_DownloadCnt);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBox_OfflineModeSelect);
            this.groupBox1.Controls.Add(this.button_load_file);
            this.groupBox1.Controls.Add(this.comboBox_load_bin_file);
            this.groupBox1.Controls.Add(this.comboBox_chip_sel);
            this.groupBox1.Controls.Add(this.comboBox_chip_series_sel);
            this.groupBox1.Controls.Add(this.buttonSend);
            this.groupBox1.Controls.Add(this.label_ch);
            this.groupBox1.Controls.Add(this.label_chip_series_sel);
            this.groupBox1.Controls.Add(this.label_chip_sel);
            this.groupBox1.Controls.Add(this.label_check_sel);
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(546, 161);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.GroupBox1_Enter);
            // 
            // checkBox_compatible_mode
            // 
            this.checkBox_compatible_mode.AutoSize = true;
            this.checkBox_compatible_mode.Location = new System.Drawing.Point(221, 54);
            this.checkBox_compatible_mode.Name = "checkBox_compatible_mode";
            this.checkBox_compatible_mode.Size = new System.Drawing.Size(108, 16);
            this.checkBox_compatible_mode.TabIndex = 40;
            this.checkBox_compatible_mode.Text = "兼容旧烧录文件";
            this.checkBox_compatible_mode.UseVisualStyleBackColor = true;
            this.checkBox_compatible_mode.CheckedChanged += new System.EventHandler(this.checkBox_compatible_mode_CheckedChanged);
            // 
            // comboBox_load_nvr_file
            // 
            this.comboBox_load_nvr_file.BackColor = System.Drawing.SystemColors.Control;
            this.comboBox_load_nvr_file.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_load_nvr_file.FormattingEnabled = true;
            this.comboBox_load_nvr_file.Location = new System.Drawing.Point(81, 109);
            this.comboBox_load_nvr_file.Name = "comboBox_load_nvr_file";
            this.comboBox_load_nvr_file.Size = new System.Drawing.Size(446, 20);
            this.comboBox_load_nvr_file.TabIndex = 39;
            this.comboBox_load_nvr_file.SelectedIndexChanged += new System.EventHandler(this.comboBox_load_nvr_file_SelectedIndexChanged);
            // 
            // button_load_nvr_file
            // 
            this.button_load_nvr_file.Location = new System.Drawing.Point(6, 109);
            this.button_load_nvr_file.Name = "button_load_nvr_file";
            this.button_load_nvr_file.Size = new System.Drawing.Size(70, 20);
            this.button_load_nvr_file.TabIndex = 38;
            this.button_load_nvr_file.Text = "加载NVR";
            this.button_load_nvr_file.UseVisualStyleBackColor = true;
            this.button_load_nvr_file.Click += new System.EventHandler(this.button_load_nvr_file_Click);
            // 
            // comboBox_chip_core_sel
            // 
            this.comboBox_chip_core_sel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox_chip_core_sel.FormattingEnabled = true;
            this.comboBox_chip_core_sel.Location = new System.Drawing.Point(266, 20);
            this.comboBox_chip_core_sel.Name = "comboBox_chip_core_sel";
            this.comboBox_chip_core_sel.Size = new System.Drawing.Size(110, 20);
            this.comboBox_chip_core_sel.TabIndex = 36;
            this.comboBox_chip_core_sel.SelectedIndexChanged += new System.EventHandler(this.ComboBox_chip_core_sel_SelectedIndexChanged);
            // 
            // label_chip_core
            // 
            this.label_chip_core.AutoSize = true;
            this.label_chip_core.Location = new System.Drawing.Point(219, 24);
            this.label_chip_core.Name = "label_chip_core";
            this.label_chip_core.Size = new System.Drawing.Size(41, 12);
            this.label_chip_core.TabIndex = 35;
            this.label_chip_core.Text = "内核：";
            this.label_chip_core.Click += new System.EventHandler(this.label_chip_core_Click);
            // 
            // label_DownloadCnt
            // 
            this.label_DownloadCnt.AutoSize = true;
            this.label_DownloadCnt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DownloadCnt.Location = new System.Drawing.Point(464, 51);
            this.label_DownloadCnt.Name = "label_DownloadCnt";
            this.label_DownloadCnt.Size = new System.Drawing.Size(63, 14);
            this.label_DownloadCnt.TabIndex = 34;
            this.label_DownloadCnt.Text = "XXXXXXXX";
            this.label_DownloadCnt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(393, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 34;
            this.label2.Text = "烧录次数：";
            // 
            // comboBox_OfflineModeSelect
            // 
            this.comboBox_OfflineModeSelect.FormattingEnabled = true;
            this.comboBox_OfflineModeSelect.Location = new System.Drawing.Point(81, 136);
            this.comboBox_OfflineModeSelect.Name = "comboBox_OfflineModeSelect";
            this.comboBox_OfflineModeSelect.Size = new System.Drawing.Size(120, 20);
            this.comboBox_OfflineModeSelect.TabIndex = 33;
            this.comboBox_OfflineModeSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_OfflineModeSelect_SelectedIndexChanged);
            this.comboBox_OfflineModeSelect.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBox_OfflineModeSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // button_load_file
            // 
            this.button_load_file.Location = new System.Drawing.Point(6, 83);
            this.button_load_file.Name = "button_load_file";
            this.button_load_file.Size = new System.Drawing.Size(70, 20);
            this.button_load_file.TabIndex = 32;
            this.button_load_file.Text = "浏览";
            this.button_load_file.UseVisualStyleBackColor = true;
            this.button_load_file.Click += new System.EventHandler(this.button_load_file_Click);
            // 
            // comboBox_load_bin_file
            // 
            this.comboBox_load_bin_file.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_load_bin_file.FormattingEnabled = true;
            this.comboBox_load_bin_file.Location = new System.Drawing.Point(81, 83);
            this.comboBox_load_bin_file.Name = "comboBox_load_bin_file";
            this.comboBox_load_bin_file.Size = new System.Drawing.Size(447, 20);
            this.comboBox_load_bin_file.TabIndex = 31;
            this.comboBox_load_bin_file.SelectedIndexChanged += new System.EventHandler(this.comboBox_load_bin_file_SelectedIndexChanged);
            this.comboBox_load_bin_file.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // comboBox_chip_sel
            // 
            this.comboBox_chip_sel.FormattingEnabled = true;
            this.comboBox_chip_sel.Location = new System.Drawing.Point(82, 50);
            this.comboBox_chip_sel.Name = "comboBox_chip_sel";
            this.comboBox_chip_sel.Size = new System.Drawing.Size(120, 20);
            this.comboBox_chip_sel.TabIndex = 15;
            this.comboBox_chip_sel.SelectedIndexChanged += new System.EventHandler(this.comboBox_chip_sel_SelectedIndexChanged);
            this.comboBox_chip_sel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBox_chip_sel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // comboBox_chip_series_sel
            // 
            this.comboBox_chip_series_sel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox_chip_series_sel.FormattingEnabled = true;
            this.comboBox_chip_series_sel.Location = new System.Drawing.Point(82, 20);
            this.comboBox_chip_series_sel.Name = "comboBox_chip_series_sel";
            this.comboBox_chip_series_sel.Size = new System.Drawing.Size(120, 20);
            this.comboBox_chip_series_sel.TabIndex = 15;
            this.comboBox_chip_series_sel.SelectedIndexChanged += new System.EventHandler(this.comboBox_chip_series_sel_SelectedIndexChanged);
            this.comboBox_chip_series_sel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBox_chip_series_sel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseDown);
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(6, 135);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(70, 20);
            this.buttonSend.TabIndex = 28;
            this.buttonSend.Text = "下载";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // label_ch
            // 
            this.label_ch.AutoSize = true;
            this.label_ch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ch.Location = new System.Drawing.Point(382, 23);
            this.label_ch.Name = "label_ch";
            this.label_ch.Size = new System.Drawing.Size(67, 14);
            this.label_ch.TabIndex = 0;
            this.label_ch.Text = "校验码：";
            this.label_ch.Click += new System.EventHandler(this.label_ch_Click);
            // 
            // label_chip_series_sel
            // 
            this.label_chip_series_sel.AutoSize = true;
            this.label_chip_series_sel.Location = new System.Drawing.Point(6, 24);
            this.label_chip_series_sel.Name = "label_chip_series_sel";
            this.label_chip_series_sel.Size = new System.Drawing.Size(65, 12);
            this.label_chip_series_sel.TabIndex = 0;
            this.label_chip_series_sel.Text = "芯片系列：";
            this.label_chip_series_sel.Click += new System.EventHandler(this.Label_chip_series_sel_Click);
            // 
            // label_chip_sel
            // 
            this.label_chip_sel.AutoSize = true;
            this.label_chip_sel.Location = new System.Drawing.Point(6, 54);
            this.label_chip_sel.Name = "label_chip_sel";
            this.label_chip_sel.Size = new System.Drawing.Size(65, 12);
            this.label_chip_sel.TabIndex = 0;
            this.label_chip_sel.Text = "芯片选择：";
            // 
            // label_check_sel
            // 
            this.label_check_sel.AutoSize = true;
            this.label_check_sel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_check_sel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label_check_sel.Location = new System.Drawing.Point(464, 23);
            this.label_check_sel.Name = "label_check_sel";
            this.label_check_sel.Size = new System.Drawing.Size(71, 14);
            this.label_check_sel.TabIndex = 0;
            this.label_check_sel.Text = "XXXXXXXX";
            this.label_check_sel.Click += new System.EventHandler(this.label_check_sel_Click);
            // 
            // skinProgressBar_course
            // 
            this.skinProgressBar_course.Location = new System.Drawing.Point(12, 260);
            this.skinProgressBar_course.Name = "skinProgressBar_course";
            this.skinProgressBar_course.Size = new System.Drawing.Size(560, 20);
            this.skinProgressBar_course.TabIndex = 33;
            this.skinProgressBar_course.Click += new System.EventHandler(this.skinProgressBar_course_Click);
            // 
            // textBox_InputMessage
            // 
            this.textBox_InputMessage.Location = new System.Drawing.Point(4, 20);
            this.textBox_InputMessage.Multiline = true;
            this.textBox_InputMessage.Name = "textBox_InputMessage";
            this.textBox_InputMessage.ReadOnly = true;
            this.textBox_InputMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_InputMessage.Size = new System.Drawing.Size(470, 156);
            this.textBox_InputMessage.TabIndex = 28;
            // 
            // button_Update
            // 
            this.button_Update.Location = new System.Drawing.Point(451, 123);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(60, 20);
            this.button_Update.TabIndex = 26;
            this.button_Update.Text = "升级";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
            // 
            // label_FileVersions
            // 
            this.label_FileVersions.AutoSize = true;
            this.label_FileVersions.Location = new System.Drawing.Point(90, 60);
            this.label_FileVersions.Name = "label_FileVersions";
            this.label_FileVersions.Size = new System.Drawing.Size(29, 12);
            this.label_FileVersions.TabIndex = 25;
            this.label_FileVersions.Text = "XXXX";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "文件版本：";
            // 
            // comboBox_BootBin
            // 
            this.comboBox_BootBin.FormattingEnabled = true;
            this.comboBox_BootBin.Location = new System.Drawing.Point(81, 17);
            this.comboBox_BootBin.Name = "comboBox_BootBin";
            this.comboBox_BootBin.Size = new System.Drawing.Size(387, 20);
            this.comboBox_BootBin.TabIndex = 23;
            this.comboBox_BootBin.SelectedIndexChanged += new System.EventHandler(this.comboBox_BootBin_SelectedIndexChanged);
            this.comboBox_BootBin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // button_BootFileSet
            // 
            this.button_BootFileSet.Location = new System.Drawing.Point(474, 17);
            this.button_BootFileSet.Name = "button_BootFileSet";
            this.button_BootFileSet.Size = new System.Drawing.Size(60, 20);
            this.button_BootFileSet.TabIndex = 22;
            this.button_BootFileSet.Text = "...";
            this.button_BootFileSet.UseVisualStyleBackColor = true;
            this.button_BootFileSet.Click += new System.EventHandler(this.button_BootFileSet_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(275, 40);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 13;
            this.label26.Text = "设备状态：";
            this.label26.Click += new System.EventHandler(this.label26_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_file,
            this.ToolStripMenuItem_DownloadSet,
            this.ToolStripMenuItem_parameter,
            this.ToolStripMenuItem_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 25);
            this.menuStrip1.TabIndex = 20;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_file
            // 
            this.ToolStripMenuItem_file.Name = "ToolStripMenuItem_file";
            this.ToolStripMenuItem_file.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_file.Text = "文件";
            // 
            // ToolStripMenuItem_DownloadSet
            // 
            this.ToolStripMenuItem_DownloadSet.Name = "ToolStripMenuItem_DownloadSet";
            this.ToolStripMenuItem_DownloadSet.Size = new System.Drawing.Size(68, 21);
            this.ToolStripMenuItem_DownloadSet.Text = "烧录配置";
            this.ToolStripMenuItem_DownloadSet.Click += new System.EventHandler(this.ToolStripMenuItem_DownloadSet_Click);
            // 
            // ToolStripMenuItem_parameter
            // 
            this.ToolStripMenuItem_parameter.Name = "ToolStripMenuItem_parameter";
            this.ToolStripMenuItem_parameter.Size = new System.Drawing.Size(68, 21);
            this.ToolStripMenuItem_parameter.Text = "芯片配置";
            this.ToolStripMenuItem_parameter.Click += new System.EventHandler(this.ToolStripMenuItem_parameter_Click);
            // 
            // ToolStripMenuItem_Help
            // 
            this.ToolStripMenuItem_Help.Name = "ToolStripMenuItem_Help";
            this.ToolStripMenuItem_Help.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Help.Text = "帮助";
            this.ToolStripMenuItem_Help.Click += new System.EventHandler(this.ToolStripMenuItem_help_Click);
            // 
            // groupBox_Message
            // 
            this.groupBox_Message.Controls.Add(this.button_ClearText);
            this.groupBox_Message.Controls.Add(this.button_SaveText);
            this.groupBox_Message.Controls.Add(this.textBox_InputMessage);
            this.groupBox_Message.Location = new System.Drawing.Point(12, 286);
            this.groupBox_Message.Name = "groupBox_Message";
            this.groupBox_Message.Size = new System.Drawing.Size(560, 182);
            this.groupBox_Message.TabIndex = 34;
            this.groupBox_Message.TabStop = false;
            this.groupBox_Message.Text = "下载信息";
            // 
            // button_ClearText
            // 
            this.button_ClearText.Location = new System.Drawing.Point(494, 146);
            this.button_ClearText.Name = "button_ClearText";
            this.button_ClearText.Size = new System.Drawing.Size(60, 20);
            this.button_ClearText.TabIndex = 29;
            this.button_ClearText.Text = "清空";
            this.button_ClearText.UseVisualStyleBackColor = true;
            this.button_ClearText.Click += new System.EventHandler(this.button_ClearText_Click);
            // 
            // button_SaveText
            // 
            this.button_SaveText.Location = new System.Drawing.Point(494, 110);
            this.button_SaveText.Name = "button_SaveText";
            this.button_SaveText.Size = new System.Drawing.Size(60, 20);
            this.button_SaveText.TabIndex = 29;
            this.button_SaveText.Text = "保存";
            this.button_SaveText.UseVisualStyleBackColor = true;
            this.button_SaveText.Click += new System.EventHandler(this.button_SaveText_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Download);
            this.tabControl1.Controls.Add(this.tabPage_Update);
            this.tabControl1.Location = new System.Drawing.Point(12, 55);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(560, 199);
            this.tabControl1.TabIndex = 34;
            // 
            // tabPage_Download
            // 
            this.tabPage_Download.Controls.Add(this.groupBox1);
            this.tabPage_Download.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Download.Name = "tabPage_Download";
            this.tabPage_Download.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Download.Size = new System.Drawing.Size(552, 173);
            this.tabPage_Download.TabIndex = 0;
            this.tabPage_Download.Text = "程序下载";
            this.tabPage_Download.UseVisualStyleBackColor = true;
            // 
            // tabPage_Update
            // 
            this.tabPage_Update.Controls.Add(this.button_GetVersions);
            this.tabPage_Update.Controls.Add(this.label_FirmwareVersions);
            this.tabPage_Update.Controls.Add(this.label4);
            this.tabPage_Update.Controls.Add(this.label3);
            this.tabPage_Update.Controls.Add(this.button_Update);
            this.tabPage_Update.Controls.Add(this.label_FileVersions);
            this.tabPage_Update.Controls.Add(this.comboBox_BootBin);
            this.tabPage_Update.Controls.Add(this.label1);
            this.tabPage_Update.Controls.Add(this.button_BootFileSet);
            this.tabPage_Update.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Update.Name = "tabPage_Update";
            this.tabPage_Update.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Update.Size = new System.Drawing.Size(552, 173);
            this.tabPage_Update.TabIndex = 1;
            this.tabPage_Update.Text = "固件升级";
            this.tabPage_Update.UseVisualStyleBackColor = true;
            // 
            // button_GetVersions
            // 
            this.button_GetVersions.Location = new System.Drawing.Point(79, 125);
            this.button_GetVersions.Name = "button_GetVersions";
            this.button_GetVersions.Size = new System.Drawing.Size(60, 20);
            this.button_GetVersions.TabIndex = 31;
            this.button_GetVersions.Text = "获取";
            this.button_GetVersions.UseVisualStyleBackColor = true;
            this.button_GetVersions.Click += new System.EventHandler(this.button_GetVersions_Click);
            // 
            // label_FirmwareVersions
            // 
            this.label_FirmwareVersions.AutoSize = true;
            this.label_FirmwareVersions.Location = new System.Drawing.Point(90, 100);
            this.label_FirmwareVersions.Name = "label_FirmwareVersions";
            this.label_FirmwareVersions.Size = new System.Drawing.Size(29, 12);
            this.label_FirmwareVersions.TabIndex = 30;
            this.label_FirmwareVersions.Text = "XXXX";
            this.label_FirmwareVersions.Click += new System.EventHandler(this.Label_FirmwareVersions_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "固件更新：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "固件版本：";
            // 
            // cmbDeviceList
            // 
            this.cmbDeviceList.FormattingEnabled = true;
            this.cmbDeviceList.Location = new System.Drawing.Point(346, 36);
            this.cmbDeviceList.Name = "cmbDeviceList";
            this.cmbDeviceList.Size = new System.Drawing.Size(177, 20);
            this.cmbDeviceList.TabIndex = 35;
            // 
            // led1
            // 
            this.led1.Color1 = System.Drawing.Color.Gray;
            this.led1.Color2 = System.Drawing.Color.LimeGreen;
            this.led1.Color3 = System.Drawing.Color.Red;
            this.led1.Color4 = System.Drawing.Color.DarkGoldenrod;
            this.led1.Color5 = System.Drawing.Color.Blue;
            this.led1.CurrentValue = 0;
            this.led1.InGap = 4F;
            this.led1.Location = new System.Drawing.Point(529, 36);
            this.led1.Name = "led1";
            this.led1.OutGap = 3F;
            this.led1.OutWidth = 4F;
            this.led1.Size = new System.Drawing.Size(18, 18);
            this.led1.TabIndex = 36;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 481);
            this.Controls.Add(this.led1);
            this.Controls.Add(this.cmbDeviceList);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox_Message);
            this.Controls.Add(this.skinProgressBar_course);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "烧录工具 V2.2.1-20230209";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_Message.ResumeLayout(false);
            this.groupBox_Message.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Download.ResumeLayout(false);
            this.tabPage_Update.ResumeLayout(false);
            this.tabPage_Update.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stores the flag read for the selected series; BinFileCheck, SetWorkModeTable, the
        /// compatible-mode handler and the parameter menu compare it with TYPE_ENUM_CHIP_ID values
        /// to choose header checks, checksum lengths, step sequences and dialogs.
        /// </summary>
        public void SetCurChipId(uint chip_id)
        {
            cur_chip_id = chip_id;
        }
        public uint GetCurChipID()
        {
            return cur_chip_id;
        }

        public void SetCurChipCoreStr(string chip_core_str)
        {
            this.config_chip_core = chip_core_str;
        }
        public string GetCurChipCoreStr()
        {
            return this.config_chip_core;
        }

        public void SetCurChipCore(TYPE_ENUM_CHIP_CORE chip_core)
        {
            this.chip_core_type = chip_core;
        }

        public TYPE_ENUM_CHIP_CORE GetCurChipCore()
        {
            return this.chip_core_type;
        }


        /// <summary>
        /// Starts at 0xffffffff, which equals none of the TYPE_ENUM_CHIP_ID values, so until a
        /// series is selected every chip-specific test fails and the general branches apply.
        /// </summary>
        public uint cur_chip_id = 0xffffffff;

        public MainForm()
    {
      	// Must run first: every statement below reads or writes controls that it creates.
      	InitializeComponent();

            // Langue_English still holds its initializer here, so these labels change only when
            // that declaration says true; the title set in this block is replaced again below.
            if (Langue_English)
            {
                button_ClearText.Text = "Clear";
                label_chip_core.Text = "Core：";
                label2.Text = "Count：";
                button_load_file.Text = "Browse";
                buttonSend.Text = "Download";
                label_ch.Text = "Checksum：";
                label_chip_series_sel.Text = "Chip Series：";
                button_Update.Text = "Upgrade";
                label_chip_sel.Text = "Chip Select：";
                label1.Text = "File Version：";
                groupBox_Message.Text = "Status";
                label26.Text = "Device：";
                button_SaveText.Text = "Save";
                tabPage_Download.Text = "Program";
                tabPage_Update.Text = "Firmware";
                button_GetVersions.Text = "Read";
                label4.Text = "Firmware：";
                label3.Text = "Version：";
                ToolStripMenuItem_file.Text = "File";
                ToolStripMenuItem_DownloadSet.Text = "Function";
                ToolStripMenuItem_parameter.Text = "Chip Configuration";
                this.Text = "Program download tool V2.3.0-20230920";
                ToolStripMenuItem_Help.Text = "Help";
            }
            // Published before config_ini runs, so handlers that fire during start-up can already
            // reach the form through emain.
            emain = this;
            this.StartPosition = FormStartPosition.CenterScreen;
            selectBurn.IsOpen = false;
            selectBurn.selectItemIndex = -1;
            // The worker's four callbacks run on its own thread, so each target checks
            // InvokeRequired and queues itself onto the UI thread.
            ProcessDownload = new BurnInterface();
            ProcessDownload.UITextPrint += new BurnInterface.FuncPrint(this.TextPrint);
            ProcessDownload.UICoursePrint += new BurnInterface.FuncCoursePrint(this.CoursePrint);
            ProcessDownload.UIButtonDownload += new BurnInterface.FuncButtonText(ButtonDownload);
            ProcessDownload.UIVersionPrint += new BurnInterface.FuncPrint(this.VersionPrint);
            // Red until a Connect below succeeds.
            led1.Color1 = Color.Red;
            // Every branch sets the title, so the designer's title never shows.
            if (Versions==true)
            {
                if (Langue_English)
                {
                    this.Text = "Program download tool V2.2.3-20230711";
                }
                else
                {
                    this.Text = "开发烧录工具 V2.3.0-20230920";
                }
            }
            else
            {
                if (Langue_English)
                {
                    this.Text = "Program download tool V2.3.0-20230920";
                }
                else
                {
                    this.Text = "量产烧录工具 V2.3.0-20230920";
                }
            }

            // config_ini fills the core list, and setting its selection runs the core handler,
            // which fills the series list; selecting a series runs its handler, which fills the
            // chip list, sets cur_chip_id and creates fm. Only then does config_ini check the
            // saved image, so BinFileCheck sees the restored chip and an existing fm.
            // ProduceCount_Init runs after it to show the count.
            config_ini();
            ProduceCount_Init();
            cmbDeviceList.Enabled = false;
            // Any exception from scanning or connecting is swallowed, so the window still opens,
            // with whatever LED colour and IsOpen value were set before the failure.
            try
            {
                gDeviceList = ProcessDownload.Scan();
                // UpdateDeviceCombox copies gDeviceList[0] into selectBurn.burnInfo, whose
                // devicePath Connect opens below.
                UpdateDeviceCombox();

                if (gDeviceList.Count > 0)
                {
                    if (ProcessDownload.Connect(selectBurn.burnInfo.devicePath))
                    {
                        led1.Color1 = Color.Green;
                        selectBurn.IsOpen = true;
                    }

                }
                else
                {
                    // No device found: nothing is selected or open, so buttonSend_Click refuses to
                    // start.
                    selectBurn.selectItemIndex = -1;
                    selectBurn.IsOpen = false;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the device combo from gDeviceList, each entry shown as the product name
        /// followed by the serial number in brackets, or puts up the no-device text when the list
        /// is empty or null. When at least one entry is shown it selects the first and copies
        /// gDeviceList[0] into selectBurn without connecting. Exceptions are swallowed, leaving the
        /// combo as far as it got.
        /// </summary>
        private void UpdateDeviceCombox()
        {
            try
            {
                cmbDeviceList.Text = "";
                cmbDeviceList.Items.Clear();
                if (gDeviceList != null)
                {
                    if (gDeviceList.Count > 0)
                    {
                        for (int i = 0; i < gDeviceList.Count; i++)
                        {
                            if (
                                !cmbDeviceList.Items.Contains(gDeviceList[i].serialNumber)
                                )
                            {
                                cmbDeviceList.Items.Add(
                                    gDeviceList[i].product + "(" + gDeviceList[i].serialNumber + ")"
                                );
                            }
                        }
                    }
                    else
                    {
                        if (Langue_English)
                        {
                            cmbDeviceList.Text = "No device detected";
                        }
                        else
                        {
                            cmbDeviceList.Text = "未检测到设备";
                        }
                    }
                    if (cmbDeviceList.Items.Count > 0)
                    {
                        cmbDeviceList.SelectedIndex = 0;
                        selectBurn.burnInfo = gDeviceList[0];
                        selectBurn.selectItemIndex = 0;

                    }
                }
                else
                {
                    if (Langue_English)
                    {
                        cmbDeviceList.Text = "No device detected";
                    }
                    else
                    {
                        cmbDeviceList.Text = "未检测到设备";
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 启动或关闭控件状态拦
        /// </summary> 
        private void ButtonDownload(bool IsDownload)
        {
        	// Called by the worker through UIButtonDownload. true puts the form in the running
        	// state with the button reading Cancel; false marks it idle, restores the button text
        	// and enables the controls again. Off the UI thread it queues itself through
        	// BeginInvoke on buttonSend.
        	if (this.buttonSend.InvokeRequired || button_Update.InvokeRequired)
            {
                CallButtonText cb = new CallButtonText(ButtonDownload);
                this.buttonSend.BeginInvoke(cb, new Object[] {IsDownload});
                try
                {
                    cb.EndInvoke(null);
                }
                catch { }
            }
            else
            {
                if (IsDownload)
                {
                    download_idle_status = false;
                    if (Langue_English)
                    {
                        buttonSend.Text = "Cancel";
                    }
                    else
                    {
                        buttonSend.Text = "取消";
                    }
                    ControlDisable();
                }
                else
                {
                    download_idle_status = true;
                    if (Langue_English)
                    {
                        buttonSend.Text = "Download";
                    }
                    else
                    {
                        buttonSend.Text = "下载";
                    }
                    ControlEnable();
                }
            }
        }
        /// <summary>
        /// 文本框线程输出
        /// </summary> 
        private void TextPrint(String str)
        {
            // Appends the current time, a colon and the text without adding a line break, so
            // callers end their messages with \r\n themselves. Calls from the worker thread are
            // queued onto the UI thread.
            if (textBox_InputMessage.InvokeRequired)
            {
                CallTextPrint ctp = new CallTextPrint(TextPrint);
                this.textBox_InputMessage.BeginInvoke(ctp, new Object[] { str });
                try
                {
                    ctp.EndInvoke(null);
                }
                catch { }
            }
            else
            {
                textBox_InputMessage.AppendText(System.DateTime.Now.ToLongTimeString() + " : ");
                textBox_InputMessage.AppendText(str);
            }
        }
        /// <summary>
        /// 进度条线程输出
        /// </summary> 
        private void CoursePrint(int value)
        {
            // Sets the bar position. The designer leaves the bar at its default range of 0 to 100,
            // and ProgressBar.Value throws ArgumentOutOfRangeException outside its range, so the
            // values passed in have to stay within 0 to 100.
            if (this.skinProgressBar_course.InvokeRequired)
            {
                CallCoursePrint ctp = new CallCoursePrint(CoursePrint);
                this.skinProgressBar_course.BeginInvoke(ctp, new Object[] { value });
                try
                {
                    ctp.EndInvoke(null);
                }
                catch { }
            }
            else
            {
                this.skinProgressBar_course.Value = value;
            }
        }

        /// <summary>
        /// 版本文本线程输出
        /// </summary> 
        private void VersionPrint(String str)
        {
            // Writes the version text from a Version run into the firmware label, through the UI
            // thread when called from the worker.
            if (this.label_FirmwareVersions.InvokeRequired)
            {
                CallVersionPrint ctp = new CallVersionPrint(VersionPrint);
                this.label_FirmwareVersions.BeginInvoke(ctp, new Object[] { str });
                try
                {
                    ctp.EndInvoke(null);
                }
                catch { }
            }
            else
            {
                this.label_FirmwareVersions.Text = str;
            }
        }

        /// <summary>
        /// Handler for SettingFrom.UILabelText, hooked each time the download-settings menu opens.
        /// The text must parse as an Int32, since Convert.ToInt32 throws on anything else; 0 shows
        /// the unlimited text, and any other number is shown as given, so "007" stays "007".
        /// </summary>
        private void ContPrint(String str)
        {
            if (this.label_DownloadCnt.InvokeRequired)
            {
                CallContPrint ctp = new CallContPrint(ContPrint);
                this.label_DownloadCnt.BeginInvoke(ctp, new Object[] { str });
                try
                {
                    ctp.EndInvoke(null);
                }
                catch { }
            }
            else
            {
                int num;
                num = Convert.ToInt32(str);
                if (0 == num)
                {
                    if (Langue_English)
                    {
                        this.label_DownloadCnt.Text = "Infinite";
                    }
                    else
                    {
                        this.label_DownloadCnt.Text = "无限次";
                    }
                }
                else
                {
                    this.label_DownloadCnt.Text = str;
                }
            }
        }
        /// <summary>
        /// 启动下载
        /// </summary> 
        public bool start_download()
    	{
            // Packs the files for one run and starts the worker; false means nothing was started.
            // The upgrade flag set by button_Update_Click wins over the mode combo, and it is
            // cleared before packing so a failed upgrade cannot turn the next download into
            // another upgrade. Any exception while packing, such as a short or unreadable file, is
            // reported as a bin file failure.
            try
            {
                if (BootUpgradeStatus == true)
                {
                    BootUpgradeStatus = false;
                    if (!GetDownloadFile(TYPE_DOWNLOADE.BOOT))
                    {
                        return false;
                    }
                }
                else
                {
                    // A DAP run needs both Versions true and mode index 0; every other
                    // combination, including every production build, takes the custom path.
                    if ((comboBox_OfflineModeSelect.SelectedIndex == 0) && (Versions == true))
                    {
                        if (!GetDownloadFile(TYPE_DOWNLOADE.DAP))   // DAP下载
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!GetDownloadFile(TYPE_DOWNLOADE.Custom))          //自定义下载
                        {
                            return false;
                        }
                    }
                }

                // Download runs on a new thread and this method returns at once; the worker's
                // messages reach the form only through the delegates hooked in the constructor.
                DownloadThread = new Thread(ProcessDownload.Download);
                DownloadThread.Start();
            }
            catch
            {
                if (Langue_English)
                {
                    TextPrint("Failed to open the bin file. Procedure！\r\n");
                }
                else
                {
                    TextPrint("打开bin文件失败！\r\n");
                }

                return false;
            }

    		return true;
    	}
        /// <summary>
        /// 中断下载
        /// </summary> 
        public void cancel_download()
    	{
            // Signals the worker through its status checker and then switches its work status off;
            // it does not wait for DownloadThread, so the worker may still be finishing when this
            // returns.
            ProcessDownload.threadStatusChecker.SetToutStatus();
            ProcessDownload.SwitchWorkStatus(false);
  
        }

        /// <summary>
        /// Gives every input back, buttonSend included, which ControlDisable leaves enabled during
        /// a normal run.
        /// </summary>
        private void ControlEnable()
        {
            comboBox_chip_sel.Enabled = true;
            comboBox_chip_series_sel.Enabled = true;
            comboBox_chip_sel.Enabled = true;
            comboBox_load_bin_file.Enabled = true;
            comboBox_load_nvr_file.Enabled = true;
            comboBox_OfflineModeSelect.Enabled = true;

            comboBox_BootBin.Enabled = true;

            button_load_file.Enabled = true;
            button_load_nvr_file.Enabled = true;
            buttonSend.Enabled = true;
            button_BootFileSet.Enabled = true;
            button_Update.Enabled = true;
            button_SaveText.Enabled = true;
            button_ClearText.Enabled = true;
            button_GetVersions.Enabled = true;

            ToolStripMenuItem_DownloadSet.Enabled = true;
            ToolStripMenuItem_parameter.Enabled = true;
            comboBox_chip_core_sel.Enabled = true;
		}
        /// <summary>
        /// Locks the inputs that could change the selection, the files or the settings while the
        /// worker uses the packed data.
        /// </summary>
        private void ControlDisable()
		{
            comboBox_chip_sel.Enabled = false;
            comboBox_chip_series_sel.Enabled = false;
            comboBox_chip_sel.Enabled = false;
            comboBox_load_bin_file.Enabled = false;
            comboBox_load_nvr_file.Enabled = false;
            comboBox_OfflineModeSelect.Enabled = false;

            comboBox_BootBin.Enabled = false;

            button_load_file.Enabled = false;
            button_load_nvr_file.Enabled = false;
            button_BootFileSet.Enabled = false;
            button_SaveText.Enabled = false;
            button_ClearText.Enabled = false;
           // The download button stays enabled during a normal run so it can act as Cancel. Only a
           // firmware upgrade disables it, which is why the upgrade click sets BootUpgradeStatus
           // before calling this.
           if (BootUpgradeStatus == true)
            {
                buttonSend.Enabled = false;
            }
 
            button_GetVersions.Enabled = false;
            button_Update.Enabled = false;


            ToolStripMenuItem_DownloadSet.Enabled = false;
            ToolStripMenuItem_parameter.Enabled = false;//菜单栏失效
            comboBox_chip_core_sel.Enabled = false;
		}


        /// <summary>
        /// bin格式文件检测
        /// </summary> 
        /// <param name="path"></param>
        /// <returns></returns>
        public bool BinFileCheck(string path)
        {
            // Checks the image at path against the current chip selection and, along the way, sets
            // bin_header_len, bin_file_nvr_len, write_timers_limit, ProduceCount, crc16_bit_dl and
            // the checksum and count labels. GetNvr, GetCode and GetCmd read those fields, which
            // is why each download first runs this on the same file. It returns false for a file
            // that does not exist, a too short file, a failed limit check or a chip or model
            // mismatch; the first three return before any label changes.
            config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path);
            byte[] binfile;
            byte[] databuf;
            byte[] headbuf;
            byte hexa;
            string ModelName = null;
            string VerHex = null;
            uint CalculateCrc32 = 0;
            int sum_ch = 0;
            // Reset on every call so a previous file's header size or limit cannot carry over into
            // this one.
            bin_header_len = 16;
            write_timers_limit = 0;

            if (false == File.Exists(path))
            {
                return false;
            }

            binfile = File.ReadAllBytes(path);
            // The header size comes from raw byte 11: 0x65 means a 16-byte header, anything else a
            // 128-byte one. Both need more than 16 bytes after the header, so a file must exceed
            // 32 bytes, or 144 bytes when byte 11 is not 0x65.
            if (false == checkBox_compatible_mode.Checked)
            {
                if (binfile.Length <= 16 + bin_header_len)
                    return false;
                if (0x65 == binfile[11])
                {
                    bin_header_len = 16;
                }
                else
                {
                    bin_header_len = 128;
                    if (binfile.Length <= 16 + bin_header_len)
                        return false;
                }
            }
            else
            {
                // Compatible images have no header at all, so the whole file is payload.
                bin_header_len = 0;
            }

            headbuf = new byte[bin_header_len];

            if (false == checkBox_compatible_mode.Checked)
            {
                // headbuf is a copy of the raw header; it is decoded in place further down, after
                // the limit check below has decoded its own separate copy.
                Array.Copy(binfile, 0, headbuf, 0, headbuf.Length);

                // Only 128-byte headers carry a limit. Bytes 32 to 39 are XOR-decoded with 0x9A
                // into a separate array, and a check value built from decoded bytes 0 to 3 must
                // equal bytes 4 to 7 read little-endian and XORed with 0x12345678. On a match the
                // limit is bytes 0 to 3 read little-endian, XORed with 0x12345678, minus
                // 0xEFFFFF56.
                if (bin_header_len>16)
                {
                    //计算bin头中更新限制次数是否匹配
                    byte[] ope_file_header = new byte[8];
                    Array.Copy(headbuf, 32, ope_file_header, 0, 8);
                    for(short i=0; i<8; ++i)
                    {
                        ope_file_header[i] ^= 0x9A;
                    }
                    uint sum = 0;
                    uint ope_crc = (uint)((ope_file_header[0] + ((ope_file_header[0] << 16) & 0xff0000) )+ ope_file_header[1] + ((ope_file_header[1] << 24) & 0xff000000) + ope_file_header[2] + ope_file_header[3] + 0xEFFFFF56);
                    sum = (UInt32)(ope_file_header[4] | ope_file_header[5] << 8 | ope_file_header[6] << 16 | ope_file_header[7] << 24 );
                    sum = sum ^ 0x12345678;
                    if (sum == ope_crc)
                    {
                        write_timers_limit = (UInt32)(ope_file_header[0] | ope_file_header[1] << 8 | ope_file_header[2] << 16 | ope_file_header[3] << 24 );
                        write_timers_limit = write_timers_limit ^ 0x12345678;
                        write_timers_limit = write_timers_limit - 0xEFFFFF56; //减去预留数据
                    }
                    else
                    {
                        // A failed check leaves the limit at 1 and rejects the file before
                        // ProduceCount or the labels are touched.
                        write_timers_limit = 0x01;//置为1次
                        return false;  //crc效验不成功
                    }

                }
            }
            // The header set no limit, so the count comes from the download-settings dialog, and
            // fm must already exist here.
            if (0==write_timers_limit)
            {
                ProduceCount = fm.num;

            }
            else
            {
                ProduceCount = write_timers_limit;
            }

            // A count of 0 is shown as unlimited.
            if (ProduceCount == 0)
            {
                if (Langue_English)
                {
                    label_DownloadCnt.Text = "Infinite";
                }
                else
                {
                    label_DownloadCnt.Text = "无限次";
                }
            }
            else
            {
                label_DownloadCnt.Text = Convert.ToString(ProduceCount);
            }

            
            // databuf holds everything after the header, NVR region included, and the checksum
            // below covers both.
            databuf = new byte[binfile.Length - bin_header_len];
            Array.Copy(binfile, bin_header_len, databuf, 0, databuf.Length);

            // Decodes the 16 or 128 header bytes in place with XOR 0x9A; the model name, NVR
            // length and chip ID below are read from the decoded bytes.
            if (false == checkBox_compatible_mode.Checked)
            {
                for (int n = 0; n < bin_header_len; n++)
                {
                    headbuf[n] = (byte)(headbuf[n] ^ 0x9A);
                }

                // The NVR length is decoded bytes 14 and 15, high byte first: 0x06 and 0x00 give
                // 1536. A value of 0xFFFF also ends up as 1536.
                bin_file_nvr_len = (ushort)((headbuf[14] << 8) | headbuf[15]);

                if (0xFFFF == bin_file_nvr_len)//NMFL固件头版本的文件，NVR区长度默认写死为1536
                {
                    bin_file_nvr_len = 1536;
                }

                int j;
                // The model name runs from byte 0 up to the byte before the first 0xFF or 0xFE
                // among the first 16 bytes. That last byte before the terminator is the version.
                // Example: decoded bytes 41 42 43 17 FF give name "ABC" and version byte 0x17.
                // With no terminator in the first 16 bytes, or one at byte 0 or 1, sum_ch ends as
                // 0 and no name is built, and the file matches no model.
                for (j = 0; j < 16; j++)
                {
                    if ((0xFF == headbuf[j]) || (0xFE == headbuf[j]))
                    {
                        sum_ch = j;
                        break;
                    }
                }
                if (sum_ch > 0)
                {
                    sum_ch -= 1;
                }
                for (int i = 0; i < sum_ch; i++)
                {
                    ModelName += Convert.ToChar(headbuf[i]);
                }

                // The version byte becomes two decimal parts: 0x17 is 23, giving "2" then "3". A
                // byte of 100 or more gives a first part with two digits, such as "25" and "5" for
                // 255.
                hexa = (byte)(headbuf[sum_ch] / 10);
                VerHex += System.Convert.ToString(hexa);
                hexa = (byte)(headbuf[sum_ch] % 10);
                VerHex += System.Convert.ToString(hexa);

            }
            else     //兼容模式bin文件
            {
                // Compatible mode takes the NVR length from the separate NVR file's size, or 1536
                // when that file does not exist; GetNvr later reads exactly this many bytes from
                // the same file.
                if (File.Exists(comboBox_load_nvr_file.Text))
                {
                    byte[] NvrDataBuf = File.ReadAllBytes(comboBox_load_nvr_file.Text);
                    bin_file_nvr_len = (ushort)NvrDataBuf.Length;
                }
                else
                {
                    bin_file_nvr_len = 1536;
                }
            }



            if (false == checkBox_compatible_mode.Checked)
            {
                // Except for the two IDs tested here, the chip ID in decoded bytes 12 and 13, high
                // byte first, must equal cur_chip_id: 0x00 and 0x04 give 0x0004. A mismatch resets
                // the checksum label to its grey placeholder.
                if ((GetCurChipID() != (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX) && (GetCurChipID() != (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010))
                {
                    uint bin_chip_id = 0;
                    bin_chip_id = (uint)(headbuf[12] << 8 | headbuf[13]);
                    if (bin_chip_id != GetCurChipID())
                    {
                        this.label_check_sel.Text = "XXXXXXXX";
                        this.label_check_sel.ForeColor = Color.FromArgb(204, 204, 204);
                        return false;
                    }
                }

                // When the chip selection is one of the two names tested here, the image's model
                // name must be one of those same two; for every other chip the model name has to
                // appear inside the chip selection text. An image whose name could not be read has
                // a null ModelName and fails either test.
                if ((0 == string.Compare(comboBox_chip_sel.Text, "TS32F020A", false))
                    || (0 == string.Compare(comboBox_chip_sel.Text, "TS32F020B", false))
                    )
                {
                    if ((0 != string.Compare(ModelName, "TS32F020A", false)) && (0 != string.Compare(ModelName, "TS32F020B", false)))
                    {
                        this.label_check_sel.Text = "XXXXXXXX";
                        this.label_check_sel.ForeColor = Color.FromArgb(204, 204, 204);
                        return false;
                    }
                }
                else if ((null == ModelName) || (false == comboBox_chip_sel.Text.Contains(ModelName)))
                {
                    this.label_check_sel.Text = "XXXXXXXX";
                    this.label_check_sel.ForeColor = Color.FromArgb(204, 204, 204);
                    return false;
                }

                // For this chip ID the checksum leaves out the last 32 bytes; for every other chip
                // it covers all of databuf. The result is shown as eight hex digits in red.
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == GetCurChipID())                 //TS32F
                {
                    CalculateCrc32 = CRC32(databuf, 0, (uint)(databuf.Length - 32));
                }
                else
                {
                    CalculateCrc32 = CRC32(databuf, 0, (uint)(databuf.Length));
                }

                this.label_check_sel.Text = CalculateCrc32.ToString("X8");
                this.label_check_sel.ForeColor = Color.FromArgb(227, 23, 13);
            }
            else
            {
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == GetCurChipID())                 //TS32F
                {
                    CalculateCrc32 = CRC32(databuf, 0, (uint)(databuf.Length - 32));
                }
                else
                {
                    CalculateCrc32 = CRC32(databuf, 0, (uint)(databuf.Length));
                }

                // Compatible mode displays a four-digit CRC16 over all but the last 8 bytes and
                // keeps it in crc16_bit_dl for command bytes 165 and 166.
                crc16_bit_dl = (uint)CRC16(databuf, 0, (uint)(databuf.Length - 8));

                this.label_check_sel.Text = crc16_bit_dl.ToString("X4");
                this.label_check_sel.ForeColor = Color.FromArgb(227, 23, 13);
            }

            return true;
        }

        /// <summary>
        /// Nvr格式文件检测
        /// </summary> 
        /// <param name="path"></param>
        /// <returns></returns>
        public bool NvrFileCheck(string path)
        {
            // Accepts any existing file of at most 1536 bytes, an empty one included; its content
            // is not examined.
            if (!File.Exists(path))
            {
                return false;
            }

            byte[] binfile = File.ReadAllBytes(path);

            if (binfile.Length > 1536)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 底板文件检测
        /// </summary> 
        /// <param name="path"></param>
        /// <returns></returns>
        public bool BootFileCheck(string path)
        {
            // Accepts a firmware image whose 32 bytes at offset 0x2000 contain the expected marker
            // text. The fourth space-separated word there is shown as the file version, so a text
            // with fewer than four words is refused. In a file shorter than 0x2020 bytes the
            // unread bytes stay 0.
            if (false == File.Exists(path))
            {
                return false;
            }

            string str = null;
            String[] strarr;
            FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open);
            fs.Seek(0x2000, System.IO.SeekOrigin.Begin);
            
            byte[] databuf = new byte[32];
            fs.Read(databuf, 0, databuf.Length);
            int j;

            for (j = 0; j < databuf.Length; j++)
            {
                str += Convert.ToChar(databuf[j]);
            }
            if (!str.Contains("JS32-JSLINK") || (str.Split(' ').Length < 4))
            {
                fs.Close();
                label_FileVersions.Text = "XXXX";
                return false;
            }
            // The split is on spaces only, so the fourth word keeps everything up to the next
            // space, including any zero bytes that filled the rest of the 32-byte window; those
            // end up in the label text.
            strarr = str.Split(' ');
            label_FileVersions.Text = strarr[3];

            fs.Close();
            return true;
        }
        /// <summary>
        /// 类复写，截取HID插拔事件
        /// </summary> 
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // On WM_DEVICECHANGE it rescans and reconciles selectBurn: with no devices an open
            // link is marked closed; if the selected entry is gone it is marked closed; if it is
            // present but not open, the first listed device is connected. Every message, this one
            // included, then goes to the base handler.
            int Msg = m.Msg;
            if (Msg == WM_DEVICE_CHANGE)
            {
                gDeviceList.Clear();
                gDeviceList = ProcessDownload.Scan();
                if (gDeviceList.Count == 0)
                {
                    if(true == selectBurn.IsOpen)
                    {
                        selectBurn.IsOpen = false;
                        selectBurn.selectItemIndex = -1;
                        led1.Color1 = Color.Red;
                    }
                }
                else
                {                    
                    // Contains compares with the element type's Equals, so what counts as the same
                    // device depends on how HIDDevice.interfaceDetails defines equality.
                    if (false == gDeviceList.Contains(selectBurn.burnInfo))
                    {
                        selectBurn.IsOpen = false;
                        selectBurn.selectItemIndex = -1;
                        led1.Color1 = Color.Red;

                    }
                    else
                    {
                        if (false == selectBurn.IsOpen)
                        {
                            selectBurn.IsOpen = true;
                            selectBurn.selectItemIndex = 0;
                            // Reconnection always takes the first listed device and its path.
                            selectBurn.burnInfo = gDeviceList[0];

                            if (ProcessDownload.Connect(selectBurn.burnInfo.devicePath))
                            {
                                led1.Color1 = Color.Green;
                            }
                            else
                            {
                                selectBurn.IsOpen = false;
                                selectBurn.selectItemIndex = -1;
                                led1.Color1 = Color.Red;

                            }
                        }
                    }
                }

                // Runs after every rescan, and again sets selectBurn.burnInfo to the first device
                // whenever the list is not empty.
                UpdateDeviceCombox();
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// 初始化芯片内核系列及种类
        /// </summary> 
        public void init_combobox_chip_core()
        {

            // Lists two cores, restores the saved one and points chip_core_config_path at its
            // config. FindString matches the start of an item regardless of case, so a saved value
            // of c5 selects C51; a saved value that matches nothing falls back to the first item.
            // Setting SelectedIndex fires the core handler, which fills the series and chip lists.
            comboBox_chip_core_sel.Items.Clear();
            comboBox_chip_core_sel.Items.Add("CORTEX-M0");
            comboBox_chip_core_sel.Items.Add("C51");
            string stm = config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[9], config_path);

                if ("" == stm)
                {
                    comboBox_chip_core_sel.SelectedIndex = 0;
                    // Nothing saved yet: select and save the first core so later reads find a
                    // value.
                    config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[9], comboBox_chip_core_sel.Text, config_path);
                    stm = comboBox_chip_core_sel.Text;
                }
                else
                {
                    int index = comboBox_chip_core_sel.FindString(stm);
                    if ((index < 0) || (index >= comboBox_chip_core_sel.Items.Count))
                    {
                        comboBox_chip_core_sel.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox_chip_core_sel.SelectedIndex = index;
                    }
                }


            int sel_index;
            uint chip_flag = 0xffffffff;

            // The path is built from the saved text, not from the selected item: for a saved C51
            // it is ...\Driver\C51\C51_config.cfg.
            chip_core_config_path = dir + "\\Driver\\" + stm + "\\" + stm + "_config.cfg";
                if ("" != comboBox_chip_series_sel.Text)
                {
                    sel_index = 0;
                    chip_flag = 0xffffffff;
                    // The flag key is looked up at the series position plus one: the second
                    // series, index 1, reads ui_config_chip_flag_table[2]. GetCmd uses the same
                    // position plus one for its OTP and customer ID keys.
                    sel_index = comboBox_chip_series_sel.Items.IndexOf(comboBox_chip_series_sel.Text);
                    sel_index = sel_index + 1;
                    chip_flag = config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[sel_index], chip_core_config_path);

                    SetCurChipId(chip_flag);
                }        

        }
        /// <summary>
        /// 初始化窗体参数
        /// </summary> 
        public void config_ini()
        {
            // FileOperation must exist before anything else, because init_combobox_chip_core and
            // every handler it fires read and write settings through it.
            config_ini_file = new FileOperation();
            init_combobox_chip_core();

            //加载Bin文件
            string binfile = config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[4], config_path);
            // Only the saved path is listed. Setting SelectedIndex fires
            // comboBox_load_bin_file_SelectedIndexChanged, which saves the path and runs
            // BinFileCheck with its own message; the check just below then runs a second time.
            comboBox_load_bin_file.Items.Add(binfile);
            comboBox_load_bin_file.SelectedIndex = 0;

            if (Langue_English)
            {
                //验证Bin文件是否有效
                if (!BinFileCheck(comboBox_load_bin_file.Text))
                {
                    TextPrint("The default Bin file path does not exist or the Bin file format is incorrect！\r\n");
                }
                if (Versions == true)
                {
                    comboBox_OfflineModeSelect.Items.Add("Online download");
                    comboBox_OfflineModeSelect.Items.Add("Offline download");
                    comboBox_OfflineModeSelect.Items.Add("Downloading parameters");
                    comboBox_OfflineModeSelect.Items.Add("Download Code");

                    // The saved index is applied as it is; SelectedIndex throws
                    // ArgumentOutOfRangeException for any value outside 0 to 3 other than -1. The
                    // assignment fires the mode handler, which saves the same index back.
                    comboBox_OfflineModeSelect.SelectedIndex = config_ini_file.File_ReadInteger(IniCommon.config_node[4], IniCommon.ui_config_table[8], config_path);
                }
                else
                {
                    // Production builds list one mode and save index 0, so an index saved by a
                    // development build is overwritten.
                    comboBox_OfflineModeSelect.Items.Add("Offline download");
                    comboBox_OfflineModeSelect.SelectedIndex = 0;

                    config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[8], comboBox_OfflineModeSelect.SelectedIndex.ToString(), config_path);

                }


                download_idle_status = true;
                buttonSend.Text = "Download";
            }
            else
            {
                //验证Bin文件是否有效
                if (!BinFileCheck(comboBox_load_bin_file.Text))
                {
                    TextPrint("默认Bin文件路径不存在或Bin文件格式错误！\r\n");
                }
                if (Versions == true)
                {
                    comboBox_OfflineModeSelect.Items.Add("在线下载");
                    comboBox_OfflineModeSelect.Items.Add("离线下载");
                    comboBox_OfflineModeSelect.Items.Add("下载参数");
                    comboBox_OfflineModeSelect.Items.Add("下载Code");

                    comboBox_OfflineModeSelect.SelectedIndex = config_ini_file.File_ReadInteger(IniCommon.config_node[4], IniCommon.ui_config_table[8], config_path);
                }
                else
                {
                    comboBox_OfflineModeSelect.Items.Add("离线下载");
                    comboBox_OfflineModeSelect.SelectedIndex = 0;

                    config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[8], comboBox_OfflineModeSelect.SelectedIndex.ToString(), config_path);

                }

                download_idle_status = true;
                buttonSend.Text = "下载";
            }
        }

        /////////////////////////////////设备参数///////////////////////////////////
        /// <summary>
        /// 计算crc32
        /// </summary> 
        /// <param name="databuf"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public uint CRC32(byte[] databuf, uint offset, uint length)
        {
            // Bitwise CRC that shifts right, starts from 0xFFFFFFFF, XORs 0x1EDC6F41 after each
            // shifted-out 1 bit and inverts the result. It reads length bytes of databuf starting
            // at offset; a range past the end throws IndexOutOfRangeException, and a length of 0
            // returns 0 because the untouched start value is inverted.
            uint i, j;
            uint crc32 = 0xFFFFFFFF;
            for (i = 0; i < length; i++)
            {
                crc32 ^= databuf[i + offset];
                for (j = 0; j < 8; j++)
                {
                    if (0 != (crc32 & 1))
                    {
                        crc32 = (crc32 >> 1) ^ 0x1EDC6F41;
                    }
                    else
                    {
                        crc32 >>= 1;
                    }
                }
            }
            return ~crc32;
        }
        /// <summary>
        /// 计算crc16
        /// </summary> 
        /// <param name="databuf"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public int CRC16(byte[] databuf, uint offset, uint length)
        {
            // Right-shifting CRC16 with 0xA001, start value 0xFFFF and no final inversion, the
            // parameters of the common Modbus CRC, whose check value for the ASCII text 123456789
            // is 0x4B37. A length of 0 returns 0xFFFF.
            uint i, j;
            int crc16 = 0xFFFF;
            for (i = 0; i < length; i++)
            {
                crc16 ^= databuf[i];
                for (j = 0; j < 8; j++)
                {
                    if (0 != (crc16 & 1))
                    {
                        crc16 = (crc16 >> 1) ^ 0xa001;
                    }
                    else
                    {
                        crc16 >>= 1;
                    }
                }
            }
            return crc16;
        }

        /// <summary>
        /// 计算crc32  与CRC32算法一样 只是预制多项式不同
        /// </summary> 
        /// <param name="databuf"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public uint CRC32_HD(byte[] databuf, uint offset, uint length)
        {
            // The same loop as CRC32 with 0xEDB88320, the reflected form of the CRC-32 used by zip
            // and Ethernet; the ASCII text 123456789 gives 0xCBF43926.
            uint i, j;
            uint crc32 = 0xFFFFFFFF;
            for (i = 0; i < length; i++)
            {
                crc32 ^= databuf[i + offset];
                for (j = 0; j < 8; j++)
                {
                    if (0 != (crc32 & 1))
                    {
                        crc32 = (crc32 >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        crc32 >>= 1;
                    }
                }
            }
            return ~crc32;
        }

        /// <summary>
        /// 添加文件头
        /// </summary> 
        /// <param name="Len"></param>
        /// <param name="DataBuf"></param>
        /// <returns></returns>
        public bool AddFileHeader(int Len, ref byte[] DataBuf)
        {
            // Treats bytes 8 onward as the payload: the CRC32 of the Len bytes after offset 8 goes
            // little-endian into bytes 0 to 3 and Len into bytes 4 to 7. DataBuf must be at least
            // Len + 8 bytes long or the copy throws; Len 0x1234 gives 34 12 00 00 in bytes 4 to 7.
            uint CheckCrc32;
            byte[] databuf = new byte[Len];

            Array.Copy(DataBuf, 8, databuf , 0, Len);

            CheckCrc32 = CRC32(databuf, 0, (uint)Len);
            DataBuf[0] = (byte)(CheckCrc32 & 0xFF);
            DataBuf[1] = (byte)((CheckCrc32 >> 8) & 0xFF);
            DataBuf[2] = (byte)((CheckCrc32 >> 16) & 0xFF);
            DataBuf[3] = (byte)((CheckCrc32 >> 24) & 0xFF);
            DataBuf[4] = (byte)(Len & 0xFF);
            DataBuf[5] = (byte)((Len >> 8) & 0xFF);
            DataBuf[6] = (byte)((Len >> 16) & 0xFF);
            DataBuf[7] = (byte)((Len >> 24) & 0xFF);
            return true;
        }
        //////////////////////////////////////////////////////
        /// <summary>
        /// 打包cmd文件
        /// </summary> 
        /// <returns></returns>
        public bool GetCmd()
        {
            // Builds the command block: 256 bytes of settings, then a count byte at 256 and one
            // byte per step, so a 14-step sequence gives 256 + 1 + 14 = 271 bytes. Most fields are
            // read straight from config.cfg or the per-core config, each byte reading its key
            // again. Download-mode key 6 picks the sequence; an index with no case keeps the
            // previous table, and on the first call a null table makes the Length read below
            // throw, which start_download reports as a file failure.
            SetWorkModeTable(config_ini_file.File_ReadInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[6], config_path));

            uint DownCmdFile_len = (uint)(256 + WorkModeTable.Length + 1);   //cmd文件长度

            byte[] DownCmdFileBuf = new byte[DownCmdFile_len]; //cmd文件

            int i;
            for (i = 0; i < DownCmdFile_len; i++)
            {
                DownCmdFileBuf[i] = 0;
            }

            // Bytes 0 to 4 take the low bytes of five machine settings, in key order 0, 2, 3, 1, 4
            // rather than table order.
            DownCmdFileBuf[0] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[0], config_path) & 0xff);    //提醒IAP升级		需要进入BOOT标志
            DownCmdFileBuf[1] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[2], config_path) & 0xff);
            DownCmdFileBuf[2] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[3], config_path) & 0xff);
            DownCmdFileBuf[3] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[1], config_path) & 0xff);
            DownCmdFileBuf[4] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[4], config_path) & 0xff);
            // Byte 6 is the series position plus one, the same number used further down to pick
            // the OTP and customer ID keys; the second series gives 2.
            DownCmdFileBuf[6] = (byte)(comboBox_chip_series_sel.Items.IndexOf(comboBox_chip_series_sel.Text) + 1);  //芯片系列序号
            DownCmdFileBuf[7] = (byte)(((comboBox_chip_series_sel.Items.IndexOf(comboBox_chip_series_sel.Text) + 1) & 0xFF) >> 8);
            // Bytes 8 to 19 hold six 16-bit settings, each low byte first.
            DownCmdFileBuf[8] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[5], config_path) & 0xff);
            DownCmdFileBuf[9] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[5], config_path) >> 8 & 0xff);
            DownCmdFileBuf[10] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[10], config_path) & 0xff);    // 在线编程的accstep 
            DownCmdFileBuf[11] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[10], config_path) >> 8 & 0xff);

            DownCmdFileBuf[12] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[6], config_path) & 0xff);  //保留内核是否开启自动效验
            DownCmdFileBuf[13] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[6], config_path) >> 8 & 0xff);

            DownCmdFileBuf[14] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[7], config_path) & 0xff); //保留内核模式选择
            DownCmdFileBuf[15] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[7], config_path) >> 8 & 0xff);

            DownCmdFileBuf[16] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[8], config_path) & 0xff);
            DownCmdFileBuf[17] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[8], config_path) >> 8 & 0xff);

            DownCmdFileBuf[18] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[9], config_path) & 0xff);
            DownCmdFileBuf[19] = (byte)(config_ini_file.File_ReadInteger(IniCommon.config_node[7], IniCommon.ui_setting_config_machine_table[9], config_path) >> 8 & 0xff);

            // Byte 20 is the index of the first of six download-mode keys that reads 1; if none
            // does it stays 0. Keys reading 0, 0, 1, 1 give 2.
            for (int k = 0; k < 6; k++)
            {
                if (config_ini_file.File_ReadInteger(IniCommon.config_node[8], IniCommon.ui_setting_config_download_mode_table[k], config_path) == 1)
                {
                    DownCmdFileBuf[20] = (byte)k;
                    break;
                }

            }



            // Bytes 24 to 27 carry the count little-endian: the header limit if there is one,
            // otherwise fm.num; 500 gives F4 01 00 00.
            DownCmdFileBuf[24] = (byte)(write_timers_limit & 0xFF);
            DownCmdFileBuf[25] = (byte)((write_timers_limit >> 8) & 0xFF);
            DownCmdFileBuf[26] = (byte)((write_timers_limit >> 16) & 0xFF);
            DownCmdFileBuf[27] = (byte)((write_timers_limit >> 24) & 0xFF);
            if (fm != null)
            {
                if (write_timers_limit == 0)
                {
                    ProduceCount = fm.num;
                    DownCmdFileBuf[24] = (byte)(ProduceCount & 0xFF);
                    DownCmdFileBuf[25] = (byte)((ProduceCount >> 8) & 0xFF);
                    DownCmdFileBuf[26] = (byte)((ProduceCount >> 16) & 0xFF);
                    DownCmdFileBuf[27] = (byte)((ProduceCount >> 24) & 0xFF);
                }
            }

            /////////////////////////////////////////////////////////////////

            int len = config_chip_core.Length;
            // The core name fills bytes 32 onward, cut to 19 characters plus a terminating 0 so it
            // ends by byte 51; C51 gives 43 35 31 00. Bytes 28 to 31 before it hold chip_core_type
            // little-endian.
            if (len > 19)
            {
                len = 19;
            }
            uint chip_core_type = 0;
            chip_core_type = (uint)this.chip_core_type;
            DownCmdFileBuf[28] = (byte)(chip_core_type & 0xff);    //chip_core_type
            DownCmdFileBuf[29] = (byte)(chip_core_type >> 8 & 0xff);
            DownCmdFileBuf[30] = (byte)(chip_core_type >> 16 & 0xff);
            DownCmdFileBuf[31] = (byte)(chip_core_type >> 24 & 0xff);

            char[] char_buf = new char[len];
            char_buf = config_chip_core.ToCharArray();
            for (int i2 = 0; i2 < len; i2++)
            {
                // Only the low 8 bits of each character are kept, so only an ASCII name arrives
                // intact.
                DownCmdFileBuf[32 + i2] = System.Convert.ToByte(char_buf[i2] & 0xFF);
            }
            DownCmdFileBuf[32 + len] = System.Convert.ToByte('\0');

            //OTP相关参数
            DownCmdFileBuf[52] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path)) & 0xFF);
            // Bytes 52 to 55 hold the chip flag for the selected series, low byte first, looked up
            // with the number stored in bytes 6 and 7 and read again for each byte.
            DownCmdFileBuf[53] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 8) & 0xFF);
            DownCmdFileBuf[54] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 16) & 0xFF);
            DownCmdFileBuf[55] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 24) & 0xFF);

            //芯片系列名称
            int chip_series_name_len = comboBox_chip_series_sel.Text.Length;
            // The series name goes into bytes 60 onward, cut to 23 characters plus a 0, ending by
            // byte 83. Bytes 56 to 59 start at 0, and byte 56 becomes 1 when the name begins with
            // the two letters tested below; that test reads two characters, so a shorter name
            // throws and the run is not started.
            if (chip_series_name_len > 23)
            {
                chip_series_name_len = 23;
            }
            char[] char_chip_series_buff = new char[chip_series_name_len];

            DownCmdFileBuf[56] = 0x00;
            DownCmdFileBuf[57] = 0x00;
            DownCmdFileBuf[58] = 0x00;
            DownCmdFileBuf[59] = 0x00;  // 默认关闭

            char_chip_series_buff = comboBox_chip_series_sel.Text.ToCharArray();


            if ((char_chip_series_buff[0] == 'T') && (char_chip_series_buff[1] == 'S'))
            {
                DownCmdFileBuf[56] = 0x01;//启用芯片序列号读取
            }

            for (int i2 = 0; i2 < chip_series_name_len; i2++)
            {
                DownCmdFileBuf[60 + i2] = System.Convert.ToByte(char_chip_series_buff[i2] & 0xFF);
            }
            DownCmdFileBuf[60 + chip_series_name_len] = System.Convert.ToByte('\0');

            //几个关于OTP区的内存地址
            DownCmdFileBuf[84] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[12], IniCommon.ui_config_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path)) & 0xFF);
            // Bytes 84 to 87 and 88 to 91 hold two 32-bit values from the customer ID tables for
            // this series, low byte first.
            DownCmdFileBuf[85] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[12], IniCommon.ui_config_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 8) & 0xFF);
            DownCmdFileBuf[86] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[12], IniCommon.ui_config_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 16) & 0xFF);
            DownCmdFileBuf[87] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[12], IniCommon.ui_config_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 24) & 0xFF);
            DownCmdFileBuf[88] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[13], IniCommon.ui_config_addr_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path)) & 0xFF);
            DownCmdFileBuf[89] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[13], IniCommon.ui_config_addr_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 8) & 0xFF);
            DownCmdFileBuf[90] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[13], IniCommon.ui_config_addr_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 16) & 0xFF);
            DownCmdFileBuf[91] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[13], IniCommon.ui_config_addr_customer_id_table[DownCmdFileBuf[6] | ((DownCmdFileBuf[7] << 8) & 0xff00)], chip_core_config_path) >> 24) & 0xFF);

            //是否启用Watch Dog
            DownCmdFileBuf[92] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[5], IniCommon.ui_setting_config_system_table[5], config_path)) & 0x01);

            //在线编程保留字节传参

            DownCmdFileBuf[112] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], config_path)) & 0xFF);
            // Byte 92 above keeps only bit 0 of a system setting. Bytes 112 to 115 and 120 to 127
            // take a 32-bit and a 64-bit rolling-code value, each low byte first; bytes 116 to 119
            // stay 0.
            DownCmdFileBuf[113] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], config_path) >> 8) & 0xFF);
            DownCmdFileBuf[114] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], config_path) >> 16) & 0xFF); //启动重置模式
            DownCmdFileBuf[115] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[0], config_path) >> 24) & 0xFF);

            DownCmdFileBuf[120] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path)) & 0xFF);
            DownCmdFileBuf[121] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 8) & 0xFF);
            DownCmdFileBuf[122] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 16) & 0xFF);
            DownCmdFileBuf[123] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 24) & 0xFF);
            DownCmdFileBuf[124] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 32) & 0xFF);
            DownCmdFileBuf[125] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 40) & 0xFF); //下载ID头段号
            DownCmdFileBuf[126] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 48) & 0xFF);
            DownCmdFileBuf[127] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[1], config_path) >> 56) & 0xFF); //下载ID头值

            // Bytes 132 to 135 and 136 to 143 repeat that pattern for the next two rolling-code
            // keys.
            DownCmdFileBuf[132] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], config_path)) & 0xFF);
            DownCmdFileBuf[133] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], config_path) >> 8) & 0xFF);
            DownCmdFileBuf[134] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], config_path) >> 16) & 0xFF);
            DownCmdFileBuf[135] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[2], config_path) >> 24) & 0xFF);
            DownCmdFileBuf[136] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path)) & 0xFF);
            DownCmdFileBuf[137] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 8) & 0xFF);
            DownCmdFileBuf[138] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 16) & 0xFF);
            DownCmdFileBuf[139] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 24) & 0xFF);
            DownCmdFileBuf[140] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 32) & 0xFF);
            DownCmdFileBuf[141] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 40) & 0xFF);
            DownCmdFileBuf[142] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 48) & 0xFF);
            DownCmdFileBuf[143] = (byte)((config_ini_file.File_ReadHex_64(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[3], config_path) >> 56) & 0xFF);


            // Bytes 148 to 152 take the low byte of the next five rolling-code keys.
            DownCmdFileBuf[148] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[4], config_path)) & 0xFF);
            DownCmdFileBuf[149] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[5], config_path)) & 0xFF);
            DownCmdFileBuf[150] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[6], config_path)) & 0xFF);
            DownCmdFileBuf[151] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[7], config_path)) & 0xFF);
            DownCmdFileBuf[152] = (byte)((config_ini_file.File_ReadHex(IniCommon.config_node[14], IniCommon.ui_setting_config_rolling_code_table[8], config_path)) & 0xFF);

            // With a settings dialog, bytes 153 and 154 take its two save flags and 156 to 163 its
            // two save addresses, low byte first; without one only the flags are set to 0, and the
            // addresses keep the zeros from allocation.
            if (fm != null)
            {
                DownCmdFileBuf[153] = fm.barcode_save_en;
                DownCmdFileBuf[154] = fm.crc32_save_en;
                DownCmdFileBuf[156] = (byte)((fm.barcode_save_address) & 0xFF);
                DownCmdFileBuf[157] = (byte)((fm.barcode_save_address >> 8) & 0xFF);
                DownCmdFileBuf[158] = (byte)((fm.barcode_save_address >> 16) & 0xFF);
                DownCmdFileBuf[159] = (byte)((fm.barcode_save_address >> 24) & 0xFF);
                DownCmdFileBuf[160] = (byte)((fm.crc32_save_address) & 0xFF);
                DownCmdFileBuf[161] = (byte)((fm.crc32_save_address >> 8) & 0xFF);
                DownCmdFileBuf[162] = (byte)((fm.crc32_save_address >> 16) & 0xFF);
                DownCmdFileBuf[163] = (byte)((fm.crc32_save_address >> 24) & 0xFF);
            }
            else
            {
                DownCmdFileBuf[153] = 0;
                DownCmdFileBuf[154] = 0;
            }
            // Compatible mode sets byte 164 and stores crc16_bit_dl high byte first in 165 and
            // 166, the opposite order to the other fields: 0xABCD gives AB CD.
            if (true == checkBox_compatible_mode.Checked)
            {
                DownCmdFileBuf[164] = 1;//改变填写入参的方式
                DownCmdFileBuf[165] = (byte)((crc16_bit_dl >> 8) & 0xFF);
                DownCmdFileBuf[166] = (byte)(crc16_bit_dl  & 0xFF);

            }

            // The step count and the steps follow the 256-byte settings area, each step written as
            // its enum value in one byte.
            DownCmdFileBuf[256] = (byte)(WorkModeTable.Length & 0xFF);
            for (int j = 0; j < WorkModeTable.Length; j++)
            {
                DownCmdFileBuf[256 + j + 1] = (byte)WorkModeTable[j];
            }

            // The CRC covers the whole block, count and steps included, and goes to GetFile
            // together with it.
            uint crc32 = CRC32(DownCmdFileBuf, 0, DownCmdFile_len);

            if (false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CMD, crc32, DownCmdFileBuf))
            {
                return false;
            }

            return true;
        }
        ///////////////////////////////////////////////////////////////

        /// <summary>
        /// 分配各文件在存储区中的偏移地址
        /// </summary> 
        /// <param name="Index"></param>
        /// <param name="filelen"></param>
        /// <returns></returns>
        public bool StructureTable(TYPE_DOWNLOADE_FILE_INDEX Index, int filelen)
        {
            // Places one FLASH file in the 16-byte table. Slot k (4 bytes, little-endian) holds
            // the start offset of the file with index FLASH_FILE_NVR + k, and only indices below
            // FLASH_FILE_TOTAL have a slot. The file's own slot must already be set (not -1). Its
            // length, rounded up to 4 KiB, is added to that start and written as the start of the
            // next slot, so files have to be placed in slot order.
            if ((Index < TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR )||
                 (Index >= TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL))
            {
                return false;
            }

            // Worked example: a slot holding start 0x10000 and a 5000-byte file give 5000 + 4095 =
            // 9095, which divided by 4096 is 2, times 4096 is 8192, so the next slot gets 0x12000.
            // A 4096-byte file adds exactly 4096.
            int add_offset = (int)Index - (int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR;
            int pre_offset = BitConverter.ToInt32(table, add_offset * 4);

            if (-1 == pre_offset)
            {
                return false;
            }

            // A zero length writes 0 into the file's own slot; nothing is added below, so the next
            // slot receives the old start value unchanged.
            if (0 == filelen)
            {
                table[add_offset * 4 + 0] = 0x00;
                table[add_offset * 4 + 1] = 0x00;
                table[add_offset * 4 + 2] = 0x00;
                table[add_offset * 4 + 3] = 0x00;
            }

            pre_offset += ((filelen + (4096 - 1)) / 4096) * 4096;   //4k对齐

            //存储大小默认为4M
            if ((uint)pre_offset >= ((4 * 1024) << 10))
            {
                // The limit is 4 MiB, 4194304 bytes: a file that would end at or beyond it is
                // refused, so a start of 0x3F0000 plus 65536 bytes, ending exactly at 0x400000,
                // fails.
                return false;
            }

            //code地址为0，不需要添加下一地址
            if (Index != TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE)
            {
                // The code file writes no next slot, though its end is still checked against the 4
                // MiB limit above.
                table[(add_offset + 1) * 4 + 0] = (byte)( pre_offset        & 0xFF);
                table[(add_offset + 1) * 4 + 1] = (byte)((pre_offset >> 8)  & 0xFF);
                table[(add_offset + 1) * 4 + 2] = (byte)((pre_offset >> 16) & 0xFF);
                table[(add_offset + 1) * 4 + 3] = (byte)((pre_offset >> 24) & 0xFF);
            }

            return true;
        }
        /// <summary>
        /// 打包配置文件
        /// </summary> 
        /// <returns></returns>
        public bool GetNvr()
        {
            // Packs the NVR region. Normally it is bin_file_nvr_len bytes right after the header,
            // using the values BinFileCheck set; in compatible mode it is the start of the
            // separate NVR file, or all 0xFF when that file does not exist. A file shorter than
            // the region makes Array.Copy throw, which start_download reports.
            string configbinpath = comboBox_load_bin_file.Text;

            if (!File.Exists(configbinpath))
            {
                return false;
            }


            byte[] NvrDataBuf = new byte[bin_file_nvr_len];
            byte[] binfile;
            int j;

            if (false == checkBox_compatible_mode.Checked)
            {
                binfile = File.ReadAllBytes(configbinpath);
                Array.Copy(binfile, bin_header_len, NvrDataBuf, 0, NvrDataBuf.Length);
            }
            else
            {
                if (File.Exists(comboBox_load_nvr_file.Text))
                {
                    binfile = File.ReadAllBytes(comboBox_load_nvr_file.Text);
                    Array.Copy(binfile, 0, NvrDataBuf, 0, NvrDataBuf.Length);
                }
                else
                {
                    for (j = 0; j < bin_file_nvr_len; j++)
                    {
                        NvrDataBuf[j] = 0xFF;
                    }
                }
            }

            uint nvr_crc32 = CRC32(NvrDataBuf, 0, (uint)NvrDataBuf.Length);
           
            if (false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR, nvr_crc32, NvrDataBuf))
            {
                return false;
            }

            // The NVR slot always reserves 8192 bytes, whatever bin_file_nvr_len is, so a
            // 1536-byte region still moves the next start by two 4 KiB pages.
            if (false == StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR, 8192))
            {
                return false;
            }

            //配置文件上传完成
            return true;
        }
        /// <summary>
        /// 打包Driver文件
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool GetDriver(TYPE_DOWNLOADE Type)
        {
            // Loads Driver\<core>\<series>\<series>_driver.bin under the startup folder, where
            // core is config_chip_core from the core config, not the combo text. A DAP run
            // registers it as the DAP driver with no table slot; otherwise it goes to flash with a
            // slot sized from its length.
            config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path);
            byte[] databuf;
            int Len;
            string DriverFilePath = Application.StartupPath + "\\Driver\\" + config_chip_core + "\\" + comboBox_chip_series_sel.Text + "\\" + comboBox_chip_series_sel.Text + "_driver.bin";

            if (Langue_English)
            {
                if (!File.Exists(DriverFilePath))
                {
                    TextPrint("Driver cannot be found" + "" + "\r\n");
                    return false;
                }
            }
            else
            {
                if (!File.Exists(DriverFilePath))
                {
                    TextPrint("找不到Driver" + "" + "\r\n");
                    return false;
                }
            }

            databuf = File.ReadAllBytes(DriverFilePath);
            Len = databuf.Length;

            uint Crc32;
            Crc32 = CRC32(databuf, 0, (uint)Len);

            if (Type == TYPE_DOWNLOADE.DAP)
            {
                if( false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_DRIVER, Crc32, databuf))
                {
                    return false;
                }
            }
            else
            {
                if( false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER, Crc32, databuf))
                {
                    return false;
                }

                if (false == StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER, Len))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 打包Code文件
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool GetCode(TYPE_DOWNLOADE Type)
        {

            // For headed images the code is what follows header and NVR: a 10000-byte file with a
            // 128-byte header and 1536 bytes of NVR gives 8336 bytes. The code's own CRC goes to
            // GetFile, while the label is set again from a CRC over NVR plus code, the same value
            // BinFileCheck showed.
            config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path);
            int Len;
            uint Crc32=0;
            uint CalculateCrc32 = 0;
            string bin_file_path = comboBox_load_bin_file.Text;

            if (!File.Exists(bin_file_path))
            {
                return false;
            }

            byte[] databuf = File.ReadAllBytes(bin_file_path);
            byte[] CodeDataBuf;

            if (false == checkBox_compatible_mode.Checked)
            {
                // A file no longer than header plus NVR gives a negative length, and the
                // allocation below throws. start_download reports that as a file error.
                Len = databuf.Length-(bin_file_nvr_len+bin_header_len);
                CodeDataBuf = new byte[Len];
                Array.Copy(databuf, bin_file_nvr_len + bin_header_len, CodeDataBuf, 0, Len);
                //计算Code的crc32
                Crc32 = CRC32(CodeDataBuf, 0, (uint)Len);

                //非定制升级
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == GetCurChipID())//TS32F 
                {
                    CalculateCrc32 = CRC32(databuf, (uint)bin_header_len, (uint)(databuf.Length - bin_header_len - 32));
                }
                else
                {
                    CalculateCrc32 = CRC32(databuf, (uint)bin_header_len, (uint)(databuf.Length - bin_header_len));

                }

 
                this.label_check_sel.Text = CalculateCrc32.ToString("X8");
                this.label_check_sel.ForeColor = Color.FromArgb(227, 23, 13);

            }
            else
            {
                // Compatible mode sends the whole file as code. The copy starts at bin_header_len,
                // which BinFileCheck sets to 0 in this mode, so the two have to agree for the copy
                // to stay within the file.
                Len = databuf.Length;
                CodeDataBuf = new byte[Len];
                Array.Copy(databuf, bin_header_len, CodeDataBuf, 0, Len);
                Crc32 = CRC32(CodeDataBuf, 0, (uint)Len);
                uint  crc16_dl = (uint)CRC16(CodeDataBuf, 0, (uint)(databuf.Length - 8));

                this.label_check_sel.Text = crc16_dl.ToString("X4");
                this.label_check_sel.ForeColor = Color.FromArgb(227, 23, 13);

            }


            // A DAP run registers the code without a table slot; a flash run also places it
            // through StructureTable.
            if (Type == TYPE_DOWNLOADE.DAP)
            {
                if (false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_CODE, Crc32, CodeDataBuf))
                {
                    return false;
                }
            }
            else
            {
                if (false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE, Crc32, CodeDataBuf))
                {
                    return false;
                }

                if (false == StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE, Len))
                {
                    return false;
                }     
            }
            return true;
        }
        /// <summary>
        /// 打包short文件
        /// </summary>
        /// <returns></returns>
        public bool GetShort()
        {

            // Loads Driver\<core>\<series>\<chip>_short.bin, named after the chip selection rather
            // than the series. When that file does not exist it returns false with no message of
            // its own; GetDownloadFile prints one.
            config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[1], config_path);
            byte[] databuf;
            int Len;
            string ShortFilePath;
            ShortFilePath = Application.StartupPath + "\\Driver\\" + config_chip_core + "\\" + comboBox_chip_series_sel.Text + "\\" + comboBox_chip_sel.Text + "_short.bin";

            if (!File.Exists(ShortFilePath))
            {
                return false;
            }


            databuf = File.ReadAllBytes(ShortFilePath);
            Len = databuf.Length;

            uint Crc32;
            Crc32 = CRC32(databuf, 0, (uint)Len);


            if (false == ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT, Crc32, databuf))
            {
                return false;
            }

            if (false == StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT, Len))
            {
                return false;
            }
            return true;
        }
     
        /// <summary>
        /// 烧写配置表
        /// </summary> 
        /// <returns></returns>
        public bool GetTable()
        {
            // Sends the 16-byte offset table once all four slots are placed. In the custom
            // sequence the NVR, driver, short and code packers run before this and StructureTable
            // writes the slots as they go; a slot still at -1 means a step did not place its
            // successor, and nothing is sent.
            int TableLen = 4;
            for (int i = 0; i < TableLen; i++)
            {
                int data = BitConverter.ToInt32(table, i * 4);
                if (data == -1)
                {
                    return false;
                }
            }
            uint Crc32 = CRC32(table, 0, (uint)(TableLen * 4));

            if (!ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE, Crc32, table))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 打包固件
        /// </summary> 
        /// <returns></returns>
        public bool GetApp()
        {
            // Packs the upgrade image unchanged, whole file and CRC32, with no header parsing;
            // button_Update_Click has already run BootFileCheck on it before this point.
            byte[] databuf;
            int Len;
            string FilePath = comboBox_BootBin.Text;

            if (!File.Exists(FilePath))
            {
                if (Langue_English)
                {
                    TextPrint("Failed to open the upgrade file. Procedure\r\n");
                }
                else
                {
                    TextPrint("打开升级文件失败\r\n");
                }
                return false;
            }

            databuf = File.ReadAllBytes(FilePath);
            Len = databuf.Length;

            uint Crc32;
            Crc32 = CRC32(databuf, 0, (uint)Len);

            if (!ProcessDownload.GetFile(TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_DRIVER, Crc32, databuf))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Packs what the run type needs and stops at the first failure with a log message. DAP:
        /// driver and code only. Custom: the command block unless the mode index is 3, and unless
        /// it is 2 the NVR, driver, short, code and table, in that order, because each
        /// StructureTable call writes the slot the next file starts from and the table is sent
        /// last. BOOT: only the upgrade image.
        /// </summary>
        public bool GetDownloadFile(TYPE_DOWNLOADE Type)
        {
            if (Type == TYPE_DOWNLOADE.DAP)//DAP下载
            {
                if (!GetDriver(Type))
                {
                    TextPrint("DAP Get Driver error！\r\n");
                    return false;
                }
                if (!GetCode(Type))
                {
                    TextPrint("DAP Get Code error！\r\n");
                    return false;
                }
            }
            if (Type == TYPE_DOWNLOADE.Custom)  //自定义下载
            {
                if ((comboBox_OfflineModeSelect.SelectedIndex != 3))
                {

                    if (!GetCmd())  //cmd
                    {
                        TextPrint("Custom Get Cmd error！\r\n");
                        return false;
                    }
                }


                if (comboBox_OfflineModeSelect.SelectedIndex != 2)
                {
                    if (!GetNvr())
                    {
                        TextPrint("Custom Get Nvr error！\r\n");
                        return false;
                    }
                    if (!GetDriver(Type))
                    {
                        TextPrint("Custom Get Driver error！\r\n");
                        return false;
                    }
                    if (!GetShort())
                    {
                        TextPrint("Custom Get Short error！\r\n");
                        return false;
                    }
                    if (!GetCode(Type))
                    {
                        TextPrint("Custom Get Code error！\r\n");
                        return false;
                    }
                    if (!GetTable())
                    {
                        TextPrint("Custom Get Table error！\r\n");
                        return false;
                    }
                }
            }

            if (Type == TYPE_DOWNLOADE.BOOT)  //升级固件
            {
                if (!GetApp())
                {
                    TextPrint("Boot Get App error！\r\n");
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Picks the step sequence for mode index cnt from the core and chip ID. The case comments
        /// name the modes: 0 whole chip, 1 program, 2 single-line upgrade, 3 empty check, 4 NVR
        /// operation, 5 read CRC16. Cortex-M0 is tried against three chip groups and then a general
        /// set, C51 against one chip and then a general set, and any other core uses the last
        /// switch. An index with no case leaves WorkModeTable as it was.
        /// </summary>
        public void SetWorkModeTable(int cnt)
        {
            config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path);
            if (TYPE_ENUM_CHIP_CORE.CHIP_CORE_CORTEX_M0 == this.GetCurChipCore())
            {
                // CHIP_ID_TS32FX shares its value with CHIP_ID_JSH300X, so both take this branch.
                // Here the code is erased, programmed and verified before the NVR steps, and
                // single-line upgrade ends in WORK_STATUS_SINGLE_LINE_SUCCESS.
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX == GetCurChipID())
                {
                    switch (cnt)
                    {
                        case 0:         //全片烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_SHORT, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 1:         //程序烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 2:         //单线升级
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_UPGRADE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_SUCCESS
                                                                                            };
                            break;
                        case 3:         //空片检测
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 4:         //CM0内核NVR烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 5:         //Crc16读取
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                    }
                    return;
                }
            }
            if (TYPE_ENUM_CHIP_CORE.CHIP_CORE_CORTEX_M0 == this.GetCurChipCore())
            {
                // This chip's sequences erase no NVR before programming it, and after NVR
                // programming they reset the chip and load the driver again before verifying the
                // NVR; none of them has a rolling-code step.
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == GetCurChipID())
                {
                    switch (cnt)
                    {
                        case 0:         //全片烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_SHORT, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 1:         //程序烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET,                                                                                                

                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET,                                                                                                
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 2:         //单线升级
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_UPGRADE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_SUCCESS
                                                                                            };
                            break;
                        case 3:         //空片检测
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 4:         //CM0内核NVR烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 5:         //Crc16读取
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                    }
                    return;
                }
            }


            if (TYPE_ENUM_CHIP_CORE.CHIP_CORE_CORTEX_M0 == this.GetCurChipCore())
            {
                // For this group the NVR is erased, programmed and verified before the code, and
                // single-line upgrade ends in WORK_STATUS_SUCCESS.
                if ((GetCurChipID() == (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010) || (GetCurChipID() == (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T030) || (GetCurChipID() == (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T031) || (GetCurChipID() == (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T030_1) || (GetCurChipID() == (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32T0C0))
                {
                    switch (cnt)
                    {
                        case 0:         //全片烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,  //操作NVR存储区LOCK锁
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET,          //芯片复位
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_SHORT, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE,       
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 1:         //程序烧录  
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE,                                                                                                
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 2:         //单线升级
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_UPGRADE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS
                                                                                            };
                            break;
                        case 3:         //空片检测
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 4:         //CM0内核NVR烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 5:         //Crc16读取
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                    }
                    return;
                }

                // Any other Cortex-M0 chip, cur_chip_id still at 0xffffffff included, gets the
                // same sequences as the group above.
                switch (cnt)
                {
                    case 0:         //全片烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_SHORT, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                        break;
                    case 1:         //程序烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE,                                                                                                
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                        break;
                    case 2:         //单线升级
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_UPGRADE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS
                                                                                            };
                        break;
                    case 3:         //空片检测
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                    case 4:         //CM0内核NVR烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                            TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                    case 5:         //Crc16读取
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                }
                return;
            }


            if (TYPE_ENUM_CHIP_CORE.CHIP_CORE_C51 == this.GetCurChipCore())
            {
                // C51 sequences download neither short loader nor driver and have no case 2, so a
                // single-line index keeps the previous table.
                if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS8L810 == this.GetCurChipID())
                {
                    switch (cnt)
                    {
                        case 0:         //全片烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 1:         //程序烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE,                                                                                                
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                            break;
                        case 3:         //空片检测
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                               TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 4:         //CM0内核NVM烧录
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                        case 5:         //Crc16读取
                            WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                            break;
                    }
                    return;
                }

                // Other C51 chips get the same steps as the chip above.
                switch (cnt)
                {
                    case 0:         //全片烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                        break;
                    case 1:         //程序烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                        break;
                    case 3:         //空片检测
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                    case 4:         //CM0内核NVR烧录
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                    case 5:         //Crc16读取
                        WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                        break;
                }
                return;
            }

            // Cores other than the two tested, RISC-V and the -1 of an unknown core string
            // included, fall through to these, which match the general Cortex-M0 sequences.
            switch (cnt)
            {
                case 0:         //全片烧录
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_SHORT, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                    break;
                case 1:         //程序烧录
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_RESET, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_CHIP_SEASE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_NVR_VERIFY, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_PROGRAM, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_VERIFY,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_ROLLING_CODE_SAVE,
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS };
                    break;
                case 2:         //单线升级
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{ 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SINGLE_LINE_UPGRADE, 
                                                                                                TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS
                                                                                            };
                    break;
                case 3:         //空片检测
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_DOWNLOAD_DRIVER,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHIP_EMPTY_CHECK,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                    break;
                case 4:         //CM0内核NVR烧录
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CMD_NVR_CHIP_SEASE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                    break;
                case 5:         //Crc16读取
                    WorkModeTable = new TYPE_ENUM_PROGRAMMER_WORK_STATUS[]{
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ONLINE,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_CHECK_CHIP_ID,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_READ_CHIP_CRC16,
                        TYPE_ENUM_PROGRAMMER_WORK_STATUS.WORK_STATUS_SUCCESS};
                    break;
            }

        }


        /// <summary>
        /// 生产计数器初始化
        /// </summary> 
        /// <returns></returns>
        public void ProduceCount_Init()
        {

            // Creates a settings dialog if none exists yet, then sets and displays ProduceCount by
            // the same rule BinFileCheck uses: the header limit if non-zero, otherwise fm.num.
            if (fm == null)
            {
                fm = new SettingFrom(0, Langue_English);
            }

            if (write_timers_limit == 0)
            {
                ProduceCount = fm.num;
            }
            else
            {
                ProduceCount = write_timers_limit;
            }

            if (0 == ProduceCount)
            {
                if (Langue_English)
                {
                    label_DownloadCnt.Text = "Infinite";
                }
                else
                {
                    label_DownloadCnt.Text = "无限次";
                }
            }
            else
            {
                label_DownloadCnt.Text = Convert.ToString(ProduceCount);
            }

        }

        /// <summary>
        /// 控件：烧录主按钮点击查询属性并检查bin文件是否存在
        /// </summary> 
        private void buttonSend_Click(object sender, System.EventArgs e)
        {

             //查询当前设置为DAP下载还是量产下载
            // A click during a run only cancels it: the work type and the checks below are for a
            // new run, and leave the running one alone.
            if ((true == download_idle_status) && (comboBox_OfflineModeSelect.SelectedIndex == 0) && (Versions == true))//DAP下载
            {
                ProcessDownload.GetDownloadeWorkStatus(TYPE_DOWNLOADE.DAP);
            }
            else if (true == download_idle_status)                    //自定义下载
            {
                ProcessDownload.GetDownloadeWorkStatus(TYPE_DOWNLOADE.Custom);
            }

            if ((true == download_idle_status) && (false == selectBurn.IsOpen))
            {
                if (Langue_English)
                {
                    TextPrint("Device is not linked, cannot download! Please check whether the device is connected properly！\r\n");
                }
                else
                {
                    TextPrint("设备未链接，无法下载！请检查设备是否正常链接！\r\n");
                }
                return;
            }

            // Cleared on every click so ControlDisable leaves this button enabled to act as
            // Cancel.
            BootUpgradeStatus = false;  //升级下载

            //Bin文件有效检测
            if ((true == download_idle_status) && !BinFileCheck(comboBox_load_bin_file.Text))        //验证Bin文件是否有效
            {
                if (Langue_English)
                {
                    TextPrint("The bin file format is incorrect！\r\n");
                }
                else
                {
                    TextPrint("选择的bin文件格式错误！\r\n");
                }
                return;
            }

            // download_idle_status true means idle, so the click starts a run; otherwise the same
            // button cancels the running one. ButtonDownload(false) from the worker also sets it
            // back to true.
            if (true == download_idle_status)
            {
                // The running state is set before packing, and a false from start_download undoes
                // it, because no worker was started that could report back.
                ControlDisable();
                skinProgressBar_course.Value = 0;
                download_idle_status = false;
                if (Langue_English)
                {
                    buttonSend.Text = "Cancel";
                }
                else
                {
                    buttonSend.Text = "取消";
                }
                if (false == start_download())
                {
                    ControlEnable();
                    download_idle_status = true;
                    if (Langue_English)
                    {
                        buttonSend.Text = "Download";
                    }
                    else
                    {
                        buttonSend.Text = "下载";
                    }
                }
            }
            else
            {
                // The form returns to idle before the worker is told to stop, so the button reads
                // Download at once even while the worker is still finishing.
                ControlEnable();
                skinProgressBar_course.Value = 0;
            
                download_idle_status = true;
                if (Langue_English)
                {
                    buttonSend.Text = "Download";
                }
                else
                {
                    buttonSend.Text = "下载";
                }

                cancel_download();
            }
        }

        /// <summary>
        /// 浏览并验证Bin文件是否有效
        /// </summary> 
        private void button_load_file_Click(object sender, EventArgs e)
        {
            // The chosen path goes into the combo text before the check, so a rejected file still
            // shows there, but only a file that passes is saved to config.cfg and added to the
            // list.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "BIN文件|*.bin";
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                string fileName = fileDialog.FileName;
                comboBox_load_bin_file.Text = fileDialog.FileName;


                if (!BinFileCheck(fileName))
                {
                    if (Langue_English)
                    {
                        TextPrint("The bin file format is incorrect！\r\n");
                    }
                    else
                    {
                        TextPrint("选择的bin文件格式错误！\r\n");
                    }
                    return;
                }
                else
                {
                    if (Langue_English)
                    {
                        TextPrint("Successful selection！\r\n");
                    }
                    else
                    {
                        TextPrint("选择bin文件成功！\r\n");
                    }
                }
                


                config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[4], fileDialog.FileName, config_path);


                if (!comboBox_load_bin_file.Items.Contains(comboBox_load_bin_file.Text))
                {
                    comboBox_load_bin_file.Items.Add(comboBox_load_bin_file.Text);
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Select error！\r\n");
                }
                else
                {
                    TextPrint("选择bin文件失败！\r\n");
                }
            }
            
        }
        /// <summary>
        /// 点击菜单栏HELP二级菜单
        /// </summary> 
        private void ToolStripMenuItem_help_Click(object sender, EventArgs e)
        {
            // Picks the help file by language from the Help folder and opens it with
            // Process.Start; a failure to start shows the exception text in a message box.
            string helpFile;
            if (Langue_English)
            {
                helpFile = dir + "\\Help\\SELVEREN-Link help document.pdf";
            }
            else
            {
                helpFile = dir + "\\Help\\SELVEREN-Link帮助文档.pdf";
            }
            if (File.Exists(helpFile))
            {
                try
                {
                    System.Diagnostics.Process.Start(helpFile);
                    if (Langue_English)
                    {
                        TextPrint("Open help document......" + "\r\n");
                    }
                    else
                    {
                        TextPrint("打开help文件......" + "\r\n");
                    }
                }
                catch (System.Exception ex)
                {
                    if (Langue_English)
                    {
                        MessageBox.Show(ex.Message, "Tip", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Failed to open the help document. Procedure！\r\n");
                }
                else
                {
                    MessageBox.Show("找不到help文件", "提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TextPrint("打开help文件失败！\r\n");
                }
            }
        }
        /// <summary>
        /// 芯片系列下拉改变文本框文本
        /// </summary> 
        private void comboBox_chip_series_sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the series changes: saves it, clears compatible mode, reloads the chip
            // list from the per-core config, sets cur_chip_id from the series flag and builds a
            // new settings dialog from ProduceCount. Unchecking the box fires
            // checkBox_compatible_mode_CheckedChanged when it was checked.
            config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[0], comboBox_chip_series_sel.SelectedItem.ToString(), config_path);

            checkBox_compatible_mode.Checked = false;
            comboBox_load_nvr_file.BackColor = Color.GhostWhite;
            comboBox_load_nvr_file.Text = "";


            // The NVR file controls appear only for the three series named here; for all others
            // they are hidden, and compatible mode stays off.
            if ((comboBox_chip_series_sel.Text.Equals("JSH300X"))
                || (comboBox_chip_series_sel.Text.Equals("JS32L010"))
                || (comboBox_chip_series_sel.Text.Equals("TS32F020"))
                )
            {
                checkBox_compatible_mode.Visible = true;
                button_load_nvr_file.Visible = true;
                comboBox_load_nvr_file.Visible = true;
            }
            else
            {
                checkBox_compatible_mode.Visible = false;
                button_load_nvr_file.Visible = false;
                comboBox_load_nvr_file.Visible = false;
            }

            int index = -1;

            // The chip list section is named from IniCommon.config_node[1], the saved series and
            // config_node[2]; it holds a count under chip-select key 0 and the chip names under
            // keys 1 up to that count.
            string ini_node_factory = IniCommon.config_node[1] + config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path) + IniCommon.config_node[2];
            string chip_sel = config_ini_file.File_ReadString(ini_node_factory, IniCommon.ui_config_chip_sel_table[1], chip_core_config_path);

            comboBox_chip_sel.Items.Clear();
            string stm = config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[1], config_path);

            string chip_sel_ini_node = IniCommon.config_node[1] + config_ini_file.File_ReadString(IniCommon.config_node[4],
                IniCommon.ui_config_table[0], config_path) + IniCommon.config_node[2];

            //获取在芯片内核下的芯片总数
            int chip_count = config_ini_file.File_ReadInteger(chip_sel_ini_node, IniCommon.ui_config_chip_sel_table[0], chip_core_config_path);

            //芯片种类
            string[] chipstr;
            // chip_count comes from the config; a count of 0 leaves the list empty, and setting
            // SelectedIndex to 0 below then throws ArgumentOutOfRangeException.
            chipstr = new string[chip_count];
            for (int i = 0; i < chip_count; i++)
            {
                chipstr[i] = config_ini_file.File_ReadString(chip_sel_ini_node, IniCommon.ui_config_chip_sel_table[i + 1], chip_core_config_path);
            }
            if (0 != chipstr.Length)
            {
                for (int i = 0; i < chipstr.Length; i++)
                {
                    comboBox_chip_sel.Items.Add(chipstr[i]);
                    // string.Compare with false is case-sensitive, so the saved chip must match an
                    // entry exactly to be selected again.
                    if (0 == string.Compare(stm, chipstr[i], false))
                    {
                        index = i;
                    }

                }
            }
            // No match: index 0 is selected and the first chip name from the config is saved;
            // selecting it also fires comboBox_chip_sel_SelectedIndexChanged, which saves the
            // selected name.
            if (-1 == index)
            {
                index = 0;
                config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[1], chip_sel, config_path);
            }
            comboBox_chip_sel.SelectedIndex = index;

            int sel_index;
            uint chip_flag = 0xffffffff;
            sel_index = comboBox_chip_series_sel.Items.IndexOf(comboBox_chip_series_sel.Text);
            sel_index = sel_index + 1;
            // cur_chip_id is refreshed from the series flag at series position plus one, as in
            // init_combobox_chip_core.
            chip_flag = config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[sel_index], chip_core_config_path);

            SetCurChipId(chip_flag);

            // The new dialog starts from ProduceCount; nothing else from the previous dialog is
            // passed on here.
            fm = new SettingFrom(ProduceCount, Langue_English);
        }
        /// <summary>
        /// 芯片选择下拉改变文本框文本
        /// </summary> 
        private void comboBox_chip_sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only saves the chip name; the checksum label is not recomputed until the next
            // BinFileCheck.
            config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[1], comboBox_chip_sel.SelectedItem.ToString(), config_path);

        }

        private void comboBox_protocol_sel_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 选择bin文件下拉改变文本框文本，并验证有效
        /// </summary> 
        private void comboBox_load_bin_file_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the path before checking it, so an invalid file is still remembered and
            // restored at the next start.
            config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[4], comboBox_load_bin_file.Text, config_path);

            if (!BinFileCheck(comboBox_load_bin_file.Text))
            {
                if (Langue_English)
                {
                    TextPrint("Select error！\r\n");
                }
                else
                {
                    TextPrint("选择的bin文件格式错误！\r\n");
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Successful selection！\r\n");
                }
                else
                {
                    TextPrint("选择bin文件成功！\r\n");
                }
            }
        }
        /// <summary>
        /// 打开多功能设置界面，并传递参数
        /// </summary> 
        private void ToolStripMenuItem_parameter_Click(object sender, EventArgs e)
        {
            // Both dialogs receive the image path, so the file must pass BinFileCheck first. The
            // CHIP_ID_JS32L011 chip gets OptionForm and every other chip ParameterForm; both open
            // modally.
            if (!BinFileCheck(comboBox_load_bin_file.Text))
            {
                if (Langue_English)
                {
                    TextPrint("The selected Bin file does not exist or the Bin file format does not match the selected chip model！\r\n");
                }
                else
                {
                    TextPrint("所选的Bin文件不存在或Bin文件格式与所选的芯片型号不符！\r\n");
                }
                return;
            }
            if ((uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L011 == MainForm.emain.GetCurChipID())
            {
                OptionForm oform = new OptionForm(comboBox_load_bin_file.Text, Langue_English);
                oform.StartPosition = FormStartPosition.CenterScreen;
                oform.ShowDialog();
            }
            else
            {
                ParameterForm pform = new ParameterForm(comboBox_load_bin_file.Text, Versions, Langue_English);
                pform.StartPosition = FormStartPosition.CenterScreen;
                pform.ShowDialog();
            }
        }
        /// <summary>
        /// 点击菜单栏烧录配置二级菜单，并传递参数
        /// </summary> 
        private void ToolStripMenuItem_DownloadSet_Click(object sender, EventArgs e)
        {
            // Carries the count from the previous dialog into a new one, hooks ContPrint so the
            // count label follows the dialog, and opens it modally. Each new instance gets its own
            // handler.
            if (fm != null)
            {
                ProduceCount = fm.num;
            }
            fm = new SettingFrom(ProduceCount, Langue_English);

            fm.UILabelText += new SettingFrom.ContPrint(this.ContPrint);
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.ShowDialog();
        }
        /// <summary>
        /// 选择固件升级Bin文件，且验证有效
        /// </summary> 
        private void button_BootFileSet_Click(object sender, EventArgs e)
        {
            // Unlike the bin browse, the path is added to the list even when BootFileCheck rejects
            // it, and it is never saved to config.cfg.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "BIN文件|*.bin";
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                comboBox_BootBin.Text = fileDialog.FileName;


                if (!BootFileCheck(fileDialog.FileName))
                {
                    if (Langue_English)
                    {
                        TextPrint("The format of the selected baseboard update file is incorrect！\r\n");
                    }
                    else
                    {
                        TextPrint("选择的底板更新文件格式错误！\r\n");
                    }
                }
                else
                {
                    if (Langue_English)
                    {
                        TextPrint("Selecting the baseboard program file succeeded！\r\n");
                    }
                    else
                    {
                        TextPrint("选择底板程序文件成功！\r\n");
                    }

                }
                if (!comboBox_BootBin.Items.Contains(comboBox_BootBin.Text))
                {
                    comboBox_BootBin.Items.Add(comboBox_BootBin.Text);
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Failed to select the bin file. Procedure！\r\n");
                }
                else
                {
                    TextPrint("选择bin文件失败！\r\n");
                }
            }
        }
        /// <summary>
        /// 点击升级按钮
        /// </summary> 
        private void button_Update_Click(object sender, EventArgs e)
        {
            if (!BootFileCheck(comboBox_BootBin.Text))
            {
                if (Langue_English)
                {
                    TextPrint("The format of the firmware upgrade Bin file is incorrect！\r\nPlease reselect！\r\n");
                }
                else
                {
                    MessageBox.Show("选择固件升级Bin文件格式错误！\r\n请重新选择！", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                }
                return;
            }

            // The run type is set before the connection check, so a refused click still leaves
            // BOOT as the worker's type until another button sets a new one.
            ProcessDownload.GetDownloadeWorkStatus(TYPE_DOWNLOADE.BOOT);



            if (false == selectBurn.IsOpen)
            {
                if (Langue_English)
                {
                    TextPrint("Device is not linked, cannot download! Please check whether the device is connected properly！\r\n");
                }
                else
                {
                    TextPrint("设备未链接，无法下载！请检查设备是否正常链接！\r\n");
                }
                return;
            }
			skinProgressBar_course.Value = 0;
            // Set before ControlDisable so the download button is disabled as well. start_download
            // clears it.
            BootUpgradeStatus = true;           //固件升级

            ControlDisable();
            // No worker starts when packing fails, so the controls are given back here.
            if (false == start_download())
            {
                ControlEnable();
            }
        }
        /// <summary>
        /// 点击清空按钮
        /// </summary> 
        private void button_ClearText_Click(object sender, EventArgs e)
        {
            // Setting Text to null empties the log box.
            this.textBox_InputMessage.Text = null;
        }
        /// <summary>
        /// 点击保存按钮
        /// </summary> 
        private void button_SaveText_Click(object sender, EventArgs e)
        {
            // An empty log only shows a notice. Otherwise the text is written with StreamWriter's
            // default UTF-8 encoding, replacing any existing file of that name.
            if (textBox_InputMessage.Text == string.Empty)
            {
                if (Langue_English)
                {
                    MessageBox.Show("No information！", "Tip", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show("信息框无信息！", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    return;
                }
            }

            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.RestoreDirectory = true;
            savedialog.Filter = "TEXT文件|*.txt";

            if (DialogResult.OK == savedialog.ShowDialog() && savedialog.FileName.Length > 0)
            {
                string Dlgstr;
                Dlgstr = savedialog.FileName;
                StreamWriter sw = new StreamWriter(Dlgstr);
                sw.Write(textBox_InputMessage.Text);
                sw.Close();
                if (Langue_English)
                {
                    TextPrint("Save successfully！\r\n");
                }
                else
                {
                    TextPrint("数据保存成功！\r\n");
                }
            }
        }
        /// <summary>
        /// 升级文件下拉框改变文本框
        /// </summary> 
        private void comboBox_BootBin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only checks the file and updates the version label; unlike the bin combo, the choice
            // is not saved.
            if (!BootFileCheck(comboBox_BootBin.Text))
            {
                if (Langue_English)
                {
                    TextPrint("The format of the mainboard upgrade file is incorrect！\r\n");
                }
                else
                {
                    TextPrint("选择的底板升级文件格式错误！\r\n");
                }
            }
        }
        /// <summary>
        /// 离线模式下拉框改变文本框
        /// </summary> 
        private void comboBox_OfflineModeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the mode index so config_ini restores it at the next start.
            config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[8], comboBox_OfflineModeSelect.SelectedIndex.ToString(), config_path);
        }
        /// <summary>
        /// 获取版本号
        /// </summary> 
        private void button_GetVersions_Click(object sender, EventArgs e)
        {
            // Starts a Version run with nothing packed. Unlike the download and upgrade buttons it
            // checks neither the connection nor the idle state and leaves the controls enabled;
            // the answer arrives through VersionPrint.
            ProcessDownload.GetDownloadeWorkStatus(TYPE_DOWNLOADE.Version);    //版本号
            DownloadThread = new Thread(ProcessDownload.Download);
            DownloadThread.Start();
        }
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key press handled, so the five combo boxes wired to this take no typed
            // text and change only through their lists.
            e.Handled = true;
        }

        private void comboBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the list on a mouse press anywhere on the three wired combo boxes; the switch
            // compares the designer Name, so a renamed control no longer matches a case here.
            ComboBox combobox = (ComboBox)sender;

            switch (combobox.Name)
            {
                case "comboBox_chip_series_sel":
                    this.comboBox_chip_series_sel.DroppedDown = true;
                    break;

                case "comboBox_chip_sel":
                    this.comboBox_chip_sel.DroppedDown = true;
                    break;

                case "comboBox_OfflineModeSelect":
                    this.comboBox_OfflineModeSelect.DroppedDown = true;
                    break;
            }

        }

        private void comboBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.comboBox_chip_series_sel.Tag = false;
        }

        private void comboBox_GotFocus(object sender, EventArgs e)
        {
            this.comboBox_chip_series_sel.Tag = false;
        }

        private void comboBox_DropDown(object sender, EventArgs e)
        {
            this.comboBox_chip_series_sel.Tag = false;
        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Paints the form and the menu white once the window loads.
            this.BackColor = Color.White;
            menuStrip1.BackColor = Color.White;
        }

        private void Label_FirmwareVersions_Click(object sender, EventArgs e)
        {

        }

        private void label_chip_core_Click(object sender, EventArgs e)
        {

        }

        private void Label_chip_series_sel_Click(object sender, EventArgs e)
        {

        }

        private void GroupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void ComboBox_chip_core_sel_SelectedIndexChanged(object sender, EventArgs e)//内核选择下拉框切换引发的芯片系列名改变
        {
            // Runs when the core changes: saves it, points chip_core_config_path at the core's
            // config, reads the series names and the core string, sets chip_core_type, refills the
            // series list and then the chip list, and sets cur_chip_id. Setting the series
            // selection fires the series handler, which does most of the same work before this
            // method repeats it.
            config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[9], comboBox_chip_core_sel.Text, config_path);


            string chip_core = comboBox_chip_core_sel.Text;
            {
                chip_core_config_path = dir + "\\Driver\\" + chip_core + "\\" + chip_core + "_config.cfg";

                int index = -1;
                int index2 = -1;

                string[] strfac = config_ini_file.Get_ChipSeriesName(chip_core_config_path);
                this.config_chip_core = config_ini_file.Get_ChipCore(chip_core_config_path);
                // The core string's position in chip_core_tab becomes the enum value: C51 is 1,
                // CHIP_CORE_C51. A string not in the array gives -1, which matches no named core,
                // so SetWorkModeTable falls to its last switch.
                this.chip_core_type = (TYPE_ENUM_CHIP_CORE)MainForm.chip_core_tab.ToList().IndexOf(this.config_chip_core);

                string chip_series_sel = config_ini_file.File_ReadString(IniCommon.config_node[0], IniCommon.ui_config_chip_series_sel_table[1], chip_core_config_path);

                comboBox_chip_series_sel.Items.Clear();
                string stm = config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path);

                if (0 != strfac.Length)
                {
                    for (int i = 0; i < strfac.Length; i++)
                    {
                        comboBox_chip_series_sel.Items.Add(strfac[i]);
                        if (0 == string.Compare(stm, strfac[i], false))
                        {
                            index = i;
                        }
                    }
                }
                // No saved series in the list: select the first one and save the series name the
                // core config holds under series key 1.
                if (-1 == index)
                {
                    index = 0;
                    config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[0], chip_series_sel, config_path);
                }
                comboBox_chip_series_sel.SelectedIndex = index;

                string ini_node_factory = IniCommon.config_node[1] + config_ini_file.File_ReadString(IniCommon.config_node[4], IniCommon.ui_config_table[0], config_path) + IniCommon.config_node[2];
                string chip_sel = config_ini_file.File_ReadString(ini_node_factory, IniCommon.ui_config_chip_sel_table[1], chip_core_config_path);

                comboBox_chip_sel.Items.Clear();

                string chip_sel_ini_node = IniCommon.config_node[1] + config_ini_file.File_ReadString(IniCommon.config_node[4],
                    IniCommon.ui_config_table[0], config_path) + IniCommon.config_node[2];

                //获取在芯片内核下的芯片总数
                int chip_count = config_ini_file.File_ReadInteger(chip_sel_ini_node, IniCommon.ui_config_chip_sel_table[0], chip_core_config_path);

                //芯片种类
                string[] chipstr;
                chipstr = new string[chip_count];
                for (int i = 0; i < chip_count; i++)
                {
                    chipstr[i] = config_ini_file.File_ReadString(chip_sel_ini_node, IniCommon.ui_config_chip_sel_table[i + 1], chip_core_config_path);
                }
                if (0 != chipstr.Length)
                {
                    for (int i = 0; i < chipstr.Length; i++)
                    {
                        comboBox_chip_sel.Items.Add(chipstr[i]);
                        // Here the match is against the chip combo's current text, not against the
                        // saved chip name the series handler uses.
                        if (0 == string.Compare(comboBox_chip_sel.Text, chipstr[i], false))
                        {
                            index2 = i;
                        }

                    }
                }
                if (-1 == index2)
                {
                    index2 = 0;
                    config_ini_file.File_WriteString(IniCommon.config_node[4], IniCommon.ui_config_table[1], chip_sel, config_path);
                }
                comboBox_chip_sel.SelectedIndex = index2;


                int sel_index;
                uint chip_flag = 0xffffffff;

                // Same flag lookup as init_combobox_chip_core: series position plus one.
                if ("" != comboBox_chip_series_sel.Text)
                {
                    sel_index = 0;
                    chip_flag = 0xffffffff;
                    sel_index = comboBox_chip_series_sel.Items.IndexOf(comboBox_chip_series_sel.Text);
                    sel_index = sel_index + 1;
                    chip_flag = config_ini_file.File_ReadHex(IniCommon.config_node[10], IniCommon.ui_config_chip_flag_table[sel_index], chip_core_config_path);

                    SetCurChipId(chip_flag);

                }
            }


        }

        private void skinProgressBar_course_Click(object sender, EventArgs e)
        {

        }

        private void label_ch_Click(object sender, EventArgs e)
        {
            
        }

        private void LangueToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void Crc16_bit_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void label_check_sel_Click(object sender, EventArgs e)
        {

        }

        private void button_load_nvr_file_Click(object sender, EventArgs e)//加载NVR
        {

            // Works only with compatible mode on; otherwise it prints a pointer to the
            // documentation. The .bin filter is set only for chip names containing the texts
            // tested below, so for any other chip the dialog shows all files. A file that passes
            // NvrFileCheck is saved under config_node[5] and added to the list.
            if (!checkBox_compatible_mode.Checked)
            {
                TextPrint("Please refer to the documentation or contact the supplier！\r\n");
                return;
            }
            comboBox_load_nvr_file.BackColor = Color.White;

            OpenFileDialog fileDialog = new OpenFileDialog();
            if (comboBox_chip_sel.Text.Contains("JSH300") || comboBox_chip_sel.Text.Contains("TS32F020_"))
            {
                fileDialog.Filter = "NVR文件|*.bin";
            }
            else if (comboBox_chip_sel.Text.Contains("JS32L010"))
            {
                fileDialog.Filter = "NVR文件|*.bin";
            }

            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                string fileName = fileDialog.FileName;
                comboBox_load_nvr_file.Text = fileDialog.FileName;

                if (!NvrFileCheck(fileName))
                {
                    if (Langue_English)
                    {
                        TextPrint("The nvr file format is incorrect！\r\n");
                    }
                    else
                    {
                        TextPrint("选择的nvr文件格式错误！\r\n");
                    }
                    return;
                }
                else
                {
                    if (Langue_English)
                    {
                        TextPrint("Successful selection！\r\n");
                    }
                    else
                    {
                        TextPrint("选择nvr文件成功！\r\n");
                    }
                }

                this.config_ini_file.File_WriteString(IniCommon.config_node[5], IniCommon.ui_config_table[5], fileDialog.FileName, config_path);
                if (!comboBox_load_nvr_file.Items.Contains(comboBox_load_nvr_file.Text))
                {
                    comboBox_load_nvr_file.Items.Add(comboBox_load_nvr_file.Text);
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Select error！\r\n");
                }
                else
                {
                    TextPrint("选择nvr文件失败！\r\n");
                }
            }
        }

        private void comboBox_load_nvr_file_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the path before checking it, as the bin combo does; BinFileCheck reads this
            // file's size at its next run.
            config_ini_file.File_WriteString(IniCommon.config_node[5], IniCommon.ui_config_table[5], comboBox_load_nvr_file.Text, config_path);

            if (!NvrFileCheck(comboBox_load_nvr_file.Text))
            {
                if (Langue_English)
                {
                    TextPrint("Select error！\r\n");
                }
                else
                {
                    TextPrint("选择的nvr文件格式错误！\r\n");
                }
            }
            else
            {
                if (Langue_English)
                {
                    TextPrint("Successful selection！\r\n");
                }
                else
                {
                    TextPrint("选择nvr文件成功！\r\n");
                }
            }
           
        }

        private void checkBox_compatible_mode_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the checksum text unless the chip ID is one of the two exempt from the header
            // chip check. For chips whose name contains none of the three texts tested below, the
            // box is forced off; that assignment fires this handler again, which takes the same
            // branch and leaves it unchecked. Otherwise the NVR combo's background shows the
            // state.
            if ((GetCurChipID() != (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_TS32FX) && (GetCurChipID() != (uint)TYPE_ENUM_CHIP_ID.CHIP_ID_JS32L010))
            {
                this.label_check_sel.Text = "XXXXXXXX";
            }

            if ((comboBox_chip_sel.Text.Contains("JSH300"))
                || (comboBox_chip_sel.Text.Contains("JS32L010"))
                || (comboBox_chip_sel.Text.Contains("TS32F020_"))
                )
            {
                ;
            }
            else
            {
                checkBox_compatible_mode.Checked = false;
                return;
            }

            if (true == checkBox_compatible_mode.Checked)
            {
                comboBox_load_nvr_file.BackColor = Color.White;

            }
            else
            {
                comboBox_load_nvr_file.BackColor = Color.GhostWhite;
            }

        }

    }
}
