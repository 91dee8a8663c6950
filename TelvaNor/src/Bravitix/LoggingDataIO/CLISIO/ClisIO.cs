/*
 * Reads a binary well-log file made of 4096-byte blocks. Each block is passed through
 * NMRDataExchangeUtil.GetHostDataStr to put its values in host byte order before BinaryReader
 * decodes them. ParseFile must run after OpenFile, and it fills state in a fixed order: block 0
 * gives the header and the byte-order flag, blocks 1 to MaxNumOfCurve give one curve descriptor
 * each, and those descriptor blocks are read again to build each curve's list of 1-based data
 * block numbers. GetBlockValue and GetBlockbytes then use that list, DataOffset and NumLev to
 * return one block of a curve, with the bytes before the first sample and after the last sample
 * counted out. All reads share the one dataStream and move its position.
 */
using System;
using System.Management;
using System.IO;

namespace Bravitix.LoggingDataIO.CLISIO
{
    /// <summary>
    /// Holds the parsed header, the curve table and the open stream. The flags passed to every
    /// GetHostDataStr call are fixed in the constructor, except _byteOrderFlag, which
    /// ParseFileHeader sets from the file.
    /// </summary>
    public class ClisIO
    {
        public NMRClisHeader header;
        public NMRClisCurve[] curveList;
        /// <summary>
        /// Set by JudgeFileByteOrder from block 0; every later conversion receives it, so
        /// ParseFileHeader has to run before any curve parsing.
        /// </summary>
        private int _byteOrderFlag;
        private int _cpuOrderFlag;
        public int iwordalt;
        /// <summary>
        /// Size in bytes of one file block; block n, numbered from 1, starts at byte (n - 1) *
        /// BLOCKLENGTH. Several methods use the literal 4096 instead, so offsets agree only while
        /// this stays 4096.
        /// </summary>
        public static int BLOCKLENGTH = 4096;
        private string _logFilePath;
        /// <summary>
        /// Shared by the parsing and block-reading methods and by every NMRClisCurve created during
        /// parsing; each read sets Position before reading.
        /// </summary>
        public FileStream dataStream;

        /// <summary>
        /// Counts matches found by SetCurveSelectFlagByFile; a curve matched by several lines is
        /// counted once per match.
        /// </summary>
        private int _selectedCurveCount;

        public ClisIO(string filename)
        {
            _cpuOrderFlag = 0;
            iwordalt = 1;
            this._selectedCurveCount = 0;
            _logFilePath = filename;
        }

        /// <summary>
        /// Opening is skipped when a stream is already held, so repeated calls keep the first
        /// stream and its position.
        /// </summary>
        public void OpenFile()
        {
            if (dataStream != null)
                return;
            dataStream = new FileStream(_logFilePath, FileMode.Open, System.IO.FileAccess.Read);
        }

        /// <summary>
        /// Clears the field after closing so that a later OpenFile opens the file again.
        /// </summary>
        public void CloseFile()
        {
            if (dataStream == null)
                return;
            dataStream.Close();
            dataStream = null;
        }

        /// <summary>
        /// Closes the stream but keeps the reference in dataStream; CloseFile is the variant that
        /// also clears it.
        /// </summary>
        public void FileClose()
        {
            dataStream.Close();
        }

        /// <summary>
        /// Requires OpenFile first. The header supplies the byte-order flag and curve counts,
        /// ParseCurveInf sizes curveList from MaxNumOfCurve, and ParseIndexFile uses Level, Sample
        /// and DataTypeLength set by ParseCurveInf.
        /// </summary>
        public void ParseFile()
        {
            ParseFileHeader();
            ParseCurveInf();
            ParseIndexFile();
        }

