namespace ETAPESTT
{
    /// <summary>
    /// Options of a run: the first day of the processed period (it names the import log).
    /// </summary>
    public class TraitementOptions
    {
        public System.DateTime dtDebutPeriode;
    }
}
