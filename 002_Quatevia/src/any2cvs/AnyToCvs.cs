/*
 * Passes four file and directory strings to the native any2csv routine and returns its integer
 * code unchanged.
 */
using System.Runtime.InteropServices;

namespace any2cvs
{
    public class AnyToCvs
    {
        /// <summary>
        /// Cdecl must match how the native export cleans up its stack.
        /// </summary>
        [DllImport("any2csv.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int any2csv(string sNomFicEnt, string sFicOut,string sNomRepOut, string sFic_Fmt);

        public int lance_any2cvs( string sNomFicEnt, string sFicOut,
          string sNomRepOut, string sFic_Fmt)
        {
            return any2csv(sNomFicEnt, sFicOut, sNomRepOut, sFic_Fmt) ;
        }
    }

}
