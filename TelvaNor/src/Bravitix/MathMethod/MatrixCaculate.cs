/*
 * Dense matrix routines on two-dimensional float and double arrays: real matrix products,
 * matrix-by-vector products, complex products with real and imaginary parts held in separate
 * arrays, transposition, inverses of general real, symmetric real and complex square matrices, and
 * determinants. The class has no fields, so methods share no state and can be called in any order.
 * Most routines come as float and double overloads with the same steps. Checked shape mismatches
 * and near-zero pivots write a message to the console and return null, false or 0 instead of
 * throwing. Products and transposes allocate new arrays, while the inverses and determinants
 * overwrite the caller's arrays as they work.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;//For the [MethodImpl(MethodImplOptions.NoInlining)]

namespace Bravitix.MathMethod
{
    /// <summary>
    /// Each call works only on the arrays passed in and keeps nothing between calls.
    /// </summary>
    public class MatrixCaculate
    {
        /// <summary>
        /// 矩阵乘法
        /// </summary>
        /// <param name="LeftMatrix">Left side of the matrix</param>
        /// <param name="RightMatrix">Right side of the matrix</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[,] RealMatrixMultiplication(float[,] LeftMatrix,float[,] RightMatrix)
        {
            // A 2×3 left and a 3×4 right pass this check, while a 3×2 left with the same right
            // fails because 2 ≠ 3. Only the inner sizes are compared, so a result is always left
            // rows by right columns. On failure a message goes to the console and null is
            // returned, so callers must test the result before using it.
            if (LeftMatrix.GetLength(1) != RightMatrix.GetLength(0))//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                return null;
            }

            int LeftMatrixRows = LeftMatrix.GetLength(0);
            int LeftMatrixCols = LeftMatrix.GetLength(1);
            int RightMatrixRows = RightMatrix.GetLength(0);
            int RightMatrixCols = RightMatrix.GetLength(1);

            // The new array starts zero-filled and every cell is written exactly once below, so
            // neither input is modified.
            float[,] Result = new float[LeftMatrixRows, RightMatrixCols];

            int i, j, k;
            // Each output cell is the dot product of left row i and right column j. For example,
            // [[1,2],[3,4]] times [[5,6],[7,8]] gives Result[0,1] = 1·6 + 2·8 = 22. The work is
            // rows × cols × inner multiplications.
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    // The sum restarts for every cell and is accumulated in float, so long inner
                    // dimensions collect float rounding; the double overloads accumulate in
                    // double.
                    float sum = 0;
                    for (k = 0; k < LeftMatrixCols; k++)
                    {
                        sum += LeftMatrix[i, k] * RightMatrix[k, j];
                    }
                    Result[i, j] = sum;
                }
            }
            return Result;
        }
        /// <summary>
        /// Matrix times column vector: the vector acts as an n×1 matrix, so its length must equal
        /// the left column count, and the result has one entry per left row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] RealMatrixMultiplication(float[,] LeftMatrix, float[] RightMatrix)
        {
            if (LeftMatrix.GetLength(1) != RightMatrix.Length)//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                return null;
            }

            // After the check this equals the left column count, so k walks across each left row.
            int RightMatrixRows = RightMatrix.GetLength(0);//向量方向，控制内层循环次数，根据矩阵乘法规则

            int LeftMatrixRows = LeftMatrix.GetLength(0);
            // Fixed at 1 because the vector is a single column. The j loop below therefore runs
            // exactly once, and j is never used as an index.
            int RightMatrixCols = 1;

            float[] Result = new float[LeftMatrixRows];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    float sum = 0;
                    for (k = 0; k < RightMatrixRows; k++)
                    {
                        // Example: [[1,2],[3,4]] times [5,6] gives [1·5 + 2·6, 3·5 + 4·6] = [17,
                        // 39].
                        sum += LeftMatrix[i, k] * RightMatrix[k];
                    }

                    Result[i] = sum;
                }
            }
            return Result;
        }

        /// <summary>
        /// Same float product as the first overload, but it reports progress to the given
        /// BackgroundWorker once per left row. ReportProgress throws InvalidOperationException
        /// unless the worker's WorkerReportsProgress is true, so callers must set it. bw must also
        /// be non-null once the shape check passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[,] RealMatrixMultiplication(BackgroundWorker bw,float[,] LeftMatrix, float[,] RightMatrix)
        {
            if (LeftMatrix.GetLength(1) != RightMatrix.GetLength(0))//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                return null;
            }

            int LeftMatrixRows = LeftMatrix.GetLength(0);
            int LeftMatrixCols = LeftMatrix.GetLength(1);
            int RightMatrixRows = RightMatrix.GetLength(0);
            int RightMatrixCols = RightMatrix.GetLength(1);

            float[,] Result = new float[LeftMatrixRows, RightMatrixCols];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                // Progress is sent before row i is computed, as a whole percentage truncated by
                // the int cast. With 4 rows the values are 0, 25, 50 and 75, and 100 is never sent
                // from here. Casting i to float first avoids integer division, which would give 0
                // for every row.
                bw.ReportProgress((int)((float)i / LeftMatrixRows * 100));
                for (j = 0; j < RightMatrixCols; j++)
                {
                    float sum = 0;
                    for (k = 0; k < LeftMatrixCols; k++)
                    {
                        sum += LeftMatrix[i, k] * RightMatrix[k, j];
                    }
                    Result[i, j] = sum;
                }
            }
            return Result;
        }
        /// <summary>
        /// Double counterpart of the first overload with identical steps; sums are held in double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[,] RealMatrixMultiplication(double[,] LeftMatrix, double[,] RightMatrix)
        {
            if (LeftMatrix.GetLength(1) != RightMatrix.GetLength(0))//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                return null;
            }

            int LeftMatrixRows = LeftMatrix.GetLength(0);
            int LeftMatrixCols = LeftMatrix.GetLength(1);
            int RightMatrixRows = RightMatrix.GetLength(0);
            int RightMatrixCols = RightMatrix.GetLength(1);

            double[,] Result = new double[LeftMatrixRows, RightMatrixCols];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    double sum = 0;
                    for (k = 0; k < LeftMatrixCols; k++)
                    {
                        sum += LeftMatrix[i, k] * RightMatrix[k, j];
                    }
                    Result[i, j] = sum;
                }
            }
            return Result;
        }
        /// <summary>
        /// Double matrix-times-vector; apart from the element type it follows the float vector
        /// overload step by step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] RealMatrixMultiplication(double[,] LeftMatrix, double[] RightMatrix)
        {
            if (LeftMatrix.GetLength(1) != RightMatrix.Length)//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                return null;
            }

            int RightMatrixRows = RightMatrix.GetLength(0);//向量方向，控制内层循环次数，根据矩阵乘法规则

            int LeftMatrixRows = LeftMatrix.GetLength(0);
            int RightMatrixCols = 1;

            double[] Result = new double[LeftMatrixRows];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    double sum = 0;
                    for (k = 0; k < RightMatrixRows; k++)
                    {
                        sum += LeftMatrix[i, k] * RightMatrix[k];
                    }

                    Result[i] = sum;
                }
            }
            return Result;
        }

        /// <summary>
        /// Complex product (A + iB)(C + iD), with each operand split into a real array and an
        /// imaginary array. The real part is AC − BD and the imaginary part is BC + AD, all formed
        /// in one pass over k. On a shape mismatch both outputs are set to null and false is
        /// returned; true means both outputs were filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PluralMatrixMultiplication(float[,] LeftRealMatrix, float[,] LeftImaginaryMatrix,
            float[,] RightRealMatrix, float[,] RightImaginaryMatrix,
            out float[,] ResultReal, out float[,] ResultImaginary)
        {
            // Only the real arrays' shapes are compared. Each imaginary array is indexed over the
            // same ranges as its real partner, so it must have the same dimensions.
            if (LeftRealMatrix.GetLength(1) != RightRealMatrix.GetLength(0))//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                ResultImaginary = null;
                ResultReal = null;
                return false;
            }

            int LeftMatrixRows = LeftRealMatrix.GetLength(0);
            int LeftMatrixCols = LeftRealMatrix.GetLength(1);
            int RightMatrixRows = RightRealMatrix.GetLength(0);
            int RightMatrixCols = RightRealMatrix.GetLength(1);

            ResultReal = new float[LeftMatrixRows, RightMatrixCols];
            ResultImaginary = new float[LeftMatrixRows, RightMatrixCols];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    // sum_real collects A·C and sum_real1 collects B·D; they are kept apart and
                    // subtracted only when the cell is finished. For a single term, (1+2i)(3+4i)
                    // gives 3 − 8 = −5 real and 2·3 + 1·4 = 10 imaginary.
                    float sum_real = 0;
                    float sum_real1 = 0;
                    float sum_imag = 0;
                    for (k = 0; k < LeftMatrixCols; k++)
                    {
                        sum_real += LeftRealMatrix[i, k] * RightRealMatrix[k, j];
                        sum_real1 += LeftImaginaryMatrix[i, k] * RightImaginaryMatrix[k, j];
                        sum_imag += (LeftImaginaryMatrix[i, k] * RightRealMatrix[k, j] + LeftRealMatrix[i, k] * RightImaginaryMatrix[k, j]);
                    }
                    ResultReal[i, j] = sum_real - sum_real1;
                    ResultImaginary[i, j] = sum_imag;
                }
            }
            return true;
        }
        /// <summary>
        /// Double version of the complex product, with the same steps and the same failure
        /// behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PluralMatrixMultiplication(double[,] LeftRealMatrix, double[,] LeftImaginaryMatrix,
            double[,] RightRealMatrix, double[,] RightImaginaryMatrix,
            out double[,] ResultReal, out double[,] ResultImaginary)
        {
            if (LeftRealMatrix.GetLength(1) != RightRealMatrix.GetLength(0))//判断符合矩阵的乘法规则（左矩阵的列数等于右矩阵的行数）
            {
                Console.WriteLine("矩阵的行列数不匹配，无法进行乘法运算！");
                ResultImaginary = null;
                ResultReal = null;
                return false;
            }

            int LeftMatrixRows = LeftRealMatrix.GetLength(0);
            int LeftMatrixCols = LeftRealMatrix.GetLength(1);
            int RightMatrixRows = RightRealMatrix.GetLength(0);
            int RightMatrixCols = RightRealMatrix.GetLength(1);

            ResultReal = new double[LeftMatrixRows, RightMatrixCols];
            ResultImaginary = new double[LeftMatrixRows, RightMatrixCols];

            int i, j, k;
            for (i = 0; i < LeftMatrixRows; i++)
            {
                for (j = 0; j < RightMatrixCols; j++)
                {
                    double sum_real = 0;
                    double sum_real1 = 0;
                    double sum_imag = 0;
                    for (k = 0; k < LeftMatrixCols; k++)
                    {
                        sum_real += LeftRealMatrix[i, k] * RightRealMatrix[k, j];
                        sum_real1 += LeftImaginaryMatrix[i, k] * RightImaginaryMatrix[k, j];
                        sum_imag += (LeftImaginaryMatrix[i, k] * RightRealMatrix[k, j] + LeftRealMatrix[i, k] * RightImaginaryMatrix[k, j]);
                    }
                    ResultReal[i, j] = sum_real - sum_real1;
                    ResultImaginary[i, j] = sum_imag;
                }
            }
            return true;
        }

        /// <summary>
        /// 转置矩阵
        /// </summary>
        /// <param name="OriginalMatrix">原矩阵</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[,] MatrixTransposition(float[,] OriginalMatrix)
        {
            // Dimensions are swapped, so a 2×3 input yields a 3×2 result. The input is only read,
            // and a 0×n input gives an empty n×0 result because the loops never run.
            float[,] TransposedMatrix = new float[OriginalMatrix.GetLength(1), OriginalMatrix.GetLength(0)];//新建空矩阵，用于保存将要转置的结果，注意行列变化
            for (int i = 0; i < OriginalMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < OriginalMatrix.GetLength(1); j++)
                {
                    TransposedMatrix[j, i] = OriginalMatrix[i, j];
                }

            }
            return TransposedMatrix;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[,] MatrixTransposition(double[,] OriginalMatrix)
        {
            // Double copy of the float transpose.
            double[,] TransposedMatrix = new double[OriginalMatrix.GetLength(1), OriginalMatrix.GetLength(0)];//新建空矩阵，用于保存将要转置的结果，注意行列变化
            for (int i = 0; i < OriginalMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < OriginalMatrix.GetLength(1); j++)
                {
                    TransposedMatrix[j, i] = OriginalMatrix[i, j];
                }

            }
            return TransposedMatrix;
        }
        /// <summary>
        /// 实数矩阵求逆
        /// 方阵才有逆矩阵。
        /// </summary>
        /// <param name="OriginalMataix">原矩阵</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[,] RealMatrixInverse(float[,] OriginalMataix)
        {
            float[,] InversedMatrix = new float[OriginalMataix.GetLength(1), OriginalMataix.GetLength(0)];
            int i, j, k;
            // The order comes from the row count alone, and every loop below runs over 0..n−1 in
            // both indices, so the input must be square. The caller's array is overwritten and
            // then returned, so the original values are lost. On a near-zero pivot null is
            // returned and the array is left part-way through elimination.
            int MatrixLength = OriginalMataix.GetLength(0);
            float max, temp;
            // IndexI[k] and IndexJ[k] record which row and column were moved into position k at
            // step k. They are replayed in reverse at the end to put the inverse back in the
            // original order.
            int[] IndexI = new int[MatrixLength];
            int[] IndexJ = new int[MatrixLength];
            // In-place Gauss-Jordan elimination with full pivoting. At each step the largest
            // remaining entry is moved to (k,k), its cell is replaced by its reciprocal, and the
            // rest of the array is updated. After n steps the array holds the inverse of the row-
            // and column-permuted matrix.
            for (k = 0; k <= MatrixLength - 1; k++)
            {
                max = 0;
                // Only the lower-right block with i, j ≥ k is searched, because earlier rows and
                // columns are already pivoted. The strict > keeps the first maximum met in
                // row-major order when values tie.
                for (i = k; i <= MatrixLength - 1; i++)
                {
                    for (j = k; j <= MatrixLength - 1; j++)
                    {
                        temp = Math.Abs(OriginalMataix[i, j]);
                        if (temp > max)
                        {
                            max = temp; IndexI[k] = i; IndexJ[k] = j;
                        }
                    }
                }
                // True when the largest remaining magnitude is so small that adding it to 1 leaves
                // 1 unchanged in double arithmetic, which includes an exact zero; the matrix is
                // then treated as singular. The float max is widened to double before the test.
                if (max + 1d == 1d)
                {
                    Console.WriteLine("此矩阵为奇异阵，没有逆阵！");
                    return null;
                }
                // The whole row is exchanged across all n columns, not just from column k on. This
                // keeps values already stored for earlier steps aligned with the rest of their
                // row.
                if (IndexI[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMataix[k, j];//交换这两行（交换行中的每个元素）
                        OriginalMataix[k, j] = OriginalMataix[IndexI[k], j];
                        OriginalMataix[IndexI[k], j] = temp;
                    }
                }
                if (IndexJ[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMataix[i, k];//交换这两列（交换列中的每个元素）
                        OriginalMataix[i, k] = OriginalMataix[i, IndexJ[k]];
                        OriginalMataix[i, IndexJ[k]] = temp;
                    }
                }

                // The pivot cell now holds its own reciprocal, computed in double and narrowed
                // back to float. The following loops read this reciprocal, so it must be stored
                // first.
                OriginalMataix[k, k] = (float)(1d / OriginalMataix[k, k]);
                for (j = 0; j <= MatrixLength - 1; j++)
                {
                    // Scales the pivot row by the reciprocal. The pivot cell itself is skipped
                    // because it already holds 1/pivot.
                    if (j != k) OriginalMataix[k, j] = OriginalMataix[k, j] * OriginalMataix[k, k];
                }
                // Removes the pivot column's contribution from every other row, using the already
                // scaled pivot row. This must run before the next loop overwrites the pivot
                // column, because it reads the old a[i,k].
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        for (j = 0; j <= MatrixLength - 1; j++)
                        {
                            if (j != k) OriginalMataix[i, j] = OriginalMataix[i, j] - OriginalMataix[i, k] * OriginalMataix[k, j];
                        }
                    }
                }
                // Each non-pivot entry of the pivot column becomes −a[i,k]/pivot. Worked case
                // [[1,2],[3,4]]: step 0 picks 4 at (1,1), swaps to [[4,3],[2,1]] and yields
                // [[0.25,0.75],[−0.5,−0.5]]. Step 1 pivots on −0.5 and yields [[−0.5,1.5],[1,−2]],
                // the inverse of the swapped matrix.
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k) OriginalMataix[i, k] = -OriginalMataix[i, k] * OriginalMataix[k, k];
                }
            }

            // Swaps are undone last-first. A row swap on the input becomes a column swap on the
            // inverse and vice versa, so IndexJ drives the row exchanges here and IndexI the
            // column exchanges. Continuing the example, step 0's record (1,1) swaps the rows and
            // then the columns of [[−0.5,1.5],[1,−2]], giving [[−2,1],[1.5,−0.5]], the inverse of
            // [[1,2],[3,4]].
            for (k = MatrixLength - 1; k >= 0; k--)//行列交换变回原来的矩阵。行占改变量少所以后循环
            {
                if (IndexJ[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMataix[k, j];
                        OriginalMataix[k, j] = OriginalMataix[IndexJ[k], j];
                        OriginalMataix[IndexJ[k], j] = temp;
                    }
                }
                if (IndexI[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMataix[i, k];
                        OriginalMataix[i, k] = OriginalMataix[i, IndexI[k]];
                        OriginalMataix[i, IndexI[k]] = temp;
                    }
                }
            }
            return OriginalMataix;

            //不可能矩阵逆的情况如下：

            //(1)非方阵（行数不等于列数的矩阵）没有逆矩阵

            //(2)行列式为0（代数余子式等于0，矩阵的秩不是满秩）的方阵没有逆矩阵(若矩阵没有满秩的话就化简不成单位矩阵，就不能对单位矩阵进行变换)

        }
        /// <summary>
        /// Double version of the in-place inverse, with the same pivot search, singular test,
        /// elimination order and final unswapping; the reciprocal is computed directly in double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[,] RealMatrixInverse(double[,] OriginalMataix)
        {
            double[,] InversedMatrix = new double[OriginalMataix.GetLength(1), OriginalMataix.GetLength(0)];
            int i, j, k;
            int MatrixLength = OriginalMataix.GetLength(0);
            double max, temp;
            int[] IndexI = new int[MatrixLength];
            int[] IndexJ = new int[MatrixLength];
            for (k = 0; k <= MatrixLength - 1; k++)
            {
                max = 0;
                for (i = k; i <= MatrixLength - 1; i++)
                {
                    for (j = k; j <= MatrixLength - 1; j++)
                    {
                        temp = Math.Abs(OriginalMataix[i, j]);
                        if (temp > max)
                        {
                            max = temp; IndexI[k] = i; IndexJ[k] = j;
                        }
                    }
                }
                // Same near-zero test as the float version, here on a double max.
                if (max + 1 == 1)
                {
                    Console.WriteLine("此矩阵为奇异阵，没有逆阵！");
                    return null;
                }
                if (IndexI[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMataix[k, j];
                        OriginalMataix[k, j] = OriginalMataix[IndexI[k], j];
                        OriginalMataix[IndexI[k], j] = temp;
                    }
                }
                if (IndexJ[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMataix[i, k];
                        OriginalMataix[i, k] = OriginalMataix[i, IndexJ[k]];
                        OriginalMataix[i, IndexJ[k]] = temp;
                    }
                }

                OriginalMataix[k, k] = 1 / OriginalMataix[k, k];
                for (j = 0; j <= MatrixLength - 1; j++)
                {
                    if (j != k) OriginalMataix[k, j] = OriginalMataix[k, j] * OriginalMataix[k, k];
                }
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        for (j = 0; j <= MatrixLength - 1; j++)
                        {
                            if (j != k) OriginalMataix[i, j] = OriginalMataix[i, j] - OriginalMataix[i, k] * OriginalMataix[k, j];
                        }
                    }
                }
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k) OriginalMataix[i, k] = -OriginalMataix[i, k] * OriginalMataix[k, k];
                }
            }

            // Reverse replay of the recorded swaps, exactly as in the float version.
            for (k = MatrixLength - 1; k >= 0; k--)
            {
                if (IndexJ[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMataix[k, j];
                        OriginalMataix[k, j] = OriginalMataix[IndexJ[k], j];
                        OriginalMataix[IndexJ[k], j] = temp;
                    }
                }
                if (IndexI[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMataix[i, k];
                        OriginalMataix[i, k] = OriginalMataix[i, IndexI[k]];
                        OriginalMataix[i, IndexI[k]] = temp;
                    }
                }
            }
            return OriginalMataix;
        }
        /// <summary>
        /// Inverts a in place and returns the same array, or null on a near-zero pivot. The size is taken from the row count, and
        /// the steps shown read only entries on or below the diagonal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[,] RealSymmetryMatrixInverse(float[,] a)
        {
            float temp;
            int n, k, s, j;
            n = a.GetLength(0);
            // Q holds one row of multipliers per pass; Q[0] is never written or read.
            float[] Q = new float[n];
            // Each of the n passes uses the current top-left entry as pivot, shifts the lower
            // triangle up and left by one, and appends a new last row built from the multipliers.
            // After n passes the lower triangle holds the inverse. No pivoting is done, so each
            // successive a[0,0] must stay away from zero.
            for (k = 0; k < n; k++)
            {
                // The pivot is always the current a[0,0]. It counts as zero when adding its
                // magnitude to 1 leaves 1 in double, and null is then returned with the array
                // partly rewritten.
                temp = a[0, 0];
                if (Math.Abs(temp) + 1d == 1d)
                {
                    Console.WriteLine("没有逆阵1\n");
                    return null;
                }
                // s = n − k − 1 counts down from n − 1 to 0. Multipliers with index b ≤ s are
                // negated, so fewer of them flip sign on each later pass.
                s = n - k - 1;
                for (int b = 1; b < n; b++)
                {
                    Q[b] = a[b, 0] / temp;
                    if (b <= s) Q[b] = -Q[b];
                    for (int c = 1; c <= b; c++)
                    {
                        // Entry (b, c) moves to (b−1, c−1) after adding the pivot column's
                        // contribution. Because c ≤ b, every read and write stays on or below the
                        // diagonal. Rows go in increasing b, so each source row is read before the
                        // next row's shift overwrites it.
                        a[b - 1, c - 1] = a[b, c] + a[b, 0] * Q[c];
                    }
                }
                // The last row becomes the new block: 1/pivot on the diagonal and the multipliers
                // to its left. Worked 2×2 case [[p,q],[q,r]] with d = pr − q²: pass 0 leaves [[r −
                // q²/p, ·],[−q/p, 1/p]]. Pass 1 pivots on d/p and leaves r/d, −q/d and p/d, the
                // lower triangle of the inverse.
                a[n - 1, n - 1] = 1 / temp;
                for (int z = 1; z < n; z++)
                {
                    a[n - 1, z - 1] = Q[z];
                }
            }
            // Mirrors the lower triangle into the upper, so the returned array is the full
            // symmetric inverse.
            for (int g = 0; g < n - 1; g++)
            {
                for (j = g + 1; j < n; j++)
                {
                    a[g, j] = a[j, g];
                }
            }
            return a;
        }
        /// <summary>
        /// 矩阵求逆
        /// </summary>
        /// <param name="OriginalMatrixReal"></param>
        /// <param name="OriginalMatrixImaginary"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PluralMatrixInverse(ref float[,] OriginalMatrixReal, ref float[,] OriginalMatrixImaginary)
        {
            int i, j, k;
            // The size comes from the real array's row count, and the imaginary array is indexed
            // over the same n×n range, so both must be square and the same size. Both arrays are
            // inverted in place; the parameters are never reassigned, so the same array objects
            // come back changed.
            int MatrixLength = OriginalMatrixReal.GetLength(0);
            float max, temp, temp1;
            float max_sq;
            int[] IndexI = new int[MatrixLength];
            int[] IndexJ = new int[MatrixLength];
            // Same in-place full-pivot Gauss-Jordan as the real inverse, but each cell is a
            // complex number split across the two arrays and every product uses complex
            // arithmetic.
            for (k = 0; k <= MatrixLength - 1; k++)
            {
                max = 0;
                for (i = k; i <= MatrixLength - 1; i++)
                {
                    for (j = k; j <= MatrixLength - 1; j++)
                    {
                        // Pivot choice compares squared moduli re² + im², which rank entries the
                        // same way as the modulus without a square root; max therefore holds
                        // |pivot|².
                        max_sq = OriginalMatrixReal[i, j] * OriginalMatrixReal[i, j] + OriginalMatrixImaginary[i, j] * OriginalMatrixImaginary[i, j];
                        if (max_sq > max)
                        {
                            max = max_sq; IndexI[k] = i; IndexJ[k] = j;
                        }
                    }
                }
                // Because max is squared, the near-zero test applies to |pivot|². On failure false
                // is returned with both arrays left mid-elimination.
                if (max + 1d == 1d)
                {
                    Console.WriteLine("此矩阵为奇异阵，没有逆阵！");
                    return false;
                }
                // Row and column swaps move the real and imaginary parts together, so each complex
                // entry stays whole.
                if (IndexI[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMatrixReal[k, j];
                        OriginalMatrixReal[k, j] = OriginalMatrixReal[IndexI[k], j];
                        OriginalMatrixReal[IndexI[k], j] = temp;
                        temp = OriginalMatrixImaginary[k, j];
                        OriginalMatrixImaginary[k, j] = OriginalMatrixImaginary[IndexI[k], j];
                        OriginalMatrixImaginary[IndexI[k], j] = temp;
                    }
                }
                if (IndexJ[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMatrixReal[i, k];
                        OriginalMatrixReal[i, k] = OriginalMatrixReal[i, IndexJ[k]];
                        OriginalMatrixReal[i, IndexJ[k]] = temp;
                        temp = OriginalMatrixImaginary[i, k];
                        OriginalMatrixImaginary[i, k] = OriginalMatrixImaginary[i, IndexJ[k]];
                        OriginalMatrixImaginary[i, IndexJ[k]] = temp;
                    }
                }

                // The reciprocal of a + bi is (a − bi)/(a² + b²). Since max is a² + b², dividing
                // the real part by max and the imaginary part by −max stores 1/pivot in place.
                // Example: 3 + 4i has max 25 and becomes 0.12 − 0.16i.
                OriginalMatrixReal[k, k] = OriginalMatrixReal[k, k] / max; OriginalMatrixImaginary[k, k] = OriginalMatrixImaginary[k, k] / -max;
                for (j = 0; j <= MatrixLength - 1; j++)
                {
                    if (j != k)
                    {
                        // Complex product of the row entry x+iy and the stored reciprocal u+iv
                        // using three multiplications: real = xu − yv, imaginary = (x+y)(u+v) − xu
                        // − yv. For example, (1+2i)(3+4i) gives 3 − 8 = −5 and 3·7 − 3 − 8 = 10.
                        // All three products read the old entry, so they are formed before either
                        // part is overwritten.
                        temp = OriginalMatrixReal[k, j] * OriginalMatrixReal[k, k];
                        temp1 = OriginalMatrixImaginary[k, j] * OriginalMatrixImaginary[k, k];

                        float complexer_real = (OriginalMatrixReal[k, j] + OriginalMatrixImaginary[k, j]) * (OriginalMatrixReal[k, k] + OriginalMatrixImaginary[k, k]);

                        OriginalMatrixReal[k, j] = (temp - temp1);//复数实部
                        OriginalMatrixImaginary[k, j] = (complexer_real - temp - temp1);//复数虚部
                    }
                }
                // Subtracts a[k,j]·a[i,k] from every other cell using the same three-product form.
                // The pivot column still holds its pre-step values here, which this update needs.
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        for (j = 0; j <= MatrixLength - 1; j++)
                        {
                            if (j != k)
                            {
                                temp = OriginalMatrixReal[k, j] * OriginalMatrixReal[i, k];
                                temp1 = OriginalMatrixImaginary[k, j] * OriginalMatrixImaginary[i, k];
                                float complexer_real = (OriginalMatrixReal[k, j] + OriginalMatrixImaginary[k, j]) * (
                                OriginalMatrixReal[i, k] + OriginalMatrixImaginary[i, k]);

                                float temp_real = (temp - temp1);//复数实部
                                float temp_imag = (complexer_real - temp - temp1);//复数虚部

                                OriginalMatrixReal[i, j] = OriginalMatrixReal[i, j] - temp_real;
                                OriginalMatrixImaginary[i, j] = OriginalMatrixImaginary[i, j] - temp_imag;
                            }
                        }
                    }
                }
                // Stores −a[i,k]·(1/pivot) in the pivot column: temp1 − temp is −(xu − yv), and
                // temp + temp1 − complexer_real is the negated imaginary part.
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        temp = OriginalMatrixReal[i, k] * OriginalMatrixReal[k, k];
                        temp1 = OriginalMatrixImaginary[i, k] * OriginalMatrixImaginary[k, k];
                        float complexer_real = (OriginalMatrixReal[i, k] + OriginalMatrixImaginary[i, k]) * (
                            OriginalMatrixReal[k, k] + OriginalMatrixImaginary[k, k]);
                        OriginalMatrixReal[i, k] = temp1 - temp; OriginalMatrixImaginary[i, k] = temp + temp1 - complexer_real;
                    }
                }
            }


            // Replays the swaps last-first on both arrays, with IndexJ driving row exchanges and
            // IndexI column exchanges, as in the real inverse.
            for (k = MatrixLength - 1; k >= 0; k--)
            {
                if (IndexJ[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMatrixReal[k, j];
                        OriginalMatrixReal[k, j] = OriginalMatrixReal[IndexJ[k], j];
                        OriginalMatrixReal[IndexJ[k], j] = temp;
                        temp = OriginalMatrixImaginary[k, j];
                        OriginalMatrixImaginary[k, j] = OriginalMatrixImaginary[IndexJ[k], j];
                        OriginalMatrixImaginary[IndexJ[k], j] = temp;
                    }
                }
                if (IndexI[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMatrixReal[i, k];
                        OriginalMatrixReal[i, k] = OriginalMatrixReal[i, IndexI[k]];
                        OriginalMatrixReal[i, IndexI[k]] = temp;
                        temp = OriginalMatrixImaginary[i, k];
                        OriginalMatrixImaginary[i, k] = OriginalMatrixImaginary[i, IndexI[k]];
                        OriginalMatrixImaginary[i, IndexI[k]] = temp;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Double version of the complex in-place inverse, with the same steps, tests and swap
        /// replay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PluralMatrixInverse(ref double[,] OriginalMatrixReal, ref double[,] OriginalMatrixImaginary)
        {
            int i, j, k;
            int MatrixLength = OriginalMatrixReal.GetLength(0);
            double max, temp, temp1;
            double max_sq;
            int[] IndexI = new int[MatrixLength];
            int[] IndexJ = new int[MatrixLength];
            for (k = 0; k <= MatrixLength - 1; k++)
            {
                max = 0;
                for (i = k; i <= MatrixLength - 1; i++)
                {
                    for (j = k; j <= MatrixLength - 1; j++)
                    {
                        max_sq = OriginalMatrixReal[i, j] * OriginalMatrixReal[i, j] + OriginalMatrixImaginary[i, j] * OriginalMatrixImaginary[i, j];
                        if (max_sq > max)
                        {
                            max = max_sq; IndexI[k] = i; IndexJ[k] = j;
                        }
                    }
                }
                // Near-zero test on the squared modulus, as in the float version.
                if (max + 1 == 1)
                {
                    Console.WriteLine("此矩阵为奇异阵，没有逆阵！");
                    return false;
                }
                if (IndexI[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMatrixReal[k, j];
                        OriginalMatrixReal[k, j] = OriginalMatrixReal[IndexI[k], j];
                        OriginalMatrixReal[IndexI[k], j] = temp;
                        temp = OriginalMatrixImaginary[k, j];
                        OriginalMatrixImaginary[k, j] = OriginalMatrixImaginary[IndexI[k], j];
                        OriginalMatrixImaginary[IndexI[k], j] = temp;
                    }
                }
                if (IndexJ[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMatrixReal[i, k];
                        OriginalMatrixReal[i, k] = OriginalMatrixReal[i, IndexJ[k]];
                        OriginalMatrixReal[i, IndexJ[k]] = temp;
                        temp = OriginalMatrixImaginary[i, k];
                        OriginalMatrixImaginary[i, k] = OriginalMatrixImaginary[i, IndexJ[k]];
                        OriginalMatrixImaginary[i, IndexJ[k]] = temp;
                    }
                }

                OriginalMatrixReal[k, k] = OriginalMatrixReal[k, k] / max; OriginalMatrixImaginary[k, k] = OriginalMatrixImaginary[k, k] / -max;
                for (j = 0; j <= MatrixLength - 1; j++)
                {
                    if (j != k)
                    {
                        temp = OriginalMatrixReal[k, j] * OriginalMatrixReal[k, k];
                        temp1 = OriginalMatrixImaginary[k, j] * OriginalMatrixImaginary[k, k];

                        double complexer_real = (OriginalMatrixReal[k, j] + OriginalMatrixImaginary[k, j]) * (OriginalMatrixReal[k, k] + OriginalMatrixImaginary[k, k]);

                        OriginalMatrixReal[k, j] = (temp - temp1);//复数实部
                        OriginalMatrixImaginary[k, j] = (complexer_real - temp - temp1);//复数虚部
                    }
                }
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        for (j = 0; j <= MatrixLength - 1; j++)
                        {
                            if (j != k)
                            {
                                temp = OriginalMatrixReal[k, j] * OriginalMatrixReal[i, k];
                                temp1 = OriginalMatrixImaginary[k, j] * OriginalMatrixImaginary[i, k];
                                double complexer_real = (OriginalMatrixReal[k, j] + OriginalMatrixImaginary[k, j]) * (
                                OriginalMatrixReal[i, k] + OriginalMatrixImaginary[i, k]);

                                double temp_real = (temp - temp1);//复数实部
                                double temp_imag = (complexer_real - temp - temp1);//复数虚部

                                OriginalMatrixReal[i, j] = OriginalMatrixReal[i, j] - temp_real;
                                OriginalMatrixImaginary[i, j] = OriginalMatrixImaginary[i, j] - temp_imag;
                            }
                        }
                    }
                }
                for (i = 0; i <= MatrixLength - 1; i++)
                {
                    if (i != k)
                    {
                        temp = OriginalMatrixReal[i, k] * OriginalMatrixReal[k, k];
                        temp1 = OriginalMatrixImaginary[i, k] * OriginalMatrixImaginary[k, k];
                        double complexer_real = (OriginalMatrixReal[i, k] + OriginalMatrixImaginary[i, k]) * (
                            OriginalMatrixReal[k, k] + OriginalMatrixImaginary[k, k]);
                        OriginalMatrixReal[i, k] = temp1 - temp; OriginalMatrixImaginary[i, k] = temp + temp1 - complexer_real;
                    }
                }
            }


            for (k = MatrixLength - 1; k >= 0; k--)
            {
                if (IndexJ[k] != k)
                {
                    for (j = 0; j <= MatrixLength - 1; j++)
                    {
                        temp = OriginalMatrixReal[k, j];
                        OriginalMatrixReal[k, j] = OriginalMatrixReal[IndexJ[k], j];
                        OriginalMatrixReal[IndexJ[k], j] = temp;
                        temp = OriginalMatrixImaginary[k, j];
                        OriginalMatrixImaginary[k, j] = OriginalMatrixImaginary[IndexJ[k], j];
                        OriginalMatrixImaginary[IndexJ[k], j] = temp;
                    }
                }
                if (IndexI[k] != k)
                {
                    for (i = 0; i <= MatrixLength - 1; i++)
                    {
                        temp = OriginalMatrixReal[i, k];
                        OriginalMatrixReal[i, k] = OriginalMatrixReal[i, IndexI[k]];
                        OriginalMatrixReal[i, IndexI[k]] = temp;
                        temp = OriginalMatrixImaginary[i, k];
                        OriginalMatrixImaginary[i, k] = OriginalMatrixImaginary[i, IndexI[k]];
                        OriginalMatrixImaginary[i, IndexI[k]] = temp;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Determinant by Gaussian elimination with full pivoting, overwriting the input. Each row
        /// or column swap flips the sign tracked in flip, and r keeps the product of the pivots.
        /// The last diagonal entry is never used as a pivot and supplies the final factor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ComputeDeterminant(float[,] SquareMatrix)
        {
            // A non-square input prints a message and returns 0, which the return value alone
            // can't distinguish from a singular matrix.
            if (SquareMatrix.GetLength(0) != SquareMatrix.GetLength(1))
            {
                Console.WriteLine("非方阵，无法解行列式！");
                return 0;
            }
            int DimensionOrder = SquareMatrix.GetLength(0);//阶数（也是行和列的大小）
            Int32 flip = 1;
            float r = 1;
            float m, n, Result = 1;

            int i, j, k;

            // Row and column of the largest remaining entry. They carry over between steps and are
            // overwritten whenever a larger non-zero entry is found.
            int col_Index = 0, col_Index_1 = 0;
            // Only n − 1 elimination steps run; the 1×1 block left after them is multiplied in at
            // the end. Worked case [[1,2],[3,4]]: step 0 picks 4 at (1,1), and one row swap plus
            // one column swap leave flip at 1 with [[4,3],[2,1]] and r = 4. Elimination then sets
            // a[1,1] to 1 − 0.5·3 = −0.5, giving 1·4·(−0.5) = −2.
            for (k = 0; k < DimensionOrder - 1; k++)
            {
                n = 0;
                for (i = k; i < DimensionOrder; i++)
                {
                    for (j = k; j < DimensionOrder; j++)//找出矩阵右下角最大数（第一次(0,0)）n永远是正数
                    {
                        m = Math.Abs(SquareMatrix[i, j]);

                        if (m > n)
                        {
                            n = m; col_Index = i; col_Index_1 = j;//后一个col_Index可以认为是每一行最大数的存储序列
                        }
                    }
                }

                // If the remaining block is numerically all zero, r becomes 0 and no swaps or
                // elimination are done. Later steps only multiply into that zero, so the result is
                // 0.
                if (n + 1d == 1d) r = 0;
                else
                {
                    // The row exchange only covers columns k onward, because later steps never
                    // read columns left of k.
                    if (col_Index != k)
                    {
                        flip = -flip;
                        for (j = k; j < DimensionOrder; j++)
                        {
                            m = SquareMatrix[k, j];
                            SquareMatrix[k, j] = SquareMatrix[col_Index, j];
                            SquareMatrix[col_Index, j] = m;
                        }
                    }
                    // The column exchange likewise touches only rows k onward. Each exchange
                    // changes the determinant's sign, hence the flip.
                    if (col_Index_1 != k)
                    {
                        flip = -flip;//列交换放到下行finish前也行
                        for (i = k; i < DimensionOrder; i++)
                        {
                            m = SquareMatrix[i, col_Index_1];
                            SquareMatrix[i, col_Index_1] = SquareMatrix[i, k];
                            SquareMatrix[i, k] = m;
                        }
                    }
                    // r accumulates the product of the pivots after both swaps have placed the
                    // chosen entry at (k,k).
                    r *= SquareMatrix[k, k];

                    // Only entries right of column k are updated. Column k below the pivot is not
                    // zeroed because it is never read again.
                    for (i = k + 1; i < DimensionOrder; i++)
                    {
                        m = SquareMatrix[i, k] / SquareMatrix[k, k];
                        for (j = k + 1; j < DimensionOrder; j++)
                        {
                            SquareMatrix[i, j] -= (m * SquareMatrix[k, j]);
                        }
                    }
                }
            }
            // For a 1×1 matrix the loop never runs, so the result is just that entry with flip and
            // r both 1.
            Result = flip * r * SquareMatrix[DimensionOrder - 1, DimensionOrder - 1];

            return Result;
        }
        /// <summary>
        /// Double version of the determinant, with the same steps; the near-zero test runs on a
        /// double n.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ComputeDeterminant(double[,] SquareMatrix)
        {
            if (SquareMatrix.GetLength(0) != SquareMatrix.GetLength(1))
            {
                Console.WriteLine("非方阵，无法解行列式！");
                return 0;
            }
            int DimensionOrder = SquareMatrix.GetLength(0);//阶数（也是行和列的大小）
            Int32 flip = 1;
            double r = 1;
            double m, n, Result = 1;

            int i, j, k;

            int col_Index = 0, col_Index_1 = 0;
            for (k = 0; k < DimensionOrder - 1; k++)
            {
                n = 0;
                for (i = k; i < DimensionOrder; i++)
                {
                    for (j = k; j < DimensionOrder; j++)//找出矩阵右下角最大数（第一次(0,0)）n永远是正数
                    {
                        m = Math.Abs(SquareMatrix[i, j]);

                        if (m > n)
                        {
                            n = m; col_Index = i; col_Index_1 = j;//后一个col_Index可以认为是每一行最大数的存储序列
                        }
                    }
                }

                if (n + 1 == 1) r = 0;
                else
                {
                    if (col_Index != k)
                    {
                        flip = -flip;
                        for (j = k; j < DimensionOrder; j++)
                        {
                            m = SquareMatrix[k, j];
                            SquareMatrix[k, j] = SquareMatrix[col_Index, j];
                            SquareMatrix[col_Index, j] = m;
                        }
                    }
                    if (col_Index_1 != k)
                    {
                        flip = -flip;//列交换放到下行finish前也行
                        for (i = k; i < DimensionOrder; i++)
                        {
                            m = SquareMatrix[i, col_Index_1];
                            SquareMatrix[i, col_Index_1] = SquareMatrix[i, k];
                            SquareMatrix[i, k] = m;
                        }
                    }
                    r *= SquareMatrix[k, k];

                    for (i = k + 1; i < DimensionOrder; i++)
                    {
                        m = SquareMatrix[i, k] / SquareMatrix[k, k];
                        for (j = k + 1; j < DimensionOrder; j++)
                        {
                            SquareMatrix[i, j] -= (m * SquareMatrix[k, j]);
                        }
                    }
                }
            }
            Result = flip * r * SquareMatrix[DimensionOrder - 1, DimensionOrder - 1];

            return Result;
        }
    }
}
