using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ELROTIA
{
    /// <summary>
    /// Holds static P/Invoke bindings and id constants for the native library. The class has no
    /// instance state; every member is const or static.
    /// </summary>
    public class elroTia
    {
        /// <summary>
        /// The leading ".\\" makes Windows resolve the library against the process's current
        /// directory, not the executable's folder, so a program started from another working
        /// directory can get DllNotFoundException on its first native call. The value must stay
        /// const because attribute arguments have to be compile-time constants.
        /// </summary>
        const string dllPath = ".\\mkusb.dll";

        /// <summary>
        /// Group bases are 0x1000 apart, and every offset shown stays below 0x1000, so ids from
        /// different groups do not collide in mk_GetData. For example, DATA_CRI_R15 = 0x1000 +
        /// 0x0010 = 0x1010. The order of these lines does not matter; TM30 at 0x5000 is listed
        /// before TLCI at 0x4000.
        /// </summary>
        public const int DATA_CLR_BASE = 0x0000;
        public const int DATA_CRI_BASE = 0x1000;
        public const int DATA_GAI_BASE = 0x2000;
        public const int DATA_CQS_BASE = 0x3000;
        public const int DATA_TM30_BASE = 0x5000;
        public const int DATA_TLCI_BASE = 0x4000;
        public const int DATA_OTH_BASE = 0x8000;

        ////////////////////////Color science:///////////////////////////////////////////
        public const int DATA_CIE1931_x = DATA_CLR_BASE + 0x0001;//		CIE 1931 CIE x 2°FOV
        public const int DATA_CIE1931_y = DATA_CLR_BASE + 0x0002;//		CIE 1931 CIE y 2°FOV
        public const int DATA_CIE_X = DATA_CLR_BASE + 0x0003;//			CIE x,x,z 2°FOV
        public const int DATA_CIE_Y = DATA_CLR_BASE + 0x0004;//			CIE y,x,z 2°FOV
        public const int DATA_CIE_Z = DATA_CLR_BASE + 0x0005;//			CIE z,x,z 2°FOV
        public const int DATA_CIE1964_x10 = DATA_CLR_BASE + 0x0006;//	CIE X,y 10°FOV ******
        public const int DATA_CIE1964_y10 = DATA_CLR_BASE + 0x0007;//	CIE Y,y 10°FOV ******
        public const int DATA_CIE1964_X10 = DATA_CLR_BASE + 0x0008;//	CIE u,z 10°FOV ******
        public const int DATA_CIE1964_Y10 = DATA_CLR_BASE + 0x0009;//	CIE v,z 10°FOV ******
        public const int DATA_CIE1964_Z10 = DATA_CLR_BASE + 0x000a;//	CIE T 10°FOV ******
        public const int DATA_CIE1976_up = DATA_CLR_BASE + 0x0011;//		CIE 1976 u' CIE 1976 Uniform ******
        public const int DATA_CIE1976_vp = DATA_CLR_BASE + 0x0012;//		CIE 1976 v' CIE 1976 Uniform ******
        public const int DATA_CIE1976_up10 = DATA_CLR_BASE + 0x0013;//	CIE 1976 u' CIE 1976 (10 degree observer) ******
        public const int DATA_CIE1976_vp10 = DATA_CLR_BASE + 0x0014;//	CIE 1976 v' CIE 1976 (10 degree observer) ******

        public const int DATA_CIE1960_du = DATA_CLR_BASE + 0x0021;//		CIE 1960 u
        public const int DATA_CIE1960_dv = DATA_CLR_BASE + 0x0022;//		CIE 1960 v

        ////////////Photometry and Radiometry///////////////////////////////
        public const int DATA_LUX = DATA_CLR_BASE + 0x0101;//Illuminance Lux
        /// <summary>
        /// DATA_L and DATA_LUX both equal 0x0101, so the native side gets the same request for
        /// either. The two also cannot both be case labels in one switch.
        /// </summary>
        public const int DATA_L = DATA_CLR_BASE + 0x0101;//Luminance  cd/m² cd/ft²
        public const int DATA_FootCandle = DATA_CLR_BASE + 0x0102;//Illuminance Footcandle
        public const int DATA_CCT = DATA_CLR_BASE + 0x0103;//Color temperture ******
        public const int DATA_LUX_S = DATA_CLR_BASE + 0x0104;//Detect light source
        public const int DATA_LUX_SP = DATA_CLR_BASE + 0x0105;//Detect light source surrounding
        public const int DATA_LUX_P = DATA_CLR_BASE + 0x0106;//Phosphor
        //////////////////purity lambdaP lambdaD/////
        public const int DATA_Purity = DATA_CLR_BASE + 0x0201;//		Purity
        public const int DATA_LumbdaP = DATA_CLR_BASE + 0x0202;//		LambdaP
        public const int DATA_LumbdaD = DATA_CLR_BASE + 0x0203;//		LambdaD
        public const int DATA_LambdaPV = DATA_CLR_BASE + 0x0204;//		LambdaP Valid, 1 for available value

        ///////////////// photaic///////////////////
        public const int DATA_PPF = DATA_CLR_BASE + 0x0301;//PFD ： 400 – 700 nm
        public const int DATA_PPFR = DATA_CLR_BASE + 0x0302;//PPFR : 600 – 700 nm
        public const int DATA_PPFG = DATA_CLR_BASE + 0x0303;//PPFG : 500 – 600 nm
        public const int DATA_PPFB = DATA_CLR_BASE + 0x0304;//PPFB : 400 – 500 nm
        //////////////////////////ExpTime////////////
        public const int DATA_ExpTime = DATA_CLR_BASE + 0x0401;//Exp Time time used by this measurment

        /////////////////////////CRI//////////////////////////////////////
        public const int DATA_CRI_RA = DATA_CRI_BASE + 0x0001;//General Ra
        /// <summary>
        /// Rn sits at offset n + 1 because Ra takes offset 1. For example, R9 = 0x1000 + 0x000a =
        /// 0x100a.
        /// </summary>
        public const int DATA_CRI_R1 = DATA_CRI_BASE + 0x0002;//				Special
        public const int DATA_CRI_R2 = DATA_CRI_BASE + 0x0003;//				Special
        public const int DATA_CRI_R3 = DATA_CRI_BASE + 0x0004;//				Special
        public const int DATA_CRI_R4 = DATA_CRI_BASE + 0x0005;//				Special
        public const int DATA_CRI_R5 = DATA_CRI_BASE + 0x0006;//				Special
        public const int DATA_CRI_R6 = DATA_CRI_BASE + 0x0007;//				Special
        public const int DATA_CRI_R7 = DATA_CRI_BASE + 0x0008;//				Special
        public const int DATA_CRI_R8 = DATA_CRI_BASE + 0x0009;//				Special
        public const int DATA_CRI_R9 = DATA_CRI_BASE + 0x000a;//				Special
        public const int DATA_CRI_R10 = DATA_CRI_BASE + 0x000b;//			Special
        public const int DATA_CRI_R11 = DATA_CRI_BASE + 0x000c;//			Special
        public const int DATA_CRI_R12 = DATA_CRI_BASE + 0x000d;//			Special
        public const int DATA_CRI_R13 = DATA_CRI_BASE + 0x000e;//			Special
        public const int DATA_CRI_R14 = DATA_CRI_BASE + 0x000f;//			Special
        public const int DATA_CRI_R15 = DATA_CRI_BASE + 0x0010;//			Special

        /////////////////////////GAI//////////////////////////////////////
        public const int DATA_GAI = DATA_GAI_BASE + 0x0000;//GAI

        public const int DATA_GAI_up = DATA_GAI_BASE + 0x0001;//Gamut CIE 1948 u* for 8 standard color samples
        public const int DATA_GAI_vp = DATA_GAI_BASE + 0x0002;//Gamut CIE 1948 v* for 8 standard color samples

        /// <summary>
        /// Sample n uses offset 2n + 1 for u and 2n + 2 for v, after GAI at 0 and the gamut pair at
        /// 1 and 2. Sample 8 therefore gives 0x2011 and 0x2012.
        /// </summary>
        public const int DATA_GAI_TCS1_up = DATA_GAI_BASE + 0x0003;//CIE 1976 u for Munsell 1 (7.5R 4/4) under test color source
        public const int DATA_GAI_TCS1_vp = DATA_GAI_BASE + 0x0004;//CIE 1976 v for Munsell 1 (7.5R 4/4) under test color source

        public const int DATA_GAI_TCS2_up = DATA_GAI_BASE + 0x0005;//CIE 1976 u for Munsell 2 (5YR 5/4) under test color source
        public const int DATA_GAI_TCS2_vp = DATA_GAI_BASE + 0x0006;//CIE 1976 v for Munsell 2 (5YR 5/4) under test color source

        public const int DATA_GAI_TCS3_up = DATA_GAI_BASE + 0x0007;//CIE 1976 u for Munsell 3 (10YR 6/4) under test color source
        public const int DATA_GAI_TCS3_vp = DATA_GAI_BASE + 0x0008;//CIE 1976 v for Munsell 3 (10YR 6/4) under test color source

        public const int DATA_GAI_TCS4_up = DATA_GAI_BASE + 0x0009;//CIE 1976 u for Munsell 4 (5GY 6/8) under test color source
        public const int DATA_GAI_TCS4_vp = DATA_GAI_BASE + 0x000a;//CIE 1976 v for Munsell 4 (5GY 6/8) under test color source

        public const int DATA_GAI_TCS5_up = DATA_GAI_BASE + 0x000b;//CIE 1976 u for Munsell 5 (2.5G 6/6) under test color source
        public const int DATA_GAI_TCS5_vp = DATA_GAI_BASE + 0x000c;//CIE 1976 v for Munsell 5 (2.5G 6/6) under test color source

        public const int DATA_GAI_TCS6_up = DATA_GAI_BASE + 0x000d;//CIE 1976 u for Munsell 6 (10BG 6/4) under test color source
        public const int DATA_GAI_TCS6_vp = DATA_GAI_BASE + 0x000e;//CIE 1976 v for Munsell 6 (10BG 6/4) under test color source

        public const int DATA_GAI_TCS7_up = DATA_GAI_BASE + 0x000f;//CIE 1976 u for Munsell 7 (5PB 6/8) under test color source
        public const int DATA_GAI_TCS7_vp = DATA_GAI_BASE + 0x0010;//CIE 1976 v for Munsell 7 (5PB 6/8) under test color source

        public const int DATA_GAI_TCS8_up = DATA_GAI_BASE + 0x0011;//CIE 1976 u for Munsell 8 (2.5P 6/6) under test color source
        public const int DATA_GAI_TCS8_vp = DATA_GAI_BASE + 0x0012;//CIE 1976 v for Munsell 8 (2.5P 6/6) under test color source

        /////////////////////////CQS//////////////////////////////////////
        public const int DATA_CQS = DATA_CQS_BASE + 0x0000;//CQS General Score

        /// <summary>
        /// Qn sits at offset n, after the general score at offset 0, so Q15 = 0x3000 + 0x000F =
        /// 0x300F.
        /// </summary>
        public const int DATA_CQS_Q1 = DATA_CQS_BASE + 0x0001;//Satndard Color School Scoren
        public const int DATA_CQS_Q2 = DATA_CQS_BASE + 0x0002;//Satndard Color School Scoren
        public const int DATA_CQS_Q3 = DATA_CQS_BASE + 0x0003;//Satndard Color School Scoren
        public const int DATA_CQS_Q4 = DATA_CQS_BASE + 0x0004;//Satndard Color School Scoren
        public const int DATA_CQS_Q5 = DATA_CQS_BASE + 0x0005;//Satndard Color School Scoren
        public const int DATA_CQS_Q6 = DATA_CQS_BASE + 0x0006;//Satndard Color School Scoren
        public const int DATA_CQS_Q7 = DATA_CQS_BASE + 0x0007;//Satndard Color School Scoren
        public const int DATA_CQS_Q8 = DATA_CQS_BASE + 0x0008;//Satndard Color School Scoren
        public const int DATA_CQS_Q9 = DATA_CQS_BASE + 0x0009;//Satndard Color School Scoren
        public const int DATA_CQS_Q10 = DATA_CQS_BASE + 0x000A;//Satndard Color School Scoren
        public const int DATA_CQS_Q11 = DATA_CQS_BASE + 0x000B;//Satndard Color School Scoren
        public const int DATA_CQS_Q12 = DATA_CQS_BASE + 0x000C;//Satndard Color School Scoren
        public const int DATA_CQS_Q13 = DATA_CQS_BASE + 0x000D;//Satndard Color School Scoren
        public const int DATA_CQS_Q14 = DATA_CQS_BASE + 0x000E;//Satndard Color School Scoren
        public const int DATA_CQS_Q15 = DATA_CQS_BASE + 0x000F;//Satndard Color School Scoren

        ///////////////////////TLCI/////////////////////////////////
        public const int DATA_TLCI = DATA_TLCI_BASE + 0x0000;//TLCI

        ///////////////////////TLM30/////////////////////////////////
        public const int DATA_TM30_RF = DATA_TM30_BASE + 0x0000;//TM30 Rf
        public const int DATA_TM30_RG = DATA_TM30_BASE + 0x0001;//TM30 Rg

        /////////////////////////INFO//////////////////////////////////////
        public const int INFO_MODELNAME = 0x1001;//ModelName
        public const int INFO_HWVER = 0x1002;//HWVERsion
        public const int INFO_FWVER = 0x1003;//FWVERsion
        public const int INFO_WLSTR = 0x1004;//WLSTR
        public const int INFO_WLEND = 0x1005;//WLEND
        public const int INFO_MA_SN = 0x1101;//Manufacturer SN
        public const int INFO_MA_ID = 0x1102;//Manufacturer ID

        //////////////////common  fkicker/iflicker/////////////////
        public const int FLK_RMS_VALUE = 0x0001;//mean rms value
        public const int FLK_RMS_DB = 0x0002;//mean rms value db
        public const int FLK_JEITA_VALUE = 0x0003;//jeita value
        public const int FLK_JEITA_DB = 0x0004;//jeita value db
        public const int FLK_VESA_VALUE = 0x0005;//vesa value
        public const int FLK_VESA_DB = 0x0006;//vesa value db
        public const int FLK_MAX_VALUE = 0x0007;//max value
        public const int FLK_MIN_VALUE = 0x0008;//min value
        public const int FLK_AVG_VALUE = 0x0009;//average value
        public const int FLK_FMA_VALUE = 0x000A;//24Hz frequeny amplityde
        public const int FLK_IES_INDEX_VALUE = 0x000B;//ies index percentage
        public const int FLK_IES_PERCENT_VALUE = 0x000C;//ies index value
        public const int FLK_SVM_VALUE = 0x000D;//svm value

        /////////////////////////Err Codes////////////////////////
        public const int DEV_ERR_SUCCESS = 0;
        public const int DEV_ERR_MOUNTED = -1;
        public const int DEV_ERR_DARK = -2;
        public const int DEV_ERR_DARK_LOADPARA = -3;
        public const int DEV_ERR_MOUNT_SHUTTER_COM = -4;

        //////////////function//////////////////////
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern uint mk_version();

        /// <summary>
        /// Every import here uses cdecl, and a bool return is marshalled as a 4-byte Win32 BOOL by
        /// default, so the native exports must return 32-bit values. SetLastError lets
        /// Marshal.GetLastWin32Error be read right after a call.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Init(int isMonitor, int msec);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern void mk_Close();

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_IsUpdate();

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_SpDevScan();

        /// <summary>
        /// A StringBuilder is marshalled as an ANSI buffer sized by its Capacity, and no length
        /// goes with it. Set Capacity large enough for the longest name before the call, since the
        /// default is 16 characters. This applies to every StringBuilder parameter in this class.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_FindFirst(StringBuilder name);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_FindNext(StringBuilder name);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_FindClose();

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int mk_GetDeviceCnt();

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int mk_GetOptSnByName(StringBuilder name, StringBuilder sn);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int mk_OpenSpDev(StringBuilder name);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int mk_OpenSpDev_OptSn(StringBuilder sn);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_CloseSpDev(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_AutoDarkCtrl(int i, uint ctl);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetLightMode(int i, uint mode, uint freq);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetLightModeFlt(int i, uint mode, float freq);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetLightMode_CycleNumber(int i, uint cycnumber);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetLightMode_PreScanPara(int i, float time, float level);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetMaxExpTime(int i, uint maxtime);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetExpMode(int i, uint mode);

        /// <summary>
        /// isAuto is passed as a 16-bit flag. ExpTime is a ushort, so exposure values above 65535
        /// cannot be expressed.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_Capture(int i, ushort isAuto, ushort ExpTime);

        /// <summary>
        /// Each ref passes the address of one variable. To hand over several devices, pass ref to
        /// the first element of an int array holding dev_cnt handles; the marshaller pins it only
        /// for the duration of the call. result is marshalled as a single 4-byte BOOL and copied
        /// back after the call.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_Capture_multi(ref int i, ref bool result, int dev_cnt, ushort isAuto, ushort ExpTime);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GetErrMsg(int i, ref int errcode, StringBuilder msg);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_Dark(int i);

        /// <summary>
        /// As with the capture call, list passes the address of one int, so several devices need
        /// ref to the first element of an array of dev_cnt entries. pErr is marshalled as one
        /// 4-byte BOOL.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_Dark_multi(ref int list, int dev_cnt, ref bool pErr);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_GetData(int i, int type, ref float data);

        /// <summary>
        /// The float array is pinned and passed as a pointer to its first element, with no length.
        /// It must already hold every value for the range chosen by str and stp.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_GetSpectrum(int i, int str, int stp, float[] data);

        /// <summary>
        /// ref float passes the address of one float. To receive more than one value, pass ref to
        /// the first element of an array large enough for the str to stp range.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_GetMicroMole(int i, int str, int stp, ref float data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_GetOptSn(int i, StringBuilder sn);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int mk_GetLightStrnegth(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_GetTemp(int i, ref float data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_SetLCD(int i, ushort percent);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_KeyEnable(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_KeyDisable(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_KeyClear(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Peri_KeyGet(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Info_Get(int i, int id, StringBuilder str_info);

        ///////flk////////
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_Dark(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_SetPara(int i, uint sample_num, uint sample_freq, uint fir_num, uint fir_cutfreq);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_Capture(int i, ushort isAutoGain, ushort gain, ushort enable_fir);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_GetData(int i, int type, ref float data);

        /// <summary>
        /// Pass ref to the first element of a float array with at least size entries. Only size
        /// tells the native side how far it may write.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_GetTimeDomainWaveform(int i, int size, ref float data);

        /// <summary>
        /// size is the only length the native side receives for both freq and the buffer behind
        /// data, so each needs room for the values it writes.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_flk_GetFreqDomainWaveform(int i, int size, float[] freq, ref float data);

        ///////////msr cap & dark///
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_senr_Msr_Capture(int i, ushort isAuto, ushort ExpTime);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_senr_Msr_Dark(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetCorrMatrixCH(int i, int ch);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GetCorrMatrixPara(int i, int ch, StringBuilder name, double[] data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetCorrMatrixPara(int i, int ch, StringBuilder name, double[] data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GenerateCorrMatrix(double[] Ref, double[] mes, int len, double[] corr, int colorspace);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SaveParaToDevice(int i);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetCMCH(int i, uint ch);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GetCMCH(int i, ref uint ch);

        /////purity & lambdaD & lambdaP///////
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetSpdWLSCH(int i, uint ch);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GetSpdWLSCH(int i, ref uint ch);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_SetSpdRatioCH(int i, uint ch);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Msr_GetSpdRatioCH(int i, ref uint ch);


        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_sflk_Dark(int i, uint uexptime, uint sampletime);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_sflk_SetPara(int i, uint sample_num, uint sample_freq, uint fir_num, uint fir_cutfreq);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_sflk_Capture(int i, uint uexptime, ushort enable_fir);

        /// <summary>
        /// ptr is a raw unmanaged pointer. The caller allocates and frees that buffer and must keep
        /// it valid until the call returns.
        /// </summary>
        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_sflk_CaptureRaw(int i, uint uexptime, IntPtr ptr);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_sflk_GetData(int i, int type, ref float data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_senr_GetPeakSpRaw(int i, int exptime, ref int data);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Manual_DevMount(int i, StringBuilder sname);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Manual_DevUnMount(StringBuilder sname);

        [DllImport(dllPath, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool mk_Manual_IsUPRDevice(int i, int timeout);
    }
}
