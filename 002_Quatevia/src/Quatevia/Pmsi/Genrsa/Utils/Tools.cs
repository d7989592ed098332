namespace QUATEVIA.Pmsi.Genrsa.Utils
{
    /// <summary>
    /// Where the processing's database (the server of the medical-unit tables) lies.
    /// </summary>
    public static class Tools
    {
        /// <summary>The database file of the program (Fic.bddGenrsa) in the databases folder of the configuration.</summary>
        public static string CheminServeur(Configuration.Config config)
        {
            return config.RepBases + System.IO.Path.GetFileName(Quatevia.Pmsi.Genrsa.Fic.bddGenrsa);
        }
    }
}
