/*
 * Runs the TraitUM processing steps against fixed sample text files and a Jet test database, then
 * checks each result by reading tables back through AccesBD. Every test shares one TraitUM
 * instance and one connection, so tables such as UM_TYP, UM_DBL, UM_SS_DBL, UM_CHOIX, LISTE_UM and
 * UM_COM carry over from call to call. Each test therefore rebuilds its own starting state through
 * helper chains: FonctionsInter (CreaFicCvs then CreaTabIni), FonctionsInter2 (TraitUmFic2Tab then
 * CreaTabDbl) and CreaLISTE_UM, which adds the grid and LISTE_UM steps on top. Every assertion
 * passes the expected value first and the TraitUM result second.
 */
using System;
using System.IO;
using System.Data;
using csUnit;
using Utilite;
using QUATEVIA.util;
using QUATEVIA.API.PP.UTILS.BD;
using System.Windows.Forms;
using Microsoft.Win32;
using ETAPESTT;

namespace UtilRecUM
{
	/// <summary>
	/// Test methods take no arguments and carry the "test" prefix. Helpers FonctionsInter,
	/// FonctionsInter2 and CreaLISTE_UM are the shared setup paths.
	/// </summary>
	public class UMDefTest
	{
		#region "variables"
		/// <summary>
		/// Single TraitUM instance used by every test, so any state it keeps lasts across calls on
		/// this object.
		/// </summary>
		ETAPESTT.TraitUM monEtap= new ETAPESTT.TraitUM();
		/// <summary>
		/// Ends with a backslash so sample file names such as "112.txt" can be appended directly.
		/// </summary>
		string sDirFic;
		/// <summary>
		/// Used both to prepare the database (DROP and UPDATE statements) and to read back the
		/// tables the TraitUM steps produce.
		/// </summary>
		QUATEVIA.API.PP.UTILS.BD.AccesBD OConn;
		string sDir;
		#endregion
		public UMDefTest()
		{
			// Jet OLE DB connection string on the test .mdb; the verbatim literal keeps the path
			// backslashes as they are.
			OConn= new AccesBD("provider = Microsoft.Jet.OLEDB.4.0;Data Source= "+@"E:\Projet_subversion\MCO\genrsa\bin\Release\test_UM\bd\UMessai.mdb");
			
			this.sDirFic= @"E:\Projet_subversion\MCO\genrsa\bin\Release\test_UM\";
			sDir= @"E:\Projet_subversion\MCO\genrsa\bin\Release\test_UM";
		}

		
		/// <summary>
		/// Left empty, so nothing is reset between tests and each test must drop or rebuild the
		/// tables it relies on.
		/// </summary>
		public void SetUp(){


		}

				public void TearDown(){
				}

				/// <summary>
				/// test si existence bd
				/// </summary>
		public void testExistenceBd()
		{
			// Checks a database under the sys folder, not the test database opened in the
			// constructor.
			csUnit.Assert.Equals(true,Utilite.Util.Exist(@"E:\Projet_subversion\MCO\genrsa\bin\Release\sys\bd\genrsa.mdb"));
		}


		/// <summary>
		/// essai de reussite
		/// </summary>
		public void testTraitReel1()
		{
			// CreaFicCvs reports success as a bool; the 112_dbl sample is expected to succeed.
			csUnit.Assert.Equals(true,monEtap.CreaFicCvs(sDirFic+"112_dbl.txt"));
		}

		/// <summary>
		/// essai creation des dt pour tests de contenu
		/// </summary>
		public void testTraitReel2()
		{
			// CreaTabIni takes no file argument, so it works on whatever intermediate file an
			// earlier CreaFicCvs call left behind.
			csUnit.Assert.Equals(true,monEtap.CreaTabIni());
		}

		public void testTraitReel3()
		{
			// No assertion: the test passes as long as TraitUmDejPrst throws nothing against the
			// current database state.
			monEtap.TraitUmDejPrst();
		}
		public void testTraitReel4()
		{
			// Same pattern: only an exception from TraitSiDbl makes this fail.
			monEtap.TraitSiDbl();
		}

		public void testTraitReel5()
		{
			DataTable dt= new DataTable();
			// UM_DBL is read into a table named DBL_TEMP and handed to CalculDS, which returns a
			// new table (with a DS column, see testCalculDS).
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			dt.Dispose();
		}

		public void testTraitReel6()
		{
			DataTable dt= new DataTable();
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			// TabDefChoixUm consumes the CalculDS output, so CalculDS must run first.
			monEtap.TabDefChoixUm(dt);
			dt.Dispose();
		}

		public void testRenvoiFicUm()
		{
			// The 109 sample maps to no format file (empty string), while the 112 sample maps to
			// the 111_112.fmt file in the fmt subfolder.
			csUnit.Assert.Equals("",monEtap.RenvoiFicUm(sDirFic+"109.txt"));
			csUnit.Assert.Equals(@"E:\Projet_subversion\MCO\genrsa\bin\Release\test_UM\fmt\111_112.fmt",monEtap.RenvoiFicUm(sDirFic+"112.txt"));
		}



		/// <summary>
		/// essai de creation du fichier interm qui sera traite ensuite par Access
		/// </summary>
		public void testCreaFicCvsFaux()
		{
			// Negative case: after processing the 109 sample, no fic_um.txt may exist. A file left
			// in fmt by an earlier run would make this fail.
			monEtap.CreaFicCvs(sDirFic+"109.txt");
			csUnit.Assert.Equals(false,Utilite.Util.Exist(sDirFic+@"fmt\fic_um.txt"));
		}

