/*
 * Drives one resampling run against a WIS file. WorkStart opens the file and loads or derives the
 * parameters, MRExT2DPrecess resamples every usable raw group and writes the results, and WorkOver
 * closes the file, so the three must run in that order. Parameters travel through the file as XML
 * streams. A later WorkStart reloads the face set only with ParamSource 1, but reloads the
 * combination set whenever its stream exists.
 */
using System.Collections.Generic;
using System.Text;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MREX
{
    public class MRExT2DMD
    {
        private WISOperater wisOp;
        public MREXT2D mrexT2DAL;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            // Nothing below changes sucess, so the method returns true whenever it completes.
            bool sucess = true;

            this.wisOp = new WISOperater();
            this.wisOp.OpenFile(WorkFileName, HiddenStrings.HiddenString.Get(14330));
            
            this.mrexT2DAL = new MREXT2D();
            
            //输入数据段
            //原始回波参数
            string content = "";
            int clen = 0;
            // This must come first, because GetTopAndBotDepthForFacePara and
            // AutoSearchEchoCombinePara both read rawEchoCurve.
            int iret = this.wisOp.ReadStream(HiddenStrings.HiddenString.Get(27970), ref content, ref clen);
            XmlSerializer xs = new XmlSerializer(typeof(RawEchoCurve));
            MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(content));
            this.mrexT2DAL.rawEchoCurve = (RawEchoCurve)xs.Deserialize(ms);
            ms.Close();
            //外观参数设置。结果参数
            iret = this.wisOp.ReadStream("MRExT2DProcFacePara", ref content, ref clen);
            // Stored face parameters are reused only when ParamSource is 1 and the stream was
            // found; otherwise defaults are used, with the depth range taken from the usable raw
            // groups.
            if (ParamSource == 1 && iret != 0)
            {
                xs = new XmlSerializer(typeof(MREXT2DFacePara));
                ms = new MemoryStream(Encoding.Default.GetBytes(content));
                mrexT2DAL.mrexT2DFacePar = (MREXT2DFacePara)xs.Deserialize(ms);
                ms.Close();
            }
            else
            {
                mrexT2DAL.mrexT2DFacePar = new MREXT2DFacePara();
                this.mrexT2DAL.GetTopAndBotDepthForFacePara();
            }
            //幅度处理参数
            iret = this.wisOp.ReadStream("EchoCombinePara", ref content, ref clen);
            // Stored combination slots are reused whenever the stream exists, regardless of
            // ParamSource; otherwise they are searched anew.
            if (iret != 0)
            {
                xs = new XmlSerializer(typeof(EchoCombinePara[]));
                ms = new MemoryStream(Encoding.Default.GetBytes(content));
                mrexT2DAL.listEchoCombinePara = (EchoCombinePara[])xs.Deserialize(ms);
                ms.Close();
            }
            else
            {
                this.mrexT2DAL.AutoSearchEchoCombinePara();
            }
            return sucess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MRExT2DPrecess(List<string> curvelist)
        {
            curvelist.Clear();
            bool sucess = true;

            //输出结果
            MemoryStream ms = new MemoryStream();
            // The parameters are written back first, so they are saved even if a channel read
            // below fails and the method returns early.
            XmlSerializer xs = new XmlSerializer(typeof(MREXT2DFacePara));
            xs.Serialize(ms, mrexT2DAL.mrexT2DFacePar);
            StreamReader sr = new StreamReader(ms);
            sr.BaseStream.Position = 0;
            string content = sr.ReadToEnd();
            sr.Close();
            int clen = content.Length;
            int iret = this.wisOp.WriteStream("MRExT2DProcFacePara", content, clen, 1);
            
            ms = new MemoryStream();
            xs = new XmlSerializer(typeof(EchoCombinePara[]));
            xs.Serialize(ms, mrexT2DAL.listEchoCombinePara);
            sr = new StreamReader(ms);
            sr.BaseStream.Position = 0;
            content = sr.ReadToEnd();
            sr.Close();
            clen = content.Length;
            iret = this.wisOp.WriteStream("EchoCombinePara", content, clen, 1);

            //输出回波重采样参数
            mrexT2DAL.SetStandEchoCurvePara();
            
            //输出二维结果
            int NumLevT2D;
            float topT2D, botT2D, RlevT2D;
            int NoETime;

            int chType = (int)ChanType.CHANTYPE_SCALAR;
            // SetStandEchoCurvePara has already fixed the grid and the pool layout; each usable
            // raw group is resampled in turn, with NoPackNow selecting its pool slice.
            for(int i=0;i<mrexT2DAL.rawEchoCurve.NoG;i++)
            {
                if (mrexT2DAL.rawEchoCurve.IsPackOk[i] == 1)
                {
                    mrexT2DAL.NoPackNow = i;
                    string objName = "RawEchoTime" + mrexT2DAL.rawEchoCurve.NameNo[i];//输入
                    iret = wisOp.GetChannelAttr(objName, out topT2D, out botT2D, out RlevT2D, out NoETime, out NumLevT2D);
                    // A missing channel ends the run with false, leaving the streams already
                    // written and curvelist partly filled.
                    if (iret <= 0)
                    {
                        sucess = false;
                        return sucess;
                    }
                    int clen1 = 0;
                    float[] RawEchoTime = new float[NumLevT2D];
                    chType = (int)ChanType.CHANTYPE_SCALAR;
                    wisOp.ReadChannelValue(objName, chType, NumLevT2D, ref RawEchoTime, ref clen1);
                    // depthCurve is refilled for each group, with the direction and scale taken
                    // from that group's raw parameters.
                    this.mrexT2DAL.depthCurve.IsExist = 1;
                    this.mrexT2DAL.depthCurve.Direction = this.mrexT2DAL.rawEchoCurve.DepthDir[i];
                    this.mrexT2DAL.depthCurve.TopDep = topT2D;
                    this.mrexT2DAL.depthCurve.BotDep = botT2D;
                    this.mrexT2DAL.depthCurve.Rlev = RlevT2D;
                    this.mrexT2DAL.depthCurve.NumLev = NumLevT2D;
                    this.mrexT2DAL.depthCurve.Value = RawEchoTime;
                    this.mrexT2DAL.depthCurve.ScaleFactor = this.mrexT2DAL.rawEchoCurve.DepthScale[i];
                    this.mrexT2DAL.GetEqualSpaceDepthIp();
                    //回波等刻度提取
                    int NumLevLinearDep = this.mrexT2DAL.standEchoCurve.NumLev;

                    objName = "EchoTimeT2D" + mrexT2DAL.rawEchoCurve.NameNo[i];//原始输入回波数据
                    iret = wisOp.GetChannelAttr(objName, out topT2D, out botT2D, out RlevT2D, out NoETime, out NumLevT2D);
                    if (iret <= 0)
                    {
                        sucess = false;
                        return sucess;
                    }

                    int NoE = NoETime;//此时回波数为二维数据的分量，比如有4个回声列
                    int TotalT2D = NoETime * NumLevT2D;
                    int TotalLinearDep = NumLevLinearDep * NoE;
                    float[] EchoTimeMeaured = new float[TotalT2D];
                    float[] RawEchoLinearDep = new float[TotalLinearDep];

                    chType = (int)ChanType.CHANTYPE_SCALAR;
                    wisOp.ReadChannelValue(objName, chType, NumLevT2D, ref EchoTimeMeaured, ref TotalT2D);//输入原始回波数据
                    // topT2D is the echo channel's top depth, used to align its rows with the
                    // depth channel's levels.
                    mrexT2DAL.EchoCurveT2D(EchoTimeMeaured, NoE, NumLevT2D, topT2D, ref RawEchoLinearDep, ref NumLevLinearDep);

                    //输出
                    int iflag = 4;
                    int ioffset = 0;
                    // The resampled channel is written on the shifted standard grid, with one
                    // value per echo per level.
                    objName = "EchoLinearDep" + this.mrexT2DAL.rawEchoCurve.NameNo[i];//重采样输出，十分重要！
                    topT2D = mrexT2DAL.standEchoCurve.topDep;
                    botT2D = mrexT2DAL.standEchoCurve.botDep;
                    RlevT2D = mrexT2DAL.standEchoCurve.rLev;
                    NumLevT2D = NumLevLinearDep;

                    iret = wisOp.SetNewOrUpdateChanObjEntry(objName, "TFloatChanObj", iflag, topT2D, botT2D, RlevT2D, NoE, NumLevT2D);
                    iret = wisOp.WriteChannelValue(objName, RawEchoLinearDep, TotalLinearDep, ioffset, chType);
                    curvelist.Add(objName);
                }
            }
            //为组合结果生成曲线，方便道图显示和Excel导出
            float[] StandGroupEcho;

            // Writes one combined channel per listed slot, named by SetStandEchoCurvePara.
            for(int i=0;i<mrexT2DAL.standEchoCurve.NoG;i++)
            {
                int NoL = mrexT2DAL.standEchoCurve.NumLev * mrexT2DAL.standEchoCurve.NoE[i];
                StandGroupEcho = new float[NoL];
                mrexT2DAL.CombineStandGroupEcho(i, out StandGroupEcho);
                int iflag = 4;
                int ioffset = 0;
                chType = (int)ChanType.CHANTYPE_SCALAR;
                topT2D = mrexT2DAL.standEchoCurve.topDep;
                botT2D = mrexT2DAL.standEchoCurve.botDep;
                RlevT2D = mrexT2DAL.standEchoCurve.rLev;
                NumLevT2D = mrexT2DAL.standEchoCurve.NumLev;
                int NoE = mrexT2DAL.standEchoCurve.NoE[i];
                string objName = mrexT2DAL.standEchoCurve.Name[i];
                iret = wisOp.SetNewOrUpdateChanObjEntry(objName, "TFloatChanObj", iflag, topT2D, botT2D, RlevT2D, NoE, NumLevT2D);
                iret = wisOp.WriteChannelValue(objName, StandGroupEcho, NoL, ioffset, chType);
                curvelist.Add(objName);
            }

            //重采样相关参数写入WIS
            ms = new MemoryStream();
            // The standard grid and group list are saved last, after every pool slice has been
            // filled.
            xs = new XmlSerializer(typeof(StandEchoCurve));
            xs.Serialize(ms, mrexT2DAL.standEchoCurve);
            sr = new StreamReader(ms);
            sr.BaseStream.Position = 0;
            content = sr.ReadToEnd();
            sr.Close();
            clen = content.Length;
            iret = this.wisOp.WriteStream("StandEchoCurveImfo", content, clen, 1);

            return sucess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WorkOver()
        {
            // Does nothing when WorkStart never created the operator.
            if (wisOp != null) wisOp.CloseFile();
        }
    }
}
