namespace exportation
{
    /// <summary>
    /// Building of the export archive: the files are gathered, sorted, then the archive is
    /// rebuilt with them (its identifier is the DATIM signature).
    /// </summary>
    public static class Utilitaire
    {
        /// <summary>Path of the export archive.</summary>
        public static string GetFichierDest(Exportation export)
        {
            return export.sNomExp;
        }

        public static void SetOrdreSignature(Exportation export, string signature)
        {
            export.sSgnDATIM = signature;
        }

        /// <summary>Sorts the files gathered by name.</summary>
        public static void Tri(Exportation export)
        {
            export.Fichiers.Sort(System.StringComparer.OrdinalIgnoreCase);
        }

        public static void AddFiles(Exportation export, string fichier)
        {
            export.Fichiers.Add(fichier);
        }

        /// <summary>Rebuilds the archive with the files gathered.</summary>
        public static void ReconstruitFic(Exportation export)
        {
            export.GenereExport();
            foreach (string fichier in export.Fichiers)
                export.AjoutExport(fichier);
        }
    }
}
