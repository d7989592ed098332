using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>
    /// Jobs of the main window run through its controls and handlers: the automatic batch
    /// processing, the MED/ATU mode kept from one start to the next, the DEFIS mode switch.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class MainWindowTests
    {
        string profil, ancienConfig;
        object[] anciens;
        Timer fermeDialogues;
        /// <summary>Texts of the message boxes (and titles of the other windows) shown, each closed at once.</summary>
        List<string> messages;

        [SetUp]
        public void Preparer()
        {
            profil = Path.Combine(Path.GetTempPath(), "qfen_" + Path.GetRandomFileName());
            Directory.CreateDirectory(profil);
            ancienConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", profil);
            anciens = new object[] { Rep.Demarrage, Rep.BdAncienneVersion, Rep.SvgAncienneVersion, Rep.AppData, Fic.allUsers, Fic.user, Fic.bddGenrsa };
            string dossier = TestContext.CurrentContext.TestDirectory;
            Rep.Demarrage = dossier + "/";
            Rep.BdAncienneVersion = dossier + "/Params/Bd/";
            Rep.SvgAncienneVersion = dossier + "/Svg";
            Rep.AppData = profil;
            Fic.allUsers = Rep.Demarrage + "/LOGSANOS.xml";
            Fic.user = profil + "/LOGSANOS.xml";
            Fic.bddGenrsa = profil + "/GENRSA/Bd/15.L3B";
            messages = new List<string>();
            fermeDialogues = new Timer { Interval = 100 };
            fermeDialogues.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmOptions)
                        ((Button)Champ(f, "btnValider")).PerformClick();
                    else if (f.GetType().Name == "MessageBoxForm")
                        messages.Add((string)Champ(f, "msgbox_text"));
                    else if (!(f is frTraitement))
                        messages.Add(f.Text);
                    if (!(f is frTraitement))
                        f.Close();
                }
            };
            fermeDialogues.Start();
        }

        [TearDown]
        public void Nettoyer()
        {
            fermeDialogues.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ancienConfig);
            Rep.Demarrage = (string)anciens[0]; Rep.BdAncienneVersion = (string)anciens[1]; Rep.SvgAncienneVersion = (string)anciens[2];
            Rep.AppData = (string)anciens[3]; Fic.allUsers = (string)anciens[4]; Fic.user = (string)anciens[5]; Fic.bddGenrsa = (string)anciens[6];
            Directory.Delete(profil, true);
        }

        static object Champ(object objet, string nom)
        {
            return objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objet);
        }

        static T C<T>(frTraitement f, string nom)
        {
            return (T)Champ(f, nom);
        }

        /// <summary>Opens the main window as Main does (working folders of the profile, then the window).</summary>
        static frTraitement Ouvrir()
        {
            Rep.RepTravail = "Travail";
            Rep.RecalculeRepertoire();
            Moteur.InitialiseRepTravailSvg();
            frTraitement f = new frTraitement();
            f.Show();
            return f;
        }

        string Ini()
        {
            return File.ReadAllText(Path.Combine(profil, "GENRSA", "genrsa.ini"));
        }

        // J8: "Traitement automatique" ticked, then "2- Lancement": each batch to do fills the window's inputs and is logged.
        [Test]
        public void TraitementAutomatique_LotChargeDansLaFenetreEtJournalise()
        {
            frTraitement f = Ouvrir();
            string rss = Path.Combine(profil, "lot.rss"), ano = Path.Combine(profil, "ano.txt"), sortie = Path.Combine(profil, "sortie");
            var bd = new AccesBD("Data Source=" + Fic.bddGenrsa);
            bd.ExecuteNonQuery("INSERT INTO batch (faire, traitLamda, repertoiresortie, mode_medecines) VALUES ('O', 'O', '" + sortie + "', 'AtuComp')");
            bd.ExecuteNonQuery("INSERT INTO batch (faire, traitLamda, repertoiresortie, mode_medecines) VALUES ('N', 'N', '" + sortie + "2', 'MedComp')");
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'O', '" + rss + "', 'Rss')");
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'O', '" + ano + "', '2_patho')");
            bd.ExecuteNonQuery("INSERT INTO fichiers_traitement VALUES (1, 'N', 'med.txt', 'MedComp')");

            C<CheckBox>(f, "cbTraitementAuto").Checked = true;
            C<Button>(f, "btLant").PerformClick();
            C<CheckBox>(f, "cbTraitementAuto").Checked = false;

            Assert.AreEqual(rss, C<TextBox>(f, "ztPathRss").Text);
            Assert.AreEqual(ano, C<TextBox>(f, "ztPathAno").Text);
            Assert.AreEqual("", C<TextBox>(f, "ztMedComp").Text);
            Assert.IsTrue(C<RadioButton>(f, "rbMEDATUSepares").Checked);
            Assert.IsTrue(C<CheckBox>(f, "cbTraitLamda").Checked);
            Assert.IsTrue(Directory.Exists(sortie));
            Assert.IsFalse(Directory.Exists(sortie + "2"));
            f.Close();
            string[] journal = File.ReadAllLines(Rep.Genrsa + "genrsa.log");
            Assert.AreEqual(2, journal.Length);
            StringAssert.StartsWith("1 [traité a => ", journal[1]);
            StringAssert.Contains("1 fichiers sont édités", messages.Last());
        }

        // J2, J3: the period and the MED/ATU mode are saved on closing; the mode is read back by the next start.
        [Test]
        public void ModeMedAtuEtPeriode_EnregistresEtRelusAuDemarrageSuivant()
        {
            frTraitement f = Ouvrir();
            C<RadioButton>(f, "rbMEDATUSepares").Checked = true;
            ComboBox periodes = C<ComboBox>(f, "comboPeriode");
            periodes.SelectedIndex = 2;
            string periode = (string)periodes.SelectedItem;
            f.Close();
            StringAssert.Contains("t_ModePMSI=2", Ini());
            StringAssert.Contains("periodeTraitement=" + periode, Ini());

            f = Ouvrir();
            Assert.IsTrue(C<RadioButton>(f, "rbMEDATUSepares").Checked);
            Assert.IsTrue(C<TextBox>(f, "ztAtuComp").Visible);
            C<RadioButton>(f, "rbMED").Checked = true;
            Assert.IsFalse(C<TextBox>(f, "ztAtuComp").Visible);
            f.Close();
            StringAssert.Contains("t_ModePMSI=0", Ini());
            CollectionAssert.IsEmpty(messages);
        }

        // J11 (the archive label), J2: choosing a period shows the latest Lamda archive of the establishment, year and period.
        [Test]
        public void ChoixDeLaPeriode_AfficheLaDerniereArchiveLamda()
        {
            frTraitement f = Ouvrir();
            f.Close();
            File.WriteAllText(Path.Combine(profil, "GENRSA", "genrsa.ini"), Ini().Replace("[Generale]", "[Generale]\r\nFORMAT=123456789"));
            string lamda = Path.Combine(profil, "GENRSA", "Svg", "lamda");
            Directory.CreateDirectory(lamda);
            foreach (string nom in new[] { "123456789.2024.1.14122026103000", "123456789.2024.1.13122026093000", "123456789.2024.2.15122026113000" })
                File.WriteAllText(Path.Combine(lamda, nom + ".zip"), "");

            f = Ouvrir();
            C<ComboBox>(f, "comboPeriode").SelectedIndex = 0;
            string archive = C<Label>(f, "lblArchiveLamda").Text;
            StringAssert.Contains("10:30", archive);
            C<ComboBox>(f, "comboPeriode").SelectedIndex = 3;
            Assert.AreEqual("vide", C<Label>(f, "lblArchiveLamda").Text);
            f.Close();
        }

        // J17: the DEFIS mode, shown when the setting allows it, switched from Paramètres > Mode DEFIS.
        [Test]
        public void ModeDefis_GriseLesFichiersEtPasseEnImportDArchive()
        {
            frTraitement f = Ouvrir();
            Assert.IsFalse(C<MenuItem>(f, "mnParamDefis").Visible);
            f.Close();
            File.WriteAllText(Path.Combine(profil, "GENRSA", "genrsa.ini"), Ini().Replace("[Generale]", "[Generale]\r\nt_ParametresCodageDefis=1"));

            f = Ouvrir();
            Configuration.GestionInterface gestion = C<Configuration.GestionInterface>(f, "OGstTt");
            Assert.IsTrue(C<MenuItem>(f, "mnParamDefis").Visible);
            Assert.IsFalse(C<GroupBox>(f, "gbFicComp").Enabled);
            Assert.IsTrue(gestion.ImportArchive);

            C<MenuItem>(f, "mnParamDefis").PerformClick();
            Assert.IsTrue(C<GroupBox>(f, "gbFicComp").Enabled);
            Assert.AreEqual("Chemin de destination des fichiers RSS 2.2", C<Label>(f, "lbPathRss").Text);
            Assert.IsTrue(gestion.ImportFichiers && !gestion.ImportArchive);

            C<MenuItem>(f, "mnParamDefis").PerformClick();
            Assert.IsTrue(C<MenuItem>(f, "mnParamDefis").Checked);
            Assert.IsFalse(C<TextBox>(f, "ztPathAno").Enabled);
            StringAssert.Contains("compilés", C<Label>(f, "lbPathRss").Text);
            Assert.IsTrue(gestion.ImportArchive);
            f.Close();
            StringAssert.Contains("t_ParametresCodageDefis=1", Ini());
            CollectionAssert.IsEmpty(messages);
        }
    }
}
