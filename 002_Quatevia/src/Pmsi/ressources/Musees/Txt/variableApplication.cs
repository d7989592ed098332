namespace Pmsi.ressources.Musees.Txt
{
    /// <summary>
    /// Names of the application settings read from the "Generale" section of the ini file.
    /// </summary>
    public static class variableApplication
    {
        /// <summary>Key of the DEFIS mode ("O" turns it on).</summary>
        public const string ModeDEFIS = "ModeDEFIS";

        /// <summary>Key of the partial withdrawals option ("O" turns it on).</summary>
        public const string radiationPartielles = "radiationsPartielles";
    }
}
