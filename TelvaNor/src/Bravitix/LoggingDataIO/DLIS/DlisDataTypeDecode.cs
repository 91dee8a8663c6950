/*
 * Exposes decoders for DLIS representation codes as thin static wrappers over NMRDataExchangeUtil.
 * Each method takes a byte buffer and a start index and returns the decoded value. The len out
 * value, plus origin and copy for the reference types, comes straight from the matching helper. No
 * state is kept, so calls may come in any order. The only changes are the method names and the
 * return type each helper already has.
 */
namespace Bravitix.LoggingDataIO.DLIS
{
    /// <summary>
    /// DLIS(RP66)表示码解码,按NMRDataExchangeUtil中的Sun字节序读取
    /// </summary>
    public static class DlisDataTypeDecode
    {
        /// <summary>
        /// Every method forwards buf and index unchanged and does no bounds or length check of its
        /// own.
        /// </summary>
        public static float DecodeFShort(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFSHORT(buf, index, out len);
        public static float DecodeFSingl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFSINGL(buf, index, out len);
        /// <summary>
        /// The 1 and 2 variants return an array rather than a single float, as the matching helpers
        /// do.
        /// </summary>
        public static float[] DecodeFSing1(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFSING1(buf, index, out len);
        public static float[] DecodeFSing2(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFSING2(buf, index, out len);
        public static float DecodeISingl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunISINGL(buf, index, out len);
        public static float DecodeVSingl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunVSINGL(buf, index, out len);
        public static double DecodeFDoubl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFDOUBL(buf, index, out len);
        public static double[] DecodeFDoub1(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFDOUB1(buf, index, out len);
        public static double[] DecodeFDoub2(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunFDOUB2(buf, index, out len);
        /// <summary>
        /// The complex forms return arrays. DecodeCDoubl takes its double array from ReadSunCDOUB2.
        /// </summary>
        public static float[] DecodeCSingl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunCSINGL(buf, index, out len);
        public static double[] DecodeCDoubl(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunCDOUB2(buf, index, out len);
        /// <summary>
        /// The signed and unsigned integer decoders return int, except DecodeULong below.
        /// </summary>
        public static int DecodeSShort(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunSSHORT(buf, index, out len);
        public static int DecodeSNorm(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunSNORM(buf, index, out len);
        public static int DecodeSLong(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunSLONG(buf, index, out len);
        public static int DecodeUShort(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunUSHORT(buf, index, out len);
        public static int DecodeUNorm(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunUNORM(buf, index, out len);
        /// <summary>
        /// Returns long, so unsigned values above int.MaxValue are kept.
        /// </summary>
        public static long DecodeULong(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunULONG(buf, index, out len);
        public static int DecodeUVari(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunUVARI(buf, index, out len);
        public static string DecodeIdent(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunIDENT(buf, index, out len);
        public static string DecodeAscii(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunASCII(buf, index, out len);
        /// <summary>
        /// Date and time come back as a string, not a DateTime.
        /// </summary>
        public static string DecodeDTime(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunDTIME(buf, index, out len);
        public static int DecodeStatus(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunSTATUS(buf, index, out len);
        public static string DecodeUnits(byte[] buf, int index, out int len) => NMRDataExchangeUtil.ReadSunUNITS(buf, index, out len);
        /// <summary>
        /// These three decoders also pass back origin and copy through extra out parameters, next
        /// to the name string.
        /// </summary>
        public static string DecodeObName(byte[] buf, int index, out int len, out int origin, out int copy) => NMRDataExchangeUtil.ReadSunOBNAME(buf, index, out len, out origin, out copy);
        public static string DecodeObjRef(byte[] buf, int index, out int len, out int origin, out int copy) => NMRDataExchangeUtil.ReadSunOBJREF(buf, index, out len, out origin, out copy);
        public static string DecodeAttRef(byte[] buf, int index, out int len, out int origin, out int copy) => NMRDataExchangeUtil.ReadSunATTREF(buf, index, out len, out origin, out copy);
        /// <summary>
        /// Unlike the others it reads no buffer and only maps a code number through
        /// BytesOfDlisCode.
        /// </summary>
        public static int GetRepCodeSize(int repCode) => NMRDataExchangeUtil.BytesOfDlisCode(repCode);
    }
}
