/*
 * Tests USBDriverInstaller's detection and automatic install against a device list file that each
 * test writes. Its lines are PNPDeviceID|Name|Service|Status. The constants hold the first two
 * fields, and each test appends a service and a status. An empty service means the device has no
 * driver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Selbera.Drivers.DriverInstaller.Tests
{
    public class USBDriverInstallerTests
    {
        internal const string Stm32 = @"USB\VID_0483&PID_5740\6D8A13A85248|STM32 Virtual COM Port";
        internal const string Hpc = @"USB\VID_2E19&PID_0001\5&1A2B3C4D&0&2|HPC";
        internal const string Ftdi = @"USB\VID_0403&PID_6001\A50285BI|USB Serial Converter";

        /// <summary>
        /// Writes the device list that the stand-ins read (one device a line, as stubs/usb-devices.txt)
        /// and runs from another folder than the library's, as a program started from a shortcut does.
        /// </summary>
        internal static string WriteDevices(params string[] lines)
        {
            // Moving the working directory to the temp folder means the code under test must find
            // Drivers\USB beside its assembly, not in the current directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            string path = Path.Combine(Path.GetTempPath(), "usb-devices-test.txt");
            File.WriteAllLines(path, lines);
            // The variable points the WMI query, devcon and the FTDI setup at this file, and it
            // stays set for the tests that follow.
            Environment.SetEnvironmentVariable("USB_DEVICES_FILE", path);
            return path;
        }

        private static Dictionary<string, USBDeviceStatus> Detect(TelveriaSoftwareName softName, bool listAll)
        {
            // Keys by DeviceName, so two detected entries with the same name would throw.
            return USBDriverInstaller.GetDetectedDeviceDrivers(softName, listAll).ToDictionary(t => t.DeviceName, t => t.Status);
        }

        [Fact]
        public void DetectionSetsEachStateAndListsOnlyTheDevicesThatNeedADriver()
        {
            // STM32 has no service, and FTDI has a service but an Error status. The third device
            // is not configured, so it is never listed. HPC is missing and appears, as Offline,
            // only when listAll is true.
            WriteDevices(Stm32 + "||Error", Ftdi + "|FTDIBUS|Error", @"USB\VID_046D&PID_C52B\5&2F0E7D1&0&3|USB Composite Device|usbccgp|OK");

            Assert.Equal(new Dictionary<string, USBDeviceStatus>
            {
                { "STM32", USBDeviceStatus.OnlineAndUninstallDriver },
                { "FTDI", USBDeviceStatus.OnlineAndException },
            }, Detect(TelveriaSoftwareName.Unknown, false));
            Assert.Equal(new Dictionary<string, USBDeviceStatus>
            {
                { "HPC", USBDeviceStatus.Offline },
                { "STM32", USBDeviceStatus.OnlineAndUninstallDriver },
                { "FTDI", USBDeviceStatus.OnlineAndException },
            }, Detect(TelveriaSoftwareName.Unknown, true));
        }

        [Fact]
        public void DetectionForAProgramListsOnlyTheDevicesItSupports()
        {
            // HPC is online with no driver yet must be left out, because PCal supports only STM32
            // and FTDI. FTDI is already installed and still appears because listAll is true.
            WriteDevices(Stm32 + "||Error", Hpc + "||Error", Ftdi + "|FTDIBUS|OK");

            Assert.Equal(new Dictionary<string, USBDeviceStatus>
            {
                { "STM32", USBDeviceStatus.OnlineAndUninstallDriver },
                { "FTDI", USBDeviceStatus.OnlineAndInstalledDriver },
            }, Detect(TelveriaSoftwareName.PCal, true));
        }

        [Fact]
        public void AutoInstallDriverInstallsTheDriverThroughDevcon()
        {
            string path = WriteDevices(Stm32 + "||Error", Hpc + "||Error");

            // devcon copies the INF's AddService name, usbser here, onto every row with
            // VID_0483&PID_5740 and sets that row to OK; the HPC row must stay untouched.
            Assert.True(new USBDriverInstaller("STM32", 0x0483, 0x5740).AutoInstallDriver());

            Assert.Equal(new[] { Stm32 + "|usbser|OK", Hpc + "||Error" }, File.ReadAllLines(path));
            // The lookup also requires LandWireless to support STM32, or it throws.
            Assert.Equal(USBDeviceStatus.OnlineAndInstalledDriver, Detect(TelveriaSoftwareName.LandWireless, true)["STM32"]);
        }

        [Fact]
        public void AutoInstallDriverFailsWhenTheInfFileIsMissing()
        {
            string path = WriteDevices(Hpc + "||Error");
            DeviceInfo hpc = ProductManager.Instance.DeviceList.Single(t => t.DeviceName == "HPC");
            string infFileName = hpc.InfFileName;
            // The change is made on the shared ProductManager's entry, so the finally block
            // restores the name before any other test reads it.
            hpc.InfFileName = "missing.inf";
            try
            {
                // Nothing can be installed from a missing INF, so the result must be false and the
                // file unchanged.
                Assert.False(new USBDriverInstaller("HPC", 0x2E19, 0x0001).AutoInstallDriver());
                Assert.Equal(new[] { Hpc + "||Error" }, File.ReadAllLines(path));

                // A driver already on the device is no install.
                WriteDevices(Hpc + "|usbser|Error");
                Assert.False(new USBDriverInstaller("HPC", 0x2E19, 0x0001).AutoInstallDriver());
            }
            finally
            {
                hpc.InfFileName = infFileName;
            }
        }
    }
}
