using System;
using System.IO;
using System.Data;
using commun;
using ControlFiness;
using Quatevia.Pmsi.Genrsa;
using Configuration;
using WGENRSA.Genrsa;


namespace ETAPESTT
{
    /// <summary>
    /// Traitement des UM : création du fichier d'importation et alimentation des tables des UM.
    /// </summary>
    public partial class TraitUM
    {
        private int iACCESS = 1;

        /// <summary>
        /// Configuration de l'interface
        /// </summary>
        private Config _config;

        /// <summary>
        /// Chaîne de connexion à la base
        /// </summary>
        public string DataConnexion = string.Empty;

        /// <summary>
        /// Fichier récapitulatif XML
        /// </summary>
        public string FicRecapXml = string.Empty;

        /// <summary>
        /// Accès à la base de données
        /// </summary>
        public QUATEVIA.API.PP.UTILS.BD.AccesBD _connBDD = null;

        /// <summary>
        /// Configuration de l'interface
        /// </summary>
        public Config Configuration
        {
            get { return _config; }
            set { _config = value; }
        }

        private string _finess = string.Empty;
        /// <summary>
        /// Numero Finess
        /// </summary>    
        public string Finess
        {
            get { return _finess; }
            set { _finess = value; }
        }

        private string _annee = string.Empty;
        /// <summary>
        /// Année
        /// </summary>    
        public string Annee
        {
            get { return _annee; }
            set { _annee = value; }
        }

        private string _periode = string.Empty;
        /// <summary>
        /// Periode
        /// </summary>
        public string Periode
        {
            get { return _periode; }
            set { _periode = value; }
        }
        /// <summary>
        /// Chemin du fichier RSS en entree
        /// </summary>
        private string _FicEntOri = string.Empty;

        private string _ficSejEnt = string.Empty;
        /// <summary>
        /// Fichier des séjours en entrée
        /// </summary>
        public string FicSejEnt
        {
            set
            {
                if (File.Exists(value))
                    _FicEntOri = value;
                else
                    throw new FileNotFoundException(Messages_TRAIT_COH.WARN_MESSAGE_NFIC_RSS, value);

                // _ficSejEnt stays empty until Initialise has run, so Initialise must be called
                // before this setter. A missing source file throws here before anything is copied.
                Tools.CopierFichier(value, _ficSejEnt);
            }
            get { return _ficSejEnt; }
        }

        private string _ficUmEnt = string.Empty;

        private string _ficSejRetraite = string.Empty;

        public string FicSejRetraite
        {
            get { return _ficSejRetraite; }
        }
        /// <summary>
        /// Fichier des UM en entrée
        /// </summary>
        public string FicUmEnt
        {
            get { return _ficUmEnt; }
            set
            {
                // Unlike FicSejEnt, a missing file is ignored here without an error, and an
                // existing target is overwritten. The target path is only set by Initialise.
                if (File.Exists(value))
                    Tools.CopierFichier(value, _ficUmEnt, true);
            }
        }

        private long _nbRUMErrFormat = 0;
        /// <summary>
        /// Nombre de RUM en erreur de format
        /// </summary>
        public long nbRUMErrFormat
        {
            get { return _nbRUMErrFormat; }
            set { _nbRUMErrFormat = value; }
        }


        private CtrlFinessSrv _ctrlFiness;
        /// <summary>
        /// Contrôle des numéros Finess
        /// </summary>
        public CtrlFinessSrv CtrlFiness
        {
            get { return _ctrlFiness; }
            set { _ctrlFiness = value; }
        }

        public TraitUM()
        {
        }

