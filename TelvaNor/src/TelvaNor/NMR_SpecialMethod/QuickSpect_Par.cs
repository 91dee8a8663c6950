/*
 * Holds a settings record of public fields; the constructor fills in defaults, so callers can
 * create one and overwrite only what they need.
 */
namespace TelvaNor.NMR_SpecialMethod
{
    public class QuickSpect_Par
    {
        public string ECHO ;
        /// <summary>
        ///  0-EchoSpacingCutOff;1-EchoTimeSpacing；2-SNR compare.
        /// </summary>
        public int SpeedMethod;//0-EchoSpacingCutOff;1-EchoTimeSpacing；2-SNR compare
        public float TW;
        public float TE;
        public float T2min;
        public float T2max;
        /// <summary>
        /// Defaults to 30; nothing here checks it against T2min and T2max or keeps it positive.
        /// </summary>
        public int T2Count;
        public int EchoStart;
        public float Alfa;
         public string T2DIST;
        public string FECHO;
        public string CHI ;
        public string SNR ;
        public bool isusert2;
        public string T2TimeListStr;
        /// <summary>
        /// Most string fields default to their own field name, such as ECHO to "ECHO", except
        /// T2TimeListStr, which defaults to "T2times".
        /// </summary>
        public QuickSpect_Par()
        {
            ECHO = "ECHO";
            SpeedMethod = 0;
            TW=12988;
            TE=0.9f;
            T2min=0.3f;
            T2max=3000;
            T2Count=30;
            EchoStart=1;
            Alfa = 0.5f;
            T2DIST = "T2DIST";
            FECHO = "FECHO";
            CHI = "CHI";
            SNR="SNR";
            isusert2 = false;
            T2TimeListStr = "T2times";

        }
    }
}
