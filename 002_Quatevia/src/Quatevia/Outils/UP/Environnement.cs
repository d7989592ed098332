using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Outils.UP
{
    /// <summary>
    /// Environment of the service unit: it is loaded when the execution folders are in place
    /// (the check the older window made at the same point of its start).
    /// </summary>
    public static class Environnement
    {
        public static bool EstEnModeUnitePrestation()
        {
            return Moteur.VerificationRepertoiresExecution();
        }
    }
}
