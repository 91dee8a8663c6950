namespace TelvaNor.ProjectConvert
{
    partial class ToolTypeSelect
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolTypeSelect));
            this.SelectDataPanel = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ToolTypeCombox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SelectDataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectDataPanel
            // 
            resources.ApplyResources(this.SelectDataPanel, "PageView");
            this.SelectDataPanel.Controls.Add(this.richTextBox1);
            this.SelectDataPanel.Controls.Add(this.label7);
            this.SelectDataPanel.Controls.Add(this.ToolTypeCombox);
            this.SelectDataPanel.Controls.Add(this.label5);
            this.SelectDataPanel.Name = "PageView";
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Name = "richTextBox1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ToolTypeCombox
            // 
            resources.ApplyResources(this.ToolTypeCombox, "ToolTypeCombox");
            this.ToolTypeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolTypeCombox.FormattingEnabled = true;
            this.ToolTypeCombox.Items.AddRange(new object[] {
            resources.GetString("ToolTypeCombox.Items"),
            resources.GetString("ToolTypeCombox.Items1"),
            resources.GetString("ToolTypeCombox.Items2"),
            resources.GetString("ToolTypeCombox.Items3"),
            resources.GetString("ToolTypeCombox.Items4"),
            resources.GetString("ToolTypeCombox.Items5")});
            this.ToolTypeCombox.Name = "ToolTypeCombox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ToolTypeSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectDataPanel);
            this.Name = "ToolTypeSelect";
            this.SelectDataPanel.ResumeLayout(false);
            this.SelectDataPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel SelectDataPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox ToolTypeCombox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
