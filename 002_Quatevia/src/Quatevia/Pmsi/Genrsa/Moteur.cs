using System;
using System.IO;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Shared state of the program (the flags, folders and settings the windows and the engine
    /// pass each other), and the set-up and checks of the execution folders given by Rep.
    /// </summary>
    public static class Moteur
    {
        // Source of the folder preferences (allusers.par, user.par or the defaults).
        public static bool paramAllUsers, paramUser, paramParDefaut;
        // Window state: close allowed, launch allowed, execution folders changed, backup restored.
        public static bool FermerGENRSA, OKPourLancement, ChgtRepExecution, RecupSauvegarde;
        public static bool chBorneDate = true;
        public static string Finess;
        public static int EntierTempsCalcule, EntierTempsCalculeTotal;
        public static Configuration.Config Config;
        public static Configuration.GestionInterface gestion;
        public static string NomFichierIni, RepFichierIniSansNom, RepProg, RepDir, RepWrk, RepEntree, RepEnvois;

        /// <summary>The execution folders, from the current Rep.</summary>
        private static string[] RepertoiresExecution()
        {
            return new string[] { Rep.Genrsa, Rep.Bd, Rep.Export, Rep.Wks, Rep.WksTemp, Rep.Svg, Rep.SvgLamda, Rep.SvgGenrsaDeLamda };
        }

        /// <summary>
        /// Takes the work and backup folders saved by frParametrageRepertoires ([Repertoires]
        /// Travail/Sauvegarde of Fic.allUsers, else of Fic.user) when they exist (the program's
        /// database, Fic.bddGenrsa, then lies in the new databases folder), creates the work
        /// and backup folders that are missing, moves the backups of an older version
        /// (Rep.SvgAncienneVersion) into the backup folder, and copies the databases of the start
        /// folder (Rep.BdAncienneVersion) that the databases folder lacks. False if that fails.
        /// </summary>
        public static bool InitialiseRepTravailSvg()
        {
            try
            {
                string ficParam = File.Exists(Fic.allUsers) ? Fic.allUsers : Fic.user;
                if (File.Exists(ficParam))
                {
                    string travail = Ini.GestionIni.Appli.Lit(ficParam, "Repertoires", "Travail");
                    string sauvegarde = Ini.GestionIni.Appli.Lit(ficParam, "Repertoires", "Sauvegarde");
                    if (travail != string.Empty && Directory.Exists(travail))
                    {
                        if (sauvegarde != string.Empty && Directory.Exists(sauvegarde))
                            Rep.RecalculeRepertoire(travail, sauvegarde);
                        else
                            Rep.RecalculeRepertoire(travail);
                        // The program's database goes with the databases folder, named as Fic names it.
                        Fic.bddGenrsa = Rep.Bd + "15.L3B";
                    }
                }

                foreach (string rep in RepertoiresExecution())
                    if (!string.IsNullOrEmpty(rep) && !Directory.Exists(rep))
                        Directory.CreateDirectory(rep);

                if (Directory.Exists(Rep.SvgAncienneVersion) && Path.GetFullPath(Rep.SvgAncienneVersion) != Path.GetFullPath(Rep.Svg))
                {
                    foreach (string fic in Directory.GetFiles(Rep.SvgAncienneVersion))
                    {
                        string cible = Path.Combine(Rep.Svg, Path.GetFileName(fic));
                        if (!File.Exists(cible))
                            File.Move(fic, cible);
                    }
                }
                if (Directory.Exists(Rep.BdAncienneVersion))
                {
                    foreach (string fic in Directory.GetFiles(Rep.BdAncienneVersion))
                    {
                        string cible = Path.Combine(Rep.Bd, Path.GetFileName(fic));
                        if (!File.Exists(cible))
                            File.Copy(fic, cible);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when every execution folder is known and exists (a missing one is created).
        /// </summary>
        public static bool VerificationRepertoiresExecution()
        {
            foreach (string rep in RepertoiresExecution())
            {
                if (string.IsNullOrEmpty(rep))
                    return false;
                try
                {
                    if (!Directory.Exists(rep))
                        Directory.CreateDirectory(rep);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the temporary files the run left in the temporary work folder (Rep.WksTemp).
        /// False if one of them cannot be removed.
        /// </summary>
        public static bool Supprimme_PrgRes()
        {
            try
            {
                if (Directory.Exists(Rep.WksTemp))
                    foreach (string fic in Directory.GetFiles(Rep.WksTemp))
                        File.Delete(fic);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
