using System.IO;
using System.Text;
using NUnit.Framework;

namespace Quatevia.Tests
{
    /// <summary>Settings of the program read and written through Configuration.GestionInterface (ini files).</summary>
    [TestFixture]
    public class ConfigurationTests : DossierTemporaire
    {
        public ConfigurationTests() : base("qtest_") { }


        [Test]
        public void GestionInterface_LitEtEcritLesParametresDuFichierIni()
        {
            string ini = Path.Combine(dir, "wgenrsa.ini");
            // Encoding.Default under Mono writes a BOM; the section names differ in case from the callers'.
            File.WriteAllText(ini, "[GENERALE]\r\nModeDEFIS = O\r\nt_ModePMSI=\"MCO\"\r\n[TraitUM]\r\nAutre=1\r\n", Encoding.UTF8);

            var gestion = new Configuration.GestionInterface(ini);
            Assert.IsTrue(gestion.modeDEFIS);
            Assert.IsFalse(gestion.radiationsPartielles);
            Assert.AreEqual("MCO", gestion["t_ModePMSI"]);
            Assert.AreEqual("", gestion["TraitUM", "Initialise"]);

            gestion["TraitUM", "Initialise"] = "1";
            gestion.EcritVariableIni("ModeDEFIS", "N");
            gestion["Nouvelle", "Cle"] = "x";

            var relu = new Configuration.GestionInterface(ini);
            Assert.AreEqual("1", relu["TraitUM", "Initialise"]);
            Assert.AreEqual("1", relu.RenvoiVariableIni("TraitUM", "Autre"));
            Assert.IsFalse(relu.modeDEFIS);
            Assert.AreEqual("x", relu["Nouvelle", "Cle"]);
            Assert.AreEqual("MCO", relu["t_ModePMSI"]);

            // Another ini file written meanwhile (the folders saved by frParametrageRepertoires) leaves this one's file in place.
            Quatevia.Pmsi.Genrsa.Ini.GestionIni.Appli.Ecrit(Path.Combine(dir, "LOGSANOS.xml"), "Repertoires", "Travail", dir);
            gestion["TraitUM", "Initialise"] = "2";
            Assert.AreEqual("2", new Configuration.GestionInterface(ini)["TraitUM", "Initialise"]);
        }
    }
}
