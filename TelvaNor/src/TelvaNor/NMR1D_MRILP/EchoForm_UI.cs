/*
 * Loads echo-processing parameters through MRILPEchoFormMD from the global WIS file, lets the user
 * edit them, runs the processing and then copies a fixed set of result curves into the CIFP file.
 * Each use of MRILPEchoFormMD follows the same order: WorkStart, read or write
 * mrilpEchoFormAL.facePar, then WorkOver, with WorkOver called on the failure paths too. A run
 * hides the form, reports progress through GlobalParameters.UpdateProcess (10 at the start, 60 to
 * 100 while copying) and then closes it. Closing by any route writes the finish file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using System.Collections.Generic;
using TelvaNor.Global;
using TelvaNor.NMR1D_MRILP;
using System.ComponentModel;

using Bravitix.LoggingDataIO;

using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MRILP
{
	public class EchoForm_UI:Form
	{
		private MRILPEchoFormFacePar facePar;
		private IContainer components;
		private GroupBox groupBoxMain;
		private GroupBox groupBoxMode;
		private Button buttonViewMode;
		private TextBox textBoxModeName;
		private Label labelModeName;
		private Button buttonReset;
		private Button buttonCancel;
		private Button buttonRun;
		private GroupBox groupBoxLevel;
		private ComboBox comboBoxLevStk;
		private ComboBox comboBoxLevPha;
		private Label labelLevStk;
		private Label labelLevPha;
		private GroupBox groupBoxEchoRange;
		private Label labelEchoEnd;
		private Label labelEchoStart;
		private NumericUpDown numericEchoEnd;
		private NumericUpDown numericEchoStart;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public EchoForm_UI()
		{
			facePar = new MRILPEchoFormFacePar();
			components = null;
			InitializeComponent();
			// Called after InitializeComponent because it writes straight into the controls that
			// method creates.
			ReadData(1);
		}
		/// <summary>
		/// Reads the data.
		/// </summary>
		/// <param name="mode">The work mode.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadData(int mode)
		{
			MRILPEchoFormMD echoFormMD = new MRILPEchoFormMD();
			MRILPEchoFormFacePar par;
			// If WorkStart fails, the fields are filled from a newly constructed parameter object
			// instead of stored values.
			if (!echoFormMD.WorkStart(GlobalParameters.WisFile, mode))
			{
				echoFormMD.WorkOver();
				par = new MRILPEchoFormFacePar();
			}
			else
			{
				// facePar is taken before WorkOver is called.
				par = echoFormMD.mrilpEchoFormAL.facePar;
				echoFormMD.WorkOver();
			}
			textBoxModeName.Text = par.ModeName;
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, and
			// Minimum is 1 for both boxes. The same applies to SelectedIndex below, where each
			// combo holds three items, so only -1 to 2 is accepted.
			numericEchoStart.Value=par.NoEsta;
			numericEchoEnd.Value=par.NoEend;
			comboBoxLevPha.SelectedIndex=par.LevPha;
			comboBoxLevStk.SelectedIndex = par.LevStk;
		}
		/// <summary>
		/// Views the inf.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewModeInfo()
		{
			MRILPEchoFormMD echoFormMD = new MRILPEchoFormMD();
			// Uses mode 0, while the load and run paths pass 1. On failure nothing is shown.
			if (!echoFormMD.WorkStart(GlobalParameters.WisFile, 0))
			{
				echoFormMD.WorkOver();
				return;
			}
			string modeInf = echoFormMD.ViewModeInf;
			echoFormMD.WorkOver();
			MessageBox.Show(this, modeInf);
		}
		/// <summary>
		/// Runs the echo form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunEchoForm()
		{
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 10f);
			MRILPEchoFormMD echoFormMD = new MRILPEchoFormMD();
			if (!echoFormMD.WorkStart(GlobalParameters.WisFile, 1))
			{
				echoFormMD.WorkOver();
				return;
			}
			// Overwrites the parameters loaded by WorkStart with the on-screen values, so
			// processing uses what the user edited. The decimal casts drop any fraction.
			echoFormMD.mrilpEchoFormAL.facePar.ModeName=textBoxModeName.Text;
			echoFormMD.mrilpEchoFormAL.facePar.LevPha = comboBoxLevPha.SelectedIndex;
			echoFormMD.mrilpEchoFormAL.facePar.LevStk = comboBoxLevStk.SelectedIndex;
			echoFormMD.mrilpEchoFormAL.facePar.NoEsta = (int)numericEchoStart.Value;
			echoFormMD.mrilpEchoFormAL.facePar.NoEend = (int)numericEchoEnd.Value;
			// On failure the curves are not copied and progress stays at 10.
			if (!echoFormMD.MRILPEchoFormPrecess(GlobalParameters.ProcessPath))
			{
				MessageBox.Show(HiddenStrings.HiddenString.Get(22364));
				echoFormMD.WorkOver();
				return;
			}
			echoFormMD.WorkOver();
			// The copy step indexes curvesInfo by each of these eleven names.
			List<string> curveNameList = new List<string>();
			curveNameList.Add(HiddenStrings.HiddenString.Get(22182));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22194));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22208));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22102));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22110));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22118));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22128));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22138));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22146));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22154));
			curveNameList.Add(HiddenStrings.HiddenString.Get(22168));
			CopyCurvesToNMR2DProj(curveNameList);
		}
		/// <summary>
		/// Copies the curves to NMR2D proj.
		/// </summary>
		/// <param name="curveNames">The curve names.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyCurvesToNMR2DProj(List<string> curveNames)
		{
			WISOperater wisOperater = new WISOperater();
			wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));
			CifpOperater cifpOperater = new CifpOperater();
			cifpOperater.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));
			// The Dictionary indexer below throws KeyNotFoundException for a name that is not in
			// the WIS file.
			Dictionary<string, LoggingDataType> curvesInfo = wisOperater.GetALLCurvesInfo();
			ICurve curve;
			for (int i = 0; i < curveNames.Count; i++)
			{
				// Maps the loop onto 60 to 100. With 11 names: i=0 gives 60, i=5 gives
				// 60+(int)(18.18)=78, i=10 gives 96, and the final 100 is set after the loop.
				GlobalParameters.UpdateProcess(curveNames[i], 60 + (int)((float)i / (float)curveNames.Count * 40f));
				// Wave data goes through the wave read/write pair. Every other data type is
				// treated as a curve.
				if (curvesInfo[curveNames[i]] == LoggingDataType.Wave)
				{
					IWave wave = wisOperater.ReadWave(curveNames[i]);
					// A null read is skipped rather than written.
					if (wave!= null)
						cifpOperater.WriteWave(wave);
				}
				else
				{
					curve = wisOperater.ReadCurve(curveNames[i]);
					if (curve != null)
						cifpOperater.WriteCurve(curve);
				}
				
			}
			// Both files are closed before AddRuninfo and the final progress report.
			cifpOperater.CloseFile();
			wisOperater.CloseFile();
			NMRProjectAnalysis.AddRuninfo();
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(22352), 100);
		}

		/// <summary>
		/// Reports completion and writes the finish flag file when the form closes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EchoForm_UI_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on Cancel, on the title-bar close and after a run, because buttonRun_Click ends
			// with Close. The finish file holds the current time plus a fixed suffix.
			GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100);
			System.IO.File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
		}
		/// <summary>
		/// Reloads the parameters.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonReset_Click(object sender, EventArgs e)
		{
			ReadData(1);
		}

		/// <summary>
		/// Runs the processing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonRun_Click(object sender, EventArgs e)
		{
			// The message box blocks until it is dismissed, then the form hides while RunEchoForm
			// runs synchronously. RunEchoForm returns rather than throwing on its failure paths,
			// so Close is still reached.
			MessageBox.Show(HiddenStrings.HiddenString.Get(22386));
			this.Hide();
			RunEchoForm();
			Close();
		}
		/// <summary>
		/// Closes the form.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Shows the mode information.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonViewMode_Click(object sender, EventArgs e)
		{
			ViewModeInfo();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		override protected void Dispose(bool disposing)
		{
			// Only managed components are released when disposing is true.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EchoForm_UI));
			groupBoxMain = new GroupBox();
			groupBoxMode = new GroupBox();
			buttonViewMode = new Button();
			textBoxModeName = new TextBox();
			labelModeName = new Label();
			buttonReset = new Button();
			buttonCancel = new Button();
			buttonRun = new Button();
			groupBoxLevel = new GroupBox();
			comboBoxLevStk = new ComboBox();
			comboBoxLevPha = new ComboBox();
			labelLevStk = new Label();
			labelLevPha = new Label();
			groupBoxEchoRange = new GroupBox();
			labelEchoEnd = new Label();
			labelEchoStart = new Label();
			numericEchoEnd = new NumericUpDown();
			numericEchoStart = new NumericUpDown();
			groupBoxMain.SuspendLayout();
			groupBoxMode.SuspendLayout();
			groupBoxLevel.SuspendLayout();
			groupBoxEchoRange.SuspendLayout();
			((ISupportInitialize)(numericEchoEnd)).BeginInit();
			((ISupportInitialize)(numericEchoStart)).BeginInit();
			SuspendLayout();
			// 
			// groupBoxMain
			// 
			resources.ApplyResources(groupBoxMain, HiddenStrings.HiddenString.Get(22438));
			groupBoxMain.Controls.Add(groupBoxMode);
			groupBoxMain.Controls.Add(buttonReset);
			groupBoxMain.Controls.Add(buttonCancel);
			groupBoxMain.Controls.Add(buttonRun);
			groupBoxMain.Controls.Add(groupBoxLevel);
			groupBoxMain.Controls.Add(groupBoxEchoRange);
			groupBoxMain.Name = HiddenStrings.HiddenString.Get(22438);
			groupBoxMain.TabStop = false;
			// 
			// groupBoxMode
			// 
			resources.ApplyResources(groupBoxMode, HiddenStrings.HiddenString.Get(1354));
			groupBoxMode.Controls.Add(buttonViewMode);
			groupBoxMode.Controls.Add(textBoxModeName);
			groupBoxMode.Controls.Add(labelModeName);
			groupBoxMode.Name = HiddenStrings.HiddenString.Get(1354);
			groupBoxMode.TabStop = false;
			// 
			// buttonViewMode
			// 
			resources.ApplyResources(buttonViewMode, HiddenStrings.HiddenString.Get(22480));
			buttonViewMode.Name = HiddenStrings.HiddenString.Get(22480);
			buttonViewMode.UseVisualStyleBackColor = true;
			buttonViewMode.Click += new EventHandler(buttonViewMode_Click);
			// 
			// textBoxModeName
			// 
			resources.ApplyResources(textBoxModeName, HiddenStrings.HiddenString.Get(22520));
			textBoxModeName.Name = HiddenStrings.HiddenString.Get(22520);
			// 
			// labelModeName
			// 
			resources.ApplyResources(labelModeName, HiddenStrings.HiddenString.Get(1792));
			labelModeName.Name = HiddenStrings.HiddenString.Get(1792);
			// 
			// buttonReset
			// 
			resources.ApplyResources(buttonReset, HiddenStrings.HiddenString.Get(22556));
			buttonReset.Name = HiddenStrings.HiddenString.Get(22556);
			buttonReset.UseVisualStyleBackColor = true;
			buttonReset.Click += new EventHandler(buttonReset_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(buttonCancel, HiddenStrings.HiddenString.Get(22606));
			buttonCancel.Name = HiddenStrings.HiddenString.Get(22606);
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			// 
			// buttonRun
			// 
			resources.ApplyResources(buttonRun, HiddenStrings.HiddenString.Get(22638));
			buttonRun.Name = HiddenStrings.HiddenString.Get(22638);
			buttonRun.UseVisualStyleBackColor = true;
			buttonRun.Click += new EventHandler(buttonRun_Click);
			// 
			// groupBoxLevel
			// 
			resources.ApplyResources(groupBoxLevel, HiddenStrings.HiddenString.Get(18564));
			groupBoxLevel.Controls.Add(comboBoxLevStk);
			groupBoxLevel.Controls.Add(comboBoxLevPha);
			groupBoxLevel.Controls.Add(labelLevStk);
			groupBoxLevel.Controls.Add(labelLevPha);
			groupBoxLevel.Name = HiddenStrings.HiddenString.Get(18564);
			groupBoxLevel.TabStop = false;
			// 
			// comboBoxLevStk
			// 
			resources.ApplyResources(comboBoxLevStk, HiddenStrings.HiddenString.Get(22662));
			comboBoxLevStk.FormattingEnabled = true;
			comboBoxLevStk.Items.AddRange(new object[] {
			resources.GetString(HiddenStrings.HiddenString.Get(22716)),
			resources.GetString(HiddenStrings.HiddenString.Get(22782)),
			resources.GetString(HiddenStrings.HiddenString.Get(22850))});
			comboBoxLevStk.Name = HiddenStrings.HiddenString.Get(22662);
			// 
			// comboBoxLevPha
			// 
			resources.ApplyResources(comboBoxLevPha, HiddenStrings.HiddenString.Get(22918));
			comboBoxLevPha.FormattingEnabled = true;
			comboBoxLevPha.Items.AddRange(new object[] {
			resources.GetString(HiddenStrings.HiddenString.Get(22974)),
			resources.GetString(HiddenStrings.HiddenString.Get(23042)),
			resources.GetString(HiddenStrings.HiddenString.Get(23112))});
			comboBoxLevPha.Name = HiddenStrings.HiddenString.Get(22918);
			// 
			// labelLevStk
			// 
			resources.ApplyResources(labelLevStk, HiddenStrings.HiddenString.Get(1494));
			labelLevStk.Name = HiddenStrings.HiddenString.Get(1494);
			// 
			// labelLevPha
			// 
			resources.ApplyResources(labelLevPha, HiddenStrings.HiddenString.Get(3060));
			labelLevPha.Name = HiddenStrings.HiddenString.Get(3060);
			// 
			// groupBoxEchoRange
			// 
			resources.ApplyResources(groupBoxEchoRange, HiddenStrings.HiddenString.Get(1388));
			groupBoxEchoRange.Controls.Add(labelEchoEnd);
			groupBoxEchoRange.Controls.Add(labelEchoStart);
			groupBoxEchoRange.Controls.Add(numericEchoEnd);
			groupBoxEchoRange.Controls.Add(numericEchoStart);
			groupBoxEchoRange.Name = HiddenStrings.HiddenString.Get(1388);
			groupBoxEchoRange.TabStop = false;
			// 
			// labelEchoEnd
			// 
			resources.ApplyResources(labelEchoEnd, HiddenStrings.HiddenString.Get(7202));
			labelEchoEnd.Name = HiddenStrings.HiddenString.Get(7202);
			// 
			// labelEchoStart
			// 
			resources.ApplyResources(labelEchoStart, HiddenStrings.HiddenString.Get(3168));
			labelEchoStart.Name = HiddenStrings.HiddenString.Get(3168);
			// 
			// numericEchoEnd
			// 
			resources.ApplyResources(numericEchoEnd, HiddenStrings.HiddenString.Get(23182));
			numericEchoEnd.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			numericEchoEnd.Name = HiddenStrings.HiddenString.Get(23182);
			numericEchoEnd.Value = new decimal(new int[] {
			20,
			0,
			0,
			0});
			// 
			// numericEchoStart
			// 
			resources.ApplyResources(numericEchoStart, HiddenStrings.HiddenString.Get(23232));
			numericEchoStart.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			numericEchoStart.Name = HiddenStrings.HiddenString.Get(23232);
			numericEchoStart.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// EchoForm_UI
			// 
			resources.ApplyResources(this, HiddenStrings.HiddenString.Get(12292));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBoxMain);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = HiddenStrings.HiddenString.Get(23286);
			ShowIcon = false;
			ShowInTaskbar = false;
			TopMost = true;
			FormClosing += new FormClosingEventHandler(EchoForm_UI_FormClosing);
			groupBoxMain.ResumeLayout(false);
			groupBoxMode.ResumeLayout(false);
			groupBoxMode.PerformLayout();
			groupBoxLevel.ResumeLayout(false);
			groupBoxLevel.PerformLayout();
			groupBoxEchoRange.ResumeLayout(false);
			groupBoxEchoRange.PerformLayout();
			((ISupportInitialize)(numericEchoEnd)).EndInit();
			((ISupportInitialize)(numericEchoStart)).EndInit();
			ResumeLayout(false);

		}
	}
}
