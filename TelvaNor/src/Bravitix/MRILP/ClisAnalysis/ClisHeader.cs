/*
 * Reads the fixed-layout header of a clis file from a raw byte buffer and exposes its fields as
 * typed properties that decode on get and encode on set. The constructor copies ten fixed-offset
 * slices of the buffer into private arrays and sets a byte-order flag from buffer[2060]. It also
 * passes the whole buffer to ClisControler.ParserClisHeader to fill MrilpParam. Each property then
 * works only on its own slice. Text goes through Encoding.Default at a fixed byte width, times go
 * through BinaryOperater's string conversion, and numbers go through BitConverter, routed through
 * bytesChange whenever ChangeBytes is set. ClisMrilpParameter is the holder type for the parsed
 * result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;




using Bravitix.LoggingDataIO;

namespace Bravitix.MRILP.ClisAnalysis
{
    /// <summary>
    /// Holds private copies of the header slices, so edits made through the setters change only
    /// these arrays and never the buffer passed to the constructor.
    /// </summary>
    public class ClisHeader
    {
        /// <summary>
        /// Every numeric property consults this flag on each get and set, and the stored bytes stay
        /// in file order. Changing the flag after construction therefore makes the same bytes read
        /// back as different values.
        /// </summary>
        public bool ChangeBytes;

        /// <summary>
        /// Supplies the byte reordering (bytesChange) and the time string conversion (ParaTimeStr,
        /// DeParaTime) that the properties rely on.
        /// </summary>
        private BinaryOperater binOper = new BinaryOperater();

        // 声明文件头数据
        private byte[] binClisSign;   // clis文件标志
        /// <summary>
        /// The 180 bytes are six consecutive 30-byte text slots, read at offsets 0, 30, 60, 90, 120
        /// and 150 by the Name properties.
        /// </summary>
        private byte[] binNameInfo;   // 文件命名信息
        private byte[] binDpUnit;     // 深度单位
        /// <summary>
        /// Three 8-byte time slots: creation at offset 0, modification at 8 and logging at 16.
        /// </summary>
        private byte[] binFTime;     // 文件时间信息
        private byte[] binIndexName; // 索引曲线名称
        private byte[] binIndexUnit; // 索引曲线单位

        /// <summary>
        /// Raw 4-byte counts taken from buffer offsets 2048 and 2052, decoded by CurveNum and
        /// CurveHeaderNum.
        /// </summary>
        private byte[] bin_NumCurve;
        private byte[] bin_NumHead;

        /// <summary>
        /// Eight 4-byte integers at offsets 0 to 28, read by the BlockNum and Size properties. Its
        /// first byte is buffer[2060], the same byte that decides ChangeBytes.
        /// </summary>
        private byte[] binBpip;// 文件数据块信息
        /// <summary>
        /// Three 8-byte doubles: well top depth at 0, bottom depth at 8 and sampling interval at
        /// 16.
        /// </summary>
        private byte[] binBhip;

        private ClisOperater clisOper;

        /// <summary>
        /// Filled once in the constructor by ClisControler from the same buffer. No property here
        /// reads or updates it.
        /// </summary>
        public ClisMrilpParameter MrilpParam;

        /// <summary>
        /// The buffer needs at least 2808 bytes, because the last slice runs from 2784 to 2807. A
        /// buffer of 2060 bytes or fewer fails at the index check, and a shorter one fails in a
        /// later Array.Copy. A null buffer throws before anything is copied.
        /// </summary>
        public ClisHeader(byte[] buffer)
        {

            this.ChangeBytes = false;
            
            this.binClisSign = new byte[10];
            this.binNameInfo = new byte[180];
            this.binDpUnit = new byte[20];
            this.binFTime = new byte[24];
            this.binIndexName = new byte[36];
            this.binIndexUnit = new byte[1];
            this.bin_NumCurve = new byte[4];
            this.bin_NumHead = new byte[4];
            this.binBpip = new byte[32];
            this.binBhip = new byte[24];

            // The byte order is judged from one byte only, the first byte of the file-header block
            // number. If that byte is zero, every numeric field is passed through bytesChange
            // before decoding.
            if (buffer[2060] == 0)
                this.ChangeBytes = true;
            else
                this.ChangeBytes = false;

            // These offsets are absolute positions in the buffer. Text slices end at 1573, and the
            // gap between fields is never read.
            System.Array.Copy(buffer, 0 + 0, this.binClisSign, 0, this.binClisSign.Length);
            System.Array.Copy(buffer, 0 + 10, this.binNameInfo, 0, this.binNameInfo.Length);
            System.Array.Copy(buffer, 0 + 262, this.binDpUnit, 0, this.binDpUnit.Length);
            System.Array.Copy(buffer, 0 + 282, this.binFTime, 0, this.binFTime.Length);
            System.Array.Copy(buffer, 0 + 1529, this.binIndexName, 0, this.binIndexName.Length);
            System.Array.Copy(buffer, 0 + 1573, this.binIndexUnit, 0, this.binIndexUnit.Length);

            // Bytes 2056 to 2059 fall between the header count and binBpip and are not kept.
            System.Array.Copy(buffer, 0 + 2048, this.bin_NumCurve, 0, this.bin_NumCurve.Length);
            System.Array.Copy(buffer, 0 + 2052, this.bin_NumHead, 0, this.bin_NumHead.Length);
            System.Array.Copy(buffer, 0 + 2060, this.binBpip, 0, this.binBpip.Length);
            System.Array.Copy(buffer, 0 + 2784, this.binBhip, 0, this.binBhip.Length);
            
            // This runs after the slices are copied, but it works from the buffer itself, not from
            // those copies.
            this.MrilpParam = ClisControler.ParserClisHeader(buffer);
            
           
        }



        #region property members
        public string ClisSign
        {
            //文件的简单说明
            get { return System.Text.Encoding.Default.GetString(this.binClisSign); }
            // A fresh zero-filled array is allocated before copying, so a value shorter than 10
            // bytes leaves zero padding and a longer one is cut to 10 bytes. A null value throws
            // at ToCharArray.
            set
            {
                this.binClisSign = new byte[10];
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < Math.Min(this.binClisSign.Length, newValue.Length); i++)
                    this.binClisSign[i] = newValue[i];
            }
        }

        /// <summary>
        /// The getter returns all 30 bytes, so NUL padding written by the setter shows up as
        /// trailing '\0' characters in the string.
        /// </summary>
        public string NameCounty
        {
            //县
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 0, 30); }
            // Writes in place over the first 30 bytes of binNameInfo and zero-fills the rest of
            // the slot. Truncation counts encoded bytes, not characters, so the neighbouring slot
            // at offset 30 is never touched.
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[i] = newValue[i];
                    else
                        this.binNameInfo[i] = 0;
                }
            }
        }
        /// <summary>
        /// Same 30-byte read, write and zero-fill rule as NameCounty, applied to slot offset 30.
        /// NameArea, NameCompany, NameWell and NameField follow the same pattern at 60, 90, 120 and
        /// 150.
        /// </summary>
        public string NameCountry
        {
            //国家
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 30, 30); }
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[30 + i] = newValue[i];
                    else
                        this.binNameInfo[30 + i] = 0;
                }
            }
        }

        public string NameArea
        {
            //区域
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 60, 30); }
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[60 + i] = newValue[i];
                    else
                        this.binNameInfo[60 + i] = 0;
                }
            }
        }
        public string NameCompany
        {
            //公司
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 90, 30); }
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[90 + i] = newValue[i];
                    else
                        this.binNameInfo[90 + i] = 0;
                }
            }
        }
        public string NameWell
        {
            //井名
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 120, 30); }
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[120 + i] = newValue[i];
                    else
                        this.binNameInfo[120 + i] = 0;
                }
            }
        }
        public string NameField
        {
            //区块
            get { return System.Text.Encoding.Default.GetString(this.binNameInfo, 150, 30); }
            set
            {
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < 30; i++)
                {
                    if (i < newValue.Length)
                        this.binNameInfo[150 + i] = newValue[i];
                    else
                        this.binNameInfo[150 + i] = 0;
                }
            }
        }

        public string DepthUnit
        {
            //深度单位
            get
            {
                // Trim removes white space only, so any NUL bytes left by the 20-byte zero padding
                // stay in the returned text.
                return System.Text.Encoding.Default.GetString(this.binDpUnit).Trim();
            }
            set
            {
                this.binDpUnit = new byte[20];
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < Math.Min(this.binDpUnit.Length, newValue.Length); i++)
                    this.binDpUnit[i] = newValue[i];
            }
        }

        /// <summary>
        /// Decodes the first 8 bytes of binFTime as text and lets ParaTimeStr turn that text into a
        /// DateTime. The result depends entirely on that parser's handling of the stored string.
        /// </summary>
        public DateTime TimeCreate
        {
            //创建时间
            get
            {
                byte[] sTime = new byte[8];

                System.Array.Copy(this.binFTime, 0, sTime, 0, 8);

                return binOper.ParaTimeStr(System.Text.Encoding.Default.GetString(sTime));
            }
            set
            {
                // Only the first 8 bytes produced by DeParaTime are kept. A shorter result is
                // zero-padded, so writing never spills into the modification slot at offset 8.
                byte[] bytesTime = binOper.DeParaTime((DateTime)value);

                for (int i = 0; i < 8; i++)
                {
                    if (i < bytesTime.Length)
                        this.binFTime[i] = bytesTime[i];
                    else
                        this.binFTime[i] = 0;
                }
            }
        }

        /// <summary>
        /// Same 8-byte conversion as TimeCreate, applied to bytes 8 to 15.
        /// </summary>
        public DateTime TimeModify
        {
            //修改时间
            get
            {
                byte[] sTime = new byte[8];

                System.Array.Copy(this.binFTime, 8, sTime, 0, 8);

                return binOper.ParaTimeStr(System.Text.Encoding.Default.GetString(sTime));
            }
            set
            {
                byte[] bytesTime = binOper.DeParaTime((DateTime)value);

                for (int i = 0; i < 8; i++)
                {
                    if (i < bytesTime.Length)
                        this.binFTime[8 + i] = bytesTime[i];
                    else
                        this.binFTime[8 + i] = 0;
                }
            }
        }

        /// <summary>
        /// Same 8-byte conversion as TimeCreate, applied to bytes 16 to 23.
        /// </summary>
        public DateTime TimeLog
        {
            //录井时间
            get
            {
                byte[] sTime = new byte[8];

                System.Array.Copy(this.binFTime, 16, sTime, 0, 8);

                return binOper.ParaTimeStr(System.Text.Encoding.Default.GetString(sTime));
            }
            set
            {
                byte[] bytesTime = binOper.DeParaTime((DateTime)value);

                for (int i = 0; i < 8; i++)
                {
                    if (i < bytesTime.Length)
                        this.binFTime[16 + i] = bytesTime[i];
                    else
                        this.binFTime[16 + i] = 0;
                }
            }
        }

        /// <summary>
        /// Fixed 36-byte field. The setter reallocates it, zero-fills it, then truncates or pads
        /// the value the same way ClisSign does.
        /// </summary>
        public string IndexXame
        {
            //索引曲线名
            get { return System.Text.Encoding.Default.GetString(this.binIndexName); }
            set
            {
                this.binIndexName = new byte[36];
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < Math.Min(this.binIndexName.Length, newValue.Length); i++)
                    this.binIndexName[i] = newValue[i];
            }
        }
        /// <summary>
        /// Holds exactly one byte, so setting "m" or "mm" both store just the first encoded byte,
        /// and the getter returns a one-character string.
        /// </summary>
        public string IndexUnit
        {
            //索引曲线单位
            get { return System.Text.Encoding.Default.GetString(this.binIndexUnit); }
            set
            {
                this.binIndexUnit = new byte[1];
                byte[] newValue = System.Text.Encoding.Default.GetBytes(((string)value).ToCharArray());
                for (int i = 0; i < Math.Min(this.binIndexUnit.Length, newValue.Length); i++)
                    this.binIndexUnit[i] = newValue[i];
            }
        }

        /// <summary>
        /// Decodes the 4 raw bytes as an Int32, reordering them first when ChangeBytes is set.
        /// </summary>
        public int CurveNum
        {
            //文件中曲线的数量
            get
            {
                byte[] b = this.bin_NumCurve;
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                // Encodes with BitConverter's native order and then applies the same reordering
                // the getter undoes. A round trip of set then get therefore returns the value that
                // was written, whichever way ChangeBytes is set.
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                this.bin_NumCurve = b;
            }
        }
        public int CurveHeaderNum
        {
            //曲线头的数量
            get
            {
                byte[] b = this.bin_NumHead;
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                this.bin_NumHead = b;
            }
        }

        /// <summary>
        /// These are the very bytes that set ChangeBytes in the constructor. Writing a value here
        /// does not re-evaluate the flag.
        /// </summary>
        public int BlockNumFileHeader
        {
            //文件头数据块编号
            get
            {
                // Copies the 4-byte slice into a fresh array, so reordering for decoding never
                // alters binBpip itself.
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 0, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                // Writes only bytes 0 to 3 of binBpip and leaves the other seven integers
                // untouched. The sibling setters below write their own 4-byte offsets in the same
                // way.
                Array.Copy(b, 0, this.binBpip, 0, 4);
            }
        }

        /// <summary>
        /// Integer at binBpip offset 4. BlockNumDataBegin, BlockNumDataEnd, HeaderSize, FreeSize,
        /// BlockNumCurveHeader and CurveHeaderSize follow at offsets 8, 12, 16, 20, 24 and 28.
        /// </summary>
        public int BlockNumFreeIndex
        {
            //空白数据索引块编号
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 4, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 4, 4);
            }
        }

        public int BlockNumDataBegin
        {
            //测量数据起始块编号
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 8, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 8, 4);
            }
        }

        public int BlockNumDataEnd
        {
            //测量数据终止块编号
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 12, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 12, 4);
            }
        }



        public int HeaderSize
        {
            //文件头标长度
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 16, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 16, 4);
            }
        }

        public int FreeSize
        {
            //空白长度
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 20, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 20, 4);
            }
        }

        public int BlockNumCurveHeader
        {
            //曲线头数据块编号
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 24, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 24, 4);
            }
        }

        public int CurveHeaderSize
        {
            //曲线头标长度
            get
            {
                byte[] b = new byte[4];
                Array.Copy(this.binBpip, 28, b, 0, 4);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToInt32(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes(value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBpip, 28, 4);
            }
        }

        /// <summary>
        /// Reads 8 bytes as a double, applying the same byte-order rule as the integer fields.
        /// WellBotDepth does the same at offset 8.
        /// </summary>
        public double WellTopDepth
        {
            //井顶深度
            get
            {
                byte[] b = new byte[8];
                Array.Copy(this.binBhip, 0, b, 0, 8);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToDouble(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes((double)value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBhip, 0, 8);
            }
        }

        public double WellBotDepth
        {
            //井底深度
            get
            {
                byte[] b = new byte[8];
                Array.Copy(this.binBhip, 8, b, 0, 8);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                return BitConverter.ToDouble(b, 0);
            }
            set
            {
                byte[] b = BitConverter.GetBytes((double)value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBhip, 8, 8);
            }
        }

        /// <summary>
        /// Reads the sampling interval from binBhip offset 16. Any stored value above 1 is reported
        /// as 1.
        /// </summary>
        public double WellSpacing
        {
            //采样间隔
            get
            {
                // This starting value is always overwritten by the decoded double before it is
                // used.
                double sS = 1;

                byte[] b = new byte[8];
                Array.Copy(this.binBhip, 16, b, 0, 8);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                sS = BitConverter.ToDouble(b, 0);

                // Worked examples: a stored 0.125 comes back as 0.125, 1 stays 1, and 2.5 comes
                // back as 1. Zero and negative values pass through unchanged.
                return sS > 1 ? 1 : sS;
            }
            set
            {
                // The setter stores the value as given, without the cap of 1. After setting 2.5,
                // the bytes hold 2.5 but the getter still returns 1.
                byte[] b = BitConverter.GetBytes((double)value);
                if (this.ChangeBytes) b = binOper.bytesChange(b);
                Array.Copy(b, 0, this.binBhip, 16, 8);
            }
        }
        #endregion
    }
    /// <summary>
    /// Plain data holder filled by the header parser and exposed through ClisHeader.MrilpParam. Its
    /// meaning comes from that parser, not from this type.
    /// </summary>
    public class ClisMrilpParameter
    {
        public bool Right;
        public int NoG;
        public List<float> TWList;
        public List<float> TEList;
        public List<int> NoEchoList;
        public float GROFFSET;
        public float MROFFSET;
        /// <summary>
        /// Starts with the flag false, counts and offsets at zero, and empty lists. The lists are
        /// never null, so callers can Add to them or enumerate them without checks.
        /// </summary>
        public ClisMrilpParameter()
        {
            this.Right = false;
            this.NoG = 0;
            this.TWList = new List<float>();
            this.TEList = new List<float>();
            this.NoEchoList = new List<int>();
            this.GROFFSET = 0;
            this.MROFFSET = 0;
        }
    }
}
