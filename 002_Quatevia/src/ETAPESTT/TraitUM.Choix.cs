using System;
using System.Data;
using System.Data.OleDb;
using ControlFiness;
using Quatevia.Pmsi.Genrsa;

namespace ETAPESTT
{
    /// <summary>
    /// The members of the medical-unit processing that its callers use beside the others: the
    /// FINESS checks, counters of the engine, and the choice of one authorisation type for the
    /// units that have several (frChxUm: tables UM_DBL, the units with several types; UM_CHOIX,
    /// the candidates; UM_SS_DBL, the units kept with one type).
    /// </summary>
    public partial class TraitUM
    {
        /// <summary>The FINESS reference of the establishment (the same as CtrlFiness).</summary>
        public CtrlFinessSrv CentreFiness
        {
            get { return CtrlFiness; }
            set { CtrlFiness = value; }
        }

        /// <summary>Name of the FINESS table of the processing.</summary>
        public string NomTableFiness { get; set; } = string.Empty;

        /// <summary>Number of RSA received by the processing.</summary>
        public int RsaPRecu { get; set; }

        /// <summary>True when the number is a geographic FINESS number of the reference file given.</summary>
        public bool ControleFiness(string finess, string fichierReference)
        {
            return new CtrlFinessSrv(fichierReference).RechListFinessParCol(NomColonne.cFINESS_GEO, finess).Count > 0;
        }

        #region Choix du type des UM en double

        private OleDbConnection ConnexionChoix()
        {
            OleDbConnection cnx = new OleDbConnection(DataConnexion != string.Empty ? DataConnexion : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Fic.bddGenrsa);
            cnx.Open();
            return cnx;
        }

        private DataTable LireChoix(string sql, string nomTable, params string[] valeurs)
        {
            DataTable dt = new DataTable(nomTable);
            using (OleDbConnection cnx = ConnexionChoix())
            using (OleDbCommand cmd = new OleDbCommand(sql, cnx))
            {
                foreach (string valeur in valeurs)
                    cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, valeur);
                using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                    da.Fill(dt);
            }
            return dt;
        }

        private void ExecuterChoix(OleDbConnection cnx, string sql, params string[] valeurs)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, cnx))
            {
                foreach (string valeur in valeurs)
                    cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, valeur);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Fills the candidates (UM_CHOIX) with the units that have several types (UM_DBL).</summary>
        public void CreaTabDtIni()
        {
            using (OleDbConnection cnx = ConnexionChoix())
            {
                ExecuterChoix(cnx, "DELETE FROM UM_CHOIX");
                ExecuterChoix(cnx, "INSERT INTO UM_CHOIX (UM, TYPE, NB_RUM, NB_JOURNEES) SELECT UM, TYPE, NB_RUM, NB_JOURNEES FROM UM_DBL");
            }
        }

        /// <summary>The units to choose a type for, once each.</summary>
        public DataTable RenvoiDtUmChoixUm()
        {
            return LireChoix("SELECT DISTINCT UM FROM UM_CHOIX ORDER BY UM", "UM_CHOIX_UM");
        }

        /// <summary>The types of a unit with their number of RUM and of days.</summary>
        public DataTable MiseAJourTYPE(string sUM)
        {
            return LireChoix("SELECT TYPE, NB_RUM, NB_JOURNEES FROM UM_CHOIX WHERE UM = ? ORDER BY TYPE", "UM_CHOIX_TYPE", sUM ?? string.Empty);
        }

        /// <summary>One line a unit, with the type to choose (TYPE_ASSOCIE) empty.</summary>
        public DataTable RenvoiDtRecapChoixUm()
        {
            DataTable dt = LireChoix("SELECT DISTINCT UM FROM UM_CHOIX ORDER BY UM", "UM_CHOIX_RECAP");
            dt.Columns.Add("TYPE_ASSOCIE", typeof(string));
            return dt;
        }

        /// <summary>True when every unit has its type chosen.</summary>
        public bool VerifDonneeUmRempliChoix(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
                if (dr["TYPE_ASSOCIE"].ToString().Trim() == string.Empty)
                    return false;
            return true;
        }

        /// <summary>Keeps each unit with the type chosen for it (UM_CHOIX to UM_SS_DBL).</summary>
        public void MajDefTabChoix(DataTable dt)
        {
            using (OleDbConnection cnx = ConnexionChoix())
                foreach (DataRow dr in dt.Rows)
                    ExecuterChoix(cnx, "INSERT INTO UM_SS_DBL (UM, TYPE, NB_RUM, NB_JOURNEES) SELECT UM, TYPE, NB_RUM, NB_JOURNEES FROM UM_CHOIX WHERE UM = ? AND TYPE = ?",
                        dr["UM"].ToString(), dr["TYPE_ASSOCIE"].ToString().Trim());
        }

        #endregion
    }
}
