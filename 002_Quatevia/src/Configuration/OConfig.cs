using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Quatevia;
using commun;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Configuration;

namespace configuration
{
    public class OConfig
    {
        // configuration

        private string DirApp;      // directory contenant l'application
        private string DirSys;      // directory des données communes
        private string DirWks;      // directory de travail
        private string DirMnf;      // directory pour le mesage entrant et les rapports RSA
        private string DirFmt;      // directory de la structure des RSA
        private string DirDoc;      // directory de la documentation
        private string DirTab;      // directory des tables genrsa
        private string FicDoc;      // fichier de la documentation
        private string FicSig;      // fichier de signature
        private string FicIni;      // fichier de configuration utilisateur
        private string DirLog;      // directory pour les fichiers de log
        private string DirExp;      // directory pour le fichier d'export
        private string DirSauv;     // directory des sauvegardes
        private string DirCtl;      // directory pour les sorties de contrôle
        private string DirRef;      // directory des tables de référence
        private string DirBd;       // directory des bases de données
        private string FicBd;       // fichier de la base de données Noyau

        /// <summary>
        /// constructeur pour configuration de genrsa
        /// avec définition des répertoires et fichiers de configuration
        /// </summary>
        /// <param name="sExecutable">directory du programme genrsa</param>
        public OConfig(string sExecutable)
        {
            string sCourt = "";

            // Runs exactly once; the break at the end leaves the loop after a single pass.
            while (true)
            {
                DirApp = Quatevia.Pmsi.Genrsa.Rep.Genrsa;

                // AppSettings returns null when NOM_LOGICIEL is absent, and the ToLower calls
                // below then throw NullReferenceException during construction.
                sCourt = RenvoiNomLogiciel();
                DirSys = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"/";

                DirFmt = DirSys + @"data/";
                DirTab = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"tables/";
                DirRef = DirSys + @"ref_tables/";

                DirDoc = Quatevia.Pmsi.Genrsa.Rep.Demarrage + @"/aide/";
                // The help file name is the lowercased software name, for example a name of Genrsa
                // gives genrsa.chm.
                FicDoc = DirDoc + (sCourt.ToLower()) + @".chm";

                DirWks = DirApp + @"Work/";
                DirMnf = DirWks + @"Messages/";
                DirLog = DirApp + @"Logs/";
                DirExp = DirApp + @"Export/";
                DirSauv = DirApp + @"Sauvegardes/";
                DirCtl = DirWks + @"Controles/";
                DirBd = Quatevia.Pmsi.Genrsa.Rep.Bd;
                FicBd = DirBd + @"Database/" + (sCourt.ToLower()) + @".s3db";

                // DirApp is joined with a backslash here, while the folders above use forward
                // slashes.
                FicIni = DirApp + @"\" + sCourt.ToLower() + @".ini";

                // Going through sDirSys means the constructor throws OException when the
                // common-data folder is missing, so no OConfig exists without it. DirSys must
                // already be set above this line.
                FicSig = sDirSys + @"Divers\" + sCourt.ToLower() + @"_signature.xml";

                break;
            }

            FileInfo oExecut = new FileInfo(sExecutable);
        }

        public string sDirApp { get => DirApp ; }

        public string sDirSauv {
            // Folders the tool writes to are created on first access, whereas the installation
            // folders below throw OException when absent.
            get { if (!Directory.Exists  (DirSauv) ) Directory.CreateDirectory (DirSauv); return DirSauv; } 
        }
        public string sDirExp {
            get { if (!Directory.Exists  (DirExp) )  Directory.CreateDirectory (DirExp); return DirExp; } 
        }
        public string sDirWks {
            get { if (!Directory.Exists  (DirWks) ) Directory.CreateDirectory (DirWks); return DirWks; } 
        }

