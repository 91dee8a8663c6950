/*
 * Edits and runs a time-to-depth processing step on a shared data file. The constructor and the
 * Default button load the stored parameters for series 1 into numeric controls through a
 * short-lived MRILPT2DMD work area. OK copies the edited values into a new work area opened for
 * series 0 and runs the processing. It then copies each output curve or wave named by the run from
 * the WIS file into the CIFP file. Progress is reported at 60 after computing and from 60 to 100
 * while copying, and closing the form rewrites the finish file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_MRILP
{
    public class Time2Depth_UI : Form
    {
        T2DFacePar t2dFacePar = new T2DFacePar();

        /// <summary>
        /// 窗体构造函数，批处理序列下调用
        /// </summary>
        public Time2Depth_UI()
        {
            //
            // 必需的设计器支持
            //
            InitializeComponent();
            // This call must follow InitializeComponent, because the controls and their ranges
            // exist only after it runs. The stored values then replace the designer's defaults.
            ShowParam(1);
        }

        /// <summary>
        /// 参数窗体赋值
        /// </summary>
        /// <param name="serNum">序列号</param>
        private void ShowParam(int serNum)
        {
            // The work area is opened only to read facePar and is ended with WorkOver before any
            // control is set.
            MRILPT2DMD T2DM = new MRILPT2DMD();
            T2DM.WorkStart(GlobalParameters.WisFile, serNum);
            T2DFacePar t2dParam = T2DM.mrilpT2DAL.facePar;
            T2DM.WorkOver();
            // Setting a Value outside a control's Minimum..Maximum throws. Stored depths must lie
            // in 0..100000, the step, offsets, gain and stack count in -10000..10000, and the
            // gamma-ray offset in -10000..100000.
            numTopDep.Value = (decimal)t2dParam.topDep;
            numBotDep.Value = (decimal)t2dParam.botDep;
            numRLev.Value = (decimal)t2dParam.rLev;
            numDepOffMr.Value = (decimal)t2dParam.depOffMr;
            numDepOffGr.Value = (decimal)t2dParam.depOffGr;
            numGRGain.Value = (decimal)t2dParam.GRGain;
            numGROff.Value = (decimal)t2dParam.GROff;
            numNumStkGR.Value = (decimal)t2dParam.NumStkGR;
        }


        /// <summary>
        /// 窗口赋值
        /// </summary>
        private void Assignment()
        {
            // Series 0 is opened here, while ShowParam reads series 1. The edited values go into
            // this work area's facePar and are set before MRILPT2DPrecess is called.
            MRILPT2DMD T2DM = new MRILPT2DMD();
            // If the work area cannot be opened, nothing is computed and no message is shown.
            if (T2DM.WorkStart(GlobalParameters.WisFile, 0) == false)
            {
                T2DM.WorkOver();
                return;
            }
            // Decimal to float keeps about seven significant digits, so a depth such as 99999.1234
            // is stored as 99999.125.
            T2DM.mrilpT2DAL.facePar.topDep = (float)numTopDep.Value;
            T2DM.mrilpT2DAL.facePar.botDep = (float)numBotDep.Value;
            T2DM.mrilpT2DAL.facePar.rLev = (float)numRLev.Value;
            T2DM.mrilpT2DAL.facePar.depOffMr = (float)numDepOffMr.Value;
            T2DM.mrilpT2DAL.facePar.depOffGr = (float)numDepOffGr.Value;
            T2DM.mrilpT2DAL.facePar.GRGain = (float)numGRGain.Value;
            T2DM.mrilpT2DAL.facePar.GROff = (float)numGROff.Value;
            // numNumStkGR shows no decimal places, so this cast drops no fraction.
            T2DM.mrilpT2DAL.facePar.NumStkGR = (int)numNumStkGR.Value;
            // The list is passed in empty. Whatever names it holds after a successful run are the
            // curves that WIPOutput copies.
            List<string> outputCurves = new List<string>();
            if (T2DM.MRILPT2DPrecess(outputCurves) == true)
            {
                // 60 marks the end of computing, and WIPOutput spreads the copying over 60 to 100.
                GlobalParameters.UpdateProcess("计算完成！", 60);
                // WorkOver runs before WIPOutput, which opens the same data file again by itself.
                T2DM.WorkOver();
                WIPOutput(outputCurves);
            }
            else
            {
                // On failure nothing is copied and no run info is recorded, but btnOK_Click still
                // closes the form.
                MessageBox.Show("没有计算输出曲线项！");
                T2DM.WorkOver();
            }

        }

        /// <summary>
        /// 恢复默认参数
        /// </summary>
        private void ResetParam()
        {
            // The defaults are the parameters stored under series number 1, the same ones the
            // constructor shows.
            ShowParam(1);
        }

        /// <summary>
        /// 计算完成后输出曲线计算结果
        /// </summary>
        /// <param name="outputCurves">输出曲线的名称列表</param>
        private void WIPOutput(List<string> outputCurves)
        {
            #region 输出结果
            // The WIS file is the source and the CIFP file the destination; both are opened here
            // and closed after the loop. curvesInfo gives each curve's data type, so every name is
            // routed to either the wave or the curve reader.
            WISOperater isop = new WISOperater();
            isop.OpenFile(GlobalParameters.WisFile, "");
            CifpOperater ocifp = new CifpOperater();
            ocifp.OpenFile(GlobalParameters.CifpFile, "");
            Dictionary<string, LoggingDataType> curvesInfo = isop.GetALLCurvesInfo();
            for (int j = 0; j < outputCurves.Count; j++)
            {
                // Copying moves progress from 60 to 100, and the float cast stops j / Count from
                // dividing as integers. With 4 curves, j = 2 gives 60 + 20 = 80.
                GlobalParameters.UpdateProcess(outputCurves[j], 60 + (int)(((float)j) / outputCurves.Count * 40));
                // Every name returned by the run must be a key of curvesInfo; the indexer throws
                // KeyNotFoundException for a name missing from the data file.
                if (curvesInfo[outputCurves[j]] == LoggingDataType.Wave)
                {
                    // A null read skips that name silently, and the loop moves on to the next one.
                    IWave tempWave = isop.ReadWave(outputCurves[j]);
                    if (tempWave != null) ocifp.WriteWave(tempWave);
                }
                else
                {
                    ICurve tempCur = isop.ReadCurve(outputCurves[j]);
                    if (tempCur != null) ocifp.WriteCurve(tempCur);
                }
            }
            // Both files are closed before the run is recorded and the final 100% progress is
            // shown.
            ocifp.CloseFile();
            isop.CloseFile();
            // The run is recorded only on the success path, after both files are closed.
            TelvaNor.Global.NMRProjectAnalysis.AddRuninfo();

            GlobalParameters.UpdateProcess("计算完成！", 100);
            #endregion
        }

        #region btnOK
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The box is modal, so processing does not start until the user dismisses it.
            MessageBox.Show("计算开始，请关闭此提示消息框，\r\n等待计算完成消息！");
            // The dialog stays hidden while the run blocks the UI thread. Close follows on both
            // outcomes, so FormClosing writes its status either way.
            this.Hide();
            Assignment();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel runs nothing but still triggers FormClosing, so the finish file is written
            // just as it is after OK.
            Close();
        }
        #endregion

        #region 窗口关闭操作
        /// <summary>
        /// On an explicit dispose this releases the designer container, then lets the Form base
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗口中按钮操作
        //窗体关闭
        private void Time2Depth_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Empty text with 100 resets the progress display whenever the dialog closes.
            GlobalParameters.UpdateProcess("", 100);

            StreamWriter sWriter;
            // CreateText overwrites the status file, so it holds only the latest close message.
            sWriter = File.CreateText(GlobalParameters.FinishFile);
            // Only the time of day is written, in the current culture's format, without the date.
            sWriter.Write(System.DateTime.Now.ToLongTimeString() + "窗体关闭;");
            sWriter.Close();
        }
        //默认
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Any edits are discarded when the values stored for series 1 are reloaded.
            ResetParam();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.GroupBox grpDepth;
        private System.Windows.Forms.Label lblRLev;
        private System.Windows.Forms.NumericUpDown numRLev;
        private System.Windows.Forms.Label lblBotDep;
        private System.Windows.Forms.NumericUpDown numBotDep;
        private System.Windows.Forms.Label lblTopDep;
        private System.Windows.Forms.NumericUpDown numTopDep;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpGR;
        private System.Windows.Forms.Label lblNumStkGR;
        private System.Windows.Forms.NumericUpDown numNumStkGR;
        private System.Windows.Forms.Label lblGROff;
        private System.Windows.Forms.NumericUpDown numGROff;
        private System.Windows.Forms.NumericUpDown numGRGain;
        private System.Windows.Forms.Label lblGRGain;
        private System.Windows.Forms.GroupBox grpDepOff;
        private System.Windows.Forms.NumericUpDown numDepOffGr;
        private System.Windows.Forms.Label lblDepOffGr;
        private System.Windows.Forms.NumericUpDown numDepOffMr;
        private System.Windows.Forms.Label lblDepOffMr;

        /// <summary>
        /// Sets each control's text and layout from resources and fixes the numeric ranges that
        /// ShowParam must respect. In new decimal(new int[] { lo, mid, hi, flags }), flags of
        /// -2147483648 sets the sign bit, so 10000 becomes -10000. A flags of 262144 puts scale 4
        /// in bits 16 to 23, giving an Increment of 0.0001, and 196608 gives scale 3, or 0.001. The
        /// form is a fixed, topmost dialog kept out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Time2Depth_UI));
            this.grpMain = new System.Windows.Forms.GroupBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.grpDepth = new System.Windows.Forms.GroupBox();
            this.lblRLev = new System.Windows.Forms.Label();
            this.numRLev = new System.Windows.Forms.NumericUpDown();
            this.lblBotDep = new System.Windows.Forms.Label();
            this.numBotDep = new System.Windows.Forms.NumericUpDown();
            this.lblTopDep = new System.Windows.Forms.Label();
            this.numTopDep = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpGR = new System.Windows.Forms.GroupBox();
            this.lblNumStkGR = new System.Windows.Forms.Label();
            this.numNumStkGR = new System.Windows.Forms.NumericUpDown();
            this.lblGROff = new System.Windows.Forms.Label();
            this.numGROff = new System.Windows.Forms.NumericUpDown();
            this.numGRGain = new System.Windows.Forms.NumericUpDown();
            this.lblGRGain = new System.Windows.Forms.Label();
            this.grpDepOff = new System.Windows.Forms.GroupBox();
            this.numDepOffGr = new System.Windows.Forms.NumericUpDown();
            this.lblDepOffGr = new System.Windows.Forms.Label();
            this.numDepOffMr = new System.Windows.Forms.NumericUpDown();
            this.lblDepOffMr = new System.Windows.Forms.Label();
            this.grpMain.SuspendLayout();
            this.grpDepth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRLev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBotDep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTopDep)).BeginInit();
            this.grpGR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumStkGR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGROff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGRGain)).BeginInit();
            this.grpDepOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDepOffGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDepOffMr)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMain
            // 
            resources.ApplyResources(this.grpMain, "grpMain");
            this.grpMain.BackColor = System.Drawing.SystemColors.Control;
            this.grpMain.Controls.Add(this.btnDefault);
            this.grpMain.Controls.Add(this.grpDepth);
            this.grpMain.Controls.Add(this.btnCancel);
            this.grpMain.Controls.Add(this.btnOK);
            this.grpMain.Controls.Add(this.grpGR);
            this.grpMain.Controls.Add(this.grpDepOff);
            this.grpMain.Name = "grpMain";
            this.grpMain.TabStop = false;
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // grpDepth
            // 
            resources.ApplyResources(this.grpDepth, "grpDepth");
            this.grpDepth.Controls.Add(this.lblRLev);
            this.grpDepth.Controls.Add(this.numRLev);
            this.grpDepth.Controls.Add(this.lblBotDep);
            this.grpDepth.Controls.Add(this.numBotDep);
            this.grpDepth.Controls.Add(this.lblTopDep);
            this.grpDepth.Controls.Add(this.numTopDep);
            this.grpDepth.Name = "grpDepth";
            this.grpDepth.TabStop = false;
            // 
            // lblRLev
            // 
            resources.ApplyResources(this.lblRLev, "lblRLev");
            this.lblRLev.Name = "lblRLev";
            // 
            // numRLev
            // 
            resources.ApplyResources(this.numRLev, "numRLev");
            this.numRLev.DecimalPlaces = 4;
            this.numRLev.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numRLev.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numRLev.Name = "numRLev";
            this.numRLev.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblBotDep
            // 
            resources.ApplyResources(this.lblBotDep, "lblBotDep");
            this.lblBotDep.Name = "lblBotDep";
            // 
            // numBotDep
            // 
            resources.ApplyResources(this.numBotDep, "numBotDep");
            this.numBotDep.DecimalPlaces = 4;
            this.numBotDep.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numBotDep.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numBotDep.Name = "numBotDep";
            // 
            // lblTopDep
            // 
            resources.ApplyResources(this.lblTopDep, "lblTopDep");
            this.lblTopDep.Name = "lblTopDep";
            // 
            // numTopDep
            // 
            resources.ApplyResources(this.numTopDep, "numTopDep");
            this.numTopDep.DecimalPlaces = 4;
            this.numTopDep.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numTopDep.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numTopDep.Name = "numTopDep";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpGR
            // 
            resources.ApplyResources(this.grpGR, "grpGR");
            this.grpGR.Controls.Add(this.lblNumStkGR);
            this.grpGR.Controls.Add(this.numNumStkGR);
            this.grpGR.Controls.Add(this.lblGROff);
            this.grpGR.Controls.Add(this.numGROff);
            this.grpGR.Controls.Add(this.numGRGain);
            this.grpGR.Controls.Add(this.lblGRGain);
            this.grpGR.Name = "grpGR";
            this.grpGR.TabStop = false;
            // 
            // lblNumStkGR
            // 
            resources.ApplyResources(this.lblNumStkGR, "lblNumStkGR");
            this.lblNumStkGR.Name = "lblNumStkGR";
            // 
            // numNumStkGR
            // 
            resources.ApplyResources(this.numNumStkGR, "numNumStkGR");
            this.numNumStkGR.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numNumStkGR.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numNumStkGR.Name = "numNumStkGR";
            this.numNumStkGR.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblGROff
            // 
            resources.ApplyResources(this.lblGROff, "lblGROff");
            this.lblGROff.Name = "lblGROff";
            // 
            // numGROff
            // 
            resources.ApplyResources(this.numGROff, "numGROff");
            this.numGROff.DecimalPlaces = 2;
            this.numGROff.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numGROff.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numGROff.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numGROff.Name = "numGROff";
            // 
            // numGRGain
            // 
            resources.ApplyResources(this.numGRGain, "numGRGain");
            this.numGRGain.DecimalPlaces = 2;
            this.numGRGain.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.numGRGain.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numGRGain.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numGRGain.Name = "numGRGain";
            // 
            // lblGRGain
            // 
            resources.ApplyResources(this.lblGRGain, "lblGRGain");
            this.lblGRGain.Name = "lblGRGain";
            // 
            // grpDepOff
            // 
            resources.ApplyResources(this.grpDepOff, "grpDepOff");
            this.grpDepOff.Controls.Add(this.numDepOffGr);
            this.grpDepOff.Controls.Add(this.lblDepOffGr);
            this.grpDepOff.Controls.Add(this.numDepOffMr);
            this.grpDepOff.Controls.Add(this.lblDepOffMr);
            this.grpDepOff.Name = "grpDepOff";
            this.grpDepOff.TabStop = false;
            // 
            // numDepOffGr
            // 
            resources.ApplyResources(this.numDepOffGr, "numDepOffGr");
            this.numDepOffGr.DecimalPlaces = 3;
            this.numDepOffGr.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numDepOffGr.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numDepOffGr.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numDepOffGr.Name = "numDepOffGr";
            // 
            // lblDepOffGr
            // 
            resources.ApplyResources(this.lblDepOffGr, "lblDepOffGr");
            this.lblDepOffGr.Name = "lblDepOffGr";
            // 
            // numDepOffMr
            // 
            resources.ApplyResources(this.numDepOffMr, "numDepOffMr");
            this.numDepOffMr.DecimalPlaces = 3;
            this.numDepOffMr.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.numDepOffMr.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numDepOffMr.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numDepOffMr.Name = "numDepOffMr";
            // 
            // lblDepOffMr
            // 
            resources.ApplyResources(this.lblDepOffMr, "lblDepOffMr");
            this.lblDepOffMr.Name = "lblDepOffMr";
            // 
            // Time2Depth_UI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Time2Depth_UI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Time2Depth_UI_FormClosing);
            this.grpMain.ResumeLayout(false);
            this.grpDepth.ResumeLayout(false);
            this.grpDepth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRLev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBotDep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTopDep)).EndInit();
            this.grpGR.ResumeLayout(false);
            this.grpGR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNumStkGR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGROff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGRGain)).EndInit();
            this.grpDepOff.ResumeLayout(false);
            this.grpDepOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDepOffGr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDepOffMr)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
