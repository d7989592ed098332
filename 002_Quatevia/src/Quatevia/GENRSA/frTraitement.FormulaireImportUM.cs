/*
 * Runs the import of medical-unit (UM) files from a Windows form, driven by settings read through
 * Moteur and the ini files. On load, the form fills its read-only labels and checks the execution
 * directories. The full-processing button then chains TraitUM steps: it loads the table, checks
 * the files, writes a quality report and runs the exhaustivity and name checks. Most failures
 * re-enable only that button and return. A normal finish enables the reports button and disables
 * the full-processing button, so the reports step follows a full run. Closing is gated by the
 * shared static Moteur.FermerGENRSA, and progress is shown through the static Suivi bound to this
 * form's progress bar and label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Configuration;
using Quatevia.Pmsi.Genrsa;
using ETAPESTT;
using QuateviaBDLib;

namespace Quatevia.GENRSA
{
  /// <summary>
  /// UM(Unité Médicale ou Rhum)
  /// Classe de traitement coté formulaire de l'import des fichiers UM version standart.
  /// Classe de traitement coté formulaire de l'import des fichiers UM version standart.
  ///<P>RTU version Juin 2010 s'appuie sur le CTL version 8.6</P>
  ///<P>Dans la v10.0.1.2 le formulaire remplace l'assembly (Déplacement Moteur.cs TypeTT & Declaration de fichiers RSA.cs)</P>
  ///<P>Les méthodes publiques sont :
  ///<list type="table">
  ///<item><term>chargeFiness</term><description>Récupère les Finess du fichier ini </description></item>
  ///</list>
  ///</P>
  /// </summary>
  /// <remarks>Modification V9.0.0.3
  /// Modification V10.0.1.2 Déplacement Moteur.cs TypeTT & Déclaration de fichiers RSA.cs
  /// Les traitements étaient effectuées dans le controle TOUS pourtant il y a deux dernier bouton OK et Quitter
  /// Ajout suivi via variables static ex : suivi.Message="XXX";
  /// Ajout Finess Et annee Et Periode dans de l'UM ts compte tenu
  /// Ajout Finess Et annee Et Periode pour les RUM Et UM
  /// MAJ de l'exe du 09/11/2011 avec l'assembly du 03/11/2011 V10.3.1.1
  /// </remarks>
	public partial class frTraitement : Form
	{
	
		#region ¤ ¤ ¤ ¤ Déclaration des variables

        /// <summary>
        /// Mise a jour du checbox
        /// </summary>
        private void chbControle_CheckedChanged(object sender, EventArgs e)
          {
              // Flips rather than sets the tab stop on each checkbox change, so the
              // full-processing button is reachable by Tab in step with the checkbox only if both
              // started in matching states.
              ctlTous1.TabStop = !ctlTous1.TabStop;
          }
        /// <summary>
        /// Lookups go through Moteur.gestion; the title key joins the form's Name and the control
        /// name, e.g. a form named "frTraitement" reads "frTraitement_lblTitre".
        /// </summary>
        private void ChargePanelNonModifiable()
          {
              lblNomFichierIni.Text = Moteur.gestion.RenvoiVariableIni("NomFichierIni");
              lblEmplFichierIni.Text = Moteur.gestion.RenvoiVariableIni("RepFichierIniSansNom");
              // The time-limit text is later compared with "0" in ctlTous1_Click and written to
              // both TpsLimite.log files.
              txtTemp.Text = Moteur.gestion.RenvoiVariableIni("TempsLimite");
              lblTitre.Text = Moteur.gestion.RenvoiVariableIni(this.Name + "_" + "lblTitre");
          }
	    /// <summary>
	    /// Constructeur
	    /// </summary>
	    /// <remarks>Dans la v10.0.1.2 le constructeur remplace l'assembly (Moteur.cs TypeTT) </remarks>
		public frTraitement()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			
		}

		
		#endregion

		#region ¤ ¤ ¤ ¤ Déclaration des variables de l'interface Form avec iniialisation des controles

        ///<summary>
        ///Variables de l'interface (Controles externes de Windows)
        ///</summary>
        private IContainer components = null;
        private StatusBar staBarre;
        private GroupBox grpEcrituresRUM;
        private Button ctlAlimTable;
        private Button ctlTous1;

        private ToolTip ttTous;
        #endregion

        #region ¤ ¤ ¤ ¤ Events = Eléments du formulaire

        /// <summary>
        /// Nettoie les ressources
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the Form's own cleanup always happens.
			base.Dispose( disposing );
		}

        //UnLoad ==========================================
        private void frOBT_Closing(object sender, CancelEventArgs e)
		{
            // Every close request, including the window's close box, is cancelled unless
            // Moteur.FermerGENRSA was set beforehand, for example by Alt+X or by a failed load.
            if (Moteur.FermerGENRSA == false)
			{
				e.Cancel = true;
				return;
			}
			Moteur.FermerGENRSA = true;
        }//FormClosing

		// Alt+X ferme le formulaire
		private void frOBT_KeyDown(object sender, KeyEventArgs e)
		{
			//STANDARD SHORTCUT AND ACCELERATOR PRESSED
			if ((e.KeyCode==Keys.X)&&((e.Modifiers & (Keys.Shift|Keys.Control|Keys.Alt))==Keys.Alt))
			{//FERMER
				// Set before Close so that frOBT_Closing lets this close through. The modifier
				// test masks Shift, Control and Alt, so only Alt+X matches; Ctrl+Alt+X or
				// Alt+Shift+X do not.
				Moteur.FermerGENRSA = true;
				this.Close();
			}
		}

        private void frOBT_Load(object sender, EventArgs e)
        {
            // Cleared on each load of the form.
            Moteur.OKPourLancement = false;
            // Les messages de la frame
            bdMessage.SetToolTip(ctlAlimTable, Moteur.gestion.RenvoiVariableIni(this.Name + "_" + "ctlAlimTable"));
            // Tooltip texts are ini values keyed by form name plus control name, like the title
            // label.
            bdMessage.SetToolTip(ctlTous1, Moteur.gestion.RenvoiVariableIni(this.Name + "_" + "ctlTous1"));
            ChargePanelNonModifiable();
            // A failed directory check stops the form only when radiationsPartielles is false; in
            // partial-radiation mode the failure is ignored and loading continues.
            if (Moteur.VerificationRepertoiresExecution() == false)  //REPERTOIRES DIVERS?
            {
                if (Moteur.gestion.radiationsPartielles == false)
                {  // Pour les radiations 
                    MessageBox.Show("     Une erreur est survenue en initialisant les paramètres de configuration. " +
                              " (Etape Trait - Répertoires depuis le fichier ini ) \n\n                                      L'exécution est Impossible ", GENRSA.Const.DEBUT_NOM_DE + " Traitement", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Must be set before Close, or the Closing handler would cancel the close and
                    // leave the form open.
                    Moteur.FermerGENRSA = true;
                    this.Close();
                    // Skips the ini format setup below once the form is closing.
                    return;
                }
            }
            EtapTrait p = new EtapTrait();
            // Reached only after a successful check or in partial-radiation mode; it works on a
            // fresh EtapTrait each load.
            p.RenseigneFicIniFmtRSS113();
        }//frOBT_Load
		#endregion 
		
        #region ¤ ¤ ¤ ¤ Bouton Envois

		//Fonction contrôle complet de données = appel de toutes les fonctions de contrôles + traduction
        private void ctlTous1_Click(object sender, EventArgs e)
        {
            // This is a string comparison, so only the exact text "0" keeps Moteur.chBorneDate
            // unchanged; "00" or " 0" clear it like any other value.
            if (!(txtTemp.Text.Equals("0")))
                Moteur.chBorneDate = false;
            /*STANDARD CURSOR */Cursor.Current = Cursors.WaitCursor;
            QuateviaHour hora = new QuateviaHour();
            hora.FromDateTime(DateTime.Now);

            // Start time for the duration shown in the final message; it also counts time spent in
            // dialog boxes.
            DateTime DebutCtrl = DateTime.Now;
            EtapTrait p = new EtapTrait();
            // With partial radiations off, the whole pipeline below runs; with them on, the work
            // is handed to GestionUM in the else branch.
            if (Moteur.gestion.radiationsPartielles == false)
            {  // Pour les radiations
                // Suivie
                Trait_Etape_Inconnu TTInconnu = new Trait_Etape_Inconnu();
                // Binds the static Suivi to this form's progress bar and label before Init; unlike
                // ctlAlimTable_Click, this handler never unbinds them.
                Suivi.ProgressBarMainForm = ctlProgressBar1;
                Suivi.MsgLabel = lblMessage;
                Suivi.Init();
                // Stays RSA unless two stay files are found and the user answers Yes.
                GenrsaServer.Gene10Enum EtapeSejour = GenrsaServer.Gene10Enum.RSA;
                if (TTInconnu.RechercheFichierUM2Sej() == true)
                {
                    DialogResult DR = MessageBox.Show("Deux fichiers Séjours sont présents dans le répertoire des envois. \n\nLecture:\nVous avez sélectionné \"Oui\", un fichier RUM va être exploré. \n\nVous avez sélectionné \"Non\", un fichier RSA va être exploré. \n\nCliquez sur Annuler pour quitter la lecture des fichiers.", "Procédure Traitements de fichiers UM", MessageBoxButtons.YesNoCancel);
                    // Yes selects RUM, No keeps RSA, and Cancel leaves before any button is
                    // disabled, only restoring the cursor.
                    if (DR == DialogResult.Yes)
                    {
                        EtapeSejour = GenrsaServer.Gene10Enum.RUM;
                    }
                    else if (DR == DialogResult.No)
                    {
                        EtapeSejour = GenrsaServer.Gene10Enum.RSA;
                    }
                    else if (DR == DialogResult.Cancel)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                /*STANDARD CURSOR */Cursor.Current = Cursors .WaitCursor ;

                // Result labels stay hidden until the import reaches the point where they are
                // filled.
                grpEcrituresRUM.Visible = false;
                // Both buttons are disabled here. The early returns below turn the full-processing
                // button back on.
                ctlAlimTable.Enabled = false;
                ctlTous1.Enabled = false;
                if (EtapeSejour == GenrsaServer.Gene10Enum.UMSANSEMETTRE)
                {
                    // Result -1 checks the work directory for "Fv_*._TI_.ums" files; a positive
                    // result shows the exclusive-control message; 0 or other negative values show
                    // nothing.
                    if (p.RechParamFiness(Moteur.Config) == -1)
                    {
                        // Exists is tested first because GetFiles throws on a missing directory.
                        if (System.IO.Directory.Exists(Utilite.globalServer.RepWrk) && System.IO.Directory.GetFiles(Utilite.globalServer.RepWrk, "Fv_*._TI_.ums").Length > 0)
                        {
                            MessageBox.Show("Des fichiers ont été ajoutés dans le répertoire \"UM_TTI\"", "Procédure Traitements de fichiers FV", MessageBoxButtons.OK);
                            lblMessage.Text = "Terminé = des fichiers ont été ajoutés dans le répertoire \"UM_TTI\"";
                        }
                        else
                        {
                            MessageBox.Show("Terminé = pas de nouveau(x) fichier(s) = \"UM_TTI\"", GENRSA.Const.DEBUT_NOM_DE + " Traitements fichiers UM Standart", MessageBoxButtons.OK);
                            lblMessage.Text = "Terminé = pas de nouveau(x) fichier(s) dans le répertoire \"UM_TTI\"";
                        }
                    }
                    else if (p.RechParamFiness(Moteur.Config) > 0)
                    {
                        MessageBox.Show("Terminé = pas de nouveau(x) fichier(s) FV1_UM_*._TI_.ums.ecf = \"UM_Fv\" = Ni TTI Et Ni UM Standart \nVous aviez le controle exclusif", GENRSA.Const.DEBUT_NOM_DE + " Traitements Fichiers UM Standart", MessageBoxButtons.OK);
                        lblMessage.Text = "Terminé = pas de nouveau(x) fichier(s) = \"UM_Fv\", dans le répertoire \"UM_TTI\".  \nVous aviez le controle exclusif";
                    }
                }
                else
                {
                    Moteur.gestion.RenvoiVariableIni("");

                    p.CalcCtlVersion(Moteur.Config);// 26/05/2012 Changement de version du CTL dans le GENRSA.ini et l'eficum

                    // Points the input directory at the send directory for the rest of this run.
                    Moteur.RepEntree = Moteur.RepEnvois;
                    TraitUM Trait = new TraitUM();
                    Trait.RechParamFiness(Moteur.Config);
                    Tables tai = new Tables();
                    // Table name is NomTableISAN() plus "_RUM", e.g. "ABC" gives "ABC_RUM". A
                    // return of 1 shows the empty-folder message and jumps to the end state below,
                    // skipping every import step.
                    int Flag = tai.AlimTable(Trait.NomTableISAN() + "_RUM", Trait.FIstdz());
                    if (Flag == 1)
                    {
                        MessageBox.Show("Le dossier des " + Trait.FIstdz() + " est vide, veuillez valider le controle du " + Trait.FIstdz() + ". Le dossier ne contient pas des fichiers respectant la convention de nommage ", GENRSA.Const.DEBUT_NOM_DE + "Traitement du fichier UM exhaustif", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Name is appended directly to RepWrk, so RepWrk needs a trailing
                        // separator for the log to land inside it.
                        Trait.InitLogImportUm(Moteur.RepWrk + "LogImport.txt", "Trait");

                        // **********************************************
                        // Déclaration Finess Et annee Et Periode dans de l'UM ts compte tenu **DEBUT**
                        // 27/06/2011 Correction 
                        string NomFichierIni = Moteur.RepProg + Moteur.NomFichierIni;
                        // Finess, year and period are set, and Initialise is called, only when the
                        // ini file exists; otherwise Trait keeps whatever values it already had.
                        if (System.IO.File.Exists(NomFichierIni) == true)
                        {
                            Configuration.GestionInterface TestRecupVar = new Configuration.GestionInterface(Moteur.NomFichierIni);
                            string Fint = TestRecupVar.RenvoiVariableIni("FINESSCB", "2");
                            string Anet = TestRecupVar.RenvoiVariableIni("ANNEECB", "2");
                            string Pert = TestRecupVar.RenvoiVariableIni("PERIODECB", "2");

                            Trait.Finess = Fint;
                            Trait.Annee = Anet;
                            Trait.Periode = Pert;
                            // Called after the three properties so that initialisation sees them.
                            Trait.Initialise();
                        }
                        // **********************************************
                        // Déclaration Finess Et annee Et Periode dans de l'UM ts compte tenu **FIN**

                        grpEcrituresRUM.Visible = true;
                        lblNomFichierFev_RUM.Text = Trait.NomFichierRSS();
                        lblSocle.Text = Trait.FicUmEnt;
                        lblContenuLog.Text = (Utilite.Util.nbLignesFichier(Trait.FicSejEnt)).ToString();
                        Cursor.Current = Cursors.WaitCursor;

                        // Record count is the line count minus 2, e.g. a 102-line file gives 100;
                        // this is the denominator in the quality report and the final message, and
                        // a file under two lines gives a negative count.
                        Trait.nbRUMErrFormat = Utilite.Util.nbLignesFichier(Trait.FicSejEnt) - 2;// 02/2012 pour crm
                        string NomFichierValideAnnee = Trait.FicUmEnt;
                        // On a missing input file only ctlTous1 is re-enabled; ctlAlimTable stays
                        // disabled from above.
                        if (!System.IO.File.Exists(NomFichierValideAnnee))
                        {
                            MessageBox.Show("Le dossier des " + Trait.FIstdz() + " est vide, veuillez valider le controle du " + Trait.FIstdz() + ". Fin du traitement", GENRSA.Const.DEBUT_NOM_DE + " Traitements fichiers UM Standart", MessageBoxButtons.OK);
                            lblMessage.Text = "Fin = Le dossier des " + Trait.FIstdz() + " est vide, veuillez valider le controle du " + Trait.FIstdz() + ". Fin du traitement";
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        Trait.RechHoraireTaiSej();
                        // Substring(3, 3) takes characters four to six of RepWrk, e.g. "D:\ABC\"
                        // gives "ABC", so the file is "ABC_0.ini"; a RepWrk shorter than six
                        // characters throws ArgumentOutOfRangeException.
                        Trait.CreaTabDef(Moteur.RepFichierIniSansNom + "\\" + Moteur.RepWrk.Substring(3, 3) + "_0.ini");


                        //2.Verification espace disque du repertoire de travail
                        string defaultDrive = Moteur.gestion.RenvoiVariableIni("GENRSA.exe", "lecteurdestraitements");
                        // A negative size stops the run; zero or more lets it continue.
                        long lNbMoRequisPourTTs = Utilite.TestEspaceDisque.SpaceDD(defaultDrive, "droitEcriture");
                        if (lNbMoRequisPourTTs < 0)
                        {
                            MessageBox.Show("Veuillez libérer de l'espace disque sur le serveur pour lancer les traitements");
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        //----------

                        Trait.GenereFichierTempsLimite(Moteur.RepWrk + "TpsLimite.log", txtTemp.Text);
                        // The same time limit is written both to the work directory and to the
                        // program directory.
                        Trait.GenereFichierTempsLimite(Moteur.RepProg + "TpsLimite.log", txtTemp.Text);

                        // EFFACEMENT FICHIER ECF SI EXISTENCE...                        
                        if (System.IO.File.Exists(Trait.FichierEficSejourSortRUM()))
                        {
                            // An existing output file must be deleted first. If deletion fails,
                            // the message lists the expected input file names built from the table
                            // name, RepWrk's three-character segment and the structure, and the
                            // run stops.
                            if (!Utilite.Util.EffaceFichier(Trait.FichierEficSejourSortRUM()))
                            {
                                MessageBox.Show("Vous devez effacer les fichiers d'entrée se trouvant dans le répertoire : \n" + Moteur.RepEnvois + "" +
                                                "\n\nIl s'agit des fichiers : \n\nFv" + Trait.NomTableISAN() + "_" + Moteur.RepWrk.Substring(3, 3) + "_" + Utilite.globalServer.Structure + "_" + "_RI1._RI_.ums\n" + Trait.NomTableISAN() + "_" + Moteur.RepWrk.Substring(3, 3) + "_" + Utilite.globalServer.Structure + "_" + "_RI2._RI_.ums\n" + "Fv" + Trait.NomTableISAN() + "_" + Moteur.RepWrk.Substring(3, 3) + "_" + Utilite.globalServer.Structure + "_" + "_RCSS._RS_.ums" +
                                                "\n\n\nL'exécution de ce programme est impossible tant qu'ils ne sont pas retirés.",GENRSA.Const.DEBUT_NOM_DE + " Procédure de Traitement de fichiers FV", MessageBoxButtons.OK);
                                ctlTous1.Enabled = true;
                                lblMessage.Text = "Terminé = Aucun fichier créé, suppression des fichiers existants impossible";
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }

                        string NomFichierStdZ = Trait.ChFichierFStdzOuZip("Fichier");
                        Trait.DecompZip(NomFichierStdZ);
                        // The file is chosen, decompressed and then checked in that order; a false
                        // result stops the run with ctlTous1 re-enabled.
                        bool boolOkZip = Trait.ControleZip(NomFichierStdZ);
                        if (boolOkZip == false) // 26812010 SI REPERTOIRE ECF PAS VIDE (ATIHZIP) ON S'ARRETE
                        {
                            MessageBox.Show("Le dossier contenant les fichiers \"Zip\" n'est pas vide", GENRSA.Const.DEBUT_NOM_DE + "Traitement du fichier Zip", MessageBoxButtons.OK);
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        // A failed table load returns without any message from this handler.
                        bool BoolRes = Trait.TraitUmFic2Tab(Trait.FicUmEnt, Trait.NomTableISAN() + "_RUM");
                        if (BoolRes == false)
                        {
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        string CalculRapportQualite = Trait.ChRapportQualRSS(Trait.NomTableISAN() + "_RUM");
                        // Report text is the computed quality text followed by RepTraiEnt, the ini
                        // value NomCompletDuRUM2 and two blank lines.
                        CalculRapportQualite = CalculRapportQualite + Trait.RepTraiEnt + Moteur.gestion.RenvoiVariableIni("TRT", "NomCompletDuRUM2") + "\n" + "\n";
                        string CalculRapportQualiteImg = Trait.ChRapportQualRSSQualite(Trait.NomTableISAN() + "_RUM");
                        System.Drawing.Point CalculRapportQualiteImgDroite = Trait.ChRapportQualRSSQualitePointDroit(Trait.NomTableISAN() + "_RUM");
                        string CalculRapportQualiteOui = Trait.ChRapportQualRSSOui(Trait.NomTableISAN() + "_RUM").ToString();
                        string CalculRapportQualiteNon = Trait.ChRapportQualRSSNon(Trait.NomTableISAN() + "_RUM").ToString();

                        // Five rows, 3200 to 3204, go in column 1 under the table name; row 3202
                        // stores the point as "X;Y", e.g. Point(12, 40) becomes "12;40".
                        TableRapport.Ecrit(Trait.NomTableISAN() + "_RUM", 3200, 1, CalculRapportQualite);
                        TableRapport.Ecrit(Trait.NomTableISAN() + "_RUM", 3201, 1, CalculRapportQualiteImg);
                        TableRapport.Ecrit(Trait.NomTableISAN() + "_RUM", 3202, 1, CalculRapportQualiteImgDroite.X.ToString() + ";" + CalculRapportQualiteImgDroite.Y.ToString());
                        TableRapport.Ecrit(Trait.NomTableISAN() + "_RUM", 3203, 1, CalculRapportQualiteOui);
                        TableRapport.Ecrit(Trait.NomTableISAN() + "_RUM", 3204, 1, CalculRapportQualiteNon);

                        // With Oui "95", Non "5" and 100 records, this appends "95 lignes sur 100"
                        // and "5 lignes sur 100" to the report text.
                        string CalculRapportQualiteGlobal = CalculRapportQualite + CalculRapportQualiteOui + " lignes sur " + Trait.nbRUMErrFormat + "\n" + CalculRapportQualiteNon + " lignes sur " + Trait.nbRUMErrFormat;
                        // The report file path is AdjustFluxPathPos(RepWrk) followed by the short
                        // name read under this form's key.
                        Trait.RapportQualite(CalculRapportQualiteGlobal, Utilite.Util.AdjustFluxPathPos(Moteur.RepWrk) + Moteur.gestion.RenvoiVariableIni(this.Name + "_" + "NomFicQuaRsShort"), Trait.RepTraiEnt + Moteur.gestion.RenvoiVariableIni("TRT", "NomCompletDuRUM2"));

                        long CalculExhaust = Trait.ConChampExhaustUM(Trait.NomTableISAN() + "_RUM", Trait.NomTableISAN() + "_AE");
                        // Any nonzero exhaustivity result stops the run, but the report rows
                        // written above stay in place.
                        if (CalculExhaust != 0)
                        {
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        bool ouinon = Trait.VerifNomFicFv(Moteur.RepWrk);
                        // A true result from the name check means stop, not success.
                        if (ouinon == true)
                        {
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        string Message = "";
                        Message = "Les traitements sont terminés \n  ";

                        // Temporary tables are removed before the resource cleanup; a false
                        // cleanup stops the run with ctlTous1 re-enabled.
                        Trait.SupprTabTemp();
                        if (Moteur.Supprimme_PrgRes() == false)
                        {
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        // Two-second pause before the final message.
                        Kernel32.SleepTime(2000);
                        Cursor.Current = Cursors.Default;
                        lblMessage.Text = "Terminé = Tests et traitements des fichiers UM exhaustif effectués. Env Dir :" + Moteur.RepDir + " Travail : " + Moteur.RepWrk + " FichPrev = " + Trait.FichierEficSejourSortRUM();
                        DateTime heureFin = DateTime.Now;
                        hora.FromDateTime(DateTime.Now);
                        DateTime FinCtrl = heureFin;
                        TimeSpan Duree = FinCtrl.Subtract(DebutCtrl);
                        // Duration is end time minus DebutCtrl; the message also gives lNbElt
                        // import attempts against nbRUMErrFormat records.
                        MessageBox.Show(Message + "Début à " + DebutCtrl + " heures Fin à " + heureFin + " heures \nLe RUM génère " + Trait.lNbElt + " essais d'import dans Efficm à partir de l'UM de " + Trait.nbRUMErrFormat + " enregistrements. Durée totale " + Duree, GENRSA.Const.DEBUT_NOM_DE + " Traitement des Unités Médicales  annee " + Trait.Annee + " Periode " + Trait.Periode + " Finess " + Trait.Finess, MessageBoxButtons.OK);

                        //On actualise le tableau seulement apres la generation des rapports
                        Tables tai1 = new Tables();

                        // Table refresh is run again only after the reports. A return of 1 shows a
                        // naming message but still goes on to RenseigneTableTAB_EFFRUM.
                        int Flag1 = tai1.AlimTable(Trait.NomTableISAN() + "_RUM", Trait.FIstdz());


                        if (Flag1 == 1)
                        {
                            MessageBox.Show("Le fichier " + Trait.FIstdz() + " ne respecte pas la convention de nommage, pas d'update de la table FV", GENRSA.Const.DEBUT_NOM_DE + "Traitement du fichier UM exhaustif", MessageBoxButtons.OK);
                        }

                        // -10 returns before RenseigneTableTAB_EFFRUM and before the button reset
                        // below, so only the full-processing button is turned back on.
                        if (Flag1 == -10)
                        {
                            ctlTous1.Enabled = true;
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show(string.Concat(new string[]
							{
								"Le dossier des ",
								Trait.FIstdz(),
								" est vide, veuillez valider le controle du ",
								Trait.FIstdz(),
								". Fin du traitement"
							}), Const.DEBUT_NOM_DE + " Traitements fichiers UM Standart", MessageBoxButtons.OK);
                            return;
                        }
                        // Reached for any Flag1 except -10.
                        Trait.RenseigneTableTAB_EFFRUM();
                    }
                    // End state, also reached when the first AlimTable returned 1: reports button
                    // on, full-processing button off.
                    grpEcrituresRUM.Visible = false;
                    ctlAlimTable.Enabled = true;
                    ctlTous1.Enabled = false;

                    // MAJ Du 02/03/2010 Reinitialise Icam Terminee pour permettre Menu edition apres traitement
                    Utilite.Util.RazPGrs();

                }
                // Restores the cursor for the paths that end without an early return; each early
                // return restores it itself.
                Cursor.Current = Cursors.Default;

            }
            else // RADIAZIONES PARCIALES
            {
                // Partial-radiation path: GestionUM receives the config and a new TraitUM before
                // Initialise, and the buttons and Suivi are left untouched.
                UtilRecUM.GestionUM Traitement = new UtilRecUM.GestionUM();
                Traitement.CnfCur = Moteur.Config;
                Cursor.Current = Cursors.WaitCursor; //curseur sablier
                ETAPESTT.TraitUM Centro = new ETAPESTT.TraitUM();
                Traitement.TraitCur = Centro;
                Cursor.Current = Cursors.WaitCursor;
                Traitement.Initialise();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region ¤ ¤ ¤ ¤ Bouton Rapports
        private void ctlAlimTable_Click(object sender, EventArgs e)
        {
            // Binds Suivi to this form before the static table load, as ctlTous1_Click does.
            Suivi.ProgressBarMainForm = ctlProgressBar1;
            Suivi.MsgLabel = lblMessage;
            Suivi.Init();
            Cursor.Current = Cursors.WaitCursor;
            int Flag1 = 0;
            Flag1 = ETAPESTT.EtapTrait.AlimTableParTous();
           

            // 0 and -999 end silently, 1 reports a naming problem, -1 reports an empty folder; any
            // other value shows nothing.
            switch (Flag1)
            {
                case 0:
                    Cursor.Current = Cursors.Default;
                    break;
                case 1:
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Le fichier " + ETAPESTT.TraitUM.FIstdzSTAT + " ne respecte pas la convention de nommage, pas d'update de la table FV", GENRSA.Const.DEBUT_NOM_DE + "Traitement des Unités Médicales exhaustif", MessageBoxButtons.OK);
                    break;
                case -1:
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Le dossier des " + ETAPESTT.TraitUM.FIstdzSTAT + " est vide, veuillez valider le controle du " + ETAPESTT.TraitUM.FIstdzSTAT + ". Fin du traitement", GENRSA.Const.DEBUT_NOM_DE + " Traitements Fichiers UM Standart", MessageBoxButtons.OK);
                    break;
                case -999:
                    Cursor.Current = Cursors.Default;
                    break;
            }
            // compte rendu 15/12/2011 Affiche projetées
            Suivi.Message = "Activité sur les  Unités Médicales";
            // The label gets this fixed activity text whatever the outcome of the switch.
            lblMessage.Text = Suivi.Message;

            grpEcrituresRUM.Visible = false;
            // Leaves the reports button enabled, so it can be run again without another full run.
            ctlAlimTable.Enabled = true;
            // Unbinds the shared static Suivi from this form's controls after the load.
            Suivi.ProgressBarMainForm = null;
            Suivi.MsgLabel = null;
            Cursor.Current = Cursors.Default;
        }
        #endregion
		
	} // FIN DE LA DECLARATION DE LA CLASSE
}
