/*
 * Picks which interpretation mode from a text mode database fits one acquisition, by comparing the
 * database records with three 80-point data arrays and a fixed-column header string.
 * MrilpModeSearch runs the steps in the order they need: ParseHeadPara fills the header fields
 * (numBand, noE, te, tw and the depth offsets), ReadAllModeInf loads the records into modes and
 * sets numModes, MatchModes derives group and band counts from the data and marks each record, and
 * BuildModeReport turns the marks into display text and maybeMode. The Matched flags depend only
 * on the data arrays. IdModeOk also needs the header values. ReadModePara reuses the read and
 * match steps to copy one named mode into modePara, without reparsing the header.
 */
using System;
using System.IO;

namespace TelvaNor.NMR1D_MRILP
{
    //解释模式集并完义模式参数
    public class MrilpMode
    {
        /// <summary>
        /// One database mode. The constructor's fixed sizes cap a record at 5 groups and 40 band
        /// types.
        /// </summary>
        private class ModeRecord {
            /// <summary>
            /// Written by MatchModes and read by BuildModeReport and ReadModePara.
            /// </summary>
            public int Matched; //1-matched; 0-not matched;
            public string ModeName; //Mode Name
	        public int OuterMRHeader;  //OuterMRHeader
	        public int InnerMRHeader;  //InnerMRHeader
	        public int NumGroup;  //NoGroup
	        public int[]BandTypeList;  //current mode, BandTypeList
	        public int NumBandType;  //NumBandType
	        public int[]NoE; //NoE for current mode
	        public int[]GroupPara2;
	        public int[]GroupPara3;
	        public int[]GroupPara4;
	        public int[]GroupPara5;
	        public float[]Te; //Te for current mode
	        public float[]Tw; //Tw for current mode
	        public float[]LogEcho;
            public float[]LogWet;
            public ModeRecord() {
                // A band-type count above 40 or a sixth group makes the parsers throw
                // IndexOutOfRangeException.
                BandTypeList = new int[40]; NoE = new int[5]; GroupPara2 = new int[5]; GroupPara3 = new int[5]; GroupPara4 = new int[5];
                GroupPara5 = new int[5]; Te = new float[5]; Tw = new float[5]; LogEcho = new float[5]; LogWet = new float[5];
	        }
        }

        float[] dataBuffer1;
        float[] dataBuffer2;
        float[] dataBuffer3;
        /// <summary>
        /// MatchModes reads this many entries from each input array and then reads further ones at
        /// an offset, so callers need at least 80 points.
        /// </summary>
        int numDataPoints;

        /// <summary>
        /// One-based index of the last record that passed both the data match and the header check;
        /// 0 when none did.
        /// </summary>
        public int IdModeOk;
        public string DataStrShow;
        public string ModeStrShow;
        public string ParaStrShow;

        int matchedModeCount;
        /// <summary>
        /// One-based record numbers of the matched modes, in file order, with room for 200.
        /// </summary>
        int[] matchedModeNos;

        public MaybeMode maybeMode;
        /// <summary>
        /// Room for 500 records; after reading, only the first numModes slots are filled.
        /// </summary>
        ModeRecord[] modes;
        /// <summary>
        /// Starts at 500 although every slot is still null; ReadAllModeInf must run before
        /// MatchModes to replace it with the real count.
        /// </summary>
        int numModes;

        public ModePara modePara;

	    //解释计算参数
	    int numBand;  //NumBand
	    int[]noE;  //NoE
	    float[]te;  //Te
	    float[]tw;  //Tw
	    /// <summary>
	    /// Depth offsets from the header; the third is GR minus MR and is also copied into
	    /// maybeMode.
	    /// </summary>
	    float mrDepOffset;  //MRDepOffset
	    float grDepOffset;  //GRDepOffset
	    float mrGrDepOffset;  //MRGRDepOffset
	    /// <summary>
	    /// Derived from the data arrays by MatchModes, then compared with each record's NumGroup
	    /// and NumBandType.
	    /// </summary>
	    int eNumGroup;  //eNumGroup
	    int bNumBands;  //bNumBands
	    /// <summary>
	    /// Cleared on each call, then only entries whose group id appears in the data are written,
	    /// so the others stay 0.
	    /// </summary>
	    int[] eNoE;  //eNoE

