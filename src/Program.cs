/*
 * Runs MainForm as the main window on an STA thread; closing that window ends the program.
 */
using System;
using System.Windows.Forms;

namespace JS_Visual_Programmer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
