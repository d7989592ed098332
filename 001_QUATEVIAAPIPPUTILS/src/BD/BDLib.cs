using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace QUATEVIA.API.PP.UTILS.BD
{
    /// <summary>
    /// Bibliothèque de traitements sur une base Access : tables (existence, contenu), import de fichiers texte,
    /// rattachement d'une autre base sous un alias. Les requêtes passent par AccesBD.
    /// </summary>
    public class BDLib : AccesBD
    {
        private readonly HashSet<string> _basesAttachees = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public BDLib(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Exécute une requête sans arrêter le traitement si elle échoue (supprimer une vue absente, par exemple) ;
        /// "OPEN" ouvre la connexion.
        /// </summary>
        public void ExecuteSql(string sql)
        {
            if (string.Equals(sql, "OPEN", StringComparison.OrdinalIgnoreCase))
            {
                OleDbConnection cnx = Connexion;
                return;
            }
            doREQ_ACT(sql);
        }

        /// <summary>Exécute une requête d'action ; une erreur remonte.</summary>
        public void ExecuterRequete(string sql) { ExecuteNonQuery(sql); }

        /// <summary>Importe le fichier dans la table (voir AccesBD.BDimportTextFile).</summary>
        public void ExecuteNonQuery(string fichier, string table, int mode) { BDimportTextFile(fichier, table, mode); }

        /// <summary>Les fichiers chargés par le traitement ont leurs champs séparés par ';' (EtapTrait.CreerTable).</summary>
        protected override char SEPARATEUR_IMPORT { get { return ';'; } }

        public void charger_donnees_dans_table(string fichier, string table, int mode) { BDimportTextFile(fichier, table, mode); }

        public bool ImporterFichier(string fichier, string table, int mode) { return ImporteFichier(fichier, table, mode); }

        /// <summary>Vrai si la table (ou la vue) existe.</summary>
        public bool TableExiste(string table) { return Colonnes(table) != null; }

        public bool TableExists(string table) { return TableExiste(table); }

        /// <summary>Vrai si la table contient au moins une ligne.</summary>
        public bool TableContientLignes(string table)
        {
            using (OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM [" + table.Replace("]", "]]") + "]", Connexion))
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        /// <summary>
        /// Rattache la base <paramref name="fichier"/> à la connexion sous le nom <paramref name="alias"/> (ordre
        /// ATTACH du moteur) ; BaseAttachee dit si cela a réussi.
        /// </summary>
        /// <param name="mode">1 : base Access (seul mode employé)</param>
        public void AttacherBase(string fichier, string alias, int mode)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("ATTACH DATABASE ? AS [" + alias.Replace("]", "]]") + "]", Connexion))
                {
                    cmd.Parameters.AddWithValue("@fichier", fichier.Replace('\\', Path.DirectorySeparatorChar));
                    cmd.ExecuteNonQuery();
                }
                _basesAttachees.Add(alias);
            }
            catch (Exception)
            {
                _basesAttachees.Remove(alias);
            }
        }

        public bool BaseAttachee(string alias) { return _basesAttachees.Contains(alias); }
    }
}
