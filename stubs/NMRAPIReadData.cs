// Stand-in for the parameter mnemonics of the NMRAPIExTran library, which is not part of the
// sources. CMR compares them with the parameter names of the "CMRParams" records loaded from the
// DLIS file; each mnemonic is answered with its own name.
namespace NMRAPIExTran
{
    public static class NMRAPIReadData
    {
        public const string NoG = "NoG";
        public const string NoE = "NoE";
        public const string TW = "TW";
        public const string TE = "TE";
        public const string TSM = "TSM";
    }
}
