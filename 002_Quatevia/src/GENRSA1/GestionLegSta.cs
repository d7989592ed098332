/*
 * Configures the inherited stay control from the settings file beside the running executable, maps
 * its three file names to short properties, and starts its control pass on request.
 */
using QUATEVIA.API.PP.MCO.GENRSA;
using System.Windows.Forms;
using System.IO;
using configuration;

namespace GENRSA1
{
    class GestionLegSta
    {
        public GestionLegSta() { }
    }
    public class CtrlValSejour : CtlSejDgf
    {
        public CtrlValSejour()
        {
            // The configuration path is built from the executable's own directory, so the settings
            // follow the install location rather than the current working directory.
            FileInfo fi = new FileInfo(Application.ExecutablePath);

            //lecture du fichier de configuration DEBUT
            OConfig _Oconfig = new OConfig(fi.Directory + @"\wgenrsa.exe");
            //lecture du fichier de configuration FIN

            this.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source=" + _Oconfig.sFicBd;
            this.FormatDescDir = _Oconfig.sDirFmt;
            this.WorkingDirectory = _Oconfig.sDirWks;
            this.LogDirectory = _Oconfig.sDirLog;

        }

        public string ficano
        {
            get { return this.ANO_FileName; }
            set { this.ANO_FileName = value; }
        }
        public string ficrsa
        {
            get { return this.RSA_FileName; }
            set { this.RSA_FileName = value; }
        }
        public string fictra
        {
            get { return this.TRA_FileName; }
            set { this.TRA_FileName = value; }
        }


        /// <summary>
        /// Only delegates to the inherited ProcessControl, so whatever it produces comes from the
        /// base class.
        /// </summary>
        public void ListeSejourNonValorises()
        {
            this.ProcessControl();

        }

    }
}
