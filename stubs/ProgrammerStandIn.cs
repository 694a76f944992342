// Programmer stand-in: a plain in-process stand-in for the USB HID CMSIS-DAP programmer, which
// does not exist on this machine. HIDDevice reaches it when the environment variable
// PROGRAMMER_STANDIN names a file. While that file exists one programmer is plugged in; the file
// is its 4 MiB offline storage (blank = 0xFF). It answers the commands documented in
// src/CMSISDAP.cs and nothing else; an unknown command or a bad address gets the error status.
// Behind it sits a plain target for the online (DAP) mode: the SWD DP, a MEM-AP, RAM at
// 0x20000000, the Cortex-M debug registers and the RAM flash driver that BurnInterface starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace JS_Visual_Programmer
{
    public class ProgrammerStandIn
    {
        public const string DevicePath = "\\\\?\\hid#vid_0483&pid_572a#standin#0001";
        public const int STORAGE_SIZE = 4 * 1024 * 1024;
        public const int SECTOR_SIZE = 0x1000;
        const uint RAM_BASE = 0x20000000;
        const int RAM_SIZE = 0x2000;
        const int TARGET_FLASH_SIZE = 0x10000;
        const uint READY_WORD = 0x55aa9fbe;
        // The flash driver's mailbox, as BurnInterface lays it out.
        const uint PROG_BUF0 = 0x200004E0;
        const uint PROG_BUF1 = 0x20000560;
        const uint PROG_RSP_IS_CMD_ERR = 0x200005E4;
        const uint PROG_RSP_BUF_READY_INDEX = 0x200005E8;
        const uint PROG_RSP_BUF_USING_INDEX = 0x200005EC;
        const uint PROG_RSP_DATA = 0x200005F0;
        const uint PROG_CMD = 0x200005F4;
        const uint PROG_RSP_IS_CMD_DONE = 0x200005FC;

        static readonly Dictionary<string, ProgrammerStandIn> devices = new Dictionary<string, ProgrammerStandIn>();

        readonly string storagePath;
        public uint Id = 0x4A530001;
        public string Version = "V100";
        public uint BootStatus = 0;
        /// <summary>The type of every commit (FLASH_UPDATE), in order.</summary>
        public List<byte> Commits = new List<byte>();
        /// <summary>A storage command that answers the error status, as a failing part would.</summary>
        public byte FailingCommand = 0;

        // Target state.
        public byte[] TargetFlash;
        /// <summary>Makes the target's flash driver report an erase failure.</summary>
        public bool TargetEraseFails = false;
        byte[] ram = new byte[RAM_SIZE];
        uint[] coreRegisters = new uint[17];
        uint ctrlStat, select, csw, tar, dcrdr;
        bool halted = false;
        bool driverRunning = false;
        uint progAddress, progRemaining;

        ProgrammerStandIn(string path)
        {
            storagePath = path;
            TargetFlash = Blank(TARGET_FLASH_SIZE);
        }

        /// <summary>Erased flash: every byte 0xFF.</summary>
        static byte[] Blank(long length)
        {
            byte[] blank = new byte[length];
            for (int i = 0; i < blank.Length; i++)
            {
                blank[i] = 0xFF;
            }
            return blank;
        }

        /// <summary>
        /// The stand-in behind this storage file, kept while the program runs, as a device stays
        /// the same while it is plugged in.
        /// </summary>
        public static ProgrammerStandIn Get(string file)
        {
            string path = Path.GetFullPath(file);
            lock (devices)
            {
                ProgrammerStandIn device;
                if (!devices.TryGetValue(path, out device))
                {
                    device = new ProgrammerStandIn(path);
                    devices[path] = device;
                }
                return device;
            }
        }

        public static List<HIDDevice.interfaceDetails> Scan(string file)
        {
            List<HIDDevice.interfaceDetails> list = new List<HIDDevice.interfaceDetails>();
            if (File.Exists(file))
            {
                HIDDevice.interfaceDetails details = new HIDDevice.interfaceDetails();
                details.devicePath = DevicePath;
                details.product = "CMSIS-DAP stand-in";
                details.serialNumber = "STANDIN0001";
                list.Add(details);
            }
            return list;
        }

        public static ProgrammerStandIn Open(string file, string devicePath)
        {
            if (!File.Exists(file) || devicePath != DevicePath)
            {
                throw new IOException("The programmer is not plugged in");
            }
            ProgrammerStandIn device = Get(file);
            using (FileStream fs = new FileStream(device.storagePath, FileMode.Open, FileAccess.ReadWrite))
            {
                if (fs.Length < STORAGE_SIZE)
                {
                    byte[] blank = Blank(STORAGE_SIZE - fs.Length);
                    fs.Seek(0, SeekOrigin.End);
                    fs.Write(blank, 0, blank.Length);
                }
            }
            string stored = device.StoredBootVersion();
            if (stored != null)
            {
                device.Version = stored;
            }
            return device;
        }

        /// <summary>
        /// Answers one 64-byte request with one 64-byte response; null once unplugged.
        /// </summary>
        public byte[] Exchange(byte[] request)
        {
            if (!File.Exists(storagePath))
            {
                return null;
            }
            byte[] response = new byte[CMSISDAP.PACKET_SIZE];
            response[0] = request[0];
            lock (this)
            {
                switch (request[0])
                {
                    case CMSISDAP.DAP_INFO:
                        byte[] text = Encoding.ASCII.GetBytes(Version + "\0");
                        // Only ID 0x04 returns a string, the stored version; every other ID
                        // answers length 0, including those a CMSIS-DAP probe answers with its
                        // vendor, product, serial number or capabilities.
                        response[1] = (byte)(request[1] == 0x04 ? text.Length : 0);
                        Array.Copy(text, 0, response, 2, response[1]);
                        break;
                    case CMSISDAP.DAP_CONNECT:
                        // Only a request for SWD (1) succeeds; the default port (0) and JTAG both
                        // answer 0, the failure code, whereas a real probe whose default port is
                        // SWD would connect when asked for port 0.
                        response[1] = (byte)(request[1] == 1 ? 1 : 0);
                        break;
                    case CMSISDAP.DAP_SWJ_CLOCK:
                    // Both commands are accepted and ignored: the status byte stays 0 (DAP_OK),
                    // but no clock rate or line sequence is applied.
                    case CMSISDAP.DAP_SWJ_SEQUENCE:
                        break;
                    case CMSISDAP.DAP_TRANSFER:
                        Transfer(request, response);
                        break;
                    case CMSISDAP.DAP_TRANSFER_BLOCK:
                        TransferBlock(request, response);
                        break;
                    default:
                        // Every other ID is passed to the storage commands. An ID that none of
                        // them knows echoes itself with status 0xFF, whereas CMSIS-DAP firmware
                        // answers an unknown ID with the single byte 0xFF.
                        response[1] = (byte)(request[0] != FailingCommand && Storage(request, response) ? 0x00 : 0xFF);
                        break;
                }
            }
            return response;
        }

        //////////////////////////////// offline storage ////////////////////////////////

        bool InStorage(long addr, long len)
        {
            return addr >= 0 && len >= 0 && addr + len <= STORAGE_SIZE;
        }

        byte[] ReadStorage(long addr, int len)
        {
            byte[] data = new byte[len];
            using (FileStream fs = new FileStream(storagePath, FileMode.Open, FileAccess.Read))
            {
                fs.Seek(addr, SeekOrigin.Begin);
                fs.Read(data, 0, len);
            }
            return data;
        }

        void WriteStorage(long addr, byte[] data, int offset, int len)
        {
            using (FileStream fs = new FileStream(storagePath, FileMode.Open, FileAccess.Write))
            {
                fs.Seek(addr, SeekOrigin.Begin);
                fs.Write(data, offset, len);
            }
        }

        bool Storage(byte[] request, byte[] response)
        {
            uint addr = CMSISDAP.GetWord(request, 1);
            switch (request[0])
            {
                case CMSISDAP.FLASH_INIT:
                    CMSISDAP.PutWord(response, 2, Id);
                    CMSISDAP.PutWord(response, 6, CMSISDAP.GetWord(Encoding.ASCII.GetBytes(Version), 0));
                    return true;
                case CMSISDAP.FLASH_ERASE:
                    long length = (long)CMSISDAP.GetWord(request, 5) * SECTOR_SIZE;
                    if (addr % SECTOR_SIZE != 0 || !InStorage(addr, length))
                    {
                        return false;
                    }
                    byte[] blank = Blank(length);
                    WriteStorage(addr, blank, 0, blank.Length);
                    return true;
                case CMSISDAP.FLASH_WRITE:
                    if (request[5] > CMSISDAP.FLASH_CHUNK || !InStorage(addr, request[5]))
                    {
                        return false;
                    }
                    WriteStorage(addr, request, 6, request[5]);
                    return true;
                case CMSISDAP.FLASH_READ:
                    if (request[5] > CMSISDAP.FLASH_CHUNK || !InStorage(addr, request[5]))
                    {
                        return false;
                    }
                    Array.Copy(ReadStorage(addr, request[5]), 0, response, 2, request[5]);
                    return true;
                case CMSISDAP.FLASH_CRC:
                    int len = (int)CMSISDAP.GetWord(request, 5);
                    if (!InStorage(addr, len))
                    {
                        return false;
                    }
                    CMSISDAP.PutWord(response, 2, Common.Common.CRC32(ReadStorage(addr, len), len));
                    return true;
                case CMSISDAP.FLASH_UPDATE:
                    if (request[1] > 3)
                    {
                        return false;
                    }
                    Commits.Add(request[1]);
                    if (request[1] == 3)
                    {
                        string stored = StoredBootVersion();
                        BootStatus = (uint)(stored == null ? 1 : 0);
                        if (stored != null)
                        {
                            Version = stored;
                        }
                    }
                    return true;
                case CMSISDAP.BOOT_PERMISSION:
                    return true;
                case CMSISDAP.BOOT_STATUS:
                    CMSISDAP.PutWord(response, 2, BootStatus);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The version of the upgrade image stored at 0x1000 behind its 8-byte header: the fourth
        /// word of the marker text at 0x2000 of the image, or null without the marker.
        /// </summary>
        string StoredBootVersion()
        {
            string text = Encoding.ASCII.GetString(ReadStorage(0x1000 + 8 + 0x2000, 32));
            string[] words = text.Split(' ');
            if (!text.Contains("JS32-JSLINK") || words.Length < 4)
            {
                return null;
            }
            return (words[3] + "    ").Substring(0, 4);
        }

        //////////////////////////////// target ////////////////////////////////

        void Transfer(byte[] request, byte[] response)
        {
            int count = request[2];
            int at = 3;
            int put = 3;
            int done = 0;
            byte ack = 1;
            for (; done < count; done++)
            {
                // The match-value, match-mask and timestamp bits of a request are not acted on
                // here, and an access never answers WAIT.
                byte req = request[at++];
                uint value = 0;
                if ((req & CMSISDAP.TRANSFER_READ) == 0)
                {
                    value = CMSISDAP.GetWord(request, at);
                    at += 4;
                }
                if (!Register(req, ref value))
                {
                    ack = 4;
                    break;
                }
                if ((req & CMSISDAP.TRANSFER_READ) != 0)
                {
                    CMSISDAP.PutWord(response, put, value);
                    put += 4;
                }
            }
            response[1] = (byte)done;
            response[2] = ack;
        }

        void TransferBlock(byte[] request, byte[] response)
        {
            int count = request[2] | request[3] << 8;
            byte req = request[4];
            bool read = (req & CMSISDAP.TRANSFER_READ) != 0;
            int done = 0;
            byte ack = 1;
            for (; done < count && done < 15; done++)
            {
                uint value = read ? 0 : CMSISDAP.GetWord(request, 5 + done * 4);
                if (!Register(req, ref value))
                {
                    ack = 4;
                    break;
                }
                if (read)
                {
                    CMSISDAP.PutWord(response, 4 + done * 4, value);
                }
            }
            response[1] = (byte)done;
            response[2] = (byte)(done >> 8);
            response[3] = ack;
        }

        /// <summary>
        /// One DP or AP register access; false answers FAULT.
        /// </summary>
        bool Register(byte req, ref uint value)
        {
            bool read = (req & CMSISDAP.TRANSFER_READ) != 0;
            int reg = req & 0x0C;
            if ((req & 0x01) == 0)
            {
                switch (reg)
                {
                    case 0x00:
                        if (read)
                        {
                            // The DP ID register always reads this fixed value here, whatever the
                            // target, whereas a real DP reports its own.
                            value = 0x0BB11477;
                        }
                        return true;
                    case 0x04:
                        if (read)
                        {
                            value = ctrlStat | ((ctrlStat & 0x50000000) << 1);
                        }
                        else
                        {
                            ctrlStat = value;
                        }
                        return true;
                    case 0x08:
                        if (read)
                        {
                            return false;
                        }
                        select = value;
                        return true;
                    default:
                        return false;
                }
            }
            if ((ctrlStat & 0x50000000) != 0x50000000 || select != 0)
            {
                return false;
            }
            switch (reg)
            {
                case 0x00:
                    if (read) { value = csw; } else { csw = value; }
                    return true;
                case 0x04:
                    if (read) { value = tar; } else { tar = value; }
                    return true;
                case 0x0C:
                    // CSW is stored but never used: every DRW access moves a 32-bit word and TAR
                    // always advances by 4, whereas a MEM-AP increments only when CSW enables it,
                    // and then by the access size.
                    bool ok = read ? ReadMemory(tar, ref value) : WriteMemory(tar, value);
                    tar += 4;
                    return ok;
                default:
                    return false;
            }
        }

        bool ReadMemory(uint addr, ref uint value)
        {
            if (addr >= RAM_BASE && addr + 4 <= RAM_BASE + RAM_SIZE)
            {
                value = RamWord(addr);
                return true;
            }
            if (addr + 4 <= TARGET_FLASH_SIZE)
            {
                value = CMSISDAP.GetWord(TargetFlash, (int)addr);
                return true;
            }
            switch (addr)
            {
                case CMSISDAP.DHCSR:
                    value = 0x00010001 | (halted ? 0x00020002u : 0);
                    return true;
                case CMSISDAP.DCRDR:
                    value = dcrdr;
                    return true;
                default:
                    return false;
            }
        }

        bool WriteMemory(uint addr, uint value)
        {
            if (addr >= RAM_BASE && addr + 4 <= RAM_BASE + RAM_SIZE)
            {
                SetRamWord(addr, value);
                if (driverRunning)
                {
                    Driver(addr, value);
                }
                return true;
            }
            switch (addr)
            {
                case CMSISDAP.DHCSR:
                    if ((value >> 16) != 0xA05F)
                    {
                        return true;
                    }
                    bool resume = halted && (value & 0x02) == 0;
                    halted = (value & 0x02) != 0;
                    driverRunning = !halted && (driverRunning || resume);
                    if (resume)
                    {
                        // The started driver posts its ready word.
                        SetRamWord(PROG_RSP_DATA, READY_WORD);
                    }
                    return true;
                case CMSISDAP.DCRSR:
                    int register = (int)(value & 0x1F);
                    if (!halted || register >= coreRegisters.Length)
                    {
                        return false;
                    }
                    if ((value & 0x00010000) != 0)
                    {
                        coreRegisters[register] = dcrdr;
                    }
                    else
                    {
                        dcrdr = coreRegisters[register];
                    }
                    return true;
                case CMSISDAP.DCRDR:
                    dcrdr = value;
                    return true;
                default:
                    return false;
            }
        }

        uint RamWord(uint addr)
        {
            return CMSISDAP.GetWord(ram, (int)(addr - RAM_BASE));
        }

        void SetRamWord(uint addr, uint value)
        {
            CMSISDAP.PutWord(ram, (int)(addr - RAM_BASE), value);
        }

        /// <summary>
        /// The RAM flash driver: a command byte written at PROG_RSP_IS_CMD_DONE runs the command
        /// in the mailbox, and a write to READY_INDEX hands over a filled buffer while programming.
        /// </summary>
        void Driver(uint addr, uint value)
        {
            if (addr == PROG_RSP_IS_CMD_DONE && (value & 0xFF) != 0)
            {
                uint words = RamWord(PROG_CMD + 4);
                SetRamWord(PROG_RSP_IS_CMD_ERR, 0);
                switch (value & 0xFF)
                {
                    case 1:
                        if (TargetEraseFails)
                        {
                            SetRamWord(PROG_RSP_IS_CMD_ERR, 1);
                        }
                        else
                        {
                            TargetFlash = Blank(TARGET_FLASH_SIZE);
                        }
                        break;
                    case 2:
                        progAddress = RamWord(PROG_CMD);
                        progRemaining = words;
                        TakeBuffer(0);
                        return;
                    case 3:
                        if (words * 4 > TargetFlash.Length)
                        {
                            SetRamWord(PROG_RSP_IS_CMD_ERR, 1);
                            break;
                        }
                        SetRamWord(PROG_RSP_DATA, Common.Common.CRC32(TargetFlash, (int)words * 4));
                        break;
                    default:
                        SetRamWord(PROG_RSP_IS_CMD_ERR, 1);
                        break;
                }
                SetRamWord(PROG_RSP_IS_CMD_DONE, 0);
            }
            else if (addr == PROG_RSP_BUF_READY_INDEX && progRemaining != 0)
            {
                TakeBuffer(value & 1);
            }
        }

        void TakeBuffer(uint buffer)
        {
            uint words = Math.Min(progRemaining, 32);
            if (progAddress + words * 4 > TargetFlash.Length)
            {
                SetRamWord(PROG_RSP_IS_CMD_ERR, 1);
                words = progRemaining;
            }
            else
            {
                Array.Copy(ram, (int)((buffer == 0 ? PROG_BUF0 : PROG_BUF1) - RAM_BASE), TargetFlash, (int)progAddress, (int)words * 4);
            }
            progAddress += words * 4;
            progRemaining -= words;
            SetRamWord(PROG_RSP_BUF_USING_INDEX, buffer);
            if (progRemaining == 0)
            {
                SetRamWord(PROG_RSP_IS_CMD_DONE, 0);
            }
        }
    }
}
