using System;
using System.IO;
using System.Collections;
using ETAPESTT;
using commun;
using UtilPOP;
using System.Text;
using QUATEVIA.API.PP.Commun.Utils;
using QUATEVIA.API.PP.COMMUN.MAGIC;

namespace sauvegarde
{
	public class OSauvegarde : QuateviaZipNetLib
	{
		private string sNomSauvIn;
		private string sNomSauvOut;
		private string ParamTrait;
		private string SIGDATIM=string.Empty;
		private string SIGCNAM = string.Empty;
		private configuration.OConfig CnfCurr;
		private string LamdaInfoLD;
		private string LamdaInfoGRNM1;

		private int _nbNumerosAnonymes = 0;

		private string _repSauvegardeLamda = string.Empty;

        #region constructeur
        public OSauvegarde()
		{
		}
        #endregion


        public configuration.OConfig OConfCurr
        {
            get { return CnfCurr; }
            set { CnfCurr = value; }
        }

		public string sFicSIGDATIM
		{
			// Needs OConfCurr set beforehand.
			get { return (OConfCurr.sDirWks + UtilPOP.ControlIntegrite.sFicSIGDATIM); }
		}
		public string sFicLAMDAINFO
		{
			get { return (OConfCurr.sDirSauvOut + ControlIntegrite.sFicLAMDAINFO); }
		}

		public string sSngDATIM
		{
			get { return SIGDATIM; }
			set { SIGDATIM = value; }
		}

		public string sSngCNAM
		{
			get { return SIGCNAM; }
			set { SIGCNAM = value; }
		}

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

		/// <summary>
		/// Must run before CreaSauvegarde and CreaFicSignDatim, which build names from sNomSauvIn
		/// and sNomSauvOut; until then both are null.
		/// </summary>
		public void MajParam(string sParametres)
		{
			string sDate = strFormatDate();
			string ParametresTraits = sParametres + "" + sDate;
			sNomSauvIn = "" + ParametresTraits + "";
			sNomSauvOut = "" + ParametresTraits + "";
			ParamTrait = ParametresTraits;
		}

		public void Initialise()
		{
		}


		// Creer une chaine de caractères formatée de la date et heure
		private string strFormatDate()
		{
			string[] tabZdatim;
			string[] tabDate;

			string strSeparateurML = "/";
			string strSeparateurHM = ":";
			char[] cSeparateur = { Convert.ToChar(strSeparateurML), Convert.ToChar(strSeparateurHM) };

			// Local time is used, and the result has no separators: day, month, year, hour,
			// minute, second. For example, 5 March 2024 at 09:07:03 gives "05032024090703".
			DateTime date = DateTime.Now;

			tabDate = date.Date.ToString("").Split(cSeparateur);
			tabZdatim = new string[6];
			// [0] = JJ
			tabZdatim[0] = tabDate[0].PadLeft(2, '0');
			// [1] = MM
			tabZdatim[1] = tabDate[1].PadLeft(2, '0');
			// [2] = AAAA
			tabZdatim[2] = tabDate[2].PadLeft(4, '0');
			// [3] = HH
			tabZdatim[3] = date.Hour.ToString().PadLeft(2, '0');
			// [4] = MM
			tabZdatim[4] = date.Minute.ToString().PadLeft(2, '0');
			// [5] = SS
			tabZdatim[5] = date.Second.ToString().PadLeft(2, '0');

			return (String.Concat(tabZdatim));

		}


		/// <summary>
		/// Vérifie que le code en tête du paramètre correspond à la signature du répertoire qui le suit
		/// </summary>
		private bool VerifOrgCode(string sParam)
		{
			// The parameter is an 8-character signature, one separator character at index 8 that
			// is skipped, then a directory path. For "ABCDEFGH|D:\Svg\", sOrg is "ABCDEFGH" and
			// sNum is "D:\Svg\". The directory must exist and its MagicSign_8 value must equal the
			// prefix exactly.
			if (sParam.Length <= 9)
				return false;
			string sOrg = sParam.Substring(0, 8);
			string sNum = sParam.Substring(9);
			if (string.IsNullOrEmpty(sNum))
				return false;
			if (!Directory.Exists(sNum))
				return false;
			string sSign = MagicSign.MagicSign_8(sNum);
			return string.Equals(sOrg, sSign);
		}


		public void CreaSauvegarde(string sDirIn, string sDirOut)
		{
			try
			{
				string pDirSvg;
				if (string.IsNullOrEmpty(repSauvegardeLamda))
				{
					pDirSvg = Quatevia.Pmsi.Genrsa.Rep.Svg;
				}
				else
				{
					// A prefix that does not match falls back to the default backup folder rather
					// than failing the backup.
					if (VerifOrgCode(repSauvegardeLamda))//Org/User/Rep
						pDirSvg = repSauvegardeLamda.Substring(9);
					else
						pDirSvg = Quatevia.Pmsi.Genrsa.Rep.Svg;
				}

				//On sauvegarde d'abord le RSA d'entrée
				FolderToZip = sDirIn;
				ZipFileName = pDirSvg + sNomSauvIn;
				ZipFolder();

				//On sauvegarde ensuite le RSA traité
				FolderToZip = sDirOut;
				ZipFileName = pDirSvg + sNomSauvOut;
				ZipFolder();
			}
			catch (Exception excH)
			{
				// Only the inner exception of the caught error is kept, so its message is copied
				// into the new text.
				throw (new OException("[ChaîneDeVérification][CreaSauvegarde]" + Environment.NewLine + excH.Message, excH.InnerException));
			}
		}


