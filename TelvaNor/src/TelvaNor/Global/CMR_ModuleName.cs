/*
 * Module names for the CMR workflow as constants, listed in order by GetModuleList.
 */
namespace TelvaNor.Global
{
    public class CMR_ModuleName
    {
        public CMR_ModuleName() { }

        static public string[] GetModuleList()
        {
            // A new array is built on each call, so callers can change it; it holds all seven
            // names with no null slot.
            string[] Modlist = new string[7] { PreJob, DataLoad, EchoForm, T2Inversion, RPC, OGWA, PSA };
            return Modlist;
        }

        public const string PreJob = "PreJob";
        public const string DataLoad = "DataLoad";
        public const string EchoForm = "EchoForm";
        public const string T2Inversion = "T2Inversion";
        public const string RPC = "Reservoir_Parameter_Calculation";
        public const string OGWA = "Oil.Gas.Water_Analysis";
        public const string PSA = "Pore_Structure_Analysis";
    }
}
