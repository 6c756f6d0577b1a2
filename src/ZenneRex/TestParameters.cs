/*
 * Holds the switches that choose which production tests run, plus the WiFi reference network and
 * the mode for judging it, as public fields that XmlSerializer saves and restores. Each RunTest
 * flag defaults to running its test except ShowDmxRunTest. The high-speed, wireless DMX and
 * auto-restore options default to off.
 */
using System.Xml.Serialization;

namespace ZenneRex
{
    /// <summary>
    /// Which production tests run, and the WiFi reference network; kept in DefaultProperties.TestParametersFile
    /// </summary>
    public class TestParameters
    {
        public bool FWVersionRunTest = true;
        public bool CalibrateRunTest = true;
        public bool PingRunTest = true;
        public bool MacAddRunTest = true;
        public bool VoltRunTest = true;
        public bool TempRunTest = true;
        public bool LogTempRunTest = true;
        public bool RS485RunTest = true;
        public bool ShowDmxRunTest = false;     // a unit has Show DMX or LumenRadio
        public bool SyncRunTest = true;
        public bool ALSRunTest = true;
        public bool IMUSensorRunTest = true;
        public bool HardwareIdRunTest = true;
        public bool WifiSignalRunTest = true;
        public bool HrdSycnPinRunTest = true;
        public bool HrdI2CRunTest = true;
        public bool LumenRadioRunTest = true;
        public bool LedChannelsRunTest = true;
        public bool NoisyElectronicsRunTest = true;
        public bool PortLedsRunTest = true;
        public bool ButtonsRunTest = true;
        public bool FansRunTest = true;
        public bool NoFansRunTest = true;
        public bool RS485_SYNC_LoopbackRunTest = true;
        public bool DcPowerRunTest = true;
        public bool HighSpeedModeOnForAllTests = false;
        public bool DisableWirelessDmxForAllTests = false;
        public bool AutoRestoreDefaultsTest = false;

        /// <summary>
        /// The PC side compares BSSIDs case-insensitively as hex digits with no separators, so this
        /// default can match no network the PC sees.
        /// </summary>
        public string PCSelectedBSSID = "NOT EXIST-BSSID";
        public string PCSelectedSSID = "";
        /// <summary>
        /// judgeWifiSignal reads this as Selected, MaxPower or Auto; any other text fails the WiFi
        /// test.
        /// </summary>
        public string WorkMode = "Selected";

        // Firmware upgrade file (DefaultProperties.UpgradeFirmwareFile), its name gives the expected firmware version
        [XmlIgnore]
        public string UpgradeFirmwareFile = "";

        public TestParameters() { }
    }
}