        public MrilpMode()
        {
            dataBuffer1 = new float[80];
            dataBuffer2 = new float[80];
            dataBuffer3 = new float[80];
            numDataPoints = 80;

            DataStrShow = "";
            ModeStrShow = "";
            ParaStrShow = "";

            matchedModeNos = new int[200];
            maybeMode = new MaybeMode();
            modes = new ModeRecord[500];
            numModes = 500;
            modePara = new ModePara();

            noE = new int[5];
            te = new float[5];
            tw = new float[5];
            eNoE = new int[5];
        }//构造函数

        /// <summary>
        /// The header must be parsed before matching, because the header check in MatchModes reads
        /// noE, te, tw and numBand.
        /// </summary>
        public void MrilpModeSearch(string ModeDBFileName, string HeadParaStr, float[] CACT, float[] GRP, float[] CECH) {
            ParseHeadPara(HeadParaStr);

            ReadAllModeInf(ModeDBFileName);

            MatchModes(CACT, GRP, CECH);

            BuildModeReport();
        }//MrilpModeSearch

        /// <summary>
        /// Reads fixed character ranges, so headParaStr must be at least 1378 characters long
        /// (offset 1328 plus 50). An empty range leaves zeros. The echo-count, Te and Tw fields are
        /// split on single spaces, so their values must be separated by exactly one space. For
        /// example, numBand 3 with "10 20 30" gives noE = {10, 20, 30}.
        /// </summary>
        void ParseHeadPara(string headParaStr)
        {
		    string field = headParaStr.Substring(304, 16).Replace(" ", " ").Trim();
            numBand = 0;
		    if (field  != "") numBand = Int32.Parse(field);

		    field = headParaStr.Substring(128, 50).Replace(" ", " ").Trim();
            if (field != "") {
                for (int i = 0; i < numBand; i++) noE[i] = Int32.Parse(field.Split(' ')[i].Trim());
            } else {
                for (int i = 0; i < numBand; i++) noE[i] = 0;
            }

            field = headParaStr.Substring(448, 50).Replace(" ", " ").Trim();
            if (field != "") {
                for (int i = 0; i < numBand; i++) te[i] = (float)Double.Parse(field.Split(' ')[i].Trim());
            } else {
                for (int i = 0; i < numBand; i++) te[i] = 0;
            }

            field = headParaStr.Substring(498, 50).Replace(" ", " ").Trim();
            if (field != "") {
                for (int i = 0; i < numBand; i++) tw[i] = (float)Double.Parse(field.Split(' ')[i].Trim());
            } else {
                for (int i = 0; i < numBand; i++) tw[i] = 0;
            }

            // Each Replace pass turns a run of n spaces into ceil(n/2), so the four passes
            // collapse runs of up to 16 spaces to one (16 → 8 → 4 → 2 → 1) before the two offsets
            // are split.
            field = headParaStr.Substring(1328, 50).Replace(" ", " ").Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
            if (field != "") {
                mrDepOffset = (float)Double.Parse(field.Split(' ')[0].Trim());
                grDepOffset = (float)Double.Parse(field.Split(' ')[1].Trim());
            } else {
                mrDepOffset = 0;  grDepOffset = 0;
            }
            // For example, MR 1.5 and GR 0.5 give -1.0.
            mrGrDepOffset = grDepOffset - mrDepOffset;

            maybeMode.MRDepOffset = mrDepOffset;  maybeMode.GRDepOffset = grDepOffset;  maybeMode.MRGRDepOffset = mrGrDepOffset;

            // Display text with <br> separators: band count, then the echo-count, Te and Tw rows,
            // then the three offsets.
            ParaStrShow = "";
            ParaStrShow += "<br>";
		    ParaStrShow += "<br>";
		    ParaStrShow = ParaStrShow + "NumOfBand" + "  " + numBand.ToString();
		    ParaStrShow += "<br>";
            for (int i = 0; i < numBand; i++) ParaStrShow = ParaStrShow + noE[i].ToString() + " ";
		    ParaStrShow += "<br>";
            for (int i = 0; i < numBand; i++) ParaStrShow = ParaStrShow + te[i].ToString() + " ";
		    ParaStrShow += "<br>";
            for (int i = 0; i < numBand; i++) ParaStrShow = ParaStrShow + tw[i].ToString() + " ";
		    ParaStrShow += "<br>";
		    ParaStrShow += mrDepOffset.ToString();
		    ParaStrShow += "<br>";
		    ParaStrShow += grDepOffset.ToString();
		    ParaStrShow += "<br>";
		    ParaStrShow = ParaStrShow + mrGrDepOffset.ToString() + "<br>";
        }

