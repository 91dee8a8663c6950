/*
 * Holds user settings for echo range, window exponents and output scale.
 */
namespace TelvaNor.NMR1D_MRILC
{
    public class MRILCEchoFormFacePar
    {
        public int NoEsta = 2;
        public int NoEend = 20;
        public int LevPha = 1;
        public int LevStk = 1;
        public float Conv = 1.0f;
    }
}
