/*
 * Small helpers that the steps of EtapTrait call. Most are one-line delegations to Suivi, Util,
 * the backup and export objects or the GENRSA libraries. Progress messages go to the Suivi label.
 * The log helpers write into a file named by path or into an open StreamWriter, and the file
 * helpers create folders, copy, replace and cut pieces out of fixed-width lines. A few helpers
 * hold their own logic: ExtraitInfosRsa loads RSA lines into a new OleDb table, Correspond turns a
 * wildcard into an anchored regex, and EcrireFichier writes the LAMDA processing file. The only
 * state kept here is the LAMDA export version in _versionLamdaExport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUATEVIA.API.PP.GENRSA;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;
using Utilite;

namespace ETAPESTT
{
    /// <summary>
    /// Members of the processing that its steps call: the input file names given by the caller,
    /// the progress, the logs of the chaining steps, and the backup and export helpers.
    /// </summary>
    public partial class EtapTrait
    {
        // Inputs given by the caller (pass-through properties of EtapTrait.FichiersEntree.cs).
        private bool q;
        private string r, s, t, u, v, w, z, aa, ab, ac, ad, ae;

        /// <summary>
        /// VersionLamdaExport and SetVersionLamdaExport read and write this field whatever export
        /// object they receive. It stays empty until the first set.
        /// </summary>
        private string _versionLamdaExport = string.Empty;

        /// <summary>Hidden text: the key itself.</summary>
        string ChaineChiffree(int id)
        {
            // The result is the decimal text of the number. For example, 42 gives "42".
            return id.ToString();
        }

        string TexteErreur()
        {
            // The result joins two constants from commun.Cste, in that order.
            return commun.Cste.fr + commun.Cste.SJustFinessetDate;
        }

        #region Progress

        /// <summary>Milliseconds since the processing started (Moteur.EntierTempsCalculeTotal, in seconds).</summary>
        int TempsEcoule()
        {
            // Moteur.EntierTempsCalculeTotal is in seconds, so it is multiplied by 1000 to compare
            // with Environment.TickCount, which is in milliseconds. For example, a start of 50 s
            // with a TickCount of 80000 gives 30000 ms.
            return Environment.TickCount - Moteur.EntierTempsCalculeTotal * 1000;
        }

        void Envoi(string message)
        {
            Suivi.RenseigneMsgLabel(message);
        }

        void EnvoiTemps(int secondes)
        {
            // Util.ConvertSToHMS turns a count of seconds into hours, minutes and seconds text
            // before it goes to the Suivi label.
            Suivi.RenseigneMsgLabel(Util.ConvertSToHMS(secondes));
        }

        void EnvoiTempsFonctionElementaire(int secondes)
        {
            // This sends the same kind of text to the same label as EnvoiTemps.
            Suivi.RenseigneMsgLabel(Util.ConvertSToHMS(secondes));
        }

        void EnvoiElemEncours(int etape, string libelle)
        {
            Suivi.Renseigne(etape, libelle);
        }

        #endregion

        #region Steps

        void AnalyseFichTraGen(string ficTra, string ficLog, string ficDetailDoublons, string ficEntree)
        {
            Quatevia.Pmsi.Genrsa.Metier.FichierTra.Analyse(ficTra, ficLog, ficDetailDoublons, ficEntree);
        }

        /// <summary>
        /// FICHCOMP integration of the period (the configuration of this processing); the
        /// processing's name (NomFicTt, Root\Root2\Root1) ends with "finess.year.period".
        /// </summary>
        void IntegreToutesDissocs(string ficTra, string ficUm, string ficMed, string ficAtu, string ficDmi, string ficPO, string ficPIE,
            string ficDiap, string ficORP, string nomTraitement, string ficRSS, string ficRSSFmt, int modeATU)
        {
            // The configuration must be set before Lancer runs. Only the last segment of
            // nomTraitement is passed on. For example, "Root\Root2\Root1" gives "Root1". A name
            // with no backslash makes LastIndexOf return -1, so the whole name is passed.
            TraitFicComp.Configuration = config;
            TraitFicComp.Lancer(ficTra, ficUm, ficMed, ficAtu, ficDmi, ficPO, ficPIE, ficDiap, ficORP,
                nomTraitement.Substring(nomTraitement.LastIndexOf('\\') + 1), ficRSS, ficRSSFmt, modeATU);
        }

        /// <summary>Partial radiations of the integrated medicine file of the work folder.</summary>
        void TraiteRadiationsPartielles(string finess, string annee, string periode, string repTravail)
        {
            // The output name is built from its parts. For example, finess 123, year 2024 and
            // period 3 give repTravail + "RADIATIONS_123_2024_3.txt".
            RadiationsPartielles.GestionAvastin(config.DirWks + "\\" + Cst.NomsFic.m_ficMED, config.DirFmt + Constante.FmtMed,
                Rep.Ref + Constante.RefRadiations, repTravail + "RADIATIONS_" + finess + "_" + annee + "_" + periode + ".txt");
        }

        /// <summary>Format check of the converted RSS file into the control file.</summary>
        bool ControleFichierRss(string ficRss, string ficControle, string repFormats)
        {
            return CtrlFormatRSS.CtrlRSS.CtrlFichierFormatRSS(ficRss, ficControle, repFormats);
        }

        /// <summary>The checked file takes the place of the converted one.</summary>
        void RemplaceFichier(string source, string destination)
        {
            // File.Move throws when the destination already exists, so the destination is deleted
            // first.
            Util.Suppr(destination);
            File.Move(source, destination);
        }

        /// <summary>Copies the ANO-HOSP files of the folder given to the folder of the next steps; false when there is none.</summary>
        bool ConvertitFmtAnoHosp(string repEntree, string repSortie)
        {
            // Only a missing folder gives false. An existing but empty folder still returns true
            // after creating repSortie.
            if (!Directory.Exists(repEntree))
                return false;
            Directory.CreateDirectory(repSortie);
            // Only files at the top level of repEntree are copied, and a file of the same name in
            // repSortie is overwritten.
            foreach (string fichier in Directory.GetFiles(repEntree))
                File.Copy(fichier, Path.Combine(repSortie, Path.GetFileName(fichier)), true);
            return true;
        }

        /// <summary>
        /// Loads the RSA file into the RSAEncoursN table (one row a RSA: index, GHM, return code,
        /// RUM count, age, sex, exit date) of a new database in the work folder's Exportation
        /// folder; 0 when done, 1 when the RSA file is missing.
        /// </summary>
        int ExtraitInfosRsa(string ficRsa, string nomBdd, string repTravail, string bddRss)
        {
            // A missing RSA file returns 1 before any folder or database is created.
            if (!File.Exists(ficRsa))
                return 1;
            string bdd = repTravail + "\\Exportation\\" + nomBdd;
            // Backslashes are turned into the platform separator before GetDirectoryName, so the
            // Exportation folder is found and created on any platform.
            Directory.CreateDirectory(Path.GetDirectoryName(bdd.Replace('\\', Path.DirectorySeparatorChar)));
            // File.Create leaves an empty file of that name, and an existing database of that name
            // is emptied.
            File.Create(bdd).Close();
            using (var cnn = new System.Data.OleDb.OleDbConnection(Constante.PrefixeConnexion + bdd))
            {
                cnn.Open();
                new System.Data.OleDb.OleDbCommand("CREATE TABLE RSAEncoursN (NRSA TEXT, A3F00 TEXT, A3F01 TEXT, NBRUM TEXT, AGE TEXT, SEXE TEXT, A04 TEXT)", cnn).ExecuteNonQuery();
                // The last field ends at offset 44, so lines shorter than 45 characters would make
                // Substring throw. Such lines are skipped without notice.
                foreach (string ligne in File.ReadAllLines(ficRsa, System.Text.Encoding.Default).Where(l => l.Length >= 45))
                {
                    var cmd = new System.Data.OleDb.OleDbCommand("INSERT INTO RSAEncoursN VALUES (?, ?, ?, ?, ?, ?, ?)", cnn);
                    // The offsets cut seven fields: 12–21, 22–27, 28–30, 31–32, 33–35, 36 and
                    // 37–44. OleDb binds "?" markers by position, so the order of this array must
                    // match the column order of the table.
                    foreach (string valeur in new[] { ligne.Substring(12, 10), ligne.Substring(22, 6), ligne.Substring(28, 3), ligne.Substring(31, 2),
                        ligne.Substring(33, 3), ligne.Substring(36, 1), ligne.Substring(37, 8) })
                        cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, valeur);
                    cmd.ExecuteNonQuery();
                }
            }
            return 0;
        }

        /// <summary>Empties the table (the FINESS list once it has been read).</summary>
        void RazRecordSet(string table)
        {
            // Every row of the named table is deleted through the processing's data connection.
            new QUATEVIA.API.PP.UTILS.BD.BDLib(OTraitCur.DataConnexion).ExecuterRequete("DELETE FROM " + table);
        }

        #endregion

        #region Logs of the chaining steps

        void InitLog(string fichier)
        {
            // Only the folder of the log is created. The file itself is left to the writers.
            Directory.CreateDirectory(Path.GetDirectoryName(fichier.Replace('\\', Path.DirectorySeparatorChar)));
        }

        void ToucheTemoin(string fichier, string versionEtape1, string versionEtape2)
        {
            Util.EnTeteAno(fichier, versionEtape1, versionEtape2);
        }

        void SRE(string fichier)
        {
            Util.ControlAnoHosp(fichier);
        }

        void RazFichier(string fichier)
        {
            // The file is created if missing and truncated to zero length if present.
            File.WriteAllText(fichier, string.Empty);
        }

        void AjouteSeparateur(string fichier)
        {
            // This helper and FermeSection both write through Util.LigVid.
            Util.LigVid(fichier);
        }

        void FermeSection(string fichier)
        {
            Util.LigVid(fichier);
        }

        void EcritAucuneAnomalie(string fichier)
        {
            Util.ResPasErreur(fichier);
        }

        void fEcLog(string fichier, ulong lus1, ulong filtres1, ulong lus2, ulong filtres2)
        {
            // This overload takes records read and filtered for two inputs. The one below takes
            // the counts of records removed by key and by length.
            Util.NbEnrTtAnoHosp(fichier, lus1, filtres1, lus2, filtres2);
        }

        void fEcLog(string fichier, ulong supprimesCle, ulong supprimesLongueur)
        {
            Util.NbEnrTtAnoHospSupprimes(fichier, supprimesCle, supprimesLongueur);
        }

        void TransfMessErrAnof(string fichier, StreamWriter log)
        {
            Util.ConcatFic(fichier, log);
        }

        void AjoutFic(string fichier, StreamWriter log)
        {
            Util.ConcatFic(fichier, log);
        }

        void CloseLogFic(StreamWriter log)
        {
            log.Close();
        }

        void AfficheLOGPP(string message)
        {
            // The message box is modal, so the step waits until the user presses OK.
            MessageBox.Show(message, "GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        #region Files

        void Copie(string source, string destination)
        {
            Util.CopieFic(source, destination);
        }

        void SupprFichier(string fichier)
        {
            Util.Suppr(fichier);
        }

        void directory_create(string fichier)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fichier.Replace('\\', Path.DirectorySeparatorChar)));
        }

        void InitRepertoire(string repertoire)
        {
            Directory.CreateDirectory(repertoire);
        }

        string DirAppUsr(Configuration.Config configTt)
        {
            // A backslash is appended, so callers can concatenate a file name directly.
            return configTt.DirApp + "\\";
        }

        /// <summary>Part of a fixed-width line (0-based); shorter when the line ends first.</summary>
        string SsCh(string texte, int debut, int longueur)
        {
            // A null text or a start at or past the end gives an empty string. For example,
            // ("ABCDEF", 2, 10) gives "CDEF", and ("ABCDEF", 6, 2) gives "".
            if (texte == null || texte.Length <= debut)
                return string.Empty;
            return texte.Substring(debut, Math.Min(longueur, texte.Length - debut));
        }

        string SuppEspaceDeb(string texte)
        {
            // Only leading spaces are removed. Tabs and trailing spaces stay.
            return texte.TrimStart(' ');
        }

        string RepDllConfig(Configuration.Config configTt)
        {
            // Each of these paths is built from Rep.Demarrage, so Rep.Demarrage must end with a
            // separator. For example, it gives ...\Dll\Config.
            return Rep.Demarrage + "Dll\\Config";
        }

        string RepDllAnnexe(Configuration.Config configTt)
        {
            return Rep.Demarrage + "Dll\\Annexe";
        }

        string RepDllTraitement(Configuration.Config configTt)
        {
            return Rep.Demarrage + "Dll\\Traitement";
        }

        #endregion

        #region Backup and export

        Exception ExceptionInterne(Exception ex)
        {
            // Only one level is unwrapped. An exception without an inner exception is returned as
            // it is.
            return ex.InnerException ?? ex;
        }

        string RepSauvOut(Configuration.Config configTt)
        {
            return configTt.DirSauvOut;
        }

        string SignatureRepInEtOut(sauvegarde.Sauvegarde sv, string[] fichiersIn, string[] fichiersOut)
        {
            return sv.CalculeSignatureRepInetOut(fichiersIn, fichiersOut);
        }

        void SetNomSauvegarde(sauvegarde.Sauvegarde sv, string nom)
        {
            sv.MajParam(nom);
        }

        /// <summary>The backup zip of the output folder.</summary>
        string FichierSauvegarde(sauvegarde.Sauvegarde sv)
        {
            return sv.ZipFileName;
        }

        void LibererExportation(exportation.Exportation exp)
        {
            // A null export is accepted and nothing is done.
            if (exp != null)
                exp.Dispose();
        }

        MoteurLibttficpat MoteurCourant()
        {
            // The static Initialiser runs before each new engine is built, so every engine starts
            // from a freshly initialised state.
            MoteurLibttficpat.Initialiser();
            return new MoteurLibttficpat();
        }

        ParametresLamda ParamLamda(MoteurLibttficpat moteur)
        {
            // The result is always the static ParametresLamda.Courant.
            return ParametresLamda.Courant;
        }

        List<string> ListeParam(ParametresLamda param)
        {
            return param.Liste;
        }

        string SignatureParam(ParametresLamda param)
        {
            // The signed text is the connection followed by each parameter, separated by ";". For
            // example, connection "C" with parameters a and b signs "C;a;b".
            return QUATEVIA.API.PP.COMMUN.MAGIC.MagicSign.MagicSign_8(param.Connexion + ";" + string.Join(";", param.Liste));
        }

        string VersionMoteur(MoteurLibttficpat moteur)
        {
            // This is the assembly version of the library that defines MoteurLibttficpat.
            return typeof(MoteurLibttficpat).Assembly.GetName().Version.ToString();
        }

        List<string> ListeLamdaExport(exportation.Exportation exp)
        {
            // Only the top level of the unzip folder in the work folder is searched, for files
            // with the LAMDA export extension.
            return Directory.GetFiles(config.DirWks + Cst.Appli.unzipfolder, "*." + Cst.Appli.Lamda.extensionZipLAMDAExport).ToList();
        }

        int NbElements(List<string> liste)
        {
            return liste.Count;
        }

        string SignatureLamdaExport(exportation.Exportation exp)
        {
            return exp.sSignatureArchiveLamda;
        }

        void SetSignatureLamdaExport(exportation.Exportation exp, string signature)
        {
            exp.sSignatureArchiveLamda = signature;
        }

        string VersionLamdaExport(exportation.Exportation exp)
        {
            return _versionLamdaExport;
        }

        void SetVersionLamdaExport(exportation.Exportation exp, string version)
        {
            _versionLamdaExport = version;
        }

        /// <summary>The LAMDA processing file: the FINESS of the processing and the LAMDA parameters.</summary>
        void EcrireFichier(MoteurLibttficpat moteur, string fichier, bool ecraser)
        {
            // An existing file is kept unless ecraser is true.
            if (File.Exists(fichier) && !ecraser)
                return;
            // The first line is the engine's FINESS, or noFINESS when that is null. Each LAMDA
            // parameter follows on its own line.
            File.WriteAllLines(fichier, new[] { MoteurLibttficpat.Finess ?? noFINESS }.Concat(ParamLamda(moteur).Liste).ToArray());
        }

        string[] ListerFichiersTraitement(MoteurLibttficpat moteur, string repertoire, string prefixe)
        {
            // The prefix is reduced to its file name. For example, "C:\x\TT_" searches repertoire
            // for "TT_*".
            return Directory.GetFiles(repertoire, Path.GetFileName(prefixe) + "*");
        }

        bool Correspond(string fichier, string motif)
        {
            // The wildcard becomes an anchored, case-insensitive regex tested on the file name
            // only. Escape turns * and ? into \* and \?, which then become .* and a single dot.
            // For example, "*.RSS" matches "f.rss", and "TT_??.txt" becomes ^TT_..\.txt$.
            return System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileName(fichier),
                "^" + System.Text.RegularExpressions.Regex.Escape(motif).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
