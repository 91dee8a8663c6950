/*
 * Loads a table of mode records from a text settings file and selects the records that match an
 * acquisition's parameters. The constructor parses the file once into a dictionary keyed by mode
 * name. Each GetMode overload then scans every entry and returns those whose group count, echo
 * counts and TW/TE values match; the header-based overloads also check the band count. One
 * overload derives its values from per-channel arrays plus a fixed-layout header string, the
 * FileInfo overload first reads that header from a file, and the last compares against lists the
 * caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Bravitix.MRILP
{
    public class ModeAnalysis
    {
        /// <summary>
        /// Keyed by the text before the first '-' on each record's first line; filled only by
        /// SetModePath, which clears it before adding.
        /// </summary>
        private Dictionary<string, MRILPModePar> MRIModeDic;
        public ModeAnalysis(string modefile)
        {
            MRIModeDic = new Dictionary<string, MRILPModePar>();
            SetModePath(modefile);
        }

        /// <summary>
        /// Each mode is a block of 29 consecutive lines, counted after every line containing '=' or
        /// '*' has been dropped. All field positions are fixed offsets from a block's first line,
        /// so that filtering must happen before blocks are counted.
        /// </summary>
        private void SetModePath(string a)//載入Mode設定檔
        {
            string text = File.ReadAllText(a, Encoding.Default);
            // Last() keeps only the text after the final marker; when the marker is absent, Split
            // returns the whole file as one piece and all of it is parsed.
            text = text.Split(new string[] { "[ModeSection]" }, StringSplitOptions.RemoveEmptyEntries).Last();
            var temp = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Walks backwards so RemoveAt never shifts an item that has not been checked yet.
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                if (temp[i].Contains("=") || temp[i].Contains("*"))
                {
                    temp.RemoveAt(i);
                }
            }
            List<string> tempkey = new List<string>();
            for (int i = 0; i < temp.Count; i++)
            {
                if (i % 29 == 0)
                {
                    tempkey.Add(temp[i].Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries).First());
                }
            }

            MRIModeDic.Clear();
            for (int i = 0; i < tempkey.Count; i++)
            {

                // A repeated name gets the current clock time in "hh:mm" form appended, so Add
                // does not throw on the duplicate key.
                if (MRIModeDic.ContainsKey(tempkey[i]))
                {
                    MRIModeDic.Add(tempkey[i] + DateTime.Now.ToString("hh:mm"), new MRILPModePar());
                }
                else
                {
                    MRIModeDic.Add(tempkey[i], new MRILPModePar());
                }
                // ElementAt(i) is used throughout the loop to reach the entry added in this
                // iteration; Name stores the final key, including any time suffix.
                MRIModeDic.ElementAt(i).Value.Name = MRIModeDic.Keys.ElementAt(i);

                var temp_1 = temp[i * 29 + 1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.ToolType = int.Parse(temp_1[0]);
                MRIModeDic.ElementAt(i).Value.MaxBand = int.Parse(temp_1[1]);
                MRIModeDic.ElementAt(i).Value.NoG = int.Parse(temp_1[2]);
                for (int j = 0; j < 5; j++)
                {
                    var temp_2_1 = temp[i * 29 + j * 4 + 2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    MRIModeDic.ElementAt(i).Value.Noe[j] = int.Parse(temp_2_1[0]);
                    MRIModeDic.ElementAt(i).Value.Noe1[j] = int.Parse(temp_2_1[1]);
                    MRIModeDic.ElementAt(i).Value.Fecho[j] = int.Parse(temp_2_1[2]);
                    MRIModeDic.ElementAt(i).Value.Lecho[j] = int.Parse(temp_2_1[3]);
                    MRIModeDic.ElementAt(i).Value.MnStk[j] = int.Parse(temp_2_1[4]);
                    var temp_2_2 = temp[i * 29 + j * 4 + 3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    MRIModeDic.ElementAt(i).Value.TE[j] = float.Parse(temp_2_2[0]);
                    MRIModeDic.ElementAt(i).Value.TW[j] = float.Parse(temp_2_2[1]);
                    MRIModeDic.ElementAt(i).Value.Smooth[j] = float.Parse(temp_2_2[2]);
                    MRIModeDic.ElementAt(i).Value.CFreq[j] = float.Parse(temp_2_2[3]);
                    var temp_2_3 = temp[i * 29 + j * 4 + 4].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    MRIModeDic.ElementAt(i).Value.Nbin[j] = int.Parse(temp_2_3[0]);
                    var temp_2_4 = temp[i * 29 + j * 4 + 5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    MRIModeDic.ElementAt(i).Value.T2Map[j] = new List<float>();
                    for (int k = 0; k < temp_2_4.Length; k++)
                    {
                        MRIModeDic.ElementAt(i).Value.T2Map[j].Add(float.Parse(temp_2_4[k]));
                    }
                }
                var temp_3 = temp[i * 29 + 22].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.Nbin[5] = int.Parse(temp_3[0]);
                var temp_3_4 = temp[i * 29 + 23].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.T2Map[5] = new List<float>();
                for (int k = 0; k < temp_3_4.Length; k++)
                {
                    MRIModeDic.ElementAt(i).Value.T2Map[5].Add(float.Parse(temp_3_4[k]));
                }
                var temp_4 = temp[i * 29 + 24].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.WF06 = float.Parse(temp_4[0]);
                MRIModeDic.ElementAt(i).Value.WF7260 = float.Parse(temp_4[1]);
                MRIModeDic.ElementAt(i).Value.WF612 = float.Parse(temp_4[2]);
                var temp_5 = temp[i * 29 + 25].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.Nbin[6] = int.Parse(temp_5[0]);
                var temp_6 = temp[i * 29 + 26].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.T2Map[6] = new List<float>();
                for (int k = 0; k < temp_6.Length; k++)
                {
                    MRIModeDic.ElementAt(i).Value.T2Map[6].Add(float.Parse(temp_6[k]));
                }
                var temp_7 = temp[i * 29 + 27].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.NoBand = int.Parse(temp_7[0]);
                var temp_8 = temp[i * 29 + 28].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MRIModeDic.ElementAt(i).Value.BandList = new List<int>();
                for (int k = 0; k < temp_8.Length; k++)
                {
                    MRIModeDic.ElementAt(i).Value.BandList.Add(int.Parse(temp_8[k]));
                }
            }
        }


        /// <summary>
        /// Derives the group count, band count and per-group echo counts from the channel arrays,
        /// reads TW and TE from the header, and returns every mode that matches all of them.
        /// </summary>
        public List<MRILPModePar> GetMode(float[] GRP, float[] CECH, float[] CACT,string clsheader)
        {
            List<MRILPModePar> mri = new List<MRILPModePar>();
            int G = 1;
            int[] Noe = new int[5];
            int Band = 10;
            float[] TW_0;
            float[] TE_0;
            GetClsRamRecord_MiliTryTool(clsheader, out TW_0, out TE_0);
            // Adding 0.1 before truncating absorbs float error: 64.97 becomes 65.07 and then 65,
            // where a plain cast would give 64.
            int[] GGRP = new int[GRP.Length];
            for (int i = 0; i < GRP.Length; i++)
            {
                GGRP[i] = (int)(GRP[i] + 0.1f);
            }

            int[] GCACT = new int[CACT.Length];
            for (int i = 0; i < GCACT.Length; i++)
            {
                GCACT[i] = (int)(CACT[i] + 0.1f);
            }
            var GGRPlist = new List<int>();
            for (int i = 0; i < GGRP.Length; i++)
            {
                if (!GGRPlist.Contains(GGRP[i])) GGRPlist.Add(GGRP[i]);
            }
            // G counts distinct group codes, so GRP {65, 65, 66} gives G=2; Band likewise counts
            // distinct CACT values.
            G = GGRPlist.Count;
            var Bandlist = new List<int>();
            for (int i = 0; i < GCACT.Length; i++)
            {
                if (!Bandlist.Contains(GCACT[i])) Bandlist.Add(GCACT[i]);
            }
            Band = Bandlist.Count;

            try
            {
                // Group codes 65 to 69 map to slots 0 to 4. Each slot takes the CECH value at the
                // first channel carrying that code, or -1 when no channel has it. If CECH is
                // shorter than GRP, the catch stops the lookups and later slots stay 0.
                var j = GGRP.ToList().IndexOf(65);
                Noe[0] = j < 0 ? -1 : (int)(CECH[j] + 0.1f);
                j = GGRP.ToList().IndexOf(66);
                Noe[1] = j < 0 ? -1 : (int)(CECH[j] + 0.1f);
                j = GGRP.ToList().IndexOf(67);
                Noe[2] = j < 0 ? -1 : (int)(CECH[j] + 0.1f);
                j = GGRP.ToList().IndexOf(68);
                Noe[3] = j < 0 ? -1 : (int)(CECH[j] + 0.1f);
                j = GGRP.ToList().IndexOf(69);
                Noe[4] = j < 0 ? -1 : (int)(CECH[j] + 0.1f);
            }
            catch { }

            for (int i = 0; i < MRIModeDic.Count; i++)
            {
                bool temp = true;
                // Only the first G echo counts are compared, so slots past the group count are
                // ignored.
                if (MRIModeDic.ElementAt(i).Value.NoBand != Band)
                {
                    temp = false;
                }
                else
                    if (MRIModeDic.ElementAt(i).Value.NoG != G)
                    {
                        temp = false;
                    }
                    else
                        for (int j = 0; j < G; j++)
                        {
                            if (MRIModeDic.ElementAt(i).Value.Noe[j] != Noe[j])
                                temp = false;
                        }
                // These loops run whatever the checks above found. TW_0 and TE_0 always have five
                // entries, with slots past the header's section count left at 0, so a mode must
                // also hold 0 (within 0.0001) in those slots to match.
                for (int j = 0; j < TW_0.Length; j++)
                {
                    if (Math.Abs(MRIModeDic.ElementAt(i).Value.TW[j] - TW_0[j]) > 0.0001f)
                        temp = false;
                }
                for (int j = 0; j < TE_0.Length; j++)
                {
                    if (Math.Abs(MRIModeDic.ElementAt(i).Value.TE[j] - TE_0[j]) > 0.0001f)
                        temp = false;
                }
                if (temp)
                {
                    mri.Add(MRIModeDic.ElementAt(i).Value);
                }
            }

            return mri;
        }

        /// <summary>
        /// Takes the first 2048 characters of the file as the header text, which
        /// GetClsRamRecord_MiliTryTool then reads at fixed offsets.
        /// </summary>
        public List<MRILPModePar> GetMode(float[] GRP, float[] CECH, float[] CACT, FileInfo clsfile)
        {
            string ClsText;
            using (BinaryReader recfile = new BinaryReader(File.OpenRead(clsfile.FullName)))
            {
                char[] GeoBCERecord = recfile.ReadChars(2048);
                ClsText = new string(GeoBCERecord);
            }
            return GetMode(GRP, CECH, CACT, ClsText);
        }

        /// <summary>
        /// NoG must match exactly. TW, TE and echo counts are compared only over the shortest of
        /// NoG and the three lists, so NoG=3 with two TE values checks j=0 and 1 only.
        /// </summary>
        public List<MRILPModePar> GetMode(int NoG, List<float> TE, List<float> TW, List<int> NoE)
        {
            List<MRILPModePar> mri = new List<MRILPModePar>();

            for (int i = 0; i < MRIModeDic.Count; i++)
            {
                bool temp = true;
                if (MRIModeDic.ElementAt(i).Value.NoG != NoG)
                {
                    temp = false;
                }
                else
                    for (int j = 0; j < Math.Min(NoG, new int[] { NoG, TE.Count, TW.Count, NoE.Count }.Min()); j++)
                    {
                        if (Math.Abs(MRIModeDic.ElementAt(i).Value.TW[j] - TW[j]) > 0.001f)
                            temp = false;
                        if (Math.Abs(MRIModeDic.ElementAt(i).Value.TE[j] - TE[j]) > 0.001f)
                            temp = false;
                        // With a 0.001 tolerance on integer differences, echo counts must be
                        // exactly equal.
                        if (Math.Abs(MRIModeDic.ElementAt(i).Value.Noe[j] - NoE[j]) > 0.001f)
                            temp = false;
                    }

                if (temp)
                {
                    mri.Add(MRIModeDic.ElementAt(i).Value);
                }
            }

            return mri;
        }

        /// <summary>
        /// Re-encodes the header to bytes, so stream positions are byte offsets. Four characters at
        /// 306 give the section count; ';'-separated text at 448 fills TE and text at 498 fills TW.
        /// </summary>
        private void GetClsRamRecord_MiliTryTool(string ClsText, out float[] TW, out float[] TE)
        {
            TW = new float[5];
            TE = new float[5];

            BinaryReader rec = new BinaryReader(new MemoryStream(Encoding.Default.GetBytes(ClsText)));

            rec.BaseStream.Position = 306;
            int nSect = Int32.Parse(new string(rec.ReadChars(4)));
            rec.BaseStream.Position = 448;
            string[] WWFactorText = new string(rec.ReadChars(32)).Split(';');
            rec.BaseStream.Position = 498;
            string[] EEchoText = new string(rec.ReadChars(56)).Split(';');

            // Only the first nSect slots are parsed; the rest stay 0.
            for (int i = 0; i < nSect; i++)
            {
                TW[i] = float.Parse(EEchoText[i]);
                TE[i] = float.Parse(WWFactorText[i]);
            }
        }
    }
}
