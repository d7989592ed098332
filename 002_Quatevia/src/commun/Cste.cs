namespace commun
{
    /// <summary>
    /// Texts shared by the messages of the processing.
    /// </summary>
    public static class Cste
    {
        /// <summary>Line break inside a message.</summary>
        public const string fr = "\r\n";

        /// <summary>Advice added to the messages of a refused input file.</summary>
        public const string SJustFinessetDate = "Vérifiez le numéro FINESS et les dates du fichier.";
    }
}
