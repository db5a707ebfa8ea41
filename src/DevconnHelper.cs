using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Selbera.Drivers.DriverInstaller
{
    public class DevconnHelper
    {
        /// <summary>
        /// The first pass updates from the INF for this hardware ID; if that fails, devcon adds the
        /// INF's driver package to the driver store. Success is judged only by English text in
        /// devcon's output.
        /// </summary>
        public static bool InstallDriver(DeviceInfo device)
        {
            string devConnPath = GetDevconnExePath();
            string command = " -r update ";
            //若失败，直接文件安装
            string arguments = command + " \"" + device.GetInfFilePath() + "\" \"" + device.HardwareID + "\"";
            // The output is empty when devcon could not be started, so both checks fail and false
            // is returned.
            string result = ExecuteCommand(devConnPath, arguments);

            bool bResult = false;
            if (result.Contains("Drivers updated successfully."))
            {
                bResult = true;
            }
            else
            {
                command = "dp_add";
                 string arguments1 = command + " \"" + device.GetInfFilePath() + "\"";
                 result = ExecuteCommand(devConnPath, arguments1);
                 if (result.Contains("added."))
                 {
                     bResult = true;
                 }
            }
            return bResult;
        }

        private static string GetDevconnExePath()
        {
            // Devcon lies beside the assembly, as the INF and config files do, whatever the
            // working directory.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if(System.Environment.Is64BitOperatingSystem)
                return assemblyPath + @"\Drivers\USB\Devcon\Devconx64.exe";
            else
                return assemblyPath + @"\Drivers\USB\Devcon\Devconx86.exe";
        }

        static string ExecuteCommand(string fileName, string arguments)
        {
            Process p = new Process();
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;     
            try
            {
                p.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                p.Close();
                return string.Empty;
            }

            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // block the child while it is awaited.
            string result = p.StandardOutput.ReadToEnd();  
            p.WaitForExit();                                

            p.Close();
            return result;
        }
    }
}
