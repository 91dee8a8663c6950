/*
 * Decodes and edits one Clis curve header held in a byte buffer, and works out which 4096-byte
 * file blocks hold the curve's samples. The constructor copies seven fixed-offset slices out of
 * the buffer. Each typed property reads or writes its own field inside one slice, and multi-byte
 * values go through mBO.bytesChange when ChangeBytes is set. The data-type code decides whether
 * depths come from the SEG1 or SEG2 fields, and it also gives the sample size. From these values
 * the constructor fills DataBlockNum, BeginBlockOffset and DataBlockPointList, either from
 * pointers in the buffer or by reading index blocks through ClisControler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bravitix.LoggingDataIO;

namespace Bravitix.MRILP.ClisAnalysis
{
    public class ClisCurveInfo
    {
        #region 内部成员
        /// <summary>
        /// File path handed to ClisControler, both for Value access and for reading index blocks
        /// when IndexBlockFlag is non-zero.
        /// </summary>
        private string mFilename;
        /// <summary>
        /// Whole header record, kept because the pointer tables at 0x2d8 and 0x2f4 run past the
        /// copied slices; no setter writes into it.
        /// </summary>
        private byte[] mBuffer;
        /// <summary>
        /// When true, every int, float and double field is passed through mBO.bytesChange after
        /// reading and before writing, in both directions.
        /// </summary>
        public bool ChangeBytes = false;
        /// <summary>
        /// Used only for its bytesChange call on field bytes.
        /// </summary>
        private BinaryOperater mBO = new BinaryOperater();

        ///<summary>每条曲线的DataBlock数</summary>
        public int DataBlockNum = 0;
        ///<summary>在第一个DataBlock中的开始文件偏移</summary>
        public int BeginBlockOffset = 0;
        /// <summary>
        /// Rebuilt by BeginIndexBlockIntialize. Holds 1-based block numbers computed as pointer /
        /// 1024 + 1, in the order the pointers appear.
        /// </summary>
        public List<int> DataBlockPointList = new List<int>();

        /// <summary>
        /// Each slice is a copy taken at a fixed buffer offset: label 32 bytes at 0, text 292 at
        /// 42, data description 134 at 382, depth control 12 at 536, data space 68 at 600, start
        /// info 32 at 704, and bedi info 32 at 732. Setters change only these copies.
        /// </summary>
        private byte[] mLabel = new byte[32];
        private byte[] mText = new byte[292];
        private byte[] mDataDesc = new byte[134];
        private byte[] mDepthControl = new byte[12];
        private byte[] mDataSpace = new byte[68];
        private byte[] mCurveStartInfo = new byte[32];
        private byte[] mCurveBediInfo = new byte[32];

        /// <summary>曲线数据</summary>
        public float[] Value
        {
            // Not cached: each get calls ClisControler.CurveData_tof again with this header.
            get { return ClisControler.CurveData_tof(mFilename, this); }
            // Writes go straight to ClisControler.SetCurveValue together with this header; nothing
            // is stored in this object.
            set { ClisControler.SetCurveValue(mFilename, this, value); }  
        }     
        #endregion

        #region 构造函数
        /// <summary>
        /// The buffer must hold at least 764 bytes (732 + 32), or the last Array.Copy throws.
        /// </summary>
        public ClisCurveInfo(string Filename, byte[] buffer, bool changebytes)
        {
            mFilename = Filename;
            mBuffer = buffer;
            ChangeBytes = changebytes;
            Array.Copy(buffer, 0, mLabel, 0, mLabel.Length);
            Array.Copy(buffer, 0 + 42, mText, 0, mText.Length);
            Array.Copy(buffer, 0 + 382, mDataDesc, 0, mDataDesc.Length);
            Array.Copy(buffer, 0 + 536, mDepthControl, 0, mDepthControl.Length);
            Array.Copy(buffer, 0 + 600, mDataSpace, 0, mDataSpace.Length);
            Array.Copy(buffer, 0 + 704, mCurveStartInfo, 0, mCurveStartInfo.Length);
            Array.Copy(buffer, 0 + 732 , mCurveBediInfo, 0, mCurveBediInfo.Length);

            // Must run after the slices are filled, because every property it uses reads from
            // them. It runs only here, so later setter calls on depths, spacing or type leave
            // DataBlockNum, BeginBlockOffset and DataBlockPointList as they were.
            BeginIndexBlockIntialize();
        }
        #endregion 构造函数

        /// <summary> 曲线起始深度</summary>
        public float TopDepth
        {
            // An even data-type code selects the SEG2 start depth, and any other code selects
            // SEG1. The stored double is narrowed to float on the way out.
            get { if (IsSeg2Active) return (float)SEG2StartDepth; else return (float)SEG1StartDepth; }
            
            set {
                      // Writes only the depth field of the segment that IsSeg2Active picks at that
                      // moment.
                      if (IsSeg2Active) SEG2StartDepth =value;
                      else SEG1StartDepth = value;
                }
        }
        /// <summary>
        /// 曲线结束深度
        /// </summary>
        public float BotDepth
        {
            // Same segment choice as TopDepth, using the end-depth fields.
            get { if (IsSeg2Active) return (float)SEG2EndDepth; else return (float)SEG1EndDepth; }
            set {
                if (IsSeg2Active) SEG2EndDepth = value; 
                else SEG1EndDepth = value;
            
            }
        }

        /// <summary>
        /// 数据条数
        /// </summary>
        public int NumLev
        {
            get
            {
                // Level count rounded from the depth span. Example: top 1000, bottom 1010, spacing
                // 0.125 gives 10 / 0.125 = 80, plus 1.5 is 81.5, so 81 levels.
                return (int)(Math.Abs(BotDepth - TopDepth) / Spacing + 1.5);
            }
        }
        /// <summary>
        ///  每个数据点包含的子样点个数
        /// </summary>
        public int Samples
        {
            get
            {
                // Reads the SEG1 sample count even when IsSeg2Active is true.
                return SEG1Sample;
            }
            set
            {
                SEG1Sample = value;
            }
        }
        /// <summary>
        /// 曲线记录间距
        /// </summary>
        public float Spacing 
        {
            get
            {
                // A stored spacing above 1000 or below 0.0001 reads as 1. Example: a stored 0
                // gives 1, and a stored 0.125 gives 0.125.
                if(CurveSpacing>1000||CurveSpacing<0.0001) return 1f;
                return (float)CurveSpacing;
            
            }
            set 
            {
                // Stores the value as given; the range check applies only when reading.
                CurveSpacing = value;    
            }
        }

        #region 曲线索引信息

        public override string ToString()
        {
            return Name;
        }

        /// <summary>曲线名称</summary>
        public string Name
        {
            // Bytes 0 to 13 of mLabel, decoded with the system default encoding and trimmed.
            get { return Encoding.Default.GetString(mLabel, 0, 14).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                // Writes exactly 14 bytes. Longer encodings are cut at 14 bytes, and shorter ones
                // are padded with 0x00, so earlier content never survives.
                for (int i = 0; i < 14; i++)
                {
                    if (i < bytetemp.Length)
                        mLabel[i] = bytetemp[i];
                    else mLabel[i] = 0x00;
                }
            }
        }

        /// <summary>
        /// 曲线单位
        /// </summary>
        public string State
        {
            // Bytes 14 and 15 of mLabel. The setter truncates and pads to those 2 bytes, the same
            // way Name does.
            get { return Encoding.Default.GetString(mLabel, 14, 2).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 2; i++)
                {
                    if (i < bytetemp.Length)
                        mLabel[14 + i] = bytetemp[i];
                    else mLabel[14 + i] = 0x00;
                }
            }
        }

        /// <summary>曲线记录的仪器名</summary>
        public string LogTool
        {
            // Bytes 24 to 31 of mLabel. Bytes 16 to 23 are not touched by any property.
            get { return Encoding.Default.GetString(mLabel, 24, 8).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < bytetemp.Length)
                        mLabel[24 + i] = bytetemp[i];
                    else mLabel[24 + i] = 0x00;
                }
            }
        }

        /// <summary>曲线属性字段</summary>
        public string Property
        {
            // First 20 bytes of mText, which are buffer bytes 42 to 61.
            get { return Encoding.Default.GetString(mText, 0, 20).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 20; i++)
                {
                    if (i < bytetemp.Length)
                        mText[0 + i] = bytetemp[i];
                    else mText[0 + i] = 0x00;
                }
            }
        }

        /// <summary>描述信息</summary>
        public string Note
        {
            // The remaining 272 bytes of mText, from offset 20.
            get { return Encoding.Default.GetString(mText, 20, 272).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 272; i++)
                {
                    if (i < bytetemp.Length)
                        mText[20 + i] = bytetemp[i];
                    else mText[20 + i] = 0x00;
                }
            }
        }

        /// <summary>深度索引曲线名</summary>
        public string DepthIndexCurveName
        {
            // mDataDesc bytes 0 to 19. DepthUnit follows at 20 to 31, and CurveUnit at 32 to 53.
            get { return Encoding.Default.GetString(mDataDesc, 0, 20).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 20; i++)
                {
                    if (i < bytetemp.Length)
                        mDataDesc[0 + i] = bytetemp[i];
                    else mDataDesc[0 + i] = 0x00;
                }
            }
        }

        /// <summary>解释长度单位</summary>
        public string DepthUnit
        {
            get { return Encoding.Default.GetString(mDataDesc, 20, 12).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 12; i++)
                {
                    if (i < bytetemp.Length)
                        mDataDesc[20 + i] = bytetemp[i];
                    else mDataDesc[20 + i] = 0x00;
                }
            }
        }

        /// <summary>曲线数值单位</summary>
        public string CurveUnit
        {
            get { return Encoding.Default.GetString(mDataDesc, 32, 22).Trim(); }
            set
            {
                char[] chartemp = value.ToCharArray();
                byte[] bytetemp = Encoding.Default.GetBytes(chartemp);
                for (int i = 0; i < 22; i++)
                {
                    if (i < bytetemp.Length)
                        mDataDesc[32 + i] = bytetemp[i];
                    else mDataDesc[32 + i] = 0x00;
                }
            }
        }

        /// <summary>放缩标志</summary>
        public int ScaleFlag
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDataDesc, 120, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                int ScaleFlag = BitConverter.ToInt32(temp, 0);
                // Values above 1 read as 0. Zero, 1 and negative values are returned as stored,
                // and the setter writes any value unchanged.
                if (ScaleFlag > 1) return 0;
                else return ScaleFlag;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDataDesc[120 + i] = temp[i];
                    else mDataDesc[120 + i] = 0x00;
                }
            }
        }

        /// <summary>记录方向</summary>
        public int LogDirect
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDepthControl, 0, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                int dir = BitConverter.ToInt32(temp, 0);
                // Any stored value other than 0 or 1 reads as 1, and the setter stores
                // out-of-range values as 1 too.
                if (dir < 0 || dir > 1) dir = 1;

                return dir;
            }
            set
            {
                if (value < 0 || value > 1) value = 1;
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDepthControl[0 + i] = temp[i];
                    else mDepthControl[0 + i] = 0x00;
                }
            }
        }

        /// <summary>数值范围最小值</summary>
        public float MinValue 
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDepthControl, 4, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // 4-byte float at mDepthControl offset 4 (buffer 540). MaxValue follows at offset
                // 8.
                return BitConverter.ToSingle(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDepthControl[4 + i] = temp[i];
                    else mDepthControl[4 + i] = 0x00;
                }
            }
        }

        /// <summary>数值范围最大值</summary>
        public float MaxValue
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDepthControl, 8, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToSingle(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDepthControl[8 + i] = temp[i];
                    else mDepthControl[8 + i] = 0x00;
                }
            }
        }

        /// <summary>采样间隔</summary>
        public double CurveSpacing
        {
            get {
                byte[] temp = new byte[8];
                Array.Copy(mDataSpace, 0, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Raw 8-byte double at the start of mDataSpace, with none of the range check that
                // Spacing applies.
                return BitConverter.ToDouble(temp, 0);
            }
            set 
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[i] = temp[i];
                    else mDataSpace[i] = 0x00;
                }
            }
        }

        /// <summary>解释开始深度</summary>
        private double DataStartDepth
        {
            get
            {
                byte[] temp = new byte[8];
                Array.Copy(mDataSpace, 8, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToDouble(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 8 + i] = temp[i];
                    else mDataSpace[0 + 8 + i] = 0x00;
                }
            }
        }

        /// <summary>解释结束深度</summary>
        private double DataEndDepth
        {
            get
            {
                byte[] temp = new byte[8];
                Array.Copy(mDataSpace, 16, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                double Depth = BitConverter.ToDouble(temp, 0);
                return Depth;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 16 + i] = temp[i];
                    else mDataSpace[0 + 16 + i] = 0x00;
                }
            }
        }

        /// <summary>解释样点数</summary>
        private int SEG1Sample
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDataSpace, 48, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Samples per level, as an int at mDataSpace offset 48 (buffer 648). Its product
                // with DataTypeLenght gives the byte size of one level.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 48 + i] = temp[i];
                    else mDataSpace[0 + 48 + i] = 0x00;
                }
            }
        }

        /// <summary>元素类型</summary>
        public Type DataType
        {
            get
            {
                Type Value = typeof(Int16);
                // Codes come in pairs ending in 1 and 2. The pair members map to the same type and
                // differ only in the SEG1/SEG2 choice made by IsSeg2Active. Code 0 is read as
                // Single, and any other code throws an exception whose message is looked up by id
                // and followed by the code.
                switch (SEG1DataType)
                {
                    case 0:
                        Value = typeof(Single);
                        break;
                    case 0x04000001:
                    case 0x04000002:
                        Value = typeof(Single);
                        break;
                    case 0x04000041:
                    case 0x04000042:
                        Value = typeof(Double);
                        break;
                    case 0x04000181:
                    case 0x04000182:
                        Value = typeof(Int32);
                        break;
                    case 0x040001C1:
                    case 0x040001C2:
                        Value = typeof(Int16);
                        break;
                    case 0x04000201:
                    case 0x04000202:
                        Value = typeof(Byte);
                        break;
                    case 0x04000341:
                        Value = typeof(UInt16);
                        break;
                    case 0x04000342:
                        Value = typeof(UInt16);
                        break;
                    case 0x04000481:
                        Value = typeof(Char);
                        break;
                    case 0x04000482:
                        Value = typeof(Char);
                        break;
                    case 0x04000381:
                        Value = typeof(Byte);
                        break;
                    case 0x04000382:
                        Value = typeof(Byte);
                        break;
                    default:
                        throw new Exception(HiddenStrings.HiddenString.Get(0x15800008) + SEG1DataType.ToString());
                }
                return Value;
            }
        }

        /// <summary> 曲线数据点的字节数</summary>
        public int DataTypeLenght
        {
            get
            {
                #region 
                int Value = 4;
                // Bytes per sample, used by BeginIndexBlockIntialize. It also lists codes
                // 0x040003C1 to 0x04000442 that DataType does not map. Any code missing from this
                // switch throws, and that makes the constructor throw as well.
                switch (SEG1DataType)
                {
                    case 0:
                        Value = 4;
                        break;
                    case 0x04000001:
                    case 0x04000002:
                        Value = 4;
                        break;
                    case 0x04000041:
                    case 0x04000042:
                        Value = 8;
                        break;
                    case 0x04000181:
                    case 0x04000182:
                        Value = 4;
                        break;
                    case 0x040001C1:
                    case 0x040001C2:
                        Value = 2;
                        break;
                    case 0x04000201:
                    case 0x04000202:
                        Value = 1;
                        break;
                    case 0x04000341:
                        Value = 2;
                        break;
                    case 0x04000342:
                        Value = 2;
                        break;
                    case 0x04000381:
                        Value = 1;
                        break;
                    case 0x04000382:
                        Value = 1;
                        break;
                    case 0x040003C1:
                        Value = 4;
                        break;
                    case 0x040003C2:
                        Value = 4;
                        break;
                    case 0x04000401:
                        Value = 2;
                        break;
                    case 0x04000402:
                        Value = 2;
                        break;
                    case 0x04000441:
                        Value = 1;
                        break;
                    case 0x04000442:
                        Value = 1;
                        break;
                    case 0x04000481:
                        Value = 1;
                        break;
                    case 0x04000482:
                        Value = 1;
                        break;
                    default:
                        throw new Exception(HiddenStrings.HiddenString.Get(0x15800008) + SEG1DataType.ToString());
                }
                return Value;
                #endregion
            }
        }
        /// <summary>数值类型</summary>
        private int SEG1DataType
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDataSpace, 52, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Int at mDataSpace offset 52 (buffer 652). It drives DataType, DataTypeLenght and
                // IsSeg2Active.
                int type = BitConverter.ToInt32(temp, 0);
                return type;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 52 + i] = temp[i];
                    else mDataSpace[0 + 52 + i] = 0x00;
                }
            }
        }

        public bool IsSeg2Active
        {
            get
            {
                // Parity test on the type code. Example: 0x04000002 selects SEG2 and 0x04000001
                // selects SEG1. Code 0 is even, so it also selects SEG2.
                return SEG1DataType % 2 == 0;
            }
        }

        private int IndexStartDepthNum
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDataSpace, 56, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Level number subtracted from the top-depth level, so the curve's byte position
                // is measured from where its stored data begins.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 56 + i] = temp[i];
                    else mDataSpace[0 + 56 + i] = 0x00;
                }
            }
        }

        /// <summary> 二级块索引标志</summary>
        public int IndexBlockFlag
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mDataSpace, 64, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Zero means the header pointers name data blocks directly. Any other value means
                // each pointer names an index block holding up to 1024 data-block pointers.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mDataSpace[0 + 64 + i] = temp[i];
                    else mDataSpace[0 + 64 + i] = 0x00;
                }
            }
        }

        /// <summary>索引起始块号</summary>
        private int IndexStartBlockNum
        {
            get
            {
                byte[] temp = new byte[4];
                // First of two ints at the start of mCurveStartInfo. The SEG1 pointer count is
                // IndexEndBlockNum minus this value, plus 1.
                Array.Copy(mCurveStartInfo, 0, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                int Value= BitConverter.ToInt32(temp, 0);
                
                return Value;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveStartInfo[0 + i] = temp[i];
                    else mCurveStartInfo[0 + i] = 0x00;
                }
            }
        }

        /// <summary> 索引结束块号</summary>
        private int IndexEndBlockNum
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mCurveStartInfo, 4, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveStartInfo[0 + 4 + i] = temp[i];
                    else mCurveStartInfo[0 + 4 + i] = 0x00;
                }
            }
        }

        /// <summary>解释结束深度</summary>
        private double SEG1EndDepth
        {
            get
            {
                byte[] temp = new byte[8];
                Array.Copy(mCurveStartInfo, 8, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToDouble(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mCurveStartInfo[8 + i] = temp[i];
                    else mCurveStartInfo[8 + i] = 0x00;
                }
            }
        }

        /// <summary>解释开始深度</summary>
        private double SEG1StartDepth
        {
            get
            {
                byte[] temp = new byte[8];
                Array.Copy(mCurveStartInfo, 16, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToDouble(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mCurveStartInfo[16 + i] = temp[i];
                    else mCurveStartInfo[16 + i] = 0x00;
                }
            }
        }

        /// <summary>该曲线的数据块个数</summary>
        private int IndexStartDataBlockNum
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mCurveStartInfo, 24, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Stored as a pointer in 1024-unit steps, then converted to a 1-based block.
                // Example: a raw 5120 gives 5120 / 1024 + 1 = 6, and setting 6 stores (6 - 1) *
                // 1024 = 5120.
                int Num = BitConverter.ToInt32(temp, 0)/1024+1;
                return Num;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes((value-1) * 1024);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveStartInfo[24 + i] = temp[i];
                    else mCurveStartInfo[24 + i] = 0x00;
                }
            }
        }

        /// <summary> 曲线在索引块的起始Block块数</summary>
        private int IndexBlockStartNum
        {
            get
            {
                byte[] temp = new byte[4];
                // SEG2 counterpart of IndexStartBlockNum, at the start of mCurveBediInfo. Together
                // with IndexBlockEndNum it gives the SEG2 pointer count.
                Array.Copy(mCurveBediInfo, 0, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                int Num = BitConverter.ToInt32(temp, 0);
                return Num;
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveBediInfo[0 + i] = temp[i];
                    else mCurveBediInfo[0 + i] = 0x00;
                }
            }
        }

        /// <summary>曲线在索引块的结束Block块数</summary>
        private int IndexBlockEndNum
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mCurveBediInfo, 4, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveBediInfo[0 + +4 + i] = temp[i];
                    else mCurveBediInfo[0 + 4 + i] = 0x00;
                }
            }
        }

        /// <summary>纵坐标终止深度</summary>
        private double SEG2EndDepth
        {
            get
            {
                byte[] temp = new byte[8];
                // The SEG2 depths are doubles at mCurveBediInfo offsets 8 (end) and 16 (start),
                // mirroring the SEG1 layout in mCurveStartInfo.
                Array.Copy(mCurveBediInfo, 8, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToDouble(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mCurveBediInfo[8 + i] = temp[i];
                    else mCurveBediInfo[8 + i] = 0x00;
                }
            }
        }

        /// <summary>纵坐标起始深度</summary>
        private double SEG2StartDepth
        {
            get
            {
                byte[] temp = new byte[8];
                Array.Copy(mCurveBediInfo, 16, temp, 0, 8);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                return BitConverter.ToDouble(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 8; i++)
                {
                    if (i < temp.Length)
                        mCurveBediInfo[16 + i] = temp[i];
                    else mCurveBediInfo[16 + i] = 0x00;
                }
            }
        }

        /// <summary>纵坐标总数据点</summary>
        private int SEG2Num
        {
            get
            {
                byte[] temp = new byte[4];
                Array.Copy(mCurveBediInfo, 24, temp, 0, 4);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                // Int at mCurveBediInfo offset 24. Its buffer bytes are also where the SEG2
                // pointer table read at 0x2f4 begins.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                byte[] temp = BitConverter.GetBytes(value);
                if (ChangeBytes) temp = mBO.bytesChange(temp);
                for (int i = 0; i < 4; i++)
                {
                    if (i < temp.Length)
                        mCurveBediInfo[24 + i] = temp[i];
                    else mCurveBediInfo[24 + i] = 0x00;
                }
            }
        }

        #endregion

        #region 曲线索引信息的初始化操作

        /// <summary>
        /// 根据曲线的索引信息以及数据信息 初始化块索引信息包括，BLOCK的个数，  数据在第一个BLOCK中的偏移字节数 ，根据上述信息实现曲线数据的读取
        /// </summary>
        private void BeginIndexBlockIntialize()
        {
            #region 现获取从BLOCKNO=1(1-22)开始的数据，为获取偏移数据做准备

            // Level count over the depth span, rounded to nearest, plus 1.
            int BlockNum = (int)(Math.Abs((BotDepth - TopDepth) / Spacing) + 0.5) + 1;
            // Level index of the top depth, taken relative to IndexStartDepthNum.
            int BeginBlockNo = (int)(Math.Abs(TopDepth / Spacing) + 0.5) - IndexStartDepthNum;
            //求出跨度
            
            int tempoffset = BeginBlockNo * Samples * DataTypeLenght; 
            // Byte position of the top level modulo 4096, meaning where the curve starts inside
            // its first block. Example: top 1000, spacing 0.125, start level 7000, 1 sample of 4
            // bytes gives 1000 * 4 = 4000.
            int offset = tempoffset - (tempoffset /4096)*4096;
            // C# division truncates toward zero, so a negative position leaves a negative
            // remainder. Example: -100 becomes 3996 here.
            if (offset < 0) offset += 4096;
            //在第一个块中的开始字节偏移量
            
            DataBlockNum = (BlockNum * Samples * DataTypeLenght - 1 + offset) / 4096 + 1;
            // Replaced rather than appended to, so each call starts from an empty list.
            DataBlockPointList = new List<int>();
            // Same first-block offset as above, but without Abs and without the negative
            // correction. It gives the same value whenever the top level is at or above
            // IndexStartDepthNum.
            BeginBlockOffset = ((int)(TopDepth / Spacing + 0.5) - IndexStartDepthNum) * Samples * DataTypeLenght % 4096;
           
            #endregion

            #region 获取该曲线从开始到结束的BLOCKS块
            //获取从LOGLSIT中曲线基本数据  取出某块的数据块号，从而取出某BLOCK的数据偏移量
            if (IndexBlockFlag == 0)
            {
                //如果不是Seg2格式
                if (!IsSeg2Active)
                {

                    byte[] temp = new byte[4];
                    // Pointer count from the SEG1 start and end block numbers, capped by how many
                    // 4-byte entries fit after buffer offset 0x2d8 (728, which is mCurveStartInfo
                    // offset 24). A count of zero or less leaves the list empty.
                    int count = Math.Min(IndexEndBlockNum - IndexStartBlockNum + 1, (mBuffer.Length - 0x2d8) / 4);
                    for (int i = 0; i < count; i++)
                    {
                        Array.Copy(mBuffer, 0x2d8 + i * 4, temp, 0, 4);
                        if (ChangeBytes) temp = mBO.bytesChange(temp);
                        // Pointer to 1-based block number. Example: 20480 / 1024 + 1 = 21.
                        DataBlockPointList.Add(BitConverter.ToInt32(temp, 0)/(int)1024+1);
                    }
                }
                else
                {
                    byte[] temp = new byte[4];
                    // 0x2f4 is 732 + 24, the SEG2Num bytes of mCurveBediInfo. The count comes from
                    // the SEG2 fields IndexBlockStartNum and IndexBlockEndNum.
                    int count = Math.Min(IndexBlockEndNum - IndexBlockStartNum + 1, (mBuffer.Length - 0x2f4) / 4);
                    for (int i = 0; i < count; i++)
                    {
                        Array.Copy(mBuffer, 0x2f4 + i * 4, temp, 0, 4);
                        if (ChangeBytes) temp = mBO.bytesChange(temp);
                        DataBlockPointList.Add(BitConverter.ToInt32(temp, 0) / (int)1024 + 1);
                    }
                }
                // If the list holds DataBlockNum entries or fewer, it is kept whole.
                if (DataBlockNum < DataBlockPointList.Count)
                {
                    // The list ends at the curve's last block, so the entries beyond DataBlockNum
                    // are the blocks before the one holding TopDepth, and all of them are dropped.
                    DataBlockPointList.RemoveRange(0, DataBlockPointList.Count - DataBlockNum);
                }

            }
            //存在二级块索引信息的情况
            else
            {
                //获取该曲线的起始块开始到结束块那个的Block编号
                int MoveNum = (int)(TopDepth / Spacing + 0.5f) - IndexStartDepthNum;
                // Number of leading pointers to skip in the list built below, measured in
                // 4096-byte blocks from the start of the index. Example: MoveNum 10000, 100
                // samples, 4 bytes gives 4000000 / 4096 = 976; with IndexStartBlockNum 0 (for SEG2
                // IndexBlockStartNum), 976 entries are dropped.
                int ValidBlockNo = (int)(MoveNum * Samples * DataTypeLenght / 4096 - (IsSeg2Active ? IndexBlockStartNum : IndexStartBlockNum) * 1024);
                // The SEG1 and SEG2 branches differ only in which start/end fields give the count
                // and which buffer offset holds the pointers.
                if (!IsSeg2Active)
                {

                    // Each counted entry names one index block. The cap against the buffer length
                    // works as it does in the direct case.
                    int count = Math.Min(IndexEndBlockNum - IndexStartBlockNum + 1, (mBuffer.Length - 0x2d8) / 4);
                    //遍历所有的指向INDEXBLOCK的INFO文件描述符
                    for (int i = 0; i < count; i++)
                    {
                        byte[] temp = new byte[4];
                        Array.Copy(mBuffer, 0x2d8 + i * 4, temp, 0, 4);
                        if (ChangeBytes) temp = mBO.bytesChange(temp);
                        //得到该INFO的起始BLOCK号
                        int blocknum = BitConverter.ToInt32(temp, 0) / 1024 + 1;
                        // Reads the index block at byte offset (blocknum - 1) * 4096. Example:
                        // pointer 20480 gives block 21, which is read at offset 81920.
                        byte[] buffer = ClisControler.ReadCurveHeadInfoFrom(mFilename, (blocknum - 1) * 4096);
                       //从Index块中获取数据
                        for (int k = 0; k < 1024 && k < buffer.Length / 4; k++)
                        {
                            byte[] b = new byte[4];

                            // Each 4-byte entry is converted to a 1-based block number in the same
                            // way as the header pointers. At most 1024 entries, or fewer if the
                            // returned buffer is shorter, are appended per index block.
                            Array.Copy(buffer, k * 4, b, 0, 4);
                            if (ChangeBytes) b = mBO.bytesChange(b);
                            DataBlockPointList.Add(BitConverter.ToInt32(b, 0) / 1024 + 1);
                        }

                    }
                }
                //SEG2
                else
                {

                    // Same cap as in the SEG2 direct case, counted from 0x2f4 with the SEG2 start
                    // and end fields.
                    int count = Math.Min(IndexBlockEndNum - IndexBlockStartNum + 1, (mBuffer.Length - 0x2f4) / 4);

                    //遍历所有的指向INDEXBLOCK的INFO文件描述符
                    for (int i = 0; i < count; i++)
                    {
                        byte[] temp = new byte[4];
                        Array.Copy(mBuffer, 0x2f4+i*4, temp, 0, 4);
                        if (ChangeBytes) temp = mBO.bytesChange(temp);
                        //得到该INFO的起始BLOCK号
                        int blocknum =BitConverter.ToInt32(temp,0)/1024+1;
                        // The SEG2 branch takes its count from IndexBlockStartNum and
                        // IndexBlockEndNum. Like the SEG1 branch it reads all 1024 pointers of each
                        // index block, so the list lines up with the ValidBlockNo skip below.
                        byte[] buffer = ClisControler.ReadCurveHeadInfoFrom(mFilename, (blocknum - 1) * 4096);
                        //从Index块中获取数据
                        for (int k = 0; k < 1024 && k < buffer.Length / 4; k++)
                        {
                            byte[] b = new byte[4];

                            Array.Copy(buffer, k * 4, b, 0, 4);
                            if (ChangeBytes) b = mBO.bytesChange(b);
                            DataBlockPointList.Add(BitConverter.ToInt32(b, 0) / 1024 + 1);
                        }

                    }

                }

                // The skip is clamped to the list size. A negative ValidBlockNo removes nothing,
                // and one larger than the list empties it.
                DataBlockPointList.RemoveRange(0, Math.Max(0, Math.Min(ValidBlockNo, DataBlockPointList.Count)));
                // Keeps only the first DataBlockNum entries after the skip. When DataBlockNum is
                // at least the list size, the list is left as it is.
                if (DataBlockNum >= 0 && DataBlockNum < DataBlockPointList.Count)
                    DataBlockPointList.RemoveRange(DataBlockNum, (DataBlockPointList.Count - DataBlockNum));

            }
       
            #endregion
        }

        #endregion
    }


}
