using System;
using System.IO;
using System.Reflection;
using System.Text;
using NUnit.Framework;
using QUATEVIA.API.PP.Commun.Utils;

namespace Quatevia.Tests
{
    /// <summary>Jobs of the archives: DEFIS archive import, backup, export and the latest Lamda archive.</summary>
    [TestFixture]
    public class ArchiveTests
    {
        string dir;

        [SetUp]
        public void CreerRepertoire()
        {
            dir = Path.Combine(Path.GetTempPath(), "qarch_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
        }

        [TearDown]
        public void SupprimerRepertoire()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Zips a DEFIS folder of the given file types (FINESS.YEAR.MONTH.TYPE.txt), signed in ver.rtf.</summary>
        string ArchiveDefis(string nom, params string[] types)
        {
            string src = Path.Combine(dir, nom);
            Directory.CreateDirectory(src);
            string[] fichiers = Array.ConvertAll(types, t => Path.Combine(src, "123456789.2024.03." + t + ".txt"));
            Array.Sort(fichiers, StringComparer.Ordinal);
            foreach (string f in fichiers)
                File.WriteAllText(f, "contenu " + f);
            File.WriteAllLines(Path.Combine(src, "ver.rtf"), new[] { UtilPOP.ControlIntegrite.CalculVersion(fichiers) }, Encoding.Default);
            QuateviaZipNetLib zip = new QuateviaZipNetLib { FolderToZip = src, ZipFileName = src + ".zip" };
            zip.ZipFolder();
            return src + ".zip";
        }

        /// <summary>The form's DEFIS import: new ExtractionDEFIS(zip, folder).Decompresser(); returns the extraction.</summary>
        object Extraire(string zip, string sortie)
        {
            Type type = typeof(QuateviaZipNetLib).Assembly.GetType("Quatevia.GENRSA.ExtractionDEFIS");
            object extraction = Activator.CreateInstance(type, zip, sortie);
            try
            {
                type.GetMethod("Decompresser").Invoke(extraction, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            return extraction;
        }

        static object Lire(object o, string membre)
        {
            Type t = o.GetType();
            FieldInfo f = t.GetField(membre);
            return f != null ? f.GetValue(o) : t.GetProperty(membre).GetValue(o);
        }

        [Test]
        public void ExtractionDEFIS_ControleEtExtraitLArchive()
        {
            string zip = ArchiveDefis("defis", "PSY", "ANOHOSP", "IUM", "MEDICAMENTS");
            string sortie = Path.Combine(dir, "unzip");
            object extraction = Extraire(zip, sortie);
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.PSY.txt"), Lire(extraction, "FicEntree"));
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.IUM.txt"), Lire(extraction, "FicIUM"));
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.MEDICAMENTS.txt"), Lire(extraction, "FicMedComp"));
            Assert.AreEqual("03", Lire(extraction, "Periode"));
            Assert.AreEqual("123456789", Lire(extraction, "_numfiness"));
            StringAssert.EndsWith("PSY.txt", File.ReadAllText((string)Lire(extraction, "FicEntree")));
        }

        [Test]
        public void ExtractionDEFIS_FichierObligatoireAbsent_Refuse()
        {
            string zip = ArchiveDefis("defis", "PSY", "ANOHOSP");
            Exception e = Assert.Throws<Exception>(() => Extraire(zip, Path.Combine(dir, "unzip")));
            Assert.AreEqual("L'archive choisie ne comporte pas tous les fichiers nécessaires.", e.InnerException.Message);
        }

        [Test]
        public void ExtractionDEFIS_FichierModifieApresSignature_Refuse()
        {
            string src = Path.Combine(dir, "defis");
            ArchiveDefis("defis", "PSY", "ANOHOSP", "IUM");
            File.AppendAllText(Path.Combine(src, "123456789.2024.03.IUM.txt"), "modifié");
            new QuateviaZipNetLib { FolderToZip = src, ZipFileName = src + ".zip" }.ZipFolder();
            Exception e = Assert.Throws<Exception>(() => Extraire(src + ".zip", Path.Combine(dir, "unzip")));
            Assert.AreEqual("L'archive est corrompue.", e.InnerException.Message);
        }

        [Test]
        public void ExtractionDEFIS_ArchiveEndommagee_RefuseeParLeCrc()
        {
            string zip = ArchiveDefis("defis", "PSY", "ANOHOSP", "IUM");
            byte[] octets = File.ReadAllBytes(zip);
            // The first entry's CRC32: in its local header (offset 14) and in its central directory record.
            int central = 0;
            while (BitConverter.ToUInt32(octets, central) != 0x02014b50)
                central++;
            octets[14] ^= 0xFF;
            octets[central + 16] ^= 0xFF;
            File.WriteAllBytes(zip, octets);
            Exception e = Assert.Throws<Exception>(() => Extraire(zip, Path.Combine(dir, "unzip")));
            Assert.AreEqual("L'archive est corrompue", e.Message);
            Assert.IsFalse(Directory.Exists(Path.Combine(dir, "unzip")));
        }
        /// <summary>A Config whose folders lie in the test folder (start folder and work folder).</summary>
        Configuration.Config Config()
        {
            Quatevia.Pmsi.Genrsa.Rep.Demarrage = dir + "/";
            Directory.CreateDirectory(Path.Combine(dir, "Fic/Sys/Genrsa"));
            Quatevia.Pmsi.Genrsa.Rep.RecalculeRepertoire(dir);
            return new Configuration.Config();
        }

        [Test]
        public void Exportation_ArchiveAvecDescriptifEtFichiers()
        {
            string rsa = Path.Combine(dir, "rsa.txt");
            File.WriteAllText(rsa, "RSA");
            Configuration.Config config = Config();
            exportation.Exportation export = new exportation.Exportation { OConfCurr = config, sSgnAppli = "SGNAPP", sSgnDATIM = "SGNDATIM" };
            export.MajParam("123456789.2024.3");
            export.GenereExport();
            export.AjoutExport(rsa);

            StringAssert.EndsWith("123456789_2024_3.zip", export.sNomExp);
            string lu = Path.Combine(dir, "lu");
            new QuateviaZipNetLib { ZipFileName = export.sNomExp, OutputFolder = lu }.Unzip();
            string[] noms = Array.ConvertAll(Directory.GetFiles(lu), Path.GetFileName);
            Array.Sort(noms, StringComparer.Ordinal);
            Assert.AreEqual(new[] { "RSSERREURS.xml", "rsa.txt" }, noms);
            Assert.AreEqual("RSA", File.ReadAllText(Path.Combine(lu, "rsa.txt")));
            var descriptif = System.Xml.Linq.XElement.Load(Path.Combine(lu, "RSSERREURS.xml"));
            Assert.AreEqual("123456789", (string)descriptif.Element("Finess"));
            Assert.AreEqual("3", (string)descriptif.Element("Periode"));
            Assert.AreEqual(config.RenvoiNomLogiciel() + "_" + config.RenvoiVersionLogiciel(), (string)descriptif.Element("ApplicationGeneratrice"));
            Assert.AreEqual("SGNAPP", (string)descriptif.Element("SignatureApplicationGeneratrice"));
            Assert.AreEqual("SGNDATIM", (string)descriptif.Element("ArchiveID"));
        }
    }
}
