/*
 * Handles the UM processing button for the form. If a previous run was already validated, it only
 * reopens the GestionUM dialog on the stored treatment. Otherwise it builds a purged copy of the
 * RSS file, optionally purges, loads and checks an imported UM file, loads the purged RSS, saves,
 * and shows GestionUM so the user can record the result. The objects are kept in form fields only
 * after that load succeeds, and a validated result is then finalised. The second handler picks
 * automatic or GENRSA processing from a form flag.
 */
using System;
using System.Windows.Forms;
using System.IO;

using quatevia.utils;

using commun;
using Configuration;

using UtilRecUM;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {

        // Traitement du clic sur le bouton d'envoi des fichiers                
        private void btTraitChoixUm_Click(object sender, EventArgs e)
        {
            // Fresh step objects are built on every click; they replace EtapeTraitement and
            // TraitementUM only once the purged RSS has loaded.
            ETAPESTT.TraitUM oum;
            ETAPESTT.EtapTrait OGTt;

            oum = new ETAPESTT.TraitUM();
            OGTt = new ETAPESTT.EtapTrait();
            string sNomFicUMVal = "";
            // Stays true unless the optional UM import fails to purge, load or pass its control,
            // which then blocks loading the RSS.
            bool bAttf = true;
            long bMask = 0;

            try
            {
                CopieFichierspourAffichageResultatUM();
                if (!RechParamPeriode())
                    throw new commun.OException("" + Environment.NewLine);

                // Set by an earlier accepted GestionUM dialog, so a second click reuses the stored
                // TraitementUM instead of reprocessing.
                if (bValidUm)
                {
                    UtilRecUM.GestionUM gumPrec = new UtilRecUM.GestionUM("");
                    gumPrec.CnfCur = ConfigTraitement;
                    gumPrec.TraitCur = TraitementUM;
                    gumPrec.Initialise();
                    gumPrec.ShowDialog();
                }
                else
                {
                    NettoyerTraitementPrecedent();
                    // Without an RSS path nothing can run, so the cursor is reset here because
                    // this return skips the reset at the end of the method.
                    if (ztPathRss.Text.Trim() == string.Empty)
                    {
                        Quatevia.GENRSA.Message.VisualiserMessage("", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    oum.Config = ConfigTraitement;
                    OGTt.Config = ConfigTraitement;
                    OGTt.FichierEntree = ztPathRss.Text.Trim();

                    string sNomFicTt = NomFicTt();
                    // The name must hold at least three dot-separated parts; with fewer, the index
                    // at 61 or 62 throws and the catch block reports it.
                    string[] tabNom = sNomFicTt.Split(new char[] { '.' });
                    oum.Finess = tabNom[0];
                    oum.Annee = tabNom[1];
                    oum.Mois = tabNom[2];
                    oum.Initialiser();

                    progressBar1.Show();
                    lblMessage.Refresh();
                    // Lets the progress bar and label repaint before the long purge step blocks
                    // the UI thread.
                    Application.DoEvents();
                    sbEtape.Text = "";

                    //Creation du fichier epure du RSS
                    oum.FichierRss = ztPathRss.Text.Trim();
                    string sFicEpur;
                    bMask = OGTt.CreaFicEpur(oum.FichierRss, out sFicEpur, "");

                    //Stop la boucle pour le traitement en cours si l'etape echoue 
                    if (OGTt.TraitementBloque)
                        OGstTt.TraitementBloque = true;
                    else
                        OGstTt.TraitementBloque = false;

                    // Rejected lines are the lines dropped by purging, e.g. 1200 input lines and
                    // 1150 purged lines give 50.
                    oum.NbLignesRejetees = IOUtil.NbLignes(oum.FichierRss) - IOUtil.NbLignes(sFicEpur);

                    // A missing purged file or a mask of -1 from CreaFicEpur is treated as a
                    // failed purge.
                    if (!File.Exists(sFicEpur) || bMask == -1)
                    {
                        Quatevia.GENRSA.Message.VisualiserMessage("", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // From here the step works on the purged file rather than the raw RSS path
                        // set at 56.
                        OGTt.FichierEntree = sFicEpur;
                        FileInfo fiEpur = new FileInfo(sFicEpur);

                        this.Cursor = Cursors.WaitCursor;
                        sbEtape.Text = "";
                        sbEtape.Text = "";
                        oum.PreparerTraitement();

                        //Traitement du fichier UM s'il est renseigne
                        if (tbFicUMImport.Text.Trim() != "")
                        {
                            sbEtape.Text = "";
                            oum.FichierUM = tbFicUMImport.Text.Trim();
                            string sFicUMEpur;
                            bMask = OGTt.CreaFicEpur(tbFicUMImport.Text, out sFicUMEpur, "");
                            oum.PreparerUM(ConfigTraitement.ParamTraitement, OGTt.RepTravail);

                            if (!File.Exists(tbFicUMImport.Text) || bMask == -1)
                            {
                                Quatevia.GENRSA.Message.VisualiserMessage("", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                bAttf = false;
                            }
                            else
                            {
                                // The purged copy of the UM file is what gets loaded, not the file
                                // the user picked.
                                sNomFicUMVal = sFicUMEpur;
                                if (!oum.ChargerFichiers("", sNomFicUMVal))
                                {
                                    bAttf = false;
                                }
                                else if (!oum.ControlerUM(ConfigTraitement.ParamTraitement, OGTt.RepTravail))
                                {
                                    Quatevia.GENRSA.Message.VisualiserMessage("", Quatevia.GENRSA.Properties.Resources.Aide,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    bAttf = false;
                                }
                                else
                                {
                                    // Only a UM file that loaded and passed ControlerUM gets its
                                    // event, step and log entries.
                                    oum.AffecterEvenement("");
                                    OGTt.InitialiserEtape("", 0);
                                    LogClick("");
                                }
                            }
                        }

                        // The RSS is loaded only if the optional UM step did not fail.
                        if (bAttf && oum.ChargerFichiers(fiEpur.FullName, ""))
                        {
                            AffecterParametres(RecupParam());
                            sbEtape.Text = "";
                            oum.Sauvegarder();

                            UtilRecUM.GestionUM gumValid = new UtilRecUM.GestionUM("");
                            gumValid.CnfCur = ConfigTraitement;
                            gumValid.TraitCur = oum;
                            gumValid.Initialise();
                            gumValid.ShowDialog();
                            // The dialog's result decides whether the treatment is validated
                            // below.
                            bValidUm = gumValid.bResEnrgt;

                            EtapeTraitement = OGTt;
                            TraitementUM = oum;
                            sbEtape.Text = "";
                        }
                    }
                }

                // Covers both paths: a stored validated treatment or one just accepted in the
                // dialog.
                if (bValidUm)
                {
                    TraitementUM.Valider();
                    TraitementUM.Terminer();
                }
                else
                {
                    Quatevia.GENRSA.Message.VisualiserMessage("", Quatevia.GENRSA.Properties.Resources.Aide,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    sbEtape.Text = "";
                }
            }
            catch (System.Exception ex)
            {
                string msgErr=ex.Message;

                // Walks the inner-exception chain so the message shows every level, e.g. outer "A"
                // with inner "B" gives "A", newline, "B".
                while (ex.InnerException != null)
                {
                    msgErr += Environment.NewLine + ex.InnerException.Message;
                    ex = ex.InnerException;
                }


                Quatevia.GENRSA.Message.VisualiserMessage(Quatevia.GENRSA.Properties.Resources.etaperr + Environment.NewLine +
                    msgErr, Quatevia.GENRSA.Properties.Resources.Aide, MessageBoxButtons.OK , MessageBoxIcon.Warning);
                sbEtape.Text = "";
            }

            // Runs after both success and caught errors, undoing the wait cursor set at 92.
            this.Cursor = Cursors.Default;
        }

        private void btLant_Click(object sender, EventArgs e)
        {
            // The form flag alone chooses between the automatic run and GENRSA processing.
            if (_traitementAuto)
                TraitementAutomatique();
            else
              TraitementGenrsa();
        }
       }
}
