/*
 * Groups small helpers for file, buffer, text, INI and archive handling. TraitUM forwards each
 * call straight to one framework or EtapTrait member. GestionIni.Appli opens a new IniFile on each
 * read or write, and IniFile passes the call to the Windows profile-string API with its stored
 * path. ArchiveLamda describes one archive: it reads the archive's date out of the file name,
 * sorts archives by that date and builds a display label from it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Net.Security;
using Quatevia.Pmsi.Utils;

namespace ETAPESTT
{
	public partial class TraitUM
	{
		/// <summary>
		/// Each wrapper in this class forwards to one call and adds no checks, so a null argument
		/// throws from the underlying call, and a bad index or width throws as String or
		/// StringBuilder would.
		/// </summary>
		internal static int RemplitTable(DbDataAdapter adaptateur, DataTable table)
		{
			return adaptateur.Fill(table);
		}

		internal static void SupprimeFichier(FileSystemInfo fichier)
		{
			fichier.Delete();
		}

		internal static string NomFichier(FileSystemInfo fichier)
		{
			return fichier.Name;
		}

		internal static void EcritIni(Ini.IniFile ini, string section, string cle, string valeur)
		{
			ini.IniWriteValue(section, cle, valeur);
		}

		internal static int LongueurTampon(StringBuilder tampon)
		{
			return tampon.Length;
		}

		internal static StringBuilder RetireTampon(StringBuilder tampon, int debut, int longueur)
		{
			return tampon.Remove(debut, longueur);
		}

		internal static string CompleteADroite(string texte, int largeur, char caractere)
		{
			return texte.PadRight(largeur, caractere);
		}

		internal static StringBuilder AjouteTampon(StringBuilder tampon, string texte)
		{
			return tampon.Append(texte);
		}

		internal static string RetireTexte(string texte, int debut, int longueur)
		{
			return texte.Remove(debut, longueur);
		}

		internal static string InsereTexte(string texte, int position, string ajout)
		{
			return texte.Insert(position, ajout);
		}

		internal static string CompleteAGauche(string texte, int largeur, char caractere)
		{
			return texte.PadLeft(largeur, caractere);
		}

		internal static string MessageErreur(Exception erreur)
		{
			return erreur.Message;
		}

		internal static void CreeSignatureManifeste(string fichier, string signature)
		{
			EtapTrait.CreaSignManif(fichier, signature);
		}

		internal static bool VerifieSignatureManifeste(string fichier, string signature)
		{
			return EtapTrait.VerifSignManif(fichier, signature);
		}

		internal static int LongueurTexte(string texte)
		{
			return texte.Length;
		}

		internal static char[] EnTableauCaracteres(string texte)
		{
			return texte.ToCharArray();
		}

		internal static bool CorrespondMotif(string texte, string motif)
		{
			return Regex.IsMatch(texte, motif);
		}
	}
}

namespace Quatevia.Pmsi.Genrsa.Ini
{
    public class GestionIni
    {


        public class Appli
        {

            /// <summary>
            /// Writes into the section whose name comes from resource 7000. The four-argument
            /// overload below takes the section explicitly.
            /// </summary>
            static public void Ecrit(string fichier, string parametre, string valeur)
            {
                Quatevia.Pmsi.Ini.IniFile lecteurini = new Quatevia.Pmsi.Ini.IniFile(fichier);
                lecteurini.Ecrit(AppResources.LireString(7000), parametre, valeur);
            }

            static public void Ecrit(string fichier, string rubrique, string parametre, string valeur)
            {
                Quatevia.Pmsi.Ini.IniFile lecteurini = new Quatevia.Pmsi.Ini.IniFile(fichier);
                lecteurini.Ecrit(rubrique, parametre, valeur);
            }

            /// <summary>
            /// Reads from the same resource-named section that the three-argument Ecrit writes to,
            /// so values written there can be read back here.
            /// </summary>
            static public String Lit(string fichier, string parametre)
            {
                Quatevia.Pmsi.Ini.IniFile lecteurini = new Quatevia.Pmsi.Ini.IniFile(fichier);
                return (lecteurini.Lit(AppResources.LireString(7000), parametre));
            }

            static public String Lit(string fichier, string rubrique, string parametre)
            {
                Quatevia.Pmsi.Ini.IniFile lecteurini = new Quatevia.Pmsi.Ini.IniFile(fichier);
                return (lecteurini.Lit(rubrique, parametre));
            }



        }

    }


}

// Gestion ini
// Utilisation des API microsoft pour la manipulation des fichiers ini

namespace Quatevia.Pmsi.Ini
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;

	public partial class IniFile
	{
		/// <summary>
		/// The path of the file this instance reads and writes.
		/// </summary>
		private String _cheminFichierIni;

		[DllImport("kernel32")]
		static extern long WritePrivateProfileString(string section, string key,
			string val, string filePath);
		[DllImport("kernel32")]
		static extern int GetPrivateProfileString(string section, string key,
			string def, StringBuilder retVal,
			int size, string filePath);

		public string cheminFichierIni
		{
			get { return _cheminFichierIni; }
			set { _cheminFichierIni = value; }
		}

		/// <summary>
		/// Only stores the path. The file is first touched on the first Ecrit or Lit call.
		/// </summary>
		public IniFile(String chemin)
		{
			cheminFichierIni = chemin;
		}


	public
		void Ecrit(String Section, String Key, String Value)
		{
			WritePrivateProfileString(Section, Key, Value, _cheminFichierIni);
		}

		public
	String Lit(String Section, String Key)
		{
			// Values are read into a 255-character buffer, so longer values come back truncated. A
			// missing key or section returns the empty default given below.
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, "", temp, 255, _cheminFichierIni);
			return temp.ToString();
		}

	}
}

namespace Quatevia.Pmsi.Genrsa
{

	/// <summary>
	/// Comparable by date alone, so sorting a list of archives puts the oldest first. Archives with
	/// the same date compare as equal whatever their FINESS or period.
	/// </summary>
	public class ArchiveLamda : IComparable<ArchiveLamda>
	{
		#region variables
		private string _finess;
		private string _annee;
		private string _periode;
		private DateTime _date;
		private string _nom;

		#endregion

		#region member
		/// <summary>
		/// The date is parsed from the file name before nom is set, so a badly named file makes the
		/// constructor throw and no object is built.
		/// </summary>
		public ArchiveLamda(string _nomarchive, string _finess, string _annee, string _periode)
		{

			FileInfo fichiernom = new FileInfo(_nomarchive);
			finess = _finess;
			annee = _annee;
			periode = _periode;
			date = getDateArchive(fichiernom.Name);
			nom = fichiernom.Name;
		}

		public string finess
		{
			get { return _finess; }
			set { _finess = value; }
		}

		public string annee
		{
			get { return _annee; }
			set { _annee = value; }
		}

		public string periode
		{
			get { return _periode; }
			set { _periode = value; }
		}

		public DateTime date
		{
			get { return _date; }
			set { _date = value; }
		}

		public string nom
		{
			get { return _nom; }
			set { _nom = value; }
		}

		#endregion

		#region Meths
		public int CompareTo(ArchiveLamda _al)
		{
			// Throws NullReferenceException when compared with null, because _al.date is read
			// without a check.
			return date.CompareTo(_al.date);

		}

		private DateTime getDateArchive(string _nomarchive)
		{
			DateTime datearchive;
			try
			{
				// Character 46 is the dot. The date must be the fourth dot-separated part of the
				// name, so a name with fewer than four parts throws.
				string[] nom = _nomarchive.Split(new char[] { Convert.ToChar(46) });
				// The fourth part is read as ddMMyyyyHHmmss: day at 0-1, month at 2-3, year at
				// 4-7, hour at 8-9, minute at 10-11 and second at 12-13. It must have at least 14
				// characters, and any non-digit or out-of-range value throws.
				datearchive = new DateTime(Convert.ToInt32(nom[3].Substring(4, 4)),
																			  Convert.ToInt32(nom[3].Substring(2, 2)),
																			  Convert.ToInt32(nom[3].Substring(0, 2)),
																			  Convert.ToInt32(nom[3].Substring(8, 2)),
																			  Convert.ToInt32(nom[3].Substring(10, 2)),
																			  Convert.ToInt32(nom[3].Substring(12, 2)));


			}
			catch (Exception e)
			{
				// Any failure from the split, the substrings, the number conversions or the
				// DateTime constructor is rethrown with the resource message for a bad archive
				// name, followed by the original message.
				throw new Exception(AppResources.LireString(AppResources.Erreur_format_nom_archive) + System.Environment.NewLine + e.Message, e.InnerException);
			}
			return datearchive;
		}

		public string getLibelle()
		{
			// Concat joins the parts in index order, not in the order they are assigned here. The
			// label text comes first, then the period, "- " and the year. The year runs straight
			// into the validation label with no space, followed by " : ", the short date, " à "
			// and the short time.
			string[] SCH8 = new string[8];
			SCH8[0] = AppResources.LireString(AppResources.ARCH_ID_EPMSI) + " ";
			SCH8[3] = annee;
			SCH8[1] = periode;
			SCH8[2] = "- ";

			SCH8[4] = AppResources.LireString(AppResources.ARCH_EPMSI_DATE_VALIDATION) + " : ";

			SCH8[5] = date.ToShortDateString();

			SCH8[6] = " à ";

			SCH8[7] = date.ToShortTimeString();

			return string.Concat(SCH8);

		}
		#endregion
	}
}
