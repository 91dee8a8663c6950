/*
 * Decodes XTF raw-echo packet data. It finds curve packs listed in a well-info text, decodes each
 * pack's binary header into curve descriptors and named parameters, and turns some of these into
 * echo timing, counts and scale factors in rawEchoCurve. It also unpacks the per-level curve bytes
 * into depth and echo arrays. The calls share state on the instance, so order matters:
 * GetCodeSystem sets the byte-order code, MRExSearchRawEchoPacketCurve fills PackName and
 * LevelString, and MRExDePackHeader must run for a pack before MRExDePackCurvefloat uses its curve
 * list and offsets. A failed bounds or range check while reading a header clears a success flag
 * instead of throwing, and that flag reaches rawEchoCurve.IsPackOk.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.LoggingDataIO.XTFIO
{
    /// <summary>
    /// Holds the decoding state for one set of packs: the found pack names, the curve and parameter
    /// lists of the header decoded last, and rawEchoCurve, whose arrays collect per-pack results.
    /// The lists are replaced on each header decode, so MRExDePackCurvefloat for a pack must come
    /// after that pack's MRExDePackHeader, with no other header decoded in between.
    /// </summary>
    public class MREXDePack
    {
        /// <summary>
        /// The search and MRExGetEchoParaAndScaleFactor both read the entry selected by
        /// NoSelectPackNameHeader. Changing the selection between those calls gives rawEchoCurve a
        /// prefix other than the one the pack names were built with.
        /// </summary>
        public MREXDePackFacePar mrexDePackFacePar = new MREXDePackFacePar();

        /// <summary>
        /// Holds 0 until GetCodeSystem parses a code into it; headers decoded before that use 0 as
        /// the byte-order argument.
        /// </summary>
        int IndexOfSystem;

        //所有XTF格式的读取,都受到成员变量CodeHost的影响
        //在仪器端,CodeHost=0,在PC端为了自己读写方便,把CodeHost始终设置为1
        public int CodeHost = 1;

        /// <summary>
        /// Upper bound of the pack numbers tried by the search, 00 to 29; it equals the length of
        /// the three pack arrays, so each number can have a slot.
        /// </summary>
        static int NumDefMaxPack = 30;
        public int NumOfPack = 0;   //包的数目
        public int[] IsPackCurve = new int[30];           //是否是曲线包
        /// <summary>
        /// Filled in the order packs are found, with slot NumOfPack the next free one. The search
        /// stops adding at 30 entries and never clears earlier ones, so a second search appends
        /// after the first.
        /// </summary>
        public string[] PackName = new string[30];        //包的名称
        public string[] PackHeaderName = new string[30];  //曲线包前包头的名称

        /// <summary>
        /// Level suffix taken by the search from a matching well-info name. It is null until then,
        /// and C# concatenation treats null as empty, so pack names are then just the prefix plus
        /// two digits.
        /// </summary>
        string LevelString;
        /// <summary>
        /// 1 while the current header decodes cleanly; MRExDePackHeader resets it, any failed check
        /// sets 0, and the value ends up in rawEchoCurve.IsPackOk for that pack.
        /// </summary>
        int IsRawEchoData = 1;
        /// <summary>
        /// Curve count of the header decoded last; MRExGetEchoParaAndScaleFactor later fills each
        /// curve's byte offset within one level record.
        /// </summary>
        public int NumOfPackCurve;
        public MREXPackCurve[] listPackCurve;   //曲线数据包曲线列表
        /// <summary>
        /// Used as a scratch count while the version 4 tables are read, and holds the parameter
        /// count once the decode finishes.
        /// </summary>
        public int NumOfPackParameter;
        public MREXPackParameter[] listPackParameter;   //XTF参数包参数列表
        /// <summary>
        /// Per-pack results; each array is indexed by the pack number passed to the decode methods,
        /// so that number must be valid for those arrays.
        /// </summary>
        public RawEchoCurve rawEchoCurve = new RawEchoCurve();

        /// <summary>
        /// Builds the pack list. It takes the first 10 characters of each name in the well-info
        /// text and picks up LevelString from a name containing the prefix. It then tries every
        /// pack number 00 to 29 as prefix plus two digits plus LevelString, keeping those equal to
        /// a name. Each name line must be at least 10 characters long or Substring throws; with
        /// fewer than 11 lines NH is negative and the array allocation throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MRExSearchRawEchoPacketCurve(string WellInf)
        {
            //理论上讲，下面这几句应该在解析仪器包的时候执行一次
            //但为了方便，和考虑向2006年仪器数据的兼容性，
            //抽取曲线包的名称、包头名称与解析仪器数据包的放在一起
            //这样显示或其它操作就不必依赖于仪器包的标志KDF17

            //搜索曲线包
            //曲线包名称为XT?? + LevelString
            //根据WellInf中的所有表头名称，搜索匹配关键字的包名
            string S1;

            // Selected pack-name prefix; Contains below matches it anywhere in a name, not only at
            // the start.
            S1 = mrexDePackFacePar.PackNameHeader[mrexDePackFacePar.NoSelectPackNameHeader];
            int Nh = WellInf.Length;

            string[] HeaderName;
            // (char)10 is the line feed, so each line of the text becomes one entry.
            HeaderName = WellInf.Split((char)10);
            // The well-info text XTFIO writes: lines 0 to 9 are skipped and the last field is
            // dropped. 15 fields give NH = 4 names, lines 10 to 13.
            int NH = HeaderName.Length - 10 - 1;
            string[] ch = new string[NH];
            for (int i = 0; i < NH; i++)
            {
                // Only the first 10 characters count, trimmed, so a name plus its level suffix
                // must fit in 10 characters to match.
                ch[i] = HeaderName[i + 10].Substring(0, 10).Trim();
                // Example: with prefix "PFXA", the name "PFXA07L2" is longer than 6 and gives
                // LevelString "L2", the text from index 6 on. Every qualifying name overwrites it,
                // so the last one in the text wins.
                if (ch[i].Contains(S1))
                    if (ch[i].Length > 6)
                        LevelString = ch[i].Substring(6, ch[i].Length - 6);
            }
            //读下来的仪器名称去掉包名头和最后的层位名
            //但不能去掉包名头是包含关系，如是否包含K4表征，会先检查出含LK4的名称。
            //去掉后，如LK00AA，ch[i]为K4TL，保留了K4名称后面的TL。从包名
            //中拼出K400-99+LevelString组合，查找与K4TL吻合的名称，方可减少

            for (int i = 0; i < NumDefMaxPack; i++)
            {
                // Splits the pack number into two digits: i = 7 gives "0" and "7", i = 23 gives
                // "2" and "3", so S2 becomes prefix + "07" + LevelString.
                int j = i / 10;
                int k = i % 10;
                string S2;
                S2 = S1 + j.ToString() + k.ToString() + LevelString;

                for (int p = 0; p < NH; p++)
                {
                    // Exact, case-sensitive comparison. A name listed twice in the text adds two
                    // entries, and the length check stops filling at 30.
                    if (ch[p] == S2 && NumOfPack < PackName.Length)
                    {
                        PackName[NumOfPack] = S2;
                        // The header name is the pack name with ".ipcHeadload" appended.
                        PackHeaderName[NumOfPack] = S2 + ".ipcHeadload";
                        IsPackCurve[NumOfPack] = 1;
                        NumOfPack++;
                    }
                }
            }
        }

        /// <summary>
        /// The leading field is trimmed after splitting, so blanks around the number are accepted;
        /// the remaining fields are not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCodeSystem(string DataSystemCode)
        {
            string S;
            S = DataSystemCode.Split('_')[0].Trim();
            // The byte-order code is the part before the first '_' of the "order_host_100" code
            // XTFIO writes; int.Parse throws on a non-numeric code. IndexOfSystem is passed to every word and value decode, so call this before
            // MRExDePackHeader.
            IndexOfSystem = int.Parse(S);
        }

        /// <summary>
        /// Decodes one pack header into listPackCurve and listPackParameter, then into rawEchoCurve
        /// at index NoPack. The first byte picks the layout: 4 selects the version 4 reader and any
        /// other value the older one; an empty array throws on that read. PackName[NoPack] must
        /// already be set by the search, because the last step reads two characters of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MRExDePackHeader(int NoPack, Byte[] PackHeader)
        {
            // Reset first; otherwise a failure flag from the previous pack would carry over into
            // this one.
            IsRawEchoData = 1;
            int VersionNo = PackHeader[0];
            if (VersionNo == 4)
                MRExDePackHeader_v4(NoPack, PackHeader);
            else
                MRExDePackHeader_v1(NoPack, PackHeader);

            // Runs even after a failed decode, so rawEchoCurve still records the pack's name parts
            // and a cleared IsPackOk.
            MRExGetEchoParaAndScaleFactor(NoPack);
        }

        /// <summary>
        /// Reads the version 4 layout in 4096-byte pages starting after the version byte, with page
        /// p at byte 1 + 4096p. Page 0 holds curve element counts and types, page 1 the
        /// NUL-separated curve names, and page 3 a table giving parameter names units and
        /// descriptions. Page 5 holds the parameter values and page 6 a table of curve units and
        /// descriptions; page 2 is skipped. Pages are read as 16-bit words using the current byte
        /// order and host code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MRExDePackHeader_v4(int NoPack, Byte[] PackHeader)
        {
            // Page length in bytes; one page holds 2048 words and two pages 4096, the size of
            // iBuf.
            int pl = 4096;
            int pfs = IndexOfSystem;
            int hs = CodeHost;
            // Skips the version byte already read by MRExDePackHeader.
            int Of = 1;
            int p = 0;

            byte[] bp = new byte[2];
            int[] iBuf = new int[pl];
            int NumBytes;
            int NumOfGeologicalLayers;

            // Each page range is checked against the array before any word is read, so a short
            // header clears the flag instead of throwing.
            if (!IsInPackHeader(PackHeader, Of + p * pl, pl))
            {
                IsRawEchoData = 0;
                return;
            }
            for (int j = 0; j < pl / 2; j++)
            {
                bp[0] = PackHeader[j * 2 + Of + p * pl];
                bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
            }
            // The last two words of page 0: the curve count, and a byte count that is only
            // range-checked.
            NumOfPackCurve = iBuf[2046];
            NumBytes = iBuf[2047];

            // Accepted: 1 to 100 curves and a byte count of 1 to 5. Outside that, the flag is
            // cleared and nothing after it is read.
            if (NumOfPackCurve <= 0 || NumOfPackCurve > 100 ||
                NumBytes <= 0 || NumBytes > 5)
            {
                IsRawEchoData = 0;
            }
            else
            {
                listPackCurve = new MREXPackCurve[NumOfPackCurve];
                for (int j = 0; j < NumOfPackCurve; j++)
                {
                    listPackCurve[j] = new MREXPackCurve();
                    // Curve j's element count is word j and its type is word 1023 + j, so curve 2
                    // uses words 2 and 1025. The limit of 100 curves keeps both runs within page
                    // 0.
                    listPackCurve[j].Element = iBuf[j];
                    listPackCurve[j].Type = iBuf[1023 + j];

                    // A type must be 1 to 11 and an element count positive; the first bad curve
                    // stops the decode.
                    if (iBuf[j] <= 0 || iBuf[1023 + j] <= 0 ||
                        iBuf[1023 + j] > 11)
                    {
                        IsRawEchoData = 0;
                        return;
                    }
                }

                p = 1;
                if (!IsInPackHeader(PackHeader, Of + p * pl, pl))
                {
                    IsRawEchoData = 0;
                    return;
                }
                string CurveNamePool = "";
                // Each byte becomes one char with the same code value, so names are read as
                // single-byte text.
                for (int j = 0; j < pl; j++)
                {
                    CurveNamePool += ((char)PackHeader[j + Of + p * pl]).ToString();
                }
                string[] Temp;
                // Names are NUL-separated in curve order. Two NULs in a row give an empty name,
                // and fewer pieces than curves fails the decode.
                Temp = CurveNamePool.Split((char)0);
                if (Temp.Length < NumOfPackCurve)
                {
                    IsRawEchoData = 0;
                    return;
                }
                for (int j = 0; j < NumOfPackCurve; j++)
                {
                    listPackCurve[j].Name = Temp[j];
                }

                p = 2;  //曲线单位，取消

                p = 3;
                // Pages 3 and 4 are read together as 4096 words, because the column descriptors of
                // a wide table run past the first page.
                if (!IsInPackHeader(PackHeader, Of + p * pl, 2 * pl))
                {
                    IsRawEchoData = 0;
                    return;
                }
                for (int j = 0; j < pl; j++)
                {
                    bp[0] = PackHeader[j * 2 + Of + p * pl];
                    bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                    iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
                }
                // Table header: word 1 is the row count, word 2 the bytes per row and word 3 the
                // column count.
                NumOfGeologicalLayers = iBuf[1];
                NumBytes = iBuf[2];
                NumOfPackParameter = iBuf[3];
                // Limits are up to 200 rows, 1000 bytes per row and 500 columns. With 500 columns
                // the last descriptor word read is 46 + 8*499 + 6 = 4044, inside the 4096 words
                // loaded.
                if (NumOfGeologicalLayers <= 0 || NumOfGeologicalLayers > 200 ||
                    NumBytes <= 0 || NumBytes > 1000 ||
                    NumOfPackParameter <= 0 || NumOfPackParameter > 500)
                {
                    IsRawEchoData = 0;
                }
                else
                {
                    string[] PropertyNamePool = new string[NumOfPackParameter];
                    int[] PropertyDataType = new int[NumOfPackParameter];
                    int[] PropertyDataByteLeng = new int[NumOfPackParameter];
                    // One more entry than there are columns, so the last entry holds the row's
                    // total byte length.
                    int[] PropertyDataByteOffs = new int[NumOfPackParameter + 1];
                    PropertyDataByteOffs[0] = 0;

                    int NoOfNamePool = 0;
                    int NoOfFmtPool = 0;
                    int NoOfDescPool = 0;

                    for (int j = 0; j < NumOfPackParameter; j++)
                    {
                        PropertyNamePool[j] = "";
                        for (int k = 0; k < 10; k++)
                        {
                            // Column j's descriptor is 16 bytes at page byte 92 + 16j, which is
                            // word 46 + 8j. Its first 10 bytes are the name, its word 5 the data
                            // type and its word 6 the byte length.
                            PropertyNamePool[j] += ((char)PackHeader[Of + p * pl + 92 + j * 16 + k]).ToString();
                        }
                        PropertyNamePool[j] = PropertyNamePool[j].Replace(((char)0).ToString(), "");
                        PropertyNamePool[j] = PropertyNamePool[j].Trim().ToUpper();
                        PropertyDataType[j] = iBuf[46 + j * 8 + 5];
                        PropertyDataByteLeng[j] = iBuf[46 + j * 8 + 5 + 1];
                        // Running sum of column lengths: lengths 8, 4 and 40 give offsets 0, 8 and
                        // 12 and a row total of 52.
                        PropertyDataByteOffs[j + 1] = PropertyDataByteOffs[j] + PropertyDataByteLeng[j];

                        // If one of these column names is absent, its index stays 0 and the first
                        // column is read in its place; if a name repeats, the last column with it
                        // is used.
                        if (PropertyNamePool[j] == "NAME")
                            NoOfNamePool = j;
                        if (PropertyNamePool[j] == "UNIT")
                            NoOfFmtPool = j;
                        if (PropertyNamePool[j] == "DESCRIPT")
                            NoOfDescPool = j;
                    }

                    string[] GeologicalLayerNamePool = new string[NumOfGeologicalLayers];
                    string[] GeologicalUnitPool = new string[NumOfGeologicalLayers];
                    string[] GeologicalLayerDescriptPool = new string[NumOfGeologicalLayers];

                    // Rows start right after the column descriptors and lie NumBytes apart.
                    int GeologicalLayerOfs = Of + p * pl + 92 + 16 * NumOfPackParameter;
                    // Checks the three fields of the last row before any row is read.
                    if (!AreLayerFieldsInPackHeader(PackHeader, GeologicalLayerOfs, NumOfGeologicalLayers, NumBytes,
                            PropertyDataByteOffs, PropertyDataByteLeng, NoOfNamePool, NoOfFmtPool, NoOfDescPool))
                    {
                        IsRawEchoData = 0;
                        return;
                    }

                    for (int j = 0; j < NumOfGeologicalLayers; j++)
                    {
                        // Example: row 2 with NumBytes 52 and the NAME column at offset 0 starts
                        // at GeologicalLayerOfs + 104.
                        int temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfNamePool];
                        GeologicalLayerNamePool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfNamePool]; k++)
                        {
                            GeologicalLayerNamePool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalLayerNamePool[j] = GeologicalLayerNamePool[j].Replace(((char)0).ToString(), "");
                        GeologicalLayerNamePool[j] = GeologicalLayerNamePool[j].Trim();

                        temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfFmtPool];
                        GeologicalUnitPool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfFmtPool]; k++)
                        {
                            GeologicalUnitPool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalUnitPool[j] = GeologicalUnitPool[j].Replace(((char)0).ToString(), "");
                        GeologicalUnitPool[j] = GeologicalUnitPool[j].Trim();

                        temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfDescPool];
                        GeologicalLayerDescriptPool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfDescPool]; k++)
                        {
                            GeologicalLayerDescriptPool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalLayerDescriptPool[j] = GeologicalLayerDescriptPool[j].Replace(((char)0).ToString(), "");
                        GeologicalLayerDescriptPool[j] = GeologicalLayerDescriptPool[j].Trim();
                    }

                    // Pages 5 and 6 hold the parameter table: the same descriptor layout followed
                    // by a single row of values.
                    p = 5;

                    if (!IsInPackHeader(PackHeader, Of + p * pl, 2 * pl))
                    {
                        IsRawEchoData = 0;
                        return;
                    }
                    for (int j = 0; j < pl; j++)
                    {
                        bp[0] = PackHeader[j * 2 + Of + p * pl];
                        bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                        iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
                    }
                    NumBytes = iBuf[2];
                    NumOfPackParameter = iBuf[3];
                    // This table needs only the column bound and the descriptor area in range, and
                    // its row count is not read. A column count of 0 leaves an empty parameter
                    // list.
                    if (NumOfPackParameter > 500 ||
                        !IsInPackHeader(PackHeader, Of + p * pl, 92 + 16 * NumOfPackParameter))
                    {
                        IsRawEchoData = 0;
                        return;
                    }

                    string[] ParaNamePool = new string[NumOfPackParameter];
                    int[] ParaDataType = new int[NumOfPackParameter];
                    int[] ParaDataByteLeng = new int[NumOfPackParameter];
                    int[] ParaDataByteOffs = new int[NumOfPackParameter + 1];
                    ParaDataByteOffs[0] = 0;

                    NoOfNamePool = 0;
                    NoOfFmtPool = 0;
                    NoOfDescPool = 0;

                    for (int j = 0; j < NumOfPackParameter; j++)
                    {
                        ParaNamePool[j] = "";
                        for (int k = 0; k < 10; k++)
                        {
                            ParaNamePool[j] += ((char)PackHeader[Of + p * pl + 92 + j * 16 + k]).ToString();
                        }
                        ParaNamePool[j] = ParaNamePool[j].Replace(((char)0).ToString(), "");
                        ParaNamePool[j] = ParaNamePool[j].Trim().ToUpper();
                        ParaDataType[j] = iBuf[46 + j * 8 + 5];
                        ParaDataByteLeng[j] = iBuf[46 + j * 8 + 5 + 1];
                        ParaDataByteOffs[j + 1] = ParaDataByteOffs[j] + ParaDataByteLeng[j];
                    }

                    listPackParameter = new MREXPackParameter[NumOfPackParameter];
                    float[] ParaValuePool = new float[NumOfPackParameter];

                    // The value row starts right after the descriptors, with parameter j at
                    // ParaDataByteOffs[j] within it.
                    int temp_DataOffs = Of + p * pl + 92 + 16 * NumOfPackParameter;
                    // The whole row is checked; its length is the sum of all column lengths.
                    if (!IsInPackHeader(PackHeader, temp_DataOffs, ParaDataByteOffs[NumOfPackParameter]))
                    {
                        IsRawEchoData = 0;
                        return;
                    }

                    for (int j = 0; j < NumOfPackParameter; j++)
                    {
                        int offs = temp_DataOffs + ParaDataByteOffs[j];
                        Byte[] tmp = new byte[ParaDataByteLeng[j]];
                        for (int j1 = 0; j1 < ParaDataByteLeng[j]; j1++)
                        {
                            tmp[j1] += PackHeader[j1 + offs];
                        }
                        int ii = ParaDataType[j];
                        // The column's type code tells GetXtfFloatValueFromBytes how to read the
                        // bytes, and the result is stored as a float whatever the type.
                        ParaValuePool[j] = NMRDataExchangeUtil.GetXtfFloatValueFromBytes(tmp, ii, pfs, hs);

                        listPackParameter[j] = new MREXPackParameter();
                        listPackParameter[j].Name = ParaNamePool[j];
                        listPackParameter[j].Type = ParaDataType[j];
                        listPackParameter[j].Value = ParaValuePool[j];

                        // Unit and description come from page 3 rows whose name equals the
                        // parameter name exactly; the parameter name was upper-cased but the row
                        // name only trimmed. With no match they keep their initial values, and
                        // with several matches the last wins.
                        for (int k = 0; k < NumOfGeologicalLayers; k++)
                        {
                            if (ParaNamePool[j] == GeologicalLayerNamePool[k])
                            {
                                listPackParameter[j].Unit = GeologicalUnitPool[k];
                                listPackParameter[j].Descript = GeologicalLayerDescriptPool[k];
                            }
                        }
                    }

                    // Pages 6 and 7 hold a table in the same layout whose rows give curve units
                    // and descriptions by curve name.
                    p = 6;
                    if (!IsInPackHeader(PackHeader, Of + p * pl, 2 * pl))
                    {
                        IsRawEchoData = 0;
                        return;
                    }
                    for (int j = 0; j < pl; j++)
                    {
                        bp[0] = PackHeader[j * 2 + Of + p * pl];
                        bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                        iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
                    }
                    NumOfGeologicalLayers = iBuf[1];
                    NumBytes = iBuf[2];
                    // Overwrites the parameter count with this table's column count until the
                    // reset at the end.
                    NumOfPackParameter = iBuf[3];
                    if (NumOfGeologicalLayers <= 0 || NumOfGeologicalLayers > 200 ||
                        NumBytes <= 0 || NumBytes > 1000 ||
                        NumOfPackParameter <= 0 || NumOfPackParameter > 500 ||
                        !IsInPackHeader(PackHeader, Of + p * pl, 92 + 16 * NumOfPackParameter))
                    {
                        IsRawEchoData = 0;
                        return;
                    }

                    PropertyNamePool = new string[NumOfPackParameter];
                    PropertyDataType = new int[NumOfPackParameter];
                    PropertyDataByteLeng = new int[NumOfPackParameter];
                    PropertyDataByteOffs = new int[NumOfPackParameter + 1];
                    PropertyDataByteOffs[0] = 0;

                    NoOfNamePool = 0;
                    NoOfFmtPool = 0;
                    NoOfDescPool = 0;

                    for (int j = 0; j < NumOfPackParameter; j++)
                    {
                        PropertyNamePool[j] = "";
                        for (int k = 0; k < 10; k++)
                        {
                            PropertyNamePool[j] += ((char)PackHeader[Of + p * pl + 92 + j * 16 + k]).ToString();
                        }
                        PropertyNamePool[j] = PropertyNamePool[j].Replace(((char)0).ToString(), "");
                        PropertyNamePool[j] = PropertyNamePool[j].Trim().ToUpper();
                        PropertyDataType[j] = iBuf[46 + j * 8 + 5];
                        PropertyDataByteLeng[j] = iBuf[46 + j * 8 + 5 + 1];
                        PropertyDataByteOffs[j + 1] = PropertyDataByteOffs[j] + PropertyDataByteLeng[j];

                        if (PropertyNamePool[j] == "NAME")
                            NoOfNamePool = j;
                        if (PropertyNamePool[j] == "UNIT")
                            NoOfFmtPool = j;
                        if (PropertyNamePool[j] == "DESCRIPT")
                            NoOfDescPool = j;
                    }

                    string[] GeologicalCurveNamePool = new string[NumOfGeologicalLayers];
                    string[] GeologicalCurveUnitPool = new string[NumOfGeologicalLayers];
                    string[] GeologicalCurveDescriptPool = new string[NumOfGeologicalLayers];

                    GeologicalLayerOfs = Of + p * pl + 92 + 16 * NumOfPackParameter;
                    if (!AreLayerFieldsInPackHeader(PackHeader, GeologicalLayerOfs, NumOfGeologicalLayers, NumBytes,
                            PropertyDataByteOffs, PropertyDataByteLeng, NoOfNamePool, NoOfFmtPool, NoOfDescPool))
                    {
                        IsRawEchoData = 0;
                        return;
                    }

                    for (int j = 0; j < NumOfGeologicalLayers; j++)
                    {
                        int temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfNamePool];
                        GeologicalCurveNamePool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfNamePool]; k++)
                        {
                            GeologicalCurveNamePool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalCurveNamePool[j] = GeologicalCurveNamePool[j].Replace(((char)0).ToString(), "");
                        GeologicalCurveNamePool[j] = GeologicalCurveNamePool[j].Trim();

                        temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfFmtPool];
                        GeologicalCurveUnitPool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfFmtPool]; k++)
                        {
                            GeologicalCurveUnitPool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalCurveUnitPool[j] = GeologicalCurveUnitPool[j].Replace(((char)0).ToString(), "");
                        GeologicalCurveUnitPool[j] = GeologicalCurveUnitPool[j].Trim();

                        temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfDescPool];
                        GeologicalCurveDescriptPool[j] = "";
                        for (int k = 0; k < PropertyDataByteLeng[NoOfDescPool]; k++)
                        {
                            GeologicalCurveDescriptPool[j] += ((char)PackHeader[k + temp_offs]).ToString();
                        }
                        GeologicalCurveDescriptPool[j] = GeologicalCurveDescriptPool[j].Replace(((char)0).ToString(), "");
                        GeologicalCurveDescriptPool[j] = GeologicalCurveDescriptPool[j].Trim();

                        // Each row applies to every curve with exactly that name; curves with no
                        // row keep their initial unit and description.
                        for (int j1 = 0; j1 < NumOfPackCurve; j1++)
                        {
                            if (GeologicalCurveNamePool[j] == listPackCurve[j1].Name)
                            {
                                listPackCurve[j1].Unit = GeologicalCurveUnitPool[j];
                                listPackCurve[j1].Descript = GeologicalCurveDescriptPool[j];
                            }
                        }
                    }
                    NumOfPackParameter = ParaValuePool.Length;  //表6的列数不作为参数个数
                }
            }
        }

        /// <summary>
        /// Reads the older layout, where each curve has a 128-byte record. If bytes 1 to 3 read
        /// "XTF", the curve records are on pages 0 and 1, the well table on page 3 and the values
        /// on page 5. Otherwise the records are on pages 4 and 5, the well table on page 1 and the
        /// values on page 3. Curve units and descriptions come straight from the records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MRExDePackHeader_v1(int NoPack, Byte[] PackHeader)
        {
            int pl = 4096;
            int pfs = IndexOfSystem;
            int hs = CodeHost;
            int Of = 1;
            int p = 0;
            string pStr = "";

            // The three bytes after the version byte are needed to test for the "XTF" mark.
            if (!IsInPackHeader(PackHeader, Of, 3))
            {
                IsRawEchoData = 0;
                return;
            }
            for (int j = 0; j < 3; j++)
                pStr += (char)PackHeader[Of + j];

            int d2 = 4;
            int offsetP = 0;

            if (pStr == "XTF")
            {
                d2 = 0;
                offsetP = 2;
            }

            byte[] bp = new byte[2];
            int[] iBuf = new int[pl];

            p = d2;
            // Two pages of curve records: 64 records of 128 bytes.
            if (!IsInPackHeader(PackHeader, Of + p * pl, 2 * pl))
            {
                IsRawEchoData = 0;
                return;
            }
            for (int j = 0; j < pl; j++)
            {
                bp[0] = PackHeader[j * 2 + Of + p * pl];
                bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
            }

            // A record of 128 bytes is 64 words, hence the word index j * 64 below.
            int m = 128; //曲线数据包曲线信息
            int NumOfGeologicalLayers;
            int NumBytes;

            //曲线数据包曲线总数
            NumOfPackCurve = 0;
            // Counts records up to the first one whose type word or element word is 0, and later
            // records are ignored. If the first record is empty, the list has no curves.
            for (int j = 0; j < (2 * pl / m); j++)
            {
                if (iBuf[j * 64 + 10] == 0 || iBuf[j * 64 + 12] == 0)
                { //曲线日志类型及元素数目缺省
                    break;
                }
                NumOfPackCurve++;
            }

            listPackCurve = new MREXPackCurve[NumOfPackCurve];
            for (int j = 0; j < NumOfPackCurve; j++)
            {
                listPackCurve[j] = new MREXPackCurve();

                // Type is word 10 (bytes 20 and 21, after the 20-byte name) and element count is
                // word 12 (bytes 24 and 25).
                listPackCurve[j].Type = iBuf[10 + j * 64];
                listPackCurve[j].Element = iBuf[12 + j * 64];

                if (iBuf[12 + j * 64] <= 0 || iBuf[10 + j * 64] <= 0 ||
                    iBuf[10 + j * 64] > 11)
                {//元素数目、数据类型的有效性检查
                    IsRawEchoData = 0;
                    return;
                }

                string S1, S2, S3;
                S1 = "";
                S2 = "";
                S3 = "";
                // The name is bytes 0 to 19 of the record, the unit 36 to 55 and the description
                // 56 to 103. For the 64th record the last of these is byte 63*128 + 103 = 8167,
                // inside the two checked pages.
                for (int j1 = 0; j1 < 20; j1++)
                {
                    S1 += ((char)PackHeader[j1 + Of + p * pl + m * j]).ToString();
                    S2 += ((char)PackHeader[36 + j1 + Of + p * pl + m * j]).ToString();
                }
                for (int j1 = 0; j1 < 48; j1++)
                {
                    S3 += ((char)PackHeader[56 + j1 + Of + p * pl + m * j]).ToString();
                }
                S1 = S1.Replace(((char)0).ToString(), "").Trim();
                S2 = S2.Replace(((char)0).ToString(), "").Trim();
                S3 = S3.Replace(((char)0).ToString(), "").Trim();

                listPackCurve[j].Name = S1;
                listPackCurve[j].Unit = S2;
                listPackCurve[j].Descript = S3;
            }

            // The instrument parameter page is passed over without being read.
            p = offsetP;  //仪器参数包

            p = offsetP + 1;  //CIF井参数包
            // Same table layout as in the version 4 reader: row, byte and column counts in words 1
            // to 3, with descriptors from byte 92.
            if (!IsInPackHeader(PackHeader, Of + p * pl, 2 * pl))
            {
                IsRawEchoData = 0;
                return;
            }
            for (int j = 0; j < pl; j++)
            {
                bp[0] = PackHeader[j * 2 + Of + p * pl];
                bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
            }
            NumOfGeologicalLayers = iBuf[1];
            NumBytes = iBuf[2];
            NumOfPackParameter = iBuf[3];

            // Same limits as the version 4 tables; failing them clears the flag and nothing more
            // is read.
            if (NumOfGeologicalLayers <= 0 || NumOfGeologicalLayers > 200 ||
                NumBytes <= 0 || NumBytes > 1000 ||
                NumOfPackParameter <= 0 || NumOfPackParameter > 500)
            {
                IsRawEchoData = 0;
            }
            else
            {
                string[] PropertyNamePool = new string[NumOfPackParameter];
                int[] PropertyDataType = new int[NumOfPackParameter];
                int[] PropertyDataByteLeng = new int[NumOfPackParameter];
                int[] PropertyDataByteOffs = new int[NumOfPackParameter + 1];
                PropertyDataByteOffs[0] = 0;

                int NoOfNamePool = 0;
                int NoOfFmtPool = 0;
                int NoOfDescPool = 0;

                for (int j = 0; j < NumOfPackParameter; j++)
                {
                    PropertyNamePool[j] = "";
                    for (int j1 = 0; j1 < 10; j1++)
                    {
                        PropertyNamePool[j] += ((char)PackHeader[Of + p * pl + 92 + j * 16 + j1]).ToString();
                    }
                    PropertyNamePool[j] = PropertyNamePool[j].Replace(((char)0).ToString(), "");
                    PropertyNamePool[j] = PropertyNamePool[j].Trim().ToUpper();
                    PropertyDataType[j] = iBuf[46 + j * 8 + 5];
                    PropertyDataByteLeng[j] = iBuf[46 + j * 8 + 5 + 1];
                    PropertyDataByteOffs[j + 1] = PropertyDataByteOffs[j] + PropertyDataByteLeng[j];

                    if (PropertyNamePool[j] == "NAME")
                        NoOfNamePool = j;
                    if (PropertyNamePool[j] == "UNIT")
                        NoOfFmtPool = j;
                    if (PropertyNamePool[j] == "DESCRIPT")
                        NoOfDescPool = j;
                }

                string[] GeologicalLayerNamePool = new string[NumOfGeologicalLayers];
                string[] GeologicalLayerUnitPool = new string[NumOfGeologicalLayers];
                string[] GeologicalLayerDescriptPool = new string[NumOfGeologicalLayers];

                int GeologicalLayerOfs = Of + p * pl + 92 + 16 * NumOfPackParameter;
                if (!AreLayerFieldsInPackHeader(PackHeader, GeologicalLayerOfs, NumOfGeologicalLayers, NumBytes,
                        PropertyDataByteOffs, PropertyDataByteLeng, NoOfNamePool, NoOfFmtPool, NoOfDescPool))
                {
                    IsRawEchoData = 0;
                    return;
                }

                for (int j = 0; j < NumOfGeologicalLayers; j++)
                {
                    int temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfNamePool];
                    GeologicalLayerNamePool[j] = "";
                    for (int j1 = 0; j1 < PropertyDataByteLeng[NoOfNamePool]; j1++)
                    {
                        GeologicalLayerNamePool[j] += ((char)PackHeader[j1 + temp_offs]).ToString();
                    }
                    GeologicalLayerNamePool[j] = GeologicalLayerNamePool[j].Replace(((char)0).ToString(), "");
                    GeologicalLayerNamePool[j] = GeologicalLayerNamePool[j].Trim();

                    temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfFmtPool];
                    GeologicalLayerUnitPool[j] = "";
                    for (int j1 = 0; j1 < PropertyDataByteLeng[NoOfFmtPool]; j1++)
                    {
                        GeologicalLayerUnitPool[j] += ((char)PackHeader[j1 + temp_offs]).ToString();
                    }
                    GeologicalLayerUnitPool[j] = GeologicalLayerUnitPool[j].Replace(((char)0).ToString(), "");
                    GeologicalLayerUnitPool[j] = GeologicalLayerUnitPool[j].Trim();

                    temp_offs = GeologicalLayerOfs + j * NumBytes + PropertyDataByteOffs[NoOfDescPool];
                    GeologicalLayerDescriptPool[j] = "";
                    for (int j1 = 0; j1 < PropertyDataByteLeng[NoOfDescPool]; j1++)
                    {
                        GeologicalLayerDescriptPool[j] += ((char)PackHeader[j1 + temp_offs]).ToString();
                    }
                    GeologicalLayerDescriptPool[j] = GeologicalLayerDescriptPool[j].Replace(((char)0).ToString(), "");
                    GeologicalLayerDescriptPool[j] = GeologicalLayerDescriptPool[j].Trim();
                }

                // The parameter values page; only this single page is checked and read, as 2048
                // words.
                p = offsetP + 3;

                if (!IsInPackHeader(PackHeader, Of + p * pl, pl))
                {
                    IsRawEchoData = 0;
                    return;
                }
                for (int j = 0; j < pl / 2; j++)
                {
                    bp[0] = PackHeader[j * 2 + Of + p * pl];
                    bp[1] = PackHeader[j * 2 + 1 + Of + p * pl];
                    iBuf[j] = NMRDataExchangeUtil.ReadXTFUInt16(bp, pfs, hs);
                }
                NumBytes = iBuf[2];
                NumOfPackParameter = iBuf[3];
                // Checks the column bound and that the descriptor area lies in the header; the row
                // count is not read.
                if (NumOfPackParameter > 500 ||
                    !IsInPackHeader(PackHeader, Of + p * pl, 92 + 16 * NumOfPackParameter))
                {
                    IsRawEchoData = 0;
                    return;
                }

                string[] ParaNamePool = new string[NumOfPackParameter];
                int[] ParaDataType = new int[NumOfPackParameter];
                int[] ParaDataByteLeng = new int[NumOfPackParameter];
                int[] ParaDataByteOffs = new int[NumOfPackParameter + 1];
                ParaDataByteOffs[0] = 0;

                NoOfNamePool = 0;
                NoOfFmtPool = 0;
                NoOfDescPool = 0;

                for (int j = 0; j < NumOfPackParameter; j++)
                {
                    ParaNamePool[j] = "";
                    for (int j1 = 0; j1 < 10; j1++)
                    {
                        ParaNamePool[j] += ((char)PackHeader[Of + p * pl + 92 + j * 16 + j1]).ToString();
                    }
                    ParaNamePool[j] = ParaNamePool[j].Replace(((char)0).ToString(), "");
                    ParaNamePool[j] = ParaNamePool[j].Trim().ToUpper();
                    ParaDataType[j] = iBuf[46 + j * 8 + 5];
                    ParaDataByteLeng[j] = iBuf[46 + j * 8 + 5 + 1];
                    ParaDataByteOffs[j + 1] = ParaDataByteOffs[j] + ParaDataByteLeng[j];
                }

                listPackParameter = new MREXPackParameter[NumOfPackParameter];
                float[] ParaValuePool = new float[NumOfPackParameter];

                // One value row follows right after the descriptors.
                int temp_DataOffs = Of + p * pl + 92 + 16 * NumOfPackParameter;
                if (!IsInPackHeader(PackHeader, temp_DataOffs, ParaDataByteOffs[NumOfPackParameter]))
                {
                    IsRawEchoData = 0;
                    return;
                }

                for (int j = 0; j < NumOfPackParameter; j++)
                {
                    int offs = temp_DataOffs + ParaDataByteOffs[j];
                    Byte[] tmp = new byte[ParaDataByteLeng[j]];
                    for (int j1 = 0; j1 < ParaDataByteLeng[j]; j1++)
                    {
                        tmp[j1] += PackHeader[j1 + offs];
                    }
                    int ii = ParaDataType[j];
                    ParaValuePool[j] = NMRDataExchangeUtil.GetXtfFloatValueFromBytes(tmp, ii, pfs, hs);

                    listPackParameter[j] = new MREXPackParameter();
                    listPackParameter[j].Name = ParaNamePool[j];
                    listPackParameter[j].Type = ParaDataType[j];
                    listPackParameter[j].Value = ParaValuePool[j];

                    for (int k1 = 0; k1 < NumOfGeologicalLayers; k1++)
                    {
                        // Unit and description come from the well table row with exactly the same
                        // name, and the last matching row wins.
                        if (ParaNamePool[j] == GeologicalLayerNamePool[k1])
                        {
                            listPackParameter[j].Unit = GeologicalLayerUnitPool[k1];
                            listPackParameter[j].Descript = GeologicalLayerDescriptPool[k1];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies this pack's name parts and success flag into rawEchoCurve. For a good decode it
        /// then sets Tw, Te, NoE and Freq from the parameters DESPACE, BINDIST, NOSEXAMP and
        /// RUNFREQ, two scale factors from curve units, and each curve's byte offset within one
        /// level record. Names and units are compared exactly and case-sensitively.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MRExGetEchoParaAndScaleFactor(int NoPack)
        {
            rawEchoCurve.NamePrefix = mrexDePackFacePar.PackNameHeader[mrexDePackFacePar.NoSelectPackNameHeader];
            rawEchoCurve.NamePostfix = LevelString;
            // Characters 4 and 5 of the pack name, which are the two-digit pack number when the
            // prefix has four characters; a name shorter than 6 throws.
            rawEchoCurve.NameNo[NoPack] = PackName[NoPack].Substring(4, 2);
            // Total found pack count, rewritten for every header.
            rawEchoCurve.NoG = NumOfPack;
            rawEchoCurve.IsPackOk[NoPack] = IsRawEchoData;

            // Nothing else is set for a failed pack, and its curve offsets are not computed.
            if (IsRawEchoData == 0)
                return;

            float tfa = 1;  //回波间隔单位转换成ms
            float dfa = 1;  //深度单位转换成m
            for (int j = 0; j < NumOfPackParameter; j++)
            {
                if (listPackParameter[j].Name == "DESPACE")
                {
                    float Teo = listPackParameter[j].Value;
                    // The factor converts to milliseconds: 500 with unit "US" gives 0.5, 0.2 with
                    // unit "S" gives 200, and any other unit leaves the value as it is.
                    if (listPackParameter[j].Unit == "US")
                        tfa = 0.001f;
                    if (listPackParameter[j].Unit == "S")
                        tfa = 1000;
                    rawEchoCurve.Tw[NoPack] = Teo * tfa;  //简化为:Tw=DESPACE，读取时经过单位转换成MS
                }
                if (listPackParameter[j].Name == "BINDIST")
                {
                    float Dep = listPackParameter[j].Value;
                    // Uses the same unit test and factors as DESPACE, and the result goes to Te.
                    if (listPackParameter[j].Unit == "US")
                        dfa = 0.001f;
                    if (listPackParameter[j].Unit == "S")
                        dfa = 1000;
                    rawEchoCurve.Te[NoPack] = Dep * dfa;  //深度，读取时经过单位转换成m
                }
                if (listPackParameter[j].Name == "NOSEXAMP")
                {
                    // The cast to int truncates, so 99.9 becomes 99.
                    rawEchoCurve.NoE[NoPack] = (int)listPackParameter[j].Value;
                }
                if (listPackParameter[j].Name == "RUNFREQ")
                {
                    rawEchoCurve.Freq[NoPack] = listPackParameter[j].Value;
                }
            }

            // These defaults of 1 apply unless a curve checked below sets them.
            rawEchoCurve.EchoScale[NoPack] = 1;  //缺省幅值数据的缩放系数为1
            rawEchoCurve.DepthScale[NoPack] = 1; //缺省深度的缩放系数为1

            int sum = 0;
            for (int j = 0; j < NumOfPackCurve; j++)
            {
                if (listPackCurve[j].Name == "EA")
                {
                    // An "EA" curve in unit "MV" gets the echo scale 0.01.
                    if (listPackCurve[j].Unit == "MV")
                        rawEchoCurve.EchoScale[NoPack] = 0.01f;
                }
                if (listPackCurve[j].Name == "DEPTH")
                {
                    // Any depth unit containing "MM" sets the factor 0.00001; MRExDePackCurvefloat
                    // multiplies the depth limits by it.
                    if (listPackCurve[j].Unit.Contains("MM"))
                        rawEchoCurve.DepthScale[NoPack] = 0.00001f;
                }

                // Offsets accumulate in curve order. If the first curve's type takes 4 bytes and
                // it has 1 element, the second starts at byte 4; a second curve of 2-byte type and
                // 100 elements moves the third to byte 204.
                listPackCurve[j].offset = sum;
                sum += NMRDataExchangeUtil.LenOfXTFCode(listPackCurve[j].Type) * listPackCurve[j].Element;
            }
        }

        /// <summary>
        /// Unpacks NumLev level records of NumDimEle bytes each into the DEPTH, EX and EY curves
        /// and stores the level count. It also derives the depth direction and the scaled minimum
        /// and maximum positive depth for pack NoPack. PackCurve must hold at least NumDimEle *
        /// NumLev values, each a byte value stored as a float.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MRExDePackCurvefloat(int NoPack, float[] PackCurve, int NumDimEle, int NumLev,
                                        out float[] EX, out float[] EY, out float[] DEPTH)
        {
            int a = 0;
            int NumOfE = rawEchoCurve.NoE[NoPack];

            Byte[] by = new byte[NumDimEle * NumLev];
            // Example: 199.95 becomes 200.05 and casts to 200, where plain truncation would give
            // 199.
            for (int j = 0; j < NumDimEle * NumLev; j++)
                by[j] = (byte)(PackCurve[j] + 0.1f); //必须先增加0.1f，标识存储数据转换成模拟量成浮点数后，比存储的整数字节数据多1或2

            // Each curve is found by name, and a missing one comes back as an empty array.
            MRExDePackParaCurvefloat(MREXConstString.strDEPTH, by, NumDimEle, NumLev, out a, out DEPTH);
            MRExDePackParaCurvefloat(MREXConstString.strEX, by, NumDimEle, NumLev, out a, out EX);
            MRExDePackParaCurvefloat(MREXConstString.strEY, by, NumDimEle, NumLev, out a, out EY);

            rawEchoCurve.NumLev[NoPack] = NumLev;

            // These start values lie outside any real depth. If no depth is positive they remain,
            // giving a minimum of 1e10 and a maximum of -1e10 before scaling.
            float tmpdmin = 10000000000.0f;
            float tmpdmax = -10000000000.0f;
            int to3 = 0;
            int to5 = 0;
            for (int j = 0; j < NumLev; j++)
            {
                if (DEPTH[j] > 0.0f && DEPTH[j] < tmpdmin)
                    tmpdmin = DEPTH[j];
                if (DEPTH[j] > 0.0f && DEPTH[j] > tmpdmax)
                    tmpdmax = DEPTH[j];

                // to3 is the first index from the middle with a positive depth, and to5 a positive
                // one at least 5 further on. With 20 levels all positive, to3 is 10 and to5 is 15.
                if (to3 == 0 && NumLev / 2 + j < DEPTH.Length)
                    if (DEPTH[NumLev / 2 + j] > 0.0f)
                        to3 = NumLev / 2 + j;

                if (to3 != 0 && to5 == 0 && NumLev / 2 + j + 5 < DEPTH.Length)
                    if (DEPTH[NumLev / 2 + j + 5] > 0.0f)
                        to5 = NumLev / 2 + j + 5;
            }

            rawEchoCurve.DepthDir[NoPack] = -1;
            // Depth that does not fall between the two points, within 0.00001, counts as
            // increasing (1), and a fall gives -1. If neither index was found, both are 0 and
            // DEPTH[0] is compared with itself, giving 1.
            if (DEPTH[to3] < (DEPTH[to5] + 0.00001))
                rawEchoCurve.DepthDir[NoPack] = 1;

            // Scaled by the DepthScale set from the DEPTH curve's unit in
            // MRExGetEchoParaAndScaleFactor.
            rawEchoCurve.DepthMin[NoPack] = tmpdmin * rawEchoCurve.DepthScale[NoPack];
            rawEchoCurve.DepthMax[NoPack] = tmpdmax * rawEchoCurve.DepthScale[NoPack];
        }

        /// <summary>
        /// Extracts the curve named ParaCurveName from PackData. Level k occupies the bytes from
        /// k*NumDimEle, and element j of the curve sits at its offset plus j times its value size.
        /// Results go level by level, so element j of level k is ex[j + k*NumDimE]. Example: offset
        /// 4, 2-byte values and 208-byte levels put level 3, element 5 at byte 4 + 10 + 624 = 638.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MRExDePackParaCurvefloat(string ParaCurveName, Byte[] PackData, int NumDimEle, int NumLev,
            out int NumDimE, out float[] ex)
        {
            //解析请求的参数、曲线
            int pfs = IndexOfSystem;
            int hs = CodeHost;

            // These defaults are returned when no curve has the name.
            NumDimE = 0;
            ex = new float[0];

            for (int i = 0; i < NumOfPackCurve; i++)
            {
                // If several curves share the name, the last one that passes the size check wins.
                if (ParaCurveName == listPackCurve[i].Name)
                {
                    int dataType;
                    dataType = listPackCurve[i].Type;
                    NumDimE = listPackCurve[i].Element;
                    int lenbyte = NMRDataExchangeUtil.LenOfXTFCode(dataType);

                    int offset;
                    offset = listPackCurve[i].offset;

                    // Skips the curve if its bytes would run past one level record or the buffer
                    // is shorter than NumLev records.
                    if (offset < 0 || offset + NumDimE * lenbyte > NumDimEle || NumDimEle * NumLev > PackData.Length)
                        continue;

                    Byte[] tmp = new byte[lenbyte];
                    ex = new float[NumDimE * NumLev];

                    for (int k = 0; k < NumLev; k++)
                    {
                        for (int j = 0; j < NumDimE; j++)
                        {
                            for (int k1 = 0; k1 < lenbyte; k1++)
                                tmp[k1] = PackData[k1 + offset + j * lenbyte + k * NumDimEle];
                            ex[j + k * NumDimE] = NMRDataExchangeUtil.GetXtfFloatValueFromBytes(tmp, dataType, pfs, hs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when Length bytes from Offset lie inside the array. Comparing Offset with
        /// PackHeader.Length - Length avoids computing Offset + Length, which could overflow.
        /// Example: a 100-byte array accepts offset 90 with length 10 but not with length 11, and
        /// accepts a zero length at offset 100.
        /// </summary>
        private static bool IsInPackHeader(Byte[] PackHeader, int Offset, int Length)
        {
            return Offset >= 0 && Length >= 0 && Offset <= PackHeader.Length - Length;
        }

        /// <summary>
        /// Checks the listed fields of the last row only; earlier rows lie NumBytes apart at lower
        /// offsets, so their fields end sooner. Fields holds column indexes into FieldOfs and
        /// FieldLeng, and NumLayers must be at least 1, which every caller checks first.
        /// </summary>
        private static bool AreLayerFieldsInPackHeader(Byte[] PackHeader, int LayerOfs, int NumLayers, int NumBytes,
            int[] FieldOfs, int[] FieldLeng, params int[] Fields)
        {
            // Example: a version 4 page 3 table with 3 columns starts its rows at 1 + 3*4096 + 92
            // + 48 = 12429. With 10 rows of 52 bytes, the last row begins at 12429 + 9*52 = 12897.
            int lastLayerOfs = LayerOfs + (NumLayers - 1) * NumBytes;
            foreach (int f in Fields)
            {
                if (!IsInPackHeader(PackHeader, lastLayerOfs + FieldOfs[f], FieldLeng[f]))
                    return false;
            }
            return true;
        }
    }
}
