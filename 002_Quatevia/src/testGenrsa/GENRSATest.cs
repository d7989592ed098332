using System;
using csUnit;
using System.Windows.Forms;
using ETAPESTT;
using TriLib;
using Ini;
using Utilite;
using UtilPOP;
using UtilRecUM;

namespace testGenrsa
{		
	public class GENRSATest
	{
		private Tri monTri;
		private EtapTrait MyTrait;
		private ControlIntegrite monControl;
		private GestionZip monGestion;
		IniFile monIni;
		private string sDirFicUm;
		private string sDirApp;

		public GENRSATest()
		{
		}
		
		/// <summary>
		/// Rebuilds every helper and the fixed paths before each test, so no state is carried over
		/// between tests.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			monTri			= new Tri();
			MyTrait			= new ETAPESTT.EtapTrait();
			monControl		= new ControlIntegrite();
			monGestion		= new GestionZip();
			monIni			= new IniFile("E:\\Projet_subversion\\MCO\\GENRSA\\bin\\Release\\wgen_essai.ini");
			sDirFicUm		= "E:\\Projet_subversion\\MCO\\GENRSA\\bin\\Release\\test_UM";
			sDirApp			= "E:\\Projet_subversion\\MCO\\GENRSA\\bin\\Release";
		}
		[TearDown]
		public void TearDown()
		{
		}

		[Test]
		public void testCreaFicHospPmsi()
		{
			// Passes if the call leaves HOSP-PMSI.$$$ in sDirApp. A file left over from an earlier
			// run is removed first, so only this call can satisfy the check.
			System.IO.File.Delete(sDirApp + "\\HOSP-PMSI.$$$");
			MyTrait.CreaFicHospPmsi(sDirFicUm + "\\test_positions.txt");
			Assert.Equals(true,Utilite.Util.Exist(sDirApp + "\\HOSP-PMSI.$$$"));
		}
	}
}
