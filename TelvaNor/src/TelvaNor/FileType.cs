namespace TelvaNor
{
    /// <summary>
    /// Second argument of OpenFile for the data (CIFP) file and the WIS file.
    /// </summary>
    public static class FileType
    {
        public const string CIFPLUS_CIF = "CIFPLUS_CIF";

        public const string WIS = "WIS";
    }
}
