/*
 * Shows a Windows Forms dialog that detects a log data file's format and records the chosen format
 * name in a result file. Loading a file runs header detection against a rule file. It then shows a
 * fixed sample header for the detected name and selects the matching drop-down item, falling back
 * to the last, unknown item. OK writes the current selection's text to the result file given to
 * the constructor, while Cancel first forces the unknown item. Both buttons write and then close
 * the form, so the result path must be set before either is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;


namespace TelvaNor
{
    public class AutoGetTpye : Form
    {
        /// <summary>
        /// Path of the result file; only the string constructor assigns it, and both button
        /// handlers overwrite the file at this path.
        /// </summary>
        string Filename;
        private IContainer components =null;
        private ComboBox LogType;
        private Button okbt;
        private Label label1;
        private TextBox LogFilename;
        private Button Openadd;
        private TextBox FileHeaderInf;
        private Label label2;
        private Label label3;
        private Button cancelbt;
        private PictureBox RealPicture;
        public AutoGetTpye()
        {
            InitializeComponent();
        } 
        /// <summary>
        /// filename is the result file that receives the chosen format name, not the log data file.
        /// </summary>
        public AutoGetTpye(string filename)
        {
            InitializeComponent();
            Filename = filename;
            // The unknown entry, the last item, is chosen until a loaded file selects another.
            LogType.SelectedIndex = LogType.Items.Count - 1;
        }
        private void OKbt_Click(object sender, System.EventArgs e)
        {
            // Overwrites the result file with the selected item's text.
            string LogName=LogType.SelectedItem.ToString(); 
            File.WriteAllText( Filename , LogName);
            this.Close();
        }
        private void cancelbt_Click(object sender, EventArgs e)
        {
            // Relies on the unknown entry being the last item in LogType; reordering the items
            // changes what Cancel records.
            LogType.SelectedIndex = LogType.Items.Count-1;
            string LogName = LogType.SelectedItem.ToString();
            File.WriteAllText(Filename, LogName);
            this.Close();
        }
        /// <summary>
        /// 载入文件
        /// </summary>
        private void OpenaddTxtFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Filter = "Text Files(*.*)|*.*";
            // Nothing changes when the file dialog is dismissed; the previous file name, header
            // text and selection remain.
            if (choofdlog.ShowDialog() == DialogResult.OK)
            {
                LogFilename.Text = choofdlog.FileName;
                // The returned name is either one of the six known format names or the
                // unrecognised placeholder, which matches no LogType item and so leaves the last
                // item selected.
                string TapeType = GetTpyeByFormatIdential(choofdlog.FileName);
                FileHeaderInf.Text = GetFilehead(TapeType);
                for(int i=0;i <LogType.Items.Count ;i ++)
                {
                    // Items are upper-cased before comparing, so the detected name must match that
                    // form to select an item; otherwise the last item, the unknown entry, stays
                    // selected.
                    if (LogType.Items[i].ToString().ToUpper().Equals(TapeType))
                    {
                        LogType.SelectedIndex = i;
                        break;
                    }
                    // This also runs for every item before a match: for "L.DA", items 0 and 1 each
                    // set the last index, then item 2 sets index 2 and the loop ends.
                    LogType.SelectedIndex = LogType.Items.Count-1;
                }
            }
        }
        /// <summary>
        /// Maps a detected name to a fixed header text for FileHeaderInf. The six known names each
        /// have a case, and anything else falls to default, including the placeholder from
        /// GetTpyeByFormatIdential.
        /// </summary>
        private string GetFilehead(string TapeType)
        {

            string intrduce = "";
            switch (TapeType)
            {
                case "Hutring.Dat":
                    {
                        intrduce = "DATA ACQUIS IN PROGRESS AT 12:1,66%,RATE=8%HR. SYS-2 DET-2";
                        break;
                    }
                case "L.AS":
                    {
                        intrduce = "$CINFO = DSLJC83710 ,CIGMTC1014 ,CSPM12 0.00 3/14/96 3000 4 566 ,A16 15-Apr-01 $END";
                        break;
                    }
                case "L.DA":
                    {
                        intrduce = "$C CLIENT=KERR MCGEE;COMPANY=KERR MCGEE C OIL&GAS COPR  C;MAX I&E=131062357;$END";
                        break;
                    }
                case "L.DIS":
                    {
                        // For this name and the next two, the header box shows the name itself
                        // rather than a sample header line.
                        intrduce = "L.DIS";
                        break;
                    }
                case "L.LIS":
                    {
                        intrduce = "L.LIS";
                        break;
                    }
                case "L.LOG":
                    {
                        intrduce = "L.LOG";
                        break;
                    }
                // An unrecognised name also reveals the RealPicture image next to the header text.
                default:
                    {
                        intrduce = "无法识别";
                        RealPicture.Visible = true;
                        break;
                    }
            }
            return intrduce;
        }
        /// <summary>
        /// Loads the detection rules, reads the chosen file's header and turns the first two
        /// matched format names into one of the six known names by substring tests on their
        /// upper-cased join.
        /// </summary>
        private string GetTpyeByFormatIdential(string filename)
        {
            // Returned unchanged when the header cannot be read or no known name occurs in the
            // keyword.
            string LogFormatName = "无法识别";
            Global.DataFormatIdential dataformatidential = new Global.DataFormatIdential();//数据格式检测
            // The rule file is resolved under the application startup folder, not the working
            // directory.
            dataformatidential.ReadDataFormatIdentialMessage(Application.StartupPath + @"\Resourse\DataFormatIdential.ini");

            #region 文件头判断斯伦贝谢测井数据文件格式
            dataformatidential.ReadFileHeaderInf(filename);
            // The format search and the keyword tests run only when the header read reports
            // success; otherwise the placeholder is returned.
            if (dataformatidential.ReadFileHeaderInf(filename))
            {
                dataformatidential.SeachDataFormat();
                // Expects SeachDataFormat to leave at least two entries in FormatNameNow; the
                // first two are joined with "·" into one search string.
                string Keyword = dataformatidential.FormatNameNow[0] + "·" + dataformatidential.FormatNameNow[1];
                // The keyword is upper-cased and the literals are already upper case, so the tests
                // ignore case; for example, "x·l.as" matches "L.AS".
                if (Keyword.ToUpper().Contains("HUTRING.DAT"))
                {
                    LogFormatName = "Hutring.Dat";

                }
                // The checks run in sequence and a later match overwrites an earlier one, so a
                // keyword containing both "L.AS" and "L.LIS" yields "L.LIS".
                if (Keyword.ToUpper().Contains("L.AS"))
                {
                    LogFormatName = "L.AS";
                }
                if (Keyword.ToUpper().Contains("L.DA"))
                {
                    LogFormatName = "L.DA";
                }
                if (Keyword.ToUpper().Contains("L.DIS"))
                {
                    LogFormatName = "L.DIS";
                }
                if (Keyword.ToUpper().Contains("L.LIS"))
                {
                    LogFormatName = "L.LIS";
                }
                if (Keyword.ToUpper().Contains("L.LOG"))
                {
                    LogFormatName = "L.LOG";
                }
            }
            #endregion
            return LogFormatName;
        }

        /// <summary>
        /// Standard form disposal: the component container is released only on explicit disposal,
        /// and then the base form releases its controls.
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
        /// Builds and lays out the controls and wires both buttons and the load button to their
        /// handlers. The order of the LogType items matters, because the constructor, Cancel and a
        /// failed match all rely on the last item being the unknown entry. DropDownList style
        /// limits the selection to these listed items.
        /// </summary>
        private void InitializeComponent()
        {
            this.LogType = new System.Windows.Forms.ComboBox();
            this.okbt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.LogFilename = new System.Windows.Forms.TextBox();
            this.Openadd = new System.Windows.Forms.Button();
            this.FileHeaderInf = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cancelbt = new System.Windows.Forms.Button();
            this.RealPicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.RealPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // LogType
            // 
            this.LogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LogType.FormattingEnabled = true;
            this.LogType.Items.AddRange(new object[] {
            "Hutring.Dat",
            "L.AS",
            "L.DA",
            "L.DIS",
            "L.LIS",
            "L.LOG",
            "未知"});
            this.LogType.Location = new System.Drawing.Point(86, 232);
            this.LogType.Name = "LogType";
            this.LogType.Size = new System.Drawing.Size(332, 20);
            this.LogType.TabIndex = 0;
            // 
            // okbt
            // 
            this.okbt.Location = new System.Drawing.Point(313, 264);
            this.okbt.Name = "okbt";
            this.okbt.Size = new System.Drawing.Size(105, 36);
            this.okbt.TabIndex = 1;
            this.okbt.Text = "确定";
            this.okbt.UseVisualStyleBackColor = true;
            this.okbt.Click += new System.EventHandler(this.OKbt_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "测井数据：";
            // 
            // LogFilename
            // 
            this.LogFilename.Location = new System.Drawing.Point(86, 24);
            this.LogFilename.Multiline = true;
            this.LogFilename.Name = "LogFilename";
            this.LogFilename.ReadOnly = true;
            this.LogFilename.Size = new System.Drawing.Size(332, 52);
            this.LogFilename.TabIndex = 3;
            // 
            // Openadd
            // 
            this.Openadd.Location = new System.Drawing.Point(423, 24);
            this.Openadd.Name = "Openadd";
            this.Openadd.Size = new System.Drawing.Size(110, 52);
            this.Openadd.TabIndex = 4;
            this.Openadd.Text = "载入测井数据";
            this.Openadd.UseVisualStyleBackColor = true;
            this.Openadd.Click += new System.EventHandler(this.OpenaddTxtFile_Click);
            // 
            // FileHeaderInf
            // 
            this.FileHeaderInf.Location = new System.Drawing.Point(86, 94);
            this.FileHeaderInf.Multiline = true;
            this.FileHeaderInf.Name = "FileHeaderInf";
            this.FileHeaderInf.Size = new System.Drawing.Size(332, 121);
            this.FileHeaderInf.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "文件头信息：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "当前格式：";
            // 
            // cancelbt
            // 
            this.cancelbt.Location = new System.Drawing.Point(423, 264);
            this.cancelbt.Name = "cancelbt";
            this.cancelbt.Size = new System.Drawing.Size(110, 36);
            this.cancelbt.TabIndex = 8;
            this.cancelbt.Text = "关闭-但保留未知类型";
            this.cancelbt.UseVisualStyleBackColor = true;
            this.cancelbt.Click += new System.EventHandler(this.cancelbt_Click);
            // 
            // RealPicture
            // 
            this.RealPicture.Image = global::TelvaNor.Properties.Resources.RealPicture;
            this.RealPicture.Location = new System.Drawing.Point(422, 97);
            this.RealPicture.Name = "RealPicture";
            this.RealPicture.Size = new System.Drawing.Size(121, 118);
            this.RealPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RealPicture.TabIndex = 9;
            this.RealPicture.TabStop = false;
            // 
            // AutoGetTpye
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 308);
            this.Controls.Add(this.RealPicture);
            this.Controls.Add(this.cancelbt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FileHeaderInf);
            this.Controls.Add(this.Openadd);
            this.Controls.Add(this.LogFilename);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okbt);
            this.Controls.Add(this.LogType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoGetTpye";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请选择正确的数据类型";
            ((System.ComponentModel.ISupportInitialize)(this.RealPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
