using System.IO;
using System.Text;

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
        /// Builds the import file of the UM (repertoire + nomFichierImport) from a UM file, a
        /// text file of fixed-width records: unit 4, FINESS 9, authorisation type 3, effective date
        /// 8 (ddMMyyyy), bed count 3, hospitalisation mode 1 (the layout TraitUM.CreaFicExpUm
        /// writes). Each record becomes one line of its six fields, trimmed, separated by "|" as AccesBD imports them. A line
        /// that is not such a record (longer than 28 characters, a shorter one being padded with
        /// blanks, or with a date or bed count that is not made of digits) is rejected: it goes to
        /// the rejects file (the import file with ".rej" added) instead. The import file is
        /// then copied to fichierUM, where the processing reads it.
        /// </summary>
        public static void GenereFichierImportUM(string fichierSource, string nomFichierImport, string repertoire, string fichierUM)
        {
            string fichierImport = Path.Combine(repertoire, nomFichierImport);
            using (StreamReader lecteur = new StreamReader(fichierSource, Encoding.Default))
            using (StreamWriter import = new StreamWriter(fichierImport, false, Encoding.Default))
            using (StreamWriter rejets = new StreamWriter(fichierImport + ".rej", false, Encoding.Default))
            {
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                {
                    if (ligne.Trim() == string.Empty)
                        continue;
                    string enreg = ligne.PadRight(28);
                    string date = enreg.Substring(16, 8), lits = enreg.Substring(24, 3).Trim();
                    if (enreg.Length != 28 || !Chiffres(date) || (lits != string.Empty && !Chiffres(lits)))
                    {
                        rejets.WriteLine(ligne);
                        continue;
                    }
                    import.WriteLine(string.Join("|", enreg.Substring(0, 4).Trim(), enreg.Substring(4, 9).Trim(), enreg.Substring(13, 3).Trim(),
                        date, lits, enreg.Substring(27, 1).Trim()));
                }
            }
            if (!string.Equals(Path.GetFullPath(fichierImport), Path.GetFullPath(fichierUM), System.StringComparison.OrdinalIgnoreCase))
                File.Copy(fichierImport, fichierUM, true);
        }

        private static bool Chiffres(string texte)
        {
            foreach (char c in texte)
                if (c < '0' || c > '9')
                    return false;
            return texte.Length > 0;
        }
    }
}
