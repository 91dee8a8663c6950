namespace TelvaNor.Global
{
    public class MREX_ModuleName
    {
        public const string PreJob = "PreJob";
        public const string DataLoad = "DataLoad";
        public const string EchoForm = "EchoForm";
        public const string Time2Depth = "Time2Depth";
        public const string T2Inversion = "T2Inversion";
        public const string RPC = "Reservoir_Parameter_Calculation";
        public const string OGWA = "Oil.Gas.Water_Analysis";
        public const string PSA = "Pore_Structure_Analysis";
        /// <summary>
        /// Builds a new array on each call, so callers may change it. Eight entries, the same count
        /// as the constants above.
        /// </summary>
        static public string[] GetModuleList()
        {
            string[] ModuleList ={ 
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7344),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7360),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7402),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7422),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7446),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7472),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7538),
                t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(7586)
            };
            return ModuleList;
        }
    }
}
