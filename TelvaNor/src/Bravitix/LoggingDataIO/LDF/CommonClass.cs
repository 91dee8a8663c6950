/*
 * Holds static string settings that any code can change: ConfLDF starts empty and the two
 * time-unit names default to XS and MS.
 */
namespace Common.Common
{
    /// <summary>
    /// LDF读取时使用的配置值
    /// </summary>
    public static class CommonClass
    {
        //LDF文件打开口令(未配置)
        public static string ConfLDF = string.Empty;
        //时间单位:ConfXS单位按ConfMS给出
        public static string ConfXS = "XS";
        public static string ConfMS = "MS";
    }
}