        private void ParseFileHeader()
        {
            // The reader is not disposed, since disposing a BinaryReader closes its underlying
            // stream, which here is the shared dataStream.
            BinaryReader br = new BinaryReader(dataStream);

            // 读取文件头信息
            br.BaseStream.Position = 0;

            byte[] InputStream = new byte[BLOCKLENGTH];
            InputStream = br.ReadBytes(BLOCKLENGTH);

            // The flag must be known before the GetHostDataStr calls below, each of which receives
            // it.
            _byteOrderFlag = JudgeFileByteOrder(InputStream);

            MemoryStream ms = new MemoryStream(InputStream);
            BinaryReader br2 = new BinaryReader(ms);

            /* returned float, integer, and char strings in binary formatted data stream*/
// ReSharper disable UseObjectOrCollectionInitializer
            header = new NMRClisHeader();
// ReSharper restore UseObjectOrCollectionInitializer
            header.FileHeaderInf = new string(br2.ReadChars(2048));
            // The date is read from byte 282, which lies inside the first 2048 bytes already
            // captured as FileHeaderInf.
            br2.BaseStream.Position = 282;
            header.WellLogDate = new string(br2.ReadChars(16));

            byte[] iStream = new byte[2048];
            // Only the first 32 bytes of the block's second half are converted; relative to byte
            // 2048 they hold NumOfCurve at 0, MaxNumOfCurve at 4 and DataBlock at 24.
            int lCount = 32, flag;
            for (int i = 0; i < lCount; i++)
                iStream[i] = InputStream[i + 2048];

            flag = 385; // = 1+128+256
            NMRDataExchangeUtil.GetHostDataStr(ref iStream, lCount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);
            MemoryStream ms1 = new MemoryStream(iStream);
            BinaryReader br1 = new BinaryReader(ms1);
            header.NumOfCurve = br1.ReadInt32();
            header.MaxNumOfCurve = br1.ReadInt32();
            br1.BaseStream.Position = 24;
            header.DataBlock = br1.ReadInt32();

            // The second group of 32 bytes starts at byte 2784 (2048 + 704 + 32) and is converted
            // with a different flag before three doubles are read: start, end and spacing of the
            // index.
            lCount = 32;
            for (int i = 0; i < lCount; i++)
                iStream[i] = InputStream[i + 2048 + 704 + 32];

            flag = 65; // = 1+64
            NMRDataExchangeUtil.GetHostDataStr(ref iStream, lCount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);

            MemoryStream ms2 = new MemoryStream(iStream);
            BinaryReader br3 = new BinaryReader(ms2);

            header.StartIndex = br3.ReadDouble();
            header.EndIndex = br3.ReadDouble();
            header.SpaceIndex = br3.ReadDouble();
            // A spacing above 9000 is replaced by 1; values at or below 9000, zero and negatives
            // included, are kept as read.
            if (header.SpaceIndex > 9000)
                header.SpaceIndex = 1;
        }

        /// <summary>
        /// Returns 1 when byte 2060 of block 0 is zero and 0 for any other value; the result is
        /// only passed on to GetHostDataStr.
        /// </summary>
        private int JudgeFileByteOrder(byte[] avalue)
        {
            MemoryStream ms = new MemoryStream(avalue);
            BinaryReader br = new BinaryReader(ms);
            br.BaseStream.Position = 2060;
            int bValue = br.ReadByte();

            int retValue = 0;
            if (bValue == 0)
                retValue = 1;

            br.Close();
            ms.Close();

            return retValue;
        }

