using System.IO;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Folder operations (one shared instance).
    /// </summary>
    public class OFichier
    {
        private static readonly OFichier instance = new OFichier();

        public static OFichier Instance
        {
            get { return instance; }
        }

        /// <summary>Removes the folder with its files and subfolders, when it exists.</summary>
        public void EffaceRepEtSsRep(string repertoire)
        {
            if (Directory.Exists(repertoire))
                Directory.Delete(repertoire, true);
        }
    }
}
