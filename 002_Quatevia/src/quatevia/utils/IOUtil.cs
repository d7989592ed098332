namespace quatevia.utils
{
    /// <summary>File helpers of the window.</summary>
    public static class IOUtil
    {
        /// <summary>Number of lines of the file (Utilite.Util.nbLignesFichier).</summary>
        public static int NbLignes(string fichier)
        {
            return (int)Utilite.Util.nbLignesFichier(fichier);
        }
    }
}
