/*
 * Holds one depth channel's samples and layout. IsExist starts at 0 and Direction at 1, and
 * MREXT2D reads the values back to front when Direction is -1.
 */
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MREX
{
    public class MREXDEPTHCurve
    {
        public int IsExist;
        public int Direction;
        public float TopDep;
        public float BotDep;
        public float Rlev;
        public int NumLev;
        public float ScaleFactor;
        public float[] Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXDEPTHCurve()
        {
            this.IsExist = 0;
            this.Direction = 1;
        }
    }
}
