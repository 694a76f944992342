using JS_Visual_Programmer.Common;

namespace JS_Visual_Programmer
{
    partial class ParameterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One check box per enable key of ui_setting_config_parameter_table, in its order, and a
        /// text box for main_code_check_length (key 4).
        /// </summary>
        private void InitializeComponent()
        {
            this.label_bin_file = new System.Windows.Forms.Label();
            this.label_check_length = new System.Windows.Forms.Label();
            this.textBox_check_length = new System.Windows.Forms.TextBox();
            this.button_save = new System.Windows.Forms.Button();
            this.button_exit = new System.Windows.Forms.Button();
            this.checkBox_enable = new System.Windows.Forms.CheckBox[IniCommon.ui_setting_config_parameter_table.Length];
            this.SuspendLayout();
            // 
            // label_bin_file
            // 
            this.label_bin_file.AutoEllipsis = true;
            this.label_bin_file.Location = new System.Drawing.Point(12, 9);
            this.label_bin_file.Name = "label_bin_file";
            this.label_bin_file.Size = new System.Drawing.Size(360, 20);
            // 
            // checkBox_enable
            // 
            for (int i = 0; i < this.checkBox_enable.Length; i++)
            {
                if (i == 4)
                {
                    continue;
                }
                int slot = i > 4 ? i - 1 : i;
                this.checkBox_enable[i] = new System.Windows.Forms.CheckBox();
                this.checkBox_enable[i].Location = new System.Drawing.Point(12 + (slot % 2) * 180, 35 + (slot / 2) * 26);
                this.checkBox_enable[i].Name = "checkBox_" + IniCommon.ui_setting_config_parameter_table[i];
                this.checkBox_enable[i].Size = new System.Drawing.Size(175, 20);
                this.checkBox_enable[i].Text = ParameterText[i];
                this.Controls.Add(this.checkBox_enable[i]);
            }
            // 
            // label_check_length
            // 
            this.label_check_length.Location = new System.Drawing.Point(12, 165);
            this.label_check_length.Name = "label_check_length";
            this.label_check_length.Size = new System.Drawing.Size(175, 20);
            this.label_check_length.Text = ParameterText[4];
            // 
            // textBox_check_length
            // 
            this.textBox_check_length.Location = new System.Drawing.Point(192, 163);
            this.textBox_check_length.Name = "textBox_check_length";
            this.textBox_check_length.Size = new System.Drawing.Size(120, 21);
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(190, 205);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(85, 25);
            this.button_save.Text = "保存";
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_exit
            // 
            this.button_exit.Location = new System.Drawing.Point(287, 205);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(85, 25);
            this.button_exit.Text = "退出";
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // ParameterForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 242);
            this.Controls.Add(this.label_bin_file);
            this.Controls.Add(this.label_check_length);
            this.Controls.Add(this.textBox_check_length);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.button_exit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ParameterForm";
            this.Text = "芯片配置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_bin_file;
        private System.Windows.Forms.Label label_check_length;
        private System.Windows.Forms.TextBox textBox_check_length;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.CheckBox[] checkBox_enable;
    }
}
