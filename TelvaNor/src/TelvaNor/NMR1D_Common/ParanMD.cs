/*
 * Runs one parameter computation over a depth curve between two log files. WorkStart opens a WIS
 * work file and the CIFP file named in GlobalParameters. It restores two parameter objects from
 * XML streams in the WIS file, or builds defaults for the second one, and sets the processing
 * depth range from the selected input curve. ParanProcessMD rereads that curve, stores the current
 * parameters back into the WIS file, passes the curve values to paranAL for computation and writes
 * the result curves into the CIFP file. Calls must go WorkStart (which must return 1), then
 * ParanProcessMD, then WorkOver, because all three share the two file objects and paranAL.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_Common
{
    public class ParanMD
    {
        /// <summary>
        /// When true, ParanProcessMD also writes the parameters to m_ParanXmlFile through
        /// CreateFaceParamsXml. The constructor sets it to false.
        /// </summary>
        bool m_IsXmlParanFile;
        /// <summary>
        /// Target path for CreateFaceParamsXml when it is called from ParanProcessMD. The default
        /// is a relative name, so it resolves against the process's current directory.
        /// </summary>
        string m_ParanXmlFile;
        WISOperater    WISIO;      //WIS文件读写类
        CifpOperater   CifpIO;     //CifpLog文件读写类
        /// <summary>
        /// Holds both parameter objects and does the computation. It is replaced on every
        /// WorkStart, so any edits made to it before WorkStart are lost.
        /// </summary>
        public ParanAL paranAL;
        #region Public Method
        /// <summary>
        /// Returns 1 when the parameters and the curve depth range are ready, and 0 otherwise. Both
        /// files are opened before any early return, so WorkOver is still needed after a 0 result.
        /// </summary>
        public int WorkStart(string WorkFileName,int ParamSource)
        {
            paranAL = new ParanAL();
            WISIO = new WISOperater();
            CifpIO = new CifpOperater();
            CifpIO.OpenFile(GlobalParameters.CifpFile, "");
            WISIO.OpenFile(WorkFileName, "");
            string stream = "";
            int idlen = 0;
            // A zero result from ReadStream ends setup with 0. Without these first parameters,
            // nothing further is loaded.
            if (WISIO.ReadStream(MethodVariableName.StrSpecFacePar, ref stream, ref idlen) != 0)
            {
                XmlSerializer x1 = new XmlSerializer(typeof(SpectFacePar));
                // The stream text is turned back into bytes with the system default code page
                // before it is deserialized.
                MemoryStream ms = new MemoryStream(System.Text.Encoding.Default.GetBytes(stream));
                paranAL.spectFacePar = (SpectFacePar)x1.Deserialize(ms);
                ms.Close();
            }
            else
            {
                return 0;
            }
            // ReadStream runs before the ParamSource test, so the stream is always read. Saved
            // processing parameters are used only when the stream exists and ParamSource is 1. Any
            // other ParamSource value falls through to the defaults below.
            if (WISIO.ReadStream(MethodVariableName.StrParanFacePar, ref stream, ref idlen) != 0 && ParamSource == 1)
            {
                XmlSerializer x2 = new XmlSerializer(typeof(ParanFacePar));
                MemoryStream ms = new MemoryStream(System.Text.Encoding.Default.GetBytes(stream));
                paranAL.paranFacePar = (ParanFacePar)x2.Deserialize(ms);
                ms.Close();
                // IselectName indexes the InNameSet array. An index outside the array throws
                // instead of falling back.
                string ReadCurveName = paranAL.paranFacePar.InNameSet[paranAL.paranFacePar.IselectName];
                IWave wave = CifpIO.ReadWave(ReadCurveName);
                if (wave == null)
                {
                    // If the selected curve is missing from the CIFP file, the first name in the
                    // set is tried before giving up.
                    ReadCurveName = paranAL.paranFacePar.InNameSet[0];
                    wave = CifpIO.ReadWave(ReadCurveName);
                }
                float topdep, botdep, rlev;
                if (wave == null) return 0;
                topdep = wave.topdep;
                botdep = wave.botdep;
                rlev = wave.spacing;
                // The well range always comes from the curve that was actually read. Any well
                // range stored in the saved XML is overwritten.
                paranAL.paranFacePar.TopDepWell = topdep;
                paranAL.paranFacePar.BotDepWell = botdep;
                paranAL.paranFacePar.RlevWell = rlev;
                // The clamp only narrows the saved range toward the well. For example, a well at
                // 1000–2000 and a saved range of 900–2500 give 1000–2000. A saved top below the
                // well bottom is not corrected here.
                if (paranAL.paranFacePar.TopDepProc < paranAL.paranFacePar.TopDepWell)
                    paranAL.paranFacePar.TopDepProc = paranAL.paranFacePar.TopDepWell;
                if (paranAL.paranFacePar.BotDepProc > paranAL.paranFacePar.BotDepWell)
                    paranAL.paranFacePar.BotDepProc = paranAL.paranFacePar.BotDepWell;
            }
            else
            {
                paranAL.paranFacePar = new ParanFacePar();
                paranAL.paranFacePar.IselectOutName = 0;                
                paranAL.paranFacePar.TopDepSeg.Add(0.0f);//默认只有一段，需要多段，可在处理对话框中添加
                paranAL.paranFacePar.BotDepSeg.Add(5000.0f);
                paranAL.paranFacePar.HINDEX.Add(1.0f);
                paranAL.paranFacePar.T2C.Add(33.0f);
                paranAL.paranFacePar.T2CC.Add(3.0f);
                paranAL.paranFacePar.SBVIFA.Add(0.04f);
                paranAL.paranFacePar.KSDRA.Add(4.0f);
                paranAL.paranFacePar.KSDRB.Add(4.0f);
                paranAL.paranFacePar.KSDRC.Add(2.0f);
                paranAL.paranFacePar.KTIMA.Add(1.0f);
                paranAL.paranFacePar.KTIMB.Add(4.0f);
                paranAL.paranFacePar.KTIMC.Add(2.0f);
                // Which name is chosen here depends on how ParanFacePar initialises InNameSet and
                // IselectName.
                string ReadCurveName = paranAL.paranFacePar.InNameSet[paranAL.paranFacePar.IselectName];
                IWave wave = CifpIO.ReadWave(ReadCurveName);
                if (wave == null)
                {
                    ReadCurveName = paranAL.paranFacePar.InNameSet[0];
                    wave = CifpIO.ReadWave(ReadCurveName);
                }
                float topdep, botdep, rlev;
                if (wave == null) return 0;
                topdep = wave.topdep;
                botdep = wave.botdep;
                rlev = wave.spacing;
                paranAL.paranFacePar.TopDepWell = topdep;
                paranAL.paranFacePar.BotDepWell = botdep;
                paranAL.paranFacePar.RlevWell = rlev;
                // With defaults, processing covers the whole curve, and the single segment matches
                // that range.
                paranAL.paranFacePar.TopDepProc = topdep;
                paranAL.paranFacePar.BotDepProc = botdep;
                paranAL.paranFacePar.TopDepSeg[0]=topdep;
                paranAL.paranFacePar.BotDepSeg[0]=botdep;                
            }            
            return 1;
        }
        /// <summary>
        /// Returns false only when neither the selected curve nor the first curve in InNameSet can
        /// be read. File and serialization errors surface as exceptions.
        /// </summary>
        public bool ParanProcessMD()
        {
            float leftdep, rightdep, delta;
            int channum, numlev;
            //从CifpIO中读出基本参数
            string ReadCurveName = paranAL.paranFacePar.InNameSet[paranAL.paranFacePar.IselectName];
            IWave wave = CifpIO.ReadWave(ReadCurveName);
            if (wave == null)
            {
                paranAL.paranFacePar.IselectName = 0;
                ReadCurveName = paranAL.paranFacePar.InNameSet[paranAL.paranFacePar.IselectName];
                wave = CifpIO.ReadWave(ReadCurveName);
                if (wave == null) return false;
            }
            leftdep = wave.topdep;
            rightdep = wave.botdep;
            numlev = wave.numlev;
            channum = wave.samples;
            delta = wave.spacing;
            //将输出参数记入表单参数XML格式文件中            
            if (paranAL.paranFacePar.TopDepProc < paranAL.paranFacePar.TopDepWell)
                paranAL.paranFacePar.TopDepProc = paranAL.paranFacePar.TopDepWell;
            // The range is clamped again because paranFacePar is public and may have been edited
            // since WorkStart.
            if (paranAL.paranFacePar.BotDepProc > paranAL.paranFacePar.BotDepWell)
                paranAL.paranFacePar.BotDepProc = paranAL.paranFacePar.BotDepWell;
            // The parameters are serialized to memory first, so they can be stored in the WIS file
            // as a string under the same stream name WorkStart reads.
            MemoryStream ms = new MemoryStream();
            XmlSerializer x = new XmlSerializer(typeof(ParanFacePar));
            x.Serialize(ms, paranAL.paranFacePar);
            StreamReader re=new StreamReader(ms);
            // Serialize leaves the stream position at its end. Without rewinding to 0, ReadToEnd
            // would return an empty string. Closing the reader also closes the memory stream.
            re.BaseStream.Position = 0;
            string FaceParStr = re.ReadToEnd();
            re.Close();                       
            // lenstr counts characters, not encoded bytes.
            int lenstr=FaceParStr.Length;            
            int ret=WISIO.WriteStream(MethodVariableName.StrParanFacePar,FaceParStr, lenstr, 1);
            if (m_IsXmlParanFile)
            {
                CreateFaceParamsXml(m_ParanXmlFile);
            }            
            //开始处理           
            int NumProc = (int)((paranAL.paranFacePar.BotDepProc - paranAL.paranFacePar.TopDepProc) / delta) + 1;
            // This sizes the buffer as levels times samples, for example 101 × 64 = 6464 values.
            int outdatanum = NumProc * channum;
            //为输入数据及输出数据分配工作内存
            float[] inDataArray = new float[outdatanum];
            float[] T2CV = new float[NumProc];
            float[] PMT = new float[NumProc];
            float[] PME = new float[NumProc];
            float[] PMF = new float[NumProc];
            float[] PMB = new float[NumProc];
            float[] PMCC = new float[NumProc];
            float[] PMCL = new float[NumProc];
            float[] SWB = new float[NumProc];
            float[] SWBF = new float[NumProc];
            float[] KSDR = new float[NumProc];
            float[] KTIM = new float[NumProc];
            float[] T2LM = new float[NumProc];
            float[] T2LMF = new float[NumProc];
            float[] T2LMB = new float[NumProc];
            float[] PMB1 = new float[NumProc];
            float[] PMB2 = new float[NumProc];
            float[] PMB3 = new float[NumProc];
            float[] PMB4 = new float[NumProc];
            float[] PMB5 = new float[NumProc];
            float[] PMB6 = new float[NumProc];
            float[] PMB7 = new float[NumProc];
            float[] PMF1 = new float[NumProc];
            float[] PMF2 = new float[NumProc];
            float[] PMF3 = new float[NumProc];
            float[] PMF4 = new float[NumProc];
            float[] PMF5 = new float[NumProc];
            float[] PMF6 = new float[NumProc];
            float[] PMF7 = new float[NumProc];            
            //读取参数复制到程序运行参数中
            int stardep = (int)((paranAL.paranFacePar.TopDepProc -
                paranAL.paranFacePar.TopDepWell) / paranAL.paranFacePar.RlevWell) + 1;
            if (stardep < 1) stardep = 1;
            int depth;
            depth = 0;
            // inDataArray now refers to the curve's full value array as read. The array allocated
            // above is not the one passed on.
            inDataArray = wave.values;
            depth = wave.values.Length;
            // The arrays are passed by ref, so the computation may fill them in place or replace
            // them. The writes below use whatever arrays it leaves.
            paranAL.ParanProacess(inDataArray, NumProc, ref T2CV,ref PMT,ref PME,ref PMF, ref PMB, ref PMCC, ref PMCL,
                                ref SWB, ref SWBF, ref KSDR, ref KTIM, ref T2LM, ref T2LMF, ref T2LMB,
                                ref PMB1, ref PMB2, ref PMB3, ref PMB4, ref PMB5, ref PMB6, ref PMB7,
                                ref PMF1, ref PMF2, ref PMF3, ref PMF4, ref PMF5, ref PMF6, ref PMF7);
            int deltash = 4;            //slide 为滤波器的抽头数
            int slide = 1;              //一次返回个数
            int enddep = NumProc * slide;
            int DepInt = 0;
            stardep = 1;
            //根据主窗口ComboBox选择的输出曲线名称选择1组香克烈（Schlumberde）缩写的单字母曲线名称
            int i = paranAL.paranFacePar.IselectOutName;
            ParanOutNameTable mt = new ParanOutNameTable();
            //写结果到CifpIO中         
            CifpIO.WriteCurveValue(mt.T2CV[i], "", T2CV, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMT[i], "", PMT, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PME[i], "", PME, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF[i], "", PMF, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB[i], "", PMB, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMCC[i], "", PMCC, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMCL[i], "", PMCL, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);            
            CifpIO.WriteCurveValue(mt.SWB[i], "", SWB, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.SWBF[i], "", SWBF, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.KSDR[i], "", KSDR, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.KTIM[i], "", KTIM, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.T2LM[i], "", T2LM, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.T2LMF[i], "", T2LMF, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.T2LMB[i], "", T2LMB, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB1[i], "", PMB1, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB2[i], "", PMB2, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB3[i], "", PMB3, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB4[i], "", PMB4, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB4[i], "", PMB4, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);            
            CifpIO.WriteCurveValue(mt.PMB5[i], "", PMB5, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB6[i], "", PMB6, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMB7[i], "", PMB7, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);

            CifpIO.WriteCurveValue(mt.PMF1[i], "", PMF1, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF2[i], "", PMF2, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF3[i], "", PMF3, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF4[i], "", PMF4, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF5[i], "", PMF5, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF6[i], "", PMF6, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            CifpIO.WriteCurveValue(mt.PMF7[i], "", PMF7, paranAL.paranFacePar.TopDepProc, paranAL.paranFacePar.BotDepProc);
            return true;
        }
        /// <summary>
        /// The null checks make this a no-op before any WorkStart. Each file object is closed
        /// independently of the other.
        /// </summary>
        public void WorkOver()
        {
            if (WISIO != null) WISIO.CloseFile();
            if (CifpIO != null) CifpIO.CloseFile();
        }
        #endregion
        #region 创建曲线计算参数XML文件
        /// <summary>
        /// 创建曲线计算参数XML文件
        /// </summary>
        /// <param name="ParanXmlFile">参数XML文件名</param>
        public void CreateFaceParamsXml(string ParanXmlFile)
        {
            // The file at the given path is created or overwritten, and its text is encoded with
            // the system default code page.
            XmlTextWriter writer = new XmlTextWriter(ParanXmlFile, Encoding.Default);
            // Indented output puts 6 indent characters per nesting level.
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 6;
            writer.WriteStartDocument();
            // The root element takes the same name as the WIS stream that holds these parameters.
            // Its children are written by hand in a fixed order rather than through XmlSerializer.
            writer.WriteStartElement("", MethodVariableName.StrParanFacePar, "");
            writer.WriteStartElement("", "TopDepProc", "");
            // Numbers are written with ToString(), so their text format follows the current
            // culture.
            writer.WriteString(paranAL.paranFacePar.TopDepProc.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "BotDepProc", "");
            writer.WriteString(paranAL.paranFacePar.BotDepProc.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "TopDepWell", "");
            writer.WriteString(paranAL.paranFacePar.TopDepWell.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "BotDepWell", "");
            writer.WriteString(paranAL.paranFacePar.BotDepWell.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "RlevWell", "");
            writer.WriteString(paranAL.paranFacePar.RlevWell.ToString());
            writer.WriteEndElement();    
            writer.WriteStartElement("", "IselectName", "");
            writer.WriteString(paranAL.paranFacePar.IselectName.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "InNameSet", "");            
            // Each entry of the array becomes its own Identifier child, so an empty array leaves
            // an empty InNameSet element.
            for (int i = 0; i < paranAL.paranFacePar.InNameSet.Length; i++)
                writer.WriteElementString("", "Identifier", "", paranAL.paranFacePar.InNameSet[i]);
            writer.WriteEndElement();
            writer.WriteStartElement("", "IselectOutName", "");
            writer.WriteString(paranAL.paranFacePar.IselectOutName.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "OutNameSet", "");
            for (int i = 0; i < paranAL.paranFacePar.OutNameSet.Length; i++)
                writer.WriteElementString("", "Identifier", "", paranAL.paranFacePar.OutNameSet[i]);
            writer.WriteEndElement();
            writer.WriteStartElement("", "BFVMN", "");
            writer.WriteString(paranAL.paranFacePar.BFVMN.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "LevSmooth", "");
            writer.WriteString(paranAL.paranFacePar.LevSmooth.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "NoT2C", "");
            writer.WriteString(paranAL.paranFacePar.NoT2C.ToString());
            writer.WriteEndElement();
            // T2CBIN is an array, while the segment lists below are lists. All of their items are
            // written as BIN children.
            writer.WriteStartElement("", "T2CBIN", "");
            for (int i = 0; i < paranAL.paranFacePar.T2CBIN.Length; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.T2CBIN[i].ToString());
            writer.WriteEndElement();
            // Each per-segment list is written in full, one BIN child per segment. Entries at the
            // same position belong to the same depth segment.
            writer.WriteStartElement("", "TopDepSeg", "");
            for (int i = 0; i < paranAL.paranFacePar.TopDepSeg.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.TopDepSeg[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "BotDepSeg", "");
            for (int i = 0; i < paranAL.paranFacePar.BotDepSeg.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.BotDepSeg[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "HINDEX", "");
            for (int i = 0; i < paranAL.paranFacePar.HINDEX.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.HINDEX[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "T2C", "");
            for (int i = 0; i < paranAL.paranFacePar.T2C.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.T2C[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "T2CC", "");
            for (int i = 0; i < paranAL.paranFacePar.T2CC.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.T2CC[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "SBVIFA", "");
            for (int i = 0; i < paranAL.paranFacePar.SBVIFA.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.SBVIFA[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KSDRA", "");
            for (int i = 0; i < paranAL.paranFacePar.KSDRA.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KSDRA[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KSDRB", "");
            for (int i = 0; i < paranAL.paranFacePar.KSDRB.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KSDRB[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KSDRC", "");
            for (int i = 0; i < paranAL.paranFacePar.KSDRC.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KSDRC[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KTIMA", "");
            for (int i = 0; i < paranAL.paranFacePar.KTIMA.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KTIMA[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KTIMB", "");
            for (int i = 0; i < paranAL.paranFacePar.KTIMB.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KTIMB[i].ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("", "KTIMC", "");
            for (int i = 0; i < paranAL.paranFacePar.KTIMC.Count; i++)
                writer.WriteElementString("", "BIN", "", paranAL.paranFacePar.KTIMC[i].ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flush pushes buffered text to the file before Close releases it.
            writer.Flush();
            writer.Close();
        }
        #endregion
        #region
        /// <summary>
        /// Only the two XML-file fields are set here. The file objects and paranAL are created by
        /// WorkStart.
        /// </summary>
        public ParanMD()
        {
            m_IsXmlParanFile = false;
            m_ParanXmlFile = "NMRprocess.xml";
        }
        #endregion
    }
}
