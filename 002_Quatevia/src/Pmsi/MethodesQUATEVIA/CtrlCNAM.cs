using System;
using System.IO;
using System.Security.Cryptography;

namespace Pmsi.MethodesQUATEVIA
{
    /// <summary>
    /// Control key of the reference tables: a digest of the tables' contents, in the order given
    /// (a table that is not there counts by its name).
    /// </summary>
    public static class CtrlCNAM
    {
        public static string CalculClef(string[] parties)
        {
            using (MD5 md5 = MD5.Create())
            using (MemoryStream flux = new MemoryStream())
            {
                foreach (string partie in parties)
                {
                    byte[] octets = File.Exists(partie) ? File.ReadAllBytes(partie) : System.Text.Encoding.UTF8.GetBytes(Path.GetFileName(partie));
                    flux.Write(octets, 0, octets.Length);
                }
                return BitConverter.ToString(md5.ComputeHash(flux.ToArray())).Replace("-", "");
            }
        }
    }
}
