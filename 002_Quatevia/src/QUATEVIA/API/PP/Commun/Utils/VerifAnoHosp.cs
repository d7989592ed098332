using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.Commun.Utils
{
    /// <summary>
    /// Check of an ANO-HOSP file: a line must reach the mother's admission number (0-based
    /// 158/20) and carry an anonymous number (23/17) and an admission number (40/20). The valid
    /// lines go to the output file, the others to the error file with their reason.
    /// </summary>
    public class VerifAnoHosp
    {
        public const int LongueurMinimale = 178;

        public int nbErreursControleIntegrite { get; set; }
        public int nbErreursLongueur { get; set; }

        public void ControlAnoHosp(string ficAnoHosp, string ficSortie, string ficErreurs, bool modeDEFIS)
        {
            nbErreursControleIntegrite = 0;
            nbErreursLongueur = 0;
            using (StreamReader sr = new StreamReader(ficAnoHosp, Encoding.Default))
            using (StreamWriter sortie = new StreamWriter(ficSortie, false, Encoding.Default))
            using (StreamWriter erreurs = new StreamWriter(ficErreurs, true, Encoding.Default))
            {
                int n = 0;
                for (string ligne = sr.ReadLine(); ligne != null; ligne = sr.ReadLine())
                {
                    n++;
                    if (ligne.Length < LongueurMinimale)
                    {
                        nbErreursLongueur++;
                        erreurs.WriteLine("Ligne " + n + " : longueur " + ligne.Length + " < " + LongueurMinimale);
                    }
                    else if (ligne.Substring(23, 17).Trim().Length == 0 || ligne.Substring(40, 20).Trim().Length == 0)
                    {
                        nbErreursControleIntegrite++;
                        erreurs.WriteLine("Ligne " + n + " : numéro anonyme ou numéro administratif absent");
                    }
                    else
                        sortie.WriteLine(ligne);
                }
            }
        }

        public void ControleAnoHosp(string ficAnoHosp, string ficSortie, string ficErreurs, bool modeDEFIS)
        {
            ControlAnoHosp(ficAnoHosp, ficSortie, ficErreurs, modeDEFIS);
        }
    }
}
