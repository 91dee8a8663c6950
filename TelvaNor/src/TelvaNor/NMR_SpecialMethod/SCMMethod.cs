/*
 * Fits an NMR echo train with a T2 distribution and derives percentile statistics from it.
 * CGmethod smooths the echoes, then, for each of eight preset Cd profiles, builds a kernel from
 * per-bin relaxation times, fits amplitudes by conjugate-gradient least squares and records the
 * RMS misfit. The lowest-misfit profile is kept. Its amplitudes are split into T2s and T2c parts,
 * placed on log2 scales, accumulated and read at fixed cumulative fractions to fill the public
 * result fields. Transpose, MatrixMultiply, Norm and SortPairs are the dense-array helpers behind
 * the fit and the statistics.
 */
using System;

namespace TelvaNor.NMR_SpecialMethod
{
    /// <summary>
    /// NMR吸附物质含量计算方法
    /// </summary>
    public class SCMMethod
    {
        public float[] T2 = null;//T2分布数组
        public float[] T2s = null;//T2s 数组
        public float[] T2c = null;//T2c 数组
        public float T2lm;//对数平均值
        public float PTR;//孔隙度值
        public float spc, sps, skps, skpc, dms, dmc;//结果参数
        public float kps, kpc;//分布参数
        public float[] binset = null;
        public float[] Cd=null;
        public float change;
        /// <summary>
        /// Every result field is reassigned by this call. M is the echo count and N the bin count.
        /// echo needs at least M entries, N must be at least 30 because Y rows 0 to 29 are written,
        /// and km caps the fit iterations for each profile.
        /// </summary>
        public void CGmethod(float[] echo, float Te, int M, int N, int km, float T2min, float T2max)
        {
            T2 = new float[N];
            T2s = new float[N];
            T2c = new float[N];
            binset = new float[N];
            Cd = new float[N];
            float r2 = 2.5E-3f;
            float pi = 3.14159f;
            float eps = 1E-6f;

            // Eight Cd profiles, one per column, each piecewise linear over rows 0 to 29 with
            // values between 0.1 and 0.7; any rows from 30 upward stay 0.
            float[,] Y = new float[N, 8];
            for (int i = 0; i < 10; i++)
                Y[i, 0] = 0.1f;
            for (int i = 10; i < 20; i++)
                Y[i, 0] = 0.10f + 0.06f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 0] = 0.7f;


