/*
 * Turns NMR input curves into 37 output curves, one sample at a time. For each sample it reads two
 * scalar values and a block of T2 amplitudes, and builds a T2 grid. It then finds valleys in the
 * amplitude curve, reweights and resamples the distribution onto a fixed log grid from 0.001 to
 * 100, and runs cumulative statistics over the result. GetData and either GetParameter or
 * defaultPara must run before Execute, which reads the stored arrays and coefficients through
 * shared fields. Execute fills cdataoutput through the private helpers, smooths selected curves
 * across samples, and publishes names, units, point counts and data through the public output
 * fields.
 */
using System;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Structure 1D-NMR data analysis program
    /// </summary>
    public class PorStructure
    {
        #region "變數宣告"

        //輸入的曲線名稱
        private string[] cun_NMR = null;
        //輸入曲線的維度
        private int[] Dim_NMR = null;
        //輸入曲線的點數
        private int[] Num_NMR = null;
        //輸入的資料
        private float[][] cdata_NMR = null;

        //模式 0-Log 1-Exponential 2-ITD
        private int ModeT2;
        //分析個數
        private int NoC;
        //最小值
        private float T2BinMin;
        //變動值
        private float T2binStep;
        //C1
        private float Por_C1;
        //C11
        private float Por_C11;
        //C12
        private float Por_C12;
        //C2
        private float Por_C2;
        //C3
        private float Por_C3;
        //C4
        private float Por_C4;
        //C5
        private float Por_C5;
        //C6
        private float Por_C6;
        //C7
        private float Por_C7;
        //D11
        private float Por_D11;
        //D12
        private float Por_D12;
        //D21
        private float Por_D21;
        //D22
        private float Por_D22;
        //無效分界
        private float DefineT2;
        //截止半徑
        private float Rmin;
        //最小時間
        private float MinT2;
        //最大時間
        private float MaxT2;
        //平滑點數
        public int smooth;
        /// <summary>
        /// In Execute, samples whose curve-0 value d is at or below Min_Por get 0.01 in place of
        /// every derived value.
        /// </summary>
        public float Min_Por;
        /// <summary>
        /// PP1 to PP4 are the ascending T2 bounds of the three ranges whose amplitude sums give
        /// outputs 33 to 36.
        /// </summary>
        public int PP1;
        public int PP2;
        public int PP3;
        public int PP4;

        //輸出名稱
        public string[] outputcurvenamelist = null;
        //輸出單位
        public string[] outputcurveunit = null;
        //輸出曲線的點數
        public int[] outputcurvedimlist = null;
        //輸出的資料
        public float[][] outputcurvedata = null;
        //輸出的資料數
        public int outputcurvenumle;

        //宣告輸出曲線的結構點數 
        private int[] DimOutput;
        //儲存結果的結構點數 
        private int number;
        //宣告儲存結果的結構
        private float[][] cdataoutput;
        //輸出曲線數
        private int n_c;

        #endregion

        /// <summary>
        /// Allocates the 37 output slots; n_c is the count Execute uses when it sizes each output
        /// array, and Execute writes DimOutput indices up to 36 directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PorStructure()
        {
            DimOutput = new int[37];
            cdataoutput = new float[37][];
            n_c = 37;
        }

        /// <summary>
        /// 獲取值
        /// </summary>
        /// <param name="ICurveName"></param>
        /// <param name="INumle"></param>
        /// <param name="IDim"></param>
        /// <param name="IcurveData"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetData(string[] ICurveName, int[] INumle, int[] IDim, float[][] IcurveData)
        {
            // Stores the caller's array references without copying them. Execute reads data index
            // 0 and 1 as one value per sample, and index 2 as tate amplitudes per sample laid back
            // to back. It uses the names array only for its length when it takes the smallest
            // point count.
            cun_NMR = ICurveName;
            Num_NMR = INumle;
            Dim_NMR = IDim;
            cdata_NMR = IcurveData;
        }

        /// <summary>
        /// 設置值
        /// </summary>
        /// <param name="ModeT2"></param>
        /// <param name="NoC"></param>
        /// <param name="T2BinMin"></param>
        /// <param name="T2binStep"></param>
        /// <param name="C1"></param>
        /// <param name="C11"></param>
        /// <param name="C12"></param>
        /// <param name="C2"></param>
        /// <param name="C3"></param>
        /// <param name="C4"></param>
        /// <param name="C5"></param>
        /// <param name="C6"></param>
        /// <param name="C7"></param>
        /// <param name="D11"></param>
        /// <param name="D12"></param>
        /// <param name="D21"></param>
        /// <param name="D22"></param>
        /// <param name="rmin"></param>
        /// <param name="tmmn"></param>
        /// <param name="tmmx"></param>
        /// <param name="smooth"></param>
        /// <param name="Min_Por"></param>
        /// <param name="PP1"></param>
        /// <param name="PP2"></param>
        /// <param name="PP3"></param>
        /// <param name="PP4"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetParameter(int ModeT2, int NoC, float T2BinMin, float T2binStep, float C1, float C11, float C12, float C2, float C3, float C4, float C5, float C6, float C7, float D11, float D12, float D21, float D22, float rmin, float tmmn, float tmmx, int smooth, float Min_Por, int PP1, int PP2, int PP3, int PP4)
        {
            // Each argument replaces the matching field. tmmn and tmmx bound the log-mode T2 grid
            // and are the targets of the start and end bin search, and rmin sets the BVI limit
            // 0.735/rmin.
            this.ModeT2 = ModeT2;
            this.NoC = NoC;
            this.T2BinMin = T2BinMin;
            this.T2binStep = T2binStep;
            Por_C1 = C1;
            Por_C11 = C11;
            Por_C12 = C12;
            Por_C2 = C2;
            Por_C3 = C3;
            Por_C4 = C4;
            Por_C5 = C5;
            Por_C6 = C6;
            Por_C7 = C7;
            Por_D11 = D11;
            Por_D12 = D12;
            Por_D22 = D22;
            Por_D21 = D21;
            Rmin = rmin;
            MinT2 = tmmn;
            MaxT2 = tmmx;
            this.smooth = smooth;
            this.Min_Por = Min_Por;
            this.PP1 = PP1;
            this.PP2 = PP2;
            this.PP3 = PP3;
            this.PP4 = PP4;
        }

        /// <summary>
        /// 設定預設參數
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void defaultPara()
        {
            // Entries are assigned by position: 0–8 are the C coefficients, 9–12 the D
            // coefficients, then DefineT2, Rmin, MinT2 and MaxT2, so reordering the array shifts
            // every coefficient.
            float[] para = new float[] { 0.33f, -26.517f, 144.23f, 3f, 1f, 1f, 0.33f, 0f, 0f, -4.0715f, 24.866f, 3.9198f, 14.746f, 0.125f, 0.01f, 0.3f, 3000f };
            Por_C1 = para[0];
            Por_C11 = para[1];
            Por_C12 = para[2];
            Por_C2 = para[3];
            Por_C3 = para[4];
            Por_C4 = para[5];
            Por_C5 = para[6];
            Por_C6 = para[7];
            Por_C7 = para[8];
            Por_D11 = para[9];
            Por_D12 = para[10];
            Por_D21 = para[11];
            Por_D22 = para[12];
            DefineT2 = para[13];
            Rmin = para[14];
            MinT2 = para[15];
            MaxT2 = para[16];
            // A value of 3 gives a centred three-point moving average in Smooth.
            smooth = 3;
            // Only exponential mode uses these; T2[j] = 2^(0.25 + 1.414·j), so T2[0] ≈ 1.19.
            T2BinMin = (float)Math.Pow(2, -2);
            T2binStep = (float)Math.Pow(2, 0.5);
            // The default is log spacing with 30 bins; with MinT2 0.3 and MaxT2 3000, each bin is
            // 10^(4/29) ≈ 1.374 times the one before.
            NoC = 30;
            ModeT2 = 0;
            Min_Por = 1;
            // The defaults split T2 into (0,16], (16,100] and (100,10000] for the HisTnd outputs.
            PP1 = 0;
            PP2 = 16;
            PP3 = 100;
            PP4 = 10000;
        }

        /// <summary>
        /// 累加分布統計計算
        /// </summary>
        /// <param name="vsum"></param>
        /// <param name="DT2"></param>
        /// <param name="DT2Sum"></param>
        /// <param name="MD95"></param>
        /// <param name="Mean"></param>
        /// <param name="Output"></param>
        /// <param name="number"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcStatistics(float[] vsum, float[] DT2, float[] DT2Sum, float MD95, float Mean, float[] Output, int number)
        {
            // Fills Output[0..12] from a curve DT2 sampled on the ascending grid vsum. It finds
            // where DT2 crosses 50 and where it first rises by at least 0.8 in one step, and takes
            // DT2Step-weighted means, spread and skew of 0.735/vsum above that cut. It adds a
            // sorting ratio from four percentile levels and two ratios built from MD95 and Mean.
            float[] Radius = new float[number];
            float[] DT2Step = new float[number];
            float T2_50 = 0f;
            float T2_Cut = 0f;
            float Step = 0.8f;
            int k;

            // DT2Step[j] is the rise to the next point. The last entry stays 0, so the final point
            // adds nothing to the weighted sums, and StepSum equals DT2[last] − DT2[0].
            for (int j = 0; j < number - 1; j++) DT2Step[j] = DT2[j + 1] - DT2[j];

            k = 0;
            // If the curve never exceeds 50, T2_50 is set to 100.
            if (DT2[number - 1] <= 50f)
            {
                T2_50 = 100f;
            }
            else
            {
                // Interpolates log10(vsum) linearly against DT2 at the first interval crossing 50.
                // Example: DT2 going 40→60 while vsum goes 1→10 gives log10 = 10·1/20 = 0.5, so
                // T2_50 ≈ 3.16.
                for (int j = 0; j < number - 1; j++)
                {
                    if (DT2[j] <= 50f && DT2[j + 1] > 50f)
                    {
                        T2_50 = (float)((50f - DT2[j]) * (Math.Log10(vsum[j + 1]) - Math.Log10(vsum[j])) / (DT2[j + 1] - DT2[j]) + Math.Log10(vsum[j]));
                        T2_50 = (float)Math.Pow(10, T2_50);
                        break;
                    }
                    // This test runs on every pass. When the last pair straddles 50, it fires at
                    // the first j whose own pair does not cross, so the result is 100 unless pair
                    // 0 already crossed.
                    if (DT2[number - 2] < 50f && DT2[number - 1] > 50f)
                    {
                        T2_50 = 100f;
                        break;
                    }
                }
            }
            // Output[0] is T2_50 and Output[1] is 0.723 divided by it. If the curve exceeds 50
            // without any crossing interval, T2_50 is still 0 and the float division gives
            // infinity.
            Output[k] = T2_50;
            k++;
            Output[k] = 0.723f / T2_50;
            k++;

            bool found = false;
            // At the first interval whose DT2 rise is at least Step, the exponent is
            // log10(vsum[j]) plus 0.8 times that interval's log10 slope per unit of DT2.
            for (int j = 0; j < number - 1; j++)
            {
                if (DT2[j + 1] - DT2[j] >= Step)
                {
                    Output[k] = (float)(Step * (Math.Log10(vsum[j + 1]) - Math.Log10(vsum[j])) / (DT2[j + 1] - DT2[j]) + Math.Log10(vsum[j]));
                    Output[k] = (float)Math.Pow(10, Output[k]);
                    T2_Cut = Output[k];
                    found = true;
                    break;
                }
            }
            if (!found && DT2[number - 1] - DT2[number - 2] >= Step)
            {
                Output[k] = 100f;
                T2_Cut = 100f;
            }
            // When no interval qualified, Output[2] falls back to 100, but T2_Cut stays 0, so the
            // radius filter below keeps every point.
            if (Output[k] == 0f) Output[k] = 100f;
            k++;
            // Output[3] = 0.735 / Output[2]; a cut of 7.35 gives a CutRadius of 0.1.
            Output[k] = 0.735f / Output[k - 1];
            float CutRadius = Output[k];
            k++;

            // Grid points at or above T2_Cut get radius 0.735/vsum and the rest get 0, so only
            // those points shape the means and moments.
            for (int j = 0; j < number; j++)
            {
                if (vsum[j] >= T2_Cut) Radius[j] = 0.735f / vsum[j];
                else Radius[j] = 0f;
            }

            // The four Phi values come from DT2 levels 5, 25, 75 and 95, and they feed only the
            // sorting coefficient.
            float Phi5 = CalcPhi(vsum, DT2, 5, number);
            float Phi25 = CalcPhi(vsum, DT2, 25, number);
            float Phi75 = CalcPhi(vsum, DT2, 75, number);
            float Phi95 = CalcPhi(vsum, DT2, 95, number);

            //平均值
            float WeightSum = 0f;
            float StepSum = 0f;
            // Both sums use the same weights, so Output[4] is the DT2Step-weighted mean radius.
            for (int j = 0; j < number; j++)
            {
                WeightSum += Radius[j] * DT2Step[j];
                StepSum += DT2Step[j];
            }
            // The raise of the last DT2 to at least 22 happens after StepSum is taken, so it only
            // changes the skewness denominator; it writes into the caller's array.
            if (DT2[number - 1] <= 22f) DT2[number - 1] = 22f;
            // A flat DT2 makes StepSum 0 and this float division non-finite.
            Output[k] = WeightSum / StepSum;
            float MeanRadius = Output[k];
            // The 0.001 floor guards the later divisions and powers, while Output keeps the
            // unfloored value.
            if (MeanRadius <= 0.001) MeanRadius = 0.001f;
            k++;

            // This is the same weighted sum divided by a fixed 100 instead of StepSum, so it
            // equals Output[4] when DT2 rises from 0 to 100.
            float Sum2 = 0f;
            for (int j = 0; j < number; j++) Sum2 += Radius[j] * DT2Step[j];
            Output[k] = Sum2 / 100f;
            float MeanRadius2 = Output[k];
            if (MeanRadius2 <= 0.001) MeanRadius2 = 0.001f;
            k++;

            //標準差
            float Variance = 0f;
            // Spread around MeanRadius2 with DT2Step weights over a fixed total of 100, then
            // square-rooted into Output[6].
            for (int j = 0; j < number; j++) Variance += DT2Step[j] * (float)Math.Pow(Radius[j] - MeanRadius2, 2);
            Output[k] = (float)Math.Sqrt(Variance / 100d);
            float StdDev = Output[k];
            k++;

            //變異係數
            Output[k] = StdDev / MeanRadius2;
            // Output[7] divides by the floored MeanRadius2.
            float VarCoef = Output[k];
            k++;

            //偏度
            float Skew = 0f;
            // Skewness is centred on MeanRadius rather than MeanRadius2 and divided by DT2[last]
            // times StdDev cubed, so a zero StdDev makes it non-finite.
            for (int j = 0; j < number; j++) Skew += DT2Step[j] * (float)Math.Pow(Radius[j] - MeanRadius, 3);
            Output[k] = Skew / (DT2[number - 1] * (float)Math.Pow(StdDev, 3));
            k++;

            //分選係數
            Output[k] = (Phi95 - Phi5) / (2.44f * (Phi75 - Phi25));
            k++;

            // Output[9] above is (Phi95 − Phi5)/(2.44·(Phi75 − Phi25)); Output[10] compares
            // MeanRadius2 with the cut radius.
            Output[k] = MeanRadius2 / CutRadius;
            k++;

            // Output[11] is MD95·MeanRadius²/(0.8·Mean), or 0 when Mean ≤ 0; Execute passes e,
            // already floored at 0.01. Example: MD95 10, MeanRadius 2 and Mean 1 give 10·4/0.8 =
            // 50.
            if (Mean <= 0f) Output[k] = 0f;
            else Output[k] = (float)(MD95 * Math.Pow(MeanRadius, 2) / (0.8 * Mean));
            k++;

            // Since k was already advanced, Output[k−1] is the value just written, and Output[12]
            // is 1 divided by VarCoef times it.
            if (Mean <= 0f) Output[k] = 0f;
            else Output[k] = 1f / (VarCoef * Output[k - 1]);
        }

        /// <summary>
        /// 百分位Phi值
        /// </summary>
        /// <param name="vsum"></param>
        /// <param name="DT2"></param>
        /// <param name="level"></param>
        /// <param name="number"></param>
        private float CalcPhi(float[] vsum, float[] DT2, double level, int number)
        {
            // Interpolates log10(vsum) where DT2 crosses level, then converts the value to
            // log2(value/1.47). The loop does not stop, so the last crossing wins, and 0 is
            // returned when DT2 never crosses. Example: an interpolated 2.94 gives
            // −log10(0.5)/log10(2) = 1.
            float Phi = 0f;
            for (int j = 0; j < number - 1; j++)
            {
                if (DT2[j] <= level && DT2[j + 1] > level)
                {
                    Phi = (float)((level - DT2[j]) * (Math.Log10(vsum[j + 1]) - Math.Log10(vsum[j])) / (DT2[j + 1] - DT2[j]) + Math.Log10(vsum[j]));
                    Phi = (float)Math.Pow(10, Phi);
                    Phi = (float)(-Math.Log10(1.47 / Phi) / Math.Log10(2));
                }
            }
            return Phi;
        }

        /// <summary>
        /// 特徵線起始終止位置搜尋
        /// </summary>
        /// <param name="T2amp"></param>
        /// <param name="T2"></param>
        /// <param name="EndBin"></param>
        /// <param name="StartBin"></param>
        /// <param name="Partition"></param>
        /// <param name="number"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SearchPeaks(float[] T2amp, float[] T2, int EndBin, int StartBin, float[] Partition, int number)
        {
            // Scans T2amp three points at a time and counts peaks and valleys from sign changes of
            // slope, percentage slope rates and runs of zeros. Partition returns the first three
            // valleys: slots 0–2 hold each valley's running number (0 if absent) and slots 3–5 its
            // T2. The counting arrays are 1-based with slot 0 left at 0 and hold at least 10
            // entries.
            float[] PeakNo = new float[Math.Max(10, number + 1)];
            float[] ValleyNo = new float[Math.Max(10, number + 1)];
            float[] ValleyT2 = new float[Math.Max(10, number + 1)];
            float Threshold = 0f;
            float Slope = 0f;
            float LastSlope = 0f;
            float NextSlope = 0f;
            int PeakCount = 0;
            int ValleyCount = 0;
            int PeakPos = 0;
            int LastPeakPos = 0;
            int ValleyPos = 0;
            int LastValleyPos = 0;
            float FirstPeak = 0f;
            int Gap = 0;
            float Rate1 = 0f;
            float Rate2 = 0f;

            // Each pass reads T2amp[j], [j+1] and [j+2]; the bound EndBin − 2 keeps j + 2 below
            // EndBin.
            for (int j = StartBin; j < EndBin - 2; j++)
            {
                // With Threshold 0 this branch needs three positive points. Afterwards LastSlope
                // is the step into j, Slope the step j→j+1 and NextSlope the step j+1→j+2.
                if (T2amp[j] > Threshold && T2amp[j + 1] > Threshold && T2amp[j + 2] > Threshold)
                {
                    LastSlope = Slope;
                    Slope = T2amp[j + 1] - T2amp[j];
                    NextSlope = T2amp[j + 2] - T2amp[j + 1];
                }
                else if (T2amp[j] == 0f && T2amp[j + 1] > 0f && T2amp[j + 2] > 0f)
                {
                    Slope = 0f;
                    continue;
                }
                else if (T2amp[j] > 0f && T2amp[j + 1] == 0f && T2amp[j + 2] > 0f)
                {
                    Slope = 0f;
                    Gap = 1;
                }
                else if (j >= 2 && T2amp[j] > 0f && T2amp[j + 1] == 0f && T2amp[j + 2] == 0f && T2amp[j - 1] != 0f && T2amp[j - 2] != 0f)
                {
                    int NextPos = 0;
                    for (int k = j + 1; k < number; k++)
                    {
                        if (T2amp[k] >= 0.005)
                        {
                            NextPos = k;
                            break;
                        }
                    }
                    // If no later point reaches 0.005, this pass is skipped.
                    if (NextPos == 0) continue;
                    ValleyPos = (j + 1 + NextPos) / 2;
                    LastValleyPos = ValleyPos;
                    if (!(ValleyPos > number * 3 / 4))
                    {
                        ValleyCount++;
                        ValleyNo[ValleyCount] = ValleyCount;
                        ValleyT2[ValleyCount] = T2[ValleyPos];
                        // A valley stays only while valleys outnumber peaks by at most one;
                        // otherwise it is withdrawn and its T2 cleared.
                        if (ValleyCount - PeakCount > 1)
                        {
                            ValleyCount--;
                            ValleyT2[ValleyCount + 1] = 0f;
                            ValleyPos = LastValleyPos;
                        }
                    }
                }
                else
                {
                    // Any other mix of zero and nonzero points resets Slope and skips the rate and
                    // classification steps.
                    Slope = 0f;
                    continue;
                }

                // Rate1 and Rate2 are the two steps as percentages of the smaller neighbouring
                // amplitude; when not recomputed they keep their last values. Example: 0.10 → 0.11
                // gives Rate1 = 100·0.01/0.10 = 10.
                if (T2amp[j] != 0f && T2amp[j + 1] != 0f && T2amp[j + 2] != 0f && Gap == 0)
                {
                    Rate1 = 100f * Math.Abs(Slope) / Math.Min(Math.Abs(T2amp[j]), Math.Abs(T2amp[j + 1]));
                    Rate2 = 100f * Math.Abs(NextSlope) / Math.Min(Math.Abs(T2amp[j + 1]), Math.Abs(T2amp[j + 2]));
                }

                // A local maximum at j: the curve rises into j, does not rise after it, then
                // falls, and the amplitude exceeds 0.006.
                if (Slope <= 0f && LastSlope > 0f && NextSlope < 0f && T2amp[j] > 0.006 && Gap == 0)
                {
                    LastPeakPos = PeakPos;
                    PeakPos = j;
                    PeakCount++;
                    PeakNo[PeakCount] = PeakCount;
                    if (PeakCount == 1) FirstPeak = PeakNo[PeakCount];
                    // Peaks whose amplitude is at or below 0.002 are withdrawn, and the previous
                    // position is restored.
                    if (T2amp[PeakPos] <= 0.002f)
                    {
                        PeakNo[PeakCount] = 0f;
                        PeakCount--;
                        PeakPos = LastPeakPos;
                    }
                }
                else if (Rate2 >= 10f && Rate1 <= 0.5f && FirstPeak != 0f && T2amp[j] > 0.005f && Gap == 0)
                {
                    // A shoulder: a nearly flat step (at most 0.5 % once a peak exists) followed
                    // by a change of at least 10 % records a peak at j + 1.
                    LastPeakPos = PeakPos;
                    PeakPos = j + 1;
                    PeakCount++;
                    PeakNo[PeakCount] = PeakCount;
                    if (PeakCount == 1) FirstPeak = PeakNo[PeakCount];
                    if (T2amp[PeakPos] <= 0.002f)
                    {
                        PeakNo[PeakCount] = 0f;
                        PeakCount--;
                        PeakPos = LastPeakPos;
                    }
                }
                else if (Rate2 >= 10f && Rate1 <= 2f && FirstPeak == 0f && T2amp[j] > 0.005f && Gap == 0)
                {
                    // Before any peak has been seen, the flatness limit is relaxed to 2 %.
                    LastPeakPos = PeakPos;
                    PeakPos = j + 1;
                    PeakCount++;
                    PeakNo[PeakCount] = PeakCount;
                    if (PeakCount == 1) FirstPeak = PeakNo[PeakCount];
                    if (T2amp[PeakPos] <= 0.002)
                    {
                        PeakNo[PeakCount] = 0f;
                        PeakCount--;
                        PeakPos = LastPeakPos;
                    }
                }
                else if ((Slope >= 0f && LastSlope < 0f) || Gap == 1)
                {
                    // Gap is cleared. The valley at j is recorded only when the point two back is
                    // positive, and the inner loop stops at the first positive point after j.
                    Gap = 0;
                    for (int k = j + 1; k < number; k++)
                    {
                        if (j >= 2 && T2amp[j - 2] > 0f && T2amp[k] > 0f)
                        {
                            LastValleyPos = ValleyPos;
                            ValleyPos = j;
                            ValleyCount++;
                            ValleyNo[ValleyCount] = ValleyCount;
                            ValleyT2[ValleyCount] = T2[ValleyPos];
                            if (ValleyCount - PeakCount > 1)
                            {
                                ValleyCount--;
                                ValleyT2[ValleyCount + 1] = 0f;
                                ValleyPos = LastValleyPos;
                            }
                            // A valley whose T2 is below the previous valley's is dropped; the
                            // first valley is compared with slot 0, which holds 0.
                            if (ValleyT2[ValleyCount] < ValleyT2[ValleyCount - 1])
                            {
                                ValleyT2[ValleyCount] = 0f;
                                ValleyCount--;
                            }
                            break;
                        }
                    }
                }
                else if (Rate2 <= 0.5 && Rate1 >= 10f && FirstPeak != 0f)
                {
                    // The mirror of the shoulder test: a steep step followed by a flat one marks a
                    // valley at j + 1, with 0.5 % and 2 % limits after and before the first peak.
                    LastValleyPos = ValleyPos;
                    ValleyPos = j + 1;
                    ValleyCount++;
                    ValleyNo[ValleyCount] = ValleyCount;
                    ValleyT2[ValleyCount] = T2[ValleyPos];
                    if (ValleyCount - PeakCount > 1)
                    {
                        ValleyCount--;
                        ValleyT2[ValleyCount + 1] = 0f;
                        ValleyPos = LastValleyPos;
                    }
                }
                else if (Rate2 <= 2f && Rate1 >= 10f && FirstPeak == 0f)
                {
                    LastValleyPos = ValleyPos;
                    ValleyPos = j + 1;
                    ValleyCount++;
                    ValleyNo[ValleyCount] = ValleyCount;
                    ValleyT2[ValleyCount] = T2[ValleyPos];
                    if (ValleyCount - PeakCount > 1)
                    {
                        ValleyCount--;
                        ValleyT2[ValleyCount + 1] = 0f;
                        ValleyPos = LastValleyPos;
                    }
                }
            }
            // Running numbers of valleys 1–3 are 1, 2 and 3 when present and 0 otherwise, followed
            // by their T2 values.
            Partition[0] = ValleyNo[1];
            Partition[1] = ValleyNo[2];
            Partition[2] = ValleyNo[3];
            Partition[3] = ValleyT2[1];
            Partition[4] = ValleyT2[2];
            Partition[5] = ValleyT2[3];
        }

        /// <summary>
        /// Mirco引入,Relax Time->PSD關係計算
        /// </summary>
        /// <param name="a"></param>
        /// <param name="d"></param>
        /// <param name="T2amp"></param>
        /// <param name="T2"></param>
        /// <param name="T2bin"></param>
        /// <param name="Output"></param>
        /// <param name="number"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcMicroDistribution(float a, float d, float[] T2amp, float T2, float[] T2bin, float[] Output, int number)
        {
            // Splits the amplitudes at the cutoff value T2, weights bins at or below it by a and
            // bins above it by d, and writes percentages summing to 100 into Output.
            float[] Dist = new float[number];
            float MicroSum = 0f;
            float MacroSum = 0f;
            float Total;
            for (int j = 0; j < number; j++)
            {
                // Bins whose grid value is at or below the cutoff count as micro, and the rest as
                // macro.
                if (T2bin[j] <= T2) MicroSum += T2amp[j];
                else MacroSum += T2amp[j];
            }
            for (int j = 0; j < number; j++)
            {
                if (T2bin[j] <= T2)
                {
                    // A side whose own sum is zero contributes zeros.
                    if (MicroSum == 0f) Dist[j] = 0f;
                    else Dist[j] = a * T2amp[j] / (MicroSum + MacroSum) * 100f;
                }
                else if (T2bin[j] > T2)
                {
                    if (MacroSum == 0f) Dist[j] = 0f;
                    else Dist[j] = d * T2amp[j] / (MacroSum + MicroSum) * 100f;
                }
            }
            // The first division by the total cancels here, so each output is the bin's weighted
            // amplitude as a share of the weighted total. Example: amplitudes 1 and 1 with a = 2
            // and d = 1 give 100 and 50, then 66.7 and 33.3; a zero weighted total gives NaN.
            Total = 0f;
            for (int j = 0; j < number; j++) Total += Dist[j];
            for (int j = 0; j < number; j++)
            {
                Dist[j] = Dist[j] / Total * 100f;
                Output[j] = Dist[j];
            }
        }

        /// <summary>
        /// CPMG Data至DT2 
        /// </summary>
        /// <param name="Detafrequence"></param>
        /// <param name="T1"></param>
        /// <param name="T2bin"></param>
        /// <param name="frequencier"></param>
        /// <param name="TT2"></param>
        /// <param name="LogTT2"></param>
        /// <param name="Output"></param>
        /// <param name="number"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcBinDistribution(float[] Detafrequence, int T1, int T2bin, float frequencier, float[] TT2, float[] LogTT2, float[] Output, int number)
        {
            // Writes number + 20 values into Output. The first number slots are the running sum of
            // Detafrequence scaled to frequencier, in reverse order; the next 20 are amplitudes
            // collected into 20 bins bounded by LogTT2 and scaled to total frequencier. Execute
            // calls it only when Detafrequence sums to nonzero, and BinAmp needs number to be at
            // least 20.
            float[] Cumulative = new float[number];
            float[] Bin20 = new float[number];
            float[] BinAmp = new float[number];
            float[] Part = new float[number];
            float Sum = 0f;
            float AmountI = 0f;
            // Example: inputs 1, 1 and 2 with frequencier 50 give running values 12.5, 25 and 50,
            // stored as 50, 25, 12.5.
            for (int j = 0; j < number; j++) Sum += Detafrequence[j];
            for (int j = 0; j < number; j++)
            {
                AmountI += Detafrequence[j];
                Cumulative[j] = frequencier * AmountI / Sum;
            }
            for (int j = 0; j < number; j++) Output[j] = Cumulative[number - 1 - j];

            // Only the slice from T1 to T1 + T2bin − 1 takes part in bins 0–18; T2bin here is a
            // count, not an index.
            int PartNum = 0;
            for (int j = T1; j <= T1 + T2bin - 1; j++)
            {
                Part[PartNum] = Detafrequence[j];
                PartNum++;
            }
            // Bin k takes grid values in [LogTT2[k], LogTT2[k+1]), so LogTT2 must ascend; Execute
            // passes 0.735/bin20, running from 0.00735 to 73.5.
            for (int k = 0; k < 19; k++)
            {
                for (int j = 0; j < T2bin; j++)
                {
                    if (TT2[T1 + j] >= LogTT2[k] && TT2[T1 + j] < LogTT2[k + 1]) BinAmp[k] = BinAmp[k] + Part[j];
                }
            }
            // Bin 19 collects every input above LogTT2[19] over the whole array, not just the
            // slice.
            float Tail = 0f;
            for (int j = 0; j < number; j++)
            {
                if (TT2[j] > LogTT2[19]) Tail += Detafrequence[j];
            }
            BinAmp[19] = Tail;
            // Empty bins zero the binned outputs instead of dividing by zero; otherwise the 20
            // values sum to frequencier.
            float BinSum = 0f;
            for (int k = 0; k < 20; k++) BinSum += BinAmp[k];
            if (BinSum == 0f)
            {
                for (int j = number; j < number + 20; j++) Output[j] = 0f;
            }
            else
            {
                for (int k = 0; k < 20; k++) Bin20[k] = frequencier * BinAmp[k] / BinSum;
                for (int j = number; j < number + 20; j++) Output[j] = Bin20[j - number];
            }
        }

        /// <summary>
        /// 平滑
        /// </summary>
        /// <param name="vsum"></param>
        /// <param name="smooth"></param>
        /// <param name="number"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Smooth(ref float[] vsum, int smooth, int number)
        {
            // The window is clamped to 1–15 points, and Half centres odd windows. An even window
            // reaches one point further back than forward, and positions past either end repeat
            // the end value. Example: with smooth 3 at j = 0, the result is (v0 + v0 + v1)/3.
            // Results are built separately and copied back, so every average uses unsmoothed
            // inputs.
            if (smooth < 1) smooth = 1;
            if (smooth > 15) smooth = 15;
            float[] Result = new float[number];
            int Half = smooth / 2;
            for (int j = 0; j < number; j++)
            {
                Result[j] = 0f;
                for (int k = 0; k < smooth; k++)
                {
                    int Pos = j - Half + k;
                    if (Pos < 0) Pos = 0;
                    if (Pos > number - 1) Pos = number - 1;
                    Result[j] += vsum[Pos] / smooth;
                }
            }
            for (int j = 0; j < number; j++)
            {
                vsum[j] = Result[j];
            }
        }

        /// <summary>
        /// 執行PorStructure1D程式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Execute()
        {
            //點數
            int tate;
            //建立數值結構
            if (ModeT2 == 0 || ModeT2 == 1) tate = NoC; else tate = 200;
            // tate is the number of T2 bins per sample (NoC in log and exponential modes, 200 in
            // ITD mode). It sizes the working arrays and is the stride into amplitude curve 2.
            float e, d;
            float[] T2amp = new float[tate];
            float[] T2 = new float[tate];
            float[] TT2amp = new float[tate];
            float[] Mirco = new float[tate];
            float[] DMirco = new float[tate];
            float[] T2amp2 = new float[tate];
            float[] T2ampPlot = new float[tate];
            float[] bin20 = new float[20];
            float[] T2ampLog = new float[20];
            float[] GaussOutput = new float[20];
            float[] TT2 = new float[tate + 1];
            float[] DTT2amp = new float[tate];
            float[] PartL = new float[4];
            float[] Peak = new float[4];
            float[] Partition = new float[6];
            float[] ShiftLogDTT2amp = new float[tate];
            float[] DDTT2amp = new float[tate];
            float[] s1 = new float[tate];
            float[] LogDTT2amp = new float[tate];
            float[] LLogDTT2amp = new float[tate];
            // Detafrequence holds tate running values followed by the 20 binned values written by
            // CalcBinDistribution.
            float[] Detafrequence = new float[tate + 20];
            float[] StackShiftLogDTT2amp = new float[tate];
            float[] Outputlog = new float[20];

            // Outputs 0–27 and 30–36 hold one value per sample; output 28 holds tate values and
            // output 29 holds 20 values per sample, laid back to back.
            for (int i = 0; i < 28; i++)
            {
                DimOutput[i] = 1;
            }
            //T2HM
            DimOutput[28] = tate;
            DimOutput[29] = 20;
            for (int i = 30; i < 37; i++)
            {
                DimOutput[i] = 1;
            }

            //找尋輸入資訊的點數最小值
            number = Num_NMR[0];
            for (int j = 0; j < cun_NMR.Length; j++)
            {
                if (number > Num_NMR[j]) number = Num_NMR[j];
            }
            //輸出曲線配置
            for (int i = 0; i < n_c; i++)
            {
                // Each output starts as number × DimOutput[i] zeros, and samples skipped later
                // keep those zeros.
                cdataoutput[i] = new float[number * DimOutput[i]];
            }
            //計算主程式
            for (int i = 0; i < number; i++)
            {
                //Log
                if (ModeT2 == 0)
                {
                    // Log mode: Delta is the log10 step, so T2 runs from MinT2 to MaxT2, with
                    // defaults giving 4/29 ≈ 0.138. In ITD mode, 2^(0.0669(j+1) − 1.8027) runs
                    // from about 0.30 to about 3.1e3 over 200 bins.
                    float Delta = (float)Math.Log10(MaxT2 / MinT2) / (NoC - 1);
                    for (int j = 0; j < NoC; j++) T2[j] = (float)(MinT2 * Math.Pow(10, j * Delta));
                }
                //Exponential
                else if (ModeT2 == 1)
                    for (int j = 0; j < NoC; j++) T2[j] = (float)Math.Pow(2, T2BinMin + (T2binStep * j));
                //ITD
                else
                    for (int j = 0; j < 200; j++)
                        T2[j] = (float)Math.Pow(2, 0.0669 * (j + 1) - 1.8027);

                // Fresh copies per sample from offset tate·i of curve 2: T2amp feeds the peak
                // search and range sums, while TT2amp feeds the log mean.
                T2amp = new float[tate];
                TT2amp = new float[tate];
                for (int j = 0; j < tate; j++) T2amp[j] = cdata_NMR[2][tate * i + j];
                for (int j = 0; j < tate; j++) TT2amp[j] = cdata_NMR[2][tate * i + j];

                // Curves 0 and 1 give d and e, floored at 1 and 0.01 so their logarithms stay
                // finite; e2 is their geometric mean.
                d = cdata_NMR[0][i];
                e = cdata_NMR[1][i];
                if (d <= 1) d = 1;
                if (e <= 0.01) e = (float)0.01;
                float e2 = (float)Math.Sqrt(e * d);
                // Example with defaults: d = 10 and e = 1 give e2 ≈ 3.162 and log10 = 0.5, so
                // Rlog_mean = −26.517·0.5 + 144.23 ≈ 130.97. Output 0 gets the value before the
                // 0.5 floor.
                float Rlog_mean = (float)(Por_C11 * Math.Log10(e2) + Por_C12);
                cdataoutput[0][i] = Rlog_mean;
                if (Rlog_mean <= 0.5) Rlog_mean = (float)0.5;

                // These 20 fixed values descend; Outputlog below turns them into ascending bin
                // edges 0.735/bin20.
                int NumBin20 = 20;
                bin20[0] = 100;
                bin20[1] = 63;
                bin20[2] = 40;
                bin20[3] = 25;
                bin20[4] = 10;
                bin20[5] = 6.3F;
                bin20[6] = 4;
                bin20[7] = 2.5F;
                bin20[8] = 1.6F;
                bin20[9] = 1;
                bin20[10] = 0.63F;
                bin20[11] = 0.4F;
                bin20[12] = 0.25F;
                bin20[13] = 0.16F;
                bin20[14] = 0.1F;
                bin20[15] = 0.063F;
                bin20[16] = 0.04F;
                bin20[17] = 0.025F;
                bin20[18] = 0.016F;
                bin20[19] = 0.01F;

                for (int j = 0; j < tate; j++)
                {
                    // Mirco maps each bin to Rlog_mean/T2, so it falls as T2 rises.
                    Mirco[j] = Rlog_mean / T2[j];
                }
                //Relax Time Distribution 
                float amp = 0;
                for (int j = 0; j < tate; j++) amp += T2amp[j];
                for (int j = 0; j < NumBin20; j++)
                {
                    Outputlog[j] = 0.735F / bin20[j];
                }

                // A sample whose amplitudes sum to zero writes nothing except output 0, leaving
                // its other outputs at zero.
                if (amp == 0)
                {
                    for (int j = 0; j < tate / 2; j++)
                    {
                        DMirco[j] = 0;
                    }
                    for (int j = 0; j < NumBin20; j++)
                    {
                        T2ampLog[j] = 0;
                    }
                }
                else
                {

                    int T1, T2bin;
                    T1 = 0; T2bin = 0;
                    float Diff1 = 9999, Diff2 = 9999;
                    for (int j = 0; j < tate; j++)
                    {
                        // T1 and T2bin become the indices of the grid values nearest MinT2 and
                        // MaxT2, and a tie goes to the later index. In log mode they are 0 and NoC
                        // − 1.
                        if (Math.Abs(T2[j] - MinT2) <= Diff1) { Diff1 = (float)Math.Abs(T2[j] - MinT2); T1 = j; }
                        if (Math.Abs(T2[j] - MaxT2) <= Diff2) { Diff2 = (float)Math.Abs(T2[j] - MaxT2); T2bin = j; }
                    }

                    // Peak receives valley running numbers and PartL their T2 values, both
                    // 1-based.
                    SearchPeaks(T2amp, T2, T2bin, T1, Partition, tate);

                    Peak[1] = Partition[0];
                    Peak[2] = Partition[1];
                    Peak[3] = Partition[2];
                    PartL[1] = Partition[3];
                    PartL[2] = Partition[4];
                    PartL[3] = Partition[5];

                    //判断维数

                    int ModeMirco = 0;
                    float LDiam = 0;
                    // If a second valley exists, its T2 splits the distribution; otherwise the
                    // first valley's T2 does, and with no valley the amplitudes are only
                    // normalised.
                    if (Peak[2] != 0)
                    {
                        ModeMirco = 1;
                        LDiam = PartL[2];
                    }
                    else if (Peak[1] != 0)
                    {
                        ModeMirco = 1;
                        LDiam = PartL[1];
                    }
                    else if (Peak[1] == 0)
                    {
                        ModeMirco = 0;
                    }

                    //Micro 
                    float MicrX1 = (float)(Por_D11 * Math.Log10(e2) + Por_D12);
                    float MicrX2 = (float)(Por_D21 * Math.Log10(e2) + Por_D22);
                    //Mode == 0 
                    if (ModeMirco == 0)
                    {
                        // Mode 0 turns the amplitudes into percentages of their sum.
                        float T2ampSum = 0;
                        for (int j = 0; j < tate; j++) T2ampSum += T2amp[j];
                        for (int j = 0; j < tate; j++)
                        {
                            if (T2ampSum == 0) T2ampPlot[j] = 0;
                            else T2ampPlot[j] = 100 * T2amp[j] / T2ampSum;
                        }
                    }
                    //Mode == 1 
                    else if (ModeMirco == 1)
                    {
                        // Mode 1 uses TT2 as scratch for the reweighted percentages.
                        CalcMicroDistribution(MicrX1, MicrX2, T2amp, LDiam, T2, TT2, tate);
                        for (int j = 0; j < tate; j++) T2ampPlot[j] = TT2[j];
                    }

                    //BFV值 
                    float CutTime = 0.735f / Rmin;
                    float BVI = 0.0F;
                    for (int j = 0; j < tate; j++)
                    {
                        if (Mirco[j] <= CutTime) BVI = BVI + T2ampPlot[j];
                    }
                    cdataoutput[30][i] = BVI;
                    //T2HM分重
                    float T2max = (float)0.001, T2min = 100;
                    int BinNum = tate;

                    float Tbin;
                    Tbin = (Convert.ToSingle((Math.Log10(T2min) - Math.Log10(T2max))) / (BinNum - 1));
                    for (int j = 0; j < BinNum; j++)
                    {
                        s1[j] = Convert.ToSingle(Math.Pow(10, Math.Log10(T2max) + j * Tbin));
                    }
                    // DDTT2amp is T2ampPlot in reverse bin order.
                    for (int j = 0; j < tate; j++) DDTT2amp[j] = T2ampPlot[tate - 1 - j];
                    //非DT2部份
                    int T2amp2Num = 0;
                    int T2amp2Num2 = 0;
                    // T2amp2Num2 counts Mirco values inside [0.001, 100] among the first tate − 1
                    // bins. T2amp2Num is tate − 1 when the last Mirco is at least 0.001; otherwise
                    // it is the bin just after Mirco drops to 0.001 or below.
                    for (int i1 = 0; i1 < tate - 1; i1++)
                    {
                        if (Mirco[i1] >= T2max && Mirco[i1] <= T2min) T2amp2Num2++;
                        if ((Mirco[tate - 1] >= T2max))
                            T2amp2Num = (tate - 1);
                        else if ((Mirco[i1] > T2max) && (Mirco[i1 + 1] <= T2max))
                            T2amp2Num = i1 + 1;
                    }
                    int NuclumBinNum = 0;
                    // Walking back from T2amp2Num copies those Mirco values into LogDTT2amp in
                    // ascending order.
                    for (int j = T2amp2Num; j >= T2amp2Num - T2amp2Num2 + 1; j--)
                    {
                        LogDTT2amp[NuclumBinNum] = Mirco[j];
                        NuclumBinNum = NuclumBinNum + 1;
                    }
                    //DT2部分
                    int LLogStartNum = 0;
                    int LChk = 0;
                    // Because s1 ascends, the points at or above LogDTT2amp[0] form one run
                    // starting at LChk. LLogStartNum counts that run, leaving out the last grid
                    // point.
                    for (int j = 0; j < BinNum - 1; j++)
                        if (s1[j] >= LogDTT2amp[0])
                        {
                            LLogStartNum = LLogStartNum + 1;
                            if (LLogStartNum == 1) LChk = j;
                        }
                    int LLogNum = 0;
                    for (int j = LChk; j <= LChk + LLogStartNum - 1; j++)
                    {
                        LLogDTT2amp[LLogNum] = s1[j];
                        LLogNum = LLogNum + 1;
                    }
                    // Each s1 point between two consecutive LogDTT2amp values gets DDTT2amp
                    // interpolated linearly in log10; a point on a shared edge takes the later
                    // interval's value.
                    for (int i1 = 0; i1 < T2amp2Num2 - 1; i1++)
                    {
                        for (int j = 0; j < LLogStartNum; j++)
                        {
                            if ((LLogDTT2amp[j] >= LogDTT2amp[i1]) && (LLogDTT2amp[j] <= LogDTT2amp[i1 + 1]))
                                StackShiftLogDTT2amp[j] = (float)((DDTT2amp[i1] - DDTT2amp[i1 + 1]) / (Math.Log10(LogDTT2amp[i1]) - Math.Log10(LogDTT2amp[i1 + 1])) * (Math.Log10(LLogDTT2amp[j]) - Math.Log10(LogDTT2amp[i1 + 1])) + DDTT2amp[i1 + 1]);

                        }
                    }
                    // The interpolated run goes back at offset LChk, and bins from the end of the
                    // run onward are zeroed.
                    for (int j = LChk; j <= LChk + LLogStartNum - 1; j++)
                        ShiftLogDTT2amp[j] = StackShiftLogDTT2amp[j - LChk];
                    for (int j = LChk + LLogStartNum; j < BinNum; j++)
                    { ShiftLogDTT2amp[j] = 0; }
                    //Nuclear Bin  
                    float NuclumnMiscNum = 0;
                    for (int j = 0; j < BinNum; j++)
                        NuclumnMiscNum = NuclumnMiscNum + ShiftLogDTT2amp[j];
                    // With nothing resampled, outputs 28 and 29 for this sample are zero.
                    if (NuclumnMiscNum == 0)
                    {
                        for (int j = 0; j < BinNum; j++)
                        {
                            DMirco[j] = 0;
                            cdataoutput[28][DimOutput[28] * i + j] = DMirco[j];
                        }
                        for (int j = 0; j < NumBin20; j++)
                        {
                            T2ampLog[NumBin20 - 1 - j] = 0;
                            cdataoutput[29][20 * i + j] = T2ampLog[NumBin20 - 1 - j];
                        }
                    }
                    else
                    {
                        // BVI is the total scale, so the running curve in the first tate slots of
                        // Detafrequence ends at BVI.
                        CalcBinDistribution(ShiftLogDTT2amp, LChk, LLogStartNum, BVI, s1, Outputlog, Detafrequence, tate);
                        for (int i1 = 0; i1 < BinNum; i1++)
                        {
                            // Output 28 takes the running values in the reversed order
                            // CalcBinDistribution returns.
                            DMirco[i1] = Detafrequence[i1];
                            cdataoutput[28][DimOutput[28] * i + i1] = DMirco[i1];
                        }
                        for (int i1 = 0; i1 < NumBin20; i1++)
                        {
                            T2ampLog[NumBin20 - 1 - i1] = Detafrequence[BinNum + i1];
                            // Output 29 stores the 20 bins reversed, so its first value per sample
                            // is bin 19, the amount above 73.5.
                            cdataoutput[29][DimOutput[29] * i + i1] = Detafrequence[BinNum + NumBin20 - 1 - i1];
                        }

                    }
                    // T2log_mean is the amplitude-weighted geometric mean of T2; equal amplitudes
                    // at T2 = 1 and 100 give 10.
                    float T2logsum = 0;
                    float T2logSum2 = 0;
                    for (int j = 0; j < tate; j++)
                    {
                        T2logsum += TT2amp[j];
                        T2logSum2 += (float)(TT2amp[j] * Math.Log10(T2[j]));
                    }
                    float T2log_mean = (float)Math.Pow(10, T2logSum2 / T2logsum);

                    float x, y, Tx, Ty, Cs, C_T2value, C_PDAvalue, kline, faktor, PDA_Vb, CutT2, VbFake;
                    if (d > Min_Por)
                    {
                        // Example for T2log_mean = 10: x = 34.92·e^−2.6 ≈ 2.59, Tx ≈ 0.279, y =
                        // 166.3·e^−2.95 ≈ 8.70 and Ty ≈ 0.083; x and y are capped at 100.
                        x = (float)(34.92 * Math.Pow(Math.E, -2.6 * Math.Log10(T2log_mean)));
                        if (x >= 100)
                            x = 100;
                        Tx = (float)0.723 / x;
                        y = (float)(166.3 * Math.Pow(Math.E, -2.95 * Math.Log10(T2log_mean)));
                        if (y >= 100)
                            y = 100;
                        Ty = (float)0.723 / y;
                        Cs = (float)(0.011 * T2log_mean - 0.0029);
                        C_T2value = (float)(0.0082 * T2log_mean - 0.0122);
                        C_PDAvalue = (float)(0.0061 * T2log_mean - 0.0044);
                        //kline                   
                        kline = (float)(-0.0478 * T2log_mean + 2.4034);
                        faktor = (float)(0.2219 * Math.Log10(T2log_mean) - 0.1173);
                        PDA_Vb = C_PDAvalue / C_T2value;
                        CutT2 = Cs / Tx;
                        //VBFake               
                        VbFake = C_T2value / Tx;
                    }
                    //小于判断
                    else
                    {
                        // Samples with d at or below Min_Por get 0.01 for every derived value, so
                        // the later divisions have nonzero divisors.
                        x = 0.01F;
                        Tx = 0.01F;
                        y = 0.01F;
                        Ty = 0.01F;
                        Cs = 0.01F;
                        C_T2value = 0.01F;
                        C_PDAvalue = 0.01F;
                        kline = 0.01F;
                        PDA_Vb = 0.01F;
                        CutT2 = 0.01F;
                        VbFake = 0.01F;
                        faktor = 0.01F;
                    }
                    //d100 
                    float Sw = 0;
                    // DMirco holds the running curve reversed, so reversing it again makes T2amp2
                    // the running curve on the s1 grid, ending at BVI.
                    for (int j = 0; j < BinNum; j++)
                    {
                        T2amp2[j] = DMirco[BinNum - j - 1];
                        Sw += T2amp2[j];
                    }
                    // An empty curve skips the rest of the sample, so outputs 1–27 and 31–36 stay
                    // zero for it.
                    if (Sw == 0) continue;
                    //Total Porosity 
                    float AmountI = 0;
                    // DTT2amp is the running sum of T2amp2 as a percentage of Sw.
                    for (int j = 0; j < BinNum; j++)
                    {
                        AmountI = AmountI + T2amp2[j];
                        DTT2amp[j] = AmountI / Sw * 100;
                    }

                    //Gauß計算
                    CalcStatistics(s1, T2amp2, DTT2amp, d, e, GaussOutput, tate);

                    // CalcStatistics ran with s1 as grid and T2amp2 as DT2, with d and e as MD95
                    // and Mean. GaussOutput slots: 0 is T2_50, 2 the cut value, 4 and 5 the two
                    // mean radii, 6 the spread, 7 the variation coefficient, 8 skewness, 9
                    // sorting, and 11 and 12 the last two ratios.
                    float PorI, BviT2, FfvT2, FfvCut, MeanR, MeanR2, StdDev, HalfVarCoef, Skewness, Sorting, Perm, Ktort, Ratio1, Ratio2;
                    if (d > Min_Por)
                    {
                        // PorI scales T2_50 by C1 and is capped at 100.
                        PorI = Por_C1 * GaussOutput[0];
                        FfvT2 = GaussOutput[2];
                        MeanR = GaussOutput[4];
                        MeanR2 = GaussOutput[5];
                        StdDev = GaussOutput[6];
                        HalfVarCoef = (float)0.5 * GaussOutput[7];
                        Skewness = GaussOutput[8];
                        Sorting = GaussOutput[9];
                        Perm = GaussOutput[11];
                        Ktort = GaussOutput[12];
                        if (PorI >= 100)
                            PorI = (float)100;
                        //BVIC 
                        BviT2 = (float)0.75 / PorI;
                        //FFVC 
                        FfvT2 = Por_C2 * FfvT2;
                        // FfvT2 has been scaled by C2 just above. It is capped at 99.9, and when
                        // it exceeds PorI it is replaced by PorI and FfvCut is recomputed with
                        // 0.735.
                        FfvCut = (float)0.75 / FfvT2;
                        MeanR = Por_C3 * MeanR;
                        MeanR2 = Por_C4 * MeanR2;
                        StdDev = Por_C5 * StdDev;
                        Skewness = Skewness + Por_C6;
                        Sorting = Sorting + Por_C7;
                        // Tx is recomputed here with 0.735, and C_T2value is capped at it.
                        Tx = (float)0.735 / x;
                        if (C_T2value >= Tx) C_T2value = Tx;
                        if (x >= 100)
                        {
                            x = (float)100;
                        }
                        if (FfvT2 >= 100)
                            FfvT2 = (float)99.9;
                        if (FfvT2 > PorI)
                        {
                            FfvT2 = PorI;
                            FfvCut = 0.735f / FfvT2;
                        }
                        // The two ratios divide the scaled mean radii by FfvCut.
                        Ratio1 = MeanR / FfvCut;
                        Ratio2 = MeanR2 / FfvCut;
                    }
                    else
                    {
                        PorI = (float)0.01;
                        BviT2 = (float)0.01;
                        FfvT2 = (float)0.01;
                        FfvCut = (float)0.01;
                        MeanR = (float)0.01;
                        MeanR2 = (float)0.01;
                        StdDev = (float)0.01;
                        HalfVarCoef = (float)0.01;
                        Skewness = (float)0.01;
                        Sorting = (float)0.01;
                        Perm = (float)0.01;
                        Ktort = (float)0.01;
                        Ratio2 = (float)0.01;
                        Ratio1 = (float)0.01;
                    }

                    // PermA and PermB are products of d, e and BVI with these ratios. The 0.001
                    // floor before log10 keeps outputs 31 and 32 at or above −3.
                    float PermA = d * e * BVI * C_T2value / x;
                    float PermB = d * e * BVI * MeanR2 / FfvT2;
                    if (PermB < 0.001) PermB = 0.001f;
                    if (PermA < 0.001) PermA = 0.001f;
                    cdataoutput[31][i] = (float)Math.Log10(PermA);
                    cdataoutput[32][i] = (float)Math.Log10(PermB);

                    //via sum Parameters 
                    float SCbp1 = 0, SCbp2 = 0, SCbp3 = 0;
                    for (int j = 0; j < tate; j++)
                    {
                        // Sums amplitudes over T2 ranges (PP1,PP2], (PP2,PP3] and (PP3,PP4]; a bin
                        // on a shared bound goes to the lower range.
                        if (T2[j] > PP1 && T2[j] <= PP2) SCbp1 = SCbp1 + T2amp[j];
                        if (T2[j] > PP2 && T2[j] <= PP3) SCbp2 = SCbp2 + T2amp[j];
                        if (T2[j] > PP3 && T2[j] <= PP4) SCbp3 = SCbp3 + T2amp[j];
                    }
                    // Example: sums 2, 1 and 1 give 50, 25 and 25, with HT20 = 50. If no bin falls
                    // in any range, these divisions are 0/0.
                    float HisTnd1 = SCbp1 / (SCbp1 + SCbp2 + SCbp3) * 100;
                    float HisTnd2 = SCbp2 / (SCbp1 + SCbp2 + SCbp3) * 100;
                    float HisTnd3 = SCbp3 / (SCbp1 + SCbp2 + SCbp3) * 100;
                    float HT20 = (SCbp2 + SCbp3) / (SCbp1 + SCbp2 + SCbp3) * 100;
                    if (HT20 > 100) HT20 = 100;
                    cdataoutput[33][i] = HisTnd1;
                    cdataoutput[34][i] = HisTnd2;
                    cdataoutput[35][i] = HisTnd3;
                    cdataoutput[36][i] = HT20;

                    //strore the individual results
                    cdataoutput[1][i] = PorI;
                    cdataoutput[2][i] = Ratio1;
                    cdataoutput[3][i] = MeanR;
                    cdataoutput[4][i] = HalfVarCoef;
                    cdataoutput[5][i] = MeanR2;
                    cdataoutput[6][i] = Perm;
                    cdataoutput[7][i] = Sorting;
                    cdataoutput[8][i] = FfvCut;
                    cdataoutput[9][i] = FfvT2;
                    cdataoutput[10][i] = BviT2;
                    cdataoutput[11][i] = Skewness;
                    cdataoutput[12][i] = StdDev;
                    cdataoutput[13][i] = Ktort;
                    cdataoutput[14][i] = Ratio2;
                    cdataoutput[15][i] = y;
                    cdataoutput[16][i] = CutT2;
                    cdataoutput[17][i] = Cs;
                    cdataoutput[18][i] = PDA_Vb;
                    cdataoutput[19][i] = C_T2value;
                    cdataoutput[21][i] = Tx;
                    cdataoutput[22][i] = x;
                    cdataoutput[23][i] = Ty;
                    cdataoutput[24][i] = kline;
                    cdataoutput[25][i] = C_PDAvalue;
                    cdataoutput[26][i] = VbFake;
                    cdataoutput[27][i] = faktor;
                }
            }
            //平滑
            for (int j = 1; j <= 27; j++)
            {
                // Outputs 1–27 and 31–32 are smoothed across samples; outputs 0, 28–30 and 33–36
                // stay unsmoothed.
                Smooth(ref cdataoutput[j], smooth, number);
            }
            //平滑
            for (int j = 31; j <= 32; j++)
            {
                Smooth(ref cdataoutput[j], smooth, number);
            }
            //給定值
            this.outputcurvenamelist = new string[] { "GPpv_total", "T2Cutoff", "GP10", "T2_Log_Mean", "GP50",
                "T2HM_L", "GP100", "T2HM_M", "T2HM_R", "GP1000", "FastPSD", "MedPSD",
                "SlowPSD", "BVI", "BFV", "FFV", "Kchord", "Ksdr", "Kmed", "StdDev",
                "VarCoef", "Moveable_irr", "Skewness", "Kturtuosity_sdr", "Kturtuosity_Cutoff", "Permeability",
                "Pore_throat_ratio", "Por", "distrubution", "psd", "T2HM_20", "Moveable_irr2",
                "XN_DTC", "HisTnd1", "HisTnd2", "HisTnd3", "HT20"};
            // Names and units line up with cdataoutput by position. outputcurvedimlist shares the
            // DimOutput array, whose entries give the values per sample for each curve.
            this.outputcurvedimlist = DimOutput;
            this.outputcurvenumle = number;
            this.outputcurvedata = cdataoutput;
            this.outputcurveunit = new string[] {"","%","","%","","%","","","%","%","%","","%","","","%","","%","","%","","%","%","%",
                "","%","","%","","","V/V","","","V/V","V/V","V/V","V/V"};
        }
    }
}
