namespace Quatevia.IOUtils
{
    /// <summary>
    /// How the program was delivered: DLL true when it runs as a library inside another program,
    /// which then works by quarter (GestionInterface.CreaPeriode); false for the desktop program.
    /// </summary>
    public static class ModeRelease
    {
        public static bool DLL = false;
    }
}