        /// <summary>
        /// Reads one descriptor block per curve slot: slot i is block i + 1. Slots whose name
        /// starts with NULL, in any case, get IsExists 0 and keep the constructor defaults for
        /// every numeric field.
        /// </summary>
        private void ParseCurveInf()
        {
            curveList = new NMRClisCurve[header.MaxNumOfCurve];

            // Loops over MaxNumOfCurve rather than NumOfCurve, so unused slots also get an entry.
            for (int i = 0; i < header.MaxNumOfCurve; i++)
            {
                curveList[i] = new NMRClisCurve(dataStream);

                BinaryReader br = new BinaryReader(dataStream);
                // The cast to long is applied before the multiplication, so the byte offset cannot
                // overflow int for large slot indexes.
                br.BaseStream.Position = (long)(i + 1) * 4096;
                byte[] InputStream = new byte[4096];

                InputStream = br.ReadBytes(4096);

                MemoryStream ms = new MemoryStream(InputStream);
                BinaryReader br2 = new BinaryReader(ms);

                // Name, description and unit are fixed-width character fields at offsets 0, 62 and
                // 414; their padding is trimmed.
                curveList[i].Name = new string(br2.ReadChars(14)).Trim();
                br2.BaseStream.Position = 62;
                curveList[i].Desp = new string(br2.ReadChars(64)).Trim();
                br2.BaseStream.Position = 414;
                curveList[i].Unit = new string(br2.ReadChars(14)).Trim();
                curveList[i].IsExists = 1;

                string pStr = curveList[i].Name;
                // IndexOf == 0 means the name begins with NULL, e.g. "NULL" or "NULLCURVE"; a name
                // with NULL elsewhere still counts as present.
                if (pStr.ToUpper().IndexOf("NULL") == 0)
                    curveList[i].IsExists = 0;

                if (curveList[i].IsExists != 0)
                {
                    byte[] iStream = new byte[2048];
                    int lCount = 32, flag;

                    // Bytes 648 to 679 of the descriptor hold the integers read below, converted
                    // with the same flag as the header integers.
                    for (int ix = 0; ix < lCount; ix++)
                        iStream[ix] = InputStream[ix + 648];

                    flag = 385;
                    NMRDataExchangeUtil.GetHostDataStr(ref iStream, lCount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);
                    MemoryStream ms1 = new MemoryStream(iStream);
                    BinaryReader br1 = new BinaryReader(ms1);

                    curveList[i].Sample = br1.ReadInt32();
                    // A fixed constant is subtracted from the stored type code; the result is
                    // DataType, later also the conversion flag in GetBlockValue and GetBlockbytes.
                    curveList[i].DataType = br1.ReadInt32() - 67108864;
                    curveList[i].AddrOffset = br1.ReadInt32();
                    curveList[i].FlagTab = br1.ReadInt32();

                    curveList[i].FlagTab = br1.ReadInt32();
                    curveList[i].FlagSeg = 1;
                    // An even code marks FlagSeg 2 and becomes the odd code one below: 4 becomes
                    // DataType 3 with FlagSeg 2, while 3 stays 3 with FlagSeg 1. FlagSeg selects
                    // the descriptor offsets used for the depth range here and for block addresses
                    // in ParseIndexFile.
                    if (curveList[i].DataType / 2 * 2 == curveList[i].DataType)
                    {
                        curveList[i].FlagSeg = 2;
                        curveList[i].DataType -= 1;
                    }
                    // The byte length of one value comes from lbycls and enters every offset and
                    // count computed for this curve.
                    curveList[i].DataTypeLength = NMRDataExchangeUtil.lbycls(curveList[i].DataType);

                    // The first 1024 bytes are copied again from the raw block and converted with
                    // the floating-point flag, so the doubles from byte 600 on are read in host
                    // order.
                    lCount = 1024;
                    for (int ix = 0; ix < lCount; ix++)
                        iStream[ix] = InputStream[ix];
                    flag = 65;
                    NMRDataExchangeUtil.GetHostDataStr(ref iStream, lCount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);

                    MemoryStream ms2 = new MemoryStream(iStream);
                    BinaryReader br3 = new BinaryReader(ms2);

                    br3.BaseStream.Position = 600;
                    curveList[i].Level = (float)br3.ReadDouble();

                    // 20091128 start
                    var cDv = Math.Abs(curveList[i].Level);
                    // A level whose magnitude is below 1.0E-4, zero included, is forced to 1, so
                    // the divisions by Level below and in ParseIndexFile never divide by zero.
                    if (cDv < 1.0E-4)
                        curveList[i].Level = 1.0F;
                    // 20091128 end

                    if (curveList[i].Level > 9000)
                        curveList[i].Level = 1;

                    // These reads are replaced by the FlagSeg-dependent reads below. NumLev is
                    // then |Top - Bot| / Level + 0.01, truncated, plus one: Top 1010, Bot 1000 and
                    // Level 0.125 give 81; the 0.01 keeps a result like 79.9999 from truncating to
                    // 79.
                    curveList[i].TopIndex = (float)br3.ReadDouble();
                    curveList[i].BotIndex = (float)br3.ReadDouble();

                    // 20091124 start;
                    if (curveList[i].FlagSeg == 1)
                    {
                        // FlagSeg 1 keeps the range at bytes 712 and 720 of the converted area,
                        // FlagSeg 2 at 740 and 748; in both the bottom value comes first.
                        br3.BaseStream.Position = 112 + 600;
                        curveList[i].BotIndex = (float)br3.ReadDouble();
                        curveList[i].TopIndex = (float)br3.ReadDouble();
                    }
                    else
                    {
                        br3.BaseStream.Position = 140 + 600;
                        curveList[i].BotIndex = (float)br3.ReadDouble();
                        curveList[i].TopIndex = (float)br3.ReadDouble();
                    }
                    // 20091124 end
                    curveList[i].NumLev = (int)(Math.Abs(curveList[i].TopIndex - curveList[i].BotIndex) / curveList[i].Level + 0.01) + 1;
                }
            }
        }

