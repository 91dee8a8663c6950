/*
 * Loads the data-check parameters from the WIS file into the controls and lets the user edit them.
 * On Run, it writes them into a new data-check session, runs the repair, then runs the mode search
 * and shows its report text. When both succeed, the channels picked by the enabled repair flags
 * are copied from the WIS file into the CIFP file. Progress goes through
 * GlobalParameters.UpdateProcess from 10 up to 100. Each module object is started and ended inside
 * the method that creates it, and closing the form always writes the finish file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using System.Collections.Generic;
using TelvaNor.Global;
using System.ComponentModel;

using Bravitix.LoggingDataIO;

using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MRILP
{
	/// <summary>
	/// Quality control: edits the data-check parameters, repairs the raw channels through
	/// MRILPDataCheckMD, finds the acquisition mode through MRILPGetModeMD and shows its report.
	/// </summary>
	public class ModeCheck_UI:Form
	{
		/// <summary>
		/// Stays null unless something assigns it; Dispose only disposes it when it is set.
		/// </summary>
		private IContainer components;
		private GroupBox groupBoxMain;
		private GroupBox groupBoxRAMP;
		private CheckBox checkBoxIsRAMP;
		private CheckBox checkBoxAutoRAMP;
		private Label labelCutRAMP;
		private NumericUpDown numericCutRAMP;
		private GroupBox groupBoxCACT;
		private CheckBox checkBoxIsCACT;
		private GroupBox groupBoxGRP;
		private CheckBox checkBoxIsGRP;
		private CheckBox checkBoxAutoGRP;
		private Label labelNumGRP;
		private NumericUpDown numericNumGRP;
		private Label labelValueGRP;
		private TextBox textBoxValueGRP;
		private TextBox textBoxModeInfo;
		private Button buttonRun;
		private Button buttonReset;
		private Button buttonCancel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModeCheck_UI()
		{
			components = null;
			// Must come before ReadData, which writes into the controls this call creates.
			InitializeComponent();
			// Mode 1 loads the parameters a run would start from.
			ReadData(1);
		}
		/// <summary>
		/// Fills the controls from the stored data-check parameters, or from the defaults when
		/// mode is not 1 or none are stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadData(int mode)
		{
			// A fresh session per call; par is taken before WorkOver ends it and is read
			// afterwards.
			MRILPDataCheckMD dataCheckMD = new MRILPDataCheckMD();
			dataCheckMD.WorkStart(GlobalParameters.WisFile, mode);
			DataCheckFacePar par = dataCheckMD.mrilpDataCheckAL.facePar;
			dataCheckMD.WorkOver();
			checkBoxIsRAMP.Checked = par.IsRAMP == 1;
			checkBoxAutoRAMP.Checked = par.AutoRAMP == 1;
			// Besides its maximum of 1000000, the control's default minimum of 0 makes a negative
			// stored cut value throw here.
			numericCutRAMP.Value = (decimal)par.CutRAMP;
			checkBoxIsCACT.Checked = par.IsCACT == 1;
			checkBoxIsGRP.Checked = par.IsGRP == 1;
			checkBoxAutoGRP.Checked = par.AutoGRP == 1;
			// NumericUpDown throws if the stored count lies outside 1 to 20, the length of
			// ValueGRP.
			numericNumGRP.Value = par.NumGRP;
			// ValueGRP holds character codes, shown as their letters.
			char[] letters = new char[par.ValueGRP.Length];
			// For example, codes 65 and 66 become the text "AB".
			for (int i = 0; i < letters.Length; i++)
				letters[i] = (char)par.ValueGRP[i];
			textBoxValueGRP.Text = new string(letters);
		}
		/// <summary>
		/// Repairs the raw channels, then searches the mode; each step ends its own session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunModeCheck()
		{
			// Progress starts at 10 before the repair, then moves to 40 and 60.
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 10f);
			MRILPDataCheckMD dataCheckMD = new MRILPDataCheckMD();
			// Mode 1 matches ReadData, so the session starts from the stored parameters and the
			// form's values then replace them field by field.
			dataCheckMD.WorkStart(GlobalParameters.WisFile, 1);
			DataCheckFacePar par = dataCheckMD.mrilpDataCheckAL.facePar;
			par.IsRAMP = checkBoxIsRAMP.Checked ? 1 : 0;
			par.AutoRAMP = checkBoxAutoRAMP.Checked ? 1 : 0;
			par.CutRAMP = (float)numericCutRAMP.Value;
			par.IsCACT = checkBoxIsCACT.Checked ? 1 : 0;
			par.IsGRP = checkBoxIsGRP.Checked ? 1 : 0;
			par.AutoGRP = checkBoxAutoGRP.Checked ? 1 : 0;
			par.NumGRP = (int)numericNumGRP.Value;
			// Letters past the end of ValueGRP are ignored; missing ones keep their values.
			for (int i = 0; i < textBoxValueGRP.Text.Length && i < par.ValueGRP.Length; i++)
				par.ValueGRP[i] = textBoxValueGRP.Text[i];
			// The repair uses the edited par, and WorkOver ends the session whether it succeeds or
			// not.
			bool isChecked = dataCheckMD.MRILPDataCheckPrecess();
			dataCheckMD.WorkOver();
			// On failure nothing is copied into the project file.
			if (!isChecked)
			{
				MessageBox.Show(HiddenStrings.HiddenString.Get(22364));
				return;
			}
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 40f);

			MRILPGetModeMD getModeMD = new MRILPGetModeMD();
			getModeMD.WorkStart(GlobalParameters.WisFile);
			// ProcessPath is the mode data base text file, the one the echo step reads too.
			bool isFound = getModeMD.MRILPGetModePrecess(GlobalParameters.ProcessPath);
			getModeMD.WorkOver();
			// Mode search failure shows the same message as a failed repair and copies nothing.
			if (!isFound)
			{
				MessageBox.Show(HiddenStrings.HiddenString.Get(22364));
				return;
			}
			// The same report text the mode search stores in stream 22078.
			textBoxModeInfo.Text = getModeMD.mrilpGetModeAL.DataStrShow + getModeMD.mrilpGetModeAL.ModeStrShow + getModeMD.mrilpGetModeAL.ParaStrShow;
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 60f);

			// The repaired channels and their backups, as the data check wrote them.
			List<string> curveNameList = new List<string>();
			// The flags come from the form, so each enabled repair adds two names. With none
			// enabled, the list is empty and the copy still records the run and reports 100.
			if (par.IsRAMP == 1)
			{
				curveNameList.Add(HiddenStrings.HiddenString.Get(22044));
				curveNameList.Add(HiddenStrings.HiddenString.Get(23346));
			}
			if (par.IsGRP == 1)
			{
				curveNameList.Add(HiddenStrings.HiddenString.Get(21988));
				curveNameList.Add(HiddenStrings.HiddenString.Get(23360));
			}
			if (par.IsCACT == 1)
			{
				curveNameList.Add(HiddenStrings.HiddenString.Get(22222));
				curveNameList.Add(HiddenStrings.HiddenString.Get(23372));
			}
			CopyCurvesToNMR2DProj(curveNameList);
		}
		/// <summary>
		/// Copies the curves to the project file and records the run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyCurvesToNMR2DProj(List<string> curveNames)
		{
			WISOperater wisOperater = new WISOperater();
			wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
			CifpOperater cifpOperater = new CifpOperater();
			cifpOperater.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));
			// Each name must be a key here, since the dictionary indexer throws on a missing one.
			Dictionary<string, LoggingDataType> curvesInfo = wisOperater.GetALLCurvesInfo();
			for (int i = 0; i < curveNames.Count; i++)
			{
				// Progress spans 60 to below 100; with 4 names, i = 2 gives 60 + (int)(0.5 × 40) =
				// 80.
				GlobalParameters.UpdateProcess(curveNames[i], 60 + (int)((float)i / (float)curveNames.Count * 40f));
				// Waves and curves use separate read and write calls, and a null read is skipped
				// without an error.
				if (curvesInfo[curveNames[i]] == LoggingDataType.Wave)
				{
					IWave wave = wisOperater.ReadWave(curveNames[i]);
					if (wave != null)
						cifpOperater.WriteWave(wave);
				}
				else
				{
					ICurve curve = wisOperater.ReadCurve(curveNames[i]);
					if (curve != null)
						cifpOperater.WriteCurve(curve);
				}
			}
			// Both files close only after every write, and the run is recorded after they are
			// closed.
			cifpOperater.CloseFile();
			wisOperater.CloseFile();
			NMRProjectAnalysis.AddRuninfo();
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 100);
		}

		/// <summary>
		/// Reports completion and writes the finish flag file when the form closes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ModeCheck_UI_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, by the Close button or the title bar, even if Run was never
			// pressed.
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100);
			// Overwrites the file with the current long time followed by a fixed suffix.
			System.IO.File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
		}
		/// <summary>
		/// Runs the check; the form stays open with the mode report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonRun_Click(object sender, EventArgs e)
		{
			// Runs synchronously on the UI thread, so the form does not respond until it returns.
			RunModeCheck();
		}
		/// <summary>
		/// Reloads from the file and discards unsaved edits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonReset_Click(object sender, EventArgs e)
		{
			// Mode 1 again, the same source the constructor uses.
			ReadData(1);
		}
		/// <summary>
		/// Close raises FormClosing, so this also writes the finish file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		override protected void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Wires the three buttons and FormClosing. The 1 to 20 range of numericNumGRP and the
		/// 20-character MaxLength of textBoxValueGRP bound what RunModeCheck can write into par.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.groupBoxMain = new GroupBox();
			this.groupBoxRAMP = new GroupBox();
			this.checkBoxIsRAMP = new CheckBox();
			this.checkBoxAutoRAMP = new CheckBox();
			this.labelCutRAMP = new Label();
			this.numericCutRAMP = new NumericUpDown();
			this.groupBoxCACT = new GroupBox();
			this.checkBoxIsCACT = new CheckBox();
			this.groupBoxGRP = new GroupBox();
			this.checkBoxIsGRP = new CheckBox();
			this.checkBoxAutoGRP = new CheckBox();
			this.labelNumGRP = new Label();
			this.numericNumGRP = new NumericUpDown();
			this.labelValueGRP = new Label();
			this.textBoxValueGRP = new TextBox();
			this.textBoxModeInfo = new TextBox();
			this.buttonRun = new Button();
			this.buttonReset = new Button();
			this.buttonCancel = new Button();
			this.groupBoxMain.SuspendLayout();
			this.groupBoxRAMP.SuspendLayout();
			((ISupportInitialize)(this.numericCutRAMP)).BeginInit();
			this.groupBoxCACT.SuspendLayout();
			this.groupBoxGRP.SuspendLayout();
			((ISupportInitialize)(this.numericNumGRP)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxMain
			// 
			this.groupBoxMain.Controls.Add(this.groupBoxRAMP);
			this.groupBoxMain.Controls.Add(this.groupBoxCACT);
			this.groupBoxMain.Controls.Add(this.groupBoxGRP);
			this.groupBoxMain.Controls.Add(this.textBoxModeInfo);
			this.groupBoxMain.Controls.Add(this.buttonRun);
			this.groupBoxMain.Controls.Add(this.buttonReset);
			this.groupBoxMain.Controls.Add(this.buttonCancel);
			this.groupBoxMain.Location = new Point(8, 4);
			this.groupBoxMain.Name = "groupBoxMain";
			this.groupBoxMain.Size = new Size(560, 330);
			this.groupBoxMain.TabStop = false;
			// 
			// groupBoxRAMP
			// 
			this.groupBoxRAMP.Controls.Add(this.checkBoxIsRAMP);
			this.groupBoxRAMP.Controls.Add(this.checkBoxAutoRAMP);
			this.groupBoxRAMP.Controls.Add(this.labelCutRAMP);
			this.groupBoxRAMP.Controls.Add(this.numericCutRAMP);
			this.groupBoxRAMP.Location = new Point(10, 14);
			this.groupBoxRAMP.Name = "groupBoxRAMP";
			this.groupBoxRAMP.Size = new Size(250, 100);
			this.groupBoxRAMP.TabStop = false;
			this.groupBoxRAMP.Text = "Echo amplitude";
			this.checkBoxIsRAMP.Location = new Point(10, 20);
			this.checkBoxIsRAMP.Name = "checkBoxIsRAMP";
			this.checkBoxIsRAMP.Size = new Size(110, 20);
			this.checkBoxIsRAMP.Text = "Repair";
			this.checkBoxAutoRAMP.Location = new Point(130, 20);
			this.checkBoxAutoRAMP.Name = "checkBoxAutoRAMP";
			this.checkBoxAutoRAMP.Size = new Size(110, 20);
			this.checkBoxAutoRAMP.Text = "Auto cut";
			this.labelCutRAMP.Location = new Point(10, 54);
			this.labelCutRAMP.Name = "labelCutRAMP";
			this.labelCutRAMP.Size = new Size(110, 20);
			this.labelCutRAMP.Text = "Cut value";
			this.numericCutRAMP.DecimalPlaces = 2;
			this.numericCutRAMP.Location = new Point(130, 52);
			this.numericCutRAMP.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numericCutRAMP.Name = "numericCutRAMP";
			this.numericCutRAMP.Size = new Size(110, 22);
			// 
			// groupBoxCACT
			// 
			this.groupBoxCACT.Controls.Add(this.checkBoxIsCACT);
			this.groupBoxCACT.Location = new Point(10, 120);
			this.groupBoxCACT.Name = "groupBoxCACT";
			this.groupBoxCACT.Size = new Size(250, 56);
			this.groupBoxCACT.TabStop = false;
			this.groupBoxCACT.Text = "Activation";
			this.checkBoxIsCACT.Location = new Point(10, 22);
			this.checkBoxIsCACT.Name = "checkBoxIsCACT";
			this.checkBoxIsCACT.Size = new Size(110, 20);
			this.checkBoxIsCACT.Text = "Repair";
			// 
			// groupBoxGRP
			// 
			this.groupBoxGRP.Controls.Add(this.checkBoxIsGRP);
			this.groupBoxGRP.Controls.Add(this.checkBoxAutoGRP);
			this.groupBoxGRP.Controls.Add(this.labelNumGRP);
			this.groupBoxGRP.Controls.Add(this.numericNumGRP);
			this.groupBoxGRP.Controls.Add(this.labelValueGRP);
			this.groupBoxGRP.Controls.Add(this.textBoxValueGRP);
			this.groupBoxGRP.Location = new Point(10, 182);
			this.groupBoxGRP.Name = "groupBoxGRP";
			this.groupBoxGRP.Size = new Size(250, 130);
			this.groupBoxGRP.TabStop = false;
			this.groupBoxGRP.Text = "Group";
			this.checkBoxIsGRP.Location = new Point(10, 20);
			this.checkBoxIsGRP.Name = "checkBoxIsGRP";
			this.checkBoxIsGRP.Size = new Size(110, 20);
			this.checkBoxIsGRP.Text = "Repair";
			this.checkBoxAutoGRP.Location = new Point(130, 20);
			this.checkBoxAutoGRP.Name = "checkBoxAutoGRP";
			this.checkBoxAutoGRP.Size = new Size(110, 20);
			this.checkBoxAutoGRP.Text = "Auto";
			this.labelNumGRP.Location = new Point(10, 54);
			this.labelNumGRP.Name = "labelNumGRP";
			this.labelNumGRP.Size = new Size(110, 20);
			this.labelNumGRP.Text = "Cycle length";
			this.numericNumGRP.Location = new Point(130, 52);
			this.numericNumGRP.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.numericNumGRP.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericNumGRP.Name = "numericNumGRP";
			this.numericNumGRP.Size = new Size(110, 22);
			this.numericNumGRP.Value = new decimal(new int[] { 20, 0, 0, 0 });
			this.labelValueGRP.Location = new Point(10, 90);
			this.labelValueGRP.Name = "labelValueGRP";
			this.labelValueGRP.Size = new Size(60, 20);
			this.labelValueGRP.Text = "Cycle";
			this.textBoxValueGRP.Location = new Point(70, 88);
			this.textBoxValueGRP.MaxLength = 20;
			this.textBoxValueGRP.Name = "textBoxValueGRP";
			this.textBoxValueGRP.Size = new Size(170, 22);
			// 
			// textBoxModeInfo
			// 
			this.textBoxModeInfo.Location = new Point(270, 20);
			this.textBoxModeInfo.Multiline = true;
			this.textBoxModeInfo.Name = "textBoxModeInfo";
			this.textBoxModeInfo.ReadOnly = true;
			this.textBoxModeInfo.ScrollBars = ScrollBars.Both;
			this.textBoxModeInfo.Size = new Size(280, 256);
			this.textBoxModeInfo.WordWrap = false;
			// 
			// buttons
			// 
			this.buttonRun.Location = new Point(270, 288);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new Size(84, 30);
			this.buttonRun.Text = "Run";
			this.buttonRun.UseVisualStyleBackColor = true;
			this.buttonRun.Click += new EventHandler(this.buttonRun_Click);
			this.buttonReset.Location = new Point(368, 288);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new Size(84, 30);
			this.buttonReset.Text = "Reset";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
			this.buttonCancel.Location = new Point(466, 288);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(84, 30);
			this.buttonCancel.Text = "Close";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// ModeCheck_UI
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(576, 342);
			this.Controls.Add(this.groupBoxMain);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModeCheck_UI";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Mode check";
			this.TopMost = true;
			this.FormClosing += new FormClosingEventHandler(this.ModeCheck_UI_FormClosing);
			this.groupBoxMain.ResumeLayout(false);
			this.groupBoxMain.PerformLayout();
			this.groupBoxRAMP.ResumeLayout(false);
			((ISupportInitialize)(this.numericCutRAMP)).EndInit();
			this.groupBoxCACT.ResumeLayout(false);
			this.groupBoxGRP.ResumeLayout(false);
			this.groupBoxGRP.PerformLayout();
			((ISupportInitialize)(this.numericNumGRP)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
