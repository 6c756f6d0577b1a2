/*
 * Drives a two-channel light fixture through a controller object (gCS) and a light meter (gCL200A)
 * to build PWM lookup tables that hit evenly spaced CCT targets. calibrateSystem measures CCT with
 * each channel alone at full PWM to identify the fixture and set its CCT range. For two-channel
 * types it then runs a boost pass and a constant-lux pass: each repeatedly writes a PWM pair,
 * reads the meter and nudges the pair until the reading falls inside margins. It then writes the
 * tables and measured CCT limits to the controller and records reference readings. The pair under
 * adjustment lives in gPwmA and gPwmB, shared by the step and nudge methods, and CalibrationData
 * holds the results that are saved to and loaded from XML files.
 */
using System;
using System.Windows.Forms;
using System.IO;   //for streamwriter
using System.Reflection;
using Ionic.Zip;
using System.Xml.Serialization;

namespace PrileBex
{
    /// <summary>
    /// Calibrate derives from LorsaNex but also holds its own LorsaNex instance in gCS, and every
    /// hardware call shown here goes through gCS rather than through the base class.
    /// </summary>
    class Calibrate : LorsaNex
    {
        /// <summary>
        /// Raised by the two table passes with a range of 0 to 2×LUT_SIZE, so the boost pass
        /// reports 0 to 15 and the constant pass reports 16 to 31.
        /// </summary>
        public event ProgressBarHandler ReportProgress;
        /// <summary>
        /// The first five members take the values 0 to 4 and UNIDENTIFIED is -1; ToString of the
        /// chosen member is shown in dialogs, stored in CalibrationData.FixtureType and used in the
        /// default file name.
        /// </summary>
        private enum FixtureType : int
        {
            BENDER,
            BENDERDAYLIGHT,
            BENDERTUNGSTEN,
            DAYLIGHT,
            TUNGSTEN,
            UNIDENTIFIED = -1
        }
        MinoltaInterface gCL200A;
        LorsaNex gCS;
        /// <summary>
        /// Holds every table and reading produced; the file read methods replace this object with
        /// the deserialized one rather than copying into it.
        /// </summary>
        CalibrationData gCalib;
        
