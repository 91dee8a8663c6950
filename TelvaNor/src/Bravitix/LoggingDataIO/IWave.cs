/*
 * Waves add a sample count, a start time and a time step to the curve's depth fields.
 */
namespace Bravitix.LoggingDataIO
{
    /***
     ************************************
     * 回波类型数据的接口
     * *********************************
     */

    public interface IWave:ICurve
    {
        int samples {get;set;}
        float TimeBegin { get; set; }
        float TimeSpacing { get; set; }
    }
}
