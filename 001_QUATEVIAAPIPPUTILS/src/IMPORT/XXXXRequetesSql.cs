namespace QUATEVIA.API.PP.UTILS.IMPORT
{
    /// <summary>Requêtes de l'import des UM : les colonnes ajoutées à la table UM avant d'y copier la table importée.</summary>
    public static class XXXXRequetesSql
    {
        /// <summary>Ajoute à UM le numéro FINESS géographique.</summary>
        public const string Alter_UM_NumFinessGeo = "ALTER TABLE UM ADD COLUMN NumFinessGeo TEXT(9)";
        /// <summary>Ajoute à UM l'indicateur de doublon ('0' ou '1').</summary>
        public const string Alter_UM = "ALTER TABLE UM ADD COLUMN Doublon TEXT(1)";
    }
}
