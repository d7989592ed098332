using Quatevia.Pmsi.Genrsa;

namespace pmsi.BDSQL
{
    /// <summary>
    /// Database mode of the program: the window must close instead of only disabling the launch
    /// (the shared flag Moteur.FermerGENRSA).
    /// </summary>
    public static class Environnement
    {
        public static bool EstEnmodeBDSQL()
        {
            return Moteur.FermerGENRSA;
        }
    }
}
