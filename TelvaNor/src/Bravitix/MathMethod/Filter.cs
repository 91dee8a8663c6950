/*
 * Three-point moving average that leaves the two end samples unchanged.
 */
namespace Bravitix.MathMethod
{
    using System.Runtime.CompilerServices;

    public class Filter
    {
        /// <summary>
        /// 三点平滑滤波
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] Median3Filte(float[] data)
        {
            float[] res=new float[data.Length];
            for(int i=0;i< res.Length;i++)
            {
                if (i==0 || i== res.Length-1)
                {
                    res[i] = data[i];
                }
                else
                {
                    // Reads only the input array, so each output averages unsmoothed neighbours:
                    // {3,6,9,0} becomes {3,6,5,0}.
                    res[i] = (data[i-1]+ data[i] + data[i +1])/3.0f;
                }
            }

            return res;
        }
    }

}