        public void Initialise()
        {
            FicRecapXml = Rep.Wks + Cst.Utils.FIC_RECAP_XML;
            // fichier UM correspondant au fichier RSS
            _ficUmEnt = Configuration.dicDirAppli[ConfigClee.RepData] + "\\" + _finess + "_" + _annee + "_" + _periode + ".RSS.UM";
            // fichier SEJ retraité correspondant au fichier RSS
            _ficSejRetraite = Configuration.dicDirAppli[ConfigClee.RepData] + "\\" + _finess + "_" + _annee + "_" + _periode + ".SEJRSS.SEJ";
            // fichier SEJ correspondant au fichier RSS
            _ficSejEnt = Configuration.dicDirAppli[ConfigClee.RepData] + "\\" + _finess + "_" + _annee + "_" + _periode + ".RSS.SEJ";
            // The working file names are built from Finess, Annee and Periode, so these must be
            // set before Initialise runs. For example, 123456789, 2015 and 3 give
            // 123456789_2015_3.RSS.UM.
            if (Configuration.dicAppli[ConfigClee.ActiverContextDc] == "true")
            {                
                //réparatoire des fichiers 
                string repDef = Rep.Fmt;
                if (!Directory.Exists(repDef)) Directory.CreateDirectory(repDef);

                if (File.Exists(_ficUmEnt))
                    Tools.CopierFichier(_ficUmEnt, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".RSS.UM", true);
                if (File.Exists(_ficSejEnt))
                    Tools.CopierFichier(_ficSejEnt, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".RSS.SEJ", true);
                if (File.Exists(_ficSejRetraite))
                    Tools.CopierFichier(_ficSejRetraite, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".SEJRSS.SEJ", true);
                DataConnexion = "Data Source=" + QUATEVIA.Pmsi.Genrsa.Utils.Tools.CheminServeur(Configuration);
               
            }
            else
            {
                //réparatoire des fichiers 
                string repDef = Path.Combine(Path.GetDirectoryName(Rep.Wks), "Default");
                if (!Directory.Exists(repDef)) Directory.CreateDirectory(repDef);

                if (File.Exists(_ficUmEnt))
                    Tools.CopierFichier(_ficUmEnt, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".UM", true);
                if (File.Exists(_ficSejEnt))
                    Tools.CopierFichier(_ficSejEnt, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".SEJ", true);
                if (File.Exists(_ficSejRetraite))
                    Tools.CopierFichier(_ficSejRetraite, repDef + "\\" + _finess + "_" + _annee + "_" + _periode + ".SEJRSS.SEJ", true);
                DataConnexion = "Data Source=" + QUATEVIA.Pmsi.Genrsa.Utils.Tools.CheminServeur(Configuration);
            }
            // The database access is created only after DataConnexion is built in one of the two
            // branches above.
            _connBDD = new QUATEVIA.API.PP.UTILS.BD.AccesBD(DataConnexion);
            CtrlFiness = new CtrlFinessSrv(Configuration.dicDirAppli[ConfigClee.RepData] + @"\" + Cst.Appli.nomRefFiness);
        }

        /// <summary>
        /// Crée le fichier d'importation des UM puis renseigne les tables des UM.
        /// </summary>
        /// <param name="fichierRSS"> fichier rss complet avec logique de rattachement pour la creation de l'UM manquants dans le fichier fourni par l'etablissement</param>
        /// <param name="fichierInformationUM">fichier information UM fournir par l'etablissement.</param>
        /// <returns></returns>
        public bool TraitUmFic2Tab(string fichierRSS, string fichierInformationUM)
        {
            //Creation du fichier d'importation des UM
            if (!CreationFichierImportUM(fichierRSS, fichierInformationUM))
                return false;
            //Renseigne les tables d'importation avec les fichiers entrées
            if (!RenseigneTableUM_TYP(fichierInformationUM))
                return false;

            return true;

        }
        /// <summary>
        /// Crée le fichier d'importation dans la base a partir du fichier rss ou 
        /// du fichier UM donner par l'établissement.
        /// </summary>
        /// <param name="fichierRSS">Fichier RSS avec les sejours associés à chaque RUM</param>
        /// <param name="fichierUM">UM données par l'établissement</param>
        /// <returns>Boolean</returns>
        public bool CreationFichierImportUM(string fichierRSS, string fichierUM)
        {
            string sEnt = string.Empty;
            string fichierInfoUmImport = string.Empty;
            bool result;
            try
            {
                // suppression du fichier de travail précédent
                if (File.Exists(Rep.Wks + Cst.FicEntree.TmpImportUM))
                    File.Delete(Rep.Wks + Cst.FicEntree.TmpImportUM);

                // An empty UM file name means the import is built from the RSS file, and the UM
                // file name is taken from the configuration.
                if (fichierUM == string.Empty)
                {
                    // pas de fichier UM fourni : on part du fichier RSS
                    fichierInfoUmImport = fichierRSS;
                    sEnt = RenvoiFicUm(fichierRSS);
                }
                else
                {
                    fichierInfoUmImport = fichierUM;
                    sEnt = RenvoiFicUmImport();
                }

                // An empty name, for example when the ini key cannot be read, stops the import
                // before any file is generated.
                if (sEnt == string.Empty)
                    return false;

                Tools.GenereFichierImportUM(fichierInfoUmImport, Cst.FicEntree.TmpImportUM, Rep.Wks, sEnt);
                result = true;
            }
            catch
            {
                // Any exception in the steps above becomes a false return value, so the caller
                // cannot tell which step failed.
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Renseigne les tables des UM à partir du fichier d'importation des UM
        /// </summary>
        /// <param name="nomFicUM">fichier des UM fourni par l'établissement</param>
        public bool RenseigneTableUM_TYP(string nomFicUM)
        {

            bool result;
            // The temporary table is dropped before the import, so a table left over from an
            // earlier run is not reused.
            _connBDD.ExecuteRequete("exec DB2_1_Drop_Table_TEMP '__SQL__RENSEIGNETABLEUM_TYP'");

            try
            {
                DataTable regListref = new DataTable();
                regListref = RenvoiTabRef();
                regListref.Dispose();
                // renseigner la table des UM a partir du fichier d'importation
                if (_connBDD.ImporteFichier(Rep.Wks + Cst.FicEntree.TmpImportUM, "UM_TYP_ORU", iACCESS))
                {
                    //Renseigne les tables d'importation avec les fichiers entrées
                    _connBDD.ExecuteRequete(@"fct.ImportUM");

                    // The current UM list is rebuilt only when no UM file was supplied, that is,
                    // when the UMs come from the RSS file.
                    if (nomFicUM == string.Empty)
                        TraitListeUmActuelleSAE();

                    _connBDD.ExecuteRequete("exec DB2_UM_3_PreControleUmInconnu '" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "','" + EchappeSql(Periode) + "'");

                }
                else
                    throw new OException("DB2_VERIF_UM : pas de traitement des UM pour l'importation du fichier d'UM, Non généré. Contacter l'administrateur pour vérifier les conditions de génération.");

                // The SAE procedures run only for a UM file that is named and exists. They run in
                // this order: 2, then 1.
                if (File.Exists(nomFicUM) && nomFicUM != string.Empty)
                {
                    _connBDD.ExecuteRequete("exec DB2_UM_2_RenseigneUMSAE '" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "','" + EchappeSql(Periode) + "'");
                    _connBDD.ExecuteRequete("exec DB2_UM_1_RenseigneUMSAE '" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "','" + EchappeSql(Periode) + "'");
                }
                _connBDD.ExecuteRequete("exec DB2_1_TraitUMreferenceSejourHosp"); // verifier les concordances des sejours avec rum du fichier d'importation
                // This procedure takes its arguments as Periode, Finess, Annee, which is not the
                // order used by the other calls.
                _connBDD.ExecuteRequete("exec DB2_1_TraitUMreferenceRum '" + EchappeSql(Periode) + "','" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "'");
                _connBDD.ExecuteRequete("exec DB2_1_TraitUMdateEntreeSortie");
                _connBDD.ExecuteRequete("exec DB2_1_CalculClefArbreSejourHosp");

                // The exports run after the reference checks, the entry and exit dates and the
                // tree key have been computed on the stays.
                _connBDD.ExecuteRequete("exec DB2_UM_4_ExportUmSAE '" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "','" + EchappeSql(Periode) + "'");
                _connBDD.ExecuteRequete("exec DB2_UM_4_ExportSejInconnu '" + EchappeSql(Finess) + "','" + EchappeSql(Annee) + "','" + EchappeSql(Periode) + "'");
                _connBDD.ExecuteRequete("exec DB2_1_ResumeCodageErr");
                result = true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
        /// <summary>
        /// Renvoi le nom du fichier UM associé à un FICHIER RSS
        /// </summary>
        /// <param name="sNomFic"></param>
        /// <returns></returns>
        public string RenvoiFicUm(string sNomFic)
        {

            // The UM file name comes from the SA1_FICHIER section, key UM, of the automatic
            // configuration file. A read error gives an empty string.
            var ini = new Ini.IniFile(_config.ConfigAuto);

            try
            {
                return ini.ReadString("SA1_FICHIER", "UM");
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Renvoi le nom du fichier d'importation des UM
        /// </summary>
        /// <returns></returns>
        public string RenvoiFicUmImport()
        {
            return Configuration.dicDirAppli[ConfigClee.RepData] + "\\" + "import_um.writ";
        }

        /// <summary>
        /// Remplit la table des effectifs d'UM dans la BD à partir du fichier d'entées
        /// </summary>
        public void RenseigneTableTAB_EFFRUM()
        {
            DataTable lstatcomplget;
            int x;

            // The temporary table is dropped first, so the query below rebuilds it from the
            // current import.
            _connBDD.ExecuteRequete(@"exec DB2_1_Drop_Table_TEMP '__SQL__RENSEIGNETAB_EFFRUM(1_47)'");

            lstatcomplget = new DataTable();

            lstatcomplget = _connBDD.RenvoiTable("fct.import_V2003_TAB_EFFRUM", "__SQL__RENSEIGNETABEFFRUM");

            // Column 0 is not used. Column 1 is inserted as quoted text. Columns 2 to 6 are
            // inserted without quotes, so they must convert to numeric SQL literals. The last
            // value is always 0.
            for (x = 0; x < lstatcomplget.Rows.Count; x++)
            {

                _connBDD.ExecuteRequete(@"INSERT INTO TAB_EFFRUM Values ('" + EchappeSql(lstatcomplget.Rows[x][1].ToString()) + "'," + lstatcomplget.Rows[x][2].ToString() + "," + lstatcomplget.Rows[x][3].ToString() + "," + lstatcomplget.Rows[x][4].ToString() + "," + lstatcomplget.Rows[x][5].ToString() + "," + lstatcomplget.Rows[x][6].ToString() + ",0)");

                // The same row is written to both headcount tables, which keeps them the same for
                // this import.
                _connBDD.ExecuteRequete(@"INSERT INTO TAB_EFFRUM_AMMG Values ('" + EchappeSql(lstatcomplget.Rows[x][1].ToString()) + "'," + lstatcomplget.Rows[x][2].ToString() + "," + lstatcomplget.Rows[x][3].ToString() + "," + lstatcomplget.Rows[x][4].ToString() + "," + lstatcomplget.Rows[x][5].ToString() + "," + lstatcomplget.Rows[x][6].ToString() + ",0)");
            }

            lstatcomplget.Dispose();

        }

        public bool TraitListeUmActuelleSAE()
        {
            // The temporary table is dropped before and after the list import, so the later
            // procedures never read a stale copy.
            _connBDD.ExecuteRequete("exec DB2_1_Drop_Table_TEMP '__SQL__RENSEIGNETABLEUM_TYP_(1_45)'");
            _connBDD.ExecuteRequete("exec DB2_1_Drop_Table_TEMP '__SQL_DC_UM_3_PreControleUmInconnu'");
            _connBDD.ExecuteRequete("exec fct.ImportListUM EXEC fct.ButRenseigneUmProvenanceUM");
            _connBDD.ExecuteRequete("exec DB2_1_Drop_Table_TEMP '__SQL__RENSEIGNETABLEUM_TYP_(1_45)'");
            _connBDD.ExecuteRequete("exec DB2_1_RenseigneUMSejourHosp");
            _connBDD.ExecuteRequete("exec DB2_1_RenseigneUMReferenceRum");
            // This method always returns true. Failures surface only as exceptions from the
            // database calls.
            return true;

        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête SQL
        /// </summary>
        private static string EchappeSql(string valeur)
        {
            // Quotes are doubled so that a value stays inside its SQL string literal. For example,
            // l'UM becomes l''UM. A null value stays null.
            return valeur == null ? null : valeur.Replace("'", "''");
        }
    }
}
