using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.GENRSA
{
    /// <summary>
    /// Partial radiations: the integrated medicine records (RSA index 10, then the record) whose
    /// code is on the list of medicines radiated for part of their indications are taken out of
    /// the medicine file and written to the radiations file; the report of the last run is a CSV
    /// text (header RSA;CODE;MODE, MODE 1 for a record taken out).
    /// </summary>
    public static class RadiationsPartielles
    {
        private static List<string> rapport = new List<string> { "RSA;CODE;MODE" };

        public static void GestionAvastin(string ficMed, string fmtMed, string ficRefRadiations, string ficRadiations)
        {
            rapport = new List<string> { "RSA;CODE;MODE" };
            HashSet<string> codes = FichComp.LireCodes(ficRefRadiations);
            if (!File.Exists(ficMed) || codes.Count == 0)
                return;
            List<KeyValuePair<string, int[]>> champs = FichComp.LireFormat(fmtMed);
            List<string> gardes = new List<string>(), radies = new List<string>();
            foreach (string ligne in File.ReadAllLines(ficMed, Encoding.Default))
            {
                string code = ligne.Length > 10 ? FichComp.Champ(ligne.Substring(10), champs, "CODE") : string.Empty;
                if (codes.Contains(code))
                {
                    radies.Add(ligne);
                    rapport.Add(ligne.Substring(0, 10).Trim() + ";" + code + ";1");
                }
                else
                    gardes.Add(ligne);
            }
            File.WriteAllLines(ficMed, gardes.ToArray(), Encoding.Default);
            File.WriteAllLines(ficRadiations, radies.ToArray(), Encoding.Default);
        }

        public static IEnumerable<string> RapportRadiation()
        {
            return rapport;
        }
    }
}
