/*
 * Loads a T2 distribution from a text file, builds a synthetic echo train from it, and inverts
 * that train back into a T2 spectrum with the method picked in MenuComboBox, showing the recovered
 * amplitudes as text. A single run happens on the UI thread in the order GetParam,
 * CreatStructureData, RunSingle, and leaves its output in Result. A batch run reads the controls
 * on the UI thread, then a BackgroundWorker calls RunList. RunList repeats the inversion for each
 * regularization factor in a range and fills ResultList along with two parallel lists of factor
 * and CHI. When the worker completes, ShowResultList writes those lists out, and Param,
 * T2StructureData and the result fields are shared by all of these steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Bravitix.OtherDataIO;
namespace Bravitix.T2Inversion
{
    /// <summary>
    /// The loaded data, the parameters and the results are public fields on this form instance,
    /// which T2AnalysisMenu_Click passes to T2AnalysisTest.
    /// </summary>
    public class MainForm : Form
    {   
        #region 字段存储
        /// <summary>
        /// T2结构测试数据
        /// </summary>
        public float[] T2StructureData = null;
        /// <summary>
        /// 核磁共振总观测时间
        /// </summary>
        public float Tw = 12800;
        /// <summary>
        /// 核磁共振回波间距
        /// </summary>
        public float Te = 0.4f;
        /// <summary>
        /// 测量的弛豫时间最小值
        /// </summary>
        public float t2min = 0.3f;
        /// <summary>
        /// 测量的弛豫时间最大值
        /// </summary>
        public float t2max = 3000;
        /// <summary>
        /// 反演参数
        /// </summary>
        public T2InversionParam Param;
        /// <summary>
        /// 单次反演结果
        /// </summary>
        public T2InversionResult Result;
        /// <summary>
        /// 批量反演结果
        /// </summary>
        public List<T2InversionResult> ResultList = new List<T2InversionResult>();
        /// <summary>
        /// 批量反演拟合残差
        /// </summary>
        private List<float> xValueList = null;
        /// <summary>
        /// 批量反演正则化因子
        /// </summary>
        private List<float> yValueList = null;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // InitializeComponent creates the controls, so it must run before the next two lines
            // touch them.
            InitializeComponent();
            // Kept disabled until InputStrcutureDataButton_Click loads T2StructureData.
            TestConditionTabControl.Enabled = false;
            // A DropDownList combo starts with SelectedIndex -1, which would match no solver case;
            // setting 0 selects HERS so GetParam never reads -1.
            MenuComboBox.SelectedIndex = 0;
        }
        #region 单次反演
        /// <summary>
        /// 读取反演程序所需要的参数
        /// </summary>
        private void GetParam() 
        {
            // A new parameter object is created each time, so any echo train from an earlier run
            // is dropped. CreatStructureData must run after this.
            Param = new T2InversionParam();
            // The method is the combo index. The item order HERS, GSVD, GMPH, SVD, SIRT must match
            // cases 0–4 in RunSingle and RunList.
            Param.methodid = MenuComboBox.SelectedIndex;
            // The inversion grid bounds come from these boxes, not from the t2min and t2max
            // fields.
            Param.T2Min = (float)InputT2Min.Value;
            Param.T2Max = (float)InputT2Max.Value;
            // This is the factor for a single run; a batch sweep overwrites Param.ALFA with values
            // from ALFAmin through ALFAmax.
            Param.ALFA = (float)InputALFA.Value;
            Param.ALFAmin = (float)IntpuALFAMin.Value;
            Param.ALFAstep = (float)InputALFAStep.Value;
            Param.ALFAmax = (float)InputALFAMax.Value;
            Param.ALFAStudy = ALFAStudyCheckBox.Checked;
            // The T2C boxes show no decimal places, so this cast loses nothing; the designer
            // limits them to 5 through 200.
            Param.T2C = (int)InputT2C.Value;
            Param.T2Cmin = (int)InputT2CMin.Value;
            Param.T2Cstep = (int)InputT2Cstep.Value;
            Param.T2Cmax = (int)InputT2CMax.Value;
            Param.T2CStudy = T2cstudyCheckBox.Checked;
            // The SNR boxes allow one decimal place, but the cast drops it, so 30.5 becomes 30.
            Param.SNR = (int)InputSNR.Value;
            Param.SNRmin = (int)InputSNRMin.Value;
            Param.SNRstep = (int)InputSNRStep.Value;
            Param.SNRmax = (int)InputSNRMax.Value;
            Param.SNRStudy = SNRCheckBox.Checked;
        }
        /// <summary>
        /// 生成回波数据
        /// </summary>
        public void CreatStructureData() 
        {
            // A new EchoStructure is made on each call, so the echo data always comes from the
            // current T2StructureData and Param.SNR.
            EchoStructure echodata = new EchoStructure();
            // The echo train is always built over 0.3–3000, whatever T2Min and T2Max are set to
            // for the inversion. Those two values only shape the inversion grid.
            echodata.Structure(T2StructureData, 0.3f, 3000f, Tw,
                Te, Param.SNR);
            // Later steps use the Te and Tw that EchoStructure reports back, not the form's own
            // fields.
            Param.TE = echodata.Te;
            // Param.ECHO is the first argument of every solver call in RunSingle and RunList.
            Param.TW = echodata.Tw;
            Param.ECHO = echodata.ECHO;            
        }
        /// <summary>
        /// 单次反演程序
        /// </summary>
        public void RunSingle() 
        {
            // The inversion runs on the UI thread, so the form does not respond and shows the wait
            // cursor until the text is written.
            this.Cursor = Cursors.WaitCursor;
            // A new result object is made on each run, so the previous single result is replaced,
            // not merged.
            Result = new T2InversionResult();
            // Each case runs one solver and copies the same five fields into Result: CHI, DIST,
            // FECHO, the echo times and the T2 times.
            switch(Param.methodid)
            {
                case 0:
                    HERSSpectMethod her=new HERSSpectMethod();
                    her.Inversion(Param.ECHO, Param.TW, Param.TE, Param.T2Min, 
                        Param.T2Max, Param.T2C, Param.ALFA);
                    Result.CHI = her.CHI;
                    Result.T2Amp = her.DIST;
                    Result.FECHO = her.FECHO;
                    Result.ECHOTime = her.ECHOTime;
                    Result.T2Time = her.T2Time;
                    break;
                case 1:
                    GMARTSpectMethod gmart = new GMARTSpectMethod();
                    gmart.Inversion_GSVD(Param.ECHO, Param.TW, Param.TE, Param.T2Min, 
                        Param.T2Max, Param.T2C, Param.ALFA, 5,true);
                    Result.CHI = gmart.CHI;
                    Result.T2Amp = gmart.DIST;
                    Result.FECHO = gmart.FECHO;
                    Result.ECHOTime = gmart.EchoTime;
                    Result.T2Time = gmart.T2time;
                    break;
                case 2:
                    GMARTSpectMethod gmart2 = new GMARTSpectMethod();
                    gmart2.Inversion_GMPH(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                        Param.T2Max, Param.T2C, Param.ALFA, 5,true);
                    Result.CHI = gmart2.CHI;
                    Result.T2Amp = gmart2.DIST;
                    Result.FECHO = gmart2.FECHO;
                    Result.ECHOTime = gmart2.EchoTime;
                    Result.T2Time = gmart2.T2time;
                    break;
                case 3:
                    GMARTSpectMethod gmart3 = new GMARTSpectMethod();
                    gmart3.Inversion_SVD(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                        Param.T2Max, Param.T2C, Param.ALFA, Param.SNR, 5,true);
                    Result.CHI = gmart3.CHI;
                    Result.T2Amp = gmart3.DIST;
                    Result.FECHO = gmart3.FECHO;
                    Result.ECHOTime = gmart3.EchoTime;
                    Result.T2Time = gmart3.T2time;
                    break;
                case 4:
                    GMARTSpectMethod gmart4 = new GMARTSpectMethod();
                    // SIRT takes no regularization factor, and the batch sweep has no case for it.
                    gmart4.Inversion_SIRT(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                        Param.T2Max, Param.T2C, 3000, 0.0001f, false);
                    Result.CHI = gmart4.CHI;
                    Result.T2Amp = gmart4.DIST;
                    Result.FECHO = gmart4.FECHO;
                    Result.ECHOTime = gmart4.EchoTime;
                    Result.T2Time = gmart4.T2time;
                    break;
            }
            //用户界面显示数据
            StringBuilder s = new StringBuilder();

            // The header records the settings this run used, followed by its CHI, so the table can
            // be matched to its inputs.
            s.AppendLine("Snr:" + Param.SNR);
            s.AppendLine("Alfa:" + Param.ALFA);
            s.AppendLine("T2Count:" + Param.T2C);
            s.AppendLine("T2Min:" + Param.T2Min);
            s.AppendLine("T2Max:" + Param.T2Max);
            s.AppendLine("Chi:" + Result.CHI);
            s.AppendLine("弛豫时间\t\t振幅");
            // T2Amp is read with the same index as T2Time, so the loop relies on both arrays
            // having the same length.
            for (int i = 0; i < Result.T2Time.Length; i++)
            {
                // Rescales each recovered amplitude by the ratio of output bins to input points.
                // With 100 loaded values and T2C = 24, an amplitude of 2.0 shows as 2.0 / 100 * 24
                // = 0.48. The division needs T2StructureData to be loaded, which the menu
                // handlers enforce.
                float Amp = ((Result.T2Amp[i] / T2StructureData.Length) * Result.T2Amp.Length);
                // Both columns are right-aligned to 15 characters and separated by a tab.
                s.AppendLine(Result.T2Time[i].ToString().PadLeft(15, ' ') +
                    "\t" + Amp.ToString().PadLeft(15, ' '));
            }
            // The output box is replaced, not appended to.
            OutPutTextBox.Text = s.ToString();
            this.Cursor = Cursors.Default;
            // Index 1 is ResultTabPage, the page that holds the output boxes.
            TestConditionTabControl.SelectedIndex = 1;
        }
        #endregion

        #region 批量反演
        /// <summary>
        /// 批量反演
        /// </summary>
        public void RunList() 
        {
            //生成回波数据
            CreatStructureData();
            // ReportProgress raises ProgressChanged on the UI thread, so the handler can update
            // the status strip directly.
            RunWorker.ReportProgress(10);
            // Each batch run starts a new list, so results from an earlier sweep are discarded.
            ResultList=new List<T2InversionResult>();
            // Only the regularization sweep is carried out. When that option is not selected,
            // ResultList stays empty and ShowResultList shows nothing.
            switch (ALFAStudyCheckBox.Checked) 
            {
                case true:
                    // The cast truncates, so a maximum that does not land on a step is not
                    // reached. For example, min 1, step 0.5, max 3 gives 5 values (1 … 3), and min
                    // 1, step 1, max 3.5 gives 3. If max is below min, the count is zero or
                    // negative and the loop does not run.
                    int count= (int)((Param.ALFAmax - Param.ALFAmin) / Param.ALFAstep)+1;
                    // Both lists are recreated only inside this case. After a run with the option
                    // off, an earlier sweep's lists remain, but ShowResultList still returns
                    // because ResultList is empty.
                    xValueList = new List<float>();
                    yValueList = new List<float>();
                    for (int i = 0; i < count; i++) 
                    {
                        // Each step gets its own result object, so every list entry keeps its own
                        // arrays.
                        T2InversionResult result=new T2InversionResult();
                        // Each factor is computed from the index rather than by adding the step
                        // repeatedly, so float error does not pile up. This overwrites Param.ALFA,
                        // so after a sweep it holds the last factor until GetParam runs again.
                        Param.ALFA = Param.ALFAmin + i * Param.ALFAstep;
                        switch (Param.methodid)
                        {
                            case 0:
                                HERSSpectMethod her = new HERSSpectMethod();
                                her.Inversion(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                                    Param.T2Max, Param.T2C, Param.ALFA);
                                result.CHI = her.CHI;
                                result.T2Amp = her.DIST;
                                result.FECHO = her.FECHO;
                                result.ECHOTime = her.ECHOTime;
                                result.T2Time = her.T2Time;
                                break;
                            case 1:
                                GMARTSpectMethod gmart = new GMARTSpectMethod();
                                gmart.Inversion_GSVD(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                                    Param.T2Max, Param.T2C, Param.ALFA, 5,true);
                                result.CHI = gmart.CHI;
                                result.T2Amp = gmart.DIST;
                                result.FECHO = gmart.FECHO;
                                result.ECHOTime = gmart.EchoTime;
                                result.T2Time = gmart.T2time;
                                break;
                            case 2:
                                GMARTSpectMethod gmart2 = new GMARTSpectMethod();
                                gmart2.Inversion_GMPH(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                                    Param.T2Max, Param.T2C, Param.ALFA, 5,true);
                                result.CHI = gmart2.CHI;
                                result.T2Amp = gmart2.DIST;
                                result.FECHO = gmart2.FECHO;
                                result.ECHOTime = gmart2.EchoTime;
                                result.T2Time = gmart2.T2time;
                                break;
                            case 3:
                                GMARTSpectMethod gmart3 = new GMARTSpectMethod();
                                gmart3.Inversion_SVD(Param.ECHO, Param.TW, Param.TE, Param.T2Min,
                                    Param.T2Max, Param.T2C, Param.ALFA, Param.SNR, 5,true);
                                result.CHI = gmart3.CHI;
                                result.T2Amp = gmart3.DIST;
                                result.FECHO = gmart3.FECHO;
                                result.ECHOTime = gmart3.EchoTime;
                                result.T2Time = gmart3.T2time;
                                break;
                            
                        }
                        // With SIRT selected no case matches, so the added result keeps null
                        // arrays, and the T2Time check in ShowResultList then skips the display.
                        ResultList.Add(result);    
                        // The misfit and the factor are added in step with ResultList, so index i
                        // refers to the same run in all three lists.
                        xValueList.Add(result.CHI);
                        yValueList.Add(Param.ALFA);
                        // Progress runs from 10 toward 100 but is reported before each step
                        // finishes. With count = 4 it reports 10, 32, 55 and 77, so it never
                        // reaches 100.
                        RunWorker.ReportProgress(10+(int)(((float)i/(float)count)*90));
                    }
                    break;
            }
        }
        /// <summary>
        /// 显示批量反演结果
        /// </summary>
        public void ShowResultList() 
        {
            // This returns early when no sweep has run or the sweep produced nothing, so
            // ResultList[0] below is never read from an empty list.
            if (xValueList == null || ResultList.Count == 0 || ResultList[0].T2Time == null)
            {
                return;
            }
            StringBuilder s=new StringBuilder ();
            
            // The first table lists each factor with the CHI it produced, one sweep step per row,
            // in chi_alfaTextBox.
            s.AppendLine("Alfa\t\tChi");
            for (int i = 0; i < xValueList.Count; i++) 
            {
                // yValueList and xValueList are indexed together, so they must be filled in step,
                // as RunList does.
                s.AppendLine(yValueList[i].ToString() + "\t" + xValueList[i].ToString());
            }
            chi_alfaTextBox.Text = s.ToString();
            // The builder is cleared and reused for the spectra table that goes into
            // OutPutTextBox.
            s.Clear();
            // The header row comes from the first result only. All results in one sweep share T2C,
            // T2Min and T2Max, so they share that T2 grid.
            for (int i = 0; i < ResultList[0].T2Time.Length; i++) 
            {
                // The header row holds the T2 times, each followed by a tab.
                s.Append(ResultList[0].T2Time [i].ToString()+"\t");
            }
            // AppendLine(Environment.NewLine) writes two line breaks, leaving a blank line after
            // the header row.
            s.AppendLine(Environment.NewLine);
            // There is one row per sweep step, in the same order as the factors in
            // chi_alfaTextBox.
            for (int j = 0; j < ResultList.Count; j++) 
            {
                for (int i = 0; i < ResultList[j].T2Amp.Length; i++) 
                {
                    // Same rescaling as the single run, so amplitudes from both modes can be
                    // compared.
                    s.Append((ResultList[j].T2Amp[i] / T2StructureData.Length * ResultList[j].T2Amp.Length).ToString ()+"\t");
                }
                // As with the header, each row ends with two line breaks.
                s.AppendLine("\r\n");
            }
            OutPutTextBox.Text=s.ToString().Replace("\n","\r\n");
        }
        #endregion

        #region 界面交互
        /// <summary>
        /// T2分布选择事件
        /// </summary>
        private void InputStrcutureDataButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The dialog opens in this folder first, and the user can still browse elsewhere.
            ofd.InitialDirectory = @"C:\Data";
            // Only files with the .Data extension are listed.
            ofd.Filter ="真值文件(*.Data)|*.Data";
            // If the dialog is cancelled, T2StructureData and the tab control stay as they were.
            if (ofd.ShowDialog()== DialogResult.OK) 
            {
                // The file's line count is passed as the number of values to read.
                // Encoding.Default is the system ANSI code page.
                int linecount = File.ReadAllLines(ofd.FileName,Encoding.Default ).Length;
                T2StructureData = TextDataOperater.GetFValueFromFile(ofd.FileName,linecount );
                // Test settings stay disabled until a distribution is loaded, because both run
                // paths divide by T2StructureData.Length.
                TestConditionTabControl.Enabled = true;
            }
        }
        /// <summary>
        /// 单次反演事件
        /// </summary>
        private void SingleTestMenu_Click(object sender, EventArgs e)
        {
            // The order matters: GetParam creates Param, CreatStructureData fills ECHO from
            // Param.SNR, and RunSingle reads both.
            if (T2StructureData == null || RunWorker.IsBusy) return;
            GetParam();
            CreatStructureData();
            RunSingle();
        }
        /// <summary>
        /// 批量反演
        /// </summary>
        private void ListTestMenu_Click(object sender, EventArgs e)
        {
            // The controls are read here on the UI thread before the worker starts. RunList itself
            // builds the echo data on the worker thread. A start while the worker is busy is
            // ignored.
            if (T2StructureData == null || RunWorker.IsBusy) return;
            // GetParam runs here so Param is complete before the worker thread starts using it.
            GetParam();
            // RunWorkerAsync raises DoWork on a thread-pool thread and returns at once, so the UI
            // stays usable during the sweep.
            RunWorker.RunWorkerAsync();
        }
        /// <summary>
        /// 输出框全选
        /// </summary>
        private void OutPutTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A multiline TextBox in this framework does not handle Ctrl+A by itself, so
            // select-all is done here.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A) 
            {
                OutPutTextBox.SelectAll();
            }
        }
        /// <summary>
        /// 异步开始进行批量反演
        /// </summary>
        private void RunWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception from RunList ends the worker and is passed to RunWorkerCompleted in
            // e.Error.
            RunList();
        }
        /// <summary>
        /// 异步进度
        /// </summary>
        private void RunWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reported values run from 10 to below 100, inside the bar's default 0–100 range.
            TestLoactionStripProgressBar.Value = e.ProgressPercentage;
            TestLoactionLable.Text = e.ProgressPercentage.ToString() + "%";
        }
        /// <summary>
        /// 异步结束反演
        /// </summary>
        private void RunWorker_RunWorkerCompleted(object sender, 
            RunWorkerCompletedEventArgs e)
        {
            // The bar is reset after each batch, since the last reported value stays below 100.
            TestLoactionStripProgressBar.Value = 0;
            TestLoactionLable.Text = "%";
            // This runs on the UI thread once the worker is done, so it can fill the text boxes
            // directly.
            ShowResultList();
            // Shows the results tab, as a single run does.
            TestConditionTabControl.SelectedIndex = 1;
        }
        /// <summary>
        /// 打开T2分析对话框
        /// </summary>
        private void T2AnalysisMenu_Click(object sender, EventArgs e)
        {
            // A new dialog is made on each click; ShowDialog is modal, so the main form is blocked
            // until it closes.
            T2AnalysisTest testT2method = new T2AnalysisTest(this);
            testT2method.ShowDialog();
        }
        #endregion

        #region 窗体设计
        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem InputStrcutureDataButton;
        /// <summary>
        /// The order of its items sets Param.methodid.
        /// </summary>
        private ToolStripComboBox MenuComboBox;
        private ToolStripMenuItem TestMenu;
        private ToolStripMenuItem SingleTestMenu;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar TestLoactionStripProgressBar;
        private Panel panel1;
        /// <summary>
        /// The tab indexes are 0 for conditions, 1 for results and 2 for the graph, and both run
        /// paths select index 1.
        /// </summary>
        private TabControl TestConditionTabControl;
        private TabPage ConditionTabPage;
        private NumericUpDown InputALFAMax;
        private NumericUpDown InputALFAStep;
        private NumericUpDown IntpuALFAMin;
        private NumericUpDown InputT2CMax;
        private NumericUpDown InputT2Cstep;
        private NumericUpDown InputT2CMin;
        private Label ALFAMaxLabel;
        private Label ALFAStepLabel;
        private Label ALFAMinLabel;
        private Label T2CMaxLabel;
        private Label T2CStepLabel;
        private Label T2CMinLabel;
        private NumericUpDown InputSNRMax;
        private Label SNRMaxLabel;
        private NumericUpDown InputSNRStep;
        private Label SNRStepLabel;
        private NumericUpDown InputSNRMin;
        private Label SNRMinLabel;
        /// <summary>
        /// These three RadioButtons share one tab page, so checking one clears the others and at
        /// most one study is selected. None starts checked, so a sweep runs only after the user
        /// picks this one.
        /// </summary>
        private RadioButton ALFAStudyCheckBox;
        private RadioButton T2cstudyCheckBox;
        private RadioButton SNRCheckBox;
        private NumericUpDown InputALFA;
        private Label ALFALabel;
        private NumericUpDown InputT2C;
        private Label T2CLabel;
        private NumericUpDown InputSNR;
        private Label SNRLabel;
        private TabPage ResultTabPage;
        private ToolStripStatusLabel TestLoactionLable;
        private ToolStripMenuItem ListTestMenu;
        private TabPage GraphTabPage;
        private NumericUpDown InputT2Max;
        private Label T2MaxLabel;
        private NumericUpDown InputT2Min;
        private Label T2MinLabel;
        /// <summary>
        /// Holds the single-run table or the batch spectra, whichever ran last.
        /// </summary>
        private TextBox OutPutTextBox;
        private TextBox chi_alfaTextBox;
        /// <summary>
        /// Its three events are wired to this form's handlers in InitializeComponent, and
        /// WorkerReportsProgress is set there too, which ReportProgress requires.
        /// </summary>
        private BackgroundWorker RunWorker;
        private ToolStripMenuItem T2AnalysisMenu;

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so as built only base.Dispose runs
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.FileMenu = new ToolStripMenuItem();
            this.InputStrcutureDataButton = new ToolStripMenuItem();
            this.MenuComboBox = new ToolStripComboBox();
            this.TestMenu = new ToolStripMenuItem();
            this.SingleTestMenu = new ToolStripMenuItem();
            this.ListTestMenu = new ToolStripMenuItem();
            this.T2AnalysisMenu = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.TestLoactionStripProgressBar = new ToolStripProgressBar();
            this.TestLoactionLable = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.TestConditionTabControl = new TabControl();
            this.ConditionTabPage = new TabPage();
            this.InputT2Max = new NumericUpDown();
            this.T2MaxLabel = new Label();
            this.InputT2Min = new NumericUpDown();
            this.T2MinLabel = new Label();
            this.InputALFAMax = new NumericUpDown();
            this.InputALFAStep = new NumericUpDown();
            this.IntpuALFAMin = new NumericUpDown();
            this.InputT2CMax = new NumericUpDown();
            this.InputT2Cstep = new NumericUpDown();
            this.InputT2CMin = new NumericUpDown();
            this.ALFAMaxLabel = new Label();
            this.ALFAStepLabel = new Label();
            this.ALFAMinLabel = new Label();
            this.T2CMaxLabel = new Label();
            this.T2CStepLabel = new Label();
            this.T2CMinLabel = new Label();
            this.InputSNRMax = new NumericUpDown();
            this.SNRMaxLabel = new Label();
            this.InputSNRStep = new NumericUpDown();
            this.SNRStepLabel = new Label();
            this.InputSNRMin = new NumericUpDown();
            this.SNRMinLabel = new Label();
            this.ALFAStudyCheckBox = new RadioButton();
            this.T2cstudyCheckBox = new RadioButton();
            this.SNRCheckBox = new RadioButton();
            this.InputALFA = new NumericUpDown();
            this.ALFALabel = new Label();
            this.InputT2C = new NumericUpDown();
            this.T2CLabel = new Label();
            this.InputSNR = new NumericUpDown();
            this.SNRLabel = new Label();
            this.ResultTabPage = new TabPage();
            this.OutPutTextBox = new TextBox();
            this.chi_alfaTextBox = new TextBox();
            this.GraphTabPage = new TabPage();
            this.RunWorker = new BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.TestConditionTabControl.SuspendLayout();
            this.ConditionTabPage.SuspendLayout();
            ((ISupportInitialize)(this.InputT2Max)).BeginInit();
            ((ISupportInitialize)(this.InputT2Min)).BeginInit();
            ((ISupportInitialize)(this.InputALFAMax)).BeginInit();
            ((ISupportInitialize)(this.InputALFAStep)).BeginInit();
            ((ISupportInitialize)(this.IntpuALFAMin)).BeginInit();
            ((ISupportInitialize)(this.InputT2CMax)).BeginInit();
            ((ISupportInitialize)(this.InputT2Cstep)).BeginInit();
            ((ISupportInitialize)(this.InputT2CMin)).BeginInit();
            ((ISupportInitialize)(this.InputSNRMax)).BeginInit();
            ((ISupportInitialize)(this.InputSNRStep)).BeginInit();
            ((ISupportInitialize)(this.InputSNRMin)).BeginInit();
            ((ISupportInitialize)(this.InputALFA)).BeginInit();
            ((ISupportInitialize)(this.InputT2C)).BeginInit();
            ((ISupportInitialize)(this.InputSNR)).BeginInit();
            this.ResultTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.FileMenu,
            this.MenuComboBox,
            this.TestMenu,
            this.T2AnalysisMenu});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(538, 29);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.InputStrcutureDataButton});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new Size(44, 25);
            this.FileMenu.Text = "文件";
            // 
            // InputStrcutureDataButton
            // 
            this.InputStrcutureDataButton.Name = "InputStrcutureDataButton";
            this.InputStrcutureDataButton.Size = new Size(148, 22);
            this.InputStrcutureDataButton.Text = "导入T2分布";
            this.InputStrcutureDataButton.Click += new EventHandler(this.InputStrcutureDataButton_Click);
            // 
            // MenuComboBox
            // 
            this.MenuComboBox.BackColor = SystemColors.Menu;
            this.MenuComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.MenuComboBox.Items.AddRange(new object[] {
            "HERS",
            "GSVD",
            "GMPH",
            "SVD",
            "SIRT"});
            this.MenuComboBox.Name = "MenuComboBox";
            this.MenuComboBox.Size = new Size(121, 25);
            // 
            // TestMenu
            // 
            this.TestMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.SingleTestMenu,
            this.ListTestMenu});
            this.TestMenu.Name = "TestMenu";
            this.TestMenu.Size = new Size(44, 25);
            this.TestMenu.Text = "反演";
            // 
            // SingleTestMenu
            // 
            this.SingleTestMenu.Name = "SingleTestMenu";
            this.SingleTestMenu.Size = new Size(148, 22);
            this.SingleTestMenu.Text = "单次反演";
            this.SingleTestMenu.Click += new EventHandler(this.SingleTestMenu_Click);
            // 
            // ListTestMenu
            // 
            this.ListTestMenu.Name = "ListTestMenu";
            this.ListTestMenu.Size = new Size(148, 22);
            this.ListTestMenu.Text = "批量反演";
            this.ListTestMenu.Click += new EventHandler(this.ListTestMenu_Click);
            // 
            // T2AnalysisMenu
            // 
            this.T2AnalysisMenu.Name = "T2AnalysisMenu";
            this.T2AnalysisMenu.Size = new Size(56, 25);
            this.T2AnalysisMenu.Text = "T2分析";
            this.T2AnalysisMenu.Click += new EventHandler(this.T2AnalysisMenu_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.TestLoactionStripProgressBar,
            this.TestLoactionLable});
            this.statusStrip1.Location = new Point(0, 369);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(538, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(44, 17);
            this.toolStripStatusLabel1.Text = "进度：";
            // 
            // TestLoactionStripProgressBar
            // 
            this.TestLoactionStripProgressBar.Name = "TestLoactionStripProgressBar";
            this.TestLoactionStripProgressBar.Size = new Size(300, 16);
            // 
            // TestLoactionLable
            // 
            this.TestLoactionLable.Name = "TestLoactionLable";
            this.TestLoactionLable.Size = new Size(30, 17);
            this.TestLoactionLable.Text = "0%";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.TestConditionTabControl);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(538, 340);
            this.panel1.TabIndex = 3;
            // 
            // TestConditionTabControl
            // 
            this.TestConditionTabControl.Controls.Add(this.ConditionTabPage);
            this.TestConditionTabControl.Controls.Add(this.ResultTabPage);
            this.TestConditionTabControl.Controls.Add(this.GraphTabPage);
            this.TestConditionTabControl.Dock = DockStyle.Fill;
            this.TestConditionTabControl.Location = new Point(0, 0);
            this.TestConditionTabControl.Name = "TestConditionTabControl";
            this.TestConditionTabControl.SelectedIndex = 0;
            this.TestConditionTabControl.Size = new Size(538, 340);
            this.TestConditionTabControl.TabIndex = 0;
            // 
            // ConditionTabPage
            // 
            this.ConditionTabPage.Controls.Add(this.InputT2Max);
            this.ConditionTabPage.Controls.Add(this.T2MaxLabel);
            this.ConditionTabPage.Controls.Add(this.InputT2Min);
            this.ConditionTabPage.Controls.Add(this.T2MinLabel);
            this.ConditionTabPage.Controls.Add(this.InputALFAMax);
            this.ConditionTabPage.Controls.Add(this.InputALFAStep);
            this.ConditionTabPage.Controls.Add(this.IntpuALFAMin);
            this.ConditionTabPage.Controls.Add(this.InputT2CMax);
            this.ConditionTabPage.Controls.Add(this.InputT2Cstep);
            this.ConditionTabPage.Controls.Add(this.InputT2CMin);
            this.ConditionTabPage.Controls.Add(this.ALFAMaxLabel);
            this.ConditionTabPage.Controls.Add(this.ALFAStepLabel);
            this.ConditionTabPage.Controls.Add(this.ALFAMinLabel);
            this.ConditionTabPage.Controls.Add(this.T2CMaxLabel);
            this.ConditionTabPage.Controls.Add(this.T2CStepLabel);
            this.ConditionTabPage.Controls.Add(this.T2CMinLabel);
            this.ConditionTabPage.Controls.Add(this.InputSNRMax);
            this.ConditionTabPage.Controls.Add(this.SNRMaxLabel);
            this.ConditionTabPage.Controls.Add(this.InputSNRStep);
            this.ConditionTabPage.Controls.Add(this.SNRStepLabel);
            this.ConditionTabPage.Controls.Add(this.InputSNRMin);
            this.ConditionTabPage.Controls.Add(this.SNRMinLabel);
            this.ConditionTabPage.Controls.Add(this.ALFAStudyCheckBox);
            this.ConditionTabPage.Controls.Add(this.T2cstudyCheckBox);
            this.ConditionTabPage.Controls.Add(this.SNRCheckBox);
            this.ConditionTabPage.Controls.Add(this.InputALFA);
            this.ConditionTabPage.Controls.Add(this.ALFALabel);
            this.ConditionTabPage.Controls.Add(this.InputT2C);
            this.ConditionTabPage.Controls.Add(this.T2CLabel);
            this.ConditionTabPage.Controls.Add(this.InputSNR);
            this.ConditionTabPage.Controls.Add(this.SNRLabel);
            this.ConditionTabPage.Location = new Point(4, 22);
            this.ConditionTabPage.Name = "ConditionTabPage";
            this.ConditionTabPage.Padding = new Padding(3);
            this.ConditionTabPage.Size = new Size(530, 314);
            this.ConditionTabPage.TabIndex = 0;
            this.ConditionTabPage.Text = "测试条件";
            this.ConditionTabPage.UseVisualStyleBackColor = true;
            // 
            // InputT2Max
            // 
            this.InputT2Max.DecimalPlaces = 1;
            this.InputT2Max.Location = new Point(267, 287);
            this.InputT2Max.Maximum = new decimal(new int[] { 90000000, 0, 0, 0 });
            this.InputT2Max.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
            this.InputT2Max.Name = "InputT2Max";
            this.InputT2Max.Size = new Size(66, 21);
            this.InputT2Max.TabIndex = 36;
            this.InputT2Max.Value = new decimal(new int[] { 3000, 0, 0, 0 });
            // 
            // T2MaxLabel
            // 
            this.T2MaxLabel.AutoSize = true;
            this.T2MaxLabel.Location = new Point(210, 291);
            this.T2MaxLabel.Name = "T2MaxLabel";
            this.T2MaxLabel.Size = new Size(41, 12);
            this.T2MaxLabel.TabIndex = 35;
            this.T2MaxLabel.Text = "T2Max";
            // 
            // InputT2Min
            // 
            this.InputT2Min.DecimalPlaces = 1;
            this.InputT2Min.Location = new Point(103, 287);
            this.InputT2Min.Maximum = new decimal(new int[] { 90000000, 0, 0, 0 });
            this.InputT2Min.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
            this.InputT2Min.Name = "InputT2Min";
            this.InputT2Min.Size = new Size(66, 21);
            this.InputT2Min.TabIndex = 34;
            this.InputT2Min.Value = new decimal(new int[] { 3, 0, 0, 65536 });
            // 
            // T2MinLabel
            // 
            this.T2MinLabel.AutoSize = true;
            this.T2MinLabel.Location = new Point(38, 291);
            this.T2MinLabel.Name = "T2MinLabel";
            this.T2MinLabel.Size = new Size(41, 12);
            this.T2MinLabel.TabIndex = 33;
            this.T2MinLabel.Text = "T2Min";
            // 
            // InputALFAMax
            // 
            this.InputALFAMax.DecimalPlaces = 2;
            this.InputALFAMax.Location = new Point(423, 238);
            this.InputALFAMax.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.InputALFAMax.Name = "InputALFAMax";
            this.InputALFAMax.Size = new Size(66, 21);
            this.InputALFAMax.TabIndex = 32;
            this.InputALFAMax.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // InputALFAStep
            // 
            this.InputALFAStep.DecimalPlaces = 2;
            this.InputALFAStep.Location = new Point(251, 238);
            this.InputALFAStep.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.InputALFAStep.Name = "InputALFAStep";
            this.InputALFAStep.Size = new Size(66, 21);
            this.InputALFAStep.TabIndex = 31;
            this.InputALFAStep.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // IntpuALFAMin
            // 
            this.IntpuALFAMin.DecimalPlaces = 2;
            this.IntpuALFAMin.Location = new Point(79, 238);
            this.IntpuALFAMin.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.IntpuALFAMin.Name = "IntpuALFAMin";
            this.IntpuALFAMin.Size = new Size(66, 21);
            this.IntpuALFAMin.TabIndex = 30;
            this.IntpuALFAMin.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // InputT2CMax
            // 
            this.InputT2CMax.Location = new Point(423, 144);
            this.InputT2CMax.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.InputT2CMax.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.InputT2CMax.Name = "InputT2CMax";
            this.InputT2CMax.Size = new Size(66, 21);
            this.InputT2CMax.TabIndex = 29;
            this.InputT2CMax.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // InputT2Cstep
            // 
            this.InputT2Cstep.Location = new Point(251, 144);
            this.InputT2Cstep.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.InputT2Cstep.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.InputT2Cstep.Name = "InputT2Cstep";
            this.InputT2Cstep.Size = new Size(66, 21);
            this.InputT2Cstep.TabIndex = 28;
            this.InputT2Cstep.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // InputT2CMin
            // 
            this.InputT2CMin.Location = new Point(79, 144);
            this.InputT2CMin.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.InputT2CMin.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.InputT2CMin.Name = "InputT2CMin";
            this.InputT2CMin.Size = new Size(66, 21);
            this.InputT2CMin.TabIndex = 27;
            this.InputT2CMin.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // ALFAMaxLabel
            // 
            this.ALFAMaxLabel.AutoSize = true;
            this.ALFAMaxLabel.Location = new Point(382, 242);
            this.ALFAMaxLabel.Name = "ALFAMaxLabel";
            this.ALFAMaxLabel.Size = new Size(35, 12);
            this.ALFAMaxLabel.TabIndex = 25;
            this.ALFAMaxLabel.Text = "最大值";
            // 
            // ALFAStepLabel
            // 
            this.ALFAStepLabel.AutoSize = true;
            this.ALFAStepLabel.Location = new Point(210, 242);
            this.ALFAStepLabel.Name = "ALFAStepLabel";
            this.ALFAStepLabel.Size = new Size(35, 12);
            this.ALFAStepLabel.TabIndex = 23;
            this.ALFAStepLabel.Text = "步长";
            // 
            // ALFAMinLabel
            // 
            this.ALFAMinLabel.AutoSize = true;
            this.ALFAMinLabel.Location = new Point(38, 242);
            this.ALFAMinLabel.Name = "ALFAMinLabel";
            this.ALFAMinLabel.Size = new Size(35, 12);
            this.ALFAMinLabel.TabIndex = 21;
            this.ALFAMinLabel.Text = "最小值";
            // 
            // T2CMaxLabel
            // 
            this.T2CMaxLabel.AutoSize = true;
            this.T2CMaxLabel.Location = new Point(377, 148);
            this.T2CMaxLabel.Name = "T2CMaxLabel";
            this.T2CMaxLabel.Size = new Size(35, 12);
            this.T2CMaxLabel.TabIndex = 19;
            this.T2CMaxLabel.Text = "最大值";
            // 
            // T2CStepLabel
            // 
            this.T2CStepLabel.AutoSize = true;
            this.T2CStepLabel.Location = new Point(205, 148);
            this.T2CStepLabel.Name = "T2CStepLabel";
            this.T2CStepLabel.Size = new Size(35, 12);
            this.T2CStepLabel.TabIndex = 17;
            this.T2CStepLabel.Text = "步长";
            // 
            // T2CMinLabel
            // 
            this.T2CMinLabel.AutoSize = true;
            this.T2CMinLabel.Location = new Point(38, 148);
            this.T2CMinLabel.Name = "T2CMinLabel";
            this.T2CMinLabel.Size = new Size(35, 12);
            this.T2CMinLabel.TabIndex = 15;
            this.T2CMinLabel.Text = "最小值";
            // 
            // InputSNRMax
            // 
            this.InputSNRMax.DecimalPlaces = 1;
            this.InputSNRMax.Location = new Point(423, 58);
            this.InputSNRMax.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.InputSNRMax.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.InputSNRMax.Name = "InputSNRMax";
            this.InputSNRMax.Size = new Size(66, 21);
            this.InputSNRMax.TabIndex = 14;
            this.InputSNRMax.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // SNRMaxLabel
            // 
            this.SNRMaxLabel.AutoSize = true;
            this.SNRMaxLabel.Location = new Point(382, 62);
            this.SNRMaxLabel.Name = "SNRMaxLabel";
            this.SNRMaxLabel.Size = new Size(35, 12);
            this.SNRMaxLabel.TabIndex = 13;
            this.SNRMaxLabel.Text = "最大值";
            // 
            // InputSNRStep
            // 
            this.InputSNRStep.DecimalPlaces = 1;
            this.InputSNRStep.Location = new Point(251, 58);
            this.InputSNRStep.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.InputSNRStep.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.InputSNRStep.Name = "InputSNRStep";
            this.InputSNRStep.Size = new Size(66, 21);
            this.InputSNRStep.TabIndex = 12;
            this.InputSNRStep.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // SNRStepLabel
            // 
            this.SNRStepLabel.AutoSize = true;
            this.SNRStepLabel.Location = new Point(210, 62);
            this.SNRStepLabel.Name = "SNRStepLabel";
            this.SNRStepLabel.Size = new Size(35, 12);
            this.SNRStepLabel.TabIndex = 11;
            this.SNRStepLabel.Text = "步长";
            // 
            // InputSNRMin
            // 
            this.InputSNRMin.DecimalPlaces = 1;
            this.InputSNRMin.Location = new Point(79, 58);
            this.InputSNRMin.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.InputSNRMin.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.InputSNRMin.Name = "InputSNRMin";
            this.InputSNRMin.Size = new Size(66, 21);
            this.InputSNRMin.TabIndex = 10;
            this.InputSNRMin.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // SNRMinLabel
            // 
            this.SNRMinLabel.AutoSize = true;
            this.SNRMinLabel.Location = new Point(38, 62);
            this.SNRMinLabel.Name = "SNRMinLabel";
            this.SNRMinLabel.Size = new Size(35, 12);
            this.SNRMinLabel.TabIndex = 9;
            this.SNRMinLabel.Text = "最小值";
            // 
            // ALFAStudyCheckBox
            // 
            this.ALFAStudyCheckBox.AutoSize = true;
            this.ALFAStudyCheckBox.Location = new Point(251, 204);
            this.ALFAStudyCheckBox.Name = "ALFAStudyCheckBox";
            this.ALFAStudyCheckBox.Size = new Size(95, 16);
            this.ALFAStudyCheckBox.TabIndex = 8;
            this.ALFAStudyCheckBox.TabStop = true;
            this.ALFAStudyCheckBox.Text = "参数研究";
            this.ALFAStudyCheckBox.UseVisualStyleBackColor = true;
            // 
            // T2cstudyCheckBox
            // 
            this.T2cstudyCheckBox.AutoSize = true;
            this.T2cstudyCheckBox.Location = new Point(251, 118);
            this.T2cstudyCheckBox.Name = "T2cstudyCheckBox";
            this.T2cstudyCheckBox.Size = new Size(95, 16);
            this.T2cstudyCheckBox.TabIndex = 7;
            this.T2cstudyCheckBox.TabStop = true;
            this.T2cstudyCheckBox.Text = "参数研究";
            this.T2cstudyCheckBox.UseVisualStyleBackColor = true;
            // 
            // SNRCheckBox
            // 
            this.SNRCheckBox.AutoSize = true;
            this.SNRCheckBox.Location = new Point(251, 28);
            this.SNRCheckBox.Name = "SNRCheckBox";
            this.SNRCheckBox.Size = new Size(95, 16);
            this.SNRCheckBox.TabIndex = 6;
            this.SNRCheckBox.TabStop = true;
            this.SNRCheckBox.Text = "参数研究";
            this.SNRCheckBox.UseVisualStyleBackColor = true;
            // 
            // InputALFA
            // 
            this.InputALFA.DecimalPlaces = 8;
            this.InputALFA.Location = new Point(129, 200);
            this.InputALFA.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.InputALFA.Name = "InputALFA";
            this.InputALFA.Size = new Size(103, 21);
            this.InputALFA.TabIndex = 5;
            this.InputALFA.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // ALFALabel
            // 
            this.ALFALabel.AutoSize = true;
            this.ALFALabel.Location = new Point(38, 204);
            this.ALFALabel.Name = "ALFALabel";
            this.ALFALabel.Size = new Size(83, 12);
            this.ALFALabel.TabIndex = 4;
            this.ALFALabel.Text = "正则化因子";
            // 
            // InputT2C
            // 
            this.InputT2C.Location = new Point(129, 115);
            this.InputT2C.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.InputT2C.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.InputT2C.Name = "InputT2C";
            this.InputT2C.Size = new Size(103, 21);
            this.InputT2C.TabIndex = 3;
            this.InputT2C.Value = new decimal(new int[] { 24, 0, 0, 0 });
            // 
            // T2CLabel
            // 
            this.T2CLabel.AutoSize = true;
            this.T2CLabel.Location = new Point(38, 119);
            this.T2CLabel.Name = "T2CLabel";
            this.T2CLabel.Size = new Size(71, 12);
            this.T2CLabel.TabIndex = 2;
            this.T2CLabel.Text = "T2布点数";
            // 
            // InputSNR
            // 
            this.InputSNR.DecimalPlaces = 1;
            this.InputSNR.Location = new Point(129, 26);
            this.InputSNR.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.InputSNR.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.InputSNR.Name = "InputSNR";
            this.InputSNR.Size = new Size(103, 21);
            this.InputSNR.TabIndex = 1;
            this.InputSNR.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // SNRLabel
            // 
            this.SNRLabel.AutoSize = true;
            this.SNRLabel.Location = new Point(38, 30);
            this.SNRLabel.Name = "SNRLabel";
            this.SNRLabel.Size = new Size(71, 12);
            this.SNRLabel.TabIndex = 0;
            this.SNRLabel.Text = "信噪比";
            // 
            // ResultTabPage
            // 
            this.ResultTabPage.Controls.Add(this.OutPutTextBox);
            this.ResultTabPage.Controls.Add(this.chi_alfaTextBox);
            this.ResultTabPage.Location = new Point(4, 22);
            this.ResultTabPage.Name = "ResultTabPage";
            this.ResultTabPage.Padding = new Padding(3);
            this.ResultTabPage.Size = new Size(530, 314);
            this.ResultTabPage.TabIndex = 1;
            this.ResultTabPage.Text = "反演结果";
            this.ResultTabPage.UseVisualStyleBackColor = true;
            // 
            // OutPutTextBox
            // 
            this.OutPutTextBox.Dock = DockStyle.Fill;
            this.OutPutTextBox.Location = new Point(188, 3);
            this.OutPutTextBox.Multiline = true;
            this.OutPutTextBox.Name = "OutPutTextBox";
            this.OutPutTextBox.ScrollBars = ScrollBars.Both;
            this.OutPutTextBox.Size = new Size(339, 308);
            this.OutPutTextBox.TabIndex = 1;
            this.OutPutTextBox.WordWrap = false;
            this.OutPutTextBox.KeyDown += new KeyEventHandler(this.OutPutTextBox_KeyDown);
            // 
            // chi_alfaTextBox
            // 
            this.chi_alfaTextBox.Dock = DockStyle.Left;
            this.chi_alfaTextBox.Location = new Point(3, 3);
            this.chi_alfaTextBox.Multiline = true;
            this.chi_alfaTextBox.Name = "chi_alfaTextBox";
            this.chi_alfaTextBox.ScrollBars = ScrollBars.Both;
            this.chi_alfaTextBox.Size = new Size(185, 308);
            this.chi_alfaTextBox.TabIndex = 0;
            this.chi_alfaTextBox.WordWrap = false;
            // 
            // GraphTabPage
            // 
            this.GraphTabPage.Location = new Point(4, 22);
            this.GraphTabPage.Name = "GraphTabPage";
            this.GraphTabPage.Padding = new Padding(3);
            this.GraphTabPage.Size = new Size(530, 314);
            this.GraphTabPage.TabIndex = 2;
            this.GraphTabPage.Text = "图形";
            this.GraphTabPage.UseVisualStyleBackColor = true;
            // 
            // RunWorker
            // 
            this.RunWorker.WorkerReportsProgress = true;
            this.RunWorker.DoWork += new DoWorkEventHandler(this.RunWorker_DoWork);
            this.RunWorker.ProgressChanged += new ProgressChangedEventHandler(this.RunWorker_ProgressChanged);
            this.RunWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(538, 391);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "T2反演测试";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.TestConditionTabControl.ResumeLayout(false);
            this.ConditionTabPage.ResumeLayout(false);
            this.ConditionTabPage.PerformLayout();
            ((ISupportInitialize)(this.InputT2Max)).EndInit();
            ((ISupportInitialize)(this.InputT2Min)).EndInit();
            ((ISupportInitialize)(this.InputALFAMax)).EndInit();
            ((ISupportInitialize)(this.InputALFAStep)).EndInit();
            ((ISupportInitialize)(this.IntpuALFAMin)).EndInit();
            ((ISupportInitialize)(this.InputT2CMax)).EndInit();
            ((ISupportInitialize)(this.InputT2Cstep)).EndInit();
            ((ISupportInitialize)(this.InputT2CMin)).EndInit();
            ((ISupportInitialize)(this.InputSNRMax)).EndInit();
            ((ISupportInitialize)(this.InputSNRStep)).EndInit();
            ((ISupportInitialize)(this.InputSNRMin)).EndInit();
            ((ISupportInitialize)(this.InputALFA)).EndInit();
            ((ISupportInitialize)(this.InputT2C)).EndInit();
            ((ISupportInitialize)(this.InputSNR)).EndInit();
            this.ResultTabPage.ResumeLayout(false);
            this.ResultTabPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
