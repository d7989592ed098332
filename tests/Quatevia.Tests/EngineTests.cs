/*
 * Drives the stay-processing engine on small files written into a temporary folder. Helpers build
 * fixed-width RUM and trace lines, and the tests feed them to the grouping, trace analysis,
 * FICHCOMP and non-valued-stay steps, then compare the files those steps write line by line. Setup
 * points the static Rep folders at the temp folder, and teardown puts the saved ones back.
 * Non-public entry points are reached by reflection. The duplicate flag on EtapTrait is static, so
 * the tests that touch it reset or assert it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.Pmsi.Genrsa;
using static Quatevia.Tests.Reflexion;

namespace Quatevia.Tests
{
    /// <summary>The processing engine: grouping pipeline, trace analysis, FICHCOMP integration, stays not valued.</summary>
    [TestFixture]
    public class EngineTests : DossierTemporaire
    {
        public EngineTests() : base("qeng_") { }

        /// <summary>
        /// One nine-digit FINESS is used in the built RUMs, the MED lines and the expected output
        /// names, so the steps match every file to the same establishment.
        /// </summary>
        const string Finess = "123456789";
        /// <summary>
        /// Holds the Rep paths found at setup so teardown can restore these process-wide statics
        /// for later fixtures.
        /// </summary>
        string[] rep;

        [SetUp]
        public void Campagne()
        {
            // Saved before any assignment below; reading them afterwards would save the temp paths
            // instead.
            rep = new[] { Rep.Demarrage, Rep.Genrsa, Rep.Bd, Rep.Ref };
            Directory.CreateDirectory(Path.Combine(dir, "Bd"));
            // Gives Bd\genrsa.accdb an existing, empty file before Rep.Bd is pointed at that
            // folder.
            File.WriteAllText(Path.Combine(dir, "Bd", "genrsa.accdb"), "");
            // Formats ship with the program under the start folder; the campaign lives in the temp folder.
            Rep.Demarrage = TestContext.CurrentContext.TestDirectory;
            Rep.Genrsa = dir + "\\";
            Rep.Bd = dir + "\\Bd";
            Rep.Ref = dir;
        }

        [TearDown]
        public void Nettoyer()
        {
            Rep.Demarrage = rep[0]; Rep.Genrsa = rep[1]; Rep.Bd = rep[2]; Rep.Ref = rep[3];
        }

        /// <summary>One RUM of the RSS file (0-based: FINESS 15, RSS 27, admission 47, birth 77, sex 85, unit 86, entry 92, exit 102, postal code 112).</summary>
        static string Rum(string rss, string adm, string entree, string sortie, string um = "0101")
        {
            // The pieces add up to the summary's offsets: 2+6 spaces and ' 022000' (7) put FINESS
            // at 15, '018' ends at 27, RSS and admission take 20 each to 67, a 10-wide field to
            // 77, birth 8 to 85, sex 1, unit 4 to 90, two spaces to 92, then entry 8, '81', exit
            // 8, '88' up to 112 and five postal digits, 117 characters in all.
            return "  " + "      " + " 022000" + Finess + "018" + rss.PadRight(20) + adm.PadRight(20) + "1".PadRight(10)
                + "01011980" + "1" + um + "  " + entree + "81" + sortie + "88" + "75001";
        }

        /// <summary>A line of the trace file after its order number: RSS 20, birth date 10, admission 20, sex 2, age 2, days 4, postal code 6.</summary>
        static string Trace(string rss, string adm)
        {
            // The fields sum to 64 characters; callers prefix the order number, except the
            // analysis test, which passes bare lines.
            return rss.PadRight(20) + "01/01/1980" + adm.PadRight(20) + "1 " + "44" + "0000" + "75001 ";
        }

        string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(dir, nom);
            // Written with the system ANSI code page and a line break after each line.
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        [Test]
        public void TraitFicComp_IntegreLeFichierMedAuxRsaDeSesSejours()
        {
            string rss = Ecrire("in.rss", Rum("RSS1", "ADM1", "02032024", "05032024"), Rum("RSS2", "ADM2", "03032024", "04032024"));
            string tra = Ecrire("in.tra", "1" + Trace("RSS1", "ADM1"), "2" + Trace("RSS2", "ADM2"));
            string um = Ecrire("um.txt", "0101");
            // Only code 1234567 is listed, so a MED line is kept only when its code is listed and
            // its admission number is in the trace.
            Ecrire("MON.ref", "1234567;ONEREUX");
            // Three cases: ADM2 with the listed code, ADM9 unknown to the trace, and ADM1 with an
            // unlisted code.
            string med = Ecrire("med.txt",
                Finess + "06" + "ADM2".PadRight(20) + "03032024" + "1234567" + "1".PadLeft(10) + "100".PadLeft(10),
                Finess + "06" + "ADM9".PadRight(20) + "03032024" + "1234567" + "1".PadLeft(10) + "100".PadLeft(10),
                Finess + "06" + "ADM1".PadRight(20) + "03032024" + "7654321" + "1".PadLeft(10) + "100".PadLeft(10));
            var config = new Configuration.Config();

            Type traitFicComp = typeof(Quatevia.GENRSA.CtrlValSejour).Assembly.GetType("Quatevia.GENRSA.TraitFicComp");
            // The static Configuration is set first so that config.DirWks, read below, is the
            // workspace Lancer writes into.
            traitFicComp.GetProperty("Configuration").SetValue(null, config);
            traitFicComp.GetMethod("Lancer").Invoke(null, new object[] { tra, um, med, "", "", "", "", "", "", Finess + ".2024.03", rss, "", 0 });

            string wks = config.DirWks;
            // The matched line is copied whole behind a 10-wide, right-aligned '2', the trace
            // order number of ADM2's stay.
            CollectionAssert.AreEqual(new[] { "         2" + File.ReadAllLines(med)[0] }, File.ReadAllLines(Path.Combine(wks, "MED.TXT")));
            // ADM9 has no stay, so its line lands unchanged in ORP.TXT.
            CollectionAssert.AreEqual(new[] { File.ReadAllLines(med)[1] }, File.ReadAllLines(Path.Combine(wks, "ORP.TXT")));
            StringAssert.Contains("7654321", File.ReadAllText(Path.Combine(wks, "MED.REJ")));
            // The single unit 0101 is written after FINESS, year and month, all separated by
            // semicolons.
            CollectionAssert.AreEqual(new[] { Finess + ";2024;03;0101" }, File.ReadAllLines(Path.Combine(wks, "UmDef.txt")));
        }

        [Test]
        public void TraitFicComp_RefuseUnFichierDUnAutreEtablissement()
        {
            string rss = Ecrire("in.rss", Rum("RSS1", "ADM1", "02032024", "05032024"));
            string tra = Ecrire("in.tra", "1" + Trace("RSS1", "ADM1"));
            // This DMI line starts with FINESS 999999999, not the 123456789 carried by the name
            // argument.
            string dmi = Ecrire("dmi.txt", "999999999" + "03" + "ADM1".PadRight(20) + "03032024" + "ABC".PadRight(13) + "1".PadLeft(10) + "100".PadLeft(10));
            Type traitFicComp = typeof(Quatevia.GENRSA.CtrlValSejour).Assembly.GetType("Quatevia.GENRSA.TraitFicComp");
            traitFicComp.GetProperty("Configuration").SetValue(null, new Configuration.Config());

            // The DMI path is the fifth argument. Reflection wraps the exception from Lancer in
            // TargetInvocationException, so its InnerException is checked.
            var e = Assert.Throws<TargetInvocationException>(() => traitFicComp.GetMethod("Lancer").Invoke(null,
                new object[] { tra, "", "", "", dmi, "", "", "", "", Finess + ".2024.03", rss, "", 0 }));
            Assert.AreEqual(Quatevia.GENRSA.Ressource.AnomalieDMI, e.InnerException.Message);
        }

        [Test]
        public void FichierTra_Analyse_RefuseLesNumerosRssEnDoublon()
        {
            // RSS2 is the first and third line.
            string tra = Ecrire("sejours.tra", Trace("RSS2", "ADM2"), Trace("RSS1", "ADM1"), Trace("RSS2", "ADM2"));
            string log = Path.Combine(dir, "trace.log"), detail = Path.Combine(dir, "doublons.csv");
            // The flag is static and may be left true by another test, so it is cleared before
            // being checked.
            ETAPESTT.EtapTrait.bDoublonsNoRSS = false;

            var e = Assert.Throws<Exception>(() => Quatevia.Pmsi.Genrsa.Metier.FichierTra.Analyse(tra, log, detail, "in.rss"));

            StringAssert.StartsWith("Traitement arreté suite à la présence de doublons.", e.Message);
            Assert.IsTrue(ETAPESTT.EtapTrait.bDoublonsNoRSS);
            // A header and one row for RSS2; text fields are quoted and padded as in the trace,
            // while dates and numbers are bare.
            CollectionAssert.AreEqual(new[] { "\"INT.NUM\";\"NDATE\";\"Autre DATE\";\"Sexe\";\"AGE\";\"Age jours\";\"CPOS\"",
                "\"RSS2                \";01/01/1980;\"ADM2                \";1 ;44;0000;\"75001 \"" }, File.ReadAllLines(detail));
            StringAssert.Contains("Nombre d'individus valides = 1", File.ReadAllText(log));
        }

        /// <summary>Runs the action, closing (and keeping the captions of) the message boxes it shows.</summary>
        static System.Collections.Generic.List<string> SansMessages(Action action)
        {
            var titres = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on this thread only while a message loop pumps, as under
            // a modal window opened by the action. Each tick closes the open windows so the action
            // can return, and disposing the timer stops it.
            using (var minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (o, e) =>
                {
                    // Close removes the form from Application.OpenForms, so a copy is enumerated
                    // rather than the live collection.
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        titres.Add(f.Text);
                        f.Close();
                    }
                };
                minuterie.Start();
                action();
            }
            return titres;
        }

        [Test]
        public void TraitementSejours_GroupeLesRssPuisArreteSurLesDoublons()
        {
            string wks = Path.Combine(dir, "wks"), nom = Finess + ".2024.03";
            Directory.CreateDirectory(wks);
            // RSS1 is written twice to create the duplicate, and a ten-character line is too short
            // to read as a RUM.
            string rss = Ecrire("in.rss", Rum("RSS1", "ADM1", "02032024", "05032024"), Rum("RSS2", "ADM2", "03032024", "04032024"),
                Rum("RSS1", "ADM1", "02032024", "05032024"), "trop court");
            // Links ADM1 to an anonymous number after 23 blanks; the rest is blank padding up to
            // 178 characters.
            string ano = Ecrire("anohosp.txt", "".PadRight(23) + "ANO00000000000001" + "ADM1".PadRight(20) + "".PadRight(98) + "".PadRight(20));
            string med = Ecrire("med.txt", Finess + "06" + "ADM2".PadRight(20) + "03032024" + "1234567" + "1".PadLeft(10) + "100".PadLeft(10));
            string log = Path.Combine(wks, nom + ".err"), tra = Path.Combine(wks, nom + ".tra"), doublons = Path.Combine(wks, "doublons.csv");
            // Every work folder points at wks, and the config file gives the log path, the
            // duplicates file and the FINESS root.
            var config = new Configuration.Config
            {
                RepTravail = wks + "\\", REP_GENRSA = wks, RepTT = wks, RacineFicTt = Path.Combine(wks, "racine"),
                FichierIni = Path.Combine(dir, "genrsa.ini"), FichierConfig = Ecrire("config.ini", "[GENERAL]", "LOG=" + log,
                    "DOUBLENORSS=" + doublons, "[FINESS]", "Root=", "Root2=", "Root1=" + nom)
            };
            config.Repertoires["ERRCOPY"] = Path.Combine(dir, "ano.err");
            config.Repertoires["REPINVENT"] = Path.Combine(dir, "ano.log");
            Quatevia.GENRSA.Suivi.ProgressBarMainForm = new ProgressBar();
            Quatevia.GENRSA.Suivi.MsgLabel = new Label();
            Moteur.Finess = Finess;
            Quatevia.GENRSA.Suivi.Init();
            var etape = new ETAPESTT.EtapTrait { config = config, OTraitCur = new ETAPESTT.TraitUM() };

            Exception erreur = null;
            // Runs inside SansMessages so the window shown on the duplicate stop gets closed;
            // erreur is captured from the lambda. The MED file fills all nine arguments after the
            // ANO file.
            var messages = SansMessages(() => erreur = Assert.Throws<commun.OException>(() => etape.TraitementSejours("", Finess, "2024", "03",
                rss, ano, med, med, med, med, med, med, med, med, med, 0, false)));

            StringAssert.Contains("Traitement arreté suite à la présence de doublons.", erreur.Message);
            CollectionAssert.AreEqual(new[] { "Erreur" }, messages);
            Assert.IsTrue(ETAPESTT.EtapTrait.bDoublonsNoRSS);
            // genrsa: one RSA and one trace line a stay, the line too short rejected in its log.
            Assert.AreEqual(3, File.ReadAllLines(config.RacineFicTt + ".rsa").Length);
            StringAssert.Contains("1 Ordre\tDate\tHeure\tCode\tDetail", File.ReadAllText(log));
            StringAssert.Contains("Nombre d'individus valides = 1", File.ReadAllText(log));
            // The trace file, sorted by RSS number, keeps each stay once; the duplicate is detailed apart.
            CollectionAssert.AreEqual(new[] { "RSS1", "RSS2" }, Array.ConvertAll(File.ReadAllLines(Path.Combine(wks, "TraTrie.fic")), l => l.Substring(0, 20).Trim()));
            // A header plus the duplicated RSS1.
            Assert.AreEqual(2, File.ReadAllLines(doublons).Length);
            // The follow-up file, named from FINESS and Fichier.GenrsaSuivi, records the
            // trace-analysis step.
            StringAssert.Contains("Etape1:Analyse Ficher Tra", File.ReadAllText(dir + "\\" + Finess + Quatevia.GENRSA.Fichier.GenrsaSuivi));
        }

        // The hosp-pmsi file is normalised to lines of 40 characters, a short second half padded on the left.
        [Test]
        public void NormaliseHospPmsi_CompleteLesLignesDe21A40Caracteres()
        {
            string hosp = Ecrire("hosp.txt", "ADM1".PadRight(20) + "ANO1".PadRight(20), "ADM2".PadRight(20) + "ANO2", "trop court");
            string norm = Path.Combine(dir, "hosp_pmsi.txt");
            Appeler(new ETAPESTT.EtapTrait { config = new Configuration.Config() }, "NormaliseHospPmsi", hosp, norm, Path.Combine(dir, "err.log"), Path.Combine(dir, "log.log"));

            // ANO2 is padded on the left to 20 characters, giving 40; 'trop court' leaves no line
            // in the output.
            CollectionAssert.AreEqual(new[] { "ADM1".PadRight(20) + "ANO1".PadRight(20), "ADM2".PadRight(20) + "ANO2".PadLeft(20) }, File.ReadAllLines(norm));
        }

        [Test]
        public void CtrlValSejour_ListeLesSejoursNonValorises()
        {
            // Each RSA line holds FINESS, a 13-character RSA number, a 6-character GHM and a
            // 3-character return code: 000 on the first, 040 on the second.
            string rsa = Ecrire("sejours.rsa", Finess + "RSA0000000001" + "01C031" + "000", Finess + "RSA0000000002" + "90Z00Z" + "040");
            string tra = Ecrire("sejours.tra", "1" + Trace("RSS1", "ADM1"), "2" + Trace("RSS2", "ADM2"));

            var ctrl = new Quatevia.GENRSA.CtrlValSejour();
            // The RSA file is loaded first, then the trace is run, and Close comes before the
            // outputs are read.
            ctrl.DefinitionClassObjets(rsa);
            ctrl.Execute(tra);
            ctrl.Close();

            string log = new Configuration.Config().DirLog;
            CollectionAssert.AreEqual(new[] { "\"RSA\";\"NORSS\";\"GHM\";\"RETOUR\"", "2;\"RSS2\";\"90Z00Z\";\"040\"" },
                File.ReadAllLines(Path.Combine(log, "sejours.nonval.csv")));
            CollectionAssert.AreEqual(new[] { "GHM;RETOUR;NOMBRE", "90Z00Z;040;1" }, File.ReadAllLines(Path.Combine(log, "sejours.nonval.txt")));
        }
    }
}
