/*
 * Tests the Wi-Fi setup pieces: the ordering rules of ListViewColumnSorter, and FormWiFiNetwork
 * reading scan results from the file that WIFI_NETWORKS_FILE names. The second test writes scan
 * lines of BSSID, SSID, signal, a second number and frequency. It opens frmChooseTests and the
 * Wi-Fi form on its gTestParams, rescans, and picks a network and a work mode. It then checks that
 * the choice reaches both the owner's parameters and the TestParameters file without disturbing
 * other saved fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrileBex;
using Xunit;

namespace ZenneRex.Tests
{
    public class WifiSetupTests
    {
        [Fact]
        public void SorterOrdersNumbersAsNumbersTextIgnoringCaseAndReversesOnDescending()
        {
            List<ListViewItem> lItems = new List<ListViewItem>
            {
                new ListViewItem(new[] { "01", "TestBench WiFi 0001", "-9" }),
                new ListViewItem(new[] { "02", "alpha lab", "-58" }),
                new ListViewItem(new[] { "03", "Bench AP Two", "-70" }),
            };
            ListViewColumnSorter lSorter = new ListViewColumnSorter();
            // Sorts a copy by the given column and order and returns that column's text, leaving
            // lItems in its original order for the next call.
            Func<int, SortOrder, string[]> lSorted = (aColumn, aOrder) =>
            {
                lSorter.SortColumn = aColumn;
                lSorter.Order = aOrder;
                List<ListViewItem> lCopy = lItems.ToList();
                lCopy.Sort(lSorter.Compare);
                return lCopy.Select(i => i.SubItems[aColumn].Text).ToArray();
            };

            // Numeric order gives -70 < -58 < -9, whereas text order would put -58 first.
            Assert.Equal(new[] { "-70", "-58", "-9" }, lSorted(2, SortOrder.Ascending));
            // Case is ignored here; ordinal order would put Bench before alpha, since uppercase
            // letters sort first.
            Assert.Equal(new[] { "alpha lab", "Bench AP Two", "TestBench WiFi 0001" }, lSorted(1, SortOrder.Ascending));
            Assert.Equal(new[] { "TestBench WiFi 0001", "Bench AP Two", "alpha lab" }, lSorted(1, SortOrder.Descending));
            lSorter.Order = SortOrder.None;
            // With no order set, the sorter treats every pair as equal.
            Assert.Equal(0, lSorter.Compare(lItems[0], lItems[1]));
        }

        [Fact]
        public void ChosenNetworkAndWorkModeReachTheOwnersParametersAndTheFile()
        {
            string lDir = Path.Combine(Path.GetTempPath(), "wifisetup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lDir);
            string lRadio = Path.Combine(lDir, "wifi.txt");
            File.WriteAllLines(lRadio, new[]
            {
                "020000000002,Bench AP Two,-70,40,2437000",
                "020000000005,Fast5G,-30,99,5180000",
                "020000000001,TestBench WiFi 0001,-45,90,2412000",
                "0A00000000B3,alpha lab,-58,66,2472000",
                "0A00000000B4,alpha lab,-62,60,2462000",
            });
            // The old value is kept so the finally block can restore it for other tests.
            string lOldRadio = Environment.GetEnvironmentVariable("WIFI_NETWORKS_FILE");
            Environment.SetEnvironmentVariable("WIFI_NETWORKS_FILE", lRadio);
            DefaultProperties lProperties = new DefaultProperties { TestParametersFile = Path.Combine(lDir, "TestParameters.xml") };
            // PingRunTest false is saved first, to check that saving the Wi-Fi choice keeps the
            // file's other fields.
            Serializer.saveObjectToFile(lProperties.TestParametersFile, new TestParameters { PingRunTest = false });
            try
            {
                frmChooseTests lSetup = new frmChooseTests(lProperties);
                lSetup.Show();
                FormWiFiNetwork lWifi = new FormWiFiNetwork(lProperties, lSetup.gTestParams);
                lWifi.Show(lSetup);

                // The 2.4 GHz networks only, strongest first
                Assert.Equal(new[] { "TestBench WiFi 0001", "alpha lab", "alpha lab", "Bench AP Two" },
                    lWifi.listViewWiFiNetwork.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // A new scan updates each access point's signal, two of one name too
                File.WriteAllLines(lRadio, new[] { "020000000002,Bench AP Two,-71,39,2437000", "020000000001,TestBench WiFi 0001,-44,91,2412000",
                    "0A00000000B3,alpha lab,-50,70,2472000", "0A00000000B4,alpha lab,-66,55,2462000" });
                // After the rescan and list update, rows stay strongest first by the new signals
                // (-44, -50, -66, -71), and the two alpha lab access points are updated separately
                // by BSSID.
                FormWiFiNetwork.WiFiSignalScan();
                lWifi.WiFiNetWorkListUpdate();
                Assert.Equal(new[] { "020000000001 91 -44", "0A00000000B3 70 -50", "0A00000000B4 55 -66", "020000000002 39 -71" },
                    lWifi.listViewWiFiNetwork.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[4].Text + " " + i.SubItems[5].Text));

                // After the rescan, row 1 is alpha lab at 0A00000000B3, the BSSID asserted below.
                lWifi.listViewWiFiNetwork.Items[1].Selected = true;
                ((RadioButton)lWifi.Controls.Find("radioButtonMaxPower", true)[0]).PerformClick();
                ((Button)lWifi.Controls["button1"]).PerformClick();
                // The setup form is closed before the file is read, so the assertions cover what
                // was saved by the time it closed.
                lSetup.Close();

                TestParameters lSaved = (TestParameters)Serializer.readObjectFromFile(lProperties.TestParametersFile, new TestParameters());
                // The file and the owner's in-memory parameters must both carry the chosen network
                // and work mode.
                foreach (TestParameters lParams in new[] { lSaved, lSetup.gTestParams })
                {
                    Assert.Equal("0A00000000B3", lParams.PCSelectedBSSID);
                    Assert.Equal("alpha lab", lParams.PCSelectedSSID);
                    Assert.Equal("MaxPower", lParams.WorkMode);
                }
                Assert.False(lSaved.PingRunTest);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WIFI_NETWORKS_FILE", lOldRadio);
                Directory.Delete(lDir, true);
            }
        }
    }
}
