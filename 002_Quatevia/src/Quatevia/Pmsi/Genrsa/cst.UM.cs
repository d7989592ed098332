namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Names of the work files of the medical-unit (UM) processing, relative to Rep.Wks.
    /// </summary>
    public partial class Cst
    {
        public class FicEntree
        {
            /// <summary>Import file of the UM, built from the RSS or UM file (TraitUM.CreationFichierImportUM).</summary>
            public const string TmpImportUM = "TmpImportUM.txt";
        }

        public class Utils
        {
            /// <summary>XML summary of the UM.</summary>
            public const string FIC_RECAP_XML = "RecapUM.xml";
        }
    }
}
