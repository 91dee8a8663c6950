/*
 * Reads and writes LA716 log files: a fixed-size header holding depth range, sampling step, curve
 * count and 4-character curve names, followed by float data stored in blocks of BlockSample values
 * per curve. Header field offsets, block size, gap width and float format come from an
 * LA716SetInit, which Read716SetIniFile can rebuild from a key=value text file before a read. A
 * read goes ReadLa716WorkInit (open, ReadHeader, size checks, InitBlockSizes), then ReadLa716Curve
 * once per curve, each filling the shared CurveValues array, then La716WorkOver to close. A write
 * sets the public header fields, calls WriteLa716WorkInit, then WriteLa716Curve per curve, and
 * closes the same way. The single FileStream fs is shared by all calls, so only one file is open
 * at a time.
 */
using System;
using System.Text;
using System.IO;

using Bravitix.LoggingDataIO._DataAL;

///La716成像测井读数据类
namespace Bravitix.LoggingDataIO.LA716
{
    /// <summary>
    /// Stateful: header fields, block sizes and CurveValues describe the file opened by the last
    /// init call and are replaced by the next one.
    /// </summary>
    public class LA716IO 
    {
        /// La716测井设置初始化
        public LA716SetInit la716SetInit;
        /// LA716测井文件相关变量
        public float ECC;//深度放大倍数系数
        public string Company; //记录测井单位
        public string Well; //记录测井井名
        public string Zone; //记录区块名
        public string Date; //记录完成日期
        public ushort NumOfCurve;//记录该胶片数据中曲线总数
        public ushort NumOfCurveMx; //记录该LA716文件最大曲线数
        public string[] CurveName;	//记录CurveName名数组
        public float DepthTop;	//记录起始深度
        public float DepthBot;	// 记录截止深度
        public float DepthLev;	//记录文件测量深度采样间距
        public int BlockSample;//每块采样点数
        /// <summary>
        /// Holds one curve at a time, NumlevMx values long; ReadLa716Curve overwrites it and
        /// WriteLa716Curve uses it as a resampling buffer, so copy values out before the next curve
        /// call.
        /// </summary>
        public float[] CurveValues;
	    public int Numlev; //记录总的测量点数=(深度下界-深度上界) /DepLev + 1

	    public int NumOfBlock; //记录总块数=（Numlev -1）/BlockSample+1
	    public int NumlevMx; //记录该文件最大测量点数=BlockSample*NumOfBlock

        /// <summary>
        /// Recomputed at the start of every curve read or write, so its initial zero is never used
        /// for offsets.
        /// </summary>
        private int m_BLOCK_START = 0;//数据文件中第一块数据块起始位置
        /// <summary>
        /// Only Read716SetIniFile changes this; the read path adds it before the header, after it,
        /// and twice between block groups, while WriteHeader and WriteLa716Curve use positions with
        /// no gap.
        /// </summary>
        private int m_BLOCK_GAP = 0; // LA716记录数据时，在每个块之间留下若干个字节的空白保护区
        private int m_FLOAT_TYPE = 0;//浮点数数据类型，是VAX浮点Float (4个字节)还是IEEE浮点Single (4个字节)
        /// <summary>
        /// Set to 4 in the constructor and not changed afterwards; the file-size check and block
        /// byte lengths all depend on it.
        /// </summary>
        private int m_FLOAT_SIZE = 0; // 每个浮点数的字节数
        private int CURVES_VALUE_LENGTH = 0; // 数据块大小=m_FLOAT_SIZE x每块采样点数BlockSample
        
        /// <summary>
        /// Shared by every read and write; null means no file is open.
        /// </summary>
        FileStream fs = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LA716IO()
        {
            // Defaults (512-byte header, 64 samples per block, no gap) apply until
            // Read716SetIniFile replaces them.
            la716SetInit = new LA716SetInit();
            Company = "";
            Well = "";
            m_FLOAT_SIZE = 4;
        }

        /// 读LA716文件初始化
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenReadFile(string a)
        {
            // An already open stream is kept, so a second init without La716WorkOver keeps using
            // the first file.
            if (fs != null) return;
            fs = new FileStream(a, FileMode.Open, FileAccess.Read);
        }

