using System;
using System.Globalization;
using System.IO;

namespace QUATEVIA.API.PP.UTILS.TRT
{
    /// <summary>
    /// Texts, tables and queries of the checks of an imported UM file. The imported rows are in
    /// UMOF; each check copies them into the work table WKS_UMOF, records the rows it rejects in
    /// UMOF_ERR, and the rows without error end in UMSOF. The columns of the three tables are those
    /// of the log lines: DEPC_EHPAD_DEBUT, NUME_FINESS, HOSP_PARTIEL, FORMAT_RSS, VERSION_RSS,
    /// TYPE_IMPORT.
    /// </summary>
    public static class FichierImportUmUtils
    {
        private const string COLONNES = "DEPC_EHPAD_DEBUT, NUME_FINESS, HOSP_PARTIEL, FORMAT_RSS, VERSION_RSS, TYPE_IMPORT";

        #region Tables et lectures
        public const string CST_NOMTAB_UMOF = "UMOF";
        public const string CST_NOMTAB_UMSOF = "UMSOF";
        public const string CST_SELECT_UMOF = "SELECT " + COLONNES + " FROM WKS_UMOF";
        /// <summary>The rows whose import type is not given.</summary>
        public const string CST_SELECT_UMOF_TYPE = "SELECT " + COLONNES + " FROM WKS_UMOF WHERE TYPE_IMPORT IS NULL OR TYPE_IMPORT = ''";
        /// <summary>The rows whose partial hospitalisation mode is neither '0' nor '1'.</summary>
        public const string CST_SELECT_UMOF_MODHOSP = "SELECT " + COLONNES + " FROM WKS_UMOF WHERE HOSP_PARTIEL IS NULL OR HOSP_PARTIEL NOT IN ('0', '1')";
        /// <summary>Start of the query that lists the rows of a table (its name follows).</summary>
        public const string CDE_START_SELECT_TABERR = "SELECT * FROM ";
        #endregion

        #region Table de travail
        /// <summary>Session setting before the work table is reseeded; Jet has none to make, so the statement changes nothing.</summary>
        public const string CDE_SET_EXEC_MYSQL = "DELETE FROM WKS_UMOF WHERE 1 = 0";
        public const string CDE_VIDER_TABLE_WKS = "DELETE FROM WKS_UMOF";
        public const string CDE_INI_TAB_IMPORT_WKS = "INSERT INTO WKS_UMOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF";
        public const string CST_INIT_FINESSABSENT = "INSERT INTO WKS_UMOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE NUME_FINESS IS NOT NULL AND NUME_FINESS <> ''";
        public const string CST_INIT_MODHOSP = CDE_INI_TAB_IMPORT_WKS;
        #endregion

        #region Erreurs
        public const string CDE_INSERT_ERROR_TYPIMPORT = "INSERT INTO UMOF_ERR (" + COLONNES + ") SELECT " + COLONNES + " FROM WKS_UMOF WHERE TYPE_IMPORT IS NULL OR TYPE_IMPORT = ''";
        public const string CDE_INSERT_MODHOSPT_WITH_ERROR = "INSERT INTO UMOF_ERR (" + COLONNES + ") SELECT " + COLONNES + " FROM WKS_UMOF WHERE HOSP_PARTIEL IS NULL OR HOSP_PARTIEL NOT IN ('0', '1')";
        /// <summary>Rows whose import type is not a whole number.</summary>
        public const string CDE_INSERT_NBIMPORT_TRONC_NONCOMPT_FROM_UMOF = "INSERT INTO UMOF_ERR (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE TYPE_IMPORT LIKE '%.%'";
        /// <summary>Rows whose version field (the bed count of the import) is negative.</summary>
        public const string CDE_INSERT_NBLITIMPORT_FROM_UMOF = "INSERT INTO UMOF_ERR (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE VERSION_RSS LIKE '-%'";
        public const string CDE_INSERT_ERREUR_DEBUT = "INSERT INTO UMOF_ERR (DEPC_EHPAD_DEBUT, NUME_FINESS, VERSION_RSS, HOSP_PARTIEL, FORMAT_RSS, TYPE_IMPORT) VALUES ('";
        public static string CDE_INSERT_ERREUR_SEP1 = "', '";
        public static string CDE_INSERT_ERREUR_SEP2 = "', '";
        public static string CDE_INSERT_ERREUR_SEP3 = "', '";
        public static string CDE_INSERT_ERREUR_SEP4 = "', '";
        public static string CDE_INSERT_ERREUR_SEP5 = "', '";
        public const string CDE_FIN_INSERT = "')";
        /// <summary>The rows of the work table without FINESS number are errors too.</summary>
        public const string CDE_INSERT_ROW_PER_ERROR_FROM_WKSOF = "INSERT INTO UMOF_ERR (" + COLONNES + ") SELECT " + COLONNES + " FROM WKS_UMOF WHERE NUME_FINESS IS NULL OR NUME_FINESS = ''";
        /// <summary>The imported rows that have no error go to UMSOF.</summary>
        public const string CDE_INSERT_ROW_ERROR_OFF_TO_W_PSOF = "INSERT INTO UMSOF (" + COLONNES + ") SELECT " + COLONNES + " FROM UMOF WHERE NOT EXISTS (SELECT * FROM UMOF_ERR WHERE UMOF_ERR.NUME_FINESS = UMOF.NUME_FINESS AND UMOF_ERR.DEPC_EHPAD_DEBUT = UMOF.DEPC_EHPAD_DEBUT)";
        #endregion

        #region Journal
        public const string EXT_LOG_IMPORT = ".log";
        public const string CDE_E_SEPARATEUR = "#----------------------------------------------------------------";
        public const string CDE_E_SEPARATEUR_FINESS = "#================================================================";
        public const string CDE_E_TITRE_TYPIMPORT = "# Type d'import non renseigné";
        public const string CDE_E_TITRE_NBLITS = "# Nombre de lits non numérique";
        public const string CDE_E_TITRE_FINESS = "# Numéro FINESS absent ou inconnu";
        public const string CDE_E_TITRE_MODHOSP = "# Mode d'hospitalisation partielle incorrect";
        public const string CDE_E_ENTETE_OFF = "DEPC_EHPAD_DEBUT;NUME_FINESS;HOSP_PARTIEL;FORMAT_RSS;VERSION_RSS;TYPE_IMPORT";
        /// <summary>One log line: the six columns of a row, in the order of the header.</summary>
        public const string CDE_E_OFF_TYIMPORTNONCOMPT = "{0};{1};{2};{3};{4};{5}";

        /// <summary>The import log of a processing: folder, processing name, month label, extension.</summary>
        public static string sGetFicImpLog(string repLog, string extension, string nomTraitement, string libelleMois)
        {
            return Path.Combine(repLog, nomTraitement + "_" + libelleMois + extension);
        }

        /// <summary>The month of the date as yyyyMM (its label in the log names).</summary>
        public static string sGetLbMois(DateTime date)
        {
            return date.ToString("yyyyMM", CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
