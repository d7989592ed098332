using System;
using System.Globalization;

namespace QUATEVIA.API.PP.UTILS.TRT
{
    /// <summary>
    /// Constantes de la vérification du fichier d'import des UM : journal (nom, titres, lignes) et requêtes sur les
    /// tables UMOF (lignes importées), WKSOF (table de travail) et UMSOF (lignes en erreur). Une ligne est en
    /// erreur quand le champ vérifié n'est pas renseigné.
    /// </summary>
    public static class FichierImportUmUtils
    {
        #region Journal

        public const string EXT_LOG_IMPORT = ".log";
        public const string CDE_E_SEPARATEUR = "#";
        public const string CDE_E_SEPARATEUR_FINESS = "#";
        public const string CDE_E_TITRE_TYPIMPORT = "# Type d'import non renseigné";
        public const string CDE_E_TITRE_NBLITS = "# Nombre de lits non renseigné ou non numérique";
        public const string CDE_E_TITRE_FINESS = "# Numéro FINESS non renseigné ou erroné";
        public const string CDE_E_TITRE_MODHOSP = "# Mode d'hospitalisation non renseigné";
        public const string CDE_E_ENTETE_OFF = "DEPC_EHPAD_DEBUT;NUME_FINESS;HOSP_PARTIEL;FORMAT_RSS;VERSION_RSS;TYPE_IMPORT";
        /// <summary>Une ligne en erreur, dans l'ordre de l'en-tête.</summary>
        public const string CDE_E_OFF_TYIMPORTNONCOMPT = "{0};{1};{2};{3};{4};{5}";

        /// <summary>Journal de l'import : répertoire, traitement, mois.</summary>
        public static string sGetFicImpLog(string repLog, string extension, string nomTraitement, string libelleMois)
        {
            return repLog.TrimEnd('\\', '/') + "\\" + nomTraitement + "_" + libelleMois + extension;
        }

        /// <summary>Libellé du mois de la date (janvier, février, ...).</summary>
        public static string sGetLbMois(DateTime date)
        {
            return date.ToString("MMMM", new CultureInfo("fr-FR"));
        }

        #endregion

        #region Tables

        public const string CST_NOMTAB_UMOF = "UMOF";
        public const string CST_NOMTAB_UMSOF = "UMSOF";
        private const string COLONNES = "DEPC_EHPAD_DEBUT, NUME_FINESS, HOSP_PARTIEL, FORMAT_RSS, VERSION_RSS, TYPE_IMPORT";

        /// <summary>Début de la lecture d'une table, complété par son nom.</summary>
        public const string CDE_START_SELECT_TABERR = "SELECT * FROM ";

        /// <summary>Réglage de session d'une base MySQL : autorise le vidage sans condition qui suit.</summary>
        public const string CDE_SET_EXEC_MYSQL = "SET SQL_SAFE_UPDATES = 0";
        public const string CDE_VIDER_TABLE_WKS = "DELETE FROM WKSOF";

        /// <summary>Remplissages de la table de travail : toutes les lignes importées, ...</summary>
        public const string CDE_INI_TAB_IMPORT_WKS = "INSERT INTO WKSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF";
        /// <summary>... celles sans numéro FINESS, ...</summary>
        public const string CST_INIT_FINESSABSENT = CDE_INI_TAB_IMPORT_WKS + " WHERE NUME_FINESS IS NULL OR NUME_FINESS = ''";
        /// <summary>... celles sans mode d'hospitalisation (hospitalisation partielle).</summary>
        public const string CST_INIT_MODHOSP = CDE_INI_TAB_IMPORT_WKS + " WHERE HOSP_PARTIEL IS NULL OR HOSP_PARTIEL = ''";

        public const string CST_SELECT_UMOF = "SELECT " + COLONNES + " FROM UMOF";
        public const string CST_SELECT_UMOF_TYPE = "SELECT " + COLONNES + " FROM UMSOF WHERE TYPE_IMPORT IS NULL OR TYPE_IMPORT = ''";
        public const string CST_SELECT_UMOF_MODHOSP = "SELECT " + COLONNES + " FROM UMSOF WHERE HOSP_PARTIEL IS NULL OR HOSP_PARTIEL = ''";

        #endregion

        #region Lignes en erreur

        /// <summary>Lignes de la table de travail sans type d'import.</summary>
        public const string CDE_INSERT_ERROR_TYPIMPORT = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM WKSOF WHERE TYPE_IMPORT IS NULL OR TYPE_IMPORT = ''";
        /// <summary>Lignes importées sans début de dépendance (EHPAD).</summary>
        public const string CDE_INSERT_NBIMPORT_TRONC_NONCOMPT_FROM_UMOF = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE DEPC_EHPAD_DEBUT IS NULL OR DEPC_EHPAD_DEBUT = ''";
        /// <summary>Lignes importées sans nombre de lits.</summary>
        public const string CDE_INSERT_NBLITIMPORT_FROM_UMOF = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE VERSION_RSS IS NULL OR VERSION_RSS = ''";
        /// <summary>Lignes de la table de travail sans mode d'hospitalisation.</summary>
        public const string CDE_INSERT_MODHOSPT_WITH_ERROR = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM WKSOF";
        /// <summary>Lignes restées dans la table de travail, puis lignes importées de FINESS absent.</summary>
        public const string CDE_INSERT_ROW_PER_ERROR_FROM_WKSOF = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM WKSOF";
        public const string CDE_INSERT_ROW_ERROR_OFF_TO_W_PSOF = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE NUME_FINESS IS NULL OR NUME_FINESS = ''";

        /// <summary>Ajout d'une ligne en erreur, valeurs dans l'ordre : DEPC_EHPAD_DEBUT, NUME_FINESS, VERSION_RSS, HOSP_PARTIEL, FORMAT_RSS, TYPE_IMPORT.</summary>
        public const string CDE_INSERT_ERREUR_DEBUT = "INSERT INTO UMSOF (DEPC_EHPAD_DEBUT, NUME_FINESS, VERSION_RSS, HOSP_PARTIEL, FORMAT_RSS, TYPE_IMPORT) VALUES ('";
        public static string CDE_INSERT_ERREUR_SEP1 = "', '";
        public static string CDE_INSERT_ERREUR_SEP2 = "', '";
        public static string CDE_INSERT_ERREUR_SEP3 = "', '";
        public static string CDE_INSERT_ERREUR_SEP4 = "', '";
        public static string CDE_INSERT_ERREUR_SEP5 = "', '";
        public const string CDE_FIN_INSERT = "')";

        #endregion
    }
}
