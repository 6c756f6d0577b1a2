namespace PrileBex
{
    partial class FormWiFiNetwork
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWiFiNetwork));
            this.labelSSID = new System.Windows.Forms.Label();
            this.labelBSSID = new System.Windows.Forms.Label();
            this.label3WiFiCaption = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.listViewWiFiNetwork = new System.Windows.Forms.ListView();
            this.chIndex = new System.Windows.Forms.ColumnHeader();
            this.chSSID = new System.Windows.Forms.ColumnHeader();
            this.chBSSID = new System.Windows.Forms.ColumnHeader();
            this.chFrequency = new System.Windows.Forms.ColumnHeader();
            this.chSQ = new System.Windows.Forms.ColumnHeader();
            this.chRSSI = new System.Windows.Forms.ColumnHeader();
            this.labelSelectedSSID = new System.Windows.Forms.Label();
            this.labelSelectedBSSID = new System.Windows.Forms.Label();
            this.timerWiFi_HearBeat = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.radioButtonSelected = new System.Windows.Forms.RadioButton();
            this.radioButtonMaxPower = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelAuto = new System.Windows.Forms.Label();
            this.labelMaxPower = new System.Windows.Forms.Label();
            this.labelSelected = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSSID
            // 
            this.labelSSID.AutoSize = true;
            this.labelSSID.Location = new System.Drawing.Point(48, 100);
            this.labelSSID.Name = "labelSSID";
            this.labelSSID.Size = new System.Drawing.Size(80, 13);
            this.labelSSID.TabIndex = 0;
            this.labelSSID.Text = "SelectedSSID: ";
            // 
            // labelBSSID
            // 
            this.labelBSSID.AutoSize = true;
            this.labelBSSID.Location = new System.Drawing.Point(618, 100);
            this.labelBSSID.Name = "labelBSSID";
            this.labelBSSID.Size = new System.Drawing.Size(87, 13);
            this.labelBSSID.TabIndex = 1;
            this.labelBSSID.Text = "SelectedBSSID: ";
            // 
            // label3WiFiCaption
            // 
            this.label3WiFiCaption.AutoSize = true;
            this.label3WiFiCaption.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3WiFiCaption.Location = new System.Drawing.Point(401, 41);
            this.label3WiFiCaption.Name = "label3WiFiCaption";
            this.label3WiFiCaption.Size = new System.Drawing.Size(159, 29);
            this.label3WiFiCaption.TabIndex = 2;
            this.label3WiFiCaption.Text = "PC WiFi  List";
            this.label3WiFiCaption.Click += new System.EventHandler(this.label3_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(985, 412);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(95, 26);
            this.buttonReset.TabIndex = 3;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // listViewWiFiNetwork
            // 
            this.listViewWiFiNetwork.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewWiFiNetwork.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chIndex,
            this.chSSID,
            this.chBSSID,
            this.chFrequency,
            this.chSQ,
            this.chRSSI});
            this.listViewWiFiNetwork.FullRowSelect = true;
            this.listViewWiFiNetwork.GridLines = true;
            this.listViewWiFiNetwork.HideSelection = false;
            this.listViewWiFiNetwork.Location = new System.Drawing.Point(51, 119);
            this.listViewWiFiNetwork.MultiSelect = false;
            this.listViewWiFiNetwork.Name = "listViewWiFiNetwork";
            this.listViewWiFiNetwork.Scrollable = false;
            this.listViewWiFiNetwork.Size = new System.Drawing.Size(902, 383);
            this.listViewWiFiNetwork.TabIndex = 4;
            this.listViewWiFiNetwork.UseCompatibleStateImageBehavior = false;
            this.listViewWiFiNetwork.View = System.Windows.Forms.View.Details;
            this.listViewWiFiNetwork.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewWiFiNetwork_ColumnClick);
            this.listViewWiFiNetwork.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listViewWiFiNetwork_ColumnWidthChanging);
            this.listViewWiFiNetwork.SelectedIndexChanged += new System.EventHandler(this.listViewWiFiNetwork_SelectedIndexChanged);
            // 
            // chIndex
            // 
            this.chIndex.Text = "Index";
            this.chIndex.Width = 49;
            // 
            // chSSID
            // 
            this.chSSID.Text = "SSID";
            this.chSSID.Width = 159;
            // 
            // chBSSID
            // 
            this.chBSSID.Text = "BSSID";
            this.chBSSID.Width = 169;
            // 
            // chFrequency
            // 
            this.chFrequency.Text = "Frequency";
            this.chFrequency.Width = 171;
            // 
            // chSQ
            // 
            this.chSQ.Text = "SignalQuality %";
            this.chSQ.Width = 181;
            // 
            // chRSSI
            // 
            this.chRSSI.Text = "RSSI (dBm)";
            this.chRSSI.Width = 167;
            // 
            // labelSelectedSSID
            // 
            this.labelSelectedSSID.AutoSize = true;
            this.labelSelectedSSID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedSSID.Location = new System.Drawing.Point(134, 100);
            this.labelSelectedSSID.Name = "labelSelectedSSID";
            this.labelSelectedSSID.Size = new System.Drawing.Size(36, 13);
            this.labelSelectedSSID.TabIndex = 5;
            this.labelSelectedSSID.Text = "SSID";
            // 
            // labelSelectedBSSID
            // 
            this.labelSelectedBSSID.AutoSize = true;
            this.labelSelectedBSSID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedBSSID.Location = new System.Drawing.Point(711, 100);
            this.labelSelectedBSSID.Name = "labelSelectedBSSID";
            this.labelSelectedBSSID.Size = new System.Drawing.Size(44, 13);
            this.labelSelectedBSSID.TabIndex = 6;
            this.labelSelectedBSSID.Text = "BSSID";
            // 
            // timerWiFi_HearBeat
            // 
            this.timerWiFi_HearBeat.Enabled = true;
            this.timerWiFi_HearBeat.Interval = 5000;
            this.timerWiFi_HearBeat.Tick += new System.EventHandler(this.WiFi_HeartBeat);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(985, 466);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 26);
            this.button1.TabIndex = 7;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // radioButtonSelected
            // 
            this.radioButtonSelected.AutoSize = true;
            this.radioButtonSelected.Location = new System.Drawing.Point(14, 35);
            this.radioButtonSelected.Name = "radioButtonSelected";
            this.radioButtonSelected.Size = new System.Drawing.Size(70, 17);
            this.radioButtonSelected.TabIndex = 8;
            this.radioButtonSelected.Text = "Selected ";
            this.radioButtonSelected.UseVisualStyleBackColor = true;
            this.radioButtonSelected.Click += new System.EventHandler(this.radioButtonSelected_Click);
            // 
            // radioButtonMaxPower
            // 
            this.radioButtonMaxPower.AutoSize = true;
            this.radioButtonMaxPower.Location = new System.Drawing.Point(14, 102);
            this.radioButtonMaxPower.Name = "radioButtonMaxPower";
            this.radioButtonMaxPower.Size = new System.Drawing.Size(75, 17);
            this.radioButtonMaxPower.TabIndex = 9;
            this.radioButtonMaxPower.Text = "MaxPower";
            this.radioButtonMaxPower.UseVisualStyleBackColor = true;
            this.radioButtonMaxPower.Click += new System.EventHandler(this.radioButtonMaxPower_Click);
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.AutoSize = true;
            this.radioButtonAuto.Location = new System.Drawing.Point(14, 170);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(47, 17);
            this.radioButtonAuto.TabIndex = 10;
            this.radioButtonAuto.Text = "Auto";
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            this.radioButtonAuto.Click += new System.EventHandler(this.radioButtonAuto_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSelected);
            this.groupBox1.Controls.Add(this.labelMaxPower);
            this.groupBox1.Controls.Add(this.labelAuto);
            this.groupBox1.Controls.Add(this.radioButtonAuto);
            this.groupBox1.Controls.Add(this.radioButtonMaxPower);
            this.groupBox1.Controls.Add(this.radioButtonSelected);
            this.groupBox1.Location = new System.Drawing.Point(971, 119);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(182, 249);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Working Mode";
            // 
            // labelAuto
            // 
            this.labelAuto.AutoSize = true;
            this.labelAuto.Location = new System.Drawing.Point(37, 190);
            this.labelAuto.MaximumSize = new System.Drawing.Size(150, 0);
            this.labelAuto.Name = "labelAuto";
            this.labelAuto.Size = new System.Drawing.Size(142, 26);
            this.labelAuto.TabIndex = 11;
            this.labelAuto.Text = "A mix of Selected mode and MaxPower mode.";
            this.labelAuto.Click += new System.EventHandler(this.label1_Click);
            // 
            // labelMaxPower
            // 
            this.labelMaxPower.AutoSize = true;
            this.labelMaxPower.Location = new System.Drawing.Point(37, 122);
            this.labelMaxPower.MaximumSize = new System.Drawing.Size(150, 0);
            this.labelMaxPower.Name = "labelMaxPower";
            this.labelMaxPower.Size = new System.Drawing.Size(132, 26);
            this.labelMaxPower.TabIndex = 12;
            this.labelMaxPower.Text = "Use maximum power from NINA module as reference";
            // 
            // labelSelected
            // 
            this.labelSelected.AutoSize = true;
            this.labelSelected.Location = new System.Drawing.Point(37, 55);
            this.labelSelected.MaximumSize = new System.Drawing.Size(150, 0);
            this.labelSelected.Name = "labelSelected";
            this.labelSelected.Size = new System.Drawing.Size(126, 26);
            this.labelSelected.TabIndex = 13;
            this.labelSelected.Text = "Select preferred PC WiFi router as reference";
            // 
            // FormWiFiNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1165, 532);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelSelectedBSSID);
            this.Controls.Add(this.labelSelectedSSID);
            this.Controls.Add(this.listViewWiFiNetwork);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.label3WiFiCaption);
            this.Controls.Add(this.labelBSSID);
            this.Controls.Add(this.labelSSID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWiFiNetwork";
            this.Text = "WiFiNetWorkList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWiFiNetwork_FormClosing);
            this.Load += new System.EventHandler(this.FormWiFiNetwork_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelSSID;
        private System.Windows.Forms.Label labelBSSID;
        private System.Windows.Forms.Label label3WiFiCaption;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelSelectedSSID;
        private System.Windows.Forms.Label labelSelectedBSSID;
        private System.Windows.Forms.ColumnHeader chIndex;
        private System.Windows.Forms.ColumnHeader chSSID;
        private System.Windows.Forms.ColumnHeader chBSSID;
        private System.Windows.Forms.ColumnHeader chFrequency;
        private System.Windows.Forms.ColumnHeader chSQ;
        private System.Windows.Forms.ColumnHeader chRSSI;
        private System.Windows.Forms.Timer timerWiFi_HearBeat;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton radioButtonSelected;
        private System.Windows.Forms.RadioButton radioButtonMaxPower;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ListView listViewWiFiNetwork;
        private System.Windows.Forms.Label labelAuto;
        private System.Windows.Forms.Label labelMaxPower;
        private System.Windows.Forms.Label labelSelected;
    }
}