        /// <summary>
        /// For each of the first NumOfCurve curves, builds DataBlockIPList, DataOffset and
        /// DataBlockNum. The descriptor is re-read and converted as integers, and a
        /// FlagSeg-dependent address range is read from it. Each address becomes a 1-based block
        /// number by address / 1024 + 1. For FlagTab 1 those blocks are tables of 1024 further
        /// addresses, and only the needed run is copied out.
        /// </summary>
        private void ParseIndexFile()
        {
            // Holds table block numbers for FlagTab 1 curves; its size caps the number of table
            // blocks.
            var iNum = new int[BLOCKLENGTH];

            // numOfRow, numOfTabRow and beginAddr live outside the loop and keep values across
            // curves; each present curve sets them before reading them.
            int numOfRow = 0;

            int beginAddr, finalAddr, numOfAddr;

            int numOfTabRow = 0;

            for (int i = 0; i < header.NumOfCurve; i++)
            {
                // Repeats the sizing done after the list is read, with 5 spare entries: 81 levels,
                // Sample 1, 4-byte values and tp1 100 give (324 - 1 + 100) / 4096 + 5 = 5 entries.
                int numdb = (int)(Math.Abs((curveList[i].TopIndex - curveList[i].BotIndex) / curveList[i].Level) + 0.5) + 1;
                int off1 = (int)Math.Abs((double)(curveList[i].TopIndex / curveList[i].Level + 0.5)) - curveList[i].AddrOffset;
                off1 = off1 * curveList[i].Sample * curveList[i].DataTypeLength;
                // C# division truncates toward zero, so a negative offset leaves a negative
                // remainder, which is moved into 0..4095: -100 gives -100, then 3996.
                int tp1 = off1 - off1 / BLOCKLENGTH * BLOCKLENGTH;
                if (tp1 < 0)
                    tp1 = tp1 + BLOCKLENGTH;
                int maxDBsNum = (numdb * curveList[i].Sample * curveList[i].DataTypeLength - 1 + tp1) / BLOCKLENGTH + 5;

                curveList[i].DataBlockIPList = new int[maxDBsNum];

                // Absent curves still get the array but keep DataBlockNum 0 and are not read.
                if (curveList[i].IsExists == 0)
                {
                    curveList[i].DataBlockNum = 0;
                    continue;
                }

                BinaryReader br = new BinaryReader(dataStream);
                br.BaseStream.Position = (long)(i + 1) * 4096;
                byte[] InputStream = new byte[4096];
                InputStream = br.ReadBytes(4096);

                byte[] iStream = new byte[4096];
                int Lcount = 4096;
                int flag = 385;

                for (int ix = 0; ix < Lcount; ix++)
                    iStream[ix] = InputStream[ix];
                // Unlike ParseCurveInf, the whole descriptor block is converted with the integer
                // flag here.
                NMRDataExchangeUtil.GetHostDataStr(ref iStream, Lcount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);

                MemoryStream ms = new MemoryStream(iStream);
                BinaryReader br1 = new BinaryReader(ms);

                if (curveList[i].FlagSeg == 1)
                {
                    // First and last address are at 704 and 708 and the list starts at 728;
                    // FlagSeg 2 uses 732, 736 and 756. The count is inclusive: addresses 10 to 14
                    // give 5 rows.
                    br1.BaseStream.Position = 704;

                    beginAddr = br1.ReadInt32();
                    finalAddr = br1.ReadInt32();
                    numOfAddr = finalAddr - beginAddr + 1;
                    if (curveList[i].FlagTab == 0) // FlagTab
                    {
                        numOfRow = numOfAddr;
                        br1.BaseStream.Position = 728;
                        for (int ix = 0; ix < numOfRow; ix++)
                        {
                            // here data block idx (or no.) are start from 1.
                            int aValue = br1.ReadInt32();
                            // Address 0 maps to block 1 and address 2048 to block 3; any remainder
                            // below 1024 is dropped.
                            curveList[i].DataBlockIPList[ix] = aValue / 1024 + 1;
                        }
                    }
                    else
                    {
                        // Here the listed addresses point to table blocks, kept in iNum and
                        // expanded below.
                        numOfTabRow = numOfAddr;
                        br1.BaseStream.Position = 728;
                        for (int ix = 0; ix < numOfTabRow; ix++)
                            iNum[ix] = br1.ReadInt32() / 1024 + 1;
                    }
                }
                else
                {
                    br1.BaseStream.Position = 732;

                    beginAddr = br1.ReadInt32();
                    finalAddr = br1.ReadInt32();
                    numOfAddr = finalAddr - beginAddr + 1;
                    if (curveList[i].FlagTab == 0)
                    {
                        numOfRow = numOfAddr;
                        br1.BaseStream.Position = 756;
                        for (int ix = 0; ix < numOfRow; ix++)
                            curveList[i].DataBlockIPList[ix] = br1.ReadInt32() / 1024 + 1;
                    }
                    else
                    {
                        numOfTabRow = numOfAddr;
                        br1.BaseStream.Position = 756;
                        for (int ix = 0; ix < numOfTabRow; ix++)
                            iNum[ix] = br1.ReadInt32() / 1024 + 1;
                    }

                }
                // Modify Reducing of array for DataBlockIPList
                var numBlk = (int)(Math.Abs((curveList[i].TopIndex - curveList[i].BotIndex) / curveList[i].Level) + 0.5) + 1;
                // off is the byte offset of the top sample counted from AddrOffset levels; its
                // remainder within a block becomes DataOffset. Top 1000, Level 0.125, AddrOffset
                // 7975, Sample 1 and 4-byte values give (8000 - 7975) * 4 = 100 bytes.
                var off = (int)(Math.Abs(curveList[i].TopIndex / curveList[i].Level) + 0.5) - curveList[i].AddrOffset;

                off = off * curveList[i].Sample * curveList[i].DataTypeLength;
                int tp = off - off / BLOCKLENGTH * BLOCKLENGTH;
                if (tp < 0)
                    tp += BLOCKLENGTH;

                curveList[i].DataOffset = tp;

                // Counts blocks spanned by all values plus the leading offset: 81 single 4-byte
                // levels with DataOffset 100 span 423 bytes, one block; 1000 levels span 4099
                // bytes, two blocks.
                int blocknum = (numBlk * curveList[i].Sample * curveList[i].DataTypeLength - 1 + tp) / BLOCKLENGTH + 1;

                if (curveList[i].FlagTab == 1)
                {
                    numOfRow = 0;
                    // Position of the curve's first block in the expanded table: the block index
                    // from AddrOffset, less beginAddr * 1024 entries. Decrementing for negative
                    // off floors the quotient: off -100 gives 0 before, -1 after.
                    int bx1 = off / BLOCKLENGTH - beginAddr * 1024;
                    if (off < 0)
                        bx1--;
                    // Room for 1000 table blocks of 1024 entries each, allocated anew for every
                    // table curve.
                    var iNum1 = new int[1024000];
                    for (int i1 = 0; i1 < numOfTabRow; i1++)
                    {
                        // Table blocks are read through the same reader and converted with the
                        // same integer flag as the descriptor.
                        br.BaseStream.Position = (long)(iNum[i1] - 1) * 4096;
                        InputStream = br.ReadBytes(4096);

                        // low to high byte order of raw binary date - a predefined underlying property of Well systems
                        for (int ix = 0; ix < Lcount; ix++)
                            iStream[ix] = InputStream[ix];
                        NMRDataExchangeUtil.GetHostDataStr(ref iStream, Lcount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);
                        ms = new MemoryStream(iStream);
                        var br2 = new BinaryReader(ms);

                        for (int ix = 0; ix < 1024; ix++)
                        {
                            iNum1[ix + i1 * 1024] = br2.ReadInt32() / 1024 + 1;
                            if (iNum1[ix + i1 * 1024] > header.MaxNumOfCurve)
                                numOfRow++;
                        }
                    }
                    // Only blocknum entries starting at bx1 are kept.
                    for (int ix = 0; ix < blocknum; ix++)
                        curveList[i].DataBlockIPList[ix] = iNum1[ix + bx1];
                }
                if (curveList[i].FlagTab == 0)
                {
                    // When more blocks are listed than the range needs, the last blocknum entries
                    // move to the front: 7 rows with 5 needed copy rows 2 to 6 into 0 to 4.
                    if (numOfRow - blocknum > 0)
                    {
                        for (int ix = 0; ix < blocknum; ix++)
                            curveList[i].DataBlockIPList[ix] = curveList[i].DataBlockIPList[ix + numOfRow - blocknum];
                    }
                }

                // GetBlockValue and GetBlockbytes treat DataBlockNum - 1 as the curve's last
                // block.
                curveList[i].DataBlockNum = blocknum;
            }
        }

