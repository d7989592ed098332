/*
 * Tests the medical-unit code directly, without the main window: the FINESS reference lookup,
 * TraitUM's date check and UM definitions import, and the units' window GestionUM. Traitement
 * builds a TraitUM on a work folder and an empty database file, both inside the temp folder. It
 * does so after pointing Rep.Demarrage there and recomputing the folders, so each test's files
 * stay in its own folder. This fixture derives only from DossierTemporaire, so the last test saves
 * and restores the paths it changes itself.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ControlFiness;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>The medical units (UM): FINESS lookups, the UM file import and the UM definitions table.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class UmTests : DossierTemporaire
    {
        public UmTests() : base("qtest_") { }


        /// <summary>A medical-unit processing on a work folder and a database of the temp folder.</summary>
        ETAPESTT.TraitUM Traitement(string bd)
        {
            // Must come before RecalculeRepertoire(dir), which recomputes the folders, Rep.Wks
            // among them, under the temp folder.
            Rep.Demarrage = dir + "\\";
            Directory.CreateDirectory(Path.Combine(dir, "Fic", "Sys", "Genrsa", "Tab"));
            Rep.RecalculeRepertoire(dir);
            Directory.CreateDirectory(Rep.Wks);
            // An empty file serves as the database; each test creates the tables it needs.
            File.WriteAllBytes(bd, new byte[0]);
            return new ETAPESTT.TraitUM { Configuration = new Configuration.Config(), _connBDD = new AccesBD("Data Source=" + bd), Finess = "750000001" };
        }

        [Test]
        public void CtrlFinessSrv_TrouveLesEtablissementsDuFichierDeReference()
        {
            string reference = Path.Combine(dir, "finess.txt");
            // The reference file holds a header, two sites of the first legal entity, a blank
            // line, then one site of another entity.
            File.WriteAllLines(reference, new[] { "NoFinessEta;FinessJuridique;Mco;STATUT", "750000010;750000001;O;A", "750000020;750000001;N;A", "", "920000030;920000002;O;A" }, Encoding.Default);
            var srv = new CtrlFinessSrv(reference);

            // The value still matches with spaces around it and returns both sites in file order.
            var etablissements = srv.RechListFinessParCol(NomColonne.NoFinessEj, " 750000001 ");
            CollectionAssert.AreEqual(new[] { "750000010", "750000020" }, etablissements.ConvertAll(e => e.NoFinessEta));
            Assert.AreEqual("O", etablissements[0].Mco);
            Assert.AreEqual(1, srv.RechListFinessParCol(NomColonne.cFINESS_GEO, "920000030").Count);

            // VerifFiness accepts a site of the given entity and rejects a site of another, while
            // Controle with Champ.Finess returns true for that same pair.
            Assert.IsTrue(srv.VerifFiness("750000001", "750000020", Champ.FinessGeographique));
            Assert.IsFalse(srv.VerifFiness("750000001", "920000030", Champ.FinessGeographique));
            Assert.IsTrue(srv.Controle("750000001", "920000030", Champ.Finess));
            // A missing reference file gives an empty list.
            Assert.AreEqual(0, new CtrlFinessSrv(Path.Combine(dir, "absent.txt")).RechListFinessParCol(NomColonne.NoFinessEj, "750000001").Count);
        }

        [Test]
        public void TraitUM_ValidDate_RejetteLaDateMalFormeeDUneUM()
        {
            var trait = Traitement(Path.Combine(dir, "base.mdb"));
            // With this ini in RepPartielExpROR, a date later than the period's year is refused.
            File.WriteAllText(trait.Configuration.RepPartielExpROR + "\\UmDef.ini", "[fichiers]\r\nfichierdefinitions=RSA.2024.FIN\r\n", Encoding.Default);

            // 29 February is accepted in a leap year.
            Assert.IsTrue(trait.ValidDate("29022024"));
            Assert.IsFalse(trait.ValidDate("15032025"), "after the year of the period");
            // Refusing a date past the year writes no log; only the impossible date 30022024
            // writes "Date incorrecte" to FicLog.log.
            Assert.IsFalse(File.Exists(Rep.Wks + "FicLog.log"));
            Assert.IsFalse(trait.ValidDate("30022024"));
            StringAssert.Contains("Date incorrecte", File.ReadAllText(Rep.Wks + "FicLog.log"));
        }

        [Test]
        public void TraitUM_MajDefTab_ImporteLesDefinitionsDesUMEtLesRelit()
        {
            var trait = Traitement(Path.Combine(dir, "base.mdb"));
            var acces = trait._connBDD;
            // sih_ref$ maps an authorization label to its code, and MajDefTab stores the code in
            // place of the label.
            acces.ExecuteNonQuery("CREATE TABLE [sih_ref$] (TYP_AUTORISATION TEXT(50), TYP_AUT TEXT(3))");
            acces.ExecuteNonQuery("INSERT INTO [sih_ref$] VALUES ('Réanimation', '01')");
            acces.ExecuteNonQuery("CREATE TABLE FINESS_DEF_TAB_UM (ANNEE_REF TEXT(4), FINESS TEXT(9), TYP_AUTORISATION TEXT(50), TYP_EXH TEXT(1), DATE_FIN_SEJOUR TEXT(8), NON_RESPECT TEXT(1))");

            var dt = new DataTable();
            foreach (string colonne in new[] { "ANNEE_REF", "FINESS", "TYP_AUTORISATION", "TYP_EXH", "DATE_FIN_SEJOUR", "NON_RESPECT" })
                dt.Columns.Add(colonne);
            dt.Rows.Add("2024", "750000010", "Réanimation", "", "31/12/2024", "0");
            // The second row already holds a code and has a date that does not exist.
            dt.Rows.Add("2024", "750000020", "07", "1", "30/02/2024", "1");

            trait.MajDefTab(dt);

            DataTable relu = acces.getDataTable("SELECT * FROM FINESS_DEF_TAB_UM ORDER BY FINESS", "DEF");
            Assert.AreEqual(2, relu.Rows.Count);
            // The label becomes 01 and the date is stored without slashes; the second row keeps
            // its code, and its invalid date becomes empty.
            CollectionAssert.AreEqual(new object[] { "2024", "750000010", "01", "", "31122024", "0" }, relu.Rows[0].ItemArray);
            CollectionAssert.AreEqual(new object[] { "2024", "750000020", "07", "1", "", "1" }, relu.Rows[1].ItemArray);
            Assert.AreEqual("Réanimation", dt.Rows[0]["TYP_AUTORISATION"], "the caller's table stays as it was");
            Assert.IsFalse(File.Exists(Path.Combine(trait.Configuration.PathXMLUnit, "tab_ref_finessXml.txt")));
        }

        /// <summary>
        /// The units' window as the step 1 handler opens it (btTraitChoixUm_Click) on the program's
        /// database made by TraitUM.Initialiser: it opens with no error message, its grid shows the
        /// UM table, and closing it without validating keeps the units unsaved.
        /// </summary>
        [Test]
        public void GestionUM_SOuvreSurLaBaseDuProgrammeSansMessageDErreur()
        {
            // Saved here and restored in finally, since this fixture has no profile teardown.
            string[] ancien = { Rep.BdAncienneVersion, Fic.bddGenrsa };
            var trait = Traitement(Path.Combine(dir, "inutile.mdb"));
            // Initialiser makes the program's database from the one copied under Params/Bd in the
            // test output and places it in Rep.Bd.
            Rep.BdAncienneVersion = TestContext.CurrentContext.TestDirectory + "/Params/Bd/";
            Fic.bddGenrsa = Path.Combine(Rep.Bd, "15.L3B");
            Directory.CreateDirectory(Rep.Bd);
            try
            {
                trait.Annee = "2024";
                trait.Mois = "3";
                trait.Initialiser();
                var gum = new UtilRecUM.GestionUM("") { CnfCur = trait.Configuration, TraitCur = trait };
                var messages = new List<string>();
                DataTable grille = null;
                var minuterie = new Timer { Interval = 200 };
                // The tick runs inside ShowDialog's modal loop. Any other form is an error
                // message, so it is recorded and closed. Once the window is visible, its grid's
                // table is captured and the window is closed, which ends ShowDialog without
                // validating.
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f != gum) { messages.Add(f.Text); f.Close(); }
                    if (gum.Visible)
                    {
                        grille = (DataTable)((DataGrid)gum.Controls.Find("dataGrid1", true)[0]).DataSource;
                        gum.Close();
                    }
                };
                minuterie.Start();
                gum.Initialise();
                gum.ShowDialog();
                // Disposed only after ShowDialog returns, so the ticks cover the whole dialog.
                minuterie.Dispose();

                CollectionAssert.IsEmpty(messages);
                Assert.AreEqual("UM", grille.TableName);
                Assert.AreEqual("Gestion des unités médicales", gum.Text);
                // Stays false because the window was closed without validating.
                Assert.IsFalse(gum.bResEnrgt);
            }
            finally
            {
                Rep.BdAncienneVersion = ancien[0];
                Fic.bddGenrsa = ancien[1];
            }
        }
    }
}
