namespace Pmsi.Genrsa.Export
{
    /// <summary>
    /// Export list of a processing: the export takes the FINESS, year and period of the name
    /// given in fixed widths (FINESS 9, year 4, period the rest).
    /// </summary>
    public static class clsExport
    {
        public static void MakeLstExpTFT(exportation.Exportation export, string fichierDest)
        {
            export.MajParam(fichierDest.Substring(0, 9) + "." + fichierDest.Substring(9, 4) + "." + fichierDest.Substring(13));
        }
    }
}