        /// <summary>
        /// Reads one data block, converts it with DataType as flag and decodes it through
        /// GetfpFromDataStr into valueOfBlock. sampleOfBlock gives how many leading entries belong
        /// to the curve. Always returns 1.
        /// </summary>
        public int GetBlockValue(int IndexCurve, int IndexDataBlock, out int sampleOfBlock, ref float[] valueOfBlock)
        {
            // IndexCurve : From 0 to  MaxNumOfCurve - 1.
            // IndexDataBlock : From 0 to  DataBlockNum - 1.
            BinaryReader br = new BinaryReader(dataStream);
            NMRClisCurve cw = curveList[IndexCurve];

            // List entries are 1-based, hence the minus one.
            br.BaseStream.Position = (long)(cw.DataBlockIPList[IndexDataBlock] - 1) * BLOCKLENGTH;

            byte[] InputStream = new byte[BLOCKLENGTH];
            InputStream = br.ReadBytes(BLOCKLENGTH);

            byte[] iStream = new byte[BLOCKLENGTH];
            int Lcount = BLOCKLENGTH;
            for (int ix = 0; ix < Lcount; ix++)
                iStream[ix] = InputStream[ix];
            int flag = cw.DataType;
            NMRDataExchangeUtil.GetHostDataStr(ref iStream, Lcount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);

            int iValue = 0;
            NMRDataExchangeUtil.GetfpFromDataStr(iStream, Lcount, ref valueOfBlock, ref iValue, flag);

            sampleOfBlock = iValue;
            // In the first block DataOffset bytes precede the top sample, so values shift left by
            // DataOffset / DataTypeLength entries: 100 bytes of 4-byte values shift by 25.
            if (IndexDataBlock == 0)
            {
                int DataBlockOffset = cw.DataOffset / cw.DataTypeLength;
                sampleOfBlock = iValue - DataBlockOffset;
                for (int i = 0; i < sampleOfBlock; i++)
                    valueOfBlock[i] = valueOfBlock[i + DataBlockOffset];
            }
            // Last block count is total values plus offset values minus values in earlier blocks:
            // 1000 samples, offset 25, 2 blocks give 1000 + 25 - 1024 = 1. With one block the
            // offset is also removed: 81 + 25 - 25 = 81.
            if (IndexDataBlock == cw.DataBlockNum - 1)
            {
                sampleOfBlock = cw.NumLev * cw.Sample + cw.DataOffset / cw.DataTypeLength - (cw.DataBlockNum - 1) * BLOCKLENGTH / cw.DataTypeLength;
                if (IndexDataBlock == 0)
                    sampleOfBlock -= cw.DataOffset / cw.DataTypeLength;
            }

            return 1;
        }

