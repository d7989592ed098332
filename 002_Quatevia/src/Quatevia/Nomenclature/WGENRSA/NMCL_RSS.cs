namespace Quatevia.Nomenclature.WGENRSA
{
    /// <summary>Libellés de la nomenclature des fichiers du RSS.</summary>
    public static class NMCL_RSS
    {
        public const string FicCompXml = "Fichier XML de référence des fichiers complémentaires";
    }
}
