/*
 * Kinds of entry that GetALLCurvesInfo reports for each name.
 */
using System;

namespace Bravitix.LoggingDataIO
{
    public enum LoggingDataType
    {
        Curve = 0, Wave, Array, Table , Flow 
    }
}
