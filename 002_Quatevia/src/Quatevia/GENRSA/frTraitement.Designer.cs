namespace Quatevia.GENRSA
{
    partial class frTraitement
    {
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
            this.btExpEPMSI = new System.Windows.Forms.Button();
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
            this.ztEnq = new System.Windows.Forms.TextBox();
            this.lbDmiComp = new System.Windows.Forms.Label();
            this.lbMedComp = new System.Windows.Forms.Label();
            this.lbDvE = new System.Windows.Forms.Label();
            this.btClear3 = new System.Windows.Forms.Button();
            this.btClearztMed = new System.Windows.Forms.Button();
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
            this.mnRepParamEpop = new System.Windows.Forms.MenuItem();
            this.mnParamDefis = new System.Windows.Forms.MenuItem();
            this.mnuAfficherRadPart = new System.Windows.Forms.MenuItem();
            this.mnuDetailRadiationsPartielles = new System.Windows.Forms.MenuItem();
            this.RapportSejNonAutor = new System.Windows.Forms.MenuItem();
            this.mnRadiationsPartielles = new System.Windows.Forms.MenuItem();
            this.mnAutomatisation = new System.Windows.Forms.MenuItem();
            this.mnParamAutomatisation = new System.Windows.Forms.MenuItem();
            this.lbAtuComp = new System.Windows.Forms.Label();
            this.ztAtuComp = new System.Windows.Forms.TextBox();
            this.btAtuComp = new System.Windows.Forms.Button();
            this.btClearztAtu = new System.Windows.Forms.Button();
            this.lblORP = new System.Windows.Forms.Label();
            this.ztORP = new System.Windows.Forms.TextBox();
            this.btORP = new System.Windows.Forms.Button();
            this.btClearZtORP = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbPeriodeTrait = new System.Windows.Forms.Label();
            this.comboAnnee = new System.Windows.Forms.ComboBox();
            this.comboPeriode = new System.Windows.Forms.ComboBox();
            this.gbFicCompOptions = new System.Windows.Forms.GroupBox();
            this.rbMED = new System.Windows.Forms.RadioButton();
            this.rbMEDATUmixtes = new System.Windows.Forms.RadioButton();
            this.rbMEDATUSepares = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cbTraitLamda = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnLancerLamda = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDonneesLamda = new System.Windows.Forms.Label();
            this.lblArchiveLamda = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbTraitementAuto = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbRadiationsPartielles = new System.Windows.Forms.Label();
            this.gbProgression = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sbEtape)).BeginInit();
            this.pnTraitRsa.SuspendLayout();
            this.pnExp.SuspendLayout();
            this.gbHospPmsi.SuspendLayout();
            this.gbFicComp.SuspendLayout();
            this.pnTraitUm.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFicCompOptions.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbProgression.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnNouvTrait
            //             
            this.mnNouvTrait.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                                                          this.mnVisu,
                                                                                          this.mnParam,
                                                                                          this.mnAutomatisation,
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
                                                                                     this.RecapAutorisationsUM,
                                                                                     this.RapportSejNonAutor,
                                                                                     this.mnuDetailRadiationsPartielles});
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
                                                                                                                                                                          this.mnRepExecution,
                                                                                     this.mnRepParamEpop,
                                                                                     this.mnParamDefis,
                                                                                     this.mnuAfficherRadPart});
            this.mnParam.Text = "&Paramètres";
            // 
            // mnRepExecution
            // 
            this.mnRepExecution.Index = 0;
            this.mnRepExecution.Text = "Répertoires d\'exécution";
            this.mnRepExecution.Click += new System.EventHandler(this.mnRepExecution_Click);
            // 
            // mnPoint
            // 
            this.mnPoint.Index = 3;
            this.mnPoint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnApropos,
                                                                                    this.mnManuel,
                                                                                    this.mnGuide,
                                                                                    this.mnInfosSysteme,
                                                                                    this.mnRadiationsPartielles});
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
            // RapportSejNonAutor
            // 
            this.RapportSejNonAutor.Index = 14;
            this.RapportSejNonAutor.Text = "Séjours non autorisés";
            this.RapportSejNonAutor.Click += new System.EventHandler(this.RapportSejNonAutor_Click);
            // 
            // mnuDetailRadiationsPartielles
            // 
            this.mnuDetailRadiationsPartielles.Index = 15;
            this.mnuDetailRadiationsPartielles.Text = "Détail des radiations partielles";
            this.mnuDetailRadiationsPartielles.Click += new System.EventHandler(this.mnuDetailRadiationsPartielles_Click);
            // 
            // mnRepParamEpop
            // 
            this.mnRepParamEpop.Index = 1;
            this.mnRepParamEpop.Text = "Options de transmission";
            this.mnRepParamEpop.Click += new System.EventHandler(this.mnRepParamEpop_Click);
            // 
            // mnParamDefis
            // 
            this.mnParamDefis.Index = 2;
            this.mnParamDefis.Text = "Mode DEFIS";
            this.mnParamDefis.Click += new System.EventHandler(this.mnParamDefis_Click);
            // 
            // mnuAfficherRadPart
            // 
            this.mnuAfficherRadPart.Index = 3;
            this.mnuAfficherRadPart.Text = "Radiations partielles";
            this.mnuAfficherRadPart.Click += new System.EventHandler(this.mnuAfficherRadPart_Click);
            // 
            // mnAutomatisation
            // 
            this.mnAutomatisation.Index = 2;
            this.mnAutomatisation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnParamAutomatisation});
            this.mnAutomatisation.Text = "A&utomatisation";
            // 
            // mnParamAutomatisation
            // 
            this.mnParamAutomatisation.Index = 0;
            this.mnParamAutomatisation.Text = "Paramétrage de l\'automatisation";
            this.mnParamAutomatisation.Click += new System.EventHandler(this.mnParamAutomatisation_Click);
            // 
            // mnRadiationsPartielles
            // 
            this.mnRadiationsPartielles.Index = 4;
            this.mnRadiationsPartielles.Text = "Radiations partielles";
            this.mnRadiationsPartielles.Click += new System.EventHandler(this.mnRadiationsPartielles_Click);
            // 
            // ztPathAno
            // 
            this.ztPathAno.Location = new System.Drawing.Point( 40, 398 );
            this.ztPathAno.Name = "ztPathAno";
            this.ztPathAno.Size = new System.Drawing.Size( 424, 20 );
            this.ztPathAno.TabIndex = 10;
            this.ztPathAno.TabStop = false;
            this.ztPathAno.TextChanged += new System.EventHandler( this.ztPathAno_TextChanged );
            // 
            // btPathAno
            // 
            this.btPathAno.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btPathAno.Image = ( (System.Drawing.Image)( resources.GetObject( "btPathAno.Image" ) ) );
            this.btPathAno.Location = new System.Drawing.Point( 472, 397 );
            this.btPathAno.Name = "btPathAno";
            this.btPathAno.Size = new System.Drawing.Size( 24, 23 );
            this.btPathAno.TabIndex = 11;
            this.btPathAno.Click += new System.EventHandler( this.btPathAno_Click );
            // 
            // lbPathAno
            // 
            this.lbPathAno.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbPathAno.Location = new System.Drawing.Point( 40, 374 );
            this.lbPathAno.Name = "lbPathAno";
            this.lbPathAno.Size = new System.Drawing.Size( 344, 23 );
            this.lbPathAno.TabIndex = 7;
            this.lbPathAno.Text = "Nom du fichier ANO-HOSP :";
            // 
            // btRet
            // 
            this.btRet.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btRet.Location = new System.Drawing.Point( 448, 522 );
            this.btRet.Name = "btRet";
            this.btRet.Size = new System.Drawing.Size( 96, 24 );
            this.btRet.TabIndex = 18;
            this.btRet.Text = "Quitter";
            this.btRet.Click += new System.EventHandler( this.btRet_Click );
            // 
            // sbProg
            // 
            this.sbProg.Location = new System.Drawing.Point( 0, 593 );
            this.sbProg.Name = "sbProg";
            this.sbProg.Panels.AddRange( new System.Windows.Forms.StatusBarPanel[] {
                                                                                      this.sbEtape} );
            this.sbProg.ShowPanels = true;
            this.sbProg.Size = new System.Drawing.Size( 890, 22 );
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
            this.btExp.Location = new System.Drawing.Point( 240, 522 );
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
            this.btAide.Location = new System.Drawing.Point( 336, 522 );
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
            this.pnTraitRsa.Location = new System.Drawing.Point( 8, 522 );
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
            this.pnExp.Controls.Add( this.btExpEPMSI );
            this.pnExp.Location = new System.Drawing.Point( 168, 554 );
            this.pnExp.Name = "pnExp";
            this.pnExp.Size = new System.Drawing.Size( 264, 32 );
            this.pnExp.TabIndex = 15;
            // 
            // btExpEPMSI
            // 
            this.btExpEPMSI.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btExpEPMSI.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btExpEPMSI.Location = new System.Drawing.Point( 8, 5 );
            this.btExpEPMSI.Name = "btExpEPMSI";
            this.btExpEPMSI.Size = new System.Drawing.Size( 248, 23 );
            this.btExpEPMSI.TabIndex = 1;
            this.btExpEPMSI.Text = "3- Transmission ePMSI";
            this.btExpEPMSI.UseVisualStyleBackColor = false;
            this.btExpEPMSI.Click += new System.EventHandler( this.btExpEPMSI_Click );
            // 
            // gbHospPmsi
            // 
            this.gbHospPmsi.Controls.Add( this.btPathHosp );
            this.gbHospPmsi.Controls.Add( this.lbPathHosp );
            this.gbHospPmsi.Controls.Add( this.ztPathHosp );
            this.gbHospPmsi.Controls.Add( this.btClear7 );
            this.gbHospPmsi.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbHospPmsi.Location = new System.Drawing.Point( 24, 431 );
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
            this.ztPathHosp.TextChanged += new System.EventHandler( this.ztPathHosp_TextChanged );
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
            this.chbHospPmsi.Location = new System.Drawing.Point( 8, 431 );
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
            this.ztPathRss.TextChanged += new System.EventHandler( this.ztPathRss_TextChanged );
            this.ztPathRss.ModifiedChanged += new System.EventHandler( this.ztPathRss_ModifiedChanged );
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
            this.gbFicComp.Controls.Add( this.ztEnq );
            this.gbFicComp.Controls.Add( this.lbDmiComp );
            this.gbFicComp.Controls.Add( this.lbMedComp );
            this.gbFicComp.Controls.Add( this.lbDvE );
            this.gbFicComp.Controls.Add( this.btClear3 );
            this.gbFicComp.Controls.Add( this.btClearztMed );
            this.gbFicComp.Controls.Add( this.btClear5 );
            this.gbFicComp.Controls.Add( this.btPrestComp );
            this.gbFicComp.Controls.Add( this.ztPrestComp );
            this.gbFicComp.Controls.Add( this.lbPrestComp );
            this.gbFicComp.Controls.Add( this.btClear8 );
            this.gbFicComp.Controls.Add( this.lbAtuComp );
            this.gbFicComp.Controls.Add( this.ztAtuComp );
            this.gbFicComp.Controls.Add( this.btAtuComp );
            this.gbFicComp.Controls.Add( this.btClearztAtu );
            this.gbFicComp.Controls.Add( this.lblORP );
            this.gbFicComp.Controls.Add( this.ztORP );
            this.gbFicComp.Controls.Add( this.btORP );
            this.gbFicComp.Controls.Add( this.btClearZtORP );
            this.gbFicComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbFicComp.Location = new System.Drawing.Point( 32, 136 );
            this.gbFicComp.Name = "gbFicComp";
            this.gbFicComp.Size = new System.Drawing.Size( 512, 229 );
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
            this.ztDialysesPerito.TextChanged += new System.EventHandler( this.ztDialysesPerito_TextChanged );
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
            this.ztPrestInterEtab.TextChanged += new System.EventHandler( this.ztPrestInterEtab_TextChanged );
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
            this.ztDmiComp.TextChanged += new System.EventHandler( this.ztDmiComp_TextChanged );
            // 
            // ztMedComp
            // 
            this.ztMedComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztMedComp.Location = new System.Drawing.Point( 240, 51 );
            this.ztMedComp.Name = "ztMedComp";
            this.ztMedComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztMedComp.TabIndex = 4;
            this.ztMedComp.TabStop = false;
            this.ztMedComp.TextChanged += new System.EventHandler( this.ztMedComp_TextChanged );
            // 
            // ztEnq
            // 
            this.ztEnq.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztEnq.Location = new System.Drawing.Point( 240, 27 );
            this.ztEnq.Name = "ztEnq";
            this.ztEnq.Size = new System.Drawing.Size( 200, 20 );
            this.ztEnq.TabIndex = 1;
            this.ztEnq.TabStop = false;
            this.ztEnq.TextChanged += new System.EventHandler( this.ztDveComp_TextChanged );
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
            this.lbMedComp.Text = "Fichier médicament complémentaire UMP :";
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
            // btClearztMed
            // 
            this.btClearztMed.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClearztMed.Image = ( (System.Drawing.Image)( resources.GetObject( "btClearztMed.Image" ) ) );
            this.btClearztMed.Location = new System.Drawing.Point( 480, 50 );
            this.btClearztMed.Name = "btClearztMed";
            this.btClearztMed.Size = new System.Drawing.Size( 24, 23 );
            this.btClearztMed.TabIndex = 6;
            this.btClearztMed.Click += new System.EventHandler( this.btClear4_Click );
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
            this.ztPrestComp.TextChanged += new System.EventHandler( this.ztPrestComp_TextChanged );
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
            // lbAtuComp
            // 
            this.lbAtuComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lbAtuComp.Location = new System.Drawing.Point( 8, 171 );
            this.lbAtuComp.Name = "lbAtuComp";
            this.lbAtuComp.Size = new System.Drawing.Size( 224, 23 );
            this.lbAtuComp.TabIndex = 104;
            this.lbAtuComp.Text = "Fichier ATU complémentaire :";
            this.lbAtuComp.Visible = false;
            // 
            // ztAtuComp
            // 
            this.ztAtuComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztAtuComp.Location = new System.Drawing.Point( 240, 171 );
            this.ztAtuComp.Name = "ztAtuComp";
            this.ztAtuComp.Size = new System.Drawing.Size( 200, 20 );
            this.ztAtuComp.TabIndex = 105;
            this.ztAtuComp.TabStop = false;
            this.ztAtuComp.Visible = false;
            this.ztAtuComp.TextChanged += new System.EventHandler( this.ztAtuComp_TextChanged );
            // 
            // btAtuComp
            // 
            this.btAtuComp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btAtuComp.Image = ( (System.Drawing.Image)( resources.GetObject( "btAtuComp.Image" ) ) );
            this.btAtuComp.Location = new System.Drawing.Point( 448, 170 );
            this.btAtuComp.Name = "btAtuComp";
            this.btAtuComp.Size = new System.Drawing.Size( 24, 23 );
            this.btAtuComp.TabIndex = 106;
            this.btAtuComp.Visible = false;
            this.btAtuComp.Click += new System.EventHandler( this.btAtuComp_Click );
            // 
            // btClearztAtu
            // 
            this.btClearztAtu.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClearztAtu.Image = ( (System.Drawing.Image)( resources.GetObject( "btClearztAtu.Image" ) ) );
            this.btClearztAtu.Location = new System.Drawing.Point( 480, 170 );
            this.btClearztAtu.Name = "btClearztAtu";
            this.btClearztAtu.Size = new System.Drawing.Size( 24, 23 );
            this.btClearztAtu.TabIndex = 107;
            this.btClearztAtu.Visible = false;
            this.btClearztAtu.Click += new System.EventHandler( this.btClearztAtu_Click );
            // 
            // lblORP
            // 
            this.lblORP.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.lblORP.Location = new System.Drawing.Point( 8, 195 );
            this.lblORP.Name = "lblORP";
            this.lblORP.Size = new System.Drawing.Size( 224, 23 );
            this.lblORP.TabIndex = 108;
            this.lblORP.Text = "Fichier ORP :";
            // 
            // ztORP
            // 
            this.ztORP.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.ztORP.Location = new System.Drawing.Point( 240, 195 );
            this.ztORP.Name = "ztORP";
            this.ztORP.Size = new System.Drawing.Size( 200, 20 );
            this.ztORP.TabIndex = 109;
            this.ztORP.TabStop = false;
            this.ztORP.TextChanged += new System.EventHandler( this.ztORP_TextChanged );
            // 
            // btORP
            // 
            this.btORP.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btORP.Image = ( (System.Drawing.Image)( resources.GetObject( "btORP.Image" ) ) );
            this.btORP.Location = new System.Drawing.Point( 448, 194 );
            this.btORP.Name = "btORP";
            this.btORP.Size = new System.Drawing.Size( 24, 23 );
            this.btORP.TabIndex = 110;
            this.btORP.Click += new System.EventHandler( this.btORP_Click );
            // 
            // btClearZtORP
            // 
            this.btClearZtORP.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btClearZtORP.Image = ( (System.Drawing.Image)( resources.GetObject( "btClearZtORP.Image" ) ) );
            this.btClearZtORP.Location = new System.Drawing.Point( 480, 194 );
            this.btClearZtORP.Name = "btClearZtORP";
            this.btClearZtORP.Size = new System.Drawing.Size( 24, 23 );
            this.btClearZtORP.TabIndex = 111;
            this.btClearZtORP.Click += new System.EventHandler( this.btClearZtORP_Click );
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
            this.tbFicUMImport.TextChanged += new System.EventHandler( this.tbFicUMImport_TextChanged );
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
            this.btClear6.Location = new System.Drawing.Point( 504, 397 );
            this.btClear6.Name = "btClear6";
            this.btClear6.Size = new System.Drawing.Size( 24, 23 );
            this.btClear6.TabIndex = 12;
            this.btClear6.Click += new System.EventHandler( this.btClear6_Click );
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.lbPeriodeTrait );
            this.groupBox2.Controls.Add( this.comboAnnee );
            this.groupBox2.Controls.Add( this.comboPeriode );
            this.groupBox2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.groupBox2.Location = new System.Drawing.Point( 560, 8 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 310, 80 );
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Période de traitement";
            // 
            // lbPeriodeTrait
            // 
            this.lbPeriodeTrait.Location = new System.Drawing.Point( 8, 20 );
            this.lbPeriodeTrait.Name = "lbPeriodeTrait";
            this.lbPeriodeTrait.Size = new System.Drawing.Size( 290, 20 );
            this.lbPeriodeTrait.TabIndex = 0;
            this.lbPeriodeTrait.Text = "Année et période :";
            // 
            // comboAnnee
            // 
            this.comboAnnee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAnnee.Location = new System.Drawing.Point( 8, 46 );
            this.comboAnnee.Name = "comboAnnee";
            this.comboAnnee.Size = new System.Drawing.Size( 80, 21 );
            this.comboAnnee.TabIndex = 1;
            // 
            // comboPeriode
            // 
            this.comboPeriode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPeriode.Location = new System.Drawing.Point( 96, 46 );
            this.comboPeriode.Name = "comboPeriode";
            this.comboPeriode.Size = new System.Drawing.Size( 206, 21 );
            this.comboPeriode.TabIndex = 2;
            this.comboPeriode.SelectedIndexChanged += new System.EventHandler( this.comboPeriode_SelectedIndexChanged );
            this.comboPeriode.Leave += new System.EventHandler( this.comboPeriode_Leave );
            // 
            // gbFicCompOptions
            // 
            this.gbFicCompOptions.Controls.Add( this.rbMED );
            this.gbFicCompOptions.Controls.Add( this.rbMEDATUmixtes );
            this.gbFicCompOptions.Controls.Add( this.rbMEDATUSepares );
            this.gbFicCompOptions.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbFicCompOptions.Location = new System.Drawing.Point( 560, 96 );
            this.gbFicCompOptions.Name = "gbFicCompOptions";
            this.gbFicCompOptions.Size = new System.Drawing.Size( 310, 100 );
            this.gbFicCompOptions.TabIndex = 21;
            this.gbFicCompOptions.TabStop = false;
            this.gbFicCompOptions.Text = "Fichiers médicaments et ATU";
            // 
            // rbMED
            // 
            this.rbMED.Checked = true;
            this.rbMED.Location = new System.Drawing.Point( 8, 20 );
            this.rbMED.Name = "rbMED";
            this.rbMED.Size = new System.Drawing.Size( 290, 24 );
            this.rbMED.TabIndex = 0;
            this.rbMED.TabStop = true;
            this.rbMED.Text = "MED";
            this.rbMED.CheckedChanged += new System.EventHandler( this.rbMED_CheckedChanged );
            // 
            // rbMEDATUmixtes
            // 
            this.rbMEDATUmixtes.Location = new System.Drawing.Point( 8, 44 );
            this.rbMEDATUmixtes.Name = "rbMEDATUmixtes";
            this.rbMEDATUmixtes.Size = new System.Drawing.Size( 290, 24 );
            this.rbMEDATUmixtes.TabIndex = 1;
            this.rbMEDATUmixtes.Text = "MED et ATU mixtes";
            this.rbMEDATUmixtes.CheckedChanged += new System.EventHandler( this.rbMEDATUmixtes_CheckedChanged );
            // 
            // rbMEDATUSepares
            // 
            this.rbMEDATUSepares.Location = new System.Drawing.Point( 8, 68 );
            this.rbMEDATUSepares.Name = "rbMEDATUSepares";
            this.rbMEDATUSepares.Size = new System.Drawing.Size( 290, 24 );
            this.rbMEDATUSepares.TabIndex = 2;
            this.rbMEDATUSepares.Text = "MED et ATU séparés";
            this.rbMEDATUSepares.CheckedChanged += new System.EventHandler( this.rbMEDATUSepares_CheckedChanged );
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add( this.cbTraitLamda );
            this.groupBox5.Controls.Add( this.panel2 );
            this.groupBox5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.groupBox5.Location = new System.Drawing.Point( 560, 204 );
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size( 310, 96 );
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Lamda";
            // 
            // cbTraitLamda
            // 
            this.cbTraitLamda.Location = new System.Drawing.Point( 8, 20 );
            this.cbTraitLamda.Name = "cbTraitLamda";
            this.cbTraitLamda.Size = new System.Drawing.Size( 290, 24 );
            this.cbTraitLamda.TabIndex = 0;
            this.cbTraitLamda.Text = "Traitement avec transmission Lamda";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel2.Controls.Add( this.btnLancerLamda );
            this.panel2.Location = new System.Drawing.Point( 8, 52 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 160, 32 );
            this.panel2.TabIndex = 1;
            // 
            // btnLancerLamda
            // 
            this.btnLancerLamda.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnLancerLamda.Location = new System.Drawing.Point( 8, 5 );
            this.btnLancerLamda.Name = "btnLancerLamda";
            this.btnLancerLamda.Size = new System.Drawing.Size( 144, 23 );
            this.btnLancerLamda.TabIndex = 0;
            this.btnLancerLamda.Text = "Lancer Lamda";
            this.btnLancerLamda.UseVisualStyleBackColor = false;
            this.btnLancerLamda.Click += new System.EventHandler( this.btnLancerLamda_Click );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.lblDonneesLamda );
            this.groupBox1.Controls.Add( this.lblArchiveLamda );
            this.groupBox1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.groupBox1.Location = new System.Drawing.Point( 560, 308 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 310, 72 );
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Archive Lamda";
            // 
            // lblDonneesLamda
            // 
            this.lblDonneesLamda.Location = new System.Drawing.Point( 8, 20 );
            this.lblDonneesLamda.Name = "lblDonneesLamda";
            this.lblDonneesLamda.Size = new System.Drawing.Size( 290, 20 );
            this.lblDonneesLamda.TabIndex = 0;
            this.lblDonneesLamda.Text = "Dernière archive :";
            // 
            // lblArchiveLamda
            // 
            this.lblArchiveLamda.Location = new System.Drawing.Point( 8, 42 );
            this.lblArchiveLamda.Name = "lblArchiveLamda";
            this.lblArchiveLamda.Size = new System.Drawing.Size( 290, 20 );
            this.lblArchiveLamda.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add( this.cbTraitementAuto );
            this.groupBox4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.groupBox4.Location = new System.Drawing.Point( 560, 388 );
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size( 310, 52 );
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Automatisation";
            // 
            // cbTraitementAuto
            // 
            this.cbTraitementAuto.Location = new System.Drawing.Point( 8, 20 );
            this.cbTraitementAuto.Name = "cbTraitementAuto";
            this.cbTraitementAuto.Size = new System.Drawing.Size( 290, 24 );
            this.cbTraitementAuto.TabIndex = 0;
            this.cbTraitementAuto.Text = "Traitement automatique";
            this.cbTraitementAuto.CheckedChanged += new System.EventHandler( this.cbTraitementAuto_CheckedChanged );
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.lbRadiationsPartielles );
            this.groupBox3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.groupBox3.Location = new System.Drawing.Point( 560, 448 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 310, 52 );
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Radiations";
            // 
            // lbRadiationsPartielles
            // 
            this.lbRadiationsPartielles.Location = new System.Drawing.Point( 8, 22 );
            this.lbRadiationsPartielles.Name = "lbRadiationsPartielles";
            this.lbRadiationsPartielles.Size = new System.Drawing.Size( 290, 20 );
            this.lbRadiationsPartielles.TabIndex = 0;
            // 
            // gbProgression
            // 
            this.gbProgression.Controls.Add( this.progressBar1 );
            this.gbProgression.Controls.Add( this.lblMessage );
            this.gbProgression.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.gbProgression.Location = new System.Drawing.Point( 560, 508 );
            this.gbProgression.Name = "gbProgression";
            this.gbProgression.Size = new System.Drawing.Size( 310, 76 );
            this.gbProgression.TabIndex = 26;
            this.gbProgression.TabStop = false;
            this.gbProgression.Text = "Progression";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point( 8, 20 );
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size( 290, 20 );
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point( 8, 46 );
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size( 290, 20 );
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Visible = false;
            // 
            // frTraitement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 890, 615 );
            this.Controls.Add( this.btClear6 );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.gbFicCompOptions );
            this.Controls.Add( this.groupBox5 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.groupBox4 );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.gbProgression );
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
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frTraitement_FormClosing );
            ( (System.ComponentModel.ISupportInitialize)( this.sbEtape ) ).EndInit();
            this.pnTraitRsa.ResumeLayout( false );
            this.pnExp.ResumeLayout( false );
            this.gbHospPmsi.ResumeLayout( false );
            this.gbHospPmsi.PerformLayout();
            this.gbFicComp.ResumeLayout( false );
            this.gbFicComp.PerformLayout();
            this.pnTraitUm.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.gbFicCompOptions.ResumeLayout( false );
            this.groupBox5.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.groupBox1.ResumeLayout( false );
            this.groupBox4.ResumeLayout( false );
            this.groupBox3.ResumeLayout( false );
            this.gbProgression.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
