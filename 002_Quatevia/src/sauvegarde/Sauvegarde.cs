#region Using
using System;
using System.Collections;
using System.IO;
using System.Text;
using QUATEVIA.API.PP.Commun.Utils;
using Quatevia.Pmsi.Genrsa;
using UtilPOP;
#endregion

namespace sauvegarde
{
    /// <summary> 
    /// Classe permettant la gestion des sauvegardes
    /// </summary>
    public partial class Sauvegarde : QuateviaZipNetLib
    {
        private string nomSauvIn;
        private string nomSauvOut;
        private string ParamTrait;
        private string SIGDATIM;// N° de signature du fichier sauvegarde	
        private string SIGCNAM;// N° unique SNG							
        private Configuration.Config CnfCurr;

        private string LamdaInfoLD;
        private string LamdaInfoGRNM1;
        private string LamdaInfoGRCONS;
        private string LamdaInfoGRCONSNM1;
        private Int32 _nbNumerosAnonymes;
        private string _repSauvegardeLamda;
        private string eCrLf { get { return "\r\n"; } }

        /// <summary>
		/// Constructeur               
		/// </summary>
        public Sauvegarde()
        {
            SIGDATIM = string.Empty;
            SIGCNAM = string.Empty;
            _nbNumerosAnonymes = System.Convert.ToInt32(0);
            _repSauvegardeLamda = string.Empty;
        }
        
        /// <summary>
        /// Propriete qui retourne la configuration courante
        /// </summary>
        public Configuration.Config OConfCurr
        {
			get { return CnfCurr; }
			set { CnfCurr = value; }
        }

        #region Les proprietes
        /// <summary>
        /// Propriete qui retourne le nom du fichier SIGDATIM
        /// </summary>
        public string sFicSIGDATIM
        {
            get { return OConfCurr.DirWks + GenrsaGlob.FIC_SIGDATIM; }
        }
        /// <summary>
        /// Propriété qui retourne le nom du fichier LAMDAINFO
        /// </summary>
        public string sFicLAMDAINFO
        {
            get { return OConfCurr.DirSauvOut + GenrsaGlob.FIC_LAMDAINFO; }
        }
        /// <summary>
        /// Propriete qui retourne la signature(hash) calculée pour le RSA 
        /// </summary>
        public string signDatim
        {
            get { return SIGDATIM; }

            set { SIGDATIM = value; }
        }
        /// <summary>
        /// Propriete qui retourne la signature (SNG) calculée pour le RSA 
        /// </summary>
        public string sSngCNAM
        {
            get { return SIGCNAM; }
            set { SIGCNAM = value; }
        }
        /// <summary>
        /// Propriété qui retourne le nombre de numéros anonymisés
        /// </summary>
        public int nbNumerosAnonymes
        {
            get { return _nbNumerosAnonymes; }
            set { _nbNumerosAnonymes = value; }
        }

        public string repSauvegardeLamda
        {
            get { return _repSauvegardeLamda; }
            set { _repSauvegardeLamda = value; }
        }
        #endregion

        /// <summary> 
		/// Initialisation des paramètres de traitement
		/// </summary>
		/// <param name="param">Date du jour sous la forme YYYYMMDDHHMMSS</param> 
        public void MajParam(string param)
        {
            string sDateCourante = CalcDateHeurTt();
            ParamTrait = param + "-" + sDateCourante;
            // Both zip names share ParamTrait, so the input and output backups of one run can be
            // matched by this prefix. The suffix alone tells them apart.
            nomSauvIn = Rep.RepSep + ParamTrait + Rep.RepSvgIn;
            nomSauvOut = Rep.RepSep + ParamTrait + Rep.RepSvg;
        }


        /// <summary>
        /// Calcul la concaténation de la date et de l'heure actuelle
        /// </summary>
        /// <returns>String date+heure</returns>
        private string CalcDateHeurTt()
        {
            char[] sep = new char[2];
            sep[0] = '/';
            sep[1] = ':';

            DateTime laDate = DateTime.Now;
            string[] tabDate;
            DateTime Aj = laDate.Date;

            string[] tabDatTim = new string[6];

            // on récupère les différentes composantes de la date
            // et on les concatène
            tabDate = Aj.ToString("dd/MM/yyyy-HH:mm:ss").Split(sep);
            tabDatTim[0] = tabDate[0].PadLeft(2, '0');
            tabDatTim[1] = tabDate[1].PadLeft(2, '0');
            tabDatTim[2] = tabDate[2].PadLeft(4, '0');
            tabDatTim[3] = laDate.Hour.ToString().PadLeft(2, '0');
            tabDatTim[4] = laDate.Minute.ToString().PadLeft(2, '0');
            tabDatTim[5] = laDate.Second.ToString().PadLeft(2, '0');
            return string.Concat(tabDatTim);
        }

