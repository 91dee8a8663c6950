/*
 * Holds a serializable set of public settings: depth ranges, distribution parameters, name lists
 * with matching ID fields, and numeric coefficients. The constructor gives every field a default
 * and seeds the three name lists, so a caller can change only the values it needs after
 * construction. Nothing in the class checks ranges or consistency between fields.
 */
using System;
using System.Collections.Generic;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// The attribute lets serializers that require it handle the whole object, including its lists.
    /// </summary>
    [Serializable]
    public class StranFacePar
    {
        //整体的设置
        public float WellTop;
        public float WellBot;

        public float ProcessingTop;
        public float ProcessingBot;

        //驱动相关的参数

        public int T2DistMethod;
        public float T2min;
        public float T2max;
        public int DistNum;

        public float T2binmin;
        public float T2binstep;

        public List<string> T2DistList;
        public List<string> KList;
        public List<string> PMEList;

        /// <summary>
        /// Nothing in this class keeps these IDs within the sizes of the lists above.
        /// </summary>
        public int T2DistCurveID;
        public int KTIMCurveID;
        public int PMECurveID;

        //渗透率相关的参数

        public float HindexFactor;
        public float ApertureMin;

        public int SmoothLev;
        public float PorMin;
        public float C1;
        public float C2;
        public float C3;
        public float C4;
        public float C5;
        public float C6;
        public float C7;

        public float C11;
        public float C12;
        public float D11;
        public float D12;
        public float D21;
        public float D22;

        public int P1;
        public int P2;
        public int P3;
        public int P4;

        /// <summary>
        /// The defaults only take effect through this constructor, so field initializers elsewhere
        /// would not apply.
        /// </summary>
        public StranFacePar()
        {
            //准备开工
            this.WellTop = 0;
            this.WellBot = 0;
            this.ProcessingTop = 0;
            this.ProcessingBot = 0;

            this.T2DistMethod = 0;
            this.T2min = 0.3f;
            this.T2max = 3000;
            this.DistNum = 30;

            this.T2binmin = 0.25f;
            this.T2binstep = 1.41f;

            // The lists are created here so the Add calls at the end of the constructor have a
            // target.
            this.T2DistList = new List<String>();
            this.KList = new List<string>();
            this.PMEList = new List<string>();

            this.T2DistCurveID = 0;
            this.KTIMCurveID = 0;
            this.PMECurveID = 0;

            this.HindexFactor = 1.0f;
            this.ApertureMin = 0.03f;
            this.SmoothLev = 3;
            this.PorMin = 1.0f;
            this.C1 = 0.33f;
            this.C2 = 3.0f;
            this.C3 = 1.0f;
            this.C4 = 1.0f;
            this.C5 = 0.3f;
            this.C6 = 0.0f;
            this.C7 = 0.0f;

            this.C11 = -26.517f;
            this.C12 = 144.23f;
            this.D11 = -4.0715f;
            this.D12 = 24.866f;
            this.D21 = 3.9198f;
            this.D22 = 14.746f;

            this.P1 = 0;
            this.P2 = 16;
            this.P3 = 100;
            this.P4 = 10000;


            //载入一些缺省值
            this.T2DistList.Add("CMREV");
            this.KList.Add("KSDR");
            this.KList.Add("KCMR");
            this.PMEList.Add("PHIE");

        }
    }
}
