/*
 * Statistics over float series: Pearson correlation, population covariance and two coherence
 * measures for a set of curves. CalculateSTCKernel_G builds on CalculateR. Each pairwise method
 * loops over the first array's length, so the other array must be at least that long. Empty input
 * makes Average throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    public class DataAnalysis
    {
        /// <summary>
        /// 相关系数
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float CalculateR(float[] data1,float[] data2)
        {
            // Pearson r is the sum of co-deviations over the square root of the product of the
            // squared-deviation sums. For example {1,2,3} against {2,4,6} gives 4/sqrt(2*8) = 1. A
            // constant series makes the denominator zero.
            float r = 0.0f;
            float avg1= data1.Average();
            float avg2 = data2.Average();
            float up = 0.0f;
            float down1=0.0f, down2=0.0f;
            for (int i=0;i< data1.Length;i++)
            {
                up += (data1[i]-avg1)*(data2[i]-avg2);
                down1 += (float)Math.Pow((data1[i]-avg1), 2);
                down2 += (float)Math.Pow((data2[i] - avg2), 2);
            }
            r = up/(float)Math.Pow(down1*down2,0.5);
            return r;
        }

        /// <summary>
        /// 协方差
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float CalculateCOR(float[] data1,float []data2)
        {
            // Divides by n, not n-1, so {1,2,3} with {2,4,6} gives 4/3.
            float a = 0.0f;
            float avg1 = data1.Average();
            float avg2 = data2.Average();
            for (int i=0;i< data1.Length;i++) { 
                a =a+ (data1[i] - avg1) * (data2[i] - avg2) / data1.Length;
            }
            return a;

        }

        /// <summary>
        /// 交叉组合
        /// </summary>
        /// <param name="datalist"></param>
        /// <param name="arraycont">曲线数量</param>
        /// <param name="recount">每个叠加线的点数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float CalculateSTCKernel(List<float[]> datalist, int arraycont, int recount)
        {
            float Ves = 0.0f;
            float sum1 = 0.0f;
            float sum2 = 0.0f;
            // sum1 squares the across-curve sum at each point, and sum2 totals every squared
            // value. The ratio divided by the curve count therefore stays between 0 and 1,
            // reaching 1 when all curves agree at each point. Two identical curves {1,2} give
            // 20/10/2 = 1.
            for (int j = 0; j < recount; j++)
            {
                float aves = 0.0f;
                for (int i =0;i< arraycont; i++)
                {
                    aves = aves+ datalist[i][j];
                }

                sum1 = sum1 + aves*aves;
            }

            for (int i=0;i< arraycont; i++)
            {
                for (int j=0;j< recount; j++)
                {
                    sum2 = sum2 + datalist[i][j] *
                           datalist[i][j];
                }
            }
            Ves = sum1 / sum2/arraycont;

            return Ves;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float CalculateSTCKernel_G(List<float[]> datalist, int arraycont, int recount)
        {
            float rr = 0.0f;
            List<float> rlist = new List<float>();
            // Pearson r for each unordered pair of curves, giving M(M-1)/2 values.
            for (int i=0;i< arraycont;i++)
            {
                for (int j=i+1;j< arraycont; j++)
                {
                    float nowr = CalculateR(datalist[i], datalist[j]);
                    rlist.Add(nowr);
                }
            }
            rlist.Sort();
            // Trimmed mean of the sorted coefficients: drops the lowest arraycont-1 and the
            // highest arraycont, and the divisor equals the number kept. Five curves give 10
            // coefficients and keep only index 4. With four or fewer curves nothing is kept and 0
            // is returned.
            for (int i=arraycont-1;i< rlist.Count()-arraycont;i++)
            {
                rr =rr+ rlist[i] / (rlist.Count() - arraycont - arraycont + 1);
            }

            return rr;
        }
    }
}
