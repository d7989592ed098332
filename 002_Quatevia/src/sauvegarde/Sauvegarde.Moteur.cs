using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace sauvegarde
{
    /// <summary>
    /// The backup under the names the processing engine (EtapTrait) uses: its configuration and
    /// signatures, the files added to the backup folders, the zips of the input and output
    /// folders and the DATIM signature file.
    /// </summary>
    public partial class Sauvegarde
    {
        private List<string> fichiersEnPlus = new List<string>();

        public Configuration.Config config { get { return OConfCurr; } set { OConfCurr = value; } }

        public string sSgnCNAM { get { return sSngCNAM; } set { sSngCNAM = value; } }

        public int NbNumerosAnonymes { get { return nbNumerosAnonymes; } set { nbNumerosAnonymes = value; } }

        public string Signature { get { return signDatim; } set { signDatim = value; } }

        /// <summary>Names the backups after the processing (finess, year and period).</summary>
        public void fOptSvGardeSauvg(string option)
        {
            MajParam(option);
        }

        /// <summary>Forgets the files added by AjouteFichierASauvegarder(fichier).</summary>
        public void Initialiser()
        {
            fichiersEnPlus = new List<string>();
        }

        /// <summary>Copies the file, when it exists, into the folder that is backed up.</summary>
        public void AjouteFichierASauvegarder(string repertoire, string fichier)
        {
            if (!File.Exists(fichier))
                return;
            Directory.CreateDirectory(repertoire);
            AjoutSauvegarde(repertoire, fichier);
        }

        /// <summary>A file added to the output backup zip by SauvegarderAZipperDansNomDeFichier.</summary>
        public void AjouteFichierASauvegarder(string fichier)
        {
            if (!string.IsNullOrEmpty(fichier))
                fichiersEnPlus.Add(fichier);
        }

        /// <summary>Zips the input and output folders into the backup folder.</summary>
        public void SauvegarderEtOuCalculerSignature(string repEntree, string repSortie)
        {
            CreaSauvegarde(repEntree, repSortie);
        }

        /// <summary>Signature of the files of the input and output folders.</summary>
        public string SauvegarderEtOuCalculerSignature(string[] fichiersEntree, string[] fichiersSortie)
        {
            return CalculeSignatureRepInetOut(fichiersEntree, fichiersSortie);
        }

        /// <summary>Writes the DATIM signature file, then adds the files given apart to the output backup zip.</summary>
        public void SauvegarderAZipperDansNomDeFichier(string[] fichiersEntree, string[] fichiersSortie, ETAPESTT.TraitUM traitUM)
        {
            CreaFicSignDatim(fichiersEntree, fichiersSortie, traitUM);
            foreach (string fichier in fichiersEnPlus)
                if (File.Exists(fichier) && File.Exists(ZipFileName))
                    using (ZipArchive zip = ZipFile.Open(ZipFileName, ZipArchiveMode.Update))
                        zip.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
        }

        /// <summary>Zips one file (replacing the zip).</summary>
        public void ZipperFichier(string fichier, string zip)
        {
            File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                archive.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
        }
    }
}
