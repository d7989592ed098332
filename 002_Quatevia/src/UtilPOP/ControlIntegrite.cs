using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UtilPOP
{
    /// <summary>
    /// Contrôle d'intégrité des fichiers : empreinte d'un fichier (celle des archives DEFIS,
    /// ExtractionDEFIS.CalculHashFile) et signature (version) d'une liste de fichiers.
    /// </summary>
    public class ControlIntegrite
    {
        /// <summary>Nom du fichier de signature DATIM, dans le répertoire de travail</summary>
        public static string sFicSIGDATIM = "sign.datim";

        /// <summary>Nom du fichier d'informations Lamda, dans le répertoire de sauvegarde de sortie</summary>
        public static string sFicLAMDAINFO = Quatevia.Pmsi.Genrsa.Cst.Appli.Lamda.FichierLamdaInfo;

        public ControlIntegrite()
        {
        }

        /// <summary>Empreinte du fichier (MD5 en base 32)</summary>
        public static string CalculHashFile(string path)
        {
            return new Quatevia.GENRSA.ExtractionDEFIS(null, null).CalculHashFile(path);
        }

        /// <summary>
        /// Signature d'une liste de fichiers, dans l'ordre donné : l'empreinte du fichier des
        /// empreintes de chacun, une par ligne (comme le contrôle des archives DEFIS). Un
        /// répertoire compte pour tous ses fichiers, triés par nom.
        /// </summary>
        public static string CalculVersion(string[] fichiers)
        {
            string ficEmpreintes = Path.GetTempFileName();
            try
            {
                using (StreamWriter sw = new StreamWriter(ficEmpreintes, false, Encoding.UTF8))
                {
                    foreach (string fichier in fichiers)
                    {
                        string[] contenu = new string[] { fichier };
                        if (Directory.Exists(fichier))
                        {
                            contenu = Directory.GetFiles(fichier, "*", SearchOption.AllDirectories);
                            Array.Sort(contenu, StringComparer.Ordinal);
                        }
                        foreach (string fic in contenu)
                            sw.WriteLine(CalculHashFile(fic));
                    }
                }
                return CalculHashFile(ficEmpreintes);
            }
            finally
            {
                File.Delete(ficEmpreintes);
            }
        }

        /// <summary>Vrai si l'empreinte du fichier est la signature attendue</summary>
        public static bool VerifieIntegrite(string fichier, string signature)
        {
            return CalculHashFile(fichier) == signature;
        }
    }
}
