/*
 * Sorts a fixed-width record file with an external sort that drops records sharing the same three
 * character keys, then rewrites the original file from the sorted output with a sequence number
 * before each line. Analyse runs the sort step first and the rewrite second. The sort step writes
 * a parameter script, runs the sort, appends the result to a log, turns the dropped records into a
 * CSV, and throws if the sort's second count is nonzero. All intermediate files use fixed names in
 * the folder of the input file: FicTra.ssp, TraTrie.fic and DetailDoubons.tmp.
 */
using System;
using System.IO;
using System.Text;
using commun;
using ETAPESTT;
using Utilite;

namespace Quatevia.Pmsi.Genrsa.Metier
{
    public class FichierTra
    {
        public FichierTra()
        {
        }

        /// <summary>
        /// If TriFichierTra throws, including when it stops because of duplicates,
        /// CreaFicCorrIndRsa is never reached and fichierTra keeps its previous content.
        /// </summary>
        public static void Analyse(String fichierTra, String fichierlog, String fichierDetailDoublons, String pficEntree)
        {
            TriFichierTra(fichierTra, fichierlog, fichierDetailDoublons, pficEntree);
            CreaFicCorrIndRsa(fichierTra);
        }

        /// <summary>
        /// tri lancant egalement la cherche des doublons dans AppelDllExternes
        /// </summary>  
        private static void TriFichierTra(String ficTra, String psLog, String psLogDetail, String pficEntree)
        {
            FileInfo ioFic = new FileInfo(ficTra);
            // The parameter script is rebuilt on every run, because CreaSspFicTra opens it with
            // FileMode.Create.
            String sFicSsp = ioFic.DirectoryName + @"\FicTra.ssp";
            String sMessErr = Environment.NewLine;            
            // The sort writes the records it removes to this file through the ERRORS clause. The
            // finally block deletes it whether or not the step succeeds.
            string sFicTmpDoublons = ioFic.DirectoryName + @"\DetailDoubons.tmp";
            ulong ulInd = 0;
            ulong ulFil2 = 0;
            StreamWriter ioSwLog = null;
            try
            {
                // The sorted output path is built beside ficTra,
                // "<folder of ficTra>\TraTrie.fic". CreaFicCorrIndRsa reads the same path, so the two must
                // stay in step.
                CreaSspFicTra(sFicSsp, ficTra, ioFic.DirectoryName + @"\TraTrie.fic", sFicTmpDoublons);
                // ulInd is not used afterwards. ulFil2 decides the warning text, the CSV call
                // context and the final stop.
                AppelDllExternes.LanceTri(sFicSsp, out ulInd, out ulFil2);
                try
                {
                    // Opened with append set to true, so each run adds its section after earlier
                    // log content.
                    ioSwLog = new StreamWriter(psLog, true, Encoding.Default);
                    ioSwLog.WriteLine("");
                    ioSwLog.WriteLine("");
                    ioSwLog.WriteLine("*** INDIVIDUS VALIDES ***");
                    ioSwLog.WriteLine("");
                    // With the "#,#" format a count of 0 prints as an empty string. A count of
                    // 1234 prints as 1,234, using the current culture's group separator.
                    ioSwLog.WriteLine("Nombre d'individus valides = " + ulFil2.ToString("#,#"));
                    ioSwLog.WriteLine("");

                    if (ulFil2 > 0)
                    {
                        ioSwLog.WriteLine("Fichier " + pficEntree);
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("*** INDIVIDUS EN DOUBLON, voir le fichier détail des doublons pour les informations complémentaires ***");
                        ioSwLog.WriteLine("*** Fusionner les individus en doublon avec RSS Windows ***");
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("Le fichier détail des doublons est au format CSV.");
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("ATTENTION : Ces RSA sont effacés du fichier RSA, elles ne seront pas prises en compte par RSS ");
                        ioSwLog.WriteLine("            Après fusion RSS, relancer RSS à partir du menu Evénements - Lancer RSS");
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("Le traitement est arrêté tant que les doublons n'ont pas été fusionnés.");
                        ioSwLog.WriteLine("            Aucun fichier RSA n'est produit.");
                        ioSwLog.WriteLine("");
                        ioSwLog.WriteLine("");
                    }

                }
                catch (Exception e)
                {
                    throw new Exception("Erreur : en écrivant le compte rendu du tri" + Environment.NewLine + e.Message, e);
                }
                finally
                {
                    if (ioSwLog != null)
                        ioSwLog.Close();
                }
                // Called whatever the count is, so the detail CSV is recreated on each run and
                // always starts with the header line.
                CreerFichierDetailDoublons(sFicTmpDoublons, psLogDetail, ulFil2);
            }
            catch (Exception e)
            {
                // This also wraps the log-writing exception thrown above, so messages can nest two
                // levels deep.
                throw new Exception("Erreur : en triant le fichier" + Environment.NewLine + e.Message, e);
            }
            finally
            {
                Util.Suppr(sFicTmpDoublons);
            }
            // The check sits after the try/finally, so the stop message is not wrapped in the sort
            // error text. The temporary file is also already deleted at this point. A shared
            // static flag is set before throwing.
            if (ulFil2 > 0)
            {
                EtapTrait.bDoublonsNoRSS = true;
                throw new Exception("Traitement arreté suite à la présence de doublons." + sMessErr + "il convient de les fusionner via RSS Windows" + sMessErr + "puis relancer le traitement." + sMessErr);
            }
        }


