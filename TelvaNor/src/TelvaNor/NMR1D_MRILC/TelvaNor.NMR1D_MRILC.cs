/*
 * Copies NMR logging curves from an XTF source into a WIS file, runs echo synthesis on that WIS
 * file, and mirrors the WIS content into a CIFP file, swapping parameters with the caller through
 * the text file GlobalParameters.ParaFile. In multi-project mode, DataLoad writes the selected XTF
 * curves and a well-info stream into a new WIS file and then copies every WIS curve and wave into
 * the CIFP file. In the other mode it only scans the XTF file and writes one comma-separated line
 * per curve back to ParaFile. EchoForm in multi-project mode parses five parameters and reads the
 * well-info stream that DataLoad wrote, so DataLoad has to run first. It then writes synthesized
 * channels and repeats the WIS-to-CIFP copy; otherwise it writes the stored parameters back to
 * ParaFile through EchoForm_Par.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.XTFIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_MRILC
{
	//数据上载
	public class DataLoad
	{
		/// <summary>
		/// Only the multi-project branch is wrapped in try/catch; errors in the other branch reach
		/// the caller.
		/// </summary>
		public void RunDataLoad()
		{
			//导入解释结果XTF数据
			if (GlobalParameters.IsMulityProj)
			{
				try
				{
					// ParaFile holds the project name on its first line and one curve name to
					// select on each later line; if the file is empty, First() throws and the
					// catch below handles it.
					string[] lines = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
					//项目名
					string ProjName = lines.First();
					
					//获取选道信息
					List<string> SelectCurveList = new List<string>();
					// Starts at 1 so the project-name line is not taken as a curve name.
					for (int i = 1; i < lines.Length; i++)
					{
						SelectCurveList.Add(lines[i]);
					}
					GlobalParameters.UpdateProcess("数据载入进度...", 10);

					// XTFWorkInit has to run before XTFScan and the curve reads; XTFWorkOver ends
					// the XTF session once every selected curve is written.
					XTFIO xtfOp = new XTFIO();
					xtfOp.XTFWorkInit(ProjName);

					//创建文件
					CifpOperater CifpOp = new CifpOperater();
					WISOperater WisOp = new WISOperater();
					// The WIS file is created anew, while the CIFP file is opened as an existing
					// file; the result in isOpen is not checked.
					WisOp.CreateFile(GlobalParameters.WisFile, WISOperater.swap);
					bool isOpen = CifpOp.OpenFile(GlobalParameters.CifpFile, WISOperater.swap);


					//扫描XTF数据
					xtfOp.XTFScan();
					//为XTFCurve对象设置选道标志
					xtfOp.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);
					// Overwrites IsSelect on every entry of xtfCurveList: each flag becomes 0 and
					// is set to 1 only when the curve name exactly matches a line of ParaFile,
					// using case-sensitive string equality.
					for (int xtfi = 0; xtfi < xtfOp.xtfCurveList.Length; xtfi++)
					{
						xtfOp.xtfCurveList[xtfi].IsSelect = 0;
						if (SelectCurveList.Contains<string>(xtfOp.xtfCurveList[xtfi].Name))
							xtfOp.xtfCurveList[xtfi].IsSelect = 1;
					}
					// The value 1 sends each selected curve down the float path below; 0 would
					// copy raw bytes using the curve's XTF type code.
					int bUseUserCurveConfig = 1;
					GlobalParameters.UpdateProcess("数据载入进度...", 10);
					//写入头文件信息
					{
						//write WellInf file
						xtfOp.GetDecodeCurveShowInf();
						int iLen = xtfOp.WellInfShow.Length;
						// RunEchoForm later reads this stream back under the same name, "STREAM
						// EXT 4file", so the two names must stay identical.
						WisOp.WriteStream("STREAM EXT 4" + "file",
							xtfOp.WellInfShow, iLen, 1);
						iLen = xtfOp.DataSystemCode.Length;
						WisOp.WriteStream("DATASYSTEM CODE 0.1 4" + "file",
							xtfOp.DataSystemCode, iLen, 1);
					}

					//写入数据文件信息
					for (int i = 0; i < xtfOp.NumOfCurve; i++)
					{						
						// Only the curves flagged above are written to WIS; this loop runs to
						// NumOfCurve, while the selection loop ran to xtfCurveList.Length.
						if (xtfOp.xtfCurveList[i].IsSelect == 1)
						{
							string chanName = xtfOp.xtfCurveList[i].Name;
							string unit = xtfOp.xtfCurveList[i].Unit;
							float startdepth = (float)xtfOp.xtfCurveList[i].IndexStart;
							float enddepth = (float)xtfOp.xtfCurveList[i].IndexEnd;
							float depthScale = (float)xtfOp.xtfCurveList[i].IndexSpacing;
							// A curve holds NumLev × Samples values; for example, 3 levels and
							// 1000 samples give 3000 values.
							int nLev = xtfOp.xtfCurveList[i].NumLev;
							int nSample = xtfOp.xtfCurveList[i].Samples;

							if (bUseUserCurveConfig == 0)
							{
								//由XTF转换到WIS编码
                                int datatype = NMRDataExchangeUtil.WisCodeFromXTF(xtfOp.xtfCurveList[i].TypeData);                                

								int result = WisOp.SetNewOrUpdateChanObjEntry(                           
									 chanName,
									 unit,
									 datatype,
									 startdepth,
									 enddepth,
									 depthScale,
									 nSample,
									nLev);
								// Byte count is levels × samples × byte size of the XTF type; for
								// example, 2 × 500 × 4 = 4000 bytes.
								int dataLength = xtfOp.xtfCurveList[i].NumLev * xtfOp.xtfCurveList[i].Samples * NMRDataExchangeUtil.LenOfXTFCode(xtfOp.xtfCurveList[i].TypeData);
								byte[] cache = new byte[dataLength];
								xtfOp.GetCurveValueBytes(i,ref cache ,ref dataLength);
								int offset = 0;
								WisOp.WriteChannelBytesToByteOffset(chanName, cache, dataLength, offset);
							}
							else
							{
								// Type code 4 goes with float arrays here and in EchoForm's output
								// channels.
								int datatype = 4;

								int result = WisOp.SetNewOrUpdateChanObjEntry(
									chanName,
									unit,
									datatype,
									startdepth,
									enddepth,
									depthScale,
									nSample,
									nLev);

								// This is a count of values, not bytes, because GetCurveFloatValue
								// fills a float array.
								int dataLength = xtfOp.xtfCurveList[i].NumLev * xtfOp.xtfCurveList[i].Samples;
								float[] cache = new float[dataLength];
								// dataLength is passed by ref, so the write below uses whatever
								// count the read reports.
								xtfOp.GetCurveFloatValue(i,ref cache ,ref dataLength);
								int offset = 0;
								WisOp.WriteChannelValueToDataPointOffset(chanName , cache, dataLength, offset);
							}

							//获取波头信息并更新
							{
								// A packet-header stream named chanName + "Packetfile" is written
								// only when the header length is positive; after this, progress
								// runs from 10 toward 50 as i grows.
								int packetlen = 0;
								byte[] packetHead;
								xtfOp.GetPacketCurveHeaderBytes(i ,out packetHead, out packetlen);
								if (packetlen > 0)
								{
									string packetStreamName = chanName+"Packet"+"file";
									WisOp.WriteStreamBytes(packetStreamName, packetHead, packetlen, 2);
								}
							}
							//更新进度
							GlobalParameters.UpdateProcess("数据载入进度..."+chanName, (int)(10+(float)i/(float)xtfOp.NumOfCurve*40));
						}
					}
					// Both files are closed so that the reopened WIS handle below reads what was
					// just written.
					xtfOp.XTFWorkOver();
					WisOp.CloseFile();

					GlobalParameters.UpdateProcess("数据载入进度...", 50);

                    Bravitix.LoggingDataIO.WIS.WISOperater wisola = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    wisola.OpenFile(GlobalParameters.WisFile, WISOperater.swap);
                    //追加数据体
                    Dictionary<string, LoggingDataType> dicchanTypes = wisola.GetALLCurvesInfo();
                    // Visits each entry of the channel dictionary by position; entries that are
                    // neither Curve nor Wave are not copied.
                    for (int a = 0; a < dicchanTypes.Count; a++)
                    {
                        if (dicchanTypes.ElementAt(a).Value == LoggingDataType.Curve)
                        {
                            Bravitix.LoggingDataIO.ICurve curveData = wisola.ReadCurve(dicchanTypes.Keys.ElementAt(a));
                            bool isWrite = CifpOp.WriteCurve(curveData);
                        }
                        else if (dicchanTypes.ElementAt(a).Value == LoggingDataType.Wave)
                        {
                            Bravitix.LoggingDataIO.IWave waveData = wisola.ReadWave(dicchanTypes.Keys.ElementAt(a));

                            CifpOp.WriteWave(waveData);
                        }

                        // Progress is 49 + a/Count × 50; for example, a = 2 of 4 gives 74.
                        GlobalParameters.UpdateProcess("数据载入进度...", 49 + (int)((float)a / (float)dicchanTypes.Count() * 50));
                    }
                    wisola.CloseFile();
                    Bravitix.LoggingDataIO.ICurve v = CifpOp.ReadCurve("monvol_T2");
                    CifpOp.CloseFile();

					//项目编辑信息更新				
					NMRProjectAnalysis.AddRuninfo();

					
					GlobalParameters.UpdateProcess("数据载入进度...", 100);
				}
				catch (Exception es)
				{
					// Any exception above ends the load here with its full text shown, and the
					// method then returns normally.
					MessageBox.Show(es.ToString());
				}
			}
			else
			{
				//读取目录文件,目录文件仅包含文件名。
				string[] ProjNames = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
				// In this mode the first line of ParaFile is treated as the path of an XTF file.
				String datedir = ProjNames.First();
                // When the path does not exist, only LoadCurveOptionInfo is reported at 100 and
                // ParaFile is left unchanged.
                if (System.IO.File.Exists(datedir))
                {
                    GlobalParameters.UpdateProcess("数据载入进度...", 10);
                    XTFIO xtfOp = new XTFIO();
                    xtfOp.XTFWorkInit(datedir);
                    //扫描XTF数据
                    xtfOp.XTFScan();
                    //为XTFCurve对象设置选道标志

                    xtfOp.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);
                    GlobalParameters.UpdateProcess("数据载入进度...", 90);
                    // Each line reads: selection flag as True or False, name, unit, samples, index
                    // start, index end, index spacing, with numbers formatted in the current
                    // culture.
                    StringBuilder tempContent = new StringBuilder();
                    for (int i = 0; i < xtfOp.NumOfCurve; i++)
                    {
                        tempContent.Append((xtfOp.xtfCurveList[i].IsSelect == 1).ToString() + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].Name + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].Unit + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].Samples.ToString() + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].IndexStart.ToString() + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].IndexEnd.ToString() + ",");
                        tempContent.Append(xtfOp.xtfCurveList[i].IndexSpacing);
                        tempContent.Append(Environment.NewLine);
                    }
                    // Replaces the whole of ParaFile, path line included, with the curve table.
                    System.IO.File.WriteAllText(GlobalParameters.ParaFile, tempContent.ToString());
                    if (xtfOp != null)
                        xtfOp.XTFWorkOver();

                    GlobalParameters.UpdateProcess("数据载入进度...", 100);
                }
                else
                {
                    GlobalParameters.UpdateProcess(GlobalParameters.LoadCurveOptionInfo, 100);
                }
			}
		}
	}

    //回波分析
	public class EchoForm
	{
        /// <summary>
        /// Holds the five echo parameters; the constructor creates it, so RunEchoForm can assign
        /// its fields directly.
        /// </summary>
        EchoForm_Par EchoForm_par;
				
		//回波分析
		//返回值为false表明曲线不存在；true为正常
		public bool RunEchoForm()
		{
            //导入NMR回波分析参数
			if (GlobalParameters.IsMulityProj)
			{
                //从右端文本框获取参数
				string[] paras = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
				EchoForm_par.startechoI = int.Parse(paras[0].Trim());
				EchoForm_par.endechoI = int.Parse(paras[1].Trim());
				EchoForm_par.phaselevel = int.Parse(paras[2].Trim());
				EchoForm_par.echolevel = int.Parse(paras[3].Trim());
				EchoForm_par.scalefactor = float.Parse(paras[4].Trim());

                WISOperater WisMrProop = new WISOperater();
                EchoForm_Al echo_al = new EchoForm_Al();
                WisMrProop.OpenFile(GlobalParameters.WisFile, WISOperater.swap);
                // Copies the parameters into the algorithm object, with scalefactor going to Conv.
                echo_al.mrilcEchoFormFacePar.NoEsta = EchoForm_par.startechoI;
                echo_al.mrilcEchoFormFacePar.NoEend = EchoForm_par.endechoI;
                echo_al.mrilcEchoFormFacePar.LevPha = EchoForm_par.phaselevel;
                echo_al.mrilcEchoFormFacePar.LevStk = EchoForm_par.echolevel;
                echo_al.mrilcEchoFormFacePar.Conv = EchoForm_par.scalefactor;
                bool bEchoFormIsOK = true;
                // Serializes the parameters as XML, rewinds the stream, and reads the XML as text
                // to store it in the WIS stream that the other branch deserializes.
                MemoryStream ms = new MemoryStream();
                XmlSerializer xmlSze = new XmlSerializer(typeof(MRILCEchoFormFacePar));
                xmlSze.Serialize(ms, echo_al.mrilcEchoFormFacePar);
                StreamReader sr = new StreamReader(ms);
                sr.BaseStream.Position = 0;
                string tmp = sr.ReadToEnd();
                sr.Close();
                int len = tmp.Length;
                int size = WisMrProop.WriteStream("MRILCEchoFormFacePar", tmp, len, 1);

                // tmp and len are reused as outputs to receive the well-info text DataLoad wrote;
                // if nothing is read, the method returns false before any channel is written, but
                // after the parameter stream has been stored.
                int rst = WisMrProop.ReadStream("STREAM EXT 4" + "file", ref tmp, ref len);
                if (rst <= 0)
                {
                    bEchoFormIsOK = false;
                    return bEchoFormIsOK;
                }
                // Takes the well-info text; the parameter-curve names, count and existence flags
                // used below are read from echo_al after this call.
                echo_al.MRILCSearchRawEchoAndParaCurve(tmp);

                //获取NDT曲线的值
                string[] ParaCruveName = echo_al.ParaCruveName;
                int numOfParaCurve = echo_al.NumOfParaCurve;

                //搜索数据文件，得到数据的范围
                int indexNumPhi = 0;
                // minnEi starts at 99999 so that the first real sample count replaces it; for
                // example, counts 1200 and 1000 give maxnEi 1200 and minnEi 1000.
                int maxnEi = 0, minnEi = 99999;
                float rstepth, rstStepth, rstspc;
                int levlev, samCount;
                for (int i = 0; i < numOfParaCurve; i++)
                {
                    if (echo_al.IsExistParaCurve[i] == 1)
                    {
                        //搜索道得到最大，最小深度 层数
                        int attrRst = WisMrProop.GetChannelAttr(ParaCruveName[i], out rstepth, out rstStepth, out rstspc, out levlev, out samCount);
                        // Any existing parameter curve whose attributes cannot be read ends the
                        // run with false.
                        if (attrRst > 0)
                        {
                            if (samCount > maxnEi)
                                maxnEi = samCount;
                            if (samCount < minnEi)
                                minnEi = samCount;
                        }
                        else
                        {
                            bEchoFormIsOK = false;
                            return bEchoFormIsOK;
                        }
                    }
                }

                //读取每一条道数据
                float[] NDT_NoEA = new float[maxnEi];
                // The arrays are sized to the largest sample count, but only minnEi values are
                // read into each, so all eight share one valid length.
                float[] NDT_NoEB = new float[maxnEi];
                float[] NDT_NoEC = new float[maxnEi];
                float[] NDT_T1X = new float[maxnEi];
                float[] NDT_T1Y = new float[maxnEi];
                float[] NDT_T2X = new float[maxnEi];
                float[] NDT_T2Y = new float[maxnEi];
                float[] NDT_Block = new float[maxnEi];

                // Reading starts at index 1 for nEi values; each read overwrites nRtElem and
                // indexNumPhi, so only the last read's values remain.
                int index = 1;
                int nEi = minnEi;
                int nRtElem = 0;
                if (echo_al.IsExistParaCurve[0] == 1) //NDT_NoEA
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[0], index, nEi, ref NDT_NoEA, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[1] == 1) //NDT_NoEB
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[1], index, nEi, ref NDT_NoEB, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[2] == 1) //NDT_NoEC
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[2], index, nEi, ref NDT_NoEC, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[3] == 1) //NDT_T1X
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[3], index, nEi, ref NDT_T1X, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[4] == 1) //NDT_T1Y
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[4], index, nEi, ref NDT_T1Y, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[5] == 1) //NDT_T2X
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[5], index, nEi, ref NDT_T2X, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[6] == 1) //NDT_T2Y
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[6], index, nEi, ref NDT_T2Y, ref indexNumPhi);
                if (echo_al.IsExistParaCurve[7] == 1) //NDT_Block
                    nRtElem = WisMrProop.ReadChannelValue(ParaCruveName[7], index, nEi, ref NDT_Block, ref indexNumPhi);

                // Arrays for absent parameter curves are passed still zero-filled.
                echo_al.MRILCGetEchoPara(nEi, NDT_NoEA, NDT_NoEB, NDT_NoEC, NDT_T1X, NDT_T1Y, NDT_T2X, NDT_T2Y, NDT_Block);
                //写入到剖面中
                MemoryStream rawEchoStream = new MemoryStream();
                // The raw-echo description is stored as XML in the stream "MRILCRawEcho",
                // following the same pattern as the parameter stream above.
                XmlSerializer rawEchoSze = new XmlSerializer(typeof(MRILCRawEchoCurve));
                rawEchoSze.Serialize(rawEchoStream, echo_al.rawEchoCurve);
                StreamReader sr2 = new StreamReader(rawEchoStream);
                sr2.BaseStream.Position = 0;
                string rawEchoString = sr2.ReadToEnd();
                sr2.Close();
                int rawEchoStringLen = rawEchoString.Length;
                int sizeWrited = WisMrProop.WriteStream("MRILCRawEcho", rawEchoString, rawEchoStringLen, 1);

                echo_al.MRILCSetSteakLevelPara();
                GlobalParameters.UpdateProcess("回波合成进度...", 20);
                // Groups 0, 1 and 2 map to the suffixes EchoFaceX, EchoFaceY and EchoFaceH; a
                // group is processed only when its IsExistRawCurve flag is 1.
                for (int i = 0; i < 3; i++)
                {
                    if (echo_al.rawEchoCurve.IsExistRawCurve[i] == 1)
                    {
                        string SelRawEcho_Ex = echo_al.rawEchoCurve.NameEx[i];
                        string SelRawEcho_Ey = echo_al.rawEchoCurve.NameEy[i];

                        // The attributes of the Ex channel set the depth range, spacing and sizes
                        // for the Ey read and for all three output channels; the return value is
                        // not checked.
                        WisMrProop.GetChannelAttr(SelRawEcho_Ex, out rstepth, out rstStepth, out rstspc, out levlev, out samCount);
                        int NoE = echo_al.rawEchoCurve.NoE[i];
                        // col sizes the original arrays and resampleLen the resampled ones; for
                        // example, levlev 50, samCount 1000 and NoE 100 give 50000 and 100000.
                        int col = levlev * samCount;
                        int resampleLen = samCount * NoE;
                        //左边曲线原始数据
                        float[] rawEchoOriginal = new float[col];
                        float[] rawEchoAmpOriginal = new float[col];
                        //右边曲线重采样数据
                        float[] rawEchoResample = new float[resampleLen];
                        float[] rawEchoAmpResample = new float[resampleLen];
                        //孔隙度数据
                        float[] rstF = new float[samCount];

                        index = 1;
                        WisMrProop.ReadChannelValue(SelRawEcho_Ex, index, samCount, ref rawEchoOriginal, ref indexNumPhi);
                        WisMrProop.ReadChannelValue(SelRawEcho_Ey, index, samCount, ref rawEchoAmpOriginal, ref indexNumPhi);

                        // Fills rstF, rawEchoResample and rawEchoAmpResample through their ref
                        // parameters.
                        echo_al.MRILCSingleGroupEchoForm(rawEchoOriginal, rawEchoAmpOriginal, NoE, levlev, samCount, ref rstF, ref rawEchoResample, ref rawEchoAmpResample); //MRILC回波合成
                        int dataType = 4;
                        int offset = 0;
                        string echoFaceName = "";
                        if (i == 0)
                            echoFaceName = "EchoFaceX";
                        if (i == 1)
                            echoFaceName = "EchoFaceY";
                        if (i == 2)
                            echoFaceName = "EchoFaceH";

                        // Three channels are written per group: the resampled echo, the amplitude
                        // under the prefix with A added, and porosity with unit PHI_UNIT and one
                        // value per position.
                        string channelName = "_回波合成" + echoFaceName;
                        string unit = "1";
                        //重采样数据
                        WisMrProop.SetNewOrUpdateChanObjEntry(channelName,
                               unit,
                               dataType,
                               rstepth,
                               rstStepth,
                               rstspc,
                               NoE,
                               samCount);
                        // index was reset to 1 above, and the offset is 0 for every write in this
                        // loop.
                        WisMrProop.WriteChannelValue(channelName,
                                           rawEchoResample,
                                           resampleLen, offset, index);
                        //重采样数据振幅
                        channelName = "_回波合成A" + echoFaceName;
                        WisMrProop.SetNewOrUpdateChanObjEntry(channelName,
                               unit,
                               dataType,
                               rstepth,
                               rstStepth,
                               rstspc,
                               NoE,
                               samCount);
                        WisMrProop.WriteChannelValue(channelName,
                                           rawEchoAmpResample,
                                           resampleLen, offset, index);

                        //孔隙度数据
                        channelName = "_回波合成孔隙度" + echoFaceName;
                        unit = "PHI_UNIT";
                        WisMrProop.SetNewOrUpdateChanObjEntry(channelName,
                               unit,
                               dataType,
                               rstepth,
                               rstStepth,
                               rstspc,
                               1,
                               samCount);
                        WisMrProop.WriteChannelValue(channelName,
                                           rstF,
                                           samCount, offset, index);
                    }
                    // Progress advances as 20 + i/3 × 60, giving 20, 40 and 60, even when a group
                    // was skipped.
                    GlobalParameters.UpdateProcess("回波合成进度...", 20 + (int)((float)i / 3 * 60));
                }

                // Closing and reopening lets the copy below see the new synthesized channels,
                // which then go into CIFP the same way DataLoad copies its channels.
                WisMrProop.CloseFile();
                GlobalParameters.UpdateProcess("更新剖面参数...", 80);

                //打开文件
                WisMrProop = new WISOperater();
                WisMrProop.OpenFile(GlobalParameters.WisFile, WISOperater.swap);
                CifpOperater cfpOp = new CifpOperater();
                cfpOp.OpenFile(GlobalParameters.CifpFile, WISOperater.swap);
                //追加数据体
                Dictionary<string, LoggingDataType> dicchanTypes = WisMrProop.GetALLCurvesInfo();
                for (int a = 0; a < dicchanTypes.Count; a++)
                {
                    if (dicchanTypes.ElementAt(a).Value == LoggingDataType.Curve)
                    {
                        Bravitix.LoggingDataIO.ICurve spedCurve = WisMrProop.ReadCurve(dicchanTypes.Keys.ElementAt(a));

                        bool isWrite = cfpOp.WriteCurve(spedCurve);
                    }
                    else if (dicchanTypes.ElementAt(a).Value == LoggingDataType.Wave)
                    {
                        Bravitix.LoggingDataIO.IWave waveData = WisMrProop.ReadWave(dicchanTypes.Keys.ElementAt(a));
                        cfpOp.WriteWave(waveData);
                    }
                    // Progress is 80 + a/Count × 20, reaching just below 100 before the final
                    // report.
                    GlobalParameters.UpdateProcess("更新剖面参数...", 80 + (int)((float)a / (float)dicchanTypes.Count() * 20));
                }
                WisMrProop.CloseFile();
                cfpOp.CloseFile();

                //项目编辑信息更新				
                NMRProjectAnalysis.AddRuninfo();

                GlobalParameters.UpdateProcess("更新剖面参数...", 100);
                return bEchoFormIsOK;
			}
			else
			{
				//回波分析回写参数
				GlobalParameters.UpdateProcess("回波参数载入进度...", 10);
				WISOperater WisMrProop1 = new WISOperater();
			    EchoForm_Al eecoMrilcMulityForm = new EchoForm_Al();
				WisMrProop1.OpenFile(GlobalParameters.WisFile, WISOperater.swap);

				string Echostr ="";
				int Echostr_len = 0;
				// A length of 0 means no stored parameters, and a default MRILCEchoFormFacePar is
				// used instead.
				int len_echoform = WisMrProop1.ReadStream("MRILCEchoFormFacePar", ref Echostr, ref Echostr_len);
				if (len_echoform != 0)
				{
					XmlSerializer decodersEcho = new XmlSerializer(typeof(MRILCEchoFormFacePar));
					// The stored XML text is turned back into bytes with Encoding.Default so the
					// serializer can read it.
					MemoryStream stmEchoXmlStream = new MemoryStream(Encoding.Default.GetBytes(Echostr));
					eecoMrilcMulityForm.mrilcEchoFormFacePar = (MRILCEchoFormFacePar)decodersEcho.Deserialize(stmEchoXmlStream);
					stmEchoXmlStream.Close();
				}
				else
				{
					eecoMrilcMulityForm.mrilcEchoFormFacePar = new MRILCEchoFormFacePar();
				}
				WisMrProop1.CloseFile();

				GlobalParameters.UpdateProcess("回波参数载入进度...", 60);
				EchoForm_par.startechoI = eecoMrilcMulityForm.mrilcEchoFormFacePar.NoEsta;
				EchoForm_par.endechoI = eecoMrilcMulityForm.mrilcEchoFormFacePar.NoEend;
				EchoForm_par.phaselevel = eecoMrilcMulityForm.mrilcEchoFormFacePar.LevPha;
				EchoForm_par.echolevel = eecoMrilcMulityForm.mrilcEchoFormFacePar.LevStk;
				EchoForm_par.scalefactor = eecoMrilcMulityForm.mrilcEchoFormFacePar.Conv;
				// Writes the five values in the order the other branch parses them, so storing and
				// loading round-trip.
				System.IO.File.WriteAllText(GlobalParameters.ParaFile, EchoForm_par.GetParString());

				GlobalParameters.UpdateProcess("回波参数载入进度...", 100);
				return true;
			}
		}

		/// <summary>
		/// Creates the parameter holder so that both branches of RunEchoForm can assign its fields.
		/// </summary>
		public EchoForm()
		{
			EchoForm_par = new EchoForm_Par();
		}
	}

    //MRILC EchoForm参数
    public class EchoForm_Par
    {
        /// <summary>
        /// Both branches fill these public fields, and GetParString writes them out.
        /// </summary>
        public int startechoI;
        public int endechoI;
        public int echolevel;
        public int phaselevel;
        public float scalefactor;

        //获取参数
        public string GetParString()
        {
            // Writes start, end, phase level, echo level and scale, each followed by a CRLF line
            // end; for example, 1, 500, 2, 4 and 1.5 give "1\r\n500\r\n2\r\n4\r\n1.5\r\n".
            StringBuilder str = new StringBuilder();
            str.Append(startechoI.ToString() + "\r\n");
            str.Append(endechoI.ToString() + "\r\n");;
            str.Append(phaselevel.ToString() + "\r\n"); ;
            str.Append(echolevel.ToString() + "\r\n");
            str.Append(scalefactor.ToString() + "\r\n");
            return str.ToString();
        }

        /// <summary>
        /// Every field starts at zero until a branch of RunEchoForm sets it.
        /// </summary>
        public EchoForm_Par()
        {
            startechoI = 0;
            endechoI = 0;
            echolevel = 0;
            phaselevel = 0;
            scalefactor = 0.0f;
        }
    }
}
