/*
 * Sets up the main processing window and, on start-up, prepares and migrates the application's
 * folders and files before building the processing objects. The constructor picks one of three
 * modes, checked in this order: an all-users marker file, a per-user marker file, or neither
 * (first launch). It then creates the working folders and, on first launch, copies the database.
 * In the two existing-install modes it moves the database, a Genrsa file and saved files from an
 * AppData layout into the Bd, Genrsa and Svg folders, using MoveContenuRepertoireAllusers for
 * whole folders. Only after that does it create the step, UM, configuration and interface objects,
 * link each to one shared Config, load it, build the controls and apply the interface state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {
        /// <summary>
        /// Both flags are reset to false in the constructor.
        /// </summary>
        private bool bLancementValExport;
        private bool bValidUm;
        private bool _traitementAuto = false;
        private bool _gererRadiationsPart = true;
        public string _repExportAuto = string.Empty;
        private ExtractionDEFIS zipdefis;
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
        private System.Windows.Forms.OpenFileDialog oFileDlg;
        private System.Windows.Forms.MenuItem mnSep;
        private System.Windows.Forms.StatusBar sbProg;
        private System.Windows.Forms.StatusBarPanel sbEtape;
        private System.Windows.Forms.MenuItem mnParam;
        private System.Windows.Forms.Panel pnTraitRsa;
        private System.Windows.Forms.GroupBox gbHospPmsi;
        private System.Windows.Forms.CheckBox chbHospPmsi;
        private System.Windows.Forms.Label lbPathHosp;
        private System.Windows.Forms.TextBox ztPathHosp;
        private System.Windows.Forms.Button btPathHosp;
        private System.Windows.Forms.TextBox ztPathRss;
        private System.Windows.Forms.Button btPathRss;
        private System.Windows.Forms.Label lbPathRss;
        private System.Windows.Forms.MenuItem mnPoint;
        private System.Windows.Forms.MenuItem mnApropos;
        private System.Windows.Forms.Button btLant;
        private System.Windows.Forms.GroupBox gbFicComp;
        private System.Windows.Forms.Label lbDmiComp;
        private System.Windows.Forms.Label lbMedComp;
        private System.Windows.Forms.Label lbDvE;
        private System.Windows.Forms.TextBox ztEnq;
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
        private System.Windows.Forms.SaveFileDialog oSaveDlg;
        private System.Windows.Forms.Button btClear1;
        private System.Windows.Forms.Button btCLear2;
        private System.Windows.Forms.Button btClear3;
        private System.Windows.Forms.Button btClearztMed;
        private System.Windows.Forms.Button btClear5;
        private System.Windows.Forms.Button btClear6;
        private System.Windows.Forms.Button btClear7;
        private System.Windows.Forms.FolderBrowserDialog fbdSvExp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The four objects below are created in the constructor and are each linked to the same
        /// ConfigTraitement instance before that configuration is loaded.
        /// </summary>
        private Configuration.GestionInterface OGstTt;
        public Configuration.Config ConfigTraitement;
        public ETAPESTT.EtapTrait EtapeTraitement;
        private ETAPESTT.TraitUM TraitementUM;
        private string SignatureGenrsa = string.Empty;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnSejNonValSynthese;
        private System.Windows.Forms.MenuItem mnSejNonValDetail;
        private System.Windows.Forms.MenuItem mnNumeroRssDoublons;
        private System.Windows.Forms.Button btPrestComp;
        private System.Windows.Forms.TextBox ztPrestComp;
        private System.Windows.Forms.Button btClear8;
        private System.Windows.Forms.Label lbPrestComp;
        private System.Windows.Forms.MenuItem mnGuide;
        private System.Windows.Forms.Button btPrestInterEtab;
        private System.Windows.Forms.TextBox ztPrestInterEtab;
        private System.Windows.Forms.Button btClearZtInterEtab;
        private System.Windows.Forms.Label lbPrestInterEtab;
        private System.Windows.Forms.MenuItem mnRepExecution;
        private System.Windows.Forms.MenuItem mnInfosSysteme;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem RecapAutorisationsUM;
        private System.Windows.Forms.MenuItem RapportSejNonAutor;
        private System.Windows.Forms.Button btDialysesPerito;
        private System.Windows.Forms.Button btClearZtDialysesPerito;
        private System.Windows.Forms.TextBox ztDialysesPerito;
        private System.Windows.Forms.Label lblDialysesPerito;
        private System.Windows.Forms.MenuItem mnRepParamEpop;
        private string _ficExport = string.Empty;
        private System.Windows.Forms.Label lbPeriodeTrait;
        private System.Windows.Forms.ComboBox comboPeriode;
        private System.Windows.Forms.ComboBox comboAnnee;
        private System.Windows.Forms.GroupBox gbFicCompOptions;
        private System.Windows.Forms.RadioButton rbMEDATUSepares;
        private System.Windows.Forms.RadioButton rbMEDATUmixtes;
        private System.Windows.Forms.RadioButton rbMED;
        private System.Windows.Forms.Button btAtuComp;
        private System.Windows.Forms.TextBox ztAtuComp;
        private System.Windows.Forms.Label lbAtuComp;
        private System.Windows.Forms.Button btClearztAtu;
        private System.Windows.Forms.Button btORP;
        private System.Windows.Forms.Button btClearZtORP;
        private System.Windows.Forms.TextBox ztORP;
        private System.Windows.Forms.Label lblORP;
        private System.Windows.Forms.MenuItem mnParamDefis;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbTraitLamda;
        private System.Windows.Forms.Label lblArchiveLamda;
        private System.Windows.Forms.Button btExp;
        private System.Windows.Forms.Button btAide;
        private System.Windows.Forms.Panel pnExp;
        private System.Windows.Forms.Button btExpEPMSI;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnLancerLamda;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblDonneesLamda;
        private System.Windows.Forms.GroupBox gbProgression;
        public System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.MenuItem mnAutomatisation;
        private System.Windows.Forms.MenuItem mnParamAutomatisation;
        private System.Windows.Forms.CheckBox cbTraitementAuto;
        private System.Windows.Forms.MenuItem mnuAfficherRadPart;
        private System.Windows.Forms.MenuItem mnuDetailRadiationsPartielles;
        private System.Windows.Forms.Label lbRadiationsPartielles;
        private System.Windows.Forms.MenuItem mnRadiationsPartielles;
        private Quatevia.ePOP3.EPOPClientConfiguration _configclientepop;


        // déplace les fichiers d'un répertoire vers un autre
        private static void MoveContenuRepertoireAllusers(string _repsource, string _repcible)
        {
            // A missing source folder is not an error: the method returns without moving anything
            // and shows no message.
            if (!Directory.Exists(_repsource))
                return;

            DirectoryInfo repSource = new DirectoryInfo(_repsource);
            // GetFiles lists only the folder's top-level files, so subfolders and their contents
            // stay where they are.
            FileInfo[] fichiers = repSource.GetFiles();
            // One try covers the whole loop, so the first failing move stops the rest. Files
            // already moved stay at the target, and a single warning is shown. File.Move throws if
            // the target file already exists or the target folder is missing.
            try
            {
                for (int i = 0; i < fichiers.Length; i++)
                    File.Move(fichiers[i].FullName, Path.Combine(_repcible, fichiers[i].Name));
            }
            catch (Exception ex)
            {
                // The warning text is a resource string, a line break, a colon and the exception
                // message.
                string x = LireChaine(59012);
                x += Environment.NewLine;
                x +=":";  x += ex.Message;
                MessageBox.Show(x, LireChaine(59260), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        #region CONSTRUCTEUR
        /// <summary>
        /// The order matters: folder preparation and migration come first, then the processing
        /// objects are created and configured, and the controls are built last.
        /// </summary>
        public frTraitement()
        {
            // The window parameters are applied before InitializeComponent runs.
            AppliquerParametresFenetre(this, ParametresFenetre());

            bLancementValExport = false;
            bValidUm = false;

            bool bTousUtilisateurs = false;
            bool bUtilisateur = false;
            bool bPremierLancement = false;

            // A single try wraps all folder and file work. Any exception skips the remaining steps
            // of this block and shows one warning, but the constructor carries on and still
            // creates the processing objects below.
            try
            {
                // The all-users marker is checked first. If both marker files exist, only the
                // all-users mode is set. Exactly one of the three local flags ends up true.
                if (File.Exists(Fic.allUsers))
                {
                    bTousUtilisateurs = true;
                    DefinirModeTousUtilisateurs(true);
                }
                else if (File.Exists(Fic.user))
                {
                    bUtilisateur = true;
                    DefinirModeUtilisateur(true);
                }
                else
                {
                    // signe de première utilisation
                    bPremierLancement = true;
                    DefinirModePremierLancement(true);
                }

                // création des répertoires de l'application
                if (bPremierLancement
                    && Rep.QUATEVIA != string.Empty
                    && Rep.ATIHGENRSA != string.Empty
                    && Rep.Genrsa != string.Empty)
                {
                    if (!Directory.Exists(Rep.QUATEVIA))
                        Directory.CreateDirectory(Rep.QUATEVIA);
                    if (!Directory.Exists(Rep.ATIHGENRSA))
                        Directory.CreateDirectory(Rep.ATIHGENRSA);
                    if (!Directory.Exists(Rep.Genrsa))
                        Directory.CreateDirectory(Rep.Genrsa);
                }

                // These folders are checked on every launch, whatever the mode.
                // Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(Rep.Svg))
                    Directory.CreateDirectory(Rep.Svg);
                if (!Directory.Exists(Rep.Genrsa + LireChaine(59314)))
                    Directory.CreateDirectory(Rep.Genrsa + LireChaine(59314));
                if (!Directory.Exists(Rep.Bd))
                    Directory.CreateDirectory(Rep.Bd);

                // copie de la base livrée avec l'ancienne version
                if (bPremierLancement)
                {
                    // The database is copied only when the target file is absent, so an existing
                    // database is never overwritten. If the source file is missing, File.Copy
                    // throws and the catch below shows the warning.
                    string ficBd = Rep.Bd + LireChaine(59326);
                    if (!File.Exists(ficBd))
                        File.Copy(Rep.BdAncienneVersion + LireChaine(59326), ficBd);
                }

                // Migration from the old AppData layout runs only in all-users or per-user mode,
                // never on first launch.
                if (bTousUtilisateurs || bUtilisateur)
                {
                    // This warning is only informational. It appears when the work folder is empty
                    // but a backup folder is set, and processing continues.
                    if (string.Equals(Rep.RepTravail, string.Empty) && Rep.RepSauvegarde != string.Empty)
                    {
                        string x = LireChaine(59350);
                        x += LireChaine(59552);
                        x += LireChaine(59730);
                        MessageBox.Show(x, LireChaine(59896), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // récupération des fichiers de l'ancienne structure
                    string ficAncienneBd = Rep.AppData + LireChaine(59964);
                    string ficNouvelleBd = Rep.Bd + LireChaine(59326);
                    // The old database replaces nothing. For example, if both files exist, the
                    // move is skipped and the old file is deleted on the next step, leaving the
                    // new one in place. If only the old file exists, it is moved and the delete is
                    // then skipped.
                    if (File.Exists(ficAncienneBd) && !File.Exists(ficNouvelleBd))
                        File.Move(ficAncienneBd, ficNouvelleBd);
                    if (File.Exists(ficAncienneBd))
                        File.Delete(ficAncienneBd);

                    // The same move-then-delete pattern is used for the old Genrsa file: it is
                    // moved only when the Genrsa folder has no file under the target name, and any
                    // leftover is deleted.
                    string ficAncienGenrsa = Rep.AppData + LireChaine(60050);
                    if (File.Exists(ficAncienGenrsa) && !File.Exists(Rep.Genrsa + LireChaine(60124)))
                        File.Move(ficAncienGenrsa, Path.Combine(Rep.Genrsa, LireChaine(60124)));
                    if (File.Exists(ficAncienGenrsa))
                        File.Delete(ficAncienGenrsa);

                    // Saved files from the old AppData folder are moved straight into Rep.Svg. A
                    // file whose name already exists there stops the remaining moves from that
                    // folder.
                    frTraitement.MoveContenuRepertoireAllusers(Rep.AppData + LireChaine(60150), Rep.Svg);

                    // MAJ DOSSIER SAUVEGARDE
                    if (Directory.Exists(Rep.AppData + LireChaine(60200)))
                    {
                        if (!Directory.Exists(Rep.Svg + LireChaine(60264)))
                            Directory.CreateDirectory(Rep.Svg + LireChaine(60264));
                        if (!Directory.Exists(Rep.Svg + LireChaine(60280)))
                            Directory.CreateDirectory(Rep.Svg + LireChaine(60280));
                        if (!Directory.Exists(Rep.Svg + LireChaine(60318)))
                            Directory.CreateDirectory(Rep.Svg + LireChaine(60318));
                        if (!Directory.Exists(Rep.Svg + LireChaine(60348)))
                            Directory.CreateDirectory(Rep.Svg + LireChaine(60348));

                        frTraitement.MoveContenuRepertoireAllusers(Rep.AppData + LireChaine(60400), Rep.Svg + LireChaine(60280));
                        frTraitement.MoveContenuRepertoireAllusers(Rep.AppData + LireChaine(60486), Rep.Svg + LireChaine(60348));
                    }
                }
            }
            catch (Exception e4)
            {
                string x = LireChaine(60586);
                x += Environment.NewLine;
                x +=":";  x += e4.Message;
                MessageBox.Show(x, LireChaine(59260), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            // These objects are created outside the try, so they exist even when the folder
            // migration failed.
            EtapeTraitement = new ETAPESTT.EtapTrait();

            TraitementUM = new ETAPESTT.TraitUM();

            ConfigTraitement = new Configuration.Config();

            OGstTt = new Configuration.GestionInterface();

            // The interface manager, the processing step and the UM processing are each associated
            // with the same Config before ChargerConfiguration fills it.
            AssocierConfigInterface(OGstTt, ConfigTraitement);

            AssocierConfigEtape(EtapeTraitement, ConfigTraitement);

            AssocierConfigUM(TraitementUM, ConfigTraitement);

            ChargerConfiguration(ConfigTraitement);


            // The controls are built after the configuration is loaded and before any interface
            // state is applied to them.
            InitializeComponent();


            // EtatInterface is computed separately for each group box from the same OGstTt, and
            // each result is applied to its own box.
            AppliquerEtatInterface(groupBox5, EtatInterface(OGstTt));

            AppliquerEtatInterface(gbFicCompOptions, EtatInterface(OGstTt));

        }
        #endregion
    }
}