        /// <summary>
        /// Vérifie que la structure du répertoire de sauvegarde est respectée
        /// </summary>
        /// <param name="_repSauvF">Le répertoire de sauvegarde passé en saissie</param>
        /// <returns>True si la structure du répertoire est Ok, False sinon</returns>
        private bool VerifRepSauvegardeF(string _repSauvF)
        {
            // vérifie que le chemin comporte au minimum 10 caractères
            if (_repSauvF.Length <= 9)
                return false;

            // vérifie que le répertoire situé après les 9 premiers caractères existe
            string lastpart = _repSauvF.Substring(9);
            if (String.IsNullOrEmpty(lastpart))
                return false;

            if (!Directory.Exists(lastpart))
            {
                return false;
            }

            //vérifie que le début du chemin correspond à la signature du répertoire
            string debutRep = _repSauvF.Substring(0, 8);

            string signRep = QUATEVIA.API.PP.COMMUN.MAGIC.MagicSign.MagicSign_8(lastpart);

            if (!String.Equals(debutRep, signRep))
                return false;
            return true;
        }



        /// <summary>
        /// Création de la sauvegarde
        /// </summary>
        /// <param name="dirIn">Le répertoire en entrée</param>
        /// <param name="dirOut">Le répertoire en sortie</param>
        public void CreaSauvegarde(string dirIn, string dirOut)
        {
            try
            {
                string repOutV27;
                if (!String.IsNullOrEmpty(repSauvegardeLamda))
                {
                    //le coordonnateur a choisit un autre repertoire que celui par defaut
                    if (VerifRepSauvegardeF(repSauvegardeLamda))
                        repOutV27 = repSauvegardeLamda.Substring(9);
                    else
                        repOutV27 = Quatevia.Pmsi.Genrsa.Rep.Svg;
                }
                else
                {
                    repOutV27 = Quatevia.Pmsi.Genrsa.Rep.Svg;
                }
                string repOut = repOutV27;

                #region "Zippage du fichier"
                // Création de la sauvegarde du répertoire en entrée
                ZipFileName = repOut + nomSauvIn;
                FolderToZip = dirIn;
                ZipFolder();
                // Création de la sauvegarde du répertoire en sortie
                ZipFileName = repOut + nomSauvOut;
                FolderToZip = dirOut;
                ZipFolder();
                #endregion
            }
            catch (System.Exception e)
            {
                // Only e.InnerException is passed on, so the original exception's own stack trace
                // is lost and just its message is kept.
                throw new commun.OException("Erreur copie sauvegarde impossible -" + System.Environment.NewLine +
                                             e.Message, e.InnerException);

            }

        }// Fin de la methode CreaSauvegarde

        /// <summary> 
        /// Ajoute ou remplace la sauvegarde à une autre sauvegarde.
        /// </summary>
        /// <param name="dirIn">Le répertoire d'entrée pour le zippage de la sauvegarde </param>
        /// <param name="ficAAj">Le chemin complet du fichier à ajouter ou remplacer </param>
        public void AjoutSauvegarde(string dirIn, string ficAAj)
        {
            FileInfo fiFicAAjout = new FileInfo(ficAAj);
            // Overwrite is enabled, so an existing file with the same name in dirIn is replaced.
            File.Copy(fiFicAAjout.FullName, dirIn + Rep.RepSep + fiFicAAjout.Name, true);
        }//Fin de la methode

        /// <summary>
        /// Creation de de la chaine vide des records Lamda Info
        /// </summary>
        public void CreerLamdaInfoVide()
        {
            LamdaInfoLD = LamdaInfoGRNM1 = LamdaInfoGRCONS = LamdaInfoGRCONSNM1 = String.Empty;
        }

