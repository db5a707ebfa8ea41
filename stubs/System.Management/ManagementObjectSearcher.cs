// Stand-in for WMI's ManagementObjectSearcher: answers "SELECT * FROM Win32_PnPEntity" with the
// devices of the device list file (see UsbDeviceList.cs) and any other query with no object.
using System.Collections.Generic;
using System.Linq;
using Selbera.Drivers.DriverInstaller.Stubs;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string _queryString;

        public ManagementObjectSearcher(string queryString)
        {
            _queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection result = new ManagementObjectCollection();
            if (_queryString.EndsWith("FROM Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
                result.AddRange(UsbDeviceList.Load().Select(t => new ManagementBaseObject(t)));
            return result;
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>
    {
    }

    public class ManagementBaseObject
    {
        private readonly string[] _values;

        internal ManagementBaseObject(string[] values)
        {
            _values = values;
        }

        /// <summary>
        /// The property's value; null where the device list leaves it empty, as WMI gives null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                string value = _values[Array.IndexOf(UsbDeviceList.Columns, propertyName)];
                return value.Length == 0 ? null : value;
            }
        }
    }
}
