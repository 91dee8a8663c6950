/*
 * Holds one set of MRILP mode parameters as public fields and converts it to and from a single
 * line of text. The constructor fixes the array sizes and the defaults: five entries for each
 * per-slot array, seven Nbin entries and seven T2Map lists. ToString writes all fields in a fixed
 * order as space-separated tokens, with comma-terminated lists. Parse reads a line of that form
 * back by token position into a fresh instance. ToShowString builds a labeled, multi-line view of
 * most fields in the current culture, in a layout that Parse does not read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Bravitix.MRILP
{
    /// <summary>
    /// MRI模式参数
    /// </summary>
    public class MRILPModePar
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string Name;
        /// <summary>
        /// 测量类型
        /// </summary>
        public int ToolType;
        /// <summary>
        /// 最大波段
        /// </summary>
        public int MaxBand;
        /// <summary>
        /// G的数目
        /// </summary>
        public int NoG;
        /// <summary>
        /// 波段数目
        /// </summary>
        public int NoBand;
        /// <summary>
        /// 波段列表
        /// </summary>
        public List<int> BandList;
        /// <summary>
        /// 回波个数
        /// </summary>
        public int[] Noe;
        /// <summary>
        /// Noe1, Fecho and Lecho are five-entry arrays that are written and parsed in that order,
        /// right after Noe.
        /// </summary>
        public int[] Noe1;
        public int[] Fecho;
        public int[] Lecho;
        /// <summary>
        /// 采样个数
        /// </summary>
        public int[] MnStk;
        /// <summary>
        /// 回波间隔
        /// </summary>
        public float[] TE;
        /// <summary>
        /// TW and Smooth are five-entry float arrays, written with the invariant culture like TE.
        /// </summary>
        public float[] TW;
        public float[] Smooth;
        /// <summary>
        /// 中心频率
        /// </summary>
        public float[] CFreq;
        /// <summary>
        /// 频谱分析个数[-1,1][-2,2][-3,4]
        /// </summary>
        public int[] Nbin;
        /// <summary>
        /// T2Map
        /// </summary>
        public List<float>[] T2Map;
        /// <summary>
        /// WF06, WF7260 and WF612 are single values, written as the last three tokens of the
        /// ToString line.
        /// </summary>
        public float WF06;
        public float WF7260;
        public float WF612;

        /// <summary>
        /// 默认参数
        /// </summary>
        public MRILPModePar()
        {
            // An empty Name is written by ToString as an empty first token, which Parse still
            // reads back at position 0.
            Name = "";
            ToolType = 3;
            MaxBand = 3;
            NoG = 3;
            NoBand = 40;
            BandList = new List<int>();
            // The array lengths set here are the counts Parse reads: it fills exactly Length
            // entries of each, so a stored list with fewer values throws and extra values are
            // ignored.
            Noe = new int[5];
            Noe1 = new int[5];
            Fecho = new int[5];
            Lecho = new int[5];
            MnStk = new int[5];
            TE = new float[5];
            TW = new float[5];
            Smooth = new float[5];
            CFreq = new float[5];
            // Nbin and T2Map both have seven slots, unlike the five slots of the arrays above.
            Nbin = new int[7];
            // The T2Map slots start as empty lists; Parse or the caller fills them.
            T2Map = new List<float>[7];
            for (int i = 0; i < T2Map.Length; i++)
                T2Map[i] = new List<float>();

            WF06 = 1;
            WF7260 = 1;
            WF612 = 1;
        }

        /// <summary>
        /// Produces the line Parse reads, with tokens in field order, each followed by one space,
        /// so the result ends with a trailing space. Every list entry, including the last, is
        /// followed by a comma; for example, Noe {1,2,3,4,5} becomes "1,2,3,4,5,".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Name + " ");
            sb.Append(ToolType.ToString() + " ");
            sb.Append(MaxBand.ToString() + " ");
            sb.Append(NoG.ToString() + " ");
            sb.Append(NoBand.ToString() + " ");
            // An empty BandList writes nothing here, which leaves an empty token between two
            // spaces that Parse turns into an empty list.
            for (int i = 0; i < BandList.Count; i++)
                sb.Append(BandList[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < Noe.Length; i++)
                sb.Append(Noe[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < Noe1.Length; i++)
                sb.Append(Noe1[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < Fecho.Length; i++)
                sb.Append(Fecho[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < Lecho.Length; i++)
                sb.Append(Lecho[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < MnStk.Length; i++)
                sb.Append(MnStk[i].ToString() + ",");
            sb.Append(" ");
            for (int i = 0; i < TE.Length; i++)
                sb.Append(TE[i].ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(" ");
            for (int i = 0; i < TW.Length; i++)
                sb.Append(TW[i].ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(" ");
            for (int i = 0; i < Smooth.Length; i++)
                sb.Append(Smooth[i].ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(" ");
            for (int i = 0; i < CFreq.Length; i++)
                sb.Append(CFreq[i].ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(" ");
            for (int i = 0; i < Nbin.Length; i++)
                sb.Append(Nbin[i].ToString() + ",");
            sb.Append(" ");
            // T2Map nests two separators: each value ends with ';' and each of the seven lists
            // ends with ','. For example, the lists {0.5,2} and {} followed by five more empty
            // lists give "0.5;2;,,,,,,,", which has seven commas.
            for (int i = 0; i < T2Map.Length; i++)
            {
                for (int j = 0; j < T2Map[i].Count; j++)
                    sb.Append(T2Map[i][j].ToString(CultureInfo.InvariantCulture) + ";");
                sb.Append(",");
            }
            sb.Append(" ");

            sb.Append(WF06.ToString(CultureInfo.InvariantCulture) + " ");
            sb.Append(WF7260.ToString(CultureInfo.InvariantCulture) + " ");
            sb.Append(WF612.ToString(CultureInfo.InvariantCulture) + " ");
            return sb.ToString();
        }

        /// <summary>
        /// Builds a labeled view for display. Floats use the current culture here, and NoBand,
        /// Noe1, Lecho and Nbin are not included.
        /// </summary>
        public string ToShowString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name: " + Name + " ");
            sb.Append("TOOLTYPE: " + ToolType.ToString() + " ");
            sb.Append("MAXBAND: " + MaxBand.ToString() + " ");
            sb.Append("NUMG: " + NoG.ToString() + " ");
            sb.Append("bandlist: ");
            for (int i = 0; i < BandList.Count; i++)
                sb.Append(BandList[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("echo: ");
            for (int i = 0; i < Noe.Length; i++)
                sb.Append(Noe[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("Fecho: ");
            for (int i = 0; i < Fecho.Length; i++)
                sb.Append(Fecho[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("STACK: ");
            for (int i = 0; i < MnStk.Length; i++)
                sb.Append(MnStk[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("TE: ");
            for (int i = 0; i < TE.Length; i++)
                sb.Append(TE[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("TW: ");
            for (int i = 0; i < TW.Length; i++)
                sb.Append(TW[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("Smooth: ");
            for (int i = 0; i < Smooth.Length; i++)
                sb.Append(Smooth[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("cfreq: ");
            for (int i = 0; i < CFreq.Length; i++)
                sb.Append(CFreq[i].ToString() + ",");
            sb.Append(" ");
            sb.Append("T2MAP: ");
            for (int i = 0; i < T2Map.Length; i++)
            {
                for (int j = 0; j < T2Map[i].Count; j++)
                    sb.Append(T2Map[i][j].ToString() + ";");
                sb.Append(",");
            }
            sb.Append("wf0-6us: " + WF06.ToString() + " ");
            sb.Append("wf7-260us: " + WF7260.ToString() + " ");
            sb.Append("wf6-12ms: " + WF612.ToString() + " ");

            // Every space becomes a line break, so each label and each value land on their own
            // line; for example, "TE: 1,2," shows as "TE:" and then "1,2,". An empty name or list
            // leaves a blank line.
            return sb.ToString().Replace(" ", Environment.NewLine);
        }
        //字符串转化为模式参数
        public static MRILPModePar Parse(string valuestr)
        {
            // Starting from a new default instance supplies the sized arrays that the loops below
            // fill in place.
            MRILPModePar modepar = new MRILPModePar();

            // Fields are read only by position, so this order must match ToString exactly: name,
            // four integers, the band list, ten fixed comma lists, the T2 map, then the three WF
            // values. Empty tokens are kept, so an empty name or an empty band list still holds
            // its position.
            string[] strs = valuestr.Split(" ".ToArray(), StringSplitOptions.None); ;
            // Name is whatever lies before the first space, so the round trip holds only for names
            // without spaces; a space would shift every later token.
            modepar.Name = strs[0];
            // int.Parse and float.Parse throw FormatException on a malformed token, and a line
            // with fewer than 20 tokens throws IndexOutOfRangeException; nothing is caught here.
            modepar.ToolType = int.Parse(strs[1]);
            modepar.MaxBand = int.Parse(strs[2]);
            modepar.NoG = int.Parse(strs[3]);
            // NoBand is read as its own value and is not compared with the number of BandList
            // entries.
            modepar.NoBand = int.Parse(strs[4]);
            string[] strs1 = strs[5].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            modepar.BandList = new List<int>();
            for (int i = 0; i < strs1.Length; i++)
                modepar.BandList.Add(int.Parse(strs1[i]));
            // RemoveEmptyEntries drops the empty piece after the trailing comma, so "1,2,3,4,5,"
            // yields exactly five entries for the five-slot Noe.
            strs1 = strs[6].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Noe.Length; i++)
                modepar.Noe[i] = int.Parse(strs1[i]);
            strs1 = strs[7].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Noe1.Length; i++)
                modepar.Noe1[i] = int.Parse(strs1[i]);
            strs1 = strs[8].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Fecho.Length; i++)
                modepar.Fecho[i] = int.Parse(strs1[i]);
            strs1 = strs[9].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Lecho.Length; i++)
                modepar.Lecho[i] = int.Parse(strs1[i]);

            strs1 = strs[10].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.MnStk.Length; i++)
                modepar.MnStk[i] = int.Parse(strs1[i]);
            strs1 = strs[11].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            // float.Parse here and float.ToString in ToString both use the invariant culture, so
            // the decimal point never mixes with the comma list separator.
            for (int i = 0; i < modepar.TE.Length; i++)
                modepar.TE[i] = float.Parse(strs1[i], CultureInfo.InvariantCulture);
            strs1 = strs[12].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.TW.Length; i++)
                modepar.TW[i] = float.Parse(strs1[i], CultureInfo.InvariantCulture);
            strs1 = strs[13].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Smooth.Length; i++)
                modepar.Smooth[i] = float.Parse(strs1[i], CultureInfo.InvariantCulture);
            strs1 = strs[14].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.CFreq.Length; i++)
                modepar.CFreq[i] = float.Parse(strs1[i], CultureInfo.InvariantCulture);
            strs1 = strs[15].Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < modepar.Nbin.Length; i++)
                modepar.Nbin[i] = int.Parse(strs1[i]);

            // Empty sub-lists are kept as empty lists in their own slots, and the empty entry after
            // the closing comma is skipped. More than seven lists throws IndexOutOfRangeException.
            strs1 = strs[16].Split(",".ToArray(), StringSplitOptions.None);
            for (int i = 0; i < strs1.Length; i++)
            {
                // For "0.5;2;,,,,,,," the split gives eight pieces. The eighth is the empty tail
                // after the seventh comma, and it ends the loop.
                if (i == strs1.Length - 1 && strs1[i].Length == 0) break;
                // Each slot that is read gets a fresh list in place of the constructor's empty
                // one. If fewer than seven lists are present, the remaining slots keep their empty
                // lists.
                modepar.T2Map[i] = new List<float>();
                string[] strs2 = strs1[i].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < strs2.Length; j++)
                    modepar.T2Map[i].Add(float.Parse(strs2[j], CultureInfo.InvariantCulture));

            }

            // The WF values are the last three tokens. The empty token produced by ToString's
            // trailing space, strs[20], is never read.
            modepar.WF06 = float.Parse(strs[17], CultureInfo.InvariantCulture);
            modepar.WF7260 = float.Parse(strs[18], CultureInfo.InvariantCulture);
            modepar.WF612 = float.Parse(strs[19], CultureInfo.InvariantCulture);

            return modepar;
        }
    }
}
