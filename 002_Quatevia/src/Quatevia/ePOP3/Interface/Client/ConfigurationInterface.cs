/*
 * A WinForms panel for editing one EPOPClientConfiguration, which it holds and exposes through
 * Configuration. Values move in two separate hops: ConfigurationFromFile and ConfigurationToFile
 * exchange the object with its XML file, while ConfigurationToScreen and ConfigurationFromScreen
 * exchange it with the controls. A caller therefore loads and then shows, or reads the screen and
 * then saves; nothing syncs automatically. Replacing Configuration does not refresh the controls
 * until ConfigurationToScreen is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ePOP3.Interface.Client
{
    /// <summary>
    /// Contrôle de saisie de la configuration du client ePOP : serveur de collecte, proxy, ePMSI,
    /// répertoire temporaire. Il passe les valeurs entre l'écran, l'objet Configuration et son fichier.
    /// </summary>
    public class ConfigurationInterface : UserControl
    {
        /// <summary>
        /// Starts with default values, so the panel is usable before any file is read. Every method
        /// below reads or writes this same object in place.
        /// </summary>
        private EPOPClientConfiguration _configuration = new EPOPClientConfiguration();
        private TextBox tbServeur, tbPort, tbProxyHote, tbProxyPort, tbProxyUtilisateur, tbProxyMotDePasse;
        private TextBox tbEpmsiURL, tbEpmsiUtilisateur, tbEpmsiMotDePasse, tbTemp;
        private CheckBox cbProxy, cbProxyAuthentification, cbConnexionDirecte, cbChiffrement;

        public ConfigurationInterface()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter keeps the caller's own instance, so later screen reads and file loads modify
        /// that shared object.
        /// </summary>
        public EPOPClientConfiguration Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>Relit la configuration dans son fichier.</summary>
        public void ConfigurationFromFile()
        {
            // Load overwrites the persisted properties only when the file exists; otherwise the
            // current values stay.
            _configuration.Load();
        }

        /// <summary>Enregistre la configuration dans son fichier.</summary>
        public void ConfigurationToFile()
        {
            _configuration.Save();
        }

        /// <summary>Affiche les valeurs de la configuration.</summary>
        public void ConfigurationToScreen()
        {
            EPOPClientConfiguration c = _configuration;
            tbServeur.Text = c.EpopServerIP;
            tbPort.Text = c.EpopServerPort.ToString();
            cbConnexionDirecte.Checked = c.DirectConnect;
            cbChiffrement.Checked = c.EncryptTransmission;
            cbProxy.Checked = c.UseProxy;
            tbProxyHote.Text = c.ProxyHost;
            tbProxyPort.Text = c.ProxyPort.ToString();
            cbProxyAuthentification.Checked = c.UseProxyAutentification;
            tbProxyUtilisateur.Text = c.ProxyUser;
            tbProxyMotDePasse.Text = c.ProxyPassword;
            tbEpmsiURL.Text = c.EpmsiURL;
            tbEpmsiUtilisateur.Text = c.EpmsiUser;
            tbEpmsiMotDePasse.Text = c.EpmsiPassword;
            tbTemp.Text = c.TempPath;
        }

        /// <summary>Reprend les valeurs saisies ; un port non numérique lève une exception et ne change rien.</summary>
        public void ConfigurationFromScreen()
        {
            // Both ports are parsed before any field is assigned, so a bad entry throws with the
            // configuration untouched. For example, a proxy port of 70000 leaves even the server
            // name unchanged.
            int port = Port(tbPort, "serveur");
            int proxyPort = Port(tbProxyPort, "proxy");
            EPOPClientConfiguration c = _configuration;
            c.EpopServerIP = tbServeur.Text;
            c.EpopServerPort = port;
            c.DirectConnect = cbConnexionDirecte.Checked;
            c.EncryptTransmission = cbChiffrement.Checked;
            c.UseProxy = cbProxy.Checked;
            c.ProxyHost = tbProxyHote.Text;
            c.ProxyPort = proxyPort;
            c.UseProxyAutentification = cbProxyAuthentification.Checked;
            c.ProxyUser = tbProxyUtilisateur.Text;
            c.ProxyPassword = tbProxyMotDePasse.Text;
            c.EpmsiURL = tbEpmsiURL.Text;
            c.EpmsiUser = tbEpmsiUtilisateur.Text;
            c.EpmsiPassword = tbEpmsiMotDePasse.Text;
            c.TempPath = tbTemp.Text;
        }

        private static int Port(TextBox tb, string quoi)
        {
            int port;
            // Surrounding spaces are trimmed. Empty text, letters, or a value outside 0 to 65535
            // throw a FormatException naming the port that failed.
            if (!int.TryParse(tb.Text.Trim(), out port) || port < 0 || port > 65535)
                throw new FormatException("Le port du " + quoi + " doit être un nombre entre 0 et 65535.");
            return port;
        }

        /// <summary>
        /// Top of the current row, used by Zone and Case; InitializeComponent moves it down 25
        /// pixels per row.
        /// </summary>
        private int _y;

        private TextBox Zone(string libelle, string nom, int x, int largeur)
        {
            // The label sits 3 pixels below the row top and the box 87 pixels right of x. For
            // example, x 200 puts the box at 287.
            Controls.Add(new Label { Text = libelle, Location = new Point(x, _y + 3), Size = new Size(85, 18) });
            TextBox tb = new TextBox { Name = nom, Location = new Point(x + 87, _y), Size = new Size(largeur, 20) };
            Controls.Add(tb);
            return tb;
        }

        private CheckBox Case(string libelle, string nom, int x)
        {
            CheckBox cb = new CheckBox { Text = libelle, Name = nom, Location = new Point(x, _y), Size = new Size(195, 20) };
            Controls.Add(cb);
            return cb;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            _y = 5;
            tbServeur = Zone("Serveur e-POP :", "tbServeur", 5, 105); tbPort = Zone("Port :", "tbPort", 200, 60); _y += 25;
            cbConnexionDirecte = Case("Connexion directe", "cbConnexionDirecte", 5); cbChiffrement = Case("Transmission chiffrée", "cbChiffrement", 200); _y += 25;
            cbProxy = Case("Utiliser un proxy", "cbProxy", 5); cbProxyAuthentification = Case("Proxy avec authentification", "cbProxyAuthentification", 200); _y += 25;
            tbProxyHote = Zone("Proxy :", "tbProxyHote", 5, 105); tbProxyPort = Zone("Port :", "tbProxyPort", 200, 60); _y += 25;
            tbProxyUtilisateur = Zone("Utilisateur proxy :", "tbProxyUtilisateur", 5, 105); tbProxyMotDePasse = Zone("Mot de passe :", "tbProxyMotDePasse", 200, 105); _y += 25;
            tbProxyMotDePasse.UseSystemPasswordChar = true;
            tbEpmsiURL = Zone("Adresse ePMSI :", "tbEpmsiURL", 5, 305); _y += 25;
            tbEpmsiUtilisateur = Zone("Compte ePMSI :", "tbEpmsiUtilisateur", 5, 105); tbEpmsiMotDePasse = Zone("Mot de passe :", "tbEpmsiMotDePasse", 200, 105); _y += 25;
            tbEpmsiMotDePasse.UseSystemPasswordChar = true;
            tbTemp = Zone("Dossier temp. :", "tbTemp", 5, 305);
            this.Name = "ConfigurationInterface";
            this.Size = new Size(400, 210);
            this.ResumeLayout(false);
        }
    }
}
