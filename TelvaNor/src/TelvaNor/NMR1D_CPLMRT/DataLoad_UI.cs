/*
 * Shows the channels of a chosen LDF file in a grid and converts the checked ones in two passes:
 * first LDF to a WIS file at GlobalParameters.WisFile, then every curve and wave found in that WIS
 * file into the CIFP file at GlobalParameters.CifpFile. readLdfChannel fills one row per channel
 * with column 1 as a checkbox preset to true; the context-menu handlers and CellValueChanged edit
 * or watch that column and call flashLabelChannel to recount. Conversion takes the checked names
 * from the grid but reopens the file named in textBoxFileName, so the grid must have been filled
 * from that same file. Progress is reported through GlobalParameters.UpdateProcess, from 10 up to
 * 100.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Bravitix;
using Data.FileData.Ldf.Read;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_CPLMRT
{
    /// <summary>
    /// LDF转CIFLIO格式界面
    /// </summary>
    public partial class DataLoad_UI : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataLoad_UI()
        {
            InitializeComponent();
            // The well-name button is disabled here, and the box shows the CIFP path that the
            // second conversion pass writes to.
            buttonWellName.Enabled = false;
            textBox_wellName.Text = GlobalParameters.CifpFile;
        }

        /// <summary>
        /// 文件选择按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFileSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "LDF文件|*.ldf";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The grid and counts change only when the dialog returns OK; cancelling leaves
                // the previous file's rows in place.
                textBoxFileName.Text = dlg.FileName;
                readLdfChannel(dlg.FileName);                       //读取LDF通道数据
                flashLabelChannel();                                //刷新选中计数
            }
        }

        /// <summary>
        /// 刷新通道数
        /// </summary>
        void flashLabelChannel()
        {
            int sumAll = 0, sumSelected = 0;
            // Counts all rows and the checked ones; for 5 rows with 3 checked the labels read 5
            // and 3, and an empty grid gives 0 and 0.
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
                // The cast needs every column-1 cell to hold a bool, which readLdfChannel and the
                // menu handlers keep by only writing true or false.
                if ((bool)gridViewLdfChannel.Rows[i].Cells[1].Value == true)
                    sumSelected++;
                sumAll++;
            }

            label_ChannelSumAll.Text = sumAll.ToString();
            label_sumSelectedChannel.Text = sumSelected.ToString();

        }

        /// <summary>
        /// 读取LDF文件通道数据
        /// </summary>
        /// <param name="ldfFileName"></param>
        private void readLdfChannel(string ldfFileName)
        {
            LdfRead ldfFile = new LdfRead();
            ldfFile.LdfWorkInit(ldfFileName);
            // Clearing first makes a second file replace the rows instead of appending, so row i
            // always matches LDF channel i.
            gridViewLdfChannel.Rows.Clear();
            for (int i = 0; i < ldfFile.NumOfChannel; i++)
            {
                gridViewLdfChannel.Rows.Add();
                // Shown numbers are 1-based, so channel index 0 appears as 1.
                gridViewLdfChannel.Rows[i].Cells[0].Value = i + 1;                      //编号
                // Assigning column 1 raises CellValueChanged, which recounts over the rows added
                // so far; the counts end correct once the loop finishes.
                gridViewLdfChannel.Rows[i].Cells[1].Value = true;                       //默认全被选中
                gridViewLdfChannel.Rows[i].Cells[2].Value = ldfFile.ldfChannelList[i].Name;    //通道名
                gridViewLdfChannel.Rows[i].Cells[3].Value = ldfFile.ldfChannelList[i].IndexStart;         //顶界
                gridViewLdfChannel.Rows[i].Cells[4].Value = ldfFile.ldfChannelList[i].IndexStop;          //底界
                gridViewLdfChannel.Rows[i].Cells[5].Value = ldfFile.ldfChannelList[i].IndexSpace;         //采样间隔
                gridViewLdfChannel.Rows[i].Cells[6].Value = ldfFile.ldfChannelList[i].Sample;             //频谱通道数
            }
            // The LDF reader is released as soon as the metadata is copied into the grid.
            ldfFile.LdfWorkOver();
        }

        /// <summary>
        /// 转换格式
        /// </summary>
        private void convertFormat()
        {
            try
            {
                List<string> curveNameList = new List<string>();                    //转换选中的曲线名
                // Selection is carried by name, so in the loop below an LDF channel is converted
                // whenever any checked row has the same name.
                for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
                {
                    if ((bool)gridViewLdfChannel.Rows[i].Cells[1].Value == true)    //过滤掉没有选中的数据
                    {
                        curveNameList.Add(gridViewLdfChannel.Rows[i].Cells[2].Value.ToString());//保存选中的曲线名
                    }
                }

                //LDF数据转换成WIS格式
                string ldfFileName = textBoxFileName.Text;

                GlobalParameters.UpdateProcess("LDF转换中...", 10);
                LdfRead ldfFile = new LdfRead();
                ldfFile.LdfWorkInit(ldfFileName);

                Bravitix.LoggingDataIO.WIS.WISOperater wisOperater = new Bravitix.LoggingDataIO.WIS.WISOperater();
                // A new WIS file is created for the first pass and closed before the second pass
                // reopens it for reading.
                wisOperater.CreateFile(GlobalParameters.WisFile, GlobalParameters.welldataformat);
                // One BaseCurve is reused for every channel; each field used here is reassigned on
                // each pass before it is written.
                BaseCurve baseCurve = new BaseCurve();

                for (int i = 0; i < ldfFile.NumOfChannel; i++)
                {
                    if (!curveNameList.Contains(ldfFile.ldfChannelList[i].Name))//过滤掉没被选中的曲线
                        continue;
                    
                    baseCurve.name = ldfFile.ldfChannelList[i].Name;

                    // The unit text is copied into a new string, and a unit equal to "、" is
                    // written as "m".
                    baseCurve.unit = new string(ldfFile.ldfChannelList[i].Unit.ToCharArray());
                    if (baseCurve.unit.Equals("、"))
                        baseCurve.unit = "m";
                
                    baseCurve.spacing = ldfFile.ldfChannelList[i].IndexSpace;                   //采样间隔
                    baseCurve.topdep = ldfFile.ldfChannelList[i].IndexStart;                    //顶界
                    baseCurve.botdep = ldfFile.ldfChannelList[i].IndexStop;                     //底界
                    baseCurve.numlev = ldfFile.ldfChannelList[i].IndexCount;                    //采样点数
                    baseCurve.samples = ldfFile.ldfChannelList[i].Sample;                       //频谱通道,频谱通道不为0表示该曲线为谱波形数据

                    int dummy = 0;
                    float[] values = null;
                    // ReadLdfChannelData fills values by reference; the second out value is not
                    // used.
                    ldfFile.ReadLdfChannelData(i, ref values, ref dummy);                       //读取当前通道值
                    baseCurve.values = values;                                                  

                    //这里以宽度（采样点数）是否为1来表示是否是谱波形数据
                    if (baseCurve.samples < 2)
                        wisOperater.WriteCurve(baseCurve);                                            //存储曲线数据信息                        
                    else
                        wisOperater.WriteWave(baseCurve);                                             //存储波形数据信息

                    // Progress spans 10 to just under 50 over this pass; with 8 channels, i = 4
                    // gives 10 + 20 = 30 and the last channel (i = 7) gives 45.
                    GlobalParameters.UpdateProcess("正在转换" + baseCurve.name, 10 + (int)((((float)i) / ldfFile.NumOfChannel) * 40));

                }

                wisOperater.CloseFile();
                ldfFile.LdfWorkOver();
                // Both files are closed here so the WIS data is complete on disk before it is read
                // back below.
                GlobalParameters.UpdateProcess("正在转换...", 50);

                //WIS格式数据转换成CIFLOG格式IO
                CifpOperater cifOperator = new CifpOperater();
                cifOperator.OpenFile(GlobalParameters.CifpFile, GlobalParameters.welldataformat);
                wisOperater = new Bravitix.LoggingDataIO.WIS.WISOperater();
                bool flag = wisOperater.OpenFile(GlobalParameters.WisFile, GlobalParameters.welldataformat);
                // The dictionary maps each stored name to its data type; only Curve and Wave
                // entries are copied, any other type is skipped but still counts toward progress.
                Dictionary<string, LoggingDataType> curveNameList2 = wisOperater.GetALLCurvesInfo();
                for (int i = 0; i < curveNameList2.Count; i++)
                {
                    if (curveNameList2.ElementAt(i).Value == LoggingDataType.Curve)
                    {
                        ICurve curv = wisOperater.ReadCurve(curveNameList2.ElementAt(i).Key);
                        bool flag2 = cifOperator.WriteCurve(curv);
                    }
                    else if (curveNameList2.ElementAt(i).Value == LoggingDataType.Wave)
                    {
                        IWave wave = wisOperater.ReadWave(curveNameList2.ElementAt(i).Key);
                        cifOperator.WriteWave(wave);

                    }
                    // Progress spans 49 to just under 99 in this pass; with 4 entries, i = 3 gives
                    // 49 + (int)37.5 = 86, and the final call below sets 100.
                    GlobalParameters.UpdateProcess("正在转换...", 49 + (int)(((float)i) / curveNameList2.Count() * 50));
                }

                // The WIS reader is closed before the CIFP writer, after every entry has been
                // copied.
                wisOperater.CloseFile();
                cifOperator.CloseFile();

                //添加本次运行日志
                Global.NMRProjectAnalysis.AddRuninfo();

                GlobalParameters.UpdateProcess("正在转换...", 100);

            }
            catch (Exception ex)
            {
                // Any exception in either pass is shown with its full text and the method returns
                // normally, so callers carry on as if it finished.
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancle_Click(object sender, EventArgs e)
        {
            // Closes the form without converting.
            Close();
        }

        /// <summary>
        /// 转换按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            //LDF转换
            convertFormat();
            // Conversion runs synchronously on the UI thread, and the form closes afterwards
            // whether it succeeded or an error box was shown.
            Close();
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks every row; each assignment also fires CellValueChanged, and the final recount
            // sets the labels.
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
                gridViewLdfChannel.Rows[i].Cells[1].Value = true;
            }
            flashLabelChannel();
        }

        /// <summary>
        /// 清除全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 清除全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
                gridViewLdfChannel.Rows[i].Cells[1].Value = false;
            }
            flashLabelChannel();
        }

        /// <summary>
        /// 选择选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 选择选中行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
                // Selected is the grid's row highlight (full-row selection), which is separate
                // from the checkbox in column 1; only highlighted rows are changed.
                if(gridViewLdfChannel.Rows[i].Selected == true)
                    gridViewLdfChannel.Rows[i].Cells[1].Value = true;
            }
            flashLabelChannel();
        }

        /// <summary>
        /// 清除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 清除选中行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
                // Unchecks only highlighted rows and leaves the others as they are.
                if (gridViewLdfChannel.Rows[i].Selected == true)
                    gridViewLdfChannel.Rows[i].Cells[1].Value = false;
            }
            flashLabelChannel();
        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 反选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridViewLdfChannel.Rows.Count; i++)
            {
               // Flips each checkbox; for 5 rows with 3 checked the result is 2 checked.
               gridViewLdfChannel.Rows[i].Cells[1].Value = !(bool)gridViewLdfChannel.Rows[i].Cells[1].Value;
               
            }
            flashLabelChannel();
        }

        /// <summary>
        /// 异步转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void convertFormat(object sender, DoWorkEventArgs e)
        {
            // Matches the DoWork event signature so the worker can run the same conversion; sender
            // and event arguments are ignored.
            convertFormat();
        }

        /// <summary>
        /// 选择列的值改变时刷新选中计数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewLdfChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox column affects the counts, so edits to other columns do not
            // recount.
            if (e.ColumnIndex == 1)
                flashLabelChannel();
        }
    }
} 
