namespace Configuration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The folders, files and settings the processing engine reads from the configuration. Each
    /// folder can be set by the caller; until then it follows the folders of the campaign that
    /// the constructor computed.
    /// </summary>
    public partial class Config
    {
        /// <summary>Key of the DEFIS coding parameters in the interface settings.</summary>
        public static string MODEDEFIS = "t_ParametresCodageDefis";

        /// <summary>Encoding of the processing's text files.</summary>
        public static Encoding enc = Encoding.Default;

        private string _repTravail, _repTraitement, _repApplication, _repBases, _repFormats, _repExploit, _repTT, _repGenrsa, _racineFicTt,
            _dirTrace, _dirInfo, _wrkDir, _ficEtatsNonConform, _repExportRss, _quateviaGenrsa, _repPartielExpROR, _pathXMLUnit,
            _fichierIni, _fichierConfig, _configAuto, _sRepSortie, _sRepTravail, _vise112, _etap1TraExplic;

        /// <summary>Work folder of the campaign, ending with a backslash.</summary>
        public string RepTravail { get { return _repTravail ?? DirWks + @"\"; } set { _repTravail = value; } }
        public string RepTraitement { get { return _repTraitement ?? DirWks; } set { _repTraitement = value; } }
        public string sRepTravail { get { return _sRepTravail ?? DirWks; } set { _sRepTravail = value; } }
        /// <summary>Work folder where the external steps write, ending with a backslash.</summary>
        public string WRKDIRectional { get { return _wrkDir ?? DirWks + @"\"; } set { _wrkDir = value; } }
        public string RepTT { get { return _repTT ?? DirWks; } set { _repTT = value; } }
        public string REP_GENRSA { get { return _repGenrsa ?? DirWks; } set { _repGenrsa = value; } }
        /// <summary>Path of the processing's files without their extension.</summary>
        public string RacineFicTt { get { return _racineFicTt ?? DirWks + @"\" + RenvoiNomLogiciel(); } set { _racineFicTt = value; } }
        public string RepApplication { get { return _repApplication ?? _dirApp; } set { _repApplication = value; } }
        public string QUATEVIA_GENRSA { get { return _quateviaGenrsa ?? _dirApp; } set { _quateviaGenrsa = value; } }
        /// <summary>Folder of the databases, ending with a backslash.</summary>
        public string RepBases { get { return _repBases ?? Quatevia.Pmsi.Genrsa.Rep.Bd; } set { _repBases = value; } }
        public string RepBase { get { return RepBases; } set { RepBases = value; } }
        public string RepFormats { get { return _repFormats ?? _dirFmt; } set { _repFormats = value; } }
        public string RepExploit { get { return _repExploit ?? DirExp; } set { _repExploit = value; } }
        public string REP_EXPORT_RSS { get { return _repExportRss ?? DirExp; } set { _repExportRss = value; } }
        public string RepPartielExpROR { get { return _repPartielExpROR ?? DirExp; } set { _repPartielExpROR = value; } }
        public string sRepSortie { get { return _sRepSortie ?? DirExp; } set { _sRepSortie = value; } }
        /// <summary>Folder of the traces (logs) of the processing.</summary>
        public string DIRTRACE { get { return _dirTrace ?? DirLog; } set { _dirTrace = value; } }
        /// <summary>Folder of the information files of the processing (controls).</summary>
        public string DIRINFO { get { return _dirInfo ?? DirCtl; } set { _dirInfo = value; } }
        /// <summary>Folder of the reports of the non-conforming stays.</summary>
        public string FICETATsNonConform { get { return _ficEtatsNonConform ?? DirMnf; } set { _ficEtatsNonConform = value; } }
        /// <summary>Folder of the reference tables of the medical units.</summary>
        public string PathXMLUnit { get { return _pathXMLUnit ?? _dirRef; } set { _pathXMLUnit = value; } }
        /// <summary>Folder of the formats, ending with a backslash.</summary>
        public string Vise112 { get { return _vise112 ?? _dirFmt + @"\"; } set { _vise112 = value; } }
        /// <summary>Include file given to the first step (none by default).</summary>
        public string Etap1TraExplic { get { return _etap1TraExplic ?? string.Empty; } set { _etap1TraExplic = value; } }
        public string FichierIni { get { return _fichierIni ?? _ficIni; } set { _fichierIni = value; } }
        public string FichierConfig { get { return _fichierConfig ?? _ficIni; } set { _fichierConfig = value; } }
        private string _chaineConnexion;
        /// <summary>Connection string of the program's database (Fic.bddGenrsa).</summary>
        public string Chaineconnexion { get { return _chaineConnexion ?? "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Quatevia.Pmsi.Genrsa.Fic.bddGenrsa; } set { _chaineConnexion = value; } }
        /// <summary>Settings file of the program, where the windows keep their parameters.</summary>
        public string GetParam() { return FichierIni; }
        /// <summary>Settings file of the automatic processing.</summary>
        public string ConfigAuto { get { return _configAuto ?? _ficIni; } set { _configAuto = value; } }

        private Dictionary<string, string> _repertoires;

        /// <summary>
        /// Named folders and files of the processing: ERRCOPY, the error log of the external steps,
        /// and REPINVENT, their processing log, both in the logs folder; repertoire_commande, the
        /// folder of the scripts and legend files of the engine (the work folder).
        /// </summary>
        public Dictionary<string, string> Repertoires
        {
            get
            {
                if (_repertoires == null)
                    _repertoires = new Dictionary<string, string> { { "ERRCOPY", DirLog + @"\ERRCOPY.log" }, { "REPINVENT", DirLog + @"\REPINVENT.log" }, { "repertoire_commande", DirWks } };
                return _repertoires;
            }
            set { _repertoires = value; }
        }
        private Dictionary<WGENRSA.Genrsa.ConfigClee, string> _dicAppli, _dicDirAppli;

        /// <summary>Settings of the application (ActiverContextDc: the application setting of that name, "false" without it).</summary>
        public Dictionary<WGENRSA.Genrsa.ConfigClee, string> dicAppli
        {
            get
            {
                if (_dicAppli == null)
                    _dicAppli = new Dictionary<WGENRSA.Genrsa.ConfigClee, string> { { WGENRSA.Genrsa.ConfigClee.ActiverContextDc, RecupSetting("ActiverContextDc", "false") } };
                return _dicAppli;
            }
            set { _dicAppli = value; }
        }

        /// <summary>Folders of the application (RepData: the work folder of the campaign).</summary>
        public Dictionary<WGENRSA.Genrsa.ConfigClee, string> dicDirAppli
        {
            get
            {
                if (_dicDirAppli == null)
                    _dicDirAppli = new Dictionary<WGENRSA.Genrsa.ConfigClee, string> { { WGENRSA.Genrsa.ConfigClee.RepData, DirWks } };
                return _dicDirAppli;
            }
            set { _dicDirAppli = value; }
        }

        private static string RecupSetting(string cle, string defaut)
        {
            return System.Configuration.ConfigurationManager.AppSettings[cle] ?? defaut;
        }

        /// <summary>A named value: from Repertoires, else from the application settings.</summary>
        public string this[string cle]
        {
            get
            {
                string valeur;
                if (Repertoires.TryGetValue(cle, out valeur))
                    return valeur;
                return System.Configuration.ConfigurationManager.AppSettings[cle];
            }
        }

        /// <summary>Same as the indexer.</summary>
        public string getLib(string cle)
        {
            return this[cle];
        }

        public string fCLEF_PARAM_INI() { return FichierIni; }
        public string fREP_APPLI() { return RepApplication; }
        public string fREP_TABLES() { return _dirTab; }
        public string fREP_TRAVAIL() { return sRepTravail; }
        public string fREP_RESULTATS() { return RepExploit; }
        public string fREP_SORTIE() { return sRepSortie; }
        public string fVERSION() { return RenvoiVersionLogiciel(); }

        /// <summary>
        /// Copies the lines of a section of a file ("[NAME]" line up to the next "[" line, both
        /// left out) into the output file, created in the given folder when it has no folder.
        /// 0 when the section was copied, 1 when the file or the section is missing.
        /// </summary>
        public static int ReadFileSection(string fichier, string section, string repertoire, string sortie)
        {
            if (!File.Exists(fichier))
                return 1;
            if (Path.GetDirectoryName(sortie) == string.Empty)
                sortie = Path.Combine(repertoire, sortie);
            bool dansSection = false, trouvee = false;
            using (StreamReader lecteur = new StreamReader(fichier, enc))
            using (StreamWriter ecrivain = new StreamWriter(sortie, false, enc))
            {
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                {
                    if (ligne.TrimStart().StartsWith("["))
                    {
                        dansSection = string.Equals(ligne.Trim(), section, StringComparison.OrdinalIgnoreCase);
                        trouvee |= dansSection;
                    }
                    else if (dansSection)
                        ecrivain.WriteLine(ligne);
                }
            }
            return trouvee ? 0 : 1;
        }
    }
}
