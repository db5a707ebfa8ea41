/*
 * Describes one USB device entry from the product list: its names, VID and PID, INF file name,
 * driver flags and current status. The hardware ID, display name and INF path are all derived from
 * these values each time they are read. DisplayName looks up a localized resource keyed
 * "DEVICENAME_" plus DeviceName, and falls back to DeviceName when there is no entry or the entry
 * is empty.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

namespace Selbera.Drivers.DriverInstaller
{
    public class DeviceInfo
    {
        public string DeviceManagerName { get; set; }
        public string DeviceName { get; set; }
        public string DisplayName
        {
            get 
            { 
                string key = String.Format("DEVICENAME_{0}", this.DeviceName);
                string value = Properties.Resources.ResourceManager.GetString(key);
                if(!String.IsNullOrEmpty(value))
                    return value;
                else
                    return this.DeviceName;
            }
        }
        public ushort Vid { get; set; }
        public ushort Pid { get; set; }
        public bool IsHasCommonDriver { get; set; }//是否自带公共驱动
        public string HardwareID
        {
            // VID and PID are written as four-digit uppercase hex, so VID 0x1A2B with PID 0x5
            // gives "USB\VID_1A2B&PID_0005&REV_0000".
            get { return string.Format("USB\\VID_{0}&PID_{1}&REV_0000", Vid.ToString("X4"), Pid.ToString("X4")); }
        }
        public USBDeviceStatus Status { set; get; }

        public string InfFileName { set; get; }

        public string ResxName { get; set; }

        public bool IsFTDI { get; set; }


        public DeviceInfo()
        { }

        public DeviceInfo(string deviceName, ushort vid, ushort pid, bool hasCommonDriver)
        {
            DeviceName = deviceName;
            Vid = vid;
            Pid = pid;
            IsHasCommonDriver = hasCommonDriver;
        }



        public string GetDeviceStatusString()
        {
            // A device in the exception state is shown as not installed, and any status other than
            // these three shows "---".
            if (Status == USBDeviceStatus.OnlineAndUninstallDriver || Status == USBDeviceStatus.OnlineAndException)
                return Selbera.Drivers.DriverInstaller.Properties.Resources.Uninstall;
            else if (Status == USBDeviceStatus.OnlineAndInstalledDriver)
                return Selbera.Drivers.DriverInstaller.Properties.Resources.Installed;
            else
                return "---";
        }

        public string GetInfFilePath()
        {
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The INF is looked for in Drivers\<DeviceName>\<short OS name>\ beside the assembly,
            // so DeviceName and InfFileName must both be set first.
            return Path.Combine(assemblyPath, @"Drivers", DeviceName
                , OSHelper.GetShortOSName(), InfFileName);

        }
    }
}
