/*
 * Drives MainForm through each user job inside Ui.Run: start-up, choosing core and series,
 * checking bin and nvr files, download and cancel, firmware upgrade, saving the log, help,
 * settings, chip configuration, plug and unplug, and online download. Each test builds its form
 * with Ui.Start, giving either null for no programmer or a path from Ui.StandIn, and optionally
 * config text such as JS32T030. A choice made in one form is restored by the next Start in the
 * same test. Downloads finish asynchronously, so tests poll the log with Ui.WaitFor before
 * asserting. StoredFile reads files back from the programmer's storage and checks each one's CRC32
 * header.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JS_Visual_Programmer.Common;
using Xunit;

namespace JS_Visual_Programmer.Tests
{
    /// <summary>
    /// One test a job, through MainForm as Program starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Ini text that selects core CORTEX-M0 and series JS32T030. Passing it as Ui.Start's
        /// second argument makes the form start on that series.
        /// </summary>
        const string JS32T030 = "[UI_CONFIG]\nchip_core_sel=CORTEX-M0\nchip_series_type_sel=JS32T030\n";
        /// <summary>
        /// The same ini text for series JS32L010, which the compatibility-mode tests use.
        /// </summary>
        const string JS32L010 = "[UI_CONFIG]\nchip_core_sel=CORTEX-M0\nchip_series_type_sel=JS32L010\n";

        [Fact]
        public void J1_Start_FillsListsFromCoreConfig_AndLightsTheLedForTheProgrammer()
        {
            Ui.Run(() =>
            {
                // With no programmer, the lists come from the core config, the count label keeps
                // its default text and the LED stays red.
                MainForm form = Ui.Start(null);
                Assert.Equal(new[] { "CORTEX-M0", "C51" }, form.comboBox_chip_core_sel.Items.Cast<string>());
                Assert.Equal(new[] { "TS32F020", "JS32L010", "JS32L011", "JS32T030" }, form.comboBox_chip_series_sel.Items.Cast<string>());
                // comboBox_chip_sel is reached through Ui.Get. It lists the models of TS32F020,
                // the first series in the list.
                Assert.Equal(new[] { "TS32F020A", "TS32F020B" }, Ui.Get<ComboBox>(form, "comboBox_chip_sel").Items.Cast<string>());
                Assert.Equal("无限次", Ui.Text(form, "label_DownloadCnt"));
                Assert.Equal(Color.Red, form.led1.Color1);
                form.Dispose();

                // With the path from Ui.StandIn the form finds a device, so the LED turns green
                // and the device list names it together with its serial.
                MainForm linked = Ui.Start(Ui.StandIn());
                Assert.Equal(Color.Green, linked.led1.Color1);
                Assert.Equal("CMSIS-DAP stand-in(STANDIN0001)", Ui.Text(linked, "cmbDeviceList"));
            });
        }

        [Fact]
        public void J2_ChoiceOfCoreAndSeries_IsStoredAndRestored_AndSetsTheChipId()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                // Index 3 is JS32T030, the fourth series in the list from J1. Its chip ID is
                // 0x0004 and it has a single model.
                form.comboBox_chip_series_sel.SelectedIndex = 3;
                Assert.Equal(0x0004u, form.GetCurChipID());
                Assert.Equal(new[] { "JS32T030" }, Ui.Get<ComboBox>(form, "comboBox_chip_sel").Items.Cast<string>());
                form.Dispose();

                // A null config text starts from the stored choice, so the series chosen by the
                // disposed form comes back.
                MainForm again = Ui.Start(null, null);
                Assert.Equal("JS32T030", again.comboBox_chip_series_sel.Text);
                Assert.Equal(0x0004u, again.GetCurChipID());
                // Index 1 of the core list is C51. The next Start restores this choice.
                again.comboBox_chip_core_sel.SelectedIndex = 1;
                again.Dispose();

                MainForm c51 = Ui.Start(null, null);
                Assert.Equal("C51", c51.comboBox_chip_core_sel.Text);
                // C51 offers only series JS8L810, whose chip ID is 0x0006.
                Assert.Equal(new[] { "JS8L810" }, c51.comboBox_chip_series_sel.Items.Cast<string>());
                Assert.Equal(0x0006u, c51.GetCurChipID());
                Assert.Equal(MainForm.TYPE_ENUM_CHIP_CORE.CHIP_CORE_C51, c51.GetCurChipCore());
            });
        }

        [Fact]
        public void J3_BrowsedBin_IsCheckedAgainstTheChip_ForChecksumAndCount()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null, JS32T030);
                // The checksum label covers every byte after the first 16. For chip ID 0x0004 that
                // is the whole rest of the file.
                string bin = Ui.Bin("JS32T030", 0x0004, 16, 64);
                // WithDialogs runs the click and answers the open-file dialog by picking bin.
                Ui.WithDialogs(() => Ui.Click(form, "button_load_file_Click"), dialog => Ui.PickFile(dialog, bin));
                byte[] data = File.ReadAllBytes(bin).Skip(16).ToArray();
                Assert.Equal(Common.Common.CRC32(data, data.Length).ToString("X8"), Ui.Text(form, "label_check_sel"));
                Assert.Contains("选择bin文件成功", Ui.Log(form));

                // The same model name with chip ID 0x0005 does not match the chosen chip. The
                // label falls back to XXXXXXXX and the log reports a format error.
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("JS32T030", 0x0005, 16, 64));
                Assert.Equal("XXXXXXXX", Ui.Text(form, "label_check_sel"));
                Assert.Contains("选择的bin文件格式错误", Ui.Log(form));

                // The fifth argument, 500, becomes the download count that label_DownloadCnt
                // shows.
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("JS32T030", 0x0004, 16, 64, 500));
                Assert.Equal("500", Ui.Text(form, "label_DownloadCnt"));

                // A header whose name ends at byte 1 holds no model name: no model takes it.
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("", 0x0004, 16, 64));
                Assert.Equal("XXXXXXXX", Ui.Text(form, "label_check_sel"));
            });
        }

        [Fact]
        public void J4_CompatibilityMode_LoadsTheNvrFile_AndShowsTheCrc16()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null, JS32L010);
                CheckBox compatible = Ui.Get<CheckBox>(form, "checkBox_compatible_mode");
                // Compatibility mode is switched on under the JS32L010 config, and the box keeps
                // its check.
                compatible.Checked = true;
                Assert.True(compatible.Checked);

                string nvr = Path.GetTempFileName();
                // A 64-byte file of zeros is accepted as the nvr file through the button's dialog.
                File.WriteAllBytes(nvr, new byte[64]);
                Ui.WithDialogs(() => Ui.Click(form, "button_load_nvr_file_Click"), dialog => Ui.PickFile(dialog, nvr));
                Assert.Contains("选择nvr文件成功", Ui.Log(form));

                string bin = Path.GetTempFileName();
                // In compatibility mode a file with no header is accepted, and the label shows a
                // four-digit CRC16. 4B37 is the CRC16 of "123456789" (see RuleTests), so of these
                // 17 bytes the last 8 are left out of the checksum.
                File.WriteAllText(bin, "123456789" + "ABCDEFGH");
                Ui.Choose(form, "comboBox_load_bin_file", bin);
                Assert.Equal("4B37", Ui.Text(form, "label_check_sel"));
            });
        }

        [Fact]
        public void J4_NvrCombo_ChecksTheNvrFile_AndLeavesTheBinChecksum()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null, JS32L010);
                Ui.Get<CheckBox>(form, "checkBox_compatible_mode").Checked = true;
                string bin = Path.GetTempFileName();
                File.WriteAllText(bin, "123456789" + "ABCDEFGH");
                Ui.Choose(form, "comboBox_load_bin_file", bin);

                string nvr = Path.GetTempFileName();
                // A 1536-byte nvr file is accepted. Choosing it does not change the bin's CRC16
                // label.
                File.WriteAllBytes(nvr, new byte[1536]);
                Ui.Choose(form, "comboBox_load_nvr_file", nvr);
                Assert.Equal("4B37", Ui.Text(form, "label_check_sel"));
                Assert.Contains("选择nvr文件成功", Ui.Log(form));

                // At 1537 bytes the same file is refused with a format error, and the bin checksum
                // still stands.
                File.WriteAllBytes(nvr, new byte[1537]);
                Ui.Choose(form, "comboBox_load_nvr_file", nvr);
                Assert.Contains("选择的nvr文件格式错误", Ui.Log(form));
                Assert.Equal("4B37", Ui.Text(form, "label_check_sel"));
            });
        }

        /// <summary>
        /// Reads one stored file: its 8-byte header (CRC, length) and payload.
        /// </summary>
        static byte[] StoredFile(string standIn, int addr)
        {
            // A stored file is laid out as a 4-byte CRC32, then a 4-byte payload length, then the
            // payload. The length is read first so the payload can be fetched.
            int length = BitConverter.ToInt32(Ui.Storage(standIn, addr + 4, 4), 0);
            byte[] payload = Ui.Storage(standIn, addr + 8, length);
            // Every caller therefore also checks that the stored CRC matches the payload.
            Assert.Equal(Common.Common.CRC32(payload, length), BitConverter.ToUInt32(Ui.Storage(standIn, addr, 4), 0));
            return payload;
        }

        [Fact]
        public void J5_Download_StoresEveryFileInTheProgrammer()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                // Chip ID 0x1001 with a 300-byte payload. This is the same bin that J5's refusal
                // test and the RuleTests download test use.
                string bin = Ui.Bin("TS32F020A", 0x1001, 16, 300);
                Ui.Choose(form, "comboBox_load_bin_file", bin);

                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Custom Download File Succeed"));
                Assert.Equal(100, Ui.Get<ProgressBar>(form, "skinProgressBar_course").Value);
                Assert.Equal("下载", Ui.Text(form, "buttonSend"));

                byte[] file = File.ReadAllBytes(bin);
                // The driver and short files come from the Driver folder under Ui.Root, named
                // after the series and the model.
                string driver = Path.Combine(Ui.Root, "Driver/CORTEX-M0/TS32F020/TS32F020_driver.bin");
                string shortFile = Path.Combine(Ui.Root, "Driver/CORTEX-M0/TS32F020/TS32F020A_short.bin");
                // The Cmd file at 0x0000 holds 256 + 1 + 14 = 271 bytes.
                Assert.Equal(256 + 1 + 14, StoredFile(standIn, 0x0000).Length);
                // The table at 0x2000 holds four uint start addresses for the NVR, Driver, Short
                // and Code files. These match the slots StructureTable fills in RuleTests.
                Assert.Equal(new uint[] { 0x3000, 0x5000, 0x6000, 0x7000 }, Enumerable.Range(0, 4).Select(i => BitConverter.ToUInt32(StoredFile(standIn, 0x2000), i * 4)));
                // The NVR part is bytes 16 to 31 of the bin, the 16 bytes that follow its header.
                Assert.Equal(file.Skip(16).Take(16), StoredFile(standIn, 0x3000));
                Assert.Equal(File.ReadAllBytes(driver), StoredFile(standIn, 0x5000));
                Assert.Equal(File.ReadAllBytes(shortFile), StoredFile(standIn, 0x6000));
                // The code is everything from byte 32 on.
                Assert.Equal(file.Skip(32), StoredFile(standIn, 0x7000));
                // Erase, write and verify per file in queue order, one commit after the last.
                string log = Ui.Log(form);
                int at = 0;
                foreach (string name in new[] { "Cmd", "NVR", "Driver", "Short", "Code", "Table" })
                {
                    // Each search starts where the last match ended, so a step logged out of order
                    // fails the test.
                    at = log.IndexOf(name + " Download Start", at);
                    Assert.True(at >= 0, name);
                    at = log.IndexOf(name + " Download Succeed", at);
                    Assert.True(at >= 0, name);
                }
                // A download ends with exactly one commit, of value 0. A firmware upgrade commits
                // 3 instead (J6).
                Assert.Equal(new byte[] { 0 }, ProgrammerStandIn.Get(standIn).Commits);
            });
        }

        [Fact]
        public void J5_Download_IsRefusedWithoutProgrammer()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("TS32F020A", 0x1001, 16, 300));
                Ui.Click(form, "buttonSend_Click");
                // With no device linked, the click is refused at once and the button keeps its
                // idle text.
                Assert.Contains("设备未链接，无法下载", Ui.Log(form));
                Assert.Equal("下载", Ui.Text(form, "buttonSend"));
            });
        }

        [Fact]
        public void J5_Cancel_StopsTheRun_AndJ7_ReadsTheVersionAfterIt()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                Ui.Click(form, "button_GetVersions_Click");
                Ui.WaitFor(() => Ui.Text(form, "label_FirmwareVersions") == "V100");

                // A 0x10000-byte payload keeps the Code step running long enough to be cancelled
                // midway.
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("TS32F020A", 0x1001, 16, 0x10000));
                Ui.Click(form, "buttonSend_Click");
                // While a run is active the button shows a different text, and a second click on
                // it cancels the run.
                Assert.Equal("取消", Ui.Text(form, "buttonSend"));
                Ui.WaitFor(() => Ui.Log(form).Contains("Code Download Start"));
                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Download failed"));
                Assert.Equal("下载", Ui.Text(form, "buttonSend"));
                // A cancelled run commits nothing.
                Assert.Empty(ProgrammerStandIn.Get(standIn).Commits);

                // The label is cleared so that the following wait can only pass on a fresh version
                // read after the cancel.
                Ui.Get<Label>(form, "label_FirmwareVersions").Text = "";
                Ui.Click(form, "button_GetVersions_Click");
                Ui.WaitFor(() => Ui.Text(form, "label_FirmwareVersions") == "V100");
            });
        }

        [Fact]
        public void J6_Upgrade_StoresTheFirmwareAsBoot_AndTheVersionFollows()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                // Ui.Upgrade(null) yields a file with no version text. The label shows XXXX, the
                // update click raises one dialog and nothing is committed.
                string bad = Ui.Upgrade(null);
                Ui.Choose(form, "comboBox_BootBin", bad);
                Assert.Equal("XXXX", Ui.Text(form, "label_FileVersions"));
                Assert.Single(Ui.WithDialogs(() => Ui.Click(form, "button_Update_Click"), dialog => dialog.Close()));
                Assert.Empty(ProgrammerStandIn.Get(standIn).Commits);

                // The version text ends the label at V205.
                string upgrade = Ui.Upgrade("JS32-JSLINK FW VER V205 ");
                Ui.Choose(form, "comboBox_BootBin", upgrade);
                Assert.Equal("V205", Ui.Text(form, "label_FileVersions"));
                Ui.Click(form, "button_Update_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Custom Download File Succeed"));
                Assert.Contains("Boot Download Succeed", Ui.Log(form));
                // The upgrade file is stored whole at 0x1000 and committed with value 3.
                Assert.Equal(File.ReadAllBytes(upgrade), StoredFile(standIn, 0x1000));
                Assert.Equal(new byte[] { 3 }, ProgrammerStandIn.Get(standIn).Commits);

                Ui.Click(form, "button_GetVersions_Click");
                // The version read back from the programmer now follows the stored firmware.
                Ui.WaitFor(() => Ui.Text(form, "label_FirmwareVersions") == "V205");
            });
        }

        [Fact]
        public void J8_Log_IsSavedToTheChosenFile_AndCleared()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                string log = Ui.Log(form);
                Assert.NotEmpty(log);
                // Appending .txt to a fresh temp name gives a path that does not exist yet.
                string saved = Path.GetTempFileName() + ".txt";
                Ui.WithDialogs(() => Ui.Click(form, "button_SaveText_Click"), dialog => Ui.PickFile(dialog, saved));
                Assert.Equal(log, File.ReadAllText(saved));
                Assert.Contains("数据保存成功", Ui.Log(form));

                Ui.Click(form, "button_ClearText_Click");
                Assert.Equal("", Ui.Log(form));
                // Once the log is cleared, the save click shows a single message box with that
                // title instead of a file dialog.
                Assert.Equal("提示", Ui.WithDialogs(() => Ui.Click(form, "button_SaveText_Click"), dialog => dialog.Close()).Single().Text);
            });
        }

        [Fact]
        public void J9_Help_OpensTheHelpDocument()
        {
            Ui.Run(() =>
            {
                Assert.True(File.Exists(Path.Combine(Ui.Root, "Help/SELVEREN-Link帮助文档.pdf")));
                MainForm form = Ui.Start(null);
                // Mono hands no local file to the desktop's opener, so Process.Start throws here
                // and the code's catch shows the reason; a missing file would say so instead.
                var shown = Ui.WithDialogs(() => Ui.Click(form, "ToolStripMenuItem_help_Click"), dialog => dialog.Close());
                Assert.DoesNotContain("打开help文件失败", Ui.Log(form));
                // One of two outcomes passes: the log shows the opening line, or a single dialog
                // appeared.
                Assert.True(Ui.Log(form).Contains("打开help文件......") || shown.Count == 1);
            });
        }

        [Fact]
        public void J10_Settings_AreSaved_AndReachTheCommandFile_WhileAWrongPasswordIsRefused()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                bool countUnlocked = true;
                string mac = null;
                Ui.WithDialogs(() => Ui.Click(form, "ToolStripMenuItem_DownloadSet_Click"), dialog =>
                {
                    // Dialogs other than SettingFrom are closed, so only the settings dialog is
                    // filled in.
                    SettingFrom settings = dialog as SettingFrom;
                    if (settings == null)
                    {
                        dialog.Close();
                        return;
                    }
                    mac = Ui.Find<TextBox>(settings, "textBox_MAC").Text;
                    // A wrong cipher leaves the count box disabled. This is read back after the
                    // unlock click.
                    Ui.Find<TextBox>(settings, "textBox_cipher").Text = "wrong";
                    Ui.Click(settings, "button_Unlock_Click");
                    countUnlocked = Ui.Find<TextBox>(settings, "textBox_programmer_count").Enabled;

                    Ui.Find<RadioButton>(settings, "radioButton_ChipCheck").Checked = true;
                    Ui.Find<CheckBox>(settings, "checkBox_forbid_rolling_code").Checked = false;
                    Ui.Find<TextBox>(settings, "textBox_byte_number").Text = "2";
                    Ui.Find<TextBox>(settings, "textBox_start_address").Text = "7FE0";
                    Ui.Find<TextBox>(settings, "textBox_start_value").Text = "1234";
                    Ui.Find<TextBox>(settings, "textBox_sum_value").Text = "3";
                    // The save handler is called directly; the dialog itself is not closed through
                    // it.
                    settings.button_save_Click(null, EventArgs.Empty);
                });
                Assert.False(countUnlocked);
                Assert.False(string.IsNullOrEmpty(mac));
                // Saving these settings leaves the count label untouched.
                Assert.Equal("无限次", Ui.Text(form, "label_DownloadCnt"));
                string config = File.ReadAllText(MainForm.config_path);
                // Choosing radioButton_ChipCheck stores work_mode=3.
                Assert.Contains("work_mode=3", config);
                Assert.Contains("rolling_code_start_address=7FE0", config);

                // GetCmd builds the command file into the first entry of ProcessDownload's
                // filedata. Skipping 8 bytes drops the CRC and length header, the same one
                // StoredFile reads.
                Assert.True(form.GetCmd());
                object stored = Ui.Get<Array>(Ui.Get<object>(form, "ProcessDownload"), "filedata").GetValue(0);
                byte[] cmd = Ui.Get<byte[]>(stored, "Data").Skip(8).ToArray();
                // In the command bytes, offset 20 holds the work mode, offset 112 the start
                // address, offset 120 the start value as 64 bits (hex text 1234 gives 0x1234) and
                // offset 132 the sum value.
                Assert.Equal(3, cmd[20]);
                Assert.Equal(0x7FE0u, BitConverter.ToUInt32(cmd, 112));
                Assert.Equal(0x1234ul, BitConverter.ToUInt64(cmd, 120));
                Assert.Equal(3u, BitConverter.ToUInt32(cmd, 132));
                // Offset 148 begins with the byte number 2 typed above.
                Assert.Equal(new byte[] { 2, 0, 1, 1, 0 }, cmd.Skip(148).Take(5));
            });
        }

        [Fact]
        public void J11_ChipConfiguration_NeedsAMatchingBin_AndKeepsItsOptions()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null, JS32T030);
                Ui.Click(form, "ToolStripMenuItem_parameter_Click");
                // Without a matching bin the menu does not open the dialog and logs the refusal.
                Assert.Contains("所选的Bin文件不存在或Bin文件格式与所选的芯片型号不符", Ui.Log(form));

                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("JS32T030", 0x0004, 16, 64));
                Ui.WithDialogs(() => Ui.Click(form, "ToolStripMenuItem_parameter_Click"), dialog =>
                {
                    Ui.Find<CheckBox>(dialog, "checkBox_MAP_enable").Checked = true;
                    Ui.Find<TextBox>(dialog, "textBox_check_length").Text = "4096";
                    Ui.Click(dialog, "button_save_Click");
                });
                // Saving the dialog writes MAP_enable=1 to the config file.
                Assert.Contains("MAP_enable=1", File.ReadAllText(MainForm.config_path));

                bool mapShown = false;
                string lengthShown = null;
                Ui.WithDialogs(() => Ui.Click(form, "ToolStripMenuItem_parameter_Click"), dialog =>
                {
                    // The reopened dialog shows the saved options.
                    mapShown = Ui.Find<CheckBox>(dialog, "checkBox_MAP_enable").Checked;
                    lengthShown = Ui.Find<TextBox>(dialog, "textBox_check_length").Text;
                    Ui.Click(dialog, "button_exit_Click");
                });
                Assert.True(mapShown);
                Assert.Equal("4096", lengthShown);
            });
        }

        [Fact]
        public void J12_PlugAndUnplug_FollowTheProgrammer()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                Assert.Equal(Color.Green, form.led1.Color1);
                // The storage is kept so that the device can be restored after it is unplugged.
                byte[] storage = File.ReadAllBytes(standIn);

                // With the file gone, the next device-change message finds no device. The LED
                // turns red and the list shows the no-device text.
                File.Delete(standIn);
                DeviceChange(form);
                Assert.Equal(Color.Red, form.led1.Color1);
                Assert.Equal("未检测到设备", Ui.Text(form, "cmbDeviceList"));

                File.WriteAllBytes(standIn, storage);
                // Writing the same bytes back makes the device reappear, and its version can be
                // read again.
                DeviceChange(form);
                Assert.Equal(Color.Green, form.led1.Color1);
                Ui.Click(form, "button_GetVersions_Click");
                Ui.WaitFor(() => Ui.Text(form, "label_FirmwareVersions") == "V100");
            });
        }

        static void DeviceChange(MainForm form)
        {
            // WM_DEVICE_CHANGE is posted straight into WndProc, which is the same path a real plug
            // event takes.
            Ui.Call(form, "WndProc", Message.Create(form.Handle, MainForm.WM_DEVICE_CHANGE, IntPtr.Zero, IntPtr.Zero));
        }

        [Fact]
        public void J13_OnlineDownload_ProgramsTheTargetThroughTheRamDriver()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                // With Versions set, the same click takes the online path, as the Online Download
                // Start log line shows.
                form.Versions = true;
                string bin = Ui.Bin("TS32F020A", 0x1001, 16, 300);
                Ui.Choose(form, "comboBox_load_bin_file", bin);

                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Custom Download File Succeed"));
                Assert.Contains("Online Download Start", Ui.Log(form));
                // The first 300 bytes of the target flash equal the bin from byte 32 on.
                Assert.Equal(File.ReadAllBytes(bin).Skip(32), ProgrammerStandIn.Get(standIn).TargetFlash.Take(300));

                // A code length that is no multiple of four is programmed and verified to its
                // last byte.
                TextBox log = Ui.Get<TextBox>(form, "textBox_InputMessage");
                log.Text = "";
                // 302 is not a multiple of four, yet all 302 bytes must land in the target flash.
                string odd = Ui.Bin("TS32F020A", 0x1001, 16, 302);
                Ui.Choose(form, "comboBox_load_bin_file", odd);
                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Custom Download File Succeed"));
                Assert.Equal(File.ReadAllBytes(odd).Skip(32), ProgrammerStandIn.Get(standIn).TargetFlash.Take(302));

                log.Text = "";
                // A failing target erase must end the run with Download failed.
                ProgrammerStandIn.Get(standIn).TargetEraseFails = true;
                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Download failed"));
            });
        }
    }
}
