using System;
using System.Globalization;

namespace ZenneRex
{
    /// <summary>
    /// What the unit reports about itself before the production tests (the information header of frmTests)
    /// </summary>
    public class VortexTestDetails
    {
        public string SerialNumber = "";
        public string FirmwareVersion = "";
        public UInt32 RunHours = 0;
        public UInt32 LampHours = 0;
        public string CalibrationDate = "";

        // Maximum logged temperatures in °C: [0] the average (sensor 0), then sensors 1 to 8
        public float[] MaxLogTemperatures = new float[9];

        // The maximum logged temperatures in that order, joined by aSeparator:
        // for the log plain numbers with one decimal (e.g. 41.5), for the screen whole degrees with °C (e.g. 42°C)
        public string getMaxLogTempsString(string aSeparator, bool aForLog)
        {
            string[] lTemps = new string[MaxLogTemperatures.Length];

            for (int i = 0; i < MaxLogTemperatures.Length; i++)
            {
                if (aForLog)
                {
                    lTemps[i] = MaxLogTemperatures[i].ToString("0.0", CultureInfo.InvariantCulture);
                }
                else
                {
                    lTemps[i] = MaxLogTemperatures[i].ToString("0", CultureInfo.InvariantCulture) + "°C";
                }
            }
            return string.Join(aSeparator, lTemps);
        }
    }
}
