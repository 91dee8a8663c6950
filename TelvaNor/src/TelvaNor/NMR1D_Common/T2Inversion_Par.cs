/*
 * Runs a T2 spectrum inversion over a CIF work file, using parameters stored in a WIS well
 * database, in one of two modes. When GlobalParameters.IsMulityProj is set, T2Inversion reads 21
 * parameter lines from GlobalParameters.ParaFile and copies them onto a SpectCIF's facePar. It
 * then calls SpectProcessMD, which saves those parameters back to the database, inverts each echo
 * group channel and writes spectrum, cumulative and distribution channels. Otherwise it only opens
 * the files, collects the stored or derived parameters and group names, and writes them to
 * ParaFile through T2Inversion_Par.GetParString. A SpectCIF needs WorkStart before its other
 * methods and WorkOver afterwards, because WorkStart creates the CIF and WIS handles that the
 * others use.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Bravitix.LoggingDataIO.WIS;
using System.Xml.Serialization;
using Bravitix.OtherDataIO;
using Bravitix.LoggingDataIO;
using System.IO.Ports;
using System.Windows.Forms;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.MathMethod;
using TelvaNor.Global;
using TelvaNor.NMR1D_Common;


namespace TelvaNor.NMR1D_Common
{
    public class T2Inversion
    {
        /// <summary>
        /// Shared go-between for the parameter file text and facePar; both branches overwrite the
        /// constructor defaults before K is used.
        /// </summary>
        T2Inversion_Par K = new T2Inversion_Par();
        /// <summary>
        /// Returns false only when WorkStart returns 0, meaning no echo group or no depth range was
        /// found. Parse and file exceptions are not caught and propagate to the caller.
        /// </summary>
        public bool RunT2Inversion()
        {
            if(GlobalParameters.IsMulityProj)
            {
                GlobalParameters.UpdateProcess("开始T2谱制作...", 10);
                // Line indexes 0 to 20 must follow the order GetParString writes. Any group-name
                // lines after index 20 are ignored here. float.Parse and ToString both use the
                // current culture, so the round trip holds only under the same culture.
                string[] Lines = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
                K.ISelectSpectGroup = int.Parse(Lines[0].Trim()); K.MethodSpect = int.Parse(Lines[1].Trim());
                K.WeighFactor = float.Parse(Lines[2].Trim()); K.SVDFactor= float.Parse(Lines[3].Trim()); K.ModeT2= int.Parse(Lines[4].Trim());
                K.T2Min = float.Parse(Lines[5].Trim()); K.T2Max = float.Parse(Lines[6].Trim()); K.T2BinMin = float.Parse(Lines[7].Trim());
                K.T2binStep = float.Parse(Lines[8].Trim()); K.T2NoC = int.Parse(Lines[9].Trim());K.NoEStart = int.Parse(Lines[10].Trim()); K.ModeAlfa= int.Parse(Lines[11].Trim());
                K.T2CutDif = float.Parse(Lines[12].Trim()); K.AlfaABCD = float.Parse(Lines[13].Trim()); K.AlfaP = float.Parse(Lines[14].Trim());
                K.AlfaF = float.Parse(Lines[15].Trim()); K.MethodCoDist = int.Parse(Lines[16].Trim()); K.T2ZoneStart = float.Parse(Lines[17].Trim());
                K.T2ZoneEnd = float.Parse(Lines[18].Trim()); K.T2FeatP = float.Parse(Lines[19].Trim()); K.T2FeatA = float.Parse(Lines[20].Trim());
                GlobalParameters.UpdateProcess("T2谱制作中...", 20);
                SpectCIF P1 = new SpectCIF();
                // ParamSource 1 lets WorkStart load a previously saved SpectFacePar. On failure
                // WorkOver still runs to close the CIF and WIS handles opened before the 0 return.
                if (P1.WorkStart(GlobalParameters.CifpFile,1) == 0)
                {
                    P1.WorkOver();
                    return false;
                }
                // Parameter names differ between the two sides: T2NoC maps to NoC and AlfaABCD
                // maps to AlfaA.
                P1.spectAL.facePar.MethodSpect = K.MethodSpect;P1.spectAL.facePar.ISelectSpectGroup = K.ISelectSpectGroup;
                P1.spectAL.facePar.WeighFactor = K.WeighFactor;P1.spectAL.facePar.ModeT2 = K.ModeT2;
                P1.spectAL.facePar.T2Min = K.T2Min; P1.spectAL.facePar.T2Max = K.T2Max; 
                P1.spectAL.facePar.T2BinMin = K.T2BinMin; P1.spectAL.facePar.T2binStep = K.T2binStep;P1.spectAL.facePar.NoC = K.T2NoC;P1.spectAL.facePar.NoEStart = K.NoEStart;
                P1.spectAL.facePar.ModeAlfa = K.ModeAlfa;P1.spectAL.facePar.T2CutDif = K.T2CutDif;P1.spectAL.facePar.AlfaA = K.AlfaABCD;
                P1.spectAL.facePar.AlfaP = K.AlfaP;P1.spectAL.facePar.AlfaF = K.AlfaF;
                P1.spectAL.facePar.MethodCoDist = K.MethodCoDist;P1.spectAL.facePar.T2ZoneStart = K.T2ZoneStart;P1.spectAL.facePar.T2ZoneEnd = K.T2ZoneEnd;
                P1.spectAL.facePar.T2FeatA = K.T2FeatA;P1.spectAL.facePar.T2FeatP = K.T2FeatP;
                // SpectProcessMD writes these values to the SpecGroup stream before inverting, so
                // a later run in the other mode reads them back as saved parameters.
                P1.SpectProcessMD();
                P1.WorkOver();
                NMRProjectAnalysis.AddRuninfo();
                GlobalParameters.UpdateProcess("T2谱制作完成.", 100);

                return true;
            }
            else
            {
                GlobalParameters.UpdateProcess("读取T2谱参数...", 10);
                // Reverse direction: facePar, either loaded or derived by WorkStart, is copied
                // into K and exported so the parameter file can be edited.
                SpectCIF P1 = new SpectCIF();
                if (P1.WorkStart(GlobalParameters.CifpFile,1) == 0)
                {
                    P1.WorkOver();
                    return false;
                }
                GlobalParameters.UpdateProcess("读取T2谱参数...", 80);
                K.ISelectSpectGroup = P1.spectAL.facePar.ISelectSpectGroup;
                K.WeighFactor = P1.spectAL.facePar.WeighFactor;K.MethodSpect = P1.spectAL.facePar.MethodSpect;K.ModeT2 = P1.spectAL.facePar.ModeT2;
                K.T2Min = P1.spectAL.facePar.T2Min;K.T2Max = P1.spectAL.facePar.T2Max;K.T2BinMin = P1.spectAL.facePar.T2BinMin;
                K.T2binStep = P1.spectAL.facePar.T2binStep;K.T2NoC = P1.spectAL.facePar.NoC;K.NoEStart = P1.spectAL.facePar.NoEStart;K.ModeAlfa = P1.spectAL.facePar.ModeAlfa;
                K.T2CutDif = P1.spectAL.facePar.T2CutDif;K.AlfaABCD = P1.spectAL.facePar.AlfaA;K.AlfaP = P1.spectAL.facePar.AlfaP;K.AlfaF = P1.spectAL.facePar.AlfaF;
                K.MethodCoDist = P1.spectAL.facePar.MethodCoDist;K.T2ZoneStart = P1.spectAL.facePar.T2ZoneStart;K.T2ZoneEnd = P1.spectAL.facePar.T2ZoneEnd;
                // GroupList is sized from NumOfSpectGroup, so only the names WorkStart filled are
                // copied.
                K.T2FeatA = P1.spectAL.facePar.T2FeatA;K.T2FeatP = P1.spectAL.facePar.T2FeatP;K.GroupList = new string[P1.spectAL.facePar.NumOfSpectGroup];
                for (int i = 0; i < K.GroupList.Length; i++)
                {
                    K.GroupList[i] = P1.spectAL.facePar.SpectGroupName[i];
                }
                P1.WorkOver();
                // Overwrites ParaFile entirely; the group names follow the 21 values.
                File.WriteAllText(GlobalParameters.ParaFile, K.GetParString());
                GlobalParameters.UpdateProcess("读取T2谱参数...", 100);
                return true;
            }
        }

       
    }
    /// <summary>
    /// Wraps one CIF work file and one WIS database. The fields are created in WorkStart and
    /// released in WorkOver.
    /// </summary>
    public class SpectCIF
    {
        public SpectAL spectAL;
        CIFIO my_cifIO;
        WISOperater WIS;
        /// <summary>
        /// Returns 1 on success. It returns 0 only on the derived-parameter path, when no echo
        /// stream exists or no depth range can be read. With ParamSource 1 and a nonzero SpecGroup
        /// read, the saved SpectFacePar replaces facePar wholesale. Otherwise the group list is
        /// built from which of three echo streams are present, in fixed order. For example, if only
        /// StandEcho1 and StandEcho are present, NumOfSpectGroup is 2, the names are the first and
        /// third labels, and ISelectSpectGroup is 1.
        /// </summary>
        public int WorkStart(string WorkFileName, int ParamSource)
        {
            spectAL = new SpectAL();
            my_cifIO = new CIFIO();
            my_cifIO.WorkInit(WorkFileName);
            WIS = new WISOperater();
            WIS.OpenFile(GlobalParameters.WisFile, DBWellTableName.WellTable_BasicInfo);
            SpectFacePar Mypar = new SpectFacePar();
            string xmlStr = ""; int maxLen = 0;
            int rnt = WIS.ReadStream(DBWellTableName.WellTable_SpecGroup, ref xmlStr, ref maxLen);
            if (ParamSource == 1 && rnt != 0)
            {
                XmlSerializer xml = new XmlSerializer(typeof(SpectFacePar));
                System.IO.MemoryStream stream = new System.IO.MemoryStream(Encoding.Default.GetBytes((string)xmlStr));
                spectAL.facePar=(SpectFacePar)xml.Deserialize(stream);
                stream.Close();
            }
            else
            {
                StandEchoCurve EchoVal = new StandEchoCurve();
                spectAL.facePar.NumOfSpectGroup = 0;
                int rnt1 = WIS.ReadStream(DBWellTableName.WellTable_StandEcho1, ref xmlStr, ref maxLen);
                if (rnt1 > 0)
                {
                    spectAL.facePar.NumOfSpectGroup = spectAL.facePar.NumOfSpectGroup + 1;
                    spectAL.facePar.SpectGroupName[spectAL.facePar.NumOfSpectGroup - 1] = "一维层理性解释团块";
                }
                rnt1 = WIS.ReadStream(DBWellTableName.WellTable_StandEcho2, ref xmlStr, ref maxLen);
                if (rnt1 > 0)
                {
                    spectAL.facePar.NumOfSpectGroup = spectAL.facePar.NumOfSpectGroup + 1;
                    spectAL.facePar.SpectGroupName[spectAL.facePar.NumOfSpectGroup - 1] = "NML组合谱团块";
                }
                rnt1 = WIS.ReadStream(DBWellTableName.StandEcho, ref xmlStr, ref maxLen);
                if (rnt1 > 0)
                {
                    EchoVal = (StandEchoCurve)XMLDataOperater.DeSerializeFromString(xmlStr, typeof(StandEchoCurve));
                    spectAL.facePar.NumOfSpectGroup = spectAL.facePar.NumOfSpectGroup + 1;
                    spectAL.facePar.SpectGroupName[spectAL.facePar.NumOfSpectGroup - 1] = "标准团块";
                }
                // Selects the last group found; with zero groups this becomes -1, but the next
                // line returns first.
                spectAL.facePar.ISelectSpectGroup = spectAL.facePar.NumOfSpectGroup - 1;
                if (spectAL.facePar.NumOfSpectGroup == 0) return 0;
                
                //获取曲线深度范围
                int p, p2;float t1, t2, t3;
                // The depth range is taken from a fixed channel name first. The fallback uses the
                // first name in the StandEcho curve list, and EchoVal is filled only when the
                // StandEcho stream was read above.
                string n = "聚焦CMR";
                int rnt2 = my_cifIO.GetChannelAttr(n, out t1, out t2, out t3, out p2, out p);
                if (rnt2 <= 0)
                {
                    n = EchoVal.Name.First();
                    rnt2 = my_cifIO.GetChannelAttr(n, out t1, out t2, out t3, out p2, out p);
                }
                if (rnt2 <= 0)return 0;
                // Well range and processing range both start at the channel's top and bottom; t3
                // is the level spacing.
                spectAL.facePar.TopIndexWell = t1; spectAL.facePar.BotIndexWell = t2; spectAL.facePar.levIndexWell = t3;
                spectAL.facePar.TopIndexProc = t1; spectAL.facePar.BotIndexProc = t2;
            }
            return 1;
        }
        /// <summary>
        /// Refreshes the well depth range from the first channel of the selected group's echo
        /// curve. The stream key is chosen by matching the first three characters of the group name
        /// against the labels WorkStart assigns, with StandEcho as the default. The processing
        /// range is reset only for ParamSource 0, so saved parameters keep their processing window.
        /// </summary>
        public void GetWellIndex(int ParamSource)
        {
            StandEchoCurve EchoVal = new StandEchoCurve();
            string xmlStr = ""; int maxLen = 0; string key = DBWellTableName.StandEcho;
            if (spectAL.facePar.SpectGroupName[spectAL.facePar.ISelectSpectGroup].Substring(0, 3) == "一维层") key = DBWellTableName.WellTable_StandEcho1;
            if (spectAL.facePar.SpectGroupName[spectAL.facePar.ISelectSpectGroup].Substring(0, 3) == "NML") key = DBWellTableName.WellTable_StandEcho2;
            WIS.ReadStream(key, ref xmlStr, ref maxLen);
            XmlSerializer xml = new XmlSerializer(typeof(StandEchoCurve));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(Encoding.Default.GetBytes((string)xmlStr));
            EchoVal = (StandEchoCurve)xml.Deserialize(stream);
            stream.Close();
            int p, p2;float t1, t2, t3;
            string n = EchoVal.Name[0];
            int rnt = my_cifIO.GetChannelAttr(n, out t1, out t2, out t3, out p2, out p);
            if (rnt <= 0) return;
            spectAL.facePar.TopIndexWell = t1; spectAL.facePar.BotIndexWell = t2; spectAL.facePar.levIndexWell = t3;
            if (ParamSource == 0)
            {
                spectAL.facePar.TopIndexProc = t1; spectAL.facePar.BotIndexProc = t2;
            }
        }
        /// <summary>
        /// Steps run in a fixed order. First the current facePar is saved, then the selected
        /// group's echo curve list is read. Buffers are sized in a first pass over the groups, and
        /// then each group is inverted and written.
        /// </summary>
        public void SpectProcessMD()
        {
            //写DB，保存谱参数
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            XmlSerializer xml = new XmlSerializer(typeof(SpectFacePar));
            xml.Serialize(stream, spectAL.facePar);
            System.IO.StreamReader srite = new System.IO.StreamReader(stream);
            // Serialize leaves the stream at its end, so without rewinding, ReadToEnd would return
            // an empty string.
            srite.BaseStream.Position = 0;
            string xmlStr = srite.ReadToEnd(); srite.Close();
            int maxLen = xmlStr.Length;
            WIS.WriteStream(DBWellTableName.WellTable_SpecGroup, xmlStr, maxLen, 1);

            //读取标准团块
            StandEchoCurve EchoVal = new StandEchoCurve();
            xmlStr = ""; maxLen = 0; string key = DBWellTableName.StandEcho;
            if (spectAL.facePar.SpectGroupName[spectAL.facePar.ISelectSpectGroup].Substring(0, 3) == "一维层") key = DBWellTableName.WellTable_StandEcho1;
            if (spectAL.facePar.SpectGroupName[spectAL.facePar.ISelectSpectGroup].Substring(0, 3) == "NML") key = DBWellTableName.WellTable_StandEcho2;
            WIS.ReadStream(key, ref xmlStr, ref maxLen);
            XmlSerializer xml1 = new XmlSerializer(typeof(StandEchoCurve));
            System.IO.MemoryStream stream1 = new System.IO.MemoryStream(Encoding.Default.GetBytes((string)xmlStr));
            EchoVal = (StandEchoCurve)xml1.Deserialize(stream1);
            stream1.Close();
            //按标准团块曲线数，谱点数，分配动态数组
            int ne = 0, k = 1;
            float top = 1f, bot = 10f, lev = 1f;
            int bufLen = 0, stdLen = 0;
            // stdLen and bufLen take separate maxima. For example, groups with k=12, ne=500 and
            // k=20, ne=480 give stdLen 500 and bufLen 9600.
            for (int i1 = 0; i1 < EchoVal.NoG; i1++)
            {
                int rnt=my_cifIO.GetChannelAttr(EchoVal.Name[i1], out top, out bot, out lev, out k, out ne);           
                if (stdLen < ne) stdLen = ne;
                if (bufLen < k * ne) bufLen = k * ne;
            }
            int MaxDataCount = stdLen;
            // One NoC-bin spectrum per depth; with stdLen 500 and NoC 30 this allocates 15000
            // values.
            int outMaxLength = stdLen * spectAL.facePar.NoC;
            float[] data = new float[bufLen],TwodCo1=new float[outMaxLength],TwodCo0=new float[outMaxLength],TwodCo = new float[outMaxLength],TwodTco1=new float[bufLen], TwodDis1 = new float[stdLen];
            // The loop runs in descending order so group 0 is processed last. That leaves data
            // holding group 0's echoes for the combined step after the loop.
            for (int i1 = EchoVal.NoG-1; i1 >=0; i1--)
            {
                int depth = 1,readPos = 0;
                my_cifIO.ReadChannelValue(EchoVal.Name[i1], depth, MaxDataCount, ref data, ref readPos);
                // AlfaA is the default weight. IoClay and IoDiff are 1-based group positions, so 0
                // never matches any i1. If both point at the same group, AlfaF wins because it is
                // assigned last.
                int aSize = EchoVal.NoE[i1]; float aTw = EchoVal.Tw[i1], aTe = EchoVal.Te[i1]; float WF = spectAL.facePar.AlfaA;
                if (i1 == EchoVal.IoClay - 1) WF = spectAL.facePar.AlfaP;
                if (i1 == EchoVal.IoDiff - 1) WF = spectAL.facePar.AlfaF;               
                //谱解释
                spectAL.SpectSingleGroup(data, ne, aSize, aTw, aTe, WF, ref TwodCo, ref TwodTco1, ref TwodDis1);
                //写曲线
                int fLength = EchoVal.Name[i1].Length - 1;
                string chanName = EchoVal.Name[i1].Substring(fLength, 1), chanQuantityName = DBWellTableName.WellBlock_CurTwodPre + chanName;
                int channelClass = 4, outNoC = spectAL.facePar.NoC;
                // Each depth stores NoC values, for ne depths starting at top.
                my_cifIO.SetNewOrUpdateChanObjEntry(chanQuantityName, "", channelClass, top, bot, lev, outNoC, ne);
                int outOffSet = 0, outCount = ne*outNoC; depth = 1;
                my_cifIO.WriteChannelValue(chanQuantityName, TwodCo, outCount, outNoC, top);
                //写累计曲线
                string chanTValName = DBWellTableName.WellBlock_TcoVal + EchoVal.Name[i1];outNoC = aSize;
                my_cifIO.SetNewOrUpdateChanObjEntry(chanTValName, "", channelClass, top, bot, lev, outNoC, ne);
                outCount = ne * outNoC; depth = 1;
                my_cifIO.WriteChannelValue(chanTValName, TwodTco1, outCount, outNoC, top);
 
                // The distribution channel stores one value per depth.
                string chanDisName = DBWellTableName.WellBlock_BVDis+chanName;outNoC = 1;
                my_cifIO.SetNewOrUpdateChanObjEntry(chanDisName, "", channelClass, top, bot, lev, outNoC, ne);
                outCount = ne * outNoC; depth = 1;
                my_cifIO.WriteChannelValue(chanDisName, TwodDis1, outCount, outNoC, top);

                // Copies the clay group's spectrum before a later iteration overwrites TwodCo.
                if (i1 == EchoVal.IoClay - 1 && EchoVal.IoClay != 0)
                {
                    for (int i = 0; i < ne * spectAL.facePar.NoC; i++) { TwodCo1[i] = TwodCo[i]; }
                }
                // Keeps group 0's spectrum for the combined step; at this point i1 is the final
                // iteration.
                if (i1 == 0)
                {
                    for (int i = 0; i < ne * spectAL.facePar.NoC; i++) { TwodCo0[i] = TwodCo[i]; }
                }
                
               
            }
            GlobalParameters.UpdateProcess("解释结果写出...", 80);
            // The combined step runs only when a clay group is set. It feeds the saved clay and
            // group 0 spectra, together with group 0's echoes still in data, into SpectCoGroup.
            // The results overwrite TwodCo, TwodTco1 and TwodDis1 and go to three fixed channel
            // names.
            if (EchoVal.IoClay != 0)
            {
                //泥质解释
                int channelClass = 4;
                // Echo count, wait time and echo time all come from group 0, matching the echoes
                // left in data.
                int ouNOC = spectAL.facePar.NoC, OuNE = EchoVal.NoE[0];
                float wi = EchoVal.Tw[0], te = EchoVal.Te[0];float WF = spectAL.facePar.AlfaA;
                GlobalParameters.UpdateProcess("解释结果写出...", 90);
                spectAL.SpectCoGroup(TwodCo1, TwodCo0, data, ne, OuNE, wi, te, WF, ref TwodCo, ref TwodTco1, ref TwodDis1);
                string chanQC = DBWellTableName.WellBlock_CurCo;
                channelClass = 4;
                ouNOC = spectAL.facePar.NoC;
                my_cifIO.SetNewOrUpdateChanObjEntry(chanQC, "", channelClass, top, bot, lev, ouNOC, ne);
                int outOffSet = 0, outCount = ne * ouNOC;
                my_cifIO.WriteChannelValue(chanQC, TwodCo, outCount, ouNOC, top);

                string chanTQC = DBWellTableName.WellBlock_TcoCo; ouNOC = OuNE;
                my_cifIO.SetNewOrUpdateChanObjEntry(chanTQC, "", channelClass, top, bot, lev, ouNOC, ne);
                outCount = ne * ouNOC;
                my_cifIO.WriteChannelValue(chanTQC, TwodTco1, outCount, ouNOC, top);

                string chanDQC = DBWellTableName.WellBlock_BVDis + "聚焦"; ouNOC = 1;
                my_cifIO.SetNewOrUpdateChanObjEntry(chanDQC, "", channelClass, top, bot, lev, ouNOC, ne);
                outCount = ne;
                my_cifIO.WriteChannelValue(chanDQC, TwodDis1, outCount, ouNOC, top);
            }
        }

        /// <summary>
        /// Each handle is set to null after closing, so a second call does nothing. This lets
        /// RunT2Inversion call it after a failed WorkStart.
        /// </summary>
        public void WorkOver()
        {
            if (my_cifIO != null)
            {
                my_cifIO.WorkOver();
                my_cifIO = null;
            }
            if (WIS != null)
            {
                WIS.CloseFile(); WIS = null;
            }
        }

        
    }
    /// <summary>
    /// Plain holder for the T2 parameters, with defaults. Its text form from GetParString is read
    /// back by RunT2Inversion in the same line order.
    /// </summary>
    public class T2Inversion_Par
    {
        public int ISelectSpectGroup, MethodSpect;
        public float WeighFactor, SVDFactor;
        public int ModeT2;
        public float T2Min, T2Max, T2BinMin, T2binStep;
        public int T2NoC, NoEStart, ModeAlfa;
        public float T2CutDif, AlfaABCD, AlfaP, AlfaF;
        public int MethodCoDist;
        public float T2ZoneStart, T2ZoneEnd, T2FeatP, T2FeatA;
        public string[] GroupList;
        public T2Inversion_Par()
        {
            ISelectSpectGroup = 0; MethodSpect = 1;
            WeighFactor = 5f; SVDFactor = 5f;
            ModeT2 = 0;
            T2Min = 0.3f; T2Max = 3000f; T2BinMin = -2f; T2binStep = 0.5f;
            T2NoC = 30; NoEStart = 1; ModeAlfa = 0;
            T2CutDif = 33f; AlfaABCD = 0.5f; AlfaP = 0.4f; AlfaF = 0.5f;
            MethodCoDist = 0;
            T2ZoneStart = 3f; T2ZoneEnd = 8f; T2FeatP = 3f; T2FeatA = 10f;
            GroupList = new string[0];
        }
        /// <summary>
        /// Writes the 21 scalar values one per line, followed by one line per group name and then
        /// an empty line, all with CRLF endings. SVDFactor is written at index 3, between
        /// WeighFactor and ModeT2. With the defaults and no groups, the output begins 0, 1, 5, 5,
        /// 0, 0.3 and ends with the blank line.
        /// </summary>
        public string GetParString()
        {
            StringBuilder parstr = new StringBuilder();
            parstr.Append(ISelectSpectGroup.ToString() + "\r\n" + MethodSpect.ToString() + "\r\n" + WeighFactor.ToString() + "\r\n" + SVDFactor.ToString() + "\r\n" + ModeT2.ToString() + "\r\n");
            parstr.Append(T2Min.ToString() + "\r\n" + T2Max.ToString() + "\r\n" + T2BinMin.ToString() + "\r\n" + T2binStep.ToString() + "\r\n" + T2NoC.ToString() + "\r\n" + NoEStart.ToString() + "\r\n" + ModeAlfa.ToString() + "\r\n");
            parstr.Append(T2CutDif.ToString() + "\r\n" + AlfaABCD.ToString() + "\r\n" + AlfaP.ToString() + "\r\n" + AlfaF.ToString() + "\r\n" + MethodCoDist.ToString() + "\r\n");
            parstr.Append(T2ZoneStart.ToString() + "\r\n" + T2ZoneEnd.ToString() + "\r\n" + T2FeatP.ToString() + "\r\n" + T2FeatA.ToString() + "\r\n");
            for (int i = 0; i < GroupList.Length; i++) { parstr.Append( GroupList[i] + "\r\n"); }
            parstr.Append("\r\n");
            return parstr.ToString();
        }
    }
    /// <summary>
    /// Holds an echo count, wait and echo times, and group ids with weights. The constructor always
    /// allocates 30 slots for IdGroup and Weight, whatever NumCoGrp holds.
    /// </summary>
    public class EchoCombinePara
    {
        public int NoE;
        public float Tw, Te;
        public int NumCoGrp;
        public int[] IdGroup;
        public float[] Weight;

        public EchoCombinePara()
        {
            IdGroup = new int[30];
            Weight = new float[30];
        }
    }
}
