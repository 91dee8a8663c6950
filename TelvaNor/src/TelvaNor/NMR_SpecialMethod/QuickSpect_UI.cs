/*
 * Windows Forms dialog that edits the NMR T2 inversion parameters held in one QuickSpect_Par
 * object, runs the inversion on an echo wave from the global CIFP file, and writes the results
 * back to that file. The constructor builds the controls, copies the parameters into them and
 * fills the echo list with the file's Wave curves. Apply copies the controls back into the
 * parameter object and then processes every depth level. If a T2 list was typed, each level goes
 * through T2Inversion and the fitted echo is summed here; otherwise HERSSpectMethod runs with a
 * log-scaled channel count. Both paths write a fitted echo wave, a T2 distribution wave and a
 * per-level CHI curve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.T2Inversion;

namespace TelvaNor.NMR_SpecialMethod
{
    public class QuickSpect_UI : Form
    {
        /// <summary>
        /// This one instance is the state shared by LoadParameters, SaveParameters and the
        /// execution step. Its values, not the designer defaults, are what the controls show once
        /// the constructor finishes, because LoadParameters overwrites every designer value.
        /// </summary>
        private QuickSpect_Par QuickSpect_Par = new QuickSpect_Par();

        private IContainer components = null;

        private GroupBox QuickSpect_Par_Groupbox_Speed;

        private NumericUpDown Alpha_Numerical;

        private Label Alpha_nametag;

        private NumericUpDown T2Cnt_Numerical;

        private Label T2Cnt_nametag;

        private NumericUpDown EchoStart_Numerical;

        private Label EchoStart_nametag;

        private NumericUpDown T2Max_Numerical;

        private NumericUpDown T2Min_Numerical;

        private Label T2Max_nametag;

        private Label T2Min_nametag;

        private GroupBox QuickSpect_Par_Groupbox_Echo;

        /// <summary>
        /// Echo input selector. LoadEchoCurves replaces its design-time items with the file's Wave
        /// curve names, and its Text becomes the ECHO name that execution reads.
        /// </summary>
        private ComboBox QuickSpect_Par_IPutA_Combox;

        private Label QuickSpect_Par_IPutA_Nametag;

        private GroupBox QuickSpect_Par_Groupbox_IO;

        private TextBox QuickSpect_Par_OPutSNR_Textbox;

        private TextBox QuickSpect_Par_OPutChi_Textbox;

        private TextBox QuickSpect_Par_OPut_Cho_Textbox;

        private TextBox QuickSpect_Par_OPutDisTri_Textbox;

        private Label QuickSpect_Par_OPutChi_Nametag;

        private Label QuickSpect_Par_OPutSNR_Nametag;

        private Label QuickSpect_Par_OPut_Cho_Nametag;

        private Label QuickSpect_Par_OPutDisTri_Nametag;

        private Button QuickSpect_Par_ExecuteBt;

        private Button QuickSpect_Par_CancelBt;

        private Button QuickSpect_Par_ApplyBt;

        /// <summary>
        /// Holds the explicit T2 values. It starts disabled and is enabled only while the checkbox
        /// is checked.
        /// </summary>
        private TextBox QuickSpect_Par_T2TimeTri_Textbox;

        /// <summary>
        /// Picks the execution branch: checked uses the typed T2 list, unchecked uses the HERS
        /// solver with T2Count channels.
        /// </summary>
        private CheckBox QuickSpect_Par_IPutB_Checkbox;

        private TextBox QuickSpect_Par_OPutDist_Textbox;

        private PictureBox QuickSpect_Par_Icon;

        /// <summary>
        /// Status text for the typed T2 list; only the TextChanged validator writes to it.
        /// </summary>
        private Label QuickSpect_Par_State_Sign;

        private NumericUpDown TE_Numerical;

        private NumericUpDown TWait_Numerical;

        private Label TE_nametag;

        private Label TWait_nametag;

        /// <summary>
        /// Its three items map to SpeedMethod indexes 0 to 2 in both loading and saving.
        /// </summary>
        private ComboBox QuickSpect_Par_Method_Combox;

        private Label QuickSpect_Par_Method_Nametag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuickSpect_UI()
        {
            // The controls must exist before InitializeData writes to them.
            this.InitializeComponent();
            this.InitializeData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeData()
        {
            this.LoadParameters();
            // Runs after LoadParameters, so the echo selection is picked from the file's curve
            // names and is not restored from a saved ECHO value.
            this.LoadEchoCurves();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadParameters()
        {
            // The index must be between -1 and 2 because there are three items. Any other value
            // throws.
            this.QuickSpect_Par_Method_Combox.SelectedIndex = this.QuickSpect_Par.SpeedMethod;
            // Value throws ArgumentOutOfRangeException outside Minimum to Maximum. Stored
            // parameters must fit the designer ranges, for example T2Count 3 to 500, EchoStart 1
            // to 1000 and TW of at least 1.
            this.TWait_Numerical.Value = (decimal)this.QuickSpect_Par.TW;
            this.TE_Numerical.Value = (decimal)this.QuickSpect_Par.TE;
            this.T2Min_Numerical.Value = (decimal)this.QuickSpect_Par.T2min;
            this.T2Max_Numerical.Value = (decimal)this.QuickSpect_Par.T2max;
            this.T2Cnt_Numerical.Value = (decimal)this.QuickSpect_Par.T2Count;
            this.EchoStart_Numerical.Value = (decimal)this.QuickSpect_Par.EchoStart;
            this.Alpha_Numerical.Value = (decimal)this.QuickSpect_Par.Alfa;
            // Setting Checked raises CheckedChanged when the value changes, which also sets the
            // enabled state of the T2 list box and of the channel count.
            this.QuickSpect_Par_IPutB_Checkbox.Checked = this.QuickSpect_Par.isusert2;
            // Setting Text raises TextChanged and runs the validator, which reads T2Min and T2Max.
            // Those two controls are loaded just above, so the status label is computed against
            // the stored range.
            this.QuickSpect_Par_T2TimeTri_Textbox.Text = this.QuickSpect_Par.T2TimeListStr;
            this.QuickSpect_Par_OPutDisTri_Textbox.Text = this.QuickSpect_Par.T2DIST;
            this.QuickSpect_Par_OPut_Cho_Textbox.Text = this.QuickSpect_Par.FECHO;
            this.QuickSpect_Par_OPutChi_Textbox.Text = this.QuickSpect_Par.CHI;
            this.QuickSpect_Par_OPutSNR_Textbox.Text = this.QuickSpect_Par.SNR;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEchoCurves()
        {
            var dataMap = new CifpOperater();
            // The file is opened only to read the curve catalogue and is closed at the end of this
            // method. Execution opens it again separately.
            dataMap.OpenFile(GlobalParameters.CifpFile, "2.0");
            var allCurvesInfo = dataMap.GetALLCurvesInfo();
            var list = new List<string>();
            for (int i = 0; i < allCurvesInfo.Count; i++)
            {
                // Only Wave curves, which have several samples per level, are offered as echo
                // input.
                if (allCurvesInfo.ElementAt(i).Value == LoggingDataType.Wave)
                {
                    list.Add(allCurvesInfo.ElementAt(i).Key);
                }
            }
            this.QuickSpect_Par_IPutA_Combox.DataSource = list;
            // An _ECHO name wins and ends the search. Otherwise the last _APP match stays
            // selected. If neither exists, the data-binding default is kept.
            for (int j = 0; j < list.Count; j++)
            {
                // With names A_APP, B_APP and C, the loop ends on index 1. With X_ECHO and Y_APP,
                // index 0 is chosen and the loop stops.
                if (list[j].Contains("_APP"))
                {
                    this.QuickSpect_Par_IPutA_Combox.SelectedIndex = j;
                }
                if (list[j].Contains("_ECHO"))
                {
                    this.QuickSpect_Par_IPutA_Combox.SelectedIndex = j;
                    break;
                }
            }
            dataMap.CloseFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuickSpect_Par_IPutB_Checkbox_CheckedChanged(object sender, EventArgs e)
        {
            // The explicit T2 list and the channel count are mutually exclusive inputs.
            this.QuickSpect_Par_T2TimeTri_Textbox.Enabled = this.QuickSpect_Par_IPutB_Checkbox.Checked;
            this.T2Cnt_Numerical.Enabled = !this.QuickSpect_Par_IPutB_Checkbox.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuickSpect_Par_T2TimeTri_Textbox_TextChanged(object sender, EventArgs e)
        {
            int num = 0;
            string text = this.QuickSpect_Par_T2TimeTri_Textbox.Text.Trim();
            // The separators are space, comma, semicolon, tab, CR and LF. RemoveEmptyEntries drops
            // empty tokens, so "1,,2" counts as two tokens.
            string[] array = text.Split(" ,;\t\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < array.Length; i++)
            {
                float value;
                // Tokens are checked against the T2 range as it is when the text changes. Changing
                // the range later does not re-check the list.
                if (float.TryParse(array[i], out value) && value >= (float)this.T2Min_Numerical.Value && value <= (float)this.T2Max_Numerical.Value)
                {
                    num++;
                }
                else
                {
                    this.QuickSpect_Par_State_Sign.Text = "Not Legal Data";
                    return;
                }
                // The cap is tested after counting, so 64 points pass and the 65th is rejected.
                // Empty text reports 0 points.
                if (num > 64)
                {
                    this.QuickSpect_Par_State_Sign.Text = "Too Many points!";
                    return;
                }
            }
            // For example, "1, 10, 100" with a range of 0.3 to 3000 shows "Legal Data with 3
            // points".
            this.QuickSpect_Par_State_Sign.Text = "Legal Data with " + num.ToString() + " points";
        }

        /// <summary>
        /// Run without the window: like its sibling forms' headless methods, it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void wqEPpDFsKp()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuickSpect_Par_CancelBt_Execute(object sender, EventArgs e)
        {
            // Closes without calling SaveParameters, so edits made since the last Apply are not
            // copied into QuickSpect_Par.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuickSpect_Par_ApplyBt_Click(object sender, EventArgs e)
        {
            // Execute reads only QuickSpect_Par, so the controls must be saved first.
            this.SaveParameters();
            // Runs synchronously on the UI thread, so the form does not respond until the result
            // message box appears.
            this.QuickSpect_Par_ApplyBt_Execute();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParameters()
        {
            this.QuickSpect_Par.SpeedMethod = this.QuickSpect_Par_Method_Combox.SelectedIndex;
            // ECHO is taken from the displayed curve name in the combo.
            this.QuickSpect_Par.ECHO = this.QuickSpect_Par_IPutA_Combox.Text;
            this.QuickSpect_Par.TW = (float)this.TWait_Numerical.Value;
            this.QuickSpect_Par.TE = (float)this.TE_Numerical.Value;
            this.QuickSpect_Par.T2min = (float)this.T2Min_Numerical.Value;
            this.QuickSpect_Par.T2max = (float)this.T2Max_Numerical.Value;
            // Decimal to int truncates. T2Cnt and EchoStart have no decimal places, so their
            // values are already whole numbers.
            this.QuickSpect_Par.T2Count = (int)this.T2Cnt_Numerical.Value;
            this.QuickSpect_Par.EchoStart = (int)this.EchoStart_Numerical.Value;
            this.QuickSpect_Par.Alfa = (float)this.Alpha_Numerical.Value;
            this.QuickSpect_Par.isusert2 = this.QuickSpect_Par_IPutB_Checkbox.Checked;
            // The raw text is saved even when the status label reports illegal data.
            this.QuickSpect_Par.T2TimeListStr = this.QuickSpect_Par_T2TimeTri_Textbox.Text;
            this.QuickSpect_Par.T2DIST = this.QuickSpect_Par_OPutDisTri_Textbox.Text;
            this.QuickSpect_Par.FECHO = this.QuickSpect_Par_OPut_Cho_Textbox.Text;
            this.QuickSpect_Par.CHI = this.QuickSpect_Par_OPutChi_Textbox.Text;
            this.QuickSpect_Par.SNR = this.QuickSpect_Par_OPutSNR_Textbox.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuickSpect_Par_ApplyBt_Execute()
        {
            // The timing covers opening the file, the inversion and all writes, but not the
            // message box.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            CifpOperater dataMap = new CifpOperater();
            dataMap.OpenFile(GlobalParameters.CifpFile, "2.0");
            // wave.values is read level-major: numlev rows of samples values each, as the copies
            // below assume.
            IWave wave = dataMap.ReadWave(this.QuickSpect_Par.ECHO);
            if (this.QuickSpect_Par.isusert2)
            {
                // Uses the same separators as the validator, so legal text gives the same token
                // count the status label showed.
                string[] array = this.QuickSpect_Par.T2TimeListStr.Split(" ,;\t\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                float[] array2 = new float[array.Length];
                float[] array3 = new float[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    // Each token must parse as a float, or FormatException leaves this handler
                    // before anything is written. The TextChanged check only updates the status
                    // label and does not block Apply.
                    array2[i] = float.Parse(array[i]);
                }
                // T2Count is replaced by the length of the list, and the change persists in
                // QuickSpect_Par. The distribution buffer and the width of the T2DIST wave both
                // follow it. An empty list gives zero.
                this.QuickSpect_Par.T2Count = array2.Length;
                // Buffers for numlev 200, samples 500 and 10 T2 points: fitted echo 100000,
                // distribution 2000, CHI 200 and a 500-value scratch row for one level.
                float[] array4 = new float[wave.numlev * wave.samples];
                float[] array5 = new float[wave.numlev * this.QuickSpect_Par.T2Count];
                float[] array6 = new float[wave.numlev];
                float[] array7 = new float[wave.samples];
                // The echo time axis is built once because all levels share TE. The reconstruction
                // loop indexes it up to samples, so it must hold at least that many entries.
                float[] array8 = NMRUtil.GetEchoTime(array7, this.QuickSpect_Par.TE, this.QuickSpect_Par.TE);
                // One solver instance is reused for every level.
                T2Inversion t2Inversion = new T2Inversion();
                for (int j = 0; j < wave.numlev; j++)
                {
                    // The same level-major layout applies: level j starts at j * samples.
                    Array.Copy(wave.values, j * wave.samples, array7, 0, wave.samples);
                    array3 = t2Inversion.Inversion(array7.ToList<float>(), array8.ToList<float>(), array2.ToList<float>(), this.QuickSpect_Par.Alfa, 1f);
                    // The distribution is stored level-major with T2Count values per level. The
                    // call must return at least that many values.
                    Array.Copy(array3, 0, array5, j * this.QuickSpect_Par.T2Count, this.QuickSpect_Par.T2Count);
                    // The fitted echo is the sum of each bin's decay, exp(-t / T2), weighted by its
                    // amplitude; CHI is its misfit to the measured echo.
                    float[] array9 = new float[wave.samples];
                    for (int k = 0; k < wave.samples; k++)
                    {
                        for (int m = 0; m < array2.Length; m++)
                        {
                            // Worked example: an amplitude of 0.5 at T2 = 10 ms gives 0.5 · e^-1 ≈
                            // 0.184 at t = 10 ms.
                            array9[k] += array3[m] * (float)Math.Exp(-array8[k] / array2[m]);
                        }
                    }
                    Array.Copy(array9, 0, array4, j * wave.samples, wave.samples);
                    // Compares the fitted echo with the measured row of the same level and stores
                    // one value per level.
                    array6[j] = NMRUtil.CalCHI(array9, array7);
                }
                // The wave object read above is reused, so the output waves keep the input's depth
                // grid and level count.
                wave.name = this.QuickSpect_Par.FECHO;
                wave.values = array4;
                // This first write happens while samples still equals the input echo width.
                dataMap.WriteWave(wave);
                wave.name = this.QuickSpect_Par.T2DIST;
                wave.values = array5;
                // The same ordering rule applies here: FECHO must already be written before the
                // width switches to T2Count.
                wave.samples = this.QuickSpect_Par.T2Count;
                dataMap.WriteWave(wave);
                // The curve copies the wave's depth grid, so it holds exactly one value per level,
                // aligned with the waves.
                ICurve curve = new BaseCurve();
                curve.botdep = wave.botdep;
                curve.numlev = wave.numlev;
                curve.spacing = wave.spacing;
                curve.topdep = wave.topdep;
                curve.name = this.QuickSpect_Par.CHI;
                curve.values = array6;
                dataMap.WriteCurve(curve);
            }
            else
            {
                // Channel count for the HERS solver grows with the log of T2Count and is
                // truncated: 30 gives ln 30 ≈ 3.40, times 5 is 17.0, so 17. The allowed range of 3
                // to 500 maps to 5 to 31.
                int num = (int)(Math.Log((double)this.QuickSpect_Par.T2Count) * 5.0);
                float[] array9 = new float[wave.numlev * wave.samples];
                float[] array10 = new float[wave.numlev * this.QuickSpect_Par.T2Count];
                float[] array11 = new float[wave.numlev];
                float[] array12 = new float[wave.samples];
                HERSSpectMethod hERSSpectMethod = new HERSSpectMethod();
                // Set once before the loop; it applies to every level.
                hERSSpectMethod.RealNoC = num;
                for (int k = 0; k < wave.numlev; k++)
                {
                    // Level k occupies samples consecutive values. With 500 samples, level 3
                    // starts at 1500.
                    Array.Copy(wave.values, k * wave.samples, array12, 0, wave.samples);
                    // Results are read from the solver's FECHO, DIST and CHI members right after
                    // each call, before the next level is processed.
                    hERSSpectMethod.Inversion(array12, this.QuickSpect_Par.TW, this.QuickSpect_Par.TE, this.QuickSpect_Par.T2min, this.QuickSpect_Par.T2max, this.QuickSpect_Par.T2Count, this.QuickSpect_Par.Alfa);
                    Array.Copy(hERSSpectMethod.FECHO, 0, array9, k * wave.samples, wave.samples);
                    // FECHO must hold at least samples values and DIST at least T2Count values, or
                    // Array.Copy throws. With T2Count 30, level 2 starts at 60.
                    Array.Copy(hERSSpectMethod.DIST, 0, array10, k * this.QuickSpect_Par.T2Count, this.QuickSpect_Par.T2Count);
                    array11[k] = hERSSpectMethod.CHI;
                }
                wave.name = this.QuickSpect_Par.FECHO;
                wave.values = array9;
                dataMap.WriteWave(wave);
                wave.name = this.QuickSpect_Par.T2DIST;
                wave.values = array10;
                // The width changes only after FECHO has been written with the original sample
                // count, because the same wave object is reused. Moving this line earlier would
                // write the echo with the wrong width.
                wave.samples = this.QuickSpect_Par.T2Count;
                dataMap.WriteWave(wave);
                ICurve curve2 = new BaseCurve();
                curve2.botdep = wave.botdep;
                curve2.numlev = wave.numlev;
                curve2.spacing = wave.spacing;
                curve2.topdep = wave.topdep;
                curve2.name = this.QuickSpect_Par.CHI;
                curve2.values = array11;
                dataMap.WriteCurve(curve2);
            }
            // Closed only after both waves and the curve are written.
            dataMap.CloseFile();
            stopwatch.Stop();
            // Depth span plus 600. For example, a top of 1000 and a bottom of 1500 gives 1100.
            float num2 = wave.botdep - wave.topdep + 600f;
            // Reports the depth figure above, the number of levels and the elapsed milliseconds.
            MessageBox.Show("TELVANOR k3YSFMkx8u?" + num2.ToString() + ", numlev=" + wave.numlev.ToString() + ", time=" + stopwatch.ElapsedMilliseconds.ToString() + "ms");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. base.Dispose then disposes the
            // form's child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(QuickSpect_UI));
            this.QuickSpect_Par_Groupbox_Speed = new GroupBox();
            this.TE_Numerical = new NumericUpDown();
            this.TWait_Numerical = new NumericUpDown();
            this.TE_nametag = new Label();
            this.TWait_nametag = new Label();
            this.QuickSpect_Par_State_Sign = new Label();
            this.QuickSpect_Par_T2TimeTri_Textbox = new TextBox();
            this.QuickSpect_Par_IPutB_Checkbox = new CheckBox();
            this.Alpha_Numerical = new NumericUpDown();
            this.Alpha_nametag = new Label();
            this.T2Cnt_Numerical = new NumericUpDown();
            this.T2Cnt_nametag = new Label();
            this.EchoStart_Numerical = new NumericUpDown();
            this.EchoStart_nametag = new Label();
            this.T2Max_Numerical = new NumericUpDown();
            this.T2Min_Numerical = new NumericUpDown();
            this.T2Max_nametag = new Label();
            this.T2Min_nametag = new Label();
            this.QuickSpect_Par_Groupbox_Echo = new GroupBox();
            this.QuickSpect_Par_Method_Combox = new ComboBox();
            this.QuickSpect_Par_Method_Nametag = new Label();
            this.QuickSpect_Par_IPutA_Combox = new ComboBox();
            this.QuickSpect_Par_IPutA_Nametag = new Label();
            this.QuickSpect_Par_Groupbox_IO = new GroupBox();
            this.QuickSpect_Par_OPutSNR_Textbox = new TextBox();
            this.QuickSpect_Par_OPutChi_Textbox = new TextBox();
            this.QuickSpect_Par_OPut_Cho_Textbox = new TextBox();
            this.QuickSpect_Par_OPutDisTri_Textbox = new TextBox();
            this.QuickSpect_Par_OPutChi_Nametag = new Label();
            this.QuickSpect_Par_OPutSNR_Nametag = new Label();
            this.QuickSpect_Par_OPut_Cho_Nametag = new Label();
            this.QuickSpect_Par_OPutDisTri_Nametag = new Label();
            this.QuickSpect_Par_ExecuteBt = new Button();
            this.QuickSpect_Par_CancelBt = new Button();
            this.QuickSpect_Par_ApplyBt = new Button();
            this.QuickSpect_Par_OPutDist_Textbox = new TextBox();
            this.QuickSpect_Par_Icon = new PictureBox();
            this.QuickSpect_Par_Groupbox_Speed.SuspendLayout();
            this.TE_Numerical.BeginInit();
            this.TWait_Numerical.BeginInit();
            this.Alpha_Numerical.BeginInit();
            this.T2Cnt_Numerical.BeginInit();
            this.EchoStart_Numerical.BeginInit();
            this.T2Max_Numerical.BeginInit();
            this.T2Min_Numerical.BeginInit();
            this.QuickSpect_Par_Groupbox_Echo.SuspendLayout();
            this.QuickSpect_Par_Groupbox_IO.SuspendLayout();
            ((ISupportInitialize)this.QuickSpect_Par_Icon).BeginInit();
            this.SuspendLayout();
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.TE_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.TWait_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.TE_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.TWait_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.QuickSpect_Par_State_Sign);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.QuickSpect_Par_T2TimeTri_Textbox);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.QuickSpect_Par_IPutB_Checkbox);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.Alpha_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.Alpha_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Cnt_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Cnt_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.EchoStart_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.EchoStart_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Max_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Min_Numerical);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Max_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Controls.Add(this.T2Min_nametag);
            this.QuickSpect_Par_Groupbox_Speed.Location = new Point(11, 61);
            this.QuickSpect_Par_Groupbox_Speed.Margin = new Padding(2, 3, 2, 3);
            this.QuickSpect_Par_Groupbox_Speed.Name = "QuickSpect_Par_Groupbox_Speed";
            this.QuickSpect_Par_Groupbox_Speed.Padding = new Padding(2, 3, 2, 3);
            this.QuickSpect_Par_Groupbox_Speed.Size = new Size(488, 204);
            this.QuickSpect_Par_Groupbox_Speed.TabIndex = 17;
            this.QuickSpect_Par_Groupbox_Speed.TabStop = false;
            this.QuickSpect_Par_Groupbox_Speed.Text = "QuickSpect_Par";
            this.TE_Numerical.DecimalPlaces = 2;
            this.TE_Numerical.Increment = new Decimal(new int[]
            {
                100,
                0,
                0,
                0
            });
            this.TE_Numerical.Location = new Point(384, 21);
            this.TE_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.TE_Numerical.Maximum = new Decimal(new int[]
            {
                276447232,
                23283,
                0,
                0
            });
            this.TE_Numerical.Name = "QuickSpect_Par_T2Min_Numeirc";
            this.TE_Numerical.Size = new Size(79, 21);
            this.TE_Numerical.TabIndex = 39;
            this.TE_Numerical.Value = new Decimal(new int[]
            {
                9,
                0,
                0,
                65536
            });
            this.TWait_Numerical.DecimalPlaces = 2;
            this.TWait_Numerical.Increment = new Decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.TWait_Numerical.Location = new Point(137, 21);
            this.TWait_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.TWait_Numerical.Maximum = new Decimal(new int[]
            {
                1410065408,
                2,
                0,
                0
            });
            this.TWait_Numerical.Minimum = new Decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.TWait_Numerical.Name = "QuickSpect_Par_TE_Numeric";
            this.TWait_Numerical.Size = new Size(79, 21);
            this.TWait_Numerical.TabIndex = 38;
            this.TWait_Numerical.Value = new Decimal(new int[]
            {
                12988,
                0,
                0,
                0
            });
            this.TE_nametag.AutoSize = true;
            this.TE_nametag.ImeMode = ImeMode.NoControl;
            this.TE_nametag.Location = new Point(252, 25);
            this.TE_nametag.Margin = new Padding(2, 0, 2, 0);
            this.TE_nametag.Name = "QuickSpect_Par_TE_Nametag";
            this.TE_nametag.Size = new Size(95, 12);
            this.TE_nametag.TabIndex = 37;
            this.TE_nametag.Text = "Echo interval (ms)";
            this.TWait_nametag.AutoSize = true;
            this.TWait_nametag.ImeMode = ImeMode.NoControl;
            this.TWait_nametag.Location = new Point(24, 25);
            this.TWait_nametag.Margin = new Padding(2, 0, 2, 0);
            this.TWait_nametag.Name = "QuickSpect_Par_T2Min_Nametag";
            this.TWait_nametag.Size = new Size(95, 12);
            this.TWait_nametag.TabIndex = 36;
            this.TWait_nametag.Text = "Min T2 Range (ms)";
            this.QuickSpect_Par_State_Sign.AutoSize = true;
            this.QuickSpect_Par_State_Sign.ForeColor = Color.Red;
            this.QuickSpect_Par_State_Sign.Location = new Point(389, 110);
            this.QuickSpect_Par_State_Sign.Name = "QuickSpect_Par_State_Sign";
            this.QuickSpect_Par_State_Sign.Size = new Size(11, 12);
            this.QuickSpect_Par_State_Sign.TabIndex = 35;
            this.QuickSpect_Par_State_Sign.Text = "/";
            this.QuickSpect_Par_T2TimeTri_Textbox.Enabled = false;
            this.QuickSpect_Par_T2TimeTri_Textbox.Location = new Point(26, 137);
            this.QuickSpect_Par_T2TimeTri_Textbox.Multiline = true;
            this.QuickSpect_Par_T2TimeTri_Textbox.Name = "QuickSpect_Par_T2TimeTri_Textbox";
            this.QuickSpect_Par_T2TimeTri_Textbox.ScrollBars = ScrollBars.Vertical;
            this.QuickSpect_Par_T2TimeTri_Textbox.Size = new Size(437, 61);
            this.QuickSpect_Par_T2TimeTri_Textbox.TabIndex = 34;
            this.QuickSpect_Par_T2TimeTri_Textbox.TextChanged += new EventHandler(this.QuickSpect_Par_T2TimeTri_Textbox_TextChanged);
            this.QuickSpect_Par_IPutB_Checkbox.AutoSize = true;
            this.QuickSpect_Par_IPutB_Checkbox.Location = new Point(251, 109);
            this.QuickSpect_Par_IPutB_Checkbox.Name = "QuickSpect_Par_IPutB_Checkbox";
            this.QuickSpect_Par_IPutB_Checkbox.Size = new Size(132, 16);
            this.QuickSpect_Par_IPutB_Checkbox.TabIndex = 33;
            this.QuickSpect_Par_IPutB_Checkbox.Text = "Specify T2 Channels";
            this.QuickSpect_Par_IPutB_Checkbox.UseVisualStyleBackColor = true;
            this.QuickSpect_Par_IPutB_Checkbox.CheckedChanged += new EventHandler(this.QuickSpect_Par_IPutB_Checkbox_CheckedChanged);
            this.Alpha_Numerical.DecimalPlaces = 2;
            this.Alpha_Numerical.Increment = new Decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.Alpha_Numerical.Location = new Point(136, 105);
            this.Alpha_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.Alpha_Numerical.Maximum = new Decimal(new int[]
            {
                10000,
                0,
                0,
                0
            });
            this.Alpha_Numerical.Minimum = new Decimal(new int[]
            {
                10000,
                0,
                0,
                int.MinValue
            });
            this.Alpha_Numerical.Name = "QuickSpect_Par_Alpha_Numeric";
            this.Alpha_Numerical.Size = new Size(79, 21);
            this.Alpha_Numerical.TabIndex = 32;
            this.Alpha_Numerical.Value = new Decimal(new int[]
            {
                5,
                0,
                0,
                65536
            });
            this.Alpha_nametag.AutoSize = true;
            this.Alpha_nametag.ImeMode = ImeMode.NoControl;
            this.Alpha_nametag.Location = new Point(23, 107);
            this.Alpha_nametag.Margin = new Padding(2, 0, 2, 0);
            this.Alpha_nametag.Name = "QuickSpect_Par_Alpha_Nametag";
            this.Alpha_nametag.Size = new Size(65, 12);
            this.Alpha_nametag.TabIndex = 31;
            this.Alpha_nametag.Text = "RegAlpha";
            this.T2Cnt_Numerical.Location = new Point(136, 78);
            this.T2Cnt_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.T2Cnt_Numerical.Maximum = new Decimal(new int[]
            {
                500,
                0,
                0,
                0
            });
            this.T2Cnt_Numerical.Minimum = new Decimal(new int[]
            {
                3,
                0,
                0,
                0
            });
            this.T2Cnt_Numerical.Name = "QuickSpect_Par_TDcho_Numeric";
            this.T2Cnt_Numerical.Size = new Size(79, 21);
            this.T2Cnt_Numerical.TabIndex = 28;
            this.T2Cnt_Numerical.Value = new Decimal(new int[]
            {
                30,
                0,
                0,
                0
            });
            this.T2Cnt_nametag.AutoSize = true;
            this.T2Cnt_nametag.ImeMode = ImeMode.NoControl;
            this.T2Cnt_nametag.Location = new Point(23, 82);
            this.T2Cnt_nametag.Margin = new Padding(2, 0, 2, 0);
            this.T2Cnt_nametag.Name = "QuickSpect_Par_TDcho_Nametag";
            this.T2Cnt_nametag.Size = new Size(59, 12);
            this.T2Cnt_nametag.TabIndex = 26;
            this.T2Cnt_nametag.Text = "TDis(Echo)";
            this.EchoStart_Numerical.Location = new Point(383, 78);
            this.EchoStart_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.EchoStart_Numerical.Maximum = new Decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            this.EchoStart_Numerical.Minimum = new Decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.EchoStart_Numerical.Name = "QuickSpect_Par_T2Cnt_Numeric";
            this.EchoStart_Numerical.Size = new Size(79, 21);
            this.EchoStart_Numerical.TabIndex = 24;
            this.EchoStart_Numerical.Value = new Decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.EchoStart_nametag.AutoSize = true;
            this.EchoStart_nametag.ImeMode = ImeMode.NoControl;
            this.EchoStart_nametag.Location = new Point(251, 82);
            this.EchoStart_nametag.Margin = new Padding(2, 0, 2, 0);
            this.EchoStart_nametag.Name = "QuickSpect_Par_T2Cnt_Nametag";
            this.EchoStart_nametag.Size = new Size(95, 12);
            this.EchoStart_nametag.TabIndex = 23;
            this.EchoStart_nametag.Text = "T2 Channel Num";
            this.T2Max_Numerical.DecimalPlaces = 2;
            this.T2Max_Numerical.Increment = new Decimal(new int[]
            {
                100,
                0,
                0,
                0
            });
            this.T2Max_Numerical.Location = new Point(383, 50);
            this.T2Max_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.T2Max_Numerical.Maximum = new Decimal(new int[]
            {
                100000,
                0,
                0,
                0
            });
            this.T2Max_Numerical.Name = "QuickSpect_Par_T2Max_Numeirc";
            this.T2Max_Numerical.Size = new Size(79, 21);
            this.T2Max_Numerical.TabIndex = 19;
            this.T2Max_Numerical.Value = new Decimal(new int[]
            {
                3000,
                0,
                0,
                0
            });
            this.T2Min_Numerical.DecimalPlaces = 2;
            this.T2Min_Numerical.Increment = new Decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.T2Min_Numerical.Location = new Point(136, 50);
            this.T2Min_Numerical.Margin = new Padding(2, 3, 2, 3);
            this.T2Min_Numerical.Maximum = new Decimal(new int[]
            {
                10000,
                0,
                0,
                0
            });
            this.T2Min_Numerical.Minimum = new Decimal(new int[]
            {
                10000,
                0,
                0,
                int.MinValue
            });
            this.T2Min_Numerical.Name = "QuickSpect_Par_T2Min_Numeirc";
            this.T2Min_Numerical.Size = new Size(79, 21);
            this.T2Min_Numerical.TabIndex = 18;
            this.T2Min_Numerical.Value = new Decimal(new int[]
            {
                3,
                0,
                0,
                65536
            });
            this.T2Max_nametag.AutoSize = true;
            this.T2Max_nametag.ImeMode = ImeMode.NoControl;
            this.T2Max_nametag.Location = new Point(251, 54);
            this.T2Max_nametag.Margin = new Padding(2, 0, 2, 0);
            this.T2Max_nametag.Name = "QuickSpect_Par_T2Max_Nametag";
            this.T2Max_nametag.Size = new Size(107, 12);
            this.T2Max_nametag.TabIndex = 6;
            this.T2Max_nametag.Text = "Max T2 Range (ms)";
            this.T2Min_nametag.AutoSize = true;
            this.T2Min_nametag.ImeMode = ImeMode.NoControl;
            this.T2Min_nametag.Location = new Point(23, 54);
            this.T2Min_nametag.Margin = new Padding(2, 0, 2, 0);
            this.T2Min_nametag.Name = "QuickSpect_Par_T2Min_Nametag";
            this.T2Min_nametag.Size = new Size(107, 12);
            this.T2Min_nametag.TabIndex = 4;
            this.T2Min_nametag.Text = "Min T2 Range (ms)";
            this.QuickSpect_Par_Groupbox_Echo.Controls.Add(this.QuickSpect_Par_Method_Combox);
            this.QuickSpect_Par_Groupbox_Echo.Controls.Add(this.QuickSpect_Par_Method_Nametag);
            this.QuickSpect_Par_Groupbox_Echo.Controls.Add(this.QuickSpect_Par_IPutA_Combox);
            this.QuickSpect_Par_Groupbox_Echo.Controls.Add(this.QuickSpect_Par_IPutA_Nametag);
            this.QuickSpect_Par_Groupbox_Echo.Location = new Point(12, 11);
            this.QuickSpect_Par_Groupbox_Echo.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_Groupbox_Echo.Name = "QuickSpect_Par_Groupbox_Echo";
            this.QuickSpect_Par_Groupbox_Echo.Padding = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_Groupbox_Echo.Size = new Size(486, 45);
            this.QuickSpect_Par_Groupbox_Echo.TabIndex = 46;
            this.QuickSpect_Par_Groupbox_Echo.TabStop = false;
            this.QuickSpect_Par_Groupbox_Echo.Text = "QuickSpect_Par Method";
            this.QuickSpect_Par_Method_Combox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.QuickSpect_Par_Method_Combox.FormattingEnabled = true;
            this.QuickSpect_Par_Method_Combox.Items.AddRange(new object[]
            {
                "IFast",
                "IHERS",
                "DFast"
            });
            this.QuickSpect_Par_Method_Combox.Location = new Point(329, 17);
            this.QuickSpect_Par_Method_Combox.Name = "QuickSpect_Par_IPutA_Combox";
            this.QuickSpect_Par_Method_Combox.Size = new Size(133, 20);
            this.QuickSpect_Par_Method_Combox.TabIndex = 26;
            this.QuickSpect_Par_Method_Nametag.AutoSize = true;
            this.QuickSpect_Par_Method_Nametag.Location = new Point(258, 21);
            this.QuickSpect_Par_Method_Nametag.Name = "QuickSpect_Par_IPutA_Nametag";
            this.QuickSpect_Par_Method_Nametag.Size = new Size(65, 12);
            this.QuickSpect_Par_Method_Nametag.TabIndex = 25;
            this.QuickSpect_Par_Method_Nametag.Text = "Echo Curve";
            this.QuickSpect_Par_IPutA_Combox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.QuickSpect_Par_IPutA_Combox.FormattingEnabled = true;
            this.QuickSpect_Par_IPutA_Combox.Items.AddRange(new object[]
            {
                "Average",
                "QuickMethod - AA",
                "QuickMethod - BB",
                "QuickMethod - CC",
                "HERS"
            });
            this.QuickSpect_Par_IPutA_Combox.Location = new Point(136, 17);
            this.QuickSpect_Par_IPutA_Combox.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_IPutA_Combox.Name = "QuickSpect_Par_Method_Combox";
            this.QuickSpect_Par_IPutA_Combox.Size = new Size(79, 20);
            this.QuickSpect_Par_IPutA_Combox.TabIndex = 23;
            this.QuickSpect_Par_IPutA_Nametag.AutoSize = true;
            this.QuickSpect_Par_IPutA_Nametag.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_IPutA_Nametag.Location = new Point(22, 21);
            this.QuickSpect_Par_IPutA_Nametag.Name = "Splitter1_nametag";
            this.QuickSpect_Par_IPutA_Nametag.Size = new Size(53, 12);
            this.QuickSpect_Par_IPutA_Nametag.TabIndex = 24;
            this.QuickSpect_Par_IPutA_Nametag.Text = "Splitter1";
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutSNR_Textbox);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutChi_Textbox);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPut_Cho_Textbox);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutDisTri_Textbox);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutChi_Nametag);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutSNR_Nametag);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPut_Cho_Nametag);
            this.QuickSpect_Par_Groupbox_IO.Controls.Add(this.QuickSpect_Par_OPutDisTri_Nametag);
            this.QuickSpect_Par_Groupbox_IO.Location = new Point(12, 270);
            this.QuickSpect_Par_Groupbox_IO.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_Groupbox_IO.Name = "QuickSpect_Par_Groupbox_IO";
            this.QuickSpect_Par_Groupbox_IO.Padding = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_Groupbox_IO.Size = new Size(486, 87);
            this.QuickSpect_Par_Groupbox_IO.TabIndex = 52;
            this.QuickSpect_Par_Groupbox_IO.TabStop = false;
            this.QuickSpect_Par_Groupbox_IO.Text = "QuickSpect_Par IO";
            this.QuickSpect_Par_OPutSNR_Textbox.Location = new Point(383, 49);
            this.QuickSpect_Par_OPutSNR_Textbox.Margin = new Padding(2);
            this.QuickSpect_Par_OPutSNR_Textbox.Name = "QuickSpect_Par_OPutSNR_Textbox";
            this.QuickSpect_Par_OPutSNR_Textbox.Size = new Size(79, 21);
            this.QuickSpect_Par_OPutSNR_Textbox.TabIndex = 39;
            this.QuickSpect_Par_OPutSNR_Textbox.Text = "CIFLOGINVERSIONSNR";
            this.QuickSpect_Par_OPutChi_Textbox.Location = new Point(136, 49);
            this.QuickSpect_Par_OPutChi_Textbox.Margin = new Padding(2);
            this.QuickSpect_Par_OPutChi_Textbox.Name = "QuickSpect_Par_OPutChi_Textbox";
            this.QuickSpect_Par_OPutChi_Textbox.Size = new Size(79, 21);
            this.QuickSpect_Par_OPutChi_Textbox.TabIndex = 38;
            this.QuickSpect_Par_OPutChi_Textbox.Text = "TELVANORT2INV";
            this.QuickSpect_Par_OPut_Cho_Textbox.Location = new Point(383, 18);
            this.QuickSpect_Par_OPut_Cho_Textbox.Margin = new Padding(2);
            this.QuickSpect_Par_OPut_Cho_Textbox.Name = "QuickSpect_Par_OPutcho_Textbox";
            this.QuickSpect_Par_OPut_Cho_Textbox.Size = new Size(79, 21);
            this.QuickSpect_Par_OPut_Cho_Textbox.TabIndex = 37;
            this.QuickSpect_Par_OPut_Cho_Textbox.Text = "TELVANORT2ECHO";
            this.QuickSpect_Par_OPutDisTri_Textbox.Location = new Point(136, 18);
            this.QuickSpect_Par_OPutDisTri_Textbox.Margin = new Padding(2);
            this.QuickSpect_Par_OPutDisTri_Textbox.Name = "QuickSpect_Par_OPut_Cho_Textbox";
            this.QuickSpect_Par_OPutDisTri_Textbox.Size = new Size(79, 21);
            this.QuickSpect_Par_OPutDisTri_Textbox.TabIndex = 36;
            this.QuickSpect_Par_OPutDisTri_Textbox.Text = "TELVANORT2DEC";
            this.QuickSpect_Par_OPutChi_Nametag.AutoSize = true;
            this.QuickSpect_Par_OPutChi_Nametag.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_OPutChi_Nametag.Location = new Point(19, 53);
            this.QuickSpect_Par_OPutChi_Nametag.Name = "QuickSpect_Par_OPut_Cho_Nametag";
            this.QuickSpect_Par_OPutChi_Nametag.Size = new Size(89, 12);
            this.QuickSpect_Par_OPutChi_Nametag.TabIndex = 35;
            this.QuickSpect_Par_OPutChi_Nametag.Text = "Echo Reserved";
            this.QuickSpect_Par_OPutSNR_Nametag.AutoSize = true;
            this.QuickSpect_Par_OPutSNR_Nametag.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_OPutSNR_Nametag.Location = new Point(251, 53);
            this.QuickSpect_Par_OPutSNR_Nametag.Name = "QuickSpect_Par_OPutChi_Nametag";
            this.QuickSpect_Par_OPutSNR_Nametag.Size = new Size(71, 12);
            this.QuickSpect_Par_OPutSNR_Nametag.TabIndex = 29;
            this.QuickSpect_Par_OPutSNR_Nametag.Text = "CHI Reserved";
            this.QuickSpect_Par_OPut_Cho_Nametag.AutoSize = true;
            this.QuickSpect_Par_OPut_Cho_Nametag.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_OPut_Cho_Nametag.Location = new Point(251, 22);
            this.QuickSpect_Par_OPut_Cho_Nametag.Name = "QuickSpect_Par_OPutDisTri_Nametag";
            this.QuickSpect_Par_OPut_Cho_Nametag.Size = new Size(59, 12);
            this.QuickSpect_Par_OPut_Cho_Nametag.TabIndex = 23;
            this.QuickSpect_Par_OPut_Cho_Nametag.Text = "Echo OPut";
            this.QuickSpect_Par_OPutDisTri_Nametag.AutoSize = true;
            this.QuickSpect_Par_OPutDisTri_Nametag.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_OPutDisTri_Nametag.Location = new Point(19, 22);
            this.QuickSpect_Par_OPutDisTri_Nametag.Name = "QuickSpect_Par_OPutDist_Nametag";
            this.QuickSpect_Par_OPutDisTri_Nametag.Size = new Size(59, 12);
            this.QuickSpect_Par_OPutDisTri_Nametag.TabIndex = 18;
            this.QuickSpect_Par_OPutDisTri_Nametag.Text = "Echo IPut";
            this.QuickSpect_Par_ExecuteBt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.QuickSpect_Par_ExecuteBt.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_ExecuteBt.Location = new Point(20, 368);
            this.QuickSpect_Par_ExecuteBt.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_ExecuteBt.Name = "QuickSpect_Par_ExecuteBt";
            this.QuickSpect_Par_ExecuteBt.Size = new Size(73, 24);
            this.QuickSpect_Par_ExecuteBt.TabIndex = 55;
            this.QuickSpect_Par_ExecuteBt.Text = "QuickSpect_Par";
            this.QuickSpect_Par_ExecuteBt.UseVisualStyleBackColor = true;
            this.QuickSpect_Par_CancelBt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.QuickSpect_Par_CancelBt.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_CancelBt.Location = new Point(420, 368);
            this.QuickSpect_Par_CancelBt.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_CancelBt.Name = "QuickSpect_Par_CancelBt";
            this.QuickSpect_Par_CancelBt.Size = new Size(75, 25);
            this.QuickSpect_Par_CancelBt.TabIndex = 54;
            this.QuickSpect_Par_CancelBt.Text = "Cancel";
            this.QuickSpect_Par_CancelBt.UseVisualStyleBackColor = true;
            this.QuickSpect_Par_CancelBt.Click += new EventHandler(this.QuickSpect_Par_CancelBt_Execute);
            this.QuickSpect_Par_ApplyBt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.QuickSpect_Par_ApplyBt.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_ApplyBt.Location = new Point(319, 368);
            this.QuickSpect_Par_ApplyBt.Margin = new Padding(3, 2, 3, 2);
            this.QuickSpect_Par_ApplyBt.Name = "QuickSpect_Par_ApplyBt";
            this.QuickSpect_Par_ApplyBt.Size = new Size(75, 25);
            this.QuickSpect_Par_ApplyBt.TabIndex = 53;
            this.QuickSpect_Par_ApplyBt.Text = "Apply";
            this.QuickSpect_Par_ApplyBt.UseVisualStyleBackColor = true;
            this.QuickSpect_Par_ApplyBt.Click += new EventHandler(this.QuickSpect_Par_ApplyBt_Click);
            this.QuickSpect_Par_OPutDist_Textbox.Location = new Point(504, 245);
            this.QuickSpect_Par_OPutDist_Textbox.Multiline = true;
            this.QuickSpect_Par_OPutDist_Textbox.Name = "QuickSpect_Par_OPutDist_Textbox";
            this.QuickSpect_Par_OPutDist_Textbox.ReadOnly = true;
            this.QuickSpect_Par_OPutDist_Textbox.ScrollBars = ScrollBars.Both;
            this.QuickSpect_Par_OPutDist_Textbox.Size = new Size(194, 112);
            this.QuickSpect_Par_OPutDist_Textbox.TabIndex = 60;
            this.QuickSpect_Par_OPutDist_Textbox.Text = "https://nmr.example";
            this.QuickSpect_Par_Icon.Image = (Image)componentResourceManager.GetObject("QuickSpect_Par_Icon.Image");
            this.QuickSpect_Par_Icon.ImeMode = ImeMode.NoControl;
            this.QuickSpect_Par_Icon.Location = new Point(504, 19);
            this.QuickSpect_Par_Icon.Name = "QuickSpect_Par_Icon";
            this.QuickSpect_Par_Icon.Size = new Size(194, 222);
            this.QuickSpect_Par_Icon.SizeMode = PictureBoxSizeMode.Zoom;
            this.QuickSpect_Par_Icon.TabIndex = 59;
            this.QuickSpect_Par_Icon.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(707, 403);
            base.Controls.Add(this.QuickSpect_Par_OPutDist_Textbox);
            base.Controls.Add(this.QuickSpect_Par_Icon);
            base.Controls.Add(this.QuickSpect_Par_ExecuteBt);
            base.Controls.Add(this.QuickSpect_Par_CancelBt);
            base.Controls.Add(this.QuickSpect_Par_ApplyBt);
            base.Controls.Add(this.QuickSpect_Par_Groupbox_IO);
            base.Controls.Add(this.QuickSpect_Par_Groupbox_Echo);
            base.Controls.Add(this.QuickSpect_Par_Groupbox_Speed);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "QuickSpect_Par_Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quick Spect Processing";
            this.TopMost = true;
            this.QuickSpect_Par_Groupbox_Speed.ResumeLayout(false);
            this.QuickSpect_Par_Groupbox_Speed.PerformLayout();
            this.TE_Numerical.EndInit();
            this.TWait_Numerical.EndInit();
            this.Alpha_Numerical.EndInit();
            this.T2Cnt_Numerical.EndInit();
            this.EchoStart_Numerical.EndInit();
            this.T2Max_Numerical.EndInit();
            this.T2Min_Numerical.EndInit();
            this.QuickSpect_Par_Groupbox_Echo.ResumeLayout(false);
            this.QuickSpect_Par_Groupbox_Echo.PerformLayout();
            this.QuickSpect_Par_Groupbox_IO.ResumeLayout(false);
            this.QuickSpect_Par_Groupbox_IO.PerformLayout();
            ((ISupportInitialize)this.QuickSpect_Par_Icon).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