        /// <summary>
        /// Skips lines up to a marker line. Each record then has three skipped lines, a name line
        /// (preceded by an optional "====" line), a line with outer header, inner header and group
        /// count, five group blocks of five lines each, eight skipped lines, a band-type count line
        /// and a band-type list line. Reading stops when the name line equals the end marker. If a
        /// marker is missing, ReadLine returns null at end of file and Trim throws.
        /// </summary>
        void ReadAllModeInf(string modeDBFileName)
        {
		    StreamReader sor = new StreamReader(modeDBFileName);
            int skipCount;
            for (; ; )
            {
                if (sor.ReadLine().Trim() == "MTEGASWC15A") {
                    break;
                }
            }

            // Counts the records read; more than 500 overruns the modes array.
            int nMaxMode = 0;
            while (true)
            {
                sor.ReadLine(); sor.ReadLine(); sor.ReadLine(); string line = sor.ReadLine().Trim(); if (line == "====") line = sor.ReadLine().Trim();  //ModeName
                if (line == "plitnnnn") break;
                modes[nMaxMode] = new ModeRecord();

                // Only the first space-separated token of the line is kept as the name.
                modes[nMaxMode].ModeName = line.Split(' ')[0];

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                modes[nMaxMode].OuterMRHeader = Int32.Parse(line.Split(' ')[0].Trim());
                modes[nMaxMode].InnerMRHeader = Int32.Parse(line.Split(' ')[1].Trim());
                modes[nMaxMode].NumGroup = Int32.Parse(line.Split(' ')[2].Trim());

                // A group block is one skipped line, a line of five integers, a line of four
                // floats (Te, Tw, LogEcho, LogWet) and two skipped lines, so all five groups are
                // read whatever NumGroup says.
                for (int i = 0; i < 5; i++ ) {
                    sor.ReadLine();
                    line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                    modes[nMaxMode].NoE[i] = Int32.Parse(line.Split(' ')[0].Trim());
                    modes[nMaxMode].GroupPara2[i] = Int32.Parse(line.Split(' ')[1].Trim());
                    modes[nMaxMode].GroupPara3[i] = Int32.Parse(line.Split(' ')[2].Trim());
                    modes[nMaxMode].GroupPara4[i] = Int32.Parse(line.Split(' ')[3].Trim());
                    modes[nMaxMode].GroupPara5[i] = Int32.Parse(line.Split(' ')[4].Trim());

                    line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                    modes[nMaxMode].Te[i] = (float)Double.Parse(line.Split(' ')[0].Trim());
                    modes[nMaxMode].Tw[i] = (float)Double.Parse(line.Split(' ')[1].Trim());
                    modes[nMaxMode].LogEcho[i] = (float)Double.Parse(line.Split(' ')[2].Trim());
                    modes[nMaxMode].LogWet[i] = (float)Double.Parse(line.Split(' ')[3].Trim());

                    sor.ReadLine(); sor.ReadLine();
                }//i

                skipCount = 8;
                for (int i = 0; i < skipCount; i++) sor.ReadLine();
                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " "); modes[nMaxMode].NumBandType = Int32.Parse(line.Split(' ')[0].Trim());

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                // The list must hold at least NumBandType tokens, or indexing the split result
                // throws.
                for (int i = 0; i < modes[nMaxMode].NumBandType; i++ ) modes[nMaxMode].BandTypeList[i] = Int32.Parse(line.Split(' ')[i].Trim());

                nMaxMode++;
            }

