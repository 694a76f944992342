using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using JS_Visual_Programmer;
using Xunit;

namespace JS_Visual_Programmer.Tests
{
    /// <summary>
    /// Starts MainForm as Program does, on a UI thread of its own, and reaches its handlers.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly string Root = Application.StartupPath;

        /// <summary>Runs the body on an STA thread and rethrows what it threw.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A run still going posts to the form: it ends before the form goes.
                        Thread worker = form is MainForm ? Get<Thread>(form, "DownloadThread") : null;
                        if (worker != null)
                        {
                            worker.Join(30000);
                        }
                        form.Dispose();
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// A new programmer storage file: the stand-in is plugged in while it exists.
        /// </summary>
        public static string StandIn()
        {
            return Path.GetTempFileName();
        }

        /// <summary>
        /// The program's start with this stand-in file (null: none) and config.cfg text (null:
        /// the one the last run left).
        /// </summary>
        public static MainForm Start(string standIn, string config = "")
        {
            Environment.SetEnvironmentVariable("PROGRAMMER_STANDIN", standIn ?? "");
            if (config != null)
            {
                File.WriteAllText(MainForm.config_path, config);
            }
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void WaitFor(Func<bool> done, int milliseconds = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Any) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            while (type.GetMethod(name, Any) == null)
            {
                type = type.BaseType;
            }
            return type.GetMethod(name, Any).Invoke(target, args);
        }

        /// <summary>Clicks a handler as the control would: (sender, EventArgs.Empty).</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static string Text(MainForm form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        public static string Log(MainForm form)
        {
            return Text(form, "textBox_InputMessage");
        }

        /// <summary>
        /// Hands every modal window that opens to the handler, which should close it, while the
        /// action runs; returns the windows seen.
        /// </summary>
        public static List<Form> WithDialogs(Action action, Action<Form> handler)
        {
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Modal && form.Visible && !seen.Contains(form))
                    {
                        // Handled from the dialog's own loop, so the timer stays free for the
                        // dialogs the handler opens in turn.
                        seen.Add(form);
                        form.BeginInvoke(new Action(() => handler(form)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Types the path into an open or save file dialog and presses its Open/Save button.
        /// </summary>
        public static void PickFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
            Get<Button>(Get<CommonDialog>(dialog, "owner"), "openSaveButton").PerformClick();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// A bin file as the chip's tools write it: a header of 16 (or 128) bytes, each byte XORed
        /// with 0x9A, then the NVR block and the code. The header holds the model name, version
        /// byte and 0xFF terminator, the chip ID (bytes 12, 13) and NVR length (14, 15) big-endian.
        /// </summary>
        public static string Bin(string model, uint chipId, int nvrLength, int codeLength, uint limit = 0)
        {
            int headerLength = limit == 0 ? 16 : 128;
            byte[] header = new byte[headerLength];
            for (int i = 0; i < 12; i++)
            {
                header[i] = 0xFF;
            }
            for (int i = 0; i < model.Length; i++)
            {
                header[i] = (byte)model[i];
            }
            header[model.Length] = 0x17;
            header[12] = (byte)(chipId >> 8);
            header[13] = (byte)chipId;
            header[14] = (byte)(nvrLength >> 8);
            header[15] = (byte)nvrLength;
            if (limit != 0)
            {
                header[11] = 0x00;
                uint field = (limit + 0xEFFFFF56) ^ 0x12345678;
                byte[] b = BitConverter.GetBytes(field);
                uint check = (uint)(b[0] + ((b[0] << 16) & 0xff0000) + b[1] + ((b[1] << 24) & 0xff000000) + b[2] + b[3] + 0xEFFFFF56);
                Array.Copy(b, 0, header, 32, 4);
                Array.Copy(BitConverter.GetBytes(check ^ 0x12345678), 0, header, 36, 4);
            }
            byte[] file = new byte[headerLength + nvrLength + codeLength];
            for (int i = 0; i < headerLength; i++)
            {
                file[i] = (byte)(header[i] ^ 0x9A);
            }
            for (int i = headerLength; i < file.Length; i++)
            {
                file[i] = (byte)(i * 7 + 3);
            }
            string path = Path.GetTempFileName() + ".bin";
            File.WriteAllBytes(path, file);
            return path;
        }

        /// <summary>
        /// A programmer upgrade image with its marker text at 0x2000 (none when marker is null).
        /// </summary>
        public static string Upgrade(string marker)
        {
            byte[] file = new byte[0x2100];
            for (int i = 0; i < file.Length; i++)
            {
                file[i] = (byte)i;
            }
            if (marker != null)
            {
                byte[] text = System.Text.Encoding.ASCII.GetBytes(marker.PadRight(32));
                Array.Copy(text, 0, file, 0x2000, 32);
            }
            string path = Path.GetTempFileName() + ".bin";
            File.WriteAllBytes(path, file);
            return path;
        }

        /// <summary>Chooses a file in a combo box as a user picks it from the list.</summary>
        public static void Choose(MainForm form, string combo, string path)
        {
            ComboBox box = Get<ComboBox>(form, combo);
            box.Items.Add(path);
            box.SelectedIndex = box.Items.Count - 1;
            Application.DoEvents();
        }

        /// <summary>Bytes of the programmer's storage file.</summary>
        public static byte[] Storage(string standIn, int addr, int length)
        {
            byte[] data = new byte[length];
            Array.Copy(File.ReadAllBytes(standIn), addr, data, 0, length);
            return data;
        }
    }
}
