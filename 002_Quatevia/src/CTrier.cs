using System.Runtime.InteropServices;

public class CTrier {
    /// <summary>
    /// DLL sur laquelle se base le CTrier
    /// </summary>
    [DllImport("trific.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int trific(string sNomFicSSP, out ulong dNbLigTT, out ulong dNbLigFilt);

    /// <summary>
    /// Méthode appelant le Ctrier
    /// </summary>
    /// <param name="fichierSSP"></param>
    /// <param name="nbLignesTraitees"></param>
    /// <param name="nbLignesFiltrees"></param>
    /// <returns></returns>
    public int LanceTri(string fichierSSP, out ulong nbLignesTraitees, out ulong nbLignesFiltrees) {
        // The native routine is called with the cdecl convention and returns both line counts
        // through the out parameters; the int it returns is passed back unchanged.
        return trific(fichierSSP, out nbLignesTraitees, out nbLignesFiltrees);
    }
}
