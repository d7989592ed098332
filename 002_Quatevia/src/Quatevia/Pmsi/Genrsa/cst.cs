/*
 * Holds the constant and shared static values that the Genrsa processing reads: message texts,
 * configuration section and key names, file and folder names, fixed-width field offsets and
 * lengths, and step labels. Everything is nested under the partial class Cst, so callers reach a
 * value by a path such as Cst.Positions.Rss.noUM, and other parts of Cst may be declared
 * elsewhere. Most members are compile-time constants. The exceptions are the static fields in
 * Appli and the arrays, which hold one shared value per process and can be changed at run time. No
 * code here reads or writes files; the values only describe where and how to do so.
 */
using Etape1Cs;
using System.Data.SqlClient;

namespace Quatevia.Pmsi.Genrsa
{
    public partial class Cst
    {
        #region Constante

        #region Message
        public class Msg
        {
            #region Erreur
            public class Rss
            {
                /// <summary>
                /// The text ends with a space, so a file name can be appended directly to form the
                /// full message.
                /// </summary>
                public const string PbRecreationFichierTra = "Erreur dans la récréation du fichier TRA à partir du fichier ";
            }
            #endregion
        }
        #endregion

        #region Param

        public class Param
        {
            #region Rubrique
            /// <summary>
            /// These values are section names rather than keys; the same "Param" string also
            /// appears in Automatisation and ParamLamda.Rubrique, so they all refer to the same
            /// section text.
            /// </summary>
            public class Rubrique
            {
                public const string Param = "Param";
                public const string Svg = "Svg";
                public const string Tables = "Tables";
            }
            #endregion

            #region Automatisation
            public class Automatisation
            {
                public const string Param = "Param";
                public const string FicXml = "Ficxml";
            }
            #endregion

            #region Element
            /// <summary>
            /// Key names read under the sections above. RepTravail and RepSauvegarde have the same
            /// values as their ParamLamda.Element counterparts, so either constant finds the same
            /// key.
            /// </summary>
            public class Element
            {
                public const string Report = "Report";
                public const string SvgEffectuee = "SvgEffectuee";
                public const string TblLISTEUMRecree = "TblLISTEUMRecree";
                public const string TblLISTEUMRecreePourModeHosp = "TblLISTEUMRecreePourModeHosp";
                public const string RepTravail = "RepTravail";
                public const string RepSauvegarde = "RepSauvegarde";
            }
            #endregion

            // Paramètres des Lamda
            #region ParamLamda

            public class ParamLamda
            {
                #region Rubrique
                public class Rubrique
                {
                    public const string Param = "Param";
                }
                #endregion

                #region Element
                public class Element
                {
                    public const string AppliConcernee = "AppliConcernee";
                    public const string RepTravail = "RepTravail";
                    public const string RepSauvegarde = "RepSauvegarde";
                    public const string Periode = "Periode";
                    public const string Finess = "Finess";
                    public const string Annee = "Annee";

                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region FichierIni
        public class VariablesFichierIni
        {
            /// <summary>
            /// This is the key name used in the ini file, unlike Appli.nomFicFmtRss113, which is a
            /// file name.
            /// </summary>
            public const string FmtRss113 = "fmt_rss113";
        }
        #endregion
        #region Reponse
        public class Reponse
        {
            /// <summary>
            /// Yes and no are kept as the strings "1" and "0", not as booleans, so comparisons must
            /// be against these strings.
            /// </summary>
            public const string Oui = "1";
            public const string Non = "0";
            public const string JeSaisPas = "";   // ds PERSONNE_MORALE_RESP_REEDT_RSS seulement
        }
        #endregion

