/*
 * Checks the UM data of the run in a fixed order and stops at the first failing check, which shows
 * a message box and returns false. The checks cover stays without an episode in Sej_Epi, UM FINESS
 * numbers unknown to the reference file, UM rows without an episode, episodes present more than
 * once, entry dates after exit dates, and geographic FINESS numbers not attached to the
 * establishment. The recap from the date check is produced whether or not that check fails. True
 * is returned only when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using ControlFiness;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        #region méthodes

        /// <summary>
        /// Méthode de test de l'exhaustivité des UM
        /// </summary>
        /// <returns></returns>
        public bool UmExhaustif(OleDbConnection oldbcCurr)
        {
            DataTable dtbObj = new DataTable();
            int nbLignesRecap = 0;
            int nbUMSansEpi = 0;
            int nbSejSansEpi = 0;
            int nbDoublons = 0;

            // A stay counts as missing its episode when EPI_ID reads as empty text, which covers
            // both an empty string and a database null, since DBNull converts to "".
            dtbObj = _connBDD.AccesTableSql(
                "SELECT Sej_Epi.EPI_ID, Sej_Epi.SEJ_NUM, Sej_Epi.EPI_NUM FROM Sej_Epi",
                "Sej_Epi");

            for (int i = 0; i < dtbObj.Rows.Count; i++)
            {
                DataRow drwCurr = dtbObj.Rows[i];
                if (drwCurr["EPI_ID"].ToString() == "")
                    nbSejSansEpi += 1;
            }
            if (nbSejSansEpi > 0)
            {
                MessageBox.Show("Exhaustivité des UMs :" + '\n' + "Nombre de lignes en anomalie : " + nbSejSansEpi + " séjour(s) sans numéro d'épisode.",
                    "Exhaustivité des UMs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtbObj.Dispose();
                dtbObj = null;
                return false;
            }
            dtbObj.Dispose();
            dtbObj = null;

            // Only rows with a FINESS and UMS_FlagUFFicti = 0 are checked; the ORDER BY only sets
            // the order in which failing numbers are listed.
            dtbObj = _connBDD.AccesTableSql(
                "SELECT EPI_ID, EPI_RUM, UM_FINESS FROM UM where UM_FINESS is not null and UMS_FlagUFFicti = 0 ORDER BY EPI_ID, UM_DATENT, UM_HEUREENT, UM_DATESORT, UM_HEURESORT",
                "UM");

            List<string> lstEpisode = new List<string>();
            for (int i = 0; i < dtbObj.Rows.Count; i++)
            {
                DataRow drwCurr = dtbObj.Rows[i];
                // IsFiness looks the number up in the geographic column of bddEtap2/FINESS.MDB; a
                // number carried by several failing rows is listed once per row.
                if (!IsFiness(drwCurr["UM_FINESS"].ToString()))
                    lstEpisode.Add(drwCurr["UM_FINESS"].ToString());
            }

            if (lstEpisode.Count > 0)
            {
                string strMessage = string.Empty;
                strMessage = "Exhaustivité des UMs :" + '\n' + "Nombre de lignes en anomalie : " + lstEpisode.Count + " FINESS d'UM invalide(s) :\r\n";
                foreach (string strCurr in lstEpisode)
                {
                    strMessage += strCurr + "\r\n";
                }

                MessageBox.Show(strMessage, "Exhaustivité des UMs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtbObj.Dispose();
                dtbObj = null;
                return false;
            }
            dtbObj.Dispose();
            dtbObj = null;

            dtbObj = _connBDD.AccesTableSql("SELECT EPI_ID FROM UM", "UM_Epi");

            for (int i = 0; i < dtbObj.Rows.Count; i++)
            {
                DataRow drwCurr = dtbObj.Rows[i];
                if (drwCurr["EPI_ID"].ToString() == "")
                    nbUMSansEpi += 1;
            }
            if (nbUMSansEpi > 0)
            {
                MessageBox.Show("Exhaustivité des UMs :" + '\n' + "Nombre de lignes en anomalie : " + nbUMSansEpi + " UM sans numéro d'épisode.",
                    "Exhaustivité des UMs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtbObj.Dispose();
                dtbObj = null;
                return false;
            }
            dtbObj.Dispose();
            dtbObj = null;

            // Each returned row is one EPI_ID present more than once, so an episode found on three
            // UM rows adds 1 to the count, not 3.
            dtbObj = _connBDD.AccesTableSql("SELECT EPI_ID , COUNT(*) as NB_LIGNES FROM UM GROUP BY EPI_ID HAVING COUNT(*) > 1", "UM_Doublons");

            for (int i = 0; i < dtbObj.Rows.Count; i++)
            {
                nbDoublons += 1;
            }
            if (nbDoublons > 0)
            {
                MessageBox.Show("Exhaustivité des UMs :" + '\n' + "Nombre de lignes en anomalie : " + nbDoublons + " épisode(s) en doublon dans les UM.",
                    "Exhaustivité des UMs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtbObj.Dispose();
                dtbObj = null;
                return false;
            }
            dtbObj.Dispose();
            dtbObj = null;

            dtbObj = _connBDD.AccesTableSql(
                "SELECT EPI_ID, UM_DATENT, UM_HEUREENT, UM_DATESORT, UM_HEURESORT FROM UM WHERE UM_DATENT > UM_DATESORT",
                "UM_Dates");
            nbLignesRecap = dtbObj.Rows.Count;

            // Recapitulatif and CreaFicRecapXml run before the count is tested, so the recap is
            // produced even when no date is inconsistent; AfficheRecap is called only when some
            // dates are.
            Recapitulatif(oldbcCurr);
            CreaFicRecapXml(dtbObj, oldbcCurr);

            if (nbLignesRecap != 0)
            {
                MessageBox.Show("Exhaustivité des UMs :" + '\n' + "Nombre d'UM à dates incohérentes : " + nbLignesRecap + " ligne(s) - voir le récapitulatif.",
                    "Exhaustivité des UMs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                AfficheRecap();
                dtbObj.Dispose();
                return false;
            }
            dtbObj.Dispose();

            dtbObj = _connBDD.AccesTableSql(
                "SELECT EPI_ID, EPI_RUM, UM_FINESS FROM UM where UM_FINESS is not null and UMS_FlagUFFicti = 0 ORDER BY EPI_ID, UM_DATENT, UM_HEUREENT, UM_DATESORT, UM_HEURESORT",
                "UM");

            var lstWarning = new List<UmFinessGeo<string, string>>();

            lstWarning.Add(new UmFinessGeo<string, string>("", ""));

            CtrlFiness.RechListFinessParCol(NomColonne.FinessJuridique, Finess);
            lstWarning.Clear();

            for (int i = 0; i < dtbObj.Rows.Count; i++)
            {
                DataRow drwCurr = dtbObj.Rows[i];
                // A row is listed when VerifFinessListe does not confirm its FINESS as a
                // geographic number of the establishment Finess; the entry keeps EPI_RUM and that
                // FINESS.
                if (!CtrlFiness.VerifFinessListe(Finess, drwCurr["UM_FINESS"].ToString(), Champ.FinessGeographique))
                    lstWarning.Add(new UmFinessGeo<string, string>(drwCurr["EPI_RUM"].ToString(), drwCurr["UM_FINESS"].ToString()));
            }

            if (lstWarning.Count > 0)
            {
                string[] tHeuDatD = null;
                string strHeuDatD = string.Empty;

                strHeuDatD = "Contrôle des FINESS géographiques :" + '\n' + "Nombre de lignes en anomalie : " + lstWarning.Count + " UM dont le FINESS géographique n'est pas rattaché à l'établissement.";
                strHeuDatD = strHeuDatD + "\r\n";

                // Each pass rebuilds strHeuDatD from its previous value plus one entry, so the
                // message gathers one "EPI_RUM - Hosp : FINESS" line per entry. The count in the
                // first line is taken before Distinct, so it may exceed the number of lines
                // listed.
                foreach (UmFinessGeo<string, string> cHeuDatCour in lstWarning.Distinct())
                {
                    tHeuDatD = new string[5];
                    tHeuDatD[0] = strHeuDatD;
                    tHeuDatD[1] = cHeuDatCour.um;
                    tHeuDatD[2] = " - Hosp : ";
                    tHeuDatD[3] = cHeuDatCour.fgeo;
                    tHeuDatD[4] = "\r\n";
                    strHeuDatD = string.Concat(tHeuDatD);
                }

                MessageBox.Show(strHeuDatD, "Heure d'Entrée > Heure de Sortie en Type D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtbObj.Dispose();
                return false;
            }

            dtbObj.Dispose();
            dtbObj = null;
            return true;
        }

        #endregion méthodes
    }
}
