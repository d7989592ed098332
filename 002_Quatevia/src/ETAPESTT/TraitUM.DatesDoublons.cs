/*
 * Builds the import log of the UM table and flags suspect UM rows, all through the shared
 * connection _connBDD. InitLogImportUm recreates the log and writes its header. VerifDateImport
 * and VerifDoub then each append a section that lists the fields of every rejected row and set
 * that row's Doublon column to '1'. VerifDateImport first sets Doublon to '0' on every row, so any
 * flags left by an earlier VerifDoub are cleared. CreaTabDef alters UM and copies a source table
 * into it, and CreaDtGridEnrgt builds grid data from UM for the MOD or MAJ mode.
 */
using System;
using System.Text;
using QUATEVIA.API.PP.UTILS.BD;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using QUATEVIA.API.PP.UTILS.IMPORT;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitLogImportUm(string sDirLog, string sNomTtLog)
        {
            StreamWriter wLog = null;
            string sFicEntete;

            // Deleting first makes the log start empty even though the writer below opens it in
            // append mode; File.Delete does not fail when the file is absent.
            File.Delete(sDirLog + @"\" + sNomTtLog + ".log");
            // création du fichier attestant de la vérification
            wLog = new StreamWriter(sDirLog + @"\" + sNomTtLog + ".log", true, System.Text.Encoding.Default);
            // An optional Entete.txt in the log folder is copied line by line after the fixed
            // header; when it is absent, only the fixed header is written.
            sFicEntete = sDirLog + @"\Entete.txt";
                wLog.WriteLine("#");
                wLog.WriteLine("# Import UM");
                wLog.WriteLine("#");
            wLog.WriteLine();
            wLog.WriteLine("#");
            wLog.WriteLine("# Tests de cohérence :");
            wLog.WriteLine("#");
            wLog.WriteLine();
            if (File.Exists(sFicEntete))
            {
                StreamReader sr = new StreamReader(sFicEntete);
                while (sr.Peek()>=0)
                {
                    wLog.WriteLine(sr.ReadLine());
                }
                sr.Close();
            }
            wLog.WriteLine();
            wLog.WriteLine();

            wLog.Close();

            return;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifDateImport(string sFicLogImport, string sParam)
        {
            StreamWriter wLog = null;
            string[] splitParam;
            int nLastYear=0;

            DataTable DtUmCohTypAccDomPerennes = null;

            wLog = new StreamWriter(sFicLogImport, true, System.Text.Encoding.Default);
            // sParam must contain at least one dot: the part after the first dot is the last
            // accepted year, and a missing or non-numeric part makes this throw before any line is
            // written.
            splitParam = sParam.Split(new char[] { '.' });
            nLastYear = Convert.ToInt32(splitParam[1]);
            IniTableWks("Wks_DateImport");
            wLog.WriteLine("#");
                wLog.WriteLine("# 1.1 Cohérence du type d'accident du trajet avec les dates des domaines");
            wLog.WriteLine("#");
            wLog.WriteLine("NumFINESS;TypAccTj;NumRSS;AnDeb;DadAcc;HadAcc");
            wLog.WriteLine();
            // Every row is reset to '0' first, so when this method ends only the rows rejected
            // here carry the flag.
            RetBDD.recRequetePS(_connBDD, "UPDATE UM SET Doublon='0'");
            DtUmCohTypAccDomPerennes = _connBDD.RecInfo("SELECT * FROM UM", "UmCohTypAccDomPerennes");

            // Pour tout
            for (int i = 0; i < DtUmCohTypAccDomPerennes.Rows.Count; i++)
            {                
                DataRow LaLigne = DtUmCohTypAccDomPerennes.Rows[i];
                // A row is rejected when AnDeb fails IsDateCorrect, or when characters 5 to 8 of
                // AnDeb (the year of a ddMMyyyy value) exceed the last year. The ||
                // short-circuits, so the substring is only taken from values that passed
                // IsDateCorrect.
                if ((!IsDateCorrect(LaLigne["AnDeb"].ToString())) ||
                    (Convert.ToInt32(LaLigne["AnDeb"].ToString().Substring(4,4)) > nLastYear))
                {
                        wLog.WriteLine("{0};{1};{2};{3};{4};{5}",
                            LaLigne["NumFinessGeo"].ToString(), LaLigne["TypAccTj"].ToString(), LaLigne["NumRss"].ToString(),
                            LaLigne["AnDeb"].ToString(), LaLigne["DadAcc"].ToString(), LaLigne["HadAcc"].ToString());
                        // The flag reaches every row equal on all six logged fields, so identical
                        // rows are flagged together; EchapSql doubles each quote, so O'B becomes
                        // O''B and the value stays inside its literal.
                        RetBDD.recRequetePS(_connBDD, "UPDATE UM SET Doublon='1' WHERE NumFINESS='" + EchapSql(LaLigne["NumFinessGeo"].ToString())
                            + "' AND TypAccTj='" + EchapSql(LaLigne["TypAccTj"].ToString())
                            + "' AND DadAcc='" + EchapSql(LaLigne["DadAcc"].ToString())
                            + "' AND NumRSS='" + EchapSql(LaLigne["NumRss"].ToString())
                            + "' AND AnDeb='" + EchapSql(LaLigne["AnDeb"].ToString())
                            + "' AND HadAcc='" + EchapSql(LaLigne["HadAcc"].ToString()) + "'");
                    }
            }
            DtUmCohTypAccDomPerennes.Dispose();
            wLog.WriteLine();
            wLog.WriteLine();
            wLog.Close();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifDoub(string sFicLogImport)
        {
            DataTable DtUmDoub = null;
            StreamWriter wLog = null;
            DataTable DtUmDoublons = null;

            wLog = new StreamWriter(sFicLogImport, true, System.Text.Encoding.Default);
            IniTableWks("Wks_Doublons");
            wLog.WriteLine("#");
                wLog.WriteLine("# (3) Doublons VerifDoub");
            wLog.WriteLine("#");
            wLog.WriteLine("NumFINESS;TypAccTj;NumRSS;AnDeb;DadAcc;HadAcc");
            wLog.WriteLine();
            // Sorting by FINESS and exit date only sets the order of the log lines; the duplicate
            // test itself comes from the query below.
            DtUmDoublons = _connBDD.RecInfo("SELECT * FROM UM ORDER BY NumFINESS, DatSortie", "UmDoub");
                // Pour tout
                for (int i = 0; i < DtUmDoublons.Rows.Count; i++)
                {
                    DataRow LaLigne = DtUmDoublons.Rows[i];
                    // One query per row fetches the rows that share its FINESS, exit date and
                    // AnDeb; more than one result means the row is a duplicate. Each member of a
                    // group is visited in turn, so a group of three gives three log lines.
                    DtUmDoub = _connBDD.RecInfo("SELECT * FROM UM WHERE NumFINESS='" + EchapSql(LaLigne["NumFinessGeo"].ToString())
                        + "' AND DatSortie='" + EchapSql(LaLigne["DatSortie"].ToString())
                        + "' AND AnDeb='" + EchapSql(LaLigne["AnDeb"].ToString()) + "'", "UmDoub");
                    // si doublons
                    if (DtUmDoub.Rows.Count > 1)
                    {
                            wLog.WriteLine("{0};{1};{2};{3};{4};{5}",
                                LaLigne["NumFinessGeo"].ToString(), LaLigne["TypAccTj"].ToString(), LaLigne["NumRss"].ToString(),
                                LaLigne["AnDeb"].ToString(), LaLigne["DadAcc"].ToString(), LaLigne["HadAcc"].ToString());
                            // The update keys on FINESS, NumRSS and AnDeb rather than on the exit
                            // date used to find the duplicate, so it reaches every row with those
                            // three values.
                            RetBDD.recRequetePS(_connBDD, "UPDATE UM SET Doublon='1' WHERE NumFINESS='" + EchapSql(LaLigne["NumFinessGeo"].ToString())
                                + "' AND NumRSS='" + EchapSql(LaLigne["NumRss"].ToString())
                                + "' AND AnDeb='" + EchapSql(LaLigne["AnDeb"].ToString()) + "'");
                    }
                    DtUmDoub.Dispose();

                }
            DtUmDoublons.Dispose();
            wLog.WriteLine();
            wLog.WriteLine();
            wLog.Close();
            
            return;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreaTabDef(string sTableIni)
        {
            // The two ALTER statements run before the copy; INSERT ... SELECT * matches columns by
            // position, so sTableIni must have UM's columns in the same order after these changes.
            RetBDD.recRequetePS(_connBDD, XXXXRequetesSql.Alter_UM_NumFinessGeo);
            RetBDD.recRequetePS(_connBDD, XXXXRequetesSql.Alter_UM);
            RetBDD.recRequetePS(_connBDD, "INSERT INTO UM SELECT * FROM " + sTableIni);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreaDtGridEnrgt(string sMode)
        {
            DataTable dtGlobal;

            CreaTabSRC_DATAGRID();
            // "MOD" and "MAJ" each pass their rows through ModifTabDateMod; any other mode gives
            // an empty table with no columns.
            if (sMode == "MOD")
            {
                dtGlobal = ModifTabDateMod(RecupDtGridEnrgtMOD());
            }
            else
            {
                if (sMode == "MAJ")
                {
                    dtGlobal = ModifTabDateMod(RecupDtGridEnrgtMAJ());
                }
                else
                {
                    dtGlobal = new DataTable();
                }
            }
            // A NullReferenceException from RempliTabEngt is caught and ignored, so the method
            // still disposes the table and returns normally.
            try
            {
                RempliTabEngt(dtGlobal);
            }
            catch (NullReferenceException)
            { }
            dtGlobal.Dispose();

            return;
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RecupDtGridEnrgtMAJ()
        {
            DataTable dtGlobal;
            DataTable dt;
            DataTable dtAnnee;

            dtGlobal = new DataTable();
            dt = new DataTable();
            dt = RenvoiTabImport();
            if (dt == null)
            {
                // When no import table comes back and RecupTabFin returns one, UM is rebuilt from
                // TabBase through CreaTabDef and the import table is read again; otherwise
                // dtGlobal stays a new table with no columns.
                if (RecupTabFin() != null)
                {
                    CreaTabDef("TabBase");
                    if (RenvoiTabImport() != null)
                    {
                        dtGlobal = RenvoiTabImport();
                    }
                }
            }
            else
            {
                dtGlobal = dt;
                dt.Dispose();
            }

            dtAnnee = new DataTable();
            // One extra row is appended for each distinct NumFinessGeo of UM, with AnDeb built as
            // "01/01/" followed by Annee and every other field blank.
            dtAnnee = _connBDD.RecInfo("SELECT DISTINCT NumFinessGeo FROM UM", "UmFiness");

            DataRow dr;
            int nbLigne = 0;
            for (nbLigne = 0; nbLigne < dtAnnee.Rows.Count; nbLigne++)
            {
                dr = dtGlobal.NewRow();
                dr["NumFinessGeo"] = dtAnnee.Rows[nbLigne]["NumFinessGeo"].ToString();
                dr["TypAccTj"] = "";
                dr["Doublon"] = "";
                dr["DadAcc"] = "";
                dr["AnDeb"] = "01/01/" + Annee;
                dr["HadAcc"] = "";
                dtGlobal.Rows.Add(dr);
            }
            dtAnnee.Dispose();

            return dtGlobal;

        }

        /// <summary>
        /// Returns "" for null and doubles each single quote, the form that the SQL built in this
        /// class needs for values placed inside quotes.
        /// </summary>
        private static string EchapSql(string sValeur)
        {
            return sValeur == null ? "" : sValeur.Replace("'", "''");
        }
    }
}
