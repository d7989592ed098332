using System;
using System.IO;
using System.Security.Cryptography;

namespace commun
{
    /// <summary>
    /// Control version of the program: a digest of the modules listed, in their order (a module
    /// that is not installed counts by its name).
    /// </summary>
    public static class verifChecksumDLL
    {
        public static string VersionControle(string[] fichiers)
        {
            using (MD5 md5 = MD5.Create())
            using (MemoryStream flux = new MemoryStream())
            {
                foreach (string fichier in fichiers)
                {
                    byte[] octets = File.Exists(fichier) ? md5.ComputeHash(File.ReadAllBytes(fichier)) : System.Text.Encoding.UTF8.GetBytes(Path.GetFileName(fichier));
                    flux.Write(octets, 0, octets.Length);
                }
                return BitConverter.ToString(md5.ComputeHash(flux.ToArray())).Replace("-", "");
            }
        }
    }
}
