/*
 * Runs the unit-import validation pass. Each check opens the same log file in append mode, writes
 * its own titled section, then uses SQL on the shared _connBDD connection to record error rows and
 * lists the offending rows in the log. TraitImportUm sets the order, so log sections appear in the
 * order the checks are called. The checks share one work table, which IniTableWks empties and
 * refills, so each check that calls it discards what the previous one left there. The final result
 * comes from VerifTabValid.
 */
using System;
using System.Data;
using System.IO;

using QUATEVIA.API.PP.UTILS.BD;
using QUATEVIA.API.PP.UTILS.TRT;

namespace ETAPESTT
{
    public partial class TraitUM
    {

        #region [Méthodes]
        /// <summary>
        /// Returns VerifTabValid on CST_NOMTAB_UMSOF after all checks and the two error-copy
        /// inserts; an exception from any check propagates and stops the remaining steps.
        /// </summary>
        public bool TraitImportUm(string sDirLog, String sNomTtLog)
        {
            string sFicLogImport = "";

            // The path is built from the log directory, the import log extension, sNomTtLog and a
            // month label taken from the period start date; every check below appends to this same
            // path.
            sFicLogImport = FichierImportUmUtils.sGetFicImpLog(sDirLog, FichierImportUmUtils.EXT_LOG_IMPORT, sNomTtLog, FichierImportUmUtils.sGetLbMois(Program.wp.to.dtDebutPeriode));

            // Seeds the work table before the first check; later checks reseed it with their own
            // insert.
            IniTableWks(FichierImportUmUtils.CDE_INI_TAB_IMPORT_WKS);

            VerifTypImport(sFicLogImport);
            VerifNbLitsImport(sFicLogImport, sNomTtLog);
            VerifDateImport(sFicLogImport, sNomTtLog);
            VerifNumeroFINESSRenseignes(sFicLogImport, sNomTtLog);
            VerifModHospit(sFicLogImport);

            VerifDoub(sFicLogImport);
            // These statements come after all checks, so they run against the error rows the
            // checks have already written.
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_ROW_PER_ERROR_FROM_WKSOF);
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_ROW_ERROR_OFF_TO_W_PSOF);
            return VerifTabValid(FichierImportUmUtils.CST_NOMTAB_UMSOF);
        }

        #endregion

        #region [Verifications Increments]

        /// <summary>
        /// The error rows are produced in SQL by CDE_INSERT_ERROR_TYPIMPORT; the loop only copies
        /// the rows returned by CST_SELECT_UMOF_TYPE into the log, six columns per line.
        /// </summary>
        public void VerifTypImport(string sFicLogImport)
        {
            StreamWriter SW_HLog = null;
            DataTable dtOFF = null;
            DataRow RowDOFF;

            // Append is set to true so this section is added after earlier ones instead of
            // overwriting the file.
            SW_HLog = new StreamWriter(sFicLogImport, true, TabOFSWUtils.CST_DEFSW_ENCODING);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_TITRE_TYPIMPORT);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_ENTETE_OFF);
            SW_HLog.WriteLine();

            RenvoiTabRef();
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_ERROR_TYPIMPORT);
            dtOFF = _connBDD.getDataTable(FichierImportUmUtils.CST_SELECT_UMOF_TYPE, FichierImportUmUtils.CST_NOMTAB_UMOF);
            for (int n = 0; n < dtOFF.Rows.Count; n++)
            {
                RowDOFF = dtOFF.Rows[n];
                // The log column order is DEPC_EHPAD_DEBUT, NUME_FINESS, HOSP_PARTIEL, FORMAT_RSS,
                // VERSION_RSS, TYPE_IMPORT, and every check reuses this format string, so all
                // sections share one layout.
                SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_OFF_TYIMPORTNONCOMPT, RowDOFF["DEPC_EHPAD_DEBUT"].ToString(),
                                  RowDOFF["NUME_FINESS"].ToString(), RowDOFF["HOSP_PARTIEL"].ToString(),
                                  RowDOFF["FORMAT_RSS"].ToString(), RowDOFF["VERSION_RSS"].ToString(),
                                  RowDOFF["TYPE_IMPORT"].ToString());
            }

            dtOFF.Dispose();
            SW_HLog.WriteLine();
            SW_HLog.WriteLine();
            // Closing flushes the writer before the next check reopens the same file.
            SW_HLog.Close();
        }

        /// <summary>
        /// Checks the VERSION_RSS value of each row. An empty value is accepted, and a non-empty
        /// one must pass IsNumeriqueNaturel. Each failing row is both logged and inserted as an
        /// error row.
        /// </summary>
        public void VerifNbLitsImport(string sFicLogImport, String sParam)
        {
            StreamWriter SW_HLog = null;
            String[] tsParam;
            String sNbLits = "";
            DataTable dtOFF = null;
            DataRow RowDOFF;

            SW_HLog = new StreamWriter(sFicLogImport, true, TabOFSWUtils.CST_DEFSW_ENCODING);
            // sParam needs at least one '.' and a second segment that parses as an int, e.g.
            // "X.12". Otherwise indexing throws IndexOutOfRangeException or int.Parse throws
            // FormatException, before any query runs. The parsed value is not kept.
            tsParam = sParam.Split('.');
            int.Parse(tsParam[1]);

            // These two inserts run before the work table is reset, so they read it as the
            // preceding steps left it; IniTableWks then refills it.
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_NBIMPORT_TRONC_NONCOMPT_FROM_UMOF);
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_NBLITIMPORT_FROM_UMOF);
            IniTableWks(FichierImportUmUtils.CDE_INI_TAB_IMPORT_WKS);

            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_TITRE_NBLITS);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_ENTETE_OFF);
            SW_HLog.WriteLine();

            dtOFF = _connBDD.getDataTable(FichierImportUmUtils.CST_SELECT_UMOF, FichierImportUmUtils.CST_NOMTAB_UMOF);
            for (int n = 0; n < dtOFF.Rows.Count; n++)
            {
                RowDOFF = dtOFF.Rows[n];
                // Trimmed so that a value made only of spaces counts as empty and is accepted, and
                // so that " 12 " is tested as "12".
                sNbLits = RowDOFF["VERSION_RSS"].ToString().Trim();
                if (sNbLits != "" && !IsNumeriqueNaturel(sNbLits))
                {
                    SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_OFF_TYIMPORTNONCOMPT, RowDOFF["DEPC_EHPAD_DEBUT"].ToString(),
                                      RowDOFF["NUME_FINESS"].ToString(), RowDOFF["HOSP_PARTIEL"].ToString(),
                                      RowDOFF["FORMAT_RSS"].ToString(), RowDOFF["VERSION_RSS"].ToString(),
                                      RowDOFF["TYPE_IMPORT"].ToString());

                    // The INSERT is built by concatenation. Each value passes through
                    // EchapperValeurSql, so l'unité becomes l''unité and stays inside its literal.
                    // The value order here (DEPC_EHPAD_DEBUT, NUME_FINESS, VERSION_RSS,
                    // HOSP_PARTIEL, FORMAT_RSS, TYPE_IMPORT) differs from the log line, and the
                    // separator constants must match this order.
                    _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_ERREUR_DEBUT
                                             + EchapperValeurSql(RowDOFF["DEPC_EHPAD_DEBUT"].ToString())
                                             + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP1
                                             + EchapperValeurSql(RowDOFF["NUME_FINESS"].ToString())
                                             + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP2
                                             + EchapperValeurSql(RowDOFF["VERSION_RSS"].ToString())
                                             + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP3
                                             + EchapperValeurSql(RowDOFF["HOSP_PARTIEL"].ToString())
                                             + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP4
                                             + EchapperValeurSql(RowDOFF["FORMAT_RSS"].ToString())
                                             + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP5
                                             + EchapperValeurSql(RowDOFF["TYPE_IMPORT"].ToString())
                                             + FichierImportUmUtils.CDE_FIN_INSERT);
                }
            }

            dtOFF.Dispose();
            SW_HLog.WriteLine();
            SW_HLog.WriteLine();
            SW_HLog.Close();
        }

        /// <summary>
        /// Rows whose NUME_FINESS passes IsFiness are skipped by continue. Each other row is logged
        /// and inserted as an error row in the same value order as VerifNbLitsImport.
        /// </summary>
        public void VerifNumeroFINESSRenseignes(string sFicLogImport, String sParam)
        {
            StreamWriter SW_HLog = null;
            string[] tsParam;
            DataTable dtOFF = null;
            DataRow RowDOFF;

            SW_HLog = new StreamWriter(sFicLogImport, true, TabOFSWUtils.CST_DEFSW_ENCODING);
            tsParam = sParam.Split('.');
            // Same precondition as in VerifNbLitsImport: without a second int segment, an
            // exception is thrown before the work table is touched.
            int.Parse(tsParam[1]);
            // Reseeds the work table with the FINESS-specific insert instead of the import one.
            IniTableWks(FichierImportUmUtils.CST_INIT_FINESSABSENT);

            // Uses the FINESS separator constant instead of the common one.
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR_FINESS);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_TITRE_FINESS);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR_FINESS);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_ENTETE_OFF);
            SW_HLog.WriteLine();

            dtOFF = _connBDD.getDataTable(FichierImportUmUtils.CST_SELECT_UMOF, FichierImportUmUtils.CST_NOMTAB_UMOF);
            for (int n = 0; n < dtOFF.Rows.Count; n++)
            {
                RowDOFF = dtOFF.Rows[n];
                if (IsFiness(RowDOFF["NUME_FINESS"].ToString()))
                    continue;

                SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_OFF_TYIMPORTNONCOMPT, RowDOFF["DEPC_EHPAD_DEBUT"].ToString(),
                                  RowDOFF["NUME_FINESS"].ToString(), RowDOFF["HOSP_PARTIEL"].ToString(),
                                  RowDOFF["FORMAT_RSS"].ToString(), RowDOFF["VERSION_RSS"].ToString(),
                                  RowDOFF["TYPE_IMPORT"].ToString());

                _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_ERREUR_DEBUT
                                         + EchapperValeurSql(RowDOFF["DEPC_EHPAD_DEBUT"].ToString())
                                         + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP1
                                         + EchapperValeurSql(RowDOFF["NUME_FINESS"].ToString())
                                         + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP2
                                         + EchapperValeurSql(RowDOFF["VERSION_RSS"].ToString())
                                         + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP3
                                         + EchapperValeurSql(RowDOFF["HOSP_PARTIEL"].ToString())
                                         + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP4
                                         + EchapperValeurSql(RowDOFF["FORMAT_RSS"].ToString())
                                         + FichierImportUmUtils.CDE_INSERT_ERREUR_SEP5
                                         + EchapperValeurSql(RowDOFF["TYPE_IMPORT"].ToString())
                                         + FichierImportUmUtils.CDE_FIN_INSERT);
            }

            dtOFF.Dispose();
            SW_HLog.WriteLine();
            SW_HLog.WriteLine();
            SW_HLog.Close();
        }

        /// <summary>
        /// As in VerifTypImport, the detection happens in SQL; the loop only writes the returned
        /// rows to the log.
        /// </summary>
        public void VerifModHospit(string sFicLogImport)
        {
            StreamWriter SW_HLog = null;
            DataTable dtUMOF = null;
            DataRow RowDOF;

            SW_HLog = new StreamWriter(sFicLogImport, true, TabOFSWUtils.CST_DEFSW_ENCODING);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_TITRE_MODHOSP);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_SEPARATEUR);
            SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_ENTETE_OFF);
            SW_HLog.WriteLine();

            // Runs before the error insert and the select, so both see the work table as this
            // insert sets it.
            IniTableWks(FichierImportUmUtils.CST_INIT_MODHOSP);
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_INSERT_MODHOSPT_WITH_ERROR);
            dtUMOF = _connBDD.getDataTable(FichierImportUmUtils.CST_SELECT_UMOF_MODHOSP, FichierImportUmUtils.CST_NOMTAB_UMOF);

            for (int n = 0; n < dtUMOF.Rows.Count; n++)
            {
                RowDOF = dtUMOF.Rows[n];
                SW_HLog.WriteLine(FichierImportUmUtils.CDE_E_OFF_TYIMPORTNONCOMPT, RowDOF["DEPC_EHPAD_DEBUT"].ToString(),
                                  RowDOF["NUME_FINESS"].ToString(), RowDOF["HOSP_PARTIEL"].ToString(),
                                  RowDOF["FORMAT_RSS"].ToString(), RowDOF["VERSION_RSS"].ToString(),
                                  RowDOF["TYPE_IMPORT"].ToString());
            }

            dtUMOF.Dispose();
            SW_HLog.WriteLine();
            SW_HLog.WriteLine();
            SW_HLog.Close();
        }

        /// <summary>
        /// Returns true when the error query yields at least one row and false when it yields none;
        /// the table is disposed on both paths.
        /// </summary>
        public bool VerifTabValid(string sNomTab)
        {
            DataTable dtVerif;

            // Insert(0, …) prepends CDE_START_SELECT_TABERR to sNomTab, e.g. prefix +
            // CST_NOMTAB_UMSOF from TraitImportUm, so sNomTab must be a bare table name that
            // completes the statement.
            dtVerif = _connBDD.getDataTable(sNomTab.Insert(0, FichierImportUmUtils.CDE_START_SELECT_TABERR), FichierImportUmUtils.CST_NOMTAB_UMOF);
            if (dtVerif.Rows.Count <= 0)
            {
                dtVerif.Dispose();
                return false;
            }

            dtVerif.Dispose();
            return true;
        }

        /// <summary>
        /// Three statements run in a fixed order: a session setting, emptying the work table, then
        /// sReqInsert. Because the table is emptied first, it holds only what sReqInsert adds.
        /// </summary>
        public void IniTableWks(string sReqInsert)
        {
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_SET_EXEC_MYSQL);
            _connBDD.ExecuteNonQuery(FichierImportUmUtils.CDE_VIDER_TABLE_WKS);
            _connBDD.ExecuteNonQuery(sReqInsert);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. Null is
        /// returned as null, and string concatenation then turns it into an empty string in the
        /// INSERT.
        /// </summary>
        private static string EchapperValeurSql(string sValeur)
        {
            return sValeur == null ? null : sValeur.Replace("'", "''");
        }

        #endregion
    }
}
