namespace ZenneRex
{
    partial class frmChooseTests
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
            this.grpAutomatic = new System.Windows.Forms.GroupBox();
            this.grpManual = new System.Windows.Forms.GroupBox();
            this.grpAllTests = new System.Windows.Forms.GroupBox();
            this.chkFWVersion = new System.Windows.Forms.CheckBox();
            this.chkCalibrate = new System.Windows.Forms.CheckBox();
            this.chkPing = new System.Windows.Forms.CheckBox();
            this.chkMacAdd = new System.Windows.Forms.CheckBox();
            this.chkVolt = new System.Windows.Forms.CheckBox();
            this.chkTemp = new System.Windows.Forms.CheckBox();
            this.chkLogTemp = new System.Windows.Forms.CheckBox();
            this.chkRS485 = new System.Windows.Forms.CheckBox();
            this.chkShowDmx = new System.Windows.Forms.CheckBox();
            this.chkSync = new System.Windows.Forms.CheckBox();
            this.chkALS = new System.Windows.Forms.CheckBox();
            this.chkIMUSensor = new System.Windows.Forms.CheckBox();
            this.chkHardwareId = new System.Windows.Forms.CheckBox();
            this.chkWifiSignal = new System.Windows.Forms.CheckBox();
            this.chkHrdSycnPin = new System.Windows.Forms.CheckBox();
            this.chkHrdI2C = new System.Windows.Forms.CheckBox();
            this.chkLumenRadio = new System.Windows.Forms.CheckBox();
            this.chkLedChannels = new System.Windows.Forms.CheckBox();
            this.chkNoisyElectronics = new System.Windows.Forms.CheckBox();
            this.chkPortLeds = new System.Windows.Forms.CheckBox();
            this.chkButtons = new System.Windows.Forms.CheckBox();
            this.chkFans = new System.Windows.Forms.CheckBox();
            this.chkNoFans = new System.Windows.Forms.CheckBox();
            this.chkRS485_SYNC_Loopback = new System.Windows.Forms.CheckBox();
            this.chkDcPower = new System.Windows.Forms.CheckBox();
            this.chkHighSpeedModeOn = new System.Windows.Forms.CheckBox();
            this.chkDisableWirelessDmx = new System.Windows.Forms.CheckBox();
            this.chkAutoRestoreDefaults = new System.Windows.Forms.CheckBox();
            this.btnWiFiNetwork = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAutomatic.SuspendLayout();
            this.grpManual.SuspendLayout();
            this.grpAllTests.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAutomatic
            // 
            this.grpAutomatic.Controls.Add(this.chkFWVersion);
            this.grpAutomatic.Controls.Add(this.chkCalibrate);
            this.grpAutomatic.Controls.Add(this.chkPing);
            this.grpAutomatic.Controls.Add(this.chkMacAdd);
            this.grpAutomatic.Controls.Add(this.chkVolt);
            this.grpAutomatic.Controls.Add(this.chkTemp);
            this.grpAutomatic.Controls.Add(this.chkLogTemp);
            this.grpAutomatic.Controls.Add(this.chkRS485);
            this.grpAutomatic.Controls.Add(this.chkShowDmx);
            this.grpAutomatic.Controls.Add(this.chkSync);
            this.grpAutomatic.Controls.Add(this.chkALS);
            this.grpAutomatic.Controls.Add(this.chkIMUSensor);
            this.grpAutomatic.Controls.Add(this.chkHardwareId);
            this.grpAutomatic.Controls.Add(this.chkWifiSignal);
            this.grpAutomatic.Controls.Add(this.chkHrdSycnPin);
            this.grpAutomatic.Controls.Add(this.chkHrdI2C);
            this.grpAutomatic.Controls.Add(this.chkLumenRadio);
            this.grpAutomatic.Location = new System.Drawing.Point(12, 12);
            this.grpAutomatic.Name = "grpAutomatic";
            this.grpAutomatic.Size = new System.Drawing.Size(360, 240);
            this.grpAutomatic.TabIndex = 0;
            this.grpAutomatic.TabStop = false;
            this.grpAutomatic.Text = "Automatic Tests";
            // 
            // chkFWVersion
            // 
            this.chkFWVersion.AutoSize = true;
            this.chkFWVersion.Location = new System.Drawing.Point(12, 20);
            this.chkFWVersion.Name = "chkFWVersion";
            this.chkFWVersion.Size = new System.Drawing.Size(116, 17);
            this.chkFWVersion.TabIndex = 1;
            this.chkFWVersion.Text = "Firmware Version";
            this.chkFWVersion.UseVisualStyleBackColor = true;
            // 
            // chkCalibrate
            // 
            this.chkCalibrate.AutoSize = true;
            this.chkCalibrate.Location = new System.Drawing.Point(12, 43);
            this.chkCalibrate.Name = "chkCalibrate";
            this.chkCalibrate.Size = new System.Drawing.Size(86, 17);
            this.chkCalibrate.TabIndex = 2;
            this.chkCalibrate.Text = "Calibration";
            this.chkCalibrate.UseVisualStyleBackColor = true;
            // 
            // chkPing
            // 
            this.chkPing.AutoSize = true;
            this.chkPing.Location = new System.Drawing.Point(12, 66);
            this.chkPing.Name = "chkPing";
            this.chkPing.Size = new System.Drawing.Size(44, 17);
            this.chkPing.TabIndex = 3;
            this.chkPing.Text = "Ping";
            this.chkPing.UseVisualStyleBackColor = true;
            // 
            // chkMacAdd
            // 
            this.chkMacAdd.AutoSize = true;
            this.chkMacAdd.Location = new System.Drawing.Point(12, 89);
            this.chkMacAdd.Name = "chkMacAdd";
            this.chkMacAdd.Size = new System.Drawing.Size(86, 17);
            this.chkMacAdd.TabIndex = 4;
            this.chkMacAdd.Text = "MAC Address";
            this.chkMacAdd.UseVisualStyleBackColor = true;
            // 
            // chkVolt
            // 
            this.chkVolt.AutoSize = true;
            this.chkVolt.Location = new System.Drawing.Point(12, 112);
            this.chkVolt.Name = "chkVolt";
            this.chkVolt.Size = new System.Drawing.Size(62, 17);
            this.chkVolt.TabIndex = 5;
            this.chkVolt.Text = "Voltage";
            this.chkVolt.UseVisualStyleBackColor = true;
            // 
            // chkTemp
            // 
            this.chkTemp.AutoSize = true;
            this.chkTemp.Location = new System.Drawing.Point(12, 135);
            this.chkTemp.Name = "chkTemp";
            this.chkTemp.Size = new System.Drawing.Size(86, 17);
            this.chkTemp.TabIndex = 6;
            this.chkTemp.Text = "Temperature";
            this.chkTemp.UseVisualStyleBackColor = true;
            // 
            // chkLogTemp
            // 
            this.chkLogTemp.AutoSize = true;
            this.chkLogTemp.Location = new System.Drawing.Point(12, 158);
            this.chkLogTemp.Name = "chkLogTemp";
            this.chkLogTemp.Size = new System.Drawing.Size(134, 17);
            this.chkLogTemp.TabIndex = 7;
            this.chkLogTemp.Text = "Logged Temperatures";
            this.chkLogTemp.UseVisualStyleBackColor = true;
            // 
            // chkRS485
            // 
            this.chkRS485.AutoSize = true;
            this.chkRS485.Location = new System.Drawing.Point(12, 181);
            this.chkRS485.Name = "chkRS485";
            this.chkRS485.Size = new System.Drawing.Size(50, 17);
            this.chkRS485.TabIndex = 8;
            this.chkRS485.Text = "RS485";
            this.chkRS485.UseVisualStyleBackColor = true;
            // 
            // chkShowDmx
            // 
            this.chkShowDmx.AutoSize = true;
            this.chkShowDmx.Location = new System.Drawing.Point(12, 204);
            this.chkShowDmx.Name = "chkShowDmx";
            this.chkShowDmx.Size = new System.Drawing.Size(68, 17);
            this.chkShowDmx.TabIndex = 9;
            this.chkShowDmx.Text = "Show DMX";
            this.chkShowDmx.UseVisualStyleBackColor = true;
            // 
            // chkSync
            // 
            this.chkSync.AutoSize = true;
            this.chkSync.Location = new System.Drawing.Point(187, 20);
            this.chkSync.Name = "chkSync";
            this.chkSync.Size = new System.Drawing.Size(44, 17);
            this.chkSync.TabIndex = 10;
            this.chkSync.Text = "Sync";
            this.chkSync.UseVisualStyleBackColor = true;
            // 
            // chkALS
            // 
            this.chkALS.AutoSize = true;
            this.chkALS.Location = new System.Drawing.Point(187, 43);
            this.chkALS.Name = "chkALS";
            this.chkALS.Size = new System.Drawing.Size(140, 17);
            this.chkALS.TabIndex = 11;
            this.chkALS.Text = "Ambient Light Sensor";
            this.chkALS.UseVisualStyleBackColor = true;
            // 
            // chkIMUSensor
            // 
            this.chkIMUSensor.AutoSize = true;
            this.chkIMUSensor.Location = new System.Drawing.Point(187, 66);
            this.chkIMUSensor.Name = "chkIMUSensor";
            this.chkIMUSensor.Size = new System.Drawing.Size(80, 17);
            this.chkIMUSensor.TabIndex = 12;
            this.chkIMUSensor.Text = "IMU Sensor";
            this.chkIMUSensor.UseVisualStyleBackColor = true;
            // 
            // chkHardwareId
            // 
            this.chkHardwareId.AutoSize = true;
            this.chkHardwareId.Location = new System.Drawing.Point(187, 89);
            this.chkHardwareId.Name = "chkHardwareId";
            this.chkHardwareId.Size = new System.Drawing.Size(86, 17);
            this.chkHardwareId.TabIndex = 13;
            this.chkHardwareId.Text = "Hardware ID";
            this.chkHardwareId.UseVisualStyleBackColor = true;
            // 
            // chkWifiSignal
            // 
            this.chkWifiSignal.AutoSize = true;
            this.chkWifiSignal.Location = new System.Drawing.Point(187, 112);
            this.chkWifiSignal.Name = "chkWifiSignal";
            this.chkWifiSignal.Size = new System.Drawing.Size(86, 17);
            this.chkWifiSignal.TabIndex = 14;
            this.chkWifiSignal.Text = "WiFi Signal";
            this.chkWifiSignal.UseVisualStyleBackColor = true;
            // 
            // chkHrdSycnPin
            // 
            this.chkHrdSycnPin.AutoSize = true;
            this.chkHrdSycnPin.Location = new System.Drawing.Point(187, 135);
            this.chkHrdSycnPin.Name = "chkHrdSycnPin";
            this.chkHrdSycnPin.Size = new System.Drawing.Size(92, 17);
            this.chkHrdSycnPin.TabIndex = 15;
            this.chkHrdSycnPin.Text = "HRD Sync Pin";
            this.chkHrdSycnPin.UseVisualStyleBackColor = true;
            // 
            // chkHrdI2C
            // 
            this.chkHrdI2C.AutoSize = true;
            this.chkHrdI2C.Location = new System.Drawing.Point(187, 158);
            this.chkHrdI2C.Name = "chkHrdI2C";
            this.chkHrdI2C.Size = new System.Drawing.Size(98, 17);
            this.chkHrdI2C.TabIndex = 16;
            this.chkHrdI2C.Text = "HRD I2C Comms";
            this.chkHrdI2C.UseVisualStyleBackColor = true;
            // 
            // chkLumenRadio
            // 
            this.chkLumenRadio.AutoSize = true;
            this.chkLumenRadio.Location = new System.Drawing.Point(187, 181);
            this.chkLumenRadio.Name = "chkLumenRadio";
            this.chkLumenRadio.Size = new System.Drawing.Size(86, 17);
            this.chkLumenRadio.TabIndex = 17;
            this.chkLumenRadio.Text = "Lumen Radio";
            this.chkLumenRadio.UseVisualStyleBackColor = true;
            // 
            // grpManual
            // 
            this.grpManual.Controls.Add(this.chkLedChannels);
            this.grpManual.Controls.Add(this.chkNoisyElectronics);
            this.grpManual.Controls.Add(this.chkPortLeds);
            this.grpManual.Controls.Add(this.chkButtons);
            this.grpManual.Controls.Add(this.chkFans);
            this.grpManual.Controls.Add(this.chkNoFans);
            this.grpManual.Controls.Add(this.chkRS485_SYNC_Loopback);
            this.grpManual.Controls.Add(this.chkDcPower);
            this.grpManual.Location = new System.Drawing.Point(12, 258);
            this.grpManual.Name = "grpManual";
            this.grpManual.Size = new System.Drawing.Size(360, 118);
            this.grpManual.TabIndex = 18;
            this.grpManual.TabStop = false;
            this.grpManual.Text = "Manual Tests";
            // 
            // chkLedChannels
            // 
            this.chkLedChannels.AutoSize = true;
            this.chkLedChannels.Location = new System.Drawing.Point(12, 20);
            this.chkLedChannels.Name = "chkLedChannels";
            this.chkLedChannels.Size = new System.Drawing.Size(92, 17);
            this.chkLedChannels.TabIndex = 19;
            this.chkLedChannels.Text = "LED Channels";
            this.chkLedChannels.UseVisualStyleBackColor = true;
            // 
            // chkNoisyElectronics
            // 
            this.chkNoisyElectronics.AutoSize = true;
            this.chkNoisyElectronics.Location = new System.Drawing.Point(12, 43);
            this.chkNoisyElectronics.Name = "chkNoisyElectronics";
            this.chkNoisyElectronics.Size = new System.Drawing.Size(92, 17);
            this.chkNoisyElectronics.TabIndex = 20;
            this.chkNoisyElectronics.Text = "Driver Noise";
            this.chkNoisyElectronics.UseVisualStyleBackColor = true;
            // 
            // chkPortLeds
            // 
            this.chkPortLeds.AutoSize = true;
            this.chkPortLeds.Location = new System.Drawing.Point(12, 66);
            this.chkPortLeds.Name = "chkPortLeds";
            this.chkPortLeds.Size = new System.Drawing.Size(74, 17);
            this.chkPortLeds.TabIndex = 21;
            this.chkPortLeds.Text = "Port Pins";
            this.chkPortLeds.UseVisualStyleBackColor = true;
            // 
            // chkButtons
            // 
            this.chkButtons.AutoSize = true;
            this.chkButtons.Location = new System.Drawing.Point(12, 89);
            this.chkButtons.Name = "chkButtons";
            this.chkButtons.Size = new System.Drawing.Size(56, 17);
            this.chkButtons.TabIndex = 22;
            this.chkButtons.Text = "Keypad";
            this.chkButtons.UseVisualStyleBackColor = true;
            // 
            // chkFans
            // 
            this.chkFans.AutoSize = true;
            this.chkFans.Location = new System.Drawing.Point(187, 20);
            this.chkFans.Name = "chkFans";
            this.chkFans.Size = new System.Drawing.Size(44, 17);
            this.chkFans.TabIndex = 23;
            this.chkFans.Text = "Fans";
            this.chkFans.UseVisualStyleBackColor = true;
            // 
            // chkNoFans
            // 
            this.chkNoFans.AutoSize = true;
            this.chkNoFans.Location = new System.Drawing.Point(187, 43);
            this.chkNoFans.Name = "chkNoFans";
            this.chkNoFans.Size = new System.Drawing.Size(62, 17);
            this.chkNoFans.TabIndex = 24;
            this.chkNoFans.Text = "No Fans";
            this.chkNoFans.UseVisualStyleBackColor = true;
            // 
            // chkRS485_SYNC_Loopback
            // 
            this.chkRS485_SYNC_Loopback.AutoSize = true;
            this.chkRS485_SYNC_Loopback.Location = new System.Drawing.Point(187, 66);
            this.chkRS485_SYNC_Loopback.Name = "chkRS485_SYNC_Loopback";
            this.chkRS485_SYNC_Loopback.Size = new System.Drawing.Size(158, 17);
            this.chkRS485_SYNC_Loopback.TabIndex = 25;
            this.chkRS485_SYNC_Loopback.Text = "DMX/Accessory Port Pins";
            this.chkRS485_SYNC_Loopback.UseVisualStyleBackColor = true;
            // 
            // chkDcPower
            // 
            this.chkDcPower.AutoSize = true;
            this.chkDcPower.Location = new System.Drawing.Point(187, 89);
            this.chkDcPower.Name = "chkDcPower";
            this.chkDcPower.Size = new System.Drawing.Size(92, 17);
            this.chkDcPower.TabIndex = 26;
            this.chkDcPower.Text = "48V DC Power";
            this.chkDcPower.UseVisualStyleBackColor = true;
            // 
            // grpAllTests
            // 
            this.grpAllTests.Controls.Add(this.chkHighSpeedModeOn);
            this.grpAllTests.Controls.Add(this.chkDisableWirelessDmx);
            this.grpAllTests.Controls.Add(this.chkAutoRestoreDefaults);
            this.grpAllTests.Location = new System.Drawing.Point(384, 12);
            this.grpAllTests.Name = "grpAllTests";
            this.grpAllTests.Size = new System.Drawing.Size(180, 94);
            this.grpAllTests.TabIndex = 27;
            this.grpAllTests.TabStop = false;
            this.grpAllTests.Text = "For All Tests";
            // 
            // chkHighSpeedModeOn
            // 
            this.chkHighSpeedModeOn.AutoSize = true;
            this.chkHighSpeedModeOn.Location = new System.Drawing.Point(12, 20);
            this.chkHighSpeedModeOn.Name = "chkHighSpeedModeOn";
            this.chkHighSpeedModeOn.Size = new System.Drawing.Size(128, 17);
            this.chkHighSpeedModeOn.TabIndex = 28;
            this.chkHighSpeedModeOn.Text = "High Speed Mode On";
            this.chkHighSpeedModeOn.UseVisualStyleBackColor = true;
            // 
            // chkDisableWirelessDmx
            // 
            this.chkDisableWirelessDmx.AutoSize = true;
            this.chkDisableWirelessDmx.Location = new System.Drawing.Point(12, 43);
            this.chkDisableWirelessDmx.Name = "chkDisableWirelessDmx";
            this.chkDisableWirelessDmx.Size = new System.Drawing.Size(116, 17);
            this.chkDisableWirelessDmx.TabIndex = 29;
            this.chkDisableWirelessDmx.Text = "Wireless DMX Off";
            this.chkDisableWirelessDmx.UseVisualStyleBackColor = true;
            // 
            // chkAutoRestoreDefaults
            // 
            this.chkAutoRestoreDefaults.AutoSize = true;
            this.chkAutoRestoreDefaults.Location = new System.Drawing.Point(12, 66);
            this.chkAutoRestoreDefaults.Name = "chkAutoRestoreDefaults";
            this.chkAutoRestoreDefaults.Size = new System.Drawing.Size(158, 17);
            this.chkAutoRestoreDefaults.TabIndex = 30;
            this.chkAutoRestoreDefaults.Text = "Restore Defaults at End";
            this.chkAutoRestoreDefaults.UseVisualStyleBackColor = true;
            // 
            // btnWiFiNetwork
            // 
            this.btnWiFiNetwork.Location = new System.Drawing.Point(384, 116);
            this.btnWiFiNetwork.Name = "btnWiFiNetwork";
            this.btnWiFiNetwork.Size = new System.Drawing.Size(180, 23);
            this.btnWiFiNetwork.TabIndex = 31;
            this.btnWiFiNetwork.Text = "WiFi Network";
            this.btnWiFiNetwork.UseVisualStyleBackColor = true;
            this.btnWiFiNetwork.Click += new System.EventHandler(this.btnWiFiNetwork_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(408, 353);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 32;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(489, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChooseTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 388);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnWiFiNetwork);
            this.Controls.Add(this.grpAllTests);
            this.Controls.Add(this.grpManual);
            this.Controls.Add(this.grpAutomatic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmChooseTests";
            this.Text = "Test and Calibration Setup";
            this.grpAutomatic.ResumeLayout(false);
            this.grpAutomatic.PerformLayout();
            this.grpManual.ResumeLayout(false);
            this.grpManual.PerformLayout();
            this.grpAllTests.ResumeLayout(false);
            this.grpAllTests.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpAutomatic;
        private System.Windows.Forms.GroupBox grpManual;
        private System.Windows.Forms.GroupBox grpAllTests;
        private System.Windows.Forms.CheckBox chkFWVersion;
        private System.Windows.Forms.CheckBox chkCalibrate;
        private System.Windows.Forms.CheckBox chkPing;
        private System.Windows.Forms.CheckBox chkMacAdd;
        private System.Windows.Forms.CheckBox chkVolt;
        private System.Windows.Forms.CheckBox chkTemp;
        private System.Windows.Forms.CheckBox chkLogTemp;
        private System.Windows.Forms.CheckBox chkRS485;
        private System.Windows.Forms.CheckBox chkShowDmx;
        private System.Windows.Forms.CheckBox chkSync;
        private System.Windows.Forms.CheckBox chkALS;
        private System.Windows.Forms.CheckBox chkIMUSensor;
        private System.Windows.Forms.CheckBox chkHardwareId;
        private System.Windows.Forms.CheckBox chkWifiSignal;
        private System.Windows.Forms.CheckBox chkHrdSycnPin;
        private System.Windows.Forms.CheckBox chkHrdI2C;
        private System.Windows.Forms.CheckBox chkLumenRadio;
        private System.Windows.Forms.CheckBox chkLedChannels;
        private System.Windows.Forms.CheckBox chkNoisyElectronics;
        private System.Windows.Forms.CheckBox chkPortLeds;
        private System.Windows.Forms.CheckBox chkButtons;
        private System.Windows.Forms.CheckBox chkFans;
        private System.Windows.Forms.CheckBox chkNoFans;
        private System.Windows.Forms.CheckBox chkRS485_SYNC_Loopback;
        private System.Windows.Forms.CheckBox chkDcPower;
        private System.Windows.Forms.CheckBox chkHighSpeedModeOn;
        private System.Windows.Forms.CheckBox chkDisableWirelessDmx;
        private System.Windows.Forms.CheckBox chkAutoRestoreDefaults;
        private System.Windows.Forms.Button btnWiFiNetwork;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