        public string sDirSauvIn {
            get { if (!Directory.Exists  (sDirWks + @"Sauvegardes\Entree\") ) Directory.CreateDirectory (sDirWks + @"Sauvegardes\Entree\"); return sDirWks + @"Sauvegardes\Entree\"; } 
        }
        public string sDirSauvOut {
            get { if (!Directory.Exists  (sDirWks + @"Sauvegardes\Sortie\"))  Directory.CreateDirectory (sDirWks + @"Sauvegardes\Sortie\"); return sDirWks + @"Sauvegardes\Sortie\"; } 
        }

        public string sDirCtl {
            get { if (!Directory.Exists  (DirCtl) ) Directory.CreateDirectory (DirCtl); return DirCtl;  } 
        }

        public string sDirMnf {
            get { if (!Directory.Exists  (DirMnf) ) Directory.CreateDirectory (DirMnf); return DirMnf;  } 
        }

        public string sFicDoc {
            // Throws instead of returning a path, so callers opening the help must expect
            // OException when it is not installed.
            get { if (!File.Exists (FicDoc)) throw new OException ("Aide en ligne non installée!"); return (FicDoc) ; }
        }
        public string sFicBd {
            get { if (!File.Exists (FicBd)) throw new OException ("Base de données principale non trouvée : " +  FicBd); return (FicBd) ; }
        }

        // propriétés en LECTURE SEULEMENT
        public string sFicIni {
            get
            {
                return FicIni;
            }
        }
        public string sFicSig {
            // Checked on every read, including the read made by VerifSig.
            get { if (!File.Exists (FicSig)) throw new OException ("Fichier des signatures noté non trouvé : " +  FicSig); return (FicSig) ; }
        }
        public string sDirSys {
            get {if (!Directory.Exists  (DirSys) )  throw new OException ("Répertoire des données communes non trouvé!"); return DirSys; }
        }
        public string sDirFmt {
            get {if (!Directory.Exists  (DirFmt) )  throw new OException ("Répertoire des formats non trouvé!"); return DirFmt; }
        }
        public string sDirTab {
            get {if (!Directory.Exists  (DirTab) )  throw new OException ("Répertoire des tables non trouvé!"); return DirTab; }
        }
        public string sDirRef {
            get {if (!Directory.Exists  (DirRef) )  throw new OException ("Répertoire des tables de référence non trouvé!"); return DirRef; }
        }
        public string sDirBd {
            get {if (!Directory.Exists  (DirBd) )   throw new OException ("Répertoire des bases de données non trouvé!"); return DirBd; }
        }

        public string sDirLog {
            get { if (!Directory.Exists  (DirLog) ) Directory.CreateDirectory (DirLog); return DirLog; }
        }
        // fin propriétés en LECTURE SEULEMENT

        /// <summary>
        /// vide les dossiers de log et d'export
        /// et supprime les dossiers de sauvegarde d'entrée et de sortie
        /// </summary>
        public void RefreshDossiers()
        {
            EffaceFichiers(sDirLog, "*.*");
            EffaceFichiers(sDirExp, "*.*");
            // The sDirSauvIn and sDirSauvOut getters create the folder before Exists is tested, so
            // these checks always pass and each folder is created and then deleted.
            if (Directory.Exists  (sDirSauvIn )) Directory.Delete (sDirSauvIn, true); 
            if (Directory.Exists  (sDirSauvOut)) Directory.Delete (sDirSauvOut, true);
        }

        /// <summary>
        /// vide les dossiers de contrôle, work et messages
        /// et supprime les dossiers de sauvegarde d'entrée et de sortie
        /// </summary>
        public void DeleteDossiers()
        {
            EffaceFichiers(sDirCtl, "*.*");
            // Only files directly in Work are removed. The Messages and Controles subfolders and
            // their contents are left in place here and are emptied by the next line and the line
            // above.
            EffaceFichiers(sDirWks, "*.*");
            EffaceFichiers(sDirMnf, "*.*");
            // Calling the getter creates the folder first, so this Delete has a folder to remove
            // even on a first run.
            Directory.Delete (sDirSauvIn, true); 
            Directory.Delete (sDirSauvOut, true);
        }

        /// <summary>
        /// Verification de la présence des dossiers de génération : 
        /// 1-Données communes
        /// 2-Bases de données systeme. 
        /// </summary>
        public void VerifDossiers()
        {
            DirectoryInfo dir;

            dir = new DirectoryInfo(sDirSys);
            // Only files directly in the folder count. A folder holding only subfolders fails this
            // check. The getter has already thrown if the folder is missing.
            if( dir.GetFiles ("*.*").Length < 1 ) 
                throw new OException ("Verifier la présence du dossier Données Communes!"); 
            dir = new DirectoryInfo(sDirBd );
            if( dir.GetFiles ("*.*").Length < 1  )
                throw new OException ("Verifier la présence du dossier des bases de données systeme!"); 
        }

        /// <summary>
        /// methode interne en charge d'effacer les fichiers d'un répertoire donné
        /// </summary>
        /// <param name="sDir">directory</param>
        /// <param name="sPattern">pattern de recherche dans le directory</param>
        private void EffaceFichiers(string sDir, string sPattern)
        {
            DirectoryInfo dirInfo;
            FileInfo[] FilesDir;
            FileInfo fichier;

            dirInfo = new DirectoryInfo(sDir);
            // GetFiles without SearchOption lists only the top level; subfolders and their files
            // are never touched.
            FilesDir = dirInfo.GetFiles(sPattern);

            // The try wraps the whole loop, so the first file that cannot be deleted stops the
            // remaining deletions. A single warning shows the folder name, not the file.
            try
            {
                foreach (FileInfo oFichier in FilesDir)
                {
                    fichier = oFichier;
                    fichier.Delete();
                }
            }
            catch
            {
                MessageBox.Show(@"Impossible d'enlever le fichier : " + dirInfo.Name, @"Activité Genrsa ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // recherche du nom du logiciel dans le fichier application.dll.config
        // clé NOM_LOGICIEL
        public string RenvoiNomLogiciel()
        {
            NameValueCollection config = ConfigurationManager.AppSettings;
            string sNomLogiciel;

            sNomLogiciel = config[@"NOM_LOGICIEL"];
            return sNomLogiciel;
        }

        // recherche de la version logiciel dans le fichier application.dll.config
        // clé VERSION_LOGICIEL
        public string RenvoiVersionLogiciel()
        {
            NameValueCollection config = ConfigurationManager.AppSettings;
            string sVersion;

            sVersion = config[@"VERSION_LOGICIEL"];
            return sVersion;
        }

        // verification d'un attribut de signature d'un RSS avec le xml associé à genrsa
        public void VerifSig(string sSgnACmp)
        {
            string sSgn = "";
            XmlTextReader CureK = null;

            CureK = new XmlTextReader(sFicSig);
            // With no resolver, external DTDs and entities referenced by the signature file are
            // not fetched.
            CureK.XmlResolver = null;

            while (CureK.Read())
            {
                // The element name is matched case-sensitively against the lowercased software
                // name, so the file must use lowercase element names. If several elements match,
                // the last one read sets the signature.
                if (CureK.Name == RenvoiNomLogiciel().ToLower())
                    if (CureK.NodeType == XmlNodeType.Element)
                    {
                        sSgn = CureK.GetAttribute(@"signature");
                    }
            }

            CureK.Close();

            // Ordinal, case-sensitive comparison of the whole attribute value against the caller's
            // string.
            if (sSgn != sSgnACmp)
                throw new OException (@"Erreur : pas de correspondance de la signature avec la signature du programme (signatures sur " + Environment.NewLine + @"15 caractères)");
        }

        /// <summary>
        /// destructeur
        /// </summary>
        public void Dispose()
        {
            FicDoc = null;
            DirLog = null;
            DirSys = null;
            DirApp = null;
            DirWks = null;
            DirExp = null;
            DirMnf = null;
            DirCtl = null;
            DirDoc = null;
            DirSauv = null;
        }
    }
}
