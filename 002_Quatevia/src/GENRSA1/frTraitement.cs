/*
 * Runs the main window of a PMSI processing program in a three-step workflow, after Main has made
 * sure only one instance runs and has set up the working folders. Step 1 (btTraitChoixUm_Click)
 * checks and purges the stay file, can import a unit file, and opens frEnrgt so the user can edit
 * the medical units; saving sets bValidUm. Step 2 (btLant_Click) needs bValidUm and a valid
 * unit-file signature, checks the input combination with VerifFicInterface, and runs
 * EtapTrait.Traitement, which records the export path and sets bLancementValExport. Step 3 either
 * copies that export file to a folder or hands its path to e-POP through epop.ini. The handlers
 * share bValidUm, bLancementValExport, sFicEntAnsi, sFicExport and the current EtapTrait/TraitUM
 * objects. Choosing a new RSS or unit file, or a new period, clears bValidUm and so forces step 1
 * again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using commun;
using Ini;
using configuration;
using ETAPESTT;
using UtilRecUM;
using CtrlFormat114;
using Quatevia.Pmsi.Genrsa;

namespace GENRSA1
{
    #region class frTraitement
    public class frTraitement : System.Windows.Forms.Form
    {
        /// <summary>
        /// Becomes true only after Traitement returns without throwing in btLant_Click, and is
        /// reset to false at the start of each launch. Both export handlers refuse to run while it
        /// is false, so a failed launch cannot export the file of an earlier run.
        /// </summary>
        private bool bLancementValExport = false;
        /// <summary>
        /// Set from frEnrgt.bResEnrgt at the end of step 1, and required by step 2. It is cleared
        /// after a successful launch, after a duplicate-RSS-number failure, and when a new RSS
        /// file, unit file or period is chosen. While it is true, clicking step 1 again reopens the
        /// unit dialog in "MOD" mode on the existing objects instead of rebuilding everything.
        /// </summary>
        private bool bValidUm = false;
        /// <summary>
        /// Filled in frTraitement_Load from EtapTrait.CalcCtlVersion and passed at once to
        /// OConfig.VerifSig.
        /// </summary>
        private string sSignature = string.Empty;
        /// <summary>
        /// Path of the purged stay file that step 1 produces through CreaFicEpur; btLant_Click
        /// copies it into a local and passes it to Traitement.
        /// </summary>
        private string sFicEntAnsi = "";
        /// <summary>
        /// Export file path taken from OEtapTtCur.sFicExp after a launch; it is the source file for
        /// both the folder export and the e-POP export.
        /// </summary>
        private string sFicExport = string.Empty;
        private System.Windows.Forms.MenuItem mnVisu;
        private System.Windows.Forms.MenuItem mnCRGenrsa;
        private System.Windows.Forms.MenuItem mnDifGrp;
        private System.Windows.Forms.MenuItem mnCRChain;
        private System.Windows.Forms.MenuItem mnErrChain;
        private System.Windows.Forms.TextBox ztPathAno;
        private System.Windows.Forms.Button btPathAno;
        private System.Windows.Forms.Label lbPathAno;
        private System.Windows.Forms.MainMenu mnNouvTrait;
        private System.Windows.Forms.Button btRet;
        private System.Windows.Forms.MenuItem mnConfig;
        private System.Windows.Forms.MenuItem mnText;
        private System.Windows.Forms.MenuItem mnHTML;
        /// <summary>
        /// Reused by every browse button through RenvoiFicFileDlg, which resets its title, start
        /// folder and filter on each call.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog oFileDlg;
        private System.Windows.Forms.MenuItem mnSep;
        private System.Windows.Forms.StatusBar sbProg;
        private System.Windows.Forms.StatusBarPanel sbEtape;
        private System.Windows.Forms.Button btExp;
        private System.Windows.Forms.MenuItem mnParam;
        private System.Windows.Forms.MenuItem mnPeriode;
        private System.Windows.Forms.Button btAide;
        private System.Windows.Forms.Panel pnTraitRsa;
        private System.Windows.Forms.Panel pnExp;
        private System.Windows.Forms.GroupBox gbHospPmsi;
        /// <summary>
        /// Checked by default. Its state is read by VerifFicInterface to decide whether a missing
        /// HOSP-PMSI file needs a confirmation or an error.
        /// </summary>
        private System.Windows.Forms.CheckBox chbHospPmsi;
        private System.Windows.Forms.Label lbPathHosp;
        private System.Windows.Forms.TextBox ztPathHosp;
        private System.Windows.Forms.Button btPathHosp;
        private System.Windows.Forms.TextBox ztPathRss;
        private System.Windows.Forms.Button btPathRss;
        private System.Windows.Forms.Label lbPathRss;
        private System.Windows.Forms.MenuItem mnPoint;
        private System.Windows.Forms.MenuItem mnApropos;
        /// <summary>
        /// Disabled in frTraitement_Load when the folder check fails, so a launch cannot start with
        /// unusable folders.
        /// </summary>
        private System.Windows.Forms.Button btLant;
        private System.Windows.Forms.Button btExpEpop;
        private System.Windows.Forms.GroupBox gbFicComp;
        private System.Windows.Forms.Label lbDmiComp;
        private System.Windows.Forms.Label lbMedComp;
        private System.Windows.Forms.Label lbDvE;
        private System.Windows.Forms.TextBox ztDveComp;
        private System.Windows.Forms.TextBox ztMedComp;
        private System.Windows.Forms.TextBox ztDmiComp;
        private System.Windows.Forms.Button btDmiComp;
        private System.Windows.Forms.Button btDveComp;
        private System.Windows.Forms.Button btMedComp;
        private System.Windows.Forms.MenuItem mnManuel;
        private System.Windows.Forms.MenuItem mnCRComp;
        private System.Windows.Forms.Panel pnTraitUm;
        private System.Windows.Forms.Button btTraitChoixUm;
        private System.Windows.Forms.Button btAideUM;
        private System.Windows.Forms.Button btParcourirUM;
        private System.Windows.Forms.Label lbImportUM;
        private System.Windows.Forms.TextBox tbFicUMImport;
        private System.Windows.Forms.MenuItem mnCRImpUM;
        /// <summary>
        /// Used only by RenvoiFicSaveDlg, which refuses destinations inside the install folder.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog oSaveDlg;
        private System.Windows.Forms.Button btClear1;
        private System.Windows.Forms.Button btCLear2;
        private System.Windows.Forms.Button btClear3;
        private System.Windows.Forms.Button btClear4;
        private System.Windows.Forms.Button btClear5;
        private System.Windows.Forms.Button btClear6;
        private System.Windows.Forms.Button btClear7;
        /// <summary>
        /// Shared by btExp_Click, for the export folder, and btExpEpop_Click, for the e-POP folder;
        /// the description and the new-folder button setting left by one handler are still in place
        /// when the other opens it.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fbdSvExp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// OGstTt and OCnfTt are created once in the constructor. OGstTt.OConfCurr points at
        /// OCnfTt, so ini reads and writes through either one use the same configuration.
        /// </summary>
        private configuration.OGestionInterface OGstTt;
        private configuration.OConfig OCnfTt;
        /// <summary>
        /// OEtapTtCur and OTtUmCur start as empty objects. Step 1 replaces them with its own fresh
        /// instances once the unit dialog has been reached, and step 2 then works on those.
        /// </summary>
        private ETAPESTT.EtapTrait OEtapTtCur;
        private ETAPESTT.TraitUM OTtUmCur;
        private MenuItem menuItem1;
        private MenuItem mnSejNonValSynthese;
        private MenuItem mnSejNonValDetail;
        private MenuItem mnNumeroRssDoublons;
        private Button btPrestComp;
        private TextBox ztPrestComp;
        private Button btClear8;
        private Label lbPrestComp;
        private MenuItem mnGuide;
        private Button btPrestInterEtab;
        private TextBox ztPrestInterEtab;
        private Button btClearZtInterEtab;
        private Label lbPrestInterEtab;
        private MenuItem mnRepExecution;
        private MenuItem mnInfosSysteme;
        private MenuItem menuItem3;
        private MenuItem RecapAutorisationsUM;
        private Button btDialysesPerito;
        private Button btClearZtDialysesPerito;
        private TextBox ztDialysesPerito;
        private Label lblDialysesPerito;

        #region Constructeurs
        //Constructeur par défaut
        public frTraitement()
        {
            // The busy cursor stays on until frTraitement_Load sets it back to Default, after the
            // signature check.
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;

            bLancementValExport = false;
            bValidUm = false;
            sFicEntAnsi = "";

            // Test si fichier allUsers.par existe :
            bool bParamAll = false;
            // Exactly one of the three flags becomes true. The all-users parameter file wins over
            // the per-user file, and the default mode applies only when neither exists. The
            // matching static Moteur flag records the choice for the rest of the program.
            bool bParamUser = false;
            bool bParamDefaut = false;
            try
            {
                // Fic.allUsers is checked first, so when both parameter files exist the per-user
                // file is never looked at.
                if (File.Exists(Fic.allUsers))
                {
                    bParamAll = true;
                    Moteur.paramAllUsers = true;
                }
                else if (File.Exists(Fic.user))
                {
                    bParamUser = true;
                    Moteur.paramUser = true;
                }
                else
                {
                    bParamDefaut = true;
                    Moteur.paramParDefaut = true;
                }

                // The QUATEVIA and Genrsa roots are created here only in default mode, and only
                // when both paths are non-empty; in parameter-file modes they are left alone.
                if ((bParamDefaut) && (Rep.QUATEVIA != string.Empty) && (Rep.Genrsa != string.Empty))
                {
                    if (!System.IO.Directory.Exists(Rep.QUATEVIA))
                    {
                        System.IO.Directory.CreateDirectory(Rep.QUATEVIA);
                    }

                    if (!System.IO.Directory.Exists(Rep.Genrsa))
                    {
                        System.IO.Directory.CreateDirectory(Rep.Genrsa);
                    }

                }


                // The backup, sys and database folders are created in every mode. CreateDirectory
                // runs only when a folder is missing, so existing content is kept.
                if (!System.IO.Directory.Exists(Rep.Svg))
                {
                    System.IO.Directory.CreateDirectory(Rep.Svg);
                }

                if (!System.IO.Directory.Exists(Rep.Genrsa + @"sys\"))
                {
                    System.IO.Directory.CreateDirectory(Rep.Genrsa + @"sys\");
                }

                if (!System.IO.Directory.Exists(Rep.Bd))
                {
                    System.IO.Directory.CreateDirectory(Rep.Bd);
                }

                // The migration of files from the user profile into the configured folders runs
                // only when a parameter file was found.
                if ((bParamAll) || (bParamUser))
                {
                    // Seul le répertoire de sauvegarde est renseigné : on affiche un message,
                    // car on ne gère que deux cas, soit on indique le répertoire de travail, soit les deux

                    if ((Rep.RepTravail == string.Empty) && ((Rep.RepSauvegarde != string.Empty)))
                    {
                        // The message says the application will close, but execution continues
                        // after it is dismissed.
                        string msg = " L'application va se fermer. Vous ne pouvez pas renseigner uniquement le répertoire de sauvegarde. ";
                        msg += "Le répertoire de travail peut être renseigné seul ou avec le répertoire de sauvegarde. ";
                        msg += "Veuillez modifier votre fichier allusers.par du dossier d'installation de GENRSA.";

                        MessageBox.Show(msg, "GENRSA - Problème de paramétrage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }


                    // On déplace les fichiers du dossiers QUATEVIA vers le répertoire wgenrsa
                    string sFicSys = Rep.AppData + "\\QUATEVIA\\Genrsa\\sys\\bd\\genrsa.mdb";
                    // The database is moved only when the destination has none. The source is
                    // deleted right after either way, so when both exist the profile copy is
                    // discarded and the configured one is kept.
                    string sFicWkk = Rep.Bd + @"genrsa.mdb";
                    if ((File.Exists(sFicSys)) && (!File.Exists(sFicWkk)))
                    {
                        File.Move(sFicSys, sFicWkk);
                    }
                    if (File.Exists(sFicSys))
                    {
                        File.Delete(sFicSys);
                    }

                    // The ini file follows the same pattern: it is moved only if the Genrsa copy
                    // is absent, and the profile copy is then deleted in every case.
                    string sFicIni = Rep.AppData + "\\wgenrsa.ini";
                    if ((File.Exists(sFicIni)) && (!File.Exists(Rep.Genrsa + "wgenrsa.ini")))
                    {
                        File.Move(sFicIni, Path.Combine(Rep.RepTravail, "wgenrsa.ini"));
                    }
                    if (File.Exists(sFicIni))
                    {
                        File.Delete(sFicIni);
                    }


                    // Copie sauvegarde
                    System.IO.DirectoryInfo thisDirectory = new System.IO.DirectoryInfo(Rep.AppData + "\\QUATEVIA\\Genrsa\\sauvegarde");
                    // A missing profile backup folder yields an empty array, so the move loop
                    // below does nothing.
                    System.IO.FileInfo[] arFileInfo = thisDirectory.Exists ? thisDirectory.GetFiles() : new System.IO.FileInfo[0];     // Tableau contenant la liste des fichiers          

                    // The inner try stops at the first file that fails to move. Files moved before
                    // it stay moved, the rest stay in the profile, and the error is shown without
                    // ending the constructor.
                    try
                    {
                        for (Int32 iter = 0; iter < arFileInfo.Length; iter++)
                        {

                            File.Move(arFileInfo[iter].FullName, Path.Combine(Rep.Svg, arFileInfo[iter].Name));

                        }
                    }
                    catch (Exception exp)
                    {
                        string msg = "Erreur dans la recopie des fichiers de sauvegarde de votre profil utilisateur vers le répertoire de sauvegarde paramétré. ";
                        msg += System.Environment.NewLine;
                        msg += "L'erreur est la suivante : " + exp.Message;

                        MessageBox.Show(msg, "Problème lancement GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }


            }
            catch (Exception exp)
            {
                // Any failure while preparing folders is shown but not rethrown; the form is still
                // built and opened.
                string msg = "Erreur dans l'initialisation de GENRSA - Erreur 1 : changement répertoire d'exécution.";
                msg += System.Environment.NewLine;
                msg += "L'erreur est la suivante : " + exp.Message;
                MessageBox.Show(msg, "Problème lancement GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            #region Gestion classe
            // The worker objects are created after the folder setup. The same OConfig instance is
            // then handed to OGstTt, OEtapTtCur and OTtUmCur so all three read one configuration.
            this.OEtapTtCur = new ETAPESTT.EtapTrait();
            this.OTtUmCur = new ETAPESTT.TraitUM();

            // The configuration is built from the executable path, before anything else reads ini
            // values.
            this.OCnfTt = new configuration.OConfig(Application.ExecutablePath);
            this.OGstTt = new configuration.OGestionInterface();
            this.OGstTt.OConfCurr = OCnfTt;
            this.OEtapTtCur.OCnfCur = OCnfTt;
            this.OTtUmCur.OCnfCur = OCnfTt;


            // The background color comes from configuration and is set before InitializeComponent.
            // chbHospPmsi_CheckedChanged later copies this parent color back onto the HOSP group
            // box.
            this.BackColor = OGstTt.RecupBackGrdCfg();
            #endregion

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Methode required for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frTraitement));
            this.mnNouvTrait = new System.Windows.Forms.MainMenu( this.components);
            this.mnVisu = new System.Windows.Forms.MenuItem();
            this.mnConfig = new System.Windows.Forms.MenuItem();
            this.mnText = new System.Windows.Forms.MenuItem();
            this.mnHTML = new System.Windows.Forms.MenuItem();
            this.mnSep = new System.Windows.Forms.MenuItem();
            this.mnCRGenrsa = new System.Windows.Forms.MenuItem();
            this.mnDifGrp = new System.Windows.Forms.MenuItem();
            this.mnCRChain = new System.Windows.Forms.MenuItem();
            this.mnErrChain = new System.Windows.Forms.MenuItem();
            this.mnCRComp = new System.Windows.Forms.MenuItem();
            this.mnCRImpUM = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnSejNonValSynthese = new System.Windows.Forms.MenuItem();
            this.mnSejNonValDetail = new System.Windows.Forms.MenuItem();
            this.mnNumeroRssDoublons = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.RecapAutorisationsUM = new System.Windows.Forms.MenuItem();
            this.mnParam = new System.Windows.Forms.MenuItem();
            this.mnPeriode = new System.Windows.Forms.MenuItem();
            this.mnRepExecution = new System.Windows.Forms.MenuItem();
            this.mnPoint = new System.Windows.Forms.MenuItem();
            this.mnApropos = new System.Windows.Forms.MenuItem();
            this.mnManuel = new System.Windows.Forms.MenuItem();
            this.mnGuide = new System.Windows.Forms.MenuItem();
            this.mnInfosSysteme = new System.Windows.Forms.MenuItem();
            this.ztPathAno = new System.Windows.Forms.TextBox();
            this.btPathAno = new System.Windows.Forms.Button();
            this.lbPathAno = new System.Windows.Forms.Label();
            this.btRet = new System.Windows.Forms.Button();
            this.oFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.sbProg = new System.Windows.Forms.StatusBar();
            this.sbEtape = new System.Windows.Forms.StatusBarPanel();
            this.btExp = new System.Windows.Forms.Button();
            this.btAide = new System.Windows.Forms.Button();
            this.pnTraitRsa = new System.Windows.Forms.Panel();
            this.btLant = new System.Windows.Forms.Button();
            this.pnExp = new System.Windows.Forms.Panel();
            this.btExpEpop = new System.Windows.Forms.Button();
            this.gbHospPmsi = new System.Windows.Forms.GroupBox();
            this.btPathHosp = new System.Windows.Forms.Button();
            this.lbPathHosp = new System.Windows.Forms.Label();
            this.ztPathHosp = new System.Windows.Forms.TextBox();
            this.btClear7 = new System.Windows.Forms.Button();
            this.chbHospPmsi = new System.Windows.Forms.CheckBox();
            this.ztPathRss = new System.Windows.Forms.TextBox();
            this.btPathRss = new System.Windows.Forms.Button();
            this.lbPathRss = new System.Windows.Forms.Label();
            this.gbFicComp = new System.Windows.Forms.GroupBox();
            this.btDialysesPerito = new System.Windows.Forms.Button();
            this.btClearZtDialysesPerito = new System.Windows.Forms.Button();
            this.ztDialysesPerito = new System.Windows.Forms.TextBox();
            this.lblDialysesPerito = new System.Windows.Forms.Label();
            this.btPrestInterEtab = new System.Windows.Forms.Button();
            this.ztPrestInterEtab = new System.Windows.Forms.TextBox();
            this.lbPrestInterEtab = new System.Windows.Forms.Label();
            this.btClearZtInterEtab = new System.Windows.Forms.Button();
            this.btDveComp = new System.Windows.Forms.Button();
            this.btMedComp = new System.Windows.Forms.Button();
            this.btDmiComp = new System.Windows.Forms.Button();
            this.ztDmiComp = new System.Windows.Forms.TextBox();
            this.ztMedComp = new System.Windows.Forms.TextBox();
            this.ztDveComp = new System.Windows.Forms.TextBox();
            this.lbDmiComp = new System.Windows.Forms.Label();
            this.lbMedComp = new System.Windows.Forms.Label();
            this.lbDvE = new System.Windows.Forms.Label();
            this.btClear3 = new System.Windows.Forms.Button();
            this.btClear4 = new System.Windows.Forms.Button();
            this.btClear5 = new System.Windows.Forms.Button();
            this.btPrestComp = new System.Windows.Forms.Button();
            this.ztPrestComp = new System.Windows.Forms.TextBox();
            this.lbPrestComp = new System.Windows.Forms.Label();
            this.btClear8 = new System.Windows.Forms.Button();
            this.pnTraitUm = new System.Windows.Forms.Panel();
            this.btTraitChoixUm = new System.Windows.Forms.Button();
            this.btAideUM = new System.Windows.Forms.Button();
            this.tbFicUMImport = new System.Windows.Forms.TextBox();
            this.btParcourirUM = new System.Windows.Forms.Button();
            this.lbImportUM = new System.Windows.Forms.Label();
            this.oSaveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btClear1 = new System.Windows.Forms.Button();
            this.btCLear2 = new System.Windows.Forms.Button();
            this.btClear6 = new System.Windows.Forms.Button();
            this.fbdSvExp = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.sbEtape)).BeginInit();
            this.pnTraitRsa.SuspendLayout();
            this.pnExp.SuspendLayout();
            this.gbHospPmsi.SuspendLayout();
            this.gbFicComp.SuspendLayout();
            this.pnTraitUm.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnNouvTrait
            //             
            this.mnNouvTrait.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                                                          this.mnVisu,
                                                                                          this.mnParam,
                                                                                          this.mnPoint} );
            // 
            // mnVisu
            // 
            this.mnVisu.Index = 0;
            this.mnVisu.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnConfig,
                                                                                     this.mnSep,
                                                                                     this.mnCRGenrsa,
                                                                                     this.mnDifGrp,
                                                                                     this.mnCRChain,
                                                                                     this.mnErrChain,
                                                                                     this.mnCRComp,
                                                                                     this.mnCRImpUM,
                                                                                     this.menuItem1,
                                                                                     this.mnSejNonValSynthese,
                                                                                     this.mnSejNonValDetail,
                                                                                     this.mnNumeroRssDoublons,
                                                                                     this.menuItem3,
                                                                                     this.RecapAutorisationsUM});
            this.mnVisu.Text = "&Visualisation";
            // 
            // mnConfig
            // 
            this.mnConfig.Index = 0;
            this.mnConfig.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnText,
                                                                                      this.mnHTML} );
            this.mnConfig.Text = "Configuration";
            this.mnConfig.Visible = false;
            // 
            // mnText
            // 
            this.mnText.Checked = true;
            this.mnText.Index = 0;
            this.mnText.Text = "Texte";
            this.mnText.Click += new System.EventHandler(this.mnText_Click);
            // 
            // mnHTML
            // 
            this.mnHTML.Index = 1;
            this.mnHTML.Text = "HTML";
            this.mnHTML.Click += new System.EventHandler(this.mnHTML_Click);
            // 
            // mnSep
            // 
            this.mnSep.Index = 1;
            this.mnSep.Text = "-";
            // 
            // mnCRGenrsa
            // 
            this.mnCRGenrsa.Index = 2;
            this.mnCRGenrsa.Text = "Compte-rendu GENRSA";
            this.mnCRGenrsa.Click += new System.EventHandler(this.mnCRGenrsa_Click);
            // 
            // mnDifGrp
            // 
            this.mnDifGrp.Index = 3;
            this.mnDifGrp.Text = "Différences de groupage";
            this.mnDifGrp.Click += new System.EventHandler(this.mnDifGrp_Click);
            // 
            // mnCRChain
            // 
            this.mnCRChain.Index = 4;
            this.mnCRChain.Text = "Compte-rendu chaînage";
            this.mnCRChain.Click += new System.EventHandler(this.mnCRChain_Click);
            // 
            // mnErrChain
            // 
            this.mnErrChain.Index = 5;
            this.mnErrChain.Text = "Erreurs de chaînage";
            this.mnErrChain.Click += new System.EventHandler(this.mnErrChain_Click);
            // 
            // mnCRComp
            // 
            this.mnCRComp.Index = 6;
            this.mnCRComp.Text = "Rapport de l\'anonymisation des fichiers complémentaires";
            this.mnCRComp.Click += new System.EventHandler(this.mnCRComp_Click);
            // 
            // mnCRImpUM
            // 
            this.mnCRImpUM.Index = 7;
            this.mnCRImpUM.Text = "Rapport de l\'importation du fichier d\'information des UM";
            this.mnCRImpUM.Click += new System.EventHandler(this.mnCRImpUM_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 8;
            this.menuItem1.Text = "-";
            // 
            // mnSejNonValSynthese
            // 
            this.mnSejNonValSynthese.Index = 9;
            this.mnSejNonValSynthese.Text = "Séjours non valorisés (synthèse)";
            this.mnSejNonValSynthese.Click += new System.EventHandler(this.mnSejNonValSynthese_Click);
            // 
            // mnSejNonValDetail
            // 
            this.mnSejNonValDetail.Index = 10;
            this.mnSejNonValDetail.Text = "Séjours non valorisés (détail)";
            this.mnSejNonValDetail.Click += new System.EventHandler(this.mnSejNonValDetail_Click);
            // 
            // mnNumeroRssDoublons
            // 
            this.mnNumeroRssDoublons.Index = 11;
            this.mnNumeroRssDoublons.Text = "Numéros de RSS en doublons dans le fichier de séjours";
            this.mnNumeroRssDoublons.Click += new System.EventHandler(this.mnNumeroRssDoublons_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 12;
            this.menuItem3.Text = "-";
            // 
            // RecapAutorisationsUM
            // 
            this.RecapAutorisationsUM.Index = 13;
            this.RecapAutorisationsUM.Text = "Récapitulatif autorisations UM";
            this.RecapAutorisationsUM.Click += new System.EventHandler(this.RecapAutorisationsUM_Click);
            // 
            // mnParam
            // 
            this.mnParam.Index = 1;
            this.mnParam.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnPeriode,
                                                                                     this.mnRepExecution});
            this.mnParam.Text = "&Paramètres";
            // 
            // mnPeriode
            // 
            this.mnPeriode.Index = 0;
            this.mnPeriode.Text = "Période de traitement";
            this.mnPeriode.Click += new System.EventHandler(this.mnPeriode_Click);
            // 
            // mnRepExecution
            // 
            this.mnRepExecution.Index = 1;
            this.mnRepExecution.Text = "Répertoires d\'exécution";
            this.mnRepExecution.Visible = false;
            this.mnRepExecution.Click += new System.EventHandler(this.mnRepExecution_Click);
            // 
            // mnPoint
            // 
            this.mnPoint.Index = 2;
            this.mnPoint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnApropos,
                                                                                    this.mnManuel,
                                                                                    this.mnGuide,
                                                                                    this.mnInfosSysteme});
            this.mnPoint.Text = "&Aide";
            // 
            // mnApropos
            // 
            this.mnApropos.Index = 0;
            this.mnApropos.Text = "A propos";
            this.mnApropos.Click += new System.EventHandler(this.mnApropos_Click);
            // 
            // mnManuel
            // 
            this.mnManuel.Index = 1;
            this.mnManuel.Text = "Manuel d\'utilisation";
            this.mnManuel.Click += new System.EventHandler(this.mnManuel_Click);
            // 
            // mnGuide
            // 
            this.mnGuide.Index = 2;
            this.mnGuide.Text = "Guide de mise à niveau";
            this.mnGuide.Click += new System.EventHandler(this.mnGuide_Click);
            // 
            // mnInfosSysteme
            // 
            this.mnInfosSysteme.Index = 3;
            this.mnInfosSysteme.Text = "Infos système et paramétrage";
            this.mnInfosSysteme.Click += new System.EventHandler(this.mnInfosSysteme_Click);
            // 
            // ztPathAno
            // 
            this.ztPathAno.Location = new System.Drawing.Point( 40, 350 );
            this.ztPathAno.Name = "ztPathAno";
            this.ztPathAno.Size = new System.Drawing.Size( 424, 20 );
            this.ztPathAno.TabIndex = 10;
            this.ztPathAno.TabStop = false;
            // 
            // btPathAno
            // 
            this.btPathAno.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPathAno.Image = ( (System.Drawing.Image)( resources.GetObject( "btPathAno.Image" ) ) );
            this.btPathAno.Location = new System.Drawing.Point( 472, 349 );
            this.btPathAno.Name = "btPathAno";
            this.btPathAno.Size = new System.Drawing.Size( 24, 23 );
            this.btPathAno.TabIndex = 11;
            this.btPathAno.Click += new System.EventHandler( this.btPathAno_Click );
            // 
            // lbPathAno
            // 
            this.lbPathAno.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPathAno.Location = new System.Drawing.Point( 40, 326 );
            this.lbPathAno.Name = "lbPathAno";
            this.lbPathAno.Size = new System.Drawing.Size( 344, 23 );
            this.lbPathAno.TabIndex = 7;
            this.lbPathAno.Text = "Nom du fichier ANO-HOSP :";
            // 
            // btRet
            // 
            this.btRet.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btRet.Location = new System.Drawing.Point( 448, 474 );
            this.btRet.Name = "btRet";
            this.btRet.Size = new System.Drawing.Size( 96, 24 );
            this.btRet.TabIndex = 18;
            this.btRet.Text = "Quitter";
            this.btRet.Click += new System.EventHandler( this.btRet_Click );
            // 
            // sbProg
            // 
            this.sbProg.Location = new System.Drawing.Point( 0, 545 );
            this.sbProg.Name = "sbProg";
            this.sbProg.Panels.AddRange( new System.Windows.Forms.StatusBarPanel[] {
                                                                                      this.sbEtape} );
            this.sbProg.ShowPanels = true;
            this.sbProg.Size = new System.Drawing.Size( 570, 22 );
            this.sbProg.TabIndex = 11;
            // 
            // sbEtape
            // 
            this.sbEtape.Name = "sbEtape";
            this.sbEtape.Text = "Etapes de progression";
            this.sbEtape.Width = 582;
            // 
            // btExp
            // 
            this.btExp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btExp.Location = new System.Drawing.Point( 240, 474 );
            this.btExp.Name = "btExp";
            this.btExp.Size = new System.Drawing.Size( 88, 24 );
            this.btExp.TabIndex = 16;
            this.btExp.Text = "Export";
            this.btExp.Click += new System.EventHandler( this.btExp_Click );
            // 
            // btAide
            // 
            this.btAide.BackColor = System.Drawing.Color.Transparent;
            this.btAide.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btAide.Image = ( (System.Drawing.Image)( resources.GetObject( "btAide.Image" ) ) );
            this.btAide.Location = new System.Drawing.Point( 336, 474 );
            this.btAide.Name = "btAide";
            this.btAide.Size = new System.Drawing.Size( 32, 24 );
            this.btAide.TabIndex = 17;
            this.btAide.UseVisualStyleBackColor = false;
            this.btAide.Click += new System.EventHandler( this.btAide_Click );
            // 
            // pnTraitRsa
            // 
            this.pnTraitRsa.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnTraitRsa.Controls.Add( this.btLant );
            this.pnTraitRsa.Location = new System.Drawing.Point( 8, 474 );
            this.pnTraitRsa.Name = "pnTraitRsa";
            this.pnTraitRsa.Size = new System.Drawing.Size( 144, 32 );
            this.pnTraitRsa.TabIndex = 14;
            // 
            // btLant
            // 
            this.btLant.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btLant.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btLant.Location = new System.Drawing.Point( 8, 5 );
            this.btLant.Name = "btLant";
            this.btLant.Size = new System.Drawing.Size( 128, 23 );
            this.btLant.TabIndex = 1;
            this.btLant.Text = "2- Lancement";
            this.btLant.UseVisualStyleBackColor = false;
            this.btLant.Click += new System.EventHandler( this.btLant_Click );
            // 
            // pnExp
            // 
            this.pnExp.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnExp.Controls.Add( this.btExpEpop );
            this.pnExp.Location = new System.Drawing.Point( 168, 506 );
            this.pnExp.Name = "pnExp";
            this.pnExp.Size = new System.Drawing.Size( 264, 32 );
            this.pnExp.TabIndex = 15;
            // 
            // btExpEpop
            // 
            this.btExpEpop.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btExpEpop.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btExpEpop.Location = new System.Drawing.Point( 8, 5 );
            this.btExpEpop.Name = "btExpEpop";
            this.btExpEpop.Size = new System.Drawing.Size( 248, 23 );
            this.btExpEpop.TabIndex = 1;
            this.btExpEpop.Text = "3- Ajout dans le panier d\'e-POP";
            this.btExpEpop.UseVisualStyleBackColor = false;
            this.btExpEpop.Click += new System.EventHandler( this.btExpEpop_Click );
            // 
            // gbHospPmsi
            // 
            this.gbHospPmsi.Controls.Add( this.btPathHosp );
            this.gbHospPmsi.Controls.Add( this.lbPathHosp );
            this.gbHospPmsi.Controls.Add( this.ztPathHosp );
            this.gbHospPmsi.Controls.Add( this.btClear7 );
            this.gbHospPmsi.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbHospPmsi.Location = new System.Drawing.Point( 24, 383 );
            this.gbHospPmsi.Name = "gbHospPmsi";
            this.gbHospPmsi.Size = new System.Drawing.Size( 512, 80 );
            this.gbHospPmsi.TabIndex = 14;
            this.gbHospPmsi.TabStop = false;
            this.gbHospPmsi.Text = "Utilisation du fichier HOSP-PMSI";
            // 
            // btPathHosp
            // 
            this.btPathHosp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPathHosp.Image = ( (System.Drawing.Image)( resources.GetObject( "btPathHosp.Image" ) ) );
            this.btPathHosp.Location = new System.Drawing.Point( 448, 39 );
            this.btPathHosp.Name = "btPathHosp";
            this.btPathHosp.Size = new System.Drawing.Size( 24, 23 );
            this.btPathHosp.TabIndex = 2;
            this.btPathHosp.Click += new System.EventHandler( this.btPathHosp_Click );
            // 
            // lbPathHosp
            // 
            this.lbPathHosp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPathHosp.Location = new System.Drawing.Point( 16, 16 );
            this.lbPathHosp.Name = "lbPathHosp";
            this.lbPathHosp.Size = new System.Drawing.Size( 344, 23 );
            this.lbPathHosp.TabIndex = 96;
            this.lbPathHosp.Text = "Nom du fichier HOSP-PMSI :";
            // 
            // ztPathHosp
            // 
            this.ztPathHosp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztPathHosp.Location = new System.Drawing.Point( 16, 40 );
            this.ztPathHosp.Name = "ztPathHosp";
            this.ztPathHosp.Size = new System.Drawing.Size( 424, 20 );
            this.ztPathHosp.TabIndex = 1;
            this.ztPathHosp.TabStop = false;
            // 
            // btClear7
            // 
            this.btClear7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear7.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear7.Image" ) ) );
            this.btClear7.Location = new System.Drawing.Point( 480, 39 );
            this.btClear7.Name = "btClear7";
            this.btClear7.Size = new System.Drawing.Size( 24, 23 );
            this.btClear7.TabIndex = 3;
            this.btClear7.Click += new System.EventHandler( this.btClear7_Click );
            // 
            // chbHospPmsi
            // 
            this.chbHospPmsi.Checked = true;
            this.chbHospPmsi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHospPmsi.Location = new System.Drawing.Point( 8, 383 );
            this.chbHospPmsi.Name = "chbHospPmsi";
            this.chbHospPmsi.Size = new System.Drawing.Size( 16, 24 );
            this.chbHospPmsi.TabIndex = 13;
            this.chbHospPmsi.CheckedChanged += new System.EventHandler( this.chbHospPmsi_CheckedChanged );
            // 
            // ztPathRss
            // 
            this.ztPathRss.Location = new System.Drawing.Point( 48, 40 );
            this.ztPathRss.Name = "ztPathRss";
            this.ztPathRss.Size = new System.Drawing.Size( 424, 20 );
            this.ztPathRss.TabIndex = 1;
            this.ztPathRss.TabStop = false;
            // 
            // btPathRss
            // 
            this.btPathRss.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPathRss.Image = ( (System.Drawing.Image)( resources.GetObject( "btPathRss.Image" ) ) );
            this.btPathRss.Location = new System.Drawing.Point( 480, 39 );
            this.btPathRss.Name = "btPathRss";
            this.btPathRss.Size = new System.Drawing.Size( 24, 23 );
            this.btPathRss.TabIndex = 2;
            this.btPathRss.Click += new System.EventHandler( this.btPathRss_Click );
            // 
            // lbPathRss
            // 
            this.lbPathRss.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPathRss.Location = new System.Drawing.Point( 48, 16 );
            this.lbPathRss.Name = "lbPathRss";
            this.lbPathRss.Size = new System.Drawing.Size( 336, 23 );
            this.lbPathRss.TabIndex = 90;
            this.lbPathRss.Text = "Nom du fichier RSS groupé :";
            // 
            // gbFicComp
            // 
            this.gbFicComp.Controls.Add( this.btDialysesPerito );
            this.gbFicComp.Controls.Add( this.btClearZtDialysesPerito );
            this.gbFicComp.Controls.Add( this.ztDialysesPerito );
            this.gbFicComp.Controls.Add( this.lblDialysesPerito );
            this.gbFicComp.Controls.Add( this.btPrestInterEtab );
            this.gbFicComp.Controls.Add( this.ztPrestInterEtab );
            this.gbFicComp.Controls.Add( this.lbPrestInterEtab );
            this.gbFicComp.Controls.Add( this.btClearZtInterEtab );
            this.gbFicComp.Controls.Add( this.btDveComp );
            this.gbFicComp.Controls.Add( this.btMedComp );
            this.gbFicComp.Controls.Add( this.btDmiComp );
            this.gbFicComp.Controls.Add( this.ztDmiComp );
            this.gbFicComp.Controls.Add( this.ztMedComp );
            this.gbFicComp.Controls.Add( this.ztDveComp );
            this.gbFicComp.Controls.Add( this.lbDmiComp );
            this.gbFicComp.Controls.Add( this.lbMedComp );
            this.gbFicComp.Controls.Add( this.lbDvE );
            this.gbFicComp.Controls.Add( this.btClear3 );
            this.gbFicComp.Controls.Add( this.btClear4 );
            this.gbFicComp.Controls.Add( this.btClear5 );
            this.gbFicComp.Controls.Add( this.btPrestComp );
            this.gbFicComp.Controls.Add( this.ztPrestComp );
            this.gbFicComp.Controls.Add( this.lbPrestComp );
            this.gbFicComp.Controls.Add( this.btClear8 );
            this.gbFicComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbFicComp.Location = new System.Drawing.Point( 32, 136 );
            this.gbFicComp.Name = "gbFicComp";
            this.gbFicComp.Size = new System.Drawing.Size( 512, 181 );
            this.gbFicComp.TabIndex = 9;
            this.gbFicComp.TabStop = false;
            this.gbFicComp.Text = "Fichiers complémentaires";
            // 
            // btDialysesPerito
            // 
            this.btDialysesPerito.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btDialysesPerito.Image = ( (System.Drawing.Image)( resources.GetObject( "btDialysesPerito.Image" ) ) );
            this.btDialysesPerito.Location = new System.Drawing.Point( 448, 146 );
            this.btDialysesPerito.Name = "btDialysesPerito";
            this.btDialysesPerito.Size = new System.Drawing.Size( 24, 23 );
            this.btDialysesPerito.TabIndex = 102;
            this.btDialysesPerito.Click += new System.EventHandler( this.btDialysesPerito_Click );
            // 
            // btClearZtDialysesPerito
            // 
            this.btClearZtDialysesPerito.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClearZtDialysesPerito.Image = ( (System.Drawing.Image)( resources.GetObject( "btClearZtDialysesPerito.Image" ) ) );
            this.btClearZtDialysesPerito.Location = new System.Drawing.Point( 480, 146 );
            this.btClearZtDialysesPerito.Name = "btClearZtDialysesPerito";
            this.btClearZtDialysesPerito.Size = new System.Drawing.Size( 24, 23 );
            this.btClearZtDialysesPerito.TabIndex = 103;
            this.btClearZtDialysesPerito.Click += new System.EventHandler( this.btClearZtDialysesPerito_Click );
            // 
            // ztDialysesPerito
            // 
            this.ztDialysesPerito.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztDialysesPerito.Location = new System.Drawing.Point( 240, 147 );
            this.ztDialysesPerito.Name = "ztDialysesPerito";
            this.ztDialysesPerito.Size = new System.Drawing.Size( 200, 20 );
            this.ztDialysesPerito.TabIndex = 100;
            this.ztDialysesPerito.TabStop = false;
            // 
            // lblDialysesPerito
            // 
            this.lblDialysesPerito.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lblDialysesPerito.Location = new System.Drawing.Point( 8, 147 );
            this.lblDialysesPerito.Name = "lblDialysesPerito";
            this.lblDialysesPerito.Size = new System.Drawing.Size( 208, 23 );
            this.lblDialysesPerito.TabIndex = 101;
            this.lblDialysesPerito.Text = "Dialyses péritonéales :";
            // 
            // btPrestInterEtab
            // 
            this.btPrestInterEtab.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPrestInterEtab.Image = ( (System.Drawing.Image)( resources.GetObject( "btPrestInterEtab.Image" ) ) );
            this.btPrestInterEtab.Location = new System.Drawing.Point( 448, 122 );
            this.btPrestInterEtab.Name = "btPrestInterEtab";
            this.btPrestInterEtab.Size = new System.Drawing.Size( 24, 23 );
            this.btPrestInterEtab.TabIndex = 97;
            this.btPrestInterEtab.Click += new System.EventHandler( this.btPrestInterEtab_Click );
            // 
            // ztPrestInterEtab
            // 
            this.ztPrestInterEtab.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztPrestInterEtab.Location = new System.Drawing.Point( 240, 123 );
            this.ztPrestInterEtab.Name = "ztPrestInterEtab";
            this.ztPrestInterEtab.Size = new System.Drawing.Size( 200, 20 );
            this.ztPrestInterEtab.TabIndex = 96;
            this.ztPrestInterEtab.TabStop = false;
            // 
            // lbPrestInterEtab
            // 
            this.lbPrestInterEtab.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPrestInterEtab.Location = new System.Drawing.Point( 8, 123 );
            this.lbPrestInterEtab.Name = "lbPrestInterEtab";
            this.lbPrestInterEtab.Size = new System.Drawing.Size( 208, 23 );
            this.lbPrestInterEtab.TabIndex = 99;
            this.lbPrestInterEtab.Text = "Prestations inter-établissements :";
            // 
            // btClearZtInterEtab
            // 
            this.btClearZtInterEtab.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClearZtInterEtab.Image = ( (System.Drawing.Image)( resources.GetObject( "btClearZtInterEtab.Image" ) ) );
            this.btClearZtInterEtab.Location = new System.Drawing.Point( 480, 122 );
            this.btClearZtInterEtab.Name = "btClearZtInterEtab";
            this.btClearZtInterEtab.Size = new System.Drawing.Size( 24, 23 );
            this.btClearZtInterEtab.TabIndex = 98;
            this.btClearZtInterEtab.Click += new System.EventHandler( this.btClearZtInterEtab_Click );
            // 
            // btDveComp
            // 
            this.btDveComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btDveComp.Image = ( (System.Drawing.Image)( resources.GetObject( "btDveComp.Image" ) ) );
            this.btDveComp.Location = new System.Drawing.Point( 448, 26 );
            this.btDveComp.Name = "btDveComp";
            this.btDveComp.Size = new System.Drawing.Size( 24, 23 );
            this.btDveComp.TabIndex = 2;
            this.btDveComp.Click += new System.EventHandler( this.btDveComp_Click );
            // 
            // btMedComp
            // 
            this.btMedComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btMedComp.Image = ( (System.Drawing.Image)( resources.GetObject( "btMedComp.Image" ) ) );
            this.btMedComp.Location = new System.Drawing.Point( 448, 50 );
            this.btMedComp.Name = "btMedComp";
            this.btMedComp.Size = new System.Drawing.Size( 24, 23 );
            this.btMedComp.TabIndex = 5;
            this.btMedComp.Click += new System.EventHandler( this.btMedComp_Click );
            // 
            // btDmiComp
            // 
            this.btDmiComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btDmiComp.Image = ( (System.Drawing.Image)( resources.GetObject( "btDmiComp.Image" ) ) );
            this.btDmiComp.Location = new System.Drawing.Point( 448, 74 );
            this.btDmiComp.Name = "btDmiComp";
            this.btDmiComp.Size = new System.Drawing.Size( 24, 23 );
            this.btDmiComp.TabIndex = 8;
            this.btDmiComp.Click += new System.EventHandler( this.btDmiComp_Click );
            // 
            // ztDmiComp
            // 
            this.ztDmiComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztDmiComp.Location = new System.Drawing.Point( 240, 75 );
            this.ztDmiComp.Name = "ztDmiComp";
            this.ztDmiComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztDmiComp.TabIndex = 7;
            this.ztDmiComp.TabStop = false;
            // 
            // ztMedComp
            // 
            this.ztMedComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztMedComp.Location = new System.Drawing.Point( 240, 51 );
            this.ztMedComp.Name = "ztMedComp";
            this.ztMedComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztMedComp.TabIndex = 4;
            this.ztMedComp.TabStop = false;
            // 
            // ztDveComp
            // 
            this.ztDveComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztDveComp.Location = new System.Drawing.Point( 240, 27 );
            this.ztDveComp.Name = "ztDveComp";
            this.ztDveComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztDveComp.TabIndex = 1;
            this.ztDveComp.TabStop = false;
            // 
            // lbDmiComp
            // 
            this.lbDmiComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbDmiComp.Location = new System.Drawing.Point( 8, 75 );
            this.lbDmiComp.Name = "lbDmiComp";
            this.lbDmiComp.Size = new System.Drawing.Size( 184, 23 );
            this.lbDmiComp.TabIndex = 94;
            this.lbDmiComp.Text = "Fichier DMI complémentaire :";
            // 
            // lbMedComp
            // 
            this.lbMedComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbMedComp.Location = new System.Drawing.Point( 8, 51 );
            this.lbMedComp.Name = "lbMedComp";
            this.lbMedComp.Size = new System.Drawing.Size( 224, 23 );
            this.lbMedComp.TabIndex = 93;
            this.lbMedComp.Text = "Fichier médicament complémentaire :";
            // 
            // lbDvE
            // 
            this.lbDvE.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbDvE.Location = new System.Drawing.Point( 8, 27 );
            this.lbDvE.Name = "lbDvE";
            this.lbDvE.Size = new System.Drawing.Size( 192, 23 );
            this.lbDvE.TabIndex = 92;
            this.lbDvE.Text = "Diagnostics à visée d\'enquête :";
            // 
            // btClear3
            // 
            this.btClear3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear3.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear3.Image" ) ) );
            this.btClear3.Location = new System.Drawing.Point( 480, 26 );
            this.btClear3.Name = "btClear3";
            this.btClear3.Size = new System.Drawing.Size( 24, 23 );
            this.btClear3.TabIndex = 3;
            this.btClear3.Click += new System.EventHandler( this.btClear3_Click );
            // 
            // btClear4
            // 
            this.btClear4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear4.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear4.Image" ) ) );
            this.btClear4.Location = new System.Drawing.Point( 480, 50 );
            this.btClear4.Name = "btClear4";
            this.btClear4.Size = new System.Drawing.Size( 24, 23 );
            this.btClear4.TabIndex = 6;
            this.btClear4.Click += new System.EventHandler( this.btClear4_Click );
            // 
            // btClear5
            // 
            this.btClear5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear5.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear5.Image" ) ) );
            this.btClear5.Location = new System.Drawing.Point( 480, 74 );
            this.btClear5.Name = "btClear5";
            this.btClear5.Size = new System.Drawing.Size( 24, 23 );
            this.btClear5.TabIndex = 9;
            this.btClear5.Click += new System.EventHandler( this.btClear5_Click );
            // 
            // btPrestComp
            // 
            this.btPrestComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPrestComp.Image = ( (System.Drawing.Image)( resources.GetObject( "btPrestComp.Image" ) ) );
            this.btPrestComp.Location = new System.Drawing.Point( 448, 98 );
            this.btPrestComp.Name = "btPrestComp";
            this.btPrestComp.Size = new System.Drawing.Size( 24, 23 );
            this.btPrestComp.TabIndex = 11;
            this.btPrestComp.Click += new System.EventHandler( this.btPrestComp_Click );
            // 
            // ztPrestComp
            // 
            this.ztPrestComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztPrestComp.Location = new System.Drawing.Point( 240, 99 );
            this.ztPrestComp.Name = "ztPrestComp";
            this.ztPrestComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztPrestComp.TabIndex = 10;
            this.ztPrestComp.TabStop = false;
            // 
            // lbPrestComp
            // 
            this.lbPrestComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPrestComp.Location = new System.Drawing.Point( 8, 99 );
            this.lbPrestComp.Name = "lbPrestComp";
            this.lbPrestComp.Size = new System.Drawing.Size( 208, 23 );
            this.lbPrestComp.TabIndex = 95;
            this.lbPrestComp.Text = "Prestations complémentaires (PO) :";
            // 
            // btClear8
            // 
            this.btClear8.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear8.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear8.Image" ) ) );
            this.btClear8.Location = new System.Drawing.Point( 480, 98 );
            this.btClear8.Name = "btClear8";
            this.btClear8.Size = new System.Drawing.Size( 24, 23 );
            this.btClear8.TabIndex = 12;
            this.btClear8.Click += new System.EventHandler( this.btClear8_Click );
            // 
            // pnTraitUm
            // 
            this.pnTraitUm.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnTraitUm.Controls.Add( this.btTraitChoixUm );
            this.pnTraitUm.Location = new System.Drawing.Point( 136, 96 );
            this.pnTraitUm.Name = "pnTraitUm";
            this.pnTraitUm.Size = new System.Drawing.Size( 264, 32 );
            this.pnTraitUm.TabIndex = 7;
            // 
            // btTraitChoixUm
            // 
            this.btTraitChoixUm.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btTraitChoixUm.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btTraitChoixUm.Location = new System.Drawing.Point( 8, 5 );
            this.btTraitChoixUm.Name = "btTraitChoixUm";
            this.btTraitChoixUm.Size = new System.Drawing.Size( 248, 23 );
            this.btTraitChoixUm.TabIndex = 1;
            this.btTraitChoixUm.Text = "1- Gestion des unités médicales";
            this.btTraitChoixUm.UseVisualStyleBackColor = false;
            this.btTraitChoixUm.Click += new System.EventHandler( this.btTraitChoixUm_Click );
            // 
            // btAideUM
            // 
            this.btAideUM.BackColor = System.Drawing.Color.Transparent;
            this.btAideUM.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btAideUM.Image = ( (System.Drawing.Image)( resources.GetObject( "btAideUM.Image" ) ) );
            this.btAideUM.Location = new System.Drawing.Point( 408, 100 );
            this.btAideUM.Name = "btAideUM";
            this.btAideUM.Size = new System.Drawing.Size( 24, 24 );
            this.btAideUM.TabIndex = 8;
            this.btAideUM.UseVisualStyleBackColor = false;
            this.btAideUM.Click += new System.EventHandler( this.mnManuel_Click );
            // 
            // tbFicUMImport
            // 
            this.tbFicUMImport.Location = new System.Drawing.Point( 272, 64 );
            this.tbFicUMImport.Name = "tbFicUMImport";
            this.tbFicUMImport.Size = new System.Drawing.Size( 200, 20 );
            this.tbFicUMImport.TabIndex = 4;
            this.tbFicUMImport.TabStop = false;
            // 
            // btParcourirUM
            // 
            this.btParcourirUM.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btParcourirUM.Image = ( (System.Drawing.Image)( resources.GetObject( "btParcourirUM.Image" ) ) );
            this.btParcourirUM.Location = new System.Drawing.Point( 480, 63 );
            this.btParcourirUM.Name = "btParcourirUM";
            this.btParcourirUM.Size = new System.Drawing.Size( 24, 23 );
            this.btParcourirUM.TabIndex = 5;
            this.btParcourirUM.Click += new System.EventHandler( this.btParcourirUM_Click );
            // 
            // lbImportUM
            // 
            this.lbImportUM.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbImportUM.Location = new System.Drawing.Point( 48, 64 );
            this.lbImportUM.Name = "lbImportUM";
            this.lbImportUM.Size = new System.Drawing.Size( 232, 23 );
            this.lbImportUM.TabIndex = 91;
            this.lbImportUM.Text = "Fichier d\'information des UM (facultatif):";
            // 
            // btClear1
            // 
            this.btClear1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear1.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear1.Image" ) ) );
            this.btClear1.Location = new System.Drawing.Point( 512, 39 );
            this.btClear1.Name = "btClear1";
            this.btClear1.Size = new System.Drawing.Size( 24, 24 );
            this.btClear1.TabIndex = 3;
            this.btClear1.Click += new System.EventHandler( this.btClear1_Click );
            // 
            // btCLear2
            // 
            this.btCLear2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btCLear2.Image = ( (System.Drawing.Image)( resources.GetObject( "btCLear2.Image" ) ) );
            this.btCLear2.Location = new System.Drawing.Point( 512, 63 );
            this.btCLear2.Name = "btCLear2";
            this.btCLear2.Size = new System.Drawing.Size( 24, 23 );
            this.btCLear2.TabIndex = 6;
            this.btCLear2.Click += new System.EventHandler( this.btCLear2_Click );
            // 
            // btClear6
            // 
            this.btClear6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClear6.Image = ( (System.Drawing.Image)( resources.GetObject( "btClear6.Image" ) ) );
            this.btClear6.Location = new System.Drawing.Point( 504, 349 );
            this.btClear6.Name = "btClear6";
            this.btClear6.Size = new System.Drawing.Size( 24, 23 );
            this.btClear6.TabIndex = 12;
            this.btClear6.Click += new System.EventHandler( this.btClear6_Click );
            // 
            // frTraitement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 570, 567 );
            this.Controls.Add( this.btClear6 );
            this.Controls.Add( this.btCLear2 );
            this.Controls.Add( this.btClear1 );
            this.Controls.Add( this.lbImportUM );
            this.Controls.Add( this.btParcourirUM );
            this.Controls.Add( this.tbFicUMImport );
            this.Controls.Add( this.chbHospPmsi );
            this.Controls.Add( this.ztPathRss );
            this.Controls.Add( this.ztPathAno );
            this.Controls.Add( this.btAideUM );
            this.Controls.Add( this.pnTraitUm );
            this.Controls.Add( this.gbFicComp );
            this.Controls.Add( this.lbPathRss );
            this.Controls.Add( this.gbHospPmsi );
            this.Controls.Add( this.pnExp );
            this.Controls.Add( this.pnTraitRsa );
            this.Controls.Add( this.btPathRss );
            this.Controls.Add( this.btAide );
            this.Controls.Add( this.btExp );
            this.Controls.Add( this.sbProg );
            this.Controls.Add( this.btRet );
            this.Controls.Add( this.lbPathAno );
            this.Controls.Add( this.btPathAno );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.Menu = this.mnNouvTrait;
            this.Name = "frTraitement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler( this.frTraitement_Load );
            ( (System.ComponentModel.ISupportInitialize)( this.sbEtape ) ).EndInit();
            this.pnTraitRsa.ResumeLayout( false );
            this.pnExp.ResumeLayout( false );
            this.gbHospPmsi.ResumeLayout( false );
            this.gbHospPmsi.PerformLayout();
            this.gbFicComp.ResumeLayout( false );
            this.gbFicComp.PerformLayout();
            this.pnTraitUm.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Vérification de l'instanciation unique de l'exécutable de l'application
            bool IsNotRunning;
            // Named mutex shared across processes. IsNotRunning is true only when this call
            // created the mutex, which means no other instance holds it.
            string AppUserModelID = "UNE CHAINE QUELCONQUE ET UNIQUE GENRSA";
            // initiallyOwned is true, so this process holds the mutex for as long as the form
            // runs.
            System.Threading.Mutex Mutex = new System.Threading.Mutex( true, AppUserModelID, out IsNotRunning );
            if( IsNotRunning )
            {
                #region Vérification des répertoires de GENRSA

                // Initialisation par défaut du répertoire de travail, qui sera remplacé par le Case2 des préférences utilisateurs, ou par le fichier allusers.par
                Rep.RepTravail = "c:\\";
                // The working folder is first set to "c:\\". RecalculeRepertoire then rebuilds
                // every path derived from it, which the per-user preferences or allusers.par may
                // replace later.
                Rep.RecalculeRepertoire();

                // Création des dossiers si besoin, et déplacement des fichiers si nécessaire
                if( !Moteur.InitialiseRepTravailSvg() )
                {
                    // A failure here only shows a message; the form is still started, and
                    // frTraitement_Load runs its own folder check afterwards.
                    MessageBox.Show( "Problème initialisation des répertoires" );
                }

                #endregion

                // Application.Run blocks until the main form closes, and only then is the mutex
                // released.
                Application.Run( new frTraitement() );

                Mutex.ReleaseMutex();
            }
            else
            {
                // A second instance shows this warning and returns without creating a form.
                MessageBox.Show( "Une instance de " + System.Windows.Forms.Application.ProductName + " est déjà lancée...", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Runs once when the form is shown. It verifies the execution folders, sets the title,
        /// runs the format and version-signature checks, and rebuilds the unit-authorization table
        /// once. Any unexpected exception closes the window.
        /// </summary>
        private void frTraitement_Load( object sender, System.EventArgs e )
        {
            // The tooltip object lives only in this method, but the tooltip stays attached to
            // btAide.
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();

            try
            {
                // The flag is reset before the check, so a true value afterwards can only come
                // from this verification.
                Moteur.FermerGENRSA = false;

                // Vérification des répertoires lors du chargement de la fenêtre de GENRSA

                if( !Moteur.VerificationRepertoiresExecution() )
                {
                    // When the verification asks for the application to stop, Close and return
                    // skip the rest of the initialization.
                    if( Moteur.FermerGENRSA )
                    {
                        Close();
                        return;
                    }

                    // On désactive le lancement du traitement

                    Moteur.OKPourLancement = false;

                    // Otherwise only the launch is blocked. The window stays usable, so the user
                    // can still fix settings through the menus.
                    btLant.Enabled = false;

                    string msg = "La vérification des répertoires d\'exécution n\'a pas abouti. Veuillez vérifier le paramétrage de l\'application, ainsi que les droits utilisateurs sur les répertoires d\'exécution. ";
                    msg += "Pour vérifier les droits sur un répertoire, faire un clic droit sur le dossier dans l'explorateur et vérifier l'onglet sécurité, vous devez avoir les droits en lecture/écriture . ";

                    MessageBox.Show( msg, "GENRSA - Vérification de la configuration avant lancement du traitement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }

                // Title is the name and version of the program, plus Finess, period and year when
                // all three are set (see RecupParam).
                this.Text = RecupParam();
                ToolTip1.SetToolTip( this.btAide, "Aide à l'exportation" );

                // Order matters: the RSS format ini data is written first, the control signature
                // is then computed from the configuration, and only then checked by VerifSig.
                OEtapTtCur.RenseigneFicIniFmtRSS113();
                this.sSignature = OEtapTtCur.CalcCtlVersion( OCnfTt );
                OCnfTt.VerifSig( sSignature );
                // Restores the cursor set in the constructor; from here on the form is ready.
                this.Cursor = System.Windows.Forms.Cursors.Default;

                // Recréation, une seule fois, de la table de liste des autorisations UM

                string sTblLISTEUMRecree = this.OGstTt.RenvoiVariableIni( "Tables", "TblLISTEUMRecree" );

                // Runs only while the ini flag Tables/TblLISTEUMRecree is empty or "0". The flag
                // is set to "1" only after the rebuild succeeds, so a failed rebuild is tried
                // again at the next start.
                if( sTblLISTEUMRecree == "0" || sTblLISTEUMRecree == "" )
                {
                    try
                    {
                        // A separate TraitUM instance is used, so OTtUmCur is not touched by this
                        // rebuild.
                        TraitUM OTtUmCurPrivate = new TraitUM();
                        OTtUmCurPrivate.RecreeTableListeUM();

                        this.OGstTt.EcritVariableIni( "Tables", "TblLISTEUMRecree", "1" );
                    }
                    catch( Exception exp )
                    {
                        // A failed rebuild is only shown as information; loading goes on and the
                        // flag stays unset.
                        MessageBox.Show( "Recréation de la table de gestion des autorisations d\'UM, pour gestion du FINESS Géographique " + System.Environment.NewLine + exp.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }
                }
            }
            catch( System.Exception exp )
            {
                // Any other failure during loading shows the message and closes the main window,
                // which ends Application.Run in Main.
                MessageBox.Show( exp.Message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                Close();
            }
        }
        #endregion

        #region Traitements

        #region Traitement unité médicale
        /// <summary>
        /// Step 1. It copies the report formatting files, checks the period and, on a first pass,
        /// empties the temp folder. It then checks and purges the stay file, optionally imports a
        /// unit file, and opens the unit dialog; the dialog's result decides bValidUm. When it ends
        /// valid, the unit export file and its signature are written for step 2 to check.
        /// </summary>
        private void btTraitChoixUm_Click( object sender, System.EventArgs e )
        {
            // Fresh objects for this attempt; they replace OEtapTtCur and OTtUmCur only once the
            // unit dialog has been shown.
            ETAPESTT.TraitUM OTtUm = new ETAPESTT.TraitUM();
            ETAPESTT.EtapTrait OEtapTt = new ETAPESTT.EtapTrait();
            string sFicEntAnsiTmp;
            string sUmEntAnsiTmp;
            string sUmTmp;
            bool bOK = true;
            long lRetour = 0;
            string sFicOrigCss;
            string sFicDestCss;
            string sFicOrigXsl;
            string sFicDestXsl;
            string[] Fichiers;
            int iNBLigne = 0;
            int iNBInValide = 0;
            int iNBRetraite = 0;

            // Every exception in this method ends up in the single catch, which prefixes the
            // message with "UM" and marks the step as interrupted.
            try
            {
                // Si besoin, on recrée le répertoire de travail :
                if( !System.IO.Directory.Exists( Quatevia.Pmsi.Genrsa.Rep.Wks ) )
                {
                    // The working folder may have been removed since startup, and the files below
                    // are copied into it.
                    System.IO.Directory.CreateDirectory( Quatevia.Pmsi.Genrsa.Rep.Wks );
                }

                // Recopie des fichiers de mise en forme du récapitulatif des autorisations en html
                // Le fichier module_recap.xsl
                sFicOrigCss = Quatevia.Pmsi.Genrsa.Rep.Fmt + "module_recap.xsl";
                sFicDestCss = Quatevia.Pmsi.Genrsa.Rep.Wks + "module_recap.xsl";

                // Le fichier style_genrsa.css
                sFicOrigXsl = Quatevia.Pmsi.Genrsa.Rep.Fmt + "style_genrsa.css";
                sFicDestXsl = Quatevia.Pmsi.Genrsa.Rep.Wks + "style_genrsa.css";

                // Each formatting file is copied only when it is missing, so an existing copy in
                // the working folder is never replaced.
                if( !System.IO.File.Exists( sFicDestCss ) )
                {
                    System.IO.File.Copy( sFicOrigCss, Path.Combine( Quatevia.Pmsi.Genrsa.Rep.Wks, Path.GetFileName( sFicOrigCss ) ) );
                }
                if( !System.IO.File.Exists( sFicDestXsl ) )
                {
                    System.IO.File.Copy( sFicOrigXsl, Path.Combine( Quatevia.Pmsi.Genrsa.Rep.Wks, Path.GetFileName( sFicDestXsl ) ) );
                }

                // A missing period, or one starting with "T", stops the step before any file is
                // touched.
                if( !RechParamPeriode() )
                {
                    throw new commun.OException( "Période de traitement erronée, veuillez la modifier à partir du menu Paramètres " + System.Environment.NewLine );
                }
                // The full preparation runs only while no unit validation exists; otherwise the
                // else branch reopens the dialog on the current objects.
                if( !bValidUm ) //- si pas de traitement au préalable
                {
                    string sDirApp = this.OCnfTt.sDirApp;
                    // The configured folders are refreshed, then cleared. The temp folder is
                    // emptied file by file, and created if absent.
                    this.OCnfTt.RefreshDossiers();
                    this.OCnfTt.DeleteDossiers();
                    if( Directory.Exists( OCnfTt.sDirWks + @"\temp" ) == true )
                    {
                        // Only files are deleted; any subfolders of temp are left in place.
                        Fichiers = System.IO.Directory.GetFiles( OCnfTt.sDirWks + @"\temp" );
                        foreach( string sFic in Fichiers )
                        {
                            System.IO.File.Delete( sFic );
                        }
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory( OCnfTt.sDirWks + @"\temp" );
                    }
                    //---------------------------------------------------------------------------
                    //- validation UM
                    string sNomFic = NomFicTt();
                    // The name has the form Finess.Annee.PeriodeTri. For "123456789.2024.6" the
                    // three parts become sFiness "123456789", sAnnee "2024" and sPeriode "6". With
                    // fewer than three parts, the indexing below throws and the catch reports it.
                    string[] tNomFic = sNomFic.Split( '.' );

                    OTtUm.OCnfCur = OCnfTt;
                    OEtapTt.OCnfCur = OCnfTt;

                    OTtUm.sFiness = tNomFic[0];
                    OTtUm.sAnnee = tNomFic[1];
                    OTtUm.sPeriode = tNomFic[2];
                    // Initialise runs after the three identifiers are set, since they are assigned
                    // right before it.
                    OTtUm.Initialise();

                    //---------------------------------------------------------------------------
                    if( this.ztPathRss.Text.Trim() != string.Empty )
                    {
                        // With no RSS path the step stops with a message (else branch below) and
                        // bValidUm stays false.
                        this.sbEtape.Text = "Analyse du fichier d\'entrée...";
                        OTtUm.sFicSejEnt = this.ztPathRss.Text.Trim();

                        int iNbLig = 0;

                        string sFicEntAnsiTmpFINESS;
                        // Intermediate file under temp that receives the format-checked copy of
                        // the stay file; its log is written next to it with ".log.txt" appended.
                        sFicEntAnsiTmp = OCnfTt.sDirWks + @"\temp" + @"\rss.Ctrl2009";

                        // Checks and converts the stay file and returns its counters by ref: lines
                        // read, invalid lines, reprocessed lines, and iNbLig. None of the counters
                        // are used later in this method.
                        CtrlFormat114.Ctrl114.CtrlFichierFormatRSS113_114( OTtUm.sFicSejEnt, sFicEntAnsiTmp, sFicEntAnsiTmp + ".log.txt", ref iNBLigne, ref iNBInValide, ref iNBRetraite, ref iNbLig );

                        // A result of -1 marks failure; on success the purged file path is
                        // returned through sFicEntAnsiTmpFINESS.
                        lRetour = OEtapTt.CreaFicEpur( sFicEntAnsiTmp, out sFicEntAnsiTmpFINESS, "RSS" );
                        //-------------------------------
                        if( File.Exists( sFicEntAnsiTmp ) == true && lRetour != -1 )
                        {
                            //- recherche x.xxxxxxxxx.1 du nom du fichier et CIM mode A ou T
                            OEtapTt.RechParamFiness( sFicEntAnsiTmpFINESS );
                            // The field keeps the purged path so that btLant_Click can pass it to
                            // Traitement later.
                            sFicEntAnsi = sFicEntAnsiTmpFINESS;

                            sFicEntAnsiTmp = sFicEntAnsi;
                            // FileInfo on the purged file; its FullName is what gets loaded into
                            // the tables at the TraitUmFic2Tab call below.
                            FileInfo oFic = new FileInfo( sFicEntAnsiTmp );

                            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                            this.sbEtape.Text = "Vérification du mode de gestion des unités médicales";

                            this.sbEtape.Text = "Analyse du(des) fichier(s) d\'entrée";
                            // Temporary tables are emptied before either file is loaded, so data
                            // from an earlier attempt is not mixed in.
                            OTtUm.SupprTabTemp();

                            if( tbFicUMImport.Text.Trim() != "" )
                            {

                                //-------------------------------------------------
                                this.sbEtape.Text = "Importation des unités médicales ...";
                                // Only runs when a unit file is given; otherwise bOK stays true
                                // and the stay file is loaded directly.
                                OTtUm.sFicUmEnt = tbFicUMImport.Text.Trim();

                                // The unit file is purged the same way as the stay file. The
                                // existence check just below tests the path typed in the box, not
                                // the purged copy.
                                lRetour = OEtapTt.CreaFicEpur( tbFicUMImport.Text, out sUmEntAnsiTmp, "UM" );

                                // The import log is set up before loading, so the import steps can
                                // write to it.
                                OTtUm.InitLogImportUm( OCnfTt.sDirLog, (OEtapTt.NomFicTt()) );

                                if( File.Exists( tbFicUMImport.Text ) && lRetour != -1 )
                                {

                                    sUmTmp = sUmEntAnsiTmp;
                                    // TraitUmFic2Tab loads the unit file when its first argument
                                    // is empty. Further down it loads the stay file when the
                                    // second argument is empty.
                                    if( OTtUm.TraitUmFic2Tab( "", sUmTmp ) )
                                    {
                                        if( OTtUm.TraitImportUm( OCnfTt.sDirLog, (OEtapTt.NomFicTt()) ) )
                                        {
                                            // After a successful import the UM_TYP table is
                                            // created, the Genrsa ini is updated, and the import
                                            // report is shown.
                                            OTtUm.CreaTabDef( "UM_TYP" );
                                            OEtapTt.EcritIniGenrsa( "", 0 );
                                            LogClick( "FicUMImportLog" );
                                        }
                                        else
                                        {
                                            MessageBox.Show( "Le fichier d\'UM que vous avez fourni n\'est pas importable, veuillez vérifier son format dans le manuel d\'utilisation", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                                            // bOK false skips loading the stay file, so the dialog
                                            // never opens and bValidUm keeps its false value; the
                                            // step then reports an interruption.
                                            bOK = false;
                                        }
                                    }
                                    else
                                    {
                                        bOK = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show( "Le fichier d\'importation des unités médicales n\'existe pas ou n\'est pas conforme, veuillez le modifier", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                                    bOK = false;
                                }
                            }
                            if( bOK == true )
                            {
                                // Stay data is loaded only when the unit import succeeded or was
                                // not requested.
                                if( OTtUm.TraitUmFic2Tab( oFic.FullName, "" ) )
                                {
                                    this.Text = RecupParam();
                                    this.sbEtape.Text = "Traitement des unités médicales en cours...";
                                    // The dialog below is opened in "MAJ" mode with the fresh
                                    // TraitUM after the staff-count table has been filled.
                                    OTtUm.RenseigneTableTAB_EFFRUM();
                                    frEnrgt Ofrtt = new frEnrgt( "MAJ" );
                                    Ofrtt.OCnfCur = OCnfTt;
                                    Ofrtt.OTraitCurr = OTtUm;
                                    Ofrtt.Initialise();
                                    Ofrtt.ShowDialog();
                                    // The dialog's save result is the only place where the first
                                    // pass sets bValidUm.
                                    bValidUm = Ofrtt.bResEnrgt;
                                    // The objects of this attempt become current, so the current
                                    // objects are replaced only once the dialog has been shown.
                                    this.OEtapTtCur = OEtapTt;
                                    this.OTtUmCur = OTtUm;
                                    this.sbEtape.Text = "Traitement des unités médicales terminée...";
                                }
                            }
                        }
                        else
                        {
                            // Reached when the checked file is missing or CreaFicEpur returned -1.
                            MessageBox.Show( "Le fichier d\'entrée n\'existe pas ou n\'est pas exploitable, veuillez le vérifier", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        }
                    }
                    else
                    {
                        MessageBox.Show( "Le fichier d\'entrée n\'est pas indiqué, veuillez le modifier", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }
                }
                else
                {
                    // "MOD" mode works on the objects kept from the last valid pass. This dialog's
                    // result is not read, so bValidUm stays true.
                    frEnrgt Ofrtt = new frEnrgt( "MOD" );
                    Ofrtt.OCnfCur = OCnfTt;
                    Ofrtt.OTraitCurr = OTtUmCur;
                    Ofrtt.Initialise();
                    Ofrtt.ShowDialog();
                }

                // Runs after both the first pass and the MOD pass, so the unit export file and its
                // signature always match the latest edits before step 2 checks them.
                if( bValidUm )
                {

                    OTtUmCur.CreaFicExpUm();

                    OTtUmCur.CreaSignFicUm();
                }
                else
                {
                    // A cancelled dialog or a failed import ends here with bValidUm false, which
                    // blocks step 2.
                    MessageBox.Show( "Traitement des unités médicales interrompu", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    sbEtape.Text = "Traitement des unités médicales interrompu...";
                }
            }
            catch( Exception exp )
            {
                // Exceptions from the period check, the file copies or the processing objects all
                // land here; bValidUm is not changed.
                MessageBox.Show( "UM" + System.Environment.NewLine + exp.Message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                sbEtape.Text = "Traitement des unités médicales interrompu...";
            }
            // The cursor is reset on every path, including after exceptions.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region Lancement
        /// <summary>
        /// Step 2. It needs a validated unit step whose signature still checks out, asks
        /// VerifFicInterface whether the input files are enough, runs Traitement, and records the
        /// export file. Logs are shown only after a run that completed.
        /// </summary>
        private void btLant_Click( object sender, System.EventArgs e )
        {
            // Local copy that shadows the field; it is filled from the field only once the checks
            // have passed.
            string sFicEntAnsi = string.Empty;

            // Clearing the flag first means any failure below leaves export blocked.
            bLancementValExport = false;
            bool bVisu = false;

            try
            {

                #region VALIDATION UM
                // VerifSignFicUm checks the signature written by CreaSignFicUm at the end of step
                // 1.
                if (bValidUm && OTtUmCur.VerifSignFicUm())
                {
                #endregion

                    #region Préparation du traitement
                    // Output folders are cleared before each run, so logs and exports of an
                    // earlier run do not remain.
                    OCnfTt.DeleteDossiers();

                    //- contrôle les paramètres minimum pour effectuer le traitement
                    int iValeur = VerifFicInterface( ztPathRss.Text, ztPathAno.Text, ztPathHosp.Text );
                    // -1 means the RSS path is missing or the user declined. Codes 0, 1 and 2 all
                    // go on, and the code itself is not passed on.
                    if( iValeur == -1 )
                    {
                        sbEtape.Text = "Etapes de progression";
                    }
                    else
                    {
                        sFicEntAnsi = this.sFicEntAnsi;
                        string sNomFichierOriginal = NomFicTt();

                        // Same split as in step 1: index 0 is Finess, 1 is the year, 2 is the sort
                        // period.
                        string[] FichierElements = sNomFichierOriginal.Split( '.' );

                        this.sbEtape.Text = "Traitement en cours. Veuillez patienter, cette étape peut durer quelques minutes ...";
                        this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                        // The run gets the unit object from step 1 together with its original and
                        // reprocessed stay files.
                        OEtapTtCur.OTraitCur = OTtUmCur;
                        OEtapTtCur.sFicRssEnt = OTtUmCur.sFicSejEnt;
                        OEtapTtCur.sFicRssRetraite = OTtUmCur.sFicSejRetraite;
                        #endregion

                        // Optional files are passed as trimmed text, so a field left empty arrives
                        // as an empty string.
                        OEtapTtCur.Traitement( "2", FichierElements[0], FichierElements[1], FichierElements[2], sFicEntAnsi,
                                                ztPathAno.Text.Trim(), ztPathHosp.Text.Trim(), ztDmiComp.Text.Trim(),
                                                ztMedComp.Text.Trim(), ztDveComp.Text.Trim(), ztPrestComp.Text.Trim(), ztPrestInterEtab.Text.Trim(),
                                                ztDialysesPerito.Text.Trim() );

                        // The export path is stored and export allowed only when Traitement
                        // returned without throwing.
                        this.sFicExport = OEtapTtCur.sFicExp;
                        bLancementValExport = true;

                        // Visualisation rapport sur traitement des fichiers complémentaires uniquement s'il y a un fichier complémentaire
                        string sMsg = string.Empty;

                        // The report on complementary files is shown only when at least one of the
                        // listed complementary fields is filled.
                        if( this.ztDmiComp.Text.Trim() != "" ||
                            this.ztDveComp.Text.Trim() != "" ||
                            this.ztMedComp.Text.Trim() != "" ||
                            this.ztPrestInterEtab.Text.Trim() != "" ||
                            this.ztDialysesPerito.Text.Trim() != "" )
                        {
                            sMsg = "Le rapport concernant le traitement des fichiers complémentaires va s\'afficher.";
                            sMsg += System.Environment.NewLine + System.Environment.NewLine;
                            sMsg += "Ce rapport peut contenir les lignes qui sont rejetées par le traitement de l\'anonymisation des fichiers complémentaires. ";
                            sMsg += "Il est également accessible dans le menu Visualisation - Rapport de l\'anonymisation des fichiers complémentaires.";

                            MessageBox.Show( sMsg, "Traitement des fichiers complémentaires", MessageBoxButtons.OK, MessageBoxIcon.Information );

                            LogClick( "FicCompLog" );
                        }
                        // A finished run uses up the unit validation, so the next launch needs
                        // step 1 again.
                        bValidUm = false;
                        // bVisu tells the finally block that the run completed and its logs may be
                        // shown.
                        bVisu = true;
                        #region Traitement terminé
                        this.sbEtape.Text = "Traitement terminé";
                        MessageBox.Show( "Traitement terminé", "Fin de traitement", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        #endregion
                    }
                }
                else
                {
                    MessageBox.Show( "L\'étape [1- Gestion des unités médicales] a été erronée, veuillez la refaire", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }
            }
            catch( Exception exp )
            {
                // The static flag marks a run stopped by duplicate RSS numbers. Its message is
                // shown in full, and the unit step is invalidated because the RSS file must be
                // corrected and imported again.
                if( ETAPESTT.EtapTrait.bDoublonsNoRSS )
                {
                    MessageBox.Show( exp.Message, "Erreur Critique", MessageBoxButtons.OK, MessageBoxIcon.Stop );
                    // Invalidation de la gestion des UM que l'utilisateur réimportera après avoir corrigé son fichier de RSS
                    this.bValidUm = false;
                }
                else
                {
                    // Other failures get only a generic message; the exception text is not shown.
                    MessageBox.Show( "Traitement erroné", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                }
                sbEtape.Text = "Traitement erroné";
            }
            finally
            {
                // Runs on every path. The two logs are opened only after a completed run, and each
                // only if its file exists.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                // On n'affiche les logs que si le lancement a réussi
                if( bVisu )
                {
                    if( File.Exists( OEtapTtCur.g_FicLog ) )
                    {
                        Utilite.Util.Affiche( OEtapTtCur.g_FicLog );
                    }

                    if( File.Exists( OEtapTtCur.g_FicLogAno ) )
                    {
                        Utilite.Util.Affiche( OEtapTtCur.g_FicLogAno );
                    }
                }
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Copies the export file of the last valid run into a folder the user chooses. Every
        /// refusal or cancellation is raised as OException and handled by the single catch.
        /// </summary>
        private void btExp_Click( object sender, System.EventArgs e )
        {
            try
            {
                this.sbEtape.Text = "Exportation en cours ..";
                // Blocks export until a launch has completed since the last reset of the flag.
                if( !bLancementValExport )
                {
                    throw new OException( "Vous ne pouvez faire d\'export, il n\'a pas été fait de traitement valide" );
                }

                FileInfo oFicExpRss = new FileInfo( this.sFicExport );

                fbdSvExp.Description = "Enregistrement du fichier d\'export, indiquez le dossier où sauvagarder l\'archive";
                // Cancelling the folder dialog throws; the catch then shows "Exportation annulée"
                // in the status bar.
                if( this.fbdSvExp.ShowDialog( this ) == DialogResult.Cancel )
                {
                    throw new OException( "Exportation annulée" );
                }

                string sDestination = fbdSvExp.SelectedPath;
                // StartsWith is a plain prefix test, so the install folder, its subfolders, and
                // any path that begins with the same text are refused.
                if( sDestination.StartsWith( this.OCnfTt.sDirApp ) )
                {
                    throw new OException( "Vous ne pouvez enregistrer le fichier d\'export dans le dossier d\'installation du logiciel" );
                }

                // The overwrite question comes only when a file with the same name already exists
                // in the chosen folder; answering No cancels.
                if( File.Exists( sDestination + @"\" + oFicExpRss.Name ) == true &&
                    MessageBox.Show( "Vous avez déjà un fichier d\'export dans ce répertoire, voulez-vous le remplacer ?", "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                {
                    throw new OException( "Exportation annulée" );
                }

                // Overwrite is allowed here, since a conflict has either been confirmed or does
                // not exist.
                File.Copy( oFicExpRss.FullName, sDestination + @"\" + oFicExpRss.Name, true );

                MessageBox.Show( "L\'export a réussi et le fichier ANO-RSA a été enregistré sous le nom " + oFicExpRss.Name + " dans " + sDestination, "Export", MessageBoxButtons.OK, MessageBoxIcon.Information );
                this.sbEtape.Text = "Exportation terminée";
            }
            catch( Exception exp )
            {
                this.sbEtape.Text = "Exportation annulée";
                MessageBox.Show( "EXPORTATION " + System.Environment.NewLine + exp.Message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Passes the export file to e-POP. It finds the e-POP folder from the ini or by asking the
        /// user, saves that folder, writes the export path into epop.ini, and then starts
        /// e-POP.exe.
        /// </summary>
        private void btExpEpop_Click( object sender, EventArgs e )
        {
            string rpop = string.Empty;
            try
            {
                this.sbEtape.Text = "Exportation en cours ...";

                // Same rule as the folder export: without a completed launch an OException is
                // raised.
                if( bLancementValExport )
                {
                    FileInfo oFicExpRss = new FileInfo( sFicExport );

                    // Dans le fichier .ini, voir si la variable RepEpop est renseignée
                    if( ( ( rpop = this.OGstTt.RenvoiVariableIni( "RepEpop" ) ) == string.Empty ) ||
                        ( this.OGstTt.RenvoiVariableIni( "RepEpop" ) == @"C:\Program Files\POP-T2A\e-POP" ) )
                    {
                        // par défaut au dossier configuré en GENRSA 9
                        rpop = @"C:\Program Files\e-POP";
                    }

                    // An empty RepEpop value, or the older default path, has already been replaced
                    // by the default folder above. Here the folder is accepted only if it contains
                    // e-POP.exe.
                    FileInfo oFicExpPop = new FileInfo( rpop + @"\e-POP.exe" );
                    if( !oFicExpPop.Exists )
                    {
                        MessageBox.Show( "L\'application e-POP ne se trouve pas dans le répertoire par défaut", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        fbdSvExp.Description = "Emplacement de l\'application e-POP";
                        fbdSvExp.ShowNewFolderButton = false;
                        // The user is asked for the folder only when the executable is not found;
                        // cancelling, or a folder without e-POP.exe, stops the export.
                        if( this.fbdSvExp.ShowDialog() == DialogResult.Cancel )
                        {
                            throw new OException( "Exportation annulée" );
                        }

                        rpop = fbdSvExp.SelectedPath;
                        FileInfo oFicExpPop2 = new FileInfo( rpop + @"\e-POP.exe" );
                        if( !oFicExpPop2.Exists )
                        {
                            throw new OException( "Le répertoire e-POP ne se trouve pas dans le répertoire indiqué." );
                        }
                    }
                    // The folder that was found is saved, so the next export finds e-POP without
                    // asking.
                    this.OGstTt.EcritVariableIni( "RepEpop", rpop );
                    // The export path is written to the export/nomfic key of epop.ini before the
                    // process is started.
                    IniFile oIniFile = new IniFile( rpop + @"\epop.ini" );
                    oIniFile.IniWriteValue( "export", "nomfic", sFicExport );

                    // Lance une exécution de e-POP
                    System.Diagnostics.Process.Start( rpop + @"\e-POP.exe" );
                }
                else
                {
                    throw new OException( "Vous ne pouvez faire d\'export, il n\'a pas été fait de traitement valide avec ces paramètres." );
                }
            }
            catch( Exception exp )
            {
                sbEtape.Text = "Exportation annulée";
                MessageBox.Show( "EXPORTATION" + System.Environment.NewLine + exp.Message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }
        #endregion

        #region Outils utilisateurs
        /// <summary>
        /// Builds the window title from the program name and version, adding Finess, period and
        /// year only when all three are set. For Finess "X", period "6" and year "2024" it gives
        /// "name version  [X]  [6]  [2024]". A period starting with "T" is erased in the ini and
        /// counts as empty.
        /// </summary>
        public string RecupParam()
        {
            string sFiness;
            string sPeriode;
            string sAnnee;
            string sRetour;

            sFiness = this.OGstTt.RenvoiVariableIni( "Finess" );
            sPeriode = this.OGstTt.RenvoiVariableIni( "Periode" );
            if( sPeriode.StartsWith( "T" ) )
            {
                this.OGstTt.EcritVariableIni( "Periode", String.Empty );
                sPeriode = String.Empty;
            }
            sAnnee = this.OGstTt.RenvoiVariableIni( "Annee" );
            sRetour = OCnfTt.RenvoiNomLogiciel() + " " + OCnfTt.RenvoiVersionLogiciel();
            if( sFiness != "" && sPeriode != "" && sAnnee != "" )
            {
                sRetour = sRetour + "  [" + sFiness + "]  [" + sPeriode + "]  [" + sAnnee + "]";
            }
            return sRetour;
        }
        /// <summary>
        /// procedure permettant de vérifier si la période de traitement a été renseigné
        /// </summary>
        public bool RechParamPeriode()
        {
            IniFile oIniFile = new IniFile( OCnfTt.sFicIni );
            bool bRetour = false;
            string sWksP;
            string sWksA;
            string sWksPTri;
            // The period is valid only when Param/Periode is non-empty and does not start with
            // "T", which matches the value RecupParam clears. The three reads in the else branch
            // do not change the result.
            if( oIniFile.IniReadValue( "Param", "Periode" ) == "" || oIniFile.IniReadValue( "Param", "Periode" ).StartsWith( "T" ) )
            {
                bRetour = false;
            }
            else
            {
                sWksP = oIniFile.IniReadValue( "Param", "Periode" );
                sWksA = oIniFile.IniReadValue( "Param", "Annee" );
                sWksPTri = oIniFile.IniReadValue( "Param", "PeriodeTri" );
                bRetour = true;
            }
            return bRetour;
        }

        /// <summary>
        /// recupération du nom du fichier pour traitement
        /// </summary>
        public string NomFicTt()
        {
            string sFiness;
            string sPeriodeTri;
            string sAnnee;
            string sNomFichier;
            // Joins Finess, year and sort period with dots. The result is split on '.' in both
            // steps and tested for endings in mnPeriode_Click, so the order of the parts matters.
            sFiness = OGstTt.RenvoiVariableIni( "Finess" );
            sPeriodeTri = OGstTt.RenvoiVariableIni( "PeriodeTri" );
            sAnnee = OGstTt.RenvoiVariableIni( "Annee" );
            sNomFichier = sFiness + "." + sAnnee + "." + sPeriodeTri;
            return sNomFichier;
        }

        /// <summary>
        /// procedure d'appel des fichiers LOG
        /// </summary>
        /// <param name="sVal"></param>
        private void LogClick( string sVal )
        {
            try
            {
                // The key picks which log AfficheLog opens. Errors are shown here and not
                // rethrown, so a missing log never stops the caller.
                this.OEtapTtCur.AfficheLog( sVal );
            }
            catch( Exception exp )
            {
                MessageBox.Show( exp.Message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }

        }

        /// <summary>
        /// verification des paramètres minimums pour obtenir un export
        /// </summary>
        private int VerifFicInterface( string sFicRSS, string sFicAno, string sFicHosp )
        {
            // Returns -1 to stop, 0 for a run without ANO-HOSP (no chaining), 1 with ANO-HOSP but
            // no HOSP-PMSI, and 2 with both. Example: RSS set, ANO empty, box checked and HOSP
            // given gives -1, because a HOSP file without ANO is refused.
            int iRetour;
            if( sFicRSS.Length == 0 )
            {
                MessageBox.Show( "Le fichier de RSS n\'est pas indiqué. Le traitement demandé ne peut être éxecuté", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                iRetour = -1;
            }
            else
            {
                if( sFicAno.Length == 0 )
                {
                    if( chbHospPmsi.Checked )
                    {
                        if( sFicHosp.Length == 0 )
                        {
                            // Checked box, no ANO and no HOSP: the user may still confirm a run
                            // without chaining, which returns 0.
                            if( MessageBox.Show( "Le fichier HOSP-PMSI n\'est pas indiqué. Le chaînage ne pourra pas s\'effectuer. Cependant, si vous confirmez ce choix, vous pourrez tout de même générer le fichier RSA correspondant à votre fichier.", "Avertissement", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
                            {
                                iRetour = 0;
                            }
                            else
                            {
                                iRetour = -1;
                            }
                        }
                        else
                        {
                            MessageBox.Show( "Le fichier ANO-HOSP est absent. Le chaînage ne pourra pas s\'effectuer. Sinon, n\'indiquez pas le fichier HOSP-PMSI.", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            iRetour = -1;
                        }
                    }
                    else
                    {
                        // Unchecked box and no ANO: a run without chaining after confirmation.
                        if( MessageBox.Show( "Vous allez effectuer un traitement sans chaînage. Si vous confirmez ce choix, vous aller générer le fichier RSA correspondant à votre fichier.", "Avertissement", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
                        {
                            iRetour = 0;
                        }
                        else
                        {
                            iRetour = -1;
                        }
                    }
                }
                else
                {
                    if( chbHospPmsi.Checked )
                    {
                        if( sFicHosp.Length == 0 )
                        {
                            // ANO given, box checked but no HOSP: confirmation gives 1.
                            if( MessageBox.Show( "Le fichier HOSP-PMSI n\'est pas indiqué. Cependant, si vous confirmez ce choix, le traitement s\'effectuera tout de même.", "Fichier HOSP-PMSI absent", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
                            {
                                iRetour = 1;
                            }
                            else
                            {
                                iRetour = -1;
                            }
                        }
                        else
                        {
                            iRetour = 2;
                        }
                    }
                    else
                    {
                        iRetour = 1;
                    }
                }
            }
            return iRetour;
        }
        #endregion

        #region Parcourir
        /// <summary>
        /// recherche du fichier à traiter
        /// </summary>
        private void btPathRss_Click( object sender, System.EventArgs e )
        {
            // The path is accepted only if the file exists. Finess parameters are then read from
            // it, the title is refreshed, and the unit validation is dropped because it was built
            // for the previous file.
            string sRenvoi = this.RenvoiFicFileDlg( lbPathRss.Text );

            if( sRenvoi != "" && File.Exists( sRenvoi ) == true )
            {
                ztPathRss.Text = sRenvoi;
                OEtapTtCur.RechParamFiness( ztPathRss.Text );
                this.Text = RecupParam();
                bValidUm = false;
            }
        }

        /// <summary>
        /// Unlike the RSS path there is no existence check here; step 1 checks the file later. A
        /// non-empty choice still drops the unit validation.
        /// </summary>
        private void btParcourirUM_Click( object sender, System.EventArgs e )
        {
            string sRenvoi = RenvoiFicFileDlg( lbImportUM.Text );

            if( sRenvoi != string.Empty )
            {
                tbFicUMImport.Text = sRenvoi;
                bValidUm = false;
            }
        }

        /// <summary>
        /// recherche du fichier des chaînes ANO-HOSP
        /// </summary>
        private void btPathAno_Click( object sender, System.EventArgs e )
        {
            // These browse handlers assign the result directly, so cancelling the dialog empties
            // the field.
            this.ztPathAno.Text = RenvoiFicFileDlg( lbPathAno.Text );
        }

        private void btDveComp_Click( object sender, System.EventArgs e )
        {
            this.ztDveComp.Text = RenvoiFicFileDlg( lbDvE.Text );
        }

        private void btPathHosp_Click( object sender, System.EventArgs e )
        {
            this.ztPathHosp.Text = RenvoiFicFileDlg( lbPathHosp.Text );
        }

        private void btMedComp_Click( object sender, System.EventArgs e )
        {
            this.ztMedComp.Text = RenvoiFicFileDlg( this.lbMedComp.Text );
        }

        private void btDmiComp_Click( object sender, System.EventArgs e )
        {
            this.ztDmiComp.Text = RenvoiFicFileDlg( this.lbDmiComp.Text );
        }

        private void btPrestComp_Click( object sender, System.EventArgs e )
        {
            this.ztPrestComp.Text = RenvoiFicFileDlg( this.lbPrestComp.Text );
        }

        private void btPrestInterEtab_Click( object sender, System.EventArgs e )
        {
            this.ztPrestInterEtab.Text = RenvoiFicFileDlg( this.lbPrestInterEtab.Text );
        }

        private void btDialysesPerito_Click( object sender, System.EventArgs e )
        {
            this.ztDialysesPerito.Text = RenvoiFicFileDlg( this.lblDialysesPerito.Text );
        }

        /// <summary>
        /// Shows the shared open dialog titled with the field label, starting at C:\ with all files
        /// listed; returns the chosen path, or an empty string when cancelled.
        /// </summary>
        private string RenvoiFicFileDlg( string sLabel )
        {
            this.oFileDlg.Title = sLabel;
            oFileDlg.InitialDirectory = "C:\\";
            oFileDlg.Filter = "All Files (*.*)|*.*";
            if( this.oFileDlg.ShowDialog() == DialogResult.OK )
                return oFileDlg.FileName;
            return String.Empty;
        }

        #endregion

        /// <summary>
        /// Unchecking clears and disables the HOSP-PMSI path and highlights the group. Rechecking
        /// enables it again with the parent's color, but the cleared path is not restored.
        /// </summary>
        private void chbHospPmsi_CheckedChanged( object sender, System.EventArgs e )
        {
            if( !chbHospPmsi.Checked )
            {
                ztPathHosp.Text = "";
                ztPathHosp.Enabled = false;
                btPathHosp.Enabled = false;
                gbHospPmsi.BackColor = SystemColors.Highlight;
            }
            else
            {
                ztPathHosp.Enabled = true;
                btPathHosp.Enabled = true;
                gbHospPmsi.BackColor = gbHospPmsi.Parent.BackColor;
            }
        }

        /// <summary>
        /// Opens the period dialog with the shared configuration. OK drops the unit validation,
        /// then refuses periods whose name ends in "2007.1" or "2007.2"; in that case the title is
        /// not refreshed. The dialog is closed in every case.
        /// </summary>
        private void mnPeriode_Click( object sender, System.EventArgs e )
        {
            frPeriode Ofrtt = new frPeriode();
            try
            {
                Ofrtt.OCnfCur = OCnfTt;
                Ofrtt.OGstCur = OGstTt;
                if( Ofrtt.ShowDialog( this ) == DialogResult.OK )
                {
                    bValidUm = false;
                    if( ( NomFicTt().EndsWith( "2007.1" ) ) || ( NomFicTt().EndsWith( "2007.2" ) ) )
                    {
                        throw new OException( "Le traitement ne peut se faire pour cette période" );
                    }
                    this.Text = RecupParam();
                }
            }
            catch( Exception exp )
            {
                MessageBox.Show( "Définition de paramètres" + System.Environment.NewLine + exp.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            finally
            {
                Ofrtt.Close();
            }
        }

        /// <summary>
        /// The About form gets the configuration before Initialise, and is closed in finally even
        /// if showing it fails.
        /// </summary>
        private void mnApropos_Click( object sender, System.EventArgs e )
        {
            configuration.Apropos Ofrtt = new configuration.Apropos();
            try
            {
                Ofrtt.OConf = OCnfTt;
                Ofrtt.Initialise();
                Ofrtt.ShowDialog( this );
            }
            catch( Exception exp )
            {
                MessageBox.Show( "A Propos" + System.Environment.NewLine + exp.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            finally
            {
                Ofrtt.Close();
            }
        }

        /// <summary>
        /// Opens the manual through the shell with the file's associated program. Any failure is
        /// reported as a missing PDF reader. btAideUM is also wired to this handler.
        /// </summary>
        private void mnManuel_Click( object sender, EventArgs e )
        {
            try
            {
                System.Diagnostics.Process.Start( this.OCnfTt.sFicDoc );
            }
            catch
            {
                MessageBox.Show( "Le manuel n\'a pas pu s\'ouvrir, veuillez vérifier si vous possédez un logiciel ouvrant les documents PDF", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Each report menu item only passes its own log key to LogClick.
        /// </summary>
        private void mnCRComp_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicCompLog" );
        }

        private void mnCRImpUM_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicUMImportLog" );
        }

        private void mnCRGenrsa_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicLog" );
        }

        private void mnDifGrp_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicDiff" );
        }

        private void mnCRChain_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicanoLog" );
        }

        private void mnErrChain_Click( object sender, System.EventArgs e )
        {
            LogClick( "FicanoErr" );
        }

        /// <summary>
        /// Format menu items act as a pair: checking one unchecks the other, and clicking the
        /// already checked item does nothing. Their parent menu is hidden.
        /// </summary>
        private void mnHTML_Click( object sender, System.EventArgs e )
        {
            if( this.mnHTML.Checked == false )
            {
                this.mnHTML.Checked = true;
                mnText.Checked = false;
            }
        }

        private void mnText_Click( object sender, System.EventArgs e )
        {
            if( this.mnText.Checked == false )
            {
                this.mnText.Checked = true;
                mnHTML.Checked = false;
            }
        }

        /// <summary>
        /// Clear buttons only empty their field and leave bValidUm as it is. With the RSS field
        /// empty, VerifFicInterface then stops step 2.
        /// </summary>
        private void btClear1_Click( object sender, EventArgs e )
        {
            ztPathRss.Text = "";
        }

        private void btCLear2_Click( object sender, EventArgs e )
        {
            tbFicUMImport.Text = "";
        }

        private void btClear3_Click( object sender, EventArgs e )
        {
            ztDveComp.Text = "";
        }

        private void btClear4_Click( object sender, EventArgs e )
        {
            ztMedComp.Text = "";
        }

        private void btClear5_Click( object sender, EventArgs e )
        {
            ztDmiComp.Text = "";
        }

        private void btClear6_Click( object sender, EventArgs e )
        {
            ztPathAno.Text = "";
        }

        private void btClear7_Click( object sender, EventArgs e )
        {
            ztPathHosp.Text = "";
        }

        private void btClear8_Click( object sender, EventArgs e )
        {
            ztPrestComp.Text = "";
        }

        private void btClearZtInterEtab_Click( object sender, EventArgs e )
        {
            this.ztPrestInterEtab.Text = "";
        }

        private void btClearZtDialysesPerito_Click( object sender, EventArgs e )
        {
            this.ztDialysesPerito.Text = "";
        }

        /// <summary>
        /// Closing the form ends Application.Run, after which Main releases the mutex.
        /// </summary>
        private void btRet_Click( object sender, System.EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Tells the user to prefer the e-POP button, and to use the folder export only without
        /// Internet access.
        /// </summary>
        private void btAide_Click( object sender, System.EventArgs e )
        {
            MessageBox.Show( "Pour effectuer l\'export de vos fichiers : " + '\n' + "Transmettez votre fichier d\'export dans le panier d\'e-POP en cliquant sur [Ajout dans le panier d\'e-POP]." + '\n' + " N\'utilisez le bouton [Export] que dans le cas où vous ne disposez pas d\'accès Internet.", "Aide à l\'exportation", MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

        /// <summary>
        /// Returns true only when the user confirms a destination outside the install folder; the
        /// file is then copied with overwrite. Cancelling shows a warning and returns false, and a
        /// refused destination returns false silently.
        /// </summary>
        private bool RenvoiFicSaveDlg( string sLabel, string sType, string sExtension, string sFicToSave )
        {
            FileInfo oFic = new FileInfo( sFicToSave );
            bool bRenvoi = false;

            this.oSaveDlg.Title = sLabel;
            this.oSaveDlg.FileName = oFic.Name;
            this.oSaveDlg.InitialDirectory = "C:\\";
            this.oSaveDlg.Filter = "Fichier " + sType + "(" + sExtension + ")|" + sExtension + "|All Files (*.*)|*.*";
            if( this.oSaveDlg.ShowDialog() == DialogResult.OK )
            {
                bRenvoi = !oSaveDlg.FileName.StartsWith( this.OCnfTt.sDirApp );
                if( bRenvoi )
                {
                    File.Copy( oFic.FullName, oSaveDlg.FileName, true );
                }
            }
            else
            {
                MessageBox.Show( "L\'enregistrement de ce fichier est obligatoire", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            return bRenvoi;
        }

        #endregion

        /// <summary>
        /// The configuration objects are disposed on every call, before the designer components and
        /// the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            this.OGstTt.Dispose();
            this.OCnfTt.Dispose();

            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both unvalued-stay reports and the duplicate RSS report are opened through LogClick with
        /// their own keys.
        /// </summary>
        private void mnSejNonValSynthese_Click( object sender, EventArgs e )
        {
            LogClick( "FicSejNonValSynth" );
        }

        private void mnSejNonValDetail_Click( object sender, EventArgs e )
        {
            LogClick( "FicSejNonValDetail" );
        }

        private void mnNumeroRssDoublons_Click( object sender, EventArgs e )
        {
            LogClick( "FicDoublonsNoRSSDetail" );
        }

        /// <summary>
        /// Opens the backup management window modally, owned by the main form.
        /// </summary>
        private void mnGestionSvg_Click( object sender, EventArgs e )
        {
            GestionSauvegarde fenSauv = new GestionSauvegarde();
            fenSauv.ShowDialog( this );
        }

        /// <summary>
        /// Same pattern as the manual: shell open of the upgrade guide, with a PDF-reader message
        /// on any failure.
        /// </summary>
        private void mnGuide_Click( object sender, EventArgs e )
        {
            try
            {
                System.Diagnostics.Process.Start( Fic.guideMiseANiveau );
            }
            catch
            {
                MessageBox.Show( "Le guide de mise à niveau n\'a pas pu s\'ouvrir, veuillez vérifier si vous possédez un logiciel ouvrant les documents PDF", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Opens the execution-folder settings; OK sets Moteur.ChgtRepExecution, and an exception
        /// sets it back to false. Its menu item is created hidden.
        /// </summary>
        private void mnRepExecution_Click( object sender, EventArgs e )
        {
            frParametrageRepertoires fRep = new frParametrageRepertoires();
            try
            {
                if( fRep.ShowDialog( this ) == DialogResult.OK )
                {
                    Moteur.ChgtRepExecution = true;
                }
            }
            catch( Exception exp )
            {
                string erreur = "Problème lors du paramétrage des répertoires d\'exécution de GENRSA . ";
                erreur += "L\'erreur est la suivante : ";
                erreur += System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                MessageBox.Show( erreur, "GENRSA - Paramétrage des répertoires d\'exécution ", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                Moteur.ChgtRepExecution = false;
            }
            finally
            {
                fRep.Close();
            }

        }

        /// <summary>
        /// Shows the system information window modally, reports any error, and closes it in
        /// finally.
        /// </summary>
        private void mnInfosSysteme_Click( object sender, EventArgs e )
        {
            Quatevia.Pmsi.Fenetres.InfosSysteme fen = new Quatevia.Pmsi.Fenetres.InfosSysteme();
            try
            {
                fen.ShowDialog( this );
            }
            catch( Exception exp )
            {
                string erreur = "Problème lors du lancement de la fenêtre des informations système. ";
                erreur += "L\'erreur est la suivante : ";
                erreur += System.Environment.NewLine + System.Environment.NewLine + exp.Message;
                MessageBox.Show( erreur, "GENRSA - Infos systèmes ", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            finally
            {
                fen.Close();
            }

        }

        /// <summary>
        /// Shows result_def.xml from the Genrsa wks folder with the title below; step 1 copies
        /// module_recap.xsl and style_genrsa.css into Rep.Wks for its layout.
        /// </summary>
        private void RecapAutorisationsUM_Click( object sender, EventArgs e )
        {
            string sFicRecap = Rep.Genrsa + "wks\\result_def.xml";
            string sTitre = "Récapitulatif des autorisations d'UM";

            Utilite.Util.AfficherFichierAvecIE( sFicRecap, sTitre );
        }
    }
    #endregion
}
