namespace TelvaNor.Global
{
    public class MRILP_ModuleName
    {
        public const string PreJob = "PreJob";
        public const string DataLoad = "DataLoad";
        public const string ModeCheck = "ModeCheck";
        public const string EchoForm = "EchoForm";
        public const string Time2Depth = "Time2Depth";

        public const string T2Inversion = "T2Inversion";
        public const string RPC = "Reservoir_Parameter_Calculation";
        public const string OGWA = "Oil.Gas.Water_Analysis";
        public const string PSA = "Pore_Structure_Analysis";

        /// <summary>
        /// Builds a new array on each call. Nine entries: one more than the other tool lists, as
        /// this class has the extra ModeCheck constant.
        /// </summary>
        static public string[] GetModuleList()
        {
            string[] ModuleList ={ 
                AnsiToUnicode.GetChar(7344),
                AnsiToUnicode.GetChar(7360),
                AnsiToUnicode.GetChar(7380),
                AnsiToUnicode.GetChar(7402),
                AnsiToUnicode.GetChar(7422),
                AnsiToUnicode.GetChar(7446),
                AnsiToUnicode.GetChar(7472),
                AnsiToUnicode.GetChar(7538),
                AnsiToUnicode.GetChar(7586)
            };
            return ModuleList;
        }
    }
}
