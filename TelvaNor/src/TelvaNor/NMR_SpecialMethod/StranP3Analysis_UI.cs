/*
 * Shows a dialog for choosing a Wave-type T2 spectrum curve from the CIFP file, editing T2 limits
 * and cutoffs and naming four output curves, then runs the StranP3 calculation level by level and
 * writes the results back. On construction, parameters stored as XML under StranP3Par in the WIS
 * file are deserialized (or defaults are used) and shown with the list of wave curves. Once
 * loading is done, choosing a curve resets the T2 count from the wave's sample count and, for a
 * fixed set of curve names, the T2 range from stored NMR 1D output parameters. OK first copies the
 * controls into Par and saves Par to the WIS file, then reads the wave named in Par, calculates
 * and writes four curves on the input's depth frame. File operater objects are created, opened and
 * closed inside the method that uses them and are not kept as fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor.NMR1D_Common;
using System.Linq;

namespace TelvaNor.NMR_SpecialMethod
{
    /// <summary>
    /// StranP3分析界面
    /// </summary>
    public class StranP3Analysis_UI : Form
    {
        /// <summary>
        /// Current parameter set; replaced whole when loading, filled from the controls on OK, and
        /// the only source the analysis reads.
        /// </summary>
        private StranP3Analysis_Par Par;
        /// <summary>
        /// Gate for comboWave_SelectedIndexChanged; while false, selection changes do not run
        /// _getPoints.
        /// </summary>
        private bool _isLoadOk;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.ComboBox comboWave;
        private System.Windows.Forms.Label labelWave;
        private System.Windows.Forms.GroupBox groupBoxPar;
        private System.Windows.Forms.NumericUpDown numT2CC;
        private System.Windows.Forms.Label labelT2CC;
        private System.Windows.Forms.Label labelUnitT2CC;
        private System.Windows.Forms.Label labelUnitT2Min;
        private System.Windows.Forms.Label labelUnitT2Max;
        private System.Windows.Forms.NumericUpDown numT2Count;
        private System.Windows.Forms.Label labelT2Count;
        private System.Windows.Forms.NumericUpDown numT2Max;
        private System.Windows.Forms.Label labelT2Max;
        private System.Windows.Forms.NumericUpDown numT2Min;
        private System.Windows.Forms.Label labelT2Min;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.TextBox txtPor;
        private System.Windows.Forms.TextBox txtS3;
        private System.Windows.Forms.TextBox txtS2;
        private System.Windows.Forms.TextBox txtS1;
        private System.Windows.Forms.Label labelS3;
        private System.Windows.Forms.Label labelPor;
        private System.Windows.Forms.Label labelS2;
        private System.Windows.Forms.Label labelS1;
        private System.Windows.Forms.NumericUpDown numT2C;
        private System.Windows.Forms.Label labelT2C;
        private System.Windows.Forms.Label labelUnitT2C;
        private System.Windows.Forms.Button Btn_ReadPar;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox txtInfo;

        /// <summary>
        /// InitializeComponent must run before INI, because _ReadParameter writes into the controls
        /// it creates.
        /// </summary>
        public StranP3Analysis_UI()
        {
            Par = new StranP3Analysis_Par();
            _isLoadOk = false;
            InitializeComponent();

            this.INI();
        }

        private void INI()
        {
            this._ReadParameter();
        }

        /// <summary>
        /// Called on construction and by the Read button, so it discards any edits not yet saved by
        /// OK; the stored parameters and the wave list are both reloaded.
        /// </summary>
        private void _ReadParameter()
        {
            WISOperater wis = new WISOperater();
            CifpOperater wav = new CifpOperater();

            // The CIFP file stays open while the parameter stream is handled, and its curve list
            // is taken afterwards.
            wav.OpenFile(GlobalParameters.CifpFile, FileType.CIFPLUS_CIF);
            wis.OpenFile(GlobalParameters.WisFile, FileType.WIS);
            string xmlString = "";
            int len = 0;
            int flag = wis.ReadStream(MethodVariableName.StranP3Par, ref xmlString, ref len);
            wis.CloseFile();
            // A zero flag means nothing is stored under this name, so defaults are used; a stored
            // text that fails to deserialize also falls back to defaults, with a warning.
            if (flag != 0)
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(StranP3Analysis_Par));
                    MemoryStream memoryStream = new MemoryStream(Encoding.Default.GetBytes(xmlString));
                    this.Par = (StranP3Analysis_Par)xml.Deserialize(memoryStream);
                    memoryStream.Close();
                }
                catch (Exception)
                {
                    GlobalParameters.UpdateProcess(GlobalParameters.WarningHeader + "Can't get T2 parameters, so use default parameters !", 0.0f);
                    this.Par = new StranP3Analysis_Par();
                }
            }
            else
            {
                this.Par = new StranP3Analysis_Par();
            }

            //--取得所有的Wave曲线
            Dictionary<string, LoggingDataType> DictionNameType = wav.GetALLCurvesInfo();
            wav.CloseFile();
            // Names are added in the dictionary's enumeration order, which becomes the combo's
            // order and decides which "T2_DIST" match is last.
            List<string> lstWave = new List<string>();
            for (int i = 0; i < DictionNameType.Count; ++i)
            {
                // Only curves stored as Wave type are offered as T2 spectra.
                if (DictionNameType.ElementAt(i).Value == LoggingDataType.Wave)
                {
                    lstWave.Add(DictionNameType.ElementAt(i).Key);
                }
            }
            this._SetParameterToUI(lstWave);
        }

        /// <summary>
        /// Fills the controls from Par and then picks a default curve. Because _isLoadOk is set to
        /// true before the selection loop, a selection that changes the index runs _getPoints. That
        /// call replaces the T2 count and, for the listed names, the T2 range just shown.
        /// </summary>
        private void _SetParameterToUI(List<string> nameList)
        {
            // Keeps the DataSource binding below from raising SelectedIndexChanged into
            // _getPoints, which would replace the saved T2 range with the wave's before the saved
            // values are shown.
            this._isLoadOk = false;
            // Binding a non-empty list selects its first entry.
            this.comboWave.DataSource = nameList;
            // Each stored value must lie within its control's Minimum and Maximum, or the
            // assignment throws.
            this.numT2Min.Value = (decimal)this.Par.T2min;
            this.numT2Max.Value = (decimal)this.Par.T2max;
            this.numT2CC.Value = (decimal)this.Par.T2CC;
            this.numT2C.Value = (decimal)this.Par.T2C;
            this.numT2Count.Value = (decimal)this.Par.T2Count;
            this.txtPor.Text = this.Par.PORCLA;
            this.txtS1.Text=this.Par.S1;
            this.txtS2.Text=this.Par.S2;
            this.txtS3.Text=this.Par.S3;

            //添加到UI
            this._isLoadOk = true;
            // A name containing "T2_DIST" is selected but the search goes on, so the last such
            // name wins; a name containing the standard T2 distribution name selects and stops.
            for (int i = 0; i < nameList.Count; ++i)
            {
                if (nameList[i].Contains("T2_DIST"))
                {
                    // If no name passes either test, the entry selected by the binding stays
                    // selected.
                    this.comboWave.SelectedIndex = i;
                }
                
                if (nameList[i].Contains(NMR1DStandardName.T2_DIST))
                {
                    this.comboWave.SelectedIndex = i;
                    break;
                }
            }
        }

        internal void INii()
        {
        }

        /// <summary>
        /// Closing here saves nothing, but StranP3Analysis_UI_FormClosing still runs.
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The form stays open after the run, so OK can be pressed again with changed values and
        /// the four curves are written again.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Parameters are recorded first because the analysis reads the wave name, T2 limits
            // and output names from Par rather than from the controls.
            this._recordParameter();
            this._showInfo();
        }

        /// <summary>
        /// Copies every control into Par and stores Par as XML text in the WIS file.
        /// </summary>
        private void _recordParameter()
        {
            this.Par.T2min = (float)numT2Min.Value;
            this.Par.T2max = (float)numT2Max.Value;
            // The decimal is narrowed through float and then truncated toward zero.
            this.Par.T2Count = (int)(float)numT2Count.Value;
            this.Par.T2CC = (float)numT2CC.Value;
            this.Par.T2C = (float)numT2C.Value;
            // With a List<string> as DataSource, the selected item is the curve name itself.
            this.Par.T2DIST = this.comboWave.SelectedItem.ToString();
            this.Par.S1 = this.txtS1.Text;
            this.Par.S2 = this.txtS2.Text;
            this.Par.S3 = this.txtS3.Text;
            this.Par.PORCLA = this.txtPor.Text;

            WISOperater wis = new WISOperater();
            wis.OpenFile(GlobalParameters.WisFile, FileType.WIS);

            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(typeof(StranP3Analysis_Par));
            xml.Serialize(memoryStream, this.Par);
            StreamReader reader = new StreamReader(memoryStream);
            // Serialize leaves the stream at its end, so it is rewound before reading the XML text
            // back.
            reader.BaseStream.Position = 0;
            string strXml = reader.ReadToEnd();
            reader.Close();
            // The length passed is in characters, not bytes.
            int strLen = strXml.Length;
            // Saving under the same name that _ReadParameter reads makes these values the ones
            // loaded next time the dialog opens or Read is pressed.
            int flag = wis.WriteStream(MethodVariableName.StranP3Par, strXml, strLen, 1);//参数

            wis.CloseFile();

        }

        /// <summary>
        /// Reads the wave named in Par.T2DIST, passes each depth level's T2 distribution to
        /// StranP3Analysis_Method.Calculate and writes four result curves. It reports progress at
        /// 10, 80 and 100.
        /// </summary>
        private void _showInfo()
        {
            GlobalParameters.UpdateProcess(GlobalParameters.HintHeader + "Begin to analysis...", 10.0f);

            CifpOperater wav = new CifpOperater();
            wav.OpenFile(GlobalParameters.CifpFile, FileType.CIFPLUS_CIF);
            // Par.T2DIST is set in _recordParameter, so this must run after it, as Btn_OK_Click
            // does.
            IWave curve = wav.ReadWave(this.Par.T2DIST);

            // One output value per depth level of the input wave.
            float[] PORA = new float[curve.numlev];//孔隙度
            // FVM1 to FVM3 receive Calculate's first three outputs and are written under the S1,
            // S2 and S3 names; PORA receives the last and is written under PORCLA. With numlev 0,
            // all four arrays are empty.
            float[] FVM1 = new float[curve.numlev];
            float[] FVM2 = new float[curve.numlev];
            float[] FVM3 = new float[curve.numlev];

            for (int i = 0; i < curve.numlev; ++i)
            {
                // curve.values holds all levels end to end, samples values per level; with 100
                // samples, level 3 is copied from indices 300 to 399.
                float[] tempT2Dist = new float[curve.samples];
                Array.Copy(curve.values, i * curve.samples, tempT2Dist, 0, curve.samples);
                // T2Count is not passed; the per-level sample count comes from the wave itself.
                StranP3Analysis_Method.Calculate(
                    tempT2Dist,
                    this.Par.T2min,
                    this.Par.T2max,
                    this.Par.T2CC,
                    this.Par.T2C,
                    out FVM1[i],
                    out FVM2[i],
                    out FVM3[i],
                    out PORA[i]
                    );

            }

            // Thread.Sleep runs on the UI thread, so the form does not respond during the 300 ms
            // and 500 ms pauses.
            GlobalParameters.UpdateProcess(GlobalParameters.HintHeader + "Analysis ok, begin to save result...", 80.0f);
            System.Threading.Thread.Sleep(300);
            // One curve object carries the depth frame of the input wave; only values and name
            // change before each of the four writes.
            ICurve newCurve = new BaseCurve();

            // Each values array has numlev entries by construction, so it matches the copied depth
            // frame.
            newCurve.botdep = curve.botdep;
            newCurve.numlev = curve.numlev;
            newCurve.spacing = curve.spacing;
            newCurve.topdep = curve.topdep;

            newCurve.values = FVM1;
            newCurve.name = this.Par.S1;
            wav.WriteCurve(newCurve);

            newCurve.values = FVM2;
            newCurve.name = this.Par.S2;
            wav.WriteCurve(newCurve);

            newCurve.values = FVM3;
            newCurve.name = this.Par.S3;
            wav.WriteCurve(newCurve);

            newCurve.values = PORA;
            newCurve.name = this.Par.PORCLA;
            wav.WriteCurve(newCurve);

            // The CIFP file is closed only after all four writes.
            wav.CloseFile();
           
            GlobalParameters.UpdateProcess(GlobalParameters.HintHeader + "Save ok !!!", 100.0f);
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Rebinding the wave list also selects the default curve again, as described at
        /// _SetParameterToUI.
        /// </summary>
        private void Btn_ReadPar_Click(object sender, EventArgs e)
        {
            this._ReadParameter();
        }

        /// <summary>
        /// Runs for user choices and for code that sets SelectedIndex or DataSource while _isLoadOk
        /// is true.
        /// </summary>
        private void comboWave_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._isLoadOk)
            {
                this._getPoints();
            }
        }

        /// <summary>
        /// Reads the selected wave to set the T2 count from its samples. For the listed curve
        /// names, it also sets T2 min and max from the stored NMR1DOUTSELECT_PARA stream or from a
        /// fresh SpectAL's facePar.
        /// </summary>
        private void _getPoints()
        {
            CifpOperater wav = new CifpOperater();
            wav.OpenFile(GlobalParameters.CifpFile, FileType.CIFPLUS_CIF);
            IWave curve = wav.ReadWave(this.comboWave.SelectedItem.ToString());
            wav.CloseFile();

            WISOperater wis = new WISOperater();
            wis.OpenFile(GlobalParameters.WisFile, FileType.WIS);//开始文件读

            // NumericUpDown throws when Value is outside its range, so samples must lie between 1
            // and 1000000.
            this.numT2Count.Value = (decimal)curve.samples;

            // A fresh SpectAL supplies the facePar used when no stream is stored.
            SpectAL BravitixSet = new SpectAL();

            // Only these curve names take their T2 range from the stored NMR 1D output parameters;
            // other curves keep the range already shown.
            if ((curve.name.Equals("T2_DIST")) || (curve.name.Equals("PAT(WBT1)"))
                 || (curve.name.Equals("PATD(WBT1)")) || (curve.name.Equals("PATM(WBT1)")) ||
                (curve.name.Equals("PAT(WBT2)"))
                 || (curve.name.Equals("PATD(WBT2)")) || (curve.name.Equals("PATM(WBT2)")))
            {
                //读取XML分析参数
                string xmlString = "";
                int len = 0;
                int flag = wis.ReadStream(MethodVariableName.NMR1DOUTSELECT_PARA, ref xmlString, ref len);
                // With no stored stream, the range comes from the facePar that SpectAL starts
                // with.
                if (flag != 0)
                {
                    XmlSerializer xml = new XmlSerializer(typeof(SpectFacePar));
                    MemoryStream memoryStream = new MemoryStream(Encoding.Default.GetBytes(xmlString));
                    BravitixSet.facePar = (SpectFacePar)xml.Deserialize(memoryStream);
                    memoryStream.Close();

                }

                // numT2Min and numT2Max have a Minimum of 0, so a negative stored limit throws
                // here.
                this.numT2Min.Value = (decimal)BravitixSet.facePar.T2Min;
                this.numT2Max.Value = (decimal)BravitixSet.facePar.T2Max;



            }
            wis.CloseFile();
        }

        /// <summary>
        /// Runs on every close, from Cancel or from the title bar. It reports the load message and
        /// writes the current time to GlobalParameters.FinishFile.
        /// </summary>
        private void StranP3Analysis_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess(GlobalParameters.HintHeader + "Load software dll successfully !!", 100.0f);
            // WriteAllText replaces the log file on every close instead of appending to it.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + " Load NMR dll successfully !!");
           
        }

        protected override void Dispose(bool disposing)
        {
            // Child controls in Controls are disposed by base.Dispose; components holds only
            // non-control components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The decimal arrays set starting values: {3,0,0,65536} has scale 1 and
        /// gives 0.3 for T2 min, {6,0,0,65536} gives 0.6 for T2 CC and T2 C, with 3000 for T2 max
        /// and 100 for T2 count. _SetParameterToUI replaces them all. T2 count is read-only and
        /// limited to 1 to 1000000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StranP3Analysis_UI));
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.comboWave = new System.Windows.Forms.ComboBox();
            this.labelWave = new System.Windows.Forms.Label();
            this.groupBoxPar = new System.Windows.Forms.GroupBox();
            this.numT2C = new System.Windows.Forms.NumericUpDown();
            this.labelT2C = new System.Windows.Forms.Label();
            this.labelUnitT2C = new System.Windows.Forms.Label();
            this.numT2CC = new System.Windows.Forms.NumericUpDown();
            this.labelT2CC = new System.Windows.Forms.Label();
            this.labelUnitT2CC = new System.Windows.Forms.Label();
            this.labelUnitT2Min = new System.Windows.Forms.Label();
            this.labelUnitT2Max = new System.Windows.Forms.Label();
            this.numT2Count = new System.Windows.Forms.NumericUpDown();
            this.labelT2Count = new System.Windows.Forms.Label();
            this.numT2Max = new System.Windows.Forms.NumericUpDown();
            this.labelT2Max = new System.Windows.Forms.Label();
            this.numT2Min = new System.Windows.Forms.NumericUpDown();
            this.labelT2Min = new System.Windows.Forms.Label();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.txtPor = new System.Windows.Forms.TextBox();
            this.txtS3 = new System.Windows.Forms.TextBox();
            this.txtS2 = new System.Windows.Forms.TextBox();
            this.txtS1 = new System.Windows.Forms.TextBox();
            this.labelS3 = new System.Windows.Forms.Label();
            this.labelPor = new System.Windows.Forms.Label();
            this.labelS2 = new System.Windows.Forms.Label();
            this.labelS1 = new System.Windows.Forms.Label();
            this.Btn_ReadPar = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.groupBoxInput.SuspendLayout();
            this.groupBoxPar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numT2C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2CC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Count)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Min)).BeginInit();
            this.groupBoxOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxInput
            // 
            this.groupBoxInput.Controls.Add(this.comboWave);
            this.groupBoxInput.Controls.Add(this.labelWave);
            this.groupBoxInput.Location = new System.Drawing.Point(12, 11);
            this.groupBoxInput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxInput.Size = new System.Drawing.Size(493, 48);
            this.groupBoxInput.TabIndex = 46;
            this.groupBoxInput.TabStop = false;
            this.groupBoxInput.Text = "Input";
            // 
            // comboWave
            // 
            this.comboWave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWave.FormattingEnabled = true;
            this.comboWave.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboWave.Location = new System.Drawing.Point(132, 21);
            this.comboWave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboWave.Name = "comboWave";
            this.comboWave.Size = new System.Drawing.Size(78, 20);
            this.comboWave.TabIndex = 23;
            this.comboWave.SelectedIndexChanged += new System.EventHandler(this.comboWave_SelectedIndexChanged);
            // 
            // labelWave
            // 
            this.labelWave.AutoSize = true;
            this.labelWave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelWave.Location = new System.Drawing.Point(22, 24);
            this.labelWave.Name = "labelWave";
            this.labelWave.Size = new System.Drawing.Size(65, 12);
            this.labelWave.TabIndex = 24;
            this.labelWave.Text = "T2 spectrum:";
            // 
            // groupBoxPar
            // 
            this.groupBoxPar.Controls.Add(this.numT2C);
            this.groupBoxPar.Controls.Add(this.labelT2C);
            this.groupBoxPar.Controls.Add(this.labelUnitT2C);
            this.groupBoxPar.Controls.Add(this.numT2CC);
            this.groupBoxPar.Controls.Add(this.labelT2CC);
            this.groupBoxPar.Controls.Add(this.labelUnitT2CC);
            this.groupBoxPar.Controls.Add(this.labelUnitT2Min);
            this.groupBoxPar.Controls.Add(this.labelUnitT2Max);
            this.groupBoxPar.Controls.Add(this.numT2Count);
            this.groupBoxPar.Controls.Add(this.labelT2Count);
            this.groupBoxPar.Controls.Add(this.numT2Max);
            this.groupBoxPar.Controls.Add(this.labelT2Max);
            this.groupBoxPar.Controls.Add(this.numT2Min);
            this.groupBoxPar.Controls.Add(this.labelT2Min);
            this.groupBoxPar.Location = new System.Drawing.Point(12, 74);
            this.groupBoxPar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxPar.Name = "groupBoxPar";
            this.groupBoxPar.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxPar.Size = new System.Drawing.Size(493, 123);
            this.groupBoxPar.TabIndex = 50;
            this.groupBoxPar.TabStop = false;
            this.groupBoxPar.Text = "Parameters";
            // 
            // numT2C
            // 
            this.numT2C.DecimalPlaces = 2;
            this.numT2C.Location = new System.Drawing.Point(373, 90);
            this.numT2C.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numT2C.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numT2C.Name = "numT2C";
            this.numT2C.Size = new System.Drawing.Size(78, 21);
            this.numT2C.TabIndex = 39;
            this.numT2C.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // labelT2C
            // 
            this.labelT2C.AutoSize = true;
            this.labelT2C.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelT2C.Location = new System.Drawing.Point(266, 94);
            this.labelT2C.Name = "labelT2C";
            this.labelT2C.Size = new System.Drawing.Size(101, 12);
            this.labelT2C.TabIndex = 38;
            this.labelT2C.Text = "T2 C:";
            // 
            // labelUnitT2C
            // 
            this.labelUnitT2C.AutoSize = true;
            this.labelUnitT2C.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUnitT2C.Location = new System.Drawing.Point(455, 94);
            this.labelUnitT2C.Name = "labelUnitT2C";
            this.labelUnitT2C.Size = new System.Drawing.Size(29, 12);
            this.labelUnitT2C.TabIndex = 37;
            this.labelUnitT2C.Text = "ms";
            // 
            // numT2CC
            // 
            this.numT2CC.DecimalPlaces = 2;
            this.numT2CC.Location = new System.Drawing.Point(132, 90);
            this.numT2CC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numT2CC.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numT2CC.Name = "numT2CC";
            this.numT2CC.Size = new System.Drawing.Size(78, 21);
            this.numT2CC.TabIndex = 36;
            this.numT2CC.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // labelT2CC
            // 
            this.labelT2CC.AutoSize = true;
            this.labelT2CC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelT2CC.Location = new System.Drawing.Point(19, 94);
            this.labelT2CC.Name = "labelT2CC";
            this.labelT2CC.Size = new System.Drawing.Size(101, 12);
            this.labelT2CC.TabIndex = 35;
            this.labelT2CC.Text = "T2 CC:";
            // 
            // labelUnitT2CC
            // 
            this.labelUnitT2CC.AutoSize = true;
            this.labelUnitT2CC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUnitT2CC.Location = new System.Drawing.Point(217, 94);
            this.labelUnitT2CC.Name = "labelUnitT2CC";
            this.labelUnitT2CC.Size = new System.Drawing.Size(29, 12);
            this.labelUnitT2CC.TabIndex = 33;
            this.labelUnitT2CC.Text = "ms";
            // 
            // labelUnitT2Min
            // 
            this.labelUnitT2Min.AutoSize = true;
            this.labelUnitT2Min.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUnitT2Min.Location = new System.Drawing.Point(217, 22);
            this.labelUnitT2Min.Name = "labelUnitT2Min";
            this.labelUnitT2Min.Size = new System.Drawing.Size(29, 12);
            this.labelUnitT2Min.TabIndex = 32;
            this.labelUnitT2Min.Text = "ms";
            // 
            // labelUnitT2Max
            // 
            this.labelUnitT2Max.AutoSize = true;
            this.labelUnitT2Max.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUnitT2Max.Location = new System.Drawing.Point(454, 22);
            this.labelUnitT2Max.Name = "labelUnitT2Max";
            this.labelUnitT2Max.Size = new System.Drawing.Size(29, 12);
            this.labelUnitT2Max.TabIndex = 31;
            this.labelUnitT2Max.Text = "ms";
            // 
            // numT2Count
            // 
            this.numT2Count.Location = new System.Drawing.Point(131, 54);
            this.numT2Count.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numT2Count.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numT2Count.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numT2Count.Name = "numT2Count";
            this.numT2Count.ReadOnly = true;
            this.numT2Count.Size = new System.Drawing.Size(78, 21);
            this.numT2Count.TabIndex = 30;
            this.numT2Count.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelT2Count
            // 
            this.labelT2Count.AutoSize = true;
            this.labelT2Count.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelT2Count.Location = new System.Drawing.Point(19, 58);
            this.labelT2Count.Name = "labelT2Count";
            this.labelT2Count.Size = new System.Drawing.Size(71, 12);
            this.labelT2Count.TabIndex = 29;
            this.labelT2Count.Text = "T2 count:";
            // 
            // numT2Max
            // 
            this.numT2Max.Location = new System.Drawing.Point(373, 18);
            this.numT2Max.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numT2Max.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numT2Max.Name = "numT2Max";
            this.numT2Max.Size = new System.Drawing.Size(78, 21);
            this.numT2Max.TabIndex = 24;
            this.numT2Max.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            // 
            // labelT2Max
            // 
            this.labelT2Max.AutoSize = true;
            this.labelT2Max.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelT2Max.Location = new System.Drawing.Point(266, 22);
            this.labelT2Max.Name = "labelT2Max";
            this.labelT2Max.Size = new System.Drawing.Size(83, 12);
            this.labelT2Max.TabIndex = 23;
            this.labelT2Max.Text = "T2 max:";
            // 
            // numT2Min
            // 
            this.numT2Min.DecimalPlaces = 4;
            this.numT2Min.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numT2Min.Location = new System.Drawing.Point(132, 18);
            this.numT2Min.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numT2Min.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numT2Min.Name = "numT2Min";
            this.numT2Min.Size = new System.Drawing.Size(78, 21);
            this.numT2Min.TabIndex = 19;
            this.numT2Min.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            // 
            // labelT2Min
            // 
            this.labelT2Min.AutoSize = true;
            this.labelT2Min.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelT2Min.Location = new System.Drawing.Point(19, 22);
            this.labelT2Min.Name = "labelT2Min";
            this.labelT2Min.Size = new System.Drawing.Size(83, 12);
            this.labelT2Min.TabIndex = 18;
            this.labelT2Min.Text = "T2 min:";
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.txtPor);
            this.groupBoxOutput.Controls.Add(this.txtS3);
            this.groupBoxOutput.Controls.Add(this.txtS2);
            this.groupBoxOutput.Controls.Add(this.txtS1);
            this.groupBoxOutput.Controls.Add(this.labelS3);
            this.groupBoxOutput.Controls.Add(this.labelPor);
            this.groupBoxOutput.Controls.Add(this.labelS2);
            this.groupBoxOutput.Controls.Add(this.labelS1);
            this.groupBoxOutput.Location = new System.Drawing.Point(12, 204);
            this.groupBoxOutput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxOutput.Size = new System.Drawing.Size(493, 87);
            this.groupBoxOutput.TabIndex = 51;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Output";
            // 
            // txtPor
            // 
            this.txtPor.Location = new System.Drawing.Point(373, 49);
            this.txtPor.Margin = new System.Windows.Forms.Padding(2);
            this.txtPor.Name = "txtPor";
            this.txtPor.Size = new System.Drawing.Size(76, 21);
            this.txtPor.TabIndex = 39;
            // 
            // txtS3
            // 
            this.txtS3.Location = new System.Drawing.Point(133, 49);
            this.txtS3.Margin = new System.Windows.Forms.Padding(2);
            this.txtS3.Name = "txtS3";
            this.txtS3.Size = new System.Drawing.Size(76, 21);
            this.txtS3.TabIndex = 38;
            // 
            // txtS2
            // 
            this.txtS2.Location = new System.Drawing.Point(373, 18);
            this.txtS2.Margin = new System.Windows.Forms.Padding(2);
            this.txtS2.Name = "txtS2";
            this.txtS2.Size = new System.Drawing.Size(76, 21);
            this.txtS2.TabIndex = 37;
            // 
            // txtS1
            // 
            this.txtS1.Location = new System.Drawing.Point(133, 18);
            this.txtS1.Margin = new System.Windows.Forms.Padding(2);
            this.txtS1.Name = "txtS1";
            this.txtS1.Size = new System.Drawing.Size(76, 21);
            this.txtS1.TabIndex = 36;
            // 
            // labelS3
            // 
            this.labelS3.AutoSize = true;
            this.labelS3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelS3.Location = new System.Drawing.Point(19, 53);
            this.labelS3.Name = "labelS3";
            this.labelS3.Size = new System.Drawing.Size(83, 12);
            this.labelS3.TabIndex = 35;
            this.labelS3.Text = "Curve S3:";
            // 
            // labelPor
            // 
            this.labelPor.AutoSize = true;
            this.labelPor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPor.Location = new System.Drawing.Point(266, 53);
            this.labelPor.Name = "labelPor";
            this.labelPor.Size = new System.Drawing.Size(59, 12);
            this.labelPor.TabIndex = 29;
            this.labelPor.Text = "Porosity:";
            // 
            // labelS2
            // 
            this.labelS2.AutoSize = true;
            this.labelS2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelS2.Location = new System.Drawing.Point(266, 22);
            this.labelS2.Name = "labelS2";
            this.labelS2.Size = new System.Drawing.Size(83, 12);
            this.labelS2.TabIndex = 23;
            this.labelS2.Text = "Curve S2:";
            // 
            // labelS1
            // 
            this.labelS1.AutoSize = true;
            this.labelS1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelS1.Location = new System.Drawing.Point(19, 22);
            this.labelS1.Name = "labelS1";
            this.labelS1.Size = new System.Drawing.Size(83, 12);
            this.labelS1.TabIndex = 18;
            this.labelS1.Text = "Curve S1:";
            // 
            // Btn_ReadPar
            // 
            this.Btn_ReadPar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_ReadPar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_ReadPar.Location = new System.Drawing.Point(17, 299);
            this.Btn_ReadPar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Btn_ReadPar.Name = "Btn_ReadPar";
            this.Btn_ReadPar.Size = new System.Drawing.Size(73, 24);
            this.Btn_ReadPar.TabIndex = 54;
            this.Btn_ReadPar.Text = "Read";
            this.Btn_ReadPar.UseVisualStyleBackColor = true;
            this.Btn_ReadPar.Click += new System.EventHandler(this.Btn_ReadPar_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_Cancel.Location = new System.Drawing.Point(430, 299);
            this.Btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.Btn_Cancel.TabIndex = 53;
            this.Btn_Cancel.Text = "Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_OK.Location = new System.Drawing.Point(328, 299);
            this.Btn_OK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 25);
            this.Btn_OK.TabIndex = 52;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(512, 18);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(178, 214);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 55;
            this.pictureBox.TabStop = false;
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(512, 239);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(178, 83);
            this.txtInfo.TabIndex = 56;
            this.txtInfo.Text = "StranP3 analysis";
            // 
            // StranP3Analysis_UI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 334);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.Btn_ReadPar);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxPar);
            this.Controls.Add(this.groupBoxInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StranP3Analysis_UI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StranP3 Analysis";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StranP3Analysis_UI_FormClosing);
            this.groupBoxInput.ResumeLayout(false);
            this.groupBoxInput.PerformLayout();
            this.groupBoxPar.ResumeLayout(false);
            this.groupBoxPar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numT2C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2CC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Count)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT2Min)).EndInit();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
