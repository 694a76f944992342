/*
 * Static helpers for a busy-wait delay, a check that a device path string names one HID
 * vendor/product pair, and a bitwise CRC-32 over the first length bytes of a buffer.
 */
using System;

namespace JS_Visual_Programmer.Common
{
    public static class Common
    {
        /// <summary>
        /// 延时函数
        /// </summary>
        /// <param name="milliSecond">大于等于0</param>
        public static void DelayMS(int milliSecond)
        {
            int startValue = Environment.TickCount;
            // The loop runs at least once, then keeps spinning on the CPU until TickCount has
            // moved milliSecond ticks, so 0 or a negative value returns after one pass.
            do
            {
                // ignored
            }
            while (Math.Abs(Environment.TickCount - startValue) < milliSecond);
        }

        public static bool IsExistBurnerDevice(string pDevicePath)
        {
            // The path needs at least three '#'-separated parts. For example,
            // "\\?\hid#vid_0483&pid_572a#x" passes because parts[0] contains "hid" and parts[1]
            // holds the id pair. Both Contains checks are case-sensitive.
            string[] parts = pDevicePath.Split('#');
            if (parts.Length < 3)
            {
                return false;
            }

            if (!parts[0].Contains("hid"))
            {
                return false;
            }

            if (!parts[1].Contains("vid_0483&pid_572a"))
            {
                return false;
            }

            return true;
        }

        public static uint CRC32(byte[] databuf, int length)
        {
            uint i;
            uint j;
            // This is a reflected CRC: the register starts as all ones, each byte is shifted out
            // low bit first, and the result is inverted. A length of 0 returns 0, and a length
            // beyond databuf throws.
            uint number = 0xFFFFFFFF;
            for (i = 0; i < length; i++)
            {
                number ^= databuf[i];
                for (j = 0; j < 8; j++)
                {
                    if ((number & 1) != 0)
                    {
                        number = (number >> 1) ^ 0x1EDC6F41;
                    }
                    else
                    {
                        number = (number >> 1);
                    }
                }
            }

            return ~number;
        }
    }
}
