/*
 * Depth-indexed curve: a named float series with a unit, running from topdep to botdep at a fixed
 * spacing over numlev levels.
 */
namespace Bravitix.LoggingDataIO
{
    /***
     ************************************
     * 曲线类型数据的接口
     * *********************************
     */

    public interface ICurve
    {
        string name { get; set; }
        string unit { get; set; }
        float topdep { get; set; }
        float botdep { get; set; }
        float spacing { get; set; }
        int numlev { get; set; }
        float[] values { get; set; }
    }

}
