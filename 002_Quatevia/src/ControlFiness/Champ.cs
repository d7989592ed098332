namespace ControlFiness
{
    /// <summary>
    /// Which number of a FINESS entry a checked number is compared with: the geographic
    /// (establishment) number, the legal-entity number (fi), or either (Finess).
    /// </summary>
    public enum Champ
    {
        FinessGeographique = 0,
        fi = 1,
        Finess = 2
    }
}
