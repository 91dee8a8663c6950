/*
 * Edits and runs the SCM echo processing for one project. At startup it reads the saved SCM_Par
 * XML from the WIS stream "SCM" and a standard-echo table, then lists the candidate echo waves
 * that exist in the CIFP project. Run saves the form's values back into the "SCM" stream and
 * copies the chosen echo into a scratch ResultIsInUI.wis file. A BackgroundWorker then runs
 * RunSCM, which solves each depth with SCMMethod.CGmethod and writes distribution waves and curves
 * into that file. When the worker completes, WriteResultsToProject copies those results into the
 * project, so the order is GetParameters, PrepareResultFile, RunSCM, WriteResultsToProject, all
 * sharing scmPar.
 */
using System;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;


namespace TelvaNor.NMR_SpecialMethod
{
    public partial class SCM_UI : System.Windows.Forms.Form
    {
        
        #region 窗体初始化
        
        //成员
        private SCM_Par scmPar;
        /// <summary>
        /// Table of standard echoes whose parallel Name and Te arrays are searched when the echo
        /// selection changes, to preset TENum.
        /// </summary>
        private StandEchoCurve standEcho;

        /// <summary>
        /// Both members get default instances before any control exists, so neither field is null
        /// when designer-wired handlers first run.
        /// </summary>
        public SCM_UI()
        {
            //初始化成员
            scmPar = new SCM_Par();
            standEcho = new StandEchoCurve();

            // InitializeComponent assigns a new Container here, and Dispose later disposes that
            // container.
            components = null;

            //初始化窗体项目
            InitializeComponent();
            // Must follow InitializeComponent, because InitForm and LoadParameters write straight
            // into the controls it creates.
            this.InitForm();
        }

        //初始化窗体
        private void InitForm()
        {
            //初始化窗体参数
            LoadParameters();

            //初始化回波串类型
            cb_EchoTrainType.SelectedIndex = 0;

            //禁用刷新回波列表的按钮
            button1.Enabled = false;

            //隐藏最小化按钮
            btn_EchoType.Hide();
        }


        //初始化窗体数据参数
        private void LoadParameters()
        {            
            //读取CIFP工程文件
            WISOperater wis = new WISOperater();
            // Both files stay open until the end of the method, since parameters come from the WIS
            // file and the echo list comes from the CIFP project.
            CifpOperater cifp = new CifpOperater();            
            cifp.OpenFile(GlobalParameters.CifpFile, "GBK");
            wis.OpenFile(GlobalParameters.WisFile, "GBK");

            //第一步 首先读取参数
            string standString = "";
            int value = 0;
            // A return value of zero is treated as "stream not found"; otherwise standString holds
            // the XML text written by GetParameters.
            int num = wis.ReadStream("SCM", ref standString, ref value);

            // Collects only the candidate echo names that the project actually contains.
            var itemNames = new List<string>();

            //判断是否成功读取文件中的流文件
            if (num != 0)
            {
                //期间可能发生反序列化的错误
                try
                {
                    // The XML text is turned back into bytes with Encoding.Default before SCM_Par
                    // is deserialized from it.
                    XmlSerializer deserializer = new XmlSerializer(typeof(SCM_Par));
                    MemoryStream inOutputStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(standString));
                    scmPar = (SCM_Par)deserializer.Deserialize(inOutputStream);
                    inOutputStream.Close();
                }
                catch (System.Exception)
                {
                    // Reports the failure at progress 0 and continues with default parameters, so
                    // a damaged stream never blocks the form from opening.
                    GlobalParameters.UpdateProcess("反序列化错误，可能文件丢失或者损坏", 0);
                    scmPar = new SCM_Par();
                }
            }
            else//否则为每个参数赋予初始值
            {
                // A project with no saved "SCM" stream starts from SCM_Par defaults.
                scmPar = new SCM_Par();
            }

