namespace TelvaNor
{
    /// <summary>
    /// Standard curve names; T2_DIST is the name the project wizard (CurveSelect) gives the T2
    /// distribution.
    /// </summary>
    public static class NMR1DStandardName
    {
        public const string T2_DIST = "T2";
    }
}
