using QUATEVIA.API.PP.UTILS.BD;

namespace QUATEVIA.API.PP.UTILS.IMPORT
{
    /// <summary>Passage à la base des requêtes de l'import des UM.</summary>
    public static class RetBDD
    {
        /// <summary>
        /// Exécute la requête ; un échec n'arrête pas l'import (une colonne déjà ajoutée par un import précédent,
        /// par exemple).
        /// </summary>
        public static void recRequetePS(AccesBD bdd, string requete)
        {
            bdd.doREQ_ACT(requete);
        }
    }
}
