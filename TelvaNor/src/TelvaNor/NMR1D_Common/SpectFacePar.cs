/*
 * Holds the settings SpectAL reads for its T2 grid, echo window, regularization, echo weighting
 * and the merging of two distributions, with defaults filled in by the constructor.
 */
namespace TelvaNor.NMR1D_Common
{
    public class SpectFacePar
    {
        public float TopIndexWell;
        public float BotIndexWell;
        public float levIndexWell;
        public float TopIndexProc;
        public float BotIndexProc;

        public int NumOfSpectGroup;
        public int ISelectSpectGroup;
        public string[] SpectGroupName;

        /// <summary>
        /// SpectAL handles 0 and 1 with its own solver (0 unweighted) and 2 to 4 with external
        /// inversions.
        /// </summary>
        public int MethodSpect;
        public int ModeT2;
        public int NoC;
        public float T2Min;
        public float T2Max;
        public float T2BinMin;
        public float T2binStep;
        public int NoEStart;
        public int ModeAlfa;
        public float AlfaA;
        public float AlfaP;
        public float AlfaF;
        public float WeighFactor;
        public float T2CutDif;
        /// <summary>
        /// 0 splits hard at T2ZoneStart, 1 ramps in log T2 from T2ZoneStart to T2ZoneEnd, and 2 and
        /// above use T2FeatP to T2FeatA and re-invert the echoes.
        /// </summary>
        public int MethodCoDist;
        public float T2ZoneStart;
        public float T2ZoneEnd;
        public float T2FeatP;
        public float T2FeatA;

        public SpectFacePar()
        {
            this.TopIndexWell = 0f;
            this.BotIndexWell = 100000f;
            this.levIndexWell = 1f;
            this.TopIndexProc = 0f;
            this.BotIndexProc = 100000f;
            this.NumOfSpectGroup = 0;
            this.ISelectSpectGroup = 0;
            this.SpectGroupName = new string[3];
            this.MethodSpect = 0;
            this.ModeT2 = 0;
            // By default, ModeT2 0 gives 30 log-spaced bins from 0.3 to 3000; otherwise the bins
            // are 2^(-2+0.5j).
            this.NoC = 30;
            this.T2Min = 0.3f;
            this.T2Max = 3000f;
            this.T2BinMin = -2f;
            this.T2binStep = 0.5f;
            this.NoEStart = 1;
            this.ModeAlfa = 0;
            this.AlfaA = 0.5f;
            this.AlfaP = 0.4f;
            this.AlfaF = 0.5f;
            this.WeighFactor = 5f;
            this.T2CutDif = 33f;
            this.MethodCoDist = 1;
            this.T2ZoneStart = 3f;
            this.T2ZoneEnd = 8f;
            this.T2FeatP = 3f;
            this.T2FeatA = 10f;
        }

    }
}
