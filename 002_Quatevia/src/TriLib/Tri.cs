using System;
using AxSORTSOLXLib;
using System.Windows.Forms;

namespace TriLib
{
	/// <summary>
	/// Description résumée de Tri.
	/// </summary>
	public class Tri
	{
		public Tri()
		{
		}
		/// <summary>
		/// Runs the sort profile in sNomFic and returns the processed and filtered record counts.
		/// A failure reaches the caller, so it is not taken for an empty sort.
		/// </summary>
		public void trie(string sNomFic, out decimal dPro, out decimal dFil)
		{
            dPro = 0;
            dFil = 0;
 
            try
            {
                AxSORTSOLXLib.AxSortSol axSortSol1 = new AxSortSol();
                // The ActiveX control is created here so it can be used without being placed on a
                // form.
                axSortSol1.CreateControl();
                axSortSol1.LoadProfile(sNomFic);
                axSortSol1.Sort();
                dPro = axSortSol1.StatsRecordsProcessedLong;
                dFil = axSortSol1.StatsRecordsFilteredLong;
            
			} 
			catch 
			{ 
				throw;
			}
		}
	}
}
