using System.Collections.Generic;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Parameters of the LAMDA processing (the external program run after the grouping): the
    /// connection it uses and its parameter lines; one current set for the program.
    /// </summary>
    public class ParametresLamda
    {
        private static readonly ParametresLamda courant = new ParametresLamda();

        public static ParametresLamda Courant
        {
            get { return courant; }
        }

        public string Connexion { get; set; } = string.Empty;

        public List<string> Liste { get; } = new List<string>();
    }
}
