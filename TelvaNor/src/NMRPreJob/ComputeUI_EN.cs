/*
 * Shows one Facepar in a Windows Forms dialog and computes a fit from it. The constructor builds
 * the controls, creates the Facepar and copies its fields into them. Run copies the controls back
 * through SaveParameter, passes the Facepar to ComputeAl.Caculate and hands the Result to
 * ShowAndSave for the grid and the text box. Flag checkboxes switch whole groups of inputs on or
 * off, and four combos switch single value boxes, all through change events. Setting controls
 * raises those same events, so the initialized flag keeps Run idle until setup is done.
 */
using System;
using System.Windows.Forms;

namespace NMRPreJob
{
    /// <summary>
    /// Holds one Facepar, shows it in the controls and runs the fit when the fit button or Enter is
    /// pressed, or when the mode or Tdecay changes.
    /// </summary>
    public class ComputeUI_EN : System.Windows.Forms.Form
    {
        private string dataFileName;
        /// <summary>
        /// The one Facepar shared by ShowParameters, SaveParameter, Run and the porosity handler.
        /// It is created once and then changed in place.
        /// </summary>
        private Facepar parameters;
        /// <summary>
        /// Output of the last Run. It stays unassigned until Run has completed once, and the
        /// save-image button passes it on as it is.
        /// </summary>
        private Result result;
        /// <summary>
        /// False while the constructor fills the controls. Run checks it so the change events
        /// raised during setup do not start a calculation.
        /// </summary>
        private bool initialized;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Button fitButton;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button selectFileButton;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.GroupBox inputGroupBox;
        private System.Windows.Forms.GroupBox sequenceGroupBox;
        private System.Windows.Forms.NumericUpDown dfctNumeric;
        private System.Windows.Forms.Label dfctLabel;
        private System.Windows.Forms.NumericUpDown pphiNumeric;
        private System.Windows.Forms.ComboBox porTypeComboBox;
        private System.Windows.Forms.Label porTypeLabel;
        private System.Windows.Forms.GroupBox fitDataGroupBox;
        private System.Windows.Forms.Label dataFileLabel;
        private System.Windows.Forms.Label pphiUnitLabel;
        private System.Windows.Forms.Label teUnitLabel;
        private System.Windows.Forms.Label gUnitLabel;
        private System.Windows.Forms.NumericUpDown teNumeric;
        private System.Windows.Forms.Label teLabel;
        private System.Windows.Forms.NumericUpDown gNumeric;
        private System.Windows.Forms.Label gLabel;
        private System.Windows.Forms.ComboBox pupsComboBox;
        private System.Windows.Forms.NumericUpDown presNumeric;
        private System.Windows.Forms.Label presLabel;
        private System.Windows.Forms.ComboBox tufComboBox;
        private System.Windows.Forms.NumericUpDown tempNumeric;
        private System.Windows.Forms.Label tempLabel;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.ComboBox modeComboBox;
        private System.Windows.Forms.GroupBox resultGroupBox;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.DataGridView fitDataGridView;
        private System.Windows.Forms.NumericUpDown tdecayNumeric;
        private System.Windows.Forms.Label tdecayLabel;
        private System.Windows.Forms.Label tdecayUnitLabel;
        private System.Windows.Forms.Button saveImageButton;
        private System.Windows.Forms.GroupBox backgroundGroupBox;
        private System.Windows.Forms.GroupBox contourGroupBox;
        private System.Windows.Forms.NumericUpDown ccNumeric;
        private System.Windows.Forms.Label ccLabel;
        private System.Windows.Forms.NumericUpDown rt12Numeric;
        private System.Windows.Forms.Label rt12Label;
        private System.Windows.Forms.CheckBox flwtCheckBox;
        private System.Windows.Forms.GroupBox magneticGroupBox;
        private System.Windows.Forms.Label pimfUnitLabel;
        private System.Windows.Forms.Label shxUnitLabel;
        private System.Windows.Forms.NumericUpDown pimfNumeric;
        private System.Windows.Forms.Label pimfLabel;
        private System.Windows.Forms.NumericUpDown shxNumeric;
        private System.Windows.Forms.Label shxLabel;
        private System.Windows.Forms.Label d0mfUnitLabel;
        private System.Windows.Forms.Label t1mfUnitLabel;
        private System.Windows.Forms.NumericUpDown d0mfNumeric;
        private System.Windows.Forms.Label d0mfLabel;
        private System.Windows.Forms.NumericUpDown t1mfNumeric;
        private System.Windows.Forms.Label t1mfLabel;
        private System.Windows.Forms.CheckBox flmfCheckBox;
        private System.Windows.Forms.GroupBox oilGroupBox;
        private System.Windows.Forms.CheckBox flolCheckBox;
        private System.Windows.Forms.Label d0oiUnitLabel;
        private System.Windows.Forms.Label t1oiUnitLabel;
        private System.Windows.Forms.NumericUpDown yoilNumeric;
        private System.Windows.Forms.Label yoilLabel;
        private System.Windows.Forms.NumericUpDown d0oiNumeric;
        private System.Windows.Forms.NumericUpDown t1oiNumeric;
        private System.Windows.Forms.ComboBox fldoComboBox;
        private System.Windows.Forms.Label fldoLabel;
        private System.Windows.Forms.ComboBox fltoComboBox;
        private System.Windows.Forms.Label fltoLabel;
        private System.Windows.Forms.GroupBox gradientGroupBox;
        private System.Windows.Forms.CheckBox flgsCheckBox;
        private System.Windows.Forms.Label dgUnitLabel;
        private System.Windows.Forms.NumericUpDown higNumeric;
        private System.Windows.Forms.NumericUpDown dgNumeric;
        private System.Windows.Forms.ComboBox higfComboBox;
        private System.Windows.Forms.Label higfLabel;
        private System.Windows.Forms.ComboBox dgfgComboBox;
        private System.Windows.Forms.Label dgfgLabel;
        public ComputeUI_EN()
        {
            dataFileName = string.Empty;
            initialized = false;
            components = null;
            // Wires every event handler, so all control changes made after this call reach the
            // handlers below.
            InitializeComponent();
            // Ticking the four checkboxes here makes their handlers enable every group.
            // ShowParameters then sets the boxes from the parameters, so this call must come
            // first.
            SetControlsEnabled(true);
            // Must run before ShowParameters. Binding porTypeComboBox raises its change event,
            // which reads parameters.T2BV.
            CreateParameters(true);
            ShowParameters();
            // Set last, after every setup event has fired, so the first real edit is the first to
            // trigger Run.
            initialized = true;
        }
        /// <summary>
        /// Only the constructor calls this, always passing true.
        /// </summary>
        private void CreateParameters(bool create)
        {
            if (create)
            {
                parameters = new Facepar();
            }
        }
        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. That
        /// range is the default 0..100 except for temp and pres, which take -100000..1000000. The
        /// decimal cast throws OverflowException on NaN or infinity.
        /// </summary>
        private void ShowParameters()
        {
            // Each list is bound before its SelectedIndex is set, because the index must be below
            // the item count.
            porTypeComboBox.DataSource = Enum.GetNames(parameters.FS.GetType());
            // Each list has a fixed number of entries, and that count bounds the index set for it
            // further down.
            fltoComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(510), HiddenStrings.HiddenString.Get(538) };
            fldoComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(510), HiddenStrings.HiddenString.Get(574) };
            dgfgComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(510), HiddenStrings.HiddenString.Get(638) };
            higfComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(510), HiddenStrings.HiddenString.Get(700), HiddenStrings.HiddenString.Get(638) };
            tufComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(728), HiddenStrings.HiddenString.Get(736), HiddenStrings.HiddenString.Get(744) };
            pupsComboBox.DataSource = new string[] { HiddenStrings.HiddenString.Get(750), HiddenStrings.HiddenString.Get(760), HiddenStrings.HiddenString.Get(768) };
            // Binding this list and setting its index raise modeComboBox_SelectedIndexChanged,
            // which calls Run. Run does nothing here because initialized is still false.
            modeComboBox.DataSource = Enum.GetNames(parameters.ModeType.GetType());
            // The mode index equals the enum value, with no offset, unlike FS below.
            modeComboBox.SelectedIndex = (int)parameters.ModeType;
            // Changing the value raises ValueChanged and so calls Run, which is idle during setup
            // for the same reason.
            tdecayNumeric.Value = (decimal)parameters.Tdecay;
            // The constructor ticked every box, so a flag other than 1 unticks its box here. That
            // box's CheckedChanged handler then disables the group's inputs.
            flolCheckBox.Checked = parameters.FLOL == 1;
            flgsCheckBox.Checked = parameters.FLGS == 1;
            // FLWT is compared as a float. SaveParameter only ever writes 0 or 1.
            flwtCheckBox.Checked = parameters.FLWT == 1.0F;
            flmfCheckBox.Checked = parameters.FLMF == 1;
            // The list index is FS minus one. For example, FS value 3 selects index 2, and
            // SaveParameter adds the 1 back.
            porTypeComboBox.SelectedIndex = (int)parameters.FS - 1;
            dfctNumeric.Value = (decimal)parameters.DFCT;
            ccNumeric.Value = (decimal)parameters.CC;
            t1mfNumeric.Value = (decimal)parameters.T1MF;
            d0mfNumeric.Value = (decimal)parameters.D0MF;
            shxNumeric.Value = (decimal)parameters.Shx;
            pimfNumeric.Value = (decimal)parameters.PIMF;
            rt12Numeric.Value = (decimal)parameters.RT12;
            gNumeric.Value = (decimal)parameters.G;
            teNumeric.Value = (decimal)parameters.TE;
            tempNumeric.Value = (decimal)parameters.TEMP;
            // These indexes must fit the lists bound above: TUF, PUPS and HIGF take 0 to 2, while
            // FLTO, FLDO and DGFG take 0 or 1.
            tufComboBox.SelectedIndex = parameters.TUF;
            presNumeric.Value = (decimal)parameters.PRES;
            pupsComboBox.SelectedIndex = parameters.PUPS;
            fltoComboBox.SelectedIndex = parameters.FLTO;
            fldoComboBox.SelectedIndex = parameters.FLDO;
            t1oiNumeric.Value = (decimal)parameters.T1OI;
            d0oiNumeric.Value = (decimal)parameters.D0OI;
            yoilNumeric.Value = (decimal)parameters.YOIL;
            dgfgComboBox.SelectedIndex = parameters.DGFG;
            higfComboBox.SelectedIndex = parameters.HIGF;
            dgNumeric.Value = (decimal)parameters.DG;
            higNumeric.Value = (decimal)parameters.HIG;
        }
        /// <summary>
        /// Labels are skipped so they keep their normal look. CheckedChanged fires only when a box
        /// actually changes state.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            fitDataGridView.Enabled = enabled;
            fitButton.Enabled = enabled;
            // Only the sequence group is looped over here. The four background groups are switched
            // by ticking their boxes below.
            foreach (Control control in sequenceGroupBox.Controls)
            {
                if (!(control is Label)) control.Enabled = enabled;
            }
            flolCheckBox.Checked = enabled;
            flgsCheckBox.Checked = enabled;
            flwtCheckBox.Checked = enabled;
            flmfCheckBox.Checked = enabled;
        }
        private void SelectDataFile()
        {
            // Uses a new dialog on each call, so it does not reopen in the last folder through
            // this code.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = HiddenStrings.HiddenString.Get(778);

            // On cancel the file name and the control state stay as they were.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dataFileName = dialog.FileName;
                fileTextBox.Text = dataFileName;
                // Ticks all four boxes again, so any group switched off before comes back on. The
                // Facepar flags change only when the next Run saves the controls.
                SetControlsEnabled(true);
            }
        }
        /// <summary>
        /// Inverse of ShowParameters. Decimal values are narrowed to float.
        /// </summary>
        public void SaveParameter()
        {
            // Every field is overwritten on each call, so no value from an earlier Facepar
            // survives a Run.
            parameters.ModeType = (ModeTpype)modeComboBox.SelectedIndex;
            parameters.Tdecay = (float)tdecayNumeric.Value;
            parameters.FLOL = flolCheckBox.Checked ? 1 : 0;
            parameters.FLGS = flgsCheckBox.Checked ? 1 : 0;
            parameters.FLWT = flwtCheckBox.Checked ? 1 : 0;
            parameters.FLMF = flmfCheckBox.Checked ? 1 : 0;
            // Adds back the one subtracted in ShowParameters.
            parameters.FS = (PORType)(porTypeComboBox.SelectedIndex + 1);
            // pphiNumeric is read-only. Its value comes from T2BV for the selected porosity type,
            // not from the user.
            parameters.PPHI = (float)pphiNumeric.Value;
            parameters.DFCT = (float)dfctNumeric.Value;
            parameters.CC = (float)ccNumeric.Value;
            parameters.T1MF = (float)t1mfNumeric.Value;
            parameters.D0MF = (float)d0mfNumeric.Value;
            parameters.Shx = (float)shxNumeric.Value;
            parameters.PIMF = (float)pimfNumeric.Value;
            parameters.RT12 = (float)rt12Numeric.Value;
            parameters.G = (float)gNumeric.Value;
            parameters.TE = (float)teNumeric.Value;
            parameters.TEMP = (float)tempNumeric.Value;
            // Combo indexes are stored as they are, with no offset, matching the assignments in
            // ShowParameters.
            parameters.TUF = tufComboBox.SelectedIndex;
            parameters.PRES = (float)presNumeric.Value;
            parameters.PUPS = pupsComboBox.SelectedIndex;
            parameters.FLTO = fltoComboBox.SelectedIndex;
            parameters.FLDO = fldoComboBox.SelectedIndex;
            // Values of disabled controls are saved too. Whether a group is used is carried only
            // by its flag field.
            parameters.T1OI = (float)t1oiNumeric.Value;
            parameters.D0OI = (float)d0oiNumeric.Value;
            parameters.YOIL = (float)yoilNumeric.Value;
            parameters.DGFG = dgfgComboBox.SelectedIndex;
            parameters.HIGF = higfComboBox.SelectedIndex;
            parameters.DG = (float)dgNumeric.Value;
            parameters.HIG = (float)higNumeric.Value;
        }
        /// <summary>
        /// Does nothing until the constructor has finished.
        /// </summary>
        public void Run()
        {
            if (initialized)
            {
                // Controls are copied into parameters first, so the calculation sees the values
                // now on screen.
                SaveParameter();
                // Replaces the previous result. That result feeds both displays below and any
                // later image save.
                result = ComputeAl.Caculate(parameters);
                ShowAndSave.ShowResult(fitDataGridView, parameters, result);
                ShowAndSave.ShowSuggestion(resultTextBox, parameters, result);
            }
        }
        /// <summary>
        /// The four handlers below enable the value box only while the combo is enabled and its
        /// first entry is chosen.
        /// </summary>
        private void fltoComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            // For example, choosing the second FLTO entry disables t1oiNumeric, and choosing the
            // first enables it again while the oil group is on.
            t1oiNumeric.Enabled = comboBox.Enabled && comboBox.SelectedIndex == 0;
        }
        private void fldoComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            d0oiNumeric.Enabled = comboBox.Enabled && comboBox.SelectedIndex == 0;
        }
        private void dgfgComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            dgNumeric.Enabled = comboBox.Enabled && comboBox.SelectedIndex == 0;
        }
        private void higfComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            // HIGF has three entries. Only the first enables higNumeric, and the other two both
            // disable it.
            higNumeric.Enabled = comboBox.Enabled && comboBox.SelectedIndex == 0;
        }
        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void selectFileButton_Click(object sender, EventArgs e)
        {
            SelectDataFile();
        }
        private void fitButton_Click(object sender, EventArgs e)
        {
            Run();
        }
        private void modeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every mode change recomputes straight away, without pressing the fit button.
            Run();
        }
        private void tdecayNumeric_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged fires on every step of the spinner, so each step runs a full
            // calculation.
            Run();
        }
        /// <summary>
        /// KeyPreview is set on the form, so Enter reaches this handler even when a child control
        /// has focus.
        /// </summary>
        private void ComputeUI_EN_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same value, so either name matches the Enter key.
            if (e.KeyCode == Keys.Return)
            {
                Run();
            }
        }
        /// <summary>
        /// Fires while the list is bound in ShowParameters and again when the index is set from FS.
        /// T2BV values must lie within pphiNumeric's default 0..100 range, or setting Value throws.
        /// </summary>
        private void porTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // T2BV is indexed by the 0-based list position, so it needs an entry for each PORType
            // name. A SelectedIndex of -1 is outside it.
            pphiNumeric.Value = (decimal)parameters.T2BV[porTypeComboBox.SelectedIndex];
        }
        private void ComputeUI_EN_Load(object sender, EventArgs e)
        {
            // Nested controls pick this font up through their parent unless they set their own, as
            // resultTextBox does.
            this.Font = new System.Drawing.Font(HiddenStrings.HiddenString.Get(2976), 9f);
            // Controls holds only the three panels, so this loop touches just them.
            for (var i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Font = this.Font;
            }
            // Set after the loop so the grid keeps the smaller size.
            fitDataGridView.Font = new System.Drawing.Font(HiddenStrings.HiddenString.Get(2976), 8f);
        }
        private void saveImageButton_Click(object sender, EventArgs e)
        {
            // parameters changes only inside Run, so the Facepar passed here is the one that
            // produced result.
            ShowAndSave.SaveResult(parameters, result);
        }
        /// <summary>
        /// The four handlers below enable every input in their group except labels and the checkbox
        /// itself, which must stay usable to switch the group back on.
        /// </summary>
        private void flolCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in oilGroupBox.Controls)
            {
                if (!(control is Label || control is CheckBox))
                    control.Enabled = (sender as CheckBox).Checked;
            }
        }
        /// <summary>
        /// The gradient group holds the DGFG and HIGF combos and their two value boxes, and all
        /// four follow this box.
        /// </summary>
        private void flgsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in gradientGroupBox.Controls)
            {
                if (!(control is Label || control is CheckBox))
                    control.Enabled = (sender as CheckBox).Checked;
            }
        }
        /// <summary>
        /// The contour group holds only the two scan value boxes besides its labels.
        /// </summary>
        private void flwtCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in contourGroupBox.Controls)
            {
                if (!(control is Label || control is CheckBox))
                    control.Enabled = (sender as CheckBox).Checked;
            }
        }
        /// <summary>
        /// The magnetic group holds the four field value boxes, all switched by this box.
        /// </summary>
        private void flmfCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in magneticGroupBox.Controls)
            {
                if (!(control is Label || control is CheckBox))
                    control.Enabled = (sender as CheckBox).Checked;
            }
        }
        private void tufComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Standard dispose pattern. Designer components are released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree and wires the change, click, Load and KeyDown handlers. temp and
        /// pres get Minimum new decimal(100000, 0, 0, sign bit), which is -100000, because a set
        /// high bit in the last element makes a decimal negative. The panels are added left, right,
        /// then top. Docking is laid out from the last added control, so topPanel takes the top
        /// strip, rightPanel the right edge and leftPanel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComputeUI_EN));
            this.leftPanel = new System.Windows.Forms.Panel();
            this.inputGroupBox = new System.Windows.Forms.GroupBox();
            this.backgroundGroupBox = new System.Windows.Forms.GroupBox();
            this.contourGroupBox = new System.Windows.Forms.GroupBox();
            this.ccNumeric = new System.Windows.Forms.NumericUpDown();
            this.ccLabel = new System.Windows.Forms.Label();
            this.rt12Numeric = new System.Windows.Forms.NumericUpDown();
            this.rt12Label = new System.Windows.Forms.Label();
            this.flwtCheckBox = new System.Windows.Forms.CheckBox();
            this.magneticGroupBox = new System.Windows.Forms.GroupBox();
            this.pimfUnitLabel = new System.Windows.Forms.Label();
            this.shxUnitLabel = new System.Windows.Forms.Label();
            this.pimfNumeric = new System.Windows.Forms.NumericUpDown();
            this.pimfLabel = new System.Windows.Forms.Label();
            this.shxNumeric = new System.Windows.Forms.NumericUpDown();
            this.shxLabel = new System.Windows.Forms.Label();
            this.d0mfUnitLabel = new System.Windows.Forms.Label();
            this.t1mfUnitLabel = new System.Windows.Forms.Label();
            this.d0mfNumeric = new System.Windows.Forms.NumericUpDown();
            this.d0mfLabel = new System.Windows.Forms.Label();
            this.t1mfNumeric = new System.Windows.Forms.NumericUpDown();
            this.t1mfLabel = new System.Windows.Forms.Label();
            this.flmfCheckBox = new System.Windows.Forms.CheckBox();
            this.oilGroupBox = new System.Windows.Forms.GroupBox();
            this.flolCheckBox = new System.Windows.Forms.CheckBox();
            this.d0oiUnitLabel = new System.Windows.Forms.Label();
            this.t1oiUnitLabel = new System.Windows.Forms.Label();
            this.yoilNumeric = new System.Windows.Forms.NumericUpDown();
            this.yoilLabel = new System.Windows.Forms.Label();
            this.d0oiNumeric = new System.Windows.Forms.NumericUpDown();
            this.t1oiNumeric = new System.Windows.Forms.NumericUpDown();
            this.fldoComboBox = new System.Windows.Forms.ComboBox();
            this.fldoLabel = new System.Windows.Forms.Label();
            this.fltoComboBox = new System.Windows.Forms.ComboBox();
            this.fltoLabel = new System.Windows.Forms.Label();
            this.gradientGroupBox = new System.Windows.Forms.GroupBox();
            this.flgsCheckBox = new System.Windows.Forms.CheckBox();
            this.dgUnitLabel = new System.Windows.Forms.Label();
            this.higNumeric = new System.Windows.Forms.NumericUpDown();
            this.dgNumeric = new System.Windows.Forms.NumericUpDown();
            this.higfComboBox = new System.Windows.Forms.ComboBox();
            this.higfLabel = new System.Windows.Forms.Label();
            this.dgfgComboBox = new System.Windows.Forms.ComboBox();
            this.dgfgLabel = new System.Windows.Forms.Label();
            this.sequenceGroupBox = new System.Windows.Forms.GroupBox();
            this.teUnitLabel = new System.Windows.Forms.Label();
            this.gUnitLabel = new System.Windows.Forms.Label();
            this.teNumeric = new System.Windows.Forms.NumericUpDown();
            this.teLabel = new System.Windows.Forms.Label();
            this.gNumeric = new System.Windows.Forms.NumericUpDown();
            this.gLabel = new System.Windows.Forms.Label();
            this.pupsComboBox = new System.Windows.Forms.ComboBox();
            this.presNumeric = new System.Windows.Forms.NumericUpDown();
            this.presLabel = new System.Windows.Forms.Label();
            this.tufComboBox = new System.Windows.Forms.ComboBox();
            this.tempNumeric = new System.Windows.Forms.NumericUpDown();
            this.tempLabel = new System.Windows.Forms.Label();
            this.pphiUnitLabel = new System.Windows.Forms.Label();
            this.dfctNumeric = new System.Windows.Forms.NumericUpDown();
            this.dfctLabel = new System.Windows.Forms.Label();
            this.pphiNumeric = new System.Windows.Forms.NumericUpDown();
            this.porTypeComboBox = new System.Windows.Forms.ComboBox();
            this.porTypeLabel = new System.Windows.Forms.Label();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.saveImageButton = new System.Windows.Forms.Button();
            this.tdecayUnitLabel = new System.Windows.Forms.Label();
            this.tdecayNumeric = new System.Windows.Forms.NumericUpDown();
            this.tdecayLabel = new System.Windows.Forms.Label();
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            this.resultGroupBox = new System.Windows.Forms.GroupBox();
            this.resultTextBox = new System.Windows.Forms.TextBox();
            this.fitDataGroupBox = new System.Windows.Forms.GroupBox();
            this.fitDataGridView = new System.Windows.Forms.DataGridView();
            this.exitButton = new System.Windows.Forms.Button();
            this.fitButton = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.dataFileLabel = new System.Windows.Forms.Label();
            this.selectFileButton = new System.Windows.Forms.Button();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.leftPanel.SuspendLayout();
            this.inputGroupBox.SuspendLayout();
            this.backgroundGroupBox.SuspendLayout();
            this.contourGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rt12Numeric)).BeginInit();
            this.magneticGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pimfNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shxNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d0mfNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1mfNumeric)).BeginInit();
            this.oilGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yoilNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d0oiNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1oiNumeric)).BeginInit();
            this.gradientGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.higNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNumeric)).BeginInit();
            this.sequenceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dfctNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pphiNumeric)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tdecayNumeric)).BeginInit();
            this.resultGroupBox.SuspendLayout();
            this.fitDataGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fitDataGridView)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.inputGroupBox);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 6);
            this.leftPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(404, 520);
            this.leftPanel.TabIndex = 7;
            // 
            // inputGroupBox
            // 
            this.inputGroupBox.Controls.Add(this.backgroundGroupBox);
            this.inputGroupBox.Controls.Add(this.sequenceGroupBox);
            this.inputGroupBox.Location = new System.Drawing.Point(2, 4);
            this.inputGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.inputGroupBox.Name = "inputGroupBox";
            this.inputGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.inputGroupBox.Size = new System.Drawing.Size(398, 513);
            this.inputGroupBox.TabIndex = 0;
            this.inputGroupBox.TabStop = false;
            this.inputGroupBox.Text = "输入计算参数";
            // 
            // backgroundGroupBox
            // 
            this.backgroundGroupBox.Controls.Add(this.contourGroupBox);
            this.backgroundGroupBox.Controls.Add(this.magneticGroupBox);
            this.backgroundGroupBox.Controls.Add(this.oilGroupBox);
            this.backgroundGroupBox.Controls.Add(this.gradientGroupBox);
            this.backgroundGroupBox.Location = new System.Drawing.Point(1, 146);
            this.backgroundGroupBox.Name = "backgroundGroupBox";
            this.backgroundGroupBox.Size = new System.Drawing.Size(392, 365);
            this.backgroundGroupBox.TabIndex = 2;
            this.backgroundGroupBox.TabStop = false;
            this.backgroundGroupBox.Text = "背景校正设置";
            // 
            // contourGroupBox
            // 
            this.contourGroupBox.Controls.Add(this.ccNumeric);
            this.contourGroupBox.Controls.Add(this.ccLabel);
            this.contourGroupBox.Controls.Add(this.rt12Numeric);
            this.contourGroupBox.Controls.Add(this.rt12Label);
            this.contourGroupBox.Controls.Add(this.flwtCheckBox);
            this.contourGroupBox.Location = new System.Drawing.Point(4, 231);
            this.contourGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.contourGroupBox.Name = "contourGroupBox";
            this.contourGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.contourGroupBox.Size = new System.Drawing.Size(385, 58);
            this.contourGroupBox.TabIndex = 9;
            this.contourGroupBox.TabStop = false;
            this.contourGroupBox.UseCompatibleTextRendering = true;
            // 
            // ccNumeric
            // 
            this.ccNumeric.DecimalPlaces = 2;
            this.ccNumeric.Location = new System.Drawing.Point(260, 28);
            this.ccNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ccNumeric.Name = "ccNumeric";
            this.ccNumeric.Size = new System.Drawing.Size(63, 24);
            this.ccNumeric.TabIndex = 23;
            // 
            // ccLabel
            // 
            this.ccLabel.AutoSize = true;
            this.ccLabel.Location = new System.Drawing.Point(163, 30);
            this.ccLabel.Name = "ccLabel";
            this.ccLabel.Size = new System.Drawing.Size(107, 18);
            this.ccLabel.TabIndex = 22;
            this.ccLabel.Text = "扫描步长(Hz)";
            // 
            // rt12Numeric
            // 
            this.rt12Numeric.DecimalPlaces = 2;
            this.rt12Numeric.Location = new System.Drawing.Point(59, 28);
            this.rt12Numeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rt12Numeric.Name = "rt12Numeric";
            this.rt12Numeric.Size = new System.Drawing.Size(63, 24);
            this.rt12Numeric.TabIndex = 21;
            // 
            // rt12Label
            // 
            this.rt12Label.AutoSize = true;
            this.rt12Label.Location = new System.Drawing.Point(10, 30);
            this.rt12Label.Name = "rt12Label";
            this.rt12Label.Size = new System.Drawing.Size(54, 18);
            this.rt12Label.TabIndex = 20;
            this.rt12Label.Text = "扫描范围";
            // 
            // flwtCheckBox
            // 
            this.flwtCheckBox.AutoSize = true;
            this.flwtCheckBox.Location = new System.Drawing.Point(9, -2);
            this.flwtCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flwtCheckBox.Name = "flwtCheckBox";
            this.flwtCheckBox.Size = new System.Drawing.Size(70, 22);
            this.flwtCheckBox.TabIndex = 8;
            this.flwtCheckBox.Text = "轮廓法";
            this.flwtCheckBox.UseVisualStyleBackColor = true;
            this.flwtCheckBox.CheckedChanged += new System.EventHandler(this.flwtCheckBox_CheckedChanged);
            // 
            // magneticGroupBox
            // 
            this.magneticGroupBox.Controls.Add(this.pimfUnitLabel);
            this.magneticGroupBox.Controls.Add(this.shxUnitLabel);
            this.magneticGroupBox.Controls.Add(this.pimfNumeric);
            this.magneticGroupBox.Controls.Add(this.pimfLabel);
            this.magneticGroupBox.Controls.Add(this.shxNumeric);
            this.magneticGroupBox.Controls.Add(this.shxLabel);
            this.magneticGroupBox.Controls.Add(this.d0mfUnitLabel);
            this.magneticGroupBox.Controls.Add(this.t1mfUnitLabel);
            this.magneticGroupBox.Controls.Add(this.d0mfNumeric);
            this.magneticGroupBox.Controls.Add(this.d0mfLabel);
            this.magneticGroupBox.Controls.Add(this.t1mfNumeric);
            this.magneticGroupBox.Controls.Add(this.t1mfLabel);
            this.magneticGroupBox.Controls.Add(this.flmfCheckBox);
            this.magneticGroupBox.Location = new System.Drawing.Point(5, 297);
            this.magneticGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.magneticGroupBox.Name = "magneticGroupBox";
            this.magneticGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.magneticGroupBox.Size = new System.Drawing.Size(385, 65);
            this.magneticGroupBox.TabIndex = 8;
            this.magneticGroupBox.TabStop = false;
            // 
            // pimfUnitLabel
            // 
            this.pimfUnitLabel.AutoSize = true;
            this.pimfUnitLabel.Location = new System.Drawing.Point(360, 33);
            this.pimfUnitLabel.Name = "pimfUnitLabel";
            this.pimfUnitLabel.Size = new System.Drawing.Size(21, 18);
            this.pimfUnitLabel.TabIndex = 46;
            this.pimfUnitLabel.Text = "Hz";
            // 
            // shxUnitLabel
            // 
            this.shxUnitLabel.AutoSize = true;
            this.shxUnitLabel.Location = new System.Drawing.Point(203, 33);
            this.shxUnitLabel.Name = "shxUnitLabel";
            this.shxUnitLabel.Size = new System.Drawing.Size(21, 18);
            this.shxUnitLabel.TabIndex = 45;
            this.shxUnitLabel.Text = "Hz";
            // 
            // pimfNumeric
            // 
            this.pimfNumeric.DecimalPlaces = 2;
            this.pimfNumeric.Location = new System.Drawing.Point(291, 31);
            this.pimfNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pimfNumeric.Name = "pimfNumeric";
            this.pimfNumeric.Size = new System.Drawing.Size(63, 24);
            this.pimfNumeric.TabIndex = 44;
            // 
            // pimfLabel
            // 
            this.pimfLabel.AutoSize = true;
            this.pimfLabel.Location = new System.Drawing.Point(228, 33);
            this.pimfLabel.Name = "pimfLabel";
            this.pimfLabel.Size = new System.Drawing.Size(68, 18);
            this.pimfLabel.TabIndex = 43;
            this.pimfLabel.Text = "磁场强度";
            // 
            // shxNumeric
            // 
            this.shxNumeric.DecimalPlaces = 2;
            this.shxNumeric.Location = new System.Drawing.Point(136, 31);
            this.shxNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.shxNumeric.Name = "shxNumeric";
            this.shxNumeric.Size = new System.Drawing.Size(63, 24);
            this.shxNumeric.TabIndex = 42;
            // 
            // shxLabel
            // 
            this.shxLabel.AutoSize = true;
            this.shxLabel.Location = new System.Drawing.Point(6, 31);
            this.shxLabel.Name = "shxLabel";
            this.shxLabel.Size = new System.Drawing.Size(145, 18);
            this.shxLabel.TabIndex = 41;
            this.shxLabel.Text = "背景信号磁场梯度";
            // 
            // d0mfUnitLabel
            // 
            this.d0mfUnitLabel.AutoSize = true;
            this.d0mfUnitLabel.Location = new System.Drawing.Point(257, 120);
            this.d0mfUnitLabel.Name = "d0mfUnitLabel";
            this.d0mfUnitLabel.Size = new System.Drawing.Size(69, 18);
            this.d0mfUnitLabel.TabIndex = 40;
            this.d0mfUnitLabel.Text = "单位(mT)";
            // 
            // t1mfUnitLabel
            // 
            this.t1mfUnitLabel.AutoSize = true;
            this.t1mfUnitLabel.Location = new System.Drawing.Point(597, 118);
            this.t1mfUnitLabel.Name = "t1mfUnitLabel";
            this.t1mfUnitLabel.Size = new System.Drawing.Size(29, 18);
            this.t1mfUnitLabel.TabIndex = 39;
            this.t1mfUnitLabel.Text = "us/b";
            // 
            // d0mfNumeric
            // 
            this.d0mfNumeric.DecimalPlaces = 2;
            this.d0mfNumeric.Location = new System.Drawing.Point(136, 114);
            this.d0mfNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.d0mfNumeric.Name = "d0mfNumeric";
            this.d0mfNumeric.Size = new System.Drawing.Size(113, 24);
            this.d0mfNumeric.TabIndex = 38;
            // 
            // d0mfLabel
            // 
            this.d0mfLabel.AutoSize = true;
            this.d0mfLabel.Location = new System.Drawing.Point(17, 119);
            this.d0mfLabel.Name = "d0mfLabel";
            this.d0mfLabel.Size = new System.Drawing.Size(83, 18);
            this.d0mfLabel.TabIndex = 37;
            this.d0mfLabel.Text = "D0_MF(mT)";
            // 
            // t1mfNumeric
            // 
            this.t1mfNumeric.DecimalPlaces = 2;
            this.t1mfNumeric.Location = new System.Drawing.Point(477, 112);
            this.t1mfNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.t1mfNumeric.Name = "t1mfNumeric";
            this.t1mfNumeric.Size = new System.Drawing.Size(113, 24);
            this.t1mfNumeric.TabIndex = 36;
            // 
            // t1mfLabel
            // 
            this.t1mfLabel.AutoSize = true;
            this.t1mfLabel.Location = new System.Drawing.Point(358, 118);
            this.t1mfLabel.Name = "t1mfLabel";
            this.t1mfLabel.Size = new System.Drawing.Size(89, 18);
            this.t1mfLabel.TabIndex = 35;
            this.t1mfLabel.Text = "T1_MF(s)";
            // 
            // flmfCheckBox
            // 
            this.flmfCheckBox.AutoSize = true;
            this.flmfCheckBox.Location = new System.Drawing.Point(9, -2);
            this.flmfCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flmfCheckBox.Name = "flmfCheckBox";
            this.flmfCheckBox.Size = new System.Drawing.Size(107, 22);
            this.flmfCheckBox.TabIndex = 6;
            this.flmfCheckBox.Text = "磁场近似法";
            this.flmfCheckBox.UseVisualStyleBackColor = true;
            this.flmfCheckBox.CheckedChanged += new System.EventHandler(this.flmfCheckBox_CheckedChanged);
            // 
            // oilGroupBox
            // 
            this.oilGroupBox.Controls.Add(this.flolCheckBox);
            this.oilGroupBox.Controls.Add(this.d0oiUnitLabel);
            this.oilGroupBox.Controls.Add(this.t1oiUnitLabel);
            this.oilGroupBox.Controls.Add(this.yoilNumeric);
            this.oilGroupBox.Controls.Add(this.yoilLabel);
            this.oilGroupBox.Controls.Add(this.d0oiNumeric);
            this.oilGroupBox.Controls.Add(this.t1oiNumeric);
            this.oilGroupBox.Controls.Add(this.fldoComboBox);
            this.oilGroupBox.Controls.Add(this.fldoLabel);
            this.oilGroupBox.Controls.Add(this.fltoComboBox);
            this.oilGroupBox.Controls.Add(this.fltoLabel);
            this.oilGroupBox.Location = new System.Drawing.Point(5, 21);
            this.oilGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oilGroupBox.Name = "oilGroupBox";
            this.oilGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oilGroupBox.Size = new System.Drawing.Size(382, 111);
            this.oilGroupBox.TabIndex = 7;
            this.oilGroupBox.TabStop = false;
            this.oilGroupBox.UseCompatibleTextRendering = true;
            // 
            // flolCheckBox
            // 
            this.flolCheckBox.AutoSize = true;
            this.flolCheckBox.Location = new System.Drawing.Point(9, -2);
            this.flolCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flolCheckBox.Name = "flolCheckBox";
            this.flolCheckBox.Size = new System.Drawing.Size(48, 22);
            this.flolCheckBox.TabIndex = 43;
            this.flolCheckBox.Text = "启用";
            this.flolCheckBox.UseVisualStyleBackColor = true;
            this.flolCheckBox.CheckedChanged += new System.EventHandler(this.flolCheckBox_CheckedChanged);
            // 
            // d0oiUnitLabel
            // 
            this.d0oiUnitLabel.AutoSize = true;
            this.d0oiUnitLabel.Location = new System.Drawing.Point(313, 27);
            this.d0oiUnitLabel.Name = "d0oiUnitLabel";
            this.d0oiUnitLabel.Size = new System.Drawing.Size(69, 18);
            this.d0oiUnitLabel.TabIndex = 38;
            this.d0oiUnitLabel.Text = "单位(mT)";
            // 
            // t1oiUnitLabel
            // 
            this.t1oiUnitLabel.AutoSize = true;
            this.t1oiUnitLabel.Location = new System.Drawing.Point(314, 59);
            this.t1oiUnitLabel.Name = "t1oiUnitLabel";
            this.t1oiUnitLabel.Size = new System.Drawing.Size(29, 18);
            this.t1oiUnitLabel.TabIndex = 37;
            this.t1oiUnitLabel.Text = "us/b";
            // 
            // yoilNumeric
            // 
            this.yoilNumeric.DecimalPlaces = 2;
            this.yoilNumeric.Location = new System.Drawing.Point(68, 84);
            this.yoilNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.yoilNumeric.Name = "yoilNumeric";
            this.yoilNumeric.Size = new System.Drawing.Size(76, 24);
            this.yoilNumeric.TabIndex = 36;
            // 
            // yoilLabel
            // 
            this.yoilLabel.AutoSize = true;
            this.yoilLabel.Location = new System.Drawing.Point(10, 86);
            this.yoilLabel.Name = "yoilLabel";
            this.yoilLabel.Size = new System.Drawing.Size(71, 18);
            this.yoilLabel.TabIndex = 35;
            this.yoilLabel.Text = "YOIL(2Pi)";
            // 
            // d0oiNumeric
            // 
            this.d0oiNumeric.DecimalPlaces = 2;
            this.d0oiNumeric.Location = new System.Drawing.Point(246, 25);
            this.d0oiNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.d0oiNumeric.Name = "d0oiNumeric";
            this.d0oiNumeric.Size = new System.Drawing.Size(63, 24);
            this.d0oiNumeric.TabIndex = 34;
            // 
            // t1oiNumeric
            // 
            this.t1oiNumeric.DecimalPlaces = 2;
            this.t1oiNumeric.Location = new System.Drawing.Point(246, 56);
            this.t1oiNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.t1oiNumeric.Name = "t1oiNumeric";
            this.t1oiNumeric.Size = new System.Drawing.Size(63, 24);
            this.t1oiNumeric.TabIndex = 32;
            // 
            // fldoComboBox
            // 
            this.fldoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fldoComboBox.FormattingEnabled = true;
            this.fldoComboBox.Location = new System.Drawing.Point(68, 23);
            this.fldoComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fldoComboBox.Name = "fldoComboBox";
            this.fldoComboBox.Size = new System.Drawing.Size(163, 26);
            this.fldoComboBox.TabIndex = 30;
            this.fldoComboBox.SelectedIndexChanged += new System.EventHandler(this.fldoComboBox_SelectedIndexChanged);
            // 
            // fldoLabel
            // 
            this.fldoLabel.AutoSize = true;
            this.fldoLabel.Location = new System.Drawing.Point(10, 25);
            this.fldoLabel.Name = "fldoLabel";
            this.fldoLabel.Size = new System.Drawing.Size(64, 18);
            this.fldoLabel.TabIndex = 29;
            this.fldoLabel.Text = "FLDO(ctl)";
            // 
            // fltoComboBox
            // 
            this.fltoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fltoComboBox.FormattingEnabled = true;
            this.fltoComboBox.Location = new System.Drawing.Point(68, 53);
            this.fltoComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fltoComboBox.Name = "fltoComboBox";
            this.fltoComboBox.Size = new System.Drawing.Size(163, 26);
            this.fltoComboBox.TabIndex = 28;
            this.fltoComboBox.SelectedIndexChanged += new System.EventHandler(this.fltoComboBox_SelectedIndexChanged);
            // 
            // fltoLabel
            // 
            this.fltoLabel.AutoSize = true;
            this.fltoLabel.Location = new System.Drawing.Point(10, 57);
            this.fltoLabel.Name = "fltoLabel";
            this.fltoLabel.Size = new System.Drawing.Size(70, 18);
            this.fltoLabel.TabIndex = 27;
            this.fltoLabel.Text = "FLTO(ctl)";
            // 
            // gradientGroupBox
            // 
            this.gradientGroupBox.Controls.Add(this.flgsCheckBox);
            this.gradientGroupBox.Controls.Add(this.dgUnitLabel);
            this.gradientGroupBox.Controls.Add(this.higNumeric);
            this.gradientGroupBox.Controls.Add(this.dgNumeric);
            this.gradientGroupBox.Controls.Add(this.higfComboBox);
            this.gradientGroupBox.Controls.Add(this.higfLabel);
            this.gradientGroupBox.Controls.Add(this.dgfgComboBox);
            this.gradientGroupBox.Controls.Add(this.dgfgLabel);
            this.gradientGroupBox.Location = new System.Drawing.Point(5, 139);
            this.gradientGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gradientGroupBox.Name = "gradientGroupBox";
            this.gradientGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gradientGroupBox.Size = new System.Drawing.Size(382, 85);
            this.gradientGroupBox.TabIndex = 6;
            this.gradientGroupBox.TabStop = false;
            this.gradientGroupBox.UseCompatibleTextRendering = true;
            // 
            // flgsCheckBox
            // 
            this.flgsCheckBox.AutoSize = true;
            this.flgsCheckBox.Location = new System.Drawing.Point(7, 1);
            this.flgsCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flgsCheckBox.Name = "flgsCheckBox";
            this.flgsCheckBox.Size = new System.Drawing.Size(58, 22);
            this.flgsCheckBox.TabIndex = 40;
            this.flgsCheckBox.Text = "启用";
            this.flgsCheckBox.UseVisualStyleBackColor = true;
            this.flgsCheckBox.CheckedChanged += new System.EventHandler(this.flgsCheckBox_CheckedChanged);
            // 
            // dgUnitLabel
            // 
            this.dgUnitLabel.AutoSize = true;
            this.dgUnitLabel.Location = new System.Drawing.Point(325, 28);
            this.dgUnitLabel.Name = "dgUnitLabel";
            this.dgUnitLabel.Size = new System.Drawing.Size(46, 18);
            this.dgUnitLabel.TabIndex = 39;
            this.dgUnitLabel.Text = "mT/cm";
            // 
            // higNumeric
            // 
            this.higNumeric.DecimalPlaces = 4;
            this.higNumeric.Location = new System.Drawing.Point(260, 58);
            this.higNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.higNumeric.Name = "higNumeric";
            this.higNumeric.Size = new System.Drawing.Size(63, 24);
            this.higNumeric.TabIndex = 23;
            // 
            // dgNumeric
            // 
            this.dgNumeric.DecimalPlaces = 4;
            this.dgNumeric.Location = new System.Drawing.Point(260, 26);
            this.dgNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgNumeric.Name = "dgNumeric";
            this.dgNumeric.Size = new System.Drawing.Size(63, 24);
            this.dgNumeric.TabIndex = 21;
            // 
            // higfComboBox
            // 
            this.higfComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.higfComboBox.FormattingEnabled = true;
            this.higfComboBox.Location = new System.Drawing.Point(86, 55);
            this.higfComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.higfComboBox.Name = "higfComboBox";
            this.higfComboBox.Size = new System.Drawing.Size(151, 26);
            this.higfComboBox.TabIndex = 4;
            this.higfComboBox.SelectedIndexChanged += new System.EventHandler(this.higfComboBox_SelectedIndexChanged);
            // 
            // higfLabel
            // 
            this.higfLabel.AutoSize = true;
            this.higfLabel.Location = new System.Drawing.Point(8, 59);
            this.higfLabel.Name = "higfLabel";
            this.higfLabel.Size = new System.Drawing.Size(76, 18);
            this.higfLabel.TabIndex = 3;
            this.higfLabel.Text = "HIGF选择：";
            // 
            // dgfgComboBox
            // 
            this.dgfgComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dgfgComboBox.FormattingEnabled = true;
            this.dgfgComboBox.Location = new System.Drawing.Point(86, 23);
            this.dgfgComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgfgComboBox.Name = "dgfgComboBox";
            this.dgfgComboBox.Size = new System.Drawing.Size(151, 26);
            this.dgfgComboBox.TabIndex = 2;
            this.dgfgComboBox.SelectedIndexChanged += new System.EventHandler(this.dgfgComboBox_SelectedIndexChanged);
            // 
            // dgfgLabel
            // 
            this.dgfgLabel.AutoSize = true;
            this.dgfgLabel.Location = new System.Drawing.Point(8, 26);
            this.dgfgLabel.Name = "dgfgLabel";
            this.dgfgLabel.Size = new System.Drawing.Size(94, 18);
            this.dgfgLabel.TabIndex = 1;
            this.dgfgLabel.Text = "（DGFG选择）：";
            // 
            // sequenceGroupBox
            // 
            this.sequenceGroupBox.Controls.Add(this.teUnitLabel);
            this.sequenceGroupBox.Controls.Add(this.gUnitLabel);
            this.sequenceGroupBox.Controls.Add(this.teNumeric);
            this.sequenceGroupBox.Controls.Add(this.teLabel);
            this.sequenceGroupBox.Controls.Add(this.gNumeric);
            this.sequenceGroupBox.Controls.Add(this.gLabel);
            this.sequenceGroupBox.Controls.Add(this.pupsComboBox);
            this.sequenceGroupBox.Controls.Add(this.presNumeric);
            this.sequenceGroupBox.Controls.Add(this.presLabel);
            this.sequenceGroupBox.Controls.Add(this.tufComboBox);
            this.sequenceGroupBox.Controls.Add(this.tempNumeric);
            this.sequenceGroupBox.Controls.Add(this.tempLabel);
            this.sequenceGroupBox.Controls.Add(this.pphiUnitLabel);
            this.sequenceGroupBox.Controls.Add(this.dfctNumeric);
            this.sequenceGroupBox.Controls.Add(this.dfctLabel);
            this.sequenceGroupBox.Controls.Add(this.pphiNumeric);
            this.sequenceGroupBox.Controls.Add(this.porTypeComboBox);
            this.sequenceGroupBox.Controls.Add(this.porTypeLabel);
            this.sequenceGroupBox.Location = new System.Drawing.Point(5, 18);
            this.sequenceGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sequenceGroupBox.Name = "sequenceGroupBox";
            this.sequenceGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sequenceGroupBox.Size = new System.Drawing.Size(389, 119);
            this.sequenceGroupBox.TabIndex = 1;
            this.sequenceGroupBox.TabStop = false;
            this.sequenceGroupBox.Text = "序列参数";
            this.sequenceGroupBox.UseCompatibleTextRendering = true;
            // 
            // teUnitLabel
            // 
            this.teUnitLabel.AutoSize = true;
            this.teUnitLabel.Location = new System.Drawing.Point(345, 60);
            this.teUnitLabel.Name = "teUnitLabel";
            this.teUnitLabel.Size = new System.Drawing.Size(29, 18);
            this.teUnitLabel.TabIndex = 41;
            this.teUnitLabel.Text = "us/b";
            // 
            // gUnitLabel
            // 
            this.gUnitLabel.AutoSize = true;
            this.gUnitLabel.Location = new System.Drawing.Point(339, 33);
            this.gUnitLabel.Name = "gUnitLabel";
            this.gUnitLabel.Size = new System.Drawing.Size(53, 18);
            this.gUnitLabel.TabIndex = 40;
            this.gUnitLabel.Text = "KT2[G]";
            // 
            // teNumeric
            // 
            this.teNumeric.DecimalPlaces = 2;
            this.teNumeric.Location = new System.Drawing.Point(274, 58);
            this.teNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.teNumeric.Name = "teNumeric";
            this.teNumeric.Size = new System.Drawing.Size(63, 24);
            this.teNumeric.TabIndex = 39;
            // 
            // teLabel
            // 
            this.teLabel.AutoSize = true;
            this.teLabel.Location = new System.Drawing.Point(217, 61);
            this.teLabel.Name = "teLabel";
            this.teLabel.Size = new System.Drawing.Size(71, 18);
            this.teLabel.TabIndex = 38;
            this.teLabel.Text = "扫描时间";
            // 
            // gNumeric
            // 
            this.gNumeric.DecimalPlaces = 2;
            this.gNumeric.Location = new System.Drawing.Point(274, 30);
            this.gNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gNumeric.Name = "gNumeric";
            this.gNumeric.Size = new System.Drawing.Size(63, 24);
            this.gNumeric.TabIndex = 37;
            // 
            // gLabel
            // 
            this.gLabel.AutoSize = true;
            this.gLabel.Location = new System.Drawing.Point(217, 32);
            this.gLabel.Name = "gLabel";
            this.gLabel.Size = new System.Drawing.Size(63, 18);
            this.gLabel.TabIndex = 36;
            this.gLabel.Text = "主场强度";
            // 
            // pupsComboBox
            // 
            this.pupsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pupsComboBox.FormattingEnabled = true;
            this.pupsComboBox.Location = new System.Drawing.Point(143, 86);
            this.pupsComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pupsComboBox.Name = "pupsComboBox";
            this.pupsComboBox.Size = new System.Drawing.Size(44, 26);
            this.pupsComboBox.TabIndex = 35;
            // 
            // presNumeric
            // 
            this.presNumeric.DecimalPlaces = 2;
            this.presNumeric.Location = new System.Drawing.Point(67, 87);
            this.presNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.presNumeric.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.presNumeric.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.presNumeric.Name = "presNumeric";
            this.presNumeric.Size = new System.Drawing.Size(63, 24);
            this.presNumeric.TabIndex = 34;
            // 
            // presLabel
            // 
            this.presLabel.AutoSize = true;
            this.presLabel.Location = new System.Drawing.Point(9, 90);
            this.presLabel.Name = "presLabel";
            this.presLabel.Size = new System.Drawing.Size(72, 18);
            this.presLabel.TabIndex = 33;
            this.presLabel.Text = "PUPS选择";
            // 
            // tufComboBox
            // 
            this.tufComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tufComboBox.FormattingEnabled = true;
            this.tufComboBox.Location = new System.Drawing.Point(143, 58);
            this.tufComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tufComboBox.Name = "tufComboBox";
            this.tufComboBox.Size = new System.Drawing.Size(44, 26);
            this.tufComboBox.TabIndex = 32;
            this.tufComboBox.SelectedIndexChanged += new System.EventHandler(this.tufComboBox_SelectedIndexChanged);
            // 
            // tempNumeric
            // 
            this.tempNumeric.DecimalPlaces = 2;
            this.tempNumeric.Location = new System.Drawing.Point(67, 58);
            this.tempNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tempNumeric.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.tempNumeric.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.tempNumeric.Name = "tempNumeric";
            this.tempNumeric.Size = new System.Drawing.Size(63, 24);
            this.tempNumeric.TabIndex = 31;
            // 
            // tempLabel
            // 
            this.tempLabel.AutoSize = true;
            this.tempLabel.Location = new System.Drawing.Point(8, 61);
            this.tempLabel.Name = "tempLabel";
            this.tempLabel.Size = new System.Drawing.Size(50, 18);
            this.tempLabel.TabIndex = 30;
            this.tempLabel.Text = "TUF[ctl]";
            // 
            // pphiUnitLabel
            // 
            this.pphiUnitLabel.AutoSize = true;
            this.pphiUnitLabel.Location = new System.Drawing.Point(191, 32);
            this.pphiUnitLabel.Name = "pphiUnitLabel";
            this.pphiUnitLabel.Size = new System.Drawing.Size(21, 18);
            this.pphiUnitLabel.TabIndex = 20;
            this.pphiUnitLabel.Text = "Hz";
            // 
            // dfctNumeric
            // 
            this.dfctNumeric.DecimalPlaces = 2;
            this.dfctNumeric.Location = new System.Drawing.Point(274, 87);
            this.dfctNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dfctNumeric.Name = "dfctNumeric";
            this.dfctNumeric.Size = new System.Drawing.Size(63, 24);
            this.dfctNumeric.TabIndex = 5;
            // 
            // dfctLabel
            // 
            this.dfctLabel.AutoSize = true;
            this.dfctLabel.Location = new System.Drawing.Point(217, 90);
            this.dfctLabel.Name = "dfctLabel";
            this.dfctLabel.Size = new System.Drawing.Size(70, 18);
            this.dfctLabel.TabIndex = 4;
            this.dfctLabel.Text = "DFCT(ms)";
            // 
            // pphiNumeric
            // 
            this.pphiNumeric.DecimalPlaces = 1;
            this.pphiNumeric.Location = new System.Drawing.Point(140, 30);
            this.pphiNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pphiNumeric.Name = "pphiNumeric";
            this.pphiNumeric.ReadOnly = true;
            this.pphiNumeric.Size = new System.Drawing.Size(48, 24);
            this.pphiNumeric.TabIndex = 3;
            // 
            // porTypeComboBox
            // 
            this.porTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.porTypeComboBox.FormattingEnabled = true;
            this.porTypeComboBox.Location = new System.Drawing.Point(67, 28);
            this.porTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.porTypeComboBox.Name = "porTypeComboBox";
            this.porTypeComboBox.Size = new System.Drawing.Size(59, 26);
            this.porTypeComboBox.TabIndex = 1;
            this.porTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.porTypeComboBox_SelectedIndexChanged);
            // 
            // porTypeLabel
            // 
            this.porTypeLabel.AutoSize = true;
            this.porTypeLabel.Location = new System.Drawing.Point(8, 32);
            this.porTypeLabel.Name = "porTypeLabel";
            this.porTypeLabel.Size = new System.Drawing.Size(62, 18);
            this.porTypeLabel.TabIndex = 0;
            this.porTypeLabel.Text = "PORTYPE";
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.saveImageButton);
            this.rightPanel.Controls.Add(this.tdecayUnitLabel);
            this.rightPanel.Controls.Add(this.tdecayNumeric);
            this.rightPanel.Controls.Add(this.tdecayLabel);
            this.rightPanel.Controls.Add(this.modeLabel);
            this.rightPanel.Controls.Add(this.modeComboBox);
            this.rightPanel.Controls.Add(this.resultGroupBox);
            this.rightPanel.Controls.Add(this.fitDataGroupBox);
            this.rightPanel.Controls.Add(this.exitButton);
            this.rightPanel.Controls.Add(this.fitButton);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(404, 6);
            this.rightPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(386, 520);
            this.rightPanel.TabIndex = 6;
            // 
            // saveImageButton
            // 
            this.saveImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveImageButton.Location = new System.Drawing.Point(193, 486);
            this.saveImageButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveImageButton.Name = "saveImageButton";
            this.saveImageButton.Size = new System.Drawing.Size(81, 29);
            this.saveImageButton.TabIndex = 25;
            this.saveImageButton.Text = "保存图片";
            this.saveImageButton.UseVisualStyleBackColor = true;
            this.saveImageButton.Click += new System.EventHandler(this.saveImageButton_Click);
            // 
            // tdecayUnitLabel
            // 
            this.tdecayUnitLabel.AutoSize = true;
            this.tdecayUnitLabel.Location = new System.Drawing.Point(365, 278);
            this.tdecayUnitLabel.Name = "tdecayUnitLabel";
            this.tdecayUnitLabel.Size = new System.Drawing.Size(21, 18);
            this.tdecayUnitLabel.TabIndex = 24;
            this.tdecayUnitLabel.Text = "Hz";
            // 
            // tdecayNumeric
            // 
            this.tdecayNumeric.DecimalPlaces = 2;
            this.tdecayNumeric.Location = new System.Drawing.Point(281, 276);
            this.tdecayNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tdecayNumeric.Name = "tdecayNumeric";
            this.tdecayNumeric.Size = new System.Drawing.Size(78, 24);
            this.tdecayNumeric.TabIndex = 23;
            this.tdecayNumeric.ValueChanged += new System.EventHandler(this.tdecayNumeric_ValueChanged);
            // 
            // tdecayLabel
            // 
            this.tdecayLabel.AutoSize = true;
            this.tdecayLabel.Location = new System.Drawing.Point(234, 278);
            this.tdecayLabel.Name = "tdecayLabel";
            this.tdecayLabel.Size = new System.Drawing.Size(65, 18);
            this.tdecayLabel.TabIndex = 22;
            this.tdecayLabel.Text = "核磁曲线";
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(6, 278);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(90, 18);
            this.modeLabel.TabIndex = 21;
            this.modeLabel.Text = "分子扩散模式";
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Location = new System.Drawing.Point(97, 275);
            this.modeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new System.Drawing.Size(117, 26);
            this.modeComboBox.TabIndex = 6;
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.modeComboBox_SelectedIndexChanged);
            // 
            // resultGroupBox
            // 
            this.resultGroupBox.Controls.Add(this.resultTextBox);
            this.resultGroupBox.Location = new System.Drawing.Point(5, 309);
            this.resultGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resultGroupBox.Name = "resultGroupBox";
            this.resultGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resultGroupBox.Size = new System.Drawing.Size(381, 166);
            this.resultGroupBox.TabIndex = 5;
            this.resultGroupBox.TabStop = false;
            this.resultGroupBox.Text = "计算结果";
            // 
            // resultTextBox
            // 
            this.resultTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultTextBox.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.resultTextBox.Location = new System.Drawing.Point(3, 21);
            this.resultTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resultTextBox.Multiline = true;
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.resultTextBox.Size = new System.Drawing.Size(375, 141);
            this.resultTextBox.TabIndex = 0;
            this.resultTextBox.WordWrap = false;
            // 
            // fitDataGroupBox
            // 
            this.fitDataGroupBox.Controls.Add(this.fitDataGridView);
            this.fitDataGroupBox.Location = new System.Drawing.Point(6, 10);
            this.fitDataGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fitDataGroupBox.Name = "fitDataGroupBox";
            this.fitDataGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fitDataGroupBox.Size = new System.Drawing.Size(377, 247);
            this.fitDataGroupBox.TabIndex = 3;
            this.fitDataGroupBox.TabStop = false;
            this.fitDataGroupBox.Text = "拟合数据";
            // 
            // fitDataGridView
            // 
            this.fitDataGridView.AllowUserToAddRows = false;
            this.fitDataGridView.AllowUserToDeleteRows = false;
            this.fitDataGridView.AllowUserToResizeColumns = false;
            this.fitDataGridView.AllowUserToResizeRows = false;
            this.fitDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.fitDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.fitDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fitDataGridView.Location = new System.Drawing.Point(3, 21);
            this.fitDataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fitDataGridView.Name = "fitDataGridView";
            this.fitDataGridView.ReadOnly = true;
            this.fitDataGridView.RowHeadersVisible = false;
            this.fitDataGridView.RowHeadersWidth = 100;
            this.fitDataGridView.RowTemplate.Height = 23;
            this.fitDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.fitDataGridView.Size = new System.Drawing.Size(371, 222);
            this.fitDataGridView.TabIndex = 0;
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.Location = new System.Drawing.Point(289, 486);
            this.exitButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(81, 29);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "退    出";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // fitButton
            // 
            this.fitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fitButton.Location = new System.Drawing.Point(97, 487);
            this.fitButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fitButton.Name = "fitButton";
            this.fitButton.Size = new System.Drawing.Size(81, 29);
            this.fitButton.TabIndex = 1;
            this.fitButton.Text = "开始拟合";
            this.fitButton.UseVisualStyleBackColor = true;
            this.fitButton.Click += new System.EventHandler(this.fitButton_Click);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.dataFileLabel);
            this.topPanel.Controls.Add(this.selectFileButton);
            this.topPanel.Controls.Add(this.fileTextBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(790, 6);
            this.topPanel.TabIndex = 5;
            // 
            // dataFileLabel
            // 
            this.dataFileLabel.AutoSize = true;
            this.dataFileLabel.Location = new System.Drawing.Point(21, 15);
            this.dataFileLabel.Name = "dataFileLabel";
            this.dataFileLabel.Size = new System.Drawing.Size(72, 18);
            this.dataFileLabel.TabIndex = 3;
            this.dataFileLabel.Text = "数据文件：";
            // 
            // selectFileButton
            // 
            this.selectFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectFileButton.Location = new System.Drawing.Point(669, 6);
            this.selectFileButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new System.Drawing.Size(105, 34);
            this.selectFileButton.TabIndex = 1;
            this.selectFileButton.Text = "选择数据文件";
            this.selectFileButton.UseVisualStyleBackColor = true;
            this.selectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(107, 10);
            this.fileTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(823, 24);
            this.fileTextBox.TabIndex = 0;
            // 
            // ComputeUI_EN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 526);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 587);
            this.Name = "ComputeUI_EN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PreJob -- Sam Sample";
            this.Load += new System.EventHandler(this.ComputeUI_EN_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComputeUI_EN_KeyDown);
            this.leftPanel.ResumeLayout(false);
            this.inputGroupBox.ResumeLayout(false);
            this.backgroundGroupBox.ResumeLayout(false);
            this.contourGroupBox.ResumeLayout(false);
            this.contourGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rt12Numeric)).EndInit();
            this.magneticGroupBox.ResumeLayout(false);
            this.magneticGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pimfNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shxNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d0mfNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1mfNumeric)).EndInit();
            this.oilGroupBox.ResumeLayout(false);
            this.oilGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yoilNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d0oiNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1oiNumeric)).EndInit();
            this.gradientGroupBox.ResumeLayout(false);
            this.gradientGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.higNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNumeric)).EndInit();
            this.sequenceGroupBox.ResumeLayout(false);
            this.sequenceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dfctNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pphiNumeric)).EndInit();
            this.rightPanel.ResumeLayout(false);
            this.rightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tdecayNumeric)).EndInit();
            this.resultGroupBox.ResumeLayout(false);
            this.resultGroupBox.PerformLayout();
            this.fitDataGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fitDataGridView)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
