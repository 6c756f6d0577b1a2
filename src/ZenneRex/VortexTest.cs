/*
 * Runs the production tests of a Vortex unit over one SkyInterface, whose port connectToSky must
 * open before any test. Each test either calls a SkyInterface getter or sends a text terminal
 * command through getTerminalReply, then checks the answer against the limit constants and builds
 * its result with fail or failed. Manual tests also ask the operator through message boxes. The
 * WiFi test also scans with the PC's own adapters and passes both scans to judgeWifiSignal, which
 * holds the pass rule apart from any I/O.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NativeWifi;

namespace ZenneRex
{
    /// <summary>
    /// The production tests of a Vortex unit, run by frmTests. All unit I/O goes through SkyInterface.
    /// Each test returns "PASS", "PASS,detail" or "FAIL,reason[,detail]" and catches its own exceptions.
    /// </summary>
    public class VortexTest
    {
        // Limits (a 24 V unit)
        private const float MIN_VOLTAGE = 22.0f;
        private const float MAX_VOLTAGE = 26.0f;
        private const float MIN_TEMPERATURE = 10.0f;
        private const float MAX_TEMPERATURE = 60.0f;
        private const float MAX_LOGGED_TEMPERATURE = 85.0f;
        private const int MIN_ALS = 10;
        private const int MAX_ALS = 1000;
        private const int MIN_FAN_RPM = 1000;
        private const int MAX_FAN_RPM = 4000;
        /// <summary>
        /// Limits for the dcin reading, separate from the input voltage limits above.
        /// </summary>
        private const float MIN_DC_VOLTAGE = 46.0f;
        private const float MAX_DC_VOLTAGE = 50.0f;
        private const int MIN_WIFI_RSSI = -75;          // dBm
        private const int MAX_WIFI_BELOW_PC = 15;       // dB the unit may hear the reference network weaker than the PC
        /// <summary>
        /// Compared exactly, case included, with the fixture type the unit reports.
        /// </summary>
        private const string EXPECTED_HARDWARE_ID = "VORTEX";

        // The unit
        private const int NUMBER_OF_SENSORS = 8;        // temperature sensors 1 to 8
        private const int NUMBER_OF_LED_CHANNELS = 6;   // ledch 0 to 5
        private const int NUMBER_OF_KEYS = 4;           // KEY 1 to 4
        private const int NUMBER_OF_FANS = 4;           // fan 1 to 4

        // Timing
        private const int REPLY_TIMEOUT_MS = 1000;
        /// <summary>
        /// Self-tests get 3 s for their reply, against 1 s for plain readings.
        /// </summary>
        private const int SELF_TEST_TIMEOUT_MS = 3000;
        /// <summary>
        /// Applies to the first line and again to each later line of the unit's scan, so a long
        /// scan can take several multiples of this.
        /// </summary>
        private const int WIFI_SCAN_TIMEOUT_MS = 10000;
        /// <summary>
        /// The whole window for all keys together, checked between reads of up to 200 ms.
        /// </summary>
        private const int KEY_TEST_TIMEOUT_MS = 20000;
        /// <summary>
        /// Pause between switching the fans and reading their speeds.
        /// </summary>
        private const int FAN_SETTLE_MS = 2000;
        private const int PING_TIMEOUT_MS = 1000;

        private TestParameters gTestParameters;
        private SkyInterface gSky = new SkyInterface();
        /// <summary>
        /// The ramp level, 0 to 1, kept between rampBrightness calls.
        /// </summary>
        private float gLevel = 0;

        public VortexTest(TestParameters aTestParameters)
        {
            gTestParameters = aTestParameters;
        }

        public void connectToSky(string aPort)
        {
            gSky.openPort(aPort, "115200");
        }

        public void closeUpShop()
        {
            gSky.closeUpShop();
        }

        // Exceptions go to the caller: frmTests reports them (no unit)
        public void getVortexInformation(ref VortexTestDetails aDetails)
        {
            // Nothing is caught here. If one read throws, the fields assigned before it keep their
            // new values and the rest keep their old ones.
            aDetails.SerialNumber = gSky.getMasterSn();
            aDetails.FirmwareVersion = gSky.getFirmwareVersion();
            aDetails.RunHours = gSky.getRunHours();
            aDetails.LampHours = gSky.getLampHours();
            aDetails.CalibrationDate = gSky.getCalibrationDate();
            // Reads sensors 0 through NUMBER_OF_SENSORS, nine values, so
            // aDetails.MaxLogTemperatures must hold at least nine entries.
            for (int lSensor = 0; lSensor <= NUMBER_OF_SENSORS; lSensor++)
            {
                aDetails.MaxLogTemperatures[lSensor] = gSky.getMaxLogTemperature((byte)lSensor);
            }
        }

        public string getFirmwareVersion()
        {
            try
            {
                // A failed read gives "" instead of an exception.
                return gSky.getFirmwareVersion();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string setHighSpeedEnabled(bool aEnabled)
        {
            try
            {
                // A non-empty reply is returned as it is, so the caller sees the unit's own text
                // rather than a pass flag.
                string lReply = getTerminalReply("hispeed " + (aEnabled ? "1" : "0"), REPLY_TIMEOUT_MS);
                return (lReply == "") ? "no reply" : lReply;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string setWirelessDmxEnabled(bool aEnabled)
        {
            try
            {
                // Returns OK once the call returns without an exception. Errors come back as the
                // exception's message.
                gSky.setShowDmxEnabled(aEnabled);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        // The light controls below also run after a failure (no unit): they never throw
        public void turnOnSky()
        {
            try
            {
                gSky.sendON();
            }
            catch (Exception)
            {
            }
        }

        public void turnOffSky()
        {
            try
            {
                gSky.sendOFF();
            }
            catch (Exception)
            {
            }
        }

        public void setSkyToNormalColourMode()
        {
            try
            {
                gSky.setColourMode(eColourMode.CALC_CCT);
            }
            catch (Exception)
            {
            }
        }

        // Steps the level by aIncrement from 0 to full, then starts again at 0
        public void rampBrightness(float aIncrement)
        {
            // With an increment of 0.25 the levels go 0.25, 0.5, 0.75 and 1.0, then 1.25 passes
            // the tolerance and the level restarts at 0. The 1.0001 tolerance lets ten float steps
            // of 0.1, which add up to slightly over 1, still reach full level.
            gLevel += aIncrement;
            if (gLevel > 1.0001f)
            {
                gLevel = 0;
            }
            // Min removes the tolerance overshoot, so full level sends 1024 and 0.5 sends 512.
            gSky.setBrightness((UInt16)(Math.Min(gLevel, 1.0f) * 1024));
        }

        // ---------------------------------------------------------------- automatic tests

        public string testFWVersion()
        {
            try
            {
                // For example, Sky_2.0.upg expects 2.0. A name without an underscore fails before
                // the unit is asked.
                string lExpected = getVersionFromFileName(gTestParameters.UpgradeFirmwareFile);
                if (lExpected == "")
                {
                    return fail("No version in firmware file name '" + gTestParameters.UpgradeFirmwareFile + "'");
                }
                string lVersion = gSky.getFirmwareVersion();
                // The strings must match exactly, so 1.4 and 1.4.0 differ.
                if (lVersion != lExpected)
                {
                    return fail("Unit has " + lVersion + " expected " + lExpected);
                }
                return "PASS," + lVersion;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // The version in a firmware file name: the part after the last '_' of the name without extension,
        // e.g. C:\fw\Vortex_1.4.2.upg or /fw/Vortex_1.4.2.upg gives 1.4.2; "" when there is none
        internal static string getVersionFromFileName(string aFile)
        {
            // With no slash or backslash, LastIndexOfAny gives -1, and the + 1 makes that 0, the
            // whole string.
            string lName = Path.GetFileNameWithoutExtension(aFile.Substring(aFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
            int lUnderscore = lName.LastIndexOf('_');

            if (lUnderscore < 0)
            {
                return "";
            }
            // A name ending in an underscore gives "", which counts as no version.
            return lName.Substring(lUnderscore + 1);
        }

        // Calibrated: a calibration date (not in the future) and pod serial numbers
        public string testCalibrated()
        {
            try
            {
                string lDate = gSky.getCalibrationDate();   // year_month_day
                // Takes the text before the first underscore. A non-number makes int.Parse throw,
                // and the catch turns that into a FAIL carrying the parse message.
                int lYear = int.Parse(lDate.Split('_')[0]);
                // The year must lie between 2000 and the current year, both included.
                if (lYear < 2000 || lYear > DateTime.Now.Year)
                {
                    return fail("No calibration date (" + lDate + ")");
                }
                // One set pod serial is enough to pass. 0 and 0xFFFFFFFF count as unset, so {0,
                // 1234, 0, 0, 0, 0} passes.
                foreach (UInt32 lPodSn in gSky.getPodSn())
                {
                    if (lPodSn != 0 && lPodSn != 0xFFFFFFFF)
                    {
                        return "PASS," + lDate;
                    }
                }
                return fail("No pod serial numbers");
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // The unit's Ethernet address (ipaddr) answers the PC's ping
        public string testPing()
        {
            try
            {
                string lReply = getTerminalReply("ipaddr", REPLY_TIMEOUT_MS);
                IPAddress lAddress;
                // The ipaddr reply must parse as an address; an empty or garbled reply fails here
                // without a ping.
                if (!IPAddress.TryParse(lReply, out lAddress))
                {
                    return fail("No IP address from unit (" + lReply + ")");
                }
                using (Ping lPing = new Ping())
                {
                    // A single ping with a one-second timeout. Any status but Success fails,
                    // naming that status.
                    IPStatus lStatus = lPing.Send(lAddress, PING_TIMEOUT_MS).Status;
                    if (lStatus != IPStatus.Success)
                    {
                        return fail("Ping " + lAddress + " " + lStatus);
                    }
                }
                return "PASS," + lAddress;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testMacAddress()
        {
            try
            {
                // Upper-casing first lets a lower-case reply match the pattern.
                string lMac = getTerminalReply("mac", REPLY_TIMEOUT_MS).ToUpper();
                // Six hex pairs joined by ':' or '-'. Each separator is checked on its own, so
                // 00:1A-2B:3C:4D:5E also passes.
                if (!Regex.IsMatch(lMac, "^[0-9A-F]{2}([:-][0-9A-F]{2}){5}$"))
                {
                    return fail("Bad MAC address '" + lMac + "'");
                }
                string lDigits = lMac.Replace(":", "").Replace("-", "");
                // All zeros or all F count as an address that was never set.
                if (lDigits == "000000000000" || lDigits == "FFFFFFFFFFFF")
                {
                    return fail("MAC address not set (" + lMac + ")");
                }
                return "PASS," + lMac;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testVoltage()
        {
            try
            {
                float lVolts = gSky.getInputVoltage();
                // The limits are inclusive: 22.0 and 26.0 pass, 26.1 fails.
                if (lVolts < MIN_VOLTAGE || lVolts > MAX_VOLTAGE)
                {
                    return fail(text(lVolts) + "V outside " + text(MIN_VOLTAGE) + "-" + text(MAX_VOLTAGE) + "V");
                }
                return "PASS," + text(lVolts) + "V";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // Sensors 1 to 8, the temperatures go to the log as details
        public string testTemperature()
        {
            try
            {
                string lTemps = "";
                // Stops at the first sensor outside the limits, so later sensors go unread and the
                // result carries no temperatures.
                for (int lSensor = 1; lSensor <= NUMBER_OF_SENSORS; lSensor++)
                {
                    float lTemp = gSky.getTemperature((byte)lSensor);
                    if (lTemp < MIN_TEMPERATURE || lTemp > MAX_TEMPERATURE)
                    {
                        return fail("Sensor " + lSensor + " " + text(lTemp) + "C outside " + text(MIN_TEMPERATURE) + "-" + text(MAX_TEMPERATURE) + "C");
                    }
                    // The result grows one field per sensor, such as PASS,23.4,24.0, and so on up
                    // to sensor 8.
                    lTemps += "," + text(lTemp);
                }
                return "PASS" + lTemps;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testLoggedTemperatures()
        {
            try
            {
                for (int lSensor = 1; lSensor <= NUMBER_OF_SENSORS; lSensor++)
                {
                    float lTemp = gSky.getMaxLogTemperature((byte)lSensor);
                    // Unlike the live check, reaching the limit fails: a logged 85.0 fails.
                    if (lTemp >= MAX_LOGGED_TEMPERATURE)
                    {
                        return fail("Sensor " + lSensor + " logged " + text(lTemp) + "C (limit " + text(MAX_LOGGED_TEMPERATURE) + "C)");
                    }
                }
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testRS485Ports()
        {
            return runUnitSelfTest("dmxtest");
        }

        public string testShowDMX()
        {
            try
            {
                if (!gSky.getShowDmxInstalled())
                {
                    return fail("Show DMX not installed");
                }
                Byte lSignal = gSky.getShowDmxSignalStrength();
                // Any non-zero strength passes; 0 counts as no signal.
                if (lSignal == 0)
                {
                    return fail("No show DMX signal");
                }
                return "PASS," + lSignal;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testSyncInput()
        {
            try
            {
                float lFramerate = gSky.getSyncFramerate();
                // A framerate of zero or below counts as no sync input.
                if (lFramerate <= 0)
                {
                    return fail("No sync input");
                }
                return "PASS," + text(lFramerate) + " fps";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testALS()
        {
            try
            {
                int lLight;
                // The reply must be a whole number. A decimal or empty reply counts as no reading.
                if (!int.TryParse(getTerminalReply("als", REPLY_TIMEOUT_MS), out lLight))
                {
                    return fail("No ALS reading");
                }
                if (lLight < MIN_ALS || lLight > MAX_ALS)
                {
                    return fail("ALS " + lLight + " outside " + MIN_ALS + "-" + MAX_ALS);
                }
                return "PASS," + lLight;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // The position reading is the result text shown
        public string testIMU()
        {
            try
            {
                string lPosition = getTerminalReply("imu", REPLY_TIMEOUT_MS);
                if (lPosition == "")
                {
                    return fail("No IMU reading");
                }
                // Commas become spaces so the reading stays a single field of the comma-split
                // result.
                return "PASS," + lPosition.Replace(',', ' ');
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testHardwareId()
        {
            try
            {
                string lId = gSky.getFixtureType();
                if (lId != EXPECTED_HARDWARE_ID)
                {
                    return fail("Product ID '" + lId + "' expected " + EXPECTED_HARDWARE_ID);
                }
                return "PASS," + lId;
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testHrdSyncPin()
        {
            return runUnitSelfTest("hrdsync");
        }

        // aActive false leaves the HRD I2C in bypass
        public string testHrdI2C(bool aActive)
        {
            // Sends hrdi2c 1 or hrdi2c 0.
            return runUnitSelfTest("hrdi2c " + (aActive ? "1" : "0"));
        }

        public string testLumenRadio()
        {
            try
            {
                if (!gSky.getLumenRadioInstalled())
                {
                    return fail("LumenRadio not installed");
                }
                string lLink = getTerminalReply("lrlink", REPLY_TIMEOUT_MS);
                // Only the exact reply LINKED passes.
                if (lLink != "LINKED")
                {
                    return fail("LumenRadio not linked (" + lLink + ")");
                }
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        public string testResetToFactoryDefaults()
        {
            try
            {
                // Any reply but OK throws, and the catch turns it into a FAIL.
                sendCommandExpectOk("factory");
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // The unit's WiFi scan against the reference network of TestParameters.WorkMode.
        // Returns "PASS,detail" or "FAIL,reason", then " Vortex ..." for the screen: the signal levels [: the reason].
        public string testWifiSignal(int aIndex)
        {
            try
            {
                List<string> lUnitScan = new List<string>();
                // The adapters are only told to scan here. Their network lists are read after the
                // unit's scan has finished.
                WlanClient lPcWifi = new WlanClient();
                int? lPcRssi = null;

                // The status text is shown only when frmTests has its result labels.
                if (frmTests.gTestResult != null)
                {
                    frmTests.gTestResult[aIndex].Text = "SCANNING WIFI...";
                }
                foreach (WlanClient.WlanInterface lInterface in lPcWifi.Interfaces)
                {
                    lInterface.Scan();
                }

                string lLine = getTerminalReply("wifiscan", WIFI_SCAN_TIMEOUT_MS);
                // Collects lines until the unit sends Complete. An empty line means a read timed
                // out, and the test fails.
                while (lLine != "Complete.")
                {
                    if (lLine == "")
                    {
                        return wifiFail("Unit WiFi scan not completed", " Vortex");
                    }
                    lUnitScan.Add(lLine);
                    lLine = gSky.getTerminalCommandReplyReadLine(WIFI_SCAN_TIMEOUT_MS);
                }

                foreach (WlanClient.WlanInterface lInterface in lPcWifi.Interfaces)
                {
                    foreach (Wlan.WlanBssEntry lNetwork in lInterface.GetNetworkBssList())
                    {
                        // The PC's BSSID bytes become hex without dashes, such as
                        // 00-1A-2B-3C-4D-5E as 001A2B3C4D5E, and are compared with the setting
                        // ignoring case. When several adapters see the network, the last one read
                        // sets lPcRssi.
                        if (string.Equals(BitConverter.ToString(lNetwork.dot11Bssid).Replace("-", ""), gTestParameters.PCSelectedBSSID, StringComparison.OrdinalIgnoreCase))
                        {
                            lPcRssi = lNetwork.rssi;
                        }
                    }
                }
                return judgeWifiSignal(gTestParameters.WorkMode, gTestParameters.PCSelectedBSSID, lUnitScan, lPcRssi);
            }
            catch (Exception ex)
            {
                return wifiFail(ex.Message, " Vortex");
            }
        }

        // The pass/fail rule of the WiFi test. aUnitScan: the unit's lines BSSID,SSID,RSSI; aPcRssi: the PC's RSSI
        // of aSelectedBssid (null when the PC does not see it).
        // "Selected": the unit must see aSelectedBssid at most MAX_WIFI_BELOW_PC dB below the PC;
        // "MaxPower": the strongest network the unit sees; "Auto": Selected when the unit sees aSelectedBssid, else MaxPower.
        // Either way the unit's RSSI must be at least MIN_WIFI_RSSI.
        internal static string judgeWifiSignal(string aWorkMode, string aSelectedBssid, List<string> aUnitScan, int? aPcRssi)
        {
            string lSelectedSsid = null;
            int lSelectedRssi = 0;
            string lStrongestSsid = null;
            int lStrongestRssi = 0;
            string lReason = null;
            string lStats = " Vortex";
            int lRssi = 0;

            foreach (string lLine in aUnitScan)
            {
                int lFirst = lLine.IndexOf(',');
                int lLast = lLine.LastIndexOf(',');
                // A line needs two commas and a whole number after the last one. For example,
                // "001A2B3C4D5E,Lab net,-60" gives SSID Lab net and -60. Commas inside an SSID
                // survive because it is cut between the first and the last comma.
                if (lFirst < 0 || lLast <= lFirst || !int.TryParse(lLine.Substring(lLast + 1).Trim(), out lRssi))
                {
                    continue;   // not a network line
                }
                string lSsid = lLine.Substring(lFirst + 1, lLast - lFirst - 1);
                // If the selected BSSID appears on several lines, the last one counts.
                if (string.Equals(lLine.Substring(0, lFirst).Trim(), aSelectedBssid, StringComparison.OrdinalIgnoreCase))
                {
                    lSelectedSsid = lSsid;
                    lSelectedRssi = lRssi;
                }
                // On equal RSSI the network listed first stays the strongest.
                if (lStrongestSsid == null || lRssi > lStrongestRssi)
                {
                    lStrongestSsid = lSsid;
                    lStrongestRssi = lRssi;
                }
            }

            if (aWorkMode == "Auto")
            {
                // Auto is settled before the checks, so it judges exactly as Selected or MaxPower
                // would.
                aWorkMode = (lSelectedSsid != null) ? "Selected" : "MaxPower";
            }

            if (aWorkMode == "Selected")
            {
                if (lSelectedSsid == null)
                {
                    lReason = "Unit does not see " + aSelectedBssid;
                }
                else if (aPcRssi == null)
                {
                    lReason = "PC does not see " + aSelectedBssid;
                }
                else
                {
                    lRssi = lSelectedRssi;
                    lStats = " Vortex " + lRssi + " dBm, PC " + aPcRssi + " dBm (" + lSelectedSsid + ")";
                    // With the PC at -50 dBm, a unit reading of -66 is below -65 and fails 16 dB
                    // below the PC, while -65 passes.
                    if (lRssi < aPcRssi - MAX_WIFI_BELOW_PC)
                    {
                        lReason = (aPcRssi - lRssi) + " dB below PC (limit " + MAX_WIFI_BELOW_PC + " dB)";
                    }
                }
            }
            else if (aWorkMode == "MaxPower")
            {
                if (lStrongestSsid == null)
                {
                    lReason = "Unit sees no WiFi network";
                }
                else
                {
                    lRssi = lStrongestRssi;
                    lStats = " Vortex " + lRssi + " dBm (" + lStrongestSsid + " strongest)";
                }
            }
            else
            {
                lReason = "Unknown WiFi work mode '" + aWorkMode + "'";
            }

            // The floor applies in every mode, and only when nothing has failed yet: -76 fails and
            // -75 passes.
            if (lReason == null && lRssi < MIN_WIFI_RSSI)
            {
                lReason = lRssi + " dBm below " + MIN_WIFI_RSSI + " dBm";
            }
            if (lReason != null)
            {
                return wifiFail(lReason, lStats);
            }
            // A pass reads, for example, PASS,-60 dBm Vortex -60 dBm (Lab net strongest).
            return "PASS," + lRssi + " dBm" + lStats;
        }

        // frmTests shows only the text from " Vortex" on: the reason goes there too
        private static string wifiFail(string aReason, string aStats)
        {
            // For example, FAIL,Unit sees no WiFi network Vortex: Unit sees no WiFi network.
            return fail(aReason) + aStats + ": " + aReason;
        }

        // ---------------------------------------------------------------- manual tests

        // Each LED channel lit in turn, the operator answers YES or NO for each
        public string testLedChannels()
        {
            try
            {
                string lNotLit = "";
                for (int lChannel = 0; lChannel < NUMBER_OF_LED_CHANNELS; lChannel++)
                {
                    // Each channel must answer OK. A missing OK jumps to the catch before ledch
                    // 255 is sent, so that channel stays selected.
                    sendCommandExpectOk("ledch " + lChannel);
                    if (MessageBox.Show("IS LED CHANNEL " + lChannel + " ON?", "LED CHANNELS", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        lNotLit += " " + lChannel;
                    }
                }
                // Sent after all the questions, whatever the operator answered.
                sendCommandExpectOk("ledch 255");
                if (lNotLit != "")
                {
                    return fail("Channel not lit:" + lNotLit);
                }
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // The unit reports each key (KEY n) as the operator presses it
        public string testButtons()
        {
            try
            {
                // Indexed by key number 1 to 4; slot 0 is not used.
                bool[] lSeen = new bool[NUMBER_OF_KEYS + 1];
                int lSeenCount = 0;
                string lMissing = "";
                int lKey;

                MessageBox.Show("AFTER OK, PRESS EVERY KEY ON THE UNIT (" + NUMBER_OF_KEYS + " KEYS)", "KEYPAD", MessageBoxButtons.OK);
                sendCommandExpectOk("keytest");

                DateTime lEnd = DateTime.UtcNow.AddMilliseconds(KEY_TEST_TIMEOUT_MS);
                // Ends once every key has been seen or 20 s have passed.
                while (lSeenCount < NUMBER_OF_KEYS && DateTime.UtcNow < lEnd)
                {
                    string lLine = gSky.getTerminalCommandReplyReadLine(200);
                    // Repeated keys, out-of-range numbers and other lines are skipped, so each key
                    // counts once.
                    if (lLine.StartsWith("KEY ") && int.TryParse(lLine.Substring(4), out lKey) && lKey >= 1 && lKey <= NUMBER_OF_KEYS && !lSeen[lKey])
                    {
                        lSeen[lKey] = true;
                        lSeenCount++;
                    }
                    // Handles pending window messages between reads of the serial line.
                    Application.DoEvents();
                }
                // Sent whether or not every key came in. If its reply is not OK, the whole test
                // fails.
                sendCommandExpectOk("keytest 0");

                for (lKey = 1; lKey <= NUMBER_OF_KEYS; lKey++)
                {
                    if (!lSeen[lKey])
                    {
                        lMissing += " " + lKey;
                    }
                }
                if (lMissing != "")
                {
                    return fail("Key not pressed:" + lMissing);
                }
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // Fans on, each fan's speed within limits; the speeds are appended to the log (FAN n SPEED,rpm)
        public string testFansAndLogSpeeds(string aLogFile)
        {
            try
            {
                string lReason = null;

                sendCommandExpectOk("fans 1");
                Thread.Sleep(FAN_SETTLE_MS);
                for (int lFan = 1; lFan <= NUMBER_OF_FANS; lFan++)
                {
                    // Every fan is read and logged even after one fails; only the first fan
                    // outside the limits gives the reason.
                    int lRpm = getFanSpeed(lFan);
                    // Each entry begins with a newline, so it starts its own line after the
                    // existing log text.
                    File.AppendAllText(aLogFile, "\nFAN " + lFan + " SPEED," + lRpm);
                    if (lReason == null && (lRpm < MIN_FAN_RPM || lRpm > MAX_FAN_RPM))
                    {
                        lReason = "Fan " + lFan + " " + lRpm + " rpm outside " + MIN_FAN_RPM + "-" + MAX_FAN_RPM + " rpm";
                    }
                }
                return (lReason == null) ? "PASS" : fail(lReason);
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // Fans off, every speed reads 0; the fans are switched on again
        public string testNoFans()
        {
            try
            {
                sendCommandExpectOk("fans 0");
                Thread.Sleep(FAN_SETTLE_MS);
                for (int lFan = 1; lFan <= NUMBER_OF_FANS; lFan++)
                {
                    int lRpm = getFanSpeed(lFan);
                    // Any speed but exactly 0 fails, so a fan still running down after the pause
                    // also fails.
                    if (lRpm != 0)
                    {
                        return fail("Fan " + lFan + " " + lRpm + " rpm with fans off");
                    }
                }
                return "PASS";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
            finally
            {
                // Runs on every exit, failures included, so the fans end up switched on. Its reply
                // is not read.
                gSky.sendTerminalCommand("fans 1", 80, true);
            }
        }

        // Needs the loopback test plug on the DMX and accessory ports
        public string testRS485_SYNC_Loopback()
        {
            return runUnitSelfTest("loopback");
        }

        public string testDcPower()
        {
            try
            {
                float lVolts;
                // The invariant culture reads 48.0 the same on any machine.
                if (!float.TryParse(getTerminalReply("dcin", REPLY_TIMEOUT_MS), NumberStyles.Float, CultureInfo.InvariantCulture, out lVolts))
                {
                    return fail("No DC input reading");
                }
                if (lVolts < MIN_DC_VOLTAGE || lVolts > MAX_DC_VOLTAGE)
                {
                    return fail(text(lVolts) + "V outside " + text(MIN_DC_VOLTAGE) + "-" + text(MAX_DC_VOLTAGE) + "V");
                }
                return "PASS," + text(lVolts) + "V";
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // ---------------------------------------------------------------- helpers

        // Sends a terminal command, returns the unit's reply line ("" when none)
        private string getTerminalReply(string aCommand, int aTimeoutMs)
        {
            // A false result counts as the unit not echoing the command and throws, so each
            // caller's catch turns it into a FAIL.
            if (!gSky.sendTerminalCommand(aCommand, 80, true))
            {
                throw new SkyInterfaceException("Unit did not echo " + aCommand);
            }
            // The reply is the single line read after the echo; a timeout gives "".
            return gSky.getTerminalCommandReplyReadLine(aTimeoutMs);
        }

        private void sendCommandExpectOk(string aCommand)
        {
            // Only an exact OK passes. Other text or a timeout throws.
            if (getTerminalReply(aCommand, REPLY_TIMEOUT_MS) != "OK")
            {
                throw new SkyInterfaceException("No OK from unit to " + aCommand);
            }
        }

        private int getFanSpeed(int aFan)
        {
            int lRpm;
            // A non-integer reply throws rather than reading as 0, so testNoFans cannot pass on a
            // missing reply.
            if (!int.TryParse(getTerminalReply("fan " + aFan, REPLY_TIMEOUT_MS), out lRpm))
            {
                throw new SkyInterfaceException("No speed from fan " + aFan);
            }
            return lRpm;
        }

        // A self-test of the unit: it replies PASS, or FAIL and the reason
        private string runUnitSelfTest(string aCommand)
        {
            try
            {
                string lReply = getTerminalReply(aCommand, SELF_TEST_TIMEOUT_MS);
                if (lReply == "PASS")
                {
                    return "PASS";
                }
                if (lReply == "")
                {
                    return fail("No reply to " + aCommand);
                }
                // "FAIL reason" becomes FAIL,reason. Any other text becomes the reason as it
                // stands.
                return fail(lReply.StartsWith("FAIL ") ? lReply.Substring(5) : lReply);
            }
            catch (Exception ex)
            {
                return failed(ex);
            }
        }

        // A failure result; the reason must hold no comma (frmTests splits on commas)
        private static string fail(string aReason)
        {
            // Commas become semicolons: a reason of "a,b" gives FAIL,a;b.
            return "FAIL," + aReason.Replace(',', ';');
        }

        private static string failed(Exception aEx)
        {
            return fail(aEx.Message);
        }

        // One decimal, '.' whatever the culture (the log is a CSV file)
        private static string text(float aValue)
        {
            // 5 gives 5.0 and 24.06 gives 24.1, always with a point even where the culture writes
            // a comma.
            return aValue.ToString("0.0", CultureInfo.InvariantCulture);
        }
    }
}
