/*
 * Lists the Wi-Fi access points seen by the PC's wireless adapters, lets the user pick one as the
 * reference network and a working mode, and saves that choice into the test parameters. On load
 * the form subscribes to the first adapter's notifications and starts a scan. The notification
 * callback raises a shared flag when a scan completes, and both the initial fill and the 5-second
 * heartbeat timer wait on that flag before reading results. The scan results are kept in a static
 * list shared by every instance of the form; the list view rows are built from it and later
 * refreshed in place by BSSID. Closing the form, or pressing Save, copies the selected SSID, BSSID
 * and mode into the local parameters and into the owner's parameters, then serializes them to the
 * parameters file.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NativeWifi;
using Ionic;
using Ionic.Zip;
using ZenneRex;

namespace PrileBex
{
    public partial class FormWiFiNetwork : Form
    {
        /// <summary>
        /// Sub-item positions in each row, matching the designer's column order Index, SSID, BSSID,
        /// Frequency, SQ, RSSI.
        /// </summary>
        private const int ItemsSSID = 1;
        private const int ItemsBSSID = 2;
        private const int ItemsSQ = 4;
        private const int ItemsRSSI = 5;

        private TestParameters WiFiTestParameters = new TestParameters();
        private DefaultProperties WiFiFormProperties;
        private ListViewColumnSorter lvwColumnSorter;
        private string strSelectedBSSID_Form = "Form BSSID";
        private string strSelectedSSID_Form = "Form SSID";
        private string strSelectedWorkMode = "Selected";

        /// <summary>
        /// Filled only by PCSelectedBSSID or NetshshowConnectedID when the chosen network is found;
        /// until then they keep these starting values.
        /// </summary>
        private int intSelectedRSSI_Form = -100;
        private uint uintSignalQuality_Form = 0;

        /// <summary>
        /// Static, so the adapter client, the cached scan list and the scan-ready flag are shared
        /// by every instance of the form.
        /// </summary>
        private static WlanClient PCWiFiClient = new WlanClient();
        private static List<FormWiFiNetwork.WiFiIF> WiFiNetworkList = new List<WiFiIF>();
        /// <summary>
        /// Written by the adapter notification callback and read by the UI thread's wait loop and
        /// heartbeat timer, hence volatile.
        /// </summary>
        private static volatile bool bitScanReady = false;
        
        /// <summary>
        /// Rescans nothing itself: it rereads the adapter's current BSS list and copies new RSSI
        /// and quality values into rows whose BSSID matches. Rows for networks that disappeared
        /// keep their old values, and newly seen networks get no row. Returns the number of entries
        /// read.
        /// </summary>
        public int WiFiNetWorkListUpdate()
        {
            // The return value is ignored because GetWiFiNetworkList also stores its result in the
            // static list read just below.
            GetWiFiNetworkList();
            int p = WiFiNetworkList.Count;
            if (p > 0)
            {
                foreach (WiFiIF q in WiFiNetworkList)
                {
                    for (int i = 0; i < listViewWiFiNetwork.Items.Count; i++)
                    {
                        if (q.BSSID == listViewWiFiNetwork.Items[i].SubItems[ItemsBSSID].Text)
                        {
                            listViewWiFiNetwork.Items[i].SubItems[ItemsRSSI].Text = q.RSSI.ToString();
                            listViewWiFiNetwork.Items[i].SubItems[ItemsSQ].Text = q.SQ.ToString();
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Shows the saved SSID and BSSID and highlights the matching row. Comparison is against
        /// the upper-cased BSSID because rows hold upper-case hex. With an empty list the labels
        /// show the plain values; with rows present and no match, "Not Available" is appended
        /// directly, e.g. "HomeNetNot Available".
        /// </summary>
        private void UpdateSelectedNetwork()
        {
            bool bitFound = false;
            labelSelectedSSID.Text = strSelectedSSID_Form;
            labelSelectedBSSID.Text = strSelectedBSSID_Form.ToUpper();
            if (listViewWiFiNetwork.Items.Count > 0)
            {
                for (int i = 0; i < listViewWiFiNetwork.Items.Count; i++)
                {
                    if (strSelectedBSSID_Form.ToUpper() == listViewWiFiNetwork.Items[i].SubItems[ItemsBSSID].Text)
                    {
                        listViewWiFiNetwork.Items[i].Selected = true;
                        listViewWiFiNetwork.Focus();// Jump to the selected location
                        bitFound = true;
                    }
                }
                if (!bitFound)
                {
                    labelSelectedSSID.Text = strSelectedSSID_Form + "Not Available";
                    labelSelectedBSSID.Text = strSelectedBSSID_Form.ToUpper() + "Not Available";
                }
                else
                {
                    labelSelectedSSID.Text = strSelectedSSID_Form ;
                    labelSelectedBSSID.Text = strSelectedBSSID_Form.ToUpper() ;
                }
            }
        }
        /// <summary>
        /// Returns false when the PC has no wireless interface, which makes the Load handler close
        /// the form.
        /// </summary>
        private static bool WiFiSCanInitializationation()
        {
            WlanClient.WlanInterface[] interfaces = PCWiFiClient.Interfaces;
            if (PCWiFiClient.Interfaces.Count() >0)//Subscribe to the first network adapter's notifications and start a scan
            {
                // Removing before adding keeps repeated calls from stacking duplicate handlers on
                // the static event.
                interfaces[0].WlanNotification -= frmConnectWifiAdaptor_WlanNotification;    // subscribed once, whichever form opens
                interfaces[0].WlanNotification += new WlanClient.WlanInterface.WlanNotificationEventHandler(frmConnectWifiAdaptor_WlanNotification);

                interfaces[0].Scan();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the scan-ready flag that WiFiNetWorkListInitialization waits on and WiFi_HeartBeat
        /// consumes. Other notification codes are only written to the debug output.
        /// </summary>
        public static void frmConnectWifiAdaptor_WlanNotification(Wlan.WlanNotificationData notifyData)
        {
            System.Diagnostics.Debug.WriteLine(notifyData.NotificationCode);
            int vResults = Convert.ToInt32(notifyData.NotificationCode);            

            if(vResults == 7) //wlan_notification_acm_scan_complete
            {
                bitScanReady = true;
            }
        }

        /// <summary>
        /// Requests a scan on every interface, though completion is only reported for the first
        /// one, the one subscribed in WiFiSCanInitializationation.
        /// </summary>
        public static void WiFiSignalScan()
        {
            foreach (WlanClient.WlanInterface wlanIface in PCWiFiClient.Interfaces)
            {
                /* Scan for networks */
                wlanIface.Scan();
            }
        }  

        /// <summary>
        /// Adds one row per cached network and returns the cache size; the caller clears old rows
        /// first. A fresh scan is made only when the cache holds at most one entry; otherwise the
        /// cached results are reused as they are.
        /// </summary>
        public int WiFiNetWorkListInitialization()
        {
            int iIndex = 0;
            int p = WiFiNetworkList.Count;
            if (p <= 1)
            {
                bitScanReady = false;
                WiFiSignalScan();
                int timeoutMs = 5000;                   // the adapter reports the scan complete within a few seconds
                // Each pass sleeps at least one millisecond, so without a completion notification
                // the wait lasts at least about five seconds. The list is then read regardless of
                // whether the scan finished.
                while (bitScanReady == false && timeoutMs-- > 0)
                    System.Threading.Thread.Sleep(1);
                WiFiNetworkList = GetWiFiNetworkList();
                p = WiFiNetworkList.Count;
            }
            if (p > 0)
            {
                foreach (WiFiIF q in WiFiNetworkList)
                {
                    iIndex++;
                    // "d2" pads the running index to two digits, e.g. 3 becomes "03". The row's
                    // Tag keeps the WiFiIF so the selection handler can read its SSID and BSSID.
                    string[] row = { iIndex.ToString("d2"), q.SSID, q.BSSID,q.Frequency.ToString(), q.SQ.ToString(), q.RSSI.ToString()};
                    var listViewItem = new ListViewItem(row);
                    listViewItem.Tag = q;
                    listViewWiFiNetwork.Items.Add(listViewItem);
                }
            }
            return WiFiNetworkList.Count;
        }

        /// <summary>
        /// Reads every interface's BSS list, turns each entry into a WiFiIF, keeps only the
        /// lower-band entries and sorts them strongest first. It also replaces the shared static
        /// list as a side effect, which WiFiNetWorkListUpdate depends on.
        /// </summary>
        private static List<WiFiIF> GetWiFiNetworkList()
        {
            List<WiFiIF> returnList = new List<WiFiIF>();
            int iCount = 0;
            int iIndex = 0;
            string strSSID;
            string strBSSID;
            UInt32 uiFrequency;
            int iRssi;
            UInt32 uiSQ;
            uiFrequency = 2400;
            foreach (WlanClient.WlanInterface wlanIface in PCWiFiClient.Interfaces)
            {
                Wlan.WlanBssEntry[] wlanBssEntries = wlanIface.GetNetworkBssList();
                iCount = wlanBssEntries.Count();
                foreach (Wlan.WlanBssEntry network in wlanBssEntries)
                {
                    // The SSID buffer is fixed-size, so only the first SSIDLength bytes are
                    // decoded.
                    strSSID = Encoding.ASCII.GetString(network.dot11Ssid.SSID, 0, (int)network.dot11Ssid.SSIDLength);
                    strBSSID = "";                    
                    iRssi = network.rssi;                    
                    uiFrequency = network.chCenterFrequency;
                    uiSQ = network.linkQuality;
                    byte[] macAddr = network.dot11Bssid;
                    string tMac = "";
                    for (int i = 0; i < macAddr.Length; i++)
                    {
                        // Each byte becomes two upper-case hex digits with no separator, e.g.
                        // bytes 0A and FF give "0AFF". A six-byte address gives a 12-character
                        // BSSID.
                        tMac += macAddr[i].ToString("x2").PadLeft(2, '0').ToUpper();
                    }
                    strBSSID = tMac;
                    // The Native WiFi API reports the centre frequency in kilohertz, so this keeps
                    // only networks below 3 GHz.
                    if (uiFrequency < 3000000) 
                    {
                        returnList.Add(new WiFiIF()
                        {
                            Index = iIndex,
                            SSID = strSSID,
                            BSSID = strBSSID,
                            Frequency = uiFrequency,
                            RSSI = iRssi,
                            SQ = uiSQ,
                        });
                        iIndex++;
                    }
                }
            }

            // Comparing p2 to p1 sorts in descending order of RSSI, so -40 dBm comes before -70
            // dBm.
            returnList.Sort(delegate (WiFiIF p1, WiFiIF p2) { return p2.RSSI.CompareTo(p1.RSSI); });
            WiFiNetworkList = returnList;
            return returnList;
        }
        internal class WiFiIF
        {

            public WiFiIF()
            {
                // The object initializer in GetWiFiNetworkList overwrites this random value with
                // the running index.
                Index = new Random().Next(0, 10000);
            }
            public int Index
            {
                get;
                set;
            }

            public string SSID
            {
                get;
                set;
            }

            public string BSSID
            {
                get;
                set;
            }

            public UInt32 Frequency
            {
                get;
                set;
            }

            public int RSSI
            {
                get;
                set;
            }
            public UInt32 SQ
            {
                get;
                set;
            }

            public string SQToString()
            {
                return SQ.ToString();
            }
        
        }
        /// <summary>
        /// Searches every interface's BSS list for an entry matching both the chosen SSID and the
        /// chosen BSSID exactly. The first match stores its RSSI and link quality in the form
        /// fields and returns "PASS"; otherwise it returns "FAIL" and the fields are left
        /// unchanged.
        /// </summary>
        public string PCSelectedBSSID()
        {
            foreach (WlanClient.WlanInterface wlanIface in PCWiFiClient.Interfaces)
            {
                var InterfaceName = wlanIface.InterfaceName;
                Wlan.WlanBssEntry[] wlanBssEntries = wlanIface.GetNetworkBssList();
                foreach (Wlan.WlanBssEntry network in wlanBssEntries)
                {
                    string strSSID = Encoding.ASCII.GetString(network.dot11Ssid.SSID, 0, (int)network.dot11Ssid.SSIDLength);
                    byte[] array = network.dot11Bssid;
                    string strBSSID = string.Empty;
                    for (int i = 0; i < array.Length; i++)
                    {
                        strBSSID += array[i].ToString("x2").PadLeft(2, '0').ToUpper();
                    }
                    if (strSelectedBSSID_Form == strBSSID & strSelectedSSID_Form == strSSID)
                    {
                        intSelectedRSSI_Form = network.rssi;
                        uintSignalQuality_Form = network.linkQuality;
                        return "PASS";
                    }
                }
            }
            return "FAIL";
        }
        
        /// <summary>
        /// Reads the same information from the text output of netsh rather than the API. It locates
        /// the chosen BSSID and parses the first "Signal" percentage after it into an RSSI
        /// estimate.
        /// </summary>
        public string NetshshowConnectedID()//Netsh wlan show network [mode=bssid] 
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "netsh.exe";
            p.StartInfo.Arguments = "wlan show networks mode=bssid";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();//start the process
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // block the child process.
            string strOutput = p.StandardOutput.ReadToEnd();//get the readout
            string strReceiveSignal = "20%";
            strReceiveSignal = strReceiveSignal.Trim();
            string strBSSID = "ECE1A9312000";
            string sReturn = "";
            strBSSID = strSelectedBSSID_Form;
            // Rebuilds the colon-separated form netsh prints, e.g. "AABBCCDDEEFF" becomes
            // "aa:bb:cc:dd:ee:ff". Every pair except the last is followed by a colon.
            for (int i = 0; i < strBSSID.Length; i += 2)
            {
                if (i + 2 < strBSSID.Length)
                    sReturn = sReturn + strBSSID.Substring(i, 2) + ":";
                if (i + 2 == strBSSID.Length)
                {
                    sReturn += strBSSID.Substring(i, 2);
                }
            }
            sReturn = sReturn.ToLower().Trim();
            if (strOutput.IndexOf(sReturn) < 0)
            {
                p.WaitForExit();
                return "FAIL";
            }
            string strBSSIDFinding = strOutput.Substring(strOutput.IndexOf(sReturn));
            string strReceiveStrength = strBSSIDFinding.Substring(strBSSIDFinding.IndexOf("Signal"));
            strReceiveStrength = strReceiveStrength.Substring(strReceiveStrength.IndexOf(":"));
            // Skips the colon and the space after it, takes the rest of that line, and trims it so
            // only the percentage text is left.
            strReceiveSignal = strReceiveStrength.Substring(2, strReceiveStrength.IndexOf("\n") - 1).Trim();
            strReceiveSignal = strReceiveSignal.Substring(0, strReceiveSignal.IndexOf("%"));
            int int_StrReceiveSignal = Convert.ToInt32(strReceiveSignal);
            // Maps the percentage to dBm, e.g. 80 % gives (80 - 200) / 2 = -60.
            intSelectedRSSI_Form = (int_StrReceiveSignal - 200) / 2;          
            p.WaitForExit();
           
            return "PASS";
        }

        /// <summary>
        /// Attaches the column sorter, keeps the shared properties and parameters, and loads the
        /// saved selection and mode. A mode string other than the three known values leaves every
        /// radio button unchecked. Setting Checked here raises no Click event, so
        /// strSelectedWorkMode keeps the loaded value.
        /// </summary>
        public FormWiFiNetwork(DefaultProperties aProperties, TestParameters aParameters)
        {
            InitializeComponent();
            
            lvwColumnSorter = new ListViewColumnSorter();
            this.listViewWiFiNetwork.ListViewItemSorter = lvwColumnSorter;

            this.WiFiFormProperties = aProperties;
            this.WiFiTestParameters = aParameters;

            strSelectedBSSID_Form = WiFiTestParameters.PCSelectedBSSID.ToUpper().Trim();
            strSelectedSSID_Form = WiFiTestParameters.PCSelectedSSID.Trim();
            strSelectedWorkMode = WiFiTestParameters.WorkMode;
            labelSelectedBSSID.Text = strSelectedBSSID_Form ;
            labelSelectedSSID.Text = strSelectedSSID_Form;
            if (strSelectedWorkMode == "Selected")
                radioButtonSelected.Checked = true;
            else if (strSelectedWorkMode == "MaxPower")
                radioButtonMaxPower.Checked = true;
            else if (strSelectedWorkMode == "Auto")
                radioButtonAuto.Checked = true;
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void button1Reset_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Hello", "WiFiNetwork");
        }

        private void FormWiFiNetwork_Load(object sender, EventArgs e)
        {
            bool bitWiFi = false;
            // Subscribing and starting a scan must come first. The reads below use whatever
            // results the adapter already holds, and Initialization waits on the scan only when
            // that cache has at most one entry.
            bitWiFi = WiFiSCanInitializationation();//To begin scanning, need to get wlan adapter, and wait scan list ready
            if (bitWiFi)
            {
                listViewWiFiNetwork.Items.Clear();
                GetWiFiNetworkList();
                WiFiNetWorkListInitialization();
                UpdateSelectedNetwork();      
                
            }
            else
            {
                MessageBox.Show("WiFi is not integrated and found in the test station, please install, thanks! ");
                // Closing here still raises FormClosing, so SaveAndExit runs even though no list
                // was shown.
                this.Close();
            }
        }

        /// <summary>
        /// Runs every 5000 ms. After a completed scan it clears the flag, refreshes the row values
        /// and asks for another scan, so the cycle is scan, notification, tick, update, scan. No
        /// new scan is requested once 300 or more networks are listed.
        /// </summary>
        private void WiFi_HeartBeat(object sender, EventArgs e)
        {
            if (bitScanReady == true)
            {
                bitScanReady = false;
                int iCountA = WiFiNetWorkListUpdate();
                if(iCountA < 300)
                    WiFiSignalScan();
                buttonReset.Text = "Refresh(" + iCountA.ToString() + ")";
                UpdateSelectedNetwork();
            }
            else
            {
                buttonReset.Text = "Refresh(Wait)";
                UpdateSelectedNetwork();
            }
        }

        /// <summary>
        /// Rebuilds the rows from the static cache. Because Initialization rescans only when the
        /// cache holds at most one entry, this usually shows cached results rather than a new scan.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            listViewWiFiNetwork.Items.Clear();
            int iCount = WiFiNetWorkListInitialization();
            buttonReset.Text = "Reset(" + iCount.ToString() + ")";
            UpdateSelectedNetwork();
        }

        private void listViewWiFiNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes also fire while nothing is selected. Indexing SelectedItems[0]
                // then throws, and the empty catch ignores that call.
                WiFiIF p = (WiFiIF)listViewWiFiNetwork.SelectedItems[0].Tag;
                 if(p!=null )
                {
                    strSelectedSSID_Form = p.SSID;
                    labelSelectedSSID.Text = p.SSID ;
                    strSelectedBSSID_Form = p.BSSID;
                    labelSelectedBSSID.Text = p.BSSID;  
                }
            
            }
            catch (Exception)
            { }
        }

         
        private void listViewWiFiNetwork_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Determine if clicked column is already the column that is being sorted.  
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.  
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.  
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.  
            this.listViewWiFiNetwork.Sort();
        }

        private void FormWiFiNetwork_FormClosing(object sender, FormClosingEventArgs e)
        {//Save all parameters and settings while closing the form
            SaveAndExit();
        }

        /// <summary>
        /// Requires the owner to be a frmChooseTests, since the owner's gTestParams are updated
        /// through a cast. Then the parameters are serialized to the file named in the shared
        /// properties, and any error is shown to the user rather than thrown.
        /// </summary>
        private void SaveAndExit()
        {
            WiFiTestParameters.PCSelectedBSSID = strSelectedBSSID_Form.ToUpper();
            WiFiTestParameters.PCSelectedSSID = strSelectedSSID_Form;
            ((frmChooseTests)this.Owner).gTestParams.PCSelectedBSSID = WiFiTestParameters.PCSelectedBSSID;
            ((frmChooseTests)this.Owner).gTestParams.PCSelectedSSID = WiFiTestParameters.PCSelectedSSID;
            WiFiTestParameters.WorkMode = strSelectedWorkMode;
            ((frmChooseTests)this.Owner).gTestParams.WorkMode = WiFiTestParameters.WorkMode;
            try
            {
                Serializer.saveObjectToFile(WiFiFormProperties.TestParametersFile, WiFiTestParameters);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SaveAndExit();
            // Close raises FormClosing, which calls SaveAndExit again, so the parameters are
            // written twice.
            this.Close();
        }

        private void radioButtonMaxPower_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the mode string changes here; it is written out by SaveAndExit.
        /// </summary>
        private void radioButtonAuto_Click(object sender, EventArgs e)
        {
            if (radioButtonAuto.Checked)
                strSelectedWorkMode = "Auto";
        }

        private void radioButtonSelected_Click(object sender, EventArgs e)
        {
            if (radioButtonSelected.Checked)
                strSelectedWorkMode = "Selected";
        }

        private void radioButtonMaxPower_Click(object sender, EventArgs e)
        {
            if (radioButtonMaxPower.Checked)
                strSelectedWorkMode = "MaxPower";
        }

        /// <summary>
        /// Cancels every resize and restores the current width, keeping the columns at their
        /// designer widths.
        /// </summary>
        private void listViewWiFiNetwork_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
            e.NewWidth = this.listViewWiFiNetwork.Columns[e.ColumnIndex].Width;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
