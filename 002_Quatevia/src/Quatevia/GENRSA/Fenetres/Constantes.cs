namespace Quatevia.GENRSA.Fenetres
{
    /// <summary>
    /// Constantes de la fenêtre de paramétrage de l'automatisation : valeurs enregistrées dans les
    /// tables Parametrage_automatisation(_fichier), colonnes de la vue Automatisation, types de
    /// fichiers obligatoires, clé du fichier XML de référence et messages.
    /// </summary>
    public static class Constantes
    {
        // Valeurs des colonnes Actif, Exporter_enCoursLAMDA et Type_FICMed_ou_FICSej
        public const string APOn = "O";
        public const string APOff = "N";
        public const string APMed = "MED";
        public const string APMedAtuSep = "MED_ATU";
        public const string APSej = "SEJ";

        // Colonnes de la vue Automatisation affichées dans la grille des fichiers
        public const string fichier = "fichier";
        public const string typeFic = "typeFic";
        public const string actif = "actif";

        // Types de fichiers que l'on ne peut pas désactiver
        public const string typeFicPasserelle = "RSS";
        public const string typeFicMcoB = "PMSI.ZIP";
        public const string typeFicAtu = "RSF";

        // Fichier XML de référence, dans le fichier de paramètres de l'application
        public const string sectionIni = Quatevia.Pmsi.Genrsa.Cst.Param.Automatisation.Param;
        public const string keyFicXml = Quatevia.Pmsi.Genrsa.Cst.Param.Automatisation.FicXml;

        // Titres et messages
        public const string fenGENRSA = "Paramétrage de l'automatisation";
        public const string msgAtten = "Attention";
        public const string APAttentionActif = "Les fichiers de ce type sont obligatoires : ils ne peuvent pas être désactivés.";
        public const string APRetraitTout = "Désactiver le traitement automatique de tous les FINESS ?";
        public const string APRetraitUn = "Réactiver le traitement automatique de tous les FINESS ?";
        public const string MsgAttenFin = "Choisissez d'abord un FINESS dans la liste déroulante.";
        public const string MsgAttenFicNonEnregistres = "Aucun paramétrage n'est enregistré pour ce FINESS.";
        public const string MsgAttenSupp = "Supprimer le paramétrage d'automatisation de ce FINESS et de ses fichiers ?";
        public const string MsgErr02 = "Erreur lors de l'enregistrement du paramétrage ";
        public const string MsgErr04 = "Erreur lors de la suppression du paramétrage ";
    }
}
