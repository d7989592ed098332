using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.UTILS.BD
{
    /// <summary>
    /// Accès à une base Access (Jet, OleDb) : requêtes d'action, lectures en DataTable, import de fichiers texte.
    /// La connexion s'ouvre au premier usage et reste ouverte ; les noms multiples d'une même opération sont ceux
    /// qu'emploient les différents appelants.
    /// </summary>
    public class AccesBD
    {
        private const string FOURNISSEUR_JET = "Provider=Microsoft.Jet.OLEDB.4.0;";
        /// <summary>Séparateur de champ des fichiers importés : '|' (TraitUM) ; ';' pour BDLib (sa description d'import).</summary>
        protected virtual char SEPARATEUR_IMPORT { get { return '|'; } }

        private readonly string _chaineConnexion;
        private OleDbConnection _cnx;

        /// <param name="connectionString">chaîne OleDb ; sans fournisseur, celui de Jet est pris</param>
        public AccesBD(string connectionString)
        {
            _chaineConnexion = connectionString ?? string.Empty;
            if (_chaineConnexion.IndexOf("Provider", StringComparison.OrdinalIgnoreCase) < 0)
                _chaineConnexion = FOURNISSEUR_JET + _chaineConnexion;
        }

        /// <summary>Vrai quand la base est une base Access (fournisseur Jet ou ACE).</summary>
        public bool BddAccess
        {
            get
            {
                return _chaineConnexion.IndexOf("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) >= 0
                    || _chaineConnexion.IndexOf("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>La connexion, ouverte au besoin.</summary>
        internal OleDbConnection Connexion
        {
            get
            {
                if (_cnx == null)
                    _cnx = new OleDbConnection(_chaineConnexion);
                if (_cnx.State != ConnectionState.Open)
                    _cnx.Open();
                return _cnx;
            }
        }

        #region Requêtes d'action

        /// <summary>Exécute une requête d'action ; une erreur remonte.</summary>
        public void ExecuteNonQuery(string sql)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, Connexion))
                cmd.ExecuteNonQuery();
        }

        public void Execute(string sql) { ExecuteNonQuery(sql); }

        public void ExecuteRequete(string sql) { ExecuteNonQuery(sql); }

        public void ModifBase(string sql) { ExecuteNonQuery(sql); }

        public void BDexecuteNonQuery(string sql) { ExecuteNonQuery(sql); }

        /// <summary>Exécute une requête d'action ; renvoie faux si elle échoue.</summary>
        public bool doREQ_ACT(string sql)
        {
            try
            {
                ExecuteNonQuery(sql);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Lectures

        /// <summary>Le résultat d'une requête de sélection dans une table nommée <paramref name="table"/>.</summary>
        public DataTable getDataTable(string sql, string table)
        {
            DataTable dt = new DataTable(table);
            using (OleDbDataAdapter da = new OleDbDataAdapter(sql, Connexion))
                da.Fill(dt);
            return dt;
        }

        public DataTable AccesTableSql(string sql, string table) { return getDataTable(sql, table); }

        public DataTable RecInfo(string sql, string table) { return getDataTable(sql, table); }

        public DataTable RenvoiTable(string sql, string table) { return getDataTable(sql, table); }

        public DataTable RenvoyerDataset(string sql, string table) { return getDataTable(sql, table); }

        public DataTable RenvoyerTableSql(string sql, string table) { return getDataTable(sql, table); }

        public DataTable SelDatatable(string sql, string table) { return getDataTable(sql, table); }

        #endregion

        #region Import de fichiers texte

        /// <summary>
        /// Ajoute à la table les lignes du fichier, une ligne par enregistrement, champs séparés par SEPARATEUR_IMPORT ('|', ce qu'écrit
        /// TraitUM.CreaFicCvsDef) et pris dans l'ordre des colonnes ; un champ absent est vide. Si la table existe, toutes
        /// les lignes sont chargées (l'appelant supprime l'en-tête et les lignes vides) ; sinon elle est créée d'après la
        /// première ligne (noms des colonnes, en texte) et les lignes suivantes sont chargées.
        /// </summary>
        /// <param name="mode">1 : base Access (seul mode employé)</param>
        public void BDimportTextFile(string fichier, string table, int mode)
        {
            string nomTable = "[" + table.Replace("]", "]]") + "]";
            using (StreamReader sr = new StreamReader(fichier, Encoding.Default, true))
            {
                List<string> colonnes = Colonnes(table);
                string ligne;
                if (colonnes == null)
                {
                    colonnes = new List<string>((sr.ReadLine() ?? string.Empty).Split(SEPARATEUR_IMPORT));
                    StringBuilder creation = new StringBuilder("CREATE TABLE " + nomTable + " (");
                    for (int i = 0; i < colonnes.Count; i++)
                        creation.Append((i == 0 ? "[" : ", [") + colonnes[i].Trim().Replace("]", "]]") + "] TEXT");
                    ExecuteNonQuery(creation.Append(")").ToString());
                }

                StringBuilder sql = new StringBuilder("INSERT INTO " + nomTable + " VALUES (");
                for (int i = 0; i < colonnes.Count; i++)
                    sql.Append(i == 0 ? "?" : ", ?");
                using (OleDbCommand ins = new OleDbCommand(sql.Append(")").ToString(), Connexion))
                {
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        string[] champs = ligne.Split(SEPARATEUR_IMPORT);
                        ins.Parameters.Clear();
                        for (int i = 0; i < colonnes.Count; i++)
                            ins.Parameters.AddWithValue("@p" + i, i < champs.Length ? champs[i] : string.Empty);
                        ins.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>Les colonnes de la table, ou null si elle n'existe pas.</summary>
        internal List<string> Colonnes(string table)
        {
            List<string> colonnes = new List<string>();
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM [" + table.Replace("]", "]]") + "] WHERE 1=0", Connexion))
                using (OleDbDataReader dr = cmd.ExecuteReader())
                    for (int i = 0; i < dr.FieldCount; i++)
                        colonnes.Add(dr.GetName(i));
            }
            catch (OleDbException)
            {
                return null;
            }
            return colonnes;
        }

        /// <summary>Importe le fichier dans la table (voir BDimportTextFile) ; renvoie faux si l'import échoue.</summary>
        public bool ImporteFichier(string fichier, string table, int mode)
        {
            try
            {
                BDimportTextFile(fichier, table, mode);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