            //只列出工程中存在的回波
            string[] echoCandidates =
            {
                "SCMISO",
                "KPI4JvgPROac4Tb2QegI",
                "UNZjIOMEqryAvMpcDyAm",
                "XEdkTqzHOSQeKKhBdK3f",
                "GInBicSeBY3BDunvhB5G",
                "F0PhK4rvJexoKH9q0x1o",
                "MYjjo4uovzQo6IdJZA8b",
                "UyRcy4JFJbAHP8F9J7ru"
            };

            // Names are checked in array order, so the combo box lists the existing echoes in that
            // same order.
            foreach(string name in echoCandidates)
            {
                if(cifp.ReadWave(name) != null)
                    itemNames.Add(name);
            }


            //第二步 读取标准回波参数
            standString = "";
            value = 0; 
            // Key of the WIS stream that holds the serialized StandEchoCurve table.
            string skeyN = "EchoAndCylin3D0MT2Spectrum";


            //通过skeyN 读取XML文件
            num = wis.ReadStream(skeyN, ref standString, ref value);


            //读取标准回波
            XmlSerializer deserializer1 = new XmlSerializer(typeof(Bravitix.LoggingDataIO.StandEchoCurve));
            MemoryStream inOutputStream1 = new MemoryStream(System.Text.Encoding.Default.GetBytes(standString));
            // As with the SCM stream above, a read or deserialization failure here falls back to
            // a default standard echo.
            try
            {
                // The deserialized table replaces the default standEcho, so its Name and Te arrays
                // drive EventChangeCBEchoType.
                standEcho = (Bravitix.LoggingDataIO.StandEchoCurve)deserializer1.Deserialize(inOutputStream1);
            }
            catch (System.Exception)
            {
                GlobalParameters.UpdateProcess("反序列化错误，可能文件丢失或者损坏", 0);
                standEcho = new StandEchoCurve();
            }
            inOutputStream1.Close();

            //关闭工程和文件
            wis.CloseFile();
            // Both files are closed before ShowParameters, because binding the combo box fires
            // EventChangeCBEchoType, which opens the CIFP project again.
            cifp.CloseFile();


            //开始将所有参数呈现到窗体
            ShowParameters(itemNames);
        }
        #endregion

        #region 窗体操作
        //呈现参数到窗体
        private void ShowParameters(List<string> echoNames)
        {
            //放到窗体中显示
            T2MinNum.Value = (decimal)scmPar.T2min;
            // Each NumericUpDown Value setter throws if the saved value lies outside that
            // control's Minimum and Maximum. TENum, for example, accepts 0 to 9999999.
            T2MaxNum.Value = (decimal)scmPar.T2max;
            TENum.Value = (decimal)scmPar.TE;
            KMNud.Value = (decimal)scmPar.KM;

            // These saved depths can be overwritten at once: binding cb_Echo below changes the
            // selection, and EventChangeCBEchoType resets both boxes to the selected wave's full
            // depth range.
            nudProcessingTop.Value = (decimal)scmPar.ProcessingTop;
            nudProcessingBot.Value = (decimal)scmPar.ProcessingBot;

            //输出曲线名称
            txtBinset.Text = scmPar.binset;
            // These text boxes hold the output wave and curve names that RunSCM writes and
            // WriteResultsToProject copies back.
            txtCd.Text = scmPar.cd;
            txtDistc.Text = scmPar.distc;
            txtDists.Text = scmPar.dists;
            txtDistt.Text = scmPar.distt;
            txtDms.Text = scmPar.dms;
            txtKpc.Text = scmPar.kpc;
            txtKps.Text = scmPar.kps;
            txtPtr.Text = scmPar.ptr;
            txtSkps.Text = scmPar.skps;
            txtSkpc.Text = scmPar.skpc;
            txtSpc.Text = scmPar.spc;
            txtSps.Text = scmPar.sps;
            txtT2lm.Text = scmPar.t2lm;
            txtDmc.Text = scmPar.dmc;
            txtChange.Text = scmPar.change;

            // DataSource is cleared first because a ComboBox does not allow Items to be modified
            // while it is data-bound.
            cb_Echo.DataSource = null;
            if (cb_Echo.Items.Count > 0)
                cb_Echo.Items.Clear();

            //绑定回波列表
            cb_Echo.DataSource = echoNames;
            // IndexOf returns -1 when the saved echo is not in the list, which leaves nothing
            // selected. EventRunCalculate then refuses to run until the user picks an echo.
            if (echoNames.Count > 0)
            {
                //选中保存的回波
                cb_Echo.SelectedIndex = echoNames.IndexOf(scmPar.ECHO);
            }
        }

