/*
 * Computes a singular value decomposition with one-sided Jacobi rotations in double precision. A
 * wide input is transposed first so the working matrix never has fewer rows than columns. The
 * method rotates pairs of columns until they are orthogonal, applying the same rotations to V. It
 * then reads the singular values off the column norms and sorts them in descending order. The
 * transposition is undone at the end by swapping U and V.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 奇异值分解 a = U·diag(S)·Vᵀ of an m×n matrix by one-sided Jacobi rotations. With k = min(m, n),
    /// U is m×k, S holds the k singular values in descending order and V is n×k. The array passed in
    /// is left unchanged.
    /// </summary>
    public class SVD_Float
    {
        public float[,] U;
        public float[] S;
        public float[,] V;

        /// <summary>
        /// Returns false when the rotations did not converge to eps within the sweep limit; U, S and
        /// V then hold the last approximation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SVD(float[,] a, float eps)
        {
            int m = a.GetLength(0);
            int n = a.GetLength(1);
            bool transposed = m < n;  // 行数少于列数时分解转置矩阵
            int rows = transposed ? n : m;
            int cols = transposed ? m : n;
            // The work is done in double on copies, so a is never written and rounding stays
            // small.
            double[,] w = new double[rows, cols];
            double[,] v = new double[cols, cols];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    w[i, j] = transposed ? a[j, i] : a[i, j];
                }
            }
            for (int j = 0; j < cols; j++)
            {
                // V starts as the identity. Applying every rotation to it too keeps W = A·V true
                // throughout.
                v[j, j] = 1;
            }

            bool converged = false;
            // Runs at most 60 sweeps. Each sweep visits every column pair once, and a sweep with
            // no rotation ends the loop.
            for (int sweep = 0; sweep < 60 && !converged; sweep++)
            {
                converged = true;
                for (int p = 0; p < cols - 1; p++)
                {
                    for (int q = p + 1; q < cols; q++)
                    {
                        double alpha = 0, beta = 0, gamma = 0;
                        for (int i = 0; i < rows; i++)
                        {
                            // alpha and beta are the squared norms of columns p and q, and gamma
                            // is their dot product.
                            alpha += w[i, p] * w[i, p];
                            beta += w[i, q] * w[i, q];
                            gamma += w[i, p] * w[i, q];
                        }
                        // Skips the pair when the cosine between the two columns is within eps.
                        // With eps 1e-6, a pair stops being rotated once its cosine is within
                        // about 1e-6 of zero.
                        if (Math.Abs(gamma) <= eps * Math.Sqrt(alpha * beta) || gamma == 0)
                        {
                            continue;
                        }
                        converged = false;
                        double zeta = (beta - alpha) / (2 * gamma);
                        // t is the smaller root of t² + 2ζt − 1 = 0, so the angle stays within
                        // 45°. Math.Sign(0) returns 0, which would give t = 0 and no rotation, so
                        // zero is mapped to 1. For example, alpha = beta gives ζ = 0, t = 1 and c
                        // = s = 1/√2.
                        double t = Math.Sign(zeta == 0 ? 1 : zeta) / (Math.Abs(zeta) + Math.Sqrt(1 + zeta * zeta));
                        double c = 1 / Math.Sqrt(1 + t * t);
                        double s = c * t;
                        // The same plane rotation on W and V makes columns p and q orthogonal
                        // while keeping W = A·V.
                        Rotate(w, rows, p, q, c, s);
                        Rotate(v, cols, p, q, c, s);
                    }
                }
            }

            // Once the columns of W are orthogonal, W = U·diag(S), so each column's norm is its
            // singular value.
            double[] sigma = new double[cols];
            for (int j = 0; j < cols; j++)
            {
                double sum = 0;
                for (int i = 0; i < rows; i++)
                {
                    sum += w[i, j] * w[i, j];
                }
                sigma[j] = Math.Sqrt(sum);
            }
            int[] order = new int[cols];
            for (int j = 0; j < cols; j++)
            {
                order[j] = j;
            }
            // Sorting a clone keeps sigma in column order for the indexing below. For example,
            // sigma {2, 5, 1} sorts order to {2, 0, 1}, which reverses to {1, 0, 2} and gives S =
            // {5, 2, 1}.
            Array.Sort((double[])sigma.Clone(), order);
            Array.Reverse(order);

            // 列归一化得到左奇异向量; 转置时左右互换
            float[,] left = new float[rows, cols];
            float[,] right = new float[cols, cols];
            S = new float[cols];
            for (int k = 0; k < cols; k++)
            {
                int j = order[k];
                S[k] = (float)sigma[j];
                for (int i = 0; i < rows; i++)
                {
                    // A zero singular value leaves its column of U all zeros instead of dividing
                    // by zero.
                    left[i, k] = sigma[j] > 0 ? (float)(w[i, j] / sigma[j]) : 0f;
                }
                for (int i = 0; i < cols; i++)
                {
                    right[i, k] = (float)v[i, j];
                }
            }
            // The transposed input gives Aᵀ = U'·S·V'ᵀ, so A = V'·S·U'ᵀ and the two factors swap
            // roles.
            U = transposed ? right : left;
            V = transposed ? left : right;
            return converged;
        }

        private static void Rotate(double[,] x, int rows, int p, int q, double c, double s)
        {
            for (int i = 0; i < rows; i++)
            {
                double xp = x[i, p];
                double xq = x[i, q];
                x[i, p] = c * xp - s * xq;
                x[i, q] = s * xp + c * xq;
            }
        }
    }
}
