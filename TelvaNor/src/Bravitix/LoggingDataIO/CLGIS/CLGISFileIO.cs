/*
 * Loads a binary well-log file into memory and serves its curves for reading. OpenFile checks the
 * password and then calls ReadFile, which reads header tables at fixed byte offsets (well name,
 * curve count, names, existence flags, top and bottom depths, spacings) and then each curve's
 * samples in header order. A curve named ENDP is unpacked into Segment records, with lithology
 * names taken from LithCode. Every other curve is kept in curveDic under its trimmed name. The
 * read methods answer from curveDic and curveList, the wave and array reads return null, and the
 * create and write methods throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Bravitix.LoggingDataIO.CLGIS
{
    /// <summary>
    /// Maps integer lithology codes to name strings through two parallel arrays, where position k
    /// in one array pairs with position k in the other.
    /// </summary>
    public class LithCode
    {
        /// <summary>
        /// An entry containing '|' is one string, so GetLithCode matches only the whole entry with
        /// its separators, never one alternative on its own.
        /// </summary>
        static string[] LithName = { "砂岩", "泥岩", "石灰岩", "白云石|白云岩", "石盐|盐岩|软泥|白云质灰岩", "安粒岩|假象岩|硫石岩|页岩", "煤", "泥灰岩", "泥岩泥灰石|钙质泥页岩", "石膏|硬膏|硬石膏", "岩浆岩" };
        static int[] LithCodeV = { 0, 4, 8, 9, 10, 11, 12, 13, 20, 21, 33  };

        public static string GetLithName(int code)
        {
            // The index starts at 0, so an unknown code returns the first name; for example, code
            // 12 sits at position 6 and returns the seventh name, while code 5 returns the first.
            int index = 0;

            for (int k = 0; k < LithCodeV.Length; k++)
            {
                if (LithCodeV[k].Equals(code))
                {
                    index = k;
                    break;
                }
            }

            return LithName[index];
        }

        public static int GetLithCode(string name)
        {
            // As in GetLithName, an unknown name keeps index 0 and so returns code 0.
            int index = 0;

            for (int k = 0; k < LithName.Length; k++)
            {
                if (LithName[k].Equals(name))
                {
                    index = k;
                    break;
                }
            }

            return LithCodeV[index];
        }
    }
    /// <summary>
    /// Adds an existence flag and a description to the BaseCurve fields; ReadFile fills both.
    /// </summary>
    public class CLGISCurve:BaseCurve
    {
        public bool isExist;
        public string Description;

        public CLGISCurve()
        {
            isExist = false;
            Description = "";
        }
    }

    public class CLGISOperater : ILoggingDataBaseOperater
    {

        //VARIABLES
        string loggingFileName;
        public string WellName;
        /// <summary>
        /// Curve names in header order; after a read, ReadFile removes the first ENDP, CSDP and
        /// COMPILER entries from this list.
        /// </summary>
        List<string> curveList;
        /// <summary>
        /// Raw header flags, parallel to curveList by index; only the value 1 marks a curve as
        /// existing.
        /// </summary>
        List<int> curveExistList;
        Dictionary<string, CLGISCurve> curveDic;
        /// <summary>
        /// Filled from the ENDP curve's values; ReadFile appends to this list and never clears it.
        /// </summary>
        public List<Segment> SegmentList = null;

        public bool OpenFile(string fileName, string password)
        {
            // Only one fixed password string is accepted; any other value returns false without
            // opening the file.
            if (password == "CLGIS")
            {
                loggingFileName = fileName;
                ReadFile();
                return true;
            }
            else
            {
                return false;
            }
        }

        //Read File
        void ReadFile()
        {
            FileStream fs = File.OpenRead(loggingFileName);
            BinaryReader br = new BinaryReader(fs);

            //Read Well Name
            byte[] b1 = br.ReadBytes(4);
            // Four bytes decoded with the system default code page and not trimmed, so any padding
            // stays in WellName.
            WellName = Encoding.Default.GetString(b1);

            br.BaseStream.Position = 100;
            // A signed 16-bit count read at offset 100; it sets the length of every header table
            // loop below.
            int curveCount = br.ReadInt16();

            //Read CurveName
            curveList.Clear();
            br.BaseStream.Position = 210;
            for (int k = 0; k < curveCount; k++)
            {
                // Each name occupies a fixed 8-byte slot; Trim strips the padding so the names can
                // serve as dictionary keys.
                curveList.Add(Encoding.Default.GetString(br.ReadBytes(8)).Trim());
            }

            //Read Curve Exist
            curveExistList.Clear();
            br.BaseStream.Position = 610;
            for (int k = 0; k < curveCount; k++)
            {
                // The slots are 4 bytes apart, but only 2 bytes of each slot are read as an Int16.
                br.BaseStream.Position = 610 + 4 * k;
                curveExistList.Add(br.ReadInt16());
            }
            //Read Curve TopDepth
            br.BaseStream.Position = 1410;
            List<float> topCurveDepthList = new List<float>();
            for (int k = 0; k < curveCount; k++)
            {
                br.BaseStream.Position = 1410 + 4 * k;
                // The depths are read as Int16 and widened to float, so top (and, below, bottom)
                // depths are whole numbers.
                topCurveDepthList.Add(br.ReadInt16());
            }
            //Read Curve BottomDepth
            br.BaseStream.Position = 1610;
            List<float> botCurveDepthList = new List<float>();
            for (int k = 0; k < curveCount; k++)
            {
                br.BaseStream.Position = 1610 + 4 * k;
                botCurveDepthList.Add(br.ReadInt16());
            }
            //Read Curve Spacing
            br.BaseStream.Position = 1810;
            List<float> curveSpacingList = new List<float>();
            for (int k = 0; k < curveCount; k++)
            {
                // Spacings are 4-byte floats in 8-byte slots.
                br.BaseStream.Position = 1810 + 8 * k;
                curveSpacingList.Add(br.ReadSingle());
            }



            //Read Curve Value
            br.BaseStream.Position = 2218;

            curveDic.Clear();


            for (int n = 0; n < curveList.Count; n++)
            {
                CLGISCurve curve = new CLGISCurve();
                curve.name = curveList[n];
                curve.Description = CurveName.GetCurveDescription(curve.name);
                curve.unit = null;
                curve.topdep = topCurveDepthList[n];
                curve.botdep = botCurveDepthList[n];
                curve.spacing = curveSpacingList[n];
                // Adding half a spacing rounds to the nearest count; for example, top 1000, bottom
                // 1100 and spacing 0.125 give (100 + 0.0625) / 0.125 = 800.5, which truncates to
                // 800.
                curve.numlev = (int)((curve.botdep - curve.topdep + curve.spacing / 2) / curve.spacing);

                long remainingBytes = br.BaseStream.Length - br.BaseStream.Position;
                // Each sample is a 4-byte float, so a count above the remaining bytes divided by
                // 4, or a negative count, is rejected before the array is allocated.
                if (curve.numlev < 0 || curve.numlev > remainingBytes / 4)
                {
                    throw new InvalidDataException("Invalid sample count for curve " + curve.name.Trim());
                }

                if (curveExistList[n] == 1)
                {
                    curve.isExist = true;
                }
                else
                {
                    curve.isExist = false;
                }
                // Samples are read even when the flag is not 1, because skipping them would leave
                // the stream at the wrong position for every later curve.
                curve.values = new float[curve.numlev];
                for (int k = 0; k < curve.numlev; k++)
                {
                    curve.values[k] = br.ReadSingle();
                }

                //有换层信息
                if (curve.name == "ENDP")
                {
                    float strtp = curve.values.Length > 0 ? curve.values[0] : 0;        //替换的开始点
                    float stepp = curve.values.Length > 1 ? curve.values[1] : 0;        //替换量
                    int  nlevp = curve.values.Length > 2 ? (int)curve.values[2] : 0;       //替换个数 

                    if (nlevp > 500)
                    {
                        nlevp = 500;
                    }

                    // Only complete groups after the four-value header count; for example, 23
                    // values give (23 - 4) / 4 = 4 segments at most.
                    int maxSegments = Math.Max(0, (curve.values.Length - 4) / 4);
                    if (nlevp > maxSegments)
                    {
                        nlevp = maxSegments;
                    }

                    for(int k=0;k<nlevp;k++)
                    {
                        Segment temp = new Segment();

                        // Group k starts at index 4 + 4k, so group 2 uses values 12 to 15.
                        temp.topdepth = curve.values[4 + k * 4];
                        temp.enddepth = curve.values[4 + k * 4 + 1];
                        temp.lithNo = (int)curve.values[4 + k * 4 + 2];
                        temp.stratNo = curve.values[4 + k * 4 + 3];
                        temp.lithName = LithCode.GetLithName(temp.lithNo);

                        SegmentList.Add(temp);
                    }
                    curveCount--;
                }
                else
                {
                    // Dictionary.Add throws ArgumentException if a second curve has the same
                    // trimmed name.
                    curveDic.Add(curveList[n], curve);
                }
            }
            // List.Remove drops only the first match; CSDP and COMPILER stay in curveDic, so
            // ReadCurve still finds them even though GetCurvsName no longer lists them.
            curveList.Remove("ENDP");
            curveList.Remove("CSDP");
            curveList.Remove("COMPILER");
            br.Close();
        }

        //Create File
        public bool CreateFile(string fileName, string password)
        {
            throw new NotSupportedException();
        }

        //CloseFile
        public void CloseFile()
        {
            // ReadFile closes its own reader before it returns, so this method has no handle to
            // release.
            ;
        }


        //ReadCurveValue
        public float[] ReadCurveValue(string curveName)
        {
            // The name is trimmed before the lookup, and the stored array itself is returned, so
            // changes the caller makes to it show up in later reads; an unknown name gives null.
            if (curveDic.Keys.Contains(curveName.Trim()))
            {
                return curveDic[curveName.Trim()].values;
            }
            else
            {
                return null;
            }
        }

        //ReadWaveValue
        public float[] ReadWaveValue(string waveName)
        {
            return null;
        }

        //ReadCurve
        public ICurve ReadCurve(string curveName)
        {
            if (curveDic.Keys.Contains(curveName.Trim()))
            {
                return curveDic[curveName.Trim()];
            }
            else
            {
                return null;
            }
        }

        //ReadWave
        public IWave ReadWave(string waveName)
        {
            return null;
        }

        //ReadArray
        public IArray ReadArray(string arrayName)
        {
            return null;
        }



        //WriteCurveValue
        public bool WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        //WriteCurve
        public bool WriteCurve(ICurve curve)
        {
            throw new NotSupportedException();
        }

        //WriteWaveValue
        public bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        //WriteWave
        public bool WriteWave(IWave wave)
        {
            throw new NotSupportedException();
        }

        //WriteArray
        public bool WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }

        //GetCurvesName
        public List<string> GetCurvsName()
        {
            // Returns the internal list itself, so a caller's edits change what GetALLCurvesInfo
            // reports.
            return curveList;
        }

        //GetCurvesInfo
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            // Every listed name is tagged as a curve; Dictionary.Add would throw if curveList held
            // the same name twice.
            Dictionary<string, LoggingDataType> Info = new Dictionary<string,LoggingDataType>();

            for (int k = 0; k < curveList.Count; k++)
            {
                Info.Add(curveList[k], LoggingDataType.Curve);
            }

            return Info;
        }

        //GetFileName
        public string GetFileName()
        {
            return loggingFileName;
        }
   

        /// <summary>
        /// Allocates the collections that ReadFile clears and fills, so OpenFile needs no other
        /// setup first.
        /// </summary>
        public CLGISOperater()
        {
            loggingFileName = "";
            WellName = "";
            curveList = new List<string>();
            curveExistList = new List<int>();
            curveDic = new Dictionary<string, CLGISCurve>();
            SegmentList = new List<Segment>();
        }
    }

    /// <summary>
    /// One depth interval decoded from ENDP; the defaults stay in place only for a Segment built
    /// outside ReadFile.
    /// </summary>
    public class Segment
    {
        public float topdepth;
        public float enddepth;
        public int lithNo;
        public float stratNo;
        public string lithName;

        public Segment()
        {
            topdepth = 0;
            enddepth = 0;
            lithNo = 1;
            stratNo = 1;
            lithName = "";
        }

    }

}
