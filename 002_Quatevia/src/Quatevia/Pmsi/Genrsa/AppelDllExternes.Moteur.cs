using System.Collections;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Entry points of the external libraries under the names and argument lists the engine uses
    /// (AppelDllExternes.cs holds the native declarations).
    /// </summary>
    public partial class AppelDllExternes
    {
        /// <summary>
        /// Grouping call of the engine: the RSS file, the RSA file, the error, trace and UM files,
        /// the tables folder and the version go to genrsa.dll; zero means success.
        /// </summary>
        public static bool LanceGenrsa(string ficEntree, string ficSortie, string ficSup1, string ficSup2, int chainage,
            string ficLog, string ficDiff, string dirTab, string ficUM, int statut, string verGenrsa, string ficTra,
            string ficVersionMoisIn, string ficStatut, string ficVerif)
        {
            return goGenrsa(ficEntree, ficSortie, chainage, ficDiff, ficLog, dirTab, ficUM, statut, verGenrsa, ficTra);
        }

        public static bool goGenrsa(string ficEntree, string ficSortie, string ficSup1, string ficSup2, int chainage,
            string ficLog, string ficDiff, string dirTab, string ficUM, int statut, string verGenrsa, string ficTra,
            string ficVersionMoisIn, string ficStatut, string ficVerif)
        {
            return LanceGenrsa(ficEntree, ficSortie, ficSup1, ficSup2, chainage, ficLog, ficDiff, dirTab, ficUM, statut,
                verGenrsa, ficTra, ficVersionMoisIn, ficStatut, ficVerif);
        }

        /// <summary>
        /// Chaining step 2 with the connection and the admission-number pairs of the engine; the
        /// library itself takes the folder, the modified RSA file and the ANO-PMSI file.
        /// </summary>
        public static bool lance_etape2(string drep, string frsamod, string fanopmsi, string connexion,
            Hashtable couplesNumAdmMere, Hashtable couplesNumAno)
        {
            return lance_etape2(drep, frsamod, fanopmsi);
        }

        /// <summary>
        /// Cuts a fixed-width file into a CSV file through any2csv.dll.
        /// </summary>
        public static int Decoupe_Any2Csv(string ficEntree, string ficSortie, string repSortie, string ficFormat)
        {
            return new any2cvs.AnyToCvs().lance_any2cvs(ficEntree, ficSortie, repSortie, ficFormat);
        }
    }
}
