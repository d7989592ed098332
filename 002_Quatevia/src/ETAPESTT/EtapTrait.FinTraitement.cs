/*
 * Copies or moves the files that the grouping step leaves in the working directory to their final
 * places, then registers the trace output with OSvCurr to sign and archive it. The trace copies
 * are named from NomFicTt(), which every copy line calls again. FinTrait collects the log, trace,
 * state and non-conformity files that the renaming methods place in DIRTRACE and
 * FICETATsNonConform, then computes a signature over DIRINFO and DIRTRACE. The two archive
 * builders repeat that signature step and zip both directories, one adding a zipped package and
 * its info file, the other not.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using Configuration;
using Quatevia.Pmsi.Genrsa;
using System.Linq;
using System.Resources;

namespace ETAPESTT
{
    public partial class EtapTrait
    {
        /// <summary>
        /// Copies ten state files to DIRTRACE as NomFicTt() plus a suffix; the ninth becomes
        /// ".prestations" instead of "_etat9.txt". Copies keep the source in the working directory,
        /// while the later File.Move calls remove it and place each output at the path held in its
        /// g_Fic field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///      RenomFicComp 'Renommer fichiers composants
        private void RenomFicComp()
        {
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT1, config.DIRTRACE + "\\" + NomFicTt() + "_etat1.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT2, config.DIRTRACE + "\\" + NomFicTt() + "_etat2.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT3, config.DIRTRACE + "\\" + NomFicTt() + "_etat3.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT4, config.DIRTRACE + "\\" + NomFicTt() + "_etat4.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT5, config.DIRTRACE + "\\" + NomFicTt() + "_etat5.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT6, config.DIRTRACE + "\\" + NomFicTt() + "_etat6.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT7, config.DIRTRACE + "\\" + NomFicTt() + "_etat7.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT8, config.DIRTRACE + "\\" + NomFicTt() + "_etat8.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT9, config.DIRTRACE + "\\" + NomFicTt() + ".prestations");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficETAT10, config.DIRTRACE + "\\" + NomFicTt() + "_etat10.txt");
            // File.Move throws if the source is missing or the destination already exists; nothing
            // here catches it, so a failure stops the remaining moves partway through.
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficENQ, g_FicEnq);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficMED, g_FicMed);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficDMI, g_FicDmi);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficPRESTC, g_FicPrestc);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficDGF, g_FicPrestInterEtab);    // prise en compte du fichier prestinteretab
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficDPI, g_FicDiap);     // prise en compte du fichier DPI
            // renommer le fichier ORP
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficORP, g_FicORP);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficATU, g_FicAtu);
            File.Move(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficUM, g_FicUM);
        }
        /// <summary>
        /// The first three charge-in-care files go to DIRTRACE and the last three to
        /// FICETATsNonConform, whose .txt files FinTrait later registers for saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///      RenomFicChargeEnSoins 'Copier les fichiers des charges en soins
        private void RenomFicChargeEnSoins()
        {
            // No underscore before the suffix, so a base name "X" gives "XNAT.txt", unlike the
            // "_"-prefixed names below.
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS1, config.DIRTRACE + "\\" + NomFicTt() + "NAT.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS2, config.DIRTRACE + "\\" + NomFicTt() + "_NATsansNat.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS3, config.DIRTRACE + "\\" + NomFicTt() + "_cs3.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS4, config.FICETATsNonConform + "\\" + NomFicTt() + "_cs4.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS5, config.FICETATsNonConform + "\\" + NomFicTt() + "_cs5.txt");
            FileHelper.Copier(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.NomsFic.m_ficCS6, config.FICETATsNonConform + "\\" + NomFicTt() + "_cs6.txt");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///      TraitementFormatFichierMED 'traitement du format français pour le fichier anonymisé
        private void TraitementFormatFichierMED()
        {
            // An empty input name clears FicMedTransf so later steps see no transformed file;
            // otherwise a failed copy, signalled by Copier returning false, aborts with the
            // date-format error.
            if (sFicMedEnt != string.Empty)
            {
                if (!FileHelper.Copier(sFicMedEnt, FicMedTransf))
                {
                    throw new Exception(Quatevia.Pmsi.Genrsa.OPMSIGenrsa.sErrFicMedTransfDateFrancais);
                }
            }
            else
            {
                FicMedTransf = string.Empty;
            }
        }

        /// <summary>
        /// Rewrites the input file line by line in upper case, overwriting the output because
        /// append is false. Both streams use Encoding.Default, so accented characters keep the same
        /// system code page; ToUpper follows the current culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// MisEnMajusculesRUM 
        /// </summary>
        /// <param name="sNomFicRSSEnt"></param>
        /// <param name="sFicSortie"></param>
        private void MisEnMajusculesRUM(String sNomFicRSSEnt, String sFicSortie)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                sr = new StreamReader(sNomFicRSSEnt, Encoding.Default);
                // If opening the writer fails, the reader is already open and is still closed in
                // the finally block.
                sw = new StreamWriter(sFicSortie, false, Encoding.Default);
                String sLigne;
                while ((sLigne = sr.ReadLine()) != null)
                {
                    sw.WriteLine(sLigne.ToUpper());
                }
            }
            catch (Exception e)
            {
                // Any read or write failure is rethrown with the input path appended, keeping the
                // original as the inner exception.
                throw new Exception(OPMSIGenrsa.sErr_TransfMaj +
                                    sNomFicRSSEnt, e);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
                if (sw != null)
                    sw.Close();
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///      FinTrait 'fin du traitement
        private void FinTrait()
        {
            // Copies the anonymisation log and error files first, before the trace directory is
            // scanned and signed below.
            FileHelper.Copier(sLog, g_FicLogAno);
            FileHelper.Copier(sErr, g_FicErrAno);

            string nomFic;
            nomFic = NomFicTt();
            string ficDesTraceLog;
            ficDesTraceLog = config.DIRTRACE + "\\" + nomFic + ".log";
            string ficDesTraceErr;
            ficDesTraceErr = config.DIRTRACE + "\\" + nomFic + ".err";
            string TraceLog;
            // For a base name "X", the working files "ZZX_trace.log" and "ZZX_trace.err" are
            // copied to DIRTRACE as "X.log" and "X.err".
            TraceLog = config.WRKDIRectional + "ZZ" + nomFic + "_trace.log";
            string TraceErr;
            TraceErr = config.WRKDIRectional + "ZZ" + nomFic + "_trace.err";

            FileHelper.Copier(TraceLog, ficDesTraceLog);
            FileHelper.Copier(TraceErr, ficDesTraceErr);

            string[] aFics1, aFics2, aTousLesFichiersAEnregistr;
            try
            {
                // The anonymous-number count and ficTra are given to OSvCurr before the
                // non-conformity files are registered.
                OSvCurr.NbNumerosAnonymes = _nbNumerosAnonymes;
                OSvCurr.AjouteFichierASauvegarder(config.DIRTRACE, ficTra);
                FicUMdllGenrsa = g_FicUM;
                // The .rsa files come first and the .txt files after them, so the combined array
                // keeps that order when registered.
                aFics1 = Directory.GetFiles(config.FICETATsNonConform, "*.rsa");
                aFics2 = Directory.GetFiles(config.FICETATsNonConform, "*.txt");
                aTousLesFichiersAEnregistr =
                    new string[aFics1.Length + aFics2.Length];
                aFics1.CopyTo(aTousLesFichiersAEnregistr, 0);
                aFics2.CopyTo(aTousLesFichiersAEnregistr, aFics1.Length);
                foreach( string fic in (aTousLesFichiersAEnregistr))
                {
                    OSvCurr.AjouteFichierASauvegarder(config.DIRTRACE, fic);
                }
                
                // The signature covers every file in DIRINFO and in DIRTRACE; the filter drops
                // null or empty paths before the array is passed on. The result is kept in
                // sSgnRepInEtOut.
                sSgnRepInEtOut = OSvCurr.SauvegarderEtOuCalculerSignature(Directory.GetFiles(config.DIRINFO),
                    Directory.GetFiles(config.DIRTRACE).Where(v => !string.IsNullOrEmpty(v)).ToArray());
            }
            catch (Exception e)
            {
                // Any failure while registering or signing becomes a single OException whose
                // message joins the archive-update text with the original message.
                throw new commun.OException(OPMSIGenrsa.sErrMettreAJourArchive +
                                 Environment.NewLine + e.Message, e.InnerException);
            }
            finally
            {
                aTousLesFichiersAEnregistr = null;
                aFics2 = null;
                aFics1 = null;
            }
        }
        /// CreerArchiveSansLamda
        /// Créer l'archive de sauvegarde
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreerArchiveSansLamda()
        {
            // Calls Initialiser before registering g_SvgGenrsaDeLamda, then signs and zips the
            // DIRINFO and DIRTRACE files under a name derived from TraitCur. Unlike
            // CreerArchiveAvecLamda it adds no zip or info file, and the final signature is stored
            // in sSgnDATIM.
            OSvCurr.Initialiser();
            OSvCurr.AjouteFichierASauvegarder(g_SvgGenrsaDeLamda);
            OSvCurr.SauvegarderEtOuCalculerSignature(config.DIRINFO, config.DIRTRACE);
            OSvCurr.SauvegarderAZipperDansNomDeFichier(Directory.GetFiles(config.DIRINFO), Directory.GetFiles(config.DIRTRACE), TraitCur);
            sSgnDATIM = OSvCurr.Signature;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SupprimerLamdaInfoetRsaAfter()
        {
            // Deletes each DIRTRACE file that exists and is not empty; empty files are left in
            // place.
            foreach (var ficABuffer in Directory.GetFiles(config.DIRTRACE).Where(v => !FileHelper.EstVideOuInexistant(v)).ToArray() )
            {
                FileHelper.Supprimer(ficABuffer);
            }
        }
        /// CreerArchiveAvecLamda
        /// Créer l'archive de sauvegarde contenant le fichier zippé
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreerArchiveAvecLamda()
        {
            // Clears the unzip folder first so that no file from an earlier run stays next to the
            // new package.
            OFichier.Instance.EffaceRepEtSsRep(config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder);
            // With noFINESS "F", sANNEE "A" and sPERIODE "P", the paths end in "F_A_P.zip" and
            // "F_A_P.lamda.info" inside the unzip folder.
            string ficZip = config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder + "\\" + noFINESS + "_" + sANNEE + "_" + sPERIODE + ".zip";
            string ficInfo = config.WRKDIRectional + Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder + "\\" + noFINESS + "_" + sANNEE + "_" + sPERIODE + ".lamda.info";
            OSvCurr.ZipperFichier(ficInfo, ficZip);
            // The zip, the info file and g_SvgGenrsaDeLamda are registered before the signature is
            // computed, so all three are covered by it and by the archive built next.
            OSvCurr.AjouteFichierASauvegarder(config.DIRTRACE, ficZip);
            OSvCurr.AjouteFichierASauvegarder(config.DIRTRACE, ficInfo);
            OSvCurr.AjouteFichierASauvegarder(g_SvgGenrsaDeLamda);
            OSvCurr.SauvegarderEtOuCalculerSignature(config.DIRINFO, config.DIRTRACE);
            OSvCurr.SauvegarderAZipperDansNomDeFichier(Directory.GetFiles(config.DIRINFO), Directory.GetFiles(config.DIRTRACE), TraitCur);
            sSgnDATIM = OSvCurr.Signature;
        }
    }
}
