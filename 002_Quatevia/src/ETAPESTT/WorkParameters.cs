namespace ETAPESTT
{
    /// <summary>
    /// Parameters of a run: its processing options.
    /// </summary>
    public class WorkParameters
    {
        public TraitementOptions to = new TraitementOptions();
    }
}