        #region Appli
        public class Appli
        {
            #region var
            public const string AnneeCampagne = "2016";
            /// <summary>
            /// Concatenated at compile time as "GENRSA" followed directly by AnneeCampagne with no
            /// separator, so changing AnneeCampagne also renames this working folder.
            /// </summary>
            public const string NomRepTravailGENRSA = "GENRSA" + Appli.AnneeCampagne;
            public const string nomFicIni = "wgenrsa.ini";
            public const string RepQUATEVIA = "QUATEVIA";
            public const string Nom = "Genrsa";  // 13/01/2016
            /// <summary>
            /// Nom is concatenated at compile time, which gives "\QUATEVIA\Genrsa". The leading
            /// backslash means this value is meant to be appended to a root path, not used alone.
            /// </summary>
            public const string chemin = @"\QUATEVIA\" + Nom;  // 13/01/2016
            public const string nomBdd = "genrsa.mdb";
            public const string nomFicFmtRss113 = "rss113.fmt";
            public const string nomFicImportUM = "fic_um.txt";
            public const string nomFicModuleRecap = "module_recap.xsl";
            public const string nomFicStyleGenrsa = "style_genrsa.css";  // 19/01/2016
            public const string guideMiseANiveau = "guide.pdf";
            public const string nomFicAllUsers = "allusers.par";
            public const string nomFicAllUsersTxt = "allusers.txt";  // 09/05/2017
            public const string nomFicUser = "user.par";

            #endregion
            #region var2
            /// <summary>
            /// These static fields are shared by the whole process and start as false until some
            /// code sets them.
            /// </summary>
            public static bool modeTriAlternatif; // 20/06/2017 Mode de tri de l'astérisque / anonyme : si true, tri fonction de (noRSS, asterisque/anonyme)
            public static bool modeSkipInterfaceUM; // 20/02/2018 Mode de non traitement de l'um suivant le param sur les num etab pour le mercredi saint
            public static bool modeSilencieux; // true : fermeture automatique de l'appli à la fin de la chaine  // 28/11/2017
            #endregion
            #region unzip
            /// <summary>
            /// Starts as null until assigned, so code that reads it before it is set gets null.
            /// </summary>
            public static string unzipfolder;
            #endregion
            #region Ref Finess
            public static string nomRefFiness;
            #endregion
            #region autre
            /// <summary>
            /// The array is zero-based, so month number m maps to Mois[m - 1]: month 1 gives
            /// Janvier and month 12 gives Décembre.
            /// </summary>
            public static string[] Mois = { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
            #endregion

            public class Lamda
            {
                #region paramExeLamda

                /// <summary>
                /// NomExeLAMDA and RepExeLAMDA both start with a backslash. Path.Combine would
                /// treat such a second argument as rooted and drop the first part, so plain
                /// concatenation (root + RepExeLAMDA + NomExeLAMDA) is what gives
                /// root\LAMDA\Lamda.exe.
                /// </summary>
                public const string NomExeLAMDA = @"\Lamda.exe";
                public const string NomLamdaIni = "Lamda.ini";
                public const string NomLamdaInfo = "lamda.info";
                public const string GroupeGenrsaLamda = "Repertoires";
                public const string RepExeLAMDA = @"\LAMDA";
                /// <summary>
                /// Has the same value as RepExeLAMDA, so the executable and the working data
                /// resolve to the same subfolder of whatever root each is appended to.
                /// </summary>
                public const string RepTravailLamda = @"\LAMDA";

                #endregion

                #region fic
                public const string FichierSignatureRSAAfterVer = "rsa-after-ver";
                public const string FichierLamdaInfo = "lamda.info";
                public const string FichierPEC = ".lamda-pec";
                #endregion

                /// <summary>
                /// Archives Lamda d'un établissement, d'une année et d'une période :
                /// FINESS.ANNEE.PERIODE.ddMMyyyyHHmmss[suffixe].zip
                /// </summary>
                public const string CSTE_PREFIX_FIC_EXPORT = "{0}.{1}.{2}.*.zip";
                /// <summary>
                /// Unlike the entries of extensionsZipLAMDAExport, this value has no dot and no
                /// wildcard, so it suits extension comparisons rather than file search patterns.
                /// </summary>
                public const string extensionZipLAMDAExport = "zip";

                /// <summary>
                /// Each of the twelve entries is a wildcard pattern shaped for file search calls
                /// such as Directory.GetFiles. The array is static and not readonly, so its content
                /// is shared and can be replaced at run time.
                /// </summary>
                public static string[] extensionsZipLAMDAExport = { "*export.zip", "*.rsa", "*.rss", "*.logrss", "*.logrsa", "*.ano", "*.man", "*.ano-ver", "*.lamda-error", "*.lamda-info", "*.lamda-warning", "*.lamda-stats" };
            }

        }
        #endregion

