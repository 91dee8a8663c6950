/*
 * Extends CLISIO.GeneralCurveIndex with a numeric code and a type name.
 */
namespace Bravitix.LoggingDataIO._DataAL
{
    /// <summary>
    /// 通用曲线索引信息(带数据码与码类型名)
    /// </summary>
    public class GeneralCurveIndex : CLISIO.GeneralCurveIndex
    {
        public int Code;
        public string Type;
    }
}
