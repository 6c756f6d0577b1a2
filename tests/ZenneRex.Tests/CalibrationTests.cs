/*
 * Drives the calibration path against the bench. It covers the meter's frame and checksum helpers,
 * a full fixture calibration through Calibrate whose saved file is read back by xmlHandler and
 * checked on the unit with the meter, and the loading of a saved CalibrationData file into the
 * unit. Results are judged from files read through Bench.Received: commands.log for what was sent
 * and lut.txt for the LUT values the unit holds. Dialogs answers the program's prompts and records
 * their text for Saw. Each test closes its ports and deletes the files it made in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrileBex;
using Xunit;

namespace ZenneRex.Tests
{
    public class CalibrationTests
    {
        // Where Calibrate keeps its files: on Linux a file of this literal name in the working directory
        private const string CALIB_PATH = "C:\\PrileBex\\Calibration\\";

        // The unit's LUT as the bench holds it: channel -> values by index
        private static Dictionary<int, ushort[]> benchLut()
        {
            // Each line of lut.txt holds three space-separated integers: channel, index and value.
            // A channel's 18-slot array is made the first time that channel appears, so an index
            // above 17 throws, a later line for the same index overwrites the earlier one, and
            // values are truncated to ushort.
            Dictionary<int, ushort[]> lLut = new Dictionary<int, ushort[]>();
            foreach (string lLine in File.ReadAllLines(Bench.Received("lut.txt")))
            {
                int[] lParts = lLine.Split(' ').Select(int.Parse).ToArray();
                if (!lLut.ContainsKey(lParts[0]))
                {
                    lLut[lParts[0]] = new ushort[18];
                }
                lLut[lParts[0]][lParts[1]] = (ushort)lParts[2];
            }
            return lLut;
        }

        [Fact]
        public void MeterFrameCarriesItsBccAndAReplyWithABadBccIsRefused()
        {
            // The expected frame is STX, the three fields and ETX, followed by the two-character
            // checksum and CR LF.
            Assert.Equal("\x02" + "00541   \x03" + "13\r\n", MinoltaInterface.buildFrame("00", "54", "1   "));

            string lError;
            string lReply = "\x02" + "0008000 +12343+32003+10001\x03";
            // The BCC is the XOR of every character after the leading STX, ETX included, written
            // as two upper-case hex digits; parseReply must accept it and return only the part
            // asserted below.
            byte lBcc = 0;
            foreach (char c in lReply.Substring(1))
            {
                lBcc ^= (byte)c;
            }
            Assert.Equal("000 +12343+32003+10001", MinoltaInterface.parseReply(lReply + lBcc.ToString("X2"), "08", out lError));
            // Flipping the lowest bit of the checksum must make parseReply return null with an
            // error that mentions BCC.
            Assert.Null(MinoltaInterface.parseReply(lReply + (lBcc ^ 1).ToString("X2"), "08", out lError));
            Assert.Contains("BCC", lError);
        }

        [Fact]
        public void CalibrationOfTheBenchFixtureConvergesIsSavedAndReadBack()
        {
            Calibrate lCal = new Calibrate();
            List<int> lProgress = new List<int>();
            // Progress is collected across both calibrateSystem calls, so the later check that it
            // is exactly 0 to 31 also requires the refused run to report nothing.
            lCal.ReportProgress += (aMin, aMax, aValue) => lProgress.Add(aValue);
            bool lAccept = false;
            xmlHandler lXml = new xmlHandler();
            // Only the Fixture Type prompt depends on lAccept (Yes or No); every other prompt gets
            // OK.
            using (Dialogs lDialogs = new Dialogs((c, t) => c == "Fixture Type" ? (lAccept ? "Yes" : "No") : "OK"))
            {
                Assert.True(lCal.openConnections(Bench.UnitPort, 115200, Bench.MeterPort));
                string lSerial = lCal.getSerialNumberAndFWVersion().Split(',')[0];
                string lFile = CALIB_PATH + lSerial + ".lut";
                string lDefault = CALIB_PATH + "DEFAULT_BENDER.lut";
                // The literal holds two backslashes at each separator, and this exact name is what
                // the sweep check reads and the finally block deletes.
                string lSweep = "C:\\\\PrileBex\\\\Calibration\\\\StepSizesBOOST.csv";
                try
                {
                    // Refused type: nothing written
                    Assert.False(lCal.calibrateSystem());
                    Assert.True(lDialogs.Saw("Fixture Identified as: BENDER"));
                    Assert.False(File.Exists(lFile));

                    lAccept = true;
                    // Commands already logged are counted, so only those sent by the accepted run
                    // are examined.
                    int lSeen = File.ReadAllLines(Bench.Received("commands.log")).Length;
                    Assert.True(lCal.calibrateSystem());
                    Assert.True(lDialogs.Saw("Calibrate Bender: Calibration Complete!"));
                    Assert.Equal(Enumerable.Range(0, 32), lProgress);
                    string[] lCommands = File.ReadAllLines(Bench.Received("commands.log")).Skip(lSeen).ToArray();
                    // One accepted calibration must send 4 × 18 + 2 × 18 = 108 LUT writes.
                    Assert.Equal(4 * 18 + 2 * 18, lCommands.Count(l => l.StartsWith("slut ")));
                    Assert.Contains(lCommands, l => l.StartsWith("sctr "));
                    Assert.Contains(lCommands, l => l.StartsWith("scctm "));
                    // The save command must be the very last command the run sends.
                    Assert.Contains("svcfg", lCommands.Last());
                    Assert.True(File.Exists(lDefault));

                    // Sweep after a calibration
                    lCal.testCalibrationSteps();
                    Assert.True(File.ReadAllLines(lSweep).Length > 10);

                    // The saved file's LUTs are what the unit got: constant on channels 0/1, boost on 2/3
                    Assert.True(lXml.loadCalibrateFile(lSerial));
                    Dictionary<int, ushort[]> lLut = benchLut();
                    Assert.Equal(lLut[2].Select(v => (short)v), lXml.getLUT(0));
                    Assert.Equal(lLut[3].Select(v => (short)v), lXml.getLUT(1));
                    Assert.Equal(lLut[0].Select(v => (short)v), lXml.getLUT(2));
                    Assert.Equal(lLut[1].Select(v => (short)v), lXml.getLUT(3));
                }
                finally
                {
                    lCal.closeUpShop();
                    File.Delete(lFile);
                    File.Delete(lDefault);
                    File.Delete(lSweep);
                }

                // Converged: each LUT step gives its CCT (2700 K + i x 237.5 K, within 50 K), the constant-lux one at even lux
                LorsaNex lUnit = new LorsaNex();
                MinoltaInterface lMeter = new MinoltaInterface();
                Assert.True(lUnit.openPort(Bench.UnitPort, 115200) && lMeter.openPort(Bench.MeterPort) && lMeter.initialise());
                try
                {
                    List<float> lLux = new List<float>();
                    // Sixteen of the 18 LUT entries are measured. For i = 15 the target is 2700 +
                    // 15 × 237.5 = 6262.5 K, accepted from 6212.5 to 6312.5 K.
                    for (int i = 0; i < 16; i++)
                    {
                        foreach (int lFirst in new[] { 0, 2 })      // boost LUT (0, 1), constant-lux LUT (2, 3)
                        {
                            // Each LUT pair is applied as PWM A and B before the reading; element
                            // 0 of readLuxCCTDuv's result is used as lux and element 1 as CCT.
                            lUnit.setPWM_A(lXml.getLUT(lFirst)[i]);
                            lUnit.setPWM_B(lXml.getLUT(lFirst + 1)[i]);
                            float[] lRead = lMeter.readLuxCCTDuv();
                            Assert.InRange(lRead[1], 2700 + i * 237.5f - 50, 2700 + i * 237.5f + 50);
                            if (lFirst == 2)
                            {
                                lLux.Add(lRead[0]);
                            }
                        }
                    }
                    // (at 2700 K only channel A lights, already at full PWM: it cannot reach the target lux)
                    Assert.InRange(lLux.Skip(1).Max() / lLux.Skip(1).Min(), 1f, 1.06f);
                }
                finally
                {
                    lUnit.closeUpShop();
                    lMeter.closeUpShop();
                }
            }
        }

        [Fact]
        public void LoadingACalibrationFileSendsItOnlyWhenItsVersionMatches()
        {
            // One object is serialised twice, first with the version restoreFileVersion sets and
            // then with FileVersion 1, so the two files differ only in their version.
            CalibrationData lData = new CalibrationData();
            lData.restoreFileVersion();
            lData.CCT_CenterMeasured = 4100;
            lData.CCT_MinMeasured = 2700;
            lData.CCT_MaxMeasured = 6500;
            // Each of the four tables gets its own values (for i = 0: 700, 10, 600, 20), so a
            // table sent to the wrong channel shows up in the comparison.
            for (int i = 0; i < 18; i++)
            {
                lData.LutBoost_A[i] = (ushort)(700 - i);
                lData.LutBoost_B[i] = (ushort)(10 + i);
                lData.LutConstant_A[i] = (ushort)(600 - i);
                lData.LutConstant_B[i] = (ushort)(20 + i);
            }
            string lGood = Path.GetTempFileName();
            string lOld = Path.GetTempFileName();
            XmlSerializer lWriter = new XmlSerializer(typeof(CalibrationData));
            using (FileStream lStream = new FileStream(lGood, FileMode.Create))
            {
                lWriter.Serialize(lStream, lData);
            }
            lData.FileVersion = 1;
            using (FileStream lStream = new FileStream(lOld, FileMode.Create))
            {
                lWriter.Serialize(lStream, lData);
            }

            Calibrate lCal = new Calibrate();
            using (Dialogs lDialogs = new Dialogs())
            {
                Assert.True(lCal.openConnections(Bench.UnitPort, 115200));
                try
                {
                    // The log is emptied so the test can show that the refused load sends nothing
                    // at all.
                    File.WriteAllText(Bench.Received("commands.log"), "");
                    Assert.False(lCal.readCalibrationFromFileName(lOld));
                    Assert.True(lDialogs.Saw("INCOMPATIBLE CALIBRATION FILE"));
                    Assert.Equal("", File.ReadAllText(Bench.Received("commands.log")));

                    // The good file must load, and sending it to the unit must end with a SUCCESS
                    // prompt.
                    Assert.True(lCal.readCalibrationFromFileName(lGood));
                    Assert.True(lCal.writeAllCalibrationDataToCS());
                    Assert.True(lDialogs.Saw("SUCCESS"));
                    Dictionary<int, ushort[]> lLut = benchLut();
                    // Bench channels 0 and 1 must hold the constant tables, and channels 2 and 3
                    // the boost tables.
                    Assert.Equal(lData.LutConstant_A, lLut[0]);
                    Assert.Equal(lData.LutConstant_B, lLut[1]);
                    Assert.Equal(lData.LutBoost_A, lLut[2]);
                    Assert.Equal(lData.LutBoost_B, lLut[3]);
                    // The CCT range command must carry CCT_MinMeasured followed by
                    // CCT_MaxMeasured.
                    Assert.Contains("scctm 2700 6500", File.ReadAllLines(Bench.Received("commands.log")));
                }
                finally
                {
                    lCal.closeUpShop();
                    File.Delete(lGood);
                    File.Delete(lOld);
                }
            }
        }
    }
}
