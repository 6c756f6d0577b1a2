/*
 * Holds the program's settings as public fields with their defaults, in the form XmlSerializer
 * writes and reads back. Those defaults stay in effect for any value that is not read in.
 */
namespace ZenneRex
{
    /// <summary>
    /// The program's settings, edited in frmProgramSettings and kept in DefaultProperties.xml beside the exe
    /// </summary>
    public class DefaultProperties
    {
        public string MinoltaCommPort = "COM2";
        public string SkyCommPort = "COM1";
        public string Baudrate = "115200";
        public string UpgradeFirmwarePath = "";
        public string UpgradeFirmwareFile = "";
        public string PodDataPath = "";
        public string SkyDataPath = "";
        public string SkyTestPath = ".";
        public string EncodePath = "";
        public string DefaultProfileFile = "";
        public string DefaultBoundsFile = "";
        public string CalibSetupFile = "";
        public string TestParametersFile = "TestParameters.xml";
        public string ThisLocationName = "";

        public DefaultProperties() { }
    }
}
