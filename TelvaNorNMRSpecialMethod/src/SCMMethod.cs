/*
 * Turns a multi-echo NMR decay into a relaxation spectrum and derives statistics from that
 * spectrum. CGmethod first smooths the echoes. It then builds eight candidate kernel sets from a
 * fixed table of coefficient profiles and fits a non-negative amplitude vector against each one
 * with an iterative residual-descent loop. It keeps the set whose fit has the smallest residual
 * standard deviation. The chosen amplitudes are split into two parts, sorted on two log scales,
 * summed into normalized cumulative curves and read at seven fixed fractions to give the spread,
 * asymmetry, peakedness and mean values in the public fields. The private helpers supply
 * transposition, matrix-vector products, Euclidean norms and paired sorting.
 */
using System;

namespace TelvaNor.NMR_SpecialMethod
{
    /// <summary>
    /// Every result is left in the public fields. Each CGmethod call reallocates the arrays and
    /// reassigns all of them, so read the fields only after a call returns.
    /// </summary>
    public class SCMMethod
    {
        /// <summary>
        ///  弛豫幅度
        /// </summary>
        public float[] T2;
        /// <summary>
        ///  弛豫幅度孔隙贡献量
        /// </summary>
        public float[] T2s;
        /// <summary>
        ///  弛豫幅度束缚流体量
        /// </summary>
        public float[] T2c;
        /// <summary>
        ///  对数均值
        /// </summary>
        public float T2lm;
        /// <summary>
        ///  总含水量
        /// </summary>
        public float PTR;
        /// <summary>
        ///  孔隙度曲线参数C
        /// </summary>
        public float spc;
        /// <summary>
        /// 孔隙度曲线参数S
        /// </summary>
        public float sps;
        /// <summary>
        /// 孔隙度曲线参数SK
        /// </summary>
        public float skps;
        /// <summary>
        /// 孔隙度曲线参数SK
        /// </summary>
        public float skpc;
        /// <summary>
        /// 渗透率曲线参数DM
        /// </summary>
        public float dms;
        /// <summary>
        /// 渗透率曲线参数DM
        /// </summary>
        public float dmc;
        /// <summary>
        /// 渗透性曲线参数K
        /// </summary>
        public float kps;
        /// <summary>
        /// 渗透性曲线参数K
        /// </summary>
        public float kpc;
        /// <summary>
        ///  T2中值 离散数
        /// </summary>
        public float[] binset;
        /// <summary>
        /// 束缚流体
        /// </summary>
        public float[] Cd;
        /// <summary>
        ///  初始T2诚意信号和 - 解释方程等式一致信号总和
        /// </summary>
        public float change;

