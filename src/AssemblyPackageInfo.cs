/// <summary>
/// Asembly Package info
/// </summary>
internal class AssemblyPackageInfo
{
    /// <summary>
    /// Year of from the beginning of the Package
    /// </summary>
    public const string START_YEAR = "2010";
}
