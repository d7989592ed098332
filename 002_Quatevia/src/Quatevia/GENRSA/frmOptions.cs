/*
 * Edits the e-POP client connection settings in a dialog that holds a ConfigurationInterface
 * control on a single tab. InitializeComponent builds the controls and gives that control a
 * default configuration. On Load, that configuration is replaced with a new one, filled from the
 * configuration file and shown on screen. Validate reads the screen back and writes it to file,
 * and any exception appears in an error box.
 */
using Quatevia.ePOP3;
using Quatevia.ePOP3.Interface.Client;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace Quatevia.GENRSA
{
    public partial class frmOptions : Form
    {
        // frmOptions Class pour la Gestion des options ePOP.

        #region Properties

        private ConfigurationInterface ciParamEpop;

        private string _repancien = "";
        /// <summary>
        /// Stores a string, empty at start, that no other code here reads.
        /// </summary>
        public string RepAncien
        {
            get
            {
                return _repancien;
            }
            set
            {
                _repancien = value;
            }
        }

        private bool _afficheParamEPop;
        public bool AfficheParamEPop
        {
            set { _afficheParamEPop = value; }
        }

        #endregion

        public frmOptions()
        {
            TraduireFormulaire(this);

            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent, so ciParamEpop already exists. It discards the designer
        /// defaults, then loads the file values before showing them.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {

            // Instanciation de la classe d'url
            ciParamEpop.Configuration = new EPOPClientConfiguration();
            // Récupération des valeurs sur fichier de config
            ciParamEpop.ConfigurationFromFile();
            // Buffer des valeurs sur Ecran
            ciParamEpop.ConfigurationToScreen();
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            // Change Cursor Wait
            this.Cursor = Cursors.AppStarting;
            // The cursor is reset both in the catch and after it, so every path ends with the
            // default cursor. The error is not rethrown, so the form stays open.
            try
            {
                // Récupération des valeurs à l'écran
                ciParamEpop.ConfigurationFromScreen();
                // Enregistrement de la confiruration
                ciParamEpop.ConfigurationToFile();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erreur lors de la sauvegarde des paramètres", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The values set on epcc are only placeholders until frmOptions_Load replaces the
        /// configuration.
        /// </summary>
        private void InitializeComponent()
        {
            EPOPClientConfiguration epcc = new EPOPClientConfiguration();

            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabParamEpop = new System.Windows.Forms.TabPage();
            this.ciParamEpop = new Quatevia.ePOP3.Interface.Client.ConfigurationInterface();
            this.btnValider = new System.Windows.Forms.Button();
            this.btnFermer = new System.Windows.Forms.Button();
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.tabOptions.SuspendLayout();
            this.tabParamEpop.SuspendLayout();
            this.SuspendLayout();
            this.tabOptions.Controls.Add(this.tabParamEpop);
            this.tabParamEpop.Controls.Add(this.ciParamEpop);

            //ConfigurationInterface
            epcc.FileName = "";
            epcc.UseProxy = false;
            epcc.ProxyHost = "";
            epcc.ProxyPort = 0;
            epcc.UseProxyAutentification = false;
            epcc.ProxyUser = "";
            epcc.ProxyPassword = "";
            epcc.DirectConnect = false;
            epcc.EpopServerIP = "";
            epcc.EpopServerPort = 3358;
            epcc.EncryptTransmission = false;
            epcc.EpmsiURL = "";
            epcc.EpmsiUser = "";
            epcc.EpmsiPassword = "";
            epcc.TempPath = "";
            this.ciParamEpop.BackColor = System.Drawing.Color.Transparent;
            this.ciParamEpop.Configuration = epcc;
            this.ciParamEpop.Location = new System.Drawing.Point(15, 16);
            this.ciParamEpop.Name = "ciParam";
            this.ciParamEpop.Size = new System.Drawing.Size(403, 241);
            this.ciParamEpop.TabIndex = 0;
            // 
            // tabPageParam
            // 
            this.tabParamEpop.Location = new System.Drawing.Point(4, 22);
            this.tabParamEpop.Name = "tabPageParam";
            this.tabParamEpop.Padding = new System.Windows.Forms.Padding(3);
            this.tabParamEpop.Size = new System.Drawing.Size(776, 513);
            this.tabParamEpop.TabIndex = 1;
            this.tabParamEpop.Text = "Paramètrage d'e-POP";
            this.tabParamEpop.UseVisualStyleBackColor = true;
            // 
            // btnValider
            // 
            this.btnValider.Text = "&Valider";
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 1;
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            this.btnValider.Location = new System.Drawing.Point(640, 557);
            // 
            // btnFermer
            // 
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 2;
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            this.btnFermer.Location = new System.Drawing.Point(721, 557);
            // 
            // tabOptions
            // 
            this.tabOptions.Location = new System.Drawing.Point(12, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.TabIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(784, 539);
            // 
            // ofdFichier
            // 
            this.ofdFichier.FileName = "openFileDialog1";
            // 
            // frmOptions
            // 
            this.Text = "Paramétrage RSA";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 584);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnValider);
            this.Controls.Add(this.tabOptions);
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Name = "frmOptions";
            this.tabOptions.ResumeLayout(false);
            this.tabParamEpop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private TabControl tabOptions;
        private TabPage tabParamEpop;
        private Button btnValider;
        private Button btnFermer;
        private FolderBrowserDialog fbdRepertoire;
        private OpenFileDialog ofdFichier;
    }
}
