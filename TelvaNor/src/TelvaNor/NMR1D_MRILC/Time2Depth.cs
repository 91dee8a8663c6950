/*
 * Converts MRILC NMR echo data stored in a WIS well file into depth-indexed echo channels, then
 * copies each curve and wave entry of that WIS file into a CIFP file. Time2Depth_Par holds six run
 * settings, which go to and from a line-based parameter file in one fixed order. RunTime2Depth
 * branches on GlobalParameters.IsMulityProj. In that mode it reads the settings, loads the
 * "NMRT2DFace" and "MRILCRawEcho" XML streams into an MRILCT2D object, resamples or copies up to
 * three echo channels plus a difference channel, saves the XML streams back, and exports.
 * Otherwise it only writes the stored face parameters out to the parameter file, and any exception
 * ends in a message box and a false result.
 */
using TelvaNor.Global;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_MRILC
{

    public class Time2Depth_Par
    {
        /// <summary>
        /// A value of 0 selects the branch that reads the MRILCTMP and depth channels and calls
        /// EchoCurveT2D; any other value selects the branch that copies echo samples level by
        /// level.
        /// </summary>
        public int IEchoSource;
        public float topdep;
        public float botdep;
        /// <summary>
        /// Copied into rLev of the face parameters in the multi-project branch, and read back from
        /// rLev in the other branch.
        /// </summary>
        public float spacing;
        /// <summary>
        /// Copied to and from DepthOffset of the face parameters.
        /// </summary>
        public float depthOffset;
        public int NoEchoSmoothLevel;
        /// <summary>
        /// Writes one value per line with a trailing "\n", so File.ReadAllLines later returns
        /// exactly six lines without an empty seventh. Both ToString here and float.Parse in
        /// RunTime2Depth use the current culture, so the text round-trips when both run under the
        /// same culture.
        /// </summary>
        public string GetParString()
        {
            System.Text.StringBuilder sbu = new System.Text.StringBuilder();
            sbu.Append(this.IEchoSource.ToString() + "\n");
            sbu.Append(this.topdep.ToString() + "\n");
            sbu.Append(this.botdep.ToString() + "\n");
            sbu.Append(this.spacing.ToString() + "\n");
            sbu.Append(this.depthOffset.ToString() + "\n");
            sbu.Append(this.NoEchoSmoothLevel.ToString() + "\n");
            return sbu.ToString();

        }

        /// <summary>
        /// Defaults are a 0 to 1000 depth range, 0.1 spacing, zero offset, echo source 0 and
        /// smoothing level 4. Both branches of RunTime2Depth overwrite them before use.
        /// </summary>
        public Time2Depth_Par()
        {
            IEchoSource = 0;
            topdep = 0.0f;
            botdep = 1000.0f;
            spacing = 0.1f;
            depthOffset = 0.0f;
            NoEchoSmoothLevel = 4;
        }



    }

    public class Time2Depth
    {
        /// <summary>
        /// Shared by both branches: filled from the parameter file in the multi-project branch, or
        /// filled from the stored face parameters and written to that file in the other branch.
        /// </summary>
        Time2Depth_Par param = null;

        public Time2Depth()
        {
            param = new Time2Depth_Par();
        }

        /// <summary>
        /// Returns true on success. Returns false when the "MRILCRawEcho" stream is empty or when
        /// any exception is caught.
        /// </summary>
        public Boolean RunTime2Depth()
        {
            try
            {
                // The multi-project branch does the full conversion and export. The else branch
                // only syncs the parameter file from what the WIS file already stores.
                if (GlobalParameters.IsMulityProj)
                {
                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress0"), 5);

                    // The file must have at least six lines. Fewer lines, or text that does not
                    // parse, throws and ends in the catch block with false.
                    string[] ts = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, System.Text.Encoding.Default);


                    param.IEchoSource = int.Parse(ts[0].Trim());
                    param.topdep = float.Parse(ts[1].Trim());
                    param.botdep = float.Parse(ts[2].Trim());
                    param.spacing = float.Parse(ts[3].Trim());
                    param.depthOffset = float.Parse(ts[4].Trim());
                    param.NoEchoSmoothLevel = int.Parse(ts[5].Trim());

                    WISOperater wis = new WISOperater();
                    MRILCT2D mrilcT2D = new MRILCT2D();

                    // This WIS handle stays open through every channel read and write until the
                    // close after the two XML streams are written.
                    wis.OpenFile(GlobalParameters.WisFile, "WELL WISDOM LOGGING");
                    string description = "";
                    int descriptionLength = 0;
                    // A nonzero length means saved face parameters exist. They are deserialized so
                    // that fields outside the six settings keep their stored values; otherwise a
                    // fresh MRILCT2DFacePara is used.
                    int length = wis.ReadStream("NMRT2DFace", ref description, ref descriptionLength);
                    if (length!=0)
                    {
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MRILCT2DFacePara));
                        System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(description));
                        mrilcT2D.mrilcT2DFacePar = (MRILCT2DFacePara)serializer.Deserialize(stream);
                        stream.Close();
                    }
                    else
                    {
                        mrilcT2D.mrilcT2DFacePar = new MRILCT2DFacePara();
                    }
                    // The six settings from the parameter file override whatever the stored stream
                    // held.
                    mrilcT2D.mrilcT2DFacePar.IEchoSource = param.IEchoSource;
                    mrilcT2D.mrilcT2DFacePar.topDep = param.topdep;
                    mrilcT2D.mrilcT2DFacePar.botDep = param.botdep;
                    mrilcT2D.mrilcT2DFacePar.rLev = param.spacing;
                    mrilcT2D.mrilcT2DFacePar.DepthOffset = param.depthOffset;
                    mrilcT2D.mrilcT2DFacePar.NoEchoSmoothLevel = param.NoEchoSmoothLevel;

                    //1. Read NMR Curves from WIS
                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress1"), 10);

                    Boolean tag1 = true;
                    descriptionLength = 0;
                    description = "";
                    // The raw-echo description is required. An empty stream makes the method
                    // return false before any channel is read or written.
                    length = wis.ReadStream("MRILCRawEcho", ref description, ref descriptionLength);
                    if (length <= 0)
                    {
                        tag1 = false;
                        return tag1;
                    }
                    System.Xml.Serialization.XmlSerializer serializer1 = new System.Xml.Serialization.XmlSerializer(typeof(MRILCRawEchoCurve));
                    System.IO.MemoryStream stream1 = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(description));
                    mrilcT2D.mrilcRawEchoCurve = (MRILCRawEchoCurve)serializer1.Deserialize(stream1);
                    stream1.Close();

                    // When IsExistRawCurve[0] is 0, the source is forced to 1, so the direct-copy
                    // branch below runs even if the parameter file asked for 0. The forced value
                    // is also what gets saved back into "NMRT2DFace".
                    if (mrilcT2D.mrilcRawEchoCurve.IsExistRawCurve[0] == 0)
                        mrilcT2D.mrilcT2DFacePar.IEchoSource = 1;



                    // Runs before either branch and after both the face parameters and the
                    // raw-echo description are in place.
                    mrilcT2D.GetStandEchoCurvePara();


                    if (mrilcT2D.mrilcT2DFacePar.IEchoSource == 0)
                    {      //TmpCurve,Depth Curve
                        // Channel reads in this file always start at level 1.
                        int ichanStart = 1;

                        string chanName = GCT.GCTName.MRILCTMP;

                        // A positive return is treated as the channel being present. The out
                        // values give the depth range, the level spacing, the samples per level
                        // (chanLength) and the number of levels (chanNum).
                        int ExistTMP = wis.GetChannelAttr(chanName, out float chanTopDep, out float chanBotDep, out float chanRLev, out int chanLength, out int chanNum);

                        if (ExistTMP > 0)
                        {
                            int readNum = 0;
                            // One value per level, so the buffer is sized by the level count
                            // alone.
                            float[] TmpBuffer = new float[chanNum];
                            ExistTMP = wis.ReadChannelValue(chanName, ichanStart, chanNum, ref TmpBuffer, ref readNum);

    

                            // IsExist takes the return of ReadChannelValue, not of GetChannelAttr.
                            mrilcT2D.tmpCurve.IsExist = ExistTMP;
                            mrilcT2D.tmpCurve.TopDep = chanTopDep;
                            mrilcT2D.tmpCurve.BotDep = chanBotDep;
                            mrilcT2D.tmpCurve.Rlev = chanRLev;
                            mrilcT2D.tmpCurve.NumLev = chanNum;
                            mrilcT2D.tmpCurve.Value = TmpBuffer;


                        }

                        // The depth channel name comes from the deserialized raw-echo description.
                        chanName = mrilcT2D.mrilcRawEchoCurve.NameDepth;

                        int ExistDepth = wis.GetChannelAttr(chanName, out chanTopDep, out chanBotDep, out chanRLev, out chanLength, out chanNum);

                        if (ExistDepth > 0)
                        {
                            int readNum = 0;
                            float[] DepthBuffer = new float[chanNum];
                            ichanStart = 1;
                            ExistDepth = wis.ReadChannelValue(chanName, ichanStart, chanNum, ref DepthBuffer, ref readNum);
                            mrilcT2D.depthCurve.IsExist = ExistDepth;
                            mrilcT2D.depthCurve.TopDep = chanTopDep;
                            mrilcT2D.depthCurve.BotDep = chanBotDep;
                            mrilcT2D.depthCurve.Rlev = chanRLev;
                            mrilcT2D.depthCurve.NumLev = chanNum;
                            mrilcT2D.depthCurve.Value = DepthBuffer;

                        }

                        // Resampling runs only when the depth channel was found and read. Without
                        // it, this branch writes no channels, but the face and echo parameter
                        // streams are still saved.
                        if (ExistDepth > 0)
                        {

                            // GetStandEchoCurveDepth is called before GetEqualSpaceDepthIp, and
                            // the level count is read only after both. iequalNo is therefore
                            // standEchoCurve.NumLev as it stands after these two calls, and it
                            // sets the output level count.
                            mrilcT2D.GetStandEchoCurveDepth();
                            mrilcT2D.GetEqualSpaceDepthIp();

                            int iequalNo = mrilcT2D.standEchoCurve.NumLev;

                            if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[0] == 1)
                            {


                                GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress2"), 30);

                                //2017-4-4:FirstEcho
                                chanName = Language.Geo("Time2DepthProgress2");
                                // These attributes describe the input echo channel. They are also
                                // stored into slot 0 of the raw-echo description, which is saved
                                // later.
                                int ExistEcho1 = wis.GetChannelAttr(chanName, out chanTopDep, out chanBotDep, out chanRLev, out chanLength, out chanNum);

                                //assign toDepth rawEcho parameter
                                mrilcT2D.mrilcRawEchoCurve.topDep[0] = chanTopDep;
                                mrilcT2D.mrilcRawEchoCurve.botDep[0] = chanBotDep;
                                mrilcT2D.mrilcRawEchoCurve.rLev[0] = chanRLev;
                                mrilcT2D.mrilcRawEchoCurve.NumLev[0] = chanNum;

                                // nE is samples per level, raw is the total input size, and
                                // Time2DepthLength is the output size. Example: chanNum 2000 and
                                // chanLength 500 give raw 1,000,000; with iequalNo 1500 the output
                                // holds 750,000 values.
                                int nE = chanLength;
                                int raw = chanNum * chanLength;
                                int Time2DepthLength = iequalNo * nE;

                                float[] rawEchoBuffer = new float[raw];
                                float[] rawEchoBuffToDep = new float[Time2DepthLength];

                                GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT1"), 35);

                                ichanStart = 1;
                                // raw is passed by reference, so it may hold the reader's count
                                // after this call.
                                wis.ReadChannelValue(chanName, ichanStart, chanNum, ref rawEchoBuffer, ref raw);
                                // Fills rawEchoBuffToDep from the raw buffer, using samples per
                                // level, the input level count and the input top depth. chanNum is
                                // passed by reference and is reset to iequalNo below before it is
                                // used again.
                                mrilcT2D.EchoCurveT2D(rawEchoBuffer, nE, chanNum, chanTopDep, ref rawEchoBuffToDep, ref chanNum);

                                //new echo received buffer
                                int namtag = 4;
                                // chanPosition and ichanStart are the data offset and the start
                                // level passed to every write here.
                                int chanPosition = 0;
                                // The output channel is described with the standardized depth
                                // grid, not with the input channel's attributes.
                                chanTopDep = mrilcT2D.standEchoCurve.topDep;
                                chanBotDep = mrilcT2D.standEchoCurve.botDep;
                                chanRLev = mrilcT2D.standEchoCurve.rLev;
                                chanNum = iequalNo;
                                //new echo received buffer
                                int ichanLength = wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT1"), GCT.GCTSourceName.MRILC, namtag, chanTopDep, chanBotDep, chanRLev, nE, chanNum);
                                // The entry is created or updated first, so the write targets a
                                // channel already sized to nE samples by iequalNo levels.
                                wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT1"), rawEchoBuffToDep, Time2DepthLength, chanPosition, ichanStart);


                                //2017-4-4.SecondEcho
                                if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[1] == 1)
                                {
                                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress4"), 40);

                                    chanName = Language.Geo("Time2DepthProgress4");
                                    // Same read, resample and write sequence as the first echo,
                                    // using slot 1 of the raw-echo description.
                                    int ExistTinceShift = wis.GetChannelAttr(chanName, out chanTopDep, out chanBotDep, out chanRLev, out chanLength, out chanNum);

                                    //assign toDepth rawEcho parameter
                                    mrilcT2D.mrilcRawEchoCurve.topDep[1] = chanTopDep;
                                    mrilcT2D.mrilcRawEchoCurve.botDep[1] = chanBotDep;
                                    mrilcT2D.mrilcRawEchoCurve.rLev[1] = chanRLev;
                                    mrilcT2D.mrilcRawEchoCurve.NumLev[1] = chanNum;

                                    nE = chanLength;
                                    raw = chanNum * chanLength;
                                    // nE and Time2DepthLength are recomputed from the second echo,
                                    // while rawEchoBuffToDep still holds the first echo's
                                    // resampled data.
                                    Time2DepthLength = iequalNo * nE;

                                    float[] rawEchoBuffer2 = new float[raw];
                                    float[] rawEchoBuffToDep2 = new float[Time2DepthLength];

                                    // Progress steps follow the echo order: 30 and 35 for the
                                    // first echo, 40 to 50 for the second, 55 and 60 for the
                                    // third.
                                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT2"), 45);

                                    ichanStart = 1;
                                    wis.ReadChannelValue(chanName, ichanStart, chanNum, ref rawEchoBuffer2, ref raw);

                                    mrilcT2D.EchoCurveT2D(rawEchoBuffer2, nE, chanNum, chanTopDep, ref rawEchoBuffToDep2, ref chanNum);
                                    //new Echo2 received buffer
                                    namtag = 4;
                                    chanPosition = 0;
                                    ichanStart = 1;
                                    // The depth grid is set again from standEchoCurve, because
                                    // GetChannelAttr above overwrote these variables with the
                                    // input channel's attributes.
                                    chanTopDep = mrilcT2D.standEchoCurve.topDep;
                                    chanBotDep = mrilcT2D.standEchoCurve.botDep;
                                    chanRLev = mrilcT2D.standEchoCurve.rLev;
                                    chanNum = iequalNo;

                                    //new echo received buffer
                                    ichanLength = wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT2"), GCT.GCTSourceName.MRILC, namtag, chanTopDep, chanBotDep, chanRLev, nE, chanNum);
                                    wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT2"), rawEchoBuffToDep2, Time2DepthLength, chanPosition, ichanStart);



                                    //New Shift2 buffer
                                    GlobalParameters.UpdateProcess(GCT.GCTName.MRILCTSHIFT2, 50);

                                    // EchoDifference gets the first and second resampled buffers
                                    // with the second echo's nE. Both echoes are therefore
                                    // expected to have the same samples per level, so that the two
                                    // buffers line up index by index.
                                    float[] Shift2Buffer1 = new float[Time2DepthLength];   //sample*(z2-z1)
                                    mrilcT2D.EchoDifference(rawEchoBuffToDep, rawEchoBuffToDep2, nE, ref Shift2Buffer1);

                                    ////New Shift2 received buffer
                                    ichanLength = wis.SetNewOrUpdateChanObjEntry(GCT.GCTName.MRILCTSHIFT2, GCT.GCTSourceName.MRILC, namtag, chanTopDep, chanBotDep, chanRLev, nE, chanNum);
                                    // The difference channel reuses the standardized grid and nE
                                    // set for the second echo.
                                    wis.WriteChannelValue(GCT.GCTName.MRILCTSHIFT2, Shift2Buffer1, Time2DepthLength, chanPosition, ichanStart);
                                }


                                //2017-4-4.theridEcho
                                if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[2] == 1)
                                {
                                    // The third echo is resampled and written like the others, but
                                    // no difference channel is made for it.
                                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress6"), 55);

                                    chanName = Language.Geo("Time2DepthProgress6");
                                    // Fills slot 2 of the raw-echo description from this channel's
                                    // attributes.
                                    int ExistTimeSHift = wis.GetChannelAttr(chanName, out chanTopDep, out chanBotDep, out chanRLev, out chanLength, out chanNum);

                                    //assign toDepth rawEcho parameter
                                    mrilcT2D.mrilcRawEchoCurve.topDep[2] = chanTopDep;
                                    mrilcT2D.mrilcRawEchoCurve.botDep[2] = chanBotDep;
                                    mrilcT2D.mrilcRawEchoCurve.rLev[2] = chanRLev;
                                    mrilcT2D.mrilcRawEchoCurve.NumLev[2] = chanNum;

                                    nE = chanLength;
                                    raw = chanNum * chanLength;
                                    Time2DepthLength = iequalNo * nE;

                                    float[] rawEchoBuffer3 = new float[raw];
                                    float[] rawEchoBuffToDep3 = new float[Time2DepthLength];

                                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT3"), 60);
                                    ichanStart = 1;
                                    wis.ReadChannelValue(chanName, ichanStart, chanNum, ref rawEchoBuffer3, ref raw);


                                    // As with the other echoes, chanNum comes back by reference
                                    // and is replaced with iequalNo just below.
                                    mrilcT2D.EchoCurveT2D(rawEchoBuffer3, nE, chanNum, chanTopDep, ref rawEchoBuffToDep3, ref chanNum);


                                    //new Echo3 received buffer
                                    namtag = 4;
                                    chanPosition = 0;
                                    ichanStart = 1;
                                    chanTopDep = mrilcT2D.standEchoCurve.topDep;
                                    chanBotDep = mrilcT2D.standEchoCurve.botDep;
                                    chanRLev = mrilcT2D.standEchoCurve.rLev;
                                    chanNum = iequalNo;

                                    //new echo received buffer
                                    ichanLength = wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT3"), GCT.GCTSourceName.MRILC, namtag, chanTopDep, chanBotDep, chanRLev, nE, chanNum);
                                    // Uses the same layout as the first two echoes: nE samples by
                                    // iequalNo levels on the standardized grid.
                                    wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT3"), rawEchoBuffToDep3, Time2DepthLength, chanPosition, ichanStart);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No resampling in this branch. Each echo keeps its own depth grid, and
                        // only the first nE samples of each level are kept.
                        if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[0] == 1)
                        {
                            //Get Parameters1
                            string echoName = mrilcT2D.mrilcRawEchoCurve.Name[0];
                            // orilen is the stored samples per level and ilen is the number of
                            // levels.
                            int Echo1Length = wis.GetChannelAttr(echoName, out float chanTopDep, out float chanBotDep, out float chanRLev, out int orilen, out int ilen);

                            mrilcT2D.mrilcRawEchoCurve.topDep[0] = chanTopDep;
                            mrilcT2D.mrilcRawEchoCurve.botDep[0] = chanBotDep;
                            mrilcT2D.mrilcRawEchoCurve.rLev[0] = chanRLev;
                            mrilcT2D.mrilcRawEchoCurve.NumLev[0] = ilen;

                            //prepare std echo para
                            mrilcT2D.standEchoCurve.topDep = chanTopDep;
                            mrilcT2D.standEchoCurve.botDep = chanBotDep;
                            mrilcT2D.standEchoCurve.rLev = chanRLev;
                            mrilcT2D.standEchoCurve.NumLev = ilen;

                            mrilcT2D.mrilcT2DFacePar.topDep = chanTopDep;
                            mrilcT2D.mrilcT2DFacePar.botDep = chanBotDep;
                            mrilcT2D.mrilcT2DFacePar.rLev = chanRLev;

                            //Read Echo1

                            int nE = mrilcT2D.standEchoCurve.NoE[0];
                            // raw is the full input size, orilen samples times ilen levels.
                            int raw = orilen * ilen;

                            // The output keeps nE = standEchoCurve.NoE[0] samples per level.
                            int Time2DepthLength = ilen * nE;

                            float[] echo1Buffer = new float[raw];
                            float[] echo1BuffToDep = new float[Time2DepthLength];

                            int Lev = 1;
                            wis.ReadChannelValue(echoName, Lev, ilen, ref echo1Buffer, ref raw);

                            // Copies the first nE samples of each level into a packed buffer, so
                            // nE must not exceed orilen. Example: with orilen 600 and nE 500,
                            // level j=2 copies input indices 1200..1699 into output indices
                            // 1000..1499.
                            for (int j = 0; j < ilen; j++)
                                for (int k = 0; k < nE; k++)
                                    echo1BuffToDep[k + j * nE] = echo1Buffer[k + j * orilen];

                            //New Buffer
                            GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT1"), 35);
                            // NewChannelPosition plays the same role as namtag in the other
                            // branch, and both are always 4.
                            int NewChannelPosition = 4;
                            int dataPostion = 0;

                            ////New Echo1 received buffer
                            wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT1"), GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, nE, ilen);
                            // Written on the first echo's own grid, at data offset 0, starting
                            // from level 1.
                            wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT1"), echo1BuffToDep, Time2DepthLength, dataPostion, Lev);


                            //SecondEcho
                            if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[1] == 1)
                            {
                                //Get Parameters1
                                echoName = mrilcT2D.mrilcRawEchoCurve.Name[1];
                                // Second echo: its own attributes overwrite the shared variables
                                // and fill slot 1 of the raw-echo description.
                                int ExistEcho2 = wis.GetChannelAttr(echoName, out chanTopDep, out chanBotDep, out chanRLev, out orilen, out ilen);

                                mrilcT2D.mrilcRawEchoCurve.topDep[1] = chanTopDep;
                                mrilcT2D.mrilcRawEchoCurve.botDep[1] = chanBotDep;
                                mrilcT2D.mrilcRawEchoCurve.rLev[1] = chanRLev;
                                mrilcT2D.mrilcRawEchoCurve.NumLev[1] = ilen;

                                // Here nE comes from mrilcRawEchoCurve.NoE[1], while the first
                                // echo used standEchoCurve.NoE[0].
                                nE = mrilcT2D.mrilcRawEchoCurve.NoE[1];
                                raw = orilen * ilen;

                                Time2DepthLength = ilen * nE;

                                float[] echo2Buffer = new float[raw];
                                float[] echo2BuffToDep = new float[Time2DepthLength];
                                // Sized like the second echo's trimmed buffer, because
                                // EchoDifference fills it with nE values per level.
                                float[] shift2EqualBuff = new float[Time2DepthLength];

                                wis.ReadChannelValue(echoName, Lev, ilen, ref echo2Buffer, ref raw);


                                for (int j = 0; j < ilen; j++)
                                    for (int k = 0; k < nE; k++)
                                        echo2BuffToDep[k + j * nE] = echo2Buffer[k + j * orilen];

                                // The difference uses the first echo's trimmed buffer and the
                                // second echo's nE, so the two trimmed layouts are expected to
                                // match.
                                mrilcT2D.EchoDifference(echo1BuffToDep, echo2BuffToDep, nE, ref shift2EqualBuff);

                                //New Buffer
                                NewChannelPosition = 4;
                                chanTopDep = mrilcT2D.mrilcRawEchoCurve.topDep[1];
                                chanBotDep = mrilcT2D.mrilcRawEchoCurve.botDep[1];
                                chanRLev = mrilcT2D.mrilcRawEchoCurve.rLev[1];
                                ilen = mrilcT2D.mrilcRawEchoCurve.NumLev[1];
                                dataPostion = 0;
                                Lev = 1;
                                //new echo received buffer
                                GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT2"), 45);
   
                                // In this branch the second echo is written three times, in this
                                // order: an untrimmed copy with orilen samples per level, the
                                // trimmed channel with nE samples per level, and the difference
                                // channel, all on echo 2's own grid.
                                wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthRawEchoNameT2"), GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, orilen, ilen);
                                wis.WriteChannelValue(Language.Geo("Time2DepthRawEchoNameT2"), echo2Buffer, raw, dataPostion, Lev);
                                wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT2"), GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, nE, ilen);
                                wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT2"), echo2BuffToDep, Time2DepthLength, dataPostion, Lev);
                                wis.SetNewOrUpdateChanObjEntry(GCT.GCTName.MRILCTSHIFT2, GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, nE, ilen);
                                wis.WriteChannelValue(GCT.GCTName.MRILCTSHIFT2, shift2EqualBuff, Time2DepthLength, dataPostion, Lev);
                            }

                            //TheridEcho
                            if (mrilcT2D.mrilcRawEchoCurve.IsExistEcho[2] == 1)
                            {
                                //Get Parameters1
                                echoName = mrilcT2D.mrilcRawEchoCurve.Name[2];
                                // Third echo: same read and trim steps as the second, using slot 2
                                // and its own NoE.
                                int ExistEcho3 = wis.GetChannelAttr(echoName, out chanTopDep, out chanBotDep, out chanRLev, out orilen, out ilen);

                                mrilcT2D.mrilcRawEchoCurve.topDep[2] = chanTopDep;
                                mrilcT2D.mrilcRawEchoCurve.botDep[2] = chanBotDep;
                                mrilcT2D.mrilcRawEchoCurve.rLev[2] = chanRLev;
                                mrilcT2D.mrilcRawEchoCurve.NumLev[2] = ilen;

                                nE = mrilcT2D.mrilcRawEchoCurve.NoE[2];
                                raw = orilen * ilen;
                                Time2DepthLength = ilen * nE;
                                float[] echo3Buffer = new float[raw];
                                float[] echo3BuffToDep = new float[Time2DepthLength];

                                wis.ReadChannelValue(echoName, Lev, ilen, ref echo3Buffer, ref raw);

                                // Uses the same trimming rule as the other echoes: the first nE of
                                // every orilen samples in each level.
                                for (int j = 0; j < ilen; j++)
                                    for (int k = 0; k < nE; k++)
                                        echo3BuffToDep[k + j * nE] = echo3Buffer[k + j * orilen];

                                //New Buffer
                                GlobalParameters.UpdateProcess(Language.Geo("Time2DepthEchoNameT3"), 65);
                                NewChannelPosition = 4;
                                dataPostion = 0;
                                Lev = 1;

                                // Writes an untrimmed copy followed by the trimmed channel. No
                                // difference channel is made for the third echo.
                                wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthRawEchoNameT3"), GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, orilen, ilen);
                                wis.WriteChannelValue(Language.Geo("Time2DepthRawEchoNameT3"), echo3Buffer, raw, dataPostion, Lev);
                                wis.SetNewOrUpdateChanObjEntry(Language.Geo("Time2DepthEchoNameT3"), GCT.GCTSourceName.MRILC, NewChannelPosition, chanTopDep, chanBotDep, chanRLev, nE, ilen);
                                wis.WriteChannelValue(Language.Geo("Time2DepthEchoNameT3"), echo3BuffToDep, Time2DepthLength, dataPostion, Lev);
                            }

                        }

                    }

                    //2. Save T2face parameter file

                    System.IO.MemoryStream t2dFaceParSteam = new System.IO.MemoryStream();
                    // Serialized after all channel work, so the forced echo source and any depth
                    // range overwritten above are what gets saved.
                    var xsT2DFacePar = new System.Xml.Serialization.XmlSerializer(typeof(MRILCT2DFacePara));
                    xsT2DFacePar.Serialize(t2dFaceParSteam, mrilcT2D.mrilcT2DFacePar);
                    System.IO.StreamReader sr = new System.IO.StreamReader(t2dFaceParSteam);
                    // Serialize leaves the stream positioned at its end. Rewinding is needed, or
                    // ReadToEnd would return an empty string.
                    sr.BaseStream.Position = 0;
                    String description1 = sr.ReadToEnd();
                    sr.Close();
                    int descriptionLength1 = description1.Length;
                    // The face parameters are saved back under the same "NMRT2DFace" name read at
                    // the start, so the next run and the non-multi-project branch pick them up.
                    int ichanLenght = wis.WriteStream("NMRT2DFace", description1, descriptionLength1, 1);

                    ////old method save standEchoCurve paramaeter
                    System.IO.MemoryStream standEchoCurveSteam = new System.IO.MemoryStream();
                    // The standard echo curve, including any NumLev or depth grid set above, is
                    // saved the same way under "NMREcho".
                    var xsStdEchoCurve = new System.Xml.Serialization.XmlSerializer(typeof(StandEchoCurve));
                    xsStdEchoCurve.Serialize(standEchoCurveSteam, mrilcT2D.standEchoCurve);
                    System.IO.StreamReader sr1 = new System.IO.StreamReader(standEchoCurveSteam);
                    sr1.BaseStream.Position = 0;
                    description = sr1.ReadToEnd();
                    sr1.Close();
                    descriptionLength = description.Length;
                    wis.WriteStream("NMREcho", description, descriptionLength, 1);

                    // The file is closed before it is reopened below for the export.
                    wis.CloseFile();
                    //////3. Write all files to *.CIF File
                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress3"), 80);

                    // A fresh handle reopens the WIS file so the export reads the channels and
                    // streams written above.
                    wis = new WISOperater();
                    wis.OpenFile(GlobalParameters.WisFile, "WELL WISDOM LOGGING");
                    CifpOperater cifp = new CifpOperater();
                    cifp.OpenFile(GlobalParameters.CifpFile, "WELL WISDOM LOGGING");

                    // Only entries typed Curve or Wave are copied to the CIFP file. Any other type
                    // is skipped, but it still advances the progress bar.
                    Dictionary<string, LoggingDataType> allCurveDic = wis.GetALLCurvesInfo();
                    for (int k = 0; k < allCurveDic.Count; k++)
                    {
                        if (allCurveDic.ElementAt(k).Value == LoggingDataType.Curve)
                        {
                            ICurve curve = wis.ReadCurve(allCurveDic.Keys.ElementAt(k));
                            Boolean b = cifp.WriteCurve(curve);
                        }
                        else if (allCurveDic.ElementAt(k).Value == LoggingDataType.Wave)
                        {
                            IWave wave = wis.ReadWave(allCurveDic.Keys.ElementAt(k));
                            cifp.WriteWave(wave);
                        }
                        // Progress runs from 80 up toward 100 in proportion to the entries done.
                        // Example: with 50 entries, k=25 reports 80 + 0.5*20 = 90. With no entries
                        // the loop body never runs, so nothing is divided by zero.
                        GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress3"), 80 + (int)((((float)k) / allCurveDic.Count) * 20));
                    }
                    wis.CloseFile();
                    cifp.CloseFile();


                    // Run info is recorded only after both files are closed.
                    TelvaNor.Global.NMRProjectAnalysis.AddRuninfo();

                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress3"), 100);
                    // tag1 is still true here; the only place that sets it false returns early.
                    return tag1;
                }
                else
                {
                    // This branch only reads the WIS file and writes no channels.
                    WISOperater wis0 = new WISOperater();
                    wis0.OpenFile(GlobalParameters.WisFile, "WELL WISDOM LOGGING");
                    MRILCT2D mrilcT2D0 = new MRILCT2D();
                    string description = "";
                    int descriptionLength = 0;
                    int length = wis0.ReadStream("NMRT2DFace", ref description, ref descriptionLength);
                    // A nonzero length deserializes the saved face parameters; otherwise defaults
                    // from a new MRILCT2DFacePara are used.
                    if (length != 0)
                    {
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MRILCT2DFacePara));
                        System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(description));
                        mrilcT2D0.mrilcT2DFacePar = (MRILCT2DFacePara)serializer.Deserialize(stream);
                        stream.Close();
                    }
                    else
                    {
                        mrilcT2D0.mrilcT2DFacePar = new MRILCT2DFacePara();
                    }
                    wis0.CloseFile();

                    // The six settings are copied back into param in the same order the
                    // multi-project branch reads them.
                    param.IEchoSource = mrilcT2D0.mrilcT2DFacePar.IEchoSource;
                    param.topdep = mrilcT2D0.mrilcT2DFacePar.topDep;
                    param.botdep = mrilcT2D0.mrilcT2DFacePar.botDep;
                    param.spacing = mrilcT2D0.mrilcT2DFacePar.rLev;
                    param.depthOffset = mrilcT2D0.mrilcT2DFacePar.DepthOffset;
                    param.NoEchoSmoothLevel = mrilcT2D0.mrilcT2DFacePar.NoEchoSmoothLevel;
                    // Overwrites the parameter file so that a later multi-project run starts from
                    // what the WIS file holds.
                    System.IO.File.WriteAllText(GlobalParameters.ParaFile, param.GetParString());

                    GlobalParameters.UpdateProcess(Language.Geo("Time2DepthProgress7"), 100);
                }


                // Reached only by the non-multi-project branch; the other branch returns earlier.
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is shown, then progress is set to 100 under an error
                // label before false is returned.
                MessageBox.Show(ex.ToString());
                GlobalParameters.UpdateProcess(Language.Geo("Time2DepthError"), 100);
                return false;
            }

        }

    }
}
