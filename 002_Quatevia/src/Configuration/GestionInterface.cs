using static Quatevia.Pmsi.Genrsa.Cst;
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using commun;
using Configuration;
using Quatevia.IOUtils;

namespace Configuration
{
 public  partial class GestionInterface
    {  

        #region declaration                
        #region private      
        private Config ConfCurr;
        private Ini.IniFile OIni;
        #endregion

        #region public 
        public bool TraitementBloque = false;
        #endregion        
        #endregion

        #region constructeur
        /// <summary>
        /// constructeur vide
        /// </summary>
        public GestionInterface()
        {
           
        }
        #endregion

         #region attribut

        /// <summary>
        /// accesseur en lecture du fichier de configuration
        /// </summary>
        public Config OConfCurr
        {
            get { return ConfCurr; }
            set { ConfCurr = value; }
        }

        ///  <summary>
        /// accesseur en lecture du vaeur du mode  DEFIS 
        ///  </summary>
        public bool modeDEFIS
        {
            get
            {
                // Only the exact value "O" turns the mode on. An empty value, a missing key or any
                // other value gives false.
                if (RenvoiVariableIni( Pmsi.ressources.Musees.Txt.variableApplication.ModeDEFIS) != "O")
                    return false;

                return true;                
            }
        }

        /// <summary>
        /// accesseur en lecture de l'option pour les RUM UM par UM
        /// </summary>
        public bool radiationsPartielles
        {
            get
            {
                // As with modeDEFIS, only "O" returns true.
                if (RenvoiVariableIni(Pmsi.ressources.Musees.Txt.variableApplication.radiationPartielles) != "O")
                    return false;

                return true;
            }
        }

        public bool modeSkipInterfaceUM
        {
            // The value lives in static application state, so it is shared by every
            // GestionInterface instance.
            get { return Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM; }
            set { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSkipInterfaceUM = value; }
        }

        public bool modeSilencieux
        {
            // This is also static, so setting it here affects the whole application.
            get { return Quatevia.Pmsi.Genrsa.Cst.Appli.modeSilencieux; }
            set { Quatevia.Pmsi.Genrsa.Cst.Appli.modeSilencieux = value; }
        }

        #endregion


        #region methodes       

