namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// 岩芯参数
    /// </summary>
    public class Core_Parameter
    {

    }
}
