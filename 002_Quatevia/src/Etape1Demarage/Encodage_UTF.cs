namespace Etape1Demarage
{
    /// <summary>
    /// Encoding of the processing logs.
    /// </summary>
    public static class Encodage_UTF
    {
        public static System.Text.Encoding UTF_Default = System.Text.Encoding.Default;
    }
}
