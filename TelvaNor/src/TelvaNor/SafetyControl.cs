/*
 * Keeps one static flag that GetSafetyInformation sets. GetLicence returns that flag for the six
 * recognised tool kinds and false for any other kind, so it reports false until
 * GetSafetyInformation has run.
 */
using System;

namespace TelvaNor
{
     public class SafetyControl
    {
        /// <summary>
        /// Shared across the process, starting false; only GetSafetyInformation assigns it, and
        /// only to true.
        /// </summary>
        private static bool safetyInformationLoaded;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSafetyInformation()
        {
            safetyInformationLoaded = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetLicence()
        {
            // kindex.Equals is an instance call, so a null ToolKind throws here, unlike the
            // dispatcher's switch.
            string kindex = GlobalParameters.ToolKind;
            string module = GlobalParameters.ModuleName;
            if (kindex.Equals("MRILP"))
            {
                return safetyInformationLoaded;
            }
            else if (kindex.Equals("MRILC"))
            {
                return safetyInformationLoaded;
            }
            else if (kindex.Equals("MREX"))
            {
                return safetyInformationLoaded;
            }
            else if (kindex.Equals("CMR"))
            {
                return safetyInformationLoaded;
            }
            else if (kindex.Equals("EMRT"))
            {
                return safetyInformationLoaded;
            }
            else if (kindex.Equals("CPLMRT"))
            {
                return safetyInformationLoaded;
            }
            else
            {
                // Any other kind, including different casing, gets false whatever the flag holds.
                return false;
            }
        }
    }
}
