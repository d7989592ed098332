namespace Quatevia.GENRSA
{
    /// <summary>
    /// Names of the format and reference files of the FICHCOMP integration (format files under
    /// the formats folder, reference lists under Rep.Ref) and the database connection prefix.
    /// </summary>
    public static class Constante
    {
        public const string PrefixeConnexion = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        public const string FmtRss = @"\RSS.fmt";
        public const string FmtDmi = @"\FICHCOMP_DMI.fmt";
        public const string FmtMed = @"\FICHCOMP_MED.fmt";
        public const string FmtPO = @"\FICHCOMP_PO.fmt";
        public const string FmtPIE = @"\FICHCOMP_PIE.fmt";
        public const string FmtDiap = @"\FICHCOMP_DIP.fmt";
        public const string FmtORP = @"\FICHCOMP_ORP.fmt";

        public const string RefMON = @"\MON.ref";
        public const string RefDMI = @"\DMI.ref";
        public const string RefMedATU = @"\ATU.ref";
        public const string RefMedTHROMBO = @"\THROMBO.ref";
        public const string RefRadiations = @"\RADIATIONS.ref";

        public const string FicUmDef = @"\UmDef.txt";

        // Kinds of file given to EtapTrait.CreaFicEpur (the names the older window passed).
        public const string Abv_Epur = "RSS";
        public const string Abv_UM = "UM";
    }
}