		public void testCreaFicCvsVrai()
		{
			 // Positive case: the 112_dbl sample must produce fic_um.txt in the fmt subfolder.
			 monEtap.CreaFicCvs(sDirFic+"112_dbl.txt");
			 csUnit.Assert.Equals(true,Utilite.Util.Exist(sDirFic+@"fmt\fic_um.txt"));
		}

		/// <summary>
		/// importation du fichier csv ds um
		/// </summary>
		public void testImporterFichierVrai()
		{
			 DataTable dt = new DataTable();
			 // FileInfo reads the file system lazily on first property access, so Exists below
			 // reflects the state after the import rather than at construction.
			 FileInfo file= new FileInfo(sDirFic+@"fmt\fic_um.txt");
			monEtap.CreaFicCvs(sDirFic+"112_dbl.txt");
			OConn.doREQ_ACT("DROP TABLE UM_TYP"); //si pas supprimer on pourra jamais reprendre la table et l'utiliser comme temmplate
			 // Recreates UM_TYP from the intermediate file produced just above; this needs the
			 // DROP on the previous line to have removed the old table.
			 OConn.ImporterFichier(file.FullName,"UM_TYP",1);
			 dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","IMPORT");
			// Only the presence of the file is asserted; the rows selected into dt are not
			// inspected.
			csUnit.Assert.Equals(true,file.Exists);
			dt.Dispose();
		}

		public void testImporterFichierFaux()
		{
			DataTable dt= new DataTable();
			FileInfo file= new FileInfo(sDirFic+@"fmt\fic_um.txt");
			// With the 109 sample the import is still attempted, and the test expects the
			// intermediate file to be absent.
			monEtap.CreaFicCvs(sDirFic+"109.txt");
			OConn.doREQ_ACT("DROP TABLE UM_TYP");
			OConn.ImporterFichier(file.FullName,"UM_TYP",1);
			csUnit.Assert.Equals(false,file.Exists);
			dt.Dispose();
		}

