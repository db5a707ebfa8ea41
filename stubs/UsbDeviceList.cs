// Stand-in for the USB devices attached to a Windows machine, shared by the stand-ins for
// System.Management, devcon and the FTDI driver setup. The devices are kept in a text file, one a
// line: PNPDeviceID|Name|Service|Status, the Win32_PnPEntity properties that USBDriverInstaller
// reads; an empty Service is a device with no driver. The file is USB_DEVICES_FILE, else
// usb-devices.txt in the current directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Selbera.Drivers.DriverInstaller.Stubs
{
    internal static class UsbDeviceList
    {
        public static readonly string[] Columns = { "PNPDeviceID", "Name", "Service", "Status" };

        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("USB_DEVICES_FILE") ?? "usb-devices.txt"; }
        }

        public static List<string[]> Load()
        {
            return File.ReadAllLines(FilePath).Where(t => t.Trim().Length > 0).Select(t => t.Split('|')).ToList();
        }

        public static void Save(List<string[]> devices)
        {
            File.WriteAllLines(FilePath, devices.Select(t => string.Join("|", t)));
        }

        /// <summary>
        /// "VID_xxxx&PID_xxxx" of a PNPDeviceID or hardware ID, upper case; null when it has none.
        /// </summary>
        public static string VidPid(string id)
        {
            Match match = Regex.Match(id, @"VID_[0-9A-F]{4}&PID_[0-9A-F]{4}", RegexOptions.IgnoreCase);
            return match.Success ? match.Value.ToUpperInvariant() : null;
        }
    }
}
