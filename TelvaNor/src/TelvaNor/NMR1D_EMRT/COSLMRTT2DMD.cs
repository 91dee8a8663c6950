/*
 * Drives the run against a WIS work file through WISOperater, moving data between its streams and
 * channels and pelletoMRTT2DAL. WorkStart must come first, since it opens the file and creates
 * that object. T2DDepthReviseMD must precede T2DProcessMD, which needs the repaired depth curve,
 * and EchoCombineMD needs the pack buffer T2DProcessMD fills. Parameters are written back as XML
 * streams so a later run with ParamSource 1 reuses them, and WorkOver closes the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using System.IO;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_EMRT
{
    public class COSLMRTT2DMD
    {
        WISOperater m_WisOper;

        public COSLMRTT2DAL pelletoMRTT2DAL;

        /// <summary>
        /// Returns 0 when the raw echo description stream is missing, leaving constructor defaults
        /// in place, and 1 otherwise. Stream text becomes bytes through the system default encoding
        /// before XML deserialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public Int32 WorkStart(String WorkFileName,Int32 ParamSource)
        {
            m_WisOper = new WISOperater();
            m_WisOper.OpenFile(WorkFileName, "ADD");

            pelletoMRTT2DAL = new COSLMRTT2DAL();

            String BufferStr = "";
            Int32 StreamLength = 0;

            Int32 ReturnStatus;
            ReturnStatus = m_WisOper.ReadStream("RAWECHOCURVE", ref BufferStr, ref StreamLength);
            if (ReturnStatus == 0) return 0;

            System.Xml.Serialization.XmlSerializer Ser1 = new System.Xml.Serialization.XmlSerializer(typeof(RawEchoCurve));
            MemoryStream ms1 = new MemoryStream(System.Text.Encoding.Default.GetBytes(BufferStr));
            pelletoMRTT2DAL.rawEchoCurve = (RawEchoCurve)Ser1.Deserialize(ms1);
            ms1.Close();

            ReturnStatus = m_WisOper.ReadStream("COSLMRT_T2D_FACE_PARA", ref BufferStr, ref StreamLength);

            // Stored window and depth settings apply only when ParamSource is 1 and the stream
            // exists; otherwise the defaults stand.
            if (ParamSource == 1 && ReturnStatus != 0)
            {
                System.Xml.Serialization.XmlSerializer Ser2 = new System.Xml.Serialization.XmlSerializer(typeof(COSLMRTT2DFacePara));
                MemoryStream ms2 = new MemoryStream(System.Text.Encoding.Default.GetBytes(BufferStr));
                pelletoMRTT2DAL.pelletoMRTT2DFacePar = (COSLMRTT2DFacePara)Ser2.Deserialize(ms2);
                ms2.Close();
            }

            ReturnStatus = m_WisOper.ReadStream("COSLMRT_ECHO_COMBINE_PARA", ref BufferStr, ref StreamLength);

            // Under the same condition a stored combination list replaces the auto search; it must
            // hold at least six entries, since later steps walk NumEchoCoGroup slots.
            if (ParamSource == 1 && ReturnStatus != 0)
            {
                System.Xml.Serialization.XmlSerializer Ser3 = new System.Xml.Serialization.XmlSerializer(typeof(EchoCombinePara[]));
                MemoryStream ms3 = new MemoryStream(System.Text.Encoding.Default.GetBytes(BufferStr));
                pelletoMRTT2DAL.listEchoCombinePara = (EchoCombinePara[])Ser3.Deserialize(ms3);
                ms3.Close();
            }
            else
            {
                pelletoMRTT2DAL.AutoSearchEchoCombinePara();
            }

            return 1;
        }

        /// <summary>
        /// Loads the depth channel named in the parameters, taking the fifth attribute as its
        /// sample count, and passes it to ReviseAndScaleDepthCurve, which recomputes the direction
        /// set here and narrows the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void T2DDepthReviseMD()
        {
            Int32 NoUnit, NumCurves;
            Single TopDegree, BottomDegree, SampleRate;
            Int32 ReturnStatus;
            String DepthName;

            Int32 StartLev = 1;
            DepthName = pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthName;
            m_WisOper.GetChannelAttr(DepthName, out TopDegree, out BottomDegree, out SampleRate, out NoUnit, out NumCurves);
            ReturnStatus = 0;
            Single[] TempDepthCurve = new Single[NumCurves];
            StartLev = 1;
            m_WisOper.ReadChannelValue( DepthName, StartLev, NumCurves, ref TempDepthCurve, ref ReturnStatus);

            pelletoMRTT2DAL.depthCurve.IsExist = 1;
            pelletoMRTT2DAL.depthCurve.Direction = -1;
            pelletoMRTT2DAL.depthCurve.TopDep = TopDegree;
            pelletoMRTT2DAL.depthCurve.BotDep = BottomDegree;
            pelletoMRTT2DAL.depthCurve.Rlev = SampleRate;
            pelletoMRTT2DAL.depthCurve.NumLev = NumCurves;
            pelletoMRTT2DAL.depthCurve.Value = TempDepthCurve;

            // Scaling by this factor puts the window and the grid in scaled units.
            pelletoMRTT2DAL.depthCurve.ScaleFactor = pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthScaleFactor;

            pelletoMRTT2DAL.ReviseAndScaleDepthCurve();

        }

        /// <summary>
        /// Clears curvelist, fixes the grid, writes the parameters back, maps the grid to depth
        /// samples, then resamples each raw pack and writes it as its own channel, adding each name
        /// to curvelist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void T2DProcessMD(List<String> curvelist)
        {
            curvelist.Clear();

            Int32 NumCurves, NumLevels;
            Single TopDegree, BottomDegree, SampleRate;
            Int32 ReturnStatus;

            Int32 StartLev = 1;
            // Must precede GetEqualSpaceDepthIp and EchoCurveT2D, which use the grid size and the
            // buffer allocated here.
            pelletoMRTT2DAL.SetStandEchoCurvePara();

            // 更新 COSLMT2DFacePara
            MemoryStream MS1 = new MemoryStream();
            System.Xml.Serialization.XmlSerializer XmlSeri1 = new System.Xml.Serialization.XmlSerializer(typeof(COSLMRTT2DFacePara));
            XmlSeri1.Serialize(MS1, pelletoMRTT2DAL.pelletoMRTT2DFacePar);
            StreamReader SR1 = new StreamReader(MS1);
            SR1.BaseStream.Position = 0;
            String Str1 = SR1.ReadToEnd();
            SR1.Close();
            Int32 InputStreamLength = Str1.Length;
            // Stores the window as clamped during depth revision, not as originally requested.
            ReturnStatus = m_WisOper.WriteStream("COSLMRT_T2D_FACE_PARA", Str1, InputStreamLength, 1);

            // 更新 COSLMRTEchoCombinePara
            MemoryStream MS2 = new MemoryStream();
            System.Xml.Serialization.XmlSerializer XmlSeri2 = new System.Xml.Serialization.XmlSerializer(typeof(EchoCombinePara[]));
            XmlSeri2.Serialize(MS2, pelletoMRTT2DAL.listEchoCombinePara);
            StreamReader SR2 = new StreamReader(MS2);
            SR2.BaseStream.Position = 0;
            Str1 = SR2.ReadToEnd();
            SR2.Close();
            InputStreamLength = Str1.Length;
            ReturnStatus = m_WisOper.WriteStream("COSLMRT_ECHO_COMBINE_PARA", Str1, InputStreamLength, 1);

            pelletoMRTT2DAL.GetEqualSpaceDepthIp();
            Int32 NoEchoTime = pelletoMRTT2DAL.standEchoCurve.NumLev;

            for (Int32 i = 0; i < pelletoMRTT2DAL.rawEchoCurve.NoG; i++)
            {
                Int32 NoEcho = pelletoMRTT2DAL.standEchoCurve.NoG;
                // Tells EchoCurveT2D which buffer block receives this pack.
                pelletoMRTT2DAL.NoPackNow = i;
                String Name;

                // Get CURVE Count
                Name = "ECH" + pelletoMRTT2DAL.rawEchoCurve.Name[i].Substring(5,2);
                // The raw channel is ECH plus two characters from position 5 of the group name, so
                // names need at least seven characters. The fourth attribute serves as values per
                // level and the fifth as level count.
                ReturnStatus = m_WisOper.GetChannelAttr(Name, out TopDegree, out BottomDegree, out SampleRate, out NumLevels, out NumCurves);
                Int32 NoEcho1 = NumLevels;
                Int32 ArraySize = NumLevels * NumCurves;
                Int32 ArraySize1 = NoEchoTime * NoEcho1;

                // 读入数据
                Single[] RawEchoTimePack = new Single[ArraySize];
                Single[] PolaizationCurve = new Single[ArraySize1];
                StartLev = 1;
                m_WisOper.ReadChannelValue(Name, StartLev, NumCurves, ref RawEchoTimePack, ref ArraySize);

                Int32 NumCurves1 = 0;
                // Start Calc
                pelletoMRTT2DAL.EchoCurveT2D(RawEchoTimePack, NoEcho1, NumCurves, TopDegree, ref PolaizationCurve, ref NumCurves1);


                // 写出数据
                Int32 IsNew = 4;
                Int32 Listed = 0;
                TopDegree = pelletoMRTT2DAL.standEchoCurve.topDep;
                BottomDegree = pelletoMRTT2DAL.standEchoCurve.botDep;
                SampleRate = pelletoMRTT2DAL.standEchoCurve.rLev;
                NumCurves = pelletoMRTT2DAL.standEchoCurve.NumLev;
                // Output uses ET with the same suffix and the grid's top, bottom and step, so
                // every pack channel shares one depth axis.
                Name = "ET" + pelletoMRTT2DAL.rawEchoCurve.Name[i].Substring(5, 2);

        ReturnStatus = m_WisOper.SetNewOrUpdateChanObjEntry( Name, "LINEAR", IsNew, TopDegree, BottomDegree, SampleRate, NoEcho1, NumCurves);

          ReturnStatus =  m_WisOper.WriteChannelValue( Name, PolaizationCurve, ArraySize1, Listed, StartLev);
                curvelist.Add(Name);

            }
        }

        /// <summary>
        /// Writes one channel per output group, named by the label SetStandEchoCurvePara gave it
        /// and holding the weighted combination of its packs, then stores the whole standard echo
        /// description as an XML stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void EchoCombineMD(List<String> curvelist)
        {
            Int32 ReturnStatus;
            Int32 StartLev;
            for (Int32 i = 0; i < pelletoMRTT2DAL.standEchoCurve.NoG; i++)
            {
                Int32 St1 = pelletoMRTT2DAL.standEchoCurve.NumLev * pelletoMRTT2DAL.standEchoCurve.NoE[i];
                Single[] OutStandGroupEcho = new Single[St1];
                pelletoMRTT2DAL.CombineStandGroupEcho(i, out OutStandGroupEcho);

                // Write Echo Curve
                Int32 IsNew = 4;
                Int32 Listed = 0;
                Single TopDegree = pelletoMRTT2DAL.standEchoCurve.topDep;
                Single BottomDegree = pelletoMRTT2DAL.standEchoCurve.botDep;
                Single SampleRate = pelletoMRTT2DAL.standEchoCurve.rLev;
                Int32 NumCurves = pelletoMRTT2DAL.standEchoCurve.NumLev;
                Int32 NoUnit = pelletoMRTT2DAL.standEchoCurve.NoE[i];
                String Name = pelletoMRTT2DAL.standEchoCurve.Name[i];
                StartLev = 1;

                ReturnStatus = m_WisOper.SetNewOrUpdateChanObjEntry( Name, "LINEAR", IsNew, TopDegree, BottomDegree, SampleRate, NoUnit, NumCurves);

                ReturnStatus = m_WisOper.WriteChannelValue( Name, OutStandGroupEcho, St1, Listed, StartLev);
                curvelist.Add(Name);
            }

            // 写出标准回波数据
            MemoryStream MS2 = new MemoryStream();
            System.Xml.Serialization.XmlSerializer XmlSeri2 = new System.Xml.Serialization.XmlSerializer(typeof(StandEchoCurve));
            XmlSeri2.Serialize(MS2, pelletoMRTT2DAL.standEchoCurve);
            StreamReader SR2 = new StreamReader(MS2);
            SR2.BaseStream.Position = 0;
            String Str1 = SR2.ReadToEnd();
            SR2.Close();
            Int32 InputStreamLength = Str1.Length;

            ReturnStatus = m_WisOper.WriteStream("COSLMRT_STAND_ECHO_CURVE", Str1, InputStreamLength, 1);
        }

        /// <summary>
        /// The null check lets this run even when WorkStart was never called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void WorkOver()
        {
            if (m_WisOper != null)
                m_WisOper.CloseFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public COSLMRTT2DMD()
        {
        }

    }
}
