/*
 * Main window that loads DefaultProperties from an XML file beside the exe, or uses defaults if
 * that fails. From it the user edits settings, starts the automatic or manual test run, and runs
 * calibration, loads a calibration file, or upgrades firmware. Each hardware action opens its
 * connection with the port and baud rate from gProperties, does its work, and then calls
 * closeUpShop. A progress bar follows the calibration through the ReportProgress event.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PrileBex;

namespace ZenneRex
{
    public partial class frmMain : Form
    {
        // Settings file beside the exe
        public static readonly string gPropertiesFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DefaultProperties.xml");

        /// <summary>
        /// The initial instance is passed to readObjectFromFile and is replaced by a new one if the
        /// read throws.
        /// </summary>
        public DefaultProperties gProperties = new DefaultProperties();

        public frmMain()
        {
            InitializeComponent();

            try
            {
                gProperties = (DefaultProperties)Serializer.readObjectFromFile(gPropertiesFile, gProperties);
            }
            catch (Exception)
            {
                // Use the defaults
                gProperties = new DefaultProperties();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog edits gProperties. The file is written after the dialog closes,
            // however it was closed.
            frmProgramSettings aGui = new frmProgramSettings(gProperties);
            aGui.ShowDialog(this);
            try
            {
                Serializer.saveObjectToFile(gPropertiesFile, gProperties);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "ERROR");
            }
        }

        /// <summary>
        /// aIncludeManualTests is false from the Run Tests button and true from the manual tests
        /// button.
        /// </summary>
        private void runTests(bool aIncludeManualTests)
        {
            frmTests aGui = new frmTests(gProperties);
            // Show is modeless, so the test window is visible before runAllTests is called on it.
            aGui.Show(this);
            aGui.runAllTests(aIncludeManualTests);
        }

        private void btnRunTests_Click(object sender, EventArgs e)
        {
            runTests(false);
        }

        private void btnRunManualTests_Click(object sender, EventArgs e)
        {
            runTests(true);
        }

        /// <summary>
        /// Value is set last so it is checked against the new range. A value outside aMin to aMax
        /// makes the ProgressBar throw ArgumentOutOfRangeException.
        /// </summary>
        private void showProgress(int aMin, int aMax, int aValue)
        {
            prgProgress.Minimum = aMin;
            prgProgress.Maximum = aMax;
            prgProgress.Value = aValue;
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            Calibrate aCalibrate = new Calibrate();
            aCalibrate.ReportProgress += showProgress;

            // Baudrate is converted to int here. Calibration and closeUpShop run only if all
            // connections opened.
            if (aCalibrate.openConnections(gProperties.SkyCommPort, Convert.ToInt32(gProperties.Baudrate), gProperties.MinoltaCommPort))
            {
                aCalibrate.calibrateSystem();
                aCalibrate.closeUpShop();
            }
        }

        private void btnLoadCalibration_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();
            aDialog.Filter = "Calibration Files (*.lut)|*.lut|All files (*.*)|*.*";
            if (aDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Calibrate aCalibrate = new Calibrate();
            aCalibrate.ReportProgress += showProgress;

            // Opens only the unit's port, because the data comes from the chosen .lut file and no
            // Minolta port is passed.
            if (aCalibrate.openConnections(gProperties.SkyCommPort, Convert.ToInt32(gProperties.Baudrate)))
            {
                // Data is written to the unit only if the file was read. closeUpShop runs in
                // either case once the port is open.
                if (aCalibrate.readCalibrationFromFileName(aDialog.FileName))
                {
                    aCalibrate.writeAllCalibrationDataToCS();
                }
                aCalibrate.closeUpShop();
            }
        }

        private void btnUpgradeFirmware_Click(object sender, EventArgs e)
        {
            SkyInterface aSky = new SkyInterface();

            try
            {
                aSky.openPort(gProperties.SkyCommPort, gProperties.Baudrate);
                // The && means the upload start command is sent only after the switch to the
                // bootloader succeeds.
                if (aSky.switchToBootloader() && aSky.sendBootloaderStartUploadCommand())
                {
                    // The bootloader form uses aSky's own serial port, so aSky stays open until
                    // the upload has finished.
                    frmBootloader aGui = new frmBootloader(aSky.getSerialPortReference());
                    aGui.Show(this);
                    bool lResult = aGui.runUploader(gProperties.UpgradeFirmwareFile);
                    aGui.Close();
                    if (lResult)
                    {
                        MessageBox.Show("Firmware upgraded from " + gProperties.UpgradeFirmwareFile, "SUCCESS");
                    }
                    else
                    {
                        MessageBox.Show("Firmware upgrade failed", "FAILURE");
                    }
                }
                else
                {
                    MessageBox.Show("Could not start the bootloader", "FAILURE");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "ERROR");
            }
            // Runs after success, failure or a caught exception, and also after openPort itself
            // has thrown.
            aSky.closeUpShop();
        }

        private void btnUpgradeHrd_Click(object sender, EventArgs e)
        {
            OpenFileDialog aDialog = new OpenFileDialog();
            aDialog.Filter = "HRD Firmware (*.bin)|*.bin|All files (*.*)|*.*";
            if (aDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            LorsaNex aTelbelor = new LorsaNex();
            // Talks to the unit over the same SkyCommPort and baud rate as the other actions.
            if (aTelbelor.openPort(gProperties.SkyCommPort, Convert.ToInt32(gProperties.Baudrate)))
            {
                try
                {
                    // The whole file is read into memory first. Errors from reading it or from the
                    // upgrade are shown, and the port is then closed.
                    if (aTelbelor.HRD_upgradeFirmware(File.ReadAllBytes(aDialog.FileName)))
                    {
                        MessageBox.Show("HRD firmware upgraded", "SUCCESS");
                    }
                    else
                    {
                        MessageBox.Show("HRD firmware upgrade failed", "FAILURE");
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "ERROR");
                }
                aTelbelor.closeUpShop();
            }
        }
    }
}
