// Stand-in for the outside HID class the programmer code was written against: a small working
// replacement with only the members CMSISDAP and MainForm use. Enumerating, opening, writing and
// reading reports are handed on to the HidSharp package. When the environment variable
// PROGRAMMER_STANDIN names a file, the programmer stand-in (ProgrammerStandIn.cs) is listed and
// opened instead of real devices.
using System;
using System.Collections.Generic;
using HidSharp;

namespace JS_Visual_Programmer
{
    public class HIDDevice
    {
        /// <summary>
        /// A found device. A struct, so two details of the same device compare equal.
        /// </summary>
        public struct interfaceDetails
        {
            public string devicePath;
            public string product;
            public string serialNumber;
        }

        HidStream stream = null;
        ProgrammerStandIn standIn = null;
        byte[] standInResponse = null;

        public static List<interfaceDetails> getConnectedDevices()
        {
            string standInFile = Environment.GetEnvironmentVariable("PROGRAMMER_STANDIN");
            if (!string.IsNullOrEmpty(standInFile))
            {
                return ProgrammerStandIn.Scan(standInFile);
            }
            return getHidDevices();
        }

        static List<interfaceDetails> getHidDevices()
        {
            List<interfaceDetails> list = new List<interfaceDetails>();
            foreach (HidDevice hid in DeviceList.Local.GetHidDevices())
            {
                interfaceDetails details = new interfaceDetails();
                details.devicePath = hid.DevicePath;
                try
                {
                    details.product = hid.GetProductName();
                    details.serialNumber = hid.GetSerialNumber();
                }
                catch
                {
                    // Some devices refuse string requests; they are still listed.
                }
                list.Add(details);
            }
            return list;
        }

        /// <summary>
        /// Opens the device with this path; throws when it cannot be opened.
        /// </summary>
        public HIDDevice(string devicePath)
        {
            string standInFile = Environment.GetEnvironmentVariable("PROGRAMMER_STANDIN");
            if (!string.IsNullOrEmpty(standInFile))
            {
                standIn = ProgrammerStandIn.Open(standInFile, devicePath);
                return;
            }
            openHid(devicePath);
        }

        void openHid(string devicePath)
        {
            foreach (HidDevice hid in DeviceList.Local.GetHidDevices())
            {
                if (hid.DevicePath == devicePath)
                {
                    stream = hid.Open();
                    stream.ReadTimeout = 3000;
                    return;
                }
            }
            throw new InvalidOperationException("No HID device at " + devicePath);
        }

        /// <summary>
        /// Writes one output report (report ID 0 is put in front for the HID layer).
        /// </summary>
        public bool write(byte[] data)
        {
            if (standIn != null)
            {
                standInResponse = standIn.Exchange(data);
                return standInResponse != null;
            }
            byte[] report = new byte[data.Length + 1];
            Array.Copy(data, 0, report, 1, data.Length);
            stream.Write(report);
            return true;
        }

        /// <summary>
        /// Reads one input report without its report ID, or null when there is none.
        /// </summary>
        public byte[] read()
        {
            if (standIn != null)
            {
                byte[] response = standInResponse;
                standInResponse = null;
                return response;
            }
            byte[] report = stream.Read();
            byte[] data = new byte[report.Length - 1];
            Array.Copy(report, 1, data, 0, data.Length);
            return data;
        }

        public void close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
            standIn = null;
        }
    }
}
