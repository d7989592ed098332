/*
 * Builds the backup archive and the export zip for the current run, using the shared OSvCurr save
 * object and OExpCurr export object. CreerSauvegardeEtExport deletes earlier LAMDA result files
 * and checks that the input and output save directories still match a signature stored earlier. It
 * then empties the working directory and skips the rebuild when the existing export already
 * matches the requested LAMDA choice. Otherwise it names and creates the archive and hands off to
 * CreaZip. CreaZip fills OExpCurr in a fixed order (result files, backup, then LAMDA or processing
 * files), rebuilds the zip and records the LAMDA flag, version and signature that the skip test
 * reads on the next call. Any failure is rethrown as an OException naming the method.
 */
using System;
using commun;
using Configuration;
using sauvegarde;
using exportation;
using System.IO;
using Ini;

namespace ETAPESTT
{
  public partial class EtapTrait
  {
    #region methodes publiques

    /// <summary>
    /// Créer l'archive de sauvegarde avec ou sans les fichiers LAMDA.
    /// Création du zip d'export très spécifique avec les fichiers resultats LAMDA et les fichiers resultats RSA.
    /// </summary>
    /// <param name="_traiLamda"></param>
    public void CreerSauvegardeEtExport(bool _traiLamda)
    {
      // Every failure below, including the signature mismatch, reaches the caller as an OException
      // that holds this method's name and the inner exception from ExceptionInterne.
      try
      {
        String sRepWks;
        String[] lFicWks;

        #region SUPPRESSION DES FICHIERS LAMDA RESULTAT

        //Suppression des fichier LAMDA resultats dans le reprtoire des savearchiv
        SupprimerLamdaInfoetRsaAfter();

        #endregion

        #region CONTROLE DE LA SIGNATURE DES REPERTOIRES

        // The signature covers the current save object and the top-level file lists of both save
        // directories. It must equal sSgnRepInEtOut, so a mismatch aborts before the working
        // directory is touched.
        String sSgnCalc = SignatureRepInEtOut(OSvCurr
          , Directory.GetFiles(config.DirSauvIn)
          , Directory.GetFiles(RepSauvOut(config)));

        if (string.Compare(sSgnCalc, sSgnRepInEtOut) != 0)
        {
          throw new Exception(Chaine(30254));
        }

        #endregion

        #region VIDAGE DU REPERTOIRE DE TRAVAIL

        // Directory.GetFiles returns only top-level files, so subdirectories such as the unzip
        // folder are not removed here. The directory is created when it does not exist yet.
        sRepWks = config.DirWks;
        if (Directory.Exists(sRepWks))
        {
          lFicWks = Directory.GetFiles(sRepWks);
          for (int i = 0; i < lFicWks.Length; i++)
          {
            File.Delete(lFicWks[i]);
          }
        }
        else
        {
          Directory.CreateDirectory(sRepWks);
        }

        #endregion

        #region EXPORT DEJA A JOUR

        // The rebuild is skipped only when the export file exists and was built with the same
        // LAMDA choice. Without LAMDA, that alone is enough. With LAMDA, the LAMDA parameter
        // signature and the engine version must also match what CreaZip stored. For example, an
        // export built with LamdaCoche true and a call with false fails the test and is rebuilt.
        // The working directory has already been emptied at this point.
        if (!string.IsNullOrEmpty(exportation.Utilitaire.GetFichierDest(OExpCurr))
          && File.Exists(exportation.Utilitaire.GetFichierDest(OExpCurr))
          && OExpCurr.LamdaCoche.HasValue
          && OExpCurr.LamdaCoche == _traiLamda)
        {
          if (!_traiLamda)
          {
            return;
          }

          String sSgnLamda = SignatureParam(ParamLamda(MoteurCourant()));
          String sVersionLamda = VersionMoteur(MoteurCourant());
          if (sSgnLamda == SignatureLamdaExport(OExpCurr)
            && sVersionLamda == VersionLamdaExport(OExpCurr))
          {
            return;
          }
        }

        #endregion

        #region CREATION DE LA SAUVEGARDE

        // The backup name joins noFINESS, sANNEE and sPERIODE with the same separator string, so
        // TraitementSejours must have set these fields first.
        SetNomSauvegarde(OSvCurr, noFINESS + Chaine(8558) + sANNEE + Chaine(8558) + sPERIODE);

        if (_traiLamda)
        {
          CreerArchiveAvecLamda();
        }
        else
        {
          CreerArchiveSansLamda();
        }

        #endregion

        #region CREATION DU ZIP D'EXPORT

        // CreaZip adds FichierSauvegarde(OSvCurr), so the archive must be created before this
        // call.
        CreaZip(_traiLamda);

        #endregion

        // sFicExp is assigned only when every step above succeeded.
        sFicExp = exportation.Utilitaire.GetFichierDest(OExpCurr);
      }
      catch (Exception ex)
      {
        throw new OException("\r\n EtapTrait ->" + nameof(CreerSauvegardeEtExport) + "\r\n"
          + Environment.NewLine + ex.Message, ExceptionInterne(ex));
      }
    }

    #endregion

    #region autres methodes

