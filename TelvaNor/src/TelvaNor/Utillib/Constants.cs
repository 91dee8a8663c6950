namespace TelvaNor.Utillib
{
    /// <summary>
    /// Separators and markers of the CMR loader and echo processing.
    /// </summary>
    public static class Constants
    {
        public const string CONST_EMPTY_STR = "";

        /// <summary>End marker the CMR echo dialog looks for, in lower case, in the run-control file.</summary>
        public const string CONST_COORD_END_FLAG = "end";

        public const string CONST_SPLIT_SYM_CSV = ",";

        /// <summary>Separator after the curve name in a DLIS channel name, as the CSV listing cuts it.</summary>
        public const string CMRECHOSEPCHANSTR = ".";
    }
}
