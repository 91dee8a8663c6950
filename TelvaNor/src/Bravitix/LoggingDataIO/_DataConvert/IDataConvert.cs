/*
 * Copies data between two ILoggingDataBaseOperater stores, the source and the target, which are
 * set through write-only properties. Curves or waves are then converted, either all of them or a
 * named list.
 */
using System.Collections.Generic;

namespace Bravitix.LoggingDataIO._DataConvert
{
    public interface IDataConvert
    {
        ILoggingDataBaseOperater InputDataIOer { set; }
        ILoggingDataBaseOperater OutputDataIOer { set; }
        bool ConvertCurves();//将curve,wave,array 格式的数据全部转换
        bool ConvertWaves();
        bool ConvertCurves(List<string> curvenamelist);//根据列表将curve,wave,array 格式的数据转换
        bool ConvertWaves(List<string> curvenamelist);
        void CloseFile();
    }

 }
