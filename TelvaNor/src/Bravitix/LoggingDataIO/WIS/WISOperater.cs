/*
 * Reads, creates and edits WIS well-logging files through one shared FileStream. The file has a
 * fixed header at byte 0, a table of 72-byte object entries starting at EntryOffset, and object
 * data laid out block by block from DataOffset onward. OpenFile loads the header, then the object
 * table, then the channel descriptors into the in-memory arrays that every later lookup by name
 * uses; CreateFile only primes the header in memory, and CloseFile writes it back. Objects are
 * addressed by a 1-based id from GetObjId, where 0 means not found, and their array slot is the id
 * minus 1. Curve and wave channels keep a descriptor in their first block and values from Offset +
 * BlockLen, streams keep a length prefix at Offset, config objects are parsed into string lists,
 * and an object that outgrows its blocks is marked deleted and re-created after all existing
 * entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Bravitix.LoggingDataIO.WIS;

namespace Bravitix.LoggingDataIO.WIS
{
    /// <summary>
    /// 提供WIS数据文件的读写和修改功能
    /// </summary>
    public class WISOperater : ILoggingDataBaseOperater
    {
        #region 文件操作相关成员

        /// <summary>
        /// Stream shared by every read and write; each method wraps it in a fresh BinaryReader or
        /// BinaryWriter and most of them seek before touching it. It is null before the first
        /// OpenFile or CreateFile and again after CloseFile.
        /// </summary>
        private FileStream _fs; //定义全局变量 FileStream fs; 
        /// <summary>
        /// In-memory header; ObjectNum is the count of used slots in the two arrays below and
        /// reaches the file only through WriteWisHeader, so changes are lost unless CloseFile or
        /// WriteWisHeader runs.
        /// </summary>
        private WisHeader WisHeader;
        /// <summary>
        /// Object table sized by the constructor; slot i holds the entry whose id is i + 1, and
        /// slots at or beyond ObjectNum are null until an entry is created there.
        /// </summary>
        private WisDataObject[] WisDataObject; //对象表
        /// <summary>
        /// Channel descriptors parallel to the object table: a slot is filled only for live entries
        /// with Attr 1, so a null slot marks a non-channel, deleted or replaced object, which
        /// GetCurvsName and GetALLCurvesInfo rely on.
        /// </summary>
        private WisDataCurve[] wisDataCurve;//通道

        /// <summary>Open mode the MRILC modules pass to OpenFile/CreateFile; it is no password.</summary>
        public static string swap = "swap";

        /// <summary>
        /// 打开一个WIS文件
        /// </summary>
        /// <param name="filename">接收打开文件名的字符串参数</param>
        /// <returns>打开成功则返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean OpenFile(string filename, string password)
        {
            // Returns false without opening anything unless the second argument equals a fixed
            // literal.
            if (password != "Bravitix")
                return false;
            // When a stream is already open it is reused as is and filename is ignored.
            if (_fs == null)
            {
                // The file must already exist (FileMode.Open); it is opened for reading and
                // writing because the same stream later serves the update methods and the header
                // write in CloseFile.
                _fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite);
            }

            //读取文件头
            ReadWisHeader();
            //读取对象表
            ReadObjectEntry();
            //读取窄通道信息
            ReadChannelEntry();
            // The three reads above must run in that order: ReadObjectEntry needs EntryOffset and
            // ObjectNum from the header, and ReadChannelEntry needs the Offset, Status and Attr of
            // each loaded entry.
            return true;
        }

        /// <summary>
        /// 创一个新的WIS数据文件
        /// </summary>
        /// <param name="filename">接收文件名的字符串参数</param>
        /// <returns>创文件成功则返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean CreateFile(String filename, string password)
        {
            // Same argument check as OpenFile; false means nothing was created.
            if (password != "Bravitix")
                return false;
            if (_fs == null)
            {
                // FileMode.Create truncates an existing file to zero length; nothing is written
                // here, so the file stays empty until an object is written or CloseFile puts the
                // header on disk.
                _fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            }

            //设置文件头
            SetNewWisHeader();
            return true;
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseFile()
        {
            // Calling CloseFile twice, or before any file was opened, does nothing.
            if (_fs == null)
                return;
            // The header must be rewritten before closing because ObjectNum and FileSize change in
            // memory as objects are added and are not flushed anywhere else.
            WriteWisHeader();
            _fs.Close();
            // Clearing the field lets a later OpenFile or CreateFile make a new stream instead of
            // reusing the closed one.
            _fs = null;
        }
        #endregion

        #region 窄通道表结构
        /// <summary>
        /// 用户初始设置WIS文件头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNewWisHeader()
        {
            // Version is kept as exactly 10 chars padded with NULs, because ReadWisHeader reads
            // back a fixed 10 chars.
            WisHeader.Version = "WIS V4.00".PadRight(10, '\0').ToCharArray(0, 10);//WIS版本信息,10个字符
            WisHeader.MachineType = 0x00;  //文件中数据存储字节顺序(0x00/0xFF/0x0F/0xF0)
            WisHeader.MaxObjectNum = 2048;   //entry表中最大对象数
            WisHeader.BlockLen = 1024;      //每块的长度
            // Entries start at byte 66; 2048 entries of 72 bytes take 147456 bytes and end at byte
            // 147522, below the data area start computed next.
            WisHeader.EntryOffset = 66;   //entry表的偏移量
            int DataoffBks = 145;//数据区起始块号
            // 145 blocks of 1024 bytes put the data area at byte 148480, past the end of a full
            // entry table, so object data never overlaps entries.
            WisHeader.DataOffset = DataoffBks * 1024;
            // FileSize is overwritten by WriteWisHeader from the object table before it reaches
            // the file.
            WisHeader.FileSize = 0;   //文件大小
            WisHeader.TimeCreate = 0;   //文件创建时间
            WisHeader.ObjectNum = 0;    //已创建的对象数
            WisHeader.Reserve = null;   //保留
        }

        /// <summary>
        /// 读WIS的文件头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadWisHeader()
        {
            // Reads from the stream's current position, which is byte 0 on a freshly opened
            // stream; the order must match WriteWisHeader: 10 chars (10 bytes for ASCII text under
            // BinaryReader's default UTF-8 decoding), four Int16 values, then four Int32 values.
            BinaryReader _br = new BinaryReader(_fs);
            WisHeader.Version = _br.ReadChars(10);
            WisHeader.MachineType = _br.ReadInt16();
            WisHeader.MaxObjectNum = _br.ReadInt16();
            WisHeader.ObjectNum = _br.ReadInt16();
            WisHeader.BlockLen = _br.ReadInt16();
            WisHeader.EntryOffset = _br.ReadInt32();
            WisHeader.DataOffset = _br.ReadInt32();
            WisHeader.FileSize = _br.ReadInt32();
            WisHeader.TimeCreate = _br.ReadInt32();
            // ObjectNum drives the loops in ReadObjectEntry and ReadChannelEntry, so a value
            // outside 0 to the array length (2048 from the constructor) is rejected here before it
            // can index past the arrays.
            if (WisHeader.ObjectNum < 0 || WisHeader.ObjectNum > WisDataObject.Length)
                throw new InvalidDataException();
        }

        /// <summary>
        /// 写WIS的文件头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteWisHeader()
        {
            // With no objects the recorded size is 66, the end of the header area where the entry
            // table begins.
            WisHeader.FileSize = 66;
            // Otherwise FileSize is the end of the last entry's blocks, which for entries created
            // by this class lie furthest out because each new object is placed after all earlier
            // ones. Example: Offset 148480 and BlockNum 5 with BlockLen 1024 give 148480 + 5120 =
            // 153600.
            if (WisHeader.ObjectNum != 0)
                WisHeader.FileSize = WisDataObject[WisHeader.ObjectNum - 1].Offset + WisDataObject[WisHeader.ObjectNum - 1].BlockNum * WisHeader.BlockLen;
            BinaryWriter _br = new BinaryWriter(_fs);
            // A new BinaryWriter starts wherever the stream was left, so it is rewound to write
            // the header at byte 0.
            _br.BaseStream.Position = 0;

            _br.Write(WisHeader.Version);
            _br.Write(WisHeader.MachineType);
            _br.Write(WisHeader.MaxObjectNum);
            _br.Write(WisHeader.ObjectNum);
            _br.Write(WisHeader.BlockLen);
            _br.Write(WisHeader.EntryOffset);
            _br.Write(WisHeader.DataOffset);
            _br.Write(WisHeader.FileSize);
            _br.Write(WisHeader.TimeCreate);
            // Writing four zero bytes at FileSize makes the stream at least FileSize + 4 bytes
            // long, so the last object's blocks exist on disk even where no data was written into
            // them.
            _br.BaseStream.Position = WisHeader.FileSize;
            _br.Write((Int32)0);
        }
        #endregion

        #region 对象表结构

        /// <summary>
        /// 读对象表信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadObjectEntry()
        {
            // Each entry is found by its fixed slot position rather than by where the previous
            // read stopped, so a short read in one entry does not shift the next.
            BinaryReader _br = new BinaryReader(_fs);

            for (int i = 0; i < WisHeader.ObjectNum; i++)
            {
                // Slots are rebuilt from the file, replacing whatever the array held for that
                // index.
                WisDataObject[i] = new WisDataObject();
                _br.BaseStream.Position = WisHeader.EntryOffset + i * 72;
                // The name is decoded from its 16 raw bytes with Encoding.Default, so NUL padding
                // comes through as '\0' characters.
                WisDataObject[i].Name = new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().ToCharArray();

                // If the name is not blank, only the text up to the first NUL is kept; for bytes
                // spelling "GR" followed by 14 NULs the split yields "GR". A blank name keeps its
                // padded form.
                string nMit = new string(WisDataObject[i].Name).Replace('\0', ' ').Trim();
                if (nMit.Length > 0)
                    WisDataObject[i].Name = nMit.Split("\0".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).First().ToCharArray();

                // Steps back over the name so the same 16 bytes are also kept undecoded in
                // NameBytes.
                _br.BaseStream.Position -= 16;
                WisDataObject[i].NameBytes = _br.ReadBytes(16);
                // After the name come 24 bytes of numeric fields, Status through ReviseTime, so 40
                // of the 72 bytes are read and the rest of the slot is skipped.
                WisDataObject[i].Status = _br.ReadInt32();
                WisDataObject[i].Attr = _br.ReadInt16();
                WisDataObject[i].SubAttr = _br.ReadInt16();
                WisDataObject[i].Offset = _br.ReadInt32();
                WisDataObject[i].BlockNum = _br.ReadInt32();
                WisDataObject[i].CreateTime = _br.ReadInt32();
                WisDataObject[i].ReviseTime = _br.ReadInt32();
                // NameStr is the form GetObjId compares against.
                WisDataObject[i].NameStr = new String(WisDataObject[i].Name).Trim();
            }
        }

        /// <summary>
        /// 得到对象（数据块）标号
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <returns>对象编号 </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetObjId(string ObjName)
        {
            // 0 is the not-found result; ids are 1-based so 0 never names a real entry.
            int IdObj = 0;
            for (int i = 0; i < WisHeader.ObjectNum; i++)
            {
                string ss = WisDataObject[i].NameStr;
                // Compares at most the first 16 characters of each name, ignoring case, and skips
                // entries with nonzero Status; "gr" finds an entry named "GR", "GR" does not match
                // "GRX", and two names agreeing in their first 16 characters count as the same
                // object.
                if (string.Compare(ss, 0, ObjName, 0, 16, StringComparison.OrdinalIgnoreCase) == 0 && WisDataObject[i].Status == 0)   //该对象已标记为删除时状态为1,否则为0
                {
                    // The first live match in table order wins, so a replaced object is found
                    // through its new entry because the old one carries Status 1.
                    IdObj = (i + 1);
                    break;
                }
            }
            return IdObj;
        }

        /// <summary>
        /// 新建或更新对象表
        /// </summary>
        /// <param name="IdObj">数据块编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteObjectEntry(int IdObj)
        {
            // Rewrites only the entry for the 1-based IdObj; that slot must already be filled in
            // the array.
            BinaryWriter _br = new BinaryWriter(_fs);
            _br.BaseStream.Position = WisHeader.EntryOffset + (IdObj - 1) * 72;

            // WriteField pads or cuts the name to 16 bytes in Encoding.Default, the encoding
            // ReadObjectEntry decodes with.
            WriteField(_br, WisDataObject[IdObj - 1].Name, 16);
            // The position is pinned at byte 16 of the slot so the numeric fields land at the
            // offsets ReadObjectEntry reads them from.
            _br.BaseStream.Position = WisHeader.EntryOffset + (IdObj - 1) * 72 + 16;
            // Writes Status, Attr, SubAttr, Offset, BlockNum and CreateTime, 20 bytes; ReviseTime
            // and the rest of the 72-byte slot keep whatever bytes are already there.
            _br.Write(WisDataObject[IdObj - 1].Status);
            _br.Write(WisDataObject[IdObj - 1].Attr);
            _br.Write(WisDataObject[IdObj - 1].SubAttr);
            _br.Write(WisDataObject[IdObj - 1].Offset);
            _br.Write(WisDataObject[IdObj - 1].BlockNum);
            _br.Write(WisDataObject[IdObj - 1].CreateTime);
        }
        #endregion

        #region 测井曲线数据块操作
        /// <summary>
        /// 读取测井曲线通道信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadChannelEntry()
        {
            // Builds a descriptor only for live entries with Attr 1; every other slot of the curve
            // array is left as it was.
            BinaryReader _br = new BinaryReader(_fs);

            for (int i = 0; i < WisHeader.ObjectNum; i++)
            {
                if ((WisDataObject[i].Status == 0) & (WisDataObject[i].Attr == 1))
                {
                    wisDataCurve[i] = new WisDataCurve();
                    // Descriptor layout at the object's Offset: Unit 8 bytes, AliasName 16,
                    // AliasUnit 16, then a 16-byte numeric block, then NumOfDim records of 56
                    // bytes each.
                    _br.BaseStream.Position = WisDataObject[i].Offset;
                    wisDataCurve[i].Unit = new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd().ToCharArray();
                    _br.BaseStream.Position = WisDataObject[i].Offset + 8;
                    wisDataCurve[i].AliasName = new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().ToCharArray();
                    _br.BaseStream.Position = WisDataObject[i].Offset + 8 + 16;
                    wisDataCurve[i].AliasUnit = new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().ToCharArray();
                    // The position is set after each text field so the numeric block always starts
                    // 40 bytes into the descriptor.
                    _br.BaseStream.Position = WisDataObject[i].Offset + 8 + 16 + 16;

                    wisDataCurve[i].RepCode = _br.ReadInt16();
                    wisDataCurve[i].CodeLen = _br.ReadInt16();
                    wisDataCurve[i].ValueMin = _br.ReadSingle();
                    wisDataCurve[i].ValueMax = _br.ReadSingle();
                    wisDataCurve[i].Reserve = _br.ReadInt16();
                    wisDataCurve[i].NumOfDim = _br.ReadInt16();

                    // A stored dimension count below 1 is read as 1, so every channel has at least
                    // its depth dimension, which later code indexes as DimInfo[0].
                    if (wisDataCurve[i].NumOfDim < 1)
                        wisDataCurve[i].NumOfDim = 1;
                    // A count larger than the DimInfo array is rejected with InvalidDataException
                    // rather than indexed past its end.
                    if (wisDataCurve[i].NumOfDim > wisDataCurve[i].DimInfo.Length)
                        throw new InvalidDataException();

                    //读取维信息
                    for (int iDim = 0; iDim < wisDataCurve[i].NumOfDim; iDim++)
                    {
                        // Each dimension record is 8 + 8 + 16 text bytes followed by two floats,
                        // three Int32 values and two Int16 values, 56 bytes in all, read back to
                        // back.
                        wisDataCurve[i].DimInfo[iDim] = new WisDataCurveDimention();
                        wisDataCurve[i].DimInfo[iDim].Name = new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd().ToCharArray();
                        wisDataCurve[i].DimInfo[iDim].Unit = new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd().ToCharArray();
                        wisDataCurve[i].DimInfo[iDim].AliasName = new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().ToCharArray();
                        wisDataCurve[i].DimInfo[iDim].StartVal = _br.ReadSingle();
                        wisDataCurve[i].DimInfo[iDim].Delta = _br.ReadSingle();
                        wisDataCurve[i].DimInfo[iDim].Samples = _br.ReadInt32();
                        wisDataCurve[i].DimInfo[iDim].MaxSamples = _br.ReadInt32();
                        wisDataCurve[i].DimInfo[iDim].Size = _br.ReadInt32();
                        wisDataCurve[i].DimInfo[iDim].RepCode = _br.ReadInt16();
                        wisDataCurve[i].DimInfo[iDim].Reserved = _br.ReadInt16();
                    }

                    //输出CIF信息清单中需要的项目
                    wisDataCurve[i].Name = new String(WisDataObject[i].Name).Replace("\0", "").Trim();
                    // Name, set just above from the object entry with NULs stripped, and the
                    // fields here are derived in memory rather than read: Numlev is the depth
                    // sample count and Sample is the second dimension's count or 1. Example: 1000
                    // depth samples and 8 time samples give Numlev 1000 and Sample 8.
                    wisDataCurve[i].IsChannel = 1;
                    wisDataCurve[i].Numlev = wisDataCurve[i].DimInfo[0].Samples;
                    wisDataCurve[i].Sample = 1;

                    // Only DimInfo[1] feeds Sample; GetALLCurvesInfo treats a Sample above 1 as a
                    // wave.
                    if (wisDataCurve[i].NumOfDim > 1)
                        wisDataCurve[i].Sample = wisDataCurve[i].DimInfo[1].Samples;
                }
            }
        }

        /// <summary>
        /// 新建或更新通道信息
        /// </summary>
        /// <param name="IdObj">数据块编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteChannelEntry(int IdObj)
        {
            // Writes the descriptor in the layout ReadChannelEntry reads, starting at the object's
            // Offset; data values begin one block later, so the descriptor of 56 bytes plus 56 per
            // dimension must fit in the first block.
            BinaryWriter _br = new BinaryWriter(_fs);
            _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
            long StartOff = WisDataObject[IdObj - 1].Offset;
            WriteField(_br, wisDataCurve[IdObj - 1].Unit, 8);
            // After the 8-byte unit the position is pinned at Offset + 8; from there the fields
            // follow back to back.
            _br.BaseStream.Position = StartOff + 8;

            WriteField(_br, wisDataCurve[IdObj - 1].AliasName, 16);
            WriteField(_br, wisDataCurve[IdObj - 1].AliasUnit, 16);
            _br.Write(wisDataCurve[IdObj - 1].RepCode);
            _br.Write(wisDataCurve[IdObj - 1].CodeLen);
            _br.Write(wisDataCurve[IdObj - 1].ValueMin);
            _br.Write(wisDataCurve[IdObj - 1].ValueMax);
            _br.Write(wisDataCurve[IdObj - 1].Reserve);
            _br.Write(wisDataCurve[IdObj - 1].NumOfDim);

            //写入维信息
            for (int iDim = 0; iDim < wisDataCurve[IdObj - 1].NumOfDim; iDim++)
            {
                // Each dimension record is written in ReadChannelEntry's order; with two
                // dimensions the descriptor ends at 56 + 112 = 168 bytes, well inside a 1024-byte
                // block.
                WriteField(_br, wisDataCurve[IdObj - 1].DimInfo[iDim].Name, 8);
                WriteField(_br, wisDataCurve[IdObj - 1].DimInfo[iDim].Unit, 8);
                WriteField(_br, wisDataCurve[IdObj - 1].DimInfo[iDim].AliasName, 16);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].StartVal);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].Delta);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].Samples);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].MaxSamples);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].Size);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].RepCode);
                _br.Write(wisDataCurve[IdObj - 1].DimInfo[iDim].Reserved);
            }
        }

        /// <summary>
        /// 仅按维计算编码个数函数，错误返回0
        /// </summary>
        /// <param name="Code">编码标记</param>
        /// <returns>编码个数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int LenWisCode(int Code)
        {
            // The starting value of 1 is also the result for any code not listed, including 0, so
            // callers never get a zero length from here.
            int WorkMult = 1;

            //WIS维信息中变量存储方式对应的编码长度
            switch (Code)
            {
                // Codes map to bytes per value: 1 and 6 take 1 byte, 2 and 7 take 2, 3, 4 and 8
                // take 4, and 5 takes 8, matching the binary types ReadChannelValue reads for each
                // code; LenWisCode(5) returns 8.
                case 1:
                    WorkMult = 1;
                    break;
                case 2:
                    WorkMult = 2;
                    break;
                case 3:
                    WorkMult = 4;
                    break;
                case 4:
                    WorkMult = 4;
                    break;
                case 5:
                    WorkMult = 8;
                    break;
                case 6:
                    WorkMult = 1;
                    break;
                case 7:
                    WorkMult = 2;
                    break;
                case 8:
                    WorkMult = 4;
                    break;
            }

            return WorkMult;
        }

        /// <summary>
        /// 读取访问测井曲线/速度成像的基本信息
        /// </summary>
        /// <param name="ObjName">测井曲线/速度成像名称</param>
        /// <param name="TopDep">起始深度</param>
        /// <param name="BotDep">终止深度</param>
        /// <param name="Rlev">采样率</param>
        /// <param name="NoEle">深度维的个数</param>
        /// <param name="NumLev">数据量</param>
        /// <returns>对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetChannelAttr(String ObjName, out float TopDep, out float BotDep, out float Rlev, out int NoEle, out int NumLev, out float Timebegin, out float Timespacing)
        {
            // All outputs get defaults first so the method can return early; Timespacing defaults
            // to 1 rather than 0.
            TopDep = 0;
            BotDep = 0;
            Rlev = 0;
            NoEle = 0;
            NumLev = 0;
            Timebegin = 0f;
            Timespacing = 1f;
            int IdObj = GetObjId(ObjName);

            // An unknown name returns 0 with every output at its default.
            if (IdObj == 0)
                return 0;
            //通道
            if ((WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                // A found object that is not a channel still returns its id with NoEle left at 0,
                // which SetCurveDepthUnit uses to detect it. NoEle is the product of Samples over
                // every dimension after depth, so a plain curve gives 1 and a 2-D wave gives its
                // time sample count.
                NoEle = 1;
                //获取维数
                if (wisDataCurve[IdObj - 1].NumOfDim > 1)
                {
                    for (int iDim = 1; iDim < wisDataCurve[IdObj - 1].NumOfDim; iDim++)
                        NoEle *= wisDataCurve[IdObj - 1].DimInfo[iDim].Samples;
                }

                // Depth values come from DimInfo[0]; BotDep is derived, not stored. Example:
                // TopDep 1000, Rlev 0.125 and NumLev 801 give 1000 + 800 × 0.125 = 1100.
                TopDep = wisDataCurve[IdObj - 1].DimInfo[0].StartVal;
                Rlev = wisDataCurve[IdObj - 1].DimInfo[0].Delta;
                NumLev = wisDataCurve[IdObj - 1].DimInfo[0].Samples;            //深度方向采样数
                BotDep = TopDep + (NumLev - 1) * Rlev;
                // Time start and step come from DimInfo[1] whenever that slot is filled; otherwise
                // they stay 0 and 1.
                if (wisDataCurve[IdObj - 1].DimInfo.Length > 1 && wisDataCurve[IdObj - 1].DimInfo[1] != null)
                {
                    Timebegin = wisDataCurve[IdObj - 1].DimInfo[1].StartVal;
                    Timespacing = wisDataCurve[IdObj - 1].DimInfo[1].Delta;
                }
            }

            return IdObj;
        }

        /// <summary>
        /// 读取访问测井曲线/速度成像的基本信息
        /// </summary>
        /// <param name="ObjName">测井曲线/速度成像名称</param>
        /// <param name="TopDep">起始深度</param>
        /// <param name="BotDep">终止深度</param>
        /// <param name="Rlev">采样率</param>
        /// <param name="NoEle">深度维的个数</param>
        /// <param name="NumLev">数据量</param>
        /// <returns>对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetChannelAttr(String ObjName, out float TopDep, out float BotDep, out float Rlev, out int NoEle, out int NumLev)
        {
            // Calls the full overload and discards its time outputs.
            float Timebegin, Timespacing;
            return GetChannelAttr(ObjName, out TopDep, out BotDep, out Rlev, out NoEle, out NumLev, out Timebegin, out Timespacing);
        }


        /// <summary>
        /// 读取通道数据
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="NoLev">该数据第一个数据点的偏移量</param>
        /// <param name="Numlev">数据量</param>
        /// <param name="ValueChan">按采样率对应的深度循环</param>
        /// <param name="NumValue">通道数据数量</param>
        /// <returns>通道编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadChannelValue(string ObjName, int NoLev, int Numlev, ref float[] ValueChan, ref int NumValue)
        {
            // Returns 0 for an unknown name or for an object that is not a live channel, and
            // otherwise its id.
            int IdObj = GetObjId(ObjName);
            //通道
            if (IdObj == 0)
                return 0;
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                // WorkMult is the number of values per depth level, the product of Samples over
                // all dimensions after depth; a plain curve has 1.
                int WorkMult = 1;
                //获取深度维后其他各维的编码个数之积
                if (wisDataCurve[IdObj - 1].NumOfDim > 1)
                {
                    for (int iDim = 1; iDim < wisDataCurve[IdObj - 1].NumOfDim; iDim++)
                        WorkMult *= wisDataCurve[IdObj - 1].DimInfo[iDim].Samples;
                }
                //获取通道编码长度
                if (wisDataCurve[IdObj - 1].CodeLen <= 0)
                {
                    // A stored CodeLen of 0 or less is replaced from the RepCode table and kept in
                    // memory, so later reads and writes of this channel see the corrected length.
                    wisDataCurve[IdObj - 1].CodeLen = (short)LenWisCode(wisDataCurve[IdObj - 1].RepCode);
                }
                //获取深度维的编码个数
                int LoopCount = wisDataCurve[IdObj - 1].DimInfo[0].Size / wisDataCurve[IdObj - 1].CodeLen;

                //求该数据第一个数据点（深度）对应的偏移量
                int StartOff = (NoLev - 1) * WorkMult * wisDataCurve[IdObj - 1].CodeLen + WisDataObject[IdObj - 1].Offset + WisHeader.BlockLen;

                // Values start one block past Offset, after the descriptor, and NoLev is 1-based,
                // so reading begins (NoLev − 1) × WorkMult × CodeLen bytes into the data. Example:
                // NoLev 11, WorkMult 8 and CodeLen 4 start 320 bytes past Offset + BlockLen.
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = StartOff;
                // NumValue counts values, not levels: Numlev levels times WorkMult; ValueChan must
                // already hold at least that many slots.
                NumValue = WorkMult * Numlev;

                // Each code is read with its own binary type and converted to float; code 5
                // doubles are narrowed, code 8 unsigned values are converted, and a code outside 1
                // to 8 reads nothing while NumValue is still set.
                switch (wisDataCurve[IdObj - 1].RepCode)
                {
                    case 1:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadByte();
                        }
                        break;
                    case 2:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadInt16();
                        }
                        break;
                    case 3:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadInt32();
                        }
                        break;
                    case 4:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadSingle();
                        }
                        break;
                    case 5:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = (float)_br.ReadDouble();
                        }
                        break;
                    case 6:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadByte();
                        }
                        break;
                    case 7:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = _br.ReadUInt16();
                        }
                        break;
                    case 8:
                        for (int i = 0; i < NumValue; i++)
                        {
                            ValueChan[i] = (float)_br.ReadUInt32();
                        }
                        break;
                }
            }
            else
            {
                IdObj = 0;
            }


            return IdObj;
        }

        /// <summary>
        /// 存对于一条曲线部分数据量的读/写
        /// </summary>
        /// <param name="ObjName">数据块的名称</param>
        /// <param name="NoLev">需要读取/写入数据点的序号</param>
        /// <param name="Numlev">需要读取/写入数据点的个数</param>
        /// <param name="BytesChan">需要读取/写入的缓冲区</param>
        /// <param name="NumBytes">实际读取/写入的数据点个数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadChannelBytes(string ObjName, int NoLev, int Numlev, ref byte[] BytesChan, ref int NumBytes)
        {
            // Same lookup, values-per-level product and start offset as ReadChannelValue, but the
            // bytes are returned undecoded.
            int IdObj = GetObjId(ObjName);
            //通道
            if (IdObj == 0)
                return 0;
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                int WorkMult = 1;
                //获取深度维后其他各维的编码个数之积
                if (wisDataCurve[IdObj - 1].NumOfDim > 1)
                {
                    for (int iDim = 1; iDim < wisDataCurve[IdObj - 1].NumOfDim; iDim++)
                        WorkMult *= wisDataCurve[IdObj - 1].DimInfo[iDim].Samples;
                }
                //获取通道编码长度
                if (wisDataCurve[IdObj - 1].CodeLen <= 0)
                {
                    wisDataCurve[IdObj - 1].CodeLen = (short)LenWisCode(wisDataCurve[IdObj - 1].RepCode);
                }
                //获取深度维的编码个数
                int LoopCount = wisDataCurve[IdObj - 1].DimInfo[0].Size / wisDataCurve[IdObj - 1].CodeLen;

                //求该数据第一个数据点（深度）对应的偏移量
                int StartOff = (NoLev - 1) * WorkMult * wisDataCurve[IdObj - 1].CodeLen + WisDataObject[IdObj - 1].Offset + WisHeader.BlockLen;

                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = StartOff;
                // The byte count is levels × values per level × CodeLen; 100 levels of a curve
                // stored as 4-byte floats give 400.
                NumBytes = WorkMult * Numlev * wisDataCurve[IdObj - 1].CodeLen;
                // CheckedLength throws InvalidDataException when that count runs past the end of
                // the stream, so a short file fails instead of returning fewer bytes; BytesChan is
                // replaced by a new array.
                BytesChan = _br.ReadBytes(CheckedLength(_br, NumBytes));
            }
            else
            {
                IdObj = 0;
            }


            return IdObj;
        }


        /// <summary>
        /// 新建或更新数据块及其对象表信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="TopDep">起始深度</param>
        /// <param name="BotDep">终止深度</param>
        /// <param name="Rlev">采样率</param>
        /// <param name="NoEle">一个深度上的数据量</param>
        /// <param name="NumLev">总数据量个数,必须为一个采样一个记录的数量</param>
        /// <returns>数据块编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetNewOrUpdateChanObjEntry(string ObjName, string ChanUnit, int RepCode, float TopDep, float BotDep, float Rlev, int NoEle, int NumLev, float timebegin, float timespacing, string depthunit)
        {
            // Whether a live object with this name exists decides between rewriting it in place
            // and creating a new one.
            int IdObj = GetObjId(ObjName);    // 该名称是否存在

            int DontNew = 0;
            //计算通道信息块长度,头尾各分配1024长度，避免跨块越界
            if (IdObj != 0)     //该曲线已存在
            {
                // Only an existing channel can be rewritten; a stream or config object with the
                // same name makes the method return 0 without changes.
                if (WisDataObject[IdObj - 1].Attr == 1)	//测井曲线
                {
                    // Blocks needed are the data blocks rounded up plus one for the descriptor.
                    // Example: NoEle 1, NumLev 1000 and RepCode 4 give 4000 bytes, (4000 − 1) /
                    // 1024 = 3, plus 2 = 5 blocks: one descriptor block and four holding 4096 data
                    // bytes.
                    int Havblk = (NoEle * NumLev * LenWisCode(RepCode) - 1) / WisHeader.BlockLen + 2;//不能跨越到下一块block！！！否则wis读取不了
                    // When the old blocks are too few the entry is marked deleted on disk and its
                    // descriptor dropped from memory; its bytes stay in the file and a new object
                    // is appended in the next step.
                    if (Havblk > WisDataObject[IdObj - 1].BlockNum)
                    {
                        //不够用了重新生成一块
                        WisDataObject[IdObj - 1].Status = 1;    //删除原来对象表中对该曲线数据块的索引
                        WriteObjectEntry(IdObj);//文件保存追加，并非真正删除了数据文件中的数据块
                        wisDataCurve[IdObj - 1] = null;
                        IdObj = 0;	//同时执行新建及旧对象表删除
                    }
                    else
                        DontNew = IdObj;    //不用新建，仅覆盖原块中数据即可
                }
                else
                    return 0;	//非曲线，不能降维成新曲线
            }

            if (IdObj == 0)		// 该对象没有被创建，为其新建
            {
                // A full table returns MaxObjectNum + 1, 2049 with the default header, instead of
                // a valid id; callers can tell it apart because it exceeds every valid id.
                if (WisHeader.ObjectNum == WisHeader.MaxObjectNum)
                    return (WisHeader.ObjectNum + 1);// 返回该文件允许的最大对象数标号
                // New objects take the next slot after all existing entries, deleted ones
                // included.
                WisHeader.ObjectNum++;
                IdObj = WisHeader.ObjectNum;
                WisDataObject[IdObj - 1] = new WisDataObject();
                wisDataCurve[IdObj - 1] = new WisDataCurve();
            }
            // The name is padded to 16 chars and ends in at least one NUL when it has 15 chars or
            // fewer; a longer name is cut at 16 and loses the terminator.
            WisDataObject[IdObj - 1].Name = (ObjName + "\0").PadRight(16, '\0').ToCharArray(0, 16);  //赋值名称
            WisDataObject[IdObj - 1].NameStr = ObjName;
            WisDataObject[IdObj - 1].Status = 0;  //对象状态
            WisDataObject[IdObj - 1].Attr = 1;    //数据类型
            // SubAttr and, below, NumOfDim switch to the two-dimension form only when NoEle is
            // above 1.
            WisDataObject[IdObj - 1].SubAttr = 1;    //对象的子类型(0-保留，1－一维，2－二维)
            if (NoEle > 1)
                WisDataObject[IdObj - 1].SubAttr = 2;

            // An in-place update keeps the old Offset and BlockNum; only a new object gets a size
            // and position.
            if (DontNew == 0)     //新建
            {
                //赋值数据块长度
                WisDataObject[IdObj - 1].BlockNum = ((NoEle * NumLev * LenWisCode(RepCode) - 1) / WisHeader.BlockLen + 2);	//不能正好等于,仅比实际数据多一块，多余部分是填充块
                int StartOff = WisHeader.EntryOffset + (IdObj - 1) * 72;
                // Offset is the data area start plus every earlier entry's blocks, deleted entries
                // included. Example: with one earlier object of 5 blocks, 148480 + 5 × 1024 =
                // 153600.
                WisDataObject[IdObj - 1].Offset = WisHeader.DataOffset;   //对象偏移量,文件定位时指向第0块
                for (int Dif = 0; Dif < IdObj - 1; Dif++)
                    WisDataObject[IdObj - 1].Offset += WisDataObject[Dif].BlockNum * WisHeader.BlockLen;   //对象偏移量      
            }
            WisDataObject[IdObj - 1].CreateTime = 0;  //创建时间
            WisDataObject[IdObj - 1].ReviseTime = 0;  //最近修改时间

            // Units are padded or cut to 8 chars; a unit of 8 or more chars loses its NUL
            // terminator.
            wisDataCurve[IdObj - 1].Unit = (ChanUnit + "\0").PadRight(8, '\0').ToCharArray(0, 8);//通道单位

            wisDataCurve[IdObj - 1].AliasName = (ObjName + "\0").PadRight(16, '\0').ToCharArray(0, 16);	//别名
            wisDataCurve[IdObj - 1].AliasUnit = (ChanUnit + "\0").PadRight(16, '\0').ToCharArray(0, 16);	//别名单位
            // CodeLen is derived from RepCode here, so a descriptor written by this method never
            // stores a CodeLen of 0.
            wisDataCurve[IdObj - 1].RepCode = (short)RepCode;  // 数据存储方式
            wisDataCurve[IdObj - 1].CodeLen = (short)LenWisCode(RepCode);//编码长度
            // ValueMin and ValueMax are set to −9999 and 9999, not computed from the data.
            wisDataCurve[IdObj - 1].ValueMin = -9999;
            wisDataCurve[IdObj - 1].ValueMax = 9999;        //通道数据最大、最小值
            wisDataCurve[IdObj - 1].Reserve = 0;            //保留备用
            wisDataCurve[IdObj - 1].NumOfDim = 1;			//维数
            if (NoEle > 1)
                wisDataCurve[IdObj - 1].NumOfDim = 2;
            //先从最小数据量的维开始，越变越多像嵌套循环
            //赋值第一维信息
            wisDataCurve[IdObj - 1].DimInfo[0] = new WisDataCurveDimention();
            // "DEPTH" has 5 chars so the padding leaves NULs; the depth unit gets no added
            // terminator and is cut at 8 chars.
            wisDataCurve[IdObj - 1].DimInfo[0].Name = "DEPTH".PadRight(8, '\0').ToCharArray(0, 8);//名称,名称包括一个字符串结束符，所以最多为8个字符
            wisDataCurve[IdObj - 1].DimInfo[0].Unit = depthunit.PadRight(8,'\0').ToCharArray(0, 8);//单位，名称包括一个字符串结束符，所以最多为8个字符
            wisDataCurve[IdObj - 1].DimInfo[0].AliasName = "".PadRight(16, '\0').ToCharArray(0, 16);//别名，名称包括一个字符串结束符，所以最多为16个字符
            wisDataCurve[IdObj - 1].DimInfo[0].StartVal = TopDep;//起始值
            wisDataCurve[IdObj - 1].DimInfo[0].Delta = Rlev;//变化增量
            wisDataCurve[IdObj - 1].DimInfo[0].Samples = NumLev;//每维中数据个数，如果是测井曲线，一般等于采样点个数
            wisDataCurve[IdObj - 1].DimInfo[0].MaxSamples = NumLev;//最大数据个数，必须大于1，不相关变量，可简单赋值为大于Samples的某数随便，48
            // Size is the byte count of one depth level: CodeLen × NoEle, e.g. 4 × 8 = 32 for an
            // eight-sample float wave. Both dimension records carry code 4 whatever RepCode the
            // data uses.
            wisDataCurve[IdObj - 1].DimInfo[0].Size = LenWisCode(RepCode) * NoEle;//仅该维的字节数之和{都已在各自的维信息中定义}
            wisDataCurve[IdObj - 1].DimInfo[0].RepCode = 4;//存储为浮点数{0=不定义}见表2.2
            wisDataCurve[IdObj - 1].DimInfo[0].Reserved = 0;//保留为备用

            // The second dimension describes the NoEle values per level, starting at timebegin
            // with step timespacing; its name is the object name plus "_AC", cut to 8 chars.
            if (NoEle > 1)
            {
                wisDataCurve[IdObj - 1].DimInfo[1] = new WisDataCurveDimention();
                wisDataCurve[IdObj - 1].DimInfo[1].Name = (ObjName + "_AC\0").PadRight(8, '\0').ToCharArray(0, 8);//名称
                wisDataCurve[IdObj - 1].DimInfo[1].Unit = ("us/m" + "\0").PadRight(8, '\0').ToCharArray(0, 8);//单位，名称包括一个字符串结束符，所以最多为8个字符
                wisDataCurve[IdObj - 1].DimInfo[1].AliasName = ("ESONIC_SHORT" + "\0").PadRight(16, '\0').ToCharArray(0, 16);//别名，名称包括一个字符串结束符，所以最多为16个字符
                wisDataCurve[IdObj - 1].DimInfo[1].StartVal = timebegin;//起始值
                wisDataCurve[IdObj - 1].DimInfo[1].Delta = timespacing;//变化增量
                wisDataCurve[IdObj - 1].DimInfo[1].Samples = NoEle;//每维中数据个数，如果是测井曲线，一般等于采样点个数
                wisDataCurve[IdObj - 1].DimInfo[1].MaxSamples = NoEle;//最大数据个数，必须大于1，不相关变量，可简单赋值为大于Samples的某数随便，48
                wisDataCurve[IdObj - 1].DimInfo[1].Size = LenWisCode(RepCode) * NoEle;//仅该维的字节数之和
                wisDataCurve[IdObj - 1].DimInfo[1].RepCode = 4;//存储为浮点数{0=不定义}见表2.2
                wisDataCurve[IdObj - 1].DimInfo[1].Reserved = 0;//保留为备用
            }

            //写对象表
            WriteObjectEntry(IdObj);
            //写通道信息
            WriteChannelEntry(IdObj);
            // The entry and descriptor are on disk by now; these in-memory fields are filled last
            // so GetCurvsName and GetALLCurvesInfo list the channel without a reload. Bottom depth
            // is never stored; readers derive it from TopDep, Rlev and NumLev.
            wisDataCurve[IdObj - 1].Name = ObjName;
            wisDataCurve[IdObj - 1].Numlev = NumLev;
            wisDataCurve[IdObj - 1].Sample = NoEle;


            return IdObj;       //返回新创建的数据块编号
        }

        /// <summary>
        /// 新建或更新数据块及其对象表信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="TopDep">起始深度</param>
        /// <param name="BotDep">终止深度</param>
        /// <param name="Rlev">采样率</param>
        /// <param name="NoEle">一个深度上的数据量</param>
        /// <param name="NumLev">总数据量个数,必须为一个采样一个记录的数量</param>
        /// <returns>数据块编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetNewOrUpdateChanObjEntry(String ObjName, String ChanUnit, int RepCode, float TopDep, float BotDep, float Rlev, int NoEle, int NumLev, float timebegin, float timespacing)
        {
            // This overload fixes the depth unit to "MM".
            string depthunit = "MM";
            return SetNewOrUpdateChanObjEntry(ObjName, ChanUnit, RepCode, TopDep, BotDep, Rlev, NoEle, NumLev, timebegin, timespacing, depthunit);

        }

        /// <summary>
        /// 使用GMART的方式新建或更新数据块及其对象表信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="TopDep">起始深度</param>
        /// <param name="BotDep">终止深度</param>
        /// <param name="Rlev">采样率</param>
        /// <param name="NoEle">一个深度上的数据量</param>
        /// <param name="NumLev">总数据量个数,必须为一个采样一个记录的数量</param>
        /// <returns>数据块编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetNewOrUpdateChanObjEntry(String ObjName, String ChanUnit, int RepCode, float TopDep, float BotDep, float Rlev, int NoEle, int NumLev)
        {
            // Time start 0 and step 1, the same values GetChannelAttr reports when a channel has
            // no second dimension.
            return SetNewOrUpdateChanObjEntry(ObjName, ChanUnit, RepCode, TopDep, BotDep, Rlev, NoEle, NumLev, 0.0f, 1.0f);
        }

        /// <summary>
        /// 写通道数据
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="ValueChan">需要写的通道数据</param>
        /// <param name="NumValue">一共需要写的对象个数，凡多维结构的均一起执行写</param>
        /// <param name="NumOff">从ValueChan的第几个元素算起</param>
        /// <param name="NoLev">该数据第一个数据点的偏移量</param>
        /// <returns>通道编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteChannelValue(string ObjName, float[] ValueChan, int NumValue, int NumOff, int NoLev)
        {
            // Lookup and failure results match ReadChannelValue.
            int IdObj = GetObjId(ObjName);
            //通道
            if (IdObj == 0)
                return 0;
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                // WorkMult is computed as in ReadChannelValue, so NoLev here indexes depth levels
                // in the same units and the same NoLev reads back what was written.
                int WorkMult = 1;
                //获取深度维后其他各维的编码个数之积
                if (wisDataCurve[IdObj - 1].NumOfDim > 1)
                {
                    for (int iDim = 1; iDim < wisDataCurve[IdObj - 1].NumOfDim; iDim++)
                        WorkMult *= wisDataCurve[IdObj - 1].DimInfo[iDim].Samples;
                }
                //获取深度维的编码个数
                int LoopCount = wisDataCurve[IdObj - 1].DimInfo[0].Size / wisDataCurve[IdObj - 1].CodeLen;

                //求该数据第一个数据点（深度）对应的偏移量
                int StartOff = (NoLev - 1) * WorkMult * wisDataCurve[IdObj - 1].CodeLen + WisDataObject[IdObj - 1].Offset + WisHeader.BlockLen;

                // Writing starts at the byte where ReadChannelValue would start reading for this
                // NoLev.
                BinaryWriter _br = new BinaryWriter(_fs);
                _br.BaseStream.Position = StartOff;
                // Writes NumValue − NumOff values taken from ValueChan[NumOff] on, each as a
                // 4-byte float whatever the channel's RepCode. Example: NumValue 10 and NumOff 3
                // write ValueChan[3] to ValueChan[9], seven values.
                for (int i = 0; i < NumValue - NumOff; i++)
                {
                    _br.Write(ValueChan[i + NumOff]);
                    //偏移位置自己会增加
                }
            }
            else
            {
                IdObj = 0;
            }


            return IdObj;
        }


        /// <summary>
        /// 从指定的数据点偏移量位置写存入数据
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="ValueChan">需要写的通道数据</param>
        /// <param name="NumValue">需要写的总对象数</param>
        /// <param name="NumOffWrData">数据点从0算起的偏移量</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteChannelValueToDataPointOffset(string ObjName, float[] ValueChan, int NumValue, int NumOffWrData)
        {
            // Lookup and failure results match ReadChannelValue.
            int IdObj = GetObjId(ObjName);
            //通道
            if (IdObj == 0)
                return 0;
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                //求该数据第一个数据点（深度）对应的偏移量
                int StartOff = NumOffWrData * wisDataCurve[IdObj - 1].CodeLen + WisDataObject[IdObj - 1].Offset + WisHeader.BlockLen;

                // The offset counts single values from 0, not depth levels: NumOffWrData 5 with
                // CodeLen 4 starts 20 bytes past Offset + BlockLen.
                BinaryWriter _br = new BinaryWriter(_fs);
                _br.BaseStream.Position = StartOff;
                // Writes the first NumValue entries of ValueChan as 4-byte floats, one after
                // another.
                for (int i = 0; i < NumValue; i++)
                {
                    _br.Write(ValueChan[i]);
                    //偏移位置自己会增加
                }
            }
            else
            {
                IdObj = 0;
            }


            return IdObj;
        }

        /// <summary>
        /// 从指定的数据字节偏移量位置写存入数据
        /// </summary>
        /// <param name="ObjName">对象名称</param>
        /// <param name="BytesChan">传入的数据</param>
        /// <param name="Numbytes">传入数据的个数</param>
        /// <param name="Bytesoff">目的数据的偏移量</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteChannelBytesToByteOffset(string ObjName, byte[] BytesChan, int Numbytes, int Bytesoff)
        {
            // Lookup and failure results match ReadChannelValue.
            int IdObj = GetObjId(ObjName);
            //通道
            if (IdObj == 0)
                return 0;
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 1))
            {
                //求该数据第一个数据点（深度）对应的偏移量
                int StartOff = Bytesoff + WisDataObject[IdObj - 1].Offset + WisHeader.BlockLen;

                // Bytesoff is a byte offset into the data after the descriptor block, and the
                // first Numbytes bytes of BytesChan are copied there unchanged.
                BinaryWriter _br = new BinaryWriter(_fs);
                _br.BaseStream.Position = StartOff;
                for (int i = 0; i < Numbytes; i++)
                    _br.Write(BytesChan[i]);
            }
            else
            {
                IdObj = 0;
            }


            return IdObj;
        }
        #endregion

        #region 数据流操作相关成员

        /// <summary>
        /// 读取数据流对象数据
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="BufStr">返回数据的字符串</param>
        /// <param name="LStream">返回字符串长度</param>
        /// <returns>数据流对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadStream(string ObjName, ref string BufStr, ref int LStream)
        {

            // Only a live object with Attr 3 is read; anything else returns 0 and leaves BufStr
            // and LStream as the caller passed them.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
                return 0;

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 3))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
                // The Int32 at Offset is the count WriteStream stored, a number of chars; they are
                // decoded with BinaryReader's default UTF-8, and CheckedLength rejects a count
                // that is negative or larger than the bytes left.
                LStream = _br.ReadInt32();
                BufStr = new String(_br.ReadChars(CheckedLength(_br, LStream)));
                int lentth = BufStr.Length;
            }
            else
            {
                IdObj = 0;
            }

            return IdObj;
        }

        /// <summary>
        /// 读取数据流数据
        /// </summary>
        /// <param name="ObjName">流对象名称</param>
        /// <param name="BufBytes">返回字节</param>
        /// <param name="LStream">返回字节长度</param>
        /// <returns>对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadStreamBytes(string ObjName, out byte[] BufBytes, out int LStream)
        {
            // Outputs start as 0 and an empty array, which is what callers get when the name is
            // unknown or not a stream.
            LStream = 0;
            BufBytes = new byte[LStream];
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
                return 0;

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 3))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
                // Stream layout: Int32 byte count at Offset, then that many bytes; CheckedLength
                // throws InvalidDataException when the count is negative or runs past the end of
                // the file.
                LStream = _br.ReadInt32();
                BufBytes = _br.ReadBytes(CheckedLength(_br, LStream));
            }
            else
            {
                IdObj = 0;
            }

            return IdObj;
        }

        /// <summary>
        /// 按对象序号读取非数据流、非配置对象的数据
        /// </summary>
        /// <param name="ObjNo">对象序号</param>
        /// <param name="BufBytes">返回字节</param>
        /// <param name="LStream">返回字节长度</param>
        /// <returns>对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadStreamBytes(int ObjNo, out byte[] BufBytes, out int LStream)
        {
            // Outputs start as 0 and an empty array, the result for any rejected object.
            LStream = 0;
            BufBytes = new byte[LStream];
            // ObjNo is a 0-based slot index turned into a 1-based id; only ObjNo −1 gives id 0.
            int IdObj = (ObjNo + 1);

            if (IdObj == 0)
                return 0;

            // Accepts live objects other than streams (Attr 3) and config objects (Attr 2), and
            // treats the first four bytes at Offset as a length prefix, as for streams.
            if ((IdObj != 0) && (WisDataObject[IdObj - 1].Status == 0) && (WisDataObject[IdObj - 1].Attr != 3) && (WisDataObject[IdObj - 1].Attr != 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
                LStream = _br.ReadInt32();
                BufBytes = _br.ReadBytes(CheckedLength(_br, LStream));
            }
            else
            {
                IdObj = 0;
            }

            return IdObj;
        }
        #endregion
        #region gmart风格读写

        /// <summary>
        /// 使用GMART的方式写曲线
        /// </summary>
        /// <param name="curvename">曲线名称</param>
        /// <param name="unit">单位</param>
        /// <param name="values">数据</param>
        /// <param name="topdep">起始深度</param>
        /// <param name="botdep">终止深度</param>
        /// <param name="rlev">采样率</param>
        /// <param name="samples">样本数</param>
        /// <param name="numlev">总数据量个数,必须为一个采样一个记录的数量</param>
        /// <param name="timebegin">起始时间</param>
        /// <param name="timespacing">时间间隔</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GmartWriteFloatWholeCurve(string curvename, string unit, float[] values, float topdep, float botdep, float rlev, int samples, int numlev, float timebegin, float timespacing)
        {
            // Stores 4-byte floats (RepCode 4), creates, updates or replaces the channel, then
            // writes the values starting at depth level 1.
            SetNewOrUpdateChanObjEntry(curvename, unit, 4, topdep, botdep, rlev, samples, numlev, timebegin, timespacing);
            // values.Length is passed as the count with offset 0, so the whole array is written;
            // its length should equal samples × numlev to fill the blocks sized above.
            WriteChannelValue(curvename, values, values.Length, 0, 1);
        }

        /// <summary>
        /// 使用GMART的方式写曲线
        /// </summary>
        /// <param name="curvename">曲线名称</param>
        /// <param name="unit">单位</param>
        /// <param name="values">数据</param>
        /// <param name="topdep">起始深度</param>
        /// <param name="botdep">终止深度</param>
        /// <param name="rlev">采样率</param>
        /// <param name="samples">样本数</param>
        /// <param name="numlev">总数据量个数,必须为一个采样一个记录的数量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GmartWriteFloatWholeCurve(string curvename, string unit, float[] values, float topdep, float botdep, float rlev, int samples, int numlev)
        {
            // Time start 0 and step 1 for a plain curve.
            GmartWriteFloatWholeCurve(curvename, unit, values, topdep, botdep, rlev, samples, numlev, 0.0f, 1.0f);
        }
        /// <summary>
        /// 按起止深度写入曲线数据
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <param name="unit">单位</param>
        /// <param name="values">浮点数数据</param>
        /// <param name="topdep">起始深度</param>
        /// <param name="botdep">终止深度</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            // A plain curve has one value per level, so the level count is the array length.
            int samples = 1;
            // The step spreads the depth range over length − 1 intervals: topdep 1000, botdep 1100
            // and 801 values give 100 / 800 = 0.125.
            float rlev = (botdep - topdep) / (values.Length - 1);
            int numlev = values.Length;
            GmartWriteFloatWholeCurve(curveName, unit, values, topdep, botdep, rlev, samples, numlev);

            // Returns true whatever the called methods returned.
            return true;
        }

        /// <summary>
        /// 读取曲线数据,返回一个一维数组
        /// </summary>
        /// <param name="curvename">曲线名称</param>
        /// <returns>一个一维数组</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReadCurveValue(string curvename)
        {
            float topdep;
            float botdep;  //起止深度
            float rlev;     //采样率
            int noele;        // 一个深度上的数据量
            int numlev;       //总数据量个数
            int newsamples = 1;        // 一个深度上的数据量
            int newotherlen = 0;       //总数据量个数
            // GetChannelAttr supplies the level count and values per level; a name that is not
            // found gives null.
            if (GetChannelAttr(curvename, out topdep, out botdep, out rlev, out noele, out numlev) == 0)       //按名称检索数据
            {
                return null;
            }
            // ValueCount sizes the buffer as levels × values per level and throws
            // InvalidDataException when that is negative, exceeds the file's byte length or does
            // not fit in an int; a found non-channel yields 0 levels and so an empty array.
            float[] tmpValue = new float[ValueCount(numlev, noele)];
            // Starts at level 1 and reads every level, so the buffer holds the whole channel.
            ReadChannelValue(curvename, newsamples, numlev, ref tmpValue, ref newotherlen);

            return tmpValue;
        }

        #endregion
        #region 曲线读写

        /// <summary>
        /// 写曲线对象
        /// </summary>
        /// <param name="curve">实现ICurve接口的曲线对象或实例化WisCurve</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean WriteCurve(ICurve curve)
        {
            // Goes through WriteCurveValue, so the curve is stored as 4-byte floats with its step
            // derived from topdep, botdep and the value count.
            return WriteCurveValue(curve.name, curve.unit, curve.values, curve.topdep, curve.botdep);
        }

        /// <summary>
        /// 读取名字与给定名字相同的曲线对象
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <returns>曲线对象，不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurve ReadCurve(string curveName)
        {
            float topdep;
            float botdep, rlev;
            int noele;
            int numlev;
            // An unknown name gives null.
            if (GetChannelAttr(curveName, out topdep, out botdep, out rlev, out noele, out numlev) == 0)
                return null;
            // Depth fields come from the attribute lookup above; values are fetched by a second
            // lookup inside ReadCurveValue.
            ICurve curve = new WisCurve();
            curve.botdep = botdep;
            curve.topdep = topdep;
            curve.name = curveName;
            curve.spacing = rlev;
            curve.numlev = numlev;
            curve.values = ReadCurveValue(curveName);
            return curve;
        }
        #endregion

        #region 速度成像读写
        /// <summary>
        /// 读取速度成像数据
        /// </summary>
        /// <param name="waveName">速度成像名称</param>
        /// <returns>速度成像对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWave ReadWave(string waveName)
        {
            float topdep;
            float botdep, rlev;
            float Timebegin, Timespacing;
            int noele, numlev;
            // The full overload is used so the time start and step of the second dimension reach
            // the wave.
            if (GetChannelAttr(waveName, out topdep, out botdep, out rlev, out noele, out numlev, out Timebegin, out Timespacing) == 0)
                return null;
            IWave curve = new WisCurve();
            curve.botdep = botdep;
            curve.topdep = topdep;
            curve.name = waveName;
            curve.spacing = rlev;
            curve.numlev = numlev;
            // samples is the product of Samples after the depth dimension, so values holds numlev
            // × samples entries stored level by level.
            curve.samples = noele;
            curve.TimeBegin = Timebegin;
            curve.TimeSpacing = Timespacing;
            curve.values = ReadWaveValue(waveName);
            return curve;
        }

        /// <summary>
        /// 读取速度成像数据
        /// </summary>
        /// <param name="wavename">曲线名称</param>
        /// <returns>一个一维数组</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReadWaveValue(string wavename)
        {
            float topdep;
            float botdep;  //起止深度
            float rlev;     //采样率
            int noele;        // 一个深度上的数据量
            int numlev;       //总数据量个数
            int newsamples = 1;        // 一个深度上的数据量
            int newotherlen = 0;       //总数据量个数
            // A name that is not found gives null.
            if (GetChannelAttr(wavename, out topdep, out botdep, out rlev, out noele, out numlev) == 0)       //按名称检索数据
            {
                return null;
            }
            // Same sizing and reading as ReadCurveValue: the flat array holds all values of level
            // 1, then of level 2, and so on.
            float[] tmpValue = new float[ValueCount(numlev, noele)];
            ReadChannelValue(wavename, newsamples, numlev, ref tmpValue, ref newotherlen);

            return tmpValue;
        }


        /// <summary>
        /// 写声波成像数据
        /// </summary>
        /// <param name="curveName">波速成像名称</param>
        /// <param name="unit">单位</param>
        /// <param name="values">数据</param>
        /// <param name="samples">样本数</param>
        /// <param name="topdep">顶界深度</param>
        /// <param name="botdep">底界深度</param>
        /// <param name="Timebegin">起始时间</param>
        /// <param name="Timespacing">时间间隔</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean WriteWaveValue(string curveName, string unit, float[] values, int samples, float topdep, float botdep, float Timebegin, float Timespacing)
        {
            // Levels are the array length divided by samples with integer division, and the step
            // spreads the range over levels − 1: 8000 values with 8 samples give 1000 levels and a
            // step of (botdep − topdep) / 999.
            float rlev = (botdep - topdep) / (values.Length / samples - 1);
            int numlev = values.Length / samples;
            GmartWriteFloatWholeCurve(curveName, unit, values, topdep, botdep, rlev, samples, numlev, Timebegin, Timespacing);


            // Returns true whatever the called methods returned.
            return true;
        }

        /// <summary>
        /// 写声波成像数据
        /// </summary>
        /// <param name="curveName">波速成像名称</param>
        /// <param name="unit">单位</param>
        /// <param name="values">数据</param>
        /// <param name="samples">样本数</param>
        /// <param name="topdep">顶界深度</param>
        /// <param name="botdep">底界深度</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean WriteWaveValue(string curveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            // Time start 0 and step 1.
            return WriteWaveValue(curveName, unit, values, samples, topdep, botdep, 0.0f, 1.0f);
        }

        /// <summary>
        /// 写声波成像数据
        /// </summary>
        /// <param name="wave">声波成像对象</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean WriteWave(IWave wave)
        {
            // Passes every wave property, including the time start and step, to the full writer.
            return WriteWaveValue(wave.name, wave.unit, wave.values, wave.samples, wave.topdep, wave.botdep, wave.TimeBegin, wave.TimeSpacing);
        }
        #endregion

        #region CTW相关成员

        /// <summary>
        /// 获得通道名称列表
        /// </summary>
        /// <returns>通道名称列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<String> GetCurvsName()
        {
            // Lists the uppercase names of every filled channel slot in table order; deleted or
            // replaced channels have null slots and are left out.
            List<String> lscurv = new List<String>();
            for (int i = 0; i < wisDataCurve.Length; i++)
            {
                if (wisDataCurve[i] != null)
                {
                    lscurv.Add(wisDataCurve[i].Name.ToUpper());
                }
            }
            return lscurv;
        }

        /// <summary>
        /// 读取数据块的实时曲线绘制配置信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="Lib">版本编码库</param>
        /// <param name="LChnReg">录井绘制信息</param>
        /// <param name="Bufstr">配置信息的字符串化</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReadChnCurvesConfigEntry(string ObjName, out List<List<string>> Lib, out string LChnReg, out string Bufstr, bool iswis4_15)
        {
            int LStream = 0;
            byte[] BufBytes = new byte[LStream];
            // Unknown names and objects that are not live config objects (Attr 2) give false with
            // all three outputs null.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;

                // Config object header: record count, then register count; neither is
                // range-checked, and a negative count skips its loop.
                int numofcurvecfg = _br.ReadInt32();
                int numofchnreg = _br.ReadInt32();
                List<string> str1 = new List<string>();
                List<string> str2 = new List<string>();
                List<string> str3 = new List<string>();
                // Each register entry is 8 + 16 + 16 bytes; all three parts are read to keep the
                // position right, though only the 8-byte part reaches Bufstr.
                for (int i = 0; i < numofchnreg; i++)
                {
                    //计算录井通道字符的前边界
                    str1.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd());
                    str2.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                    str3.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                }

                Lib = new List<List<string>>();
                // Each curve record is 32 bytes: Int32 id, start and end depth floats, an 8-byte
                // unit with NULs removed, an Int32 style and two more Int32 values, all returned
                // as strings with floats formatted in the current culture.
                for (int i = 0; i < numofcurvecfg; i++)
                {
                    List<string> l = new List<string>();
                    l.Add(_br.ReadInt32().ToString());        //库的内部编号
                    l.Add(_br.ReadSingle().ToString());        //起始深度
                    l.Add(_br.ReadSingle().ToString());        //终止深度
                    l.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd().Replace("\0", ""));          //单位
                    // With iswis4_15 the style stays a number; otherwise it is cast to
                    // CurveConfigTypes.LineStyle and printed by name, and an undefined value
                    // prints as its number.
                    if (iswis4_15)
                        l.Add(_br.ReadInt32().ToString());
                    else
                        l.Add(((CurveConfigTypes.LineStyle)_br.ReadInt32()).ToString());
                    l.Add(_br.ReadInt32().ToString());
                    l.Add(_br.ReadInt32().ToString());
                    Lib.Add(l);
                }

                // Fixed tag returned for curve configs.
                LChnReg = "CURVCHM\0";
                Bufstr = "";
                // Bufstr joins the 8-byte register names with NULs removed, each followed by two
                // NULs: "DEPTH" and "GR" give "DEPTH\0\0GR\0\0".
                for (int i = 0; i < str1.Count; i++)
                    Bufstr += str1[i].Replace("\0", "").ToString() + "\0\0";
                return true;
            }
            else
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }
        }

        /// <summary>
        /// 读取数据块的实时曲线刻度绘制配置信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="Lib">版本编码库</param>
        /// <param name="LChnReg">录井绘制信息</param>
        /// <param name="Bufstr">配置信息的字符串化</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReadChnCurvesScaleConfigEntry(string ObjName, out List<List<string>> Lib, out string LChnReg, out string Bufstr, bool iswis4_15)
        {
            int LStream = 0;
            byte[] BufBytes = new byte[LStream];
            // Lookup, false results and the header and register block follow
            // ReadChnCurvesConfigEntry.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;

                int numofcurvecfg = _br.ReadInt32();
                int numofchnreg = _br.ReadInt32();
                List<string> str1 = new List<string>();
                List<string> str2 = new List<string>();
                List<string> str3 = new List<string>();
                for (int i = 0; i < numofchnreg; i++)
                {
                    //计算录井通道字符的前边界
                    str1.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd());
                    str2.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                    str3.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                }

                Lib = new List<List<string>>();
                // Each scale record is 52 bytes: Int32 id, two depth floats, an 8-byte unit, Int32
                // style, minimum and maximum scale floats, a 16-byte display name and an Int32
                // color mode.
                for (int i = 0; i < numofcurvecfg; i++)
                {
                    List<string> l = new List<string>();
                    l.Add(_br.ReadInt32().ToString());        //库的内部编号
                    l.Add(_br.ReadSingle().ToString());        //起始深度
                    l.Add(_br.ReadSingle().ToString());        //终止深度
                    // Here the unit keeps only the text before its first NUL, while the curves
                    // reader removes every NUL; both give "m" for "m" plus padding, but bytes
                    // after an inner NUL are dropped only here.
                    l.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd().Split('\0').First());          //单位
                    if (iswis4_15)
                        l.Add(_br.ReadInt32().ToString());
                    else
                        l.Add(((CurveConfigTypes.LineStyle)_br.ReadInt32()).ToString());
                    l.Add(_br.ReadSingle().ToString());     //最小刻度
                    l.Add(_br.ReadSingle().ToString());     //最大刻度
                    l.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().Replace("\0", ""));      //列表显示名
                    // The color mode is a raw number with iswis4_15 and a
                    // ConfigColorTypes.ColorMode name otherwise.
                    if (iswis4_15)
                        l.Add(_br.ReadInt32().ToString());
                    else
                        l.Add(((ConfigColorTypes.ColorMode)_br.ReadInt32()).ToString());
                    Lib.Add(l);
                }

                // Same tag and Bufstr rule as the curves reader.
                LChnReg = "CURVCHM\0";
                Bufstr = "";
                for (int i = 0; i < str1.Count; i++)
                    Bufstr += str1[i].Replace("\0", "").ToString() + "\0\0";
                return true;
            }
            else
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }
        }


        /// <summary>
        /// 读取数据块的实时图版绘制配置信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="Lib">版本编辑库</param>
        /// <param name="LChnReg">录井绘制信息</param>
        /// <param name="Bufstr">配置信息的字符串化</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReadChnTracksConfigEntry(string ObjName, out List<List<string>> Lib, out string LChnReg, out string Bufstr, bool iswis4_15)
        {
            int LStream = 0;
            byte[] BufBytes = new byte[LStream];
            // Lookup, false results and the header and register block follow
            // ReadChnCurvesConfigEntry.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;

                int numofcurvecfg = _br.ReadInt32();
                int numofchnreg = _br.ReadInt32();
                List<string> str1 = new List<string>();
                List<string> str2 = new List<string>();
                List<string> str3 = new List<string>();
                for (int i = 0; i < numofchnreg; i++)
                {
                    //计算录井通道字符的前边界
                    str1.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd());
                    str2.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                    str3.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                }

                Lib = new List<List<string>>();
                // Each track record is 24 bytes: start and end depth floats and a 16-byte display
                // name with NULs removed; iswis4_15 changes nothing here.
                for (int i = 0; i < numofcurvecfg; i++)
                {
                    List<string> l = new List<string>();
                    l.Add(_br.ReadSingle().ToString());     //起始深度
                    l.Add(_br.ReadSingle().ToString());     //终止深度
                    l.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd().Replace("\0", ""));//列表显示名
                    Lib.Add(l);
                }

                // Fixed tag returned for track configs.
                LChnReg = "TRACCHM\0";
                Bufstr = "";
                for (int i = 0; i < str1.Count; i++)
                    Bufstr += str1[i].Replace("\0", "").ToString() + "\0\0";
                return true;
            }
            else
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }
        }

        /// <summary>
        /// 读取数据块的实时图版样式配置信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="Lib">版本编辑库</param>
        /// <param name="LChnReg">录井绘制信息</param>
        /// <param name="Bufstr">配置信息的字符串化</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReadChnTracksStyleConfigEntry(string ObjName, out List<List<string>> Lib, out string LChnReg, out string Bufstr, bool iswis4_15)
        {
            int LStream = 0;
            byte[] BufBytes = new byte[LStream];
            // Lookup, false results and the header and register block follow
            // ReadChnCurvesConfigEntry.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;

                int numofcurvecfg = _br.ReadInt32();
                int numofchnreg = _br.ReadInt32();
                List<string> str1 = new List<string>();
                List<string> str2 = new List<string>();
                List<string> str3 = new List<string>();
                for (int i = 0; i < numofchnreg; i++)
                {
                    //计算录井通道字符的前边界
                    str1.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd());
                    str2.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                    str3.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                }

                Lib = new List<List<string>>();
                // Each style record has two depth floats and a track style, 12 bytes, plus an
                // Int32 color mode when the register count is above 3, making 16; the one count
                // read at the start decides the layout of every record.
                for (int i = 0; i < numofcurvecfg; i++)
                {
                    List<string> l = new List<string>();
                    l.Add(_br.ReadSingle().ToString());     //起始深度
                    l.Add(_br.ReadSingle().ToString());     //终止深度
                    if (iswis4_15)
                        l.Add(_br.ReadInt32().ToString());
                    else
                        l.Add(((TrackConfigTypes.TrackStyle)_br.ReadInt32()).ToString());
                    if (numofchnreg > 3)
                    {
                        if (iswis4_15)
                            l.Add(_br.ReadInt32().ToString());
                        else
                            l.Add(((ConfigColorTypes.ColorMode)_br.ReadInt32()).ToString());
                    }
                    Lib.Add(l);
                }

                LChnReg = "TRACCHM\0";
                Bufstr = "";
                for (int i = 0; i < str1.Count; i++)
                    Bufstr += str1[i].Replace("\0", "").ToString() + "\0\0";
                return true;
            }
            else
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }
        }

        /// <summary>
        /// 读取数据块的实时图版数值配置信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="Lib">版本编辑库</param>
        /// <param name="LChnReg">录井绘制信息</param>
        /// <param name="Bufstr">配置信息的字符串化</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReadChnTracksValueConfigEntry(string ObjName, out List<List<string>> Lib, out string LChnReg, out string Bufstr, bool iswis4_15)
        {
            int LStream = 0;
            byte[] BufBytes = new byte[LStream];
            // Lookup, false results and the header and register block follow
            // ReadChnCurvesConfigEntry.
            int IdObj = GetObjId(ObjName);

            if (IdObj == 0)
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }

            //数据流
            if ((IdObj != 0) & (WisDataObject[IdObj - 1].Status == 0) & (WisDataObject[IdObj - 1].Attr == 2))
            {
                BinaryReader _br = new BinaryReader(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;

                int numofcurvecfg = _br.ReadInt32();
                int numofchnreg = _br.ReadInt32();
                List<string> str1 = new List<string>();
                List<string> str2 = new List<string>();
                List<string> str3 = new List<string>();
                for (int i = 0; i < numofchnreg; i++)
                {
                    //计算录井通道字符的前边界
                    str1.Add(new StreamReader(new MemoryStream(_br.ReadBytes(8)), Encoding.Default).ReadToEnd());
                    str2.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                    str3.Add(new StreamReader(new MemoryStream(_br.ReadBytes(16)), Encoding.Default).ReadToEnd());
                }

                Lib = new List<List<string>>();
                // Each value record is 44 bytes, an Int32 id followed by ten floats, all returned
                // as strings; iswis4_15 changes nothing here.
                for (int i = 0; i < numofcurvecfg; i++)
                {
                    List<string> l = new List<string>();
                    l.Add(_br.ReadInt32().ToString());       //库的内部编号
                    for (int j = 0; j < 10; j++)
                        l.Add(_br.ReadSingle().ToString());
                    Lib.Add(l);
                }

                // Track tag, as for the other track readers.
                LChnReg = "TRACCHM\0";
                Bufstr = "";
                for (int i = 0; i < str1.Count; i++)
                    Bufstr += str1[i].Replace("\0", "").ToString() + "\0\0";
                return true;
            }
            else
            {
                Lib = null;
                LChnReg = null;
                Bufstr = null;
                return false;
            }
        }

        #endregion
        #region 数据流操作接口

        /// <summary>
        /// 新建或更新数据流对象表信息
        /// </summary>
        /// <param name="ObjName">数据块名称</param>
        /// <param name="LStream">数据流的长度</param>
        /// <param name="SubAttr">对象的子类型</param>
        /// <returns>数据流对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetNewOrUpdateStreamObjectEntry(string ObjName, int LStream, int SubAttr)
        {
            // SubAttr values below 2 are stored as 1.
            if (SubAttr < 2)
                SubAttr = 0x01;

            int IdObj = GetObjId(ObjName);    // 该名称是否存在
            int DontNew = 0;

            if (IdObj != 0)     //该曲线已存在
            {
                // Only an existing stream can be resized; a channel or config object with this
                // name returns 0.
                if (WisDataObject[IdObj - 1].Attr == 3)	//数据流
                {
                    // Blocks needed hold the 4-byte length prefix plus LStream bytes, rounded up,
                    // with no separate descriptor block: LStream 2000 gives (2000 + 3) / 1024 + 1
                    // = 2 blocks, 2048 bytes for 2004.
                    int Havblk = (LStream + 4 - 1) / WisHeader.BlockLen + 1;
                    if (Havblk <= WisDataObject[IdObj - 1].BlockNum)
                    {
                        DontNew = IdObj;    //不用新建，仅覆盖原块中数据即可
                        // When the data fits, the existing id is returned at once and the entry,
                        // SubAttr included, is left as it was.
                        return IdObj;
                    }
                    else
                    {
                        //不够用了重新生成一块
                        WisDataObject[IdObj - 1].Status = 1;    //删除原来对象表中对该曲线数据块的索引
                        // The old entry is marked deleted on disk; its bytes stay in the file and
                        // a new entry is appended below.
                        WriteObjectEntry(IdObj);//文件保存追加，并非真正删除了数据文件中的数据块
                        IdObj = 0;	//同时执行新建及旧对象表删除
                    }
                }
                else
                    return 0;	//非数据流，不能改为数据流
            }

            // A full table returns MaxObjectNum + 1 instead of a valid id.
            if (WisHeader.ObjectNum == WisHeader.MaxObjectNum)
                return (WisHeader.ObjectNum + 1);// 返回该文件允许的最大对象数
            else		// 该对象没有被创建，为其新建
            {
                // The new entry takes the next slot and is only built in memory here; WriteStream
                // and WriteStreamBytes write it to disk.
                WisHeader.ObjectNum++;
                IdObj = WisHeader.ObjectNum;
                WisDataObject[IdObj - 1] = new WisDataObject();
                WisDataObject[IdObj - 1].Name = (ObjName + "\0").PadRight(16, '\0').ToCharArray(0, 16);  //赋值名称
                WisDataObject[IdObj - 1].NameStr = ObjName;
                WisDataObject[IdObj - 1].Status = 0;  //对象状态
                WisDataObject[IdObj - 1].Attr = 3;    //数据类型
                WisDataObject[IdObj - 1].SubAttr = (short)SubAttr;    //对象的子类型
                if (DontNew == 0)     //新建
                {
                    //赋值数据块长度
                    WisDataObject[IdObj - 1].BlockNum = (LStream + 4 - 1) / WisHeader.BlockLen + 1;
                    int StartOff = WisHeader.EntryOffset + (IdObj - 1) * 72; //象表中该对象标示的偏移量
                    // Offset is the data area start plus every earlier entry's blocks, deleted
                    // entries included, the same rule as for channels.
                    WisDataObject[IdObj - 1].Offset = WisHeader.DataOffset;   //对象偏移量
                    for (int Dif = 0; Dif < IdObj - 1; Dif++)
                        WisDataObject[IdObj - 1].Offset += WisDataObject[Dif].BlockNum * WisHeader.BlockLen;   //对象偏移量      
                }

                WisDataObject[IdObj - 1].CreateTime = 0;  //创建时间
                WisDataObject[IdObj - 1].ReviseTime = 0;  //最近修改时间
                WisDataObject[IdObj - 1].Reserve = null;
            }

            return IdObj;       //返回新创建的数据块编号
        }

        /// <summary>
        /// 写数据流数据
        /// </summary>
        /// <param name="ObjName">数据对象名称</param>
        /// <param name="BufStr">需要写入的数据</param>
        /// <param name="LStream">字节长度</param>
        /// <returns>对象编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteStream(string ObjName, string BufStr, int LStream, int SubAttr)
        {
            int flag = 0;
            // Blocks are sized by the UTF-8 byte count of BufStr, the encoding BinaryWriter uses
            // for chars by default; the LStream argument is replaced below.
            int IdObj = SetNewOrUpdateStreamObjectEntry(ObjName, Encoding.UTF8.GetByteCount(BufStr), SubAttr);    //按实际写入的UTF-8字节数分配块
            if (IdObj != 0)
            {
                // The entry is written here because SetNewOrUpdateStreamObjectEntry only changes
                // memory.
                WriteObjectEntry(IdObj);
                BinaryWriter _br = new BinaryWriter(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
                // The stored prefix is the char count, not the byte count, because ReadStream
                // reads that many chars back; for ASCII text the two are equal.
                LStream = BufStr.Length;
                _br.Write(LStream);
                _br.Write(BufStr.ToCharArray());
                flag = LStream;
            }


            // Returns the char count written, or 0 when no object could be made.
            return flag;
        }

        /// <summary>
        /// 写数据流数据
        /// </summary>
        /// <param name="ObjName">数据对象名称</param>
        /// <param name="BufBytes">需要写入的二进制数据</param>
        /// <param name="LStream">字节长度</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteStreamBytes(string ObjName, byte[] BufBytes, int LStream, int SubAttr)
        {
            int flag = 0;
            // Blocks are sized for LStream bytes plus the 4-byte prefix.
            int IdObj = SetNewOrUpdateStreamObjectEntry(ObjName, LStream, SubAttr);
            if (IdObj != 0)
            {
                WriteObjectEntry(IdObj);
                BinaryWriter _br = new BinaryWriter(_fs);
                _br.BaseStream.Position = WisDataObject[IdObj - 1].Offset;
                // The prefix is LStream and exactly the first LStream bytes of BufBytes follow, so
                // BufBytes must hold at least that many.
                _br.Write(LStream);
                _br.Write(BufBytes, 0, LStream);
                flag = LStream;
            }


            // Returns LStream, or 0 when no object could be made.
            return flag;
        }
        #endregion
        /// <summary>
        /// Maps each filled channel's uppercase name to Wave when it has more than one sample per
        /// level and to Curve otherwise; Dictionary.Add throws ArgumentException if two channels
        /// share an uppercase name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<String, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<String, LoggingDataType> lscurv = new Dictionary<string, LoggingDataType>();
            for (int i = 0; i < wisDataCurve.Length; i++)
            {
                if (wisDataCurve[i] != null)
                {
                    lscurv.Add(wisDataCurve[i].Name.ToUpper(), (wisDataCurve[i].Sample > 1) ? LoggingDataType.Wave : LoggingDataType.Curve);
                }
            }
            return lscurv;
        }


        /// <summary>
        /// Returns the path the stream was opened with, so a file must be open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetFileName()
        {
            return _fs.Name;
        }

        /// <summary>
        /// Guards a length read from the file: it must be 0 or more and fit in the bytes left after
        /// the current position. Example: stream length 100, position 90 and count 20 throw
        /// InvalidDataException, while count 10 returns 10.
        /// </summary>
        private static int CheckedLength(BinaryReader br, long count)
        {
            if (count < 0 || count > br.BaseStream.Length - br.BaseStream.Position)
                throw new InvalidDataException();
            return (int)count;
        }

        /// <summary>
        /// 按读取时的编码(Encoding.Default)写定长文本字段，超长截断，不足补0
        /// </summary>
        private static void WriteField(BinaryWriter bw, char[] chars, int size)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
            // Core and later; Array.Resize cuts the bytes to size or pads them with zeros, so
            // exactly size bytes are written and a multi-byte character cut at the limit loses its
            // tail.
            byte[] bytes = Encoding.Default.GetBytes(chars);
            Array.Resize(ref bytes, size);
            bw.Write(bytes);
        }

        /// <summary>
        /// The product is taken in long so a large count is caught rather than wrapped; the file's
        /// byte length bounds it because each stored value takes at least one byte.
        /// </summary>
        private int ValueCount(int numlev, int noele)
        {
            long count = (long)numlev * noele;
            if (numlev < 0 || noele < 0 || count > _fs.Length || count > int.MaxValue)
                throw new InvalidDataException();
            return (int)count;
        }

        #region ILoggingDataBaseOperater 成员

        /// <summary>
        /// Arrays are not handled by this class; both array methods throw NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IArray ReadArray(string arrayName)
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// 设置曲线的深度单位，并按比例换算深度信息
        /// </summary>
        /// <param name="curvename">曲线名称</param>
        /// <param name="depthunit">深度单位</param>
        /// <param name="scale">深度换算比例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurveDepthUnit(string curvename, string depthunit, float scale)
        {
            float topdep, botdep, rlev, timebegin, timespacing;
            int noele, numlev;
            // The full overload keeps the time start and step so the rewrite below preserves them.
            int IdObj = GetChannelAttr(curvename, out topdep, out botdep, out rlev, out noele, out numlev, out timebegin, out timespacing);
            // NoEle is also 0 when the name is not found, so one test covers both cases.
            if (noele == 0)     //无此曲线(GetChannelAttr仅对曲线给出NoEle)
                return;
            // Rewrites the channel with top, bottom and step scaled and the new depth unit; unit
            // and RepCode come from the stored descriptor and the sizes are unchanged, so blocks
            // sized by this class are reused and the data values stay as they were. Example: scale
            // 0.001 turns a top of 1500000 into 1500.
            SetNewOrUpdateChanObjEntry(curvename, new string(wisDataCurve[IdObj - 1].Unit).Split('\0')[0], wisDataCurve[IdObj - 1].RepCode, topdep * scale, botdep * scale, rlev * scale, noele, numlev, timebegin, timespacing, depthunit);
        }

        /// <summary>
        /// Allocates the header and 2048-slot arrays, the same count SetNewWisHeader uses as
        /// MaxObjectNum and the bound ReadWisHeader checks ObjectNum against.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WISOperater()
        {
            WisHeader = new WisHeader();
            // Slots start null; ReadObjectEntry, ReadChannelEntry and the SetNewOrUpdate methods
            // fill them.
            WisDataObject = new WisDataObject[2048];
            wisDataCurve = new WisDataCurve[2048];
        }
    }
}