            for (int i = 0; i < 10; i++)
                Y[i, 1] = 0.70f - 0.066666667f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 1] = 0.10f + 0.06f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 1] = 0.7f;

            for (int i = 0; i < 10; i++)
                Y[i, 2] = 0.10f + 0.033333333f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 2] = 0.4f;
            for (int i = 20; i < 30; i++)
                Y[i, 2] = 0.40f + 0.03f * (i - 19);

            for (int i = 0; i < 10; i++)
                Y[i, 3] = 0.7f - 0.033333333f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 3] = 0.4f - 0.03f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 3] = 0.10f + 0.03f * (i - 19);

            for (int i = 0; i < 10; i++)
                Y[i, 4] = 0.1f + 0.033333333f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 4] = 0.4f + 0.03f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 4] = 0.70f - 0.03f * (i - 19);

            for (int i = 0; i < 10; i++)
                Y[i, 5] = 0.7f - 0.033333333f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 5] = 0.4f;
            for (int i = 20; i < 30; i++)
                Y[i, 5] = 0.4f - 0.03f * (i - 19);

            for (int i = 0; i < 10; i++)
                Y[i, 6] = 0.7f;
            for (int i = 10; i < 20; i++)
                Y[i, 6] = 0.7f - 0.06f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 6] = 0.1f;

            for (int i = 0; i < 10; i++)
                Y[i, 7] = 0.1f + 0.066666667f * i;
            for (int i = 10; i < 20; i++)
                Y[i, 7] = 0.7f - 0.06f * (i - 9);
            for (int i = 20; i < 30; i++)
                Y[i, 7] = 0.1f;


            //计算回波值，对回波值进行平滑滤波处理
            float[] echov = new float[M];
            // Five-point quadratic least-squares smoothing: interior points use weights -3, 12,
            // 17, 12, -3 over 35, and the two samples at each end use their own asymmetric
            // weights. The end formulas sit inside the loop, so with M below 5 the loop never runs
            // and echov stays all zero.
            for (int i = 2; i < M - 2; i++)
            {
                echov[0] = (69 * echo[0] + 4 * (echo[1] + echo[3]) - 6 * echo[2] - echo[4]) / 70;
                echov[1] = (2 * (echo[0] + echo[4]) + 27 * echo[1] + 12 * echo[2] - 8 * echo[3]) / 35;
                echov[i] = (-3 * (echo[i + 2] + echo[i - 2]) + 12 * (echo[i - 1] + echo[i + 1]) + 17 * echo[i]) / 35;
                echov[M - 2] = (2 * (echo[M - 1] + echo[M - 5]) + 27 * echo[M - 2] + 12 * echo[M - 3] - 8 * echo[M - 4]) / 35;
                echov[M - 1] = (69 * echo[M - 1] + 4 * (echo[M - 2] + echo[M - 4]) - 6 * echo[M - 3] - echo[M - 5]) / 70;
            }

            //计算纵坐标值，即时间 
            float[] Set = new float[M];
            for (int i = 0; i < M; i++)
            {
                // Echo k is taken at Te * (k + 1), so the first echo is one spacing after zero.
                Set[i] = Te * (i + 1);
            }

            // 计算T2
            float[] T2_init = new float[N];
            float[] T2range = new float[N];
            for (int i = 0; i < N; i++)
            {
                // Bin times are evenly spaced in log10 from T2min to T2max inclusive; T2min = 1,
                // T2max = 1000 and N = 4 give 1, 10, 100, 1000. T2range scales each by 3 * r2 =
                // 0.0075.
                T2_init[i] = (float)Math.Pow(10, (Math.Log10(T2min) + Math.Log10(T2max / T2min) * i / (N - 1)));
                T2range[i] = 3f * r2 * T2_init[i];
            }
            float[] x = new float[N];
            float[] phi = new float[N];
            float[,] G = new float[N, 8];
            float[,] A = new float[N, 8];
            float[] beta = new float[N];
            float[,] u = new float[N, 8];
            float[,] v = new float[N, 8];
            float[,] w = new float[N, 8];
            float[,] t = new float[N, 8];
            float[,] binsets = new float[N, 8];
            float[,] kernel = new float[M, N];
            float[] amp = new float[N];
            float[] e = new float[M];
            float[] r = new float[M];
            float[,] kernelt = new float[N, M];
            float[] XYt = new float[N];
            float[] Ye = new float[M];
            float[] yr = new float[N];
            float[] ye = new float[M];
            float[] chi = new float[8];
            float[,] T2re = new float[N, 8];
            float[] phiG = new float[N];
            float[] phiA = new float[N];
            float[] b1 = new float[7];
            float[] FBs = new float[7];
            float[] FBc = new float[7];
            float[] T2Dist = new float[N];
            float[] T2sCum = new float[N];
            float[] T2cCum = new float[N];
            float[] T2cSort = new float[N];
            float[] T2sSort = new float[N];
            float[] wBest = new float[N];
            float[] tBest = new float[N];

            //采用循环计算8条含水饱和度曲线对应的T2分布
            for (int jj = 0; jj < 8; jj++)
            {
                for (int i = 0; i < N; i++)
                {
                    Cd[i] = Y[i, jj];

                    // For each bin, Cd gives x, then phi, then A as the positive root of x*A^2 +
                    // phi*A - T2range^2 = 0, then G = Cd * A and beta. These feed u, w, t and v,
                    // where the beta term of w is multiplied by 0, so w is pi * A^3.
                    x[i] = (float)(0.5f * Cd[i] * Cd[i] - Cd[i] * Math.Sqrt(1 - Cd[i] * Cd[i]) + Math.Sqrt(1 - Cd[i] * Cd[i]));//lamda_e
                    phi[i] = Cd[i] * T2range[i];//omega0_e
                    A[i, jj] = (float)((-phi[i] + Math.Sqrt(phi[i] * phi[i] + 4 * x[i] * T2range[i] * T2range[i])) / (2 * x[i]));//x_e
                    G[i, jj] = Cd[i] * A[i, jj];
                    beta[i] = (float)(A[i, jj] - Math.Sqrt(A[i, jj] * A[i, jj] - G[i, jj] * G[i, jj]));

                    u[i, jj] = 4 * pi * A[i, jj] * (A[i, jj] - beta[i]);
                    w[i, jj] = 1 * pi * A[i, jj] * A[i, jj] * A[i, jj] - 0f * pi * beta[i] * (3 * G[i, jj] * G[i, jj] + beta[i] * beta[i]);
                    t[i, jj] = (float)(2 * pi * G[i, jj] * G[i, jj] * (T2range[i] - Math.Sqrt(A[i, jj] * A[i, jj] - G[i, jj] * G[i, jj])));
                    v[i, jj] = (float)(4 * pi * G[i, jj] * (T2range[i] - Math.Sqrt(A[i, jj] * A[i, jj] - G[i, jj] * G[i, jj])) + 2 * pi * G[i, jj] * G[i, jj]);
                    // binsets is the relaxation time the kernel uses for this bin under profile
                    // jj. For a row with Cd = 0, x = 1, A = T2range, G = 0, t = v = 0 and u = 4 *
                    // pi * A^2, so binsets = A / (4 * r2) = 0.75 * T2_init.
                    binsets[i, jj] = (w[i, jj] + t[i, jj]) / ((v[i, jj] + u[i, jj]) * r2);//T2c_sb
                }

                for (int i = 0; i < M; i++)
                {
                    for (int j = 0; j < N; j++)
                    {
                        // Model echo at time Set[i] from unit amplitude in bin j.
                        kernel[i, j] = (float)Math.Exp(-1d * Set[i] / binsets[j, jj]);//T2分布核矩阵
                    }
                }
                for (int i = 0; i < N; i++)
                    amp[i] = 0.0f;
                // With amplitudes at zero, e is zero, so the first residual is the smoothed echo
                // itself and XYt = kernel^T * r is the first search direction.
                MatrixMultiply(kernel, amp, M, N, 1, e);
                for (int i = 0; i < M; i++)
                    r[i] = echov[i] - e[i];//残差
                Transpose(kernel, kernelt, M, N);
                MatrixMultiply(kernelt, r, N, M, 1, XYt);
                int ke = 0;
                // Conjugate gradient on the normal equations. alpha is the step along XYt, amp and
                // r are updated, and gamma, the ratio of the new to the old squared norm of
                // kernel^T * r, blends the next direction. The loop stops when the squared
                // residual norm is at most eps or after km steps; km = 0 leaves amp at zero.
                while (Norm(r, M) * Norm(r, M) > eps && ke < km)
                {
                    MatrixMultiply(kernelt, r, N, M, 1, yr);
                    float sOld = Norm(yr, N) * Norm(yr, N);
                    MatrixMultiply(kernel, XYt, M, N, 1, Ye);
                    float alpha = sOld / (Norm(Ye, M) * Norm(Ye, M));
                    for (int i = 0; i < N; i++)
                    {
                        amp[i] = amp[i] + alpha * XYt[i];
                    }
                    // Same product as above, since XYt has not changed.
                    MatrixMultiply(kernel, XYt, M, N, 1, Ye);
                    for (int i = 0; i < M; i++)
                    {
                        r[i] = r[i] - alpha * Ye[i];
                    }
                    MatrixMultiply(kernelt, r, N, M, 1, yr);
                    float gamma = Norm(yr, N) * Norm(yr, N) / sOld;
                    for (int i0 = 0; i0 < N; i0++)
                    {
                        yr[i0] = yr[i0] + gamma * XYt[i0];
                    }
                    for (int i = 0; i < N; i++)
                    {
                        XYt[i] = yr[i];
                    }
                    ke = ke + 1;
                }
                // Negative amplitudes are clipped after the fit, and the misfit below is computed
                // from the clipped values.
                for (int i = 0; i < N; i++)
                {
                    if (amp[i] < 0)
                        amp[i] = 0.0f;
                }

                //求每种T2分布的均方根误差
                float err = 0.0f;
                MatrixMultiply(kernel, amp, M, N, 1, ye);
                for (int i = 0; i < M; i++)
                {
                    err += (echov[i] - ye[i]) * (echov[i] - ye[i]);
                }
                // RMS misfit, dividing by M - 1.
                chi[jj] = (float)Math.Sqrt(err / (M - 1));
                for (int i = 0; i < N; i++)
                {
                    T2re[i, jj] = amp[i];
                }
            }

            //核心含水饱和度值，与归一化后的累计序列进行插值 0.05 0.16 0.25 0.5 0.75 0.84 0.95
            b1[0] = 0.05f;
            b1[1] = 0.16f;
            b1[2] = 0.25f;
            b1[3] = 0.5f;
            b1[4] = 0.75f;
            b1[5] = 0.84f;
            b1[6] = 0.95f;

            //找出均方根误差最小的一条T2分布
            float minChi = chi[0];
            int nbet = 0;
            // Strict < keeps the earliest profile on ties.
            for (int i = 1; i < 8; i++)
            {
                if (chi[i] < minChi)
                {
                    minChi = chi[i];
                    nbet = i;
                }
            }

            for (int i = 0; i < N; i++)
            {
                Cd[i] = Y[i, nbet];
                T2[i] = T2re[i, nbet];
                binset[i] = binsets[i, nbet];
                wBest[i] = w[i, nbet];
                tBest[i] = t[i, nbet];
                phiA[i] = A[i, nbet];
                phiG[i] = G[i, nbet];
            }

            for (int i = 0; i < N; i++)
            {
                // The two fractions sum to 1, so T2s[i] + T2c[i] = T2[i] in each bin.
                T2s[i] = wBest[i] / (wBest[i] + tBest[i]) * T2[i]; //计算T2s
                T2c[i] = tBest[i] / (wBest[i] + tBest[i]) * T2[i]; //计算T2c
            }

            for (int i = 0; i < N; i++)
            {
                // Maps A and G to log2(500 / value), so halving a value adds 1 to the scale.
                phiA[i] = (float)Math.Log10(500f / phiA[i]) / (float)Math.Log10(2);
                phiG[i] = (float)Math.Log10(500f / phiG[i]) / (float)Math.Log10(2);
                T2cSort[i] = T2c[i];
                T2sSort[i] = T2s[i];
            }
            // Sorts each scale ascending and carries its split amplitudes along, so the cumulative
            // sums run in scale order and phiA and phiG stay aligned with them for the
            // interpolation.
            SortPairs(phiA, T2sSort, N);
            SortPairs(phiG, T2cSort, N);
            T2Dist[0] = T2[0];
            T2cCum[0] = T2cSort[0];
            T2sCum[0] = T2sSort[0];
            for (int i = 1; i < N; i++)
            {
                T2Dist[i] = T2Dist[i - 1] + T2[i];
                T2cCum[i] = T2cCum[i - 1] + T2cSort[i];
                T2sCum[i] = T2sCum[i - 1] + T2sSort[i];
            }
            // Taken before normalisation, so PTR is the total T2c amplitude.
            PTR = T2cCum[N - 1];
            T2lm = 1f;
            for (int i = 0; i < N; i++)
            {
                // Amplitude-weighted geometric mean of the bin relaxation times; a zero total
                // amplitude yields NaN.
                T2lm = (float)(T2lm * Math.Pow(binset[i], T2[i] / T2Dist[N - 1]));//T2分布的对数平均值
            }
            for (int i = 0; i < N; i++)
            {
                // Each curve now ends at 1, and an all-zero part divides by zero.
                T2sCum[i] = T2sCum[i] / T2sCum[N - 1];//归一化
                T2cCum[i] = T2cCum[i] / T2cCum[N - 1];//归一化
            }
            for (int i = 0; i < 7; i++)
            {
                for (int j = 1; j < N; j++)
                {
                    // For each fraction b, finds cum[j-1] <= b < cum[j] and interpolates the scale
                    // linearly: cum 0.4 and 0.6 at scale 3 and 4 put b = 0.5 at 3.5. A flat
                    // segment exactly at b takes the left value and stops, and b below cum[0]
                    // leaves the entry at 0.
                    if (b1[i] == T2sCum[j - 1] && b1[i] == T2sCum[j])
                    {
                        FBs[i] = phiA[j - 1];
                        break;
                    }
                    if (b1[i] >= T2sCum[j - 1] && b1[i] < T2sCum[j])
                    {
                        FBs[i] = (phiA[j] - phiA[j - 1]) / (T2sCum[j] - T2sCum[j - 1]) * (b1[i] - T2sCum[j - 1]) + phiA[j - 1];
                    }
                }
            }
            for (int i = 0; i < 7; i++)
            {
                for (int j = 1; j < N; j++)
                {
                    if (b1[i] == T2cCum[j - 1] && b1[i] == T2cCum[j])
                    {
                        FBc[i] = phiG[j - 1];
                        break;
                    }
                    if (b1[i] >= T2cCum[j - 1] && b1[i] < T2cCum[j])
                    {
                        FBc[i] = (phiG[j] - phiG[j - 1]) / (T2cCum[j] - T2cCum[j - 1]) * (b1[i] - T2cCum[j - 1]) + phiG[j - 1];
                    }
                }
            }
            // FB entries 0 to 6 are the scale values at 5, 16, 25, 50, 75, 84 and 95 percent. sp
            // combines the 16 to 84 and 5 to 95 widths, skp compares each pair's midpoint with the
            // median, kp divides the 5 to 95 width by 2.44 times the 25 to 75 width, and dm
            // averages the 16, 50 and 84 points.
            sps = (FBs[5] - FBs[1]) / 4.0f + (FBs[6] - FBs[0]) / 6.6f;
            spc = (FBc[5] - FBc[1]) / 4.0f + (FBc[6] - FBc[0]) / 6.6f;
            skps = ((FBs[5] + FBs[1] - 2 * FBs[3]) / (2 * (FBs[5] - FBs[1]))) + ((FBs[6] + FBs[0] - 2 * FBs[3]) / (2 * (FBs[6] - FBs[0])));
            skpc = ((FBc[5] + FBc[1] - 2 * FBc[3]) / (2 * (FBc[5] - FBc[1]))) + ((FBc[6] + FBc[0] - 2 * FBc[3]) / (2 * (FBc[6] - FBc[0])));
            kps = (FBs[6] - FBs[0]) / ((FBs[4] - FBs[2]) * 2.44f);
            kpc = (FBc[6] - FBc[0]) / ((FBc[4] - FBc[2]) * 2.44f);
            dms = (FBs[1] + FBs[3] + FBs[5]) / 3.0f;
            dmc = (FBc[1] + FBc[3] + FBc[5]) / 3.0f;
            // 1000 * 2^(-1 - dm) equals 500 * 2^(-dm), the inverse of the log2(500 / value) scale:
            // dm = 2 gives 125.
            dms = (float)Math.Pow(2, -1 - dms) * 1000;
            dmc = (float)Math.Pow(2, -1 - dmc) * 1000;
        }//计算方法




        /// <summary>
        /// Writes the col-by-row transpose into B, which the caller allocates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Transpose(float[,] A, float[,] B, int row, int col)
        {
            for (int i = 0; i < col; i++)
                for (int j = 0; j < row; j++)
                    B[i, j] = A[j, i];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MatrixMultiply(float[,] a, float[] b, int a_row, int a_col, int b_col, float[] Z)
        {

            // Copies a into a row-major flat array, then sets Z = a * b with b read as a flat
            // a_col by b_col array. Z must hold a_row * b_col values and is overwritten. Every
            // call here passes b_col = 1, making it a matrix-vector product.
            float[] A = new float[a_row * a_col];
            for (int i = 0; i < a_row; i++)
                for (int k = 0; k < a_col; k++)
                    A[i * a_col + k] = a[i, k];
            for (int i = 0; i <= a_row - 1; i++)
                for (int j = 0; j <= b_col - 1; j++)
                {
                    int C = i * b_col + j;
                    Z[C] = 0.0f;
                    //矩阵乘法的实现
                    for (int k = 0; k <= a_col - 1; k++)
                        //矩阵相乘不满足交换律，第一个矩阵取第i行乘以第二个矩阵取第j列
                        Z[C] = Z[C] + A[i * a_col + k] * b[k * b_col + j];
                }
        }
        //计算向量的范数
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float Norm(float[] h, int n)
        {
            // Euclidean length of the first n entries, which callers square again for squared
            // norms.
            int i;
            float sum = 0.0f;

            for (i = 0; i < n; i++)
            {
                sum += h[i] * h[i];
            }
            sum = (float)Math.Sqrt(sum);
            return sum;
        }
        //按x对两个数组一起排序
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortPairs(float[] x, float[] y, int n)
        {
            // Exchange sort ascending by x that moves y in step; equal keys are swapped too, so
            // the order of ties is not kept.
            for (int i = 0; i < n - 1; i++)
                for (int j = i + 1; j < n; j++)
                    if (x[j] <= x[i])
                    {
                        float temp = x[i]; float temp2 = y[i]; x[i] = x[j]; y[i] = y[j];
                        x[j] = temp; y[j] = temp2;
                    }
        }
    }
}
