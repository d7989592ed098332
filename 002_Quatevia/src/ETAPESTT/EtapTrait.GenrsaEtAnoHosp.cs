/*
 * Runs the external grouping engine on an RSS file and post-processes the anomaly and hospital
 * files it leaves behind. AppelGenrsaDll writes the engine's ini, runs the engine through
 * AppGenrsaDll, then appends any non-empty error files to the log g_FicLog and deletes them.
 * CreaAnoPmsi chains the file steps in a fixed order, and each step reads files under
 * config.RacineFicTt that the previous one wrote. TriAnoHosp finally points g_Ano at a copy in
 * REP_GENRSA, the file CreerTablesChainageMereEnfant indexes. CreerTableInfoRSS loads the RSS
 * [SUPPLEMENTS] section into TMP_RSS_INFO and flags rows whose counts disagree.
 */
namespace ETAPESTT {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Text;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using QUATEVIA.API.PP.Commun.Utils;
    using commun;
    using QUATEVIA.API.PP.UTILS.BD;
    using Configuration;

    public partial class EtapTrait {

        /// <summary>
        /// Returns false only when the engine reports failure or an exception occurs. If the ini
        /// file EcritIniGenrsa returns does not exist, nothing runs and the result is still true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean AppelGenrsaDll(String cheminFicRss, Int32 chainage) {
            StreamReader fluxEntree = null;
            StreamWriter fluxSortie = null;
            // Both error files are named after NomFicTt under RepTT; they are checked and removed
            // after each engine run.
            String fErrAno = config.RepTT + "\\" + this.NomFicTt() + "_err_rast_hosp.sspd";
            String fErrAnoFlag = config.RepTT + "\\" + this.NomFicTt() + "_err_rast_hosp_flag.sspd";

            try
            {
                // The ini must be written before the engine starts, and the engine only runs when
                // the returned ini path exists.
                if (File.Exists(this.EcritIniGenrsa(cheminFicRss, chainage)) == true)
                {
                    this.EcritGlobales(config.QUATEVIA_GENRSA);
                    // On engine failure the method returns before the error files are read, so
                    // they stay on disk.
                    if (this.AppGenrsaDll(cheminFicRss, chainage) == false) return false;

                    if (File.Exists(fErrAno))
                    {
                        fluxEntree = new StreamReader(fErrAno, Config.enc);
                        fluxSortie = new StreamWriter(g_FicLog, true, Config.enc);
                        // Only the first line is read, as an emptiness test. The reader is then
                        // closed so that TransfMessErrAnof can open the same file.
                        if (fluxEntree.ReadLine() != null)
                        {
                            fluxEntree.Close();
                            fluxSortie.WriteLine("");
                            fluxSortie.WriteLine("");
                            fluxSortie.WriteLine("## ** ATTENTION ** ##");
                            fluxSortie.WriteLine("## RSA EN ERREUR FUSIONNES DANS _err_rast_hosp.ssp ##");
                            fluxSortie.WriteLine("");
                            this.TransfMessErrAnof(fErrAno, fluxSortie);
                        }
                        fluxEntree.Close();
                        fluxSortie.Close();
                        // Deleted whether or not it held lines, so a later run never reports stale
                        // errors.
                        this.SupprFichier(fErrAno);
                    }

                    // Same handling as the previous file, with its own header line in the log.
                    if (File.Exists(fErrAnoFlag))
                    {
                        fluxEntree = new StreamReader(fErrAnoFlag, Config.enc);
                        fluxSortie = new StreamWriter(g_FicLog, true, Config.enc);
                        if (fluxEntree.ReadLine() != null)
                        {
                            fluxEntree.Close();
                            fluxSortie.WriteLine("");
                            fluxSortie.WriteLine("");
                            fluxSortie.WriteLine("## ** ATTENTION ** ##");
                            fluxSortie.WriteLine("## RSA EN ERREUR FUSIONNES DANS _err_rast_hosp_flag.ssp ##");
                            fluxSortie.WriteLine("");
                            this.TransfMessErrAnof(fErrAnoFlag, fluxSortie);
                        }
                        fluxEntree.Close();
                        fluxSortie.Close();
                        this.SupprFichier(fErrAnoFlag);
                    }
                }
                return true;
            }
            catch (System.Exception ee)
            {
                // Errors do not propagate: the message goes to AfficheLOGPP and the caller sees
                // false.
                this.AfficheLOGPP("Procedure AppelDll " + ee.getMessageComplet());
                return false;
            }
            finally
            {
                // Closes whichever stream is still open when an exception left the block midway.
                if (fluxSortie != null) fluxSortie.Close();
                if (fluxEntree != null) fluxEntree.Close();
            }
        }

