/*
 * Recovers a non-negative distribution of amplitudes over a grid of relaxation times from a
 * decaying echo train. Each double Inversion overload builds a kernel with one row per echo and
 * one column per grid time. SolveRegularized then forms the normal equations with an alfa ridge
 * term, borders them with the data terms and hands them to SolveNonNegative, which sweeps pivots
 * through SweepPivot. The float overloads only widen their inputs, call the matching double
 * overload and narrow the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR_SpecialMethod
{
    public class T2Inversion
    {
        /// <summary>
        /// 由vb原码改写的T2反演算法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] Inversion(List<double> ECHO, List<double> ECHOTime, List<double> t2time, double ALFA,double weight)
        {
            double[,] A = new double[ECHO.Count, t2time.Count];
            for (int i = 0; i < ECHO.Count; i++)
            {
                for (int j = 0; j < t2time.Count; j++)
                {
                    // A[i,j] is the fraction of a component with time t2time[j] still present at
                    // ECHOTime[i]. For example, an echo time of 0.9 and a T2 of 0.9 give e^-1 ≈
                    // 0.368. ECHOTime must have at least ECHO.Count entries.
                    A[i, j] =  Math.Exp(-ECHOTime[i] / t2time[j]);
                }
            }
           return SolveRegularized(A, ECHO.ToArray(), ALFA, weight);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] Inversion(List<double> ECHO, List<double> ECHOTime, List<double> t2time, double ALFA,double TW,double TWfactor, double weight)
        {
            double[,] A = new double[ECHO.Count, t2time.Count];
            for (int i = 0; i < ECHO.Count; i++)
            {
                for (int j = 0; j < t2time.Count; j++)
                {
                    // The extra factor 1 - exp(-TW/TWfactor/T2) scales down components whose T2 is
                    // long compared with TW/TWfactor. For example, T2 equal to TW/TWfactor gives 1
                    // - e^-1 ≈ 0.632.
                    A[i, j] = Math.Exp(-ECHOTime[i] / t2time[j])*
                                 (1 - Math.Exp(-TW / TWfactor / t2time[j]));
                }
            }
            return SolveRegularized(A, ECHO.ToArray(), ALFA, weight);
           
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] Inversion(List<float> ECHO, List<float> ECHOTime, List<float> t2time, float ALFA, float weight)
        {
            List<double> ECHOList = new List<double>();
            List<double> ECHOTimeList = new List<double>();
            List<double> T2TimeList = new List<double>();
            // Echo times are copied only up to ECHO.Count, so any extra entries in ECHOTime are
            // dropped.
            for (int i = 0; i < ECHO.Count; i++)
            {
                ECHOList.Add(ECHO[i]);
                ECHOTimeList.Add(ECHOTime[i]);
            }
            for (int i = 0; i < t2time.Count; i++)
            {
                T2TimeList.Add(t2time[i]);
            }
            double Alfa = ALFA;
            double K = weight;
            double[] ouput = Inversion(ECHOList, ECHOTimeList, T2TimeList, Alfa, K);
            float[] doutput = new float[ouput.Length];
            for (int i = 0; i < ouput.Length; i++)
            {
                doutput[i] = (float)ouput[i];

            }
            return doutput;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] Inversion(List<float> ECHO, List<float> ECHOTime, List<float> t2time, float ALFA, float TW, float TWFactor, float weight)
        {
            List<double> ECHOList = new List<double>();
            List<double> ECHOTimeList = new List<double>();
            List<double> T2TimeList = new List<double>();
            for (int i = 0; i < ECHO.Count; i++)
            {
                ECHOList.Add(ECHO[i]);
                ECHOTimeList.Add(ECHOTime[i]);
            }
            for (int i = 0; i < t2time.Count; i++)
            {
                T2TimeList.Add(t2time[i]);
            }
            double Alfa = ALFA;
            double K = weight;
            double[] ouput = Inversion(ECHOList, ECHOTimeList, T2TimeList, Alfa, TW, TWFactor, K);
            float[] doutput = new float[ouput.Length];
            for (int i = 0; i < ouput.Length; i++)
            {
                doutput[i] = (float)ouput[i];

            }
            return doutput;
        }
        /// <summary>
        /// 反演算法的核心部分，主要是解正则方程组获取信号分量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double[] SolveRegularized(double[,] A, double[] d, double alfa, double weight)
        {

            // R is A transposed times A. It is sized one larger than the grid to match the
            // bordered matrix, and its extra row and column stay zero.
            double[,] R = new double[A.GetLength(1) + 1, A.GetLength(1) + 1];
            for (int j = 0; j < A.GetLength(1); j++)
            {
                for (int k = 0; k < A.GetLength(1); k++)
                {
                    R[j, k] = 0;
                    for (uint ii = 0; ii < d.Length; ii++)
                        R[j, k] = R[j, k] + A[ii, j] * A[ii, k];
                }
            }
            double[] y = new double[A.GetLength(1)];
            double[] EY = new double[A.GetLength(1) + 1];
            double[,] E = new double[A.GetLength(1) + 1, A.GetLength(1) + 1];
            double[,] iE = new double[A.GetLength(1) + 1, A.GetLength(1) + 1];
            int nRow = A.GetLength(1);
            int nCol = d.Length;
            // The border column gets A transposed times d, mirrored into the border row, and the
            // corner gets d·d. E therefore becomes [[AᵀA, Aᵀd], [dᵀA, dᵀd]].
            for (int j = 0; j < nRow; j++)
            {
                E[j, nRow] = 0;
                for (uint ii = 0; ii < nCol; ii++)
                    E[j, nRow] = E[j, nRow] + A[ii, j] * d[ii];
            }
            for (int j = 0; j < nRow; j++)
                E[nRow, j] = E[j, nRow];
            E[nRow, nRow] = 0;
            for (uint ii = 0; ii < nCol; ii++)
                E[nRow, nRow] = E[nRow, nRow] + d[ii] * d[ii];
            for (int j = 0; j < nRow; j++)
                for (int k = 0; k < nRow; k++)
                    E[j, k] = R[j, k];
            // alfa is added only to the grid diagonal, not the corner, which pulls the amplitudes
            // toward zero; a larger alfa pulls harder.
            for (int j = 0; j < nRow; j++)
                E[j, j] = E[j, j] + alfa;

            // EY is scratch space for SweepPivot and needs nRow + 1 entries, matching the bordered
            // size.
            SolveNonNegative(E, iE, nRow + 1, nRow, EY);

            for (int j = 0; j < nRow; j++)
            {
                // After the sweeps the border column holds the amplitudes, and any negative value
                // left is clipped to zero.
                y[j] = iE[j, nRow];
                if (y[j] < 0) y[j] = 0;
            }
            return y;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="GT">行数为列数+1（增广矩阵）</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SolveNonNegative(double[,] GT, double[,] GB, int M, int N, double[] DH)
        {

            int i, j, k;
            // ci = N - 1 caps how many removal sweeps the loop below may run.
            var ci = N - 1; var jx = -1.0;
            // GB is a working copy, so GT is never altered.
            for (i = 0; i < N + 1; i++)
            {
                for (j = 0; j < N + 1; j++)
                    GB[i, j] = GT[i, j];
            }
            double dm6;
            // The first pass sweeps every grid pivot, last to first, with c = -1.
            for (k = 0; k < N; k++)
            {
                j = N - k - 1;
                SweepPivot(GB, M, N + 1, j, jx, DH);
            }
            int dh = 0; dm6 = 0.0; j = -1;
            for (i = 0; i < N; i++)
            {
                // A sweep with c = -1 turns a positive diagonal negative, and re-sweeping with c =
                // 1 turns it positive again. A negative GB[i,i] therefore marks variable i as
                // currently swept in. Among those, the one with the most negative border value is
                // picked.
                if (GB[i, N] < dm6 && GB[i, i] < 0.0)
                {
                    dm6 = GB[i, N];
                    j = i;
                }
            }
            while (j != -1)
            {
                dh++;
                // At most N - 1 re-sweeps run, so for N = 30 the loop stops after 29 even if
                // candidates remain.
                if (dh > ci) break;
                jx = 1.0;
                SweepPivot(GB, M, N + 1, j, jx, DH);
                dm6 = 0.0; j = -1;
                for (i = 0; i < N; i++)
                {
                    if (GB[i, N] < dm6 && GB[i, i] < 0.0)
                    {
                        dm6 = GB[i, N];
                        j = i;
                    }
                }
            }

            for (int i1 = 0; i1 < N; i1++)
            {
                // A variable swept back out has a positive diagonal, and its amplitude is forced
                // to zero.
                if (GB[i1, i1] > 0)
                {
                    GB[i1, N] = 0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SweepPivot(double[,] A, int ROWS, int COLS, int j,
                    double c, double[] y)
        {

            int i, k;
            double alpha;
            // The pivot is read before row and column j are cleared, and it must be non-zero
            // because every update divides by it.
            alpha = A[j, j];
            // y gathers column j above the pivot and row j from the pivot onward, so only the
            // upper triangle is read; this relies on the matrix being symmetric.
            for (int m5 = 0; m5 <= j; m5++)
            {
                y[m5] = A[m5, j];
                A[m5, j] = 0;
            }
            for (int m5 = j; m5 < COLS; m5++)
            {
                y[m5] = A[j, m5];
                A[j, m5] = 0;
            }
            // Setting y[j] = c makes the rank-one update write -c·y[k]/alpha into row and column
            // j. For example, c = -1 leaves A[j,j] = -1/alpha.
            y[j] = c;
            for (i = 0; i < COLS; i++)
                for (k = 0; k < COLS; k++)
                    A[i, k] = A[i, k] - y[i] * y[k] / alpha;
        }
    }
}
