/*
 * Builds, for each group of a mode parameter object, a list of its T2 time values above 1E-6 and
 * records each list's length in NoC.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bravitix.MRILP
{
    /// <summary>
    /// T2Distribution参数
    /// </summary>
    public class T2MapPar
    {
        /// <summary>
        /// T2分布谱计算方式：4：截断
        /// </summary>
        public int MethodID;
        /// <summary>
        /// 循环30的T2分析中，没有NoC个数的了
        /// </summary>
        public int[] NoC;

        /// <summary>
        /// 用于存储
        /// </summary>
        public List<float>[] T2TimeList;
        /// <summary>
        /// 获取list
        /// </summary>
        /// <param name="mmp">mrilp modepar的参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetParFromModePar(MRILPModePar mmp)
        {


            // Only seven list slots exist, so mmp.T2Map may hold at most seven groups. T2TimeList
            // and NoC entries past T2Map.Length keep their defaults.
            for (int i = 0; i < mmp.T2Map.Length; i++)
            {
                T2TimeList[i] = new List<float>();
                for (int j = 0; j < mmp.T2Map[i].Count; j++)
                {
                    // Values of 1E-6 or less, zeros included, are dropped, so NoC counts only the
                    // kept values and replaces the default 12.
                    if (mmp.T2Map[i][j] > 1E-6f)
                    {
                        T2TimeList[i].Add(mmp.T2Map[i][j]);
                    }
                }
                NoC[i] = T2TimeList[i].Count;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T2MapPar()
        {
            MethodID = 0;
            NoC = new int[] { 12, 12, 12, 12, 12, 12, 12 };
            T2TimeList = new List<float>[7];
        }
    }
}
