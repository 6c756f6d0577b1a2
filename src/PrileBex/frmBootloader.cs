using System;
using System.IO;
using System.IO.Ports;                              // Serial port namespace
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PrileBex
{
    public class frmBootloader : Form
    {
        private SerialPort serialPort;
        private Boolean gExitNow = false;
        private ProgressBar prgProgress;
        private Button btnCancel;
        private Label label1;
        private IContainer components = null;

        public frmBootloader(SerialPort aSerialPort)
        {
            InitializeComponent();
            serialPort = aSerialPort;
        }

        /// <summary>
        /// Reads hex text two characters per byte, e.g. "0a1B" gives 0x0A 0x1B. An odd length or a
        /// pair that is not hex throws, and runUploader catches it.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            Dictionary<string, byte> hexindex = new Dictionary<string, byte>();
            for (int i = 0; i <= 255; i++)
                hexindex.Add(i.ToString("X2"), (byte)i);

            List<byte> hexres = new List<byte>();
            // Only leading and trailing whitespace is removed. A line break inside the text still
            // fails the lookup.
            str = str.Trim().ToUpper();         // a file may end with a line break, or be written in lower case
            for (int i = 0; i < str.Length; i += 2) {
                hexres.Add(hexindex[str.Substring(i, 2)]);
            }

            return hexres.ToArray();
        }
        /**
         * runUploader function
         *
         * This function loads in a Motorola S Record formated as a file, sends it to the telbelor one
         * record at time checking for an ACK after every one.
         *
         * aFilename - A string containing the Filename of the file to be loaded in, MUST be Moto S Record format
         * returns - True if the firmware is successfully uploaded.
        */

        public bool runUploader(String aFilename)
        {
            // Read outside the try, so a missing or unreadable file throws to the caller instead
            // of showing the message.
            String lBridgeLine = File.ReadAllText(aFilename);

            Thread.Sleep(10);        // Wait for the bootloader to start

            try{

            byte[] lBridgeLineByteArray = StrToByteArray(lBridgeLine);
            int lPos = 0;
            int lDataSize;
            int lReply;

            serialPort.DiscardInBuffer();
            serialPort.ReadTimeout = 2000;

            // The bar counts bytes, so each record moves it by its full size, header included.
            prgProgress.Maximum = lBridgeLineByteArray.Length;
            prgProgress.Minimum = 0;
            prgProgress.Value = 0;

            // While there is still data to send
            do
            {
                // Check for exit
                if (gExitNow)
                {
                    DialogResult = DialogResult.Cancel;
                    return false;
                }

                // The length is stored in the first two bytes;
                lDataSize = (lBridgeLineByteArray[lPos] << 8) + lBridgeLineByteArray[lPos + 1];

                // Each record is a 2-byte big-endian length and then that many bytes, e.g. 00 03
                // AA BB CC writes 5 bytes. A length past the end of the data throws, and this is
                // caught below.
                serialPort.Write(lBridgeLineByteArray, lPos, lDataSize + 2);    // Send the record

                // Blocks for up to the 2000 ms ReadTimeout. A timeout throws and is reported by
                // the catch.
                lReply = serialPort.ReadByte();                                 // Wait for an ACK

                // This bootloader acknowledges with 17, not the 121 used in bridge mode.
                if (lReply != 17)                                               // If not ACK
                {
                    // A wrong reply returns without a message and leaves DialogResult unset.
                    return false;                                               // Stock the uploader
                }

                prgProgress.Increment(lDataSize + 2);
                // Lets the Cancel click run, so gExitNow is only seen between records, never
                // during one.
                Application.DoEvents();
                lPos += lDataSize + 2;                                          // Move the position
            }
            while (lPos < lBridgeLineByteArray.Length);                          // Until we are done with the file

            return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FAILURE");
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e){
            // Only sets the flag. The upload loop checks it before the next record.
            gExitNow = true;
            this.Close();
        }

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
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new System.Drawing.Point(12, 46);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(413, 54);
            this.prgProgress.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(179, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Uploading Firmware";
            // 
            // frmBootloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 141);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.prgProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmBootloader";
            this.Text = "Upload Firmware";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
