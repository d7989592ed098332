namespace Etape1Cs
{
    /// <summary>
    /// Date format of the processing step 1.
    /// </summary>
    public static class FormatDate
    {
        /// <summary>Separator between day, month and year (dd/MM/yyyy).</summary>
        public const string VAR_FORM = "/";
    }
}
