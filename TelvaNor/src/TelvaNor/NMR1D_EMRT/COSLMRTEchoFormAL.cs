/*
 * Turns raw two-channel echo trains, stored per depth level, into phase-corrected signal and
 * quadrature channels, and reads the calibration tables used to scale echo groups. SetEchoFormPara
 * must run first to set the echo count, echo window and averaging lengths. EchoFormProcessAL then
 * combines adjacent raw levels with alternating sign, estimates a phase per level from a window of
 * those results, and finally stacks and rotates each level by its phase. Per-echo arrays are
 * flattened level-major, so echo j of level i sits at j + i * NumEcho, and the caller must
 * allocate the public arrays before processing. GetEMRTCalFactor fills the tables and the
 * per-group frequency index that GetReciveGainCorrectCurve reads.
 */
using System;

using System.IO;
using System.Windows.Forms;

using System.Xml.Serialization;

namespace TelvaNor.NMR1D_EMRT
{
    public class COSLMRTEchoFormAL
    {
        static double PI=3.141592502593994;
        static int NumEchoAverage=2;
        /// <summary>
        /// Raw level indices combined for the current level; SetLocalPArray refills them for each
        /// level.
        /// </summary>
        int[] ALocal;

        /// <summary>
        /// Open only between fp_Open and fp_Close inside GetEMRTCalFactor.
        /// </summary>
        StreamReader StreamReaderCAL;//Preprocess Calibration
        public COSLMRTEchoFormFacePar pelletoMRTEchoFormFacePar;

        public Bravitix.LoggingDataIO.RawEchoCurve rawEchoCurve;
        public Bravitix.LoggingDataIO.StandEchoCurve timeDomainEchoCurve;

        /// <summary>
        /// Reference temperature in Celsius read from the calibration file.
        /// </summary>
        float RLoop;
        /// <summary>
        /// Number of calibration frequencies per table line; the tables hold at most 30.
        /// </summary>
        int IRLoop;
        float[] RGain;
        /// <summary>
        /// Calibration tables indexed [bank, frequency]; only bank 0 is filled.
        /// </summary>
        float[,] Freq;
        float[,] Gain;
        float[,] Dtc2;
        float[,] Dx1;
        float[,] Dx2;

        /// <summary>
        /// Raw input, NumLev * NumEcho values each, read but not changed here.
        /// </summary>
        public float[] ExRaw;
        public float[] EyRaw;
        /// <summary>
        /// Per-level conversion factor, multiplied by the parameter Conv.
        /// </summary>
        public float[] Conv;
        /// <summary>
        /// Ex/Ey hold the combined raw levels; Es/En hold the stacked values rotated by PHAS, Es
        /// along the estimated phase and En perpendicular to it.
        /// </summary>
        public float[] Ex;
        public float[] Ey;
        public float[] Es;
        public float[] En;

        /// <summary>
        /// Phase per level in degrees, in the range 0 to 360.
        /// </summary>
        public float[] PHAS;
        /// <summary>
        /// Per-level means over all echoes (MEX/MEY with sign alternation, MPEX/MPEY without it),
        /// and MES/MEN over the echo window only.
        /// </summary>
        public float[] MEX, MEY, MPEX, MPEY, MES, MEN;

