/*
 * Tests UprtekInterface by writing a light description to a temporary file, putting that file's
 * path in the MK350_LIGHT environment variable, opening the spectrometer and reading measurements
 * into ColourData. Each test writes its own light text through openSpectrometer, which also checks
 * that initialisation succeeds. A light text is key=value lines, and "---" separates successive
 * captures. The constructor and Dispose bracket each test, so the variable points at a file that
 * exists while the test runs.
 */
using System;
using System.IO;
using Xunit;

namespace ZenneRex.Tests
{
    /// <summary>
    /// UprtekInterface against the mkusb.dll stand-in (stubs/mkusb), whose light comes from the file MK350_LIGHT names
    /// </summary>
    public class SpectrometerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary file.
        /// </summary>
        private readonly string gLight = Path.GetTempFileName();

        public SpectrometerTests()
        {
            Environment.SetEnvironmentVariable("MK350_LIGHT", gLight);
        }

        public void Dispose()
        {
            File.Delete(gLight);
        }

        private UprtekInterface openSpectrometer(string aLight)
        {
            // The file is written before the spectrometer is created, so the light is in place
            // when it opens.
            File.WriteAllText(gLight, aLight);
            UprtekInterface lMk = new UprtekInterface();
            Assert.True(lMk.initialiseSpectrometer());
            return lMk;
        }

        [Fact]
        public void OneMeasurementGivesTheLightOfTheFile()
        {
            UprtekInterface lMk = openSpectrometer("0x0101=812.5\n0x0103=3210\n1=0.4231\n2=0.3987\n0x1002=97\n0x1010=88\n0x1001=95.5\n" +
                "0x4000=91\n0x3000=93\n0x5000=94\n0x0401=25000\nspectrum=0.1,0.2,0.3\n");
            lMk.takeDarkMeasurement();
            Assert.True(lMk.hasDarkMeasurementBeenTaken());

            ColourData lData = new ColourData();
            lMk.takeMeasurement(lData);
            lMk.closeUpShop();

            Assert.Equal(new float[] { 812.5f, 3210, 0.4231f, 0.3987f }, new[] { lData.Ev, lData.Tcp, lData.x, lData.y });
            Assert.Equal(new float[] { 97, 88, 95.5f }, new[] { lData.CRI[0], lData.CRI[14], lData.CRI[15] });
            Assert.Equal(new float[] { 91, 93, 94, 25000 }, new[] { lData.TLCI, lData.CQS, lData.TM30, lData.exposureTimeUs });
            // Only three spectrum values are given, so index 400 keeps its zero.
            Assert.Equal(new float[] { 0.1f, 0.2f, 0.3f, 0 }, new[] { lData.spectrum[0], lData.spectrum[1], lData.spectrum[2], lData.spectrum[400] });
        }

        [Fact]
        public void AverageIsTheMeanOfDifferingCaptures()
        {
            UprtekInterface lMk = openSpectrometer("0x0101=800\n0x0103=3000\nspectrum=1\n---\n0x0101=900\n0x0103=3300\nspectrum=2\n---\n0x0101=1300\n0x0103=3900\nspectrum=6\n");
            ColourData lData = new ColourData();
            lMk.takeMeasurement_Average(lData, 3);
            lMk.closeUpShop();

            // These are the means of the three captures: (800+900+1300)/3 = 1000 and
            // (3000+3300+3900)/3 = 3400; spectrum values 1, 2 and 6 average to 3.
            Assert.Equal(1000, lData.Ev, 3);
            Assert.Equal(3400, lData.Tcp, 3);
            Assert.Equal(3, lData.spectrum[200], 5);
        }

        [Fact]
        public void FailedCaptureOrDarkReadingThrows()
        {
            UprtekInterface lMk = openSpectrometer("0x0101=800\nfail_capture=1\n");
            MK350InterfaceException lEx = Assert.Throws<MK350InterfaceException>(() => lMk.takeMeasurement(new ColourData()));
            Assert.Equal("Failed to take measurement", lEx.Message);

            // The file is rewritten under the open spectrometer, so the dark reading sees the new
            // light, and its failure must leave the dark flag false.
            File.WriteAllText(gLight, "fail_dark=1\n");
            Assert.Throws<MK350InterfaceException>(() => lMk.takeDarkMeasurement());
            Assert.False(lMk.hasDarkMeasurementBeenTaken());
            lMk.closeUpShop();
        }
    }
}
