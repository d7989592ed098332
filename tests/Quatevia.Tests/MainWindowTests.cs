/*
 * Drives the main window frTraitement through its private controls, which it reads by reflection
 * with Champ, on a fresh profile that the ProfilFenetre base class sets up. Before each test,
 * Preparer points Rep and Fic at the temp folder and starts a timer that closes every dialog and
 * records its text in messages. Settings saved on closing are checked by reading genrsa.ini back
 * with Ini. Several tests close the window and open it again, so that the next start reads what
 * the previous one wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;
using static Quatevia.Tests.Reflexion;

namespace Quatevia.Tests
{
    /// <summary>
    /// Jobs of the main window run through its controls and handlers: the automatic batch
    /// processing, the MED/ATU mode kept from one start to the next, the DEFIS mode switch.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class MainWindowTests : ProfilFenetre
    {
        /// <summary>
        /// This is a Windows Forms timer, so it ticks on the UI thread only while a message loop is
        /// pumping, including the modal loop of a message box that a click opens.
        /// </summary>
        Timer fermeDialogues;
        /// <summary>Texts of the message boxes (and titles of the other windows) shown, each closed at once.</summary>
        List<string> messages;

        /// <summary>
        /// The prefix starts the name of the temp folder that DossierTemporaire creates for each
        /// test.
        /// </summary>
        public MainWindowTests() : base("qfen_") { }

        [SetUp]
        public void Preparer()
        {
            // Must run before any window is opened, so that the window reads and writes this
            // test's profile and database.
            CheminsDuProfil();
            messages = new List<string>();
            // No action is given for the main window, so the timer leaves it alone; it validates
            // and closes the options dialog and closes every other form after noting its text.
            fermeDialogues = FermeDialogues(100, messages, null);
        }

        [TearDown]
        public void Nettoyer()
        {
            // Stops the ticks so they no longer close forms after this test.
            fermeDialogues.Dispose();
        }

        /// <summary>Opens the main window as Main does (working folders of the profile, then the window).</summary>
        static frTraitement Ouvrir()
        {
            // The order follows Main: the work folder name first, then the recomputed folders and
            // the engine's saved work folder, and only then the window.
            Rep.RepTravail = "Travail";
            Rep.RecalculeRepertoire();
            Moteur.InitialiseRepTravailSvg();
            frTraitement f = new frTraitement();
            // Show, not ShowDialog, so the test keeps control; each test closes the window itself,
            // and closing is what saves the settings.
            f.Show();
            return f;
        }

        string Ini()
        {
            // Read anew at each call, so a check made after Close sees what the closing wrote.
            return File.ReadAllText(Path.Combine(dir, "GENRSA", "genrsa.ini"));
        }

        // "Traitement automatique" ticked, then "2- Lancement": each batch to do fills the window's inputs and is logged.
        [Test]
        public void TraitementAutomatique_LotChargeDansLaFenetreEtJournalise()
        {
            frTraitement f = Ouvrir();
            // These files are never created, because the test only checks that their paths reach
            // the inputs; the output folder must not exist yet, so its creation can be checked.
            string rss = Path.Combine(dir, "lot.rss"), ano = Path.Combine(dir, "ano.txt"), sortie = Path.Combine(dir, "sortie");
            var bd = new AccesBD("Data Source=" + Fic.bddGenrsa);
            // Batch 1 is to be done ('O') with Lamda processing and AtuComp mode; batch 2 is not
            // ('N'), so only the first output folder may appear.
            bd.ExecuteNonQuery("INSERT INTO batch (faire, traitLamda, repertoiresortie, mode_medecines) VALUES ('O', 'O', '" + sortie + "', 'AtuComp')");
            bd.ExecuteNonQuery("INSERT INTO batch (faire, traitLamda, repertoiresortie, mode_medecines) VALUES ('N', 'N', '" + sortie + "2', 'MedComp')");
            // Batch 1's files marked 'O' fill ztPathRss and ztPathAno according to their type; the
            // one marked 'N' must leave ztMedComp empty.
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'O', '" + rss + "', 'Rss')");
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'O', '" + ano + "', '2_patho')");
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'N', 'med.txt', 'MedComp')");

            // The box is ticked only around the click, which selects the automatic run; it is
            // unticked once PerformClick returns.
            Champ<CheckBox>(f, "cbTraitementAuto").Checked = true;
            Champ<Button>(f, "btLant").PerformClick();
            Champ<CheckBox>(f, "cbTraitementAuto").Checked = false;

            Assert.AreEqual(rss, Champ<TextBox>(f, "ztPathRss").Text);
            Assert.AreEqual(ano, Champ<TextBox>(f, "ztPathAno").Text);
            Assert.AreEqual("", Champ<TextBox>(f, "ztMedComp").Text);
            // The batch's AtuComp mode shows as the separate MED/ATU choice.
            Assert.IsTrue(Champ<RadioButton>(f, "rbMEDATUSepares").Checked);
            Assert.IsTrue(Champ<CheckBox>(f, "cbTraitLamda").Checked);
            Assert.IsTrue(Directory.Exists(sortie));
            Assert.IsFalse(Directory.Exists(sortie + "2"));
            f.Close();
            // Read after Close; the log has two lines, and the second starts with batch number 1.
            string[] journal = File.ReadAllLines(Rep.Genrsa + "genrsa.log");
            Assert.AreEqual(2, journal.Length);
            StringAssert.StartsWith("1 [traité a => ", journal[1]);
            // The last dialog closed by the timer reports how many files were edited.
            StringAssert.Contains("1 fichiers sont édités", messages.Last());
        }

        // The period and the MED/ATU mode are saved on closing; the mode is read back by the next start.
        [Test]
        public void ModeMedAtuEtPeriode_EnregistresEtRelusAuDemarrageSuivant()
        {
            frTraitement f = Ouvrir();
            Champ<RadioButton>(f, "rbMEDATUSepares").Checked = true;
            ComboBox periodes = Champ<ComboBox>(f, "comboPeriode");
            periodes.SelectedIndex = 2;
            string periode = (string)periodes.SelectedItem;
            f.Close();
            // Separate MED/ATU is saved as t_ModePMSI=2, and MED alone, further down, as 0.
            StringAssert.Contains("t_ModePMSI=2", Ini());
            StringAssert.Contains("periodeTraitement=" + periode, Ini());

            // The second start restores the mode: the ATU field is visible only in the separate
            // mode, and switching to MED hides it at once.
            f = Ouvrir();
            Assert.IsTrue(Champ<RadioButton>(f, "rbMEDATUSepares").Checked);
            Assert.IsTrue(Champ<TextBox>(f, "ztAtuComp").Visible);
            Champ<RadioButton>(f, "rbMED").Checked = true;
            Assert.IsFalse(Champ<TextBox>(f, "ztAtuComp").Visible);
            f.Close();
            StringAssert.Contains("t_ModePMSI=0", Ini());
            CollectionAssert.IsEmpty(messages);
        }

        // Choosing a period shows the latest Lamda archive of the establishment, year and period.
        [Test]
        public void ChoixDeLaPeriode_AfficheLaDerniereArchiveLamda()
        {
            frTraitement f = Ouvrir();
            f.Close();
            // The first open and close creates genrsa.ini; a FORMAT key is then inserted after the
            // [Generale] header so that the next start uses it, and the archive names begin with
            // the same number.
            File.WriteAllText(Path.Combine(dir, "GENRSA", "genrsa.ini"), Ini().Replace("[Generale]", "[Generale]\r\nFORMAT=123456789"));
            string lamda = Path.Combine(dir, "GENRSA", "Svg", "lamda");
            Directory.CreateDirectory(lamda);
            // The zip files are empty because only their names matter; two match the first period
            // and one matches the second.
            foreach (string nom in new[] { "123456789.2024.1.14122026103000", "123456789.2024.1.13122026093000", "123456789.2024.2.15122026113000" })
                File.WriteAllText(Path.Combine(lamda, nom + ".zip"), "");

            f = Ouvrir();
            // For the first period the label must contain 10:30; the fourth period has no archive
            // and shows vide.
            Champ<ComboBox>(f, "comboPeriode").SelectedIndex = 0;
            string archive = Champ<Label>(f, "lblArchiveLamda").Text;
            StringAssert.Contains("10:30", archive);
            Champ<ComboBox>(f, "comboPeriode").SelectedIndex = 3;
            Assert.AreEqual("vide", Champ<Label>(f, "lblArchiveLamda").Text);
            f.Close();
        }

        // Partial radiations ticked, then unticked, from their menu item.
        [Test]
        public void RadiationsPartielles_CocheesPuisDecocheesParLeMenu()
        {
            frTraitement f = Ouvrir();
            MenuItem menu = Champ<MenuItem>(f, "mnuAfficherRadPart");
            // Each click toggles the check mark; ticking also sets the label text.
            menu.PerformClick();
            Assert.IsTrue(menu.Checked);
            Assert.AreEqual("Radiations partielles sélectionnées", Champ<Label>(f, "lbRadiationsPartielles").Text);
            menu.PerformClick();
            Assert.IsFalse(menu.Checked);
            f.Close();
            CollectionAssert.IsEmpty(messages);
        }

        // The DEFIS mode, shown when the setting allows it, switched from Paramètres > Mode DEFIS.
        [Test]
        public void ModeDefis_GriseLesFichiersEtPasseEnImportDArchive()
        {
            frTraitement f = Ouvrir();
            // Hidden by default; the setting t_ParametresCodageDefis=1 is then inserted into the
            // ini and the window reopened.
            Assert.IsFalse(Champ<MenuItem>(f, "mnParamDefis").Visible);
            f.Close();
            File.WriteAllText(Path.Combine(dir, "GENRSA", "genrsa.ini"), Ini().Replace("[Generale]", "[Generale]\r\nt_ParametresCodageDefis=1"));

            f = Ouvrir();
            // OGstTt holds the import mode, which is checked alongside the controls.
            Configuration.GestionInterface gestion = Champ<Configuration.GestionInterface>(f, "OGstTt");
            Assert.IsTrue(Champ<MenuItem>(f, "mnParamDefis").Visible);
            // With the setting on, the window starts in DEFIS mode: optional files greyed out and
            // import from archive.
            Assert.IsFalse(Champ<GroupBox>(f, "gbFicComp").Enabled);
            Assert.IsTrue(gestion.ImportArchive);

            // The first click leaves DEFIS mode: the files are enabled, the label names RSS 2.2,
            // and import is from files.
            Champ<MenuItem>(f, "mnParamDefis").PerformClick();
            Assert.IsTrue(Champ<GroupBox>(f, "gbFicComp").Enabled);
            Assert.AreEqual("Chemin de destination des fichiers RSS 2.2", Champ<Label>(f, "lbPathRss").Text);
            Assert.IsTrue(gestion.ImportFichiers && !gestion.ImportArchive);

            // The second click returns to DEFIS mode: the menu is checked, the ANO field disabled,
            // the label mentions compiled files, and import is from archive again.
            Champ<MenuItem>(f, "mnParamDefis").PerformClick();
            Assert.IsTrue(Champ<MenuItem>(f, "mnParamDefis").Checked);
            Assert.IsFalse(Champ<TextBox>(f, "ztPathAno").Enabled);
            StringAssert.Contains("compilés", Champ<Label>(f, "lbPathRss").Text);
            Assert.IsTrue(gestion.ImportArchive);
            f.Close();
            // The setting is still in the ini after closing.
            StringAssert.Contains("t_ParametresCodageDefis=1", Ini());
            CollectionAssert.IsEmpty(messages);
        }
    }
}
