/*
 * Edits a DefaultProperties object through a settings dialog and can find a connected Telbelor
 * over a serial port. The constructor keeps the caller's object in gProperties and fills the
 * controls from it. Edits stay in the controls until Save copies them back through saveProperties;
 * Cancel closes without copying. Backups serialize gProperties to a .bak file, and restoring one
 * only refills the controls, so restored values reach gProperties on the next Save. Auto detect
 * walks the serial port names in turn, probes each at two baud rates with a one-character query,
 * and writes the first match into the port and baud fields.
 */
using System;
using System.Windows.Forms;

namespace ZenneRex
{
    public partial class frmProgramSettings : Form
    {
        /// <summary>
        /// Created in initialiseProperties, not here, and only opened during auto detection;
        /// autoDetectCommPortAndBaud closes it again on each path that opened it.
        /// </summary>
        System.IO.Ports.SerialPort serialPort1;

        /// <summary>
        /// The object passed to the constructor; saveProperties writes into it and the backup
        /// handlers read it, so the caller sees edits once Save is pressed.
        /// </summary>
        DefaultProperties gProperties;
        /// <summary>
        /// Result of the last successful auto detect, together with gSerialPort below; both are
        /// read only after autoDetectCommPortAndBaud returns true, so these starting values are
        /// never shown.
        /// </summary>
        private int gBaudRate = 115200;
        string gSerialPort = "";

        public frmProgramSettings(DefaultProperties aProperties)
        {
            // InitializeComponent must run first because initialiseProperties writes into the
            // controls it creates.
            InitializeComponent();
            gProperties = aProperties;
            initialiseProperties(aProperties);
        }

        /// <summary>
        /// Setup form to edit/create the program's DefaultProperties
        /// </summary>
        /// <param name="aProperties"></param>
        private void initialiseProperties(DefaultProperties aProperties)
        {
            // Runs on construction and again on each restore, so each restore replaces serialPort1
            // with a new, closed port.
            serialPort1 = new System.IO.Ports.SerialPort();

            txtComMinolta.Text = aProperties.MinoltaCommPort;
            txtCommUpload.Text = aProperties.SkyCommPort;
            txtFirmwareFolder.Text = aProperties.UpgradeFirmwarePath;
            txtPodFolder.Text = aProperties.PodDataPath;
            txtProfileFile.Text = aProperties.DefaultProfileFile;
            txtSkyFolder.Text = aProperties.SkyDataPath;
            txtEncodeFolder.Text = aProperties.EncodePath;
            txtTestParams.Text = aProperties.TestParametersFile;

            txtCalibSetupFile.Text = aProperties.CalibSetupFile;

            // Text is set directly rather than by selecting a list item, so a stored rate outside
            // the list, say "4800", still appears and is saved back unchanged.
            comboBaudRate.Text = aProperties.Baudrate;
            txtBoundsFile.Text = aProperties.DefaultBoundsFile;
            txtUpgradeFile.Text = aProperties.UpgradeFirmwareFile;
            txtSkyTestFolder.Text = aProperties.SkyTestPath;
            txtLocationName.Text = aProperties.ThisLocationName;
        }

        /// <summary>
        /// Cancels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Does not call saveProperties, so edits made in the controls since opening are
            // dropped.
            Close();
        }

        /// <summary>
        /// Copies the edited values back into the properties
        /// </summary>
        public void saveProperties()
        {
            // Each value is copied as raw text with no checks; an empty box stores an empty
            // string. Hidden controls such as the Minolta port still write back the value they
            // were loaded with.
            gProperties.MinoltaCommPort =  txtComMinolta.Text;
            gProperties.SkyCommPort = txtCommUpload.Text;
            gProperties.UpgradeFirmwarePath = txtFirmwareFolder.Text;
            gProperties.PodDataPath = txtPodFolder.Text;
            gProperties.DefaultProfileFile = txtProfileFile.Text;
            gProperties.SkyDataPath = txtSkyFolder.Text;
            gProperties.EncodePath = txtEncodeFolder.Text;
            gProperties.TestParametersFile = txtTestParams.Text;

            gProperties.CalibSetupFile = txtCalibSetupFile.Text;

            gProperties.Baudrate = comboBaudRate.Text;
            gProperties.DefaultBoundsFile = txtBoundsFile.Text;
            gProperties.UpgradeFirmwareFile = txtUpgradeFile.Text;
            gProperties.SkyTestPath = txtSkyTestFolder.Text;
            gProperties.ThisLocationName = txtLocationName.Text;
        }

        #region comms

