using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.GENRSA {
    public static class Suivi {
        #region Proprietes

        private static ProgressBar _progressBar;
        public static ProgressBar ProgressBarMainForm { set { _progressBar = value; } }

        private static Label _msgLabel;
        public static Label MsgLabel { set { _msgLabel = value; } }

        private static DateTime _DateHeureDebut;
        public static DateTime DateHeureDebut { get { return (_DateHeureDebut); } set { _DateHeureDebut = value; } }

        private static string FichierSuivi;
        #endregion // Proprietes

        #region Methodes

        /// <summary>
        /// Méthode qui initialise la phase GENRSA
        /// </summary>
        public static void Init() {
            // The last enumeration value, FinTraitement, serves as the step count, so steps are
            // expected to be numbered from 0 up to it.
            _progressBar.Maximum = GetNbEtapes();
            _progressBar.Value = 0;
            _msgLabel.Text = string.Empty;
            System.Windows.Forms.Application.DoEvents();

            try {
                // supprimer le fichier suivi GENRSA s'il est déjà présent dans le répertoire de travail
                FichierSuivi = Rep.Genrsa + Moteur.Finess + Fichier.GenrsaSuivi;
                // Deleting the file makes each run start a fresh log, because every later writer
                // opens the file in append mode.
                if (File.Exists(FichierSuivi)) {
                    File.Delete(FichierSuivi);
                }
            }
            catch (Exception e) {
                string box_caption = "Phase Genrsa";
                string msg = "Erreur suppression fichier : " + "\n" + e.Message;
                MessageBox.Show(msg, box_caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Methode qui recupere le nombre d'etape dans une enumeration
        /// </summary>
        /// <returns></returns>
        private static int GetNbEtapes() {
            return (Convert.ToInt32(Etapes.Genrsa.FinTraitement));
        }

        /// <summary>
        /// Méthode qui sauvegarde l'étape dans la progressbar pour l'utilité des fenêtres où les restitution visuelles sont désactivées pour l'optimisation
        /// </summary>
        /// <param name="noEtape"></param>
        /// <param name="titre"></param>
        public static void Renseigne(int noEtape, string titre) {
            // The start time is stamped before the display is updated, and it is the time written
            // in the log line as the step's completion time.
            DateHeureDebut = DateTime.Now;
            // noEtape must lie between 0 and the number of steps set in Init, because the progress
            // bar throws outside its Minimum and Maximum range.
            _progressBar.Value = Convert.ToInt32(noEtape);
            _msgLabel.Text = titre;
            // DoEvents lets the form repaint the bar and label while long work runs on the UI
            // thread.
            System.Windows.Forms.Application.DoEvents();

            StreamWriter sw = null;
            try {
                sw = new StreamWriter(FichierSuivi, true, Encoding.Default);

                // Whole seconds elapsed since the previous step was logged. For example, a
                // difference of 3725 gives "1 heure1 minute5 secondes". Any part equal to zero is
                // left out, so an elapsed time of 0 gives an empty string.
                int EntierTempsActuel = (Environment.TickCount / 1000) - Moteur.EntierTempsCalcule;
                string temps = ((EntierTempsActuel / 3600 > 0) ? Convert.ToString(EntierTempsActuel / 3600) + ((EntierTempsActuel / 3600) > 1 ? " heures" : " heure") : "") +
                               ((((EntierTempsActuel % 3600) / 60)) > 0 ? Convert.ToString((EntierTempsActuel % 3600) / 60) + (((EntierTempsActuel % 3600) / 60) > 1 ? " minutes" : " minute") : "") +
                               ((((EntierTempsActuel % 3600) % 60)) > 0 ? Convert.ToString((EntierTempsActuel % 3600) % 60) + (((EntierTempsActuel % 3600) % 60) > 1 ? " secondes" : " seconde") : string.Empty);
                // The reference time is reset only after the elapsed time has been computed, so
                // each log line measures the time since the previous call and not since the start
                // of the phase.
                Moteur.EntierTempsCalcule = (Environment.TickCount / 1000);

                string line = string.Concat("Etape", Convert.ToString(noEtape), ":", titre, " finie à ", DateHeureDebut.ToLongTimeString(), ". Temps :", temps);
                sw.WriteLine(line);
            }

            catch (Exception e) {
                string box_caption = "Phase Genrsa";
                string msg = "Erreur journalisation" + "\n" + e.Message;
                MessageBox.Show(msg, box_caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (sw != null) {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Méthode qui sauvegarde l'étape de démarrage spécifique dans le fichier log
        /// </summary>
        /// <param name="noEtape"></param>
        /// <param name="titre"></param>
        public static void RenseigneInit(int noEtape, string titre) {
            StreamWriter sw = null;
            try {
                sw = new StreamWriter(FichierSuivi, true, Encoding.Default);
                string line = string.Concat("Etape", Convert.ToString(noEtape), ":", titre);
                sw.WriteLine(line);
            }
            catch (Exception e) {
                string box_caption = "Phase Genrsa";
                string msg = "Erreur journalisation" + "\n" + e.Message;
                MessageBox.Show(msg, box_caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                if (sw != null) {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Méthode qui affiche dans le label le titre de l'étape
        /// </summary>
        /// <param name="titre"></param>
        public static void RenseigneMsgLabel(string titre) {
            _msgLabel.Text = titre;
            System.Windows.Forms.Application.DoEvents();
        }

        public static void InterrompreProgression() {
            // The bar is forced to full so that the phase appears finished even though the
            // remaining steps were skipped.
            _progressBar.Value = GetNbEtapes();
            _msgLabel.Text = "SSP vide, pas de SRC généré !";
            System.Windows.Forms.Application.DoEvents();
        }

        public static void TraitementErrone() {
            _progressBar.Value = GetNbEtapes();
            _msgLabel.Text = "Erreurs produites lors de l'exécution, merci de consulter le fichier d'alertes";
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Méthode qui affiche dans le label principal et le label le temps total
        /// Méthode qui informe l'utilisateur que la phase GENRSA est terminée
        /// </summary>
        public static void TraitementFini() {
            StreamWriter sw = null;
            try {
                sw = new StreamWriter(FichierSuivi, true, Encoding.Default);
                // The total time is measured from Moteur.EntierTempsCalculeTotal and not from the
                // time of the last step.
                string line = "Phase Genrsa terminée. Temps total :" + Utilite.Util.ConvertSToHMS(Environment.TickCount / 1000 - Moteur.EntierTempsCalculeTotal);
                sw.WriteLine(line);

                // The progress bar is moved to its end only after the line has been written. If
                // writing throws, the bar stays where it was.
                _progressBar.Value = GetNbEtapes();
                _msgLabel.Text = line;
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e) {
                MessageBox.Show("Erreur fonction TraitementFini : " + e.Message);
            }
            finally {
                if (sw != null) {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Méthode qui affiche le texte mis en parametre
        /// Met la Progressbar à l'étape finale
        /// </summary>
        /// <param name="leTexte"></param>
        public static void TraitementTermine(string leTexte) {
            _progressBar.Value = GetNbEtapes();
            _msgLabel.Text = leTexte;
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion // Methodes

    }

}
