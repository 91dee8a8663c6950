/*
 * Reads a block-structured well-log file in which everything is addressed in 4096-byte blocks
 * numbered from 1. ReadBlockGB0 loads one block at a time into the shared GB0Header buffer, and
 * every parser then reads that buffer at fixed offsets. After XTFWorkInit opens the file, XTFScan
 * must run. It parses block 1 first, because that sets TypeSysData, which every later integer and
 * float decode passes to NMRDataExchangeUtil together with CodeHost. It then fills the 512-slot
 * xtfCurveList from blocks 3 to 7, the well site from block 8 and each curve's own header block,
 * and builds WellInfShow. GetCurveFloatValue or GetCurveValueBytes then pull one curve's samples,
 * and XTFWorkOver closes the stream.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Bravitix.LoggingDataIO.XTFIO
{
    /// <summary>
    /// All public readers assume XTFScan has already filled xtfCurveList and TypeSysData for the
    /// stream that is currently open.
    /// </summary>
    public class XTFIO
    {
        /// <summary>
        /// Shared by every read; it stays null until OpenMFil or CreateMFil runs, and CloseMFil
        /// resets it to null so that another file can be opened.
        /// </summary>
        private System.IO.FileStream mFileStream = null;
        /// <summary>
        /// Set by XTFWorkInit or CreateMFil, and read only to put the file name into WellInfShow.
        /// </summary>
        private string mFileName = "";//	文件名

        /// <summary>
        /// Read from block 1 and rejected if negative or above xtfCurveList.Length (512), so loops
        /// bounded by it stay inside the array.
        /// </summary>
        public int NumOfCurve;//曲线总个数
        /// <summary>
        /// Read from the header next to NumOfCurve, but not range-checked.
        /// </summary>
        public int NumOfCurveMx;//曲线个数最大值
        /// <summary>
        /// Incremented once per name match in SetCurveSelectFlagByFile; only the constructor sets
        /// it back to zero.
        /// </summary>
        public int NumSelectCurve;//已选曲线的个数

        /// <summary>
        /// Taken from a single byte of block 1 and passed, with CodeHost, to every
        /// NMRDataExchangeUtil decode, so nothing can be decoded before CloseTapeMark sets it.
        /// </summary>
        private int TypeSysData;//数据字节顺序格式（=1:高字节在前，=3:低字节在前）

        /// <summary>
        /// Set to 1 by the constructor and by XTFWorkInit; it is never read from the file.
        /// </summary>
        public int CodeHost;//主机码（=1:IBM，=2:DEC，=3:SUN）
        /// <summary>
        /// 二级索引表（XTFCurve类型为: 曲线类）
        /// </summary>
        public XTFCurve[] xtfCurveList;
        /// <summary>
        /// XTFWellSite类型
        /// </summary>
        public XTFWellSite xtfWellSite;

        /// <summary>
        /// Built by GetXTFWellInf at the end of XTFScan and extended by GetDecodeCurveShowInf.
        /// </summary>
        public string WellInfShow;
        /// <summary>
        /// Composed in XTFScan from TypeSysData, CodeHost and a fixed 100 joined by underscores,
        /// e.g. 1_1_100.
        /// </summary>
        public string DataSystemCode;
        /// <summary>
        /// Size of every block; all file positions are multiples of it, and block n starts at (n -
        /// 1) * 4096.
        /// </summary>
        private static int BlockHeaderLength=4096;
        /// <summary>
        /// Holds the most recently read block. Each ReadBlockGB0 call replaces it with a new array,
        /// so a parser must finish with one block before reading the next.
        /// </summary>
        private byte[] GB0Header;
        /// <summary>
        /// Index of the first empty product entry in block 1; it keeps its previous value when all
        /// 20 entries are filled.
        /// </summary>
        private int mFileInfoMax;
        /// <summary>
        /// Up to 20 product names from block 1, kept in parallel with FirstBlockOfProduct and
        /// NumBlockOfProduct.
        /// </summary>
        private string[] FileInfoName;
        /// <summary>
        /// Starting block and block count of each product entry, stored at the same index as its
        /// name.
        /// </summary>
        private int[] FirstBlockOfProduct;
        private int[] NumBlockOfProduct;

        /// <summary>
        /// 打开XTF文件
        /// </summary>
        /// <param name="filename"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void XTFWorkInit(string filename)
        {
            this.CodeHost = 1;
            // If a stream is already open, OpenMFil keeps it while mFileName below still takes the
            // new name, so XTFWorkOver must be called before another file is opened.
            this.OpenMFil(filename);
            mFileName = filename;
        }

        /// <summary>
        /// 建立XTF文件
        /// </summary>
        /// <param name="filename"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateXTFInit(string filename)
        {
            // FileMode.Create truncates an existing file of that name; unlike XTFWorkInit, this
            // leaves CodeHost unchanged.
            this.CreateMFil(filename);
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void XTFWorkOver()
        {
            // Does nothing when no stream is open.
            this.CloseMFil();
        }

        /// <summary>
        /// 读取对象的曲线信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void XTFScan()
        {
            //==== 读第1块（文件信息头块）====//
            this.CloseTapeMark();

            //==== 读第3块（曲线助记符）====//
            this.ReadCurveMnemonic();

            //==== 读第4块（曲线头块号、深度点数）====//
            this.ReadTotalCurves();

            //==== 读第5块（曲线维数、各维元素数）====//
            this.ReadCurveDimAndBaseUnits();

            //==== 读第6块（曲线索引）====//
            this.ReadCurveIndex();

            //==== 读第7块（曲线间距）====//
            this.ReadCurveInterval();

            //==== 读第8块（井场信息）====//
            this.ReadWellSiteInf();

            //==== 读曲线信息（单位、描述）====//
            this.DataSystemCode = TypeSysData.ToString() + "_" + CodeHost.ToString() + "_100";
            // Each listed curve's own header block is read after all the table blocks, so its
            // values override the table ones; curves at or beyond NumOfCurve keep only the table
            // data.
            for (int i = 0; i < NumOfCurve; i++)
            {
                this.ReadCurveHeaderBlock(i);

                // Samples is the product of the first Dimension element counts, e.g. Dimension 2
                // with counts 1 and 64 gives 64 values per level; a Dimension of 0 leaves it at 1.
                xtfCurveList[i].Samples = 1;
                for (int j = 0; j < xtfCurveList[i].Dimension; j++)
                {
                    // checked throws OverflowException if the product exceeds int range.
                    xtfCurveList[i].Samples = checked(xtfCurveList[i].Samples * xtfCurveList[i].ElementOfDim[j]);
                }
            }
            // Needs xtfWellSite from block 8 and mFileName, both of which are set before this
            // point.
            GetXTFWellInf();
        }

        /// <summary>
        /// 打开对象文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenMFil(string a)
        {
            if (mFileStream == null)
            {
                // The stream is opened read-only, so only the reading methods can use it.
                mFileStream = new FileStream(a, System.IO.FileMode.Open, FileAccess.Read);
            }
        }

        /// <summary>
        /// 创建XTF文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateMFil(string a)
        {
            if (mFileStream == null)
            {
                // Unlike OpenMFil, this opens with ReadWrite access, so the same stream can be
                // written and read back.
                mFileStream = new FileStream(a, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                mFileName = a;
            }
        }

        /// <summary>
        /// 关闭对象文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseMFil()
        {
            if (mFileStream == null)
                return;
            mFileStream.Close();
            // Clearing the field lets OpenMFil or CreateMFil open a new stream afterwards.
            mFileStream = null;
        }

        /// <summary>
        /// 读第1块 文件信息头块
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseTapeMark()
        {
            // Block 1 holds the byte-order code, the curve counts and a table of up to 20 product
            // entries of 16 bytes each starting at 0x400. Each entry has an 8-character name, a
            // first-block number at +8 and a block count at +12.
            ReadBlockGB0(1);
            // Stored before any multi-byte field is decoded, because every ReadXTF call below
            // depends on it.
            TypeSysData = GB0Header[0x3B4];
            byte[] szValue = new byte[4];
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x3E4 + i];
            NumOfCurve = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);
            // The upper bound is the 512 slots allocated in the constructor; a larger count would
            // make XTFScan and GetDecodeCurveShowInf index past the array.
            if (NumOfCurve < 0 || NumOfCurve > xtfCurveList.Length)
                throw new InvalidDataException("Invalid curve count in XTF file header.");
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x3E8 + i];
            NumOfCurveMx = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

            // Entry i starts at 0x400 + 16 * i; e.g. entry 2 has its name at 0x420, its first
            // block at 0x428 and its block count at 0x42C.
            for (int i = 0; i < 20; i++)
            {
                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 0x400 + 0x008 + i * 16];
                FirstBlockOfProduct[i] = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 0x400 + 0x00C + i * 16];
                NumBlockOfProduct[i] = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

                // An entry whose first block and count are both zero ends the table. Its name is
                // not stored, and the entries after it are not read.
                if (NumBlockOfProduct[i] == 0 && FirstBlockOfProduct[i] == 0)
                {
                    mFileInfoMax = i;
                    break;
                }

                string tmp = "";
                for (int k = 0; k < 8; k++)
                    tmp += ((char)GB0Header[k + 0x400 + i * 16]).ToString();
                FileInfoName[i] = tmp.Trim();
            }
        }

        /// <summary>
        /// 读第3块 曲线助记符
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCurveMnemonic()
        {
            // Block 3 holds 512 names of 8 bytes each, exactly filling the 4096-byte block; curve
            // i's name starts at 8 * i.
            ReadBlockGB0(3);
            string tmp;
            for (int i = 0; i < 512; i++)
            {
                // All 512 XTFCurve objects are created here, so this must run before the other
                // table readers, which assign into the same slots.
                xtfCurveList[i] = new XTFCurve();
                tmp = "";
                for (int j = 0; j < 8; j++)
                    tmp += ((char)GB0Header[j + i * 8]).ToString();
                // Provisional: ReadCurveHeaderBlock later overwrites Name for the first NumOfCurve
                // curves.
                xtfCurveList[i].Name = tmp.Trim();
            }
        }

        /// <summary>
        /// 读第4块 曲线存储块号，数据级数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadTotalCurves()
        {
            // Block 4 stores header block numbers in its first half and level counts in its second
            // half from 0x800. Within each half, the 8 bytes at 8 * i hold curve i in the first
            // four bytes and curve i + 256 in the last four.
            ReadBlockGB0(4);
            byte[] szValue = new byte[4];
            for (int i = 0; i < 256; i++)
            {
                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i];
                xtfCurveList[i].CurveHeaderBlockNo = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 4];
                // For example, curve 300 (i = 44) has its block number at bytes 356 to 359 and its
                // level count at 0x800 + 356, that is bytes 2404 to 2407.
                xtfCurveList[i + 256].CurveHeaderBlockNo = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 0x0800];
                // For the first NumOfCurve curves, this count is later replaced by the value from
                // the curve's own header block.
                xtfCurveList[i].NumLev = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 4 + 0x0800];
                xtfCurveList[i + 256].NumLev = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);
            }
        }

        /// <summary>
        /// 读第5块 曲线信息维数，三维数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCurveDimAndBaseUnits()
        {
            // Block 5 uses 2-byte values. The first half holds Dimension and ElementOfDim[0], and
            // the second half from 0x800 holds ElementOfDim[1] and ElementOfDim[2]. As in block 4,
            // each 8-byte group holds curve i in its first four bytes and curve i + 256 in its
            // last four.
            ReadBlockGB0(5);
            byte[] szValue = new byte[2];
            for (int i = 0; i < 256; i++)
            {
                szValue[0] = GB0Header[0x00 + 8 * i];
                szValue[1] = GB0Header[0x01 + 8 * i];
                // XTFScan multiplies the first Dimension entries of ElementOfDim to get Samples,
                // so these values set the number of samples per level.
                xtfCurveList[i].Dimension = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x02 + 8 * i];
                szValue[1] = GB0Header[0x03 + 8 * i];
                xtfCurveList[i].ElementOfDim[0] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x04 + 8 * i];
                szValue[1] = GB0Header[0x05 + 8 * i];
                xtfCurveList[i + 256].Dimension = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x06 + 8 * i];
                szValue[1] = GB0Header[0x07 + 8 * i];
                xtfCurveList[i + 256].ElementOfDim[0] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x00 + 8 * i + 0x0800];
                szValue[1] = GB0Header[0x01 + 8 * i + 0x0800];
                xtfCurveList[i].ElementOfDim[1] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x02 + 8 * i + 0x0800];
                szValue[1] = GB0Header[0x03 + 8 * i + 0x0800];
                xtfCurveList[i].ElementOfDim[2] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x04 + 8 * i + 0x0800];
                szValue[1] = GB0Header[0x05 + 8 * i + 0x0800];
                xtfCurveList[i + 256].ElementOfDim[1] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);

                szValue[0] = GB0Header[0x06 + 8 * i + 0x0800];
                szValue[1] = GB0Header[0x07 + 8 * i + 0x0800];
                xtfCurveList[i + 256].ElementOfDim[2] = NMRDataExchangeUtil.ReadXTFUInt16(szValue, this.TypeSysData, this.CodeHost);
            }
        }

        /// <summary>
        /// 读第6块 读曲线信息序号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCurveIndex()
        {
            // Block 6 holds 4-byte floats: IndexStart in the first half and IndexEnd from 0x800,
            // with the same i and i + 256 pairing as blocks 4 and 5.
            ReadBlockGB0(6);
            byte[] szValue = new byte[4];
            for (int i = 0; i < 256; i++)
            {
                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i];
                xtfCurveList[i].IndexStart = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 4];
                xtfCurveList[i + 256].IndexStart = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 0x0800];
                xtfCurveList[i].IndexEnd = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 4 + 0x0800];
                xtfCurveList[i + 256].IndexEnd = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            }
        }

        /// <summary>
        /// 读第7块 曲线信息间距
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCurveInterval()
        {
            // Block 7 holds IndexSpacing floats in its first half. The second half from 0x800
            // stores four single-byte codes per curve, curve i at 8 * i and curve i + 256 at 8 * i
            // + 4; single bytes need no byte-order conversion.
            ReadBlockGB0(7);
            byte[] szValue = new byte[4];
            for (int i = 0; i < 256; i++)
            {
                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i];
                xtfCurveList[i].IndexSpacing = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

                for (int j = 0; j < 4; j++)
                    szValue[j] = GB0Header[j + 8 * i + 4];
                xtfCurveList[i + 256].IndexSpacing = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

                // TypeCurve decides how many trailing blocks GetPacketCurveHeaderBytes returns:
                // codes 4 and 5 return data, any other code returns none.
                xtfCurveList[i].TypeCurve = GB0Header[0x00 + 8 * i + 0x0800];
                // TypeData selects the sample encoding used by GetCurveValueBytes and by the
                // switch in GetCurveFloatValue.
                xtfCurveList[i].TypeData = GB0Header[0x01 + 8 * i + 0x0800];
                xtfCurveList[i].TypeHorIndex = GB0Header[0x02 + 8 * i + 0x0800];
                xtfCurveList[i].TypeVerIndex = GB0Header[0x03 + 8 * i + 0x0800];

                xtfCurveList[i + 256].TypeCurve = GB0Header[0x04 + 8 * i + 0x0800];
                xtfCurveList[i + 256].TypeData = GB0Header[0x05 + 8 * i + 0x0800];
                xtfCurveList[i + 256].TypeHorIndex = GB0Header[0x06 + 8 * i + 0x0800];
                xtfCurveList[i + 256].TypeVerIndex = GB0Header[0x07 + 8 * i + 0x0800];
            }

        }

        /// <summary>
        /// 读第8块 井场信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadWellSiteInf()
        {
            // Block 8 is parsed as fixed-width text fields, e.g. Well at bytes 8 to 87 and Field
            // at 88 to 167, followed by seven consecutive 4-byte floats from 0x400.
            ReadBlockGB0(8);
            string tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i]).ToString();
            xtfWellSite.WSI = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 80; i++)
                tmp += ((char)GB0Header[i + 8]).ToString();
            xtfWellSite.Well = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 80; i++)
                tmp += ((char)GB0Header[i + 88]).ToString();
            xtfWellSite.Field = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 80; i++)
                tmp += ((char)GB0Header[i + 168]).ToString();
            xtfWellSite.Company = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 32; i++)
                tmp += ((char)GB0Header[i + 248]).ToString();
            xtfWellSite.Country = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 32; i++)
                tmp += ((char)GB0Header[i + 280]).ToString();
            xtfWellSite.County = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 16; i++)
                tmp += ((char)GB0Header[i + 312]).ToString();
            xtfWellSite.State = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 328]).ToString();
            // OperTable is shown as the instrument line in WellInfShow.
            xtfWellSite.OperTable = tmp.Trim();
            byte[] szValue = new byte[4];
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i];
            xtfWellSite.Latitude = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 4];
            xtfWellSite.Longitude = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 8];
            xtfWellSite.KellyBushing = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 12];
            xtfWellSite.DerrickFloor = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 16];
            xtfWellSite.Elevation = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 20];
            xtfWellSite.MagneticDeclination = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 24];
            xtfWellSite.ECC = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
        }

        /// <summary>
        /// 读曲线信息块
        /// </summary>
        /// <param name="a"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCurveHeaderBlock(int a)
        {
            // Reads the curve's own header block, whose number came from block 4. A block number
            // of 0 would give a negative Position, which FileStream rejects by throwing.
            ReadBlockGB0(xtfCurveList[a].CurveHeaderBlockNo);
            string tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i]).ToString();
            // Overwrites the name read from block 3, so the per-curve header takes precedence.
            xtfCurveList[a].Name = tmp.Trim();
            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 8]).ToString();
            // Unit has no table counterpart; this block is its only source, and it appears in the
            // curve listing.
            xtfCurveList[a].Unit = tmp.Trim();

            tmp = "";
            string Description;
            for (int i = 0; i < 24; i++)
                tmp += ((char)GB0Header[i + 0x010]).ToString();
            Description = tmp.Trim();

            tmp = "";
            string DatumInfo;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x028]).ToString();
            DatumInfo = tmp.Trim();

            tmp = "";
            string UserDefInfo;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x030]).ToString();
            UserDefInfo = tmp.Trim();

            tmp = "";
            string APIInfo;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x038]).ToString();
            APIInfo = tmp.Trim();

            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x040]).ToString();
            xtfCurveList[a].IndexUnit = tmp.Trim();

            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x048]).ToString();
            xtfCurveList[a].TimeIncrementUnit = tmp.Trim();

            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x050]).ToString();
            xtfCurveList[a].StartTimeUnit = tmp.Trim();

            tmp = "";
            string StartDepthUnit;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x058]).ToString();
            StartDepthUnit = tmp.Trim();

            tmp = "";
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x060]).ToString();
            xtfCurveList[a].StationaryDepthUnit = tmp.Trim();

            tmp = "";
            string NumLevUnit;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x068]).ToString();
            NumLevUnit = tmp.Trim();

            tmp = "";
            string LevValueUnit;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x070]).ToString();
            LevValueUnit = tmp.Trim();

            tmp = "";
            string OffsetDepthRefUnit;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x078]).ToString();
            OffsetDepthRefUnit = tmp.Trim();

            tmp = "";
            string LogReference;
            for (int i = 0; i < 24; i++)
                tmp += ((char)GB0Header[i + 0x080]).ToString();
            LogReference = tmp.Trim();

            tmp = "";
            string LogFlag;
            for (int i = 0; i < 8; i++)
                tmp += ((char)GB0Header[i + 0x098]).ToString();
            LogFlag = tmp.Trim();

            tmp = "";
            string TaperMark;
            for (int i = 0; i < 48; i++)
                tmp += ((char)GB0Header[i + 0x0A0]).ToString();
            TaperMark = tmp.Trim();

            tmp = "";
            for (int i = 0; i < 4; i++)
                tmp += ((char)GB0Header[i + 0x0E0]).ToString();
            // NameLIS is a 4-character field at 0xE0.
            xtfCurveList[a].NameLIS = tmp.Trim();

            tmp = "";
            string Undefined;
            for (int i = 0; i < 16; i++)
                tmp += ((char)GB0Header[i + 0x0E8]).ToString();
            Undefined = tmp.Trim();

            byte[] szValue = new byte[4];
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i];
            // IndexStart, IndexEnd and IndexSpacing replace the values read from blocks 6 and 7.
            xtfCurveList[a].IndexStart = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 4];
            xtfCurveList[a].IndexEnd = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 8];
            xtfCurveList[a].IndexSpacing = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 12];
            double StartDepth = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 16];
            double NumLev = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 20];
            double LevValue = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 24];
            xtfCurveList[a].TimeIncrement = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 28];
            xtfCurveList[a].StartTime = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 32];
            xtfCurveList[a].StationaryDepth = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[0x0400 + i + 0x40];
            // OffsetDepthRef sits at 0x440, after a gap that follows the float run ending at
            // 0x423.
            xtfCurveList[a].OffsetDepthRef = NMRDataExchangeUtil.ReadXTFfloat(szValue, this.TypeSysData, this.CodeHost);

            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[i + 0x0810];
            // Number of blocks the header occupies; GetCurveValueBytes skips that many blocks
            // after CurveHeaderBlockNo to reach the samples.
            xtfCurveList[a].NumCurveHeaderBlock = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[i + 0x0814];
            // GetPacketCurveHeaderBytes uses this as the anchor for its read.
            xtfCurveList[a].CurveLastBlockNo = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);
            for (int i = 0; i < 4; i++)
                szValue[i] = GB0Header[i + 0x081C];
            // Replaces the level count from block 4; together with Samples, it fixes how many
            // values GetCurveFloatValue returns.
            xtfCurveList[a].NumLev = NMRDataExchangeUtil.ReadXTFUInt32(szValue, this.TypeSysData, this.CodeHost);
        }

        /// <summary>
        /// 将GB0块数据读入缓存
        /// </summary>
        /// <param name="a"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadBlockGB0(int a)
        {
            // The reader is not disposed, because disposing a BinaryReader also closes its base
            // stream, which later block reads still need.
            BinaryReader binaryReader = new BinaryReader(mFileStream);
            // Blocks are numbered from 1, so block 1 is at offset 0 and block 8 at 7 * 4096 =
            // 28672; the long cast keeps large block numbers from overflowing int.
            binaryReader.BaseStream.Position = ((long)a - 1) * BlockHeaderLength;
            // ReadBytes returns a new array and returns fewer than 4096 bytes if the end of the
            // file comes first.
            GB0Header = binaryReader.ReadBytes(BlockHeaderLength);
        }

        /// <summary>
        /// 获得曲线数据内容块
        /// </summary>
        /// <param name="NoCurve"></param>
        /// <param name="ValueBytes"></param>
        /// <param name="LenValueBytes"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCurveValueBytes(int NoCurve, ref byte[] ValueBytes, ref int LenValueBytes)
        {
            // Computes the byte length as levels times samples per level times bytes per value,
            // and reads it in one piece starting at the block right after the curve's header
            // blocks.
            int TypeData = xtfCurveList[NoCurve].TypeData;
            // For example, NumLev 1000, Samples 1 and a 4-byte code give 4000 bytes; doing the
            // arithmetic in long avoids int overflow before the bound check.
            long lenTotal = (long)xtfCurveList[NoCurve].NumLev * xtfCurveList[NoCurve].Samples * NMRDataExchangeUtil.LenOfXTFCode(TypeData);
            // With CurveHeaderBlockNo 10 and NumCurveHeaderBlock 2, this is (10 + 2 - 1) * 4096 =
            // 45056, the start of block 12.
            long position = ((long)xtfCurveList[NoCurve].CurveHeaderBlockNo + xtfCurveList[NoCurve].NumCurveHeaderBlock - 1) * BlockHeaderLength;
            // Rejects negative sizes or positions and any read running past the end of the file;
            // Math.Max means a start beyond the end allows only a zero length.
            if (lenTotal < 0 || position < 0 || lenTotal > Math.Max(0L, mFileStream.Length - position))
                throw new InvalidDataException("Curve data size exceeds XTF file length.");
            // Whatever value the caller passed in LenValueBytes is ignored and replaced.
            LenValueBytes = (int)lenTotal;
            BinaryReader binaryReader = new BinaryReader(mFileStream);
            binaryReader.BaseStream.Position = position;
            ValueBytes = binaryReader.ReadBytes(LenValueBytes);
            // Rearranges the bytes in place according to the value type, TypeSysData and CodeHost
            // before they are returned.
            NMRDataExchangeUtil.XTFBytesExchange(ref ValueBytes, LenValueBytes, TypeData, this.TypeSysData, this.CodeHost);
        }

        /// <summary>
        /// Decodes one curve into floats by reading the converted bytes through GetCurveValueBytes
        /// and interpreting them according to TypeData. Values is written in place and never
        /// allocated here, so the caller must pass an array of at least NumLev times Samples
        /// entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCurveFloatValue(int NoCurve, ref float[] Values, ref int NumValues)
        {
            int TypeData = xtfCurveList[NoCurve].TypeData;

            // checked throws OverflowException instead of wrapping when the count exceeds int
            // range.
            NumValues = checked(xtfCurveList[NoCurve].NumLev * xtfCurveList[NoCurve].Samples);

            // Only an initial value; GetCurveValueBytes replaces it with the length it actually
            // reads.
            int LenValueBytes = checked(NumValues * NMRDataExchangeUtil.LenOfXTFCode(TypeData));

            byte[] tempValue = null;

            GetCurveValueBytes(NoCurve, ref tempValue, ref LenValueBytes);

            MemoryStream memStrm = new MemoryStream(tempValue);
            BinaryReader binStrm = new BinaryReader(memStrm);
            // BinaryReader always decodes little-endian, so these reads rely on XTFBytesExchange
            // having arranged the bytes in that order.
            switch (TypeData)
            {
                case (int)TypeOfXTFCode.IEEE2BYTE://int16 short 等同使用这个类型
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = binStrm.ReadInt16();
                    break;
                case (int)TypeOfXTFCode.CHAR://3 
                    // One byte per value, taken straight from the array without the reader.
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = tempValue[i];
                    break;
                case (int)TypeOfXTFCode.IEEE4BYTE://4 IEEE FLOAT 等同于float等4个字节类型的数
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = binStrm.ReadSingle();
                    break;
                case (int)TypeOfXTFCode.NMR://对应CHAR类型
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = tempValue[i];
                    break;
                case (int)TypeOfXTFCode.IEEE8BYTE://对应double 
                    // Doubles are narrowed to float, so any precision beyond float's roughly seven
                    // digits is lost.
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = (float)binStrm.ReadDouble();
                    break;
                case (int)TypeOfXTFCode.UINT16://对应ushort 
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = binStrm.ReadUInt16();
                    break;
                case (int)TypeOfXTFCode.INT32://对应 int32 
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = binStrm.ReadInt32();
                    break;
                case (int)TypeOfXTFCode.UINT32://对应  uint32
                    // UInt32 values above 2^24 are rounded to the nearest float that can be
                    // represented.
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = binStrm.ReadUInt32();
                    break;
                // Unknown codes are read as one unsigned byte per value; LenOfXTFCode has already
                // decided how many bytes were read for them.
                default:
                    for (int i = 0; i < NumValues; i++)
                        Values[i] = tempValue[i];
                    break;
            }
        }

        /// <summary>
        /// 获得最后第7p+1数据块的头部字节
        /// </summary>
        /// <param name="NoCurve"></param>
        /// <param name="ValueBytes"></param>
        /// <param name="LenValueBytes"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetPacketCurveHeaderBytes(int NoCurve, out byte[] ValueBytes, out int LenValueBytes)
        {
            // Returns a fixed run of blocks after the curve's last block: TypeCurve 4 gives 8
            // blocks (32768 bytes) and TypeCurve 5 gives 6 blocks (24576 bytes). Any other type
            // yields a one-byte array holding 0, with a length of 0.
            LenValueBytes = 0;
            if (xtfCurveList[NoCurve].TypeCurve == 4)
                LenValueBytes = 8 * BlockHeaderLength;
            if (xtfCurveList[NoCurve].TypeCurve == 5)
                LenValueBytes = 6 * BlockHeaderLength;
            // One extra leading byte is reserved for the type code.
            ValueBytes = new byte[LenValueBytes + 1];
            if (LenValueBytes > 0)
            {
                BinaryReader binaryReader = new BinaryReader(mFileStream);
                // There is no -1 here, unlike ReadBlockGB0, so with 1-based numbering the read
                // starts at block CurveLastBlockNo + 1.
                binaryReader.BaseStream.Position = (long)xtfCurveList[NoCurve].CurveLastBlockNo * BlockHeaderLength;
                byte[] tempValue = binaryReader.ReadBytes(LenValueBytes);
                byte typecode = (byte)xtfCurveList[NoCurve].TypeCurve;
                for (int i = 0; i < LenValueBytes; i++)
                {
                    // Unlike GetCurveValueBytes, these bytes are returned without byte-order
                    // conversion.
                    ValueBytes[i + 1] = tempValue[i];
                }
                ValueBytes[0] = typecode;

                // The reported length includes the type byte, e.g. 32769 for type 4.
                LenValueBytes = LenValueBytes + 1;
            }
        }

        /// <summary>
        /// 获得XTF井场信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetXTFWellInf()
        {
            // Each line is built by appending a padded template, inserting the value 15 characters
            // into it, then trimming the whole text and appending " \n". Each template's label
            // plus padding is exactly 15 characters, so the value lands just before the template's
            // newline, and the trim then drops that newline.
            int tmpLength = 0;

            this.WellInfShow = "信息读入成功:        \n ";

            // With tmpLength at 0, the file name goes in at index 15, right after the 7-character
            // label and its eight spaces.
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.mFileName);
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
            // tmpLength marks where the next template starts, so each insert index is relative to
            // its own line.
            tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "井     号:       \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.xtfWellSite.Well);
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
            tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "油     田:       \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.xtfWellSite.Field);
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
            tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "测井公司：          \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.xtfWellSite.Company);
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
            tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "仪     器:       \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.xtfWellSite.OperTable);
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
        }

        /// <summary>
        /// 获得XTF曲线信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetDecodeCurveShowInf()
        {
            // Must follow XTFScan, because it appends to the text GetXTFWellInf built and reads
            // the scanned curves; the two count lines use the same 15-character template insert.
            int tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "曲线总数:          \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.NumOfCurve.ToString());
            this.WellInfShow = this.WellInfShow.Trim() + " \n";
            tmpLength = this.WellInfShow.Length;

            this.WellInfShow += "已选曲线数:         \n";
            this.WellInfShow = this.WellInfShow.Insert(tmpLength + 15, this.NumSelectCurve.ToString());
            this.WellInfShow = this.WellInfShow.Trim() + " \n";

            this.WellInfShow += " --------------------------------------------------------------------------\n";
            this.WellInfShow += "曲线名称  单位  点数 起深度(mm)  终深度(mm)  采样间隔(mm) \n";
            this.WellInfShow += " --------------------------------------------------------------------------\n";

            int nTemp = 0;

            // Only curves with IsSelect == 1 are listed, so with nothing selected only the
            // headings appear.
            for (int i = 0; i < this.NumOfCurve; i++)
            {
                if (this.xtfCurveList[i].IsSelect == 1)
                {
                    nTemp++;

                    tmpLength = this.WellInfShow.Length;
                    // Each row starts as 54 spaces and a newline. Values are inserted at columns
                    // 0, 10, 20, 30, 45 and 60, measured from the original row start, so each
                    // earlier insert pushes the padding right. Each value still begins at its
                    // column as long as the previous value fits its gap; e.g. name GR sits at 0
                    // and the unit at 10, with 8 spaces between.
                    this.WellInfShow += "                                                      \n";
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 0, this.xtfCurveList[i].Name);
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 10, this.xtfCurveList[i].Unit);
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 20, this.xtfCurveList[i].NumLev.ToString());
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 30, this.xtfCurveList[i].IndexStart.ToString());
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 45, this.xtfCurveList[i].IndexEnd.ToString());
                    this.WellInfShow = this.WellInfShow.Insert(tmpLength + 60, this.xtfCurveList[i].IndexSpacing.ToString());
                    // The trim strips the row's leftover padding and newline before " \n" is
                    // appended.
                    this.WellInfShow = this.WellInfShow.Trim() + " \n";
                }
            }
        }

        /// <summary>
        /// Marks curves as selected from a text list. The first line is skipped, then each
        /// following line is trimmed and compared, case-sensitively, with every name in the first
        /// NumOfCurve slots. Reading stops after a line equal to master_file_length:, an empty
        /// line, or the end of the file. A missing file leaves the selection unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurveSelectFlagByFile(string CurveFileName)
        {
            if (!File.Exists(CurveFileName))
                return;
            StreamReader sr = new StreamReader(CurveFileName);
            string tmpStrName = "";
            // The skipped first line is never compared with the names.
            sr.ReadLine();
            int NumCurve = 0;
            do
            {
                tmpStrName = sr.ReadLine();
                if (tmpStrName != null)
                    tmpStrName = tmpStrName.Trim();
                for (int i = 0; i < this.NumOfCurve; i++)
                {
                    // A name listed twice, or shared by two curves, increments NumSelectCurve
                    // again for each match, while IsSelect simply stays 1.
                    if (tmpStrName == xtfCurveList[i].Name)
                    {
                        xtfCurveList[i].IsSelect = 1;
                        NumSelectCurve++;
                    }
                }
                NumCurve++;
            } while (tmpStrName != "master_file_length:" && tmpStrName != null &&tmpStrName != "");
            sr.Close();
        }

        /// <summary>
        /// Allocates 512 empty curve slots, which stay null until ReadCurveMnemonic runs, and 20
        /// product entries to match the loop limit in CloseTapeMark.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XTFIO()
        {
            this.NumSelectCurve = 0;
            CodeHost = 1;
            // 512 covers the two 256-entry halves of each table block and is the bound
            // CloseTapeMark checks NumOfCurve against.
            this.xtfCurveList = new XTFCurve[512];
            this.xtfWellSite = new XTFWellSite();
            this.WellInfShow = "";
            this.DataSystemCode = "";
            // Initial buffer only; every block read swaps in a new array.
            GB0Header = new byte[BlockHeaderLength];
            FileInfoName=new string[20];
            FirstBlockOfProduct =new int[20];
            NumBlockOfProduct = new int[20];
        }

    }
}
