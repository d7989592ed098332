namespace Quatevia.Pmsi.Genrsa
{
    public class Fic
    {
        static public string bddGenrsa;
        static public string guideMiseANiveau, allUsers, user;

        /// <summary>
        /// Paths are read from Rep once, on first use of Fic, so a later RecalculeRepertoire does
        /// not move bddGenrsa.
        /// </summary>
        static Fic()
        {
            bddGenrsa = Quatevia.Pmsi.Genrsa.Rep.Bd + "15.L3B";
            guideMiseANiveau = Quatevia.Pmsi.Genrsa.Rep.Doc + "/PREREQUIS_MISE_A_NIVEAU_DES_LOGICIELS_POUR_GENRSA.pdf";
            allUsers = Quatevia.Pmsi.Genrsa.Rep.Demarrage + "/LOGSANOS.xml";
            user = Quatevia.Pmsi.Genrsa.Rep.AppData + "/LOGSANOS.xml";
        }

        public class Extensions
        {
        }
    }
}