        #region 从窗体中获取参数
        //从窗体中获取最新参数并保存
        private void GetParameters()
        {
            // SelectedItem is non-null here only because EventRunCalculate checks it before
            // calling this method.
            scmPar.ECHO = cb_Echo.SelectedItem.ToString();
            scmPar.T2min = (float)T2MinNum.Value;
            scmPar.T2max =(float)T2MaxNum.Value;
            scmPar.TE = (float)TENum.Value;
            // KMNud has no decimal places and a range of 1 to 1000000, so this cast keeps a whole
            // positive count.
            scmPar.KM = (int)KMNud.Value;
            scmPar.ProcessingTop = (float)nudProcessingTop.Value;
            scmPar.ProcessingBot = (float)nudProcessingBot.Value;

            //输出曲线名称
            scmPar.binset = txtBinset.Text.Trim();
            scmPar.cd = txtCd.Text.Trim();
            scmPar.distc = txtDistc.Text.Trim();
            scmPar.dists = txtDists.Text.Trim();
            scmPar.distt = txtDistt.Text.Trim();
            scmPar.dmc = txtDmc.Text.Trim();
            scmPar.dms = txtDms.Text.Trim();
            scmPar.kpc = txtKpc.Text.Trim();
            scmPar.kps = txtKps.Text.Trim();
            scmPar.ptr = txtPtr.Text.Trim();
            scmPar.skpc = txtSkpc.Text.Trim();
            scmPar.skps = txtSkps.Text.Trim();
            scmPar.spc = txtSpc.Text.Trim();
            scmPar.sps = txtSps.Text.Trim();
            scmPar.t2lm = txtT2lm.Text.Trim();
            scmPar.change = txtChange.Text.Trim();

            // The echo-train index chooses the loop style in RunSCM: 0 runs depths sequentially
            // and 1 runs them with Parallel.For. Index 2 is reset to 0 by
            // cb_EchoTrainType_SelectedIndexChanged.
            scmPar.pel = cb_EchoTrainType.SelectedIndex;

            WISOperater wis = new WISOperater();
            wis.OpenFile(GlobalParameters.WisFile, "GBK");

            //存储参数
            MemoryStream parStream = new MemoryStream();
            // The parameters are stored under the same "SCM" key and in the same XML form that
            // LoadParameters reads, so saved settings reappear the next time the form opens.
            XmlSerializer serializer = new XmlSerializer(typeof(SCM_Par));
            serializer.Serialize(parStream, scmPar);

            StreamReader sr = new StreamReader(parStream);
            // Serialize leaves the stream positioned at its end, so it must be rewound or
            // ReadToEnd would return an empty string.
            sr.BaseStream.Position = 0;
            string s = sr.ReadToEnd();
            // Closing the reader also closes the underlying MemoryStream.
            sr.Close();

            int le = s.Length;
            // The length passed is the string's character count.
            int writeResult = wis.WriteStream("SCM", s, le, 1);

            wis.CloseFile();
        }
        #endregion

        #endregion

        #region 运行
        //准备结果文件
        private void PrepareResultFile()
        {
            // Progress starts at 5, and RunSCM scales its per-depth reports from 5 up to 100.
            GlobalParameters.UpdateProcess("Outputting Data", 5);


            CifpOperater cifp = new CifpOperater();
            cifp.OpenFile(GlobalParameters.CifpFile, "GBK");

            // The selected echo is read from the project so that it can be copied into the scratch
            // file.
            IWave wave = cifp.ReadWave(scmPar.ECHO);


            WISOperater wis = new WISOperater();
            // Creates the scratch WIS file under the project path. RunSCM reads the echo from this
            // copy and writes every result back into the same file.
            wis.CreateFile(GlobalParameters.CifpFile + @"/ResultIsInUI.wis", "GBK");
            wis.WriteWave(wave);

            wis.CloseFile();
            cifp.CloseFile();

        }

