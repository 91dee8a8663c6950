namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 钻井定义
    /// </summary>
    public class Drilling_Definition
    {

    }
}