		/// <summary>
		/// Ajoute un fichier à la sauvegarde sans supprimer les anciens
		/// </summary>
		/// <param name="sDirIn">Répertoire d'entrée</param>
		/// <param name="sFicAAj">Fichier à ajouter</param>
		public void AjoutSauvegarde(string sDirIn, string sFicAAj)
		{
			FileInfo fAajouter = new FileInfo(sFicAAj);
			// Overwrites a file of the same name already in sDirIn; other files there are kept.
			File.Copy(fAajouter.FullName, sDirIn + "\\" + fAajouter.Name, true);
		}

		/// <summary>
		/// Empty values make CreaFicSignDatim leave out the LD and GRNM1 lines.
		/// </summary>
		public void CreerLamdaInfoVide()
		{
			LamdaInfoLD = string.Empty;
			LamdaInfoGRNM1 = string.Empty;
		}


		public void CreerLamdaInfo(string _fichierlamdainfo, string _nomficRsaAfterVer)
		{
			LamdaInfoLD = "";
			LamdaInfoGRNM1 = "";

			string[] tabInfo = new string[4];
			string cChaineIn;
			int nIndex = 0;

			// Ouverture du fichier en lecture
			using (var stReader = new StreamReader(_nomficRsaAfterVer, Encoding.Default))
			{
				// Lines 1 and 5 are joined into LD and lines 4 and 6 into GRNM1, each pair
				// separated by a space. Lines after 6 are read but kept nowhere.
				while ((cChaineIn = stReader.ReadLine()) != null)
				{
					nIndex++;
					if (nIndex == 1)
					{
						tabInfo[0] = cChaineIn;
						LamdaInfoLD = LamdaInfoLD + cChaineIn + " ";
					}
					else if (nIndex == 2)
					{
						tabInfo[1] = cChaineIn;
					}
					else if (nIndex == 3)
					{
						tabInfo[2] = cChaineIn;
					}
					else if (nIndex == 4)
					{
						tabInfo[3] = cChaineIn;
						LamdaInfoGRNM1 = LamdaInfoGRNM1 + cChaineIn + " ";
					}
					else if (nIndex == 5)
					{
						LamdaInfoLD = LamdaInfoLD + cChaineIn;
					}
					else if (nIndex == 6)
					{
						LamdaInfoGRNM1 = LamdaInfoGRNM1 + cChaineIn;
					}
				}
			}

			//Puis on réécrit les quatre premières lignes du fichier
			using (var sw = new StreamWriter(_nomficRsaAfterVer, false, Encoding.Default))
			{
				sw.WriteLine(tabInfo[0]);
				sw.WriteLine(tabInfo[1]);
				sw.WriteLine(tabInfo[2]);
				sw.WriteLine(tabInfo[3]);
			}

			//Et on écrit les lignes LD et GRNM1 dans le fichier d'information
			using (var sw = new StreamWriter(_fichierlamdainfo, false, Encoding.Default))
			{
				sw.WriteLine(LamdaInfoLD);
				sw.WriteLine(LamdaInfoGRNM1);
			}
		}


		/// <summary>
		/// calcule la signature du zip entrant et du zip sortant
		/// </summary>
		/// <param name="sZipSauvIn">le zip entrant</param>
		/// <param name="sZipSauvOut">le zip sortant</param>
		/// <returns>la clef obtenue</returns>
		public string CalculeSignatureRepInetOut(string[] sZipSauvIn, string[] sZipSauvOut)
		{

			ArrayList listFileNames = new ArrayList();
			ArrayList listFileWithValueOf153 = new ArrayList();

			try
			{
				listFileNames.AddRange(sZipSauvIn);
				listFileNames.AddRange(sZipSauvOut);

				foreach (string strDirFileName in listFileNames)
				{
					// Entries ending with a separator are directories. They are dropped so that
					// only file names go into the signature.
					if (strDirFileName.EndsWith("\\") || strDirFileName.EndsWith("/"))
					{
						listFileWithValueOf153.Add(strDirFileName);
					}
				}

				foreach (string strdirname in listFileWithValueOf153)
				{
					listFileNames.Remove(strdirname);
				}

				// Sorting makes the signature independent of the order of the two arrays and of
				// their entries.
				listFileNames.Sort();
				string sign2018 = UtilPOP.ControlIntegrite.CalculVersion((String[])listFileNames.ToArray(typeof(string)));
				return sign2018;
			}
			catch (Exception excH)
			{
				throw (new Exception("[ChaîneDeVérification][CalculeSignatureRepInetOut]" + Environment.NewLine + excH.Message + Environment.NewLine + excH.StackTrace, excH));
			}
		}