        //将结果写回工程
        private void WriteResultsToProject()
        {
            GlobalParameters.UpdateProcess("Data output in progress", 95);

            CifpOperater cifp = new CifpOperater();
            cifp.OpenFile(GlobalParameters.CifpFile, "GBK");
            IWave echoWave = cifp.ReadWave(scmPar.ECHO);

            WISOperater wis = new WISOperater();
            // Opens the scratch file that RunSCM filled, so this must run after the worker has
            // finished.
            wis.OpenFile(GlobalParameters.CifpFile+@"/ResultIsInUI.wis", "GBK");



            // Distribution waves are looked up by the names saved in scmPar, so these names must
            // match the ones RunSCM used when writing.
            cifp.WriteWave(wis.ReadWave(scmPar.distt));
            cifp.WriteWave(wis.ReadWave(scmPar.distc));
            cifp.WriteWave(wis.ReadWave(scmPar.dists));
            cifp.WriteWave(wis.ReadWave(scmPar.binset));
            cifp.WriteWave(wis.ReadWave(scmPar.cd));


            // Single-value-per-depth curves are copied back the same way, by name.
            cifp.WriteCurve(wis.ReadCurve(scmPar.t2lm));
            cifp.WriteCurve(wis.ReadCurve(scmPar.ptr));
            cifp.WriteCurve(wis.ReadCurve(scmPar.spc));
            cifp.WriteCurve(wis.ReadCurve(scmPar.sps));
            cifp.WriteCurve(wis.ReadCurve(scmPar.skps));
            cifp.WriteCurve(wis.ReadCurve(scmPar.skpc));
            cifp.WriteCurve(wis.ReadCurve(scmPar.dms));
            cifp.WriteCurve(wis.ReadCurve(scmPar.dmc));
            cifp.WriteCurve(wis.ReadCurve(scmPar.kps));
            cifp.WriteCurve(wis.ReadCurve(scmPar.kpc));
            cifp.WriteCurve(wis.ReadCurve(scmPar.change));


            wis.CloseFile();
            cifp.CloseFile();


        }

