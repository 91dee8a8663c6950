/*
 * Shows every raw echo group of a RawEchoCurve as a grid row with a tick box, and writes the ticks
 * back into the curve's ISelect on OK. The constructor loads the rows once, and btn_conform relies
 * on row i still matching group i. Cancel closes without touching the curve.
 */
using System;
using System.Windows.Forms;

using Bravitix.LoggingDataIO;
namespace TelvaNor.NMR1D_EMRT
{
    /// <summary>
    /// Lists the raw echo groups (name, echo count, Tw, Te, frequency) with their selection flag,
    /// the EMRT twin of NMR1D_MREX.CoEchoCheckDataGridViewList.
    /// </summary>
    public class CommonDataGridView : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 回波原始数据; held by reference, so confirming writes ISelect into the caller's object.
        /// </summary>
        private RawEchoCurve rawEchoCurve;

        public CommonDataGridView(RawEchoCurve rawEchoCurve, string title)
        {
            InitializeComponent();
            this.rawEchoCurve = rawEchoCurve;
            this.Text = title;
            loadForm();
        }

        /// <summary>
        /// 装载表格: one row per group, ticked where ISelect is positive.
        /// </summary>
        private void loadForm()
        {
            dataGridView1.Rows.Clear();
            // NoG bounds the loop, so ISelect, Name, NoE, Tw, Te and Freq must each hold at least
            // NoG entries. The cell values follow the column order set in InitializeComponent.
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                dataGridView1.Rows.Add(rawEchoCurve.ISelect[i] > 0, rawEchoCurve.Name[i], rawEchoCurve.NoE[i], rawEchoCurve.Tw[i], rawEchoCurve.Te[i], rawEchoCurve.Freq[i]);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 确认: the ticks are written back as ISelect 1 or 0 before closing.
        /// </summary>
        private void btn_conform_Click(object sender, EventArgs e)
        {
            // Only 1 and 0 are written, so a stored ISelect of, say, 2 comes back as 1 if it is
            // still ticked.
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                // EditedFormattedValue also holds a tick not yet committed to Value.
                rawEchoCurve.ISelect[i] = ((bool)dataGridView1.Rows[i].Cells[0].EditedFormattedValue) ? 1 : 0;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region ComponentDesigner
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_conform = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_conform);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 321);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 45);
            this.panel1.TabIndex = 1;
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Location = new System.Drawing.Point(526, 8);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(100, 32);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_conform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_conform.Location = new System.Drawing.Point(410, 8);
            this.btn_conform.Name = "btn_conform";
            this.btn_conform.Size = new System.Drawing.Size(100, 32);
            this.btn_conform.TabIndex = 2;
            this.btn_conform.Text = "OK";
            this.btn_conform.UseVisualStyleBackColor = true;
            this.btn_conform.Click += new System.EventHandler(this.btn_conform_Click);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn());
            this.dataGridView1.Columns[0].HeaderText = "Use";
            this.dataGridView1.Columns.Add("Name", "Name");
            this.dataGridView1.Columns.Add("NoE", "Echoes");
            this.dataGridView1.Columns.Add("Tw", "Tw");
            this.dataGridView1.Columns.Add("Te", "Te");
            this.dataGridView1.Columns.Add("Freq", "Frequency");
            // Only the selection column is editable.
            for (int j = 1; j < this.dataGridView1.Columns.Count; j++)
                this.dataGridView1.Columns[j].ReadOnly = true;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(640, 321);
            this.dataGridView1.TabIndex = 0;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 366);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "CommonDataGridView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CommonDataGridView";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private Panel panel1;
        private Button btn_cancel;
        private Button btn_conform;
        private DataGridView dataGridView1;
    }
}
