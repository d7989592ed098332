using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.GENRSA;
using Quatevia.Pmsi.Genrsa;
using static Quatevia.Tests.Reflexion;

namespace Quatevia.Tests
{
    /// <summary>
    /// The program started through its Main on a fresh profile, then again on the state the first
    /// start left. The start folder is the test's output, where the build copies the program's folders.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class WindowTests : ProfilFenetre
    {
        public WindowTests() : base("quatevia-fenetre-") { }

        /// <summary>What a start showed: title, years, periods, selected period, and the other windows opened.</summary>
        private class Demarrage
        {
            public string Titre, Periode;
            public List<string> Annees = new List<string>(), Periodes = new List<string>(), AutresFenetres = new List<string>();
        }

        /// <summary>
        /// Runs Main; once the main window is loaded its state is read and it is closed. The
        /// transmission options, opened by the first start, are validated then closed; any other
        /// window (an error message) is noted and closed.
        /// </summary>
        private Demarrage Demarrer()
        {
            Demarrage vu = new Demarrage();
            LancerMain(200, vu.AutresFenetres, f =>
            {
                // Loaded: the window shows and no dialog of its Load is open any more.
                if (f.Visible && vu.Titre == null && Application.OpenForms.Count == 1)
                {
                    vu.Titre = f.Text;
                    ComboBox annees = (ComboBox)Champ(f, "comboAnnee"), periodes = (ComboBox)Champ(f, "comboPeriode");
                    vu.Annees.AddRange(annees.Items.Cast<object>().Select(o => o.ToString()));
                    vu.Periodes.AddRange(periodes.Items.Cast<object>().Select(o => o.ToString()));
                    vu.Periode = (string)periodes.SelectedItem;
                    f.Close();
                }
            });
            return vu;
        }

        [Test]
        public void PremierPuisSecondDemarrage()
        {
            string ini = Path.Combine(dir, "GENRSA", "genrsa.ini");
            string optionsTransmission = Path.Combine(dir, "ePOP3", "ePOP3Client.xml");

            Demarrage premier = Demarrer();

            CollectionAssert.IsEmpty(premier.AutresFenetres);
            Assert.AreEqual("Genrsa" + "4866" + "2024", premier.Titre);
            CollectionAssert.AreEqual(new[] { "2024" }, premier.Annees);
            Assert.AreEqual(13, premier.Periodes.Count);
            Assert.AreEqual("du Janvier 29 au Février 2ème trimestre", premier.Periodes[1]);
            Assert.AreEqual("année Complète", premier.Periode);
            // The first start made the working folders and the database, saved the transmission
            // options, and recorded the medical units as initialised and the period on closing.
            Assert.IsTrue(Directory.Exists(Path.Combine(dir, "GENRSA", "Svg")));
            Assert.IsTrue(File.Exists(Fic.bddGenrsa));
            Assert.IsTrue(File.Exists(optionsTransmission));
            StringAssert.Contains("periodeTraitement=année Complète", File.ReadAllText(ini));

            DateTime bdAvant = File.GetLastWriteTimeUtc(Fic.bddGenrsa);
            Demarrage second = Demarrer();

            // The options are not asked for again and the units are not initialised again.
            CollectionAssert.IsEmpty(second.AutresFenetres);
            Assert.AreEqual(premier.Titre, second.Titre);
            CollectionAssert.AreEqual(premier.Periodes, second.Periodes);
            Assert.AreEqual(bdAvant, File.GetLastWriteTimeUtc(Fic.bddGenrsa));
        }
    }
}
