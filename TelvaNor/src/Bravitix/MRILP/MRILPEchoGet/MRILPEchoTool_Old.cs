/*
 * Converts echo samples given as amplitude and phase into X/Y components, averages them across
 * levels, estimates one phase angle per level, and rotates the averages into an in-phase and a
 * perpendicular signal. Further helpers stack levels by period or by band group. Every signal
 * array is flat and level-major: the value for level n and sample j sits at n * samples + j, and
 * each method indexes it that way. The public methods line up as a chain: GetXYSignals output fits
 * GetAVSignals, whose averages fit GetPhase, whose angles fit GetEchoALL, whose ES/EN fit
 * DPP_GetEveryGroupSteakAfter_HZB. The class has no fields, so results depend only on the
 * arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravitix.MRILP.MRILPEchoGet
{
    public class MRILPEchoTool_Old
    {
        /// <summary>
        /// Each output point is the amplitude split by its phase (in degrees) into cosine and sine
        /// parts, then divided by a calibration factor shared by its block of sample points. RPHA
        /// must be at least as long as RAMP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetXYSignals(float[] RAMP, float[] RPHA, float[] PWCO, float[] SACO, float[] TMCO, int sample, out float[] EX, out float[] EY)
        {
            EX = new float[RAMP.Length];
            EY = new float[RAMP.Length];
            for (int i = 0; i < RAMP.Length; i++)
            {
                // Coefficient arrays hold one entry per block of sample points. With sample = 100,
                // point 250 uses entry 2, so PWCO, SACO and TMCO need at least (RAMP.Length - 1) /
                // sample + 1 entries.
                int idx = i / sample;
                // A zero factor does not throw: float division gives infinity or NaN in both
                // outputs.
                float coef = PWCO[idx] * SACO[idx] * TMCO[idx];
                // Example: RAMP 2, RPHA 90 and a factor of 1 give EX of about 0 and EY of 2.
                EX[i] = RAMP[i] * (float)Math.Cos(RPHA[i] / 180 * Math.PI) / coef;
                EY[i] = RAMP[i] * (float)Math.Sin(RPHA[i] / 180 * Math.PI) / coef;
            }
        }

        /// <summary>
        /// Each level is averaged with the levels 10, 20 and 30 below it, as far as they exist, so
        /// the number of terms grows from 1 to at most 4. For example, level 25 becomes (E[25] +
        /// E[15] + E[5]) / 3, and level 45 uses levels 45, 35, 25 and 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAVSignals(float[] EX, float[] EY, int numlev, int samples, out float[] AVRA, out float[] AVIA)
        {
            // Inputs need at least numlev * samples entries; output points past that are never
            // written and stay zero.
            AVRA = new float[EX.Length];
            AVIA = new float[EY.Length];
            for (int nlev = 0; nlev < numlev; nlev++)
            {
                // Levels 0 to 9 have nothing 10 levels below them and are copied unchanged.
                if (nlev < 10)
                {
                    for (int j = 0; j < samples; j++)
                    {
                        AVRA[nlev * samples + j] = EX[nlev * samples + j];
                        AVIA[nlev * samples + j] = EY[nlev * samples + j];
                    }
                }
                else if (nlev >= 10 && nlev < 20)
                {
                    for (int j = 0; j < samples; j++)
                    {
                        AVRA[nlev * samples + j] = (EX[nlev * samples + j] + EX[(nlev - 10) * samples + j]) / 2.0f;
                        AVIA[nlev * samples + j] = (EY[nlev * samples + j] + EY[(nlev - 10) * samples + j]) / 2.0f;
                    }
                }
                else if (nlev >= 20 && nlev < 30)
                {
                    for (int j = 0; j < samples; j++)
                    {
                        AVRA[nlev * samples + j] = (EX[nlev * samples + j] + EX[(nlev - 10) * samples + j]
                                                    + EX[(nlev - 20) * samples + j]) / 3.0f;
                        AVIA[nlev * samples + j] = (EY[nlev * samples + j] + EY[(nlev - 10) * samples + j]
                                                    + EY[(nlev - 20) * samples + j]) / 3.0f;
                    }
                }
                else
                {
                    for (int j = 0; j < samples; j++)
                    {
                        AVRA[nlev * samples + j] = (EX[nlev * samples + j] + EX[(nlev - 10) * samples + j]
                                                    + EX[(nlev - 20) * samples + j] + EX[(nlev - 30) * samples + j]) / 4.0f;
                        AVIA[nlev * samples + j] = (EY[nlev * samples + j] + EY[(nlev - 10) * samples + j]
                                                    + EY[(nlev - 20) * samples + j] + EY[(nlev - 30) * samples + j]) / 4.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one angle per level in degrees within [0, 360). The X and Y averages are each
        /// summed over the window start to stop (start counted from 1, stop inclusive), and the
        /// angle of the summed vector is taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] GetPhase(float[] EXAV, float[] EYAV, int numlev, int sample, int start, int stop)
        {
            float[] FAIAV = new float[numlev];
            for (int nlev = 0; nlev < numlev; nlev++)
            {
                float temp1 = 0.0f;
                float temp2 = 0.0f;
                // With start = 2 and stop = 9, the sum covers zero-based samples 1 through 8 of
                // each level. If start exceeds stop, both sums stay 0 and Atan2(0, 0) yields 0.
                for (int i = start - 1; i < stop; i++)
                {
                    temp1 += EYAV[i + nlev * sample];
                    temp2 += EXAV[i + nlev * sample];
                }
                FAIAV[nlev] = (float)(Math.Atan2(temp1, temp2) * 180 / Math.PI);
                // Atan2 gives (-180, 180], so negatives are moved up by a full turn; for example,
                // sums Y = -1 and X = 0 give -90, stored as 270.
                if (FAIAV[nlev] < 0) FAIAV[nlev] += 360;
            }
            return FAIAV;
        }

        /// <summary>
        /// Rotates each level's averaged (X, Y) by minus its angle PHAD[nlev] in degrees. ES
        /// becomes the component along that direction and EN the one perpendicular to it; for
        /// example, X = 0, Y = 1 and an angle of 90 give ES 1 and EN 0. Points past numlev *
        /// samples stay zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetEchoALL(float[] EXAV, float[] EYAV, float[] PHAD, int numlev, int samples, out float[] ES, out float[] EN)
        {
            ES = new float[EXAV.Length];
            EN = new float[EYAV.Length];
            for (int nlev = 0; nlev < numlev; nlev++)
            {
                float angle = (float)(PHAD[nlev] * Math.PI / 180);
                for (int j = 0; j < samples; j++)
                {
                    ES[nlev * samples + j] = EXAV[nlev * samples + j] * (float)Math.Cos(angle)
                                           + EYAV[nlev * samples + j] * (float)Math.Sin(angle);
                    EN[nlev * samples + j] = -EXAV[nlev * samples + j] * (float)Math.Sin(angle)
                                           + EYAV[nlev * samples + j] * (float)Math.Cos(angle);
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSteakEcho(float[] ES, float[] EN, float[] GRP, int numlev, int samples, out float[] ECHOS, out float[] ECHON)
        {
            ECHOS = new float[ES.Length];
            ECHON = new float[EN.Length];

        }

        /// <summary>
        /// Averages each level with the levels one, two and three quarter-periods before it, where
        /// the period is found from zero marks in Tg. Tg's length sets how many levels are
        /// processed, and Tg needs at least nlev + 41 entries for the second search.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StackSamples_AV16(float[] EX, float[] EY, float[] Tg, int samples, int numlev, out float[] EXAV, out float[] EYAV)
        {
            EXAV = new float[EX.Length];
            EYAV = new float[EY.Length];
            int nlev = 0;

            // The first zero among Tg's first 40 entries marks the start level; with no zero
            // there, the start stays 0.
            for (int i = 0; i < 40; i++)
            {
                if (Tg[i] == 0)
                {
                    nlev = i;
                    break;
                }
            }
            int nMaxAv = 40;
            // The distance to the next zero within the following 40 entries is the period; if none
            // is found, it stays 40.
            for (int i = nlev + 1; i < nlev + 41; i++)
            {
                if (Tg[i] == 0)
                {
                    nMaxAv = i - nlev;
                    break;
                }
            }

            // Levels before the start level are copied without averaging.
            Array.Copy(EX, 0, EXAV, 0, nlev * samples);
            Array.Copy(EY, 0, EYAV, 0, nlev * samples);

            // Worked case: zeros at 5 and 45 give a period of 40 and a quarter of 10. Since 5 < 10
            // the start moves to 35, and the first block averages levels 5, 15, 25 and 35 into
            // level 35. Levels from the original start up to the shifted start are not written and
            // stay zero.
            nMaxAv = nMaxAv / 4;

            // The start is pushed forward by whole quarters until at least three quarters lie
            // before it, so the oldest index nl - 3 * quarter is never negative. A start already
            // at three quarters or more is kept.
            if (nlev < nMaxAv)
            {
                nlev = nlev + nMaxAv * 3;
            }
            else if (nlev < nMaxAv * 2)
            {
                nlev = nlev + nMaxAv * 2;
            }
            else if (nlev < nMaxAv * 3)
            {
                nlev = nlev + nMaxAv;
            }

            // Works in blocks of one quarter. The last block starts below Tg.Length - quarter, so
            // with EX holding Tg.Length levels every write stays in range.
            for (int nl = nlev; nl < (Tg.Length - nMaxAv); nl = nl + nMaxAv)
            {
                for (int j = 0; j < nMaxAv; j++)
                    for (int i = 0; i < samples; i++)
                    {
                        EXAV[(nl + j) * samples + i] = (EX[(nl - nMaxAv * 3 + j) * samples + i] + EX[(nl - nMaxAv * 2 + j) * samples + i] + EX[(nl - nMaxAv + j) * samples + i] + EX[(nl + j) * samples + i]) / 4.0f;
                        EYAV[(nl + j) * samples + i] = (EY[(nl - nMaxAv * 3 + j) * samples + i] + EY[(nl - nMaxAv * 2 + j) * samples + i] + EY[(nl - nMaxAv + j) * samples + i] + EY[(nl + j) * samples + i]) / 4.0f;
                    }
            }
        }

        /// <summary>
        /// Same rotation as GetEchoALL, but over PHAD.Length levels: EXFV is X cos + Y sin and EYFV
        /// is -X sin + Y cos of the level's angle in degrees. EX and EY need PHAD.Length * samples
        /// entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StackSamples_FV(float[] EX, float[] EY, float[] PHAD, int samples, out float[] EXFV, out float[] EYFV)
        {
            EXFV = new float[EX.Length];
            EYFV = new float[EX.Length];
            for (int i = 0; i < PHAD.Length; i++)
            {
                for (int j = 0; j < samples; j++)
                {
                    EXFV[i * samples + j] = EX[i * samples + j] * (float)Math.Cos(PHAD[i] / 180 * Math.PI)
                        + EY[i * samples + j] * (float)Math.Sin(PHAD[i] / 180 * Math.PI);
                    EYFV[i * samples + j] = -EX[i * samples + j] * (float)Math.Sin(PHAD[i] / 180 * Math.PI)
                        + EY[i * samples + j] * (float)Math.Cos(PHAD[i] / 180 * Math.PI);
                }
            }
        }


        /// <summary>
        /// Same start and period detection as StackSamples_AV16, but averages eight levels spaced
        /// one eighth of the period apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StackSamples_AVALL(float[] EX, float[] EY, float[] Tg, int samples, int numlev, out float[] EXAV, out float[] EYAV)
        {
            EXAV = new float[EX.Length];
            EYAV = new float[EY.Length];

            int nlev = 0;

            int nMaxAv = 40;

            for (int i = 0; i < 40; i++)
            {
                if (Tg[i] == 0)
                {
                    nlev = i;
                    break;
                }
            }
            for (int i = nlev + 1; i < nlev + 41; i++)
            {
                if (Tg[i] == 0)
                {
                    nMaxAv = i - nlev;
                    break;
                }
            }

            Array.Copy(EX, 0, EXAV, 0, nlev * samples);
            Array.Copy(EY, 0, EYAV, 0, nlev * samples);


            nMaxAv = nMaxAv / 4;

            if (nlev < nMaxAv)
            {
                nlev = nlev + nMaxAv * 3;
            }
            else if (nlev < nMaxAv * 2)
            {
                nlev = nlev + nMaxAv * 2;
            }
            else if (nlev < nMaxAv * 3)
            {
                nlev = nlev + nMaxAv;
            }

            // An extra quarter is added while the start lies below seven eighths of the period, so
            // that after halving, seven eighth-steps lie before it. (nMaxAv / 2) * 7 uses integer
            // division; for example, a quarter of 9 gives 4 * 7 = 28.
            if (nlev < (nMaxAv / 2) * 7)
            {
                nlev = nlev + nMaxAv;
            }

            // Worked case: zeros at 5 and 45 give a quarter of 10 and a start of 35, which is not
            // below 35, so it stays. The eighth is 5, and level 35 becomes the mean of levels 0,
            // 5, 10, up to 35.
            nMaxAv /= 2;

            for (int nl = nlev; nl < (Tg.Length - nMaxAv); nl = nl + nMaxAv)
            {
                for (int j = 0; j < nMaxAv; j++)
                    for (int i = 0; i < samples; i++)
                    {
                        EXAV[(nl + j) * samples + i] = (EX[(nl - nMaxAv * 7 + j) * samples + i] + EX[(nl - nMaxAv * 6 + j) * samples + i] + EX[(nl - nMaxAv * 5 + j) * samples + i] + EX[(nl - nMaxAv * 4 + j) * samples + i] + EX[(nl - nMaxAv * 3 + j) * samples + i] + EX[(nl - nMaxAv * 2 + j) * samples + i] + EX[(nl - nMaxAv + j) * samples + i] + EX[(nl + j) * samples + i]) / 8.0f;
                        EYAV[(nl + j) * samples + i] = (EY[(nl - nMaxAv * 7 + j) * samples + i] + EY[(nl - nMaxAv * 6 + j) * samples + i] + EY[(nl - nMaxAv * 5 + j) * samples + i] + EY[(nl - nMaxAv * 4 + j) * samples + i] + EY[(nl - nMaxAv * 3 + j) * samples + i] + EY[(nl - nMaxAv * 2 + j) * samples + i] + EY[(nl - nMaxAv + j) * samples + i] + EY[(nl + j) * samples + i]) / 8.0f;
                    }
            }
        }

        /// <summary>
        /// For each of ntau rows, averages over ngate gates the value (rT * iR - rR * iT) / (rR^2 +
        /// iR^2), the negated imaginary part of the complex ratio T2d / Ref. For example, T2d = (0,
        /// 1) and Ref = (1, 0) give -1. A zero reference gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[] GetT2DistributionMode3(float[] realT2d, float[] imagT2d, float[] realRef, float[] imagRef, int ntau, int ngate)
        {
            float[] t2dRank2 = new float[ntau];
            for (int i = 0; i < ntau; i++)
            {
                float[] temp1Lev = new float[ngate];
                for (int j = 0; j < ngate; j++)
                {
                    float tempreal = realT2d[i * ngate + j] * imagRef[i * ngate + j] - realRef[i * ngate + j] * imagT2d[i * ngate + j],
                    tempimag = realRef[i * ngate + j] * realRef[i * ngate + j] + imagRef[i * ngate + j] * imagRef[i * ngate + j];
                    temp1Lev[j] = tempreal / tempimag;
                    t2dRank2[i] += temp1Lev[j] / ngate;
                }
            }
            return t2dRank2;
        }

        /// <summary>
        /// Stacks ES and EN over levels of the same group through DPP_CalAllStackEchoESEN_All, with
        /// CACT giving each level's band index. Each level's samples are then multiplied by that
        /// level's Refactor entry; points past numlev * sample stay zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupSteakAfter_HZB(float[] ES, float[] EN, float[] CACT, int[] IdBand, int[] IdGrp,
                                                    int NoB, float[] Refactor, int numlev, int sample, out float[] realca, out float[] imagca)
        {
            realca = new float[ES.Length];
            imagca = new float[EN.Length];
            DPP_CalAllStackEchoESEN_All(ES, EN, CACT, IdBand, IdGrp, NoB, sample, numlev, ref realca, ref imagca);
            for (int i = 0; i < numlev; i++)
            {
                for (int j = 0; j < sample; j++)
                {
                    realca[i * sample + j] *= Refactor[i];
                    imagca[i * sample + j] *= Refactor[i];
                }
            }
        }

        /// <summary>
        /// Each level starts from its own ES/EN, adds the levels that the offset list from
        /// DPP_GetIdentifyGrp points back to, and divides by the number of levels summed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DPP_CalAllStackEchoESEN_All(float[] ES, float[] EN, float[] PHAD, int[] IdBand, int[] IdGrp,
                                                int NoB, int sample, int numlev, ref float[] realca, ref float[] imagca)
        {
            // TIdGrp is reused across levels; after each call only its first MaxStep entries are
            // read.
            int[] TIdGrp = new int[100];

            int step = 1, MaxStep = 1;
            for (int i = 0; i < numlev; i++)
            {
                // The band index is the level's PHAD value rounded half up for non-negative
                // values, so 2.6 gives 3. It indexes IdBand and IdGrp, so it must lie within them.
                int Ni = (int)(PHAD[i] + 0.5);
                for (int j = 0; j < sample; j++)
                {
                    realca[j + i * sample] = ES[j + i * sample];
                    imagca[j + i * sample] = EN[j + i * sample];
                }

                DPP_GetIdentifyGrp(IdBand, IdGrp, NoB, Ni, ref TIdGrp, ref MaxStep);
                step = 1;
                // Entry 0 is offset 0, the level itself, which is already copied, so the loop
                // starts at 1. Offsets are zero or negative, and levels that would fall before 0
                // are skipped and not counted. Example: offsets {0, -2, -5} at level 3 add level 1
                // only, so step is 2.
                for (int kk = 1; kk < MaxStep; kk++)
                {
                    int mm = i + TIdGrp[kk];
                    if (mm >= 0)
                    {
                        step += 1;
                        for (int j = 0; j < sample; j++)
                        {
                            realca[j + i * sample] = realca[j + i * sample] + ES[j + mm * sample];
                            imagca[j + i * sample] = imagca[j + i * sample] + EN[j + mm * sample];
                        }
                    }
                }

                for (int j = 0; j < sample; j++)
                {
                    realca[j + i * sample] = realca[j + i * sample] / step;
                    imagca[j + i * sample] = imagca[j + i * sample] / step;
                }
            }
        }

        /// <summary>
        /// Walks back from band ib through the other NoB - 1 positions, wrapping below 0 by adding
        /// NoB. For each position in the same group as ib whose IdBand value is not yet listed, it
        /// appends minus its distance to out_NIdGrp. ibN ends as the number of entries, including
        /// entry 0 for ib itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DPP_GetIdentifyGrp(int[] IdBand, int[] IdGrp, int NoB, int ib, ref int[] out_NIdGrp, ref int ibN)
        {
            ibN = 1;
            int isFlag = 1;
            int[] TIdGrp = new int[10];
            // Seeding with ib's own band value makes later positions with that band count as
            // duplicates.
            TIdGrp[0] = IdBand[ib];
            out_NIdGrp[0] = 0;
            int NIdGrp = 0;
            int dib = ib - 1;
            while (dib > ib - NoB)
            {
                NIdGrp += 1;
                int mm = dib;
                // Example: NoB 4, ib 1, groups {A, A, B, A}, bands {0, 1, 2, 3}. Position 0
                // (distance 1) and position 3 (distance 2) match and position 2 does not, giving
                // ibN 3 and offsets {0, -1, -2}.
                if (mm < 0) mm += NoB;
                if (IdGrp[ib] == IdGrp[mm])
                {
                    isFlag = 1;
                    for (int i = 0; i < ibN; i++)
                    {
                        if (TIdGrp[i] == IdBand[mm]) isFlag = 0;
                    }
                    if (isFlag == 1)
                    {
                        ibN = ibN + 1;
                        TIdGrp[ibN - 1] = IdBand[mm];
                        out_NIdGrp[ibN - 1] = -NIdGrp;
                    }
                }
                dib -= 1;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MRILPEchoTool_Old()
        {
        }
    }
}