        //逐深度计算
        private void RunSCM(SCM_Par facePar)
        {
            // Runs on the BackgroundWorker thread and works only on the scratch file and on
            // facePar, the scmPar instance passed to RunWorkerAsync.
            WISOperater wis = new WISOperater();
            wis.OpenFile(GlobalParameters.CifpFile + "/ResultIsInUI.wis", "GBK");

            //读取回波
            IWave echo = wis.ReadWave(facePar.ECHO);

            //分布
            float[] distt = new float[echo.numlev * facePar.NoC];
            float[] dists = new float[echo.numlev * facePar.NoC];
            float[] distc = new float[echo.numlev * facePar.NoC];
            float[] binset = new float[echo.numlev * facePar.NoC];
            float[] cd = new float[echo.numlev * facePar.NoC];

            //曲线
            float[] t2lm = new float[echo.numlev];
            float[] ptr = new float[echo.numlev];
            float[] spc = new float[echo.numlev];
            float[] sps = new float[echo.numlev];
            float[] skps = new float[echo.numlev];
            float[] skpc = new float[echo.numlev];
            float[] dms = new float[echo.numlev];
            float[] dmc = new float[echo.numlev];
            float[] kps = new float[echo.numlev];
            float[] kpc = new float[echo.numlev];
            float[] change = new float[echo.numlev];

            SCMMethod scm = new SCMMethod();

            //计算的深度点数
            int countnum = (int)((facePar.ProcessingBot - facePar.ProcessingTop) / echo.spacing + 1);
            int indexnum = 0;

            // The sequential path reuses one SCMMethod, so each level's results are copied out
            // before the next call overwrites them.
            if (facePar.pel == 0)
            {
                for (int i = 0; i < echo.numlev; i++)
                {
                    // Depth of level i, measured from the wave's top depth in steps of its
                    // spacing.
                    float depth = echo.topdep + i * echo.spacing;

                    //超出处理深度范围的不处理
                    if (depth < facePar.ProcessingTop || depth > facePar.ProcessingBot)
                    {
                        continue;
                    }

                    indexnum++;
                    // echo.values stores the samples level by level, so level i's amplitudes start
                    // at i*samples.
                    float[] echoA = new float[echo.samples];

                    //将一个深度的幅度取出
                    Array.Copy(echo.values, i * echo.samples, echoA, 0, echo.samples);

                    // CGmethod fills the object's NoC-long arrays (T2, T2s, T2c, binset, Cd) and
                    // its scalar results for this depth.
                    scm.CGmethod(echoA, facePar.TE, echo.samples, facePar.NoC, facePar.KM, facePar.T2min, facePar.T2max);

                    //将分布移进去
                    Array.Copy(scm.T2, 0, distt, i * facePar.NoC, facePar.NoC);
                    Array.Copy(scm.T2s, 0, dists, i * facePar.NoC, facePar.NoC);
                    Array.Copy(scm.T2c, 0, distc, i * facePar.NoC, facePar.NoC);
                    Array.Copy(scm.binset, 0, binset, i * facePar.NoC, facePar.NoC);
                    Array.Copy(scm.Cd, 0, cd, i * facePar.NoC, facePar.NoC);

                    t2lm[i] = scm.T2lm;
                    ptr[i] = scm.PTR;
                    spc[i] = scm.spc;
                    sps[i] = scm.sps;
                    skps[i] = scm.skps;
                    skpc[i] = scm.skpc;
                    dms[i] = scm.dms;
                    dmc[i] = scm.dmc;
                    kps[i] = scm.kps;
                    kpc[i] = scm.kpc;
                    change[i] = scm.change;

                    // Maps progress onto 5 to 100. For example, 40 of 81 levels gives 5 +
                    // (int)(0.4938*95) = 5 + 46 = 51, and the worker passes the value to
                    // EventProgressChangedBigSCMCalculate on the UI thread.
                    bgWorkRun.ReportProgress(5 + (int)((float)indexnum / (float)countnum * 95f));
                    // The same percentage is also sent to GlobalParameters.UpdateProcess.
                    GlobalParameters.UpdateProcess("Outputting Data", 5 + (int)((float)indexnum / (float)countnum * 95f));
                }
            }
            else if (facePar.pel == 1)
            {
                // Each iteration writes only element i of each curve and slice i*NoC of each
                // distribution, so different iterations write different array elements.
                Parallel.For(0, echo.numlev, (i) =>
                {
                    float depth = echo.topdep + i * echo.spacing;

                    //超出处理深度范围的不处理
                    if (depth < facePar.ProcessingTop || depth > facePar.ProcessingBot)
                    {
                        // return ends only this iteration; the other levels continue.
                        return;
                    }

                    indexnum++;
                    float[] echoA = new float[echo.samples];
                    Array.Copy(echo.values, i * echo.samples, echoA, 0, echo.samples);

                    //每个深度使用独立的计算对象
                    SCMMethod depthScm = new SCMMethod();
                    // CGmethod receives the same inputs as in the sequential path, so both paths
                    // should produce the same per-depth values.
                    depthScm.CGmethod(echoA, facePar.TE, echo.samples, facePar.NoC, facePar.KM, facePar.T2min, facePar.T2max);

                    Array.Copy(depthScm.T2, 0, distt, i * facePar.NoC, facePar.NoC);
                    Array.Copy(depthScm.T2s, 0, dists, i * facePar.NoC, facePar.NoC);
                    Array.Copy(depthScm.T2c, 0, distc, i * facePar.NoC, facePar.NoC);
                    Array.Copy(depthScm.binset, 0, binset, i * facePar.NoC, facePar.NoC);
                    Array.Copy(depthScm.Cd, 0, cd, i * facePar.NoC, facePar.NoC);

                    t2lm[i] = depthScm.T2lm;
                    ptr[i] = depthScm.PTR;
                    spc[i] = depthScm.spc;
                    sps[i] = depthScm.sps;
                    skps[i] = depthScm.skps;
                    skpc[i] = depthScm.skpc;
                    dms[i] = depthScm.dms;
                    dmc[i] = depthScm.dmc;
                    kps[i] = depthScm.kps;
                    kpc[i] = depthScm.kpc;
                    change[i] = depthScm.change;

                    // Iterations may finish in any order, so progress reports arrive in an
                    // unspecified order.
                    bgWorkRun.ReportProgress(5 + (int)((float)indexnum / (float)countnum * 95f));
                });
            }

            //处理分布
            echo.samples = facePar.NoC;


            // The echo object serves as the template for each output wave: it keeps its depth
            // grid, holds NoC samples per level, and only its name and values change before each
            // write.
            echo.name = facePar.distt;
            echo.values = distt;
            wis.WriteWave(echo);


            echo.name = facePar.distc;
            echo.values = distc;
            wis.WriteWave(echo);

            echo.name = facePar.dists;
            echo.values = dists;
            wis.WriteWave(echo);

            echo.name = facePar.binset;
            echo.values = binset;
            wis.WriteWave(echo);

            echo.name = facePar.cd;
            echo.values = cd;
            wis.WriteWave(echo);


            //处理曲线数据
            ICurve itCurve = new BaseCurve();
            // The curves copy the echo's depth grid so that every curve value lines up with the
            // distribution rows at the same level.
            itCurve.botdep = echo.botdep;
            itCurve.numlev = echo.numlev;
            itCurve.spacing = echo.spacing;
            itCurve.topdep = echo.topdep;


            itCurve.values = t2lm;
            itCurve.name = facePar.t2lm;
            wis.WriteCurve(itCurve);

            itCurve.values = t2lm;
            itCurve.name = facePar.t2lm;
            wis.WriteCurve(itCurve);

            itCurve.values = ptr;
            itCurve.name = facePar.ptr;
            wis.WriteCurve(itCurve);

            itCurve.values = spc;
            itCurve.name = facePar.spc;
            wis.WriteCurve(itCurve);

            itCurve.values = sps;
            itCurve.name = facePar.sps;
            wis.WriteCurve(itCurve);

            itCurve.values = skps;
            itCurve.name = facePar.skps;
            wis.WriteCurve(itCurve);

            itCurve.values = skpc;
            itCurve.name = facePar.skpc;
            wis.WriteCurve(itCurve);

            itCurve.values = dms;
            itCurve.name = facePar.dms;
            wis.WriteCurve(itCurve);

            itCurve.values = dmc;
            itCurve.name = facePar.dmc;
            wis.WriteCurve(itCurve);

            itCurve.values = kps;
            itCurve.name = facePar.kps;
            wis.WriteCurve(itCurve);

            itCurve.values = kpc;
            itCurve.name = facePar.kpc;
            wis.WriteCurve(itCurve);

            itCurve.values = change;
            itCurve.name = facePar.change;
            wis.WriteCurve(itCurve);

            // Closing the file ends the scratch writes before the worker completes and
            // WriteResultsToProject reopens the file.
            wis.CloseFile();
        }

