/*
 * Runs a sequence of hardware checks on one connected unit through a VortexTest object and reports
 * every outcome in three places: on the paired name and result labels, as comma-separated lines
 * appended to a log file named after the unit's serial number, and as text kept for a printed
 * report. The constructor maps the 24 designer label pairs into index-addressed arrays and loads
 * the test parameters that decide which tests run. runAllTests connects, records the unit's
 * information, then runs each enabled test in a fixed order; each test takes the next free label
 * slot. Two manual checks wait in loops until the YES or NO click handler sets a shared flag. The
 * print button joins the three accumulated report strings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace ZenneRex
{
    public partial class frmTests : Form
    {

        /// <summary>
        /// Supplies file paths, the comm port and the location name. It must be assigned in the
        /// constructor before anything reads it.
        /// </summary>
        DefaultProperties gProperties = null;
        /// <summary>
        /// Starts as a fresh instance. If reading the file throws, this default object is the one
        /// written back to disk.
        /// </summary>
        private TestParameters gTestParameters = new TestParameters();
        /// <summary>
        /// Signature of a parameterless check that returns its result string.
        /// </summary>
        public delegate string testToRun();

        /// <summary>
        /// Static, so every frmTests instance shares one pair of arrays. Constructing a second form
        /// replaces the labels the first one wrote to.
        /// </summary>
        public static Label[] gTestName;
        public static Label[] gTestResult;

        /// <summary>
        /// Number of label slots filled in the arrays. Tests whose index reaches this value are
        /// logged and reported but not shown on screen.
        /// </summary>
        private int gNumberTest;
        /// <summary>
        /// Set only by the YES and NO click handlers. The manual tests clear both flags, then wait
        /// for either one to become true.
        /// </summary>
        private bool gYESclicked;
        private bool gNOclicked;

        /// <summary>
        /// Report text grows by appending only, and nothing here clears it. Running the tests twice
        /// on one form therefore prints both runs.
        /// </summary>
        private string printInfo = "";
        private string printFailedTests = "";
        private string printPassedTests = "";

        public frmTests(DefaultProperties aProperties)
        {
            // Has to run first, because the label fields it creates are copied into the arrays
            // just below.
            InitializeComponent();

            // Use these as default:

            gProperties = aProperties;

            // Sized 25, but only indices 0 to 23 are filled, so index 24 stays null. gNumberTest
            // limits use to the filled slots.
            gTestName = new Label[25];
            gTestResult = new Label[25];

            gTestName[0] = this.lblName1;
            gTestName[1] = this.lblName2;
            gTestName[2] = this.lblName3;
            gTestName[3] = this.lblName4;
            gTestName[4] = this.lblName5;
            gTestName[5] = this.lblName6;
            gTestName[6] = this.lblName7;
            gTestName[7] = this.lblName8;
            gTestName[8] = this.lblName9;
            gTestName[9] = this.lblName10;
            gTestName[10] = this.lblName11;
            gTestName[11] = this.lblName12;
            gTestName[12] = this.lblName13;
            gTestName[13] = this.lblName14;
            gTestName[14] = this.lblName15;
            gTestName[15] = this.lblName16;
            gTestName[16] = this.lblName17;
            gTestName[17] = this.lblName18;
            gTestName[18] = this.lblName19;
            gTestName[19] = this.lblName20;
            gTestName[20] = this.lblName21;
            gTestName[21] = this.lblName22;
            gTestName[22] = this.lblName23;
            gTestName[23] = this.lblName24;

            gTestResult[0] = this.lblResult1;
            gTestResult[1] = this.lblResult2;
            gTestResult[2] = this.lblResult3;
            gTestResult[3] = this.lblResult4;
            gTestResult[4] = this.lblResult5;
            gTestResult[5] = this.lblResult6;
            gTestResult[6] = this.lblResult7;
            gTestResult[7] = this.lblResult8;
            gTestResult[8] = this.lblResult9;
            gTestResult[9] = this.lblResult10;
            gTestResult[10] = this.lblResult11;
            gTestResult[11] = this.lblResult12;
            gTestResult[12] = this.lblResult13;
            gTestResult[13] = this.lblResult14;
            gTestResult[14] = this.lblResult15;
            gTestResult[15] = this.lblResult16;
            gTestResult[16] = this.lblResult17;
            gTestResult[17] = this.lblResult18;
            gTestResult[18] = this.lblResult19;
            gTestResult[19] = this.lblResult20;
            gTestResult[20] = this.lblResult21;
            gTestResult[21] = this.lblResult22;
            gTestResult[22] = this.lblResult23;
            gTestResult[23] = this.lblResult24;
            
            // Must match the count of filled array entries, since every bounds check compares
            // against this value.
            gNumberTest = 24;

            gYESclicked = false;
            gNOclicked = false;

            // Clears the designer's placeholder "Temperature Sensors" and "PASS" text so unused
            // rows show blank.
            for (int x = 0; x < gNumberTest; x++)
            {
                gTestName[x].Text = "";
                gTestResult[x].Text = "";
            }
            lblComplete.Visible = false;

            try
            {
                // Replaces the default object with whatever the file returns. On an exception the
                // assignment never happens, and the catch saves the defaults instead.
                gTestParameters = (TestParameters)Serializer.readObjectFromFile(gProperties.TestParametersFile, gTestParameters);
                // A stored BSSID equal to this marker is overwritten with the fixed BSSID, SSID
                // and work mode shown below. The result is saved, and the operator is told that
                // defaults were restored.
                if (gTestParameters.PCSelectedBSSID == "NOT EXIST-BSSID")
                {
                    // Set to new setting:
                    gTestParameters.PCSelectedBSSID = "020000000001";
                    gTestParameters.PCSelectedSSID = "TestBench WiFi 0001";
                    gTestParameters.WorkMode = "Selected";
                    Serializer.saveObjectToFile(gProperties.TestParametersFile, gTestParameters);
                    MessageBox.Show("WiFiSSID update\n\n\rDefault Test Parameters Restored", "TEST PARAMETERS RESTORED");
                }
            }
            catch (Exception ex)
            {
                // Writes the untouched default TestParameters to the file so the next load starts
                // from them. The exception message is then shown to the operator.
                Serializer.saveObjectToFile(gProperties.TestParametersFile, gTestParameters);
                MessageBox.Show(ex.Message + "\n\n\rDefault Test Parameters Restored", "TEST PARAMETERS RESTORED");
            }
            // Copied after any save in this constructor, so the file written here does not carry
            // this value. It only lives in memory for this run.
            gTestParameters.UpgradeFirmwareFile = gProperties.UpgradeFirmwareFile;
        }

        /// <summary>
        /// Appends the raw line to the log, then reformats it for the report. For example,
        /// "\nVOLTAGE,FAIL,low,11.2" becomes "\nVOLTAGE: FAIL - low, 11.2". The leading newline
        /// stays part of the name, so each report entry starts on its own line.
        /// </summary>
        public void updateLogFileAndPrintReportText(string logFile, string textToAdd)
        {
            File.AppendAllText(logFile, textToAdd);
            
            int t;
            // At least one comma is required. Without it theItems[1] throws
            // IndexOutOfRangeException.
            String[] theItems = textToAdd.Split(',');
            String testName = theItems[0];
            textToAdd = testName + ": " + theItems[1];  // Result e.g. PASS/FAIL
            if (theItems.Length > 2)
            {
                textToAdd = textToAdd + " - " + theItems[2];  // e.g reason for test failure 
                for (t = 3; t < theItems.Length; t++)
                {
                    textToAdd = textToAdd + ", " + theItems[t];
                }
            }

            // Only an exact "PASS" counts as passed. Any other result, including "TEST NOT RUN",
            // lands in the failed section of the report.
            if (theItems[1] == "PASS")
            {
                printPassedTests = printPassedTests + textToAdd;
            }
            else
            {
                printFailedTests = printFailedTests + textToAdd;
            }
        }

        /// <summary>
        /// Same reformatting as updateLogFileAndPrintReportText, but the result goes into the info
        /// section of the report. Every comma in the value splits it. For example, "\nMAX LOGGED
        /// TEMPERATURES,40,41,42" prints as "...: 40 - 41, 42".
        /// </summary>
        public void updateLogFileAndPrintReportText_Info(string logFile, string textToAdd)
        {
            File.AppendAllText(logFile, textToAdd);

            int t;
            String[] theItems = textToAdd.Split(',');
            String testName = theItems[0];
            textToAdd = testName + ": " + theItems[1];  // Result e.g. PASS/FAIL
            if (theItems.Length > 2)
            {
                textToAdd = textToAdd + " - " + theItems[2];  // e.g reason for test failure 
                for (t = 3; t < theItems.Length; t++)
                {
                    textToAdd = textToAdd + ", " + theItems[t];
                }

            }

            printInfo = printInfo + textToAdd;
            // Trim drops the leading "\n\n" so the name compares cleanly. The serial number line
            // is written first in runAllTests, so this extra line break separates it from the rest
            // of the info.
            if (testName.Trim() == "SERIAL NUMBER")  
            { 
                printInfo = printInfo + "\r\n";
            }
        }


        /// <summary>
        /// Shows only the first field of a comma-separated result and colours it. Green is used
        /// only for an exact "PASS"; anything else is red. There is no bounds check on testNumber
        /// here, unlike the other overloads.
        /// </summary>
        public void updateTestOnScreen(int testNumber, string testResult)
        {
            String[] theItems = testResult.Split(',');
            gTestResult[testNumber].Text = theItems[0];

            // Set text colour to match current test status
            if (theItems[0] == "PASS")
            {
                gTestResult[testNumber].ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                gTestResult[testNumber].ForeColor = System.Drawing.Color.Red;
            } 
            
        }
        /// <summary>
        /// Records a finished test. The label shows the result plus, on failure, the first detail
        /// field, for example "FAIL - low". The log and report receive every field.
        /// </summary>
        public void updateTestOnScreenAndLogfile(string testName, int testNumber, string testResult, string logFile)
        {
            // Indexes at or beyond the 24 label slots are still logged and reported, so enabling
            // more tests than there are rows loses nothing from the file.
            if (testNumber >= gNumberTest)
            {
                // No label left on screen for this test: log and report it only
                updateLogFileAndPrintReportText(logFile, "\n" + testName + "," + testResult);
                return;
            }

            String[] theItems = testResult.Split(',');

            gTestName[testNumber].Text = testName;

            // The log line is built from the raw fields before the label text is decorated, so the
            // " - " added below never reaches the file.
            string textToAdd = "\n" + testName + "," + theItems[0] ;         
            gTestResult[testNumber].Text = theItems[0];
            
            // Set text colour to match current test status
            if (theItems[0] == "PASS")
            {
                gTestResult[testNumber].ForeColor = System.Drawing.Color.Green;

                // On a pass, any extra fields go to the log only; the label stays exactly "PASS".
                // runAllTests relies on this in the WiFi block.
                if (theItems.Length > 1)
                {
                    for (int t = 1; t < theItems.Length; t++)
                    {
                        textToAdd = textToAdd + "," + theItems[t];
                    }
                }
            }
            else
            {
                gTestResult[testNumber].ForeColor = System.Drawing.Color.Red;
                if (theItems.Length > 1)
                {
                    // Only the first detail field is shown on screen, to keep the row short. The
                    // loop below still logs every field.
                    gTestResult[testNumber].Text = gTestResult[testNumber].Text + " - " + theItems[1];
                    for (int t = 1; t < theItems.Length; t++)
                    {
                        textToAdd = textToAdd + "," + theItems[t];
                    }
                }
            }

            updateLogFileAndPrintReportText(logFile, textToAdd);
        }
        /// <summary>
        /// Marks a test as in progress with black "TESTING..." before it runs. An index past the
        /// label slots is ignored silently.
        /// </summary>
        public void updateTestOnScreen(string testName, int testNumber)
        {
            if (testNumber >= gNumberTest)
            {
                return;
            }
            gTestName[testNumber].Text = testName;
            gTestResult[testNumber].Text = "TESTING...";
            gTestResult[testNumber].ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Manual check in which the operator confirms the port LEDs by clicking YES or NO. It
        /// returns "PASS" for YES and "FAIL" for NO.
        /// </summary>
        private string testAllPortLEDS(VortexTest aTest)
        {
            if (gTestParameters.PortLedsRunTest == false)
            {
                return "TEST NOT RUN";
            }
            else
            {
                // Both flags are cleared so that a click left over from an earlier manual test
                // cannot end this wait at once.
                gYESclicked = false;
                gNOclicked = false;

                btnNO.Visible = true;
                btnOK.Visible = true;
                lblTestMessage.Text = "ARE ALL LED'S ON TEST BOX ILLUMINATED, FOR EACH PLUG CONNECTED?";
                lblTestMessage.Visible = true;

                // Its return value is discarded. The call only puts the unit into the state the
                // operator is asked to inspect.
                aTest.testSyncInput();

                // Runs on the UI thread. Application.DoEvents lets the YES and NO clicks be
                // processed; without it the flags could never change and the loop would not end.
                while (!gYESclicked && !gNOclicked)
                {
                    aTest.getFirmwareVersion();
                    Application.DoEvents();
                }
                btnNO.Visible = false;
                btnOK.Visible = false;
                lblTestMessage.Visible = false;

                if (gYESclicked == true)
                {
                    return "PASS";
                }
                else
                {
                    return "FAIL";
                }
            }
        }

        /// <summary>
        /// Manual check in which the operator listens for driver noise while the output ramps. It
        /// returns "PASS" on YES and "FAIL" on NO.
        /// </summary>
        private string testDriverNoise(VortexTest aTest)
        {
            if (gTestParameters.NoisyElectronicsRunTest == false)
            {
                return "TEST NOT RUN";
            }
            else
            {
                Int32 stepInterval = 5;
                float incAmount;

                gYESclicked = false;
                gNOclicked = false;

                btnNO.Visible = true;
                btnOK.Visible = true;
                lblTestMessage.Text = "LISTEN TO UNIT - IS IT SILENT (NO AUDIBLE NOISE)?";
                lblTestMessage.Visible = true;

                // Turning the output on before the loop gives the ramp something to drive while
                // the operator listens.
                aTest.turnOnSky();

                while (!gYESclicked && !gNOclicked)
                {
                    // Each step is 1/20 = 0.05, repeated every 5 ms until one of the flags is set.
                    incAmount = (float)1 / (float)20;
                    aTest.rampBrightness(incAmount);
                    Thread.Sleep(stepInterval);
                }

                // The output is turned off and the colour mode reset before the buttons are
                // hidden, so the unit is left in its normal state whichever answer was given.
                aTest.turnOffSky();
                aTest.setSkyToNormalColourMode();

                btnNO.Visible = false;
                btnOK.Visible = false;
                lblTestMessage.Visible = false;

                if (gYESclicked == true)
                {
                    return "PASS";
                }
                else
                {
                    return "FAIL";
                }
            }
        }
        
        /// <summary>
        /// Connects, records the unit information, then runs each enabled test in a fixed order.
        /// Every test marks its row as testing, runs, records the result and advances testIndex.
        /// Rows are therefore packed with no gaps for disabled tests. aIncludeManualTests gates the
        /// block of operator-assisted and fixture tests.
        /// </summary>
        public void runAllTests(bool aIncludeManualTests)
        {
            // Created outside the try so the catch block can still turn the unit off and close it
            // after a failure.
            VortexTest thisTest = new VortexTest(gTestParameters);

            try
            {
                VortexTestDetails testDetails = new VortexTestDetails();
                String testResult;
                int testIndex = 0;
                // Start up test
                thisTest.connectToSky(gProperties.SkyCommPort);
                // Fills testDetails in place. The serial number read here names the log file, so
                // this must come before any logging.
                thisTest.getVortexInformation(ref testDetails);
                // For example, a test path of "C:\Tests" and a serial of " 123 " give
                // "C:\Tests\TEST_123.csv". Lines are appended, so repeated runs on one unit share
                // a file.
                String logFile = gProperties.SkyTestPath + "\\TEST_" + testDetails.SerialNumber.Trim() + ".csv";

                // Written first so that its extra line break in the info writer separates it from
                // the other info lines.
                updateLogFileAndPrintReportText_Info(logFile, "\n\nSERIAL NUMBER," + testDetails.SerialNumber);
                // Month, day, hour and minute are not zero-padded, so single-digit values stay one
                // digit.
                updateLogFileAndPrintReportText_Info(logFile, "\nTEST DATE," + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString());
                updateLogFileAndPrintReportText_Info(logFile, "\nTEST TIME," + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString());
                updateLogFileAndPrintReportText_Info(logFile, "\nTEST LOCATION," + gProperties.ThisLocationName );

                updateLogFileAndPrintReportText_Info(logFile, "\nFIRMWARE VERSION," + testDetails.FirmwareVersion);
                updateLogFileAndPrintReportText_Info(logFile, "\nRUN HOURS," + testDetails.RunHours.ToString());
                updateLogFileAndPrintReportText_Info(logFile, "\nLAMP HOURS," + testDetails.LampHours.ToString());
                updateLogFileAndPrintReportText_Info(logFile, "\nCALIBRATION DATE," + testDetails.CalibrationDate);
                // The comma separator makes each temperature its own field in the log line.
                updateLogFileAndPrintReportText_Info(logFile, "\nMAX LOGGED TEMPERATURES," + testDetails.getMaxLogTempsString(",", true));

                this.lblFirmwareVer.Text = testDetails.FirmwareVersion;
                this.lblSerialNo.Text = testDetails.SerialNumber;
                this.lblRunHours.Text = testDetails.RunHours.ToString();
                this.lblLampHours.Text = testDetails.LampHours.ToString();
                // The legend names the order of the values: an average, then sensors 1 to 8.
                this.lblMaxLoggedTemps.Text = testDetails.getMaxLogTempsString(", ", false) + "   (Avg, 1, 2, 3, 4, 5, 6, 7, 8)";


                // Any reply other than "OK" only shows a message box; testing continues either
                // way. The mode is turned back off near the end.
                if (gTestParameters.HighSpeedModeOnForAllTests) 
                {
                    testResult = thisTest.setHighSpeedEnabled(true);
                    if (testResult != "OK")
                    {
                        MessageBox.Show("Could not set lamp to High Speed mode (replied: " + testResult + ")", "FAILED TO SET HIGH SPEED MODE", MessageBoxButtons.OK);
                    }
                }


                // Disabled for the run and re-enabled after the manual tests. As above, a failure
                // reply only warns the operator.
                if (gTestParameters.DisableWirelessDmxForAllTests) 
                {
                    testResult = thisTest.setWirelessDmxEnabled(false); 
                    if (testResult != "OK")
                    {
                        MessageBox.Show("Could not disable Lumen Radio (replied: " + testResult + ")", "FAILED TO DISABLE LUMEN RADIO", MessageBoxButtons.OK);
                    }
                }

                if (gTestParameters.HrdI2CRunTest)
                {
                    // Called with true at the start, and its result is not recorded. The recorded
                    // I2C result comes from the call with false at the end.
                    thisTest.testHrdI2C(true);
                }


                if (gTestParameters.LumenRadioRunTest)
                {
                    // The prompt is given early; the radio test itself runs after the manual
                    // tests.
                    MessageBox.Show("Press LumenRadio LINK Button", "PREPARE LUMEN LINK", MessageBoxButtons.OK);
                    
                }

                if (gTestParameters.FWVersionRunTest)
                {
                    // TEST Firmware Version (must match the one from Auto F/W Upgrade filename only - XML filename version part is now removed)
                    updateTestOnScreen("FW VERSION", testIndex);
                    testResult = thisTest.testFWVersion();
                    updateTestOnScreenAndLogfile("FW VERSION", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.CalibrateRunTest)
                {
                    // TEST VortexCalibrator.xml values
                    updateTestOnScreen("CALIBRATED", testIndex);
                    testResult = thisTest.testCalibrated();
                    updateTestOnScreenAndLogfile("CALIBRATED", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.PingRunTest)
                {
                    updateTestOnScreen("ETHERNET", testIndex);
                    testResult = thisTest.testPing();
                    updateTestOnScreenAndLogfile("ETHERNET", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.MacAddRunTest)
                {
                    updateTestOnScreen("MAC ADDRESS", testIndex);
                    testResult = thisTest.testMacAddress();
                    updateTestOnScreenAndLogfile("MAC ADDRESS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.VoltRunTest)
                {
                    updateTestOnScreen("VOLTAGE", testIndex);
                    testResult = thisTest.testVoltage();
                    updateTestOnScreenAndLogfile("VOLTAGE", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.TempRunTest)
                {
                    updateTestOnScreen("TEMPERATURE SENSORS", testIndex);
                    testResult = thisTest.testTemperature();
                    updateTestOnScreenAndLogfile("TEMPERATURE SENSORS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.LogTempRunTest)
                {
                    updateTestOnScreen("LOGGED TEMPERATURE SENSORS", testIndex);
                    testResult = thisTest.testLoggedTemperatures();
                    updateTestOnScreenAndLogfile("LOGGED TEMPERATURE SENSORS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.RS485RunTest)
                {
                    updateTestOnScreen("DMX PORTS", testIndex);
                    testResult = thisTest.testRS485Ports();
                    updateTestOnScreenAndLogfile("DMX PORTS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.ShowDmxRunTest)
                {
                    updateTestOnScreen("SHOW DMX", testIndex);
                    testResult = thisTest.testShowDMX();
                    updateTestOnScreenAndLogfile("SHOW DMX", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.SyncRunTest)
                {
                    updateTestOnScreen("SYNC INPUT", testIndex);
                    testResult = thisTest.testSyncInput();
                    updateTestOnScreenAndLogfile("SYNC INPUT", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.ALSRunTest)
                {
                    updateTestOnScreen("AMBIENT LIGHT SENSOR", testIndex);
                    testResult = thisTest.testALS();
                    updateTestOnScreenAndLogfile("AMBIENT LIGHT SENSOR", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                if (gTestParameters.IMUSensorRunTest)
                {
                    updateTestOnScreen("IMU POSITION SENSOR", testIndex);
                    testResult = thisTest.testIMU();
                    updateTestOnScreenAndLogfile("IMU POSITION SENSOR", testIndex, testResult, logFile);
                    // Overwrites the label with the whole raw result string. The row therefore
                    // shows every field, not just the first, even on a pass.
                    gTestResult[testIndex].Text = testResult;
                    testIndex += 1;
                }

                if (gTestParameters.HardwareIdRunTest)
                {
                    updateTestOnScreen("PRODUCT ID CORRECT", testIndex);
                    testResult = thisTest.testHardwareId();
                    updateTestOnScreenAndLogfile("PRODUCT ID CORRECT", testIndex, testResult, logFile);
                    testIndex += 1;
                }


                if (gTestParameters.WifiSignalRunTest)
                {
                    updateTestOnScreen("WIFI", testIndex);
                    // The result must contain " Vortex". If it does not, IndexOf returns -1,
                    // Substring throws, and the outer catch ends the run.
                    testResult = thisTest.testWifiSignal(testIndex);

                    // The part before " Vortex" is the PASS or FAIL result that gets logged. The
                    // part from " Vortex" on is only appended to the label.
                    String PosInt = testResult.Substring(0, testResult.IndexOf(" Vortex"));
                    String PosStats = testResult.Substring(testResult.IndexOf(" Vortex"));
                    
                    updateTestOnScreenAndLogfile("WIFI", testIndex, PosInt, logFile);
                    // The label reads exactly "PASS" only on a pass. A fail reads "FAIL - detail",
                    // so this replaces that detail with the statistics text.
                    if (gTestResult[testIndex].Text == "PASS")
                    {
                        gTestResult[testIndex].Text = "PASS" + PosStats;
                    }
                    else
                    {
                        gTestResult[testIndex].Text = "FAIL" + PosStats;
                    }

                    testIndex += 1;
                }


                if (gTestParameters.HrdSycnPinRunTest)
                {

                    updateTestOnScreen("HRD SYNC PIN", testIndex);
                    testResult = thisTest.testHrdSyncPin();
                    updateTestOnScreenAndLogfile("HRD SYNC PIN", testIndex, testResult, logFile);
                    testIndex += 1;
                }


                // These tests run only when the caller requests manual tests, even if their
                // parameters are enabled.
                if (aIncludeManualTests)
                {
                    if (gTestParameters.LedChannelsRunTest)
                    {
                        updateTestOnScreen("LED CHANNELS", testIndex);
                        testResult = thisTest.testLedChannels();
                        updateTestOnScreenAndLogfile("LED CHANNELS", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.NoisyElectronicsRunTest)
                    {
                        updateTestOnScreen("DRIVER NOISE", testIndex);
                        // Runs on this form rather than on VortexTest, because it needs the YES
                        // and NO buttons.
                        testResult = testDriverNoise(thisTest);
                        updateTestOnScreenAndLogfile("DRIVER NOISE", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.PortLedsRunTest)
                    {
                        updateTestOnScreen("PORT PINS", testIndex);
                        testResult = testAllPortLEDS(thisTest);
                        updateTestOnScreenAndLogfile("PORT PINS", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.ButtonsRunTest)
                    {
                        updateTestOnScreen("KEYPAD", testIndex);
                        testResult = thisTest.testButtons();
                        updateTestOnScreenAndLogfile("KEYPAD", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.FansRunTest)
                    {
                        updateTestOnScreen("FANS", testIndex);
                        testResult = thisTest.testFansAndLogSpeeds(logFile);
                        updateTestOnScreenAndLogfile("FANS", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.NoFansRunTest)
                    {
                        updateTestOnScreen("NO FANS", testIndex);
                        testResult = thisTest.testNoFans();
                        updateTestOnScreenAndLogfile("NO FANS", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.RS485_SYNC_LoopbackRunTest)
                    {
                        updateTestOnScreen("DMX/ACCESSORY PORT PINS", testIndex);
                        testResult = thisTest.testRS485_SYNC_Loopback();
                        updateTestOnScreenAndLogfile("DMX/ACCESSORY PORT PINS", testIndex, testResult, logFile);
                        testIndex += 1;
                    }

                    if (gTestParameters.DcPowerRunTest)
                    {
                        updateTestOnScreen("48V DC POWER", testIndex);
                        testResult = thisTest.testDcPower();
                        updateTestOnScreenAndLogfile("48V DC POWER", testIndex, testResult, logFile);
                        testIndex += 1;
                    }
                    
                }

      
                if (gTestParameters.LumenRadioRunTest)
                {
                    updateTestOnScreen("LUMEN RADIO", testIndex);
                    testResult = thisTest.testLumenRadio();
                    updateTestOnScreenAndLogfile("LUMEN RADIO", testIndex, testResult, logFile);
                    testIndex += 1;
                }


                // Restores wireless DMX after all tests that needed it off, including the radio
                // test above.
                if (gTestParameters.DisableWirelessDmxForAllTests)
                {
                    testResult = thisTest.setWirelessDmxEnabled(true);
                    if (testResult != "OK")
                    {
                        MessageBox.Show("Could not enable Lumen Radio (replied: " + testResult + ")", "FAILED TO ENABLE LUMEN RADIO", MessageBoxButtons.OK);
                    }
                }

                // lamp mode back to normal
                if (gTestParameters.HighSpeedModeOnForAllTests)
                {
                    testResult = thisTest.setHighSpeedEnabled(false);
                    if (testResult != "OK")
                    {
                        MessageBox.Show("Could not turn off High Speed mode (replied: " + testResult + ")", "FAILED TO DISABLE HIGH SPEED MODE", MessageBoxButtons.OK);
                    }
                }

                // end with I2C set to bypass
                if (gTestParameters.HrdI2CRunTest)
                {
                    // Runs last among the checks, after high-speed mode is restored, so the unit
                    // finishes with I2C in the state set by passing false.
                    updateTestOnScreen("HRD I2C COMMS", testIndex);
                    testResult = thisTest.testHrdI2C(false);
                    updateTestOnScreenAndLogfile("HRD I2C COMMS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                // Output and colour mode are reset before the factory-defaults step and before
                // closeUpShop.
                thisTest.turnOffSky();
                thisTest.setSkyToNormalColourMode();

                // if Automatically restore Defaults activated in settings - then do it!
                if (gTestParameters.AutoRestoreDefaultsTest)
                {
                    updateTestOnScreen("RESTORE DEFAULTS", testIndex);
                    testResult = thisTest.testResetToFactoryDefaults();
                    updateTestOnScreenAndLogfile("RESTORE DEFAULTS", testIndex, testResult, logFile);
                    testIndex += 1;
                }

                // Closes the connection to the unit. This must come after every test call on
                // thisTest.
                thisTest.closeUpShop();

                // The Close button stays hidden in the designer until now, so the form offers exit
                // only after the run or an error.
                lblComplete.Visible = true;
                btnExit.Visible = true;
            }
            catch (Exception ex)
            {
                // Any exception from a test or from logging ends the run here. The remaining tests
                // are skipped, the unit is turned off and reset, and the connection is closed.
                MessageBox.Show(ex.Message, "ERROR");
                lblComplete.Visible = false;
                thisTest.turnOffSky();
                thisTest.setSkyToNormalColourMode();
                thisTest.closeUpShop();
                btnExit.Visible = true;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ends whichever manual-test wait loop is running with a pass.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            gYESclicked = true;
        }


        private void lblName4_Click(object sender, EventArgs e)
        {

        }

        private void lblResult4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints a title, then the info, passed and failed sections in that order, using the text
        /// collected by the log writers during runAllTests.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            TestReport report = new TestReport();
            report.PrinterFont = new System.Drawing.Font("Verdana", 10);

            String textToPrint = "TELBELOR VORTEX TEST REPORT\r\n" + printInfo + "\r\n\r\nTESTS PASSED\r\n" + printPassedTests + "\r\n\r\nTESTS FAILED\r\n" + printFailedTests;
            report.TextToPrint = textToPrint;
            report.Print();
        }

        private void lblResult1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ends whichever manual-test wait loop is running with a fail.
        /// </summary>
        private void btnNO_Click(object sender, EventArgs e)
        {
            gNOclicked = true;
        }


    }
}
