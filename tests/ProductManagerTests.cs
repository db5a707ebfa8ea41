/*
 * Checks ProductManager against the Products.xml under Drivers\USB beside the test assembly: the
 * order and fields of the devices, the programs and the devices each one supports, the fallback to
 * every device, a failed load, and how a DeviceInfo names its hardware and status.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The tests share ProductManager.Instance, the files beside the assembly and USB_DEVICES_FILE.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selbera.Drivers.DriverInstaller.Tests
{
    public class ProductManagerTests
    {
        [Fact]
        public void LoadsTheShippedDevicesAndPrograms()
        {
            ProductManager products = ProductManager.Instance;
            Assert.True(products.LoadConfigs());

            // The devices keep the configuration's order, so DeviceList[1] is STM32 and
            // DeviceList[2] is FTDI in the checks below.
            Assert.Equal(new[] { "HPC", "STM32", "FTDI" }, products.DeviceList.Select(t => t.DeviceName));
            DeviceInfo stm32 = products.DeviceList[1];
            Assert.Equal(0x0483, stm32.Vid);
            Assert.Equal(0x5740, stm32.Pid);
            Assert.Equal("stmcdc.inf", stm32.InfFileName);
            Assert.True(stm32.IsHasCommonDriver);
            Assert.False(stm32.IsFTDI);
            Assert.True(products.DeviceList[2].IsFTDI);
            Assert.False(products.DeviceList[2].IsHasCommonDriver);

            // Every TelveriaSoftwareName except Unknown must have one program entry, in the order
            // Enum.GetNames returns, which is by value.
            string[] programs = Enum.GetNames(typeof(TelveriaSoftwareName)).Where(t => t != "Unknown").ToArray();
            Assert.Equal(programs, products.SoftwareList.Select(t => t.Name));
            TelveriaSoftware pcal = products.SoftwareList.Single(t => t.Name == "PCal");
            Assert.Equal(new[] { stm32, products.DeviceList[2] }, pcal.SupportDevices);
        }

        [Fact]
        public void SupportDevicesAreTheProgramsOwnOrElseAllDevices()
        {
            ProductManager products = ProductManager.Instance;

            // Fit names one device of its own, with HPC's VID 0x2E19 and PID 0x0001 (see
            // USBDriverInstallerTests.Hpc).
            VID_PID fit = Assert.Single(products.GetSupportDevices(TelveriaSoftwareName.Fit));
            Assert.Equal(0x2E19, fit.VendorID);
            Assert.Equal(0x0001, fit.ProductID);
            // Unknown and 99, a value the enum does not define, both get all three configured
            // devices.
            Assert.Equal(3, products.GetSupportDevices(TelveriaSoftwareName.Unknown).Length);
            Assert.Equal(3, products.GetSupportDevices((TelveriaSoftwareName)99).Length);
        }

        [Fact]
        public void LoadConfigsIsFalseWhenTheFileCannotBeLoaded()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drivers", "USB", "Products.xml");
            // The finally block moves the file back, because the other tests load this same file
            // through the shared instance.
            File.Move(path, path + ".moved");
            try
            {
                Assert.False(ProductManager.Instance.LoadConfigs());
            }
            finally
            {
                File.Move(path + ".moved", path);
            }
        }

        [Fact]
        public void DeviceInfoNamesItsHardwareAndState()
        {
            // 1027 and 24577 are 0x0403 and 0x6001, which the hardware ID must show as four
            // upper-case hex digits each.
            DeviceInfo device = new DeviceInfo("FTDI", 1027, 24577, false);
            Assert.Equal(@"USB\VID_0403&PID_6001&REV_0000", device.HardwareID);
            Assert.Equal("FTDI", device.DisplayName);
            Assert.Equal("STM32设备", new DeviceInfo("STM32", 0x0483, 0x5740, true).DisplayName);

            // The expected strings are indexed by each status's integer value, so USBDeviceStatus
            // must have five members numbered 0 to 4.
            string[] expected = { "---", "---", "已安装", "卸载", "卸载" };
            foreach (USBDeviceStatus status in Enum.GetValues(typeof(USBDeviceStatus)))
            {
                device.Status = status;
                Assert.Equal(expected[(int)status], device.GetDeviceStatusString());
            }
        }
    }
}
