namespace Quatevia.GENRSA
{
    /// <summary>
    /// Names of the files of the processing's progress.
    /// </summary>
    public static class Fichier
    {
        public const string GenrsaSuivi = "_suivi_genrsa.log";
    }
}
