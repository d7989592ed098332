using System.Collections;
using System.IO;

using exportation;
using sauvegarde;
using Configuration;

namespace ETAPESTT
{
    public partial class EtapTrait
    {
        /// <summary>
        /// Constructed objects start with every path and identifier set to an empty string, so
        /// callers can compare against string.Empty instead of checking for null.
        /// </summary>
        string sLog, sErr;

        // Fichier de traitement (le source quoi)
        string ficTra;

        string sVerEtap1;
        string sVerEtap2;

        //les infos pour générer le contrôle doc de comparaison des ano :
        /// <summary>
        /// RSS sans ano & au format SRSS-PMSI
        /// </summary>
        public string g_FicRss;

        public string g_FicLog; //log DM01
        public string g_FicLeg; //fichier contenant l'ensemble des journaux légaux (LG + LH + DM)
        public string g_FicSta; //fichier statistique des erreur (LH - LH2)
        public string g_FicAno; //pour version court

        ///Pour la consultation s'il s'ajout ou retrait des numéros de chambre et de lit
        public string g_FicHosp;
        ///RSA avant anonymisation traité par DM01 a comparer au fichier sans n° aletoire pour connaitre les hopsitalisé hors durée
        public string g_FicRSA;

        //les ficher anonymé erreur + log generé par l'anonymiseur
        public string g_FicDiff;
        public string g_FicLogAno;
        public string g_FicErrAno;

        // retiensl'année pour les erreur de RSA hors d'année de référence , et l'etablissement
        public string g_Ano;
        public string g_Hosp;

        /// <summary>
        /// Lines in this file must begin with LO90000, because the legal window reads them.
        /// </summary>
        public string g_FicCompLog; //fichier contenant les messages d'erreur. lus par la fenetre legale attention : la ligne doit commencer par LO90000

        // Le fichier des erreurs de l'UM qui est en dur dans les messages d'erreurs
        public string g_FicUM;

        private string _ficUMdllGenrsa;

        public string g_FicMed;
        public string g_FicAtu;
        public string g_FicPrestc;
        public string g_FicPrestInterEtab;
        public string g_FicDiap;
        public string g_FichsupDmi;
        public string g_FichsupMed;

        public string g_FicORP;  // Dmi et Med non rapprochè à un RSA
        public string g_FicSejNonValSynth;  // séjours non valide fichier synthétique
        public string g_FicSejNonValDetail;  // séjours non valide fichier détaillé
        public string g_FicDoublonsNoRssDetail; //séjours doublons NoRSS
        public string g_FicSejNonAutor; //séjours non autorisé

        public string g_SvgGenrsaDeLamda;

        // Indicateur de blocage du traitement 
        public bool TraitementBloque;

        // Indicateur doublons
        public static bool bDoublonsNoRSS;

        private bool bIndicateur;
        private string sFicTravail1;
        private string sFicTravail2;
        private string sFicTravail3;
        private string sFicTravail4;
        private string sFicTravail5;
        private string sFicTravail6;
        private string sFicTravail7;
        private string sFicTravail8;
        private string sFicTravail9;
        private string sFicTravail10;
        private string sFicTravail11;
        private string sFicTravail12;

