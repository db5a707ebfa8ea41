/*
 * Plain value records: one for a USB entry found through WMI with its parsed VID and PID, one for
 * a bare VID/PID pair.
 */
using System;
using System.Runtime.InteropServices;

namespace Selbera.Drivers.DriverInstaller
{
    public struct PnPEntityInfo
    {
        public string PNPDeviceID;
        public string Name;
        public string Description;
        public string Service;
        public string Status;
        public UInt16 VendorID;
        public UInt16 ProductID;
        public Guid ClassGuid;
    }

    public struct VID_PID
    {
        public UInt16 VendorID;
        public UInt16 ProductID;
    }
}
