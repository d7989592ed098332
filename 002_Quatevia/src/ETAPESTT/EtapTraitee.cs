/*
 * Reads file names and paths from the INI file named by config.FichierConfig. EcritGlobales copies
 * entries into the class's g_ fields, mostly from the GENERAL section, and NomFicTt joins three
 * FINESS entries into one path. Each method opens the INI file again on every call, so each call
 * sees the current values on disk.
 */
using System.Windows.Forms;

using ETAPESTT;


namespace ETAPESTT {
    /// <summary>
    /// Classe de mise en oeuvre du traitement de l'étape 2
    /// </summary>
    public partial class EtapTrait
    {
        /// <summary>
        /// Fixe les noms des fichiers
        /// </summary>
        private void EcritGlobales(string sIni)
        {
            Ini.IniFile ini = new Ini.IniFile(config.FichierConfig);

            // Each key is read into the field beside it; the key names do not always match the
            // field names, so a renamed key must be changed here by hand.
            g_FicLog = ini.IniReadValue("GENERAL", "LOG");
            g_FicDiff = ini.IniReadValue("GENERAL", "DIFF");
            g_FicRss = ini.IniReadValue("GENERAL", "RSS");
            g_FicAno = ini.IniReadValue("GENERAL", "ANO");
            g_FicLogAno = ini.IniReadValue("GENERAL", "ANOLOG");
            g_FicErrAno = ini.IniReadValue("GENERAL", "ANOERR");
            g_FicRSA = ini.IniReadValue("GENERAL", "RSA");
            g_FicCompLog = ini.IniReadValue("GENERAL", "FICCOMPLOG");
            g_FicUM = ini.IniReadValue("GENERAL", "UM");
            g_FicEnq = ini.IniReadValue("GENERAL", "ENQ");
            g_FicDmi = ini.IniReadValue("GENERAL", "DMI");
            g_FicMed = ini.IniReadValue("GENERAL", "MED");
            g_FicAtu = ini.IniReadValue("GENERAL", "ATU");
            g_FicPrestc = ini.IniReadValue("GENERAL", "PRESTC");
            g_FicPrestInterEtab = ini.IniReadValue("GENERAL", "PRESTINTERETAB");
            g_FicDiap = ini.IniReadValue("GENERAL", "DIAG");
            g_FicORP = ini.IniReadValue("GENERAL", "ORP");
            g_FicSejNonValSynth = ini.IniReadValue("GENERAL", "SEJNONVALSYNTH");
            g_FicSejNonValDetail = ini.IniReadValue("GENERAL", "RSANONVAL");
            g_FicDoublonsNoRssDetail = ini.IniReadValue("GENERAL", "DOUBLENORSS");
            g_FicSejNonAutor = ini.IniReadValue("GENERAL", "RSANONAUTOR");
            // This is the only entry taken from the SVGAUTOR section rather than GENERAL.
            g_SvgGenrsaDeLamda = ini.IniReadValue("SVGAUTOR", "SVGGENRSADELAMDA");
        }

        /// <summary>
        /// Retourne le nom du fichier RSA valides
        /// </summary>
        /// <returns></returns>
        public string NomFicTt()
        {
            Ini.IniFile ini = new Ini.IniFile(config.FichierConfig);

            string sRoot = ini.IniReadValue("FINESS", "Root");
            string sRoot1 = ini.IniReadValue("FINESS", "Root1");
            string sRoot2 = ini.IniReadValue("FINESS", "Root2");

            // Parts are joined in the order Root, Root2, Root1. For Root "A", Root1 "B" and Root2
            // "C" the result is "A\C\B". Separators are not trimmed, so a trailing backslash in
            // Root produces a doubled one.
            return sRoot + "\\" + sRoot2 + "\\" + sRoot1;
        }
    }
}