        /// <summary>
        /// T2谱计算 磁共振数据分析方法
        /// 
        /// </summary>
        /// <param name="echo"></param> 测量数据
        /// <param name="Te"></param>  回波间隔
        /// <param name="M"></param>  回波个数
        /// <param name="N"></param>  解谱核的个数
        /// <param name="km"></param> 主迭代次数
        /// <param name="T2min"></param> 弛豫幅度最小值
        /// <param name="T2max"></param> 弛豫幅度最大值
        /// T2min：对应最小的弛豫幅度值，0.3 
        ///  T2max：对应最大的弛豫幅度值，3000 
        ///  
        public void CGmethod(float[] echo, float Te, int M, int N, int km, float T2min, float T2max)
        {
            // All output arrays have length N. The profile table below writes rows 0 to 29 of an
            // N-row array, so N must be at least 30 or the fills throw; rows from 30 upward stay
            // 0.
            T2 = new float[N];
            T2s = new float[N];
            T2c = new float[N];
            binset = new float[N];
            Cd = new float[N];
            // lxs scales pk2 and divides S1, mj is used as pi in the C terms, and xsx is the
            // squared-residual threshold that ends the fit loop.
            float lxs = 0.0025f;
            float mj = 3.14159f;
            float xsx = 1e-6f;
            // Each of the eight columns is one candidate Cd profile between 0.1 and 0.7 across
            // bins 0 to 29, built from flat and linear pieces in groups of ten. Column 0, for
            // example, holds 0.1 for bins 0 to 9, climbs by 0.06 per bin from 0.16 at bin 10 to
            // 0.7 at bin 19, then stays at 0.7.
            float[,] CD = new float[N, 8];
            for (int i = 0; i < 10; i++)
                CD[i, 0] = 0.1f;
            for (int i = 10; i < 20; i++)
                CD[i, 0] = 0.1f + 0.06f * (i - 9.0f);
            //0.7 20--30
            for (int i = 20; i < 30; i++)
                CD[i, 0] = 0.7f;
            for (int i = 0; i < 10; i++)
                CD[i, 1] = 0.7f - 0.06666667f * i;
            //0.1 + 0.06 * (i - 9.0f) ;10--20
            for (int i = 10; i < 20; i++)
                CD[i, 1] = 0.1f + 0.06f * (i - 9.0f);
            //0.7 ;20--30
            for (int i = 20; i < 30; i++)
                CD[i, 1] = 0.7f;

            for (int i = 0; i < 10; i++)
                CD[i, 2] = 0.1f + 0.033333335f * i;


            //0.4 ;10--20
            for (int i = 10; i < 20; i++)
                CD[i, 2] = 0.4f;

            for (int i = 20; i < 30; i++)
                CD[i, 2] = 0.4f + 0.030000001f * (i - 19.0f);
            for (int i = 0; i < 10; i++)
                CD[i, 3] = 0.1f + 0.06666667f * i;
            // 0.7 ;10--20
            for (int i = 10; i < 20; i++)
                CD[i, 3] = 0.7f;
            for (int i = 20; i < 30; i++)
                CD[i, 3] = 0.7f - 0.030000001f * (i - 19.0f);
            for (int i = 0; i < 10; i++)
                CD[i, 4] = 0.1f + 0.033333335f * i;

            for (int i = 10; i < 20; i++)
                CD[i, 4] = 0.4f + 0.030000001f * (i - 9.0f);
            for (int i = 20; i < 30; i++)
                CD[i, 4] = 0.7f - 0.030000001f * (i - 19.0f);
            for (int i = 0; i < 10; i++)
                CD[i, 5] = 0.7f - 0.033333335f * i;
            //0.4 ; 10--20
            for (int i = 10; i < 20; i++)
                CD[i, 5] = 0.4f;

            for (int i = 20; i < 30; i++)
                CD[i, 5] = 0.4f - 0.030000001f * (i - 19.0f);


            //0.7;0--10
            for (int i = 0; i < 10; i++)
                CD[i, 6] = 0.7f;
            for (int i = 10; i < 20; i++)
                CD[i, 6] = 0.7f - 0.060000002f * (i - 9.0f);
            //20-- 30
            for (int i = 20; i < 30; i++)
                CD[i, 6] = 0.1f;
            for (int i = 0; i < 10; i++)
                CD[i, 7] = 0.1f + 0.06666667f * i;
            for (int i = 10; i < 20; i++)
                CD[i, 7] = 0.7f - 0.060000002f * (i - 9.0f);
            // 20--30 
            for (int i = 20; i < 30; i++)
                CD[i, 7] = 0.1f;

            //数据处理
            float[] E = new float[M];
            // Applies five-point quadratic smoothing (weights -3, 12, 17, 12, -3 over 35) to the
            // interior echoes, with separate formulas for the first two and last two points. The
            // end values are rewritten on each pass with the same result. When M is below 5 the
            // loop never runs and E stays all zero.
            for (int i = 2; i < (M - 2); i++)
            {
                E[0] = (69.0f * echo[0] + 4.0f * (echo[1] + echo[3]) - 6.0f * echo[2] - echo[4]) / 70.0f;//0
                E[1] = (2.0f * (echo[0] + echo[4]) + 27.0f * echo[1] + 12f * echo[2] - 8.0f * echo[3]) / 35.0f;//1
                E[i] = (-3f * (echo[i + 2] + echo[i - 2]) + 12.0f * (echo[i - 1] + echo[i + 1]) + 17.0f * echo[i]) / 35.0f;//2
                E[M - 2] = (2.0f * (echo[M - 1] + echo[M - 5]) + 27.0f * echo[M - 2] + 12.0f * echo[M - 3] - 8.0f * echo[M - 4]) / 35.0f;//t
                E[M - 1] = (69.0f * echo[M - 1] + 4.0f * (echo[M - 2] + echo[M - 4]) - 6.0f * echo[M - 3] - echo[M - 5]) / 70.0f;//u

            }
            //求计时时间
            float[] TE = new float[M];
            // Echo times start at one spacing, so the first sample is at Te rather than at 0.
            for (int i = 0; i < M; i++)
                TE[i] = Te * (i + 1);

            // 求核中点
            float[] pk1 = new float[N];
            float[] pk2 = new float[N];
            for (int i = 0; i < N; i++)
            {
                // Places the bin centres log-evenly from T2min to T2max inclusive. With 0.3, 3000
                // and N = 30, bin 0 is 0.3, bin 29 is 3000, and each step multiplies by 10^(4/29),
                // about 1.37.
                pk1[i] = (float)Math.Pow(10, Math.Log10(T2min) + Math.Log10(T2max / T2min) * i / (N - 1));
                pk2[i] = 3 * lxs * pk1[i];
            }
            // 正则参数
            // 正则化参数
            float[,] a1 = new float[N, 8];
            float[,] b1 = new float[N, 8];
            float[] C1 = new float[N];
            float[,] C2 = new float[N, 8];
            float[,] C3 = new float[N, 8];
            float[,] C4 = new float[N, 8];
            float[,] C5 = new float[N, 8];
            float[,] S1 = new float[N, 8];
            //核矩阵
            float[,] x = new float[M, N];
            float[] z0 = new float[N];
            float[] stdDev = new float[8];
            float[] v = new float[M];
            float[] r = new float[M];
            float[,] vt = new float[N, M];
            float[] z = new float[N];
            float[] A1zu = new float[M];
            float[] A1 = new float[N];
            float[] A = new float[N];
            float[] Ax = new float[N];
            float[,] coef = new float[N, 8];
            float[] T2dis = new float[N];
            float[] T2Di = new float[N];
            float[] T2HD = new float[7];
            float[] PSD = new float[7];
            float[] PSI = new float[7];
            float[] PSIsum = new float[N];
            float[] PSDsum = new float[N];
            // 孔隙部分弛豫
            float[] an = new float[N];
            //渗透率部分弛豫
            float[] am = new float[N];
            float[] T2DC = new float[N];
            float[] PRDC = new float[N];
            float[] PRD = new float[N];
            int kk;
            float g;
            // Each pass fits the data with one profile column and stores its spectrum in coef and
            // its fit error in stdDev. a1, b1, C2 to C5 and S1 keep one column per profile so that
            // the winner's values can be copied out afterwards.
            for (kk = 0; kk < 8; kk++)
            {
                //束缚流体
                for (int i = 0; i < N; i++)
                    Cd[i] = CD[i, kk];
                for (int i = 0; i < N; i++)
                    z0[i] = (float)(0.5f * Cd[i] * Cd[i] + (1.0f - Cd[i]) * Math.Sqrt(1.0f - Cd[i] * Cd[i]));

                for (int i = 0; i < N; i++)
                    A1[i] = Cd[i] * pk2[i];
                for (int i = 0; i < N; i++)
                {
                    // a1 is the positive root of z0·a² + A1·a − pk2² = 0, so it is positive
                    // whenever z0 and pk2 are. b1 is Cd times a1, which keeps b1 no larger than a1
                    // for Cd up to 1, so the square roots of a1² − b1² stay real.
                    a1[i, kk] = (float)((-A1[i] + Math.Sqrt(A1[i] * A1[i] + 4.0f * z0[i] * pk2[i] * pk2[i])) / 2.0f / z0[i]);
                    b1[i, kk] = Cd[i] * a1[i, kk];
                    C1[i] = (float)(a1[i, kk] - Math.Sqrt(a1[i, kk] * a1[i, kk] - b1[i, kk] * b1[i, kk]));
                }
                for (int i = 0; i < N; i++)
                {
                    C2[i, kk] = 4.0f * mj * a1[i, kk] * (a1[i, kk] - C1[i]);
                    // The second term of C4 is multiplied by 0, so C4 reduces to mj·a1³.
                    C4[i, kk] = 1 * mj * a1[i, kk] * a1[i, kk] * a1[i, kk] - 0 * mj * C1[i] * (3.0f * b1[i, kk] * b1[i, kk] + C1[i] * C1[i]);
                }
                for (int i = 0; i < N; i++)
                {
                    C5[i, kk] = (float)(2.0f * mj * b1[i, kk] * b1[i, kk] * (pk2[i] - Math.Sqrt(a1[i, kk] * a1[i, kk] - b1[i, kk] * b1[i, kk])));
                    C3[i, kk] = (float)(4.0f * mj * b1[i, kk] * (pk2[i] - Math.Sqrt(a1[i, kk] * a1[i, kk] - b1[i, kk] * b1[i, kk])) + 2.0f * mj * b1[i, kk] * b1[i, kk]);

                    // S1 is the time constant each bin uses in the kernel. It is derived from the
                    // C terms rather than taken directly from pk1, and it later becomes binset.
                    S1[i, kk] = (C4[i, kk] + C5[i, kk]) / ((C3[i, kk] + C2[i, kk]) * lxs);

                }

                for (int i = 0; i < M; i++)
                    for (int j = 0; j < N; j++)
                    {
                        // The kernel entry for echo i and bin j is the decay of a unit amplitude
                        // with time constant S1[j] at time TE[i].
                        x[i, j] = (float)Math.Exp(-1.0 * TE[i] / S1[j, kk]);
                    }


                for (int i = 0; i < N; i++)
                    z[i] = 0;//T2谱

                // Because z is all zero, v is zero and the first residual equals the smoothed data
                // E.
                matrixmul(x, z, M, N, 1, v);

                for (int j = 0; j < M; j++)
                {
                    r[j] = E[j] - v[j];
                }
                //核矩阵的转置

                matrixtra(x, vt, M, N);
                //1次正则化
                matrixmul(vt, r, N, M, 1, Ax);

                int tt = 0;

                // Each pass moves z along Ax = xᵀr by l1 = |Ax|²/|x·Ax|², the step that most
                // reduces the squared residual along that direction, then updates r to match. The
                // loop stops once |r|² is at most 1e-6 or after km passes; a km of 0 leaves z all
                // zero.
                while (norm(r, M) * norm(r, M) > xsx && tt < km)
                {
                    // Ax is recomputed from the current residual at the start of every pass.
                    matrixmul(vt, r, N, M, 1, Ax);
                    matrixmul(x, Ax, M, N, 1, A1zu);

                    float l1 = (norm(Ax, N) * norm(Ax, N)) / (norm(A1zu, M) * norm(A1zu, M));
                    for (int i = 0; i < N; i++)
                        z[i] = z[i] + l1 * Ax[i];
                    matrixmul(x, Ax, M, N, 1, A1zu);
                    for (int i = 0; i < M; i++)
                        r[i] = r[i] - l1 * A1zu[i];
                    // A = A' *p;  
                    matrixmul(vt, r, N, M, 1, A);
                    //l2=norm(l)^2/norm(p)^2; 
                    float l2 = (norm(A, N) * norm(A, N)) / (norm(Ax, N) * norm(Ax, N));

                    //l=l+l2*p; 
                    for (int i = 0; i < N; i++)
                        A[i] = A[i] + l2 * Ax[i];
                    //p=l; 
                    for (int i = 0; i < N; i++)
                        Ax[i] = A[i];
                    tt++;
                }
                // Negative amplitudes are clipped to zero after the fit, so the error below is
                // measured on the clipped spectrum.
                for (int i = 0; i < N; i++)
                    if (z[i] < 0)
                        z[i] = 0;
                g = 0;
                matrixmul(x, z, M, N, 1, A1zu);//（抽象）函数的拟合值
                for (int i = 0; i < M; i++)
                    g = g + (E[i] - A1zu[i]) * (E[i] - A1zu[i]);//（抽象）剩余标准偏差
                // Residual standard deviation with M − 1 in the denominator; this is the score
                // used to pick the profile.
                stdDev[kk] = (float)Math.Sqrt(g / (M - 1.0f));


                for (int i = 0; i < N; i++)
                    coef[i, kk] = z[i];
            }
            // Cumulative fractions of 5, 16, 25, 50, 75, 84 and 95 percent, at which the sorted
            // curves are read.
            T2HD[0] = 0.05f;
            T2HD[1] = 0.16f;
            T2HD[2] = 0.25f;
            T2HD[3] = 0.5f;
            T2HD[4] = 0.75f;
            T2HD[5] = 0.84f;
            T2HD[6] = 0.95f;
            // Picks the profile with the smallest stdDev. The strict comparison keeps the lowest
            // index when scores tie.
            g = stdDev[0];
            int j1 = 0;
            for (int i = 1; i < 8; i++)
            {
                //寻找RMS的最小值
                //列最小信号向量的索引
                if (stdDev[i] < g)
                {
                    g = stdDev[i];
                    j1 = i;
                }
            }
            for (int i = 0; i < N; i++)
            {
                Cd[i] = CD[i, j1];
                //弛豫T2e
                T2[i] = coef[i, j1];
                //计算最优的比例因子
                binset[i] = S1[i, j1];
                PRDC[i] = C4[i, j1];//孔隙部分弛豫
                PRD[i] = C5[i, j1];//渗透率部分弛豫
                an[i] = a1[i, j1];
                am[i] = b1[i, j1];
            }
            for (int i = 0; i < N; i++)
            {
                //孔隙部分弛豫
                T2s[i] = PRDC[i] / (PRDC[i] + PRD[i]) * T2[i];
                //渗透率部分弛豫
                T2c[i] = PRD[i] / (PRDC[i] + PRD[i]) * T2[i];
            }
            for (int i = 0; i < N; i++)
            {
                // Converts a1 and b1 to the base-2 scale log2(500/value), so larger values land
                // lower on it; an a1 of 125 gives 2.
                an[i] = (float)Math.Log10(500.0f / an[i]) / (float)Math.Log10(2);
                am[i] = (float)Math.Log10(500.0f / am[i]) / (float)Math.Log10(2);
                T2DC[i] = T2c[i];
                T2Di[i] = T2s[i];
            }
            //分别按照孔隙度和渗透率参数冒泡排序
            sort(an, T2Di, N);
            sort(am, T2DC, N);
            T2dis[0] = T2[0];
            PSDsum[0] = T2DC[0];
            PSIsum[0] = T2Di[0];
            for (int i = 1; i < N; i++)
            {
                T2dis[i] = T2dis[i - 1] + T2[i];
                PSDsum[i] = PSDsum[i - 1] + T2DC[i];
                PSIsum[i] = PSIsum[i - 1] + T2Di[i];
            }
            // PTR is the total of the T2c parts. change is the whole spectrum total minus PTR,
            // which equals the T2s total up to rounding.
            PTR = PSDsum[N - 1];
            change = T2dis[N - 1] - PTR;
            T2lm = 1;
            for (int i = 0; i < N; i++)
            {
                // T2lm is the amplitude-weighted geometric mean of binset: each bin time is raised
                // to its share of the total amplitude. Two bins at 1 and 100 with equal amplitude
                // give 10.
                T2lm = (float)(T2lm * Math.Pow(binset[i], T2[i] / T2dis[N - 1]));
            }
            for (int i = 0; i < N; i++)
            {
                // Scales both cumulative curves so their last entry is 1, which lets the fractions
                // in T2HD be located on them.
                PSIsum[i] = PSIsum[i] / PSIsum[N - 1];
                PSDsum[i] = PSDsum[i] / PSDsum[N - 1];
            }
            //渗透率参数与孔隙度参数在对数中点与累加概率的交点坐标
            for (int k = 0; k < 7; k++)
            {
                for (int i = 1; i < N; i++)
                {
                    // In a flat run where both ends equal the target fraction, the left key is
                    // taken and the search stops.
                    if (T2HD[k] == PSIsum[i - 1] && T2HD[k] == PSIsum[i])
                    {
                        PSI[k] = an[i - 1];
                        break;
                    }
                    // Interpolates the key linearly inside the interval that holds the fraction.
                    // Ends at 0.4 and 0.6 with keys 3 and 4 give 3.5 for 0.5. A fraction that
                    // falls in no interval leaves its entry at 0.
                    if (T2HD[k] >= PSIsum[i - 1] && T2HD[k] < PSIsum[i])
                        PSI[k] = (an[i] - an[i - 1]) / (PSIsum[i] - PSIsum[i - 1]) * (T2HD[k] - PSIsum[i - 1]) + an[i - 1];

                    //插值
                }
            }

            // Applies the same percentile reading to the am scale and the T2c part, filling PSD.
            for (int k = 0; k < 7; k++)
            {
                for (int i = 1; i < N; i++)
                {
                    if (T2HD[k] == PSDsum[i - 1] && T2HD[k] == PSDsum[i])
                    {
                        PSD[k] = am[i - 1];
                        break;
                    }



                    if (T2HD[k] >= PSDsum[i - 1] && T2HD[k] < PSDsum[i])
                        PSD[k] = (am[i] - am[i - 1]) / (PSDsum[i] - PSDsum[i - 1]) * (T2HD[k] - PSDsum[i - 1]) + am[i - 1];
                    //插值
                }
            }

            // Spread is the 16-to-84 percent width over 4 plus the 5-to-95 percent width over 6.6.
            sps = (PSI[5] - PSI[1]) / 4.0f + (PSI[6] - PSI[0]) / 6.6f;
            spc = (PSD[5] - PSD[1]) / 4.0f + (PSD[6] - PSD[0]) / 6.6f;
            // Asymmetry measures how far the median sits from the midpoint of the 16/84 pair and
            // of the 5/95 pair, each scaled by that pair's width. It is zero for a symmetric
            // curve.
            skps = (PSI[5] + PSI[1] - 2.0f * PSI[3]) / 2.0f / (PSI[5] - PSI[1]) +
                        (PSI[6] + PSI[0] - 2.0f * PSI[3]) / 2.0f / (PSI[6] - PSI[0]);
            skpc = (PSD[5] + PSD[1] - 2.0f * PSD[3]) / 2.0f / (PSD[5] - PSD[1]) +
                        (PSD[6] + PSD[0] - 2.0f * PSD[3]) / 2.0f / (PSD[6] - PSD[0]);
            // Peakedness is the 5-to-95 width divided by 2.44 times the 25-to-75 width.
            kps = (PSI[6] - PSI[0]) / ((PSI[4] - PSI[2]) * 2.44f);
            kpc = (PSD[6] - PSD[0]) / ((PSD[4] - PSD[2]) * 2.44f);
            // Averages the 16, 50 and 84 percent keys.
            dms = (PSI[1] + PSI[3] + PSI[5]) / 3.0f;
            dmc = (PSD[1] + PSD[3] + PSD[5]) / 3.0f;
            // Maps the mean back through 1000·2^(−1−mean), which inverts log2(500/value). A mean
            // key of 2 gives 125, the same value as an a1 of 125.
            dms = (float)Math.Pow(2, -1.0f - dms) * 1000.0f;
            dmc = (float)Math.Pow(2, -1.0f - dmc) * 1000.0f;
        }
        /// <summary>
        /// 转置矩阵
        /// </summary>
        /// <param name="a"></param> a矩阵
        /// <param name="b"></param> b矩阵=a转置
        /// <param name="m"></param>
        /// <param name="n"></param>
        private void matrixtra(float[,] a, float[,] b, int m, int n)
        {
            // b must be at least n by m; each entry is copied from its mirrored position in a.
            for (int i = 0; i < n; i++)
                for (int j = 0; j < m; j++)
                {
                    b[i, j] = a[j, i];
                }
        }
        /// <summary>
        /// 矩阵乘法
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="m"></param>
        /// <param name="n"></param>
        /// <param name="k"></param>
        /// <param name="c"></param>
        private void matrixmul(float[,] aa, float[] b, int m, int n, int k, float[] c)
        {
            // Copies aa into a row-major flat array and multiplies it (m by n) by b, read as an
            // n-by-k row-major matrix, writing the m-by-k result into c. Every caller passes k =
            // 1, so this is a matrix-vector product and c needs at least m entries. Each c entry
            // is zeroed before summing, so c must not be the same array as b.
            float[] a = new float[m * n];
            for (int i = 0; i < m; i++)
                for (int j0 = 0; j0 < n; j0++)
                    a[i * n + j0] = aa[i, j0];
            int i1, j, l, u;
            for (i1 = 0; i1 <= (m - 1); i1++)
            {
                for (j = 0; j <= (k - 1); j++)
                {
                    u = i1 * k + j;
                    c[u] = 0;
                    for (l = 0; l <= (n - 1); l++)
                    {
                        c[u] = c[u] + a[i1 * n + l] * b[l * k + j];
                    }
                }
            }
        }
        /// <summary>
        /// Returns the Euclidean length of the first m entries; callers square it again to get sums
        /// of squares.
        /// </summary>
        private float norm(float[] a, int m)
        {
            int i;
            float norm = 0.0f;
            for (i = 0; i < m; i++)
            {
                norm = norm + a[i] * a[i];
            }
            norm = (float)Math.Sqrt(norm);
            return norm;
        }
        /// <summary>
        /// 冒泡排序
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="m"></param>
        private void sort(float[] a, float[] b, int m)//冒泡排序
        {
            float u, v;
            // For each position i, every later element whose key is no greater than a[i] is
            // swapped in, so position i ends with the smallest remaining key. Equal keys are
            // swapped too, so ties may change order. Each b entry moves with its key.
            for (int i = 0; i < m - 1; i++)
                for (int j = i + 1; j < m; j++)
                {
                    if (a[j] <= a[i])
                    {
                        u = a[i];
                        v = b[i];
                        a[i] = a[j];
                        b[i] = b[j];
                        a[j] = u;
                        b[j] = v;
                    }
                }
        }
    }
}
