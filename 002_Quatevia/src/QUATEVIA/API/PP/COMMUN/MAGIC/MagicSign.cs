using System;
using System.Security.Cryptography;
using System.Text;

namespace QUATEVIA.API.PP.COMMUN.MAGIC
{
    /// <summary>
    /// Short signature of a text: the first 8 hexadecimal digits of its digest.
    /// </summary>
    public static class MagicSign
    {
        public static string MagicSign_8(string texte)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(texte ?? string.Empty))).Replace("-", "").Substring(0, 8);
        }
    }
}
