/*
 * Gives the configured FTDI-flagged devices, filtered afresh from the product list on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selbera.Drivers.DriverInstaller.Datas.Enums
{
    public class AviationPlugToUSBInfo
    {
        public static List<DeviceInfo> Devices => ProductManager.Instance.DeviceList.Where(t => t.IsFTDI).ToList();
    }
}
