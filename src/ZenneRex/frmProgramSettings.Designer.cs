namespace ZenneRex
{
    partial class frmProgramSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgramSettings));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSkyFolder = new System.Windows.Forms.TextBox();
            this.txtPodFolder = new System.Windows.Forms.TextBox();
            this.txtProfileFile = new System.Windows.Forms.TextBox();
            this.txtCommUpload = new System.Windows.Forms.TextBox();
            this.txtComMinolta = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFirmwareFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSky = new System.Windows.Forms.Button();
            this.btnBrowsePod = new System.Windows.Forms.Button();
            this.btnBrowseFirm = new System.Windows.Forms.Button();
            this.btnBrowseProfile = new System.Windows.Forms.Button();
            this.btnBrowseEncode = new System.Windows.Forms.Button();
            this.txtEncodeFolder = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBaudRate = new System.Windows.Forms.ComboBox();
            this.btnBrowseBounds = new System.Windows.Forms.Button();
            this.txtBoundsFile = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnBrowseFirmFile = new System.Windows.Forms.Button();
            this.txtUpgradeFile = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnBrowseSkyTest = new System.Windows.Forms.Button();
            this.txtSkyTestFolder = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocationName = new System.Windows.Forms.TextBox();
            this.bntChooseTests = new System.Windows.Forms.Button();
            this.btnSaveBackup = new System.Windows.Forms.Button();
            this.btnRestoreBackup = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAutoDetect = new System.Windows.Forms.Button();
            this.btnBrowseTestParams = new System.Windows.Forms.Button();
            this.txtTestParams = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowseCalibSetupFile = new System.Windows.Forms.Button();
            this.txtCalibSetupFile = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(603, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sky Pod Calibration Folder";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Calibration Profile File";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Calibration Folder";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 251);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Telbelor Comm Port";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 327);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Minolta Comm Port";
            this.label5.Visible = false;
            // 
            // txtSkyFolder
            // 
            this.txtSkyFolder.Location = new System.Drawing.Point(165, 30);
            this.txtSkyFolder.Name = "txtSkyFolder";
            this.txtSkyFolder.Size = new System.Drawing.Size(258, 20);
            this.txtSkyFolder.TabIndex = 5;
            // 
            // txtPodFolder
            // 
            this.txtPodFolder.Location = new System.Drawing.Point(752, 61);
            this.txtPodFolder.Name = "txtPodFolder";
            this.txtPodFolder.Size = new System.Drawing.Size(258, 20);
            this.txtPodFolder.TabIndex = 6;
            this.txtPodFolder.Visible = false;
            // 
            // txtProfileFile
            // 
            this.txtProfileFile.Location = new System.Drawing.Point(165, 92);
            this.txtProfileFile.Name = "txtProfileFile";
            this.txtProfileFile.Size = new System.Drawing.Size(258, 20);
            this.txtProfileFile.TabIndex = 7;
            // 
            // txtCommUpload
            // 
            this.txtCommUpload.Location = new System.Drawing.Point(167, 251);
            this.txtCommUpload.Name = "txtCommUpload";
            this.txtCommUpload.Size = new System.Drawing.Size(74, 20);
            this.txtCommUpload.TabIndex = 8;
            // 
            // txtComMinolta
            // 
            this.txtComMinolta.Location = new System.Drawing.Point(168, 324);
            this.txtComMinolta.Name = "txtComMinolta";
            this.txtComMinolta.Size = new System.Drawing.Size(55, 20);
            this.txtComMinolta.TabIndex = 9;
            this.txtComMinolta.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(22, 406);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(129, 56);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(455, 406);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(129, 56);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(603, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Firmware Folder";
            this.label6.Visible = false;
            // 
            // txtFirmwareFolder
            // 
            this.txtFirmwareFolder.Location = new System.Drawing.Point(752, 95);
            this.txtFirmwareFolder.Name = "txtFirmwareFolder";
            this.txtFirmwareFolder.Size = new System.Drawing.Size(258, 20);
            this.txtFirmwareFolder.TabIndex = 13;
            this.txtFirmwareFolder.Visible = false;
            // 
            // btnBrowseSky
            // 
            this.btnBrowseSky.Location = new System.Drawing.Point(429, 28);
            this.btnBrowseSky.Name = "btnBrowseSky";
            this.btnBrowseSky.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseSky.TabIndex = 14;
            this.btnBrowseSky.Text = "browse";
            this.btnBrowseSky.UseVisualStyleBackColor = true;
            this.btnBrowseSky.Click += new System.EventHandler(this.btnBrowseSky_Click);
            // 
            // btnBrowsePod
            // 
            this.btnBrowsePod.Location = new System.Drawing.Point(1016, 58);
            this.btnBrowsePod.Name = "btnBrowsePod";
            this.btnBrowsePod.Size = new System.Drawing.Size(55, 23);
            this.btnBrowsePod.TabIndex = 15;
            this.btnBrowsePod.Text = "browse";
            this.btnBrowsePod.UseVisualStyleBackColor = true;
            this.btnBrowsePod.Visible = false;
            this.btnBrowsePod.Click += new System.EventHandler(this.btnBrowsePod_Click);
            // 
            // btnBrowseFirm
            // 
            this.btnBrowseFirm.Location = new System.Drawing.Point(1016, 93);
            this.btnBrowseFirm.Name = "btnBrowseFirm";
            this.btnBrowseFirm.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseFirm.TabIndex = 16;
            this.btnBrowseFirm.Text = "browse";
            this.btnBrowseFirm.UseVisualStyleBackColor = true;
            this.btnBrowseFirm.Visible = false;
            this.btnBrowseFirm.Click += new System.EventHandler(this.btnBrowseFirm_Click);
            // 
            // btnBrowseProfile
            // 
            this.btnBrowseProfile.Location = new System.Drawing.Point(429, 90);
            this.btnBrowseProfile.Name = "btnBrowseProfile";
            this.btnBrowseProfile.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseProfile.TabIndex = 17;
            this.btnBrowseProfile.Text = "browse";
            this.btnBrowseProfile.UseVisualStyleBackColor = true;
            this.btnBrowseProfile.Click += new System.EventHandler(this.btnBrowseProfile_Click);
            // 
            // btnBrowseEncode
            // 
            this.btnBrowseEncode.Location = new System.Drawing.Point(1016, 129);
            this.btnBrowseEncode.Name = "btnBrowseEncode";
            this.btnBrowseEncode.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseEncode.TabIndex = 20;
            this.btnBrowseEncode.Text = "browse";
            this.btnBrowseEncode.UseVisualStyleBackColor = true;
            this.btnBrowseEncode.Visible = false;
            this.btnBrowseEncode.Click += new System.EventHandler(this.btnBrowseEncode_Click_1);
            // 
            // txtEncodeFolder
            // 
            this.txtEncodeFolder.Location = new System.Drawing.Point(752, 131);
            this.txtEncodeFolder.Name = "txtEncodeFolder";
            this.txtEncodeFolder.Size = new System.Drawing.Size(258, 20);
            this.txtEncodeFolder.TabIndex = 19;
            this.txtEncodeFolder.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(603, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "FW Encode Folder";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(92, 283);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Baudrate";
            // 
            // comboBaudRate
            // 
            this.comboBaudRate.FormattingEnabled = true;
            this.comboBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200 "});
            this.comboBaudRate.Location = new System.Drawing.Point(167, 280);
            this.comboBaudRate.Name = "comboBaudRate";
            this.comboBaudRate.Size = new System.Drawing.Size(74, 21);
            this.comboBaudRate.TabIndex = 22;
            this.comboBaudRate.Text = "115200";
            // 
            // btnBrowseBounds
            // 
            this.btnBrowseBounds.Location = new System.Drawing.Point(429, 125);
            this.btnBrowseBounds.Name = "btnBrowseBounds";
            this.btnBrowseBounds.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseBounds.TabIndex = 25;
            this.btnBrowseBounds.Text = "browse";
            this.btnBrowseBounds.UseVisualStyleBackColor = true;
            this.btnBrowseBounds.Click += new System.EventHandler(this.btnBrowseBounds_Click);
            // 
            // txtBoundsFile
            // 
            this.txtBoundsFile.Location = new System.Drawing.Point(165, 127);
            this.txtBoundsFile.Name = "txtBoundsFile";
            this.txtBoundsFile.Size = new System.Drawing.Size(258, 20);
            this.txtBoundsFile.TabIndex = 24;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 127);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(114, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Calibration Bounds File";
            // 
            // btnBrowseFirmFile
            // 
            this.btnBrowseFirmFile.Location = new System.Drawing.Point(992, 23);
            this.btnBrowseFirmFile.Name = "btnBrowseFirmFile";
            this.btnBrowseFirmFile.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseFirmFile.TabIndex = 28;
            this.btnBrowseFirmFile.Text = "browse";
            this.btnBrowseFirmFile.UseVisualStyleBackColor = true;
            this.btnBrowseFirmFile.Visible = false;
            this.btnBrowseFirmFile.Click += new System.EventHandler(this.btnBrowseFirmFile_Click);
            // 
            // txtUpgradeFile
            // 
            this.txtUpgradeFile.Location = new System.Drawing.Point(728, 26);
            this.txtUpgradeFile.Name = "txtUpgradeFile";
            this.txtUpgradeFile.Size = new System.Drawing.Size(258, 20);
            this.txtUpgradeFile.TabIndex = 27;
            this.txtUpgradeFile.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(579, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = "FW UPGRADE FILE";
            this.label10.Visible = false;
            // 
            // btnBrowseSkyTest
            // 
            this.btnBrowseSkyTest.Location = new System.Drawing.Point(429, 56);
            this.btnBrowseSkyTest.Name = "btnBrowseSkyTest";
            this.btnBrowseSkyTest.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseSkyTest.TabIndex = 31;
            this.btnBrowseSkyTest.Text = "browse";
            this.btnBrowseSkyTest.UseVisualStyleBackColor = true;
            this.btnBrowseSkyTest.Click += new System.EventHandler(this.btnBrowseSkyTest_Click);
            // 
            // txtSkyTestFolder
            // 
            this.txtSkyTestFolder.Location = new System.Drawing.Point(165, 59);
            this.txtSkyTestFolder.Name = "txtSkyTestFolder";
            this.txtSkyTestFolder.Size = new System.Drawing.Size(258, 20);
            this.txtSkyTestFolder.TabIndex = 30;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 13);
            this.label11.TabIndex = 29;
            this.label11.Text = "Test Results Folder";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(22, 362);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(102, 13);
            this.lblLocation.TabIndex = 32;
            this.lblLocation.Text = "This Location Name";
            // 
            // txtLocationName
            // 
            this.txtLocationName.Location = new System.Drawing.Point(168, 362);
            this.txtLocationName.Name = "txtLocationName";
            this.txtLocationName.Size = new System.Drawing.Size(130, 20);
            this.txtLocationName.TabIndex = 33;
            // 
            // bntChooseTests
            // 
            this.bntChooseTests.Location = new System.Drawing.Point(455, 298);
            this.bntChooseTests.Name = "bntChooseTests";
            this.bntChooseTests.Size = new System.Drawing.Size(129, 79);
            this.bntChooseTests.TabIndex = 34;
            this.bntChooseTests.Text = "Test and Calibration Setup";
            this.bntChooseTests.UseVisualStyleBackColor = true;
            this.bntChooseTests.Click += new System.EventHandler(this.bntChooseTests_Click);
            // 
            // btnSaveBackup
            // 
            this.btnSaveBackup.Location = new System.Drawing.Point(316, 439);
            this.btnSaveBackup.Name = "btnSaveBackup";
            this.btnSaveBackup.Size = new System.Drawing.Size(111, 23);
            this.btnSaveBackup.TabIndex = 35;
            this.btnSaveBackup.Text = "Save Backup";
            this.btnSaveBackup.UseVisualStyleBackColor = true;
            this.btnSaveBackup.Click += new System.EventHandler(this.btnSaveBackup_Click);
            // 
            // btnRestoreBackup
            // 
            this.btnRestoreBackup.Location = new System.Drawing.Point(199, 439);
            this.btnRestoreBackup.Name = "btnRestoreBackup";
            this.btnRestoreBackup.Size = new System.Drawing.Size(111, 23);
            this.btnRestoreBackup.TabIndex = 36;
            this.btnRestoreBackup.Text = "Restore Backup";
            this.btnRestoreBackup.UseVisualStyleBackColor = true;
            this.btnRestoreBackup.Click += new System.EventHandler(this.btnRestoreBackup_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(209, 416);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(205, 13);
            this.label12.TabIndex = 37;
            this.label12.Text = "Do a normal \'SAVE\' before saving backup";
            // 
            // btnAutoDetect
            // 
            this.btnAutoDetect.Location = new System.Drawing.Point(257, 251);
            this.btnAutoDetect.Name = "btnAutoDetect";
            this.btnAutoDetect.Size = new System.Drawing.Size(84, 20);
            this.btnAutoDetect.TabIndex = 38;
            this.btnAutoDetect.Text = "Auto Detect";
            this.btnAutoDetect.UseVisualStyleBackColor = true;
            this.btnAutoDetect.Click += new System.EventHandler(this.btnAutoDetect_Click);
            // 
            // btnBrowseTestParams
            // 
            this.btnBrowseTestParams.Location = new System.Drawing.Point(428, 192);
            this.btnBrowseTestParams.Name = "btnBrowseTestParams";
            this.btnBrowseTestParams.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseTestParams.TabIndex = 41;
            this.btnBrowseTestParams.Text = "browse";
            this.btnBrowseTestParams.UseVisualStyleBackColor = true;
            this.btnBrowseTestParams.Click += new System.EventHandler(this.btnBrowseTestParams_Click);
            // 
            // txtTestParams
            // 
            this.txtTestParams.Location = new System.Drawing.Point(164, 194);
            this.txtTestParams.Name = "txtTestParams";
            this.txtTestParams.Size = new System.Drawing.Size(258, 20);
            this.txtTestParams.TabIndex = 40;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 197);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 13);
            this.label13.TabIndex = 39;
            this.label13.Text = "Test Parameters File";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBrowseCalibSetupFile);
            this.groupBox1.Controls.Add(this.txtCalibSetupFile);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.btnBrowseSkyTest);
            this.groupBox1.Controls.Add(this.btnBrowseTestParams);
            this.groupBox1.Controls.Add(this.txtSkyTestFolder);
            this.groupBox1.Controls.Add(this.txtTestParams);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.btnBrowseBounds);
            this.groupBox1.Controls.Add(this.txtBoundsFile);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btnBrowseProfile);
            this.groupBox1.Controls.Add(this.btnBrowseSky);
            this.groupBox1.Controls.Add(this.txtProfileFile);
            this.groupBox1.Controls.Add(this.txtSkyFolder);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(544, 230);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Files and Folders";
            // 
            // btnBrowseCalibSetupFile
            // 
            this.btnBrowseCalibSetupFile.Location = new System.Drawing.Point(429, 158);
            this.btnBrowseCalibSetupFile.Name = "btnBrowseCalibSetupFile";
            this.btnBrowseCalibSetupFile.Size = new System.Drawing.Size(55, 23);
            this.btnBrowseCalibSetupFile.TabIndex = 44;
            this.btnBrowseCalibSetupFile.Text = "browse";
            this.btnBrowseCalibSetupFile.UseVisualStyleBackColor = true;
            this.btnBrowseCalibSetupFile.Click += new System.EventHandler(this.btnBrowseCalibSetupFile_Click);
            // 
            // txtCalibSetupFile
            // 
            this.txtCalibSetupFile.Location = new System.Drawing.Point(165, 160);
            this.txtCalibSetupFile.Name = "txtCalibSetupFile";
            this.txtCalibSetupFile.Size = new System.Drawing.Size(258, 20);
            this.txtCalibSetupFile.TabIndex = 43;
            this.txtCalibSetupFile.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(17, 160);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(106, 13);
            this.label14.TabIndex = 42;
            this.label14.Text = "Calibration Setup File";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // frmProgramSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 474);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAutoDetect);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnRestoreBackup);
            this.Controls.Add(this.btnSaveBackup);
            this.Controls.Add(this.bntChooseTests);
            this.Controls.Add(this.txtLocationName);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.btnBrowseFirmFile);
            this.Controls.Add(this.txtUpgradeFile);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBaudRate);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnBrowseEncode);
            this.Controls.Add(this.txtEncodeFolder);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnBrowseFirm);
            this.Controls.Add(this.btnBrowsePod);
            this.Controls.Add(this.txtFirmwareFolder);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtComMinolta);
            this.Controls.Add(this.txtCommUpload);
            this.Controls.Add(this.txtPodFolder);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProgramSettings";
            this.Text = "Program Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSkyFolder;
        private System.Windows.Forms.TextBox txtPodFolder;
        private System.Windows.Forms.TextBox txtProfileFile;
        private System.Windows.Forms.TextBox txtCommUpload;
        private System.Windows.Forms.TextBox txtComMinolta;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFirmwareFolder;
        private System.Windows.Forms.Button btnBrowseSky;
        private System.Windows.Forms.Button btnBrowsePod;
        private System.Windows.Forms.Button btnBrowseFirm;
        private System.Windows.Forms.Button btnBrowseProfile;
        private System.Windows.Forms.Button btnBrowseEncode;
        private System.Windows.Forms.TextBox txtEncodeFolder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBaudRate;
        private System.Windows.Forms.Button btnBrowseBounds;
        private System.Windows.Forms.TextBox txtBoundsFile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnBrowseFirmFile;
        private System.Windows.Forms.TextBox txtUpgradeFile;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnBrowseSkyTest;
        private System.Windows.Forms.TextBox txtSkyTestFolder;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocationName;
        private System.Windows.Forms.Button bntChooseTests;
        private System.Windows.Forms.Button btnSaveBackup;
        private System.Windows.Forms.Button btnRestoreBackup;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAutoDetect;
        private System.Windows.Forms.Button btnBrowseTestParams;
        private System.Windows.Forms.TextBox txtTestParams;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnBrowseCalibSetupFile;
        private System.Windows.Forms.TextBox txtCalibSetupFile;
        private System.Windows.Forms.Label label14;
    }
}