        /// <summary>
        /// Writes 'P' and reads back response
        /// to detect the unit or its bootloader
        /// </summary>
        /// <returns></returns>
        private bool detectTelbelorOrBootloaderOnOpenPort()
        {
            //makesure theres nothing left in serial port buffer
            try
            {
                // A carriage return, a short pause and a discard clear any half-sent command and
                // stale bytes, so the next read sees only the reply to 'P'.
                serialPort1.Write("\r");
                System.Threading.Thread.Sleep(100);
                serialPort1.DiscardInBuffer();
                serialPort1.Write("P");
                // 500 ms is the whole reply window; a device answering later counts as absent at
                // this baud rate.
                System.Threading.Thread.Sleep(500);

                if (serialPort1.BytesToRead == 0)
                {
                    serialPort1.DiscardInBuffer();
                    return false;
                }

                // Only the first byte is examined; 'P' and '*' both count as a match.
                char code = (char)serialPort1.ReadChar();

                if (code == 'P' || code == '*')
                {
                    // Another carriage return and discard leave the input buffer empty before the
                    // caller closes the port.
                    serialPort1.Write("\r");
                    System.Threading.Thread.Sleep(200);
                    serialPort1.DiscardInBuffer();
                    return true;
                }
                else
                {
                    // Discarding on both sides of a pause also drops bytes still arriving from a
                    // reply at the wrong rate, so the retry at the other rate starts with an empty
                    // buffer.
                    serialPort1.DiscardInBuffer();
                    System.Threading.Thread.Sleep(100);
                    serialPort1.DiscardInBuffer();
                    return false;
                }
            }
            catch (Exception er)
            {
                // Any serial error shows its message and counts as not found, so auto detect moves
                // on; this can show one box per failing port.
                MessageBox.Show(er.Message);
                return false;
            }
        }

        /// <summary>
        /// Tries the port at its current rate, then switches between 38400 and 115200 and tries
        /// once more. The caller starts at 115200, so the trace is 115200 then 38400; on success
        /// the port keeps the rate that answered, which the caller reads back.
        /// </summary>
        private bool autoDetectBaudOnOpenPort()
        {
            if (detectTelbelorOrBootloaderOnOpenPort())
            {
                return true;
            }
            else
            {
                if (serialPort1.BaudRate == 38400)
                {
                    serialPort1.BaudRate = 115200;
                }
                else
                {
                    serialPort1.BaudRate = 38400;
                }

                if (detectTelbelorOrBootloaderOnOpenPort())
                {
                    return true;
                }
                return false;
            }
        }

        private bool autoDetectCommPortAndBaud()
        {
            // Ports are tried in the order GetPortNames returns them, and the loop stops at the
            // first that answers, so with two devices attached only one is reported.
            foreach (string name in System.IO.Ports.SerialPort.GetPortNames())
            {
                if (!serialPort1.IsOpen)
                {
                    try
                    {
                        serialPort1.PortName = name;
                        // Each port starts at 115200, so autoDetectBaudOnOpenPort falls back to
                        // 38400.
                        serialPort1.BaudRate = 115200;
                        serialPort1.Open();
                        if (autoDetectBaudOnOpenPort())
                        {
                            // Name and rate are copied before Close so the caller can show them
                            // after the port is released.
                            gSerialPort = serialPort1.PortName;
                            gBaudRate = serialPort1.BaudRate;
                            serialPort1.Close();
                            return true;
                        }
                        else
                        {
                            serialPort1.Close();
                        }
                    }
                    catch (Exception er)
                    {
                        serialPort1.Close();        // or every later port is skipped as still open
                        MessageBox.Show(er.Message);
                    }
                }
            }

            // No port answered, or there were none; gSerialPort and gBaudRate keep their previous
            // values.
            return false;
        }

        #endregion



