using System.Windows.Forms;

namespace Configuration
{
    /// <summary>
    /// The settings of the window read and written by name in the ini file ("Generale" section
    /// unless a section is given; an option is on when its value is "O").
    /// </summary>
    public partial class GestionInterface
    {
        /// <summary>Works on the given ini file instead of the one of OConfCurr.</summary>
        public GestionInterface(string fichierIni)
        {
            OIni = new Ini.IniFile(fichierIni);
        }

        public string this[string cle]
        {
            get { return RenvoiVariableIni(cle); }
            set { EcritVariableIni(cle, value); }
        }

        public string this[string classe, string cle]
        {
            get { return RenvoiVariableIni(classe, cle); }
            set { EcritVariableIni(classe, cle, value); }
        }

        public string AnneeTraitement
        {
            get { return RenvoiVariableIni("AnneeTraitement"); }
            set { EcritVariableIni("AnneeTraitement", value); }
        }

        public string periodeTraitement
        {
            get { return RenvoiVariableIni("periodeTraitement"); }
            set { EcritVariableIni("periodeTraitement", value); }
        }

        /// <summary>Kind of medical units processed (0 when not set): the MED / ATU mode the window's Load reads back from t_ModePMSI.</summary>
        public int TypeUMTraitement
        {
            get { int type; int.TryParse(RenvoiVariableIni("t_ModePMSI"), out type); return type; }
            set { EcritVariableIni("t_ModePMSI", value.ToString()); }
        }

        /// <summary>The input is a DEFIS archive: the DEFIS mode the window's menu switches (Config.MODEDEFIS "1").</summary>
        public bool ImportArchive
        {
            get { return RenvoiVariableIni(Config.MODEDEFIS) == "1"; }
        }

        /// <summary>The input is the RSS file and the optional files (DEFIS mode off).</summary>
        public bool ImportFichiers
        {
            get { return !ImportArchive; }
        }

        /// <summary>The partial withdrawals are handled: the option radiationsPartielles.</summary>
        public bool GestionRadiations
        {
            get { return radiationsPartielles; }
            set { EcritVariableIni(Pmsi.ressources.Musees.Txt.variableApplication.radiationPartielles, value ? "O" : "N"); }
        }

        /// <summary>The partial withdrawals menu is shown when the option is on.</summary>
        public bool i_AfficherRadPart
        {
            get { return radiationsPartielles; }
        }

        public string GetEnInterrogatif(string cle)
        {
            return RenvoiVariableIni(cle);
        }

        public void SetValeur(string cle, string valeur)
        {
            EcritVariableIni(cle, valeur);
        }

        /// <summary>The year chosen in the combo.</summary>
        public string ReadValue(ComboBox combo)
        {
            return RenvoiAnnee(combo);
        }

        /// <summary>The period chosen in the combo ("0" for the whole year).</summary>
        public string GetPeriode(ComboBox combo)
        {
            return RenvoiPer(combo);
        }

        /// <summary>A parameter of the connection strings (section "ChaineConnexion").</summary>
        public string paramChaineConnexion(string cle)
        {
            return RenvoiVariableIni("ChaineConnexion", cle);
        }

        public void alimenterParam(string cle, string valeur)
        {
            EcritVariableIni("ChaineConnexion", cle, valeur);
        }
    }
}
