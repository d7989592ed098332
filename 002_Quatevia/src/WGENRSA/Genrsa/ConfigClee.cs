namespace WGENRSA.Genrsa
{
    /// <summary>
    /// Keys of the application's settings and folders (Configuration.Config.dicAppli, dicDirAppli).
    /// </summary>
    public enum ConfigClee
    {
        RepData = 0,
        ActiverContextDc = 1
    }
}
