using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ETAPESTT
{
    /// <summary>
    /// Encoding and description ("signalétique") of the files the medical-unit processing sends.
    /// </summary>
    public static class FilePaths
    {
        /// <summary>Encoding of the files sent: the system's ANSI code page.</summary>
        public static Encoding DetectFileEncoding()
        {
            return Encoding.Default;
        }

        private static string[] Signature(string fichier)
        {
            FileInfo fi = new FileInfo(fichier);
            using (MD5 md5 = MD5.Create())
            using (FileStream flux = fi.OpenRead())
            {
                StringBuilder empreinte = new StringBuilder();
                foreach (byte b in md5.ComputeHash(flux))
                    empreinte.Append(b.ToString("x2"));
                return new[] { fi.Name, fi.Length.ToString(), empreinte.ToString() };
            }
        }

        /// <summary>Writes the description of the file: its name, its size and its MD5 digest, one a line.</summary>
        public static void FichierSignature(string fichier, string fichierDef)
        {
            File.WriteAllLines(fichierDef, Signature(fichier), Encoding.Default);
        }

        /// <summary>True when the file still matches the description written by FichierSignature.</summary>
        public static bool VerifSignatureFichier(string fichier, string fichierDef)
        {
            if (!File.Exists(fichier) || !File.Exists(fichierDef))
                return false;
            string[] attendue = File.ReadAllLines(fichierDef, Encoding.Default);
            string[] calculee = Signature(fichier);
            return attendue.Length == calculee.Length && string.Join("\n", attendue) == string.Join("\n", calculee);
        }
    }
}