        /// 写LA716文件初始化
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenWriteFile(string a)
        {
            if (fs != null) return;
            // FileMode.Create truncates an existing file of the same name.
            fs = new FileStream(a, FileMode.Create, FileAccess.ReadWrite);
        }

        /// 关闭LA716文件
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseFile()
        {
            if (fs == null) return;
            fs.Close();
            // Clearing the field lets the next OpenReadFile or OpenWriteFile open a new stream.
            fs = null;
        }

        /// LA716 Curve Read Initial
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ReadLa716WorkInit(string filename)
        {
            // The stream stays open when a later check fails, so call La716WorkOver even after
            // false.
            OpenReadFile(filename);
            if (!ReadHeader()) return false;
            // Upper bound for any level or sample count: a file can hold at most Length/4 floats.
            long maxLevels = fs.Length / m_FLOAT_SIZE;
            if (BlockSample > maxLevels) return false;
            // The 0.01 keeps float error such as 79.9999 from losing a level on truncation; e.g.
            // top 1000, bottom 1010, step 0.125 gives 80.01.
            double levels = (DepthBot - DepthTop) / DepthLev + 0.01;
            // NaN arises when top equals bottom and the step is zero; a zero step with a nonzero
            // range gives infinity, which fails the maxLevels test. These checks keep
            // InitBlockSizes from allocating a negative or oversized array.
            if (double.IsNaN(levels) || levels <= -1 || levels >= maxLevels || levels + BlockSample >= int.MaxValue) return false;
            // Must run after ReadHeader, since it uses the depths and BlockSample just read.
            InitBlockSizes(); 
            return true;
        }

        /// LA716 Curve Write Initial
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool WriteLa716WorkInit(string filename)
        {
            // WriteHeader takes the public header fields as the caller set them, so Company, Well,
            // NumOfCurve, CurveName and the depths must be filled before this call.
            OpenWriteFile(filename);
            WriteHeader();
            // Uses BlockSample as WriteHeader just reset it from SAMPLES_NUMBER.
            InitBlockSizes();
            return true;
        }

        /// LA716 Curve Stop
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool La716WorkOver()
        {
            CloseFile();
            return true;
        }

