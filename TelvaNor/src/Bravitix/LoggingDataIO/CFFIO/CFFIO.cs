/*
 * Reads a binary well-log file laid out at fixed byte offsets and extracts NMR echo-group settings
 * from its curves. CffWorkInit opens the file, reads the curve count and the pointer to the curve
 * area, and walks each curve header into cffCurveList, working out where each curve's float data
 * starts. GetCurveData then reads those floats from the stream that stays open until CffWorkOver.
 * For echo data the calls run in order: SearchEchoName, then GetEchoParaTeTw for each matching
 * curve, then SetDefalutSpectEchoGroupFlag, then SetSpectEchoCurveAndParamters. Together they fill
 * rawEchoCurve and copy at most six selected groups into echoCurvePar.
 */
using System;
using System.Text;
using System.IO;

namespace Bravitix.LoggingDataIO.CFFIO
{
    /// <summary>
    /// One curve header as stored in the file. NumLev, NumOfDataPoint and DataOffset are not read
    /// from the file; CffWorkInit computes them.
    /// </summary>
    public class CFFCurve
    {
        public String Name;
        public String NameAlias;
        public String Unit;
        public String ToolID;

        public int Type;
        public int Dimension;
        public int NumPoint;

        public float LevelSpacing;
        public float DepthStart;
        public float DepthEnd;
        public float MeasurePoint;

        public int TimeStart;
        public int TimeEnd;
        public int InterruptMode;

        public int NumOfDataPoint;  //= Np*Nz*Nf
        public int DataOffset;
        public int NumLev;
    }

    public class CffIO
    {
        private FileStream fileStream;
        /// <summary>
        /// Upper limit on the echo groups SearchEchoName counts; the static constructor sets it to
        /// 30.
        /// </summary>
        private static int maxEchoGroupCount;
        /// <summary>
        /// Absolute file offset of the first curve header, read as an int from offset 0x2000.
        /// </summary>
        private int curveDataPointer;
        public int NumOfCurve;
        public CFFCurve[] cffCurveList;
        public RawEchoCurve rawEchoCurve;
        public StandEchoCurve echoCurvePar;
        /// <summary>
        /// If a stream is already open this returns without opening filename, so CffWorkOver must
        /// run before CffWorkInit is called on another file.
        /// </summary>
        private void OpenCffFile(String filename)
        {
            if (fileStream != null)
                return;
            fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
        }

        private void CloseCffFile()
        {
            if (fileStream == null)
                return;
            fileStream.Close();
            fileStream = null;
        }
        public void CffWorkInit(String filename)
        {
            OpenCffFile(filename);

            // The curve count sits at a fixed offset and must fit the 2048 slots the constructor
            // allocates, or the method throws before reading any header.
            int pos = 0x10c0;
            int curveCount = getInt(pos);
            if (curveCount < 0 || curveCount > cffCurveList.Length)
                throw new InvalidDataException("Curve count out of range: " + curveCount);
            NumOfCurve = curveCount;

            pos = 0x2000;			//ptr=curve data pointer  			
            curveDataPointer = getInt(pos);

            int size = 16;
            pos = curveDataPointer;
            // Headers and data alternate. Each curve has a 1024-byte header (four 16-byte strings,
            // ten 4-byte values, 920 reserved bytes) followed directly by its data, so the next
            // header starts NumOfDataPoint*4 bytes later.
            for (int i = 0; i < NumOfCurve; i++)
            {
                cffCurveList[i] = new CFFCurve();

                size = 16;
                cffCurveList[i].Name = getString(pos, size);
                pos += 16;
                cffCurveList[i].NameAlias = getString(pos, size);
                pos += 16;
                cffCurveList[i].Unit = getString(pos, size);
                pos += 16;
                cffCurveList[i].ToolID = getString(pos, size);
                pos += 16;

                cffCurveList[i].Type = getInt(pos);
                pos += 4;
                cffCurveList[i].Dimension = getInt(pos);
                pos += 4;
                cffCurveList[i].NumPoint = getInt(pos);
                pos += 4;
                cffCurveList[i].LevelSpacing = getFloat(pos);
                pos += 4;
                cffCurveList[i].DepthStart = getFloat(pos);
                pos += 4;
                cffCurveList[i].DepthEnd = getFloat(pos);
                pos += 4;
                cffCurveList[i].MeasurePoint = getFloat(pos);
                pos += 4;
                cffCurveList[i].TimeStart = getInt(pos);
                pos += 4;
                cffCurveList[i].TimeEnd = getInt(pos);
                pos += 4;
                cffCurveList[i].InterruptMode = getInt(pos);
                pos += 4;

                // Skips 230 reserved 4-byte words, so pos now points at this curve's first data
                // value.
                pos += 230 * 4;
                cffCurveList[i].DataOffset = pos;
                // This must run after the header fields above are set, because calNumOfDataPoint
                // reads them to size the data block.
                cffCurveList[i].NumOfDataPoint = calNumOfDataPoint(i);
                pos += cffCurveList[i].NumOfDataPoint * 4;
            }
        }

