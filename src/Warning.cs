/*
 * Builds a fixed-size modal message box in code, with a centred label above a single OK button;
 * Succeed and Error only supply preset text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JS_Visual_Programmer
{
    /// <summary>
    /// Small modal message with an OK button, shown by SettingFrom in English mode.
    /// </summary>
    public class Warning : Form
    {
        public Warning(string text)
        {
            Label label = new Label();
            Button button_ok = new Button();

            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Location = new Point(10, 10);
            // The label does not grow to fit its text, so text that does not fit the 260 by 40 box
            // is cut off.
            label.Size = new Size(260, 40);
            button_ok.Text = "OK";
            // Because DialogResult is set, clicking the button closes a dialog shown with
            // ShowDialog and returns OK, and AcceptButton gives the Enter key the same effect.
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Location = new Point(100, 60);
            button_ok.Size = new Size(80, 25);

            this.Text = "Tip";
            this.ClientSize = new Size(280, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = button_ok;
            this.Controls.Add(label);
            this.Controls.Add(button_ok);
        }
    }

    public class Succeed : Warning
    {
        public Succeed() : base("Save succeeded!")
        {
        }
    }

    public class Error : Warning
    {
        public Error() : base("Wrong password!")
        {
        }
    }
}
