/*
 * Dialog that chooses which production tests run and sets a few options for all tests. The
 * constructor loads TestParameters from the file named by DefaultProperties and ticks one box per
 * field. Save copies every box back into those fields and writes the same file. Cancel closes
 * without writing anything. The WiFi network button opens a second dialog and hands it the same
 * properties and parameters.
 */
using System;
using System.Windows.Forms;
using PrileBex;

namespace ZenneRex
{
    public partial class frmChooseTests : Form
    {
        /// <summary>
        /// Supplies TestParametersFile, the path used both to load the parameters and to save them.
        /// </summary>
        DefaultProperties gProperties;
        /// <summary>
        /// Public, so whoever opened the dialog can read the parameters after it closes.
        /// </summary>
        public TestParameters gTestParams;

        public frmChooseTests(DefaultProperties aProperties)
        {
            InitializeComponent();

            gProperties = aProperties;
            try
            {
                // Any exception during the read, such as a missing or unreadable file, falls back
                // to a new TestParameters, so the dialog always opens.
                gTestParams = (TestParameters)Serializer.readObjectFromFile(gProperties.TestParametersFile, new TestParameters());
            }
            catch (Exception)
            {
                gTestParams = new TestParameters();
            }
            // Must run after InitializeComponent has created the boxes and after gTestParams has
            // been set.
            showParameters();
        }

        /// <summary>
        /// Ticks the boxes of the tests that run
        /// </summary>
        private void showParameters()
        {
            // Each box maps one to one to a field. saveParameters must mirror this mapping, so a
            // new test needs a line in both methods.
            chkFWVersion.Checked = gTestParams.FWVersionRunTest;
            chkCalibrate.Checked = gTestParams.CalibrateRunTest;
            chkPing.Checked = gTestParams.PingRunTest;
            chkMacAdd.Checked = gTestParams.MacAddRunTest;
            chkVolt.Checked = gTestParams.VoltRunTest;
            chkTemp.Checked = gTestParams.TempRunTest;
            chkLogTemp.Checked = gTestParams.LogTempRunTest;
            chkRS485.Checked = gTestParams.RS485RunTest;
            chkShowDmx.Checked = gTestParams.ShowDmxRunTest;
            chkSync.Checked = gTestParams.SyncRunTest;
            chkALS.Checked = gTestParams.ALSRunTest;
            chkIMUSensor.Checked = gTestParams.IMUSensorRunTest;
            chkHardwareId.Checked = gTestParams.HardwareIdRunTest;
            chkWifiSignal.Checked = gTestParams.WifiSignalRunTest;
            chkHrdSycnPin.Checked = gTestParams.HrdSycnPinRunTest;
            chkHrdI2C.Checked = gTestParams.HrdI2CRunTest;
            chkLumenRadio.Checked = gTestParams.LumenRadioRunTest;
            chkLedChannels.Checked = gTestParams.LedChannelsRunTest;
            chkNoisyElectronics.Checked = gTestParams.NoisyElectronicsRunTest;
            chkPortLeds.Checked = gTestParams.PortLedsRunTest;
            chkButtons.Checked = gTestParams.ButtonsRunTest;
            chkFans.Checked = gTestParams.FansRunTest;
            chkNoFans.Checked = gTestParams.NoFansRunTest;
            chkRS485_SYNC_Loopback.Checked = gTestParams.RS485_SYNC_LoopbackRunTest;
            chkDcPower.Checked = gTestParams.DcPowerRunTest;
            // The last three boxes hold settings for the whole run rather than turning single
            // tests on or off.
            chkHighSpeedModeOn.Checked = gTestParams.HighSpeedModeOnForAllTests;
            chkDisableWirelessDmx.Checked = gTestParams.DisableWirelessDmxForAllTests;
            chkAutoRestoreDefaults.Checked = gTestParams.AutoRestoreDefaultsTest;
        }

        /// <summary>
        /// Copies the boxes back into the test parameters
        /// </summary>
        private void saveParameters()
        {
            // Reads the same boxes that showParameters fills, in the same order.
            gTestParams.FWVersionRunTest = chkFWVersion.Checked;
            gTestParams.CalibrateRunTest = chkCalibrate.Checked;
            gTestParams.PingRunTest = chkPing.Checked;
            gTestParams.MacAddRunTest = chkMacAdd.Checked;
            gTestParams.VoltRunTest = chkVolt.Checked;
            gTestParams.TempRunTest = chkTemp.Checked;
            gTestParams.LogTempRunTest = chkLogTemp.Checked;
            gTestParams.RS485RunTest = chkRS485.Checked;
            gTestParams.ShowDmxRunTest = chkShowDmx.Checked;
            gTestParams.SyncRunTest = chkSync.Checked;
            gTestParams.ALSRunTest = chkALS.Checked;
            gTestParams.IMUSensorRunTest = chkIMUSensor.Checked;
            gTestParams.HardwareIdRunTest = chkHardwareId.Checked;
            gTestParams.WifiSignalRunTest = chkWifiSignal.Checked;
            gTestParams.HrdSycnPinRunTest = chkHrdSycnPin.Checked;
            gTestParams.HrdI2CRunTest = chkHrdI2C.Checked;
            gTestParams.LumenRadioRunTest = chkLumenRadio.Checked;
            gTestParams.LedChannelsRunTest = chkLedChannels.Checked;
            gTestParams.NoisyElectronicsRunTest = chkNoisyElectronics.Checked;
            gTestParams.PortLedsRunTest = chkPortLeds.Checked;
            gTestParams.ButtonsRunTest = chkButtons.Checked;
            gTestParams.FansRunTest = chkFans.Checked;
            gTestParams.NoFansRunTest = chkNoFans.Checked;
            gTestParams.RS485_SYNC_LoopbackRunTest = chkRS485_SYNC_Loopback.Checked;
            gTestParams.DcPowerRunTest = chkDcPower.Checked;
            gTestParams.HighSpeedModeOnForAllTests = chkHighSpeedModeOn.Checked;
            gTestParams.DisableWirelessDmxForAllTests = chkDisableWirelessDmx.Checked;
            gTestParams.AutoRestoreDefaultsTest = chkAutoRestoreDefaults.Checked;
        }

        private void btnWiFiNetwork_Click(object sender, EventArgs e)
        {
            // ShowDialog(this) blocks until the WiFi dialog closes, and using then disposes it.
            using (FormWiFiNetwork aGui = new FormWiFiNetwork(gProperties, gTestParams))
            {
                aGui.ShowDialog(this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs before the write so the file gets the boxes as they are now.
            saveParameters();
            try
            {
                Serializer.saveObjectToFile(gProperties.TestParametersFile, gTestParams);
            }
            catch (Exception er)
            {
                // If the write fails, the error is shown and the form still closes. gTestParams
                // already holds the new values in memory.
                MessageBox.Show(er.Message);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Does not call saveParameters, so neither gTestParams nor the file takes the box
            // changes.
            Close();
        }
    }
}
