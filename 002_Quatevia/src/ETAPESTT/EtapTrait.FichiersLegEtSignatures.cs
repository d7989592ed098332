/*
 * Exports the rows of a database table into fixed-layout .leg and .sta files, writes and checks
 * signature manifests, and computes a control version from a list of module files. The two file
 * writers work the same way. Each opens a connection with OTraitCur.DataConnexion, reads every row
 * ordered by NOCHAINEVALID, and writes one line per row, prefixed with the class fields noFINESS
 * (and, for .leg, sPERIODE and sANNEE). Rows go to a ".tmp" sibling first, which is renamed to the
 * target only after all rows are written. Every failure in the writers and in CalcCtlVersion is
 * rethrown as OException with the original as inner exception.
 */
using System;
using System.Linq;
using System.Text;
using commun;
using System.Data.OleDb;
using System.IO;

namespace ETAPESTT
{
    /****************************************************************************/
    /// <summary>   Management of <see cref="ETAPESTT.EtapTrait"/> objects</summary>
    /****************************************************************************/
    public partial class EtapTrait
    {
        /// <summary>
        /// To write a .leg file.
        /// </summary>
        /// <param name="sNomFichier">name of the <see cref="System.IO.File"/></param>
        /// <param name="sNomTable">name of the existing table where the data are stored</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreerFichierLeg(string sNomFichier, string sNomTable)
        {
            // Declared before the try so that the finally block can release whichever objects were
            // created before a failure.
            StreamWriter fd = null;
            OleDbConnection Cnn = null; // connection at database
            OleDbCommand cmd = null; // request
            OleDbDataReader dr = null; // results of the good request
            try
            {
                // Rows go to "<name>.tmp" in code page 1252. If a read fails midway, the exception
                // leaves any earlier target file untouched, because the old file is only deleted
                // after the loop ends.
                fd = new StreamWriter(sNomFichier + ".tmp", false, Encoding.GetEncoding(1252));
                /// Request records in the existing table.
                new QUATEVIA.API.PP.UTILS.BD.BDLib(OTraitCur.DataConnexion);

                Cnn = new OleDbConnection(OTraitCur.DataConnexion);
                cmd = new OleDbCommand();


                Cnn.Open();
                cmd.Connection = Cnn;
                // Any "]" in the table name is doubled so the name stays one bracketed identifier,
                // e.g. "a]b" becomes "[a]]b]". The ORDER BY makes the file's line order follow
                // NOCHAINEVALID.
                cmd.CommandText = "SELECT * FROM [" + sNomTable.Replace("]", "]]") + "] ORDER BY NOCHAINEVALID";
                dr = cmd.ExecuteReader();

                /// from request, each line from the table is recorded in a file "*.LEG"
                while (dr.Read())
                {
                    // Line layout is FINESS + period + year + NOCHAINEVALID right-aligned in 10
                    // characters + EVALIDEE_LEG as read. For example, "123" becomes seven spaces
                    // then "123". A value longer than 10 is not cut, so the columns after it
                    // shift.
                    fd.WriteLine("{0}{1}{2}{3}{4}", noFINESS, sPERIODE, sANNEE,
                        dr["NOCHAINEVALID"].ToString().PadLeft(10, ' '), dr["EVALIDEE_LEG"].ToString());
                }

                // File.Move throws when the destination exists, so the previous file is removed
                // first.
                if (File.Exists(sNomFichier))
                {
                    File.Delete(sNomFichier);
                }
                // Closing flushes the buffered lines and releases the .tmp handle; the rename
                // below needs both.
                fd.Close();

                File.Move(sNomFichier + ".tmp", sNomFichier);
            }
            catch (Exception ex)
            {
                // Keeps the original message and passes the exception as inner, so callers only
                // have to catch OException.
                throw new OException(ex.Message, ex);
            }
            finally
            {
                // release resources
                if (fd != null)
                {
                    // On the failure path this is where the .tmp writer is released. After success
                    // it was already closed before the rename.
                    fd.Close();
                    fd.Dispose();
                }
                // The reader is closed before its command and connection are disposed.
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (Cnn != null)
                    Cnn.Dispose();
            }
        }
        /// <summary>
        /// To write a .sta file.
        /// </summary>
        /// <param name="sNomFichier">name of the <see cref="System.IO.File"/></param>
        /// <param name="sNomTable">name of the existing table where the data are stored</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreerFichierSta(string sNomFichier, string sNomTable)
        {
            StreamWriter fd = null;
            OleDbConnection Cnn = null; // connection at database
            OleDbCommand cmd = null; // request
            OleDbDataReader dr = null; // results of the good request
            try
            {
                // Same temporary-file scheme as the .leg writer: the target is only replaced once
                // every row has been written.
                fd = new StreamWriter(sNomFichier + ".tmp", false, Encoding.GetEncoding(1252));
                /// Request records in the existing table.
                new QUATEVIA.API.PP.UTILS.BD.BDLib(OTraitCur.DataConnexion);

                Cnn = new OleDbConnection(OTraitCur.DataConnexion);
                cmd = new OleDbCommand();


                Cnn.Open();
                cmd.Connection = Cnn;
                cmd.CommandText = "SELECT * FROM [" + sNomTable.Replace("]", "]]") + "] ORDER BY NOCHAINEVALID";
                dr = cmd.ExecuteReader();
                /// from request, each line from the table is recorded in a file "*.STA"
                while (dr.Read())
                {
                    // A .sta line is FINESS + NOCHAINEVALID padded left to 10 + EVALIDEE_LEG, with
                    // no period or year, unlike .leg.
                    fd.WriteLine("{0}{1}{2}", noFINESS,
                            dr["NOCHAINEVALID"].ToString().PadLeft(10, ' '),
                            dr["EVALIDEE_LEG"].ToString());
                }

                // Needed for the same reason as in the .leg writer: Move fails if the target is
                // still there.
                if (File.Exists(sNomFichier))
                {
                    File.Delete(sNomFichier);
                }
                fd.Close();

                File.Move(sNomFichier + ".tmp", sNomFichier);
            }
            catch (Exception ex)
            {
                // Same wrapping as the .leg writer, so both writers fail with the same exception
                // type.
                throw new OException(ex.Message, ex);
            }
            finally
            {
                // release resources
                if (fd != null)
                {
                    fd.Close();
                }
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (Cnn != null)
                    Cnn.Dispose();
            }
        }


