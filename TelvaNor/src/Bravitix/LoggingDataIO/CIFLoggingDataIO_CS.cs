/*
 * Provides fixed-size holders for echo curve settings, static helpers for parsing delimited text
 * lines, spotting sentinel null values and turning epoch seconds into UTC times, a reader for a
 * block-structured binary signal file, and a converter that copies curves and waves between two
 * logging-data operators. DataConvertFactory builds and opens an operator by format, and
 * FormartRecognizer derives a format from a file extension. DataConvertParameter, ConvertFileInfo
 * and ConvertCurveInfo carry conversion settings with preset defaults. BaseDataConverter expects
 * both operators to be open before ConvertCurves or ConvertWaves runs, and CloseFile closes both
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.IO;

using Microsoft.Win32;

using System.Management;

namespace Bravitix.LoggingDataIO
{
    /// <summary>
    /// Keeps per-entry settings in parallel arrays, each sized to 30 by the constructor, so valid
    /// indices are 0 to 29; NoG, NamePrefix and NamePostfix keep their default values until set.
    /// </summary>
    public class RawEchoCurve
    {
        public int NoG;
        public string NamePrefix;
        public string NamePostfix;
        public string[] NameNo;
        public string[] Name;
        public int[] IsPackOk;
        public int[] NoE;
        public float[] Tw;
        public float[] Te;
        public float[] Freq;
        public float[] TopIndex;
        public float[] BotIndex;
        public float[] SpaceIndex;
        public float[] EchoScale;
        public float[] DepthScale;
        public float[] DepthMin;
        public float[] DepthMax;
        public int[] DepthDir;
        public int[] NumLev;
        public int[] ISelect;
        public int[] FreqCalNo;
        public int[] FreqOpNo;
        public RawEchoCurve()
        {            

            this.NameNo = new string[30];
            this.Name = new string[30];
            this.IsPackOk = new int[30];
            this.NoE = new int[30];
            this.Tw = new float[30];
            this.Te = new float[30];
            this.Freq = new float[30];
            this.TopIndex = new float[30];
            this.BotIndex = new float[30];
            this.SpaceIndex = new float[30];
            this.EchoScale = new float[30];
            this.DepthScale = new float[30];
            this.DepthMin = new float[30];
            this.DepthMax = new float[30];
            this.DepthDir = new int[30];
            this.NumLev = new int[30];
            this.ISelect = new int[30];  
            this.FreqCalNo = new int[30];
            this.FreqOpNo = new int[30];
        }
    }

    public class StandardCoEchoName
    {
        /// <summary>
        /// Six entries, the same count as the per-slot arrays of StandEchoCurve.
        /// </summary>
        public static string[] CoEchoName = { "P0Ë", "P8Ë", "P16Ë", "P32Ë", "P64Ë", "R" };
    }


    /// <summary>
    /// Name, NoE, Tw and Te are parallel six-slot arrays; the constructor replaces the
    /// field-initialized arrays with new ones of the same size.
    /// </summary>
    public class StandEchoCurve
    {
        public float topDep;
        public float botDep;
        public float rLev;
        public int NumLev;
        public int NoG;
        public string[] Name = new string[6];
        public int[] NoE=new int[6];
        public float[] Tw = new float[6];
        public float[] Te = new float[6];
        public int IoClay;
        public int IoDiff;

        public StandEchoCurve()
        {
            this.Name=new string[6];
            this.NoE = new int[6];
            this.Tw = new float[6];
            this.Te = new float[6];
        }
    }

    public static class UtilAL
    {
        /// <summary>
        /// Holds 1E-4F widened to double, so the tolerance is about 0.0001 rather than exactly
        /// 1e-4.
        /// </summary>
        public static double EPS =  1E-4F;
        /// <summary>
        /// Sets how many entries of DefalutValues the detection loops scan, so it has to stay equal
        /// to that array's length.
        /// </summary>
        public static int NumDefalutValues = 3 ; 
        public static float[] DefalutValues = new float[] { -9999.000F, -999.25F, -999F };

        /// <summary>
        /// Splits on space, semicolon, comma and tab, dropping empty pieces, and converts each
        /// piece to T. When dataCount is zero or negative the result has one slot per word;
        /// otherwise surplus words are dropped and unfilled slots keep default(T). For example, "1,
        /// 2;3" read as int with dataCount 5 gives {1,2,3,0,0}. A piece that cannot convert to T
        /// makes Convert.ChangeType throw.
        /// </summary>
        public static T[] ReadDataLine<T>(String line, int dataCount)
        {
            String[] words = line.Split(new Char[] { ' ', ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            if (dataCount <= 0)
                dataCount = words.Length;

            T[] datas = new T[dataCount];

            for (int i = 0; i < Math.Min(words.Length, datas.Length); i++)
            {
                datas[i] = (T)Convert.ChangeType(words[i], (TypeCode)Type.GetTypeCode(typeof(T)));
            }

            return datas;
        }

        /// <summary>
        /// Looks at the single element at IP*NDimEle in both arrays and returns 0 only when both
        /// lie within EPS of the same sentinel. For example, -999.25 paired with -999.25 gives 0,
        /// but -999.25 paired with -9999 gives 1. Otherwise it returns 1.
        /// </summary>
        public static int DetectEchoTrainDataStatus(float[] EX, float[] EY, int NDimEle, int IP)
        {
            int FlagData = 1;

            for (int index = 0; index < NumDefalutValues; index++)
            {
                if (Math.Abs(EX[IP * NDimEle] - DefalutValues[index]) < EPS && Math.Abs(EY[IP * NDimEle] - DefalutValues[index]) < EPS)
                    FlagData = 0;
            }
            return FlagData;
        }

        /// <summary>
        /// Returns 0 when the value is within EPS of any of the sentinels in DefalutValues,
        /// otherwise 1.
        /// </summary>
        public static int DetectSingleValueStatus(float Value)
        {
            int FlagData = 1;

            for (int index = 0; index < NumDefalutValues; index++)
            {
                if (Math.Abs(Value - DefalutValues[index]) < EPS )
                    FlagData = 0;
            }
            return FlagData;
        }

        /// <summary>
        /// Same test as DetectEchoTrainDataStatus but on two plain values: both must match one and
        /// the same sentinel for the result to be 0.
        /// </summary>
        public static int DetectTwoValueStatus(float ValueX, float ValueY)
        {
            int FlagData = 1;

            for (int index = 0; index < NumDefalutValues; index++)
            {
                if (Math.Abs(ValueX - DefalutValues[index]) < EPS && Math.Abs(ValueY - DefalutValues[index]) < EPS)
                    FlagData = 0;
            }
            return FlagData;
        }

        /// <summary>
        /// Only indices 0 to 2 are valid; any other index throws IndexOutOfRangeException.
        /// </summary>
        public static float GetDefalutValue(int IdOfDefalutValues)
        {
            return DefalutValues[IdOfDefalutValues];
        }

        public static DateTime GetDatafromSecond(long sec)
        {
            var Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The expression sec*1e9/100 equals sec*10^7, which is the number of 100-nanosecond
            // ticks in sec seconds, so the result is sec seconds after the Unix epoch in UTC. The
            // intermediate product stays inside the long range only for sec up to about 9.2e9.
            var CurrentTime = new DateTime(Time1970.Ticks + sec * 1000 * 1000 * 1000 / 100, DateTimeKind.Utc);
            return CurrentTime;
        }

    }
}
namespace Bravitix.LoggingDataIO.HYWDZ
{

    public class HYWDZ_IO
    {

        /// <summary>
        /// Treats the file as whole 4096-byte blocks, and any shorter tail is skipped. Each block
        /// holds a 96-byte text header followed by 1000 four-byte integers, since 96 + 4000 = 4096.
        /// Samples are counted from 1 across all blocks, and those whose count falls in [first,
        /// last] are returned as floats under the file name as key. For example, with two blocks,
        /// first=0 and last=5 yields samples 1 to 5.
        /// </summary>
        public Dictionary<string, float[]> GetDataFromSignalFile(string filename, int first, int last)
        {

            Dictionary<string, float[]> re = new Dictionary<string, float[]>();

            using (BinaryReader infile = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
            {
                List<string> Fileinfos = new List<string>();
                List<float> FileList = new List<float>();

                // Total sample count: 1000 samples per block.
                long time = infile.BaseStream.Length / 4096 * 1000;
                if (first < 0)
                    first = 0;
                if (last >= time)
                    last = (int)time;

                int index = 0;
                for (int i = 0; i < infile.BaseStream.Length / 4096; i++)
                {
                    byte[] charinfos =infile.ReadBytes(96);
                    Fileinfos.Add(System.Text.Encoding.UTF8.GetString(charinfos));

                    for (int j = 0; j < 1000; j++)
                    {

                        byte[] data = infile.ReadBytes(4);
                        Swap(data);
                        // Incremented before the range test, so the first sample is numbered 1 and
                        // a first of 0 behaves like 1.
                        index++;
                        if (index >= first && index <= last)
                        {             
                            FileList.Add(BitConverter.ToInt32(data, 0));
                        }
                    }
                }

                infile.Close();

                re.Add(filename, FileList.ToArray());

            }

            return re;
        }
        /// <summary>
        /// Reverses the four bytes in place so that BitConverter, which reads in host byte order,
        /// sees the value in the opposite byte order from how it was stored.
        /// </summary>
        private void Swap(byte[] data)
        {
            Byte temp = data[0];
            data[0] = data[3];
            data[3] = temp;

            temp = data[2];
            data[2] = data[1];
            data[1] = temp;
        }


    }
}

namespace Bravitix.LoggingDataIO._DataConvert
{
    public class BaseDataConverter : IDataConvert
    {
        private ILoggingDataBaseOperater inputDataIOer;
        private ILoggingDataBaseOperater outputDataIOer;

        public BaseDataConverter(ILoggingDataBaseOperater inputop, ILoggingDataBaseOperater outputop)
        {
            inputDataIOer = inputop;
            outputDataIOer = outputop;
        }

        public ILoggingDataBaseOperater InputDataIOer
        {
            set { inputDataIOer = value; }
        }
        public ILoggingDataBaseOperater OutputDataIOer
        {
            set { outputDataIOer = value; }
        }

        /// <summary>
        /// Copies each input entry that is typed Curve and whose name appears in curvenamelist,
        /// reading it from the input operator and writing it to the output operator. Names in the
        /// list that the input lacks are ignored, and the method returns true in every case.
        /// </summary>
        public bool ConvertCurves(List<string> curvenamelist)
        {
            Dictionary<string, LoggingDataType> InputCurveInfo = inputDataIOer.GetALLCurvesInfo();

            for (int index = 0; index < InputCurveInfo.Count; index++)
            {
                if (InputCurveInfo.ElementAt(index).Value == LoggingDataType.Curve && curvenamelist.Contains(InputCurveInfo.ElementAt(index).Key))
                {
                    outputDataIOer.WriteCurve(
                        inputDataIOer.ReadCurve(InputCurveInfo.ElementAt(index).Key)
                        );
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors ConvertCurves but selects entries typed Wave and uses ReadWave/WriteWave.
        /// </summary>
        public bool ConvertWaves(List<string> curvenamelist)
        {
            Dictionary<string, LoggingDataType> InputCurveInfo = inputDataIOer.GetALLCurvesInfo();

            for (int index = 0; index < InputCurveInfo.Count; index++)
            {
                if (InputCurveInfo.ElementAt(index).Value == LoggingDataType.Wave && curvenamelist.Contains(InputCurveInfo.ElementAt(index).Key))
                {
                    outputDataIOer.WriteWave(
                        inputDataIOer.ReadWave(InputCurveInfo.ElementAt(index).Key)
                        );
                }
            }
            return true;
        }

        public bool ConvertCurves()
        {
            // Passes every input name, and the type filter inside ConvertCurves still limits the
            // copy to Curve entries.
            return ConvertCurves(inputDataIOer.GetALLCurvesInfo().Keys.ToList());
        }

        public bool ConvertWaves()
        {
            return ConvertWaves(inputDataIOer.GetALLCurvesInfo().Keys.ToList());
        }

        public void CloseFile()
        {
            inputDataIOer.CloseFile();
            outputDataIOer.CloseFile();
        }
    }

    public class DataConvertFactory
    {
        /// <summary>
        /// LAS selects Las20Operater, while WIS and every other format fall back to WISOperater. An
        /// existing file is opened with "rw", and a missing one is created, so this call can create
        /// the named file.
        /// </summary>
        internal static ILoggingDataBaseOperater ChooseOperater(LoggingDataFormat inputFormat, string inputfileName)
        {
            ILoggingDataBaseOperater InputDataIOer;
            switch (inputFormat)
            {
                case LoggingDataFormat.LAS:
                    InputDataIOer = new Bravitix.LoggingDataIO.LAS20.Las20Operater();
                    break;
                case LoggingDataFormat.WIS:
                    InputDataIOer = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    break;
                default:
                    InputDataIOer = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    break;
            }
            
            if (File.Exists(inputfileName))
            {
                InputDataIOer.OpenFile(inputfileName, "rw");
            }
            else
            {
                InputDataIOer.CreateFile(inputfileName, "rw");
            }
            
            return InputDataIOer;
        }

    }

    public class DataConvertParameter
    {
        public LoggingDataFormat ResultFormat;
        public float TopDep;
        public float Botdep;
        public float NULLValue;
        public float MaxValue;
        public float MinValue;
        public bool IsInsert;
        public bool IsAuto;
        public bool IsSavenext;
        public Dictionary<string, ConvertCurveInfo> ConvertCurveDic;
        public Dictionary<string, ConvertFileInfo> ConvertFileDic;

        /// <summary>
        /// Built from each value's Name field rather than the dictionary key, in the dictionary's
        /// enumeration order, and rebuilt on every get.
        /// </summary>
        public List<string> ConvertCurveList
        {
            get
            {
                List<string> names = new List <string>();
                for (int i = 0; i < this.ConvertCurveDic.Count; i++)
                {
                    names.Add(this.ConvertCurveDic.ElementAt(i).Value.Name);

                }
                return names;
            }

        }

        /// <summary>
        /// Defaults target WIS output over depths 0 to 1000, with -9999 as both the null value and
        /// the minimum.
        /// </summary>
        public DataConvertParameter()
        {
            ResultFormat = LoggingDataFormat.WIS;
            TopDep = 0 ;
            Botdep = 1000;
            NULLValue = -9999f;
            MaxValue = 9.999999E+6F;
            MinValue = -9999f;
            IsInsert = false;
            IsAuto = true;
            IsSavenext = true;
            ConvertCurveDic = new Dictionary<string, ConvertCurveInfo>();
            ConvertFileDic = new Dictionary<string, ConvertFileInfo>();
        }

    }

    public class ConvertFileInfo
    {
        public bool IsChecked;
        public string RawFileName;
        public LoggingDataFormat RawFileFormat;
        public int RawFileConvertStatus;
        public string ResultFileName;

        public ConvertFileInfo()
        {
            IsChecked = false;
            RawFileName = string.Empty;
            RawFileFormat = LoggingDataFormat.NULL;
            RawFileConvertStatus = 0;
            ResultFileName = string.Empty;


        }

    }

    public class ConvertCurveInfo
    {
        public string Name;
        public string Des;
        public Boolean IsCheck;

        public int Num;

        public ConvertCurveInfo()
        {
            Name = string.Empty;
            Des = string.Empty;
            IsCheck = false;
            Num = 0;
        }

    }

    public class FormartRecognizer
    {
        /// <summary>
        /// Takes the text after the last backslash, lowercases it, and then takes the piece after
        /// the last dot. For example, "D:\data\well.LAS" gives "las". The piece is matched
        /// case-sensitively against the LoggingDataExpName names, so only lowercase enum names can
        /// match. A match is parsed as LoggingDataExpName and cast by its numeric value to
        /// LoggingDataFormat. A missing extension, an empty one or an unknown one returns NULL.
        /// </summary>
        public static LoggingDataFormat GetFormart(string p)
        {
            string ext = "NULL";
            var fname = p.Split('\\').Last().ToLower();
            if (fname.Contains('.'))
            {
                ext = fname.Split('.').Last();

                if (ext != "" && Enum.GetNames(typeof(LoggingDataExpName)).Contains(ext))
                {
                    return (LoggingDataFormat)Enum.Parse(typeof(LoggingDataExpName), ext);
                }

            }

            return LoggingDataFormat.NULL;
        }
    }

}
