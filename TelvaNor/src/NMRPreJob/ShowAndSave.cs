/*
 * Shows and exports the outcome held in a Result, shaped by the options in a Facepar. ShowResult
 * fills a DataGridView with one labelled row per quantity and one column per fluid whose flag is
 * set. ShowSuggestion writes the suggested acquisition settings for the current ModeType into a
 * TextBox. SaveResult asks the user for a .txt path and passes it to SaveToFile, which writes the
 * configuration, a per-fluid table and the suggestions as one UTF-8 text report. The grid, text
 * box and file all use the same fluid-flag tests (FLOL, FLGS, FLWT, FLMF) and the same mode
 * switch, so they agree on which fluids and suggestions appear. No state is kept between calls;
 * each method reads only its arguments.
 */
using System;
using System.Text;
using System.IO;

namespace NMRPreJob
{
    /// <summary>
    /// Stateless helper class; every member is static and works only on the controls and objects
    /// passed in.
    /// </summary>
    public class ShowAndSave
    {
        //***********************************************************
        //Show Result
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowResult(System.Windows.Forms.DataGridView dgvResult, Facepar facepar, Result result
			)
        {
            // With a null result the grid is left exactly as it was, including any columns from an
            // earlier call.
            if (result != null)
            {
                // Clearing first lets repeated calls rebuild the grid from scratch rather than
                // append fluid columns to an old layout.
                dgvResult.Columns.Clear();
                // The label column must exist before Rows.Add, because a DataGridView with no
                // columns cannot take rows.
                dgvResult.Columns.Add("Result", "Result");
                dgvResult.Columns[dgvResult.Columns.Count - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                // Six rows, one per quantity; the fixed row order 0..5 (HI, diffusion, T1, T2B,
                // T2D, T2) is what each fluid block below relies on when it fills rows by index.
                dgvResult.Rows.Add(6);
                dgvResult.Rows[0].Cells[0].Value = "HI";
                dgvResult.Rows[1].Cells[0].Value = "Diffusion Coeff.[1/2um]";
                dgvResult.Rows[2].Cells[0].Value = "T1 [ms]";
                dgvResult.Rows[3].Cells[0].Value = "T2B [ms]";
                dgvResult.Rows[4].Cells[0].Value = "T2D [ms]";
                dgvResult.Rows[5].Cells[0].Value = "T2 [ms]";

                // Each enabled fluid appends its own column, so a fluid's column index depends on
                // which flags come before it.
                if (facepar.FLOL == 1)
                {
                    dgvResult.Columns.Add("OIL", "OIL");
                    dgvResult.Columns[dgvResult.Columns.Count - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                    // Cells.Count - 1 always points at the column just added. For example, with
                    // FLOL 0 and FLGS 1 the GAS values land in column 1, not column 2.
                    dgvResult.Rows[0].Cells[dgvResult.Rows[0].Cells.Count - 1].Value = result.HIO;
                    dgvResult.Rows[1].Cells[dgvResult.Rows[1].Cells.Count - 1].Value = result.DOIL;
                    dgvResult.Rows[2].Cells[dgvResult.Rows[2].Cells.Count - 1].Value = result.T1OL;
                    dgvResult.Rows[3].Cells[dgvResult.Rows[3].Cells.Count - 1].Value = result.T2BOL;
                    dgvResult.Rows[4].Cells[dgvResult.Rows[4].Cells.Count - 1].Value = result.T2DOL;
                    dgvResult.Rows[5].Cells[dgvResult.Rows[5].Cells.Count - 1].Value = result.T2OL;
                }

                // Tested independently of the oil flag, so oil and gas columns can both appear.
                if (facepar.FLGS == 1)
                {
                    dgvResult.Columns.Add("GAS", "GAS");
                    dgvResult.Columns[dgvResult.Columns.Count - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                    
                    dgvResult.Rows[0].Cells[dgvResult.Rows[0].Cells.Count - 1].Value = result.HIG;
                    dgvResult.Rows[1].Cells[dgvResult.Rows[1].Cells.Count - 1].Value = result.DGAS;
                    dgvResult.Rows[2].Cells[dgvResult.Rows[2].Cells.Count - 1].Value = result.T1GS;
                    dgvResult.Rows[3].Cells[dgvResult.Rows[3].Cells.Count - 1].Value = result.T2BGS;
                    dgvResult.Rows[4].Cells[dgvResult.Rows[4].Cells.Count - 1].Value = result.T2DGS;
                    dgvResult.Rows[5].Cells[dgvResult.Rows[5].Cells.Count - 1].Value = result.T2GS;
                }

                // FLWT is compared with a float literal while the other flags use the integer 1;
                // the branch still runs only when the flag equals one.
                if (facepar.FLWT == 1.0f)
                {
                    dgvResult.Columns.Add("WT", "WT");
                    dgvResult.Columns[dgvResult.Columns.Count - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                    dgvResult.Rows[0].Cells[dgvResult.Rows[0].Cells.Count - 1].Value = result.HIW;
                    dgvResult.Rows[1].Cells[dgvResult.Rows[1].Cells.Count - 1].Value = result.DWT;
                    dgvResult.Rows[2].Cells[dgvResult.Rows[2].Cells.Count - 1].Value = result.T1WT;
                    dgvResult.Rows[3].Cells[dgvResult.Rows[3].Cells.Count - 1].Value = result.T2BWT;
                    dgvResult.Rows[4].Cells[dgvResult.Rows[4].Cells.Count - 1].Value = result.T2DWT;
                    dgvResult.Rows[5].Cells[dgvResult.Rows[5].Cells.Count - 1].Value = result.T2WT;
                }

                // Added last, so when all four flags are set the columns read Result, OIL, GAS,
                // WT, MF.
                if (facepar.FLMF == 1)
                {
                    dgvResult.Columns.Add("MF", "MF");
                    dgvResult.Columns[dgvResult.Columns.Count - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                    dgvResult.Rows[0].Cells[dgvResult.Rows[0].Cells.Count - 1].Value = result.HIMF;
                    dgvResult.Rows[1].Cells[dgvResult.Rows[1].Cells.Count - 1].Value = result.DMF;
                    dgvResult.Rows[2].Cells[dgvResult.Rows[2].Cells.Count - 1].Value = result.T1MF;
                    dgvResult.Rows[3].Cells[dgvResult.Rows[3].Cells.Count - 1].Value = result.T2BMF;
                    dgvResult.Rows[4].Cells[dgvResult.Rows[4].Cells.Count - 1].Value = result.T2DMF;
                    dgvResult.Rows[5].Cells[dgvResult.Rows[5].Cells.Count - 1].Value = result.T2MF;
                }
                // Fill mode shares the grid width among however many columns were added, one to
                // five.
                dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                dgvResult.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            }
        }

        //***********************************************************
        //Show Suggestion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowSuggestion(System.Windows.Forms.TextBox tbSuggestion, Facepar facepar, Result result
			)
        {
            // The builder starts with the mode name and a line break, so every suggestion block
            // below comes under that header.
            StringBuilder strSuggestion = new StringBuilder(facepar.ModeType.ToString() + "" + System.Environment.NewLine);

            // Only these three modes are handled; for any other ModeType value the text box keeps
            // its earlier text.
            switch (facepar.ModeType)
            {
                // Result and its SuggestionResult are read without a null check, so the caller
                // must pass a non-null result.
                case ModeTpype.Standard_T2_Logging:

                    strSuggestion.Append("TE≈" + result.SuggestionResult.StandardT2_TE.ToString() + "(us)" + System.Environment.NewLine);
                    strSuggestion.Append("TW≈" + result.SuggestionResult.StandardT2_TW.ToString() + "(ms)" + System.Environment.NewLine);
                    strSuggestion.Append("没有回波个数：" + result.SuggestionResult.StandardT2_NoEcho.ToString() + "个" + System.Environment.NewLine);

                    tbSuggestion.Text = strSuggestion.ToString();
                    break;

                case ModeTpype.Double_TW:
                    // The double-wait-time suggestion needs oil or gas; with neither flag set the
                    // values are skipped.
                    if (facepar.FLOL == 0 && facepar.FLGS == 0)
                    {
                        // Replacing the builder drops the mode-name header, so the text box shows
                        // only this warning.
                        strSuggestion = new StringBuilder("不同等待时间模式没有分析物模式（请检查是否选中了OIL或GAS流体类型）！");
                    }
                    else
                    {
                        strSuggestion.Append("TE≈" + result.SuggestionResult.DoubleTW_TE.ToString() + "(us)" + System.Environment.NewLine);
                        // Minimum and maximum short wait times share one line, split by spaces
                        // rather than a line break.
                        strSuggestion.Append("TWmin：" + result.SuggestionResult.DoubleTW_TWSmin.ToString() + "(ms)    TWmax：" + result.SuggestionResult.DoubleTW_TWSmax.ToString() + "(ms)" + System.Environment.NewLine);
                        strSuggestion.Append("TWL：" + result.SuggestionResult.DoubleTW_TWL.ToString() + "(ms)" + System.Environment.NewLine);
                        strSuggestion.Append("没有回波个数：" + result.SuggestionResult.DoubleTW_NoEcho.ToString() + "个" + System.Environment.NewLine);
                    }
                    tbSuggestion.Text = strSuggestion.ToString();
                    break;

                case ModeTpype.Double_TE:
                    // Same guard as the double-wait-time case: without oil or gas there is no pair
                    // of echo spacings to suggest.
                    if (facepar.FLOL == 0 && facepar.FLGS == 0)
                    {
                        strSuggestion = new StringBuilder("不同回波间隔模式没有分析物模式（请检查是否选中了OIL或GAS流体类型）！");
                    }
                    else
                    {
                        // Short and long echo spacing are listed first, then the shared wait time,
                        // then the echo counts for short and long TE.
                        strSuggestion.Append("TES：" + result.SuggestionResult.DoubleTE_TES.ToString() + "(us)" + System.Environment.NewLine);
                        strSuggestion.Append("TEL：" + result.SuggestionResult.DoubleTE_TEL.ToString() + "(us)" + System.Environment.NewLine);
                        strSuggestion.Append("TW≈" + result.SuggestionResult.DoubleTE_TW.ToString() + "(ms)" + System.Environment.NewLine);
                        strSuggestion.Append("短TE没有回波个数：" + result.SuggestionResult.DoubleTE_NoEchoS.ToString() + "个" + System.Environment.NewLine);
                        strSuggestion.Append("长TE没有回波个数：" + result.SuggestionResult.DoubleTE_NoEchoL.ToString() + "个" + System.Environment.NewLine);
                    }
                    tbSuggestion.Text = strSuggestion.ToString();
                    break;
            }
        }


        //***********************************************************
        //Save Result and Suggestion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveResult(Facepar facepar, Result result
			)
        {
            // Guards the later SaveToFile call, which reads result fields without checking for
            // null.
            if (result == null)
            {
                System.Windows.Forms.MessageBox.Show("没有结果可以保存！");
                return;
            }

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            // The filter offers only text files; the extension check below applies the same rule
            // to the name that comes back.
            sfd.Filter = "Text(*.txt)|*.txt";
            // Date and time parts go in without zero padding and joined by underscores, so month 3
            // becomes "3", not "03".
            sfd.FileName = "Comp" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "_" + System.DateTime.Now.Minute.ToString();
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string FileName = sfd.FileName;
                // Compares the last four characters without regard to case, so ".txt" and ".TXT"
                // both pass; any other ending returns quietly without writing or warning.
                if (FileName.Substring(FileName.Length - 4, 4).Equals(".TXT", System.StringComparison.OrdinalIgnoreCase))
                {
                    SaveToFile(facepar, result, FileName);
                }
            }
        }

        /// <summary>
        /// Builds the whole report in memory first and only then opens the file, so an exception
        /// while formatting leaves any existing file unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static private void SaveToFile(Facepar facepar, Result result, string path
			)
        {
            StringBuilder strResult = new StringBuilder();
            //第一部分，表头和时间
            strResult.Append("Nova,Definitely Tool = 星河，Goodsucc!" + System.Environment.NewLine);//第一行，工具的ID号
            strResult.Append("Comments" + System.Environment.NewLine);//第二行，表头
            // The chosen path is written into the report itself as well as used as the target.
            strResult.Append("Path:" + path + System.Environment.NewLine);//第三行，文件保存的路径
            strResult.Append("Time:" + System.DateTime.Now.ToString() + System.Environment.NewLine);//第四行，保存文件的时间
            //第二部分，Facepar的结构体内容
            strResult.Append("Logging Configuration".PadRight(75, '=') + System.Environment.NewLine);

            //基础成像配置
            strResult.Append("Basic configuration" + System.Environment.NewLine);
            // Labels are padded to 30 characters so each value starts in column 31; PadRight never
            // trims, so a label of 30 or more characters pushes its value right.
            strResult.Append("FS".PadRight(30, ' ') + facepar.FS.ToString() + System.Environment.NewLine);
            // TUF picks the unit from three entries: 0 gives °F, 1 gives °C, 2 gives k. Any other
            // value throws before the file is opened, so nothing is written.
            strResult.Append("TEMP".PadRight(30, ' ') + facepar.TEMP.ToString() + new string[] { "°F", "°C", "k" }[facepar.TUF] + System.Environment.NewLine);
            // PUPS indexes the pressure units the same way, 0 to 2 for PSIA, MPA and GPA.
            strResult.Append("PRES".PadRight(30, ' ') + facepar.PRES.ToString() + new string[] { "PSIA", "MPA", "GPA" }[facepar.PUPS] + System.Environment.NewLine);
            strResult.Append("G".PadRight(30, ' ') + facepar.G.ToString() + "(Gauss/cm)" + System.Environment.NewLine);
            strResult.Append("TE".PadRight(30, ' ') + facepar.TE.ToString() + "(us)" + System.Environment.NewLine);
            strResult.Append("DFCT".PadRight(30, ' ') + facepar.DFCT.ToString() + "(1024-kHz)" + System.Environment.NewLine);
            strResult.Append(System.Environment.NewLine);

            //流体配置
            strResult.Append("Fluid Types and Configuration" + System.Environment.NewLine);
            // Yes/No flags are shown by indexing a two-item array, so FLDO must be 0 or 1.
            strResult.Append("FLDO".PadRight(30, ' ') + new string[] { "No", "Yes" }[facepar.FLDO] + System.Environment.NewLine);
            strResult.Append("D0OI".PadRight(30, ' ') + facepar.D0OI.ToString() + "(1024μm^2/s)" + System.Environment.NewLine);
            // FLTO follows the same 0/1 rule as FLDO.
            strResult.Append("FLTO".PadRight(30, ' ') + new string[] { "No", "Yes" }[facepar.FLTO] + System.Environment.NewLine);
            strResult.Append("T1OI".PadRight(30, ' ') + facepar.T1OI.ToString() + "(ms)" + System.Environment.NewLine);
            strResult.Append("YOIL".PadRight(30, ' ') + facepar.YOIL.ToString() + System.Environment.NewLine);
            // Dashed 75-character rules split the fluid settings into groups.
            strResult.Append("".PadRight(75, '-') + System.Environment.NewLine);

            // DGFG is another 0/1 flag shown as No or Yes.
            strResult.Append("DGFG".PadRight(30, ' ') + new string[] { "No", "Yes" }[facepar.DGFG] + System.Environment.NewLine);
            strResult.Append("DG".PadRight(30, ' ') + facepar.DG.ToString() + "(1024μm^2/s)" + System.Environment.NewLine);
            // HIGF allows a third state: 2 is written as AutoM.
            strResult.Append("HIGF".PadRight(30, ' ') + new string[] { "No", "Yes", "AutoM" }[facepar.HIGF] + System.Environment.NewLine);
            strResult.Append("HIG".PadRight(30, ' ') + facepar.HIG.ToString() + System.Environment.NewLine);
            strResult.Append("".PadRight(75, '-') + System.Environment.NewLine);

            strResult.Append("RT12".PadRight(30, ' ') + facepar.RT12.ToString() + System.Environment.NewLine);
            strResult.Append("CC".PadRight(30, ' ') + facepar.CC.ToString() + System.Environment.NewLine);
            strResult.Append("".PadRight(75, '-') + System.Environment.NewLine);

            strResult.Append("Shx".PadRight(30, ' ') + facepar.Shx.ToString() + "(mV^-1)" + System.Environment.NewLine);
            strResult.Append("PIMF".PadRight(30, ' ') + facepar.PIMF.ToString() + "(mV^-1)" + System.Environment.NewLine);
            strResult.Append("".PadRight(75, '-') + System.Environment.NewLine);

            //情况对应的流体数据结果
            strResult.Append("Detail Fluid Result" + System.Environment.NewLine);
            // Header row of the fluid table: a blank 15-character cell, then one 15-wide cell for
            // each enabled fluid, tested in the same order as the grid, so header and value
            // columns line up.
            strResult.Append("".PadRight(15, ' ') + (facepar.FLOL == 1 ? "OIL".PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? "GAS".PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? "WT".PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? "MF".PadRight(15, ' ') : "") + System.Environment.NewLine);
            // Each data row repeats the four flag tests so that a fluid missing from the header
            // also leaves no cell in the row. Values wider than 15 characters are not cut and
            // shift the later cells right.
            strResult.Append("HI".PadRight(15, ' ') + (facepar.FLOL == 1 ? result.HIO.ToString().PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? result.HIG.ToString().PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? result.HIW.ToString().PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? result.HIMF.ToString().PadRight(15, ' ') : "") + System.Environment.NewLine);
            // The file table has five quantity rows; the diffusion coefficient shown in the grid
            // has no row here.
            strResult.Append("T1".PadRight(15, ' ') + (facepar.FLOL == 1 ? result.T1OL.ToString().PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? result.T1GS.ToString().PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? result.T1WT.ToString().PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? result.T1MF.ToString().PadRight(15, ' ') : "") + System.Environment.NewLine);
            strResult.Append("T2B".PadRight(15, ' ') + (facepar.FLOL == 1 ? result.T2BOL.ToString().PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? result.T2BGS.ToString().PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? result.T2BWT.ToString().PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? result.T2BMF.ToString().PadRight(15, ' ') : "") + System.Environment.NewLine);
            strResult.Append("T2D".PadRight(15, ' ') + (facepar.FLOL == 1 ? result.T2DOL.ToString().PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? result.T2DGS.ToString().PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? result.T2DWT.ToString().PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? result.T2DMF.ToString().PadRight(15, ' ') : "") + System.Environment.NewLine);
            strResult.Append("T2".PadRight(15, ' ') + (facepar.FLOL == 1 ? result.T2OL.ToString().PadRight(15, ' ') : "") + (facepar.FLGS == 1 ? result.T2GS.ToString().PadRight(15, ' ') : "") + (facepar.FLWT == 1.0f ? result.T2WT.ToString().PadRight(15, ' ') : "") + (facepar.FLMF == 1 ? result.T2MF.ToString().PadRight(15, ' ') : "") + System.Environment.NewLine);
            strResult.Append("".PadRight(75, '-') + System.Environment.NewLine);

            //数据采集参数建议
            strResult.Append("Acquisition Configuration Suggestions" + System.Environment.NewLine);
            // The mode name is written with the same 30-character label padding as the
            // configuration lines.
            strResult.Append("ModeType".PadRight(30, ' ') + facepar.ModeType.ToString() + System.Environment.NewLine);
            // Tdecay appears in the file only; ShowSuggestion does not show it.
            strResult.Append("Tdecay".PadRight(30, ' ') + facepar.Tdecay.ToString() + "(ms)" + System.Environment.NewLine);

            // Mirrors the switch in ShowSuggestion, with padded labels. Modes outside the three
            // cases add no suggestion lines, but the rest of the report is still written.
            switch (facepar.ModeType)
            {
                case ModeTpype.Standard_T2_Logging:
                    strResult.Append("TE≈".PadRight(30, ' ') + result.SuggestionResult.StandardT2_TE.ToString() + "(us)" + System.Environment.NewLine);
                    strResult.Append("TW≈".PadRight(30, ' ') + result.SuggestionResult.StandardT2_TW.ToString() + "(ms)" + System.Environment.NewLine);
                    strResult.Append("没有回波个数：".PadRight(30, ' ') + result.SuggestionResult.StandardT2_NoEcho.ToString() + "个" + System.Environment.NewLine);
                    break;

                case ModeTpype.Double_TW:
                    if (facepar.FLOL == 0 && facepar.FLGS == 0)
                    {
                        // Unlike the display method, this keeps the earlier lines and appends the
                        // warning with no trailing line break.
                        strResult.Append("不同等待时间模式没有分析物模式（请检查是否选中了OIL或GAS流体类型）！");
                    }
                    else
                    {
                        strResult.Append("TE≈".PadRight(30, ' ') + result.SuggestionResult.DoubleTW_TE.ToString() + "(us)" + System.Environment.NewLine);
                        strResult.Append("TWmin：".PadRight(30, ' ') + result.SuggestionResult.DoubleTW_TWSmin.ToString() + "(ms)    TWmax：" + result.SuggestionResult.DoubleTW_TWSmax.ToString() + "(ms)" + System.Environment.NewLine);
                        strResult.Append("TWL：".PadRight(30, ' ') + result.SuggestionResult.DoubleTW_TWL.ToString() + "(ms)" + System.Environment.NewLine);
                        strResult.Append("没有回波个数：".PadRight(30, ' ') + result.SuggestionResult.DoubleTW_NoEcho.ToString() + "个" + System.Environment.NewLine);
                    }
                    break;

                case ModeTpype.Double_TE:
                    if (facepar.FLOL == 0 && facepar.FLGS == 0)
                    {
                        // Same as the double-wait-time warning: appended after the mode lines
                        // without a closing line break.
                        strResult.Append("不同回波间隔模式没有分析物模式（请检查是否选中了OIL或GAS流体类型）！");
                    }
                    else
                    {
                        strResult.Append("TES：".PadRight(30, ' ') + result.SuggestionResult.DoubleTE_TES.ToString() + "(us)" + System.Environment.NewLine);
                        strResult.Append("TEL：".PadRight(30, ' ') + result.SuggestionResult.DoubleTE_TEL.ToString() + "(us)" + System.Environment.NewLine);
                        strResult.Append("TW≈".PadRight(30, ' ') + result.SuggestionResult.DoubleTE_TW.ToString() + "(ms)" + System.Environment.NewLine);
                        strResult.Append("短TE没有回波个数：".PadRight(30, ' ') + result.SuggestionResult.DoubleTE_NoEchoS.ToString() + "个" + System.Environment.NewLine);
                        strResult.Append("长TE没有回波个数：".PadRight(30, ' ') + result.SuggestionResult.DoubleTE_NoEchoL.ToString() + "个" + System.Environment.NewLine);
                    }
                    break;
            }
            // Starts with a line break so the footer lands on its own line even after a warning
            // that lacks one.
            strResult.Append(System.Environment.NewLine + "Logging Configuration".PadRight(75, '=') + System.Environment.NewLine);
            strResult.Append("Built By Nova" + System.Environment.NewLine);

            // FileMode.Create truncates an existing file of the same name, so a repeated save
            // overwrites rather than appends.
            FileStream fs2 = new FileStream(path, FileMode.Create, FileAccess.Write);
            fs2.Flush();
            // The UTF-8 encoding object writes a byte-order mark at the start of the file, and the
            // non-ASCII labels and units are stored as UTF-8.
            StreamWriter sw2 = new StreamWriter(fs2, System.Text.Encoding.UTF8);
            sw2.Write(strResult.ToString());
            sw2.Flush();
            // Closing the writer also closes the FileStream beneath it, so the later fs2.Close has
            // nothing left to release.
            sw2.Close();
            fs2.Close();

            // Runs only after the write has finished and tells the user the full path of the saved
            // file.
            System.Windows.Forms.MessageBox.Show("结果和建议保存完成！" + System.Environment.NewLine +"文件保存在：" +path);
        }
    }
}
