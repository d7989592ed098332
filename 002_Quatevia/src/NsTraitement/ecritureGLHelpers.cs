using System.IO;

namespace NsTraitement
{
    /// <summary>
    /// Writing of the parameter files of the processing.
    /// </summary>
    public static class ecritureGLHelpers
    {
        /// <summary>Writes the text as it is (the caller puts its line breaks).</summary>
        public static void EcritureFichierText(StreamWriter sw, string texte)
        {
            sw.Write(texte);
        }
    }
}
