/*
 * Moves well-log data between file formats and runs an echo-processing step over a working WIS
 * file. DataLoad works in one of two modes. It either writes the curve list of a source file back
 * into the parameter file, or it copies the chosen curves into a new WIS file and then converts
 * every curve and wave of that file into a CIFP file. EchoForm shows a modal window until a host
 * process writes text containing over to a callback file. MRILPEchoFormMD must be driven in order:
 * WorkStart opens the WIS file and loads parameters, MRILPEchoFormPrecess reads and writes
 * channels through that same open file, and WorkOver closes it.
 */
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bravitix.LoggingDataIO.CLISIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using System.Text;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_MRILP
{
    /// <summary>
    /// Holds no state. GlobalParameters.IsMulityProj picks the mode, and both modes take the source
    /// file path from the first line of GlobalParameters.ParaFile.
    /// </summary>
    public class DataLoad
    {
        /// <summary>
        /// 进行数据加载
        /// </summary>
        public void RunDataLoad()
        {
            // In this mode ParaFile holds the source path on its first line and one curve name on
            // each following line; an empty file makes First() throw, which the catch below
            // reports.
            if (GlobalParameters.IsMulityProj)
            {
                try
                {
                    string[] lines = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
                    var textDep = lines.First();

                    List<string> cnames = new List<string>();

                    // Starts at 1 to skip the path line. Names are later matched whole and
                    // case-sensitively by List.Contains, so stray spaces in a line stop that curve
                    // from matching.
                    for (int i = 1; i < lines.Length; i++)
                    {
                        cnames.Add(lines[i]);
                    }

                    GlobalParameters.UpdateProcess("Loading", 10f);
                    ClisIO cf = new ClisIO(textDep);
                    CifpOperater cpf = new CifpOperater();
                    WISOperater wf = new WISOperater();
                    // The WIS file is created fresh for the copied curves, while the CIFP file
                    // stays open through both the copy and the conversion until it is closed after
                    // the conversion loop.
                    wf.CreateFile(GlobalParameters.WisFile, "1D_NMR");
                    bool creFlag = cpf.OpenFile(GlobalParameters.CifpFile, "1D_NMR");

                    int flag1 = 1;
                    cf.iwordalt = 1;
                    cf.OpenFile();
                    cf.ParseFile();
                    // The selection from the configuration file is applied here but then
                    // overwritten by the loop below, so each curve ends up selected exactly when
                    // its name appears in ParaFile.
                    cf.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);

                    //设置默认为选择否
                    for (int i = 0; i < cf.curveList.Length; ++i)
                    {
                        cf.curveList[i].IsSelect = 0;

                        //如果曲线名包含在里面，则选择
                        if (cnames.Contains(cf.curveList[i].Name))
                        {
                            cf.curveList[i].IsSelect = 1;
                        }
                    }

                    GlobalParameters.UpdateProcess("Loading", 10f);
                    // Walks header.NumOfCurve entries, while the selection loop above walks
                    // curveList.Length.
                    for (int i = 0; i < cf.header.NumOfCurve; ++i)
                    {
                        if (cf.curveList[i].IsSelect == 1)//循环对每个通道进行过滤
                        {
                            #region 单通道属性
                            string name = cf.curveList[i].Name;
                            string unit = cf.curveList[i].Unit;
                            float tdep = (float)cf.curveList[i].TopIndex;
                            float bdep = (float)cf.curveList[i].BotIndex;
                            float lev = (float)cf.curveList[i].Level;

                            int numlev = cf.curveList[i].NumLev;
                            int sample = cf.curveList[i].Sample;

                            int wtype;
                            // flag1 is fixed at 1, so every channel is declared with type 4 and
                            // the block loop takes the float-value branch.
                            if (flag1 == 0) wtype = NMRDataExchangeUtil.WisCodeFromCLS(cf.curveList[i].DataType);
                            else wtype = 4;
                            wf.SetNewOrUpdateChanObjEntry(name, unit, wtype, tdep, bdep, lev, sample, numlev);
                            #endregion

                            int iSize;
                            byte[] pBytes = new byte[4096];
                            // Running offsets place each block right after the previous one;
                            // blocks of 512 and 300 points are written at point offsets 0 and 512.
                            int iDepOffset = 0;


                            int iPntSize;
                            float[] pPntValues = new float[4096];
                            int iPntOffset = 0;

                            if (cf.curveList[i].IsSelect == 1)
                            {
                                //自行控制每次读取数据的大小(读一个字节、一块、一点)
                                for (int j = 0; j < cf.curveList[i].DataBlockNum; ++j)
                                {
                                    if (flag1 == 0)
                                    {
                                        cf.GetBlockbytes(i, j, out iSize, ref pBytes);
                                        wf.WriteChannelBytesToByteOffset(name, pBytes, iSize, iDepOffset);
                                        iDepOffset += iSize;
                                    }
                                    else
                                    {
                                        cf.GetBlockValue(i, j, out iPntSize, ref pPntValues);
                                        wf.WriteChannelValueToDataPointOffset(name, pPntValues, iPntSize, iPntOffset);
                                        iPntOffset += iPntSize;
                                    }
                                }
                            }
                            // Spreads curves over 10 to 50 percent; curve 5 of 20 reports 10 +
                            // 5/20*40 = 20.
                            GlobalParameters.UpdateProcess("Loading curve " + name, 10 + (int)(((float)i) / cf.header.NumOfCurve * 40.0f));
                        }
                    }

                    int flagbw = 0;
                    {
                        // The 2048-byte file header block is kept in the working file as the
                        // header stream (id 21954).
                        flagbw = wf.WriteStream(HiddenStrings.HiddenString.Get(21954), cf.header.FileHeaderInf, 2048, 1);
                    }
                    // The writer is closed and a new operator reopens the same WIS file, so
                    // conversion reads back what was just written rather than the source file.
                    cf.CloseFile();
                    wf.CloseFile();

                    GlobalParameters.UpdateProcess("Converting", 50f);

                    wf = new WISOperater();
                    wf.OpenFile(GlobalParameters.WisFile, "1D_NMR");
                    // Maps each entry name to its type. Entries that are neither Curve nor Wave
                    // are not copied to the CIFP file.
                    Dictionary<string, LoggingDataType> checkCurves = wf.GetALLCurvesInfo();
                    for (int i = 0; i < checkCurves.Count; i++)
                    {
                        if (checkCurves.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Curve)
                        {
                            ICurve c = wf.ReadCurve(checkCurves.Keys.ElementAt(i));
                            bool bflag = cpf.WriteCurve(c);
                        }
                        else if (checkCurves.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                        {
                            IWave w = wf.ReadWave(checkCurves.Keys.ElementAt(i));
                            cpf.WriteWave(w);
                        }
                        // Continues the progress from 49 up to just under 99 before the final 100.
                        GlobalParameters.UpdateProcess("Converting", 49 + (int)((float)i / (float)checkCurves.Count * 50));
                    }
                    wf.CloseFile();

                    ICurve C = cpf.ReadCurve(HiddenStrings.HiddenString.Get(21988));
                    cpf.CloseFile();
                    // Runs only after both files are closed and every entry has been converted.
                    NMRProjectAnalysis.AddRuninfo();
                    GlobalParameters.UpdateProcess("Converting", 100f);
                }
                catch (Exception ex)
                {
                    // Any failure in this mode is shown as full exception text, and the method
                    // then returns normally.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }
            else
            {//当需要选择的时候执行下面

                //导入曲线选择文件
                var fileName = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default).First();
                if (File.Exists(fileName))
                {
                    GlobalParameters.UpdateProcess("Parsing", 10f);
                    var clisio = new ClisIO(fileName);
                    clisio.iwordalt = 1;
                    clisio.OpenFile();
                    clisio.ParseFile();

                    //设置曲线选择文件关联
                    clisio.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);
                    GlobalParameters.UpdateProcess("Parsing", 90f);
                    StringBuilder sb = new StringBuilder();
                    // Writes one line per curve, such as True,NAME,unit,1,1000,2000,0.125:
                    // selected flag, name, unit, sample count, top, bottom and level.
                    for (int i = 0; i < clisio.header.NumOfCurve; ++i)
                    {
                        sb.Append((clisio.curveList[i].IsSelect == 1).ToString() + ",");
                        sb.Append(clisio.curveList[i].Name + ",");
                        sb.Append(clisio.curveList[i].Unit + ",");
                        sb.Append(clisio.curveList[i].Sample + ",");
                        sb.Append(clisio.curveList[i].TopIndex + ",");
                        sb.Append(clisio.curveList[i].BotIndex + ",");
                        sb.Append(clisio.curveList[i].Level);
                        sb.Append(Environment.NewLine);
                    }

                    // Replaces the whole of ParaFile, so the source path line it was read from is
                    // gone afterwards.
                    File.WriteAllText(GlobalParameters.ParaFile, sb.ToString());

                    if (clisio != null)
                        clisio.CloseFile();
                    GlobalParameters.UpdateProcess("Parsing", 100f);

                }
                else  //如果已有文件中没有删除的避免程序出错
                {
                    // A missing source file leaves ParaFile unchanged and reports
                    // GlobalParameters.LoadCurveOptionInfo as a finished status.
                    GlobalParameters.UpdateProcess(GlobalParameters.LoadCurveOptionInfo, 100f);
                }
            }
        }
    }

    /// <summary>
    /// Blocks in a modal dialog until another process signals completion through the callback file,
    /// polled about five times a second.
    /// </summary>
    public class EchoForm
    {
        System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Holds the last trimmed callback text seen, so a tick only acts when the content changes.
        /// </summary>
        string _text;
        EchoForm_UI _UI;

        public EchoForm()
        {
            _timer = new System.Windows.Forms.Timer();
            _text = "";
            _UI = new EchoForm_UI();

            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Enabled = true;
            _timer.Interval = 199;
        }

        /// <summary>
        /// Writing Start first clears any earlier content, including an old over. ShowDialog then
        /// blocks until the timer tick closes the window, and the result is always true.
        /// </summary>
        public bool RunEchoForm()
        {
            File.WriteAllText(GlobalParameters.CallBackFilePath, "Start");
            _timer.Start();
            _UI.ShowDialog();
            return true;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            string tString;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                tString = File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            // Empty or unchanged text is ignored. The first change seen is usually the Start
            // written by RunEchoForm.
            if (tString == null || tString.Trim().Equals("") || tString.Trim().Equals(_text))
            {

            }
            else
            {
                _text = tString.Trim();
                // Case-insensitive substring match, so Over, OVER or longer text containing over
                // all stop polling and close the window.
                if (_text.ToLower().Contains("over"))
                {
                    _timer.Stop();
                    _UI.Close();
                }
            }
        }
    }

    /// <summary>
    /// Keeps one WIS handle open from WorkStart to WorkOver. MRILPEchoFormPrecess uses both that
    /// handle and the form object created in WorkStart, so calling it first fails on null fields.
    /// </summary>
    public class MRILPEchoFormMD
    {
        WISOperater wSOperater;

        /// <summary>
        /// Carries the interface parameters into processing and the echoDep result out of it.
        /// </summary>
        public MRILPEchoForm mrilpEchoFormAL;
        /// <summary>
        /// Raw text of the view-mode stream, stored unparsed.
        /// </summary>
        public string ViewModeInf;

        /// <summary>
        /// With ParamSource 1 and a saved parameter stream present, the saved parameters are
        /// restored. Otherwise defaults are used, with the mode name taken from another stream.
        /// Both paths then need the view-mode stream to succeed.
        /// </summary>
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            wSOperater = new WISOperater();
            wSOperater.OpenFile(GlobalParameters.WisFile, "1D_NMR");

            mrilpEchoFormAL = new MRILPEchoForm();

            string str = "";
            int nsetLen = 0;

            // This stream is the one MRILPEchoFormPrecess saves, and a zero result means no saved
            // parameters exist yet.
            int outnum = wSOperater.ReadStream("EchoFormFacePar", ref str, ref nsetLen);

            if (ParamSource == 1 && outnum != 0)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MRILPEchoFormFacePar));
                MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(str));
                mrilpEchoFormAL.facePar = (MRILPEchoFormFacePar)serializer.Deserialize(stream);
                stream.Close();

                int pnum, nlev;
                float top, bot, lev;
                // The depth range of the main input channel replaces the saved well and processing
                // ranges, so the range restored is always that channel's full extent.
                outnum = wSOperater.GetChannelAttr(HiddenStrings.HiddenString.Get(22044), out top, out bot, out lev, out nlev,out pnum);
                if (outnum <= 0) return false;

                mrilpEchoFormAL.facePar.TopIndexWell = top;
                mrilpEchoFormAL.facePar.BotIndexWell = bot;
                mrilpEchoFormAL.facePar.levIndexWell = lev;

                mrilpEchoFormAL.facePar.TopIndexProc = top;
                mrilpEchoFormAL.facePar.BotIndexProc = bot;
            }
            else
            {
                mrilpEchoFormAL.facePar =new MRILPEchoFormFacePar();

                
                // Reuses str; when this stream is present, its first listed name becomes the
                // default mode.
                int len = wSOperater.ReadStream(HiddenStrings.HiddenString.Get(22056), ref str, ref nsetLen);


                if (len!=0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(MaybeMode));
                    MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(str));

                    MaybeMode mayModer = (MaybeMode)serializer.Deserialize(stream);
                    stream.Close();

                    mrilpEchoFormAL.facePar.ModeName = mayModer.NameMaybeMode[0];
                }
            }
            outnum = wSOperater.ReadStream(HiddenStrings.HiddenString.Get(22078), ref str,ref nsetLen);
            // A missing view-mode stream makes WorkStart fail even when the parameters loaded.
            if (outnum <= 0) return false;

            ViewModeInf = str;
            return true;
        }

        public bool MRILPEchoFormPrecess(string ModeDBFileName)
        {
            bool fal = true;
            //保存回波处理参数
            MemoryStream       stream;
            
                stream = new MemoryStream();
                XmlSerializer serializer = new XmlSerializer(typeof(MRILPEchoFormFacePar));
                // Saved under the same name WorkStart restores from, so a later run with
                // ParamSource 1 starts from these settings.
                serializer.Serialize(stream, mrilpEchoFormAL.facePar);

                StreamReader sr = new StreamReader(stream);
                sr.BaseStream.Position = 0;
                String s_xml = sr.ReadToEnd();
                sr.Close();

                int outlen = s_xml.Length;
                wSOperater.WriteStream("EchoFormFacePar", s_xml, outlen,1);
            //读取通道属性
            int pnum, nlev;
            float top, bot, lev;
            int outnum = wSOperater.GetChannelAttr(HiddenStrings.HiddenString.Get(22044), out top, out bot, out lev, out nlev,out pnum);
            if (outnum <= 0) fal=false;
            if (fal== false) return fal;

            //设置读入文件
            int outPNUM = 6000;
            // Each window holds at most 6000 depth points, or fewer when the channel is shorter.
            if (pnum < outPNUM) outPNUM = pnum;                

            // Array channels carry nlev values per point; with pnum 12000 and nlev 64 the window
            // arrays hold 6000 and 384000 values.
            int outPNUMN = outPNUM * nlev;

            float[] t1Values = new float[outPNUMN];             float[] fftr = new float[outPNUMN];
            float[] tcpmg = new float[outPNUM];                 float[] t2Dis = new float[outPNUM];                     float[] t2cutff = new float[outPNUM];
            float[] pDepthEcho = new float[outPNUM];            float[] pDepthATten = new float[outPNUM];               float[] pDepthModeATten = new float[outPNUM];
            float[] pDepthPhase = new float[outPNUM];
            float[] t1Dis = new float[outPNUMN];                float[] dsDis = new float[outPNUMN];                    float[] t2DisOut = new float[outPNUMN];
            float[] t2cutffOut = new float[outPNUMN];           float[] atgOut = new float[outPNUMN];                   float[] atghOut = new float[outPNUMN];
            float[] cpmgoneTOut = new float[outPNUMN];          float[] phaseOut = new float[outPNUMN];
            float[] nSumh1arr = new float[outPNUM];             float[] nSumt2arr = new float[outPNUM];                 float[] nSumdarr = new float[outPNUM];

            //设置输出
            int wtypereal = 4;
            // Declares eight output channels with nlev values per point over the input's depth
            // range, followed by three with one value per point.
            int outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22102), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22110), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22118), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22128), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22138), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22146), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22154), "", wtypereal, top, bot, lev, nlev, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22168), "", wtypereal, top, bot, lev, nlev, pnum);

            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22182), "", wtypereal, top, bot, lev, 1, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22194), "", wtypereal, top, bot, lev, 1, pnum);
            outnu = wSOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(22208), "", wtypereal, top, bot, lev, 1, pnum);


            // Channel offsets here count points from 1.
            int offset = 1;

            //一次读取点数
            int pntInSec = 100;
            int outdnum = 0;
            // Only the first 100 points of these three channels are read, and they serve as
            // samples for the mode lookup below.
            outnum = wSOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), offset, pntInSec, ref tcpmg, ref outdnum);
            if (outnum <= 0) fal = false;
            outnum = wSOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(21988), offset, pntInSec, ref t2Dis, ref outdnum);
            if (outnum <= 0) fal = false;
            outnum = wSOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22234), offset, pntInSec, ref t2cutff, ref outdnum);
            if (outnum <= 0) fal = false;
            if (fal == false) return fal;

            string modename = mrilpEchoFormAL.facePar.ModeName;

            MrilpMode mrilpMode = new MrilpMode();
            // A result of zero or less means no usable mode was found for the current mode name,
            // and processing stops.
            int outLenth = mrilpMode.ReadModePara(ModeDBFileName, modename, tcpmg, t2Dis, t2cutff);
            if (outLenth <= 0) fal = false;
            if (fal == false) return fal;

            //读取回波模式内容并设置参数界面
            mrilpEchoFormAL.SetInModePara(mrilpMode.modePara);

            //保存回波模式参数
            {
                // The mode parameters are applied to the form before they are saved as
                // the mode-parameter stream (id 22246).
                stream = new MemoryStream();
                serializer = new XmlSerializer(typeof(ModePara));
                serializer.Serialize(stream, mrilpMode.modePara);

                sr = new StreamReader(stream);
                sr.BaseStream.Position = 0;
                s_xml = sr.ReadToEnd();
                sr.Close();

                outlen = s_xml.Length;
                wSOperater.WriteStream(HiddenStrings.HiddenString.Get(22246), s_xml, outlen,1);
            }

            int tofset = 0;

            // Consecutive windows overlap by Npnt points, and half of that overlap, fNpnt, is
            // dropped when writing.
            int Npnt = 1000;
            int fNpnt = Npnt/2;//每次写入重叠区起始位置       
            int looptime = 1;
            // The stride is outPNUM - Npnt. With pnum 12000: stride 5000, looptime
            // (12000-1001)/5000+1 = 3, covering points 1-6000, 5001-11000 and 10001-12000. With
            // pnum at most 6000, looptime comes out as 1.
            if (pnum > Npnt) looptime = ((pnum - Npnt - 1) / (outPNUM - Npnt)) + 1;
            else Npnt = pnum;

            for (int i = 0; i < looptime; i++)
            {
                pntInSec = outPNUM;
                // The last window runs to the channel end: 12000 - 2*5000 = 2000 points in the
                // example above.
                if (i == (looptime - 1)) pntInSec = pnum - i * (outPNUM - Npnt);
                offset = 1 + i * (outPNUM - Npnt);

                outnum = wSOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22044), offset, pntInSec, ref t1Values, ref outdnum);
                outnum = wSOperater.ReadChannelValue("fftr", offset, pntInSec, ref fftr, ref outdnum);
                if (outnum <= 0) fal = false;

                outnum = wSOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), offset, pntInSec, ref tcpmg, ref outdnum);                    
                outnum = wSOperater.ReadChannelValue("AtG", offset, pntInSec, ref pDepthEcho, ref outdnum);
                if (outnum <= 0) fal = false;

                outnum = wSOperater.ReadChannelValue("AtGH", offset, pntInSec, ref pDepthATten, ref outdnum);
                if (outnum <= 0) fal = false;
                outnum = wSOperater.ReadChannelValue("cpmgoneT", offset, pntInSec, ref pDepthModeATten, ref outdnum);
                if (outnum <= 0) fal = false;
                outnum = wSOperater.ReadChannelValue("Phase", offset, pntInSec, ref pDepthPhase, ref outdnum);
                if (outnum <= 0) fal = false;
                if (fal == false) return fal;

                // Processes one window of pntInSec points and fills all output arrays for that
                // window.
                mrilpEchoFormAL.EchoFormPrecess(
                    t1Values, fftr, tcpmg, pDepthEcho, pDepthATten, pDepthModeATten, pDepthPhase,
                    nlev, pntInSec,
                    ref t1Dis, ref dsDis, ref t2DisOut, ref t2cutffOut,
                    ref atgOut, ref atghOut, ref cpmgoneTOut, ref phaseOut,
                    ref nSumh1arr, ref nSumt2arr, ref nSumdarr
                    );

                //写数据
                tofset = 0;
                // Later windows skip their first fNpnt points in the buffer and start fNpnt
                // further into the file. For i = 1 that is window point 500, file point 5501, so
                // each window takes over from the previous one at the middle of their overlap.
                if (i != 0) tofset = fNpnt;
                outdnum = pntInSec;

                offset = 1;
                if (i != 0) offset = 1 + i * (outPNUM - Npnt) + fNpnt;

                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22182), nSumh1arr, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22194), nSumt2arr, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22208), nSumdarr, outdnum, tofset, offset);

                // Array outputs hold nlev values per point, so the skip and count scale by nlev;
                // the scalar outputs above use plain point counts.
                tofset = tofset * nlev;
                outdnum = pntInSec * nlev;

                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22102), t1Dis, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22110), dsDis, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22118), t2DisOut, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22128), t2cutffOut, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22138), atgOut, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22146), atghOut, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22154), cpmgoneTOut, outdnum, tofset, offset);
                outnum = wSOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22168), phaseOut, outdnum, tofset, offset);
            }

            //设置区的回波界面参数
            {
                // Saves the echoDep result from the last processed window as an XML stream once
                // all windows are written.
                stream = new MemoryStream();
                serializer = new XmlSerializer(typeof(EchoDep));
                serializer.Serialize(stream, mrilpEchoFormAL.echoDep);

                sr = new StreamReader(stream);
                sr.BaseStream.Position = 0;
                s_xml = sr.ReadToEnd();
                sr.Close();

                outlen = s_xml.Length;
                wSOperater.WriteStream(HiddenStrings.HiddenString.Get(22326), s_xml, outlen,1);
            }
            // Each failed read or mode lookup returns false earlier, so reaching this line returns
            // true.
            return fal;
        }

        /// <summary>
        /// Closes the handle opened by WorkStart; when WorkStart never ran, the field is null and
        /// nothing happens.
        /// </summary>
        public void WorkOver()
        {
            if (wSOperater != null) wSOperater.CloseFile();
        }

    }

}