        public EtapTrait()
        {
            ficTra = string.Empty;

            g_FicRss = string.Empty;
            g_FicLog = string.Empty;
            g_FicLeg = string.Empty;
            g_FicSta = string.Empty;
            g_FicDiff = string.Empty;
            g_FicAno = string.Empty;
            g_FicLogAno = string.Empty;
            g_FicErrAno = string.Empty;
            g_Ano = string.Empty;
            g_Hosp = string.Empty;
            g_FicHosp = string.Empty;
            g_FicRSA = string.Empty;
            g_FicCompLog = string.Empty;
            g_FicUM = string.Empty;
            g_FicEnq = string.Empty;
            g_FicDmi = string.Empty;
            g_FicMed = string.Empty;
            g_FicAtu = string.Empty;
            g_FicPrestc = string.Empty;
            g_FicPrestInterEtab = string.Empty;
            g_FicDiap = string.Empty;
            g_FichsupDmi = string.Empty;
            g_FichsupMed = string.Empty;
            g_FicORP = string.Empty;
            g_FicSejNonValSynth = string.Empty;
            g_FicSejNonValDetail = string.Empty;
            g_FicDoublonsNoRssDetail = string.Empty;
            g_FicSejNonAutor = string.Empty;
            g_SvgGenrsaDeLamda = string.Empty;

            // The export and save helpers are created here, so they exist before any setter or
            // step uses them.
            OExpCurr = new Exportation();
            OSvCurr = new Sauvegarde();

            /////////////////////////
            // Fichiers en entrée  //
            /////////////////////////

            // Le fichier des rss d'entrée
            Finess = string.Empty;
            Annee = string.Empty;
            Periode = string.Empty;
            SgnAPP = string.Empty;
            SgnCNAM = string.Empty;
            sSgnDATIM = string.Empty;
            sSgnRepInEtOut = string.Empty;
            FichierExp = string.Empty;

            FicRssEnt = string.Empty;
            FicRssRetraite = string.Empty;

            // Le fichier des ums
            FicUmEnt = string.Empty;

            // Both version strings are built once, at construction.
            sVerEtap1 = ChaineChiffree(8362);
            sVerEtap2 = ChaineChiffree(8372);
            FicAnoEnt = string.Empty;

            //Nom de fichier HPP en entrée
            FicHppEnt = string.Empty;

            //Nom de fichier DMI_SSR en entrée
            FicDmiEnt = string.Empty;

            //Nom de fichier ENQ_SSR en entrée
            FicEnqEnt = string.Empty;

            //Nom de fichier MED en entrée
            FicMedEnt = string.Empty;
            FicMedTransf = string.Empty;

            //Nom de fichier ATU en entrée
            FicAtuEnt = string.Empty;

            //Nom de fichier PRESTC en entrée
            FicPrestcEnt = string.Empty;
            FicPrestInterEtabEnt = string.Empty;

            FicDialysesPeritoEnt = string.Empty;

            //Nom de fichier FicORP en entrée
            FicORPEnt = string.Empty;

            FicPrelRtt = string.Empty;
            _ficUMdllGenrsa = string.Empty;
            RepSiipsEnt = string.Empty;
            FicCorrespEnqPMSIEnt = string.Empty;
            // Starts at zero; the count is only changed through nbNumerosAnonymes.
            _nbNumerosAnonymes = 0;
        }
        /// ###########################################
        /// ATTRIBUTS
        /// ###########################################

        //traitement en cours
        /// <summary>
        /// configuration du traitement en cours
        /// </summary>
        Config CnfCur;
        /// <summary>
        /// The copying setters read config.REP_EXPORT_RSS, so config must be assigned before any of
        /// them gets a value.
        /// </summary>
        public Configuration.Config config
        {
            get { return CnfCur; }
            set { CnfCur = value; }
        }

        /// <summary>
        /// UM
        /// </summary>
        TraitUM TraitCur;
        public TraitUM OTraitCur
        {
            get { return TraitCur; }
            set { TraitCur = value; }
        }

        /// <summary>
        /// No FINES
        /// </summary>
        string Finess;
        private string noFINESS
        {
            get { return Finess; }
            set { Finess = value; }
        }

        string Annee;
        private string sANNEE
        {
            get { return Annee; }
            set { Annee = value; }
        }

        string Periode;
        private string sPERIODE
        {
            get { return Periode; }
            set { Periode = value; }
        }

        string SgnAPP;
        private string sSgnAPP
        {
            get { return SgnAPP; }
            set { SgnAPP = value; }
        }

        string SgnCNAM;
        private string sSgnCNAM
        {
            get { return SgnCNAM; }
            set { SgnCNAM = value; }
        }

        private string sSgnDATIM;
        private string sSgnRepInEtOut;

        /// <summary>
        /// Exportation : sous classe gérant les exportations suite aux étapes
        /// </summary>
        Exportation OExpCurr;

        /// <summary>
        /// sauvegarde : sous classe gérant les sauvegardes à chaque etape
        /// </summary>
        Sauvegarde OSvCurr;


        private string FichierExp;

        /// <summary>
        /// Nom de fichier pour le moment. Evoluera surement
        /// </summary>
        private string FicRssEnt;
        public string sFicRssEnt
        {
            get { return FicRssEnt; }
            set
            {
                FileInfo OInfo;
                // Only an existing file is copied; a missing path leaves the stored value
                // unchanged, with no error, so the getter keeps returning the previous copy.
                if (File.Exists(value))
                {
                    OInfo = new FileInfo(value);
                    // The copy overwrites any file with the same name already in the export
                    // folder, so re-running a step replaces the earlier copy.
                    File.Copy(OInfo.FullName, config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name, true);
                    // The stored path points to the copy in the export folder, not to the file the
                    // caller supplied, so later steps read the copy.
                    FicRssEnt = config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name;
                }
            }
        }

        private string FicRssRetraite;
        public string sFicRssRetraite
        {
            get { return FicRssRetraite; }
            set
            {
                FileInfo OInfo;
                if (File.Exists(value))
                {
                    OInfo = new FileInfo(value);
                    // Same copy rule as the stay-summary input: overwrite in the export folder,
                    // and keep the copied path only when the source exists.
                    File.Copy(OInfo.FullName, config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name, true);
                    FicRssRetraite = config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name;
                }
            }
        }

