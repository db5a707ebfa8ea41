// Stand-in for Windows' devcon, which DevconnHelper starts as Drivers\USB\Devcon\Devconx64.exe
// (Devconx86.exe on a 32-bit system). It works on the device list file (see UsbDeviceList.cs):
//   devcon -r update "<inf>" "<hardware id>"   installs the service that the INF's AddService line
//                                               names on every device with that VID and PID
//   devcon dp_add "<inf>"                       adds the INF's driver package to the driver store,
//                                               from which a device plugged in later gets it
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Selbera.Drivers.DriverInstaller.Stubs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            List<string> arguments = args.Where(t => t != "-r").ToList();
            if (arguments.Count == 3 && arguments[0] == "update")
            {
                List<string[]> devices = UsbDeviceList.Load();
                List<string[]> matches = devices.Where(t => UsbDeviceList.VidPid(t[0]) == UsbDeviceList.VidPid(arguments[2])).ToList();
                string service = ServiceOf(arguments[1]);
                if (service == null || matches.Count == 0)
                {
                    Console.WriteLine("devcon failed: no driver in \"{0}\" or no device matches {1}.", arguments[1], arguments[2]);
                    return 1;
                }
                foreach (string[] device in matches)
                {
                    device[2] = service;
                    device[3] = "OK";
                }
                UsbDeviceList.Save(devices);
                Console.WriteLine("Drivers updated successfully.");
                return 0;
            }
            if (arguments.Count == 2 && arguments[0] == "dp_add")
            {
                if (ServiceOf(arguments[1]) == null)
                {
                    Console.WriteLine("devcon failed: no driver package in \"{0}\".", arguments[1]);
                    return 1;
                }
                Console.WriteLine("Driver package '{0}' added.", Path.GetFileName(arguments[1]));
                return 0;
            }
            Console.WriteLine("devcon failed: unknown command.");
            return 2;
        }

        /// <summary>
        /// The service that the INF's AddService line names; null when the file or the line is missing.
        /// </summary>
        private static string ServiceOf(string infPath)
        {
            return File.Exists(infPath)
                ? File.ReadLines(infPath).Where(t => t.StartsWith("AddService")).Select(t => t.Split('=', ',')[1].Trim()).FirstOrDefault()
                : null;
        }
    }
}
