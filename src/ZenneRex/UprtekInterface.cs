/*
 * Drives a spectrometer through the static elroTia library calls: it opens the device, records a
 * dark reference, captures readings into ColourData objects, averages repeated readings and
 * finally closes the library. initialiseSpectrometer must run first, because it sets the device
 * handle that the dark and capture calls pass and the connected flag that closeUpShop checks.
 * Whether a dark reading has been taken is tracked and can be queried, but takeMeasurement does
 * not check it. Failed dark readings and repeated failed captures throw MK350InterfaceException.
 */
using System;
using System.Text;
using System.Threading;
using ELROTIA;

namespace ZenneRex
{
    public class UprtekInterface
    {
        /// <summary>
        /// Device handle from mk_OpenSpDev. It stays 0 until initialiseSpectrometer runs, and every
        /// dark and capture call passes it.
        /// </summary>
        private int gMK350_id = 0;
        private bool isConnected = false;//Is the spectrometer connected
        private bool darkMeasurementTaken = false;//Has a dark measurement been taken, this is transient and becomes resets rather than being held in profiles,

        public UprtekInterface()
        {
        }

        /// <summary>
        /// The return value and isConnected reflect only whether mk_FindFirst found a device. The
        /// dark flag is cleared so that a fresh dark reading is needed after each reconnect.
        /// </summary>
        public bool initialiseSpectrometer()
        {
            bool result = false;
            // Buffers with capacity 20 that the library fills with the device name and the serial
            // number.
            StringBuilder szSpDevName = new StringBuilder(20);
            StringBuilder szSnName = new StringBuilder(20);

            elroTia.mk_Init(1, 300);
            // Waits 100 ms after mk_Init before searching for a device.
            Thread.Sleep(100);
            result = elroTia.mk_FindFirst(szSpDevName);
            isConnected = result;

            elroTia.mk_GetOptSnByName(szSpDevName, szSnName);
            elroTia.mk_FindClose();
            // Opens the device by the found name, passed as a new StringBuilder holding a copy of
            // it.
            gMK350_id = elroTia.mk_OpenSpDev(new StringBuilder(szSpDevName.ToString()));
            darkMeasurementTaken = false;

            return result;
        }

        public bool hasDarkMeasurementBeenTaken()
        {
            return darkMeasurementTaken;
        }

        /// <summary>
        /// The flag takes the driver's result before the throw, so a failed dark reading leaves it
        /// false.
        /// </summary>
        public void takeDarkMeasurement()//We trust this to take several readings and produce a reliable average. If it is rubbish the measurement as a whole will be rubbish
        {
            bool result = false;
            result = elroTia.mk_Msr_Dark(gMK350_id);
            darkMeasurementTaken = result;
            if (!result)
                throw new MK350InterfaceException("Failed to take dark measurement");
        }

        /// <summary>
        /// mk_Close is called only if a device was found at initialisation.
        /// </summary>
        public void closeUpShop()
        {
            if (isConnected)
            {
                elroTia.mk_Close();
            }
        }

        /// <summary>
        /// The first reading goes straight into aData, then Averages-1 more are combined into it.
        /// For example, Averages=3 gives one direct reading, two combined ones and one
        /// calculateAverage call. With Averages of 1 or less, aData holds a single reading and
        /// calculateAverage is not called. An exception from a later reading leaves aData partly
        /// combined.
        /// </summary>
        public void takeMeasurement_Average(ColourData aData, int Averages)
        {
            // A scratch object reused for each extra reading; each takeMeasurement overwrites its
            // fields.
            ColourData tempData = new ColourData();

            takeMeasurement(aData);
            if (Averages > 1)
            {
                for (int i = 1; i < Averages; i++)
                {
                    takeMeasurement(tempData);
                    aData.combineReading(tempData);
                }
                aData.calculateAverage();
            }
        }