        public string FicUMdllGenrsa
        {
            set
            {
                FileInfo OInfo;
                if (File.Exists(value))
                {
                    OInfo = new FileInfo(value);
                    // The setter stores its copy in FicUmEnt and in _ficUMdllGenrsa, which the
                    // getter reads, so reading back gives the copied path.
                    File.Copy(OInfo.FullName, config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name, true);
                    FicUmEnt = config.REP_EXPORT_RSS + ChaineChiffree(4946) + OInfo.Name;
                    _ficUMdllGenrsa = FicUmEnt;
                }
            }
            get { return _ficUMdllGenrsa; }
        }

        public string g_FicEnq;

        private string FicUmEnt;

        public string g_FicDmi;
        private string FicPrelRtt;


        // ************Variables Etape 2
        private string FicAnoEnt;
        private string sFicAnoEnt
        {
            set
            {
                // An empty value clears the stored path without touching any file; any other
                // missing path throws FileNotFoundException.
                if (value == string.Empty)
                    FicAnoEnt = string.Empty;
                else if (File.Exists(value))
                {
                    // The destination is the current FicAnoEnt, so that field must already hold a
                    // target path before a non-empty value is set; the stored path itself is not
                    // changed here.
                    File.Copy(value, FicAnoEnt, true);
                }
                else
                    throw new System.IO.FileNotFoundException(ChaineChiffree(8382) + TexteErreur());
            }
            get { return FicAnoEnt; }
        }

        //Gestion HPP
        private string FicHppEnt;
        private string sFicHppEnt
        {
            set
            {
                // tous les fichiers en entrée de chaine sont copiés
                // ce comportement est  nécessaire car certain service se base sur le contenu du fichier de config
                if (File.Exists(value) && Path.GetDirectoryName(value) != string.Empty)
                    File.Copy(value, FicHppEnt, true);
            }
            // The getter returns the path only while the file exists on disk, so callers get an
            // empty string, never a stale path, once the copy is removed.
            get { if (File.Exists(FicHppEnt)) return FicHppEnt; else return string.Empty; }

        }
        //Gestion HPP

        //Gestion DMI
        private string FicDmiEnt;
        private string sFicDmiEnt
        {
            set
            {
                // Same rule as the HPP input: a rooted path to an existing file is copied over the
                // current FicDmiEnt, and anything else is ignored.
                if (File.Exists(value) && Path.GetDirectoryName(value) != string.Empty)
                    File.Copy(value, FicDmiEnt, true);
            }
            // Empty when the copied file is absent, so an unset or deleted input reads as no
            // input.
            get { if (File.Exists(FicDmiEnt)) return FicDmiEnt; else return string.Empty; }

        }
        //Gestion DMI

        //Gestion ENQ
        private string FicEnqEnt;
        private string sFicEnqEnt
        {
            set
            {
                // Same rule as the HPP input, with FicEnqEnt as the destination, which must
                // already be set.
                if (File.Exists(value) && Path.GetDirectoryName(value) != string.Empty)
                    File.Copy(value, FicEnqEnt, true);
            }
            get { if (File.Exists(FicEnqEnt)) return FicEnqEnt; else return string.Empty; }

        }
        //Gestion ENQ

        //Gestion MED
        private string FicMedEnt;
        private string FicMedTransf;
        private string sFicMedEnt
        {
            set
            {
                // Only FicMedEnt is written here; FicMedTransf is independent of this setter.
                if (File.Exists(value) && Path.GetDirectoryName(value) != string.Empty)
                    File.Copy(value, FicMedEnt, true);
            }
            get { if (File.Exists(FicMedEnt)) return FicMedEnt; else return string.Empty; }

        }
        //Gestion MED

        //Gestion ATU
        private string FicAtuEnt;
        private string sFicAtuEnt
        {
            set
            {
                // Same rule as the HPP input, with FicAtuEnt as the destination, which must
                // already be set.
                if (File.Exists(value) && Path.GetDirectoryName(value) != string.Empty)
                    File.Copy(value, FicAtuEnt, true);
            }
            get { if (File.Exists(FicAtuEnt)) return FicAtuEnt; else return string.Empty; }

        }
        //Gestion ATU

        //Gestion PRESTC
        private string FicPrestcEnt;

        //Fichier des prestations externes inter-établissement
        private string FicPrestInterEtabEnt;
        //fin gestion PRESTc

        //Fichier de diapo et dialyses péritonéales
        private string FicDialysesPeritoEnt;

        // Ids : "correspondance des id patients des fichiers CORRESP_IDENT (EnqPMSI)
        private string FicCorrespEnqPMSIEnt;

        //Gestion ORP
        private string FicORPEnt;

        private string RepSiipsEnt;

        public int nbNumerosAnonymes
        {
            get { return _nbNumerosAnonymes; }
            set { _nbNumerosAnonymes = value; }
        }
        private int _nbNumerosAnonymes;

        private System.Collections.Hashtable _CouplesNumadminNumAdmMere;
        private System.Collections.Hashtable _CouplesNumadminNumAno;
    }
}
