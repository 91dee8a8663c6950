/*
 * Default processing settings read by MRILPEchoForm: the echo window NoEsta to NoEend and the
 * exponents LevStk and LevPha that size the stacking and phase windows, alongside index limits and
 * a mode name.
 */
using System.Runtime.CompilerServices;
using HiddenStrings;

namespace TelvaNor.NMR1D_MRILP
{
    public class MRILPEchoFormFacePar
    {
        public float TopIndexWell;

        public float BotIndexWell;

        public float levIndexWell;

        public float TopIndexProc;

        public float BotIndexProc;

        public string ModeName;

        /// <summary>
        /// 1-based and inclusive, so 2 and 9 select echoes 2 through 9.
        /// </summary>
        public int NoEsta;

        public int NoEend;

        public int LevPha;

        /// <summary>
        /// The window spans 4*2^LevStk levels, which is 8 by default.
        /// </summary>
        public int LevStk;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MRILPEchoFormFacePar()
        {
            this.TopIndexWell = 0f;
            this.BotIndexWell = 100000f;
            this.levIndexWell = 1f;
            this.TopIndexProc = 0f;
            this.BotIndexProc = 100000f;
            this.ModeName = HiddenString.Get(22344);
            this.NoEsta = 2;
            this.NoEend = 9;
            this.LevPha = 1;
            this.LevStk = 1;
        }
    }
}
