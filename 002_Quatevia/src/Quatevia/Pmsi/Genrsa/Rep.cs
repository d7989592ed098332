using System;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Genrsa
{

    /// <summary>
    /// Folder paths shared by the whole program; the RecalculeRepertoire overloads overwrite them,
    /// so callers should read them after the work folder is chosen.
    /// </summary>
    public class Rep
    {
        /// <summary>Séparateur des chemins de l'application</summary>
        public const string RepSep = @"\";
        /// <summary>Fins des noms des zips de sauvegarde de l'entrée et de la sortie d'un traitement</summary>
        public const string RepSvgIn = "_Entree.zip", RepSvg = "_Sortie.zip";
        /// <summary>Extension des fichiers laissés hors de la signature DATIM</summary>
        public const string XtZVI = ".zvi";
        /// <summary>Répertoire temporaire du calcul de signature, dans le répertoire de travail</summary>
        public const string DirZipTemp = "ZipTemp";

        static public string Demarrage, RepTravail, RepSauvegarde, AppData, QUATEVIA, ATIHGENRSA, Sys, Fmt, Ref, Doc, SvgAncienneVersion, BdAncienneVersion, Genrsa, Svg, SvgLamda, SvgGenrsaDeLamda, Bd, Export, Wks, WksTemp;
      
        static Rep()
        {
            Demarrage = Application.StartupPath + @"\";
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // RepTravail is still unset here and concatenation treats null as empty, so these
            // derived paths hold only until a RecalculeRepertoire overload runs.
            QUATEVIA = RepTravail + @"\";
            ATIHGENRSA = RepTravail + @"\GENRSA";
            Sys = Application.StartupPath + @"\Quatevia\SYS";
            Fmt = Sys + @"\Fmt";
            Ref = Sys + @"\Ref";
            Doc = Demarrage + @"\Quatevia\Doc";
            SvgAncienneVersion = Demarrage + @"\Svg";
            BdAncienneVersion = Application.StartupPath + @"\Params\Bd\";
            Genrsa = RepTravail + @"\";
            Svg = Genrsa + @"\Svg";
            SvgLamda = string.Empty;
            SvgGenrsaDeLamda = string.Empty;
            Bd = Genrsa + @"Bd\";
            Export = Genrsa + @"Export\";
            Wks = Genrsa + @"Wks\";
            WksTemp = Genrsa + Wks + @"temp\";
        }

        /// <summary>
        /// Puts the work area under the user's application data. With AppData "C:\Data", Genrsa
        /// becomes "C:\Data\GENRSA\" and Bd becomes "C:\Data\GENRSA\Bd\".
        /// </summary>
        public static void RecalculeRepertoire()
        {
            RepTravail = AppData;

            QUATEVIA = RepTravail + @"\";
            ATIHGENRSA = QUATEVIA + @"GENRSA";
            Genrsa = ATIHGENRSA + @"\";
            Svg = ATIHGENRSA + @"\Svg";
            SvgLamda = Svg + @"\lamda";
            SvgGenrsaDeLamda = Svg + @"\15";
            Bd = Genrsa + @"Bd\";
            Export = Genrsa + @"Export\";
            Wks = Genrsa + @"Wks\";
            WksTemp = Wks + @"temp\";
        }

        /// <summary>
        /// Uses the given folder directly as the work area and keeps the backups inside it.
        /// QUATEVIA and ATIHGENRSA keep their earlier values.
        /// </summary>
        public static void RecalculeRepertoire(string monRepTravail)
        {
            RepTravail = monRepTravail;

            Genrsa = RepTravail + @"\";
            Svg = Genrsa + @"\Svg";
            SvgLamda = Svg + @"\lamda";
            SvgGenrsaDeLamda = Svg + @"\15";
            Bd = Genrsa + @"Bd\";
            Export = Genrsa + @"Export\";
            Wks = Genrsa + @"Wks\";
            WksTemp = Wks + @"temp\";
        }

        /// <summary>
        /// Backups live in their own folder, apart from the work area.
        /// </summary>
        public static void RecalculeRepertoire(string monRepTravail, string monRepSauvegarde)
        {
            RepTravail = monRepTravail;
            RepSauvegarde = monRepSauvegarde;

            Genrsa = RepTravail + @"\";
            Svg = RepSauvegarde + @"\";
            SvgLamda = Svg + @"\lamda";
            SvgGenrsaDeLamda = Svg + @"\15";
            Bd = Genrsa + @"Bd\";
            Export = Genrsa + @"Export\";
            Wks = Genrsa + @"Wks\";
            WksTemp = Wks + @"temp\";
        }
    }
}
