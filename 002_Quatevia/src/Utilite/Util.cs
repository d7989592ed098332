/*
 * Static helpers for a batch run's report file and its working files. EnTeteAno creates or empties
 * the report and writes its header, and every other writer opens the same path in append mode, so
 * EnTeteAno has to run first. Section titles, counts and blank lines then land in the order the
 * caller invokes the helpers. Each writer opens its own StreamWriter, writes the text Erreurs.Mess
 * returns for a numeric code, and closes it again, so no stream stays open between calls. The
 * remaining helpers copy, rename, delete, count or display files, or format timestamps and
 * durations.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
using System.Text;

namespace Utilite
{
    public class Util
    {
        /// <summary>
        /// Opens the log with append set to false, so an existing report is emptied and the run
        /// starts from a fresh header. The two version strings and the current date and time are
        /// each appended after their label text.
        /// </summary>
        public static void EnTeteAno(string sLog, string sVerEtap1, string sVerEtap2)
        {
            StreamWriter fic = new StreamWriter(sLog, false, Encoding.Default);
            fic.WriteLine(Erreurs.Mess(125724));
            fic.WriteLine(Erreurs.Mess(125858));
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(125992) + sVerEtap1);
            fic.WriteLine(Erreurs.Mess(126030) + sVerEtap2);
            fic.WriteLine(Erreurs.Mess(126068) + DateTime.Now);
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126114));
            fic.WriteLine(Erreurs.Mess(126250));
            fic.Close();
        }

        /// <summary>
        /// Writes a section heading of two messages after three blank lines. TriAnoPmsi uses the
        /// same layout, while the other section writers put two blank lines before a single
        /// message.
        /// </summary>
        public static void ControlAnoHosp(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126376));
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126512));
            fic.WriteLine();
            fic.Close();
        }

        public static void TriAnoHosp(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126624));
            fic.WriteLine();
            fic.Close();
        }

        public static void ControlHospPmsi(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126736));
            fic.WriteLine();
            fic.Close();
        }

        public static void TriHospPmsi(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126848));
            fic.WriteLine();
            fic.Close();
        }

        public static void FusionAnohHospp(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(126962));
            fic.WriteLine();
            fic.Close();
        }

        public static void TriAnoPmsi(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127080));
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127220));
            fic.WriteLine();
            fic.Close();
        }

        public static void TriRsaMod(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127332));
            fic.WriteLine();
            fic.Close();
        }

        public static void FusionAnopRsam(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127446));
            fic.WriteLine();
            fic.Close();
        }

        /// <summary>
        /// Writes one message with no blank line before it, so the text continues straight after
        /// whatever the caller last appended.
        /// </summary>
        public static void EcriDoubParf(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine(Erreurs.Mess(127568));
            fic.Close();
        }

        public static void EcriDoubCleHosp(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127642));
            fic.Close();
        }

        public static void EcriDoubCleRss(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.WriteLine(Erreurs.Mess(127728));
            fic.Close();
        }

        /// <summary>
        /// Writes a single message with no surrounding blank lines.
        /// </summary>
        public static void ResPasErreur(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine(Erreurs.Mess(127812));
            fic.Close();
        }

        /// <summary>
        /// Reports counts for a run that read dPro1 records and filtered dFil1 and dFil2 of them.
        /// The remaining count is dPro1 - dFil1 - dFil2; for example 1000 read with 30 and 20
        /// filtered gives 950. dPro2 does not enter the result. The format "#########0" prints at
        /// least one digit, no group separator and no decimals.
        /// </summary>
        public static void NbEnrTtFicTra(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dTot;
            dTot = dPro1 - dFil1 - dFil2;
            fic.WriteLine(Erreurs.Mess(127866) + dPro1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(127936) + dTot.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128006) + dFil1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128076) + dFil2.ToString("#########0"));
            fic.Close();
        }

        /// <summary>
        /// Always writes the key-deletion count, but writes the length-deletion line only when that
        /// count is above zero. NbEnrTtHospPmsiSupprimes writes the same length line even when its
        /// count is zero.
        /// </summary>
        public static void NbEnrTtAnoHospSupprimes(string sTemp, decimal pnbSupprCle, decimal pnbSupprLongueur)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine(Erreurs.Mess(128146) + pnbSupprCle.ToString("#########0"));
            if (pnbSupprLongueur > 0)
            {
                fic.WriteLine(Erreurs.Mess(128288) + pnbSupprLongueur.ToString("#########0"));
            }
            fic.Close();
        }

        public static void NbEnrTtHospPmsiSupprimes(string sTemp, decimal pnbSupprLongueur)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine(Erreurs.Mess(128288) + pnbSupprLongueur.ToString("#########0"));
            fic.Close();
        }

        /// <summary>
        /// Uses the same arithmetic and the same first three lines as NbEnrTtFicTra. Only the label
        /// code of the fourth line differs.
        /// </summary>
        public static void NbEnrTtAnoHosp(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dTot;
            dTot = dPro1 - dFil1 - dFil2;
            fic.WriteLine(Erreurs.Mess(127866) + dPro1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(127936) + dTot.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128006) + dFil1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128430) + dFil2.ToString("#########0"));
            fic.Close();
        }

        /// <summary>
        /// Uses a single filter: the remaining count is dPro - dFil, so 500 read with 12 filtered
        /// prints 488.
        /// </summary>
        public static void NbEnrTtHospPmsi_RsaMod(string sTemp, decimal dPro, decimal dFil)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dTot;
            dTot = dPro - dFil;
            fic.WriteLine(Erreurs.Mess(127866) + dPro.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(127936) + dTot.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128006) + dFil.ToString("#########0"));
            fic.Close();
        }

        /// <summary>
        /// Writes exactly the same four lines, from the same codes and arithmetic, as
        /// NbEnrTtFicTra.
        /// </summary>
        public static void NbEnrTtAnoPmsi(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dTot;
            dTot = dPro1 - dFil1 - dFil2;
            fic.WriteLine(Erreurs.Mess(127866) + dPro1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(127936) + dTot.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128006) + dFil1.ToString("#########0"));
            fic.WriteLine(Erreurs.Mess(128076) + dFil2.ToString("#########0"));
            fic.Close();
        }

        /// <summary>
        /// Appends one empty line, which callers use as a separator between report sections.
        /// </summary>
        public static void LigVid(string sTemp)
        {
            StreamWriter fic = new StreamWriter(sTemp, true, Encoding.Default);
            fic.WriteLine();
            fic.Close();
        }

        /// <summary>
        /// A file that is already absent counts as success. Any exception from the delete, such as
        /// a locked or read-only file, is swallowed, so callers cannot tell whether the file is
        /// gone. The FileInfo constructor runs before the try, so a path it rejects still throws.
        /// </summary>
        public static void Suppr(string sFic)
        {
            FileInfo fileInfo = new FileInfo(sFic);
            try
            {
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes only the files directly inside sDir; subfolders and the folder itself stay. The
        /// loop stops at the first file that cannot be deleted, leaving later files in place, and
        /// shows a box naming the folder. GetFiles runs before the try, so a missing folder throws
        /// to the caller.
        /// </summary>
        public static void SupprDoss(string sDir)
        {
            DirectoryInfo infoRep;
            FileInfo[] fichiers;
            infoRep = new DirectoryInfo(sDir);
            fichiers = infoRep.GetFiles();
            try
            {
                for (int i = 0; i < fichiers.Length; i++)
                {
                    fichiers[i].Delete();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Impossible d'effacer le repertoire : " + infoRep.Name);
            }
        }

        /// <summary>
        /// Maps true to 1 and false to 0.
        /// </summary>
        public static int CorrValeur(bool bVal)
        {
            if (bVal)
                return (1);
            else
                return (0);
        }

        /// <summary>
        /// Returns false when the source is missing or when any step throws. The destination is
        /// removed first because File.Copy without an overwrite flag throws if the target exists.
        /// If that removal fails silently, the copy throws and the method returns false.
        /// </summary>
        public static bool CopieFic(string sPath1, string sPath2)
        {
            try
            {
                if (System.IO.File.Exists(sPath1))
                {
                    Util.Suppr(sPath2);
                    System.IO.File.Copy(sPath1, sPath2);
                    return (true);
                }
                else
                    return (false);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// Moves by copying and then deleting the source. If the copy succeeds but the delete
        /// throws, the method returns false while both files exist.
        /// </summary>
        public static bool Rename(string sPath1, string sPath2)
        {
            try
            {
                if (System.IO.File.Exists(sPath1))
                {
                    Util.Suppr(sPath2);
                    System.IO.File.Copy(sPath1, sPath2);
                    System.IO.File.Delete(sPath1);
                    return (true);
                }
                else
                    return (false);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// Builds a timestamp string with no separators for use as a name. Day and month are padded
        /// to two digits, the year to four, and the time of day is appended as HHmmss; hour 9,
        /// minute 5, second 0 gives "090500". The result is normally 14 characters.
        /// </summary>
        public static string NomRepVal()
        {
            char[] caDate = new char[2];
            DateTime maintenant = DateTime.Now;
            caDate[0] = '/';
            caDate[1] = ':';
            // Splits the current date's short date string form on '/' and ':', so the day, month and
            // year order in the name follows the machine's culture; a culture using other
            // separators leaves fewer than three parts and the indexing below throws.
            string[] temp = maintenant.Date.ToShortDateString().Split(caDate);
            string[] Repertoire = new string[6];
            Repertoire[0] = temp[0].PadLeft(2, '0');
            Repertoire[1] = temp[1].PadLeft(2, '0');
            Repertoire[2] = temp[2].PadLeft(4, '0');
            Repertoire[3] = maintenant.Hour.ToString().PadLeft(2, '0');
            Repertoire[4] = maintenant.Minute.ToString().PadLeft(2, '0');
            Repertoire[5] = maintenant.Second.ToString().PadLeft(2, '0');
            return (String.Concat(Repertoire));
        }

        /// <summary>
        /// Process.Start with a file path opens it with the program the system associates with it.
        /// Any failure is rethrown with a French message that includes the original error text.
        /// </summary>
        public static void Affiche(string sVarFic)
        {
            try
            {
                Process.Start(sVarFic);
            }
            catch (Exception exc)
            {
                throw new Exception("Vous ne pouvez pas ouvrir le fichier !" + Environment.NewLine + exc.Message, exc.InnerException);
            }
        }

        /// <summary>
        /// Removes a fixed set of intermediate files from sPath, joined with a backslash. Each name
        /// goes through Suppr, so a file that is absent or cannot be deleted is skipped without
        /// error.
        /// </summary>
        public static void SupprTemp(string sPath)
        {
            Util.Suppr(sPath + @"\ENRODB69.TEMP");
            Util.Suppr(sPath + @"\ENRODB69.CSV");
            Util.Suppr(sPath + @"\ENRODB69.RET1");
            Util.Suppr(sPath + @"\ENROFUS2.TEMP");
            Util.Suppr(sPath + @"\ENROFUS2.CSV");
            Util.Suppr(sPath + @"\ENROFUS2.RET2");
            Util.Suppr(sPath + @"\ENROODBM.TEMP");
            Util.Suppr(sPath + @"\ENROODBM.CSV");
            Util.Suppr(sPath + @"\ENROODBM.RET3");
            Util.Suppr(sPath + @"\ENROODBS.TEMP");
            Util.Suppr(sPath + @"\ENROODBS.CSV");
            Util.Suppr(sPath + @"\ENROODBS.RET4");
            Util.Suppr(sPath + @"\ENROODBH.TEMP");
            Util.Suppr(sPath + @"\ENROODBH.CSV");
            Util.Suppr(sPath + @"\ENROODBH.RET5");
            Util.Suppr(sPath + @"\ENROFUSV.TEMP");
            Util.Suppr(sPath + @"\ENROFUSV.CSV");
            Util.Suppr(sPath + @"\ENROFUSV.RET6");
            Util.Suppr(sPath + @"\ENROAP.TEMP");
            Util.Suppr(sPath + @"\ENROAP.CSV");
            Util.Suppr(sPath + @"\ENROAP.RET8");
            Util.Suppr(sPath + @"\ACTIVITE.TEMP");
        }

        /// <summary>
        /// Appends the whole of sNomFic to an already open writer that the caller owns and must
        /// close. WriteLine adds one line break after the copied text. A missing file is skipped
        /// without writing anything.
        /// </summary>
        public static void ConcatFic(string sNomFic, StreamWriter swFic)
        {
            StreamReader srFic;
            if (System.IO.File.Exists(sNomFic))
            {
                srFic = new StreamReader(sNomFic, Encoding.Default);
                swFic.WriteLine(srFic.ReadToEnd());
                srFic.Close();
            }
        }

        /// <summary>
        /// Returns whether the current Windows account is in the built-in Administrators role.
        /// Under User Account Control, a process that is not elevated normally reports false. If
        /// the check throws, the user sees a warning and the method returns false.
        /// </summary>
        public static bool IsAnAdministrator()
        {
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception exc)
            {
                string message = "Impossible de déterminer si vous êtes administrateur de la machine.";
                message = message + "Erreur renvoyée :";
                message = message + Environment.NewLine + Environment.NewLine + exc.Message;
                MessageBox.Show(message, "QUATEVIA EpoP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Starts Internet Explorer on the quoted path and blocks the calling thread until that
        /// browser process exits. An empty message becomes the default caption, which is used only
        /// for the box shown when the file is missing.
        /// </summary>
        public static void AfficherFichierAvecIE(string fichier, string message)
        {
            try
            {
                FileInfo info = new FileInfo(fichier);
                if (message == string.Empty)
                {
                    message = "Affichage du succès";
                }
                if (info.Exists)
                {
                    Process process = Process.Start("iexplore", "\"" + fichier + "\"");
                    process.WaitForExit();
                }
                else
                {
                    MessageBox.Show("Fichier inexistant", message);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Impossible d'afficher le fichier\r\n" + exc.Message, "Affichage du succès");
            }
        }

        /// <summary>
        /// Counts lines as ReadLine sees them. An empty file gives 0, and "a\nb" and "a\nb\n" both
        /// give 2, because a final line without a terminator still counts. The reader is disposed
        /// even if reading throws.
        /// </summary>
        public static long nbLignesFichier(string _fic)
        {
            long nbLignes;
            StreamReader file;
            nbLignes = 0;
            file = new StreamReader(_fic, Encoding.Default);
            try
            {
                while (file.ReadLine() != null)
                {
                    nbLignes++;
                }
            }
            finally
            {
                if (file != null)
                {
                    file.Dispose();
                }
            }
            return nbLignes;
        }

        /// <summary>
        /// Leaves an existing file untouched instead of truncating it. Otherwise it creates a file
        /// with the system default encoding and closes it without writing any text.
        /// </summary>
        public static void CreerFichierVide(string pnomfic)
        {
            StreamWriter swfic;
            if (System.IO.File.Exists(pnomfic))
            {
                return;
            }
            swfic = new StreamWriter(pnomfic, false, Encoding.Default);
            try
            {
                swfic.Flush();
            }
            finally
            {
                if (swfic != null)
                {
                    swfic.Dispose();
                }
            }
        }

        /// <summary>
        /// Turns seconds into French text, omitting zero hour and minute parts and using singular
        /// forms for 1. For example, 3725 gives "1 heure, 2 minutes et 5 secondes". A zero seconds
        /// part prints "0 seconde", so 3600 gives "1 heure, 0 seconde" and 0 gives "0 seconde".
        /// </summary>
        public static string ConvertSToHMS(int temps)
        {
            string time;
            time = (temps / 3600 > 0 ? Convert.ToString(temps / 3600) + (temps / 3600 > 1 ? " heures, " : " heure, ") : "")
                        + (((temps % 3600) / 60) > 0 ? Convert.ToString((temps % 3600) / 60) + (((temps % 3600) / 60) > 1 ? " minutes et " : " minute et ") : "")
                        + ((temps % 3600) % 60 > 0 ? Convert.ToString((temps % 3600) % 60) + ((temps % 3600) % 60 > 1 ? " secondes" : " seconde") : "0 seconde");
            return time;
        }


    }
}
