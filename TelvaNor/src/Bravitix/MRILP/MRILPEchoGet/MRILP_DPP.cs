/*
 * Processes per-level echo data held in flat float arrays, where level i occupies the block of
 * sample values starting at i*sample. In the group methods, levels repeat in cycles of five:
 * positions 0–1 belong to group 0, 2–3 to group 1, and 4 to group 2. The methods pick out one
 * group's levels, turn amplitude and phase into real and imaginary parts, average levels across
 * cycles, rotate each level to the phase of a chosen sample window, stack scaled group levels, and
 * fill the gaps between a group's levels. A depth curve and per-level phases are derived
 * alongside. The class keeps no fields and its methods do not call one another, so the caller
 * passes each result on; each method allocates its outputs, and only DPP_GetEveryGroupSteakAfter
 * also changes an input, scaling ES and EN in place.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Management;

namespace Bravitix.MRILP.MRILPEchoGet
{
    public class MRILP_DPP
    {

        #region 返回每个组数据

        /// <summary>
        /// Keeps only the levels of one group in each five-level cycle and leaves the rest zero: ip
        /// 0 takes positions 0 and 1, ip 1 takes positions 2 and 3, and ip 2 takes position 4. For
        /// numlev 10 and ip 0, levels 0, 1, 5 and 6 are copied. Any other ip returns an all-zero
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] DPP_GetEveryGroupRawData(float[] amp, int numlev, int sample, int ip)
        {
            // The output keeps the input layout, one block of sample values per level, so
            // unselected levels stay zero in place.
            float[] RAMP = new float[numlev * sample];

            // Group 2 keeps only 10 values per level, so its output is numlev*10 long and its
            // blocks sit at j*10 rather than j*sample.
            if (ip == 2)
                RAMP = new float[numlev * 10];

            for (int j = 0; j < numlev; j++)
            {
                switch (ip)
                {
                    case 0:
                        // (1+j)%5 is 1 or 2 exactly when j%5 is 0 or 1.
                        if ((1 + j) % 5 == 1 || (1 + j) % 5 == 2)
                        {
                            Array.Copy(amp, j * sample, RAMP, j * sample, sample);
                        }
                        break;
                    case 1:
                        if ((1 + j) % 5 == 3 || (1 + j) % 5 == 4)
                        {
                            Array.Copy(amp, j * sample, RAMP, j * sample, sample);
                        }
                        break;
                    case 2:
                        if ((1 + j) % 5 == 0)
                        {
                            // Reads the first 10 values of the level's input block at j*sample and
                            // writes them at j*10 in the packed output.
                            Array.Copy(amp, j * sample, RAMP, j * 10, 10);
                        }
                        break;
                }
            }
            return RAMP;
        }

        #endregion

        #region 返回组数据的实虚部

        /// <summary>
        /// Turns amplitude and phase in degrees into real and imaginary parts, dividing each by the
        /// product of three per-level coefficients indexed by j/sample. With amplitude 2, phase 90
        /// and a coefficient product of 1, the real part is about 0 and the imaginary part is 2.
        /// The coefficient arrays need an entry for every level that RAMP covers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupEXEY(float[] RAMP, float[] RPHA, float[] PWCO, float[] SACO, float[] TMCO, int sample, out float[] reala, out float[] imaga)
        {
            reala = new float[RAMP.Length];
            imaga = new float[RAMP.Length];

            for (int j = 0; j < RAMP.Length; j++)
            {
                int index = j / sample;
                // If the product is zero, the float divisions below give infinity or NaN instead
                // of throwing.
                float RC_ = PWCO[j / sample] * SACO[j / sample] * TMCO[j / sample];//振铃系数
                // Degrees are converted to radians before cos and sin are applied, and each result
                // is narrowed to float.
                reala[j] = RAMP[j] * (float)Math.Cos(RPHA[j] / 180 * Math.PI) / RC_;
                imaga[j] = RAMP[j] * (float)Math.Sin(RPHA[j] / 180 * Math.PI) / RC_;
            }

        }

        #endregion

        #region 返回组数据平均值

        /// <summary>
        /// Builds running averages of levels that share a position in a repeating cycle. For level
        /// 8 the cycle is five levels long and up to eight levels are averaged; for level 16 the
        /// cycle is ten levels long and up to four are averaged. Any other level value leaves both
        /// outputs all zero. numlev*sample must fit within the input lengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupAverage(float[] real, float[] image, int numlev, int sample, int level, out float[] avra, out float[] avia)
        {
            avra = new float[real.Length];
            avia = new float[image.Length];
            switch (level)
            {
                case 8:
                    for (int i = 0; i < numlev; i++)
                    {
                        // The first cycle has no earlier levels to average with, so it is copied
                        // unchanged.
                        if (i < 5)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = real[i * sample + j];
                                avia[i * sample + j] = image[i * sample + j];
                            }
                        }
                        else if (i >= 5 && i < 10)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                // Example: i = 7 averages levels 7 and 2 at the same sample
                                // offset.
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j]) / 2;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j]) / 2;
                            }
                        }
                        else if (i >= 10 && i < 15)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                // Example: i = 12 gives (level 12 + level 7 + level 2) / 3.
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j]) / 3;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j]) / 3;
                            }
                        }
                        else if (i >= 15 && i < 20)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j] + real[(i - 15) * sample + j]) / 4;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j] + image[(i - 15) * sample + j]) / 4;
                            }
                        }
                        else if (i >= 20 && i < 25)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j] + real[(i - 15) * sample + j] + real[(i - 20) * sample + j]) / 5;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j] + image[(i - 15) * sample + j] + image[(i - 20) * sample + j]) / 5;
                            }
                        }
                        else if (i >= 25 && i < 30)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j] + real[(i - 15) * sample + j] + real[(i - 20) * sample + j] + real[(i - 25) * sample + j]) / 6;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j] + image[(i - 15) * sample + j] + image[(i - 20) * sample + j] + image[(i - 25) * sample + j]) / 6;
                            }
                        }
                        else if (i >= 30 && i < 35)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j] + real[(i - 15) * sample + j] + real[(i - 20) * sample + j] + real[(i - 25) * sample + j] + real[(i - 30) * sample + j]) / 7;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j] + image[(i - 15) * sample + j] + image[(i - 20) * sample + j] + image[(i - 25) * sample + j] + image[(i - 30) * sample + j]) / 7;
                            }
                        }
                        else
                        {
                            // From level 35 on, exactly eight terms are used. From level 40 upward
                            // the oldest cycles drop out, so the average becomes a moving window
                            // of the last eight matching levels; i = 42 uses levels 42 down to 7.
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 5) * sample + j] + real[(i - 10) * sample + j] + real[(i - 15) * sample + j] + real[(i - 20) * sample + j] + real[(i - 25) * sample + j] + real[(i - 30) * sample + j] + real[(i - 35) * sample + j]) / 8;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 5) * sample + j] + image[(i - 10) * sample + j] + image[(i - 15) * sample + j] + image[(i - 20) * sample + j] + image[(i - 25) * sample + j] + image[(i - 30) * sample + j] + image[(i - 35) * sample + j]) / 8;
                            }
                        }
                    }
                    break;
                case 16:
                    for (int i = 0; i < numlev; i++)
                    {
                        // The same scheme with a ten-level cycle: levels 0 to 9 are copied
                        // unchanged.
                        if (i < 10)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = real[i * sample + j];
                                avia[i * sample + j] = image[i * sample + j];
                            }
                        }
                        else if (i >= 10 & i < 20)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                // Example: i = 13 averages levels 13 and 3.
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 10) * sample + j]) / 2;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 10) * sample + j]) / 2;
                            }
                        }
                        else if (i >= 20 && i < 30)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 10) * sample + j] + real[(i - 20) * sample + j]) / 3;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 10) * sample + j] + image[(i - 20) * sample + j]) / 3;
                            }
                        }
                        else
                        {
                            // From level 30 on, four terms are used, so level 45 averages levels
                            // 45, 35, 25 and 15 and leaves out level 5.
                            for (int j = 0; j < sample; j++)
                            {
                                avra[i * sample + j] = (real[i * sample + j] + real[(i - 10) * sample + j] + real[(i - 20) * sample + j] + real[(i - 30) * sample + j]) / 4;
                                avia[i * sample + j] = (image[i * sample + j] + image[(i - 10) * sample + j] + image[(i - 20) * sample + j] + image[(i - 30) * sample + j]) / 4;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Rotates each level's complex samples so that their summed vector over the 1-based,
        /// inclusive sample window start..end lies on the positive real axis. The angle is computed
        /// separately for each level from avr and avi and then applied to every sample of that
        /// level. Example: if a window sums to real 1 and imaginary 1, th is 45 degrees, and a
        /// sample (1, 1) becomes about (1.414, 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupSignalNoise(float[] avr, float[] avi, int numlev, int sample, int start, int end, out float[] realca, out float[] imagca)
        {
            realca = new float[avr.Length];
            imagca = new float[avi.Length];
            for (int i = 0; i < numlev; i++)
            {
                // The window length is end - start + 1, and because start is 1-based the copy
                // begins at offset start - 1 within the level. A negative length makes this
                // allocation throw.
                float[] rea = new float[end - start + 1];
                float[] ima = new float[end - start + 1];
                Array.Copy(avr, i * sample + start - 1, rea, 0, rea.Length);
                Array.Copy(avi, i * sample + start - 1, ima, 0, ima.Length);
                // Atan2 resolves all four quadrants. An all-zero window gives an angle of 0, so
                // that level passes through unrotated.
                double th = (Math.Atan2(ima.Sum(), rea.Sum()) * 180 / Math.PI);
                // Mapping the angle into 0..360 does not change the sine and cosine used below.
                if (th < 0)
                    th = th + 360;
                float sina = (float)Math.Sin(th / 180 * Math.PI);//正弦值
                float cosa = (float)Math.Cos(th / 180 * Math.PI);//余弦值
                for (int j = 0; j < sample; j++)
                {
                    // Multiplies each sample by e^(-i·th): real' = re·cos + im·sin and imag' =
                    // im·cos − re·sin.
                    realca[i * sample + j] = avi[i * sample + j] * sina + avr[i * sample + j] * cosa;
                    imagca[i * sample + j] = avi[i * sample + j] * cosa - avr[i * sample + j] * sina;
                }
            }
        }

        #endregion

        #region 返回组数据叠加之后的实部、虚部

        /// <summary>
        /// Scales both arrays level by level with REFACTOR. Then, for the chosen group, it averages
        /// each group level with earlier levels of the same group across cycles of five and writes
        /// the result at that level's position. Levels outside the group stay zero, and so does
        /// every level for a group other than 0, 1 or 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupSteakAfter(float[] ES, float[] EN, float[] REFACTOR, int numlev, int sample, int group, out float[] realca, out float[] imagca)
        {

            realca = new float[ES.Length];
            imagca = new float[EN.Length];

            // This scaling writes into the caller's ES and EN arrays, so a second call on the same
            // arrays scales them again. REFACTOR needs one entry per level.
            for (int i = 0; i < numlev; i++)
            {
                for (int j = 0; j < sample; j++)
                {
                    ES[i * sample + j] *= REFACTOR[i];
                    EN[i * sample + j] *= REFACTOR[i];
                }
            }
            switch (group)
            {
                case 0:
                    for (int i = 0; i < numlev; i++)
                    {
                        // Group 0 uses positions 0 and 1 of each cycle. Level 0 is copied, level 1
                        // averages levels 0 and 1, and level 5 averages levels 0, 1 and 5.
                        // Checking these cases first keeps them out of the general branches below.
                        if (i == 0)
                        {
                            Array.Copy(ES, 0, realca, 0, sample);
                            Array.Copy(EN, 0, imagca, 0, sample);
                        }
                        else if (i == 1)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 1) * sample + j] + ES[i * sample + j]) / 2;
                                imagca[i * sample + j] = (EN[(i - 1) * sample + j] + EN[i * sample + j]) / 2;
                            }
                        }
                        else if (i == 5)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 5) * sample + j] + ES[(i - 4) * sample + j] + ES[i * sample + j]) / 3;
                                imagca[i * sample + j] = (EN[(i - 5) * sample + j] + EN[(i - 4) * sample + j] + EN[i * sample + j]) / 3;
                            }
                        }
                        else if ((i + 1) % 5 == 1)
                        {
                            // Position 0 from level 10 on averages four terms; for example, level
                            // 10 averages levels 1, 5, 6 and 10.
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 5) * sample + j] + ES[(i - 4) * sample + j] + ES[(i - 9) * sample + j] + ES[i * sample + j]) / 4;
                                imagca[i * sample + j] = (EN[(i - 5) * sample + j] + EN[(i - 4) * sample + j] + EN[(i - 9) * sample + j] + EN[i * sample + j]) / 4;
                            }
                        }
                        else if ((i + 1) % 5 == 2)
                        {
                            // Position 1 from level 6 on averages four terms: level 6 averages
                            // levels 0, 1, 5 and 6, and level 11 averages levels 5, 6, 10 and 11.
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 6) * sample + j] + ES[(i - 5) * sample + j] + ES[(i - 1) * sample + j] + ES[i * sample + j]) / 4;
                                imagca[i * sample + j] = (EN[(i - 6) * sample + j] + EN[(i - 5) * sample + j] + EN[(i - 1) * sample + j] + EN[i * sample + j]) / 4;
                            }
                        }
                    }
                    break;
                case 1:
                    for (int i = 0; i < numlev; i++)
                    {
                        // Group 1 uses positions 2 and 3 of each cycle, so levels 0 and 1 are left
                        // zero.
                        if (i < 2)
                        {

                        }
                        else if (i == 2)
                        {
                            Array.Copy(ES, 2 * sample, realca, 2 * sample, sample);
                            Array.Copy(EN, 2 * sample, imagca, 2 * sample, sample);
                        }
                        else if (i == 3)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 1) * sample + j] + ES[i * sample + j]) / 2;
                                imagca[i * sample + j] = (EN[(i - 1) * sample + j] + EN[i * sample + j]) / 2;
                            }
                        }
                        else if (i == 7)
                        {
                            // Level 7 averages levels 2, 3 and 7.
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 5) * sample + j] + ES[(i - 4) * sample + j] + ES[i * sample + j]) / 3;
                                imagca[i * sample + j] = (EN[(i - 5) * sample + j] + EN[(i - 4) * sample + j] + EN[i * sample + j]) / 3;
                            }
                        }
                        else if ((i + 1) % 5 == 3)
                        {
                            // Example: level 12 averages levels 3, 7, 8 and 12. Level 8, the other
                            // position, falls to the next branch and averages levels 2, 3, 7 and
                            // 8.
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 5) * sample + j] + ES[(i - 4) * sample + j] + ES[(i - 9) * sample + j] + ES[i * sample + j]) / 4;
                                imagca[i * sample + j] = (EN[(i - 5) * sample + j] + EN[(i - 4) * sample + j] + EN[(i - 9) * sample + j] + EN[i * sample + j]) / 4;
                            }
                        }
                        else if ((i + 1) % 5 == 4)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 6) * sample + j] + ES[(i - 5) * sample + j] + ES[(i - 1) * sample + j] + ES[i * sample + j]) / 4;
                                imagca[i * sample + j] = (EN[(i - 6) * sample + j] + EN[(i - 5) * sample + j] + EN[(i - 1) * sample + j] + EN[i * sample + j]) / 4;
                            }
                        }
                    }
                    break;
                case 2:
                    for (int i = 0; i < numlev; i++)
                    {
                        // Group 2 uses only position 4 of each cycle: level 4 is copied, level 9
                        // averages levels 4 and 9, and level 14 averages levels 4, 9 and 14.
                        if (i < 4)
                        {
                        }
                        else if (i == 4)
                        {
                            Array.Copy(ES, 4 * sample, realca, 4 * sample, sample);
                            Array.Copy(EN, 4 * sample, imagca, 4 * sample, sample);
                        }
                        else if (i == 9)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 5) * sample + j] + ES[i * sample + j]) / 2;
                                imagca[i * sample + j] = (EN[(i - 5) * sample + j] + EN[i * sample + j]) / 2;
                            }
                        }
                        else if (i == 14)
                        {
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 10) * sample + j] + ES[(i - 5) * sample + j] + ES[i * sample + j]) / 3;
                                imagca[i * sample + j] = (EN[(i - 10) * sample + j] + EN[(i - 5) * sample + j] + EN[i * sample + j]) / 3;
                            }
                        }
                        else if (i > 14 && (i + 1) % 5 == 0)
                        {
                            // From level 19 on, each result is a moving window of the last four
                            // group levels; for example, level 24 averages levels 9, 14, 19 and
                            // 24.
                            for (int j = 0; j < sample; j++)
                            {
                                realca[i * sample + j] = (ES[(i - 15) * sample + j] + ES[(i - 10) * sample + j] + ES[(i - 5) * sample + j] + ES[i * sample + j]) / 4;
                                imagca[i * sample + j] = (EN[(i - 15) * sample + j] + EN[(i - 10) * sample + j] + EN[(i - 5) * sample + j] + EN[i * sample + j]) / 4;
                            }
                        }
                    }
                    break;
            }
        }

        #endregion

        #region 返回组回波序列

        /// <summary>
        /// Fills every level of the output from the group's own levels. Group levels are copied,
        /// and each other level repeats a nearby group level, so the sequence has no empty levels.
        /// Any group other than 0, 1 or 2 returns all zeros.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupEchos(float[] REALC, int numlev, int sample, int group, out float[] echoa)
        {
            echoa = new float[REALC.Length];
            switch (group)
            {
                case 0:
                    int p0 = 1;
                    for (int k = 0; k < numlev; k++)
                    {
                        if ((k + 1) % 5 == 1 || (k + 1) % 5 == 2)
                        {
                            Array.Copy(REALC, k * sample, echoa, k * sample, sample);
                        }
                        else
                        {
                            // Integer division finds the start of the cycle, and adding 1 picks
                            // its second group level; for k = 7, p0 = 6. The initial value of p0
                            // is overwritten before it is ever used.
                            p0 = (k / 5) * 5 + 1;
                            Array.Copy(REALC, p0 * sample, echoa, k * sample, sample);
                        }
                    }
                    break;
                case 1:
                    int p1 = 3;
                    // Levels 0 and 1 come before the first group-1 level and are copied straight
                    // from the input.
                    Array.Copy(REALC, 0, echoa, 0, sample * 2);
                    for (int k = 2; k < numlev; k++)
                    {
                        if ((k + 1) % 5 == 3 || (k + 1) % 5 == 4)
                        {
                            Array.Copy(REALC, k * sample, echoa, k * sample, sample);
                        }
                        else
                        {
                            // Maps k to the last group-1 level at or before it: k = 4, 5 or 6
                            // gives 3, and k = 9 gives 8.
                            p1 = ((k - 2) / 5) * 5 + 3;
                            Array.Copy(REALC, p1 * sample, echoa, k * sample, sample);
                        }
                    }
                    break;
                case 2:
                    int p2 = 5;
                    // Levels 0 to 3 come before the first group-2 level and are copied unchanged.
                    Array.Copy(REALC, 0, echoa, 0, sample * 4);
                    for (int k = 4; k < numlev; k++)
                    {
                        if ((k + 1) % 5 == 0)
                        {
                            Array.Copy(REALC, k * sample, echoa, k * sample, sample);
                        }
                        else
                        {
                            // Maps each level to the latest group-2 level before it: k = 5 to 8
                            // give 4, and k = 10 gives 9.
                            p2 = ((k - 4) / 5) * 5 + 4;
                            Array.Copy(REALC, p2 * sample, echoa, k * sample, sample);
                        }
                    }
                    break;
            }
        }

        #endregion

        #region 返回每组深度曲线
        /// <summary>
        /// 返回每组深度曲线
        /// </summary>
        /// <param name="TDEP">深度曲线</param>
        /// <param name="group">组号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] DPP_GetEveryGroupDepthCurve(float[] TDEP, int group)
        {
            // Reuses the first depth values for later indices. Indices below 10 keep their own
            // value, indices 10–19 take the value ten places back, and indices from 20 on take the
            // value twenty places back; index 25 gets TDEP[5] and index 35 gets TDEP[15]. An array
            // shorter than 10 comes back as a copy.
            float[] temp = new float[TDEP.Length];
            for (int i = 0; i < TDEP.Length; i++)
            {
                if (i < 10)
                {
                    temp[i] = TDEP[i];
                }
                else if (i < 20)
                {
                    temp[i] = TDEP[i - 10];
                }
                else
                {
                    temp[i] = TDEP[i - 20];
                }
            }
            return temp;
        }

        #endregion

        #region 返回相位

        /// <summary>
        /// Returns one phase per level in degrees within 0..360: the angle of the real and
        /// imaginary sums over the 1-based, inclusive window start..end. It is the same angle that
        /// DPP_GetEveryGroupSignalNoise computes internally. Example: a real sum of 0 and an
        /// imaginary sum of −1 give −90, which is stored as 270.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupAveragePhase(float[] AVR, float[] AVI, int numlev, int sample, int start, int end, out float[] phana)
        {
            phana = new float[numlev];
            for (int i = 0; i < numlev; i++)
            {
                float temp1 = 0f; float temp2 = 0f;
                // j runs from start - 1 to end - 1, so start is 1-based and end is inclusive. If
                // end is smaller than start, both sums stay zero and the phase is 0.
                for (int j = start - 1; j < end; j++)
                {
                    temp1 += AVI[j + i * sample]; temp2 += AVR[j + i * sample];
                }
                phana[i] = (float)(Math.Atan2(temp1, temp2) * 180 / Math.PI);
                if (phana[i] < 0)
                    phana[i] += 360;
            }
        }

        /// <summary>
        /// Applies the same rotation as DPP_GetEveryGroupSignalNoise but takes the per-level
        /// angles, in degrees, from phase instead of recomputing them. The output of
        /// DPP_GetEveryGroupAveragePhase is one possible source for phase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPP_GetEveryGroupSignalNoise_Test(float[] avr, float[] avi, float[] phase, int numlev, int sample, out float[] realca, out float[] imagca)
        {
            realca = new float[avr.Length];
            imagca = new float[avi.Length];
            for (int i = 0; i < numlev - 1; i++)
            {
                float sina = (float)Math.Sin(phase[i] / 180 * Math.PI);//正弦值
                float cosa = (float)Math.Cos(phase[i] / 180 * Math.PI);//余弦值
                for (int j = 0; j < sample; j++)
                {
                    realca[i * sample + j] = avi[i * sample + j] * sina + avr[i * sample + j] * cosa;
                    imagca[i * sample + j] = avi[i * sample + j] * cosa - avr[i * sample + j] * sina;
                }
            }
        }

        #endregion
    }
}
