using System;
using System.IO;
using System.Text;

namespace commun
{
    /// <summary>
    /// Check of a manifest written by EtapTrait.CreaSignManif: it names the signed file.
    /// </summary>
    public static class Verification
    {
        public static bool VerifyDigitalFileManifest(string fichierSigne, string fichierManif)
        {
            if (!File.Exists(fichierSigne) || !File.Exists(fichierManif))
                return false;
            string[] lignes = File.ReadAllLines(fichierManif, Encoding.GetEncoding(1252));
            return lignes.Length > 0 && string.Equals(lignes[0].Trim(), Path.GetFileName(fichierSigne), StringComparison.OrdinalIgnoreCase);
        }
    }
}
