using System.Collections.Generic;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Parameters of the transmission to Lamda; Connexion stays null until the connection
    /// parameters are given. Liste holds the parameter lines of the LAMDA processing.
    /// </summary>
    public class ParametresLamda
    {
        private static readonly ParametresLamda _courant = new ParametresLamda();

        public static ParametresLamda Courant { get { return _courant; } }

        public string Connexion { get; set; }

        public List<string> Liste { get; } = new List<string>();
    }
}
