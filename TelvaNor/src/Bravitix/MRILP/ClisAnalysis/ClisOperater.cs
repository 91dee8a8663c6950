/*
 * Reads a CLIS logging file through the ILoggingDataBaseOperater interface, loading it once and
 * then serving curves and arrays from memory. OpenFile must be called first: it checks the
 * password, reads the file header, then reads each curve segment header into the Curves list,
 * keeping only those whose state reports a successful read. The query methods all work off that
 * list. GetALLCurvesInfo and GetCurvsName list the loaded entries, while ReadCurve and ReadWave
 * look an entry up by name and copy its header fields into a BaseCurve. An entry whose Samples is
 * above 1 is served as a wave, otherwise as a curve.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Bravitix.LoggingDataIO;   // 接口所在
using Bravitix.MRILP;             //作业的File
using Bravitix.MRILP.ClisAnalysis;       //第二级别的File 在里面

namespace Bravitix.MRILP.ClisAnalysis
{
    /// <summary>
    /// Keeps state between calls: the list loaded by the last successful OpenFile stays until the
    /// next successful one replaces it.
    /// </summary>
    public  class ClisOperater : ILoggingDataBaseOperater
    {
        string fileName;                        //Clis文件的路径
        public ClisHeader _ClisHeadr;           //CLIS文件头类
       
        /// <summary>
        /// Ordered by segment index among the segments that loaded; when two entries share a name,
        /// the read methods always find the first one.
        /// </summary>
        List<ClisCurveInfo> Curves = new List<ClisCurveInfo>();

        /// <summary>
        /// 打开CLIS文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool OpenFile(string fileName, string password)
        {
            // A mismatched password returns false before any field is touched, so a previously
            // opened file's curves stay loaded.
            if (password.Equals("ClisPassWord"))
            {
                this.fileName = fileName;
                //获取CLIS文件的文件头数据
                _ClisHeadr = new ClisHeader(ClisControler.readHeadFrom(fileName));
                // Clearing here keeps curves from an earlier OpenFile out of the new list.
                this.Curves.Clear();

                StringBuilder stringBuilder = new StringBuilder();

                //逐一获取每条曲线的曲线头数据
                for (int i = 0; i < _ClisHeadr.CurveHeaderNum; i++)
                {
                    // An exception while reading one segment header is swallowed, so that curve is
                    // skipped and the loop goes on to the next index; exceptions from reading the
                    // file header above are not caught here.
                    try
                    {
                        ClisCurveInfo Curveinfo = new ClisCurveInfo(fileName, ClisControler.readSegmentHeadFrom(fileName, i),
                            _ClisHeadr.ChangeBytes);
                        // Entries whose State is not SR.okRead are dropped silently, so Curves may
                        // hold fewer entries than CurveHeaderNum.
                        if (Curveinfo.State.Equals(SR.okRead))
                        {
                            this.Curves.Add(Curveinfo);
                        }
                    }
                    catch
                    {
                    }

                }

                // True means the password matched and the header was read, even if no curve was
                // kept.
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 用于关闭当前的clis文件
        /// </summary>
        public void CloseFile()
        {

        }
        public bool CreateFile(string fileName, string password)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 获取所有通道的信息
        /// </summary>
        /// <returns>字典定义：</returns>
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            // Dictionary.Add throws on a repeated key, so two loaded curves with the same name
            // make this method throw.
            Dictionary<string, LoggingDataType> info = new Dictionary<string, LoggingDataType>();
            for (int i = 0; i < Curves.Count; i++)
            {
                //判断是曲线还是阵列
                if (Curves[i].Samples > 1)
                {
                    // Samples above 1 marks an array: Samples 8 gives Wave, while Samples 1 gives
                    // Curve.
                    info.Add(Curves[i].Name, LoggingDataType.Wave);
                }
                else
                {
                    info.Add(Curves[i].Name,LoggingDataType.Curve);
                }
            }
            return info;
        }
        public List<string> GetCurvsName()
        {
            List<string> curveNames = new List<string>();
            for (int i = 0; i < Curves.Count; i++)
            {
                // Built in Curves order, so an index in this list is also the index into Curves,
                // which ReadCurve and ReadWave rely on.
                curveNames.Add(Curves[i].Name);
            }
            return curveNames;
        }
        /// <summary>
        /// 读取通道
        /// </summary>
        /// <param name="curveName">通道名</param>
        /// <returns>Curve类型</returns>
        public ICurve ReadCurve(string curveName)
        {
            //判断当前的文件是否包含曲线名为curveName的clis曲线
            if (!GetCurvsName().Contains(curveName))
                return null;
            BaseCurve tmpCurve=new BaseCurve();
            // GetCurvsName is called again here, rebuilding the name list, and IndexOf returns the
            // first matching name.
            ClisCurveInfo tmp = Curves[GetCurvsName().IndexOf(curveName)];
            if (tmp.Samples > 1)
                return null;
            // Since Samples above 1 has already returned null, this always yields 1 here.
            tmpCurve.arraycount = tmp.Samples > 1 ? 2 : 1;
            tmpCurve.botdep = tmp.BotDepth;
            tmpCurve.name = tmp.Name;
            tmpCurve.numlev = tmp.NumLev;
            tmpCurve.samples = tmp.Samples;
            tmpCurve.spacing = tmp.Spacing;
            tmpCurve.topdep = tmp.TopDepth;
            tmpCurve.unit = tmp.CurveUnit;
            tmpCurve.values = tmp.Value;
            return tmpCurve;
        }
        /// <summary>
        /// 读取结果通道
        /// </summary>
        /// <param name="curveName">通道名称</param>
        /// <returns></returns>
        public float[] ReadCurveValue(string curveName)
        {
            // Null comes back both when the name is missing and when it names an entry with
            // Samples above 1.
            ICurve cv=ReadCurve(curveName);
            if (cv != null)
            {
                return cv.values;
            }
            return null;
        }
        /// <summary>
        /// 读取阵列类型
        /// </summary>
        /// <param name="waveName">阵列名称</param>
        /// <returns>IWave</returns>
        public IWave ReadWave(string waveName)
        {
            //判断当前文件是否包含waveName的阵列
            if (!GetCurvsName().Contains(waveName))
               return null; 

            //设置返回值变量
            BaseCurve tmpCurve = new BaseCurve();

            ClisCurveInfo tmp = Curves[GetCurvsName().IndexOf(waveName)];
            //判断该曲线头是否是一个阵列
            if (tmp.Samples == 1)
                return null;
            // Reached only when Samples is not 1, so Samples 8 gives arraycount 2 and samples 8.
            tmpCurve.arraycount = tmp.Samples > 1 ? 2 : 1;
            tmpCurve.botdep = tmp.BotDepth;
            tmpCurve.name = tmp.Name;
            tmpCurve.numlev = tmp.NumLev;
            tmpCurve.samples = tmp.Samples;
            tmpCurve.spacing = tmp.Spacing;
            tmpCurve.topdep = tmp.TopDepth;
            tmpCurve.unit = tmp.CurveUnit;
            tmpCurve.values = tmp.Value;
            return tmpCurve;

        }
        /// <summary>
        /// 读取阵列值
        /// </summary>
        /// <param name="waveName">阵列名称</param>
        /// <returns></returns>
        public float[] ReadWaveValue(string waveName)
        {
            // Null means the name is missing or the entry has Samples of 1.
            IWave cv = ReadWave(waveName);
            if (cv != null)
            {
                return cv.values;
            }
            return null;
        }

        public bool WriteCurve(ICurve curve)
        {
            throw new NotImplementedException();
        }

        public bool WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            throw new NotImplementedException();
        }
        public bool WriteWave(IWave wave)
        {
            throw new NotImplementedException();
        }

        public bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new NotImplementedException();
        }
        public string GetFileName()
        {
            throw new NotImplementedException();
        }
        public IArray ReadArray(string arrayName)
        {
            throw new NotImplementedException();
        }

        public bool WriteArray(IArray array)
        {
            throw new NotImplementedException();
        }
    }
}
