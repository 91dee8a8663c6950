/*
 * Turns per-level distributions over NoC T2 bins into per-level summary curves. ParanProacess
 * builds the bin values once. For each level it then looks up the depth segment's parameters and
 * scales that level's slice. From the slice it fills each output array with totals,
 * cutoff-weighted partial sums, log-mean T2 values and the two power-law formulas. GetT2Cinfo
 * writes the segment parameters into instance fields that the rest of the loop reads, so it must
 * run first for each level. After all levels are filled, every output array except T2CV is
 * smoothed across levels with a moving window.
 */
using System;


namespace TelvaNor.NMR1D_Common
{
    public class ParanAL
    {
        /// <summary>
        /// Supplies NoC and the bin layout that BuildT2Bins and ParanProacess read.
        /// </summary>
        public SpectFacePar spectFacePar = new SpectFacePar();
        /// <summary>
        /// Not created here, so it must be assigned before ParanProacess, which reads its segment
        /// lists, cutoffs, BFVMN and LevSmooth.
        /// </summary>
        public ParanFacePar paranFacePar;

        /// <summary>
        /// These per-level values are copied from the matching depth segment by GetT2Cinfo. HI is
        /// the reciprocal of that segment's HINDEX and multiplies every bin of the level.
        /// </summary>
        float HI;
        float  T2CW;
        float T2C_BFV; 
        float SBV_IFA; 
        float KSDRA; 
        float KSDRB;
        float KSDRC;
        float KTIMA;
        float KTIMB;
        float KTIMC;

        /// <summary>
        /// Bin T2 values, filled by BuildT2Bins. They ascend when T2Max exceeds T2Min or T2binStep
        /// is positive, and only the first NoC entries are used.
        /// </summary>
        float[] T2Cx = new float[200];
 
        public ParanAL()
        {
        }

