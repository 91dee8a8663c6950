/*
 * Plain parameter holder whose constructor allocates 30 slots for IdGroup and Weight, independent
 * of NumCoGrp.
 */
namespace Bravitix.LoggingDataIO
{
    public class EchoCombinePara
    {
        public int NoE;
        public float Tw;
        public float Te;
        public int NumCoGrp;
        public int[] IdGroup;
        public float[] Weight;
        public EchoCombinePara()
            : base()
        {
            IdGroup = new int[30];
            Weight = new float[30];
        }
    }
}
