using System;
using System.IO;
using System.Reflection;
using System.Text;
using NUnit.Framework;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>The processing engine: grouping pipeline, trace analysis, FICHCOMP integration, stays not valued.</summary>
    [TestFixture]
    public class EngineTests
    {
        const string Finess = "123456789";
        string dir;

        [SetUp]
        public void Campagne()
        {
            dir = Path.Combine(Path.GetTempPath(), "qeng_" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Bd"));
            File.WriteAllText(Path.Combine(dir, "Bd", "genrsa.accdb"), "");
            // Formats ship with the program under the start folder; the campaign lives in the temp folder.
            Rep.Demarrage = TestContext.CurrentContext.TestDirectory;
            Rep.Genrsa = dir;
            Rep.Bd = dir + "\\Bd";
            Rep.Ref = dir;
        }

        [TearDown]
        public void Nettoyer()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>One RUM of the RSS file (0-based: FINESS 15, RSS 27, admission 47, birth 77, sex 85, unit 86, entry 92, exit 102, postal code 112).</summary>
        static string Rum(string rss, string adm, string entree, string sortie, string um = "0101")
        {
            return "  " + "      " + " 022000" + Finess + "018" + rss.PadRight(20) + adm.PadRight(20) + "1".PadRight(10)
                + "01011980" + "1" + um + "  " + entree + "81" + sortie + "88" + "75001";
        }

        /// <summary>A line of the trace file after its order number: RSS 20, birth date 10, admission 20, sex 2, age 2, days 4, postal code 6.</summary>
        static string Trace(string rss, string adm)
        {
            return rss.PadRight(20) + "01/01/1980" + adm.PadRight(20) + "1 " + "44" + "0000" + "75001 ";
        }

        string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(dir, nom);
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        [Test]
        public void TraitFicComp_IntegreLeFichierMedAuxRsaDeSesSejours()
        {
            string rss = Ecrire("in.rss", Rum("RSS1", "ADM1", "02032024", "05032024"), Rum("RSS2", "ADM2", "03032024", "04032024"));
            string tra = Ecrire("in.tra", "1" + Trace("RSS1", "ADM1"), "2" + Trace("RSS2", "ADM2"));
            string um = Ecrire("um.txt", "0101");
            Ecrire("MON.ref", "1234567;ONEREUX");
            string med = Ecrire("med.txt",
                Finess + "06" + "ADM2".PadRight(20) + "03032024" + "1234567" + "1".PadLeft(10) + "100".PadLeft(10),
                Finess + "06" + "ADM9".PadRight(20) + "03032024" + "1234567" + "1".PadLeft(10) + "100".PadLeft(10),
                Finess + "06" + "ADM1".PadRight(20) + "03032024" + "7654321" + "1".PadLeft(10) + "100".PadLeft(10));
            var config = new Configuration.Config();

            Type traitFicComp = typeof(Quatevia.GENRSA.CtrlValSejour).Assembly.GetType("Quatevia.GENRSA.TraitFicComp");
            traitFicComp.GetProperty("Configuration").SetValue(null, config);
            traitFicComp.GetMethod("Lancer").Invoke(null, new object[] { tra, um, med, "", "", "", "", "", "", Finess + ".2024.03", rss, "", 0 });

            string wks = config.DirWks;
            CollectionAssert.AreEqual(new[] { "         2" + File.ReadAllLines(med)[0] }, File.ReadAllLines(Path.Combine(wks, "MED.TXT")));
            CollectionAssert.AreEqual(new[] { File.ReadAllLines(med)[1] }, File.ReadAllLines(Path.Combine(wks, "ORP.TXT")));
            StringAssert.Contains("7654321", File.ReadAllText(Path.Combine(wks, "MED.REJ")));
            CollectionAssert.AreEqual(new[] { Finess + ";2024;03;0101" }, File.ReadAllLines(Path.Combine(wks, "UmDef.txt")));
        }

        [Test]
        public void TraitFicComp_RefuseUnFichierDUnAutreEtablissement()
        {
            string rss = Ecrire("in.rss", Rum("RSS1", "ADM1", "02032024", "05032024"));
            string tra = Ecrire("in.tra", "1" + Trace("RSS1", "ADM1"));
            string dmi = Ecrire("dmi.txt", "999999999" + "03" + "ADM1".PadRight(20) + "03032024" + "ABC".PadRight(13) + "1".PadLeft(10) + "100".PadLeft(10));
            Type traitFicComp = typeof(Quatevia.GENRSA.CtrlValSejour).Assembly.GetType("Quatevia.GENRSA.TraitFicComp");
            traitFicComp.GetProperty("Configuration").SetValue(null, new Configuration.Config());

            var e = Assert.Throws<TargetInvocationException>(() => traitFicComp.GetMethod("Lancer").Invoke(null,
                new object[] { tra, "", "", "", dmi, "", "", "", "", Finess + ".2024.03", rss, "", 0 }));
            Assert.AreEqual(Quatevia.GENRSA.Ressource.AnomalieDMI, e.InnerException.Message);
        }

        [Test]
        public void CtrlValSejour_ListeLesSejoursNonValorises()
        {
            string rsa = Ecrire("sejours.rsa", Finess + "RSA0000000001" + "01C031" + "000", Finess + "RSA0000000002" + "90Z00Z" + "040");
            string tra = Ecrire("sejours.tra", "1" + Trace("RSS1", "ADM1"), "2" + Trace("RSS2", "ADM2"));

            var ctrl = new Quatevia.GENRSA.CtrlValSejour();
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