        /// <summary>
        /// To write the manif holding the name of the file to sign
        /// </summary>
        /// <param name="sFicASigner">File name to sign</param>
        /// <param name="sFicManif">File name for manif</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreaSignManif(string sFicASigner, string sFicManif)
        {
            string sLigne = default(string);
            StreamWriter fSortieTemp = default(StreamWriter);
            // Only the file name is kept, without its directory. For example, "C:\out\x.zip"
            // writes "x.zip".
            sLigne = Path.GetFileName(sFicASigner);
            // Overwrites any existing manifest; the manifest holds that single line, in code page
            // 1252.
            fSortieTemp = new StreamWriter(sFicManif, false, Encoding.GetEncoding(1252));
            fSortieTemp.WriteLine(sLigne);
            fSortieTemp.Close();
        }

        /// <summary>
        /// To verify the digital signature of the manifest
        /// </summary>
        /// <param name="sFicSigne">File name of binary file to check the signature.</param>
        /// <param name="sFicManif">File name of signed manifest</param>
        /// <returns><see cref="bool"/> is true if the signature is valid</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool VerifSignManif(string sFicSigne, string sFicManif)
        {
            // The result is exactly what VerifyDigitalFileManifest returns for the signed file and
            // the manifest.
            return Verification.VerifyDigitalFileManifest(sFicSigne, sFicManif);
        }
        /// <summary>
        /// To calculate the control version from the ASSDLI_*.DLL modules
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CalcCtlVersion(Configuration.Config configTt)
        {
            string sResult = default(string);
            // Paths come from four roots: the startup directory and the three directories returned
            // for configTt by RepDllConfig, RepDllAnnexe and RepDllTraitement. Adding, removing or
            // moving an entry changes what VersionControle is given.
            string[] sTabVersion = new string[]
                {
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_STAnnee.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_STAnneeRAC.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_STAnneexIVG.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_STAGlobal.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_STAGlobalRAC.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_Document.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_DocumentRAC.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_Professionnel.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_ProfessionnelRAC.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_AutoEtabSANReminderAuxEtablissements.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_AutoEtabSANPrendrePublic.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_AutoEtabDatYear_FileForEtab.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_AutoEtabDatYear_FileForAM.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_AutoEtabDatYear_Choice.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_RecapSansRAC.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_RecapGlobal.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_RecapRac.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_GetSeuils.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_ControlMeples.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_BarreTowerPSY.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_SanBarre.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_StatAcervuseFpp.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_MessageAcervuseDataImport.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_FSPocImport.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_ExcelExportation.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_StatsControleur.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_Initialisation.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatsResult.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatNV.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelNV.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelAM.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelCumul.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelLettre.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatControleur.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_ViewDRCERR.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_Administrateur.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatNV_RAC.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelNV_RAC.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelAM_RAC.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatExcelCumul_RAC.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatsDAD.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_StatsIVG.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_FilesForEtabPublic.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_FilesForEtabPrive.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_FilesForEtabPublic_RAC.DLL",
                    RepDllConfig(configTt) + "\\ASSDLI_FilesForEtabPrive_RAC.DLL",
                    RepDllAnnexe(configTt) + "\\ASSDLI_StatsPourAM.DLL",
                    RepDllAnnexe(configTt) + "\\ASSDLI_ReCalculExiste.DLL",
                    RepDllAnnexe(configTt) + "\\ASSDLI_ReCalculMAJ.DLL",
                    RepDllAnnexe(configTt) + "\\ASSDLI_AffichageWINRSA.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_Diag_RSAParErreur.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_Diag_RSS.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_Diag_RSAParErreur_RAC.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_Diag_DAD.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_Diag_IVG.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_AideDoublons.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_AideDoublonsGemma.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_SAEDataImport.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ImportNewFormat.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_DataImportDistribue.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_MyDataImport.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_TTExport.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_TTBilan.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_TDExport.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ImportMouvement.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ExportationCorrigesFirst.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_InterrogationSEJGHM.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ImportMMP.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_DECExport.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_AlimCompteurs.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_AcervuseMES.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ExportCSV_Verfrsa.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ExportCSV_Resultat_RAC.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_ExportCSV_Resultat.DLL",
                    RepDllTraitement(configTt) + "\\ASSDLI_SEJCalculER.DLL",
                    Quatevia.Pmsi.Genrsa.Rep.Demarrage + "\\ASSDLI_SejVerif.DLL",

                };
            try
            {
                // The version string is whatever VersionControle computes from the whole path
                // list.
                sResult = verifChecksumDLL.VersionControle(sTabVersion);
            }
            catch (Exception ex)
            {
                // The French text is put before the original message on its own line, and the
                // original exception is kept as inner.
                throw new OException(("Erreur lors du calcul de la version de contrôle" + Environment.NewLine
                                            + ex.Message), ex);
            }
            return sResult;
        }
    }
}
