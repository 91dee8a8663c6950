/*
 * A dialog that edits one parameter set, paranMD.paranAL.paranFacePar, and then runs processing on
 * it. ReadParameters loads the set through WorkStart and ShowParameters puts it into the controls.
 * Apply, delete and the segment editor change that same object in memory. SaveParameters loads
 * again, puts the edited object back, copies the control values into it, runs ParanProcessMD, then
 * copies the chosen output curves from the CIF file into the WIS file. Both WorkStart calls are
 * followed by WorkOver on the zero-result path and on the normal path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using TelvaNor.Global;
using System.IO;
using TelvaNor.NMR1D_Common;
namespace TelvaNor.NMR1D_Common
{
	
	/// <summary>
	/// Edits one parameter set held in paranMD.paranAL.paranFacePar. Depth segments and their
	/// coefficient lists are kept index-aligned, and Save runs processing and copies the result
	/// curves.
	/// </summary>
	public class RPC_UI : Form
	{
		/// <summary>
		/// Created once and reused by the first load, reload and save; its paranAL.paranFacePar is
		/// the working object that every handler reads or changes.
		/// </summary>
		ParanMD paranMD;
		
		private System.ComponentModel.IContainer components = null;
		
		private Button reloadButton;
		
		private Button saveButton;
		
		private GroupBox optionsGroupBox;
		
		/// <summary>
		/// Holds LevSmooth, an integer; Save truncates whatever decimal the control holds.
		/// </summary>
		private NumericUpDown smoothLevelUpDown;
		
		private NumericUpDown bfvmnUpDown;
		
		private Label optionLabel1;
		
		private Label optionLabel2;
		
		/// <summary>
		/// Its SelectedIndex picks which entry of each ParanOutNameTable array is copied from CIF
		/// to WIS on Save.
		/// </summary>
		private ComboBox outputNameComboBox;
		
		private Label optionLabel3;
		
		/// <summary>
		/// Its SelectedIndex is stored as IselectName on Save, with no other use in this form.
		/// </summary>
		private ComboBox inputNameComboBox;
		
		private Label optionLabel4;
		
		private GroupBox t2CutoffGroupBox;
		
		/// <summary>
		/// The seven cutoff controls map to T2CBIN[0] through T2CBIN[6] by the number in their
		/// name, not by the order they are declared.
		/// </summary>
		private NumericUpDown t2Cutoff7UpDown;
		
		private NumericUpDown t2Cutoff6UpDown;
		
		private NumericUpDown t2Cutoff5UpDown;
		
		private NumericUpDown t2Cutoff3UpDown;
		
		private NumericUpDown t2Cutoff4UpDown;
		
		private NumericUpDown t2Cutoff2UpDown;
		
		private NumericUpDown t2Cutoff1UpDown;
		
		private GroupBox depthGroupBox;
		
		/// <summary>
		/// This control and topDepthUpDown hold the processing range TopDepProc and BotDepProc,
		/// which is separate from the per-segment bounds in the grid.
		/// </summary>
		private NumericUpDown bottomDepthUpDown;
		
		private NumericUpDown topDepthUpDown;
		
		private Label depthLabel1;
		
		private Label depthLabel2;
		
		private GroupBox segmentGroupBox;
		
		/// <summary>
		/// Filled from the first segment's top and passed, with segmentBottomUpDown, to RPC_Par as
		/// its start and end depth.
		/// </summary>
		private NumericUpDown segmentTopUpDown;
		
		private NumericUpDown segmentBottomUpDown;
		
		private Button deleteSegmentButton;
		
		/// <summary>
		/// Rows mirror TopDepSeg and BotDepSeg in list order, so a row index is the segment index
		/// used by every coefficient list.
		/// </summary>
		private DataGridView segmentGrid;
		
		private DataGridViewTextBoxColumn topDepthColumn;
		
		private DataGridViewTextBoxColumn bottomDepthColumn;
		
		private Label segmentLabel1;
		
		private Label segmentLabel2;
		
		private Button editSegmentsButton;
		
		private GroupBox segmentParamGroupBox;
		
		private Button applyButton;
		
		/// <summary>
		/// This label and segmentTopLabel show the bounds of the segment whose coefficients are
		/// currently in the controls below.
		/// </summary>
		private Label segmentBottomLabel;
		
		private Label segmentTopLabel;
		
		/// <summary>
		/// These coefficient controls show one segment at a time and reach paranFacePar only
		/// through the Apply button.
		/// </summary>
		private NumericUpDown t2ccUpDown;
		
		private NumericUpDown t2cUpDown;
		
		private NumericUpDown sbviUpDown;
		
		private NumericUpDown hydrogenIndexUpDown;
		
		private GroupBox ktimGroupBox;
		
		private NumericUpDown ktimCUpDown;
		
		private NumericUpDown ktimBUpDown;
		
		private NumericUpDown ktimAUpDown;
		
		private Label ktimLabel1;
		
		private Label ktimLabel2;
		
		private Label ktimLabel3;
		
		private GroupBox ksdrGroupBox;
		
		private NumericUpDown ksdrCUpDown;
		
		private NumericUpDown ksdrBUpDown;
		
		private NumericUpDown ksdrAUpDown;
		
		private Label ksdrLabel1;
		
		private Label ksdrLabel2;
		
		private Label ksdrLabel3;
		
		private Label segmentParamLabel1;
		
		private Label segmentParamLabel2;
		
		private Label segmentParamLabel3;
		
		private Label segmentParamLabel4;
		
		private Label segmentParamLabel5;
		
		private Button closeButton;
		
		public RPC_UI()
        {
			// paranMD must exist and the controls must be created before LoadParameters fills
			// them, hence this order.
			paranMD = new ParanMD();
			InitializeComponent();
			// If WorkStart fails, the message box appears here during construction and the
			// controls keep their designer defaults.
			LoadParameters();
		}
		
		private void LoadParameters()
        {
            this.ReadParameters(1);
		}
		
		/// <summary>
		/// mode is passed straight to WorkStart; both the constructor and reload use 1.
		/// </summary>
		private void ReadParameters(int mode)
        {
            // 获取格式参数
            int result = paranMD.WorkStart(GlobalParameters.WisFile, mode);
            // WorkStart returning 0 is treated as failure. WorkOver still runs before returning,
            // as on the success path.
            if( result == 0 )
			{
				paranMD.WorkOver();
				MessageBox.Show( HiddenStrings.HiddenString.Get(40486) );
				return ;
			}
			// Parameters are shown before WorkOver, while paranAL still holds what WorkStart read.
			ShowParameters( paranMD.paranAL.paranFacePar );
			paranMD.WorkOver();
		}
		
		/// <summary>
		/// Assigning a NumericUpDown value outside the control's range throws
		/// ArgumentOutOfRangeException; the maximum set on these controls is 100000. Casting a NaN
		/// or infinite float to decimal throws OverflowException. Stored values must stay within
		/// these limits.
		/// </summary>
		private void ShowParameters( ParanFacePar par )
        {
            // 读入参数，显示数据表格和文本框中的初始化参数
            // 清除表格数据
            segmentGrid.Rows.Clear();
			// 添加行数
			segmentGrid.Rows.Add( par.TopDepSeg.Count );
			// 打印表格数据
			int i;
			// BotDepSeg must have at least as many entries as TopDepSeg, since both are read at
			// each i.
			for( i = 0; i < par.TopDepSeg.Count; i++ )
			{
				// The header is a fixed text plus a 1-based number, so row 0 shows 1;
				// ShowParameters is called again after a delete to renumber.
				segmentGrid.Rows[i].HeaderCell.Value = HiddenStrings.HiddenString.Get(40506) + ( i + 1 ).ToString();
				segmentGrid.Rows[i].Cells[0].Value = par.TopDepSeg[i];
				segmentGrid.Rows[i].Cells[1].Value = par.BotDepSeg[i];
			}
			// 打印下拉菜单
			inputNameComboBox.Items.Clear();
			for( i = 0; i < par.InNameSet.Length; i++ )
			{
				inputNameComboBox.Items.Add( par.InNameSet[i] );
			}
			outputNameComboBox.Items.Clear();
			for( i = 0; i < par.OutNameSet.Length; i++ )
				outputNameComboBox.Items.Add( par.OutNameSet[i] );
			// SelectedIndex must be -1 or less than the number of items just added, or the
			// assignment throws.
			inputNameComboBox.SelectedIndex = par.IselectName;
			outputNameComboBox.SelectedIndex = par.IselectOutName;
			// 显示参数
			topDepthUpDown.Value = (decimal)par.TopDepProc;
			bottomDepthUpDown.Value = (decimal)par.BotDepProc;
			bfvmnUpDown.Value = (decimal)par.BFVMN;
			// LevSmooth is an int, so this cast to decimal is exact, unlike the float casts around
			// it.
			smoothLevelUpDown.Value = (decimal)par.LevSmooth;
			// T2CBIN must hold at least seven cutoffs, mapped in order to the seven cutoff
			// controls.
			t2Cutoff1UpDown.Value = (decimal)par.T2CBIN[0];
			t2Cutoff2UpDown.Value = (decimal)par.T2CBIN[1];
			t2Cutoff3UpDown.Value = (decimal)par.T2CBIN[2];
			t2Cutoff4UpDown.Value = (decimal)par.T2CBIN[3];
			t2Cutoff5UpDown.Value = (decimal)par.T2CBIN[4];
			t2Cutoff6UpDown.Value = (decimal)par.T2CBIN[5];
			t2Cutoff7UpDown.Value = (decimal)par.T2CBIN[6];
			// Index 0 is read without a check, so at least one segment must exist.
			segmentTopUpDown.Value = (decimal)par.TopDepSeg[0];
			segmentBottomUpDown.Value = (decimal)par.BotDepSeg[0];
			// 显示修改参数
			segmentTopLabel.Text = par.TopDepSeg[0].ToString();
			segmentBottomLabel.Text = par.BotDepSeg[0].ToString();
			i = 0;
			try
			{
				// When no cell is current, CurrentCell is null and the exception is caught, so row
				// 0 is used.
				i = segmentGrid.CurrentCell.RowIndex;
			}
			catch (Exception)
			{
				i = 0;
			}
			if( i < 0 ) i = 0; // 当单击表头时，没有位置，把位置设置到0
			// Every coefficient list must have an entry at i. A grid row index equals the segment
			// index because rows were added in list order.
			hydrogenIndexUpDown.Value = (decimal)par.HINDEX[i];
			sbviUpDown.Value = (decimal)par.SBVIFA[i];
			t2cUpDown.Value = (decimal)par.T2C[i];
			t2ccUpDown.Value = (decimal)par.T2CC[i];
			ksdrAUpDown.Value = (decimal)par.KSDRA[i];
			ksdrBUpDown.Value = (decimal)par.KSDRB[i];
			ksdrCUpDown.Value = (decimal)par.KSDRC[i];
			ktimAUpDown.Value = (decimal)par.KTIMA[i];
			ktimBUpDown.Value = (decimal)par.KTIMB[i];
			ktimCUpDown.Value = (decimal)par.KTIMC[i];
		}
		
		/// <summary>
		/// Overwrites the finish file with the current local time followed by a fixed suffix;
		/// SaveParameters writes the same line inline.
		/// </summary>
		private void WriteFinishTime()
        {
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(25368));
        }
		
		/// <summary>
		/// Steps run in this order: load, put back the edited object, copy the controls, process,
		/// WorkOver, copy curves, record run info, then write the status line.
		/// </summary>
		internal void SaveParameters()
        {
            // 保存处理
            ParanFacePar facePar = paranMD.paranAL.paranFacePar;
			// facePar is taken before WorkStart and assigned back right after it. This makes the
			// object carrying the segment and coefficient edits made in this dialog the one that
			// is processed, whatever WorkStart loads.
			int result = paranMD.WorkStart(GlobalParameters.WisFile, 1);
			if( result == 0 )
			{
				paranMD.WorkOver();
				// This is the same message as a failed load; nothing is processed or copied, and
				// the edits stay in facePar.
				MessageBox.Show( HiddenStrings.HiddenString.Get(40486) );
				return ;
			}
			// 将参数全部获取
			paranMD.paranAL.paranFacePar = facePar;
			// Per-segment coefficients are not read from the controls here. Only values already
			// stored by Apply are saved; unapplied edits in the segment group are not.
			paranMD.paranAL.paranFacePar.TopDepProc = (float)topDepthUpDown.Value;
			// Decimal to float keeps about seven significant digits. Near 100000 float steps are
			// 1/128 ≈ 0.0078, so a depth like 99999.999 loses its third decimal.
			paranMD.paranAL.paranFacePar.BotDepProc = (float)bottomDepthUpDown.Value;
			paranMD.paranAL.paranFacePar.BFVMN = (float)bfvmnUpDown.Value;
			// The cast to int drops any fraction.
			paranMD.paranAL.paranFacePar.LevSmooth = (int)smoothLevelUpDown.Value;
			// Same index mapping as ShowParameters: cutoff control n goes to T2CBIN[n - 1].
			paranMD.paranAL.paranFacePar.T2CBIN[0] = (float)t2Cutoff1UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[1] = (float)t2Cutoff2UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[2] = (float)t2Cutoff3UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[3] = (float)t2Cutoff4UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[4] = (float)t2Cutoff5UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[5] = (float)t2Cutoff6UpDown.Value;
			paranMD.paranAL.paranFacePar.T2CBIN[6] = (float)t2Cutoff7UpDown.Value;
			// SelectedIndex is -1 when nothing is selected, and that value is stored as it is.
			paranMD.paranAL.paranFacePar.IselectName = inputNameComboBox.SelectedIndex;
			paranMD.paranAL.paranFacePar.IselectOutName = outputNameComboBox.SelectedIndex;
			// Processing uses the restored object with the control values just copied in, plus
			// whatever per-segment values Apply stored earlier.
			paranMD.ParanProcessMD();
			paranMD.WorkOver();
			// 存储一部分数据
			int outindex = paranMD.paranAL.paranFacePar.IselectOutName;
			// outindex picks one entry in each name array, so an output name must be selected; -1
			// cannot index them.
			ParanOutNameTable outNames = new ParanOutNameTable();
			Bravitix.LoggingDataIO.WIS.WISOperater wisOpe = new Bravitix.LoggingDataIO.WIS.WISOperater();
			// Curves are read from the CIF file and written into the WIS file. This runs after
			// ParanProcessMD and WorkOver, so it sees what that run left in the CIF file.
			wisOpe.OpenFile( GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330) ); // 写入打开的图件
			Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater cifOpe = new Bravitix.LoggingDataIO.CIFP_CIFLog.CifpOperater();
			cifOpe.OpenFile( GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330) ); // 读数据的文件
			// When ReadCurve gives null the curve is skipped without notice, and the copy goes on
			// with the next name.
			Bravitix.LoggingDataIO.ICurve citem = cifOpe.ReadCurve( outNames.T2CV[outindex] );
			// The same read-then-write step repeats for 28 names in fixed order; a further curve
			// needs another read and null-checked write pair.
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMT[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PME[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMCC[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMCL[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.SWB[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.SWBF[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.KSDR[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.KTIM[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.T2LM[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.T2LMF[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.T2LMB[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			// PMB1 to PMB7 and then PMF1 to PMF7 follow the same pattern, each read from its own
			// array at outindex.
			citem = cifOpe.ReadCurve( outNames.PMB1[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB2[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB3[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB4[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB5[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB6[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMB7[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF1[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF2[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF3[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF4[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF5[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF6[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			citem = cifOpe.ReadCurve( outNames.PMF7[outindex] );
			if( citem != null )
				wisOpe.WriteCurve(citem);
			// Both files are closed only after all 28 reads and writes have run.
			wisOpe.CloseFile();
			cifOpe.CloseFile();
			// Run info is added after both files are closed and before the status line is written.
			NMRProjectAnalysis.AddRuninfo();
			// WriteAllText replaces the whole status file, so it only ever holds the latest status
			// line.
			File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(25368)); 
		}
		
		internal void RefreshView()
        {
        }
		
		/// <summary>
		/// Writes into the segment selected in the grid. Nothing is written to file until Save runs
		/// processing.
		/// </summary>
		private void ApplySegmentParameters()
        {
            // 赋值图片参数
            // 获取行值
            int i = segmentGrid.CurrentCell.RowIndex;
			// Values are written straight into paranFacePar at the grid's current row, so a later
			// delete, save or edit dialog sees them. The float cast narrows, so 0.333 is kept as
			// the nearest float.
			paranMD.paranAL.paranFacePar.HINDEX[i] = (float)hydrogenIndexUpDown.Value;
			paranMD.paranAL.paranFacePar.SBVIFA[i] = (float)sbviUpDown.Value;
			paranMD.paranAL.paranFacePar.T2C[i] = (float)t2cUpDown.Value;
			paranMD.paranAL.paranFacePar.T2CC[i] = (float)t2ccUpDown.Value;
			paranMD.paranAL.paranFacePar.KSDRA[i] = (float)ksdrAUpDown.Value;
			paranMD.paranAL.paranFacePar.KSDRB[i] = (float)ksdrBUpDown.Value;
			paranMD.paranAL.paranFacePar.KSDRC[i] = (float)ksdrCUpDown.Value;
			paranMD.paranAL.paranFacePar.KTIMA[i] = (float)ktimAUpDown.Value;
			paranMD.paranAL.paranFacePar.KTIMB[i] = (float)ktimBUpDown.Value;
			paranMD.paranAL.paranFacePar.KTIMC[i] = (float)ktimCUpDown.Value;
		}
		
		/// <summary>
		/// The twelve lists are parallel, one entry per segment. All of them must lose the same
		/// index, or coefficients shift onto the wrong depth interval.
		/// </summary>
		private void RemoveSegment( ParanFacePar par, int index )
		{
			par.TopDepSeg.RemoveAt( index );
			par.BotDepSeg.RemoveAt( index );
			par.HINDEX.RemoveAt( index );
			par.SBVIFA.RemoveAt( index );
			par.T2C.RemoveAt( index );
			par.T2CC.RemoveAt( index );
			par.KSDRA.RemoveAt( index );
			par.KSDRB.RemoveAt( index );
			par.KSDRC.RemoveAt( index );
			par.KTIMA.RemoveAt( index );
			par.KTIMB.RemoveAt( index );
			par.KTIMC.RemoveAt( index );
		}
		
		/// <summary>
		/// Runs on every way the form closes. It reports 100 percent progress and writes a closing
		/// status line.
		/// </summary>
		private void RPC_UI_FormClosing( object sender, FormClosingEventArgs e )
        {
            GlobalParameters.UpdateProcess( HiddenStrings.HiddenString.Get(3756), 100f );
            // This runs after any earlier Save and WriteAllText replaces the file, so after
            // closing the file holds this closing line, not Save's line.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
		}
		private void reloadButton_Click( object sender, EventArgs e )
		{
			// 重新读取目录
			ReadParameters(1);
		}
		private void closeButton_Click( object sender, EventArgs e )
		{
			// Close raises FormClosing, so the progress update and closing status line are written
			// from here as well.
			Close();
		}
		private void saveButton_Click( object sender, EventArgs e )
		{
			// 进行文件的保存操作
			SaveParameters();
		}
		private void editSegmentsButton_Click( object sender, EventArgs e )
		{
			// 打开参数编辑窗口
			RPC_Par rpPop = new RPC_Par( paranMD.paranAL.paranFacePar, (float)segmentTopUpDown.Value, (float)segmentBottomUpDown.Value ); // 参数：编辑窗口，起止深度
			// The ShowDialog result is not checked. Whatever _ParanFacePar holds on close replaces
			// the current parameters and is shown again.
			rpPop.ShowDialog(); // 显示并获取参数
			paranMD.paranAL.paranFacePar = rpPop._ParanFacePar; // 赋值参数
			ShowParameters( paranMD.paranAL.paranFacePar );
		}
		/// <summary>
		/// Refusing to delete when only one row remains keeps at least one segment. ShowParameters
		/// reads TopDepSeg[0] and BotDepSeg[0], and i + 1 and i - 1 below must stay in range.
		/// </summary>
		private void deleteSegmentButton_Click( object sender, EventArgs e )
		{
			// 删除深度段
			if( segmentGrid.Rows.Count == 1 )
			{
				MessageBox.Show( HiddenStrings.HiddenString.Get(32822) );
				return ;
			}
			// The row-count guard above means this row has a neighbour on at least one side.
			int i = segmentGrid.CurrentCell.RowIndex;
			if( i >= 0 && i < segmentGrid.Rows.Count )
			{
				if( i == 0 )
				{
					// Removing the first segment moves its top onto the second segment, so the
					// covered range still starts at the same depth.
					paranMD.paranAL.paranFacePar.TopDepSeg[i + 1] = paranMD.paranAL.paranFacePar.TopDepSeg[i];
					// For 1000–1100 and 1100–1200 with row 0 selected, TopDepSeg[1] becomes 1000
					// before removal, leaving one segment 1000–1200.
					RemoveSegment( paranMD.paranAL.paranFacePar, i );
				}else if( i == segmentGrid.Rows.Count - 1 )
				{
					// Removing the last segment stretches the one before it down to the old bottom
					// depth.
					paranMD.paranAL.paranFacePar.BotDepSeg[i - 1] = paranMD.paranAL.paranFacePar.BotDepSeg[i];
					// For 1000–1100 and 1100–1200 with the second row selected, BotDepSeg[0]
					// becomes 1200 before removal, leaving one segment 1000–1200.
					RemoveSegment( paranMD.paranAL.paranFacePar, i );
				}
				else
				{
					// Removing a middle segment hands its interval to the next one: that segment's
					// top becomes the previous segment's bottom. For 1000–1100, 1100–1200,
					// 1200–1300, deleting the second leaves 1000–1100 and 1100–1300.
					paranMD.paranAL.paranFacePar.TopDepSeg[i + 1] = paranMD.paranAL.paranFacePar.BotDepSeg[i - 1];
					RemoveSegment( paranMD.paranAL.paranFacePar, i );
				}
			}
			// Rebuilds the grid from the shortened lists so that row numbers and row indexes match
			// the segments again.
			ShowParameters( paranMD.paranAL.paranFacePar );
		}
		private void applyButton_Click( object sender, EventArgs e )
		{
			// 赋值图片参数
			ApplySegmentParameters();
		}
		/// <summary>
		/// Row i of the grid is segment i, so the coefficient lists are read at the same index.
		/// </summary>
		private void segmentGrid_CellMouseClick( object sender, DataGridViewCellMouseEventArgs e )
		{
			// 单击表格改变图片参数数据
			int i = segmentGrid.CurrentCell.RowIndex;
			// 显示修改参数
			segmentTopLabel.Text = segmentGrid.Rows[i].Cells[0].Value.ToString();
			segmentBottomLabel.Text = segmentGrid.Rows[i].Cells[1].Value.ToString();
			// Selecting a row replaces the values in the coefficient controls, so edits not yet
			// applied to the previous row are lost.
			hydrogenIndexUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.HINDEX[i];
			sbviUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.SBVIFA[i];
			t2cUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.T2C[i];
			t2ccUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.T2CC[i];
			ksdrAUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KSDRA[i];
			ksdrBUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KSDRB[i];
			ksdrCUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KSDRC[i];
			ktimAUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KTIMA[i];
			ktimBUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KTIMB[i];
			ktimCUpDown.Value = (decimal)paranMD.paranAL.paranFacePar.KTIMC[i];
		}
		private void ShowHelp( object sender, EventArgs e )
		{
			// 帮助说明
			MessageBox.Show( HiddenStrings.HiddenString.Get(40514) );
		}

		/// <summary>
		/// The components container is disposed only on an explicit dispose (disposing true) and
		/// only when it was created. The base Form then releases the controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPC_UI));
			this.reloadButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.smoothLevelUpDown = new System.Windows.Forms.NumericUpDown();
			this.bfvmnUpDown = new System.Windows.Forms.NumericUpDown();
			this.optionLabel1 = new System.Windows.Forms.Label();
			this.optionLabel2 = new System.Windows.Forms.Label();
			this.outputNameComboBox = new System.Windows.Forms.ComboBox();
			this.optionLabel3 = new System.Windows.Forms.Label();
			this.inputNameComboBox = new System.Windows.Forms.ComboBox();
			this.optionLabel4 = new System.Windows.Forms.Label();
			this.t2CutoffGroupBox = new System.Windows.Forms.GroupBox();
			this.t2Cutoff7UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff6UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff5UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff3UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff4UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff2UpDown = new System.Windows.Forms.NumericUpDown();
			this.t2Cutoff1UpDown = new System.Windows.Forms.NumericUpDown();
			this.depthGroupBox = new System.Windows.Forms.GroupBox();
			this.bottomDepthUpDown = new System.Windows.Forms.NumericUpDown();
			this.topDepthUpDown = new System.Windows.Forms.NumericUpDown();
			this.depthLabel1 = new System.Windows.Forms.Label();
			this.depthLabel2 = new System.Windows.Forms.Label();
			this.segmentGroupBox = new System.Windows.Forms.GroupBox();
			this.segmentTopUpDown = new System.Windows.Forms.NumericUpDown();
			this.segmentBottomUpDown = new System.Windows.Forms.NumericUpDown();
			this.deleteSegmentButton = new System.Windows.Forms.Button();
			this.segmentGrid = new System.Windows.Forms.DataGridView();
			this.topDepthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bottomDepthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.segmentLabel1 = new System.Windows.Forms.Label();
			this.segmentLabel2 = new System.Windows.Forms.Label();
			this.editSegmentsButton = new System.Windows.Forms.Button();
			this.segmentParamGroupBox = new System.Windows.Forms.GroupBox();
			this.applyButton = new System.Windows.Forms.Button();
			this.segmentBottomLabel = new System.Windows.Forms.Label();
			this.segmentTopLabel = new System.Windows.Forms.Label();
			this.t2ccUpDown = new System.Windows.Forms.NumericUpDown();
			this.t2cUpDown = new System.Windows.Forms.NumericUpDown();
			this.sbviUpDown = new System.Windows.Forms.NumericUpDown();
			this.hydrogenIndexUpDown = new System.Windows.Forms.NumericUpDown();
			this.ktimGroupBox = new System.Windows.Forms.GroupBox();
			this.ktimCUpDown = new System.Windows.Forms.NumericUpDown();
			this.ktimBUpDown = new System.Windows.Forms.NumericUpDown();
			this.ktimAUpDown = new System.Windows.Forms.NumericUpDown();
			this.ktimLabel1 = new System.Windows.Forms.Label();
			this.ktimLabel2 = new System.Windows.Forms.Label();
			this.ktimLabel3 = new System.Windows.Forms.Label();
			this.ksdrGroupBox = new System.Windows.Forms.GroupBox();
			this.ksdrCUpDown = new System.Windows.Forms.NumericUpDown();
			this.ksdrBUpDown = new System.Windows.Forms.NumericUpDown();
			this.ksdrAUpDown = new System.Windows.Forms.NumericUpDown();
			this.ksdrLabel1 = new System.Windows.Forms.Label();
			this.ksdrLabel2 = new System.Windows.Forms.Label();
			this.ksdrLabel3 = new System.Windows.Forms.Label();
			this.segmentParamLabel1 = new System.Windows.Forms.Label();
			this.segmentParamLabel2 = new System.Windows.Forms.Label();
			this.segmentParamLabel3 = new System.Windows.Forms.Label();
			this.segmentParamLabel4 = new System.Windows.Forms.Label();
			this.segmentParamLabel5 = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.optionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smoothLevelUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bfvmnUpDown)).BeginInit();
			this.t2CutoffGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff7UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff6UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff5UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff3UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff4UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff2UpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff1UpDown)).BeginInit();
			this.depthGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomDepthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topDepthUpDown)).BeginInit();
			this.segmentGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.segmentTopUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentBottomUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentGrid)).BeginInit();
			this.segmentParamGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.t2ccUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t2cUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbviUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hydrogenIndexUpDown)).BeginInit();
			this.ktimGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ktimCUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ktimBUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ktimAUpDown)).BeginInit();
			this.ksdrGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ksdrCUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ksdrBUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ksdrAUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// reloadButton
			// 
			resources.ApplyResources(this.reloadButton, HiddenStrings.HiddenString.Get(40528));
			this.reloadButton.Name = HiddenStrings.HiddenString.Get(40528);
			this.reloadButton.UseVisualStyleBackColor = true;
			this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
			// 
			// saveButton
			// 
			resources.ApplyResources(this.saveButton, HiddenStrings.HiddenString.Get(19068));
			this.saveButton.Name = HiddenStrings.HiddenString.Get(19068);
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Controls.Add(this.smoothLevelUpDown);
			this.optionsGroupBox.Controls.Add(this.bfvmnUpDown);
			this.optionsGroupBox.Controls.Add(this.optionLabel1);
			this.optionsGroupBox.Controls.Add(this.optionLabel2);
			this.optionsGroupBox.Controls.Add(this.outputNameComboBox);
			this.optionsGroupBox.Controls.Add(this.optionLabel3);
			this.optionsGroupBox.Controls.Add(this.inputNameComboBox);
			this.optionsGroupBox.Controls.Add(this.optionLabel4);
			resources.ApplyResources(this.optionsGroupBox, HiddenStrings.HiddenString.Get(19882));
			this.optionsGroupBox.Name = HiddenStrings.HiddenString.Get(19882);
			this.optionsGroupBox.TabStop = false;
			// 
			// smoothLevelUpDown
			// 
			resources.ApplyResources(this.smoothLevelUpDown, HiddenStrings.HiddenString.Get(40560));
			this.smoothLevelUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.smoothLevelUpDown.Name = HiddenStrings.HiddenString.Get(40560);
			// 
			// bfvmnUpDown
			// 
			this.bfvmnUpDown.Hexadecimal = false;
			resources.ApplyResources(this.bfvmnUpDown, HiddenStrings.HiddenString.Get(40628));
			this.bfvmnUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.bfvmnUpDown.Name = HiddenStrings.HiddenString.Get(40628);
			// 
			// optionLabel1
			// 
			resources.ApplyResources(this.optionLabel1, HiddenStrings.HiddenString.Get(2104));
			this.optionLabel1.Name = HiddenStrings.HiddenString.Get(2104);
			// 
			// optionLabel2
			// 
			resources.ApplyResources(this.optionLabel2, HiddenStrings.HiddenString.Get(1872));
			this.optionLabel2.Name = HiddenStrings.HiddenString.Get(1872);
			// 
			// outputNameComboBox
			// 
			this.outputNameComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.outputNameComboBox, HiddenStrings.HiddenString.Get(40680));
			this.outputNameComboBox.Name = HiddenStrings.HiddenString.Get(40680);
			// 
			// optionLabel3
			// 
			resources.ApplyResources(this.optionLabel3, HiddenStrings.HiddenString.Get(1584));
			this.optionLabel3.Name = HiddenStrings.HiddenString.Get(1584);
			// 
			// inputNameComboBox
			// 
			this.inputNameComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.inputNameComboBox, HiddenStrings.HiddenString.Get(40720));
			this.inputNameComboBox.Name = HiddenStrings.HiddenString.Get(40720);
			// 
			// optionLabel4
			// 
			resources.ApplyResources(this.optionLabel4, HiddenStrings.HiddenString.Get(2858));
			this.optionLabel4.Name = HiddenStrings.HiddenString.Get(2858);
			// 
			// t2CutoffGroupBox
			// 
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff7UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff6UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff5UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff3UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff4UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff2UpDown);
			this.t2CutoffGroupBox.Controls.Add(this.t2Cutoff1UpDown);
			resources.ApplyResources(this.t2CutoffGroupBox, HiddenStrings.HiddenString.Get(26670));
			this.t2CutoffGroupBox.Name = HiddenStrings.HiddenString.Get(26670);
			this.t2CutoffGroupBox.TabStop = false;
			// 
			// t2Cutoff7UpDown
			// 
			this.t2Cutoff7UpDown.DecimalPlaces = 2;
			this.t2Cutoff7UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff7UpDown, HiddenStrings.HiddenString.Get(40766));
			this.t2Cutoff7UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff7UpDown.Name = HiddenStrings.HiddenString.Get(40766);
			// 
			// t2Cutoff6UpDown
			// 
			this.t2Cutoff6UpDown.DecimalPlaces = 2;
			this.t2Cutoff6UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff6UpDown, HiddenStrings.HiddenString.Get(40814));
			this.t2Cutoff6UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff6UpDown.Name = HiddenStrings.HiddenString.Get(40814);
			// 
			// t2Cutoff5UpDown
			// 
			this.t2Cutoff5UpDown.DecimalPlaces = 2;
			this.t2Cutoff5UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff5UpDown, HiddenStrings.HiddenString.Get(40862));
			this.t2Cutoff5UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff5UpDown.Name = HiddenStrings.HiddenString.Get(40862);
			// 
			// t2Cutoff3UpDown
			// 
			this.t2Cutoff3UpDown.DecimalPlaces = 2;
			this.t2Cutoff3UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff3UpDown, HiddenStrings.HiddenString.Get(40910));
			this.t2Cutoff3UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff3UpDown.Name = HiddenStrings.HiddenString.Get(40910);
			// 
			// t2Cutoff4UpDown
			// 
			this.t2Cutoff4UpDown.DecimalPlaces = 2;
			this.t2Cutoff4UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff4UpDown, HiddenStrings.HiddenString.Get(40958));
			this.t2Cutoff4UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff4UpDown.Name = HiddenStrings.HiddenString.Get(40958);
			// 
			// t2Cutoff2UpDown
			// 
			this.t2Cutoff2UpDown.DecimalPlaces = 2;
			this.t2Cutoff2UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff2UpDown, HiddenStrings.HiddenString.Get(41006));
			this.t2Cutoff2UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff2UpDown.Name = HiddenStrings.HiddenString.Get(41006);
			// 
			// t2Cutoff1UpDown
			// 
			this.t2Cutoff1UpDown.DecimalPlaces = 2;
			this.t2Cutoff1UpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.t2Cutoff1UpDown, HiddenStrings.HiddenString.Get(41054));
			this.t2Cutoff1UpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2Cutoff1UpDown.Name = HiddenStrings.HiddenString.Get(41054);
			// 
			// depthGroupBox
			// 
			this.depthGroupBox.Controls.Add(this.bottomDepthUpDown);
			this.depthGroupBox.Controls.Add(this.topDepthUpDown);
			this.depthGroupBox.Controls.Add(this.depthLabel1);
			this.depthGroupBox.Controls.Add(this.depthLabel2);
			resources.ApplyResources(this.depthGroupBox, HiddenStrings.HiddenString.Get(1388));
			this.depthGroupBox.Name = HiddenStrings.HiddenString.Get(1388);
			this.depthGroupBox.TabStop = false;
			// 
			// bottomDepthUpDown
			// 
			this.bottomDepthUpDown.DecimalPlaces = 3;
			this.bottomDepthUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.bottomDepthUpDown, HiddenStrings.HiddenString.Get(36474));
			this.bottomDepthUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.bottomDepthUpDown.Name = HiddenStrings.HiddenString.Get(36474);
			// 
			// topDepthUpDown
			// 
			this.topDepthUpDown.DecimalPlaces = 3;
			this.topDepthUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.topDepthUpDown, HiddenStrings.HiddenString.Get(36530));
			this.topDepthUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.topDepthUpDown.Name = HiddenStrings.HiddenString.Get(36530);
			// 
			// depthLabel1
			// 
			resources.ApplyResources(this.depthLabel1, HiddenStrings.HiddenString.Get(1494));
			this.depthLabel1.Name = HiddenStrings.HiddenString.Get(1494);
			// 
			// depthLabel2
			// 
			resources.ApplyResources(this.depthLabel2, HiddenStrings.HiddenString.Get(16448));
			this.depthLabel2.Name = HiddenStrings.HiddenString.Get(16448);
			// 
			// segmentGroupBox
			// 
			this.segmentGroupBox.Controls.Add(this.segmentTopUpDown);
			this.segmentGroupBox.Controls.Add(this.segmentBottomUpDown);
			this.segmentGroupBox.Controls.Add(this.deleteSegmentButton);
			this.segmentGroupBox.Controls.Add(this.segmentGrid);
			this.segmentGroupBox.Controls.Add(this.segmentLabel1);
			this.segmentGroupBox.Controls.Add(this.segmentLabel2);
			this.segmentGroupBox.Controls.Add(this.editSegmentsButton);
			resources.ApplyResources(this.segmentGroupBox, HiddenStrings.HiddenString.Get(3628));
			this.segmentGroupBox.Name = HiddenStrings.HiddenString.Get(3628);
			this.segmentGroupBox.TabStop = false;
			// 
			// segmentTopUpDown
			// 
			this.segmentTopUpDown.DecimalPlaces = 3;
			this.segmentTopUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.segmentTopUpDown, HiddenStrings.HiddenString.Get(41102));
			this.segmentTopUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.segmentTopUpDown.Name = HiddenStrings.HiddenString.Get(41102);
			// 
			// segmentBottomUpDown
			// 
			this.segmentBottomUpDown.DecimalPlaces = 3;
			this.segmentBottomUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.segmentBottomUpDown, HiddenStrings.HiddenString.Get(41158));
			this.segmentBottomUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.segmentBottomUpDown.Name = HiddenStrings.HiddenString.Get(41158);
			// 
			// deleteSegmentButton
			// 
			resources.ApplyResources(this.deleteSegmentButton, HiddenStrings.HiddenString.Get(35492));
			this.deleteSegmentButton.Name = HiddenStrings.HiddenString.Get(35492);
			this.deleteSegmentButton.UseVisualStyleBackColor = true;
			this.deleteSegmentButton.Click += new System.EventHandler(this.deleteSegmentButton_Click);
			// 
			// segmentGrid
			// 
			this.segmentGrid.AllowUserToAddRows = false;
			this.segmentGrid.AllowUserToDeleteRows = false;
			this.segmentGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.segmentGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.segmentGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.segmentGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.topDepthColumn,
			this.bottomDepthColumn});
			resources.ApplyResources(this.segmentGrid, HiddenStrings.HiddenString.Get(35404));
			this.segmentGrid.MultiSelect = false;
			this.segmentGrid.Name = HiddenStrings.HiddenString.Get(35404);
			this.segmentGrid.ReadOnly = true;
			this.segmentGrid.RowTemplate.Height = 23;
			this.segmentGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.segmentGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.segmentGrid_CellMouseClick);
			// 
			// topDepthColumn
			// 
			this.topDepthColumn.FillWeight = 95F;
			resources.ApplyResources(this.topDepthColumn, HiddenStrings.HiddenString.Get(35460));
			this.topDepthColumn.Name = HiddenStrings.HiddenString.Get(35460);
			this.topDepthColumn.ReadOnly = true;
			// 
			// bottomDepthColumn
			// 
			this.bottomDepthColumn.FillWeight = 95F;
			resources.ApplyResources(this.bottomDepthColumn, HiddenStrings.HiddenString.Get(35476));
			this.bottomDepthColumn.Name = HiddenStrings.HiddenString.Get(35476);
			this.bottomDepthColumn.ReadOnly = true;
			// 
			// segmentLabel1
			// 
			resources.ApplyResources(this.segmentLabel1, HiddenStrings.HiddenString.Get(3290));
			this.segmentLabel1.Name = HiddenStrings.HiddenString.Get(3290);
			// 
			// segmentLabel2
			// 
			resources.ApplyResources(this.segmentLabel2, HiddenStrings.HiddenString.Get(1304));
			this.segmentLabel2.Name = HiddenStrings.HiddenString.Get(1304);
			// 
			// editSegmentsButton
			// 
			resources.ApplyResources(this.editSegmentsButton, HiddenStrings.HiddenString.Get(35524));
			this.editSegmentsButton.Name = HiddenStrings.HiddenString.Get(35524);
			this.editSegmentsButton.UseVisualStyleBackColor = true;
			this.editSegmentsButton.Click += new System.EventHandler(this.editSegmentsButton_Click);
			// 
			// segmentParamGroupBox
			// 
			this.segmentParamGroupBox.Controls.Add(this.applyButton);
			this.segmentParamGroupBox.Controls.Add(this.segmentBottomLabel);
			this.segmentParamGroupBox.Controls.Add(this.segmentTopLabel);
			this.segmentParamGroupBox.Controls.Add(this.t2ccUpDown);
			this.segmentParamGroupBox.Controls.Add(this.t2cUpDown);
			this.segmentParamGroupBox.Controls.Add(this.sbviUpDown);
			this.segmentParamGroupBox.Controls.Add(this.hydrogenIndexUpDown);
			this.segmentParamGroupBox.Controls.Add(this.ktimGroupBox);
			this.segmentParamGroupBox.Controls.Add(this.ksdrGroupBox);
			this.segmentParamGroupBox.Controls.Add(this.segmentParamLabel1);
			this.segmentParamGroupBox.Controls.Add(this.segmentParamLabel2);
			this.segmentParamGroupBox.Controls.Add(this.segmentParamLabel3);
			this.segmentParamGroupBox.Controls.Add(this.segmentParamLabel4);
			this.segmentParamGroupBox.Controls.Add(this.segmentParamLabel5);
			resources.ApplyResources(this.segmentParamGroupBox, HiddenStrings.HiddenString.Get(41214));
			this.segmentParamGroupBox.Name = HiddenStrings.HiddenString.Get(41214);
			this.segmentParamGroupBox.TabStop = false;
			// 
			// applyButton
			// 
			this.applyButton.AllowDrop = true;
			resources.ApplyResources(this.applyButton, HiddenStrings.HiddenString.Get(33282));
			this.applyButton.Name = HiddenStrings.HiddenString.Get(33282);
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// segmentBottomLabel
			// 
			resources.ApplyResources(this.segmentBottomLabel, HiddenStrings.HiddenString.Get(41236));
			this.segmentBottomLabel.Name = HiddenStrings.HiddenString.Get(41236);
			// 
			// segmentTopLabel
			// 
			resources.ApplyResources(this.segmentTopLabel, HiddenStrings.HiddenString.Get(41272));
			this.segmentTopLabel.Name = HiddenStrings.HiddenString.Get(41272);
			// 
			// t2ccUpDown
			// 
			this.t2ccUpDown.DecimalPlaces = 1;
			this.t2ccUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.t2ccUpDown, HiddenStrings.HiddenString.Get(35698));
			this.t2ccUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2ccUpDown.Name = HiddenStrings.HiddenString.Get(35698);
			// 
			// t2cUpDown
			// 
			this.t2cUpDown.DecimalPlaces = 1;
			this.t2cUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.t2cUpDown, HiddenStrings.HiddenString.Get(41308));
			this.t2cUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.t2cUpDown.Name = HiddenStrings.HiddenString.Get(41308);
			// 
			// sbviUpDown
			// 
			this.sbviUpDown.DecimalPlaces = 3;
			this.sbviUpDown.Increment = new decimal(new int[] {1, 0, 0, 196608});
			resources.ApplyResources(this.sbviUpDown, HiddenStrings.HiddenString.Get(41350));
			this.sbviUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.sbviUpDown.Name = HiddenStrings.HiddenString.Get(41350);
			// 
			// hydrogenIndexUpDown
			// 
			this.hydrogenIndexUpDown.DecimalPlaces = 2;
			this.hydrogenIndexUpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.hydrogenIndexUpDown, HiddenStrings.HiddenString.Get(41394));
			this.hydrogenIndexUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.hydrogenIndexUpDown.Name = HiddenStrings.HiddenString.Get(41394);
			// 
			// ktimGroupBox
			// 
			this.ktimGroupBox.Controls.Add(this.ktimCUpDown);
			this.ktimGroupBox.Controls.Add(this.ktimBUpDown);
			this.ktimGroupBox.Controls.Add(this.ktimAUpDown);
			this.ktimGroupBox.Controls.Add(this.ktimLabel1);
			this.ktimGroupBox.Controls.Add(this.ktimLabel2);
			this.ktimGroupBox.Controls.Add(this.ktimLabel3);
			resources.ApplyResources(this.ktimGroupBox, HiddenStrings.HiddenString.Get(37212));
			this.ktimGroupBox.Name = HiddenStrings.HiddenString.Get(37212);
			this.ktimGroupBox.TabStop = false;
			// 
			// ktimCUpDown
			// 
			this.ktimCUpDown.DecimalPlaces = 2;
			this.ktimCUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.ktimCUpDown, HiddenStrings.HiddenString.Get(41434));
			this.ktimCUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ktimCUpDown.Name = HiddenStrings.HiddenString.Get(41434);
			// 
			// ktimBUpDown
			// 
			this.ktimBUpDown.DecimalPlaces = 2;
			this.ktimBUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.ktimBUpDown, HiddenStrings.HiddenString.Get(41480));
			this.ktimBUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ktimBUpDown.Name = HiddenStrings.HiddenString.Get(41480);
			// 
			// ktimAUpDown
			// 
			this.ktimAUpDown.DecimalPlaces = 2;
			this.ktimAUpDown.Increment = new decimal(new int[] {1, 0, 0, 65536});
			resources.ApplyResources(this.ktimAUpDown, HiddenStrings.HiddenString.Get(41526));
			this.ktimAUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ktimAUpDown.Name = HiddenStrings.HiddenString.Get(41526);
			// 
			// ktimLabel1
			// 
			resources.ApplyResources(this.ktimLabel1, HiddenStrings.HiddenString.Get(20914));
			this.ktimLabel1.Name = HiddenStrings.HiddenString.Get(20914);
			// 
			// ktimLabel2
			// 
			resources.ApplyResources(this.ktimLabel2, HiddenStrings.HiddenString.Get(2522));
			this.ktimLabel2.Name = HiddenStrings.HiddenString.Get(2522);
			// 
			// ktimLabel3
			// 
			resources.ApplyResources(this.ktimLabel3, HiddenStrings.HiddenString.Get(2594));
			this.ktimLabel3.Name = HiddenStrings.HiddenString.Get(2594);
			// 
			// ksdrGroupBox
			// 
			this.ksdrGroupBox.Controls.Add(this.ksdrCUpDown);
			this.ksdrGroupBox.Controls.Add(this.ksdrBUpDown);
			this.ksdrGroupBox.Controls.Add(this.ksdrAUpDown);
			this.ksdrGroupBox.Controls.Add(this.ksdrLabel1);
			this.ksdrGroupBox.Controls.Add(this.ksdrLabel2);
			this.ksdrGroupBox.Controls.Add(this.ksdrLabel3);
			resources.ApplyResources(this.ksdrGroupBox, HiddenStrings.HiddenString.Get(37296));
			this.ksdrGroupBox.Name = HiddenStrings.HiddenString.Get(37296);
			this.ksdrGroupBox.TabStop = false;
			// 
			// ksdrCUpDown
			// 
			this.ksdrCUpDown.DecimalPlaces = 2;
			this.ksdrCUpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.ksdrCUpDown, HiddenStrings.HiddenString.Get(41572));
			this.ksdrCUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ksdrCUpDown.Name = HiddenStrings.HiddenString.Get(41572);
			// 
			// ksdrBUpDown
			// 
			this.ksdrBUpDown.DecimalPlaces = 2;
			this.ksdrBUpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.ksdrBUpDown, HiddenStrings.HiddenString.Get(41618));
			this.ksdrBUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ksdrBUpDown.Name = HiddenStrings.HiddenString.Get(41618);
			// 
			// ksdrAUpDown
			// 
			this.ksdrAUpDown.DecimalPlaces = 2;
			this.ksdrAUpDown.Increment = new decimal(new int[] {1, 0, 0, 131072});
			resources.ApplyResources(this.ksdrAUpDown, HiddenStrings.HiddenString.Get(41664));
			this.ksdrAUpDown.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.ksdrAUpDown.Name = HiddenStrings.HiddenString.Get(41664);
			// 
			// ksdrLabel1
			// 
			resources.ApplyResources(this.ksdrLabel1, HiddenStrings.HiddenString.Get(18518));
			this.ksdrLabel1.Name = HiddenStrings.HiddenString.Get(18518);
			// 
			// ksdrLabel2
			// 
			resources.ApplyResources(this.ksdrLabel2, HiddenStrings.HiddenString.Get(2362));
			this.ksdrLabel2.Name = HiddenStrings.HiddenString.Get(2362);
			// 
			// ksdrLabel3
			// 
			resources.ApplyResources(this.ksdrLabel3, HiddenStrings.HiddenString.Get(1118));
			this.ksdrLabel3.Name = HiddenStrings.HiddenString.Get(1118);
			// 
			// segmentParamLabel1
			// 
			resources.ApplyResources(this.segmentParamLabel1, HiddenStrings.HiddenString.Get(16012));
			this.segmentParamLabel1.Name = HiddenStrings.HiddenString.Get(16012);
			// 
			// segmentParamLabel2
			// 
			resources.ApplyResources(this.segmentParamLabel2, HiddenStrings.HiddenString.Get(1230));
			this.segmentParamLabel2.Name = HiddenStrings.HiddenString.Get(1230);
			// 
			// segmentParamLabel3
			// 
			resources.ApplyResources(this.segmentParamLabel3, HiddenStrings.HiddenString.Get(15944));
			this.segmentParamLabel3.Name = HiddenStrings.HiddenString.Get(15944);
			// 
			// segmentParamLabel4
			// 
			resources.ApplyResources(this.segmentParamLabel4, HiddenStrings.HiddenString.Get(1932));
			this.segmentParamLabel4.Name = HiddenStrings.HiddenString.Get(1932);
			// 
			// segmentParamLabel5
			// 
			resources.ApplyResources(this.segmentParamLabel5, HiddenStrings.HiddenString.Get(1732));
			this.segmentParamLabel5.Name = HiddenStrings.HiddenString.Get(1732);
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, HiddenStrings.HiddenString.Get(41710));
			this.closeButton.Name = HiddenStrings.HiddenString.Get(41710);
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// RPC_UI
			// 
			resources.ApplyResources(this, HiddenStrings.HiddenString.Get(12292));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.segmentParamGroupBox);
			this.Controls.Add(this.segmentGroupBox);
			this.Controls.Add(this.depthGroupBox);
			this.Controls.Add(this.t2CutoffGroupBox);
			this.Controls.Add(this.optionsGroupBox);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.reloadButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = HiddenStrings.HiddenString.Get(41740);
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RPC_UI_FormClosing);
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.smoothLevelUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bfvmnUpDown)).EndInit();
			this.t2CutoffGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff7UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff6UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff5UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff3UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff4UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff2UpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2Cutoff1UpDown)).EndInit();
			this.depthGroupBox.ResumeLayout(false);
			this.depthGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomDepthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topDepthUpDown)).EndInit();
			this.segmentGroupBox.ResumeLayout(false);
			this.segmentGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.segmentTopUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentBottomUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.segmentGrid)).EndInit();
			this.segmentParamGroupBox.ResumeLayout(false);
			this.segmentParamGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.t2ccUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t2cUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbviUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hydrogenIndexUpDown)).EndInit();
			this.ktimGroupBox.ResumeLayout(false);
			this.ktimGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ktimCUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ktimBUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ktimAUpDown)).EndInit();
			this.ksdrGroupBox.ResumeLayout(false);
			this.ksdrGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ksdrCUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ksdrBUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ksdrAUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		
	}
}
