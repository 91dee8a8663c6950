/*
 * Module names for the BRAVATEC MRT workflow as constants, listed in order by GetModuleList.
 */
namespace TelvaNor.Global
{
    public class BRAVATEC_MRT_ModuleName
    {
        public BRAVATEC_MRT_ModuleName() { }

        static public string[] GetModuleList()
        {
            // A new array is built on each call, and its eighth slot is null, so callers looping
            // over it must handle null.
            string[] Modlist = new string[8] { PreJob, DataLoad, EchoForm, T2Inversion, RPC , OGWA, PSA, null };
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
