/*
 * Array curves are waves that also carry an arraycount.
 */
namespace Bravitix.LoggingDataIO
{
    /***
     ************************************
     * 阵列类型的曲线格式
     * *********************************
     */

    public interface IArray : IWave,ICurve
    {
        int arraycount { get; set; }
    }
}
