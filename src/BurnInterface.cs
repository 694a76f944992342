/*
 * Drives a debug-probe flashing session as a table-driven state machine that runs on a worker
 * thread. A caller picks a mode with GetDownloadeWorkStatus, which chooses the step sequence and
 * the erase, write and verify handlers, and then stores images with GetFile, which keeps them in
 * filedata and queues their indices. Download loops over the steps: it runs the handler for the
 * current step, reports it through the UI delegates and advances with SwitchWorkStatus. The
 * CHIP_ERASE step dequeues the next file into sys_param.cur_file_index, which the write, verify
 * and update handlers read, and in tables holding UPDATE the sequence loops through erase, write
 * and verify until the queue is empty. DAP handlers write commands and data to fixed target RAM
 * addresses and poll other words there, while the other handlers call page-level flash commands on
 * the device object. A ThreadStatus watchdog, rearmed after each successful step, makes every
 * polling loop give up once its countdown expires.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using JS_Visual_Programmer.Common;
using System.Collections;


namespace JS_Visual_Programmer
{
    class BurnInterface
    {        
        /// <summary>
        /// Mailbox words in target RAM, 4 bytes apart. The 12-byte command block written at
        /// PROG_CMD spans 0x200005F4 to 0x200005FF, so its byte 8 lands on PROG_RSP_IS_CMD_DONE.
        /// Writing a command code therefore makes that word non-zero, and each completion poll
        /// waits until it reads 0 again.
        /// </summary>
        const uint PROG_RSP_IS_CMD_DONE = 0x200005FC;
        const uint PROG_CMD = 0x200005F4;
        const uint PROG_RSP_DATA = 0x200005F0;
        const uint PROG_RSP_BUF_USING_INDEX = 0x200005EC;
        const uint PROG_RSP_BUF_READY_INDEX = 0x200005E8;
        const uint PROG_RSP_IS_CMD_ERR = 0x200005E4;

        /// <summary>
        /// Two transfer buffers exactly 0x80 (128) bytes apart, matching the chunk size
        /// DAP_DownloadFile sends. Buffer n is announced by writing n to PROG_RSP_BUF_READY_INDEX.
        /// </summary>
        const uint PROG_BUF1 = 0x20000560;
        const uint PROG_BUF0 = 0x200004E0;

        /// <summary>
        /// Command codes, placed at byte 8 of the command block.
        /// </summary>
        const byte PROGRAM_IDLE = 0;
        const byte PROGRAM_CHIP_ERASE = 1;
        const byte PROGRAM_PROG = 2;
        const byte PROGRAM_VERIFY = 3;
        const byte PROGRAM_CHECK_BLANK = 4;
        const byte PROGRAM_UUID = 5;
        const byte PROGRAM_BLOCK_ERASE = 6;
        const byte PROGRAM_DEVICE_SEL = 7;

        /// <summary>
        /// Handler signatures the step loop calls through the Init, ChipErase, DownloadFile and
        /// Verify fields.
        /// </summary>
        public delegate bool FuncInit(ref uint id, ref uint version);
        public delegate bool FuncChipErase();
        public delegate bool FuncDownloadFile(int addr, int cnt, byte[] databuf);
        public delegate bool FuncVerify();
        public delegate void FuncButtonText(bool IsDownload);
        public delegate void FuncPrint(string str);
        public delegate void FuncCoursePrint(int value);
        public delegate void FuncVersionPrint(string str);

        /// <summary>
        /// UI callbacks called from the worker thread. Each is called directly, with no null check,
        /// so each must be assigned before Download reaches the step that uses it.
        /// </summary>
        public FuncButtonText UIButtonDownload;
        public FuncPrint UITextPrint;
        public FuncCoursePrint UICoursePrint;
        public FuncPrint UIVersionPrint;
        
        /// <summary>
        /// Assigned by GetDownloadeWorkStatus and called by Download, so that method must run
        /// before a run starts.
        /// </summary>
        FuncInit Init;
        FuncChipErase ChipErase;
        FuncDownloadFile DownloadFile;
        FuncVerify Verify;

        /// <summary>
        /// Last failure code. The Custom handlers, UpdateSuccessful, BootPermissionGet and a failed
        /// Init set it. The DAP handlers leave it as it is, so a DAP failure reports whatever code
        /// it last held.
        /// </summary>
        uint error;

        /// <summary>
        /// Download enters only IDLE, FAILED and the values listed in the current DownloadTable.
        /// </summary>
        public enum TYPE_DOWNLOADE_WORK_STATUS
        {
            DL_WORK_STATUS_IDLE,
            DL_WORK_STATUS_INIT,
            DL_WORK_STATUS_BOOT_PERMISSION_GET,
            DL_WORK_STATUS_CHECK_DEVICE_ONLINE,
            DL_WORK_STATUS_EFLASH_DOWNLOAD_DRIVE,
            DL_WORK_STATUS_EFLASH_CHIP_ERASE,
            DL_WORK_STATUS_EFLASH_SECTOR_ERASE,
            DL_WORK_STATUS_EFLASH_DOWNLOAD_BIN,
            DL_WORK_STATUS_EFLASH_VERIFY,
            DL_WORK_STATUS_SWITCH_SPI_FLASH,
            DL_WORK_STATUS_SPI_FLASH_DOWNLOAD_BIN,
            DL_WORK_STATUS_SPI_FLASH_VERIFY,
            DL_WORK_STATUS_SUCCESS,
            DL_WORK_STATUS_FAILED,
            DL_WORK_STATUS_UPDATE,
            DL_WORK_STATUS_EXIT,
        };

        /// <summary>
        /// Step sequence of the chosen mode. sys_param.cur_work_status_index points at the entry to
        /// take next.
        /// </summary>
        TYPE_DOWNLOADE_WORK_STATUS[] DownloadTable;
         
        /// <summary>
        /// Copy of the last image written by Custom_DownloadFile. Custom_Verify takes its length,
        /// so a verify must follow a download in the same run.
        /// </summary>
        byte[] SendBuf;
        
        CMSISDAP cmsisdap_device = new CMSISDAP();

        public struct TYPE_SYS_PARAM
        {
            public TYPE_DOWNLOADE_WORK_STATUS work_status;
            /// <summary>
            /// Index in DownloadTable of the step to switch to next, not of the current one.
            /// </summary>
            public uint cur_work_status_index;
            
            /// <summary>
            /// filedata index of the file being handled. The CHIP_ERASE step sets it when it
            /// dequeues, and the erase, write, verify and update handlers read it.
            /// </summary>
            public uint cur_file_index;
            /// <summary>
            /// Number of files queued since the last reset. When it is zero, WorkStatusPrint prints
            /// nothing and the INIT step sends the version through UIVersionPrint.
            /// </summary>
            public uint download_file_num;
        }
        
        TYPE_SYS_PARAM sys_param;

        public struct TYPE_DOWNLOAD_DATA
        {
            /// <summary>
            /// Addr is the flash address, DataLen the stored byte count, EraseLen the number of 4
            /// KiB sectors to erase, and Data the bytes to write.
            /// </summary>
            public int Addr;
            public int DataLen;
            public int EraseLen;
            public uint Crc;
            public byte[] Data;
        }

        /// <summary>
        /// One slot per file index. Entries keep their values across runs until GetFile overwrites
        /// them.
        /// </summary>
        TYPE_DOWNLOAD_DATA[] filedata = new TYPE_DOWNLOAD_DATA[(int)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_TOTAL];

        /// <summary>
        /// Holds file indices boxed as uint. Readers unbox with (uint), which only works because
        /// GetFile enqueues every entry as a uint.
        /// </summary>
        Queue index = new Queue(); //FIFO

        /// <summary>
        /// Watchdog. A timer counts Count down once per period and, once it reaches zero, signals
        /// autoEvent on every later tick. The polling handlers call GetStatus and abort as soon as
        /// it reports true.
        /// </summary>
        public class ThreadStatus
        {
            private int Count;
            private int minCount;
            AutoResetEvent autoEvent;
            System.Threading.Timer stateTimer;
            public ThreadStatus(int count)
            {
                Count = count;
                minCount = 0;
                autoEvent = new AutoResetEvent(false);
                // The first tick comes after 1000 ms, then one every 500 ms. With Count 10, ten
                // ticks decrement and the eleventh, at 1000 + 10 × 500 = 6000 ms, signals.
                stateTimer = new System.Threading.Timer(CheckStatus, autoEvent, 1000, 500);
            }
            public bool GetStatus()
            {
                // Returns true if the event was signalled, waiting at most 5 ms. The event is
                // auto-reset, so a true result also clears it until the next tick signals again.
                return(autoEvent.WaitOne(5));
            }
            public void ResetStatus(int cnt)
            {
                Count = cnt;
                // Due time 0 starts the new countdown at once. A timeout signalled during the
                // previous step is cleared, so it cannot fail the next one.
                stateTimer.Change(0, 600);
                autoEvent.Reset();
            }
            public void SetToutStatus()
            {
                // Called on EXIT, FAILED and cancel. The timer is stopped for good and the event is
                // left set, so any later GetStatus call on this instance reports a timeout.
                stateTimer.Dispose();
                autoEvent.Set();
            }
            public void CheckStatus(Object stateInfo)
            {
                AutoResetEvent autoEvent = (AutoResetEvent)stateInfo;
                // Example: after ResetStatus(30) with a 600 ms period, the ticks at 0, 600, …,
                // 17400 ms take Count from 30 to 0, and the tick at 18000 ms finds 0 and signals.
                if(Count == minCount)
                {
                    // Count stays at zero, so each later tick signals again until ResetStatus sets
                    // a new count.
                    Count = 0;
                    autoEvent.Set();
                }
                else
                {
                    Count--;
                }
            }
        }
        /// <summary>
        /// Assigned at the start of Download. The polling handlers read it, so they must run inside
        /// a Download loop.
        /// </summary>
        public ThreadStatus threadStatusChecker;

        public List<HIDDevice.interfaceDetails> Scan()
        {
            return cmsisdap_device.ScanDevice();
        }

        public bool Connect(string pDevicePath)
        {
            if (cmsisdap_device.OpenDevice(pDevicePath) == false)
            {
                return false;
            }

            return true;
        }

        public void DisConnect()
        {
            cmsisdap_device.CloseDevice();
        }
        
        /// <summary>
        /// Picks the step sequence and the four step handlers for one download mode. It also
        /// empties the file queue and its count, so the files must be added with GetFile after
        /// this call. Every sequence ends with EXIT then IDLE.
        /// </summary>
        public bool GetDownloadeWorkStatus(TYPE_DOWNLOADE Type)
        {
            // The four modes are tested in turn. A Type that matches none leaves the previous
            // table and handlers in place, and the method still returns true.
            if (Type == TYPE_DOWNLOADE.DAP)
            {
                DownloadTable = new TYPE_DOWNLOADE_WORK_STATUS[] {  TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_DRIVE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_BIN,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_VERIFY,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE
                                                                    };

                // DAP mode loads the driver image into RAM before erasing. It programs just one
                // queued file, because its table has no UPDATE step to loop back through.
                Init = cmsisdap_device.CMSISDapInit;
                ChipErase = DAP_ChipErase;              
                DownloadFile = DAP_DownloadFile;
                Verify = DAP_Verify;
            }

            if (Type == TYPE_DOWNLOADE.Custom)
            {
                // The Custom and BOOT tables both place CHIP_ERASE exactly three entries before
                // UPDATE. SwitchWorkStatus relies on that distance to repeat erase, write and
                // verify for each file.
                DownloadTable = new TYPE_DOWNLOADE_WORK_STATUS[] {  TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_BIN,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_VERIFY,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_UPDATE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE
                                                                    };
                Init = cmsisdap_device.FlashInit;
                ChipErase = Custom_ChipErase;
                DownloadFile = Custom_DownloadFile;
                // Blocks the calling thread for one second before this branch finishes.
                Thread.Sleep(1000);
                Verify = Custom_Verify;
            }

            if (Type == TYPE_DOWNLOADE.BOOT)
            {
                DownloadTable = new TYPE_DOWNLOADE_WORK_STATUS[] {  TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_BOOT_PERMISSION_GET,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_BIN,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_VERIFY,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_UPDATE,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE
                                                                    };
                Init = cmsisdap_device.FlashInit;
                ChipErase = Custom_ChipErase;
                DownloadFile = Custom_DownloadFile;
                Verify = Custom_Verify;
            }

            if (Type == TYPE_DOWNLOADE.Version)
            {
                // Only INIT runs. With no files queued, INIT sends the version text to
                // UIVersionPrint and WorkStatusPrint prints nothing.
                DownloadTable = new TYPE_DOWNLOADE_WORK_STATUS[] {  TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT,
                                                                    TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE
                                                                    };
                Init = cmsisdap_device.FlashInit;
                ChipErase = Custom_ChipErase;
                DownloadFile = Custom_DownloadFile;
                Verify = Custom_Verify;
            }

            // Drops indices queued for an earlier run.
            index.Clear();
            sys_param.download_file_num = 0;

            return true;
        }
                        
        /// <summary>
        /// Writes the 8-byte header in place: the CRC little-endian in bytes 0..3 and the payload
        /// length, without the header, in bytes 4..7. Example: CrcValue 0x11223344 with Len 300
        /// gives 44 33 22 11 2C 01 00 00. DataBuf must hold at least 8 bytes.
        /// </summary>
        public void AddFileHeader(int Len, uint CrcValue,ref byte[] DataBuf)
        {
            DataBuf[0] = (byte)(CrcValue & 0xff);
            DataBuf[1] = (byte)((CrcValue >> 8) & 0xff);
            DataBuf[2] = (byte)((CrcValue >> 16) & 0xff);
            DataBuf[3] = (byte)((CrcValue >> 24) & 0xff);

            DataBuf[4] = (byte)((Len) & (0xff));
            DataBuf[5] = (byte)((Len >> 8) & (0xff));
            DataBuf[6] = (byte)((Len >> 16) & (0xff));
            DataBuf[7] = (byte)((Len >> 24) & (0xff));
        }

        /// <summary>
        /// Stores one image and queues it for download. Returns false only for an empty buffer.
        /// Indices 0..5 and 6..7 get an 8-byte header and are queued. Indices 8 and up are stored
        /// raw, and only DAP_FILE_CODE among them is queued. A repeated index is queued again.
        /// </summary>
        public bool GetFile(TYPE_DOWNLOADE_FILE_INDEX FileIndex, uint Crc, byte[] databuf)
        {            
            // A null databuf throws here rather than returning false.
            int Len = databuf.Length;

            if(Len == 0)
            {
                return (false);
            }
            
            uint Fileindex = (uint)FileIndex;
            
            if (Fileindex < (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL)
            {
                // Adding the table file sets the flash addresses of five files at once.
                // FLASH_FILE_CMD is given no address anywhere in this class, so it stays 0. The
                // table file must be among those added for the others to get their addresses,
                // which then persist across runs.
                if (Fileindex == (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE)
                {       
                    filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE].Addr = 0x2000;
                    filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR].Addr = 0x3000;
                    filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER].Addr = 0x5000;
                    filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT].Addr = 0x6000;
                    filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE].Addr = 0x7000;
                }
                
                filedata[(int)Fileindex].DataLen = Len + 8;
                filedata[(int)Fileindex].Crc = Crc;
                filedata[(int)Fileindex].Data = new byte[Len + 8];
                // Sectors to erase, rounded up. Example: Len 5000 gives DataLen 5008, and (5008 +
                // 4095) / 4096 = 2 sectors.
                filedata[(int)Fileindex].EraseLen = (filedata[(int)Fileindex].DataLen + 4096 - 1) / 4096; //add 8byte header
                
                // The payload goes after the 8 header bytes, which AddFileHeader fills next.
                Array.Copy(databuf, 0, filedata[(int)Fileindex].Data, 8, Len);
                              
                AddFileHeader(Len, Crc, ref filedata[(int)Fileindex].Data);

                // For the command file, the little-endian word at Data[32..35] (payload bytes
                // 24..27) is read, and one more sector is erased if it is non-zero. The payload
                // needs at least 28 bytes, or the index is out of range.
                if (Fileindex == (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CMD &&
                    (filedata[(int)Fileindex].Data[32] |
                     (filedata[(int)Fileindex].Data[33] << 8) |
                     (filedata[(int)Fileindex].Data[34] << 16) |
                     (filedata[(int)Fileindex].Data[35] << 24)) != 0)
                {
                    filedata[(int)Fileindex].EraseLen++;
                }

                // filedata holds only the latest image per index, so every queue entry for one
                // index writes that same image.
                index.Enqueue(Fileindex);
                sys_param.download_file_num++;
            }
            else if (Fileindex < (uint)TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_TOTAL)
            {
                // All boot files target 0x1000. Otherwise they get the same header and sector
                // count as flash files.
                filedata[(int)Fileindex].Addr = 0x1000;
                filedata[(int)Fileindex].DataLen = Len + 8;
                filedata[(int)Fileindex].Crc = Crc;
                filedata[(int)Fileindex].Data = new byte[Len + 8];
                filedata[(int)Fileindex].EraseLen = (filedata[(int)Fileindex].DataLen + 4096 - 1) / 4096; //add 8byte header
                
                Array.Copy(databuf, 0, filedata[(int)Fileindex].Data, 8, Len);
                
                AddFileHeader(Len, Crc, ref filedata[(int)Fileindex].Data);
                index.Enqueue(Fileindex);
                sys_param.download_file_num++;
            }
            else
            {
                // Other indices are stored without a header and with EraseLen left as it was.
                // Among them, DAP_FILE_DRIVER is only stored, for DownloadDriver.
                filedata[(int)Fileindex].DataLen = Len;
                filedata[(int)Fileindex].Crc = Crc;
                filedata[(int)Fileindex].Data = new byte[Len];
                Array.Copy(databuf, 0, filedata[(int)Fileindex].Data, 0, Len);

                if (Fileindex == (uint)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_CODE)
                {
                    index.Enqueue(Fileindex);
                    sys_param.download_file_num++;
                }
            }

            return (true);
        }

        /// <summary>
        /// Halts the core, copies the image to RAM at 0x20000000, reads it back and compares it. It
        /// then passes the word the image holds at offset 4 to Func and polls PROG_RSP_DATA until
        /// it equals 0x55aa9fbe.
        /// </summary>
        public bool DAP_DownloadDriver(int cnt, uint addr, byte[] databuf)
        {
            uint val = 0;
            byte[] readbuf = new byte[cnt];
            
            if (cmsisdap_device.HaltCore() == false)
            {
                return false;
            }
                        
            if (cmsisdap_device.MemWrite(cnt, 0x20000000, databuf) == false)
            {
                return false;
            }
            
            if (cmsisdap_device.MemRead(cnt, 0x20000000, readbuf) == false)
            {
                return false;
            }

            // SequenceEqual also compares lengths, so this check passes only when cnt equals
            // databuf.Length.
            if (databuf.SequenceEqual(readbuf) == false)
            {
                return false;
            }
                        
            // The word is read back from target RAM after the write, so it is bytes 4..7 of the
            // image just copied.
            if (cmsisdap_device.MemReadWord(0x20000004, ref val) == false)
            {
                return false;
            }
                        
            if(cmsisdap_device.Func(val,0,0,0) == false)
            {
                return false;
            }

            // Each pass reads the word once and then checks the watchdog. If the value never
            // appears, the loop ends when the step's countdown expires.
            do
            {
                if (cmsisdap_device.MemReadWord(PROG_RSP_DATA, ref val) == false)
                {
                    return false;
                }                
                if (threadStatusChecker.GetStatus() == true)
                {
                    return false;
                }

            } while (val != 0x55aa9fbe);
        
            return true;
        }

        /// <summary>
        /// Uses the stored image at DAP_FILE_DRIVER. GetFile must have been called for that index
        /// first.
        /// </summary>
        public bool DownloadDriver()
        {
            int index = (int)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_DRIVER;
                        
            if (DAP_DownloadDriver(filedata[index].DataLen, 0x20000000, filedata[index].Data) == false)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Writes an erase command block, waits for the completion word to read 0, then fails if
        /// the target's error word is non-zero. The erase does not depend on which file is current.
        /// </summary>
        public bool DAP_ChipErase()
        {
            uint val = 0;
            byte[] writebuf = new byte[12];

            // Block layout: word 0 at PROG_CMD holds 100, word 1 at 0x200005F8 (the length) stays
            // 0 here, and word 2 holds the command code at PROG_RSP_IS_CMD_DONE.
            writebuf[0] = 100;
            writebuf[8] = PROGRAM_CHIP_ERASE;

            if (cmsisdap_device.MemWrite(12, PROG_CMD, writebuf) == false)
            {
                return false;
            }
                        
            do
            {
                if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_DONE, ref val) == false)
                {
                    return false;
                }               
                if (threadStatusChecker.GetStatus() == true)
                {
                    return false;
                }

            } while (val != 0);            
            
            if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_ERR, ref val) == false)
            {
                return false;
            }

            if (val != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Streams databuf through the two RAM buffers in 128-byte chunks. The first chunk is
        /// preloaded into BUF0 before the command starts, and each later chunk i goes to buffer i %
        /// 2 once the target stops using it. databuf must hold at least 128 bytes for the first
        /// copy, and at least cnt bytes.
        /// </summary>
        public bool DAP_DownloadFile(int addr, int cnt, byte[] databuf)
        {
            uint val = 0;
            byte[] writebuf = new byte[12];

            uint BufferSelect = PROG_BUF0;

            byte[] buf = new byte[128];

            Array.Copy(databuf, 0, buf, 0, 128);
            
            if(cmsisdap_device.MemWrite(128, BufferSelect, buf) == false)
            {
                return false;
            }

            // Marks BUF0 as ready before the PROG command is issued, so the first chunk is already
            // in place when the command starts.
            if (cmsisdap_device.MemWriteWord(PROG_RSP_BUF_READY_INDEX, 0) == false)
            {
                return false;
            }

            // The target counts 32-bit words. A remainder of cnt below 4 bytes takes one more
            // word, so the last bytes are programmed too.
            int tCnt = (cnt + 3) / 4;

            writebuf[4] = (byte)(tCnt & 0xff);
            writebuf[5] = (byte)(tCnt >> 8 & 0xff);
            writebuf[6] = (byte)(tCnt >> 16 & 0xff);
            writebuf[7] = (byte)(tCnt >> 24 & 0xff);

            writebuf[8] = PROGRAM_PROG;

            if (cmsisdap_device.MemWrite(12, PROG_CMD, writebuf) == false)
            {
                return false;
            }

            // k counts the bytes still to send after the first chunk. j is the chunk count,
            // rounded up.
            int k = cnt-128;

            int j = (cnt + 128 - 1) / 128;

            // Trace for cnt 300: j = 3 and k = 172. i = 1 sends bytes 128..255 to BUF1 and leaves
            // k = 44. i = 2 sends bytes 256..299 (44 bytes) to BUF0. tCnt is 75 words.
            for (int i = 1; i < j; i++)
            {
                // Spins while the target reports that it is still using buffer i % 2, the one
                // about to be overwritten.
                do
                {
                    if (cmsisdap_device.MemReadWord(PROG_RSP_BUF_USING_INDEX, ref val) == false)
                    {
                        return false;
                    }                    
                    if (threadStatusChecker.GetStatus() == true)
                    {
                        return false;
                    }

                } while (val == i % 2);

                int ii = k >= 128 ? 128 : k;
                
                BufferSelect = (i % 2 == 1) ? PROG_BUF1 : PROG_BUF0;

                Array.Copy(databuf, i * 128, buf, 0, ii);
                
                // Only ii bytes are written. buf keeps bytes from the previous chunk past ii, but
                // they are not sent.
                if (cmsisdap_device.MemWrite(ii, BufferSelect, buf) == false)
                {
                    return false;
                }

                k -= 128;

                // Announces the buffer just filled. The ready index follows i: 1, 0, 1, and so on.
                if (cmsisdap_device.MemWriteWord(PROG_RSP_BUF_READY_INDEX, (uint)(i % 2)) == false)
                {
                    return false;
                }
            }

            // After the last chunk, waits for the command word to read 0, then checks the error
            // word.
            do
            {
                if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_DONE, ref val) == false)
                {
                    return false;
                }
                if (threadStatusChecker.GetStatus() == true)
                {
                    return false;
                }
            } while (val != 0);

            if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_ERR, ref val) == false)
            {
                return false;
            }

            if (val != 0)
            {
                return false;
            }

            return true;
        }

        public bool DAP_Verify()
        {
            uint val = 0;
            byte[] writebuf = new byte[12];

            // The word count and the expected CRC both come from the stored image at
            // DAP_FILE_CODE, not from the file just written. DAP_DownloadFile fills a last partial
            // word with zero bytes, and the target's CRC covers them too.
            int tCnt = (filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_CODE].DataLen + 3) / 4;

            writebuf[4] = (byte)(tCnt & 0xff);
            writebuf[5] = (byte)(tCnt >> 8 & 0xff);
            writebuf[6] = (byte)(tCnt >> 16 & 0xff);
            writebuf[7] = (byte)(tCnt >> 24 & 0xff);

            // Sends VERIFY with the same word count the download used, then takes the target's CRC
            // from PROG_RSP_DATA.
            writebuf[8] = PROGRAM_VERIFY;

            if (cmsisdap_device.MemWrite(12, PROG_CMD, writebuf) == false)
            {
                return false;
            }
                        
            do
            {
                if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_DONE, ref val) == false)
                {
                    return false;
                }                
                if (threadStatusChecker.GetStatus() == true)
                {
                    return false;
                }
            } while (val != 0);

            if (cmsisdap_device.MemReadWord(PROG_RSP_IS_CMD_ERR, ref val) == false)
            {
                return false;
            }

            if (cmsisdap_device.MemReadWord(PROG_RSP_DATA, ref val) == false)
            {
                return false;
            }

            // Example: DataLen 301 gives tCnt 76, so the local CRC covers 304 bytes and the last 3
            // are zero.
            byte[] programmed = new byte[tCnt * 4];
            Array.Copy(filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_CODE].Data, programmed, filedata[(int)TYPE_DOWNLOADE_FILE_INDEX.DAP_FILE_CODE].DataLen);
            if (val != Common.Common.CRC32(programmed, programmed.Length))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes cnt bytes as 256-byte pages at addr, addr + 256 and so on, checking the watchdog
        /// after each page. Example: cnt 600 sends pages of 256, 256 and 88 bytes at addr, addr +
        /// 0x100 and addr + 0x200. The bytes are kept in SendBuf for Custom_Verify.
        /// </summary>
        public bool Custom_DownloadFile(int addr, int cnt, byte[] databuf)
        {
            int tempLen;

            byte[] buf = new byte[256];

            SendBuf = new byte[cnt];

            int remain_len = cnt;

            Array.Copy(databuf, 0, SendBuf, 0, cnt);
            
            int j = (cnt + 256 - 1) / 256;

            for (int i = 0; i < j; i++)
            {
                // Only the last page can be shorter than 256 bytes. Once remain_len drops to zero
                // or below, the loop has already ended.
                tempLen = remain_len >= 256 ? 256 : remain_len;

                Array.Copy(SendBuf, i * 256, buf, 0, tempLen);

                if (cmsisdap_device.FlashWritePage(tempLen, (uint)(addr + i * 256), buf) == false)                
                {
                    error = (uint)HANDLE_ERROR.DOWNLOAD_FILE_ERROR;
                    return false;
                }
                remain_len -= 256;

                if (threadStatusChecker.GetStatus() == true)
                {
                    error = (uint)HANDLE_ERROR.TIMEOUT;
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Erases EraseLen 4 KiB sectors one call at a time, starting at the current file's Addr.
        /// Example: Addr 0x3000 with EraseLen 2 erases 0x3000 and 0x4000. An entry with EraseLen 0
        /// erases nothing. The CHIP_ERASE step must have dequeued the file first.
        /// </summary>
        public bool Custom_ChipErase()
        {
            int addr = filedata[(int)sys_param.cur_file_index].Addr;

            for (int i = 0; i < filedata[(int)sys_param.cur_file_index].EraseLen; i++)
            {
                if (cmsisdap_device.FlashChipErase(addr, 1) == false)
                {
                    error = (uint)HANDLE_ERROR.CHIP_ERASE_ERROR;
                    return false;
                }

                addr += 0x1000;

                if (threadStatusChecker.GetStatus() == true)
                {
                    error = (uint)HANDLE_ERROR.TIMEOUT;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the device for a CRC over SendBuf.Length bytes at the file's Addr and compares it
        /// with Common.CRC32 over the stored image, header included. Both lengths equal DataLen
        /// when the preceding download wrote this file. The Crc value passed to GetFile is not what
        /// is compared here.
        /// </summary>
        public bool Custom_Verify()
        {
            uint val = 0;

            if (cmsisdap_device.FlashCrcVerify(filedata[(int)sys_param.cur_file_index].Addr, SendBuf.Length, ref val) == false)
            {
                error = (uint)HANDLE_ERROR.Get_CRC_ERROR;
                return false;
            }
            UInt32 LocalCrc = Common.Common.CRC32(filedata[(int)sys_param.cur_file_index].Data, filedata[(int)sys_param.cur_file_index].DataLen);
            if (val != LocalCrc)
            {
                error = (uint)HANDLE_ERROR.VERIFY_ERROR;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the device update only once the queue is empty, picking the type from the last file
        /// handled. With files still queued it does nothing and returns true.
        /// </summary>
        public bool UpdateSuccessful()
        {
            byte flashFileType;
            uint uItemStatus = 1;

            if (index.Count == 0)
            {
                if (sys_param.cur_file_index == (uint)TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_DRIVER)
                {
                    flashFileType = 0x03; //boot
                    if(cmsisdap_device.FlashUpdate(flashFileType) ==false)
                    {
                        error = (uint)HANDLE_ERROR.UPDATE_ERROR;
                        return false;
                    }
                    // uItemStatus starts at 1, not 0, so success requires the device to report 0.
                    if(cmsisdap_device.CustomBootStatusGet(ref uItemStatus) == false)
                    {
                        error = (uint)HANDLE_ERROR.UPDATE_ERROR;
                        return false;
                    }
                    if(uItemStatus != 0) //not 0 is error
                    {
                        error = (uint)HANDLE_ERROR.UPDATE_ERROR;
                        return false;
                    }
                }
                else
                {
                    if (sys_param.cur_file_index == (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CMD)
                    {
                        flashFileType = 0x01; //cmd
                    }
                    else if (sys_param.download_file_num == 5)
                    {
                        flashFileType = 0x02; //tab
                    }
                    else
                    {
                        flashFileType = 0x00; //other
                    }
                    if(cmsisdap_device.FlashUpdate(flashFileType) ==false)
                    {
                        error = (uint)HANDLE_ERROR.UPDATE_ERROR;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Compares flash from address 0 with the file Driver\project_d.bin under the current
        /// working directory, over the file's length. Returns false when the file is missing, a
        /// page read fails or any byte differs. The local SendBuf hides the field, so
        /// Custom_Verify's length is left alone.
        /// </summary>
        public bool ReadFlash()
        {
            string readfile = Directory.GetCurrentDirectory();
            byte[] SendBuf;
            byte[] Databuf;
            int FileLen;

            readfile = readfile + "\\Driver\\project_d.bin";

            if (File.Exists(readfile))
            {
                FileStream fs = File.OpenRead(readfile);
                FileLen = (int)(fs.Length);
                Databuf = new byte[FileLen];
                SendBuf = new byte[FileLen];
                fs.Read(SendBuf, 0, FileLen);
                fs.Close();
            }
            else
            {
                return false;
            }

            if (Custom_ReadFlash(FileLen, 0, ref Databuf) == false)
            {
                return false;
            }

            if (SendBuf.SequenceEqual(Databuf) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads cnt bytes in 256-byte pages into databuf, which must hold at least cnt bytes. Each
        /// page is read at addr + i × 256. A cnt of 0 reads nothing and returns true.
        /// </summary>
        public bool Custom_ReadFlash(int cnt, uint addr, ref byte[] databuf)
        {
            byte[] RecBuf = new byte[256];
            int tempLen;
                        
            int remain_len = cnt;

            int j = (cnt + 256 - 1) / 256;

            for (int i = 0; i < j; i++)
            {
                tempLen = remain_len >= 256 ? 256 : remain_len;

                if (cmsisdap_device.FlashReadPage(tempLen, (uint)(addr + i * 256), ref RecBuf) == false)
                {
                    return false;
                }
                Array.Copy(RecBuf, 0, databuf, i * 256, tempLen);

                remain_len -= 256;
            }

            return true;
        }

        /// <summary>
        /// Clearing the queue and its count makes sure the next run does not resume with the files
        /// left over from a failed one.
        /// </summary>
        public void HandlingError(uint error)
        {
            string HandlerBuf = null;

            // Any code not listed here prints the generic message.
            switch (error)
            {
                case (uint)HANDLE_ERROR.INIT_ERROR:
                    HandlerBuf = "Init error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.CHIP_ERASE_ERROR:
                    HandlerBuf = "Chip erase error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.DOWNLOAD_FILE_ERROR:
                    HandlerBuf = "------- Custom Download File Error! -------\r\n";
                    break;
                case (uint)HANDLE_ERROR.Get_CRC_ERROR:
                    HandlerBuf = "Get CRC error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.VERIFY_ERROR:
                    HandlerBuf = "CRC Verify error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.BOOT_PERMISSION_GET:
                    HandlerBuf = "Set Boot Mode error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.UPDATE_ERROR:
                    HandlerBuf = "Update error!\r\n";
                    break;
                case (uint)HANDLE_ERROR.TIMEOUT:
                    HandlerBuf = "Time Out error!\r\n";
                    break;
                default:
                    HandlerBuf = "error!\r\n";
                    break;  
            }
            index.Clear();
            sys_param.download_file_num = 0;
            UITextPrint(HandlerBuf);
        }

        /// <summary>
        /// Prints progress and a message for the step that just ran. Download calls it before
        /// SwitchWorkStatus, so work_status still names that step. Nothing is printed after a
        /// failed step, when no files are queued, or when InfoBuf stays null, as it does for steps
        /// with no branch here, such as download and update.
        /// </summary>
        public void WorkStatusPrint(bool status, string buf)
        {
            if (status == false || sys_param.download_file_num == 0)
            {
                return;
            }
            
            string InfoBuf = null;
            int ProcessInfo = 0;
            
            if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE)
            {
                ProcessInfo = 0;
                // The front of the queue is only peeked, to choose the wording. cur_file_index is
                // overwritten when CHIP_ERASE dequeues.
                sys_param.cur_file_index = (uint)index.Peek();
                if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL)
                {
                    InfoBuf = "Offline Download Idle\r\n";
                }
                else if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_TOTAL)
                {
                    InfoBuf = "Boot Download Idle\r\n";
                }
                else
                {
                    InfoBuf = "Online Download Idle\r\n";
                }
            }


            if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT)
            {   
                ProcessInfo = 10;
                // buf is the text Download built for INIT, such as the chip id and version.
                InfoBuf = buf + "\r\n";
            }

            if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE)
            {
                // The percentage depends on the file type, not on how many files are done, so with
                // several files the bar follows the types in queue order. Example: the command
                // file shows 30 at erase and 40 after verify.
                if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL)
                {
                    switch (sys_param.cur_file_index)
                    {
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CMD:
                            {
                                ProcessInfo = 30;
                                InfoBuf = "Cmd Download Start...\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE:
                            {
                                ProcessInfo = 80;
                                InfoBuf = "Table Download Start...\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR:
                            {
                                ProcessInfo = 40;
                                InfoBuf = "NVR Download Start...\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER:
                            {
                                ProcessInfo = 50;
                                InfoBuf = "Driver Download Start...\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT:
                            {
                                ProcessInfo = 60;
                                InfoBuf = "Short Download Start...\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE:
                            {
                                ProcessInfo = 70;
                                InfoBuf = "Code Download Start...\r\n";
                                break;
                            }
                        default:
                            {
                                InfoBuf = null;
                                break;
                            }
                    }
                }
                else if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_TOTAL)
                {
                    ProcessInfo = 30;
                    InfoBuf = "Boot Download Start...\r\n";
                }
                else
                {
                    ProcessInfo = 30;
                    InfoBuf = "Online Download Start...\r\n";
                }
            }

            if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_VERIFY)
            {
                // Indices past the boot range get no verify message, so DAP runs print nothing
                // here.
                if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TOTAL)
                {
                    switch (sys_param.cur_file_index)
                    {
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CMD:
                            {
                                ProcessInfo = 40;
                                InfoBuf = "Cmd Download Succeed\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_TABLE:
                            {
                                ProcessInfo = 90;
                                InfoBuf = "Table Download Succeed\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_NVR:
                            {
                                ProcessInfo = 50;
                                InfoBuf = "NVR Download Succeed\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_DRIVER:
                            {
                                ProcessInfo = 60;
                                InfoBuf = "Driver Download Succeed\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_SHORT:
                            {
                                ProcessInfo = 70;
                                InfoBuf = "Short Download Succeed\r\n";
                                break;
                            }
                        case (uint)TYPE_DOWNLOADE_FILE_INDEX.FLASH_FILE_CODE:
                            {
                                ProcessInfo = 80;
                                InfoBuf = "Code Download Succeed\r\n";
                                break;
                            }
                        default:
                            {
                                InfoBuf = null;
                                break;
                            }
                    }
                }
                else if (sys_param.cur_file_index < (uint)TYPE_DOWNLOADE_FILE_INDEX.BOOT_FILE_TOTAL)
                {
                    ProcessInfo = 90;
                    InfoBuf = "Boot Download Succeed\r\n";
                }
            }

            if(sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT)
            {
                ProcessInfo = 100;
                // Zeroing the count makes later calls print nothing. Files must be queued again
                // before the next run.
                sys_param.download_file_num = 0;
                InfoBuf = "------- Custom Download File Succeed! -------\r\n";
            }

            if (InfoBuf != null)
            {
                UICoursePrint(ProcessInfo);
                UITextPrint(InfoBuf);
            }
        }

        /// <summary>
        /// Requests boot permission only when flag is true, which Download passes when INIT saw a
        /// version other than 0 or 0xffffffff. Otherwise the step succeeds without contacting the
        /// device.
        /// </summary>
        public bool BootPermissionGet(bool flag)
        {
            if (flag == true)
            {
                UITextPrint("跳转到boot\r\n");
                if(cmsisdap_device.BootPermissionGet()==false)
                {
                    error = (int)HANDLE_ERROR.BOOT_PERMISSION_GET;
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Moves to the next table entry after a success, or to FAILED after a failure. FilesNumber
        /// is the queue length after the step that just ran, and it decides whether UPDATE is
        /// entered or deferred.
        /// </summary>
        public void SwitchWorkStatus(bool func_result)
        {
            uint FilesNumber = (uint)index.Count;
            
            if (func_result == true)
            {
                sys_param.work_status = DownloadTable[sys_param.cur_work_status_index++];

                // Trace with the Custom table (INIT, CHIP_ERASE, DOWNLOAD_BIN, VERIFY, UPDATE,
                // EXIT, IDLE): after VERIFY the index is 4, so UPDATE is read and the index
                // becomes 5. With files left, the step becomes CHIP_ERASE and the index 5 − 3 = 2,
                // so DOWNLOAD_BIN follows. With the queue empty, UPDATE runs and EXIT follows.
                if ((sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_UPDATE) &&
                    (FilesNumber != 0))
                {
                    sys_param.work_status = TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE;
                    sys_param.cur_work_status_index = sys_param.cur_work_status_index - 3;
                }

                // Wraps to the start once the last entry, IDLE, has been taken.
                if (sys_param.cur_work_status_index == DownloadTable.Length)
                {
                    sys_param.cur_work_status_index = 0;
                }

                // Each successful step rearms the watchdog for the next one: 30 ticks of 600 ms,
                // about 18 s.
                threadStatusChecker.ResetStatus(30);
            }
            else
            {
                sys_param.work_status = TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_FAILED;
            }
        }

        /// <summary>
        /// Runs the chosen table from IDLE until EXIT or FAILED. Each pass runs one step's handler,
        /// reports it, stops on FAILED or EXIT, and otherwise advances. GetDownloadeWorkStatus, and
        /// GetFile for the modes that write, must have run first.
        /// </summary>
        public void Download(object arg)
        {
            string WorkInfo = "start";
            bool func_result = false;
            sys_param.work_status = TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE;
            bool IsCheckChip = false;
            // A new watchdog is needed for each run, because SetToutStatus disposes the timer of
            // the previous one. IDLE needs no device access, and the first switch rearms the
            // watchdog before INIT runs.
            threadStatusChecker = new ThreadStatus(10);
                  
            while (true)
            {
                switch (sys_param.work_status)
                {
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_IDLE:
                        {
                            WorkInfo = "idle";
                            // Resetting the table index makes the following switch pick entry 0,
                            // INIT.
                            sys_param.cur_work_status_index = 0;
                            func_result = true;
                            break;
                        }

                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_INIT:
                        {
                            WorkInfo = "init...";
                            uint ID = 0;
                            uint version = 0;

                            func_result = Init(ref ID, ref version);
                            if (func_result == true)
                            {
                                WorkInfo = "id = 0x" + ID.ToString("X8");

                                // A version of 0 or 0xffffffff counts as none and turns off the
                                // boot permission request. Otherwise its four bytes are shown as
                                // characters, low byte first: bits 0..7 give the first character
                                // and bits 24..31 the last.
                                if (version != 0xffffffff && version != 0x0)
                                {
                                    if (version != 0)
                                    {
                                        WorkInfo = WorkInfo + ",version = " + System.Convert.ToChar(version & 0xffU).ToString() + System.Convert.ToChar((version >> 8) & 0xffU).ToString()
                                                            + System.Convert.ToChar((version >> 16) & 0xffU).ToString() + System.Convert.ToChar((version >> 24) & 0xffU).ToString();

                                        // With no files queued, as in Version mode, only the four
                                        // characters go to UIVersionPrint, since WorkStatusPrint
                                        // prints nothing in that case.
                                        if (sys_param.download_file_num == 0)
                                        {
                                            WorkInfo = null;
                                            WorkInfo += System.Convert.ToChar(version & 0xffU).ToString();
                                            WorkInfo += System.Convert.ToChar((version >> 8) & 0xffU).ToString();
                                            WorkInfo += System.Convert.ToChar((version >> 16) & 0xffU).ToString();
                                            WorkInfo += System.Convert.ToChar((version >> 24) & 0xffU).ToString();
                                            UIVersionPrint(WorkInfo);
                                        }
                                        
                                        IsCheckChip = true;
                                    }
                                }
                                else
                                {
                                    IsCheckChip = false;
                                    WorkInfo += ",no version";
                                }
                            }
                            else
                            {
                                error = (int)HANDLE_ERROR.INIT_ERROR;
                            }
                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_BOOT_PERMISSION_GET:
                        {
                            WorkInfo = "Get boot permission...";

                            // IsCheckChip carries the INIT result into this step.
                            func_result = BootPermissionGet(IsCheckChip);

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_CHECK_DEVICE_ONLINE:
                        {
                            WorkInfo = "online\r\n";
                            break;
                        }

                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_DRIVE:
                        {
                            WorkInfo = "download driver start...";
                            func_result = DownloadDriver();

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_CHIP_ERASE:
                        {
                            WorkInfo = "chip erase start...";
                            // The queue advances only here, so the erase, write, verify and update
                            // that follow all act on the file dequeued now. With the queue empty,
                            // the previous index is kept.
                            if (index.Count != 0)
                            {
                                sys_param.cur_file_index = (uint)index.Dequeue();
                            }
                            func_result = ChipErase();

                            break;
                        }

                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_SECTOR_ERASE:
                        {
                            WorkInfo = "sector erase start...";

                            func_result = ChipErase();

                            break;
                        }

                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_DOWNLOAD_BIN:
                        {
                            WorkInfo = "download eflash binfile start...";

                            // Writes the whole stored image at its Addr, header included for flash
                            // and boot files.
                            func_result = DownloadFile(filedata[(int)sys_param.cur_file_index].Addr, 
                                                        filedata[(int)sys_param.cur_file_index].DataLen, 
                                                        filedata[(int)sys_param.cur_file_index].Data);

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EFLASH_VERIFY:
                        {
                            WorkInfo = "eflash verify start...";

                            func_result = Verify();

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_UPDATE:
                        {
                            WorkInfo = "chip flash update successful";

                            // Reached only with the queue empty, since SwitchWorkStatus turns
                            // UPDATE into CHIP_ERASE while files remain.
                            func_result = UpdateSuccessful();

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_SUCCESS:
                        {
                            WorkInfo = "download success";

                            UIButtonDownload(false);

                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_FAILED:
                        {
                            WorkInfo = "download fail";
                            func_result = false;
                            // Stops the watchdog and zeroes progress. HandlingError then prints
                            // the stored code and empties the queue.
                            threadStatusChecker.SetToutStatus();
                            UICoursePrint(0);

                            HandlingError(error);
                            UIButtonDownload(false);
                            break;
                        }
                    case TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT:
                        {
                            WorkInfo = "download exit";
                            // It is overwritten at the next IDLE peek or CHIP_ERASE dequeue.
                            sys_param.cur_file_index = 0xff;
                            threadStatusChecker.SetToutStatus();
                            
                            UIButtonDownload(false);
                            break;
                        }
                }

                // func_result still holds the result of the step just run. FAILED forces it to
                // false, so that step adds no progress message.
                WorkStatusPrint(func_result, WorkInfo);
                
                // FAILED and EXIT end the run right after their case, before any switch, so the
                // IDLE entry after EXIT is not reached in the same run.
                if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_FAILED ||
                    sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_EXIT)
                {
                    if (sys_param.work_status == TYPE_DOWNLOADE_WORK_STATUS.DL_WORK_STATUS_FAILED)
                    {
                        UITextPrint("------- Download failed! -------\r\n");
                        UICoursePrint(0);
                    }
                    break;
                }

                SwitchWorkStatus(func_result);
            }

            return;
        }
    }
}
