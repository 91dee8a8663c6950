/*
 * Reads a binary well-log file. LisInfos infers leading, filler and trailing byte counts from byte
 * patterns near the start of the file. ScanLisAllFile then walks every logical record once,
 * keeping each record's file offset and type and building a text summary. ScanLisLogicalFile
 * re-reads one logical file's records by those offsets, fills listParams and lisChans, and derives
 * depth spacing and extents; ReadCurve then pulls one channel's samples from the data records. All
 * methods share the cursor IndexLisPos and the current record buffers, so calls must follow
 * LisWorkInit, ScanLisLogicalFile, ReadCurve, LisWorkOver on one thread.
 */
namespace Bravitix.LoggingDataIO.LIS
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    using Bravitix.LoggingDataIO._DataAL;

    /// <summary>
    /// One instance handles one open file at a time. Every reader method moves the shared cursor
    /// and overwrites the shared record buffers, so calls on one instance must not overlap.
    /// </summary>
    public class LisIO
    {
        /// <summary>
        /// Text report that ScanLisAllFile empties and then appends to: a banner and the decoded
        /// header text for each logical file met during the scan.
        /// </summary>
        public string WellSiteInf = "";
        /// <summary>
        /// Text report for a single logical file, rebuilt from empty by each ScanLisLogicalFile
        /// call.
        /// </summary>
        public string LogicalFileInf = "";
        /// <summary>
        /// Counts the type-128 records met by ScanLisAllFile. It is incremented there but not reset
        /// by that method, and each new value is the number shown in that logical file's banner.
        /// </summary>
        public int NumOfLogicalFile;

        /// <summary>
        /// Starts at 1024 and is replaced by the integer that dis_head3 parses from the five-byte
        /// field of each type-128 record.
        /// </summary>
        int FrameLen = 1024;
        long fLenL;
        /// <summary>
        /// Byte counts found by LisInfos: bytes before the first physical record, bytes skipped
        /// after a type-129 or type-130 record (twice after type 133), and bytes skipped after
        /// every physical record part.
        /// </summary>
        int iLisPreRecord;
        int iLisTailRecord;
        int iLisFiller;
        /// <summary>
        /// Two-byte big-endian length fields read just before the three byte patterns that LisInfos
        /// searches for. Only iLisData1 and iLisData3 enter the layout arithmetic.
        /// </summary>
        int iLisData1;
        int iLisData3;
        int iLisData4;

        /// <summary>
        /// Number of logical records read successfully in the current ScanLisAllFile pass. Its
        /// value minus one is the index of the record just read.
        /// </summary>
        int cntRecord;
        /// <summary>
        /// File offset of each logical record, indexed by record number as counted in
        /// ScanLisAllFile. The later readers seek IndexLisPos to these offsets instead of walking
        /// the file again.
        /// </summary>
        List<Int64> iLisPosRecord = new List<Int64>();
        /// <summary>
        /// Type byte of each record, appended by every LisReadRecordHead call that gets past the
        /// part loop. During ScanLisAllFile this keeps entry i aligned with record i; later calls
        /// only append beyond those entries.
        /// </summary>
        List<Int32> iLisTypeRecord = new List<Int32>();
        /// <summary>
        /// Record index of each type-128 record, plus the exclusive end index of each logical file
        /// (one past its type-129 record). ScanLisLogicalFile pairs entry k of one list with entry
        /// k of the other.
        /// </summary>
        List<Int32> iLisPosWellSite = new List<Int32>();
        List<Int32> iLisPosLogicalFile = new List<Int32>();
        /// <summary>
        /// Indices of the first and last type-0 record inside the logical file chosen by
        /// ScanLisLogicalFile. dis_curves and ReadCurve read every record between them, inclusive.
        /// </summary>
        int iLisDataBegin;
        int iLisDataEnd;

        public int NumOfChans;
        /// <summary>
        /// Channel specs decoded by dis_head0. Each entry's OffsetPos is its byte offset inside one
        /// data frame.
        /// </summary>
        public List<LisChan> lisChans = new List<LisChan>();
        public int NumOfParams;
        public List<LisParam> listParams = new List<LisParam>();

        int cntRecordPart;
        /// <summary>
        /// Shared file cursor. LisReadRecordHead starts reading at this offset and leaves it just
        /// past the record and any filler; ScanLisAllFile adds the trailing skips on top.
        /// </summary>
        Int64 IndexLisPos;
        int iRecordType;
        int iLisRecordLen;
        /// <summary>
        /// Bytes of the current logical record with part trailers removed, rebuilt by each
        /// LisReadRecordHead call. LisRecordData is an array copy of it, made only for recognised
        /// record types.
        /// </summary>
        List<byte> LisRecordH = new List<byte>();
        byte[] LisRecordData;

        int iFramesPerRecord;
        /// <summary>
        /// Byte length of one data frame: the sum of the absolute channel sizes from the last
        /// dis_head0 call. It divides a data record's payload to count the record's frames.
        /// </summary>
        int lensamp;
        /// <summary>
        /// Set from block type 13 of the channel-spec record. 1 means each data record carries one
        /// depth value after its two-byte prefix; 0 means depth comes from a channel inside each
        /// frame.
        /// </summary>
        int iDepthMode;
        int iDirection;
        int iDepthCode;
        int cntPR;
        string strOpticalUnit;
        string strDepthUnit;
        string strFrameUnit;
        /// <summary>
        /// Total frames over all data records of the chosen logical file, summed by dis_curves.
        /// With iDepthMode 1, iVerNum counts records instead; with 0 it equals iRecord.
        /// </summary>
        int iRecord;
        int iVerNum;
        int iFirstRecordFrames = 1;
        int iLastRecordFrames = 1;
        float fLevAbs;
        int cntDepth;
        /// <summary>
        /// Depth values gathered by dis_curves: one per depth-channel sample, or one per data
        /// record, depending on iDepthMode.
        /// </summary>
        List<float> tmpdata = new List<float>();
        int NumOfSamples;
        float[] data;

        FileStream fLis = null;

        /// <summary>
        /// Opens the file only when no stream is open. Calling LisWorkInit again with another path
        /// before LisWorkOver therefore keeps reading the first file.
        /// </summary>
        void CreateFilestream(String path)
        {
            if (this.fLis != null) return;
            this.fLis = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
        }

        void CloseFilestream()
        {
            if (this.fLis == null) return;
            this.fLis.Close();
            this.fLis = null;
        }

        /// <summary>
        /// Must run before any other reader. It opens the file, measures the layout, then scans all
        /// records so that the offset and type lists exist for ScanLisLogicalFile.
        /// </summary>
        public void LisWorkInit(string filename)
        {
            this.CreateFilestream(filename);
            fLenL = fLis.Length;
            LisInfos();
            // The first logical record starts after the leading bytes and one filler gap, so the
            // cursor is placed there before the scan. After the 22-byte split in LisInfos this is
            // still offset 22.
            IndexLisPos = iLisPreRecord + iLisFiller;
            ScanLisAllFile();
        }

        /// <summary>
        /// Infers the three layout counts from where three byte patterns occur. The results feed
        /// the starting cursor and the skips in LisReadRecordHead and ScanLisAllFile.
        /// </summary>
        void LisInfos()
        {
            int IndBegin = 0;
            int IndA = 0;
            int IndC = 0;
            // Works only on the first 8192 bytes. A shorter file gives a shorter buffer, and a
            // search that runs past its end throws IndexOutOfRangeException.
            BinaryReader br = new BinaryReader(fLis);
            int size = 8192;
            br.BaseStream.Position = 0;
            byte[] temp = br.ReadBytes(size);

            bool flagA = false;
            bool flagC = false;
            bool flagDataBegin = false;

            for (int i = 0; i < size - 100; i++)
            {
                // Looks for byte 0x84, then 0x00, with 0x2F at offsets 16 and 19. The four bytes
                // before the match are taken as the enclosing physical header, whose first two
                // bytes give a big-endian length: bytes 0x00 0x3E there give iLisData1 = 62.
                if (temp[i] == (byte)0x84 & temp[i + 1] == (byte)0x00 & temp[i + 16] == (byte)0x2F & temp[i + 19] == (byte)0x2F)
                {
                    iLisData1 = temp[i - 4] * 256 + temp[i - 3];
                    IndBegin = i - 4;
                    flagA = true;
                    break;
                }
            }
            for (int i = 0; i < size - 100; i++)
            {
                // Same search for the 0x82 pattern. IndA is where its physical header starts.
                if (temp[i] == (byte)0x82 & temp[i + 1] == (byte)0x00 & temp[i + 16] == (byte)0x2F & temp[i + 19] == (byte)0x2F)
                {
                    iLisData3 = temp[i - 4] * 256 + temp[i - 3];
                    IndA = i - 4;
                    flagC = true;
                    break;
                }
            }
            for (int i = 0; i < size - 100; i++)
            {
                // The 0x80 pattern uses offsets 30 and 33 instead. IndC is where its physical
                // header starts, or 0 when nothing matches.
                if (temp[i] == (byte)0x80 & temp[i + 1] == (byte)0x00 & temp[i + 30] == (byte)0x2F & temp[i + 33] == (byte)0x2F)
                {
                    iLisData4 = temp[i - 4] * 256 + temp[i - 3];
                    IndC = i - 4;
                    flagDataBegin = true;
                    break;
                }
            }
            // With both patterns found, the filler is the gap between the end of the first record
            // (IndBegin plus its length) and the start of the second. Example: IndBegin 4,
            // iLisData1 62 and IndA 70 give filler 4 and 0 leading bytes; with iLisData3 132 and
            // IndC 206 the trailing count is 206 - 70 - 132 - 4 = 0.
            if (flagA & flagC)
            {
                iLisFiller = IndA - IndBegin - iLisData1;
                iLisPreRecord = IndBegin - iLisFiller;
                iLisTailRecord = IndC - IndA - iLisData3 - iLisFiller;
            }
            else
            {
                // Fallback when either pattern is missing. If the file starts with four zero
                // bytes, the bytes up to IndC count as filler and also as the trailing skip;
                // otherwise they all count as leading bytes and no filler is assumed.
                if(temp[0]==0 && temp[1]==0 && temp[2]==0 && temp[3]==0) 
                {
                    iLisPreRecord = 0;
                    iLisFiller = IndC;
                    iLisTailRecord = iLisFiller;
                }
                else 
                {
                    iLisPreRecord = IndC;
                    iLisFiller = 0;
                    iLisTailRecord = 0;
                }
            }
            // A 22-byte lead is split into 14 leading bytes plus 8 filler bytes. The starting
            // offset stays 22, but 8 bytes are then skipped after every physical record part.
            if(iLisPreRecord==22) 
            {
                iLisPreRecord=14;
                iLisFiller=8;
            }
        }

        //###############################
        //扫描文件到1级记录位置------------
        //###############################  
        public void ScanLisAllFile()
        {
            // Clears all per-file lists so that record indices restart at 0. lisChans and
            // listParams are then filled across all logical files by the type-34 and type-64
            // records below.
            cntRecord = 0;
            WellSiteInf = "";

            iLisPosRecord.Clear();
            iLisTypeRecord.Clear();
            iLisPosWellSite.Clear();
            iLisPosLogicalFile.Clear();
            listParams.Clear();
            lisChans.Clear();
            bool isEnd = false;
            int flag = 0;

            while (true)
            { 
                // 读记录操作
                iLisPosRecord.Add(IndexLisPos);
                // The offset was stored before the read, so after a failed read the list holds one
                // offset more than cntRecord. Any negative result ends the scan; a result of 0
                // (unlisted type) still counts as a record.
                flag = LisReadRecordHead();
                if (flag < 0)
                {
                    break;
                }
                else
                {
                    cntRecord++;
                    switch (iRecordType)
                    {
                        case 128:
                            // cntRecord was already incremented, so cntRecord - 1 is this record's
                            // index.
                            iLisPosWellSite.Add(cntRecord - 1);
                            NumOfLogicalFile++;
                            WellSiteInf += HiddenStrings.HiddenString.Get(50060);
                            WellSiteInf += HiddenStrings.HiddenString.Get(50154) + NumOfLogicalFile.ToString();
                            WellSiteInf += HiddenStrings.HiddenString.Get(50060);
                            WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                            // dis_head3 also replaces FrameLen, and it throws FormatException when
                            // its numeric field does not parse.
                            WellSiteInf += dis_head3();
                            break;

                        case 129:
                            // Stores cntRecord, which is one past this record, so the range used
                            // by ScanLisLogicalFile includes the type-129 record itself.
                            iLisPosLogicalFile.Add(cntRecord);
                            WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                            WellSiteInf += dis_head4();
                            // The trailing bytes after this record are skipped here, because
                            // LisReadRecordHead only skips the per-part filler.
                            IndexLisPos = IndexLisPos + iLisTailRecord;
                            break;

                        case 130:
                            WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                            WellSiteInf += dis_head1();
                            IndexLisPos = IndexLisPos + iLisTailRecord;
                            break;

                        case 131:
                            WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                            WellSiteInf += dis_head2();
                            break;

                        case 132:
                            WellSiteInf += MessageHeader();
                            break;

                        case 133:
                            WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                            WellSiteInf += MessageTail();
                            // Two trailing gaps are skipped, and the scan stops after this record
                            // even if the file continues.
                            IndexLisPos = IndexLisPos + iLisTailRecord * 2;
                            isEnd = true;
                            break;

                        default:
                            // Type-34 records are listed entry by entry (mode 0) and type-64
                            // records print the extended channel table (mode 1); both also append
                            // to listParams or lisChans. Other types, including 0, are only
                            // counted.
                            if ((iRecordType == 0x22))//34
                            {
                                int type0 = 0;
                                WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                                WellSiteInf += dis_params(type0);
                            }
                            else if ((iRecordType == 0x40))//64
                            {
                                int type0 = 1;
                                WellSiteInf += HiddenStrings.HiddenString.Get(24114);
                                WellSiteInf += dis_head0(type0);
                            }
                            break;
                    }
                }
                if (isEnd) break;
                // The other way out is the cursor landing exactly on the file end. Otherwise
                // LisReadRecordHead fails near the end and the loop breaks there.
                if (IndexLisPos == fLenL) break;
            }
            // Without any type-129 record, the last record's index becomes the end bound.
            // ScanLisLogicalFile's exclusive range then stops before that last record.
            if (iLisPosLogicalFile.Count == 0) iLisPosLogicalFile.Add(cntRecord - 1);
            WellSiteInf += HiddenStrings.HiddenString.Get(50176);
            WellSiteInf = WellSiteInf + HiddenStrings.HiddenString.Get(50274) + NumOfLogicalFile.ToString();
            WellSiteInf += HiddenStrings.HiddenString.Get(50344);
        }

        /// <summary>
        /// Rebuilds lisChans, listParams and the depth data for one logical file from the offsets
        /// saved by ScanLisAllFile. Returns false when a record fails to re-read, when a record's
        /// type differs from the first scan, or when dis_curves fails.
        /// </summary>
        public bool ScanLisLogicalFile(int LogicalFileNo)
        {
            LogicalFileInf = "";
            LogicalFileInf += HiddenStrings.HiddenString.Get(50060);
            LogicalFileInf += HiddenStrings.HiddenString.Get(50438) + LogicalFileNo.ToString();
            LogicalFileInf += HiddenStrings.HiddenString.Get(50060);
            LogicalFileInf += HiddenStrings.HiddenString.Get(50468);

            iLisDataBegin = 0;
            iLisDataEnd = 0;
            listParams.Clear();
            lisChans.Clear();
            int flag = 0;
            // LogicalFileNo is zero-based and must be below the count of both index lists, or the
            // indexing throws ArgumentOutOfRangeException. Each record is re-read from its stored
            // offset.
            for (int i = iLisPosWellSite[LogicalFileNo]; i < iLisPosLogicalFile[LogicalFileNo]; i++)
            {
                IndexLisPos = iLisPosRecord[i];
                flag = LisReadRecordHead();
                if (flag < 0) return false;
                // A type that differs from the one recorded during ScanLisAllFile makes the call
                // return false.
                if (iRecordType != iLisTypeRecord[i]) return false;

                switch (iRecordType)
                {
                    case 128:
                        LogicalFileInf += dis_head3();
                        break;

                    case 129:
                        LogicalFileInf += HiddenStrings.HiddenString.Get(24114);
                        LogicalFileInf += dis_head4();
                        break;

                    case 0x22://34
                        {
                            int type0 = 0;
                            LogicalFileInf += HiddenStrings.HiddenString.Get(24114);
                            LogicalFileInf += dis_params(type0);
                        }
                        break;

                    case 0x40://64
                        {
                            int type0 = 1;
                            LogicalFileInf += HiddenStrings.HiddenString.Get(24114);
                            LogicalFileInf += dis_head0(type0);
                        }
                        break;

                    case 0x00:
                        {
                            // 0 serves as "not set": the loop starts at a type-128 record index,
                            // so a data record is never at index 0.
                            if (iLisDataBegin == 0) iLisDataBegin = i;
                            iLisDataEnd = i;
                        }
                        break;
                }
            }
            // dis_curves needs lisChans, iDepthMode, iDepthCode and lensamp from the type-64
            // record above. Set_chansParams runs even when dis_curves fails, and the dis_curves
            // result is what the caller gets.
            bool state = dis_curves();
            Set_chansParams();
            return state;
        }

        /// <summary>
        /// Closes the stream. A following LisWorkInit can then open another file.
        /// </summary>
        public void LisWorkOver()
        {
            CloseFilestream();
        }

        //读取文件指针为IndexPos的记录（包含头）
        int LisReadRecordHead()
        {
            // Assembles one logical record from one or more physical parts starting at
            // IndexLisPos, appending each part's body to LisRecordH. Returns -1 near the file end
            // or on a bad length, -3 when a part would run past the file end, 0 for an unlisted
            // type, and 1 otherwise.
            byte[] record = new byte[40000];
            byte[] ss = new byte[2];
            int[] tmp = new int[16];
            int flag = 1;
            iLisRecordLen = 0;
            cntRecordPart = 0;
            int iPartLen = 0;

            BinaryReader br = new BinaryReader(fLis);
            LisRecordH.Clear();
            while (true)
            {
                // Fewer than four bytes remain, so no part header fits.
                if (IndexLisPos > fLenL - 3)
                {
                    flag = -1;
                    return flag;
                }
                br.BaseStream.Position = IndexLisPos;
                ss = br.ReadBytes(2);
                IndexLisPos = IndexLisPos + 2;
                // The part length is big-endian and includes the four-byte part header: bytes 0x00
                // 0x3E give 62, of which 58 are body.
                iPartLen = (int)ss[0] * 256 + (int)ss[1];
                // A zero length word is skipped once and the next two bytes are taken as the
                // length. A second zero ends the read with -1.
                if (iPartLen == 0)
                {
                    if (IndexLisPos > fLenL - 2)
                    {
                        flag = -1;
                        return flag;
                    }
                    br.BaseStream.Position = IndexLisPos;
                    ss = br.ReadBytes(2);
                    IndexLisPos = IndexLisPos + 2;
                    iPartLen = (int)ss[0] * 256 + (int)ss[1];
                }
                if (iPartLen <= 0)
                {
                    flag = -1;
                    return flag;
                }
                // The two attribute bytes are spread into 16 flags, most significant bit first,
                // for the trailer and continuation checks below.
                ss = br.ReadBytes(2);
                IndexLisPos = IndexLisPos + 2;
                GetBitXf((byte)ss[0], (byte)ss[1], ref tmp);
                // Equivalent to IndexLisPos + iPartLen - 4 > fLenL: the body would run past the
                // file end.
                if (IndexLisPos > fLenL + 4 - iPartLen) { flag = -3; return flag; }
                record = br.ReadBytes(iPartLen - 4);
                IndexLisPos = IndexLisPos + iPartLen - 4;
                int addr = 0;
                // Each of these attribute-bit conditions marks two trailing bytes at the end of
                // the body, which are dropped so that LisRecordH holds only record data. Example:
                // with flags 5 and 6 set, a 62-byte part keeps 58 - 4 = 54 bytes.
                if (tmp[2] == 0 && tmp[3] == 1) addr = addr + 2;
                if (tmp[5] == 1) addr = addr + 2;
                if (tmp[6] == 1) addr = addr + 2;
                int i = 0;
                while (i < iPartLen - 4 - addr)
                {
                    LisRecordH.Add(record[i]);
                    i++;
                }
                iLisRecordLen = iLisRecordLen + iPartLen - 4 - addr;
                // Filler bytes follow every physical part, so the cursor skips them before the
                // next part or record.
                if ((iLisFiller > 0)) IndexLisPos = IndexLisPos + iLisFiller;
                cntRecordPart = cntRecordPart + 1;
                // The lowest bit of the second attribute byte continues the record into another
                // part. For example, a second attribute byte of 0x01 makes the loop read the next
                // part.
                if (tmp[15] != 1) break;
            }

            int TypeIndex = RecordType((byte)LisRecordH[0]);
            // The type is appended before the recognition check, so the list gains one entry per
            // successful read, even for unlisted types.
            iLisTypeRecord.Add(iRecordType);
            // For unlisted types the method returns before the copy below. LisRecordData then
            // still holds the previous recognised record, while LisRecordH holds the new one.
            if (!(TypeIndex < 12))
            {
                return 0;
            }

            LisRecordData = new byte[LisRecordH.Count];
            for (int i1 = 0; i1 < LisRecordH.Count; i1++)
            {
                LisRecordData[i1] = LisRecordH[i1];
            }
            return flag;
        }

        /// <summary>
        /// Stores the type byte in iRecordType as a side effect. The loop compares it with the
        /// first ten table entries and returns the matching index, or 12 when none matches, which
        /// LisReadRecordHead treats as unlisted.
        /// </summary>
        int RecordType(byte iTypeR)
        {
            int[] arrRecordTypeTop9inLisASM = new int[] { 0, 34, 47, 64, 128, 129, 130, 131, 132, 133, 232 };
            iRecordType = iTypeR;
            int v = -1;
            for (int i = 0; i < 10; i++)
            {
                if ((iRecordType == arrRecordTypeTop9inLisASM[i]))
                {
                    v = i;
                    break;
                }
            }
            if (v < 0) v = 12;
            return v;
        }

        /// <summary>
        /// Fills tmp[0..7] from t0 and tmp[8..15] from t1, each most significant bit first, with 1
        /// for a set bit and 0 otherwise. Byte 0xA0 in t0 sets tmp[0] and tmp[2].
        /// </summary>
        void GetBitXf(byte t0, byte t1, ref int[] tmp)
        {
            int ss0 = (int)t0;
            int ss1 = (int)t1;
            for (int i = 0; i < 8; i++)
            {
                // Math.Pow gives 128, 64, ... 1; the added 0.01 keeps the cast to int from
                // rounding a value just below an integer down.
                int bitvalue = (int)(Math.Pow(2, (8 - i - 1)) + 0.01);
                tmp[i] = 0;
                if ((ss0 & bitvalue) > 0) tmp[i] = 1;
                tmp[i + 8] = 0;
                if ((ss1 & bitvalue) > 0) tmp[i + 8] = 1;
            }
        }

        /// <summary>
        /// Builds labelled text from seven fixed-offset fields of the current record.
        /// </summary>
        string MessageHeader()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(50482);
            string part2 = "";
            string part3 = "";
            string part4 = "";
            string part5 = "";
            string part6 = "";
            string part7 = "";
            string part8 = "";
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                // Zero bytes are turned into spaces in place, so the fields decode without NUL
                // characters. The shared LisRecordData buffer stays changed for any later reader
                // of the same record.
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            // Fields are cut at fixed offsets up to byte 128, so a record shorter than 128 bytes
            // makes GetString throw ArgumentOutOfRangeException. Encoding.Default depends on the
            // machine's code page.
            part2 = Encoding.Default.GetString(LisRecordData, 2, 6);
            part3 = Encoding.Default.GetString(LisRecordData, 14, 8);
            part4 = Encoding.Default.GetString(LisRecordData, 24, 4);
            part5 = Encoding.Default.GetString(LisRecordData, 30, 8);
            part6 = Encoding.Default.GetString(LisRecordData, 40, 2);
            part7 = Encoding.Default.GetString(LisRecordData, 44, 8);
            part8 = Encoding.Default.GetString(LisRecordData, 54, 74);
            txt = txt + HiddenStrings.HiddenString.Get(50606) + part2 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50640) + part3 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50674) + part4 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50708) + part5 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50742) + part6 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50776) + part7 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50810) + part8 + HiddenStrings.HiddenString.Get(24114);
            return txt;
        }

        string MessageTail()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(50844);
            int reclen;
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            // Everything after the two-byte record prefix is printed as one text block. A record
            // shorter than two bytes gives a negative count, and GetString throws.
            reclen = LisRecordData.Length - 2;
            txt += Encoding.Default.GetString(LisRecordData, 2, reclen);
            txt += HiddenStrings.HiddenString.Get(24114);
            return txt;
        }

        string dis_head1()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(50966);
            string part2 = "";
            string part3 = "";
            string part4 = "";
            string part5 = "";
            string part6 = "";
            string part7 = "";
            string part8 = "";
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            // Same field layout as MessageHeader; only the labels of the fourth and sixth fields
            // differ.
            part2 = Encoding.Default.GetString(LisRecordData, 2, 6);
            part3 = Encoding.Default.GetString(LisRecordData, 14, 8);
            part4 = Encoding.Default.GetString(LisRecordData, 24, 4);
            part5 = Encoding.Default.GetString(LisRecordData, 30, 8);
            part6 = Encoding.Default.GetString(LisRecordData, 40, 2);
            part7 = Encoding.Default.GetString(LisRecordData, 44, 8);
            part8 = Encoding.Default.GetString(LisRecordData, 54, 74);
            txt = txt + HiddenStrings.HiddenString.Get(50606) + part2 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50640) + part3 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50674) + part4 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51090) + part5 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50742) + part6 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51124) + part7 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(50810) + part8 + HiddenStrings.HiddenString.Get(24114);
            return txt;
        }

        string dis_head2()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(51158);
            int reclen;
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            // Same whole-record text dump as MessageTail, under another heading.
            reclen = LisRecordData.Length - 2;
            txt += Encoding.Default.GetString(LisRecordData, 2, reclen);
            txt += HiddenStrings.HiddenString.Get(24114);
            return txt;
        }

        string dis_head3()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(51280);
            string part2 = "";
            string part3 = "";
            string part4 = "";
            string part5 = "";
            string part6 = "";
            string part7 = "";
            string part8 = "";
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            // Seven fields at fixed offsets ending at byte 56, a different layout from dis_head1.
            part2 = Encoding.Default.GetString(LisRecordData, 2, 10);
            part3 = Encoding.Default.GetString(LisRecordData, 14, 6);
            part4 = Encoding.Default.GetString(LisRecordData, 21, 6);
            part5 = Encoding.Default.GetString(LisRecordData, 28, 8);
            part6 = Encoding.Default.GetString(LisRecordData, 37, 5);
            part7 = Encoding.Default.GetString(LisRecordData, 44, 2);
            part8 = Encoding.Default.GetString(LisRecordData, 46, 10);
            txt = txt + HiddenStrings.HiddenString.Get(51404) + part2 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51452) + part3 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51500) + part4 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51548) + part5 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51596) + part6 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51644) + part7 + HiddenStrings.HiddenString.Get(24114);
            txt = txt + HiddenStrings.HiddenString.Get(51692) + part8 + HiddenStrings.HiddenString.Get(24114);
            // The five-byte field at offset 37 is parsed after trimming, which is why zero bytes
            // were replaced with spaces above. Text that is not an integer throws FormatException.
            FrameLen = int.Parse(part6.Trim());
            return txt;
        }

        string dis_head4()
        {
            string txt = "";
            txt += HiddenStrings.HiddenString.Get(51740);
            int reclen;
            for (int i = 0; i < LisRecordData.Length; i++)
            {
                if (LisRecordData[i] == 0) LisRecordData[i] = (byte)(32);
            }
            reclen = LisRecordData.Length - 2;
            // Same whole-record dump as dis_head2, under its own heading.
            txt += Encoding.Default.GetString(LisRecordData, 2, reclen);
            txt += HiddenStrings.HiddenString.Get(24114);
            return txt;
        }

        /// <summary>
        /// Trims the text, encodes it with the default code page and keeps the bytes up to the
        /// first zero byte, casting each one to char. A multi-byte character therefore becomes
        /// several chars.
        /// </summary>
        string FormatString(string part)
        {
            string tmp = "";
            byte[] bpart = Encoding.Default.GetBytes(part.Trim());
            for (int i = 0; i < bpart.Length; i++)
            {
                if (bpart[i] == 0)
                {
                    break;
                }
                tmp += ((char)bpart[i]).ToString();
            }
            return tmp;
        }

        /// <summary>
        /// Returns the index of the first zero byte, or the array length when there is none. An
        /// empty array gives 0.
        /// </summary>
        int CalcTemStringEnd(byte[] part)
        {
            int tmp = part.Length;
            for (int i = 0; i < part.Length; i++)
            {
                if (part[i] == 0)
                {
                    tmp = i;
                    break;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Maps a trimmed, case-sensitive unit string to a multiplier. Each branch accepts a group
        /// of spellings; anything unmatched, including an empty string, yields 1.
        /// </summary>
        double CalcUnitConv(string strUnit)
        {
            double tmp = 1;
            string ss = strUnit.Trim();
            if ((ss == HiddenStrings.HiddenString.Get(51862)) || (ss == HiddenStrings.HiddenString.Get(51874))) tmp = 0.00254;
            else if ((ss == HiddenStrings.HiddenString.Get(43420)) || (ss == HiddenStrings.HiddenString.Get(43428)) || (ss == HiddenStrings.HiddenString.Get(41950)) || (ss == HiddenStrings.HiddenString.Get(51886))) tmp = 0.3048 * 1000 / 1000;
            else if ((ss == HiddenStrings.HiddenString.Get(51892)) || (ss == HiddenStrings.HiddenString.Get(42876))) tmp = 1;
            else if ((ss == HiddenStrings.HiddenString.Get(43436)) || (ss == HiddenStrings.HiddenString.Get(43444))) tmp = 0.1;
            else if ((ss == HiddenStrings.HiddenString.Get(43452)) || (ss == HiddenStrings.HiddenString.Get(43460))) tmp = 0.01;
            else if ((ss == HiddenStrings.HiddenString.Get(43468)) || (ss == HiddenStrings.HiddenString.Get(43476))) tmp = 0.001;
            else if ((ss == HiddenStrings.HiddenString.Get(51898)) || (ss == HiddenStrings.HiddenString.Get(51910))) tmp = 0.0005;
            else tmp = 1;
            return tmp;
        }

        /// <summary>
        /// Decodes a type-64 record in two passes. Entry blocks from byte 2 set frame-level state
        /// (direction, units, frames per record, depth mode and code); then fixed 40-byte channel
        /// specs fill lisChans. iOutType 0 prints every spec field; any other value prints a
        /// shorter table with a 25-character flag column and extra footer lines.
        /// </summary>
        string dis_head0(int iOutType)
        {
            float[] dataCaches = new float[100000];
            string strMnem = "";
            string strServiceID = "";
            string strServiceOrder = "";
            string strUnit = "";
            float reserve = 0;
            iDirection = 0;
            iDepthCode = 0;

            string txt = HiddenStrings.HiddenString.Get(51922);
            txt = txt + HiddenStrings.HiddenString.Get(52064);
            // Each entry is three bytes (block type, value size, value code) followed by the value
            // bytes. For example, bytes 13, 1, 66, 1 set iDepthMode to 1 and move ptr on by 4.
            int ptr = 2;
            while (true)
            {
                int BlockType = LisRecordH[ptr];
                int NumofBlock = LisRecordH[ptr + 1];
                int j = LisRecordH[ptr + 2];
                int p = ptr + 3;
                int part3 = 1;
                // The value is decoded for every entry, even text ones; for codes GetValue does
                // not handle, it returns 0.
                dataCaches = GetValue(p, j, part3);
                string part2 = HiddenStrings.HiddenString.Get(78);

                if ((BlockType == 0))
                {
                    part2 = HiddenStrings.HiddenString.Get(52142);
                }
                else if ((BlockType == 1))
                {
                    part2 = HiddenStrings.HiddenString.Get(52176);
                }
                else if ((BlockType == 2))
                {
                    part2 = HiddenStrings.HiddenString.Get(52234);
                }
                else if ((BlockType == 3))
                {
                    part2 = HiddenStrings.HiddenString.Get(52300);
                }
                else if ((BlockType == 4))
                {
                    // A value of 255 sets iDirection to 1 and any other value sets it to -1.
                    // dis_curves later recomputes iDirection from the depths.
                    part2 = "";
                    if ((int)dataCaches[0] == 255)
                    {
                        part2 = HiddenStrings.HiddenString.Get(52370);
                        iDirection = 1;
                    }
                    else
                    {
                        part2 = HiddenStrings.HiddenString.Get(52448);
                        iDirection = -1;
                    }
                }
                else if ((BlockType == 5))
                {
                    part2 = HiddenStrings.HiddenString.Get(52520);
                    strOpticalUnit = HiddenStrings.HiddenString.Get(43428);
                    if ((int)dataCaches[0] == 0)
                    {
                        strOpticalUnit = HiddenStrings.HiddenString.Get(52570);
                    }
                    else if ((int)dataCaches[0] == 255)
                    {
                        strOpticalUnit = HiddenStrings.HiddenString.Get(42876);
                    }
                    part2 = part2 + strOpticalUnit.ToString();
                }
                else if ((BlockType == 6))
                {
                    part2 = HiddenStrings.HiddenString.Get(52582);
                }
                else if ((BlockType == 7))
                {
                    part2 = HiddenStrings.HiddenString.Get(52634);
                }
                else if ((BlockType == 8))
                {
                    part2 = HiddenStrings.HiddenString.Get(52662);
                    // Kept for fLevAbs, which takes this magnitude with the sign of iDirection.
                    reserve = dataCaches[0];
                }
                else if ((BlockType == 9))
                {
                    part2 = HiddenStrings.HiddenString.Get(52694);
                    strFrameUnit = "";
                    strFrameUnit = Encoding.Default.GetString(LisRecordData, ptr + 3, NumofBlock).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                }
                else if ((BlockType == 10))
                {
                    part2 = HiddenStrings.HiddenString.Get(78);
                }
                else if ((BlockType == 11))
                {
                    part2 = HiddenStrings.HiddenString.Get(52720);
                    // dis_curves overwrites this with the frame count of each data record it
                    // reads.
                    iFramesPerRecord = (int)dataCaches[0];
                }
                else if ((BlockType == 12))
                {
                    part2 = HiddenStrings.HiddenString.Get(52786);
                }
                else if ((BlockType == 13))
                {
                    part2 = HiddenStrings.HiddenString.Get(52816);
                    iDepthMode = (int)dataCaches[0];
                }
                else if ((BlockType == 14))
                {
                    part2 = HiddenStrings.HiddenString.Get(52950);
                    strDepthUnit = "";
                    strDepthUnit = Encoding.Default.GetString(LisRecordData, ptr + 3, NumofBlock).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                }
                else if ((BlockType == 15))
                {
                    part2 = HiddenStrings.HiddenString.Get(52976);
                    iDepthCode = (int)dataCaches[0];
                }
                else if ((BlockType == 16))
                {
                    part2 = HiddenStrings.HiddenString.Get(53012);
                }
                string part1;
                // Numeric codes print the decoded value; every other code prints the raw value
                // bytes as text.
                if ((j == 49) || (j == 50) || (j == 68) || (j == 70))
                {
                    part1 = BlockType.ToString().PadRight(6, ' ') + NumofBlock.ToString().PadRight(6, ' ') + j.ToString().PadRight(6, ' ') + dataCaches[0].ToString().PadRight(10, ' ');
                }
                else if ((j == 56) || (j == 66) || (j == 73) || (j == 79))
                {
                    part1 = BlockType.ToString().PadRight(6, ' ') + NumofBlock.ToString().PadRight(6, ' ') + j.ToString().PadRight(6, ' ') + dataCaches[0].ToString().PadRight(10, ' ');
                }
                else
                {
                    string tem1 = "";
                    tem1 = Encoding.Default.GetString(LisRecordData, ptr + 3, NumofBlock).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                    part1 = BlockType.ToString().PadRight(6, ' ') + NumofBlock.ToString().PadRight(6, ' ') + j.ToString().PadRight(6, ' ') + tem1.PadRight(10, ' ');
                }
                part1 = part1 + part2;
                txt = txt + part1 + HiddenStrings.HiddenString.Get(24114);
                // Block type 0 is the terminator and is consumed, so ptr then points at the first
                // channel spec. The loop also stops two bytes before the record end.
                ptr = ptr + 3 + NumofBlock;
                if ((BlockType == 0))
                {
                    break;
                }
                if (ptr >= (iLisRecordLen - 2))
                {
                    break;
                }
            }
            txt = txt + HiddenStrings.HiddenString.Get(53086);
            if (iOutType == 0) txt = txt + HiddenStrings.HiddenString.Get(53164);
            else txt = txt + HiddenStrings.HiddenString.Get(53384);
            // Each spec is 40 bytes: text fields of 4, 6, 8 and 4 bytes, four single bytes, three
            // two-byte numbers, four more single bytes and a four-byte field. The loop has no
            // entry check, so at least one spec is always read.
            NumOfChans = 0;
            int offsetpos = 0;

            while (true)
            {
                strMnem = "";
                // Mnemonics are upper-cased here, which lets the upper-cased lines of the
                // selection file match them.
                strMnem = Encoding.Default.GetString(LisRecordData, ptr, 4).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim().ToUpper();
                ptr = ptr + 4;
                strServiceID = "";
                strServiceID = Encoding.Default.GetString(LisRecordData, ptr, 6).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                ptr = ptr + 6;
                strServiceOrder = "";
                strServiceOrder = Encoding.Default.GetString(LisRecordData, ptr, 8).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                ptr = ptr + 8;
                strUnit = "";
                strUnit = Encoding.Default.GetString(LisRecordData, ptr, 4).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                ptr = ptr + 4;
                int iLogType = LisRecordH[ptr];
                int iCurveType = LisRecordH[ptr + 1];
                int iCurveLevel = LisRecordH[ptr + 2];
                int iCurveMode = LisRecordH[ptr + 3];
                ptr = ptr + 4;
                int part1 = ptr;
                int part2 = 1;
                int part3 = 79;
                // Two-byte fields are decoded as code 79. For the four-byte field at the end only
                // its first two bytes are decoded, and ptr moves on by 4.
                dataCaches = GetValue(part1, part3, part2);
                int iFileNo = (int)dataCaches[0];
                ptr = ptr + 2;
                part1 = ptr;
                part2 = 1;
                part3 = 79;
                dataCaches = GetValue(part1, part3, part2);
                int iSize = (int)dataCaches[0];
                ptr = ptr + 2;
                part1 = ptr;
                part2 = 1;
                part3 = 79;
                dataCaches = GetValue(part1, part3, part2);
                int iPadding = (int)dataCaches[0];
                ptr = ptr + 2;
                int iProcLevel = LisRecordH[ptr];
                int iSample = LisRecordH[ptr + 1];
                int iCode = LisRecordH[ptr + 2];
                int iMark = LisRecordH[ptr + 3];
                ptr = ptr + 4;
                part1 = ptr;
                part2 = 1;
                part3 = 79;
                dataCaches = GetValue(part1, part3, part2);
                int iProcIndicator = (int)dataCaches[0];
                ptr = ptr + 4;
                char[] Marks = new char[25];
                // The mark byte becomes bits 16-23 and the indicator fills bits 0-15. The loop
                // writes bit 23 into Marks[0], and Marks[24] is always '0'. Example: mark 1 and
                // indicator 3 put '1' in Marks[7], Marks[22] and Marks[23].
                int tt = (iMark << 16 & 0xff0000) + iProcIndicator;
                Marks[24] = '0';
                for (int rep = 0; rep < 24; rep++)
                {
                    if ((tt >> rep & 1) == 1)
                        Marks[24 - rep - 1] = '1';
                    else
                        Marks[24 - rep - 1] = '0';
                }

                string line = "";
                if (iOutType == 0)
                {
                    line = line + NumOfChans.ToString().PadRight(5, ' ')
                    + strMnem.PadRight(6, ' ') + strServiceID.PadRight(6, ' ') + strServiceOrder.PadRight(6, ' ') + strUnit.PadRight(6, ' ')
                     + iLogType.ToString().PadRight(6, ' ') + iCurveType.ToString().PadRight(6, ' ') + iCurveLevel.ToString().PadRight(6, ' ')
                     + iCurveMode.ToString().PadRight(6, ' ') + iFileNo.ToString().PadRight(6, ' ') + iSize.ToString().PadRight(6, ' ')
                     + iPadding.ToString().PadRight(6, ' ') + iProcLevel.ToString().PadRight(6, ' ') + iSample.ToString().PadRight(6, ' ')
                    + iCode.ToString().PadRight(6, ' ') + iMark.ToString().PadRight(6, ' ') + iProcIndicator.ToString().PadRight(6, ' ')
                     + (iSize / GetCodeLength(iCode) / iSample).ToString().PadRight(6, ' ')
                    + HiddenStrings.HiddenString.Get(24114);
                }
                else
                {
                    line = line + NumOfChans.ToString().PadRight(5, ' ')
                     + strMnem.PadRight(8, ' ') + strUnit.PadRight(8, ' ') + iCurveMode.ToString().PadRight(6, ' ') + iSize.ToString().PadRight(7, ' ')
                     + iSample.ToString().PadRight(7, ' ') + iCode.ToString().PadRight(6, ' ') + (iSize / GetCodeLength(iCode) / iSample).ToString().PadRight(7, ' ');
                    for (int m = 0; m < 25; m++)
                    {
                        line = line + (Marks[m]).ToString();
                    }
                    line = line + HiddenStrings.HiddenString.Get(24114);
                }

                LisChan chantemp = new LisChan();
                chantemp.Name = strMnem;
                chantemp.Tool = strServiceID;
                chantemp.Sevice = strServiceOrder;
                chantemp.Unit = strUnit;
                chantemp.LogType = iLogType;
                chantemp.CurveType = iCurveType;
                chantemp.CurveLevel = iCurveLevel;
                chantemp.CurveMode = iCurveMode;
                chantemp.FileNo = iFileNo;
                chantemp.Code = iCode;
                chantemp.NumOfByte = iSize;
                chantemp.SamplePerFrame = iSample;
                // Elements per sample: size divided by the code's byte length and by samples per
                // frame, in integer division. Size 8, code 68 (4 bytes) and 1 sample give 2; 0
                // samples throws DivideByZeroException.
                chantemp.DimElement = iSize / GetCodeLength(iCode) / iSample;
                chantemp.OffsetPos = offsetpos;
                lisChans.Add(chantemp);
                NumOfChans = NumOfChans + 1;
                // Offsets accumulate in spec order, so sizes 4, 4 and 8 give offsets 0, 4 and 8
                // and a frame length of 16 in lensamp.
                offsetpos = offsetpos + Math.Abs(iSize);
                txt = txt + line;
                // NumOfChans restarts at 0 on every call, while lisChans is cleared only by the
                // scan methods. After ScanLisAllFile over several logical files, the list can
                // therefore hold more entries than NumOfChans.
                if (ptr >= (iLisRecordLen - 2))
                    break;
            }

            string[] part4 = new string[]{
                HiddenStrings.HiddenString.Get(53536), HiddenStrings.HiddenString.Get(53678),
                HiddenStrings.HiddenString.Get(53820), HiddenStrings.HiddenString.Get(53962),
                HiddenStrings.HiddenString.Get(54104), HiddenStrings.HiddenString.Get(54246),
                HiddenStrings.HiddenString.Get(54388), HiddenStrings.HiddenString.Get(54530),
                HiddenStrings.HiddenString.Get(54672), HiddenStrings.HiddenString.Get(54814),
                HiddenStrings.HiddenString.Get(54956), HiddenStrings.HiddenString.Get(55098),
                HiddenStrings.HiddenString.Get(55240), HiddenStrings.HiddenString.Get(55382),
                HiddenStrings.HiddenString.Get(55524), HiddenStrings.HiddenString.Get(55666),
                HiddenStrings.HiddenString.Get(55808), HiddenStrings.HiddenString.Get(55950) };
            // The extended table ends with eighteen fixed lines; the listing mode omits them.
            if (iOutType != 0)
            {
                for (int i = 0; i < 18; i++)
                    txt = txt + HiddenStrings.HiddenString.Get(56092) + part4[i] + HiddenStrings.HiddenString.Get(24114);
            }
            // lensamp is the frame byte length that dis_curves and ReadCurve divide record
            // payloads by.
            fLevAbs = iDirection * Math.Abs(reserve);
            lensamp = offsetpos;
            return txt;
        }

        /// <summary>
        /// Decodes NumOfSame values of one code from LisRecordH, starting at ptr. It steps 2 bytes
        /// per value for codes 49 and 79, 4 for 50, 68, 70 and 73, and 1 for 56, 66 and 234. Other
        /// codes leave the zero-filled result, and reading past the record throws.
        /// </summary>
        float[] GetValue(int ptr, int DataType, int NumOfSame)
        {
            float[] done = new float[NumOfSame];
            byte[] temp = new byte[2];
            byte[] temp4 = new byte[4];
            int tmp16;
            int tmp16a;
            int tmp8;
            int bit;
            // Code 49: a 12-bit signed mantissa from the first byte and the high nibble of the
            // second, times 2 to the power of the low nibble minus 11. Bytes 0x40 0x01 give 1024
            // times 2^-10 = 1.0.
            if (DataType == 49)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    tmp8 = (int)(LisRecordH[ptr + i * 2]);
                    tmp16 = (int)(LisRecordH[ptr + i * 2 + 1]);
                    bit = tmp16 % 16;
                    int midresult = 0;
                    if ((tmp8 < 128)) midresult = tmp8 * 16 + tmp16 / 16;
                    else midresult = (tmp8 - 256) * 16 + tmp16 / 16;
                    done[i] = (float)(midresult * Math.Pow(2, (bit - 11)));
                }
            }
            else if (DataType == 50)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    // Code 50: a signed 16-bit exponent, then a signed 16-bit mantissa; the value
                    // is mantissa times 2^(exponent - 15). Exponent 1 and mantissa 16384 give 1.0.
                    tmp8 = (int)(LisRecordH[ptr + i * 4]) * 256 + (int)(LisRecordH[ptr + i * 4 + 1]);
                    if (tmp8 >= 32768) tmp8 = tmp8 - 65536;
                    tmp16 = (int)(LisRecordH[ptr + i * 4 + 2]) * 256 + (int)(LisRecordH[ptr + i * 4 + 3]);
                    if (tmp16 >= 32768) tmp16 = tmp16 - 65536;
                    done[i] = (float)(tmp16 * Math.Pow(2, (tmp8 - 15)));
                }
            }
            else if (DataType == 56)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    // Code 56 is a signed byte (200 becomes -56); code 66 below keeps the byte
                    // unsigned.
                    tmp8 = (int)(LisRecordH[ptr + i]);
                    if ((tmp8 >= 128)) tmp8 = tmp8 - 256;
                    done[i] = tmp8;
                }
            }
            else if (DataType == 66)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    tmp8 = (int)(LisRecordH[ptr + i]);
                    done[i] = tmp8;
                }
            }
            else if (DataType == 68)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    // Code 68: bit collects the eight bits after the sign bit, from the first
                    // byte's low seven bits and the second byte's top bit. An all-zero word yields
                    // 0. Otherwise the word is read with DataExchangeUtil.ReadSunSingle and
                    // adjusted by one formula for a clear sign bit and another for a set one.
                    tmp8 = (int)(LisRecordH[ptr + i * 4]);
                    tmp16 = (int)(LisRecordH[ptr + i * 4 + 1]);
                    tmp16a = (int)(LisRecordH[ptr + i * 4 + 2]);
                    int tmp16b = (int)(LisRecordH[ptr + i * 4 + 3]);
                    int tmp16c = tmp16;
                    int tmp16d = 0;
                    if ((tmp8 >= 128))
                    {
                        tmp16d = -1;
                        bit = ((tmp8 - 128) * 2) + tmp16c / 128;
                    }
                    else
                    {
                        tmp16d = 1;
                        bit = (tmp8 * 2) + tmp16c / 128;
                    }
                    temp4[0] = (byte)LisRecordH[ptr + i * 4];
                    temp4[1] = (byte)LisRecordH[ptr + i * 4 + 1];
                    temp4[2] = (byte)LisRecordH[ptr + i * 4 + 2];
                    temp4[3] = (byte)LisRecordH[ptr + i * 4 + 3];
                    if (tmp8 == 0 && tmp16 == 0 && tmp16a == 0 && tmp16b == 0)
                    {
                        done[i] = 0;
                    }
                    else
                    {
                        float tmp2 = DataExchangeUtil.ReadSunSingle(temp4);
                        if (tmp16d > 0) done[i] = 0.5f * tmp2 - (float)Math.Pow(2, (bit - 128));
                        else done[i] = -tmp2 * (float)Math.Pow(2, 254 - 2 * bit) - (float)Math.Pow(2, 128 - bit);
                    }
                }
                return done;
            }
            else if (DataType == 70)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    // Code 70: the first two bytes go through DataExchangeUtil.ReadSunInt16 as the
                    // integer part, and the next two, unsigned, add a fraction in units of 2^-16.
                    // An integer part of 1 with bytes 0x80 0x00 gives 1.5.
                    temp[0] = (byte)LisRecordH[ptr + i * 4];
                    temp[1] = (byte)LisRecordH[ptr + i * 4 + 1];
                    float midresult1 = DataExchangeUtil.ReadSunInt16(temp);
                    int midresult2 = LisRecordH[ptr + i * 4 + 2] * 256 + LisRecordH[ptr + i * 4 + 3];
                    done[i] = midresult1 + midresult2 * (float)Math.Pow(2, -16);
                }
            }
            else if (DataType == 73)
            {
                // Code 73 passes four bytes to DataExchangeUtil.ReadSunInt32 and stores the result
                // as a float, so values beyond 2^24 lose precision.
                for (int i = 0; i < NumOfSame; i++)
                {
                    temp4[0] = (byte)LisRecordH[ptr + i * 4];
                    temp4[1] = (byte)LisRecordH[ptr + i * 4 + 1];
                    temp4[2] = (byte)LisRecordH[ptr + i * 4 + 2];
                    temp4[3] = (byte)LisRecordH[ptr + i * 4 + 3];
                    done[i] = DataExchangeUtil.ReadSunInt32(temp4);
                }
            }
            else if (DataType == 79)
            {
                // Code 79 passes two bytes to DataExchangeUtil.ReadSunInt16; code 234 below copies
                // raw byte values.
                for (int i = 0; i < NumOfSame; i++)
                {
                    temp[0] = (byte)LisRecordH[ptr + i * 2];
                    temp[1] = (byte)LisRecordH[ptr + i * 2 + 1];
                    done[i] = DataExchangeUtil.ReadSunInt16(temp);
                }
            }
            else if (DataType == 234)
            {
                for (int i = 0; i < NumOfSame; i++)
                {
                    done[i] = LisRecordH[ptr + i];
                }
            }
            return done;
        }


        /// <summary>
        /// Bytes per value for a code, matching the strides in GetValue. Codes 65 and 77 count one
        /// byte although GetValue does not decode them, and unknown codes also give 1, which keeps
        /// divisions by the result nonzero.
        /// </summary>
        int GetCodeLength(int DataFormat)
        {
            int nReturn = 1;
            if ((DataFormat == 49))
                nReturn = 2;
            else if ((DataFormat == 50))
                nReturn = 4;
            else if ((DataFormat == 56))
                nReturn = 1;
            else if ((DataFormat == 65))
                nReturn = 1;
            else if ((DataFormat == 66))
                nReturn = 1;
            else if ((DataFormat == 68))
                nReturn = 4;
            else if ((DataFormat == 70))
                nReturn = 4;
            else if ((DataFormat == 73))
                nReturn = 4;
            else if ((DataFormat == 77))
                nReturn = 1;
            else if ((DataFormat == 79))
                nReturn = 2;
            else if ((DataFormat == 128))
                nReturn = 1;
            else if ((DataFormat == 234))
                nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// Label per code. Codes 66, 128 and 234, and any unknown code, share the default label.
        /// </summary>
        string GetCodeTypeName(int code)
        {
            string nReturn = HiddenStrings.HiddenString.Get(43360);
            if ((code == 49)) nReturn = HiddenStrings.HiddenString.Get(56114);
            else if ((code == 50)) nReturn = HiddenStrings.HiddenString.Get(56134);
            else if ((code == 56)) nReturn = HiddenStrings.HiddenString.Get(56154);
            else if ((code == 65)) nReturn = HiddenStrings.HiddenString.Get(56166);
            else if ((code == 66)) nReturn = HiddenStrings.HiddenString.Get(43360);
            else if ((code == 68)) nReturn = HiddenStrings.HiddenString.Get(43284);
            else if ((code == 70)) nReturn = HiddenStrings.HiddenString.Get(56182);
            else if ((code == 73)) nReturn = HiddenStrings.HiddenString.Get(43316);
            else if ((code == 77)) nReturn = HiddenStrings.HiddenString.Get(56202);
            else if ((code == 79)) nReturn = HiddenStrings.HiddenString.Get(43330);
            else if ((code == 128)) nReturn = HiddenStrings.HiddenString.Get(43360);
            else if ((code == 234)) nReturn = HiddenStrings.HiddenString.Get(43360);
            return nReturn;
        }

        /// <summary>
        /// Decodes a type-34 record made of entries with 12-byte headers (entry type, value code,
        /// value size, a fourth byte, 4-byte mnemonic, 4-byte unit), each followed by its value
        /// bytes. Entry type 0 opens a row and 69 adds a column; rows become LisParam items. tt
        /// picks listing (0) or table (1) text once a type-73 entry has been seen.
        /// </summary>
        string dis_params(int tt)
        {
            string txt;
            string tem1 = "";
            string strTable = "";
            string strMnem = "";
            string strUnit = "";
            string[] m_strTmp1 = new string[40];
            string[] m_strTmp2 = new string[40];
            float[] arrTempAry = new float[100];
            txt = HiddenStrings.HiddenString.Get(56212);
            int ptr = 2;
            int k = 0;
            int j = 0;
            int i = 0;
            m_strTmp2[0] = "";
            while (true)
            {
                // Stops at the record end; an entry that overruns the end makes the indexing or
                // GetString throw.
                if (ptr >= iLisRecordLen) break;
                int BlockType = LisRecordH[ptr];
                int k1 = LisRecordH[ptr + 1];
                int NumofBlock = LisRecordH[ptr + 2];
                int k2 = LisRecordH[ptr + 3];
                // A type-73 entry names a table. It switches i to the requested mode, restarts the
                // row counter j, and is skipped without filling a column; its name is read at the
                // value position.
                if ((BlockType == 73))
                {
                    strTable = "";
                    strTable = Encoding.Default.GetString(LisRecordData, ptr + 12, NumofBlock).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                    txt = txt + HiddenStrings.HiddenString.Get(56350) + strTable + HiddenStrings.HiddenString.Get(56378);
                    if ((i == 0))
                        txt = txt + HiddenStrings.HiddenString.Get(56460);
                    j = 0;
                    ptr = ptr + 12 + NumofBlock;
                    i = tt;
                }
                else
                {
                    // Type 0 starts a new row. When a previous row exists (j > 1), that row is
                    // turned into parameters before the column count k is reset to 1.
                    if ((BlockType == 0))
                    {
                        j = j + 1;
                        if ((j > 1))
                        {
                            // In a multi-column row, each column whose first-row mnemonic equals a
                            // fixed name yields a parameter named by the row's first value. A
                            // single-column row yields one parameter named by the last mnemonic
                            // read.
                            if ((k > 1))
                            {
                                for (int rep = 0; rep < k; rep++)
                                {
                                    if ((m_strTmp1[rep] == HiddenStrings.HiddenString.Get(56550)))
                                    {
                                        LisParam paratemp = new LisParam();
                                        paratemp.Name = m_strTmp2[0].Trim();
                                        paratemp.Value = m_strTmp2[rep].Trim();
                                        paratemp.Unit = strUnit.Trim();
                                        listParams.Add(paratemp);
                                    }
                                }
                            }
                            else
                            {
                                LisParam paratemp = new LisParam();
                                paratemp.Name = strMnem.Trim();
                                paratemp.Value = (m_strTmp2[0]).Trim();
                                paratemp.Unit = strUnit.Trim();
                                listParams.Add(paratemp);
                            }
                        }
                        // In table mode, each flush prints the column names together with the
                        // previous row's values.
                        if ((i >= 1))
                        {
                            if ((j >= 2))
                            {
                                for (int rep = 0; rep < k; rep++)
                                {
                                    tem1 = m_strTmp1[rep].PadRight(12, ' ');
                                    txt = txt + tem1;
                                }
                                txt = txt + HiddenStrings.HiddenString.Get(24114);
                            }
                            if ((j >= 2))
                            {
                                for (int rep = 0; rep < k; rep++)
                                {
                                    tem1 = m_strTmp2[rep].PadRight(12, ' ');
                                    txt = txt + tem1;
                                }
                                txt = txt + HiddenStrings.HiddenString.Get(24114);
                            }
                        }
                        k = 1;
                    }
                    else if ((BlockType == 69))
                        k = k + 1;
                    strMnem = "";
                    strMnem = Encoding.Default.GetString(LisRecordData, ptr + 4, 4).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                    // Only the first row defines column names; later rows fill values into the
                    // same column slots, with at most 40 columns.
                    if ((j == 1))
                        m_strTmp1[k - 1] = strMnem;
                    strUnit = "";
                    strUnit = Encoding.Default.GetString(LisRecordData, ptr + 8, 4).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                    int part1 = ptr + 12;
                    int part2 = 1;
                    // Numeric codes are decoded, and the first value is stored as text. Other
                    // codes keep the value bytes as trimmed text with a fixed suffix.
                    switch (k1)
                    {
                        case 49:
                        case 50:
                        case 68:
                        case 70:
                        case 56:
                        case 66:
                        case 73:
                        case 79:
                            arrTempAry = GetValue(part1, k1, part2);
                            if ((i == 0))
                            {
                                tem1 = BlockType.ToString().PadRight(6, ' ') + k1.ToString().PadRight(6, ' ') + NumofBlock.ToString().PadRight(6, ' ') + k2.ToString().PadRight(6, ' ')
                                + strMnem.PadRight(6, ' ') + strUnit.PadRight(6, ' ') + arrTempAry[0].ToString() + HiddenStrings.HiddenString.Get(24114);
                            }
                            m_strTmp2[k - 1] = arrTempAry[0].ToString();
                            break;
                        default:
                            string tt2 = "";
                            tt2 = Encoding.Default.GetString(LisRecordData, ptr + 12, NumofBlock).Trim(HiddenStrings.HiddenString.Get(43518).ToCharArray()).Trim();
                            if ((i == 0))
                            {
                                tem1 = BlockType.ToString().PadRight(6, ' ') + k1.ToString().PadRight(6, ' ') + NumofBlock.ToString().PadRight(6, ' ') + k2.ToString().PadRight(6, ' ') + strMnem.PadRight(6, ' ') + strUnit.PadRight(6, ' ') + tt2 + HiddenStrings.HiddenString.Get(24114);
                            }
                            m_strTmp2[k - 1] = tt2 + HiddenStrings.HiddenString.Get(78);
                            break;
                    }
                    // In listing mode every entry contributes one line, built in tem1 above.
                    ptr = ptr + 12 + NumofBlock;
                    if ((i == 0))
                        txt = txt + tem1;
                }
            }
            // The last row has no following type-0 entry, so it is printed in table mode here and
            // turned into parameters below. With a single row, the column names are printed first.
            if ((i >= 1))
            {
                if ((j == 1))
                {
                    for (int rep = 0; rep < k; rep++)
                    {
                        tem1 = m_strTmp1[rep].PadRight(12, ' ');
                        txt = txt + tem1;
                    }
                    txt = txt + HiddenStrings.HiddenString.Get(24114);
                }
                for (int rep = 0; rep < k; rep++)
                    txt = txt + m_strTmp2[rep].PadRight(12, ' ');
                txt = txt + HiddenStrings.HiddenString.Get(24114);
            }
            if ((k > 1))
            {
                for (int rep = 0; rep < k; rep++)
                {
                    if ((m_strTmp1[rep] == HiddenStrings.HiddenString.Get(56550)))
                    {
                        LisParam paratemp = new LisParam();
                        paratemp.Name = m_strTmp2[0].Trim();
                        paratemp.Value = m_strTmp2[rep].Trim();
                        paratemp.Unit = strUnit.Trim();
                        listParams.Add(paratemp);
                    }
                }
            }
            else
            {
                // A record with no columns or a single-column last row still adds one parameter,
                // which may have an empty name and value.
                LisParam paratemp = new LisParam();
                paratemp.Name = strMnem.Trim();
                paratemp.Value = (m_strTmp2[0]).Trim();
                paratemp.Unit = strUnit.Trim();
                listParams.Add(paratemp);
            }
            return txt;
        }

        /// <summary>
        /// Reads every data record of the chosen logical file to collect depth values, then derives
        /// the depth step, the direction and each channel's level, sample count and top and bottom
        /// depth. Returns false when mode 0 finds no depth channel, when a record fails to read or
        /// is not type 0, or when the positive depths span fewer than two positions.
        /// </summary>
        bool dis_curves()
        {
            iRecord = 0;
            iVerNum = 0;
            tmpdata.Clear();
            int ptr = 0;

            // Frames start after the two-byte record prefix, plus the per-record depth value in
            // mode 1; code 68, for example, gives a start of 6.
            int DataInitPtr = 2;
            if (iDepthMode == 1) DataInitPtr = 2 + GetCodeLength(iDepthCode);
            if ((iDepthMode == 0))
            {
                cntPR = -1;
                for (int rep = 0; rep < NumOfChans; rep++)
                {
                    // Depth mode 0 needs a channel with a fixed mnemonic. Its unit doubles as the
                    // frame unit, and its code is used to decode the depths.
                    if (lisChans[rep].Name == HiddenStrings.HiddenString.Get(56562))
                    {
                        cntPR = rep;
                        break;
                    }
                }
                if (cntPR == -1) return false;
                strDepthUnit = lisChans[cntPR].Unit;
                strFrameUnit = strDepthUnit;
                iDepthCode = lisChans[cntPR].Code;
                int tmpi2 = 0;
                for (int k = iLisDataBegin; k <= iLisDataEnd; k++)
                {
                    IndexLisPos = iLisPosRecord[k];
                    int flag = LisReadRecordHead();
                    if (flag < 0) return false;
                    if (iRecordType != 0) return false;
                    int tmpi1 = lisChans[cntPR].Code;
                    int tmpi0 = lisChans[cntPR].SamplePerFrame;
                    // Frames per record, by integer division: a 162-byte payload with a 2-byte
                    // start and 16-byte frames gives 10 frames, and any remainder is ignored.
                    ptr = (iLisRecordLen - DataInitPtr) / lensamp;

                    if (k == iLisDataBegin) iFirstRecordFrames = ptr;
                    iLastRecordFrames = ptr;
                    iRecord += ptr;
                    iVerNum += ptr;
                    if ((ptr != iFramesPerRecord))
                        iFramesPerRecord = ptr;
                    for (int kk = 0; kk < ptr; kk++)
                    {
                        // The depth channel's samples are read at OffsetPos + 2 into each frame;
                        // in mode 0 the start 2 equals DataInitPtr.
                        int Beginaddr = lisChans[cntPR].OffsetPos + 2 + kk * lensamp;
                        float[] tmp = GetValue(Beginaddr, tmpi1, tmpi0);
                        for (int i = 0; i < tmpi0; i++)
                        {
                            tmpdata.Add(tmp[i]);
                            tmpi2 = tmpi2 + 1;
                        }
                    }
                }
                cntDepth = tmpi2;
            }
            else
            {
                // Mode 1 keeps one depth per record, decoded with iDepthCode from the bytes right
                // after the prefix.
                cntDepth = iLisDataEnd - iLisDataBegin + 1;
                for (int k = iLisDataBegin; k <= iLisDataEnd; k++)
                {
                    IndexLisPos = iLisPosRecord[k];
                    int flag = LisReadRecordHead();
                    if (flag < 0) return false;
                    if (iRecordType != 0) return false;
                    ptr = (iLisRecordLen - DataInitPtr) / lensamp;

                    if (k == iLisDataBegin) iFirstRecordFrames = ptr;
                    iLastRecordFrames = ptr;
                    iRecord += ptr;
                    iVerNum = iVerNum + 1;
                    if ((ptr != iFramesPerRecord))
                        iFramesPerRecord = ptr;
                    int tmpi0 = iDepthCode;
                    int tmpi2 = 1;
                    int Beginaddr = 2;
                    float[] tmp = GetValue(Beginaddr, tmpi0, tmpi2);
                    tmpdata.Add(tmp[0]);
                }
            }
            // TopBotSignP and TopBotSignN become the first and last indices with a positive depth;
            // nonpositive depths at either end are ignored for the step.
            int TopBotSignP = 0;
            int TopBotSignN = cntDepth;
            for (int i = 0; i < cntDepth; i++)
            {
                if (tmpdata[i] > 0)
                {
                    TopBotSignP = i;
                    break;
                }
            }
            for (int i = 0; i < cntDepth; i++)
            {
                int tp = cntDepth - i - 1;
                if (tmpdata[tp] > 0)
                {
                    TopBotSignN = tp;
                    break;
                }
            }
            float fLev;
            // The step is the average depth change per index between those two positions. Depths
            // of 1000.0 at index 0 and 1010.0 at index 80 give 0.125, and a negative step sets
            // iDirection to -1.
            if (TopBotSignN - TopBotSignP > 0) fLev = (tmpdata[TopBotSignN] - tmpdata[TopBotSignP]) / (TopBotSignN - TopBotSignP);
            else return false;
            iDirection = 1;
            if (fLev < 0) iDirection = -1;

            // Only positive depths are scaled by the depth unit's factor. The step uses the frame
            // unit's factor and is multiplied by iDirection, which makes it nonnegative for a
            // positive factor.
            float fUnitConv = (float)CalcUnitConv(strDepthUnit);
            for (int i = 0; i < cntDepth; i++)
            {
                if (tmpdata[i] > 0) tmpdata[i] = tmpdata[i] * fUnitConv;
            }
            fUnitConv = (float)CalcUnitConv(strFrameUnit);
            fLev = fLev * (fUnitConv * iDirection);
            for (int i = 0; i < NumOfChans; i++)
            {
                NumOfSamples = iRecord * lisChans[i].SamplePerFrame;
                // In mode 1 the per-record step is turned into a per-frame step: with 5 records of
                // 10 frames, (5 - 1) / (50 - 10) = 0.1, one tenth of the record step. The result
                // is then split over the channel's samples per frame.
                if ((iDepthMode == 0)) lisChans[i].Level = fLev / lisChans[i].SamplePerFrame;
                else lisChans[i].Level = fLev / lisChans[i].SamplePerFrame * (iVerNum - 1) / (iRecord - iLastRecordFrames);
                lisChans[i].NumLev = NumOfSamples;
                // With increasing depths, the top is extrapolated back from the first positive
                // depth to index 0. Otherwise it is counted back from the last positive depth and
                // shifted by the samples inside the last frame or the last record.
                if (iDirection > 0) lisChans[i].TopIndex = tmpdata[TopBotSignP] - TopBotSignP * fLev;
                else
                {
                    if ((iDepthMode == 0))
                        lisChans[i].TopIndex = tmpdata[TopBotSignN] - (cntDepth - TopBotSignN) * fLev - (lisChans[i].SamplePerFrame - 1) * lisChans[i].Level;
                    else
                        lisChans[i].TopIndex = tmpdata[TopBotSignN] - (cntDepth - TopBotSignN) * fLev - (iLastRecordFrames * lisChans[i].SamplePerFrame - 1) * lisChans[i].Level;
                }
                // BotIndex lies iRecord - 1 levels past the top, using each channel's own Level.
                lisChans[i].BotIndex = lisChans[i].TopIndex + (iRecord - 1) * lisChans[i].Level;
            }
            return true;
        }

        /// <summary>
        /// Copies the code and element count into the fields that ReadCurve and callers use, and
        /// clears the selection flag and description. It must follow dis_head0, since ReadCurve
        /// multiplies by Sample.
        /// </summary>
        void Set_chansParams()
        {
            for (int i = 0; i < NumOfChans; i++)
            {
                lisChans[i].IsSelect = 0;
                lisChans[i].DataType = lisChans[i].Code;
                lisChans[i].Type = GetCodeTypeName(lisChans[i].Code);
                lisChans[i].Sample = lisChans[i].DimElement;
                lisChans[i].Desp = "";
            }
        }

        /// <summary>
        /// Marks the channels listed in a text file as selected. The first line is skipped, each
        /// later line is trimmed and upper-cased, and reading stops at the first blank line. A
        /// fixed marker line switches the remaining lines, the marker included, to parameter
        /// handling; a missing file changes nothing.
        /// </summary>
        public void SetCurveAndParamsSelectFlagByDefaultFile(string CurveFileName)
        {
            if (!File.Exists(CurveFileName)) return;
            StreamReader fd = new StreamReader(CurveFileName);
            String ss = "";
            fd.ReadLine();
            int NoneedFlag = 0;
            while (!fd.EndOfStream)
            {
                ss = fd.ReadLine().Trim().ToUpper();
                if (ss == "")
                {
                    break;
                }
                if (ss == HiddenStrings.HiddenString.Get(49310)) NoneedFlag = 1;
                if (NoneedFlag == 0)
                    NeedCurveCalcFromDefalutFile(ss);
                else
                    NeedParamCalcFromDefalutFile(ss);
            }
            fd.Close();
            // Duplicate names are numbered only after selection, so selection matched the original
            // names and picked only the first channel of each duplicate set.
            cbRepeatCurveName();//若曲线名重复则直接加数字
        }

        /// <summary>
        /// Sets IsSelect on the first channel whose name equals the line exactly, then stops. Lines
        /// that name no channel are ignored.
        /// </summary>
        void NeedCurveCalcFromDefalutFile(string a)
        {
            for (int i = 0; i < NumOfChans; i++)
            {
                if (a == lisChans[i].Name)
                {
                    lisChans[i].IsSelect = 1;
                    return;
                }
            }
        }

        /// <summary>
        /// Appends 1, 2, 3 ... to every member of a group of equal names, so three channels named
        /// GR become GR1, GR2 and GR3. Later iterations compare the renamed values.
        /// </summary>
        void cbRepeatCurveName()
        {
            List<int> RepeatCurveNo = new List<int>();
            for (int i = 0; i < NumOfChans; i++)
            {
                RepeatCurveNo.Clear();
                RepeatCurveNo.Add(i);
                for (int j = i + 1; j < NumOfChans; j++)
                {
                    if (lisChans[i].Name == lisChans[j].Name)
                    {
                        RepeatCurveNo.Add(j);
                    }
                }
                if (RepeatCurveNo.Count > 1)
                {
                    for (int k = 0; k < RepeatCurveNo.Count; k++)
                    {
                        int teml = k + 1;
                        lisChans[RepeatCurveNo[k]].Name += teml.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Only records how many parameters were decoded.
        /// </summary>
        void NeedParamCalcFromDefalutFile(string selectCurveName)
        {
            NumOfParams = listParams.Count;
        }

        /// <summary>
        /// Returns all samples of channel Id over the chosen logical file's data records in frame
        /// order, reversed level by level when iDirection is not 1. ScanLisLogicalFile must run
        /// first, and Id must be below lisChans.Count. Returns false when a record fails to read or
        /// is not type 0.
        /// </summary>
        public bool ReadCurve(int Id, out float[] Value, out int Count)
        {
            // The count is frames times samples per frame times elements per sample; 100 frames, 2
            // samples and 3 elements give 600 values.
            NumOfSamples = iRecord * lisChans[Id].SamplePerFrame * lisChans[Id].Sample;
            data = new float[NumOfSamples];
            Count = NumOfSamples;
            Value = new float[Count];

            int DataInitPtr = 2;
            if (iDepthMode == 1) DataInitPtr = 2 + GetCodeLength(iDepthCode);

            int iReaded = 0;
            for (int i = iLisDataBegin; i <= iLisDataEnd; i++)
            {
                IndexLisPos = iLisPosRecord[i];
                int flag = LisReadRecordHead();
                if (flag < 0) return false;
                if (iRecordType != 0) return false;
                int lenSaveType = lisChans[Id].Code;
                int lenOneSample = lisChans[Id].SamplePerFrame * lisChans[Id].Sample;
                int iNum = (iLisRecordLen - DataInitPtr) / lensamp;
                for (int j = 0; j < iNum; j++)
                {
                    // Frame j of a record starts at DataInitPtr + j * lensamp, and the channel
                    // sits OffsetPos bytes into it. With start 2, OffsetPos 8 and 16-byte frames,
                    // the channel's bytes in frame 3 start at 58.
                    int Beginaddr = DataInitPtr + lisChans[Id].OffsetPos + j * lensamp;
                    float[] tmp = GetValue(Beginaddr, lenSaveType, lenOneSample);
                    for (int k = 0; k < lenOneSample; k++)
                    {
                        data[iReaded] = tmp[k];
                        iReaded++;
                    }
                }
            }

            // When iDirection is 1, the decoded array itself is returned. A later call allocates a
            // new array, so the caller's array is not overwritten.
            if (iDirection == 1)
                Value = data;
            else
            {
                // The reversal moves whole levels of Sample values and keeps each level's elements
                // in order: levels a, b, c of two elements each come back as c, b, a.
                for (int i = 0; i < lisChans[Id].NumLev; i++)
                {
                    for (int j = 0; j < lisChans[Id].Sample; j++)
                    {
                        Value[i * lisChans[Id].Sample + j] = data[(lisChans[Id].NumLev - 1 - i) * lisChans[Id].Sample + j];
                    }
                }
            }
            return true;
        }
    }
}
