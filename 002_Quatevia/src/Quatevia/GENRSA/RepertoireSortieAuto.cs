namespace Quatevia.GENRSA
{
    /// <summary>Output folder of the current batch of the automatic processing.</summary>
    public static class RepertoireSortieAuto
    {
        public static string repertoire_de_sortie = string.Empty;
    }
}
