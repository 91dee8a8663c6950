/*
 * Lists the wave curves stored in the project's CIFP file, lets the user pick one wave for the
 * Standard group and up to four optional groups, and sets each group's Tw, Te and sample length.
 * It then writes trimmed copies of those waves back into the CIFP file, copies them into the WIS
 * file, and stores the group table next to them as a serialized stream. The constructor fills the
 * combos through LoadWaveCurves while isLoaded is false. After that, each combo handler fills its
 * length box from waveSampleCounts, and BuildEchoFile reads every box when Build is clicked.
 * waveNames and waveSampleCounts are shared by position between loading and the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TelvaNor.Global;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using System.Linq;
using System.Runtime.CompilerServices;
namespace TelvaNor.NMR1D_CPLMRT
{
	/// <summary>
	/// Dialog that builds the calibration echo file from picked wave curves, their Tw/Te values and
	/// sample counts.
	/// </summary>
	public class EchoForm_UI : Form
	{
		/// <summary>
		/// Stays false until construction finishes, so the selection handlers do nothing while the
		/// combos are being filled.
		/// </summary>
		private bool isLoaded;
		/// <summary>
		/// Maps each curve name in the CIFP file to its data type. LoadWaveCurves replaces it with
		/// the dictionary returned by GetALLCurvesInfo, so the cleared instance is not the one
		/// kept. Only entries of type Wave are used.
		/// </summary>
		private Dictionary<string, LoggingDataType> curveInfos;
		/// <summary>
		/// Sample count per wave curve, parallel to waveNames.
		/// </summary>
		private List<int> waveSampleCounts;
		/// <summary>
		/// Names of the wave-type curves in curveInfos enumeration order. This is also the item
		/// order of all five curve combos.
		/// </summary>
		private List<string> waveNames;
		/// <summary>
		/// Set to null by the constructor and not assigned elsewhere in this class, so Dispose only
		/// reaches base.Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TextBox txtDiffClayLength;
		private Label lblDiffClaySample;
		private TextBox txtSmcLength;
		private Label lblSmcSample;
		private TextBox txtDiffMaxLength;
		private Label lblDiffMaxSample;
		private TextBox txtSclayLength;
		private Label lblSclaySample;
		private TextBox txtCifLength;
		private Label lblCifSample;
		private CheckBox chkDiffClay;
		private CheckBox chkSmc;
		private CheckBox chkDiffMax;
		private CheckBox chkSclay;
		private CheckBox chkCif;
		private Label lblFunction;
		private TextBox txtFunction;
		private TextBox txtDiffClayTe;
		private Label lblDiffClayTe;
		private TextBox txtDiffClayTw;
		private Label lblDiffClayTw;
		private ComboBox cboDiffClay;
		private TextBox txtSmcTe;
		private Label lblSmcTe;
		private TextBox txtSmcTw;
		private Label lblSmcTw;
		private ComboBox cboSmc;
		private TextBox txtDiffMaxTe;
		private Label lblDiffMaxTe;
		private TextBox txtDiffMaxTw;
		private Label lblDiffMaxTw;
		private ComboBox cboDiffMax;
		private TextBox txtSclayTe;
		private Label lblSclayTe;
		private TextBox txtSclayTw;
		private Label lblSclayTw;
		private ComboBox cboSclay;
		private TextBox txtCifTe;
		private Label lblCifTe;
		private TextBox txtCifTw;
		private Label lblCifTw;
		private ComboBox cboCif;
		private Label lblLongSpacing;
		private Label lblShortSpacing;
		private ComboBox cboEchoData;
		private Label lblEchoData;
		private Button btnBuild;
		private Button btnClose;
		/// <summary>
		/// Controls must exist before anything touches them, so InitializeComponent runs first.
		/// Only after that are the default echo-data choice set and the curve lists loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EchoForm_UI()
		{
			this.isLoaded = false;
			this.curveInfos = new Dictionary<string, LoggingDataType>();
			this.waveSampleCounts = new List<int>();
			this.waveNames = new List<string>();
			this.components = null;
			this.InitializeComponent();
			// Starts the echo-data combo on the second of its two fixed entries.
			this.cboEchoData.SelectedIndex = 1;
			// Runs before isLoaded is set, so filling the combos does not trigger length updates.
			this.LoadWaveCurves();
			this.isLoaded = true;
		}
		/// <summary>
		/// Opens the CIFP file, then reads every wave-type curve in full only to record its sample
		/// count. It refills all five combos with the same name list and closes the file. No combo
		/// item is selected afterwards, so the length boxes stay empty until the user picks a
		/// curve.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadWaveCurves()
		{
			this.curveInfos.Clear();
			this.waveSampleCounts.Clear();
			CifpOperater cifpOperater = new CifpOperater();
			cifpOperater.OpenFile(GlobalParameters.CifpFile, "rw");
			this.curveInfos = cifpOperater.GetALLCurvesInfo();
			// ElementAt(i) enumerates the dictionary from its start on each call. Curves are
			// visited in the dictionary's enumeration order.
			for (int i = 0; i < this.curveInfos.Count; i++)
			{
				// waveNames and waveSampleCounts are filled in step, and the combos get waveNames
				// in the same order. A combo's SelectedIndex therefore indexes waveSampleCounts
				// directly.
				if (this.curveInfos.ElementAt(i).Value.Equals(LoggingDataType.Wave))
				{
					this.waveNames.Add(this.curveInfos.ElementAt(i).Key.ToString());
					Bravitix.LoggingDataIO.IWave wave = cifpOperater.ReadWave(this.curveInfos.ElementAt(i).Key.ToString());
					this.waveSampleCounts.Add(wave.samples);
				}
			}
			// Clearing before refilling keeps every combo's items aligned with waveNames position
			// for position.
			this.cboCif.Items.Clear();
			this.cboSclay.Items.Clear();
			this.cboDiffMax.Items.Clear();
			this.cboSmc.Items.Clear();
			this.cboDiffClay.Items.Clear();
			for (int j = 0; j < this.waveNames.Count; j++)
			{
				this.cboCif.Items.Add(this.waveNames[j]);
				this.cboSclay.Items.Add(this.waveNames[j]);
				this.cboDiffMax.Items.Add(this.waveNames[j]);
				this.cboSmc.Items.Add(this.waveNames[j]);
				this.cboDiffClay.Items.Add(this.waveNames[j]);
			}
			cifpOperater.CloseFile();
		}
		/// <summary>
		/// Closes the dialog without writing to either file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnBuild_Click(object sender, EventArgs e)
		{
			this.BuildEchoFile();
		}
		/// <summary>
		/// Builds the Standard group, then each checked optional group. For each group it reads the
		/// picked wave, trims every level, renames the wave and writes it back to CIFP. It then
		/// copies all groups to WIS and appends the serialized group table. It reports progress at
		/// 10 and 100, records run info and closes the dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildEchoFile()
		{
			GlobalParameters.UpdateProcess("Processing...", 10f);
			CifpOperater cifpOperater = new CifpOperater();
			cifpOperater.OpenFile(GlobalParameters.CifpFile, "rw");
			Bravitix.LoggingDataIO.StandEchoCurve standEchoCurve = new Bravitix.LoggingDataIO.StandEchoCurve();
			// There is room for six groups; this dialog fills at most five, Standard plus four
			// optional ones.
			standEchoCurve.Name = new string[6];
			standEchoCurve.Te = new float[6];
			standEchoCurve.Tw = new float[6];
			standEchoCurve.NoE = new int[6];
			// NoG counts filled groups and starts at 1 for Standard, which is built on every run
			// regardless of any checkbox.
			standEchoCurve.NoG = 1;
			standEchoCurve.Name[0] = "Standard";
			// Requires numeric text in the Tw, Te and length boxes and a selected curve in the
			// combo. Parse and SelectedItem.ToString throw otherwise, and any waves already
			// written stay in the file.
			standEchoCurve.Tw[0] = float.Parse(this.txtCifTw.Text.Trim());
			standEchoCurve.Te[0] = float.Parse(this.txtCifTe.Text.Trim());
			Bravitix.LoggingDataIO.IWave wave = cifpOperater.ReadWave(this.cboCif.SelectedItem.ToString());
			// Clamped to the wave's own sample count so that each per-level copy stays inside its
			// source row.
			int num = Math.Min(int.Parse(this.txtCifLength.Text.Trim()), wave.samples);
			// The header's level count, depth range and level spacing come from the Standard wave
			// only.
			standEchoCurve.NumLev = wave.numlev;
			standEchoCurve.topDep = wave.topdep;
			standEchoCurve.botDep = wave.botdep;
			standEchoCurve.rLev = wave.spacing;
			standEchoCurve.NoE[0] = num;
			// Trims every depth level to its first num samples, keeping levels back to back. With
			// samples 1000, num 500 and numlev 3, level 1 is copied from offset 1000 to offset
			// 500, and the result holds 1500 values.
			float[] array = new float[num * wave.numlev];
			for (int i = 0; i < wave.numlev; i++)
			{
				Array.Copy(wave.values, i * wave.samples, array, i * num, num);
			}
			// The trimmed wave is stored under its group name, not its source name. The WIS copy
			// loop later finds each wave again by Name[n], so these names must match.
			wave.name = standEchoCurve.Name[standEchoCurve.NoG - 1];
			wave.values = array;
			wave.samples = num;
			// Writes through the same open operator, so the later ReadWave by group name returns
			// this trimmed copy.
			cifpOperater.WriteWave(wave);
			// Optional groups take the next free slot in the fixed order DiffMax, SMC, SMClay,
			// DiffClay. NoG is incremented first, so NoG - 1 is the new slot.
			if (this.chkDiffMax.Checked)
			{
				standEchoCurve.NoG++;
				standEchoCurve.Tw[standEchoCurve.NoG - 1] = float.Parse(this.txtDiffMaxTw.Text.Trim());
				standEchoCurve.Te[standEchoCurve.NoG - 1] = float.Parse(this.txtDiffMaxTe.Text.Trim());
				standEchoCurve.Name[standEchoCurve.NoG - 1] = "DiffMax";
				Bravitix.LoggingDataIO.IWave wave2 = cifpOperater.ReadWave(this.cboDiffMax.SelectedItem.ToString());
				int num2 = Math.Min(int.Parse(this.txtDiffMaxLength.Text.Trim()), wave2.samples);
				standEchoCurve.NoE[standEchoCurve.NoG - 1] = num2;
				// Same per-level trim as the Standard block, but using this wave's own samples and
				// numlev, which may differ from the Standard wave's.
				array = new float[num2 * wave2.numlev];
				for (int j = 0; j < wave2.numlev; j++)
				{
					Array.Copy(wave2.values, j * wave2.samples, array, j * num2, num2);
				}
				wave2.name = standEchoCurve.Name[standEchoCurve.NoG - 1];
				wave2.values = array;
				wave2.samples = num2;
				cifpOperater.WriteWave(wave2);
			}
			// With DiffMax unchecked and SMC checked, NoG goes from 1 to 2 here and SMC fills slot
			// 1.
			if (this.chkSmc.Checked)
			{
				standEchoCurve.NoG++;
				standEchoCurve.Tw[standEchoCurve.NoG - 1] = float.Parse(this.txtSmcTw.Text.Trim());
				standEchoCurve.Te[standEchoCurve.NoG - 1] = float.Parse(this.txtSmcTe.Text.Trim());
				standEchoCurve.Name[standEchoCurve.NoG - 1] = "SMC";
				Bravitix.LoggingDataIO.IWave wave3 = cifpOperater.ReadWave(this.cboSmc.SelectedItem.ToString());
				int num3 = Math.Min(int.Parse(this.txtSmcLength.Text.Trim()), wave3.samples);
				standEchoCurve.NoE[standEchoCurve.NoG - 1] = num3;
				array = new float[num3 * wave3.numlev];
				for (int k = 0; k < wave3.numlev; k++)
				{
					Array.Copy(wave3.values, k * wave3.samples, array, k * num3, num3);
				}
				wave3.name = standEchoCurve.Name[standEchoCurve.NoG - 1];
				wave3.values = array;
				wave3.samples = num3;
				cifpOperater.WriteWave(wave3);
			}
			// SMClay slot: after Standard it lands at index 1, 2 or 3 depending on how many of
			// DiffMax and SMC are checked.
			if (this.chkSclay.Checked)
			{
				standEchoCurve.NoG++;
				standEchoCurve.Tw[standEchoCurve.NoG - 1] = float.Parse(this.txtSclayTw.Text.Trim());
				standEchoCurve.Te[standEchoCurve.NoG - 1] = float.Parse(this.txtSclayTe.Text.Trim());
				standEchoCurve.Name[standEchoCurve.NoG - 1] = "SMClay";
				Bravitix.LoggingDataIO.IWave wave4 = cifpOperater.ReadWave(this.cboSclay.SelectedItem.ToString());
				int num4 = Math.Min(int.Parse(this.txtSclayLength.Text.Trim()), wave4.samples);
				standEchoCurve.NoE[standEchoCurve.NoG - 1] = num4;
				// IoClay is the zero-based group index. It depends on which optional groups were
				// checked before this one, so reordering the blocks changes it.
				standEchoCurve.IoClay = standEchoCurve.NoG - 1;
				array = new float[num4 * wave4.numlev];
				for (int l = 0; l < wave4.numlev; l++)
				{
					Array.Copy(wave4.values, l * wave4.samples, array, l * num4, num4);
				}
				wave4.name = standEchoCurve.Name[standEchoCurve.NoG - 1];
				wave4.values = array;
				wave4.samples = num4;
				cifpOperater.WriteWave(wave4);
			}
			// DiffClay is the last block, so when checked it always holds the highest slot, NoG -
			// 1. With all four optional boxes checked, that is slot 4.
			if (this.chkDiffClay.Checked)
			{
				standEchoCurve.NoG++;
				standEchoCurve.Tw[standEchoCurve.NoG - 1] = float.Parse(this.txtDiffClayTw.Text.Trim());
				standEchoCurve.Te[standEchoCurve.NoG - 1] = float.Parse(this.txtDiffClayTe.Text.Trim());
				standEchoCurve.Name[standEchoCurve.NoG - 1] = "DiffClay";
				Bravitix.LoggingDataIO.IWave wave5 = cifpOperater.ReadWave(this.cboDiffClay.SelectedItem.ToString());
				int num5 = Math.Min(int.Parse(this.txtDiffClayLength.Text.Trim()), wave5.samples);
				standEchoCurve.NoE[standEchoCurve.NoG - 1] = num5;
				// IoDiff likewise depends on the block order. With only DiffMax also checked,
				// DiffClay is group 2.
				standEchoCurve.IoDiff = standEchoCurve.NoG - 1;
				array = new float[num5 * wave5.numlev];
				for (int m = 0; m < wave5.numlev; m++)
				{
					Array.Copy(wave5.values, m * wave5.samples, array, m * num5, num5);
				}
				wave5.name = standEchoCurve.Name[standEchoCurve.NoG - 1];
				wave5.values = array;
				wave5.samples = num5;
				cifpOperater.WriteWave(wave5);
			}
			// The WIS file is opened only after every CIFP write has finished, so the copy loop
			// sees all trimmed waves.
			Bravitix.LoggingDataIO.WIS.WISOperater wisOperater = new Bravitix.LoggingDataIO.WIS.WISOperater();
			wisOperater.OpenFile(GlobalParameters.WisFile, "rw");
			// Copies each group wave from the CIFP file to the WIS file. This has to run before
			// the CIFP file is closed below.
			for (int n = 0; n < standEchoCurve.NoG; n++)
			{
				// Each group is read back by its group name. The WIS copy therefore carries that
				// name and the trimmed sample count, not the source curve's.
				wisOperater.WriteWave(cifpOperater.ReadWave(standEchoCurve.Name[n]));
			}
			cifpOperater.CloseFile();
			// The group parameters travel as an XML string stream named "StandEchoCurve" next to
			// the waves.
			string e = Bravitix.OtherDataIO.XMLDataOperater.SerializeObjecttoString(standEchoCurve);
			// The length argument is the string's character count.
			wisOperater.WriteStream("StandEchoCurve", e, e.Length, 1);
			wisOperater.CloseFile();
			GlobalParameters.UpdateProcess("Processing...", 100f);
			// Runs after both files are closed and before the dialog closes itself.
			NMRProjectAnalysis.AddRuninfo();
			base.Close();
		}
		/// <summary>
		/// Each of the five curve combos has a handler of this shape. It indexes waveSampleCounts
		/// with its own SelectedIndex, which matches because every combo holds waveNames in order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboCif_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selection made by the user after construction lands here. The constructor's guard
			// only covers the load phase.
			if (this.isLoaded)
			{
				// Defaults the length box to the full sample count of the chosen wave. Smaller
				// values trim it when the file is built.
				this.txtCifLength.Text = this.waveSampleCounts[this.cboCif.SelectedIndex].ToString();
			}
		}
		/// <summary>
		/// Same as the CIF handler, for the SMClay row's length box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboSclay_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.isLoaded)
			{
				this.txtSclayLength.Text = this.waveSampleCounts[this.cboSclay.SelectedIndex].ToString();
			}
		}
		/// <summary>
		/// Same as the CIF handler, for the DiffMax row's length box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboDiffMax_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.isLoaded)
			{
				this.txtDiffMaxLength.Text = this.waveSampleCounts[this.cboDiffMax.SelectedIndex].ToString();
			}
		}
		/// <summary>
		/// Same as the CIF handler, for the SMC row's length box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboSmc_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.isLoaded)
			{
				this.txtSmcLength.Text = this.waveSampleCounts[this.cboSmc.SelectedIndex].ToString();
			}
		}
		/// <summary>
		/// Same as the CIF handler, for the DiffClay row's length box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboDiffClay_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.isLoaded)
			{
				this.txtDiffClayLength.Text = this.waveSampleCounts[this.cboDiffClay.SelectedIndex].ToString();
			}
		}
		/// <summary>
		/// Disposes the component container when there is one, then lets the base form release its
		/// controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates and places every control and wires the five combo handlers and two button
		/// handlers. It also fills the echo-data combo with its two entries and loads the form icon
		/// from resources. It must run before the constructor sets cboEchoData.SelectedIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(EchoForm_UI));
			this.txtDiffClayLength = new TextBox();
			this.lblDiffClaySample = new Label();
			this.txtSmcLength = new TextBox();
			this.lblSmcSample = new Label();
			this.txtDiffMaxLength = new TextBox();
			this.lblDiffMaxSample = new Label();
			this.txtSclayLength = new TextBox();
			this.lblSclaySample = new Label();
			this.txtCifLength = new TextBox();
			this.lblCifSample = new Label();
			this.chkDiffClay = new CheckBox();
			this.chkSmc = new CheckBox();
			this.chkDiffMax = new CheckBox();
			this.chkSclay = new CheckBox();
			this.chkCif = new CheckBox();
			this.lblFunction = new Label();
			this.txtFunction = new TextBox();
			this.txtDiffClayTe = new TextBox();
			this.lblDiffClayTe = new Label();
			this.txtDiffClayTw = new TextBox();
			this.lblDiffClayTw = new Label();
			this.cboDiffClay = new ComboBox();
			this.txtSmcTe = new TextBox();
			this.lblSmcTe = new Label();
			this.txtSmcTw = new TextBox();
			this.lblSmcTw = new Label();
			this.cboSmc = new ComboBox();
			this.txtDiffMaxTe = new TextBox();
			this.lblDiffMaxTe = new Label();
			this.txtDiffMaxTw = new TextBox();
			this.lblDiffMaxTw = new Label();
			this.cboDiffMax = new ComboBox();
			this.txtSclayTe = new TextBox();
			this.lblSclayTe = new Label();
			this.txtSclayTw = new TextBox();
			this.lblSclayTw = new Label();
			this.cboSclay = new ComboBox();
			this.txtCifTe = new TextBox();
			this.lblCifTe = new Label();
			this.txtCifTw = new TextBox();
			this.lblCifTw = new Label();
			this.cboCif = new ComboBox();
			this.lblLongSpacing = new Label();
			this.lblShortSpacing = new Label();
			this.cboEchoData = new ComboBox();
			this.lblEchoData = new Label();
			this.btnBuild = new Button();
			this.btnClose = new Button();
			base.SuspendLayout();
			this.txtDiffClayLength.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffClayLength.Location = new System.Drawing.Point(743, 212);
			this.txtDiffClayLength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffClayLength.Name = "Affe_txt_filterLen";
			this.txtDiffClayLength.Size = new System.Drawing.Size(72, 25);
			this.txtDiffClayLength.TabIndex = 92;
			this.lblDiffClaySample.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffClaySample.AutoSize = true;
			this.lblDiffClaySample.ImeMode = ImeMode.NoControl;
			this.lblDiffClaySample.Location = new System.Drawing.Point(664, 216);
			this.lblDiffClaySample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffClaySample.Name = "label35";
			this.lblDiffClaySample.Size = new System.Drawing.Size(62, 15);
			this.lblDiffClaySample.TabIndex = 91;
			this.lblDiffClaySample.Text = "Sample:";
			this.txtSmcLength.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSmcLength.Location = new System.Drawing.Point(743, 172);
			this.txtSmcLength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSmcLength.Name = "Affe_txt_Tclay";
			this.txtSmcLength.Size = new System.Drawing.Size(72, 25);
			this.txtSmcLength.TabIndex = 90;
			this.lblSmcSample.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSmcSample.AutoSize = true;
			this.lblSmcSample.ImeMode = ImeMode.NoControl;
			this.lblSmcSample.Location = new System.Drawing.Point(664, 176);
			this.lblSmcSample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSmcSample.Name = "label33";
			this.lblSmcSample.Size = new System.Drawing.Size(62, 15);
			this.lblSmcSample.TabIndex = 89;
			this.lblSmcSample.Text = "Sample:";
			this.txtDiffMaxLength.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffMaxLength.Location = new System.Drawing.Point(743, 132);
			this.txtDiffMaxLength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffMaxLength.Name = "Affe_txt_Sslay_Length";
			this.txtDiffMaxLength.Size = new System.Drawing.Size(72, 25);
			this.txtDiffMaxLength.TabIndex = 88;
			this.lblDiffMaxSample.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffMaxSample.AutoSize = true;
			this.lblDiffMaxSample.ImeMode = ImeMode.NoControl;
			this.lblDiffMaxSample.Location = new System.Drawing.Point(664, 136);
			this.lblDiffMaxSample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffMaxSample.Name = "label31";
			this.lblDiffMaxSample.Size = new System.Drawing.Size(62, 15);
			this.lblDiffMaxSample.TabIndex = 87;
			this.lblDiffMaxSample.Text = "Sample:";
			this.txtSclayLength.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSclayLength.Location = new System.Drawing.Point(743, 92);
			this.txtSclayLength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSclayLength.Name = "Affe_txt_Sir_Len";
			this.txtSclayLength.Size = new System.Drawing.Size(72, 25);
			this.txtSclayLength.TabIndex = 86;
			this.lblSclaySample.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSclaySample.AutoSize = true;
			this.lblSclaySample.ImeMode = ImeMode.NoControl;
			this.lblSclaySample.Location = new System.Drawing.Point(664, 96);
			this.lblSclaySample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSclaySample.Name = "label29";
			this.lblSclaySample.Size = new System.Drawing.Size(62, 15);
			this.lblSclaySample.TabIndex = 85;
			this.lblSclaySample.Text = "Sample:";
			this.txtCifLength.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtCifLength.Location = new System.Drawing.Point(743, 52);
			this.txtCifLength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtCifLength.Name = "Affe_txt_CifLen";
			this.txtCifLength.Size = new System.Drawing.Size(72, 25);
			this.txtCifLength.TabIndex = 84;
			this.lblCifSample.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblCifSample.AutoSize = true;
			this.lblCifSample.ImeMode = ImeMode.NoControl;
			this.lblCifSample.Location = new System.Drawing.Point(664, 56);
			this.lblCifSample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCifSample.Name = "label27";
			this.lblCifSample.Size = new System.Drawing.Size(62, 15);
			this.lblCifSample.TabIndex = 83;
			this.lblCifSample.Text = "Sample:";
			this.chkDiffClay.AutoSize = true;
			this.chkDiffClay.ImeMode = ImeMode.NoControl;
			this.chkDiffClay.Location = new System.Drawing.Point(11, 215);
			this.chkDiffClay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chkDiffClay.Name = "Affe_chk_DiffClay";
			this.chkDiffClay.Size = new System.Drawing.Size(89, 19);
			this.chkDiffClay.TabIndex = 82;
			this.chkDiffClay.Text = "DiffClay";
			this.chkDiffClay.UseVisualStyleBackColor = true;
			this.chkSmc.AutoSize = true;
			this.chkSmc.ImeMode = ImeMode.NoControl;
			this.chkSmc.Location = new System.Drawing.Point(11, 175);
			this.chkSmc.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chkSmc.Name = "Affe_chk_Sir";
			this.chkSmc.Size = new System.Drawing.Size(104, 19);
			this.chkSmc.TabIndex = 81;
			this.chkSmc.Text = "Short-Spacing";
			this.chkSmc.UseVisualStyleBackColor = true;
			this.chkDiffMax.AutoSize = true;
			this.chkDiffMax.ImeMode = ImeMode.NoControl;
			this.chkDiffMax.Location = new System.Drawing.Point(11, 135);
			this.chkDiffMax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chkDiffMax.Name = "Affe_chk_Difftotal";
			this.chkDiffMax.Size = new System.Drawing.Size(104, 19);
			this.chkDiffMax.TabIndex = 80;
			this.chkDiffMax.Text = "Diff-XPendig";
			this.chkDiffMax.UseVisualStyleBackColor = true;
			this.chkSclay.AutoSize = true;
			this.chkSclay.ImeMode = ImeMode.NoControl;
			this.chkSclay.Location = new System.Drawing.Point(11, 95);
			this.chkSclay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chkSclay.Name = "Affe_chk_SclaySupple";
			this.chkSclay.Size = new System.Drawing.Size(119, 19);
			this.chkSclay.TabIndex = 79;
			this.chkSclay.Text = "SclaySupple";
			this.chkSclay.UseVisualStyleBackColor = true;
			this.chkCif.AutoSize = true;
			this.chkCif.Checked = true;
			this.chkCif.CheckState = CheckState.Checked;
			this.chkCif.Enabled = false;
			this.chkCif.ImeMode = ImeMode.NoControl;
			this.chkCif.Location = new System.Drawing.Point(11, 55);
			this.chkCif.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.chkCif.Name = "Affe_chk_CIF";
			this.chkCif.Size = new System.Drawing.Size(134, 19);
			this.chkCif.TabIndex = 78;
			this.chkCif.Text = "CIF (Respose)";
			this.chkCif.UseVisualStyleBackColor = true;
			this.lblFunction.AutoSize = true;
			this.lblFunction.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold);
			this.lblFunction.ImeMode = ImeMode.NoControl;
			this.lblFunction.Location = new System.Drawing.Point(8, 269);
			this.lblFunction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFunction.Name = "label3";
			this.lblFunction.Size = new System.Drawing.Size(51, 19);
			this.lblFunction.TabIndex = 77;
			this.lblFunction.Text = "传递函数:";
			this.txtFunction.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.txtFunction.Location = new System.Drawing.Point(15, 296);
			this.txtFunction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtFunction.Multiline = true;
			this.txtFunction.Name = "Affe_txt_Function";
			this.txtFunction.Size = new System.Drawing.Size(800, 145);
			this.txtFunction.TabIndex = 76;
			this.txtFunction.Text = "\r\n-8.784417E-02   2.038085E-02   6.636042E-02";
			this.txtDiffClayTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffClayTe.Location = new System.Drawing.Point(552, 212);
			this.txtDiffClayTe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffClayTe.Name = "Affe_txt_teclayd";
			this.txtDiffClayTe.Size = new System.Drawing.Size(80, 25);
			this.txtDiffClayTe.TabIndex = 75;
			this.lblDiffClayTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffClayTe.AutoSize = true;
			this.lblDiffClayTe.ImeMode = ImeMode.NoControl;
			this.lblDiffClayTe.Location = new System.Drawing.Point(480, 216);
			this.lblDiffClayTe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffClayTe.Name = "label25";
			this.lblDiffClayTe.Size = new System.Drawing.Size(63, 15);
			this.lblDiffClayTe.TabIndex = 74;
			this.lblDiffClayTe.Text = "Tw (us):";
			this.txtDiffClayTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffClayTw.Location = new System.Drawing.Point(369, 212);
			this.txtDiffClayTw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffClayTw.Name = "Affe_txt_tclayd";
			this.txtDiffClayTw.Size = new System.Drawing.Size(76, 25);
			this.txtDiffClayTw.TabIndex = 73;
			this.lblDiffClayTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffClayTw.AutoSize = true;
			this.lblDiffClayTw.ImeMode = ImeMode.NoControl;
			this.lblDiffClayTw.Location = new System.Drawing.Point(300, 216);
			this.lblDiffClayTw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffClayTw.Name = "label21";
			this.lblDiffClayTw.Size = new System.Drawing.Size(63, 15);
			this.lblDiffClayTw.TabIndex = 72;
			this.lblDiffClayTw.Text = "Te (us):";
			this.cboDiffClay.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cboDiffClay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDiffClay.FormattingEnabled = true;
			this.cboDiffClay.Location = new System.Drawing.Point(168, 212);
			this.cboDiffClay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboDiffClay.Name = "Affe_cbo_Diff_Clay_memry";
			this.cboDiffClay.Size = new System.Drawing.Size(116, 23);
			this.cboDiffClay.TabIndex = 71;
			this.cboDiffClay.SelectedIndexChanged += new EventHandler(this.cboDiffClay_SelectedIndexChanged);
			this.txtSmcTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSmcTe.Location = new System.Drawing.Point(552, 172);
			this.txtSmcTe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSmcTe.Name = "Affe_txt_Tsmc";
			this.txtSmcTe.Size = new System.Drawing.Size(80, 25);
			this.txtSmcTe.TabIndex = 70;
			this.lblSmcTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSmcTe.AutoSize = true;
			this.lblSmcTe.ImeMode = ImeMode.NoControl;
			this.lblSmcTe.Location = new System.Drawing.Point(480, 176);
			this.lblSmcTe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSmcTe.Name = "label23";
			this.lblSmcTe.Size = new System.Drawing.Size(63, 15);
			this.lblSmcTe.TabIndex = 69;
			this.lblSmcTe.Text = "Tw (us):";
			this.txtSmcTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSmcTw.Location = new System.Drawing.Point(369, 172);
			this.txtSmcTw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSmcTw.Name = "Affe_txt_tsmc";
			this.txtSmcTw.Size = new System.Drawing.Size(76, 25);
			this.txtSmcTw.TabIndex = 68;
			this.lblSmcTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSmcTw.AutoSize = true;
			this.lblSmcTw.ImeMode = ImeMode.NoControl;
			this.lblSmcTw.Location = new System.Drawing.Point(300, 176);
			this.lblSmcTw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSmcTw.Name = "label19";
			this.lblSmcTw.Size = new System.Drawing.Size(63, 15);
			this.lblSmcTw.TabIndex = 67;
			this.lblSmcTw.Text = "Te (us):";
			this.cboSmc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cboSmc.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSmc.FormattingEnabled = true;
			this.cboSmc.Location = new System.Drawing.Point(168, 172);
			this.cboSmc.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboSmc.Name = "Affe_cbo_SMC_Memory";
			this.cboSmc.Size = new System.Drawing.Size(116, 23);
			this.cboSmc.TabIndex = 66;
			this.cboSmc.SelectedIndexChanged += new EventHandler(this.cboSmc_SelectedIndexChanged);
			this.txtDiffMaxTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffMaxTe.Location = new System.Drawing.Point(552, 132);
			this.txtDiffMaxTe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffMaxTe.Name = "Affe_txt_Tdiff";
			this.txtDiffMaxTe.Size = new System.Drawing.Size(80, 25);
			this.txtDiffMaxTe.TabIndex = 65;
			this.lblDiffMaxTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffMaxTe.AutoSize = true;
			this.lblDiffMaxTe.ImeMode = ImeMode.NoControl;
			this.lblDiffMaxTe.Location = new System.Drawing.Point(480, 136);
			this.lblDiffMaxTe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffMaxTe.Name = "label17";
			this.lblDiffMaxTe.Size = new System.Drawing.Size(63, 15);
			this.lblDiffMaxTe.TabIndex = 64;
			this.lblDiffMaxTe.Text = "Tw (us):";
			this.txtDiffMaxTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtDiffMaxTw.Location = new System.Drawing.Point(369, 132);
			this.txtDiffMaxTw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtDiffMaxTw.Name = "Affe_txt_tdiff";
			this.txtDiffMaxTw.Size = new System.Drawing.Size(76, 25);
			this.txtDiffMaxTw.TabIndex = 63;
			this.lblDiffMaxTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblDiffMaxTw.AutoSize = true;
			this.lblDiffMaxTw.ImeMode = ImeMode.NoControl;
			this.lblDiffMaxTw.Location = new System.Drawing.Point(300, 136);
			this.lblDiffMaxTw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiffMaxTw.Name = "label15";
			this.lblDiffMaxTw.Size = new System.Drawing.Size(63, 15);
			this.lblDiffMaxTw.TabIndex = 62;
			this.lblDiffMaxTw.Text = "Te (us):";
			this.cboDiffMax.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cboDiffMax.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDiffMax.FormattingEnabled = true;
			this.cboDiffMax.Location = new System.Drawing.Point(168, 132);
			this.cboDiffMax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboDiffMax.Name = "Affe_cbo_Pendg_memry";
			this.cboDiffMax.Size = new System.Drawing.Size(116, 23);
			this.cboDiffMax.TabIndex = 61;
			this.cboDiffMax.SelectedIndexChanged += new EventHandler(this.cboDiffMax_SelectedIndexChanged);
			this.txtSclayTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSclayTe.Location = new System.Drawing.Point(552, 92);
			this.txtSclayTe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSclayTe.Name = "Affe_txt_tc";
			this.txtSclayTe.Size = new System.Drawing.Size(80, 25);
			this.txtSclayTe.TabIndex = 60;
			this.lblSclayTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSclayTe.AutoSize = true;
			this.lblSclayTe.ImeMode = ImeMode.NoControl;
			this.lblSclayTe.Location = new System.Drawing.Point(480, 96);
			this.lblSclayTe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSclayTe.Name = "label13";
			this.lblSclayTe.Size = new System.Drawing.Size(63, 15);
			this.lblSclayTe.TabIndex = 59;
			this.lblSclayTe.Text = "Tw (us):";
			this.txtSclayTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtSclayTw.Location = new System.Drawing.Point(369, 92);
			this.txtSclayTw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtSclayTw.Name = "Affe_txt_tc";
			this.txtSclayTw.Size = new System.Drawing.Size(76, 25);
			this.txtSclayTw.TabIndex = 58;
			this.lblSclayTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSclayTw.AutoSize = true;
			this.lblSclayTw.ImeMode = ImeMode.NoControl;
			this.lblSclayTw.Location = new System.Drawing.Point(300, 96);
			this.lblSclayTw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSclayTw.Name = "label11";
			this.lblSclayTw.Size = new System.Drawing.Size(63, 15);
			this.lblSclayTw.TabIndex = 57;
			this.lblSclayTw.Text = "Te (us):";
			this.cboSclay.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cboSclay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSclay.FormattingEnabled = true;
			this.cboSclay.Location = new System.Drawing.Point(168, 92);
			this.cboSclay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboSclay.Name = "Affe_cbo_SSir_Memory";
			this.cboSclay.Size = new System.Drawing.Size(116, 23);
			this.cboSclay.TabIndex = 56;
			this.cboSclay.SelectedIndexChanged += new EventHandler(this.cboSclay_SelectedIndexChanged);
			this.txtCifTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtCifTe.Location = new System.Drawing.Point(552, 52);
			this.txtCifTe.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtCifTe.Name = "Affe_txt_Tstd";
			this.txtCifTe.Size = new System.Drawing.Size(80, 25);
			this.txtCifTe.TabIndex = 55;
			this.lblCifTe.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblCifTe.AutoSize = true;
			this.lblCifTe.ImeMode = ImeMode.NoControl;
			this.lblCifTe.Location = new System.Drawing.Point(480, 56);
			this.lblCifTe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCifTe.Name = "label9";
			this.lblCifTe.Size = new System.Drawing.Size(63, 15);
			this.lblCifTe.TabIndex = 54;
			this.lblCifTe.Text = "Tw (us):";
			this.txtCifTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtCifTw.Location = new System.Drawing.Point(369, 52);
			this.txtCifTw.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtCifTw.Name = "Affe_txt_tstd";
			this.txtCifTw.Size = new System.Drawing.Size(76, 25);
			this.txtCifTw.TabIndex = 53;
			this.lblCifTw.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblCifTw.AutoSize = true;
			this.lblCifTw.ImeMode = ImeMode.NoControl;
			this.lblCifTw.Location = new System.Drawing.Point(300, 56);
			this.lblCifTw.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCifTw.Name = "label7";
			this.lblCifTw.Size = new System.Drawing.Size(63, 15);
			this.lblCifTw.TabIndex = 52;
			this.lblCifTw.Text = "Te (us):";
			this.cboCif.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.cboCif.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboCif.FormattingEnabled = true;
			this.cboCif.Location = new System.Drawing.Point(168, 52);
			this.cboCif.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboCif.Name = "Affe_cbo_CIF_memry";
			this.cboCif.Size = new System.Drawing.Size(116, 23);
			this.cboCif.TabIndex = 51;
			this.cboCif.SelectedIndexChanged += new EventHandler(this.cboCif_SelectedIndexChanged);
			this.lblLongSpacing.AutoSize = true;
			this.lblLongSpacing.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold);
			this.lblLongSpacing.ImeMode = ImeMode.NoControl;
			this.lblLongSpacing.Location = new System.Drawing.Point(8, 16);
			this.lblLongSpacing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblLongSpacing.Name = "label1";
			this.lblLongSpacing.Size = new System.Drawing.Size(126, 19);
			this.lblLongSpacing.TabIndex = 50;
			this.lblLongSpacing.Text = "长极距回波数据:";
			this.lblShortSpacing.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lblShortSpacing.AutoSize = true;
			this.lblShortSpacing.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold);
			this.lblShortSpacing.ImeMode = ImeMode.NoControl;
			this.lblShortSpacing.Location = new System.Drawing.Point(8, 464);
			this.lblShortSpacing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblShortSpacing.Name = "label37";
			this.lblShortSpacing.Size = new System.Drawing.Size(122, 19);
			this.lblShortSpacing.TabIndex = 93;
			this.lblShortSpacing.Text = "短极距回波数据:";
			this.cboEchoData.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cboEchoData.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboEchoData.FormattingEnabled = true;
			this.cboEchoData.Items.AddRange(new object[]
			{
				"Mronel32",
				"Ssinew39"
			});
			this.cboEchoData.Location = new System.Drawing.Point(124, 511);
			this.cboEchoData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cboEchoData.Name = "Affe_cbo_echoDatb";
			this.cboEchoData.Size = new System.Drawing.Size(160, 23);
			this.cboEchoData.TabIndex = 94;
			this.lblEchoData.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lblEchoData.AutoSize = true;
			this.lblEchoData.ImeMode = ImeMode.NoControl;
			this.lblEchoData.Location = new System.Drawing.Point(16, 515);
			this.lblEchoData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEchoData.Name = "label5";
			this.lblEchoData.Size = new System.Drawing.Size(82, 15);
			this.lblEchoData.TabIndex = 95;
			this.lblEchoData.Text = "构建响应文件:";
			this.btnBuild.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnBuild.Location = new System.Drawing.Point(496, 540);
			this.btnBuild.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnBuild.Name = "OK";
			this.btnBuild.Size = new System.Drawing.Size(124, 42);
			this.btnBuild.TabIndex = 96;
			this.btnBuild.Text = "构建CIF响应弯曲线文件";
			this.btnBuild.UseVisualStyleBackColor = true;
			this.btnBuild.Click += new EventHandler(this.btnBuild_Click);
			this.btnClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnClose.Location = new System.Drawing.Point(667, 540);
			this.btnClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnClose.Name = "Affe_cmd_cancel";
			this.btnClose.Size = new System.Drawing.Size(124, 42);
			this.btnClose.TabIndex = 97;
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(825, 598);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnBuild);
			base.Controls.Add(this.lblEchoData);
			base.Controls.Add(this.cboEchoData);
			base.Controls.Add(this.lblShortSpacing);
			base.Controls.Add(this.txtDiffClayLength);
			base.Controls.Add(this.lblDiffClaySample);
			base.Controls.Add(this.txtSmcLength);
			base.Controls.Add(this.lblSmcSample);
			base.Controls.Add(this.txtDiffMaxLength);
			base.Controls.Add(this.lblDiffMaxSample);
			base.Controls.Add(this.txtSclayLength);
			base.Controls.Add(this.lblSclaySample);
			base.Controls.Add(this.txtCifLength);
			base.Controls.Add(this.lblCifSample);
			base.Controls.Add(this.chkDiffClay);
			base.Controls.Add(this.chkSmc);
			base.Controls.Add(this.chkDiffMax);
			base.Controls.Add(this.chkSclay);
			base.Controls.Add(this.chkCif);
			base.Controls.Add(this.lblFunction);
			base.Controls.Add(this.txtFunction);
			base.Controls.Add(this.txtDiffClayTe);
			base.Controls.Add(this.lblDiffClayTe);
			base.Controls.Add(this.txtDiffClayTw);
			base.Controls.Add(this.lblDiffClayTw);
			base.Controls.Add(this.cboDiffClay);
			base.Controls.Add(this.txtSmcTe);
			base.Controls.Add(this.lblSmcTe);
			base.Controls.Add(this.txtSmcTw);
			base.Controls.Add(this.lblSmcTw);
			base.Controls.Add(this.cboSmc);
			base.Controls.Add(this.txtDiffMaxTe);
			base.Controls.Add(this.lblDiffMaxTe);
			base.Controls.Add(this.txtDiffMaxTw);
			base.Controls.Add(this.lblDiffMaxTw);
			base.Controls.Add(this.cboDiffMax);
			base.Controls.Add(this.txtSclayTe);
			base.Controls.Add(this.lblSclayTe);
			base.Controls.Add(this.txtSclayTw);
			base.Controls.Add(this.lblSclayTw);
			base.Controls.Add(this.cboSclay);
			base.Controls.Add(this.txtCifTe);
			base.Controls.Add(this.lblCifTe);
			base.Controls.Add(this.txtCifTw);
			base.Controls.Add(this.lblCifTw);
			base.Controls.Add(this.cboCif);
			base.Controls.Add(this.lblLongSpacing);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			base.Name = "Affe_frm_Modbuild";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Affe_frm_Modbuild";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
