/*
 * Decides which known data formats a binary file belongs to by checking its first bytes against
 * rules read from a text description file. ReadDataFormatIdentialMessage must run first to load
 * the rule groups, then ReadFileHeaderInf loads the header of the file to test, then
 * SeachDataFormat runs IsMatchFormat on every group and records the names that match in
 * NumOfFormatNow and FormatNameNow. The header is held twice: as raw bytes in DataFileBuffer for
 * numeric fields, and as an upper-cased string with one char per byte in FileHeaderInf for text
 * searches, so the same offset addresses both. Each stream is opened and closed inside a single
 * call and is not kept between calls.
 */
using System;

namespace TelvaNor.Global
{
    public class DataFormatIdential
    {
        /// <summary>
        /// Reader for the description file, where null means closed; OpenTxtFile keeps an open
        /// reader rather than reopening it.
        /// </summary>
        System.IO.StreamReader TxtFileStreamR;
        //Message for Identify the Data Format
        int NumOfFormat;//The Total Format Num
        /// <summary>
        /// One entry per format group, filled by ReadDataFormatIdentialMessage; it stays null until
        /// that method runs.
        /// </summary>
        DataFormMessageGroup[] DataFormatInf;

        // Information in file
        System.IO.FileStream DataFileStream;
        /// <summary>
        /// Number of bytes read from the start of the data file, 10240 here.
        /// </summary>
        int RecordLength = 1024 * 10;
        /// <summary>
        /// Raw header bytes; getByte decodes numbers from them at the same offsets that
        /// FileHeaderInf uses for text.
        /// </summary>
        byte[] DataFileBuffer;
        int DataFileBufferLength;
        /// <summary>
        /// Header as text, upper-cased so it compares with the upper-cased ValueMin and ValueMax of
        /// the rules.
        /// </summary>
        string FileHeaderInf;

        /// <summary>
        /// Results of the last SeachDataFormat: how many formats matched, and their names in the
        /// order of the description file.
        /// </summary>
        public int NumOfFormatNow;
        public string[] FormatNameNow;

        public DataFormatIdential()
        {
            NumOfFormatNow = 0;
            // Holds at least 10 matched format names; SeachDataFormat starts both afresh.
            FormatNameNow = new string[10];

            DataFileBufferLength = RecordLength;
            DataFileBuffer = new byte[RecordLength];

        }

        /// <summary>
        /// Does nothing while a reader is open, so a caller that needs to read from the top again
        /// must call CloseTxtFile first.
        /// </summary>
        void OpenTxtFile(string TmpFile)
        {
            if (TxtFileStreamR != null) return;

            TxtFileStreamR = new System.IO.StreamReader(TmpFile);
        }


        void CloseTxtFile()
        {
            if (TxtFileStreamR == null) return;

            TxtFileStreamR.Close();
            TxtFileStreamR = null;
        }

        /// <summary>
        /// Opens read-only and, like OpenTxtFile, keeps a stream that is already open.
        /// </summary>
        void OpenDataFile(string TmpStr)
        {
            if (DataFileStream != null) return;

            DataFileStream = new System.IO.FileStream(TmpStr, System.IO.FileMode.Open,
                System.IO.FileAccess.Read);

        }

        void CloseDataFile()
        {

            if (DataFileStream == null) return;

            DataFileStream.Close();
            DataFileStream = null;
        }

