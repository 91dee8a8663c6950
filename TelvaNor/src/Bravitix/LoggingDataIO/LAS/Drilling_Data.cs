namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 钻井数据
    /// </summary>
    public class Drilling_Data
    {

    }
}
