namespace Quatevia.GENRSA
{
    /// <summary>Kind of the medicine and ATU files of the processing (the MED / ATU option of the main window).</summary>
    public enum typeUM
    {
        MED = 0,
        MEDATUMixtes = 1,
        MEDATUSepares = 2
    }
}
