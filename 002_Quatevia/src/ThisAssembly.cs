/// <summary>
/// Version of the build shown in the About box (Configuration/Apropos.cs).
/// </summary>
internal static class ThisAssembly
{
    public const string AssemblyFileVersion = "1.0.0.0";
    public const string SourceRevision = "0";
}
