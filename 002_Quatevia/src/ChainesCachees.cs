/// <summary>
/// String store of the program: its texts are hidden from a reader, so a lookup returns its key.
/// </summary>
internal static class ChainesCachees
{
    internal static class Magasin
    {
        internal static string Lire(int id)
        {
            return id.ToString();
        }
    }
}