        public int IdGroup;
        int NumEcho;
        public int NumLev;
        /// <summary>
        /// Inclusive 1-based echo window.
        /// </summary>
        int NoEsta, NoEend;
        int NoDatAvg, NoAverPhas;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public COSLMRTEchoFormAL()
        {
            ALocal = new int[NumEchoAverage];
            pelletoMRTEchoFormFacePar = new COSLMRTEchoFormFacePar();
            rawEchoCurve = new Bravitix.LoggingDataIO.RawEchoCurve();
            timeDomainEchoCurve = new Bravitix.LoggingDataIO.StandEchoCurve();
            // Calibration tables hold up to 10 banks of 30 frequencies; the public echo arrays are
            // left null for the caller to allocate.
            RGain = new float[10];
            Freq = new float[10, 30];
            Gain = new float[10, 30];
            Dtc2 = new float[10, 30];
            Dx1 = new float[10, 30];
            Dx2 = new float[10, 30];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void fp_Open(string FileName)
        {
            // If a reader already exists it is kept, and the new file name is ignored.
            if (StreamReaderCAL != null) return;
            StreamReaderCAL = new StreamReader(FileName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void fp_Close()
        {
            if (StreamReaderCAL == null) return;
            StreamReaderCAL.Close();
            StreamReaderCAL = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EchoFormProcessAL()
        {
            // Order matters: Phase_EchoData reads Ex/Ey from Average_EchoData, and CT_Stack_Spec
            // reads PHAS.
            Average_EchoData();
            Phase_EchoData();
            CT_Stack_Spec();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Average_EchoData()
        {
            for (int i = 0; i < this.NumLev; i++)
            {
                // Division by NumEchoAverage turns the sum over the window into a mean.
                float rconv = pelletoMRTEchoFormFacePar.Conv * Conv[i] / NumEchoAverage;

                SetLocalPArray(i);                

                for (int j = 0; j < NumEcho; j++)
                {
                    Ex[j + i * NumEcho] = 0;
                    Ey[j + i * NumEcho] = 0;
                }
                MEX[i] = 0;
                MEY[i] = 0;
                MPEX[i] = 0;
                MPEY[i] = 0;

                for (int k = 0; k < NumEchoAverage; k++)
                {
                    float fconv = rconv;
                    // Odd raw levels enter with the opposite sign, so levels 4 and 5 give (raw4 -
                    // raw5) * rconv.
                    if (ALocal[k] % 2 == 1) fconv = -rconv;

                    float ex = ExRaw[ALocal[k] * NumEcho];
                    float ey = EyRaw[ALocal[k] * NumEcho];
                    // Only the first echo of each raw level is tested. A status of zero or less
                    // clears this level's outputs, including sums already added, and stops its
                    // loop.
                    int iStatus = Bravitix.LoggingDataIO.UtilAL.DetectTwoValueStatus(ex, ey);
                    if (iStatus > 0)
                    {
                        for (int j = 0; j < NumEcho; j++)
                        {
                            Ex[j + i * NumEcho] = Ex[j + i * NumEcho] + ExRaw[j + ALocal[k] * NumEcho] * fconv;
                            Ey[j + i * NumEcho] = Ey[j + i * NumEcho] + EyRaw[j + ALocal[k] * NumEcho] * fconv;

                            MEX[i] = MEX[i] + ExRaw[j + ALocal[k] * NumEcho] * fconv / NumEcho;
                            MEY[i] = MEY[i] + EyRaw[j + ALocal[k] * NumEcho] * fconv / NumEcho;
                            // These use rconv rather than fconv, so they keep the raw sign.
                            MPEX[i] = MPEX[i] + ExRaw[j + ALocal[k] * NumEcho] * rconv / NumEcho;
                            MPEY[i] = MPEY[i] + EyRaw[j + ALocal[k] * NumEcho] * rconv / NumEcho;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < NumEcho; j++)
                        {
                            Ex[j + i * NumEcho] = 0;
                            Ey[j + i * NumEcho] = 0;
                        }
                        MEX[i] = 0;
                        MEY[i] = 0;
                        MPEX[i] = 0;
                        MPEY[i] = 0;
                        break;
                    }
                }


            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetLocalPArray(int i)
        {
            // Picks NumEchoAverage consecutive raw levels, shifted at the top and bottom to stay
            // inside 0 to NumLev-1. With 2, level 0 uses levels 0 and 1, and level 5 uses levels 4
            // and 5.
            if (i < NumEchoAverage / 2)
            {
                for (int k = 0; k < NumEchoAverage; k++)
                    ALocal[k] = k;
            }
            else if (NumLev - i < NumEchoAverage / 2)
            {
                for (int k = 0; k < NumEchoAverage; k++)
                    ALocal[k] = (NumLev - NumEchoAverage + k);
            }
            else
            {
                for (int k = 0; k < NumEchoAverage; k++)
                    ALocal[k] = (i - NumEchoAverage / 2 + k);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEchoFormPara()
        {
            // NumEcho comes from group IdGroup, so IdGroup must be set first.
            NumEcho = rawEchoCurve.NoE[IdGroup];
            NoEsta = pelletoMRTEchoFormFacePar.NoEsta;
            NoEend = pelletoMRTEchoFormFacePar.NoEend;
            if (NoEsta < 1) NoEsta = 1;
            if (NoEend > NumEcho) NoEend = NumEcho;

            // LevStk 1 gives (int)(4.1) - 1 = 3 and LevStk 2 gives 7. The +0.1 keeps truncation
            // from losing one when Pow returns slightly under an integer, and non-negative levels
            // give odd lengths.
            NoDatAvg = (int)(2.0 * System.Math.Pow(2, pelletoMRTEchoFormFacePar.LevStk) + 0.1) - 1;
            NoAverPhas = (int)(2.0 * System.Math.Pow(2, pelletoMRTEchoFormFacePar.LevPha) + 0.1) - 1;
            // Caps correspond to LevStk 2 and LevPha 4.
            if (NoDatAvg > 7) NoDatAvg = 7;
            if (NoAverPhas > 31) NoAverPhas = 31;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CT_Stack_Spec()
        {
            float[] XT = new float[NumEcho];
            float[] YT = new float[NumEcho];

            //***** STACKING OF ECHO TRAINS *****

            for (int i = 0; i < NumLev; i++)
            {
                float rconst;
                int nsum;
                for (int j = 0; j < NumEcho; j++)
                {
                    XT[j] = 0;
                    YT[j] = 0;
                }
                for (int k = 0; k < NoDatAvg; k++)
                {
                    // Window centred on i, with indices clamped to the first or last level so edge
                    // levels repeat. NoDatAvg 3 at level 0 reads levels 0, 0 and 1.
                    int indexm = i - NoDatAvg / 2 + k;
                    if (indexm < 0) indexm = 0;
                    if (indexm > NumLev - 1) indexm = NumLev - 1;
                    for (int j = 0; j < NumEcho; j++)
                    {
                        XT[j] = XT[j] + Ex[j + indexm * NumEcho] / NoDatAvg;
                        YT[j] = YT[j] + Ey[j + indexm * NumEcho] / NoDatAvg;
                    }
                }

                // Degrees to radians.
                rconst = (float)(PHAS[i] * PI / 180);

                for (int j = 0; j < NumEcho; j++)
                {
                    // Rotates by -PHAS[i]: PHAS 90 gives Es = YT and En = -XT.
                    Es[j + i * NumEcho] = (float)(XT[j] * System.Math.Cos(rconst) + YT[j] * System.Math.Sin(rconst));
                    En[j + i * NumEcho] = (float)(-XT[j] * System.Math.Sin(rconst) + YT[j] * System.Math.Cos(rconst));
                }
                MES[i] = 0;
                MEN[i] = 0;
                // Mean over echoes NoEsta through NoEend; the loop subtracts 1 because the window
                // is 1-based.
                nsum = NoEend - NoEsta + 1;
                for (int j = NoEsta - 1; j < NoEend; j++)
                {
                    MES[i] = MES[i] + Es[j + i * NumEcho] / nsum;
                    MEN[i] = MEN[i] + En[j + i * NumEcho] / nsum;
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Phase_EchoData()
        {
            float[] TX = new float[NumEcho];
            float[] TY = new float[NumEcho];

            //***** PHASE ESTIMATION *****

            for (int i = 0; i < NumLev; i++)
            {
                for (int j = 0; j < NumEcho; j++)
                {
                    TX[j] = 0;
                    TY[j] = 0;
                }
                int nsum = 0;
                int ntem;
                int ntem2;
                float summ;
                float sumx;
                ntem = NoAverPhas;
                // Near both ends the window shrinks to an odd length that fits symmetrically. With
                // NoAverPhas 3, the first and last levels use a window of 1.
                if (i < NoAverPhas / 2) ntem = 2 * i + 1;
                if (NumLev - 1 - i < NoAverPhas / 2) ntem = (NumLev - 1 - i) * 2 + 1;
                // NoAverPhas is 0 when LevPha is negative, for example (int)(1.1) - 1 = 0 for -1.
                if (ntem == 0) ntem = 1;
                for (int k = 0; k < ntem; k++)
                {
                    ntem2 = i - ntem / 2 + k;
                    if (ntem2 >= 0 && ntem2 < NumLev)
                    {
                        nsum = nsum + 1;
                        for (int j = 0; j < NumEcho; j++)
                        {
                            // Sums are not divided by the count, since atan2 depends only on the
                            // ratio of summ to sumx.
                            TX[j] = TX[j] + Ex[j + ntem2 * NumEcho];
                            TY[j] = TY[j] + Ey[j + ntem2 * NumEcho];
                        }
                    }
                }
                summ = 0;
                sumx = 0;
                for (int j = NoEsta - 1; j < NoEend; j++)
                {
                    summ = summ + TY[j];
                    sumx = sumx + TX[j];
                }
                // Atan2 yields -180 to 180 degrees; negative results are shifted by 360.
                PHAS[i] = (float)(System.Math.Atan2(summ, sumx) * 180 / PI);
                if (PHAS[i] < 0) PHAS[i] = PHAS[i] + 360;
            }
        }        

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDefalutSpectEchoGroupFlag()
        {
            this.timeDomainEchoCurve.NoG = rawEchoCurve.NoG;
            // At most 6 groups are marked; ISelect entries beyond them keep their values.
            if (this.timeDomainEchoCurve.NoG > 6) this.timeDomainEchoCurve.NoG = 6;
            for (int j = 0; j < this.timeDomainEchoCurve.NoG; j++)
            {
                rawEchoCurve.ISelect[j] = 1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTimeDomainEchoCurveParaForSpect()
        {
            // Depth range and level count come from group 0 only.
            this.timeDomainEchoCurve.topDep = rawEchoCurve.TopIndex[0];
            this.timeDomainEchoCurve.botDep = rawEchoCurve.BotIndex[0];
            this.timeDomainEchoCurve.rLev = rawEchoCurve.SpaceIndex[0];
            this.timeDomainEchoCurve.NumLev = rawEchoCurve.NumLev[0];
            this.timeDomainEchoCurve.NoG = 0;
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                if (rawEchoCurve.ISelect[i] > 0)
                {
                    // Each selected raw name needs at least 7 characters; the characters at
                    // positions 5 and 6 are appended to "T2DD".
                    this.timeDomainEchoCurve.Name[this.timeDomainEchoCurve.NoG] = "T2DD"+ rawEchoCurve.Name[i].Substring(5, 2);
                    this.timeDomainEchoCurve.NoE[this.timeDomainEchoCurve.NoG] = rawEchoCurve.NoE[i];                    
                    this.timeDomainEchoCurve.Tw[this.timeDomainEchoCurve.NoG] = rawEchoCurve.Tw[i];
                    this.timeDomainEchoCurve.Te[this.timeDomainEchoCurve.NoG] = rawEchoCurve.Te[i];                    
                    this.timeDomainEchoCurve.NoG++;
                }
                // The output holds at most 6 groups.
                if (this.timeDomainEchoCurve.NoG >= 6) break;
            }

            this.timeDomainEchoCurve.IoClay = 0;
            this.timeDomainEchoCurve.IoDiff = 0;
        }

        /// <summary>
        /// read calibration file
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetEMRTCalFactor(string CalFileName)
        {
            fp_Open(CalFileName);
            // First line skipped; later lines read in fixed order as RLoop, IRLoop, then per bank
            // RGain, Freq, Gain, Dtc2, Dx1 and Dx2.
            string str1 = StreamReaderCAL.ReadLine();
            str1 = StreamReaderCAL.ReadLine();
            string[] astr0 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Field 0 is the name and the value follows the first '='. Multi-value lines carry
            // IRLoop values, each separated by '='.
            RLoop = float.Parse(astr0[1].Trim());

            // Only bank 0 is read.
            int maxnbank = 1;
            str1 = StreamReaderCAL.ReadLine();
            string[] aStr0 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            IRLoop = int.Parse(aStr0[1].Trim());

            for (int i = 0; i < maxnbank; i++)
            {
                str1 = StreamReaderCAL.ReadLine();
                string[] astr1 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                RGain[i] = float.Parse(astr1[1].Trim());

                str1 = StreamReaderCAL.ReadLine();
                string[] str = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // IRLoop must not exceed 30, the table width.
                for (int j = 0; j < IRLoop; j++) Freq[i, j] = float.Parse(str[1 + j].Trim());

                str1 = StreamReaderCAL.ReadLine();
                string[] astr2 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < IRLoop; j++) Gain[i, j] = float.Parse(astr2[1 + j].Trim());

                str1 = StreamReaderCAL.ReadLine();
                string[] astr3 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < IRLoop; j++) Dtc2[i, j] = float.Parse(astr3[1 + j].Trim());

                str1 = StreamReaderCAL.ReadLine();
                string[] astr4 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < IRLoop; j++) Dx1[i, j] = float.Parse(astr4[1 + j].Trim());

                str1 = StreamReaderCAL.ReadLine();
                string[] astr5 = str1.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < IRLoop; j++) Dx2[i, j] = float.Parse(astr5[1 + j].Trim());

            }
            fp_Close();

            float fabfreq = 10;
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                for (int j = 0; j < IRLoop; j++)
                {
                    // Every calibration frequency within 10 of the group frequency overwrites
                    // FreqCalNo and EchoScale, so the last match wins. A group with no match keeps
                    // its earlier values. RGain 2 and Gain 4 give EchoScale 0.5.
                    if (System.Math.Abs(rawEchoCurve.Freq[i] - Freq[0, j]) < fabfreq)
                    {
                        rawEchoCurve.FreqCalNo[i] = j;
                        rawEchoCurve.EchoScale[i] = RGain[0] / Gain[0, j];

                    } 
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetTempCorrectCurve(float[] TEMP, int NumLevTempCurve, ref float[] TMCO)
        {
            // A near-zero reference is replaced by 25.
            if (System.Math.Abs(RLoop) < 0.001) RLoop = 25;

            for (int k = 0; k < NumLevTempCurve; k++)
            {
                // Readings below -50 get factor 1. Otherwise the factor is a ratio of absolute
                // temperatures: 125 with RLoop 25 gives 398.15 / 298.15, about 1.335.
                if (TEMP[k] < -50)
                    TMCO[k] = 1;
                else
                    TMCO[k] = (TEMP[k] + 273.15f) / (RLoop + 273.15f);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetReciveGainCorrectCurve(int NoGrp,float[] RLOOP, int NumLev, ref float[] RGCO)
        {            
            // Index set by GetEMRTCalFactor, which must run first for this group.
            int nFreq = rawEchoCurve.FreqCalNo[NoGrp];

            for (int k = 0; k < NumLev; k++)
            {
                // Dx1 at the matched frequency, divided by each level's RLOOP value.
                RGCO[k] = Dx1[0,nFreq] / RLOOP[k];
            }

        }

    }
}
