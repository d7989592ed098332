namespace Configuration
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Data.OleDb;
    using System.Configuration;
    using Microsoft.Win32;
    using System.Windows.Forms;

    /// <summary>
    /// Cette classe gère la configuration de l'application Wgenrsa.
    /// </summary>
    public partial class Config
    {
        /// <summary>Répertoire de l'application</summary>
        /// <example>
        /// C:\SAE\Appl\Genrsa
        /// C:\Temp\2016_35-1\Appl\Genrsa
        /// </example>
        private string _dirApp;

        /// <summary>Répertoire du système</summary>
        /// <example>C:\SAE\Fic\Sys\Genrsa</example>
        private string _dirSys;

        /// <summary>Répertoire des données de la campagne courante</summary>
        /// <example>C:\SAE\Appl\Genrsa\Fic</example>
        private string _dirWks;

        /// <summary>Répertoire des manifestes de la campagne courante</summary>
        /// <example>C:\SAE\Appl\Genrsa\Fic\Man</example>
        private string _dirMnf;

        /// <summary>Répertoire des formats</summary>
        /// <example>C:\SAE\Fic\Sys\Genrsa\Fmt</example>
        private string _dirFmt;

        /// <summary>Répertoire de la documentation</summary>
        /// <example>C:\SAE\Fic\Sys\Doc</example>
        private string _dirDoc;

        /// <summary>Répertoire des tables du PMSI</summary>
        /// <example>C:\SAE\Fic\Sys\Tab\Pmsi</example>
        private string _dirTab;

        /// <summary>Fichier à utiliser pour la documentation</summary>
        /// <example>C:\SAE\Fic\Sys\Doc\wgenrsa.pdf</example>
        private string _ficDoc;

        /// <summary>Fichier des radiations partielles</summary>
        /// <example>C:\SAE\Fic\Sys\Doc\radiations_partielles.txt</example>
        private string _ficRadiations;

        /// <summary>Fichier de signature du paquet Génrsa</summary>
        /// <example>C:\SAE\Fic\Sys\Genrsa\wgenrsa.xml</example>
        private string _ficSig;

        /// <summary>Fichier de paramétrage</summary>
        /// <example>C:\SAE\Appl\Genrsa\wgenrsa.ini</example>
        private string _ficIni;

        /// <summary>Répertoire des logs</summary>
        /// <example>C:\SAE\Appl\Genrsa\Log</example>
        private string _dirLog;

        /// <summary>Répertoire des bdd d'export</summary>
        /// <example>C:\SAE\Appl\Genrsa\Exp</example>
        private string _dirExp;

        /// <summary>Répertoire de la sauvegarde</summary>
        /// <example>C:\SAE\Appl\Genrsa\Sauv</example>
        private string _dirSauv;

        /// <summary>Répertoire des contrôles de l'application</summary>
        /// <example>C:\SAE\Appl\Genrsa\Fic\Ctl</example>
        private string _dirCtl;

        /// <summary>Répertoire des tables de référence</summary>
        /// <example>C:\SAE\Fic\Sys\Genrsa\Tab</example>
        private string _dirRef;

        /// <summary>Répertoire des BDDs des tables du PMSI</summary>
        /// <example>C:\SAE\Fic\Sys\Tab\bd</example>
        private string _dirBd;

        /// <summary>Fichier à utiliser pour la bdd de départ</summary>
        /// <example>C:\SAE\Fic\Sys\Tab\bd\wgenrsa.accdb</example>
        private string _ficBd;


        /// <summary>Constructeur par défaut</summary>
        public Config()
        {
            // The "logiciel" app setting is required: if it is absent, ToLower is called on null
            // and the constructor fails before any path is set. The lowered name is reused for the
            // pdf, xml, ini and accdb file names.
            string nomLogiciel = RenvoiNomLogiciel().ToLower();

            // The application, start and database roots come from Quatevia.Pmsi.Genrsa.Rep; every
            // path below is built by simple concatenation with a backslash, with no trailing
            // separator expected on those roots.
            _dirApp = Quatevia.Pmsi.Genrsa.Rep.Genrsa;
            _dirLog = _dirApp + @"\Log";
            _dirExp = _dirApp + @"\Exp";
            _dirSauv = _dirApp + @"\Sauv";

            // System, documentation and table folders hang off the start folder, not the
            // application folder, so they are shared regardless of where the application itself
            // lives.
            _dirSys = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"\Fic\Sys\Genrsa";
            _dirFmt = _dirSys + @"\Fmt";
            _dirDoc = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"\Fic\Sys\Doc";
            _dirTab = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"\Fic\Sys\Tab\Pmsi";
            _dirRef = _dirSys + @"\Tab";
            _dirBd = Quatevia.Pmsi.Genrsa.Rep.Bd;

            _dirWks = _dirApp + @"\Fic";
            _dirMnf = _dirWks + @"\Man";
            _dirCtl = _dirWks + @"\Ctl";

            _ficDoc = _dirDoc + @"\" + nomLogiciel + @".pdf";
            _ficRadiations = _dirDoc + @"\Radiations_partielles.txt";
            // DirSys is a checked property, so building the signature path throws if the system
            // folder is missing, and a Config cannot then be created at all; every other path here
            // is built from the raw fields and is only checked when read.
            _ficSig = this.DirSys + @"\" + nomLogiciel + @".xml";
            _ficIni = _dirApp + @"\" + nomLogiciel + @".ini";
            _ficBd = _dirBd + @"\" + nomLogiciel + @".accdb";
        }

        /// <summary>Renvoi le répertoire de l'application</summary>
        public string DirApp { get { return _dirApp; } }
        /// <summary>Renvoi le répertoire de la sauvegarde de l'application</summary>
        public string DirSauv { get { if (!System.IO.Directory.Exists(_dirSauv)) System.IO.Directory.CreateDirectory(_dirSauv); return _dirSauv; } }
        /// <summary>Renvoi le répertoire des bdd d'export de l'application</summary>
        public string DirExp { get { if (!System.IO.Directory.Exists(_dirExp)) System.IO.Directory.CreateDirectory(_dirExp); return _dirExp; } }

        /// <summary>Renvoi le répertoire des travaux de la campagne courante</summary>
        public string DirWks { get { if (!System.IO.Directory.Exists(_dirWks)) System.IO.Directory.CreateDirectory(_dirWks); return _dirWks; } }
        /// <summary>Renvoi le répertoire de sauvegarde des travaux de la campagne courante</summary>
        public string DirSauvIn { get { if (!System.IO.Directory.Exists(this.DirWks + @"\SauvIn")) System.IO.Directory.CreateDirectory(this.DirWks + @"\SauvIn"); return this.DirWks + @"\SauvIn"; } }
        /// <summary>Renvoi le répertoire de sauvegarde des opérations de la campagne courante</summary>
        public string DirSauvOut { get { if (!System.IO.Directory.Exists(this.DirWks + @"\SauvOut")) System.IO.Directory.CreateDirectory(this.DirWks + @"\SauvOut"); return this.DirWks + @"\SauvOut"; } }
        /// <summary>Renvoi le répertoire des contrôles de la campagne courante</summary>
        public string DirCtl { get { if (!System.IO.Directory.Exists(_dirCtl)) System.IO.Directory.CreateDirectory(_dirCtl); return _dirCtl; } }
        /// <summary>Renvoi le répertoire des manifestes de la campagne courante</summary>
        public string DirMnf { get { if (!System.IO.Directory.Exists(_dirMnf)) System.IO.Directory.CreateDirectory(_dirMnf); return _dirMnf; } }
        /// <summary>Renvoi le répertoire des logs de l'application</summary>
        public string DirLog { get { if (!System.IO.Directory.Exists(_dirLog)) System.IO.Directory.CreateDirectory(_dirLog); return _dirLog; } }

        /// <summary>Renvoi le fichier de la documentation</summary>
        public string FicDoc { get { if (!File.Exists(_ficDoc)) throw (new commun.OException("Le fichier de documentation est introuvable.")); return _ficDoc; } }
        /// <summary>Renvoi le fichier des radiations partielles</summary>
        public string FicRadiationsPartielles { get { if (!File.Exists(_ficRadiations)) throw (new commun.OException("Le fichier des radiations partielles est introuvable.")); return _ficRadiations; } }
        /// <summary>Renvoi le fichier de la bdd d'export</summary>
        public string FicBd { get { if (!File.Exists(_ficBd)) throw (new commun.OException("Le fichier de la BDD Campagne est introuvable : " + _ficBd)); return _ficBd; } }
        /// <summary>Renvoi le fichier de paramétrage de l'application</summary>
        public string FicIni { get { return _ficIni; } }
        /// <summary>Renvoi le fichier de signature de l'application</summary>
        public string FicSig { get { if (!File.Exists(_ficSig)) throw (new commun.OException("Le fichier de la signature est introuvable : " + _ficSig)); return _ficSig; } }

        /// <summary>Renvoi le répertoire des fichiers du système</summary>
        public string DirSys { get { if (!System.IO.Directory.Exists(_dirSys)) throw (new commun.OException("Le répertoire \"système\" spécifié est introuvable.")); return _dirSys; } }
        /// <summary>Renvoi le répertoire des formats</summary>
        public string DirFmt { get { if (!System.IO.Directory.Exists(_dirFmt)) throw (new commun.OException("Le répertoire \"documentation\" spécifié est introuvable.")); return _dirFmt; } }
        /// <summary>Renvoi le répertoire des tables du PMSI</summary>
        public string DirTab { get { if (!System.IO.Directory.Exists(_dirTab)) throw (new commun.OException("Le répertoire des \"tables\" spécifié est introuvable.")); return _dirTab; } }
        /// <summary>Renvoi le répertoire des tables de référence</summary>
        public string DirRef { get { if (!System.IO.Directory.Exists(_dirRef)) throw (new commun.OException("Le répertoire des \"tables de référence\" spécifié est introuvable.")); return _dirRef; } }
        /// <summary>Renvoi le répertoire des bdd de référence</summary>
        public string DirBd { get { if (!System.IO.Directory.Exists(_dirBd)) throw (new commun.OException("Le répertoire des \"BDDs de référence\" spécifié est introuvable.")); return _dirBd; } }



        /// <summary>
        /// Empties the log and export folders and removes the two backup folders of the current
        /// campaign. The folder reads create any missing folder first, so this also works on a
        /// fresh install.
        /// </summary>
        public void RefreshDossiers()
        {
            // effacement des anciens fichiers Log
            this.SupprDir(this.DirLog, "*.*");

            // effacement des anciens fichiers exp
            this.SupprDir(this.DirExp, "*.*");

            // effacement sauvIn
            if (System.IO.Directory.Exists(this.DirSauvIn))
                System.IO.Directory.Delete(this.DirSauvIn, true);

            // effacement des anciens fichiers sauvout
            if (System.IO.Directory.Exists(this.DirSauvOut))
                System.IO.Directory.Delete(this.DirSauvOut, true);
        }

        public void DeleteDossiers()
        {
            // On supprime toute l'arborescence des dossiers de travail du logiciel
            this.SupprDir(this.DirCtl, "*.*");
            // Only the files directly under the working folder are removed here; the Ctl, Man,
            // SauvIn and SauvOut subfolders stay, which is why they are emptied or deleted one by
            // one.
            this.SupprDir(this.DirWks, "*.*");
            this.SupprDir(this.DirMnf, "*.*");
            // DirSauvIn and DirSauvOut create their folder when read, so the folder always exists
            // at this point and Delete does not fail for a missing folder; it is created here and
            // then removed with its contents.
            System.IO.Directory.Delete(this.DirSauvIn, true);
            System.IO.Directory.Delete(this.DirSauvOut, true);
        }

        public void VerifDossiers()
        {
            System.IO.DirectoryInfo dDir = new System.IO.DirectoryInfo(this.DirSys);
            // At least one file of any kind is enough to pass; the file names and their content
            // are not checked.
            if (dDir.GetFiles("*.*").Length < 1)
            {
                throw (new commun.OException("Il n'y a pas de fichier de définition dans le répertoire système"));
            }

            System.IO.DirectoryInfo dDir2 = new System.IO.DirectoryInfo(this.DirBd);
            // Same rule for the database folder: only an empty folder is rejected.
            if (dDir2.GetFiles("*.*").Length < 1)
            {
                throw (new commun.OException("Il n'y a pas de fichier de base de données dans le répertoire de base de données"));
            }
        }

        /// <summary>
        /// Deletes the files matching the pattern directly under sDir, without going into
        /// subfolders. Reading the file list happens outside the try block, so a missing or
        /// unreadable folder throws to the caller. A failure while deleting only shows a warning,
        /// and the files after the first failure are left in place.
        /// </summary>
        private void SupprDir(string sDir, string sPattern)
        {
            System.IO.DirectoryInfo dDirTemp = new System.IO.DirectoryInfo(sDir);
            System.IO.FileInfo[] lstFich = dDirTemp.GetFiles(sPattern);
            try
            {
                // On va effacer les fichiers sauvegardés
                foreach (System.IO.FileInfo fFichTemp in lstFich)
                {
                    fFichTemp.Delete();
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Impossible d'effacer le répertoire " + dDirTemp.Name, "Réinitialisation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Permet de renvoyer le nom du logiciel défini dans les fichiers config
        /// </summary>
        public string RenvoiNomLogiciel()
        {
            return (System.Configuration.ConfigurationManager.AppSettings["logiciel"]);
        }

        /// <summary>
        /// Permet de renvoyer la versiondu logiciel défini dans les fichiers config
        /// </summary>
        public string RenvoiVersionLogiciel()
        {
            return (System.Configuration.ConfigurationManager.AppSettings["version"]);
        }

        /// <summary>
        /// Permet de contrôler la version du fichier de signature.
        /// </summary>
        public void VerifSignatureGenrsa(string signatureCalculee)
        {
            string versionSignature = "";

            // Reading FicSig throws if the signature file is missing. External entities are not
            // resolved because the resolver is set to null.
            XmlTextReader lecteur = new XmlTextReader(this.FicSig);
            lecteur.XmlResolver = null;
            while (lecteur.Read())
            {
                // Element names are compared case-sensitively with the lowered software name. If
                // several elements match, the last one read wins. If none matches, the version
                // stays empty, so any non-empty computed signature is rejected.
                if ((lecteur.NodeType == XmlNodeType.Element) && (lecteur.Name == RenvoiNomLogiciel().ToLower()))
                {
                    // GetAttribute returns null when the attribute is absent, and null never
                    // equals a non-empty computed signature.
                    versionSignature = lecteur.GetAttribute("Version");
                }
            }
            // Close is skipped if Read throws, for example on malformed XML, and the file stays
            // open until the reader is collected.
            lecteur.Close();

            // Plain ordinal string comparison: case, spaces or a difference in format make the
            // check fail.
            if (versionSignature != signatureCalculee)
            {
                throw (new commun.OException("Mauvaise version du logiciel utilisée." + Environment.NewLine + "Le logiciel a été modifié."));
            }
        }

        /// <summary>Cette procédure suprime les valeurs des variables de la classe.</summary>
        public void Dispose()
        {
            // Only some fields are cleared; the other paths keep their values after this call.
            _dirApp = null;
            _dirLog = null;
            _dirExp = null;
            _dirSauv = null;
            _dirSys = null;
            _dirDoc = null;
            _dirWks = null;
            _dirMnf = null;
            _dirCtl = null;
            _ficDoc = null;
        }
    }
}
