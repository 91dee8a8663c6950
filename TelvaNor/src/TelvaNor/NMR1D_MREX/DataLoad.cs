/*
 * Loads NMR logging curves from an XTF file in one of two modes, chosen by
 * GlobalParameters.IsMulityProj. In the loading mode, the first line of the list file names the
 * XTF file and the remaining lines name the curves to take. Those curves go into a new WIS file,
 * together with the well description and system-code streams and any packet headers. MRExUnPackMD
 * then unpacks that WIS file in place, and every curve or wave channel it then holds is copied
 * into the CIFP output. In the other mode, one text record per XTF curve is written back over the
 * same list file, so the curves can be chosen before the next load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_MREX
{
    public class DataLoad
    {
        /// <summary>
        /// Two modes, chosen by GlobalParameters.IsMulityProj. One converts, unpacks and exports the curves
        /// named in the list file. The other rewrites that list file with every curve of the XTF
        /// file and its selection flag.
        /// </summary>
        public void RunDataLoad()
        {
            // Every failure in this branch is caught at the end, shown in a message box and
            // reported at progress 100.
            if (GlobalParameters.IsMulityProj)
            {
                //数据转换二进制
                try//将数据文件转成WIS格式WIS下载数据
                {
                    // The first line is the XTF path and each later line is one curve name, so a
                    // file holding only the path selects no curve.
                    string[] xtfselectallcurve = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);

                    string xtfFileName = xtfselectallcurve.First();

                    //选择XTF数据文件中曲线处理   

                    //选择曲线
                    List<string> CurveCh = new List<string>();
                    for (int k = 1; k < xtfselectallcurve.Length; k++)
                    {
                        CurveCh.Add(xtfselectallcurve[k]);
                    }

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21932), 10);

                    Bravitix.LoggingDataIO.XTFIO.XTFIO xtfIO = new Bravitix.LoggingDataIO.XTFIO.XTFIO();
                    // XTFScan must run after this init and before the curve list or the selection
                    // flags are used.
                    xtfIO.XTFWorkInit(xtfFileName);

                    Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater outputWrite = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
                    Bravitix.LoggingDataIO.WIS.WISOperater writeWIS = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    // The WIS file is created here and filled in the loop below. It is closed
                    // before the unpack step, which opens it again by path.
                    writeWIS.CreateFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));

                    // The CIFP file stays open through the unpack step and is closed only after
                    // the export loop at the end.
                    bool isOpenOutFile = outputWrite.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));

                    #region 将XTF中的多频率有效测量通道包类型，通道类型修正，如果是1维曲线则一个通道一个频率测量结果，用于波谱平滑的方便处理，如果是1维波谱则一个频率一排，

                    xtfIO.XTFScan();//扫描XTF文件


                    // The flags set from the configuration file are only a starting point. The
                    // loop below resets every curve to 0 and sets 1 only for the names in the list
                    // file, so the list file decides the selection.
                    xtfIO.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);

                    for (int i = 0; i < xtfIO.xtfCurveList.Length; i++)
                    {
                        xtfIO.xtfCurveList[i].IsSelect = 0;
                        // The match is an exact, case-sensitive string comparison, and duplicate
                        // names in the list have no extra effect.
                        if (CurveCh.Contains(xtfIO.xtfCurveList[i].Name))
                        {
                            xtfIO.xtfCurveList[i].IsSelect = 1;//修改曲线是否有效测量
                        }
                    }

                    int IsTransTo1DCurve = 1;

                    #endregion

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21932), 10);

                    // This must run before WellInfShow and DataSystemCode are read, because the
                    // two streams below are written from them.
                    xtfIO.GetDecodeCurveShowInf();
                    //写井和系统说明文件
                    int ByteCountWellShow = xtfIO.WellInfShow.Length;
                    writeWIS.WriteStream(HiddenStrings.HiddenString.Get(27172), xtfIO.WellInfShow, ByteCountWellShow, 1);
                    ByteCountWellShow = xtfIO.DataSystemCode.Length;
                    //写标记波谱计算所需的仪器探头频率脉冲等系统定义
                    writeWIS.WriteStream(HiddenStrings.HiddenString.Get(27192), xtfIO.DataSystemCode, ByteCountWellShow, 1);

                    // Only curves flagged 1 by the loop above get a WIS channel, and all other
                    // curves are skipped without progress updates.
                    for (int i = 0; i < xtfIO.NumOfCurve; i++)
                    {
                        if (xtfIO.xtfCurveList[i].IsSelect == 1)
                        {
                            string channelPropertyName = xtfIO.xtfCurveList[i].Name;
                            string channelPropertyUnit = xtfIO.xtfCurveList[i].Unit;
                            float channelPropertyStart = (float)xtfIO.xtfCurveList[i].IndexStart;
                            float channelPropertyEnd = (float)xtfIO.xtfCurveList[i].IndexEnd;
                            float channelPropertySpac = (float)xtfIO.xtfCurveList[i].IndexSpacing;
                            int channelPropertyCNumLev = xtfIO.xtfCurveList[i].NumLev;
                            int channelPropertyCDataNum = xtfIO.xtfCurveList[i].Samples;
                          
                         
                            if (IsTransTo1DCurve == 0)
                            {
                              
                                int channelPropertyCDataTypeCode = Bravitix.LoggingDataIO.NMRDataExchangeUtil.WisCodeFromXTF(xtfIO.xtfCurveList[i].TypeData);


                                writeWIS.SetNewOrUpdateChanObjEntry(channelPropertyName, channelPropertyUnit, channelPropertyCDataTypeCode, channelPropertyStart, channelPropertyEnd, channelPropertySpac, channelPropertyCDataNum, channelPropertyCNumLev);

                          

                                int byleneed = xtfIO.xtfCurveList[i].NumLev * xtfIO.xtfCurveList[i].Samples * Bravitix.LoggingDataIO.NMRDataExchangeUtil.LenOfXTFCode(xtfIO.xtfCurveList[i].TypeData);
                                byte[] curvaldata = new byte[byleneed];

                                xtfIO.GetCurveValueBytes(i, ref curvaldata, ref byleneed);

                                int dataPointStart = 0;
                                writeWIS.WriteChannelBytesToByteOffset(channelPropertyName, curvaldata, byleneed, dataPointStart);

                            }
                            else
                            { 
                                int channelPropertyCDataTypeCode = 4;
                                // Type code 4 is written as the channel data type, and the values
                                // are filled as floats by GetCurveFloatValue, NumLev × Samples of
                                // them.
                                writeWIS.SetNewOrUpdateChanObjEntry(channelPropertyName, channelPropertyUnit, channelPropertyCDataTypeCode, channelPropertyStart, channelPropertyEnd, channelPropertySpac, channelPropertyCDataNum, channelPropertyCNumLev);

                                // A curve with NumLev 500 and Samples 64 needs a buffer of 32000
                                // floats, written from data point 0.
                                int valcount = xtfIO.xtfCurveList[i].NumLev * xtfIO.xtfCurveList[i].Samples;
                                float[] curvaldata = new float[valcount];

                                xtfIO.GetCurveFloatValue(i, ref curvaldata, ref valcount);


                                int dataPointStart = 0;
                                writeWIS.WriteChannelValueToDataPointOffset(channelPropertyName, curvaldata, valcount, dataPointStart);
                            }

                            int curcountLen = 0;
                            byte[] ipcHeadloaddata;
                            // Packet header bytes are stored next to the curve as a stream named
                            // after it with the ".ipcHeadload" suffix. Nothing is written when the
                            // length comes back as 0.
                            xtfIO.GetPacketCurveHeaderBytes(i,out ipcHeadloaddata,out curcountLen);


                            if (curcountLen > 0)
                            {
                                string ipcHeadfilename = channelPropertyName + ".ipcHeadload";
                                writeWIS.WriteStreamBytes(ipcHeadfilename, ipcHeadloaddata, curcountLen, 2);
                            }
                            
                            // Progress runs from 10 up to just under 30 over the curve index. With
                            // 5 curves and i = 2, it is 10 + (2/5)·20 = 18.
                            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21944) + channelPropertyName, 10 + (int)(((float)i / (float)xtfIO.NumOfCurve) * (20)));

                        }
                    }
                    // Both the XTF reader and the WIS file are closed before the unpack step,
                    // which opens the WIS file on its own.
                    xtfIO.XTFWorkOver();
                    writeWIS.CloseFile();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27886), 31);

                    #region 测井数据解包处理

                    Bravitix.LoggingDataIO.XTFIO.MRExUnPackMD mrexpo = new Bravitix.LoggingDataIO.XTFIO.MRExUnPackMD();

                    // Source 1 lets the unpacker take its parameters from the WIS file. If the
                    // start fails, the method returns without exporting anything.
                    if (!mrexpo.WorkStart(GlobalParameters.WisFile, 1))
                    {
                        mrexpo.WorkOver();
                        return;
                    }


                    // int.Parse throws on a blank or non-numeric setting, and the catch block
                    // below then reports it.
                    mrexpo.mrexDePackAL.mrexDePackFacePar.NoSelectPackNameHeader = int.Parse(GlobalParameters.NoSelectPackNameHeader.Trim());
                    
                    // The result only chooses which progress message and percentage are shown. The
                    // export below runs in both cases.
                    if (mrexpo.UnpackProcess())
                    {
                        GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27894), 70);
                    }
                    else { GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27926), 100); }

                    mrexpo.WorkOver();

                    #endregion


                    #region 解包处理后CIFLog文件输出
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 70);

                    // A new operator reopens the WIS file, so the channel list read next includes
                    // what the unpack step left in the file.
                    writeWIS = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    writeWIS.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));

                    Dictionary<string, Bravitix.LoggingDataIO.LoggingDataType> dictAllCurName = writeWIS.GetALLCurvesInfo();

                    for (int i = 0; i < dictAllCurName.Count; i++)
                    {
                        // Only entries of type Curve or Wave are copied to CIFP, and other data
                        // types are skipped.
                        if (dictAllCurName.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Curve)
                        {
                            var linecurveread = writeWIS.ReadCurve(dictAllCurName.Keys.ElementAt(i));
                            bool outps1 = outputWrite.WriteCurve(linecurveread);
                        }
                        else if (dictAllCurName.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                        {
                            var waveread = writeWIS.ReadWave(dictAllCurName.Keys.ElementAt(i));
                            outputWrite.WriteWave(waveread);
                        }
                        // Export progress spans 70 up to just under 100. With 10 entries and i =
                        // 5, it is 70 + 0.5·30 = 85.
                        GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 70 + (int)(((float)i / (float)dictAllCurName.Count()) * (30)));
                    }
                    writeWIS.CloseFile();
                    outputWrite.CloseFile();

                    #endregion

                    // This runs only after both output files are closed.
                    NMRProjectAnalysis.AddRuninfo();//生成新的测量信息数据与清单数据

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 100);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27962), 100);
                }
            }
            else//导出数据处理参数，生成曲线选择文件
            {
                // The first line of the list file is taken as the XTF path, and an empty file
                // makes First() throw.
                string xtfFileName = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default).First();

                if (File.Exists(xtfFileName))
                {
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 10);

                    Bravitix.LoggingDataIO.XTFIO.XTFIO xtfIO = new Bravitix.LoggingDataIO.XTFIO.XTFIO();
                    xtfIO.XTFWorkInit(xtfFileName);
                    xtfIO.XTFScan();

                    // 曲线选择文件生成
                    xtfIO.SetCurveSelectFlagByFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 90);

                    StringBuilder sb = new StringBuilder();
                    // Each record is one line: the selection flag, name, unit, samples, index
                    // start, index end and spacing, joined by the same separator string.
                    for (int i = 0; i < xtfIO.NumOfCurve; i++)
                    {
                        sb.Append((xtfIO.xtfCurveList[i].IsSelect == 1).ToString() + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].Name + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].Unit + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].Samples + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].IndexStart + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].IndexEnd + HiddenStrings.HiddenString.Get(210));
                        sb.Append(xtfIO.xtfCurveList[i].IndexSpacing);
                        sb.Append(Environment.NewLine);
                    }
                    // The whole list file is replaced by these records.
                    File.WriteAllText(GlobalParameters.ParaFile, sb.ToString());

                    if (xtfIO != null) xtfIO.XTFWorkOver();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 100);
                }
                else
                {                  
                    // When the XTF file does not exist, only the LoadCurveOptionInfo message is
                    // reported, at 100, and nothing is written.
                    GlobalParameters.UpdateProcess(GlobalParameters.LoadCurveOptionInfo, 100);
                }
            }
        }


    }
}
