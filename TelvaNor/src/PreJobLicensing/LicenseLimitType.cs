/*
 * A licence is limited either by trial days or by runtime minutes.
 */
using System.Management;

namespace PreJobLicensing
{
    internal enum LicenseLimitType { Trial_Days, Runtime_Minutes };
}