        /// <summary>
        /// Methode qui cree la chaine des records Lamda Info
        /// </summary>
        /// <param name="_fichierlamdainfo">Path du fichier LAMDAINFO à créer</param>
        /// <param name="_nomficRsaAfterVer">Path fichier RSACAF après vérif sans fom</param>
        public void CreerLamdaInfo(string _fichierlamdainfo, string _nomficRsaAfterVer)
        {
            // The file must have at least 10 lines (indices 0 to 9), otherwise an
            // IndexOutOfRangeException is thrown before anything is written.
            string[] lignes = File.ReadAllLines(_nomficRsaAfterVer, Encoding.Default);
            LamdaInfoLD =  "LD=" + lignes[0] + eCrLf + lignes[4];
            LamdaInfoGRNM1 =  "GRNM1=" + lignes[3] + eCrLf + lignes[5];
            // GRCONS and GRCONSNM1 join their two lines with nothing between them, whereas LD and
            // GRNM1 use eCrLf.
            LamdaInfoGRCONS = "GRCONS=" + lignes[6] + "" + lignes[7];
            LamdaInfoGRCONSNM1 = "GRCONSNM1=" + lignes[8] + "" + lignes[9];

            //réécriture du fichier après vérif
            StreamWriter fichierRsa = null;
            try
            {
                // The verified file is overwritten in place with lines 0 to 3, 6 and 8, so running
                // this method twice on the same file fails: the second read finds only 6 lines.
                fichierRsa = new StreamWriter(_nomficRsaAfterVer, false, Encoding.Default);
                for (int i = 0; i < 4; i++)
                    fichierRsa.WriteLine(lignes[i]);
                fichierRsa.WriteLine(lignes[6]);
                fichierRsa.WriteLine(lignes[8]);
            }
            finally
            {
                if (fichierRsa != null)
                    fichierRsa.Dispose();
            }

            //création du fichier LAMDAINFO
            StreamWriter fichierLamdaInfo = null;
            try
            {
                fichierLamdaInfo = new StreamWriter(_fichierlamdainfo, false, Encoding.Default);
                fichierLamdaInfo.WriteLine(LamdaInfoLD);
                fichierLamdaInfo.WriteLine(LamdaInfoGRNM1);
                fichierLamdaInfo.WriteLine(LamdaInfoGRCONS);
                fichierLamdaInfo.WriteLine(LamdaInfoGRCONSNM1);
            }

            finally
            {
                if (fichierLamdaInfo != null)
                    fichierLamdaInfo.Dispose();
            }

        }
        
        /// <summary>
        /// Methode qui calcul la signature du fichier de sauvegarde d'entrée et de fichier de sauvegarde de sortie
        /// </summary>
        /// <param name="sZipSauvIn">zip en entrée</param>
        /// <param name="sZipSauvOut">zip en sortie</param>
        /// <returns>Le résultat du calcul de signature</returns>

        public string CalculeSignatureRepInetOut(string[] sZipSauvIn, string[] sZipSauvOut)
        {
            //Calcul de l'identificateur de sauvegarde permanente
            //ATTENTION LE VERIFICATEUR CONTROLLE CE N° DONC SA DESCRIPTION DOIT 
            //ETRE CONSERVÉE

            // le calcul se fait sur les 2 fichiers zips 
            // Création des arraylist des zips de sauvegarde 
            ArrayList tabFicXML = new ArrayList();
            ArrayList TtFic = new ArrayList();
            string constSignature;
            try
            {
                tabFicXML.AddRange(sZipSauvIn);
                tabFicXML.AddRange(sZipSauvOut);
                foreach (string st in tabFicXML)
                {
                    if (st.EndsWith(".xml") || st.EndsWith(".XML"))
                        TtFic.Add(st);
                }
                // Removal uses a separate list because an ArrayList cannot be modified while it is
                // being enumerated. Remove drops only the first match, so a duplicated XML path
                // would leave one copy in the list.
                foreach (String aSupp in TtFic)
                    tabFicXML.Remove(aSupp);

                // The sort makes the signature independent of the order of the two input arrays.
                // XML files are dropped first, matched by case-sensitive ".xml"/".XML" only, so a
                // name like ".Xml" is kept.
                tabFicXML.Sort();
                constSignature = UtilPOP.ControlIntegrite.CalculVersion((string[])tabFicXML.ToArray(typeof(string)));
            }
            catch (Exception e)
            {
                throw new Exception("calcul de signature impossible - " + e.Message + System.Environment.NewLine + e.StackTrace, e);

            }
            return constSignature;
        }//Fin de la methode 

