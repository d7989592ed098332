/*
 * Builds the UM export in the partial ROR export directory. CreaFicExpUm reads table A1_UM ordered
 * by no_rsa, converts typ_aut and date_eff, and writes each row as a fixed-width record to
 * A1_UM.UM, registering that path in UmDef.ini. It writes the same record to A1_UM.ORI, but with
 * the finess as read. CreaSignFicUm and VerifSignFicUm pass A1_UM.UM and A1_UM.DEF to FilePaths
 * helpers, so they belong after CreaFicExpUm has closed the file. ValidDate bounds a date's year
 * by a period taken from the names NomFicTt reads back from UmDef.ini, and the other helpers
 * append a schema block, drop working tables and convert date strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        /// <summary>
        /// Création du fichier de schéma du fichier UM
        /// </summary>
        public void CreaFicUmDefSchema(string sNomFicSchema)
        {
            // Append mode: each call adds the schema name and another migration block after the
            // file's earlier contents.
            StreamWriter f = new StreamWriter(Configuration.RepPartielExpROR + @"\PJA_NI.txt", true, FilePaths.DetectFileEncoding());
            f.WriteLine(sNomFicSchema);
            f.WriteLine("<migration>");
            f.WriteLine("<expediteur>");
            f.WriteLine("<categorie>1</categorie>");
            f.WriteLine("<qualite>2</qualite>");
            f.WriteLine("</expediteur>");
            f.WriteLine("<destinataire>");
            f.WriteLine("<categorie>4</categorie>");
            f.WriteLine("<qualite>2</qualite>");
            f.WriteLine("</destinataire>");
            f.WriteLine("</migration>");
            f.Close();
        }

        /// <summary>
        /// Ajout d'une entrée dans le fichier des définitions
        /// </summary>
        public void AjoutIni(string sSection, string sFicUM)
        {
            Ini.IniFile f = new Ini.IniFile(Configuration.RepPartielExpROR + @"\UmDef.ini");
            // Stores the path under key sSection in section definitions; NomFicTt reads section
            // fichiers, not this one.
            f.IniWriteValue("definitions", sSection, sFicUM);
        }
        /// <summary>
        /// Création des fichiers UM d'expédition
        /// </summary>
        public void CreaFicExpUm()
        {
            DataTable f = new DataTable();
            // 28 is the record width when every field fits its pad: 4 no_um + 9 finess + 3 typ_aut
            // + 8 date_eff + 3 nb_lits + 1 mode_hosp.
            string sLigneVide = new string(' ', 28);
            StringBuilder sb = new StringBuilder(sLigneVide);
            string fichierUm = Configuration.RepPartielExpROR + @"\A1_UM.UM";
            string fichierUmOrigine = Configuration.RepPartielExpROR + @"\A1_UM.ORI";
            // Both outputs are opened with append false, so each run replaces the previous
            // A1_UM.UM and A1_UM.ORI.
            StreamWriter stReWR = new StreamWriter(fichierUm, false, FilePaths.DetectFileEncoding());
            StreamWriter stReWROrigine = new StreamWriter(fichierUmOrigine, false, FilePaths.DetectFileEncoding());

            AjoutIni("A1_UM", fichierUm);

            // typ_aut and date_eff are rewritten by ModifTabDefLib and ModifTabDefDate before
            // formatting.
            f = ModifTabDefDatagridV1020(_connBDD.RenvoyerDataset("SELECT * FROM A1_UM order by no_rsa", "TabA1UM"));

            string sFiness = string.Empty;
            string sFinessOrigine = string.Empty;
            for (int i = 0; i < f.Rows.Count; i++)
            {
                // A failing row is logged and the loop continues with the next row.
                try
                {
                    sb.Remove(0, sb.Length);
                    // PadRight only widens, so a value longer than its width is written whole and
                    // shifts later fields.
                    sb.Append(f.Rows[i]["no_um"].ToString().PadRight(4, ' '));
                    sFiness = f.Rows[i]["finess"].ToString().PadRight(9, ' ');
                    // Keeps the finess as read, for the A1_UM.ORI record.
                    sFinessOrigine = sFiness;
                    if (!CtrlFiness.VerifFiness(Finess, sFiness, ControlFiness.Champ.Finess))
                    {
                        // A finess rejected by VerifFiness gets its third character replaced by
                        // '0', e.g. "131234567" becomes "130234567".
                        sFiness = sFiness.Remove(2, 1);
                        sFiness = sFiness.Insert(2, "0");
                    }
                    sb.Append(sFiness);
                    // A typ_aut starting with "00" leaves the field blank; one shorter than two
                    // characters throws here and the row is logged.
                    if (f.Rows[i]["typ_aut"].ToString().Substring(0, 2) != "00")
                    {
                        sb.Append(f.Rows[i]["typ_aut"].ToString().PadRight(3, ' '));
                    }
                    else
                    {
                        sb.Append("".PadRight(3, ' '));
                    }
                    sb.Append(f.Rows[i]["date_eff"].ToString().PadRight(8, ' '));
                    if (f.Rows[i]["nb_lits"].ToString().Trim() != "")
                    {
                        // Bed counts are zero-filled on the left, e.g. "25" becomes "025"; a blank
                        // value gives three spaces.
                        sb.Append(f.Rows[i]["nb_lits"].ToString().PadLeft(3, '0'));
                    }
                    else
                    {
                        sb.Append("".PadRight(3, ' '));
                    }
                    // An empty mode_hosp becomes one space, keeping the last position filled.
                    sb.Append(f.Rows[i]["mode_hosp"].ToString().PadLeft(1, ' '));
                    stReWR.WriteLine(sb.ToString());
                    // Replaces the nine characters after the four-character no_um field with the
                    // original finess, so the files differ only where the finess was altered.
                    stReWROrigine.WriteLine(sb.ToString().Remove(4, 9).Insert(4, sFinessOrigine));
                }
                catch (Exception ex)
                {
                    FicLog.AddError(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            sb.Remove(0, sb.Length);
            f.Dispose();
            stReWR.Close();
            stReWROrigine.Close();
        }

        /// <summary>
        /// TabDef in Datagrid
        /// </summary>
        public DataTable ModifTabDefDatagrid(DataTable dtEntree)
        {
            // Variables 
            DataTable dtRetour = new DataTable();
            // Each conversion works on the previous one's result: typ_aut, then date_eff, then
            // date_fin.
            dtRetour = ModifTabDefLib(dtEntree, "typ_aut");
            dtRetour = ModifTabDefDate(dtRetour, "date_eff");
            return ModifTabDefDate(dtRetour, "date_fin");
        }
        public DataTable ModifTabDefDatagridV1020(DataTable dtEntree)
        {
            // Variables 
            DataTable dtRetour = new DataTable();
            // Same as ModifTabDefDatagrid without the date_fin step; this is the variant
            // CreaFicExpUm uses.
            dtRetour = ModifTabDefLib(dtEntree, "typ_aut");
            return ModifTabDefDate(dtRetour, "date_eff");
        }
        /// <summary>
        /// Création de la signalétique du fichier Um
        /// </summary>
        public void CreaSignFicUm()
        {
            string fichierDef = Configuration.RepPartielExpROR + @"\A1_UM.DEF";
            string fichierUm = Configuration.RepPartielExpROR + @"\A1_UM.UM";
            // VerifSignFicUm uses the same pair of paths, so A1_UM.UM must not change between the
            // two calls.
            FilePaths.FichierSignature(fichierUm, fichierDef);
        }
        /// <summary>
        /// Vérification de la signalétique du fichier UM
        /// </summary>
        /// <returns></returns>
        public bool VerifSignFicUm()
        {
            string fichierDef = Configuration.RepPartielExpROR + @"\A1_UM.DEF";
            string fichierUm = Configuration.RepPartielExpROR + @"\A1_UM.UM";
            return FilePaths.VerifSignatureFichier(fichierUm, fichierDef);
        }
        ///<summary>Suppression des tables temporaires</summary>
        public void SupprTabTemp()
        {
            // The VERIF_ tables are dropped before the A1_ tables; nothing here catches a failed
            // DROP.
            _connBDD.Execute("DROP TABLE VERIF_A1_RSA");
            _connBDD.Execute("DROP TABLE VERIF_A1_RSAPm");
            _connBDD.Execute("DROP TABLE VERIF_A1_UM");
            _connBDD.Execute("DROP TABLE A1_RSA");
            _connBDD.Execute("DROP TABLE A1_RSAPm");
            _connBDD.Execute("DROP TABLE A1_UM");
        }
        /// <summary>
        /// Soit RSA.FIN soit RSA.FIN + RSA.FIN.PMSI soit RSA.FIN + RSA.FIN.PMSI + RSA.FIN.GEN
        /// </summary>
        /// <returns></returns>
        public string NomFicTt()
        {
            Ini.IniFile f = new Ini.IniFile(Configuration.RepPartielExpROR + @"\UmDef.ini");
            string sFichierDefinitions = f.IniReadValue("fichiers", "fichierdefinitions");
            string sDelimitation = f.IniReadValue("fichiers", "fichierdelimitation");
            string sDefinitions = f.IniReadValue("fichiers", "definitions");
            // Joins fichierdefinitions, definitions and fichierdelimitation with '+', e.g. "A",
            // "B", "C" give "A+B+C"; both '+' appear even when values are empty.
            string[] sNom = { sFichierDefinitions,
                            "+",
                            sDefinitions,
                            "+",
                            sDelimitation };
            return string.Concat(sNom);

        }

        /// <summary>
        /// Renvoie un booleen en fonction de la date passée en paramètre
        /// </summary>
        /// <param name="sDateDonnee"></param>
        /// <returns></returns>
        public Boolean IsDateCorrect(string sDateDonnee)
        {
            Boolean bRetour = false;
            try
            {
                // Only ddMMyyyy text is tried, with day at 0-1, month at 2-3 and year at 4-7.
                if (sDateDonnee.Length == 8)
                {
                    // Building the DateTime rejects impossible dates: "29022019" throws and gives
                    // false, "29022020" gives true; null or non-numeric input also ends in false.
                    new DateTime(Convert.ToInt32(sDateDonnee.Substring(4, 4)), Convert.ToInt32(sDateDonnee.Substring(2, 2)), Convert.ToInt32(sDateDonnee.Substring(0, 2)));
                    bRetour = true;
                }
            }
            catch { }
            return bRetour;
        }

        /// <summary>
        /// Renvoie true si la date est correcte et si son année ne dépasse pas celle de la période
        /// </summary>
        /// <param name="sDate">date à vérifier</param>
        public Boolean ValidDate(string sDate)
        {
            // The period year is the text between the first and second '.' of NomFicTt's result;
            // it is parsed before the date check, so a non-numeric segment throws even for a bad
            // date.
            string[] tDatePeriode = NomFicTt().Split('.');
            int iDatePeriode = Convert.ToInt32(tDatePeriode[1]);
            if (!IsDateCorrect(sDate))
            {
                // Only a malformed date is logged; a year past the period returns false without a
                // log entry.
                FicLog.AddError("Date incorrecte", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                // Only the year counts: with period 2019, "31122019" passes and "01012020" fails.
                if(Convert.ToInt32(sDate.Substring(4,4)) > iDatePeriode)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Méthode permettant de retourner la date au format 8 positions (ddMMyyyy)
        /// </summary>
        /// <returns>La date au format 8 positions</returns>
        public string RenvoiDate8(string sDateDonnee10)
        {
            string[] tDate;
            string sSep = @"/";
            char[] cSep = sSep.ToCharArray();
            DateTime dDate;
            string sRetour = string.Empty;
            int iJour = 0;

            try
            {
                // Needs exactly ten characters, e.g. "05/03/2021" gives "05032021", while
                // "5/3/2021" gives an empty string.
                if (sDateDonnee10.Length == 10)
                {
                    tDate = sDateDonnee10.Split(cSep);
                    // Fewer than three parts or an impossible date throws, and the catch leaves
                    // the empty result.
                    dDate = new DateTime(Convert.ToInt32(tDate[2]), Convert.ToInt32(tDate[1]), Convert.ToInt32(tDate[0]));
                    iJour = dDate.Day;
                    sRetour = iJour.ToString("00") + dDate.Month.ToString("00") + dDate.Year.ToString("0000");
                }
            }
            catch { }
            return sRetour;
        }
        /// <summary>
        /// Renvoie le jour précédent au format JJ-MM-AAAA
        /// </summary>
        /// <param name="sDate10"></param>
        /// <returns></returns>
        private string RenvoiJourPrec(string sDate10)
        {
            // Converts dd/MM/yyyy to ddMMyyyy with RenvoiDate8, then hands it to RenvoiDateTime.
            DateTime date = RenvoiDateTime(RenvoiDate8(sDate10));
            // Subtracting a day rolls month and year back, e.g. 01/03/2020 gives 29-02-2020, with
            // '-' instead of the input's '/'.
            date = date.AddDays(-1);
            string[] s = { date.Day.ToString("00"), "-", date.Month.ToString("00"), "-", date.Year.ToString("0000") };
            return String.Concat(s);
        }
    }
}
