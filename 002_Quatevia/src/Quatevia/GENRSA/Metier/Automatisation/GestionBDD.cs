/*
 * Creates the FICHIER and FICHIER_LIGNE tables through one shared database accessor, which the
 * static constructor builds from a data source path. Each CREATE TABLE is first sent with VARCHAR2
 * columns and, only when doREQ_ACT returns false, sent again with VARCHAR.
 */
namespace Quatevia.GENRSA.Metier.Automatisation
{
    class GestionBDD
    {
        private static string dataconn;

        private static QUATEVIA.API.PP.UTILS.BD.AccesBD _connBDD;

        public static void CreerTablesAutomatisations()
        {
            // Création de la table FICHIER
            if (!(_connBDD.doREQ_ACT("CREATE TABLE FICHIER (ID number(16) not null, " +
                "NOMFICHIER VARCHAR2(255) not null, FICHIER BLOB, primary key (ID) )")))
            {
                // Fallback statement, identical except for VARCHAR, run only when the VARCHAR2
                // version returned false; its result is ignored.
                _connBDD.doREQ_ACT("CREATE TABLE FICHIER (ID number(16) not null, " +
                    "NOMFICHIER VARCHAR(255) not null, FICHIER BLOB, primary key (ID) )");
            }

            // Création de la table FICHIER_LIGNE
            if (!(_connBDD.doREQ_ACT("CREATE TABLE FICHIER_LIGNE (ID number(16) not null, " +
                "LIGNE VARCHAR2(2000), NOM_FICHIER_LIGNE VARCHAR2(255), EMPLACEMENT_DEBUT number(8), TAILLE number(8), ID_FICHIER NUMBER(16) not null)")))
            {
                _connBDD.doREQ_ACT("CREATE TABLE FICHIER_LIGNE (ID number(16) not null, " +
                    "LIGNE VARCHAR(2000), NOM_FICHIER_LIGNE VARCHAR(255), EMPLACEMENT_DEBUT number(8), TAILLE number(8), ID_FICHIER NUMBER(16) not null)");
            }
        }

        /// <summary>
        /// Runs before CreerTablesAutomatisations is first called, so _connBDD is already set when
        /// the tables are created.
        /// </summary>
        static GestionBDD()
        {
            dataconn = "Data Source=" + Quatevia.Pmsi.Genrsa.Fic.bddGenrsa;

            _connBDD = new QUATEVIA.API.PP.UTILS.BD.AccesBD(dataconn);
        }
    }
}
