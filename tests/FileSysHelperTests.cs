/*
 * Checks how FileSysHelper.ChangeConflictFileName picks a free name for a file whose folder
 * already carries a bracketed number.
 */
using System.IO;
using Xunit;

namespace Selbera.Drivers.DriverInstaller.Tests
{
    public class FileSysHelperTests
    {
        [Fact]
        public void ChangeConflictFileNameNumbersTheFileNotItsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "drivers (1)");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "a.txt");
            File.WriteAllText(file, "");
            File.WriteAllText(Path.Combine(folder, "a (2).txt"), "");

            // With a (2).txt present and a (1).txt free, the test expects a (3).txt, and it
            // expects the folder's (1) to be left alone.
            Assert.Equal(Path.Combine(folder, "a (3).txt"), FileSysHelper.ChangeConflictFileName(file));
            Directory.Delete(folder, true);
        }
    }
}
