namespace Selbera.Drivers.DriverInstaller.Forms
{
    partial class frmSetupDrivers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetupDrivers));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDeviceList = new System.Windows.Forms.DataGridView();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHardware_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDriverState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColManualInstalls = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColAutoInstalls = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Image = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnRedetect = new System.Windows.Forms.Button();
            this.gboxMain = new System.Windows.Forms.GroupBox();
            this.chkListAllDevices = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).BeginInit();
            this.gboxMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDeviceList
            // 
            resources.ApplyResources(this.dgvDeviceList, "dgvDeviceList");
            this.dgvDeviceList.AllowUserToAddRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Azure;
            this.dgvDeviceList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDeviceList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDeviceList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColHardware_ID,
            this.ColDriverState,
            this.ColManualInstalls,
            this.ColAutoInstalls,
            this.Image});
            this.dgvDeviceList.Name = "dgvDeviceList";
            this.dgvDeviceList.RowTemplate.Height = 35;
            this.dgvDeviceList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDeviceList_CellContentClick);
            this.dgvDeviceList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDeviceList_CellMouseEnter);
            this.dgvDeviceList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDeviceList_CellMouseLeave);
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColName.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColName.FillWeight = 50.52636F;
            resources.ApplyResources(this.ColName, "ColName");
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            // 
            // ColHardware_ID
            // 
            this.ColHardware_ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColHardware_ID.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColHardware_ID.FillWeight = 445.8367F;
            resources.ApplyResources(this.ColHardware_ID, "ColHardware_ID");
            this.ColHardware_ID.Name = "ColHardware_ID";
            this.ColHardware_ID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColDriverState
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDriverState.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDriverState.FillWeight = 56.00794F;
            resources.ApplyResources(this.ColDriverState, "ColDriverState");
            this.ColDriverState.Name = "ColDriverState";
            this.ColDriverState.ReadOnly = true;
            // 
            // ColManualInstalls
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle6.NullValue = "Manual";
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2);
            this.ColManualInstalls.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColManualInstalls.FillWeight = 2.286916F;
            resources.ApplyResources(this.ColManualInstalls, "ColManualInstalls");
            this.ColManualInstalls.Name = "ColManualInstalls";
            this.ColManualInstalls.ReadOnly = true;
            this.ColManualInstalls.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColAutoInstalls
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(2);
            this.ColAutoInstalls.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColAutoInstalls.FillWeight = 1.514419F;
            resources.ApplyResources(this.ColAutoInstalls, "ColAutoInstalls");
            this.ColAutoInstalls.Name = "ColAutoInstalls";
            this.ColAutoInstalls.ReadOnly = true;
            this.ColAutoInstalls.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Image
            // 
            resources.ApplyResources(this.Image, "Image");
            this.Image.Image = global::Selbera.Drivers.DriverInstaller.Properties.Resources.empty;
            this.Image.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Image.Name = "Image";
            // 
            // btnRedetect
            // 
            resources.ApplyResources(this.btnRedetect, "btnRedetect");
            this.btnRedetect.BackColor = System.Drawing.SystemColors.Control;
            this.btnRedetect.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnRedetect.Name = "btnRedetect";
            this.btnRedetect.UseVisualStyleBackColor = false;
            this.btnRedetect.Click += new System.EventHandler(this.btnRedetect_Click);
            // 
            // gboxMain
            // 
            resources.ApplyResources(this.gboxMain, "gboxMain");
            this.gboxMain.Controls.Add(this.chkListAllDevices);
            this.gboxMain.Controls.Add(this.dgvDeviceList);
            this.gboxMain.Name = "gboxMain";
            this.gboxMain.TabStop = false;
            // 
            // chkListAllDevices
            // 
            resources.ApplyResources(this.chkListAllDevices, "chkListAllDevices");
            this.chkListAllDevices.Name = "chkListAllDevices";
            this.chkListAllDevices.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = global::Selbera.Drivers.DriverInstaller.Properties.Resources.banner;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Selbera.Drivers.DriverInstaller.Properties.Resources._015;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // btnManual
            // 
            resources.ApplyResources(this.btnManual, "btnManual");
            this.btnManual.BackColor = System.Drawing.SystemColors.Control;
            this.btnManual.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnManual.Name = "btnManual";
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // frmSetupDrivers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gboxMain);
            this.Controls.Add(this.btnRedetect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupDrivers";
            this.Load += new System.EventHandler(this.frmSetupDrivers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).EndInit();
            this.gboxMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.DataGridView dgvDeviceList;
        private System.Windows.Forms.Button btnRedetect;
        private System.Windows.Forms.GroupBox gboxMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHardware_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDriverState;
        private System.Windows.Forms.DataGridViewButtonColumn ColManualInstalls;
        private System.Windows.Forms.DataGridViewButtonColumn ColAutoInstalls;
        private System.Windows.Forms.DataGridViewImageColumn Image;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.CheckBox chkListAllDevices;
    }
}
