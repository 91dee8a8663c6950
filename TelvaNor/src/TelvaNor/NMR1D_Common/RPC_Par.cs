/*
 * Lets the user pick a depth interval, edit ten parameters for it, and splice that interval into a
 * ParanFacePar segment table. The constructor and b_GetValue use GetSelectType to find the segment
 * holding the start depth, and DisplayView loads that segment's values. DisplayView is the only
 * place that enables OK, and editing either depth spinner disables it again. On OK, b_OK_Click
 * finds the segments holding both depths and reshapes the parameter lists with Insert, InsertCopy,
 * RemoveValue, RemoveAt and ChangeValue. ModifyLayerBoundary then rebuilds the depth lists, so
 * after every branch the parameter list length must equal the rebuilt segment count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Dialog that edits the parameters of one depth interval in ParanFacePar. Its depth lists and
    /// ten parameter lists are parallel, with one entry per segment, and OK writes straight into
    /// the object passed in.
    /// </summary>
    public class RPC_Par : Form
    {
        /// <summary>
        /// The object being edited; b_OK_Click changes its lists in place, so the caller sees the
        /// edit through its own reference. The parameterless constructor leaves it null, so it must
        /// be set before b_GetValue or OK is used.
        /// </summary>
        public ParanFacePar _ParanFacePar;
        /// <summary>
        /// The current selection. The constructor, GetSelectType, b_GetValue_Click and b_OK_Click
        /// write it, and ModifyLayerBoundary reads it as the two new boundaries.
        /// </summary>
        float SegStart;
        float SegEnd;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button b_cancel;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_End;
        private System.Windows.Forms.Label label_Start;
        private System.Windows.Forms.NumericUpDown num_End;
        private System.Windows.Forms.NumericUpDown num_Start;
        private System.Windows.Forms.Panel panel_Fill;
        private System.Windows.Forms.GroupBox groupBox_Par;
        private System.Windows.Forms.NumericUpDown num_T2CC;
        private System.Windows.Forms.NumericUpDown num_T2C;
        private System.Windows.Forms.NumericUpDown num_VCLIFA_;
        private System.Windows.Forms.NumericUpDown num_CLC;
        private System.Windows.Forms.Label label_T2CC;
        private System.Windows.Forms.Label label_T2C;
        private System.Windows.Forms.Label label_VCLIFA;
        private System.Windows.Forms.Label label_CLC;
        private System.Windows.Forms.GroupBox groupBox_KTIM;
        private System.Windows.Forms.NumericUpDown num_KTIMC;
        private System.Windows.Forms.NumericUpDown num_KTIMB;
        private System.Windows.Forms.NumericUpDown num_KTIMA;
        private System.Windows.Forms.Label label_KTIMC;
        private System.Windows.Forms.Label label_KTIMB;
        private System.Windows.Forms.Label label_KTIMA;
        private System.Windows.Forms.GroupBox groupBox_KSDR;
        private System.Windows.Forms.NumericUpDown num_KSDRC;
        private System.Windows.Forms.NumericUpDown num_KSDRB;
        private System.Windows.Forms.NumericUpDown num_KSDRA;
        private System.Windows.Forms.Label label_KSDRC;
        private System.Windows.Forms.Label label_KSDRB;
        private System.Windows.Forms.Label label_KSDRA;
        private System.Windows.Forms.Button b_GetValue;

        public RPC_Par()
        {
            InitializeComponent();
            SetControlValueType();
        }

        /// <summary>
        /// Sets the font only on the form and its direct children, which are the three panels;
        /// deeper controls are not touched by the loop.
        /// </summary>
        private void SetControlValueType()
        {
            this.Font = new System.Drawing.Font("宋体", 9F);

            foreach (Control control in this.Controls)
            {
                control.Font = this.Font;
            }
        }
        public RPC_Par(ParanFacePar paranfacepar, float segstart, float segend)
        {
            InitializeComponent();
            // Kept by reference, so OK edits the caller's object directly and no result is copied
            // back.
            _ParanFacePar = paranfacepar;
            SegStart = segstart;
            SegEnd = segend;
            // These assignments fire the ValueChanged handlers, disabling OK until DisplayView
            // re-enables it. NumericUpDown throws for a depth outside 0 to 100000.
            num_Start.Value = (decimal)SegStart;
            num_End.Value = (decimal)SegEnd;
            // May replace SegStart and SegEnd with the first segment's bounds if the passed
            // interval lies outside the table.
            int index = GetSelectType();
            DisplayView(_ParanFacePar, index);
        }

        /// <summary>
        /// Every branch returns the segment holding the start depth, so the values loaded are
        /// always that segment's.
        /// </summary>
        private int GetSelectType()
        {
            // Throws if the segment lists are empty. A selection outside the whole range, with
            // 0.001 tolerance, falls back to the first segment and rewrites the spinners.
            if (SegEnd > _ParanFacePar.BotDepSeg.Last() + 0.001 || SegStart < _ParanFacePar.TopDepSeg[0] - 0.001)
            {
                MessageBox.Show("所选目标解释段不对");
                // Setting these spinners fires ValueChanged and disables OK; the DisplayView call
                // that follows GetSelectType turns it back on.
                num_Start.Value = (decimal)_ParanFacePar.TopDepSeg[0];
                num_End.Value = (decimal)_ParanFacePar.BotDepSeg[0];
                SegStart = _ParanFacePar.TopDepSeg[0];
                SegEnd = _ParanFacePar.BotDepSeg[0];
            }
            // Bounds are inclusive and the last match wins, so a boundary depth picks the lower
            // segment; 0 if none holds it.
            int SegStartIndex = 0;
            for (int i = 0; i < _ParanFacePar.TopDepSeg.Count; i++)
            {
                // With segments 0-10 and 10-20, depth 10 matches both, and i=1 is kept.
                if (SegStart >= _ParanFacePar.TopDepSeg[i] && SegStart <= _ParanFacePar.BotDepSeg[i]) { SegStartIndex = i; }
            }
            int SegEndIndex = 0;
            for (int i = 0; i < _ParanFacePar.TopDepSeg.Count; i++)
            {
                if (SegEnd >= _ParanFacePar.TopDepSeg[i] && SegEnd <= _ParanFacePar.BotDepSeg[i]) { SegEndIndex = i; }
            }
            //所选目标解释段之间存在一个或多个解释段
            if (SegEndIndex - SegStartIndex > 1)
            {
                return SegStartIndex;
            }
            //所选目标解释段落在一个解释段内
            else if (SegEndIndex - SegStartIndex == 1)
            {
                return SegStartIndex;
            }
            //所选目标解释段落在一个解释段的上下界内
            else if (SegEndIndex == SegStartIndex)
            {
                return SegStartIndex;
            }
            // Reached only when the end depth lies in an earlier segment than the start depth.
            return 0;
        }

        /// <summary>
        /// index must be valid in all ten parameter lists.
        /// </summary>
        private void DisplayView(ParanFacePar paranfacepar, int index)
        {
            // Each cast assigns a float to a NumericUpDown whose Minimum is 0 and Maximum is
            // 100000, so a parameter outside that range throws here. The pairing of controls to
            // lists, such as num_CLC to HINDEX, must match ChangeValue and Insert.
            num_CLC.Value = (decimal)paranfacepar.HINDEX[index];
            num_VCLIFA_.Value = (decimal)paranfacepar.SBVIFA[index];
            num_T2C.Value = (decimal)paranfacepar.T2C[index];
            num_T2CC.Value = (decimal)paranfacepar.T2CC[index];
            num_KSDRA.Value = (decimal)paranfacepar.KSDRA[index];
            num_KSDRB.Value = (decimal)paranfacepar.KSDRB[index];
            num_KSDRC.Value = (decimal)paranfacepar.KSDRC[index];
            num_KTIMA.Value = (decimal)paranfacepar.KTIMA[index];
            num_KTIMB.Value = (decimal)paranfacepar.KTIMB[index];
            num_KTIMC.Value = (decimal)paranfacepar.KTIMC[index];
            // The only line that enables OK, so OK is usable only after some segment's values have
            // been shown for the current depths.
            b_OK.Enabled = true;
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            // Closes without touching _ParanFacePar, so nothing edited in the spinners is kept.
            this.Close();
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            // The spinners hold the interval to apply. Because OK is enabled only after a load,
            // they match the last interval loaded, including any reset made by GetSelectType.
            SegStart = (float)num_Start.Value;
            SegEnd = (float)num_End.Value;
            //待解释段
            int SegStartIndex = -1;
            for (int i = 0; i < _ParanFacePar.TopDepSeg.Count; i++)
            {
                // Distance to both ends minus the segment length is 0 inside the segment and twice
                // the overshoot outside it. With top 100 and bottom 110, depth 105 gives 5+5-10=0
                // and depth 111 gives 11+1-10=2. The last match is kept, so a depth on a shared
                // boundary goes to the lower segment; -1 means no segment holds it.
                if (Math.Abs(SegStart - _ParanFacePar.TopDepSeg[i]) + Math.Abs(SegStart - _ParanFacePar.BotDepSeg[i]) - Math.Abs(_ParanFacePar.BotDepSeg[i] - _ParanFacePar.TopDepSeg[i]) <= 0.001)
                    SegStartIndex = i;
            }
            int SegEndIndex = -1;
            for (int i = 0; i < _ParanFacePar.TopDepSeg.Count; i++)
            {
                if (Math.Abs(SegEnd - _ParanFacePar.TopDepSeg[i]) + Math.Abs(SegEnd - _ParanFacePar.BotDepSeg[i]) - Math.Abs(_ParanFacePar.BotDepSeg[i] - _ParanFacePar.TopDepSeg[i]) <= 0.001)
                    SegEndIndex = i;
            }
            // A span over two or more segments that starts at its first segment's top, or ends at
            // its last segment's bottom, leaves that segment no part, so its values are dropped
            // after the two branches below.
            bool noTopPart = SegEndIndex > SegStartIndex && Math.Abs(SegStart - _ParanFacePar.TopDepSeg[SegStartIndex]) < 0.001;
            bool noBotPart = SegEndIndex > SegStartIndex && Math.Abs(SegEnd - _ParanFacePar.BotDepSeg[SegEndIndex]) < 0.001;
            //所选目标解释段之间存在一个或多个解释段，删除
            if (SegEndIndex - SegStartIndex > 1)
            {
                _ParanFacePar.TopDepSeg[SegEndIndex] = _ParanFacePar.BotDepSeg[SegStartIndex];
                // Removing at the same index works because the list shifts up after each removal;
                // every segment strictly between the start and end segments goes.
                for (int i = 0; i < SegEndIndex - SegStartIndex - 1; i++)
                {
                    RemoveAt(_ParanFacePar, SegStartIndex + 1);
                }
                // Segments 0-10, 10-20, 20-30 and 30-40 with start 5 and end 35: the loop leaves
                // the segments with values p0 and p3, and this adds the new values between them.
                // Removing bottom 10 leaves bottoms [40], and the rebuild from 0,5,35,40 gives
                // 0-5, 5-35 and 35-40 with p0, new and p3.
                Insert(_ParanFacePar, SegStartIndex + 1);
                // Writes the same spinner values that Insert just placed at this index.
                ChangeValue(_ParanFacePar, SegStartIndex + 1);
                // Drops the start segment's old bottom so only SegStart and SegEnd split the
                // merged span when the depths are rebuilt from the bottoms.
                _ParanFacePar.BotDepSeg.RemoveAt(SegStartIndex);
                _ParanFacePar.TopDepSeg.RemoveAt(SegStartIndex + 1);
            }
            //所选目标解释段落在一个解释段内
            if (SegEndIndex - SegStartIndex == 1)
            {
                // Segments 0-10 and 10-20 with start 5 and end 15: the new entry goes between the
                // two, boundary 10 is removed, and the rebuild yields 0-5, 5-15, 15-20 carrying
                // old, new, old values.
                Insert(_ParanFacePar, SegEndIndex);
                _ParanFacePar.TopDepSeg.RemoveAt(SegEndIndex);
                _ParanFacePar.BotDepSeg.RemoveAt(SegStartIndex);
            }
            // Both branches above leave the start segment's values, the new ones and the end
            // segment's values side by side.
            if (noBotPart) RemoveValue(_ParanFacePar, SegStartIndex + 2);
            // Runs after the +2 removal so that index SegStartIndex still holds the start
            // segment's values. In the other order, the end segment's values would shift to +1 and
            // the +2 removal would hit the wrong entry. In the 0-40 example, a start of 0 makes
            // the rebuild 0-35 and 35-40, so p0 must go.
            if (noTopPart) RemoveValue(_ParanFacePar, SegStartIndex);
            //所选目标解释段落在一个解释段的上下界内
            if (SegEndIndex == SegStartIndex)
            {
                // The interval matches the whole segment, so both new depths duplicate existing
                // boundaries, the rebuild keeps the segment count, and only the values change in
                // place.
                if (Math.Abs(SegStart - _ParanFacePar.TopDepSeg[SegStartIndex]) < 0.001 && Math.Abs(SegEnd - _ParanFacePar.BotDepSeg[SegStartIndex]) < 0.001)
                {
                    ChangeValue(_ParanFacePar, SegStartIndex);
                }
                else if (Math.Abs(SegStart - _ParanFacePar.TopDepSeg[SegStartIndex]) >= 0.001 && Math.Abs(SegEnd - _ParanFacePar.BotDepSeg[SegStartIndex]) < 0.001)
                {
                    // Start inside and end on the bottom: segment 0-10 with start 4 becomes 0-4
                    // (old values) and 4-10 (new values).
                    Insert(_ParanFacePar, SegEndIndex + 1);
                }
                else if (Math.Abs(SegStart - _ParanFacePar.TopDepSeg[SegStartIndex]) < 0.001 && Math.Abs(SegEnd - _ParanFacePar.BotDepSeg[SegStartIndex]) >= 0.001)
                {
                    // Start on the top and end inside: segment 0-10 with end 6 becomes 0-6 (new
                    // values) and 6-10 (old values), so the new entry goes before the old one.
                    Insert(_ParanFacePar, SegEndIndex);
                }
                else
                {
                    // Both depths inside: segment 0-10 with start 3 and end 7 becomes 0-3, 3-7 and
                    // 7-10. The new values go after the old entry, and a copy of the old entry
                    // follows them for the bottom part.
                    Insert(_ParanFacePar, SegEndIndex + 1);
                    InsertCopy(_ParanFacePar, SegEndIndex + 2, SegEndIndex);
                }
            }
            // Every branch reaches this rebuild, which adds SegStart and SegEnd as boundaries and
            // recreates both depth lists.
            ModifyLayerBoundary(_ParanFacePar);
            // Closes the form without setting DialogResult; the result lives only in the changed
            // _ParanFacePar.
            this.Close();
        }
        /// <summary>
        /// Rebuilds both depth lists from scratch, so each branch of b_OK_Click must leave the
        /// parameter lists with one entry per resulting segment. Only the first top and every
        /// bottom are read, so segments are taken as contiguous. Boundaries 0,10,20 with start 10
        /// and end 15 sort to 0,10,10,15,20; one 10 is dropped, giving 0-10, 10-15, 15-20.
        /// </summary>
        private void ModifyLayerBoundary(ParanFacePar paranfacepar)
        {
            List<float> Dep = new List<float>();
            // This first top is the only top read; every other boundary comes from a bottom.
            Dep.Add(paranfacepar.TopDepSeg[0]);
            for (int i = 0; i < paranfacepar.BotDepSeg.Count; i++)
            {
                Dep.Add(paranfacepar.BotDepSeg[i]);
            }
            Dep.Add(SegStart);
            Dep.Add(SegEnd);
            Dep.Sort();
            int index = -1;
            // Each pass drops only the last near-coincident pair found. There are two passes, one
            // for each new depth that may land on an existing boundary.
            for (int i = 0; i < Dep.Count - 1; i++)
            {
                // Uses the same 0.001 tolerance as the segment searches, so a depth treated as on
                // a boundary there is merged here.
                if (Math.Abs(Dep[i] - Dep[i + 1]) < 0.001) index = i;
            }
            if (index < 0)
            { }
            else
            {
                Dep.RemoveAt(index);
            }

            index = -1;
            for (int i = 0; i < Dep.Count - 1; i++)
            {
                if (Math.Abs(Dep[i] - Dep[i + 1]) < 0.001) index = i;
            }
            if (index < 0)
            { }
            else
            {
                Dep.RemoveAt(index);
            }
            // New list instances replace the old ones, so references to the previous TopDepSeg or
            // BotDepSeg held elsewhere stop tracking this object.
            paranfacepar.BotDepSeg = new List<float>();
            paranfacepar.TopDepSeg = new List<float>();
            // Consecutive sorted depths become top/bottom pairs, so N depths give N-1 segments.
            // For 0,5,35,40 that is three segments, which must equal the parameter list length
            // left by b_OK_Click.
            for (int i = 0; i < Dep.Count - 1; i++)
            {
                paranfacepar.TopDepSeg.Add(Dep[i]);
                paranfacepar.BotDepSeg.Add(Dep[i + 1]);
            }
        }
        /// <summary>
        /// Overwrites entry i in place, so i must already exist in all ten lists and the segment
        /// count does not change.
        /// </summary>
        private void ChangeValue(ParanFacePar paranfacepar, int i)
        {
            paranfacepar.HINDEX[i] = (float)num_CLC.Value;
            paranfacepar.SBVIFA[i] = (float)num_VCLIFA_.Value;
            paranfacepar.T2C[i] = (float)num_T2C.Value;
            paranfacepar.T2CC[i] = (float)num_T2CC.Value;
            paranfacepar.KSDRA[i] = (float)num_KSDRA.Value;
            paranfacepar.KSDRB[i] = (float)num_KSDRB.Value;
            paranfacepar.KSDRC[i] = (float)num_KSDRC.Value;
            paranfacepar.KTIMA[i] = (float)num_KTIMA.Value;
            paranfacepar.KTIMB[i] = (float)num_KTIMB.Value;
            paranfacepar.KTIMC[i] = (float)num_KTIMC.Value;
        }
        /// <summary>
        /// Touches only the parameter lists; the depth lists are left for ModifyLayerBoundary to
        /// rebuild.
        /// </summary>
        private void Insert(ParanFacePar paranfacepar, int id)
        {
            // Each spinner's decimal value is cast to float, so the stored value is the float
            // nearest to what the spinner shows.
            paranfacepar.HINDEX.Insert(id, (float)num_CLC.Value);
            paranfacepar.SBVIFA.Insert(id, (float)num_VCLIFA_.Value);
            paranfacepar.T2C.Insert(id, (float)num_T2C.Value);
            paranfacepar.T2CC.Insert(id, (float)num_T2CC.Value);
            paranfacepar.KSDRA.Insert(id, (float)num_KSDRA.Value);
            paranfacepar.KSDRB.Insert(id, (float)num_KSDRB.Value);
            paranfacepar.KSDRC.Insert(id, (float)num_KSDRC.Value);
            paranfacepar.KTIMA.Insert(id, (float)num_KTIMA.Value);
            paranfacepar.KTIMB.Insert(id, (float)num_KTIMB.Value);
            paranfacepar.KTIMC.Insert(id, (float)num_KTIMC.Value);
        }

        /// <summary>
        /// Inserts a copy of the entry at from, so a split segment keeps its values below the new part.
        /// </summary>
        private void InsertCopy(ParanFacePar paranfacepar, int id, int from)
        {
            // Each list reads its own entry at from before inserting into that same list, so the
            // copy is right as long as from is below id, as in the call from b_OK_Click.
            paranfacepar.HINDEX.Insert(id, paranfacepar.HINDEX[from]);
            paranfacepar.SBVIFA.Insert(id, paranfacepar.SBVIFA[from]);
            paranfacepar.T2C.Insert(id, paranfacepar.T2C[from]);
            paranfacepar.T2CC.Insert(id, paranfacepar.T2CC[from]);
            paranfacepar.KSDRA.Insert(id, paranfacepar.KSDRA[from]);
            paranfacepar.KSDRB.Insert(id, paranfacepar.KSDRB[from]);
            paranfacepar.KSDRC.Insert(id, paranfacepar.KSDRC[from]);
            paranfacepar.KTIMA.Insert(id, paranfacepar.KTIMA[from]);
            paranfacepar.KTIMB.Insert(id, paranfacepar.KTIMB[from]);
            paranfacepar.KTIMC.Insert(id, paranfacepar.KTIMC[from]);
        }
        /// <summary>
        /// Removes the entry at id from the parameter lists only, as Insert adds to them only.
        /// </summary>
        private void RemoveValue(ParanFacePar paranfacepar, int id)
        {
            paranfacepar.HINDEX.RemoveAt(id);
            paranfacepar.SBVIFA.RemoveAt(id);
            paranfacepar.T2C.RemoveAt(id);
            paranfacepar.T2CC.RemoveAt(id);
            paranfacepar.KSDRA.RemoveAt(id);
            paranfacepar.KSDRB.RemoveAt(id);
            paranfacepar.KSDRC.RemoveAt(id);
            paranfacepar.KTIMA.RemoveAt(id);
            paranfacepar.KTIMB.RemoveAt(id);
            paranfacepar.KTIMC.RemoveAt(id);
        }
        /// <summary>
        /// Unlike Insert, removes from all twelve parallel lists, depths included.
        /// </summary>
        private void RemoveAt(ParanFacePar paranfacepar, int id)
        {
            paranfacepar.TopDepSeg.RemoveAt(id);
            paranfacepar.BotDepSeg.RemoveAt(id);
            paranfacepar.HINDEX.RemoveAt(id);
            paranfacepar.SBVIFA.RemoveAt(id);
            paranfacepar.T2C.RemoveAt(id);
            paranfacepar.T2CC.RemoveAt(id);
            paranfacepar.KSDRA.RemoveAt(id);
            paranfacepar.KSDRB.RemoveAt(id);
            paranfacepar.KSDRC.RemoveAt(id);
            paranfacepar.KTIMA.RemoveAt(id);
            paranfacepar.KTIMB.RemoveAt(id);
            paranfacepar.KTIMC.RemoveAt(id);
        }

        /// <summary>
        /// Any edit of the interval disables OK until parameters are reloaded with b_GetValue.
        /// </summary>
        private void num_Start_ValueChanged(object sender, EventArgs e)
        {
            b_OK.Enabled = false;
        }

        /// <summary>
        /// Same rule as the start spinner: the end depth changed, so OK stays off until values are
        /// reloaded.
        /// </summary>
        private void num_End_ValueChanged(object sender, EventArgs e)
        {
            b_OK.Enabled = false;
        }

        private void b_GetValue_Click(object sender, EventArgs e)
        {
            // Takes the depths typed by the user. GetSelectType may reset them to the first
            // segment, and DisplayView then shows that segment's values and re-enables OK.
            SegStart = (float)num_Start.Value;
            SegEnd = (float)num_End.Value;
            int index = GetSelectType();
            DisplayView(_ParanFacePar, index);
        }

        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does any work here.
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
        /// Every NumericUpDown here keeps the default Minimum of 0 with a Maximum of 100000, which
        /// sets the range for depths in the constructor and for the values DisplayView loads.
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
            this.panel_Fill = new System.Windows.Forms.Panel();
            this.groupBox_Par = new System.Windows.Forms.GroupBox();
            this.num_T2CC = new System.Windows.Forms.NumericUpDown();
            this.num_T2C = new System.Windows.Forms.NumericUpDown();
            this.num_VCLIFA_ = new System.Windows.Forms.NumericUpDown();
            this.num_CLC = new System.Windows.Forms.NumericUpDown();
            this.label_T2CC = new System.Windows.Forms.Label();
            this.label_T2C = new System.Windows.Forms.Label();
            this.label_VCLIFA = new System.Windows.Forms.Label();
            this.label_CLC = new System.Windows.Forms.Label();
            this.groupBox_KTIM = new System.Windows.Forms.GroupBox();
            this.num_KTIMC = new System.Windows.Forms.NumericUpDown();
            this.num_KTIMB = new System.Windows.Forms.NumericUpDown();
            this.num_KTIMA = new System.Windows.Forms.NumericUpDown();
            this.label_KTIMC = new System.Windows.Forms.Label();
            this.label_KTIMB = new System.Windows.Forms.Label();
            this.label_KTIMA = new System.Windows.Forms.Label();
            this.groupBox_KSDR = new System.Windows.Forms.GroupBox();
            this.num_KSDRC = new System.Windows.Forms.NumericUpDown();
            this.num_KSDRB = new System.Windows.Forms.NumericUpDown();
            this.num_KSDRA = new System.Windows.Forms.NumericUpDown();
            this.label_KSDRC = new System.Windows.Forms.Label();
            this.label_KSDRB = new System.Windows.Forms.Label();
            this.label_KSDRA = new System.Windows.Forms.Label();
            this.panel_Bottom.SuspendLayout();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_End)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Start)).BeginInit();
            this.panel_Fill.SuspendLayout();
            this.groupBox_Par.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_T2CC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_T2C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VCLIFA_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CLC)).BeginInit();
            this.groupBox_KTIM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMA)).BeginInit();
            this.groupBox_KSDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRA)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.b_cancel);
            this.panel_Bottom.Controls.Add(this.b_OK);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 306);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(495, 40);
            this.panel_Bottom.TabIndex = 2;
            // 
            // b_cancel
            // 
            this.b_cancel.Location = new System.Drawing.Point(408, 5);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 32);
            this.b_cancel.TabIndex = 1;
            this.b_cancel.Text = "";
            this.b_cancel.UseVisualStyleBackColor = true;
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // b_OK
            // 
            this.b_OK.Location = new System.Drawing.Point(313, 5);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 32);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "";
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
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(495, 44);
            this.panel_Top.TabIndex = 3;
            // 
            // b_GetValue
            // 
            this.b_GetValue.Location = new System.Drawing.Point(374, 12);
            this.b_GetValue.Name = "b_GetValue";
            this.b_GetValue.Size = new System.Drawing.Size(78, 24);
            this.b_GetValue.TabIndex = 10;
            this.b_GetValue.Text = "";
            this.b_GetValue.UseVisualStyleBackColor = true;
            this.b_GetValue.Click += new System.EventHandler(this.b_GetValue_Click);
            // 
            // label_End
            // 
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(185, 16);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(70, 15);
            this.label_End.TabIndex = 9;
            this.label_End.Text = "";
            // 
            // label_Start
            // 
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(6, 15);
            this.label_Start.Name = "label_Start";
            this.label_Start.Size = new System.Drawing.Size(73, 15);
            this.label_Start.TabIndex = 8;
            this.label_Start.Text = "";
            // 
            // num_End
            // 
            this.num_End.DecimalPlaces = 3;
            this.num_End.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_End.Location = new System.Drawing.Point(281, 14);
            this.num_End.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_End.Name = "num_End";
            this.num_End.Size = new System.Drawing.Size(80, 21);
            this.num_End.TabIndex = 7;
            this.num_End.ValueChanged += new System.EventHandler(this.num_End_ValueChanged);
            // 
            // num_Start
            // 
            this.num_Start.DecimalPlaces = 3;
            this.num_Start.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_Start.Location = new System.Drawing.Point(100, 12);
            this.num_Start.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_Start.Name = "num_Start";
            this.num_Start.Size = new System.Drawing.Size(80, 21);
            this.num_Start.TabIndex = 6;
            this.num_Start.ValueChanged += new System.EventHandler(this.num_Start_ValueChanged);
            // 
            // panel_Fill
            // 
            this.panel_Fill.Controls.Add(this.groupBox_Par);
            this.panel_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Fill.Location = new System.Drawing.Point(0, 44);
            this.panel_Fill.Name = "panel_Fill";
            this.panel_Fill.Size = new System.Drawing.Size(495, 262);
            this.panel_Fill.TabIndex = 4;
            // 
            // groupBox_Par
            // 
            this.groupBox_Par.Controls.Add(this.num_T2CC);
            this.groupBox_Par.Controls.Add(this.num_T2C);
            this.groupBox_Par.Controls.Add(this.num_VCLIFA_);
            this.groupBox_Par.Controls.Add(this.num_CLC);
            this.groupBox_Par.Controls.Add(this.label_T2CC);
            this.groupBox_Par.Controls.Add(this.label_T2C);
            this.groupBox_Par.Controls.Add(this.label_VCLIFA);
            this.groupBox_Par.Controls.Add(this.label_CLC);
            this.groupBox_Par.Controls.Add(this.groupBox_KTIM);
            this.groupBox_Par.Controls.Add(this.groupBox_KSDR);
            this.groupBox_Par.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Par.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Par.Name = "groupBox_Par";
            this.groupBox_Par.Size = new System.Drawing.Size(495, 262);
            this.groupBox_Par.TabIndex = 1;
            this.groupBox_Par.TabStop = false;
            this.groupBox_Par.Text = "";
            // 
            // num_T2CC
            // 
            this.num_T2CC.DecimalPlaces = 1;
            this.num_T2CC.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_T2CC.Location = new System.Drawing.Point(366, 75);
            this.num_T2CC.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_T2CC.Name = "num_T2CC";
            this.num_T2CC.Size = new System.Drawing.Size(98, 21);
            this.num_T2CC.TabIndex = 39;
            // 
            // num_T2C
            // 
            this.num_T2C.DecimalPlaces = 1;
            this.num_T2C.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_T2C.Location = new System.Drawing.Point(103, 77);
            this.num_T2C.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_T2C.Name = "num_T2C";
            this.num_T2C.Size = new System.Drawing.Size(98, 21);
            this.num_T2C.TabIndex = 38;
            // 
            // num_VCLIFA_
            // 
            this.num_VCLIFA_.DecimalPlaces = 3;
            this.num_VCLIFA_.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.num_VCLIFA_.Location = new System.Drawing.Point(366, 29);
            this.num_VCLIFA_.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_VCLIFA_.Name = "num_VCLIFA_";
            this.num_VCLIFA_.Size = new System.Drawing.Size(98, 21);
            this.num_VCLIFA_.TabIndex = 37;
            // 
            // num_CLC
            // 
            this.num_CLC.DecimalPlaces = 2;
            this.num_CLC.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.num_CLC.Location = new System.Drawing.Point(103, 31);
            this.num_CLC.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_CLC.Name = "num_CLC";
            this.num_CLC.Size = new System.Drawing.Size(98, 21);
            this.num_CLC.TabIndex = 36;
            // 
            // label_T2CC
            // 
            this.label_T2CC.AutoSize = true;
            this.label_T2CC.Location = new System.Drawing.Point(278, 77);
            this.label_T2CC.Name = "label_T2CC";
            this.label_T2CC.Size = new System.Drawing.Size(40, 15);
            this.label_T2CC.TabIndex = 35;
            this.label_T2CC.Text = "";
            // 
            // label_T2C
            // 
            this.label_T2C.AutoSize = true;
            this.label_T2C.Location = new System.Drawing.Point(31, 77);
            this.label_T2C.Name = "label_T2C";
            this.label_T2C.Size = new System.Drawing.Size(32, 15);
            this.label_T2C.TabIndex = 34;
            this.label_T2C.Text = "";
            // 
            // label_VCLIFA
            // 
            this.label_VCLIFA.AutoSize = true;
            this.label_VCLIFA.Location = new System.Drawing.Point(278, 31);
            this.label_VCLIFA.Name = "label_VCLIFA";
            this.label_VCLIFA.Size = new System.Drawing.Size(35, 15);
            this.label_VCLIFA.TabIndex = 33;
            this.label_VCLIFA.Text = "";
            // 
            // label_CLC
            // 
            this.label_CLC.AutoSize = true;
            this.label_CLC.Location = new System.Drawing.Point(31, 31);
            this.label_CLC.Name = "label_CLC";
            this.label_CLC.Size = new System.Drawing.Size(22, 15);
            this.label_CLC.TabIndex = 32;
            this.label_CLC.Text = "";
            // 
            // groupBox_KTIM
            // 
            this.groupBox_KTIM.Controls.Add(this.num_KTIMC);
            this.groupBox_KTIM.Controls.Add(this.num_KTIMB);
            this.groupBox_KTIM.Controls.Add(this.num_KTIMA);
            this.groupBox_KTIM.Controls.Add(this.label_KTIMC);
            this.groupBox_KTIM.Controls.Add(this.label_KTIMB);
            this.groupBox_KTIM.Controls.Add(this.label_KTIMA);
            this.groupBox_KTIM.Location = new System.Drawing.Point(16, 127);
            this.groupBox_KTIM.Name = "groupBox_KTIM";
            this.groupBox_KTIM.Size = new System.Drawing.Size(206, 126);
            this.groupBox_KTIM.TabIndex = 22;
            this.groupBox_KTIM.TabStop = false;
            this.groupBox_KTIM.Text = "";
            // 
            // num_KTIMC
            // 
            this.num_KTIMC.DecimalPlaces = 2;
            this.num_KTIMC.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_KTIMC.Location = new System.Drawing.Point(103, 78);
            this.num_KTIMC.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KTIMC.Name = "num_KTIMC";
            this.num_KTIMC.Size = new System.Drawing.Size(82, 21);
            this.num_KTIMC.TabIndex = 36;
            // 
            // num_KTIMB
            // 
            this.num_KTIMB.DecimalPlaces = 2;
            this.num_KTIMB.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_KTIMB.Location = new System.Drawing.Point(103, 48);
            this.num_KTIMB.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KTIMB.Name = "num_KTIMB";
            this.num_KTIMB.Size = new System.Drawing.Size(82, 21);
            this.num_KTIMB.TabIndex = 35;
            // 
            // num_KTIMA
            // 
            this.num_KTIMA.DecimalPlaces = 2;
            this.num_KTIMA.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_KTIMA.Location = new System.Drawing.Point(103, 18);
            this.num_KTIMA.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KTIMA.Name = "num_KTIMA";
            this.num_KTIMA.Size = new System.Drawing.Size(82, 21);
            this.num_KTIMA.TabIndex = 34;
            // 
            // label_KTIMC
            // 
            this.label_KTIMC.AutoSize = true;
            this.label_KTIMC.Location = new System.Drawing.Point(15, 81);
            this.label_KTIMC.Name = "label_KTIMC";
            this.label_KTIMC.Size = new System.Drawing.Size(47, 15);
            this.label_KTIMC.TabIndex = 24;
            this.label_KTIMC.Text = "";
            // 
            // label_KTIMB
            // 
            this.label_KTIMB.AutoSize = true;
            this.label_KTIMB.Location = new System.Drawing.Point(15, 50);
            this.label_KTIMB.Name = "label_KTIMB";
            this.label_KTIMB.Size = new System.Drawing.Size(47, 15);
            this.label_KTIMB.TabIndex = 22;
            this.label_KTIMB.Text = "";
            // 
            // label_KTIMA
            // 
            this.label_KTIMA.AutoSize = true;
            this.label_KTIMA.Location = new System.Drawing.Point(15, 21);
            this.label_KTIMA.Name = "label_KTIMA";
            this.label_KTIMA.Size = new System.Drawing.Size(46, 15);
            this.label_KTIMA.TabIndex = 20;
            this.label_KTIMA.Text = "";
            // 
            // groupBox_KSDR
            // 
            this.groupBox_KSDR.Controls.Add(this.num_KSDRC);
            this.groupBox_KSDR.Controls.Add(this.num_KSDRB);
            this.groupBox_KSDR.Controls.Add(this.num_KSDRA);
            this.groupBox_KSDR.Controls.Add(this.label_KSDRC);
            this.groupBox_KSDR.Controls.Add(this.label_KSDRB);
            this.groupBox_KSDR.Controls.Add(this.label_KSDRA);
            this.groupBox_KSDR.Location = new System.Drawing.Point(264, 127);
            this.groupBox_KSDR.Name = "groupBox_KSDR";
            this.groupBox_KSDR.Size = new System.Drawing.Size(219, 126);
            this.groupBox_KSDR.TabIndex = 21;
            this.groupBox_KSDR.TabStop = false;
            this.groupBox_KSDR.Text = "";
            // 
            // num_KSDRC
            // 
            this.num_KSDRC.DecimalPlaces = 2;
            this.num_KSDRC.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.num_KSDRC.Location = new System.Drawing.Point(121, 81);
            this.num_KSDRC.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KSDRC.Name = "num_KSDRC";
            this.num_KSDRC.Size = new System.Drawing.Size(79, 21);
            this.num_KSDRC.TabIndex = 33;
            // 
            // num_KSDRB
            // 
            this.num_KSDRB.DecimalPlaces = 2;
            this.num_KSDRB.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.num_KSDRB.Location = new System.Drawing.Point(121, 50);
            this.num_KSDRB.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KSDRB.Name = "num_KSDRB";
            this.num_KSDRB.Size = new System.Drawing.Size(79, 21);
            this.num_KSDRB.TabIndex = 32;
            // 
            // num_KSDRA
            // 
            this.num_KSDRA.DecimalPlaces = 2;
            this.num_KSDRA.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.num_KSDRA.Location = new System.Drawing.Point(121, 20);
            this.num_KSDRA.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_KSDRA.Name = "num_KSDRA";
            this.num_KSDRA.Size = new System.Drawing.Size(79, 21);
            this.num_KSDRA.TabIndex = 31;
            // 
            // label_KSDRC
            // 
            this.label_KSDRC.AutoSize = true;
            this.label_KSDRC.Location = new System.Drawing.Point(17, 83);
            this.label_KSDRC.Name = "label_KSDRC";
            this.label_KSDRC.Size = new System.Drawing.Size(52, 15);
            this.label_KSDRC.TabIndex = 18;
            this.label_KSDRC.Text = "";
            // 
            // label_KSDRB
            // 
            this.label_KSDRB.AutoSize = true;
            this.label_KSDRB.Location = new System.Drawing.Point(17, 52);
            this.label_KSDRB.Name = "label_KSDRB";
            this.label_KSDRB.Size = new System.Drawing.Size(52, 15);
            this.label_KSDRB.TabIndex = 16;
            this.label_KSDRB.Text = "";
            // 
            // label_KSDRA
            // 
            this.label_KSDRA.AutoSize = true;
            this.label_KSDRA.Location = new System.Drawing.Point(17, 23);
            this.label_KSDRA.Name = "label_KSDRA";
            this.label_KSDRA.Size = new System.Drawing.Size(51, 15);
            this.label_KSDRA.TabIndex = 14;
            this.label_KSDRA.Text = "";
            // 
            // RPC_Par
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 346);
            this.Controls.Add(this.panel_Fill);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RPC_Par";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_End)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Start)).EndInit();
            this.panel_Fill.ResumeLayout(false);
            this.groupBox_Par.ResumeLayout(false);
            this.groupBox_Par.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_T2CC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_T2C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VCLIFA_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CLC)).EndInit();
            this.groupBox_KTIM.ResumeLayout(false);
            this.groupBox_KTIM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KTIMA)).EndInit();
            this.groupBox_KSDR.ResumeLayout(false);
            this.groupBox_KSDR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_KSDRA)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
