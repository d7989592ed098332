namespace Quatevia.GENRSA
{
    /// <summary>File helpers of the processing.</summary>
    public static class Outils
    {
        /// <summary>Number of lines of the file (Utilite.Util.nbLignesFichier).</summary>
        public static int NbLignes(string fichier)
        {
            return (int)Utilite.Util.nbLignesFichier(fichier);
        }
    }
}
