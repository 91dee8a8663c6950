/*
 * Holds three alternative names, at fixed index positions 0, 1 and 2, for each output array of
 * ParanProacess, and a caller picks one set by index. Field names match the ParanProacess
 * parameters, but the stored names need not.
 */
namespace TelvaNor.NMR1D_Common
{
    public class ParanOutNameTable
    {
        /// <summary>
        /// Every field is a three-entry array set in the constructor.
        /// </summary>
        public string[] T2CV;
        public string[] PMT;
        public string[] PME;
        public string[] PMF;
        public string[] PMB;
        public string[] PMCL;
        public string[] PMCC;
        public string[] SWB;
        public string[] SWBF;
        public string[] PMB1;
        public string[] PMB2;
        public string[] PMB3;
        public string[] PMB4;
        public string[] PMB5;
        public string[] PMB6;
        public string[] PMB7;
        public string[] PMF1;
        public string[] PMF2;
        public string[] PMF3;
        public string[] PMF4;
        public string[] PMF5;
        public string[] PMF6;
        public string[] PMF7;
        public string[] KSDR;
        public string[] KTIM;
        public string[] T2LM;
        public string[] T2LMF;
        public string[] T2LMB;


        /// <summary>
        /// Index 0 is the bare name, index 1 mostly appends A, and index 2 mostly puts F before the
        /// name and 2P after it. These are fixed strings only.
        /// </summary>
        public ParanOutNameTable()
        {
            // T2CV breaks that pattern, since positions 1 and 2 share one name.
            T2CV = new string[3] { "T2CV", "WELLT2CV", "WELLT2CV" };
            PMT = new string[3] { "PMT", "PMTA", "FPMT2P" };
            PME = new string[3] { "PME", "PMEA", "FPME2P" };
            PMF = new string[3] { "PMF", "PMFA", "FPMF2P" };
            PMB = new string[3] { "PMB", "PMBA", "FPMB2P" };
            PMCL = new string[3] { "PMCL", "PMCLA", "FPMCL2P" };
            PMCC = new string[3] { "PMCC", "PMCCA", "FPMCC2P" };
            SWB = new string[3] { "SWB", "SWBA", "FSWB2P" };
            SWBF = new string[3] { "SWBF", "SWBFA", "FSWBF2P" };

            PMB1 = new string[3] { "PMB1", "PMB1A", "FPMB12P" };
            PMB2 = new string[3] { "PMB2", "PMB2A", "FPMB22P" };
            PMB3 = new string[3] { "PMB3", "PMB3A", "FPMB32P" };
            PMB4 = new string[3] { "PMB4", "PMB4A", "FPMB42P" };
            PMB5 = new string[3] { "PMB5", "PMB5A", "FPMB52P" };
            PMB6 = new string[3] { "PMB6", "PMB6A", "FPMB62P" };
            PMB7 = new string[3] { "PMB7", "PMB7A", "FPMB72P" };

            PMF1 = new string[3] { "PMF1", "PMF1A", "FPMF12P" };
            PMF2 = new string[3] { "PMF2", "PMF2A", "FPMF22P" };
            PMF3 = new string[3] { "PMF3", "PMF3A", "FPMF32P" };
            PMF4 = new string[3] { "PMF4", "PMF4A", "FPMF42P" };
            PMF5 = new string[3] { "PMF5", "PMF5A", "FPMF52P" };
            PMF6 = new string[3] { "PMF6", "PMF6A", "FPMF62P" };
            PMF7 = new string[3] { "PMF7", "PMF7A", "FPMF72P" };

            // KSDR is stored under PERM. Like KTIM and the T2LM group, it uses the same name in
            // all three positions, so the chosen index makes no difference for them.
            KSDR = new string[3] { "PERM", "PERM", "PERM" };
            KTIM = new string[3] { "KTIM", "KTIM", "KTIM" };

            T2LM = new string[3] { "T2LM", "T2LM", "T2LM" };
            T2LMF = new string[3] { "T2LMF", "T2LMF", "T2LMF" };
            T2LMB = new string[3] { "T2LMB", "T2LMB", "T2LMB" };

 
        }
    }
}
