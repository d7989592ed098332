namespace Quatevia.Pmsi.Utils
{
    /// <summary>
    /// The program's text resources, read by number. The texts are not held here: a lookup
    /// gives its number as text.
    /// </summary>
    public static class AppResources
    {
        public const int Erreur_format_nom_archive = 7001;
        public const int ARCH_ID_EPMSI = 7002;
        public const int ARCH_EPMSI_DATE_VALIDATION = 7003;

        public static string LireString(int id)
        {
            return id.ToString();
        }
    }
}