        /// <summary>
        /// Tries the capture up to three times. The first success fills aData and returns; if all
        /// three fail it throws.
        /// </summary>
        public void takeMeasurement(ColourData aData)
        {
            int l, j, retryCount = 3;
            float Ev = 0;
            float Tcp = 0;
            float exposureTime = 0;
            // One-element arrays, so that their element can be passed by ref.
            float[] TLCI = new float[1];
            float[] CQS = new float[1];
            float[] TM30 = new float[1];
            float x = 0, y = 0;
            // Indices 0 to 14 hold Ra1 to Ra15, and index 15 holds Rvalue.
            float[] CRI = new float[16];
            int spectralBase = 380;
            int spectralEnd = 780;
            // Sized for 401 values, the inclusive count from 380 to 780.
            float[] spectrum = new float[spectralEnd - spectralBase + 1];

            for (j = 0; retryCount > 0; retryCount--)
            {
                bool result = elroTia.mk_Msr_Capture(gMK350_id, 1, 0);
                if (result)//Check for capture and then process
                {
                    // Values are read into locals and copied into aData only after all reads, so a
                    // failed capture leaves aData unchanged.
                    elroTia.mk_GetData(gMK350_id, _measureData.Ev, ref Ev);
                    elroTia.mk_GetData(gMK350_id, _measureData.Tcp, ref Tcp);
                    elroTia.mk_GetData(gMK350_id, _measureData.x, ref x);
                    elroTia.mk_GetData(gMK350_id, _measureData.y, ref y);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra1, ref CRI[0]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra2, ref CRI[1]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra3, ref CRI[2]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra4, ref CRI[3]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra5, ref CRI[4]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra6, ref CRI[5]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra7, ref CRI[6]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra8, ref CRI[7]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra9, ref CRI[8]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra10, ref CRI[9]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra11, ref CRI[10]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra12, ref CRI[11]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra13, ref CRI[12]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra14, ref CRI[13]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Ra15, ref CRI[14]);
                    elroTia.mk_GetData(gMK350_id, _measureData.CIE1931_Rvalue, ref CRI[15]);
                    elroTia.mk_GetData(gMK350_id, _measureData.Tlci, ref TLCI[0]);
                    elroTia.mk_GetData(gMK350_id, _measureData.Qa, ref CQS[0]);
                    elroTia.mk_GetData(gMK350_id, _measureData.Rfi, ref TM30[0]);
                    elroTia.mk_GetData(gMK350_id, _measureData.ExposureTime, ref exposureTime);
                    elroTia.mk_GetSpectrum(gMK350_id, spectralBase, spectralEnd, spectrum);
                    aData.Ev = Ev;
                    aData.Tcp = Tcp;
                    aData.x = x;
                    aData.y = y;
                    aData.CRI[0] = CRI[0];
                    aData.CRI[1] = CRI[1];
                    aData.CRI[2] = CRI[2];
                    aData.CRI[3] = CRI[3];
                    aData.CRI[4] = CRI[4];
                    aData.CRI[5] = CRI[5];
                    aData.CRI[6] = CRI[6];
                    aData.CRI[7] = CRI[7];
                    aData.CRI[8] = CRI[8];
                    aData.CRI[9] = CRI[9];
                    aData.CRI[10] = CRI[10];
                    aData.CRI[11] = CRI[11];
                    aData.CRI[12] = CRI[12];
                    aData.CRI[13] = CRI[13];
                    aData.CRI[14] = CRI[14];
                    aData.CRI[15] = CRI[15];
                    aData.TLCI = TLCI[0];
                    aData.CQS = CQS[0];
                    aData.TM30 = TM30[0];
                    // Copies element by element, so aData.spectrum must hold at least 401 entries.
                    for (l = 0; l < (spectralEnd - spectralBase + 1); l++)
                    {
                        aData.spectrum[l] = spectrum[l];
                    }
                    aData.exposureTimeUs = exposureTime;
                    return;
                }
            }
            throw new MK350InterfaceException("Failed to take measurement");
        }
    }

    /// <summary>
    /// Thrown when a spectrometer operation fails. The format overloads build the message with
    /// string.Format.
    /// </summary>
    public class MK350InterfaceException : Exception
    {
        public MK350InterfaceException() { }
        public MK350InterfaceException(string message) : base(message) { }
        public MK350InterfaceException(string format, params object[] args) : base(string.Format(format, args)) { }
        public MK350InterfaceException(string message, Exception innerException) : base(message, innerException) { }
        public MK350InterfaceException(string format, Exception innerException, params object[] args) : base(string.Format(format, args), innerException) { }
    }
}
