/*
 * Format tags WIS and LAS, with NULL for no format.
 */
namespace Bravitix.LoggingDataIO
{
    public enum LoggingDataFormat
    {
        WIS, LAS,NULL
    }

}
