using System;
using System.IO;
using System.Text;

namespace CtrlFormatRSS
{
    /// <summary>
    /// Format check of an RSS file (one RUM a line): a line shorter than the fixed part of the RUM
    /// is a format error, a RUM with a blank unit (0-based 86/4) is counted apart.
    /// </summary>
    public static class CtrlRSS
    {
        public const int LongueurMinimale = 117;

        public static bool rssEnMajuscules;
        public static int iNbErreur;
        public static int nbRumNoUMVide;

        /// <summary>
        /// Checks the RSS file and writes the checked lines (in capitals when rssEnMajuscules)
        /// to ficControle; false when a file cannot be read or written.
        /// </summary>
        public static bool CtrlFichierFormatRSS(string ficRss, string ficControle, string repFormats)
        {
            iNbErreur = 0;
            nbRumNoUMVide = 0;
            try
            {
                using (StreamReader sr = new StreamReader(ficRss, Encoding.Default))
                using (StreamWriter sw = new StreamWriter(ficControle, false, Encoding.Default))
                {
                    for (string ligne = sr.ReadLine(); ligne != null; ligne = sr.ReadLine())
                    {
                        if (ligne.Length < LongueurMinimale)
                            iNbErreur++;
                        else if (ligne.Substring(86, 4).Trim().Length == 0)
                            nbRumNoUMVide++;
                        sw.WriteLine(rssEnMajuscules ? ligne.ToUpper() : ligne);
                    }
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
