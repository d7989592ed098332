/*
 * Builds a summary of the medical units' completeness records and keeps the reference definition
 * table in step with them. Recapitulatif reads T_UM_EXH in start-date order and writes one row per
 * record into T_UM_EXH_RECAP. RenvoiDsRecap reads that table back, and CreaFicRecapXml writes it,
 * together with a caller's table, into the file named by FicRecapXml, so Recapitulatif has to run
 * first for the file to hold the current summary. AfficheRecap opens that file in Notepad. The
 * MajDefTab overloads take rows from a given table or from T_UM_EXH, remap the authorisation type
 * and normalise end dates through ModifTabDef, then ImportTabDef loads them into FINESS_DEF_TAB_UM
 * through a temporary pipe-separated text file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Diagnostics;

using ControlFiness;
using QUATEVIA.API.PP.UTILS.BD;

using Configuration;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        private void Recapitulatif(OleDbConnection OConnCurr)
        {
            String sDerFinAnExerSui = String.Empty, sDerFinSupEnCours = String.Empty, sSQuery;
            String sDateDeb = String.Empty, sNbrJourPres = String.Empty;
            OleDbCommand OComm;
            OleDbDataReader ODreader;
            bool nonRespect = false;

            // Both named queries run before T_UM_EXH is read, so whatever they prepare is in place
            // before the first insert.
            _connBDD.BDexecuteNonQuery("REQUETE_INIT_RECAP");
            _connBDD.BDexecuteNonQuery("REQUETE_PREPARATION_RECAP");

            // Rows with DELETED = '1' are left out, and the start-date ordering decides which
            // record counts as the previous one in the loop.
            sSQuery = "SELECT ANNEE_REF, FINESS, TYP_AUTORISATION, TYP_EXH, DATE_FIN_SEJOUR, NON_RESPECT FROM T_UM_EXH WHERE DELETED<>'1' ORDER BY DATE_DEBUT_SEJOUR ASC";

            OComm = new OleDbCommand(sSQuery, OConnCurr);

            if (OConnCurr.State == ConnectionState.Closed)
            {
                OConnCurr.Open();
            }

            ODreader = OComm.ExecuteReader();

            try
            {
                // sDateDeb holds ANNEE_REF and sNbrJourPres holds DATE_FIN_SEJOUR of the current
                // row, while sDerFinAnExerSui and sDerFinSupEnCours hold the previous row's
                // values; the two inserts differ only in their seventh value.
                while (ODreader.Read())
                {
                    sDateDeb = ODreader["ANNEE_REF"].ToString();
                    sNbrJourPres = ODreader["DATE_FIN_SEJOUR"].ToString();
                    // The third value written is "3" when this check returns true and "1"
                    // otherwise.
                    nonRespect = CtrlFiness.Controle(Finess, ODreader["FINESS"].ToString(), Champ.fi);

                    // A row whose ANNEE_REF differs from the previous row's gets Annee as an
                    // integer as its seventh value; the first row takes this branch unless its
                    // ANNEE_REF is empty. Example: ANNEE_REF values A, A, B give Annee,
                    // RenvoiJourPrec(end date of the first A), Annee.
                    if (sDerFinAnExerSui != sDateDeb)
                    {
                        _connBDD.BDexecuteNonQuery(@"INSERT INTO T_UM_EXH_RECAP VALUES ('" + DoublerApostrophes(sDateDeb)
+ "','" + DoublerApostrophes(ODreader["FINESS"].ToString())
+ "','" + (nonRespect ? "3" : "1")
+ "','" + DoublerApostrophes(ODreader["TYP_AUTORISATION"].ToString())
+ "','" + DoublerApostrophes(ODreader["TYP_EXH"].ToString())
+ "','" + DoublerApostrophes(sNbrJourPres)
+ "','" + Convert.ToInt32(Annee)
+ "','" + DoublerApostrophes(ODreader["NON_RESPECT"].ToString())
+ "')");
                    }
                    else
                    {
                        // Later rows of the same ANNEE_REF take RenvoiJourPrec of the previous
                        // row's DATE_FIN_SEJOUR instead of the year.
                        _connBDD.BDexecuteNonQuery(@"INSERT INTO T_UM_EXH_RECAP VALUES ('" + DoublerApostrophes(sDateDeb)
+ "','" + DoublerApostrophes(ODreader["FINESS"].ToString())
+ "','" + (nonRespect ? "3" : "1")
+ "','" + DoublerApostrophes(ODreader["TYP_AUTORISATION"].ToString())
+ "','" + DoublerApostrophes(ODreader["TYP_EXH"].ToString())
+ "','" + DoublerApostrophes(sNbrJourPres)
+ "','" + DoublerApostrophes(Convert.ToString(RenvoiJourPrec(sDerFinSupEnCours)))
+ "','" + DoublerApostrophes(ODreader["NON_RESPECT"].ToString())
+ "')");
                    }

                    // Saved after the insert so the next row is compared with this one.
                    sDerFinAnExerSui = sDateDeb;
                    sDerFinSupEnCours = sNbrJourPres;
                }

            }
            catch
            {
                // Any failure in the loop, including a failing insert or a non-numeric Annee,
                // surfaces as this one message without the inner exception.
                throw new Exception("Erreur lors de la récupération des exhaustivités (pour le récapitulatif finessXml)");
            }
            finally
            {
                ODreader.Close();
                OComm.Dispose();
                // The connection is closed even if the caller passed it in open, so the caller has
                // to reopen it before using it again.
                OConnCurr.Close();
            }
        }

        private static string DoublerApostrophes(string sValeur)
        {
            // Example: "l'UM" becomes "l''UM", so it stays inside its SQL literal; null becomes an
            // empty string.
            return sValeur == null ? String.Empty : sValeur.Replace("'", "''");
        }

        private void CreaFicRecapXml(DataTable dtUMExh, OleDbConnection oledbCurr)
        {
            StreamWriter sw;
            FileInfo fi;

            fi = new FileInfo(FicRecapXml);
            // Any existing file is overwritten, and new UTF8Encoding() writes no byte order mark.
            sw = new StreamWriter(fi.FullName, false, new UTF8Encoding());

            sw.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8""?>");
            sw.WriteLine(@"<?xml-stylesheet type=""text/xsl"" href=""recap.xsl""?>");
            // Both datasets' XML go under a single TRANSMISSION root, with the summary first;
            // GetXml adds no XML declaration of its own.
            sw.Write("<TRANSMISSION>");
            sw.Write(RenvoiDsRecap(oledbCurr, "RECAP LIGNES ANALYSE").GetXml());
            // dtUMExh must belong to a DataSet, otherwise its DataSet property is null and this
            // call throws.
            sw.Write(dtUMExh.DataSet.GetXml());
            sw.Write("</TRANSMISSION>");
            sw.Close();
        }

        private DataSet RenvoiDsRecap(OleDbConnection oledbcCurr, string sNomTable)
        {
            OleDbDataAdapter oleRecap;
            DataSet ds;

            // Ordering by level and then by date keeps the rows of each level together in the XML.
            oleRecap = new OleDbDataAdapter("SELECT NIVEAU_RECAP, DATE_DEBUT_SEJOUR, NBJ_PRES FROM T_UM_EXH_RECAP ORDER BY NIVEAU_RECAP, DATE_DEBUT_SEJOUR", oledbcCurr);
            // The DataSet name "RecapXml" becomes the root element produced by GetXml, and
            // sNomTable names each row element.
            ds = new DataSet("RecapXml");

            try
            {
                // Fill opens the connection itself when it is closed and leaves it in the state it
                // found it.
                oleRecap.Fill(ds, sNomTable);
            }
            finally
            {
                oleRecap.Dispose();
            }
            return ds;
        }

        public void AfficheRecap()
        {
            FileInfo fi;
            Process psEtatSS;

            fi = new FileInfo(FicRecapXml);
            // With no file there is nothing to show, so the method returns without any message.
            if (!fi.Exists)
            {
                return;
            }

            psEtatSS = System.Diagnostics.Process.Start("notepad.exe", fi.FullName);
            // The calling thread blocks until Notepad is closed.
            psEtatSS.WaitForExit();
        }

        //***************************************************************************
        //***************************************************************************
        //***************************************************************************
        public void MajDefTab(DataTable dtEntree)
        {

            DataTable dtSortie = new DataTable(); //dataTable intermediaire
            // ModifTabDef edits rows in place, so working on a copy leaves the caller's table
            // unchanged.
            dtSortie = dtEntree.Copy();
            dtSortie = ModifTabDef(dtSortie);

            ImportTabDef(dtSortie);
        }

        //***************************************************************************
        //***************************************************************************
        // Methode de mj de la table de defintion cote SQL general et non sur un subset
        //***************************************************************************
        //***************************************************************************
        public void MajDefTab()
        {
            OleDbDataAdapter oleDTUM_EXH = null;
            OleDbConnection oleDOConnUMEXH = null;
            DataTable dtUMGrid;

            try
            {
                oleDOConnUMEXH = new OleDbConnection(DataConnexion);
                oleDOConnUMEXH.Open();
                oleDTUM_EXH = CreaOleDatagrid(oleDOConnUMEXH);

                dtUMGrid = new DataTable("T_UM_EXH");
                // The table is filled with every row that the select command of the
                // CreaOleDatagrid adapter returns.
                oleDTUM_EXH.Fill(dtUMGrid);

                dtUMGrid = ModifTabDef(dtUMGrid);

                ImportTabDef(dtUMGrid);
            }
            finally
            {
                // The connection is closed only if it exists and is open, which covers a failure
                // inside the constructor or inside Open.
                if (oleDOConnUMEXH != null && oleDOConnUMEXH.State == ConnectionState.Open)
                {
                    oleDOConnUMEXH.Close();
                }
            }

        }

        //***************************************************************************
        //***************************************************************************
        // Correspondance avec la table de reference : le type d'autorisation est
        // remplace par celui de la table de reference, puis la date de fin de
        // sejour est remise sur 8 caracteres.
        //***************************************************************************
        //***************************************************************************
        public DataTable ModifTabDef(DataTable dtEntree)
        {
            DataTable dtResultat = new DataTable();

            // Authorisation types are replaced first and the dates normalised second; each step
            // edits and returns the same table.
            dtResultat = ModifTabDefLib(dtEntree, "TYP_AUTORISATION");

            return ModifTabDefDate(dtResultat, "DATE_FIN_SEJOUR");
        }

        //***************************************************************************
        //***************************************************************************
        public DataTable ModifTabDefDate(DataTable dtEntree, string sNomChampDate)
        {
            int iCptLigne;
            DataRow dr;

            for (iCptLigne = 0; iCptLigne < dtEntree.Rows.Count; iCptLigne++)
            {
                dr = dtEntree.Rows[iCptLigne];

                // Each value is trimmed before RenvoiDate8 converts it, and the result overwrites
                // the column in place.
                dr[sNomChampDate] = RenvoiDate8(dr[sNomChampDate].ToString().Trim());
            }

            return dtEntree;


        }

        //***************************************************************************
        //***************************************************************************
        // Methode réutilisable pour la mise a jour d'une variable a partir de la
        // table de reference
        //***************************************************************************
        //***************************************************************************
        public DataTable ModifTabDefLib(DataTable dtEntree, string sNomChampTypAutorisation)
        {
            DataTable dtRef = new DataTable();
            DataRow drSej, drRef;
            int iCptLigneRef;              // Compteur de ligne de la table de reference
            int iCptLigneSej;

            // The reference table is loaded once per call and disposed after all rows are
            // processed.
            dtRef = RenvoiTabRef();

            for (iCptLigneSej = 0; iCptLigneSej < dtEntree.Rows.Count; iCptLigneSej++)
            {
                drSej = dtEntree.Rows[iCptLigneSej];

                // Every reference row is checked with no early exit, so later matches see values
                // already replaced. Example: reference rows X→Y and then Y→Z turn X into Z.
                for (iCptLigneRef = 0; iCptLigneRef < dtRef.Rows.Count; iCptLigneRef++)
                {
                    drRef = dtRef.Rows[iCptLigneRef];

                    // The reference side is always read from TYP_AUTORISATION, whatever column
                    // name is passed in; only the target column varies. Rows with no match keep
                    // their value.
                    if (drSej[sNomChampTypAutorisation].ToString().Trim() == drRef["TYP_AUTORISATION"].ToString().Trim())
                    {
                        drSej[sNomChampTypAutorisation] = drRef["TYP_AUT"].ToString().Trim();
                    }
                }
            }

            dtRef.Dispose();

            return dtEntree;
        }

        //***************************************************************************
        //***************************************************************************
        //***************************************************************************
        public int LignesNonRemplies(DataTable dtEntree)
        {
            int iCptLigneEntree, iCompter = 0;


            for (iCptLigneEntree = 0; iCptLigneEntree < dtEntree.Rows.Count; iCptLigneEntree++)
            {    // pour chaque ligne d'entree
                // Example: TYP_EXH "" with "00A" is counted, but "01A" is not. Because &&
                // short-circuits, Substring only runs when TYP_EXH is empty, and it throws if
                // TYP_AUTORISATION then has fewer than two characters.
                if (dtEntree.Rows[iCptLigneEntree]["TYP_EXH"].ToString() == "" && dtEntree.Rows[iCptLigneEntree]["TYP_AUTORISATION"].ToString().Substring(0, 2) == "00")
                {
                    iCompter += 1;
                }
            }
            return iCompter;
        }

        public void ImportTabDef(DataTable dtEntree)
        {
            string sFicEnt;
            FileInfo fiEnt;

            // The text file only lives during this call: it is written, imported, then deleted.
            sFicEnt = Path.Combine(Configuration.PathXMLUnit, "tab_ref_finessXml.txt");
            fiEnt = new FileInfo(sFicEnt);

            CreaFicCvsDef(dtEntree, sFicEnt);
            // The pipe-separated lines written by CreaFicCvsDef are loaded into FINESS_DEF_TAB_UM.
            _connBDD.BDimportTextFile(fiEnt.FullName, "FINESS_DEF_TAB_UM", iACCESS);
            // The file is deleted only after the import returns, so it stays on disk if the import
            // throws.
            fiEnt.Delete();
        }

        public void CreaFicCvsDef(DataTable dtEntree, string sFicEntree)
        {
            int iCptLigne;
            StreamWriter sw;
            FileInfo fi;
            DataRow dr;

            sw = new StreamWriter(sFicEntree, false, new UTF8Encoding());
            fi = new FileInfo(sFicEntree);

            for (iCptLigne = 0; iCptLigne < dtEntree.Rows.Count; iCptLigne++)
            {
                dr = dtEntree.Rows[iCptLigne];
                // Each row becomes one line of six fields in a fixed order, for example
                // "A|B|C|D|E|F" for ANNEE_REF through NON_RESPECT.
                sw.WriteLine(dr["ANNEE_REF"].ToString() + "|" +
                    dr["FINESS"].ToString() + "|" +
                    dr["TYP_AUTORISATION"].ToString() + "|" +
                    dr["TYP_EXH"].ToString() + "|" +
                    dr["DATE_FIN_SEJOUR"].ToString() + "|" +
                    dr["NON_RESPECT"].ToString());
            }

            //'Pour la description fichier
            CreaFicUmDefSchema("<DESCRIPTION-FICHIER " + fi.Name + @"><LONGUEUR-FICHIER LONGUEUR=""");

            // Closing flushes the writer, so the file content is complete only after this line.
            sw.Close();
        }

    }

}
