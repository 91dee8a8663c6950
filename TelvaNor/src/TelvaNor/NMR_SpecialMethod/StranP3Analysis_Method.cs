/*
 * Splits a distribution of amplitudes into three bands and ranks them. Point i sits on a log axis
 * from FittingAMin to FittingAMax, and each amplitude is divided by the total to get its share.
 * The shares are summed below FittingAMin_1, between FittingAMin_1 and FittingAMax_1, and from
 * FittingAMax_1 up. The three sums are returned as ratios, along with a code that marks which band
 * dominates.
 */
using System;
namespace TelvaNor.NMR_SpecialMethod
{
    public class StranP3Analysis_Method
    {
        // --与内核接口函数--
        internal static void Calculate(float[] amp, float FittingAMin, float FittingAMax, float FittingAMin_1, 
            float FittingAMax_1, out float VowelRatio, out float LowToneRatio, out float MiddleToneRatio, 
            out float TankLevelValue)
        {
            int nterms = amp.Length;
            float[] axis = new float[nterms];
            float[] damp = new float[nterms];

            for (int i = 0; i < nterms; i++)
            {
                // Equal steps in log10: with FittingAMin 0.1, FittingAMax 1000 and 5 points, the
                // axis is 0.1, 1, 10, 100, 1000.
                axis[i] = (float)Math.Pow(10, (i ) / (float)(nterms - 1) * (Math.Log10(FittingAMax) - Math.Log10(FittingAMin)) + Math.Log10(FittingAMin));
            }
            float sumamp = 0;

            float v1 = 0.0f;
            float v2 = 0.0f;
            float v3 = 0.0f;
            float vLev = -99999;
            int i1, n1;
            for (n1 = 0; n1 < nterms; n1++)
            {
                sumamp += amp[n1];
            }
            for (i1 = 0; i1 < nterms; i1++)
            {
                damp[i1] = amp[i1] / sumamp;
            }

            for (i1 = 0; i1 < nterms; i1++)
            {
                // Bands are half-open except the top band, which includes FittingAMax. A point
                // above FittingAMax falls in no band, so v1+v2+v3 can be below 1.
                if (axis[i1] >= FittingAMin && axis[i1] < FittingAMin_1)
                {
                    v1 += damp[i1];
                }
                else if (axis[i1] >= FittingAMin_1 && axis[i1] < FittingAMax_1)
                {
                    v2 += damp[i1];
                }
                else if (axis[i1] >= FittingAMax_1 && axis[i1] <= FittingAMax)
                {
                    v3 += damp[i1];
                }

            }

            // Ties go to the earlier test. If v3 is at least as large as both others, the code is
            // 1000. If v2 is largest, the code is 100 when v3 >= v1 and 10 otherwise, so v1=0.2,
            // v2=0.5, v3=0.3 gives 100. If v1 is largest, the code is 1.
            if (v3 >= v1 && v3 >= v2)
            {
                vLev = 1000;
            }
            else if (v2 >= v1 && v2 >= v3 && v3 >= v1)
            {
                vLev = 100;
            }
            else if (v2 >= v1 && v2 >= v3 && v3 < v1)
            {
                vLev = 10;
            }
            else if (v1 >= v2 && v1 >= v3)
            {
                vLev = 1;
            }
            else
            {
                vLev = -99999;
            }
            VowelRatio = v1;
            LowToneRatio = v2;
            MiddleToneRatio = v3;
            TankLevelValue = vLev;
        }

    }
}
