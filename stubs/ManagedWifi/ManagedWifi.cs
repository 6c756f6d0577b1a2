// Stand-in for the Managed Wifi API (ManagedWifi.dll, namespace NativeWifi), the .NET wrapper over the
// Windows Native Wifi API (wlanapi.dll) that the program uses to scan the PC's WiFi adapter.
// Here a text file is the radio: its path is env var WIFI_NETWORKS_FILE (default /tmp/zennerex-bench/wifi.txt),
// one visible network a line: BSSID(12 hex),SSID,RSSI,linkQuality,frequencyKHz
// No file -> no WiFi interface. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace NativeWifi
{
    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
            public int rssi;
            public uint linkQuality;
            public uint chCenterFrequency;
        }

        public struct WlanNotificationData
        {
            public int NotificationCode;
        }
    }

    public class WlanClient
    {
        private WlanInterface gInterface = new WlanInterface();

        /// <summary>
        /// The one adapter while the radio file exists, none otherwise (checked at every call)
        /// </summary>
        public WlanInterface[] Interfaces
        {
            get
            {
                if (File.Exists(WlanInterface.radioFile()))
                {
                    return new WlanInterface[] { gInterface };
                }
                return new WlanInterface[0];
            }
        }

        public class WlanInterface
        {
            public delegate void WlanNotificationEventHandler(Wlan.WlanNotificationData notifyData);

            public event WlanNotificationEventHandler WlanNotification;

            private Wlan.WlanBssEntry[] gBssList;

            public string InterfaceName
            {
                get { return "wlan0"; }
            }

            /// <summary>
            /// Reads the radio file again, then reports scan complete (notification 7)
            /// </summary>
            public void Scan()
            {
                gBssList = readRadioFile();
                WlanNotificationEventHandler lHandler = WlanNotification;
                if (lHandler != null)
                {
                    Wlan.WlanNotificationData lData = new Wlan.WlanNotificationData();
                    lData.NotificationCode = 7;
                    lHandler(lData);
                }
            }

            /// <summary>
            /// The networks of the last scan
            /// </summary>
            public Wlan.WlanBssEntry[] GetNetworkBssList()
            {
                if (gBssList == null)
                {
                    gBssList = readRadioFile();
                }
                return gBssList;
            }

            internal static string radioFile()
            {
                string lFile = Environment.GetEnvironmentVariable("WIFI_NETWORKS_FILE");
                if (string.IsNullOrEmpty(lFile))
                {
                    lFile = "/tmp/zennerex-bench/wifi.txt";
                }
                return lFile;
            }

            private static Wlan.WlanBssEntry[] readRadioFile()
            {
                List<Wlan.WlanBssEntry> lList = new List<Wlan.WlanBssEntry>();
                string[] lLines;
                try
                {
                    lLines = File.ReadAllLines(radioFile());
                }
                catch (Exception)
                {
                    return lList.ToArray();
                }
                foreach (string lLine in lLines)
                {
                    string[] lParts = lLine.Trim().Split(',');
                    if (lParts.Length < 5 || lParts[0].Trim().Length != 12)
                    {
                        continue;
                    }
                    Wlan.WlanBssEntry lEntry = new Wlan.WlanBssEntry();
                    try
                    {
                        lEntry.dot11Bssid = new byte[6];
                        for (int i = 0; i < 6; i++)
                        {
                            lEntry.dot11Bssid[i] = byte.Parse(lParts[0].Trim().Substring(i * 2, 2), NumberStyles.HexNumber);
                        }
                        byte[] lSsid = Encoding.ASCII.GetBytes(lParts[1]);
                        lEntry.dot11Ssid.SSIDLength = (uint)Math.Min(lSsid.Length, 32);
                        lEntry.dot11Ssid.SSID = new byte[32];
                        Array.Copy(lSsid, lEntry.dot11Ssid.SSID, lEntry.dot11Ssid.SSIDLength);
                        lEntry.rssi = int.Parse(lParts[2].Trim(), CultureInfo.InvariantCulture);
                        lEntry.linkQuality = uint.Parse(lParts[3].Trim(), CultureInfo.InvariantCulture);
                        lEntry.chCenterFrequency = uint.Parse(lParts[4].Trim(), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        continue;   // malformed line: not a network
                    }
                    lList.Add(lEntry);
                }
                return lList.ToArray();
            }
        }
    }
}
