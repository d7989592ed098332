using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace QUATEVIA.API.PP.Commun.Utils
{
    /// <summary>
    /// Bibliothèque zip de l'application, sur System.IO.Compression : compresse un répertoire
    /// (ZipFolder), décompresse une archive (Unzip) et contrôle ses CRC32 (IsValideArchive).
    /// </summary>
    public class QuateviaZipNetLib
    {
        /// <summary>Chemin de l'archive zip à créer ou à lire</summary>
        public string ZipFileName { get; set; }

        /// <summary>Répertoire dont le contenu est compressé par ZipFolder</summary>
        public string FolderToZip { get; set; }

        /// <summary>Répertoire où Unzip décompresse l'archive</summary>
        public string OutputFolder { get; set; }

        public QuateviaZipNetLib()
        {
        }

        /// <summary>
        /// Compresse tout le contenu de FolderToZip (sous-répertoires compris, chemins relatifs)
        /// dans ZipFileName, qui est remplacé s'il existe.
        /// </summary>
        public void ZipFolder()
        {
            string racine = Chemin(FolderToZip).TrimEnd('/', '\\');
            string zip = Chemin(ZipFileName);
            if (!Directory.Exists(racine))
                throw new DirectoryNotFoundException("Répertoire à compresser introuvable : " + FolderToZip);
            string repZip = Path.GetDirectoryName(Path.GetFullPath(zip));
            Directory.CreateDirectory(repZip);
            if (File.Exists(zip))
                File.Delete(zip);

            string[] fichiers = Directory.GetFiles(racine, "*", SearchOption.AllDirectories);
            Array.Sort(fichiers, StringComparer.Ordinal);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string fichier in fichiers)
                {
                    string nom = Chemin(fichier).Substring(racine.Length).TrimStart('/', '\\').Replace('\\', '/');
                    archive.CreateEntryFromFile(fichier, nom, CompressionLevel.Optimal);
                }
            }
        }

        /// <summary>
        /// Décompresse ZipFileName dans OutputFolder (créé au besoin), en remplaçant les fichiers
        /// de même nom.
        /// </summary>
        public void Unzip()
        {
            string sortie = Path.GetFullPath(Chemin(OutputFolder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sortie);
            using (ZipArchive archive = ZipFile.OpenRead(Chemin(ZipFileName)))
            {
                foreach (ZipArchiveEntry entree in archive.Entries)
                {
                    string cible = Path.GetFullPath(Path.Combine(sortie, entree.FullName.Replace('\\', '/')));
                    if (!cible.StartsWith(sortie, StringComparison.Ordinal))
                        throw new IOException("Entrée hors du répertoire de sortie : " + entree.FullName);
                    if (entree.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(cible);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(cible));
                    entree.ExtractToFile(cible, true);
                }
            }
        }

        /// <summary>
        /// Contrôle l'archive ZipFileName : chaque entrée est décompressée et son CRC32 comparé à
        /// celui que l'archive enregistre. Faux si un CRC diffère ou si le fichier n'est pas un zip.
        /// </summary>
        public bool IsValideArchive()
        {
            string zip = Chemin(ZipFileName);
            try
            {
                List<uint> crcs = LireCrcs(File.ReadAllBytes(zip));
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    if (archive.Entries.Count != crcs.Count)
                        return false;
                    for (int i = 0; i < crcs.Count; i++)
                    {
                        using (Stream flux = archive.Entries[i].Open())
                        {
                            if (Crc32(flux) != crcs[i])
                                return false;
                        }
                    }
                }
                return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        /// <summary>CRC32 enregistrés dans le répertoire central du zip, dans l'ordre des entrées</summary>
        private static List<uint> LireCrcs(byte[] zip)
        {
            int fin = zip.Length - 22;
            while (fin >= 0 && BitConverter.ToUInt32(zip, fin) != 0x06054b50)
                fin--;
            if (fin < 0)
                throw new InvalidDataException("Fin du répertoire central introuvable");
            int nb = BitConverter.ToUInt16(zip, fin + 10);
            long pos = BitConverter.ToUInt32(zip, fin + 16);
            List<uint> crcs = new List<uint>();
            for (int i = 0; i < nb; i++)
            {
                if (pos + 46 > zip.Length || BitConverter.ToUInt32(zip, (int)pos) != 0x02014b50)
                    throw new InvalidDataException("Répertoire central corrompu");
                crcs.Add(BitConverter.ToUInt32(zip, (int)pos + 16));
                pos += 46 + BitConverter.ToUInt16(zip, (int)pos + 28) + BitConverter.ToUInt16(zip, (int)pos + 30) + BitConverter.ToUInt16(zip, (int)pos + 32);
            }
            return crcs;
        }

        private static readonly uint[] TableCrc = CreerTableCrc();

        private static uint[] CreerTableCrc()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int b = 0; b < 8; b++)
                    c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
                table[n] = c;
            }
            return table;
        }

        private static uint Crc32(Stream flux)
        {
            uint crc = 0xFFFFFFFF;
            byte[] tampon = new byte[8192];
            int lus;
            while ((lus = flux.Read(tampon, 0, tampon.Length)) > 0)
            {
                for (int i = 0; i < lus; i++)
                    crc = TableCrc[(crc ^ tampon[i]) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }

        /// <summary>Les chemins de l'application sont écrits avec '\' : '/' hors de Windows</summary>
        private static string Chemin(string chemin)
        {
            return chemin != null && Path.DirectorySeparatorChar == '/' ? chemin.Replace('\\', '/') : chemin;
        }
    }
}
