using System.IO;

namespace WGENRSA.Genrsa
{
    /// <summary>
    /// File helpers of the medical-unit (UM) processing.
    /// </summary>
    public static class Tools
    {
        /// <summary>Copies a file; an existing destination makes it fail.</summary>
        public static void CopierFichier(string source, string destination)
        {
            File.Copy(source, destination);
        }

        public static void CopierFichier(string source, string destination, bool ecraser)
        {
            File.Copy(source, destination, ecraser);
        }

        /// <summary>
        /// Builds the import file of the UM (nomFichierImport in repertoire) by cutting the
        /// fixed-width file into the fields of the format file: the program's fixed-width-to-CSV
        /// cutter (any2cvs.AnyToCvs). A return code other than 0 throws.
        /// </summary>
        public static void GenereFichierImportUM(string fichierSource, string nomFichierImport, string repertoire, string fichierFormat)
        {
            int retour = new any2cvs.AnyToCvs().lance_any2cvs(fichierSource, nomFichierImport, repertoire, fichierFormat);
            if (retour != 0)
                throw new IOException("Découpage du fichier " + fichierSource + " selon " + fichierFormat + " : code " + retour);
        }
    }
}
