using System.IO;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// File operations of the engine's last steps.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>Copies over the destination; false when the source is missing or the copy fails.</summary>
        public static bool Copier(string source, string destination)
        {
            return Utilite.Util.CopieFic(source, destination);
        }

        public static bool EstVideOuInexistant(string fichier)
        {
            return !File.Exists(fichier) || new FileInfo(fichier).Length == 0;
        }

        public static void Supprimer(string fichier)
        {
            Utilite.Util.Suppr(fichier);
        }
    }
}
