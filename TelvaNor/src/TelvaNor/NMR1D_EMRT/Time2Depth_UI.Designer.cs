using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelvaNor.NMR1D_MREX;

namespace TelvaNor.NMR1D_EMRT
{
    public class Time2Depth_UI : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Time2Depth_UI()
        {
            // 该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();

            // 加载
            Work(1);
        }

        /// <summary>
        /// 工作入口：
        /// 1--标准参数 2--自适应参数
        /// </summary>
        private void Work(int doFun)
        {
            COSLMRTT2DMD cOSLMRTT2DMD = new COSLMRTT2DMD();
            if (cOSLMRTT2DMD.WorkStart(GlobalParameters.WisFile, doFun) == 0) { cOSLMRTT2DMD.WorkOver(); return; }
            cOSLMRTT2DMD.T2DDepthReviseMD();
            this.topDep.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.topDep;
            this.botDep.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.botDep;
            this.DepthName.Text = cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthName;
            this.rLev.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.rLev;
            this.DepthOffset.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthOffset;
            this.DepthScaleFactor.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthScaleFactor;
            this.NoEchoSmoothLevel.Value = (decimal)cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.NoEchoSmoothLevel;
            cOSLMRTT2DMD.WorkOver();
        }


        private void Work0()
        {

            GlobalParameters.UpdateProcess("T2栏校正...", 10f);
            COSLMRTT2DMD cOSLMRTT2DMD = new COSLMRTT2DMD();
            if (cOSLMRTT2DMD.WorkStart(GlobalParameters.WisFile, 1) == 0) { cOSLMRTT2DMD.WorkOver(); return; }
            cOSLMRTT2DMD.T2DDepthReviseMD();
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.topDep = (float)this.topDep.Value;
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.botDep = (float)this.botDep.Value;
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthName = this.DepthName.Text.Trim();
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.rLev = (float)this.rLev.Value;
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthOffset = (float)this.DepthOffset.Value;
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.DepthScaleFactor = (float)this.DepthScaleFactor.Value;
            cOSLMRTT2DMD.pelletoMRTT2DAL.pelletoMRTT2DFacePar.NoEchoSmoothLevel = (int)this.NoEchoSmoothLevel.Value;
            CoEchoCheckDataGridViewList echoCheckForm = new CoEchoCheckDataGridViewList(cOSLMRTT2DMD.pelletoMRTT2DAL.rawEchoCurve, cOSLMRTT2DMD.pelletoMRTT2DAL.listEchoCombinePara);
            echoCheckForm.Text = "回波串选项";
            echoCheckForm.ShowDialog();

            GlobalParameters.UpdateProcess("T2栏校正...", 20f);

            List<string> recList = new List<string>();
            cOSLMRTT2DMD.T2DProcessMD(recList);

            GlobalParameters.UpdateProcess("T2栏校正...", 40f);

            cOSLMRTT2DMD.EchoCombineMD(recList);

            GlobalParameters.UpdateProcess("T2栏校正...", 60f);

            cOSLMRTT2DMD.WorkOver();

            Save(recList);
        }

