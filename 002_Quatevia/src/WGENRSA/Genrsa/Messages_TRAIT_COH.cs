namespace WGENRSA.Genrsa
{
    /// <summary>
    /// Messages of the consistency processing.
    /// </summary>
    public static class Messages_TRAIT_COH
    {
        public const string WARN_MESSAGE_NFIC_RSS = "Le fichier RSS est introuvable.";
    }
}
