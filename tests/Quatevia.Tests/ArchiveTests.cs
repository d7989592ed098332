/*
 * Builds small archives in a temporary folder and runs the program's archive code on them. Signed
 * DEFIS zips are extracted through reflection on ExtractionDEFIS. Exports and backups are zipped,
 * then unzipped again to check what they hold. The Lamda archive search runs over dated file
 * names. Several of these jobs read the static folder paths in Rep, so SetUp saves those paths and
 * TearDown puts them back. Tests that need program folders first point Rep.Demarrage at the test
 * folder and call Rep.RecalculeRepertoire.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using NUnit.Framework;
using QUATEVIA.API.PP.Commun.Utils;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>Jobs of the archives: DEFIS archive import, backup, export and the latest Lamda archive.</summary>
    [TestFixture]
    public class ArchiveTests : DossierTemporaire
    {
        public ArchiveTests() : base("qarch_") { }

        /// <summary>
        /// Values of Rep's ten folder fields, in the order RestaurerRep writes them back; index i
        /// must name the same field in both methods.
        /// </summary>
        string[] rep;

        [SetUp]
        public void GarderRep()
        {
            // Taken before every test because Config() and Rep.RecalculeRepertoire overwrite these
            // static paths for the whole process.
            rep = new[] { Rep.Demarrage, Rep.RepTravail, Rep.Genrsa, Rep.Svg, Rep.SvgLamda, Rep.SvgGenrsaDeLamda, Rep.Bd, Rep.Export, Rep.Wks, Rep.WksTemp };
        }

        [TearDown]
        public void RestaurerRep()
        {
            Rep.Demarrage = rep[0]; Rep.RepTravail = rep[1]; Rep.Genrsa = rep[2]; Rep.Svg = rep[3]; Rep.SvgLamda = rep[4];
            Rep.SvgGenrsaDeLamda = rep[5]; Rep.Bd = rep[6]; Rep.Export = rep[7]; Rep.Wks = rep[8]; Rep.WksTemp = rep[9];
        }

        /// <summary>Zips a DEFIS folder of the given file types (FINESS.YEAR.MONTH.TYPE.txt), signed in ver.rtf.</summary>
        string ArchiveDefis(string nom, params string[] types)
        {
            string src = Path.Combine(dir, nom);
            Directory.CreateDirectory(src);
            // Each type becomes one file for FINESS 123456789, year 2024, month 03; for example
            // "IUM" gives 123456789.2024.03.IUM.txt inside src.
            string[] fichiers = Array.ConvertAll(types, t => Path.Combine(src, "123456789.2024.03." + t + ".txt"));
            // Sorted ordinally before signing, so PSY, ANOHOSP, IUM, MEDICAMENTS are signed as
            // ANOHOSP, IUM, MEDICAMENTS, PSY, whatever order the caller gave.
            Array.Sort(fichiers, StringComparer.Ordinal);
            foreach (string f in fichiers)
                File.WriteAllText(f, "contenu " + f);
            // ver.rtf holds one line, the CalculVersion of the data files; it is written after
            // them and before zipping, so the zip carries both.
            File.WriteAllLines(Path.Combine(src, "ver.rtf"), new[] { UtilPOP.ControlIntegrite.CalculVersion(fichiers) }, Encoding.Default);
            // The zip is written beside the folder, not inside it, so zipping the folder again
            // after a change replaces the zip without packing the old one.
            QuateviaZipNetLib zip = new QuateviaZipNetLib { FolderToZip = src, ZipFileName = src + ".zip" };
            zip.ZipFolder();
            return src + ".zip";
        }

        /// <summary>The form's DEFIS import: new ExtractionDEFIS(zip, folder).Decompresser(); returns the extraction.</summary>
        object Extraire(string zip, string sortie)
        {
            // ExtractionDEFIS is looked up by name in the assembly that holds QuateviaZipNetLib
            // and built with the zip path and the output folder.
            Type type = typeof(QuateviaZipNetLib).Assembly.GetType("Quatevia.GENRSA.ExtractionDEFIS");
            object extraction = Activator.CreateInstance(type, zip, sortie);
            try
            {
                type.GetMethod("Decompresser").Invoke(extraction, null);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever Decompresser throws; rethrowing the inner exception lets
                // Assert.Throws<Exception> see the extraction's own exception, whose
                // InnerException the refusal tests then read.
                throw e.InnerException;
            }
            return extraction;
        }

        /// <summary>
        /// Reads a public instance member by name, trying a field first and then a property, so the
        /// asserts need not know which one ExtractionDEFIS declares; the member must exist as one
        /// of the two.
        /// </summary>
        static object Lire(object o, string membre)
        {
            Type t = o.GetType();
            FieldInfo f = t.GetField(membre);
            return f != null ? f.GetValue(o) : t.GetProperty(membre).GetValue(o);
        }

        [Test]
        public void ExtractionDEFIS_ControleEtExtraitLArchive()
        {
            // The assertions map PSY to FicEntree, IUM to FicIUM and MEDICAMENTS to FicMedComp,
            // each path now under the output folder.
            string zip = ArchiveDefis("defis", "PSY", "ANOHOSP", "IUM", "MEDICAMENTS");
            string sortie = Path.Combine(dir, "unzip");
            object extraction = Extraire(zip, sortie);
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.PSY.txt"), Lire(extraction, "FicEntree"));
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.IUM.txt"), Lire(extraction, "FicIUM"));
            Assert.AreEqual(Path.Combine(sortie, "123456789.2024.03.MEDICAMENTS.txt"), Lire(extraction, "FicMedComp"));
            // The period is the month segment kept as text, "03" with its zero; the FINESS is the
            // first segment of the names.
            Assert.AreEqual("03", Lire(extraction, "Periode"));
            Assert.AreEqual("123456789", Lire(extraction, "_numfiness"));
            StringAssert.EndsWith("PSY.txt", File.ReadAllText((string)Lire(extraction, "FicEntree")));
        }

        [Test]
        public void ExtractionDEFIS_FichierObligatoireAbsent_Refuse()
        {
            // IUM is left out; the next test, with PSY, ANOHOSP and IUM, passes this check and is
            // refused by the signature instead.
            string zip = ArchiveDefis("defis", "PSY", "ANOHOSP");
            Exception e = Assert.Throws<Exception>(() => Extraire(zip, Path.Combine(dir, "unzip")));
            // The text sits one level down: the exception Decompresser throws wraps the one that
            // carries the message.
            Assert.AreEqual("L'archive choisie ne comporte pas tous les fichiers nécessaires.", e.InnerException.Message);
        }

        [Test]
        public void ExtractionDEFIS_FichierModifieApresSignature_Refuse()
        {
            string src = Path.Combine(dir, "defis");
            ArchiveDefis("defis", "PSY", "ANOHOSP", "IUM");
            // The file changes after ver.rtf was computed and the folder is zipped again, so the
            // zip itself is sound but the signature no longer matches.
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
            // Scans byte by byte for the little-endian central directory signature; the first
            // match is taken as the first entry's central record, whose CRC-32 lies 16 bytes in.
            while (BitConverter.ToUInt32(octets, central) != 0x02014b50)
                central++;
            // Both copies of the CRC are flipped, so the two headers still agree with each other
            // and only the check of the data against the CRC fails.
            octets[14] ^= 0xFF;
            octets[central + 16] ^= 0xFF;
            File.WriteAllBytes(zip, octets);
            Exception e = Assert.Throws<Exception>(() => Extraire(zip, Path.Combine(dir, "unzip")));
            // Unlike the signature refusals, this exception is the one thrown directly, and its
            // text has no final full stop.
            Assert.AreEqual("L'archive est corrompue", e.Message);
            // Nothing is unpacked when the CRC fails; the output folder is not even created.
            Assert.IsFalse(Directory.Exists(Path.Combine(dir, "unzip")));
        }
        /// <summary>A Config whose folders lie in the test folder (start folder and work folder).</summary>
        Configuration.Config Config()
        {
            // The start folder ends with '/', and its Fic/Sys/Genrsa subfolder exists before
            // RecalculeRepertoire and the Config constructor run.
            Rep.Demarrage = dir + "/";
            Directory.CreateDirectory(Path.Combine(dir, "Fic/Sys/Genrsa"));
            Rep.RecalculeRepertoire(dir);
            return new Configuration.Config();
        }

        [Test]
        public void Exportation_ArchiveAvecDescriptifEtFichiers()
        {
            string rsa = Path.Combine(dir, "rsa.txt");
            File.WriteAllText(rsa, "RSA");
            Configuration.Config config = Config();
            // The two signatures reappear in the descriptor as SignatureApplicationGeneratrice and
            // ArchiveID, as the last asserts show.
            exportation.Exportation export = new exportation.Exportation { OConfCurr = config, sSgnAppli = "SGNAPP", sSgnDATIM = "SGNDATIM" };
            // MajParam takes FINESS.YEAR.PERIOD; the export name turns the dots into underscores,
            // so 123456789.2024.3 gives 123456789_2024_3.zip.
            export.MajParam("123456789.2024.3");
            // GenereExport makes the zip with its descriptor before AjoutExport adds rsa.txt; the
            // unzipped archive holds just those two files.
            export.GenereExport();
            export.AjoutExport(rsa);

            StringAssert.EndsWith("123456789_2024_3.zip", export.sNomExp);
            string lu = Path.Combine(dir, "lu");
            new QuateviaZipNetLib { ZipFileName = export.sNomExp, OutputFolder = lu }.Unzip();
            string[] noms = Array.ConvertAll(Directory.GetFiles(lu), Path.GetFileName);
            // An ordinal sort puts upper case first, so RSSERREURS.xml comes before rsa.txt.
            Array.Sort(noms, StringComparer.Ordinal);
            Assert.AreEqual(new[] { "RSSERREURS.xml", "rsa.txt" }, noms);
            Assert.AreEqual("RSA", File.ReadAllText(Path.Combine(lu, "rsa.txt")));
            var descriptif = System.Xml.Linq.XElement.Load(Path.Combine(lu, "RSSERREURS.xml"));
            Assert.AreEqual("123456789", (string)descriptif.Element("Finess"));
            // The period is written as given, "3", not padded as the DEFIS month is.
            Assert.AreEqual("3", (string)descriptif.Element("Periode"));
            Assert.AreEqual(config.RenvoiNomLogiciel() + "_" + config.RenvoiVersionLogiciel(), (string)descriptif.Element("ApplicationGeneratrice"));
            Assert.AreEqual("SGNAPP", (string)descriptif.Element("SignatureApplicationGeneratrice"));
            Assert.AreEqual("SGNDATIM", (string)descriptif.Element("ArchiveID"));
        }

        /// <summary>Files of a folder, as names relative to it, sorted.</summary>
        static string[] Contenu(string dossier)
        {
            // Cuts the folder path and one separator off each name, so a nested file reads as
            // "sous/ano.txt" when the separator is '/', the form the backup test expects.
            string[] noms = Array.ConvertAll(Directory.GetFiles(dossier, "*", SearchOption.AllDirectories), f => f.Substring(dossier.Length + 1));
            Array.Sort(noms, StringComparer.Ordinal);
            return noms;
        }

        /// <summary>Reads a backup zip back into a folder and lists what it holds.</summary>
        string[] Relire(string zip)
        {
            // Each zip unpacks into its own folder named lu_ plus the zip's name, so the Entree
            // and Sortie zips never mix.
            string lu = Path.Combine(dir, "lu_" + Path.GetFileNameWithoutExtension(zip));
            new QuateviaZipNetLib { ZipFileName = zip, OutputFolder = lu }.Unzip();
            return Contenu(lu);
        }

        [Test]
        public void Sauvegarde_ZipsDeLEntreeEtDeLaSortieRelus()
        {
            // Calling RecalculeRepertoire(dir) alone is enough for the backups to land in dir/Svg,
            // as the next asserts show.
            Rep.RecalculeRepertoire(dir);
            string entree = Path.Combine(dir, "in"), sortie = Path.Combine(dir, "out");
            Directory.CreateDirectory(entree);
            Directory.CreateDirectory(Path.Combine(sortie, "sous"));
            File.WriteAllText(Path.Combine(entree, "rss.txt"), "RSS");
            File.WriteAllText(Path.Combine(sortie, "rsa.txt"), "RSA");
            File.WriteAllText(Path.Combine(sortie, "sous", "ano.txt"), "ANO");

            sauvegarde.Sauvegarde svg = new sauvegarde.Sauvegarde();
            svg.MajParam("123456789.2024.3");
            // One zip per folder: the input gives _Entree.zip and the output _Sortie.zip, which
            // keeps the subfolder.
            svg.CreaSauvegarde(entree, sortie);

            string[] zips = Directory.GetFiles(Path.Combine(dir, "Svg"));
            // An ordinal sort puts _Entree (E) before _Sortie (S).
            Array.Sort(zips, StringComparer.Ordinal);
            Assert.AreEqual(2, zips.Length);
            StringAssert.EndsWith("_Entree.zip", zips[0]);
            StringAssert.EndsWith("_Sortie.zip", zips[1]);
            // Both zips of one run share the run's prefix.
            Assert.AreEqual(zips[0].Replace("_Entree.zip", ""), zips[1].Replace("_Sortie.zip", ""));
            StringAssert.StartsWith("123456789.2024.3-", Path.GetFileName(zips[0]));
            Assert.AreEqual(new[] { "rss.txt" }, Relire(zips[0]));
            Assert.AreEqual(new[] { "rsa.txt", "sous/ano.txt" }, Relire(zips[1]));
            Assert.AreEqual("ANO", File.ReadAllText(Path.Combine(dir, "lu_" + Path.GetFileNameWithoutExtension(zips[1]), "sous", "ano.txt")));
        }

        [Test]
        public void Sauvegarde_FichierDeSignatureDATIM()
        {
            Configuration.Config config = Config();
            // DirCtl and DirLog come from the Config built over the test folder; the files are
            // written there before the signature is taken.
            string ctl = config.DirCtl, log = config.DirLog;
            File.WriteAllText(Path.Combine(ctl, "b.rsa"), "RSA");
            File.WriteAllText(Path.Combine(ctl, "c.xml"), "<x/>");
            File.WriteAllText(Path.Combine(log, "a.log"), "LOG");
            // sSngCNAM and nbNumerosAnonymes become the second and third lines of the signature
            // file.
            sauvegarde.Sauvegarde svg = new sauvegarde.Sauvegarde { OConfCurr = config, sSngCNAM = "SNG", nbNumerosAnonymes = 12 };
            svg.MajParam("123456789.2024.3");
            // The files as the engine lists them: Directory.GetFiles of the configured folders.
            svg.CreaFicSignDatim(Directory.GetFiles(ctl), Directory.GetFiles(log), new ETAPESTT.TraitUM { nbRUMErrFormat = 2 });

            string[] lignes = File.ReadAllLines(svg.sFicSIGDATIM);
            // The signature covers the files sorted by name, XML files left out.
            string signature = UtilPOP.ControlIntegrite.CalculVersion(new[] { Path.Combine(log, "a.log"), Path.Combine(ctl, "b.rsa") });
            // Expected layout: the signature, the CNAM value, the anonymous count, REPINPERM with
            // the run prefix, NBUM from nbRUMErrFormat, ENVINFO with the software version, and
            // nothing more.
            Assert.AreEqual(new[] { signature, "SNG", "12" }, new[] { lignes[0], lignes[1], lignes[2] });
            StringAssert.StartsWith("REPINPERM=123456789.2024.3-", lignes[3]);
            Assert.AreEqual(new[] { "NBUM=2", "ENVINFO=" + config.RenvoiVersionLogiciel() }, new[] { lignes[4], lignes[5] });
            Assert.AreEqual(6, lignes.Length);
            // The same signature is also kept on the object in signDatim.
            Assert.AreEqual(signature, svg.signDatim);
        }

        [Test]
        public void Sauvegarde_RepertoireChoisiSigne_SinonRepertoireParDefaut()
        {
            Rep.RecalculeRepertoire(dir);
            string entree = Path.Combine(dir, "in"), choisi = Path.Combine(dir, "choisi");
            Directory.CreateDirectory(entree);
            Directory.CreateDirectory(choisi);
            File.WriteAllText(Path.Combine(entree, "rss.txt"), "RSS");
            sauvegarde.Sauvegarde svg = new sauvegarde.Sauvegarde();
            svg.MajParam("123456789.2024.3");

            // The chosen folder is given as its MagicSign_8 value, a '|' and the path; when the
            // two agree the backups go there and dir/Svg is never made.
            svg.repSauvegardeLamda = QUATEVIA.API.PP.COMMUN.MAGIC.MagicSign.MagicSign_8(choisi) + "|" + choisi;
            // The same folder serves as input and output, so one call still yields two zips.
            svg.CreaSauvegarde(entree, entree);
            Assert.AreEqual(2, Directory.GetFiles(choisi).Length);
            Assert.IsFalse(Directory.Exists(Path.Combine(dir, "Svg")));

            // With a value before '|' that does not match the path, the same call falls back to
            // the default folder dir/Svg.
            svg.repSauvegardeLamda = "ABCDEFGH|" + choisi;
            svg.CreaSauvegarde(entree, entree);
            Assert.AreEqual(2, Directory.GetFiles(Path.Combine(dir, "Svg")).Length);
        }

        [Test]
        public void ArchiveLamdaSrv_RetientLaPlusRecenteDeLEtablissementEtDeLaPeriode()
        {
            Rep.RecalculeRepertoire(dir);
            string lamda = Path.Combine(dir, "Svg", "lamda");
            Directory.CreateDirectory(lamda);
            // Names are FINESS.YEAR.PERIOD.ddMMyyyyHHmmss with an optional suffix. Of the three
            // for 123456789, 2024 and 3, 15032024090000_T (15 March 2024, 09:00) is the latest;
            // the other two files have later dates but another FINESS or period.
            foreach (string nom in new[] { "123456789.2024.3.10012024120000.zip", "123456789.2024.3.15032024090000_T.zip",
                                           "123456789.2024.3.01022024100000_Q.zip", "123456789.2024.4.01012025000000_Q.zip", "987654321.2024.3.01012025000000_Q.zip" })
                File.WriteAllText(Path.Combine(lamda, nom), "");
            // ArchiveLamdaSrv is a process-wide singleton, so its result is read again after each
            // update.
            ArchiveLamdaSrv srv = ArchiveLamdaSrv.Instance;

            srv.mettreAJour("123456789", "2024", "3");
            Assert.AreEqual("123456789.2024.3.15032024090000_T", srv.archive_laplusrecente.nom);
            Assert.AreEqual(new DateTime(2024, 3, 15, 9, 0, 0), srv.archive_laplusrecente.date);

            // The window's archive: only names ending with a defined suffix count.
            GestionArchivePOP.GestionArchive.Instance.DefinirSuffixes("_Q", "", "_U");
            // Charger takes FINESS, period, year, unlike mettreAJour's FINESS, year, period;
            // loading the window's archive also changes srv.archive_laplusrecente, so the two
            // objects share the result.
            GestionArchivePOP.GestionArchive.Instance.Charger("123456789", "3", "2024");
            // Once suffixes are defined, _T no longer counts and the _Q archive of 1 February
            // wins.
            Assert.AreEqual("123456789.2024.3.01022024100000_Q", srv.archive_laplusrecente.nom);

            // No file carries this FINESS, so the result is null and the window shows "vide".
            srv.mettreAJour("111111111", "2024", "3");
            Assert.IsNull(srv.archive_laplusrecente);
            Assert.AreEqual("vide", GestionArchivePOP.GestionArchive.Instance.DisplayName);
            // Suffixes are cleared because the singleton would keep them for later tests.
            GestionArchivePOP.GestionArchive.Instance.DefinirSuffixes("", "", "");
        }
    }
}