        /// <summary>
        /// Parses the description file in two passes. The file holds a heading line, then for each
        /// format a line with a name and an item count N, followed by N item lines. Each item line
        /// has seven fields: description, search mode, start, end, value type, minimum and maximum.
        /// Fields are split on the characters of HiddenString.Get(78), and empty pieces are
        /// dropped.
        /// </summary>
        public void ReadDataFormatIdentialMessage(string FormatIdentialMessageFile)
        {
            OpenTxtFile(FormatIdentialMessageFile);
            string TmpStr = TxtFileStreamR.ReadLine();//Head
            NumOfFormat = 0;

            //Compute the Total Num
            bool FinishRead = true;
            // The first pass counts groups until it reaches the end of the file or a line whose
            // first field equals HiddenString.Get(42774); it skips each group's item lines using
            // the group's count.
            while (FinishRead && (!TxtFileStreamR.EndOfStream))
            {
                TmpStr = TxtFileStreamR.ReadLine();
                string[] tmpAry = TmpStr.Split(HiddenStrings.HiddenString.Get(78).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (tmpAry[0] != HiddenStrings.HiddenString.Get(42774))
                {
                    NumOfFormat++;

                    int NumSub = int.Parse(tmpAry[1].Trim());
                    for (int i = 0; i < NumSub; i++) TmpStr = TxtFileStreamR.ReadLine();

                }
                else
                {
                    FinishRead = false;
                }
            }
            // Closing before reopening is required because OpenTxtFile keeps an open reader, and
            // the second pass must start again at the heading line.
            CloseTxtFile();
            //Read Every Group Message
            OpenTxtFile(FormatIdentialMessageFile);
            TmpStr = TxtFileStreamR.ReadLine();

            // The second pass reads exactly NumOfFormat groups, so it stops before the terminating
            // line without reading it.
            DataFormatInf = new DataFormMessageGroup[NumOfFormat];
            for (int i = 0; i < NumOfFormat; i++)
            {
                TmpStr = TxtFileStreamR.ReadLine();
                string[] tmpAry = TmpStr.Split(HiddenStrings.HiddenString.Get(78).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                DataFormatInf[i] = new DataFormMessageGroup();
                DataFormatInf[i].FormatName = tmpAry[0];
                DataFormatInf[i].NumOfItem = int.Parse(tmpAry[1].Trim());
                DataFormatInf[i].listDataFormatIdentialBaseItem = new DataFormatIdentialBaseItem[DataFormatInf[i].NumOfItem];
                for (int j = 0; j < DataFormatInf[i].NumOfItem; j++)
                {
                    TmpStr = TxtFileStreamR.ReadLine();
                    string[] tmpAry2 = TmpStr.Split(HiddenStrings.HiddenString.Get(78).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    DataFormatInf[i].listDataFormatIdentialBaseItem[j] = new DataFormatIdentialBaseItem();
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].Descrip = tmpAry2[0];
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].SearchMode = int.Parse(tmpAry2[1].Trim());
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].Start = int.Parse(tmpAry2[2].Trim());
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].End = int.Parse(tmpAry2[3].Trim());
                    // Type and bounds are upper-cased here, and the header is upper-cased in
                    // ReadFileHeaderInf, so text comparisons ignore case.
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].ValueType = tmpAry2[4].Trim().ToUpper();
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].ValueMin = tmpAry2[5].Trim().ToUpper();
                    DataFormatInf[i].listDataFormatIdentialBaseItem[j].ValueMax = tmpAry2[6].Trim().ToUpper();

                }

            }
            CloseTxtFile();
        }

        /// <summary>
        /// Loads up to 10240 bytes from the start of the file and closes it again; a shorter file
        /// gives a shorter buffer. With fewer than 1024 bytes the method returns false, but the
        /// buffer and header text are still replaced.
        /// </summary>
        public bool ReadFileHeaderInf(string DataFileName)
        {
            OpenDataFile(DataFileName);
            System.IO.BinaryReader DataBinaryReader = new System.IO.BinaryReader(DataFileStream);
            DataBinaryReader.BaseStream.Position = 0;
            DataFileBuffer = DataBinaryReader.ReadBytes(RecordLength);

            DataFileBufferLength = DataFileBuffer.Length;
            FileHeaderInf = "";
            // Each byte becomes one char, so string index k holds byte k of DataFileBuffer, and
            // text hits can be used as byte offsets.
            for (int i = 0; i < DataFileBufferLength; i++) FileHeaderInf += ((char)(DataFileBuffer[i])).ToString();
            CloseDataFile();
            FileHeaderInf = FileHeaderInf.ToUpper();
            if (DataFileBufferLength < 1024)
                return false;

            return true;

        }

        /// <summary>
        /// Records each format name that matches the file read last. Returns true if any matched.
        /// </summary>
        public bool SeachDataFormat()
        {
            NumOfFormatNow = 0;
            // Sized to the number of formats, with a minimum of 10, so there is room for a name
            // even if every format matches.
            FormatNameNow = new string[Math.Max(10, NumOfFormat)];
            for (int i = 0; i < NumOfFormat; i++)
            {
                if (IsMatchFormat(i))
                {
                    FormatNameNow[NumOfFormatNow] = DataFormatInf[i].FormatName;
                    NumOfFormatNow++;
                }

            }
            if (NumOfFormatNow > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Tests a value against a range with a tolerance of 0.0001 at each end. A minimum of -9999
        /// removes the lower bound, and a maximum of -9999 removes the upper bound. For example,
        /// with minimum -9999 and maximum 5, the value 5.00005 passes and 5.001 fails. If both
        /// bounds are -9999, the first rule applies.
        /// </summary>
        bool MyMatch(double TmpValue, double MinValue, double MaxValue)
        {
            double ErrorValue = 0.0001;
            if (Math.Abs(MinValue + 9999) < ErrorValue)
            {
                if (TmpValue <= MaxValue + ErrorValue) return true;
                return false;
            }
            if (Math.Abs(MaxValue+9999) < ErrorValue)
            {
                if (TmpValue >= MinValue - ErrorValue) return true;
                return false;
            }
            if (TmpValue >= MinValue - ErrorValue && TmpValue <= MaxValue + ErrorValue) return true;
            
            return false;
        }

        /// <summary>
        /// Checks one format's items against the loaded header. The index of an item's ValueType in
        /// TmpType selects how the item is read: index 0 is a text search in FileHeaderInf, and
        /// indices 1 to 9 go to the case of the same number in getByte. An item's Start is 1-based
        /// and is converted to 0-based here, while End is compared as an exclusive 0-based limit.
        /// </summary>
        bool IsMatchFormat(int FormatLabel)
        {
            bool MatchAll = true;
            string[] TmpType = {
                HiddenStrings.HiddenString.Get(27272),
                HiddenStrings.HiddenString.Get(27266),
                HiddenStrings.HiddenString.Get(42788),
                HiddenStrings.HiddenString.Get(42796),
                HiddenStrings.HiddenString.Get(42806),
                HiddenStrings.HiddenString.Get(42814),
                HiddenStrings.HiddenString.Get(42824),
                HiddenStrings.HiddenString.Get(42834),
                HiddenStrings.HiddenString.Get(42842),
                HiddenStrings.HiddenString.Get(42852)
            };

            //Get Base Offset 1Lable
            int SearchLabel;
            int SearchMode;
            int Start;
            int End;
            int i;
            int NumIn1Label = 0;

            int SelectLabel = 0;

            string ValueType;
            string ValueMin = "";
            string ValueMax = "";
            string[] ArrayMax = new string[10];
            int ArrayMaxLength = 0;

            int BaseOffset = 0;
            int[] MatchLabel = new int[1000];
            int MatchLabelLength = 0;

            // When the first item is text, every place its value appears becomes a candidate
            // anchor. The searched values are ValueMin, plus each piece of ValueMax split on the
            // characters of HiddenString.Get(42862) when ValueMax differs from ValueMin.
            if (DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].ValueType == TmpType[0])
            {
                SearchMode = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].SearchMode;
                Start = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].Start - 1;
                End = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].End;
                ValueType = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].ValueType;
                ValueMin = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].ValueMin;
                ValueMax = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[0].ValueMax;

                ArrayMaxLength = 1;
                ArrayMax[0] = ValueMin;
                if (ValueMin != ValueMax)
                {
                    string[] mMaxAry = ValueMax.Split(HiddenStrings.HiddenString.Get(42862).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    ArrayMaxLength = mMaxAry.Length + 1;
                    for (int kp = 0; kp < mMaxAry.Length; kp++)
                        ArrayMax[kp + 1] = mMaxAry[kp];
                }

                for (int cntMax = 0; cntMax < ArrayMaxLength; cntMax++)
                {
                    int StartPos = Start;
                    while (true)
                    {
                        int TmpPos;
                        // Searching again from one past each hit also finds overlapping
                        // occurrences; a hit at or after End stops the search for that value.
                        TmpPos = FileHeaderInf.IndexOf(ArrayMax[cntMax], StartPos);
                        if (TmpPos >= 0 && TmpPos < End)
                        {

                            MatchLabel[MatchLabelLength] = TmpPos;
                            MatchLabelLength++;
                            StartPos = TmpPos + 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (MatchLabelLength == 0) return false;
            }
            else
            {
                // With no text anchor, a single pass runs with BaseOffset left at 0.
                MatchLabelLength = 1;
            }


            // Tries each anchor in order and accepts the format on the first anchor for which
            // every item passes; a failed item moves on to the next anchor.
            for (SelectLabel = 0; SelectLabel < MatchLabelLength; SelectLabel++)
            {
                MatchAll = true;
                for (int nLabel = 0; nLabel < DataFormatInf[FormatLabel].NumOfItem; nLabel++)
                {
                    SearchMode = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].SearchMode;
                    Start = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].Start - 1;
                    End = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].End;
                    ValueType = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].ValueType;
                    ValueMin = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].ValueMin;
                    ValueMax = DataFormatInf[FormatLabel].listDataFormatIdentialBaseItem[nLabel].ValueMax;

                    if (nLabel == 0 && ValueType == TmpType[0])
                    {

                        // Search mode 0 accepts the anchor anywhere in the searched range; any
                        // other mode requires it exactly at Start.
                        if (SearchMode == 0) BaseOffset = MatchLabel[SelectLabel];
                        else
                        {
                            if (MatchLabel[SelectLabel] != Start)
                            {
                                MatchAll = false;
                                break;
                            }
                            BaseOffset = MatchLabel[SelectLabel];
                        }
                    }
                    else
                    {
                        // Mode 2 counts Start from the anchor. With an anchor at 100 and an item
                        // Start of 5, Start becomes 4 + 100 + 1 = 105, and a Start of 0 points at
                        // the anchor itself.
                        if (SearchMode == 2) Start += BaseOffset + 1;
                        if (Start < 0)
                        {
                            MatchAll = false;
                            break;
                        }

                        SearchLabel = -1;

                        for (i = 0; i < TmpType.Length; i++)
                        {
                            if (ValueType == TmpType[i])
                            {
                                SearchLabel = i;
                                break;
                            }
                        }
                        // An unknown value type rejects the whole format at once, not only the
                        // current anchor.
                        if (SearchLabel < 0) return false;

                        double MyValue = 0;

                        if (SearchLabel == 0)
                        {

                            // A text item after the first needs ValueMin anywhere from Start to
                            // the end of the header; End is not used here.
                            int TmpPos = FileHeaderInf.IndexOf(ValueMin, Start);
                            if (TmpPos < 0)
                            {
                                MatchAll = false;
                                break;
                            }

                        }
                        else
                        {

                            // A numeric item is read from DataFileBuffer at Start, which needs
                            // eight bytes there, and is compared with ValueMin and ValueMax parsed
                            // as numbers.
                            MyValue = getByte(SearchLabel, Start);
                            double tmpMin = double.Parse(ValueMin.Trim());
                            double tmpMax = double.Parse(ValueMax.Trim());

                           
                            if (!MyMatch(MyValue, tmpMin, tmpMax))
                            {

                                MatchAll = false;
                                break;
                            }
                        }
                    }
                }


                if (MatchAll) return true;

            }
            return false;
        }

        /// <summary>
        /// Copies the eight bytes from Start and decodes one value by type index. Index 1 takes the
        /// single byte at Start, indices 2 to 9 pass the copy to the NMRDataExchangeUtil reader of
        /// that case, and 0 or any other index yields 0. The result is returned as a double for
        /// MyMatch.
        /// </summary>
        private double getByte(int SearchLabel,int Start)
        {
            byte[] tmp = new byte[8];
            for(int i = 0; i < 8; i++)
            {
                tmp[i] = DataFileBuffer[Start + i];
            }

            double MyValue = 0;
            switch (SearchLabel)
            {
                case 0:
                    break;
                case 1:
                    MyValue = DataFileBuffer[Start];
                    break;
                case 2:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadPcInt16(tmp);
                    break;
                case 3:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadSunInt16(tmp);
                    break;
                case 4:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadPcInt32(tmp);
                    break;
                case 5:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadSunInt32(tmp);
                    break;
                case 6:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadPcUInt32(tmp);
                    break;
                case 7:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadPcSingle(tmp);
                    break;
                case 8:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadSunSingle(tmp);
                    break;
                case 9:
                    MyValue = Bravitix.LoggingDataIO.NMRDataExchangeUtil.ReadIbmSingle(tmp);
                    break;
                default:
                    break;

            }

            return MyValue;
        }

    }

    /// <summary>
    /// One format group as read from the description file: its name, its item count and its items,
    /// where item 0 may be a text anchor.
    /// </summary>
    public class DataFormMessageGroup
    {
        public string FormatName;
        public int NumOfItem;
        public DataFormatIdentialBaseItem[] listDataFormatIdentialBaseItem;
    }
    /// <summary>
    /// One matching rule. Start is 1-based in the file and End limits the anchor search. SearchMode
    /// sets where the first item's anchor may sit, and for later items mode 2 makes Start relative
    /// to the anchor. ValueType chooses between a text search and a numeric decoding.
    /// </summary>
    public class DataFormatIdentialBaseItem
    {
        public string Descrip;
        public int SearchMode;
        public int Start;
        public int End;
        public string ValueType;
        public string ValueMin;
        public string ValueMax;
    }
}
