/*
 * Builds a tabbed set of six grids inside the given panel, one per echo channel, each listing
 * every raw echo group with a selection checkbox and a weight. The constructor loads the channel
 * names, then creates the tabs and fills each grid from the raw echo data and the matching
 * combine-parameter entry, stopping at the first null entry. Clicking a checkbox recolours the
 * row, resets its weight and unlocks or locks the weight cell. dataGridConformButtonClick later
 * reads the checked rows back into the same EchoCombinePara objects that were passed in, so the
 * caller sees the updated selection through its own array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Bravitix.LoggingDataIO;
namespace TelvaNor.NMR1D_MREX
{
    /// <summary>
    /// 回波组选取显示表格
    /// </summary>
    public class DataGridViewList
    {
        /// <summary>
        /// 回波通道名称
        /// </summary>
        private string[] CoEchoPathName;

        /// <summary>
        /// 公用面板
        /// </summary>
        private Panel panel;
        /// <summary>
        /// Setting this after construction does not move the grids, because the tab control's
        /// Parent is assigned only once, in createTablePage.
        /// </summary>
        public Panel Panel
        {
            get { return panel; }
            set { panel = value; }
        }

        /// <summary>
        /// 回波原始数据
        /// </summary>
        private RawEchoCurve rawEchoPara;

        /// <summary>
        /// 回波合并参数
        /// </summary>
        private EchoCombinePara[] echoCombinePara;

        /// <summary>
        /// 回波用一个分框控件
        /// </summary>
        private TabControl tabControl;

        /// <summary>
        /// 用链表来记录6个网格
        /// </summary>
        private List<DataGridView> tbl_list;
        /// <summary>
        /// 分框页记录
        /// </summary>
        private List<TabPage> tabPage_list;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="panel">外部引用表格面板</param>
        /// <param name="mRexrawEchoPara">回波原始数据</param>
        /// <param name="mREXEchoCombineParaList">回波合并参数</param>
        public DataGridViewList(Panel panel, RawEchoCurve mRexrawEchoPara, EchoCombinePara[] mREXEchoCombineParaList)
        {
            // Both lists must exist before createTablePage runs, because it appends to them.
            tbl_list = new List<DataGridView>();
            tabPage_list = new List<TabPage>();
            //引用构建表格面板
            this.panel = panel;

            //填充参数
            rawEchoPara = mRexrawEchoPara;
            echoCombinePara = mREXEchoCombineParaList;

            // The names must be loaded first: createTablePage uses entries 0 to 5 as tab keys and
            // titles, so the name array needs at least six entries.
            loadEchoName();//装载回波通道名
            createTablePage();//创建NMR各通道表格
        }

        /// <summary>
        /// 装载回波通道名
        /// </summary>
        private void loadEchoName()
        {
            CoEchoPathName = StandardCoEchoName.CoEchoName;
        }
        /// <summary>
        /// 创建回波通道表格
        /// </summary>
        private void createTablePage()
        {
            //新建分框控件
            tabControl = new TabControl();
            //添加到公共面板
            tabControl.Parent = panel;
            //设置全部填充
            tabControl.Dock = DockStyle.Fill;
            //显示
            tabControl.Show();

            // Six tabs and grids are created whatever the combine parameters hold; the later loop
            // decides which grids get filled.
            for (int i = 0; i < 6; i++)
            {
                //创建表格
                DataGridView tbl = new DataGridView();
                //记录
                tbl_list.Add(tbl);
                //创建分框页
                tabControl.TabPages.Add(CoEchoPathName[i], CoEchoPathName[i]);
                //将表格添加到分框页
                tbl_list[i].Parent = tabControl.TabPages[i];
                //设置全部填充
                tbl_list[i].Dock = DockStyle.Fill;

                //设置列宽为6份
                for (int j = 1; j < tbl_list[i].Columns.Count; j++)
                {
                    tbl_list[i].Columns[j].Width = tabControl.Width / 6;
                }
            }
            //装载6个回波组表格
            for (int i = 0; i < 6; i++)
            {
                //若第i组回波合并组参数未建立，停止装载
                if (echoCombinePara[i] == null) return;
                // Loading stops at the first null entry, so if entry 2 is null, tabs 0 and 1 are
                // filled and tabs 2 to 5 stay as empty grids even when later entries are set. Each
                // filled grid gets the click handler attached once here.
                loadForm(i);
            }
        }

        /// <summary>
        /// 装载表格
        /// </summary>
        /// <param name="index">回波通道索引</param>
        private void loadForm(int index)
        {
            //清除表格
            tbl_list[index].Columns.Clear();
            //清空行
            tbl_list[index].Rows.Clear();

            //不允许拖动
            tbl_list[index].AllowDrop = false;
            //不允许改变列宽
            tbl_list[index].AllowUserToResizeColumns = false;
            //不允许改变行高
            tbl_list[index].AllowUserToResizeRows = false;
            
            //添加复选列
            DataGridViewCheckBoxColumn selectColumn = new DataGridViewCheckBoxColumn();
            // The column order is fixed, and other methods address cells by position: 0 checkbox,
            // 1 group number, 2 NoE, 3 Tw, 4 Te, 5 Freq, 6 weight.
            selectColumn.Width = 60;
            selectColumn.HeaderText = "合并选择";
            tbl_list[index].Columns.Add(selectColumn);
            //添加其他文本列
            tbl_list[index].Columns.Add("loopNum", "回波总数");//列1
            tbl_list[index].Columns[1].Width = 50;
            tbl_list[index].Columns[1].ReadOnly = true;//只读
            tbl_list[index].Columns.Add("回波序号", "回波序号");//列2
            tbl_list[index].Columns[2].Width = 80;
            tbl_list[index].Columns[2].ReadOnly = true;//只读
            tbl_list[index].Columns.Add("tw", "回波宽度/μs");//列3
            tbl_list[index].Columns[3].Width = 80;
            tbl_list[index].Columns[3].ReadOnly = true;//只读
            tbl_list[index].Columns.Add("te", "回波间隔/μs");//列4
            tbl_list[index].Columns[4].Width = 80;
            tbl_list[index].Columns[4].ReadOnly = true;//只读
            tbl_list[index].Columns.Add("frequency", "共振频率/Hz");//列5
            tbl_list[index].Columns[5].Width = 80;
            tbl_list[index].Columns[5].ReadOnly = true;//只读
            tbl_list[index].Columns.Add("权重", "权重");//列6
            tbl_list[index].Columns[6].Width = 60;
            // The weight column is read-only at column level; the click handler unlocks individual
            // weight cells only on checked rows.
            tbl_list[index].Columns[6].ReadOnly = true;//只读
            tbl_list[index].Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//居中
            tbl_list[index].Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            tbl_list[index].Columns[6].DefaultCellStyle.ForeColor = Color.Green;//着色

            //去掉首行标题
            tbl_list[index].RowHeadersVisible = false;
            
            //不允许自动添加行
            tbl_list[index].AllowUserToAddRows = false;
            //不允许调整列顺序
            tbl_list[index].AllowUserToOrderColumns = false;
            //清空行
            tbl_list[index].Rows.Clear();

            //设置行数为参数组数
            tbl_list[index].Rows.Add(rawEchoPara.NoG);

            //在网格中显示NMR数据
            for (int i = 0; i < rawEchoPara.NoG; i++)
            {
                // Row i shows group i+1, so the NoE, Tw, Te and Freq arrays need at least NoG
                // entries. The stored IdGroup values are 1-based and are mapped back to rows by
                // subtracting 1, which marks those rows checked, weighted and coloured.
                tbl_list[index].Rows[i].Cells[1].Value = (i + 1);
                tbl_list[index].Rows[i].Cells[2].Value = rawEchoPara.NoE[i];
                tbl_list[index].Rows[i].Cells[3].Value = rawEchoPara.Tw[i];
                tbl_list[index].Rows[i].Cells[4].Value = rawEchoPara.Te[i];
                tbl_list[index].Rows[i].Cells[5].Value = rawEchoPara.Freq[i];
                tbl_list[index].Rows[i].Cells[6].Value = 0;
            }

            //设置表格为全部区域填充
            tbl_list[index].AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //载入合并信息
            for (int j = 0; j < echoCombinePara[index].NumCoGrp; j++)
            {
                //选择框
                tbl_list[index].Rows[echoCombinePara[index].IdGroup[j] - 1].Cells[0].Value = true;
                //权重
                tbl_list[index].Rows[echoCombinePara[index].IdGroup[j] - 1].Cells[6].Value = echoCombinePara[index].Weight[j];
                //背景色
                tbl_list[index].Rows[echoCombinePara[index].IdGroup[j] - 1].DefaultCellStyle.BackColor = Color.BurlyWood;
            }
            //设置单元更新事件
            tbl_list[index].CellContentClick +=new DataGridViewCellEventHandler(gridView_CellContentClick);
        }

        /// <summary>
        /// 设置单元格响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridView_CellContentClick(object sender, EventArgs e)
        {
            //获得当前操作表格
            DataGridView tmp_tbl = (DataGridView)sender;

            // EditedFormattedValue is read instead of Value because a checkbox click has not yet
            // committed the new state to the cell when this event fires.
            if (tmp_tbl.CurrentCell.ColumnIndex == 0)//如果是选择框列
            {
                if ((bool)tmp_tbl.CurrentRow.Cells[0].EditedFormattedValue == true)//如果选中
                {
                    tmp_tbl.CurrentRow.DefaultCellStyle.BackColor = Color.BurlyWood;//背景变色
                    // Checking a row always resets its weight to 1 and discards any earlier value;
                    // unchecking resets it to 0.
                    tmp_tbl.CurrentRow.Cells[6].Value = 1;//权重初始为1
                }
                else//未选中
                {
                    tmp_tbl.CurrentRow.DefaultCellStyle.BackColor = Color.White;//背景变色
                    tmp_tbl.CurrentRow.Cells[6].Value = 0;//权重初始为0
                }
            }

            //遍历表格的行
            for (int i = 0; i < tmp_tbl.Rows.Count; i++)
            {
                // The ReadOnly state of every row's weight cell is re-synced on each click in any
                // column, so a weight can be typed only on checked rows.
                if ((bool)tmp_tbl.Rows[i].Cells[0].EditedFormattedValue == true)//表格中第i行选择框被选中
                    tmp_tbl.Rows[i].Cells[6].ReadOnly = false;//第i行权重项可写
                else//第i行选择框未被选择
                    tmp_tbl.Rows[i].Cells[6].ReadOnly = true;//第i行权重项只读
            }
        }

        /// <summary>
        /// 回波数据合并参数统计并更新到回波合并参数
        /// </summary>
        internal void dataGridConformButtonClick()
        {
            //遍历6个通道
            for (int i = 0; i < 6; i++)
            {
                //与装载一致：第i组参数未建立时，其后的表格均未装载
                if (echoCombinePara[i] == null) break;
                // The counter is both the number of checked groups so far and the next write slot,
                // so the checked IDs are packed at the front. Example with NoG=4 and rows 2 and 4
                // checked: IdGroup becomes [2,4,0,0], Weight becomes [w2,w4,0,0] and NumCoGrp is
                // 2. Slot e is cleared before anything can be written at an index up to e, so
                // packed entries are never wiped later in the loop. IdGroup and Weight need at
                // least NoG slots.
                int tmpNumCoFlag = 0;//实际合并回波组数统计量
                //更新回波合并参数
                for (int e = 0; e < rawEchoPara.NoG; e++)
                {
                    echoCombinePara[i].IdGroup[e] = 0;//清空原组合组序号记录
                    echoCombinePara[i].Weight[e] = 0;//清空原权重
                    if((bool)tbl_list[i].Rows[e].Cells[0].EditedFormattedValue == true)//选中第e组为合并回波
                    {
                        //重新更新合并组参数
                        echoCombinePara[i].IdGroup[tmpNumCoFlag] = e + 1;//记录被合并的回波组序号
                        // NoE, Te and Tw are overwritten on every checked row, so the values from
                        // the last checked row remain. The unboxing casts require that the cells
                        // still hold the int and float values placed there by loadForm.
                        echoCombinePara[i].NoE = (int)tbl_list[i].Rows[e].Cells[2].Value;//第e回波组回波数据个数
                        echoCombinePara[i].Te = (float)tbl_list[i].Rows[e].Cells[4].Value;//第i回波组此第e回波数据的采样间隔
                        echoCombinePara[i].Tw = (float)tbl_list[i].Rows[e].Cells[3].Value;//第i回波组此第e回波数据的采样宽度
                        // Going through ToString then Parse handles both a numeric value set in
                        // code and text typed by the user. Non-numeric text makes float.Parse
                        // throw a FormatException, leaving this channel partly updated.
                        echoCombinePara[i].Weight[tmpNumCoFlag] = float.Parse(tbl_list[i].Rows[e].Cells[6].Value.ToString());//第i回波组此第e回波数据的权重
                        tmpNumCoFlag++;//合并统计量自增
                    }
                }
                //实际合并回波组数
                echoCombinePara[i].NumCoGrp = tmpNumCoFlag;
                //当通道无合并
                if (echoCombinePara[i].NumCoGrp == 0)
                {
                    // With no group checked, the combined echo count, interval and width are reset
                    // to zero instead of keeping values from an earlier selection.
                    echoCombinePara[i].NoE = 0;//最大合并回波数
                    echoCombinePara[i].Te = 0;//合并回波采样间隔
                    echoCombinePara[i].Tw = 0;//合并回波采样宽度
                }
            }
        }
    }
}
