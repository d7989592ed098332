using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;
using static Quatevia.Tests.Reflexion;

namespace Quatevia.Tests
{
    /// <summary>
    /// The main window's processing jobs: step 2 as the window hands it to the engine, the
    /// optional files, the reports menu and quitting, run on the window the program's Main opens.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class TraitementTests : ProfilFenetre
    {
        const string Finess = "123456789";

        public TraitementTests() : base("qtt_") { }

        [SetUp]
        public void Preparer()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Bd"));
        }

        /// <summary>
        /// Starts the program through its Main on a fresh profile of the temp folder (the
        /// transmission options it asks for first are validated); once the main window is loaded,
        /// runs the action on it, then closes it. Returns the texts of the other windows that
        /// opened (message boxes), which are closed.
        /// </summary>
        List<string> Fenetre(Action<frTraitement> action)
        {
            var textes = new List<string>();
            bool fait = false, enCours = false;
            LancerMain(200, textes, f =>
            {
                if (fait || enCours || !f.Visible || Application.OpenForms.Count != 1) return;
                fait = enCours = true;
                // Run from the message loop, not from this tick, so the ticks go on
                // closing the message boxes the action opens.
                f.BeginInvoke((Action)(() =>
                {
                    action(f);
                    enCours = false;
                    if (!f.IsDisposed) f.Close();
                }));
            });
            return textes;
        }

        static void Cliquer(frTraitement f, string bouton)
        {
            ((Button)Champ(f, bouton)).PerformClick();
        }

        static string Rum(string rss, string adm, string entree, string sortie)
        {
            return "  " + "      " + " 022000" + Finess + "018" + rss.PadRight(20) + adm.PadRight(20) + "1".PadRight(10)
                + "01011980" + "1" + "0101" + "  " + entree + "81" + sortie + "88" + "75001";
        }

        string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(dir, nom);
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        // The engine as the window hands it the run (the establishment in the RSS file's place,
        // the cleaned RSS file set before, optional files left empty) groups the stays and sorts
        // the trace, then stops at the legend step with its own message.
        [Test]
        public void TraitementRecap_GroupeLesSejoursPuisArreteALaLegende()
        {
            string wks = Path.Combine(dir, "wks"), nom = Finess + ".2024.03";
            Directory.CreateDirectory(wks);
            Rep.Demarrage = TestContext.CurrentContext.TestDirectory;
            Rep.Genrsa = dir + "\\";
            Rep.Bd = dir + "\\Bd\\";
            Rep.Ref = dir;
            File.WriteAllBytes(Path.Combine(dir, "Bd", Path.GetFileName(Fic.bddGenrsa)), new byte[0]);
            string rss = Ecrire("in.rss", Rum("RSS2", "ADM2", "03032024", "04032024"), Rum("RSS1", "ADM1", "02032024", "05032024"));
            string ano = Ecrire("anohosp.txt", "".PadRight(23) + "ANO00000000000001" + "ADM1".PadRight(20) + "".PadRight(118));
            var config = new Configuration.Config
            {
                RepTravail = wks + "\\", REP_GENRSA = wks, RepTT = wks, RacineFicTt = Path.Combine(wks, "racine"),
                FichierIni = Path.Combine(dir, "genrsa.ini"), FichierConfig = Ecrire("config.ini", "[GENERAL]", "LOG=" + Path.Combine(wks, nom + ".err"),
                    "DOUBLENORSS=" + Path.Combine(wks, "doublons.csv"), "[FINESS]", "Root=", "Root2=", "Root1=" + nom)
            };
            var um = new ETAPESTT.TraitUM { Configuration = config, Finess = Finess, Annee = "2024", Periode = "03" };
            um.Initialise();
            Suivi.ProgressBarMainForm = new ProgressBar();
            Suivi.MsgLabel = new Label();
            Moteur.Finess = Finess;
            Suivi.Init();
            var etape = new ETAPESTT.EtapTrait { config = config, OTraitCur = um, FichierRSS = rss };

            Exception erreur = null;
            using (var minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
                minuterie.Start();
                erreur = Assert.Throws<commun.OException>(() => etape.TraitementRecap("04/01/2018", Finess, "2024", "03", Finess,
                    ano, "", "", "", "", "", "", "", "", "", 0, false));
            }

            StringAssert.Contains("Problème dans la méthode CreerTable_", erreur.Message);
            StringAssert.Contains(".Leg.Export.txt", erreur.Message);
            Assert.IsFalse(ETAPESTT.EtapTrait.bDoublonsNoRSS);
            Assert.AreEqual(2, File.ReadAllLines(config.RacineFicTt + ".rsa").Length);
            CollectionAssert.AreEqual(new[] { "RSS1", "RSS2" }, File.ReadAllLines(Path.Combine(wks, "TraTrie.fic")).Select(l => l.Substring(0, 20).Trim()));
            StringAssert.Contains("Crea Fic Leg Et Sta", File.ReadAllText(dir + "\\" + Finess + Fichier.GenrsaSuivi));
        }

