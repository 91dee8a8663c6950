/*
 * Default settings for the StranP3 analysis: a T2 range of 0.3 to 3000 over 30 points, cutoffs of
 * T2CC = 10 ms and T2C = 100, and curve names read from the hidden string table at fixed indices.
 */
namespace TelvaNor.NMR_SpecialMethod
{
    public class StranP3Analysis_Par
    {
        public float T2min;
        public float T2max;
        public int T2Count;
        // 油水区分界点 ms       10
        public float T2CC;
        public float T2C;

        public string T2DIST;
        public string S1;
        public string S2;
        public string S3;
        public string PORCLA;
        public StranP3Analysis_Par()
        {
            T2min = 0.3f;   //最大最小T2时间
            T2max = 3000f;
            T2Count = 30;   //点数
            T2CC = 10;     // ms
            T2C = 100;

            T2DIST = HiddenStrings.HiddenString.Get(20948);
            S1 = HiddenStrings.HiddenString.Get(20966);
            S2 = HiddenStrings.HiddenString.Get(20974);
            S3 = HiddenStrings.HiddenString.Get(20982);
            PORCLA = HiddenStrings.HiddenString.Get(20990);
        }
    }
}
