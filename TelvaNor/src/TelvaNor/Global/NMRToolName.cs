/*
 * Declares six tool-name string constants, each equal to its own field name.
 */
namespace TelvaNor.Global
{
    public class NMRToolName
    {

        public const string MRILP = "MRILP";
        public const string MRILC = "MRILC";
        public const string CMR = "CMR";
        public const string MREX = "MREX";
        public const string EMRT = "EMRT";
        public const string BRAVATEC_MRT = "BRAVATEC_MRT";
    }
}
