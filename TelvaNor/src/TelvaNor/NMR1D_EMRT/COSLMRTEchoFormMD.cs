/*
 * Runs the echo-forming step of a job on a WIS work file. WorkStart opens the file and loads the
 * raw echo curve description, plus the saved face parameters when asked, from XML streams into the
 * shared COSLMRTEchoFormAL object. EchoFormProcessMD builds temperature and receive-gain
 * correction curves and matches each echo group to a transmit-frequency channel. It then passes
 * each group's raw Ex/Ey data and correction factors through the algorithm object and writes every
 * result as a channel whose name it adds to the caller's list. Calls must run WorkStart, then
 * EchoFormProcessMD, then WorkOver, since the first creates the file handle and algorithm object
 * the others use.
 */
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TelvaNor.NMR1D_EMRT
{
    /// <summary>
    /// 建模作业回波刻度处理
    /// </summary>
    public class COSLMRTEchoFormMD
    {
        /// <summary>
        /// Handle to the open work file; created in WorkStart and closed in WorkOver.
        /// </summary>
        private WISOperater wisOperater;
        /// <summary>
        /// Algorithm object shared by both steps: WorkStart fills its input curves and parameters,
        /// and EchoFormProcessMD sets per-group inputs on it and reads its output arrays back.
        /// </summary>
        public COSLMRTEchoFormAL pelletoMRTEchoFormAL;

        /// <summary>
        /// 作业开始初始化
        /// </summary>
        /// <param name="WorkFileName">作业文件名</param>
        /// <param name="ParamSource">2为软件方式 1为文件方式</param>
        /// <returns>
        /// 0=不正常退出.
        /// 1=正常退出
        /// </returns>
        public int WorkStart(string WorkFileName, int ParamSource)
        {
            // Each WorkStart call creates a new file handle and algorithm object, replacing any
            // from an earlier call.
            wisOperater = new WISOperater();
            wisOperater.OpenFile(WorkFileName, "SPECTECHOCURVE");

            pelletoMRTEchoFormAL = new COSLMRTEchoFormAL();

            string strXmlData = "";
            int strXmlDataLen = 0;
            int ret = 0;
            // The raw echo curve description is stored as an XML text stream; a zero return stops
            // the job with 0 before any algorithm input is set, and the file stays open until
            // WorkOver.
            ret = wisOperater.ReadStream("RAWECHOCURVE", ref strXmlData, ref strXmlDataLen);
            if (ret == 0) return ret;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(RawEchoCurve));
            MemoryStream memoryStream = new MemoryStream(Encoding.Default.GetBytes(strXmlData));
            pelletoMRTEchoFormAL.rawEchoCurve = (RawEchoCurve)xmlSerializer.Deserialize(memoryStream);
            memoryStream.Close();

            ret = wisOperater.ReadStream("CNTRSKEW", ref strXmlData, ref strXmlDataLen);
            // Saved parameters replace the object's own only in file mode (1) and only when the
            // CNTRSKEW stream was read; in software mode (2), or when the stream is absent, the
            // object keeps the parameters it was created with.
            if (ParamSource == 1 && ret != 0)
            {
                XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(COSLMRTEchoFormFacePar));
                MemoryStream memoryStream2 = new MemoryStream(Encoding.Default.GetBytes(strXmlData));
                pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar = (COSLMRTEchoFormFacePar)xmlSerializer2.Deserialize(memoryStream2);
                memoryStream2.Close();
            }
            pelletoMRTEchoFormAL.SetDefalutSpectEchoGroupFlag();

            // Returns 1 even when the CNTRSKEW stream is absent; only a missing RAWECHOCURVE
            // stream gives 0.
            return 1;
        }

        /// <summary>
        /// 处理程序主体
        /// </summary>
        /// <param name="CalFileName">刻度文件名</param>
        /// <param name="curvelist">处理结果曲线名列表</param>
        public void EchoFormProcessMD(string CalFileName, List<string> curvelist)
        {
            curvelist.Clear();   //刷新处理中que曲线名列表
            pelletoMRTEchoFormAL.SetTimeDomainEchoCurveParaForSpect();

            //CNTRSKEW
            MemoryStream memoryStream3 = new MemoryStream();
            XmlSerializer xmlSerializer3 = new XmlSerializer(typeof(COSLMRTEchoFormFacePar));
            // The face parameters are serialized to memory and read back as text, rewinding to
            // position 0 first because serializing leaves the stream at its end. The text
            // overwrites the CNTRSKEW stream so a later file-mode run can load it.
            xmlSerializer3.Serialize(memoryStream3, pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar);
            StreamReader streamReader3 = new StreamReader(memoryStream3);
            streamReader3.BaseStream.Position = 0L;
            string text = streamReader3.ReadToEnd();
            streamReader3.Close();
            int num1 = text.Length;
            int ret = wisOperater.WriteStream("CNTRSKEW", text, num1, 1);

            //EMRTCalFactor
            pelletoMRTEchoFormAL.GetEMRTCalFactor(CalFileName);

            //TempCorrectCurve
            int cnt;
            int lSubType;
            float STARTT, dTotal, DELTAT;
            string Name2 = "BPILTEMP";
            // The temperature channel's start, step and count are copied into the inp* variables
            // because STARTT, DELTAT and cnt are overwritten by every later channel lookup, while
            // the temperature curve is still indexed by its own sampling further down.
            wisOperater.GetChannelAttr(Name2, out STARTT, out dTotal, out DELTAT, out lSubType, out cnt);
            float[] tempr = new float[cnt];
            float[] tempCurve_Now = new float[cnt];
            float inpSTARTT = STARTT;
            float inpdTotal = dTotal;
            float inpDELTAT = DELTAT;
            int inpcnt = cnt;
            int offsetCount = 1;
            int offset = 0;
            wisOperater.ReadChannelValue(Name2, offsetCount, cnt, ref tempr, ref inpcnt);

            // The count actually read (inpcnt) is used from here on, both for the correction curve
            // and for the BIsTemp channel written next.
            pelletoMRTEchoFormAL.GetTempCorrectCurve(tempr, inpcnt, ref tempCurve_Now);


            //SaveTempCorrectCurve
            int cDataType = 4;      //4为FLOAT精度
            string TempName = "BIsTemp";
            wisOperater.SetNewOrUpdateChanObjEntry(TempName, "", cDataType, inpSTARTT, inpdTotal, inpDELTAT, 1, inpcnt);    //BIsTemp为原始温度补偿曲线
            wisOperater.WriteChannelValueToDataPointOffset(TempName, tempCurve_Now, inpcnt, 0);
            curvelist.Add(TempName);

            int k = 0;
            // First pass: for each group, channel SPECTRAWECHOTXFI1, 2, ... is read and its first
            // positive sample is taken as that channel's frequency. A missing channel ends the
            // scan, so k counts the channels found in order. A channel with no positive sample
            // still counts, with frequency 0.
            float[] freq1 = new float[pelletoMRTEchoFormAL.rawEchoCurve.NoG];
            for (int i = 0; i < pelletoMRTEchoFormAL.rawEchoCurve.NoG; i++)
            {
                int iTx = i + 1;
                string Namex = "SPECTRAWECHOTXFI" + iTx.ToString();
                int ret1 = wisOperater.GetChannelAttr(Namex, out STARTT, out dTotal, out DELTAT, out lSubType, out cnt);
                if (ret1 <= 0) break;
                float[] tempx = new float[cnt];
                cDataType = 1;
                offset = 0;
                wisOperater.ReadChannelValue(Namex, cDataType, cnt, ref tempx, ref offset);
                for (int j = 0; j < cnt; j++)
                {
                    if (tempx[j] > 0)
                    {
                        freq1[k] = tempx[j];
                        break;
                    }
                }
                k++;
            }
            // Second pass: each group's nominal frequency is matched to a found channel within 10
            // of it. If several channels match, the last one wins, and if none matches,
            // FreqOpNo[i] keeps its earlier value. Example: Freq[i]=500 with channel frequencies
            // 480 and 495 gives FreqOpNo[i]=1.
            double aa = 10.0f;
            for (int i = 0; i < pelletoMRTEchoFormAL.rawEchoCurve.NoG; i++)
            {
                for (int j = 0; j < k; j++)
                {
                    if (Math.Abs((pelletoMRTEchoFormAL.rawEchoCurve.Freq[i] - freq1[j])) < aa)
                    {
                        pelletoMRTEchoFormAL.rawEchoCurve.FreqOpNo[i] = j;
                    }
                }
            }

            for (int i = 0; i < pelletoMRTEchoFormAL.rawEchoCurve.NoG; i++)
            {
                // FreqOpNo is a 0-based channel index, so FreqOpNo 1 reads the gain channel
                // SPECTRAWECHORAWGAINKKFI2.
                int idx = (pelletoMRTEchoFormAL.rawEchoCurve.FreqOpNo[i] + 1);
                string strGainkkName = "SPECTRAWECHORAWGAINKKFI" + idx.ToString();

                int ret2 = wisOperater.GetChannelAttr(strGainkkName, out STARTT, out dTotal, out DELTAT, out lSubType, out cnt);
                // The gain channel's start, step and count are saved because the corrections below
                // index the gain curve by its own sampling.
                float gainSTARTT = STARTT, gainDELTAT = DELTAT; int gainCnt = cnt;
                int csAll = lSubType * cnt;
                float[] tempAll = new float[csAll];
                float[] GrdKk = new float[cnt];
                float[] reciveGainCorrectCurve = new float[cnt];

                cDataType = 1;
                offset = 0;
                // The gain channel holds lSubType values per level, stored one level after
                // another, and the loop below keeps only the middle value; with lSubType=5, level
                // j takes element j*5+2.
                wisOperater.ReadChannelValue(strGainkkName, cDataType, cnt, ref tempAll, ref offset);

                //计算接收增益补偿曲线
                for (int j = 0; j < cnt; j++)
                    GrdKk[j] = tempAll[j * lSubType + lSubType / 2];
                pelletoMRTEchoFormAL.GetReciveGainCorrectCurve(i, GrdKk, cnt, ref reciveGainCorrectCurve);

                //存储接收增益补偿曲线
                cDataType = 4;
                int j1 = (i + 1);
                string GainkkName1 = "SPECTECHOKK" + j1.ToString();
                // The correction curve is written on the gain channel's sampling and named by the
                // group number i+1, not by the matched channel number.
                wisOperater.SetNewOrUpdateChanObjEntry(GainkkName1, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(GainkkName1, reciveGainCorrectCurve, cnt, 0);
                curvelist.Add(GainkkName1);

                //算法参数赋值
                pelletoMRTEchoFormAL.IdGroup = i;
                pelletoMRTEchoFormAL.SetEchoFormPara();

                //ExRawEy
                string NameExRaw0 = pelletoMRTEchoFormAL.rawEchoCurve.Name[i].Substring(5, 2);
                string NameExRaw = "SPECTECHOExRaw" + NameExRaw0;
                string NameEyRaw = "SPECTECHOEyRaw" + NameExRaw0;
                wisOperater.GetChannelAttr(NameExRaw, out STARTT, out dTotal, out DELTAT, out lSubType, out cnt);
                pelletoMRTEchoFormAL.NumLev = cnt;
                // The raw Ex/Ey channels hold lSubType values per level, so their buffers and the
                // Ex/Ey/Es/En outputs are sized cnt*lSubType, while per-level results use cnt.
                int csLevAll = cnt * lSubType;
                float[] tempEx = new float[csLevAll];
                float[] tempEy = new float[csLevAll];
                float[] tempConv = new float[cnt];
                cDataType = 1;
                offset = 0;
                wisOperater.ReadChannelValue(NameExRaw, cDataType, cnt, ref tempEx, ref offset);
                wisOperater.ReadChannelValue(NameEyRaw, cDataType, cnt, ref tempEy, ref offset);
                // Every level starts from the group's EchoScale. This uncorrected constant is what
                // gets written to SPECTECHOConv, and the corrections below change only the copy
                // handed to the algorithm.
                for (int j = 0; j < cnt; j++) tempConv[j] = pelletoMRTEchoFormAL.rawEchoCurve.EchoScale[i];

                //SpecEchoConv
                cDataType = 4;
                string NameConv0 = pelletoMRTEchoFormAL.rawEchoCurve.Name[i].Substring(5, 2);
                string NameConv = "SPECTECHOConv" + NameConv0;
                wisOperater.SetNewOrUpdateChanObjEntry(NameConv, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameConv, tempConv, cnt, 0);
                curvelist.Add(NameConv);

                for (int j = 0; j < cnt; j++)
                {
                    // Each level's depth STARTT + j*DELTAT is mapped to the nearest temperature
                    // and gain sample and clamped to each curve's ends. Example: STARTT=1000.5,
                    // DELTAT=0.1, inpSTARTT=1000, inpDELTAT=0.125 at j=5 gives
                    // (1001-1000)/0.125+0.5=8.5, so index 8.
                    int id1 = (int)((STARTT + j * DELTAT - inpSTARTT) / inpDELTAT + 0.5f);
                    if (id1 < 0) id1 = 0;
                    if (id1 > (inpcnt - 1)) id1 = inpcnt - 1;
                    int id2 = (int)((STARTT + j * DELTAT - gainSTARTT) / gainDELTAT + 0.5f);
                    if (id2 < 0) id2 = 0;
                    if (id2 > (gainCnt - 1)) id2 = gainCnt - 1;
                    tempConv[j] *= tempCurve_Now[id1] * reciveGainCorrectCurve[id2];
                }
                pelletoMRTEchoFormAL.ExRaw = tempEx;
                pelletoMRTEchoFormAL.EyRaw = tempEy;
                pelletoMRTEchoFormAL.Conv = tempConv;

                //Other
                pelletoMRTEchoFormAL.Ex = new float[csLevAll];
                pelletoMRTEchoFormAL.Ey = new float[csLevAll];
                pelletoMRTEchoFormAL.Es = new float[csLevAll];
                pelletoMRTEchoFormAL.En = new float[csLevAll];
                pelletoMRTEchoFormAL.PHAS = new float[cnt];
                pelletoMRTEchoFormAL.MEX = new float[cnt];
                pelletoMRTEchoFormAL.MEY = new float[cnt];
                pelletoMRTEchoFormAL.MPEX = new float[cnt];
                pelletoMRTEchoFormAL.MPEY = new float[cnt];
                pelletoMRTEchoFormAL.MES = new float[cnt];
                pelletoMRTEchoFormAL.MEN = new float[cnt];
                // The output arrays are allocated anew for each group at that group's level count,
                // so each group's results land in arrays of their own.
                pelletoMRTEchoFormAL.EchoFormProcessAL();

                string NamePHAS = "SPECTECHOPHAS" + NameExRaw0;
                string NameEx = "SPECTECHOEx" + NameExRaw0;
                string NameEy = "SPECTECHOEy" + NameExRaw0;
                string NameEs = "SPECTECHOEs" + NameExRaw0;
                string NameEn = "SPECTECHOEn" + NameExRaw0;
                string NameMEX = "SPECTECHOMEX" + NameExRaw0;
                string NameMEY = "SPECTECHOMEY" + NameExRaw0;
                string NameMPEX = "SPECTECHOMPEX" + NameExRaw0;
                string NameMPEY = "SPECTECHOMPEY" + NameExRaw0;
                string NameMES = "SPECTECHOMES" + NameExRaw0;
                string NameMEN = "SPECTECHOMEN" + NameExRaw0;

                cDataType = 4;
                // Per-level results are written as single-value channels, while Ex, Ey, Es and En
                // keep lSubType values per level, csLevAll values in total. All of them use the
                // raw Ex channel's sampling.
                wisOperater.SetNewOrUpdateChanObjEntry(NamePHAS, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NamePHAS, pelletoMRTEchoFormAL.PHAS, cnt, 0);
                curvelist.Add(NamePHAS);
                wisOperater.SetNewOrUpdateChanObjEntry(NameEx, "", cDataType, STARTT, dTotal, DELTAT, lSubType, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameEx, pelletoMRTEchoFormAL.Ex, csLevAll, 0);
                curvelist.Add(NameEx);
                wisOperater.SetNewOrUpdateChanObjEntry(NameEy, "", cDataType, STARTT, dTotal, DELTAT, lSubType, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameEy, pelletoMRTEchoFormAL.Ey, csLevAll, 0);
                curvelist.Add(NameEy);
                wisOperater.SetNewOrUpdateChanObjEntry(NameEs, "", cDataType, STARTT, dTotal, DELTAT, lSubType, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameEs, pelletoMRTEchoFormAL.Es, csLevAll, 0);
                curvelist.Add(NameEs);
                wisOperater.SetNewOrUpdateChanObjEntry(NameEn, "", cDataType, STARTT, dTotal, DELTAT, lSubType, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameEn, pelletoMRTEchoFormAL.En, csLevAll, 0);
                curvelist.Add(NameEn);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMEX, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMEX, pelletoMRTEchoFormAL.MEX, cnt, 0);
                curvelist.Add(NameMEX);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMEY, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMEY, pelletoMRTEchoFormAL.MEY, cnt, 0);
                curvelist.Add(NameMEY);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMPEX, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMPEX, pelletoMRTEchoFormAL.MPEX, cnt, 0);
                curvelist.Add(NameMPEX);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMPEY, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMPEY, pelletoMRTEchoFormAL.MPEY, cnt, 0);
                curvelist.Add(NameMPEY);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMES, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMES, pelletoMRTEchoFormAL.MES, cnt, 0);
                curvelist.Add(NameMES);
                wisOperater.SetNewOrUpdateChanObjEntry(NameMEN, "", cDataType, STARTT, dTotal, DELTAT, 1, cnt);
                wisOperater.WriteChannelValueToDataPointOffset(NameMEN, pelletoMRTEchoFormAL.MEN, cnt, 0);
                curvelist.Add(NameMEN);
            }

            MemoryStream memoryStream4 = new MemoryStream();
            XmlSerializer xmlSerializer4 = new XmlSerializer(typeof(StandEchoCurve));
            // After all groups are done, the time-domain echo curve is serialized the same way and
            // stored as the TIMEDOMAINECHOCURVE stream.
            xmlSerializer4.Serialize(memoryStream4, pelletoMRTEchoFormAL.timeDomainEchoCurve);
            StreamReader streamReader4 = new StreamReader(memoryStream4);
            streamReader4.BaseStream.Position = 0L;
            string text4 = streamReader4.ReadToEnd();
            streamReader4.Close();
            int num4 = text4.Length;
            ret = wisOperater.WriteStream("TIMEDOMAINECHOCURVE", text4, num4, 1);

        }

        /// <summary>
        /// 作业结束处理
        /// </summary>
        public void WorkOver()
        {
            // The null check lets WorkOver be called even if WorkStart never ran.
            if (wisOperater != null) wisOperater.CloseFile();
        }
    }
}
