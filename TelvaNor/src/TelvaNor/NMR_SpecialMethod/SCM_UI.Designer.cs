using System;

namespace TelvaNor.NMR_SpecialMethod
{
    public partial class SCM_UI : System.Windows.Forms.Form
    {
        #region 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on the Dispose path. The finalizer path
            // (disposing false) skips them.
            if( disposing )
            {
                // The constructor sets components to null before InitializeComponent assigns a
                // Container, so it can still be null here.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base call comes last so the form and its child controls are torn down after the
            // container.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Decimal literals here use {lo, mid, hi, flags}, with the scale in bits 16-23 of flags.
        /// 65536 is scale 1, so {6,0,0,65536} is 0.6 and {3,0,0,65536} is 0.3. 262144 is scale 4,
        /// so the T2MinNum increment is 0.0001.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCM_UI));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TENum = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.KMNud = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.T2MaxNum = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.T2MinNum = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.L1Exit = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cb_Echo = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtChange = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPtr = new System.Windows.Forms.TextBox();
            this.txtCd = new System.Windows.Forms.TextBox();
            this.txtBinset = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtKpc = new System.Windows.Forms.TextBox();
            this.txtKps = new System.Windows.Forms.TextBox();
            this.txtDmc = new System.Windows.Forms.TextBox();
            this.txtDms = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSkpc = new System.Windows.Forms.TextBox();
            this.txtSkps = new System.Windows.Forms.TextBox();
            this.txtSpc = new System.Windows.Forms.TextBox();
            this.txtSps = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDistc = new System.Windows.Forms.TextBox();
            this.txtT2lm = new System.Windows.Forms.TextBox();
            this.txtDists = new System.Windows.Forms.TextBox();
            this.txtDistt = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.nudProcessingBot = new System.Windows.Forms.NumericUpDown();
            this.nudProcessingTop = new System.Windows.Forms.NumericUpDown();
            this.L1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.QFFErrorCheck = new System.Windows.Forms.ErrorProvider(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.bgWorkRun = new System.ComponentModel.BackgroundWorker();
            this.label13 = new System.Windows.Forms.Label();
            this.cb_EchoTrainType = new System.Windows.Forms.ComboBox();
            this.btn_EchoType = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TENum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KMNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.T2MaxNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.T2MinNum)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudProcessingBot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProcessingTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QFFErrorCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TENum);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.KMNud);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.T2MaxNum);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.T2MinNum);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TENum
            // 
            this.TENum.DecimalPlaces = 2;
            resources.ApplyResources(this.TENum, "TENum");
            this.TENum.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.TENum.Name = "TENum";
            this.TENum.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // KMNud
            // 
            resources.ApplyResources(this.KMNud, "KMNud");
            this.KMNud.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.KMNud.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.KMNud.Name = "KMNud";
            this.KMNud.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // T2MaxNum
            // 
            resources.ApplyResources(this.T2MaxNum, "T2MaxNum");
            this.T2MaxNum.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.T2MaxNum.Name = "T2MaxNum";
            this.T2MaxNum.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // T2MinNum
            // 
            this.T2MinNum.DecimalPlaces = 4;
            this.T2MinNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            resources.ApplyResources(this.T2MinNum, "T2MinNum");
            this.T2MinNum.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.T2MinNum.Name = "T2MinNum";
            this.T2MinNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // L1Exit
            // 
            resources.ApplyResources(this.L1Exit, "L1Exit");
            this.L1Exit.Name = "L1Exit";
            this.L1Exit.UseVisualStyleBackColor = true;
            this.L1Exit.Click += new System.EventHandler(this.L1Exit_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.EventClickBtnExit);
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.EventRunCalculate);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.cb_Echo);
            this.groupBox3.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.EventClickBtnReflashEchoType);
            // 
            // cb_Echo
            // 
            this.cb_Echo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Echo.FormattingEnabled = true;
            this.cb_Echo.Items.AddRange(new object[] {
            resources.GetString("cb_Echo.Items"),
            resources.GetString("cb_Echo.Items1"),
            resources.GetString("cb_Echo.Items2"),
            resources.GetString("cb_Echo.Items3"),
            resources.GetString("cb_Echo.Items4")});
            resources.ApplyResources(this.cb_Echo, "cb_Echo");
            this.cb_Echo.Name = "cb_Echo";
            this.cb_Echo.SelectedIndexChanged += new System.EventHandler(this.EventChangeCBEchoType);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtChange);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.txtPtr);
            this.groupBox4.Controls.Add(this.txtCd);
            this.groupBox4.Controls.Add(this.txtBinset);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.txtKpc);
            this.groupBox4.Controls.Add(this.txtKps);
            this.groupBox4.Controls.Add(this.txtDmc);
            this.groupBox4.Controls.Add(this.txtDms);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.txtSkpc);
            this.groupBox4.Controls.Add(this.txtSkps);
            this.groupBox4.Controls.Add(this.txtSpc);
            this.groupBox4.Controls.Add(this.txtSps);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtDistc);
            this.groupBox4.Controls.Add(this.txtT2lm);
            this.groupBox4.Controls.Add(this.txtDists);
            this.groupBox4.Controls.Add(this.txtDistt);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.label31);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txtChange
            // 
            resources.ApplyResources(this.txtChange, "txtChange");
            this.txtChange.Name = "txtChange";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtPtr
            // 
            resources.ApplyResources(this.txtPtr, "txtPtr");
            this.txtPtr.Name = "txtPtr";
            // 
            // txtCd
            // 
            resources.ApplyResources(this.txtCd, "txtCd");
            this.txtCd.Name = "txtCd";
            // 
            // txtBinset
            // 
            resources.ApplyResources(this.txtBinset, "txtBinset");
            this.txtBinset.Name = "txtBinset";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtKpc
            // 
            resources.ApplyResources(this.txtKpc, "txtKpc");
            this.txtKpc.Name = "txtKpc";
            // 
            // txtKps
            // 
            resources.ApplyResources(this.txtKps, "txtKps");
            this.txtKps.Name = "txtKps";
            // 
            // txtDmc
            // 
            resources.ApplyResources(this.txtDmc, "txtDmc");
            this.txtDmc.Name = "txtDmc";
            // 
            // txtDms
            // 
            resources.ApplyResources(this.txtDms, "txtDms");
            this.txtDms.Name = "txtDms";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtSkpc
            // 
            resources.ApplyResources(this.txtSkpc, "txtSkpc");
            this.txtSkpc.Name = "txtSkpc";
            // 
            // txtSkps
            // 
            resources.ApplyResources(this.txtSkps, "txtSkps");
            this.txtSkps.Name = "txtSkps";
            // 
            // txtSpc
            // 
            resources.ApplyResources(this.txtSpc, "txtSpc");
            this.txtSpc.Name = "txtSpc";
            // 
            // txtSps
            // 
            resources.ApplyResources(this.txtSps, "txtSps");
            this.txtSps.Name = "txtSps";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // txtDistc
            // 
            resources.ApplyResources(this.txtDistc, "txtDistc");
            this.txtDistc.Name = "txtDistc";
            // 
            // txtT2lm
            // 
            resources.ApplyResources(this.txtT2lm, "txtT2lm");
            this.txtT2lm.Name = "txtT2lm";
            // 
            // txtDists
            // 
            resources.ApplyResources(this.txtDists, "txtDists");
            this.txtDists.Name = "txtDists";
            // 
            // txtDistt
            // 
            resources.ApplyResources(this.txtDistt, "txtDistt");
            this.txtDistt.Name = "txtDistt";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.nudProcessingBot);
            this.groupBox2.Controls.Add(this.nudProcessingTop);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // nudProcessingBot
            // 
            this.nudProcessingBot.DecimalPlaces = 2;
            resources.ApplyResources(this.nudProcessingBot, "nudProcessingBot");
            this.nudProcessingBot.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudProcessingBot.Name = "nudProcessingBot";
            this.nudProcessingBot.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // nudProcessingTop
            // 
            this.nudProcessingTop.DecimalPlaces = 2;
            resources.ApplyResources(this.nudProcessingTop, "nudProcessingTop");
            this.nudProcessingTop.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudProcessingTop.Name = "nudProcessingTop";
            // 
            // L1
            // 
            resources.ApplyResources(this.L1, "L1");
            this.L1.Name = "L1";
            this.L1.ReadOnly = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // QFFErrorCheck
            // 
            this.QFFErrorCheck.ContainerControl = this;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // bgWorkRun
            // 
            this.bgWorkRun.WorkerReportsProgress = true;
            this.bgWorkRun.WorkerSupportsCancellation = true;
            this.bgWorkRun.DoWork += new System.ComponentModel.DoWorkEventHandler(this.EventDoWorkBigSCMCalculate);
            this.bgWorkRun.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.EventProgressChangedBigSCMCalculate);
            this.bgWorkRun.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.EventRunWorkerCompletedBigSCMCalculate);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cb_EchoTrainType
            // 
            this.cb_EchoTrainType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_EchoTrainType.FormattingEnabled = true;
            this.cb_EchoTrainType.Items.AddRange(new object[] {
            resources.GetString("cb_EchoTrainType.Items"),
            resources.GetString("cb_EchoTrainType.Items1"),
            resources.GetString("cb_EchoTrainType.Items2")});
            resources.ApplyResources(this.cb_EchoTrainType, "cb_EchoTrainType");
            this.cb_EchoTrainType.Name = "cb_EchoTrainType";
            this.cb_EchoTrainType.SelectedIndexChanged += new System.EventHandler(this.cb_EchoTrainType_SelectedIndexChanged);
            // 
            // btn_EchoType
            // 
            resources.ApplyResources(this.btn_EchoType, "btn_EchoType");
            this.btn_EchoType.Name = "btn_EchoType";
            this.btn_EchoType.UseVisualStyleBackColor = true;
            this.btn_EchoType.Click += new System.EventHandler(this.btn_EchoType_Click);
            // 
            // SCM_UI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_EchoType);
            this.Controls.Add(this.cb_EchoTrainType);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.L1Exit);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.groupBox3);
            this.MaximizeBox = false;
            this.Name = "SCM_UI";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventFormClosingSCM);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TENum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KMNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.T2MaxNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.T2MinNum)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudProcessingBot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProcessingTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QFFErrorCheck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Owns QFFErrorCheck, which is created with this.components, so Dispose releases it
        /// through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown TENum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown KMNud;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown T2MaxNum;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown T2MinNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button L1Exit;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cb_Echo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtDistc;
        private System.Windows.Forms.TextBox txtT2lm;
        private System.Windows.Forms.TextBox txtDists;
        private System.Windows.Forms.TextBox txtDistt;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtChange;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPtr;
        private System.Windows.Forms.TextBox txtCd;
        private System.Windows.Forms.TextBox txtBinset;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtKpc;
        private System.Windows.Forms.TextBox txtKps;
        private System.Windows.Forms.TextBox txtDmc;
        private System.Windows.Forms.TextBox txtDms;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtSkpc;
        private System.Windows.Forms.TextBox txtSkps;
        private System.Windows.Forms.TextBox txtSpc;
        private System.Windows.Forms.TextBox txtSps;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown nudProcessingBot;
        private System.Windows.Forms.NumericUpDown nudProcessingTop;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox L1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ErrorProvider QFFErrorCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// The form creates this worker on the UI thread, so ProgressChanged and RunWorkerCompleted
        /// run on that thread and may touch controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkRun;
        private System.Windows.Forms.ComboBox cb_EchoTrainType;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btn_EchoType;
    }
}
