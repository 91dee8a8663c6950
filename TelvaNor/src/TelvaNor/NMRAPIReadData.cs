namespace TelvaNor
{
    /// <summary>
    /// Record names of the CMR acquisition parameters (the 256-character records CMR reads), as the
    /// DLIS loader writes them: the upper-case name from its selection file followed by ": ".
    /// </summary>
    public static class NMRAPIReadData
    {
        public const string NoG = "NOG:";

        public const string NoE = "NOE:";

        public const string TW = "TW:";

        public const string TE = "TE:";

        public const string TSM = "TSM:";
    }
}