        /// <summary>
        /// Same lookup and conversion as GetBlockValue, but returns converted bytes; BytesOfBlock
        /// is written at indexes up to 4095, so it needs at least BLOCKLENGTH bytes. Always returns
        /// 1.
        /// </summary>
        public int GetBlockbytes(int IndexCurve, int IndexDataBlock, out int NumBytes, ref byte[] BytesOfBlock)
        {
            // IndexCurve : From 0 to  MaxNumOfCurve - 1.
            // IndexDataBlock : From 0 to  DataBlockNum - 1.
            BinaryReader br = new BinaryReader(dataStream);
            NMRClisCurve cw = curveList[IndexCurve];

            br.BaseStream.Position = (long)(cw.DataBlockIPList[IndexDataBlock] - 1) * BLOCKLENGTH;

            byte[] InputStream = new byte[BLOCKLENGTH];
            InputStream = br.ReadBytes(BLOCKLENGTH);

            byte[] iStream = new byte[BLOCKLENGTH];
            int Lcount = BLOCKLENGTH;
            for (int ix = 0; ix < Lcount; ix++)
                iStream[ix] = InputStream[ix];

            int flag = cw.DataType;
            NMRDataExchangeUtil.GetHostDataStr(ref iStream, Lcount, flag, iwordalt, _byteOrderFlag, _cpuOrderFlag);

            NumBytes = Lcount;
            for (int i = 0; i < Lcount; i++)
                BytesOfBlock[i] = iStream[i];
            // The bytes before the top sample are dropped by shifting the rest to the front.
            if (IndexDataBlock == 0)
            {
                NumBytes = Lcount - cw.DataOffset;
                for (int i = 0; i < NumBytes; i++)
                    BytesOfBlock[i] = iStream[i + cw.DataOffset];
            }
            if (IndexDataBlock == cw.DataBlockNum - 1)
            {
                // 1000 samples of 4 bytes, DataOffset 100 and 2 blocks give 4000 + 100 - 4096 = 4
                // bytes in the last block.
                NumBytes = cw.NumLev * cw.Sample * cw.DataTypeLength + cw.DataOffset - (cw.DataBlockNum - 1) * BLOCKLENGTH;
                if (IndexDataBlock == 0)
                    NumBytes -= cw.DataOffset;
            }
            return 1;
        }

