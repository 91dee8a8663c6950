namespace TelvaNor.NMR1D_CMR
{
    partial class EchoForm_UI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EchoForm_UI));
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBoxConv = new System.Windows.Forms.GroupBox();
            this.labelConv = new System.Windows.Forms.Label();
            this.numConv = new System.Windows.Forms.NumericUpDown();
            this.groupBoxLevel = new System.Windows.Forms.GroupBox();
            this.comboLevStk = new System.Windows.Forms.ComboBox();
            this.comboLevPha = new System.Windows.Forms.ComboBox();
            this.labelLevStk = new System.Windows.Forms.Label();
            this.labelLevPha = new System.Windows.Forms.Label();
            this.groupBoxEcho = new System.Windows.Forms.GroupBox();
            this.labelEchoEnd = new System.Windows.Forms.Label();
            this.labelEchoStart = new System.Windows.Forms.Label();
            this.numEchoEnd = new System.Windows.Forms.NumericUpDown();
            this.numEchoStart = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMain.SuspendLayout();
            this.groupBoxConv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConv)).BeginInit();
            this.groupBoxLevel.SuspendLayout();
            this.groupBoxEcho.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEchoEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEchoStart)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            resources.ApplyResources(this.groupBoxMain, "groupBoxMain");
            this.groupBoxMain.Controls.Add(this.btnReset);
            this.groupBoxMain.Controls.Add(this.btnCancel);
            this.groupBoxMain.Controls.Add(this.btnOk);
            this.groupBoxMain.Controls.Add(this.groupBoxConv);
            this.groupBoxMain.Controls.Add(this.groupBoxLevel);
            this.groupBoxMain.Controls.Add(this.groupBoxEcho);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.TabStop = false;
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.OnBtn1Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // groupBoxConv
            // 
            resources.ApplyResources(this.groupBoxConv, "groupBoxConv");
            this.groupBoxConv.Controls.Add(this.labelConv);
            this.groupBoxConv.Controls.Add(this.numConv);
            this.groupBoxConv.Name = "groupBoxConv";
            this.groupBoxConv.TabStop = false;
            // 
            // labelConv
            // 
            resources.ApplyResources(this.labelConv, "labelConv");
            this.labelConv.Name = "labelConv";
            // 
            // numConv
            // 
            resources.ApplyResources(this.numConv, "numConv");
            this.numConv.DecimalPlaces = 2;
            this.numConv.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numConv.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numConv.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numConv.Name = "numConv";
            // 
            // groupBoxLevel
            // 
            resources.ApplyResources(this.groupBoxLevel, "groupBoxLevel");
            this.groupBoxLevel.Controls.Add(this.comboLevStk);
            this.groupBoxLevel.Controls.Add(this.comboLevPha);
            this.groupBoxLevel.Controls.Add(this.labelLevStk);
            this.groupBoxLevel.Controls.Add(this.labelLevPha);
            this.groupBoxLevel.Name = "groupBoxLevel";
            this.groupBoxLevel.TabStop = false;
            // 
            // comboLevStk
            // 
            resources.ApplyResources(this.comboLevStk, "comboLevStk");
            this.comboLevStk.FormattingEnabled = true;
            this.comboLevStk.Items.AddRange(new object[] {
            resources.GetString("comboLevStk.Items"),
            resources.GetString("comboLevStk.Items1"),
            resources.GetString("comboLevStk.Items2")});
            this.comboLevStk.Name = "comboLevStk";
            // 
            // comboLevPha
            // 
            resources.ApplyResources(this.comboLevPha, "comboLevPha");
            this.comboLevPha.FormattingEnabled = true;
            this.comboLevPha.Items.AddRange(new object[] {
            resources.GetString("comboLevPha.Items"),
            resources.GetString("comboLevPha.Items1"),
            resources.GetString("comboLevPha.Items2")});
            this.comboLevPha.Name = "comboLevPha";
            // 
            // labelLevStk
            // 
            resources.ApplyResources(this.labelLevStk, "labelLevStk");
            this.labelLevStk.Name = "labelLevStk";
            // 
            // labelLevPha
            // 
            resources.ApplyResources(this.labelLevPha, "labelLevPha");
            this.labelLevPha.Name = "labelLevPha";
            // 
            // groupBoxEcho
            // 
            resources.ApplyResources(this.groupBoxEcho, "groupBoxEcho");
            this.groupBoxEcho.Controls.Add(this.labelEchoEnd);
            this.groupBoxEcho.Controls.Add(this.labelEchoStart);
            this.groupBoxEcho.Controls.Add(this.numEchoEnd);
            this.groupBoxEcho.Controls.Add(this.numEchoStart);
            this.groupBoxEcho.Name = "groupBoxEcho";
            this.groupBoxEcho.TabStop = false;
            // 
            // labelEchoEnd
            // 
            resources.ApplyResources(this.labelEchoEnd, "labelEchoEnd");
            this.labelEchoEnd.Name = "labelEchoEnd";
            // 
            // labelEchoStart
            // 
            resources.ApplyResources(this.labelEchoStart, "labelEchoStart");
            this.labelEchoStart.Name = "labelEchoStart";
            // 
            // numEchoEnd
            // 
            resources.ApplyResources(this.numEchoEnd, "numEchoEnd");
            this.numEchoEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEchoEnd.Name = "numEchoEnd";
            this.numEchoEnd.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // numEchoStart
            // 
            resources.ApplyResources(this.numEchoStart, "numEchoStart");
            this.numEchoStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEchoStart.Name = "numEchoStart";
            this.numEchoStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // EchoForm_UI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EchoForm_UI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxConv.ResumeLayout(false);
            this.groupBoxConv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConv)).EndInit();
            this.groupBoxLevel.ResumeLayout(false);
            this.groupBoxLevel.PerformLayout();
            this.groupBoxEcho.ResumeLayout(false);
            this.groupBoxEcho.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEchoEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEchoStart)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBoxConv;
        private System.Windows.Forms.Label labelConv;
        private System.Windows.Forms.NumericUpDown numConv;
        private System.Windows.Forms.GroupBox groupBoxLevel;
        private System.Windows.Forms.ComboBox comboLevStk;
        private System.Windows.Forms.ComboBox comboLevPha;
        private System.Windows.Forms.Label labelLevStk;
        private System.Windows.Forms.Label labelLevPha;
        private System.Windows.Forms.GroupBox groupBoxEcho;
        private System.Windows.Forms.Label labelEchoEnd;
        private System.Windows.Forms.Label labelEchoStart;
        private System.Windows.Forms.NumericUpDown numEchoEnd;
        private System.Windows.Forms.NumericUpDown numEchoStart;
    }
}
