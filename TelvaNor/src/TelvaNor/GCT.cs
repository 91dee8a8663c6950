namespace TelvaNor
{
    /// <summary>
    /// Channel names and the source (unit) name the MRILC depth conversion reads and writes.
    /// </summary>
    public static class GCT
    {
        public static class GCTName
        {
            public const string MRILCTMP = "MRILCTMP";

            public const string MRILCTSHIFT2 = "MRILCTSHIFT2";
        }

        public static class GCTSourceName
        {
            public const string MRILC = "MRILC";
        }
    }
}
