namespace TelvaNor.NMR1D_CPLMRT
{
    partial class DataLoad_UI
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoad_UI));
            this.label_selectedChannel = new System.Windows.Forms.Label();
            this.label_ChannelSumAll = new System.Windows.Forms.Label();
            this.label_channelAll = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonCancle = new System.Windows.Forms.Button();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.反选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.清除选中行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.选择选中行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.清除全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_sumSelectedChannel = new System.Windows.Forms.Label();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColumnSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridViewLdfChannel = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label_fileName = new System.Windows.Forms.Label();
            this.buttonFileSelect = new System.Windows.Forms.Button();
            this.textBox_wellName = new System.Windows.Forms.TextBox();
            this.label_wellName = new System.Windows.Forms.Label();
            this.buttonWellName = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLdfChannel)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_selectedChannel
            // 
            this.label_selectedChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_selectedChannel.AutoSize = true;
            this.label_selectedChannel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_selectedChannel.Location = new System.Drawing.Point(308, 554);
            this.label_selectedChannel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_selectedChannel.Name = "label_selectedChannel";
            this.label_selectedChannel.Size = new System.Drawing.Size(112, 15);
            this.label_selectedChannel.TabIndex = 28;
            this.label_selectedChannel.Text = "选中通道数：";
            // 
            // label_ChannelSumAll
            // 
            this.label_ChannelSumAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ChannelSumAll.AutoSize = true;
            this.label_ChannelSumAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_ChannelSumAll.Location = new System.Drawing.Point(147, 555);
            this.label_ChannelSumAll.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ChannelSumAll.Name = "label_ChannelSumAll";
            this.label_ChannelSumAll.Size = new System.Drawing.Size(15, 15);
            this.label_ChannelSumAll.TabIndex = 27;
            this.label_ChannelSumAll.Text = "0";
            // 
            // label_channelAll
            // 
            this.label_channelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_channelAll.AutoSize = true;
            this.label_channelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_channelAll.Location = new System.Drawing.Point(36, 554);
            this.label_channelAll.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_channelAll.Name = "label_channelAll";
            this.label_channelAll.Size = new System.Drawing.Size(82, 15);
            this.label_channelAll.TabIndex = 26;
            this.label_channelAll.Text = "通道总数：";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.convertFormat);
            // 
            // buttonCancle
            // 
            this.buttonCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancle.Location = new System.Drawing.Point(857, 544);
            this.buttonCancle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCancle.Name = "buttonCancle";
            this.buttonCancle.Size = new System.Drawing.Size(113, 38);
            this.buttonCancle.TabIndex = 23;
            this.buttonCancle.Text = "退出";
            this.buttonCancle.UseVisualStyleBackColor = true;
            this.buttonCancle.Click += new System.EventHandler(this.buttonCancle_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConvert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonConvert.Location = new System.Drawing.Point(700, 544);
            this.buttonConvert.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(113, 38);
            this.buttonConvert.TabIndex = 22;
            this.buttonConvert.Text = "转换";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // 反选ToolStripMenuItem
            // 
            this.反选ToolStripMenuItem.Name = "反选ToolStripMenuItem";
            this.反选ToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.反选ToolStripMenuItem.Text = "反选";
            this.反选ToolStripMenuItem.Click += new System.EventHandler(this.反选ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // 清除选中行ToolStripMenuItem
            // 
            this.清除选中行ToolStripMenuItem.Name = "清除选中行ToolStripMenuItem";
            this.清除选中行ToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.清除选中行ToolStripMenuItem.Text = "清除选中行";
            this.清除选中行ToolStripMenuItem.Click += new System.EventHandler(this.清除选中行ToolStripMenuItem_Click);
            // 
            // 选择选中行ToolStripMenuItem
            // 
            this.选择选中行ToolStripMenuItem.Name = "选择选中行ToolStripMenuItem";
            this.选择选中行ToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.选择选中行ToolStripMenuItem.Text = "选择选中行";
            this.选择选中行ToolStripMenuItem.Click += new System.EventHandler(this.选择选中行ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // 清除全选ToolStripMenuItem
            // 
            this.清除全选ToolStripMenuItem.Name = "清除全选ToolStripMenuItem";
            this.清除全选ToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.清除全选ToolStripMenuItem.Text = "清除全选";
            this.清除全选ToolStripMenuItem.Click += new System.EventHandler(this.清除全选ToolStripMenuItem_Click);
            // 
            // label_sumSelectedChannel
            // 
            this.label_sumSelectedChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_sumSelectedChannel.AutoSize = true;
            this.label_sumSelectedChannel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_sumSelectedChannel.Location = new System.Drawing.Point(435, 555);
            this.label_sumSelectedChannel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_sumSelectedChannel.Name = "label_sumSelectedChannel";
            this.label_sumSelectedChannel.Size = new System.Drawing.Size(15, 15);
            this.label_sumSelectedChannel.TabIndex = 29;
            this.label_sumSelectedChannel.Text = "0";
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(153, 24);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // ColumnSample
            // 
            this.ColumnSample.HeaderText = "频谱通道";
            this.ColumnSample.MinimumWidth = 6;
            this.ColumnSample.Name = "ColumnSample";
            this.ColumnSample.ReadOnly = true;
            // 
            // ColumnSpace
            // 
            this.ColumnSpace.HeaderText = "采样间隔";
            this.ColumnSpace.MinimumWidth = 6;
            this.ColumnSpace.Name = "ColumnSpace";
            this.ColumnSpace.ReadOnly = true;
            // 
            // ColumnStop
            // 
            this.ColumnStop.HeaderText = "底界";
            this.ColumnStop.MinimumWidth = 6;
            this.ColumnStop.Name = "ColumnStop";
            this.ColumnStop.ReadOnly = true;
            // 
            // ColumnStart
            // 
            this.ColumnStart.HeaderText = "顶界";
            this.ColumnStart.MinimumWidth = 6;
            this.ColumnStart.Name = "ColumnStart";
            this.ColumnStart.ReadOnly = true;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "通道名";
            this.ColumnName.MinimumWidth = 6;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnSelected
            // 
            this.ColumnSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnSelected.HeaderText = "选择";
            this.ColumnSelected.MinimumWidth = 6;
            this.ColumnSelected.Name = "ColumnSelected";
            this.ColumnSelected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnNumber
            // 
            this.ColumnNumber.HeaderText = "编号";
            this.ColumnNumber.MinimumWidth = 6;
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            // 
            // gridViewLdfChannel
            // 
            this.gridViewLdfChannel.AllowUserToAddRows = false;
            this.gridViewLdfChannel.AllowUserToDeleteRows = false;
            this.gridViewLdfChannel.AllowUserToResizeRows = false;
            this.gridViewLdfChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridViewLdfChannel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewLdfChannel.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridViewLdfChannel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewLdfChannel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNumber,
            this.ColumnSelected,
            this.ColumnName,
            this.ColumnStart,
            this.ColumnStop,
            this.ColumnSpace,
            this.ColumnSample});
            this.gridViewLdfChannel.ContextMenuStrip = this.contextMenuStrip1;
            this.gridViewLdfChannel.Location = new System.Drawing.Point(39, 116);
            this.gridViewLdfChannel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridViewLdfChannel.Name = "gridViewLdfChannel";
            this.gridViewLdfChannel.RowHeadersVisible = false;
            this.gridViewLdfChannel.RowHeadersWidth = 51;
            this.gridViewLdfChannel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridViewLdfChannel.Size = new System.Drawing.Size(932, 420);
            this.gridViewLdfChannel.TabIndex = 21;
            this.gridViewLdfChannel.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridViewLdfChannel_CellValueChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.全选ToolStripMenuItem,
            this.清除全选ToolStripMenuItem,
            this.toolStripSeparator1,
            this.选择选中行ToolStripMenuItem,
            this.清除选中行ToolStripMenuItem,
            this.toolStripSeparator2,
            this.反选ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 136);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileName.Enabled = false;
            this.textBoxFileName.Location = new System.Drawing.Point(156, 71);
            this.textBoxFileName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.ReadOnly = true;
            this.textBoxFileName.Size = new System.Drawing.Size(684, 25);
            this.textBoxFileName.TabIndex = 20;
            // 
            // label_fileName
            // 
            this.label_fileName.AutoSize = true;
            this.label_fileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_fileName.Location = new System.Drawing.Point(36, 76);
            this.label_fileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_fileName.Name = "label_fileName";
            this.label_fileName.Size = new System.Drawing.Size(106, 15);
            this.label_fileName.TabIndex = 19;
            this.label_fileName.Text = "LDF文件：";
            // 
            // buttonFileSelect
            // 
            this.buttonFileSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFileSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFileSelect.Location = new System.Drawing.Point(857, 65);
            this.buttonFileSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonFileSelect.Name = "buttonFileSelect";
            this.buttonFileSelect.Size = new System.Drawing.Size(113, 38);
            this.buttonFileSelect.TabIndex = 18;
            this.buttonFileSelect.Text = "选择文件";
            this.buttonFileSelect.UseVisualStyleBackColor = true;
            this.buttonFileSelect.Click += new System.EventHandler(this.buttonFileSelect_Click);
            // 
            // textBox_wellName
            // 
            this.textBox_wellName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_wellName.Enabled = false;
            this.textBox_wellName.Location = new System.Drawing.Point(156, 29);
            this.textBox_wellName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_wellName.Name = "textBox_wellName";
            this.textBox_wellName.ReadOnly = true;
            this.textBox_wellName.Size = new System.Drawing.Size(684, 25);
            this.textBox_wellName.TabIndex = 17;
            // 
            // label_wellName
            // 
            this.label_wellName.AutoSize = true;
            this.label_wellName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_wellName.Location = new System.Drawing.Point(36, 34);
            this.label_wellName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_wellName.Name = "label_wellName";
            this.label_wellName.Size = new System.Drawing.Size(97, 15);
            this.label_wellName.TabIndex = 16;
            this.label_wellName.Text = "井名：";
            // 
            // buttonWellName
            // 
            this.buttonWellName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWellName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonWellName.Location = new System.Drawing.Point(857, 22);
            this.buttonWellName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonWellName.Name = "buttonWellName";
            this.buttonWellName.Size = new System.Drawing.Size(113, 38);
            this.buttonWellName.TabIndex = 15;
            this.buttonWellName.Text = "井名设置";
            this.buttonWellName.UseVisualStyleBackColor = true;
            // 
            // DataLoad_UI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 590);
            this.Controls.Add(this.label_selectedChannel);
            this.Controls.Add(this.label_ChannelSumAll);
            this.Controls.Add(this.label_channelAll);
            this.Controls.Add(this.buttonCancle);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.label_sumSelectedChannel);
            this.Controls.Add(this.gridViewLdfChannel);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.label_fileName);
            this.Controls.Add(this.buttonFileSelect);
            this.Controls.Add(this.textBox_wellName);
            this.Controls.Add(this.label_wellName);
            this.Controls.Add(this.buttonWellName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DataLoad_UI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LDF数据加载";
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLdfChannel)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_selectedChannel;
        private System.Windows.Forms.Label label_ChannelSumAll;
        private System.Windows.Forms.Label label_channelAll;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button buttonCancle;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.ToolStripMenuItem 反选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 清除选中行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 选择选中行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 清除全选ToolStripMenuItem;
        private System.Windows.Forms.Label label_sumSelectedChannel;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSample;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStop;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumber;
        private System.Windows.Forms.DataGridView gridViewLdfChannel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label label_fileName;
        private System.Windows.Forms.Button buttonFileSelect;
        private System.Windows.Forms.TextBox textBox_wellName;
        private System.Windows.Forms.Label label_wellName;
        private System.Windows.Forms.Button buttonWellName;
    }
}
