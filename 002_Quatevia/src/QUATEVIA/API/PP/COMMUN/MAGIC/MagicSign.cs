using System.Security.Cryptography;
using System.Text;

namespace QUATEVIA.API.PP.COMMUN.MAGIC
{
    /// <summary>
    /// Signatures courtes d'un texte (un chemin de répertoire, par exemple) : les premiers bits
    /// de son MD5, écrits en base 32.
    /// </summary>
    public static class MagicSign
    {
        private const string Base32 = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>Signature de 8 caractères du texte (40 bits de son MD5 UTF-8)</summary>
        public static string MagicSign_8(string texte)
        {
            byte[] md5;
            using (MD5 algo = MD5.Create())
                md5 = algo.ComputeHash(Encoding.UTF8.GetBytes(texte));
            ulong bits = 0;
            for (int i = 0; i < 5; i++)
                bits = (bits << 8) | md5[i];
            StringBuilder signe = new StringBuilder(8);
            for (int i = 7; i >= 0; i--)
                signe.Append(Base32[(int)((bits >> (5 * i)) & 31)]);
            return signe.ToString();
        }
    }
}
