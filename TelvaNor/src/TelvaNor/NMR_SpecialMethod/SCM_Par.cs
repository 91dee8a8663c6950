/*
 * Serializable set of settings for the SCM processing, with defaults filled in by its constructor.
 * Many switches are strings rather than booleans. The fields that share names with the arrays in
 * SCM_Data default to "no", while binset, cd and change hold other text values. The numeric fields
 * cover a depth window, a relaxation-time range and counts.
 */
using System;
using System.Runtime.CompilerServices;


namespace TelvaNor.NMR_SpecialMethod
{
    /// <summary>
    /// 小波压缩参数
    /// SCM=Special Code Method
    /// </summary>
    [Serializable]
    public class SCM_Par
    {
        /// <summary>
        /// Name of the echo curve to process; it defaults to "CPMG".
        /// </summary>
        public string ECHO;
        public float ProcessingTop;
        public float ProcessingBot;
        public float T2min;
        public float T2max;
        public int NoC;
        public float TE;
        public int KM;
        public string distt;
        public string dists;
        public string distc;
        public string t2lm;
        public string ptr;
        public string spc;
        public string sps;
        public string skps;
        public string skpc;
        public string dms;
        public string dmc;
        public string kps;
        public string kpc;
        public string binset;
        public string cd;
        public string change;
        public int pel;

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SCM_Par()
        {
            ECHO = "CPMG";
            ProcessingTop = 0;
            ProcessingBot = 0;
            // T2min and T2max default to 0.3 and 3000, a span of four decades.
            T2min = 0.3f;
            T2max = 3000;
            NoC = 30;
            TE = 0.9f;
            KM = 100;
            distt = "no";
            dists = "no";
            distc = "no";
            t2lm = "no";
            ptr = "no";
            spc = "no";
            sps = "no";
            skps = "no";
            skpc = "no";
            dms = "no";
            dmc = "no";
            kps = "no";
            kpc = "no";
            // binset and cd carry text values rather than yes/no switches, and cd keeps its number
            // as a string.
            binset = "db9";
            cd = "4";
            change = "yes";
            pel = 0;
        }
    }
}
