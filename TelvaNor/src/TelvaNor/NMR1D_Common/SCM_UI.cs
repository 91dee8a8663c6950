/*
 * Loads a parameter set for the pore-structure computation, lets the user edit it in this window,
 * saves it and runs the computation against log data. read takes the set from an XML stream in the
 * WIS file, or builds fresh curve lists from the curves present in the CIFP file. initParameters
 * then copies the set into the combo boxes and numeric controls. The compute button first calls
 * writedata, which copies the controls back and stores the XML, and then calls computing, which
 * feeds the selected PME curve, K curve and T2 wave to PorStructure and writes every output back
 * into the CIFP file. sPar is the state these methods share, and read must have run before the
 * controls hold anything meaningful.
 */
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Parameter window for the pore-structure computation; sPar holds the state that is loaded
    /// from and saved back to the WIS stream.
    /// </summary>
    public class SCM_UI : Form
    {
        /// <summary>
        /// read replaces this whole instance rather than updating it, so any reference taken from
        /// an earlier sPar no longer tracks the window.
        /// </summary>
        private StranFacePar sPar;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only passes on to
        /// the base class.
        /// </summary>
        private IContainer components = null;
        private GroupBox gpBoxSNMR;
        private Label label17;
        private NumericUpDown tBox_PorMin;
        private Label label18;
        private NumericUpDown tBox_SmoothLev;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label5;
        private Label label6;
        private NumericUpDown tBox_P4;
        private Label label8;
        private NumericUpDown tBox_P2;
        private Label label9;
        private NumericUpDown tBox_P3;
        private Label label10;
        private NumericUpDown tBox_P1;
        private Label label11;
        private Label label12;
        private NumericUpDown tBox_ApertureMin;
        private Label label13;
        private NumericUpDown tBox_Hindex;
        private Label label16;
        private Button toolPara;
        private Button tool;
        private Button toolFromWell;
        private GroupBox gbSNMR;
        private ComboBox cBox_PME;
        private Label label7;
        private ComboBox cBox_K;
        private Label label15;
        private ComboBox cBox_Dist;
        private Label label19;
        private GroupBox gpBoxT2;
        private NumericUpDown tBox_C6;
        private Label label3;
        private NumericUpDown tBox_C4;
        private Label label14;
        private NumericUpDown tBox_C2;
        private Label label20;
        private NumericUpDown tBox_C7;
        private Label label21;
        private NumericUpDown tBox_C5;
        private Label label22;
        private NumericUpDown tBox_C3;
        private Label label23;
        private NumericUpDown tBox_C1;
        private Label label24;
        private GroupBox groupBox1;
        private NumericUpDown tBox_D22;
        private Label label27;
        private NumericUpDown tBox_D21;
        private Label label28;
        private Label label32;
        private NumericUpDown tBox_D12;
        private Label label29;
        private NumericUpDown tBox_D11;
        private Label label30;
        private Label label34;
        private NumericUpDown tBox_C12;
        private Label label31;
        private NumericUpDown tBox_C11;
        private Label label33;
        private Label label25;

        public SCM_UI()
        {
            // Created before InitializeComponent so sPar is never null, even though read replaces
            // it right after.
            sPar = new StranFacePar();

            InitializeComponent();

            // Runs after InitializeComponent because initParameters fills the controls it creates.
            init();
        }
        /// <summary>
        /// PSA calls this directly in simplest mode, so the file state is loaded a second time
        /// after the constructor's own load.
        /// </summary>
        internal void init()
        {
            read();
        }
        void read()
        {
            WISOperater wisOpr = new WISOperater();
            CifpOperater cifpOpr = new CifpOperater();

            // The CIFP file is only consulted in the else branch below, to test which candidate
            // curves exist.
            cifpOpr.OpenFile(GlobalParameters.CifpFile, "³âÊ㵘");
            wisOpr.OpenFile(GlobalParameters.WisFile, "³âÊ㵘");

            string par = ""; int retdim = 0;
            // ReadStream fills par with the stored text through the ref argument, and its return
            // value decides which branch runs.
            int ret = wisOpr.ReadStream("¯☐➢❸¡", ref par, ref retdim);

            // A nonzero return means a stored parameter stream exists; its XML replaces sPar
            // whole, including the curve lists and selected IDs.
            if (ret != 0)
            {
                // Deserialize throws InvalidOperationException on malformed XML, and that
                // exception propagates out of read and so out of the constructor.
                XmlSerializer xs = new XmlSerializer(typeof(StranFacePar));

                MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(par));
                sPar = (StranFacePar)xs.Deserialize(ms);
                ms.Close();
            }
            else
            {
                // Numeric defaults and the three saved IDs come from a new StranFacePar; only the
                // three lists are filled here.
                sPar = new StranFacePar();

                // With no stored stream, lists hold only curves found in the file; the order of
                // these checks fixes the index each name gets and so what a saved CurveID refers
                // to.
                sPar.T2DistList.Clear();
                // T2 candidates are probed with ReadWave and the K and PME candidates with
                // ReadCurve; a null result means the name is absent, so it is left out of the
                // list.
                if (cifpOpr.ReadWave("➶☹⚝☎♽") != null)
                {
                    sPar.T2DistList.Add("➶☹⚝☎♽");
                }
                if (cifpOpr.ReadWave("❀⚧✹⚙⛚") != null)
                {
                    sPar.T2DistList.Add("❀⚧✹⚙⛚");
                }
                if (cifpOpr.ReadWave("➖⚹♯☑⚞") != null)
                {
                    sPar.T2DistList.Add("➖⚹♯☑⚞");
                }
                if (cifpOpr.ReadWave("➳⚹♼⚞♼⛆") != null)
                {
                    sPar.T2DistList.Add("➳⚹♼⚞♼⛆");
                }
                if (cifpOpr.ReadWave("➻☸❽☐➟⚚") != null)
                {
                    sPar.T2DistList.Add("➻☸❽☐➟⚚");
                }
                if (cifpOpr.ReadWave("➳☻⚎♽☐⚚") != null)
                {
                    sPar.T2DistList.Add("➳☻⚎♽☐⚚");
                }

                // Only two K names and three PME names are probed, so these lists hold at most two
                // and three entries.
                sPar.KList.Clear();
                if (cifpOpr.ReadCurve("➷☙➢❺₴") != null)
                {
                    sPar.KList.Add("➷☙➢❺₴");
                }

                if (cifpOpr.ReadCurve("➵☝➦❼₳₷₳") != null)
                {
                    sPar.KList.Add("➵☝➦❼₳₷₳");
                }

                sPar.PMEList.Clear();
                if (cifpOpr.ReadCurve("➸☛➦❹₱₴") != null)
                {
                    sPar.PMEList.Add("➸☛➦❹₱₴");
                }
                if (cifpOpr.ReadCurve("➺☼⚦₽✴") != null)
                {
                    sPar.PMEList.Add("➺☼⚦₽✴");
                }
                if (cifpOpr.ReadCurve("➹♾✶₿✴") != null)
                {
                    sPar.PMEList.Add("➹♾✶₿✴");
                }
            }
            wisOpr.CloseFile();
            cifpOpr.CloseFile();

            // Both files are closed before the controls are filled, so only sPar carries the
            // loaded state.
            initParameters();
        }

        void initParameters()
        {
            // Clear drops the items InitializeComponent loaded from resources, so the boxes list
            // only the names held in sPar.
            cBox_Dist.Items.Clear();
            for (int i = 0; i < sPar.T2DistList.Count; i++)
            {
                cBox_Dist.Items.Add(sPar.T2DistList[i]);
            }

            cBox_K.Items.Clear();
            for (int i = 0; i < sPar.KList.Count; i++)
            {
                cBox_K.Items.Add(sPar.KList[i]);
            }

            cBox_PME.Items.Clear();
            for (int i = 0; i < sPar.PMEList.Count; i++)
            {
                cBox_PME.Items.Add(sPar.PMEList[i]);
            }

            // Clamps a saved index to the rebuilt list: an ID of 4 with 2 items selects index 1;
            // an empty list gives -1, which leaves the box unselected.
            cBox_Dist.SelectedIndex = Math.Min(sPar.T2DistCurveID, cBox_Dist.Items.Count - 1);
            cBox_K.SelectedIndex = Math.Min(sPar.KTIMCurveID, cBox_K.Items.Count - 1);
            cBox_PME.SelectedIndex = Math.Min(sPar.PMECurveID, cBox_PME.Items.Count - 1);

            // NumericUpDown.Value throws ArgumentOutOfRangeException when a saved value lies
            // outside the control's Minimum..Maximum set in InitializeComponent.
            tBox_Hindex.Value = (decimal)sPar.HindexFactor;
            tBox_ApertureMin.Value = (decimal)sPar.ApertureMin;
            tBox_SmoothLev.Value = (decimal)sPar.SmoothLev;
            tBox_PorMin.Value = (decimal)sPar.PorMin;
            tBox_P1.Value = (decimal)sPar.P1;
            tBox_P2.Value = (decimal)sPar.P2;
            tBox_P3.Value = (decimal)sPar.P3;
            tBox_P4.Value = (decimal)sPar.P4;
            tBox_C1.Value = (decimal)sPar.C1;
            tBox_C2.Value = (decimal)sPar.C2;
            tBox_C3.Value = (decimal)sPar.C3;
            tBox_C4.Value = (decimal)sPar.C4;

            // The same range rule applies here, since C1 to C7, C11, C12 and D11 to D22 all share
            // the -1000..1000 range with four decimals.
            tBox_C5.Value = (decimal)sPar.C5;
            tBox_C6.Value = (decimal)sPar.C6;
            tBox_C7.Value = (decimal)sPar.C7;
            tBox_C11.Value = (decimal)sPar.C11;
            tBox_C12.Value = (decimal)sPar.C12;
            tBox_D11.Value = (decimal)sPar.D11;
            tBox_D12.Value = (decimal)sPar.D12;
            tBox_D21.Value = (decimal)sPar.D21;
            tBox_D22.Value = (decimal)sPar.D22;
        }

        /// <summary>
        /// Called from toolFromWell_Click just before computing, so the XML written here is exactly
        /// what the run uses.
        /// </summary>
        void writedata()
        {
            // The lists are rebuilt from the combo items so the saved IDs index exactly the names
            // shown; an unselected box saves -1.
            sPar.T2DistList.Clear();
            for (int i = 0; i < cBox_Dist.Items.Count; i++)
            {
                sPar.T2DistList.Add(cBox_Dist.Items[i].ToString());
            }
            sPar.T2DistCurveID = cBox_Dist.SelectedIndex;

            sPar.KList.Clear();
            for (int i = 0; i < cBox_K.Items.Count; i++)
            {
                sPar.KList.Add(cBox_K.Items[i].ToString());
            }
            sPar.KTIMCurveID = cBox_K.SelectedIndex;

            sPar.PMEList.Clear();
            for (int i = 0; i < cBox_PME.Items.Count; i++)
            {
                sPar.PMEList.Add(cBox_PME.Items[i].ToString());
            }
            sPar.PMECurveID = cBox_PME.SelectedIndex;

            sPar.HindexFactor = (float)tBox_Hindex.Value;
            sPar.ApertureMin = (float)tBox_ApertureMin.Value;
            // SmoothLev is stored as an int; the control sets no DecimalPlaces, so it already
            // holds whole numbers and the cast loses nothing.
            sPar.SmoothLev = (int)tBox_SmoothLev.Value;
            sPar.PorMin = (float)tBox_PorMin.Value;

            // Decimal to int conversion drops any fraction toward zero.
            sPar.P1 = (int)tBox_P1.Value;
            sPar.P2 = (int)tBox_P2.Value;
            sPar.P3 = (int)tBox_P3.Value;
            sPar.P4 = (int)tBox_P4.Value;

            sPar.C1 = (float)tBox_C1.Value;
            sPar.C2 = (float)tBox_C2.Value;
            sPar.C3 = (float)tBox_C3.Value;
            sPar.C4 = (float)tBox_C4.Value;

            sPar.C5 = (float)tBox_C5.Value;
            sPar.C6 = (float)tBox_C6.Value;
            sPar.C7 = (float)tBox_C7.Value;

            sPar.C11 = (float)tBox_C11.Value;
            sPar.C12 = (float)tBox_C12.Value;
            sPar.D11 = (float)tBox_D11.Value;
            sPar.D12 = (float)tBox_D12.Value;
            sPar.D21 = (float)tBox_D21.Value;
            sPar.D22 = (float)tBox_D22.Value;

            // The WIS file is opened again here only for writing, because read closes it after
            // loading.
            WISOperater wisOpr = new WISOperater();
            wisOpr.OpenFile(GlobalParameters.WisFile, "³âÊ㵘");

            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(StranFacePar));
            xs.Serialize(ms, sPar);
            StreamReader sr = new StreamReader(ms);
            // Serialize leaves the stream at its end, so rewinding is what lets ReadToEnd return
            // the XML; without it par would be empty and an empty stream would be stored.
            sr.BaseStream.Position = 0;
            string par = sr.ReadToEnd();
            sr.Close();
            // The length passed is the character count of the XML string.
            int dim = par.Length;

            // The stream name matches the one read loads, so the next read restores these values.
            int ret = wisOpr.WriteStream("¯☐➢❸¡", par, dim, 1);
            wisOpr.CloseFile();
        }

        /// <summary>
        /// Reports progress 10 at the start, 20 after Execute, per-output steps below 60, then 100;
        /// when the T2 wave is missing it returns with progress left at 10.
        /// </summary>
        void computing()
        {
            GlobalParameters.UpdateProcess("³☿✐⚋✔", 10);

            // Every entry of dim, dim2 and depRange is overwritten below, so these starting values
            // never reach GetData.
            int[] dim = new int[3] { 1, 1, 30 };
            int[] dim2 = new int[3] { 1, 1, 1 };
            float[] depRange = new float[] { 0.125f, 0.125f, 0.125f };

            // Each list must be non-empty with a selection saved; an ID of -1 or past the end
            // makes these indexers throw.
            string T2distName = sPar.T2DistList[sPar.T2DistCurveID];
            string KTIMName = sPar.KList[sPar.KTIMCurveID];
            string PMEName = sPar.PMEList[sPar.PMECurveID];

            CifpOperater cifpOpr = new CifpOperater();

            cifpOpr.OpenFile(GlobalParameters.CifpFile, "³âÊ㵘");
            Bravitix.LoggingDataIO.IWave t2wave = cifpOpr.ReadWave(T2distName);
            if (t2wave == null)
            {
                cifpOpr.CloseFile();
                return;
            }

            float[] t2dist = t2wave.values;
            // Index 0 describes the PME curve, 1 the K curve, 2 the T2 wave, as in indata; dim holds
            // samples per depth, which is 1 for curves.
            dim2[2] = t2wave.numlev;
            dim[2] = t2wave.samples;
            depRange[2] = t2wave.spacing;

            // The PME and K curves must exist in the CIFP file; unlike the T2 wave they are not
            // checked for null.
            Bravitix.LoggingDataIO.ICurve curve = cifpOpr.ReadCurve(PMEName);
            float[] pmecurve = curve.values;
            dim2[0] = curve.numlev;
            dim[0] = 1;
            depRange[0] = curve.spacing;


            // Reassigning curve leaves it holding the K curve, which is the object the output loop
            // reuses as its template.
            curve = cifpOpr.ReadCurve(KTIMName);
            float[] ktimedata = curve.values;
            dim2[1] = curve.numlev;
            dim[1] = 1;
            depRange[1] = curve.spacing;

            float[][] indata = new float[][] { pmecurve, ktimedata, t2dist };

            // T2DistMethod, DistNum, T2binmin, T2binstep, T2min and T2max have no control in this
            // window, so they come from the stored XML or from StranFacePar's defaults.
            PorStructure poroper = new PorStructure();
            poroper.GetParameter(sPar.T2DistMethod, sPar.DistNum, sPar.T2binmin, sPar.T2binstep, sPar.C1, sPar.C11, sPar.C12, sPar.C2, sPar.C3, sPar.C4, sPar.C5, sPar.C6, sPar.C7, sPar.D11, sPar.D12, sPar.D21, sPar.D22, sPar.ApertureMin, sPar.T2min, sPar.T2max, sPar.SmoothLev, sPar.PorMin, sPar.P1, sPar.P2, sPar.P3, sPar.P4);

            // These names label indata by position, so their order must match indata: PME, then K,
            // then T2 distribution.
            string[] inputcurvenamelist = new string[] { "➺☼⚦₽✴", "➵☝➦❼₳₷₳", "➶☹⚝☎♽" };
            poroper.GetData(inputcurvenamelist, dim2, dim, indata);

            // Execute fills outputcurvedata, outputcurvenamelist, outputcurveunit and
            // outputcurvedimlist, and the loop reads all four at the same index, so they must be
            // the same length.
            poroper.Execute();

            GlobalParameters.UpdateProcess("³☿✐⚋✔", 20);
            for (int i = 0; i < poroper.outputcurvedata.Length; i++)
            {
                // The 1.0f factor forces float division; with integers i / Length is always 0.
                // Per-curve progress spans 20 to below 60: with 5 outputs, i = 2 gives 20 + 16 =
                // 36.
                GlobalParameters.UpdateProcess(poroper.outputcurvenamelist[i], 20 + (int)(1.0f * i / poroper.outputcurvedata.Length * 40));
                // A dimension above 1 means several samples per depth, so the output is written as
                // a wave; 1 or less is written as a curve.
                if (poroper.outputcurvedimlist[i] > 1)
                {
                    // The input wave and the last-read K curve are reused as templates, so outputs
                    // keep their level count and spacing and only name, values, unit and sample
                    // count change.
                    t2wave.name = poroper.outputcurvenamelist[i];
                    t2wave.values = poroper.outputcurvedata[i];
                    t2wave.unit = poroper.outputcurveunit[i];
                    t2wave.samples = poroper.outputcurvedimlist[i];

                    // Each write runs before the next iteration changes the shared template, so
                    // every output is stored with its own name and values.
                    cifpOpr.WriteWave(t2wave);
                }
                else
                {
                    curve.name = poroper.outputcurvenamelist[i];
                    curve.unit = poroper.outputcurveunit[i];
                    curve.values = poroper.outputcurvedata[i];
                    cifpOpr.WriteCurve(curve);
                }
            }
            cifpOpr.CloseFile();

            GlobalParameters.UpdateProcess("³☿✐⚋✔", 100);
        }

        /// <summary>
        /// Copies each named item from the WIS file into the CIFP file, picking wave or curve from
        /// the WIS type table, then records run info and reports 100.
        /// </summary>
        void okbutton(string[] curvelist)
        {
            WISOperater wisIOpr = new WISOperater();
            wisIOpr.OpenFile(GlobalParameters.WisFile, "³âÊ㵘");

            CifpOperater cifpOOpr = new CifpOperater();
            cifpOOpr.OpenFile(GlobalParameters.CifpFile, "³âÊ㵘");

            // The dictionary maps each curve name in the WIS file to its data type, and it is read
            // once before the loop.
            Dictionary<string, Bravitix.LoggingDataIO.LoggingDataType> Infos = wisIOpr.GetALLCurvesInfo();
            Bravitix.LoggingDataIO.ICurve curve;
            for (int i = 0; i < curvelist.Length; i++)
            {
                // Progress for this copy continues from 60 toward 100 in the same way as the
                // output loop.
                GlobalParameters.UpdateProcess(curvelist[i], 60 + (int)(1.0f * i / curvelist.Length * 40));
                // The indexer throws KeyNotFoundException when a name is not in the WIS file's
                // curve table.
                if (Infos[curvelist[i]] == Bravitix.LoggingDataIO.LoggingDataType.Wave)
                {
                    Bravitix.LoggingDataIO.IWave wave = wisIOpr.ReadWave(curvelist[i]);
                    // A name that has a table entry but whose read returns null is skipped without
                    // any message.
                    if (wave != null)
                        cifpOOpr.WriteWave(wave);
                }
                else
                {
                    curve = wisIOpr.ReadCurve(curvelist[i]);
                    if (curve != null)
                        cifpOOpr.WriteCurve(curve);
                }
            }
            cifpOOpr.CloseFile();
            wisIOpr.CloseFile();

            // Called only after both files are closed, so run info is added once all copies are
            // written.
            TelvaNor.Global.NMRProjectAnalysis.AddRuninfo();

            GlobalParameters.UpdateProcess("³☿✐⚋✔", 100);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// ToLongTimeString follows the current culture, so the time text written to the finish
        /// file is formatted differently on different machines.
        /// </summary>
        private void SCM_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess("³☕☻☹✖⚯⚳⚮", 100);

            // Overwrites the finish file each time the window closes, whichever button closed it.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + "➦☧❹₱₴₷₱₴₷");
        }
        private void toolPara_Click(object sender, EventArgs e)
        {
            // Reloading replaces sPar and every control value, discarding edits not yet saved.
            read();
        }

        private void toolFromWell_Click(object sender, EventArgs e)
        {
            // Saving first copies the control values into sPar, which computing then reads, so the
            // stored stream always matches the run.
            writedata();

            computing();
        }

        /// <summary>
        /// Close raises FormClosing, so this path also writes the finish file; when the window is
        /// shown with ShowDialog it also ends the modal loop in RunPSA.
        /// </summary>
        private void tool_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Standard designer disposal: managed components are released only when disposing is true,
        /// and the base Form releases the window itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Decimal literals here read as {low, mid, high, flags}: scale 0x20000 gives 1 / 10^2 =
        /// 0.01, scale 0x40000 gives 0.0001, flag -2147483648 sets the sign so {100,0,0,sign} is
        /// -100, and 0x3e8 is 1000. PorMin keeps the default 0..100 range.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SCM_UI));
            this.gpBoxSNMR = new GroupBox();
            this.label17 = new Label();
            this.tBox_PorMin = new NumericUpDown();
            this.label18 = new Label();
            this.tBox_SmoothLev = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tBox_P4 = new NumericUpDown();
            this.label8 = new Label();
            this.tBox_P2 = new NumericUpDown();
            this.label9 = new Label();
            this.tBox_P3 = new NumericUpDown();
            this.label10 = new Label();
            this.tBox_P1 = new NumericUpDown();
            this.label11 = new Label();
            this.label12 = new Label();
            this.tBox_ApertureMin = new NumericUpDown();
            this.label13 = new Label();
            this.tBox_Hindex = new NumericUpDown();
            this.label16 = new Label();
            this.toolPara = new Button();
            this.tool = new Button();
            this.toolFromWell = new Button();
            this.gbSNMR = new GroupBox();
            this.cBox_PME = new ComboBox();
            this.label7 = new Label();
            this.cBox_K = new ComboBox();
            this.label15 = new Label();
            this.cBox_Dist = new ComboBox();
            this.label19 = new Label();
            this.gpBoxT2 = new GroupBox();
            this.tBox_C6 = new NumericUpDown();
            this.label3 = new Label();
            this.tBox_C4 = new NumericUpDown();
            this.label14 = new Label();
            this.tBox_C2 = new NumericUpDown();
            this.label20 = new Label();
            this.tBox_C7 = new NumericUpDown();
            this.label21 = new Label();
            this.tBox_C5 = new NumericUpDown();
            this.label22 = new Label();
            this.tBox_C3 = new NumericUpDown();
            this.label23 = new Label();
            this.tBox_C1 = new NumericUpDown();
            this.label24 = new Label();
            this.groupBox1 = new GroupBox();
            this.tBox_D22 = new NumericUpDown();
            this.label27 = new Label();
            this.tBox_D21 = new NumericUpDown();
            this.label28 = new Label();
            this.label32 = new Label();
            this.tBox_D12 = new NumericUpDown();
            this.label29 = new Label();
            this.tBox_D11 = new NumericUpDown();
            this.label30 = new Label();
            this.label34 = new Label();
            this.tBox_C12 = new NumericUpDown();
            this.label31 = new Label();
            this.tBox_C11 = new NumericUpDown();
            this.label33 = new Label();
            this.label25 = new Label();
            this.gpBoxSNMR.SuspendLayout();
            this.tBox_PorMin.BeginInit();
            this.tBox_SmoothLev.BeginInit();
            this.tBox_P4.BeginInit();
            this.tBox_P2.BeginInit();
            this.tBox_P3.BeginInit();
            this.tBox_P1.BeginInit();
            this.tBox_ApertureMin.BeginInit();
            this.tBox_Hindex.BeginInit();
            this.gbSNMR.SuspendLayout();
            this.gpBoxT2.SuspendLayout();
            this.tBox_C6.BeginInit();
            this.tBox_C4.BeginInit();
            this.tBox_C2.BeginInit();
            this.tBox_C7.BeginInit();
            this.tBox_C5.BeginInit();
            this.tBox_C3.BeginInit();
            this.tBox_C1.BeginInit();
            this.groupBox1.SuspendLayout();
            this.tBox_D22.BeginInit();
            this.tBox_D21.BeginInit();
            this.tBox_D12.BeginInit();
            this.tBox_D11.BeginInit();
            this.tBox_C12.BeginInit();
            this.tBox_C11.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.gpBoxSNMR, "¯✽⚯⚦₢₿⚪₩⚦⚧");
            this.gpBoxSNMR.Controls.Add(this.label17);
            this.gpBoxSNMR.Controls.Add(this.tBox_PorMin);
            this.gpBoxSNMR.Controls.Add(this.label18);
            this.gpBoxSNMR.Controls.Add(this.tBox_SmoothLev);
            this.gpBoxSNMR.Controls.Add(this.label1);
            this.gpBoxSNMR.Controls.Add(this.label2);
            this.gpBoxSNMR.Controls.Add(this.label4);
            this.gpBoxSNMR.Controls.Add(this.label5);
            this.gpBoxSNMR.Controls.Add(this.label6);
            this.gpBoxSNMR.Controls.Add(this.tBox_P4);
            this.gpBoxSNMR.Controls.Add(this.label8);
            this.gpBoxSNMR.Controls.Add(this.tBox_P2);
            this.gpBoxSNMR.Controls.Add(this.label9);
            this.gpBoxSNMR.Controls.Add(this.tBox_P3);
            this.gpBoxSNMR.Controls.Add(this.label10);
            this.gpBoxSNMR.Controls.Add(this.tBox_P1);
            this.gpBoxSNMR.Controls.Add(this.label11);
            this.gpBoxSNMR.Controls.Add(this.label12);
            this.gpBoxSNMR.Controls.Add(this.tBox_ApertureMin);
            this.gpBoxSNMR.Controls.Add(this.label13);
            this.gpBoxSNMR.Controls.Add(this.tBox_Hindex);
            this.gpBoxSNMR.Controls.Add(this.label16);
            this.gpBoxSNMR.Name = "¯✽⚯⚦₢₿⚪₩⚦⚧";
            this.gpBoxSNMR.TabStop = false;
            resources.ApplyResources(this.label17, "¯❺⚧❺₺₺");
            this.label17.Name = "¯❺⚧❺₺₺";
            resources.ApplyResources(this.tBox_PorMin, "¯♸☝♻❽✋⚻❾⚴⚦");
            this.tBox_PorMin.DecimalPlaces = 2;
            this.tBox_PorMin.Increment = new decimal(new int[] { 1, 0, 0, 0x20000 });
            this.tBox_PorMin.Name = "¯♸☝♻❽✋⚻❾⚴⚦";
            resources.ApplyResources(this.label18, "ª❹♵❼");
            this.label18.Name = "ª❹♵❼";
            resources.ApplyResources(this.tBox_SmoothLev, "¯♻☓♺✖⚳✔♸⚨⚫⚦");
            this.tBox_SmoothLev.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.tBox_SmoothLev.Name = "¯♻☓♺✖⚳✔♸⚨⚫⚦";
            this.tBox_SmoothLev.Value = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(this.label1, "¯⚦❹⚳⚽❸");
            this.label1.Name = "¯⚦❹⚳⚽❸";
            resources.ApplyResources(this.label2, "¯♻☎♻♽☐⚚");
            this.label2.Name = "¯♻☎♻♽☐⚚";
            resources.ApplyResources(this.label4, "¯☸☐♻☸♽☐⚚");
            this.label4.Name = "¯☸☐♻☸♽☐⚚";
            resources.ApplyResources(this.label5, "¯✷♻♾❾♼☀");
            this.label5.Name = "¯✷♻♾❾♼☀";
            resources.ApplyResources(this.label6, "¯♺☻♳☖⚕⚪⚡⚴");
            this.label6.Name = "¯♺☻♳☖⚕⚪⚡⚴";
            resources.ApplyResources(this.tBox_P4, "¯☕☎☹✲⚒⚯⚖⚽❹");
            this.tBox_P4.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.tBox_P4.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.tBox_P4.Name = "¯☕☎☹✲⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label8, "¯❽☝✸☖⚕⚪⚡⚴");
            this.label8.Name = "¯❽☝✸☖⚕⚪⚡⚴";
            resources.ApplyResources(this.tBox_P2, "¯♺☻♳✲⚒⚯⚖⚽❹");
            this.tBox_P2.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.tBox_P2.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.tBox_P2.Name = "¯♺☻♳✲⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label9, "¯♽☺☀☖⚕⚪⚡⚴");
            this.label9.Name = "¯♽☺☀☖⚕⚪⚡⚴";
            resources.ApplyResources(this.tBox_P3, "¯✝♻☎☹✲⚒⚯⚖⚽❹");
            this.tBox_P3.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.tBox_P3.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.tBox_P3.Name = "¯✝♻☎☹✲⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label10, "ª☼✶☖⚕⚪⚡⚴");
            this.label10.Name = "ª☼✶☖⚕⚪⚡⚴";
            resources.ApplyResources(this.tBox_P1, "ª✲⚒⚯⚖⚽❹");
            this.tBox_P1.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.tBox_P1.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.tBox_P1.Name = "ª✲⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label11, "ª❹♯❾");
            this.label11.Name = "ª❹♯❾";
            resources.ApplyResources(this.label12, "ª♸☝☐⚨⚫⚦");
            this.label12.Name = "ª♸☝☐⚨⚫⚦";
            resources.ApplyResources(this.tBox_ApertureMin, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_ApertureMin.DecimalPlaces = 4;
            this.tBox_ApertureMin.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_ApertureMin.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_ApertureMin.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_ApertureMin.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label13, "ª❾✬⚪⚦");
            this.label13.Name = "ª❾✬⚪⚦";
            resources.ApplyResources(this.tBox_Hindex, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_Hindex.DecimalPlaces = 4;
            this.tBox_Hindex.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_Hindex.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_Hindex.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_Hindex.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label16, "ª♵☝❹");
            this.label16.Name = "ª♵☝❹";
            resources.ApplyResources(this.toolPara, "ª♷♲♼⚛⚸");
            this.toolPara.Name = "ª♷♲♼⚛⚸";
            this.toolPara.UseVisualStyleBackColor = true;
            this.toolPara.Click += new EventHandler(this.toolPara_Click);
            resources.ApplyResources(this.tool, "ª♷☸☣☣");
            this.tool.Name = "ª♷☸☣☣";
            this.tool.UseVisualStyleBackColor = true;
            this.tool.Click += new EventHandler(this.tool_Click);
            resources.ApplyResources(this.toolFromWell, "ª♷♲♼⚭⚰⚬⚴⚬⚾⚶⚳⚰");
            this.toolFromWell.Name = "ª♷♲♼⚭⚰⚬⚴⚬⚾⚶⚳⚰";
            this.toolFromWell.UseVisualStyleBackColor = true;
            this.toolFromWell.Click += new EventHandler(this.toolFromWell_Click);
            resources.ApplyResources(this.gbSNMR, "¯✽⚯⚦₢₿⚪₩⚦⚧⛀");
            this.gbSNMR.Controls.Add(this.cBox_PME);
            this.gbSNMR.Controls.Add(this.label7);
            this.gbSNMR.Controls.Add(this.cBox_K);
            this.gbSNMR.Controls.Add(this.label15);
            this.gbSNMR.Controls.Add(this.cBox_Dist);
            this.gbSNMR.Controls.Add(this.label19);
            this.gbSNMR.Name = "¯✽⚯⚦₢₿⚪₩⚦⚧⛀";
            this.gbSNMR.TabStop = false;
            resources.ApplyResources(this.cBox_PME, "¯☎✵☓✵☻♸⚰☖⚨⚫⚦");
            this.cBox_PME.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBox_PME.FormattingEnabled = true;
            this.cBox_PME.Items.AddRange(new object[] { resources.GetString("¯¡☾❼₳₷₳"), resources.GetString("¯✬☾❼₳₷₳₸₴"), resources.GetString("¯✶☾❼₳₷₳❺"), resources.GetString("¯✶☾❼₳₷₳❽⚛"), resources.GetString("¯✶☾❼₳₷₳❽☜") });
            this.cBox_PME.Name = "¯☎✵☓✵☻♸⚰☖⚨⚫⚦";
            resources.ApplyResources(this.label7, "¯☹☎☹☂♽");
            this.label7.Name = "¯☹☎☹☂♽";
            resources.ApplyResources(this.cBox_K, "¯☎✵☓✵☻♸⚰☖⚨⚫⚦");
            this.cBox_K.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBox_K.FormattingEnabled = true;
            this.cBox_K.Items.AddRange(new object[] { resources.GetString("¯✬☝❺₴"), resources.GetString("¯✬☝❺₴₺₳"), resources.GetString("¯✬☝❺₴❸₭"), resources.GetString("¯✬☝❺₴❼☜"), resources.GetString("¯✬☝❺₴⚒⚯✴") });
            this.cBox_K.Name = "¯☎✵☓✵☻♸⚰☖⚨⚫⚦";
            resources.ApplyResources(this.label15, "ª☸☐♻✨");
            this.label15.Name = "ª☸☐♻✨";
            resources.ApplyResources(this.cBox_Dist, "¯☎✵☓✵☻♸⚰☖⚨⚫⚦");
            this.cBox_Dist.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBox_Dist.FormattingEnabled = true;
            this.cBox_Dist.Items.AddRange(new object[] { resources.GetString("¯ª☺☀⚺♽"), resources.GetString("¯ª☺☀☻₷✴"), resources.GetString("¯ª☺☀⚺₳₱✴"), resources.GetString("¯✶☕♺☏☻☝☻✶₴"), resources.GetString("¯❸☙♺☿⅏☝☻✶₴") });
            this.cBox_Dist.Name = "¯☎✵☓✵☻♸⚰☖⚨⚫⚦";
            resources.ApplyResources(this.label19, "ª❾☸⚷");
            this.label19.Name = "ª❾☸⚷";
            resources.ApplyResources(this.gpBoxT2, "¯✬☻✹❽☽₿⚪₩⚦⚧");
            this.gpBoxT2.Controls.Add(this.tBox_C6);
            this.gpBoxT2.Controls.Add(this.label3);
            this.gpBoxT2.Controls.Add(this.tBox_C4);
            this.gpBoxT2.Controls.Add(this.label14);
            this.gpBoxT2.Controls.Add(this.tBox_C2);
            this.gpBoxT2.Controls.Add(this.label20);
            this.gpBoxT2.Controls.Add(this.tBox_C7);
            this.gpBoxT2.Controls.Add(this.label21);
            this.gpBoxT2.Controls.Add(this.tBox_C5);
            this.gpBoxT2.Controls.Add(this.label22);
            this.gpBoxT2.Controls.Add(this.tBox_C3);
            this.gpBoxT2.Controls.Add(this.label23);
            this.gpBoxT2.Controls.Add(this.tBox_C1);
            this.gpBoxT2.Controls.Add(this.label24);
            this.gpBoxT2.Name = "¯✬☻✹❽☽₿⚪₩⚦⚧";
            this.gpBoxT2.TabStop = false;
            resources.ApplyResources(this.tBox_C6, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C6.DecimalPlaces = 4;
            this.tBox_C6.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C6.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C6.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C6.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label3, "ª❾✬☭");
            this.label3.Name = "ª❾✬☭";
            resources.ApplyResources(this.tBox_C4, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C4.DecimalPlaces = 4;
            this.tBox_C4.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C4.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C4.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C4.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label14, "ª☕♫☭");
            this.label14.Name = "ª☕♫☭";
            resources.ApplyResources(this.tBox_C2, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C2.DecimalPlaces = 4;
            this.tBox_C2.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C2.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C2.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C2.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label20, "ª☼♳♫☭");
            this.label20.Name = "ª☼♳♫☭";
            resources.ApplyResources(this.tBox_C7, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C7.DecimalPlaces = 4;
            this.tBox_C7.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C7.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C7.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C7.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label21, "ª❽☝✸♳♫☭");
            this.label21.Name = "ª❽☝✸♳♫☭";
            resources.ApplyResources(this.tBox_C5, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C5.DecimalPlaces = 4;
            this.tBox_C5.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C5.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C5.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C5.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label22, "ª✹☻✶♳♫☭");
            this.label22.Name = "ª✹☻✶♳♫☭";
            resources.ApplyResources(this.tBox_C3, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C3.DecimalPlaces = 4;
            this.tBox_C3.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C3.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C3.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C3.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label23, "ª⚞♼❿♳♫☭");
            this.label23.Name = "ª⚞♼❿♳♫☭";
            resources.ApplyResources(this.tBox_C1, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C1.DecimalPlaces = 4;
            this.tBox_C1.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C1.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C1.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C1.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label24, "ª♺☻♺❹☭");
            this.label24.Name = "ª♺☻♺❹☭";
            resources.ApplyResources(this.groupBox1, "¯✬☻✹❽☽₿⚪₩⚦⚧ℂ");
            this.groupBox1.Controls.Add(this.tBox_D22);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.tBox_D21);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.tBox_D12);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.tBox_D11);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.tBox_C12);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.tBox_C11);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Name = "¯✬☻✹❽☽₿⚪₩⚦⚧ℂ";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.tBox_D22, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_D22.DecimalPlaces = 4;
            this.tBox_D22.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_D22.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_D22.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_D22.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label27, "ª❻✹☻♼❿♳♫☭");
            this.label27.Name = "ª❻✹☻♼❿♳♫☭";
            resources.ApplyResources(this.tBox_D21, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_D21.DecimalPlaces = 4;
            this.tBox_D21.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_D21.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_D21.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_D21.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label28, "ª✸♼❿♳♫☭");
            this.label28.Name = "ª✸♼❿♳♫☭";
            resources.ApplyResources(this.label32, "ª❻☸♺☏❿♳♫☭");
            this.label32.ForeColor = SystemColors.ActiveCaption;
            this.label32.Name = "ª❻☸♺☏❿♳♫☭";
            resources.ApplyResources(this.tBox_D12, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_D12.DecimalPlaces = 4;
            this.tBox_D12.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_D12.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_D12.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_D12.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label29, "ª☺❿♳♫☭");
            this.label29.Name = "ª☺❿♳♫☭";
            resources.ApplyResources(this.tBox_D11, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_D11.DecimalPlaces = 4;
            this.tBox_D11.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_D11.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_D11.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_D11.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label30, "ª✪✷♫☭");
            this.label30.Name = "ª✪✷♫☭";
            resources.ApplyResources(this.label34, "ª♻☸♺☏☜");
            this.label34.ForeColor = SystemColors.ActiveCaption;
            this.label34.Name = "ª♻☸♺☏☜";
            resources.ApplyResources(this.tBox_C12, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C12.DecimalPlaces = 4;
            this.tBox_C12.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C12.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C12.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C12.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label31, "ª♺♾❷♫☭");
            this.label31.Name = "ª♺♾❷♫☭";
            resources.ApplyResources(this.tBox_C11, "ª✨⚚⚥⚳⚒⚯⚖⚽❹");
            this.tBox_C11.DecimalPlaces = 4;
            this.tBox_C11.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.tBox_C11.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.tBox_C11.Minimum = new decimal(new int[] { 0x3e8, 0, 0, -2147483648 });
            this.tBox_C11.Name = "ª✨⚚⚥⚳⚒⚯⚖⚽❹";
            resources.ApplyResources(this.label33, "ª⚯⚽❿♳♫☭");
            this.label33.Name = "ª⚯⚽❿♳♫☭";
            resources.ApplyResources(this.label25, "");
            this.label25.ForeColor = SystemColors.ActiveCaption;
            this.label25.Name = "";
            resources.ApplyResources(this, "¯⚦❹♺❹☁♼☕☻☏♸⚰☖♽♻☜ℂℂℂ");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.gpBoxSNMR);
            base.Controls.Add(this.toolPara);
            base.Controls.Add(this.tool);
            base.Controls.Add(this.toolFromWell);
            base.Controls.Add(this.gbSNMR);
            base.Controls.Add(this.gpBoxT2);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "¯☯☺☜☍☔☻♸⚰☜";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.SCM_UI_FormClosing);
            this.gpBoxSNMR.ResumeLayout(false);
            this.gpBoxSNMR.PerformLayout();
            this.tBox_PorMin.EndInit();
            this.tBox_SmoothLev.EndInit();
            this.tBox_P4.EndInit();
            this.tBox_P2.EndInit();
            this.tBox_P3.EndInit();
            this.tBox_P1.EndInit();
            this.tBox_ApertureMin.EndInit();
            this.tBox_Hindex.EndInit();
            this.gbSNMR.ResumeLayout(false);
            this.gbSNMR.PerformLayout();
            this.gpBoxT2.ResumeLayout(false);
            this.gpBoxT2.PerformLayout();
            this.tBox_C6.EndInit();
            this.tBox_C4.EndInit();
            this.tBox_C2.EndInit();
            this.tBox_C7.EndInit();
            this.tBox_C5.EndInit();
            this.tBox_C3.EndInit();
            this.tBox_C1.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tBox_D22.EndInit();
            this.tBox_D21.EndInit();
            this.tBox_D12.EndInit();
            this.tBox_D11.EndInit();
            this.tBox_C12.EndInit();
            this.tBox_C11.EndInit();
            base.ResumeLayout(false);
        }

        #endregion
    }
}
