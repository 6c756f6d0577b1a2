/*
 * Tests SkyInterface and CreamPacket: the binary packet frame and its validation, then calls over
 * serial ports to a unit answering at Bench.UnitPort. Most tests open the port through openUnit,
 * make calls and close with closeUpShop in a finally block. They check both the replies and what
 * the unit logged under Bench.Received. Values changed on the unit, such as serial numbers, are
 * read first and written back afterwards. Bench.Set changes the unit's settings only until it is
 * disposed. One test builds its own pty pair with socat to control the reply text exactly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZenneRex.Tests
{
    public class UnitTests
    {
        /// <summary>
        /// The unit is opened at 115200 baud; the caller owns the returned interface and must close
        /// it.
        /// </summary>
        private static SkyInterface openUnit()
        {
            SkyInterface lSky = new SkyInterface();
            lSky.openPort(Bench.UnitPort, "115200");
            return lSky;
        }

        [Fact]
        public void PacketFrameIsStartTypeLengthPayloadCrc()
        {
            CreamPacket lCp = new CreamPacket();
            lCp.buildCreampacket(ePacketType.CALIBRATION_DATE, (UInt16)2026, (byte)12, (byte)11);

            // The expected frame is start code 0xAA, type code 38 and payload length 4 (two bytes
            // of year, one of month, one of day). Next comes 2026 = 0x07EA, sent low byte first as
            // 0xEA 0x07, then 12 and 11, then two CRC bytes. Only the first sendDataLength bytes
            // of sendData are compared.
            Assert.Equal(new byte[] { 0xAA, 38, 4, 0xEA, 0x07, 12, 11, 0x28, 0xA2 }, lCp.sendData.Take(lCp.sendDataLength).ToArray());
        }

        [Fact]
        public void InvalidFramesDoNotPassAsTheirType()
        {
            CreamPacket lSent = new CreamPacket();
            lSent.buildCreampacket(ePacketType.VOLTAGE, (byte)1);
            // Copies the built frame into a fresh receive buffer and lets the caller damage bytes
            // before validation.
            Func<Action<byte[]>, CreamPacket> lReceive = aSpoil =>
            {
                CreamPacket lCp = new CreamPacket();
                Array.Copy(lSent.sendData, lCp.receiveData, lSent.sendDataLength);
                aSpoil(lCp.receiveData);
                return lCp;
            };

            CreamPacket lGood = lReceive(d => { });
            Assert.Equal(eErrorCode.SUCCESS, lGood.validateRawData());
            Assert.Equal(ePacketType.VOLTAGE, lGood.getPacketType());

            CreamPacket lBadStart = lReceive(d => d[0] = 0x55);
            Assert.Equal(eErrorCode.BAD_START_CODE, lBadStart.validateRawData());
            CreamPacket lBadType = lReceive(d => d[1] = (byte)ePacketType.PACKET_TYPE_COUNT);
            Assert.Equal(eErrorCode.INVALID_PACKET_TYPE, lBadType.validateRawData());
            // The VOLTAGE frame is start, type, length and one payload byte, so index 4 is the
            // first CRC byte; flipping its low bit must break the check.
            CreamPacket lBadCrc = lReceive(d => d[4] ^= 0x01);
            Assert.Equal(eErrorCode.BAD_CRC, lBadCrc.validateRawData());
            // A frame that fails validation must not report the type it carried.
            Assert.NotEqual(ePacketType.VOLTAGE, lBadCrc.getPacketType());
        }

        [Fact]
        public void NoReplyRaisesSkyInterfaceException()
        {
            SkyInterface lSky = new SkyInterface();
            // The meter port gives no unit reply, so the voltage request must end in
            // SkyInterfaceException.
            lSky.openPort(Bench.MeterPort, "115200");
            try
            {
                Assert.Throws<SkyInterfaceException>(() => lSky.getInputVoltage());
            }
            finally
            {
                lSky.closeUpShop();
            }
        }

        // A unit on a pty pair of the test's own, whose lines end in CR LF
        [Fact]
        public void ReplyUpToTheCompletionLineKeepsItsLinesAndEndsWhenNoneComes()
        {
            string lDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // socat links two raw ptys with echo off: the interface opens the sky end, and the
            // test writes unit replies into the unit end.
            Process lSocat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + lDir + "/sky pty,raw,echo=0,link=" + lDir + "/unit") { UseShellExecute = false });
            SerialPort lUnit = new SerialPort(lDir + "/unit");
            SkyInterface lSky = new SkyInterface();
            try
            {
                // socat creates the links on its own schedule, so the test waits up to 5 s for
                // both before opening them.
                SpinWait.SpinUntil(() => File.Exists(lDir + "/sky") && File.Exists(lDir + "/unit"), 5000);
                lUnit.Open();
                lSky.openPort(lDir + "/sky", "115200");

                lUnit.Write("Profile p\r\nA: 2700K 1000lx\r\nComplete.\r\n");
                // The reply is returned up to and including the completion line, with its CR LF
                // endings kept.
                Assert.Equal("Profile p\r\nA: 2700K 1000lx\r\nComplete.\r\n", lSky.getTerminalCommandReplyDetectLine(1000, "Complete."));

                lUnit.Write("Profile p\r\n");
                using (Dialogs lDialogs = new Dialogs())
                {
                    // Only the first line arrives, so the 300 ms wait runs out; the partial reply
                    // is shown in an ERROR box, which Dialogs answers and records as "caption:
                    // text".
                    string lReply = lSky.getTerminalCommandReplyDetectLine(300, "Complete.");
                    Assert.Equal(new[] { "ERROR: " + lReply }, lDialogs.Seen);
                }
            }
            finally
            {
                lSky.closeUpShop();
                lUnit.Close();
                lSocat.Kill();
                Directory.Delete(lDir, true);
            }
        }

        [Fact]
        public void BootloaderIdentityGetAndSet()
        {
            SkyInterface lSky = openUnit();
            try
            {
                // Bench.Set rewrites the unit's settings and waits for the unit to pick them up;
                // disposal restores the old values.
                using (Bench.Set("firmware=2.7.1", "bootloader=5", "hwtype=9", "bl_voltage=23.9"))
                {
                    Assert.True(lSky.switchToBootloader());
                    // The original serial number is written back after the set-and-read check so
                    // the unit keeps its identity.
                    string lSerial = lSky.getSerialNumberFromBootloader();
                    Assert.Equal("2.7.1", lSky.getFirmwareVersionFromBootloader());
                    Assert.Equal("5", lSky.getBootloaderVersionFromBootloader());
                    Assert.Equal("9", lSky.getHardwareTypeFromBootloader());
                    Assert.Equal(23.9f, lSky.getInputVoltageFromBootloader(), 3);

                    Assert.True(lSky.setSerialNumberToBootloader("VX00077777"));
                    Assert.Equal("VX00077777", lSky.getSerialNumberFromBootloader());
                    Assert.True(lSky.setSerialNumberToBootloader(lSerial));
                    // The UID is passed and read back as a decimal string.
                    Assert.True(lSky.setUIDToBootloader("305419896"));
                    Assert.Equal("305419896", lSky.getUIDFromBootloader());
                }
            }
            finally
            {
                lSky.closeUpShop();
                Thread.Sleep(2500);     // the bootloader times out back to the unit's terminal
            }
        }

        [Fact]
        public void CalibrationOfPodsAndSkiesIsAccepted()
        {
            SkyInterface lSky = openUnit();
            try
            {
                // Counts CHANNEL_LIMIT_LUT packets the unit has logged, or 0 before anything is
                // logged, so counts before and after can be compared.
                Func<int> lLutPackets = () => File.Exists(Bench.Received("packets.log")) ? File.ReadAllLines(Bench.Received("packets.log")).Count(l => l.StartsWith("CHANNEL_LIMIT_LUT")) : 0;
                // The white source's profile (source 3) ends with its TJ_norm
                Func<string> lWhiteProfile = () => File.ReadAllLines(Bench.Received("packets.log")).Last(l => l.StartsWith("SOURCE_PROFILE 03"));
                int lBefore = lLutPackets();
                PodData lPod = new PodData();
                lPod.limitChan_LUT[32] = 0.5f;
                lPod.RED_LedData.TJ_norm = 25;
                lPod.WHT_LedData.TJ_norm = 77;
                lSky.sendCalibration(lPod);
                // White TJ_norm 77 is 0x4D, the last byte of the logged profile for source 3.
                Assert.EndsWith("4D", lWhiteProfile());

                SkyData lSkyData = new SkyData { PodSerial1 = 1001, PodSerial2 = 1002, PodSerial6 = 1006 };
                lSkyData.PodDataTotal.AMB_LedData.lm_norm = 80;
                lSkyData.PodDataTotal.RED_LedData.TJ_norm = 25;
                lSkyData.PodDataTotal.WHT_LedData.TJ_norm = 78;
                lSky.sendCalibration(lSkyData, 5);
                // This time the sky-level white TJ_norm of 78, 0x4E, is what reaches the unit.
                Assert.EndsWith("4E", lWhiteProfile());
                lSky.sendCalibration(lSkyData, 4);
                // Pod serials not set on SkyData read back as 0, filling slots 3 to 5.
                Assert.Equal(new UInt32[] { 1001, 1002, 0, 0, 0, 1006 }, lSky.getPodSn());

                lSky.setCalibrationDate();
                // The date reads as year_month_day without zero padding, such as 2026_3_7.
                Assert.Equal(DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day, lSky.getCalibrationDate());

                lSky.setCalibrationEngineNumber(2);
                lSky.saveCalibrationToEEPROM();
                Assert.Contains("SAVE_CALIBRATION", File.ReadAllText(Bench.Received("eeprom.log")));
                // The calls since lBefore must have sent exactly 33 CHANNEL_LIMIT_LUT packets.
                Assert.Equal(lBefore + 33, lLutPackets());
            }
            finally
            {
                lSky.closeUpShop();
            }
        }

        [Fact]
        public void TerminalCallsReachTheUnit()
        {
            SkyInterface lSky = openUnit();
            try
            {
                Assert.EndsWith("Complete.", lSky.getProfile("p"));
                // The original master serial is read first so it can be put back.
                string lSerial = lSky.getMasterSn();
                Assert.True(lSky.setMasterSerialNumber("VX00055555"));
                Assert.Equal("VX00055555", lSky.getMasterSn());
                Assert.True(lSky.setMasterSerialNumber(lSerial));
                Assert.True(lSky.setLut(1, new Int16[] { 10, 20, 30 }));
                // The unit records the LUT it received in lut.txt, and one of its lines must read
                // "1 2 30".
                Assert.Contains("1 2 30", File.ReadAllLines(Bench.Received("lut.txt")));
                Assert.True(lSky.setCCT(3200));
                Assert.True(lSky.setBrightness(512));
                Assert.True(lSky.setPWM_A(100));
                Assert.True(lSky.setPWM_B(200));
                Assert.True(lSky.saveSystemSettingsToEEPROM());
                Assert.Contains("svcfg", File.ReadAllText(Bench.Received("eeprom.log")));
            }
            finally
            {
                lSky.closeUpShop();
            }
        }
    }
}