        #region métier
        /// <summary>
        /// crée la période en fontion de l'année date de départ, le mois de départ et créé la période suivant un pas 
        /// </summary>
        /// <param name="cbPeriode">la combobox période</param>
        /// <param name="cbAnnee">l'année</param>
        public void CreaPeriode(ComboBox cbPeriode, ComboBox cbAnnee)
        {
            try
            {
                int pas = 1;
                if (ModeRelease.DLL)
                    pas = 3;

                // With pas = 3 the loop runs at i = 0, 3, 6, 9 for twelve months and builds one
                // entry per quarter. Each entry always starts at Appli.Mois[0], so every entry
                // covers the year from its first month up to the end of that quarter.
                for (int i = 0; i < Appli.Mois.Length; i += pas)
                {

                    // The day count is taken for month i + pas of the selected year. For example,
                    // i = 3 and pas = 3 give month 6 (30 days) and the ordinal (3 + 3) / 3 = 2.
                    // RenvoiAnnee must find at least one item in cbAnnee, otherwise the lookup
                    // throws.
                    cbPeriode.Items.Add("du " + Appli.Mois[0] + " " + DateTime.DaysInMonth(Convert.ToInt32(RenvoiAnnee(cbAnnee)), i + pas) + " au " 
                        + Appli.Mois[i + pas - 1] + " " + Convert.ToString((i + pas) / pas) + "ème trimestre");
                }
                // This whole-year entry must stay last, because RenvoiPer maps the last index to
                // "0".
                cbPeriode.Items.Add("année Complète");
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as OException with the method name added to the message.
                throw new OException("Erreur dans GestionInterface.CreaPeriode()" + Environment.NewLine + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// crée l'année en fonction de l'année de départ du controle de cohérence
        /// </summary>
        /// <param name="OAnnee">la combobox année</param>
        public void CreaAnnee(ComboBox OAnnee)
        {
            try
            {
                // The year comes from the "AnRef" application setting. It is the only item added,
                // and it is also selected.
                string AnRef = RecupAnRef();

                OAnnee.Items.Add(AnRef);

                if (ModeRelease.DLL)
                    OAnnee.SelectedItem = AnRef;
                else
                {
                    OAnnee.SelectedItem = AnRef;
                }

            }
            catch (Exception ex)
            {
                throw new OException("Erreur dans GestionInterface.CreaAnnee" + Environment.NewLine + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        ///  récupère la période du controle de cohérence en cours dans le fichier de trace
        /// </summary>
        /// <returns>la période</returns>
        private string RecupPer()
        {
            return RecupVariableSetting("Per");
        }
        /// <summary>
        /// récupère l'année référence du controle de cohérence en cours dans le fichier de trace
        /// </summary>
        /// <returns>l'année référence</returns>
        private string RecupAnRef()
        {
            return RecupVariableSetting("AnRef");
        }
        /// <summary>
        /// renvoi de l'année en cours dans la combo box 
        /// </summary>
        /// <param name="OAnnee">la combobox choisie</param>
        /// <returns>l'année</returns>
        public string RenvoiAnnee(ComboBox OAnnee)
        {


            string Annee;
            int index;

            Annee = OAnnee.Text;

            if (ModeRelease.DLL)
                index = OAnnee.SelectedIndex;
            else
            {
                index = OAnnee.SelectedIndex;
            }


            if (index >= 0)
            {
                // The item is found again by matching the displayed text, so the text must equal
                // one of the items.
                return OAnnee.Items[OAnnee.Items.IndexOf(Annee)].ToString();
            }
            else
            {
                // With no selection, the first item is returned, so the list must not be empty.
                return OAnnee.Items[0].ToString();
            }
        }
        /// <summary>
        /// renvoi de la période en cours dans la combo box 
        /// </summary>
        /// <param name="OPeriode">la combobox choisie</param>
        /// <returns>la période</returns>
        public string RenvoiPer(ComboBox OPeriode)
        {
            string sPer;
            int index;
            sPer = OPeriode.Text;
            if (ModeRelease.DLL)
                index = OPeriode.SelectedIndex;
            else
            {
                index = OPeriode.SelectedIndex;
            }
            // No selection and the final "année Complète" entry both give "0". Any other entry
            // gives its 1-based position, found by text, so the second quarter gives "2".
            if (index < 0)
                return "0";
            else if (index == OPeriode.Items.Count - 1)
                return "0";
            else
                return (OPeriode.Items.IndexOf(sPer) + 1).ToString();
        }
        /// <summary>
        /// renvoi de la période en cours dans la combo box sans l'IP
        /// </summary>
        /// <param name="OPeriode">la combobox période choisie</param>
        /// <returns>la période en chaine de caractères sans IP</returns>
        public string RenvoiPerLib(ComboBox OPeriode)
        {
            string sPer;
            int index;
            sPer = OPeriode.Text;
            if (ModeRelease.DLL)
                index = OPeriode.SelectedIndex;
            else
            {
                index = OPeriode.SelectedIndex;
            }
            // This looks up the selected entry by its displayed text.
            if (index >= 0)
                return OPeriode.Items[OPeriode.Items.IndexOf(sPer)].ToString();
            else
                return OPeriode.Items[OPeriode.Items.Count - 1].ToString();
        }        
        #endregion

        #region fichier ini



        /// <summary>
        /// renvoi du contenu du parametre passé en paramètre
        /// </summary>
        /// <param name="sParametre">le parametre en question</param>
        /// <returns>la valeur du parametre</returns>
        public string RenvoiVariableIni(string sParametre)
        {
            // The INI file is opened on first use from OConfCurr.FicIni, so OConfCurr must be set
            // before any INI read or write. After that the same path is kept, even if OConfCurr
            // changes, until Dispose clears it.
            if (OIni == null)
                OIni = new Ini.IniFile(OConfCurr.FicIni);

            // on demande la section "Generale" du fichier ini charger dans OConfCurr
            return OIni.IniReadValue("Generale", sParametre);
        }
        /// <summary>
        ///  renvoi du contenu du parametre passé en paramètre à partir de la rubrique souhaité
        /// </summary>
        /// <param name="rubrique">la rubrique en question</param>
        /// <param name="parametre">le parametre en question</param>
        /// <returns>la valeur du parametre</returns>
        public string RenvoiVariableIni(string rubrique, string parametre)
        {
            // This is created lazily from OConfCurr.FicIni in the same way as the single-argument
            // overload, and it shares the same instance.
            if (OIni == null)
                OIni = new Ini.IniFile(OConfCurr.FicIni);

            return OIni.IniReadValue(rubrique, parametre);
        }
        /// <summary>
        /// ecrit la valeur dans la balise du fichier de configuration 
        /// </summary>
        /// <param name="sParametre">la balise à modifier</param>
        /// <param name="sValeur">la valeur du paramètre</param>
        public void EcritVariableIni(string sParametre, string sValeur)
        {
            if (OIni == null)
                OIni = new Ini.IniFile(OConfCurr.FicIni);

            // This overload always writes to the "Generale" section.
            OIni.IniWriteValue("Generale", sParametre, sValeur);
        }
        /// <summary>
        /// ecrit la valeur dans la balise du fichier de configuration avec la balise de regroupement souhaité
        /// </summary>
        /// <param name="rubrique">la balise du regroupement à traiter</param>
        /// <param name="parametre">la balise à modifier</param>
        /// <param name="valeur">la valeur du paremetre</param>
        public void EcritVariableIni(string rubrique, string parametre, string valeur)
        {
            if (OIni == null)
                OIni = new Ini.IniFile(OConfCurr.FicIni);

            OIni.IniWriteValue(rubrique, parametre, valeur);
        }
        /// <summary>
        /// renvoi la couleur de fond pour l'application
        /// </summary>
        /// <returns>la couleur</returns>
        public System.Drawing.Color RecupBackGrdCfg()
        {
            // This is the default colour. It is kept when the setting is missing or cannot be
            // parsed, because every error is swallowed below.
            System.Drawing.Color OKnow = System.Drawing.Color.FromKnownColor(KnownColor.Control);
            try
            {
                // première valeur R, deuxième G, puis B
                string[] OValMod = RecupVariableSetting("couleurBackMod").Split(',');
                // Each part must be a whole number from 0 to 255, for example "200,220,240".
                // Values outside that range, or fewer than three parts, fall back to the default
                // colour.
                OKnow = System.Drawing.Color.FromArgb(Convert.ToByte(OValMod[0]), Convert.ToByte(OValMod[1]), Convert.ToByte(OValMod[2]));
            }            
            catch { }
            
            return OKnow;

        }
        #endregion

        #region fichier setting
        /// <summary>
        /// renvoi du contenu de la balise passée en paramètre
        /// </summary>
        /// <param name="sBalise">la balise à traiter</param>
        /// <returns>la valecur contenu dans la balise en chaine de caractère</returns>
        public string RecupVariableSetting(string sBalise )
        {
            // This returns null when the key is missing from the application settings.
            return ConfigurationManager.AppSettings[sBalise];
        }
        # endregion

        #region destructeur
        /// <summary>
        /// destructeur
        /// </summary>
        public void Dispose()
        {           
            // Clearing this reference makes the next INI access reopen the file from the current
            // OConfCurr.FicIni.
            OIni = null;
        }

        #endregion
        #endregion

    }

}
