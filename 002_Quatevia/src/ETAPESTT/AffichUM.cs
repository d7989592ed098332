/*
 * Writes a UM result file in the configured format directory and opens it in Excel. OCnfCur and
 * OTraitUM must be set before Initialise, which builds the path that Affiche later reads, so
 * Affiche must come after Initialise.
 */
namespace ETAPESTT
{
	using System.IO;
	using Configuration;
	using System.Diagnostics;
	using System.Text;

	public class AffichUM
	{
		public AffichUM()
		{
		}

		private Config CnfCur;

		public Config OCnfCur
		{
			get
			{
				return this.CnfCur;
			}
			set
			{
				this.CnfCur = value;
			}
		}

		private  TraitUM TraitUM;

		public TraitUM OTraitUM
		{
			get
			{
				return this.TraitUM;
			}

			set
			{
				this.TraitUM = value;
			}
		}

		private string NomFicRes;


		public  void Initialise()
		{
			this.NomFicRes = OCnfCur.DirFmt + "FichierContenuAunite_Medicale.xml";
			this.EcritInfosAnalyseFichier(this.NomFicRes);
		}

		private void EcritInfosAnalyseFichier(string sNomFic)
		{
			FileInfo oFicRes;
			StreamWriter sw;

			oFicRes = new FileInfo(sNomFic);
			// Passing false overwrites any existing file, and the text uses the system default
			// code page.
			sw = new System.IO.StreamWriter(oFicRes.FullName, false, Encoding.Default);
			sw.WriteLine("<UM XmlBoolRacine=\"True\"  EstLaLigneRacineParDefaut=\"true\" NomBalRacine=\"UM\" CstBalRacine=\"\" " +
				"XmlNameSpaceRacine=\"\"@  ZoneDejaReconstituee=\'Non\' > ");
			sw.WriteLine("<UM XmlBoolRacine=\"True\"  EstLaLigneRacineParDefaut=\"false\" NomBalRacine=\"UM\" CstBalRacine=\"\" " +
				"XmlNameSpaceRacine=\"\"@  ZoneDejaReconstituee=\'Non\' > ");
			// The DataSet XML is written only when VerifTabValid("UM") returns true; otherwise the
			// file holds only the two lines above.
			if (this.OTraitUM.VerifTabValid("UM"))
				sw.Write(this.OTraitUM.RecupDtGridEnrgtFIC().DataSet.GetXml());
			sw.Close();
		}

		public  void Affiche()
		{
			FileInfo fl; 

			fl = new FileInfo(this.NomFicRes);
			// If the file is missing, nothing is launched.
			if (fl.Exists)
				Process.Start("Excel.exe", "\"" + fl.FullName + "\"");
		} 
	}
}
