/*
 * Holds only string constants and no behaviour; most are configuration keys whose value is exactly
 * the constant's own name, while two of them name a log file extension and an error file instead.
 */
namespace Etape1Demarage
{
    /// <summary>
    /// Keys of the processing configuration read by the FICHCOMP log (values written by the
    /// grouping step).
    /// </summary>
    public static class Cste
    {
        public const string LOG_DIR = "LOG_DIR";
        /// <summary>
        /// A file extension with its leading dot, not a configuration key.
        /// </summary>
        public const string FIN_FIC_LOG = ".log";
        public const string ERREUR_GRQ = "ERREUR_GRQ";
        public const string SESSION = "SESSION";
        public const string RETOUR_GRQ = "RETOUR_GRQ";
        public const string NB_RUM_EN_ERREUR = "NB_RUM_EN_ERREUR";
        public const string NB_RUM_EN_ERREUR_COMPL = "NB_RUM_EN_ERREUR_COMPL";
        public const string NB_RUM_EN_ERREUR_FORMAT = "NB_RUM_EN_ERREUR_FORMAT";
        public const string NB_RUM_EN_ERREUR_COHERENCE = "NB_RUM_EN_ERREUR_COHERENCE";
        public const string NB_RUM_EN_ERREUR_REPRISE = "NB_RUM_EN_ERREUR_REPRISE";
        public const string SEJ_REF_TOUS = "SEJ_REF_TOUS";
        public const string ETAB_NUM_FINESS = "ETAB_NUM_FINESS";
        public const string SEJ_DEB_MOIS = "SEJ_DEB_MOIS";
        public const string SEJ_DEB_AN = "SEJ_DEB_AN";
        public const string LOG_MINISTERE = "LOG_MINISTERE";
        /// <summary>
        /// A file name rather than a key, so its value does not repeat the constant's name.
        /// </summary>
        public const string FIC_ERREUR_GARBAGE = "ERREURS_GENRSA.TXT";
    }

}
