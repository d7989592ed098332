using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.GENRSA.Fenetres
{
    public partial class ParamAutomatisation : Form
    {
        /// <summary>
        /// Crée et dispose les contrôles de la fenêtre et leur attache les gestionnaires : cadre du
        /// FINESS, options, fichiers du FINESS, répertoire de dépôt et fichier XML de référence.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.mnuAide = new ToolStripMenuItem();
            this.mnuFenAide = new ToolStripMenuItem();
            this.gbGestionAutomatisation = new GroupBox();
            this.lbSelFiness = new Label();
            this.cbFiness = new ComboBox();
            this.btSuppFin = new Button();
            this.label2 = new Label();
            this.tbNouvFiness = new TextBox();
            this.btEnrFin = new Button();
            this.label1 = new Label();
            this.tbRepFicEpmsi = new TextBox();
            this.btRepFicEpmsi = new Button();
            this.btEraseRepFicEpmsi = new Button();
            this.cbDesactiverUnTrait = new CheckBox();
            this.cbDesactiverToutTrait = new CheckBox();
            this.gbFicCompOptions = new GroupBox();
            this.cbInclureLamda = new CheckBox();
            this.rbMED = new RadioButton();
            this.rbMEDATUmixtes = new RadioButton();
            this.rbMEDATUSepares = new RadioButton();
            this.gbFics = new GroupBox();
            this.label4 = new Label();
            this.cbTypeFic = new ComboBox();
            this.label3 = new Label();
            this.tbFic = new TextBox();
            this.btSelFic = new Button();
            this.btEraseFic = new Button();
            this.cbDesactFic = new CheckBox();
            this.btAjouter = new Button();
            this.btMettreAJour = new Button();
            this.btSupprimer = new Button();
            this.btVerifier = new Button();
            this.labelFics = new Label();
            this.dgAutomatisation = new DataGridView();
            this.NoFiness = new DataGridViewTextBoxColumn();
            this.typeFic = new DataGridViewTextBoxColumn();
            this.actif = new DataGridViewTextBoxColumn();
            this.fichier = new DataGridViewTextBoxColumn();
            this.lbPathRss = new Label();
            this.tbRepDepotFichiers = new TextBox();
            this.btRepDepot = new Button();
            this.btClearRepDepot = new Button();
            this.lbImportUM = new Label();
            this.tbFicxml = new TextBox();
            this.btFicXml = new Button();
            this.btClearFixXml = new Button();
            this.label5 = new Label();
            this.btImportFichiers = new Button();
            this.btImportParam = new Button();
            this.btAide = new Button();
            this.btValider = new Button();
            this.btFermer = new Button();
            this.fbd = new FolderBrowserDialog();
            this.ofd = new OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.gbGestionAutomatisation.SuspendLayout();
            this.gbFicCompOptions.SuspendLayout();
            this.gbFics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAutomatisation)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.mnuAide });
            this.menuStrip1.Name = "menuStrip1";
            this.mnuAide.DropDownItems.AddRange(new ToolStripItem[] { this.mnuFenAide });
            this.mnuAide.Name = "mnuAide";
            this.mnuAide.Text = "&Aide";
            this.mnuFenAide.Name = "mnuFenAide";
            this.mnuFenAide.Text = "Aide sur l'automatisation";
            this.mnuFenAide.Click += new System.EventHandler(this.mnuFenAide_Click);
            // 
            // gbGestionAutomatisation
            // 
            this.gbGestionAutomatisation.Controls.AddRange(new Control[] { this.lbSelFiness, this.cbFiness, this.btSuppFin, this.label2, this.tbNouvFiness, this.btEnrFin,
                this.label1, this.tbRepFicEpmsi, this.btRepFicEpmsi, this.btEraseRepFicEpmsi, this.cbDesactiverUnTrait, this.cbDesactiverToutTrait });
            this.gbGestionAutomatisation.Location = new Point(12, 30);
            this.gbGestionAutomatisation.Name = "gbGestionAutomatisation";
            this.gbGestionAutomatisation.Size = new Size(736, 145);
            this.gbGestionAutomatisation.Text = "Automatisation par FINESS";
            this.lbSelFiness.Location = new Point(10, 25);
            this.lbSelFiness.Name = "lbSelFiness";
            this.lbSelFiness.Size = new Size(160, 18);
            this.lbSelFiness.Text = "FINESS :";
            this.cbFiness.Location = new Point(175, 22);
            this.cbFiness.Name = "cbFiness";
            this.cbFiness.Size = new Size(150, 21);
            this.cbFiness.SelectedIndexChanged += new System.EventHandler(this.cbFiness_SelectedIndexChanged);
            this.btSuppFin.Location = new Point(335, 21);
            this.btSuppFin.Name = "btSuppFin";
            this.btSuppFin.Size = new Size(140, 23);
            this.btSuppFin.Text = "Supprimer le FINESS";
            this.btSuppFin.Click += new System.EventHandler(this.btSuppFin_Click);
            this.label2.Location = new Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(160, 18);
            this.label2.Text = "Nouveau FINESS :";
            this.tbNouvFiness.Location = new Point(175, 52);
            this.tbNouvFiness.MaxLength = 9;
            this.tbNouvFiness.Name = "tbNouvFiness";
            this.tbNouvFiness.Size = new Size(150, 20);
            this.btEnrFin.Location = new Point(335, 51);
            this.btEnrFin.Name = "btEnrFin";
            this.btEnrFin.Size = new Size(140, 23);
            this.btEnrFin.Text = "Enregistrer le FINESS";
            this.btEnrFin.Click += new System.EventHandler(this.btEnrFin_Click);
            this.label1.Location = new Point(10, 85);
            this.label1.Name = "label1";
            this.label1.Size = new Size(160, 18);
            this.label1.Text = "Répertoire d'export e-PMSI :";
            this.tbRepFicEpmsi.Location = new Point(175, 82);
            this.tbRepFicEpmsi.Name = "tbRepFicEpmsi";
            this.tbRepFicEpmsi.Size = new Size(470, 20);
            this.btRepFicEpmsi.Location = new Point(650, 81);
            this.btRepFicEpmsi.Name = "btRepFicEpmsi";
            this.btRepFicEpmsi.Size = new Size(30, 22);
            this.btRepFicEpmsi.Text = "...";
            this.btRepFicEpmsi.Click += new System.EventHandler(this.btRepFicEpmsi_Click);
            this.btEraseRepFicEpmsi.Location = new Point(685, 81);
            this.btEraseRepFicEpmsi.Name = "btEraseRepFicEpmsi";
            this.btEraseRepFicEpmsi.Size = new Size(30, 22);
            this.btEraseRepFicEpmsi.Text = "X";
            this.btEraseRepFicEpmsi.Click += new System.EventHandler(this.btEraseRepFicEpmsi_Click);
            this.cbDesactiverUnTrait.Location = new Point(10, 113);
            this.cbDesactiverUnTrait.Name = "cbDesactiverUnTrait";
            this.cbDesactiverUnTrait.Size = new Size(300, 20);
            this.cbDesactiverUnTrait.Text = "Désactiver le traitement de ce FINESS";
            this.cbDesactiverUnTrait.CheckedChanged += new System.EventHandler(this.cbDesactiverUnTrait_CheckedChanged);
            this.cbDesactiverToutTrait.Location = new Point(335, 113);
            this.cbDesactiverToutTrait.Name = "cbDesactiverToutTrait";
            this.cbDesactiverToutTrait.Size = new Size(300, 20);
            this.cbDesactiverToutTrait.Text = "Désactiver tous les traitements";
            this.cbDesactiverToutTrait.CheckedChanged += new System.EventHandler(this.cbDesactiverToutTrait_CheckedChanged);
            // 
            // gbFicCompOptions
            // 
            this.gbFicCompOptions.Controls.AddRange(new Control[] { this.cbInclureLamda, this.rbMED, this.rbMEDATUmixtes, this.rbMEDATUSepares });
            this.gbFicCompOptions.Location = new Point(12, 180);
            this.gbFicCompOptions.Name = "gbFicCompOptions";
            this.gbFicCompOptions.Size = new Size(736, 75);
            this.gbFicCompOptions.Text = "Options du traitement";
            this.cbInclureLamda.Location = new Point(10, 20);
            this.cbInclureLamda.Name = "cbInclureLamda";
            this.cbInclureLamda.Size = new Size(300, 20);
            this.cbInclureLamda.Text = "Inclure l'export LAMDA";
            this.rbMED.Location = new Point(10, 45);
            this.rbMED.Name = "rbMED";
            this.rbMED.Size = new Size(150, 20);
            this.rbMED.Text = "MED";
            this.rbMED.CheckedChanged += new System.EventHandler(this.rbMED_CheckedChanged);
            this.rbMEDATUmixtes.Location = new Point(175, 45);
            this.rbMEDATUmixtes.Name = "rbMEDATUmixtes";
            this.rbMEDATUmixtes.Size = new Size(160, 20);
            this.rbMEDATUmixtes.Text = "MED et ATU mixtes";
            this.rbMEDATUmixtes.CheckedChanged += new System.EventHandler(this.rbMEDATUmixtes_CheckedChanged);
            this.rbMEDATUSepares.Location = new Point(345, 45);
            this.rbMEDATUSepares.Name = "rbMEDATUSepares";
            this.rbMEDATUSepares.Size = new Size(160, 20);
            this.rbMEDATUSepares.Text = "MED et ATU séparés";
            this.rbMEDATUSepares.CheckedChanged += new System.EventHandler(this.rbMEDATUSepares_CheckedChanged);
            // 
            // gbFics
            // 
            this.gbFics.Controls.AddRange(new Control[] { this.label4, this.cbTypeFic, this.label3, this.tbFic, this.btSelFic, this.btEraseFic, this.cbDesactFic,
                this.btAjouter, this.btMettreAJour, this.btSupprimer, this.btVerifier, this.labelFics, this.dgAutomatisation });
            this.gbFics.Location = new Point(12, 260);
            this.gbFics.Name = "gbFics";
            this.gbFics.Size = new Size(736, 250);
            this.gbFics.Text = "Fichiers du FINESS";
            this.label4.Location = new Point(10, 25);
            this.label4.Name = "label4";
            this.label4.Size = new Size(45, 18);
            this.label4.Text = "Type :";
            this.cbTypeFic.Location = new Point(60, 22);
            this.cbTypeFic.Name = "cbTypeFic";
            this.cbTypeFic.Size = new Size(120, 21);
            this.label3.Location = new Point(190, 25);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 18);
            this.label3.Text = "Fichier :";
            this.tbFic.Location = new Point(250, 22);
            this.tbFic.Name = "tbFic";
            this.tbFic.Size = new Size(395, 20);
            this.btSelFic.Location = new Point(650, 21);
            this.btSelFic.Name = "btSelFic";
            this.btSelFic.Size = new Size(30, 22);
            this.btSelFic.Text = "...";
            this.btSelFic.Click += new System.EventHandler(this.btSelFic_Click);
            this.btEraseFic.Location = new Point(685, 21);
            this.btEraseFic.Name = "btEraseFic";
            this.btEraseFic.Size = new Size(30, 22);
            this.btEraseFic.Text = "X";
            this.btEraseFic.Click += new System.EventHandler(this.btEraseFic_Click);
            this.cbDesactFic.Location = new Point(10, 52);
            this.cbDesactFic.Name = "cbDesactFic";
            this.cbDesactFic.Size = new Size(130, 20);
            this.cbDesactFic.Text = "Fichier désactivé";
            this.cbDesactFic.CheckedChanged += new System.EventHandler(this.cbDesactFic_CheckedChanged);
            this.btAjouter.Location = new Point(175, 50);
            this.btAjouter.Name = "btAjouter";
            this.btAjouter.Size = new Size(100, 23);
            this.btAjouter.Text = "Ajouter";
            this.btAjouter.Click += new System.EventHandler(this.btAjouter_Click);
            this.btMettreAJour.Location = new Point(280, 50);
            this.btMettreAJour.Name = "btMettreAJour";
            this.btMettreAJour.Size = new Size(100, 23);
            this.btMettreAJour.Text = "Mettre à jour";
            this.btMettreAJour.Click += new System.EventHandler(this.btMettreAJour_Click);
            this.btSupprimer.Location = new Point(385, 50);
            this.btSupprimer.Name = "btSupprimer";
            this.btSupprimer.Size = new Size(100, 23);
            this.btSupprimer.Text = "Supprimer";
            this.btSupprimer.Click += new System.EventHandler(this.btSupprimer_Click);
            this.btVerifier.Location = new Point(490, 50);
            this.btVerifier.Name = "btVerifier";
            this.btVerifier.Size = new Size(100, 23);
            this.btVerifier.Text = "Vérifier";
            this.btVerifier.Click += new System.EventHandler(this.btVerifierFic_Click);
            this.labelFics.Location = new Point(10, 80);
            this.labelFics.Name = "labelFics";
            this.labelFics.Size = new Size(200, 18);
            this.labelFics.Text = "Fichiers enregistrés :";
            // 
            // dgAutomatisation
            // 
            this.dgAutomatisation.AllowUserToAddRows = false;
            this.dgAutomatisation.AllowUserToDeleteRows = false;
            this.dgAutomatisation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAutomatisation.Columns.AddRange(new DataGridViewColumn[] { this.NoFiness, this.typeFic, this.actif, this.fichier });
            this.dgAutomatisation.Location = new Point(10, 100);
            this.dgAutomatisation.Name = "dgAutomatisation";
            this.dgAutomatisation.ReadOnly = true;
            this.dgAutomatisation.Size = new Size(716, 140);
            this.dgAutomatisation.Click += new System.EventHandler(this.dgAutomatisation_Click);
            this.NoFiness.DataPropertyName = "NoFiness";
            this.NoFiness.HeaderText = "FINESS";
            this.NoFiness.Name = "NoFiness";
            this.typeFic.DataPropertyName = Constantes.typeFic;
            this.typeFic.HeaderText = "Type";
            this.typeFic.Name = "typeFic";
            this.actif.DataPropertyName = Constantes.actif;
            this.actif.HeaderText = "Actif";
            this.actif.Name = "actif";
            this.fichier.DataPropertyName = Constantes.fichier;
            this.fichier.HeaderText = "Fichier";
            this.fichier.Name = "fichier";
            this.fichier.Width = 400;
            // 
            // Dépôt des fichiers et fichier XML de référence
            // 
            this.lbPathRss.Location = new Point(12, 522);
            this.lbPathRss.Name = "lbPathRss";
            this.lbPathRss.Size = new Size(200, 18);
            this.lbPathRss.Text = "Répertoire de dépôt des fichiers :";
            this.tbRepDepotFichiers.Location = new Point(215, 519);
            this.tbRepDepotFichiers.Name = "tbRepDepotFichiers";
            this.tbRepDepotFichiers.Size = new Size(445, 20);
            this.btRepDepot.Location = new Point(665, 518);
            this.btRepDepot.Name = "btRepDepot";
            this.btRepDepot.Size = new Size(30, 22);
            this.btRepDepot.Text = "...";
            this.btRepDepot.Click += new System.EventHandler(this.btRepDepot_Click);
            this.btClearRepDepot.Location = new Point(700, 518);
            this.btClearRepDepot.Name = "btClearRepDepot";
            this.btClearRepDepot.Size = new Size(30, 22);
            this.btClearRepDepot.Text = "X";
            this.btClearRepDepot.Click += new System.EventHandler(this.btClearRepDepot_Click);
            this.lbImportUM.Location = new Point(12, 550);
            this.lbImportUM.Name = "lbImportUM";
            this.lbImportUM.Size = new Size(200, 18);
            this.lbImportUM.Text = "Fichier XML de référence :";
            this.tbFicxml.Location = new Point(215, 547);
            this.tbFicxml.Name = "tbFicxml";
            this.tbFicxml.Size = new Size(445, 20);
            this.btFicXml.Location = new Point(665, 546);
            this.btFicXml.Name = "btFicXml";
            this.btFicXml.Size = new Size(30, 22);
            this.btFicXml.Text = "...";
            this.btFicXml.Click += new System.EventHandler(this.btFicXml_Click);
            this.btClearFixXml.Location = new Point(700, 546);
            this.btClearFixXml.Name = "btClearFixXml";
            this.btClearFixXml.Size = new Size(30, 22);
            this.btClearFixXml.Text = "X";
            this.btClearFixXml.Click += new System.EventHandler(this.btClearFixXml_Click);
            // 
            // Boutons
            // 
            this.label5.Location = new Point(12, 585);
            this.label5.Name = "label5";
            this.label5.Size = new Size(60, 18);
            this.label5.Text = "Import :";
            this.btImportFichiers.Location = new Point(75, 581);
            this.btImportFichiers.Name = "btImportFichiers";
            this.btImportFichiers.Size = new Size(130, 23);
            this.btImportFichiers.Text = "Importer les fichiers";
            this.btImportFichiers.Click += new System.EventHandler(this.btImportFichiers_Click);
            this.btImportParam.Location = new Point(210, 581);
            this.btImportParam.Name = "btImportParam";
            this.btImportParam.Size = new Size(150, 23);
            this.btImportParam.Text = "Importer les paramètres";
            this.btImportParam.Click += new System.EventHandler(this.btImportParam_Click);
            this.btAide.Location = new Point(490, 581);
            this.btAide.Name = "btAide";
            this.btAide.Size = new Size(80, 23);
            this.btAide.Text = "Aide";
            this.btAide.Click += new System.EventHandler(this.btAide_Click);
            this.btValider.Location = new Point(575, 581);
            this.btValider.Name = "btValider";
            this.btValider.Size = new Size(80, 23);
            this.btValider.Text = "Valider";
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            this.btFermer.Location = new Point(660, 581);
            this.btFermer.Name = "btFermer";
            this.btFermer.Size = new Size(80, 23);
            this.btFermer.Text = "Fermer";
            this.btFermer.Click += new System.EventHandler(this.btFermer_Click);
            // 
            // ParamAutomatisation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 615);
            this.Controls.AddRange(new Control[] { this.gbGestionAutomatisation, this.gbFicCompOptions, this.gbFics, this.lbPathRss, this.tbRepDepotFichiers,
                this.btRepDepot, this.btClearRepDepot, this.lbImportUM, this.tbFicxml, this.btFicXml, this.btClearFixXml, this.label5, this.btImportFichiers,
                this.btImportParam, this.btAide, this.btValider, this.btFermer, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ParamAutomatisation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Paramétrage de l'automatisation";
            this.Load += new System.EventHandler(this.ParamAutomatisation_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbGestionAutomatisation.ResumeLayout(false);
            this.gbGestionAutomatisation.PerformLayout();
            this.gbFicCompOptions.ResumeLayout(false);
            this.gbFics.ResumeLayout(false);
            this.gbFics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAutomatisation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
