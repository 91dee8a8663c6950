/*
 * Runs the echo processing step on a WIS file. WorkStart must come first: it opens the file and
 * loads the processing parameters, either from the file's XML parameter stream or as defaults.
 * MRExEchoFormPrecess writes those parameters back to the file. It then reads the raw echo
 * description and, for each valid group, reads two echo channels and processes them into three
 * output channels, whose names it collects. WorkOver closes the file.
 */
using System.Collections.Generic;
using System.Text;

using Bravitix.LoggingDataIO;

using Bravitix.LoggingDataIO.XTFIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;


using Bravitix.LoggingDataIO.WIS;

namespace TelvaNor.NMR1D_MREX
{
    public class MRExEchoFormMD
    {

         Bravitix.LoggingDataIO.WIS.WISOperater WISOp;
        /// <summary>
        /// Holds the parameters and the raw echo description that the processing call below reads
        /// and fills.
        /// </summary>
        public MREXEchoForm mrexEchoFormAL;

        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            WISOp = new Bravitix.LoggingDataIO.WIS.WISOperater();
            WISOp.OpenFile(WorkFileName, HiddenStrings.HiddenString.Get(14330));
            mrexEchoFormAL = new MREXEchoForm();
            string parstr = "";
            int parstrcount = 0;
            // The return value is tested below: 0 means the parameter stream gave nothing.
            int parstrink = WISOp.ReadStream(HiddenStrings.HiddenString.Get(22010), ref parstr, ref parstrcount);//参数字段
            // Stored parameters are used only when ParamSource is 1 and the stream was read. Any
            // other value gives fresh default parameters.
            if ((ParamSource == 1) && parstrink != 0)//只读
            {
                System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(MREXEchoFormFacePar));
                System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(parstr));
                mrexEchoFormAL.mrexEchoFormFacePar = (MREXEchoFormFacePar)(xmlserializer.Deserialize(ms));
                ms.Close();
            }
            else
            {
                mrexEchoFormAL.mrexEchoFormFacePar = new MREXEchoFormFacePar();
            }

            return true;
        }
        public bool MRExEchoFormPrecess(List<string> curvelist)
        {
            // The caller's list is emptied first, so it holds only channels written by this call,
            // even when the method returns false partway.
            curvelist.Clear();
            bool returnv = true;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(MREXEchoFormFacePar));
            // The current parameters are saved into the parameter stream before any processing, so
            // this happens even when a later step fails.
            xmlserializer.Serialize(ms, mrexEchoFormAL.mrexEchoFormFacePar);
            System.IO.StreamReader sr = new System.IO.StreamReader(ms);
            // The stream is rewound after Serialize, so ReadToEnd reads the XML from the start.
            sr.BaseStream.Position = 0;
            string rStr = sr.ReadToEnd();
            sr.Close();
            // The length given to WriteStream is the string's character count.
            int count = rStr.Length;
            int bytesOut2 = WISOp.WriteStream(HiddenStrings.HiddenString.Get(22010), rStr, count, 1);

            int Incount = WISOp.ReadStream(HiddenStrings.HiddenString.Get(27970), ref rStr, ref count);
            // Without the raw echo description there are no groups to process, and the method
            // returns false.
            if (!(Incount > 0))
            {
                return false;
            }
            System.Xml.Serialization.XmlSerializer xmlserializer2 = new System.Xml.Serialization.XmlSerializer(typeof(Bravitix.LoggingDataIO.RawEchoCurve));
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(rStr));
            mrexEchoFormAL.rawEchoCurve = (Bravitix.LoggingDataIO.RawEchoCurve)(xmlserializer2.Deserialize(ms2));
            ms2.Close();

            //根据探头参数计算 波谱平滑所需 分步平滑设置
            mrexEchoFormAL.MREXSetSteakLevelPara();

            for (int i = 0; i < mrexEchoFormAL.rawEchoCurve.NoG; i++)
            {
                // Only groups whose IsPackOk entry is 1 are processed and get output channels.
                if (mrexEchoFormAL.rawEchoCurve.IsPackOk[i] == 1)//1 数据真实有效
                {
                    string inchanelName = HiddenStrings.HiddenString.Get(22102) + mrexEchoFormAL.rawEchoCurve.NameNo[i];
                    string inchanelName2 = HiddenStrings.HiddenString.Get(22110) + mrexEchoFormAL.rawEchoCurve.NameNo[i];
                    float indexstartv;
                    float indexendv;
                    float indexspav;
                    int ndeps;
                    int necho;
                    int rc = WISOp.GetChannelAttr(inchanelName, out indexstartv, out indexendv, out indexspav, out ndeps, out necho);

                    // A group whose input channel is missing stops the whole run with false.
                    // Channels from groups already written stay in the file and in curvelist.
                    if (!(rc > 0))
                    {
                        return false;
                    }
                   

                    int ne = mrexEchoFormAL.rawEchoCurve.NoE[i];
                    // Input buffers hold ndeps × necho values and output buffers necho × ne. With
                    // ndeps 500, necho 200 and ne 64, that is 100000 and 12800.
                    int icount = ndeps * necho;
                    int ocount = necho * ne;

                    int start = 0;

                    float[] echoarraydata_out_x = new float[icount];
                    float[] echoarraydata_out_y = new float[icount];
                    float[] real_out = new float[ocount];
                    float[] imaginary_out = new float[ocount];
                    float[] singlestepshownoise = new float[necho];

                    int dataPointStart = 1;
                    WISOp.ReadChannelValue(inchanelName, dataPointStart, necho, ref echoarraydata_out_x, ref start);
                    WISOp.ReadChannelValue(inchanelName2, dataPointStart, necho, ref echoarraydata_out_y, ref start);

                    #region 磁共振数据去坏点干扰波谱平滑 单组数据处理函数(包含回波去坏点，矫正，噪声计算，FFT,分布平滑,输出)

                    // Takes the two echo arrays and fills the real and imaginary outputs, plus one
                    // noise value per necho entry.
                    mrexEchoFormAL.mrexSingleGroupEchoForm(i, echoarraydata_out_x, echoarraydata_out_y, ne, ndeps, necho, ref singlestepshownoise, ref real_out, ref imaginary_out);

                    #endregion


                    #region 分布输出，结果写入文件

                    int channelPropertyCDataTypeCode = 4;

                    int start1D = 0;
                  
                    string inchanelName1 = HiddenStrings.HiddenString.Get(22138) + mrexEchoFormAL.rawEchoCurve.NameNo[i];
                    string inchanelUnit = HiddenStrings.HiddenString.Get(1322);
                    // The output channels keep the input channel's index start, end and spacing.
                    // ne is passed as samples and necho as level count, so the sizes match ocount.
                    WISOp.SetNewOrUpdateChanObjEntry(inchanelName1, inchanelUnit, channelPropertyCDataTypeCode, indexstartv, indexendv, indexspav, ne, necho);
                    WISOp.WriteChannelValue(inchanelName1, real_out, ocount, start1D, dataPointStart);
                    curvelist.Add(inchanelName1);

                    string inchanelName3 = HiddenStrings.HiddenString.Get(22146) + mrexEchoFormAL.rawEchoCurve.NameNo[i];
                    WISOp.SetNewOrUpdateChanObjEntry(inchanelName3, inchanelUnit, channelPropertyCDataTypeCode, indexstartv, indexendv, indexspav, ne, necho);
                    WISOp.WriteChannelValue(inchanelName3, imaginary_out, ocount, start1D, dataPointStart);
                    curvelist.Add(inchanelName3);

                    string pulsequencyflag = HiddenStrings.HiddenString.Get(27278) + mrexEchoFormAL.rawEchoCurve.NameNo[i];
                    inchanelUnit = HiddenStrings.HiddenString.Get(27292);
                    // The noise channel is written with 1 sample per level, so necho values fill
                    // it.
                    WISOp.SetNewOrUpdateChanObjEntry(pulsequencyflag, inchanelUnit, channelPropertyCDataTypeCode, indexstartv, indexendv, indexspav, (int)1, necho);
                    WISOp.WriteChannelValue(pulsequencyflag, singlestepshownoise, necho, start1D, dataPointStart);
                    curvelist.Add(pulsequencyflag);

                    #endregion
                }
            }
            return returnv;

        }
        public void WorkOver()
        {
            // Safe to call before WorkStart, since the file is closed only when it was opened.
            if (WISOp != null) WISOp.CloseFile();
        }

    }
}
