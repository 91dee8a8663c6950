/*
 * Reads curve data whose index is a text file and whose samples are kept in separate ".sgl" files
 * in the same folder. OpenFile stores the index path and folder and calls AnalysisCIFFile. That
 * method splits the text into one block per curve and fills CIFCurveInfoArray with file names,
 * byte ranges and per-dimension details. ReadCurve and ReadCurveValue find a curve by
 * case-insensitive name, hand its file, offset, length and sample type to BinaryOperater, and turn
 * the result into a float array. Only reading is supported; the create and write members return
 * false or throw NotSupportedException. Nothing stays open between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Bravitix.LoggingDataIO.CIFMultifile
{
    public class CIFMCurve:BaseCurve
    {

    }

    //头文件参数存储类
    public class CIFMultifileCurveInfo
    {
        //曲线信息ID
        public string ID;
        //文件短名
        public string ShortFileName;
        //文件全路径名
        public string FileName;
        //曲线名
        public string CurveName;
        //保留头参数 1
        public int Reserved1;
        //保留头参数 2
        public int Reserved2;
        //数据起始位置
        public long StartPosition;
        //数据长度
        public long BytesCount;
        //数据样本维数
        public int Dimension;
        //数据存储格式
        public int DataID;
        //数据维度信息
        public DimInfo[] DimInformation;
        //曲线数据的起点深度
        public float startIndex;
        //曲线数据的终点深度
        public float endIndex;
        //曲线数据的采样间隔
        public float Spacing;

        public CIFMultifileCurveInfo()
        {
            ID = string.Empty;
            ShortFileName = string.Empty;
            FileName = string.Empty;
            CurveName = string.Empty;
            //头参数保留项
            Reserved1 = 0;
            Reserved2 = 0;
            //数据起始偏移默认为0，文件头为10K
            StartPosition = 0;
            //不定的数据长度
            BytesCount = 10 * 1024;
            //样本维数默认为 2
            Dimension = 2;
            //数据存储格式 标准类型
            DataID = 1;
            //曲线数据的起点深度
            startIndex = 0.0f;
            //曲线数据的终点深度
            endIndex = 1.0f;
            //曲线数据的采样间隔 - 在多文件模式下该值使用VALUE完成
            Spacing = 0.1f;
        }
    }

    //每个文件的维度信息类
    public class DimInfo
    {
            //维度名必须使用（文件存储时 - 也必须出现）
            public string DimName;
            //维度单位
            public string DimUnit;
            //数据类型
            public string DataType;
            //数据字节长度
            public int DataTypeLength;
            //样本中该类型值的个数
            public int NumPerSample;
            //维度数组的长度
            public int NumArray;
            //对维度数据而言 为 数据最大值
            public float MaxValue;
            //对维度数据而言 为 数据最小值   
            public float MinValue;
            //对于多文件的维度参数 在程序内部理解使用时为内部参数 spacing
            public float Spacing;

            public DimInfo()
            {
                DimName = string.Empty;
                DimUnit = string.Empty;
                DataType = "FLOAT";
                DataTypeLength = 4;
                NumPerSample = 1;
                NumArray = 0;
                MaxValue = 0.0f;
                MinValue = 0.0f;
                Spacing = 0.1f;
            }
    }

    /// <summary>
    /// All lookups use CIFCurveInfoArray, so OpenFile must succeed first; before that the array is
    /// null.
    /// </summary>
    public class CIFMultifileOperater : ILoggingDataBaseOperater
    {
        //CIF 标识文件图
        private string CIFFileDir;
        //CIF 标识文件全名
        private string CIFFileName;
        //CIF 标识文件存储的曲线集
        public CIFMultifileCurveInfo[] CIFCurveInfoArray;

        private bool AnalysisCIFFile()
        {
            // The reader detects the text encoding from a byte-order mark, and it is closed right
            // after reading, so CloseFile has nothing to release.
            StreamReader CIFFileStream = new StreamReader(CIFFileName, true);
            string buffer = CIFFileStream.ReadToEnd();
            CIFFileStream.Close();

            //将文件信息以块为单位提取
            string[] headerGroup = buffer.Split(new string[] { "$.$:" }, StringSplitOptions.RemoveEmptyEntries);
            //实例化曲线存储组
            CIFCurveInfoArray = new CIFMultifileCurveInfo[headerGroup.Length];

            //循环解析曲线属性信息
            for (int i = 0; i < headerGroup.Length; i++)
            {
                // Fields are split on ';' with empty entries removed, so an empty field shifts
                // every later index and breaks the fixed positions read below.
                CIFCurveInfoArray[i] = new CIFMultifileCurveInfo();
                //根据分隔符 ';' 将每条曲线的参数分别读入
                //key和value不能有空格
                string[] Item = headerGroup[i].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);

                //曲线标识(仪器名.曲线名)，前面已经读取，这里应该将标识“key1:”去掉
                CIFCurveInfoArray[i].ID = Item[0].Replace("key1:", "");

                //获取数据文件全名
                CIFCurveInfoArray[i].ShortFileName = CIFCurveInfoArray[i].ID.Split('.')[0];
                // An ID such as "TOOL.GR" gives short file name "TOOL", data file
                // "<folder>\TOOL.sgl" and curve name "GR". An ID with no '.' makes the CurveName
                // line throw IndexOutOfRangeException.
                CIFCurveInfoArray[i].FileName = CIFFileDir + @"\" + CIFCurveInfoArray[i].ShortFileName + ".sgl";

                //为曲线名赋值
                CIFCurveInfoArray[i].CurveName = CIFCurveInfoArray[i].ID.Split('.')[1];
                
                //头参数保留项
                CIFCurveInfoArray[i].Reserved1 = Int32.Parse(Item[1]);
                // Item[1] to Item[4] must parse as integers; a bad value makes Parse throw instead
                // of returning false.
                CIFCurveInfoArray[i].Reserved2 = Int32.Parse(Item[2]);
                
                //数据起始偏移
                CIFCurveInfoArray[i].StartPosition = Int64.Parse(Item[3]);
                //数据长度
                CIFCurveInfoArray[i].BytesCount = Int64.Parse(Item[4]);
                
                //格式存储类型单文件为SGL，多文件为MUL
                //当表示存储的存储类型不是MUL时表示 sgl模型出现非MUL表示 文件的写入格式出现错误 返回FALSE
                if (!Item[5].Equals("MUL")) { return false; }
                
                //数据样本维度
                CIFCurveInfoArray[i].Dimension = Int32.Parse(Item[6]);
                
                //接下来维度参数数据模块
                CIFCurveInfoArray[i].DimInformation = new DimInfo[CIFCurveInfoArray[i].Dimension];
                
                //item数据偏移量
                int pos = 8;
                // Dimension values start at Item[8] and sit at every second item, nine per
                // dimension, so each dimension uses 18 items. With Dimension 2 the first dimension
                // reads items 8 to 24 and the second items 26 to 42.
                for (int j = 0; j < CIFCurveInfoArray[i].Dimension; j++)
                {
                    CIFCurveInfoArray[i].DimInformation[j] = new DimInfo();
                    
                    //分割出来的属性读入
                    CIFCurveInfoArray[i].DimInformation[j].DimName = Item[pos];
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].DimUnit = Item[pos];
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].DataType = Item[pos];
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].DataTypeLength = Int32.Parse(Item[pos]);
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].NumPerSample = Int32.Parse(Item[pos]);
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].NumArray = Int32.Parse(Item[pos]);
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].MinValue = Single.Parse(Item[pos]);
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].MaxValue = Single.Parse(Item[pos]);
                    pos += 2;
                    
                    CIFCurveInfoArray[i].DimInformation[j].Spacing = Single.Parse(Item[pos]);
                    pos += 2;
                }

                //数据起始深度/结束深度/采样间隔 - 从第一个样本中获得
                CIFCurveInfoArray[i].startIndex = CIFCurveInfoArray[i].DimInformation[0].MinValue;
                CIFCurveInfoArray[i].endIndex = CIFCurveInfoArray[i].DimInformation[0].MaxValue;
                CIFCurveInfoArray[i].Spacing = CIFCurveInfoArray[i].DimInformation[0].Spacing;
            }
            // If a block is not "MUL", the method returns false partway through: earlier entries
            // are filled and later slots stay null.
            return true;
        }

        #region ILoggingDataBaseOperater 成员

        public bool OpenFile(string fileName, string password)
        {
            if (password == "")
            {
                CIFFileName = fileName;
                // The folder is everything before the last backslash. A name with no backslash
                // makes LastIndexOf return -1, and Remove(-1) throws ArgumentOutOfRangeException.
                CIFFileDir = CIFFileName.Remove(CIFFileName.LastIndexOf("\\"));
                return AnalysisCIFFile();
            }
            else
            {
                // Any non-empty password is refused without reading the file.
                return false;
            }
        }

        public bool CreateFile(string fileName, string password)
        {
            return false;
        }

        public void CloseFile()
        {

        }

        public float[] ReadCurveValue(string curveName)
        {
            //new 一个二进制读取类的实例
            BinaryOperater binaryReader = new BinaryOperater();

            int p = -1;
            for (int i = 0; i < CIFCurveInfoArray.Length; i++)
            {
                // The first case-insensitive match wins, and no match returns null.
                if (CIFCurveInfoArray[i].CurveName.ToUpper().Equals(curveName.ToUpper()))
                {
                    p = i;
                    break;
                }
            }

            if (p < 0) return null;

            //取得所要打开的曲线的存储路径
            string curveFileName = CIFFileDir + @"\" + CIFCurveInfoArray[p].ShortFileName + ".sgl";
            //曲线数据的启始偏移位置
            long beginPos = CIFCurveInfoArray[p].StartPosition;
            //从曲线数据的启始偏移位置起为需读取的测井曲线数据的总字节数
            long totalBytes = CIFCurveInfoArray[p].BytesCount;
            //取得CIF的记录文件 - 获得二进制样本类型
            string dataType = CIFCurveInfoArray[p].DimInformation.Last().DataType;
            int dataTypeLength = CIFCurveInfoArray[p].DimInformation.Last().DataTypeLength;
            //读出的样本数据是Real8则转换为true
            bool isDouble = (CIFCurveInfoArray[p].DataID == 1);
            //以测井样本的数据类型进行数据读取
            object[] ResultinObj =
                binaryReader.ReadBinaryData(curveFileName, beginPos, totalBytes, dataType, dataTypeLength, isDouble);
            //将读出的object数组转换为float数组
            float[] floatInformation = new float[ResultinObj.Length];
            for (int i = 0; i < ResultinObj.Length; i++)
            {
                // Each element must be a boxed float; unboxing any other type throws
                // InvalidCastException.
                floatInformation[i] = (float)ResultinObj[i];
            }
            return floatInformation;
        }

        public float[] ReadWaveValue(string waveName)
        {
            throw new System.NotSupportedException();
        }

        public ICurve ReadCurve(string curveName)
        {
            CIFMCurve curveOut = new CIFMCurve();
            // The loop does not stop at a match, so if names repeat the last match decides the
            // result. With no match an empty CIFMCurve is returned.
            for (int i = 0; i < CIFCurveInfoArray.Length; i++)
            {
                if (CIFCurveInfoArray[i].CurveName.ToString().ToUpper().Equals(curveName.ToUpper()))
                {
                    curveOut.name = curveName.ToUpper();
                    curveOut.botdep = CIFCurveInfoArray[i].endIndex;
                    curveOut.topdep = CIFCurveInfoArray[i].startIndex;
                    curveOut.spacing = CIFCurveInfoArray[i].Spacing;
                    // Levels are computed with half a step added for rounding. For example, top
                    // 1000, bottom 1010 and spacing 0.125 give (10 + 0.0625) / 0.125 = 80.5,
                    // truncated to 80.
                    curveOut.numlev = (int)((curveOut.botdep - curveOut.topdep + curveOut.spacing / 2) / curveOut.spacing);
                    // The unit comes from the second dimension, so a curve with fewer than two
                    // dimensions throws IndexOutOfRangeException here.
                    curveOut.unit = CIFCurveInfoArray[i].DimInformation[1].DimUnit;
                    // The name passed here is upper-cased, which still finds the curve because
                    // ReadCurveValue compares case-insensitively.
                    curveOut.values = ReadCurveValue(curveOut.name);
                }
            }

            return curveOut;
        }

        public IWave ReadWave(string waveName)
        {
            throw new System.NotSupportedException();
        }

        public bool WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            throw new System.NotSupportedException();
        }

        public bool WriteCurve(ICurve wave)
        {
            throw new System.NotSupportedException();
        }

        public bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new System.NotSupportedException();
        }

        public bool WriteWave(IWave wave)
        {
            throw new System.NotSupportedException();
        }

        public List<string> GetCurvsName()
        {
            List<string> curveNameList = new List<string>();
            // Names are returned in file order, and duplicates are kept.
            for (int i = 0; i < CIFCurveInfoArray.Length; i++)
            {
                curveNameList.Add(CIFCurveInfoArray[i].CurveName);
            }
            return curveNameList;
        }

        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            throw new System.NotSupportedException();
        }

        public BaseCurve ReadData(string waveName)
        {
            throw new System.NotSupportedException();
        }

        public string GetFileName()
        {
            // Returns the name of the folder holding the index, not the index file's own name. For
            // example, "D:\wells\W1\a.cif" gives "W1".
            return CIFFileDir.Split('\\').Last();
        }

        public IArray ReadArray(string arrayName)
        {
            throw new NotSupportedException();
        }

        public bool WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Empty paths until OpenFile sets them; CIFCurveInfoArray stays null until a file is
        /// parsed.
        /// </summary>
        public CIFMultifileOperater()
        {
            CIFFileDir = string.Empty;
            CIFFileName = string.Empty;
        }
    }
}
