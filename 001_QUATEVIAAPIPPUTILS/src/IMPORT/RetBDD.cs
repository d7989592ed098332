using QUATEVIA.API.PP.UTILS.BD;

namespace QUATEVIA.API.PP.UTILS.IMPORT
{
    /// <summary>
    /// Runs the action queries of the imports on a database.
    /// </summary>
    public static class RetBDD
    {
        /// <summary>Runs the action query; an error reaches the caller.</summary>
        public static void recRequetePS(AccesBD bdd, string requete)
        {
            bdd.ExecuteNonQuery(requete);
        }
    }
}