            numModes = nMaxMode;

            sor.Close();
        }
        /// <summary>
        /// Reads a second record layout into the same modes and numModes, so MatchModes can follow
        /// it. The three header integers sit on separate lines, and each per-group attribute is one
        /// line holding NumGroup values. GroupPara2 and GroupPara4 end up 0, and LogEcho and LogWet
        /// keep the constructor's zeros. Twelve lines are skipped before the band-type lines.
        /// </summary>
        public void ReadAllModeInf_New(string ModeDBFileName)
        {
            StreamReader sor = new StreamReader(ModeDBFileName);

            int skipCount;
            for (;;)
            {
                if (sor.ReadLine().Trim() == "MTEGASWC15A") {
                    break;
                }
            }

            int nMaxMode = 0;
            while (true)
            {
                sor.ReadLine(); sor.ReadLine(); sor.ReadLine(); string line = sor.ReadLine().Trim(); if (line == "====") line = sor.ReadLine().Trim();  //ModeName
                if (line == "plitnnnn") break;
                modes[nMaxMode] = new ModeRecord();

                modes[nMaxMode].ModeName = line.Split(' ')[0];

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                modes[nMaxMode].OuterMRHeader = Int32.Parse(line.Split(' ')[0].Trim());//OuterMRHeader
                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                modes[nMaxMode].InnerMRHeader = Int32.Parse(line.Split(' ')[0].Trim());//InnerMRHeader
                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                modes[nMaxMode].NumGroup = Int32.Parse(line.Split(' ')[0].Trim());//NoGroup

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                // NumGroup above 5 overruns the 5-entry group arrays.
                for (int i = 0; i < modes[nMaxMode].NumGroup; i++ )
                {
                    modes[nMaxMode].NoE[i] = Int32.Parse(line.Split(' ')[i].Trim());
                    modes[nMaxMode].GroupPara2[i] = 0;
                    modes[nMaxMode].GroupPara3[i] = 0;
                    modes[nMaxMode].GroupPara4[i] = 0;
                }

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                for (int i = 0; i < modes[nMaxMode].NumGroup; i++ )
                {
                    modes[nMaxMode].GroupPara3[i] = Int32.Parse(line.Split(' ')[i].Trim());
                }

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                for (int i = 0; i < modes[nMaxMode].NumGroup; i++ )
                {
                    modes[nMaxMode].Te[i] = (float)Double.Parse(line.Split(' ')[i].Trim());
                }

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                for (int i = 0; i < modes[nMaxMode].NumGroup; i++ )
                {
                    modes[nMaxMode].Tw[i] = (float)Double.Parse(line.Split(' ')[i].Trim());
                }

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                for (int i = 0; i < modes[nMaxMode].NumGroup; i++)
                {
                    modes[nMaxMode].GroupPara5[i] = Int32.Parse(line.Split(' ')[i].Trim());
                }

                skipCount = 4 + 8;
                for (int i = 0; i < skipCount; i++) sor.ReadLine();

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " "); modes[nMaxMode].NumBandType = Int32.Parse(line.Split(' ')[0].Trim());

                line = sor.ReadLine().Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");

                for (int i = 0; i < modes[nMaxMode].NumBandType; i++ ) modes[nMaxMode].BandTypeList[i] = Int32.Parse(line.Split(' ')[i].Trim());

                nMaxMode++;
		    }//while true