        /// 读LA716 Curve 文件头
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ReadHeader()
        {
            // The reader is not disposed, because disposing a BinaryReader closes the shared fs.
            BinaryReader f = new BinaryReader(fs);

            byte[] nBlock;

            //////////读取头参数////////////////
			//读浮点型数类型，是VAX浮点Float (4个字节)还是IEEE浮点Single (4个字节
            m_FLOAT_TYPE = la716SetInit.FLOAT_TYPE;
            //读ECC)
            f.BaseStream.Position = m_BLOCK_GAP;
            // Decoded with the configured float format, unlike WriteHeader which writes native
            // floats.
            byte[] ECC_byte = f.ReadBytes(4);
            this.ECC = DataExchangeUtil.ReadAllMachineSingle(ECC_byte, m_FLOAT_TYPE);

			//读Company 
            f.BaseStream.Position = m_BLOCK_GAP + 4;
            // Company and Well are fixed 80-byte fields at gap+4 and gap+84; text ends at the
            // first zero byte or fills all 80 bytes.
            byte[] Company_bytes = f.ReadBytes(80);

			int index=FindDataLength(Company_bytes);
			this.Company = Encoding.Default.GetString(Company_bytes, 0, index);

			//读Well	
			f.BaseStream.Position = m_BLOCK_GAP + 84;
            byte[] Well_bytes = f.ReadBytes(80);

            index = FindDataLength(Well_bytes);
            this.Well = Encoding.Default.GetString(Well_bytes, 0, index);

            //读曲线个数记录
			f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.CURVE_NUM_POSITION;
            byte[] curvenum_byte = f.ReadBytes(2);
            // NumOfCurve sizes CurveName and bounds the valid IdCurve values for ReadLa716Curve.
            this.NumOfCurve = DataExchangeUtil.ReadAllMachineUInt16(curvenum_byte, m_FLOAT_TYPE);

			//读数据文件中最大曲线数 ; 如为0，则只取Curve实际个数
            this.NumOfCurveMx = (ushort)la716SetInit.MAX_CURVE_NUM;
            // With no position configured (the default 0) the value is 0, and the fallback below
            // uses NumOfCurve; a 0 stored in the file falls back the same way.
            if (la716SetInit.MAX_CURVE_NUM_POSITION == 0) this.NumOfCurveMx = 0;
            else
            {
                f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.MAX_CURVE_NUM_POSITION;
                curvenum_byte = f.ReadBytes(2);
                this.NumOfCurveMx = DataExchangeUtil.ReadAllMachineUInt16(curvenum_byte, m_FLOAT_TYPE);
            }
            if (this.NumOfCurveMx == 0) this.NumOfCurveMx = this.NumOfCurve;

            //读测井起始深度文件起始位置
			f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.START_DEPTH_POSITION;
            byte[] byDepth = f.ReadBytes(4);
            this.DepthTop = DataExchangeUtil.ReadAllMachineSingle(byDepth, m_FLOAT_TYPE);

			//读结束深度
            f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.END_DEPTH_POSITION;
            byDepth = f.ReadBytes(4);
            this.DepthBot = DataExchangeUtil.ReadAllMachineSingle(byDepth, m_FLOAT_TYPE);

            //读深度分辨率 = 采样间距
			f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.DEPLEVEL_POSITION;
            byDepth = f.ReadBytes(4);
            this.DepthLev = DataExchangeUtil.ReadAllMachineSingle(byDepth, m_FLOAT_TYPE);

			//读采样个数
            this.BlockSample = la716SetInit.SAMPLES_NUMBER;
            f.BaseStream.Position = m_BLOCK_GAP + la716SetInit.SAMPLES_POSITION;
            byDepth = f.ReadBytes(4);
            // The file stores this count as a float and replaces the configured SAMPLES_NUMBER;
            // adding 0.01 before truncation turns 63.999 into 64.
            this.BlockSample = (int)(DataExchangeUtil.ReadAllMachineSingle(byDepth, m_FLOAT_TYPE) + 0.01);
            // Zero or negative would make InitBlockSizes divide by zero.
            if (this.BlockSample <= 0) return false;

            //读曲线名称
            f.BaseStream.Position = m_BLOCK_GAP;
            // Rereads the whole header so names can be sliced from one buffer; a short file yields
            // fewer bytes, which the length check below rejects.
            nBlock = f.ReadBytes(la716SetInit.LA716_HEAD_LENGTH);

            // Needed header length: with defaults and 30 curves, max(168+80=248, 512,
            // 268+10*4=308) = 512.
            int nameEnd = la716SetInit.CURVE_NAME_1_POSITION + 80;
            if (this.NumOfCurve > 20)
                nameEnd = Math.Max(nameEnd, Math.Max(la716SetInit.LA716_HEAD_LENGTH, la716SetInit.CURVE_NAME_2_POSITION + (this.NumOfCurve - 20) * 4));
            if (nameEnd > nBlock.Length) return false;

            CurveName = new string[this.NumOfCurve];
            if (this.NumOfCurve <= 20)
            {
                // Zero bytes become spaces so the later Trim strips padding from names shorter
                // than 4 bytes.
                for (int i = la716SetInit.CURVE_NAME_1_POSITION; i < la716SetInit.CURVE_NAME_1_POSITION + 80; ++i)
                    if (nBlock[i] == 0) nBlock[i] = 32;
                for (int i = 0; i < this.NumOfCurve; ++i)
                    CurveName[i] = Encoding.Default.GetString(nBlock, i * 4 + la716SetInit.CURVE_NAME_1_POSITION, 4);//裁成4字节
            }
            else
            {
                for (int i = la716SetInit.CURVE_NAME_1_POSITION; i < la716SetInit.CURVE_NAME_1_POSITION + 80; ++i)
                    if (nBlock[i] == 0) nBlock[i] = 32;
                for (int i = la716SetInit.CURVE_NAME_2_POSITION; i <la716SetInit.LA716_HEAD_LENGTH; ++i)
                    if (nBlock[i] == 0) nBlock[i] = 32;

                // Names 1 to 20 come from the first area and the rest from the second, each
                // exactly 4 bytes.
                for (int i = 0; i < 20; ++i)
                    CurveName[i] = Encoding.Default.GetString(nBlock, i * 4 + la716SetInit.CURVE_NAME_1_POSITION, 4);//裁成4字节

                for (int i = 20; i < this.NumOfCurve; ++i)
                    CurveName[i] = Encoding.Default.GetString(nBlock, (i - 20) * 4 + la716SetInit.CURVE_NAME_2_POSITION, 4);//裁成4字节
            }

            
            //Trim CurveName
            for (int i = 0; i < this.NumOfCurve; ++i) CurveName[i] = CurveName[i].Trim();
            
            return true;
        }

