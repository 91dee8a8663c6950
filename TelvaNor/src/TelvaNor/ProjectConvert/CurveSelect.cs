/*
 * Lets the user map array curves of a project data file onto fixed echo groups, and writes those
 * curves back trimmed to a chosen number of samples per level. The constructor reads every
 * multi-sample curve named in the ProjectConverterResult, records each one's stored sample count
 * and fills five combo boxes with the same list. Picking an item copies that count into the
 * matching sample text box. SaveEchoPara, called directly or through GetEchoPara, reopens the file
 * and fills mPara with names, wait and echo times, sample counts and depth framing. It then writes
 * each selected curve back under its group name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;

namespace TelvaNor.ProjectConvert
{
    /// <summary>
    /// Panel that lists the array curves of the project's data file, lets the user pick a T2 curve
    /// and up to four extra echo curves, and writes them back trimmed under standard names while
    /// filling mPara.
    /// </summary>
    public class CurveSelect : UserControl
    {
        /// <summary>
        /// Taken from the result's EchoPara in the constructor, rebuilt on each SaveEchoPara call
        /// and handed out by GetEchoPara.
        /// </summary>
        Bravitix.LoggingDataIO.StandEchoCurve mPara;
        /// <summary>
        /// Supplies the data file name and the parallel CurveList and CurveSamplesList arrays that
        /// DisplayControl filters.
        /// </summary>
        ProjectConverterResult mProjectResult;
        /// <summary>
        /// Keeps the SelectedIndexChanged handlers from running while the combo boxes are filled
        /// during construction.
        /// </summary>
        bool IsProcessEvent = false;
        /// <summary>
        /// Names of the curves offered in every combo box, in the order they appear in the project
        /// result; rebuilt by DisplayControl.
        /// </summary>
        List<string> CurveList;
        /// <summary>
        /// Kept parallel to CurveList, so a combo box index also indexes this list.
        /// </summary>
        List<int> CurveSamples;//各曲线的采样数目

        /// <summary>
        /// Disposed in Dispose; InitializeComponent never assigns it, so it stays null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboT2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWaitT2;
        private System.Windows.Forms.TextBox txtEchoT2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEchoDiff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtWaitDiff;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboBVI;
        private System.Windows.Forms.TextBox txtEchoT2BVI;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtWaitT2BVI;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboClay;
        private System.Windows.Forms.TextBox txtEchoT2Clay;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtWaitT2Clay;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboBVD;
        private System.Windows.Forms.TextBox txtEchoQ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWaitQ;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboQ;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkT2;
        private System.Windows.Forms.CheckBox chkDiff;
        private System.Windows.Forms.CheckBox chkT2BVI;
        private System.Windows.Forms.CheckBox chkT2Clay;
        private System.Windows.Forms.CheckBox chkQ;
        private System.Windows.Forms.TextBox txtQSamples;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtBVDSamples;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtClaySamples;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtBVISamples;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtT2Samples;
        private System.Windows.Forms.Label label17;

        /// <summary>
        /// InitializeComponent has to run first so that the combo boxes exist before DisplayControl
        /// fills them.
        /// </summary>
        public CurveSelect(ProjectConverterResult _ProjectResult)
        {
            InitializeComponent();
            IsProcessEvent = false;
            CurveList = new List<string>();
            CurveSamples = new List<int>();

            mProjectResult = _ProjectResult;
            mPara = _ProjectResult.EchoPara;

            // Opens the data file named by the result; any exception from the reader propagates
            // out of the constructor, because nothing here catches it.
            DisplayControl();
            // Enabled only after DisplayControl, so filling the lists does not write to the sample
            // text boxes.
            IsProcessEvent = true;
        }

        /// <summary>
        /// Rebuilds CurveList and CurveSamples from the project result and refills all five combo
        /// boxes. The count kept per curve is the one ReadWave reports, not the one in
        /// CurveSamplesList. Example: CurveSamplesList {1, 64, 1, 32} keeps entries 1 and 3, so
        /// CurveList gets two names and CurveSamples gets their two counts as read from the file.
        /// </summary>
        private void DisplayControl() 
        {
            CurveList.Clear();
            CurveSamples.Clear();
            Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater op = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
            op.OpenFile(mProjectResult.DataFileName, "r");
            // The same i indexes CurveList and CurveSamplesList, so both arrays must be at least
            // CurveList.Length long.
            for (int i = 0; i < mProjectResult.CurveList.Length; i++)
            {
                // Only curves with more than one sample per depth level are offered. Single-value
                // curves never appear in the combo boxes.
                if (mProjectResult.CurveSamplesList[i] > 1)
                {
                    CurveList.Add(mProjectResult.CurveList[i]);
                    IWave wav = op.ReadWave(mProjectResult.CurveList[i]);
                    CurveSamples.Add(wav.samples);
                }
            }

            // Clearing before adding keeps a repeat call from doubling the items.
            cboT2.Items.Clear();
            cboBVI.Items.Clear();
            cboClay.Items.Clear();
            cboBVD.Items.Clear();
            cboQ.Items.Clear();
            // Every combo box gets the same items in CurveList order, which keeps SelectedIndex
            // valid for CurveSamples.
            for (int i = 0; i < CurveList.Count; i++)
            {
                cboT2.Items.Add(CurveList[i]);
                cboBVI.Items.Add(CurveList[i]);
                cboClay.Items.Add(CurveList[i]);
                cboBVD.Items.Add(CurveList[i]);
                cboQ.Items.Add(CurveList[i]);
            }

            op.CloseFile();
        }


        /// <summary>
        /// Returns true only when every selected curve was read, trimmed and written. Any parse or
        /// file error is shown in a message box and gives false, with mPara left holding whatever
        /// slots were filled before the error.
        /// </summary>
        public bool SaveEchoPara()
        {
            bool result = false;
            // The T2 curve is required. This returns before the data file is opened.
            if (cboT2.SelectedIndex < 0)
            {
                MessageBox.Show("T2曲线为必选");
                return false;
            }
            try
            {
                Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater op = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
                op.OpenFile(mProjectResult.DataFileName, "r");
                
                // Slot 0 is always T2. Each checked group takes the next free slot, so Name, Te,
                // Tw and NoE are packed in check order and NoG counts the filled slots. Five
                // groups at most, so six slots are enough.
                mPara.Name = new string[6];
                mPara.Te = new float[6];
                mPara.Tw = new float[6];
                mPara.NoE = new int[6];
                mPara.NoG = 1;

                mPara.Name[0] = "T2";
                // Wait time goes in Tw and echo time in Te. float.Parse uses the current culture,
                // so a decimal separator that does not match it throws.
                mPara.Tw[0] = float.Parse(txtWaitT2.Text.Trim());
                mPara.Te[0] = float.Parse(txtEchoT2.Text.Trim());
                // SelectedIndex was checked above, so SelectedItem is not null here.
                IWave mWav = op.ReadWave(cboT2.SelectedItem.ToString());
                // The requested count is capped at the curve's stored count, so the copy below
                // never reads into the next level. For example, 80 requested with 64 stored gives
                // 64. Text that is not a number throws and ends the whole save.
                int samples = Math.Min(int.Parse(txtT2Samples.Text.Trim()), mWav.samples);
                // Level count, depth range and spacing come only from the T2 curve.
                mPara.NumLev = mWav.numlev;
                mPara.topDep = mWav.topdep;
                mPara.botDep = mWav.botdep;
                mPara.rLev = mWav.spacing;
                mPara.NoE[0] = samples;

                // Values are stored level by level, each level holding mWav.samples values. The
                // first `samples` of each level are kept. For example, with 3 levels, 64 stored
                // and 50 kept, tempVals has 150 entries, and level 1 is read from offset 64 and
                // written at offset 50.
                float[] tempVals = new float[samples * mWav.numlev];
                for (int i = 0; i < mWav.numlev; i++)
                {
                    Array.Copy(mWav.values, i * mWav.samples, tempVals, i * samples, samples);
                }
                // NoG is still 1 here, so the curve is written back as "T2".
                mWav.name = mPara.Name[mPara.NoG - 1];
                mWav.values = tempVals;
                // samples must match the new values layout before WriteWave.
                mWav.samples = samples;
                op.WriteWave(mWav);



                // Each optional group repeats the T2 steps: it raises NoG, fills slot NoG - 1,
                // caps the sample count, trims each level and writes under the group name. Its
                // level count comes from its own curve, not from NumLev. Example: with only
                // chkT2BVI and chkQ checked, T2BVI fills slot 1, Q fills slot 2 and NoG ends at 3.
                if (chkT2BVI.Checked == true)
                {
                    mPara.NoG++;
                    mPara.Tw[mPara.NoG - 1] = float.Parse(txtWaitT2BVI.Text.Trim());
                    mPara.Te[mPara.NoG - 1] = float.Parse(txtEchoT2BVI.Text.Trim());
                    mPara.Name[mPara.NoG - 1] = "T2BVI";

                    // If the combo box read here has no selection, SelectedItem is null, ToString
                    // throws and the save ends in the catch block.
                    IWave mWav1 = op.ReadWave(cboClay.SelectedItem.ToString());
                    int samples1 = Math.Min(int.Parse(txtClaySamples.Text.Trim()), mWav1.samples);
                    // NoE holds the capped count, not the number typed in the text box.
                    mPara.NoE[mPara.NoG - 1] = samples1;
                    tempVals = new float[samples1 * mWav1.numlev];
                    for (int i = 0; i < mWav1.numlev; i++)
                    {
                        Array.Copy(mWav1.values, i * mWav1.samples, tempVals, i * samples1, samples1);
                    }
                    mWav1.name = mPara.Name[mPara.NoG - 1];
                    mWav1.values = tempVals;
                    mWav1.samples = samples1;
                    op.WriteWave(mWav1);
                }
                if (chkT2Clay.Checked == true)
                {
                    mPara.NoG++;
                    mPara.Tw[mPara.NoG - 1] = float.Parse(txtWaitT2Clay.Text.Trim());
                    mPara.Te[mPara.NoG - 1] = float.Parse(txtEchoT2Clay.Text.Trim());
                    mPara.Name[mPara.NoG - 1] = "T2Clay";

                    IWave mWav1 = op.ReadWave(cboBVD.SelectedItem.ToString());
                    int samples1 = Math.Min(int.Parse(txtBVDSamples.Text.Trim()), mWav1.samples);
                    mPara.NoE[mPara.NoG - 1] = samples1;
                    tempVals = new float[samples1 * mWav1.numlev];
                    for (int i = 0; i < mWav1.numlev; i++)
                    {
                        Array.Copy(mWav1.values, i * mWav1.samples, tempVals, i * samples1, samples1);
                    }
                    mWav1.name = mPara.Name[mPara.NoG - 1];
                    mWav1.values = tempVals;
                    mWav1.samples = samples1;
                    op.WriteWave(mWav1);
                }
                if (chkDiff.Checked == true)
                {
                    mPara.NoG++;
                    mPara.Tw[mPara.NoG - 1] = float.Parse(txtWaitDiff.Text.Trim());
                    mPara.Te[mPara.NoG - 1] = float.Parse(txtEchoDiff.Text.Trim());
                    mPara.Name[mPara.NoG - 1] = "TDiff";
                    IWave mWav1 = op.ReadWave(cboBVI.SelectedItem.ToString());
                    int samples1 = Math.Min(int.Parse(txtBVISamples.Text.Trim()), mWav1.samples);
                    mPara.NoE[mPara.NoG - 1] = samples1;
                    // IoClay is the slot index of this group, so it shifts with how many earlier
                    // boxes are checked.
                    mPara.IoClay = mPara.NoG - 1;
                    tempVals = new float[samples1 * mWav1.numlev];
                    for (int i = 0; i < mWav1.numlev; i++)
                    {
                        Array.Copy(mWav1.values, i * mWav1.samples, tempVals, i * samples1, samples1);
                    }
                    mWav1.name = mPara.Name[mPara.NoG - 1];
                    mWav1.values = tempVals;
                    mWav1.samples = samples1;
                    op.WriteWave(mWav1);
                }
                if (chkQ.Checked == true)
                {
                    mPara.NoG++;
                    mPara.Tw[mPara.NoG - 1] = float.Parse(txtWaitQ.Text.Trim());
                    mPara.Te[mPara.NoG - 1] = float.Parse(txtEchoQ.Text.Trim());
                    mPara.Name[mPara.NoG - 1] = "Q";
                    IWave mWav1 = op.ReadWave(cboQ.SelectedItem.ToString());
                    int samples1 = Math.Min(int.Parse(txtQSamples.Text.Trim()), mWav1.samples);
                    mPara.NoE[mPara.NoG - 1] = samples1;
                    // IoDiff is the slot index of this group, so it shifts with how many earlier
                    // boxes are checked.
                    mPara.IoDiff = mPara.NoG - 1;
                    tempVals = new float[samples1 * mWav1.numlev];
                    for (int i = 0; i < mWav1.numlev; i++)
                    {
                        Array.Copy(mWav1.values, i * mWav1.samples, tempVals, i * samples1, samples1);
                    }
                    mWav1.name = mPara.Name[mPara.NoG - 1];
                    mWav1.values = tempVals;
                    mWav1.samples = samples1;
                    op.WriteWave(mWav1);
                }
                // result becomes true only after every write and the close have returned.
                op.CloseFile();
                result = true;
            }
            catch (Exception e)
            {
                // Exception.ToString includes the type, message and stack trace, so the message
                // box shows all of them.
                MessageBox.Show(e.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Because it saves before returning, each call re-reads the data file and writes the
        /// selected curves again.
        /// </summary>
        public Bravitix.LoggingDataIO.StandEchoCurve GetEchoPara()
        {
            // mPara is returned even when the save fails or stops at the T2 check.
            SaveEchoPara();
            return mPara;
        }

        /// <summary>
        /// Wired to cboT2 in InitializeComponent. It overwrites whatever count the user typed with
        /// the selected curve's stored count, which SaveEchoPara later uses as the upper cap.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsProcessEvent == true)
            {
                // The index can be used directly because every combo box lists CurveList in the
                // same order as CurveSamples.
                txtT2Samples.Text = CurveSamples[cboT2.SelectedIndex].ToString();
            }
        }

        /// <summary>
        /// Same rule as the cboT2 handler, applied to cboBVI and txtBVISamples; the three handlers
        /// below do the same for their own combo box and text box.
        /// </summary>
        private void cboBVI_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsProcessEvent == true)
            {
                txtBVISamples.Text = CurveSamples[cboBVI.SelectedIndex].ToString();
            }

        }

        private void cboClay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsProcessEvent == true)
            { txtClaySamples.Text = CurveSamples[cboClay.SelectedIndex].ToString(); }
        }

        private void cboBVD_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsProcessEvent == true)
            { txtBVDSamples.Text = CurveSamples[cboBVD.SelectedIndex].ToString(); }
        }

        private void cboQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsProcessEvent == true)
            { txtQSamples.Text = CurveSamples[cboQ.SelectedIndex].ToString(); }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class dispose the control and its
        /// child controls.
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
        /// Creates the controls, applies their text and layout from the CurveSelect resources and
        /// hooks the five SelectedIndexChanged handlers. All five combo boxes use DropDownList, so
        /// SelectedItem is either one of the listed curve names or null.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurveSelect));
            this.label1 = new System.Windows.Forms.Label();
            this.cboT2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWaitT2 = new System.Windows.Forms.TextBox();
            this.txtEchoT2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEchoDiff = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWaitDiff = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboBVI = new System.Windows.Forms.ComboBox();
            this.txtEchoT2BVI = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtWaitT2BVI = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboClay = new System.Windows.Forms.ComboBox();
            this.txtEchoT2Clay = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtWaitT2Clay = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboBVD = new System.Windows.Forms.ComboBox();
            this.txtEchoQ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtWaitQ = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboQ = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkT2 = new System.Windows.Forms.CheckBox();
            this.chkDiff = new System.Windows.Forms.CheckBox();
            this.chkT2BVI = new System.Windows.Forms.CheckBox();
            this.chkT2Clay = new System.Windows.Forms.CheckBox();
            this.chkQ = new System.Windows.Forms.CheckBox();
            this.txtQSamples = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBVDSamples = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtClaySamples = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBVISamples = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtT2Samples = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboT2
            // 
            resources.ApplyResources(this.cboT2, "cboT2");
            this.cboT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboT2.FormattingEnabled = true;
            this.cboT2.Name = "cboT2";
            this.cboT2.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtWaitT2
            // 
            resources.ApplyResources(this.txtWaitT2, "txtWaitT2");
            this.txtWaitT2.Name = "txtWaitT2";
            // 
            // txtEchoT2
            // 
            resources.ApplyResources(this.txtEchoT2, "txtEchoT2");
            this.txtEchoT2.Name = "txtEchoT2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtEchoDiff
            // 
            resources.ApplyResources(this.txtEchoDiff, "txtEchoDiff");
            this.txtEchoDiff.Name = "txtEchoDiff";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtWaitDiff
            // 
            resources.ApplyResources(this.txtWaitDiff, "txtWaitDiff");
            this.txtWaitDiff.Name = "txtWaitDiff";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cboBVI
            // 
            resources.ApplyResources(this.cboBVI, "cboBVI");
            this.cboBVI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBVI.FormattingEnabled = true;
            this.cboBVI.Name = "cboBVI";
            this.cboBVI.SelectedIndexChanged += new System.EventHandler(this.cboBVI_SelectedIndexChanged);
            // 
            // txtEchoT2BVI
            // 
            resources.ApplyResources(this.txtEchoT2BVI, "txtEchoT2BVI");
            this.txtEchoT2BVI.Name = "txtEchoT2BVI";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtWaitT2BVI
            // 
            resources.ApplyResources(this.txtWaitT2BVI, "txtWaitT2BVI");
            this.txtWaitT2BVI.Name = "txtWaitT2BVI";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cboClay
            // 
            resources.ApplyResources(this.cboClay, "cboClay");
            this.cboClay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClay.FormattingEnabled = true;
            this.cboClay.Name = "cboClay";
            this.cboClay.SelectedIndexChanged += new System.EventHandler(this.cboClay_SelectedIndexChanged);
            // 
            // txtEchoT2Clay
            // 
            resources.ApplyResources(this.txtEchoT2Clay, "txtEchoT2Clay");
            this.txtEchoT2Clay.Name = "txtEchoT2Clay";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtWaitT2Clay
            // 
            resources.ApplyResources(this.txtWaitT2Clay, "txtWaitT2Clay");
            this.txtWaitT2Clay.Name = "txtWaitT2Clay";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cboBVD
            // 
            resources.ApplyResources(this.cboBVD, "cboBVD");
            this.cboBVD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBVD.FormattingEnabled = true;
            this.cboBVD.Name = "cboBVD";
            this.cboBVD.SelectedIndexChanged += new System.EventHandler(this.cboBVD_SelectedIndexChanged);
            // 
            // txtEchoQ
            // 
            resources.ApplyResources(this.txtEchoQ, "txtEchoQ");
            this.txtEchoQ.Name = "txtEchoQ";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtWaitQ
            // 
            resources.ApplyResources(this.txtWaitQ, "txtWaitQ");
            this.txtWaitQ.Name = "txtWaitQ";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cboQ
            // 
            resources.ApplyResources(this.cboQ, "cboQ");
            this.cboQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQ.FormattingEnabled = true;
            this.cboQ.Name = "cboQ";
            this.cboQ.SelectedIndexChanged += new System.EventHandler(this.cboQ_SelectedIndexChanged);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // chkT2
            // 
            resources.ApplyResources(this.chkT2, "chkT2");
            this.chkT2.Checked = true;
            this.chkT2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkT2.Name = "chkT2";
            this.chkT2.UseVisualStyleBackColor = true;
            // 
            // chkDiff
            // 
            resources.ApplyResources(this.chkDiff, "chkDiff");
            this.chkDiff.Name = "chkDiff";
            this.chkDiff.UseVisualStyleBackColor = true;
            // 
            // chkT2BVI
            // 
            resources.ApplyResources(this.chkT2BVI, "chkT2BVI");
            this.chkT2BVI.Name = "chkT2BVI";
            this.chkT2BVI.UseVisualStyleBackColor = true;
            // 
            // chkT2Clay
            // 
            resources.ApplyResources(this.chkT2Clay, "chkT2Clay");
            this.chkT2Clay.Name = "chkT2Clay";
            this.chkT2Clay.UseVisualStyleBackColor = true;
            // 
            // chkQ
            // 
            resources.ApplyResources(this.chkQ, "chkQ");
            this.chkQ.Name = "chkQ";
            this.chkQ.UseVisualStyleBackColor = true;
            // 
            // txtQSamples
            // 
            resources.ApplyResources(this.txtQSamples, "txtQSamples");
            this.txtQSamples.Name = "txtQSamples";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtBVDSamples
            // 
            resources.ApplyResources(this.txtBVDSamples, "txtBVDSamples");
            this.txtBVDSamples.Name = "txtBVDSamples";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtClaySamples
            // 
            resources.ApplyResources(this.txtClaySamples, "txtClaySamples");
            this.txtClaySamples.Name = "txtClaySamples";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtBVISamples
            // 
            resources.ApplyResources(this.txtBVISamples, "txtBVISamples");
            this.txtBVISamples.Name = "txtBVISamples";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtT2Samples
            // 
            resources.ApplyResources(this.txtT2Samples, "txtT2Samples");
            this.txtT2Samples.Name = "txtT2Samples";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // CurveSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtQSamples);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtBVDSamples);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtClaySamples);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtBVISamples);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtT2Samples);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.chkQ);
            this.Controls.Add(this.chkT2Clay);
            this.Controls.Add(this.chkT2BVI);
            this.Controls.Add(this.chkDiff);
            this.Controls.Add(this.chkT2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.txtEchoQ);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtWaitQ);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cboQ);
            this.Controls.Add(this.txtEchoT2Clay);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtWaitT2Clay);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cboBVD);
            this.Controls.Add(this.txtEchoT2BVI);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtWaitT2BVI);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboClay);
            this.Controls.Add(this.txtEchoDiff);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtWaitDiff);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboBVI);
            this.Controls.Add(this.txtEchoT2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWaitT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboT2);
            this.Controls.Add(this.label1);
            this.Name = "CurveSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
