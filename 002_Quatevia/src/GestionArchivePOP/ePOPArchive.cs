/*
 * Builds an ePOP zip in two steps: construitArchive writes the public fields as XML into a
 * temporary descriptor, zips that descriptor alone into ArchiveFilePath and then deletes it;
 * ajoutFichier then opens the zip for update and adds one file at a time. The fields must be set
 * before construitArchive is called, and ajoutFichier needs that zip to exist already. Both
 * methods turn backslashes into slashes where the system separator is '/'.
 */
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace GestionArchivePop
{
    /// <summary>
    /// Archive ePOP : un zip (ArchiveFilePath) dont l'entrée DatafileName.xml décrit l'archive
    /// (établissement, période, applications, signatures...), et auquel on ajoute les fichiers
    /// transmis.
    /// </summary>
    public class ePOPArchive
    {
        /// <summary>
        /// Each field from here to ArchiveID becomes one child element of the descriptor, named
        /// like the field and written in this order; DatafileName also names the descriptor file,
        /// with .xml added.
        /// </summary>
        public string Finess;
        public string Annee;
        public string Periode;
        public string ArchiveFilePath;
        public string ApplicationCible;
        public string ChampPMSI;
        public string Statut;
        public string TypeArchive;
        public string ApplicationGeneratrice;
        public string SignatureApplicationGeneratrice;
        public string NbPartiesArchive;
        public string NumeroArchive;
        public string DatafileName;
        public string ArchiveID;
        /// <summary>Répertoire où le descriptif est écrit avant d'entrer dans l'archive</summary>
        public string RepertoireTemporaire;

        public ePOPArchive()
        {
        }

        /// <summary>
        /// Crée l'archive ArchiveFilePath (remplacée si elle existe) avec son descriptif.
        /// </summary>
        public void construitArchive()
        {
            string archive = Chemin(ArchiveFilePath);
            // With folder "tmp" and DatafileName "X", the descriptor is written to tmp/X.xml,
            // which is also its entry name inside the zip.
            string descriptif = Path.Combine(Chemin(RepertoireTemporaire), DatafileName + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(descriptif));
            XmlWriterSettings reglages = new XmlWriterSettings();
            reglages.Indent = true;
            // The using closes the writer before zipping, so the entry receives the complete XML.
            using (XmlWriter xw = XmlWriter.Create(descriptif, reglages))
            {
                xw.WriteStartElement("ePOPArchive");
                xw.WriteElementString("Finess", Finess);
                xw.WriteElementString("Annee", Annee);
                xw.WriteElementString("Periode", Periode);
                xw.WriteElementString("ApplicationCible", ApplicationCible);
                xw.WriteElementString("ChampPMSI", ChampPMSI);
                xw.WriteElementString("Statut", Statut);
                xw.WriteElementString("TypeArchive", TypeArchive);
                xw.WriteElementString("ApplicationGeneratrice", ApplicationGeneratrice);
                xw.WriteElementString("SignatureApplicationGeneratrice", SignatureApplicationGeneratrice);
                xw.WriteElementString("NbPartiesArchive", NbPartiesArchive);
                xw.WriteElementString("NumeroArchive", NumeroArchive);
                xw.WriteElementString("DatafileName", DatafileName);
                xw.WriteElementString("ArchiveID", ArchiveID);
                xw.WriteEndElement();
            }
            // The finally deletes the descriptor whether zipping succeeds or throws, so only the
            // archive keeps a copy.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(archive)));
                // Create mode fails on an existing file, hence the delete; a rebuild also loses
                // every file added earlier.
                if (File.Exists(archive))
                    File.Delete(archive);
                using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
                    zip.CreateEntryFromFile(descriptif, Path.GetFileName(descriptif));
            }
            finally
            {
                File.Delete(descriptif);
            }
        }

        /// <summary>
        /// Ajoute un fichier à l'archive construite, sous son nom (il remplace une entrée de même nom).
        /// </summary>
        public void ajoutFichier(string fichier)
        {
            string source = Chemin(fichier);
            string archive = Chemin(ArchiveFilePath);
            // Update mode would otherwise create a new zip lacking the descriptor, so
            // construitArchive must run first.
            if (!File.Exists(archive))
                throw new FileNotFoundException("L'archive n'a pas été construite : " + ArchiveFilePath, ArchiveFilePath);
            using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Update))
            {
                string nom = Path.GetFileName(source);
                // Entries are matched by bare file name, so two files with the same name from
                // different folders leave only the last one added.
                ZipArchiveEntry ancienne = zip.GetEntry(nom);
                if (ancienne != null)
                    ancienne.Delete();
                zip.CreateEntryFromFile(source, nom);
            }
        }

        private static string Chemin(string chemin)
        {
            // On Windows the path is returned unchanged; elsewhere a\b becomes a/b, and null
            // passes through.
            return chemin != null && Path.DirectorySeparatorChar == '/' ? chemin.Replace('\\', '/') : chemin;
        }
    }
}
