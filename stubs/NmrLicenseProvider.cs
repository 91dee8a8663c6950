// Stand-in for the licence service named on TelvaNor.Startup.Program. The service is not part of
// the sources; this stand-in grants no licence, so LicenseManager.Validate throws a
// LicenseException for every caller.
using System;
using System.ComponentModel;

namespace TelvaNor.Startup
{
    public class NmrLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