        public void CffWorkOver()
        {
            CloseCffFile();
        }

        private float getFloat(int pos)
        {
            // Each getter wraps the shared stream in a new BinaryReader and never disposes it,
            // because disposing a BinaryReader closes its base stream by default. Values are read
            // little-endian.
            BinaryReader binReader = new BinaryReader(fileStream);
            binReader.BaseStream.Position = pos;
            float fv = binReader.ReadSingle();
            return fv;
        }
        private int getInt(int pos)
        {
            BinaryReader binReader = new BinaryReader(fileStream);
            binReader.BaseStream.Position = pos;
            int iv = binReader.ReadInt32();
            return iv;
        }
        private String getString(int pos, int len)
        {
            byte[] bv = new byte[len];
            
            BinaryReader binReader = new BinaryReader(fileStream);
            binReader.BaseStream.Position = pos;
            bv = binReader.ReadBytes(len);

            // The bytes are decoded with the system default code page and cut at the first NUL, so
            // a field holding "GR" followed by zeros yields "GR".
            return System.Text.Encoding.Default.GetString(bv).Split('\0')[0];
        }

        private int calNumOfDataPoint(int i)
        {
            int num;
            //深度测井
            if (cffCurveList[i].InterruptMode == 0 || cffCurveList[i].InterruptMode == 1)
            {
                // Interrupt modes 0 and 1 count levels over depth, both ends included. For
                // example, start 1000, end 1010 and spacing 0.125 give (int)(80 + 0.5) + 1 = 81
                // levels; with Dimension 1 and NumPoint 1 that is 81 values, or 324 bytes.
                int numlev = (int)((cffCurveList[i].DepthEnd - cffCurveList[i].DepthStart) / cffCurveList[i].LevelSpacing + 0.5) + 1;
                num = numlev * cffCurveList[i].Dimension * cffCurveList[i].NumPoint;
                cffCurveList[i].NumLev = numlev;
            }
            //时间测井
            else
            {
                // Any other interrupt mode uses the same formula over the int time range; dividing
                // by the float LevelSpacing makes it a float division.
                int numlev = (int)((cffCurveList[i].TimeEnd - cffCurveList[i].TimeStart) / cffCurveList[i].LevelSpacing + 0.5) + 1;
                cffCurveList[i].NumLev = numlev;
                num = numlev * cffCurveList[i].Dimension * cffCurveList[i].NumPoint;
            }
            return num;
        }

        public void GetCurveData(int n, ref float[] Value)
        {
            // Value must hold at least NumOfDataPoint floats. The curve's levels, dimensions and
            // points are read into it as one flat run.
            BinaryReader binReader = new BinaryReader(fileStream);
            binReader.BaseStream.Position = cffCurveList[n].DataOffset;
            for (int i = 0; i < cffCurveList[n].NumOfDataPoint; i++)
            {
                Value[i] = binReader.ReadSingle();
            }
        }