        /// <summary>
        /// DISTS holds NumLev consecutive blocks of NoC values, with level LEV starting at LEV*NoC.
        /// Every output array must hold at least NumLev entries and is written in place.
        /// paranFacePar.T2CBIN needs at least seven entries.
        /// </summary>
        public void ParanProacess(float[] DISTS, 
            int  NumLev,   
            ref float[]	T2CV, 
            ref float[]	PMT,   
            ref float[]	PME,   
            ref float[]	PMF,			
            ref float[]	PMB, 
            ref float[]	PMCC, 
            ref float[]	PMCL,  
            ref float[]	SWB, 
            ref float[]	SWBF,  
            ref float[]	KSDR, 
            ref float[]	KTIM, 
            ref float[]	T2LM,	
            ref float[]	T2LMF, 
            ref float[]	T2LMB, 
            ref float[]     PMB1, 
            ref float[]     PMB2,           
            ref float[]     PMB3, 
            ref float[]     PMB4, 
            ref float[]     PMB5, 
            ref float[]     PMB6, 
            ref float[]     PMB7,        
            ref float[]     PMF1,
            ref float[]     PMF2, 
            ref float[]     PMF3, 
            ref float[]     PMF4, 
            ref float[]     PMF5, 
            ref float[]     PMF6,
            ref float[]     PMF7)
        {

            int NoC = spectFacePar.NoC;
            float BFVMN = paranFacePar.BFVMN;
            // Scratch weights reused for every cutoff. BuildBinary zeroes it first, so nothing
            // carries over between calls.
            float[] BINARY = new float[200];
            float[] DIST = new float[NoC];

            BuildT2Bins();

            for (int LEV = 0; LEV < NumLev; LEV++)
            {
                GetT2Cinfo(LEV);
                // T2CV records the segment value as read, before the range check below replaces
                // it.
                T2CV[LEV] = T2CW;

                for (int IBIN = 0; IBIN < NoC; IBIN++)
                    DIST[IBIN] = DISTS[IBIN + LEV * NoC] * HI;

                float PM = SumDist(DIST, NoC);
                PMT[LEV] = (PM);

                // A cutoff outside 0 to 1000 falls back to 33 for this level's PMB, PMF, T2LMF and
                // T2LMB.
                if ( T2CW > 1000.0 || T2CW < 0.0)
                   T2CW = 33.0f;

                // PMB is the bin total below T2CW, with the bin that straddles the cutoff counted
                // fractionally. PMF is the rest of PMT.
                BuildBinary(T2Cx, NoC, T2CW, BINARY);
                float PMBV = WeightedSum(DIST, BINARY, NoC);
                PMB[LEV] = (PMBV);
                PMF[LEV] = (PMT[LEV] - PMBV);

                // The same split at T2C_BFV: PMCC is the part between the two cutoffs, and PME is
                // what lies above T2C_BFV.
                BuildBinary(T2Cx, NoC, T2C_BFV, BINARY);
                float PMCL7 = WeightedSum(DIST, BINARY, NoC);
                PMCL[LEV] = (PMCL7);
                PMCC[LEV] = (PMBV - PMCL7);

                PME[LEV] = (PMT[LEV] - PMCL7);

                // When PMT is at most BFVMN the ratio is not computed and SWB stays 100.
                // Otherwise, for example, PMT 10 and PMB 3 give 30.
                SWB[LEV] = 100.0f;
                if (PMT[LEV] > BFVMN) SWB[LEV] = PMBV / PMT[LEV] * 100.0f;

                // Smooth weights replace the cutoff here: SBV_IFA 0.1 at a bin of 10 gives 1/(1+1)
                // = 0.5, and larger bins weigh less.
                for (int IBIN = 0; IBIN < NoC; IBIN++)
                    BINARY[IBIN] = 1.0f / (SBV_IFA * T2Cx[IBIN] + 1.0f);

                float PMBVF = WeightedSum(DIST, BINARY, NoC);
                SWBF[LEV] = 100.0f;
                if (PMT[LEV] > BFVMN) SWBF[LEV] = PMBVF / PMT[LEV] * 100.0f;    //SWBF

                float T2S = T2Cx[0];
                float T2E = T2Cx[NoC - 1];
                // Log-mean T2 is taken three ways: over all bins, over bins from T2CW upward, and
                // over bins below T2CW.
                T2LM[LEV] = (CalcT2LM(DIST, T2Cx, NoC, T2S, T2E));

                T2S = T2CW;
                T2E = T2Cx[NoC - 1];
                T2LMF[LEV] = (CalcT2LM(DIST, T2Cx, NoC, T2S, T2E));

                T2S = T2Cx[0];
                T2E = T2CW;
                T2LMB[LEV] = (CalcT2LM(DIST, T2Cx, NoC, T2S, T2E));

                KSDR[LEV] = (CalcKSDR(KSDRA, KSDRB, KSDRC, T2LM[LEV], PME[LEV]));
                // PMCC is raised to at least BFVMN before it divides PMF in CalcKTIM, so with a
                // positive BFVMN the ratio never divides by zero or a negative value.
                float PMCC1 = 0;
                PMCC1 = PMCC[LEV];
                if (PMCC1 < BFVMN) PMCC1 = BFVMN;
                KTIM[LEV] = (CalcKTIM(KTIMA, KTIMB, KTIMC, PME[LEV], PMF[LEV], PMCC1));

                // Seven more cutoffs from T2CBIN, each split the same way as PMB and PMF.
                float T2CBIN0 = paranFacePar.T2CBIN[0];
                BuildBinary(T2Cx, NoC, T2CBIN0, BINARY);
                PMB1[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF1[LEV] = (PMT[LEV] - PMB1[LEV]);

                float T2CBIN1 = paranFacePar.T2CBIN[1];
                BuildBinary(T2Cx, NoC, T2CBIN1, BINARY);
                PMB2[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF2[LEV] = (PMT[LEV] - PMB2[LEV]);

                float T2CBIN2 = paranFacePar.T2CBIN[2];
                BuildBinary(T2Cx, NoC, T2CBIN2, BINARY);
                PMB3[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF3[LEV] = (PMT[LEV] - PMB3[LEV]);

                float T2CBIN3 = paranFacePar.T2CBIN[3];
                BuildBinary(T2Cx, NoC, T2CBIN3, BINARY);
                PMB4[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF4[LEV] = (PMT[LEV] - PMB4[LEV]);

                float T2CBIN4 = paranFacePar.T2CBIN[4];
                BuildBinary(T2Cx, NoC, T2CBIN4, BINARY);
                PMB5[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF5[LEV] = (PMT[LEV] - PMB5[LEV]);

                float T2CBIN5 = paranFacePar.T2CBIN[5];
                BuildBinary(T2Cx, NoC, T2CBIN5, BINARY);
                PMB6[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF6[LEV] = (PMT[LEV] - PMB6[LEV]);

                float T2CBIN6 = paranFacePar.T2CBIN[6];
                BuildBinary(T2Cx, NoC, T2CBIN6, BINARY);
                PMB7[LEV] = (WeightedSum(DIST, BINARY, NoC));
                PMF7[LEV] = (PMT[LEV] - PMB7[LEV]);

            }

            // Smoothing runs only after every level is computed, so the per-level differences
            // above use raw values. Because the average is linear, PMF still equals PMT minus PMB
            // after smoothing, up to rounding. SWB and the other ratios are averaged as ratios.
            int KSIZE = paranFacePar.LevSmooth;

            SmoothLevels(ref PMT, KSIZE, NumLev);
            SmoothLevels(ref PME, KSIZE, NumLev);
            SmoothLevels(ref PMF, KSIZE, NumLev);

            SmoothLevels(ref PMB, KSIZE, NumLev);
            SmoothLevels(ref PMCC, KSIZE, NumLev);
            SmoothLevels(ref PMCL, KSIZE, NumLev);
            SmoothLevels(ref SWB, KSIZE, NumLev);
            SmoothLevels(ref SWBF, KSIZE, NumLev);

            SmoothLevels(ref KSDR, KSIZE, NumLev);
            SmoothLevels(ref KTIM, KSIZE, NumLev);

            SmoothLevels(ref T2LM, KSIZE, NumLev);
            SmoothLevels(ref T2LMF, KSIZE, NumLev);
            SmoothLevels(ref T2LMB, KSIZE, NumLev);

            SmoothLevels(ref PMB1, KSIZE, NumLev);
            SmoothLevels(ref PMB2, KSIZE, NumLev);
            SmoothLevels(ref PMB3, KSIZE, NumLev);
            SmoothLevels(ref PMB4, KSIZE, NumLev);
            SmoothLevels(ref PMB5, KSIZE, NumLev);
            SmoothLevels(ref PMB6, KSIZE, NumLev);
            SmoothLevels(ref PMB7, KSIZE, NumLev);

            SmoothLevels(ref PMF1, KSIZE, NumLev);
            SmoothLevels(ref PMF2, KSIZE, NumLev);
            SmoothLevels(ref PMF3, KSIZE, NumLev);
            SmoothLevels(ref PMF4, KSIZE, NumLev);
            SmoothLevels(ref PMF5, KSIZE, NumLev);
            SmoothLevels(ref PMF6, KSIZE, NumLev);
            SmoothLevels(ref PMF7, KSIZE, NumLev);
        }

        void GetT2Cinfo(int LEV)
        {
            // The level's depth is TopDepProc plus LEV steps of RlevWell. The first segment whose
            // range [TopDepSeg, BotDepSeg) contains it wins, and a depth in no segment uses
            // segment 0. All segment lists must be parallel and hold at least one entry.
            int nMember = paranFacePar.HINDEX.Count;
            float DEPTH = paranFacePar.TopDepProc + LEV * paranFacePar.RlevWell;
            int ICOS = 0;
            for (int Num = 0; Num < nMember; Num++ )
            {
                if (DEPTH >= paranFacePar.TopDepSeg[Num] && DEPTH < paranFacePar.BotDepSeg[Num])
                {
                    ICOS = Num;
                    break;
                }
            }
            HI = 1.0f / paranFacePar.HINDEX[ICOS];
            T2CW = paranFacePar.T2C[ICOS];
            T2C_BFV = paranFacePar.T2CC[ICOS];
            SBV_IFA  = paranFacePar.SBVIFA[ICOS];
            KSDRA = paranFacePar.KSDRA[ICOS];
            KSDRB = paranFacePar.KSDRB[ICOS];
            KSDRC = paranFacePar.KSDRC[ICOS];
            KTIMA = paranFacePar.KTIMA[ICOS];
            KTIMB = paranFacePar.KTIMB[ICOS];
            KTIMC = paranFacePar.KTIMC[ICOS];

        }

        void BuildT2Bins()
        {
            // ModeT2 0 spaces NoC bins evenly in log10 from T2Min to T2Max. For example, T2Min
            // 0.3, T2Max 3000 and NoC 5 give 0.3, 3, 30, 300, 3000.
            if (spectFacePar.ModeT2 == 0)
            {
                float ax = (float)Math.Log10(spectFacePar.T2Max / spectFacePar.T2Min) / (spectFacePar.NoC - 1);
                for (int i = 0; i < spectFacePar.NoC; i++)
                     T2Cx[i] = (float)(spectFacePar.T2Min * Math.Pow(10,i * ax));	   //Variable Intervals
            }
            else
            {
                // Any other mode uses powers of two, starting at 2^T2BinMin and stepping the
                // exponent by T2binStep.
                for (int i = 0; i < spectFacePar.NoC; i++)
                    T2Cx[i] = (float)Math.Pow(2,(spectFacePar.T2BinMin + spectFacePar.T2binStep * i));
            }
        }

        /// <summary>
        /// Plain total of the first NoC values.
        /// </summary>
        float SumDist(float[] X,
           int NoC)
        {

            int i;
            float SUM;

            SUM = 0.0f;
            for (i = 0; i < NoC; i++)
            {
                SUM += X[i];
            }
            return SUM;
        }

        /// <summary>
        /// Sets BINARY to 1 for every bin below T2C, up to the first bin at or above it, and to 0
        /// afterwards. That first bin gets a fraction by log interpolation between it and its lower
        /// neighbour. Bins must ascend.
        /// </summary>
        void BuildBinary(float[] X, int  NoC, float T2C,
            float[] BINARY)
        {
            int i;

            for (i = 0; i < NoC; i++)
            {
                BINARY[i] = 0.0f;
            }

            for (i = 0; i < NoC; i++)
            {
                if (X[i] < T2C)
                    BINARY[i] = 1.0f;
                else
                    break;
            }

            // If the first bin already reaches T2C, all weights stay 0. If no bin does, all are 1
            // and there is no crossing bin.
            if (i == 0) return;
            if (i >= NoC) return;

            int N = i - 1;
            // Example: bins 10 and 100 with T2C 33 give ln(3.3)/ln(10) ≈ 0.52 for the bin at 100.
            BINARY[N + 1] = (float)(Math.Log(T2C / X[N]) / Math.Log(X[N + 1] / X[N]));
        }

        /// <summary>
        /// Dot product of weights and values over NoC bins.
        /// </summary>
        float WeightedSum(float[] DIST,
           float[] BINARY,
           int NoC)
        {
            int i;
            float SUM;

            SUM = 0.0f;
            for (i = 0; i < NoC; i++)
            {
                SUM += BINARY[i] * DIST[i];
            }
            return SUM;
        }

        /// <summary>
        /// Returns exp of the DIST-weighted mean of ln T2 over bins in [min − 0.01, max + 0.01),
        /// which is a weighted geometric mean. Equal weight at 10 and 1000 gives 100. When the
        /// total weight in range is 0.001 or less, it returns the lower bound.
        /// </summary>
        float CalcT2LM(float[] DIST, float[]  T2C, int  NoC,
            float T2SCAN_T2MIN, float T2SCAN_T2MAX)
        {
            int i;
            float ZERO = 0.001f;

            float SUM  = 0.0f;
            float SUMW = 0.0f;

            for (i = 0; i < NoC; i++)
            {
                if (T2C[i] >= (T2SCAN_T2MIN - 0.01) && T2C[i] < (T2SCAN_T2MAX + 0.01))
                {
                    SUMW += DIST[i];
                    SUM = (float)(SUM + DIST[i] * Math.Log(T2C[i]));
                }
            }

            float T2MAV;
            if (SUMW > ZERO)
                T2MAV = (float)(Math.Exp(SUM / SUMW));
            else
                T2MAV = T2SCAN_T2MIN;

            return T2MAV;
        }

        /// <summary>
        /// Returns the DIST-weighted spread of ln T2 about ln T2LM, divided by PMT and
        /// square-rooted. PMT below 0.05 returns OPTION_HPET5 instead.
        /// </summary>
        float CalcT2SD(float[] DIST,float[] T2C,int  NoC,float PMT,float T2LM,float OPTION_HPET5)
        {
            int i;
            float PMTMINT = 0.05f;			//Threshold for PMT
            float SD = 0.0f;

            for (i = 0; i < NoC; i++)
            {
                SD = (float)(SD + DIST[i] * (Math.Log(T2C[i]) - Math.Log(T2LM)) * (Math.Log(T2C[i]) - Math.Log(T2LM)));
            }

            if (PMT < PMTMINT) SD = OPTION_HPET5;
            else SD = (float)Math.Sqrt(SD / PMT);

            return SD;
 
        }

        /// <summary>
        /// Returns KSDRA * (Q/100)^KSDRB * T2LM^KSDRC, clamped to [0.001, 100000]; Q below 0.05
        /// gives 0.001. Example: A 4, B 4, C 2, Q 20 and T2LM 100 give 4 * 0.0016 * 10000 = 64. The
        /// caller passes PME as Q.
        /// </summary>
        float CalcKSDR(float KSDRA, float KSDRB,float KSDRC, float T2LM, float Q)
        {
            //KSDRA          //A CONSTANT
            //KSDRB          //COEFFICIENT FOR Q
            //KSDRC          //COEFFICIENT FOR T2LM
            //T2LM,Q         //CALCULATED PARAMETERS
            float PMTMINK = 0.05f;
            float  ZERO2K = 0.001f;
            float  PermMax = 100000.0f;

            float KSDR = 0;
            if (Q < PMTMINK)
                KSDR = ZERO2K;
            else
            {
                KSDR = (float)(KSDRA * Math.Pow(Q / 100, KSDRB) * Math.Pow(T2LM, KSDRC));
                if (KSDR > PermMax) KSDR = PermMax;
                if (KSDR < ZERO2K) KSDR = ZERO2K;
            }

            return KSDR;

        }

        /// <summary>
        /// Evaluates the formula in the comment below, with Q taken from PME and PMCC already
        /// raised to BFVMN by the caller. It uses the same 0.05 threshold and [0.001, 100000] clamp
        /// as CalcKSDR.
        /// </summary>
        float CalcKTIM(float KTIMA, float KTIMB,float KTIMC, float Q, float PMF,float PMCC)
        {

            //KTIM=KTIMA*10000*(Q/100)**KTIMB*(PMF/PMCC)**KTIMC;
            //KTIMA          //A CONSTANT
            //KTIMB          //COEFFICIENT FOR Q
            //KTIMC          //COEFFICIENT FOR PMF/PMCC
            //Q,PMF          //CALCULATED PARAMETERS
            float PMTMINK = 0.05f;
            float ZERO2K = 0.001f;
            float PermMax = 100000.0f;

            float KTIM = 0.0f;
            if (Q < PMTMINK)
                KTIM = ZERO2K;
            else
            {
                KTIM = (float)(KTIMA * 10000.0f * Math.Pow((Q / 100), KTIMB) * Math.Pow((PMF / PMCC), KTIMC));
                if (KTIM > PermMax) KTIM = PermMax;
                if (KTIM < ZERO2K) KTIM = ZERO2K;
            }
            
            return KTIM;
        }

        /// <summary>
        /// Moving average over KSIZE neighbours, with KSIZE clamped to 1..15; NoC here is the
        /// number of levels. Indices past either end repeat the end value, so edge windows keep
        /// their full size.
        /// </summary>
        void SmoothLevels(ref  float[] X, int KSIZE,int  NoC)
        {
	        int   i,k,IC;
	        float SUM;

            if (KSIZE < 1 ) KSIZE = 1;
            if (KSIZE > 15) KSIZE = 15;

            float[] BINARY = new float[NoC];

            // The window runs for KSIZE entries from i − KSIZE/2. It is centred for odd sizes and
            // has one extra entry on the low side for even ones. With KSIZE 3 and X = 3, 6, 9,
            // level 0 averages 3, 3, 6 to 4.
            IC = KSIZE / 2;
	        for (i=0; i<NoC; i++)
	        {
		        SUM = 0.0f;
                for (k = 0; k < KSIZE; k++)
                {
                    int IX = i - IC + k;
                    if (IX < 0) IX = 0;
                    if (IX > NoC - 1) IX=NoC-1;
                    SUM += X[ IX] / KSIZE;
                }
		        // Results go to a separate buffer so that later levels average unsmoothed inputs;
		        // they are then copied back.
		        BINARY[i] = SUM;	
	        }

	        for (i=0; i<NoC; i++)
	        {
		        X[i] = BINARY[i];
	        }


        }

    }
}
