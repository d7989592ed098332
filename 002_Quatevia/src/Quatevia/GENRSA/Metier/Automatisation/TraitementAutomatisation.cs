/*
 * Scans a folder for input files and warns the user, through message boxes, about files whose name
 * segments mark them as zip archives or chr files needing conversion. The static constructor fills
 * the typeFics and exts lists before any member is used, so RecupFichiers always matches against a
 * populated exts. RecupFichiers returns false when the folder is missing, empty or listing fails,
 * and true otherwise, even when per-file warnings were shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Quatevia.GENRSA.Metier.Automatisation
{
    class TraitementAutomatisation
    {
        // Valeurs lues dans la vue Automatisation (colonnes Actif, Exporter_enCoursLAMDA,
        // Type_FICMed_ou_FICSej de Parametrage_automatisation ; voir Fenetres.Constantes).
        public const string ATTENTIONS_ERREURS_TRAITEES = "O";
        public const string ACTIF = "O";
        public const string RUM_ET_UM = "MED";
        public const string MED_ET_ATU = "SEJ";
        public const string MED_ET_ATU_SEPARES = "MED_ATU";

        /// <summary>
        /// Upper-case file type suffixes, filled once by the static constructor.
        /// </summary>
        public static List<String> typeFics;
        /// <summary>
        /// Lower-case extensions compared against each dot-separated segment of a file name, after
        /// that segment is lower-cased.
        /// </summary>
        private static List<string> exts;
        /// <summary>
        /// rep must be a string folder path; the casts in the existence check run before the try
        /// block, so a non-string argument throws to the caller instead of showing a message.
        /// </summary>
        public static bool RecupFichiers(Object rep)
        {
            string Fichier = null, message = "", mess;
            if (!Directory.Exists((String)rep))
            {
                mess = "Le chemin " + (String)rep + " est erroné";
                MessageBox.Show(mess, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                // récupération de tous les fichiers dont le chemin est définit dans le parametre rep
                String[] fics = Directory.GetFiles((String)rep);
                message = "";
                if (fics.Length == 0) //on span un message indiquant qu'aucun fichier n'as jété trouvé
                {
                    mess = "Le chemin " + (String)rep + " ne contient aucun fichier";
                    MessageBox.Show(mess, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else //on span la boucle pour tester tous les fichiers récupérés
                {
                    String[] pathS = fics;
                    for (int i = 0; i < pathS.Length; i++) // pour tous les fichiers trouvés
                    {
                        string s = pathS[i]; //récupération du chemin complet du fichier testé
                        // Only backslash separators are split, so the last element is the bare
                        // file name for the Windows paths that Directory.GetFiles returns.
                        string[] path = s.Split('\\'); //récupération du nom de chaque répértoire du chemin
                        string name = path[path.Length - 1]; // e nom du fichier

                        // Splitting on every dot tests each name segment on its own, and empty
                        // segments from consecutive dots are dropped: "a.zip.chr" gives a, zip and
                        // chr.
                        string[] extentions = name.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        List<string> extConnues = extentions
                            .Where(ext => exts.Contains(ext.ToLowerInvariant()))
                            .Select(ext => ext.ToLowerInvariant())
                            .ToList();
                        // Files with no segment found in exts are skipped without any message.
                        if (extConnues.Count > 0) // test pour savoir si le fichier a une extension connue
                        {
                            // The first matching segment in name order decides the warning: for
                            // "a.zip.chr" extConnues is zip then chr, so only the zip message
                            // appears.
                            Fichier = extConnues[0];
                            if (Fichier != null)
                            {
                                string tmp = Fichier;
                                if (tmp == "zip")
                                    MessageBox.Show("Le fichier au format zip " + s + " n'est pas pris en charge");
                                else if (tmp == "chr")
                                    MessageBox.Show("Le fichier " + s + " ne peut être traité directement car il contient des caractères spéciaux, veuillez utiliser GENIAS pour convertir le fichier en chr");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while listing or checking files stops the whole scan, with the
                // exception text shown under an empty title.
                string title = "";
                string message1 = ("Erreur lors de la récupération des fichiers à traiter " + ex.Message);
                MessageBox.Show(message1, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs once, before the first access to the class, filling both lists.
        /// </summary>
        static TraitementAutomatisation()
        {
            typeFics = new List<string>();
            typeFics.Add("PMSI.ZIP");
            typeFics.Add("RSF");
            typeFics.Add("RSF.CHR");
            typeFics.Add("V2.RSF.CHR");
            typeFics.Add("RSF.TXT");
            typeFics.Add("V2.RSF.TXT");
            typeFics.Add("RSS");
            typeFics.Add("RSS.TXT");
            typeFics.Add("ZIP");
            typeFics.Add("RSS.CHR");
            typeFics.Add("V2.RSS.CHR");
            typeFics.Add("V2.RSS.TXT");
            exts = new List<string>();
            exts.Add("zip");
            exts.Add("rsa.chr");
            exts.Add("chr");
            exts.Add("r.rsa.chr");
            exts.Add("r2.rsa");
        }
    }
}
