/*
 * Appends a FICHCOMP analysis section to the processing's log. The section opens with a heading
 * giving the GENRSA error level, session and return code. It then gives a French explanation
 * chosen by the error level (NV1, NV2, NV3 or any other level) and banners saying which GENRSA
 * result files are in the ministry log folder. It ends with the content of those files copied in.
 * The codes and counts it prints are read from the shared config, which earlier steps must have
 * filled. The writer is opened in append mode and closed through CloseLogFic once the last file
 * has been copied.
 */
using Etape1Demarage;
using ETAPESTT;
using System;
using System.IO;
using Quatevia;
using System.Net.Security;
using System.Net.Mail;

namespace ETAPESTT
{
    public partial class EtapTrait
    {
        #region logFicComp
        
        /// <summary>
        /// log ficomp
        /// </summary>
        private void LogFicComp()
        {
            // The path is plain concatenation, LOG_DIR + NomFicTt() + FIN_FIC_LOG, so LOG_DIR must
            // already end with a separator. Otherwise the name is glued onto the folder name.
            string stIni = config[Cste.LOG_DIR] + NomFicTt() + Cste.FIN_FIC_LOG;
            // The second argument, true, opens the file in append mode, so text from earlier steps
            // stays in place and this section goes after it. A missing file is created.
            StreamWriter wLog = new StreamWriter(stIni, true, Encodage_UTF.UTF_Default);
            wLog.WriteLine();
            wLog.WriteLine("////////////////////////////");
            wLog.WriteLine("//   ANALYSE FICOMP");
            wLog.WriteLine("//");
            wLog.WriteLine("////////////////////////////");
            wLog.WriteLine();
            // The three values are printed exactly as found in config, including when they are
            // empty.
            wLog.WriteLine("ERREUR GRQ= " + config[Cste.ERREUR_GRQ] + "   SESSION GRQ=" + config[Cste.SESSION] + "    RETOUR GRQ= " + config[Cste.RETOUR_GRQ]);

            // This is a string comparison, so only the exact text "0" skips the a) heading. A code
            // such as "00" or an empty value still writes it.
            if (config[Cste.RETOUR_GRQ] != "0")
            {
                wLog.WriteLine("************************************************************");
                wLog.WriteLine("a) Les informations sur les alertes ci-dessous reproduisent les messages générés par le GENRSAWIN");
                wLog.WriteLine("************************************************************");
                wLog.WriteLine();
            }

            // string.Equals is ordinal and case-sensitive, so a level such as "nv1" matches none
            // of the three tests and falls to the last branch.
            if (config[Cste.ERREUR_GRQ].Equals("NV1"))
            {

                wLog.WriteLine("L'envoi du fichier ne contient aucun RUM en erreur");
                // The four counts are copied from config as text. Nothing here checks that they
                // add up to anything.
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COMPL] + " RUM(s) de l'envoi contient(nent) une ou plusieurs alertes bloquante(s) de complétude");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_FORMAT] + " RUM(s) de l'envoi contien(nent) une ou plusieurs alerte(s) bloquante(s) de format");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COHERENCE] + " RUM(s) de l'envoi contien(nent) une ou plusieurs alerte(s) bloquante(s) de cohérence " + "(hors alerte de reprise diagnostique uniquement).");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_REPRISE] + " RUM(s) de l'envoi contien(nent) une ou plusieurs alerte(s) bloquante(s) de reprise diagnostique uniquement).");
                wLog.WriteLine();
                wLog.WriteLine("Aucun RUM valide de cet envoi ne doit être corrigé, le fichier peut être traité directement par le Ministère.");
            }
            else if (config[Cste.ERREUR_GRQ].Equals("NV2"))
            {
                // SEJ_REF_TOUS equal to "1" selects the plural forms. Any other value, including
                // empty, selects the singular. For example, "1" produces "Les RUMs ... corrigés"
                // in the sentences that follow.
                string st1 = config[Cste.SEJ_REF_TOUS].Equals("1") ? "Les RUMs" : "L'un des RUMs";
                string st2 = config[Cste.SEJ_REF_TOUS].Equals("1") ? "corrigés" : "corrigé";
                wLog.WriteLine("L'envoi contien(nent) " + config[Cste.NB_RUM_EN_ERREUR] + " RUM(s) avec erreur(s) ayant une ou plusieurs alerte(s) bloquante(s) de complétude (hors alerte de reprise diagnostique uniquement), de format ou de cohérence (présence d'au moins 1 RUM valid dans le fichier).");
                wLog.WriteLine();
                wLog.WriteLine("Dans ce fichier: ");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COMPL] + " RUM(s) contien(nent) une ou plusieurs alerte(s) bloquante(s) de complétude");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_FORMAT] + " RUM(s) contien(nent) une ou plusieurs alerte(s)bloquante(s) de format");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COHERENCE] + " RUM(s) contien(nent) une ou plusieurs alerte(s) bloquante(s) de cohérence");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_REPRISE] + " RUM(s) contien(nent) une ou plusieurs alerte(s) bloquante(s) de reprise diagnostique uniquement");
                wLog.WriteLine("Pour permettre le traitement du fichier, " + st1 + " ne contenant(nent) aucun RUM en erreur devra(ont) être extrait(s).");
                wLog.WriteLine("Vous pouvez soit :");
                wLog.WriteLine("- Le fichier (F_QUATEVIA_\"n°finess\"_Mois_Année.rss) sera alors automatiquement édité. Vous devrez alors corriger et recréer les RUMs avec erreurs. Le fichier complémentaire doit ensuite être recréé/regénéré et envoyé au Ministère pour avoir les RUMs " + st2 + " pris en compte.");
                wLog.WriteLine("- corrigez les RUMS contenant des erreurs et regénérer le fichier.");
                wLog.WriteLine();
                wLog.WriteLine("b) Pour information, le détail des RUMs contenant des erreurs entrainant le blocage du traitement est présenté ci-dessous.");
            }
            else if (config[Cste.ERREUR_GRQ].Equals("NV3"))
            {
                // The same choice as in the NV2 branch, but a single string, st3, serves both the
                // extraction sentence and the closing sentence.
                string st3 = config[Cste.SEJ_REF_TOUS].Equals("1") ? "Les RUMs" : "L'un des RUMs";
                wLog.WriteLine("L'envoi du fichier contient " + config[Cste.NB_RUM_EN_ERREUR] + " alerte(s) bloquante(s) (hors alerte de reprise diagnostique uniquement). (présence d'au moins 1 RUM valide dans le fichier).");
                wLog.WriteLine();
                wLog.WriteLine("Dans ce fichier: ");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COMPL] + " RUM(s) contient(nent) une ou plusieurs alerte(s) bloquante(s) de complétude");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_FORMAT] + " RUM(s) contient(nent) une ou plusieurs alerte(s) bloquante(s) de format");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_COHERENCE] + " RUM(s) contient(nent) une ou plusieurs alerte(s) bloquante(s) de cohérence");
                wLog.WriteLine(config[Cste.NB_RUM_EN_ERREUR_REPRISE] + " RUM(s) contient(nent) une ou plusieurs alerte(s) bloquante(s) de reprise diagnostique uniquement");
                wLog.WriteLine(st3 + " ne contenant(nent) aucun RUM en erreur n'a(ont) pas pu être extrait(s) automatiquement.");
                wLog.WriteLine("- Le fichier (F_QUATEVIA_\"n°finess\"_Mois_Année.rss) sera alors automatiquement générer. Vous devrez alors corriger et recréer les RUMs avec erreurs. Le fichier complémentaire doit ensuite être recréé/regénéré et envoyé au Ministère pour avoir les RUMs " + st3 + " pris en compte.");
                wLog.WriteLine();
                wLog.WriteLine("b) Pour information, le détail des RUMs contenant des erreurs entrainant le blocage du traitement est présenté ci-dessous.");
            }
            else
            {
                // This branch covers every error level other than NV1, NV2 and NV3. It names the
                // file of records to repeat from the facility number and the start month and year.
                // For example, facility 123, month 03 and year 2024 give
                // F_QUATEVIA_123_03_2024_REP.rss.
                wLog.WriteLine("Les RUMs à répéter sont contenues dans le fichier F_QUATEVIA_" + config[Cste.ETAB_NUM_FINESS] + "_" + config[Cste.SEJ_DEB_MOIS] + "_" + config[Cste.SEJ_DEB_AN] + "_REP.rss");
                wLog.WriteLine("Ce fichier une fois redressé doit ensuite être ajouté à l'initial et envoyé au Ministère");
            }

            wLog.WriteLine();
            // This is the same test on RETOUR_GRQ as above. The banner is written whenever the
            // return code is not "0", whether or not the garbage file is present.
            if (config[Cste.RETOUR_GRQ] != "0")
            {
                // File.GetLastWriteTime returns local time. The banner shows the date of the
                // garbage file in the ministry log folder.
                DateTime ta = File.GetLastWriteTime(config[Cste.LOG_MINISTERE] + Cste.FIC_ERREUR_GARBAGE);
                // Day and month are padded to two digits, and the year keeps its four digits. For
                // example, 5 March 2024 at 9:07 gives "//        Fichier du 05-03-2024 09:07 //".
                string date = "//        Fichier du " + String.Format("{0:00}-{1:00}-{2:00} ", ta.Day,ta.Month,ta.Year);
                // Hour and minute are padded by hand. An hour of 9 becomes "09", and 14 stays
                // "14".
                date += ta.Hour < 10 ? "0" + ta.Hour.ToString() : ta.Hour.ToString();
                date += ":" + (ta.Minute < 10 ? "0" + ta.Minute.ToString() : ta.Minute.ToString()) + " //";

                wLog.WriteLine();
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine("/////             ERREUR GENRSA NON TRAITEES                   /////");
                wLog.WriteLine("/////             (Voir fichier ci-joint)" + date + " /////");
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine();
                wLog.WriteLine();
            }

            // The detail file has a fixed name, MESSAGES_DETAIL_1.TXT, in the same ministry log
            // folder as the garbage file.
            if (File.Exists(config[Cste.LOG_MINISTERE] + "MESSAGES_DETAIL_1.TXT"))
            {
                wLog.WriteLine();
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine("/////             ERREUR RETOURS GENRSA NON TRAITEES           /////");
                wLog.WriteLine("/////            (Voir fichier ci-joint:  MESSAGES_DETAIL_1)   /////");
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine();
                wLog.WriteLine();
            }

            // The "no error" banner appears only when neither result file exists. If either file
            // is present, its own banner or its copied content takes this banner's place.
            if (!File.Exists(config[Cste.LOG_MINISTERE] + "MESSAGES_DETAIL_1.TXT") && !File.Exists(config[Cste.LOG_MINISTERE] + Cste.FIC_ERREUR_GARBAGE))
            {
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine("/////          AUCUNE ERREUR GENRSA A TRAITER                  /////");
                wLog.WriteLine("////////////////////////////////////////////////////////////////////");
                wLog.WriteLine();
                wLog.WriteLine();
            }

            wLog.WriteLine("//////////////////////////////////////////////////////////////");
            wLog.WriteLine("                   REPONSE GENRSAWIN");
            wLog.WriteLine("//////////////////////////////////////////////////////////////");

            wLog.WriteLine();
            // The garbage file is copied before MESSAGES_DETAIL_1.TXT, so their order in the log
            // is fixed. Each file is copied only if it exists.
            string fic1= config[Cste.LOG_MINISTERE] + Cste.FIC_ERREUR_GARBAGE;
            if (File.Exists(fic1))
            {
                wLog.WriteLine();
                // AjoutFic hands the file to Util.ConcatFic, which writes its content into the
                // open writer.
                AjoutFic(fic1, wLog);
            }

            fic1= config[Cste.LOG_MINISTERE] + "MESSAGES_DETAIL_1.TXT";
            if (File.Exists(fic1))
            {
                wLog.WriteLine();
                AjoutFic(fic1, wLog);
            }
            // Closing the writer flushes the buffered text to disk. Text still in the buffer is
            // not guaranteed to reach the file until this call.
            CloseLogFic(wLog);
        }

        #endregion
    }
}
