using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.MCO.GENRSA
{
    /// <summary>
    /// Control of the stays that the grouping could not value: an RSA whose GHM is in the error
    /// category (90...) or whose return code is not 000. The RSA file (0-based: index 12/10,
    /// GHM 22/6, return code 28/3) is read with DefinitionClassObjets; the trace file (TRA), whose
    /// lines are the RSA order number followed by the stay's trace (RSS number 20, birth date 10,
    /// admission number 20, ...), gives back the RSS number of each stay. The stays found are
    /// written to the log folder: "&lt;rsa&gt;.nonval.csv" (one a line) and "&lt;rsa&gt;.nonval.txt" (count
    /// per GHM and return code).
    /// </summary>
    public class CtlSejDgf : Component
    {
        /// <summary>Length of a trace line after its order number.</summary>
        public const int LongueurTrace = 64;

        public string ConnectionString { get; set; }
        public string FormatDescDir { get; set; }
        public string WorkingDirectory { get; set; }
        public string LogDirectory { get; set; }
        public string ANO_FileName { get; set; }
        public string RSA_FileName { get; set; }
        public string TRA_FileName { get; set; }

        private Dictionary<string, string[]> rsaParIndex;

        /// <summary>Reads the RSA file: GHM and return code of each RSA, by its index.</summary>
        public void DefinitionClassObjets(string ficRsa)
        {
            RSA_FileName = ficRsa;
            rsaParIndex = new Dictionary<string, string[]>();
            foreach (string ligne in File.ReadAllLines(ficRsa, Encoding.Default))
                if (ligne.Length >= 31)
                    rsaParIndex[ligne.Substring(12, 10).TrimStart('0')] = new[] { ligne.Substring(22, 6), ligne.Substring(28, 3) };
        }

        /// <summary>Runs the control on the trace file.</summary>
        public void Execute(string ficTra)
        {
            TRA_FileName = ficTra;
            ProcessControl();
        }

        /// <summary>Lists the stays not valued, from RSA_FileName and TRA_FileName.</summary>
        public void ProcessControl()
        {
            if (rsaParIndex == null)
                DefinitionClassObjets(RSA_FileName);
            string racine = Path.Combine(LogDirectory, Path.GetFileNameWithoutExtension(RSA_FileName));
            SortedDictionary<string, int> synthese = new SortedDictionary<string, int>();
            using (StreamWriter detail = new StreamWriter(racine + ".nonval.csv", false, Encoding.Default))
            {
                detail.WriteLine("\"RSA\";\"NORSS\";\"GHM\";\"RETOUR\"");
                foreach (string ligne in File.ReadAllLines(TRA_FileName, Encoding.Default))
                {
                    if (ligne.Length <= LongueurTrace)
                        continue;
                    string index = ligne.Substring(0, ligne.Length - LongueurTrace);
                    string[] rsa;
                    if (!rsaParIndex.TryGetValue(index, out rsa) || (!rsa[0].StartsWith("90") && rsa[1] == "000"))
                        continue;
                    detail.WriteLine(index + ";\"" + ligne.Substring(index.Length, 20).Trim() + "\";\"" + rsa[0] + "\";\"" + rsa[1] + "\"");
                    string cle = rsa[0] + ";" + rsa[1];
                    synthese[cle] = synthese.ContainsKey(cle) ? synthese[cle] + 1 : 1;
                }
            }
            using (StreamWriter synth = new StreamWriter(racine + ".nonval.txt", false, Encoding.Default))
            {
                synth.WriteLine("GHM;RETOUR;NOMBRE");
                foreach (KeyValuePair<string, int> paire in synthese)
                    synth.WriteLine(paire.Key + ";" + paire.Value);
            }
        }

        /// <summary>Releases what the control read.</summary>
        public void Close()
        {
            rsaParIndex = null;
            Dispose();
        }
    }
}
