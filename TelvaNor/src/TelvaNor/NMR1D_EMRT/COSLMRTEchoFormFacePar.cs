/*
 * Holds the echo window, the phase and stacking levels, and the conversion factor; the defaults
 * give echoes 1 to 20 and three-level averaging windows.
 */
using System.Xml.Serialization;

namespace TelvaNor.NMR1D_EMRT
{
    public class COSLMRTEchoFormFacePar
    {
        public int NoEsta;
        public int NoEend;
        public int LevPha;
        public int LevStk;
        public float Conv;

        public int CalFileNameNo;

        public COSLMRTEchoFormFacePar()
        {
            NoEsta = 1;
            NoEend = 20;
            LevPha = 1;
            LevStk = 1;
            Conv = 1;

            CalFileNameNo = 0;
        }
    }
}