        #region Positions : la position commence par 0
        /// <summary>
        /// Offsets are zero-based, so a field is read as Substring(position, length). For example,
        /// pairing Rss.noUM (86) with Tailles.noUM (4) reads characters 86 to 89.
        /// </summary>
        public class Positions
        {
            #region Rss
            public class Rss
            {
                /// <summary>
                /// Paired with Tailles.noAdminSej (20), this field covers characters 47 to 66 of an
                /// RSS line.
                /// </summary>
                public const int noAdminSej = 47;
                public const int noUM = 86;
                public const int dateNaiss = 77;
                public const int sexe = 85;
                public const int noRss = 27;
            }
            #endregion

            #region AnoHosp
            public class AnoHosp
            {
                public const int noAdminSej = 40;
                /// <summary>
                /// Paired with Tailles.noAdminSejMere (20), this field covers characters 158 to
                /// 177, which puts it well past the child's own noAdminSej field at 40.
                /// </summary>
                public const int noAdminSejMere = 158;
                public const int noAnonyme = 23;
            }
            #endregion

            #region HospPmsi
            public class HospPmsi
            {
                /// <summary>
                /// With noRSS at 0 and noAdminSej at 20, both 20 characters long, the two fields
                /// fill a 40-character HospPmsi line exactly, which matches Tailles.LigneHospPmsi.
                /// </summary>
                public const int noAdminSej = 20;
                public const int noRSS = 0;
            }
            #endregion

            #region AnoPmsi
            public class AnoPmsi
            {
                public const int noRSS = 25;
            }
            #endregion

            #region AnoGenrsa
            public class Ano
            {
                /// <summary>
                /// Paired with Tailles.noAnonyme (17), this field covers characters 30 to 46.
                /// Paired with Tailles.numseqPMSI (10), numseqPMSI covers characters 52 to 61.
                /// </summary>
                public const int noAnonyme = 30;
                public const int numseqPMSI = 52;
                public const int noAnoMereEnfant = 173;
            }
            #endregion
        }
        #endregion

        #region Longueurs Enregistrement global du fichier rss
        /// <summary>
        /// The lengths are matched to the Positions offsets by name only. Nothing links the two
        /// classes, so a length change here must be checked against every offset that follows the
        /// changed field.
        /// </summary>
        public class Tailles
        {
            public const int noAdminSej = 20;
            public const int noAdminSejMere = 20;
            public const int noAnoMereEnfant = 32;
            public const int noUM = 4;
            public const int sexe = 1;
            public const int dateNaiss = 8;
            public const int noRss = 20;
            /// <summary>
            /// The length of one record in the UM import file, rather than the length of a single
            /// field.
            /// </summary>
            public const int lgEnregFicImportUM = 28;
            public const int LigneHospPmsi = 40;
            public const int noAnonyme = 17;
            public const int numseqPMSI = 10;
        }
        #endregion

        #region FichiersTest
        public class FichiersTest
        {
            public const string repBase = @"D:\1. Tests\Genrsa\2016\M11 2016\CH Exemple\Petit test\";
            /// <summary>
            /// repBase ends with a backslash, so each path is formed by simple concatenation at
            /// compile time.
            /// </summary>
            public const string RSS = repBase + "rss.txt";
            public const string UmImport = repBase + "ium.2016.10.txt";
            public const string AnoHosp = repBase + "anohosp.txt";
            public const string HospPmsi = "";
            public const string Medicaments = "";
            public const string Atus = "";
            public const string Dmi = repBase + "dmi.txt";
            public const string PrestComp = "";
            public const string PrestInterEtab = "";
            public const string Diap = "";
            public const string Orp = "";
            public const string RepSiips = "";
            public const string FicCorresp = "";
        }
        #endregion