        #endregion


        #region 标准化窗体event
        //关闭窗体
        private void EventFormClosingSCM(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Every close path, whether the exit button or the window frame, passes through here
            // and reports 100 before the finish file is written.
            GlobalParameters.UpdateProcess("计算完毕", 100);

            // The finish file receives the current time followed by " Program Is Closed",
            // overwriting any earlier content.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + " Program Is Closed");
        }

        //重新读取参数
        private void L1Exit_Click(object sender, EventArgs e)
        {
            // Reloads everything from the project, discarding unsaved edits made in the form.
            LoadParameters();
        }

        //运行
        private void EventRunCalculate(object sender, EventArgs e)
        {
            // Stops the run when no echo is selected, for example when the saved echo was not
            // found in the project.
            if (cb_Echo.SelectedItem == null)
            {
                System.Windows.Forms.MessageBox.Show("Please select an echo");
                return;
            }

            // The order matters: the parameters are persisted first, then the scratch file is
            // created with the echo, and only then does the worker start reading it.
            GetParameters();

            PrepareResultFile();

            //开启运行
            bgWorkRun.RunWorkerAsync(scmPar);            
        }

        //退出
        private void EventClickBtnExit(object sender, EventArgs e)
        {
            // Close raises FormClosing, which runs EventFormClosingSCM.
            Close();
        }