        public string CalculeSignatureDATIM(string[] zipSauvIn, string[] zipSauvOut)
        {
            // le calcul se fait avec les fichiers zippés de sauvegarde
            // en entrée et en sortie, recopiés dans un dossier temporaire
            ArrayList tablist2 = new ArrayList();
            string constSignature;
            string leDossier = OConfCurr.DirWks + Rep.RepSep + Rep.RepSvg;

            try
            {
                tablist2.AddRange(zipSauvIn);
                tablist2.AddRange(zipSauvOut);

                //on vide le dossier temporaire s'il existe, sinon on le crée
                if (System.IO.Directory.Exists(leDossier))
                {
                    // Leftover files from an earlier run are deleted first, because they would
                    // otherwise be included in the signature. Only files are removed, so a
                    // subfolder left here would make the final Directory.Delete fail.
                    string[] tbvid = System.IO.Directory.GetFiles(leDossier);
                    foreach (string ficVid in tbvid)
                        File.Delete(ficVid);
                }
                else
                {
                    System.IO.Directory.CreateDirectory(leDossier);
                }

                //on recopie les zips dans le dossier temporaire sous leur nom
                for (Int32 x = 0; x < tablist2.Count; x++)
                {
                    string[] tbCh = tablist2[x].ToString().Split('\\', '/');
                    string nomFic = tbCh[tbCh.Length - 1];
                    // Files ending in Rep.XtZVI, ".xml", ".XML" or "27_ss" are left out of the
                    // DATIM signature. Adding or removing a suffix here changes every signature
                    // computed from then on.
                    if (nomFic.EndsWith(Rep.XtZVI) || nomFic.EndsWith(".xml") || nomFic.EndsWith(".XML") || nomFic.EndsWith("27_ss"))
                        continue;
                    // File.Copy without overwrite throws if two inputs share a file name. The
                    // folder was emptied above, so a collision can only come from a duplicate name
                    // across the two lists.
                    System.IO.File.Copy(tablist2[x].ToString(), leDossier + Rep.RepSep + nomFic);
                }

                //on tri alphabétiquement par nom de fichier
                string[] tbTotal = System.IO.Directory.GetFiles(leDossier);
                Array.Sort<string>(tbTotal);

                //lancement du calcul sur le dossier temporaire
                constSignature = UtilPOP.ControlIntegrite.CalculVersion(tbTotal);
            }
            finally
            {
                //on supprime le repertoire temporaire
                DirectoryInfo di = new DirectoryInfo(leDossier);
                FileInfo[] rgFiles = di.GetFiles("*.*");
                foreach (FileInfo fi in rgFiles)
                    fi.Delete();
                System.IO.Directory.Delete(leDossier);
            }
            return constSignature;
        }

        /// <summary>
        /// Methode qui fabrique le fichier sign.datim
        /// </summary>
        /// <param name="zipSauvIn">fichier sauvegarde d'entree </param>
        /// <param name="zipSauvOut">fichier de sauvegarde de sortie</param>
        /// <param name="_traitUM">traitement des UM</param>
        public void CreaFicSignDatim(string[] zipSauvIn, string[] zipSauvOut, ETAPESTT.TraitUM _traitUM)
        {
            StreamWriter sw = null;
            try
            {
                // The signature is computed before the file is opened. If it fails, the previous
                // SIGDATIM file is left untouched.
                signDatim = CalculeSignatureDATIM(zipSauvIn, zipSauvOut);
                sw = new StreamWriter(this.sFicSIGDATIM, false, Encoding.Default);
                sw.WriteLine(signDatim);
                sw.WriteLine(sSngCNAM);
                // The line order written here (signature, SNG, count, folder, UM count, version)
                // is the file layout.
                sw.WriteLine(_nbNumerosAnonymes);
                string cheminFichierREP = nomSauvOut;
                // The run prefix is cut at the last occurrence of Rep.RepSvg, and any leading
                // separator is dropped. Indexing [0] assumes MajParam has produced a non-empty
                // name.
                int posRepSvg = cheminFichierREP.LastIndexOf(Rep.RepSvg);
                if (posRepSvg != -1)
                    cheminFichierREP = cheminFichierREP.Remove(posRepSvg);
                if (cheminFichierREP[0] == '\\' || cheminFichierREP[0] == '/')
                    cheminFichierREP = cheminFichierREP.Substring(1);
                sw.WriteLine(GenrsaGlob.FIC_SIGDATIM_REPINPERM + cheminFichierREP);
                sw.WriteLine(GenrsaGlob.FIC_SIGDATIM_NBUM + _traitUM.nbRUMErrFormat);
                sw.WriteLine(GenrsaGlob.FIC_SIGDATIM_ENVINFO + OConfCurr.RenvoiVersionLogiciel());
                // on ne met les lignes que si elles sont renseignées
                // (cas d'erreur avant écriture dans le SIGDATIM)
                if (!String.IsNullOrEmpty(LamdaInfoLD))
                {
                    sw.WriteLine(LamdaInfoLD);
                }
                if (!String.IsNullOrEmpty(LamdaInfoGRNM1))
                {
                    sw.WriteLine(LamdaInfoGRNM1);
                }
                if (!String.IsNullOrEmpty(LamdaInfoGRCONS))
                {
                    sw.WriteLine(LamdaInfoGRCONS);
                }
                if (!String.IsNullOrEmpty(LamdaInfoGRCONSNM1))
                {
                    sw.WriteLine(LamdaInfoGRCONSNM1);
                }
            }
            catch (System.Exception E)
            {
                throw new commun.OException("Erreur copie sauvegarde impossible -" + System.Environment.NewLine +
                                             E.Message, E.InnerException);

            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }//Fin de la methode
     }
}
