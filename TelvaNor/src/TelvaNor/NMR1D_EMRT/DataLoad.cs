using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CFFIO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_EMRT
{
    /// <summary>
    /// 数据上载: loads EMRT raw data from a CFF file.
    /// </summary>
    public class DataLoad
    {
        /// <summary>
        /// Two modes, chosen by GlobalParameters.IsMulityProj. One copies the curves named in the
        /// list file into the work file together with the raw echo description, then into the
        /// project file. The other rewrites the list file with every curve of the CFF file.
        /// </summary>
        public void RunDataLoad()
        {
            if (GlobalParameters.IsMulityProj)
            {
                try
                {
                    // The list file holds the CFF file path on its first line and one selected
                    // curve name on each following line.
                    string[] cffselectallcurve = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default);
                    string cffFileName = cffselectallcurve.First();

                    List<string> CurveCh = new List<string>();
                    for (int k = 1; k < cffselectallcurve.Length; k++)
                    {
                        CurveCh.Add(cffselectallcurve[k]);
                    }

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21932), 10);

                    CffIO cffIO = new CffIO();
                    cffIO.CffWorkInit(cffFileName);

                    WISOperater writeWIS = new WISOperater();
                    writeWIS.CreateFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
                    CffToWis(cffIO, CurveCh, writeWIS);

                    // Both files are closed before the work file is opened again for the copy.
                    cffIO.CffWorkOver();
                    writeWIS.CloseFile();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 70);

                    writeWIS = new WISOperater();
                    writeWIS.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
                    CifpOperater outputWrite = new CifpOperater();
                    outputWrite.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));

                    Dictionary<string, LoggingDataType> dictAllCurName = writeWIS.GetALLCurvesInfo();
                    for (int i = 0; i < dictAllCurName.Count; i++)
                    {
                        if (dictAllCurName.ElementAt(i).Value == LoggingDataType.Curve)
                        {
                            outputWrite.WriteCurve(writeWIS.ReadCurve(dictAllCurName.Keys.ElementAt(i)));
                        }
                        else if (dictAllCurName.ElementAt(i).Value == LoggingDataType.Wave)
                        {
                            outputWrite.WriteWave(writeWIS.ReadWave(dictAllCurName.Keys.ElementAt(i)));
                        }
                        GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 70 + (int)(((float)i / (float)dictAllCurName.Count) * 30));
                    }
                    writeWIS.CloseFile();
                    outputWrite.CloseFile();

                    NMRProjectAnalysis.AddRuninfo();

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27954), 100);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(27962), 100);
                }
            }
            else
            {
                // An empty list file throws here, as in the other loaders' list branch.
                string cffFileName = File.ReadAllLines(GlobalParameters.ParaFile, Encoding.Default).First();

                if (File.Exists(cffFileName))
                {
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 10);

                    CffIO cffIO = new CffIO();
                    cffIO.CffWorkInit(cffFileName);

                    // One line per curve: selection flag (every curve starts selected), name,
                    // unit, samples, index start, end and spacing.
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < cffIO.NumOfCurve; i++)
                    {
                        CFFCurve cffCurve = cffIO.cffCurveList[i];
                        float indexStart, indexEnd;
                        GetIndexRange(cffCurve, out indexStart, out indexEnd);
                        sb.Append(true.ToString() + ",");
                        sb.Append(cffCurve.Name + ",");
                        sb.Append(cffCurve.Unit + ",");
                        sb.Append((cffCurve.Dimension * cffCurve.NumPoint).ToString() + ",");
                        sb.Append(indexStart.ToString() + ",");
                        sb.Append(indexEnd.ToString() + ",");
                        sb.Append(cffCurve.LevelSpacing);
                        sb.Append(Environment.NewLine);
                    }
                    cffIO.CffWorkOver();
                    File.WriteAllText(GlobalParameters.ParaFile, sb.ToString());

                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21998), 100);
                }
                else
                {
                    GlobalParameters.UpdateProcess(GlobalParameters.LoadCurveOptionInfo, 100);
                }
            }
        }

        /// <summary>
        /// Writes the selected CFF curves as float channels (code 4) into the open work file and
        /// the raw echo description as the stream "RAWECHOCURVE" that NoiseRemoval and
        /// TimeDepthTransform read.
        /// </summary>
        public void CffToWis(CffIO cffIO, List<string> CurveCh, WISOperater writeWIS)
        {
            // Names the echo groups NMR_D01, NMR_D02 ... from the count of NMR_D curves.
            cffIO.SearchEchoName();

            for (int i = 0; i < cffIO.NumOfCurve; i++)
            {
                CFFCurve cffCurve = cffIO.cffCurveList[i];
                float[] curvaldata = new float[cffCurve.NumOfDataPoint];
                cffIO.GetCurveData(i, ref curvaldata);

                float indexStart, indexEnd;
                GetIndexRange(cffCurve, out indexStart, out indexEnd);

                // Te, Tw and frequency curves hold one value per group; the first sample is
                // taken. An echo curve gives its group's echo count.
                cffIO.GetEchoParaTeTw(i, curvaldata.Length > 0 ? curvaldata[0] : 0);
                for (int g = 0; g < cffIO.rawEchoCurve.NoG; g++)
                {
                    if (cffCurve.Name == cffIO.rawEchoCurve.Name[g])
                    {
                        cffIO.rawEchoCurve.TopIndex[g] = indexStart;
                        cffIO.rawEchoCurve.BotIndex[g] = indexEnd;
                        cffIO.rawEchoCurve.SpaceIndex[g] = cffCurve.LevelSpacing;
                        cffIO.rawEchoCurve.NumLev[g] = cffCurve.NumLev;
                    }
                }

                if (CurveCh.Contains(cffCurve.Name))
                {
                    writeWIS.SetNewOrUpdateChanObjEntry(cffCurve.Name, cffCurve.Unit, 4, indexStart, indexEnd, cffCurve.LevelSpacing, cffCurve.Dimension * cffCurve.NumPoint, cffCurve.NumLev);
                    writeWIS.WriteChannelValueToDataPointOffset(cffCurve.Name, curvaldata, curvaldata.Length, 0);
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(21944) + cffCurve.Name, 10 + (int)(((float)i / (float)cffIO.NumOfCurve) * 50));
                }
            }
            cffIO.SetDefalutSpectEchoGroupFlag();

            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(RawEchoCurve));
            xmlSerializer.Serialize(memoryStream, cffIO.rawEchoCurve);
            StreamReader streamReader = new StreamReader(memoryStream);
            // Serialize leaves the stream at its end, so it is rewound before the XML is read.
            streamReader.BaseStream.Position = 0L;
            string text = streamReader.ReadToEnd();
            streamReader.Close();
            writeWIS.WriteStream("RAWECHOCURVE", text, text.Length, 1);
        }

        /// <summary>
        /// Depth-logged curves (interrupt mode 0 or 1) are indexed by depth, the others by time.
        /// </summary>
        private static void GetIndexRange(CFFCurve cffCurve, out float indexStart, out float indexEnd)
        {
            if (cffCurve.InterruptMode == 0 || cffCurve.InterruptMode == 1)
            {
                indexStart = cffCurve.DepthStart;
                indexEnd = cffCurve.DepthEnd;
            }
            else
            {
                indexStart = cffCurve.TimeStart;
                indexEnd = cffCurve.TimeEnd;
            }
        }
    }
}
