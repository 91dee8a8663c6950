/*
 * Runs standalone T2 processing jobs from the buttons of a Windows Forms window, with no state
 * shared between handlers beyond the designer-created controls. Most handlers open a CIFLog file
 * and read the echo wave FID1 or FID1_Twice. They slice the wave into one frame per depth level,
 * pass each frame with a T2 time axis to T2Analysis, and write the per-level results back as new
 * curves. Each such handler follows the same order: OpenFile, read the wave and a template curve,
 * compute, call WriteCurve for each result, then CloseFile. Two handlers only exercise
 * GetT2SubCount or the FreqAnalyzerD transforms, and they keep their results in locals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;

using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.LIS;

namespace Bravitix.T2Inversion
{
    public class T2AnalysisTest : Form
    {

        /// <summary>
        /// Set only by the constructor that takes a MainForm; it stays null after the parameterless
        /// constructor.
        /// </summary>
        MainForm mainForm = null;
        /// <summary>
        /// Designer container released in Dispose; it is null unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;

        /// <summary>
        /// Builds the controls without an owning form, so mainForm stays null.
        /// </summary>
        public T2AnalysisTest()
        {
            InitializeComponent();
        }
        public T2AnalysisTest(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
        }

        private void button1_Click(object o, EventArgs e)
        {
            CifpOperater cifp_cifl = new CifpOperater();
            OpenFileDialog opfd = new OpenFileDialog();
            opfd.Filter = "Cifplog Files (*.cifl)|*.cifl";
            if (opfd.ShowDialog() != DialogResult.OK) return;
            cifp_cifl.OpenFile(opfd.FileName,FileType.READ);
            IWave wave = cifp_cifl.ReadWave("FID1");
            // The DEPTH curve is used only as a template: its level count, spacing and depth range
            // are overwritten from the wave, so every written curve lines up with the wave's
            // levels.
            ICurve curve = cifp_cifl.ReadCurve("DEPTH");
            curve.numlev = wave.numlev;
            curve.spacing = wave.spacing;
            curve.values = new float[wave.numlev];
            curve.topdep = wave.topdep;
            curve.botdep = wave.botdep;

            float[] porb = new float[curve.numlev];
            float[] port = new float[curve.numlev];
            float[] pore = new float[curve.numlev];
            float[] porf = new float[curve.numlev];

            // Seven cutoffs. Each mode gets eight result arrays, one more than the cutoffs, so its
            // bin curves are numbered 0 to 7.
            float[] bins = new float[] { 1, 3, 10, 33, 100, 300, 1000 };
            List<float[]> porb_bins_minAdd = new List<float[]>();
            List<float[]> porb_bins_maxAdd = new List<float[]>();
            for (int i = 0; i < bins.Length + 1; i++)
            {
                porb_bins_minAdd.Add(new float[curve.numlev]);
                porb_bins_maxAdd.Add(new float[curve.numlev]);
            }

            for (int i = 0; i < wave.numlev; i++)
            {
                T2Analysis t2 = new T2Analysis();
                float[] val = new float[wave.samples];
                // The axis is fixed at 30 points while val has wave.samples entries, so the two
                // lengths agree only when the wave holds 30 samples per level.
                float[] t2array = T2Util.GetT2TimeArray(0.3F, 3000, 30);
                for (int j = 0; j < val.Length; j++)
                {
                    // Frames are stored back to back, level i occupying values[i*samples] onward;
                    // with 30 samples, level 2 reads values[60] to values[89].
                    val[j] = wave.values[i * wave.samples + j];
                }
                // Fixed literal cutoffs: 3 for PORE, 33 for PORB and PORF, 0.01 for PORT; changing
                // one changes that whole written curve.
                pore[i] = t2.CaculatePORE(t2array, val, 3);
                porb[i] = t2.CaculatePORB(t2array, val, 33);
                port[i] = t2.CaculatePORT(t2array, val, 0.01F);

                porf[i] = t2.CaculatePORF(t2array, val, 33);
                float[] porb_bins_1 = t2.CaculatePORBin_MinAdd(t2array, val, bins);
                // Copies as many entries as the method returns, so it must return at most eight
                // values or the list index runs past the allocated arrays.
                for (int j = 0; j < porb_bins_1.Length; j++)
                {
                    porb_bins_minAdd[j][i] = porb_bins_1[j];
                }
                float[] porb_bins_2 = t2.CaculatePORBin_MaxAdd(t2array, val, bins);
                for (int j = 0; j < porb_bins_2.Length; j++)
                {
                    porb_bins_maxAdd[j][i] = porb_bins_2[j];
                }
            }
            // The same curve object is written repeatedly. Each values, name and unit set is
            // assigned just before its own WriteCurve, so moving an assignment after the write
            // would fill or label the wrong curve.
            curve.values = pore;
            curve.name = "PORE";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            curve.values = port;
            curve.name = "PORT";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            curve.values = porf;
            curve.name = "PORF";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            curve.values = porb;
            curve.name = "PORB";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            // Names come from the list index, giving PORB_MinA_0 through PORB_MinA_7, and likewise
            // PORB_MaxA_0 through PORB_MaxA_7.
            for (int j = 0; j < porb_bins_minAdd.Count; j++)
            {
                curve.values = porb_bins_minAdd[j];
                curve.name = "PORB_MinA_" + j.ToString();
                curve.unit = "m/m";
                cifp_cifl.WriteCurve(curve);
            }
            for (int j = 0; j < porb_bins_maxAdd.Count; j++)
            {
                curve.values = porb_bins_maxAdd[j];
                curve.name = "PORB_MaxA_" + j.ToString();
                curve.unit = "m/m";
                cifp_cifl.WriteCurve(curve);
            }

            // Reached only after all writes; a cancelled dialog returns before any file is opened.
            cifp_cifl.CloseFile();
            MessageBox.Show("计算完毕");


        }
        /// <summary>
        /// Checks GetT2SubCount on a flat distribution of 10 per point. float.Epsilon and
        /// float.MaxValue stand in for open ends, so the first call spans the whole axis and the
        /// others split it at 3, 33 and 99.
        /// </summary>
        private void button2_Click(object a, EventArgs d)
        {

            // The 30-point axis matches the 30 weights. Every weight is 10, so differences among
            // the six results come only from the window bounds.
            float[] T2_time = T2Util.GetT2TimeArray(0.3F, 3000, 30);
            float[] T2_wei = new float[30];
            for (int i = 0; i < T2_wei.Length; i++)
            {
                T2_wei[i] = 10;
            }
            T2Analysis t2 = new T2Analysis();

            // All six results stay in locals and nothing is written or shown.
            float porb = t2.GetT2SubCount(T2_time, T2_wei, float.Epsilon, float.MaxValue);
            float porb33 = t2.GetT2SubCount(T2_time, T2_wei, float.Epsilon, 99);
            float porb2 = t2.GetT2SubCount(T2_time, T2_wei, 99, float.MaxValue);
            float porb1 = t2.GetT2SubCount(T2_time, T2_wei, float.Epsilon, 3);
            float porb3to33 = t2.GetT2SubCount(T2_time, T2_wei, 3, 33);
            float porb4 = t2.GetT2SubCount(T2_time, T2_wei, 33, float.MaxValue);

        }

        private void button3_Click(object a, EventArgs d)
        {
            CifpOperater cifp_cifl = new CifpOperater();
            OpenFileDialog opfd = new OpenFileDialog();
            opfd.Filter = "Cifplog Files (*.cifl)|*.cifl";
            if (opfd.ShowDialog() != DialogResult.OK) return;
            cifp_cifl.OpenFile(opfd.FileName, FileType.READ);

            IWave wave = cifp_cifl.ReadWave("FID1");
            ICurve curve = cifp_cifl.ReadCurve("DEPTH");

            curve.numlev = wave.numlev;
            curve.spacing = wave.spacing;
            curve.values = new float[wave.numlev];
            curve.topdep = wave.topdep;
            curve.botdep = wave.botdep;

            float[] permSDR = new float[curve.numlev];
            float[] permTimCoa = new float[curve.numlev];
            for (int i = 0; i < curve.numlev; i++)
            {
                T2Analysis t2 = new T2Analysis();
                float[] val = new float[wave.samples];
                // Unlike button1, the axis length follows wave.samples, so it always matches val.
                float[] t2array = T2Util.GetT2TimeArray(0.3F, 3000, wave.samples);
                for (int j = 0; j < val.Length; j++)
                {
                    val[j] = wave.values[i * wave.samples + j];
                }
                // The permeability models take fixed literal parameters; results are written in mD
                // as Perm_SDR and Perm_Tim.
                permSDR[i] = t2.CaculatePermSDR(t2array, val, 3, 4, 2, 4);
                permTimCoa[i] = t2.CaculatePermTimCoa_CUT(t2array, val, 3, 33, 1, 2, 4);
            }
            curve.values = permSDR;
            curve.name = "Perm_SDR";
            curve.unit = "mD";
            cifp_cifl.WriteCurve(curve);

            curve.values = permTimCoa;
            curve.name = "Perm_Tim";
            curve.unit = "mD";
            cifp_cifl.WriteCurve(curve);

            cifp_cifl.CloseFile();
            MessageBox.Show("计算完毕");
        }

        private void button4_Click(object a, EventArgs d)
        {
            CifpOperater cifp_cifl = new CifpOperater();
            OpenFileDialog opfd = new OpenFileDialog();
            opfd.Filter = "Cifplog Files (*.cifl)|*.cifl";
            if (opfd.ShowDialog() != DialogResult.OK) return;
            cifp_cifl.OpenFile(opfd.FileName, FileType.READ);

            IWave wave = cifp_cifl.ReadWave("FID1");
            // The second wave is indexed with its own sample count but copied into arrays sized by
            // FID1. It therefore needs at least as many levels and samples per level as FID1.
            IWave wave1 = cifp_cifl.ReadWave("FID1_Twice");
            ICurve curve = cifp_cifl.ReadCurve("DEPTH");

            curve.numlev = wave.numlev;
            curve.spacing = wave.spacing;
            curve.values = new float[wave.numlev];
            curve.topdep = wave.topdep;
            curve.botdep = wave.botdep;

            float[] permSDR = new float[curve.numlev];
            float[] permTimCoa = new float[curve.numlev];
            for (int i = 0; i < curve.numlev; i++)
            {
                T2Analysis t2 = new T2Analysis();
                float[] val = new float[wave.samples];
                float[] val1 = new float[wave.samples];
                float[] t2array = T2Util.GetT2TimeArray(0.3F, 3000, wave.samples);
                for (int j = 0; j < val.Length; j++)
                {
                    val[j] = wave.values[i * wave.samples + j];
                    val1[j] = wave1.values[i * wave1.samples + j];
                }
                // Both waves use the same 0.1 cutoff, so PORE_11 and PORE_12 differ only through
                // their input echo data.
                permSDR[i] = t2.CaculatePORE(t2array, val,0.1F);
                permTimCoa[i] = t2.CaculatePORE(t2array, val1, 0.1F);
            }
            curve.values = permSDR;
            curve.name = "PORE_11";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            curve.values = permTimCoa;
            curve.name = "PORE_12";
            curve.unit = "m/m";
            cifp_cifl.WriteCurve(curve);

            cifp_cifl.CloseFile();

            MessageBox.Show("计算完毕");
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // 32 alternating samples, a power-of-two length. Under an unnormalised DFT, its
            // spectrum is nonzero only at bins 0 and 16, each with magnitude 16.
            double[] x = new double[] {
                1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0,1,0
            };
            
            Bravitix.MathMethod.FreqAnalyzerD analy = new Bravitix.MathMethod.FreqAnalyzerD();
            
            Bravitix.MathMethod.ComplexD[] ccc = analy.GmartFFT(x);
            double[] mm = analy.Cmp2Mdl(ccc);
            // The inverse is applied to the Cmp2Mdl output rather than to ccc; all three results
            // stay in locals.
            double[] vv = analy.Cmp2Mdl(analy.GmartIFFT(mm));
        }

        private void button6_Click(object sender, EventArgs e)
        {
            OpenFileDialog opfd = new OpenFileDialog();
            opfd.InitialDirectory = @"D:\数据\2016\5120-AA(151012)-T2 Inversion";
            opfd.Filter = "Cifplog Files (*.cifl)|*.cifl";
            if (opfd.ShowDialog() != DialogResult.OK) return;

            CifpOperater cifp_cifl = new CifpOperater();
            cifp_cifl.OpenFile(opfd.FileName, FileType.READ);
            ICurve curve = cifp_cifl.ReadCurve("Time Echo");
            Bravitix.MathMethod.FreqAnalyzerD analy = new Bravitix.MathMethod.FreqAnalyzerD();


            // Only the first 200 samples are transformed, so the Time Echo curve must hold at
            // least 200 values.
            double[] curveV = new double[200];
            for (int i = 0; i < curveV.Length; i++)
            {
                curveV[i] = curve.values[i];
            }
            Bravitix.MathMethod.ComplexD[] curveFFT = analy.GmartFFT(curveV);
            for (int i = 0; i < curveFFT.Length; i++)
            {
                // Keeps bins 0 to 100 and from 155 up, and zeroes 101 to 154: bin 100 survives,
                // 101 and 154 become zero, 155 survives. The first branch leaves the value
                // unchanged.
                if (i <= 100 || i >= 155)
                    curveFFT[i] = curveFFT[i];
                else
                    curveFFT[i] = new Bravitix.MathMethod.ComplexD(0, 0);
            }
            Bravitix.MathMethod.ComplexD[] cmpIFFT = analy.GmartIFFT(curveFFT);
            // Only the first 200 values are replaced, and any later samples keep their original
            // values. The modified curve is then written under a new name. The echo is real and
            // can go negative, so the real part of the inverse is written, not its modulus.
            for (int i = 0; i < curveV.Length; i++)
            {
                curve.values[i] = (float)cmpIFFT[i].Real;
            }
            // Apart from the name, the curve keeps the properties read from Time Echo.
            curve.name = "CC_Time_Echo";
            cifp_cifl.WriteCurve(curve);
            cifp_cifl.CloseFile();
            MessageBox.Show("处理完毕");
        }

        private void button7_Click(object sender, EventArgs e)
        {
            T2Analysis T2test = new T2Analysis();
            // Fixed file path with no dialog, so the handler depends on that file existing.
            string sstream = @"D:\数据\2016\5120(161018)-T2\DS\BeforeEditing\5120_Twice.cifl";
            float[] t2stamp = T2Util.GetT2TimeArray(0.3F, 3000, 30);
            // One buffer is reused for every level; Array.Copy overwrites all 30 entries each
            // time, so no values carry over between levels.
            float[] tdist = new float[t2stamp.Length];
            CifpOperater cifpcl = new CifpOperater();
            cifpcl.OpenFile(sstream, FileType.READ);
            IWave T21 = cifpcl.ReadWave("FID1_Twice");
            ICurve LTT = cifpcl.ReadCurve("LTT");
            ICurve SWBUCKET = cifpcl.ReadCurve("SWBUCKET");
            ICurve ILWBUCKET = cifpcl.ReadCurve("ILWBUCKET");
            for (int i = 0; i < T21.numlev; i++)
            {
                // Copies 30 samples starting at i*30, which assumes FID1_Twice holds exactly 30
                // samples per level to match the axis.
                System.Array.Copy(T21.values, i * t2stamp.Length, tdist, 0, t2stamp.Length);
                // SWBUCKET uses the widest window, 0 to 10000000. ILWBUCKET starts at 10 and LTT
                // stops at 10, so the two partial windows meet at 10. The read curves are
                // overwritten in place and need at least numlev values each.
                SWBUCKET.values[i] = T2test.GetT2SubCount_Area(t2stamp, tdist, 0F, 10000000F);
                ILWBUCKET.values[i] = T2test.GetT2SubCount_Area(t2stamp, tdist, 10F, 10000000F);
                LTT.values[i] = T2test.GetT2SubCount_Area(t2stamp, tdist, 0F, 10F);
            }
            // Each rename comes before its write, so results go out under the _1 names.
            SWBUCKET.name = "SWBUCKET_1";
            cifpcl.WriteCurve(SWBUCKET);
            LTT.name = "LTT_1";
            cifpcl.WriteCurve(LTT);
            ILWBUCKET.name = "ILWBUCKET_1";
            cifpcl.WriteCurve(ILWBUCKET);
            cifpcl.CloseFile();
            MessageBox.Show("update complete");
        }

        /// <summary>
        /// Releases the component container when called with disposing true, then lets the base
        /// form dispose itself.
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
        /// Places seven fixed-size buttons in columns at x 24, 191 and 379 and wires each to its
        /// Click handler. SuspendLayout and ResumeLayout(false) batch the layout changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(24, 21);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(123, 52);
            this.button1.TabIndex = 0;
            this.button1.Text = "测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(24, 98);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(123, 52);
            this.button2.TabIndex = 1;
            this.button2.Text = "测试";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(24, 182);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(123, 52);
            this.button3.TabIndex = 2;
            this.button3.Text = "渗透率";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(191, 21);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(123, 52);
            this.button4.TabIndex = 3;
            this.button4.Text = "PORE对比";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(191, 98);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(123, 52);
            this.button5.TabIndex = 4;
            this.button5.Text = "测试";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(191, 182);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(123, 52);
            this.button6.TabIndex = 5;
            this.button6.Text = "FFT滤波";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(379, 21);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(123, 52);
            this.button7.TabIndex = 6;
            this.button7.Text = "T2分区";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // T2AnalysisTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 262);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "T2AnalysisTest";
            this.Text = "T2分析测试";
            this.ResumeLayout(false);
        }
    }
}
