/*
 * Shows the configured USB devices that need a driver in a grid, one row each, with the row's Tag
 * holding its DeviceInfo, and installs their drivers. At load, a thread waits about a second and
 * starts DoRun on another thread. DoRun, and ReDetectDevice behind the redetect button, walk the
 * rows off the UI thread and push every cell change through Invoke. Each online device without a
 * driver is installed through the common installer or the FTDI setup program. Both runs disable
 * redetect first and end by re-querying devices and re-enabling it. SelectedItem, set by
 * RefreshData, cell clicks and the manual button, is the row that manual install uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selbera.Drivers.DriverInstaller.Datas.Enums;
using Selbera.Drivers.DriverInstaller.Properties;

namespace Selbera.Drivers.DriverInstaller.Forms
{
    public partial class frmSetupDrivers : System.Windows.Forms.Form
    {
        /// <summary>
        /// Relative to the running assembly's folder; both install loops combine it with that
        /// folder and start it as a process.
        /// </summary>
        private const string FTDIFilePath = @"Drivers\USB\FTDI\CDM20828_Setup.exe";
        public DeviceInfo SelectedItem = null;
        /// <summary>
        /// The culture-only constructor leaves this Unknown, so its first query and every later
        /// refresh ask for Unknown; the other constructor replaces it.
        /// </summary>
        private TelveriaSoftwareName SoftwareName = TelveriaSoftwareName.Unknown;
        #region Constructor
        public frmSetupDrivers(CultureInfo cultureInfo)
        {
            // Set before InitializeComponent so the resource manager applies this culture's text
            // to the controls.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            InitializeComponent();
            // The load-time run re-enables redetect when it ends, and RefreshData re-enables
            // manual once a row is selected.
            btnRedetect.Enabled = false;
            btnManual.Enabled = false;  
            chkListAllDevices.Checked = false;
            // With listAll false, only devices that are online without a driver or in an exception
            // state come back.
            var lstDevice = USBDriverInstaller.GetDetectedDeviceDrivers(SoftwareName, chkListAllDevices.Checked);
            RefreshData(lstDevice);
            if (lstDevice.Count != 0)
            {
                SelectedItem = dgvDeviceList.Rows[0].Tag as DeviceInfo;
            }
            else//已经安装驱动了
            {
                btnManual.Enabled = false;
            }
        }

        /// <summary>
        /// Shows a list the caller already gathered instead of querying; the SoftwareName set here
        /// drives every later refresh.
        /// </summary>
        public frmSetupDrivers(List<DeviceInfo> deviceList, TelveriaSoftwareName softName, CultureInfo cultureInfo)
        {
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            InitializeComponent();
            SoftwareName = softName;
            RefreshData(deviceList);//检测所有的设备，并显示在列表中
        }
        #endregion
        #region Events
        private void dgvDeviceList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header's content click (RowIndex -1) takes the first row.
            SelectedItem = dgvDeviceList.Rows[Math.Max(e.RowIndex, 0)].Tag as DeviceInfo;
            // A row whose Tag is not a DeviceInfo leaves the manual button disabled.
            btnManual.Enabled = SelectedItem != null;
        }

        private void btnRedetect_Click(object sender, EventArgs e)
        {
            // Runs the install walk off the UI thread so the window stays responsive; grid writes
            // go back through Invoke.
            Task.Factory.StartNew(ReDetectDevice);
        }
        private void ReDetectDevice()
        {
            try
            {
                // Re-queries and disables redetect on the UI thread before the loop, so the rows
                // walked match the attached devices now.
                Invoke(new Action(RefreshData));//菜单禁用掉
                for (int i = 0; i < dgvDeviceList.Rows.Count; i++)
                {
                    DeviceInfo deviceInfo = dgvDeviceList.Rows[i].Tag as DeviceInfo;
                    if (deviceInfo.Status == USBDeviceStatus.OnlineAndUninstallDriver)
                    {
                        USBDriverInstaller usb = new USBDriverInstaller(deviceInfo.DeviceName, deviceInfo.Vid, deviceInfo.Pid);
                        //从auto变到正在安装
                        Invoke(new Action(() => dgvDeviceList.Rows[i].Cells["Image"].Value = Resources.SelectionCurrent));
                        // Common-driver devices install through the installer and show progress
                        // then outcome in the row; FTDI devices run the setup program instead and
                        // their cells are not updated.
                        if (deviceInfo.IsHasCommonDriver)
                        {
                            Invoke(new Action(() => dgvDeviceList.Rows[i].Cells["ColDriverState"].Value = Resources.Installing));
                            // Blocks this worker thread until the install returns, while the row
                            // shows the installing text.
                            var bSucceed = usb.AutoInstallDriver();
                            Invoke(new Action(() =>
                            {
                                // The lambda captures i, but Invoke runs it synchronously before
                                // the loop advances, so i still names this row.
                                dgvDeviceList.Rows[i].Cells["Image"].Value = bSucceed ? Resources.SelectionAll1 : Resources.SelectionError;
                                dgvDeviceList.Rows[i].Cells["ColDriverState"].Value = bSucceed ? Resources.FinishInstaling : Resources.FaildInstaling;
                            }));
                        }
                        else if (deviceInfo.IsFTDI)
                        {
                            // Resolved against the assembly's folder, so the current directory
                            // does not matter.
                            var binDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            var filePath = Path.Combine(binDir, FTDIFilePath);

                            // A failure to start or wait on the setup program is swallowed and the
                            // loop moves to the next row.
                            try
                            {
                                //Start exe
                                var p = new Process();
                                p.StartInfo = new ProcessStartInfo(filePath);
                                p.Start();
                                p.WaitForExit();//等待驱动程序安装完，再继续后面的操作
                                p.Close();
                            }
                            catch { }
                        }
                    }
                }
            }
            finally
            {
                // Runs even if the loop throws: re-queries devices, rebuilding rows and
                // SelectedItem, then re-enables redetect.
                Invoke(new Action(EnableReDetect));
            }
        }

        private void RefreshDevice()
        {
            // Reads the checkbox each time, so it decides whether all configured devices are
            // listed or just those needing a driver.
            var lstDevice = USBDriverInstaller.GetDetectedDeviceDrivers(SoftwareName, chkListAllDevices.Checked);
            RefreshData(lstDevice);
        }
        private void frmSetupDrivers_Load(object sender, EventArgs e)
        {
            // Starts the delayed automatic install on another thread so Load returns and the form
            // can show.
            Thread thread = new Thread(Delay);
            thread.Start();
        }
        private void dgvDeviceList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgvDeviceList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void btnManual_Click(object sender, EventArgs e)
        {
            // While an automatic run has redetect disabled, this returns at once, so a manual
            // install never overlaps one.
            if (!btnRedetect.Enabled)
            {
                return;
            }
            if (dgvDeviceList.Rows.Count != 0)
            {
                // Takes the row of the first selected cell, or the first row when nothing is
                // selected.
                SelectedItem = (dgvDeviceList.SelectedCells.Count > 0) ? dgvDeviceList.Rows[dgvDeviceList.SelectedCells[0].RowIndex].Tag as DeviceInfo : dgvDeviceList.Rows[0].Tag as DeviceInfo;
            }
            if (SelectedItem != null)
            {
                // Manual install covers VID 0x2E19 with any nonzero PID, VID 0x0483 with PID
                // 0x5740, and the VID and PID of an FTDI device.
                if ((SelectedItem.Vid == 0x2E19 && SelectedItem.Pid > 0) || SelectedItem.Vid == 0x0483 && SelectedItem.Pid == 0x5740 || AviationPlugToUSBInfo.Devices.Any(t => t.Vid == SelectedItem.Vid && t.Pid == SelectedItem.Pid))
                {
                    // The installer finds the configured device by name, VID and PID;
                    // ManualInstallDriver reports the result in a message box.
                    USBDriverInstaller usb = new USBDriverInstaller(SelectedItem.DeviceName, SelectedItem.Vid, SelectedItem.Pid);
                    usb.ManualInstallDriver();
                }
            }
            // Re-queries afterwards so the rows show the new status, whether or not an install
            // ran.
            RefreshDevice();
        }
        #endregion


        #region Method
        private void RefreshData(List<DeviceInfo> deviceList)
        {
            // Clears first, so a null list leaves an empty grid.
            dgvDeviceList.Rows.Clear();
            if (deviceList == null)
            {
                return;
            }
            foreach (var d in deviceList)
            {
                // Lowercase four-digit hex: VID 0x2E19 with PID 0x0001 gives VID_2e19&PID_0001.
                var hardWareIDStr = "VID_" + d.Vid.ToString("x4") + "&PID_" + d.Pid.ToString("x4");
                // The values fill the first five columns in order; the image column keeps its
                // default unless set below.
                var index = dgvDeviceList.Rows.Add(d.DisplayName, hardWareIDStr, d.GetDeviceStatusString(), Resources.ManualInstallDriver, Resources.AutoInstallDriver);
                if (d.Status == USBDeviceStatus.OnlineAndInstalledDriver)
                {
                    dgvDeviceList.Rows[index].Cells["Image"].Value = Resources.empty;
                }
                // Selection and both install loops read the device back from this Tag.
                dgvDeviceList.Rows[index].Tag = d;
            }
            if (deviceList.Count != 0)
            {
                SelectedItem = dgvDeviceList.Rows[0].Tag as DeviceInfo;//默认选择第一行
            }
            btnManual.Enabled = SelectedItem != null;
        }
        /// <summary>
        /// Busy-waits on the clock for just over one second, then starts DoRun on a new thread and
        /// returns.
        /// </summary>
        public void Delay()
        {
            bool done = false;
            DateTime timeStart = DateTime.Now;
            while (!done)//延时
            {

                if ((DateTime.Now - timeStart).TotalSeconds > 1)
                {
                    Thread runThread = new Thread(DoRun);
                    runThread.Start();
                    done = true;
                }
            }
        }
        /// <summary>
        /// The same install walk as ReDetectDevice, but it uses the rows already shown and only
        /// disables redetect before starting.
        /// </summary>
        public void DoRun()
        {
            this.Invoke(new Action(DisableButton));//菜单禁用掉
            try
            {
                for (int i = 0; i < dgvDeviceList.Rows.Count; i++)
                {
                    DeviceInfo deviceInfo = dgvDeviceList.Rows[i].Tag as DeviceInfo;
                    // Comparing the enum name as text matches checking Status against
                    // OnlineAndUninstallDriver.
                    if (deviceInfo.Status.ToString().Equals("OnlineAndUninstallDriver"))
                    {
                        USBDriverInstaller usb = new USBDriverInstaller(deviceInfo.DeviceName, deviceInfo.Vid, deviceInfo.Pid);
                        this.Invoke(new Action(() => dgvDeviceList.Rows[i].Cells["Image"].Value = Resources.SelectionCurrent));
                        if (deviceInfo.IsHasCommonDriver)
                        {
                            this.Invoke(new Action(() => dgvDeviceList.Rows[i].Cells["ColDriverState"].Value = Resources.Installing));
                            var bSucceed = usb.AutoInstallDriver();
                            this.Invoke(new Action(() =>
                            {
                                dgvDeviceList.Rows[i].Cells["Image"].Value = bSucceed ? Resources.SelectionAll1 : Resources.SelectionError;
                                dgvDeviceList.Rows[i].Cells["ColDriverState"].Value = bSucceed ? Resources.FinishInstaling : Resources.FaildInstaling;
                            }));
                        }
                        else if (deviceInfo.IsFTDI)
                        {
                            var binDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            var filePath = Path.Combine(binDir, FTDIFilePath);

                            try
                            {
                                //Start exe
                                var p = new Process();
                                p.StartInfo = new ProcessStartInfo(filePath);
                                p.Start();
                                p.WaitForExit();//等待驱动程序安装完，再继续后面的操作
                                p.Close();
                            }
                            catch { }
                        }
                    }
                }
            }
            finally
            {
                // Re-querying here replaces the result cells written above with a fresh device
                // list.
                this.Invoke(new Action(EnableButton));
            }
        }

        /// <summary>
        /// A parameterless overload, so it fits an Action for Invoke; it rebuilds the grid and must
        /// run on the UI thread.
        /// </summary>
        private void RefreshData()
        {
            RefreshDevice();
            btnRedetect.Enabled = false;
        }

        private void EnableReDetect()
        {
            RefreshDevice();
            btnRedetect.Enabled = true;
        }

        /// <summary>
        /// Unlike the parameterless RefreshData, this disables redetect without re-querying.
        /// </summary>
        private void DisableButton()
        {
            btnRedetect.Enabled = false;
        }

        /// <summary>
        /// The same steps as EnableReDetect; DoRun's finally block calls this one.
        /// </summary>
        private void EnableButton()
        {
            RefreshDevice();
            btnRedetect.Enabled = true;
        }
        #endregion
    }
}
