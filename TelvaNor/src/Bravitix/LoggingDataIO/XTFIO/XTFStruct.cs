/*
 * Declares XTF well-site fields, the numeric XTF data type codes and the parameter curve names
 * used in MREX packed curves.
 */
namespace Bravitix.LoggingDataIO.XTFIO
{
    /// <summary>
    /// XTF井场信息
    /// </summary>
    public class XTFWellSite
    {
        public string WSI, Well, Field, Company, Country, County, State, OperTable;
        public float Latitude, Longitude, KellyBushing, DerrickFloor, Elevation, MagneticDeclination, ECC;
    }

    /// <summary>
    /// XTF数据类型码(与NMRDataExchangeUtil.LenOfXTFCode一致)
    /// </summary>
    public enum TypeOfXTFCode
    {
        IEEE2BYTE = 2, CHAR = 3, IEEE4BYTE = 4, NMR = 7, IEEE8BYTE = 8, UINT16 = 9, INT32 = 10, UINT32 = 11
    }

    /// <summary>
    /// MREX打包曲线中的参数曲线名
    /// </summary>
    public static class MREXConstString
    {
        /// <summary>
        /// Public static fields rather than const, so any code can reassign them at run time.
        /// </summary>
        public static string strDEPTH = "DEPTH";
        public static string strEX = "EX";
        public static string strEY = "EY";
    }
}
