/*
 * Checks the rules the jobs rest on, directly on MainForm's methods and on FileOperation: fixed
 * checksum values, the bin header check, placement of files in the structure table, the work-mode
 * step table for each core and chip ID, ini reading and writing, and the failure text a download
 * logs. Every test except the FileOperation one builds a form inside Ui.Run. Status is a short
 * alias for the programmer work-status enum.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JS_Visual_Programmer.Common;
using Xunit;
using Status = JS_Visual_Programmer.MainForm.TYPE_ENUM_PROGRAMMER_WORK_STATUS;

namespace JS_Visual_Programmer.Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Checksums_HaveTheirFixedValues_AndTheFormAgreesWithTheProgrammer()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                byte[] check = Encoding.ASCII.GetBytes("123456789");
                byte[] shifted = Encoding.ASCII.GetBytes("xyz123456789");
                // The CRC32 of "123456789" is 0xF28417BE. form.CRC32 takes an offset and a length,
                // so starting at byte 3 of "xyz123456789" for 9 bytes gives the same value.
                Assert.Equal(0xF28417BEu, Common.Common.CRC32(check, check.Length));
                Assert.Equal(0xF28417BEu, form.CRC32(shifted, 3, 9));
                // The CRC16 of the same nine bytes is 0x4B37, the value the compatibility-mode
                // label shows.
                Assert.Equal(0x4B37, form.CRC16(check, 0, 9));
            });
        }

        [Fact]
        public void BinCheck_MatchesModelNames_AndChecksTheHeaderLimit()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                // TS32F020B is accepted as well, as another model of the same series.
                Assert.True(form.BinFileCheck(Ui.Bin("TS32F020B", 0x1001, 16, 64)));
                // Chip ID 0x1001 leaves the last 32 bytes out of the checksum.
                string bin = Ui.Bin("TS32F020A", 0x1001, 16, 64);
                Assert.True(form.BinFileCheck(bin));
                byte[] data = File.ReadAllBytes(bin).Skip(16).ToArray();
                Assert.Equal(Common.Common.CRC32(data, data.Length - 32).ToString("X8"), Ui.Text(form, "label_check_sel"));
                // "TS32F02" is only a prefix of a model name, so the file is refused.
                Assert.False(form.BinFileCheck(Ui.Bin("TS32F02", 0x1001, 16, 64)));

                byte[] limited = File.ReadAllBytes(Ui.Bin("TS32F020A", 0x1001, 16, 64, 500));
                // Flipping one bit at offset 36 of a count-limited bin makes the check fail.
                limited[36] ^= 1;
                File.WriteAllBytes(bin, limited);
                Assert.False(form.BinFileCheck(bin));
                Assert.False(form.BinFileCheck(bin + ".missing"));
            });
        }

        [Fact]
        public void StructureTable_PlacesFilesInSlotOrder_AndRefusesOthers()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                // The table is 16 bytes holding four int32 start addresses.
                byte[] table = Ui.Get<byte[]>(form, "table");
                // Driver, Table and Total are refused before the NVR file has been placed.
                Assert.False(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER, 100));
                Assert.False(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE, 100));
                Assert.False(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL, 100));

                // Each placed file writes where the next slot starts, rounded up to 0x1000. For
                // NVR, 0x3000 + 8192 = 0x5000. For Driver, 0x5000 + 5000 = 0x6388, which rounds up
                // to 0x7000.
                Assert.True(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR, 8192));
                Assert.True(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER, 5000));
                Assert.Equal(0x5000, BitConverter.ToInt32(table, 4));
                Assert.Equal(0x7000, BitConverter.ToInt32(table, 8));
                // A Short file of 0x400000 bytes is refused, and its next-slot entry becomes -1.
                Assert.False(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT, 0x400000));
                Assert.Equal(-1, BitConverter.ToInt32(table, 12));
                // A 1-byte Short file at 0x7000 overwrites the -1 with 0x8000. A 1-byte Code file
                // then leaves the table as it is.
                Assert.True(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT, 1));
                Assert.True(form.StructureTable(TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE, 1));
                Assert.Equal(new byte[] { 0, 0x30, 0, 0, 0, 0x50, 0, 0, 0, 0x70, 0, 0, 0, 0x80, 0, 0 }, table);
            });
        }

        [Fact]
        public void WorkModeTable_FollowsCoreAndChipId()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.Start(null);
                // Sets the mode and reads back the private WorkModeTable that it builds.
                Func<int, Status[]> table = mode =>
                {
                    form.SetWorkModeTable(mode);
                    return Ui.Get<Status[]>(form, "WorkModeTable");
                };
                form.SetCurChipCore(MainForm.TYPE_ENUM_CHIP_CORE.CHIP_CORE_CORTEX_M0);
                form.SetCurChipId(0x1001);
                // For Cortex-M0 with chip ID 0x1001, mode 0 programs code before NVR, and mode 2
                // ends with the single-line success step.
                Status[] ts32 = table(0);
                Assert.True(Array.IndexOf(ts32, Status.WORK_STATUS_PROGRAM) < Array.IndexOf(ts32, Status.WORK_STATUS_NVR_PROGRAM));
                Assert.Equal(Status.WORK_STATUS_SINGLE_LINE_SUCCESS, table(2).Last());

                form.SetCurChipId(0x2000);
                Status[] other = table(0);
                // Any other chip ID, here 0x2000, programs NVR first.
                Assert.True(Array.IndexOf(other, Status.WORK_STATUS_NVR_PROGRAM) < Array.IndexOf(other, Status.WORK_STATUS_PROGRAM));

                form.SetCurChipCore(MainForm.TYPE_ENUM_CHIP_CORE.CHIP_CORE_C51);
                form.SetCurChipId(0x6);
                Status[] c51 = table(0);
                // C51 has no driver download step, and modes 0 and 2 return the very same array
                // instance.
                Assert.DoesNotContain(Status.WORK_STATUS_DOWNLOAD_DRIVER, c51);
                Assert.Same(c51, table(2));
            });
        }

        [Fact]
        public void FileOperation_ReadsMissingAsEmpty_AndWritesInPlace()
        {
            FileOperation ini = new FileOperation();
            string path = Path.GetTempFileName();
            // Deleting the temp file lets the test read a missing file, which reads as an empty
            // string or 0.
            File.Delete(path);
            Assert.Equal("", ini.File_ReadString("A", "k", path));
            Assert.Equal(0, ini.File_ReadInteger("A", "k", path));
            Assert.Equal(0u, ini.File_ReadHex("A", "k", path));

            File.WriteAllText(path, "; note\n[A]\nk=5\nh=0x1A\n\n[B]\nlong=123456789A\n");
            Assert.Equal("", ini.File_ReadString("C", "k", path));
            Assert.Equal(0, ini.File_ReadInteger("A", "missing", path));
            // Section and key names match regardless of case.
            Assert.Equal(5, ini.File_ReadInteger("a", "K", path));
            Assert.Equal(0x1Au, ini.File_ReadHex("A", "h", path));
            // Hex values are read with or without a 0x prefix, and File_ReadHex_64 holds values
            // wider than 32 bits.
            Assert.Equal(0x123456789Aul, ini.File_ReadHex_64("B", "long", path));

            ini.File_WriteString("A", "k", "7", path);
            ini.File_WriteInteger("A", "n", 9, path);
            ini.File_WriteString("C", "k", "x", path);
            // A write replaces an existing value in place, adds a new key at the end of its
            // section before the blank line, and adds a new section at the end of the file. The
            // comment line is kept. Replacing \r\n makes the check independent of line endings.
            Assert.Equal("; note\n[A]\nk=7\nh=0x1A\nn=9\n\n[B]\nlong=123456789A\n[C]\nk=x\n", File.ReadAllText(path).Replace("\r\n", "\n"));
        }

        [Fact]
        public void Download_EndsWithTheFailingStepsText()
        {
            Ui.Run(() =>
            {
                string standIn = Ui.StandIn();
                MainForm form = Ui.Start(standIn);
                Ui.Choose(form, "comboBox_load_bin_file", Ui.Bin("TS32F020A", 0x1001, 16, 300));
                TextBox log = Ui.Get<TextBox>(form, "textBox_InputMessage");
                // Each failing command ends the run with its own step's text, and the button
                // returns to idle each time.
                foreach (var failure in new[] { Tuple.Create(CMSISDAP.FLASH_ERASE, "Chip erase error!"), Tuple.Create(CMSISDAP.FLASH_CRC, "Get CRC error!") })
                {
                    log.Text = "";
                    ProgrammerStandIn.Get(standIn).FailingCommand = failure.Item1;
                    Ui.Click(form, "buttonSend_Click");
                    Ui.WaitFor(() => Ui.Log(form).Contains("Download failed"));
                    Assert.Contains(failure.Item2, Ui.Log(form));
                    Assert.Equal("下载", Ui.Text(form, "buttonSend"));
                }

                log.Text = "";
                // With the file gone the run fails at Init, and nothing is committed.
                File.Delete(standIn);
                Ui.Click(form, "buttonSend_Click");
                Ui.WaitFor(() => Ui.Log(form).Contains("Download failed"));
                Assert.Contains("Init error!", Ui.Log(form));
                Assert.Empty(ProgrammerStandIn.Get(standIn).Commits);
            });
        }
    }
}
