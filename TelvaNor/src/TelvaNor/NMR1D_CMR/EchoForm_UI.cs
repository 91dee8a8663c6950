/*
 * Loads echo-correction parameters from the WIS file into the controls, runs the correction with
 * the values the user edits, and copies each curve or wave the run reports from the WIS file into
 * the CIFP file. Each load or run opens its own CMREchoFormMD and calls WorkOver on it. The OK
 * path hides the form, runs, saves and then closes. Any close writes a timestamp line to the
 * finish file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor.Global;

namespace TelvaNor.NMR1D_CMR
{
    /// <summary>
    /// 回波校正参数设置界面
    /// </summary>
    public partial class EchoForm_UI : Form
    {
        /// <summary>
        /// Shared across runs: RunEchoForm overwrites its five fields from the controls and hands
        /// this same object to the processing instance.
        /// </summary>
        private CMREchoFormFacePar mCMREchoFormFacePar;
        /// <summary>
        /// 回波校正参数设置界面
        /// </summary>
        public EchoForm_UI()
        {
            mCMREchoFormFacePar = new CMREchoFormFacePar();

            InitializeComponent();

            // Must follow InitializeComponent, because it assigns to controls that only exist
            // afterwards.
            FillUiFromParList(1);
        }

        /// <summary>
        /// Returns false and leaves the controls unchanged when WorkStart fails; WorkOver is called
        /// on both paths.
        /// </summary>
        private bool FillUiFromParList(int paraStyle)
        {
            CMREchoFormMD tMCIFLogProTools_CMR = new CMREchoFormMD();

            if (false == tMCIFLogProTools_CMR.WorkStart(GlobalParameters.WisFile, paraStyle))
            {
                tMCIFLogProTools_CMR.WorkOver();
                return false;
            }

            // NumericUpDown.Value throws when outside Minimum..Maximum, so a stored NoEsta of 0
            // fails against Minimum 1; SelectedIndex likewise must be -1..2 for these three-item
            // lists.
            numEchoStart.Value = tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar.NoEsta;
            numEchoEnd.Value = tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar.NoEend;
            comboLevPha.SelectedIndex = tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar.LevPha;
            comboLevStk.SelectedIndex = tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar.LevStk;
            numConv.Value = (decimal)tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar.Conv;

            tMCIFLogProTools_CMR.WorkOver();

            return true;
        }

        private void ResetParameters()
        {
            FillUiFromParList(1);
        }

        private void RunEchoForm()
        {
            GlobalParameters.UpdateProcess("正在处理:", 10);

            CMREchoFormMD tMCIFLogProTools_CMR = new CMREchoFormMD();
            // On failure nothing is saved, yet OnBtnOkClick still closes the form.
            if (false == tMCIFLogProTools_CMR.WorkStart(GlobalParameters.WisFile, 0))
            {
                tMCIFLogProTools_CMR.WorkOver();
                return ;
            }

            mCMREchoFormFacePar.Conv = (float)numConv.Value;
            mCMREchoFormFacePar.LevPha = comboLevPha.SelectedIndex;
            mCMREchoFormFacePar.LevStk = comboLevStk.SelectedIndex;
            mCMREchoFormFacePar.NoEsta = (int)numEchoStart.Value;
            mCMREchoFormFacePar.NoEend = (int)numEchoEnd.Value;

            List<string> CurveNameList = new List<string>();
            // Assigned after WorkStart, so these control values replace whatever WorkStart loaded.
            tMCIFLogProTools_CMR.cmrEchoFormAL.cmrEchoFormFacePar = mCMREchoFormFacePar;
            // Fills CurveNameList with the names that SaveResult then copies.
            tMCIFLogProTools_CMR.EchoFormProcessMD(CurveNameList);

            tMCIFLogProTools_CMR.WorkOver();

            GlobalParameters.UpdateProcess("正在处理:", 60);
            SaveResult(CurveNameList);
        }

        private void SaveResult(List<string> CurveNameList)
        {
            WISOperater WisOp = new WISOperater();
            WisOp.OpenFile(GlobalParameters.WisFile, "Read");

            CifpOperater NewCifOp = new CifpOperater();
            NewCifOp.OpenFile(GlobalParameters.CifpFile, "Read");

            Dictionary<string, LoggingDataType> InfoDict = WisOp.GetALLCurvesInfo();
            for (int i = 0; i < CurveNameList.Count; i++)
            {
                // Maps progress onto 60..100; with 4 names, i=2 gives 60+0.5*40=80, and the last
                // gives 90 until 100 is set after the loop.
                GlobalParameters.UpdateProcess(CurveNameList[i], 60 + (int)((float)i / (float)CurveNameList.Count * 40));
                // The indexer throws KeyNotFoundException if a listed name is not among the WIS
                // curves.
                if (InfoDict[CurveNameList[i]] == LoggingDataType.Wave)
                {
                    IWave Wave = WisOp.ReadWave(CurveNameList[i]);
                    if (Wave != null)
                        NewCifOp.WriteWave(Wave);
                }
                else
                {
                    ICurve Curve = WisOp.ReadCurve(CurveNameList[i]);
                    if (Curve != null)
                        NewCifOp.WriteCurve(Curve);
                }
            }

            NewCifOp.CloseFile();
            WisOp.CloseFile();

            NMRProjectAnalysis.AddRuninfo();

            GlobalParameters.UpdateProcess("正在处理:", 100);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalParameters.UpdateProcess("正在关闭界面:", 100);

            // Overwrites the finish file on every close, including Cancel and after processing.
            File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + " | 回波校正界面已关闭.");
        }

        private void OnBtn1Click(object sender, System.EventArgs e)
        {
            ResetParameters();
        }

        private void OnBtnOkClick(object sender, System.EventArgs e)
        {
            MessageBox.Show("即将开始回波校正处理.");
            // Hidden while RunEchoForm blocks; the following Close raises OnFormClosing.
            this.Hide();
            RunEchoForm();
            Close();
        }

        private void OnBtnCancelClick(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
