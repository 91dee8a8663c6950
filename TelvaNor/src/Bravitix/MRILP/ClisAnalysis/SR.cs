namespace Bravitix.MRILP.ClisAnalysis
{
    /// <summary>
    /// CLIS曲线状态标记
    /// </summary>
    internal static class SR
    {
        //可读曲线的状态(曲线标签第14、15字节,去空格后)
        public static string okRead = "";
    }
}
