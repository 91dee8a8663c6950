/*
 * Edits one depth interval of a segmented parameter set in place. The dialog loads the twenty
 * parameters of the segment that holds the chosen top depth, and on OK splices a segment carrying
 * the spinner values into FlanFacePar. b_OK_Click first finds the segments holding the top and the
 * bottom. It then inserts, copies or removes entries in the parallel lists, depending on how the
 * interval meets the existing boundaries. ModifyLayerBoundary then rebuilds both depth lists so
 * that they again hold one entry per parameter entry. SegStart and SegEnd are shared by all these
 * steps, and OK is enabled only after the spinners have been loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Dialog that edits the parameters of one depth interval in FlanFacePar, as RPC_Par does for
    /// ParanFacePar. Its depth lists and twenty parameter lists are parallel, with one entry per
    /// segment, and OK writes straight into the object passed in.
    /// </summary>
    public class OGWA_Par : Form
    {
        /// <summary>
        /// Held by reference, so b_OK_Click edits its lists in place, while Cancel closes without
        /// touching it.
        /// </summary>
        public FlanFacePar _FlanFacePar;
        /// <summary>
        /// The interval being edited. It is set by the constructor, rewritten by GetSelectType on
        /// an out-of-range selection and by b_OK_Click from the spinners, and then read by
        /// ModifyLayerBoundary as the two new boundaries.
        /// </summary>
        float SegStart;
        float SegEnd;

        // The names of the twenty per-segment lists, in the order of ParList and of the spins.
        static readonly string[] ParName = { "T2HWL", "T2XMn", "T2XMx", "T2YMn", "T2YMx", "T1Gas", "T1Oil", "T1Water", "T2Gas", "T2Oil",
            "T2Water", "T2LTeMn", "T2LTeMx", "T2STeMn", "T2STeMx", "T2IntW", "VisOil", "VisWater", "T2HyMn", "T2HyMx" };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button b_cancel;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_End;
        private System.Windows.Forms.Label label_Start;
        private System.Windows.Forms.NumericUpDown num_End;
        private System.Windows.Forms.NumericUpDown num_Start;
        private System.Windows.Forms.Button b_GetValue;
        private System.Windows.Forms.GroupBox groupBox_Par;
        /// <summary>
        /// Index k of num_Par and label_Par matches index k of ParName and of ParList, so spinners
        /// and lists are paired by position alone.
        /// </summary>
        private System.Windows.Forms.NumericUpDown[] num_Par;
        private System.Windows.Forms.Label[] label_Par;

        public OGWA_Par(FlanFacePar flanfacepar, float segstart, float segend)
        {
            InitializeComponent();
            _FlanFacePar = flanfacepar;
            SegStart = segstart;
            SegEnd = segend;
            // These assignments fire the ValueChanged handlers, disabling OK until DisplayView
            // re-enables it. NumericUpDown throws for a depth outside -10000 to 20000.
            num_Start.Value = (decimal)SegStart;
            num_End.Value = (decimal)SegEnd;
            // May rewrite SegStart, SegEnd and the depth spinners if the interval passed in lies
            // outside the segments.
            int index = GetSelectType();
            DisplayView(_FlanFacePar, index);
        }

        /// <summary>
        /// The twenty per-segment parameter lists, in ParName order.
        /// </summary>
        private List<float>[] ParList(FlanFacePar flanfacepar)
        {
            // The array holds the list objects themselves, so Insert, RemoveAt and element writes
            // made through it change flanfacepar. The order must match ParName, or spinners and
            // lists pair up wrongly.
            return new List<float>[] { flanfacepar.T2HWL, flanfacepar.T2XMn, flanfacepar.T2XMx, flanfacepar.T2YMn, flanfacepar.T2YMx,
                flanfacepar.T1Gas, flanfacepar.T1Oil, flanfacepar.T1Water, flanfacepar.T2Gas, flanfacepar.T2Oil, flanfacepar.T2Water,
                flanfacepar.T2LTeMn, flanfacepar.T2LTeMx, flanfacepar.T2STeMn, flanfacepar.T2STeMx, flanfacepar.T2IntW,
                flanfacepar.VisOil, flanfacepar.VisWater, flanfacepar.T2HyMn, flanfacepar.T2HyMx };
        }

        /// <summary>
        /// Returns the segment holding the start depth. A selection outside the whole range falls
        /// back to the first segment and rewrites the spinners.
        /// </summary>
        private int GetSelectType()
        {
            // Only the overall top and bottom are checked, with a 0.001 tolerance. For example,
            // with segments 100-110 and 110-120, an end of 120.0005 passes but 120.002 triggers
            // the fallback.
            if (SegEnd > _FlanFacePar.BotDepSeg.Last() + 0.001 || SegStart < _FlanFacePar.TopDepSeg[0] - 0.001)
            {
                MessageBox.Show("The chosen interval is outside the segments");
                // Setting the spinners fires their ValueChanged handlers and disables OK; the
                // caller's DisplayView call re-enables it.
                num_Start.Value = (decimal)_FlanFacePar.TopDepSeg[0];
                num_End.Value = (decimal)_FlanFacePar.BotDepSeg[0];
                SegStart = _FlanFacePar.TopDepSeg[0];
                SegEnd = _FlanFacePar.BotDepSeg[0];
            }
            // Bounds are inclusive and the last match wins, so a boundary depth picks the lower
            // segment; 0 if none holds it.
            int SegStartIndex = 0;
            for (int i = 0; i < _FlanFacePar.TopDepSeg.Count; i++)
            {
                // Example: with segments 100-110 and 110-120, a start of 110 matches both, and
                // index 1 is returned.
                if (SegStart >= _FlanFacePar.TopDepSeg[i] && SegStart <= _FlanFacePar.BotDepSeg[i]) { SegStartIndex = i; }
            }
            return SegStartIndex;
        }

        /// <summary>
        /// index must be valid in all twenty parameter lists.
        /// </summary>
        private void DisplayView(FlanFacePar flanfacepar, int index)
        {
            List<float>[] par = ParList(flanfacepar);
            for (int k = 0; k < par.Length; k++)
            {
                // NumericUpDown throws if a stored value lies outside -200000 to 200000, the range
                // set in InitializeComponent.
                num_Par[k].Value = (decimal)par[k][index];
            }
            b_OK.Enabled = true;
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            // The spinner values replace the stored interval here, and ModifyLayerBoundary inserts
            // them as boundaries.
            SegStart = (float)num_Start.Value;
            SegEnd = (float)num_End.Value;
            //待解释段
            int SegStartIndex = -1;
            // Example: for segments 0-10 and 10-20, a start of 10 scores 0 for both, so the later
            // one, index 1, is kept. With no match the index stays -1.
            for (int i = 0; i < _FlanFacePar.TopDepSeg.Count; i++)
            {
                // 0 inside the segment, twice the overshoot outside it; the last match is kept.
                if (Math.Abs(SegStart - _FlanFacePar.TopDepSeg[i]) + Math.Abs(SegStart - _FlanFacePar.BotDepSeg[i]) - Math.Abs(_FlanFacePar.BotDepSeg[i] - _FlanFacePar.TopDepSeg[i]) <= 0.001)
                    SegStartIndex = i;
            }
            // Same test for the bottom depth, so an end of 10 on those segments also resolves to
            // index 1.
            int SegEndIndex = -1;
            for (int i = 0; i < _FlanFacePar.TopDepSeg.Count; i++)
            {
                if (Math.Abs(SegEnd - _FlanFacePar.TopDepSeg[i]) + Math.Abs(SegEnd - _FlanFacePar.BotDepSeg[i]) - Math.Abs(_FlanFacePar.BotDepSeg[i] - _FlanFacePar.TopDepSeg[i]) <= 0.001)
                    SegEndIndex = i;
            }
            //所选目标解释段之间存在一个或多个解释段，删除
            if (SegEndIndex - SegStartIndex > 1)
            {
                // Example: segments 0-10, 10-20, 20-30 and 30-40 with the interval 5 to 35 give
                // indexes 0 and 3. The end segment's top becomes 10 and the two middle segments
                // are removed, leaving 0-10 and 10-40. The new values go between those two, and
                // the depth removals leave only top 0 and bottom 40, from which
                // ModifyLayerBoundary builds 0-5, 5-35 and 35-40.
                _FlanFacePar.TopDepSeg[SegEndIndex] = _FlanFacePar.BotDepSeg[SegStartIndex];
                // Each removal shifts the later entries up, so the same index SegStartIndex + 1 is
                // removed SegEndIndex - SegStartIndex - 1 times.
                for (int i = 0; i < SegEndIndex - SegStartIndex - 1; i++)
                {
                    RemoveAt(_FlanFacePar, SegStartIndex + 1);
                }
                Insert(_FlanFacePar, SegStartIndex + 1);
                ChangeValue(_FlanFacePar, SegStartIndex + 1);
                // After these removals the bottoms number two fewer than the parameter entries.
                // The two boundaries SegStart and SegEnd, added by ModifyLayerBoundary, make up
                // the difference.
                _FlanFacePar.BotDepSeg.RemoveAt(SegStartIndex);
                _FlanFacePar.TopDepSeg.RemoveAt(SegStartIndex + 1);
            }
            //所选目标解释段落在一个解释段内
            if (SegEndIndex - SegStartIndex == 1)
            {
                // Example: segments 0-10 and 10-20 with the interval 5 to 15 give indexes 0 and 1.
                // The new values go between the old ones, the shared boundary 10 leaves both depth
                // lists, and ModifyLayerBoundary builds 0-5, 5-15 and 15-20.
                Insert(_FlanFacePar, SegEndIndex);
                _FlanFacePar.TopDepSeg.RemoveAt(SegEndIndex);
                _FlanFacePar.BotDepSeg.RemoveAt(SegStartIndex);
            }
            //所选目标解释段落在一个解释段的上下界内
            if (SegEndIndex == SegStartIndex)
            {
                // An interval equal to the segment adds or changes no parameter entries, and
                // ModifyLayerBoundary then drops both depths as already present.
                if (Math.Abs(SegStart - _FlanFacePar.TopDepSeg[SegStartIndex]) < 0.001 && Math.Abs(SegEnd - _FlanFacePar.BotDepSeg[SegStartIndex]) < 0.001)
                {
                }
                else if (Math.Abs(SegStart - _FlanFacePar.TopDepSeg[SegStartIndex]) >= 0.001 && Math.Abs(SegEnd - _FlanFacePar.BotDepSeg[SegStartIndex]) < 0.001)
                {
                    // The lower part gets the new values; the upper part keeps the old ones.
                    Insert(_FlanFacePar, SegEndIndex + 1);
                }
                else if (Math.Abs(SegStart - _FlanFacePar.TopDepSeg[SegStartIndex]) < 0.001 && Math.Abs(SegEnd - _FlanFacePar.BotDepSeg[SegStartIndex]) >= 0.001)
                {
                    // Here the start is on the top and the end lies inside, so the new values come
                    // first and the old ones follow. For example, 100-110 edited as 100-104
                    // becomes 100-104 with the new values and 104-110 with the old ones.
                    Insert(_FlanFacePar, SegEndIndex);
                }
                else
                {
                    // The segment splits in three: old values above and below, the new ones between.
                    Insert(_FlanFacePar, SegEndIndex + 1);
                    // The old values at SegEndIndex are left in place by the insert at SegEndIndex
                    // + 1. For example, 100-110 edited as 102-106 becomes 100-102 old, 102-106 new
                    // and 106-110 old.
                    InsertCopy(_FlanFacePar, SegEndIndex + 2, SegEndIndex);
                }
            }
            // Must run last, because the branches above leave the depth lists out of step with the
            // parameter lists.
            ModifyLayerBoundary(_FlanFacePar);
            this.Close();
        }

        /// <summary>
        /// Rebuilds both depth lists from the first top, every bottom and the two new depths, with
        /// a depth that lands on an existing boundary dropped once.
        /// </summary>
        private void ModifyLayerBoundary(FlanFacePar flanfacepar)
        {
            List<float> Dep = new List<float>();
            // Only the first top is used, so every later top is taken to equal the bottom before
            // it.
            Dep.Add(flanfacepar.TopDepSeg[0]);
            for (int i = 0; i < flanfacepar.BotDepSeg.Count; i++)
            {
                Dep.Add(flanfacepar.BotDepSeg[i]);
            }
            Dep.Add(SegStart);
            Dep.Add(SegEnd);
            Dep.Sort();
            // Each pass drops one of the last pair of neighbours closer than 0.001, if there is
            // one. Two passes cover SegStart and SegEnd both landing on existing boundaries; for
            // example, 0, 5, 10, 10, 20 loses one 10.
            for (int pass = 0; pass < 2; pass++)
            {
                int index = -1;
                for (int i = 0; i < Dep.Count - 1; i++)
                {
                    if (Math.Abs(Dep[i] - Dep[i + 1]) < 0.001) index = i;
                }
                if (index >= 0) Dep.RemoveAt(index);
            }
            flanfacepar.BotDepSeg = new List<float>();
            flanfacepar.TopDepSeg = new List<float>();
            // Consecutive depths become segments, so n depths give n - 1 segments, each with its
            // bottom equal to the next top.
            for (int i = 0; i < Dep.Count - 1; i++)
            {
                flanfacepar.TopDepSeg.Add(Dep[i]);
                flanfacepar.BotDepSeg.Add(Dep[i + 1]);
            }
        }

        private void ChangeValue(FlanFacePar flanfacepar, int i)
        {
            // Overwrites entry i of every list with the spinner values, leaving the list lengths
            // unchanged.
            List<float>[] par = ParList(flanfacepar);
            for (int k = 0; k < par.Length; k++)
            {
                par[k][i] = (float)num_Par[k].Value;
            }
        }

        /// <summary>
        /// Touches only the parameter lists; the depth lists are left for ModifyLayerBoundary to
        /// rebuild.
        /// </summary>
        private void Insert(FlanFacePar flanfacepar, int id)
        {
            // Each insert shifts the entry previously at id, and all later ones, down by one.
            List<float>[] par = ParList(flanfacepar);
            for (int k = 0; k < par.Length; k++)
            {
                par[k].Insert(id, (float)num_Par[k].Value);
            }
        }

        /// <summary>
        /// Inserts at id a copy of the parameters of segment from.
        /// </summary>
        private void InsertCopy(FlanFacePar flanfacepar, int id, int from)
        {
            foreach (List<float> list in ParList(flanfacepar))
            {
                // Since from is below id wherever this is called, inserting at id leaves the
                // copied entry at from where it was.
                list.Insert(id, list[from]);
            }
        }

        /// <summary>
        /// Unlike Insert, removes from all the parallel lists, depths included.
        /// </summary>
        private void RemoveAt(FlanFacePar flanfacepar, int id)
        {
            // Every list loses its entry at id, so all of them keep the same length.
            flanfacepar.TopDepSeg.RemoveAt(id);
            flanfacepar.BotDepSeg.RemoveAt(id);
            foreach (List<float> list in ParList(flanfacepar))
            {
                list.RemoveAt(id);
            }
        }

        /// <summary>
        /// Any edit of the interval disables OK until parameters are reloaded with b_GetValue.
        /// </summary>
        private void num_Start_ValueChanged(object sender, EventArgs e)
        {
            b_OK.Enabled = false;
        }

        private void num_End_ValueChanged(object sender, EventArgs e)
        {
            b_OK.Enabled = false;
        }

        /// <summary>
        /// Reloads using SegStart and SegEnd as they are stored, then re-enables OK through
        /// DisplayView.
        /// </summary>
        private void b_GetValue_Click(object sender, EventArgs e)
        {
            int index = GetSelectType();
            DisplayView(_FlanFacePar, index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the decimal(int[]) constructor, the fourth element holds the scale in bits 16-23 and
        /// the sign in bit 31. So 65536 gives 0.1, 131072 gives 0.01 and -2147483648 negates,
        /// giving depth steps of 0.1 within -10000 to 20000 and parameter steps of 0.01 within
        /// ±200000. Spinner k goes in column k / 5 and row k % 5, so k = 7 sits at x 207, y 82.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.b_cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.b_GetValue = new System.Windows.Forms.Button();
            this.label_End = new System.Windows.Forms.Label();
            this.label_Start = new System.Windows.Forms.Label();
            this.num_End = new System.Windows.Forms.NumericUpDown();
            this.num_Start = new System.Windows.Forms.NumericUpDown();
            this.groupBox_Par = new System.Windows.Forms.GroupBox();
            this.num_Par = new System.Windows.Forms.NumericUpDown[ParName.Length];
            this.label_Par = new System.Windows.Forms.Label[ParName.Length];
            this.panel_Bottom.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.groupBox_Par.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.b_cancel);
            this.panel_Bottom.Controls.Add(this.b_OK);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(560, 40);
            this.panel_Bottom.TabIndex = 2;
            // 
            // b_cancel
            // 
            this.b_cancel.Location = new System.Drawing.Point(473, 5);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 32);
            this.b_cancel.TabIndex = 1;
            this.b_cancel.Text = "Cancel";
            this.b_cancel.UseVisualStyleBackColor = true;
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // b_OK
            // 
            this.b_OK.Location = new System.Drawing.Point(378, 5);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 32);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.b_GetValue);
            this.panel_Top.Controls.Add(this.label_End);
            this.panel_Top.Controls.Add(this.label_Start);
            this.panel_Top.Controls.Add(this.num_End);
            this.panel_Top.Controls.Add(this.num_Start);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(560, 44);
            this.panel_Top.TabIndex = 3;
            // 
            // b_GetValue
            // 
            this.b_GetValue.Location = new System.Drawing.Point(420, 12);
            this.b_GetValue.Name = "b_GetValue";
            this.b_GetValue.Size = new System.Drawing.Size(78, 24);
            this.b_GetValue.TabIndex = 10;
            this.b_GetValue.Text = "Load";
            this.b_GetValue.UseVisualStyleBackColor = true;
            this.b_GetValue.Click += new System.EventHandler(this.b_GetValue_Click);
            // 
            // label_End
            // 
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(200, 16);
            this.label_End.Name = "label_End";
            this.label_End.Text = "Bottom";
            // 
            // label_Start
            // 
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(6, 16);
            this.label_Start.Name = "label_Start";
            this.label_Start.Text = "Top";
            // 
            // num_End
            // 
            this.num_End.DecimalPlaces = 3;
            this.num_End.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_End.Location = new System.Drawing.Point(290, 14);
            this.num_End.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.num_End.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.num_End.Name = "num_End";
            this.num_End.Size = new System.Drawing.Size(90, 21);
            this.num_End.TabIndex = 7;
            this.num_End.ValueChanged += new System.EventHandler(this.num_End_ValueChanged);
            // 
            // num_Start
            // 
            this.num_Start.DecimalPlaces = 3;
            this.num_Start.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_Start.Location = new System.Drawing.Point(90, 14);
            this.num_Start.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.num_Start.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.num_Start.Name = "num_Start";
            this.num_Start.Size = new System.Drawing.Size(90, 21);
            this.num_Start.TabIndex = 6;
            this.num_Start.ValueChanged += new System.EventHandler(this.num_Start_ValueChanged);
            // 
            // groupBox_Par: the twenty spins in four columns of five, each with its label
            // 
            for (int k = 0; k < ParName.Length; k++)
            {
                this.label_Par[k] = new System.Windows.Forms.Label();
                this.label_Par[k].AutoSize = true;
                this.label_Par[k].Location = new System.Drawing.Point(10 + 137 * (k / 5), 24 + 30 * (k % 5));
                this.label_Par[k].Name = "label_" + ParName[k];
                this.label_Par[k].Text = ParName[k];
                this.num_Par[k] = new System.Windows.Forms.NumericUpDown();
                this.num_Par[k].DecimalPlaces = 2;
                this.num_Par[k].Increment = new decimal(new int[] { 1, 0, 0, 131072 });
                this.num_Par[k].Location = new System.Drawing.Point(70 + 137 * (k / 5), 22 + 30 * (k % 5));
                this.num_Par[k].Maximum = new decimal(new int[] { 200000, 0, 0, 0 });
                this.num_Par[k].Minimum = new decimal(new int[] { 200000, 0, 0, -2147483648 });
                this.num_Par[k].Name = "num_" + ParName[k];
                this.num_Par[k].Size = new System.Drawing.Size(62, 21);
                this.num_Par[k].TabIndex = 20 + k;
                this.groupBox_Par.Controls.Add(this.label_Par[k]);
                this.groupBox_Par.Controls.Add(this.num_Par[k]);
            }
            this.groupBox_Par.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Par.Name = "groupBox_Par";
            this.groupBox_Par.TabIndex = 1;
            this.groupBox_Par.TabStop = false;
            this.groupBox_Par.Text = "Segment parameters";
            // 
            // OGWA_Par
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 264);
            this.Controls.Add(this.groupBox_Par);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OGWA_Par";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Segment";
            this.TopMost = true;
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.groupBox_Par.ResumeLayout(false);
            this.groupBox_Par.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
