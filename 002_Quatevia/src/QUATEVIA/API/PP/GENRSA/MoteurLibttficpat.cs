using System.Collections.Generic;

namespace QUATEVIA.API.PP.GENRSA
{
    /// <summary>
    /// Shared state of the FICHCOMP integration: the establishment's FINESS and the geographic
    /// FINESS whose records are accepted as the establishment's own.
    /// </summary>
    public class MoteurLibttficpat
    {
        public static string Finess;
        public static List<string> FinessGeo;

        /// <summary>Readies the state before an integration; a list already loaded is kept.</summary>
        public static void Initialiser()
        {
            if (FinessGeo == null)
                FinessGeo = new List<string>();
        }
    }
}
