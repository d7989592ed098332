namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Parameters of the transmission to Lamda; Connexion stays null until the connection
    /// parameters are given.
    /// </summary>
    public class ParametresLamda
    {
        private static readonly ParametresLamda _courant = new ParametresLamda();

        public static ParametresLamda Courant { get { return _courant; } }

        public string Connexion { get; set; }
    }
}
