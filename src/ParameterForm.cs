/*
 * Shows one check box per enable flag and a text box for the check length, and fills them from the
 * parameter section of the config file when the form is built. Save writes every flag as 1 or 0
 * and the length as typed, then closes the form; Exit closes it without writing.
 */
using System;
using System.Windows.Forms;
using JS_Visual_Programmer.Common;

namespace JS_Visual_Programmer
{
    /// <summary>
    /// Chip configuration of the bin file: the keys of UI_SETTING_CONFIG_PARAMETER in
    /// dll/config.cfg, loaded when the dialog opens and written back by Save.
    /// </summary>
    public partial class ParameterForm : Form
    {
        private static readonly string[] ParameterTextChinese = { "代码保护", "BootLoader使能", "写主代码区", "主代码校验",
            "主代码校验长度：", "写NVR 0/1区", "复位脚使能", "SWD时钟上拉", "MAP使能", "超级模式" };
        private static readonly string[] ParameterTextEnglish = { "Code Protect", "BootLoader", "Write Main Code Area", "Main Code Check",
            "Main Code Check Length：", "Write NVR 0/1 Area", "Reset Pin", "SWD CLK Pull-up", "MAP", "Super Mode" };

        public FileOperation update_cfg = new FileOperation();
        private string[] ParameterText;

        public ParameterForm(string bin_file_path, bool Versions, bool Langue_English)
        {
            // ParameterText must be set before InitializeComponent runs, because that method reads
            // it for every check box and label text.
            ParameterText = Langue_English ? ParameterTextEnglish : ParameterTextChinese;

            InitializeComponent();

            if (Langue_English)
            {
                this.Text = "Chip Configuration";
                button_save.Text = "Save";
                button_exit.Text = "Exit";
            }
            label_bin_file.Text = bin_file_path;

            // Entry 4 is the check length, which has no check box and whose array slot stays null,
            // so both loops skip it.
            for (int i = 0; i < checkBox_enable.Length; i++)
            {
                if (i != 4)
                {
                    // Any non-zero number checks the box, while a missing or unparsable key reads
                    // as 0 and leaves the box clear.
                    checkBox_enable[i].Checked = Convert.ToBoolean(update_cfg.File_ReadInteger(IniCommon.config_node[9], IniCommon.ui_setting_config_parameter_table[i], MainForm.config_path));
                }
            }
            textBox_check_length.Text = update_cfg.File_ReadString(IniCommon.config_node[9], IniCommon.ui_setting_config_parameter_table[4], MainForm.config_path);
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkBox_enable.Length; i++)
            {
                if (i != 4)
                {
                    // Convert.ToUInt32 turns the check state into 1 or 0.
                    update_cfg.File_WriteInteger(IniCommon.config_node[9], IniCommon.ui_setting_config_parameter_table[i], Convert.ToUInt32(checkBox_enable[i].Checked), MainForm.config_path);
                }
            }
            // The text box contents are stored exactly as typed.
            update_cfg.File_WriteString(IniCommon.config_node[9], IniCommon.ui_setting_config_parameter_table[4], textBox_check_length.Text, MainForm.config_path);

            this.Close();
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// The chip configuration dialog for chip ID 0xC0C0.
    /// </summary>
    public class OptionForm : ParameterForm
    {
        /// <summary>
        /// Behaves exactly like ParameterForm, and passes false for Versions.
        /// </summary>
        public OptionForm(string bin_file_path, bool Langue_English) : base(bin_file_path, false, Langue_English)
        {
        }
    }
}
