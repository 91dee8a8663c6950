/*
 * Prepares an echo amplitude series for inversion. GetEchoTime builds an evenly spaced time axis.
 * Smoothing replaces each sample with the mean of a window that widens with the sample index.
 * EchoCut and EchoCompress shorten the amplitude and time arrays together, assigning new arrays
 * through ref parameters so the caller sees the shortened series with both arrays still
 * index-aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravitix.T2Inversion
{
    public class EchoUtil
    {
        /// <summary>
        /// 获取回波时间序列
        /// </summary>
        /// <param name="EchoAmp"></param>
        /// <param name="Te">回波间隔重复数</param>
        /// <param name="recordTime"></param>
        /// <returns></returns>
        public static float[] GetEchoTime(float[] EchoAmp, float Te, float recordTime)
        {
            // Only the length of EchoAmp is used, and sample i sits at i * Te + recordTime, so Te
            // = 0.2 and recordTime = 0.1 give 0.1, 0.3, 0.5.
            var res = new float[EchoAmp.Length];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = i * Te + recordTime;
            }
            return res;
        }
        /// <summary>
        /// 获取回波时间序列
        /// </summary>
        /// <param name="EchoAmp"></param>
        /// <param name="Te">回波间隔重复数</param>
        /// <param name="recordTime"></param>
        /// <returns></returns>
        public static double[] GetEchoTime(double[] EchoAmp, double Te, double recordTime)
        {
            var res = new double[EchoAmp.Length];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = i * Te + recordTime;
            }
            return res;
        }

        public static float[] Smoothing(float[] Echo, float A)
        {
            var re = new float[Echo.Length];
            var tmp = new List<int>();
            tmp.Add(0);
            // tmp[n] is the half-width of the window at sample n: (int)exp(A * n), with any value
            // outside 1..100 replaced by 100. Echo must therefore have fewer than 10000 samples.
            // With A = 0.01, n = 150 gives exp(1.5) = 4.48, so 4 neighbours each side and 9
            // samples are averaged.
            for (int i = 1; i < 10000; i++)
            {
                var v = (int)Math.Exp(A * i);
                if (v <= 0 || v > 100)
                {
                    tmp.Add(100);
                    continue;
                }
                tmp.Add(v);
            }
            // An empty Echo fails here, and the first sample is passed through unsmoothed.
            re[0] = Echo[0];
            for (var n = 1; n < Echo.Length; n++)
            {
                var curEcho = new List<float>();
                var s = tmp[n] + 1;
                curEcho.Add(Echo[n]);
                for (var i = 1; i < s; i++)
                {
                    // Near either end the window is cut off rather than mirrored, so edge samples
                    // average fewer values.
                    if (n - i >= 0 && n - i < Echo.Length)
                        curEcho.Add(Echo[n - i]);
                    if (n + i >= 0 && n + i < Echo.Length)
                        curEcho.Add(Echo[n + i]);
                }
                re[n] = curEcho.Average();
            }
            return re;
        }
        /// <summary>
        /// 回波数据截取
        /// </summary>
        /// <param name="Echo"></param>
        /// <param name="EchoTime"></param>
        /// <param name="NoCount"></param>
        public static void EchoCut(ref float[] Echo, ref float[] EchoTime, int NoCount)
        {

            // Keeps the first NoCount samples, and both arrays must hold at least NoCount entries.
            var A = new float[NoCount];
            var B = new float[NoCount];
            for (int i = 0; i < NoCount; i++)
            {
                A[i] = Echo[i];
                B[i] = EchoTime[i];
            }
            Echo = A;
            EchoTime = B;
        }
        /// <summary>
        /// 回波数据压缩
        /// </summary>
        /// <param name="Echo"></param>
        /// <param name="EchoTime"></param>
        /// <param name="A">采样率</param>
        public static void EchoCompress(ref float[] Echo, ref float[] EchoTime, float A)
        {
            var tmp = new List<int>();
            tmp.Add(0);
            // Indices to keep are 0 plus the distinct values (int)exp(A * i), so kept samples thin
            // out logarithmically in their original order: A = 0.5 keeps 0, 1, 2, 4, 7, 12, 20 and
            // so on.
            for (int i = 1; i < 10000; i++)
            {
                var v = (int)Math.Exp(A * i);
                if (!tmp.Contains(v))
                    tmp.Add(v);
            }
            var EchoV = new List<float>();
            var EchoTV = new List<float>();
            for (int i = 0; i < Echo.Length; i++)
            {
                if (tmp.Contains(i))
                {
                    EchoV.Add(Echo[i]);
                    EchoTV.Add( EchoTime[i]);
                }
            }
            Echo = EchoV.ToArray();
            EchoTime = EchoTV.ToArray();
        }
    }
}
