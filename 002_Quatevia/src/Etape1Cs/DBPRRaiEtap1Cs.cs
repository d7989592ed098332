using System.Data.OleDb;
using System.IO;
using Quatevia.Pmsi.Genrsa;

namespace Etape1Cs
{
    /// <summary>
    /// Chaining step 1 of a processing whose files share a root (the work folder of the step
    /// with that root as name): the sorted ANO-HOSP file (root_err_rast_hosp.ssp) and the
    /// normalised HOSP-PMSI file (root_hosp_pmsi.txt) are joined by etape1.dll into ANOPMSI.TXT
    /// in that folder, which is then loaded into the ANOPMSI table of the generation database.
    /// </summary>
    public class DBPRRaiEtap1Cs
    {
        public static bool BlcGlbTraitement(string repExecution, string bddPrepa, string bddGeneration)
        {
            string racine = repExecution.TrimEnd('\\', '/');
            if (!AppelDllExternes.CreationFichierAnoPmsi(repExecution, racine + "_err_rast_hosp.ssp", racine + "_hosp_pmsi.txt"))
                return false;
            // A new, empty generation database each run.
            File.Delete(bddGeneration);
            File.Create(bddGeneration).Close();
            using (OleDbConnection cnn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + bddGeneration))
            {
                cnn.Open();
                new OleDbCommand("CREATE TABLE ANOPMSI (NORSS TEXT, NOADM TEXT, NOANO TEXT)", cnn).ExecuteNonQuery();
                foreach (string ligne in File.ReadAllLines(repExecution + "ANOPMSI.TXT"))
                {
                    OleDbCommand cmd = new OleDbCommand("INSERT INTO ANOPMSI (NORSS, NOADM, NOANO) VALUES (?, ?, ?)", cnn);
                    cmd.Parameters.AddWithValue("@p1", ligne.Substring(0, 20).Trim());
                    cmd.Parameters.AddWithValue("@p2", ligne.Substring(20, 20).Trim());
                    cmd.Parameters.AddWithValue("@p3", ligne.Substring(40).Trim());
                    cmd.ExecuteNonQuery();
                }
            }
            return true;
        }
    }
}
