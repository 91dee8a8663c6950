/*
 * Names this tool's processing modules, as compile-time string constants and as an ordered list
 * looked up by key at run time.
 */
namespace TelvaNor.Global
{
    public class MRILC_ModuleName
    {
        /// <summary>
        /// Callers compile these const values in, so any change needs those callers rebuilt before
        /// it takes effect.
        /// </summary>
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
            // Uses the same keys, in the same order, as the other eight-entry tool lists,
            // independent of the constants above.
            string[] ModuleList ={ 
                HiddenStrings.HiddenString.Get(7344),
                HiddenStrings.HiddenString.Get(7360),
                HiddenStrings.HiddenString.Get(7402),
                HiddenStrings.HiddenString.Get(7422),
                HiddenStrings.HiddenString.Get(7446),
                HiddenStrings.HiddenString.Get(7472),
                HiddenStrings.HiddenString.Get(7538),
                HiddenStrings.HiddenString.Get(7586)
            };
            return ModuleList;
        }
    }
}
