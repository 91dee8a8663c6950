/*
 * Reads the well-information (~W) section of a LAS file into typed fields and writes those fields
 * back out as text. The constructor gets the section's lines from CommonMethod.GetLasInformation
 * and indexes them by mnemonic. It then fills each field through CommonMethod.GetValueString.
 * GetWellInfo substitutes the current field values into fixed template lines. All values are
 * public fields, so anything set by hand after construction also appears in GetWellInfo's output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Bravitix.LoggingDataIO.LAS20
{
    public class WellInfo
    {
        /// <summary>
        /// Section marker handed to CommonMethod.GetLasInformation to select which block of the
        /// file the constructor reads.
        /// </summary>
        public string WellSign = "~W";

        /// <summary>
        /// ~W Header
        /// </summary>
        public string TemWellHeader = "#MNEM.UNIT           Value                Description     ";

        /// <summary>
        /// ~W line 1
        /// </summary>
        public string TemLine1 = "#----.----    ------------------------   :-------------------------";

        /// <summary>
        /// ~W line 2
        /// </summary>
        public string TemLine2 = "#             dd placeholder             :Log Start Depth         ";

        /// <summary>
        /// Log Start Depth XXXX.XXXX  :Log Start Depth 
        /// </summary>
        public float STRT = 0f;

        /// <summary>
        /// GetWellInfo replaces the exact text XXXX.XXXX in this template with STRT, so changing
        /// that text here without changing the search string leaves the placeholder in the output;
        /// TemSTOP and TemSTEP follow the same rule.
        /// </summary>
        public string TemSTRT = "#STRT.M     XXXX.XXXX             :Log Start Depth         ";

        /// <summary>
        /// Log Stop Depth XXXX.XXXX  :Log Stop Depth 
        /// </summary>
        public float STOP = 0f;

        public string TemSTOP = "#STOP.M     XXXX.XXXX             :Log Stop Depth          ";

        /// <summary>
        /// Log Interval   0.1250     :Log Interval            
        /// </summary>
        public float STEP = 0.125f;

        public string TemSTEP = "#STEP.M     XXXX.XXXX             :Log Interval            ";

        /// <summary>
        /// Mud Value      0.0000     :Mud Value (Null Value)  
        /// </summary>
        public float NULL = -9999f;

        /// <summary>
        /// Here the placeholder is the literal -9999.0000 rather than X characters, and GetWellInfo
        /// replaces that exact text with NULL.
        /// </summary>
        public string TemNULL = "#NULL.       -9999.0000            :Mud Value (Null Value)  ";
        /// <summary>
        /// Field Value  __________   :Field/Well
        /// </summary>
        public string WELL;

        /// <summary>
        /// Ten underscores form the placeholder for WELL; the other string templates use the same
        /// run, except TemCTRY and TemCNTY, which use three.
        /// </summary>
        public string TemWell = "#WELL.       __________            :Field/Well              ";

        /// <summary>
        /// Location Value  __________:Location
        /// </summary>
        public string LOC;

        public string TemLOC = "#LOC .       __________            :Location                ";

        /// <summary>
        /// Field Value  __________   :Field
        /// </summary>
        public string FLD;

        public string TemFLD = "#FLD .       __________            :Field                   ";

        /// <summary>
        /// Province Value  __________:Province
        /// </summary>
        public string PROV;

        public string TemPROV = "#PROV.       __________            :Province                ";

        /// <summary>
        /// Company Value  __________ :Company
        /// </summary>
        public string COMP;

        public string TemCOMP = "#COMP.       __________            :Company                 ";

        /// <summary>
        /// Survey Company Value __________   :Survey Company
        /// </summary>
        public string SRVC;

        public string TemSRVC = "#SRVC.       __________            :Survey Company          ";

        /// <summary>
        /// DATE Value January 26, 2015 :DATE 
        /// </summary>
        public string DATE;

        public string TemDATE = "#DATE .       January 26, 2015     :DATE                    ";

        /// <summary>
        /// UWI  API Value __________ :UWI  Unique Well ID
        /// </summary>
        public string UWI;

        public string TemUWI = "#UWI  .       __________            :UWI  Unique Well ID     ";

        /// <summary>
        /// CatName. Value __________ :CatName.
        /// </summary>
        public string CATENAME;

        public string TemCATENAME = "#CATENAME.     __________            :CatName.                ";


        /// <summary>
        /// Block Value    __________ :Block
        /// </summary>
        public string AREA;

        public string TemAREA = "#AREA .       __________            :Block                   ";

        /// <summary>
        /// Mud Density Value  XXXXXX :Mud Density
        /// </summary>
        public float MUDDEN = 0f;

        public string TemMUDDEN = "#MUDDEN.       XXXXXX             :Mud Density             ";


        /// <summary>
        /// Mud Resis Value  XXXXXX   :Mud Resistivity
        /// </summary>
        public float MUDRES = 0f;

        public string TemMUDRES = "#MUDRES.       XXXXXX             :Mud Resistivity         ";

        /// <summary>
        /// Country Value  ___        :Country/Area
        /// </summary>
        public string CTRY;

        /// <summary>
        /// Only three underscores, matching the ___ search text GetWellInfo uses for CTRY.
        /// </summary>
        public string TemCTRY = "#CTRY .       ___                   :Country/Area            ";

        /// <summary>
        /// County Value   ___        :County
        /// </summary>
        public string CNTY;

        public string TemCNTY = "#CNTY .       ___                   :County                  ";

        /// <summary>
        /// Holds the path passed to the constructor.
        /// </summary>
        private string FileName;

        public WellInfo(string fileName)
        {
            FileName = fileName;

            // Lines of the ~W section as returned by the shared helper; every later lookup works
            // on this list by index.
            List<string> wellInfwList = CommonMethod.GetLasInformation(fileName, WellSign, CommonMethod.SkipSign, CommonMethod.Sign);

            Dictionary<string, int> wellSignInfo = new Dictionary<string, int>();
            // Maps each mnemonic to its line index. Each line is split on CommonMethod.SkipSign,
            // and its first token is cut at the first '.', so a first token of STRT.M gives the
            // key STRT. Dictionary.Add throws ArgumentException when two lines yield the same
            // mnemonic, and the [0] index throws when a line holds nothing but SkipSign
            // characters.
            for (int i = 0; i < wellInfwList.Count; i++)
            {
                string channel = wellInfwList[i].Split(new char[] { CommonMethod.SkipSign }, StringSplitOptions.RemoveEmptyEntries)[0].Split('.')[0];
                wellSignInfo.Add(channel, i);
            }

            // float.TryParse writes 0 to the field whenever parsing fails, so an absent or
            // unreadable value replaces the initialiser default (0.125 for STEP, -9999 for NULL)
            // with 0. Parsing uses the invariant culture's '.' decimal separator.
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "STRT"), NumberStyles.Float, CultureInfo.InvariantCulture, out STRT);
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "STOP"), NumberStyles.Float, CultureInfo.InvariantCulture, out STOP);
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "STEP"), NumberStyles.Float, CultureInfo.InvariantCulture, out STEP);
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "NULL"), NumberStyles.Float, CultureInfo.InvariantCulture, out NULL);
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "MUDDEN"), NumberStyles.Float, CultureInfo.InvariantCulture, out MUDDEN);
            float.TryParse(CommonMethod.GetValueString(wellInfwList, wellSignInfo, "MUDRES"), NumberStyles.Float, CultureInfo.InvariantCulture, out MUDRES);

            // Text fields take GetValueString's result directly, with no parsing, so whatever it
            // returns for a missing mnemonic is stored as is.
            AREA = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "AREA");
            CATENAME = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "CATENAME");
            CNTY = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "CNTY");
            COMP = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "COMP");
            CTRY = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "CTRY");
            DATE = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "DATE");
            FLD = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "FLD");
            LOC = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "LOC");
            PROV = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "PROV");
            SRVC = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "SRVC");
            UWI = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "UWI");
            WELL = CommonMethod.GetValueString(wellInfwList, wellSignInfo, "WELL");
        }

        public string GetWellInfo()
        {
            StringBuilder str = new StringBuilder();

            // The three header lines are emitted unchanged; TemLine2 keeps its placeholder text
            // because nothing replaces it.
            str.Append(TemWellHeader + Environment.NewLine);
            str.Append(TemLine1 + Environment.NewLine);
            str.Append(TemLine2 + Environment.NewLine);
            // float.ToString() formats with the current culture, whereas the constructor parses
            // with the invariant culture, so the decimal separator written can differ from the one
            // read. For example, STRT 1500.5 turns '#STRT.M     XXXX.XXXX' into '#STRT.M
            // 1500.5' under a culture that uses '.'.
            str.Append(TemSTRT.Replace("XXXX.XXXX", STRT.ToString()) + Environment.NewLine);
            str.Append(TemSTOP.Replace("XXXX.XXXX", STOP.ToString()) + Environment.NewLine);
            str.Append(TemSTEP.Replace("XXXX.XXXX", STEP.ToString()) + Environment.NewLine);
            str.Append(TemNULL.Replace("-9999.0000", NULL.ToString()) + Environment.NewLine);
            // String.Replace removes the placeholder entirely when the value is null. The value's
            // length also shifts the description column: WELL "A1" replaces ten characters with
            // two, moving :Field/Well eight columns left.
            str.Append(TemWell.Replace("__________", WELL) + Environment.NewLine);
            str.Append(TemLOC.Replace("__________", LOC) + Environment.NewLine);
            str.Append(TemFLD.Replace("__________", FLD) + Environment.NewLine);
            str.Append(TemPROV.Replace("__________", PROV) + Environment.NewLine);
            str.Append(TemCOMP.Replace("__________", COMP) + Environment.NewLine);
            str.Append(TemSRVC.Replace("__________", SRVC) + Environment.NewLine);
            // DATE replaces the template's sample date text, not an underscore placeholder, so the
            // template and this search string must stay identical.
            str.Append(TemDATE.Replace("January 26, 2015", DATE) + Environment.NewLine);
            str.Append(TemUWI.Replace("__________", UWI) + Environment.NewLine);
            str.Append(TemCATENAME.Replace("__________", CATENAME) + Environment.NewLine);
            str.Append(TemAREA.Replace("__________", AREA) + Environment.NewLine);
            // MUDDEN and MUDRES use the six-character XXXXXX placeholder, distinct from the
            // XXXX.XXXX text searched for the depth lines.
            str.Append(TemMUDDEN.Replace("XXXXXX", MUDDEN.ToString()) + Environment.NewLine);
            str.Append(TemMUDRES.Replace("XXXXXX", MUDRES.ToString()) + Environment.NewLine);
            // Country and county replace the three-underscore run in their templates.
            str.Append(TemCTRY.Replace("___", CTRY) + Environment.NewLine);
            str.Append(TemCNTY.Replace("___", CNTY) + Environment.NewLine);

            // Every returned line, including the last, ends with Environment.NewLine, so line
            // endings follow the running platform, and each line keeps its template's leading '#'.
            return str.ToString();
        }
    }
}
