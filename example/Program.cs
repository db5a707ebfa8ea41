using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Selbera.Drivers.DriverInstaller.Forms;

namespace Selbera.Drivers.DriverInstaller.Example
{
    /// <summary>
    /// Opens the driver setup dialog as a calling desktop program does: with no argument for every
    /// configured device, or with a program's name (a TelveriaSoftwareName) for the devices it supports.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Application.Run(new frmSetupDrivers(CultureInfo.CurrentUICulture));
                return;
            }
            TelveriaSoftwareName name = (TelveriaSoftwareName)Enum.Parse(typeof(TelveriaSoftwareName), args[0]);
            List<DeviceInfo> list = USBDriverInstaller.GetDetectedDeviceDrivers(name, false);
            Application.Run(new frmSetupDrivers(list, name, CultureInfo.CurrentUICulture));
        }
    }
}