        private void Save(List<string> recList)
        {
            Bravitix.LoggingDataIO.WIS.WISOperater wISOperater = new Bravitix.LoggingDataIO.WIS.WISOperater();
            wISOperater.OpenFile(GlobalParameters.WisFile, "核磁数据");

            Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater cifpOperater = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
            cifpOperater.OpenFile(GlobalParameters.CifpFile, "核磁数据");
            Dictionary<string, Bravitix.LoggingDataIO.LoggingDataType> logList = wISOperater.GetALLCurvesInfo();
            for (int ii = 0; ii < recList.Count; ii++)
            {
                GlobalParameters.UpdateProcess(recList[ii], 60 + (int)((float)ii / (float)recList.Count * 40f));

                if (logList[recList[ii]] == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                {
                    Bravitix.LoggingDataIO.IWave wave = wISOperater.ReadWave(recList[ii]);
                    if (wave != null) cifpOperater.WriteWave(wave);
                }
                else
                {
                    Bravitix.LoggingDataIO.ICurve lCurve = wISOperater.ReadCurve(recList[ii]);
                    if (lCurve != null) cifpOperater.WriteCurve(lCurve);
                }
            }
            cifpOperater.CloseFile();
            wISOperater.CloseFile();

            TelvaNor.Global.NMRProjectAnalysis.AddRuninfo();
            GlobalParameters.UpdateProcess("T2栏校正...", 100f);
        }

        private void ReloadParameters()
        {
            Work(1);
        }

        private void TOA_Click(object sender, EventArgs e)
        {
            ReloadParameters();
        }

        private void Time2Depth_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess("", 100f);
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + "完成");
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            Work0();
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Time2Depth_UI));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TOA = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.rLev = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.botDep = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.topDep = new System.Windows.Forms.NumericUpDown();
            this.Cancel = new System.Windows.Forms.Button();
            this.Enter = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.NoEchoSmoothLevel = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.DepthScaleFactor = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.DepthOffset = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DepthName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rLev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.botDep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topDep)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoEchoSmoothLevel)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DepthScaleFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DepthOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.TOA);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.Cancel);
            this.groupBox1.Controls.Add(this.Enter);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TOA
            // 
            resources.ApplyResources(this.TOA, "TOA");
            this.TOA.Name = "TOA";
            this.TOA.UseVisualStyleBackColor = true;
            this.TOA.Click += new System.EventHandler(this.TOA_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.rLev);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.botDep);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.topDep);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rLev
            // 
            this.rLev.DecimalPlaces = 4;
            resources.ApplyResources(this.rLev, "rLev");
            this.rLev.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.rLev.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.rLev.Name = "rLev";
            this.rLev.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // botDep
            // 
            this.botDep.DecimalPlaces = 4;
            this.botDep.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            resources.ApplyResources(this.botDep, "botDep");
            this.botDep.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.botDep.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.botDep.Name = "botDep";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // topDep
            // 
            this.topDep.DecimalPlaces = 4;
            this.topDep.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            resources.ApplyResources(this.topDep, "topDep");
            this.topDep.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.topDep.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.topDep.Name = "topDep";
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Enter
            // 
            resources.ApplyResources(this.Enter, "Enter");
            this.Enter.Name = "Enter";
            this.Enter.UseVisualStyleBackColor = true;
            this.Enter.Click += new System.EventHandler(this.Enter_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.NoEchoSmoothLevel);
            this.groupBox4.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // NoEchoSmoothLevel
            // 
            resources.ApplyResources(this.NoEchoSmoothLevel, "NoEchoSmoothLevel");
            this.NoEchoSmoothLevel.Name = "NoEchoSmoothLevel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.DepthScaleFactor);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.DepthOffset);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // DepthScaleFactor
            // 
            this.DepthScaleFactor.DecimalPlaces = 4;
            this.DepthScaleFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            resources.ApplyResources(this.DepthScaleFactor, "DepthScaleFactor");
            this.DepthScaleFactor.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.DepthScaleFactor.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.DepthScaleFactor.Name = "DepthScaleFactor";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DepthOffset
            // 
            this.DepthOffset.DecimalPlaces = 4;
            this.DepthOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            resources.ApplyResources(this.DepthOffset, "DepthOffset");
            this.DepthOffset.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.DepthOffset.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.DepthOffset.Name = "DepthOffset";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DepthName);
            this.groupBox2.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // DepthName
            // 
            resources.ApplyResources(this.DepthName, "DepthName");
            this.DepthName.Name = "DepthName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Time2Depth_UI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Time2Depth_UI";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Time2Depth_UI_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rLev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.botDep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topDep)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoEchoSmoothLevel)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DepthScaleFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DepthOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button TOA;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown rLev;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown botDep;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown topDep;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Enter;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown NoEchoSmoothLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown DepthScaleFactor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown DepthOffset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox DepthName;
        private System.Windows.Forms.Label label5;
    }
}