        #region info sur le zip de DEFIS
        public class DEFISConf
        {
            public const int nbParamNom = 5;  // pour le décodage du nom de fichiers
            #region message
            /// <summary>
            /// {0} is a placeholder, so this message must go through string.Format with the file
            /// name before it is shown. The other messages have no placeholder.
            /// </summary>
            public const string msgNomFichierIncorrect = "Le fichier {0} a un nom incorrect dans le fichier zip de DEFIS";
            public const string msgManqueRSSouANOHOSPouIUMouVer = "Le fichier zip de DEFIS ne contient pas de fichier de séjours (RSS), de fichier ANOHOSP,de fichier d'unités médicales ou de fichier ver";
            public const string msgAnneeTransmInconstante = "Le fichier zip de DEFIS contient des noms de fichiers dont l'année est inconstante";
            public const string msgMoisTransmInconstant = "Le fichier zip de DEFIS contient des noms de fichiers dont le mois est inconstant";
            public const string msgNumFINESSInconstant = "Le fichier zip de DEFIS contient des noms de fichiers dont le numéro FINESS est inconstant";
            public const string msgSignatureDeFichiersIncorrecte = "La signature des fichiers contenus dans le zip est incorrecte.";
            #endregion
        }
        #endregion

        #region Etapes Genrsa
        /// <summary>
        /// The values are display labels. Their order in this class does not control the order in
        /// which the steps run.
        /// </summary>
        public class EtapesGenrsa
        {
            public const string anonymisationRSA = "Anonymisation du fichier RSA";
            public const string gestionFicTra = "Gestion du fichier TRA";
            public const string gestionFicLegEtSta = "Gestion des fichiers LEG et STA";
            public const string chainageEtape1 = "Etape 1 du chaînage";
            public const string chainageMereEnfant = "Chaînage mère enfant";
            public const string creationTableInfoRss = "Création de la table InfoRSS";
            public const string chainageEtape2 = "Etape 2 du chaînage";
            public const string creationTableInfoRsa = "Création de la table InfoRSA";
            public const string traitementFichComp = "Traitement des fichiers FICHCOMP";
            //17/03/2016 ajout prise en compte des radiations partielles
            public const string traitementRadiationsPartielles = "Traitement des radiations partielles FICHCOMP";
            /// <summary>
            /// Paired with traitementRadiationsPartielles, this gives the label for the case where
            /// that step is not run.
            /// </summary>
            public const string traitementRadiationsPartiellesNonActive = "Traitement des radiations partielles FICHCOMP non activé";
            public const string traitementFicLegExport = "Traitement du fichier LEG d'export";
            public const string gestionLogFichComp = "Gestion des fichiers log FICHCOMP";
            public const string ctlSejNonVal = "Contrôle des séjours non valorisés";
            public const string calcNoAno = "Calcul du nombre de n° ANO";
            public const string finalisation = "Finalisation du traitement";
        }
        #endregion

        #region Etapes spécifiques de la partie FichComp
        public class EtapesFichComp
        {
            /// <summary>
            /// The values are labels for the sub-steps of the FICHCOMP part. Like EtapesGenrsa,
            /// they set no order of execution.
            /// </summary>
            public const string CreerRSSAdmin = "Création fichier RSS Admin";
            public const string ttDmi = "Traitement des DMI";
            public const string ttMed = "Traitement MED";
            public const string ttMedAtu = "Traitement MED ATU";
            public const string ttMedThrombo = "Traitement MED THROMBO";
            public const string ttPo = "Traitement PO";
            public const string ttPie = "Traitement PIE";
            public const string ttDip = "Traitement DIP";
            public const string ttOrp = "Traitement ORP";
        }
        #endregion
        #endregion
    }
}
