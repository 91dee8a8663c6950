/*
 * Plain data holder for the block header of an LDF file: text fields, float depth and coordinate
 * fields, and three integer settings. ReadBlock in LDFOperater sets BLOKComm, BLOKFAID, BLOKSER,
 * BLOKDT, BLOKBT and BLOKRT.
 */
using System;

namespace Bravitix.LoggingDataIO.LDF
{
    class LDFBlock
    {
        public string BLOKNAME;
        public string BLOKWELL;
        public string BLOKFILD;
        public string BLOKComm;
        public string BLOKFAID;
        public string BLOKSER;
        public string BLOKTEAM;
        public string BLOKDT;
        public string BLOKBT;
        public string BLOKRT;
        public string BLOKOPER;

        public float BLOKSTDP;
        public float BLOKENDP;
        public float BLOKRLEV;
        public float BLOKXCOR;
        public float BLOKYCOR;
        public float BLOKELEV;
        public float BLOKKBEL;

        /// <summary>
        /// Unlike the other strings, these two start as empty strings rather than null.
        /// </summary>
        public String BLOKUNIT = "";
        public String BLOKINDX = "";

        /// <summary>
        /// When they are not set, these settings default to 0, 1 and 1.
        /// </summary>
        public int BLOKMODE = 0;
        public int BLOKDIRC = 1;
        public int BLOKVERS = 1;
    }
}
