namespace TelvaNor.Utillib
{
    /// <summary>
    /// Fixed texts of the CMR steps.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Empties the run-control file before the CMR dialog opens.
        /// </summary>
        public const string CONST_EMPTY_STR = "";

        /// <summary>
        /// End marker the host writes into the run-control file; most other dialog runners of the
        /// same file look for string 822. Compared with lower-cased text.
        /// </summary>
        public static readonly string CONST_COORD_END_FLAG = t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(822);

        /// <summary>
        /// Separator between a CMR channel's curve name and the rest of its DLIS name, the one
        /// DlisIO.SetDlisDecodeChannelByCurveName splits on.
        /// </summary>
        public const string CMRECHOSEPCHANSTR = "_";

        /// <summary>
        /// Field separator of the curve list file.
        /// </summary>
        public const string CONST_SPLIT_SYM_CSV = ",";
    }
}
