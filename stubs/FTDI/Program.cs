// Stand-in for FTDI's driver setup, which the dialog starts as Drivers\USB\FTDI\CDM20828_Setup.exe:
// installs the FTDI driver on every FTDI device (VID 0403) of the device list file (see
// UsbDeviceList.cs) that has none.
using System;
using System.Collections.Generic;

namespace Selbera.Drivers.DriverInstaller.Stubs
{
    internal static class Program
    {
        private static void Main()
        {
            List<string[]> devices = UsbDeviceList.Load();
            foreach (string[] device in devices)
            {
                if ((UsbDeviceList.VidPid(device[0]) ?? "").StartsWith("VID_0403") && device[2].Length == 0)
                {
                    device[2] = "FTDIBUS";
                    device[3] = "OK";
                    Console.WriteLine("FTDI driver installed on {0}.", device[0]);
                }
            }
            UsbDeviceList.Save(devices);
        }
    }
}
