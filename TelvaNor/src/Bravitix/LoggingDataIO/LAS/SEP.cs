namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// Values are fixed explicitly, so reordering members keeps their numbers.
    /// </summary>
    public enum SEP
    {
        COMMA = 0,//逗号
        TAB = 1,//制表符
        SPACE = 2,//空格
        
    }

}
