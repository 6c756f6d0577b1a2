/*
 * Tests the station's settings handling, serial-port auto-detection and report printing. frmMain
 * loads DefaultProperties from gPropertiesFile and falls back to defaults when that file is
 * unreadable or missing. Serializer writes objects to files and reads them back.
 * frmProgramSettings edits the DefaultProperties it was given and copies its values back into that
 * same object on saveProperties. Printing goes through a PrintController that draws to bitmaps and
 * counts pages, so no printer is involved.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ZenneRex.Tests
{
    public class StationTests
    {
        [Fact]
        public void MainWindowLoadsSettingsBesideTheExeOrDefaults()
        {
            // The real settings file is used, so the finally block deletes it to leave later tests
            // on the defaults.
            string lFile = frmMain.gPropertiesFile;
            try
            {
                Serializer.saveObjectToFile(lFile, new DefaultProperties { SkyCommPort = "/dev/ttyUSB7", Baudrate = "38400" });
                Assert.Equal("/dev/ttyUSB7", new frmMain().gProperties.SkyCommPort);

                // Unparsable content here, and a missing file below, both give the defaults, whose
                // Baudrate is 115200.
                File.WriteAllText(lFile, "not xml");
                Assert.Equal("115200", new frmMain().gProperties.Baudrate);

                File.Delete(lFile);
                Assert.Equal("115200", new frmMain().gProperties.Baudrate);
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        [Fact]
        public void SerializerRoundTripsAndFailsOnAMissingFile()
        {
            string lFile = Path.GetTempFileName();
            Serializer.saveObjectToFile(lFile, new TestParameters { PCSelectedSSID = "Bench", VoltRunTest = false });
            TestParameters lRead = (TestParameters)Serializer.readObjectFromFile(lFile, new TestParameters());
            File.Delete(lFile);

            Assert.Equal("Bench", lRead.PCSelectedSSID);
            Assert.False(lRead.VoltRunTest);
            // lFile was deleted above, so reading it again must throw rather than hand back the
            // default object.
            Assert.Throws<FileNotFoundException>(() => Serializer.readObjectFromFile(lFile, new TestParameters()));
        }

        [Fact]
        public void RestoredBackupReachesTheMainWindowsSettingsOnSave()
        {
            DefaultProperties lMain = new DefaultProperties();
            frmProgramSettings lGui = new frmProgramSettings(lMain);

            // What Restore Backup does with the file it read
            typeof(frmProgramSettings).GetMethod("initialiseProperties", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lGui, new object[] { new DefaultProperties { SkyCommPort = "/dev/ttyUSB3", ThisLocationName = "Line 2" } });
            // saveProperties copies the restored values into lMain, the object the form was built
            // with, so the main window sees them without a reload.
            lGui.saveProperties();

            Assert.Equal("/dev/ttyUSB3", lMain.SkyCommPort);
            Assert.Equal("Line 2", lMain.ThisLocationName);
        }

        [Fact]
        public void AutoDetectFindsTheUnitOrWarns()
        {
            DefaultProperties lProperties = new DefaultProperties { SkyCommPort = "", Baudrate = "38400" };
            using (Dialogs lDialogs = new Dialogs())
            {
                frmProgramSettings lGui = new frmProgramSettings(lProperties);
                // If detection fails, the assert message lists every dialog seen, to show why.
                Assert.True(lGui.autoDetectTelbelorPort(), string.Join("|", lDialogs.Seen));
                lGui.saveProperties();
                Assert.Equal("/dev/ttyUSB9", lProperties.SkyCommPort);
                // Detection replaces both the empty port and the 38400 baud rate.
                Assert.Equal("115200", lProperties.Baudrate);

                // Moving the device node away makes the port disappear; the finally block moves it
                // back even if the assert fails.
                File.Move("/dev/ttyUSB9", "/dev/away.ttyUSB9");
                try
                {
                    Assert.False(new frmProgramSettings(lProperties).autoDetectTelbelorPort());
                }
                finally
                {
                    File.Move("/dev/away.ttyUSB9", "/dev/ttyUSB9");
                }
                // The failed detection must have shown the NO TELBELOR! warning, which Dialogs
                // answered with OK.
                Assert.True(lDialogs.Saw("NO TELBELOR!"));
            }
        }

        // Draws pages into a bitmap: no paper needed
        private class BitmapPrintController : PrintController
        {
            public int Pages;
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // This is called once per printed page, so Pages ends as the page count; each page
                // draws on a fresh 850 by 1100 bitmap.
                Pages++;
                return Graphics.FromImage(new Bitmap(850, 1100));
            }
        }

        [Fact]
        public void ReportContinuesOnFurtherPagesOnlyWhenTheTextDoesNotFit()
        {
            Func<string, int> lPrint = aText =>
            {
                BitmapPrintController lController = new BitmapPrintController();
                TestReport lReport = new TestReport();
                lReport.PrintController = lController;
                lReport.PrinterFont = new Font("Verdana", 10);
                lReport.TextToPrint = aText;
                lReport.Print();
                return lController.Pages;
            };

            Assert.Equal(1, lPrint("TELBELOR VORTEX TEST REPORT\r\nVOLTAGE: PASS - 24.0V"));
            // Forty wrapping lines overflow one page; a range is asserted because where the pages
            // break depends on how the font measures.
            Assert.InRange(lPrint(string.Concat(Enumerable.Repeat("VOLTAGE: FAIL - a long reason that does not fit on one line of the page and has to wrap onto the next one\r\n", 40))), 2, 3);
        }
    }
}
