/*
 * Sums MK350 readings field by field and then turns the sums into averages. combineReading adds
 * every field of another reading into this object and counts it, and calculateAverage divides
 * every field by that count and resets it. The object must already hold a first reading before
 * anything is combined, since the count starts at 1.
 */
namespace ZenneRex
{
    /// <summary>
    /// One MK350 measurement (UprtekInterface.takeMeasurement), or the sum and then the average of several
    /// (combineReading adds a reading, calculateAverage divides the sums by the number of readings)
    /// </summary>
    public class ColourData
    {
        public float Ev, Tcp, x, y;
        public float[] CRI = new float[16];             // R1..R15, then Ra
        public float TLCI, CQS, TM30;
        public float[] spectrum = new float[401];       // 380..780 nm
        public float exposureTimeUs;
        /// <summary>
        /// Readings summed into this object, itself included. After two combineReading calls it is
        /// 3, so calculateAverage divides by 3.
        /// </summary>
        private int gReadings = 1;

        public void combineReading(ColourData aData)
        {
            Ev += aData.Ev;
            Tcp += aData.Tcp;
            x += aData.x;
            y += aData.y;
            // The loops run to this object's array lengths, so aData's CRI and spectrum arrays
            // must be at least as long.
            for (int i = 0; i < CRI.Length; i++)
            {
                CRI[i] += aData.CRI[i];
            }
            TLCI += aData.TLCI;
            CQS += aData.CQS;
            TM30 += aData.TM30;
            for (int i = 0; i < spectrum.Length; i++)
            {
                spectrum[i] += aData.spectrum[i];
            }
            exposureTimeUs += aData.exposureTimeUs;
            gReadings++;
        }

        public void calculateAverage()
        {
            Ev /= gReadings;
            Tcp /= gReadings;
            x /= gReadings;
            y /= gReadings;
            for (int i = 0; i < CRI.Length; i++)
            {
                CRI[i] /= gReadings;
            }
            TLCI /= gReadings;
            CQS /= gReadings;
            TM30 /= gReadings;
            for (int i = 0; i < spectrum.Length; i++)
            {
                spectrum[i] /= gReadings;
            }
            exposureTimeUs /= gReadings;
            // After the reset, a second calculateAverage divides by 1 and changes nothing. Later
            // combines treat the average as a single reading.
            gReadings = 1;
        }
    }
}
