/*
 * Holds the engine's French error texts as static fields that are not constant.
 */
namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Error messages of the engine's file steps.
    /// </summary>
    public static class OPMSIGenrsa
    {
        public static string sErrFicMedTransfDateFrancais = "Erreur lors de la transformation du fichier MED au format de date français.";
        public static string sErrMettreAJourArchive = "Erreur lors de la mise à jour de l'archive de sauvegarde.";
        /// <summary>
        /// Ends with a space, ready for a file name to follow.
        /// </summary>
        public static string sErr_TransfMaj = "Erreur lors de la mise en majuscules du fichier ";
    }
}
