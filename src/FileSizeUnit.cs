/*
 * Acts as a closed set of file size units, Byte to TB, each with a numeric ID and a display text.
 * The five instances are built once in the static constructor and exposed through read-only static
 * properties. GetUnitByID maps an ID back to its text.
 */
using System;

namespace Selbera.Drivers.DriverInstaller
{
    /// <summary>
    /// 文件大小单位
    /// </summary>
   internal class FileSizeUnit
    {
        /// <summary>
        /// Set by hand to 5 to match the five instances below; it is not counted from them.
        /// </summary>
        private static readonly int _Count;
        private static readonly FileSizeUnit _Byte;
        private static readonly FileSizeUnit _KB;
        private static readonly FileSizeUnit _MB;
        private static readonly FileSizeUnit _GB;
        private static readonly FileSizeUnit _TB;


        static FileSizeUnit()
        {
            _Count = 5;
            _Byte = new FileSizeUnit(10, "Byte");
            _KB = new FileSizeUnit(20, "KB");
            _MB = new FileSizeUnit(30, "MB");
            _GB = new FileSizeUnit(40, "GB");
            _TB = new FileSizeUnit(50, "TB");

        }

        /// <summary>
        /// Private, so the five static instances are the only ones created by this class, although
        /// ID and Description stay settable.
        /// </summary>
        private FileSizeUnit(int id, string desc)
        {
            this.ID = id;
            this.Description = desc;
        }

        public static int Count
        {
            get { return _Count; }
        }

        public static FileSizeUnit Byte
        {
            get { return _Byte; }
        }

        public static FileSizeUnit KB
        {
            get { return _KB; }
        }

        public static FileSizeUnit MB
        {
            get { return _MB; }
        }

        public static FileSizeUnit GB
        {
            get { return _GB; }
        }

        public static FileSizeUnit TB
        {
            get { return _TB; }
        }

        public int ID { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// IDs step by ten from 10 to 50, so 30 gives "MB"; any other ID, 0 included, gives an
        /// empty string.
        /// </summary>
        public static string GetUnitByID(int id)
        {
            string result = string.Empty;
            switch (id)
            {
                case 10:
                    result = _Byte.Description;
                    break;
                case 20:
                    result = _KB.Description;
                    break;
                case 30:
                    result = _MB.Description;
                    break;
                case 40:
                    result = _GB.Description;
                    break;
                case 50:
                    result = _TB.Description;
                    break;
                
            }
            return result;
        }
    }
}
