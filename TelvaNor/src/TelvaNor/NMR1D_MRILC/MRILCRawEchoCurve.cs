/*
 * Holds per-group results of the curve search and parameter reading; each three-element array is
 * indexed by echo group, flags are set to 1 when found, and NoG and NoGE count matches.
 */
namespace TelvaNor.NMR1D_MRILC
{
    public class MRILCRawEchoCurve
    {
        public int NoG;
        public int NoGE;

        public int[] IsExistRawCurve = new int[3];
        public int[] IsExistEcho = new int[3];

        public int[] NoE = new int[3];
        public float[] Tw = new float[3];
        public float[] Te = new float[3];

        public int[] NumLev = new int[3];
        public float[] topDep = new float[3];
        public float[] botDep = new float[3];
        public float[] rLev = new float[3];


        public string[] Name = new string[3];
        public string[] NameEx = new string[3];
        public string[] NameEy = new string[3];
        public string NameDepth;
    }

}
