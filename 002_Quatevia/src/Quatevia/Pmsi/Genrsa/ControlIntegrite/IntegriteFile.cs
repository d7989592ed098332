using System.Collections;

namespace Quatevia.Pmsi.Genrsa.ControlIntegrite
{
    /// <summary>
    /// Chaining step 2: builds the anonymous RSA file from the modified RSA file and the
    /// ANO-PMSI file (etape2.dll).
    /// </summary>
    public static class IntegriteFile
    {
        public static bool Creation(string repTravail, string ficRsa, string ficAno, string dataConnexion,
            Hashtable couplesNumAdmMere, Hashtable couplesNumAno)
        {
            return AppelDllExternes.lance_etape2(repTravail, ficRsa, ficAno, dataConnexion, couplesNumAdmMere, couplesNumAno);
        }
    }
}