        /// <summary>
        /// Copies the controls into gProperties before closing; Close alone would drop them.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            saveProperties();
            Close();
        }

        /// <summary>
        /// Seeding SelectedPath opens the dialog at the current folder; any result other than OK
        /// leaves the text box as it was. The other folder browsers below follow the same pattern.
        /// </summary>
        private void btnBrowseSky_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog aDialog = new FolderBrowserDialog();
            aDialog.SelectedPath = txtSkyFolder.Text;
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtSkyFolder.Text = aDialog.SelectedPath;
            }
            else
            {
                // do nothing...
            }
        }

        private void btnBrowsePod_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog aDialog = new FolderBrowserDialog();
            aDialog.SelectedPath = txtPodFolder.Text;
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtPodFolder.Text = aDialog.SelectedPath;
            }
            else
            {
                // do nothing...
            }
        }

        private void btnBrowseFirm_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog aDialog = new FolderBrowserDialog();
            aDialog.SelectedPath = txtFirmwareFolder.Text;
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtFirmwareFolder.Text = aDialog.SelectedPath;
            }
            else
            {
                // do nothing...
            }
        }

        private void btnBrowseProfile_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();

            aDialog.Filter = "Profile Files (*.xml)|*.xml|All files (*.*)|*.*";
            // Seeding FileName preselects the current profile path in the dialog.
            aDialog.FileName = txtProfileFile.Text;
            
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtProfileFile.Text = aDialog.FileName;
            }
            else
            {
                // do nothing...
            }
        }

        private void btnBrowseEncode_Click_1(object sender, EventArgs e)
        {
            FolderBrowserDialog aDialog = new FolderBrowserDialog();
            aDialog.SelectedPath = txtEncodeFolder.Text;
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtEncodeFolder.Text = aDialog.SelectedPath;
            }
            else
            {
                // do nothing...
            }
        }

        /// <summary>
        /// Unlike the profile browser, FileName is not seeded, so the dialog does not start at the
        /// current bounds file.
        /// </summary>
        private void btnBrowseBounds_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();
            aDialog.Filter = "Profile Files (*.xml)|*.xml|All files (*.*)|*.*";
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBoundsFile.Text = aDialog.FileName;
            }
            else
            {
                // do nothing...
            }
        }

        /// <summary>
        /// FileName is not seeded here either; only OK replaces the upgrade file path.
        /// </summary>
        private void btnBrowseFirmFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();
            aDialog.Filter = "Upgrade Files (*.upg)|*.upg|All files (*.*)|*.*";
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtUpgradeFile.Text = aDialog.FileName;
            }
            else
            {
                // do nothing...
            }
        }

        private void btnBrowseSkyTest_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog aDialog = new FolderBrowserDialog();
            aDialog.SelectedPath = txtSkyTestFolder.Text;
            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtSkyTestFolder.Text = aDialog.SelectedPath;
            }
            else
            {
                // do nothing...
            }
        }

        private void bntChooseTests_Click(object sender, EventArgs e)
        {
            // Passes the same gProperties object, and Show is modeless, so both forms stay open
            // over one settings object.
            frmChooseTests aGui = new frmChooseTests(gProperties);
            aGui.Show();
        }


        private void btnSaveBackup_Click(object sender, EventArgs e)
        {
            SaveFileDialog aDialog = new SaveFileDialog();
            aDialog.Filter = "Setting Backup|*.bak";
            aDialog.Title = "Save backup of settings";
            if (aDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Serializes gProperties, not the controls, so unsaved edits are missing from
                    // the backup; label12 asks for a normal Save first for this reason.
                    Serializer.saveObjectToFile(aDialog.FileName, gProperties);

                    MessageBox.Show("Backup saved", "SUCCESS");
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
        }

        private void btnRestoreBackup_Click(object sender, EventArgs e)
        {
            DefaultProperties aBackup = new DefaultProperties();
            OpenFileDialog aDialog = new OpenFileDialog();
            aDialog.Filter = "Setting Backup|*.bak";
            aDialog.Title = "Restore backup of settings";
            if (aDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The restored object only refills the controls through initialiseProperties;
                    // gProperties changes when Save is pressed. A read or cast failure shows the
                    // error before any control is touched.
                    aBackup = (DefaultProperties)Serializer.readObjectFromFile(aDialog.FileName, gProperties);
                    initialiseProperties(aBackup);
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
        }


        /// <summary>
        /// Public so other code can trigger detection; on success it writes the port name and rate
        /// into the controls only, so they reach gProperties on Save as well.
        /// </summary>
        public bool autoDetectTelbelorPort()
        {
            if (autoDetectCommPortAndBaud())
            {
                txtCommUpload.Text = gSerialPort;
                // For example, a device found at 38400 puts "38400" into the combo box text.
                comboBaudRate.Text = gBaudRate.ToString();
                return true;
            }
            else
            {
                MessageBox.Show("No Telbelor detected.  Make sure cable is plugged into USB socket, and Telbelor is powered up.\r\rIf Telbelor is connected, try turning it off and then on again.", "NO TELBELOR!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        private void btnAutoDetect_Click(object sender, EventArgs e)
        {
            autoDetectTelbelorPort();
        }

        private void btnBrowseTestParams_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();

            aDialog.Filter = "Test Parameters (*.xml)|*.xml|All files (*.*)|*.*";
            aDialog.FileName = txtTestParams.Text;

            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtTestParams.Text = aDialog.FileName;
            }
            else
            {
                // do nothing...
            }
        }

        /// <summary>
        /// Empty handlers subscribed to events in InitializeComponent; removing one means removing
        /// its subscription there too, or the designer file no longer compiles.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnBrowseCalibSetupFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();

            aDialog.Filter = "Test Parameters (*.xml)|*.xml|All files (*.*)|*.*";
            // Seeds FileName with the current path, as the test-parameters browser does; any
            // result other than OK leaves the box unchanged.
            aDialog.FileName = txtCalibSetupFile.Text;

            if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtCalibSetupFile.Text = aDialog.FileName;
            }
            else
            {
            }
        }
    }
}
