/*
 * Holds the settings ParanAL reads: depth range and step, the BFVMN threshold, smoothing width,
 * seven extra cutoffs, and per-segment parameter lists indexed together by segment number. The
 * constructor fills defaults and leaves every segment list empty, so segments must be added before
 * ParanProacess runs.
 */
using System.Collections.Generic;

namespace TelvaNor.NMR1D_Common
{
    public class ParanFacePar 
    {
        public float TopDepProc;
        public float BotDepProc;
        public float TopDepWell;
        public float BotDepWell;
        /// <summary>
        /// Depth step per level; ParanAL puts level LEV at TopDepProc + LEV * RlevWell.
        /// </summary>
        public float RlevWell;

        public int IselectName;
        public string[] InNameSet;

        public int IselectOutName;
        public string[] OutNameSet;

        /// <summary>
        /// PMT must exceed this for SWB and SWBF to be computed, and PMCC is raised to it before
        /// dividing.
        /// </summary>
        public float BFVMN;
        public int LevSmooth;


        public int NoT2C;
        public float[] T2CBIN;

        /// <summary>
        /// Parallel lists: entry i of each belongs to the segment from TopDepSeg[i] to
        /// BotDepSeg[i].
        /// </summary>
        public List<float> TopDepSeg;
        public List<float> BotDepSeg;

        public List<float> HINDEX;
        public List<float> T2C;
        public List<float> T2CC;
        public List<float> SBVIFA;

        public List<float> KSDRA;
        public List<float> KSDRB;
        public List<float> KSDRC;
        public List<float> KTIMA;
        public List<float> KTIMB;
        public List<float> KTIMC;

        public ParanFacePar()
        {
            TopDepProc = 0.0f;
            BotDepProc = 10000.0f;
            TopDepWell = 0.0f;
            BotDepWell = 10000.0f;
            RlevWell = 0.1f;

            IselectName = 0;
            InNameSet = new string[2] { "CMRP90", "DTC" };
            IselectOutName = 1;
            OutNameSet = new string[3] { "C33", "PHIA", "WIIIA" };

            BFVMN = 2f;
            LevSmooth = 3;

            NoT2C = 7;
            T2CBIN = new float[7] { 1f, 3f, 10f, 33f, 100f, 300f, 1000f };

            TopDepSeg = new List<float>();
            BotDepSeg = new List<float>();

            HINDEX = new List<float>();
            T2C = new List<float>();
            T2CC = new List<float>();
            SBVIFA = new List<float>();

            KSDRA = new List<float>();
            KSDRB = new List<float>();
            KSDRC = new List<float>();
            KTIMA = new List<float>();
            KTIMB = new List<float>();
            KTIMC = new List<float>();
        }

      
    }
}
