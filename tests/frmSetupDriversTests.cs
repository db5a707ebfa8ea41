/*
 * Drives frmSetupDrivers on a real message loop. Each test writes a device list, opens the dialog
 * in zh-CN and pumps messages through WaitFor until the install pass that Load starts has ended.
 * It then checks both the device list file and the grid rows. Controls are found by name, rows are
 * read as three cell strings, and a pass counts as ended when Re-detect goes from disabled to
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Selbera.Drivers.DriverInstaller.Forms;
using Xunit;
using static Selbera.Drivers.DriverInstaller.Tests.USBDriverInstallerTests;

namespace Selbera.Drivers.DriverInstaller.Tests
{
    /// <summary>
    /// The dialog on an X display (DISPLAY, which .ci/run starts) against a device list that each test writes.
    /// </summary>
    public class frmSetupDriversTests
    {
        private static readonly CultureInfo Chinese = new CultureInfo("zh-CN");

        /// <summary>
        /// A control touched off its own thread throws, as under a debugger.
        /// </summary>
        static frmSetupDriversTests()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; a name that no control has throws on [0].
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps the dialog's messages until the condition holds, as Application.Run would.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Makes a pass that never ends fail the test instead of hanging the run.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                // Handles the dialog's queued messages, without which nothing posted to this
                // thread, such as a timer tick, is ever run.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Whether the automatic pass that Load starts has ended: Re-detect, disabled while it runs,
        /// is enabled again. Seen through EnabledChanged, as a short pass can end between two looks.
        /// </summary>
        private static Func<bool> AutomaticPassEnded(frmSetupDrivers form)
        {
            Button redetect = Find<Button>(form, "btnRedetect");
            // disabled holds the button's state after the last change, and ended becomes true only
            // on a change from disabled to enabled. Load disables it (disabled true, ended false),
            // then the pass enables it (ended true). A later disable sets ended back to false.
            bool disabled = !redetect.Enabled, ended = false;
            redetect.EnabledChanged += (sender, e) =>
            {
                ended = disabled && redetect.Enabled;
                disabled = !redetect.Enabled;
            };
            return () => ended;
        }

        private static void ShowAndWaitForAutomaticPass(frmSetupDrivers form)
        {
            // The handler has to be attached before Show, because Show raises Load, which starts
            // the pass.
            Func<bool> ended = AutomaticPassEnded(form);
            form.Show();
            WaitFor(ended);
        }

        private static string[][] Rows(Form form)
        {
            // The three cells are the display name, the VID and PID text, and the status string.
            return Find<DataGridView>(form, "dgvDeviceList").Rows.Cast<DataGridViewRow>()
                .Select(t => new[] { (string)t.Cells[0].Value, (string)t.Cells[1].Value, (string)t.Cells[2].Value }).ToArray();
        }

        [Fact]
        public void LoadInstallsTheDriversOfTheListedDevices()
        {
            string path = WriteDevices(Stm32 + "||Error", Ftdi + "||Error", Hpc + "|usbser|Error");
            using (frmSetupDrivers form = new frmSetupDrivers(Chinese))
            {
                // The grid is filled before Show, with all three devices showing the same status
                // string.
                Assert.Equal(new[] { "卸载", "卸载", "卸载" }, Rows(form).Select(t => t[2]));

                ShowAndWaitForAutomaticPass(form);

                // STM32 gets usbser through devcon and FTDI gets FTDIBUS from the FTDI setup. HPC
                // has a service but an Error status, and it is left as it was.
                Assert.Equal(new[] { Stm32 + "|usbser|OK", Ftdi + "|FTDIBUS|OK", Hpc + "|usbser|Error" }, File.ReadAllLines(path));
                // Only HPC stays, under a name other than its DisplayName, with its IDs in
                // lower-case hex.
                Assert.Equal(new[] { new[] { "未知设备", "VID_2e19&PID_0001", "卸载" } }, Rows(form));
            }
        }

        [Fact]
        public void RedetectRunsThePassAgainAndListsAllDevicesWhenAsked()
        {
            string path = WriteDevices(Stm32 + "||Error");
            using (frmSetupDrivers form = new frmSetupDrivers(Chinese))
            {
                ShowAndWaitForAutomaticPass(form);
                Assert.Empty(Rows(form));

                // Writes STM32 back to no driver, so the second pass has an install to do.
                WriteDevices(Stm32 + "||Error");
                Find<CheckBox>(form, "chkListAllDevices").Checked = true;
                Button redetect = Find<Button>(form, "btnRedetect");
                redetect.PerformClick();
                // Three rows show that this pass has filled the grid with all devices listed.
                WaitFor(() => redetect.Enabled && Rows(form).Length == 3);

                Assert.Equal(new[] { Stm32 + "|usbser|OK" }, File.ReadAllLines(path));
                // HPC and FTDI are absent and show the offline text; STM32 shows the installed
                // text.
                Assert.Equal(new[] { "---", "已安装", "---" }, Rows(form).Select(t => t[2]));
            }
        }

        [Fact]
        public void ManualInstallsTheSelectedAcceptedDeviceAndTellsTheUser()
        {
            string path = WriteDevices(Stm32 + "|usbser|Error");
            using (frmSetupDrivers form = new frmSetupDrivers(Chinese))
            {
                ShowAndWaitForAutomaticPass(form);
                Assert.Equal("STM32设备", Rows(form).Single()[0]);

                List<Form> messageBoxes = new List<Form>();
                // The message box is modal, so PerformClick returns only after it closes. This
                // timer keeps ticking inside the box's own loop and closes every open form except
                // the dialog.
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    closer.Tick += (sender, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(t => t != form).ToList())
                        {
                            messageBoxes.Add(box);
                            box.Close();
                        }
                    };
                    closer.Start();
                    Find<Button>(form, "btnManual").PerformClick();
                }

                Assert.Single(messageBoxes);
                Assert.Equal(new[] { Stm32 + "|usbser|OK" }, File.ReadAllLines(path));
                Assert.Empty(Rows(form));
            }
        }

        [Fact]
        public void ManualRefusesADeviceThatItDoesNotInstall()
        {
            string other = @"USB\VID_046D&PID_C52B\5&2F0E7D1&0&3|USB Composite Device|usbccgp|Error";
            string path = WriteDevices(other);
            // This device is not in the configuration; it is passed in directly with an Exception
            // status.
            DeviceInfo device = new DeviceInfo("Other", 0x046D, 0xC52B, false) { Status = USBDeviceStatus.OnlineAndException };
            using (frmSetupDrivers form = new frmSetupDrivers(new List<DeviceInfo> { device }, TelveriaSoftwareName.Unknown, Chinese))
            {
                Func<bool> ended = AutomaticPassEnded(form);
                form.Show();
                // Read right after Show, before the pass ends, the grid still lists the device
                // that was passed in.
                Assert.Equal("Other", Rows(form).Single()[0]);

                Find<Button>(form, "btnManual").PerformClick();

                // No other form opened, so the click returned without a message box.
                Assert.Equal(new[] { form }, Application.OpenForms.Cast<Form>());
                Assert.Empty(Rows(form));
                WaitFor(ended);
                // After the pass, the device's line is still as written, so nothing was installed
                // on it.
                Assert.Equal(new[] { other }, File.ReadAllLines(path));
            }
        }
    }
}
