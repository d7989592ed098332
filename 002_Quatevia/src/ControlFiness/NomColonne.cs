namespace ControlFiness
{
    /// <summary>
    /// Column of the FINESS reference file a search is made on: the geographic number (nogeo,
    /// cFINESS_GEO) or the legal-entity number (FinessJuridique, NoFinessEj, and the main
    /// establishment whose entities are listed: etablissement_principal).
    /// </summary>
    public enum NomColonne
    {
        nogeo = 0,
        cFINESS_GEO = 1,
        FinessJuridique = 2,
        etablissement_principal = 3,
        NoFinessEj = 4
    }
}