		/// <summary>
		/// tester si la table est bien créee
		/// </summary>
		public void testCreaTabIni20()
		{
			DataTable dt= new DataTable();
			monEtap.CreaFicCvs(sDirFic+"112_dbl.txt");
			monEtap.CreaTabIni();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","UM_TYP_TEMP");
			// For the 112_dbl sample CreaTabIni must leave exactly 20 rows in UM_TYP.
			csUnit.Assert.Equals(20,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// tester si la table est bien créee
		/// </summary>
		public void testCreaTabIni10()
		{
			DataTable dt= new DataTable();
			monEtap.CreaFicCvs(sDirFic+"112_10lignes.txt");
			monEtap.CreaTabIni();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","UM_TYP_TEMP");
			// For the 112_10lignes sample the expected count is 10, so UM_TYP is rebuilt from the
			// new file rather than appended to.
			csUnit.Assert.Equals(10,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// Shared setup: CreaTabIni has no path parameter, so the intermediate file must be written
		/// first.
		/// </summary>
		private void FonctionsInter(string sText)
		{
			monEtap.CreaFicCvs(sText);
			monEtap.CreaTabIni();
		}

		/// <summary>
		/// After CreaTabDbl, rows end up split between UM_DBL and UM_SS_DBL. For the 112 sample the
		/// expected split is 0 and 1.
		/// </summary>
		public void testCreaTabDbl112()
		{
			DataTable dt= new DataTable();
			FonctionsInter(sDirFic+"112.txt");
			monEtap.CreaTabDbl();
			// The catch only rethrows; the finally block disposes the table even when an assertion
			// throws.
			try
			{
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(0,dt.Rows.Count);
				// Empties the first result before dt is pointed at the UM_SS_DBL query.
				dt.Clear();
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_SS_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(1,dt.Rows.Count);
			}
			catch
			{
				throw;
			}
			finally
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// For 112_dbl the expected split is 16 rows in UM_DBL and 2 in UM_SS_DBL.
		/// </summary>
		public void testCreaTabDbl112_dbl()
		{
			DataTable dt= new DataTable();
			FonctionsInter(sDirFic+"112_dbl.txt");
			monEtap.CreaTabDbl();
			try
			{
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(16,dt.Rows.Count);
				dt.Clear();
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_SS_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(2,dt.Rows.Count);
			}
			catch
			{
				throw;
			}
			finally
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// For 112_quedbl every one of its 20 rows lands in UM_DBL and none in UM_SS_DBL.
		/// </summary>
		public void testCreaTabDbl112_quedbl()
		{
			DataTable dt= new DataTable();
			FonctionsInter(sDirFic+"112_quedbl.txt");
			monEtap.CreaTabDbl();
			try
			{
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(20,dt.Rows.Count);
				dt.Clear();
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_SS_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(0,dt.Rows.Count);
			}
			catch
			{
				throw;
			}
			finally
			{
				dt.Dispose();
			}
		}
		/// <summary>
		/// For the 112_vide sample the split is 0 and 1, the same as the plain 112 sample.
		/// </summary>
		public void testCreaTabDblVide()
		{
			DataTable dt= new DataTable();
			FonctionsInter(sDirFic+"112_vide.txt");
			monEtap.CreaTabDbl();
			try
			{
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(0,dt.Rows.Count);
				dt.Clear();
				dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_SS_DBL","UM_TYP_TEMP");
				csUnit.Assert.Equals(1,dt.Rows.Count);
			}
			catch
			{
				throw;
			}
			finally
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// Among these samples only 109 makes TraitUmFic2Tab return false; the vide and null
		/// samples still count as success.
		/// </summary>
		public void testTraitUmFic2Tab()
		{
			csUnit.Assert.Equals(true,monEtap.TraitUmFic2Tab(sDirFic+"112.txt"));
			csUnit.Assert.Equals(false,monEtap.TraitUmFic2Tab(sDirFic+"109.txt"));
			csUnit.Assert.Equals(true,monEtap.TraitUmFic2Tab(sDirFic+"112_vide.txt"));
			csUnit.Assert.Equals(true,monEtap.TraitUmFic2Tab(sDirFic+"112_null.txt"));
			csUnit.Assert.Equals(true,monEtap.TraitUmFic2Tab(sDirFic+"112_dbl.txt"));
			csUnit.Assert.Equals(true,monEtap.TraitUmFic2Tab(sDirFic+"112_quedbl.txt"));
		}

		/// <summary>
		/// Main setup chain for the later tests: load the file into tables, then split duplicates
		/// into UM_DBL and UM_SS_DBL.
		/// </summary>
		private void FonctionsInter2(string sTexte)
		{
			monEtap.TraitUmFic2Tab(sTexte);
			monEtap.CreaTabDbl();
		}

		/// <summary>
		/// VerifSiDbl is expected true for 112_dbl and 112_quedbl, which are the samples with rows
		/// in UM_DBL (16 and 20 in the tests above), and false for the others.
		/// </summary>
		public void testVerifSiDbl()
		{
			FonctionsInter2(sDirFic+"112.txt");
			csUnit.Assert.Equals(false,monEtap.VerifSiDbl());
			FonctionsInter2(sDirFic+"112_dbl.txt");
			csUnit.Assert.Equals(true,monEtap.VerifSiDbl());
			FonctionsInter2(sDirFic+"112_vide.txt");
			csUnit.Assert.Equals(false,monEtap.VerifSiDbl());
			FonctionsInter2(sDirFic+"test_positions.txt");
			csUnit.Assert.Equals(false,monEtap.VerifSiDbl());
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			csUnit.Assert.Equals(true,monEtap.VerifSiDbl());
		}
		
		/// <summary>
		/// CreaTabDtIni fills UM_CHOIX: 9 rows for 112_quedbl, the same count testTabDefChoixUm
		/// expects from TabDefChoixUm.
		/// </summary>
		public void testInitializeDtIni()
		{
			DataTable dt= new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			monEtap.CreaTabDtIni();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_CHOIX","UM_TEMP");
			csUnit.Assert.Equals(9,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// For 112_dbl the expected UM_CHOIX count drops to 5.
		/// </summary>
		public void testInitializeDtIni2()
		{
			DataTable dt= new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			monEtap.CreaTabDtIni();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_CHOIX","UM_TEMP");
			csUnit.Assert.Equals(5,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// RenvoiDateTime reads an eight-character day-month-year string. A leading space stands
		/// for a single-digit day or month: " 1102005" is day " 1", month "10", year "2005". An
		/// all-zero string yields new DateTime(), that is DateTime.MinValue, instead of throwing.
		/// </summary>
		public void testRenvoiDate10_8()
		{
			DateTime dt= new DateTime(2005,10,10);
			DateTime dt2= new DateTime(2004,10,10);
			DateTime dt3= new DateTime(2005,10,1);
			DateTime dt4= new DateTime(2005,1,1);
			csUnit.Assert.Equals(dt,monEtap.RenvoiDateTime("10102005"));
			csUnit.Assert.Equals(dt2,monEtap.RenvoiDateTime("10102004"));
			csUnit.Assert.Equals(dt3,monEtap.RenvoiDateTime(" 1102005"));
			csUnit.Assert.Equals(dt4,monEtap.RenvoiDateTime(" 1 12005"));
			csUnit.Assert.Equals(new DateTime(),monEtap.RenvoiDateTime("00000000"));
		}


		/// <summary>
		/// For 112_quedbl, CalculDS must return 3 columns, with DS read back as "10" and "11" in
		/// the first two rows.
		/// </summary>
		public void testCalculDS()
		{
			DataTable dt=new DataTable();
			DataTable dt2= new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt2= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals("10",dt2.Rows[0]["DS"].ToString());
			csUnit.Assert.Equals("11",dt2.Rows[1]["DS"].ToString());
			csUnit.Assert.Equals(3,dt2.Columns.Count);
			dt.Dispose();
			dt2.Dispose();
		}

		public void testCalculDS2()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			// Blanks both dates of one UM_DBL row; the first returned row is then expected to have
			// DS 0.
			OConn.doREQ_ACT("UPDATE UM_DBL SET DATE_ENT = '',DATE_SOR= '' WHERE UM_DBL.UM ='9997' AND UM_DBL.TYPUM = '01'");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals(0,dt.Rows[0]["DS"]);
			dt.Dispose();
		}
		public void testCalculDS3()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			// Only the exit date is blanked; DS is still expected to be 0.
			OConn.doREQ_ACT("UPDATE UM_DBL SET DATE_SOR= '' WHERE UM_DBL.UM ='9997' AND UM_DBL.TYPUM = '01'");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals(0,dt.Rows[0]["DS"]);
			dt.Dispose();
		}

		
		public void testCalculDS4()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			// Only the entry date is blanked; DS is expected to be 0.
			OConn.doREQ_ACT("UPDATE UM_DBL SET DATE_ENT= '' WHERE UM_DBL.UM ='9997' AND UM_DBL.TYPUM = '01'");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals(0,dt.Rows[0]["DS"]);
			dt.Dispose();
		}

		public void testCalculDS5()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			// Entry date set and exit date blank: DS 0, so a value needs both dates present.
			OConn.doREQ_ACT("UPDATE UM_DBL SET DATE_ENT= '21022005', DATE_SOR= '' WHERE UM_DBL.UM ='9997' AND UM_DBL.TYPUM = '01'");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals(0,dt.Rows[0]["DS"]);
			dt.Dispose();
		}

		public void testCalculDS6()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			// Mirror case with only the exit date set; DS is again expected to be 0.
			OConn.doREQ_ACT("UPDATE UM_DBL SET DATE_ENT= '', DATE_SOR= '22022005' WHERE UM_DBL.UM ='9997' AND UM_DBL.TYPUM = '01'");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			csUnit.Assert.Equals(0,dt.Rows[0]["DS"]);
			dt.Dispose();
		}

		#region methodes utilisées par les tests
		/// <summary>
		/// Builds LISTE_UM from a sample: load and split the file, take the grid table, drop any
		/// existing LISTE_UM, then let MajDefTab write the grid rows into the database.
		/// </summary>
		public void CreaLISTE_UM(string sNomFicier)
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sNomFicier);
			dt=monEtap.RecupDtGridEnrgtMAJ();
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			monEtap.MajDefTab(dt);
			dt.Dispose();
		}
		#endregion 

		/// <summary>
		/// verifier si la table access est bien crée
		/// MAIS pas verifiable ds le form , que ms1112()
		/// </summary>
		public void testCreaTabAccessTemp()
		{
			// Only an exception from CreaTabAccessTemp fails this test; no table content is
			// checked.
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt2= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			monEtap.CreaTabAccessTemp(dt2);
			dt.Dispose();
			dt2.Dispose();
		}

		/// <summary>
		/// TabDefChoixUm on the CalculDS output of 112_quedbl must leave 9 rows in UM_CHOIX.
		/// </summary>
		public void testTabDefChoixUm()
		{
			DataTable dt= new DataTable();
			DataTable dt2= new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			monEtap.TabDefChoixUm(dt);
			dt2= OConn.doREQ_SEL_DT("SELECT * FROM UM_CHOIX","UM_TEMP");
			csUnit.Assert.Equals(9,dt2.Rows.Count);
			dt.Dispose();
			dt2.Dispose();
		}

		/// <summary>
		/// For 112_dbl the same steps must leave 5 rows in UM_CHOIX.
		/// </summary>
		public void testTabDefChoixUm2()
		{
			DataTable dt= new DataTable();
			DataTable dt2= new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.CalculDS(OConn.doREQ_SEL_DT("SELECT * FROM UM_DBL","DBL_TEMP"));
			monEtap.TabDefChoixUm(dt);
			dt2= OConn.doREQ_SEL_DT("SELECT * FROM UM_CHOIX","UM_TEMP");
			csUnit.Assert.Equals(5,dt2.Rows.Count);
			dt.Dispose();
			dt2.Dispose();
		}

		/// <summary>
		/// RenvoiDtUmChoixUm is expected to return 4 rows for 112_quedbl.
		/// </summary>
		public void testRenvoiDtUMChoixUM()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt= monEtap.RenvoiDtUmChoixUm();
			csUnit.Assert.Equals(4,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// For 112_dbl it is expected to return 2 rows.
		/// </summary>
		public void testRenvoiDtUMChoixUM2()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RenvoiDtUmChoixUm();
			csUnit.Assert.Equals(2,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// VerifDonneeUmRempliChoix is true when both recap rows get a TYPE_ASSOCIE. The second
		/// half rebuilds the tables through FonctionsInter2, fills only the first row, and expects
		/// false.
		/// </summary>
		public void testVerifDonneeUmRempliChoix()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RenvoiDtRecapChoixUm();
			dt.Rows[0]["TYPE_ASSOCIE"]="Soins intensifs";
			dt.Rows[1]["TYPE_ASSOCIE"]="Réanimation";
			csUnit.Assert.Equals(true,monEtap.VerifDonneeUmRempliChoix(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RenvoiDtRecapChoixUm();
			dt.Rows[0]["TYPE_ASSOCIE"]="Surveillance continue";
			csUnit.Assert.Equals(false,monEtap.VerifDonneeUmRempliChoix(dt));
			dt.Dispose();
		}


		/// <summary>
		/// tester si le choix utilisateur d'association detype UM est correctement enrgt ds la BD
		/// </summary>
		public void testMajDefTabChoix()
		{
			// MajDefTabChoix writes the two chosen types back. UM_SS_DBL held 2 rows for this
			// sample after CreaTabDbl (testCreaTabDbl112_dbl) and is expected to hold 4
			// afterwards.
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RenvoiDtRecapChoixUm();
			dt.Rows[0]["TYPE_ASSOCIE"]="Soins intensifs";
			dt.Rows[1]["TYPE_ASSOCIE"]="Réanimation";
			monEtap.MajDefTabChoix(dt);
			dt.Clear();
			dt = OConn.doREQ_SEL_DT("SELECT * FROM UM_SS_DBL","UM_TEMP");
			csUnit.Assert.Equals(4,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// RecupDtGridEnrgtMAJ row counts (1, 1, 0, 2 for null, 112, quedbl and dbl) match the
		/// UM_SS_DBL counts seen after CreaTabDbl for the 112, quedbl and dbl samples.
		/// </summary>
		public void testRecupDtGridEnrgtMAJ()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_null.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(1,dt.Rows.Count);
			dt.Clear();
			FonctionsInter2(sDirFic+"112.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(1,dt.Rows.Count);
			dt.Clear();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(0,dt.Rows.Count);
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(2,dt.Rows.Count);
			dt.Clear();
			dt.Dispose();
		}

		/// <summary>
		/// RecupDtGridEnrgtMOD returns LISTE_UM rows that were edited directly in the database,
		/// exposing DATE_EF under the column "Date d'effet". The edit targets the UM value present
		/// in each sample.
		/// </summary>
		public void testRecupDtGridEnrgtMOD()
		{
			DataTable dt=new DataTable();
			CreaLISTE_UM(sDirFic+"112_null.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '01012004',LISTE_UM.VOL= '02'WHERE UM ='9998'");
			dt= monEtap.RecupDtGridEnrgtMOD();
			csUnit.Assert.Equals(1,dt.Rows.Count);
			csUnit.Assert.Equals("01012004",dt.Rows[0]["Date d'effet"].ToString());
			dt.Clear();
			CreaLISTE_UM(sDirFic+"112.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '02012004',LISTE_UM.VOL= '02'WHERE UM ='9999'");
			dt= monEtap.RecupDtGridEnrgtMOD();
			csUnit.Assert.Equals("02012004",dt.Rows[0]["Date d'effet"].ToString());
			csUnit.Assert.Equals(1,dt.Rows.Count);
			dt.Clear();
			// No UPDATE for the quedbl sample, so no row is expected back.
			CreaLISTE_UM(sDirFic+"112_quedbl.txt");
			dt= monEtap.RecupDtGridEnrgtMOD();
			csUnit.Assert.Equals(0,dt.Rows.Count);
			dt.Clear();
			// Two rows are updated and must come back in the order checked below, the 9900 update
			// first.
			CreaLISTE_UM(sDirFic+"112_dbl.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '03012004',LISTE_UM.VOL= '02'WHERE UM ='9900'");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '04012004',LISTE_UM.VOL= '02'WHERE UM ='9997'");
			dt= monEtap.RecupDtGridEnrgtMOD();
			csUnit.Assert.Equals(2,dt.Rows.Count);
			csUnit.Assert.Equals("03012004",dt.Rows[0]["Date d'effet"].ToString());
			csUnit.Assert.Equals("04012004",dt.Rows[1]["Date d'effet"].ToString());
			dt.Clear();
			dt.Dispose();
		}



		/// <summary>
		/// RenvoiTabRef is expected to return 11 rows from the reference data.
		/// </summary>
		public void testRempliComboBoxTypAct()
		{
			DataTable dt= new DataTable();
			dt= monEtap.RenvoiTabRef();
			csUnit.Assert.Equals(11,dt.Rows.Count);
			dt.Dispose();
		}
		
		/// <summary>
		/// IsDateCorrect accepts eight-digit day-month-year strings and rejects letters, a month of
		/// 15 and a ten-digit string.
		/// </summary>
		public void testIsDate()
		{
			csUnit.Assert.Equals(true,monEtap.IsDateCorrect("15111979"));
			csUnit.Assert.Equals(true,monEtap.IsDateCorrect("15112005"));
			csUnit.Assert.Equals(true,monEtap.IsDateCorrect("08111979"));
			csUnit.Assert.Equals(false,monEtap.IsDateCorrect("pasdate"));
			csUnit.Assert.Equals(true,monEtap.IsDateCorrect("08111979"));
			csUnit.Assert.Equals(false,monEtap.IsDateCorrect("30151979"));
			csUnit.Assert.Equals(false,monEtap.IsDateCorrect("1111111111"));

		}

		/// <summary>
		/// RenvoiDate10 turns an eight-digit day-month-year string into the dd/MM/yyyy form. Six
		/// digits, letters, an impossible month, ten digits and the empty string all give "".
		/// </summary>
		public void testRenvoiDate10()
		{
			csUnit.Assert.Equals("15/11/1979",monEtap.RenvoiDate10("15111979"));
			csUnit.Assert.Equals("15/11/2005",monEtap.RenvoiDate10("15112005"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate10("151105"));
			csUnit.Assert.Equals("08/11/1979",monEtap.RenvoiDate10("08111979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate10("pasdate"));
			csUnit.Assert.Equals("08/11/1979",monEtap.RenvoiDate10("08111979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate10("30151979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate10("1111111111"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate10(""));
		}

		/// <summary>
		/// IsNumeriqueNaturel accepts digit-only strings including "0" and "00", and rejects the
		/// empty string, letters and a leading minus sign.
		/// </summary>
		public void testIsNumeriqueNaturel()
		{
			csUnit.Assert.Equals(true,monEtap.IsNumeriqueNaturel("0"));
			csUnit.Assert.Equals(true,monEtap.IsNumeriqueNaturel("00"));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel("a"));
			csUnit.Assert.Equals(true,monEtap.IsNumeriqueNaturel("156"));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel("f4"));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel("5r"));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel(""));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel("-1"));
			csUnit.Assert.Equals(false,monEtap.IsNumeriqueNaturel("-145"));


		}

		/// <summary>
		/// IsNumericValid follows the same rules but also rejects "0" and "00", so only values
		/// above zero pass.
		/// </summary>
		public void testIsNumeriqueValid()
		{
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("0"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("00"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("a"));
			csUnit.Assert.Equals(true,monEtap.IsNumericValid("156"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("f4"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("5r"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid(""));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("-1"));
			csUnit.Assert.Equals(false,monEtap.IsNumericValid("-145"));
		}

		/// <summary>
		/// LignesNonRemplies counts incomplete grid rows; only the 112_dbl grid (2 rows) is
		/// expected to have one.
		/// </summary>
		public void testLignesNonRemplies()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_null.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(0,monEtap.LignesNonRemplies(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(0,monEtap.LignesNonRemplies(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(0,monEtap.LignesNonRemplies(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(1,monEtap.LignesNonRemplies(dt));
			dt.Clear();
			dt.Dispose();
		}

		/// <summary>
		/// VerifDonneeUmRempli is false for exactly the sample where LignesNonRemplies reports an
		/// incomplete row.
		/// </summary>
		public void testVerifDonneesUm()
		{
			DataTable dt=new DataTable();
			FonctionsInter2(sDirFic+"112_null.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(true,monEtap.VerifDonneeUmRempli(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(true,monEtap.VerifDonneeUmRempli(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112_quedbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(true,monEtap.VerifDonneeUmRempli(dt));
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			csUnit.Assert.Equals(false,monEtap.VerifDonneeUmRempli(dt));
			dt.Clear();
			dt.Dispose();
		}

		/// <summary>
		/// ModifTabDefLib rewrites the named column from its label to a code: "99" in the first row
		/// for each sample and "01" in the second row of the 112_dbl grid.
		/// </summary>
		public void testModifTabDefLib()
		{
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			FonctionsInter2(sDirFic+"112_null.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt2=monEtap.ModifTabDefLib(dt,"Type d'autorisation");
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			dt2.Clear();
			dt.Clear();
			FonctionsInter2(sDirFic+"112.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt2=monEtap.ModifTabDefLib(dt,"Type d'autorisation");
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			dt2.Clear();
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt2=monEtap.ModifTabDefLib(dt,"Type d'autorisation");
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			csUnit.Assert.Equals("01",dt2.Rows[1]["Type d'autorisation"]);
			dt2.Clear();
			dt.Clear();
			dt2.Dispose();
			dt.Dispose();
		}

		/// <summary>
		/// ModifTabDefDate turns the slash date typed into the grid back into the eight-digit form,
		/// so "10/10/2004" becomes "10102004".
		/// </summary>
		public void testModifTabDefDate()
		{
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt.Rows[1]["Date d'effet"]="10/10/2004";
			dt2= monEtap.ModifTabDefDate(dt);
			csUnit.Assert.Equals("10102004",dt2.Rows[1]["Date d'effet"]);
			dt2.Clear();
			dt.Clear();
			dt2.Dispose();
			dt.Dispose();
		}

		/// <summary>
		/// ModifTabDef is expected to apply both conversions at once: type labels to codes and
		/// slash dates to eight digits.
		/// </summary>
		public void testModifTabDef()
		{
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			FonctionsInter2(sDirFic+"112_null.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt2= monEtap.ModifTabDef(dt);
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			dt2.Clear();
			dt.Clear();
			FonctionsInter2(sDirFic+"112.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt2= monEtap.ModifTabDef(dt);
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			dt2.Clear();
			dt.Clear();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt.Rows[1]["Date d'effet"]="10/10/2004";
			dt2= monEtap.ModifTabDef(dt);
			csUnit.Assert.Equals("99",dt2.Rows[0]["Type d'autorisation"]);
			csUnit.Assert.Equals("01",dt2.Rows[1]["Type d'autorisation"]);
			csUnit.Assert.Equals("10102004",dt2.Rows[1]["Date d'effet"]);
			dt2.Clear();
			dt.Clear();
			dt2.Dispose();
			dt.Dispose();
		}

		/// <summary>
		/// RenvoiDate8 is the reverse of RenvoiDate10. It accepts slash or dash separators and
		/// expands a two-digit year ("15/11/05" gives "15112005"). A string that is already eight
		/// digits, letters or an impossible month give "".
		/// </summary>
		public void testRenvoiDate8()
		{
			csUnit.Assert.Equals("15111979",monEtap.RenvoiDate8("15/11/1979"));
			csUnit.Assert.Equals("15112005",monEtap.RenvoiDate8("15/11/2005"));
			csUnit.Assert.Equals("15112005",monEtap.RenvoiDate8("15/11/05"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate8("08111979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate8("pasdate"));
			csUnit.Assert.Equals("08111979",monEtap.RenvoiDate8("08-11-1979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate8("30-15-1979"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate8("1111111111"));
			csUnit.Assert.Equals("",monEtap.RenvoiDate8(""));
		}

		/// <summary>
		/// CreaFicCvsDef writes the edited grid, with date and volume filled for the second row, to
		/// the given file path.
		/// </summary>
		public void testCreaFicCvsDef()
		{
			DataTable dt=new DataTable();
			string sFichier= sDirFic+@"\fmt\fic_um_def.txt";
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt.Rows[1]["Date d'effet"]="10/10/2004";
			dt.Rows[1]["Volume d'autorisation"]="2";
			monEtap.CreaFicCvsDef(dt,sFichier);
			csUnit.Assert.Equals(true,new FileInfo(sFichier).Exists);
			dt.Dispose();
		}

		/// <summary>
		/// Only an exception from CreaFicUmDefSchema fails this test.
		/// </summary>
		public void testCreaFicUmDefSchema()
		{
			FileInfo file= new FileInfo(sDirFic+@"\fmt\schema.ini");
			monEtap.CreaFicUmDefSchema();
		}

		/// <summary>
		/// Dropping LISTE_UM first lets ImportTabDef rebuild it from the two-row grid; exactly 2
		/// rows are expected back.
		/// </summary>
		public void testImportTabDef()
		{
			DataTable dt=new DataTable();
			DataTable dt2=new DataTable();
			FonctionsInter2(sDirFic+"112_dbl.txt");
			dt= monEtap.RecupDtGridEnrgtMAJ();
			dt.Rows[1]["Date d'effet"]="10/10/2004";
			dt.Rows[1]["Volume d'autorisation"]="2";
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			monEtap.ImportTabDef(dt);
			
			try
			{
				dt2= OConn.doREQ_SEL_DT("SELECT * FROM LISTE_UM","UM_TEMP");
				csUnit.Assert.Equals(2,dt2.Rows.Count);
			}
			catch{ throw; }
			dt.Dispose();
			dt2.Dispose();
		}


		/// <summary>
		/// CreaFicExpUm reads the LISTE_UM built from the 112 sample and must produce the named
		/// export file in the UM folder.
		/// </summary>
		public void testCreaFicExpUm()
		{
			CreaLISTE_UM(sDirFic+"112.txt");
			monEtap.CreaFicExpUm();
			csUnit.Assert.Equals(true,Util.Exist(@"E:\Projet_subversion\MCO\genrsa\bin\Release\UM\000000029.2004.2.UM.txt"));
		}


		/// <summary>
		/// MessageBox.Show is modal, so this test waits for a user click before and after
		/// processing the a.txt sample.
		/// </summary>
		public void testCreaFicCvsGs()
		{
			MessageBox.Show("début gros");
			monEtap.CreaFicCvs(sDirFic+"a.txt");
			MessageBox.Show("fin gros");
			csUnit.Assert.Equals(true,Util.Exist(sDirFic+@"fmt\fic_um.txt"));
		}

		/// <summary>
		/// RecUmComListeUm_Umtyp returns the name of the table it fills, and that name is queried
		/// directly. LISTE_UM comes from 112_dbl2 and UM_TYP from 112_dbl, and 2 rows are expected.
		/// </summary>
		public void testRecUmComListeUm_Umtyp()
		{
			string sNomTable="";
			DataTable dt =new DataTable();
			CreaLISTE_UM(sDirFic+"112_dbl2.txt");
			monEtap.TraitUmFic2Tab(sDirFic+"112_dbl.txt");
			OConn.doREQ_ACT("DROP TABLE UM_COM");
			sNomTable=monEtap.RecUmComListeUm_Umtyp();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM "+sNomTable,"UM_COM_TEMP");
			csUnit.Assert.Equals(2,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// With LISTE_UM from 112 and UM_TYP from 112_null the result is expected to be empty.
		/// </summary>
		public void testRecUmComListeUm_Umtyp2()
		{
			string sNomTable="";
			DataTable dt =new DataTable();
			CreaLISTE_UM(sDirFic+"112.txt");
			monEtap.TraitUmFic2Tab(sDirFic+"112_null.txt");
			OConn.doREQ_ACT("DROP TABLE UM_COM");
			sNomTable=monEtap.RecUmComListeUm_Umtyp();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM "+sNomTable,"UM_COM_TEMP");
			csUnit.Assert.Equals(0,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// InsertListeUmSsDbl_ListeUm must leave 21 rows in UM_TYP here, after LISTE_UM is filled
		/// for one UM.
		/// </summary>
		public void testInsertListeUmSsDbl_ListeUm()
		{
			DataTable dt =new DataTable();
			CreaLISTE_UM(sDirFic+"112.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '08112004',LISTE_UM.VOL= '01'WHERE UM ='9999'");
			monEtap.TraitUmFic2Tab(sDirFic+"112.txt");
			OConn.doREQ_ACT("DROP TABLE UM_COM");
			monEtap.InsertListeUmSsDbl_ListeUm();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","UM_TEMP");
			csUnit.Assert.Equals(21,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// With UM_TYP loaded from 112_null the expected count is 20.
		/// </summary>
		public void testInsertListeUmSsDbl_ListeUm2()
		{
			DataTable dt =new DataTable();
			CreaLISTE_UM(sDirFic+"112.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '08112004',LISTE_UM.VOL= '01'WHERE UM ='9999'");
			monEtap.TraitUmFic2Tab(sDirFic+"112_null.txt");
			OConn.doREQ_ACT("DROP TABLE UM_COM");
			monEtap.InsertListeUmSsDbl_ListeUm();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","UM_TEMP");
			csUnit.Assert.Equals(20,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// LISTE_UM from 112_dbl with UM_TYP from 112_dbl2 is expected to give 23 rows.
		/// </summary>
		public void testInsertListeUmSsDbl_ListeUm3()
		{
			DataTable dt =new DataTable();
			CreaLISTE_UM(sDirFic+"112_dbl.txt");
			monEtap.TraitUmFic2Tab(sDirFic+"112_dbl2.txt");
			OConn.doREQ_ACT("DROP TABLE UM_COM");
			monEtap.InsertListeUmSsDbl_ListeUm();
			dt= OConn.doREQ_SEL_DT("SELECT * FROM UM_TYP","UM_TEMP");
			csUnit.Assert.Equals(23,dt.Rows.Count);
			dt.Dispose();
		}

		/// <summary>
		/// MAJEnrgtUmDjPrst copies stored values from LISTE_UM into the grid; only the fourth row,
		/// matching the UM updated above, gets its date.
		/// </summary>
		public void testMAJEnrgtUmDjPrst()
		{
			DataTable dt= new DataTable();
			CreaLISTE_UM(sDirFic+"112_null.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '10102004',LISTE_UM.VOL= '02'WHERE UM ='9998'");
			FonctionsInter2(sDirFic+"112_2.txt");
			dt= monEtap.MAJEnrgtUmDjPrst(monEtap.RecupDtGridEnrgtMAJ());
			csUnit.Assert.Equals("",dt.Rows[0]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[1]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[2]["Date d'effet"].ToString());
			csUnit.Assert.Equals("10102004",dt.Rows[3]["Date d'effet"].ToString());
			dt.Dispose();
		}
		/// <summary>
		/// Two UMs are stored in LISTE_UM with dates and volumes, and the grid built from 112_2
		/// must show them on rows 1 and 2.
		/// </summary>
		public void testMAJEnrgtUmDjPrst2()
		{
			DataTable dt= new DataTable();
			CreaLISTE_UM(sDirFic+"112_dbl2.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '08112004',LISTE_UM.VOL= '01'WHERE UM ='9997'");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '01102004',LISTE_UM.VOL= '03'WHERE UM ='9901'");
			FonctionsInter2(sDirFic+"112_2.txt");
			dt= monEtap.MAJEnrgtUmDjPrst(monEtap.RecupDtGridEnrgtMAJ());
			//verifications
			csUnit.Assert.Equals("Pas d'autorisation",dt.Rows[0]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("",dt.Rows[0]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[0]["Volume d'autorisation"].ToString());
			//1er enrgt
			csUnit.Assert.Equals("Soins intensifs",dt.Rows[1]["Type d'autorisation"].ToString());
			//vérifier la maj ds la bd
			csUnit.Assert.Equals("01102004",dt.Rows[1]["Date d'effet"].ToString());
			csUnit.Assert.Equals("03",dt.Rows[1]["Volume d'autorisation"].ToString());
			//2 eme enrgt
			csUnit.Assert.Equals("Réanimation",dt.Rows[2]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("08112004",dt.Rows[2]["Date d'effet"].ToString());
			csUnit.Assert.Equals("01",dt.Rows[2]["Volume d'autorisation"].ToString());
			//3 eme enrgt
			//verifier que l'enrgt a la de la table ss dbl ne sont pas influencé			
			csUnit.Assert.Equals("Réanimation",dt.Rows[3]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("",dt.Rows[3]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[3]["Volume d'autorisation"].ToString());
			dt.Dispose();
		}

		/// <summary>
		/// ExistTabDef gives a bool plus a row count through the out parameter: false and 0 with no
		/// LISTE_UM, then 1 and 3 for the 112 and 112_dbl2 samples.
		/// </summary>
		public void testExistTabDef()
		{
			int iNbRetour;
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			csUnit.Assert.Equals(false,monEtap.ExistTabDef(out iNbRetour));
			csUnit.Assert.Equals(0,iNbRetour);
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			CreaLISTE_UM(sDirFic+"112.txt");
			csUnit.Assert.Equals(true,monEtap.ExistTabDef(out iNbRetour));
			csUnit.Assert.Equals(1,iNbRetour);
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			CreaLISTE_UM(sDirFic+"112_dbl2.txt");
			csUnit.Assert.Equals(true,monEtap.ExistTabDef(out iNbRetour));
			csUnit.Assert.Equals(3,iNbRetour);
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			// The table exists for 112_quedbl but has no rows, and ExistTabDef is expected to
			// return false with 0.
			CreaLISTE_UM(sDirFic+"112_quedbl.txt");
			csUnit.Assert.Equals(false,monEtap.ExistTabDef(out iNbRetour));
			csUnit.Assert.Equals(0,iNbRetour);
		}

		/// <summary>
		/// RecupTabFin returns the completed LISTE_UM rows with 4 columns. Once the table is
		/// dropped it returns an empty table with no columns instead of throwing.
		/// </summary>
		public void testRecupTabFin()
		{
			DataTable dt= new DataTable();
			CreaLISTE_UM(sDirFic+"112_null.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.TYPUM = '01',LISTE_UM.DATE_EF= '10102004',LISTE_UM.VOL= '02'WHERE UM ='9998'");
			dt= monEtap.RecupTabFin();
			csUnit.Assert.Equals(1,dt.Rows.Count);
			csUnit.Assert.Equals(4,dt.Columns.Count);
			dt.Clear();
			OConn.doREQ_ACT("DROP TABLE LISTE_UM");
			dt=monEtap.RecupTabFin();
			csUnit.Assert.Equals(0,dt.Rows.Count);
			csUnit.Assert.Equals(0,dt.Columns.Count);
			dt.Dispose();
		}

		/// <summary>
		/// Same data as testMAJEnrgtUmDjPrst2, then ModifTabDateMod turns the eight-digit dates
		/// into slash form. Blank dates and volumes stay blank.
		/// </summary>
		public void testModifTabDateMod()
		{
			DataTable dt= new DataTable();
			CreaLISTE_UM(sDirFic+"112_dbl2.txt");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '08112004',LISTE_UM.VOL= '01'WHERE UM ='9997'");
			OConn.doREQ_ACT("UPDATE LISTE_UM SET LISTE_UM.DATE_EF= '01102004',LISTE_UM.VOL= '03'WHERE UM ='9901'");
			FonctionsInter2(sDirFic+"112_2.txt");
			dt= monEtap.ModifTabDateMod(monEtap.MAJEnrgtUmDjPrst(monEtap.RecupDtGridEnrgtMAJ()));
			//verifications
			csUnit.Assert.Equals("Pas d'autorisation",dt.Rows[0]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("",dt.Rows[0]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[0]["Volume d'autorisation"].ToString());
			//1er enrgt
			csUnit.Assert.Equals("Soins intensifs",dt.Rows[1]["Type d'autorisation"].ToString());
			//vérifier la maj ds la bd
			csUnit.Assert.Equals("01/10/2004",dt.Rows[1]["Date d'effet"].ToString());
			csUnit.Assert.Equals("03",dt.Rows[1]["Volume d'autorisation"].ToString());
			//2 eme enrgt
			csUnit.Assert.Equals("Réanimation",dt.Rows[2]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("08/11/2004",dt.Rows[2]["Date d'effet"].ToString());
			csUnit.Assert.Equals("01",dt.Rows[2]["Volume d'autorisation"].ToString());
			//3 eme enrgt
			//verifier que l'enrgt a la de la table ss dbl ne sont pas influencé			
			csUnit.Assert.Equals("Réanimation",dt.Rows[3]["Type d'autorisation"].ToString());
			csUnit.Assert.Equals("",dt.Rows[3]["Date d'effet"].ToString());
			csUnit.Assert.Equals("",dt.Rows[3]["Volume d'autorisation"].ToString());
			dt.Dispose();
		}
	}
}