        #region Constants
        /// <summary>
        /// Passed to setBrightness wherever the fixture must run at full output.
        /// </summary>
        const ushort MAX_BRIGHTNESS = 1024;
        /// <summary>
        /// Zero until calibrateSystem reads it; the measure methods use it as full output for a
        /// channel and the nudge methods use it as the upper clamp.
        /// </summary>
        ushort MAX_PWM;         //Read from the Telbelor module in calibrateSystem()
        /// <summary>
        /// Only used as the starting value of gPwmA.
        /// </summary>
        const ushort MAX_PWM_BENDER = 768;
        const float MARGIN_CCT = 50;  //Margin for CCT error.  Means algorithm is successful when CCT set to 3200 shows 3150-3250
        /// <summary>
        /// Recomputed on every constant-lux step as target/40, a ±2.5% band; for a target of 800
        /// lux the margin is 20.
        /// </summary>
        float MARGIN_LUX;   //Margin for Lux error. IT IS SET INSIDE FUNCTION stepCalibration_Constant().
        //CCT range.
        string gCalibFilePath = "C:\\PrileBex\\Calibration\\";
        float CCT_MIN = 2700;
        float CCT_MAX = 6500;
        /// <summary>
        /// Set by setupCalibrationRange; for BENDER it is (6500 − 2700) / 16 = 237.5.
        /// </summary>
        float CCT_STEP_SIZE = 0;
        /// <summary>
        /// Number of table entries searched; the CalibrationData arrays hold two more, filled after
        /// the search.
        /// </summary>
        const ushort LUT_SIZE = 16;
        #endregion
        /// <summary>
        /// Lux read at the reference CCT once the boost tables are in the controller; it becomes
        /// the target for every constant-lux entry.
        /// </summary>
        private float gLuxConstant;
        /// <summary>
        /// Working PWM pair: loaded from the stored table entry before each target, changed by the
        /// nudge methods and written back once the step loop ends.
        /// </summary>
        private ushort gPwmA = MAX_PWM_BENDER;
        private ushort gPwmB = 0;
        /// <summary>
        /// Set by a combined nudge that hits a PWM limit; from then on stepCalibration_Constant
        /// steers CCT only, until autoCalibrate_Constant clears it for the next target.
        /// </summary>
        private bool gIgnoreLux = false;
        /// <summary>
        /// Alternates the channel used for lux-only corrections when CCT is already in range, and
        /// is kept from one target to the next.
        /// </summary>
        private bool gIncreasedLast = false;
        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Calibrate()
        {
            // Creates the helper objects but opens no ports; openConnections must succeed before
            // any measuring or table writing.
            gCL200A = new MinoltaInterface();
            gCS = new LorsaNex();
            gCalib = new CalibrationData();
        }
        /// <summary>
        /// Close and cleanup
        /// </summary>
        public void closeUpShop()
        {
            // Closes the controller first, then the meter.
            gCS.closeUpShop();
            gCL200A.closeUpShop();
        }
        /// <summary>
        /// Open Serial port connections to both Telbelor and CL-200A meter.  Also initialises meter (takes time to run this next step)
        /// </summary>
        /// <param name="aComPort1">Telbelor Port string eg "Com12"</param>
        /// <param name="aBaud1">Telbelor Baudrate.  115200</param>
        /// <param name="aComPort2">CL-200A Port string eg "Com15"</param>
        /// <returns>True on success</returns>
        public bool openConnections(string aComPort1, Int32 aBaud1, string aComPort2)
        {
            // The controller is opened and its command buffer flushed before the meter is touched;
            // each later failure closes whatever this method opened earlier before returning
            // false.
            if (!gCS.openPort(aComPort1, aBaud1))
            {
                return false;
            }
            gCS.flushCommandBuffer();
            if (!gCL200A.openPort(aComPort2))
            {
                gCS.closeUpShop();
                return false;
            }
            // Meter initialisation runs only after both ports are open; if it fails, both are
            // closed.
            if (!gCL200A.initialise())
            {
                gCS.closeUpShop();
                gCL200A.closeUpShop();
                return false;
            }
            return true;

        }
        /// <summary>
        /// Open a connection to Telbelor only.  Required for Bender Blender.  For normal fixture, use overloaded method
        /// to connect to both modules.
        /// </summary>
        /// <param name="aComPort1">Telbelor Port string eg "Com12"</param>
        /// <param name="aBaud1">Telbelor Baudrate.  115200</param>
        /// <returns>True on success</returns>
        public bool openConnections(string aComPort1, Int32 aBaud1)
        {
            // Opens only the controller, so the meter-reading methods cannot be used after this
            // overload alone.
            if (!gCS.openPort(aComPort1, aBaud1))
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// Measures all meter data on channel A at full output.
        /// </summary>
        /// <returns>Value returned by the meter reading</returns>
        public float measureAllData_CHA(MinoltaData aAllData_CHA)
        {

            //set controller output at min CCT
            gCS.setPWM_B(0);
            // Channel B off and A at full gives channel A alone; aAllData_CHA is filled by the
            // meter and its return value is passed straight back.
            gCS.setPWM_A(MAX_PWM);
            //read CL-200A
            float lux;
            lux = gCL200A.readAllData(aAllData_CHA);
            return lux;
        }
        public float measureAllData_CHB(MinoltaData aAllData_CHB)
        {
            gCS.setPWM_A(0);
            // Mirror of channel A: channel B alone at full output.
            gCS.setPWM_B(MAX_PWM);
            float lux;
            lux = gCL200A.readAllData(aAllData_CHB);
            return lux;

        }
        public float measureMinCCT()
        {
            // Channel A alone gives the low CCT end; identifyFixtureType treats it as the minimum
            // and increaseCCT raises CCT by adding channel B.
            gCS.setPWM_A(MAX_PWM);
            gCS.setPWM_B(0);
            return gCL200A.readCCT();
        }
        public float measureMaxCCT()
        {
            // Channel B alone gives the high CCT end.
            gCS.setPWM_A(0);
            gCS.setPWM_B(MAX_PWM);
            return gCL200A.readCCT();
        }
        public float measureCenterCCT()
        {
            // Both channels at full output give the centre point stored in CCT_CenterMeasured.
            gCS.setPWM_A(MAX_PWM);
            gCS.setPWM_B(MAX_PWM);
            return gCL200A.readCCT();
        }
        /// <summary>
        /// These overloads also fill aData with the full meter reading; calibrateSystem casts the
        /// returned float to ushort for the CCT_*Measured fields.
        /// </summary>
        public float measureMinCCT(MinoltaData aData)
        {
            //set controller output at min CCT
            gCS.setPWM_B(0);
            gCS.setPWM_A(MAX_PWM);
            //read CL-200A
            float tCCT;
            tCCT = gCL200A.readAllData(aData);
            return tCCT;
        }
        public float measureMaxCCT(MinoltaData aData)
        {
            gCS.setPWM_A(0);
            gCS.setPWM_B(MAX_PWM);
            float tCCT;
            tCCT = gCL200A.readAllData(aData);
            return tCCT;
        }
        public float measureCenterCCT(MinoltaData aData)
        {
            gCS.setPWM_A(MAX_PWM);
            gCS.setPWM_B(MAX_PWM);
            float tCCT;
            tCCT = gCL200A.readAllData(aData);
            return tCCT;
        }
        /// <summary>
        /// Sets the fixture to the given CCT at full brightness and reads all meter data.
        /// </summary>
        /// <param name="aCCT">Target CCT</param>
        /// <param name="aData">Receives the meter data</param>
        /// <returns>CCT (Tcp)</returns>
        public float measureAllDataAtCCT(short aCCT, MinoltaData aData)
        {
            // Brightness and CCT are set through the controller, so the reading reflects the
            // tables it already holds; -1 means the controller refused a setting, and
            // calibrateSystem aborts on it.
            if (!gCS.setBrightness(MAX_BRIGHTNESS))
            {
                return -1;
            }
            if (!gCS.setCCT(aCCT))
            {
                return -1;
            }
            float tCCT;
            tCCT = gCL200A.readAllData(aData);
            return tCCT;

        }
        /// <summary>
        /// The boost tables go to slots 0 and 1 and again to 2 and 3; both callers then write the
        /// constant tables over slots 0 and 1, leaving constant in 0–1 and boost in 2–3.
        /// </summary>
        public bool writeCalibrationToCS_Boost()
        {
            if (!gCS.setLut(0, gCalib.LutBoost_A))
                return false;
            if (!gCS.setLut(1, gCalib.LutBoost_B))
                return false;
            if (!gCS.setLut(2, gCalib.LutBoost_A))
                return false;
            if (!gCS.setLut(3, gCalib.LutBoost_B))
                return false;

            return true;
        }
        public bool writeCalibrationToCS_Constant()
        {
            if (!gCS.setLut(0, gCalib.LutConstant_A))
                return false;
            if (!gCS.setLut(1, gCalib.LutConstant_B))
                return false;

            return true;
        }
        public String getSerialNumberAndFWVersion()
        {
            // Returns a comma-separated string; calibrateSystem takes the text before the first
            // comma as the serial number and the next field as the firmware version.
            return gCS.getSerialNumberAndFWVersion();
        }
        private FixtureType identifyFixtureType()
        {
            // The readings are truncated to Int16 and all range bounds below are exclusive. Min
            // 3200 and max 3300 differ by under 500, so the fixture is single-channel and 3200
            // gives TUNGSTEN. Min 2800 and max 6000 give BENDER. A minimum of exactly 3100 matches
            // neither two-channel band and ends UNIDENTIFIED.
            Int16 intMin, intMax;
            intMin = (Int16)measureMinCCT();
            intMax = (Int16)measureMaxCCT();

            if (Math.Abs(intMax - intMin) < 500)
            {
                //One channel fixture
                if (intMin > 2900 && intMin < 3500)                  //Tungsten Type          
                {
                    return FixtureType.TUNGSTEN;
                }
                else if (intMin > 5000 && intMin < 6500)
                {
                    return FixtureType.DAYLIGHT;
                }
                else
                    return FixtureType.UNIDENTIFIED;
            }
            else
            {
                if (intMin > 2500 && intMin < 3100)                  //Bender Type
                {
                    if (intMax > 5700 && intMax < 9000)
                    {
                        return FixtureType.BENDER;
                    }
                    else if (intMax > 3500 && intMax < 4500)
                    {
                        return FixtureType.BENDERTUNGSTEN;
                    }
                    else
                        return FixtureType.UNIDENTIFIED;
                }
                else if (intMin > 3200 && intMin < 5000)             //Bender Daylight Type
                {
                    if (intMax > 5800 && intMax < 9000)
                    {
                        return FixtureType.BENDERDAYLIGHT;
                    }
                    else
                        return FixtureType.UNIDENTIFIED;
                }
                else
                    return FixtureType.UNIDENTIFIED;
            }
        }

        private void setupCalibrationRange(FixtureType aFixtureType)
        {
            // UNIDENTIFIED matches no case, so the previous range is kept.
            switch (aFixtureType)
            {
                case FixtureType.BENDER:
                    CCT_MIN = 2700;
                    CCT_MAX = 6500;
                    break;
                case FixtureType.BENDERTUNGSTEN:
                    CCT_MIN = 2700;
                    CCT_MAX = 4000;
                    break;
                case FixtureType.BENDERDAYLIGHT:
                    CCT_MIN = 4000;
                    CCT_MAX = 6500;
                    break;
                case FixtureType.DAYLIGHT:
                    CCT_MIN = 5600;
                    CCT_MAX = 5600;
                    break;
                case FixtureType.TUNGSTEN:
                    CCT_MIN = 3200;
                    CCT_MAX = 3200;
                    break;
            }
            // Entry k targets CCT_MIN + k × CCT_STEP_SIZE, so the last entry stops one step short
            // of CCT_MAX. For BENDERTUNGSTEN the step is 81.25 and entry 15 targets 3918.75.
            // DAYLIGHT and TUNGSTEN have equal limits and a step of 0.
            CCT_STEP_SIZE = (CCT_MAX - CCT_MIN) / LUT_SIZE;
        }

        //  Main method.  Calibrates system and saves the calibration in CS
        //  Return false on failure to calc 
        public bool calibrateSystem()
        {
            float[] tempFloatArray = new float[3];
            FixtureType tempFixtype;
            bool benderType = false;

            //Read max PWM setting from Telbelor
            MAX_PWM = gCS.getPwmTop();

            // MAX_PWM is read before this point because the identification measurements drive each
            // channel to it.
            gCS.turnOn();
            gCS.setBrightness(MAX_BRIGHTNESS);
            tempFixtype = identifyFixtureType();

            if (tempFixtype == FixtureType.UNIDENTIFIED)
            {
                MessageBox.Show("Fixture not in range 2700k - 6500k, could not identify it");
                return false;
            }
            else
            {
                // Answering No returns before anything is measured further or written.
                if (MessageBox.Show("Fixture Identified as: " + tempFixtype.ToString() + "\n\n\rIs this correct?", "Fixture Type", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
                else
                {
                    setupCalibrationRange(tempFixtype);
                    // All three two-channel types count as bender types; the controller is told
                    // the mode before any table is written.
                    if (tempFixtype != FixtureType.DAYLIGHT && tempFixtype != FixtureType.TUNGSTEN)
                        benderType = true;
                    if (benderType)
                    {
                        gCS.setBender(true);
                    }
                    else
                        gCS.setBender(false);

                    //====
                    // Save Fixture Type, Serial and Firmware version
                    //  to Calibration File
                    //====
                    gCalib.FixtureType = tempFixtype.ToString();
                    // A reply of ERROR in either field aborts before any calibration pass.
                    String tempStr = gCS.getSerialNumberAndFWVersion();
                    gCalib.SerialNumber = tempStr.Split(',')[0];
                    gCalib.FWVersion = tempStr.Split(',')[1];
                    //verify serial numbers aren't erroring:
                    if (gCalib.SerialNumber == "ERROR" || gCalib.FWVersion == "ERROR")
                        return false;

                    //====
                    // Do first Boost calibration
                    //====
                    if (benderType)
                    {
                        //Do Boost calibration by calibrating to 3200K
                        if (!calibrateAll_Boost())
                            return false;
                        //Write Calibration to Telbelor Module
                        if (!writeCalibrationToCS_Boost())
                            return false;

                        //Constant Lux calibration - set target CCT to correct boost for constant Lux algorithm
                        switch (tempFixtype)
                        {
                            // Reference CCT per type (3200, 3000 or 4500) is set through the
                            // controller, which now runs on the fresh boost tables; the lux read
                            // there is the constant-lux target.
                            case FixtureType.BENDER:
                                if (!gCS.setCCT(3200))
                                    return false;
                                break;
                            case FixtureType.BENDERTUNGSTEN:
                                if (!gCS.setCCT(3000))
                                    return false;
                                break;
                            case FixtureType.BENDERDAYLIGHT:
                                if (!gCS.setCCT(4500))
                                    return false;
                                break;
                        }
                        ////Measure Lux for constant Lux LUT calibration
                        tempFloatArray = gCL200A.readLuxCCTDuv();
                        // readLuxCCTDuv returns lux at index 0 and CCT at index 1, the same layout
                        // stepCalibration_Constant uses.
                        gLuxConstant = tempFloatArray[0];
                        //Max out PWM at whack boost for constant lux algo
                        gPwmA = MAX_PWM;
                        gPwmB = 0;
                        //Do Constant Lux Calibration
                        if (!calibrateAll_Constant(gLuxConstant))
                            return false;
                        if (!writeCalibrationToCS_Constant())
                            return false;

                        //================
                        //      Calibrate Min/Max
                        //================
                        gCalib.CCT_CenterMeasured = (ushort)measureCenterCCT(gCalib.CL200A_CenterCCT);
                        // Limits are measured after both table sets are written; the casts
                        // truncate the meter's float CCT, and each call also fills the matching
                        // CL200A_* reading.
                        gCalib.CCT_MinMeasured = (ushort)measureMinCCT(gCalib.CL200A_MinCCT);
                        gCalib.CCT_MaxMeasured = (ushort)measureMaxCCT(gCalib.CL200A_MaxCCT);
                        //write to telbelor:
                        if (!gCS.setCenterCCT_measured(gCalib.CCT_CenterMeasured))
                            return false;
                        if (!gCS.setMinMaxCCT_measured(gCalib.CCT_MinMeasured, gCalib.CCT_MaxMeasured))
                            return false;
                        //================

                    }
                    //Measure data at the reference CCTs the fixture supports
                    if (tempFixtype == FixtureType.TUNGSTEN || tempFixtype == FixtureType.BENDERTUNGSTEN || tempFixtype == FixtureType.BENDER)
                    {
                        // BENDER falls in both groups and gets readings at 3200 K and 5600 K; the
                        // single-channel types get only their own reference.
                        if (measureAllDataAtCCT(3200, gCalib.CL200A_3200K) == -1)
                            return false;
                    }

                    if (tempFixtype == FixtureType.DAYLIGHT || tempFixtype == FixtureType.BENDERDAYLIGHT || tempFixtype == FixtureType.BENDER)
                    {
                        if (measureAllDataAtCCT(5600, gCalib.CL200A_5600K) == -1)
                            return false;
                    }
                }
            }
            //================
            //      Save Calibration Data to File
            //================
            saveCalibrationToFile(gCalib.SerialNumber);
            // Two-channel fixtures also get a copy named DEFAULT_ plus the type name, e.g.
            // DEFAULT_BENDER.lut. saveCalibrationToFile reports its own failure in a dialog, and
            // its result is not used here.
            if (benderType)
                saveCalibrationToFile("DEFAULT_" + tempFixtype.ToString());
            //================
            //      Save to EEPROM
            //================
            if (gCS.saveCalibrationToEEPROM())
            {
                // Bender types show the measured CCT limits; TUNGSTEN shows the 3200 K reading and
                // DAYLIGHT the 5600 K one.
                if (benderType)
                {
                    MessageBox.Show("Calibration Complete!\n\n\rCCT Center: " + gCalib.CCT_CenterMeasured.ToString() + "\n\rCCT Min: " + gCalib.CCT_MinMeasured.ToString() + "\n\rCCT Max: " + gCalib.CCT_MaxMeasured.ToString(), "Calibrate Bender");
                }
                else
                {
                    if (tempFixtype == FixtureType.TUNGSTEN)
                        MessageBox.Show("Measured Results:\n\r\nEv:   " + gCalib.CL200A_3200K.Ev.ToString() + "\n\rTcp: " + gCalib.CL200A_3200K.Tcp.ToString() + "\n\rDuv: " + gCalib.CL200A_3200K.duv.ToString() + "\n\rx:     " + gCalib.CL200A_3200K.x.ToString() + "\n\ry:     " + gCalib.CL200A_3200K.y.ToString());
                    else
                        MessageBox.Show("Measured Results:\n\r\nEv:   " + gCalib.CL200A_5600K.Ev.ToString() + "\n\rTcp: " + gCalib.CL200A_5600K.Tcp.ToString() + "\n\rDuv: " + gCalib.CL200A_5600K.duv.ToString() + "\n\rx:     " + gCalib.CL200A_5600K.x.ToString() + "\n\ry:     " + gCalib.CL200A_5600K.y.ToString());
                }
            }
            else
                return false;

            // Reached only after the controller accepts the EEPROM save.
            return true;
        }

        public bool verifyCalibrationData()
        {
            CalibrationData verificationData = new CalibrationData();

            return true;
        }
        /// <summary>
        /// Pushes whatever gCalib currently holds, for example after a file read, into the
        /// controller without measuring, always in bender mode. Boost is written before constant,
        /// so slots 0 and 1 end with the constant tables as in calibrateSystem.
        /// </summary>
        public bool writeAllCalibrationDataToCS()
        {

            //Set bender mode in Telbelor Module
            if (!gCS.setBender(true))
                return false;
            // Set up lookup tables
            if (!writeCalibrationToCS_Boost())
                return false;

            if (!writeCalibrationToCS_Constant())
                return false;
            //================
            //      Set CCT Center/Min/Max
            //================
            if (!gCS.setCenterCCT_measured(gCalib.CCT_CenterMeasured))
                return false;
            if (!gCS.setMinMaxCCT_measured(gCalib.CCT_MinMeasured, gCalib.CCT_MaxMeasured))
                return false;
            //================

            if (!gCS.saveCalibrationToEEPROM())
            {
                // EEPROM failure is the only failure in this method that shows a dialog.
                MessageBox.Show("Error writing calibration to EEPROM", "ERROR");
                return false;
            }
            MessageBox.Show("Calibration Saved in Telbelor.\n\n\rCCT Center: " + gCalib.CCT_CenterMeasured.ToString() + "\n\rCCT Min: " + gCalib.CCT_MinMeasured.ToString() + "\n\rCCT Max: " + gCalib.CCT_MaxMeasured.ToString(), "SUCCESS");
            return true;

        }
        public bool saveCalibration()
        {
            return gCS.saveCalibrationToEEPROM();
        }
        /// <summary>
        /// Converts chromaticity plus luminance to tristimulus X: with x = 0.4, y = 0.4 and Y =
        /// 100, X = 100. A y of 0 gives an infinite or NaN float result.
        /// </summary>
        public float getXfromxyY(float x, float y, float Y)
        {
            //X = x* ( Y/ y );
            return x * (Y / y);
        }
        /// <summary>
        /// With the same x = 0.4, y = 0.4 and Y = 100, Z = 250 × 0.2 = 50.
        /// </summary>
        public float getZfromxyY(float x, float y, float Y)
        {
            //Z = Y/y * (1-x-y);
            return Y / y * (1 - x - y);
        }
        /// <summary>
        /// Each search starts from the entry already stored in LutBoost: zeros on a fresh
        /// CalibrationData, or the values of a loaded file. The two tail entries are filled only
        /// after all 16 converge.
        /// </summary>
        public bool calibrateAll_Boost()
        {
            int lut = 0;
            float nextCCT = CCT_MIN;
            float lux_chA;
            float lux_chB;
            MinoltaData allData_CHA = new MinoltaData();
            MinoltaData allData_CHB = new MinoltaData();
            lux_chA = measureAllData_CHA(allData_CHA);
            lux_chB = measureAllData_CHB(allData_CHB);
            gCS.turnOff();

            // For BENDER the targets run 2700, 2937.5, and so on up to 6262.5 at entry 15; an
            // error in any entry returns false and leaves the later entries as they were.
            for (lut = 0; lut < LUT_SIZE; lut++)
            {
                gPwmA = gCalib.LutBoost_A[lut];
                gPwmB = gCalib.LutBoost_B[lut];
                if (!autoCalibrate_Boost(nextCCT))
                    return false;
                gCalib.LutBoost_A[lut] = gPwmA;
                gCalib.LutBoost_B[lut] = gPwmB;
                nextCCT = nextCCT + CCT_STEP_SIZE;

                ReportProgress(0, LUT_SIZE * 2, lut);
                // Keeps the form responsive during the long hardware loop.
                Application.DoEvents();

            }
            //Add last 2 entries to lookup table
            gCalib.LutBoost_A[LUT_SIZE] = 0;
            // Tail entries: A is zeroed and B repeats the last computed B value, so both extra
            // slots drive channel B alone at that level.
            gCalib.LutBoost_A[LUT_SIZE + 1] = 0;
            gCalib.LutBoost_B[LUT_SIZE] = gCalib.LutBoost_B[LUT_SIZE - 1];
            gCalib.LutBoost_B[LUT_SIZE + 1] = gCalib.LutBoost_B[LUT_SIZE - 1];
            return true;
        }
        /// <summary>
        /// Same shape as calibrateAll_Boost, but each entry must meet both the CCT target and
        /// aTargetLux, and progress continues from 16.
        /// </summary>
        public bool calibrateAll_Constant(float aTargetLux)
        {
            int lut = 0;
            float nextCCT = CCT_MIN;
            for (lut = 0; lut < LUT_SIZE; lut++)
            {
                gPwmA = gCalib.LutConstant_A[lut];
                gPwmB = gCalib.LutConstant_B[lut];
                if (!autoCalibrate_Constant(nextCCT, aTargetLux))
                    return false;
                gCalib.LutConstant_A[lut] = gPwmA;
                gCalib.LutConstant_B[lut] = gPwmB;
                nextCCT = nextCCT + CCT_STEP_SIZE;

                ReportProgress(0, LUT_SIZE * 2, lut + LUT_SIZE);
                Application.DoEvents();

            }
            //Add last 2 entries to lookup table
            gCalib.LutConstant_A[LUT_SIZE] = 0;
            gCalib.LutConstant_A[LUT_SIZE + 1] = 0;
            gCalib.LutConstant_B[LUT_SIZE] = gCalib.LutConstant_B[LUT_SIZE - 1];
            gCalib.LutConstant_B[LUT_SIZE + 1] = gCalib.LutConstant_B[LUT_SIZE - 1];
            return true;
        }

        //Keep stepping until done!
        //  attempt to converge on targetCCT
        public bool autoCalibrate_Boost(float aTargetCCT)
        {
            // stepCalibration_Boost returns 1 when in range, 0 to keep stepping, -1 on a hardware
            // or meter error and -2 at a PWM limit. Only 0 continues the loop and only -1 returns
            // false, so -2 ends the loop and returns true.
            int tempStepResult;
            do
            {
                tempStepResult = stepCalibration_Boost(aTargetCCT);
                if (tempStepResult == -1)
                {
                    return false;
                }
                Application.DoEvents();
            } while (tempStepResult == 0);

            return true;
        }
        //Keep stepping until we converge on targets or return error
        //  attempt to converge on both targetCCT and targetLux
        public bool autoCalibrate_Constant(float aTargetCCT, float aTargetLux)
        {
            // Cleared per target so a limit hit while calibrating an earlier entry does not carry
            // over.
            gIgnoreLux = false;

            int tempStepResult;
            do
            {
                tempStepResult = stepCalibration_Constant(aTargetCCT, aTargetLux);
                if (tempStepResult == -1)
                {
                    return false;
                }
                Application.DoEvents();
            } while (tempStepResult == 0);
            return true;
        }

        //Make 1 next step to PWM values - cycle until convergence or return error
        // attempt to CCT
        public int stepCalibration_Boost(float aTargetCCT)
        {
            // The current pair is written before reading, so the reading always reflects gPwmA and
            // gPwmB; a meter value of -1 is treated as an error.
            if (!gCS.setPWM_A(gPwmA))
                return -1;
            if (!gCS.setPWM_B(gPwmB))
                return -1;
            float tempCCT = gCL200A.readCCT();
            if (tempCCT == -1)
            {
                return -1;
            }
            // With a target of 3200 and a reading of 2700, the difference of 500 gives a step of
            // 100, and because 2700 is below 3150, increaseCCT(100) runs.
            float diffCCT = Math.Abs(aTargetCCT - tempCCT);
            ushort stepSize = calculateStepSize(diffCCT);
            // Success means a reading within ±MARGIN_CCT, e.g. 3150 to 3250 for 3200.
            if (tempCCT < aTargetCCT - MARGIN_CCT)
            {
                if (!increaseCCT(stepSize))
                {
                    return -2;
                }
            }
            else if (tempCCT > aTargetCCT + MARGIN_CCT)
            {
                if (!decreaseCCT(stepSize))
                {
                    return -2;
                }
            }
            else
            {
                //Success!
                return 1;
            }
            return 0;
        }
        //Make 1 next step to PWM values - cycle until convergence or return error
        // attempt to converge on both targets
        public int stepCalibration_Constant(float aTargetCCT, float aTargetLux)
        {
            float[] tArr = new float[3];
            if (!gCS.setPWM_A(gPwmA))
                return -1;
            if (!gCS.setPWM_B(gPwmB))
                return -1;
            tArr = gCL200A.readLuxCCTDuv();
            // Only the lux field is checked for the -1 error value.
            if (tArr[0] == -1)
            {
                return -1;
            }
            float tempLux = tArr[0];
            float tempCCT = tArr[1];
            MARGIN_LUX = aTargetLux / 40;
            //CCT results
            float diffCCT = Math.Abs(aTargetCCT - tempCCT);
            ushort stepSizeCct = calculateStepSize(diffCCT);
            //Lux results
            float diffLux = Math.Abs(aTargetLux - tempLux);
            // Scales the lux error onto the CCT step table: target 800 and reading 700 give
            // 100/800 × 750 = 93.75, so the lux step is 15. A 10% error gives 75, so the step is
            // 10.
            diffLux = diffLux / aTargetLux * 750;
            ushort stepSizeLux = calculateStepSize(diffLux);
            //goto decision phase
            if (gIgnoreLux)
            {
                // After a limit hit, this branch steers CCT only, with the same strict comparisons
                // as stepCalibration_Boost.
                if (tempCCT < aTargetCCT - MARGIN_CCT)
                {
                    if (!increaseCCT(stepSizeCct))
                    {
                        return -2;
                    }
                }
                else if (tempCCT > aTargetCCT + MARGIN_CCT)
                {
                    if (!decreaseCCT(stepSizeCct))
                    {
                        return -2;
                    }
                }
                else
                {
                    //Success!
                    return 1;
                }
            }
            else
            {
                // Here the comparisons include the margin edges. When both CCT and lux are out of
                // range, one combined nudge moves a single channel by the larger of the two steps.
                // Its result is not checked, because at a limit it sets gIgnoreLux instead.
                if (tempCCT <= aTargetCCT - MARGIN_CCT)
                {
                    if (tempLux <= aTargetLux - MARGIN_LUX)
                    { increaseCCT_increaseLUX(stepSizeCct, stepSizeLux); }
                    else if (tempLux >= aTargetLux + MARGIN_LUX)
                    { increaseCCT_decreaseLUX(stepSizeCct, stepSizeLux); }
                    else
                    {
                        if (!increaseCCT(stepSizeCct))
                        {
                            return -2;
                        }
                    }
                }
                else if (tempCCT >= aTargetCCT + MARGIN_CCT)
                {
                    if (tempLux <= aTargetLux - MARGIN_LUX)
                    { decreaseCCT_increaseLUX(stepSizeCct, stepSizeLux); }
                    else if (tempLux >= aTargetLux + MARGIN_LUX)
                    { decreaseCCT_decreaseLUX(stepSizeCct, stepSizeLux); }
                    else
                    {
                        if (!decreaseCCT(stepSizeCct))
                        {
                            return -2;
                        }
                    }

                }
                else if (tempLux <= aTargetLux - MARGIN_LUX)
                {
                    // CCT is in range but lux is low: successive calls alternate between raising A
                    // and raising B, each by the lux step, so CCT drifts one way and then back.
                    if (gIncreasedLast)
                    {
                        decreaseCCT_increaseLUX(stepSizeLux, stepSizeLux);
                        gIncreasedLast = false;
                    }
                    else
                    {
                        increaseCCT_increaseLUX(stepSizeLux, stepSizeLux);
                        gIncreasedLast = true;
                    }
                }
                else if (tempLux >= aTargetLux + MARGIN_LUX)
                {
                    // Lux is high: successive calls alternate between lowering B and lowering A.
                    if (gIncreasedLast)
                    {
                        decreaseCCT_decreaseLUX(stepSizeLux, stepSizeLux);
                        gIncreasedLast = false;
                    }
                    else
                    {
                        increaseCCT_decreaseLUX(stepSizeLux, stepSizeLux);
                        gIncreasedLast = true;
                    }

                }
                else
                {
                    //Success!
                    return 1;
                }
            }
            // 0 makes the caller write the new pair and measure again.
            return 0;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Thresholds are strict: a difference of exactly 400 gives 50 and exactly 30 gives 2. The
        /// smallest step is 2, so an out-of-range reading always moves the pair unless a clamp
        /// stops it.
        /// </summary>
        private ushort calculateStepSize(float aDiff)
        {
            if (aDiff > 400)
            {
                return 100;
            }
            else if (aDiff > 200)
            {
                return 50;
            }
            else if (aDiff > 150)
            {
                return 30;
            }
            else if (aDiff > 100)
            {
                return 20;
            }
            else if (aDiff > 80)
            {
                return 15;
            }
            else if (aDiff > 60)
            {
                return 10;
            }
            else if (aDiff > 30)
            {
                return 5;
            }
            else
            {
                return 2;
            }
        }
        /// <summary>
        /// CCT rises by adding channel B until it reaches MAX_PWM, then by removing channel A. With
        /// MAX_PWM 1000, B at 980 and a step of 50, B clamps to 1000 and the next call lowers A.
        /// False means A could not drop a full step and was set to 0.
        /// </summary>
        private bool increaseCCT(UInt16 stepSize)
        {
            if (gPwmB < MAX_PWM)
            {
                gPwmB += stepSize;
                if (gPwmB > MAX_PWM)
                { gPwmB = MAX_PWM; }
            }
            else
            {
                if (gPwmA < stepSize)
                {
                    gPwmA = 0;
                    return false;
                }
                gPwmA -= stepSize;
            }
            return true;
        }
        /// <summary>
        /// Mirror of increaseCCT: adds channel A up to MAX_PWM, then removes channel B; false when
        /// B bottoms out at 0.
        /// </summary>
        private bool decreaseCCT(UInt16 stepSize)
        {
            if (gPwmA < MAX_PWM)
            {
                gPwmA += stepSize;
                if (gPwmA > MAX_PWM)
                { gPwmA = MAX_PWM; }
            }
            else
            {
                if (gPwmB < stepSize)
                {
                    gPwmB = 0;
                    return false;
                }
                gPwmB -= stepSize;
            }
            return true;
        }
        /// <summary>
        /// Raising B raises both CCT and output. The larger step is used, and overshooting MAX_PWM
        /// clamps B and switches the search to CCT only.
        /// </summary>
        private bool increaseCCT_increaseLUX(UInt16 stepSizeCct, UInt16 stepSizeLux)
        {
            if (stepSizeLux > stepSizeCct)
            {
                stepSizeCct = stepSizeLux;
            }
            gPwmB += stepSizeCct;
            if (gPwmB > MAX_PWM)
            {
                gPwmB = MAX_PWM;
                // Ignore Lux = True.  allow CCT to work
                gIgnoreLux = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lowering A raises CCT and lowers output. The check comes before the subtraction because
        /// an unsigned value below zero would wrap around.
        /// </summary>
        private bool increaseCCT_decreaseLUX(UInt16 stepSizeCct, UInt16 stepSizeLux)
        {
            if (stepSizeLux > stepSizeCct)
            {
                stepSizeCct = stepSizeLux;
            }
            if (gPwmA < stepSizeCct)
            {
                gPwmA = 0;
                // Ignore Lux = True.  allow CCT to work
                gIgnoreLux = true;
                return false;
            }
            gPwmA -= stepSizeCct;
            return true;
        }
        /// <summary>
        /// Raising A lowers CCT and raises output; clamped at MAX_PWM, which also switches to CCT
        /// only.
        /// </summary>
        private bool decreaseCCT_increaseLUX(UInt16 stepSizeCct, UInt16 stepSizeLux)
        {
            if (stepSizeLux > stepSizeCct)
            {
                stepSizeCct = stepSizeLux;
            }
            gPwmA += stepSizeCct;
            if (gPwmA > MAX_PWM)
            {
                gPwmA = MAX_PWM;
                // Ignore Lux = True.  allow CCT to work
                gIgnoreLux = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lowering B lowers both CCT and output; it stops at 0 and switches to CCT only.
        /// </summary>
        private bool decreaseCCT_decreaseLUX(UInt16 stepSizeCct, UInt16 stepSizeLux)
        {
            if (stepSizeLux > stepSizeCct)
            {
                stepSizeCct = stepSizeLux;
            }
            if (gPwmB < stepSizeCct)
            {
                gPwmB = 0;
                // Ignore Lux = True.  allow CCT to work
                gIgnoreLux = true;
                return false;
            }
            gPwmB -= stepSizeCct;
            return true;
        }

        public bool checkCalibrationFileExists(String serialNumber)
        {
            // Looks in the same folder and uses the same serial.lut naming as
            // saveCalibrationToFile.
            if (File.Exists(gCalibFilePath + serialNumber + ".lut"))
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Stamps the current FILE_VERSION into gCalib before serializing, so every saved file
        /// carries it. FileMode.Create overwrites an existing file, and any exception becomes a
        /// dialog and false.
        /// </summary>
        public bool saveCalibrationToFile(String serialNumber)
        {
            try
            {
                gCalib.restoreFileVersion();
                using (System.IO.FileStream stream = new System.IO.FileStream(gCalibFilePath + serialNumber + ".lut", System.IO.FileMode.Create))
                {
                    System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(gCalib.GetType());
                    writer.Serialize(stream, gCalib);
                    stream.Close();
                }
            }
            catch
            {
                MessageBox.Show("Could not save calibration file: " + gCalibFilePath + serialNumber + ".lut");
                return false;
            }
            return true;
        }
        //  Opens a calibration file and populates gCalib
        public bool readCalibrationFromFileName(String fileName)
        {
            // Cleared first so that if deserialization throws, the old gCalib keeps its data but
            // with version 0. A file without a FileVersion element deserializes to 0 and fails the
            // check.
            gCalib.clearFileVersion();
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(gCalib.GetType());
                    // On a version mismatch the loaded data stays in gCalib with its version
                    // restored to current, even though the method returns false.
                    gCalib = (CalibrationData)reader.Deserialize(stream);
                    stream.Close();
                    if (!gCalib.doesFileVersionMatch())
                    {
                        MessageBox.Show("Calibration file version is wrong.  \r\rFile Version: " + gCalib.getActualFileVersion().ToString() + "\rExpected Version: " + gCalib.getExpectedFileVersion().ToString() + "\r\rLUT Datatypes must be changed from short to unsignedShort", "INCOMPATIBLE CALIBRATION FILE");
                        gCalib.restoreFileVersion();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR READING CALIBRATION FILE");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as readCalibrationFromFileName, but built from the serial-number path and without
        /// the file version check.
        /// </summary>
        public bool readCalibrationFromFile(String serialNumber)
        {
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(gCalibFilePath + serialNumber + ".lut", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(gCalib.GetType());
                    gCalib = (CalibrationData)reader.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR READING CALIBRATION FILE");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sweeps channel A from 0 in steps of 20 while B stays at full, writing one CSV row per
        /// reading. With MAX_PWM 768 that gives 39 rows, for A = 0 to 760.
        /// </summary>
        public void testCalibrationSteps()
        {
            UInt16 aiter;
            UInt16 biter;
            float[] tArr = new float[3];
            float currentLux, currentCCT;
            StreamWriter write = new StreamWriter("C:\\\\PrileBex\\\\Calibration\\\\StepSizesBOOST.csv");

            biter = MAX_PWM;
            gCS.setPWM_B(biter);
            write.WriteLine("PWMA, PWMB, CCT, LUX");
            for (aiter = 0; aiter < MAX_PWM; aiter += 20)
            {
                gCS.setPWM_A(aiter);
                tArr = gCL200A.readLuxCCTDuv();
                currentLux = tArr[0];
                currentCCT = tArr[1];
                write.WriteLine(aiter.ToString() + "," + biter.ToString()+ "," + currentCCT.ToString() + "," + currentLux.ToString());
            }
            write.Close();

            MessageBox.Show("Finished");
        }

        #endregion
    }
    /// <summary>
    /// XmlSerializer writes and reads the public fields; the constants are not serialized.
    /// </summary>
    public class CalibrationData
    {
        #region Constants
        /// <summary>
        /// Must match Calibrate.LUT_SIZE, because Calibrate writes indexes up to LUT_SIZE + 1 into
        /// these arrays.
        /// </summary>
        private const short LUT_SIZE = 16;
        public const Int16 FILE_VERSION = 2;
        #endregion

        /// <summary>
        /// 0 on a freshly constructed object until restoreFileVersion runs; compared against
        /// FILE_VERSION after loading.
        /// </summary>
        public Int16 FileVersion;
        public String SerialNumber;
        public String FWVersion;
        public String FixtureType;
        public UInt16 CCT_CenterMeasured;
        public UInt16 CCT_MinMeasured;
        public UInt16 CCT_MaxMeasured;
        public MinoltaData CL200A_CenterCCT;
        public MinoltaData CL200A_MinCCT;
        public MinoltaData CL200A_MaxCCT;
        public MinoltaData CL200A_3200K;
        public MinoltaData CL200A_5600K;
        /// <summary>
        /// 18 entries per table: 16 found by the search plus two tail entries. Boost and constant
        /// tables each have an A and a B array.
        /// </summary>
        public UInt16[] LutBoost_A = new ushort[LUT_SIZE + 2];
        public UInt16[] LutBoost_B = new ushort[LUT_SIZE + 2];
        public UInt16[] LutConstant_A = new ushort[LUT_SIZE + 2];
        public UInt16[] LutConstant_B = new ushort[LUT_SIZE + 2];

        /// <summary>
        /// Creates the reading objects so the measure methods can fill them in place without null
        /// checks.
        /// </summary>
        public CalibrationData()
        {
            CL200A_CenterCCT = new MinoltaData();
            CL200A_MinCCT = new MinoltaData();
            CL200A_MaxCCT = new MinoltaData();
            CL200A_3200K = new MinoltaData();
            CL200A_5600K = new MinoltaData();
        }
        public bool doesFileVersionMatch()
        {
            if (FileVersion == FILE_VERSION)
                return true;
            else
                return false;
        }
        public void clearFileVersion()
        {
            FileVersion = 0;
        }
        public void restoreFileVersion()
        {
            FileVersion = FILE_VERSION;
        }
        public Int16 getActualFileVersion()
        {
            return FileVersion;
        }
        public Int16 getExpectedFileVersion()
        {
            return FILE_VERSION;
        }
    }
}