        /// 写LA716 Curve 文件头
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteHeader()
        {
            // The writer is left undisposed so fs stays open for curve writes.
            BinaryWriter f = new BinaryWriter(fs);
            byte[] nBlock;

            //////////写头参数////////////////
			//（1）写头块参数
			//写ECC)
            f.BaseStream.Position = 0;
            // ECC always comes from the settings, overwriting any value the caller set.
            this.ECC = la716SetInit.DEPTH_FACTOR;
            // BinaryWriter writes a 4-byte little-endian IEEE float here whatever FLOAT_TYPE says.
            f.Write(this.ECC);

			//写Company
            byte[] nameField = new byte[80];
            nBlock = Encoding.Default.GetBytes(this.Company);
            // Bytes beyond 80 are dropped; shorter text leaves zero padding, which FindDataLength
            // stops at when read back.
            Array.Copy(nBlock, nameField, Math.Min(nBlock.Length, 80));
            f.Write(nameField);
			//写Well	
            f.BaseStream.Position = 84;
            // Written as a zero-padded fixed 80-byte field, matching how ReadHeader decodes it.
            nameField = new byte[80];
            nBlock = Encoding.Default.GetBytes(this.Well);
            Array.Copy(nBlock, nameField, Math.Min(nBlock.Length, 80));
            f.Write(nameField);

			//写曲线个数	
            f.BaseStream.Position = la716SetInit.CURVE_NUM_POSITION;
            // NumOfCurve is a ushort, so this writes the 2 bytes ReadHeader expects.
            f.Write(this.NumOfCurve);

			//写深度参数

			f.BaseStream.Position = la716SetInit.START_DEPTH_POSITION;
            // The three depth floats are written back to back, so END_DEPTH_POSITION and
            // DEPLEVEL_POSITION are not consulted; with defaults they land at 248, 252 and 256 as
            // ReadHeader expects.
            f.Write(this.DepthTop); //记录起始深度
            f.Write(this.DepthBot); //记录截止深度
            f.Write(this.DepthLev); //记录文件测量深度采样间距

            //记录每块采样点数
            f.BaseStream.Position = la716SetInit.SAMPLES_POSITION;
            // BlockSample is reset from settings, replacing any value the caller set.
            this.BlockSample = la716SetInit.SAMPLES_NUMBER;
            f.Write((float)this.BlockSample);

			//曲线名数Curve命名
            if (this.NumOfCurve <= 20)
            {
                // Up to 20 names take 4*NumOfCurve bytes, each name cut to 4 bytes and zero-padded
                // if shorter.
                f.BaseStream.Position = la716SetInit.CURVE_NAME_1_POSITION;
       			//二进制数据
                byte[] asDName = new byte[4 * this.NumOfCurve];
                for (int i = 0; i < this.NumOfCurve;++i )
                {
                    //头部顺序埋数据，每个名字四个字符长度
                    nBlock = Encoding.Default.GetBytes(CurveName[i]);
                    int a = nBlock.Length;
                    if (a > 4) a = 4;
                    for (int j = 0; j < a; ++j) asDName[j+i*4] = nBlock[j];
                }
                f.Write(asDName);
            }
            else
            {
                f.BaseStream.Position = la716SetInit.CURVE_NAME_1_POSITION;
                //二进制数据
                byte[] asDName = new byte[80];
                for (int i = 0; i < 20; ++i)
                {
                    //头部顺序埋数据，每个名字四个字符长度
                    nBlock = Encoding.Default.GetBytes(CurveName[i]);
                    int a = nBlock.Length;
                    if (a > 4) a = 4;
                    for (int j = 0; j < a; ++j) asDName[j + i * 4] = nBlock[j];
                }
                f.Write(asDName);

                // The second area holds names 21 onward: for 25 curves, 4*25-80 = 20 bytes.
                asDName = new byte[4 * this.NumOfCurve - 80];
                f.BaseStream.Position = la716SetInit.CURVE_NAME_2_POSITION;
                for (int i = 20; i < this.NumOfCurve; ++i)
                {
                    //头部顺序埋数据，每个名字四个字符长度
                    nBlock = Encoding.Default.GetBytes(CurveName[i]);
                    int a = nBlock.Length;
                    if (a > 4) a = 4;
                    for (int j = 0; j < a; ++j) asDName[j + (i - 20) * 4] = nBlock[j];
                }
                f.Write(asDName);
            }
        }

