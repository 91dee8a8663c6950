/*
 * Makes PNNOperater read-only. CreateFile, ReadArray and every write member of
 * ILoggingDataBaseOperater throw NotSupportedException rather than returning false. The write
 * members are explicit interface implementations, so they can be called only through an
 * ILoggingDataBaseOperater reference, while CreateFile and ReadArray stay public on the class.
 */
using System;

namespace Bravitix.LoggingDataIO.PNN
{
    /// <summary>
    /// PNN数据文件只读,写入操作不支持
    /// </summary>
    public partial class PNNOperater
    {
        public bool CreateFile(string fileName, string password)
        {
            throw new NotSupportedException();
        }

        public IArray ReadArray(string arrayName)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteCurveValue(String curveName, String unit, float[] values, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteCurve(ICurve curve)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteWaveValue(String waveName, String unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteWave(IWave wave)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }
    }
}
