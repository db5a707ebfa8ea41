using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Selbera.Drivers.DriverInstaller.Datas.Enums;
using Selbera.Drivers.DriverInstaller.Properties;

namespace Selbera.Drivers.DriverInstaller
{
    /// <summary>
    /// Values are fixed explicitly; DoRun matches OnlineAndUninstallDriver by its name, so keep
    /// that name.
    /// </summary>
    public enum USBDeviceStatus
    {
        Unknown = 0,
        Offline = 1,
        OnlineAndInstalledDriver = 2,
        OnlineAndUninstallDriver = 3,
        OnlineAndException = 4,
    }

    public enum TelveriaSoftwareName
    {
        Unknown = 0,
        Land = 1, 
        LandWireless = 2, 
        PCal = 3, 
        LogII = 4, 
        LogIIWireless = 5, 
        Fit = 6, 
        TelveriaLab = 7
    }

    /// <summary>
    /// Finds the attached product devices through WMI and installs their drivers with devcon.
    /// </summary>
    public class USBDriverInstaller
    {
        private readonly DeviceInfo _device;

        /// <summary>
        /// Looks up the configured device with this name, VID and PID in Products.xml.
        /// </summary>
        public USBDriverInstaller(string deviceName, ushort vid, ushort pid)
        {
            _device = ProductManager.Instance.DeviceList.FirstOrDefault(t => t.DeviceName == deviceName && t.Vid == vid && t.Pid == pid);
        }

        public bool AutoInstallDriver()
        {
            return DevconnHelper.InstallDriver(_device);
        }

        /// <summary>
        /// Installs as AutoInstallDriver does and tells the user the outcome.
        /// </summary>
        public bool ManualInstallDriver()
        {
            bool result = DevconnHelper.InstallDriver(_device);
            MessageBox.Show(result ? Resources.InstallDriver_InstallSuccessfully : Resources.InstallDriver_InstallFailed);
            return result;
        }

        /// <summary>
        /// Sets the Status of each configured device that softName supports from the attached
        /// devices, and returns those that need a driver, or all of them when listAll is true.
        /// </summary>
        public static List<DeviceInfo> GetDetectedDeviceDrivers(TelveriaSoftwareName softName, bool listAll)
        {
            List<PnPEntityInfo> entities = GetPnPEntities();
            List<DeviceInfo> result = new List<DeviceInfo>();
            foreach (VID_PID vidPid in ProductManager.Instance.GetSupportDevices(softName))
            {
                DeviceInfo device = ProductManager.Instance.DeviceList.First(t => t.Vid == vidPid.VendorID && t.Pid == vidPid.ProductID);
                int index = entities.FindIndex(t => t.VendorID == device.Vid && t.ProductID == device.Pid);
                if (index < 0)
                    device.Status = USBDeviceStatus.Offline;
                else if (string.IsNullOrEmpty(entities[index].Service))
                    device.Status = USBDeviceStatus.OnlineAndUninstallDriver;
                else if (entities[index].Status == "OK")
                    device.Status = USBDeviceStatus.OnlineAndInstalledDriver;
                else
                    device.Status = USBDeviceStatus.OnlineAndException;

                if (listAll || device.Status == USBDeviceStatus.OnlineAndUninstallDriver || device.Status == USBDeviceStatus.OnlineAndException)
                    result.Add(device);
            }
            return result;
        }

        /// <summary>
        /// The USB devices among WMI's Win32_PnPEntity, with the VID and PID of their PNPDeviceID.
        /// </summary>
        private static List<PnPEntityInfo> GetPnPEntities()
        {
            List<PnPEntityInfo> entities = new List<PnPEntityInfo>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity");
            foreach (ManagementBaseObject entity in searcher.Get())
            {
                PnPEntityInfo info = new PnPEntityInfo();
                info.PNPDeviceID = Convert.ToString(entity["PNPDeviceID"]);
                info.Name = Convert.ToString(entity["Name"]);
                info.Service = Convert.ToString(entity["Service"]);
                info.Status = Convert.ToString(entity["Status"]);
                Match match = Regex.Match(info.PNPDeviceID, @"VID_([0-9A-F]{4})&PID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
                if (!match.Success)
                    continue;
                info.VendorID = ushort.Parse(match.Groups[1].Value, NumberStyles.AllowHexSpecifier);
                info.ProductID = ushort.Parse(match.Groups[2].Value, NumberStyles.AllowHexSpecifier);
                entities.Add(info);
            }
            return entities;
        }
    }
}
