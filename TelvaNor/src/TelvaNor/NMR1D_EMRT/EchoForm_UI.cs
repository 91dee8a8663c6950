/*
 * A dialog for echo processing. On construction it lists the files in ProcessPath whose names hold
 * one of two marker strings and loads the saved settings from the work file through
 * COSLMRTEchoFormMD. A run saves the control values into a fresh worker, shows the raw echoes in a
 * modal grid, processes FileName, releases the worker, and then copies each channel it added from
 * the WIS work file into the CIFP project file. FileName is the shared state: the constructor, the
 * list selection and the file chooser set it, and processing and the view button read it. The
 * buttons are wired crosswise: calculationOK runs and closes, helpButton reloads, and button2 only
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Linq;

namespace TelvaNor.NMR1D_EMRT
{
    /// <summary>
    /// Dialog that saves the echo settings, shows the raw echoes, runs the processing and copies
    /// the new channels into the well's data file.
    /// </summary>
    public class EchoForm_UI : Form
    {
        //读取和保存文件用的参数
        private string FileName;

        //文件名与绝对路径的字典
        private Dictionary<string, string> CalFileDict;

        /// <summary>
        /// ReadCalFile must run before ReadConfigPara, because the saved file index is clamped
        /// against the number of listed files.
        /// </summary>
        public EchoForm_UI()
        {
            FileName = string.Empty;
            // InitializeComponent wires SelectedIndexChanged before ReadCalFile runs, so the index
            // set there and in ReadConfigPara also updates FileName through the handler.
            InitializeComponent();

            //读取文件夹
            ReadCalFile();
            //可能读取界面配置的文件
            ReadConfigPara(1);
        }
        //读取计算文件列表
        private void ReadCalFile()
        {
            // Cleared first so a repeated call does not list files twice.
            CalFileName_comboBox.Items.Clear();
            //读取文件
            CalFileDict = new Dictionary<string, string>();
            // GetFiles looks only at the top level of ProcessPath and throws if the folder does
            // not exist.
            var directory = new DirectoryInfo(GlobalParameters.ProcessPath);
            foreach (var file in directory.GetFiles())
            {
                // Only files whose names contain one of the two marker strings are listed.
                if (file.Name.Contains(HiddenStrings.HiddenString.Get(28670)) || file.Name.Contains(HiddenStrings.HiddenString.Get(28682)))
                {
                    // Keys are bare file names, which are unique within one folder, so Add never
                    // meets a duplicate key.
                    CalFileDict.Add(file.Name, file.FullName);
                }
            }

            // The saved CalFileNameNo is a position in this list, so adding or removing matching
            // files can make a saved index point at a different file.
            for (var i = 0; i < CalFileDict.Count; i++)
                CalFileName_comboBox.Items.Add(CalFileDict.ElementAt(i).Key);
            // Needs at least one matching file; with an empty list, setting index 0 throws and the
            // form cannot be built.
            CalFileName_comboBox.SelectedIndex = 0;
            // FileName follows the entry selected here; later changes to the selection update it
            // through CalFileName_comboBox_SelectedIndexChanged.
            FileName = GlobalParameters.ProcessPath + HiddenStrings.HiddenString.Get(15344)
                    + CalFileName_comboBox.SelectedItem.ToString(); //配置文件
        }
        //列表选择变化时更新文件名
        private void CalFileName_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After the file chooser has disabled the list, a settings reload can still move its
            // index, but this guard keeps the chosen file in FileName.
            if (CalFileName_comboBox.Enabled && CalFileName_comboBox.SelectedItem != null)
                FileName = GlobalParameters.ProcessPath + HiddenStrings.HiddenString.Get(15344)
                        + CalFileName_comboBox.SelectedItem.ToString();
        }
        //读取最近的界面配置文件
        private void ReadConfigPara(int readIndex)
        {
            // A return of 0 from WorkStart means no settings were loaded; WorkOver is called on
            // both paths.
            var echoFormAl = new COSLMRTEchoFormMD();
            // Every caller passes 1 as readIndex.
            var iResult = echoFormAl.WorkStart(GlobalParameters.WisFile, readIndex);
            if (iResult == 0)
            {
                echoFormAl.WorkOver();
                return;
            }
            // NumericUpDown.Value throws if the saved number lies outside the control's range,
            // whose minimum is 1.
            NoEsta_numericUpDown.Value = echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.NoEsta;
            NoEend_numericUpDown.Value = echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.NoEend;
            // Each of these lists has three items, so saved levels must be 0 to 2.
            LevPha_comboBox.SelectedIndex = echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.LevPha;
            LevStk_comboBox.SelectedIndex = echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.LevStk;
            // A saved index past the list end falls back to the last file, e.g. saved 5 with 3
            // files gives 2.
            CalFileName_comboBox.SelectedIndex = Math.Min(
                echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.CalFileNameNo,
                CalFileName_comboBox.Items.Count - 1);
            echoFormAl.WorkOver();
        }
        //重新读取界面配置
        private void selectFile_Button_Click(object sender, EventArgs e)
        {
            // Reloading overwrites any unsaved edits in the controls with the saved values.
            ReadConfigPara(1);
        }
        //处理数据
        private void runCalculation_Button_Click(object sender, EventArgs e)
        {
            // Progress goes from 10 to 20 after the grid closes, then 60 after processing, and
            // finally 60 to 100 while channels are copied.
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 10.0f);
            //保存参数
            var echoFormAl = new COSLMRTEchoFormMD();
            var iResult = echoFormAl.WorkStart(GlobalParameters.WisFile, 1);
            // On this early return nothing is saved or processed, and the status stays at 10.
            if (iResult == 0)
            {
                echoFormAl.WorkOver();
                return;
            }
            // The settings go into the worker before EchoFormProcessMD runs.
            echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.NoEsta = (int)NoEsta_numericUpDown.Value;
            echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.NoEend = (int)NoEend_numericUpDown.Value;
            echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.LevStk = LevStk_comboBox.SelectedIndex;
            echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.LevPha = LevPha_comboBox.SelectedIndex;
            echoFormAl.pelletoMRTEchoFormAL.pelletoMRTEchoFormFacePar.CalFileNameNo = CalFileName_comboBox.SelectedIndex;
            // The grid shows the raw echo description that WorkStart loaded into the worker.
            var cDataGridView = new CommonDataGridView(echoFormAl.pelletoMRTEchoFormAL.rawEchoCurve, HiddenStrings.HiddenString.Get(28694));
            // Modal, so processing waits until the raw echo grid is closed.
            cDataGridView.ShowDialog();
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 20.0f);

            // 计算
            var addName = new List<string>();//添加的channel
            // addName receives the channels added by the processing.
            echoFormAl.EchoFormProcessMD(FileName, addName);
            // The worker is released before its output is copied.
            echoFormAl.WorkOver();
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 60.0f);
            // The files are opened again here, after the worker has been released.
            WriteToFile(addName);
        }

        /// <summary>
        /// 回射波解析完毕之后，处理生成的文件，大部分直接复制
        /// </summary> 
        /// <param name="tempList"></param>
        private void WriteToFile(List<string> tempList)
        {
            //把临时文件拷贝到用户绑定的原文件里
            var wisOperater = new Bravitix.LoggingDataIO.WIS.WISOperater();
            wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
            var cifpOperater = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
            cifpOperater.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));
            Bravitix.LoggingDataIO.ICurve tempCurve;
            // Every name in tempList must be a channel of the work file, or the dictionary indexer
            // below throws.
            var lstCurves = wisOperater.GetALLCurvesInfo();
            for (var i = 0; i < tempList.Count; i++)
            {
                // Maps channel i to 60 to 100 percent; 1.0f avoids integer division, e.g. 4
                // channels give 60, 70, 80, 90. With no channels the status jumps straight to 100.
                GlobalParameters.UpdateProcess(tempList[i], 60 + (int)(1.0f * i / tempList.Count * 40));
                // Anything that is not a wave, including plain curves, goes through ReadCurve.
                if (lstCurves[tempList[i]] == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                {
                    var tempWave = wisOperater.ReadWave(tempList[i]);
                    // A channel that reads back null is not copied.
                    if (tempWave != null)
                        cifpOperater.WriteWave(tempWave);
                }
                else
                {
                    tempCurve = wisOperater.ReadCurve(tempList[i]);
                    if (tempCurve != null)
                        cifpOperater.WriteCurve(tempCurve);
                }
            }
            // The project file is closed before the work file.
            cifpOperater.CloseFile();
            wisOperater.CloseFile();
            // Called only after both files are closed.
            Global.NMRProjectAnalysis.AddRuninfo();
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 100.0f);
        }

        //关闭窗口后，通知项目管理器
        private void EchoForm_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This handler runs for every close, whether after a run, from button2 or from the
            // window's close box, so the status and finish file are written even when nothing was
            // processed.
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100.0f);
            // The time stamp is written to the status file when the dialog closes.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
        }

        /// <summary>
        /// Wired to helpButton; it only reloads the saved settings.
        /// </summary>
        private void runCalculation_Button_Click1(object sender, EventArgs e)
        {
            selectFile_Button_Click(sender, e);
        }

        private void selectFileBatch_Button_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog();
            // The chooser opens on the second marker name inside ProcessPath.
            openFileDialog1.FileName = GlobalParameters.ProcessPath + HiddenStrings.HiddenString.Get(28682);
            if (openFileDialog1.ShowDialog() == DialogResult.OK) //OK
            {
                // The chosen file replaces the list choice, so the list is disabled, but its index
                // is still saved as CalFileNameNo.
                FileName = openFileDialog1.FileName;
                // Nothing in this form enables the list again.
                CalFileName_comboBox.Enabled = false;
            }
        }

        private void ReadConfigPara_Button_Click(object sender, EventArgs e)
        {
            var stringBuilder = new StringBuilder();
            // Encoding.Default reads the file in the system ANSI code page.
            var reader = new StreamReader(FileName, Encoding.Default);
            // Reading line by line turns every line end into Environment.NewLine.
            while (reader.EndOfStream == false)
            {
                stringBuilder.Append(reader.ReadLine() + Environment.NewLine);
            }
            reader.Close();
            // The message box shows the whole file that the next run would process.
            MessageBox.Show(stringBuilder.ToString());
        }

        /// <summary>
        /// Wired to calculationOK: the whole run, including the modal grid, finishes before Close,
        /// which then raises FormClosing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // If the run returns early because WorkStart gave 0, the dialog still closes.
            runCalculation_Button_Click(sender, e);
            Close();
        }

        /// <summary>
        /// Wired to button2.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            // It closes without saving the current settings.
            Close();
        }

        #region 窗体内代码部分

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base disposal does any
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// generate method
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EchoForm_UI));
            this.wellSetting_groupBox = new System.Windows.Forms.GroupBox();
            this.helpButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.calculationOK = new System.Windows.Forms.Button();
            this.echoNoAlignTabFile_groupBox = new System.Windows.Forms.GroupBox();
            this.selectFile_Button = new System.Windows.Forms.Button();
            this.CalFileName_comboBox = new System.Windows.Forms.ComboBox();
            this.CalFileName_label = new System.Windows.Forms.Label();
            this.ReadConfigPara_Button = new System.Windows.Forms.Button();
            this.calculationMethod_groupBox = new System.Windows.Forms.GroupBox();
            this.LevStk_comboBox = new System.Windows.Forms.ComboBox();
            this.LevPha_comboBox = new System.Windows.Forms.ComboBox();
            this.LevPha_label = new System.Windows.Forms.Label();
            this.LevStk_label = new System.Windows.Forms.Label();
            this.header_groupBox = new System.Windows.Forms.GroupBox();
            this.NoEsta_label = new System.Windows.Forms.Label();
            this.NoEend_label = new System.Windows.Forms.Label();
            this.NoEend_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.NoEsta_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.wellSetting_groupBox.SuspendLayout();
            this.echoNoAlignTabFile_groupBox.SuspendLayout();
            this.calculationMethod_groupBox.SuspendLayout();
            this.header_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoEend_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoEsta_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // wellSetting_groupBox
            // 
            resources.ApplyResources(this.wellSetting_groupBox, "wellSetting_groupBox");
            this.wellSetting_groupBox.Controls.Add(this.helpButton);
            this.wellSetting_groupBox.Controls.Add(this.button2);
            this.wellSetting_groupBox.Controls.Add(this.calculationOK);
            this.wellSetting_groupBox.Controls.Add(this.echoNoAlignTabFile_groupBox);
            this.wellSetting_groupBox.Controls.Add(this.calculationMethod_groupBox);
            this.wellSetting_groupBox.Controls.Add(this.header_groupBox);
            this.wellSetting_groupBox.Name = "wellSetting_groupBox";
            this.wellSetting_groupBox.TabStop = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.runCalculation_Button_Click1);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // calculationOK
            // 
            resources.ApplyResources(this.calculationOK, "calculationOK");
            this.calculationOK.Name = "calculationOK";
            this.calculationOK.UseVisualStyleBackColor = true;
            this.calculationOK.Click += new System.EventHandler(this.button2_Click);
            // 
            // echoNoAlignTabFile_groupBox
            // 
            resources.ApplyResources(this.echoNoAlignTabFile_groupBox, "echoNoAlignTabFile_groupBox");
            this.echoNoAlignTabFile_groupBox.Controls.Add(this.selectFile_Button);
            this.echoNoAlignTabFile_groupBox.Controls.Add(this.CalFileName_comboBox);
            this.echoNoAlignTabFile_groupBox.Controls.Add(this.CalFileName_label);
            this.echoNoAlignTabFile_groupBox.Controls.Add(this.ReadConfigPara_Button);
            this.echoNoAlignTabFile_groupBox.Name = "echoNoAlignTabFile_groupBox";
            this.echoNoAlignTabFile_groupBox.TabStop = false;
            // 
            // selectFile_Button
            // 
            resources.ApplyResources(this.selectFile_Button, "selectFile_Button");
            this.selectFile_Button.Name = "selectFile_Button";
            this.selectFile_Button.UseVisualStyleBackColor = true;
            this.selectFile_Button.Click += new System.EventHandler(this.selectFileBatch_Button_Click);
            // 
            // CalFileName_comboBox
            // 
            resources.ApplyResources(this.CalFileName_comboBox, "CalFileName_comboBox");
            this.CalFileName_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CalFileName_comboBox.FormattingEnabled = true;
            this.CalFileName_comboBox.Name = "CalFileName_comboBox";
            this.CalFileName_comboBox.SelectedIndexChanged += new System.EventHandler(this.CalFileName_comboBox_SelectedIndexChanged);
            // 
            // CalFileName_label
            // 
            resources.ApplyResources(this.CalFileName_label, "CalFileName_label");
            this.CalFileName_label.Name = "CalFileName_label";
            // 
            // ReadConfigPara_Button
            // 
            resources.ApplyResources(this.ReadConfigPara_Button, "ReadConfigPara_Button");
            this.ReadConfigPara_Button.Name = "ReadConfigPara_Button";
            this.ReadConfigPara_Button.UseVisualStyleBackColor = true;
            this.ReadConfigPara_Button.Click += new System.EventHandler(this.ReadConfigPara_Button_Click);
            // 
            // calculationMethod_groupBox
            // 
            resources.ApplyResources(this.calculationMethod_groupBox, "calculationMethod_groupBox");
            this.calculationMethod_groupBox.Controls.Add(this.LevStk_comboBox);
            this.calculationMethod_groupBox.Controls.Add(this.LevPha_comboBox);
            this.calculationMethod_groupBox.Controls.Add(this.LevPha_label);
            this.calculationMethod_groupBox.Controls.Add(this.LevStk_label);
            this.calculationMethod_groupBox.Name = "calculationMethod_groupBox";
            this.calculationMethod_groupBox.TabStop = false;
            // 
            // LevStk_comboBox
            // 
            resources.ApplyResources(this.LevStk_comboBox, "LevStk_comboBox");
            this.LevStk_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LevStk_comboBox.FormattingEnabled = true;
            this.LevStk_comboBox.Items.AddRange(new object[] {
            resources.GetString("LevStk_comboBox.Items"),
            resources.GetString("LevStk_comboBox.Items1"),
            resources.GetString("LevStk_comboBox.Items2")});
            this.LevStk_comboBox.Name = "LevStk_comboBox";
            // 
            // LevPha_comboBox
            // 
            resources.ApplyResources(this.LevPha_comboBox, "LevPha_comboBox");
            this.LevPha_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LevPha_comboBox.FormattingEnabled = true;
            this.LevPha_comboBox.Items.AddRange(new object[] {
            resources.GetString("LevPha_comboBox.Items"),
            resources.GetString("LevPha_comboBox.Items1"),
            resources.GetString("LevPha_comboBox.Items2")});
            this.LevPha_comboBox.Name = "LevPha_comboBox";
            // 
            // LevPha_label
            // 
            resources.ApplyResources(this.LevPha_label, "LevPha_label");
            this.LevPha_label.Name = "LevPha_label";
            // 
            // LevStk_label
            // 
            resources.ApplyResources(this.LevStk_label, "LevStk_label");
            this.LevStk_label.Name = "LevStk_label";
            // 
            // header_groupBox
            // 
            resources.ApplyResources(this.header_groupBox, "header_groupBox");
            this.header_groupBox.Controls.Add(this.NoEsta_label);
            this.header_groupBox.Controls.Add(this.NoEend_label);
            this.header_groupBox.Controls.Add(this.NoEend_numericUpDown);
            this.header_groupBox.Controls.Add(this.NoEsta_numericUpDown);
            this.header_groupBox.Name = "header_groupBox";
            this.header_groupBox.TabStop = false;
            // 
            // NoEsta_label
            // 
            resources.ApplyResources(this.NoEsta_label, "NoEsta_label");
            this.NoEsta_label.Name = "NoEsta_label";
            // 
            // NoEend_label
            // 
            resources.ApplyResources(this.NoEend_label, "NoEend_label");
            this.NoEend_label.Name = "NoEend_label";
            // 
            // NoEend_numericUpDown
            // 
            resources.ApplyResources(this.NoEend_numericUpDown, "NoEend_numericUpDown");
            this.NoEend_numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NoEend_numericUpDown.Name = "NoEend_numericUpDown";
            this.NoEend_numericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // NoEsta_numericUpDown
            // 
            resources.ApplyResources(this.NoEsta_numericUpDown, "NoEsta_numericUpDown");
            this.NoEsta_numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NoEsta_numericUpDown.Name = "NoEsta_numericUpDown";
            this.NoEsta_numericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // EchoForm_UI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wellSetting_groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EchoForm_UI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EchoForm_UI_FormClosing);
            this.wellSetting_groupBox.ResumeLayout(false);
            this.echoNoAlignTabFile_groupBox.ResumeLayout(false);
            this.echoNoAlignTabFile_groupBox.PerformLayout();
            this.calculationMethod_groupBox.ResumeLayout(false);
            this.calculationMethod_groupBox.PerformLayout();
            this.header_groupBox.ResumeLayout(false);
            this.header_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoEend_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoEsta_numericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗体生成代码部分
        /// <summary>
        /// 各种按钮组件等
        /// </summary>
        private GroupBox wellSetting_groupBox;

        private GroupBox calculationMethod_groupBox;
        private Button calculationOK;
        private ComboBox LevStk_comboBox;
        private ComboBox LevPha_comboBox;
        private Label LevPha_label;
        private Label LevStk_label;
        private GroupBox header_groupBox;

        private Label CalFileName_label;
        private Label NoEsta_label;
        private Label NoEend_label;
        /// <summary>
        /// The designer defaults are 1 for the start and 20 for the end, each with a minimum of 1;
        /// ReadConfigPara replaces them when saved settings exist.
        /// </summary>
        private NumericUpDown NoEend_numericUpDown;
        private NumericUpDown NoEsta_numericUpDown;
        private Button ReadConfigPara_Button;
        private GroupBox echoNoAlignTabFile_groupBox;
        private Button selectFile_Button;
        private Button helpButton;
        private Button button2;
        private ComboBox CalFileName_comboBox;
        #endregion
    }
}
