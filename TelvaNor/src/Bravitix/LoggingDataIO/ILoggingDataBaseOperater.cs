/*
 * Storage contract for logging data files. A file is opened or created with a password and closed
 * through CloseFile. Curves, waves and arrays are read and written by name, either as bare float
 * arrays or as whole ICurve, IWave or IArray objects, and the file's entries can be listed with
 * their data types.
 */
using System.Collections.Generic;

namespace Bravitix.LoggingDataIO
{
    /***
     ************************************
     * 数据操作接口
     * 
     */

    public interface ILoggingDataBaseOperater
    {
        //文件操作
        bool OpenFile(string fileName, string password);
        bool CreateFile(string fileName, string password);
        void CloseFile();
        //数据获取
        float[] ReadCurveValue(string curveName);
        float[] ReadWaveValue(string waveName);
        ICurve ReadCurve(string curveName);
        IWave ReadWave(string waveName);
        IArray ReadArray(string arrayName);
        //数据写入
        bool WriteCurveValue(string curveName, string unit, float[] values,float topdep,float botdep);
        bool WriteCurve(ICurve curve);
        bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep);
        bool WriteWave(IWave wave);
        bool WriteArray(IArray array);
        //数据信息获取
        List<string> GetCurvsName();
        Dictionary<string, LoggingDataType> GetALLCurvesInfo();//获得文件中所有的数据对的数据类型
        //属性
        string GetFileName();
    }
}
