/// <summary>
/// Start-up of the obfuscator's runtime that the program's build called in its forms' constructors
/// (InfosSysteme). The program's code needs nothing from it: the strings it hid are looked up by key
/// (PRyNfW6mjuaTGj2S0j), so there is nothing to set up.
/// </summary>
internal static class LOES243EbYKmKmg9PG
{
    internal static class GnrIWmdSCJyrvlrpKd
    {
        internal static void mO9aNbdz6u87v()
        {
        }
    }
}