        //更新回波选择后的深度范围和回波间隔
        private void EventChangeCBEchoType(object sender, EventArgs e)
        {
            // Every exception in this handler is swallowed, including one raised when SelectedItem
            // is null after the list is rebound.
            try
            {
                CifpOperater cifp = new CifpOperater();
                cifp.OpenFile(GlobalParameters.CifpFile, "GBK");

                IWave tmpW = cifp.ReadWave(cb_Echo.SelectedItem.ToString());
                if (tmpW != null)
                {
                    // The limits are set before the values so that both depth boxes land inside
                    // the selected wave's topdep to botdep range.
                    nudProcessingTop.Minimum = (decimal)tmpW.topdep;
                    nudProcessingTop.Maximum = (decimal)tmpW.botdep;

                    nudProcessingBot.Minimum = (decimal)tmpW.topdep;
                    nudProcessingBot.Maximum = (decimal)tmpW.botdep;

                    nudProcessingTop.Value = (decimal)tmpW.topdep;
                    nudProcessingBot.Value = (decimal)tmpW.botdep;

                    //根据标准回波设置回波间隔
                    for (int i = 0; i < standEcho.Name.Length; i++)
                    {
                        // The first matching standard-echo name wins. If no name matches, TENum
                        // keeps its current value.
                        if (standEcho.Name[i].Equals(cb_Echo.SelectedItem.ToString()))
                        {
                            TENum.Value = (decimal)standEcho.Te[i];

                            break;
                        }
                    }
                }

                cifp.CloseFile();
            }
            catch
            {
            }
        }

        //刷新回波列表
        private void EventClickBtnReflashEchoType(object sender, EventArgs e)
        {
            // button1 is disabled in InitForm, so this handler runs only if the button is enabled
            // again.
            CifpOperater cifp = new CifpOperater();
            cifp.OpenFile(GlobalParameters.CifpFile, "GBK");

            // Replaces the echo list with every curve name in the project. ShowParameters also
            // resets all other fields from scmPar, discarding edits made in the form.
            List<string> itemNames = cifp.GetCurvsName();
            ShowParameters(itemNames);

            cifp.CloseFile();
        }

        /// <summary>
        /// Runs on the worker thread, and e.Argument is the scmPar instance handed over by
        /// EventRunCalculate.
        /// </summary>
        private void EventDoWorkBigSCMCalculate(object sender, DoWorkEventArgs e)
        {
            RunSCM((SCM_Par)e.Argument);
        }

        /// <summary>
        /// Runs on the UI thread. Reported values range from 5 to 100, which is within the progress
        /// bar's range.
        /// </summary>
        private void EventProgressChangedBigSCMCalculate(object sender, ProgressChangedEventArgs e)
        {
            label4.Text = e.ProgressPercentage.ToString() + "%";
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after RunSCM returns, then copies the scratch results into the
        /// project.
        /// </summary>
        private void EventRunWorkerCompletedBigSCMCalculate(object sender, RunWorkerCompletedEventArgs e)
        {
            label4.Text = "";

            WriteResultsToProject();

            System.Windows.Forms.MessageBox.Show("NMR Spectral Cut One Completed");
        }

        /// <summary>
        /// Index 2 is refused and reset to 0. The reset fires this handler again, and with index 0
        /// it does nothing.
        /// </summary>
        private void cb_EchoTrainType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_EchoTrainType.SelectedIndex == 2)
            {
                System.Windows.Forms.MessageBox.Show("It's being sourced, please wait");
                cb_EchoTrainType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Run without the window: like its sibling forms' headless methods, it does nothing.
        /// </summary>
        internal void RunSimplestMode()
        {
        }

        /// <summary>
        /// Only minimizes the window, and InitForm hides this button at startup.
        /// </summary>
        private void btn_EchoType_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;

        }

        #endregion
    }
}
