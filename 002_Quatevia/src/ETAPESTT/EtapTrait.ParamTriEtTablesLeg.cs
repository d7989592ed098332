/*
 * Prepares inputs for two processing stages: the anonymiser's parameter files and the legend
 * tables in the Export database. The five CreaSsp methods each create or truncate a parameter
 * file, make sure the output directory exists, and write the same six directives; they differ only
 * in the two numbers on the properties line. CreerFicLegSta loads legend text files into
 * Export_Leg and Export_LegIndex through CreerTable and CreerTableIndex. Both of those follow one
 * load recipe: write a descriptor file, drop and recreate the table, bulk-load, check the table
 * exists, then purge header and blank rows. CalculeNbNumerosAnonymesDistincts counts the distinct
 * anonymous numbers in g_FicAno and stores the count in _nbNumerosAnonymes.
 */
namespace ETAPESTT
{
    using NsTraitement;
    using commun; 
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;


    public partial class EtapTrait
    {

        /// <summary>
        /// Writes an anonymiser parameter file at sFicSsp that names sInput as input, sOutput as
        /// output and sErr as control file, with properties 40 and 20. The file and writer are
        /// opened before the try, so a failure to open propagates as the raw IO exception rather
        /// than as the OException below.
        /// </summary>
        private void CreaSspAno2(string sFicSsp, string sInput, string sOutput, string sErr)
        {
            System.IO.FileStream oFic=null;
            System.IO.StreamWriter oStr = null;
            // FileMode.Create replaces any existing file at sFicSsp, so each call starts from an
            // empty parameter file.
            oFic = new System.IO.FileStream(sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            oStr = new System.IO.StreamWriter(oFic, Encoding.Default);

            try
            {
                // The output directory is created before anything is written, so a failure here
                // also lands in the catch and yields an OException.
                directory_create(sOutput);

                // Each directive ends with a bare "\n" rather than Environment.NewLine, so the
                // file uses LF line endings.
                ecritureGLHelpers.EcritureFichierText(oStr, "input      /c " + sInput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "output     /c " + sOutput + "\n");
                // The quote characters are appended as char literals, which produces the line
                // perroneo = "yes" resultat = "low".
                ecritureGLHelpers.EcritureFichierText(oStr, "perroneo = " + '"' + "yes" + '"' + " resultat = " + '"' + "low" + '"' + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "control_file " + sErr + "\n");

                // The integers are converted by string concatenation, giving "properties    40
                // 20" plus a newline; only these two numbers differ between the CreaSsp variants.
                String s9 = "properties    " + 40 + "     " + 20 + "\n";
                ecritureGLHelpers.EcritureFichierText(oStr, s9);

                    ecritureGLHelpers.EcritureFichierText(oStr, "retour 8\n");
            }
            catch
            {
                // Any failure while writing is replaced by this fixed message, and the original
                // exception is not attached.
                throw new commun.OException("Je n'arrive pas à alimenter le fichier de paramètres de l'anonymiseur " + Environment.NewLine);
            }
            finally
            {
                // The writer is closed before the underlying FileStream, so its buffered text is
                // flushed into the file first.
                oStr.Close();
                oFic.Close();
            }
        }
        /// <summary>
        /// Writes the same six-directive file as CreaSspAno2, except that the properties line is
        /// "properties    20     20".
        /// </summary>
        private void CreaSspHosp(string sFicSsp, string sInput, string sOutput, string sErr)
        {
            System.IO.FileStream oFic = null;
            System.IO.StreamWriter oStr = null;
            oFic = new System.IO.FileStream(sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            oStr = new System.IO.StreamWriter(oFic, Encoding.Default);

            try
            {
                directory_create(sOutput);

                ecritureGLHelpers.EcritureFichierText(oStr, "input      /c " + sInput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "output     /c " + sOutput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "perroneo = " + '"' + "yes" + '"' + " resultat = " + '"' + "low" + '"' + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "control_file " + sErr + "\n");

                String s9 = "properties    " + 20 + "     " + 20 + "\n";
                ecritureGLHelpers.EcritureFichierText(oStr, s9);

                    ecritureGLHelpers.EcritureFichierText(oStr, "retour 8\n");
            }
            catch
            {
                throw new commun.OException("Je n'arrive pas à alimenter le fichier de paramètres de l'anonymiseur " + Environment.NewLine);
            }
            finally
            {
                oStr.Close();
                oFic.Close();
            }
        }
        /// <summary>
        /// Same as CreaSspAno2 but with properties 25 and 20; for the same arguments its output is
        /// identical to CreaSspPmsi2's.
        /// </summary>
        private void CreaSspPmsi1(string sFicSsp, string sInput, string sOutput, string sErr)
        {
            System.IO.FileStream oFic = null;
            System.IO.StreamWriter oStr = null;
            oFic = new System.IO.FileStream(sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            oStr = new System.IO.StreamWriter(oFic, Encoding.Default);

            try
            {
                directory_create(sOutput);

                ecritureGLHelpers.EcritureFichierText(oStr, "input      /c " + sInput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "output     /c " + sOutput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "perroneo = " + '"' + "yes" + '"' + " resultat = " + '"' + "low" + '"' + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "control_file " + sErr + "\n");

                String s9 = "properties    " + 25 + "     " + 20 + "\n";
                ecritureGLHelpers.EcritureFichierText(oStr, s9);
                
                    ecritureGLHelpers.EcritureFichierText(oStr, "retour 8\n");
            }
            catch
            {
                throw new commun.OException("Je n'arrive pas à alimenter le fichier de paramètres de l'anonymiseur " + Environment.NewLine);
            }
            finally
            {
                oStr.Close();
                oFic.Close();
            }
        }
        /// <summary>
        /// Same as CreaSspAno2 but with properties 25 and 20, which makes it produce exactly the
        /// same file as CreaSspPmsi1.
        /// </summary>
        private void CreaSspPmsi2(string sFicSsp, string sInput, string sOutput, string sErr)
        {

            System.IO.FileStream oFic = null;
            System.IO.StreamWriter oStr = null;
            oFic = new System.IO.FileStream(sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            oStr = new System.IO.StreamWriter(oFic, Encoding.Default);

            try
            {
                directory_create(sOutput);

                ecritureGLHelpers.EcritureFichierText(oStr, "input      /c " + sInput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "output     /c " + sOutput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "perroneo = " + '"' + "yes" + '"' + " resultat = " + '"' + "low" + '"' + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "control_file " + sErr + "\n");

                String s9 = "properties    " + 25 + "     " + 20 + "\n";
                ecritureGLHelpers.EcritureFichierText(oStr, s9);

                    ecritureGLHelpers.EcritureFichierText(oStr, "retour 8\n");
            }
            catch
            {
                throw new commun.OException("Je n'arrive pas à alimenter le fichier de paramètres de l'anonymiseur " + Environment.NewLine);
            }
            finally
            {
                oStr.Close();
                oFic.Close();
            }
        }

        /// <summary>
        /// Same as CreaSspAno2, except that the properties line is one literal with the values 40
        /// and 17.
        /// </summary>
        private void CreaSspRsa(string sFicSsp, string sInput, string sOutput, string sErr)
        {
            System.IO.FileStream oFic = null;
            System.IO.StreamWriter oStr = null;
            oFic = new System.IO.FileStream(sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            oStr = new System.IO.StreamWriter(oFic, Encoding.Default);

            try
            {
                directory_create(sOutput);

                ecritureGLHelpers.EcritureFichierText(oStr, "input      /c " + sInput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "output     /c " + sOutput + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "perroneo = " + '"' + "yes" + '"' + " resultat = " + '"' + "low" + '"' + "\n");
                ecritureGLHelpers.EcritureFichierText(oStr, "control_file " + sErr + "\n");

                ecritureGLHelpers.EcritureFichierText(oStr, "properties    40     17\n");

                    ecritureGLHelpers.EcritureFichierText(oStr, "retour 8\n");
            }
            catch
            {
                throw new commun.OException("Je n'arrive pas à alimenter le fichier de paramètres de l'anonymiseur " + Environment.NewLine);
            }
            finally
            {
                oStr.Close();
                oFic.Close();
            }

        }
        /// <summary>
        /// Builds the legend tables from three text files in repertoire_commande, each named after
        /// NomFicTt() plus a suffix. Any failure is rethrown unchanged.
        /// </summary>
        private void CreerFicLegSta()
        {
            string sNomFicLegExport;
            string sNomFicLegImport;
            try
            {
                //Séquence d'exportation du fichier de légende
                //1- Création de la table Export_Leg
                sNomFicLegExport = config.getLib("repertoire_commande") + NomFicTt() + ".Leg.Export.txt";
                // Loads the .Leg.Export.txt file into Export_Leg; FinaliserFicLegExport later uses
                // this same path.
                CreerTable(sNomFicLegExport, "Export_Leg");

                //3- Création de la table Export_LegIndex
                sNomFicLegExport = config.getLib("repertoire_commande") + NomFicTt() + ".LegIndex.Export.txt";
                // Loads the .LegIndex.Export.txt file into the single-column Export_LegIndex
                // table.
                CreerTableIndex(sNomFicLegExport, "Export_LegIndex");

                //2- fichier de légende

                sNomFicLegImport = config.getLib("repertoire_commande") + NomFicTt() + ".Leg.Import.txt";
                // CreerTable drops and recreates its table, so this second call replaces the rows
                // loaded from the export file with those of .Leg.Import.txt before CreerFichierSta
                // works on Export_Leg.
                CreerTable(sNomFicLegImport, "Export_Leg");
                CreerFichierSta(sNomFicLegImport, "Export_Leg");

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Passes CreerFichierLeg the same export legend path and Export_Leg table name that
        /// CreerFicLegSta built and loaded.
        /// </summary>
        private void FinaliserFicLegExport()
        {
            CreerFichierLeg(config.getLib("repertoire_commande") + NomFicTt() + ".Leg.Export.txt", "Export_Leg");
        }

        /// <summary>
        /// Counts the distinct anonymous numbers in g_FicAno and stores the count in
        /// _nbNumerosAnonymes. The key of each line is the 17 characters starting at index 30, that
        /// is columns 31 to 47. A line shorter than 47 characters makes Substring throw, and that
        /// exception is rethrown.
        /// </summary>
        private void CalculeNbNumerosAnonymesDistincts()
        {
            string sPrefixeTrava;
            try
            {
                System.Collections.Hashtable oCollNumAnoDistincts = new System.Collections.Hashtable();
                using (System.IO.StreamReader oSr = new System.IO.StreamReader(g_FicAno, Encoding.Default))
                {
                    string sLu = null;
                    // i is the 1-based line number; the table keeps the number of the line where
                    // each key first appears, and afterwards only the count is read.
                    int i = 0;
                    while ((sLu = oSr.ReadLine()) != null)
                    {
                        i++;
                        sPrefixeTrava = sLu.Substring(30, 17);

                        // Duplicate keys are skipped, so 5 lines carrying 3 different keys give a
                        // count of 3, and an empty file gives 0.
                        if (!oCollNumAnoDistincts.ContainsKey(sPrefixeTrava))
                        {
                            oCollNumAnoDistincts[sPrefixeTrava] = i;
                        }
                    }
                }

                _nbNumerosAnonymes = Convert.ToInt32(oCollNumAnoDistincts.Count);

            }
            catch (System.Exception gle)
            {
                throw gle;
            }
        }
        /// <summary>
        /// Loads a semicolon-separated text file into a freshly created table with four TEXT
        /// columns: DatSta, Champ, Donnée and Description. It first writes a creer_table.txt
        /// descriptor into repertoire_commande, holding the file name, Ascii mode, ';' as field
        /// separator and text separator 0.
        /// </summary>
        private void CreerTable(string sNomFicAImporter, string sNomTable)
        {
            System.IO.StreamWriter oSw = null;
            System.IO.FileInfo oFileInfo = null;

            try
            {
                // The FileInfo supplies the bare file name written into the descriptor and the
                // directory used in the finally block.
                oFileInfo = new System.IO.FileInfo(sNomFicAImporter);
                oSw = new System.IO.StreamWriter(config.getLib("repertoire_commande") + "\\creer_table.txt", false, Encoding.Default);
                QUATEVIA.API.PP.UTILS.BD.BDLib oBdLib = new QUATEVIA.API.PP.UTILS.BD.BDLib(OTraitCur.DataConnexion);

                ecritureGLHelpers.EcritureFichierText(oSw, "\n" + oFileInfo.Name + "\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Mode d'ouverture du fichier source\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Ascii_ou_unicode\t\t\t\t=\t\tAscii\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Séparateur de champ  - 1 caractère\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Séparateur_de_fichier\t\t\t=\t\t;\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Séparateur de texte.  0 ou 1  - 1 caractère\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Séparateur_de_texte\t\t\t\t=\t\t0\n");
                // The descriptor is closed here so that it is complete on disk before
                // charger_donnees_dans_table runs.
                oSw.Close();

                //2- On supprime la table si elle existe déjà
                if (oBdLib.TableExiste(sNomTable))
                {
                    // Dropping any existing table makes each call a full reload rather than an
                    // append.
                    oBdLib.ExecuterRequete("drop Table " + sNomTable);
                }
                oBdLib.ExecuterRequete("create table " + sNomTable + " ( DatSta TEXT, Champ TEXT, Donnée TEXT, Description TEXT ) ");
                //3- On chrge la table dans la base Export
                oBdLib.charger_donnees_dans_table(sNomFicAImporter, sNomTable, 1);
                //4- On verif à nouveau l'existance de la table
                if (!oBdLib.TableExiste(sNomTable))
                {
                    // Raised when the table is still absent after creation and loading; the catch
                    // below wraps it.
                    throw (new System.Exception("La table " + sNomTable + " n'a pas pu être crée"));
                }

                // Removes the row whose DatSta holds the literal column name (a header line in the
                // source) and then rows with an empty DatSta, such as blank lines.
                oBdLib.ExecuterRequete("Delete * from " + sNomTable + " where DatSta = 'DatSta'");
                oBdLib.ExecuterRequete("Delete * from " + sNomTable + " where DatSta = ''");
            }
            catch (System.Exception gle)
            {
                // The wrapped exception carries the caught message and the caught exception's
                // InnerException.
                throw new commun.OException("Problème dans la méthode CreerTable_" + Environment.NewLine + gle.Message, gle.InnerException);
            }
            finally
            {
                // Runs whether or not the load succeeded and deletes creer_table.txt from the
                // directory of the imported file.
                if (System.IO.File.Exists(oFileInfo.DirectoryName + "\\creer_table.txt"))
                {
                    System.IO.File.Delete(oFileInfo.DirectoryName + "\\creer_table.txt");
                }
                if (oSw != null)
                {
                    oSw.Close();
                    oSw.Dispose();
                }
            }
        }
        /// <summary>
        /// Uses the same load recipe as CreerTable, but the table has a single TEXT column, DatSta.
        /// </summary>
        private void CreerTableIndex(string sNomFicAImporter, string sNomTable)
        {
            QUATEVIA.API.PP.UTILS.BD.BDLib oBdLib=null;
            System.IO.StreamWriter oSw = null;
            try
            {
                System.IO.FileInfo oFileInfo = new System.IO.FileInfo(sNomFicAImporter);

                oSw = new System.IO.StreamWriter(config.getLib("repertoire_commande") + "\\creer_table.txt", false, Encoding.Default);
                oBdLib = new QUATEVIA.API.PP.UTILS.BD.BDLib(OTraitCur.DataConnexion);

                ecritureGLHelpers.EcritureFichierText(oSw, "\n" + oFileInfo.Name + "\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Mode d'ouverture du fichier source\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Ascii_ou_unicode\t\t\t\t=\t\tAscii\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Séparateur de champ  - 1 caractère\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Séparateur_de_fichier\t\t\t=\t\t;\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "//Séparateur de texte.  0 ou 1  - 1 caractère\n");
                ecritureGLHelpers.EcritureFichierText(oSw, "Séparateur_de_texte\t\t\t\t=\t\t0\n");
                oSw.Close();

                //On supprime la table si elle existe déjà
                if (oBdLib.TableExiste(sNomTable))
                {
                    oBdLib.ExecuterRequete("drop Table " + sNomTable);
                }
                oBdLib.ExecuterRequete("create table " + sNomTable + " ( DatSta TEXT  ) ");

                oBdLib.charger_donnees_dans_table(sNomFicAImporter, sNomTable, 1);

                ////On verif à nouveau l'existance de la table
                if (!oBdLib.TableExiste(sNomTable))
                {
                    throw (new System.Exception("La table " + sNomTable + " n'a pas pu etre cree"));
                }
                oBdLib.ExecuterRequete("Delete * from " + sNomTable + " where DatSta = 'DatSta'");
                oBdLib.ExecuterRequete("Delete * from " + sNomTable + " where DatSta = ''");

                // Here the descriptor is deleted only after a successful load; on failure it stays
                // on disk.
                System.IO.File.Delete(oFileInfo.DirectoryName + "\\creer_table.txt");
            }
            catch (System.Exception gle)
            {
                throw new commun.OException("Problème dans la méthode CreerTable_" + Environment.NewLine + gle.Message, gle.InnerException);
            }
            finally
            {
                if (oSw != null)
                {
                    oSw.Close();
                    oSw.Dispose();
                }
            }
        }
    }
}
