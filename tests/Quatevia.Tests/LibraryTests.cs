/*
 * Checks the library helpers one call at a time on files written into a temporary folder. It
 * covers Any2ansi and OAnyToAnsi conversion with length bounds, the CTrier sort driven by a script
 * file, AnyToCvs cutting fixed-width lines by a format file, and the Util concatenation and line
 * count. Each test compares return codes, counters and the written files line by line.
 */
using System.IO;
using System.Text;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS;

namespace Quatevia.Tests
{
    /// <summary>Jobs of the libraries: ANSI conversion, sort, CSV cut and the file helpers.</summary>
    [TestFixture]
    public class LibraryTests : DossierTemporaire
    {
        public LibraryTests() : base("qtest_") { }


        string Fichier(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(dir, nom);
            // System ANSI code page, with a line break after each line.
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        [Test]
        public void Any2ansi_CopieLesLignesDansLesBornesEtRejetteLesAutres()
        {
            // With bounds 3 to 5, ABCDE (5) is kept, the empty line counts as ignored, and AB (2)
            // and the 10-character line are errors.
            string entree = Fichier("in.txt", "ABCDE", "", "AB", "ABCDEFGHIJ");
            string sortie = Path.Combine(dir, "out.txt"), log = Path.Combine(dir, "log.txt");
            int retour = new Any2ansi().any2ansi(entree, sortie, log, true, 3, 5, out long lus, out long ignores, out long erreurs);
            Assert.AreEqual(0, retour);
            // 4 lines read, 1 ignored and 2 errors; the error lines go to the log unchanged.
            Assert.AreEqual(new[] { 4L, 1L, 2L }, new[] { lus, ignores, erreurs });
            Assert.AreEqual(new[] { "ABCDE" }, File.ReadAllLines(sortie));
            Assert.AreEqual(new[] { "AB", "ABCDEFGHIJ" }, File.ReadAllLines(log));
        }

        [Test]
        public void Any2ansi_FichierAbsent_Retourne1()
        {
            // A missing input gives return code 1 from both overloads.
            Assert.AreEqual(1, new Any2ansi().any2ansi(Path.Combine(dir, "absent.txt"), Path.Combine(dir, "out.txt")));
            Assert.AreEqual(1, new Any2ansi().any2ansi(Path.Combine(dir, "absent.txt"), Path.Combine(dir, "o"), Path.Combine(dir, "l"), true, 0, 9, out _, out _, out _));
        }

        [Test]
        public void OAnyToAnsi_AucuneLigneExploitable_Refuse()
        {
            // Both lines are 1 character, under the minimum of 5, so every line is incorrect and
            // the tolerance is exceeded.
            string entree = Fichier("rss.txt", "A", "B");
            var e = Assert.Throws<System.Exception>(() => new commun.OAnyToAnsi().CreaAny2Ansi(entree, Path.Combine(dir, "o.txt"), Path.Combine(dir, "l.txt"), 5, 10));
            StringAssert.StartsWith("Erreur lors de la création du fichier au format ANSI.", e.Message);
            StringAssert.Contains("incorrectes supérieur à la tolérance", e.Message);
        }

        [Test]
        public void CTrier_TrieLeFichierEtEcarteLesDoublons()
        {
            string entree = Fichier("tra.txt", "BBB 2", "AAA 1", "BBB 3", "CCC 4");
            string trie = Path.Combine(dir, "trie.txt"), doublons = Path.Combine(dir, "doublons.txt");
            // The sort and duplicate key is characters 1 to 3, ascending, and duplicates go to the
            // ERRORS file.
            string script = Fichier("tri.ssp", "INPUT=" + entree + ";", "OUTPUT=" + trie + ";",
                "ERRORS=\"" + doublons + "\" REMOVE_DUPLICATES=(YES,AI,1,3,CH,A,) ;", "SORT_FIELDS=(AI,1,3,CH,A) ;");
            int retour = new CTrier().LanceTri(script, out ulong lues, out ulong filtrees);
            Assert.AreEqual(0, retour);
            Assert.AreEqual(4UL, lues);
            // BBB 2 comes first in the input, so it is kept, and BBB 3 is the one filtered line.
            Assert.AreEqual(1UL, filtrees);
            Assert.AreEqual(new[] { "AAA 1", "BBB 2", "CCC 4" }, File.ReadAllLines(trie));
            Assert.AreEqual(new[] { "BBB 3" }, File.ReadAllLines(doublons));
        }

        [Test]
        public void AnyToCvs_DecoupeUnFichierAFormatFixe()
        {
            string entree = Fichier("fic.txt", "0001DUPONT    75", "0002MARTIN    13");
            // Widths 4+10+2 cover the 16-character lines, and the field names become the header.
            string format = Fichier("fic.fmt", "NUM;4", "NOM;10", "DEP;2");
            Assert.AreEqual(0, new any2cvs.AnyToCvs().lance_any2cvs(entree, "fic.csv", dir, format));
            // Values are trimmed: DUPONT loses its four trailing blanks.
            Assert.AreEqual(new[] { "NUM;NOM;DEP", "0001;DUPONT;75", "0002;MARTIN;13" }, File.ReadAllLines(Path.Combine(dir, "fic.csv")));
            // A missing format file gives return code 3.
            Assert.AreEqual(3, new any2cvs.AnyToCvs().lance_any2cvs(entree, "fic.csv", dir, Path.Combine(dir, "absent.fmt")));
        }

        [Test]
        public void Util_ConcatFicEtNbLignes()
        {
            string a = Fichier("a.txt", "L1", "L2");
            string total = Path.Combine(dir, "total.txt");
            using (StreamWriter sw = new StreamWriter(total, false, Encoding.Default))
                Utilite.Util.ConcatFic(a, sw);
            // The copy ends with one more line break: a blank line follows the two lines.
            Assert.AreEqual(new[] { "L1", "L2", "" }, File.ReadAllLines(total));
            // The blank line counts too, giving 3.
            Assert.AreEqual(3, Utilite.Util.nbLignesFichier(total));
        }
    }
}
