/*
 * Nested static classes sort fixed French texts by window (Form) and by processing (Trt), so
 * callers reach each one by a path such as Message.Morbi.GENRSA.Form.ReportPath; nothing here
 * holds logic or state.
 */
namespace Quatevia.GENRSA
{
    public static partial class Message
    {
        /// <summary>Textes des fenêtres et des traitements de GENRSA.</summary>
        public static class Morbi
        {
            public static class GENRSA
            {
                public static class Form
                {
                    public const string ParamAutomatisationMessage = "Paramétrage de l'automatisation";
                    public const string TexteSelectRepertoire = "Choisissez un répertoire";
                    public const string ReportPath = "Le répertoire de l'application ne peut pas être choisi.";
                    /// <summary>
                    /// Ends with a colon, so the text reads as the lead-in to a detail that follows
                    /// it.
                    /// </summary>
                    public const string ExceptionOU = "Erreur lors du choix du répertoire :";
                }

                public static class Trt
                {
                    /// <summary>
                    /// Also ends with a colon, like ExceptionOU.
                    /// </summary>
                    public const string ErreurParam = "Erreur lors de la lecture du paramétrage :";
                }
            }
        }
    }
}
