/*
 * Holds the output depth grid and the smoothing window size for the echo resampler, as an
 * XML-serializable set that MRExT2DMD saves and may reload. The NoEchoSmoothLevel setter replaces
 * 0 or negative values with 2 (e.g. -3 becomes 2), while the constructor's default of 4 bypasses
 * it.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MREX
{
    public class MREXT2DFacePara
    {
        public float topDep;
        public float botDep;
        public float rLev;

        public float DepthOffset;
        private int noEchoSmoothLevel;

        public int NoEchoSmoothLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return noEchoSmoothLevel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                noEchoSmoothLevel = value <= 0 ? 2 : value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXT2DFacePara()
        {
            this.topDep = 0.0f;//0.0
            this.botDep = 10000;
            this.rLev = 0.0762f;
            this.DepthOffset = 0.0f;
            this.noEchoSmoothLevel = 4;
        }
    }
}
