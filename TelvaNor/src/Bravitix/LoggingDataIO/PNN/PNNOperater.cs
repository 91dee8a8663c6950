/*
 * Exposes a decoded PNN file through ILoggingDataBaseOperater. OpenFile compares the password with
 * a fixed string and, on a match, decodes the whole file at once through DepthMethodPar into a
 * dictionary of curves. The read methods then serve curves, waves and their values from that
 * dictionary, with a fixed list of ten names acting as the gate. Any offsets must be set on
 * DepthMethodPar before OpenFile, because depths are fixed when the file is decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravitix.LoggingDataIO.PNN
{
    /// <summary>
    /// 完成对文件的打开，曲线的读取，曲线名字列表，序列号等事情
    /// </summary>
    public partial class PNNOperater : ILoggingDataBaseOperater
    {
        private string fileName;   //  PNN文件名 
        private string[] allCurvesName;  //  文件中的曲线名称
        private Dictionary<string, BaseCurve> dictionaryCurve;  //dictionay对象

        /// <summary>
        /// 深度校正方法
        /// </summary>
        public PNNDecoderMethod DepthMethodPar;


        /// <summary>
        /// 变成dictionary对象
        /// </summary>
        private void ConvertToDictionary()
        {
            // Decoding happens here, once for each successful OpenFile, and a later call replaces
            // the whole dictionary.
            dictionaryCurve = DepthMethodPar.GetCurveDic(fileName);
        }

        /// <summary>
        /// 获取测井数据文件名称
        /// </summary>
        public string GetFileName()
        {
            // Only a backslash is treated as a folder separator, so a path that uses forward
            // slashes is returned whole.
            return fileName.Split('\\').Last();
        }



        /// <summary>
        /// 初始化测井数据文件名称和曲线名称
        /// </summary>
        public PNNOperater()
        {
            fileName = String.Empty;
            // These ten names match the keys CreateCurves adds, so a listed name is found once a
            // file has been decoded.
            allCurvesName = new string[] { "GR","CCL","SSN","LSN","CGR","RATIO","TOUT","NOFIRE","ENCCN","TIME"};
            dictionaryCurve = new Dictionary<string, BaseCurve>();
            DepthMethodPar = new PNNDecoderMethod();
        }

        /// <summary>
        /// A wrong password leaves fileName and any curves from an earlier file unchanged.
        /// </summary>
        public bool OpenFile(string fileName, string password)
        {
            if (password.Equals("PNN_PASSWORD_PLACEHOLDER"))
            {
                this.fileName = fileName;
                ConvertToDictionary();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭文件操作
        /// </summary>
        public void CloseFile()
        {
        }


        /// <summary>
        /// 读取曲线数据
        /// </summary>
        public float[] ReadCurveValue(string curveName)
        {
            // A listed name read before a successful OpenFile is looked up in an empty dictionary,
            // and the indexer throws KeyNotFoundException. Names not on the list return null.
            if (allCurvesName.Contains(curveName))
            {
                return dictionaryCurve[curveName].values;
            }
            return null;
        }

        /// <summary>
        /// 读取波形
        /// </summary>
        public float[] ReadWaveValue(string waveName)
        {
            if (allCurvesName.Contains(waveName))
            {
                return dictionaryCurve[waveName].values;
            }
            return null;
        }


        /// <summary>
        /// 读取曲线
        /// </summary>
        public ICurve ReadCurve(string curveName)
        {
            if (allCurvesName.Contains(curveName))
            {
                return dictionaryCurve[curveName];
            }
            return null;
        }

        /// <summary>
        /// 读取波形
        /// </summary>
        public IWave ReadWave(string waveName)
        {
            if (allCurvesName.Contains(waveName))
            {
                return dictionaryCurve[waveName];
            }
            return null;
        }

        /// <summary>
        /// 读取曲线名称
        /// </summary>
        public List<string> GetCurvsName()
        {
            // Returns a new list, so callers cannot change allCurvesName through it.
            return allCurvesName.ToList();
        }

        /// <summary>
        /// 获取所有曲线信息
        /// </summary>
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<string, LoggingDataType> tempDic = new Dictionary<string, LoggingDataType>();
            // A curve with more than one sample per level is reported as a wave, and any other as
            // a curve.
            for (int i = 0; i < dictionaryCurve.Count; i++)
            {
                if (dictionaryCurve.ElementAt(i).Value.samples > 1)
                {
                    tempDic.Add(dictionaryCurve.ElementAt(i).Value.name, LoggingDataType.Wave);
                }
                else
                {
                    tempDic.Add(dictionaryCurve.ElementAt(i).Value.name, LoggingDataType.Curve);
                }
            }
            return tempDic;
        }
    }
}
