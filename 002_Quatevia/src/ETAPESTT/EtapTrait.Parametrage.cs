/*
 * Gathers parameters for the generation steps. It builds a control key over 28 reference tables,
 * writes values into the INI file given by config.fCLEF_PARAM_INI(), and wraps calls to two
 * external processing stages. RechParamFiness reads the FINESS number from the first line of a
 * file, checks it against the FINESS reference list and stores it in section 144, where
 * RenseigneFicIniFmtRSS113 also stores a file-name prefix. EcritIniGenrsa fills keys Cle01 to
 * Cle27 of section PREPATEST and returns the INI path, and AfficheLog reads a value from that same
 * section back and shows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Ini;
using Pmsi.Genrsa.Export;
using Pmsi.MethodesQUATEVIA;
using ControlFiness;

namespace ETAPESTT
{
	public partial class EtapTrait
	{
		/// <summary>
		/// Lists 28 table paths, passes them to CtrlCNAM.CalculClef and returns the key it
		/// computes. Entries 0 to 24 lie under fREP_TABLES() and entries 25 to 27 under
		/// Rep.Demarrage. No separator is added between the directory and the table name.
		/// </summary>
		private string CalcCtlCNAM(Configuration.Config configTt)
		{
			string sCLRSim;

			string[] sLstClefPart = new string[28];

			sLstClefPart[0] = configTt.fREP_TABLES() + "INTERVENTIONS_I405";
			sLstClefPart[1] = configTt.fREP_TABLES() + "INTERVENTIONS_I1001";
			sLstClefPart[2] = configTt.fREP_TABLES() + "INTERVENTIONS_I2001";
			sLstClefPart[3] = configTt.fREP_TABLES() + "CODECCAM_I401";
			sLstClefPart[4] = configTt.fREP_TABLES() + "CODECCAM_I1201";
			sLstClefPart[5] = configTt.fREP_TABLES() + "CODECCAM_I2201";
			sLstClefPart[6] = configTt.fREP_TABLES() + "DIAGNOSTICSSEANCES_J605";
			sLstClefPart[7] = configTt.fREP_TABLES() + "DIAGNOSTICSSEANCES_J1601";
			sLstClefPart[8] = configTt.fREP_TABLES() + "DIAGNOSTICSSEANCES_J1801";
			sLstClefPart[9] = configTt.fREP_TABLES() + "DIAGNOSTICSSEANCES_J1401";
			sLstClefPart[10] = configTt.fREP_TABLES() + "DIAGNOSTICS_H504";
			sLstClefPart[11] = configTt.fREP_TABLES() + "DIAGNOSTICS_H501";
			sLstClefPart[12] = configTt.fREP_TABLES() + "DIAGNOSTICS_H701";
			sLstClefPart[13] = configTt.fREP_TABLES() + "DIAGNOSTICS_H901";
			sLstClefPart[14] = configTt.fREP_TABLES() + "EXAMENSRADIO_G505";
			sLstClefPart[15] = configTt.fREP_TABLES() + "EXAMENSRADIO_G601";
			sLstClefPart[16] = configTt.fREP_TABLES() + "EXAMENSRADIO_G1101";
			sLstClefPart[17] = configTt.fREP_TABLES() + "EXAMENSRADIO_G1401";
			sLstClefPart[18] = configTt.fREP_TABLES() + "EXAMENSLABORATOIRE_F504";
			sLstClefPart[19] = configTt.fREP_TABLES() + "EXAMENSLABORATOIRE_F501";
			sLstClefPart[20] = configTt.fREP_TABLES() + "EXAMENSLABORATOIRE_F602";
			sLstClefPart[21] = configTt.fREP_TABLES() + "EXAMENSLABORATOIRE_F901";
			sLstClefPart[22] = configTt.fREP_TABLES() + "EXAMENSLABORATOIRE_F1201";
			sLstClefPart[23] = configTt.fREP_TABLES() + "SEJOURS_B303";
			sLstClefPart[24] = configTt.fREP_TABLES() + "SEJOURS_B543";
			sLstClefPart[25] = Quatevia.Pmsi.Genrsa.Rep.Demarrage + "INDIVIDUS_A155";
			sLstClefPart[26] = Quatevia.Pmsi.Genrsa.Rep.Demarrage + "INDIVIDUS_A250";
			sLstClefPart[27] = Quatevia.Pmsi.Genrsa.Rep.Demarrage + "INDIVIDUS_A319";

			try
			{
				sCLRSim = CtrlCNAM.CalculClef(sLstClefPart);
			}
			catch (Exception ex)
			{
				// Any failure in the key calculation is rethrown as an OException carrying its
				// message and inner exception.
				throw new commun.OException("EtapTrait.CalcClrCNAM;" + Environment.NewLine + Environment.NewLine + ex.Message, ex.InnerException);
			}

			return sCLRSim;

		}

		/// <summary>
		/// Concatenates noFINESS, sANNEE and sPERIODE, with the two empty slots adding nothing. A
		/// 9-character FINESS, a 4-character year and a 2-character period therefore give a
		/// 15-character name, which is passed to MakeLstExpTFT and fOptSvGardeSauvg.
		/// </summary>
		private void MajParam()
		{
			string sFicDest;
			string[] Param;

			Param = new string[5];
			Param[0] = noFINESS;
			Param[1] = "";
			Param[2] = sANNEE;
			Param[3] = "";
			Param[4] = sPERIODE;

			sFicDest = string.Concat(Param);
			clsExport.MakeLstExpTFT(OExpCurr, sFicDest);
			OSvCurr.fOptSvGardeSauvg(sFicDest);
		}

		/// <summary>
		/// Shows in a message box the value stored under key sVarLg in section PREPATEST of the
		/// parameter INI.
		/// </summary>
		public void AfficheLog(string sVarLg)
		{
			IniFile IFClefParam = new IniFile(config.fCLEF_PARAM_INI());
			MessageBox.Show(IFClefParam.IniReadValue("PREPATEST", sVarLg));
		}

		/// <summary>
		/// Stores a file-name prefix ending in "RSA-", built on config.Vise112, under section 144,
		/// key NomFichier.
		/// </summary>
		public void RenseigneFicIniFmtRSS113()
		{
			IniFile IFClefParam = new IniFile(config.fCLEF_PARAM_INI());
			IFClefParam.IniWriteValue("144", "NomFichier", config.Vise112 + "QUATEVIA-EP-PM-FT-TRAV-112-Formats-Parametrage-" + "RSA-");
		}

		/// <summary>
		/// Calls BlcGlbTraitement with RepExecution, dbprepagnet.mdb and DBGENERATIONPAGNETCNAM.MDB
		/// in that directory. It returns the database path when the call returns true and an empty
		/// string otherwise, so callers must test for "".
		/// </summary>
		private string AppEtap1(string RepExecution)
		{
			if (Etape1Cs.DBPRRaiEtap1Cs.BlcGlbTraitement(RepExecution + "\\", RepExecution + "\\dbprepagnet.mdb", RepExecution + "\\DBGENERATIONPAGNETCNAM.MDB"))
			{
				return RepExecution + "\\DBGENERATIONPAGNETCNAM.mdb";
			}
			return "";
		}

		private bool AppEtap2(string repTravail, string ficRSA, string ficAno)
		{
			// Passes the working directory with a trailing backslash, the RSA and anonymous files,
			// the current connection and the two shared couple collections, and returns the result
			// unchanged.
			return Quatevia.Pmsi.Genrsa.ControlIntegrite.IntegriteFile.Creation(repTravail + "\\", ficRSA, ficAno, OTraitCur.DataConnexion, _CouplesNumadminNumAdmMere, _CouplesNumadminNumAno);
		}

		/// <summary>
		/// Takes the FINESS number from the first line of pathFicRss. The line must be longer than
		/// 25 characters, and the number is the 9 characters from index 15 (columns 16 to 24).
		/// </summary>
		public void RechParamFiness(string pathFicRss)
		{
			CtrlFinessSrv CFS;
			List<CtrlFiness> lstFinessReq;
			IniFile IFClefParam;
			string _noFINESS = string.Empty;
			
			
			using (var SR = new StreamReader(pathFicRss, Encoding.Default))
			{
				string finessLine = SR.ReadLine();
				if (finessLine == null || finessLine.Length <= 25) throw new Exception("le 1er ligne du FINESS 'stock' est vide.");
				_noFINESS = finessLine.Substring(15, 9);
				CFS = new CtrlFinessSrv(config.fREP_APPLI() + @"\" + Quatevia.Pmsi.Genrsa.Cst.Appli.nomRefFiness);
				// Looks the number up in the geographic FINESS column of the reference file under
				// fREP_APPLI().
				var lstFiness = CFS.RechListFinessParCol(NomColonne.cFINESS_GEO, _noFINESS);
				// Keeps only entries with MODALITE_EXEQ "01", STATUT "A" and an MTIF other than
				// "0"; the filtered list serves only to check that at least one such entry exists.
				lstFinessReq = (from ctrlfit in lstFiness
								where ctrlfit.MODALITE_EXEQ == "01" && ctrlfit.STATUT == "A" && ctrlfit.MTIF != "0"
								select ctrlfit).ToList();
				if (lstFinessReq.Count() == 0)
				{
					throw new Exception("Pas de code finess GE trouvé dans le fichier FINESS stock.");
				}
				IFClefParam = new IniFile(config.fCLEF_PARAM_INI());
				// The value written is the number read from the file, not a field of the matched
				// entries.
				IFClefParam.IniWriteValue("144", "NoFINESS", _noFINESS);
				Console.WriteLine(_noFINESS);
			}
			
		}

		/// <summary>
		/// Writes Cle01 to Cle27 into section PREPATEST and returns the INI path. Cle02 and Cle23
		/// both hold iChain. Cle05 to Cle14 lie under fREP_TRAVAIL()\NomFicTt(), Cle15 and Cle18
		/// under fREP_RESULTATS(), and the remaining file keys under fREP_SORTIE().
		/// </summary>
		public string EcritIniGenrsa(string sFicEnt, int iChain)
		{
			IniFile IFClefParam = new IniFile(config.fCLEF_PARAM_INI());
			string sRepCible = NomFicTt();

			IFClefParam.IniWriteValue("PREPATEST", "Cle01", config.fVERSION());
			IFClefParam.IniWriteValue("PREPATEST", "Cle02", iChain.ToString());
			IFClefParam.IniWriteValue("PREPATEST", "Cle03", config.fREP_TABLES());
			IFClefParam.IniWriteValue("PREPATEST", "Cle04", sFicEnt);
			IFClefParam.IniWriteValue("PREPATEST", "Cle05", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier05");
			IFClefParam.IniWriteValue("PREPATEST", "Cle06", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier06");
			IFClefParam.IniWriteValue("PREPATEST", "Cle07", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier07");
			IFClefParam.IniWriteValue("PREPATEST", "Cle08", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier08");
			IFClefParam.IniWriteValue("PREPATEST", "Cle09", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier09");
			IFClefParam.IniWriteValue("PREPATEST", "Cle10", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier10");
			IFClefParam.IniWriteValue("PREPATEST", "Cle11", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier11");
			IFClefParam.IniWriteValue("PREPATEST", "Cle12", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier12");
			IFClefParam.IniWriteValue("PREPATEST", "Cle13", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier13");
			IFClefParam.IniWriteValue("PREPATEST", "Cle14", config.fREP_TRAVAIL() + @"\" + sRepCible + @"\Fichier14");
			IFClefParam.IniWriteValue("PREPATEST", "Cle15", config.fREP_RESULTATS() + @"\" + sRepCible + @"\Fichier15");
			IFClefParam.IniWriteValue("PREPATEST", "Cle16", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier16");
			IFClefParam.IniWriteValue("PREPATEST", "Cle17", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier17");
			IFClefParam.IniWriteValue("PREPATEST", "Cle18", config.fREP_RESULTATS() + @"\" + sRepCible + @"\Fichier18");
			IFClefParam.IniWriteValue("PREPATEST", "Cle19", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier19");
			IFClefParam.IniWriteValue("PREPATEST", "Cle20", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier20");
			IFClefParam.IniWriteValue("PREPATEST", "Cle21", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier21");
			IFClefParam.IniWriteValue("PREPATEST", "Cle22", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier22");
			IFClefParam.IniWriteValue("PREPATEST", "Cle23", iChain.ToString());
			// Cle24 and Cle25 sit directly in fREP_SORTIE(), without the NomFicTt() subfolder that
			// the other output keys use.
			IFClefParam.IniWriteValue("PREPATEST", "Cle24", config.fREP_SORTIE() + @"\Fichier24");
			IFClefParam.IniWriteValue("PREPATEST", "Cle25", config.fREP_SORTIE() + @"\Fichier25");
			IFClefParam.IniWriteValue("PREPATEST", "Cle26", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier26");
			IFClefParam.IniWriteValue("PREPATEST", "Cle27", config.fREP_SORTIE() + @"\" + sRepCible + @"\Fichier27");

			return IFClefParam.path;
		}

	}
}
