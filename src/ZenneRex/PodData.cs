using System;

namespace ZenneRex
{
    /// <summary>
    /// Calibration data of one LED source: colour point, lumens, their slopes over junction temperature, and array power
    /// </summary>
    public class LedData
    {
        public float x_norm, y_norm, lm_norm;
        public float x_slope, y_slope, lm_slope;
        public float TJ_rise, TJ_norm;
        public float arrayPower;
    }

    /// <summary>
    /// Calibration of a pod (light source platform), as SkyInterface.sendCalibration sends it
    /// </summary>
    public class PodData
    {
        public LedData RED_LedData = new LedData();
        public LedData GRN_LedData = new LedData();
        public LedData BLU_LedData = new LedData();
        public LedData WHT_LedData = new LedData();
        public LedData AMB_LedData = new LedData();
        public LedData REDAMB_LedData = new LedData();
        public float[] limitChan_LUT = new float[33];
        public float maxPower;
        public float maxTemperature;
    }

    /// <summary>
    /// Calibration of a sky: the total of its pods and the pods' serial numbers
    /// </summary>
    public class SkyData
    {
        public PodData PodDataTotal = new PodData();
        public UInt32 PodSerial1, PodSerial2, PodSerial3, PodSerial4, PodSerial5, PodSerial6;
    }
}
