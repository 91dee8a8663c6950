namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 岩芯数据
    /// </summary>
    public class Core_Data
    {

    }
}
