using System;
using System.Collections.Generic;

namespace JS_Visual_Programmer
{
    /// <summary>
    /// CMSIS-DAP over USB HID. Every exchange is one 64-byte output report and one 64-byte input
    /// report; byte 0 of the request is the command and byte 0 of the response echoes it.
    /// Multi-byte fields are little-endian. A status byte is 0x00 for OK and 0xFF for error.
    ///
    /// Standard commands (CMSIS-DAP v1), bytes after the command byte:
    ///   0x00 DAP_Info          req: id(1)                          rsp: len(1) data(len)
    ///   0x02 DAP_Connect       req: port(1), 1 = SWD               rsp: port(1), 0 = failed
    ///   0x05 DAP_Transfer      req: index(1) count(1) {request(1) [data(4) on a write]}
    ///                          rsp: count(1) ack(1) {data(4) per read}
    ///   0x06 DAP_TransferBlock req: index(1) count(2) request(1) {data(4) on a write}
    ///                          rsp: count(2) ack(1) {data(4) on a read}
    ///   0x11 DAP_SWJ_Clock     req: clock in Hz(4)                 rsp: status(1)
    ///   0x12 DAP_SWJ_Sequence  req: bit count(1) bits(n)           rsp: status(1)
    ///   A transfer request has bit 0 APnDP, bit 1 RnW and bits 2..3 the register address A[3:2];
    ///   ack 1 is OK.
    ///
    /// Vendor commands for the programmer's offline storage (4 MiB in 4 KiB sectors):
    ///   0x80 FLASH_INIT        req: -                              rsp: status(1) id(4) version(4)
    ///   0x81 FLASH_ERASE       req: addr(4) sectors(4)             rsp: status(1)
    ///   0x82 FLASH_WRITE       req: addr(4) len(1) data(len), len &lt;= 56   rsp: status(1)
    ///   0x83 FLASH_READ        req: addr(4) len(1), len &lt;= 56    rsp: status(1) data(len)
    ///   0x84 FLASH_CRC         req: addr(4) len(4)                 rsp: status(1) crc(4), Common.CRC32
    ///   0x85 FLASH_UPDATE      req: type(1): 0 other, 1 cmd, 2 table, 3 boot   rsp: status(1)
    ///   0x86 BOOT_PERMISSION   req: -                              rsp: status(1)
    ///   0x87 BOOT_STATUS       req: -                              rsp: status(1) boot status(4), 0 = success
    /// </summary>
    public class CMSISDAP
    {
        public const byte DAP_INFO = 0x00;
        public const byte DAP_CONNECT = 0x02;
        public const byte DAP_TRANSFER = 0x05;
        public const byte DAP_TRANSFER_BLOCK = 0x06;
        public const byte DAP_SWJ_CLOCK = 0x11;
        public const byte DAP_SWJ_SEQUENCE = 0x12;
        public const byte FLASH_INIT = 0x80;
        public const byte FLASH_ERASE = 0x81;
        public const byte FLASH_WRITE = 0x82;
        public const byte FLASH_READ = 0x83;
        public const byte FLASH_CRC = 0x84;
        public const byte FLASH_UPDATE = 0x85;
        public const byte BOOT_PERMISSION = 0x86;
        public const byte BOOT_STATUS = 0x87;

        public const int PACKET_SIZE = 64;
        public const int FLASH_CHUNK = 56;

        // Transfer requests: DP registers, then AP registers with APnDP set.
        public const byte DP_IDCODE = 0x00;
        public const byte DP_ABORT = 0x00;
        public const byte DP_CTRL_STAT = 0x04;
        public const byte DP_SELECT = 0x08;
        public const byte AP_CSW = 0x01;
        public const byte AP_TAR = 0x05;
        public const byte AP_DRW = 0x0D;
        public const byte TRANSFER_READ = 0x02;

        public const uint DHCSR = 0xE000EDF0;
        public const uint DCRSR = 0xE000EDF4;
        public const uint DCRDR = 0xE000EDF8;

        const int MAX_TRIES = 100;

        HIDDevice device = null;

        public List<HIDDevice.interfaceDetails> ScanDevice()
        {
            List<HIDDevice.interfaceDetails> burners = new List<HIDDevice.interfaceDetails>();

            foreach (HIDDevice.interfaceDetails details in HIDDevice.getConnectedDevices())
            {
                if (details.devicePath != null && Common.Common.IsExistBurnerDevice(details.devicePath))
                {
                    burners.Add(details);
                }
            }
            return burners;
        }

        public bool OpenDevice(string pDevicePath)
        {
            CloseDevice();
            try
            {
                device = new HIDDevice(pDevicePath);
            }
            catch
            {
                device = null;
                return false;
            }
            return true;
        }

        public void CloseDevice()
        {
            if (device != null)
            {
                device.close();
                device = null;
            }
        }

