/*
 * Drives a one-dimensional NMR fluid-analysis workflow. It opens a CIFP source file and a WIS file
 * named in GlobalParameters, then loads or builds the parameter objects held by a FlanAL instance.
 * It feeds that instance the T2, T1 and sensitivity waves and writes each result array back to the
 * WIS file as a depth channel. WorkStart must return 1 before anything else runs;
 * FlanGetDataAndSaveParamProcessMD then sets the level count and depth step that every later
 * writer uses, and WorkOver closes both files. The wave fields, NumLevProc and flanAL are the
 * state carried between these calls.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;

namespace TelvaNor.NMR1D_Common
{
    public class FlanMD
    {
        /// <summary>
        /// Opened in WorkStart and used both to read the XML parameter streams and to write every
        /// output channel; WorkOver closes it.
        /// </summary>
        private WISOperater wisOperator;
        /// <summary>
        /// Source of the depth-indexed waves, which are read by name; it is opened in WorkStart
        /// alongside the WIS file.
        /// </summary>
        private CifpOperater cifpOperater;
        /// <summary>
        /// Created anew by each WorkStart. It holds the parameter objects and the input and output
        /// arrays, and its routines are run by the methods below.
        /// </summary>
        public FlanAL flanAL;
        /// <summary>
        /// Depth range, step, samples per level and level count of the T2 wave. WorkStart sets them
        /// only on the default-parameter path, and FlanGetDataAndSaveParamProcessMD refreshes them
        /// whenever the T2 wave is found.
        /// </summary>
        private float waveTopDep;
        private float waveBotDep;
        private float waveRlev;
        private int waveSamples;
        private int waveNumLev;
        /// <summary>
        /// Number of depth levels in the processing interval. Every output array and channel
        /// written below has this length, so it stays 0 until FlanGetDataAndSaveParamProcessMD has
        /// found the T2 wave.
        /// </summary>
        private int NumLevProc;
        /// <summary>
        /// Length of each flattened input array: the number of levels times the samples per level.
        /// </summary>
        private int ArrP;

        /// <summary>
        /// Opens both files, then fills flanAL's three parameter objects in order. It returns 1
        /// only when all three are available and 0 otherwise. The files are opened before any
        /// check, so after a 0 they are still open and WorkOver is needed to close them.
        /// </summary>
        public int WorkStart(string WorkFileName, int ParamSource)
        {
            flanAL = new FlanAL();
            wisOperator = new WISOperater();
            cifpOperater = new CifpOperater();

            cifpOperater.OpenFile(GlobalParameters.CifpFile, "all");
            wisOperator.OpenFile(GlobalParameters.WisFile, "all");

            string xmlstr = "";
            int ipTotalSize = 0;
            // The stored FlanFacePar stream is read whatever ParamSource is. It is used only when
            // ParamSource is 1 and the read returned nonzero.
            int isSuccessRead = wisOperator.ReadStream("CifLog_NMR1DCommon_FlanFacePar", ref xmlstr, ref ipTotalSize);
            
            if (ParamSource == 1 && isSuccessRead != 0)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FlanFacePar));
                // The XML text is turned back into bytes with the platform default encoding before
                // it is deserialized.
                MemoryStream MyMemoryStream = new MemoryStream(Encoding.Default.GetBytes(xmlstr));
                flanAL.flanFacePar = (FlanFacePar)xmlSerializer.Deserialize(MyMemoryStream);
                MyMemoryStream.Close();
            }
            else
            {
                // Default path, taken when ParamSource is not 1 or there is no stored stream. Each
                // list gets a single entry, giving one depth segment with one set of T1, T2 and
                // viscosity settings.
                flanAL.flanFacePar = new FlanFacePar();
                // The 0 and 10000 placeholders make index 0 exist, so it can be overwritten below
                // with the real wave depths.
                flanAL.flanFacePar.TopDepSeg.Add(0);
                flanAL.flanFacePar.BotDepSeg.Add(10000);
                flanAL.flanFacePar.T2HWL.Add(200);
                flanAL.flanFacePar.T2HyMn.Add(100);
                flanAL.flanFacePar.T2HyMx.Add(10000);
                flanAL.flanFacePar.T2XMn.Add(10);
                flanAL.flanFacePar.T2XMx.Add(200);
                flanAL.flanFacePar.T2YMn.Add(200);
                flanAL.flanFacePar.T2YMx.Add(10000);
                flanAL.flanFacePar.T1Water.Add(800);
                flanAL.flanFacePar.T1Oil.Add(10000);
                flanAL.flanFacePar.T1Gas.Add(12000);
                flanAL.flanFacePar.T2Water.Add(200);
                flanAL.flanFacePar.T2Oil.Add(400);
                flanAL.flanFacePar.T2Gas.Add(50);
                flanAL.flanFacePar.T2STeMn.Add(30);
                flanAL.flanFacePar.T2STeMx.Add(10000);
                flanAL.flanFacePar.T2LTeMn.Add(10);
                flanAL.flanFacePar.T2LTeMx.Add(10000);
                flanAL.flanFacePar.T2IntW.Add(10000);
                flanAL.flanFacePar.VisWater.Add(0.8f);
                flanAL.flanFacePar.VisOil.Add(2.0f);

                string homename = "CifLog_NMR1DCommon_T2";
                IWave wave = cifpOperater.ReadWave(homename);
                // Without the T2 wave no depth range can be set, so startup fails with 0 before
                // the other parameter streams are read.
                if (wave == null)
                    return 0;
                waveTopDep = wave.topdep;
                waveBotDep = wave.botdep;
                waveRlev = wave.spacing;
                waveSamples = wave.samples;
                waveNumLev = wave.numlev;

                // The well, processing and segment ranges all start equal to the wave's full span.
                // For example, a wave from 1500 to 1800 gives TopDepSeg[0] = 1500 and BotDepSeg[0]
                // = 1800.
                flanAL.flanFacePar.TopDepWell = waveTopDep;
                flanAL.flanFacePar.BotDepWell = waveBotDep;
                flanAL.flanFacePar.RlevWell = waveRlev;
                flanAL.flanFacePar.TopDepProc = waveTopDep;
                flanAL.flanFacePar.BotDepProc = waveBotDep;
                flanAL.flanFacePar.TopDepSeg[0] = waveTopDep;
                flanAL.flanFacePar.BotDepSeg[0] = waveBotDep;
            }

            xmlstr = "";
            ipTotalSize = 0;
            // The spectrum parameters have no defaults, so a failed read ends startup with 0.
            isSuccessRead = wisOperator.ReadStream("CifLog_NMR1DCommon_FlanSpectPar", ref xmlstr, ref ipTotalSize);
            
            if (isSuccessRead != 0)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpectFacePar));
                MemoryStream MyMemoryStream = new MemoryStream(Encoding.Default.GetBytes(xmlstr));
                flanAL.spectFacePar = (SpectFacePar)xmlSerializer.Deserialize(MyMemoryStream);
                MyMemoryStream.Close();
            }
            else
            {
                return 0;
            }

            xmlstr = "";
            ipTotalSize = 0;
            // The standard echo parameters are required as well. By this point flanFacePar and
            // spectFacePar have already been replaced even when 0 is returned.
            isSuccessRead = wisOperator.ReadStream("CifLog_NMR1DCommon_FlanStandPar", ref xmlstr, ref ipTotalSize);
            
            if (isSuccessRead != 0)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(StandEchoCurve));
                MemoryStream MyMemoryStream = new MemoryStream(Encoding.Default.GetBytes(xmlstr));
                flanAL.standEchoPar = (StandEchoCurve)xmlSerializer.Deserialize(MyMemoryStream);
                MyMemoryStream.Close();
            }
            else
            {
                return 0;
            }

            return 1;
        }
        /// <summary>
        /// Reads the input waves into flanAL, runs its basic parameter step and stores the
        /// resulting FlanFacePar as XML in the WIS file. It uses the same stream name that
        /// WorkStart reads, so a later run with ParamSource 1 starts from these values. It must run
        /// after a successful WorkStart and before any of the writer methods.
        /// </summary>
        public void FlanGetDataAndSaveParamProcessMD()
        {
            string strname = "CifLog_NMR1DCommon_T2";
            float topdep;
            float botdep;
            float spacing;
            int samples;
            int numlev;
            int flag = wisOperator.GetChannelAttr(strname, out topdep, out botdep, out spacing, out samples, out numlev);

            IWave wave = cifpOperater.ReadWave(strname);
            // A missing T2 wave returns before NumLevProc is set, so the later writers keep
            // whatever count they already had, which is 0 on a first run.
            if (wave == null)
                return;
            waveTopDep = wave.topdep;
            waveBotDep = wave.botdep;
            waveRlev = wave.spacing;
            waveSamples = wave.samples;
            waveNumLev = wave.numlev;
            // The level count includes both ends of the processing interval, and the quotient is
            // truncated. For example, top 1000, bottom 1010 and step 0.125 give 80 + 1 = 81
            // levels.
            NumLevProc = (int)((flanAL.flanFacePar.BotDepProc - flanAL.flanFacePar.TopDepProc) / waveRlev) + 1;
            ArrP = NumLevProc * waveSamples;
            // Each array starts zero-filled with NumLevProc times samples elements. When the
            // matching wave exists, the array reference is replaced by that wave's values;
            // otherwise the zeros remain.
            float[] T2D = new float[ArrP];
            float[] T1D = new float[ArrP];
            float[] T1X = new float[ArrP];
            float[] T1Y = new float[ArrP];

            IWave wavein = null;
            wavein = cifpOperater.ReadWave("CifLog_NMR1DCommon_T2");
            // Each flag is 1 when its wave was found and -1 when it was not, and it is handed to
            // flanAL together with the array.
            int IExstT2 = wavein == null ? -1 : 1;
            if (wavein != null) { T2D = wavein.values; }
            wavein = cifpOperater.ReadWave("CifLog_NMR1DCommon_T1");
            int IExstT1 = wavein == null ? -1 : 1;
            if (wavein != null) { T1D = wavein.values; }
            wavein = cifpOperater.ReadWave("CifLog_NMR1DCommon_T2Sensitivity");
            int IExstT1X = wavein == null ? -1 : 1;
            if (wavein != null) { T1X = wavein.values; }
            wavein = cifpOperater.ReadWave("CifLog_NMR1DCommon_T1Sensitivity");
            int IExstT1Y = wavein == null ? -1 : 1;
            if (wavein != null) { T1Y = wavein.values; }

            // Inputs go into flanAL as follows: T2 to DISTA, T1 to DISTB, T2 sensitivity to DISTC
            // and T1 sensitivity to DISTF. All are set before GetBasicPara runs.
            flanAL.NumLevProc = NumLevProc;
            flanAL.IExstDistA = IExstT2;
            flanAL.IExstDistB = IExstT1;
            flanAL.IExstDistC = IExstT1X;
            flanAL.IExstDistF = IExstT1Y;
            flanAL.DISTA = T2D;
            flanAL.DISTB = T1D;
            flanAL.DISTC = T1X;
            flanAL.DISTF = T1Y;

            // Runs after every input is set and before flanFacePar is serialized below, so any
            // change it makes to flanFacePar is what gets saved.
            flanAL.GetBasicPara();

            MemoryStream MyMemoryStream = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FlanFacePar));
            xmlSerializer.Serialize(MyMemoryStream, flanAL.flanFacePar);               
            // XmlSerializer leaves the stream position at its end, so the position is rewound to 0
            // before the text is read back as a string.
            StreamReader MySR = new StreamReader(MyMemoryStream);
            MySR.BaseStream.Position = 0;
            string tmp = MySR.ReadToEnd();
            MySR.Close();
            // The length passed is the character count of the XML string.
            int iLen = tmp.Length;
            int isSuccessWrite = wisOperator.WriteStream("CifLog_NMR1DCommon_FlanFacePar", tmp, iLen, 1);
        }

        /// <summary>
        /// Allocates six NumLevProc-long arrays on flanAL and runs its light-oil cut routine. It
        /// then writes each array as its own WIS channel over the processing depth range at the
        /// wave's step. Each channel entry is declared or updated before its values are written.
        /// </summary>
        public void FlanCutProcessMD()
        {
            // dataType, appendFlag, off and flush have the same values in every writer method of
            // this class.
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            // New arrays are made on every call, so nothing from an earlier call carries over.
            // Their length must match the count passed to the channel writes.
            flanAL.POC = new float[NumLevProc];
            flanAL.SOC = new float[NumLevProc];
            flanAL.T2HWLC = new float[NumLevProc];
            flanAL.T2LMCO = new float[NumLevProc];
            flanAL.T2LMCW = new float[NumLevProc];
            flanAL.T2LMCE = new float[NumLevProc];
            flanAL.FlanLightOilCutProacess();
            // The channel's depth range comes from TopDepProc and BotDepProc and its step from
            // waveRlev, the same values NumLevProc was derived from.
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Poc", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Poc", flanAL.POC, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Soc", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Soc", flanAL.SOC, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_HWLC", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_HWLC", flanAL.T2HWLC, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_LMOC", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_LMOC", flanAL.T2LMCO, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_LMWC", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_LMWC", flanAL.T2LMCW, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_LMEC", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_LMEC", flanAL.T2LMCE, NumLevProc, off, flush);
        }
        /// <summary>
        /// Follows the same allocate, run and write pattern for the apparent T1 and T2 arrays and
        /// their X and Y companions. Six arrays are filled by the two-phase routine and written as
        /// six channels.
        /// </summary>
        public void GetAppaT12MD()
        {
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            flanAL.T1A = new float[NumLevProc];
            flanAL.T1AX = new float[NumLevProc];
            flanAL.T1AY = new float[NumLevProc];
            flanAL.T2A = new float[NumLevProc];
            flanAL.T2AX = new float[NumLevProc];
            flanAL.T2AY = new float[NumLevProc];
            // The arrays must be allocated before this call, because the writes below pass them
            // with NumLevProc as the count.
            flanAL.GetTwoPhaseFluidAppT1T2AndPorisity();
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T1_APP", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T1_APP", flanAL.T1A, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T1_APP_X", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T1_APP_X", flanAL.T1AX, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T1_APP_Y", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T1_APP_Y", flanAL.T1AY, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_APP", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_APP", flanAL.T2A, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_APP_X", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_APP_X", flanAL.T2AX, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_APP_Y", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_APP_Y", flanAL.T2AY, NumLevProc, off, flush);
        }
        /// <summary>
        /// Follows the same pattern for the six TDA arrays, which FlanTDAProacess fills. The write
        /// order pairs each P array with its S array, which differs from the allocation order and
        /// does not affect the result.
        /// </summary>
        public void FlanTDAProcessMD()
        {
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            flanAL.PWTDA = new float[NumLevProc];
            flanAL.POTDA = new float[NumLevProc];
            flanAL.PGTDA = new float[NumLevProc];
            flanAL.SWTDA = new float[NumLevProc];
            flanAL.SOTDA = new float[NumLevProc];
            flanAL.SGTDA = new float[NumLevProc];
            flanAL.FlanTDAProacess();
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Pw_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Pw_TDA", flanAL.PWTDA, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Sw_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Sw_TDA", flanAL.SWTDA, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Po_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Po_TDA", flanAL.POTDA, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_So_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_So_TDA", flanAL.SOTDA, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Pg_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Pg_TDA", flanAL.PGTDA, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Sg_TDA", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Sg_TDA", flanAL.SGTDA, NumLevProc, off, flush);
        }
        /// <summary>
        /// The single-array case of the same pattern: one T2INT array, filled by GetAppaT2int and
        /// written as one channel.
        /// </summary>
        public void GetIntT2MD()
        {
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            flanAL.T2INT = new float[NumLevProc];
            flanAL.GetAppaT2int();
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_T2_INT", "T2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_T2_INT", flanAL.T2INT, NumLevProc, off, flush);
        }
        /// <summary>
        /// Follows the same pattern as FlanTDAProcessMD for the six FAN arrays, which
        /// FlanDiFanProacess fills.
        /// </summary>
        public void FlanDIFANProcessMD()
        {
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            flanAL.PWFAN = new float[NumLevProc];
            flanAL.POFAN = new float[NumLevProc];
            flanAL.PGFAN = new float[NumLevProc];
            flanAL.SWFAN = new float[NumLevProc];
            flanAL.SOFAN = new float[NumLevProc];
            flanAL.SGFAN = new float[NumLevProc];
            flanAL.FlanDiFanProacess();
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Pw_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Pw_FAN", flanAL.PWFAN, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Sw_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Sw_FAN", flanAL.SWFAN, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Po_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Po_FAN", flanAL.POFAN, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_So_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_So_FAN", flanAL.SOFAN, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Pg_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Pg_FAN", flanAL.PGFAN, NumLevProc, off, flush);
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Sg_FAN", "v2", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Sg_FAN", flanAL.SGFAN, NumLevProc, off, flush);
        }
        /// <summary>
        /// 流体粘度谱计算
        /// </summary>
        public void FlanVISCProcessMD()
        {
            int dataType = 4;
            int appendFlag = 1;
            int off = 0;
            int flush = 1;
            // There is only one output array here, and its length is tied to NumLevProc like every
            // other writer's.
            flanAL.VISC = new float[NumLevProc];
            flanAL.FlanVisProacess();
            wisOperator.SetNewOrUpdateChanObjEntry("CifLog_NMR1DCommon_Visc", "CifLog_NMR1DCommon_VISC", dataType, flanAL.flanFacePar.TopDepProc, flanAL.flanFacePar.BotDepProc, waveRlev, appendFlag, NumLevProc);
            wisOperator.WriteChannelValue("CifLog_NMR1DCommon_Visc", flanAL.VISC, NumLevProc, off, flush);
        }
        /// <summary>
        /// Closes both files. The null checks let it run even if WorkStart never ran. The operators
        /// are not reset, so flanAL and the state fields keep their values.
        /// </summary>
        public void WorkOver()
        {
            if (wisOperator != null) wisOperator.CloseFile();
            if (cifpOperater != null) cifpOperater.CloseFile();
        }
    }
}