        /// 计算测量点数、块数及数据块大小
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitBlockSizes()
        {
            // The +1 counts both end depths.
            Numlev = (int)((DepthBot - DepthTop) / DepthLev + 0.01) + 1; //记录总的测量点数
            // Rounds up to whole blocks: 81 levels at 64 per block give 80/64+1 = 2 blocks, so
            // NumlevMx is 128 and the last 47 slots are padding.
            NumOfBlock = (Numlev - 1) / BlockSample + 1;  //记录总块数
            NumlevMx = NumOfBlock * BlockSample; //记录该文件最大测量点数

            CurveValues = new float[this.NumlevMx];
            // With 4-byte floats and 64 samples a block is 256 bytes.
            CURVES_VALUE_LENGTH = BlockSample * m_FLOAT_SIZE; // 数据块大小
        }

        //////////////Read Curve Data/////////////////////////////////
        /// 读LA716 Curve 数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReadLa716Curve(int IdCurve)
        {
            BinaryReader f = new BinaryReader(fs);

            // Data starts after the leading gap, the header and two more gaps; with gap 0 and a
            // 512-byte header that is byte 512.
            m_BLOCK_START = this.m_BLOCK_GAP + la716SetInit.LA716_HEAD_LENGTH + this.m_BLOCK_GAP + this.m_BLOCK_GAP;

            byte[] curvesvalue = new byte[CURVES_VALUE_LENGTH];
            byte[] m_float = new byte[m_FLOAT_SIZE];

            int fseek;
            for (int i = 0; i < NumOfBlock; ++i)
            {
                // Data is grouped by depth block: group i holds NumOfCurveMx curve blocks in a
                // row, with 2*gap bytes between groups. E.g. gap 0, header 512, 40 curves,
                // 256-byte blocks, curve 2, block 1: 512+(40+2)*256 = 11264.
                fseek = m_BLOCK_START + i * m_BLOCK_GAP * 2 + (i * NumOfCurveMx + IdCurve) * CURVES_VALUE_LENGTH;
                f.BaseStream.Position = fseek;
                curvesvalue = f.ReadBytes(CURVES_VALUE_LENGTH);//读一个记录体数据

				for (int j = 0; j < BlockSample; j++)
				{
					for (int k = 0; k < m_FLOAT_SIZE; k++)
					{
						m_float[k] = curvesvalue[k + j * m_FLOAT_SIZE];
					}
					// Block i fills levels i*BlockSample through (i+1)*BlockSample-1.
					CurveValues[j + i * BlockSample] =DataExchangeUtil .ReadAllMachineSingle(m_float, m_FLOAT_TYPE);
				}	 
            }
        }

