/*
 * Reads LDF logging files through the ILoggingDataBaseOperater interface, and every write member
 * throws NotSupportedException. OpenFile checks the password and then opens one read-only
 * FileStream. It parses, in order, the volume header (record size, data start, record count), the
 * block header, the object and channel descriptors, and finally the index range of every channel.
 * Data begins at VOLFILE as fixed-size records of VOLRECL bytes, and each channel takes
 * Array*Sample floats at its ChannelAddr within every record. The read methods work on the shared
 * stream, so they depend on OpenFile having run and on the stream staying open until CloseFile.
 */
using Bravitix.LoggingDataIO.LDF;
using FclData;
using LdfHead;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Bravitix.LoggingDataIO.LDF
{
    /*
     * 石油观测数据交换格式LDF文件读写函数
     */

    public class LDFOperater : ILoggingDataBaseOperater
    {
        private String FileName = "";

        /// <summary>
        /// Volume header filled by ReadVOL. Every later step takes its offsets (VOLBLKP, VOLBLKS,
        /// VOLFILE, VOLRECL) from here.
        /// </summary>
        private LDFVOL LdfVol;
        private LDFBlock LdfBlock;

        /// <summary>
        /// Count of object headers found by GetChannelList. Each one owns an entry in ChannelsList.
        /// </summary>
        public int NumOfObj;
        private List<Channels> ChannelsList;
        
        public int NumOfChannel;
        /// <summary>
        /// Flat list of every channel across all objects, in file order. A position in this list is
        /// the channel number used by SetIndexChanenlName, ReadLdfChannelData and the name lookups.
        /// </summary>
        private List<LdfChannel> ChannelList;

        public List<LdfChannel> LdfChannelList
        {
            get
            {
                return this.ChannelList;
            }
        }

        /// <summary>
        /// Chooses how Read_MakeIndex builds index ranges. True, the default, reads them from the
        /// index channel's own values; false derives them from the volume header. It only takes
        /// effect if it is set before OpenFile.
        /// </summary>
        bool IsCurveIndex;
        public bool IsIndexCurveEnable
        {
            set
            {
                IsCurveIndex = value;
            }
        }

        private int NumPerGroup;     //每队列个数
        /// <summary>
        /// Number of whole data records, computed in ReadVOL.
        /// </summary>
        private int NumOfGroup;     //记录数个数

        /// <summary>
        /// Channel whose values serve as the index when IsCurveIndex is true. It defaults to the
        /// first channel.
        /// </summary>
        private int FramesChanNo;

        private String CurFileName;
        /// <summary>
        /// The one read-only stream shared by every reader method. Each method builds its own
        /// BinaryReader on it, and most set an absolute position before reading. ReadVOL starts
        /// where the stream stands, which is 0 right after opening.
        /// </summary>
        private FileStream CurFile;

        public LDFOperater()
        {
            NumOfObj = 0;
            ChannelsList = new List<Channels>();
            NumOfChannel = 0;
            ChannelList = new List<LdfChannel>();
            IsCurveIndex = true;
            FramesChanNo = 0;
        }

        /// <summary>
        /// Opens the existing file at CurFileName for reading only. It returns false, changing
        /// nothing, if a stream is already open, so CloseFile must run before another file can be
        /// opened.
        /// </summary>
        private bool CreateLDFFile()
        {
            if (this.CurFile != null)
                return false;

            this.CurFile = new FileStream(CurFileName, FileMode.Open, FileAccess.Read);
            return true;
        }

        /// <summary>
        /// Returns false when nothing is open. Otherwise it closes the stream and clears the field
        /// so that CreateLDFFile accepts a new open.
        /// </summary>
        private bool CloseLDFFile()
        {
            if (this.CurFile == null)
                return false;
            this.CurFile.Close();
            this.CurFile = null;
            return true;
        }

        /// <summary>
        /// The order of steps matters. ReadBlock needs VOLBLKP from ReadVOL, GetChannelList needs
        /// VOLBLKS and VOLFILE, and Read_MakeIndex needs both the channel list and NumOfGroup. Only
        /// a failed stream open returns early, and the value returned is the one from
        /// GetChannelList.
        /// </summary>
        private bool OpenFileLDF(String aFullFileName)
        {
            CurFileName = aFullFileName;

            bool Flag = true;
            Flag = CreateLDFFile();
            if (!Flag)
                return Flag;
            Flag = ReadVOL();           //读取卷头块VOL
            Flag = ReadBlock();         //读取块头块
            NumOfObj = 0;
            NumOfChannel = 0;
            // Fresh lists, so GetChannelList does not append to channels left from a previously
            // opened file.
            ChannelsList = new List<Channels>();
            ChannelList = new List<LdfChannel>();
            Flag = GetChannelList();    //读取通道列表
            Read_MakeIndex();
            return Flag;
        }

        public void LdfWorkOver()
        {
            CloseLDFFile();
        }

        /// <summary>
        /// Text fields are fixed-width byte runs cut at their first zero byte by ActTrueLength and
        /// decoded with the system default code page. Numeric fields are little-endian, as
        /// BinaryReader reads them.
        /// </summary>
        private bool ReadVOL()
        {
            LdfVol = new LDFVOL();
            BinaryReader br = new BinaryReader(CurFile);
            byte[] ByTemp = br.ReadBytes(8);
            int LMess = ActTrueLength(ByTemp);
            LdfVol.VOLLABL = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            LdfVol.VOLREVN = br.ReadInt16();
            LdfVol.VOLBLKP = br.ReadInt32();
            LdfVol.VOLBLKS = br.ReadInt32();
            LdfVol.VOLFILE = br.ReadInt32();   
            LdfVol.VOLRECL = br.ReadInt32();
            ByTemp = br.ReadBytes(80);
            LMess = ActTrueLength(ByTemp);
            LdfVol.VOLCOMT = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            br.BaseStream.Position = 0x6a; // 106
            LdfVol.VOLOWND = br.ReadSingle(); 
            LdfVol.VOLCLIT = br.ReadSingle();
            ByTemp = br.ReadBytes(10);
            LMess = ActTrueLength(ByTemp);
            LdfVol.VOLRUNT = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            br.BaseStream.Position = 0x7c; // 124
            LdfVol.VOLCLNT = br.ReadSingle();
            LdfVol.VOLDIND = br.ReadInt32();
            LdfVol.VOLCOFL = br.ReadUInt16(); 
            LdfVol.VOLINTL = br.ReadSingle(); 
            LdfVol.VOLINCL = br.ReadSingle(); 
            LdfVol.VOLINNU = br.ReadUInt16();
            // Guards the division below: a zero or negative record length, or a negative data
            // start, is rejected with InvalidDataException.
            if (LdfVol.VOLRECL <= 0 || LdfVol.VOLFILE < 0)
                throw new InvalidDataException();
            // Integer division counts whole records only. For example, a 10,000-byte file with
            // data at 2,000 and 400-byte records gives 20, and any trailing partial record is
            // ignored. Both record-count fields in LdfVol take this value rather than any count
            // stored in the header.
            NumOfGroup = (int)((CurFile.Length - LdfVol.VOLFILE) / LdfVol.VOLRECL);
            LdfVol.VOLNUMR = LdfVol.VOLNREC = NumOfGroup;
            return true;
        }

        /// <summary>
        /// Reads the block header at fixed offsets from VOLBLKP. Only the comment, BLOKFAID,
        /// BLOKSER and the three 14-byte text fields are kept in LdfBlock.
        /// </summary>
        private bool ReadBlock()
        {
            LdfBlock = new LDFBlock();
            BinaryReader br = new BinaryReader(CurFile);
            br.BaseStream.Position = LdfVol.VOLBLKP;
            byte[] ByTemp = br.ReadBytes(80);
            int LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKComm = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            br.BaseStream.Position = LdfVol.VOLBLKP + 240;
            ByTemp = br.ReadBytes(60);
            LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKFAID = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            ByTemp = br.ReadBytes(60);
            LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKSER = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            br.BaseStream.Position = LdfVol.VOLBLKP + 1036 - 164; // 0x40C
            float AA1 = br.ReadSingle();
            br.BaseStream.Position = LdfVol.VOLBLKP + 3088 - 164; // 0xc10
            float AA2 = br.ReadSingle();
            br.BaseStream.Position = LdfVol.VOLBLKP + 3100 - 164; // 0xc1c
            ByTemp = br.ReadBytes(14);
            LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKDT = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            ByTemp = br.ReadBytes(14);
            LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKBT = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
            ByTemp = br.ReadBytes(14);
            LMess = ActTrueLength(ByTemp);
            LdfBlock.BLOKRT = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);

            return true;
        }

        /// <summary>
        /// Walks the descriptor area from VOLBLKS up to VOLFILE. Each 427-byte object header is
        /// followed by CHANELNM 202-byte channel entries, and the loop body runs at least once.
        /// Each channel goes both into its object's ChannelsInfo and into the flat ChannelList.
        /// </summary>
        private bool GetChannelList()
        {
            NumOfObj = 0;
            NumOfChannel = 0;
            // Running byte offset of the next channel inside a data record. It is not reset
            // between objects, so the channels of all objects sit one after another in every
            // record.
            int ChanAddr = 0;
            int Chanbegin = LdfVol.VOLBLKS;
            BinaryReader br = new BinaryReader(CurFile);
            do
            {
                Channels channels = new Channels();
                br.BaseStream.Position = Chanbegin;
                byte[] ByTemp = br.ReadBytes(16);
                int LMess = ActTrueLength(ByTemp);
                // CHANUNIQ keeps all 16 bytes, including any zero padding, while CHANNAME is cut
                // at the first zero byte.
                channels.CHANUNIQ = System.Text.Encoding.Default.GetString(ByTemp).ToCharArray();
                channels.CHANNAME = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                ByTemp = br.ReadBytes(60);
                LMess = ActTrueLength(ByTemp);
                channels.CHANNOTE = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                ByTemp = br.ReadBytes(16);
                LMess = ActTrueLength(ByTemp);
                channels.CHANTYPE = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                ByTemp = br.ReadBytes(40);
                LMess = ActTrueLength(ByTemp);
                channels.CHANDETE = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                ByTemp = br.ReadBytes(255);
                LMess = ActTrueLength(ByTemp);
                channels.CHANDATA = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                // After the text fields, seeks to the fixed position of the three integers near
                // the end of the 427-byte header.
                br.BaseStream.Position = Chanbegin + 427 - 16; // 0x1b3
                channels.CHANDANO = br.ReadInt32();
                channels.CHANELEN = br.ReadInt32();
                channels.CHANELNM = br.ReadInt32();
                ChannelsList.Add(channels);
                NumOfObj++;
                Chanbegin += 427;
                // A zero or negative CHANELNM adds no channels for this object.
                for (int i = 0; i < channels.CHANELNM; i++)
                {
                    LdfChannel ldfchannel = new LdfChannel();
                    br.BaseStream.Position = Chanbegin;
                    ByTemp = br.ReadBytes(16);
                    LMess = ActTrueLength(ByTemp);
                    ldfchannel.Name = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                    ByTemp = br.ReadBytes(32);
                    LMess = ActTrueLength(ByTemp);
                    ldfchannel.AliasName = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                    ByTemp = br.ReadBytes(60);
                    LMess = ActTrueLength(ByTemp);
                    ldfchannel.Description = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                    ByTemp = br.ReadBytes(16);
                    LMess = ActTrueLength(ByTemp);
                    ldfchannel.Unit = System.Text.Encoding.Default.GetString(ByTemp, 0, LMess);
                    // The numeric fields start at a fixed offset within the entry, after the four
                    // text fields.
                    br.BaseStream.Position = Chanbegin + 124;   // 0x7c
                    ldfchannel.IB1 = br.ReadInt32();
                    ldfchannel.IB2 = br.ReadInt32();
                    ldfchannel.ScaleLeft = br.ReadSingle();
                    ldfchannel.ScaleRight = br.ReadSingle();
                    ldfchannel.ScaleType = br.ReadSingle();
                    ldfchannel.IndexStart = br.ReadSingle();
                    ldfchannel.IndexStop = br.ReadSingle();
                    ldfchannel.IndexSpace = br.ReadSingle();
                    ldfchannel.Numlev = br.ReadInt32();
                    ldfchannel.RepCode = br.ReadInt32();
                    ldfchannel.CodeLen = br.ReadInt32();
                    ldfchannel.Array = br.ReadInt32();
                    ldfchannel.Sample = br.ReadInt32();
                    ldfchannel.ChannelAddr = ChanAddr;
                    // Worked example: a channel with CodeLen 4, Array 1 and Sample 1 gets offset 0
                    // and moves the next offset to 4. A following channel with CodeLen 4, Array 1
                    // and Sample 8 gets offset 4 and moves the next offset to 36.
                    ChanAddr = ChanAddr + ldfchannel.CodeLen * ldfchannel.Array * ldfchannel.Sample;
                    ChannelsList[NumOfObj - 1].ChannelsInfo.Add(ldfchannel);
                    ChannelList.Add(ldfchannel); ;
                    Chanbegin += 202;   // 0xca
                }
            } while (Chanbegin < LdfVol.VOLFILE);
            NumOfChannel = ChannelList.Count();
            return true;
        }

        /// <summary>
        /// Matches names case-insensitively after trimming. The first match sets FramesChanNo and
        /// returns true; no match returns false and keeps the previous index channel. Only channels
        /// loaded by an earlier open are searched, and the index ranges set during that open are
        /// not recomputed here.
        /// </summary>
        public bool SetIndexChanenlName(String IndexName)
        {
            for (int IndNum = 0; IndNum < NumOfChannel; IndNum++)
            {
                if (ChannelList[IndNum].Name.Trim().ToUpper() == IndexName.Trim().ToUpper())
                {
                    FramesChanNo = IndNum;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives every channel the same index range, record order and step, with IndexStart always
        /// the smaller end. In curve mode, if the index falls with record number, the record order
        /// runs backwards (IndexNoStart last, IndexNoStep -1) so that reads come out in rising
        /// index order. Header mode does the same when VOLOWND exceeds VOLCLIT.
        /// </summary>
        private void Read_MakeIndex()
        {
            if (IsCurveIndex)
            {
                float[] channeldata = new float[0];
                int ChannelSample = 0;
                // Reads the index channel from every record in file order, so ChannelSample is
                // NumOfGroup times that channel's Array*Sample. With no records the array is
                // empty, and channeldata[0] throws IndexOutOfRangeException in the loop.
                ReadOneFramesFloat(FramesChanNo, out channeldata, out ChannelSample);
                for (int i = 0; i < NumOfChannel; i++)
                {
                    if (channeldata[0] > channeldata[ChannelSample - 1])
                    {
                        ChannelList[i].IndexCount = ChannelSample;
                        ChannelList[i].IndexUnit = ChannelList[FramesChanNo].Unit;
                        ChannelList[i].IndexStart = channeldata[ChannelSample - 1];
                        ChannelList[i].IndexStop = channeldata[0];
                        float step = (ChannelList[i].IndexStop - ChannelList[i].IndexStart) / (ChannelSample - 1);
                        // Spacing is the mean step rounded to thousandths after adding 0.9 before
                        // truncation. For example, 0.1249 gives 124.9 + 0.9 = 125.8, which
                        // truncates to 125, giving 0.125.
                        ChannelList[i].IndexSpace = ((int)(step * 1000.0f + 0.9f)) / 1000.0f;
                        ChannelList[i].IndexNoStart = ChannelSample - 1;
                        ChannelList[i].IndexNoStop = 0;
                        ChannelList[i].IndexNoStep = -1;
                    }
                    else
                    {
                        ChannelList[i].IndexCount = ChannelSample;
                        ChannelList[i].IndexUnit = ChannelList[FramesChanNo].Unit;
                        ChannelList[i].IndexStart = channeldata[0];
                        ChannelList[i].IndexStop = channeldata[ChannelSample - 1];
                        float step = (ChannelList[i].IndexStop - ChannelList[i].IndexStart) / (ChannelSample - 1);
                        ChannelList[i].IndexSpace = ((int)(step * 1000.0f + 0.9f)) / 1000.0f;
                        ChannelList[i].IndexNoStart = 0;
                        ChannelList[i].IndexNoStop = ChannelSample - 1;
                        ChannelList[i].IndexNoStep = 1;
                    }
                }
            }
            else
            {
                // Without an index curve, the range comes from the volume header: VOLOWND and
                // VOLCLIT are the two ends and VOLCLNT is the spacing.
                for (int i = 0; i < NumOfChannel; i++)
                {
                   if (LdfVol.VOLOWND > LdfVol.VOLCLIT)
                    {
                        // Count is the span divided by the spacing, plus one, with 0.01 added
                        // before truncation to absorb rounding. For example, ends 1100 and 1000
                        // with spacing 0.125 give 800.01, which truncates to 800, plus one is 801.
                        // The result is then capped at the number of records in the file.
                        ChannelList[i].IndexCount = (int)((LdfVol.VOLOWND - LdfVol.VOLCLIT) / LdfVol.VOLCLNT + 0.01) + 1;
                        if (ChannelList[i].IndexCount > LdfVol.VOLNREC) ChannelList[i].IndexCount = LdfVol.VOLNREC;
                        ChannelList[i].IndexUnit = LdfVol.VOLRUNT;
                        ChannelList[i].IndexStart = LdfVol.VOLCLIT;
                        ChannelList[i].IndexStop = LdfVol.VOLOWND;
                        ChannelList[i].IndexSpace = LdfVol.VOLCLNT;
                        ChannelList[i].IndexNoStart = ChannelList[i].IndexCount - 1;
                        ChannelList[i].IndexNoStop = 0;
                        ChannelList[i].IndexNoStep = -1;
                    }
                    else
                    {
                        ChannelList[i].IndexCount = ((int)(((LdfVol.VOLCLIT - LdfVol.VOLOWND) / LdfVol.VOLCLNT + 0.01)) + 1);
                        if (ChannelList[i].IndexCount > LdfVol.VOLNREC) ChannelList[i].IndexCount = LdfVol.VOLNREC;
                        ChannelList[i].IndexUnit = LdfVol.VOLRUNT;
                        ChannelList[i].IndexStart = LdfVol.VOLOWND;
                        ChannelList[i].IndexStop = LdfVol.VOLCLIT;
                        ChannelList[i].IndexSpace = LdfVol.VOLCLNT;
                        ChannelList[i].IndexNoStart = 0;
                        ChannelList[i].IndexNoStop = ChannelList[i].IndexCount - 1;
                        ChannelList[i].IndexNoStep = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Positions at record ReadG, sets NumPerGroup to VOLRECL / 4 and reads that many floats in
        /// order. CheckSampleCount first rejects a record larger than the file could hold.
        /// </summary>
        private void ReadFrames(int ReadG)
        {
            BinaryReader br = new BinaryReader(CurFile);
            br.BaseStream.Position = LdfVol.VOLFILE + ReadG * LdfVol.VOLRECL;
            NumPerGroup = LdfVol.VOLRECL / 4;
            CheckSampleCount(1, NumPerGroup);
            float[] cc = new float[NumPerGroup];
            for (int i = 0; i < NumPerGroup; i++)
            {
                cc[i] = br.ReadSingle();
            }
        }

        /// <summary>
        /// Reads one channel from every record in file order, ignoring the index direction. Each
        /// record contributes Array*Sample consecutive floats starting at ChannelAddr. For example,
        /// 3 records with Array*Sample 2 give 6 values, with record r at positions 2r and 2r+1.
        /// </summary>
        private void ReadOneFramesFloat(int ChannelNo,out float[] curveData,out int curveSamples)
        {
            BinaryReader br = new BinaryReader(CurFile);
            CheckSampleCount(ChannelList[ChannelNo].Array, ChannelList[ChannelNo].Sample);
            int NumPerFrame = ChannelList[ChannelNo].Array*ChannelList[ChannelNo].Sample;
            CheckSampleCount(NumOfGroup, NumPerFrame);
            curveSamples = NumOfGroup * NumPerFrame;
            curveData = new float[curveSamples];
            for (int ArrayOut = 0; ArrayOut < NumOfGroup; ArrayOut++)
            {
                br.BaseStream.Position = LdfVol.VOLFILE + ArrayOut * LdfVol.VOLRECL + ChannelList[ChannelNo].ChannelAddr;
                for (int ArrayIn = 0; ArrayIn < NumPerFrame; ArrayIn++)
                {
                    curveData[ArrayIn + ArrayOut * NumPerFrame] = br.ReadSingle();
                }
            }
        }

        /// <summary>
        /// Like ReadOneFramesFloat, but follows the channel's index: IndexCount records, starting
        /// at IndexNoStart and stepping by IndexNoStep. For example, IndexNoStart 4, step -1 and
        /// count 5 read records 4, 3, 2, 1, 0, so the output rises with the index. The incoming
        /// array is replaced, not filled.
        /// </summary>
        public void ReadLdfChannelData(int CurveNo, ref float[] CurveValues, ref int CurveSamples)
        {
            BinaryReader br = new BinaryReader(CurFile);
            CheckSampleCount(ChannelList[CurveNo].Array, ChannelList[CurveNo].Sample);
            int NumPerFrame = ChannelList[CurveNo].Array * ChannelList[CurveNo].Sample;
            // Checked before allocating, so a bad header cannot request an array larger than the
            // file's float count.
            CheckSampleCount(ChannelList[CurveNo].IndexCount, NumPerFrame);
            CurveSamples = ChannelList[CurveNo].IndexCount*NumPerFrame;
            CurveValues = new float[CurveSamples];
            for (int ArrayOut = 0; ArrayOut < ChannelList[CurveNo].IndexCount; ArrayOut++)
            {
                int index = ChannelList[CurveNo].IndexNoStart + ArrayOut * ChannelList[CurveNo].IndexNoStep;
                br.BaseStream.Position = LdfVol.VOLFILE + index * LdfVol.VOLRECL + ChannelList[CurveNo].ChannelAddr;
                for (int ArrayIn = 0; ArrayIn < NumPerFrame; ArrayIn++)
                {
                    CurveValues[ArrayIn + ArrayOut * NumPerFrame] = br.ReadSingle();
                }
            }
        }

        /// <summary>
        /// Rejects negative counts and any total larger than the file length divided by 4, the most
        /// floats the file could hold; a 4,000-byte file allows at most 1,000. Taking long
        /// parameters keeps the product of two int counts from overflowing.
        /// </summary>
        private void CheckSampleCount(long frames, long perFrame)
        {
            if (frames < 0 || perFrame < 0 || frames * perFrame > CurFile.Length / 4)
                throw new InvalidDataException();
        }

        /// <summary>
        /// Length of a zero-terminated field: the index of the first zero byte, or the whole length
        /// when there is none. For example, bytes 41 42 00 43 give 2.
        /// </summary>
        private int ActTrueLength(byte[] Byts)
        {
            int MessLength = Byts.Length;
            for (int i = 0; i < Byts.Length; i++)
            {
                if (Byts[i] == 0x00)
                {
                    MessLength = i;
                    break;
                }
            }
            return MessLength;
        }

        /// <summary>
        /// Opens only when the password equals the configured LDF value. Any other password returns
        /// false without touching the file.
        /// </summary>
        public bool OpenFile(string FileName,string password)
        {
            if (password.Equals(Common.Common.CommonClass.ConfLDF)) //密码解密
            {
                return OpenFileLDF(FileName);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writing is not supported. This method and every write member below throw
        /// NotSupportedException.
        /// </summary>
        public bool CreateFile(string fileName, string password)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as LdfWorkOver: closes the stream so that a later OpenFile can succeed.
        /// </summary>
        public void CloseFile()
        {
            CloseLDFFile();
        }

        /// <summary>
        /// Case-insensitive, trimmed name lookup. An unknown name returns 0, so reads fall back to
        /// the first channel rather than failing.
        /// </summary>
        private int GetChannelNo(String channelname)
        {
            int ChannelNo = 0;
            for (int i = 0; i < ChannelList.Count; i++)
            {
                if (channelname.ToUpper().Trim().Equals(ChannelList[i].Name.ToUpper().Trim())) 
                {
                    ChannelNo = i;
                    break;
                }
            }
            return ChannelNo;
        }

        /// <summary>
        /// 读曲线数据
        /// </summary>
        /// <param name="CurveName">曲线名称</param>
        /// <returns>数据</returns>
        public float[] ReadCurveValue(String curveName)
        {
            // ReadLdfChannelData replaces this empty array with the channel's values in index
            // order.
            float[] curveData =new float[0];
            int curveSamples = 0;
            ReadLdfChannelData(GetChannelNo(curveName), ref curveData, ref curveSamples);
            return curveData;
        }

        /// <summary>
        /// 读波形数据
        /// </summary>
        /// <param name="WaveName">波形名称</param>
        /// <returns>数据</returns>
        public float[] ReadWaveValue(String waveName)
        {
            // A wave is a channel with more than one sample, so the same channel read applies.
            return ReadCurveValue(waveName);
        }

        /// <summary>
        /// 写曲线数据
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <param name="unit">曲线单位</param>
        /// <param name="values">数据数组</param>
        /// <param name="topdep">顶部开始深度</param>
        /// <param name="botdep">底部结束深度</param>
        /// <returns>写入成功或失败</returns>
        bool ILoggingDataBaseOperater.WriteCurveValue(String curveName, String unit, float[] values, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Declared explicitly, like the write method above, so it can be called only through
        /// ILoggingDataBaseOperater.
        /// </summary>
        bool ILoggingDataBaseOperater.WriteCurve(ICurve curve)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteWaveValue(String waveName, String unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteWave(IWave wave)
        {
            throw new NotSupportedException();
        }

        bool ILoggingDataBaseOperater.WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a BaseCurve from the channel's computed index range plus its values. numlev takes
        /// IndexCount rather than the header's Numlev. The name is resolved here and again inside
        /// ReadCurveValue, and both resolve to the same channel.
        /// </summary>
        public BaseCurve ReadChannel(string curvename)
        {
            BaseCurve basecuver = new BaseCurve();
            int ChannelNo =GetChannelNo(curvename);
            basecuver.topdep = ChannelList[ChannelNo].IndexStart;
            basecuver.botdep = ChannelList[ChannelNo].IndexStop;
            basecuver.name = ChannelList[ChannelNo].Name;
            basecuver.numlev =ChannelList[ChannelNo].IndexCount;
            basecuver.spacing =ChannelList[ChannelNo].IndexSpace;
            basecuver.unit = ChannelList[ChannelNo].Unit;
            // A unit equal to the configured ConfXS value is reported as ConfMS instead.
            if (basecuver.unit.Equals(Common.Common.CommonClass.ConfXS)) basecuver.unit = Common.Common.CommonClass.ConfMS;
            basecuver.values = ReadCurveValue(curvename);
            basecuver.samples=ChannelList[ChannelNo].Sample;
            basecuver.arraycount=ChannelList[ChannelNo].Array;
            return basecuver;
        }

        /// <summary>
        /// The three typed reads return the same BaseCurve; only the interface it is seen through
        /// differs.
        /// </summary>
        public ICurve ReadCurve(string curveName)
        {
            ICurve curve = ReadChannel(curveName);
            return curve;
        }

        public IWave ReadWave(string waveName)
        {
            IWave wave = ReadChannel(waveName);
            return wave;
        }

        public IArray ReadArray(string arrayName)
        {
            IArray array = ReadChannel(arrayName);
            return array;
        }

        /// <summary>
        /// 获取文件内的曲线名称
        /// </summary>
        /// <returns>曲线名称的集合</returns>
        public List<string> GetCurvsName()
        {
            List<string> curvsName = new List<string>();
            for (int i = 0; i < ChannelList.Count; i++)
            {
                // Channels whose descriptor has a Numlev of zero or less are left out.
                if (ChannelList[i] != null && ChannelList[i].Numlev > 0)
                {
                    curvsName.Add(ChannelList[i].Name);
                }
            }
            return curvsName;
        }

        /// <summary>
        /// 获取文件内所有道曲线的信息
        /// </summary>
        /// <returns>曲线名称及数据类型的集合</returns>
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<string, LoggingDataType> allCurvesInfo = new Dictionary<string, LoggingDataType>();
            for (int i = 0; i < ChannelList.Count; i++)
            {
                if (ChannelList[i] != null && ChannelList[i].Numlev > 0)
                {
                    // Classification order: more than one array element means Array; otherwise
                    // more than one sample means Wave; otherwise Curve. Duplicate channel names
                    // make Dictionary.Add throw ArgumentException.
                    if (ChannelList[i].Array > 1)
                    {
                        allCurvesInfo.Add(ChannelList[i].Name, LoggingDataType.Array);
                    }
                    else
                    {
                        if (ChannelList[i].Sample > 1)
                        {
                            allCurvesInfo.Add(ChannelList[i].Name, LoggingDataType.Wave);
                        }
                        else
                        {
                            allCurvesInfo.Add(ChannelList[i].Name, LoggingDataType.Curve);
                        }
                    }
                }
            }
            return allCurvesInfo;
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Keeps the text after the last backslash; a path without one is returned whole.
            return CurFileName.Split('\\').Last();
        }

    }

}
