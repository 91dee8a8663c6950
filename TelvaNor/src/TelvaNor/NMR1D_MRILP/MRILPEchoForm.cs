/*
 * Turns raw per-level echo trains, given as amplitude and phase in degrees, into phase-corrected
 * signal and noise echo trains plus averaged depths. EchoFormPrecess drives the whole path: it
 * builds per-band level-offset tables, converts to real and imaginary parts, divides out each
 * level's calibration product, averages, estimates one phase per level from a window of echoes,
 * rotates by that phase, averages each level with nearby levels from other bands of its group,
 * then restores the calibration product. Every per-echo array is level-major, with echo j of level
 * k at j + k*NoE. SetInModePara must supply the band and group tables first, and echoDep
 * accumulates depth coverage across successive calls.
 */
using System;
using System.Runtime.CompilerServices;
using HiddenStrings;

namespace TelvaNor.NMR1D_MRILP
{
    public class MRILPEchoForm
    {
        /// <summary>
        /// Parallel arrays of ten entries, one per output curve: name, samples per level, level
        /// count and an existence flag.
        /// </summary>
        public class MRILPEchoFormOutCurveAttr
        {
            public int NumCrv;

            public string[] Name;

            public int[] NoSamp;

            public int[] NumLev;

            public int[] IsExist;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MRILPEchoFormOutCurveAttr()
            {
                this.Name = new string[10];
                this.NoSamp = new int[10];
                this.NumLev = new int[10];
                this.IsExist = new int[10];
            }
        }

        public MRILPEchoFormFacePar facePar;

        public EchoDep echoDep;

        /// <summary>
        /// Pi, used for every degree/radian conversion in this class.
        /// </summary>
        public static double PAI;

        /// <summary>
        /// Number of bands in one acquisition cycle; offsets computed from band indices are used
        /// directly as level offsets, with one full cycle spanning numBands levels.
        /// </summary>
        private int numBands;

        private int numGroups;

        private float[] tw;

        private float[] te;

        private int[] noEchoes;

        /// <summary>
        /// Per-band identifiers: bands sharing both idBand and idGrp are stacked together by
        /// GetSteakOffsetIP, while GetBandOffsets combines bands that share only idGrp.
        /// </summary>
        private int[] idBand;

        private int[] idGrp;

        /// <summary>
        /// One row per band holding stackCount level offsets relative to a level acquired in that
        /// band, refilled at the start of each EchoFormPrecess; the width of 32 matches the cap on
        /// stackCount.
        /// </summary>
        private int[,] stackOffsets;

