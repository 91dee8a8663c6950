/*
 * Runs a three-page wizard that turns a data file into an NMR project folder. The constructor
 * parses the '#'-separated argument string into a ProjectConverterResult, creates the project
 * folder, builds the three pages on that same result object and shows page 0. Next and Previous
 * first let the current page save into the shared result, and they move only if that succeeds.
 * Stepping past the last page writes NMR.sign, copies the waves named in EchoPara into NMR.par and
 * closes the form. Every close, including Cancel, writes Temp.txt naming the sign file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.OtherDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;

namespace TelvaNor.ProjectConvert
{
    /// <summary>
    /// 工程转换
    /// </summary>
    public partial class ProjectConverter : Form
    {
        /// <summary>
        /// CurrentIndex runs 0 to PageCount-1 for the pages; reaching PageCount makes SetPageButton
        /// run the finish step instead of showing a page.
        /// </summary>
        public int PageCount=3;
        public int CurrentIndex = 0;
        /// <summary>
        /// One result object shared by reference with all three pages: they save into it, and
        /// PageViewRefresh reads it.
        /// </summary>
        public ProjectConverterResult _ProjectResult = new ProjectConverterResult();
        public ToolTypeSelect _Tooltype;
        public CurveSelect _CurveSelect;
        public OtherParamter _OtherPar;

        /// <summary>
        /// p is split on '#', empty fields dropped: field 1 is the data file path and field 2 the
        /// curve list; field 0, the mode word, is not read.
        /// </summary>
        public ProjectConverter(string p)
        {
            InitializeComponent();
            LoadArgs(p);
            LoadPar();
            StartPage();

        }

        /// <summary>
        /// 读取参数
        /// </summary>
        /// <param name="_Args"></param>
        private void LoadArgs(string _Args)
        {
            // For example, "Convert#D:\w\A.abcd#{GR 1}{T2 64}" gives three fields; with fewer than
            // three, the method only shows a message and _ProjectResult keeps its defaults.
            string[] Args = _Args.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            if (Args.Length < 3)
            {
                MessageBox.Show("参数输入错误");
            }
            else
            {
                string CurveFile = Args[1].Trim();
                if (!File.Exists(CurveFile))
                {
                    MessageBox.Show("参数输入错误");
                    return;
                }

                #region 读取道数
                //Curve 道列表
                string[] CurvCnt = Args[2].Split("{}".ToArray(), StringSplitOptions.RemoveEmptyEntries);

                _ProjectResult.DataFileName = CurveFile;
                string nmrSignName = LoadSignToFloaw(CurveFile);

                // The sign and par paths set just below point into this folder, and
                // PageViewRefresh later writes both files there.
                Tool_CreatLayer(CurveFile);

                // Remove drops the last five characters, a dot plus a four-letter extension, so
                // D:\w\A.abcd gives D:\w\A/A/NMR.sign.
                _ProjectResult.NMRSignFileName = CurveFile.Remove(CurveFile.Length - 5, 5) + "/" + nmrSignName + "/NMR.sign";          
                _ProjectResult.NMRParFileName = CurveFile.Remove(CurveFile.Length - 5, 5) + "/" + nmrSignName + "/" + "NMR.par";
                _ProjectResult.CurveList = new string[CurvCnt.Length];
                _ProjectResult.CurveSamplesList = new int[CurvCnt.Length];

                // Braces split field 2 into "GR 1" and "T2 64"; the first space-separated token is
                // the curve name and the last is its sample count, so GR gets 1 and T2 gets 64,
                // and a non-numeric count leaves 0.
                for (int i = 0; i < CurvCnt.Length; i++)
                {
                    _ProjectResult.CurveList[i] = CurvCnt[i].Split(new char[] { ' ' }).First();
                    int.TryParse(CurvCnt[i].Split(new char[] { ' ' }).Last(), out _ProjectResult.CurveSamplesList[i]);
                }
                #endregion
            }
        }

        /// <summary>
        /// 如果数据文件夹存在，则返回已存在的数据；如果不存在，则创建数据文件夹
        /// </summary>
        /// <param name="_FileName"></param>
        /// <returns></returns>
        private void Tool_CreatLayer(string _FileName)
        {
            FileInfo _File = new FileInfo(_FileName);
            // The folder that LoadArgs puts NMR.sign and NMR.par in: D:\w\A.abcd gives D:\w\A/A.
            string DirName = _FileName.Replace(_File.Extension, "") + "/" + LoadSignToFloaw(_FileName);
            if (!Directory.Exists(DirName))
            {
                Directory.CreateDirectory(DirName);
            }
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <param name="_FileName"></param>
        /// <returns></returns>
        private string LoadSignToFloaw(string _FileName)
        {
            FileInfo _File = new FileInfo(_FileName);
            // Removes the extension text from the file name, so A.abcd gives A; Replace removes
            // every occurrence, not only the trailing one.
            return _File.Name.Replace(_File.Extension, "");
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        private void LoadPar()
        {
            // Each page is built once and kept; SetPageButton only swaps which one sits in
            // PageView, so entered values survive moving back and forth.
            _Tooltype = new ToolTypeSelect(_ProjectResult);
            _Tooltype.Dock = DockStyle.Fill;

            _CurveSelect = new CurveSelect(_ProjectResult);
            _CurveSelect.Dock = DockStyle.Fill;

            _OtherPar = new OtherParamter(_ProjectResult);
            _OtherPar.Dock = DockStyle.Fill;
        }

        /// <summary>
        ///  起始页面
        /// </summary>
        private void StartPage()
        {
            WebControl.Hide();
            SetPageButton();
        }

        /// <summary>
        /// 生成工程需要的Sign文件
        /// </summary>
        private void CreateSign()
        {

            // Written on every close, finished or cancelled, using the sign path built by
            // LoadArgs.
            string SignFile = Application.StartupPath + "/Temp.txt";
            File.WriteAllText(SignFile, "ConvertNewFolder#" + _ProjectResult.NMRSignFileName, Encoding.Default);

        }

        /// <summary>
        /// 设置页面按钮
        /// </summary>
        private void SetPageButton()
        {
            // With PageCount 3, index 0 disables Previous, index 2 labels Next as finish, and
            // index 3 falls to the default case.
            PreviousButton.Enabled = CurrentIndex != 0;
            NextButton.Enabled = CurrentIndex < PageCount;
            NextButton.Text = CurrentIndex == PageCount - 1 ? "完成" : "下一步";
                   
            // Clearing first keeps at most one page in the panel; in the finish case the panel
            // stays empty while PageViewRefresh runs.
            PageView.Controls.Clear();
            switch (CurrentIndex)
            {
                case 0:
                    PageView.Controls.Add(_Tooltype);
                    break;
                case 1:
                    PageView.Controls.Add(_CurveSelect);
                    break;
                case 2:
                    PageView.Controls.Add(_OtherPar);
                    break;
                default:
                    PageViewRefresh();
                    break;
            }
        }

        /// <summary>
        /// 页码切换
        /// </summary>
        /// <returns></returns>
        private bool PageChange()
        {
            // Both buttons call this, so going back also needs the current page to save; an index
            // outside 0..2 matches no case and returns false.
            bool isSave=false;
            switch (CurrentIndex)
            {
                case 0:
                    isSave = _Tooltype.SaveToolType();
                    break;
                case 1:
                    isSave = _CurveSelect.SaveEchoPara();
                    break;
                case 2:
                    isSave = _OtherPar.SaveOtherPar();
                    break;
            }
            return isSave;
        }

        /// <summary>
        /// 转换完成时更新页面
        /// </summary>
        private void PageViewRefresh()
        {
            StringBuilder _Sb = new StringBuilder();


            _Sb.AppendLine(_ProjectResult.DataFileName);

            // Text after the last backslash is the file name; removing it together with that
            // backslash leaves the folder, e.g. D:\w\A.abcd gives D:\w.
            string FileName = _ProjectResult.DataFileName.Split('\\').Last();
            _Sb.AppendLine(_ProjectResult.DataFileName.Remove(_ProjectResult.DataFileName.Length - FileName.Length - 1, FileName.Length + 1));

            _Sb.AppendLine(_ProjectResult.NMRParFileName);


            // Sign file layout: data path, its folder, par path, "#", tool type, "TimeSignal", one
            // line per module with its units, then "#" followed by the tool type.
            _Sb.AppendLine("#");

            _Sb.AppendLine(_ProjectResult.ToolType);

            switch (_ProjectResult.ToolType)
            {
                case "CMR":
                    _Sb.AppendLine("TimeSignal");
                    string[] CMR_ModuleName = TelvaNor.Global.CMR_ModuleName.GetModuleList();
                    for (int i = 0; i < CMR_ModuleName.Length; i++)
                    {
                        // Modules whose names contain TimeSignal, _Phase, _absV, _V or _rotV get
                        // time and vertical units; all others get vertical and mV value units.
                        if (CMR_ModuleName[i].Contains("TimeSignal") || CMR_ModuleName[i].Contains("_Phase") || CMR_ModuleName[i].Contains("_absV") || CMR_ModuleName[i].Contains("_V") || CMR_ModuleName[i].Contains("_rotV"))
                        {
                            _Sb.AppendLine(CMR_ModuleName[i] + ";TIME MS;VERT US");
                        }
                        else
                        {
                            _Sb.AppendLine(CMR_ModuleName[i] + ";VERT US;VALUE mV");
                        }
                    }
                    break;
                case "MRILP":
                    _Sb.AppendLine("TimeSignal");
                    string[] MRILP_ModuleName = TelvaNor.Global.MRILP_ModuleName.GetModuleList();
                    for (int i = 0; i < MRILP_ModuleName.Length; i++)
                    {
                        if (MRILP_ModuleName[i].Contains("TimeSignal") || MRILP_ModuleName[i].Contains("_Phase") || MRILP_ModuleName[i].Contains("_absV") || MRILP_ModuleName[i].Contains("_V") || MRILP_ModuleName[i].Contains("_rotV"))
                        {
                            _Sb.AppendLine(MRILP_ModuleName[i] + ";TIME MS;VERT US");
                        }
                        else
                        {
                            _Sb.AppendLine(MRILP_ModuleName[i] + ";VERT US;VALUE mV");
                        }
                    }
                    break;
                // Any other tool type only shows a message; the sign and par files are still
                // written below.
                default:
                    MessageBox.Show("转换格式输出出现错误");
                    break;
            }

            _Sb.AppendLine("#" + _ProjectResult.ToolType);


            File.WriteAllText(_ProjectResult.NMRSignFileName, _Sb.ToString(), Encoding.Default);
            WISOperater _WisOp = new WISOperater();
            _WisOp.CreateFile(_ProjectResult.NMRParFileName, "");
            CifpOperater _CifpOp = new CifpOperater();
            _CifpOp.OpenFile(_ProjectResult.DataFileName, "");
            // For each of EchoPara's NoG entries, copies the wave of that name from the data file
            // into the new par file; EchoPara itself is then stored as XML under the stream name
            // StandEchoPath.
            for (int i = 0; i < _ProjectResult.EchoPara.NoG; i++)
            {
                _WisOp.WriteWave(_CifpOp.ReadWave(_ProjectResult.EchoPara.Name[i]));
            }
            _CifpOp.CloseFile();
            string EchoPar = XMLDataOperater.SerializeObjecttoString(_ProjectResult.EchoPara);
            _WisOp.WriteStream("StandEchoPath", EchoPar, EchoPar.Length, 1);
            _WisOp.CloseFile();
            // Closing raises FormClosing, which writes Temp.txt through CreateSign.
            this.Close();
        }

        private void ProjectConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            CreateSign();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            if (PageChange())
            {
                CurrentIndex = CurrentIndex - 1;
                SetPageButton();
            }
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            if (PageChange())
            {
                CurrentIndex = CurrentIndex + 1;
                SetPageButton();
            }
        }
    }

    /// <summary>
    /// Paths are set in LoadArgs, ToolType and EchoPara are filled in by the pages, and all are
    /// read when finishing; ToolType starts as CMR, which ToolTypeSelect preselects.
    /// </summary>
    public class ProjectConverterResult
    {
        public string DataFileName = "";
        public string NMRSignFileName = "";
        public string NMRParFileName = "";
        public string ToolType = "CMR";
        public string[] CurveList = new string[0];
        public int[] CurveSamplesList = new int[0];
        public Bravitix.LoggingDataIO.StandEchoCurve EchoPara = new Bravitix.LoggingDataIO.StandEchoCurve();

    }

}