        /// 写LA716 Curve 数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteLa716Curve(int IdCurve, float[] CrvValues, int NumLev, float DepTop, float DepLev)
        {
            // Resamples the caller's curve onto this file's depth grid by nearest level, clamping
            // to the first or last source value outside its range; padding levels past Numlev are
            // filled the same way.
            for (int i = 0; i < NumOfBlock * BlockSample; ++i)
            {
                float newDepth = DepthTop + i * DepthLev;
                // Example: DepthTop 1000, DepthLev 0.125, DepTop 999.5, DepLev 0.25; i=3 gives
                // depth 1000.375, 0.875/0.25+0.5 = 4, so source index 4.
                int newLevel = (int)((newDepth - DepTop) / DepLev + 0.5);
                if (newLevel > NumLev - 1) newLevel = NumLev - 1;
                if (newLevel < 0) newLevel = 0;
                CurveValues[i] = CrvValues[newLevel];
            }

            BinaryWriter f = new BinaryWriter(fs);
            
            // The write layout has no gaps: curve data follows the header directly.
            m_BLOCK_START = la716SetInit.LA716_HEAD_LENGTH;
            
            for (int i = 0; i < NumOfBlock; ++i)
            {
                // Each depth block group holds NumOfCurve curve blocks, so IdCurve must be below
                // NumOfCurve to stay in its group; e.g. 3 curves, 256-byte blocks, curve 1, block
                // 2: 512+(6+1)*256 = 2304.
                int fseek = m_BLOCK_START + (i * NumOfCurve + IdCurve) * CURVES_VALUE_LENGTH;
                f.BaseStream.Position = fseek;
                for (int j = 0; j < BlockSample; ++j)
                {
                    f.Write(CurveValues[j + i*BlockSample]);
                }
            }
        }

        /// la716 set init file
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Read716SetIniFile(string LA716IniFile)
        {
            // Settings are reset to defaults first, so keys absent from the file keep default
            // values, even when the file is missing and false is returned.
            this.la716SetInit = new LA716SetInit();
            if (!File.Exists(LA716IniFile)) return false;
            StreamReader f = new StreamReader(LA716IniFile);

            string line;
            string[] str;
            string temp;

            while (!f.EndOfStream)
            {
                line = f.ReadLine();
                line = line.Trim();
                // Four substrings are replaced by one common string before the line is split on
                // '='.
                line = line.Replace(HiddenStrings.HiddenString.Get(24896), HiddenStrings.HiddenString.Get(78))
                    .Replace(HiddenStrings.HiddenString.Get(24910), HiddenStrings.HiddenString.Get(78))
                    .Replace(HiddenStrings.HiddenString.Get(24104), HiddenStrings.HiddenString.Get(78))
                    .Replace(HiddenStrings.HiddenString.Get(22344), HiddenStrings.HiddenString.Get(78));
                str = line.Split(new char[] { '=' });
                // Keys are compared upper-cased; a matching key with no '=' throws
                // IndexOutOfRangeException, and a non-numeric value makes int.Parse or float.Parse
                // throw.
                temp = str[0].Trim().ToUpper();

                // A later line with the same key overwrites an earlier one.
                if (temp == HiddenStrings.HiddenString.Get(56574)) la716SetInit.LA716_HEAD_LENGTH = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56612)) la716SetInit.DEPTH_FACTOR = float.Parse(str[1]);

                if (temp == HiddenStrings.HiddenString.Get(56640))
                {
                    string value = str[1].Trim().ToUpper();
                    // The value selects format code 0, 1 or 2; an unmatched value leaves
                    // FLOAT_TYPE unchanged.
                    if (value == HiddenStrings.HiddenString.Get(56664) || value == HiddenStrings.HiddenString.Get(56672)) 
                        la716SetInit.FLOAT_TYPE = 0;
                    if (value == HiddenStrings.HiddenString.Get(56678) || value == HiddenStrings.HiddenString.Get(18714)) 
                        la716SetInit.FLOAT_TYPE = 1;
                    if (value == HiddenStrings.HiddenString.Get(56688) || value == HiddenStrings.HiddenString.Get(18720)) 
                        la716SetInit.FLOAT_TYPE = 2;
                }

