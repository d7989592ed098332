/*
 * Gathers small private helpers of the frTraitement window. Most are one-line pass-throughs to
 * Configuration.GestionInterface, Configuration.Config, Moteur, the archive and extraction classes
 * or a WinForms control. They keep no state of their own, but the launch-mode setters write static
 * fields of Moteur, so their effect is shared with any other code that reads Moteur.
 * RemplirPeriodes holds the one real choice: it fills the period list, then selects the entry
 * given by the "Per" setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.GENRSA
{
    /// <summary>
    /// Members the window's partial files call and the first commit doesn't hold; each hands on
    /// to the existing member that does the work (frTraitementR201711.cs shows the wiring).
    /// </summary>
    public partial class frTraitement
    {
        #region Chaînes cachées
        // The code hides these strings; a lookup returns its key as text (README).
        private static string LireChaine(int id) { return id.ToString(); }

        /// <summary>
        /// Like LireChaine, returns the id's decimal text; for example 42 gives "42".
        /// </summary>
        private static string ChaineChiffree(int id) { return id.ToString(); }
        #endregion

        #region Fenêtre
        // The window takes the background colour of the "couleurBackMod" setting.
        private static Color ParametresFenetre()
        {
            // A new GestionInterface is built on every call, and the colour comes from its
            // RecupBackGrdCfg.
            return new Configuration.GestionInterface().RecupBackGrdCfg();
        }

        private static void AppliquerParametresFenetre(Form fenetre, Color couleurFond)
        {
            fenetre.BackColor = couleurFond;
        }

        // The options are greyed out in DEFIS mode, as PassageEnModeDefis greys the other inputs.
        private static bool EtatInterface(Configuration.GestionInterface gestion)
        {
            // Inverted: with DEFIS mode on this gives false, and AppliquerEtatInterface then
            // disables the container.
            return !gestion.modeDEFIS;
        }

        private static void AppliquerEtatInterface(Control conteneur, bool actif)
        {
            // In WinForms, a disabled container also disables all of its child controls.
            conteneur.Enabled = actif;
        }

        private void AffecterParametres(string parametres)
        {
            // The given text becomes the window title.
            this.Text = parametres;
        }

        private static void DefinirCouleur(Control controle, Color couleur)
        {
            controle.BackColor = couleur;
        }

        private static Color CouleurDesactivee()
        {
            return SystemColors.GradientInactiveCaption;
        }

        private static Control ConteneurDe(Control controle)
        {
            return controle.Parent;
        }

        private static Color CouleurTexte(Control conteneur)
        {
            // Reads the container's BackColor.
            return conteneur.BackColor;
        }

        private void SelectionUniteAuto(bool actif)
        {
            // Setting Checked raises cbTraitementAuto_CheckedChanged, which the designer wires up,
            // but only when the value actually changes.
            cbTraitementAuto.Checked = actif;
        }

        private static string CombinerAvecMessageInterne(Exception ex)
        {
            // The text is built by commun.OException.CreerMessageCumule from the exception passed
            // in.
            return commun.OException.CreerMessageCumule(ex);
        }
        #endregion

        #region Modes de lancement et répertoires
        /// <summary>
        /// These setters write static fields of Moteur, so each value stays in force for any later
        /// reader of Moteur, even after this window closes.
        /// </summary>
        private static void DefinirModeTousUtilisateurs(bool actif) { Moteur.paramAllUsers = actif; }

        private static void DefinirModeUtilisateur(bool actif) { Moteur.paramUser = actif; }

        private static void DefinirModePremierLancement(bool actif) { Moteur.paramParDefaut = actif; }

        private void LanceurAenableORdisable(bool actif) { Moteur.OKPourLancement = actif; }

        private void ValidationChangementRepertoireDeControles(bool valide) { Moteur.ChgtRepExecution = valide; }
        #endregion

        #region Configuration
        private static void AssocierConfigInterface(Configuration.GestionInterface gestion, Configuration.Config config)
        {
            // Each AssocierConfig helper stores the same Config in a different holder (interface,
            // step, UM processing), so all three can be given one configuration.
            gestion.OConfCurr = config;
        }

        private static void AssocierConfigEtape(ETAPESTT.EtapTrait etape, Configuration.Config config)
        {
            etape.config = config;
        }

        private static void AssocierConfigUM(ETAPESTT.TraitUM traitUM, Configuration.Config config)
        {
            traitUM.Configuration = config;
        }

        private static void ChargerConfiguration(Configuration.Config config)
        {
            config.Charger();
        }

        private static string CheminIni(Configuration.Config config)
        {
            return config.FicIni;
        }

        private static string PremierePartie(Configuration.Config config)
        {
            return config.RenvoiNomLogiciel();
        }

        private static string DernierePartie(Configuration.Config config)
        {
            return config.RenvoiVersionLogiciel();
        }

        /// <summary>
        /// Reads through RenvoiVariableIni; EcrireParam below writes through EcritVariableIni.
        /// </summary>
        private static string LireParam(Configuration.GestionInterface gestion, string cle)
        {
            return gestion.RenvoiVariableIni(cle);
        }

        private static void EcrireParam(Configuration.GestionInterface gestion, string cle, string valeur)
        {
            gestion.EcritVariableIni(cle, valeur);
        }
        #endregion

        #region Périodes
        private static void RemplirAnnees(Configuration.GestionInterface gestion, ComboBox annees)
        {
            gestion.CreaAnnee(annees);
        }

        // The period of the "Per" setting is selected: 0 is the whole year (the last entry), n the
        // n-th entry, as for a period read from an archive.
        private static void RemplirPeriodes(Configuration.GestionInterface gestion, ComboBox periodes, ComboBox annees)
        {
            gestion.CreaPeriode(periodes, annees);
            // A null setting converts to 0 and so selects the last entry; non-numeric text throws
            // FormatException.
            int noPeriode = NumeroPeriode(gestion.RecupVariableSetting("Per"));
            // Traced with 5 items: Per "0" gives index 4, Per "3" gives index 2. A value above the
            // item count, or a negative one, is out of range for SelectedIndex and throws. With an
            // empty list and Per 0, the index is -1, which clears the selection.
            periodes.SelectedIndex = noPeriode == 0 ? periodes.Items.Count - 1 : noPeriode - 1;
        }

        private static int NumeroPeriode(string periode)
        {
            return Convert.ToInt32(periode);
        }
        #endregion

        #region Archives et étapes
        private static bool EstModeArchive(Configuration.GestionInterface gestion)
        {
            return gestion.ImportArchive;
        }

        private static string CheminArchive(string chemin)
        {
            // Only removes leading and trailing white space.
            return chemin.Trim();
        }

        private static void Extraire(ExtractionDEFIS extraction)
        {
            extraction.Decompresser();
        }

        private static string PeriodeArchive(ExtractionDEFIS extraction)
        {
            return extraction.Periode;
        }

        private static void ChargerArchive(GestionArchivePOP.GestionArchive archive, string finess, string periode, string annee)
        {
            // The arguments are passed in the order FINESS, period, year.
            archive.Charger(finess, periode, annee);
        }

        private static string LibelleArchive(GestionArchivePOP.GestionArchive archive)
        {
            return archive.DisplayName;
        }

        private static void AfficherEtape(ETAPESTT.EtapTrait etape, string fichier)
        {
            // Only stores the file path in the step's sFicRssEnt field.
            etape.sFicRssEnt = fichier;
        }

        private static void AfficherMessage(ETAPESTT.EtapTrait etape, string message)
        {
            etape.AfficheLog(message);
        }
        #endregion
    }
}
