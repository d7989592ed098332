using System;
using System.IO;
using System.Xml.Serialization;

namespace Quatevia.ePOP3
{
    /// <summary>
    /// Configuration du client de transmission ePOP : serveur de collecte (adresse, port), proxy,
    /// connexion directe, adresse et compte ePMSI, répertoire temporaire. Elle est lue et écrite
    /// dans un fichier XML (par défaut dans le profil de l'utilisateur).
    /// </summary>
    [XmlRoot("EPOPClientConfiguration")]
    public class EPOPClientConfiguration
    {
        private string _fileName = "";

        public EPOPClientConfiguration()
        {
            EpopServerIP = "127.0.0.1";
            EpopServerPort = 3358;
            ProxyHost = ProxyUser = ProxyPassword = "";
            EpmsiURL = EpmsiUser = EpmsiPassword = TempPath = "";
        }

        /// <summary>Fichier de configuration choisi ; vide : le fichier par défaut.</summary>
        [XmlIgnore]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value ?? ""; }
        }

        /// <summary>Chemin du fichier de configuration lu par Load et écrit par Save.</summary>
        [XmlIgnore]
        public string ConfigFilePath
        {
            get
            {
                if (_fileName != "") return _fileName;
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ePOP3"), "ePOP3Client.xml");
            }
        }

        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public bool UseProxyAutentification { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public bool DirectConnect { get; set; }
        public string EpopServerIP { get; set; }
        public int EpopServerPort { get; set; }
        public bool EncryptTransmission { get; set; }
        public string EpmsiURL { get; set; }
        public string EpmsiUser { get; set; }
        public string EpmsiPassword { get; set; }
        public string TempPath { get; set; }

        /// <summary>Identifiant saisi à la connexion (non enregistré).</summary>
        [XmlIgnore]
        public string UserName { get; set; }

        /// <summary>Mot de passe saisi à la connexion (non enregistré).</summary>
        [XmlIgnore]
        public string Password { get; set; }

        /// <summary>Lit la configuration dans ConfigFilePath ; sans fichier, les valeurs restent celles par défaut.</summary>
        public void Load()
        {
            if (!File.Exists(ConfigFilePath)) return;
            EPOPClientConfiguration lue;
            using (FileStream fs = File.OpenRead(ConfigFilePath))
                lue = (EPOPClientConfiguration)new XmlSerializer(typeof(EPOPClientConfiguration)).Deserialize(fs);
            foreach (var p in typeof(EPOPClientConfiguration).GetProperties())
                if (p.CanWrite && p.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0)
                    p.SetValue(this, p.GetValue(lue, null), null);
        }

        /// <summary>Lit la configuration du fichier par défaut.</summary>
        public void LoadDefault()
        {
            FileName = "";
            Load();
        }

        /// <summary>Écrit la configuration dans ConfigFilePath (le dossier est créé au besoin).</summary>
        public void Save()
        {
            string dossier = Path.GetDirectoryName(ConfigFilePath);
            if (dossier != "") Directory.CreateDirectory(dossier);
            using (FileStream fs = File.Create(ConfigFilePath))
                new XmlSerializer(typeof(EPOPClientConfiguration)).Serialize(fs, this);
        }
    }
}