                if (temp == HiddenStrings.HiddenString.Get(56696)) la716SetInit.START_DEPTH_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56740)) la716SetInit.END_DEPTH_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56780)) la716SetInit.DEPLEVEL_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56818)) la716SetInit.SAMPLES_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56854)) la716SetInit.CURVE_NUM_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56894)) la716SetInit.CURVE_NAME_1_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56940)) la716SetInit.CURVE_NAME_2_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(56986)) la716SetInit.MAX_CURVE_NUM_POSITION = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(57034)) la716SetInit.SAMPLES_NUMBER = int.Parse(str[1]);
                if (temp == HiddenStrings.HiddenString.Get(57066)) la716SetInit.BLOCK_GAP = int.Parse(str[1]);
                
            }
            // The gap reaches the reader's own field only here, taking effect at the next
            // ReadLa716WorkInit.
            m_BLOCK_GAP = la716SetInit.BLOCK_GAP;
            f.Close();
            return true;
        }

        /// find date length
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int FindDataLength(byte[] dataBytes)
        {
            // Returns the index of the first zero byte, or the full length when there is none;
            // e.g. "ABC" followed by zeros gives 3.
            int len = dataBytes.Length;
            for (int i = 0; i < dataBytes.Length; ++i)
                if (dataBytes[i] == 0) { len = i; break; }
            return len;
        }
    }

    /// <summary>
    /// Plain settings holder; its constructor gives default offsets for a 512-byte header.
    /// </summary>
    public class LA716SetInit
    {
        public int LA716_HEAD_LENGTH; //文件头长度

        //各关键点的内存位置
        public float DEPTH_FACTOR; //深度放大系数
        /// <summary>
        /// Passed to DataExchangeUtil when decoding on read; the ini parser sets 0, 1 or 2.
        /// </summary>
        public int FLOAT_TYPE; //浮点数类型
        public int START_DEPTH_POSITION; //记录开始深度
        public int END_DEPTH_POSITION; //记录结束深度
        public int DEPLEVEL_POSITION; //记录采样间距
        public int SAMPLES_POSITION; //记录每块采样点数

        public int CURVE_NUM_POSITION; //记录曲线个数
        public int CURVE_NAME_1_POSITION; //记录曲线名字开始位置
        public int CURVE_NAME_2_POSITION; //记录曲线名字开始位置
        public int MAX_CURVE_NUM_POSITION; //记录最大曲线个数;无记录置0
        public int MAX_CURVE_NUM;//最大曲线个数

        /// <summary>
        /// On write this becomes BlockSample; on read the file's own value replaces it.
        /// </summary>
        public int SAMPLES_NUMBER; //拟定记录每块采样点一般为64
        /// <summary>
        /// Takes effect only through Read716SetIniFile, which copies it to m_BLOCK_GAP.
        /// </summary>
        public int BLOCK_GAP; // 记录每个记录块之间空隙数

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LA716SetInit()
        {
            LA716_HEAD_LENGTH = 512;
            DEPTH_FACTOR = 1.0F;
            FLOAT_TYPE = 0;
            START_DEPTH_POSITION = 248; //records the top log depth: start depth
            END_DEPTH_POSITION = 252; //records the bottom log depth: stop depth
            DEPLEVEL_POSITION = 256; //records the spacing in depth
            SAMPLES_POSITION = 264; //records the mumber of samples for each curve

            CURVE_NUM_POSITION = 164; //records the number of curves
            CURVE_NAME_1_POSITION = 168; //records the curve name

            //超过20个曲线时记录在这里, each is 4 bytes
            CURVE_NAME_2_POSITION = 268;
            //records the max number of curves allowed; in most cases it is 0
            MAX_CURVE_NUM_POSITION = 0;
            // ReadHeader first assigns this to NumOfCurveMx, then replaces it with the header
            // result or NumOfCurve.
            MAX_CURVE_NUM = 40;

            SAMPLES_NUMBER = 64; //每块采样点数
            BLOCK_GAP = 0; //保护匹数
        }
    }
}