        /// <summary>
        /// Skips the first line, then trims each line and compares it, ignoring case, with every
        /// curve name, until a line containing &amp;END has been processed. A name matching several
        /// slots marks them all.
        /// </summary>
        public void SetCurveSelectFlagByFile(string CurveFileName)
        {
            var fs = new StreamReader(CurveFileName);

            string curveName = "";
            fs.ReadLine();
            int j = 0, endFlag = 0;
            do
            {
                // The loop ends only on a line containing &END, which is itself compared as a name
                // first.
                curveName = fs.ReadLine().Trim().ToUpper();
                for (int i = 0; i < header.MaxNumOfCurve; i++)
                {
                    if (curveName.Equals(curveList[i].Name, StringComparison.OrdinalIgnoreCase))
                    {
                        curveList[i].IsSelect = 1;
                        this._selectedCurveCount++;
                    }
                }
                j++;
                if (curveName.Contains("&END"))
                    endFlag = 1;
            } while (endFlag == 0);

            fs.Close();
        }
    }

    /// <summary>
    /// Curve description fields; IsSelect is set by SetCurveSelectFlagByFile, the others by
    /// ParseCurveInf.
    /// </summary>
    public class GeneralCurveIndex
    {
        public int IsSelect;
        public string Name;
        public string Unit;
        public string Desp;

        public int Sample;
        public int DataType;
        public float TopIndex;
        public float BotIndex;
        public float Level;
        public int NumLev;
    }

    /// <summary>
    /// Adds per-curve layout: descriptor values from ParseCurveInf and block layout from
    /// ParseIndexFile.
    /// </summary>
    public class NMRClisCurve : GeneralCurveIndex
    {
        public FileStream DataStream;

        public int IsExists;

        /// <summary>
        /// Bytes per value, used to turn level counts into byte offsets.
        /// </summary>
        public int DataTypeLength;
        public int FlagTab; //1 Table , 0 no Table
        /// <summary>
        /// 1 or 2 after parsing a present curve; selects descriptor offsets for depth range and
        /// addresses.
        /// </summary>
        public int FlagSeg;

        public int AddrOffset;
        /// <summary>
        /// Bytes to skip in the first data block before the top sample, always in 0..4095.
        /// </summary>
        public int DataOffset;

        public int DataBlockNum;
        /// <summary>
        /// 1-based file block numbers of the curve's data, in order; the entries that belong to the
        /// curve are the first DataBlockNum.
        /// </summary>
        public int[] DataBlockIPList;

        /// <summary>
        /// DataBlockIPList stays null until ParseIndexFile runs.
        /// </summary>
        public NMRClisCurve(FileStream dStream)
        {
            DataStream = dStream;

            IsExists = 0;
            IsSelect = 0;

            Name = "";
            Desp = "";
            Unit = "";

            Sample = 0;
            DataType = 0;
            DataTypeLength = 0;
            FlagSeg = 0;
            FlagTab = 0;

            TopIndex = 0.0f;
            BotIndex = 0.0f;
            Level = 0.0f;
            NumLev = 0;

            AddrOffset = 0;
            DataOffset = 0;

            DataBlockNum = 0;
        }
    }

    /// <summary>
    /// Filled by ParseFileHeader from block 0; counts and index range are decoded after byte-order
    /// conversion.
    /// </summary>
    public class NMRClisHeader
    {
        public string WellLogDate;
        public int NumOfCurve;
        public int MaxNumOfCurve;

        public int DataBlock;
        public double StartIndex;
        public double EndIndex;
        public double SpaceIndex;
        public string FileHeaderInf;

        public NMRClisHeader()
        {
        }
    }
}
