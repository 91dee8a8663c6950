/*
 * Edits a FlanFacePar obtained from FlanMD. Global values sit in fixed controls, and per-segment
 * values sit in spins that show the row selected in dgvDepSegs. LoadPar stores the object in
 * m_FlanFacePar and ToDialog pushes it to the controls. The four Save buttons copy the spins back
 * into the selected segment, and FromDialog copies the global values and radio choices just before
 * a FlanMD call. Each of the four run handlers opens a session with WorkStart, hands over
 * m_FlanFacePar, runs one step when its IC code is nonzero, ends with WorkOver, and then
 * WriteCurveToWELL copies a fixed list of curves and FinishRun records completion. btnAppaT12DR
 * and btnDT1DR make one FlanMD call and show the returned object instead of writing curves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;


using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.CIFP_CIFLog;

using TelvaNor.Global;
using System.Threading;

namespace TelvaNor.NMR1D_Common
{
  /// <summary>
  /// Parameter dialog that edits one FlanFacePar: global settings plus parallel per-segment lists
  /// indexed by row of dgvDepSegs.
  /// </summary>
  public class OGWA_UI : Form
  {
    /// <summary>
    /// Working copy of the parameters shared with OGWA_Par. LoadPar, btnAppaT12DR and btnDT1DR
    /// replace it; the other handlers edit it in place.
    /// </summary>
    private FlanFacePar m_FlanFacePar = null;

    /// <summary>
    /// Passed to every WorkStart call; it is read from GlobalParameters.WisFile once, at
    /// construction, while WriteCurveToWELL reads GlobalParameters.WisFile again each time it runs.
    /// </summary>
    private string strProName = null;
    /// <summary>
    /// The five radio lists are null until InitGui fills them, and ToDialog, FromDialog and the
    /// grid selection handler all index into them.
    /// </summary>
    private List<RadioButton> LstIdFluid;
    private List<RadioButton> LstICCut;
    private List<RadioButton> LstDTWDTE;
    private List<RadioButton> LstDTEDTE;
    private List<RadioButton> LstVisDTE;

    private IContainer components = null;

    public OGWA_UI()
    {
      // InitializeComponent must come first, because InitGui attaches handlers to the Save buttons
      // and lists the radio buttons that it creates.
      InitializeComponent();

      // strProName must be set before InitGui, because LoadPar passes it to WorkStart.
      strProName = GlobalParameters.WisFile;
      InitGui();
    }

    /// <summary>
    /// The order of each list defines the stored code. IdFluid is the 0-based position, and ICCUT,
    /// ICDTW, ICDTE and ICVIS are the 1-based position, so reordering a list changes what is saved.
    /// </summary>
    private void InitGui()
    {
      LstIdFluid = new List<RadioButton>();
      LstIdFluid.AddRange(new RadioButton[] { radIdFluidOIL, radIdFluidGAS, radIdFluidMIO, radIdFluidWAT, radIdFluidRES, radIdFluidCAN });

      LstICCut = new List<RadioButton>();
      LstICCut.AddRange(new RadioButton[] { radSDoLoEGasEO, radSDoLoEWaterEO, radSDoLoEMix });

      LstDTWDTE = new List<RadioButton>();
      LstDTWDTE.AddRange(new RadioButton[] { radDTWDTEspl, radDTWDTEgrd });

      LstDTEDTE = new List<RadioButton>();
      LstDTEDTE.AddRange(new RadioButton[] { radDTEDTEspl });

      LstVisDTE = new List<RadioButton>();
      LstVisDTE.AddRange(new RadioButton[] { radVisDTErcmp, radVisDTEopt2, radVisDTEopt3 });

      // The four Save buttons are wired here rather than in InitializeComponent, and all of them
      // share btnTDA_Click.
      btnSaveCut.Click += btnTDA_Click;
      btnSaveDTW.Click += btnTDA_Click;
      btnSaveDIF.Click += btnTDA_Click;
      btnSaveVIS.Click += btnTDA_Click;

      // If WorkStart returns zero here, m_FlanFacePar stays null and the controls keep their
      // designer defaults, such as radIdFluidOIL checked.
      LoadPar(1);
    }

    private void LoadPar(int intLoadFlag)
    {
      // A new FlanMD is made for each call; only its flanFacePar object is kept, in m_FlanFacePar.
      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, intLoadFlag);

      // A zero from WorkStart leaves the field and the controls unchanged. WorkOver is still
      // called on every path that follows WorkStart.
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }

      // The grid's selection handler reads m_FlanFacePar, so the field is set before ToDialog
      // refills the grid.
      m_FlanFacePar = perm.flanAL.flanFacePar;

      ToDialog(m_FlanFacePar);

      perm.WorkOver();
    }

    private void ToDialog(FlanFacePar tmpFlanFacePar)
    {
      int rowIndex;

      // Assigning NumericUpDown.Value outside Minimum..Maximum throws. The depth boxes accept
      // -10000 to 20000, the fluid spins accept -10000 to 10000, and the segment spins accept
      // -200000 to 200000, all stepping by 0.01.
      numDepTop.Value = (decimal)tmpFlanFacePar.TopDepProc;
      numDepBot.Value = (decimal)tmpFlanFacePar.BotDepProc;

      // IdFluid is a 0-based index into LstIdFluid and must be 0 to 5. LevSmooth is 1-based, so 1
      // to 5 selects an item and 0 clears the combo.
      LstIdFluid[tmpFlanFacePar.IdFluid].Checked = true;
      cmbLevSmoothPar.SelectedIndex = tmpFlanFacePar.LevSmooth - 1;

      // Global values, shown the same whichever segment is selected.
      spinDIFMIN.Value = (decimal)tmpFlanFacePar.PMDIFMn;
      spinEMIN.Value = (decimal)tmpFlanFacePar.PMEMn;
      spinT2CC.Value = (decimal)tmpFlanFacePar.T2CC;

      spinDIGa.Value = (decimal)tmpFlanFacePar.HIGas;
      spinDIOi.Value = (decimal)tmpFlanFacePar.HIOil;
      spinDIWa.Value = (decimal)tmpFlanFacePar.HIWater;

      // The segment boxes always show the first segment, not the selected row.
      numSegTopDepth.Value = (decimal)tmpFlanFacePar.TopDepSeg[0];
      numSegBottomDepth.Value = (decimal)tmpFlanFacePar.BotDepSeg[0];

      // Clearing and re-adding rows can raise SelectionChanged, whose handler reads m_FlanFacePar
      // by row index. Each row index it sees is valid only while every per-segment list is as long
      // as TopDepSeg.
      dgvDepSegs.Rows.Clear();
      // Rows.Add(count) adds that many empty rows at once and needs a count of at least 1, which
      // matches the TopDepSeg[0] read above.
      dgvDepSegs.Rows.Add(tmpFlanFacePar.TopDepSeg.Count);
      for (int i = 0; i < tmpFlanFacePar.TopDepSeg.Count; i++)
      {
        // Each header is a fixed text plus the 1-based segment number, so the segment at index 2
        // is labelled with 3; the cells hold the raw float depths.
        dgvDepSegs.Rows[i].HeaderCell.Value = HiddenStrings.HiddenString.Get(32450) + (i + 1).ToString();
        dgvDepSegs.Rows[i].Cells[0].Value = tmpFlanFacePar.TopDepSeg[i];
        dgvDepSegs.Rows[i].Cells[1].Value = tmpFlanFacePar.BotDepSeg[i];
      }

      rowIndex = 0;

      // With no current cell, rowIndex stays 0.
      if (dgvDepSegs.CurrentCell != null)
      {
        rowIndex = dgvDepSegs.CurrentCell.RowIndex;
      }

      // The grid has just been refilled, so the current row may be gone; fall back to the first
      // segment rather than index past the lists.
      if (rowIndex < 0 || rowIndex > tmpFlanFacePar.TopDepSeg.Count - 1)
        rowIndex = 0;


      // The IC codes are 1-based and 0 means no method; with 0 the radio buttons keep whatever
      // state they already had.
      if (tmpFlanFacePar.ICCUT != 0)
        LstICCut[tmpFlanFacePar.ICCUT - 1].Checked = true;

      // Each per-segment spin reads the same index from its own parallel list, so every list must
      // be longer than rowIndex.
      spinT2HWL.Value = (decimal)tmpFlanFacePar.T2HWL[rowIndex];

      if (tmpFlanFacePar.ICDTW != 0)
        LstDTWDTE[tmpFlanFacePar.ICDTW - 1].Checked = true;

      spinDTW_T2XMn.Value = (decimal)tmpFlanFacePar.T2XMn[rowIndex];
      spinDTW_T2XMx.Value = (decimal)tmpFlanFacePar.T2XMx[rowIndex];
      spinDTW_T2YMn.Value = (decimal)tmpFlanFacePar.T2YMn[rowIndex];
      spinDTW_T2YMx.Value = (decimal)tmpFlanFacePar.T2YMx[rowIndex];

      spinDR_T1Gas.Value = (decimal)tmpFlanFacePar.T1Gas[rowIndex];
      spinDR_T1Oil.Value = (decimal)tmpFlanFacePar.T1Oil[rowIndex];
      spinDR_T1Wat.Value = (decimal)tmpFlanFacePar.T1Water[rowIndex];

      spinDR_T2Gas.Value = (decimal)tmpFlanFacePar.T2Gas[rowIndex];
      spinDR_T2Oil.Value = (decimal)tmpFlanFacePar.T2Oil[rowIndex];
      spinDR_T2Wat.Value = (decimal)tmpFlanFacePar.T2Water[rowIndex];

      if (tmpFlanFacePar.ICDTE != 0)
        LstDTEDTE[tmpFlanFacePar.ICDTE - 1].Checked = true;

      // The spin named Max holds the Mn value and the spin named Min holds the Mx value. The same
      // pairing is used in btnTDA_Click and the selection handler, and all three must change
      // together.
      spinDIF_LTeMax.Value = (decimal)tmpFlanFacePar.T2LTeMn[rowIndex];
      spinDIF_LTeMin.Value = (decimal)tmpFlanFacePar.T2LTeMx[rowIndex];

      spinDIF_STeMax.Value = (decimal)tmpFlanFacePar.T2STeMn[rowIndex];
      spinDIF_STeMin.Value = (decimal)tmpFlanFacePar.T2STeMx[rowIndex];

      // T2IntW is shown in the spin named T2LWL, and btnTDA_Click writes that spin back to T2IntW.
      spinDIF_T2LWL.Value = (decimal)tmpFlanFacePar.T2IntW[rowIndex];

      spinVis_VisOi.Value = (decimal)tmpFlanFacePar.VisOil[rowIndex];
      spinVis_VisWa.Value = (decimal)tmpFlanFacePar.VisWater[rowIndex];
      if (tmpFlanFacePar.ICVIS != 0)
        LstVisDTE[tmpFlanFacePar.ICVIS - 1].Checked = true;

      // VisA and VisB are single values, unlike the VisOil and VisWater lists above.
      spinVisA.Value = (decimal)tmpFlanFacePar.VisA;
      spinVisB.Value = (decimal)tmpFlanFacePar.VisB;

      // The Hy spins follow the same swapped Max/Mn pairing as the LTe and STe spins.
      spinDIF_HyMax.Value = (decimal)tmpFlanFacePar.T2HyMn[rowIndex];
      spinDIF_HyMin.Value = (decimal)tmpFlanFacePar.T2HyMx[rowIndex];
    }
    /// <summary>
    /// Uses the same load flag as InitGui; btnAddSeg_Click is its caller in this class.
    /// </summary>
    private void OnCalPara()
    {
      LoadPar(1);
    }
    private void FromDialog()
    {
      // m_FlanFacePar must already hold the object from LoadPar. Only global values and codes are
      // read here. Per-segment spins go in only through btnTDA_Click, so spin edits not saved with
      // a Save button are not part of a run.
      m_FlanFacePar.TopDepProc = (float)numDepTop.Value;
      m_FlanFacePar.BotDepProc = (float)numDepBot.Value;
      // The loops only set a value when a button is checked. With nothing checked, the previous
      // code in m_FlanFacePar is kept. With no smoothing item selected, LevSmooth becomes 0.
      for (int i = 0; i < LstIdFluid.Count; i++)
      {
        // Each list's buttons share one group box, so at most one is checked and the code is set
        // at most once. Example: radIdFluidMIO at index 2 gives IdFluid 2.
        if (LstIdFluid[i].Checked)
          m_FlanFacePar.IdFluid = (int)(i);
      }

      // input CutCal parameter
      for (int i = 0; i < LstICCut.Count; i++)
      {
        // Example: radSDoLoEWaterEO at index 1 gives ICCUT 2, and ToDialog maps 2 back to the same
        // button.
        if (LstICCut[i].Checked)
          m_FlanFacePar.ICCUT = (int)(i + 1);
      }

      for (int i = 0; i < LstDTWDTE.Count; i++)
      {
        if (LstDTWDTE[i].Checked)
          m_FlanFacePar.ICDTW = (int)(i + 1);
      }

      // LstDTEDTE holds one button, so ICDTE either becomes 1 here or keeps its previous value.
      for (int i = 0; i < LstDTEDTE.Count; i++)
      {
        if (LstDTEDTE[i].Checked)
          m_FlanFacePar.ICDTE = (int)(i + 1);
      }

      for (int i = 0; i < LstVisDTE.Count; i++)
      {
        if (LstVisDTE[i].Checked)
          m_FlanFacePar.ICVIS = (int)(i + 1);
      }

      // Example: the third item, index 2, stores LevSmooth 3.
      m_FlanFacePar.LevSmooth = cmbLevSmoothPar.SelectedIndex + 1;

      m_FlanFacePar.PMDIFMn = (float)spinDIFMIN.Value;
      m_FlanFacePar.PMEMn = (float)spinEMIN.Value;
      m_FlanFacePar.T2CC = (float)spinT2CC.Value;

      m_FlanFacePar.HIGas = (float)spinDIGa.Value;
      m_FlanFacePar.HIOil = (float)spinDIOi.Value;
      m_FlanFacePar.HIWater = (float)spinDIWa.Value;

      // VisA and VisB sit on the VIS tab but are global, so they are read here and not by
      // btnSaveVIS.
      m_FlanFacePar.VisA = (float)spinVisA.Value;
      m_FlanFacePar.VisB = (float)spinVisB.Value;
    }
    /// <summary>
    /// Removes one segment from every per-segment list at the same index, so the lists stay
    /// parallel and index i always means the same depth segment. A new per-segment list must be
    /// added here and in ToDialog, btnTDA_Click and dgvDepSegs_SelectionChanged_1.
    /// </summary>
    private void DPL(FlanFacePar tmpFlanFacePar, int segIndex)
    {
      // segIndex must be valid in all 22 lists. Each RemoveAt shifts that list's later entries
      // down by one, so the lists stay aligned only because every list loses the same index.
      tmpFlanFacePar.T2HWL.RemoveAt(segIndex);

      tmpFlanFacePar.T2XMn.RemoveAt(segIndex);
      tmpFlanFacePar.T2XMx.RemoveAt(segIndex);
      tmpFlanFacePar.T2YMn.RemoveAt(segIndex);
      tmpFlanFacePar.T2YMx.RemoveAt(segIndex);

      tmpFlanFacePar.T1Gas.RemoveAt(segIndex);
      tmpFlanFacePar.T1Oil.RemoveAt(segIndex);
      tmpFlanFacePar.T1Water.RemoveAt(segIndex);

      tmpFlanFacePar.T2Gas.RemoveAt(segIndex);
      tmpFlanFacePar.T2Oil.RemoveAt(segIndex);
      tmpFlanFacePar.T2Water.RemoveAt(segIndex);

      tmpFlanFacePar.T2LTeMn.RemoveAt(segIndex);
      tmpFlanFacePar.T2LTeMx.RemoveAt(segIndex);

      tmpFlanFacePar.T2STeMn.RemoveAt(segIndex);
      tmpFlanFacePar.T2STeMx.RemoveAt(segIndex);

      tmpFlanFacePar.T2IntW.RemoveAt(segIndex);

      tmpFlanFacePar.VisOil.RemoveAt(segIndex);
      tmpFlanFacePar.VisWater.RemoveAt(segIndex);

      tmpFlanFacePar.T2HyMn.RemoveAt(segIndex);
      tmpFlanFacePar.T2HyMx.RemoveAt(segIndex);

      tmpFlanFacePar.TopDepSeg.RemoveAt(segIndex);
      tmpFlanFacePar.BotDepSeg.RemoveAt(segIndex);
    }

    /// <summary>
    /// Shared by the four Save buttons. It copies the spins into the selected segment only; the IC
    /// codes, VisA and VisB are written only by FromDialog. A current cell must exist.
    /// </summary>
    private void btnTDA_Click(object sender, EventArgs e)
    {
      int selectedIndex;

      // The sender is not used, so any Save button writes all twenty per-segment values, including
      // spins on other tabs; TopDepSeg and BotDepSeg are left unchanged.
      selectedIndex = dgvDepSegs.CurrentCell.RowIndex;

      // These writes change only m_FlanFacePar; they reach FlanMD when a run handler, btnAppaT12DR
      // or btnDT1DR hands the object over.
      m_FlanFacePar.T2HWL[selectedIndex] = (float)spinT2HWL.Value;

      m_FlanFacePar.T2XMn[selectedIndex] = (float)spinDTW_T2XMn.Value;
      m_FlanFacePar.T2XMx[selectedIndex] = (float)spinDTW_T2XMx.Value;
      m_FlanFacePar.T2YMn[selectedIndex] = (float)spinDTW_T2YMn.Value;
      m_FlanFacePar.T2YMx[selectedIndex] = (float)spinDTW_T2YMx.Value;

      m_FlanFacePar.T1Gas[selectedIndex] = (float)spinDR_T1Gas.Value;
      m_FlanFacePar.T1Oil[selectedIndex] = (float)spinDR_T1Oil.Value;
      m_FlanFacePar.T1Water[selectedIndex] = (float)spinDR_T1Wat.Value;

      m_FlanFacePar.T2Gas[selectedIndex] = (float)spinDR_T2Gas.Value;
      m_FlanFacePar.T2Oil[selectedIndex] = (float)spinDR_T2Oil.Value;
      m_FlanFacePar.T2Water[selectedIndex] = (float)spinDR_T2Wat.Value;

      m_FlanFacePar.T2LTeMn[selectedIndex] = (float)spinDIF_LTeMax.Value;
      m_FlanFacePar.T2LTeMx[selectedIndex] = (float)spinDIF_LTeMin.Value;

      m_FlanFacePar.T2STeMn[selectedIndex] = (float)spinDIF_STeMax.Value;
      m_FlanFacePar.T2STeMx[selectedIndex] = (float)spinDIF_STeMin.Value;

      m_FlanFacePar.T2IntW[selectedIndex] = (float)spinDIF_T2LWL.Value;

      m_FlanFacePar.VisOil[selectedIndex] = (float)spinVis_VisOi.Value;
      m_FlanFacePar.VisWater[selectedIndex] = (float)spinVis_VisWa.Value;

      m_FlanFacePar.T2HyMn[selectedIndex] = (float)spinDIF_HyMax.Value;
      m_FlanFacePar.T2HyMx[selectedIndex] = (float)spinDIF_HyMin.Value;
    }

    internal void InitializeComponent1() 
    { 
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Progress is set to 20 before WorkStart. If WorkStart returns zero, the handler returns
      // without another progress update.
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(30740), 20.0F);

      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      // The dialog's object replaces the one WorkStart loaded, so the run uses the values on
      // screen, including per-segment values saved with the Save buttons.
      FromDialog();
      perm.flanAL.flanFacePar = m_FlanFacePar;
      // Runs before the step-specific call, using the object that was just handed over.
      perm.FlanGetDataAndSaveParamProcessMD();

      // The calculation is skipped when no method is chosen, but the listed curves are still
      // copied; any curve the WIS file lacks is skipped.
      if (perm.flanAL.flanFacePar.ICCUT != 0)
        perm.FlanCutProcessMD();

      // WorkOver finishes the run before WriteCurveToWELL opens the project files itself. Progress
      // is reported at 20 and 80 here, then 90 and 100 while copying.
      perm.WorkOver();

      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(30740), 80.0F);

      // This step has six names, and WriteCurveToWELL copies them in list order.
      List<String> outCurve = new List<string>();
      outCurve.Add(HiddenStrings.HiddenString.Get(32468));
      outCurve.Add(HiddenStrings.HiddenString.Get(32478));
      outCurve.Add(HiddenStrings.HiddenString.Get(32488));
      outCurve.Add(HiddenStrings.HiddenString.Get(32502));
      outCurve.Add(HiddenStrings.HiddenString.Get(32518));
      outCurve.Add(HiddenStrings.HiddenString.Get(32534));

      WriteCurveToWELL(outCurve);
    }

    private void btnOkDTADTW_Click(object sender, EventArgs e)
    {
      // Follows the same sequence as btnOk_Click, with its own progress text and ICDTW deciding
      // whether the step runs.
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(30824), 20.0F);

      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      FromDialog();

      perm.flanAL.flanFacePar = m_FlanFacePar;

      perm.FlanGetDataAndSaveParamProcessMD();

      // GetAppaT12MD runs before FlanTDAProcessMD, matching btnAppaT12DR.
      if (perm.flanAL.flanFacePar.ICDTW != 0)
      {
        perm.GetAppaT12MD();

        perm.FlanTDAProcessMD();
      }

      perm.WorkOver();

      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(30824), 80.0F);

      // Twelve curve names, added in blocks of four, three and five.
      List<String> outCurve = new List<string>();

      outCurve.Add(HiddenStrings.HiddenString.Get(32550));
      outCurve.Add(HiddenStrings.HiddenString.Get(32560));
      outCurve.Add(HiddenStrings.HiddenString.Get(32572));
      outCurve.Add(HiddenStrings.HiddenString.Get(32584));

      outCurve.Add(HiddenStrings.HiddenString.Get(32594));
      outCurve.Add(HiddenStrings.HiddenString.Get(32606));
      outCurve.Add(HiddenStrings.HiddenString.Get(32618));

      outCurve.Add(HiddenStrings.HiddenString.Get(32632));
      outCurve.Add(HiddenStrings.HiddenString.Get(32646));
      outCurve.Add(HiddenStrings.HiddenString.Get(32660));
      outCurve.Add(HiddenStrings.HiddenString.Get(32674));
      outCurve.Add(HiddenStrings.HiddenString.Get(32688));

      WriteCurveToWELL(outCurve);
    }

    private void btnOkDTADTE_Click(object sender, EventArgs e)
    {
      // Mirrors btnOkDTADTW but depends on ICDTE, with GetIntT2MD before FlanDIFANProcessMD;
      // GetIntT2MD is also the call btnDT1DR makes.
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(31446), 20.0F);

      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      FromDialog();

      perm.flanAL.flanFacePar = m_FlanFacePar;

      perm.FlanGetDataAndSaveParamProcessMD();

      if (perm.flanAL.flanFacePar.ICDTE != 0)
      {
        perm.GetIntT2MD();

        perm.FlanDIFANProcessMD();
      }

      perm.WorkOver();

      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(31446), 80.0F);

      // Seven curve names for this step.
      List<String> outCurve = new List<string>();

      outCurve.Add(HiddenStrings.HiddenString.Get(32702));
      outCurve.Add(HiddenStrings.HiddenString.Get(32716));
      outCurve.Add(HiddenStrings.HiddenString.Get(32730));
      outCurve.Add(HiddenStrings.HiddenString.Get(32744));
      outCurve.Add(HiddenStrings.HiddenString.Get(32758));
      outCurve.Add(HiddenStrings.HiddenString.Get(32772));
      outCurve.Add(HiddenStrings.HiddenString.Get(32786));

      WriteCurveToWELL(outCurve);
    }

    private void btnOkVis_Click(object sender, EventArgs e)
    {
      // ICVIS decides whether the single step runs, and one curve name is copied afterwards.
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(32800), 20.0F);

      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      FromDialog();

      perm.flanAL.flanFacePar = m_FlanFacePar;

      perm.FlanGetDataAndSaveParamProcessMD();

      if (perm.flanAL.flanFacePar.ICVIS != 0)
        perm.FlanVISCProcessMD();

      perm.WorkOver();

      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(32800), 80.0F);

      List<String> outCurve = new List<string>();
      outCurve.Add(HiddenStrings.HiddenString.Get(32810));

      WriteCurveToWELL(outCurve);
    }

    private void btnAppaT12DR_Click(object sender, EventArgs e)
    {
      // Unlike the run handlers, this handler reports no progress and does not call
      // WriteCurveToWELL or FinishRun.
      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      // FromDialog runs first, so the step sees the current global values and codes from the
      // screen.
      FromDialog();

      perm.flanAL.flanFacePar = m_FlanFacePar;

      perm.FlanGetDataAndSaveParamProcessMD();

      if (perm.flanAL.flanFacePar.ICDTW != 0)
        perm.GetAppaT12MD();

      // No curves are written here. The parameter object after GetAppaT12MD is taken back and
      // shown, so what it produced appears in the controls.
      m_FlanFacePar = perm.flanAL.flanFacePar;

      ToDialog(m_FlanFacePar);

      // ToDialog runs while the FlanMD session is still open, and WorkOver ends the session only
      // after the controls are refilled.
      perm.WorkOver();
    }

    private void btnDT1DR_Click(object sender, EventArgs e)
    {
      FlanMD perm = new FlanMD();
      int num = perm.WorkStart(strProName, 1);
      if (num == 0)
      {
        perm.WorkOver();
        return;
      }
      FromDialog();

      perm.flanAL.flanFacePar = m_FlanFacePar;

      perm.FlanGetDataAndSaveParamProcessMD();

      // With ICDTE 0, no step runs, but the object is still taken back and shown.
      if (perm.flanAL.flanFacePar.ICDTE != 0)
        perm.GetIntT2MD();

      // Same as btnAppaT12DR, with GetIntT2MD; the results are shown but no curves are written.
      m_FlanFacePar = perm.flanAL.flanFacePar;

      ToDialog(m_FlanFacePar);

      perm.WorkOver();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      int selectedIndex;

      // At least one segment is always kept; ToDialog reads TopDepSeg[0] and a grid with no rows
      // has nothing to select.
      if (dgvDepSegs.Rows.Count == 1)
      {
        MessageBox.Show(HiddenStrings.HiddenString.Get(32822));
        return;
      }

      // AllowUserToAddRows is false, so Rows.Count counts only segment rows and equals
      // TopDepSeg.Count after ToDialog.
      selectedIndex = dgvDepSegs.CurrentCell.RowIndex;

      // DPL removes at this same index from every list, so the check guards all of them.
      if (selectedIndex >= 0 && selectedIndex < dgvDepSegs.Rows.Count)
      {
        // Before the row goes, its depth range is merged into a neighbour so the segments still
        // cover the same span. This has to happen before DPL, because removal shifts every later
        // index down by one.
        if (selectedIndex == 0)
        {
          // First row: the next segment's top moves up to this row's top. Example: 1000-1100 and
          // 1100-1200 with the first deleted gives 1000-1200.
          m_FlanFacePar.TopDepSeg[selectedIndex + 1] = m_FlanFacePar.TopDepSeg[selectedIndex];
          DPL(m_FlanFacePar, selectedIndex);
        }
        else
          if (selectedIndex == dgvDepSegs.Rows.Count - 1)
          {
            // Last row: the previous segment's bottom moves down to this row's bottom. Example:
            // 1000-1100 and 1100-1200 with the last deleted gives 1000-1200.
            m_FlanFacePar.BotDepSeg[selectedIndex - 1] = m_FlanFacePar.BotDepSeg[selectedIndex];
            DPL(m_FlanFacePar, selectedIndex);
          }
          else
          {
            // A middle row's range goes to the next segment, whose top becomes the previous
            // segment's bottom. Example: 1000-1100, 1100-1200, 1200-1300 with the middle deleted
            // gives 1000-1100, 1100-1300.
            m_FlanFacePar.TopDepSeg[selectedIndex + 1] = m_FlanFacePar.BotDepSeg[selectedIndex - 1];
            DPL(m_FlanFacePar, selectedIndex);
          }
      }

      // The deletion exists only in m_FlanFacePar until it is handed to FlanMD, and btnAddSeg's
      // reload replaces it. ToDialog rebuilds the grid from the shortened lists.
      ToDialog(m_FlanFacePar);
    }

    private void dgvDepSegs_SelectionChanged_1(object sender, EventArgs e)
    {
      int selectedIndex;

      // CurrentCell is null while the grid is cleared or empty. The row index is assumed valid for
      // every per-segment list.
      if (dgvDepSegs.CurrentCell == null)
        return;

      selectedIndex = dgvDepSegs.CurrentCell.RowIndex;

      // The IC radios and VisA and VisB are reloaded from m_FlanFacePar as well, so changing rows
      // also resets those controls to their stored values.
      if (m_FlanFacePar.ICCUT != 0)
        LstICCut[m_FlanFacePar.ICCUT - 1].Checked = true;

      // Changing rows overwrites the per-segment spins with the new row's stored values, so edits
      // not first saved with a Save button are lost.
      spinT2HWL.Value = (decimal)m_FlanFacePar.T2HWL[selectedIndex];

      if (m_FlanFacePar.ICDTW != 0)
        LstDTWDTE[m_FlanFacePar.ICDTW - 1].Checked = true;

      spinDTW_T2XMn.Value = (decimal)m_FlanFacePar.T2XMn[selectedIndex];
      spinDTW_T2XMx.Value = (decimal)m_FlanFacePar.T2XMx[selectedIndex];
      spinDTW_T2YMn.Value = (decimal)m_FlanFacePar.T2YMn[selectedIndex];
      spinDTW_T2YMx.Value = (decimal)m_FlanFacePar.T2YMx[selectedIndex];

      spinDR_T1Gas.Value = (decimal)m_FlanFacePar.T1Gas[selectedIndex];
      spinDR_T1Oil.Value = (decimal)m_FlanFacePar.T1Oil[selectedIndex];
      spinDR_T1Wat.Value = (decimal)m_FlanFacePar.T1Water[selectedIndex];

      spinDR_T2Gas.Value = (decimal)m_FlanFacePar.T2Gas[selectedIndex];
      spinDR_T2Oil.Value = (decimal)m_FlanFacePar.T2Oil[selectedIndex];
      spinDR_T2Wat.Value = (decimal)m_FlanFacePar.T2Water[selectedIndex];

      if (m_FlanFacePar.ICDTE != 0)
        LstDTEDTE[m_FlanFacePar.ICDTE - 1].Checked = true;

      spinDIF_LTeMax.Value = (decimal)m_FlanFacePar.T2LTeMn[selectedIndex];
      spinDIF_LTeMin.Value = (decimal)m_FlanFacePar.T2LTeMx[selectedIndex];

      spinDIF_STeMax.Value = (decimal)m_FlanFacePar.T2STeMn[selectedIndex];
      spinDIF_STeMin.Value = (decimal)m_FlanFacePar.T2STeMx[selectedIndex];

      spinDIF_T2LWL.Value = (decimal)m_FlanFacePar.T2IntW[selectedIndex];

      spinVis_VisOi.Value = (decimal)m_FlanFacePar.VisOil[selectedIndex];
      spinVis_VisWa.Value = (decimal)m_FlanFacePar.VisWater[selectedIndex];
      if (m_FlanFacePar.ICVIS != 0)
        LstVisDTE[m_FlanFacePar.ICVIS - 1].Checked = true;

      spinVisA.Value = (decimal)m_FlanFacePar.VisA;
      spinVisB.Value = (decimal)m_FlanFacePar.VisB;

      spinDIF_HyMax.Value = (decimal)m_FlanFacePar.T2HyMn[selectedIndex];
      spinDIF_HyMin.Value = (decimal)m_FlanFacePar.T2HyMx[selectedIndex];
    }

    /// <summary>
    /// Copies each named curve from the WIS project file into the CIFP project file; a name that
    /// ReadCurve does not find is skipped. Both files are closed before FinishRun.
    /// </summary>
    private void WriteCurveToWELL(List<string> OutPutCurve)
    {
      int n;
      ICurve tmpiCurve;

      // Both files are opened with the same second argument. Curves are read from the WIS file and
      // written to the CIFP file.
      WISOperater wisOperater = new WISOperater();
      wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));

      CifpOperater cifpOperater = new CifpOperater();
      cifpOperater.OpenFile(GlobalParameters.CifpFile, HiddenStrings.HiddenString.Get(14330));

      for (n = 0; n < OutPutCurve.Count; n++)
      {
        // Example: btnOkVis passes one name, so one ReadCurve call is made. If it returns null,
        // nothing is written, but progress 90 and FinishRun still follow.
        tmpiCurve = wisOperater.ReadCurve(OutPutCurve[n]);
        if (tmpiCurve != null)
          cifpOperater.WriteCurve(tmpiCurve);
      }

      cifpOperater.CloseFile();
      wisOperater.CloseFile();

      // Progress reaches 90 after the copy, whether or not any curve was found.
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(32460), 90.0F);

      FinishRun();
    }

    private void FinishRun()
    {
      // AddRuninfo runs first, then progress is set to 100, then there is a 200 ms pause. The
      // finish file is written last, with the local long time followed by a fixed message string.
      TelvaNor.Global.NMRProjectAnalysis.AddRuninfo();

      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(32460), 100.0F);
      Thread.Sleep(200);
      // WriteAllText replaces the log file, so it holds only the last message.
      File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(25368));
    }
    /// <summary>
    /// Closing always reports 100 and overwrites the log, whether or not a run finished.
    /// </summary>
    private void OGWA_UI_FormClosing(object sender, FormClosingEventArgs e)
    {
      GlobalParameters.UpdateProcess(HiddenStrings.HiddenString.Get(3756), 100.0F);
      File.WriteAllText(GlobalParameters.FinishFile, DateTime.Now.ToLongTimeString() + HiddenStrings.HiddenString.Get(19838));
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Close raises FormClosing, so cancelling also reports 100 and overwrites the finish file.
      Close();
    }

    private void btnPar_Click(object sender, EventArgs e)
    {
      // OGWA_Par receives the same parameter object and the depths in the segment boxes. ToDialog
      // after the modal dialog closes shows any change made to that object.
      OGWA_Par perm = new OGWA_Par(m_FlanFacePar, (float)numSegTopDepth.Value, (float)numSegBottomDepth.Value);
      // ShowDialog blocks until OGWA_Par closes. Its result is not checked, so ToDialog runs
      // however that dialog was closed.
      perm.ShowDialog();
      ToDialog(m_FlanFacePar);
    }
    /// <summary>
    /// Reloads parameters from the project, which replaces m_FlanFacePar and drops edits not yet
    /// run or saved there.
    /// </summary>
    private void btnAddSeg_Click(object sender, EventArgs e)
    {
      OnCalPara();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout, with text and placement applied from resources. In the decimal
    /// int[] form, 131072 in the flags word is a scale of 2, so an Increment of 1 means 0.01, and
    /// -2147483648 sets the sign bit, making Minimum negative. dgvDepSegs is read-only,
    /// single-select and full-row, and users cannot add or delete rows there, so btnDelete is the
    /// only way a row leaves. The Save buttons get no Click handler here, and TopMost keeps the
    /// dialog above other windows.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OGWA_UI));
      this.btnCancel = new System.Windows.Forms.Button();
      this.dlgParam = new System.Windows.Forms.GroupBox();
      this.gbxPag = new System.Windows.Forms.GroupBox();
      this.tabPag = new System.Windows.Forms.TabControl();
      this.PagCUT = new System.Windows.Forms.TabPage();
      this.btnSaveCut = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.grpDIF_T2HWL = new System.Windows.Forms.GroupBox();
      this.label36 = new System.Windows.Forms.Label();
      this.spinT2HWL = new System.Windows.Forms.NumericUpDown();
      this.grpICCut = new System.Windows.Forms.GroupBox();
      this.radSDoLoEMix = new System.Windows.Forms.RadioButton();
      this.radSDoLoEWaterEO = new System.Windows.Forms.RadioButton();
      this.radSDoLoEGasEO = new System.Windows.Forms.RadioButton();
      this.PagDTW = new System.Windows.Forms.TabPage();
      this.btnSaveDTW = new System.Windows.Forms.Button();
      this.grpDR = new System.Windows.Forms.GroupBox();
      this.spinDR_T2Wat = new System.Windows.Forms.NumericUpDown();
      this.spinDR_T1Wat = new System.Windows.Forms.NumericUpDown();
      this.spinDR_T2Oil = new System.Windows.Forms.NumericUpDown();
      this.spinDR_T1Oil = new System.Windows.Forms.NumericUpDown();
      this.spinDR_T2Gas = new System.Windows.Forms.NumericUpDown();
      this.spinDR_T1Gas = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.btnOkDTADTW = new System.Windows.Forms.Button();
      this.grpDTW_T2 = new System.Windows.Forms.GroupBox();
      this.spinDTW_T2YMx = new System.Windows.Forms.NumericUpDown();
      this.spinDTW_T2YMn = new System.Windows.Forms.NumericUpDown();
      this.spinDTW_T2XMx = new System.Windows.Forms.NumericUpDown();
      this.spinDTW_T2XMn = new System.Windows.Forms.NumericUpDown();
      this.btnAppaT12DR = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.lab_T2XMx = new System.Windows.Forms.Label();
      this.lab_T2YMx = new System.Windows.Forms.Label();
      this.lab_T2XMn = new System.Windows.Forms.Label();
      this.grpDTW_IC = new System.Windows.Forms.GroupBox();
      this.radDTWDTEspl = new System.Windows.Forms.RadioButton();
      this.radDTWDTEgrd = new System.Windows.Forms.RadioButton();
      this.PagDIF = new System.Windows.Forms.TabPage();
      this.btnSaveDIF = new System.Windows.Forms.Button();
      this.btnOkDTADTE = new System.Windows.Forms.Button();
      this.grpDIF_Visc = new System.Windows.Forms.GroupBox();
      this.spinVis_VisWa = new System.Windows.Forms.NumericUpDown();
      this.spinVis_VisOi = new System.Windows.Forms.NumericUpDown();
      this.spinDIF_T2LWL = new System.Windows.Forms.NumericUpDown();
      this.label20 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.grpDIF_Te = new System.Windows.Forms.GroupBox();
      this.btnDT1DR = new System.Windows.Forms.Button();
      this.spinDIF_STeMin = new System.Windows.Forms.NumericUpDown();
      this.spinDIF_STeMax = new System.Windows.Forms.NumericUpDown();
      this.spinDIF_LTeMin = new System.Windows.Forms.NumericUpDown();
      this.spinDIF_LTeMax = new System.Windows.Forms.NumericUpDown();
      this.label21 = new System.Windows.Forms.Label();
      this.label22 = new System.Windows.Forms.Label();
      this.label23 = new System.Windows.Forms.Label();
      this.label24 = new System.Windows.Forms.Label();
      this.grpDIF_IC = new System.Windows.Forms.GroupBox();
      this.radDTEDTEspl = new System.Windows.Forms.RadioButton();
      this.PagVIS = new System.Windows.Forms.TabPage();
      this.btnSaveVIS = new System.Windows.Forms.Button();
      this.btnOkVis = new System.Windows.Forms.Button();
      this.grpAnal = new System.Windows.Forms.GroupBox();
      this.spinDIF_HyMin = new System.Windows.Forms.NumericUpDown();
      this.spinDIF_HyMax = new System.Windows.Forms.NumericUpDown();
      this.label12 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.grpVIS_IC = new System.Windows.Forms.GroupBox();
      this.radVisDTEopt3 = new System.Windows.Forms.RadioButton();
      this.radVisDTEopt2 = new System.Windows.Forms.RadioButton();
      this.radVisDTErcmp = new System.Windows.Forms.RadioButton();
      this.grpCC = new System.Windows.Forms.GroupBox();
      this.spinVisB = new System.Windows.Forms.NumericUpDown();
      this.spinVisA = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.groupSeg = new System.Windows.Forms.GroupBox();
      this.numSegBottomDepth = new System.Windows.Forms.NumericUpDown();
      this.numSegTopDepth = new System.Windows.Forms.NumericUpDown();
      this.dgvDepSegs = new System.Windows.Forms.DataGridView();
      this.DepthTop = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DepthBottom = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnDelete = new System.Windows.Forms.Button();
      this.labBottom = new System.Windows.Forms.Label();
      this.lab_12 = new System.Windows.Forms.Label();
      this.btnPar = new System.Windows.Forms.Button();
      this.groupFluid = new System.Windows.Forms.GroupBox();
      this.spinDIWa = new System.Windows.Forms.NumericUpDown();
      this.label39 = new System.Windows.Forms.Label();
      this.spinDIOi = new System.Windows.Forms.NumericUpDown();
      this.label38 = new System.Windows.Forms.Label();
      this.spinDIGa = new System.Windows.Forms.NumericUpDown();
      this.label37 = new System.Windows.Forms.Label();
      this.spinT2CC = new System.Windows.Forms.NumericUpDown();
      this.label33 = new System.Windows.Forms.Label();
      this.spinEMIN = new System.Windows.Forms.NumericUpDown();
      this.label32 = new System.Windows.Forms.Label();
      this.spinDIFMIN = new System.Windows.Forms.NumericUpDown();
      this.label31 = new System.Windows.Forms.Label();
      this.cmbLevSmoothPar = new System.Windows.Forms.ComboBox();
      this.lab_LevSmooth = new System.Windows.Forms.Label();
      this.grpIdFluid = new System.Windows.Forms.GroupBox();
      this.radIdFluidCAN = new System.Windows.Forms.RadioButton();
      this.radIdFluidRES = new System.Windows.Forms.RadioButton();
      this.radIdFluidWAT = new System.Windows.Forms.RadioButton();
      this.radIdFluidMIO = new System.Windows.Forms.RadioButton();
      this.radIdFluidGAS = new System.Windows.Forms.RadioButton();
      this.radIdFluidOIL = new System.Windows.Forms.RadioButton();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.numDepBot = new System.Windows.Forms.NumericUpDown();
      this.numDepTop = new System.Windows.Forms.NumericUpDown();
      this.label29 = new System.Windows.Forms.Label();
      this.label28 = new System.Windows.Forms.Label();
      this.btnAddSeg = new System.Windows.Forms.Button();
      this.dlgParam.SuspendLayout();
      this.gbxPag.SuspendLayout();
      this.tabPag.SuspendLayout();
      this.PagCUT.SuspendLayout();
      this.grpDIF_T2HWL.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinT2HWL)).BeginInit();
      this.grpICCut.SuspendLayout();
      this.PagDTW.SuspendLayout();
      this.grpDR.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Wat)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Wat)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Oil)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Oil)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Gas)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Gas)).BeginInit();
      this.grpDTW_T2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2YMx)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2YMn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2XMx)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2XMn)).BeginInit();
      this.grpDTW_IC.SuspendLayout();
      this.PagDIF.SuspendLayout();
      this.grpDIF_Visc.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinVis_VisWa)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinVis_VisOi)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_T2LWL)).BeginInit();
      this.grpDIF_Te.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_STeMin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_STeMax)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_LTeMin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_LTeMax)).BeginInit();
      this.grpDIF_IC.SuspendLayout();
      this.PagVIS.SuspendLayout();
      this.grpAnal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_HyMin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_HyMax)).BeginInit();
      this.grpVIS_IC.SuspendLayout();
      this.grpCC.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinVisB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinVisA)).BeginInit();
      this.groupSeg.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSegBottomDepth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSegTopDepth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvDepSegs)).BeginInit();
      this.groupFluid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIWa)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIOi)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIGa)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinT2CC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinEMIN)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIFMIN)).BeginInit();
      this.grpIdFluid.SuspendLayout();
      this.groupBox4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDepBot)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDepTop)).BeginInit();
      this.SuspendLayout();
      // btnCancel
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // dlgParam
      resources.ApplyResources(this.dlgParam, "dlgParam");
      this.dlgParam.Controls.Add(this.gbxPag);
      this.dlgParam.Controls.Add(this.btnCancel);
      this.dlgParam.Controls.Add(this.groupSeg);
      this.dlgParam.Controls.Add(this.groupFluid);
      this.dlgParam.Controls.Add(this.groupBox4);
      this.dlgParam.Controls.Add(this.btnAddSeg);
      this.dlgParam.Name = "dlgParam";
      this.dlgParam.TabStop = false;
      // gbxPag
      resources.ApplyResources(this.gbxPag, "gbxPag");
      this.gbxPag.Controls.Add(this.tabPag);
      this.gbxPag.Name = "gbxPag";
      this.gbxPag.TabStop = false;
      // tabPag
      resources.ApplyResources(this.tabPag, "tabPag");
      this.tabPag.Controls.Add(this.PagCUT);
      this.tabPag.Controls.Add(this.PagDTW);
      this.tabPag.Controls.Add(this.PagDIF);
      this.tabPag.Controls.Add(this.PagVIS);
      this.tabPag.Multiline = true;
      this.tabPag.Name = "tabPag";
      this.tabPag.SelectedIndex = 0;
      // PagCUT
      resources.ApplyResources(this.PagCUT, "PagCUT");
      this.PagCUT.Controls.Add(this.btnSaveCut);
      this.PagCUT.Controls.Add(this.btnOK);
      this.PagCUT.Controls.Add(this.grpDIF_T2HWL);
      this.PagCUT.Controls.Add(this.grpICCut);
      this.PagCUT.Name = "PagCUT";
      this.PagCUT.UseVisualStyleBackColor = true;
      // btnSaveCut
      resources.ApplyResources(this.btnSaveCut, "btnSaveCut");
      this.btnSaveCut.AllowDrop = true;
      this.btnSaveCut.Name = "btnSaveCut";
      // btnOK
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.AllowDrop = true;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
      // grpDIF_T2HWL
      resources.ApplyResources(this.grpDIF_T2HWL, "grpDIF_T2HWL");
      this.grpDIF_T2HWL.Controls.Add(this.label36);
      this.grpDIF_T2HWL.Controls.Add(this.spinT2HWL);
      this.grpDIF_T2HWL.Name = "grpDIF_T2HWL";
      this.grpDIF_T2HWL.TabStop = false;
      // label36
      resources.ApplyResources(this.label36, "label36");
      this.label36.Name = "label36";
      // spinT2HWL
      resources.ApplyResources(this.spinT2HWL, "spinT2HWL");
      this.spinT2HWL.DecimalPlaces = 2;
      this.spinT2HWL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinT2HWL.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinT2HWL.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinT2HWL.Name = "spinT2HWL";
      // grpICCut
      resources.ApplyResources(this.grpICCut, "grpICCut");
      this.grpICCut.Controls.Add(this.radSDoLoEMix);
      this.grpICCut.Controls.Add(this.radSDoLoEWaterEO);
      this.grpICCut.Controls.Add(this.radSDoLoEGasEO);
      this.grpICCut.Name = "grpICCut";
      this.grpICCut.TabStop = false;
      // radSDoLoEMix
      resources.ApplyResources(this.radSDoLoEMix, "radSDoLoEMix");
      this.radSDoLoEMix.Name = "radSDoLoEMix";
      this.radSDoLoEMix.TabStop = true;
      this.radSDoLoEMix.UseVisualStyleBackColor = true;
      // radSDoLoEWaterEO
      resources.ApplyResources(this.radSDoLoEWaterEO, "radSDoLoEWaterEO");
      this.radSDoLoEWaterEO.Name = "radSDoLoEWaterEO";
      this.radSDoLoEWaterEO.TabStop = true;
      this.radSDoLoEWaterEO.UseVisualStyleBackColor = true;
      // radSDoLoEGasEO
      resources.ApplyResources(this.radSDoLoEGasEO, "radSDoLoEGasEO");
      this.radSDoLoEGasEO.Name = "radSDoLoEGasEO";
      this.radSDoLoEGasEO.TabStop = true;
      this.radSDoLoEGasEO.UseVisualStyleBackColor = true;
      // PagDTW
      resources.ApplyResources(this.PagDTW, "PagDTW");
      this.PagDTW.Controls.Add(this.btnSaveDTW);
      this.PagDTW.Controls.Add(this.grpDR);
      this.PagDTW.Controls.Add(this.btnOkDTADTW);
      this.PagDTW.Controls.Add(this.grpDTW_T2);
      this.PagDTW.Controls.Add(this.grpDTW_IC);
      this.PagDTW.Name = "PagDTW";
      this.PagDTW.UseVisualStyleBackColor = true;
      // btnSaveDTW
      resources.ApplyResources(this.btnSaveDTW, "btnSaveDTW");
      this.btnSaveDTW.AllowDrop = true;
      this.btnSaveDTW.Name = "btnSaveDTW";
      this.btnSaveDTW.UseVisualStyleBackColor = true;
      // grpDR
      resources.ApplyResources(this.grpDR, "grpDR");
      this.grpDR.Controls.Add(this.spinDR_T2Wat);
      this.grpDR.Controls.Add(this.spinDR_T1Wat);
      this.grpDR.Controls.Add(this.spinDR_T2Oil);
      this.grpDR.Controls.Add(this.spinDR_T1Oil);
      this.grpDR.Controls.Add(this.spinDR_T2Gas);
      this.grpDR.Controls.Add(this.spinDR_T1Gas);
      this.grpDR.Controls.Add(this.label7);
      this.grpDR.Controls.Add(this.label14);
      this.grpDR.Controls.Add(this.label13);
      this.grpDR.Controls.Add(this.label11);
      this.grpDR.Controls.Add(this.label10);
      this.grpDR.Controls.Add(this.label9);
      this.grpDR.Name = "grpDR";
      this.grpDR.TabStop = false;
      // spinDR_T2Wat
      resources.ApplyResources(this.spinDR_T2Wat, "spinDR_T2Wat");
      this.spinDR_T2Wat.DecimalPlaces = 2;
      this.spinDR_T2Wat.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T2Wat.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T2Wat.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T2Wat.Name = "spinDR_T2Wat";
      // spinDR_T1Wat
      resources.ApplyResources(this.spinDR_T1Wat, "spinDR_T1Wat");
      this.spinDR_T1Wat.DecimalPlaces = 2;
      this.spinDR_T1Wat.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T1Wat.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T1Wat.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T1Wat.Name = "spinDR_T1Wat";
      // spinDR_T2Oil
      resources.ApplyResources(this.spinDR_T2Oil, "spinDR_T2Oil");
      this.spinDR_T2Oil.DecimalPlaces = 2;
      this.spinDR_T2Oil.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T2Oil.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T2Oil.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T2Oil.Name = "spinDR_T2Oil";
      // spinDR_T1Oil
      resources.ApplyResources(this.spinDR_T1Oil, "spinDR_T1Oil");
      this.spinDR_T1Oil.DecimalPlaces = 2;
      this.spinDR_T1Oil.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T1Oil.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T1Oil.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T1Oil.Name = "spinDR_T1Oil";
      // spinDR_T2Gas
      resources.ApplyResources(this.spinDR_T2Gas, "spinDR_T2Gas");
      this.spinDR_T2Gas.DecimalPlaces = 2;
      this.spinDR_T2Gas.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T2Gas.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T2Gas.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T2Gas.Name = "spinDR_T2Gas";
      // spinDR_T1Gas
      resources.ApplyResources(this.spinDR_T1Gas, "spinDR_T1Gas");
      this.spinDR_T1Gas.DecimalPlaces = 2;
      this.spinDR_T1Gas.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDR_T1Gas.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDR_T1Gas.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDR_T1Gas.Name = "spinDR_T1Gas";
      // label7
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // label14
      resources.ApplyResources(this.label14, "label14");
      this.label14.Name = "label14";
      // label13
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      // label11
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // label10
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // label9
      resources.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      // btnOkDTADTW
      resources.ApplyResources(this.btnOkDTADTW, "btnOkDTADTW");
      this.btnOkDTADTW.Name = "btnOkDTADTW";
      this.btnOkDTADTW.UseVisualStyleBackColor = true;
      this.btnOkDTADTW.Click += new System.EventHandler(this.btnOkDTADTW_Click);
      // grpDTW_T2
      resources.ApplyResources(this.grpDTW_T2, "grpDTW_T2");
      this.grpDTW_T2.Controls.Add(this.spinDTW_T2YMx);
      this.grpDTW_T2.Controls.Add(this.spinDTW_T2YMn);
      this.grpDTW_T2.Controls.Add(this.spinDTW_T2XMx);
      this.grpDTW_T2.Controls.Add(this.spinDTW_T2XMn);
      this.grpDTW_T2.Controls.Add(this.btnAppaT12DR);
      this.grpDTW_T2.Controls.Add(this.label1);
      this.grpDTW_T2.Controls.Add(this.lab_T2XMx);
      this.grpDTW_T2.Controls.Add(this.lab_T2YMx);
      this.grpDTW_T2.Controls.Add(this.lab_T2XMn);
      this.grpDTW_T2.Name = "grpDTW_T2";
      this.grpDTW_T2.TabStop = false;
      // spinDTW_T2YMx
      resources.ApplyResources(this.spinDTW_T2YMx, "spinDTW_T2YMx");
      this.spinDTW_T2YMx.DecimalPlaces = 2;
      this.spinDTW_T2YMx.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDTW_T2YMx.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDTW_T2YMx.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDTW_T2YMx.Name = "spinDTW_T2YMx";
      // spinDTW_T2YMn
      resources.ApplyResources(this.spinDTW_T2YMn, "spinDTW_T2YMn");
      this.spinDTW_T2YMn.DecimalPlaces = 2;
      this.spinDTW_T2YMn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDTW_T2YMn.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDTW_T2YMn.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDTW_T2YMn.Name = "spinDTW_T2YMn";
      // spinDTW_T2XMx
      resources.ApplyResources(this.spinDTW_T2XMx, "spinDTW_T2XMx");
      this.spinDTW_T2XMx.DecimalPlaces = 2;
      this.spinDTW_T2XMx.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDTW_T2XMx.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDTW_T2XMx.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDTW_T2XMx.Name = "spinDTW_T2XMx";
      // spinDTW_T2XMn
      resources.ApplyResources(this.spinDTW_T2XMn, "spinDTW_T2XMn");
      this.spinDTW_T2XMn.DecimalPlaces = 2;
      this.spinDTW_T2XMn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDTW_T2XMn.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDTW_T2XMn.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDTW_T2XMn.Name = "spinDTW_T2XMn";
      // btnAppaT12DR
      resources.ApplyResources(this.btnAppaT12DR, "btnAppaT12DR");
      this.btnAppaT12DR.Name = "btnAppaT12DR";
      this.btnAppaT12DR.UseVisualStyleBackColor = true;
      this.btnAppaT12DR.Click += new System.EventHandler(this.btnAppaT12DR_Click);
      // label1
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // lab_T2XMx
      resources.ApplyResources(this.lab_T2XMx, "lab_T2XMx");
      this.lab_T2XMx.Name = "lab_T2XMx";
      // lab_T2YMx
      resources.ApplyResources(this.lab_T2YMx, "lab_T2YMx");
      this.lab_T2YMx.Name = "lab_T2YMx";
      // lab_T2XMn
      resources.ApplyResources(this.lab_T2XMn, "lab_T2XMn");
      this.lab_T2XMn.Name = "lab_T2XMn";
      // grpDTW_IC
      resources.ApplyResources(this.grpDTW_IC, "grpDTW_IC");
      this.grpDTW_IC.Controls.Add(this.radDTWDTEspl);
      this.grpDTW_IC.Controls.Add(this.radDTWDTEgrd);
      this.grpDTW_IC.Name = "grpDTW_IC";
      this.grpDTW_IC.TabStop = false;
      // radDTWDTEspl
      resources.ApplyResources(this.radDTWDTEspl, "radDTWDTEspl");
      this.radDTWDTEspl.Name = "radDTWDTEspl";
      this.radDTWDTEspl.TabStop = true;
      this.radDTWDTEspl.UseVisualStyleBackColor = true;
      // radDTWDTEgrd
      resources.ApplyResources(this.radDTWDTEgrd, "radDTWDTEgrd");
      this.radDTWDTEgrd.Name = "radDTWDTEgrd";
      this.radDTWDTEgrd.TabStop = true;
      this.radDTWDTEgrd.UseVisualStyleBackColor = true;
      // PagDIF
      resources.ApplyResources(this.PagDIF, "PagDIF");
      this.PagDIF.Controls.Add(this.btnSaveDIF);
      this.PagDIF.Controls.Add(this.btnOkDTADTE);
      this.PagDIF.Controls.Add(this.grpDIF_Visc);
      this.PagDIF.Controls.Add(this.grpDIF_Te);
      this.PagDIF.Controls.Add(this.grpDIF_IC);
      this.PagDIF.Name = "PagDIF";
      this.PagDIF.UseVisualStyleBackColor = true;
      // btnSaveDIF
      resources.ApplyResources(this.btnSaveDIF, "btnSaveDIF");
      this.btnSaveDIF.AllowDrop = true;
      this.btnSaveDIF.Name = "btnSaveDIF";
      this.btnSaveDIF.UseVisualStyleBackColor = true;
      // btnOkDTADTE
      resources.ApplyResources(this.btnOkDTADTE, "btnOkDTADTE");
      this.btnOkDTADTE.Name = "btnOkDTADTE";
      this.btnOkDTADTE.UseVisualStyleBackColor = true;
      this.btnOkDTADTE.Click += new System.EventHandler(this.btnOkDTADTE_Click);
      // grpDIF_Visc
      resources.ApplyResources(this.grpDIF_Visc, "grpDIF_Visc");
      this.grpDIF_Visc.Controls.Add(this.spinVis_VisWa);
      this.grpDIF_Visc.Controls.Add(this.spinVis_VisOi);
      this.grpDIF_Visc.Controls.Add(this.spinDIF_T2LWL);
      this.grpDIF_Visc.Controls.Add(this.label20);
      this.grpDIF_Visc.Controls.Add(this.label19);
      this.grpDIF_Visc.Controls.Add(this.label18);
      this.grpDIF_Visc.Name = "grpDIF_Visc";
      this.grpDIF_Visc.TabStop = false;
      // spinVis_VisWa
      resources.ApplyResources(this.spinVis_VisWa, "spinVis_VisWa");
      this.spinVis_VisWa.DecimalPlaces = 2;
      this.spinVis_VisWa.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinVis_VisWa.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinVis_VisWa.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinVis_VisWa.Name = "spinVis_VisWa";
      // spinVis_VisOi
      resources.ApplyResources(this.spinVis_VisOi, "spinVis_VisOi");
      this.spinVis_VisOi.DecimalPlaces = 2;
      this.spinVis_VisOi.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinVis_VisOi.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinVis_VisOi.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinVis_VisOi.Name = "spinVis_VisOi";
      // spinDIF_T2LWL
      resources.ApplyResources(this.spinDIF_T2LWL, "spinDIF_T2LWL");
      this.spinDIF_T2LWL.DecimalPlaces = 2;
      this.spinDIF_T2LWL.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_T2LWL.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_T2LWL.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_T2LWL.Name = "spinDIF_T2LWL";
      // label20
      resources.ApplyResources(this.label20, "label20");
      this.label20.Name = "label20";
      // label19
      resources.ApplyResources(this.label19, "label19");
      this.label19.Name = "label19";
      // label18
      resources.ApplyResources(this.label18, "label18");
      this.label18.Name = "label18";
      // grpDIF_Te
      resources.ApplyResources(this.grpDIF_Te, "grpDIF_Te");
      this.grpDIF_Te.Controls.Add(this.btnDT1DR);
      this.grpDIF_Te.Controls.Add(this.spinDIF_STeMin);
      this.grpDIF_Te.Controls.Add(this.spinDIF_STeMax);
      this.grpDIF_Te.Controls.Add(this.spinDIF_LTeMin);
      this.grpDIF_Te.Controls.Add(this.spinDIF_LTeMax);
      this.grpDIF_Te.Controls.Add(this.label21);
      this.grpDIF_Te.Controls.Add(this.label22);
      this.grpDIF_Te.Controls.Add(this.label23);
      this.grpDIF_Te.Controls.Add(this.label24);
      this.grpDIF_Te.Name = "grpDIF_Te";
      this.grpDIF_Te.TabStop = false;
      // btnDT1DR
      resources.ApplyResources(this.btnDT1DR, "btnDT1DR");
      this.btnDT1DR.Name = "btnDT1DR";
      this.btnDT1DR.UseVisualStyleBackColor = true;
      this.btnDT1DR.Click += new System.EventHandler(this.btnDT1DR_Click);
      // spinDIF_STeMin
      resources.ApplyResources(this.spinDIF_STeMin, "spinDIF_STeMin");
      this.spinDIF_STeMin.DecimalPlaces = 2;
      this.spinDIF_STeMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_STeMin.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_STeMin.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_STeMin.Name = "spinDIF_STeMin";
      // spinDIF_STeMax
      resources.ApplyResources(this.spinDIF_STeMax, "spinDIF_STeMax");
      this.spinDIF_STeMax.DecimalPlaces = 2;
      this.spinDIF_STeMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_STeMax.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_STeMax.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_STeMax.Name = "spinDIF_STeMax";
      // spinDIF_LTeMin
      resources.ApplyResources(this.spinDIF_LTeMin, "spinDIF_LTeMin");
      this.spinDIF_LTeMin.DecimalPlaces = 2;
      this.spinDIF_LTeMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_LTeMin.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_LTeMin.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_LTeMin.Name = "spinDIF_LTeMin";
      // spinDIF_LTeMax
      resources.ApplyResources(this.spinDIF_LTeMax, "spinDIF_LTeMax");
      this.spinDIF_LTeMax.DecimalPlaces = 2;
      this.spinDIF_LTeMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_LTeMax.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_LTeMax.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_LTeMax.Name = "spinDIF_LTeMax";
      // label21
      resources.ApplyResources(this.label21, "label21");
      this.label21.Name = "label21";
      // label22
      resources.ApplyResources(this.label22, "label22");
      this.label22.Name = "label22";
      // label23
      resources.ApplyResources(this.label23, "label23");
      this.label23.Name = "label23";
      // label24
      resources.ApplyResources(this.label24, "label24");
      this.label24.Name = "label24";
      // grpDIF_IC
      resources.ApplyResources(this.grpDIF_IC, "grpDIF_IC");
      this.grpDIF_IC.Controls.Add(this.radDTEDTEspl);
      this.grpDIF_IC.Name = "grpDIF_IC";
      this.grpDIF_IC.TabStop = false;
      // radDTEDTEspl
      resources.ApplyResources(this.radDTEDTEspl, "radDTEDTEspl");
      this.radDTEDTEspl.Name = "radDTEDTEspl";
      this.radDTEDTEspl.TabStop = true;
      this.radDTEDTEspl.UseVisualStyleBackColor = true;
      // PagVIS
      resources.ApplyResources(this.PagVIS, "PagVIS");
      this.PagVIS.Controls.Add(this.btnSaveVIS);
      this.PagVIS.Controls.Add(this.btnOkVis);
      this.PagVIS.Controls.Add(this.grpAnal);
      this.PagVIS.Controls.Add(this.grpVIS_IC);
      this.PagVIS.Name = "PagVIS";
      this.PagVIS.UseVisualStyleBackColor = true;
      // btnSaveVIS
      resources.ApplyResources(this.btnSaveVIS, "btnSaveVIS");
      this.btnSaveVIS.AllowDrop = true;
      this.btnSaveVIS.Name = "btnSaveVIS";
      this.btnSaveVIS.UseVisualStyleBackColor = true;
      // btnOkVis
      resources.ApplyResources(this.btnOkVis, "btnOkVis");
      this.btnOkVis.Name = "btnOkVis";
      this.btnOkVis.UseVisualStyleBackColor = true;
      this.btnOkVis.Click += new System.EventHandler(this.btnOkVis_Click);
      // grpAnal
      resources.ApplyResources(this.grpAnal, "grpAnal");
      this.grpAnal.Controls.Add(this.spinDIF_HyMin);
      this.grpAnal.Controls.Add(this.spinDIF_HyMax);
      this.grpAnal.Controls.Add(this.label12);
      this.grpAnal.Controls.Add(this.label6);
      this.grpAnal.Name = "grpAnal";
      this.grpAnal.TabStop = false;
      // spinDIF_HyMin
      resources.ApplyResources(this.spinDIF_HyMin, "spinDIF_HyMin");
      this.spinDIF_HyMin.DecimalPlaces = 2;
      this.spinDIF_HyMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_HyMin.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_HyMin.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_HyMin.Name = "spinDIF_HyMin";
      // spinDIF_HyMax
      resources.ApplyResources(this.spinDIF_HyMax, "spinDIF_HyMax");
      this.spinDIF_HyMax.DecimalPlaces = 2;
      this.spinDIF_HyMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIF_HyMax.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinDIF_HyMax.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinDIF_HyMax.Name = "spinDIF_HyMax";
      // label12
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // label6
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // grpVIS_IC
      resources.ApplyResources(this.grpVIS_IC, "grpVIS_IC");
      this.grpVIS_IC.Controls.Add(this.radVisDTEopt3);
      this.grpVIS_IC.Controls.Add(this.radVisDTEopt2);
      this.grpVIS_IC.Controls.Add(this.radVisDTErcmp);
      this.grpVIS_IC.Controls.Add(this.grpCC);
      this.grpVIS_IC.Name = "grpVIS_IC";
      this.grpVIS_IC.TabStop = false;
      // radVisDTEopt3
      resources.ApplyResources(this.radVisDTEopt3, "radVisDTEopt3");
      this.radVisDTEopt3.Name = "radVisDTEopt3";
      this.radVisDTEopt3.TabStop = true;
      this.radVisDTEopt3.UseVisualStyleBackColor = true;
      // radVisDTEopt2
      resources.ApplyResources(this.radVisDTEopt2, "radVisDTEopt2");
      this.radVisDTEopt2.Name = "radVisDTEopt2";
      this.radVisDTEopt2.TabStop = true;
      this.radVisDTEopt2.UseVisualStyleBackColor = true;
      // radVisDTErcmp
      resources.ApplyResources(this.radVisDTErcmp, "radVisDTErcmp");
      this.radVisDTErcmp.Name = "radVisDTErcmp";
      this.radVisDTErcmp.TabStop = true;
      this.radVisDTErcmp.UseVisualStyleBackColor = true;
      // grpCC
      resources.ApplyResources(this.grpCC, "grpCC");
      this.grpCC.Controls.Add(this.spinVisB);
      this.grpCC.Controls.Add(this.spinVisA);
      this.grpCC.Controls.Add(this.label4);
      this.grpCC.Controls.Add(this.label3);
      this.grpCC.Name = "grpCC";
      this.grpCC.TabStop = false;
      // spinVisB
      resources.ApplyResources(this.spinVisB, "spinVisB");
      this.spinVisB.DecimalPlaces = 2;
      this.spinVisB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinVisB.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinVisB.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinVisB.Name = "spinVisB";
      // spinVisA
      resources.ApplyResources(this.spinVisA, "spinVisA");
      this.spinVisA.DecimalPlaces = 2;
      this.spinVisA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinVisA.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
      this.spinVisA.Minimum = new decimal(new int[] {
            200000,
            0,
            0,
            -2147483648});
      this.spinVisA.Name = "spinVisA";
      // label4
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // label3
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // groupSeg
      resources.ApplyResources(this.groupSeg, "groupSeg");
      this.groupSeg.Controls.Add(this.numSegBottomDepth);
      this.groupSeg.Controls.Add(this.numSegTopDepth);
      this.groupSeg.Controls.Add(this.dgvDepSegs);
      this.groupSeg.Controls.Add(this.btnDelete);
      this.groupSeg.Controls.Add(this.labBottom);
      this.groupSeg.Controls.Add(this.lab_12);
      this.groupSeg.Controls.Add(this.btnPar);
      this.groupSeg.Name = "groupSeg";
      this.groupSeg.TabStop = false;
      // numSegBottomDepth
      resources.ApplyResources(this.numSegBottomDepth, "numSegBottomDepth");
      this.numSegBottomDepth.DecimalPlaces = 3;
      this.numSegBottomDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.numSegBottomDepth.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
      this.numSegBottomDepth.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.numSegBottomDepth.Name = "numSegBottomDepth";
      // numSegTopDepth
      resources.ApplyResources(this.numSegTopDepth, "numSegTopDepth");
      this.numSegTopDepth.DecimalPlaces = 3;
      this.numSegTopDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.numSegTopDepth.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
      this.numSegTopDepth.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.numSegTopDepth.Name = "numSegTopDepth";
      // dgvDepSegs
      resources.ApplyResources(this.dgvDepSegs, "dgvDepSegs");
      this.dgvDepSegs.AllowUserToAddRows = false;
      this.dgvDepSegs.AllowUserToDeleteRows = false;
      this.dgvDepSegs.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dgvDepSegs.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvDepSegs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvDepSegs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DepthTop,
            this.DepthBottom});
      this.dgvDepSegs.MultiSelect = false;
      this.dgvDepSegs.Name = "dgvDepSegs";
      this.dgvDepSegs.ReadOnly = true;
      this.dgvDepSegs.RowTemplate.Height = 23;
      this.dgvDepSegs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvDepSegs.SelectionChanged += new System.EventHandler(this.dgvDepSegs_SelectionChanged_1);
      // DepthTop
      this.DepthTop.FillWeight = 60F;
      resources.ApplyResources(this.DepthTop, "DepthTop");
      this.DepthTop.Name = "DepthTop";
      this.DepthTop.ReadOnly = true;
      // DepthBottom
      this.DepthBottom.FillWeight = 60F;
      resources.ApplyResources(this.DepthBottom, "DepthBottom");
      this.DepthBottom.Name = "DepthBottom";
      this.DepthBottom.ReadOnly = true;
      // btnDelete
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // labBottom
      resources.ApplyResources(this.labBottom, "labBottom");
      this.labBottom.Name = "labBottom";
      // lab_12
      resources.ApplyResources(this.lab_12, "lab_12");
      this.lab_12.Name = "lab_12";
      // btnPar
      resources.ApplyResources(this.btnPar, "btnPar");
      this.btnPar.Name = "btnPar";
      this.btnPar.UseVisualStyleBackColor = true;
      this.btnPar.Click += new System.EventHandler(this.btnPar_Click);
      // groupFluid
      resources.ApplyResources(this.groupFluid, "groupFluid");
      this.groupFluid.Controls.Add(this.spinDIWa);
      this.groupFluid.Controls.Add(this.label39);
      this.groupFluid.Controls.Add(this.spinDIOi);
      this.groupFluid.Controls.Add(this.label38);
      this.groupFluid.Controls.Add(this.spinDIGa);
      this.groupFluid.Controls.Add(this.label37);
      this.groupFluid.Controls.Add(this.spinT2CC);
      this.groupFluid.Controls.Add(this.label33);
      this.groupFluid.Controls.Add(this.spinEMIN);
      this.groupFluid.Controls.Add(this.label32);
      this.groupFluid.Controls.Add(this.spinDIFMIN);
      this.groupFluid.Controls.Add(this.label31);
      this.groupFluid.Controls.Add(this.cmbLevSmoothPar);
      this.groupFluid.Controls.Add(this.lab_LevSmooth);
      this.groupFluid.Controls.Add(this.grpIdFluid);
      this.groupFluid.Name = "groupFluid";
      this.groupFluid.TabStop = false;
      // spinDIWa
      resources.ApplyResources(this.spinDIWa, "spinDIWa");
      this.spinDIWa.DecimalPlaces = 3;
      this.spinDIWa.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIWa.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinDIWa.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinDIWa.Name = "spinDIWa";
      // label39
      resources.ApplyResources(this.label39, "label39");
      this.label39.Name = "label39";
      // spinDIOi
      resources.ApplyResources(this.spinDIOi, "spinDIOi");
      this.spinDIOi.DecimalPlaces = 3;
      this.spinDIOi.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIOi.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinDIOi.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinDIOi.Name = "spinDIOi";
      // label38
      resources.ApplyResources(this.label38, "label38");
      this.label38.Name = "label38";
      // spinDIGa
      resources.ApplyResources(this.spinDIGa, "spinDIGa");
      this.spinDIGa.DecimalPlaces = 3;
      this.spinDIGa.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIGa.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinDIGa.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinDIGa.Name = "spinDIGa";
      // label37
      resources.ApplyResources(this.label37, "label37");
      this.label37.Name = "label37";
      // spinT2CC
      resources.ApplyResources(this.spinT2CC, "spinT2CC");
      this.spinT2CC.DecimalPlaces = 3;
      this.spinT2CC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinT2CC.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinT2CC.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinT2CC.Name = "spinT2CC";
      // label33
      resources.ApplyResources(this.label33, "label33");
      this.label33.Name = "label33";
      // spinEMIN
      resources.ApplyResources(this.spinEMIN, "spinEMIN");
      this.spinEMIN.DecimalPlaces = 3;
      this.spinEMIN.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinEMIN.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinEMIN.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinEMIN.Name = "spinEMIN";
      // label32
      resources.ApplyResources(this.label32, "label32");
      this.label32.Name = "label32";
      // spinDIFMIN
      resources.ApplyResources(this.spinDIFMIN, "spinDIFMIN");
      this.spinDIFMIN.DecimalPlaces = 3;
      this.spinDIFMIN.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.spinDIFMIN.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.spinDIFMIN.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.spinDIFMIN.Name = "spinDIFMIN";
      // label31
      resources.ApplyResources(this.label31, "label31");
      this.label31.Name = "label31";
      // cmbLevSmoothPar
      resources.ApplyResources(this.cmbLevSmoothPar, "cmbLevSmoothPar");
      this.cmbLevSmoothPar.FormattingEnabled = true;
      this.cmbLevSmoothPar.Items.AddRange(new object[] {
            resources.GetString("cmbLevSmoothPar.Items"),
            resources.GetString("cmbLevSmoothPar.Items1"),
            resources.GetString("cmbLevSmoothPar.Items2"),
            resources.GetString("cmbLevSmoothPar.Items3"),
            resources.GetString("cmbLevSmoothPar.Items4")});
      this.cmbLevSmoothPar.Name = "cmbLevSmoothPar";
      // lab_LevSmooth
      resources.ApplyResources(this.lab_LevSmooth, "lab_LevSmooth");
      this.lab_LevSmooth.Name = "lab_LevSmooth";
      // grpIdFluid
      resources.ApplyResources(this.grpIdFluid, "grpIdFluid");
      this.grpIdFluid.Controls.Add(this.radIdFluidCAN);
      this.grpIdFluid.Controls.Add(this.radIdFluidRES);
      this.grpIdFluid.Controls.Add(this.radIdFluidWAT);
      this.grpIdFluid.Controls.Add(this.radIdFluidMIO);
      this.grpIdFluid.Controls.Add(this.radIdFluidGAS);
      this.grpIdFluid.Controls.Add(this.radIdFluidOIL);
      this.grpIdFluid.Name = "grpIdFluid";
      this.grpIdFluid.TabStop = false;
      // radIdFluidCAN
      resources.ApplyResources(this.radIdFluidCAN, "radIdFluidCAN");
      this.radIdFluidCAN.Name = "radIdFluidCAN";
      this.radIdFluidCAN.UseVisualStyleBackColor = true;
      // radIdFluidRES
      resources.ApplyResources(this.radIdFluidRES, "radIdFluidRES");
      this.radIdFluidRES.Name = "radIdFluidRES";
      this.radIdFluidRES.UseVisualStyleBackColor = true;
      // radIdFluidWAT
      resources.ApplyResources(this.radIdFluidWAT, "radIdFluidWAT");
      this.radIdFluidWAT.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
      this.radIdFluidWAT.Name = "radIdFluidWAT";
      this.radIdFluidWAT.UseVisualStyleBackColor = true;
      // radIdFluidMIO
      resources.ApplyResources(this.radIdFluidMIO, "radIdFluidMIO");
      this.radIdFluidMIO.Name = "radIdFluidMIO";
      this.radIdFluidMIO.UseVisualStyleBackColor = true;
      // radIdFluidGAS
      resources.ApplyResources(this.radIdFluidGAS, "radIdFluidGAS");
      this.radIdFluidGAS.Name = "radIdFluidGAS";
      this.radIdFluidGAS.UseVisualStyleBackColor = true;
      // radIdFluidOIL
      resources.ApplyResources(this.radIdFluidOIL, "radIdFluidOIL");
      this.radIdFluidOIL.Checked = true;
      this.radIdFluidOIL.Name = "radIdFluidOIL";
      this.radIdFluidOIL.TabStop = true;
      this.radIdFluidOIL.UseVisualStyleBackColor = true;
      // groupBox4
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.Controls.Add(this.numDepBot);
      this.groupBox4.Controls.Add(this.numDepTop);
      this.groupBox4.Controls.Add(this.label29);
      this.groupBox4.Controls.Add(this.label28);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // numDepBot
      resources.ApplyResources(this.numDepBot, "numDepBot");
      this.numDepBot.DecimalPlaces = 3;
      this.numDepBot.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.numDepBot.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
      this.numDepBot.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.numDepBot.Name = "numDepBot";
      // numDepTop
      resources.ApplyResources(this.numDepTop, "numDepTop");
      this.numDepTop.DecimalPlaces = 3;
      this.numDepTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.numDepTop.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
      this.numDepTop.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
      this.numDepTop.Name = "numDepTop";
      // label29
      resources.ApplyResources(this.label29, "label29");
      this.label29.Name = "label29";
      // label28
      resources.ApplyResources(this.label28, "label28");
      this.label28.Name = "label28";
      // btnAddSeg
      resources.ApplyResources(this.btnAddSeg, "btnAddSeg");
      this.btnAddSeg.Name = "btnAddSeg";
      this.btnAddSeg.UseVisualStyleBackColor = true;
      this.btnAddSeg.Click += new System.EventHandler(this.btnAddSeg_Click);
      // OGWA_UI
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dlgParam);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OGWA_UI";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OGWA_UI_FormClosing);
      this.dlgParam.ResumeLayout(false);
      this.gbxPag.ResumeLayout(false);
      this.tabPag.ResumeLayout(false);
      this.PagCUT.ResumeLayout(false);
      this.grpDIF_T2HWL.ResumeLayout(false);
      this.grpDIF_T2HWL.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinT2HWL)).EndInit();
      this.grpICCut.ResumeLayout(false);
      this.grpICCut.PerformLayout();
      this.PagDTW.ResumeLayout(false);
      this.grpDR.ResumeLayout(false);
      this.grpDR.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Wat)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Wat)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Oil)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Oil)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T2Gas)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDR_T1Gas)).EndInit();
      this.grpDTW_T2.ResumeLayout(false);
      this.grpDTW_T2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2YMx)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2YMn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2XMx)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDTW_T2XMn)).EndInit();
      this.grpDTW_IC.ResumeLayout(false);
      this.grpDTW_IC.PerformLayout();
      this.PagDIF.ResumeLayout(false);
      this.grpDIF_Visc.ResumeLayout(false);
      this.grpDIF_Visc.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinVis_VisWa)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinVis_VisOi)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_T2LWL)).EndInit();
      this.grpDIF_Te.ResumeLayout(false);
      this.grpDIF_Te.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_STeMin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_STeMax)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_LTeMin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_LTeMax)).EndInit();
      this.grpDIF_IC.ResumeLayout(false);
      this.grpDIF_IC.PerformLayout();
      this.PagVIS.ResumeLayout(false);
      this.grpAnal.ResumeLayout(false);
      this.grpAnal.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_HyMin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIF_HyMax)).EndInit();
      this.grpVIS_IC.ResumeLayout(false);
      this.grpVIS_IC.PerformLayout();
      this.grpCC.ResumeLayout(false);
      this.grpCC.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinVisB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinVisA)).EndInit();
      this.groupSeg.ResumeLayout(false);
      this.groupSeg.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSegBottomDepth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSegTopDepth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvDepSegs)).EndInit();
      this.groupFluid.ResumeLayout(false);
      this.groupFluid.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIWa)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIOi)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIGa)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinT2CC)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinEMIN)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinDIFMIN)).EndInit();
      this.grpIdFluid.ResumeLayout(false);
      this.grpIdFluid.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numDepBot)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDepTop)).EndInit();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox dlgParam;
    private System.Windows.Forms.GroupBox gbxPag;
    private System.Windows.Forms.TabControl tabPag;
    private System.Windows.Forms.TabPage PagCUT;
    /// <summary>
    /// Has no designer Click handler; InitGui attaches btnTDA_Click to it.
    /// </summary>
    private System.Windows.Forms.Button btnSaveCut;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.GroupBox grpDIF_T2HWL;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.NumericUpDown spinT2HWL;
    private System.Windows.Forms.GroupBox grpICCut;
    private System.Windows.Forms.RadioButton radSDoLoEMix;
    private System.Windows.Forms.RadioButton radSDoLoEWaterEO;
    private System.Windows.Forms.RadioButton radSDoLoEGasEO;
    private System.Windows.Forms.TabPage PagDTW;
    private System.Windows.Forms.Button btnSaveDTW;
    private System.Windows.Forms.GroupBox grpDR;
    private System.Windows.Forms.NumericUpDown spinDR_T2Wat;
    private System.Windows.Forms.NumericUpDown spinDR_T1Wat;
    private System.Windows.Forms.NumericUpDown spinDR_T2Oil;
    private System.Windows.Forms.NumericUpDown spinDR_T1Oil;
    private System.Windows.Forms.NumericUpDown spinDR_T2Gas;
    private System.Windows.Forms.NumericUpDown spinDR_T1Gas;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button btnOkDTADTW;
    private System.Windows.Forms.GroupBox grpDTW_T2;
    private System.Windows.Forms.NumericUpDown spinDTW_T2YMx;
    private System.Windows.Forms.NumericUpDown spinDTW_T2YMn;
    private System.Windows.Forms.NumericUpDown spinDTW_T2XMx;
    private System.Windows.Forms.NumericUpDown spinDTW_T2XMn;
    private System.Windows.Forms.Button btnAppaT12DR;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lab_T2XMx;
    private System.Windows.Forms.Label lab_T2YMx;
    private System.Windows.Forms.Label lab_T2XMn;
    private System.Windows.Forms.GroupBox grpDTW_IC;
    private System.Windows.Forms.RadioButton radDTWDTEspl;
    private System.Windows.Forms.RadioButton radDTWDTEgrd;
    private System.Windows.Forms.TabPage PagDIF;
    private System.Windows.Forms.Button btnSaveDIF;
    private System.Windows.Forms.Button btnOkDTADTE;
    private System.Windows.Forms.GroupBox grpDIF_Visc;
    private System.Windows.Forms.NumericUpDown spinVis_VisWa;
    private System.Windows.Forms.NumericUpDown spinVis_VisOi;
    private System.Windows.Forms.NumericUpDown spinDIF_T2LWL;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.GroupBox grpDIF_Te;
    private System.Windows.Forms.Button btnDT1DR;
    private System.Windows.Forms.NumericUpDown spinDIF_STeMin;
    private System.Windows.Forms.NumericUpDown spinDIF_STeMax;
    private System.Windows.Forms.NumericUpDown spinDIF_LTeMin;
    private System.Windows.Forms.NumericUpDown spinDIF_LTeMax;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.GroupBox grpDIF_IC;
    private System.Windows.Forms.RadioButton radDTEDTEspl;
    private System.Windows.Forms.TabPage PagVIS;
    private System.Windows.Forms.Button btnSaveVIS;
    private System.Windows.Forms.Button btnOkVis;
    private System.Windows.Forms.GroupBox grpAnal;
    private System.Windows.Forms.NumericUpDown spinDIF_HyMin;
    private System.Windows.Forms.NumericUpDown spinDIF_HyMax;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.GroupBox grpVIS_IC;
    private System.Windows.Forms.RadioButton radVisDTEopt3;
    private System.Windows.Forms.RadioButton radVisDTEopt2;
    private System.Windows.Forms.RadioButton radVisDTErcmp;
    private System.Windows.Forms.GroupBox grpCC;
    private System.Windows.Forms.NumericUpDown spinVisB;
    private System.Windows.Forms.NumericUpDown spinVisA;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupSeg;
    /// <summary>
    /// The segment depth boxes show segment 0 and are passed to OGWA_Par, but nothing here reads
    /// them back into m_FlanFacePar.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numSegBottomDepth;
    private System.Windows.Forms.NumericUpDown numSegTopDepth;
    /// <summary>
    /// Row i matches index i of every per-segment list in m_FlanFacePar.
    /// </summary>
    private System.Windows.Forms.DataGridView dgvDepSegs;
    private System.Windows.Forms.DataGridViewTextBoxColumn DepthTop;
    private System.Windows.Forms.DataGridViewTextBoxColumn DepthBottom;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Label labBottom;
    private System.Windows.Forms.Label lab_12;
    private System.Windows.Forms.Button btnPar;
    private System.Windows.Forms.GroupBox groupFluid;
    private System.Windows.Forms.NumericUpDown spinDIWa;
    private System.Windows.Forms.Label label39;
    private System.Windows.Forms.NumericUpDown spinDIOi;
    private System.Windows.Forms.Label label38;
    private System.Windows.Forms.NumericUpDown spinDIGa;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.NumericUpDown spinT2CC;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.NumericUpDown spinEMIN;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.NumericUpDown spinDIFMIN;
    private System.Windows.Forms.Label label31;
    /// <summary>
    /// Holds five items from resources, so LevSmooth values 1 to 5 map onto them.
    /// </summary>
    private System.Windows.Forms.ComboBox cmbLevSmoothPar;
    private System.Windows.Forms.Label lab_LevSmooth;
    private System.Windows.Forms.GroupBox grpIdFluid;
    private System.Windows.Forms.RadioButton radIdFluidCAN;
    private System.Windows.Forms.RadioButton radIdFluidRES;
    private System.Windows.Forms.RadioButton radIdFluidWAT;
    private System.Windows.Forms.RadioButton radIdFluidMIO;
    private System.Windows.Forms.RadioButton radIdFluidGAS;
    /// <summary>
    /// The only radio button the designer checks, so it stays selected when LoadPar does not reach
    /// ToDialog.
    /// </summary>
    private System.Windows.Forms.RadioButton radIdFluidOIL;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.NumericUpDown numDepBot;
    private System.Windows.Forms.NumericUpDown numDepTop;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Button btnAddSeg;
  }
}
