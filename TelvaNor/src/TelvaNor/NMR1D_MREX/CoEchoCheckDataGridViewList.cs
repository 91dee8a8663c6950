/*
 * A dialog that shows the echo-combination settings in a tabbed grid and writes the ticked choices
 * back when confirmed. The three-argument constructor builds the layout and sets fonts. It then
 * hands panel2 and the parameters to DataGridViewList, which owns the six grids. Confirm has that
 * object write the grid values into the caller's EchoCombinePara objects and then closes; cancel
 * only closes.
 */
using System;
using System.Windows.Forms;

using Bravitix.LoggingDataIO;
namespace TelvaNor.NMR1D_MREX
{
    public class CoEchoCheckDataGridViewList : Form
    {
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Builds only the empty layout and fonts, and leaves dataGridList unset.
        /// </summary>
        public CoEchoCheckDataGridViewList()
        {
            InitializeComponent();
            initFont();
        }

        /// <summary>
        /// Assigned only by the three-argument constructor, and confirm calls through it.
        /// </summary>
        DataGridViewList dataGridList;//列表类
        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="mRexrawEchoPara"></param>
        /// <param name="mREXEchoCombineParaList"></param>
        public CoEchoCheckDataGridViewList(RawEchoCurve mRexrawEchoPara, EchoCombinePara[] mREXEchoCombineParaList)
        {
            InitializeComponent();
            initFont();
            // This must follow InitializeComponent, since panel2 is created there and the tab
            // control is placed inside it.
            dataGridList = new DataGridViewList(panel2, mRexrawEchoPara, mREXEchoCombineParaList);            
        }

        /// <summary>
        /// 设置窗体及控件字体
        /// </summary>
        private void initFont()
        {
            this.Font = new System.Drawing.Font("宋体", 9f);
            // Only top-level controls are set here. Panel2's font is set in the designer, and the
            // tab control added later inherits it.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Font = this.Font;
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
        /// 确认
        /// </summary>
        private void btn_conform_Click(object sender, EventArgs e)
        {
            // The grid values are written back before closing. Cancel closes without touching the
            // parameters.
            updateEchoCombinePara();
            Close();
        }

        /// <summary>
        /// 更新回波合并参数
        /// </summary>
        private void updateEchoCombinePara()
        {
            // Channels are processed up to the first null entry of the parameter array passed in,
            // as far as the tables were loaded.
            dataGridList.dataGridConformButtonClick();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }
        
        /// <summary>
        /// Disposes the designer components; base.Dispose then disposes the child controls in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
           
            base.Dispose(disposing);
        }

        #region ComponentDesigner
        /// <summary>
        /// The buttons sit in the bottom-docked panel1, anchored bottom-right so they stay at the
        /// right edge when resized. Panel2 is added before panel1, so panel1 docks first and the
        /// fill panel takes only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_conform = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_conform);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(847, 45);
            this.panel1.TabIndex = 4;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Location = new System.Drawing.Point(733, 8);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(4);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(100, 32);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.TabStop = false;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_conform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_conform.Location = new System.Drawing.Point(617, 8);
            this.btn_conform.Margin = new System.Windows.Forms.Padding(4);
            this.btn_conform.Name = "btn_conform";
            this.btn_conform.Size = new System.Drawing.Size(100, 32);
            this.btn_conform.TabIndex = 2;
            this.btn_conform.TabStop = false;
            this.btn_conform.Text = "确认";
            this.btn_conform.UseVisualStyleBackColor = true;
            this.btn_conform.Click += new System.EventHandler(this.btn_conform_Click);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(847, 421);
            this.panel2.TabIndex = 5;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 466);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CoEchoCheckDataGridViewList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CoEchoCheckDataGridViewList";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Panel panel1;
        private Button btn_cancel;
        private Button btn_conform;
        private Panel panel2;


    }
}
