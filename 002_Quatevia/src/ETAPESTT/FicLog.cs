using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ETAPESTT
{
    /// <summary>
    /// Log of the errors met while processing the medical units: each error is appended to the
    /// log file (Fichier, by default FicLog.log in the work folder) without stopping the processing.
    /// </summary>
    public static class FicLog
    {
        public static string Fichier;

        /// <summary>Appends the error: date, kind (icon), title and message on one line.</summary>
        public static void AddError(string message, string titre, MessageBoxButtons boutons, MessageBoxIcon icone)
        {
            File.AppendAllText(Fichier ?? Quatevia.Pmsi.Genrsa.Rep.Wks + "FicLog.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + icone + " " + titre + " : " + message + Environment.NewLine, Encoding.Default);
        }
    }
}