        // The HOSP-PMSI box enables its file and clears it when unchecked; the clear buttons
        // empty their file.
        [Test]
        public void FichiersFacultatifs_CaseHospPmsiEtBoutonsDEffacement()
        {
            bool hospActif = false, hospInactifApres = false;
            string hospApres = null, anoApres = null, enqApres = null;
            var textes = Fenetre(f =>
            {
                var coche = (CheckBox)Champ(f, "chbHospPmsi");
                TextBox hosp = (TextBox)Champ(f, "ztPathHosp"), ano = (TextBox)Champ(f, "ztPathAno"), enq = (TextBox)Champ(f, "ztEnq");
                coche.Checked = false;
                coche.Checked = true;
                hospActif = hosp.Enabled && ((Button)Champ(f, "btPathHosp")).Enabled;
                hosp.Text = "/tmp/hosp.txt";
                ano.Text = "/tmp/ano.txt";
                enq.Text = "/tmp/enq.txt";
                coche.Checked = false;
                hospApres = hosp.Text;
                hospInactifApres = !hosp.Enabled;
                Cliquer(f, "btClear6");
                Cliquer(f, "btClear3");
                anoApres = ano.Text;
                enqApres = enq.Text;
            });

            CollectionAssert.IsEmpty(textes);
            Assert.IsTrue(hospActif);
            Assert.AreEqual("", hospApres);
            Assert.IsTrue(hospInactifApres);
            Assert.AreEqual("", anoApres);
            Assert.AreEqual("", enqApres);
        }

        // Export and transmission are refused until a processing has run in the session.
        [Test]
        public void ExportEtTransmission_RefusesAvantUnTraitement()
        {
            var textes = Fenetre(f =>
            {
                Cliquer(f, "btExp");
                Cliquer(f, "btExpEPMSI");
            });

            Assert.AreEqual(2, textes.Count);
            Assert.IsTrue(textes.All(t => t.Contains("Vous devez lancer au moins une fois le traitement avant d'exporter les données.")));
            StringAssert.StartsWith("Cette erreur survient lors de l'exportation des données au format ePMSI", textes[1]);
        }

        // A report of the Visualisation menu shows the value the settings give under its key.
        [Test]
        public void Visualisation_AfficheLeCompteRenduDuTraitement()
        {
            Directory.CreateDirectory(Path.Combine(dir, "GENRSA"));
            File.WriteAllLines(Path.Combine(dir, "GENRSA", "genrsa.ini"), new[] { "[PREPATEST]", "FicLog=/tmp/" + Finess + ".2024.03.log" }, Encoding.Default);

            var textes = Fenetre(f => ((MenuItem)Champ(f, "mnCRGenrsa")).PerformClick());

            CollectionAssert.AreEqual(new[] { "/tmp/" + Finess + ".2024.03.log" }, textes);
        }

        // Quitter closes the window, which keeps the chosen period in the settings.
        [Test]
        public void Quitter_EnregistreLaPeriode()
        {
            string periode = null;
            var textes = Fenetre(f =>
            {
                var periodes = (ComboBox)Champ(f, "comboPeriode");
                periodes.SelectedIndex = 2;
                periode = (string)periodes.SelectedItem;
                Cliquer(f, "btRet");
            });

            CollectionAssert.IsEmpty(textes);
            CollectionAssert.Contains(File.ReadAllLines(Path.Combine(dir, "GENRSA", "genrsa.ini"), Encoding.Default).Select(l => l.TrimEnd('\r')), "periodeTraitement=" + periode);
        }
    }
}
