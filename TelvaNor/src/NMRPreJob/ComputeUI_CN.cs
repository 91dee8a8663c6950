/*
 * A Windows Forms dialog that edits a Facepar, passes it to ComputeAl.Caculate and shows the
 * Result through ShowAndSave, as a grid in LogA and as text in LogB. Settings move between
 * controls and dpar in two directions: initUI copies dpar into the controls once during
 * construction, and SaveParameter copies the controls back into dpar at the start of every Run.
 * Within this form, Run is called only from the mode combo, the decay box, the update button and
 * the Enter key, so other inputs take effect only when one of these fires. Four group checkboxes
 * and four combos decide which inputs are enabled, and initOK keeps the events raised while the
 * form is built from computing anything.
 */
namespace NMRPreJob
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// Form that collects job settings into a Facepar, computes a Result from them, and shows it as
	/// a table (LogA) and as text (LogB). The settings controls are enabled or disabled by
	/// checkboxes and combos.
	/// </summary>
	public class ComputeUI_CN : Form
	{

		/// <summary>
		/// Holds the file picked in chgDirFunc, which also shows it in pathBox.
		/// </summary>
		private string dir;

		/// <summary>
		/// Shared settings object: initUI reads it into the controls, SaveParameter overwrites it
		/// from them, and Caculate, both ShowAndSave display calls and SaveResult all receive this
		/// same reference.
		/// </summary>
		private Facepar dpar;

		private Result res;

		private bool initOK;

		private IContainer components = null;

		private Label label2;

		private Label label1;

		private NumericUpDown teBox;

		private Label label14;

		private NumericUpDown gBox;

		private Label label13;

		private ComboBox pupsBox;

		private NumericUpDown presBox;

		private Label label12;

		private ComboBox tufBox;

		private NumericUpDown tempBox;

		private Label label3;

		private NumericUpDown dfctBox;

		private Label label4;

		private Panel panel1;

		private GroupBox groupBox3;

		private GroupBox groupBox2;

		private GroupBox wtGroup;

		private NumericUpDown ccBox;

		private Label label18;

		private NumericUpDown rt12Box;

		private Label label19;

		private CheckBox d0_vSetbox;

		private GroupBox gKIgroup;

		private Label label25;

		private Label label24;

		private NumericUpDown pRateBox;

		private Label label33;

		private NumericUpDown shxBox;

		private Label label22;

		private Label label32;

		private Label label29;

		private NumericUpDown D0Box;

		private Label D0Lb;

		private NumericUpDown T1Box;

		private Label T1LB;

		private CheckBox mfSetbox;

		private GroupBox groupBox4;

		private CheckBox autoTmbox;

		private Label label35;

		private Label label37;

		private NumericUpDown yoilBox;

		private Label label41;

		private NumericUpDown D0OilBox;

		private NumericUpDown T1OilBox;

		private ComboBox fldoBox;

		private Label label45;

		private ComboBox fltoBox;

		private Label label49;

		private GroupBox groupBox5;

		private CheckBox autoTDbox;

		private Label label54;

		private NumericUpDown higBox;

		private NumericUpDown dgBox;

		private ComboBox higfBox;

		private Label label52;

		private ComboBox dgfgBox;

		private Label label50;

		private GroupBox compgroup;

		private Label label63;

		private NumericUpDown phiBox;

		private ComboBox SpinBox;

		private Label label67;

		private Label T2_T1UnitLab;

		private Button chgDatBtn;

		private Panel panel2;

		private Label txtPath;

		private Button fileoutgo;

		private TextBox pathBox;

		private NumericUpDown tdecayBox;

		private Label label40;

		private Label label47;

		private ComboBox modeBox;

		/// <summary>
		/// Read-only grid that ShowAndSave.ShowResult fills on each Run, and whose Enabled state
		/// viewBakFile switches.
		/// </summary>
		private DataGridView LogA;

		private Panel panel3;

		private GroupBox groupBox6;

		/// <summary>
		/// Read-only multiline box that ShowAndSave.ShowSuggestion writes to on each Run.
		/// </summary>
		private TextBox LogB;

		private GroupBox groupBox1;

		private Button buttonExit;

		private Button buttonUpdate;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ComputeUI_CN()
		{
			// dir holds the path picked in chgDirFunc and starts empty.
			this.dir = string.Empty;
			// Assigning DataSource and values in initUI raises SelectedIndexChanged and
			// ValueChanged, which call Run. Run does nothing while initOK is false, so nothing is
			// computed before every control holds its starting value.
			this.initOK = false;
			this.components = null;
			// Creates the controls and attaches their handlers, so every value set after this
			// point can raise those handlers.
			this.InitializeComponent();
			// Checking the four group checkboxes here raises their CheckedChanged handlers, so
			// those groups' inputs start enabled.
			this.viewBakFile(true);
			// Must come before initUI. Binding SpinBox raises SpinBox_SelectedValueChanged, which
			// reads dpar.T2BV.
			this.initDefaultPar(true);
			this.initUI();
			// No Run happens at the end of construction, so LogA and LogB stay empty and res stays
			// null until the first trigger.
			this.initOK = true;
		}

		/// <summary>
		/// With true, gives dpar a new Facepar whose field values then fill every control in
		/// initUI.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initDefaultPar(bool createNew)
		{
			// With false, the existing dpar is kept.
			if (createNew)
			{
				this.dpar = new Facepar();
			}
		}

		/// <summary>
		/// Copies each dpar field into its control. Integer fields are used as combo positions, so
		/// each must fit its list or setting SelectedIndex throws. For example, tufBox has three
		/// items, so TUF must be 0, 1 or 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initUI()
		{
			// The list index is FS - 1 (see below). For example FS = 3 is shown at index 2, and
			// SaveParameter adds 1 back.
			this.SpinBox.DataSource = Enum.GetNames(this.dpar.FS.GetType());
			// Binding each of these combos raises its handler. The handler enables the paired
			// numeric box only while index 0 is selected.
			this.fltoBox.DataSource = new string[]
			{
				"Off",
				"On"
			};
			this.fldoBox.DataSource = new string[]
			{
				"Off",
				"Source"
			};
			this.dgfgBox.DataSource = new string[]
			{
				"Off",
				"arbitrary"
			};
			this.higfBox.DataSource = new string[]
			{
				"Off",
				"",
				"arbitrary"
			};
			this.tufBox.DataSource = new string[]
			{
				"Linear",
				"Log",
				"None"
			};
			this.pupsBox.DataSource = new string[]
			{
				"TBA(B)(D)",
				"Est",
				"Min"
			};
			this.modeBox.DataSource = Enum.GetNames(this.dpar.ModeType.GetType());
			// The ModeType value is used directly as its list position.
			this.modeBox.SelectedIndex = (int)this.dpar.ModeType;
			// NumericUpDown.Value throws if the value lies outside the box's Minimum and Maximum.
			// Boxes with no set range accept 0 to 100. presBox and tempBox accept -100000 to
			// 1000000.
			this.tdecayBox.Value = (decimal)this.dpar.Tdecay;
			// viewBakFile has already checked these four boxes. A flag of 0 unchecks its box and
			// disables that group's inputs, while a flag of 1 causes no change event and leaves
			// the group enabled.
			this.autoTmbox.Checked = (this.dpar.FLOL == 1);
			this.autoTDbox.Checked = (this.dpar.FLGS == 1);
			// SaveParameter only ever writes 1 or 0 into FLWT, so the exact comparison matches
			// what it stores.
			this.d0_vSetbox.Checked = (this.dpar.FLWT == 1f);
			this.mfSetbox.Checked = (this.dpar.FLMF == 1);
			this.SpinBox.SelectedIndex = (int)this.dpar.FS - 1;
			this.dfctBox.Value = (decimal)this.dpar.DFCT;
			this.ccBox.Value = (decimal)this.dpar.CC;
			this.T1Box.Value = (decimal)this.dpar.T1MF;
			this.D0Box.Value = (decimal)this.dpar.D0MF;
			this.shxBox.Value = (decimal)this.dpar.Shx;
			this.pRateBox.Value = (decimal)this.dpar.PIMF;
			this.rt12Box.Value = (decimal)this.dpar.RT12;
			this.gBox.Value = (decimal)this.dpar.G;
			this.teBox.Value = (decimal)this.dpar.TE;
			this.tempBox.Value = (decimal)this.dpar.TEMP;
			this.tufBox.SelectedIndex = this.dpar.TUF;
			this.presBox.Value = (decimal)this.dpar.PRES;
			this.pupsBox.SelectedIndex = this.dpar.PUPS;
			// If FLTO equals the index binding already selected (0), no change event fires. The
			// handler call raised by binding has already set T1OilBox, and the FLOL checkbox line
			// may have disabled it since.
			this.fltoBox.SelectedIndex = this.dpar.FLTO;
			this.fldoBox.SelectedIndex = this.dpar.FLDO;
			this.T1OilBox.Value = (decimal)this.dpar.T1OI;
			this.D0OilBox.Value = (decimal)this.dpar.D0OI;
			this.yoilBox.Value = (decimal)this.dpar.YOIL;
			this.dgfgBox.SelectedIndex = this.dpar.DGFG;
			this.higfBox.SelectedIndex = this.dpar.HIGF;
			this.dgBox.Value = (decimal)this.dpar.DG;
			this.higBox.Value = (decimal)this.dpar.HIG;
		}

		/// <summary>
		/// Switches the result grid, the update button and the inputs of compgroup together, then
		/// sets the four group checkboxes. It is called with true from the constructor and after a
		/// file is picked in chgDirFunc.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void viewBakFile(bool enable)
		{
			this.LogA.Enabled = enable;
			this.buttonUpdate.Enabled = enable;
			// Labels are skipped, so only the input controls follow the enable flag.
			foreach (Control control in this.compgroup.Controls)
			{
				if (!(control is Label))
				{
					control.Enabled = enable;
				}
			}
			// CheckedChanged fires only when the value actually changes. If a box is already in
			// this state, its group is left as it is.
			this.autoTmbox.Checked = enable;
			this.autoTDbox.Checked = enable;
			this.d0_vSetbox.Checked = enable;
			this.mfSetbox.Checked = enable;
		}

		/// <summary>
		/// Lets the user pick a file. On cancel, dir, pathBox and every enabled state are left
		/// unchanged. On OK it stores the full file name and re-enables the inputs through
		/// viewBakFile.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chgDirFunc()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.dir = openFileDialog.FileName;
				this.pathBox.Text = this.dir;
				this.viewBakFile(true);
			}
		}

		/// <summary>
		/// Copies each control back into its dpar field, the inverse of initUI. Decimal values are
		/// narrowed to float and combo positions are stored as integers. Disabled controls are read
		/// the same as enabled ones, so a switched-off group still passes its last values on to
		/// Caculate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveParameter()
		{
			this.dpar.ModeType = (ModeTpype)this.modeBox.SelectedIndex;
			this.dpar.Tdecay = (float)this.tdecayBox.Value;
			this.dpar.FLOL = (this.autoTmbox.Checked ? 1 : 0);
			this.dpar.FLGS = (this.autoTDbox.Checked ? 1 : 0);
			this.dpar.FLWT = (this.d0_vSetbox.Checked ? 1 : 0);
			this.dpar.FLMF = (this.mfSetbox.Checked ? 1 : 0);
			// Inverse of the FS - 1 mapping in initUI.
			this.dpar.FS = (PORType)(this.SpinBox.SelectedIndex + 1);
			// phiBox is read-only. Its value comes from T2BV for the selected SpinBox entry.
			this.dpar.PPHI = (float)this.phiBox.Value;
			this.dpar.DFCT = (float)this.dfctBox.Value;
			this.dpar.CC = (float)this.ccBox.Value;
			this.dpar.T1MF = (float)this.T1Box.Value;
			this.dpar.D0MF = (float)this.D0Box.Value;
			this.dpar.Shx = (float)this.shxBox.Value;
			this.dpar.PIMF = (float)this.pRateBox.Value;
			this.dpar.RT12 = (float)this.rt12Box.Value;
			this.dpar.G = (float)this.gBox.Value;
			this.dpar.TE = (float)this.teBox.Value;
			this.dpar.TEMP = (float)this.tempBox.Value;
			this.dpar.TUF = this.tufBox.SelectedIndex;
			this.dpar.PRES = (float)this.presBox.Value;
			this.dpar.PUPS = this.pupsBox.SelectedIndex;
			this.dpar.FLTO = this.fltoBox.SelectedIndex;
			this.dpar.FLDO = this.fldoBox.SelectedIndex;
			this.dpar.T1OI = (float)this.T1OilBox.Value;
			this.dpar.D0OI = (float)this.D0OilBox.Value;
			this.dpar.YOIL = (float)this.yoilBox.Value;
			this.dpar.DGFG = this.dgfgBox.SelectedIndex;
			this.dpar.HIGF = this.higfBox.SelectedIndex;
			this.dpar.DG = (float)this.dgBox.Value;
			this.dpar.HIG = (float)this.higBox.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Run()
		{
			if (this.initOK)
			{
				// The UI is copied into dpar first, so Caculate sees the current inputs.
				this.SaveParameter();
				// res keeps the last result for the save button. It stays null until Run has
				// completed once.
				this.res = ComputeAl.Caculate(this.dpar);
				// Both displays are refreshed from the same dpar and res, so the grid and the text
				// describe one computation.
				ShowAndSave.ShowResult(this.LogA, this.dpar, this.res);
				ShowAndSave.ShowSuggestion(this.LogB, this.dpar, this.res);
			}
		}

		/// <summary>
		/// Attached to SelectedIndexChanged in InitializeComponent, so it runs when binding in
		/// initUI selects the first entry and again whenever the selection moves. It does not call
		/// Run, so the new phiBox value reaches Caculate only on the next Run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SpinBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// T2BV is indexed by the SpinBox position, not by the FS value.
			this.phiBox.Value = (decimal)this.dpar.T2BV[this.SpinBox.SelectedIndex];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void fldoBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			// While the combo itself is disabled, the paired box also stays disabled whatever is
			// selected.
			this.D0OilBox.Enabled = (comboBox.Enabled && comboBox.SelectedIndex == 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void fltoBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			this.T1OilBox.Enabled = (comboBox.Enabled && comboBox.SelectedIndex == 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dgfgBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			this.dgBox.Enabled = (comboBox.Enabled && comboBox.SelectedIndex == 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void higfBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			this.higBox.Enabled = (comboBox.Enabled && comboBox.SelectedIndex == 0);
		}

		/// <summary>
		/// A new mode recomputes at once, unlike most inputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void modeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Run();
		}

		/// <summary>
		/// Like the mode combo, a new decay value recomputes at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tdecayBox_ValueChanged(object sender, EventArgs e)
		{
			this.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			this.Run();
		}

		/// <summary>
		/// Handles the Click of chgDatBtn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void update(object sender, EventArgs e)
		{
			// Saves the parameters and result from the most recent Run, not the current,
			// unsubmitted UI values.
			ShowAndSave.SaveResult(this.dpar, this.res);
		}

		/// <summary>
		/// Close raises FormClosing, so the status file is cleared on this path too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void exitOP(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// KeyPreview is not set, so Enter reaches this handler only when the form itself, not a
		/// child control, receives the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ComputeUI_CN_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.Run();
			}
		}

		/// <summary>
		/// Turns groupBox4's combos and numeric boxes on or off together with autoTmbox, whose
		/// state SaveParameter stores in FLOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void autoTmbox_OnCheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.groupBox4.Controls)
			{
				// The group's own checkbox sits inside the group, so it is skipped to stay usable.
				// Every other input is switched, including boxes that a combo handler had
				// disabled.
				if (!(control is Label) && !(control is CheckBox))
				{
					control.Enabled = (sender as CheckBox).Checked;
				}
			}
		}

		/// <summary>
		/// Same pattern for groupBox5, whose combo-paired boxes are dgBox and higBox, with the
		/// state stored in FLGS.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void autoTDbox_OnCheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.groupBox5.Controls)
			{
				if (!(control is Label) && !(control is CheckBox))
				{
					control.Enabled = (sender as CheckBox).Checked;
				}
			}
		}

		/// <summary>
		/// Same pattern for wtGroup, whose inputs are ccBox and rt12Box, with the state stored in
		/// FLWT.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void d0_vSetbox_OnCheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.wtGroup.Controls)
			{
				if (!(control is Label) && !(control is CheckBox))
				{
					control.Enabled = (sender as CheckBox).Checked;
				}
			}
		}

		/// <summary>
		/// Same pattern for gKIgroup, whose inputs are T1Box, D0Box, shxBox and pRateBox, with the
		/// state stored in FLMF.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mfSetbox_OnCheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.gKIgroup.Controls)
			{
				if (!(control is Label) && !(control is CheckBox))
				{
					control.Enabled = (sender as CheckBox).Checked;
				}
			}
		}

		/// <summary>
		/// File.WriteAllText creates the file if it does not exist and replaces its content if it
		/// does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ComputeUI_CN_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Overwrites the status file with empty text on every close.
			File.WriteAllText(TelvaNor.GlobalParameters.CallBackFilePath, "");
		}

		/// <summary>
		/// Standard form disposal: components is released only when disposing is true, then the
		/// base form releases its controls.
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
		/// Builds the layout and attaches every event handler. BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout wrap the property settings so each control applies them
		/// together. The Minimum of presBox and tempBox is a decimal whose flags word is
		/// int.MinValue, the sign bit, which makes it -100000.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ComputeUI_CN));
			this.label2 = new Label();
			this.label1 = new Label();
			this.teBox = new NumericUpDown();
			this.label14 = new Label();
			this.gBox = new NumericUpDown();
			this.label13 = new Label();
			this.pupsBox = new ComboBox();
			this.presBox = new NumericUpDown();
			this.label12 = new Label();
			this.tufBox = new ComboBox();
			this.tempBox = new NumericUpDown();
			this.label3 = new Label();
			this.dfctBox = new NumericUpDown();
			this.label4 = new Label();
			this.panel1 = new Panel();
			this.groupBox3 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.wtGroup = new GroupBox();
			this.ccBox = new NumericUpDown();
			this.label18 = new Label();
			this.rt12Box = new NumericUpDown();
			this.label19 = new Label();
			this.d0_vSetbox = new CheckBox();
			this.gKIgroup = new GroupBox();
			this.label25 = new Label();
			this.label24 = new Label();
			this.pRateBox = new NumericUpDown();
			this.label33 = new Label();
			this.shxBox = new NumericUpDown();
			this.label22 = new Label();
			this.label32 = new Label();
			this.label29 = new Label();
			this.D0Box = new NumericUpDown();
			this.D0Lb = new Label();
			this.T1Box = new NumericUpDown();
			this.T1LB = new Label();
			this.mfSetbox = new CheckBox();
			this.groupBox4 = new GroupBox();
			this.autoTmbox = new CheckBox();
			this.label35 = new Label();
			this.label37 = new Label();
			this.yoilBox = new NumericUpDown();
			this.label41 = new Label();
			this.D0OilBox = new NumericUpDown();
			this.T1OilBox = new NumericUpDown();
			this.fldoBox = new ComboBox();
			this.label45 = new Label();
			this.fltoBox = new ComboBox();
			this.label49 = new Label();
			this.groupBox5 = new GroupBox();
			this.autoTDbox = new CheckBox();
			this.label54 = new Label();
			this.higBox = new NumericUpDown();
			this.dgBox = new NumericUpDown();
			this.higfBox = new ComboBox();
			this.label52 = new Label();
			this.dgfgBox = new ComboBox();
			this.label50 = new Label();
			this.compgroup = new GroupBox();
			this.label63 = new Label();
			this.phiBox = new NumericUpDown();
			this.SpinBox = new ComboBox();
			this.label67 = new Label();
			this.T2_T1UnitLab = new Label();
			this.chgDatBtn = new Button();
			this.panel2 = new Panel();
			this.txtPath = new Label();
			this.fileoutgo = new Button();
			this.pathBox = new TextBox();
			this.tdecayBox = new NumericUpDown();
			this.label40 = new Label();
			this.label47 = new Label();
			this.modeBox = new ComboBox();
			this.LogA = new DataGridView();
			this.panel3 = new Panel();
			this.groupBox6 = new GroupBox();
			this.LogB = new TextBox();
			this.groupBox1 = new GroupBox();
			this.buttonExit = new Button();
			this.buttonUpdate = new Button();
			((ISupportInitialize)this.teBox).BeginInit();
			((ISupportInitialize)this.gBox).BeginInit();
			((ISupportInitialize)this.presBox).BeginInit();
			((ISupportInitialize)this.tempBox).BeginInit();
			((ISupportInitialize)this.dfctBox).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.wtGroup.SuspendLayout();
			((ISupportInitialize)this.ccBox).BeginInit();
			((ISupportInitialize)this.rt12Box).BeginInit();
			this.gKIgroup.SuspendLayout();
			((ISupportInitialize)this.pRateBox).BeginInit();
			((ISupportInitialize)this.shxBox).BeginInit();
			((ISupportInitialize)this.D0Box).BeginInit();
			((ISupportInitialize)this.T1Box).BeginInit();
			this.groupBox4.SuspendLayout();
			((ISupportInitialize)this.yoilBox).BeginInit();
			((ISupportInitialize)this.D0OilBox).BeginInit();
			((ISupportInitialize)this.T1OilBox).BeginInit();
			this.groupBox5.SuspendLayout();
			((ISupportInitialize)this.higBox).BeginInit();
			((ISupportInitialize)this.dgBox).BeginInit();
			this.compgroup.SuspendLayout();
			((ISupportInitialize)this.phiBox).BeginInit();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.tdecayBox).BeginInit();
			((ISupportInitialize)this.LogA).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(344, 60);
			this.label2.Margin = new Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 17);
			this.label2.TabIndex = 41;
			this.label2.Text = "";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(338, 33);
			this.label1.Margin = new Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 17);
			this.label1.TabIndex = 40;
			this.label1.Text = "";
			this.teBox.DecimalPlaces = 2;
			this.teBox.Location = new System.Drawing.Point(274, 58);
			this.teBox.Margin = new Padding(2, 4, 2, 4);
			this.teBox.Name = "teBox";
			this.teBox.Size = new System.Drawing.Size(62, 23);
			this.teBox.TabIndex = 39;
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(217, 61);
			this.label14.Margin = new Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 17);
			this.label14.TabIndex = 38;
			this.label14.Text = "";
			this.gBox.DecimalPlaces = 2;
			this.gBox.Location = new System.Drawing.Point(274, 32);
			this.gBox.Margin = new Padding(2, 4, 2, 4);
			this.gBox.Name = "gBox";
			this.gBox.Size = new System.Drawing.Size(62, 23);
			this.gBox.TabIndex = 37;
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(217, 32);
			this.label13.Margin = new Padding(2, 0, 2, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 17);
			this.label13.TabIndex = 36;
			this.label13.Text = "";
			this.pupsBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.pupsBox.FormattingEnabled = true;
			this.pupsBox.Location = new System.Drawing.Point(143, 86);
			this.pupsBox.Margin = new Padding(2, 4, 2, 4);
			this.pupsBox.Name = "pupsBox";
			this.pupsBox.Size = new System.Drawing.Size(44, 24);
			this.pupsBox.TabIndex = 35;
			this.presBox.DecimalPlaces = 2;
			this.presBox.Location = new System.Drawing.Point(67, 87);
			this.presBox.Margin = new Padding(2, 4, 2, 4);
			this.presBox.Maximum = new decimal(new int[]
			{
				1000000,
				0,
				0,
				0
			});
			this.presBox.Minimum = new decimal(new int[]
			{
				100000,
				0,
				0,
				int.MinValue
			});
			this.presBox.Name = "presBox";
			this.presBox.Size = new System.Drawing.Size(62, 23);
			this.presBox.TabIndex = 34;
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 92);
			this.label12.Margin = new Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(69, 17);
			this.label12.TabIndex = 33;
			this.label12.Text = "";
			this.tufBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tufBox.FormattingEnabled = true;
			this.tufBox.Location = new System.Drawing.Point(143, 58);
			this.tufBox.Margin = new Padding(2, 4, 2, 4);
			this.tufBox.Name = "tufBox";
			this.tufBox.Size = new System.Drawing.Size(44, 24);
			this.tufBox.TabIndex = 32;
			this.tempBox.DecimalPlaces = 2;
			this.tempBox.Location = new System.Drawing.Point(67, 58);
			this.tempBox.Margin = new Padding(2, 4, 2, 4);
			this.tempBox.Maximum = new decimal(new int[]
			{
				1000000,
				0,
				0,
				0
			});
			this.tempBox.Minimum = new decimal(new int[]
			{
				100000,
				0,
				0,
				int.MinValue
			});
			this.tempBox.Name = "tempBox";
			this.tempBox.Size = new System.Drawing.Size(62, 23);
			this.tempBox.TabIndex = 31;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 61);
			this.label3.Margin = new Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 17);
			this.label3.TabIndex = 30;
			this.label3.Text = "";
			this.dfctBox.DecimalPlaces = 2;
			this.dfctBox.Location = new System.Drawing.Point(274, 87);
			this.dfctBox.Margin = new Padding(2, 4, 2, 4);
			this.dfctBox.Name = "dfctBox";
			this.dfctBox.Size = new System.Drawing.Size(62, 23);
			this.dfctBox.TabIndex = 5;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(191, 32);
			this.label4.Margin = new Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(20, 17);
			this.label4.TabIndex = 20;
			this.label4.Text = "";
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 8);
			this.panel1.Margin = new Padding(2, 4, 2, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(404, 518);
			this.panel1.TabIndex = 10;
			this.groupBox3.Controls.Add(this.groupBox2);
			this.groupBox3.Controls.Add(this.compgroup);
			this.groupBox3.Location = new System.Drawing.Point(2, 4);
			this.groupBox3.Margin = new Padding(2, 4, 2, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(2, 4, 2, 4);
			this.groupBox3.Size = new System.Drawing.Size(398, 513);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "";
			this.groupBox2.Controls.Add(this.wtGroup);
			this.groupBox2.Controls.Add(this.gKIgroup);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Controls.Add(this.groupBox5);
			this.groupBox2.Location = new System.Drawing.Point(1, 146);
			this.groupBox2.Margin = new Padding(2, 3, 2, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(2, 3, 2, 3);
			this.groupBox2.Size = new System.Drawing.Size(392, 364);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "";
			this.wtGroup.Controls.Add(this.ccBox);
			this.wtGroup.Controls.Add(this.label18);
			this.wtGroup.Controls.Add(this.rt12Box);
			this.wtGroup.Controls.Add(this.label19);
			this.wtGroup.Controls.Add(this.d0_vSetbox);
			this.wtGroup.Location = new System.Drawing.Point(4, 231);
			this.wtGroup.Margin = new Padding(2, 4, 2, 4);
			this.wtGroup.Name = "wtGroup";
			this.wtGroup.Padding = new Padding(2, 4, 2, 4);
			this.wtGroup.Size = new System.Drawing.Size(385, 58);
			this.wtGroup.TabIndex = 9;
			this.wtGroup.TabStop = false;
			this.wtGroup.UseCompatibleTextRendering = true;
			this.ccBox.DecimalPlaces = 2;
			this.ccBox.Location = new System.Drawing.Point(260, 28);
			this.ccBox.Margin = new Padding(2, 4, 2, 4);
			this.ccBox.Name = "ccBox";
			this.ccBox.Size = new System.Drawing.Size(62, 25);
			this.ccBox.TabIndex = 23;
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(163, 32);
			this.label18.Margin = new Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(119, 15);
			this.label18.TabIndex = 22;
			this.label18.Text = "";
			this.rt12Box.DecimalPlaces = 2;
			this.rt12Box.Location = new System.Drawing.Point(59, 28);
			this.rt12Box.Margin = new Padding(2, 4, 2, 4);
			this.rt12Box.Name = "rt12Box";
			this.rt12Box.Size = new System.Drawing.Size(62, 25);
			this.rt12Box.TabIndex = 21;
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(10, 32);
			this.label19.Margin = new Padding(2, 0, 2, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(63, 15);
			this.label19.TabIndex = 20;
			this.label19.Text = "";
			this.d0_vSetbox.AutoSize = true;
			this.d0_vSetbox.Location = new System.Drawing.Point(8, -2);
			this.d0_vSetbox.Margin = new Padding(2, 4, 2, 4);
			this.d0_vSetbox.Name = "d0_vSetbox";
			this.d0_vSetbox.Size = new System.Drawing.Size(69, 19);
			this.d0_vSetbox.TabIndex = 8;
			this.d0_vSetbox.Text = "";
			this.d0_vSetbox.UseVisualStyleBackColor = true;
			this.d0_vSetbox.CheckedChanged += new EventHandler(this.d0_vSetbox_OnCheckedChanged);
			this.gKIgroup.Controls.Add(this.label25);
			this.gKIgroup.Controls.Add(this.label24);
			this.gKIgroup.Controls.Add(this.pRateBox);
			this.gKIgroup.Controls.Add(this.label33);
			this.gKIgroup.Controls.Add(this.shxBox);
			this.gKIgroup.Controls.Add(this.label22);
			this.gKIgroup.Controls.Add(this.label32);
			this.gKIgroup.Controls.Add(this.label29);
			this.gKIgroup.Controls.Add(this.D0Box);
			this.gKIgroup.Controls.Add(this.D0Lb);
			this.gKIgroup.Controls.Add(this.T1Box);
			this.gKIgroup.Controls.Add(this.T1LB);
			this.gKIgroup.Controls.Add(this.mfSetbox);
			this.gKIgroup.Location = new System.Drawing.Point(5, 297);
			this.gKIgroup.Margin = new Padding(2, 4, 2, 4);
			this.gKIgroup.Name = "gKIgroup";
			this.gKIgroup.Padding = new Padding(2, 4, 2, 4);
			this.gKIgroup.Size = new System.Drawing.Size(385, 64);
			this.gKIgroup.TabIndex = 8;
			this.gKIgroup.TabStop = false;
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(360, 32);
			this.label25.Margin = new Padding(2, 0, 2, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(15, 15);
			this.label25.TabIndex = 46;
			this.label25.Text = "";
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(203, 32);
			this.label24.Margin = new Padding(2, 0, 2, 0);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(15, 15);
			this.label24.TabIndex = 45;
			this.label24.Text = "";
			this.pRateBox.DecimalPlaces = 2;
			this.pRateBox.Location = new System.Drawing.Point(290, 30);
			this.pRateBox.Margin = new Padding(2, 4, 2, 4);
			this.pRateBox.Name = "pRateBox";
			this.pRateBox.Size = new System.Drawing.Size(62, 25);
			this.pRateBox.TabIndex = 44;
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(228, 32);
			this.label33.Margin = new Padding(2, 0, 2, 0);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(87, 15);
			this.label33.TabIndex = 43;
			this.label33.Text = "";
			this.shxBox.DecimalPlaces = 2;
			this.shxBox.Location = new System.Drawing.Point(136, 30);
			this.shxBox.Margin = new Padding(2, 4, 2, 4);
			this.shxBox.Name = "shxBox";
			this.shxBox.Size = new System.Drawing.Size(62, 25);
			this.shxBox.TabIndex = 42;
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(6, 32);
			this.label22.Margin = new Padding(2, 0, 2, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(167, 15);
			this.label22.TabIndex = 41;
			this.label22.Text = "";
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(257, 120);
			this.label32.Margin = new Padding(2, 0, 2, 0);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(71, 15);
			this.label32.TabIndex = 40;
			this.label32.Text = "";
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(596, 118);
			this.label29.Margin = new Padding(2, 0, 2, 0);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(23, 15);
			this.label29.TabIndex = 39;
			this.label29.Text = "";
			this.D0Box.DecimalPlaces = 2;
			this.D0Box.Location = new System.Drawing.Point(136, 116);
			this.D0Box.Margin = new Padding(2, 4, 2, 4);
			this.D0Box.Name = "D0Box";
			this.D0Box.Size = new System.Drawing.Size(113, 25);
			this.D0Box.TabIndex = 38;
			this.D0Lb.AutoSize = true;
			this.D0Lb.Location = new System.Drawing.Point(17, 119);
			this.D0Lb.Margin = new Padding(2, 0, 2, 0);
			this.D0Lb.Name = "D0Lb";
			this.D0Lb.Size = new System.Drawing.Size(83, 15);
			this.D0Lb.TabIndex = 37;
			this.D0Lb.Text = "";
			this.T1Box.DecimalPlaces = 2;
			this.T1Box.Location = new System.Drawing.Point(476, 112);
			this.T1Box.Margin = new Padding(2, 4, 2, 4);
			this.T1Box.Name = "T1Box";
			this.T1Box.Size = new System.Drawing.Size(113, 25);
			this.T1Box.TabIndex = 36;
			this.T1LB.AutoSize = true;
			this.T1LB.Location = new System.Drawing.Point(358, 118);
			this.T1LB.Margin = new Padding(2, 0, 2, 0);
			this.T1LB.Name = "T1LB";
			this.T1LB.Size = new System.Drawing.Size(91, 15);
			this.T1LB.TabIndex = 35;
			this.T1LB.Text = "";
			this.mfSetbox.AutoSize = true;
			this.mfSetbox.Location = new System.Drawing.Point(8, -2);
			this.mfSetbox.Margin = new Padding(2, 4, 2, 4);
			this.mfSetbox.Name = "mfSetbox";
			this.mfSetbox.Size = new System.Drawing.Size(125, 19);
			this.mfSetbox.TabIndex = 6;
			this.mfSetbox.Text = "";
			this.mfSetbox.UseVisualStyleBackColor = true;
			this.mfSetbox.CheckedChanged += new EventHandler(this.mfSetbox_OnCheckedChanged);
			this.groupBox4.Controls.Add(this.autoTmbox);
			this.groupBox4.Controls.Add(this.label35);
			this.groupBox4.Controls.Add(this.label37);
			this.groupBox4.Controls.Add(this.yoilBox);
			this.groupBox4.Controls.Add(this.label41);
			this.groupBox4.Controls.Add(this.D0OilBox);
			this.groupBox4.Controls.Add(this.T1OilBox);
			this.groupBox4.Controls.Add(this.fldoBox);
			this.groupBox4.Controls.Add(this.label45);
			this.groupBox4.Controls.Add(this.fltoBox);
			this.groupBox4.Controls.Add(this.label49);
			this.groupBox4.Location = new System.Drawing.Point(5, 21);
			this.groupBox4.Margin = new Padding(2, 4, 2, 4);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new Padding(2, 4, 2, 4);
			this.groupBox4.Size = new System.Drawing.Size(382, 111);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.UseCompatibleTextRendering = true;
			this.autoTmbox.AutoSize = true;
			this.autoTmbox.Location = new System.Drawing.Point(8, -2);
			this.autoTmbox.Margin = new Padding(2, 4, 2, 4);
			this.autoTmbox.Name = "autoTmbox";
			this.autoTmbox.Size = new System.Drawing.Size(53, 19);
			this.autoTmbox.TabIndex = 43;
			this.autoTmbox.Text = "";
			this.autoTmbox.UseVisualStyleBackColor = true;
			this.autoTmbox.CheckedChanged += new EventHandler(this.autoTmbox_OnCheckedChanged);
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(313, 27);
			this.label35.Margin = new Padding(2, 0, 2, 0);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(71, 15);
			this.label35.TabIndex = 38;
			this.label35.Text = "";
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(314, 59);
			this.label37.Margin = new Padding(2, 0, 2, 0);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(23, 15);
			this.label37.TabIndex = 37;
			this.label37.Text = "";
			this.yoilBox.DecimalPlaces = 2;
			this.yoilBox.Location = new System.Drawing.Point(68, 84);
			this.yoilBox.Margin = new Padding(2, 4, 2, 4);
			this.yoilBox.Name = "yoilBox";
			this.yoilBox.Size = new System.Drawing.Size(76, 25);
			this.yoilBox.TabIndex = 36;
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(10, 86);
			this.label41.Margin = new Padding(2, 0, 2, 0);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(95, 15);
			this.label41.TabIndex = 35;
			this.label41.Text = "";
			this.D0OilBox.DecimalPlaces = 2;
			this.D0OilBox.Location = new System.Drawing.Point(246, 25);
			this.D0OilBox.Margin = new Padding(2, 4, 2, 4);
			this.D0OilBox.Name = "D0OilBox";
			this.D0OilBox.Size = new System.Drawing.Size(62, 25);
			this.D0OilBox.TabIndex = 34;
			this.T1OilBox.DecimalPlaces = 2;
			this.T1OilBox.Location = new System.Drawing.Point(246, 56);
			this.T1OilBox.Margin = new Padding(2, 4, 2, 4);
			this.T1OilBox.Name = "T1OilBox";
			this.T1OilBox.Size = new System.Drawing.Size(62, 25);
			this.T1OilBox.TabIndex = 32;
			this.fldoBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.fldoBox.FormattingEnabled = true;
			this.fldoBox.Location = new System.Drawing.Point(80, 23);
			this.fldoBox.Margin = new Padding(2, 4, 2, 4);
			this.fldoBox.Name = "fldoBox";
			this.fldoBox.Size = new System.Drawing.Size(154, 23);
			this.fldoBox.TabIndex = 30;
			this.fldoBox.SelectedIndexChanged += new EventHandler(this.fldoBox_SelectedIndexChanged);
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(10, 25);
			this.label45.Margin = new Padding(2, 0, 2, 0);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(79, 15);
			this.label45.TabIndex = 29;
			this.label45.Text = "";
			this.fltoBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.fltoBox.FormattingEnabled = true;
			this.fltoBox.Location = new System.Drawing.Point(80, 52);
			this.fltoBox.Margin = new Padding(2, 4, 2, 4);
			this.fltoBox.Name = "fltoBox";
			this.fltoBox.Size = new System.Drawing.Size(154, 23);
			this.fltoBox.TabIndex = 28;
			this.fltoBox.SelectedIndexChanged += new EventHandler(this.fltoBox_SelectedIndexChanged);
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(10, 57);
			this.label49.Margin = new Padding(2, 0, 2, 0);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(87, 15);
			this.label49.TabIndex = 27;
			this.label49.Text = "";
			this.groupBox5.Controls.Add(this.autoTDbox);
			this.groupBox5.Controls.Add(this.label54);
			this.groupBox5.Controls.Add(this.higBox);
			this.groupBox5.Controls.Add(this.dgBox);
			this.groupBox5.Controls.Add(this.higfBox);
			this.groupBox5.Controls.Add(this.label52);
			this.groupBox5.Controls.Add(this.dgfgBox);
			this.groupBox5.Controls.Add(this.label50);
			this.groupBox5.Location = new System.Drawing.Point(5, 140);
			this.groupBox5.Margin = new Padding(2, 4, 2, 4);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Padding = new Padding(2, 4, 2, 4);
			this.groupBox5.Size = new System.Drawing.Size(382, 85);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.UseCompatibleTextRendering = true;
			this.autoTDbox.AutoSize = true;
			this.autoTDbox.Location = new System.Drawing.Point(7, 1);
			this.autoTDbox.Margin = new Padding(2, 4, 2, 4);
			this.autoTDbox.Name = "autoTDbox";
			this.autoTDbox.Size = new System.Drawing.Size(53, 19);
			this.autoTDbox.TabIndex = 40;
			this.autoTDbox.Text = "";
			this.autoTDbox.UseVisualStyleBackColor = true;
			this.autoTDbox.CheckedChanged += new EventHandler(this.autoTDbox_OnCheckedChanged);
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(325, 28);
			this.label54.Margin = new Padding(2, 0, 2, 0);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(47, 15);
			this.label54.TabIndex = 39;
			this.label54.Text = "";
			this.higBox.DecimalPlaces = 4;
			this.higBox.Location = new System.Drawing.Point(260, 58);
			this.higBox.Margin = new Padding(2, 4, 2, 4);
			this.higBox.Name = "higBox";
			this.higBox.Size = new System.Drawing.Size(62, 25);
			this.higBox.TabIndex = 23;
			this.dgBox.DecimalPlaces = 4;
			this.dgBox.Location = new System.Drawing.Point(260, 26);
			this.dgBox.Margin = new Padding(2, 4, 2, 4);
			this.dgBox.Name = "dgBox";
			this.dgBox.Size = new System.Drawing.Size(62, 25);
			this.dgBox.TabIndex = 21;
			this.higfBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.higfBox.FormattingEnabled = true;
			this.higfBox.Location = new System.Drawing.Point(86, 56);
			this.higfBox.Margin = new Padding(2, 4, 2, 4);
			this.higfBox.Name = "higfBox";
			this.higfBox.Size = new System.Drawing.Size(150, 23);
			this.higfBox.TabIndex = 4;
			this.higfBox.SelectedIndexChanged += new EventHandler(this.higfBox_SelectedIndexChanged);
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(8, 59);
			this.label52.Margin = new Padding(2, 0, 2, 0);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(87, 15);
			this.label52.TabIndex = 3;
			this.label52.Text = "";
			this.dgfgBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.dgfgBox.FormattingEnabled = true;
			this.dgfgBox.Location = new System.Drawing.Point(86, 23);
			this.dgfgBox.Margin = new Padding(2, 4, 2, 4);
			this.dgfgBox.Name = "dgfgBox";
			this.dgfgBox.Size = new System.Drawing.Size(150, 23);
			this.dgfgBox.TabIndex = 2;
			this.dgfgBox.SelectedIndexChanged += new EventHandler(this.dgfgBox_SelectedIndexChanged);
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(8, 26);
			this.label50.Margin = new Padding(2, 0, 2, 0);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(95, 15);
			this.label50.TabIndex = 1;
			this.label50.Text = "";
			this.compgroup.Controls.Add(this.label2);
			this.compgroup.Controls.Add(this.label1);
			this.compgroup.Controls.Add(this.teBox);
			this.compgroup.Controls.Add(this.label14);
			this.compgroup.Controls.Add(this.gBox);
			this.compgroup.Controls.Add(this.label13);
			this.compgroup.Controls.Add(this.pupsBox);
			this.compgroup.Controls.Add(this.presBox);
			this.compgroup.Controls.Add(this.label12);
			this.compgroup.Controls.Add(this.tufBox);
			this.compgroup.Controls.Add(this.tempBox);
			this.compgroup.Controls.Add(this.label3);
			this.compgroup.Controls.Add(this.label4);
			this.compgroup.Controls.Add(this.dfctBox);
			this.compgroup.Controls.Add(this.label63);
			this.compgroup.Controls.Add(this.phiBox);
			this.compgroup.Controls.Add(this.SpinBox);
			this.compgroup.Controls.Add(this.label67);
			this.compgroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.compgroup.Location = new System.Drawing.Point(5, 20);
			this.compgroup.Margin = new Padding(2, 4, 2, 4);
			this.compgroup.Name = "compgroup";
			this.compgroup.Padding = new Padding(2, 4, 2, 4);
			this.compgroup.Size = new System.Drawing.Size(389, 119);
			this.compgroup.TabIndex = 1;
			this.compgroup.TabStop = false;
			this.compgroup.Text = "";
			this.compgroup.UseCompatibleTextRendering = true;
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point(217, 92);
			this.label63.Margin = new Padding(2, 0, 2, 0);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(66, 17);
			this.label63.TabIndex = 4;
			this.label63.Text = "";
			this.phiBox.DecimalPlaces = 1;
			this.phiBox.Location = new System.Drawing.Point(140, 32);
			this.phiBox.Margin = new Padding(2, 4, 2, 4);
			this.phiBox.Name = "phiBox";
			this.phiBox.ReadOnly = true;
			this.phiBox.Size = new System.Drawing.Size(48, 23);
			this.phiBox.TabIndex = 3;
			this.SpinBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SpinBox.FormattingEnabled = true;
			this.SpinBox.Location = new System.Drawing.Point(67, 28);
			this.SpinBox.Margin = new Padding(2, 4, 2, 4);
			this.SpinBox.Name = "SpinBox";
			this.SpinBox.Size = new System.Drawing.Size(59, 24);
			this.SpinBox.TabIndex = 1;
			this.SpinBox.SelectedIndexChanged += new EventHandler(this.SpinBox_SelectedValueChanged);
			this.label67.AutoSize = true;
			this.label67.Location = new System.Drawing.Point(8, 32);
			this.label67.Margin = new Padding(2, 0, 2, 0);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(59, 17);
			this.label67.TabIndex = 0;
			this.label67.Text = "";
			this.T2_T1UnitLab.AutoSize = true;
			this.T2_T1UnitLab.Location = new System.Drawing.Point(365, 278);
			this.T2_T1UnitLab.Margin = new Padding(2, 0, 2, 0);
			this.T2_T1UnitLab.Name = "T2_T1UnitLab";
			this.T2_T1UnitLab.Size = new System.Drawing.Size(15, 15);
			this.T2_T1UnitLab.TabIndex = 24;
			this.T2_T1UnitLab.Text = "";
			this.chgDatBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.chgDatBtn.Location = new System.Drawing.Point(193, 492);
			this.chgDatBtn.Margin = new Padding(2, 4, 2, 4);
			this.chgDatBtn.Name = "chgDatBtn";
			this.chgDatBtn.Size = new System.Drawing.Size(80, 28);
			this.chgDatBtn.TabIndex = 25;
			this.chgDatBtn.Text = "";
			this.chgDatBtn.UseVisualStyleBackColor = true;
			this.chgDatBtn.Click += new EventHandler(this.update);
			this.panel2.Controls.Add(this.txtPath);
			this.panel2.Controls.Add(this.fileoutgo);
			this.panel2.Controls.Add(this.pathBox);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Margin = new Padding(2, 1, 2, 1);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(404, 8);
			this.panel2.TabIndex = 8;
			this.txtPath.AutoSize = true;
			this.txtPath.Location = new System.Drawing.Point(20, 15);
			this.txtPath.Margin = new Padding(2, 0, 2, 0);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(75, 15);
			this.txtPath.TabIndex = 3;
			this.txtPath.Text = "";
			this.fileoutgo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.fileoutgo.Location = new System.Drawing.Point(283, 8);
			this.fileoutgo.Margin = new Padding(2, 4, 2, 4);
			this.fileoutgo.Name = "fileoutgo";
			this.fileoutgo.Size = new System.Drawing.Size(104, 34);
			this.fileoutgo.TabIndex = 1;
			this.fileoutgo.Text = "";
			this.fileoutgo.UseVisualStyleBackColor = true;
			this.pathBox.Location = new System.Drawing.Point(107, 10);
			this.pathBox.Margin = new Padding(2, 4, 2, 4);
			this.pathBox.Name = "pathBox";
			this.pathBox.Size = new System.Drawing.Size(822, 25);
			this.pathBox.TabIndex = 0;
			this.tdecayBox.DecimalPlaces = 2;
			this.tdecayBox.Location = new System.Drawing.Point(281, 276);
			this.tdecayBox.Margin = new Padding(2, 4, 2, 4);
			this.tdecayBox.Name = "tdecayBox";
			this.tdecayBox.Size = new System.Drawing.Size(78, 25);
			this.tdecayBox.TabIndex = 23;
			this.tdecayBox.ValueChanged += new EventHandler(this.tdecayBox_ValueChanged);
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(234, 278);
			this.label40.Margin = new Padding(2, 0, 2, 0);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(52, 15);
			this.label40.TabIndex = 22;
			this.label40.Text = "";
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(6, 278);
			this.label47.Margin = new Padding(2, 0, 2, 0);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(82, 15);
			this.label47.TabIndex = 21;
			this.label47.Text = "";
			this.modeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.modeBox.FormattingEnabled = true;
			this.modeBox.Location = new System.Drawing.Point(97, 275);
			this.modeBox.Margin = new Padding(2, 4, 2, 4);
			this.modeBox.Name = "modeBox";
			this.modeBox.Size = new System.Drawing.Size(117, 23);
			this.modeBox.TabIndex = 6;
			this.modeBox.SelectedIndexChanged += new EventHandler(this.modeBox_SelectedIndexChanged);
			this.LogA.AllowUserToAddRows = false;
			this.LogA.AllowUserToDeleteRows = false;
			this.LogA.AllowUserToResizeColumns = false;
			this.LogA.AllowUserToResizeRows = false;
			this.LogA.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.LogA.DefaultCellStyle = dataGridViewCellStyle;
			this.LogA.Dock = DockStyle.Fill;
			this.LogA.Location = new System.Drawing.Point(2, 22);
			this.LogA.Margin = new Padding(2, 4, 2, 4);
			this.LogA.Name = "LogA";
			this.LogA.ReadOnly = true;
			this.LogA.RowHeadersVisible = false;
			this.LogA.RowHeadersWidth = 100;
			this.LogA.RowTemplate.Height = 23;
			this.LogA.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.LogA.Size = new System.Drawing.Size(373, 222);
			this.LogA.TabIndex = 0;
			this.panel3.Controls.Add(this.chgDatBtn);
			this.panel3.Controls.Add(this.T2_T1UnitLab);
			this.panel3.Controls.Add(this.tdecayBox);
			this.panel3.Controls.Add(this.label40);
			this.panel3.Controls.Add(this.label47);
			this.panel3.Controls.Add(this.modeBox);
			this.panel3.Controls.Add(this.groupBox6);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Controls.Add(this.buttonExit);
			this.panel3.Controls.Add(this.buttonUpdate);
			this.panel3.Dock = DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(404, 0);
			this.panel3.Margin = new Padding(2, 4, 2, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(386, 526);
			this.panel3.TabIndex = 9;
			this.groupBox6.Controls.Add(this.LogB);
			this.groupBox6.Location = new System.Drawing.Point(5, 309);
			this.groupBox6.Margin = new Padding(2, 4, 2, 4);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new Padding(2, 4, 2, 4);
			this.groupBox6.Size = new System.Drawing.Size(380, 166);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "";
			this.LogB.Dock = DockStyle.Fill;
			this.LogB.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.LogB.Location = new System.Drawing.Point(2, 22);
			this.LogB.Margin = new Padding(2, 4, 2, 4);
			this.LogB.Multiline = true;
			this.LogB.Name = "LogB";
			this.LogB.ReadOnly = true;
			this.LogB.ScrollBars = ScrollBars.Both;
			this.LogB.Size = new System.Drawing.Size(376, 140);
			this.LogB.TabIndex = 0;
			this.LogB.WordWrap = false;
			this.groupBox1.Controls.Add(this.LogA);
			this.groupBox1.Location = new System.Drawing.Point(6, 10);
			this.groupBox1.Margin = new Padding(2, 4, 2, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(2, 4, 2, 4);
			this.groupBox1.Size = new System.Drawing.Size(377, 248);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "";
			this.buttonExit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonExit.Location = new System.Drawing.Point(289, 492);
			this.buttonExit.Margin = new Padding(2, 4, 2, 4);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(80, 28);
			this.buttonExit.TabIndex = 2;
			this.buttonExit.Text = "";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new EventHandler(this.exitOP);
			this.buttonUpdate.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonUpdate.Location = new System.Drawing.Point(97, 493);
			this.buttonUpdate.Margin = new Padding(2, 4, 2, 4);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(80, 28);
			this.buttonUpdate.TabIndex = 1;
			this.buttonUpdate.Text = "";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(790, 526);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel3);
			this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(2, 3, 2, 3);
			base.MaximizeBox = false;
			base.Name = "ComputeUI_CN";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "";
			base.FormClosing += new FormClosingEventHandler(this.ComputeUI_CN_FormClosing);
			base.KeyDown += new KeyEventHandler(this.ComputeUI_CN_KeyDown);
			((ISupportInitialize)this.teBox).EndInit();
			((ISupportInitialize)this.gBox).EndInit();
			((ISupportInitialize)this.presBox).EndInit();
			((ISupportInitialize)this.tempBox).EndInit();
			((ISupportInitialize)this.dfctBox).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.wtGroup.ResumeLayout(false);
			this.wtGroup.PerformLayout();
			((ISupportInitialize)this.ccBox).EndInit();
			((ISupportInitialize)this.rt12Box).EndInit();
			this.gKIgroup.ResumeLayout(false);
			this.gKIgroup.PerformLayout();
			((ISupportInitialize)this.pRateBox).EndInit();
			((ISupportInitialize)this.shxBox).EndInit();
			((ISupportInitialize)this.D0Box).EndInit();
			((ISupportInitialize)this.T1Box).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((ISupportInitialize)this.yoilBox).EndInit();
			((ISupportInitialize)this.D0OilBox).EndInit();
			((ISupportInitialize)this.T1OilBox).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((ISupportInitialize)this.higBox).EndInit();
			((ISupportInitialize)this.dgBox).EndInit();
			this.compgroup.ResumeLayout(false);
			this.compgroup.PerformLayout();
			((ISupportInitialize)this.phiBox).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.tdecayBox).EndInit();
			((ISupportInitialize)this.LogA).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
