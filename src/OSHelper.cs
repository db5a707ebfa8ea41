using System;

namespace Selbera.Drivers.DriverInstaller
{
    public class OSHelper
    {
        /// <summary>
        /// Short name of the running Windows version, the folder name under Drivers\<DeviceName>.
        /// On a platform that is not Windows NT, that platform's name (Unix under Mono on Linux).
        /// </summary>
        public static string GetShortOSName()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
                return os.Platform.ToString();
            if (os.Version.Major == 5)
                return "XP";
            if (os.Version.Major == 6 && os.Version.Minor == 0)
                return "Vista";
            if (os.Version.Major == 6 && os.Version.Minor == 1)
                return "Win7";
            if (os.Version.Major == 6)
                return "Win8";
            return "Win10";
        }
    }
}