    /// <summary>
    /// Création du zip d'export très spécifique avec les fichiers resultats LAMDA et les fichiers resultats RSA.
    /// </summary>
    /// <param name="_traiLamda"></param>
    private void CreaZip(bool _traiLamda)
    {
      // These are search patterns for the output save directory. The array order is the order in
      // which result files are added to the export, and only the first match of each pattern is
      // used.
      String[] ordForImport = { Chaine(30592)
                              , Chaine(30606)
                              , Chaine(30620)
                              , Chaine(30634)
                              , Chaine(30648)
                              , Chaine(30664)
                              , Chaine(30678)
                              , Chaine(30694)
                              , Chaine(30708)
                              , Chaine(30724)
                              , Chaine(30738)
                              , Chaine(30752)
                              , Chaine(30770)
                              , Chaine(30792)
                              , Chaine(30812)
                              , Chaine(30832)
                              , Chaine(30860)};

      try
      {
        String[] lFicSrcTmp;
        String[] lFicWks;
        String sFicLamda;

        #region CRÉATION DE L'EXPORTATION

        // The signature order and the sort are set on the export before any file is added.
        exportation.Utilitaire.SetOrdreSignature(OExpCurr, sSgnDATIM);
        exportation.Utilitaire.Tri(OExpCurr);

        #endregion

        #region AJOUT DES FICHIERS RESULTATS

        for (int i = 0; i < ordForImport.Length; i++)
        {
          lFicSrcTmp = Directory.GetFiles(RepSauvOut(config), ordForImport[i]);
          if (lFicSrcTmp.Length != 0)
          {
            exportation.Utilitaire.AddFiles(OExpCurr, lFicSrcTmp[0]);
          }
        }

        #endregion

        #region AJOUT DE LA SAUVEGARDE

        exportation.Utilitaire.AddFiles(OExpCurr, FichierSauvegarde(OSvCurr));

        #endregion

        #region  AJOUT DES FICHIERS LAMDA

        if (_traiLamda)
        {
          // The number of LAMDA entries listed in the export must equal the number of LAMDA engine
          // parameters. Any difference is reported as no LAMDA result having been generated.
          if (NbElements(ListeLamdaExport(OExpCurr)) != NbElements(ListeParam(ParamLamda(MoteurCourant()))))
          {
            throw new Exception("\r\n Il n 'y a pas de fichier LAMDA résultat généré.\r\n ");
          }

          String[] lFicAdd = Quatevia.Pmsi.Genrsa.Cst.Appli.Lamda.extensionsZipLAMDAExport;

          /**Pour chaque extension LAMDA, on recherche le fichier et on l'ajoute à l'export*/
          for (int i = 0; i < lFicAdd.Length; i++)
          {
            // LAMDA files are looked up in the unzip folder under the working directory, one file
            // per extension, and a missing extension is skipped.
            lFicSrcTmp = Directory.GetFiles(config.DirWks + Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder, lFicAdd[i]);
            if (lFicSrcTmp.Length != 0)
            {
              exportation.Utilitaire.AddFiles(OExpCurr, lFicSrcTmp[0]);
            }
          }

          // The current engine is written to a file in the working directory named after
          // NomFicTt(), and that file is added to the export.
          sFicLamda = config.DirWks + Chaine(9114) + NomFicTt() + Chaine(31130);
          EcrireFichier(MoteurCourant(), sFicLamda, true);
          exportation.Utilitaire.AddFiles(OExpCurr, sFicLamda);
        }
        else
        {
          // Without LAMDA, processing files whose names start with the NomFicTt() prefix are
          // added, except those matching the Chaine(30874) pattern.
          lFicWks = ListerFichiersTraitement(MoteurCourant(), config.DirWks, Chaine(9114) + NomFicTt());
          for (int i = 0; i < lFicWks.Length; i++)
          {
            if (!Correspond(lFicWks[i], Chaine(30874)))
            {
              exportation.Utilitaire.AddFiles(OExpCurr, lFicWks[i]);
            }
          }
        }

        #endregion

        #region CREATION DU ZIP

        // The zip is rebuilt once, after all AddFiles calls. The LAMDA version and signature are
        // stored afterwards so that the skip test in CreerSauvegardeEtExport compares against what
        // was actually exported.
        exportation.Utilitaire.ReconstruitFic(OExpCurr);

        if (_traiLamda)
        {
          SetVersionLamdaExport(OExpCurr, VersionMoteur(MoteurCourant()));
          SetSignatureLamdaExport(OExpCurr, SignatureParam(ParamLamda(MoteurCourant())));
        }

        #endregion

        #region  SETTER LES FLAGS FINAUX

        // LamdaCoche is set last. If any earlier step throws, it keeps its previous value.
        OExpCurr.LamdaCoche = _traiLamda;

        #endregion
      }
      catch (Exception ex)
      {
        throw new OException("\r\n EtapTrait ->" + nameof(CreaZip) + "\r\n"
          + Environment.NewLine + ex.Message, ExceptionInterne(ex));
      }
    }

    void SupprFinTrait()
    {
      // This cleanup runs from the finally block of TraitementSejours, so it runs whether
      // processing succeeds or fails.
      InitRepertoire(config.DirApp);
      File.Delete(DirAppUsr(config) + Chaine(31180));
    }

    /// <summary>
    /// Release of resources
    /// </summary>
    void Dispose()
    {
      /*Relacher objets*/
      LibererExportation(OExpCurr);
      // Clearing both references lets TraitementSejours create new export and save objects on its
      // next call, because it creates them only when they are null.
      OExpCurr = null;
      OSvCurr = null;
    }

    /// <summary>
    /// Lecture d'une chaîne de ressource
    /// </summary>
    internal static string Chaine(int id)
    {
      // All file patterns and name fragments in this class come from this numeric-id lookup rather
      // than from literals.
      return ChainesCachees.Magasin.Lire(id);
    }

    #endregion
  }
}
