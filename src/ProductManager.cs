/*
 * Loads the device and software catalogue from Drivers\USB\Products.xml beside the assembly into a
 * lazily created single instance. Reading DeviceList or SoftwareList triggers LoadConfigs on first
 * use. Devices are parsed first, because each software entry's "support" list is resolved by name
 * against the device list. GetSupportDevices turns either a software's devices or all devices into
 * VID/PID pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Selbera.Drivers.DriverInstaller
{
    public class ProductManager
    {
        private static ProductManager _Instance;
        private List<TelveriaSoftware> _SoftwareList;
        private List<DeviceInfo> _DeviceList;

        public static ProductManager Instance
        {
            get { if (_Instance == null) _Instance = new ProductManager(); return ProductManager._Instance; }
        }

        public List<TelveriaSoftware> SoftwareList
        {
            // If the XML cannot be loaded, the lists stay null, so this returns null and every
            // later access retries the load.
            get { if (_SoftwareList == null) LoadConfigs(); return _SoftwareList; }
        }

        public List<DeviceInfo> DeviceList
        {
            get { if (_DeviceList == null) LoadConfigs(); return _DeviceList; }
        }

        private ProductManager()
        { }

        /// <summary>
        /// A failed XML load returns false and leaves any earlier lists untouched. Parse errors
        /// further on throw out of this method instead.
        /// </summary>
        public bool LoadConfigs()
        {
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string productConfigPath = Path.Combine(assemblyPath, @"Drivers\USB\Products.xml");

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(productConfigPath);
            }
            catch
            { return false; }

            _DeviceList = new List<DeviceInfo>();

            XmlNodeList deviceNodeList = doc.SelectNodes("Products/Devices/Device");
            foreach (XmlNode deviceNode in deviceNodeList)
            {
                DeviceInfo deviceInfo = new DeviceInfo();
                if (deviceNode.Attributes["name"] != null)
                {
                    deviceInfo.DeviceName = deviceNode.Attributes["name"].Value;
                }
                if (deviceNode.Attributes["VID"] != null)
                {
                    // The value is hex without a "0x" prefix, so "1A2B" gives 6699. Text that is
                    // not valid hex or exceeds FFFF throws FormatException or OverflowException.
                    deviceInfo.Vid = ushort.Parse(deviceNode.Attributes["VID"].Value, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                if (deviceNode.Attributes["PID"] != null)
                {
                    deviceInfo.Pid = ushort.Parse(deviceNode.Attributes["PID"].Value, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                if (deviceNode.Attributes["InfFile"] != null)
                {
                    deviceInfo.InfFileName = deviceNode.Attributes["InfFile"].Value;
                }
                if (deviceNode.Attributes["DeviceShowName"] != null)
                {
                    deviceInfo.DeviceManagerName = deviceNode.Attributes["DeviceShowName"].Value;
                }
                if (deviceNode.Attributes["ResxName"] != null)
                {
                    deviceInfo.ResxName = deviceNode.Attributes["ResxName"].Value;
                }
                bool commonDriver;
                // A CommonDriver value that is missing or not "true"/"false" leaves the default of
                // false.
                if (deviceNode.Attributes["CommonDriver"] != null && bool.TryParse(deviceNode.Attributes["CommonDriver"].Value, out commonDriver))
                {
                    deviceInfo.IsHasCommonDriver = commonDriver;//名字不准确，这里代表是否拥有公共驱动
                }

                bool isFTDI;
                if (deviceNode.Attributes["IsFTDI"] != null && bool.TryParse(deviceNode.Attributes["IsFTDI"].Value, out isFTDI))
                {
                    deviceInfo.IsFTDI = isFTDI;
                }

                _DeviceList.Add(deviceInfo);
            }

            _SoftwareList = new List<TelveriaSoftware>();

            XmlNodeList softwareNodeList = doc.SelectNodes("Products/Softwares/Software");
            foreach (XmlNode softwareNode in softwareNodeList)
            {
                TelveriaSoftware software = new TelveriaSoftware();
                // Unlike device attributes, "name" and "support" are required here; if either is
                // missing, reading .Value throws NullReferenceException.
                software.Name = softwareNode.Attributes["name"].Value;
                string[] supportDevices = softwareNode.Attributes["support"].Value.Split(',');
                for (int deviceIndex = 0; deviceIndex < supportDevices.Length; deviceIndex++)
                {
                    // Names must match exactly and case-sensitively with no trimming, so "A, B"
                    // does not find "B". Names that match no device are skipped silently.
                    DeviceInfo device = _DeviceList.FirstOrDefault(t => t.DeviceName.Equals(supportDevices[deviceIndex]));
                    if (device != null)
                    {
                        software.SupportDevices.Add(device);
                    }
                }

                _SoftwareList.Add(software);
            }

            return true;
        }

        /// <summary>
        /// When the name is Unknown or matches no software entry, all devices are used. The result
        /// is empty, not null, when nothing is loaded.
        /// </summary>
        public VID_PID[] GetSupportDevices(TelveriaSoftwareName softName)
        {
            List<DeviceInfo> deviceList = new List<DeviceInfo>();
            if (softName == TelveriaSoftwareName.Unknown)
            {
                deviceList = Instance.DeviceList;
            }
            else 
            {
                // The enum's ToString text is compared with the XML "name" attribute, so the two
                // must be spelled identically.
                TelveriaSoftware software = SoftwareList?.FirstOrDefault(t => t.Name == softName.ToString());
                if(software != null)
                    deviceList = software.SupportDevices;
                else
                    deviceList = Instance.DeviceList;
            }

            List<VID_PID> vidPidList = new List<VID_PID>();
            if (deviceList != null)
            {
                foreach (DeviceInfo device in deviceList)
                {
                    vidPidList.Add(new VID_PID { VendorID = device.Vid, ProductID = device.Pid });
                }
            }
            return vidPidList.ToArray();
        }
    }
}
