namespace QUATEVIA.API.PP.UTILS.IMPORT
{
    /// <summary>
    /// Queries that prepare the UM table for an import: the columns the checks add to it.
    /// </summary>
    public static class XXXXRequetesSql
    {
        /// <summary>Geographic FINESS number of the unit.</summary>
        public const string Alter_UM_NumFinessGeo = "ALTER TABLE UM ADD COLUMN NumFinessGeo TEXT(9)";

        /// <summary>Flag of the rows found twice ('1') by the checks.</summary>
        public const string Alter_UM = "ALTER TABLE UM ADD COLUMN Doublon TEXT(1)";
    }
}
