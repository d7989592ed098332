/*
 * Runs the complete processing of hospital stays for one FINESS, year and period.
 * TraitementSejours checks the RSS file, creates the export and save objects when absent, writes
 * the FINESS, year and period to the ini file and stores the input file paths in fields. It then
 * calls the GENRSA DLL and, when an ANO file is present, runs the chaining, RSA table, control,
 * complementary-file and finalisation steps in a fixed order, announcing each step through
 * EnvoiElemEncours. CreerTableInfoRSA extracts RSA data into a temporary database, attaches it and
 * rebuilds SQL views over it. NbEnregRejetesNonConformes and CreaFicEpur derive counts from a log
 * file and from format conversion. Any failure in the main path is shown in a message box and
 * rethrown, and SupprFinTrait always runs last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace ETAPESTT
{
	/// <summary>
	/// Déroulement de la validation de preparsage
	/// </summary>
	public partial class EtapTrait
	{
		/// <summary>
		/// Traitement
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void TraitementSejours(string TypUtilFonction,
												string finess,
												string annee,
												string periode,
												string ficRSS,
												string sFicAnohosp,
												string sFicHosppmsi,
												string sFicDmiComp,
												string sFicMedComp,
												string sFicAtuComp,
												string sFicEnqComp,
												string sFicPrestComp,
												string sFicPrestInterEtab,
												string sFicDialysesPerito,
												string sFicORP,
												int modeATU,
												bool radiations)
		{
			// anoEnfant becomes 1 only when the ANO path is non-empty and the file exists. Without
			// it, the run stops with an error after finalising the legend export, so the chaining
			// steps never run.
			int anoEnfant = 0;

			try
			{
				if (File.Exists(ficRSS) == false)
					throw new commun.OException("Attention! R.S.S. donné n'est pas correct !" + commun.Cste.fr + commun.Cste.SJustFinessetDate);

				// Both objects are created only when null, so a call after Dispose, which clears
				// them, starts with new instances.
				if (OExpCurr == null)
				{
					OExpCurr = new exportation.Exportation();
				}

				if (OSvCurr == null)
				{
					OSvCurr = new sauvegarde.Sauvegarde();
				}

				// The same ini file receives the DPResult values below and is read later for
				// FICTRA_MED_RPS_ENCODAGE.
				Ini.IniFile fichierIni = new Ini.IniFile(config.FichierIni);

				RenseigneFicIniFmtRSS113(); // nouveau format RSS 

				noFINESS = finess;
				sANNEE = annee;
				sPERIODE = periode;

				fichierIni.WriteString("DPResult", "FINESS", finess);
				fichierIni.WriteString("DPResult", "ANNEE", annee);
				fichierIni.WriteString("DPResult", "PERIODE", periode);


				// The version and CNAM control signatures are computed before MajParam and
				// Initialise.
				sSgnAPP = CalcCtlVersion(config);
				sSgnCNAM = CalcCtlCNAM(config);

				this.MajParam();
				this.Initialise();

				// TraitementFormatFichierMED is called after the ANO, hospital, DMI, ENQ, MED and
				// ATU paths are stored, and before the prestation, inter-establishment, dialysis
				// and ORP paths are stored.
				sFicAnoEnt = sFicAnohosp;
				sFicHppEnt = sFicHosppmsi;
				sFicDmiEnt = sFicDmiComp;
				
				sFicEnqEnt = sFicEnqComp;
				
				sFicMedEnt = sFicMedComp;
				sFicAtuEnt = sFicAtuComp;
				TraitementFormatFichierMED();
				
				sFicPrestcEnt = sFicPrestComp;
				sFicPrestInterEtabEnt = sFicPrestInterEtab;
				sFicDialysesPeritoEnt = sFicDialysesPerito;
				sFicORPEnt = sFicORP;

				if ((sFicAnoEnt != string.Empty) && File.Exists(sFicAnoEnt))
				{
					anoEnfant = 1;
				}

				Envoi(config.RepApplication);
				
				Envoi(config.FichierIni);

				EnvoiTemps(TempsEcoule() / 1000);

				EnvoiTempsFonctionElementaire(TempsEcoule() / 1000);
				
				// EnvoyerElemEncours;
				EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.AppelGENRSADll), "Appel Du DLL GEN RSA");

				// A false result from the DLL call ends the run with the error that the RSS file
				// does not produce a normed electronic RSA.
				if (AppelGenrsaDll(ficRSS, anoEnfant))
				{

					// Dans l'ancien traitement on met à jour RsaPRecu avec le nbre des enreg rejetés car non conformes 

					TraitUM traitCourant = this.TraitCur;
					// RsaPRecu is increased by the leading count read from the log by
					// NbEnregRejetesNonConformes. The result is 0 when the log has no matching
					// header line.
					traitCourant.RsaPRecu = traitCourant.RsaPRecu + NbEnregRejetesNonConformes();
					bDoublonsNoRSS = false;
					
					// EnvoyerElemEncours;
					EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.AnalyseFicTra), "Analyse Ficher Tra");


					// The .tra file analysed here is RepTravail\NomFicTt().tra, the same path
					// ControleSejoursNonValorises executes on.
					AnalyseFichTraGen(string.Concat(config.RepTravail, "\\", NomFicTt(), ".tra"), g_FicLog, g_FicDoublonsNoRssDetail, ficRSS);

					// EnvoyerElemEncours;
					EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.CreaFicLegEtSta), "Crea Fic Leg Et Sta");


					CreerFicLegSta();


					if (anoEnfant == 1)
					{
						// An empty hospital path is accepted. A non-empty path to a missing file
						// throws the hospital-file error.
						if ((sFicHppEnt == string.Empty) || (File.Exists(sFicHppEnt)))
						{
							g_Ano = sFicAnoEnt;
							g_Hosp = sFicHppEnt;

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.ChainageEtape1), "ChainageEtape1 ");


							CreaAnoPmsi();


							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.ChainageMereEnfant), "ChainageMereEnfant ");


							CreerTablesChainageMereEnfant();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.CreationTableInfoRSS), "CreationTableInfoRSS ");


							CreerTableInfoRSS(ficRSS);

							// g_Ano is switched to the transfer folder only after CreaAnoPmsi and
							// CreerTableInfoRSS have run with the original ANO path. The format
							// conversion writes its output into that folder.
							g_Ano = config.RepApplication + "\\Transfert\\TraitementPGHANO\\";
							TraitementFormatFmtAnoHosp(g_Ano);

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.ChainageEtape2), "ChainageEtape2 ");


							CreaRsaChain();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.CreationTableInfoRSA), "Creation Table InfoRSA ");


							CreerTableInfoRSA();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.CtlSejNonValorises), "CtlSejNonValorises ");


							ControleSejoursNonValorises();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.TraitFichComp), "InitListFichCompFinessGEO");

							InitListFichCompFinessGEO();
							// Most arguments are fields set above, but the dialysis and ORP paths
							// are passed straight from this method's parameters.
							IntegreToutesDissocs(ficTra,
							                     fichierIni.ReadString("INFOCOURANTES", "FICTRA_MED_RPS_ENCODAGE"),
							                     FicMedTransf,
							                     sFicAtuEnt,
							                     sFicDmiEnt,
							                     sFicPrestcEnt,
							                     sFicPrestInterEtabEnt,
							                     sFicDialysesPerito,
							                     sFicORP,
							                     NomFicTt(),
							                     sFicRssRetraite,
							                     config.RepBases + "\\",
							                     modeATU);

							// Both branches announce the same step id. Only the text differs, and
							// partial radiations are processed only when radiations is true.
							if (radiations)
							{

								EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.TraitRadiationsPartielles), "TraitRadiationsPartielles");

								TraiteRadiationsPartielles(finess,
									annee,
									periode,
									config.RepTravail);
							}
							else
							{
								EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.TraitRadiationsPartielles), "pas de TraitRadiationsPartielles");
							}

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.TraitFicLegExport), "Crea Fic Leg Et Sta");


							FinaliserFicLegExport();

							RenomFicComp();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.GestionLogFichComp), "Gestion Log Fich Comp");


							LogFicComp();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.CalculNoAno), "Calcul No Ano");


							CalculeNbNumerosAnonymesDistincts();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.Finalisation), "Finalisation");


							FinTrait();

							// EnvoyerElemEncours;
							EnvoiElemEncours(Convert.ToInt32(Quatevia.GENRSA.Etapes.Genrsa.FinTraitement), "Fin Traitement");
						}
						else
							throw new commun.OException("Le fichier Hôpital n'est pas correct !" + commun.Cste.fr + commun.Cste.SJustFinessetDate);
					}
					else
					{
						// The legend export is finalised before throwing, so it exists even when
						// no child detection was possible.
						FinaliserFicLegExport();
						throw new commun.OException("Le traitement a rencontré des erreurs fatales qui ont empêché la détection des enfants !" + commun.Cste.fr + commun.Cste.SJustFinessetDate);
					}
				}
				else
					throw new commun.OException("Le fichier R.S.S. ne produit pas un R.S.A. électronique normé !" + commun.Cste.fr + commun.Cste.SJustFinessetDate);

			}
			catch (Exception ex)
			{
				// The user sees a message box first. The exception then thrown carries ex's
				// message and ex.InnerException, not ex itself.
				string s = "Erreur";
				MessageBox.Show("Traitement plante :" + commun.Cste.fr + ex.Message, s, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				throw new commun.OException("Attention! Echec du traitement" + commun.Cste.fr + Environment.NewLine + ex.Message, ex.InnerException);
			}
			finally
			{
				// SupprFinTrait runs after success and after any failure, including the initial
				// RSS check.
				SupprFinTrait();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitListFichCompFinessGEO()
		{
			try
			{
				// Non-blank FinessJuridique values are collected from the nogeo column of the
				// FINESS table and reduced to distinct values. For example, rows with "A", "", "A"
				// and "B" give the list ["A", "B"].
				var listFiness = TraitCur.CentreFiness.RechListFinessParCol(ControlFiness.NomColonne.nogeo, TraitCur.NomTableFiness);
				var finessNonVide = listFiness.Where(x => string.IsNullOrWhiteSpace(x.FinessJuridique) == false);
				var idistincts = finessNonVide.Select(x => x.FinessJuridique).Distinct();

				// The record set is reset and the static FinessGeo list is replaced, not appended
				// to, so each run starts from this run's values only.
				RazRecordSet(this.TraitCur.NomTableFiness);
				QUATEVIA.API.PP.GENRSA.MoteurLibttficpat.FinessGeo = new List<string>();
				foreach (var i in idistincts)
					QUATEVIA.API.PP.GENRSA.MoteurLibttficpat.FinessGeo.Add(i);
			}// fin try
			catch (Exception ex)
			{
				// Errors are only shown to the user and are not rethrown, so TraitementSejours
				// continues with whatever FinessGeo holds.
				MessageBox.Show("Traitement plante :" + Environment.NewLine + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreerTableInfoRSA()
		{
			string sRsaOutFile = "";

#pragma warning disable 219


			QUATEVIA.API.PP.UTILS.BD.BDLib DbLib = null;
#pragma warning restore 219

			// Both temporary databases are deleted before extraction and again in the finally
			// block, so none is left behind even when a step fails.
			sRsaOutFile = "ROUT.mdb";

			try
			{
				File.Delete(string.Concat(config.RepTravail, "\\Exportation\\", sRsaOutFile));
				File.Delete(config.RepTravail + "\\Exportation_W\\RSS.mdb");

				string srsaName = string.Concat(config.RepTraitement, "\\Exportation\\", NomFicTt(), ".rsa");

				//Verification copie OK 
				if (ExtraitInfosRsa(srsaName, sRsaOutFile, config.RepTravail, config.RepBases + "\\Exportation_W\\RSS.mdb") == 0)
				{
					DbLib = new QUATEVIA.API.PP.UTILS.BD.BDLib(this.OTraitCur.DataConnexion);
					DbLib.ExecuteSql("OPEN");
					// The extracted database is attached under the alias DbSource, and its
					// presence is checked at once before any view is built.
					DbLib.AttacherBase(string.Concat(config.RepTravail, "\\Exportation\\", sRsaOutFile), "DbSource", 1);

					if (DbLib.BaseAttachee("DbSource") == false)
					{
						throw new Exception("Attention!  Une Erreur est survenue " + Environment.NewLine + "Le traitement est annulé");
					}

					// V_PREF, V_MED_BAS, V_RUM_BAS, V_MED, V_RUM and V_GHS are dropped before the
					// CREATE statements, so a rerun on the same connection can recreate them.
					DbLib.ExecuteSql("drop view V_PREF");

					// DATEREF is ANNEE and PERIODE joined by a dot, and rows are ordered with the
					// highest SSEQ first.
					DbLib.ExecuteSql("CREATE VIEW V_PREF AS SELECT NOFINESS, ANNEE||'.'||PERIODE as DATEREF, NLOT, SSEQ FROM INFOCOURANTES ORDER BY SSEQ DESC");

					DbLib.ExecuteSql("drop view V_MED_BAS");
					DbLib.ExecuteSql("drop view V_RUM_BAS");
					DbLib.ExecuteSql("drop view V_MED");
					DbLib.ExecuteSql("drop view V_RUM");
					DbLib.ExecuteSql("drop view V_GHS");

					// Each IIF takes the value from the seventh character onward when the field is
					// not blank. Otherwise the column is Null.
					DbLib.ExecuteSql("CREATE VIEW V_MED_BAS AS SELECT max(RSAEncoursN.A488) as AP_PMSI, RSAEncoursN.A475 as VERSIONNUMBER, nofiness as IDENTIFICATIONKEY,a3foj_med as AP_ID" +
					 ",IIF (RSAEncoursN.A299 <> ' ', (Mid(RSAEncoursN.A299,7)),Null)" +
					 ",IIF (RSAEncoursN.A286 <> ' ', (Mid(RSAEncoursN.A286,7)),Null)" +
					 ",IIF (RSAEncoursN.A273 <> ' ', (Mid(RSAEncoursN.A273,7)),Null)" +
					 ",IIF (RSAEncoursN.A260 <> ' ', (Mid(RSAEncoursN.A260,7)),Null)" +
					 ",IIF (RSAEncoursN.A247 <> ' ', (Mid(RSAEncoursN.A247,7)),Null)" +
					 ",IIF (RSAEncoursN.A52 <> ' ', (Mid(RSAEncoursN.A52,7)),Null)" +
					 ",IIF (RSAEncoursN.A39 <> ' ', (Mid(RSAEncoursN.A39,7)),Null)" +
					 ",IIF (RSAEncoursN.A26 <> ' ', (Mid(RSAEncoursN.A26,7)),Null)" +
					 ",IIF (RSAEncoursN.A13 <> ' ', (Mid(RSAEncoursN.A13,7)),Null)" +
					 ",IIF (RSAEncoursN.A234 <> ' ', (Mid(RSAEncoursN.A234,7)),Null)" +
					 ",IIF (RSAEncoursN.A312 <> ' ', (Mid(RSAEncoursN.A312,7)),Null)" +
					 ",3 AS AP_TYPE" +
					 " FROM RSAEncoursN GROUP BY RSAEncoursN.A299, RSAEncoursN.A286, RSAEncoursN.A273, RSAEncoursN.A260, RSAEncoursN.A247, RSAEncoursN.A52, RSAEncoursN.A39,RSAEncoursN.A26, RSAEncoursN.A13, RSAEncoursN.A234, RSAEncoursN.A312, RSAEncoursN.A475, RSAEncoursN.A3F00, RSAEncoursN.A3F01, RSAEncoursN.A488, nofiness, a3foj_med");
					//GROUP pour ne prendre qu'une seule fois le BBD , pmsi , numseqenfant

					DbLib.ExecuteSql("CREATE VIEW V_RUM_BAS AS SELECT RSAEncoursN.A129 as RUM_NUMERORUM, RSAEncoursN.A13 as RUM_ANAPSEUDOID, RSAEncoursN.A04 as RUM_DATESORTIERUM, RSAEncoursN.A02 as RUM_DATEENTREERUM" +
						 ", RSAEncoursN.A220 as RUM_ZR2ENTREEADM, RSAEncoursN.A10 as RUM_MODEENTREEADM, RSAEncoursN.A3F06 as RUM_ZR2ENTREEREA, RSAEncoursN.A3F07 as RUM_ZR2ENTREEAPUI, RSAEncoursN.A3F09 as RUM_MODEENTREEAPUI, RSAEncoursN.A07 as RUM_DESTINATION, RSAEncoursN.A3F03 as RUM_ZR2SORTIEREA, RSAEncoursN.A04 as RUM_SORTIEREA, RSAEncoursN.A3F04 as RUM_ZR2SORTIEAPUI" +
						 ", RSAEncoursN.A3F08 as RUM_MODESORTIEAPUI, RSAEncoursN.A3E00 as RUM_DIAGNPRINC, RSAEncoursN.A3F05 as RUM_MOTIFALD, RSAEncoursN.A3F00 as RUM_GHM, RSAEncoursN.A3F01 as RUM_ZR2GHM, RSAEncoursN.A3F02 as RUM_SEVMASTER, RSAEncoursN.A08 as RUM_SERVICE" +
						 ", RSAEncoursN.A12 as RUM_MODETARIF, RSAEncoursN.A3F12 as RUM_REMBERR" +
						 ", RSAEncoursN.A15 as RUM_POIDSENFANT, RSAEncoursN.A189 as RUM_CODECOMHOSPORIGINE, RSAEncoursN.A190 as RUM_CODECOMMEUPDTO, RSAEncoursN.A191 as RUM_CODECOMFIN" +
						 ", RSAEncoursN.A118 as RUM_NBJOURENSM, RSAEncoursN.A3F13 as RUM_NBJOURVALO, RSAEncoursN.A3F14 as RUM_NBJOURLOA, RSAEncoursN.A3F15 as RUM_NBJOURAGRAFF" +
						 ", RSAEncoursN.A120 as RUM_TYPEGHTITRE, RSAEncoursN.A3F10 as RUM_PVESTITREREF, RSAEncoursN.A121 as RUM_CODEMODEENTREE, RSAEncoursN.A122 as RUM_CODEMODEREGLEMENT" +
						 ", RSAEncoursN.A3F11 as RUM_CODERACHAT, RSAEncoursN.A123 as RUM_NUMEROAVISGHT, RSAEncoursN.A169 as RUM_NURUM, RSAEncoursN.A261 as RUM_SPECIALITE, RSAEncoursN.A268 as RUM_REGIMETEP, RSAEncoursN.A269 as RUM_RANGTEP, RSAEncoursN.A312 as RUM_NORENDU" +
						 " FROM RSAEncoursN");

					// RUM_GHS_EXHAUSTIF starts at the eighth character, while the other IIF
					// columns start at the seventh. RUM_GHS_CALCUL takes CNI133 from the seventh
					// character when both CNI131 and CNI133 are non-blank, and otherwise takes
					// CNI13D unchanged.
					DbLib.ExecuteSql("CREATE VIEW V_RUM_COR AS SELECT CORRespM.CNI101T as RUM_NUMERORUM" +
						 ",IIF(CORRespM.CNI131 <> ' ',Mid(CORRespM.CNI131,7),Null)  as RUM_GHS" +
						 ",IIF(CORRespM.CNI133 <> ' ',Mid(CORRespM.CNI133,7),Null) as RUM_GHS_RSA" +
						 ",IIF(CORRespM.CNI136 <> ' ',Mid(CORRespM.CNI136,7),Null) as RUM_GHS_NIVALO" +
						 ",IIF(CORRespM.CNI13D <> ' ',Mid(CORRespM.CNI13D,8),Null) as RUM_GHS_EXHAUSTIF" +
						 ",IIF((CORRespM.CNI131 <> ' ' And CORRespM.CNI133 <> ' '),Mid(CORRespM.CNI133,7),(CORRespM.CNI13D)) as RUM_GHS_CALCUL" +
						 ",CORRespM.CNI134 as RUM_COEF_UM" +
						 ",CORRespM.CNI135 as RUM_PRIX_UM" +
						 ",CORRespM.CNI108 as RUM_COEF_EXCEPTION" +
						 ",CORRespM.CNI13B as RUM_COEF_HC" +
						 ",CORRespM.CNI13U as RUM_COEF_DIVERS" +
						 " FROM CORRespM");


					// The inner join keeps only RUM numbers present in both V_RUM_BAS and
					// V_RUM_COR.
					DbLib.ExecuteSql("CREATE VIEW V_RUM AS SELECT V_RUM_BAS.*, V_RUM_COR.RUM_GHS, V_RUM_COR.RUM_GHS_RSA, V_RUM_COR.RUM_GHS_NIVALO, V_RUM_COR.RUM_GHS_EXHAUSTIF, V_RUM_COR.RUM_GHS_CALCUL, V_RUM_COR.RUM_COEF_UM, V_RUM_COR.RUM_PRIX_UM, V_RUM_COR.RUM_COEF_EXCEPTION, V_RUM_COR.RUM_COEF_HC, V_RUM_COR.RUM_COEF_DIVERS FROM V_RUM_BAS INNER JOIN V_RUM_COR ON V_RUM_BAS.RUM_NUMERORUM = V_RUM_COR.RUM_NUMERORUM");

					// V_GHS returns one row per GHSGA_A_NUMDAR, each column taken as the MAX over
					// that group.
					DbLib.ExecuteSql("CREATE VIEW V_GHS AS SELECT GHSGA_A_INFO.GHSGA_A_NUMDAR, MAX(GHSGA_A_INFO.GHSGA_A_RUM_ENTREE) AS GHSGA_A_RUM_ENTREE, MAX(GHSGA_A_INFO.GHSGA_A_RUM_SORTIE) AS GHSGA_A_RUM_SORTIE " +
													", MAX(GHSGA_A_INFO.GHS) AS GHS, MAX(GHSGA_A_INFO.GHS_GA) AS GHS_GA, MAX(GHSGA_A_INFO.RSA_ZGA) AS RSA_ZGA, MAX(GHSGA_A_INFO.GHS_GA_CODE) AS GHS_GA_CODE, MAX(GHSGA_A_INFO.GHS_GA_NBJGA) AS GHS_GA_NBJGA, MAX(GHSGA_A_INFO.GHS_SEJOUR) AS GHS_SEJOUR, MAX(GHSGA_A_INFO.GHS_AO_ZGA) AS GHS_AO_ZGA  " +
														" FROM GHSGA_A_INFO GROUP BY GHSGA_A_INFO.GHSGA_A_NUMDAR");

				}
				else
					throw new Exception("Attention!  Recupération fichier informations RSA impossible " + Environment.NewLine + "Le traitement est annulé");
			}
			catch (Exception ex)
			{
				// The exception is rethrown, and the finally block still deletes both temporary
				// files.
				throw ex;
			}
			finally
			{
				File.Delete(string.Concat(config.RepTravail, "\\Exportation\\", sRsaOutFile));
				File.Delete(config.RepTravail + "\\Exportation_W\\RSS.mdb");
			}
		} //fin CreationTableInfoRSA



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TraitementFormatFmtAnoHosp(string pFicAnoHospSortie)
		{
			// The file is converted from the EnTraitement folder into the given output folder. A
			// false result becomes an exception.
			if (!ConvertitFmtAnoHosp(config.RepApplication + "\\EnTraitement\\", pFicAnoHospSortie))
			{
				throw new Exception("Attention! Problème de copie de fichier ANO HOSP !");
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public int NbEnregRejetesNonConformes()
		{
			string[] tabMotif;
			int iNbDossierRejNonConforme;

			// The log is read with the system default encoding until the first line containing the
			// tab-separated header is found. The trimmed line is split at its first space, and the
			// leading token is returned when it parses as an integer. For example, "12
			// Ordre\tDate..." gives 12. No header line, or a non-numeric leading token, gives 0.
			using (StreamReader sr = new StreamReader(g_FicLog, Encoding.Default))
			{
				string line;

				while ((line = sr.ReadLine()) != null)
				{
					if (line.Contains("Ordre" + '\t' + "Date" + '\t' + "Heure" + '\t' + "Code\tDetail"))
					{
						tabMotif = line.TrimStart().Split(new char[] { ' ' }, 2);
						if (tabMotif.Length > 1 && Int32.TryParse(tabMotif[0], out iNbDossierRejNonConforme))
							return iNbDossierRejNonConforme;
						return 0;
					}
				} // fin while
			}
			return 0;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ControleSejoursNonValorises()
		{
			try
			{
				Quatevia.GENRSA.CtrlValSejour ctrlSejVal = new Quatevia.GENRSA.CtrlValSejour();
				string nomFic = NomFicTt();

				// Object definitions are loaded from the .rsa file in the Exportation folder
				// before the check runs on the .tra file. Any failure is rethrown with its message
				// and stack trace.
				ctrlSejVal.DefinitionClassObjets(string.Concat(config.RepTraitement, "\\Exportation\\", nomFic, ".rsa"));

				ctrlSejVal.Execute(string.Concat(config.RepTravail, "\\", nomFic, ".tra"));

				ctrlSejVal.Close();
			}
			catch (Exception ex)
			{
				throw new Exception("Erreur lors du contrôle des séjours non valorisés " + commun.Cste.fr + ex.Message + commun.Cste.fr + ex.StackTrace, ex);
			}
		} // fin ControleSejoursNonValorises


		/// <summary>
		/// Conversion du fichier d'entrée et contrôle du format RSS
		/// </summary>	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public long CreaFicEpur(string ficRSSEntree, out string ficRSSEpure, string param)
		{
			long nexpur;
			long nexreff;
			long nexreffbis;
			int longueurLigneMax;
			int sizBloc;
			string formatEntree;
			string resTmp;
			int nbErreurs;
			QUATEVIA.API.PP.UTILS.Any2ansi convRss;
			string ficControle;

			nexpur = nexreff = nexreffbis = 0;
			longueurLigneMax = sizBloc = 0;
			formatEntree = string.Empty;
			resTmp = string.Empty;
			ficRSSEpure = string.Concat(config.RepTravail, "\\", NomFicTt());
			nbErreurs = 0;
			convRss = new QUATEVIA.API.PP.UTILS.Any2ansi();

			// Only "RSS" and "INFORETRAIT" set an output path and the line and block sizes. RSS
			// writes a .rss file with lines up to 165 characters, and INFORETRAIT writes a .txt
			// file with 28-character lines.
			switch (param)
			{
				case "RSS":
					resTmp = ficRSSEpure + ".rss";
					formatEntree = config.RepFormats + "";
					longueurLigneMax = 165;
					sizBloc = 30000;
					break;
				case "INFORETRAIT":
					resTmp = ficRSSEpure + ".txt";
					formatEntree = config.RepFormats + "";
					longueurLigneMax = 28;
					sizBloc = 28;
					break;
			}

			try
			{
				FileInfo fi = new System.IO.FileInfo(ficRSSEntree);

				convRss.any2ansi(fi.FullName,
							 resTmp,
							 formatEntree,
							 true,
							 longueurLigneMax, sizBloc,
							 out nexpur, out nexreff, out nexreffbis);

				// For RSS only, the converted file is checked. A failed check returns -1.
				// Otherwise the checked file replaces the converted one and the error count is
				// kept. Any RUM with an empty UM number sets TraitementBloque.
				if (param == "RSS")
				{
					ficControle = config.RepTravail + "";
					CtrlFormatRSS.CtrlRSS.rssEnMajuscules = true;

					if (!ControleFichierRss(resTmp, ficControle, config.RepFormats + ""))
						return -1;

					RemplaceFichier(ficControle, resTmp);
					nbErreurs = CtrlFormatRSS.CtrlRSS.iNbErreur;

					if (CtrlFormatRSS.CtrlRSS.nbRumNoUMVide > 0)
						TraitementBloque = true;
				}
			}
			catch (Exception exp)
			{
				// Conversion errors are only shown in a message box, and the method goes on to
				// compute its result from the counters as they stand.
				string message = "Le traitement TRA a planté CreaFicEpur() !! " + param;
				message = string.Concat(message, Environment.NewLine, Environment.NewLine, exp.Message);
				MessageBox.Show(message);
			}

			// The out path becomes the converted file including its extension.
			ficRSSEpure = resTmp;
			// The format errors are added to nexreffbis. A result of nexpur 0 gives -1, and a
			// total equal to nexpur also gives -1. For example, nexpur 100, nexreffbis 3 and
			// nbErreurs 2 return 5.
			nexreffbis += nbErreurs;

			if (nexpur == 0)
				return -1;

			if (nexpur != nexreffbis)
				return nexreffbis;

			return -1;
		}
	}
}
