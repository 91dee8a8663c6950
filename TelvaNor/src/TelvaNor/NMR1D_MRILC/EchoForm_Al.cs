/*
 * Forms phase-corrected echo trains from raw two-channel (X/Y) echo data recorded level by level.
 * The curve search reads a newline-separated well header to find which parameter, raw echo and
 * depth curves exist, and MRILCGetEchoPara fills each group's echo count, spacing and wait time
 * into rawEchoCurve. MRILCSetSteakLevelPara must run before MRILCSingleGroupEchoForm, because it
 * sets the private window sizes that the group processing reads; left at zero they give default
 * phases and all-zero outputs. Group processing runs in a fixed order: spike removal and level
 * substitution on EX/EY in place, then a per-level phase angle, then rotation of windowed sums
 * into ES and EN.
 */
using System;
using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_MRILC
{
    public class EchoForm_Al
    {
        /// <summary>
        /// Pi, used for the radian and degree conversions of the phase angle.
        /// </summary>
        public static double PAI = 3.1415926535f;

        /// <summary>
        /// Index into UtilAL.DefalutValues for the value written to PHAD at levels where no window
        /// level passes the status check.
        /// </summary>
        public int NoDefalutValueNow = 0;

        #region DEFAULT VALUES

        /// <summary>
        /// Base counts doubled once per step of LevStk or LevPha in MRILCSetSteakLevelPara; the two
        /// Max fields cap the results.
        /// </summary>
        private static int _DefaultStackingNum = 4;

        private static int _DefaultEchoNumMax = 16;

        private static int _DefaultPhaseAlterNumDefault = 4;

        private static int _DefalutPhaseAlterNumMax = 32;

        #endregion

        #region INTERMIDIATE VARIABLES

        /// <summary>
        /// Stacking and phase window sizes in levels, set by MRILCSetSteakLevelPara; on a new
        /// instance both stay 0 until it runs.
        /// </summary>
        private int _CurrentEcho_Count;
        private int _CurrentPhase_Count;

        #endregion

        #region PUBLIC VARIABLES

        public int NumOfParaCurve = 8;

        /// <summary>
        /// Parallel to ParaCruveName: an entry is set to 1 when that curve is found; NumOfParaCurve
        /// must not exceed either array's length.
        /// </summary>
        public int[] IsExistParaCurve = new int[8];
        /// <summary>
        /// Base names; the search overwrites each matched entry with the name actually found, so a
        /// second search on the same instance matches against those names.
        /// </summary>
        public string[] ParaCruveName = new string[]{"DPOR","TWTM","MBVFM","CBVIM","CBVFM","MBVIM","PORE","GFM"};

        /// <summary>
        /// The first six are X/Y pairs for three groups (pair k at 2k and 2k+1); the seventh is a
        /// substring used to find the depth curve.
        /// </summary>
        public int NumOfRawEchoAndDepthCurve = 7;
        public string[] RawEchoAndDepthCurveName = new string[]{"EEX0","EEY0","EEX1","EEY1","EEX2","EEY2","DEPT"};

        public int NumOfEchoCurve = 3;
        /// <summary>
        /// Exact names matched against the header; index i fills rawEchoCurve.IsExistEcho[i] and
        /// Name[i].
        /// </summary>
        public string[] WellSiteEchoCurveName = new string[]{"XX125","XY125","XY225"};


        /// <summary>
        /// Settings read by the group processing methods; set its fields before calling them.
        /// </summary>
        public MRILCEchoFormFacePar mrilcEchoFormFacePar = new MRILCEchoFormFacePar();
        public MRILCRawEchoCurve rawEchoCurve = new MRILCRawEchoCurve();

        /// <summary>
        /// Suffix taken from the CBVIM-containing curve name; while it is null, the concatenations
        /// in the search add nothing to the base names.
        /// </summary>
        public string EchoExtName;



        #endregion
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MRILCSearchRawEchoAndParaCurve(string WellInf)
        {
            // Lines are split on '\n'; the first ten are skipped as header and the last one is
            // excluded, so 15 lines give NoCurve = 4 (entries 10 to 13). With fewer than 11 lines
            // NoCurve is negative and the array allocation throws.
            int n = WellInf.Length;
            string[] stk = WellInf.Split(System.Convert.ToChar(10));
            int NoCurve = stk.Length - 10 - 1;

            string[] LLCurveName = new string[NoCurve];
            for (int i = 0; i < NoCurve; i++)
            {
                // Each curve name is the first ten characters of its line, trimmed, so every curve
                // line must be at least ten characters long. When several names contain the CBVIM
                // name, the last one sets EchoExtName, taken as everything after its third
                // character.
                LLCurveName[i] = stk[i + 10].Substring(0, 10).Trim();
                if (LLCurveName[i].Contains(this.ParaCruveName[3]) && LLCurveName[i].Length > 3)
                    this.EchoExtName = LLCurveName[i].Substring(3, LLCurveName[i].Length - 3);
            }


            // For each parameter curve the suffixed name is preferred; the bare name is accepted
            // only if no suffixed match was found.
            for (int i = 0; i < this.NumOfParaCurve; i++)
            {
                for (int j = 0; j < NoCurve; j++)
                {
                    if (LLCurveName[j] == this.ParaCruveName[i] + this.EchoExtName)
                    {
                        this.ParaCruveName[i] = LLCurveName[j];
                        this.IsExistParaCurve[i] = 1;
                        break;
                    }
                }

                for (int j = 0; j < NoCurve; j++)
                {
                    if (LLCurveName[j] == this.ParaCruveName[i])
                    {
                        if (this.IsExistParaCurve[i] != 1)
                        {
                            this.ParaCruveName[i] = LLCurveName[j];
                            this.IsExistParaCurve[i] = 1;
                            break;
                        }
                    }
                }
            }



            // Raw group k is matched by its suffixed X name; a match flags the group, counts it in
            // NoG, stores the X and Y names, and rewrites both base names with the suffix.
            for (int j = 0; j < NoCurve; j++)
            {
                if (LLCurveName[j] == this.RawEchoAndDepthCurveName[0] + this.EchoExtName)
                {
                    rawEchoCurve.IsExistRawCurve[0] = 1;
                    rawEchoCurve.NoG++;
                    rawEchoCurve.NameEx[0] = this.RawEchoAndDepthCurveName[0] + this.EchoExtName;
                    rawEchoCurve.NameEy[0] = this.RawEchoAndDepthCurveName[1] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[0] = this.RawEchoAndDepthCurveName[0] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[1] = this.RawEchoAndDepthCurveName[1] + this.EchoExtName;
                }

                if (LLCurveName[j] == this.RawEchoAndDepthCurveName[2] + this.EchoExtName)
                {
                    rawEchoCurve.IsExistRawCurve[1] = 1;
                    rawEchoCurve.NoG++;
                    rawEchoCurve.NameEx[1] = this.RawEchoAndDepthCurveName[2] + this.EchoExtName;
                    rawEchoCurve.NameEy[1] = this.RawEchoAndDepthCurveName[3] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[2] = this.RawEchoAndDepthCurveName[2] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[3] = this.RawEchoAndDepthCurveName[3] + this.EchoExtName;
                }

                if (LLCurveName[j] == this.RawEchoAndDepthCurveName[4] + this.EchoExtName)
                {
                    rawEchoCurve.IsExistRawCurve[2] = 1;
                    rawEchoCurve.NoG++;
                    rawEchoCurve.NameEx[2] = this.RawEchoAndDepthCurveName[4] + this.EchoExtName;
                    rawEchoCurve.NameEy[2] = this.RawEchoAndDepthCurveName[5] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[4] = this.RawEchoAndDepthCurveName[4] + this.EchoExtName;
                    this.RawEchoAndDepthCurveName[5] = this.RawEchoAndDepthCurveName[5] + this.EchoExtName;
                }

                // The last curve name that contains DEPT and is longer than five characters
                // becomes the depth curve.
                if (LLCurveName[j].Contains(this.RawEchoAndDepthCurveName[6]) &&
                    LLCurveName[j].Length > 5)
                    rawEchoCurve.NameDepth = LLCurveName[j];


                //Find other 125 kHz and 225 kHz echo curve
                for (int i = 0; i < this.NumOfEchoCurve; i++)
                {
                    // Duplicate header entries are counted again in NoGE.
                    if (LLCurveName[j] == this.WellSiteEchoCurveName[i])
                    {
                        rawEchoCurve.IsExistEcho[i] = 1;
                        rawEchoCurve.Name[i] = this.WellSiteEchoCurveName[i];
                        rawEchoCurve.NoGE++;
                    }
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MRILCGetEchoPara(int NumLev, float[] ELTH1, float[] ELTH2, float[] ELTH3, float[] TE1, float[] TE2, float[] TE3, float[] TW, float[] TWS)
        {
            // Each group scans all levels and keeps the last in-range value, so an out-of-range
            // level never overwrites a good earlier one; if no level qualifies, the previous value
            // (0 on a new instance) stays. Echo counts are truncated to int and wait times scaled
            // by 1000. Every array must hold at least NumLev entries.
            for (int i = 0; i < NumLev; i++)
            {//BL-125k
                if (ELTH1[i] > 1 && ELTH1[i] < 2000)
                    rawEchoCurve.NoE[0] = (int)ELTH1[i];
                if (TE1[i] > 0 && TE1[i] < 2000)
                    rawEchoCurve.Te[0] = TE1[i];
                if (TW[i] > 0 && TW[i] < 16)
                    rawEchoCurve.Tw[0] = TW[i] * 1000;
            }
            for (int i = 0; i < NumLev; i++)
            {//BT-125k
                if (ELTH2[i] > 1 && ELTH2[i] < 2000)
                    rawEchoCurve.NoE[1] = (int)ELTH2[i];
                if (TE2[i] > 0 && TE2[i] < 2000)
                    rawEchoCurve.Te[1] = TE2[i];
                // Group 1 takes its wait time from TWS with a tighter upper bound; groups 0 and 2
                // both use TW.
                if (TWS[i] > 0 && TWS[i] < 10)
                    rawEchoCurve.Tw[1] = TWS[i] * 1000;
            }
            for (int i = 0; i < NumLev; i++)
            {//225-kHz Raw curve
                if (ELTH3[i] > 1 && ELTH3[i] < 2000)
                    rawEchoCurve.NoE[2] = (int)ELTH3[i];
                if (TE3[i] > 0 && TE3[i] < 2000)
                    rawEchoCurve.Te[2] = TE3[i];
                if (TW[i] > 0 && TW[i] < 16)
                    rawEchoCurve.Tw[2] = TW[i] * 1000;
            }

        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MRILCSetSteakLevelPara()
        {
            // Window sizes are 4·2^LevStk and 4·2^LevPha; the added 0.1 keeps truncation from
            // dropping a Pow result that lands just under an integer. LevStk = 1 gives 8, LevStk =
            // 3 gives 32, which is capped to 16; LevPha = 4 gives 64, capped to 32.
            _CurrentEcho_Count = (int)(_DefaultStackingNum * Math.Pow(2, mrilcEchoFormFacePar.LevStk) + 0.1);
            _CurrentPhase_Count = (int)(_DefaultPhaseAlterNumDefault * Math.Pow(2, mrilcEchoFormFacePar.LevPha) + 0.1);

            if (_CurrentEcho_Count > _DefaultEchoNumMax) _CurrentEcho_Count = _DefaultEchoNumMax;
            if (_CurrentPhase_Count > _DefalutPhaseAlterNumMax) _CurrentPhase_Count = _DefalutPhaseAlterNumMax;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MRILCSingleGroupEchoForm(float[] EX, float[] EY, int NoE, int NDimEle, int NumLev, ref float[] PHAD, ref float[] ES, ref float[] EN)
        {
            // Echo range is 1-based and inclusive; it is clamped to 1..NoE here, and if NoEsta
            // ends up above NoEend the phase sum is empty and Atan2 returns angle 0.
            int NoEsta = mrilcEchoFormFacePar.NoEsta;
            int NoEend = mrilcEchoFormFacePar.NoEend;

            if (NoEsta < 1) NoEsta = 1;
            if (NoEend > NoE) NoEend = NoE;


            // EX and EY are laid out level by level with stride NDimEle (level i starts at
            // i·NDimEle); PHAD needs NumLev entries and ES/EN NumLev·NoE, with stride NoE.
            int IStPh = _CurrentPhase_Count;
            int IWisToStk = _CurrentEcho_Count;

            // Spike-removal search radius is half the stacking window, e.g. 8 levels gives 4.
            int NoRadius = IWisToStk / 2;


            //Initialize the abnormal data
            AbnormalDetection_SpikeRemover(ref EX, ref EY, NoE, NDimEle, NumLev, NoRadius);

            //Enter the Signal processing stage
            CumulativePHAD_Calculation(EX, EY, NoE, NDimEle, NumLev, NoEsta, NoEend, IStPh, ref PHAD);

            // Runs after the phase pass because it rotates by PHAD; both passes read EX/EY after
            // spike removal has changed them in place.
            CalculateLevelBasedPhaseAdjustedSigma(EX, EY, NoE, NDimEle, NumLev, IWisToStk, PHAD, ref ES, ref EN);


        }


        #region //异常值削减及平滑滤波
        /// <summary>
        /// Two passes over the levels. Levels whose first X/Y sample pair gets a positive
        /// UtilAL.DetectTwoValueStatus are marked and have their X and Y trains spike-cleaned
        /// separately; every unmarked level is then overwritten with the nearest marked level
        /// within No_Radius levels, if there is one. Copies only come from marked levels, which the
        /// second pass never writes, so the result does not depend on scan order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AbnormalDetection_SpikeRemover(ref float[] lEX, ref float[] lEY, int NoE, int NDimEle, int NumLev, int No_Radius)
        {
            int NEXB = 0;
            int Nr = No_Radius;

            int[] NNEXB = new int[NumLev];

            // Scratch buffer of length NoE; each train is copied out, cleaned and copied back
            // because the cleaner works on a zero-based array.
            float[] LEX = new float[NoE];


            //Step 1. Remove the data with a single earth signal
            for (int i = 0; i < NumLev; i++)
            {
                NNEXB[i] = 0;
                float EX_Curr = lEX[i * NDimEle];
                float EY_Curr = lEY[i * NDimEle];
                int strc_Curr = UtilAL.DetectTwoValueStatus(EX_Curr, EY_Curr);
                if (strc_Curr > 0)
                {
                    NNEXB[i] = 1;
                    for (int j = 0; j < NoE; j++) LEX[j] = lEX[j + i * NDimEle];
                    SingleSigmaValueProcessing(ref LEX, NoE);
                    for (int j = 0; j < NoE; j++) lEX[j + i * NDimEle] = LEX[j];

                    for (int j = 0; j < NoE; j++) LEX[j] = lEY[j + i * NDimEle];
                    SingleSigmaValueProcessing(ref LEX, NoE);
                    for (int j = 0; j < NoE; j++) lEY[j + i * NDimEle] = LEX[j];
                }
            }


            //Step 2 : Remove the level-based effection
            for (int i = 0; i < NumLev; i++)
            {
                if (NNEXB[i] == 0)
                {
                    int NIS4 = i, NE4 = i;//定义向左或向右搜索的终点
                    // Search left and right up to Nr levels; indices are clamped at the ends, so
                    // near an edge the same end level is tested repeatedly.
                    for (int n = 0; n < Nr; n++)
                    {
                        int NI = i - n - 1;
                        if (NI < 0) NI = 0;
                        if (NNEXB[NI] == 1)
                        {
                            NIS4 = NI;
                            break;
                        }
                    }

                    for (int n = 0; n < Nr; n++)
                    {
                        int NI = i + n + 1;
                        if (NI > NumLev - 1) NI = NumLev - 1;
                        if (NNEXB[NI] == 1)
                        {
                            NE4 = NI;
                            break;
                        }
                    }

                    // Only when a marked level was found on at least one side. The nearer side
                    // wins and equal distances go to the right: for i = 5 with marked levels 3 and
                    // 7, level 7 is copied.
                    if (i - NIS4 != 0 || NE4 - i != 0)
                    {
                        int NWTH = 0;

                        if (NWTH == 0)
                        {
                            if (i - NIS4 == 0) NEXB = NE4;
                            if (NE4 - i == 0) NEXB = NIS4;
                            if (i - NIS4 != 0 && NE4 - i != 0)
                            {
                                if (i - NIS4 < NE4 - i)
                                    NEXB = NIS4;
                                else NEXB = NE4;
                            }
                        }
                        else
                        {
                            NEXB = NIS4;
                            if (i - NIS4 == 0) NEXB = NE4;
                        }


                        for (int n = 0; n < NoE; n++)
                        {
                            lEX[n + i * NDimEle] = lEX[n + NEXB * NDimEle];
                            lEY[n + i * NDimEle] = lEY[n + NEXB * NDimEle];
                        }
                    }
                }
            }


        }


        /// <summary>
        /// Sets a spike threshold from the first ten samples: 1.2·|mean| + 2.5·sample standard
        /// deviation + 2. Mean 10 and deviation 2 give 12 + 5 + 2 = 19. Ten samples are read, so
        /// NoE must be at least 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SingleSigmaValueProcessing(ref float[] lEX, int NoE)
        {
            int Ne = 10;
            float AALL = 0, BALL = 0;
            for (int n = 0; n < Ne; n++) AALL = AALL + lEX[n];
            AALL = AALL / Ne;

            for (int n = 0; n < Ne; n++) BALL = BALL + (lEX[n] - AALL) * (lEX[n] - AALL);
            BALL = (float)Math.Sqrt(BALL / (Ne - 1));

            float CRITSIGM = (float)(1.2 * Math.Abs(AALL) + 2.5 * BALL + 2.0);

            MedianFilter_SpikeRemover(ref lEX, NoE, CRITSIGM);
        }


        /// <summary>
        /// Samples whose magnitude exceeds CRITSIGM form runs. An interior run of 1 to 4 is
        /// replaced by linear interpolation between the samples on either side; a run at the start
        /// is extrapolated back from the first two good samples; a trailing run of up to 5 is
        /// extrapolated forward from the last two good samples. Longer runs are left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MedianFilter_SpikeRemover(ref float[] lEX, int NoE, float CRITSIGM)
        {

            //Step 2, Median filter Noise reduction
            int NAB = 0;
            for (int n = 0; n < NoE; n++)
            {
                if (Math.Abs(lEX[n]) > CRITSIGM)
                {
                    NAB++;
                }
                else
                {
                    if (NAB > 0 && NAB < 5)
                        if (n == NAB)
                        {
                            // Example: NAB = 2, lEX[2] = 20, lEX[3] = 18 gives lEX[0] = 24 and
                            // lEX[1] = 22, continuing the slope backwards.
                            for (int m = 0; m < NAB; m++) lEX[m + n - NAB] = lEX[n] + (lEX[n] - lEX[n + 1]) * (NAB - m);
                        }
                        else
                        {
                            // Example: lEX[2] = 10, lEX[3] and lEX[4] over threshold, lEX[5] = 16
                            // gives NAB = 2, and the run becomes 12 and 14.
                            for (int m = 0; m < NAB; m++) lEX[m + n - NAB] = lEX[n - NAB - 1] + (lEX[n] - lEX[n - NAB - 1]) * (m + 1) / (NAB + 1);
                        }
                    NAB = 0;
                }
            }

            if (NAB > 0 && NAB <= 5)
            {
                for (int m = 0; m < NAB; m++) lEX[m + NoE - NAB] = lEX[NoE - NAB - 1] + (lEX[NoE - NAB - 1] - lEX[NoE - NAB - 2]) * (m + 1);
            }
        }
        #endregion


        #region //信号处理模块
        /// <summary>
        /// For each level, sums the echo trains of NStPh levels around it (i − NStPh/2 to i +
        /// NStPh/2 − 1, clamped to the ends), then takes the phase of the summed X and Y over
        /// echoes NoEsta to NoEend.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CumulativePHAD_Calculation(float[] EX, float[] EY, int NoE, int NDimEle, int NumLev, int NoEsta, int NoEend, int NStPh, ref float[] PHAD)
        {
            float[] LEX = new float[NoE];
            float[] LEY = new float[NoE];
            float[] LEXALL = new float[NoE];
            float[] LEYALL = new float[NoE];
            int NEXB;
            for (int i = 0; i < NumLev; i++)
            {
                for (int n = 0; n < NoE; n++)
                {
                    LEX[n] = 0;
                    LEY[n] = 0;
                    LEXALL[n] = 0;
                    LEYALL[n] = 0;
                }
                NEXB = 0;
                for (int j = 0; j < NStPh; j++)
                {
                    int NJS = i - NStPh / 2 + j;
                    if (NJS < 0) NJS = 0;
                    if (NJS > NumLev - 1) NJS = NumLev - 1;
                    // A level whose UtilAL.DetectEchoTrainDataStatus is not positive contributes
                    // the last accepted train from this window instead, or zeros if none has been
                    // accepted yet.
                    int RC = UtilAL.DetectEchoTrainDataStatus(EX, EY, NDimEle, NJS);
                    if (RC > 0)
                    {
                        NEXB = NEXB + 1;
                        for (int n = 0; n < NoE; n++)
                        {
                            // LEYALL collects X and LEXALL collects Y, so the Atan2 below receives
                            // (sum of Y, sum of X).
                            LEYALL[n] = LEYALL[n] + EX[n + NJS * NDimEle];
                            LEXALL[n] = LEXALL[n] + EY[n + NJS * NDimEle];

                            LEX[n] = EX[n + NJS * NDimEle];
                            LEY[n] = EY[n + NJS * NDimEle];
                        }
                    }
                    else
                    {
                        for (int n = 0; n < NoE; n++)
                        {
                            LEYALL[n] = LEYALL[n] + LEX[n];
                            LEXALL[n] = LEXALL[n] + LEY[n];
                        }
                    }
                }
                float AZAZ0, AZAZ1;
                AZAZ0 = 0;
                AZAZ1 = 0;
                // Echo indices are 1-based, hence NoEsta − 1; NoEend is inclusive.
                for (int n = NoEsta - 1; n < NoEend; n++)
                {
                    AZAZ1 = AZAZ1 + LEXALL[n];
                    AZAZ0 = AZAZ0 + LEYALL[n];
                }
                if (NEXB > 0)
                {
                    // Atan2 gives −180..180 degrees; negatives are shifted up, e.g. −90 becomes
                    // 270, so PHAD ends in 0..360.
                    PHAD[i] = (float)((Math.Atan2(AZAZ1, AZAZ0)) * 180f / PAI);
                    if (PHAD[i] < 0.0) PHAD[i] += 360;
                }
                else
                {
                    // No accepted level anywhere in the window: the phase is the configured
                    // default.
                    PHAD[i] = UtilAL.DefalutValues[NoDefalutValueNow];
                }

            }

        }

        /// <summary>
        /// For each level, sums NMeanST window levels (same centring and clamping as the phase
        /// pass) and rotates the sum by that level's PHAD into an in-phase trace ES and a
        /// quadrature trace EN, divided by NMeanST and scaled by Conv.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateLevelBasedPhaseAdjustedSigma(float[] EX, float[] EY, int NoE, int NDimEle, int NumLev, int NMeanST, float[] PHAD, ref float[] ES, ref float[] EN)
        {
            float[] LEX = new float[NoE];
            float[] LEY = new float[NoE];
            float[] LEXALL = new float[NoE];
            float[] LEYALL = new float[NoE];
            int NEXB, NJSA, NJSAB;
            int[] NXYZ = new int[NMeanST];
            int[] NHJ = new int[NMeanST];

            for (int i = 0; i < NumLev; i++)
            {
                NEXB = 0;
                NJSAB = 0;
                NJSA = 0;

                float PAI4;
                for (int n = 0; n < NMeanST; n++) NXYZ[n] = 0;
                for (int n = 0; n < NoE; n++)
                {
                    LEX[n] = 0;
                    LEY[n] = 0;
                    LEXALL[n] = 0;
                    LEYALL[n] = 0;
                }
                //以下代码是去除长周波影响，提高信杂比
                for (int j = 0; j < NMeanST; j++)
                {
                    // First pass finds the first window level with a positive
                    // UtilAL.DetectTwoValueStatus and preloads its train as the substitute for
                    // rejected levels that come before any accepted one.
                    int NJS = i - NMeanST / 2 + j;
                    if (NJS < 0) NJS = 0;
                    if (NJS > NumLev - 1) NJS = NumLev - 1;
                    float EXT = EX[NJS * NDimEle];
                    float EYT = EY[NJS * NDimEle];
                    int IJIACE1 = UtilAL.DetectTwoValueStatus(EXT, EYT);
                    if (IJIACE1 > 0)
                    {
                        NJSAB = -j;
                        for (int n = 0; n < NoE; n++)
                        {
                            LEXALL[n] = EX[n + NJS * NDimEle];
                            LEYALL[n] = EY[n + NJS * NDimEle];
                        }
                        break;
                    }
                }
                for (int j = 0; j < NMeanST; j++)
                {
                    int NJS = i - NMeanST / 2 + j;
                    if (NJS < 0) NJS = 0;
                    if (NJS > NumLev - 1) NJS = NumLev - 1;
                    float EXT = EX[NJS * NDimEle];
                    float EYT = EY[NJS * NDimEle];
                    NHJ[j] = NJS;
                    int IJIACE = UtilAL.DetectTwoValueStatus(EXT, EYT);
                    if (IJIACE > 0)
                    {
                        NEXB = NEXB + 1;
                        NXYZ[j] = j;
                        NJSAB = -j;
                        for (int n = 0; n < NoE; n++)
                        {
                            LEX[n] = LEX[n] + EX[n + NJS * NDimEle];
                            LEY[n] = LEY[n] + EY[n + NJS * NDimEle];
                            LEXALL[n] = EX[n + NJS * NDimEle];
                            LEYALL[n] = EY[n + NJS * NDimEle];
                        }
                    }
                    else
                    {
                        // Rejected levels add the most recently accepted train, so every window
                        // slot contributes; if the window has no accepted level the substitute is
                        // all zeros and so are ES and EN.
                        NJSA = NJSA + 1;
                        NXYZ[j] = NJSAB;
                        for (int n = 0; n < NoE; n++)
                        {
                            LEX[n] = LEX[n] + LEXALL[n];
                            LEY[n] = LEY[n] + LEYALL[n];
                        }
                    }
                }
                PAI4 = (float)(PHAD[i] * PAI / 180f);
                // The divisor is the full window size, counting substituted levels as well as
                // accepted ones, so the zero branch below is taken only when NMeanST is 0.
                NEXB = NMeanST;
                if (NEXB > 0)
                {
                    for (int n = 0; n < NoE; n++)
                    {
                        // Rotation by the phase angle: at PHAD 0, ES is the summed X and EN the
                        // summed Y, each divided by NMeanST; at 90, ES is Y and EN is −X. Output
                        // uses stride NoE, not NDimEle.
                        ES[n + i * NoE] = (float)(LEX[n] * Math.Cos(PAI4) + LEY[n] * Math.Sin(PAI4)) / NEXB * this.mrilcEchoFormFacePar.Conv;
                        EN[n + i * NoE] = (float)(-LEX[n] * Math.Sin(PAI4) + LEY[n] * Math.Cos(PAI4)) / NEXB * this.mrilcEchoFormFacePar.Conv;
                    }
                }
                else
                {
                    for (int n = 0; n < NoE; n++)
                    {
                        ES[n + i * NoE] = 0;
                        EN[n + i * NoE] = 0;
                    }
                }

            }


        }
        #endregion

    }

}
