using System.IO;                                    // Directory file classes
using System.Xml.Serialization;

namespace PrileBex
{
    /// <summary>
    /// This class provides a rudimentary layer to communicate with the XML Calibration file.
    /// For this class we need to do 2 things, load a file, and query the available LUTs
    /// </summary>

    class xmlHandler
    {
        private string gCalibFilePath = "C:\\PrileBex\\Calibration\\";      // Same folder as Calibrate's
        private CalibrationData gCalib = new CalibrationData();

        public xmlHandler() { }

        /*
         * Loads <serialNumber>.lut, the CalibrationData file Calibrate.saveCalibrationToFile writes.
         * Returns false if it cannot be read or its file version is not the current one.
        */
        public bool loadCalibrateFile(string serialNumber)
        {
            try
            {
                using (FileStream lStream = new FileStream(gCalibFilePath + serialNumber + ".lut", FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer lReader = new XmlSerializer(typeof(CalibrationData));
                    CalibrationData lCalib = (CalibrationData)lReader.Deserialize(lStream);
                    if (!lCalib.doesFileVersionMatch())
                    {
                        return false;
                    }
                    gCalib = lCalib;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /*
         * index: 0 Boost A, 1 Boost B, 2 Constant A, 3 Constant B.  Returns null for any other index.
        */
        public short[] getLUT(int index)
        {
            ushort[] lLut;
            switch (index)
            {
                case 0: lLut = gCalib.LutBoost_A; break;
                case 1: lLut = gCalib.LutBoost_B; break;
                case 2: lLut = gCalib.LutConstant_A; break;
                case 3: lLut = gCalib.LutConstant_B; break;
                default: return null;
            }
            short[] lTable = new short[lLut.Length];
            for (int i = 0; i < lLut.Length; i++)
            {
                lTable[i] = (short)lLut[i];
            }
            return lTable;
        }

        public void setLUT(int index, short[] table)
        {
            ushort[] lLut = new ushort[table.Length];
            for (int i = 0; i < table.Length; i++)
            {
                lLut[i] = (ushort)table[i];
            }
            switch (index)
            {
                case 0: gCalib.LutBoost_A = lLut; break;
                case 1: gCalib.LutBoost_B = lLut; break;
                case 2: gCalib.LutConstant_A = lLut; break;
                case 3: gCalib.LutConstant_B = lLut; break;
            }
        }
    }
}