        /// <summary>
        /// Same layout as stackOffsets but sized for phaseCount, whose cap of 64 matches this
        /// width.
        /// </summary>
        private int[,] phaseOffsets;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MRILPEchoForm()
        {
            MRILPEchoForm.PAI = 3.141592502593994;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MRILPEchoForm()
        {
            this.facePar = new MRILPEchoFormFacePar();
            this.echoDep = new EchoDep();
            this.tw = new float[5];
            this.te = new float[5];
            this.noEchoes = new int[5];
            // Default capacity of 40 bands; SetInModePara replaces these arrays, but stackOffsets
            // and phaseOffsets keep 40 rows, so numBands must not exceed 40.
            this.idBand = new int[40];
            this.idGrp = new int[40];
            this.stackOffsets = new int[40, 32];
            this.phaseOffsets = new int[40, 64];
        }

        /// <summary>
        /// Requires NumLev of at least 1, because TDEP[NumLev-1] is read, and per-echo arrays of
        /// NumLev*NoE entries. CACT is modified in place, and AVR and AVI are replaced by the
        /// arrays the averaging tool assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EchoFormPrecess(float[] RAMP, float[] RPHA, float[] CACT, float[] PWCO, float[] SACO, float[] TMCO, float[] TDEP, int NoE, int NumLev, ref float[] EX, ref float[] EY, ref float[] AVR, ref float[] AVI, ref float[] ES, ref float[] EN, ref float[] ECHOS, ref float[] ECHON, ref float[] PHAD, ref float[] DEPMR, ref float[] DEPGR)
        {
            int noEsta = this.facePar.NoEsta;
            int noEend = this.facePar.NoEend;
            // Window sizes are 4*2^level, so LevStk 1 gives 8 and LevStk 3 gives 32; the +0.1
            // keeps truncation from dropping a Pow result that lands just under an integer.
            int stackCount = (int)(4.0 * Math.Pow(2.0, (double)this.facePar.LevStk) + 0.1);
            int phaseCount = (int)(4.0 * Math.Pow(2.0, (double)this.facePar.LevPha) + 0.1);
            // The caps match the table widths, so LevStk above 3 or LevPha above 4 brings no
            // further growth.
            if (stackCount > 32)
            {
                stackCount = 32;
            }
            if (phaseCount > 64)
            {
                phaseCount = 64;
            }
            // Scratch buffer reused for both tables; GetSteakOffsetIP writes only its first NoP
            // entries, at most 64 here.
            int[] offsets = new int[100];
            for (int i = 0; i < this.numBands; i++)
            {
                this.GetSteakOffsetIP(i, ref offsets, stackCount);
                for (int j = 0; j < stackCount; j++)
                {
                    this.stackOffsets[i, j] = offsets[j];
                }
                this.GetSteakOffsetIP(i, ref offsets, phaseCount);
                for (int j = 0; j < phaseCount; j++)
                {
                    this.phaseOffsets[i, j] = offsets[j];
                }
            }
            // Band indices outside 0..numBands-1 are reset to 0 in the caller's array, because
            // later steps round CACT and use it as a row index into the offset tables; small
            // negatives down to -0.01 pass through and round to 0.
            for (int k = 0; k < NumLev; k++)
            {
                if (CACT[k] > (float)(this.numBands - 1) || CACT[k] < -0.01f)
                {
                    CACT[k] = 0f;
                }
            }
            this.InitOutCurveAttr(NoE, NumLev);
            this.ConvertPolarToRect(RAMP, RPHA, NoE, NumLev, ref EX, ref EY);
            for (int k = 0; k < NumLev; k++)
            {
                // Product of the three per-level calibration factors. A product that is near zero
                // is replaced by 1 so the division stays finite, and the restore pass below
                // applies the same rule so both passes use an identical factor.
                float scale = PWCO[k] * SACO[k] * TMCO[k];
                if (Math.Abs((double)scale) < 1E-05)
                {
                    scale = 1f;
                }
                for (int j = 0; j < NoE; j++)
                {
                    // The depth is copied unchanged; because it sits inside the echo loop, it is
                    // written only when NoE is positive.
                    DEPGR[k] = TDEP[k];
                    EX[j + k * NoE] = EX[j + k * NoE] / scale;
                    EY[j + k * NoE] = EY[j + k * NoE] / scale;
                }
            }
            this.AverageSignals(EX, EY, CACT, NoE, NumLev, stackCount, ref AVR, ref AVI);
            // The phase is taken from the averaged signals, so each level's phase reflects
            // whatever averaging GetAVSignals applied.
            this.CalcPhase(AVR, AVI, CACT, NoE, NumLev, noEsta, noEend, phaseCount, ref PHAD);
            this.RotatePhase(AVR, AVI, PHAD, NoE, NumLev, ref ES, ref EN);
            this.CombineBands(ES, EN, CACT, NoE, NumLev, ref ECHOS, ref ECHON);
            // Re-applies each level's own calibration product to its combined trains, bringing
            // them back to the input scale.
            for (int k = 0; k < NumLev; k++)
            {
                float scale = PWCO[k] * SACO[k] * TMCO[k];
                if (Math.Abs((double)scale) < 1E-05)
                {
                    scale = 1f;
                }
                for (int j = 0; j < NoE; j++)
                {
                    ECHOS[j + k * NoE] = ECHOS[j + k * NoE] * scale;
                    ECHON[j + k * NoE] = ECHON[j + k * NoE] * scale;
                }
            }
            // Depth is averaged over the stack window of each level's band.
            this.CalcStackedDepth(TDEP, CACT, stackCount, NumLev, ref DEPMR);
            // Only the end samples are read: the last depth is treated as the shallow end and the
            // first as the deep end, so TopDep keeps the minimum and BotDep the maximum over all
            // calls.
            if (this.echoDep.TopDep > TDEP[NumLev - 1])
            {
                this.echoDep.TopDep = TDEP[NumLev - 1];
            }
            if (this.echoDep.BotDep < TDEP[0])
            {
                this.echoDep.BotDep = TDEP[0];
            }
            int prevLev = this.echoDep.NumLev;
            this.echoDep.NumLev = prevLev + NumLev;
            // Mean spacing over everything processed so far; for example, TopDep 1000, BotDep 1100
            // and 400 levels give 0.25.
            this.echoDep.AveLev = (this.echoDep.BotDep - this.echoDep.TopDep) / (float)this.echoDep.NumLev;
        }

        /// <summary>
        /// Must run before EchoFormPrecess. It stores the caller's arrays by reference, so any
        /// later change to that ModePara's arrays is seen here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInModePara(ModePara para)
        {
            this.numBands = para.NoB;
            this.numGroups = para.NoG;
            this.idBand = para.IdBand;
            this.idGrp = para.IdGrp;
            this.tw = para.Tw;
            this.te = para.Te;
            this.noEchoes = para.NoE;
        }

        /// <summary>
        /// Converts each sample from polar to rectangular form, with the phase given in degrees;
        /// input and output share the same level-major index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertPolarToRect(float[] amp, float[] pha, int noE, int numLev, ref float[] re, ref float[] im)
        {
            double degToRad = MRILPEchoForm.PAI / 180.0;
            for (int i = 0; i < numLev; i++)
            {
                for (int j = 0; j < noE; j++)
                {
                    int idx = i * noE + j;
                    double angle = (double)pha[idx] * degToRad;
                    re[idx] = (float)(amp[idx] * Math.Cos(angle));
                    im[idx] = (float)(amp[idx] * Math.Sin(angle));
                }
            }
        }

        /// <summary>
        /// Fills IpOff[0..NoP-1] with the level offsets of the NoP same-set bands centred on band
        /// IC0, taking (NoP-1)/2 before it and the rest after. The set is every band with IC0's
        /// idBand and idGrp, repeated once per cycle of numBands levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSteakOffsetIP(int IC0, ref int[] IpOff, int NoP)
        {
            int[] members = new int[1000];
            int memberCount = 0;
            int selfIndex = 0;
            // IC0 always matches itself, so memberCount is at least 1 and the divisions below
            // never divide by zero.
            for (int i = 0; i < this.numBands; i++)
            {
                if (this.idBand[i] == this.idBand[IC0] && this.idGrp[i] == this.idGrp[IC0])
                {
                    members[memberCount] = i;
                    if (i == IC0)
                    {
                        selfIndex = memberCount;
                    }
                    memberCount++;
                }
            }
            int halfBefore = (NoP - 1) / 2;
            int halfAfter = NoP - halfBefore - 1;
            int wrapsBefore = 0;
            if (halfBefore > 0)
            {
                // Number of whole copies of the member list needed to supply halfBefore earlier
                // entries, which is the ceiling of halfBefore/memberCount.
                wrapsBefore = (halfBefore - 1) / memberCount + 1;
            }
            int wrapsAfter = 0;
            if (halfAfter > 0)
            {
                wrapsAfter = (halfAfter - 1) / memberCount + 1;
            }
            // Moves the original list to block wrapsBefore; every target index is memberCount or
            // later, so no source entry is overwritten before it is read.
            for (int i = 0; i < memberCount; i++)
            {
                members[i + wrapsBefore * memberCount] = members[i];
            }
            // Earlier blocks hold the same bands one or more cycles back, each cycle subtracting
            // numBands.
            for (int i = 0; i < wrapsBefore; i++)
            {
                for (int j = 0; j < memberCount; j++)
                {
                    members[j + i * memberCount] = members[j + wrapsBefore * memberCount] - (wrapsBefore - i) * this.numBands;
                }
            }
            // Later blocks hold the same bands one or more cycles ahead, each cycle adding
            // numBands.
            for (int i = 0; i < wrapsAfter; i++)
            {
                for (int j = 0; j < memberCount; j++)
                {
                    members[j + (i + wrapsBefore + 1) * memberCount] = members[j + wrapsBefore * memberCount] + (i + 1) * this.numBands;
                }
            }
            // Example: with numBands 4, bands 0 and 2 in the set, IC0 2 and NoP 4, the extended
            // list is -4,-2,0,2,4,6, self is the entry 2, and the output is -2,0,2,4.
            for (int i = 0; i < NoP; i++)
            {
                IpOff[i] = members[memberCount * wrapsBefore + selfIndex - halfBefore + i] - members[memberCount * wrapsBefore + selfIndex];
            }
        }

        /// <summary>
        /// Averages each level with the stackCount levels at its band's stackOffsets. A neighbour
        /// outside 0..numLev-1 is replaced by the level itself, so edge levels weight their own
        /// data more while the divisor stays stackCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StackSignals(float[] re, float[] im, float[] cact, int noE, int numLev, int stackCount, ref float[] avRe, ref float[] avIm)
        {
            for (int i = 0; i < numLev; i++)
            {
                int band = (int)(cact[i] + 0.5);
                for (int j = 0; j < noE; j++)
                {
                    avRe[j + i * noE] = 0f;
                    avIm[j + i * noE] = 0f;
                }
                for (int k = 0; k < stackCount; k++)
                {
                    int lev = this.stackOffsets[band, k] + i;
                    if (lev < 0)
                    {
                        lev = i;
                    }
                    if (lev > numLev - 1)
                    {
                        lev = i;
                    }
                    for (int l = 0; l < noE; l++)
                    {
                        avRe[l + i * noE] += re[l + lev * noE] / (float)stackCount;
                        avIm[l + i * noE] += im[l + lev * noE] / (float)stackCount;
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the external tool's GetAVSignals, which receives only the rectangular data
        /// and the sizes; because avRe and avIm are passed as out, the caller's AVR and AVI become
        /// the arrays the tool assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AverageSignals(float[] re, float[] im, float[] cact, int noE, int numLev, int stackCount, ref float[] avRe, ref float[] avIm)
        {
            Bravitix.MRILP.MRILPEchoGet.MRILPEchoTool_Old echoTool = new Bravitix.MRILP.MRILPEchoGet.MRILPEchoTool_Old();
            echoTool.GetAVSignals(re, im, numLev, noE, out avRe, out avIm);
        }

        /// <summary>
        /// Works like CalcPhase, but first averages the phaseCount levels at the band's
        /// phaseOffsets, replacing out-of-range neighbours with the level itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcStackedPhase(float[] re, float[] im, float[] cact, int noE, int numLev, int noEsta, int noEend, int phaseCount, ref float[] phase)
        {
            float[] stackedRe = new float[noE];
            float[] stackedIm = new float[noE];
            for (int i = 0; i < numLev; i++)
            {
                int band = (int)(cact[i] + 0.5);
                for (int j = 0; j < noE; j++)
                {
                    stackedRe[j] = 0f;
                    stackedIm[j] = 0f;
                }
                for (int k = 0; k < phaseCount; k++)
                {
                    int lev = this.phaseOffsets[band, k] + i;
                    if (lev < 0)
                    {
                        lev = i;
                    }
                    if (lev > numLev - 1)
                    {
                        lev = i;
                    }
                    for (int l = 0; l < noE; l++)
                    {
                        stackedRe[l] += re[l + lev * noE] / (float)phaseCount;
                        stackedIm[l] += im[l + lev * noE] / (float)phaseCount;
                    }
                }
                float sumRe = 0f;
                float sumIm = 0f;
                // NoEsta and NoEend are 1-based and inclusive, so the defaults 2 and 9 sum the
                // eight echoes at indices 1 to 8.
                for (int m = noEsta - 1; m < noEend; m++)
                {
                    sumIm += stackedIm[m];
                    sumRe += stackedRe[m];
                }
                phase[i] = (float)(Math.Atan2((double)sumIm, (double)sumRe) * 180.0 / MRILPEchoForm.PAI);
                if ((double)phase[i] < 0.0)
                {
                    phase[i] += 360f;
                }
            }
        }

        /// <summary>
        /// Computes one phase per level from the vector sum of echoes NoEsta through NoEend;
        /// summing before atan2 gives stronger echoes more weight. The result is in degrees, from 0
        /// up to but not including 360.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcPhase(float[] re, float[] im, float[] cact, int noE, int numLev, int noEsta, int noEend, int phaseCount, ref float[] phase)
        {
            float[] levRe = new float[noE];
            float[] levIm = new float[noE];
            for (int i = 0; i < numLev; i++)
            {
                for (int j = 0; j < noE; j++)
                {
                    levRe[j] = re[i * noE + j];
                    levIm[j] = im[i * noE + j];
                }
                float sumRe = 0f;
                float sumIm = 0f;
                for (int k = noEsta - 1; k < noEend; k++)
                {
                    sumIm += levIm[k];
                    sumRe += levRe[k];
                }
                // Example: sums of re 0 and im 1 give 90, while re 0 and im -1 give -90, which is
                // shifted to 270.
                phase[i] = (float)(Math.Atan2((double)sumIm, (double)sumRe) * 180.0 / MRILPEchoForm.PAI);
                if ((double)phase[i] < 0.0)
                {
                    phase[i] += 360f;
                }
            }
        }

        /// <summary>
        /// Rotates each level by minus its phase, sending the component along the phase to signal
        /// and the quadrature component to noise. Example: re 0 and im 1 with a phase of 90 give
        /// signal 1 and noise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RotatePhase(float[] re, float[] im, float[] phase, int noE, int numLev, ref float[] signal, ref float[] noise)
        {
            for (int i = 0; i < numLev; i++)
            {
                float angle = (float)(phase[i] * MRILPEchoForm.PAI / 180.0);
                for (int j = 0; j < noE; j++)
                {
                    signal[j + i * noE] = (float)(re[j + i * noE] * Math.Cos(angle) + im[j + i * noE] * Math.Sin(angle));
                    noise[j + i * noE] = (float)(-(double)re[j + i * noE] * Math.Sin((double)angle) + (double)im[j + i * noE] * Math.Cos((double)angle));
                }
            }
        }

        /// <summary>
        /// For the given band, walks back up to numBands-1 positions with wrap and records, for
        /// each idBand not yet seen in the same group, the nearest earlier band. offsets[0] is 0
        /// for the band itself, and each added entry is minus its distance back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBandOffsets(int band, ref int[] offsets, ref int count)
        {
            count = 1;
            int isNew = 1;
            // At most ten distinct band ids can be tracked.
            int[] bandIds = new int[10];
            bandIds[0] = this.idBand[band];
            offsets[0] = 0;
            int step = 0;
            // Example: with numBands 4, one group, idBand 1,2,1,2 and band 0, position 3 at step 1
            // adds -1, while positions 2 and 1 repeat ids already seen, so count is 2 and offsets
            // are 0,-1.
            for (int i = band - 1; i > band - this.numBands; i--)
            {
                step++;
                int idx = i;
                if (idx < 0)
                {
                    idx += this.numBands;
                }
                if (this.idGrp[band] == this.idGrp[idx])
                {
                    isNew = 1;
                    for (int j = 0; j < count; j++)
                    {
                        if (bandIds[j] == this.idBand[idx])
                        {
                            isNew = 0;
                        }
                    }
                    if (isNew == 1)
                    {
                        count++;
                        bandIds[count - 1] = this.idBand[idx];
                        offsets[count - 1] = -step;
                    }
                }
            }
        }

        /// <summary>
        /// Averages each level's signal and noise with the earlier levels listed by GetBandOffsets.
        /// The offsets are negative, so only the lower bound is checked; levels near the start
        /// average fewer entries, and used counts only those actually added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CombineBands(float[] signal, float[] noise, float[] cact, int noE, int numLev, ref float[] echoS, ref float[] echoN)
        {
            int[] offsets = new int[100];
            int used = 1;
            int bandCount = 1;
            for (int i = 0; i < numLev; i++)
            {
                int band = (int)(cact[i] + 0.5);
                for (int j = 0; j < noE; j++)
                {
                    echoS[j + i * noE] = signal[j + i * noE];
                    echoN[j + i * noE] = noise[j + i * noE];
                }
                this.GetBandOffsets(band, ref offsets, ref bandCount);
                used = 1;
                for (int k = 1; k < bandCount; k++)
                {
                    int lev = i + offsets[k];
                    if (lev >= 0)
                    {
                        used++;
                        for (int l = 0; l < noE; l++)
                        {
                            echoS[l + i * noE] += signal[l + lev * noE];
                            echoN[l + i * noE] += noise[l + lev * noE];
                        }
                    }
                }
                for (int m = 0; m < noE; m++)
                {
                    echoS[m + i * noE] = echoS[m + i * noE] / (float)used;
                    echoN[m + i * noE] = echoN[m + i * noE] / (float)used;
                }
            }
        }

        /// <summary>
        /// Mean depth over the stackCount levels in the band's stackOffsets window, with any
        /// out-of-range neighbour replaced by the level itself, as in StackSignals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcStackedDepth(float[] depth, float[] cact, int stackCount, int numLev, ref float[] stackedDepth)
        {
            for (int i = 0; i < numLev; i++)
            {
                int band = (int)(cact[i] + 0.5);
                stackedDepth[i] = 0f;
                for (int j = 0; j < stackCount; j++)
                {
                    int lev = this.stackOffsets[band, j] + i;
                    if (lev < 0)
                    {
                        lev = i;
                    }
                    if (lev > numLev - 1)
                    {
                        lev = i;
                    }
                    stackedDepth[i] += depth[lev] / (float)stackCount;
                }
            }
        }

        /// <summary>
        /// Describes ten output curves: the first eight carry noE samples per level and the last
        /// two carry one sample per level, all over numLev levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOutCurveAttr(int noE, int numLev)
        {
            MRILPEchoForm.MRILPEchoFormOutCurveAttr curveAttr = new MRILPEchoForm.MRILPEchoFormOutCurveAttr();
            curveAttr.NumCrv = 10;
            curveAttr.Name[0] = HiddenString.Get(22102);
            curveAttr.Name[1] = HiddenString.Get(22110);
            curveAttr.Name[2] = HiddenString.Get(22118);
            curveAttr.Name[3] = HiddenString.Get(22128);
            curveAttr.Name[4] = HiddenString.Get(22138);
            curveAttr.Name[5] = HiddenString.Get(22146);
            curveAttr.Name[6] = HiddenString.Get(22154);
            curveAttr.Name[7] = HiddenString.Get(22168);
            curveAttr.Name[8] = HiddenString.Get(22182);
            curveAttr.Name[9] = HiddenString.Get(22194);
            for (int i = 0; i < 8; i++)
            {
                curveAttr.NoSamp[i] = noE;
                curveAttr.NumLev[i] = numLev;
                curveAttr.IsExist[i] = 1;
            }
            curveAttr.NoSamp[8] = 1;
            curveAttr.NoSamp[9] = 1;
            curveAttr.NumLev[8] = numLev;
            curveAttr.NumLev[9] = numLev;
            curveAttr.IsExist[8] = 1;
            curveAttr.IsExist[9] = 1;
        }
    }
}
