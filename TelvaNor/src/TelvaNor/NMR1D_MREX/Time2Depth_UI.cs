/*
 * Edits the time-to-depth parameters, runs the conversion on the WIS work file and copies its
 * output into the CIFP project file. The constructor and the reset button load the stored
 * parameters into the controls through ReadPara. Start runs ProcessStart, which opens an
 * MRExT2DMD, copies the control values into its parameter block, shows a modal echo check list and
 * processes. It then closes the work file before SaveCurves copies each named curve or wave across
 * and records run information.
 */
namespace TelvaNor.NMR1D_MREX
{

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelvaNor.Global;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using System.IO;
    public class Time2Depth_UI : Form
    {
        private MREXT2DFacePara mrexT2DFacePara;
        private IContainer components = null;
        private GroupBox groupBoxMain;
        private Button btn_resetpara;
        private GroupBox groupBoxDepth;
        private Label labelRLev;
        private NumericUpDown numRLev;
        private Label labelBotDep;
        private NumericUpDown numBotDep;
        private Label labelTopDep;
        private NumericUpDown numTopDep;
        private Button btn_cancel;
        private Button btn_start;
        private GroupBox groupBoxOther;
        private Label labelDepthOffset;
        private NumericUpDown numDepthOffset;
        private NumericUpDown numNoEchoSmoothLevel;
        private Label labelNoEchoSmoothLevel;

        public Time2Depth_UI()
        {
            this.mrexT2DFacePara = new MREXT2DFacePara();
            this.components = null;
            this.InitializeComponent();
            // Called after InitializeComponent because it writes into the controls it creates.
            this.ReadPara(1);
        }

        /// <summary>
        /// dataMode is passed straight to WorkStart, and every caller here passes 1.
        /// </summary>
        private void ReadPara(int dataMode)
        {
            MRExT2DMD MRExT2DMD = new MRExT2DMD();
            // If WorkStart fails, the controls keep their current values. WorkOver runs on both
            // paths.
            if (!MRExT2DMD.WorkStart(GlobalParameters.WisFile, dataMode))
            {
                MRExT2DMD.WorkOver();
            }
            else
            {
                // Assigning a value outside a control's Minimum/Maximum throws
                // ArgumentOutOfRangeException. The depth controls accept 0 to 100000, and the
                // others accept -10000 to 10000.
                this.numTopDep.Value = (decimal) MRExT2DMD.mrexT2DAL.mrexT2DFacePar.topDep;
                this.numBotDep.Value = (decimal) MRExT2DMD.mrexT2DAL.mrexT2DFacePar.botDep;
                this.numRLev.Value = (decimal) MRExT2DMD.mrexT2DAL.mrexT2DFacePar.rLev;
                this.numDepthOffset.Value = (decimal) MRExT2DMD.mrexT2DAL.mrexT2DFacePar.DepthOffset;
                // A NaN or infinite float value throws OverflowException at the decimal cast.
                this.numNoEchoSmoothLevel.Value = (decimal) MRExT2DMD.mrexT2DAL.mrexT2DFacePar.NoEchoSmoothLevel;
                MRExT2DMD.WorkOver();
            }
        }

        /// <summary>
        /// The form is not hidden first, so it stays on top and unresponsive while processing runs
        /// on the UI thread.
        /// </summary>
        private void btn_start_Click(object sender, EventArgs e)
        {
            this.ProcessStart();
            // Closing triggers the FormClosing handler, so the finish flag is written only after
            // processing returns.
            base.Close();
        }

