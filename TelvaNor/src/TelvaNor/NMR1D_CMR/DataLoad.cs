/*
 * Moves NMR logging data between a DLIS file and the working files, in a direction chosen by a
 * global flag. In the loading direction, the parameter file gives the DLIS path on its first line
 * and the wanted curve names after it. The selected channels are decoded, put into
 * depth-increasing order and written with the CMR parameter string to a newly created WIS file,
 * and every curve and wave in that WIS file is then copied into the CIFP file. In the other
 * direction, the DLIS channels of every frame are listed as delimited text that replaces the
 * parameter file. Progress goes out through GlobalParameters.UpdateProcess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bravitix;
using TelvaNor.Utillib;

namespace TelvaNor.NMR1D_CMR
{
    /// <summary>
    /// Converts in one of two directions chosen by GlobalParameters.IsMulityProj: interchange file into the
    /// WIS and CIFLog working files, or a channel listing of the interchange file written back as
    /// text.
    /// </summary>
    public class DataLoad
    {

        public void RunDataLoad()
        {
            if (GlobalParameters.IsMulityProj)
            {
                try
                {
                    // The first line must hold the input path; an empty file makes First throw,
                    // and like any failure in this branch it ends in the message box of the catch
                    // below.
                    string[] curvelisttmp = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
                    string filename = curvelisttmp.First();
                    
                    List<string> curvelist = new List<string>();
                    for(int i = 1;i<curvelisttmp.Length;i++){
                        curvelist.Add(curvelisttmp[i]);
                    }

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21932), 10f);


                    Bravitix.LoggingDataIO.DLIS.DlisIO dlsfile = new Bravitix.LoggingDataIO.DLIS.DlisIO();
                    dlsfile.DlisWorkInit(filename);

                    Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater workfile = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();//CIFLOG工作中临时使用的文件类对象 

                    Bravitix.LoggingDataIO.WIS.WISOperater workfilems = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    // CreateFile makes a new WIS file at GlobalParameters.WisFile for this run,
                    // while the CIFP file below is opened rather than created.
                    workfilems.CreateFile(GlobalParameters.WisFile, "CIFLog");

                    bool retb = workfile.OpenFile(GlobalParameters.CifpFile, "CIFLog");

                    // Only the first logical file in the DLIS is scanned and decoded.
                    dlsfile.NoLogicalFileNow = 1;
                    dlsfile.DlisWellSiteInfScan();
                    dlsfile.SetCurveAndParamsSelectFlagByDefaultFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);


                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Bravitix.LoggingDataIO.DLIS.Parameter[]));
                    ser.Serialize(ms, dlsfile.parameterList);

                    System.IO.StreamReader sr = new System.IO.StreamReader(ms);
                    sr.BaseStream.Position = 0;
                    string xmlstr = sr.ReadToEnd();
                    sr.Close();
                    int xmllength = xmlstr.Length;
                    // The path is relative, so the parameter and channel lists are dumped as XML
                    // into the current working directory.
                    System.IO.File.WriteAllText("RDS_DLIS_Paramlist.xml", xmlstr, Encoding.Default);

                    System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
                    System.Xml.Serialization.XmlSerializer ser2 = new System.Xml.Serialization.XmlSerializer(typeof(Bravitix.LoggingDataIO.DLIS.Channel[]));
                    ser2.Serialize(ms2, dlsfile.channelList);

                    System.IO.StreamReader sr2 = new System.IO.StreamReader(ms2);
                    sr2.BaseStream.Position = 0;
                    xmlstr = sr2.ReadToEnd();
                    sr.Close();
                    xmllength = xmlstr.Length;
                    System.IO.File.WriteAllText("RDS_DLIS_Chlist.xml", xmlstr, Encoding.Default);

                    // All channels of the first frame are deselected first, so only the names from
                    // the parameter file get decoded.
                    for (int i = 0; i < dlsfile.frameList[0].NumOfChannels; i++)
                    {
                        dlsfile.frameList[0].IsChannel[i] = 0;
                    }

                    for (int i = 0; i < curvelist.Count; i++)
                    {
                        dlsfile.SetDlisDecodeChannelByCurveName(curvelist[i]);
                    }

                    // Decoding is set up only after the channel selection is final.
                    dlsfile.DlisDataDecodeInit();

                    string wellparastr = dlsfile.CMRParaStr;
                    int xmllength2 = wellparastr.Length;
                    // This "CMRParams" stream is what CMREchoFormMD.EchoFormProcessMD later reads
                    // and parses.
                    workfilems.WriteStream("CMRParams", wellparastr, xmllength2, 1);

                    for (int i = 0; i < dlsfile.NumOfDlisDecodeChannel; i++)
                    {
                        // Decoded channel names carry a separator constant, and the curve name is
                        // the part before it. A name without the separator gives IndexOf -1, so
                        // Substring throws and the catch below reports it.
                        int newindex = dlsfile.decodeChannelList[i].Name.IndexOf(Constants.CMRECHOSEPCHANSTR, 0);
                        string curvename = dlsfile.decodeChannelList[i].Name.Substring(0, newindex);
                        string curveunit = dlsfile.decodeChannelList[i].Units;
                        //根据Index单位决定实测间距的单位
                        double unit_factor = Bravitix.LoggingDataIO.NMRDataExchangeUtil.MeterUnitFactor(dlsfile.decodeChannelList[i].IndexUnit);

                        int dataorder = 4;

                        float intercal = 1;//Index增减方向识别标志，大于等于0为增加方向
                        // Spacing is converted to meters, and its sign sets the direction. For
                        // example, a spacing of -0.1 with factor 1 gives intercal -1 and cs_index
                        // 0.1, so the stored step is non-negative.
                        float cs_index = (float)(dlsfile.decodeChannelList[i].Spacing * unit_factor);
                        if (cs_index < 0)
                            intercal = -1;
                        cs_index *= intercal;

                        float cs_start;  //Index起点值即最小值
                        float cs_end;//Index终点值即最大值
                        // For a decreasing index the two ends are swapped, so cs_start takes
                        // IndexMax and cs_end takes IndexMin.
                        if (intercal > 0)
                        {
                            cs_start = (float)(dlsfile.decodeChannelList[i].IndexMin * unit_factor);
                            cs_end = (float)(dlsfile.decodeChannelList[i].IndexMax * unit_factor);
                        }
                        else
                        {
                            cs_end = (float)(dlsfile.decodeChannelList[i].IndexMin * unit_factor);
                            cs_start =(float)( dlsfile.decodeChannelList[i].IndexMax * unit_factor);
                        }

                        //计算实际点数
                        int cs_valuenum; //值个数(NumLev)

                        cs_valuenum = dlsfile.decodeChannelList[i].NumLev;

                        int pertime = dlsfile.decodeChannelList[i].Samples; ;//每个层级记录数


                        //写入通道信息
                        workfilems.SetNewOrUpdateChanObjEntry(curvename, curveunit, dataorder, cs_start, cs_end, cs_index, pertime, cs_valuenum);

                        // Each level holds pertime samples, so 1000 levels of 60 samples need
                        // 60000 floats; datalen is passed by reference and may be changed by the
                        // read.
                        int datalen = cs_valuenum * pertime;

                        float[] chanValue = new float[ datalen];
                        dlsfile.GetDlisFrameChannelDataValue(i, ref chanValue, ref datalen);
                        
                        //如果CCW，需要将数据倒过来；CIFLog要求，wis中数据必须先是最小深度层开始
                        int singleall = pertime;
                        float valuetmp;
                        // Swaps whole levels, each a block of pertime values, pairing level j with
                        // level cs_valuenum-1-j for every j below half the count. With 5 levels,
                        // 0↔4 and 1↔3 swap and level 2 stays in place.
                        int CCWIntLev1 = cs_valuenum / 2;
                        if (intercal < 0)
                        {
                            for (int j = 0; j < CCWIntLev1; j++)
                            {
                                for (int k = 0; k < singleall; k++)
                                {
                                    valuetmp = chanValue[k + j * singleall];
                                    chanValue[k + j * singleall] = chanValue[k + (cs_valuenum - 1 - j) * singleall];
                                    chanValue[k + (cs_valuenum - 1 - j) * singleall] = valuetmp;
                                }
                            }
                        }

                        // Decoding progress runs from 10 toward 50: channel 2 of 4 reports 10 +
                        // 2/4 × 40 = 30.
                        GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21944) + curvename, 10 + (int)(((float)(i) / (float)(dlsfile.NumOfDlisDecodeChannel)) * 40f));
                        

                        workfilems.WriteChannelValueToDataPointOffset(curvename, chanValue, datalen, 0);

                    }
                    // The WIS file is closed and then reopened, so the copy below reads back what
                    // was just written.
                    workfilems.CloseFile();
                    dlsfile.DlisWorkOver();





                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21976), 50f);

                    //从WIS读数据到CIFLog
                    workfilems = new Bravitix.LoggingDataIO.WIS.WISOperater();
                    workfilems.OpenFile(GlobalParameters.WisFile, "CIFLog");

                    //读曲线列表

                    Dictionary<string, Bravitix.LoggingDataIO.LoggingDataType> curvelist_wis = workfilems.GetALLCurvesInfo();



                    // Each dictionary entry is reached through ElementAt in enumeration order.
                    // Entries that are neither curves nor waves are skipped but still counted for
                    // progress.
                    for (int i = 0; i < curvelist_wis .Count ; i++)
                    {
                        if (curvelist_wis.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Curve)
                        {
                            Bravitix.LoggingDataIO.ICurve tmpcur_wis = workfilems.ReadCurve (curvelist_wis.ElementAt(i).Key);
                            bool retb_cif = workfile.WriteCurve(tmpcur_wis);
                        }
                        else if (curvelist_wis.ElementAt(i).Value == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                        {
                            Bravitix.LoggingDataIO.IWave tmpwav_wis = workfilems.ReadWave(curvelist_wis.ElementAt(i).Key);
                            workfile.WriteWave(tmpwav_wis);
                        }
                        // Copy progress goes from 49 up to just under 99, and 100 is reported once
                        // both files are closed.
                        GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21976), 49 + (int)(((float)(i) / (float)(curvelist_wis.Count())) * 50f));

                    }



                    workfilems.CloseFile();

                    Bravitix.LoggingDataIO.ICurve incurve = workfile.ReadCurve(HiddenStrings.HiddenString.Get(21988));

                    workfile.CloseFile();

                    // Run information is added only after both files are closed.
                    Global.NMRProjectAnalysis.AddRuninfo();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21976), 100f);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
            else//CIFlog到DLIS转换
            {
                // This branch has no try block, so a missing or empty parameter file throws to the
                // caller.
                string filename = System.IO.File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default).First();

                if (System.IO.File.Exists(filename) == true)
                {


                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 10f);



                    Bravitix.LoggingDataIO.DLIS.DlisIO outdlsfile = new Bravitix.LoggingDataIO.DLIS.DlisIO();
                    outdlsfile.DlisWorkInit(filename);
                    outdlsfile.NoLogicalFileNow = 1;
                    outdlsfile.DlisWellSiteInfScan();



                    outdlsfile.SetCurveAndParamsSelectFlagByDefaultFile(GlobalParameters.NMRXTFCurvesSelConfigurationFile);


                



                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 90f);

                    //写textfile                
                    System.Text.StringBuilder textline = new StringBuilder();


                    for (int i = 0; i < outdlsfile.NumOfFrame; i++)
                    {
                        for (int j = 0; j < outdlsfile.frameList[i].NumOfChannels; j++)
                        {

                            // Each channel of each frame becomes one line. The fields are the
                            // selection flag as True or False, the name up to its first dot, units
                            // and the first element, followed by index minimum, maximum and
                            // spacing scaled to meters, joined by the CSV separator constant.
                            textline.Append(((outdlsfile.frameList[i].IsChannel[j] == 1)).ToString() + Constants.CONST_SPLIT_SYM_CSV); //判断是否CHANNELS中的通道;1:true
                            textline.Append(outdlsfile.channelList[outdlsfile.frameList[i].ChannelNo[j]].Name.Split('.')[0] + Constants.CONST_SPLIT_SYM_CSV);
                            textline.Append(outdlsfile.channelList[outdlsfile.frameList[i].ChannelNo[j]].Units + Constants.CONST_SPLIT_SYM_CSV);
                            textline.Append(outdlsfile.channelList[outdlsfile.frameList[i].ChannelNo[j]].Element[0] + Constants.CONST_SPLIT_SYM_CSV);

                            //根据Index单位决定实测间距的单位
                            double unit_factor = Bravitix.LoggingDataIO.NMRDataExchangeUtil.MeterUnitFactor(outdlsfile.frameList[0].IndexUnit);
                            textline.Append((outdlsfile.frameList[i].IndexMin*unit_factor).ToString() + Constants.CONST_SPLIT_SYM_CSV);
                            textline.Append((outdlsfile.frameList[i].IndexMax*unit_factor).ToString() + Constants.CONST_SPLIT_SYM_CSV);
                            textline.Append(outdlsfile.frameList[i].Spacing * unit_factor);
                            textline.Append(System.Environment.NewLine);
                        }
                    }
                    // The listing overwrites the parameter file that supplied the DLIS path, using
                    // WriteAllText's default UTF-8 encoding rather than the Encoding.Default used
                    // to read it.
                    System.IO.File.WriteAllText(GlobalParameters.ParaFile, textline.ToString ());


                    if (outdlsfile != null) outdlsfile.DlisWorkOver();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 100f);
                }
                else
                {

                    // If the named DLIS file does not exist, only the LoadCurveOptionInfo message
                    // is reported, at 100.
                    GlobalParameters.UpdateProcess(GlobalParameters.LoadCurveOptionInfo, 100f);
                }
            }
        }

    }
}