            numModes = nMaxMode;

            sor.Close();
        }
        /// <summary>
        /// Over points with grp above 0, the largest rounded cact plus one becomes bNumBands, and
        /// the largest rounded grp minus 64 becomes eNumGroup. For example, cact 0, 1, 2 with grp
        /// 65, 66, 67 give 3 bands and 3 groups. If no point has grp above 0, the counts are 1 and
        /// 0 and nTE stays 0.
        /// </summary>
        void MatchModes(float[] cact, float[] grp, float[] cech)
        {
            DataStrShow = "";
		    DataStrShow += "<br>";
		    DataStrShow += "InNo             InCACT[i].Point               InCACT[i].Area                InCACT[i].CadZK";
		    DataStrShow += "<br>";

            int value;
            for (int n = 0; n < numDataPoints; n++) {
                DataStrShow = DataStrShow + n.ToString()  + "           " + cact[n].ToString()  + "           " + grp[n].ToString()  + "           " + cech[n].ToString() + "                  ";
            }

            IdModeOk = 0;

            bNumBands = 0;
            eNumGroup = 0;

            int nTE = 0;

            for (int i = 0; i < numDataPoints; i++ ) {
                if (grp[i] > 0) {
                    value = (int)(cact[i] + 0.5);
                    if (bNumBands < value) bNumBands = value;

                    value = (int)(grp[i] + 0.5) - 64;
                    if (eNumGroup < value) eNumGroup = value;
                }
            }//i
            bNumBands++;

            // nTE is the first point with a group id and a band value below 0.5. The per-band
            // entries are read as bNumBands consecutive points starting there.
            for (int i = 0; i < numDataPoints; i++ ) {
                if (grp[i] > 0 && cact[i] < 0.5) {
                    nTE = i;
                    break;
                }
            }

            for (int i = 0; i < eNoE.Length; i++) eNoE[i] = 0;
            // Group ids 65 to 69 map to eNoE slots 0 to 4 and receive the rounded cech value.
            // modePara.IdGrp keeps the ids for the band-type check below.
            for (int i = 0; i < bNumBands; i++  ) {
                modePara.IdGrp[i] = (int)(grp[i + nTE] + 0.5);
                if (modePara.IdGrp[i] == 65) eNoE[0] = (int)(cech[i + nTE] + 0.5);
                if (modePara.IdGrp[i] == 66) eNoE[1] = (int)(cech[i + nTE] + 0.5);
                if (modePara.IdGrp[i] == 67) eNoE[2] = (int)(cech[i + nTE] + 0.5);
                if (modePara.IdGrp[i] == 68) eNoE[3] = (int)(cech[i + nTE] + 0.5);
                if (modePara.IdGrp[i] == 69) eNoE[4] = (int)(cech[i + nTE] + 0.5);
            }

            // Every loaded record is re-marked on each call. It starts as matched, and any failed
            // rule clears it.
            for (int i = 0; i < numModes; i++ ) {
                modes[i].Matched = 1;
                if (eNumGroup != modes[i].NumGroup) modes[i].Matched = 0;
                if (bNumBands != modes[i].NumBandType) modes[i].Matched = 0;
                if (eNoE[0] != modes[i].NoE[0]) modes[i].Matched = 0;
                if (modes[i].NumGroup >= 3) {
                    if (eNoE[2] != modes[i].NoE[2]) modes[i].Matched = 0;
                }
                // When the record's second-group echo count is 0, the data's second group is
                // compared with the record's third group instead.
                if (modes[i].NoE[1] != 0) {
                    if (eNoE[1] != modes[i].NoE[1]) modes[i].Matched = 0;
                } else {
                    if (eNoE[1] != modes[i].NoE[2]) modes[i].Matched = 0;
                }
                if (modes[i].NumGroup == 3) {
                    if (eNoE[0] != modes[i].NoE[0] || eNoE[1] != modes[i].NoE[1] || eNoE[2] != modes[i].NoE[2]) modes[i].Matched = 0;
                }
                // Records with more than three groups must also agree on the fourth and fifth echo
                // counts.
                if (modes[i].NumGroup > 3) {
                    if (eNoE[3] != modes[i].NoE[3] || eNoE[4] != modes[i].NoE[4]) modes[i].Matched = 0;
                }
                // A band of type 4 must sit where the data carries group id 67 for records with
                // three or more groups, or id 66 for two-group records.
                for (int j = 0; j < modes[i].NumBandType; j++ ) {
                    if (modes[i].BandTypeList[j] == 4) {
                        if (modes[i].NumGroup >= 3 && modePara.IdGrp[j] != 67) modes[i].Matched = 0;
                        if (modes[i].NumGroup == 2 && modePara.IdGrp[j] != 66) modes[i].Matched = 0;
                    }
                }
                // The header check compares only the first numBand entries. Echo counts must be
                // equal, Te within 0.1 and Tw within 99.0, so Tw 1000 against 1080 passes and 1000
                // against 1100 fails. A later passing record overwrites IdModeOk. With numBand 0
                // the loop does not run and every matched record passes.
                if (modes[i].Matched == 1) {
                    value = i + 1;
                    for (int j = 0; j < numBand; j++ ) {
                        if (noE[j] != modes[i].NoE[j]) value = 0;
                        if (Math.Abs(te[j] - modes[i].Te[j]) > 0.1) value = 0;
                        if (Math.Abs(tw[j] - modes[i].Tw[j]) > 99.0) value = 0;
                    }
                    if (value != 0) IdModeOk = value;
                }
            }
        }
        /// <summary>
        /// Lists every matched record with its details and then reports one of three outcomes. If
        /// no record matched, it reports that. If records matched but IdModeOk is 0, which includes
        /// a single match that failed the header check, maybeMode lists the candidates. Otherwise
        /// it reports the chosen one.
        /// </summary>
        void BuildModeReport()
        {
            matchedModeCount = 0;
            ModeStrShow = "";
            for (int a = 0; a < numModes; a++) {
                if (modes[a].Matched == 1) {
                    matchedModeCount++;
                    // Stored as a one-based number, so the record index is one less.
                    matchedModeNos[matchedModeCount - 1] = a + 1;

                    ModeStrShow += "<br>";
                    ModeStrShow = ModeStrShow + "<font color='red''>" + "[ ModeCount: " + matchedModeCount.ToString() + " ]" + "</font ";
                    ModeStrShow += "<br>";
                    ModeStrShow = ModeStrShow + "Model Name = " + modes[a].ModeName;
                    ModeStrShow = ModeStrShow + "  Num of Group = " + modes[a].NumGroup.ToString() + "  " + modes[a].InnerMRHeader.ToString();
                    ModeStrShow += "<br>";
                    for (int i = 0; i < 5; i++) ModeStrShow = ModeStrShow + modes[a].NoE[i].ToString() + " ";
                    ModeStrShow += "<br>";
                    for (int i = 0; i < 5; i++) ModeStrShow = ModeStrShow + modes[a].Te[i].ToString() + " ";
                    ModeStrShow += "<br>";
                    for (int i = 0; i < 5; i++) ModeStrShow = ModeStrShow + modes[a].Tw[i].ToString() + " ";
                    ModeStrShow += "<br>";
                    for (int i = 0; i < 5; i++) ModeStrShow = ModeStrShow + modes[a].GroupPara5[i].ToString() + " ";
                    ModeStrShow += "<br>";
                    for (int i = 0; i < 5; i++) ModeStrShow = ModeStrShow + modes[a].LogWet[i].ToString() + " ";
                    ModeStrShow = ModeStrShow + "<br>" + modes[a].NumBandType.ToString();
                    ModeStrShow += "<br>";
                    for (int j = 0; j < modes[a].NumBandType; j++) ModeStrShow = ModeStrShow + modes[a].BandTypeList[j].ToString() + " ";
                }
            }//a
            ModeStrShow += "<br>";

            ModeStrShow += "<br>";
            if (matchedModeCount == 0) {
                ModeStrShow += "<font color = 'red' >" + "插值模式集中没有匹配的层序！" + "</font>";
            } else if (IdModeOk == 0) {//多个解释模式数据
                ModeStrShow = ModeStrShow + "<font color = 'red' >" + "经过组合，共得到 " + matchedModeCount.ToString() + " 个地质解释模式数据" + "</font>";
                for (int i = 0; i < matchedModeCount; i++) ModeStrShow = ModeStrShow + "<font color = 'red' >" + "[" + modes[matchedModeNos[i] - 1].ModeName + "]" + "  " + matchedModeNos[i];
                ModeStrShow += "<font color = 'red' >" + "。请确认：所采用的解释模式库与采集仪器是否同一型号？" + "</font>";
                maybeMode.IsModeOk = 0;
                maybeMode.NumMaybeMode = matchedModeCount;
                // maybeMode keeps at most the first five candidates; the text above still names
                // all of them.
                if (maybeMode.NumMaybeMode > 5) maybeMode.NumMaybeMode = 5;
                for (int i = 0; i < maybeMode.NumMaybeMode; i++) {
                    maybeMode.NoMaybeMode[i] = matchedModeNos[i];
                    maybeMode.NameMaybeMode[i] = modes[matchedModeNos[i] - 1].ModeName;
                }
            } else {
                ModeStrShow += "<font color = 'red' >" + "匹配的地质解释模式数据";
                ModeStrShow = ModeStrShow + "<font color = 'red' >" + "[" + modes[IdModeOk - 1].ModeName + "]" + "  " + IdModeOk;
                // A single accepted mode: IsModeOk is 1 and the candidate list holds only
                // IdModeOk.
                maybeMode.IsModeOk = 1;
                maybeMode.NumMaybeMode = 1;
                maybeMode.NoMaybeMode[0] = IdModeOk;
                maybeMode.NameMaybeMode[0] = modes[IdModeOk - 1].ModeName;
            }

            ModeStrShow += "<br>";
            ModeStrShow += "<br>";
        }
        /// <summary>
        /// Does not parse the header, so IdModeOk may rest on earlier header values, but the
        /// Matched flags do not. The name is compared ignoring case, and the first such record
        /// wins. Returns 1 when found and matched, -1 when found but not matched, and 0 when
        /// absent, in which case modePara is left unchanged.
        /// </summary>
        public int ReadModePara(string ModeDBFileName, string InModeName, float[] CACT, float[] GRP, float[] CECH)
        {
	        int result = 0;

		    ReadAllModeInf(ModeDBFileName);
            MatchModes(CACT, GRP, CECH);
            for (int i = 0; i < numModes; i++ ) {
                if (modes[i].ModeName.Equals(InModeName, StringComparison.OrdinalIgnoreCase)) {
				    modePara.NoG = modes[i].NumGroup;
				    modePara.NoB = modes[i].NumBandType;
                    for (int j = 0; j < 5; j++ ) {
                        modePara.NoE[j] = modes[i].NoE[j];
                        modePara.Te[j] = modes[i].Te[j];
                        modePara.Tw[j] = modes[i].Tw[j];
				    }
                    // Band types are copied only up to the record's own count; later IdBand
                    // entries keep whatever they held.
                    for (int j = 0; j < modePara.NoB; j++) modePara.IdBand[j] = modes[i].BandTypeList[j];
				    result = 1;
				    if (modes[i].Matched == 0) result = -1;
				    break;
			    }
		    }//i

		    return result;
        }
    }
}
