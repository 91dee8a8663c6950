/*
 * Box-filter smoothing for a single curve and for 2D data stored row-major as NumLev rows of NoE
 * values. The 2D methods call Judge on the first two values of a row to skip rows flagged as null.
 * They overwrite Echo in place and return the same array, while the 1D method returns a new array.
 */
using System;

namespace Bravitix.MathMethod
{
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    public class FilterXD
    {
        /// <summary>
        /// 一维平滑滤波
        /// </summary>
        /// <param name="ValueCrv">曲线数组</param>
        /// <param name="NumLev">曲线点数</param>
        /// <param name="LevSmooth">平滑系数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] Smooth1DCurve(float[] ValueCrv, int NumLev, int LevSmooth)
        {
            // The window is clamped to 1..15 points and centred with LevSmooth/2 points before k,
            // so an even window reaches one point further back than forward.
            if (LevSmooth < 1)
                LevSmooth = 1;
            if (LevSmooth > 15)
                LevSmooth = 15;

            float[] ValueCrvTmp = new float[NumLev];

            int numtemp = LevSmooth / 2;

            for (int k = 0; k < NumLev; k++)
            {
                float temp = 0.00f;
                ValueCrvTmp[k] = 0.00f;

                for (int j = 0; j < LevSmooth; j++)
                {
                    int kk = k - numtemp + j;

                    // Indices past either end are clamped, repeating the edge sample: with a
                    // 3-point window the first output is (v0+v0+v1)/3.
                    if (kk < 0)
                        kk = 0;
                    if(kk>NumLev-1)
                        kk = NumLev - 1; 

                    temp = ValueCrv[kk];

                    ValueCrvTmp[k] += (temp / LevSmooth);
                }
            }

            return ValueCrvTmp;

        }


        /// <summary>
        /// 二维水平滤波，滤波算子为行点数
        /// </summary>
        /// <param name="Echo"></param>
        /// <param name="NoE"></param>
        /// <param name="NumLev"></param>
        /// <param name="NumStk"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] Smooth2DCurveHorizontal(float[] Echo, int NoE, int NumLev, int NumStk)
        {
            // One-row scratch buffer, so each row is averaged from its original values before
            // being written back.
            float[] tempEcho = new float[NoE];

            for (int i = 0; i < NumLev; i++)
            {
                if (Judge(Echo[i * NoE], Echo[1 + i * NoE]))
                {
                    for (int j = 0; j < NoE; j++)
                    {
                        tempEcho[j] = 0.0f;
                        // Near the edges the window shrinks symmetrically instead of clamping:
                        // with NoE 10 and NumStk 5, j=1 averages columns 0..2 and j=8 averages
                        // columns 7..9.
                        int cnt_begin = j - NumStk / 2;
                        int cnt = NumStk;
                        if (j < (NumStk / 2))
                        {
                            cnt_begin = 0;
                            cnt = 2 * j + 1;
                        }
                        if ((NoE - 1 - j) < (NumStk / 2))
                        {
                            cnt = 2 * (NoE - 1 - j) + 1;
                            cnt_begin = j - cnt / 2;
                        }
                        for (int k = cnt_begin; k < cnt_begin + cnt; k++)
                            tempEcho[j] += Echo[k + i * NoE] / cnt;
                    }

                    for (int j = 0; j < NoE; j++)
                        Echo[j + i * NoE] = tempEcho[j];
                }
            }
            return Echo;
        }

        /// <summary>
        /// 二维垂直滤波
        /// </summary>
        /// <param name="Echo"></param>
        /// <param name="NoE"></param>
        /// <param name="NumLev"></param>
        /// <param name="NumStkLev"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] Smooth2DCurveVertical(float[] Echo, int NoE, int NumLev, int NumStkLev)
        {
            float[] tempEcho = new float[NoE];

            for (int j = 0; j < NumLev; j++)
            {
                // cnt counts only the window rows that pass Judge, so null rows are left out of
                // the average.
                int cnt = 0;
                for (int i = 0; i < NoE; i++)
                    tempEcho[i] = 0;

                for (int i = 0; i < NumStkLev; i++)
                {
                    // Row indices are clamped, so at the top and bottom the edge row can be
                    // counted several times.
                    int kk = j + i - NumStkLev / 2;
                    if (kk < 0)
                        kk = 0;
                    if (kk > (NumLev - 1))
                        kk = NumLev - 1;
                    float a = Echo[kk * NoE];
                    float b = Echo[1 + kk * NoE];

                    if (Judge(a, b))
                    {
                        cnt++;
                        for (int k = 0; k < NoE; k++)
                            tempEcho[k] += Echo[k + kk * NoE];
                    }
                }

                // When every row in the window is null, the row is left as it was. Rows above j in
                // the window have already been overwritten, so they contribute smoothed values.
                if (cnt > 0)
                {
                    for (int k = 0; k < NoE; k++)
                        Echo[k + j * NoE] = tempEcho[k] / cnt;
                }
            }
            return Echo;
        }

        /// <summary>
        /// 辅助判断方法，判断两个相邻点是否均为空值
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Judge(float value1,float value2)
        {
            // Returns false only when both values lie within 0.0001 of the same entry in the null
            // list; a single null value, or two different null codes, still count as valid.
            float low = 0.0001f;
            const int cnt = 3;
            float[] nullvalue = new float[cnt] {-9999,-999.25f,-999 };

            bool res = true;

            for (int i=0;i< cnt;i++)
            {
                if (Math.Abs(value1-nullvalue[i]) < low && Math.Abs(value2 - nullvalue[i]) < low)
                {
                    res = false;
                }
            }

            return res;
        }

    }
}
