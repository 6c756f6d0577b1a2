using System.IO;                                    // Directory file classes

namespace PrileBex
{
    /// <summary>
    /// This class provides a rudimentary layer to communicate with the XML Calibration file.
    /// For this class we need to do 2 things, load a file, and query the available LUTs
    /// </summary>

    class xmlHandler
    {
        private short[] gLutBoost_A;

        public xmlHandler() { }

        public bool loadCalibrateFile(string serialNumber)
        {
            return true;
        }

        public short[] getLUT(int index)
        {
            return gLutBoost_A;
        }

        public void setLUT(int index, short[] table)
        {
       
        }
    }
}