        private void ProcessStart()
        {
            // Progress is 10 here, 20 after the check list and 60 after processing, then runs from
            // 60 to 100 while copying.
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(26590), 10f);
            MRExT2DMD MRExT2DMD = new MRExT2DMD();
            // If the work file cannot be opened, nothing is shown or processed, and the caller
            // still closes the dialog.
            if (!MRExT2DMD.WorkStart(GlobalParameters.WisFile, 1))
            {
                MRExT2DMD.WorkOver();
            }
            else
            {
                // The dialog values are stored in the parameter block before processing.
                // Decimal-to-float conversion can drop some of the four decimal places.
                MRExT2DMD.mrexT2DAL.mrexT2DFacePar.topDep = (float) ((float) this.numTopDep.Value);
                MRExT2DMD.mrexT2DAL.mrexT2DFacePar.botDep = (float) ((float) this.numBotDep.Value);
                MRExT2DMD.mrexT2DAL.mrexT2DFacePar.rLev = (float) ((float) this.numRLev.Value);
                MRExT2DMD.mrexT2DAL.mrexT2DFacePar.DepthOffset = (float) ((float) this.numDepthOffset.Value);
                MRExT2DMD.mrexT2DAL.mrexT2DFacePar.NoEchoSmoothLevel = (int) this.numNoEchoSmoothLevel.Value;
                // The check list gets the MD's raw echo curve and combine-parameter list, and
                // processing starts only after it is closed.
                CoEchoCheckDataGridViewList list = new CoEchoCheckDataGridViewList(MRExT2DMD.mrexT2DAL.rawEchoCurve, MRExT2DMD.mrexT2DAL.listEchoCombinePara);
                list.Text = HiddenStrings.HiddenString.Get(28160);
                // The dialog result is not checked, so processing continues however the check list
                // is closed.
                list.ShowDialog();
                GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(26590), 20f);
                // MRExT2DPrecess fills this list with the names of the curves and waves to copy.
                List<string> savedCurveNames = new List<string>();
                if (MRExT2DMD.MRExT2DPrecess(savedCurveNames))
                {
                    // WorkOver runs before SaveCurves reopens the WIS file for reading.
                    MRExT2DMD.WorkOver();
                    GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(26590), 60f);
                    this.SaveCurves(savedCurveNames);
                }
                else
                {
                    // On failure nothing is copied, and progress stays at 20 until FormClosing
                    // sets 100.
                    MessageBox.Show(HiddenStrings.HiddenString.Get(28014));
                    MRExT2DMD.WorkOver();
                }
            }
        }

        private void ResetPara()
        {
            // Mode 1 reloads the values stored in the work file, replacing edits that have not
            // been run.
            this.ReadPara(1);
        }

        private void btn_resetpara_Click(object sender, EventArgs e)
        {
            this.ResetPara();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel skips processing but still triggers FormClosing.
            base.Close();
        }

        /// <summary>
        /// Runs on every close, whether after Start or Cancel, so the finish flag file is
        /// overwritten and progress jumps to 100 even if processing failed or never ran.
        /// </summary>
        private void Time2Depth_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100f);
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources through
        /// ComponentResourceManager, keyed by the names passed to ApplyResources. The code itself
        /// sets ranges, defaults and handlers: the depths step by 0.0001, rLev and the depth offset
        /// start at 1, and the other controls step by 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Time2Depth_UI));
            this.groupBoxMain = new GroupBox();
            this.btn_resetpara = new Button();
            this.groupBoxDepth = new GroupBox();
            this.labelRLev = new Label();
            this.numRLev = new NumericUpDown();
            this.labelBotDep = new Label();
            this.numBotDep = new NumericUpDown();
            this.labelTopDep = new Label();
            this.numTopDep = new NumericUpDown();
            this.btn_cancel = new Button();
            this.btn_start = new Button();
            this.groupBoxOther = new GroupBox();
            this.labelDepthOffset = new Label();
            this.numDepthOffset = new NumericUpDown();
            this.numNoEchoSmoothLevel = new NumericUpDown();
            this.labelNoEchoSmoothLevel = new Label();
            this.groupBoxMain.SuspendLayout();
            this.groupBoxDepth.SuspendLayout();
            this.numRLev.BeginInit();
            this.numBotDep.BeginInit();
            this.numTopDep.BeginInit();
            this.groupBoxOther.SuspendLayout();
            this.numDepthOffset.BeginInit();
            this.numNoEchoSmoothLevel.BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.groupBoxMain, HiddenStrings.HiddenString.Get(1354));
            this.groupBoxMain.BackColor = SystemColors.Control;
            this.groupBoxMain.Controls.Add(this.btn_resetpara);
            this.groupBoxMain.Controls.Add(this.groupBoxDepth);
            this.groupBoxMain.Controls.Add(this.btn_cancel);
            this.groupBoxMain.Controls.Add(this.btn_start);
            this.groupBoxMain.Controls.Add(this.groupBoxOther);
            this.groupBoxMain.Name = HiddenStrings.HiddenString.Get(1354);
            this.groupBoxMain.TabStop = false;
            manager.ApplyResources(this.btn_resetpara, HiddenStrings.HiddenString.Get(22556));
            this.btn_resetpara.Name = HiddenStrings.HiddenString.Get(22556);
            this.btn_resetpara.UseVisualStyleBackColor = true;
            this.btn_resetpara.Click += new EventHandler(this.btn_resetpara_Click);
            manager.ApplyResources(this.groupBoxDepth, HiddenStrings.HiddenString.Get(26670));
            this.groupBoxDepth.Controls.Add(this.labelRLev);
            this.groupBoxDepth.Controls.Add(this.numRLev);
            this.groupBoxDepth.Controls.Add(this.labelBotDep);
            this.groupBoxDepth.Controls.Add(this.numBotDep);
            this.groupBoxDepth.Controls.Add(this.labelTopDep);
            this.groupBoxDepth.Controls.Add(this.numTopDep);
            this.groupBoxDepth.Name = HiddenStrings.HiddenString.Get(26670);
            this.groupBoxDepth.TabStop = false;
            manager.ApplyResources(this.labelRLev, HiddenStrings.HiddenString.Get(7202));
            this.labelRLev.Name = HiddenStrings.HiddenString.Get(7202);
            manager.ApplyResources(this.numRLev, HiddenStrings.HiddenString.Get(26692));
            this.numRLev.DecimalPlaces = 4;
            this.numRLev.Maximum = new decimal(new int[] { 0x2710, 0, 0, 0 });
            this.numRLev.Minimum = new decimal(new int[] { 0x2710, 0, 0, -2147483648 });
            this.numRLev.Name = HiddenStrings.HiddenString.Get(26692);
            this.numRLev.Value = new decimal(new int[] { 1, 0, 0, 0 });
            manager.ApplyResources(this.labelBotDep, HiddenStrings.HiddenString.Get(1584));
            this.labelBotDep.Name = HiddenStrings.HiddenString.Get(1584);
            manager.ApplyResources(this.numBotDep, HiddenStrings.HiddenString.Get(26748));
            this.numBotDep.DecimalPlaces = 4;
            this.numBotDep.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.numBotDep.Maximum = new decimal(new int[] { 0x186a0, 0, 0, 0 });
            this.numBotDep.Name = HiddenStrings.HiddenString.Get(26748);
            manager.ApplyResources(this.labelTopDep, HiddenStrings.HiddenString.Get(2104));
            this.labelTopDep.Name = HiddenStrings.HiddenString.Get(2104);
            manager.ApplyResources(this.numTopDep, HiddenStrings.HiddenString.Get(26800));
            this.numTopDep.DecimalPlaces = 4;
            this.numTopDep.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.numTopDep.Maximum = new decimal(new int[] { 0x186a0, 0, 0, 0 });
            this.numTopDep.Name = HiddenStrings.HiddenString.Get(26800);
            manager.ApplyResources(this.btn_cancel, HiddenStrings.HiddenString.Get(22606));
            this.btn_cancel.Name = HiddenStrings.HiddenString.Get(22606);
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            manager.ApplyResources(this.btn_start, HiddenStrings.HiddenString.Get(22638));
            this.btn_start.Name = HiddenStrings.HiddenString.Get(22638);
            this.btn_start.UseVisualStyleBackColor = true;
            this.btn_start.Click += new EventHandler(this.btn_start_Click);
            manager.ApplyResources(this.groupBoxOther, HiddenStrings.HiddenString.Get(18564));
            this.groupBoxOther.Controls.Add(this.labelDepthOffset);
            this.groupBoxOther.Controls.Add(this.numDepthOffset);
            this.groupBoxOther.Controls.Add(this.numNoEchoSmoothLevel);
            this.groupBoxOther.Controls.Add(this.labelNoEchoSmoothLevel);
            this.groupBoxOther.Name = HiddenStrings.HiddenString.Get(18564);
            this.groupBoxOther.TabStop = false;
            manager.ApplyResources(this.labelDepthOffset, HiddenStrings.HiddenString.Get(1872));
            this.labelDepthOffset.Name = HiddenStrings.HiddenString.Get(1872);
            manager.ApplyResources(this.numDepthOffset, HiddenStrings.HiddenString.Get(28178));
            this.numDepthOffset.DecimalPlaces = 4;
            this.numDepthOffset.Maximum = new decimal(new int[] { 0x2710, 0, 0, 0 });
            this.numDepthOffset.Minimum = new decimal(new int[] { 0x2710, 0, 0, -2147483648 });
            this.numDepthOffset.Name = HiddenStrings.HiddenString.Get(28178);
            this.numDepthOffset.Value = new decimal(new int[] { 1, 0, 0, 0 });
            manager.ApplyResources(this.numNoEchoSmoothLevel, HiddenStrings.HiddenString.Get(28238));
            this.numNoEchoSmoothLevel.Maximum = new decimal(new int[] { 0x2710, 0, 0, 0 });
            this.numNoEchoSmoothLevel.Minimum = new decimal(new int[] { 0x2710, 0, 0, -2147483648 });
            this.numNoEchoSmoothLevel.Name = HiddenStrings.HiddenString.Get(28238);
            manager.ApplyResources(this.labelNoEchoSmoothLevel, HiddenStrings.HiddenString.Get(1494));
            this.labelNoEchoSmoothLevel.Name = HiddenStrings.HiddenString.Get(1494);
            manager.ApplyResources(this, HiddenStrings.HiddenString.Get(12292));
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBoxMain);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = HiddenStrings.HiddenString.Get(27142);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.Time2Depth_UI_FormClosing);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxDepth.ResumeLayout(false);
            this.groupBoxDepth.PerformLayout();
            this.numRLev.EndInit();
            this.numBotDep.EndInit();
            this.numTopDep.EndInit();
            this.groupBoxOther.ResumeLayout(false);
            this.groupBoxOther.PerformLayout();
            this.numDepthOffset.EndInit();
            this.numNoEchoSmoothLevel.EndInit();
            base.ResumeLayout(false);
        }

        private void SaveCurves(List<string> savedCurveNames)
        {
            WISOperater operater = new WISOperater();
            // Both files are opened with the same mode argument, and the WIS channel list is read
            // once before the loop.
            operater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
            CifpOperater operater2 = new CifpOperater();
            operater2.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));
            Dictionary<string, LoggingDataType> aLLCurvesInfo = operater.GetALLCurvesInfo();
            for (int i = 0; i < savedCurveNames.Count; i++)
            {
                // Progress fills 60 to 100 across the curves. For example, with 5 curves, i=2
                // gives 60 + 0.4*40 = 76. An empty list skips the loop, so there is no division by
                // zero.
                GlobalParameters.UpdateProcess(savedCurveNames[i], 60 + (int) ((((float) i) / ((float) savedCurveNames.Count)) * 40f));
                // The indexer throws KeyNotFoundException if a saved name is missing from the WIS
                // file.
                if (aLLCurvesInfo[savedCurveNames[i]] == LoggingDataType.Wave)
                {
                    IWave wave = operater.ReadWave(savedCurveNames[i]);
                    // A null result skips that name without notice.
                    if (wave != null)
                    {
                        operater2.WriteWave(wave);
                    }
                }
                else
                {
                    // Any type other than Wave is read as a curve.
                    ICurve curve = operater.ReadCurve(savedCurveNames[i]);
                    if (curve != null)
                    {
                        operater2.WriteCurve(curve);
                    }
                }
            }
            // The CIFP target is closed before the WIS source.
            operater2.CloseFile();
            operater.CloseFile();
            // Run information is added only after both files are closed, and the final progress
            // call sets 100.
            NMRProjectAnalysis.AddRuninfo();
            GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(26590), 100f);
        }
    }
}
