/*
 * Holds one field's settings as plain settable properties with no validation: a name, a size, two
 * control values, a reference size and a Cadrage string.
 */
namespace QUATEVIA.API.PP.UTILS
{
	public class CChampFmtFic
	{
		public string NomChamp
		{
			get;
			set;
		}

		public int Taille
		{
			get;
			set;
		}

		public string TypeCtl
		{
			get;
			set;
		}

		public string RefCtl
		{
			get;
			set;
		}

		public int TailleRefCtl
		{
			get;
			set;
		}

		public string Cadrage
		{
			get;
			set;
		}
	}
}
