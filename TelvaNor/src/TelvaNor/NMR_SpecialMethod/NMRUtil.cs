/*
 * Static helpers that build an evenly spaced echo-time axis, a logarithmically spaced
 * relaxation-time grid in double or float, and a root-sum-of-squares misfit between two echo
 * trains. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR_SpecialMethod
{
    public class NMRUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] GetEchoTime(float[] EchoAmp, float Te, float recordTime)
        {
            // Only the length of EchoAmp is used here; its values are never read.
            float[] EchoTime = new float[EchoAmp.Length];

            for (int k = 0; k < EchoTime.Length; k++)
            {
                // Sample k falls k echo spacings after recordTime. For example, Te = 0.9 and
                // recordTime = 0.3 give 0.3, 1.2, 2.1 and so on.
                EchoTime[k] = k * Te + recordTime;
            }

            return EchoTime;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> GetT2TimeList(double T2min, double T2max, int T2num)
        {
            List<double> T2TimeList = new List<double>();
            // The step is taken in log2 space, so neighbouring points share one ratio. For
            // example, T2min = 0.3, T2max = 3000 and T2num = 5 step by a factor of 10: 0.3, 3, 30,
            // 300, 3000.
            double interval = (Math.Log(T2max, 2) - Math.Log(T2min, 2)) / (T2num - 1);
            for (int i = 0; i < T2num; ++i)
            {
                T2TimeList.Add(Math.Pow(2, Math.Log(T2min, 2) + i * interval));
            }
            // The last point is set to T2max exactly, so rounding in Log and Pow cannot leave the
            // grid's end slightly off.
            T2TimeList[T2num - 1] = T2max;
            return T2TimeList;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<float> GetT2TimeList(float T2min, float T2max, int T2num)
        {
            List<float> T2TimeList = new List<float>();
            // The interval is worked out in double but rounded to float before the loop uses it.
            // Each point is also narrowed to float.
            float interval = (float)((Math.Log(T2max, 2) - Math.Log(T2min, 2)) / (T2num - 1));
            for (int i = 0; i < T2num; ++i)
            {
                T2TimeList.Add((float)(Math.Pow(2, Math.Log(T2min, 2) + i * interval)));
            }
            T2TimeList[T2num - 1] = T2max;
            return T2TimeList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float CalCHI(float[] fecho, float[] rawecho)
        {
            float CHI = 0f;

            for (int i = 0; i < fecho.Length; ++i)
            {
                // The sum runs over fecho's length, so rawecho must have at least as many entries.
                CHI += (fecho[i] - rawecho[i]) * (fecho[i] - rawecho[i]);
            }
            // The sum is divided by n - 1 before the square root. For example, four differences of
            // 1 give sqrt(4/3) ≈ 1.155.
            CHI = (float)Math.Sqrt(CHI / (fecho.Length - 1));
            return CHI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalCHI(double[] fecho, double[] rawecho)
        {
            double CHI = 0;
            for (int i = 0; i < fecho.Length; i++)
            {
                CHI += (fecho[i] - rawecho[i]) * (fecho[i] - rawecho[i]);
            }
            CHI = Math.Sqrt(CHI / (fecho.Length - 1));
            return CHI;
        }
    }
}
