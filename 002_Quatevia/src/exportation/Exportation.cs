/*
 * Builds an error archive in the ePOP format through the inherited base class, from a
 * dot-separated parameter string and the current configuration. MajParam splits that string into
 * finess, year and period and derives the export name, which sNomExp turns into a zip path under
 * the configured export directory. GenereExport then copies these values and fixed metadata into
 * the base fields and calls construitArchive. So OConfCurr and MajParam must be set before
 * GenereExport.
 */
using System;
using GestionArchivePop;
using commun;
using System.IO;

namespace exportation {
	/// <summary>
	/// Classe définissant le fonctionnement de l'exportation.
	/// </summary>
	public partial class Exportation : GestionArchivePop.ePOPArchive  {
		Configuration.Config MyConfig;
		private string SgnApp, SgnDAT;
		/// <summary>
		/// Index 0 is the finess, 1 the year and 2 the period, as read by the accessors below.
		/// </summary>
		private string[] Param;
		private string NomExp;
		private string _sSignatureArchiveLamda;
		private string _snomArchiveLamda;
		private bool? _LamdaCoche;

		public Configuration.Config OConfCurr{
			get{return MyConfig;}
			set{MyConfig = value;}
		}

	    private string sFiness{
		get{return Param[0];}
		}

		public string sPeriode{
		get{return Param[2];}
		}
		public string sAnnee{
		get{return Param[1];}
		}
		public string sNomExp{
		    get{
			// Empty until MajParam succeeds; for example DirExp "D" and NomExp "X_Y_Z" give
			// "D\X_Y_Z.zip".
			if(string.IsNullOrEmpty(NomExp))
			    return string.Empty;
		    return MyConfig.DirExp+"\\"+NomExp+".zip";
		    }
		}
		public string sSignatureArchiveLamda{
		    get{return _sSignatureArchiveLamda;}
		    set{_sSignatureArchiveLamda=value;}
		}
		public string snomArchiveLamda{
		    get{return _snomArchiveLamda;}
		    set{_snomArchiveLamda=value;}
		}
		public bool? LamdaCoche{
		    get{return _LamdaCoche;}
		    set{_LamdaCoche=value;}
		}
		
	    	public string sSgnAppli{
		    get{return SgnApp;}
		    set{SgnApp=value;}
		}
        public string sSgnDATIM
        {
            get { return SgnDAT; }
            set { SgnDAT = value; }
        }
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public Exportation() : base()
        {
            SgnApp = SgnDAT = String.Empty;
            NomExp = String.Empty;
            Param = new string[] { String.Empty, String.Empty, String.Empty };
            _LamdaCoche = null;
        }
	
	    /// <summary>
	    /// Permet de mettre à jour les paramètres d'exportation.
	    /// </summary>
	    /// <param name="sParametres">Chaîne contenant les nouveaux paramètres.</param>
	    public void MajParam(string sParametres) {
		// Null or empty input leaves the previous parameters and name unchanged.
		if(sParametres==null || sParametres == String.Empty)
		    return;
		// "X.Y.Z" gives Param {X, Y, Z} and NomExp "X_Y_Z"; with fewer than three parts, reading
		// sPeriode throws IndexOutOfRangeException.
		Param = sParametres.Split('.');
		NomExp = sFiness+"_"+sAnnee+"_"+sPeriode;
	    }
        /// <summary>
        /// Permet de générer un export dans l'archive ePOP3.0 en cours.
        /// </summary>
        public void GenereExport()
        {
            // Runs outside the try, so an existing file at that path is removed first and any I/O
            // error here is not wrapped.
            if (File.Exists(this.sNomExp))
                File.Delete(this.sNomExp);
            try
            {
                base.Finess = sFiness;
                base.Annee = sAnnee;
                base.Periode = sPeriode;
                base.ArchiveFilePath = sNomExp;
                base.ApplicationCible = "INETSOFT";
                base.ChampPMSI = "ERR";
                base.Statut = "E";
                base.TypeArchive = "A";
                // Software name and version from the configuration, joined by an underscore.
                base.ApplicationGeneratrice = MyConfig.RenvoiNomLogiciel()+"_"+MyConfig.RenvoiVersionLogiciel();
                base.SignatureApplicationGeneratrice = sSgnAppli;
                base.NbPartiesArchive = "1";
                base.NumeroArchive = "1";
                base.DatafileName = "RSSERREURS";
                base.ArchiveID = sSgnDATIM;
                base.RepertoireTemporaire = Quatevia.Pmsi.Genrsa.Rep.Wks;
                base.construitArchive();
            }
            catch (Exception e)
            {
                String sMsgErr = "Exportation.Genere()" + Environment.NewLine + e.Message;
                // The new exception carries e's message in its text and e's inner exception as its
                // cause.
                throw new OException(sMsgErr, e.InnerException);
            }
        }
	    public void AjoutExport(string sFichier){
		base.ajoutFichier(sFichier);
	    }

        public void Dispose()
        {
            // After this, the parameter accessors throw NullReferenceException.
            Param = null;
            NomExp = null;
        }
	}
}