        /// <summary>
        /// Sends one request and returns the response, or null when the device is gone or does
        /// not echo the command.
        /// </summary>
        byte[] Exchange(params byte[] request)
        {
            byte[] report = new byte[PACKET_SIZE];
            Array.Copy(request, report, request.Length);
            try
            {
                if (device == null || device.write(report) == false)
                {
                    return null;
                }
                byte[] response = device.read();
                if (response == null || response.Length < 2 || response[0] != request[0])
                {
                    return null;
                }
                return response;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A vendor command whose response starts with a status byte after the echoed command.
        /// </summary>
        byte[] Command(params byte[] request)
        {
            byte[] response = Exchange(request);
            if (response == null || response[1] != 0x00)
            {
                return null;
            }
            return response;
        }

        internal static void PutWord(byte[] buf, int offset, uint value)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
            buf[offset + 2] = (byte)(value >> 16);
            buf[offset + 3] = (byte)(value >> 24);
        }

        internal static uint GetWord(byte[] buf, int offset)
        {
            return (uint)(buf[offset] | buf[offset + 1] << 8 | buf[offset + 2] << 16 | buf[offset + 3] << 24);
        }

        //////////////////////////////// offline storage ////////////////////////////////

        public bool FlashInit(ref uint id, ref uint version)
        {
            byte[] response = Command(FLASH_INIT);
            if (response == null)
            {
                return false;
            }
            id = GetWord(response, 2);
            version = GetWord(response, 6);
            return true;
        }

        public bool FlashChipErase(int addr, int count)
        {
            byte[] request = new byte[9];
            request[0] = FLASH_ERASE;
            PutWord(request, 1, (uint)addr);
            PutWord(request, 5, (uint)count);
            return Command(request) != null;
        }

        public bool FlashWritePage(int len, uint addr, byte[] buf)
        {
            for (int done = 0; done < len; done += FLASH_CHUNK)
            {
                int size = Math.Min(FLASH_CHUNK, len - done);
                byte[] request = new byte[6 + size];
                request[0] = FLASH_WRITE;
                PutWord(request, 1, addr + (uint)done);
                request[5] = (byte)size;
                Array.Copy(buf, done, request, 6, size);
                if (Command(request) == null)
                {
                    return false;
                }
            }
            return true;
        }

        public bool FlashReadPage(int len, uint addr, ref byte[] buf)
        {
            for (int done = 0; done < len; done += FLASH_CHUNK)
            {
                int size = Math.Min(FLASH_CHUNK, len - done);
                byte[] request = new byte[6];
                request[0] = FLASH_READ;
                PutWord(request, 1, addr + (uint)done);
                request[5] = (byte)size;
                byte[] response = Command(request);
                if (response == null)
                {
                    return false;
                }
                Array.Copy(response, 2, buf, done, size);
            }
            return true;
        }

        public bool FlashCrcVerify(int addr, int len, ref uint crc)
        {
            byte[] request = new byte[9];
            request[0] = FLASH_CRC;
            PutWord(request, 1, (uint)addr);
            PutWord(request, 5, (uint)len);
            byte[] response = Command(request);
            if (response == null)
            {
                return false;
            }
            crc = GetWord(response, 2);
            return true;
        }

        public bool FlashUpdate(byte type)
        {
            return Command(FLASH_UPDATE, type) != null;
        }

        public bool BootPermissionGet()
        {
            return Command(BOOT_PERMISSION) != null;
        }

        public bool CustomBootStatusGet(ref uint status)
        {
            byte[] response = Command(BOOT_STATUS);
            if (response == null)
            {
                return false;
            }
            status = GetWord(response, 2);
            return true;
        }

        //////////////////////////////// online (DAP) ////////////////////////////////

        /// <summary>
        /// Connects SWD, switches the line from JTAG, reads the DP IDCODE and powers up the debug
        /// domain. The version is the first four characters of DAP_Info's firmware version.
        /// </summary>
        public bool CMSISDapInit(ref uint id, ref uint version)
        {
            byte[] response = Exchange(DAP_CONNECT, 1);
            if (response == null || response[1] != 1)
            {
                return false;
            }
            if (Command(DAP_SWJ_CLOCK, 0x40, 0x42, 0x0F, 0x00) == null)   // 1 MHz
            {
                return false;
            }
            // Line reset, the JTAG-to-SWD sequence 0xE79E, line reset, then idle cycles.
            if (Command(DAP_SWJ_SEQUENCE, 56, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF) == null ||
                Command(DAP_SWJ_SEQUENCE, 16, 0x9E, 0xE7) == null ||
                Command(DAP_SWJ_SEQUENCE, 56, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF) == null ||
                Command(DAP_SWJ_SEQUENCE, 8, 0x00) == null)
            {
                return false;
            }
            if (ReadRegister(DP_IDCODE, ref id) == false)
            {
                return false;
            }
            if (WriteRegister(DP_ABORT, 0x1E) == false ||
                WriteRegister(DP_SELECT, 0) == false ||
                WriteRegister(DP_CTRL_STAT, 0x50000000) == false)
            {
                return false;
            }
            uint status = 0;
            int tries = 0;
            do
            {
                if (ReadRegister(DP_CTRL_STAT, ref status) == false || ++tries > MAX_TRIES)
                {
                    return false;
                }
            } while ((status & 0xA0000000) != 0xA0000000);

            // 32-bit accesses with single auto-increment.
            if (WriteRegister(AP_CSW, 0x23000052) == false)
            {
                return false;
            }

            response = Exchange(DAP_INFO, 0x04);
            if (response == null)
            {
                return false;
            }
            version = 0;
            for (int i = 0; i < 4 && i < response[1]; i++)
            {
                version |= (uint)response[2 + i] << (8 * i);
            }
            return true;
        }

        bool WriteRegister(byte request, uint value)
        {
            byte[] buf = new byte[8];
            buf[0] = DAP_TRANSFER;
            buf[2] = 1;
            buf[3] = request;
            PutWord(buf, 4, value);
            byte[] response = Exchange(buf);
            return response != null && response[1] == 1 && response[2] == 1;
        }

        bool ReadRegister(byte request, ref uint value)
        {
            byte[] response = Exchange(DAP_TRANSFER, 0, 1, (byte)(request | TRANSFER_READ));
            if (response == null || response[1] != 1 || response[2] != 1)
            {
                return false;
            }
            value = GetWord(response, 3);
            return true;
        }

        /// <summary>
        /// Moves words through DRW with DAP_TransferBlock, setting TAR again at every 1 KiB
        /// boundary, where the MEM-AP's auto-increment may stop.
        /// </summary>
        bool TransferWords(uint addr, uint[] words, bool read)
        {
            int done = 0;
            while (done < words.Length)
            {
                uint at = addr + (uint)(done * 4);
                int count = Math.Min(Math.Min(14, words.Length - done), (int)((0x400 - (at & 0x3FF)) / 4));
                if (WriteRegister(AP_TAR, at) == false)
                {
                    return false;
                }
                byte[] request = new byte[5 + (read ? 0 : count * 4)];
                request[0] = DAP_TRANSFER_BLOCK;
                request[2] = (byte)count;
                request[4] = (byte)(AP_DRW | (read ? TRANSFER_READ : 0));
                for (int i = 0; !read && i < count; i++)
                {
                    PutWord(request, 5 + i * 4, words[done + i]);
                }
                byte[] response = Exchange(request);
                if (response == null || (response[1] | response[2] << 8) != count || response[3] != 1)
                {
                    return false;
                }
                for (int i = 0; read && i < count; i++)
                {
                    words[done + i] = GetWord(response, 4 + i * 4);
                }
                done += count;
            }
            return true;
        }

        public bool MemWrite(int cnt, uint addr, byte[] buf)
        {
            uint[] words = new uint[(cnt + 3) / 4];
            for (int i = 0; i < cnt && i < buf.Length; i++)
            {
                words[i / 4] |= (uint)buf[i] << (8 * (i % 4));
            }
            return TransferWords(addr, words, false);
        }

        public bool MemRead(int cnt, uint addr, byte[] buf)
        {
            uint[] words = new uint[(cnt + 3) / 4];
            if (TransferWords(addr, words, true) == false)
            {
                return false;
            }
            for (int i = 0; i < cnt; i++)
            {
                buf[i] = (byte)(words[i / 4] >> (8 * (i % 4)));
            }
            return true;
        }

        public bool MemReadWord(uint addr, ref uint val)
        {
            uint[] words = new uint[1];
            if (TransferWords(addr, words, true) == false)
            {
                return false;
            }
            val = words[0];
            return true;
        }

        public bool MemWriteWord(uint addr, uint val)
        {
            return TransferWords(addr, new uint[] { val }, false);
        }

        /// <summary>
        /// Halts the core through DHCSR (C_DEBUGEN | C_HALT) and waits for S_HALT.
        /// </summary>
        public bool HaltCore()
        {
            return MemWriteWord(DHCSR, 0xA05F0003) && WaitForDhcsr(0x00020000);
        }

        /// <summary>
        /// Waits for a DHCSR status bit: S_HALT (bit 17) or S_REGRDY (bit 16).
        /// </summary>
        bool WaitForDhcsr(uint bit)
        {
            uint status = 0;
            int tries = 0;
            do
            {
                if (MemReadWord(DHCSR, ref status) == false || ++tries > MAX_TRIES)
                {
                    return false;
                }
            } while ((status & bit) == 0);
            return true;
        }

        bool WriteCoreRegister(uint register, uint value)
        {
            return MemWriteWord(DCRDR, value) && MemWriteWord(DCRSR, 0x00010000 | register) && WaitForDhcsr(0x00010000);
        }

        /// <summary>
        /// Starts a function on the halted core: R0..R2 get the arguments, xPSR the Thumb bit and
        /// PC the entry, then the core resumes.
        /// </summary>
        public bool Func(uint entry, uint r0, uint r1, uint r2)
        {
            if (WriteCoreRegister(0, r0) == false ||
                WriteCoreRegister(1, r1) == false ||
                WriteCoreRegister(2, r2) == false ||
                WriteCoreRegister(16, 0x01000000) == false ||
                WriteCoreRegister(15, entry) == false)
            {
                return false;
            }
            return MemWriteWord(DHCSR, 0xA05F0001);
        }
    }
}
