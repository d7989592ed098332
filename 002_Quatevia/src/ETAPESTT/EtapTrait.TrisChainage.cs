using System;
using System.Windows.Forms;
using System.IO;

using commun;
using Quatevia.Pmsi.Genrsa;
using Quatevia.Pmsi.Genrsa.Utilitaires;
using Quatevia.Pmsi.Genrsa.ManageLog;

namespace ETAPESTT
  {
  public partial class EtapTrait
    {
    /// <summary>
    /// Normalise le fichier en lignes de 40 caractères pour traitement .ssp
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void NormaliseHospPmsi(string pFicHospPmsiEnt, string pFicHospPmsiNorm, string psErr, string psLog)
      {
      StreamReader sr = null;
      StreamWriter sw = null, swErr = null;
      try
        {
        int i = 0, iErrLig = 0;
        string stxt = string.Empty;

        Traces.Write2File(psLog);
        Traces.Write2File(psErr);

        // Flux entrée
        sr = new StreamReader(pFicHospPmsiEnt, Constantes.ENCODING_CP850);
        // Flux sortie
        sw = new StreamWriter(pFicHospPmsiNorm, false, Constantes.ENCODING_CP850);
        // Flux erreur
        swErr = new StreamWriter(psErr, true, Constantes.ENCODING_CP850);

        // lecture des lignes
        while ((stxt = sr.ReadLine()) != null)
          {
          // The line counter counts every line read, rejected or not, so it gives the position of
          // a line in the input file.
          iErrLig++;
          // Only lines of 21 to 40 characters are kept. Shorter lines have no second half to swap,
          // and a second half shorter than 20 characters is padded to 20.
          if (stxt.Length <= 20 || stxt.Length > 40)
            {
            // ligne erreur
            swErr.WriteLine("{0}\t{1}\t{2}", DateTime.Now, (char)0x09, iErrLig, stxt);
            i++;
            continue;
            }
          // normalise la ligne
          string sln0 = stxt.Substring(20).PadLeft(20).Substring(0, 20), sln20 = stxt.Substring(0, 20).PadLeft(20).Substring(0, 20);
          sw.WriteLine(sln20 + sln0);
          }
        Traces.Write2File(psLog, i.ToString());
        }
      catch (System.Exception e) { throw new System.Exception(Cst.Mess.sErrNormHosp + pFicHospPmsiEnt, e); }
      finally
        {
        // Fermer le fichier dans le finally pour toujours exécuter l'instruction
        if (sr != null)
          sr.Close();
        if (sw != null)
          sw.Close();
        if (swErr != null)
          swErr.Close();
        }
      }

    /// <summary>
    /// Appel de la DLL qui flux les fichiers .TD?
    /// </summary>
    /// <param name="sPath"></param>
    /// <param name="sLog"></param>
    /// <param name="sErr"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TriHospPmsi(string sPath, string sLog, string sErr)
      {
      ulong lErreur = 0, ActuelN = 0;

      // Etape de Tri
      Traces.Write2File(sLog);
      // 2. Tri GenrsaTD?.exe
      Traces.Write2File(sErr);
      // The sort script must be written before LanceTri runs, because the sorter reads its
      // commands from this file.
      CreaSspHosp(                // Creation du sous programme
        sPath + Cst.Nom.sDirRsa + "\\" + Constantes.sFicHospPmsiTri + Constantes.sExtWinBat,
        sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicHospPmsiTri + Constantes.sExtWinBat,
        sPath + Cst.Nom.sDirRsa + "\\" + Constantes.sFicHospPmsiNorm,
        sErr);
      Traces.Write2File(sErr);

      // Appel DLL (ou Exe suivant version Tri)
      Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirRsa + "\\" + Constantes.sFicHospPmsiTri + Constantes.sExtWinBat, out lErreur, out ActuelN);

      // A run that reports zero records is noted in the error trace.
      if (ActuelN == 0)
        Traces.Write2File(sErr);
      Traces.Write2File(sLog, lErreur.ToString(), ActuelN.ToString());

      // File.Copy throws if the destination already exists, so a result left in the output folder
      // by an earlier run stops this step.
      File.Copy(sPath + Cst.Nom.sDirRsa + "\\" + Constantes.sFicHospPmsiNorm, config.sRepSortie + "\\" + NomFicTt() + Constantes.sFicResultHospPmsiTri);
      // g_Hosp is set only after the copy succeeds, so it always names a file that exists.
      g_Hosp = config.sRepSortie + "\\" + NomFicTt() + Constantes.sFicResultHospPmsiTri;
      }

    /// <summary>
    /// Traitement du fichier anonymisé et information erreur dans le hospPmsi normalisé
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string FusionAnopHospp(string RepExecution, string sLog, string sErr)
      {
      string sRes = "";

      // Etape de fusion
      Traces.Write2File(sLog);
      Traces.Write2File(sErr);
      sRes = AppEtap1(RepExecution);                // Utilisation de la DLL 
      // The merge step returns a path, and the step fails if no file exists at that path.
      if (!File.Exists(sRes))
        throw new OException(Cst.Mess.sErrMerHospPmsi + GetType().Name);
      return (sRes);
      }

    /// <summary>
    /// Crea la chaîne de traitement pour RsaMod
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CreaRsaChain()
      {
      // The anonymised file and the modified stay file must both be sorted before AppEtap2 merges
      // them.
      TriAnoPmsi(config.sRepTravail, sLog, sErr);
      TriRsaMod(config.sRepTravail, sLog, sErr);
      if (!AppEtap2(config.sRepTravail, g_FicRSA, g_FicAno))		// Appel DLL
        throw new commun.OException(Cst.Mess.sErrMerRSAAno + GetType().Name);
      }

    /// <summary>
    /// Appel de la DLL qui flux les fichiers .TD?
    /// </summary>
    /// <param name="sPath"></param>
    /// <param name="sLog"></param>
    /// <param name="sErr"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TriAnoPmsi(string sPath, string sLog, string sErr)
      {
      try
        {
        ulong lErreur = 0, nActuel = 0, nErreur = 0, nErrLigne = 0;

        Traces.Write2File(sLog);
        Traces.Write2File(sErr);

        // 2. Tri GenrsaTDx.exe
        CreaSspPmsi1(
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTri + Constantes.sExtWinBat,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaNorm,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTriOut,
          sErr);
        Traces.Write2File(sErr);
        Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTri + Constantes.sExtWinBat, out lErreur, out nActuel);
        if (nActuel == 0)
          Traces.Write2File(sErr);

        // The second pass sorts the output of the first pass again. It reuses the same script
        // path, so that script is overwritten.
        CreaSspPmsi2(
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTri + Constantes.sExtWinBat,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTriOut,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdSort,
          sErr);
        Traces.Write2File(sErr);
        // The second pass writes its own counters, so the log shows both passes.
        Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicAnoRsaTdTri + Constantes.sExtWinBat, out nErreur, out nErrLigne);
        if (nErrLigne == 0)
          Traces.Write2File(sErr);

        Traces.Write2File(sLog, lErreur.ToString(), nActuel.ToString(), nErreur.ToString(), nErrLigne.ToString());
        }
      catch (System.Exception e) { throw e; }
      }


    /// <summary>
    /// Appel de la DLL qui flux les fichiers .TD?
    /// </summary>
    /// <param name="sPath"></param>
    /// <param name="sLog"></param>
    /// <param name="sErr"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TriRsaMod(string sPath, string sLog, string sErr)
      {
      // The alternative mode is used to handle stay records that are too long for the sorter.
      if (Cst.Appli.modeTriAlternatif)
        TriRsaModAlternatif(sPath, sLog, sErr);
      else
        TriRsaModNormal(sPath, sLog, sErr);
      }

    /// <summary>
    /// Tri mode normal
    /// </summary>
    /// <param name="sPath"></param>
    /// <param name="sLog"></param>
    /// <param name="sErr"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TriRsaModNormal(string sPath, string sLog, string sErr)
      {
      try
        {
        ulong lErreur = 0, nActuel = 0;

        // Etape de tri
        Traces.Write2File(sLog);
        // 2. Tri Tri?.exe
        Traces.Write2File(sErr);
        CreaSspRsa(     // Creation du sous programme
            sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat,
            sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaMod,
            sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTriOut,
            sErr);
        Traces.Write2File(sErr);
        // Appel DLL
        Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat, out lErreur, out nActuel);
        if (nActuel == 0)
          Traces.Write2File(sErr);
        Traces.Write2File(sLog, lErreur.ToString(), nActuel.ToString());

        Traces.Write2File(sLog);
        Traces.Write2File(sLog);
        Traces.Write2File(sErr);
        Traces.Write2File(sErr);
        }
      catch (System.Exception e) { throw e; }
      }

    /// <summary>
    /// Tri made alternatif
    /// </summary>
    /// <param name="sPath"></param>
    /// <param name="sLog"></param>
    /// <param name="sErr"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TriRsaModAlternatif(string sPath, string sLog, string sErr)
      {
      ulong lErreur = 0, nActuel = 0;
      // This is the longest line passed to the sorter in alternative mode. Anything beyond it is
      // moved to the side file.
      int iMaxLRSA = 65000;

      // Ecriture fichier en mode alternatif
      StreamReader RsaReader = null;
      StreamWriter RsaWriter = null;
      StreamWriter ErrWriter = null;
      try
        {
        RsaReader = new StreamReader(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaMod, Constantes.ENCODING_CP850);
        RsaWriter = new StreamWriter(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri, false, Constantes.ENCODING_CP850);
        ErrWriter = new StreamWriter(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaNonSsp, false, Constantes.ENCODING_CP850);

        string sln = "";
        while ((sln = RsaReader.ReadLine()) != null)
          {
          // Lines of 65000 characters or fewer go through whole. The side file then gets only
          // their first 20 characters, the key, so every input line still has exactly one side
          // line.
          if (sln.Length <= iMaxLRSA)
            {
            RsaWriter.WriteLine(sln);
            ErrWriter.WriteLine(sln.Substring(0, 20));
            }
          else
            {
            // A longer line is cut at 65000 for sorting. Its tail is kept in the side file behind
            // the same 20-character key, so it can be joined back after both files are sorted. For
            // example, a 65100-character line gives a 65000-character sorted part and a side line
            // of 20 + 100 characters.
            RsaWriter.WriteLine(sln.Substring(0, iMaxLRSA));
            ErrWriter.WriteLine(sln.Substring(0, 20) + sln.Substring(iMaxLRSA));
            }
          }
        }
      catch (System.Exception e) { throw e; }
      finally
        {
        // The writers must be closed and flushed before the sort runs on the files they produced.
        if (RsaWriter != null) RsaWriter.Close();
        if (RsaReader != null) RsaReader.Close();
        if (ErrWriter != null) ErrWriter.Close();
        }

      // Etape de tri
      Traces.Write2File(sLog);
      // 2. Tri Tri.exe
      Traces.Write2File(sErr);
      CreaSspRsa(     // Creation du sous programme
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdSort,
          sErr);
      Traces.Write2File(sErr);
      // Appel DLL
      Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat, out lErreur, out nActuel);
      if (nActuel == 0)
        Traces.Write2File(sErr);
      Traces.Write2File(sLog, lErreur.ToString(), nActuel.ToString());

      Traces.Write2File(sLog);
      Traces.Write2File(sLog);
      Traces.Write2File(sErr);
      Traces.Write2File(sErr);

      // The counters are reset so the second sort run does not report values left from the first
      // run.
      lErreur = 0;
      nActuel = 0;
      //V_V3.48.00-002 Tri pour comparer RSAs
      CreaSspRsa(     // Creation du sous programme
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaNonSsp,
          sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaSsp,
          sErr);
      // Appel DLL
      Quatevia.Pmsi.Genrsa.AppelDllExternes.LanceTri(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTri + Constantes.sExtWinBat, out lErreur, out nActuel);

      // Gestion 2 sortie ssp & non ssp
      StreamReader sspReader = null;
      StreamReader nspReader = null;
      StreamWriter sortie = null;
      try
        {
        string sspln = "", nspln = "";

        // Ouvrir les flux d'entrées
        sspReader = new StreamReader(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdSort, Constantes.ENCODING_CP850);
        nspReader = new StreamReader(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaSsp, Constantes.ENCODING_CP850);

        // Ouvrir le flux de sortie
        sortie = new StreamWriter(sPath + Cst.Nom.sDirTmp + "\\" + Constantes.sFicRsaTdTriOut, false, Constantes.ENCODING_CP850);

        // Each line read here must have a matching line in the other sorted file. If one file runs
        // out before the other, the method throws.
        while ((sspln = sspReader.ReadLine()) != null)
          {
          nspln = nspReader.ReadLine();
          if (nspln == null)
            throw new System.Exception("Erreur comparaison RSA OMRsa modifié");

          // The sort key and kept text come from the sorted file and the overflow comes from the
          // other sorted file, after its 20-character key. So both files must be in the same key
          // order for the lines to pair up.
          sortie.WriteLine(sspln + nspln.Substring(20));
          }

        // Lines left over in the second file mean the two sort runs produced different counts, and
        // this is treated as the same failure.
        nspln = nspReader.ReadLine();
        if (nspln != null)
          throw new System.Exception("Erreur comparaison RSA OMRsa modifié");
        }
      catch (System.Exception e) { throw e; }
      finally
        {
        // Fermer le fichier dans le finally pour toujours exécuter l'instruction
        if (null != sortie) sortie.Close();
        if (null != sspReader) sspReader.Close();
        if (null != nspReader) nspReader.Close();
        }
      }

    /// <summary>
    /// Crée le fichier de commandes du tri
    /// </summary>
    /// <param name="sFicSsp">Nom du Ssp</param>
    /// <param name="sInput">In file</param>
    /// <param name="sOutput">Out file</param>
    /// <param name="sErr">Err file</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CreaSspAno1(string sFicSsp, string sInput, string sOutput, string sErr)
      {
      FileStream FsCom = null;
      StreamWriter swCom = null;

      // FileMode.Create replaces any earlier script at this path.
      FsCom = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
      swCom = new StreamWriter(FsCom, Constantes.ENCODING_CP850);

      try
        {
        Traces.Write2File(sOutput);
        swCom.WriteLine(Constantes.sTabGenrsaTd + " " + sInput + Constantes.sNewLine);
        swCom.WriteLine(Constantes.sTabGenrsaTd2 + " " + sOutput + Constantes.sNewLine);
        swCom.WriteLine(Constantes.sTs4Av + '"' + Constantes.sTs4Ap + '"' + Constantes.sTsType + '"' + Constantes.sTsTypeAn + '"' + Constantes.sNewLine);
        swCom.WriteLine(Constantes.sTErr + sErr + Constantes.sQu + Constantes.sNewLine);
        // Paramétrer ligne avec longueur fixe
        string sRange = Constantes.sTRecLen + 40 + Constantes.sTKeyLen + 20 + Constantes.sNewLine;
        swCom.WriteLine(sRange);

        // Ecrire la fin 
        swCom.WriteLine(Constantes.sFinCmd);
        }
      catch { throw new commun.OException(Cst.Mess.sErrAppliFin + GetType().Name); }
      finally
        {
        // Closing the writer flushes the script before the sorter reads it.
        swCom.Close();
        FsCom.Close();
        }
      }

    }
  }
