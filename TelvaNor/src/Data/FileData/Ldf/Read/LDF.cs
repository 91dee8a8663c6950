/*
 * Reads a binary log data file laid out as a fixed header at offset 0, a title block at TitleAddr,
 * object and channel descriptors from ObjectAddr up to DataAddr, and then equal-length data
 * records, one per index point, with each channel at byte offset ChannelAddr inside a record.
 * LdfWorkInit opens the file read-only and fills ldfFH, ldfTitle, the object and channel lists and
 * each channel's index range, in that order. ReadLdfChannelData then pulls one channel's floats
 * from the open stream, and LdfWorkOver closes it. All reads share the FileStream RWFS and set its
 * position themselves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Data.FileData.Ldf.Read
{
    public class LdfRead
    {
        private string LdfName;

        /// <summary>
        /// 读时测文件头信息
        /// </summary>
        public LdfFileHeader ldfFH;

        /// <summary>
        /// 读时测文件作业信息
        /// </summary>
        public LdfTitle ldfTitle;

        /// <summary>
        /// 读时测文件中对象数量
        /// </summary>
        public int NumOfObj;

        /// <summary>
        /// 读时测文件对象
        /// </summary>
        public List<LdfObject> ldfObjectList;

        /// <summary>
        /// 读时测文件中曲线数量
        /// </summary>
        public int NumOfChannel;

        /// <summary>
        /// 读时测文件通道
        /// </summary>
        public List<LdfChannel> ldfChannelList;

        /// <summary>
        /// 是否自动提取曲线刻度
        /// </summary>
        private bool IndexCurveEnable;

        /// <summary>
        /// 读时测文件中一个深度点数据块长度
        /// </summary>
        private int OneHangLen;

        /// <summary>
        /// 读时测文件中深度点数量
        /// </summary>
        private int IndexCount;

        /// <summary>
        /// 已选择的时测文件支持深度通道
        /// </summary>
        private int IndexCurveNu;

        /// <summary>
        /// 已打开的时测文件名
        /// </summary>
        private string FileName;

        /// <summary>
        /// 当前读写流
        /// </summary>
        private FileStream RWFS;

        /// <summary>
        /// ldfChannelList holds every channel of every object in file order; a channel's position
        /// in it is the number that SetIndexChanenlName and ReadLdfChannelData use.
        /// </summary>
        public LdfRead()
        {
            LdfName = "";
            NumOfObj = 0;
            ldfObjectList = new List<LdfObject>();
            NumOfChannel = 0;
            ldfChannelList = new List<LdfChannel>();
            // By default the index range is taken from the data of channel IndexCurveNu rather
            // than from the header values.
            IndexCurveEnable = true;
            IndexCurveNu = 0;
        }

        /// <summary>
        /// 是否自动提取曲线刻度
        /// </summary>
        public bool IsIndexCurveEnable
        {
            // Set-only, and read only by setDefauleIndex during LdfWorkInit, so a change applies
            // from the next LdfWorkInit.
            set { IndexCurveEnable = value; }
        }

        /// <summary>
        /// 打开时测文件
        /// </summary>
        /// <returns></returns>
        private bool OpenFile()
        {
            // A second open while a stream is held fails, so LdfWorkInit returns false; call
            // LdfWorkOver before loading another file. The file is opened for reading only.
            if (RWFS != null)
            {
                return false;
            }
            // FileShare.ReadWrite lets other handles keep reading and writing the file while this
            // reader holds it.
            RWFS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return true;
        }

        /// <summary>
        /// 关闭时测文件
        /// </summary>
        /// <returns></returns>
        private bool CloseFile()
        {
            if (RWFS == null)
            {
                return false;
            }
            RWFS.Close();
            // Clearing RWFS lets OpenFile succeed again for the next LdfWorkInit.
            RWFS = null;
            return true;
        }

        /// <summary>
        /// 外界调用接口，初始化时调用
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool LdfWorkInit(string FileName)
        {
            // OpenFile reads this field, so it must be set first.
            this.FileName = FileName;
            bool state = true;
            state = OpenFile();
            if (!state) return state;
            try
            {
            // The header goes first because the title, object and data reads depend on its
            // TitleAddr, ObjectAddr, DataAddr and LenDataBlock; each step returns true or throws.
            state = LdfFileHeaderInfo();
            state = LdfTitleInfo();
            // Resetting counts and lists keeps a repeated LdfWorkInit from appending to the
            // previous file's objects and channels.
            NumOfObj = 0;
            NumOfChannel = 0;
            ldfObjectList = new List<LdfObject>();
            ldfChannelList = new List<LdfChannel>();
            state = LdfObjectInfo();
            // Uses channel IndexCurveNu, which is 0 by default. A value chosen by
            // SetIndexChanenlName is kept for later LdfWorkInit calls while it is within the
            // new channel list.
            if (IndexCurveNu >= NumOfChannel) IndexCurveNu = 0;
            // Needs the channel list and ChannelAddr values built by LdfObjectInfo.
            setDefauleIndex();
            }
            catch
            {
                // On any failure the stream is closed so a later LdfWorkInit can open a file
                // again, and the original exception is rethrown.
                CloseFile();
                throw;
            }
            return state;
        }

        /// <summary>
        /// 外界调用接口，使用结束后调用
        /// </summary>
        public void LdfWorkOver()
        {
            CloseFile();
        }

        /// <summary>
        /// 读时测文件头信息
        /// </summary>
        /// <returns></returns>
        private bool LdfFileHeaderInfo()
        {
            ldfFH = new LdfFileHeader();
            // A fresh stream is at offset 0, so the 8-byte label is read from the start of the
            // file.
            BinaryReader BR = new BinaryReader(RWFS);
            byte[] mylabel = BR.ReadBytes(8);
            int len = Mylen(mylabel);
            ldfFH.FormatLabel = Encoding.Default.GetString(mylabel, 0, len);

            ldfFH.Flag = BR.ReadInt16();
            ldfFH.TitleAddr = BR.ReadInt32();
            ldfFH.ObjectAddr = BR.ReadInt32();
            ldfFH.DataAddr = BR.ReadInt32();
            ldfFH.LenDataBlock = BR.ReadInt32();
            
            mylabel = BR.ReadBytes(80);
            len = Mylen(mylabel);
            ldfFH.ToolsStr = Encoding.Default.GetString(mylabel, 0, len);
            // The header is read at fixed offsets: 8 + 2 + 4×4 + 80 = 106, which is where the tool
            // string ends.
            BR.BaseStream.Position = 106;
            ldfFH.FHIndexStart = BR.ReadSingle();
            ldfFH.FHIndexStop = BR.ReadSingle();
            mylabel = BR.ReadBytes(10);
            len = Mylen(mylabel);
            ldfFH.FHIndexUnit = Encoding.Default.GetString(mylabel, 0, len);
            // 106 + 4 + 4 + 10 = 124, after the two index floats and the 10-byte unit.
            BR.BaseStream.Position = 124;
            ldfFH.IndexSpace = BR.ReadSingle();
            ldfFH.IndexDir = BR.ReadInt32();
            ldfFH.NumObjMx = BR.ReadUInt16();
            ldfFH.FHIndexStartMx = BR.ReadSingle();
            ldfFH.FHIndexStopMx = BR.ReadSingle();
            ldfFH.NumObj = BR.ReadUInt16();

            // Checked before the division below, so a zero or negative block length or a data
            // address past the end raises InvalidDataException, which LdfWorkInit turns into a
            // closed file.
            if (ldfFH.LenDataBlock <= 0 || ldfFH.DataAddr < 0 || ldfFH.DataAddr > RWFS.Length)
            {
                throw new InvalidDataException("LDF file header has an invalid data block layout.");
            }

            // Integer division drops a trailing partial record; e.g. length 10000, DataAddr 2000,
            // LenDataBlock 800 gives 10 records.
            IndexCount = (int)((RWFS.Length - ldfFH.DataAddr) / ldfFH.LenDataBlock);

            ldfFH.IndexCount = IndexCount;
            ldfFH.IndexCountMx = IndexCount;
            return true;
        }

        /// <summary>
        /// 时测文件作业信息
        /// </summary>
        /// <returns></returns>
        private bool LdfTitleInfo()
        {
            ldfTitle = new LdfTitle();

            BinaryReader BR = new BinaryReader(RWFS);
            // Title fields sit at fixed offsets from TitleAddr: Company at +0 (80 bytes), Country
            // at +240, and State right after it at +300.
            BR.BaseStream.Position = ldfFH.TitleAddr;
            byte[] mylabel = BR.ReadBytes(80);
            int len = Mylen(mylabel);
            ldfTitle.Company = Encoding.Default.GetString(mylabel, 0, len);

            BR.BaseStream.Position = ldfFH.TitleAddr + 240;
            mylabel = BR.ReadBytes(60);
            len = Mylen(mylabel);
            ldfTitle.Country = Encoding.Default.GetString(mylabel, 0, len);

            mylabel = BR.ReadBytes(60);
            len = Mylen(mylabel);
            ldfTitle.State = Encoding.Default.GetString(mylabel, 0, len);

            BR.BaseStream.Position = ldfFH.TitleAddr + 1036 - 164;
            float temf = BR.ReadSingle();

            BR.BaseStream.Position = ldfFH.TitleAddr + 3088 - 164;
            temf = BR.ReadSingle();

            // +3100 − 164 = +2936; StartTime, EndTime and CreateTime are consecutive 14-byte
            // strings at +2936, +2950 and +2964.
            BR.BaseStream.Position = ldfFH.TitleAddr + 3100 - 164;
            mylabel = BR.ReadBytes(14);
            len = Mylen(mylabel);
            ldfTitle.StartTime = Encoding.Default.GetString(mylabel, 0, len);

            mylabel = BR.ReadBytes(14);
            len = Mylen(mylabel);
            ldfTitle.EndTime = Encoding.Default.GetString(mylabel, 0, len);

            mylabel = BR.ReadBytes(14);
            len = Mylen(mylabel);
            ldfTitle.CreateTime = Encoding.Default.GetString(mylabel, 0, len);

            // Every other LdfTitle field keeps its constructor default or null.
            return true;
        }

        /// <summary>
        /// 读时测文件曲线信息
        /// </summary>
        /// <returns></returns>
        private bool LdfObjectInfo()
        {
            NumOfObj = 0;
            NumOfChannel = 0;
            // Running byte offset of each channel inside a data record, summed over all channels
            // of all objects.
            int chanAddr = 0;//每列数据偏移
            int addr = ldfFH.ObjectAddr;
            BinaryReader BR = new BinaryReader(RWFS);
            byte[] bytes;
            // A do-while reads at least one object even if ObjectAddr is already at or past
            // DataAddr.
            do
            {
                LdfObject obj = new LdfObject();

                BR.BaseStream.Position = addr;
                bytes = BR.ReadBytes(16);
                int len = Mylen(bytes);
                // NameChar keeps all 16 bytes, padding included, while Name stops at the first
                // zero byte.
                obj.NameChar = System.Text.Encoding.Default.GetString(bytes).ToCharArray();
                obj.Name = Encoding.Default.GetString(bytes, 0, len);

                bytes = BR.ReadBytes(60);
                len = Mylen(bytes);
                obj.Description = Encoding.Default.GetString(bytes, 0, len);

                bytes = BR.ReadBytes(16);
                len = Mylen(bytes);
                obj.Program = Encoding.Default.GetString(bytes, 0, len);

                bytes = BR.ReadBytes(40);
                len = Mylen(bytes);
                obj.Version = Encoding.Default.GetString(bytes, 0, len);

                bytes = BR.ReadBytes(255);
                len = Mylen(bytes);
                obj.Path = Encoding.Default.GetString(bytes, 0, len);

                // The five strings take 16+60+16+40+255 = 387 bytes; the three counters start at
                // +411.
                BR.BaseStream.Position = addr + 427 - 16;
                obj.TempI = BR.ReadInt32();
                obj.SizeBlock = BR.ReadInt32();
                obj.NumChannel = BR.ReadInt32();

                ldfObjectList.Add(obj);
                NumOfObj++;
                // Each object record is 427 bytes, and its NumChannel channel records of 202 bytes
                // follow it directly.
                addr = addr + 411 + 16;


                for (int j = 0; j < obj.NumChannel; j++)
                {
                    LdfChannel cha = new LdfChannel();
                    BR.BaseStream.Position = addr;
                    bytes = BR.ReadBytes(16);
                    len = Mylen(bytes);
                    cha.Name = Encoding.Default.GetString(bytes, 0, len);

                    bytes = BR.ReadBytes(32);
                    len = Mylen(bytes);
                    cha.AliasName = Encoding.Default.GetString(bytes, 0, len);

                    bytes = BR.ReadBytes(60);
                    len = Mylen(bytes);
                    cha.Description = Encoding.Default.GetString(bytes, 0, len);

                    bytes = BR.ReadBytes(16);
                    len = Mylen(bytes);
                    cha.Unit = Encoding.Default.GetString(bytes, 0, len);

                    // The four strings occupy 16+32+60+16 = 124 bytes, so the numeric fields start
                    // at +124.
                    BR.BaseStream.Position = addr + 124;
                    cha.IB1 = BR.ReadInt32();
                    cha.IB2 = BR.ReadInt32();
                    cha.ScaleLeft = BR.ReadSingle();
                    cha.ScaleRight = BR.ReadSingle();
                    cha.ScaleType = BR.ReadSingle();
                    cha.IndexStart = BR.ReadSingle();
                    cha.IndexStop = BR.ReadSingle();
                    cha.IndexSpace = BR.ReadSingle();
                    cha.Numlev = BR.ReadInt32();

                    cha.RepCode = BR.ReadInt32();
                    cha.CodeLen = BR.ReadInt32();
                    cha.Array = BR.ReadInt32();
                    cha.Sample = BR.ReadInt32();
                    cha.ChannelAddr = chanAddr;

                    // E.g. channel 1 with CodeLen 4, Array 1, Sample 1 sits at 0; channel 2 then
                    // sits at 4, and with Array 8 it takes 32 bytes, putting channel 3 at 36.
                    chanAddr = chanAddr + cha.CodeLen*cha.Array*cha.Sample;

                    // The entry at NumOfObj − 1 is the object just added, so the channel goes into
                    // both its own list and the flat list as the same instance.
                    ldfObjectList[NumOfObj - 1].channelList.Add(cha);
                    ldfChannelList.Add(cha);
                    addr = addr + 202;
                }

            }
            while (addr < ldfFH.DataAddr);

            NumOfChannel = ldfChannelList.Count;

            return true;
        }

        /// <summary>
        /// 设置整条文件的深度曲线
        /// </summary>
        /// <param name="IndexName"></param>
        /// <returns></returns>
        public bool SetIndexChanenlName(string IndexName)
        {
            // The comparison trims and ignores case, and the first match wins; with no channels
            // loaded (before LdfWorkInit) it returns false. Index ranges already computed are not
            // changed until the next LdfWorkInit.
            for (int i = 0; i < NumOfChannel; i++)
            {
                if (ldfChannelList[i].Name.Trim().ToUpper() == IndexName.Trim().ToUpper())
                {
                    IndexCurveNu = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 刻度
        /// </summary>
        private void setDefauleIndex()
        {
            if (IndexCurveEnable)
            {
                float[] indexValues = new float[0];
                int indexSamples = 0;
                // Reads the index channel across all records in file order; indexSamples = record
                // count × values per record. An empty data area makes indexValues[0] throw, which
                // LdfWorkInit passes on after closing the file.
                ReadLdfAllData(IndexCurveNu, ref indexValues, ref indexSamples);
                for (int i = 0; i < NumOfChannel; i++)
                {
                    ldfChannelList[i].IndexCount = indexSamples;
                    ldfChannelList[i].IndexUnit = ldfChannelList[IndexCurveNu].Unit;
                    // For a decreasing index, start and stop are swapped and records are walked
                    // from the last one with step −1, so ReadLdfChannelData returns values in
                    // increasing index order.
                    if (indexValues[0] > indexValues[indexSamples - 1])
                    {
                        ldfChannelList[i].IndexStart = indexValues[indexSamples - 1];
                        ldfChannelList[i].IndexStop = indexValues[0];
                        ldfChannelList[i].IndexNoStart = indexSamples - 1;
                        ldfChannelList[i].IndexNoStop = 0;
                        ldfChannelList[i].IndexNoStep = -1;
                    }
                    else
                    {
                        ldfChannelList[i].IndexStart = indexValues[0];
                        ldfChannelList[i].IndexStop = indexValues[indexSamples - 1];
                        ldfChannelList[i].IndexNoStart = 0;
                        ldfChannelList[i].IndexNoStop = indexSamples - 1;
                        ldfChannelList[i].IndexNoStep = 1;
                    }
                    float space = (ldfChannelList[i].IndexStop - ldfChannelList[i].IndexStart) / (indexSamples - 1);
                    // Keeps three decimals and rounds up anything at or above 0.0001: a space of
                    // 0.1234 gives 123.4 + 0.9 → 124 → 0.124, while 0.125 stays 0.125.
                    ldfChannelList[i].IndexSpace = (int)(space * 1000f + 0.9f) / 1000f;
                }
                return;
            }

            for (int i = 0; i < NumOfChannel; i++)
            {
                if (ldfFH.FHIndexStart > ldfFH.FHIndexStop)
                {
                    // Count = span / step + 1, with 0.01 absorbing float error; e.g. a span of 100
                    // at step 0.125 gives 800 + 1 = 801. It is then capped at the number of
                    // records actually in the file.
                    ldfChannelList[i].IndexCount = (int)((ldfFH.FHIndexStart - ldfFH.FHIndexStop) / ldfFH.IndexSpace + 0.01) + 1;
                    if (ldfChannelList[i].IndexCount > ldfFH.IndexCount)
                        ldfChannelList[i].IndexCount = ldfFH.IndexCount;
                    ldfChannelList[i].IndexUnit = ldfFH.FHIndexUnit;
                    ldfChannelList[i].IndexStart = ldfFH.FHIndexStop;
                    ldfChannelList[i].IndexStop = ldfFH.FHIndexStart;
                    ldfChannelList[i].IndexSpace = ldfFH.IndexSpace;
                    ldfChannelList[i].IndexNoStart = ldfChannelList[i].IndexCount - 1;
                    ldfChannelList[i].IndexNoStop = 0;
                    ldfChannelList[i].IndexNoStep = -1;
                }
                else
                {
                    ldfChannelList[i].IndexCount = (int)((ldfFH.FHIndexStop - ldfFH.FHIndexStart) / ldfFH.IndexSpace + 0.01) + 1;
                    if (ldfChannelList[i].IndexCount > ldfFH.IndexCount)
                        ldfChannelList[i].IndexCount = ldfFH.IndexCount;
                    ldfChannelList[i].IndexUnit = ldfFH.FHIndexUnit;
                    ldfChannelList[i].IndexStart = ldfFH.FHIndexStart;
                    ldfChannelList[i].IndexStop = ldfFH.FHIndexStop;
                    ldfChannelList[i].IndexSpace = ldfFH.IndexSpace;
                    ldfChannelList[i].IndexNoStart = 0;
                    ldfChannelList[i].IndexNoStop = ldfChannelList[i].IndexCount - 1;
                    ldfChannelList[i].IndexNoStep = 1;
                }
            }
        }


        /// <summary>
        /// 读一行数据
        /// </summary>
        /// <param name="num"></param>
        private void ReadLdfHang(int num)
        {
            BinaryReader BR = new BinaryReader(RWFS);
            // Record num begins at DataAddr + num × LenDataBlock.
            BR.BaseStream.Position = ldfFH.DataAddr + num * ldfFH.LenDataBlock;
            OneHangLen = ldfFH.LenDataBlock / 4;

            float[] tMem = new float[OneHangLen];
            for (int i = 0; i < OneHangLen; i++)
            {
                tMem[i] = BR.ReadSingle();
            }
        }

        private void ReadLdfAllData(int IndexNu, ref float[] tMem, ref int Samples)
        {
            BinaryReader BR = new BinaryReader(RWFS);
            int buishu = ChannelValueCount(IndexNu);
            // checked raises OverflowException instead of wrapping; e.g. 100 records × 8 values
            // gives 800 floats, where values of record i start at i × 8.
            Samples = checked(IndexCount * buishu);

            tMem = new float[Samples];
            for (int i = 0; i < IndexCount; i++)
            {
                // Each record is entered at the channel's byte offset, and its values are read as
                // consecutive 4-byte floats.
                BR.BaseStream.Position = ldfFH.DataAddr + i * ldfFH.LenDataBlock + ldfChannelList[IndexNu].ChannelAddr;
                for (int j = 0; j < buishu; j++)
                {
                    tMem[j + i * buishu] = BR.ReadSingle();
                }
            }
        }

        /// <summary>
        /// 读一条曲线
        /// </summary>
        /// <param name="CurveNo"></param>
        /// <param name="CurveValues"></param>
        /// <param name="CurveSamples"></param>
        public void ReadLdfChannelData(int CurveNo, ref float[] CurveValues, ref int CurveSamples)
        {
            // Needs an open stream from a successful LdfWorkInit; a CurveNo outside the list makes
            // the list indexer throw.
            BinaryReader BR = new BinaryReader(RWFS);
            int buishu = ChannelValueCount(CurveNo);
            LdfChannel cha = ldfChannelList[CurveNo];
            if (cha.IndexCount < 0)
            {
                throw new InvalidDataException("LDF channel has an invalid index count.");
            }
            if (cha.IndexCount > 0)
            {
                long firstNo = cha.IndexNoStart;
                // Computed in long so a bad header cannot overflow; e.g. IndexCount 500,
                // IndexNoStart 499 and step −1 give a last record of 0, which lies inside a
                // 500-record file.
                long lastNo = firstNo + (long)(cha.IndexCount - 1) * cha.IndexNoStep;
                if (firstNo < 0 || firstNo >= IndexCount || lastNo < 0 || lastNo >= IndexCount)
                {
                    throw new InvalidDataException("LDF channel index range exceeds the data in the file.");
                }
            }
            // Values are stored in reading order, so with step −1 the output runs from the last
            // record to the first.
            CurveSamples = checked(cha.IndexCount * buishu);

            CurveValues = new float[CurveSamples];
            for (int i = 0; i < ldfChannelList[CurveNo].IndexCount; i++)
            {
                int indexNo = ldfChannelList[CurveNo].IndexNoStart + i * ldfChannelList[CurveNo].IndexNoStep;
                BR.BaseStream.Position = ldfFH.DataAddr + indexNo * ldfFH.LenDataBlock + ldfChannelList[CurveNo].ChannelAddr;
                for (int j = 0; j < buishu; j++)
                {
                    CurveValues[j + i * buishu] = BR.ReadSingle();
                }
            }
        }

        /// <summary>
        /// 通道每个深度点的数据个数，并检查其是否位于数据块内
        /// </summary>
        /// <param name="channelNo"></param>
        /// <returns></returns>
        private int ChannelValueCount(int channelNo)
        {
            LdfChannel cha = ldfChannelList[channelNo];
            // Values per record are Array × Sample, computed in long so the bounds test below
            // cannot overflow.
            long count = (long)cha.Array * cha.Sample;
            // The channel must end inside one record: with LenDataBlock 800 and ChannelAddr 760,
            // Array 10 ends at 800 and passes, while Array 11 ends at 804 and throws.
            if (cha.Array < 0 || cha.Sample < 0 || cha.ChannelAddr < 0 || cha.ChannelAddr + count * 4 > ldfFH.LenDataBlock)
            {
                throw new InvalidDataException("LDF channel layout exceeds the data block length.");
            }
            return (int)count;
        }

        /// <summary>
        /// 读取字符字节流真正字符长度
        /// </summary>
        /// <param name="MyStr"></param>
        /// <returns></returns>
        private int Mylen(byte[] MyStr)
        {
            // With no zero byte the whole buffer counts; "AB" followed by zeros gives 2.
            int num = MyStr.Length;
            for (int i = 0; i < MyStr.Length; i++)
            {
                if (MyStr[i] == 0)
                {
                    num = i;
                    break;
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Header values as read by LdfFileHeaderInfo; IndexCount and IndexCountMx both hold the number
    /// of whole data records.
    /// </summary>
    public class LdfFileHeader
    {
        public string FormatLabel;
        public short Flag;
        public int TitleAddr;
        public int ObjectAddr;
        public int DataAddr;
        public int LenDataBlock;
        public string ToolsStr;

        public float FHIndexStart;
        public float FHIndexStop;
        public string FHIndexUnit;
        public float IndexSpace;

        public int IndexDir;
        public int NumObjMx;
        public float FHIndexStartMx;
        public float FHIndexStopMx;

        public int NumObj;
        public int IndexCount;
        public int IndexCountMx;
    }

    /// <summary>
    /// Only Company, Country, State, StartTime, EndTime and CreateTime are filled by LdfTitleInfo.
    /// </summary>
    public class LdfTitle
    {
        public string WellId;
        public string Well;
        public string Field;
        public string Company;
        public string Country;
        public string State;
        public string OperTable;
        public string StartTime;
        public string EndTime;
        public string CreateTime;
        public string CreateDate;
        public float Latitude;
        public float Longitude;
        public float KellyBushing;
        public float DerrickFloor;
        public float Elevation;
        public float MagneticDeclination;
        public float ECC;
        public string FILE_ID;
        public string FILE_SET_NAME;
        public int FILE_SET_NUMBER;
        public int FILE_NUMBER;
        public string PRODUCT;
        public string VERSION;
        public string PROGRAMS;
        public int RUN_NUMBER;
        public string PRODUCER_NAME;
        public string PRODUCER_COMPANY;

        public LdfTitle()
        {
            FILE_ID = "";
            FILE_SET_NAME = "";
            FILE_SET_NUMBER = 0;
            FILE_NUMBER = 1;
            PRODUCT = "";
            VERSION = "";
            PROGRAMS = "";
            RUN_NUMBER = 1;
            PRODUCER_NAME = "";
            PRODUCER_COMPANY = "";
        }
    }

    /// <summary>
    /// One object descriptor; channelList holds the same LdfChannel instances that
    /// LdfRead.ldfChannelList holds, so index settings show in both.
    /// </summary>
    public class LdfObject
    {
        public char[] NameChar;
        public string Name;
        public string Description;
        public string Program;
        public string Version;
        public string Path;

        public int TempI;
        public int SizeBlock;
        public int NumChannel;
        public int Status;
        public int Attr;
        public int SubAttr;
        public int Addr;
        public int BlockNum;
        public int CreateTime;
        public int ReviseTime;
        public List<LdfChannel> channelList;

        public LdfObject()
        {
            NameChar = new char[16];
            channelList = new List<LdfChannel>();
        }
    }

    /// <summary>
    /// ChannelAddr is the channel's byte offset inside each data record. IndexNoStart, IndexNoStop
    /// and IndexNoStep say which records ReadLdfChannelData walks and in what direction, as set by
    /// setDefauleIndex.
    /// </summary>
    public class LdfChannel
    {
        public string Name;
        public string AliasName;
        public string Description;
        public string Unit;
        public int IB1;
        public int IB2;
        public float ScaleLeft;
        public float ScaleRight;
        public float ScaleType;
        public int RepCode;
        public int CodeLen;
        public short Reserve;
        public int Numlev;
        public int Array;
        public int Sample;
        public int ChannelAddr;
        public float IndexStart;
        public float IndexStop;
        public float IndexSpace;
        public string IndexUnit;

        public int IndexCount;
        public int IndexNoStart;
        public int IndexNoStop;
        public int IndexNoStep;

        public int IsSelect;
        public LdfChannel()
        {
            IsSelect = 1;    
        }


    }

}