        /// <summary>
        /// The script names the input, the output and sErr as the error file. Records end in CRLF
        /// and are padded with spaces. Records are sorted ascending on three character keys, given
        /// as start and length: 1–20, 21–30 and 31–50. Duplicates on those keys are removed.
        /// </summary>
        private static void CreaSspFicTra(String sFicSsp, String sInput, String sOutput, String sErr)
        {
            FileStream ioFs = new FileStream(sFicSsp, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter ioSw = new StreamWriter(ioFs, Encoding.Default);
            try
            {
                // Removing the old output ensures the rewrite step cannot pick up a sorted file
                // left by an earlier run.
                Util.Suppr(sOutput);

                ioSw.WriteLine("INPUT=" + sInput + ";");
                ioSw.WriteLine("OUTPUT=" + sOutput + ";");
                ioSw.WriteLine("RECORD_DELIMITER=" + '"' + "\\r\\n" + '"' + " PAD=" + '"' + " " + '"' + ";");
                ioSw.WriteLine("ERRORS=\"" + sErr + "\" REMOVE_DUPLICATES=(YES,AI,1,20,CH,A,21,10,CH,A,31,20,CH,A,) ;");
                ioSw.WriteLine("SORT_FIELDS=(AI,1,20,CH,A,21,10,CH,A,31,20,CH,A) ;");
                ioSw.WriteLine("OUTREC=(OPEN=(YES)) ;");
            }
            catch
            {
                throw new OException("Erreur inconnue lors de createurFic.CreaSspFic(" + Environment.NewLine);
            }
            finally
            {
                ioSw.Close();
                ioFs.Close();
            }
        }

        /// <summary>
        /// Réécrit le fichier nomFicTra à partir du fichier trié :
        /// chaque ligne est préfixée par son numéro d'ordre.
        /// </summary>
        /// <param name="nomFicTra"></param>
        private static void CreaFicCorrIndRsa(String nomFicTra)
        {
            try
            {
                // This path must match the OUTPUT written by TriFichierTra; TraTrie.fic only
                // exists once the sort has run.
                StreamReader ioSr = new StreamReader(Path.GetDirectoryName(nomFicTra) + @"\TraTrie.fic", Encoding.Default);
                int ordreCorrIndirecte = 1;

                StreamWriter ioSw;
                bool bExiste = File.Exists(nomFicTra);
                if (bExiste)
                {
                    File.Delete(nomFicTra);
                }

                ioSw = new StreamWriter(nomFicTra, false, Encoding.Default);

                for (String sSchunt = ioSr.ReadLine(); sSchunt != null; sSchunt = ioSr.ReadLine())
                {
                    // The number is not padded, so its width grows with the count. With sorted
                    // lines "ABC" and "DEF", the file becomes "1ABC" and "2DEF", and the tenth
                    // line gets a two-digit prefix.
                    ioSw.WriteLine(ordreCorrIndirecte.ToString("#") + sSchunt);
                    ordreCorrIndirecte++;
                }
                ioSr.Close();
                ioSw.Close();
            }
            catch (Exception e)
            {
                throw new Exception("Erreur : en création du fichier des corrections indirectes" + Environment.NewLine + e.Message, e);
            }
        }

        private static void CreerFichierDetailDoublons(String pRawDoublons, String pFormatFicDoublons, ulong pFil2)
        {
            StreamWriter ienCsvFile = null;
            StreamReader ieInFile = null;

            try
            {
                Util.Suppr(pFormatFicDoublons);
                ienCsvFile = new StreamWriter(pFormatFicDoublons, false, Encoding.Default);

                // ecriture de l'entête
                ienCsvFile.WriteLine(CreerEnteteCsvDoublons());

                ieInFile = new StreamReader(pRawDoublons, Encoding.Default);
                // Each raw record must be at least 64 characters long. A shorter line makes
                // Substring throw, which is reported as the duplicates-file error. Fields are cut
                // at 0–20, 20–30, 30–50, 50–52, 52–54, 54–58 and 58–64. The first three are the
                // sort keys. The first, third and last fields are written in quotes.
                for (String s = ieInFile.ReadLine(); s != null; s = ieInFile.ReadLine())
                {
                    ienCsvFile.Write("\"" + s.Substring(0, 20) + "\";");
                    ienCsvFile.Write(s.Substring(20, 10) + ";" + "");
                    ienCsvFile.Write("\"" + s.Substring(30, 20) + "\";");
                    ienCsvFile.Write(s.Substring(50, 2));
                    ienCsvFile.Write(";");
                    ienCsvFile.Write(s.Substring(52, 2));
                    ienCsvFile.Write(";");
                    ienCsvFile.Write(s.Substring(54, 4) + ";");
                    ienCsvFile.WriteLine("\"" + s.Substring(58, 6) + "\"");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Erreur : en création du fichier des doublons" + Environment.NewLine + e.Message, e);
            }
            finally
            {
                if (ienCsvFile != null)
                    ienCsvFile.Close();
                if (ieInFile != null)
                    ieInFile.Close();
            }
        }
        
        /// <summary>
        /// Seven semicolon-separated quoted column names, in the same order as the fields written
        /// by CreerFichierDetailDoublons.
        /// </summary>
        private static String CreerEnteteCsvDoublons()
        {
            return "\"INT.NUM\";\"NDATE\";\"Autre DATE\";\"Sexe\";\"AGE\";\"Age jours\";\"CPOS\"";
        }
    }
}
