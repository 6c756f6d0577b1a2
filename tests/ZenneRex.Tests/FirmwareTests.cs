/*
 * Checks both firmware uploads against the bench: the main image through the form's Upgrade
 * Firmware handler and the HRD image through LorsaNex directly. What the unit received is read
 * from files through Bench.Received. Bench.Set limits a fault, such as a refused record or a
 * NACKed frame, to one using block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using PrileBex;
using Xunit;

namespace ZenneRex.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// Calls the form's private click handler by reflection with a null sender; if no handler
        /// has that name, GetMethod returns null and the call throws.
        /// </summary>
        private static void click(frmMain aGui, string aButton)
        {
            typeof(frmMain).GetMethod(aButton + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aGui, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void BootloaderUploadSendsEveryRecordAndFailsOnARefusedOne()
        {
            // Three records: 2-byte big-endian length, then the data
            byte[] lImage = { 0, 3, 1, 2, 3, 0, 1, 0xFF, 0, 4, 9, 8, 7, 6 };
            string lFile = Path.GetTempFileName();
            // The file holds the image as upper-case hex text, two characters per byte, with no
            // separators.
            File.WriteAllText(lFile, BitConverter.ToString(lImage).Replace("-", ""));
            frmMain lGui = new frmMain();
            lGui.gProperties.SkyCommPort = Bench.UnitPort;
            lGui.gProperties.UpgradeFirmwareFile = lFile;

            using (Dialogs lDialogs = new Dialogs())
            {
                click(lGui, "btnUpgradeFirmware");
                // The test waits a fixed 2.5 s for the upload to finish before it checks the
                // prompt and the received image.
                Thread.Sleep(2500);
                Assert.True(lDialogs.Saw("SUCCESS"));
                Assert.Equal(lImage, File.ReadAllBytes(Bench.Received("firmware.bin")));

                using (Bench.Set("refuse_record=2"))
                {
                    click(lGui, "btnUpgradeFirmware");
                    Thread.Sleep(2500);
                }
                Assert.True(lDialogs.Saw("Firmware upgrade failed"));
            }
        }

        [Fact]
        public void HrdUploadSendsTheImageInTheAnnouncedFramesAndFailsOnANack()
        {
            byte[] lImage = Enumerable.Range(0, 150).Select(i => (byte)i).ToArray();
            LorsaNex lTelbelor = new LorsaNex();
            Assert.True(lTelbelor.openPort(Bench.UnitPort, 115200));
            try
            {
                using (Bench.Set("hrd_frame=64"))
                {
                    Assert.True(lTelbelor.HRD_upgradeFirmware(lImage));
                }
                Assert.Equal(lImage, File.ReadAllBytes(Bench.Received("hrd.bin")));
                // 150 bytes in 64-byte frames give 64, 64 and the remaining 150 − 128 = 22.
                Assert.Equal(new[] { "64", "64", "22" }, File.ReadAllLines(Bench.Received("hrdframes.txt")));

                using (Bench.Set("hrd_nack_frame=2"))
                {
                    Assert.False(lTelbelor.HRD_upgradeFirmware(lImage));
                }
                // Out of bridge mode again: the terminal answers
                using (new Dialogs())
                {
                    Assert.NotEqual("ERROR,ERROR", lTelbelor.getSerialNumberAndFWVersion());
                }
            }
            finally
            {
                lTelbelor.closeUpShop();
            }
        }
    }
}
