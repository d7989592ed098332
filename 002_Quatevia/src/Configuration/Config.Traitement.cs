using System.IO;

namespace Configuration
{
    /// <summary>
    /// Members of the configuration the main window reads and sets for a processing run.
    /// </summary>
    public partial class Config
    {
        private string _signature, _repWorking;

        /// <summary>Parameters of the processing handed to the medical-unit steps.</summary>
        public string ParamTraitement { get; set; }

        /// <summary>Version of the transfer objects the RSS files must have.</summary>
        public string VersionObjetTransfert { get; set; }

        /// <summary>Temporary folder of the recapitulative process (the work folder until created).</summary>
        public string RepWorking { get { return _repWorking ?? RepTravail; } set { _repWorking = value; } }

        /// <summary>This configuration becomes the program's current one (Moteur.Config).</summary>
        public void Charger()
        {
            Quatevia.Pmsi.Genrsa.Moteur.Config = this;
        }

        /// <summary>Empties the log and export folders of the campaign before a new run.</summary>
        public void Initialiser()
        {
            RefreshDossiers();
        }

        /// <summary>Keeps the signature computed at start for the later steps.</summary>
        public void DefinirSignature(string signature)
        {
            _signature = signature;
        }

        /// <summary>Creates the temporary folder of the recapitulative process under the work folder.</summary>
        public void CreaRepWorkingTemporaire()
        {
            RepWorking = Path.Combine(DirWks, "Temp");
            Directory.CreateDirectory(RepWorking);
        }

        /// <summary>A named value (the indexer).</summary>
        public string getParam(string cle)
        {
            return this[cle];
        }
    }
}
