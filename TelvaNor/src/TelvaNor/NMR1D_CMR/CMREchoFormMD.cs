/*
 * Runs one batch pass of the CMR echo processing against a single WIS file. WorkStart opens the
 * file and loads either the saved form parameters or fresh defaults. EchoFormProcessMD then saves
 * those parameters back, gets the acquisition settings from the "CMRParams" stream or from the
 * user, reads the FACE1, FACE1_EAST and PARAMETER_A05 channels, hands them to CMREchoForm for
 * processing and writes the result channels. WorkOver closes the file. The calls must come in that
 * order, because the file handle and the CMREchoForm object are both created in WorkStart and
 * shared through fields.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_CMR
{
    //刻度串法测井项目中批量处理回波串部分用到的方法类
    public class CMREchoFormMD
    {
        
        /// <summary>
        /// Open WIS file shared by all three methods; it stays null until WorkStart runs, which is
        /// what WorkOver checks before closing.
        /// </summary>
        Bravitix.LoggingDataIO.WIS.WISOperater inwisfile;
        /// <summary>
        /// Recreated by every WorkStart and possibly swapped for the dialog's object in
        /// EchoFormProcessMD, so a reference taken earlier may no longer be the one in use.
        /// </summary>
        public CMREchoForm cmrEchoFormAL;	//界面参数设置对象

        //设置文件名或数据名，设置处理参数来源(0自动获得还是1从WORK_COORD_POINTS中获得)
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            //外部操作的CIF Log文件对象              
            inwisfile = new Bravitix.LoggingDataIO.WIS.WISOperater();
            inwisfile.OpenFile(WorkFileName, "CIFLog");

            //界面参数设置对象
            cmrEchoFormAL = new CMREchoForm();




            string xmlstr = "";
            int xmllength = 0;
            // A non-zero return is taken as the stream having been found; with ParamSource 0, or
            // when nothing was read, fresh defaults are used instead.
            int retvalue = inwisfile.ReadStream("CMREchoFormFacePar", ref xmlstr, ref xmllength);
            if ((ParamSource == 1) && (retvalue != 0))
            {
                //读入上次的数据到cmrEchoFormAL.CMREcoFormPars结构
                System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(CMREchoFormFacePar));

                // The stored text is turned into bytes with the system default code page before
                // the serializer reads it; malformed XML makes Deserialize throw, and nothing here
                // catches it.
                System.IO.MemoryStream ims = new System.IO.MemoryStream(Encoding.Default.GetBytes(xmlstr));
                cmrEchoFormAL.cmrEchoFormFacePar = (CMREchoFormFacePar)xmlserializer.Deserialize(ims);
                ims.Close();
            }
            else
            {
                //新建值
                cmrEchoFormAL.cmrEchoFormFacePar = new CMREchoFormFacePar();
            }

            // No result from OpenFile or ReadStream changes the return value; problems surface
            // only as exceptions.
            return true;
        }

        public void EchoFormProcessMD(List<string> curvelist)
        {
            //处理输入参数并设过去
            curvelist.Clear();
            // Saving the current form parameters first means a later WorkStart with ParamSource 1
            // finds them under the same stream name.
            System.IO.MemoryStream wms = new System.IO.MemoryStream();
            System.Xml.Serialization.XmlSerializer xmlserializer = new System.Xml.Serialization.XmlSerializer(typeof(CMREchoFormFacePar));
            xmlserializer.Serialize(wms, cmrEchoFormAL.cmrEchoFormFacePar);


            System.IO.StreamReader sr = new System.IO.StreamReader(wms);
            sr.BaseStream.Position = 0;
            string wmsstr = sr.ReadToEnd();
            sr.Close();
            int strlen = wmsstr.Length;
            int num = inwisfile.WriteStream("CMREchoFormFacePar", wmsstr, strlen, 1);




            // wmsstr is reused here: ReadStream overwrites it with the acquisition parameter text
            // that the loader stored under "CMRParams".
            inwisfile.ReadStream("CMRParams", ref wmsstr, ref strlen);
            if (!cmrEchoFormAL.GetEchoCMRPara(wmsstr))
            {
                MessageBox.Show(HiddenStrings.HiddenString.Get(42088));

                // When that text cannot be parsed, the user is asked for the settings; closing the
                // dialog without setting them falls back to the fixed two-group defaults below.
                UserParsSeter tmpuserparseter = new UserParsSeter(cmrEchoFormAL);
                tmpuserparseter.ShowDialog();
                if (tmpuserparseter.isuserset ==false)
                {
                    // Defaults are two echo groups, 3000 echoes and then 30, both with 0.2 echo
                    // spacing and with the wait times listed in Tw.
                    cmrEchoFormAL.NoG = 2;
                    int[] NoE = { 3000, 30 };
                    cmrEchoFormAL.NoE = NoE;
                    float[] Te = { (float)0.2, (float)0.2 };
                    cmrEchoFormAL.Te = Te;
                    float[] Tw = { (float)8305.362, (float)20.0 };
                    cmrEchoFormAL.Tw = Tw;
                }
                else
                {
                    // Accepting the dialog replaces the whole object, including whatever face
                    // parameters it carries.
                    cmrEchoFormAL = tmpuserparseter.cmrEchoFormAL;
                }
            }
             
            //通道属性值
            float cs_start;  //值起始值即最小值
            float cs_end;  //值终止值即最大值
            float cs_index; //测井间距
            int cs_valuenum; 
            int ab_pertime;            //每个层级记录数

            // FACE1 supplies the depth grid (start, end, step, level count) that every output
            // channel below reuses.
            int ok_num = inwisfile.GetChannelAttr("FACE1", out cs_start, out cs_end, out cs_index, out ab_pertime, out cs_valuenum);
            cmrEchoFormAL.CMROutStandEchoCurveSet();
            cmrEchoFormAL.echoCurvePar.topDep = cs_start;
            cmrEchoFormAL.echoCurvePar.botDep = cs_end;
            cmrEchoFormAL.echoCurvePar.rLev = cs_index;
            cmrEchoFormAL.echoCurvePar.NumLev = cs_valuenum;

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The standard echo curve description is stored as XML under "EchoStandCurve" next to
            // the data channels.
            System.Xml.Serialization.XmlSerializer ser1 = new System.Xml.Serialization.XmlSerializer(typeof(Bravitix.LoggingDataIO.StandEchoCurve));
            ser1.Serialize(ms, cmrEchoFormAL.echoCurvePar);
            System.IO.StreamReader sr1 = new System.IO.StreamReader(ms);
            sr1.BaseStream.Position = 0;
            wmsstr = sr1.ReadToEnd();
            sr1.Close();
            strlen = wmsstr.Length;
            inwisfile.WriteStream("EchoStandCurve", wmsstr, strlen, 1);






            // Input buffers hold levels × samples per level, and the peak buffers hold levels ×
            // echoes in the group. For example, 500 levels with NoE[0] = 3000 give 1,500,000
            // floats; the second peak buffer stays empty unless NoG > 1.
            int datalen = cs_valuenum * ab_pertime;
            float[] chanvalue = new float[datalen];
            float[] chanvalue_east = new float[datalen];
            float[] pardepth = new float[cs_valuenum];
            int ab_num = cs_valuenum * cmrEchoFormAL.echoCurvePar.NoE[0];
            int ab_num2 = 0;
            if (cmrEchoFormAL.echoCurvePar.NoG> 1) ab_num2 = cs_valuenum * cmrEchoFormAL.echoCurvePar.NoE[1];
            float[] ab_FACE1 = new float[cs_valuenum];
            float[] ab_FACE2 = new float[cs_valuenum];
            float[] ab_PEAK1 = new float[ab_num];
            float[] ab_PEAK2 = new float[ab_num2];

            // Reading starts at level 1 and covers all cs_valuenum levels of each channel.
            int chanattrstartnum = 1;
            int wisdatastartnum = 0;//WIS开始深度


            //读数据
            ok_num = inwisfile.ReadChannelValue("FACE1", chanattrstartnum, cs_valuenum, ref chanvalue, ref wisdatastartnum);
            ok_num = inwisfile.ReadChannelValue("FACE1_EAST", chanattrstartnum, cs_valuenum, ref chanvalue_east, ref wisdatastartnum);            
            ok_num = inwisfile.ReadChannelValue("PARAMETER_A05", chanattrstartnum, cs_valuenum, ref pardepth, ref wisdatastartnum);



            cmrEchoFormAL.CMREchoFormProcess(chanvalue, chanvalue_east, pardepth, cs_valuenum, ref ab_FACE1, ref ab_FACE2, ref ab_PEAK1, ref ab_PEAK2);

            //写入输出通道到WIS
            int perwisdtnum = 4;
            // Result channels share FACE1's depth grid: FACE1_RS has one value per level, FACE1_ZD
            // has NoE[0] values per level, and all are written from offset 0.
            inwisfile.SetNewOrUpdateChanObjEntry("FACE1_RS", "", perwisdtnum, cs_start, cs_end, cs_index, 1, cs_valuenum);


            int perzdnum = cmrEchoFormAL.echoCurvePar.NoE[0]; 
            inwisfile.SetNewOrUpdateChanObjEntry("FACE1_ZD", "", perwisdtnum, cs_start, cs_end, cs_index, perzdnum, cs_valuenum);
            inwisfile.WriteChannelValueToDataPointOffset("FACE1_RS", ab_FACE1, cs_valuenum, 0);
            inwisfile.WriteChannelValueToDataPointOffset("FACE1_ZD", ab_PEAK1, ab_num, 0);
            // The names written are reported back to the caller through curvelist, which was
            // cleared at the top.
            curvelist.Add("FACE1_RS");
            curvelist.Add("FACE1_ZD");
            // The east-face outputs are made only for a second echo group, matching the buffer
            // sizing above.
            if (cmrEchoFormAL.echoCurvePar.NoG > 1)
            {
                inwisfile.SetNewOrUpdateChanObjEntry("FACE1_EAST_RS", "", perwisdtnum, cs_start, cs_end, cs_index, 1, cs_valuenum);
                perzdnum = cmrEchoFormAL.echoCurvePar.NoE[1];
                inwisfile.SetNewOrUpdateChanObjEntry("FACE1_EAST_ZD", "", perwisdtnum, cs_start, cs_end, cs_index, perzdnum, cs_valuenum);
                inwisfile.WriteChannelValueToDataPointOffset("FACE1_EAST_RS", ab_FACE2, cs_valuenum, 0);
                inwisfile.WriteChannelValueToDataPointOffset("FACE1_EAST_ZD", ab_PEAK2, ab_num2, 0);
                curvelist.Add("FACE1_EAST_RS");
                curvelist.Add("FACE1_EAST_ZD");
            }                        
        }

        public void WorkOver()
        {
            // Does nothing if WorkStart never ran.
            if (inwisfile != null)inwisfile.CloseFile();
        }

    }




}
