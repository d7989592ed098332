namespace Quatevia.Pmsi.Genrsa
{
    public partial class Cst
    {
        /// <summary>
        /// Messages of the chaining steps.
        /// </summary>
        public class Mess
        {
            public const string sErrAppliFin = "Erreur lors de l'écriture du fichier de commandes du tri : ";
            public const string sErrMerHospPmsi = "Erreur lors de la fusion des fichiers ANO-HOSP et HOSP-PMSI : ";
            public const string sErrMerRSAAno = "Erreur lors du chaînage des RSA et des numéros anonymes : ";
            public const string sErrNormHosp = "Erreur lors de la normalisation du fichier HOSP-PMSI ";
        }

        /// <summary>
        /// Sub-folders of the chaining steps under their work path (none: the files sit in it).
        /// </summary>
        public class Nom
        {
            public const string sDirRsa = "";
            public const string sDirTmp = "";
        }

        /// <summary>
        /// Files that the grouping and FICHCOMP steps leave in the work folder.
        /// </summary>
        public class NomsFic
        {
            public const string m_ficETAT1 = "ETAT1.TXT", m_ficETAT2 = "ETAT2.TXT", m_ficETAT3 = "ETAT3.TXT", m_ficETAT4 = "ETAT4.TXT",
                m_ficETAT5 = "ETAT5.TXT", m_ficETAT6 = "ETAT6.TXT", m_ficETAT7 = "ETAT7.TXT", m_ficETAT8 = "ETAT8.TXT",
                m_ficETAT9 = "ETAT9.TXT", m_ficETAT10 = "ETAT10.TXT";
            public const string m_ficCS1 = "CS1.TXT", m_ficCS2 = "CS2.TXT", m_ficCS3 = "CS3.TXT", m_ficCS4 = "CS4.TXT",
                m_ficCS5 = "CS5.TXT", m_ficCS6 = "CS6.TXT";
            public const string m_ficENQ = "ENQ.TXT";
            public const string m_ficMED = "MED.TXT";
            public const string m_ficDMI = "DMI.TXT";
            public const string m_ficATU = "ATU.TXT";
            public const string m_ficPRESTC = "PRESTC.TXT";
            public const string m_ficDGF = "PIE.TXT";
            public const string m_ficDPI = "DIP.TXT";
            public const string m_ficORP = "ORP.TXT";
            public const string m_ficUM = "UM.TXT";
        }
    }
}
