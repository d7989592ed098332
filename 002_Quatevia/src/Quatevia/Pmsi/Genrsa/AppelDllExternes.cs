using System;
using System.Data.Sql;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Genrsa
{
    public partial class AppelDllExternes
    {
        // Dll Genrsa.dll stdcall

    [DllImport("genrsa.dll", CallingConvention = CallingConvention.StdCall)]
    static extern Int32 genrsa(string ficEntree, string ficSortie, int chainage, string ficDiff, string ficLog, string dirTab, string ficUM,
          int statut, string verGenrsa, string ficTra);
        
        
        /// <summary>
        /// Unlike genrsa, trific, etape1 and etape2 are declared Cdecl; each convention must match
        /// its own dll.
        /// </summary>
        [DllImport("trific.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 trific(string sNomFicSSP, out UInt64 dNbLigTT, out UInt64 dNbLigFilt); 
        
        
        [DllImport("etape1.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 etape1(string drep, string ficanohosp, string fhosppmsi);
        
        [DllImport("etape2.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 etape2(string drep, string frsamod, string fanopmsi);


        //18/01/2013
        //ficEntree   chemin et nom fichier contenant facture 
        //ficSortie   chemin et nom fichier ex: c:\toto\tata\mrspo
        //UM code UM ne pas confondre le nom de Fichier umspb
        //ficDiff     chemin et nom disulf
        //dirTab      chemin et nom fichier dir tableaux       
        //verGenrsa   version ex 0305
        //ficTra      chemin et nom traceur avec extension   sinon 0  vide  " "          
        //17/08/2016
        //chainage = 1  simple   2 chaine simple  3 chaine double    
    public static bool goGenrsa(string ficEntree, string ficSortie, int chainage, string ficDiff, string ficLog, string dirTab, string ficUM, 
        int statut, string verGenrsa, string ficTra)
    { 
        // A missing dll or entry point surfaces here as an exception, shown to the user and turned
        // into false.
        try
        {
    
            int genRetour = genrsa(ficEntree, ficSortie, chainage, ficDiff, ficLog, dirTab, ficUM, statut, verGenrsa, ficTra);
            // Only a zero return from genrsa counts as success; any other code, including a
            // negative one, is failure.
            if (genRetour == 0)
                return true;
            else
                return false;
        }
        catch(Exception ex)
        {
            MessageBox.Show("Problème lors de l'appel à la dll genrsa : "+ex.Message);
            return false;  
        }
            
    }

    /// <summary>
    /// Exceptions are not caught here, so a load failure reaches the caller; both counts are filled
    /// by the native call.
    /// </summary>
    public static Int32 LanceTri(string fichierSSP, out UInt64 nbLignesTraitees, out UInt64 nbLignesFiltrees)
    {
        Int32 iRetour = trific(fichierSSP, out nbLignesTraitees, out nbLignesFiltrees);
        return iRetour;
    }


    /// <summary>
    /// No try/catch, unlike goGenrsa: a missing etape1.dll throws to the caller.
    /// </summary>
    public static bool CreationFichierAnoPmsi(string repertoireTravail, string ficAnoHosp, string ficHospPmsi)
    {
      int iRetour = etape1(repertoireTravail, ficAnoHosp, ficHospPmsi);
      if (iRetour == 0) // ok pas d'erreur
         return true;
      else
         return false;
    }

    /// <summary>
    /// Same contract as CreationFichierAnoPmsi: zero means success, and exceptions propagate.
    /// </summary>
    public static bool lance_etape2(string drep, string frsamod, string fanopmsi) 
    {
             
      int iRetour ;
      iRetour = etape2(drep, frsamod, fanopmsi);
      if (iRetour == 0) // ok pas d'erreur
          return true;
      else
         return false;
    }

    }
}
