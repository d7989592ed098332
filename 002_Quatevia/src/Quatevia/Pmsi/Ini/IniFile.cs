namespace Quatevia.Pmsi.Ini
{
    /// <summary>
    /// The names under which the callers of Ini.IniFile read and write values (all go through
    /// Lit and Ecrit).
    /// </summary>
    public partial class IniFile
    {
        public string path { get { return cheminFichierIni; } }

        public string IniReadValue(string section, string key) { return Lit(section, key); }
        public string Read(string section, string key) { return Lit(section, key); }
        public string ReadString(string section, string key) { return Lit(section, key); }

        public void IniWriteValue(string section, string key, string value) { Ecrit(section, key, value); }
        public void Write(string section, string key, string value) { Ecrit(section, key, value); }
        public void WriteString(string section, string key, string value) { Ecrit(section, key, value); }
        public void WriteValue(string section, string key, string value) { Ecrit(section, key, value); }
    }
}
