/*
 * Starts the program, routes its first command-line argument to one of several tools, and holds
 * the file paths those tools share. Main sets the UI culture from the install folder and validates
 * the license. It then dispatches on keywords in args[0]: help, update, create, converter,
 * automatic type detection, or otherwise a module run. A module run goes through
 * StartupArgs.ParseArguments, which splits the joined arguments on '?', fills the static paths
 * through InitPaths and then the GlobalParameters settings through InitProject; after that, the
 * safety and licence checks decide whether the module starts. TemplateFiles is a separate holder
 * of template file names, kept either as bare extensions or as full paths under the startup
 * folder.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Threading;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor;
using TelvaNor.Arguments;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TelvaNor.Templates
{
	/// <summary>
	/// Holds template and output file names; every field starts as a bare extension, and when
	/// useFullPaths is true most are replaced by a fixed path under the startup folder.
	/// </summary>
	internal class TemplateFiles
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TemplateFiles(bool useFullPaths)
		{
			this.TemplateCifPath = ".cif";
			this.TemplateCpfPath = ".cpf";
			this.CifPath = ".CIF";
			this.PdfCifPath = ".dlis";
			this.LasExtension = ".las";
			this.PdfExtension = ".pdf";
			this.DocExtension = ".doc";
			this.TemplateCopyPath = ".rtf";
			this.IcoExtension = ".ico";
			this.JpgExtension = ".jpg";
			this.TemplateDlisPath = ".rtf";
			this.DlisDefinePath = ".rtf";
			this.FormDocPath = ".rtf";
			this.FormLasPath = ".rtf";
			this.FormationDocPath = ".rtf";
			this.RemarkDocPath = ".rtf";
			this.ParamInfoDocPath = ".doc";
			this.PdfPath = ".pdf";
			this.LasPath = ".las";
			this.FormIcoPath = ".ico";
			this.DivisionRecordImagePath = ".jpg";
			this.FormationImagePath = ".jpg";
			this.RemarkImagePath = ".jpg";
			this.ParamInfoImagePath = ".jpg";
			// LasExtension, PdfExtension, DocExtension, IcoExtension, JpgExtension, PdfPath and
			// LasPath are not reassigned in this branch, so they keep their extension value in
			// both modes.
			if (useFullPaths)
			{
				this.TemplateCifPath = Application.StartupPath + "\\TmplDatabase\\Template.cif";
				this.TemplateCpfPath = Application.StartupPath + "\\TmplDatabase\\Template.cpf";
				this.CifPath = Application.StartupPath + "\\cif.cif";
				this.PdfCifPath = Application.StartupPath + "\\PDF.cif";
				this.TemplateDlisPath = Application.StartupPath + "\\Tmpl.dlis";
				this.DlisDefinePath = Application.StartupPath + "\\ConfigFiles\\DlisDefine.rtf";
				this.TemplateCopyPath = Application.StartupPath + "\\TmplDatabase\\Template.cif";
				this.FormDocPath = Application.StartupPath + "\\TmplDatabase\\Form.doc";
				this.FormLasPath = Application.StartupPath + "\\TmplDatabase\\Form.las";
				this.FormationDocPath = Application.StartupPath + "\\TmplDatabase\\Formation.doc";
				this.RemarkDocPath = Application.StartupPath + "\\TmplDatabase\\Remark.doc";
				this.ParamInfoDocPath = Application.StartupPath + "\\TmplDatabase\\ParamInfo.doc";
				this.FormIcoPath = Application.StartupPath + "\\TmplDatabase\\Form.ico";
				this.DivisionRecordImagePath = Application.StartupPath + "\\TmplDatabase\\DivisionRecord.jpg";
				this.FormationImagePath = Application.StartupPath + "\\TmplDatabase\\Formation.jpg";
				this.RemarkImagePath = Application.StartupPath + "\\TmplDatabase\\Remark.jpg";
				this.ParamInfoImagePath = Application.StartupPath + "\\TmplDatabase\\ParamInfo.jpg";
			}
		}

		internal string TemplateCifPath;

		internal string TemplateCpfPath;

		internal string CifPath;

		internal string PdfCifPath;

		internal string LasExtension;

		internal string PdfExtension;

		internal string DocExtension;

		internal string TemplateCopyPath;

		internal string IcoExtension;

		internal string JpgExtension;

		internal string TemplateDlisPath;

		internal string DlisDefinePath;

		internal string FormDocPath;

		internal string FormLasPath;

		internal string FormationDocPath;

		internal string RemarkDocPath;

		internal string ParamInfoDocPath;

		internal string PdfPath;

		internal string LasPath;

		internal string FormIcoPath;

		internal string DivisionRecordImagePath;

		internal string FormationImagePath;

		internal string RemarkImagePath;

		internal string ParamInfoImagePath;
	}
}
namespace TelvaNor.Startup
{
	/// <summary>
	/// The attribute makes LicenseManager.Validate(typeof(Program)) in Main ask NmrLicenseProvider
	/// for a license.
	/// </summary>
	[LicenseProvider(typeof(NmrLicenseProvider))]
	internal class Program
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] args)
		{
			// The UI culture is chosen by a case-insensitive substring test on the install folder:
			// any path containing "CALRIFEN" gets en-US resources, and every other path gets
			// zh-CN. Only CurrentUICulture changes; CurrentCulture, which formats numbers, is left
			// as it was.
			if (Application.StartupPath.ToUpper().Contains("CALRIFEN".ToUpper()))
			{
				CultureInfo cultureInfo = new CultureInfo("en-US");
				Thread.CurrentThread.CurrentUICulture = cultureInfo;
			}
			else
			{
				CultureInfo cultureInfo2 = new CultureInfo("zh-CN");
				Thread.CurrentThread.CurrentUICulture = cultureInfo2;
			}
			// WinForms requires these two calls before the first form is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Validate throws a LicenseException when the provider grants no license, which ends
			// Main before any argument is handled.
			LicenseManager.Validate(typeof(Program));
			// The keyword checks run in this order and use Contains on the upper-cased argument,
			// so an argument holding more than one keyword goes to the first branch that matches.
			// An empty first argument opens help.
			if ((args == null || args.Length == 0 || args[0] == "") || args[0].ToUpper().Contains("#HELP"))
			{
				// Passing args[0] hands the help window the whole argument text; with no arguments
				// the parameterless window opens.
				if (args.Length != 0)
				{
					new HelpWeb(args[0]).ShowDialog();
				}
				else
				{
					new HelpWeb().ShowDialog();
				}
			}
			else if (args[0].ToUpper().Contains("#UPDATE"))
			{
				new UpdateWeb(args[0]).ShowDialog();
			}
			else if (args[0].ToUpper().Contains("#CREATE"))
			{
				// The path is the text after the last '#', trimmed; for example "#CREATE#
				// C:\Data\new.cif " gives "C:\Data\new.cif".
				string absPath = args[0].Split(new char[]
				{
					'#'
				}).Last<string>().Trim();
				CifpOperater cifpOperater = new CifpOperater();
				// The result of CreateFile is not read; the file is closed and progress is
				// reported as 100 either way.
				bool flag = cifpOperater.CreateFile(absPath, "LORLEVIO-IDAS");
				cifpOperater.CloseFile();
				// WriteProgress writes to the SystemArgPath default here, since InitPaths is not
				// called on this branch.
				StartupArgs.WriteProgress("#Create", 100f);
			}
			else if (args[0].ToUpper().Contains("#CONVERTOR"))
			{
				new ProjectConvert.ProjectConverter(args[0]).ShowDialog();
			}
			else if (args[0].ToUpper().Contains("#AUTOGETTPYE"))
			{
				// Uses the same last-'#' extraction as the #CREATE branch.
				string absPath2 = args[0].Split(new char[]
				{
					'#'
				}).Last<string>().Trim();
				new AutoGetTpye(absPath2).ShowDialog();
			}
			else
			{
				// ParseArguments reports its own errors in a message box and returns normally, so
				// the safety and licence checks below still run after a parse failure.
				StartupArgs.ParseArguments(args);
				SafetyControl.GetSafetyInformation();
				if (SafetyControl.GetLicence())
				{
					NMRModuleRuner.RunNMRModule();
				}
				else
				{
					// The message tells the user the verification service failed and asks them to
					// check the hardware protection key, the network cable and adapter driver, and
					// whether the MAC address is registered.
					MessageBox.Show("验证服务异常！请检查是否插人硬件保护锁、检查电脑网线网卡驱动是否丢失或MAC地址未录入！");
				}
			}
		}

		/// <summary>
		/// This shows the values set by ParseArguments, so the paths other than the progress file
		/// are empty until parsing has succeeded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowArguments()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("renderPath:" + StartupArgs.RenderPath);
			stringBuilder.AppendLine("paramPath:" + StartupArgs.ParamPath);
			stringBuilder.AppendLine("formationPath:" + StartupArgs.FormationPath);
			stringBuilder.AppendLine("remarkPath:" + StartupArgs.RemarkPath);
			stringBuilder.AppendLine("recordPath:" + StartupArgs.RecordPath);
			stringBuilder.AppendLine("systemArgPath:" + StartupArgs.SystemArgPath);
			stringBuilder.AppendLine("isProcessEnable:" + StartupArgs.IsProcessEnable.ToString());
			stringBuilder.AppendLine("holHelpPath:" + StartupArgs.HolHelpPath);
			MessageBox.Show(stringBuilder.ToString());
		}
	}
}
namespace TelvaNor.Arguments
{
	/// <summary>
	/// A static, process-wide store of paths and flags. Values stay at their initializers until
	/// ParseArguments calls InitPaths, and every later reader sees whatever the last call set.
	/// </summary>
	internal class StartupArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitPaths(string renderPath, string paramPath, string formationPath, string remarkPath, string recordPath, string processFlag)
		{
			// These paths are built from the startup folder only and do not depend on the
			// arguments.
			StartupArgs.RenderTmpPath = Application.StartupPath + "\\tmp\\rendering2.TMP";
			StartupArgs.NmrRenderTmpPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\ReportCif\\RenderingDir\\TMP\\rendering2.TMP";
			StartupArgs.NmrRenderListPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\ReportCif\\RenderingDir\\TMP\\list.txt";
			StartupArgs.ChargeRenderTmpPath = Application.StartupPath + "\\TmplDatabase\\RenderReports\\ChargeRender\\PassFoundedRenderData\\RenderingDir\\tmp\\rendering2.TMP";
			StartupArgs.ChargeNmrRenderTmpPath = Application.StartupPath + "\\TmplDatabase\\RenderReports\\ChargeRender\\PassFoundedRenderData\\NMRRender\\ReportCif\\RenderingDir\\TMP\\rendering2.TMP";
			StartupArgs.ChargeNmrRenderListPath = Application.StartupPath + "\\TmplDatabase\\RenderReports\\ChargeRender\\PassFoundedRenderData\\NMRRender\\ReportCif\\RenderingDir\\TMP\\list.txt";
			StartupArgs.SystemArgPath = Application.StartupPath + "\\ConfigFiles\\SystemArg.ini";
			StartupArgs.NmrBackEndExePath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRBackEnd\\NMRBackEnd.exe";
			StartupArgs.MatRenderExePath = Application.StartupPath + "\\TmplDatabase\\Application\\HOLMatRenderIni\\HOLMatRender.exe";
			StartupArgs.CompactRenderExePath = Application.StartupPath + "\\TmplDatabase\\Application\\HOLCompactRenderIni\\HOLCompactRender.exe";
			StartupArgs.LaraRenderExePath = Application.StartupPath + "\\TmplDatabase\\Application\\HOLLaraRenderIni\\HOLLaraRender.exe";
			StartupArgs.RetestResultPdfPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\ReportCif\\RenderingDir\\NMR复测结果PDF.pdf";
			StartupArgs.RetestResultDlisPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\ReportCif\\RenderingDir\\NMR复测结果Renderdata.dlis";
			StartupArgs.NmrReportPdfPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\XmlPkg\\NMRReportPDF.pdf";
			StartupArgs.NmrRenderDlisPath = Application.StartupPath + "\\TmplDatabase\\Application\\NMRRender\\ReportCif\\RenderingDir\\NMRRenderdata.dlis";
			StartupArgs.NuMatSplitExePath = Application.StartupPath + "\\TmplDatabase\\Application\\NmrConvertor\\NuMatSplit.exe";
			StartupArgs.NmrTypeAutoCsvPath = Application.StartupPath + "\\TmplDatabase\\Application\\NmrConvertor\\NMRTypeAuto.csv";
			StartupArgs.RenderPath = renderPath;
			// RenderCifPath drops the last five characters of renderPath, then appends "_" and the
			// file name with ".rtf" removed. For example, "C:\r\Plot.rtf" becomes "C:\r\Plo" + "_"
			// + "Plot" = "C:\r\Plo_Plot". A renderPath shorter than five characters throws here.
			StartupArgs.RenderCifPath = renderPath.Remove(renderPath.Length - 5, 5) + "_" + renderPath.Split(new char[]
			{
				'\\'
			}).Last<string>().Replace(".rtf", "");
			StartupArgs.RemarkPath = remarkPath;
			StartupArgs.RecordPath = recordPath;
			StartupArgs.ParamPath = paramPath;
			StartupArgs.FormationPath = formationPath;
			// Only the integer 1 enables processing and any other integer disables it; non-numeric
			// text throws a FormatException, which ParseArguments catches.
			StartupArgs.IsProcessEnable = (int.Parse(processFlag) == 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ParseArguments(string[] args)
		{
			// Arguments are concatenated with no separator, so any spaces the shell split on are
			// lost; a path containing a space survives only if it was passed quoted as a single
			// argument.
			StringBuilder stringBuilder = new StringBuilder();
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					stringBuilder.Append(args[i]);
				}
				// Fields are separated by '?' and empty fields are dropped, so "a??b" yields two
				// fields and every later field moves up one place. Fewer than six fields throws
				// IndexOutOfRangeException, which lands in the catch below. For example,
				// "C:\r\Plot.rtf?C:\p\NMR.sign?f?rm?rc?1" fills render, param, formation, remark,
				// record and the processing flag in that order.
				string[] array = stringBuilder.ToString().Split("?".ToArray<char>(), StringSplitOptions.RemoveEmptyEntries);
				StartupArgs.InitPaths(array[0], array[1], array[2], array[3], array[4], array[5]);
				if (array.Length > 6)
				{
					StartupArgs.HolHelpPath = array[6];
				}
				// The module to run, in the runner's words (PreProcess, RawDataLoad, ...), is the
				// field after the help path.
				if (array.Length > 7)
				{
					GlobalParameters.ModuleName = array[7];
				}
				// InitProject runs last because it reads ParamPath and IsProcessEnable from
				// InitPaths and builds file names from the module name set just above.
				StartupArgs.InitProject(StartupArgs.ParamPath);
			}
			catch (Exception ex)
			{
				// The message says the parameters are wrong and shows the joined argument text
				// followed by the exception text; values assigned before the failure stay set.
				MessageBox.Show("参数设定错误！请重新输入参数！程序替代参数为：" + stringBuilder.ToString() + ex.ToString());
			}
		}

		/// <summary>
		/// Fills the shared settings for a module run. The param field names the project's
		/// NMR.sign, written by the #CONVERTOR wizard: line 0 the data file, line 2 the parameter
		/// (WIS) file, line 4 the tool kind. The other files are fixed paths under the startup
		/// folder; those the modules read before they write are created empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitProject(string signPath)
		{
			// The sign file needs at least five lines, or the indexing throws and ParseArguments
			// shows its error; the second and fourth lines are not read.
			string[] lines = File.ReadAllLines(signPath, Encoding.Default);
			GlobalParameters.CifpFile = lines[0];
			GlobalParameters.WisFile = lines[2];
			GlobalParameters.ToolKind = lines[4];
			// The folders are created before any file in them is written, because
			// File.WriteAllText does not create missing directories.
			Directory.CreateDirectory(Application.StartupPath + "\\tmp");
			Directory.CreateDirectory(Application.StartupPath + "\\ConfigFiles");
			GlobalParameters.CallBackFilePath = Application.StartupPath + "\\tmp\\NMRCallBack.txt";
			GlobalParameters.FinishFile = Application.StartupPath + "\\tmp\\NMRFinish.txt";
			// The parameter file name joins the tool kind and the module name; for example, tool
			// kind "MRIL" with module "PreProcess" gives tmp\MRILPreProcess.txt.
			GlobalParameters.ParaFile = Application.StartupPath + "\\tmp\\" + GlobalParameters.ToolKind + GlobalParameters.ModuleName + ".txt";
			GlobalParameters.NMRXTFCurvesSelConfigurationFile = Application.StartupPath + "\\ConfigFiles\\CurvesSel.txt";
			GlobalParameters.ProjectFormName = GlobalParameters.ModuleName;
			GlobalParameters.ProjectFileName = Application.StartupPath + "\\ConfigFiles\\RunInfo.txt";
			GlobalParameters.ProcessPath = Application.StartupPath + "\\Calculation";
			Directory.CreateDirectory(GlobalParameters.ProcessPath);
			// Each file is created empty only when it is missing, so content left by an earlier
			// run is kept.
			foreach (string path in new string[] { GlobalParameters.CallBackFilePath, GlobalParameters.ParaFile, GlobalParameters.ProjectFileName })
			{
				if (!File.Exists(path))
				{
					File.WriteAllText(path, "");
				}
			}
			// The curve-select file: a header line, then the selected names up to "&END", where
			// the CLIS reader stops.
			if (!File.Exists(GlobalParameters.NMRXTFCurvesSelConfigurationFile))
			{
				File.WriteAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile, Environment.NewLine + "&END" + Environment.NewLine);
			}
			// Processing flag 1 runs the module from its parameter file.
			GlobalParameters.IsMulityProj = StartupArgs.IsProcessEnable;
			// Dialogs put their right edge at x and their top at y+100.
			GlobalParameters.MainForm_Cordinate = Screen.PrimaryScreen.WorkingArea.Right + ",0";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteProgress(string message, float percent)
		{
			// Any exception, such as a missing ConfigFiles folder, is swallowed by the empty
			// catch, so a failed write does not reach the caller.
			try
			{
				// Out-of-range percentages are clamped to 1..100; for example, 150 is written as
				// 100.00 and 0.5 as 1.00.
				if (percent > 100f)
				{
					percent = 100f;
				}
				if (percent < 1f)
				{
					percent = 1f;
				}
				// The file is overwritten rather than appended, so it holds only the latest
				// progress line.
				StreamWriter streamWriter = new StreamWriter(StartupArgs.SystemArgPath, false, Encoding.Default);
				// Each line holds the message, a tab, "Process:" and the percentage with two
				// decimals, for example "#Create\tProcess:100.00".
				streamWriter.WriteLine(message + "\tProcess:" + percent.ToString("F2"));
				streamWriter.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// These argument-derived values stay empty until InitPaths assigns them.
		/// </summary>
		public static string RenderPath = "";

		public static string RenderCifPath = "";

		public static string RemarkPath = "";

		public static string RecordPath = "";

		public static string ParamPath = "";

		public static string FormationPath = "";

		/// <summary>
		/// Unlike the other paths, this one has a full default at class load, so WriteProgress
		/// works before InitPaths runs; InitPaths later sets the same value again.
		/// </summary>
		public static string SystemArgPath = Application.StartupPath + "\\ConfigFiles\\SystemArg.ini";

		public static bool IsProcessEnable;

		public static string HolHelpPath = "";

		public static string RenderTmpPath = "";

		public static string NmrRenderTmpPath = "";

		public static string NmrRenderListPath = "";

		public static string ChargeRenderTmpPath = "";

		public static string ChargeNmrRenderTmpPath = "";

		public static string ChargeNmrRenderListPath = "";

		public static string NmrBackEndExePath = "";

		public static string MatRenderExePath = "";

		public static string CompactRenderExePath = "";

		public static string LaraRenderExePath = "";

		public static string RetestResultPdfPath = "";

		public static string RetestResultDlisPath = "";

		public static string NmrReportPdfPath = "";

		public static string NmrRenderDlisPath = "";

		public static string NuMatSplitExePath = "";

		/// <summary>
		/// Starts as a fragment relative to the startup folder; InitPaths replaces it with the full
		/// path.
		/// </summary>
		public static string NmrTypeAutoCsvPath = "\\TmplDatabase\\Application\\NmrConvertor\\NMRTypeAuto.csv";
	}
}
