/*
 * Holds fixed anomaly texts for the FICHCOMP integration, one constant per file kind, with no
 * logic of its own. Most of them name the file kind and report a record from another
 * establishment. AnomalieTHROMBO instead reports a failure while writing the thrombolytics.
 */
namespace Quatevia.GENRSA
{
    /// <summary>
    /// Messages of the FICHCOMP integration, one a file kind.
    /// </summary>
    public static class Ressource
    {
        public const string AnomalieDMI = "Anomalie dans le fichier FICHCOMP DMI : enregistrement d'un autre établissement.";
        public const string AnomalieCCAM = "Anomalie dans le fichier FICHCOMP MED : enregistrement d'un autre établissement.";
        public const string AnomalieATU = "Anomalie dans le fichier FICHCOMP ATU : enregistrement d'un autre établissement.";
        public const string AnomalieTHROMBO = "Anomalie lors de l'écriture des thrombolytiques.";
        public const string AnomaliePOST = "Anomalie dans le fichier FICHCOMP PO : enregistrement d'un autre établissement.";
        public const string AnomaliePIE = "Anomalie dans le fichier FICHCOMP PIE : enregistrement d'un autre établissement.";
        /// <summary>
        /// This text names the file kind DIP.
        /// </summary>
        public const string AnomalieDiap = "Anomalie dans le fichier FICHCOMP DIP : enregistrement d'un autre établissement.";
        public const string AnomalieORP = "Anomalie dans le fichier FICHCOMP ORP : enregistrement d'un autre établissement.";
    }
}
