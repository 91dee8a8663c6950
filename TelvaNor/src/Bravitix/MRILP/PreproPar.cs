/*
 * Holds preprocessing settings and converts them to and from one comma-separated line. The line
 * holds PhaseStart, PhaseEnd, then abcde and SteakLevel as semicolon-separated lists, each part
 * followed by a comma; ToString writes this layout and Parase reads it.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Bravitix.MRILP
{
    /// <summary>
    /// 预处理的参数
    /// </summary>
    public class PreproPar
    {
        /// <summary>
        /// 相应开始的时间
        /// </summary>
        public int PhaseStart;
        /// <summary>
        /// 相应结束的时间
        /// </summary>
        public int PhaseEnd;
        /// <summary>
        /// 相位的判断条件
        /// </summary>
        public bool[] abcde;
        /// <summary>
        /// steak的处理方式，0不处理，1自适应指数
        /// </summary>
        public int[] SteakLevel;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(PhaseStart.ToString() + ",");
            sb.Append(PhaseEnd.ToString() + ",");
            for (int i = 0; i < abcde.Length; i++)
            {
                sb.Append(abcde[i].ToString() + ";");
            }
            sb.Append(",");
            for (int i = 0; i < SteakLevel.Length; i++)
            {
                sb.Append(SteakLevel[i].ToString() + ";");
            }
            sb.Append(",");

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PreproPar Parase(String str)
        {
            PreproPar mp = new PreproPar();
            // RemoveEmptyEntries drops the empty piece after ToString's final comma, leaving
            // strlist[2] and strlist[3] as the two lists.
            string[] strlist = str.Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            mp.PhaseStart = int.Parse(strlist[0]);
            mp.PhaseEnd = int.Parse(strlist[1]);
            string[] abcde = strlist[2].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            // Item counts come from the new instance's default arrays (5 flags, 7 levels), not
            // from the string. Fewer items throw IndexOutOfRangeException, and extra items are
            // ignored.
            for (int i = 0; i < mp.abcde.Length; i++)
            {
                // bool.Parse accepts the True/False text that ToString writes.
                mp.abcde[i] = bool.Parse(abcde[i]);
            }
            string[] SteakLevel = strlist[3].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < mp.SteakLevel.Length; i++)
            {
                mp.SteakLevel[i] = int.Parse(SteakLevel[i]);
            }
            return mp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreproPar()
        {
            PhaseStart = 2;
            PhaseEnd = 9;

            abcde = new bool[5];

            SteakLevel = new int[] { 5, 5, 5, 5, 5, 5, 5 };

        }
    }
}
