/// <summary>
/// String store of the program: its texts are hidden from a reader, so a lookup returns its key.
/// </summary>
internal static class PRyNfW6mjuaTGj2S0j
{
    internal static class x2e4SAFyXo7xT4t2H1
    {
        internal static string x18ZyIKtY(int id)
        {
            return id.ToString();
        }
    }
}
