/*
 * Runs the form's main processing in two stages and then exports the result. The first stage takes
 * an RSS file, either extracted from an archive or picked by the user, and purges it through
 * EtapTrait. It then integrates it through TraitUM and keeps both objects in the form's
 * EtapeTraitement and TraitementUM fields. The second stage feeds those kept objects to the
 * summary step. The bValidUm and bLancementValExport flags carry state between runs: the first
 * lets a later call skip straight to the summary, and the second must be true before either export
 * handler will run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Genrsa;
using static Quatevia.Pmsi.Genrsa.Cst;
using commun;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {
        // ****************************************************************************
        // ------------------------------ Évènements ----------------------------------
        // ****************************************************************************

        //Traitement de la procédure GENRSA
        private void TraitementGenrsa()
        {
            // Set only after the summary step completes; the finally block reads it to decide
            // whether to open the log files.
            bool bProcessusRecapOK = false;
            string sFichierEpur = String.Empty;
            long lNumGHM = 0;
            string sFichierGrpS = String.Empty;
            // Cleared at every start so that a failed run blocks both export buttons until a
            // summary completes again.
            bLancementValExport = false;
            try
            {
                // When a previous call already produced a valid UM, the whole import and
                // integration stage is skipped and control goes straight to the summary step.
                if (!bValidUm)
                {
                    // Vérification des champs du formulaire
                    if (OGstTt.ImportArchive || OGstTt.ImportFichiers)
                    {
                        string sNomLongFicRSSIn = string.Empty;
                        string sFicIUM = string.Empty;

                        // An empty or non-existent path stops the run here; the catch block turns
                        // the exception into a message box.
                        if (ztPathRss.Text.Trim() == string.Empty || !File.Exists(ztPathRss.Text.Trim()))
                        {
                            if (OGstTt.ImportArchive) throw new System.IO.FileNotFoundException("Vous n'avez pas spécifié de fichier RSS à importer.");
                            else throw new System.IO.FileNotFoundException("Vous n'avez pas spécifié de fichier compris ou à recalculer.");
                        }

                        if (OGstTt.ImportArchive)
                        {
                            // An extraction kept from an earlier call is reused. Otherwise every
                            // file directly inside the unzip folder is deleted before extracting,
                            // but subfolders are left in place.
                            if (zipdefis== null)
                            {
                                if (Directory.Exists(ConfigTraitement.getParam(Appli.unzipfolder)))
                                {
                                    string[] file = Directory.GetFiles(ConfigTraitement.getParam(Appli.unzipfolder));
                                    foreach (string elem in file)
                                    {
                                        File.Delete(elem);
                                    }
                                }
                                zipdefis = new ExtractionDEFIS(ztPathRss.Text.Trim(), ConfigTraitement.getParam(Appli.unzipfolder));
                                zipdefis.Decompresser();
                            }

                            sNomLongFicRSSIn = zipdefis.FicEntree;
                            sFicIUM = zipdefis.FicIUM;

                            // A period of 0 selects the last entry of the combo; any other value n
                            // selects index n-1, so a period of 3 selects index 2. A period that
                            // cannot be converted throws and ends in the catch block.
                            int iPeriode = Convert.ToInt32(zipdefis.Periode);
                            if (iPeriode == 0)
                                comboPeriode.SelectedIndex = comboPeriode.Items.Count - 1;
                            else
                                comboPeriode.SelectedIndex = iPeriode - 1;

                            // The leave handler is invoked directly with null arguments because
                            // setting SelectedIndex from code does not raise Leave.
                            comboPeriode_Leave(null, null);

                        }
                        else
                        {
                            sNomLongFicRSSIn = ztPathRss.Text.Trim();
                            sFicIUM = tbFicUMImport.Text.Trim();
                        }



                        // The period parameters must be loaded before any processing object is
                        // built; if they cannot be, the run stops with an exception.
                        if (!RechParamPeriode())
                        {
                            throw new OException("Impossible de récupérer les paramètres nécessaires au fonctionnement pour l'année " + Environment.NewLine);
                        }

                        // Leftovers of the previous run are cleaned before the new UM and step
                        // objects are created.
                        NettoyerTraitementPrecedent();

                        ETAPESTT.TraitUM eTraitementUM = new ETAPESTT.TraitUM();
                        ETAPESTT.EtapTrait eEtapeTraitement = new ETAPESTT.EtapTrait();
                        eTraitementUM.Config = ConfigTraitement;
                        eEtapeTraitement.Config = ConfigTraitement;
                        eEtapeTraitement.FichierRSS = sNomLongFicRSSIn;

                        // NomFicTt() must return at least three dot-separated parts, or the
                        // indexing below throws. For "A.B.C", Groupe is "A", Annee is "B" and
                        // Version is "C".
                        string[] sGrpSAnnee = NomFicTt().Split('.');
                        eTraitementUM.Groupe = sGrpSAnnee[0];
                        eTraitementUM.Annee = sGrpSAnnee[1];
                        eTraitementUM.Version = sGrpSAnnee[2];
                        eTraitementUM.Initialiser();

                        progressBar1.Show();
                        lblMessage.Show();
                        // Pumps pending window messages so the progress bar and label are painted
                        // before the long, blocking work starts.
                        Application.DoEvents();

                        CopieFichierspourAffichageResultatUM();
                        sbEtape.Text = "Epuration du fichier en cours ...";

                        eTraitementUM.FichierRSS = sNomLongFicRSSIn;

                        // Epuration du fichier

                        lNumGHM = eEtapeTraitement.CreaFicEpur(sNomLongFicRSSIn, out sFichierEpur, Constante.Abv_Epur);

                        // Copies the purge step's blocked flag into the shared OGstTt state, which
                        // the summary stage checks before going on.
                        if (eEtapeTraitement.TraitementBloque == true)
                        {
                            OGstTt.TraitementBloque = true;
                        }
                        else
                        {
                            OGstTt.TraitementBloque = false;
                        }

                        // The purged count is the line difference between the input and the purged
                        // file. An input of 1000 lines purged down to 980 gives 20.
                        eTraitementUM.NbRssEpures = Outils.NbLignes(eTraitementUM.FichierRSS) - Outils.NbLignes(sFichierEpur);

                        // The run stops only when the purged file is missing and the step returned
                        // -1. In every other case the purged file replaces the input for display.
                        if (!File.Exists(sFichierEpur) && lNumGHM == -1)
                            throw new OException("Le fichier RSS saisi n'a pas pu être épuré car il n'a pas été préparé pour une réintégration par la gestion multi-version\r\nVoir la procédure à suivre dans le fichier d'aide." + Environment.NewLine);
                        else
                            //pour affichage des résultats
                            eEtapeTraitement.FichierRSS = sFichierEpur;

                        eTraitementUM.FinEpuration();
                        sbEtape.Text = "Traitement UM en cours...";

                        string sFichierRsscUm = string.Empty;
                        // The UM file branch runs only when a UM file was supplied; with an empty
                        // path, only the main RSS messages are generated.
                        if (sFicIUM != "")
                        {
                            eTraitementUM.FichierUM = sFicIUM;

                            // Epuration du fichier
                            lNumGHM = eEtapeTraitement.CreaFicEpur(sFicIUM, out sFichierRsscUm, Constante.Abv_UM);
                            // Checks the transfer version against the RSS version reported by the
                            // purge just done, so it must follow CreaFicEpur.
                            eTraitementUM.ControlerVersion(ConfigTraitement.VersionObjetTransfert, eEtapeTraitement.Version_RSS);

                            if (!File.Exists(sFichierRsscUm) && lNumGHM == -1)
                                throw new OException("Le fichier RSSC saisi n'a pas pu être épuré car il n'a pas été préparé pour une réintégration par la gestion multi-version\r\nVoir la procédure à suivre dans le fichier d'aide." + Environment.NewLine);
                            else
                                sFichierGrpS = sFichierRsscUm;

                            // Messages are generated in two calls: this one passes the purged UM
                            // file, and the later one passes the name of the purged RSS file.
                            if (!eTraitementUM.GenererMessages("", sFichierGrpS))
                                throw new OException("Problème lors de la génération des messages....");

                            // A true result adds a message and writes a log entry; a false result
                            // stops the run with an exception.
                            if (eTraitementUM.VerifierClassification(ConfigTraitement.VersionObjetTransfert, eEtapeTraitement.Version_RSS))
                            {
                                eTraitementUM.AjouterMessage("Impossible de fournir la Classification PMSI lors de l'intégration nationale des UM");
                                eEtapeTraitement.EcrireLog("", 0);
                            }
                            else
                                throw new OException("Impossible de récupérer les paramètres nécessaires au fonctionnement pour l'année ");
                        }

                        // Only the file name, without its directory, is passed to GenererMessages
                        // below.
                        System.IO.FileInfo fiFichieEpur = new System.IO.FileInfo(sFichierEpur);

                        if (!eTraitementUM.GenererMessages(fiFichieEpur.Name, ""))
                            throw new OException("Problème lors de la génération des messages....");

                        // The window title is refreshed with the parameters returned by
                        // RecupParam.
                        this.Text = RecupParam();

                        sbEtape.Text = "Intégration des données en cours ...";

                        // Intégration des données

                        eTraitementUM.Integrer();
                        eTraitementUM.MessageEchec = "intégration impossible";

                        // On a failed integration bValidUm stays false, so the summary condition
                        // below fails and a warning box is shown instead.
                        if (eTraitementUM.IntegrationOK)
                        {
                            // Préparation des données pour la levée de confidentialisation
                            eTraitementUM.PreparerLeveeConfidentialite();

                            // Affectation des variables pour l'export
                            EtapeTraitement = eEtapeTraitement;

                            // The local objects are kept in form fields so that later calls to
                            // this method and to the export handlers can reach them.
                            TraitementUM = eTraitementUM;

                            // Results are computed before they are saved; ResultatValide, read
                            // just below, gates the summary step.
                            TraitementUM.CalculerResultats();
                            TraitementUM.EnregistrerResultats();

                            // Passage indicateur - Création d'une UM valide
                            bValidUm = true;

                            sbEtape.Text = "Intégration des données terminée.";
                        }

                    }
                }

                // Processus récapitulatif
                if (bValidUm && TraitementUM.ResultatValide)
                {
                    // When processing is blocked, a warning is shown and the method returns early;
                    // the finally block still restores the cursor.
                    if (OGstTt.TraitementBloque)
                    {
                        string message = "Votre poste est actuellement utilisé par une autre application de traitement d'informations médicales. Le traitement ne peut pas s'achever.";
                        string sTitreMessage = "Attention !";
                        MessageBox.Show(message, sTitreMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Création d'un répertoire temporaire pour stocker les résultats du processus récapitulatif
                    ConfigTraitement.CreaRepWorkingTemporaire();

                    // A return value of -1 leaves bValidUm true and bLancementValExport false, so
                    // no export is possible and the next call retries only the summary.
                    int recap = VerifPresenceFichierMinimum(ztPathRss.Text, ztPathAno.Text, ztPathHosp.Text);

                    if (recap == -1)
                    {
                        sbEtape.Text = "Attention : Le processus récapitulatif n'a pas abouti à une intégration nationale !!";
                    }
                    else
                    {
                        // The same dot-separated name as in the first stage is split again to pass
                        // group, year and version to the summary.
                        string sNomLongFicRSSIn = NomFicTt();
                        string[] sGrpSAnnee = sNomLongFicRSSIn.Split('.');

                        sbEtape.Text = "Intégration des données en cours ...";

                        this.Cursor = Cursors.WaitCursor;

                        // The engine reports its steps on the window's progress bar and label.
                        Suivi.ProgressBarMainForm = progressBar1;
                        // The engine is wired to this window's progress bar and label, and Init is
                        // called before TraitementRecap uses them.
                        Suivi.MsgLabel = lblMessage;
                        Suivi.Init();

                        // Exportation des données : traitement des différentes étapes du processus récapitulatif

                        EtapeTraitement.TraitementUM = TraitementUM;
                        // The step object receives the UM object and its original RSS file, so the
                        // summary works on the integration result of the first stage.
                        EtapeTraitement.FichierRSSInitial = TraitementUM.FichierRSS;
                        EtapeTraitement.Etablissement = TraitementUM.Etablissement;
                        // ImportArchive chooses which of the two TraitementRecap calls below runs.
                        EtapeTraitement.ImportArchive = OGstTt.ImportArchive;

                        // In archive mode the file paths come from the extracted archive, two
                        // positions are left empty, and the mode argument is fixed at 2 with
                        // radiation handling off.
                        if (OGstTt.ImportArchive)
                            EtapeTraitement.TraitementRecap(
                                "04/01/2018",
                                sGrpSAnnee[0], sGrpSAnnee[1], sGrpSAnnee[2],
                                TraitementUM.Etablissement,
                                zipdefis.FicAnohosp.Trim(),
                                "",
                                zipdefis.FicDmiComp.Trim(),
                                zipdefis.FicMedComp.Trim(),
                                zipdefis.FicAtuComp.Trim(),
                                "",
                                zipdefis.FicPrestComp.Trim(),
                                zipdefis.FicPrestInterEtab.Trim(),
                                zipdefis.FicDialysesPerito.Trim(),
                                zipdefis.FicORP.Trim(),
                                2, false);
                        else
                        {
                            // In manual mode every path comes from the form. The mode argument is
                            // 0 when rbMED is checked, 1 when rbMEDATUmixtes is checked, and 2
                            // otherwise.
                            EtapeTraitement.TraitementRecap(
                                "04/01/2018",
                                sGrpSAnnee[0], sGrpSAnnee[1], sGrpSAnnee[2],
                                TraitementUM.Etablissement,
                                ztPathAno.Text.Trim(),
                                ztPathHosp.Text.Trim(),
                                ztDmiComp.Text.Trim(),
                                ztMedComp.Text.Trim(),
                                ztAtuComp.Text.Trim(),
                                ztEnq.Text.Trim(),
                                ztPrestComp.Text.Trim(),
                                ztPrestInterEtab.Text.Trim(),
                                ztDialysesPerito.Text.Trim(),
                                ztORP.Text.Trim(),
                                (this.rbMED.Checked ? 0 : (this.rbMEDATUmixtes.Checked ? 1 : 2)), OGstTt.GestionRadiations);

                            // Radiations are displayed only in manual mode, when radiation
                            // handling is enabled.
                            if (OGstTt.GestionRadiations)
                                AfficherRadiations();
                        }
                        //Passage de la validation à false mais on conserve l'UM pour l'export

                        bLancementValExport = true;

                        // The click is logged unless the run is both automatic and silent.
                        if (!_traitementAuto || !Appli.modeSilencieux)
                        {
                            // The log entry is written only when at least one of the DMI, survey,
                            // medication, inter-establishment service, dialysis or ATU fields is
                            // filled in.
                            if (ztDmiComp.Text.Trim() != "" || ztEnq.Text.Trim() != "" || ztMedComp.Text.Trim() != "" || ztPrestInterEtab.Text.Trim() != "" || ztDialysesPerito.Text.Trim() != "" || ztAtuComp.Text.Trim() != "")
                                LogClick("LOG_2020_GENRSA_TRAITCOMPL");
                        }
                        // bValidUm is reset so that the next call goes through import again, while
                        // the stored objects stay available for export.
                        bValidUm = false;
                        bProcessusRecapOK = true;
                        sbEtape.Text = "Traitement terminé";
                    }
                }
                else
                {
                    // Reached both when no valid UM exists and when the UM results are not valid;
                    // the wording depends only on the import mode.
                    if (!OGstTt.ImportArchive)
                        MessageBox.Show("Vous n'avez pas spécifié de répertoire de calcul.", "Erreur dans les données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Vous n'avez pas spécifié de fichier compris.", "Erreur dans les données", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            catch (Exception exp)
            {
                // When the static duplicate flag is set, both state flags are cleared and an error
                // box is shown. Otherwise only an information box is shown and the flags keep
                // their values.
                if (ETAPESTT.EtapTrait.bDoublonsNoRSS)
                {
                    MessageBox.Show(exp.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bValidUm = false;
                    bLancementValExport = false;
                }
                else
                    MessageBox.Show("Le traitement du fichier s'est déroulé avec l'erreur suivente : " + Environment.NewLine + exp.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Information);

                //Afin de libérer très rapidement le fichier
                if (!bValidUm)
                    zipdefis = null;
                // The extraction object was dropped above unless a valid UM remains, which makes
                // the next run extract the archive again.
                sbEtape.Text = "Le traitement du fichier s'est déroulé avec l'erreur suivente : ";
            }
            finally
            {
                // Runs after the early return too, so the wait cursor never stays on.
                this.Cursor = Cursors.Default;

                //Affichage des logs
                if (bProcessusRecapOK && !Appli.modeSilencieux)
                {
                    // The general and anomaly logs are opened through the shell only after a
                    // completed summary and outside silent mode.
                    if (File.Exists(EtapeTraitement.g_FicLog))
                        System.Diagnostics.Process.Start(EtapeTraitement.g_FicLog);
                    if (File.Exists(EtapeTraitement.g_FicLogAno))
                        System.Diagnostics.Process.Start(EtapeTraitement.g_FicLogAno);
                }
            }
        }

        //Evènement pour le bouton Exportation du résultat d'analyse
        private void btExp_Click(object sender, EventArgs e)
        {
            // Export errors are handled inside Export itself, so nothing escapes this handler.
            Export();
        }

        //Méthode appelée pour l'exportation du résultat d'analyse
        private void Export()
        {
            string sNomRepExp = String.Empty;
            string sNomFic = String.Empty;
            FileInfo fi = null;
            Quatevia.ePOP3.Basket b = null;

            try
            {
                // Export requires a completed summary; that flag is set only at the end of
                // TraitementGenrsa.
                if (!bLancementValExport) throw new OException("Vous devez lancer au moins une fois le traitement avant d'exporter les données.");

                // Définition répertoire d'export
                sbEtape.Text = "Exportation en cours ...";

                // A Lamda transfer needs connection settings; the check happens before the step
                // object is told about Lamda.
                if (cbTraitLamda.Checked && ParametresLamda.Courant.Connexion == null)
                    throw new System.Exception("La transmission vers Lamda ne peut être réalisée car les paramètres de connexion ne sont pas renseignés.");

                // On indique à la DLL qu'elle se trouve dans un lancement avec export Lamda
                EtapeTraitement.ExportLamda = cbTraitLamda.Checked;

                // Exporter returns the path of the produced file, which is kept in _ficExport and
                // packaged below.
                _ficExport = EtapeTraitement.Exporter();
                sbEtape.Text = "Exportation en cours ...";

                fi = new FileInfo(_ficExport);
                this.fbdSvExp.Description = "Choisissez le répertoire d'export des résultats";

                //en auto on export vers le répertoire de l'appli
                if (_traitementAuto)
                {
                    // In automatic mode the target is the fixed export folder, and a file with the
                    // same name is deleted first instead of asking the user.
                    sNomRepExp = _repExportAuto;
                    sNomFic = sNomRepExp + @"\" + fi.Name;

                    if (File.Exists(sNomFic))
                        File.Delete(sNomFic);
                }
                //en manuel on demande à l'utilisateur où exporter
                else
                {
                    // Cancelling the folder dialog is turned into an exception so that the catch
                    // block reports it.
                    if (this.fbdSvExp.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                        throw new OException("Erreur lors de l'exportation des données ...");

                    sNomRepExp = this.fbdSvExp.SelectedPath;

                    // The chosen folder is compared to the working directory with plain string
                    // equality; a match is refused.
                    if (string.Equals(sNomRepExp, ConfigTraitement.RepWorking))
                        throw new OException("Le répertoire d'export ne peut pas être le répertoire de travail.");

                    // Vérification si le fichier est déjà existant
                    if (File.Exists(sNomRepExp + @"\" + fi.Name))
                    {
                        // Answering No aborts the export through the catch block; answering Yes
                        // lets Save write into the folder.
                        if (System.Windows.Forms.MessageBox.Show("Un fichier avec le même nom est déjà présent dans le répertoire d'export.\nVoulez vous écraser le fichier ?\nSi vous répondez NON le fichier ne sera pas écrasé", "Exportation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            throw new OException("Erreur lors de l'exportation des données ...");
                        }
                    }
                }

                // Exportation des données dans un fichier
                b = new Quatevia.ePOP3.Basket("");
                b.AddFile(_ficExport);
                b.Save(sNomRepExp);

                // Only the manual mode confirms with a message box; the automatic mode reports
                // through the status bar alone.
                if (!_traitementAuto)
                    MessageBox.Show("Le fichier " + fi.Name + " a été exporté dans le répertoire " + sNomRepExp, "Exportation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Message d'exportation
                sbEtape.Text = "Les données ont été correctement exportées";

            }
            catch (Exception exp)
            {
                // In automatic mode this status text is the only trace of the failure, because the
                // message box below is shown only in manual mode.
                sbEtape.Text = "Erreur lors de l'exportation des données ...";

                //Gestion de l'affichage des messages d'erreur

                //la récupération des infos pour tous les messages d'erreur
                string sMessageErr = String.Empty;

                // Walks the InnerException chain, putting each message on its own line, so nested
                // causes appear in a single box.
                for (Exception objExecTemp = exp; objExecTemp != null; objExecTemp = objExecTemp.InnerException)
                {
                    sMessageErr = sMessageErr + objExecTemp.Message + Environment.NewLine;
                }

                //Message sur le mode manuel
                if (!_traitementAuto)
                    MessageBox.Show("Cette erreur survient lors de l'exportation des données : \n\n" + Environment.NewLine + sMessageErr, "Erreur dans les données", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        /// <summary>
        /// Export au format ePMSI
        /// </summary>
        private void btExpEPMSI_Click(object sender, EventArgs e)
        {
            // The inner try/finally restores the form after every outcome, and the outer catch
            // reports errors after that restoration.
            try
            {
                try
                {
                    // Same preconditions as Export: a completed summary and, when Lamda is
                    // checked, connection settings.
                    if (!bLancementValExport) throw new OException("Vous devez lancer au moins une fois le traitement avant d'exporter les données.");

                    // Définition répertoire d'export
                    sbEtape.Text = "Exportation en cours ...";

                    if (cbTraitLamda.Checked && ParametresLamda.Courant.Connexion == null)
                        throw new System.Exception("La transmission vers Lamda ne peut être réalisée car les paramètres de connexion ne sont pas renseignés.");

                    // On indique à la DLL qu'elle se trouve dans un lancement avec export Lamda
                    EtapeTraitement.ExportLamda = cbTraitLamda.Checked;

                    // Produces the export file again on each click, then loads the default ePOP3
                    // client configuration.
                    _ficExport = EtapeTraitement.Exporter();
                    sbEtape.Text = "Exportation en cours ...";

                    //Identification sur le serveur 
                    _configclientepop = new Quatevia.ePOP3.EPOPClientConfiguration();
                    _configclientepop.LoadDefault();

                    Quatevia.ePOP3.Basket b = new Quatevia.ePOP3.Basket("");
                    b.AddFile(_ficExport);

                    String username = string.Empty;
                    String password = string.Empty;

                    // Identify fills the user name and password through ref parameters; a false
                    // result leaves the basket unsent and only updates the status bar.
                    if (!Quatevia.ePOP3.Interface.Client.EPMSILoginForm.Identify(ref username, ref password))
                    {
                        sbEtape.Text = "Connexion non identifiée.";
                    }
                    else
                    {

                        _configclientepop.UserName = username;
                        _configclientepop.Password = password;

                        // The credentials entered by the user are copied into the configuration
                        // just before sending.
                        b.Send(_configclientepop);
                        sbEtape.Text = "Les données ont été transmises vers la base de collecte ePMSI.";
                    }
                }
                finally
                {
                    // Re-enables, refreshes and activates the form and restores the default
                    // cursor, whether sending succeeded or failed.
                    this.Enabled = true;
                    this.Cursor = Cursors.Default;
                    this.Refresh();
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                // Every exception, whether it comes from a check, the export or the transfer, sets
                // this same status text, and the full message chain is shown below.
                sbEtape.Text = "Connexion non identifiée.";

                //Gestion de l'affichage des messages d'erreur

                //la récupération des infos pour tous les messages d'erreur
                string sMessageErr = String.Empty;

                for (Exception objExecTemp = exp; objExecTemp != null; objExecTemp = objExecTemp.InnerException)
                    sMessageErr = sMessageErr + objExecTemp.Message + Environment.NewLine;

                MessageBox.Show("Cette erreur survient lors de l'exportation des données au format ePMSI: \n\n" + Environment.NewLine + sMessageErr, "Erreur dans les données", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
