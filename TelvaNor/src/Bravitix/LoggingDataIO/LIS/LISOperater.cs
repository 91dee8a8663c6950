/*
 * Reads LIS well-log files through a LisIO reader and exposes their curves under keys of the form
 * "<logical file index>#<channel name>". OpenFile initialises the reader and ScanInformation walks
 * every logical file, recording each channel's header in curvesInformation and its key in
 * curvesName. The read methods split such a key and rescan that logical file so that the reader's
 * channel list matches it. They then find the channel by name and pull its samples. Listing and
 * type queries use only the cached headers, so they reflect the last scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravitix.LoggingDataIO.LIS
{
    /// <summary>
    /// LIS测井数据记录信息
    /// </summary>
    public class LisChan : Bravitix.LoggingDataIO._DataAL.GeneralCurveIndex
    {
       

        /// <summary>
        /// Public fields with no checks; nothing in this file reads or writes them.
        /// </summary>
        public string Tool;
        public string Sevice;
        public int LogType, CurveType, CurveLevel, CurveMode, FileNo, NumOfByte;
        public int SamplePerFrame, DimElement, Indicators, OffsetPos;
        /// <summary>
        /// 构造函数
        /// </summary>
        public LisChan()
        { }
    }
    /// <summary>
    /// 头参数
    /// </summary>
    public class LisParam
    {
        /// <summary>
        /// Name, unit and value are kept as raw strings; nothing here parses the value.
        /// </summary>
        public string Name, Unit, Value;
        public LisParam()
        { }
    }
    
     
    /// <summary>
    /// LIS数据文件读写操作器
    /// </summary>
    public partial class LISOperater:ILoggingDataBaseOperater
    {

        /// <summary>
        /// Holds the open file and the channel list of whichever logical file was scanned last, so
        /// every read must rescan before indexing lisChans.
        /// </summary>
        private LisIO lisInteractAPI;
        private string fileName;
        private List<string> curvesName;

        /// <summary>
        /// Keyed by the same "&lt;index&gt;#&lt;name&gt;" string that is stored in curvesName and
        /// in each LISCurve.name.
        /// </summary>
        private Dictionary<string, LISCurve> curvesInformation;

        /// <summary>
        /// 测井数据曲线头参数
        /// </summary>
        public Dictionary<string, LISCurve> CurveInformation
        {
            get { return curvesInformation; }
            set { curvesInformation = value; }
        }     

        #region 实现接口ILoggingDataBaseOperater

        /// <summary>
        /// 打开LIS格式测井数据文件
        /// </summary>
        /// <param name="fileName">LIS数据文件名</param>
        /// <param name="password">密码</param>
        /// <returns>成功打开返回true，否则返回false</returns>
        public bool OpenFile(string fileName, string password)
        {
            // The file is opened and scanned only when the password matches this fixed string;
            // otherwise nothing changes and false is returned.
            if (password == "CIFMWD2011")
            {
                this.fileName = fileName;
                ScanInformation();
                return true;
            }
            else
            { return false; }
        }

        /// <summary>
        /// 扫描文件曲线信息
        /// </summary>
        private void ScanInformation()
        {
            //文件初始化
            lisInteractAPI.LisWorkInit(fileName);
            // Both caches are cleared so that reopening does not keep names from an earlier file.
            curvesInformation.Clear();
            curvesName.Clear();
            //扫描LIS文件DataBase，得到LIS文件中的所有曲线及其信息
            for (int i = 0; i < lisInteractAPI.NumOfLogicalFile; i++)
            {
                // The channel list on the reader belongs to the current logical file, so it must
                // be rescanned before NumOfChans and lisChans are read for file i.
                lisInteractAPI.ScanLisLogicalFile(i);//第i逻辑文件再扫描
                for (int j = 0; j < lisInteractAPI.NumOfChans; j++)
                {
                    LISCurve mLisCurve = new LISCurve();
                    // Example: channel "GR" in logical file 0 becomes "0#GR". Two channels with
                    // the same name in one logical file would make the Add below throw.
                    mLisCurve.name = i.ToString() + "#" + lisInteractAPI.lisChans[j].Name;           
                    mLisCurve.unit = lisInteractAPI.lisChans[j].Unit;
                    mLisCurve.spacing = lisInteractAPI.lisChans[j].Level;
                    mLisCurve.topdep = lisInteractAPI.lisChans[j].TopIndex;
                    mLisCurve.botdep = lisInteractAPI.lisChans[j].BotIndex;
                    mLisCurve.numlev = lisInteractAPI.lisChans[j].NumLev;
                    mLisCurve.samples = lisInteractAPI.lisChans[j].Sample;
                    mLisCurve.LogNum = i;
                    CurveInformation.Add((i.ToString() + "#" + lisInteractAPI.lisChans[j].Name), mLisCurve);
                    curvesName.Add(mLisCurve.name);
                }
            }   
        }

        /// <summary>
        /// 关闭LIS文件
        /// </summary>
        public void CloseFile()
        {
            // Only the reader is released; curvesName and curvesInformation keep the last scan's
            // entries.
            lisInteractAPI.LisWorkOver();
        }

        /// <summary>
        /// 读取LIS默认逻辑文件曲线值
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <returns>返回曲线值数组</returns>
        public float[] ReadCurveValue(string curveName)
        {
            float[] curveValue = null;
            int drillDepth = 0;
            // A name with no '#', or a channel name that itself contains '#', gives a length other
            // than 2 and returns null. A non-numeric prefix makes int.Parse throw.
            string[] mCurveName = curveName.Split(new char[] { '#' });
            if (mCurveName.Length != 2)
                return null;
            int logNum = int.Parse(mCurveName.First());
            string tCurveName = mCurveName.Last();
            // The rescan is needed because the channel indices passed to ReadCurve refer to the
            // current logical file.
            lisInteractAPI.ScanLisLogicalFile(logNum);
            // The loop does not stop at a match, so if names repeat, the last matching channel's
            // values win; with no match the result stays null. The depth output is discarded.
            for (int i = 0; i < lisInteractAPI.lisChans.Count; i++)
            {
                if (lisInteractAPI.lisChans[i].Name.Equals(tCurveName))
                {
                    lisInteractAPI.ReadCurve(i, out curveValue, out drillDepth);
                }
            }
            return curveValue;
        }


        /// <summary>
        /// 读取LIS默认逻辑文件曲线值
        /// </summary>
        /// <param name="waveName">波形名称</param>
        /// <returns>返回曲线值数组</returns>
        public float[] ReadWaveValue(string waveName)
        {
            float[] curveValue = null;
            int drillDepth = 0;
            // Same key parsing and lookup as ReadCurveValue; the samples come back as one flat
            // float array.
            string[] mCurveName = waveName.Split(new char[] { '#' });
            if (mCurveName.Length != 2)
                return null;
            int logNum = int.Parse(mCurveName.First());
            string tCurveName = mCurveName.Last();
            lisInteractAPI.ScanLisLogicalFile(logNum);
            for (int i = 0; i < lisInteractAPI.lisChans.Count; i++)
            {
                if (lisInteractAPI.lisChans[i].Name.Equals(tCurveName))
                {
                    lisInteractAPI.ReadCurve(i, out curveValue, out drillDepth);
                }
            }
            return curveValue;
        }
        /// <summary>
        /// 读取LIS文件的曲线
        /// </summary>
        public ICurve ReadCurve(string curveName)
        {
            LISCurve curve = null;
            float[] curveValue = null;
            int drillDepth = 0;
            string[] mCurveName = curveName.Split(new char[] { '#' });
            if (mCurveName.Length != 2)
                return null;
            int logNum = int.Parse(mCurveName.First());
            string tCurveName = mCurveName.Last();
            lisInteractAPI.ScanLisLogicalFile(logNum);
            for (int i = 0; i < lisInteractAPI.lisChans.Count; i++)
            {
                if (lisInteractAPI.lisChans[i].Name.Equals(tCurveName))
                {
                    curve=new LISCurve();
                    // Unlike the cached headers, the name here is the bare channel name without
                    // the "<index>#" prefix.
                    curve.name = lisInteractAPI.lisChans[i].Name;
                    curve.unit = lisInteractAPI.lisChans[i].Unit;
                    curve.spacing = lisInteractAPI.lisChans[i].Level;
                    curve.topdep = lisInteractAPI.lisChans[i].TopIndex;
                    curve.botdep = lisInteractAPI.lisChans[i].BotIndex;
                    curve.numlev = lisInteractAPI.lisChans[i].NumLev;
                    curve.samples=lisInteractAPI.lisChans[i].Sample;
                    curve.LogNum=logNum;
                    // Headers are copied before the samples are read, so the returned object
                    // carries both header and values.
                    lisInteractAPI.ReadCurve(i, out curveValue, out drillDepth);
                    curve.values = curveValue;
                }
            }
            return curve;
        }

        /// <summary>
        /// 读取Wave
        /// </summary>
        public IWave ReadWave(string waveName)
        {
            LISCurve curve = null;
            float[] curveValue = null;
            int drillDepth = 0;
            // Same steps as ReadCurve, and the same LISCurve shape is returned through the IWave
            // return type.
            string[] mCurveName = waveName.Split(new char[] { '#' });
            if (mCurveName.Length != 2)
                return null;
            int logNum = int.Parse(mCurveName.First());
            string tCurveName = mCurveName.Last();
            lisInteractAPI.ScanLisLogicalFile(logNum);
            for (int i = 0; i < lisInteractAPI.lisChans.Count; i++)
            {
                if (lisInteractAPI.lisChans[i].Name.Equals(tCurveName))
                {
                    curve = new LISCurve();
                    curve.name = lisInteractAPI.lisChans[i].Name;
                    curve.unit = lisInteractAPI.lisChans[i].Unit;
                    curve.spacing = lisInteractAPI.lisChans[i].Level;
                    curve.topdep = lisInteractAPI.lisChans[i].TopIndex;
                    curve.botdep = lisInteractAPI.lisChans[i].BotIndex;
                    curve.numlev = lisInteractAPI.lisChans[i].NumLev;
                    curve.samples = lisInteractAPI.lisChans[i].Sample;
                    curve.LogNum = logNum;
                    lisInteractAPI.ReadCurve(i, out curveValue, out drillDepth);
                    curve.values = curveValue;
                }
            }
            return curve;
        }

        #endregion
        
        /// <summary>
        /// 获取曲线名称
        /// </summary>
        /// <returns>返回包含所有曲线名的动态数组</returns>
        public List<string> GetCurvsName()
        {
            // Returns the internal list itself, so changes made by a caller alter this operator's
            // cache.
            return curvesName;
        }

        /// <summary>
        /// 获取所有曲线的头参数
        /// </summary>
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<string, LoggingDataType> mdict = new Dictionary<string, LoggingDataType>();
            for (int i = 0; i < curvesInformation.Count; i++)
            {
                // Channels with more than one sample per level are reported as Wave and others as
                // Curve. For example, samples = 8 gives Wave and samples = 1 gives Curve.
                if (curvesInformation.ElementAt(i).Value.samples > 1)
                {
                    // Entries are keyed by the stored name, which matches the curvesInformation
                    // key, so duplicates cannot occur here.
                    mdict.Add(curvesInformation.ElementAt(i).Value.name, LoggingDataType.Wave);
                }
                else
                {
                    mdict.Add(curvesInformation.ElementAt(i).Value.name, LoggingDataType.Curve);
                }

            }
            return mdict;
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        public string GetFileName()
        {
            return fileName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LISOperater()
        {
            // Every collection is created up front because ScanInformation clears them without a
            // null check.
            lisInteractAPI = new LisIO();
            fileName = string.Empty;
            curvesName = new List<string>();
            curvesInformation = new Dictionary<string, LISCurve>();
        }
    }

    /// <summary>
    /// 读取数据LIS文件曲线头参数保存属性
    /// </summary>
    public class LISCurve:BaseCurve
    {
        /// <summary>
        /// 逻辑文件
        /// </summary>
        public int LogNum;
        /// <summary>
        /// 构造函数
        /// </summary>
        public LISCurve()
        {
            // ScanInformation and the read methods set this to the logical-file index parsed from
            // or used in the key.
            LogNum = 0;
        }

    }

}
