namespace ETAPESTT
{
    /// <summary>
    /// Parameters of the current run shared by the processing steps.
    /// </summary>
    public static class Program
    {
        public static WorkParameters wp = new WorkParameters();
    }
}
