using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Bravitix.LoggingDataIO.LAS20
{
    /// <summary>
    /// Reads the ~VERSION section: line one is VERS, line two WRAP, and an optional line three DLM.
    /// VERS and DLM values are the second ':'-separated part; the WRAP value is the word after the mnemonic,
    /// or, when none stands there, the text after ':'.
    /// </summary>
    public class VersionInfo
    {
        public string VersionSign = "~VERSION INFORMATION";
        public string VersionHeader = "Version Information : MNEM.UNIT  DATA INFORMATION &SPLIT MNEM.UNIT  DATA INFORMATION";
        public string TemVerNum = "VERS .        TEMPLATE REVISION NUMBER: VERSION";
        public string Version = "2.0";
        public string TemIsWrap = "WRAP .                     WRAP?ONE LINE PER FRAME: YES OR NO";
        public bool IsWrap = false;
        public string DLM = "DLM  .                     DELIMITER CHARACTER BETWEEN CURVE VALUES: COMMA OR SPACE";
        public string SplitChars = " ";
        private string fileName;

        public VersionInfo(string fileName)
        {
            this.fileName = fileName;
            List<string> lines = CommonMethod.GetLasInformation(fileName, VersionSign, CommonMethod.SkipSign, CommonMethod.Sign);
            Version = lines[0].Split(":".ToArray(), StringSplitOptions.RemoveEmptyEntries)[1];
            // Any value other than "no", in any case, means wrapped. Fewer than two lines make
            // this throw.
            string[] wrapParts = lines[1].Split(':');
            IsWrap = !string.Equals(wrapParts[0].Split(" .\t".ToArray(), StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1) ?? wrapParts.ElementAtOrDefault(1)?.Trim(), "no", StringComparison.OrdinalIgnoreCase);
            if (lines.Count > 2)
            {
                string temLine = lines[2].Split(":".ToArray(), StringSplitOptions.RemoveEmptyEntries)[1];
                // Every delimiter value, SPACE or anything else, maps to a single space.
                switch (temLine)
                {
                    case "SPACE":
                    default:
                        SplitChars = " ";
                        break;
                }
            }
        }

        public string GetVersion()
        {
            StringBuilder result = new StringBuilder();
            result.Append(VersionHeader + Environment.NewLine);
            // The template's single '.' is replaced by the value, e.g. Version "2.0" gives "VERS
            // 2.0        TEMPLATE...".
            result.Append(TemVerNum.Replace(".", Version) + Environment.NewLine);
            result.Append(TemIsWrap.Replace(".", IsWrap ? "YES" : "NO") + Environment.NewLine);
            return result.ToString();
        }
    }
}
