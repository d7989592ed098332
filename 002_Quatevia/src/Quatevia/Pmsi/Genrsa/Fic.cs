/*
 * Gathers the file paths and report keys of the GENRSA processing: a static constructor derives
 * the database, guide and two LOGSANOS.xml paths from Rep's folders, the constants name the report
 * keys, and two methods pass document paths through from a Config.
 */
namespace Quatevia.Pmsi.Genrsa
{
    public class Fic
    {
        static public string bddGenrsa;
        static public string guideMiseANiveau, allUsers, user;

        /// <summary>
        /// Runs once, at the first use of Fic, so these paths copy Rep's folders as they are at
        /// that moment; a later Rep.RecalculeRepertoire call does not update them.
        /// </summary>
        static Fic()
        {
            bddGenrsa = Quatevia.Pmsi.Genrsa.Rep.Bd + "15.L3B";
            guideMiseANiveau = Quatevia.Pmsi.Genrsa.Rep.Doc + "/PREREQUIS_MISE_A_NIVEAU_DES_LOGICIELS_POUR_GENRSA.pdf";
            // The same file name is kept in two places: beside the program for all users, and in
            // the user's application-data folder.
            allUsers = Quatevia.Pmsi.Genrsa.Rep.Demarrage + "/LOGSANOS.xml";
            user = Quatevia.Pmsi.Genrsa.Rep.AppData + "/LOGSANOS.xml";
        }

        // Keys of the reports of the processing, read by EtapTrait.AfficheLog (the names the older window used).
        public const string fcrEdtProd = "FicLog";
        public const string fcrRapSej = "FicDiff";
        public const string fcrEdtChain = "FicanoLog";
        public const string fcrChainErr = "FicanoErr";
        public const string fcrMessIndicComp = "FicCompLog";
        public const string fcrMessIndicUM = "FicUMImportLog";
        public const string fcrSejourNonValSynth = "FicSejNonValSynth";
        public const string fcrSejourNonValDetail = "FicSejNonValDetail";
        public const string fcrNumeroRssDoublons = "FicDoublonsNoRSSDetail";
        public const string fcrCorrespRum = "FicCorrespRum";
        public const string fcrErreurCorrespRum = "FicErreurCorrespRum";
        public const string fcrErreurSIIPS = "FicErreurSIIPS";
        public const string fcrSejourNonAutorise = "FicSejourNonAutorise";

        /// <summary>The user manual (Configuration.Config.FicDoc).</summary>
        public static string ManuelUtilisateur(Configuration.Config config)
        {
            return config.FicDoc;
        }

        /// <summary>The partial withdrawals document (Configuration.Config.FicRadiationsPartielles).</summary>
        public static string FicRadiationPartielle(Configuration.Config config)
        {
            return config.FicRadiationsPartielles;
        }

        public class Extensions
        {
        }
    }
}