        #region methodes internes

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean AppGenrsaDll(String ficEnt, Int32 chainage) {
            try
            {
                // All temporary names derive from NomFicTt and are split between RepTT and
                // REP_GENRSA.
                String nomFic = NomFicTt();
                String nomf1 = config.RacineFicTt + ".rsa";
                String nomfer = config.RepTT + "\\" + nomFic + ".err";
                String nomrast = config.RepTT + "\\" + nomFic + "_rast.tmp";
                String verif = config.RepTT + "\\" + nomFic + "_in.tmp";
                String nomras = config.REP_GENRSA + "_ras.tmp";
                String nomtra = config.REP_GENRSA + "\\" + this.NomFicTt() + ".tra";
                String nomfsup1 = config.REP_GENRSA + "\\" + this.NomFicTt() + "_sup1.tmp";
                String nomfsup2 = config.REP_GENRSA + "\\" + this.NomFicTt() + "_sup2.tmp";
                String version_moisin = config.REP_GENRSA + "\\" + this.NomFicTt() + "_moisin.tmp";
                String statut1 = config.REP_GENRSA + "\\" + this.NomFicTt() + "_in.tmp";
                String include_in = config.Etap1TraExplic;
                // ficTra is set before the call, so it holds the .tra path even when the engine
                // fails.
                this.ficTra = nomtra;

                // The result is exactly LanceGenrsa's boolean; an exception is turned into false
                // after logging.
                if (Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceGenrsa(
                    ficEnt, nomf1, nomfsup1, nomfsup2, chainage, nomfer, nomrast, config.RepExploit + "\\",
                    nomras, 1, include_in, nomtra, version_moisin, statut1, verif) == true)
                {
                    return true; // * * * * * l'appel a l'exe c est ok * * * * *
                }
                else
                    return false;
            }
            catch (System.Exception ee)
            {
                String ss;
                ss = "Procedure Appel Dll " + ee.getMessageComplet();
                this.AfficheLOGPP(ss);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreaAnoPmsi() {
            try {
                // Log and error files are reset and stamped with both step versions before any
                // step writes to them.
                InitLog(this.sLog);
                InitLog(this.sErr);
                ToucheTemoin(this.sLog, this.sVerEtap1, this.sVerEtap2);
                ToucheTemoin(this.sErr, this.sVerEtap1, this.sVerEtap2);
                // The hospital file is only derived from g_FicRss when no g_Hosp path was given.
                if (this.g_Hosp == "") {
                    this.g_Hosp = CreaFicHospPmsi(g_FicRss);
                }
                // The steps must keep this order. ControlAnoHosp writes the _err_rast_hosp.sspd
                // file that TriAnoHosp sorts, and normalisation writes the _hosp_pmsi.txt used by
                // the later sort and merge.
                this.ControlAnoHosp(config.RacineFicTt, this.sLog, this.sErr);
                this.TriAnoHosp(config.RacineFicTt, this.sLog, this.sErr);
                this.NormaliseHospPmsi(this.g_Hosp, config.RacineFicTt + "_hosp_pmsi.txt", this.sErr, this.sLog);
                this.TriHospPmsi(config.RacineFicTt, this.sLog, this.sErr);
                FusionAnopHospp(config.RacineFicTt, this.sLog, this.sErr);
            }
            catch (System.Exception e) {
                // Every failure surfaces as OException, with the method name before the full
                // message.
                throw new OException(MethodInfo.GetCurrentMethod().Name + " - " + e.getMessageComplet());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String CreaFicHospPmsi(String ficRSS) {
            StreamReader lecteur = new StreamReader(ficRSS, Config.enc);
            String ficHosp = config.RacineFicTt + "_hosp.txt";
            StreamWriter ecrivain = new StreamWriter(ficHosp, false, Config.enc);
            StringBuilder ligne = new StringBuilder();

            try {
                // At end of file ReadLine gives null and Append adds nothing, so the loop test
                // sees "" and stops. A line that SuppEspaceDeb reduces to "" also ends the copy
                // before end of file.
                ligne.Append(lecteur.ReadLine());
                while (SuppEspaceDeb(ligne.ToString()) != "") {
                    // Each output line is the concatenation of two SsCh slices of the RSS line.
                    ecrivain.WriteLine(String.Concat(SsCh(ligne.ToString(), 27, 20), SsCh(ligne.ToString(), 47, 20)));
                    // The builder is emptied so the next line is not appended to the previous one.
                    ligne.Remove(0, ligne.ToString().Length);
                    ligne.Append(lecteur.ReadLine());
                }
            }
            catch {
                // On failure both files are closed before rethrowing, so the partial _hosp.txt is
                // not left open.
                ligne.Remove(0, ligne.ToString().Length);
                lecteur.Close();
                ecrivain.Close();
                throw;
            }
            ligne.Remove(0, ligne.ToString().Length);
            lecteur.Close();
            ecrivain.Close();
            return ficHosp;
        }

        /// <summary>
        /// Cree le fichier ano couple .ssp.
        /// Tri du fichier d'anomalies generees par génrsa ds le cadre de la prise en charge du couple mere/enfant
        /// sort nom_err_rast_hosp.sspd trié fichier temporaire non utilisable en consult
        /// </summary>
        /// <param name="sPath">The s path.</param>
        /// <param name="sLog">The s log.</param>
        /// <param name="sErr">The s err.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TriAnoHosp(String sPath, String sLog, String sErr) {
            // These counters are filled by the two LanceTri calls and passed together to fEcLog.
            UInt64 a = 0, b = 0, c = 0, d = 0;

            try {
                CTrier t = new CTrier();

                this.RazFichier(sLog);
                this.RazFichier(sErr);
                // The first pass reads the unsorted anomaly file and writes the temporary
                // _ana_coup_temp.ssp that the second pass needs.
                this.CreaSspAno1(sPath + "_err_rast_hosp.sspd", sPath + "_err_rast_hosp.sspd", sPath + "_ana_coup_temp.ssp", sErr);
                this.AjouteSeparateur(sErr);
                Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + "_err_rast_hosp.sspd", out a, out b);
                // When the sort's second counter is 0, the error file gets a "no anomaly" entry
                // for this section.
                if (b == 0) {
                    this.EcritAucuneAnomalie(sErr);
                }
                // The second pass combines the sorted anomalies with the temporary file into
                // _err_rast_hosp.ssp.
                this.CreaSspAno2(sPath + "_err_rast_hosp.sspd", sPath + "_ana_coup_temp.ssp", sPath + "_err_rast_hosp.ssp", sErr);
                this.FermeSection(sErr);
                Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + "_err_rast_hosp.sspd", out c, out d);
                if (d == 0) {
                    this.EcritAucuneAnomalie(sErr);
                }
                this.fEcLog(sLog, a, b, c, d);
                // After the copy, g_Ano points to it. ControlAnoHosp has already read the earlier
                // g_Ano, so calling the steps in another order changes which file each one sees.
                this.Copie(sPath + "_err_rast_hosp.ssp", config.REP_GENRSA + "\\" + NomFicTt() + "_err_rast_hosp.sspd");
                this.g_Ano = config.REP_GENRSA + "\\" + NomFicTt() + "_err_rast_hosp.sspd";
            }
            catch (System.Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Appelle de la dll de verif de test d integrite pour les fichiers d anomalie 
        /// recherche les.
        /// </summary>
        /// <param name="sPath">The s path.</param>
        /// <param name="ficLog">The fic log.</param>
        /// <param name="ficErr">The fic err.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlAnoHosp(String sPath, String ficLog, String ficErr) {
            VerifAnoHosp ficHop = null;
            try {
                this.SRE(ficLog);
                this.SRE(ficErr);

                ficHop = new VerifAnoHosp();
                // Reads the current g_Ano and writes the checked anomalies to _err_rast_hosp.sspd,
                // using the DEFIS mode flag.
                ficHop.ControlAnoHosp(this.g_Ano, sPath + "_err_rast_hosp.sspd", ficErr, this.modeDEFIS);

                // Both error counts are widened to UInt64 to match fEcLog's signature.
                this.fEcLog(ficLog, Convert.ToUInt64(ficHop.nbErreursControleIntegrite), Convert.ToUInt64(ficHop.nbErreursLongueur));
            }
            catch (System.Exception ee) {
                throw ee;
            }
        }

        /// <summary>
        ///  Par chainage (periode d exploitation diff jan a juin)
        /// Couple(DA periode precedente--->g_hospMere : no enfant--->g_ano1er)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreerTablesChainageMereEnfant() {
            String line, numAdmin, numAdmMere, numAno;
            try {
                // Both tables are rebuilt from scratch on each call, and both are keyed by the
                // trimmed admission number.
                _CouplesNumadminNumAdmMere = new Hashtable();
                _CouplesNumadminNumAno = new Hashtable();
                using (StreamReader reader = new StreamReader(g_Ano, Config.enc)) {
                    int i = 0;
                    while ((line = reader.ReadLine()) != null) {
                        i++;
                        // The three fields are cut at fixed positions of each line of g_Ano and
                        // trimmed by SuppEspaceDeb.
                        numAdmin = SuppEspaceDeb(SsCh(line, 40, 20));
                        numAdmMere = SuppEspaceDeb(SsCh(line, 158, 20));
                        numAno = SuppEspaceDeb(SsCh(line, 23, 17));
                        // Only the first line for an admission number is kept. If two lines share
                        // key "A1", the second line's mother number and ano number are ignored.
                        if (!_CouplesNumadminNumAdmMere.ContainsKey(numAdmin)) {
                            _CouplesNumadminNumAdmMere.Add(numAdmin, numAdmMere);
                        }
                        if (!_CouplesNumadminNumAno.ContainsKey(numAdmin)) {
                            _CouplesNumadminNumAno.Add(numAdmin, numAno);
                        }
                    }
                }
            }
            catch (System.Exception e) {
                throw e;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreerTableInfoRSS(String _ficRSSent) {
            BDLib bdlib = null;
            try {
                // A non-zero return means the [SUPPLEMENTS] section could not be extracted to
                // rss_info.txt, and processing stops.
                if (Config.ReadFileSection(_ficRSSent, "[SUPPLEMENTS]", config.REP_GENRSA, config.RepBase + "rss_info.txt") != 0) {
                    throw new System.Exception("Lecture section interdit");
                }

                bdlib = new BDLib(OTraitCur.DataConnexion);
                // The table is emptied first so rows from a previous run do not mix with this
                // file's rows.
                bdlib.ExecuteNonQuery("delete from tmp_rss_info");
                bdlib.ExecuteNonQuery(config.REP_GENRSA + "ddl_ctrl_reek.txt", "TMP_RSS_INFO", 1);

                // An empty table after the load is treated as a fatal error.
                if (!bdlib.TableContientLignes("TMP_RSS_INFO")) throw new System.Exception("Lecture Supplemenst dans FichierRSS Vide (Constitution avec _PREP_ipmsiv09)");
                // A row is flagged when nb_diag, read as a number, differs from nb_diag_p. For
                // example, nb_diag "03" with nb_diag_p 2 is flagged.
                bdlib.ExecuteNonQuery("update tmp_rss_info set top_ano_integ = '1' where to_number(nb_diag) <> nb_diag_p");
                // A row is flagged when nb_acte + nb_acte_hp differs from nb_acte_p, except when
                // that sum is 999 and nb_acte_p is "000". For example, 500 + 499 against "000" is
                // not flagged, but against "001" it is.
                bdlib.ExecuteNonQuery("update tmp_rss_info set top_ano_integ = '1' where (to_number(nb_acte) + to_number(nb_acte_hp) <> nb_acte_p) AND (to_number(nb_acte) + to_number(nb_acte_hp) <> '999' OR nb_acte_p <> '000')");
            }
            catch (System.Exception ee) {
                throw ee;
            }
        }
        #endregion methodes internes
    }
}
