using Selbera.Drivers.DriverInstaller.Datas.Enums;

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
}
