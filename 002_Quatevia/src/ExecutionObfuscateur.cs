/// <summary>
/// Start-up of the obfuscator's runtime that the program's build called in its forms' constructors
/// (InfosSysteme). The program's code needs nothing from it: the strings it hid are looked up by key
/// (ChainesCachees), so there is nothing to set up.
/// </summary>
internal static class ExecutionObfuscateur
{
    internal static class Demarrage
    {
        internal static void Initialiser()
        {
        }
    }
}
