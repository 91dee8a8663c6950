/*
 * Lowercase file extensions for the two formats, wis and las.
 */
namespace Bravitix.LoggingDataIO
{
    /***********
   * 枚举系统的后缀的名称
   * ************ */

    public enum LoggingDataExpName
    {
        wis, las
    }
}
