using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Quatevia.ePOP3
{
    /// <summary>
    /// Panier ePOP : les fichiers à exporter ou à transmettre. Save les copie dans un
    /// répertoire, Export les réunit dans un zip.
    /// </summary>
    public partial class Basket
    {
        private readonly string _repertoire;
        private readonly List<string> _fichiers = new List<string>();

        /// <param name="repertoire">Répertoire des fichiers ajoutés par un chemin relatif ("" : aucun)</param>
        public Basket(string repertoire)
        {
            _repertoire = repertoire ?? string.Empty;
        }

        /// <summary>Fichiers du panier, dans l'ordre d'ajout (pour leur transmission)</summary>
        internal IList<string> Files
        {
            get { return _fichiers.AsReadOnly(); }
        }

        /// <summary>Ajoute un fichier existant au panier</summary>
        public void AddFile(string fichier)
        {
            string chemin = Chemin(Path.Combine(Chemin(_repertoire), Chemin(fichier)));
            if (!File.Exists(chemin))
                throw new FileNotFoundException("Fichier introuvable : " + fichier, fichier);
            _fichiers.Add(chemin);
        }

        /// <summary>Copie les fichiers du panier dans le répertoire, sous leur nom, en remplaçant les existants</summary>
        public void Save(string repertoire)
        {
            string cible = Chemin(repertoire);
            Directory.CreateDirectory(cible);
            foreach (string fichier in _fichiers)
                File.Copy(fichier, Path.Combine(cible, Path.GetFileName(fichier)), true);
        }

        /// <summary>Réunit les fichiers du panier dans le zip donné (remplacé s'il existe)</summary>
        public void Export(string fichier)
        {
            string zip = Chemin(fichier);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(zip)));
            if (File.Exists(zip))
                File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string f in _fichiers)
                    archive.CreateEntryFromFile(f, Path.GetFileName(f));
            }
        }

        private static string Chemin(string chemin)
        {
            return chemin != null && Path.DirectorySeparatorChar == '/' ? chemin.Replace('\\', '/') : chemin;
        }
    }
}
