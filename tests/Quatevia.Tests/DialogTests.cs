/*
 * Opens the program's dialogs in-process, fills controls found by name and clicks buttons, then
 * checks what the dialogs wrote to disk, to the database or to static state. A separate test sends
 * a basket to a local collection server started with python3. A Windows Forms timer started in
 * SetUp closes every message box within about 100 ms and records its text, so refusals can be
 * checked without blocking. Static paths a test changes are restored either in a finally block or
 * by actions queued in restaurer, which TearDown runs. XDG_CONFIG_HOME points into the test folder
 * for the same span.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.ePOP3;
using static Quatevia.Tests.Reflexion;

namespace Quatevia.Tests
{
    /// <summary>Jobs of the dialogs the main window opens, and the transmission client.</summary>
    [TestFixture]
    public class DialogTests : DossierTemporaire
    {
        public DialogTests() : base("qdlg_") { }

        string xdgAvant;
        /// <summary>
        /// Polls the open forms every 100 ms; a Windows Forms timer ticks on the UI thread,
        /// including inside a message box's modal loop.
        /// </summary>
        Timer fermeMessages;
        /// <summary>Texts of the message boxes shown during the test (each one closed at once with its default answer).</summary>
        List<string> messages;
        /// <summary>Restores the program's static state changed by a test.</summary>
        List<Action> restaurer = new List<Action>();

        [SetUp]
        public void FermerLesMessages()
        {
            // Saved for TearDown; the client configuration tests expect its file path to fall
            // under dir/config, where no file exists at the start.
            xdgAvant = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
            messages = new List<string>();
            fermeMessages = new Timer { Interval = 100 };
            fermeMessages.Tick += (s, e) =>
            {
                // OpenForms is copied before any form is closed, because closing a form removes it
                // from the collection being walked.
                foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Only message boxes, matched by type name, are closed, so the dialogs
                        // under test stay open.
                        messages.Add(Texte(f));
                        f.Close();
                    }
            };
            fermeMessages.Start();
        }

        [TearDown]
        public void Restaurer()
        {
            // Disposing the timer stops it before the next test's timer starts.
            fermeMessages.Dispose();
            // Runs the queued restore actions, then clears them so they cannot run twice.
            foreach (Action a in restaurer) a();
            restaurer.Clear();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgAvant);
        }

        static Control Trouver(Control parent, string nom)
        {
            // Searches nested controls too; a name that matches nothing makes [0] throw
            // IndexOutOfRangeException.
            return parent.Controls.Find(nom, true)[0];
        }

        // The options dialog writes the transmission-client settings, read back by the client.
        [Test]
        public void Options_EnregistreLaConfigurationDuClient()
        {
            using (var f = new Quatevia.GENRSA.frmOptions())
            {
                f.Show();
                Assert.AreEqual("3358", Trouver(f, "tbPort").Text);
                Trouver(f, "tbServeur").Text = "127.0.0.1";
                Trouver(f, "tbPort").Text = "4000";
                Trouver(f, "tbEpmsiUtilisateur").Text = "finess75";
                ((Button)Trouver(f, "btnValider")).PerformClick();
            }
            // No message box means the form accepted the input.
            CollectionAssert.IsEmpty(messages);
            var c = new EPOPClientConfiguration();
            // The client reads back what the form saved: the port as the integer 4000 and the
            // ePMSI user.
            Assert.IsTrue(File.Exists(c.ConfigFilePath));
            c.Load();
            Assert.AreEqual(4000, c.EpopServerPort);
            Assert.AreEqual("finess75", c.EpmsiUser);
        }

        // Error path: a port that is not a number is refused and nothing is written.
        [Test]
        public void Options_PortNonNumeriqueRefuse()
        {
            using (var f = new Quatevia.GENRSA.frmOptions())
            {
                f.Show();
                Trouver(f, "tbPort").Text = "30A";
                ((Button)Trouver(f, "btnValider")).PerformClick();
            }
            // The refusal message names the port, and the configuration file is never created.
            StringAssert.Contains("port", messages[0]);
            Assert.IsFalse(File.Exists(new EPOPClientConfiguration().ConfigFilePath));
        }

        // The detail grid shows the report lines ("MODE" columns as numbers) and exports the shown rows.
        [Test]
        public void DetailRadiations_AfficheEtExporteLeRapport()
        {
            string export = Path.Combine(dir, "export.txt");
            using (var f = new Quatevia.GENRSA.Fenetres.frmDetailRadiations())
            {
                // The first line is the header, then one report line per row, which gives two grid
                // rows.
                f.TableRadiations = new List<string> { "FINESS;NUMRSS;MODE_SORTIE", "750000001;12;8", "750000001;13;9" };
                f.Show();
                var grille = Champ<DataGridView>(f, "dataGridView1");
                CollectionAssert.IsEmpty(messages);
                Assert.AreEqual(2, grille.Rows.Count);
                // The third column, MODE_SORTIE, is typed int in the grid.
                Assert.AreEqual(typeof(int), grille.Columns[2].ValueType);
                // EcritExport is called by reflection with the target path and a tab separator;
                // the file holds the header and each shown row joined by tabs, read back here in
                // Encoding.Default.
                Appeler(f, "EcritExport", export, '\t');
            }
            CollectionAssert.AreEqual(new[] { "FINESS\tNUMRSS\tMODE_SORTIE", "750000001\t12\t8", "750000001\t13\t9" },
                File.ReadAllLines(export, Encoding.Default));
        }

        /// <summary>Ends the quit message that Application.Exit leaves for the next modal loop.</summary>
        static void ViderDemandeDeFin()
        {
            var f = new Form();
            var t = new Timer { Interval = 100 };
            // The timer stops itself before closing the form, so the close happens only once.
            t.Tick += (s, e) => { t.Stop(); f.Close(); };
            t.Start();
            // A modal loop that takes up the pending quit, so the next dialog shown is not closed
            // at once.
            f.ShowDialog();
            t.Dispose();
            f.Dispose();
        }

        // The working and backup folders saved for all users are read back by the dialog, and taken by the next start.
        [Test]
        public void ParametrageRepertoires_EnregistreEtRelitLesRepertoires()
        {
            string allUsersAvant = Quatevia.Pmsi.Genrsa.Fic.allUsers, userAvant = Quatevia.Pmsi.Genrsa.Fic.user;
            Quatevia.Pmsi.Genrsa.Fic.allUsers = Path.Combine(dir, "LOGSANOS.xml");
            Quatevia.Pmsi.Genrsa.Fic.user = Path.Combine(dir, "user.xml");
            // Every public static field of Rep except constants, with its current value, so the
            // restore action can put back whatever the dialog and the start-up code change.
            var reps = new List<FieldInfo>(typeof(Quatevia.Pmsi.Genrsa.Rep).GetFields(BindingFlags.Public | BindingFlags.Static)).FindAll(c => !c.IsLiteral);
            var valeurs = reps.ConvertAll(c => c.GetValue(null));
            string bd = Quatevia.Pmsi.Genrsa.Fic.bddGenrsa;
            // bddGenrsa is restored with the folders because InitialiseRepTravailSvg sets it.
            restaurer.Add(() => { for (int i = 0; i < reps.Count; i++) reps[i].SetValue(null, valeurs[i]); Quatevia.Pmsi.Genrsa.Fic.bddGenrsa = bd; });
            Directory.CreateDirectory(Path.Combine(dir, "travail"));
            Directory.CreateDirectory(Path.Combine(dir, "svg"));
            try
            {
                // With only the user's preferences, the folders read from them are saved back there.
                File.WriteAllText(Quatevia.Pmsi.Genrsa.Fic.user, "[Repertoires]\r\nTravail=" + Path.Combine(dir, "perso") + "\r\n");
                using (var owner = new Form())
                {
                    var f = new Quatevia.Pmsi.Genrsa.frParametrageRepertoires();
                    f.Show(owner);
                    ((Button)Trouver(f, "btValider")).PerformClick();
                    // The pending quit left after validation is taken up here, before the next
                    // dialog opens.
                    ViderDemandeDeFin();
                }
                // With the all-users box unchecked, validating writes nothing to the all-users
                // file.
                Assert.IsFalse(File.Exists(Quatevia.Pmsi.Genrsa.Fic.allUsers));
                // The user file is removed so the next dialog does not read the perso folder from
                // it.
                File.Delete(Quatevia.Pmsi.Genrsa.Fic.user);
                using (var owner = new Form())
                {
                    var f = new Quatevia.Pmsi.Genrsa.frParametrageRepertoires();
                    f.Show(owner);
                    ((CheckBox)Trouver(f, "cbParamAllUsers")).Checked = true;
                    Trouver(f, "tbRepTravail").Text = Path.Combine(dir, "travail");
                    Trouver(f, "tbRepSauvegarde").Text = Path.Combine(dir, "svg");
                    ((Button)Trouver(f, "btValider")).PerformClick();
                    ViderDemandeDeFin();
                }
                StringAssert.Contains("Sauvegarde réussie", messages[messages.Count - 1]);
                using (var owner = new Form())
                using (var f = new Quatevia.Pmsi.Genrsa.frParametrageRepertoires())
                {
                    f.Show(owner);
                    // A fresh dialog reads the two saved folders back.
                    Assert.AreEqual(Path.Combine(dir, "travail"), Trouver(f, "tbRepTravail").Text);
                    Assert.AreEqual(Path.Combine(dir, "svg"), Trouver(f, "tbRepSauvegarde").Text);
                }
                // The next start (Main) takes the saved folders.
                Quatevia.Pmsi.Genrsa.Rep.RecalculeRepertoire();
                // InitialiseRepTravailSvg returns true, takes the saved folders with a trailing
                // backslash, creates Wks under the working folder and points bddGenrsa at
                // Bd\15.L3B inside it.
                Assert.IsTrue(Quatevia.Pmsi.Genrsa.Moteur.InitialiseRepTravailSvg());
                Assert.AreEqual(Path.Combine(dir, "travail") + "\\", Quatevia.Pmsi.Genrsa.Rep.Genrsa);
                Assert.AreEqual(Path.Combine(dir, "svg") + "\\", Quatevia.Pmsi.Genrsa.Rep.Svg);
                Assert.IsTrue(Directory.Exists(Path.Combine(dir, "travail", "Wks")));
                Assert.AreEqual(Path.Combine(dir, "travail") + "\\Bd\\15.L3B", Quatevia.Pmsi.Genrsa.Fic.bddGenrsa);
            }
            finally
            {
                Quatevia.Pmsi.Genrsa.Fic.allUsers = allUsersAvant;
                Quatevia.Pmsi.Genrsa.Fic.user = userAvant;
            }
        }

        // The old version's backups are copied into the backup folder, keeping the files already there.
        [Test]
        public void RecopieSauvegarde_CopieSansEcraser()
        {
            string ancienne = Quatevia.Pmsi.Genrsa.Rep.SvgAncienneVersion, svg = Quatevia.Pmsi.Genrsa.Rep.Svg;
            Quatevia.Pmsi.Genrsa.Rep.SvgAncienneVersion = Path.Combine(dir, "ancienne");
            Quatevia.Pmsi.Genrsa.Rep.Svg = Path.Combine(dir, "svg");
            Directory.CreateDirectory(Quatevia.Pmsi.Genrsa.Rep.SvgAncienneVersion);
            Directory.CreateDirectory(Quatevia.Pmsi.Genrsa.Rep.Svg);
            File.WriteAllText(Path.Combine(dir, "ancienne", "a_Sortie.zip"), "ancien a");
            File.WriteAllText(Path.Combine(dir, "ancienne", "b_Sortie.zip"), "ancien b");
            File.WriteAllText(Path.Combine(dir, "svg", "b_Sortie.zip"), "nouveau b");
            // Cleared first, so the last assert shows that the dialog sets it.
            Quatevia.Pmsi.Genrsa.Moteur.RecupSauvegarde = false;
            try
            {
                using (var owner = new Form())
                {
                    var f = new Quatevia.GENRSA.frRecopieSauvegarde();
                    f.Show(owner);
                    ((Button)Trouver(f, "btValider")).PerformClick();
                }
                // a_Sortie.zip is copied across, while the b_Sortie.zip already in the backup
                // folder keeps its own content.
                Assert.AreEqual("ancien a", File.ReadAllText(Path.Combine(dir, "svg", "a_Sortie.zip")));
                Assert.AreEqual("nouveau b", File.ReadAllText(Path.Combine(dir, "svg", "b_Sortie.zip")));
                Assert.IsTrue(Quatevia.Pmsi.Genrsa.Moteur.RecupSauvegarde);
            }
            finally
            {
                Quatevia.Pmsi.Genrsa.Rep.SvgAncienneVersion = ancienne;
                Quatevia.Pmsi.Genrsa.Rep.Svg = svg;
            }
        }

        // The system information shows the working and backup folders and the administrator status.
        [Test]
        public void InfosSysteme_AfficheLesRepertoiresEtLesDroits()
        {
            using (var owner = new Form())
            using (var f = new Quatevia.Pmsi.Fenetres.InfosSysteme())
            {
                f.Show(owner);
                CollectionAssert.IsEmpty(messages);
                Assert.AreEqual(Quatevia.Pmsi.Genrsa.Rep.Genrsa, Champ<Label>(f, "lblRepTravail").Text);
                Assert.AreEqual(Quatevia.Pmsi.Genrsa.Rep.Svg, Champ<Label>(f, "lblRepSauvegarde").Text);
                // The label shows one of two fixed texts, depending on whether the process runs as
                // administrator.
                Assert.AreEqual(Utilite.Util.IsAnAdministrator() ? "57044" : "57054", Champ<Label>(f, "lblDroitAdmin").Text);
            }
        }

        // The About box, localised as the window's menu does it, shows the software's name and version.
        [Test]
        public void Apropos_AfficheLeLogicielEtSaVersion()
        {
            using (var owner = new Form())
            using (var f = new configuration.Apropos())
            {
                // Localised before Show; the product label then reads "Genrsa 2024".
                Quatevia.Pmsi.Utils.Localizer.Localize(f, null);
                f.Show(owner);
                Assert.AreEqual("Genrsa 2024", Champ<Label>(f, "lblProduct").Text);
                ((Button)Trouver(f, "btnOK")).PerformClick();
                // OK hides the box; disposal is left to the using block.
                Assert.IsFalse(f.Visible);
            }
            CollectionAssert.IsEmpty(messages);
        }

        // The manual, the partial radiations note and the upgrade guide that the Help menu opens ship in the start folder.
        [Test]
        public void Aide_DocumentsLivres()
        {
            string demarrage = Quatevia.Pmsi.Genrsa.Rep.Demarrage;
            // With the start folder at the test directory, a Config built afterwards finds the
            // shipped documents there.
            Quatevia.Pmsi.Genrsa.Rep.Demarrage = TestContext.CurrentContext.TestDirectory + "/";
            restaurer.Add(() => Quatevia.Pmsi.Genrsa.Rep.Demarrage = demarrage);
            var config = new Configuration.Config();
            Assert.IsTrue(File.Exists(Quatevia.Pmsi.Genrsa.Fic.ManuelUtilisateur(config)));
            Assert.IsTrue(File.Exists(Quatevia.Pmsi.Genrsa.Fic.FicRadiationPartielle(config)));
            Assert.IsTrue(File.Exists(Path.Combine(TestContext.CurrentContext.TestDirectory, "Quatevia", "Doc", Path.GetFileName(Quatevia.Pmsi.Genrsa.Fic.guideMiseANiveau))));
            // An empty start folder with only Fic/Sys/Genrsa gives a Config for which
            // ManuelUtilisateur throws an OException mentioning the documentation.
            Quatevia.Pmsi.Genrsa.Rep.Demarrage = dir + "/";
            Directory.CreateDirectory(Path.Combine(dir, "Fic", "Sys", "Genrsa"));
            config = new Configuration.Config();
            StringAssert.Contains("documentation", Assert.Throws<commun.OException>(() => Quatevia.Pmsi.Genrsa.Fic.ManuelUtilisateur(config)).Message);
        }

        /// <summary>An empty program database (the shipped schema) that ParamAutomatisation connects to.</summary>
        string BaseAutomatisation()
        {
            string bd = Path.Combine(dir, "auto.mdb");
            Quatevia.Pmsi.Genrsa.SchemaBd.CreerBase(bd, Path.Combine(TestContext.CurrentContext.TestDirectory, "Params", "Bd", "schema.sql"));
            string demarrage = Quatevia.Pmsi.Genrsa.Rep.Demarrage;
            // The start folder points at the test directory while the window runs.
            Quatevia.Pmsi.Genrsa.Rep.Demarrage = TestContext.CurrentContext.TestDirectory + "/";
            // connString is a private static field of ParamAutomatisation; it is set to a Jet
            // connection on the new file, and TearDown puts it back along with the start folder.
            FieldInfo cnx = typeof(Quatevia.GENRSA.Fenetres.ParamAutomatisation).GetField("connString", BindingFlags.NonPublic | BindingFlags.Static);
            object cnxAvant = cnx.GetValue(null);
            cnx.SetValue(null, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + bd);
            restaurer.Add(() => { cnx.SetValue(null, cnxAvant); Quatevia.Pmsi.Genrsa.Rep.Demarrage = demarrage; });
            return bd;
        }

        /// <summary>
        /// Fills in a new FINESS and its ePMSI folder, then clicks save; any refusal shows up in
        /// messages.
        /// </summary>
        static void EnregistrerFiness(Form f, string finess, string repEpmsi)
        {
            Trouver(f, "tbNouvFiness").Text = finess;
            Trouver(f, "tbRepFicEpmsi").Text = repEpmsi;
            ((Button)Trouver(f, "btEnrFin")).PerformClick();
        }

        // A FINESS's automation parameters and the files of its drop folder saved in the database, read back by the window.
        [Test]
        public void ParamAutomatisation_EnregistreLeFinessEtSesFichiers()
        {
            string bd = BaseAutomatisation(), depot = Path.Combine(dir, "depot");
            Directory.CreateDirectory(depot);
            // Two files named after the FINESS and one other file; only two file rows are stored
            // afterwards, so notes.doc is not imported.
            File.WriteAllText(Path.Combine(depot, "750000001.2024.3.RSS"), "");
            File.WriteAllText(Path.Combine(depot, "750000001.2024.3.RSF"), "");
            File.WriteAllText(Path.Combine(depot, "notes.doc"), "");
            using (var f = new Quatevia.GENRSA.Fenetres.ParamAutomatisation())
            {
                f.Show();
                ((CheckBox)Trouver(f, "cbInclureLamda")).Checked = true;
                ((RadioButton)Trouver(f, "rbMEDATUSepares")).Checked = true;
                EnregistrerFiness(f, "750000001", Path.Combine(dir, "epmsi"));
                // The new FINESS is the one selected, with its settings.
                Assert.AreEqual("750000001", ((ComboBox)Trouver(f, "cbFiness")).SelectedItem);
                ((ComboBox)Trouver(f, "cbFiness")).SelectedIndex = 0;
                Trouver(f, "tbRepDepotFichiers").Text = depot;
                ((Button)Trouver(f, "btImportFichiers")).PerformClick();
            }
            var acces = new QUATEVIA.API.PP.UTILS.BD.AccesBD("Data Source=" + bd);
            Assert.AreEqual(new object[] { "750000001", "O", "O", "MED_ATU", Path.Combine(dir, "epmsi") },
                acces.getDataTable("SELECT * FROM Parametrage_automatisation", "P").Rows[0].ItemArray);
            Assert.AreEqual(2, acces.getDataTable("SELECT * FROM Parametrage_automatisation_fichier", "F").Rows.Count);
            // A new window reads the saved row and the two file rows back into its controls and
            // grid.
            using (var f = new Quatevia.GENRSA.Fenetres.ParamAutomatisation())
            {
                f.Show();
                Assert.AreEqual("750000001", Trouver(f, "cbFiness").Text);
                Assert.AreEqual(Path.Combine(dir, "epmsi"), Trouver(f, "tbRepFicEpmsi").Text);
                Assert.IsTrue(((CheckBox)Trouver(f, "cbInclureLamda")).Checked);
                Assert.IsTrue(((RadioButton)Trouver(f, "rbMEDATUSepares")).Checked);
                Assert.AreEqual(2, ((DataGridView)Trouver(f, "dgAutomatisation")).Rows.Count);
            }
            CollectionAssert.IsEmpty(messages);
        }

        // Refusals: no export folder, or a new FINESS that is already registered, writes nothing.
        [Test]
        public void ParamAutomatisation_RefuseSansRepertoireEtFinessEnDouble()
        {
            string bd = BaseAutomatisation();
            using (var f = new Quatevia.GENRSA.Fenetres.ParamAutomatisation())
            {
                f.Show();
                // A click on the empty grid selects nothing.
                Appeler(f, "dgAutomatisation_Click", f, EventArgs.Empty);
                EnregistrerFiness(f, "750000001", "");
                // An empty ePMSI folder is refused with a message, and no row is written.
                StringAssert.Contains("Repertoire vide", messages[0]);
                EnregistrerFiness(f, "750000001", Path.Combine(dir, "a"));
                // A second save with the same FINESS is refused, so the stored folder stays the
                // one from the first save.
                EnregistrerFiness(f, "750000001", Path.Combine(dir, "b"));
                StringAssert.Contains("déjà été enregistré", messages[messages.Count - 1]);
            }
            var lignes = new QUATEVIA.API.PP.UTILS.BD.AccesBD("Data Source=" + bd).getDataTable("SELECT * FROM Parametrage_automatisation", "P").Rows;
            Assert.AreEqual(1, lignes.Count);
            Assert.AreEqual(Path.Combine(dir, "a"), lignes[0]["Repertoire_export_EPMSI"]);
        }

        /// <summary>Starts the collection-server stand-in on a free port of 127.0.0.1 (accepting only user/password).</summary>
        static Process DemarrerServeur(string depot, out int port)
        {
            string d = TestContext.CurrentContext.TestDirectory;
            while (!File.Exists(Path.Combine(d, "stubs/epop-server/epop_server.py"))) d = Path.GetDirectoryName(d);
            // --port 0 lets the server pick a free port; only user finess75 with password secret
            // is accepted, and received files go under depot.
            var p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(d, "stubs/epop-server/epop_server.py") + "\" --port 0 --user finess75 --password secret --dir \"" + depot + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine waits for the server's first output line; the port is its second
            // space-separated word.
            port = int.Parse(p.StandardOutput.ReadLine().Split(' ')[1]);
            return p;
        }

        // A basket sent through the transmission client arrives on the collection server; a refused login raises.
        [Test]
        public void Panier_TransmisAuServeurDeCollecte()
        {
            string depot = Path.Combine(dir, "serveur"), fichier = Path.Combine(dir, "750000001.2024.3.zip");
            File.WriteAllText(fichier, "contenu de l'export");
            int port;
            Process serveur = DemarrerServeur(depot, out port);
            try
            {
                // The client configuration uses its own file in the test folder and is aimed at
                // the local server's port.
                var config = new EPOPClientConfiguration { FileName = Path.Combine(dir, "client.xml"), EpopServerPort = port };
                config.EpopServerIP = "127.0.0.1";
                config.UserName = "finess75";
                config.Password = "secret";
                var panier = new Basket("");
                panier.AddFile(fichier);
                panier.Send(config);
                // The server stores each upload under a folder named after the login user.
                Assert.AreEqual("contenu de l'export", File.ReadAllText(Path.Combine(depot, "finess75", "750000001.2024.3.zip")));

                // Same basket with a wrong password: Send throws an Exception whose message
                // mentions the refusal.
                config.Password = "faux";
                var ex = Assert.Throws<Exception>(() => panier.Send(config));
                StringAssert.Contains("refus", ex.Message);
            }
            finally
            {
                // The server is killed and awaited even when an assert fails, so its process does
                // not outlive the test.
                serveur.Kill();
                serveur.WaitForExit();
            }
        }
    }
}
