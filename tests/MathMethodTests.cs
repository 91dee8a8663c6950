/*
 * Numeric checks on the math helpers. SVD must reproduce its input from U, S and V for both a wide
 * matrix and a tall one. FFT followed by inverse FFT must return the input for length 200, which
 * is not a power of two. Interpolation must handle both inner points and outer points, and fall
 * back when the two points coincide. A matrix times its inverse must give the identity, and a
 * product of mismatched shapes must yield null.
 */
using System;
using Bravitix.MathMethod;
using Xunit;

public class MathMethodTests
{
    [Fact]
    public void SvdReconstructsWideAndTallMatrices()
    {
        float[,] wide = { { 1, 2, 3, 4, 5 }, { 2, 0, 1, -1, 3 }, { 4, 1, 0, 2, 2 } };
        // Running the 3×5 matrix and its 5×3 transpose covers both the wide and the tall case.
        foreach (float[,] a in new[] { wide, new MatrixCaculate().MatrixTransposition(wide) })
        {
            var svd = new SVD_Float();
            Assert.True(svd.SVD(a, 1e-6f));
            // The singular values must come out sorted from largest to smallest.
            for (int k = 1; k < svd.S.Length; k++)
                Assert.True(svd.S[k - 1] >= svd.S[k]);
            for (int i = 0; i < a.GetLength(0); i++)
                for (int j = 0; j < a.GetLength(1); j++)
                {
                    double sum = 0;
                    for (int k = 0; k < svd.S.Length; k++)
                        sum += svd.U[i, k] * svd.S[k] * svd.V[j, k];
                    Assert.Equal(a[i, j], sum, 3);
                }
        }
    }

    [Fact]
    public void FftThenInverseGivesInputBackForLength200()
    {
        // An even, positive-spectrum signal: its transform is real, so the modulus is the spectrum.
        int n = 200;
        double[] x = new double[n];
        for (int i = 0; i < n; i++)
            x[i] = 2 + Math.Cos(2 * Math.PI * i / n);
        var analy = new FreqAnalyzerD();
        double[] spectrum = analy.Cmp2Mdl(analy.GmartFFT(x));
        // The cosine sums to zero over a full period, so bin 0 is 2 × 200 = 400. The cosine splits
        // into bins 1 and n−1, each worth n/2 = 100.
        Assert.Equal(2.0 * n, spectrum[0], 6);
        Assert.Equal(n / 2.0, spectrum[1], 6);
        double[] back = analy.Cmp2Mdl(analy.GmartIFFT(spectrum));
        for (int i = 0; i < n; i++)
            Assert.Equal(x[i], back[i], 6);
    }

    [Fact]
    public void InterpolatesLinearlyAndFallsBackOnCoincidentPoints()
    {
        var p = new Interpolater();
        // The line through (1, 10) and (3, 20) gives 15 at x = 2.
        Assert.Equal(15f, p.getFEMiddleData(1, 10, 3, 20, 2, 1e-6f));
        // The double version extrapolates the same line to x = 4, giving 25.
        Assert.Equal(25.0, p.getDEMiddleData(1, 10, 3, 20, 4, 1e-6));
        // Both x values are 1, so no line can be drawn and the first y, 10, is returned.
        Assert.Equal(10f, p.getFEMiddleData(1, 10, 1, 20, 1, 1e-6f));
    }

    [Fact]
    public void InverseTimesMatrixIsIdentityAndMismatchedProductIsNull()
    {
        var mc = new MatrixCaculate();
        float[,] a = { { 4, 7, 2 }, { 3, 6, 1 }, { 2, 5, 3 } };
        // A copy is inverted so that the product below uses the original matrix.
        float[,] inv = mc.RealMatrixInverse((float[,])a.Clone());
        float[,] id = mc.RealMatrixMultiplication(a, inv);
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 3; j++)
                Assert.Equal(i == j ? 1f : 0f, id[i, j], 4);
        // A 3×3 times a 2×2 has mismatched inner sizes.
        Assert.Null(mc.RealMatrixMultiplication(a, new float[2, 2]));
    }
}
