namespace ZenneRex
{
    partial class frmMain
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

        private void InitializeComponent()
        {
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnRunTests = new System.Windows.Forms.Button();
            this.btnRunManualTests = new System.Windows.Forms.Button();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.btnLoadCalibration = new System.Windows.Forms.Button();
            this.btnUpgradeFirmware = new System.Windows.Forms.Button();
            this.btnUpgradeHrd = new System.Windows.Forms.Button();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(12, 12);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(260, 40);
            this.btnSettings.TabIndex = 0;
            this.btnSettings.Text = "Program Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnRunTests
            // 
            this.btnRunTests.Location = new System.Drawing.Point(12, 58);
            this.btnRunTests.Name = "btnRunTests";
            this.btnRunTests.Size = new System.Drawing.Size(260, 40);
            this.btnRunTests.TabIndex = 1;
            this.btnRunTests.Text = "Run Tests";
            this.btnRunTests.UseVisualStyleBackColor = true;
            this.btnRunTests.Click += new System.EventHandler(this.btnRunTests_Click);
            // 
            // btnRunManualTests
            // 
            this.btnRunManualTests.Location = new System.Drawing.Point(12, 104);
            this.btnRunManualTests.Name = "btnRunManualTests";
            this.btnRunManualTests.Size = new System.Drawing.Size(260, 40);
            this.btnRunManualTests.TabIndex = 2;
            this.btnRunManualTests.Text = "Run Tests with Manual Tests";
            this.btnRunManualTests.UseVisualStyleBackColor = true;
            this.btnRunManualTests.Click += new System.EventHandler(this.btnRunManualTests_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(12, 150);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(260, 40);
            this.btnCalibrate.TabIndex = 3;
            this.btnCalibrate.Text = "Calibrate Fixture";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnLoadCalibration
            // 
            this.btnLoadCalibration.Location = new System.Drawing.Point(12, 196);
            this.btnLoadCalibration.Name = "btnLoadCalibration";
            this.btnLoadCalibration.Size = new System.Drawing.Size(260, 40);
            this.btnLoadCalibration.TabIndex = 4;
            this.btnLoadCalibration.Text = "Load Calibration File";
            this.btnLoadCalibration.UseVisualStyleBackColor = true;
            this.btnLoadCalibration.Click += new System.EventHandler(this.btnLoadCalibration_Click);
            // 
            // btnUpgradeFirmware
            // 
            this.btnUpgradeFirmware.Location = new System.Drawing.Point(12, 242);
            this.btnUpgradeFirmware.Name = "btnUpgradeFirmware";
            this.btnUpgradeFirmware.Size = new System.Drawing.Size(260, 40);
            this.btnUpgradeFirmware.TabIndex = 5;
            this.btnUpgradeFirmware.Text = "Upgrade Firmware";
            this.btnUpgradeFirmware.UseVisualStyleBackColor = true;
            this.btnUpgradeFirmware.Click += new System.EventHandler(this.btnUpgradeFirmware_Click);
            // 
            // btnUpgradeHrd
            // 
            this.btnUpgradeHrd.Location = new System.Drawing.Point(12, 288);
            this.btnUpgradeHrd.Name = "btnUpgradeHrd";
            this.btnUpgradeHrd.Size = new System.Drawing.Size(260, 40);
            this.btnUpgradeHrd.TabIndex = 6;
            this.btnUpgradeHrd.Text = "Upgrade HRD Firmware";
            this.btnUpgradeHrd.UseVisualStyleBackColor = true;
            this.btnUpgradeHrd.Click += new System.EventHandler(this.btnUpgradeHrd_Click);
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new System.Drawing.Point(12, 334);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(260, 23);
            this.prgProgress.TabIndex = 7;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 369);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnRunTests);
            this.Controls.Add(this.btnRunManualTests);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnLoadCalibration);
            this.Controls.Add(this.btnUpgradeFirmware);
            this.Controls.Add(this.btnUpgradeHrd);
            this.Controls.Add(this.prgProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "ZenneRex Test Station";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnRunTests;
        private System.Windows.Forms.Button btnRunManualTests;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Button btnLoadCalibration;
        private System.Windows.Forms.Button btnUpgradeFirmware;
        private System.Windows.Forms.Button btnUpgradeHrd;
        private System.Windows.Forms.ProgressBar prgProgress;
    }
}
