namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 岩芯定义
    /// </summary>
    public class Core_Definition
    {

    }
}
