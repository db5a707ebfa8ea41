/*
 * Names a software product and holds the devices it supports; the list starts empty, so entries
 * can be added to it straight away.
 */
using System.Collections.Generic;

namespace Selbera.Drivers.DriverInstaller
{
    public class TelveriaSoftware
    {
        public string Name { get; set; }
        public List<DeviceInfo> SupportDevices { get { return _supportDevices; } set { _supportDevices = value; } }
        private List<DeviceInfo> _supportDevices = new List<DeviceInfo>();
    }
}
