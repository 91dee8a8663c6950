/*
 * Turns raw two-channel echo trains, recorded per depth level, into phase-corrected echo
 * amplitudes. GetEchoCMRPara must run first, because it fills the group count, echo counts and
 * times from fixed-width parameter records, and CMREchoFormProcess relies on these to lay out the
 * data. Processing first estimates one phase per level from a depth-averaged window. It then
 * averages a second window, rotates it by that phase, keeps the real part and scales it per level.
 * CMROutStandEchoCurveSet copies the parsed acquisition settings into echoCurvePar.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;


namespace TelvaNor.NMR1D_CMR 
{
    public class CMREchoForm
    {
        #region public  变量及方法
        public static double PAI = 3.141592502593994;
        public CMREchoFormFacePar cmrEchoFormFacePar;
        public StandEchoCurve echoCurvePar;
        //输出
        public int NoG;
        /// <summary>
        /// Echo count per group. The constructor sizes it for two groups, and GetEchoCMRPara
        /// replaces it with the parsed array.
        /// </summary>
        public int[] NoE;
        public int NoET;
        /// <summary>
        /// Tw and Te hold times after the unit factor is applied, and Te is stored as twice the
        /// parsed value.
        /// </summary>
        public float[] Tw;
        public float[] Te;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMREchoForm()
        {
            cmrEchoFormFacePar = new CMREchoFormFacePar();
            echoCurvePar = new StandEchoCurve();
            NoE = new int[2];
            Tw = new float[2];
            Te = new float[2];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]


        public void CMREchoFormProcess(
           float[] ECHO_AMP_R,
           float[] ECHO_AMP_X,
           float[] CMR_PHI_CONV,
           int NumLev,
           ref float[] PHADA,
           ref float[] PHADP,
           ref float[] ECHOA,
           ref float[] ECHOP)
        {
            // NoET is the echo count per level across both groups. It is set only here, and
            // Pha_Carc and Stack_R size their buffers and index the input with it, so they must
            // run after this line. Input is level-major, with the first group's echoes followed by
            // the second group's in each block.
            NoET = NoE[0];
            if (NoG == 2) NoET += NoE[1];
            int kback = cmrEchoFormFacePar.NoEsta;
            int kend = cmrEchoFormFacePar.NoEend;
            // NoEsta is 1-based, and kback and kend bound an inclusive echo range. For example,
            // the defaults 2 and 20 make Pha_Carc sum echo indices 1 to 19.
            if (kback < 1) kback = 1;
            if (kend > NoE[0]) kend = NoE[0];
            // Window sizes are powers of two of the panel exponents, and the +0.1 keeps truncation
            // from losing a level to rounding in Math.Pow. The defaults LevStk 0 and LevPha 1 give
            // 2 and 8 levels, and LevStk 3 would give 16, which is capped to 8.
            int levIndexStk = (int)(2 * Math.Pow(2, cmrEchoFormFacePar.LevStk) + 0.1);
            int levIndexPha = (int)(4 * Math.Pow(2, cmrEchoFormFacePar.LevPha) + 0.1);
            if (levIndexStk > 8) levIndexStk = 8;
            if (levIndexPha > 32) levIndexPha = 32;

            // Phase must come first because Stack_R reads PHADA and PHADP.
            Pha_Carc(ECHO_AMP_R, ECHO_AMP_X,
                 NumLev,
                 kback, kend, levIndexPha,
                 ref PHADA, ref PHADP);
            Stack_R(ECHO_AMP_R, ECHO_AMP_X,
                 NumLev,
                 levIndexStk,
                 PHADA, PHADP,
                 ref ECHOA, ref ECHOP);

            // Each level is scaled by CMR_PHI_CONV[k] times Conv. For example, with Conv at its
            // default of 100 and a factor of 0.5, an echo of 0.2 becomes 10.
            for (int k = 0; k < NumLev; k++)
            {
                for (int n = 0; n < NoE[0]; n++)
                {
                    ECHOA[k * NoE[0] + n] *= CMR_PHI_CONV[k] * (float)cmrEchoFormFacePar.Conv;
                }
                // The second group's output is touched only when two groups exist.
                if (NoG > 1)
                {
                    for (int j = 0; j < NoE[1]; j++)
                        ECHOP[k * NoE[1] + j] *= CMR_PHI_CONV[k] * (float)cmrEchoFormFacePar.Conv;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetEchoCMRPara(string ParaValueStr)
        {
            bool Gflag = false;
            bool NoEflag = false;
            bool TwFlag = false;
            bool TeFlag = false;
            bool TSMflag = false;
            float TimeInt = (float)0.1;

            int dataNum = ParaValueStr.Length;
            // Each parameter is one 256-character record, and a trailing partial record is
            // ignored. Within a record the name is characters 0 to 19, the unit 20 to 29 and the
            // value 30 to 39, each trimmed.
            int count = dataNum / 256;
            for (int k0 = 0; k0 < count; k0++)
            {
                string psuNumStr = ParaValueStr.Substring(0 + k0 * 256, 20).Trim();
                string measUnit = ParaValueStr.Substring(20 + k0 * 256, 10).Trim();
                string measValue = ParaValueStr.Substring(30 + k0 * 256, 10).Trim();

                if (psuNumStr == NMRAPIReadData.NoG)
                {
                    Gflag = true;
                    float[] valTmp = new float[2];
                    valTmp = UtilAL.ReadDataLine<float>(measValue, 1);
                    // Adding 0.01 before truncation keeps a value such as 1.9999 from becoming 1.
                    NoG = (int)(valTmp[0] + 0.01);
                }
                if (psuNumStr == NMRAPIReadData.NoE)
                {
                    NoEflag = true;
                    // NoE, TW and TE each read NoG values, so the group-count record must come
                    // before them in the string; otherwise the NoG held from earlier is used.
                    NoE = UtilAL.ReadDataLine<int>(measValue, NoG);
                }
                if (psuNumStr == NMRAPIReadData.TW)
                {
                    TwFlag = true;
                    Tw = UtilAL.ReadDataLine<float>(measValue, NoG);
                    for (int i = 0; i < NoG; i++) Tw[i] *= (float)NMRDataExchangeUtil.msTimeUnitFactor(measUnit);
                }
                if (psuNumStr == NMRAPIReadData.TE)
                {
                    TeFlag = true;
                    Te = UtilAL.ReadDataLine<float>(measValue, NoG);
                    for (int i = 0; i < NoG; i++) Te[i] *= 2 * (float)NMRDataExchangeUtil.msTimeUnitFactor(measUnit);
                }
                if (psuNumStr == NMRAPIReadData.TSM)
                {
                    TSMflag = true;
                    float[] valTmp = new float[2];
                    valTmp = UtilAL.ReadDataLine<float>(measValue, 1);
                    // TSM is optional, and its converted value feeds only the Te fallback below.
                    TimeInt = valTmp[0] * (float)NMRDataExchangeUtil.msTimeUnitFactor(measUnit);
                }
            }
            // Without a TE record, Te falls back to twice TimeInt, which is 0.1 unless TSM set it.
            // The check below still returns false in that case.
            if (!TeFlag)
            {
                for (int i = 0; i < NoG; i++)
                {
                    Te[i] = 2 * TimeInt;
                }
            }
            // Returns false when the group-count, echo-count, Tw or Te record was absent, after
            // showing each flag in a message box. TSM is not required.
            if (!Gflag || !(NoEflag != false && TwFlag != false) || !TeFlag)
            {
                StringBuilder showStr = new StringBuilder();
                showStr.AppendLine("Gflag=" + Gflag.ToString());
                showStr.AppendLine("NoEflag=" + NoEflag.ToString());
                showStr.AppendLine("TwFlag=" + TwFlag.ToString());
                showStr.AppendLine("TeFlag=" + TeFlag.ToString());
                MessageBox.Show(showStr.ToString());
                return false;
            }
            else
                return true;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CMROutStandEchoCurveSet()
        {

            // Name[1] and IoClay 2 are set only for two groups. For each group, the echo count and
            // times are copied into echoCurvePar, whose arrays must hold at least NoG entries.
            echoCurvePar.Name[0] = "Short";
            echoCurvePar.IoClay = 0;
            if (NoG > 1)
            {
                echoCurvePar.IoClay = 2;
                echoCurvePar.Name[1] = "Long";
            }
            echoCurvePar.IoDiff = 0;
            echoCurvePar.NoG = NoG;
            for (int k = 0; k < NoG; k++)
            {
                echoCurvePar.NoE[k] = NoE[k];
                echoCurvePar.Tw[k] = Tw[k];
                echoCurvePar.Te[k] = Te[k];
            }
        }
        #endregion
        #region private 面板变量及方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Stack_R(float[] ECHO_AMP_R, float[] ECHO_AMP_X,
                             int NumLevel,
                             int Stacklevel,
                             float[] PHASEA, float[] PHASEP,
                             ref float[] ECHOA, ref float[] ECHOP)
        {
            float[] TempA = new float[NoET];
            float[] TempP = new float[NoET];
            float[] er = new float[NoET];
            float[] ex = new float[NoET];
            // For each level, averages Stacklevel neighbouring levels centred on it. Indices are
            // clamped to the ends, so edge levels are counted more than once.
            for (int lev = 0; lev < NumLevel; lev++)
            {
                for (int k = 0; k < NoET; k++)
                {
                    TempA[k] = 0;
                    TempP[k] = 0;
                }
                for (int depth = 0; depth < Stacklevel; depth++)
                {
                    // For example, with Stacklevel 2 at lev 0, dep runs over -1 and 0, both
                    // clamped to 0, so only level 0 is averaged.
                    int dep = lev - Stacklevel / 2 + depth;
                    if (dep < 0) dep = 0;
                    if (dep > NumLevel - 1) dep = NumLevel - 1;
                    for (int k = 0; k < NoET; k++)
                    {
                        TempA[k] += ECHO_AMP_R[dep * NoET + k] / Stacklevel;
                        TempP[k] += ECHO_AMP_X[dep * NoET + k] / Stacklevel;
                    }
                }
                // Rotating the averaged (R, X) pair by minus the level phase moves the signal onto
                // the real axis, and only that real part, er, is written out. The first group uses
                // PHASEA, and the second uses PHASEP with its echoes offset by NoE[0].
                float temPHASE = (float)(PHASEA[lev] * PAI / 180);
                for (int i = 0; i < NoE[0]; i++)
                {
                    er[i] = (float)(TempA[i] * Math.Cos(temPHASE) + TempP[i] * Math.Sin(temPHASE));
                    ex[i] = (float)(-TempA[i] * Math.Sin(temPHASE) + TempP[i] * Math.Cos(temPHASE));
                    ECHOA[i + lev * NoE[0]] = er[i];
                }
                if (NoG > 1)
                {
                    temPHASE = (float)(PHASEP[lev] * PAI / 180);
                    for (int i = 0; i < NoE[1]; i++)
                    {
                        int j = i + NoE[0];
                        er[i] = (float)(TempA[j] * Math.Cos(temPHASE) + TempP[j] * Math.Sin(temPHASE));
                        ex[i] = (float)(-TempA[j] * Math.Sin(temPHASE) + TempP[j] * Math.Cos(temPHASE));
                        ECHOP[i + lev * NoE[1]] = er[i];
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Pha_Carc(float[] ECHO_AMP_R, float[] ECHO_AMP_X,
                              int NumLevel, int kback, int kend, int levindex,
                              ref float[] PHASEA, ref float[] PHASEP)
        {
            float[] TempA = new float[NoET];
            float[] TempP = new float[NoET];
            // Uses the same clamped, centred window as Stack_R, but with levindex levels. For
            // example, levindex 8 at lev 0 spans -4 to 3, so level 0 is weighted 5/8 and levels 1
            // to 3 are weighted 1/8 each.
            for (int lev = 0; lev < NumLevel; lev++)
            {
                for (int k = 0; k < NoET; k++)
                {
                    TempA[k] = 0;
                    TempP[k] = 0;
                }
                for (int depth = 0; depth < levindex; depth++)
                {
                    int dep = lev - levindex / 2 + depth;
                    if (dep < 0) dep = 0;
                    if (dep > NumLevel - 1) dep = NumLevel - 1;
                    for (int k = 0; k < NoET; k++)
                    {
                        TempA[k] += ECHO_AMP_R[dep * NoET + k] / levindex;
                        TempP[k] += ECHO_AMP_X[dep * NoET + k] / levindex;
                    }
                }
                // The phase is atan2 of the summed X over the summed R across echoes kback to
                // kend, in degrees and shifted into 0 to 360. An empty range gives atan2(0, 0),
                // which is 0.
                float suma = 0;
                float sump = 0;
                for (int k = kback - 1; k < kend; k++)
                {
                    sump += TempP[k];
                    suma += TempA[k];
                }
                PHASEA[lev] = (float)(Math.Atan2(sump, suma) * 180 / PAI);
                if (PHASEA[lev] < 0) PHASEA[lev] += 360;

                if (NoG > 1)
                {
                    suma = 0;
                    sump = 0;
                    int kend1 = kend;
                    // The second group reuses the same start, but its end is capped at its own
                    // echo count.
                    if (kend1 > NoE[1]) kend1 = NoE[1];

                    for (int k = kback - 1; k < kend1; k++)
                    {
                        sump += TempP[k + NoE[0]];
                        suma += TempA[k + NoE[0]];
                    }
                    PHASEP[lev] = (float)(Math.Atan2(sump, suma) * 180 / PAI);
                    if (PHASEP[lev] < 0) PHASEP[lev] += 360;
                }
            }

        }

        #endregion
    }
    /// <summary>
    /// 回波串分析 控制面板传递参数类
    /// </summary>
    public class CMREchoFormFacePar
    {
        public float TopIndexWell;
        public float BotIndexWell;
        public float levIndexWell;
        public float TopIndexProc;
        public float BotIndexProc;
        /// <summary>
        /// 1-based first and last echoes summed for the phase estimate.
        /// </summary>
        public int NoEsta;
        public int NoEend;
        /// <summary>
        /// Exponents for window sizes: the phase window spans four times two to the LevPha levels,
        /// at most 32, and the stacking window spans two times two to the LevStk levels, at most 8.
        /// </summary>
        public int LevPha;
        public int LevStk;
        /// <summary>
        /// Output scale, multiplied with CMR_PHI_CONV for each level.
        /// </summary>
        public float Conv;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMREchoFormFacePar()
        {
            TopIndexWell = 00.00f;
            BotIndexWell = 100000.0f;
            levIndexWell = 1.00f;
            TopIndexProc = 00.00f;
            BotIndexProc = 100000.0f;
            NoEsta = 2;
            NoEend = 20;
            LevPha = 1;
            LevStk = 0;
            Conv = 100;
        }
    }// End class


}// End namespace
