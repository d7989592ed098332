namespace Ini
{
    /// <summary>
    /// The ini file under the name most callers use: the program's Quatevia.Pmsi.Ini.IniFile.
    /// </summary>
    public class IniFile : Quatevia.Pmsi.Ini.IniFile
    {
        public IniFile(string path) : base(path)
        {
        }
    }
}
