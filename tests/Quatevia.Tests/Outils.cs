using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>A fixture whose tests each work in a temp folder of their own (dir), made before the test and deleted after it.</summary>
    public abstract class DossierTemporaire
    {
        readonly string prefixe;
        /// <summary>The test's temp folder.</summary>
        protected string dir;

        protected DossierTemporaire(string prefixe)
        {
            this.prefixe = prefixe;
        }

        [SetUp]
        public void CreerDossier()
        {
            dir = Path.Combine(Path.GetTempPath(), prefixe + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
        }

        [TearDown]
        public void SupprimerDossier()
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>Reading the program's windows from outside: their private fields, the text of a message box.</summary>
    public static class Reflexion
    {
        public static object Champ(object objet, string nom)
        {
            return objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objet);
        }

        /// <summary>Calls a private instance method of the object.</summary>
        public static object Appeler(object o, string nom, params object[] args)
        {
            return o.GetType().GetMethod(nom, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static T Champ<T>(object objet, string nom)
        {
            return (T)Champ(objet, nom);
        }

        /// <summary>The text of a message box (Mono draws it, keeping it in a field), else the window's caption.</summary>
        public static string Texte(Form f)
        {
            FieldInfo texte = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return texte != null ? (string)texte.GetValue(f) : f.Text;
        }
    }

    /// <summary>
    /// A fixture of the program's windows: the temp folder is a fresh user profile (XDG_CONFIG_HOME
    /// points to it); the environment and the paths of Rep and Fic are restored after each test.
    /// </summary>
    public abstract class ProfilFenetre : DossierTemporaire
    {
        string ancienConfig;
        string[] anciensRep, anciensFic;

        protected ProfilFenetre(string prefixe) : base(prefixe)
        {
        }

        [SetUp]
        public void PreparerProfil()
        {
            ancienConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            anciensRep = new[] { Rep.Demarrage, Rep.Genrsa, Rep.Bd, Rep.Ref, Rep.BdAncienneVersion, Rep.SvgAncienneVersion, Rep.AppData };
            anciensFic = new[] { Fic.allUsers, Fic.user, Fic.bddGenrsa };
        }

        [TearDown]
        public void RestaurerProfil()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ancienConfig);
            Rep.Demarrage = anciensRep[0]; Rep.Genrsa = anciensRep[1]; Rep.Bd = anciensRep[2]; Rep.Ref = anciensRep[3];
            Rep.BdAncienneVersion = anciensRep[4]; Rep.SvgAncienneVersion = anciensRep[5]; Rep.AppData = anciensRep[6];
            Fic.allUsers = anciensFic[0]; Fic.user = anciensFic[1]; Fic.bddGenrsa = anciensFic[2];
        }

        /// <summary>
        /// The start folder is the test's output, where the build copies the program's folders;
        /// the user's files and database are in the profile.
        /// </summary>
        protected void CheminsDuProfil()
        {
            string demarrage = TestContext.CurrentContext.TestDirectory;
            Rep.Demarrage = demarrage + "/";
            Rep.BdAncienneVersion = demarrage + "/Params/Bd/";
            Rep.SvgAncienneVersion = demarrage + "/Svg";
            Rep.AppData = dir;
            Fic.allUsers = Rep.Demarrage + "/LOGSANOS.xml";
            Fic.user = dir + "/LOGSANOS.xml";
            Fic.bddGenrsa = dir + "/GENRSA/Bd/15.L3B";
        }

        /// <summary>
        /// A started timer that, at each tick, validates then closes the transmission options dialog,
        /// hands the main window to fenetre (if given), and closes every other window, noting its text in textes.
        /// </summary>
        protected static Timer FermeDialogues(int intervalle, List<string> textes, Action<frTraitement> fenetre)
        {
            var minuterie = new Timer { Interval = intervalle };
            minuterie.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmOptions)
                    {
                        ((Button)Reflexion.Champ(f, "btnValider")).PerformClick();
                        f.Close();
                    }
                    else if (f is frTraitement)
                        fenetre?.Invoke((frTraitement)f);
                    else
                    {
                        textes.Add(Reflexion.Texte(f));
                        f.Close();
                    }
                }
            };
            minuterie.Start();
            return minuterie;
        }

        /// <summary>Runs the program's Main on the profile, the dialogs handled as FermeDialogues does; returns once the main window is closed.</summary>
        protected void LancerMain(int intervalle, List<string> textes, Action<frTraitement> fenetre)
        {
            CheminsDuProfil();
            using (FermeDialogues(intervalle, textes, fenetre))
                typeof(frTraitement).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // The named mutex of a start is released by the collection of its handle.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