        //根据曲线名赋值给scho参数
        public void GetEchoParaTeTw(int n, float value)
        {
            // This depends on SearchEchoName having set the group names. Characters 5 and 6 of a
            // group name such as "NMR_D03" give "03", so a curve named "NMR_Te_03" sets Te for
            // that group.
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            { 
                string sAC = rawEchoCurve.Name[i].Substring(5, 2);
                if (cffCurveList[n].Name == "NMR_Te_" + sAC) rawEchoCurve.Te[i] = value;
                if (cffCurveList[n].Name == "NMR_Tw_" + sAC) rawEchoCurve.Tw[i] = value;
                if (cffCurveList[n].Name == "NMR_Freq_" + sAC) rawEchoCurve.Freq[i] = value;
                // When the curve is the echo curve itself, its points per level become the group's
                // echo count NoE.
                if (cffCurveList[n].Name == "NMR_D" + sAC) rawEchoCurve.NoE[i] = cffCurveList[n].NumPoint;
            }
        }

        public void SetDefalutSpectEchoGroupFlag()
        {
            echoCurvePar.NoG = rawEchoCurve.NoG;
            // No more than six groups are marked, and only the first six raw groups get ISelect =
            // 1.
            if (echoCurvePar.NoG > 6) echoCurvePar.NoG = 6;
            for (int i = 0; i < echoCurvePar.NoG; i++)
            {
                rawEchoCurve.ISelect[i] = 1;
            }
        }

        public void SetSpectEchoCurveAndParamters()
        {
            echoCurvePar.NoG = 0;
            // Selected raw groups are packed in order. For example, ISelect {1,0,1} copies raw
            // groups 0 and 2 into echoCurvePar slots 0 and 1, leaving NoG = 2.
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                if (rawEchoCurve.ISelect[i] > 0)
                {
                    echoCurvePar.Name[echoCurvePar.NoG] = rawEchoCurve.Name[i];
                    echoCurvePar.NoE[echoCurvePar.NoG] = rawEchoCurve.NoE[i];
                    echoCurvePar.Tw[echoCurvePar.NoG] = rawEchoCurve.Tw[i];
                    echoCurvePar.Te[echoCurvePar.NoG] = rawEchoCurve.Te[i];
                    echoCurvePar.NoG++;
                }
                // Stops once six groups are copied; any later selected groups are dropped.
                if (echoCurvePar.NoG >= 6)
                    break;
            }
            echoCurvePar.IoClay = 0;
            echoCurvePar.IoDiff = 0;
        }

        public void SearchEchoName()
        {
            rawEchoCurve.NoG = 0;
            for (int i = 0; i < NumOfCurve; i++)
            {
                // Names of five characters or fewer can never match the "NMR_D" prefix and are
                // skipped.
                if (cffCurveList[i].Name.Length > 5)
                {
                    if (cffCurveList[i].Name.Substring(0, 5) == "NMR_D")
                    {
                        rawEchoCurve.NoG++;
                        if (rawEchoCurve.NoG == maxEchoGroupCount)  //仅*_Dxxx
                            break;
                    }
                }
            }

            // Group names are numbered in sequence, not copied from the matched curves: group i =
            // 11 becomes "NMR_D12" with NameNo "12".
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                rawEchoCurve.Name[i] = "NMR_D" + ((i + 1) / 10).ToString() + ((i + 1) % 10).ToString();
                rawEchoCurve.NameNo[i] = ((i+1) / 10).ToString() + ((i+1) % 10).ToString();
            }
        }

        public CffIO()
        {
            // This fixed capacity is the limit CffWorkInit checks the file's curve count against.
            cffCurveList = new CFFCurve[2048];
            rawEchoCurve = new RawEchoCurve();
            echoCurvePar = new StandEchoCurve();
        }

        static CffIO()
        {
            maxEchoGroupCount = 30;
        }
    }
}
