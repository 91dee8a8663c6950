namespace Bravitix.T2Inversion;

/// <summary>
/// Second argument of CifpOperater.OpenFile: the open mode (CifpOperater always opens for read
/// and write).
/// </summary>
internal static class FileType
{
	public const string READ = "READ";
}
