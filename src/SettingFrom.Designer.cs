namespace JS_Visual_Programmer
{
    partial class SettingFrom
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage_machine = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox_PowerOffTime = new System.Windows.Forms.TextBox();
            this.label_PowerOffTime = new System.Windows.Forms.Label();
            this.comboBox_SuperDownload = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_StableTime = new System.Windows.Forms.TextBox();
            this.label_StableTime = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_ChipVerification = new System.Windows.Forms.RadioButton();
            this.radioButton_ChipErase = new System.Windows.Forms.RadioButton();
            this.radioButton_ChipCheck = new System.Windows.Forms.RadioButton();
            this.radioButton_UpgradeDownload = new System.Windows.Forms.RadioButton();
            this.radioButton_SingleUpgrade = new System.Windows.Forms.RadioButton();
            this.radioButton_ChipDownload = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton_AutoDownload = new System.Windows.Forms.RadioButton();
            this.radioButton_AutomatedDownload = new System.Windows.Forms.RadioButton();
            this.radioButton_BarcodeScanner = new System.Windows.Forms.RadioButton();
            this.radioButton_ManuallyDownload = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_start_time = new System.Windows.Forms.Label();
            this.label_busy_time = new System.Windows.Forms.Label();
            this.label_OK_time = new System.Windows.Forms.Label();
            this.label_NG_time = new System.Windows.Forms.Label();
            this.textBox_start_time = new System.Windows.Forms.TextBox();
            this.textBox_busy_time = new System.Windows.Forms.TextBox();
            this.textBox_OK_time = new System.Windows.Forms.TextBox();
            this.textBox_NG_time = new System.Windows.Forms.TextBox();
            this.tabPage_produce = new System.Windows.Forms.TabPage();
            this.textBox_MAC = new System.Windows.Forms.TextBox();
            this.button_Unlock = new System.Windows.Forms.Button();
            this.textBox_cipher = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_programmer_count = new System.Windows.Forms.Label();
            this.textBox_programmer_count = new System.Windows.Forms.TextBox();
            this.tabPage_rolling_code = new System.Windows.Forms.TabPage();
            this.checkBox_forbid_rolling_code = new System.Windows.Forms.CheckBox();
            this.checkBox_forbid_end_value = new System.Windows.Forms.CheckBox();
            this.groupBox_position = new System.Windows.Forms.GroupBox();
            this.radioButton_NVR = new System.Windows.Forms.RadioButton();
            this.radioButton_MAIN = new System.Windows.Forms.RadioButton();
            this.groupBox_writing_infomation = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label_start_address = new System.Windows.Forms.Label();
            this.textBox_end_value = new System.Windows.Forms.TextBox();
            this.label_end_value = new System.Windows.Forms.Label();
            this.textBox_byte_number = new System.Windows.Forms.TextBox();
            this.label_bytes = new System.Windows.Forms.Label();
            this.textBox_start_address = new System.Windows.Forms.TextBox();
            this.textBox_sum_value = new System.Windows.Forms.TextBox();
            this.label_sum_value = new System.Windows.Forms.Label();
            this.textBox_start_value = new System.Windows.Forms.TextBox();
            this.label_start_value = new System.Windows.Forms.Label();
            this.groupBox_permutation_mode = new System.Windows.Forms.GroupBox();
            this.radioButton_little_endian = new System.Windows.Forms.RadioButton();
            this.radioButton_big_endian = new System.Windows.Forms.RadioButton();
            this.button_save = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.tabPage_other_setting = new System.Windows.Forms.TabPage();
            this.groupBox_barcode_information = new System.Windows.Forms.GroupBox();
            this.label_barcode_save_address = new System.Windows.Forms.Label();
            this.textBox_barcode_bytes_number = new System.Windows.Forms.TextBox();
            this.label_barcode_bytes_number = new System.Windows.Forms.Label();
            this.textBox_barcode_save_address = new System.Windows.Forms.TextBox();
            this.groupBox_crc_information = new System.Windows.Forms.GroupBox();
            this.label_crc32_save_address = new System.Windows.Forms.Label();
            this.textBox_crc32_bytes_number = new System.Windows.Forms.TextBox();
            this.label_crc32_bytes_number = new System.Windows.Forms.Label();
            this.textBox_crc32_save_address = new System.Windows.Forms.TextBox();
            System.Windows.Forms.TabControl tabControl_setting = new System.Windows.Forms.TabControl();
            tabControl_setting.SuspendLayout();
            this.tabPage_machine.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage_produce.SuspendLayout();
            this.tabPage_rolling_code.SuspendLayout();
            this.groupBox_position.SuspendLayout();
            this.groupBox_writing_infomation.SuspendLayout();
            this.groupBox_permutation_mode.SuspendLayout();
            this.tabPage_other_setting.SuspendLayout();
            this.groupBox_barcode_information.SuspendLayout();
            this.groupBox_crc_information.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_setting
            // 
            tabControl_setting.Controls.Add(this.tabPage_machine);
            tabControl_setting.Controls.Add(this.tabPage_produce);
            tabControl_setting.Controls.Add(this.tabPage_rolling_code);
            tabControl_setting.Controls.Add(this.tabPage_other_setting);
            tabControl_setting.Location = new System.Drawing.Point(1, 8);
            tabControl_setting.Name = "tabControl_setting";
            tabControl_setting.RightToLeftLayout = true;
            tabControl_setting.SelectedIndex = 0;
            tabControl_setting.Size = new System.Drawing.Size(555, 284);
            tabControl_setting.TabIndex = 0;
            // 
            // tabPage_machine
            // 
            this.tabPage_machine.Controls.Add(this.groupBox4);
            this.tabPage_machine.Controls.Add(this.groupBox3);
            this.tabPage_machine.Controls.Add(this.groupBox2);
            this.tabPage_machine.Controls.Add(this.groupBox1);
            this.tabPage_machine.Location = new System.Drawing.Point(4, 22);
            this.tabPage_machine.Name = "tabPage_machine";
            this.tabPage_machine.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_machine.Size = new System.Drawing.Size(547, 258);
            this.tabPage_machine.TabIndex = 0;
            this.tabPage_machine.Text = "烧录控制";
            this.tabPage_machine.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox_PowerOffTime);
            this.groupBox4.Controls.Add(this.label_PowerOffTime);
            this.groupBox4.Controls.Add(this.comboBox_SuperDownload);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.textBox_StableTime);
            this.groupBox4.Controls.Add(this.label_StableTime);
            this.groupBox4.Location = new System.Drawing.Point(251, 15);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(277, 104);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "状态设置";
            // 
            // textBox_PowerOffTime
            // 
            this.textBox_PowerOffTime.Location = new System.Drawing.Point(162, 73);
            this.textBox_PowerOffTime.MaxLength = 5;
            this.textBox_PowerOffTime.Name = "textBox_PowerOffTime";
            this.textBox_PowerOffTime.Size = new System.Drawing.Size(106, 21);
            this.textBox_PowerOffTime.TabIndex = 25;
            this.textBox_PowerOffTime.Text = "80";
            this.textBox_PowerOffTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_PowerOffTime
            // 
            this.label_PowerOffTime.AutoSize = true;
            this.label_PowerOffTime.Location = new System.Drawing.Point(31, 77);
            this.label_PowerOffTime.Name = "label_PowerOffTime";
            this.label_PowerOffTime.Size = new System.Drawing.Size(125, 12);
            this.label_PowerOffTime.TabIndex = 24;
            this.label_PowerOffTime.Text = "掉电完成时间（ms）：";
            this.label_PowerOffTime.Click += new System.EventHandler(this.label_PowerOffTime_Click);
            // 
            // comboBox_SuperDownload
            // 
            this.comboBox_SuperDownload.FormattingEnabled = true;
            this.comboBox_SuperDownload.Location = new System.Drawing.Point(161, 16);
            this.comboBox_SuperDownload.Name = "comboBox_SuperDownload";
            this.comboBox_SuperDownload.Size = new System.Drawing.Size(106, 20);
            this.comboBox_SuperDownload.TabIndex = 23;
            this.comboBox_SuperDownload.SelectedIndexChanged += new System.EventHandler(this.comboBox_SuperDownload_SelectedIndexChanged_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "          工作状态：";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // textBox_StableTime
            // 
            this.textBox_StableTime.Location = new System.Drawing.Point(161, 44);
            this.textBox_StableTime.MaxLength = 5;
            this.textBox_StableTime.Name = "textBox_StableTime";
            this.textBox_StableTime.Size = new System.Drawing.Size(106, 21);
            this.textBox_StableTime.TabIndex = 21;
            this.textBox_StableTime.Text = "50";
            this.textBox_StableTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_StableTime.TextChanged += new System.EventHandler(this.TextBox_StableTime_TextChanged);
            // 
            // label_StableTime
            // 
            this.label_StableTime.AutoSize = true;
            this.label_StableTime.Name = "label_StableTime";
            this.label_StableTime.Size = new System.Drawing.Size(125, 12);
            this.label_StableTime.TabIndex = 20;
            this.label_StableTime.Text = "上电稳定时间（ms）：";
            this.label_StableTime.Location = new System.Drawing.Point(30, 47);
            this.label_StableTime.Click += new System.EventHandler(this.label_StableTime_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_ChipVerification);
            this.groupBox3.Controls.Add(this.radioButton_ChipErase);
            this.groupBox3.Controls.Add(this.radioButton_ChipCheck);
            this.groupBox3.Controls.Add(this.radioButton_UpgradeDownload);
            this.groupBox3.Controls.Add(this.radioButton_SingleUpgrade);
            this.groupBox3.Controls.Add(this.radioButton_ChipDownload);
            this.groupBox3.Location = new System.Drawing.Point(6, 125);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(218, 129);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "工作模式";
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // radioButton_ChipVerification
            // 
            this.radioButton_ChipVerification.AutoSize = true;
            this.radioButton_ChipVerification.Location = new System.Drawing.Point(137, 84);
            this.radioButton_ChipVerification.Name = "radioButton_ChipVerification";
            this.radioButton_ChipVerification.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ChipVerification.TabIndex = 13;
            this.radioButton_ChipVerification.TabStop = true;
            this.radioButton_ChipVerification.Text = "芯片校验";
            this.radioButton_ChipVerification.UseVisualStyleBackColor = true;
            this.radioButton_ChipVerification.CheckedChanged += new System.EventHandler(this.radioButton_ChipVerification_CheckedChanged_1);
            // 
            // radioButton_ChipErase
            // 
            this.radioButton_ChipErase.AutoSize = true;
            this.radioButton_ChipErase.Location = new System.Drawing.Point(12, 84);
            this.radioButton_ChipErase.Name = "radioButton_ChipErase";
            this.radioButton_ChipErase.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ChipErase.TabIndex = 14;
            this.radioButton_ChipErase.TabStop = true;
            this.radioButton_ChipErase.Text = "芯片擦除";
            this.radioButton_ChipErase.UseVisualStyleBackColor = true;
            this.radioButton_ChipErase.CheckedChanged += new System.EventHandler(this.radioButton_ChipErase_CheckedChanged);
            // 
            // radioButton_ChipCheck
            // 
            this.radioButton_ChipCheck.AutoSize = true;
            this.radioButton_ChipCheck.Location = new System.Drawing.Point(137, 59);
            this.radioButton_ChipCheck.Name = "radioButton_ChipCheck";
            this.radioButton_ChipCheck.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ChipCheck.TabIndex = 11;
            this.radioButton_ChipCheck.TabStop = true;
            this.radioButton_ChipCheck.Text = "空片检查";
            this.radioButton_ChipCheck.UseVisualStyleBackColor = true;
            this.radioButton_ChipCheck.CheckedChanged += new System.EventHandler(this.radioButton_ChipCheck_CheckedChanged);
            // 
            // radioButton_UpgradeDownload
            // 
            this.radioButton_UpgradeDownload.AutoSize = true;
            this.radioButton_UpgradeDownload.Location = new System.Drawing.Point(137, 34);
            this.radioButton_UpgradeDownload.Name = "radioButton_UpgradeDownload";
            this.radioButton_UpgradeDownload.Size = new System.Drawing.Size(71, 16);
            this.radioButton_UpgradeDownload.TabIndex = 9;
            this.radioButton_UpgradeDownload.TabStop = true;
            this.radioButton_UpgradeDownload.Text = "PCBA烧录";
            this.radioButton_UpgradeDownload.UseVisualStyleBackColor = true;
            this.radioButton_UpgradeDownload.CheckedChanged += new System.EventHandler(this.RadioButton_UpgradeDownload_CheckedChanged);
            // 
            // radioButton_SingleUpgrade
            // 
            this.radioButton_SingleUpgrade.AutoSize = true;
            this.radioButton_SingleUpgrade.Location = new System.Drawing.Point(12, 59);
            this.radioButton_SingleUpgrade.Name = "radioButton_SingleUpgrade";
            this.radioButton_SingleUpgrade.Size = new System.Drawing.Size(71, 16);
            this.radioButton_SingleUpgrade.TabIndex = 12;
            this.radioButton_SingleUpgrade.TabStop = true;
            this.radioButton_SingleUpgrade.Text = "单线升级";
            this.radioButton_SingleUpgrade.UseVisualStyleBackColor = true;
            this.radioButton_SingleUpgrade.CheckedChanged += new System.EventHandler(this.radioButton_SingleUpgrade_CheckedChanged);
            // 
            // radioButton_ChipDownload
            // 
            this.radioButton_ChipDownload.AutoSize = true;
            this.radioButton_ChipDownload.Location = new System.Drawing.Point(12, 34);
            this.radioButton_ChipDownload.Name = "radioButton_ChipDownload";
            this.radioButton_ChipDownload.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ChipDownload.TabIndex = 10;
            this.radioButton_ChipDownload.TabStop = true;
            this.radioButton_ChipDownload.Text = "裸片烧录";
            this.radioButton_ChipDownload.UseVisualStyleBackColor = true;
            this.radioButton_ChipDownload.CheckedChanged += new System.EventHandler(this.radioButton_ChipDownload_CheckedChanged_1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_AutoDownload);
            this.groupBox2.Controls.Add(this.radioButton_AutomatedDownload);
            this.groupBox2.Controls.Add(this.radioButton_BarcodeScanner);
            this.groupBox2.Controls.Add(this.radioButton_ManuallyDownload);
            this.groupBox2.Location = new System.Drawing.Point(6, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(218, 104);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "烧录类型";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // radioButton_AutoDownload
            // 
            this.radioButton_AutoDownload.AutoSize = true;
            this.radioButton_AutoDownload.Location = new System.Drawing.Point(137, 34);
            this.radioButton_AutoDownload.Name = "radioButton_AutoDownload";
            this.radioButton_AutoDownload.Size = new System.Drawing.Size(71, 16);
            this.radioButton_AutoDownload.TabIndex = 11;
            this.radioButton_AutoDownload.TabStop = true;
            this.radioButton_AutoDownload.Text = "自动烧录";
            this.radioButton_AutoDownload.UseVisualStyleBackColor = true;
            this.radioButton_AutoDownload.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_AutomatedDownload
            // 
            this.radioButton_AutomatedDownload.AutoSize = true;
            this.radioButton_AutomatedDownload.Location = new System.Drawing.Point(137, 59);
            this.radioButton_AutomatedDownload.Name = "radioButton_AutomatedDownload";
            this.radioButton_AutomatedDownload.Size = new System.Drawing.Size(71, 16);
            this.radioButton_AutomatedDownload.TabIndex = 12;
            this.radioButton_AutomatedDownload.TabStop = true;
            this.radioButton_AutomatedDownload.Text = "机台烧录";
            this.radioButton_AutomatedDownload.UseVisualStyleBackColor = true;
            this.radioButton_AutomatedDownload.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_BarcodeScanner
            // 
            this.radioButton_BarcodeScanner.AutoSize = true;
            this.radioButton_BarcodeScanner.Location = new System.Drawing.Point(6, 59);
            this.radioButton_BarcodeScanner.Name = "radioButton_BarcodeScanner";
            this.radioButton_BarcodeScanner.Size = new System.Drawing.Size(71, 16);
            this.radioButton_BarcodeScanner.TabIndex = 14;
            this.radioButton_BarcodeScanner.TabStop = true;
            this.radioButton_BarcodeScanner.Text = "扫码烧录";
            this.radioButton_BarcodeScanner.UseVisualStyleBackColor = true;
            this.radioButton_BarcodeScanner.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_ManuallyDownload
            // 
            this.radioButton_ManuallyDownload.AutoSize = true;
            this.radioButton_ManuallyDownload.Location = new System.Drawing.Point(6, 34);
            this.radioButton_ManuallyDownload.Name = "radioButton_ManuallyDownload";
            this.radioButton_ManuallyDownload.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ManuallyDownload.TabIndex = 13;
            this.radioButton_ManuallyDownload.TabStop = true;
            this.radioButton_ManuallyDownload.Text = "手动烧录";
            this.radioButton_ManuallyDownload.UseVisualStyleBackColor = true;
            this.radioButton_ManuallyDownload.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_start_time);
            this.groupBox1.Controls.Add(this.label_busy_time);
            this.groupBox1.Controls.Add(this.label_OK_time);
            this.groupBox1.Controls.Add(this.label_NG_time);
            this.groupBox1.Controls.Add(this.textBox_start_time);
            this.groupBox1.Controls.Add(this.textBox_busy_time);
            this.groupBox1.Controls.Add(this.textBox_OK_time);
            this.groupBox1.Controls.Add(this.textBox_NG_time);
            this.groupBox1.Location = new System.Drawing.Point(251, 125);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(277, 129);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "机台配置";
            // 
            // label_start_time
            // 
            this.label_start_time.AutoSize = true;
            this.label_start_time.Location = new System.Drawing.Point(6, 28);
            this.label_start_time.Name = "label_start_time";
            this.label_start_time.Size = new System.Drawing.Size(59, 12);
            this.label_start_time.TabIndex = 0;
            this.label_start_time.Text = " 开始时延";
            this.label_start_time.Click += new System.EventHandler(this.label_start_time_Click);
            // 
            // label_busy_time
            // 
            this.label_busy_time.AutoSize = true;
            this.label_busy_time.Location = new System.Drawing.Point(12, 55);
            this.label_busy_time.Name = "label_busy_time";
            this.label_busy_time.Size = new System.Drawing.Size(143, 12);
            this.label_busy_time.TabIndex = 0;
            this.label_busy_time.Text = "等待时延（Busy Time）：";
            // 
            // label_OK_time
            // 
            this.label_OK_time.AutoSize = true;
            this.label_OK_time.Location = new System.Drawing.Point(12, 81);
            this.label_OK_time.Name = "label_OK_time";
            this.label_OK_time.Size = new System.Drawing.Size(143, 12);
            this.label_OK_time.TabIndex = 0;
            this.label_OK_time.Text = "OK信号时延（OK Time）：";
            // 
            // label_NG_time
            // 
            this.label_NG_time.AutoSize = true;
            this.label_NG_time.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_NG_time.Location = new System.Drawing.Point(12, 107);
            this.label_NG_time.Name = "label_NG_time";
            this.label_NG_time.Size = new System.Drawing.Size(143, 12);
            this.label_NG_time.TabIndex = 0;
            this.label_NG_time.Text = "NG信号时延（NG Time）：";
            // 
            // textBox_start_time
            // 
            this.textBox_start_time.Enabled = false;
            this.textBox_start_time.Location = new System.Drawing.Point(161, 25);
            this.textBox_start_time.MaxLength = 5;
            this.textBox_start_time.Name = "textBox_start_time";
            this.textBox_start_time.Size = new System.Drawing.Size(106, 21);
            this.textBox_start_time.TabIndex = 3;
            this.textBox_start_time.Text = "80";
            this.textBox_start_time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_start_time.TextChanged += new System.EventHandler(this.TextBox_start_time_TextChanged);
            this.textBox_start_time.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // textBox_busy_time
            // 
            this.textBox_busy_time.Enabled = false;
            this.textBox_busy_time.Location = new System.Drawing.Point(161, 52);
            this.textBox_busy_time.MaxLength = 5;
            this.textBox_busy_time.Name = "textBox_busy_time";
            this.textBox_busy_time.Size = new System.Drawing.Size(106, 21);
            this.textBox_busy_time.TabIndex = 4;
            this.textBox_busy_time.Text = "80";
            this.textBox_busy_time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_busy_time.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // textBox_OK_time
            // 
            this.textBox_OK_time.Enabled = false;
            this.textBox_OK_time.Location = new System.Drawing.Point(161, 78);
            this.textBox_OK_time.MaxLength = 5;
            this.textBox_OK_time.Name = "textBox_OK_time";
            this.textBox_OK_time.Size = new System.Drawing.Size(106, 21);
            this.textBox_OK_time.TabIndex = 5;
            this.textBox_OK_time.Text = "80";
            this.textBox_OK_time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OK_time.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // textBox_NG_time
            // 
            this.textBox_NG_time.Enabled = false;
            this.textBox_NG_time.Location = new System.Drawing.Point(161, 104);
            this.textBox_NG_time.MaxLength = 5;
            this.textBox_NG_time.Name = "textBox_NG_time";
            this.textBox_NG_time.Size = new System.Drawing.Size(106, 21);
            this.textBox_NG_time.TabIndex = 6;
            this.textBox_NG_time.Text = "80";
            this.textBox_NG_time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_NG_time.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // tabPage_produce
            // 
            this.tabPage_produce.Controls.Add(this.textBox_MAC);
            this.tabPage_produce.Controls.Add(this.button_Unlock);
            this.tabPage_produce.Controls.Add(this.textBox_cipher);
            this.tabPage_produce.Controls.Add(this.label2);
            this.tabPage_produce.Controls.Add(this.label_programmer_count);
            this.tabPage_produce.Controls.Add(this.textBox_programmer_count);
            this.tabPage_produce.Location = new System.Drawing.Point(4, 22);
            this.tabPage_produce.Name = "tabPage_produce";
            this.tabPage_produce.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_produce.Size = new System.Drawing.Size(547, 258);
            this.tabPage_produce.TabIndex = 2;
            this.tabPage_produce.Text = "量产配置";
            this.tabPage_produce.UseVisualStyleBackColor = true;
            // 
            // textBox_MAC
            // 
            this.textBox_MAC.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_MAC.Location = new System.Drawing.Point(173, 148);
            this.textBox_MAC.Name = "textBox_MAC";
            this.textBox_MAC.Size = new System.Drawing.Size(124, 14);
            this.textBox_MAC.TabIndex = 2;
            this.textBox_MAC.Text = "XX:XX:XX:XX:XX:XX";
            this.textBox_MAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button_Unlock
            // 
            this.button_Unlock.Location = new System.Drawing.Point(87, 59);
            this.button_Unlock.Name = "button_Unlock";
            this.button_Unlock.Size = new System.Drawing.Size(80, 25);
            this.button_Unlock.TabIndex = 5;
            this.button_Unlock.Text = "获取权限";
            this.button_Unlock.UseVisualStyleBackColor = true;
            this.button_Unlock.Click += new System.EventHandler(this.button_Unlock_Click);
            // 
            // textBox_cipher
            // 
            this.textBox_cipher.Location = new System.Drawing.Point(181, 59);
            this.textBox_cipher.MaxLength = 20;
            this.textBox_cipher.Name = "textBox_cipher";
            this.textBox_cipher.PasswordChar = '*';
            this.textBox_cipher.Size = new System.Drawing.Size(109, 21);
            this.textBox_cipher.TabIndex = 4;
            this.textBox_cipher.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_cipher.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(102, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "本机 MAC：";
            // 
            // label_programmer_count
            // 
            this.label_programmer_count.AutoSize = true;
            this.label_programmer_count.Location = new System.Drawing.Point(102, 109);
            this.label_programmer_count.Name = "label_programmer_count";
            this.label_programmer_count.Size = new System.Drawing.Size(65, 12);
            this.label_programmer_count.TabIndex = 2;
            this.label_programmer_count.Text = "烧录次数：";
            // 
            // textBox_programmer_count
            // 
            this.textBox_programmer_count.Enabled = false;
            this.textBox_programmer_count.Location = new System.Drawing.Point(181, 106);
            this.textBox_programmer_count.MaxLength = 7;
            this.textBox_programmer_count.Name = "textBox_programmer_count";
            this.textBox_programmer_count.Size = new System.Drawing.Size(109, 21);
            this.textBox_programmer_count.TabIndex = 1;
            this.textBox_programmer_count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_programmer_count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // tabPage_rolling_code
            // 
            this.tabPage_rolling_code.Controls.Add(this.checkBox_forbid_rolling_code);
            this.tabPage_rolling_code.Controls.Add(this.checkBox_forbid_end_value);
            this.tabPage_rolling_code.Controls.Add(this.groupBox_position);
            this.tabPage_rolling_code.Controls.Add(this.groupBox_writing_infomation);
            this.tabPage_rolling_code.Controls.Add(this.groupBox_permutation_mode);
            this.tabPage_rolling_code.Location = new System.Drawing.Point(4, 22);
            this.tabPage_rolling_code.Name = "tabPage_rolling_code";
            this.tabPage_rolling_code.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_rolling_code.Size = new System.Drawing.Size(547, 258);
            this.tabPage_rolling_code.TabIndex = 3;
            this.tabPage_rolling_code.Text = "滚码配置";
            this.tabPage_rolling_code.UseVisualStyleBackColor = true;
            this.tabPage_rolling_code.Click += new System.EventHandler(this.tabPage_rolling_code_Click);
            // 
            // checkBox_forbid_rolling_code
            // 
            this.checkBox_forbid_rolling_code.AutoSize = true;
            this.checkBox_forbid_rolling_code.Location = new System.Drawing.Point(29, 215);
            this.checkBox_forbid_rolling_code.Name = "checkBox_forbid_rolling_code";
            this.checkBox_forbid_rolling_code.Size = new System.Drawing.Size(72, 16);
            this.checkBox_forbid_rolling_code.TabIndex = 29;
            this.checkBox_forbid_rolling_code.Text = "禁止滚码";
            this.checkBox_forbid_rolling_code.UseVisualStyleBackColor = true;
            this.checkBox_forbid_rolling_code.CheckedChanged += new System.EventHandler(this.checkBox_forbid_rolling_code_CheckedChanged);
            // 
            // checkBox_forbid_end_value
            // 
            this.checkBox_forbid_end_value.AutoSize = true;
            this.checkBox_forbid_end_value.Location = new System.Drawing.Point(29, 182);
            this.checkBox_forbid_end_value.Name = "checkBox_forbid_end_value";
            this.checkBox_forbid_end_value.Size = new System.Drawing.Size(84, 16);
            this.checkBox_forbid_end_value.TabIndex = 28;
            this.checkBox_forbid_end_value.Text = "禁止结束值";
            this.checkBox_forbid_end_value.UseVisualStyleBackColor = true;
            this.checkBox_forbid_end_value.CheckedChanged += new System.EventHandler(this.checkBox_forbid_end_value_CheckedChanged);
            // 
            // groupBox_position
            // 
            this.groupBox_position.Controls.Add(this.radioButton_NVR);
            this.groupBox_position.Controls.Add(this.radioButton_MAIN);
            this.groupBox_position.Location = new System.Drawing.Point(187, 168);
            this.groupBox_position.Name = "groupBox_position";
            this.groupBox_position.Size = new System.Drawing.Size(126, 74);
            this.groupBox_position.TabIndex = 27;
            this.groupBox_position.TabStop = false;
            this.groupBox_position.Text = "位置";
            this.groupBox_position.Enter += new System.EventHandler(this.groupBox_position_Enter);
            // 
            // radioButton_NVR
            // 
            this.radioButton_NVR.AutoSize = true;
            this.radioButton_NVR.Location = new System.Drawing.Point(20, 22);
            this.radioButton_NVR.Name = "radioButton_NVR";
            this.radioButton_NVR.Size = new System.Drawing.Size(41, 16);
            this.radioButton_NVR.TabIndex = 11;
            this.radioButton_NVR.TabStop = true;
            this.radioButton_NVR.Text = "NVR";
            this.radioButton_NVR.UseVisualStyleBackColor = true;
            this.radioButton_NVR.CheckedChanged += new System.EventHandler(this.radioButton_NVR_CheckedChanged);
            // 
            // radioButton_MAIN
            // 
            this.radioButton_MAIN.AutoSize = true;
            this.radioButton_MAIN.Location = new System.Drawing.Point(20, 47);
            this.radioButton_MAIN.Name = "radioButton_MAIN";
            this.radioButton_MAIN.Size = new System.Drawing.Size(47, 16);
            this.radioButton_MAIN.TabIndex = 12;
            this.radioButton_MAIN.TabStop = true;
            this.radioButton_MAIN.Text = "MAIN";
            this.radioButton_MAIN.UseVisualStyleBackColor = true;
            // 
            // groupBox_writing_infomation
            // 
            this.groupBox_writing_infomation.Controls.Add(this.label3);
            this.groupBox_writing_infomation.Controls.Add(this.label_start_address);
            this.groupBox_writing_infomation.Controls.Add(this.textBox_end_value);
            this.groupBox_writing_infomation.Controls.Add(this.label_end_value);
            this.groupBox_writing_infomation.Controls.Add(this.textBox_byte_number);
            this.groupBox_writing_infomation.Controls.Add(this.label_bytes);
            this.groupBox_writing_infomation.Controls.Add(this.textBox_start_address);
            this.groupBox_writing_infomation.Controls.Add(this.textBox_sum_value);
            this.groupBox_writing_infomation.Controls.Add(this.label_sum_value);
            this.groupBox_writing_infomation.Controls.Add(this.textBox_start_value);
            this.groupBox_writing_infomation.Controls.Add(this.label_start_value);
            this.groupBox_writing_infomation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox_writing_infomation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox_writing_infomation.Location = new System.Drawing.Point(7, 10);
            this.groupBox_writing_infomation.Name = "groupBox_writing_infomation";
            this.groupBox_writing_infomation.Size = new System.Drawing.Size(534, 139);
            this.groupBox_writing_infomation.TabIndex = 25;
            this.groupBox_writing_infomation.TabStop = false;
            this.groupBox_writing_infomation.Text = "写入信息";
            this.groupBox_writing_infomation.Enter += new System.EventHandler(this.groupBox_write_message_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(260, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "(0x00~0xFF)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_start_address
            // 
            this.label_start_address.AutoSize = true;
            this.label_start_address.Location = new System.Drawing.Point(20, 23);
            this.label_start_address.Name = "label_start_address";
            this.label_start_address.Size = new System.Drawing.Size(95, 12);
            this.label_start_address.TabIndex = 32;
            this.label_start_address.Text = "首地址（HEX）：";
            this.label_start_address.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_start_address.Click += new System.EventHandler(this.label_start_address_Click);
            // 
            // textBox_end_value
            // 
            this.textBox_end_value.Location = new System.Drawing.Point(139, 113);
            this.textBox_end_value.MaxLength = 16;
            this.textBox_end_value.Name = "textBox_end_value";
            this.textBox_end_value.Size = new System.Drawing.Size(106, 21);
            this.textBox_end_value.TabIndex = 31;
            this.textBox_end_value.Text = "00";
            this.textBox_end_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_end_value.TextChanged += new System.EventHandler(this.textBox_end_value_TextChanged);
            this.textBox_end_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_end_value_KeyPress);
            // 
            // label_end_value
            // 
            this.label_end_value.AutoSize = true;
            this.label_end_value.Location = new System.Drawing.Point(21, 117);
            this.label_end_value.Name = "label_end_value";
            this.label_end_value.Size = new System.Drawing.Size(95, 12);
            this.label_end_value.TabIndex = 30;
            this.label_end_value.Text = "结束值（HEX）：";
            this.label_end_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_byte_number
            // 
            this.textBox_byte_number.Location = new System.Drawing.Point(397, 19);
            this.textBox_byte_number.MaxLength = 1;
            this.textBox_byte_number.Name = "textBox_byte_number";
            this.textBox_byte_number.Size = new System.Drawing.Size(122, 21);
            this.textBox_byte_number.TabIndex = 29;
            this.textBox_byte_number.Text = "1";
            this.textBox_byte_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_byte_number.TextChanged += new System.EventHandler(this.textBox_byte_number_TextChanged);
            this.textBox_byte_number.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_byte_number_KeyPress);
            // 
            // label_bytes
            // 
            this.label_bytes.AutoSize = true;
            this.label_bytes.Location = new System.Drawing.Point(300, 22);
            this.label_bytes.Name = "label_bytes";
            this.label_bytes.Size = new System.Drawing.Size(95, 12);
            this.label_bytes.TabIndex = 28;
            this.label_bytes.Text = "字节数（1~8）：";
            this.label_bytes.Click += new System.EventHandler(this.label_byte_number_Click);
            // 
            // textBox_start_address
            // 
            this.textBox_start_address.Location = new System.Drawing.Point(138, 18);
            this.textBox_start_address.MaxLength = 8;
            this.textBox_start_address.Name = "textBox_start_address";
            this.textBox_start_address.Size = new System.Drawing.Size(106, 21);
            this.textBox_start_address.TabIndex = 27;
            this.textBox_start_address.Text = "00";
            this.textBox_start_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_start_address.TextChanged += new System.EventHandler(this.textBox_start_address_TextChanged);
            this.textBox_start_address.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_start_address_KeyPress);
            // 
            // textBox_sum_value
            // 
            this.textBox_sum_value.Location = new System.Drawing.Point(139, 81);
            this.textBox_sum_value.MaxLength = 2;
            this.textBox_sum_value.Name = "textBox_sum_value";
            this.textBox_sum_value.Size = new System.Drawing.Size(106, 21);
            this.textBox_sum_value.TabIndex = 25;
            this.textBox_sum_value.Text = "00";
            this.textBox_sum_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_sum_value.TextChanged += new System.EventHandler(this.textBox_sum_value_TextChanged);
            this.textBox_sum_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_sum_value_KeyPress);
            // 
            // label_sum_value
            // 
            this.label_sum_value.AutoSize = true;
            this.label_sum_value.Location = new System.Drawing.Point(21, 85);
            this.label_sum_value.Name = "label_sum_value";
            this.label_sum_value.Size = new System.Drawing.Size(95, 12);
            this.label_sum_value.TabIndex = 24;
            this.label_sum_value.Text = "累加值（HEX）：";
            this.label_sum_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_start_value
            // 
            this.textBox_start_value.Location = new System.Drawing.Point(138, 50);
            this.textBox_start_value.MaxLength = 16;
            this.textBox_start_value.Name = "textBox_start_value";
            this.textBox_start_value.Size = new System.Drawing.Size(106, 21);
            this.textBox_start_value.TabIndex = 21;
            this.textBox_start_value.Text = "00";
            this.textBox_start_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_start_value.TextChanged += new System.EventHandler(this.textBox_start_value_TextChanged);
            this.textBox_start_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_start_value_KeyPress);
            // 
            // label_start_value
            // 
            this.label_start_value.AutoSize = true;
            this.label_start_value.Location = new System.Drawing.Point(20, 53);
            this.label_start_value.Name = "label_start_value";
            this.label_start_value.Size = new System.Drawing.Size(95, 12);
            this.label_start_value.TabIndex = 20;
            this.label_start_value.Text = "起始值（HEX）：";
            this.label_start_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_start_value.Click += new System.EventHandler(this.label5_Click);
            // 
            // groupBox_permutation_mode
            // 
            this.groupBox_permutation_mode.Controls.Add(this.radioButton_little_endian);
            this.groupBox_permutation_mode.Controls.Add(this.radioButton_big_endian);
            this.groupBox_permutation_mode.Location = new System.Drawing.Point(394, 168);
            this.groupBox_permutation_mode.Name = "groupBox_permutation_mode";
            this.groupBox_permutation_mode.Size = new System.Drawing.Size(135, 74);
            this.groupBox_permutation_mode.TabIndex = 23;
            this.groupBox_permutation_mode.TabStop = false;
            this.groupBox_permutation_mode.Text = "排列模式";
            // 
            // radioButton_little_endian
            // 
            this.radioButton_little_endian.AutoSize = true;
            this.radioButton_little_endian.Location = new System.Drawing.Point(20, 22);
            this.radioButton_little_endian.Name = "radioButton_little_endian";
            this.radioButton_little_endian.Size = new System.Drawing.Size(47, 16);
            this.radioButton_little_endian.TabIndex = 11;
            this.radioButton_little_endian.TabStop = true;
            this.radioButton_little_endian.Text = "小端";
            this.radioButton_little_endian.UseVisualStyleBackColor = true;
            // 
            // radioButton_big_endian
            // 
            this.radioButton_big_endian.AutoSize = true;
            this.radioButton_big_endian.Location = new System.Drawing.Point(20, 47);
            this.radioButton_big_endian.Name = "radioButton_big_endian";
            this.radioButton_big_endian.Size = new System.Drawing.Size(47, 16);
            this.radioButton_big_endian.TabIndex = 12;
            this.radioButton_big_endian.TabStop = true;
            this.radioButton_big_endian.Text = "大端";
            this.radioButton_big_endian.UseVisualStyleBackColor = true;
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(372, 298);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(75, 23);
            this.button_save.TabIndex = 23;
            this.button_save.Text = "保存";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(465, 298);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 22;
            this.button_close.Text = "退出";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // tabPage_other_setting
            // 
            this.tabPage_other_setting.Controls.Add(this.groupBox_crc_information);
            this.tabPage_other_setting.Controls.Add(this.groupBox_barcode_information);
            this.tabPage_other_setting.Location = new System.Drawing.Point(4, 22);
            this.tabPage_other_setting.Name = "tabPage_other_setting";
            this.tabPage_other_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_other_setting.Size = new System.Drawing.Size(547, 258);
            this.tabPage_other_setting.TabIndex = 4;
            this.tabPage_other_setting.Text = "其它配置";
            this.tabPage_other_setting.UseVisualStyleBackColor = true;
            // 
            // groupBox_barcode_information
            // 
            this.groupBox_barcode_information.Controls.Add(this.label_barcode_save_address);
            this.groupBox_barcode_information.Controls.Add(this.textBox_barcode_bytes_number);
            this.groupBox_barcode_information.Controls.Add(this.label_barcode_bytes_number);
            this.groupBox_barcode_information.Controls.Add(this.textBox_barcode_save_address);
            this.groupBox_barcode_information.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox_barcode_information.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox_barcode_information.Location = new System.Drawing.Point(1, 6);
            this.groupBox_barcode_information.Name = "groupBox_barcode_information";
            this.groupBox_barcode_information.Size = new System.Drawing.Size(534, 45);
            this.groupBox_barcode_information.TabIndex = 26;
            this.groupBox_barcode_information.TabStop = false;
            this.groupBox_barcode_information.Text = "扫码信息";
            // 
            // label_barcode_save_address
            // 
            this.label_barcode_save_address.AutoSize = true;
            this.label_barcode_save_address.Location = new System.Drawing.Point(20, 19);
            this.label_barcode_save_address.Name = "label_barcode_save_address";
            this.label_barcode_save_address.Size = new System.Drawing.Size(107, 12);
            this.label_barcode_save_address.TabIndex = 32;
            this.label_barcode_save_address.Text = "保存地址（HEX）：";
            this.label_barcode_save_address.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_barcode_bytes_number
            // 
            this.textBox_barcode_bytes_number.Location = new System.Drawing.Point(397, 14);
            this.textBox_barcode_bytes_number.MaxLength = 1;
            this.textBox_barcode_bytes_number.Name = "textBox_barcode_bytes_number";
            this.textBox_barcode_bytes_number.Size = new System.Drawing.Size(122, 21);
            this.textBox_barcode_bytes_number.TabIndex = 29;
            this.textBox_barcode_bytes_number.Text = "8";
            this.textBox_barcode_bytes_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_barcode_bytes_number
            // 
            this.label_barcode_bytes_number.AutoSize = true;
            this.label_barcode_bytes_number.Location = new System.Drawing.Point(338, 19);
            this.label_barcode_bytes_number.Name = "label_barcode_bytes_number";
            this.label_barcode_bytes_number.Size = new System.Drawing.Size(53, 12);
            this.label_barcode_bytes_number.TabIndex = 28;
            this.label_barcode_bytes_number.Text = "字节数：";
            this.label_barcode_bytes_number.Click += new System.EventHandler(this.label7_Click);
            // 
            // textBox_barcode_save_address
            // 
            this.textBox_barcode_save_address.Location = new System.Drawing.Point(138, 14);
            this.textBox_barcode_save_address.MaxLength = 8;
            this.textBox_barcode_save_address.Name = "textBox_barcode_save_address";
            this.textBox_barcode_save_address.Size = new System.Drawing.Size(106, 21);
            this.textBox_barcode_save_address.TabIndex = 27;
            this.textBox_barcode_save_address.Text = "00";
            this.textBox_barcode_save_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox_crc_information
            // 
            this.groupBox_crc_information.Controls.Add(this.label_crc32_save_address);
            this.groupBox_crc_information.Controls.Add(this.textBox_crc32_bytes_number);
            this.groupBox_crc_information.Controls.Add(this.label_crc32_bytes_number);
            this.groupBox_crc_information.Controls.Add(this.textBox_crc32_save_address);
            this.groupBox_crc_information.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox_crc_information.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox_crc_information.Location = new System.Drawing.Point(3, 70);
            this.groupBox_crc_information.Name = "groupBox_crc_information";
            this.groupBox_crc_information.Size = new System.Drawing.Size(534, 46);
            this.groupBox_crc_information.TabIndex = 27;
            this.groupBox_crc_information.TabStop = false;
            this.groupBox_crc_information.Text = "文件校验码";
            // 
            // label_crc32_save_address
            // 
            this.label_crc32_save_address.AutoSize = true;
            this.label_crc32_save_address.Location = new System.Drawing.Point(20, 20);
            this.label_crc32_save_address.Name = "label_crc32_save_address";
            this.label_crc32_save_address.Size = new System.Drawing.Size(107, 12);
            this.label_crc32_save_address.TabIndex = 32;
            this.label_crc32_save_address.Text = "保存地址（HEX）：";
            this.label_crc32_save_address.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_crc32_bytes_number
            // 
            this.textBox_crc32_bytes_number.Location = new System.Drawing.Point(396, 15);
            this.textBox_crc32_bytes_number.MaxLength = 1;
            this.textBox_crc32_bytes_number.Name = "textBox_crc32_bytes_number";
            this.textBox_crc32_bytes_number.Size = new System.Drawing.Size(122, 21);
            this.textBox_crc32_bytes_number.TabIndex = 29;
            this.textBox_crc32_bytes_number.Text = "4";
            this.textBox_crc32_bytes_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_crc32_bytes_number
            // 
            this.label_crc32_bytes_number.AutoSize = true;
            this.label_crc32_bytes_number.Location = new System.Drawing.Point(337, 20);
            this.label_crc32_bytes_number.Name = "label_crc32_bytes_number";
            this.label_crc32_bytes_number.Size = new System.Drawing.Size(53, 12);
            this.label_crc32_bytes_number.TabIndex = 28;
            this.label_crc32_bytes_number.Text = "字节数：";
            // 
            // textBox_crc32_save_address
            // 
            this.textBox_crc32_save_address.Location = new System.Drawing.Point(138, 15);
            this.textBox_crc32_save_address.MaxLength = 8;
            this.textBox_crc32_save_address.Name = "textBox_crc32_save_address";
            this.textBox_crc32_save_address.Size = new System.Drawing.Size(106, 21);
            this.textBox_crc32_save_address.TabIndex = 27;
            this.textBox_crc32_save_address.Text = "00";
            this.textBox_crc32_save_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SettingFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 327);
            this.Controls.Add(this.button_save);
            this.Controls.Add(tabControl_setting);
            this.Controls.Add(this.button_close);
            this.Name = "SettingFrom";
            this.Text = "烧录器参数";
            this.Load += new System.EventHandler(this.SettingFrom_Load);
            tabControl_setting.ResumeLayout(false);
            this.tabPage_machine.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage_produce.ResumeLayout(false);
            this.tabPage_produce.PerformLayout();
            this.tabPage_rolling_code.ResumeLayout(false);
            this.tabPage_rolling_code.PerformLayout();
            this.groupBox_position.ResumeLayout(false);
            this.groupBox_position.PerformLayout();
            this.groupBox_writing_infomation.ResumeLayout(false);
            this.groupBox_writing_infomation.PerformLayout();
            this.groupBox_permutation_mode.ResumeLayout(false);
            this.groupBox_permutation_mode.PerformLayout();
            this.tabPage_other_setting.ResumeLayout(false);
            this.groupBox_barcode_information.ResumeLayout(false);
            this.groupBox_barcode_information.PerformLayout();
            this.groupBox_crc_information.ResumeLayout(false);
            this.groupBox_crc_information.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage_machine;
        private System.Windows.Forms.Label label_NG_time;
        private System.Windows.Forms.Label label_OK_time;
        private System.Windows.Forms.Label label_busy_time;
        private System.Windows.Forms.Label label_start_time;
        private System.Windows.Forms.TabPage tabPage_produce;
        private System.Windows.Forms.TextBox textBox_NG_time;
        private System.Windows.Forms.TextBox textBox_OK_time;
        private System.Windows.Forms.TextBox textBox_busy_time;
        private System.Windows.Forms.TextBox textBox_start_time;
        private System.Windows.Forms.Label label_programmer_count;
        private System.Windows.Forms.TextBox textBox_programmer_count;
        private System.Windows.Forms.Button button_Unlock;
        private System.Windows.Forms.TextBox textBox_cipher;
        private System.Windows.Forms.RadioButton radioButton_AutoDownload;
        private System.Windows.Forms.RadioButton radioButton_BarcodeScanner;
        private System.Windows.Forms.RadioButton radioButton_ManuallyDownload;
        private System.Windows.Forms.RadioButton radioButton_AutomatedDownload;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_MAC;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton_ChipVerification;
        private System.Windows.Forms.RadioButton radioButton_ChipErase;
        private System.Windows.Forms.RadioButton radioButton_ChipCheck;
        private System.Windows.Forms.RadioButton radioButton_UpgradeDownload;
        private System.Windows.Forms.RadioButton radioButton_SingleUpgrade;
        private System.Windows.Forms.RadioButton radioButton_ChipDownload;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBox_SuperDownload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_StableTime;
        private System.Windows.Forms.Label label_StableTime;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Label label_PowerOffTime;
        private System.Windows.Forms.TextBox textBox_PowerOffTime;
        private System.Windows.Forms.TabPage tabPage_rolling_code;
        private System.Windows.Forms.GroupBox groupBox_writing_infomation;
        private System.Windows.Forms.TextBox textBox_sum_value;
        private System.Windows.Forms.Label label_sum_value;
        private System.Windows.Forms.TextBox textBox_start_value;
        private System.Windows.Forms.Label label_start_value;
        private System.Windows.Forms.GroupBox groupBox_permutation_mode;
        private System.Windows.Forms.RadioButton radioButton_little_endian;
        private System.Windows.Forms.RadioButton radioButton_big_endian;
        private System.Windows.Forms.TextBox textBox_start_address;
        private System.Windows.Forms.TextBox textBox_byte_number;
        private System.Windows.Forms.Label label_bytes;
        private System.Windows.Forms.TextBox textBox_end_value;
        private System.Windows.Forms.Label label_end_value;
        private System.Windows.Forms.GroupBox groupBox_position;
        private System.Windows.Forms.RadioButton radioButton_NVR;
        private System.Windows.Forms.RadioButton radioButton_MAIN;
        private System.Windows.Forms.CheckBox checkBox_forbid_rolling_code;
        private System.Windows.Forms.CheckBox checkBox_forbid_end_value;
        private System.Windows.Forms.Label label_start_address;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage_other_setting;
        private System.Windows.Forms.GroupBox groupBox_barcode_information;
        private System.Windows.Forms.Label label_barcode_save_address;
        private System.Windows.Forms.TextBox textBox_barcode_bytes_number;
        private System.Windows.Forms.Label label_barcode_bytes_number;
        private System.Windows.Forms.TextBox textBox_barcode_save_address;
        private System.Windows.Forms.GroupBox groupBox_crc_information;
        private System.Windows.Forms.Label label_crc32_save_address;
        private System.Windows.Forms.TextBox textBox_crc32_bytes_number;
        private System.Windows.Forms.Label label_crc32_bytes_number;
        private System.Windows.Forms.TextBox textBox_crc32_save_address;
    }
}
