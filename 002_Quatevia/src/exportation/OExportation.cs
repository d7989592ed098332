/*
 * Builds a POP archive export for one finess, year and period, with the base archive class doing
 * the packing. The caller sets OConfCurr, then calls MajParam with a dot-separated string, which
 * fills Param and NomExp and so fixes the output path. The caller fills the two signature
 * properties and calls GenereExport. GenereExport removes any file already at that path, copies
 * the values into the base metadata and calls construitArchive. Files join the archive through
 * AjoutExport.
 */
using System;
using System.IO;
using Quatevia.Pmsi.Genrsa;
using configuration;
using commun;
using GestionArchivePop;


namespace exportation
{
	#region "Hierarchie classe exportation"
	
	public class OExportation : ePOPArchive
	{
		private OConfig MyConfig;
        private string SgnApp;
        private string SgnDAT;
        private string[] Param;//finess, annee et periode dans l'export
        private string NomExp;

        #region "variable specifique pop lamda"
        string _sSignatureArchiveLamda;
        string _snomArchiveLamda;
        bool? _LamdaCoche;

        #endregion"variable specifique pop lamda"


        //*******************
        //Constructeur
        //*******************
        public OExportation() : base()
		{
			NomExp = string.Empty;
			// Three empty slots let sFinessEJ, sAnnee and sPeriode be read before MajParam runs
			// without an index error.
			Param = new string[] {string.Empty, string.Empty, string.Empty};
 			SgnApp = string.Empty;
 			SgnDAT = string.Empty;
		}//---------------------


        
        //*******************
        //Propriete
        //*******************
        public OConfig OConfCurr
        {
        	get {return MyConfig;}
        	set {MyConfig = value;}
        }//---------------------

		string sFinessEJ
        {
			get { return Param[0];}
        }//------------------

        //retourner la periode fichier en cour en traitement
		public string sPeriode
        {
			get { return Param[2];}
        }//------------------

        //retourner le l'annee
		public string sAnnee
        {
			get {return Param[1];}
        }//------------------

        //Reourner le nom de l'exportation pas son peridode annee          
		public string sNomExp
        {
        	get
        		{
        		if ( string.IsNullOrEmpty(NomExp) ) return string.Empty;
        		// Needs OConfCurr set, or this throws NullReferenceException. For example, with
        		// sDirExp "D" and NomExp "F.cpshp.A.P", the path is "D/F.cpshp.A.P.pop".
        		return  OConfCurr.sDirExp + "/" + NomExp + ".pop"; }
        }//------------------

        /// <summary>
        /// signature de la lamda
        /// </summary>
        public string sSignatureArchiveLamda
        {
            get { return _sSignatureArchiveLamda; }
            set { _sSignatureArchiveLamda = value; }
        }
        /// <summary>
        /// nom de l'archive de lamda
        /// </summary>
        public string snomArchiveLamda
        {
            get { return _snomArchiveLamda; }
            set { _snomArchiveLamda = value; }
        }
        /// <summary>
        /// identifie que c'est une analyse lamda 
        /// </summary>
        public bool? LamdaCoche
        {
            get { return _LamdaCoche; }
            set { _LamdaCoche = value; }
        }



        #region "valeur signature"
        public string sSgnAppli
        {
        	get
        		{
        		return SgnApp;
        		}
        	set
        		{
        		SgnApp = value;
        		}
        }//--------------

        public string sSgnDATIM
        {
        	get
        		{
        		return SgnDAT;
        		}
        	set
        		{
        		SgnDAT = value;
        		}
        }//--------------
        #endregion"valeur signature"
        //*********************
        //Methode
        //*********************

        /*
         * Parametres recu dans l'ordre suivant :
         * 
         * sFiness
         * sAnnee
         * sPeriode
         */
        public void MajParam( string sParametres)
        	{
        	// On null or empty input, the previous Param and NomExp are kept unchanged.
        	if ( sParametres != string.Empty && sParametres != null)
        		{
        		
        		// Input with fewer than two dots gives under three parts, so reading sAnnee or
        		// sPeriode on the next line throws IndexOutOfRangeException. Parts after the third
        		// are ignored.
        		Param = sParametres.Split('.');
				// For example, "F.A.P" gives "F.cpshp.A.P".
				NomExp = sFinessEJ + "."+ "cpshp." + sAnnee + "." + sPeriode;
    		                            
        		}   
        	}//---------------

        public void GenereExport()
        	{
        	// If MajParam never succeeded, sNomExp is empty, and File.Exists returns false for it.
        	// This delete sits outside the try, so its I/O errors are not wrapped in OException.
        	if (File.Exists(sNomExp))
        		{
        		File.Delete(sNomExp);
        		}
        	try
        		{
        		//pour le mode Genrsa on force le finess
        		Finess = sFinessEJ;
        		Annee = sAnnee;
        		Periode = sPeriode;
        		ArchiveFilePath = sNomExp;
        		ApplicationCible = "QUATEVIA";

				ChampPMSI = "MCO";
				Statut =  "DEF";
				TypeArchive = "POP";
				// Reads OConfCurr, so it must be set before this call.
				ApplicationGeneratrice = OConfCurr.RenvoiNomLogiciel() + " " + OConfCurr.RenvoiVersionLogiciel();
				SignatureApplicationGeneratrice = sSgnAppli; 
				NbPartiesArchive = "1";
				NumeroArchive = "1";
				DatafileName = "DATIM";
				ArchiveID = sSgnDATIM;
				RepertoireTemporaire = Rep.Wks;

				construitArchive();
        		}
    		catch (Exception Exp)
    			{
    			// The new message is the fixed text followed by the caught exception's message.
    			throw new OException("Erreur lors de la generation de l'export" + System.Environment.NewLine + Exp.Message, Exp.InnerException);
    			}
        	}//--------------------

        /// <summary>
        /// Ajout d'un fichier dans l'archive POP
        /// </summary>       
        /// <param name="sFichier">Nom du fichier a ajouter dans la POP </param>
        public void AjoutExport(string sFichier)
        {
            // Passes the file name to the base class unchanged.
            ajoutFichier(sFichier);

        }//--------

        public void Dispose()
        	{
        	// After this, sFinessEJ, sAnnee and sPeriode throw NullReferenceException, while
        	// sNomExp returns an empty string.
        	Param = null;
 	 		NomExp = null;
        	}//-------------------

		}
	#endregion
}
