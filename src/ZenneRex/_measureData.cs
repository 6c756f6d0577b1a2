/*
 * Gives the data ids from elroTia short local names that the rest of the program uses when it asks
 * for measurement values. Each member is a const copied from an elroTia constant. Because they are
 * consts, C# compiles the values into the code that uses them, so a change on the elroTia side
 * takes effect only after this code is rebuilt.
 */
using ELROTIA;

namespace ZenneRex
{
    /// <summary>
    /// The data ids UprtekInterface passes to elroTia.mk_GetData
    /// </summary>
    static class _measureData
    {
        public const int Ev = elroTia.DATA_LUX;
        public const int Tcp = elroTia.DATA_CCT;
        public const int x = elroTia.DATA_CIE1931_x;
        public const int y = elroTia.DATA_CIE1931_y;
        /// <summary>
        /// CIE1931_Ra1 to CIE1931_Ra15 map to DATA_CRI_R1 to DATA_CRI_R15, and CIE1931_Rvalue maps
        /// to DATA_CRI_RA.
        /// </summary>
        public const int CIE1931_Ra1 = elroTia.DATA_CRI_R1;
        public const int CIE1931_Ra2 = elroTia.DATA_CRI_R2;
        public const int CIE1931_Ra3 = elroTia.DATA_CRI_R3;
        public const int CIE1931_Ra4 = elroTia.DATA_CRI_R4;
        public const int CIE1931_Ra5 = elroTia.DATA_CRI_R5;
        public const int CIE1931_Ra6 = elroTia.DATA_CRI_R6;
        public const int CIE1931_Ra7 = elroTia.DATA_CRI_R7;
        public const int CIE1931_Ra8 = elroTia.DATA_CRI_R8;
        public const int CIE1931_Ra9 = elroTia.DATA_CRI_R9;
        public const int CIE1931_Ra10 = elroTia.DATA_CRI_R10;
        public const int CIE1931_Ra11 = elroTia.DATA_CRI_R11;
        public const int CIE1931_Ra12 = elroTia.DATA_CRI_R12;
        public const int CIE1931_Ra13 = elroTia.DATA_CRI_R13;
        public const int CIE1931_Ra14 = elroTia.DATA_CRI_R14;
        public const int CIE1931_Ra15 = elroTia.DATA_CRI_R15;
        public const int CIE1931_Rvalue = elroTia.DATA_CRI_RA;
        public const int Tlci = elroTia.DATA_TLCI;
        public const int Qa = elroTia.DATA_CQS;
        public const int Rfi = elroTia.DATA_TM30_RF;
        public const int ExposureTime = elroTia.DATA_ExpTime;
    }
}
