using System;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Genrsa.ManageLog
{
    /// <summary>
    /// Trace of the chaining steps: each call adds a dated line to the trace file, with the counts
    /// or texts given.
    /// </summary>
    public static class Traces
    {
        public static void Write2File(string fichier, params string[] valeurs)
        {
            using (StreamWriter sw = new StreamWriter(fichier, true, Encoding.Default))
                sw.WriteLine(DateTime.Now + (valeurs.Length > 0 ? "\t" + string.Join("\t", valeurs) : string.Empty));
        }
    }
}
