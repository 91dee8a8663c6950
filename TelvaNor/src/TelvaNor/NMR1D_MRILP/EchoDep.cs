/*
 * Running depth extent of processed echo data: TopDep and BotDep start at opposite extremes so the
 * first batch replaces both, while NumLev and AveLev accumulate across batches.
 */
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MRILP
{
    public class EchoDep
    {
        public float TopDep;

        public float BotDep;

        public int NumLev;

        public float AveLev;

        public float OffsetMGR;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EchoDep()
        {
            this.TopDep = 99999f;
            this.BotDep = -99999f;
            this.NumLev = 0;
            this.AveLev = 0f;
            this.OffsetMGR = 11.92f;
        }
    }
}
