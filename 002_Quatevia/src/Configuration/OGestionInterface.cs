using System;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;
using Ini;
using configuration;
using static Quatevia.Pmsi.Genrsa.Cst;
using commun;

namespace configuration {
    /**
     * <summary>Classe de gestion de l'affichage de l'interface.</summary>
     */
    public class OGestionInterface
    {
        /**
         * <summary>Classe de gestion de la manipulation des éléments de configuration de l'application.</summary>
         */
        private OConfig ConfCurr;
        private IniFile OIni;

        [System.Diagnostics.DebuggerNonUserCode]
        public OGestionInterface()
        {
        }

        public OConfig OConfCurr
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get 
            {
                return ConfCurr;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            set 
            {
                ConfCurr = value;
            }
        }

        public bool modeDEFIS
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get 
            {
                // Any value other than the exact string "AUTO" in PARAMETRES, including an absent
                // key, turns this mode off.
                if (RenvoiVariableIni("PARAMETRES") != "AUTO" )
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool modeSkipInterfaceUM
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Appli.modeSkipInterfaceUM;
            }
        }

        public bool modeSilencieux
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Appli.modeSilencieux;
            }
        }

        /**
       * <summary>Procedure de création de la liste déroulante des périodes.</summary>
       * <param name="OPeriode">Combobox contenant les périodes</param>
       * <param name="OAnnee">Combobox contenant les années</param>
       * <throwsExceptionSansMO cref="commun.OException">Erreur lors du remplissage des combo</throwsExceptionSansMO>
       */
        [System.Diagnostics.DebuggerNonUserCode()]
        public void CreaPeriode(ComboBox OPeriode, ComboBox OAnnee)
        {
            int i = 0;
            try
            {
                string nbJour = string.Empty;
                // NbJours always returns null, and concatenating null adds nothing, so the labels
                // carry no day text.
                nbJour = NbJours();
                for (i = 0; i < format.OFmtInterface.Mois.Length; i += 1)
                {
                    // Each entry starts from Mois[0] and the day count of month i+1 of the year
                    // chosen in OAnnee; with 2024 selected and i = 1 the count is 29. RenvoiAnnee
                    // reads Items[0] when nothing is selected, so the year list must be filled
                    // before this runs.
                    OPeriode.Items.Add("PERIODE RSS : " + format.OFmtInterface.Mois[0] + " " + DateTime.DaysInMonth(Convert.ToInt32(RenvoiAnnee(OAnnee)), (i + 1)) + " - " + format.OFmtInterface.Mois[i] + " " + nbJour + Convert.ToString(i + 1) + " - PERIODE ");
                }
                // The "TOUS" entry is always added last and is what makes 13 items when Mois has
                // 12 entries; RenvoiPer maps the last index to "0" and RenvoiPerLib falls back to
                // index 12.
                OPeriode.Items.Add("PERIODE RSS : " + "TOUS" + nbJour + " - PERIODE ");
            }
            catch (Exception ex)
            {
                // Only the inner exception of the caught error is passed on, so the caught
                // exception itself is not kept as the cause; its message survives in the text.
                throw new OException("Création périodes" + System.Environment.NewLine + ex.Message, ex.InnerException);
            }
        }

        // <summary>Pour le choix de l'année</summary>
        // <param name="OAnnee">Les choix possibles</param>
        // <throwsExceptionSansMO cref="commun.OException">Erreur lors du remplissage des combo</throwsExceptionSansMO>
        [System.Diagnostics.DebuggerNonUserCode()]
        public  void CreaAnnee(ComboBox OAnnee)
        {
            try
            {
                string sAnnee = string.Empty;
                int i = 0;

                // The list holds a single year, the "SettingsAnnee" application setting. If that
                // key is absent the value is null and the add throws, which surfaces as an
                // OException.
                sAnnee = SettingsAnnee();
                OAnnee.Items.Add(sAnnee);
                OAnnee.SelectedItem = sAnnee;
            }
            catch (Exception ex)
            {
                throw new OException("Création années" + System.Environment.NewLine + ex.Message, ex.InnerException);
            }
        }

        // <summary>Récupération du paramètré pour le choix de l'année </summary>
        // <returns>La valeur paramétrée pour l'année</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        string BASEanneeSetting()
        {
            return RecupVariableSetting("BASEanneeSetting");
        }

        // <summary>Récupération du paramètré pour le choix de l'année </summary>
        // <returns>La valeur paramétrée pour l'année</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        string SettingsAnnee()
        {
            return RecupVariableSetting("SettingsAnnee");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        string NbJours()
        {
            string NoJour = null;
            return NoJour;
        }

        // <summary>Récupération de la valeur de l'année sélectionnée</summary>
        // <param name="OAnnee">Liste des choix possible pour l'année</param>
        // <returns>Valeur numérique de l'année sélectionnée</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RenvoiAnnee(ComboBox OAnnee)
        {
            string Texte = null;
            int i = 0;
            Texte = OAnnee.Text;
            i = OAnnee.SelectedIndex;
            if (i <= -1)
            {
                // With no selection the first year in the list is used; an empty list throws here.
                return OAnnee.Items[0].ToString();
            }
            else
            {
                // The lookup goes through the displayed text, so the text must match an item
                // exactly or IndexOf gives -1 and the indexer throws.
                return OAnnee.Items[OAnnee.Items.IndexOf(Texte)].ToString();
            }
        }

        // <summary>Récupération de la période sélectionnée en valeur numérique</summary>
        // <param name="OPeriode">Liste des choix possibles pour la période</param>
        // <returns>Valeur numérique de la période sélectionnée</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RenvoiPer(ComboBox OPeriode)
        {
            string Texte = null;
            int i = 0;
            int j = 0;
            Texte = OPeriode.Text;
            i = OPeriode.SelectedIndex;

            if (i <= -1)
            {
                // No selection counts as period "1", while RenvoiPerLib returns the "TOUS" label
                // for the same state; the two methods disagree on purpose-free input.
                return "1";
            }
            else if (OPeriode.SelectedIndex == (OPeriode.Items.Count - 1))
            {
                // The last entry ("TOUS") is reported as period "0".
                return "0";
            }
            else
            {
                // The period number is the one-based position of the displayed text, so the third
                // entry gives "3".
                j = OPeriode.Items.IndexOf(Texte) + 1;
                return j.ToString();
            }
        }

        // <summary>Récupération de la période sélectionnée en valeur lisible</summary>
        // <param name="OPeriode">Liste des choix possibles pour la période</param>
        // <returns>Valeur lisible de la période sélectionnée</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RenvoiPerLib(ComboBox OPeriode)
        {
            string Texte = null;
            int i = 0;
            Texte = OPeriode.Text;
            i = OPeriode.SelectedIndex;
            if (i <= -1)
            {
                // This fixed index assumes at least 13 entries; a shorter list throws.
                return OPeriode.Items[12].ToString();
            }
            else
            {
                return OPeriode.Items[OPeriode.Items.IndexOf(Texte)].ToString();
            }
        }

        // <summary>Récupère un paramètre du fichier ini, il doit être dans la rubrique PARAMETRES</summary>
        // <param name="sParametre">Le paramètre a récupérer</param>
        // <returns>La valeur du paramètre</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RenvoiVariableIni(string sParametre)
        {
            // The INI reader is created on first use from OConfCurr.sFicIni, so OConfCurr must be
            // set before any INI read or write.
            if (OIni == null) OIni = new IniFile(OConfCurr.sFicIni);
            return OIni.IniReadValue("PARAMETRES", sParametre);
        }

        // <summary>Récupère un paramètre du fichier ini</summary>
        // <param name="rubrique">Le paramètre a récupérer</param>
        // <param name="parametre">Le paramètre a récupérer</param>
        // <returns>La valeur du paramètre</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RenvoiVariableIni(string rubrique, string parametre)
        {
            if (OIni == null) OIni = new IniFile(OConfCurr.sFicIni);
            return OIni.IniReadValue(rubrique, parametre);
        }

        // <summary>Ecrit un paramètre dans le fichier ini, dans la rubrique PARAMETRES</summary>
        // <param name="sParametre">Le paramètre a écrire</param>
        // <param name="sValeur">La valeur du paramètre a écrire</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        public void EcritVariableIni(string sParametre, string sValeur)
        {
            if (OIni == null) { if (OIni == null) OIni = new IniFile(OConfCurr.sFicIni); }
            OIni.IniWriteValue("PARAMETRES", sParametre, sValeur);
        }

        // <summary>Ecrit un paramètre du fichier ini</summary>
        // <param name="rubrique">La rubrique</param>
        // <param name="parametre">Le paramètre a écrire</param>
        // <param name="valeur">La valeur du paramètre a écrire</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        public void EcritVariableIni(string rubrique, string parametre, string valeur)
        {
            if (OIni == null) { if (OIni == null) OIni = new IniFile(OConfCurr.sFicIni); }
            OIni.IniWriteValue(rubrique, parametre, valeur);
        }

        // <summary>Récupère le paramétrage des dimensions et des couleurs de l'inetrface</summary>
        // <returns>Valeur du paramétrage soit indiqué par l'utilisateur soit valeurs par défaut</returns>
        // <remarks>Valeur du paramétrage soit indiqué par l'utilisateur soit valeurs par défaut</remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public Color RecupBackGrdCfg()
        {
            // This default is kept whenever the setting is missing, has fewer than three parts, or
            // holds a part outside 0 to 255; the catch swallows every such failure.
            Color Couleur = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

            try
            {
                string[] couleurConfig = RecupVariableSetting("ConfigCouleur").Split(',');
                // The setting is read as "R,G,B", for example "240,240,240", and parts after the
                // third are ignored.
                Couleur = System.Drawing.Color.FromArgb(byte.Parse(couleurConfig[0]), byte.Parse(couleurConfig[1]), byte.Parse(couleurConfig[2]));
            }
            catch
            {
            }

            return Couleur;
        }

        // <summary>Récupère la valeur d'une balise du fichier de paramétrage du logiciel</summary>
        // <param name="sBalise">Balise pour laquelle on recherche sa valeur</param>
        // <returns>La valeur de la balise</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public string RecupVariableSetting(string sBalise)
        {
            // Returns null when the key is not in appSettings; callers that call methods on the
            // result then fail.
            return System.Configuration.ConfigurationManager.AppSettings[sBalise];
        }

        // <summary>Dispose l'ObjetIni</summary>
        // <remarks>Suppresion de la référence dispose pour la resynchro des données sur les tâches d'ordonnancements</remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public void Dispose()
        {
            // Clearing the reference makes the next INI access build a new reader from the current
            // configuration path.
            OIni = null;
        }
    }
}
