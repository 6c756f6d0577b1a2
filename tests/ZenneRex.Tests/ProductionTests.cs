/*
 * Runs the production test window frmTests against the bench unit and checks what it shows and
 * logs, and it also calls VortexTest's judging helpers directly. runTests writes a TestParameters
 * file and a one-network radio file, points WIFI_NETWORKS_FILE at that file, and runs the tests
 * while a timer answers frmTests' own prompts and Dialogs answers the program's message boxes.
 * Results are read from frmTests' static name and result labels and from the CSV log that the run
 * writes. Each test gets a fresh temporary directory, which is removed together with its log in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenneRex.Tests
{
    public class ProductionTests
    {
        /// <summary>
        /// These are the sixteen names an automatic run with default parameters must show, compared
        /// as a set.
        /// </summary>
        private static readonly string[] gAutomaticTests = { "FW VERSION", "CALIBRATED", "ETHERNET", "MAC ADDRESS", "VOLTAGE", "TEMPERATURE SENSORS",
            "LOGGED TEMPERATURE SENSORS", "DMX PORTS", "SYNC INPUT", "AMBIENT LIGHT SENSOR", "IMU POSITION SENSOR", "PRODUCT ID CORRECT", "WIFI",
            "HRD SYNC PIN", "LUMEN RADIO", "HRD I2C COMMS" };

        private static DefaultProperties properties(string aPort)
        {
            // A random directory under the temp path keeps each test's parameters and log apart
            // from the others.
            string lDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The upgrade file name sets the version, 1.4.2, that the FW VERSION test compares the
            // unit with.
            return new DefaultProperties { SkyCommPort = aPort, SkyTestPath = lDir, TestParametersFile = Path.Combine(lDir, "TestParameters.xml"),
                UpgradeFirmwareFile = "/fw/Vortex_1.4.2.upg", ThisLocationName = "Line 3" };
        }

        // frmTests names its log SkyTestPath + "\TEST_<serial>.csv"
        private static string logFile(DefaultProperties aProperties)
        {
            // On Linux the backslash is an ordinary character, so this names a file beside
            // SkyTestPath rather than inside it, and removeFiles deletes it on its own before it
            // removes the directory.
            return aProperties.SkyTestPath + "\\TEST_VX00012345.csv";
        }

        private static void removeFiles(DefaultProperties aProperties)
        {
            File.Delete(logFile(aProperties));
            Directory.Delete(aProperties.SkyTestPath, true);
        }

        // Shows frmTests and runs it as the main window does, the default tests enabled but aSwitched switched over. The PC hears the reference network at -40 dBm. frmTests' own YES/NO prompts are
        // answered: the unit is silent (YES), the port LEDs are not all lit (NO). The caller disposes the window.
        private static frmTests runTests(DefaultProperties aProperties, bool aManual, params string[] aSwitched)
        {
            TestParameters lParameters = new TestParameters { PCSelectedBSSID = "020000000001", PCSelectedSSID = "TestBench WiFi 0001" };
            foreach (string lTest in aSwitched)
            {
                // Each name must be a public instance field of TestParameters that holds a bool;
                // its default is read and inverted.
                typeof(TestParameters).GetField(lTest).SetValue(lParameters, !(bool)typeof(TestParameters).GetField(lTest).GetValue(lParameters));
            }
            Serializer.saveObjectToFile(aProperties.TestParametersFile, lParameters);

            string lRadio = Path.GetTempFileName();
            // The single line uses the radio file's format: the selected BSSID and SSID, RSSI −40,
            // link quality 90 and 2412000 kHz.
            File.WriteAllText(lRadio, "020000000001,TestBench WiFi 0001,-40,90,2412000\n");
            string lOldRadio = Environment.GetEnvironmentVariable("WIFI_NETWORKS_FILE");
            // The old value is kept so the finally block can restore it even when the run throws.
            Environment.SetEnvironmentVariable("WIFI_NETWORKS_FILE", lRadio);

            frmTests lGui = new frmTests(aProperties);
            // A Windows Forms timer raises Tick on the UI thread only while messages are being
            // processed, so it can answer only while runAllTests is pumping messages.
            Timer lOperator = new Timer { Interval = 100 };
            lOperator.Tick += (s, e) =>
            {
                // A visible btnOK means frmTests is waiting for YES or NO, and the message text
                // decides which button is clicked.
                if (lGui.Controls.Find("btnOK", true)[0].Visible)
                {
                    bool lSilent = lGui.Controls.Find("lblTestMessage", true)[0].Text.Contains("SILENT");
                    ((Button)lGui.Controls.Find(lSilent ? "btnOK" : "btnNO", true)[0]).PerformClick();
                }
            };
            try
            {
                lGui.Show();
                lOperator.Start();
                lGui.runAllTests(aManual);
                return lGui;
            }
            finally
            {
                // The window is returned still open; only the timer, the environment variable and
                // the radio file are cleaned up here.
                lOperator.Dispose();
                Environment.SetEnvironmentVariable("WIFI_NETWORKS_FILE", lOldRadio);
                File.Delete(lRadio);
            }
        }

        // Test name -> result as shown
        private static Dictionary<string, string> shown()
        {
            // The 24 label slots are static on frmTests. Empty names are skipped, and a name shown
            // twice would make ToDictionary throw.
            return Enumerable.Range(0, 24).Where(i => frmTests.gTestName[i].Text != "").ToDictionary(i => frmTests.gTestName[i].Text, i => frmTests.gTestResult[i].Text);
        }

        [Fact]
        public void AutomaticRunPassesEveryEnabledTestAndLogsInfoAndResults()
        {
            DefaultProperties lProperties = properties(Bench.UnitPort);
            try
            {
                using (Dialogs lDialogs = new Dialogs())
                using (runTests(lProperties, false))
                {
                    // An automatic run must raise the Lumen link prompt.
                    Assert.True(lDialogs.Saw("PREPARE LUMEN LINK"));
                    Dictionary<string, string> lShown = shown();
                    Assert.Equal(gAutomaticTests.OrderBy(n => n), lShown.Keys.OrderBy(n => n));
                    Assert.All(lShown.Values, r => Assert.StartsWith("PASS", r));
                    // The unit's −45 dBm comes from its own scan, and the PC's −40 dBm comes from
                    // the radio file that runTests writes.
                    Assert.Equal("PASS Vortex -45 dBm, PC -40 dBm (TestBench WiFi 0001)", lShown["WIFI"]);
                }
                string lLog = File.ReadAllText(logFile(lProperties));
                // Log lines are matched together with their surrounding newlines, so the whole
                // line must match.
                Assert.Contains("\nSERIAL NUMBER,VX00012345\n", lLog);
                Assert.Contains("\nFIRMWARE VERSION,1.4.2\nRUN HOURS,1234\nLAMP HOURS,567\nCALIBRATION DATE,", lLog);
                Assert.Contains("\nMAX LOGGED TEMPERATURES,45.0,44.0,44.5,45.0,45.5,44.0,44.5,45.0,45.5\n", lLog);
                Assert.All(gAutomaticTests, n => Assert.Contains("\n" + n + ",PASS", lLog));
                Assert.Contains("\nVOLTAGE,PASS,24.0V\n", lLog);
            }
            finally
            {
                removeFiles(lProperties);
            }
        }

        [Fact]
        public void AutomaticRunShowsTheReasonOfAFailureAndTheErrorOfNoUnit()
        {
            DefaultProperties lProperties = properties(Bench.UnitPort);
            try
            {
                // For this run only, the unit reports 12.0 V, which lies below the 22.0–26.0 V
                // range, while the other tests must still pass.
                using (Bench.Set("voltage=12.0"))
                using (new Dialogs())
                using (runTests(lProperties, false))
                {
                    Assert.Equal("FAIL - 12.0V outside 22.0-26.0V", shown()["VOLTAGE"]);
                    Assert.Equal("PASS", shown()["FW VERSION"]);
                }
                Assert.Contains("\nVOLTAGE,FAIL,12.0V outside 22.0-26.0V\n", File.ReadAllText(logFile(lProperties)));

                // Nothing answers on the meter's port
                lProperties.SkyCommPort = Bench.MeterPort;
                using (Dialogs lDialogs = new Dialogs())
                using (frmTests lGui = runTests(lProperties, false))
                {
                    // Exactly one prompt may appear, the no-reply error; no slot may show a test,
                    // and the exit button must be left visible.
                    Assert.Equal(new[] { "ERROR: No reply from unit" }, lDialogs.Seen);
                    Assert.Empty(shown());
                    Assert.True(lGui.Controls.Find("btnExit", true)[0].Visible);
                }
            }
            finally
            {
                removeFiles(lProperties);
            }
        }

        [Fact]
        public void ManualRunTakesTheOperatorsAnswersAndChecksKeysFansPortsAndPower()
        {
            DefaultProperties lProperties = properties(Bench.UnitPort);
            try
            {
                // Every LED channel lit but channel 5; with Show DMX and restore defaults, 26 tests for 24 places on screen
                using (Dialogs lDialogs = new Dialogs((c, t) => (c == "LED CHANNELS") ? (t.Contains("CHANNEL 5") ? "No" : "Yes") : "OK"))
                using (frmTests lGui = runTests(lProperties, true, "ShowDmxRunTest", "AutoRestoreDefaultsTest"))
                {
                    // LED CHANNELS prompts are answered No only when their text names channel 5,
                    // so that channel must be the one reported as not lit, out of six such
                    // prompts.
                    Assert.True(lGui.Controls.Find("lblComplete", true)[0].Visible);
                    Assert.Equal(6, lDialogs.Seen.Count(s => s.StartsWith("LED CHANNELS")));
                    Assert.True(lDialogs.Saw("KEYPAD"));
                    Dictionary<string, string> lShown = shown();
                    Assert.Equal("FAIL - Channel not lit: 5", lShown["LED CHANNELS"]);
                    Assert.Equal("PASS", lShown["DRIVER NOISE"]);
                    // PORT PINS fails because runTests answers NO to every frmTests prompt that
                    // does not mention SILENT.
                    Assert.Equal("FAIL", lShown["PORT PINS"]);
                    foreach (string lTest in new[] { "KEYPAD", "FANS", "NO FANS", "DMX/ACCESSORY PORT PINS", "48V DC POWER" })
                    {
                        Assert.Equal("PASS", lShown[lTest]);
                    }
                    // SHOW DMX is left out of the pass check because the log records it as not
                    // installed.
                    Assert.All(lShown.Where(p => p.Key != "LED CHANNELS" && p.Key != "PORT PINS" && p.Key != "SHOW DMX"), p => Assert.StartsWith("PASS", p.Value));
                }
                string lLog = File.ReadAllText(logFile(lProperties));
                Assert.Contains("\nSHOW DMX,FAIL,Show DMX not installed\n", lLog);
                // RESTORE DEFAULTS must come directly after HRD I2C COMMS in the log.
                Assert.Contains("\nHRD I2C COMMS,PASS\nRESTORE DEFAULTS,PASS", lLog);
                Assert.Contains("\nFAN 1 SPEED,2400\nFAN 2 SPEED,2450\nFAN 3 SPEED,2380\nFAN 4 SPEED,2420\nFANS,PASS\n", lLog);
                Assert.Contains("\n48V DC POWER,PASS,48.1V\n", lLog);

                // The unit is left with its LEDs off, key test ended, fans on
                string[] lCommands = File.ReadAllLines(Bench.Received("commands.log"));
                // Only the last command of each kind is checked, so any on or off states earlier
                // in the run do not matter.
                Assert.Equal("ledch 255", lCommands.Last(c => c.StartsWith("ledch")));
                Assert.Equal("keytest 0", lCommands.Last(c => c.StartsWith("keytest")));
                Assert.Equal("fans 1", lCommands.Last(c => c.StartsWith("fans")));
            }
            finally
            {
                removeFiles(lProperties);
            }
        }

        [Theory]
        [InlineData("Selected", "020000000001", -40, "PASS,-45 dBm")]
        [InlineData("Selected", "020000000001", -25, "FAIL,20 dB below PC (limit 15 dB)")]
        [InlineData("Selected", "020000000001", null, "FAIL,PC does not see 020000000001")]
        [InlineData("Selected", "0200000000FF", -40, "FAIL,Unit does not see 0200000000FF")]
        [InlineData("MaxPower", "020000000001", -25, "PASS,-30 dBm")]
        [InlineData("Auto", "020000000001", -25, "FAIL,20 dB below PC (limit 15 dB)")]
        [InlineData("Auto", "0200000000FF", null, "PASS,-30 dBm")]
        public void WifiReferenceFollowsTheWorkMode(string aWorkMode, string aSelectedBssid, int? aPcRssi, string aExpected)
        {
            // Each unit scan entry is BSSID, SSID and RSSI. The second SSID contains a comma, yet
            // that entry must still yield −30 dBm.
            List<string> lUnitScan = new List<string> { "020000000001,TestBench WiFi 0001,-45", "020000000002,Office, 2nd floor,-30" };

            // In Selected mode the unit's −45 dBm is compared with the PC's reading: against −40
            // it is 5 dB lower and passes, against −25 it is 20 dB lower than a 15 dB limit and
            // fails. MaxPower judges the strongest unit network, −30 dBm, on its own. In these
            // rows Auto follows Selected when the PC sees the chosen network and falls back to the
            // strongest network when it does not.
            string lResult = VortexTest.judgeWifiSignal(aWorkMode, aSelectedBssid, lUnitScan, aPcRssi);

            // Only the verdict and reason before " Vortex" are compared; the detail after it is
            // ignored.
            Assert.Equal(aExpected, lResult.Substring(0, lResult.IndexOf(" Vortex")));
        }

        [Fact]
        public void WifiFailsBelowTheMinimumSignalEvenCloseToThePc()
        {
            List<string> lUnitScan = new List<string> { "020000000001,TestBench WiFi 0001,-80" };

            // The unit is only 2 dB below the PC, yet −80 dBm is under the −75 dBm floor, so the
            // result fails and repeats the reason after the detail.
            Assert.Equal("FAIL,-80 dBm below -75 dBm Vortex -80 dBm, PC -78 dBm (TestBench WiFi 0001): -80 dBm below -75 dBm",
                VortexTest.judgeWifiSignal("Selected", "020000000001", lUnitScan, -78));
            // In MaxPower mode with no PC reading, the detail names the strongest network instead
            // of giving a PC value.
            Assert.StartsWith("FAIL,-80 dBm below -75 dBm Vortex -80 dBm (TestBench WiFi 0001 strongest)", VortexTest.judgeWifiSignal("MaxPower", "", lUnitScan, null));
        }

        [Fact]
        public void FirmwareVersionIsTheLastPartOfTheUpgradeFileName()
        {
            // The version is the text after the last underscore in the file name, without its
            // extension, and either slash works as a separator; an underscore found only in a
            // directory, as in /fw_1/, gives an empty string.
            Assert.Equal("1.4.2", VortexTest.getVersionFromFileName(@"C:\fw\Vortex_1.4.2.upg"));
            Assert.Equal("1.4.2", VortexTest.getVersionFromFileName("/fw/Vortex_1.4.2.upg"));
            Assert.Equal("2.10.0", VortexTest.getVersionFromFileName(@"\\server\fw_files/Vortex_Main_2.10.0.upg"));
            Assert.Equal("", VortexTest.getVersionFromFileName("/fw_1/Vortex.upg"));
            Assert.Equal("", VortexTest.getVersionFromFileName(""));

            Func<string, string> lTestWith = aFile =>
            {
                VortexTest lTest = new VortexTest(new TestParameters { UpgradeFirmwareFile = aFile });
                lTest.connectToSky(Bench.UnitPort);
                try
                {
                    return lTest.testFWVersion();
                }
                finally
                {
                    lTest.closeUpShop();
                }
            };
            // testFWVersion compares the unit's 1.4.2 with the version taken from the file name,
            // and when the name holds no version it reports the name in quotes.
            Assert.Equal("PASS,1.4.2", lTestWith("/fw/Vortex_1.4.2.upg"));
            Assert.Equal("FAIL,Unit has 1.4.2 expected 1.4.3", lTestWith(@"C:\fw\Vortex_1.4.3.upg"));
            Assert.Equal("FAIL,No version in firmware file name ''", lTestWith(""));
        }
    }
}
