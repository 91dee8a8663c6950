namespace TelvaNor
{
    /// <summary>
    /// Record names of the CMR acquisition parameters (the 256-character records CMR reads).
    /// </summary>
    public static class NMRAPIReadData
    {
        public const string NoG = "NoG";

        public const string NoE = "NoE";

        public const string TW = "TW";

        public const string TE = "TE";

        public const string TSM = "TSM";
    }
}
