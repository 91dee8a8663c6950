/*
 * Edits the echo correction parameters, runs the correction on the WIS work file and copies its
 * output channels into the CIFP project file. The constructor fills the controls through ReadPara.
 * Run hides the form, and RunEchoForm opens an MRExEchoFormMD, writes the control values into its
 * parameter block, processes, and closes it. SaveCurves then reads the written channels back and
 * writes them to the CIFP file. Each WorkStart is matched by WorkOver on every return path.
 * However the form closes, FormClosing sets progress to 100 and writes the finish file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelvaNor.Global;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;

namespace TelvaNor.NMR1D_MREX
{
    /// <summary>
    /// 回波校正参数设置界面: edits the five parameters of MREXEchoFormFacePar, runs
    /// MRExEchoFormMD and copies the channels it writes into the project file.
    /// </summary>
    public class EchoForm_UI : Form
    {
        private IContainer components = null;
        private GroupBox groupBoxMain;
        private Button btnReset;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupBoxConv;
        private Label labelConv;
        private NumericUpDown numConv;
        private GroupBox groupBoxLevel;
        private ComboBox comboLevStk;
        private ComboBox comboLevPha;
        private Label labelLevStk;
        private Label labelLevPha;
        private GroupBox groupBoxEcho;
        private Label labelEchoEnd;
        private Label labelEchoStart;
        private NumericUpDown numEchoEnd;
        private NumericUpDown numEchoStart;

        public EchoForm_UI()
        {
            InitializeComponent();
            // Called after InitializeComponent because it writes into the controls it creates.
            ReadPara(1);
        }

        /// <summary>
        /// 1 loads the parameters stored in the work file; otherwise the defaults.
        /// </summary>
        private void ReadPara(int paraStyle)
        {
            MRExEchoFormMD mrexEchoFormMD = new MRExEchoFormMD();
            // On failure the controls keep what they hold. At construction that is the designer
            // defaults: echoes 1 and 9, scale 0, and no level selected.
            if (!mrexEchoFormMD.WorkStart(GlobalParameters.WisFile, paraStyle))
            {
                mrexEchoFormMD.WorkOver();
                return;
            }

            // A stored value outside a control's range throws ArgumentOutOfRangeException.
            MREXEchoFormFacePar facePar = mrexEchoFormMD.mrexEchoFormAL.mrexEchoFormFacePar;
            numEchoStart.Value = facePar.NoEsta;
            numEchoEnd.Value = facePar.NoEend;
            comboLevPha.SelectedIndex = facePar.LevPha;
            comboLevStk.SelectedIndex = facePar.LevStk;
            // A NaN or infinite Conv makes the decimal cast throw OverflowException.
            numConv.Value = (decimal)facePar.Conv;

            mrexEchoFormMD.WorkOver();
        }

        private void RunEchoForm()
        {
            // Progress is 10 at start and 60 after processing, then climbs to 100 in SaveCurves.
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 10f);

            MRExEchoFormMD mrexEchoFormMD = new MRExEchoFormMD();
            if (!mrexEchoFormMD.WorkStart(GlobalParameters.WisFile, 1))
            {
                mrexEchoFormMD.WorkOver();
                return;
            }

            // The edited values replace the loaded ones before processing stores and uses them.
            MREXEchoFormFacePar facePar = mrexEchoFormMD.mrexEchoFormAL.mrexEchoFormFacePar;
            facePar.NoEsta = (int)numEchoStart.Value;
            facePar.NoEend = (int)numEchoEnd.Value;
            // SelectedIndex is -1 when no item is selected, for example when ReadPara could not
            // load values.
            facePar.LevPha = comboLevPha.SelectedIndex;
            facePar.LevStk = comboLevStk.SelectedIndex;
            // Decimal to float keeps only about seven significant digits, so 999999.99 becomes
            // 1000000.
            facePar.Conv = (float)numConv.Value;

            // MRExEchoFormPrecess fills this list with the names of the channels to copy.
            List<string> curveNameList = new List<string>();
            // On failure nothing is copied into the project file.
            if (!mrexEchoFormMD.MRExEchoFormPrecess(curveNameList))
            {
                MessageBox.Show(HiddenStrings.HiddenString.Get(22364));
                mrexEchoFormMD.WorkOver();
                return;
            }
            // The work file is closed before SaveCurves opens it again for reading.
            mrexEchoFormMD.WorkOver();

            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 60f);
            SaveCurves(curveNameList);
        }

        private void SaveCurves(List<string> curveNameList)
        {
            WISOperater wisOperater = new WISOperater();
            wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
            CifpOperater cifpOperater = new CifpOperater();
            cifpOperater.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));
            Dictionary<string, LoggingDataType> curvesInfo = wisOperater.GetALLCurvesInfo();
            // With 4 channels the progress steps are 60, 70, 80 and 90, and the final call sets
            // 100. An empty list skips the loop.
            for (int i = 0; i < curveNameList.Count; i++)
            {
                // Progress fills 60 to 100 across the channels.
                GlobalParameters.UpdateProcess(curveNameList[i], 60 + (int)((float)i / (float)curveNameList.Count * 40f));
                // A name missing from the WIS channel list throws KeyNotFoundException. Every type
                // other than Wave is copied as a curve.
                if (curvesInfo[curveNameList[i]] == LoggingDataType.Wave)
                {
                    IWave wave = wisOperater.ReadWave(curveNameList[i]);
                    // A channel that reads back as null is skipped without notice.
                    if (wave != null)
                        cifpOperater.WriteWave(wave);
                }
                else
                {
                    ICurve curve = wisOperater.ReadCurve(curveNameList[i]);
                    if (curve != null)
                        cifpOperater.WriteCurve(curve);
                }
            }
            cifpOperater.CloseFile();
            wisOperater.CloseFile();
            // Run information is recorded only after both files are closed.
            NMRProjectAnalysis.AddRuninfo();
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 100f);
        }

        /// <summary>
        /// Runs on every close, so the finish flag is written whether or not processing ran.
        /// </summary>
        private void EchoForm_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100f);
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Uses the same style as the constructor, so edits not yet run are replaced by the
            // values stored in the work file.
            ReadPara(1);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The form is TopMost, so it is hidden while the run blocks the UI thread.
            Hide();
            RunEchoForm();
            // Close runs after RunEchoForm returns, whether it succeeded or not, so the finish
            // file is written after any copying.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without processing, but FormClosing still writes the finish file.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ranges that ReadPara must respect: echo numbers 1 to 100000, scale -1000000 to
        /// 1000000 in steps of 0.01, and three items in each level list. The form is TopMost and
        /// has no minimize or maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxMain = new GroupBox();
            this.btnReset = new Button();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupBoxConv = new GroupBox();
            this.labelConv = new Label();
            this.numConv = new NumericUpDown();
            this.groupBoxLevel = new GroupBox();
            this.comboLevStk = new ComboBox();
            this.comboLevPha = new ComboBox();
            this.labelLevStk = new Label();
            this.labelLevPha = new Label();
            this.groupBoxEcho = new GroupBox();
            this.labelEchoEnd = new Label();
            this.labelEchoStart = new Label();
            this.numEchoEnd = new NumericUpDown();
            this.numEchoStart = new NumericUpDown();
            this.groupBoxMain.SuspendLayout();
            this.groupBoxConv.SuspendLayout();
            ((ISupportInitialize)(this.numConv)).BeginInit();
            this.groupBoxLevel.SuspendLayout();
            this.groupBoxEcho.SuspendLayout();
            ((ISupportInitialize)(this.numEchoEnd)).BeginInit();
            ((ISupportInitialize)(this.numEchoStart)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.btnReset);
            this.groupBoxMain.Controls.Add(this.btnCancel);
            this.groupBoxMain.Controls.Add(this.btnOk);
            this.groupBoxMain.Controls.Add(this.groupBoxConv);
            this.groupBoxMain.Controls.Add(this.groupBoxLevel);
            this.groupBoxMain.Controls.Add(this.groupBoxEcho);
            this.groupBoxMain.Location = new Point(8, 4);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new Size(300, 300);
            this.groupBoxMain.TabStop = false;
            // 
            // groupBoxEcho
            // 
            this.groupBoxEcho.Controls.Add(this.labelEchoStart);
            this.groupBoxEcho.Controls.Add(this.numEchoStart);
            this.groupBoxEcho.Controls.Add(this.labelEchoEnd);
            this.groupBoxEcho.Controls.Add(this.numEchoEnd);
            this.groupBoxEcho.Location = new Point(10, 14);
            this.groupBoxEcho.Name = "groupBoxEcho";
            this.groupBoxEcho.Size = new Size(280, 80);
            this.groupBoxEcho.TabStop = false;
            this.groupBoxEcho.Text = "Echo range";
            this.labelEchoStart.Location = new Point(10, 22);
            this.labelEchoStart.Name = "labelEchoStart";
            this.labelEchoStart.Size = new Size(120, 20);
            this.labelEchoStart.Text = "Start echo";
            this.numEchoStart.Location = new Point(140, 20);
            this.numEchoStart.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numEchoStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEchoStart.Name = "numEchoStart";
            this.numEchoStart.Size = new Size(120, 22);
            this.numEchoStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.labelEchoEnd.Location = new Point(10, 50);
            this.labelEchoEnd.Name = "labelEchoEnd";
            this.labelEchoEnd.Size = new Size(120, 20);
            this.labelEchoEnd.Text = "End echo";
            this.numEchoEnd.Location = new Point(140, 48);
            this.numEchoEnd.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numEchoEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEchoEnd.Name = "numEchoEnd";
            this.numEchoEnd.Size = new Size(120, 22);
            this.numEchoEnd.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // groupBoxLevel
            // 
            this.groupBoxLevel.Controls.Add(this.labelLevPha);
            this.groupBoxLevel.Controls.Add(this.comboLevPha);
            this.groupBoxLevel.Controls.Add(this.labelLevStk);
            this.groupBoxLevel.Controls.Add(this.comboLevStk);
            this.groupBoxLevel.Location = new Point(10, 100);
            this.groupBoxLevel.Name = "groupBoxLevel";
            this.groupBoxLevel.Size = new Size(280, 80);
            this.groupBoxLevel.TabStop = false;
            this.groupBoxLevel.Text = "Levels";
            this.labelLevPha.Location = new Point(10, 22);
            this.labelLevPha.Name = "labelLevPha";
            this.labelLevPha.Size = new Size(120, 20);
            this.labelLevPha.Text = "Phase level";
            // Three items each, so the stored level indices must be 0 to 2.
            this.comboLevPha.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLevPha.Items.AddRange(new object[] { "0", "1", "2" });
            this.comboLevPha.Location = new Point(140, 20);
            this.comboLevPha.Name = "comboLevPha";
            this.comboLevPha.Size = new Size(120, 22);
            this.labelLevStk.Location = new Point(10, 50);
            this.labelLevStk.Name = "labelLevStk";
            this.labelLevStk.Size = new Size(120, 20);
            this.labelLevStk.Text = "Stack level";
            this.comboLevStk.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLevStk.Items.AddRange(new object[] { "0", "1", "2" });
            this.comboLevStk.Location = new Point(140, 48);
            this.comboLevStk.Name = "comboLevStk";
            this.comboLevStk.Size = new Size(120, 22);
            // 
            // groupBoxConv
            // 
            this.groupBoxConv.Controls.Add(this.labelConv);
            this.groupBoxConv.Controls.Add(this.numConv);
            this.groupBoxConv.Location = new Point(10, 186);
            this.groupBoxConv.Name = "groupBoxConv";
            this.groupBoxConv.Size = new Size(280, 52);
            this.groupBoxConv.TabStop = false;
            this.groupBoxConv.Text = "Scale";
            this.labelConv.Location = new Point(10, 22);
            this.labelConv.Name = "labelConv";
            this.labelConv.Size = new Size(120, 20);
            this.labelConv.Text = "Echo scale";
            this.numConv.DecimalPlaces = 2;
            this.numConv.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numConv.Location = new Point(140, 20);
            this.numConv.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numConv.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numConv.Name = "numConv";
            this.numConv.Size = new Size(120, 22);
            // 
            // buttons
            // 
            this.btnOk.Location = new Point(10, 254);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(84, 30);
            this.btnOk.Text = "Run";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnReset.Location = new Point(108, 254);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(84, 30);
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            this.btnCancel.Location = new Point(206, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 30);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // EchoForm_UI
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(316, 312);
            this.Controls.Add(this.groupBoxMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EchoForm_UI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Echo correction";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.EchoForm_UI_FormClosing);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxConv.ResumeLayout(false);
            ((ISupportInitialize)(this.numConv)).EndInit();
            this.groupBoxLevel.ResumeLayout(false);
            this.groupBoxEcho.ResumeLayout(false);
            ((ISupportInitialize)(this.numEchoEnd)).EndInit();
            ((ISupportInitialize)(this.numEchoStart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
