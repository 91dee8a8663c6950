using System;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 频谱分析: discrete Fourier transform of any length N (not only powers of two), so the
    /// output always has as many values as the input.
    /// </summary>
    public class FreqAnalyzerD
    {
        /// <summary>
        /// 正变换 X[k] = Σ x[n]·e^(-2πikn/N)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexD[] GmartFFT(double[] x)
        {
            return Transform(x, -1, 1.0);
        }

        /// <summary>
        /// 逆变换 x[n] = (1/N)·Σ X[k]·e^(2πikn/N) of a real spectrum
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexD[] GmartIFFT(double[] x)
        {
            return Transform(x, 1, 1.0 / x.Length);
        }

        /// <summary>
        /// 逆变换 x[n] = (1/N)·Σ X[k]·e^(2πikn/N) of a complex spectrum
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexD[] GmartIFFT(ComplexD[] c)
        {
            double[] re = new double[c.Length], im = new double[c.Length];
            for (int i = 0; i < c.Length; i++)
            {
                re[i] = c[i].Real;
                im[i] = c[i].Image;
            }
            // The inverse is linear: IFFT(re + i·im) = IFFT(re) + i·IFFT(im).
            ComplexD[] result = GmartIFFT(re), imPart = GmartIFFT(im);
            for (int i = 0; i < c.Length; i++)
            {
                result[i] = result[i] + new ComplexD(0, 1) * imPart[i];
            }
            return result;
        }

        /// <summary>
        /// 复数取模
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] Cmp2Mdl(ComplexD[] c)
        {
            double[] result = new double[c.Length];
            for (int i = 0; i < c.Length; i++)
            {
                result[i] = c[i].ToModul();
            }
            return result;
        }

        private ComplexD[] Transform(double[] x, int sign, double scale)
        {
            int n = x.Length;
            ComplexD[] result = new ComplexD[n];
            for (int k = 0; k < n; k++)
            {
                double re = 0, im = 0;
                for (int j = 0; j < n; j++)
                {
                    double angle = sign * 2 * Math.PI * ((long)k * j % n) / n;
                    re += x[j] * Math.Cos(angle);
                    im += x[j] * Math.Sin(angle);
                }
                result[k] = new ComplexD(re * scale, im * scale);
            }
            return result;
        }
    }
}
