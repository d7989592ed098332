/*
 * Starts the GENRSA window and prepares its settings when the form loads. Main lets only one
 * running copy per product name, sets up the working folders, runs the form and then gives up its
 * single-copy lock. The form's Load handler reads its settings from the OGstTt indexer and from
 * the app config file, and uses them to set up the controls. It then checks the prestation unit,
 * computes the processing signature, sets up the medical units once, and loads the POP client
 * settings.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using commun;
using GestionArchivePOP;

using Quatevia.Pmsi.Genrsa;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : System.Windows.Forms.Form
    {
        #region "Point d'entree de l'application"
        ///
        /// Element d'entre de l'application
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread()]
        static void Main()
        {
            Boolean createdNew;
            // The mutex name includes the product name, so each product gets its own single-copy
            // lock.
            String lock_name = "Quatevia.Pmsi." + Application.ProductName;

            //Un seul exe
            Mutex mutex = new Mutex(true, lock_name, out createdNew);

            // createdNew is false when another process already owns a mutex with this name, so a
            // warning is shown and the form never starts.
            if (!createdNew)
            {
                System.Windows.Forms.MessageBox.Show("L'application " + Application.ProductName + " est deja en cours d'execution.", "Application deja lancee", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The folder name must be set before RecalculeRepertoire so that the paths it
            // recomputes are built from "Travail".
            Quatevia.Pmsi.Genrsa.Rep.RepTravail = "Travail";
            Quatevia.Pmsi.Genrsa.Rep.RecalculeRepertoire();

            // A failure here only shows a message, and startup goes on.
            if (!Quatevia.Pmsi.Genrsa.Moteur.InitialiseRepTravailSvg())
            {
                System.Windows.Forms.MessageBox.Show("Le repertoire de travail de sauvegarde n'a pas pu etre initialise.");
            }

            // Exceptions that escape the message loop are shown with their combined message
            // instead of ending the process with no message.
            try
            {
                Application.Run(new frTraitement());
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Une erreur a été rencontrée" + System.Environment.NewLine + commun.OException.CreerMessageCumule(e), "Erreur interne", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            // The mutex was created with initial ownership on this thread, so it is released here
            // once Run returns or its exception has been shown.
            mutex.ReleaseMutex();
        }

        #endregion


        ///
        /// Lancer le traitement en mode defis
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frTraitement_Load(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

            try
            {
                ChargerPeriodes();

                //affichage du menu pour la recuperation des radiations partielles
                if (OGstTt.i_AfficherRadPart)
                {
                    mnuAfficherRadPart.Visible = true;
                    lbRadiationsPartielles.Text = "Radiations partielles";
                } else
                {
                    mnuAfficherRadPart.Visible = false;
                    lbRadiationsPartielles.Text = "";
                }

                //Un suffixe different est ajoute au nom du fichier archive
                string strSuffAarchiveQuatevia = OGstTt["t_SuffixeArchiveQuatevia"];
                string strSuffAarchiveTiers = OGstTt["t_SuffixeArchiveTiers"];
                string strSuffAarchiveUniversal = OGstTt["t_SuffixeArchiveUniversal"];

                // The suffixes are read in the order Quatevia, Tiers, Universal, but they are
                // passed in the order Quatevia, Universal, Tiers.
                GestionArchive.Instance.DefinirSuffixes(strSuffAarchiveQuatevia, strSuffAarchiveUniversal, strSuffAarchiveTiers);
                lblArchiveLamda.Text = GestionArchive.Instance.DisplayName;

                try
                {
                    // Only the exact value "1" turns the flag on. A missing key gives null, and
                    // null also means false. The catch sets false if reading the settings throws.
                    if (ConfigurationManager.AppSettings["MedicoATU.ModeTriAlternatif"] == "1") { Quatevia.Pmsi.Genrsa.Cst.Appli.modeTriAlternatif = true; }
                    else { Quatevia.Pmsi.Genrsa.Cst.Appli.modeTriAlternatif = false; }
                }
                catch { Quatevia.Pmsi.Genrsa.Cst.Appli.modeTriAlternatif = false; }

                try
                {
                    if (ConfigurationManager.AppSettings["ModeSkipInterfaceUM"] == "1") { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM = true; }
                    else { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM = false; }
                }
                catch { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM = false; }

                // flag "FichierParamGenRSAModeSilencieux" pour executer le GENRSA en Mode silencieux
                try
                {
                    // Silent mode also forces modeSkipInterfaceUM to true. This block must stay
                    // after the ModeSkipInterfaceUM block, or that block would reset the flag to
                    // false.
                    if (ConfigurationManager.AppSettings["FichierParamGenRSAModeSilencieux"] == "1")
                    {
                        Quatevia.Pmsi.Genrsa.Cst.Appli.modeSilencieux = true;
                        Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM = true;
                    }
                    else { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSilencieux = false; }
                }
                catch { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSilencieux = false; }

                string strModePMSI = OGstTt["t_ModePMSI"];
                // Any value other than "0", "1" or "2", null included, leaves the radio buttons in
                // their design-time state.
                switch (strModePMSI)
                {
                    case "0":
                        rbMED.Checked = true;
                        break;
                    case "1":
                        rbMEDATUmixtes.Checked = true;
                        break;
                    case "2":
                        rbMEDATUSepares.Checked = true;
                        break;
                }
                // Only "1" shows the defis settings menu and turns on defis mode; every other
                // value turns it off.
                if (OGstTt["t_ParametresCodageDefis"] == "1")
                {
                    mnParamDefis.Visible = true;
                    PassageEnModeDefis(true);
                }
                else
                {
                    mnParamDefis.Visible = false;
                    PassageEnModeDefis(false);
                }

                SelectionUniteAuto(false);

                // Without a prestation unit, BDSQL mode closes the form quietly. Otherwise the
                // launch controls are disabled, a warning is shown, and loading goes on.
                if (!Quatevia.Outils.UP.Environnement.EstEnModeUnitePrestation())
                {
                    if (pmsi.BDSQL.Environnement.EstEnmodeBDSQL())
                    {
                        Close();
                        return;
                    }

                    // le chargement de l'unite de prestation a échoué, c'est définitif
                    LanceurAenableORdisable(false);
                    btLant.Enabled = false;
                    string strMessage = "Le chargement de l'unite de prestation a echoue.";
                    strMessage = strMessage + " Le lancement des traitements est desactive.";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Unite de prestation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                this.Text = RecupParam();
                toolTip.SetToolTip(btAide, "Aide");

                // Initialiser runs before CalculerSignature. The resulting signature is kept in
                // SignatureGenrsa and also stored back into ConfigTraitement.
                EtapeTraitement.Initialiser();
                SignatureGenrsa = EtapeTraitement.CalculerSignature(ConfigTraitement);
                ConfigTraitement.DefinirSignature(SignatureGenrsa);
                this.Icon = Properties.Resources.IconeApplication;

                // Medical-unit setup runs only while the flag is "0" or empty. The flag is set to
                // "1" only after Initialiser succeeds, so a failed attempt is tried again on the
                // next load.
                string strInitUM = OGstTt["TraitUM", "Initialise"];
                if (strInitUM == "0" || strInitUM == "")
                {
                    try
                    {
                        ETAPESTT.TraitUM traitUM = new ETAPESTT.TraitUM();
                        traitUM.Initialiser();
                        OGstTt["TraitUM", "Initialise"] = "1";
                    }
                    catch (System.Exception exUM)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Concat("L'initialisation des unites medicales a echoue.", System.Environment.NewLine, CombinerAvecMessageInterne(exUM)), "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }

                Desactiver_HOSPPMSI();

                _configclientepop = new Quatevia.ePOP3.EPOPClientConfiguration();
                _configclientepop.Load();
                // If the POP settings file still does not exist after Load, the options dialog
                // opens as a modal window on top of all others so the user can set it up.
                if (!File.Exists(_configclientepop.ConfigFilePath))
                {
                    frmOptions frmOpt = new frmOptions();
                    frmOpt.TopMost = true;
                    frmOpt.ShowDialog();
                }

            } catch (System.Exception ex)
            {
                // Any exception during loading shows its combined message and closes the form.
                System.Windows.Forms.MessageBox.Show(CombinerAvecMessageInterne(ex), "Erreur au chargement", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                Close();
            }
        }



    }
}