		/// <summary>
		/// calcule la signature du fichier de sauvegarde 
		/// </summary>
		/// <param name="sZipSauvIn">le zip entrant</param>
		/// <param name="sZipSauvOut">le zip sortant</param>
		/// <returns>la chaine de la signature</returns>
		public string CalculeSignatureDATIM(string[] sZipSauvIn, string[] sZipSauvOut)
		{
			ArrayList listFileNames = new ArrayList();
			string sZipTempDir = OConfCurr.sDirWks + Quatevia.Pmsi.Genrsa.Rep.DirZipTemp;
			string[] tabSplitRep;
			string _nomficRsaIn;
			string sNomFichier;
			int nIndex;

			try
			{
				listFileNames.AddRange(sZipSauvIn);
				listFileNames.AddRange(sZipSauvOut);

				// On vide le répertoire temporaire s'il existe, sinon on le crée
				if (Directory.Exists(sZipTempDir))
				{
					// Leftover files are removed so that only this run's files are signed.
					// Subdirectories are not touched.
					foreach (string _fichier in Directory.GetFiles(sZipTempDir))
					{
						File.Delete(_fichier);
					}
				}
				else
				{
					Directory.CreateDirectory(sZipTempDir);
				}

				//Copie de tous les fichiers signés dans sZipTempDir
				for (nIndex = 0; nIndex < listFileNames.Count; nIndex++)
				{
					_nomficRsaIn = listFileNames[nIndex].ToString();
					tabSplitRep = _nomficRsaIn.Split(new char[] { '\\' });
					sNomFichier = tabSplitRep[tabSplitRep.Length - 1];

					if (sNomFichier.EndsWith("") || sNomFichier.EndsWith("") || sNomFichier.EndsWith("") || sNomFichier.EndsWith(""))
						continue;

					// Copying without overwrite throws if two inputs share the same file name.
					File.Copy(_nomficRsaIn, sZipTempDir + "\\" + sNomFichier);
				}

				string[] listaclesdatim = Directory.GetFiles(sZipTempDir);
				// Pour garantir l ordre des calculs de signature
				System.Array.Sort<string>(listaclesdatim);

				string sign2018 = UtilPOP.ControlIntegrite.CalculVersion(listaclesdatim);
				return sign2018;
			}
			finally
			{
				// Runs on success and on failure, so the temporary copies never outlive the call.
				DirectoryInfo di = new DirectoryInfo(sZipTempDir);
				FileInfo[] rgFiles = di.GetFiles("*.*");
				foreach (FileInfo fi in rgFiles)
				{
					fi.Delete();
				}
				Directory.Delete(sZipTempDir);

			}
		}

		public void CreaFicSignDatim(string[] sZipSauvIn, string[] sZipSauvOut, TraitUM _traitUM)
		{
			StreamWriter sw = null;
			try
			{
				// The file lines are, in order: DATIM signature, CNAM signature, count of
				// anonymous numbers, sequential zip name, count of format errors, software
				// version, then LD and GRNM1. The last two appear only when they are not empty, so
				// the line count can vary.
				sSngDATIM = CalculeSignatureDATIM(sZipSauvIn, sZipSauvOut);

				sw = new StreamWriter(sFicSIGDATIM, false, Encoding.Default);
				sw.WriteLine(sSngDATIM);
				sw.WriteLine(sSngCNAM);
				sw.WriteLine(_nbNumerosAnonymes);

				// evite la présence de la chaine "Sequentiel\" dans le future nom de zip du datim au BO
				string localOut = sNomSauvOut;
				// Everything up to and including the last "\Sequentiel" is cut. For example,
				// "X\Sequentiel\Y" becomes "\Y", then one leading separator is removed before
				// "Sequentiel\" is prefixed again.
				int idx = localOut.LastIndexOf("\\Sequentiel");
				if (idx != -1)
					localOut = localOut.Substring(idx + "\\Sequentiel".Length);

				if (localOut.Length > 0 && (localOut[0] == '\\' || localOut[0] == '/'))
					localOut = localOut.Remove(0, 1);

				//écriture du nom du fichier zip sequentiel
				sw.WriteLine("Sequentiel\\" + localOut);
				//compteur des fichiers contrôlés
				sw.WriteLine(String.Concat("", _traitUM.nbRUMErrFormat));

				sw.WriteLine(String.Concat("CodeQUI", OConfCurr.RenvoiVersionLogiciel()));

				//écriture des lignes LD et GRNM1
				if ((!string.IsNullOrEmpty(LamdaInfoLD)))
				{
					sw.WriteLine(LamdaInfoLD);
				}
				if (!string.IsNullOrEmpty(LamdaInfoGRNM1))
				{
					sw.WriteLine(LamdaInfoGRNM1);
				}
			}
			catch (Exception excH)
			{
				throw (new OException("[ChaîneDeVérification][CreaFicSignDatim]" + Environment.NewLine + excH.Message, excH.InnerException));
			}
			finally
			{
				// Closing in finally releases the file even when writing throws.
				if (sw != null)
					sw.Close();
			}

		}

		public void Dispose()
		{
			sNomSauvIn = null;
			sNomSauvOut = null;
		}
	}


}
