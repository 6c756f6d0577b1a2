namespace ZenneRex
{
    partial class frmTests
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTests));
            this.lblResult1 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblName1 = new System.Windows.Forms.Label();
            this.lblName2 = new System.Windows.Forms.Label();
            this.lblName3 = new System.Windows.Forms.Label();
            this.lblName4 = new System.Windows.Forms.Label();
            this.lblName5 = new System.Windows.Forms.Label();
            this.lblName6 = new System.Windows.Forms.Label();
            this.lblName7 = new System.Windows.Forms.Label();
            this.lblName8 = new System.Windows.Forms.Label();
            this.lblResult2 = new System.Windows.Forms.Label();
            this.lblResult3 = new System.Windows.Forms.Label();
            this.lblResult4 = new System.Windows.Forms.Label();
            this.lblResult5 = new System.Windows.Forms.Label();
            this.lblResult6 = new System.Windows.Forms.Label();
            this.lblResult7 = new System.Windows.Forms.Label();
            this.lblResult8 = new System.Windows.Forms.Label();
            this.lblName9 = new System.Windows.Forms.Label();
            this.lblName10 = new System.Windows.Forms.Label();
            this.lblResult9 = new System.Windows.Forms.Label();
            this.lblResult10 = new System.Windows.Forms.Label();
            this.lblRunHours = new System.Windows.Forms.Label();
            this.lblFirmwareVer = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.lblLampHours = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMaxLoggedTemps = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblResult24 = new System.Windows.Forms.Label();
            this.lblName24 = new System.Windows.Forms.Label();
            this.lblResult23 = new System.Windows.Forms.Label();
            this.lblName23 = new System.Windows.Forms.Label();
            this.lblResult22 = new System.Windows.Forms.Label();
            this.lblName22 = new System.Windows.Forms.Label();
            this.lblResult21 = new System.Windows.Forms.Label();
            this.lblName21 = new System.Windows.Forms.Label();
            this.lblResult20 = new System.Windows.Forms.Label();
            this.lblName20 = new System.Windows.Forms.Label();
            this.lblResult19 = new System.Windows.Forms.Label();
            this.lblName19 = new System.Windows.Forms.Label();
            this.lblResult18 = new System.Windows.Forms.Label();
            this.lblName18 = new System.Windows.Forms.Label();
            this.lblResult17 = new System.Windows.Forms.Label();
            this.lblName17 = new System.Windows.Forms.Label();
            this.lblResult16 = new System.Windows.Forms.Label();
            this.lblName16 = new System.Windows.Forms.Label();
            this.lblResult15 = new System.Windows.Forms.Label();
            this.lblName15 = new System.Windows.Forms.Label();
            this.lblResult14 = new System.Windows.Forms.Label();
            this.lblName14 = new System.Windows.Forms.Label();
            this.lblResult13 = new System.Windows.Forms.Label();
            this.lblName13 = new System.Windows.Forms.Label();
            this.lblResult12 = new System.Windows.Forms.Label();
            this.lblName12 = new System.Windows.Forms.Label();
            this.lblResult11 = new System.Windows.Forms.Label();
            this.lblName11 = new System.Windows.Forms.Label();
            this.lblTestMessage = new System.Windows.Forms.Label();
            this.btnNO = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblComplete = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResult1
            // 
            this.lblResult1.AutoSize = true;
            this.lblResult1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult1.ForeColor = System.Drawing.Color.Green;
            this.lblResult1.Location = new System.Drawing.Point(246, 24);
            this.lblResult1.Name = "lblResult1";
            this.lblResult1.Size = new System.Drawing.Size(48, 16);
            this.lblResult1.TabIndex = 0;
            this.lblResult1.Text = "PASS";
            this.lblResult1.Click += new System.EventHandler(this.lblResult1_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(772, 618);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(117, 31);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Close";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblName1
            // 
            this.lblName1.AutoSize = true;
            this.lblName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName1.Location = new System.Drawing.Point(16, 24);
            this.lblName1.Name = "lblName1";
            this.lblName1.Size = new System.Drawing.Size(139, 16);
            this.lblName1.TabIndex = 3;
            this.lblName1.Text = "Temperature Sensors";
            // 
            // lblName2
            // 
            this.lblName2.AutoSize = true;
            this.lblName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName2.Location = new System.Drawing.Point(16, 40);
            this.lblName2.Name = "lblName2";
            this.lblName2.Size = new System.Drawing.Size(139, 16);
            this.lblName2.TabIndex = 4;
            this.lblName2.Text = "Temperature Sensors";
            // 
            // lblName3
            // 
            this.lblName3.AutoSize = true;
            this.lblName3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName3.Location = new System.Drawing.Point(16, 56);
            this.lblName3.Name = "lblName3";
            this.lblName3.Size = new System.Drawing.Size(139, 16);
            this.lblName3.TabIndex = 5;
            this.lblName3.Text = "Temperature Sensors";
            // 
            // lblName4
            // 
            this.lblName4.AutoSize = true;
            this.lblName4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName4.Location = new System.Drawing.Point(16, 72);
            this.lblName4.Name = "lblName4";
            this.lblName4.Size = new System.Drawing.Size(139, 16);
            this.lblName4.TabIndex = 6;
            this.lblName4.Text = "Temperature Sensors";
            this.lblName4.Click += new System.EventHandler(this.lblName4_Click);
            // 
            // lblName5
            // 
            this.lblName5.AutoSize = true;
            this.lblName5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName5.Location = new System.Drawing.Point(16, 88);
            this.lblName5.Name = "lblName5";
            this.lblName5.Size = new System.Drawing.Size(139, 16);
            this.lblName5.TabIndex = 7;
            this.lblName5.Text = "Temperature Sensors";
            // 
            // lblName6
            // 
            this.lblName6.AutoSize = true;
            this.lblName6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName6.Location = new System.Drawing.Point(16, 104);
            this.lblName6.Name = "lblName6";
            this.lblName6.Size = new System.Drawing.Size(139, 16);
            this.lblName6.TabIndex = 8;
            this.lblName6.Text = "Temperature Sensors";
            // 
            // lblName7
            // 
            this.lblName7.AutoSize = true;
            this.lblName7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName7.Location = new System.Drawing.Point(16, 120);
            this.lblName7.Name = "lblName7";
            this.lblName7.Size = new System.Drawing.Size(139, 16);
            this.lblName7.TabIndex = 9;
            this.lblName7.Text = "Temperature Sensors";
            // 
            // lblName8
            // 
            this.lblName8.AutoSize = true;
            this.lblName8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName8.Location = new System.Drawing.Point(16, 136);
            this.lblName8.Name = "lblName8";
            this.lblName8.Size = new System.Drawing.Size(139, 16);
            this.lblName8.TabIndex = 10;
            this.lblName8.Text = "Temperature Sensors";
            // 
            // lblResult2
            // 
            this.lblResult2.AutoSize = true;
            this.lblResult2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult2.ForeColor = System.Drawing.Color.Green;
            this.lblResult2.Location = new System.Drawing.Point(246, 40);
            this.lblResult2.Name = "lblResult2";
            this.lblResult2.Size = new System.Drawing.Size(48, 16);
            this.lblResult2.TabIndex = 11;
            this.lblResult2.Text = "PASS";
            // 
            // lblResult3
            // 
            this.lblResult3.AutoSize = true;
            this.lblResult3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult3.ForeColor = System.Drawing.Color.Green;
            this.lblResult3.Location = new System.Drawing.Point(246, 56);
            this.lblResult3.Name = "lblResult3";
            this.lblResult3.Size = new System.Drawing.Size(48, 16);
            this.lblResult3.TabIndex = 12;
            this.lblResult3.Text = "PASS";
            // 
            // lblResult4
            // 
            this.lblResult4.AutoSize = true;
            this.lblResult4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult4.ForeColor = System.Drawing.Color.Green;
            this.lblResult4.Location = new System.Drawing.Point(246, 72);
            this.lblResult4.Name = "lblResult4";
            this.lblResult4.Size = new System.Drawing.Size(48, 16);
            this.lblResult4.TabIndex = 13;
            this.lblResult4.Text = "PASS";
            this.lblResult4.Click += new System.EventHandler(this.lblResult4_Click);
            // 
            // lblResult5
            // 
            this.lblResult5.AutoSize = true;
            this.lblResult5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult5.ForeColor = System.Drawing.Color.Green;
            this.lblResult5.Location = new System.Drawing.Point(246, 88);
            this.lblResult5.Name = "lblResult5";
            this.lblResult5.Size = new System.Drawing.Size(48, 16);
            this.lblResult5.TabIndex = 14;
            this.lblResult5.Text = "PASS";
            // 
            // lblResult6
            // 
            this.lblResult6.AutoSize = true;
            this.lblResult6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult6.ForeColor = System.Drawing.Color.Green;
            this.lblResult6.Location = new System.Drawing.Point(246, 104);
            this.lblResult6.Name = "lblResult6";
            this.lblResult6.Size = new System.Drawing.Size(48, 16);
            this.lblResult6.TabIndex = 15;
            this.lblResult6.Text = "PASS";
            // 
            // lblResult7
            // 
            this.lblResult7.AutoSize = true;
            this.lblResult7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult7.ForeColor = System.Drawing.Color.Green;
            this.lblResult7.Location = new System.Drawing.Point(246, 120);
            this.lblResult7.Name = "lblResult7";
            this.lblResult7.Size = new System.Drawing.Size(48, 16);
            this.lblResult7.TabIndex = 16;
            this.lblResult7.Text = "PASS";
            // 
            // lblResult8
            // 
            this.lblResult8.AutoSize = true;
            this.lblResult8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult8.ForeColor = System.Drawing.Color.Green;
            this.lblResult8.Location = new System.Drawing.Point(246, 136);
            this.lblResult8.Name = "lblResult8";
            this.lblResult8.Size = new System.Drawing.Size(48, 16);
            this.lblResult8.TabIndex = 17;
            this.lblResult8.Text = "PASS";
            // 
            // lblName9
            // 
            this.lblName9.AutoSize = true;
            this.lblName9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName9.Location = new System.Drawing.Point(16, 152);
            this.lblName9.Name = "lblName9";
            this.lblName9.Size = new System.Drawing.Size(139, 16);
            this.lblName9.TabIndex = 18;
            this.lblName9.Text = "Temperature Sensors";
            // 
            // lblName10
            // 
            this.lblName10.AutoSize = true;
            this.lblName10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName10.Location = new System.Drawing.Point(16, 168);
            this.lblName10.Name = "lblName10";
            this.lblName10.Size = new System.Drawing.Size(139, 16);
            this.lblName10.TabIndex = 19;
            this.lblName10.Text = "Temperature Sensors";
            // 
            // lblResult9
            // 
            this.lblResult9.AutoSize = true;
            this.lblResult9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult9.ForeColor = System.Drawing.Color.Green;
            this.lblResult9.Location = new System.Drawing.Point(246, 152);
            this.lblResult9.Name = "lblResult9";
            this.lblResult9.Size = new System.Drawing.Size(48, 16);
            this.lblResult9.TabIndex = 20;
            this.lblResult9.Text = "PASS";
            // 
            // lblResult10
            // 
            this.lblResult10.AutoSize = true;
            this.lblResult10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult10.ForeColor = System.Drawing.Color.Green;
            this.lblResult10.Location = new System.Drawing.Point(246, 168);
            this.lblResult10.Name = "lblResult10";
            this.lblResult10.Size = new System.Drawing.Size(48, 16);
            this.lblResult10.TabIndex = 21;
            this.lblResult10.Text = "PASS";
            // 
            // lblRunHours
            // 
            this.lblRunHours.AutoSize = true;
            this.lblRunHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblRunHours.ForeColor = System.Drawing.Color.Green;
            this.lblRunHours.Location = new System.Drawing.Point(251, 62);
            this.lblRunHours.Name = "lblRunHours";
            this.lblRunHours.Size = new System.Drawing.Size(92, 16);
            this.lblRunHours.TabIndex = 27;
            this.lblRunHours.Text = "                     ";
            // 
            // lblFirmwareVer
            // 
            this.lblFirmwareVer.AutoSize = true;
            this.lblFirmwareVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFirmwareVer.ForeColor = System.Drawing.Color.Green;
            this.lblFirmwareVer.Location = new System.Drawing.Point(251, 42);
            this.lblFirmwareVer.Name = "lblFirmwareVer";
            this.lblFirmwareVer.Size = new System.Drawing.Size(92, 16);
            this.lblFirmwareVer.TabIndex = 26;
            this.lblFirmwareVer.Text = "                     ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(16, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "Run Hours";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.Location = new System.Drawing.Point(16, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 24;
            this.label4.Text = "Firmware Version";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(16, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 16);
            this.label5.TabIndex = 23;
            this.label5.Text = "Serial Number";
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.AutoSize = true;
            this.lblSerialNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSerialNo.ForeColor = System.Drawing.Color.Green;
            this.lblSerialNo.Location = new System.Drawing.Point(251, 22);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(92, 16);
            this.lblSerialNo.TabIndex = 22;
            this.lblSerialNo.Text = "                     ";
            // 
            // lblLampHours
            // 
            this.lblLampHours.AutoSize = true;
            this.lblLampHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblLampHours.ForeColor = System.Drawing.Color.Green;
            this.lblLampHours.Location = new System.Drawing.Point(251, 83);
            this.lblLampHours.Name = "lblLampHours";
            this.lblLampHours.Size = new System.Drawing.Size(92, 16);
            this.lblLampHours.TabIndex = 29;
            this.lblLampHours.Text = "                     ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label8.Location = new System.Drawing.Point(16, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "Lamp Hours";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMaxLoggedTemps);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblLampHours);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.lblRunHours);
            this.groupBox1.Controls.Add(this.lblFirmwareVer);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblSerialNo);
            this.groupBox1.Location = new System.Drawing.Point(7, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(882, 132);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "INFO";
            // 
            // lblMaxLoggedTemps
            // 
            this.lblMaxLoggedTemps.AutoSize = true;
            this.lblMaxLoggedTemps.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMaxLoggedTemps.ForeColor = System.Drawing.Color.Green;
            this.lblMaxLoggedTemps.Location = new System.Drawing.Point(251, 102);
            this.lblMaxLoggedTemps.Name = "lblMaxLoggedTemps";
            this.lblMaxLoggedTemps.Size = new System.Drawing.Size(92, 16);
            this.lblMaxLoggedTemps.TabIndex = 31;
            this.lblMaxLoggedTemps.Text = "                     ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(16, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 16);
            this.label1.TabIndex = 30;
            this.label1.Text = "Max Logged Temps";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblResult24);
            this.groupBox2.Controls.Add(this.lblName24);
            this.groupBox2.Controls.Add(this.lblResult23);
            this.groupBox2.Controls.Add(this.lblName23);
            this.groupBox2.Controls.Add(this.lblResult22);
            this.groupBox2.Controls.Add(this.lblName22);
            this.groupBox2.Controls.Add(this.lblResult21);
            this.groupBox2.Controls.Add(this.lblName21);
            this.groupBox2.Controls.Add(this.lblResult20);
            this.groupBox2.Controls.Add(this.lblName20);
            this.groupBox2.Controls.Add(this.lblResult19);
            this.groupBox2.Controls.Add(this.lblName19);
            this.groupBox2.Controls.Add(this.lblResult18);
            this.groupBox2.Controls.Add(this.lblName18);
            this.groupBox2.Controls.Add(this.lblResult17);
            this.groupBox2.Controls.Add(this.lblName17);
            this.groupBox2.Controls.Add(this.lblResult16);
            this.groupBox2.Controls.Add(this.lblName16);
            this.groupBox2.Controls.Add(this.lblResult15);
            this.groupBox2.Controls.Add(this.lblName15);
            this.groupBox2.Controls.Add(this.lblResult14);
            this.groupBox2.Controls.Add(this.lblName14);
            this.groupBox2.Controls.Add(this.lblResult13);
            this.groupBox2.Controls.Add(this.lblName13);
            this.groupBox2.Controls.Add(this.lblResult12);
            this.groupBox2.Controls.Add(this.lblName12);
            this.groupBox2.Controls.Add(this.lblResult11);
            this.groupBox2.Controls.Add(this.lblName11);
            this.groupBox2.Controls.Add(this.lblTestMessage);
            this.groupBox2.Controls.Add(this.btnNO);
            this.groupBox2.Controls.Add(this.btnOK);
            this.groupBox2.Controls.Add(this.lblResult10);
            this.groupBox2.Controls.Add(this.lblResult9);
            this.groupBox2.Controls.Add(this.lblName10);
            this.groupBox2.Controls.Add(this.lblName9);
            this.groupBox2.Controls.Add(this.lblResult8);
            this.groupBox2.Controls.Add(this.lblResult7);
            this.groupBox2.Controls.Add(this.lblResult6);
            this.groupBox2.Controls.Add(this.lblResult5);
            this.groupBox2.Controls.Add(this.lblResult4);
            this.groupBox2.Controls.Add(this.lblResult3);
            this.groupBox2.Controls.Add(this.lblResult2);
            this.groupBox2.Controls.Add(this.lblName8);
            this.groupBox2.Controls.Add(this.lblName7);
            this.groupBox2.Controls.Add(this.lblName6);
            this.groupBox2.Controls.Add(this.lblName5);
            this.groupBox2.Controls.Add(this.lblName4);
            this.groupBox2.Controls.Add(this.lblName3);
            this.groupBox2.Controls.Add(this.lblName2);
            this.groupBox2.Controls.Add(this.lblName1);
            this.groupBox2.Controls.Add(this.lblResult1);
            this.groupBox2.Location = new System.Drawing.Point(12, 141);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(877, 455);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "TEST RESULTS";
            // 
            // lblResult24
            // 
            this.lblResult24.AutoSize = true;
            this.lblResult24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult24.ForeColor = System.Drawing.Color.Green;
            this.lblResult24.Location = new System.Drawing.Point(246, 397);
            this.lblResult24.Name = "lblResult24";
            this.lblResult24.Size = new System.Drawing.Size(48, 16);
            this.lblResult24.TabIndex = 61;
            this.lblResult24.Text = "PASS";
            // 
            // lblName24
            // 
            this.lblName24.AutoSize = true;
            this.lblName24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName24.Location = new System.Drawing.Point(16, 396);
            this.lblName24.Name = "lblName24";
            this.lblName24.Size = new System.Drawing.Size(139, 16);
            this.lblName24.TabIndex = 60;
            this.lblName24.Text = "Temperature Sensors";
            // 
            // lblResult23
            // 
            this.lblResult23.AutoSize = true;
            this.lblResult23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult23.ForeColor = System.Drawing.Color.Green;
            this.lblResult23.Location = new System.Drawing.Point(246, 379);
            this.lblResult23.Name = "lblResult23";
            this.lblResult23.Size = new System.Drawing.Size(48, 16);
            this.lblResult23.TabIndex = 59;
            this.lblResult23.Text = "PASS";
            // 
            // lblName23
            // 
            this.lblName23.AutoSize = true;
            this.lblName23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName23.Location = new System.Drawing.Point(16, 378);
            this.lblName23.Name = "lblName23";
            this.lblName23.Size = new System.Drawing.Size(139, 16);
            this.lblName23.TabIndex = 58;
            this.lblName23.Text = "Temperature Sensors";
            // 
            // lblResult22
            // 
            this.lblResult22.AutoSize = true;
            this.lblResult22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult22.ForeColor = System.Drawing.Color.Green;
            this.lblResult22.Location = new System.Drawing.Point(246, 363);
            this.lblResult22.Name = "lblResult22";
            this.lblResult22.Size = new System.Drawing.Size(48, 16);
            this.lblResult22.TabIndex = 57;
            this.lblResult22.Text = "PASS";
            // 
            // lblName22
            // 
            this.lblName22.AutoSize = true;
            this.lblName22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName22.Location = new System.Drawing.Point(16, 362);
            this.lblName22.Name = "lblName22";
            this.lblName22.Size = new System.Drawing.Size(139, 16);
            this.lblName22.TabIndex = 56;
            this.lblName22.Text = "Temperature Sensors";
            // 
            // lblResult21
            // 
            this.lblResult21.AutoSize = true;
            this.lblResult21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult21.ForeColor = System.Drawing.Color.Green;
            this.lblResult21.Location = new System.Drawing.Point(246, 347);
            this.lblResult21.Name = "lblResult21";
            this.lblResult21.Size = new System.Drawing.Size(48, 16);
            this.lblResult21.TabIndex = 55;
            this.lblResult21.Text = "PASS";
            // 
            // lblName21
            // 
            this.lblName21.AutoSize = true;
            this.lblName21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName21.Location = new System.Drawing.Point(16, 346);
            this.lblName21.Name = "lblName21";
            this.lblName21.Size = new System.Drawing.Size(139, 16);
            this.lblName21.TabIndex = 54;
            this.lblName21.Text = "Temperature Sensors";
            // 
            // lblResult20
            // 
            this.lblResult20.AutoSize = true;
            this.lblResult20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult20.ForeColor = System.Drawing.Color.Green;
            this.lblResult20.Location = new System.Drawing.Point(246, 331);
            this.lblResult20.Name = "lblResult20";
            this.lblResult20.Size = new System.Drawing.Size(48, 16);
            this.lblResult20.TabIndex = 53;
            this.lblResult20.Text = "PASS";
            // 
            // lblName20
            // 
            this.lblName20.AutoSize = true;
            this.lblName20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName20.Location = new System.Drawing.Point(16, 330);
            this.lblName20.Name = "lblName20";
            this.lblName20.Size = new System.Drawing.Size(139, 16);
            this.lblName20.TabIndex = 52;
            this.lblName20.Text = "Temperature Sensors";
            // 
            // lblResult19
            // 
            this.lblResult19.AutoSize = true;
            this.lblResult19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult19.ForeColor = System.Drawing.Color.Green;
            this.lblResult19.Location = new System.Drawing.Point(246, 313);
            this.lblResult19.Name = "lblResult19";
            this.lblResult19.Size = new System.Drawing.Size(48, 16);
            this.lblResult19.TabIndex = 51;
            this.lblResult19.Text = "PASS";
            // 
            // lblName19
            // 
            this.lblName19.AutoSize = true;
            this.lblName19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName19.Location = new System.Drawing.Point(16, 312);
            this.lblName19.Name = "lblName19";
            this.lblName19.Size = new System.Drawing.Size(139, 16);
            this.lblName19.TabIndex = 50;
            this.lblName19.Text = "Temperature Sensors";
            // 
            // lblResult18
            // 
            this.lblResult18.AutoSize = true;
            this.lblResult18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult18.ForeColor = System.Drawing.Color.Green;
            this.lblResult18.Location = new System.Drawing.Point(246, 297);
            this.lblResult18.Name = "lblResult18";
            this.lblResult18.Size = new System.Drawing.Size(48, 16);
            this.lblResult18.TabIndex = 49;
            this.lblResult18.Text = "PASS";
            // 
            // lblName18
            // 
            this.lblName18.AutoSize = true;
            this.lblName18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName18.Location = new System.Drawing.Point(16, 296);
            this.lblName18.Name = "lblName18";
            this.lblName18.Size = new System.Drawing.Size(139, 16);
            this.lblName18.TabIndex = 48;
            this.lblName18.Text = "Temperature Sensors";
            // 
            // lblResult17
            // 
            this.lblResult17.AutoSize = true;
            this.lblResult17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult17.ForeColor = System.Drawing.Color.Green;
            this.lblResult17.Location = new System.Drawing.Point(246, 281);
            this.lblResult17.Name = "lblResult17";
            this.lblResult17.Size = new System.Drawing.Size(48, 16);
            this.lblResult17.TabIndex = 47;
            this.lblResult17.Text = "PASS";
            // 
            // lblName17
            // 
            this.lblName17.AutoSize = true;
            this.lblName17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName17.Location = new System.Drawing.Point(16, 280);
            this.lblName17.Name = "lblName17";
            this.lblName17.Size = new System.Drawing.Size(139, 16);
            this.lblName17.TabIndex = 46;
            this.lblName17.Text = "Temperature Sensors";
            // 
            // lblResult16
            // 
            this.lblResult16.AutoSize = true;
            this.lblResult16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult16.ForeColor = System.Drawing.Color.Green;
            this.lblResult16.Location = new System.Drawing.Point(246, 265);
            this.lblResult16.Name = "lblResult16";
            this.lblResult16.Size = new System.Drawing.Size(48, 16);
            this.lblResult16.TabIndex = 45;
            this.lblResult16.Text = "PASS";
            // 
            // lblName16
            // 
            this.lblName16.AutoSize = true;
            this.lblName16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName16.Location = new System.Drawing.Point(16, 264);
            this.lblName16.Name = "lblName16";
            this.lblName16.Size = new System.Drawing.Size(139, 16);
            this.lblName16.TabIndex = 44;
            this.lblName16.Text = "Temperature Sensors";
            // 
            // lblResult15
            // 
            this.lblResult15.AutoSize = true;
            this.lblResult15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult15.ForeColor = System.Drawing.Color.Green;
            this.lblResult15.Location = new System.Drawing.Point(246, 249);
            this.lblResult15.Name = "lblResult15";
            this.lblResult15.Size = new System.Drawing.Size(48, 16);
            this.lblResult15.TabIndex = 43;
            this.lblResult15.Text = "PASS";
            // 
            // lblName15
            // 
            this.lblName15.AutoSize = true;
            this.lblName15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName15.Location = new System.Drawing.Point(16, 248);
            this.lblName15.Name = "lblName15";
            this.lblName15.Size = new System.Drawing.Size(139, 16);
            this.lblName15.TabIndex = 42;
            this.lblName15.Text = "Temperature Sensors";
            // 
            // lblResult14
            // 
            this.lblResult14.AutoSize = true;
            this.lblResult14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult14.ForeColor = System.Drawing.Color.Green;
            this.lblResult14.Location = new System.Drawing.Point(246, 233);
            this.lblResult14.Name = "lblResult14";
            this.lblResult14.Size = new System.Drawing.Size(48, 16);
            this.lblResult14.TabIndex = 41;
            this.lblResult14.Text = "PASS";
            // 
            // lblName14
            // 
            this.lblName14.AutoSize = true;
            this.lblName14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName14.Location = new System.Drawing.Point(16, 232);
            this.lblName14.Name = "lblName14";
            this.lblName14.Size = new System.Drawing.Size(139, 16);
            this.lblName14.TabIndex = 40;
            this.lblName14.Text = "Temperature Sensors";
            // 
            // lblResult13
            // 
            this.lblResult13.AutoSize = true;
            this.lblResult13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult13.ForeColor = System.Drawing.Color.Green;
            this.lblResult13.Location = new System.Drawing.Point(246, 216);
            this.lblResult13.Name = "lblResult13";
            this.lblResult13.Size = new System.Drawing.Size(48, 16);
            this.lblResult13.TabIndex = 39;
            this.lblResult13.Text = "PASS";
            // 
            // lblName13
            // 
            this.lblName13.AutoSize = true;
            this.lblName13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName13.Location = new System.Drawing.Point(16, 216);
            this.lblName13.Name = "lblName13";
            this.lblName13.Size = new System.Drawing.Size(139, 16);
            this.lblName13.TabIndex = 38;
            this.lblName13.Text = "Temperature Sensors";
            // 
            // lblResult12
            // 
            this.lblResult12.AutoSize = true;
            this.lblResult12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult12.ForeColor = System.Drawing.Color.Green;
            this.lblResult12.Location = new System.Drawing.Point(246, 200);
            this.lblResult12.Name = "lblResult12";
            this.lblResult12.Size = new System.Drawing.Size(48, 16);
            this.lblResult12.TabIndex = 37;
            this.lblResult12.Text = "PASS";
            // 
            // lblName12
            // 
            this.lblName12.AutoSize = true;
            this.lblName12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName12.Location = new System.Drawing.Point(16, 200);
            this.lblName12.Name = "lblName12";
            this.lblName12.Size = new System.Drawing.Size(139, 16);
            this.lblName12.TabIndex = 36;
            this.lblName12.Text = "Temperature Sensors";
            // 
            // lblResult11
            // 
            this.lblResult11.AutoSize = true;
            this.lblResult11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblResult11.ForeColor = System.Drawing.Color.Green;
            this.lblResult11.Location = new System.Drawing.Point(246, 184);
            this.lblResult11.Name = "lblResult11";
            this.lblResult11.Size = new System.Drawing.Size(48, 16);
            this.lblResult11.TabIndex = 35;
            this.lblResult11.Text = "PASS";
            // 
            // lblName11
            // 
            this.lblName11.AutoSize = true;
            this.lblName11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName11.Location = new System.Drawing.Point(16, 184);
            this.lblName11.Name = "lblName11";
            this.lblName11.Size = new System.Drawing.Size(139, 16);
            this.lblName11.TabIndex = 34;
            this.lblName11.Text = "Temperature Sensors";
            // 
            // lblTestMessage
            // 
            this.lblTestMessage.AutoSize = true;
            this.lblTestMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTestMessage.ForeColor = System.Drawing.Color.Red;
            this.lblTestMessage.Location = new System.Drawing.Point(15, 431);
            this.lblTestMessage.Name = "lblTestMessage";
            this.lblTestMessage.Size = new System.Drawing.Size(600, 20);
            this.lblTestMessage.TabIndex = 32;
            this.lblTestMessage.Text = "ARE ALL LED'S ON TEST BOX ILLUMINATED - INCLUDING SYNC LED?";
            this.lblTestMessage.Visible = false;
            // 
            // btnNO
            // 
            this.btnNO.Location = new System.Drawing.Point(789, 401);
            this.btnNO.Name = "btnNO";
            this.btnNO.Size = new System.Drawing.Size(82, 50);
            this.btnNO.TabIndex = 33;
            this.btnNO.Text = "NO";
            this.btnNO.UseVisualStyleBackColor = true;
            this.btnNO.Visible = false;
            this.btnNO.Click += new System.EventHandler(this.btnNO_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(695, 401);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 50);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "YES";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblComplete
            // 
            this.lblComplete.AutoSize = true;
            this.lblComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblComplete.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblComplete.Location = new System.Drawing.Point(214, 618);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(272, 31);
            this.lblComplete.TabIndex = 22;
            this.lblComplete.Text = "TESTS COMPLETE";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(624, 618);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(125, 31);
            this.btnPrint.TabIndex = 32;
            this.btnPrint.Text = "Print Report";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // frmTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 667);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblComplete);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTests";
            this.Text = "Tests";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblResult1;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblName1;
        private System.Windows.Forms.Label lblName2;
        private System.Windows.Forms.Label lblName3;
        private System.Windows.Forms.Label lblName4;
        private System.Windows.Forms.Label lblName5;
        private System.Windows.Forms.Label lblName6;
        private System.Windows.Forms.Label lblName7;
        private System.Windows.Forms.Label lblName8;
        private System.Windows.Forms.Label lblResult2;
        private System.Windows.Forms.Label lblResult3;
        private System.Windows.Forms.Label lblResult4;
        private System.Windows.Forms.Label lblResult5;
        private System.Windows.Forms.Label lblResult6;
        private System.Windows.Forms.Label lblResult7;
        private System.Windows.Forms.Label lblResult8;
        private System.Windows.Forms.Label lblName9;
        private System.Windows.Forms.Label lblName10;
        private System.Windows.Forms.Label lblResult9;
        private System.Windows.Forms.Label lblResult10;
        private System.Windows.Forms.Label lblRunHours;
        private System.Windows.Forms.Label lblFirmwareVer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.Label lblLampHours;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblComplete;
        private System.Windows.Forms.Label lblTestMessage;
        private System.Windows.Forms.Button btnNO;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblResult11;
        private System.Windows.Forms.Label lblName11;
        private System.Windows.Forms.Label lblMaxLoggedTemps;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblResult13;
        private System.Windows.Forms.Label lblName13;
        private System.Windows.Forms.Label lblResult12;
        private System.Windows.Forms.Label lblName12;
        private System.Windows.Forms.Label lblResult14;
        private System.Windows.Forms.Label lblName14;
        private System.Windows.Forms.Label lblResult20;
        private System.Windows.Forms.Label lblName20;
        private System.Windows.Forms.Label lblResult19;
        private System.Windows.Forms.Label lblName19;
        private System.Windows.Forms.Label lblResult18;
        private System.Windows.Forms.Label lblName18;
        private System.Windows.Forms.Label lblResult17;
        private System.Windows.Forms.Label lblName17;
        private System.Windows.Forms.Label lblResult16;
        private System.Windows.Forms.Label lblName16;
        private System.Windows.Forms.Label lblResult15;
        private System.Windows.Forms.Label lblName15;
        private System.Windows.Forms.Label lblResult24;
        private System.Windows.Forms.Label lblName24;
        private System.Windows.Forms.Label lblResult23;
        private System.Windows.Forms.Label lblName23;
        private System.Windows.Forms.Label lblResult22;
        private System.Windows.Forms.Label lblName22;
        private System.Windows.Forms.Label lblResult21;
        private System.Windows.Forms.Label lblName21;
        private System.Windows.Forms.Button btnPrint;
    }
}
