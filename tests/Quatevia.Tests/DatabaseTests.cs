/*
 * Runs the database layer against files made in the temporary folder. SetUp gives each test an
 * empty base.mdb, which AccesBD and BDLib open through a "Data Source=" string. Jet() opens a raw
 * OleDb connection on the same file, built by reflection from the program's assembly. The tests
 * send the Jet SQL forms the program relies on: Yes/No columns, IIF and Mid, DELETE *, positional
 * ? and named @ parameters, and attached databases. SchemaBd builds the shipped schema from
 * Params/Bd/schema.sql, and results are read back through AccesBD or BDLib on fresh connections.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>The database layer: AccesBD/BDLib over the Jet stand-in, the Jet SQL the code sends, the schema.</summary>
    [TestFixture]
    public class DatabaseTests : DossierTemporaire
    {
        public DatabaseTests() : base("qtest_") { }

        /// <summary>
        /// Path of the current test's database; SetUp writes it as a zero-byte file, which AccesBD
        /// then uses as an empty base.
        /// </summary>
        string bd;

        [SetUp]
        public void CreerBase()
        {
            bd = Path.Combine(dir, "base.mdb");
            File.WriteAllBytes(bd, new byte[0]);
        }

        [Test]
        public void AccesBD_ExecuteEtRelit()
        {
            // Creates, fills and reads one table through a single AccesBD. The ORDER BY puts
            // NIVEAU_RECAP '0' first, so row 0 has date 20240101, and row 1, from the '1' insert,
            // has NBJ_PRES 3.
            AccesBD acces = new AccesBD("Data Source=" + bd);
            acces.ExecuteNonQuery("CREATE TABLE T_UM_EXH_RECAP (NIVEAU_RECAP TEXT(1), DATE_DEBUT_SEJOUR TEXT(8), NBJ_PRES DOUBLE)");
            acces.BDexecuteNonQuery("INSERT INTO T_UM_EXH_RECAP VALUES ('1', '20240105', 3)");
            acces.BDexecuteNonQuery("INSERT INTO T_UM_EXH_RECAP VALUES ('0', '20240101', 2)");
            DataTable dt = acces.getDataTable("SELECT NIVEAU_RECAP, DATE_DEBUT_SEJOUR, NBJ_PRES FROM T_UM_EXH_RECAP ORDER BY NIVEAU_RECAP, DATE_DEBUT_SEJOUR", "RECAP");
            Assert.AreEqual("RECAP", dt.TableName);
            Assert.AreEqual(2, dt.Rows.Count);
            Assert.AreEqual("20240101", dt.Rows[0]["DATE_DEBUT_SEJOUR"]);
            // NBJ_PRES is DOUBLE; converting makes the check independent of the boxed numeric type
            // returned.
            Assert.AreEqual(3.0, System.Convert.ToDouble(dt.Rows[1]["NBJ_PRES"]));
        }

        [Test]
        public void AccesBD_RequeteFausse_FauxOuErreur()
        {
            AccesBD acces = new AccesBD("Data Source=" + bd);
            // The entry points differ on failure: doREQ_ACT returns false, while Execute and
            // RecInfo throw a DbException.
            Assert.IsFalse(acces.doREQ_ACT("DROP TABLE VERIF_A1_RSA"));
            Assert.Throws(Is.InstanceOf<DbException>(), () => acces.Execute("DROP TABLE VERIF_A1_RSA"));
            Assert.Throws(Is.InstanceOf<DbException>(), () => acces.RecInfo("SELECT * FROM UM", "UM"));
            // A database file that does not exist also gives false rather than an exception.
            Assert.IsFalse(new AccesBD("Data Source=" + Path.Combine(dir, "absente.mdb")).doREQ_ACT("CREATE TABLE A (B TEXT)"));
        }

        /// <summary>A connection of the program's own OleDb (the Jet stand-in compiled into it).</summary>
        DbConnection Jet()
        {
            // OleDbConnection is looked up by name in SchemaBd's assembly; the connection is
            // returned open and the caller disposes it.
            Type t = typeof(SchemaBd).Assembly.GetType("System.Data.OleDb.OleDbConnection");
            DbConnection cnx = (DbConnection)Activator.CreateInstance(t, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + bd);
            cnx.Open();
            return cnx;
        }

        /// <summary>
        /// valeurs is read in pairs, name then value; for example ("batch_id", "1") adds one
        /// parameter. The count must be even, since index i + 1 is read for every name.
        /// </summary>
        static DbCommand Commande(DbConnection cnx, string sql, params object[] valeurs)
        {
            DbCommand cmd = cnx.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < valeurs.Length; i += 2)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = (string)valeurs[i];
                p.Value = valeurs[i + 1];
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// schema.sql is read from Params/Bd under the test run's directory, the same file
        /// DialogTests uses for its automation database.
        /// </summary>
        string Schema { get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "Params", "Bd", "schema.sql"); } }

        [Test]
        public void SchemaBd_CreeLaBaseEtGardeUneBaseExistante()
        {
            // The file is deleted first so the first CreerBase builds it from scratch; the row
            // inserted between the two calls shows that the second call keeps the base and its
            // data.
            File.Delete(bd);
            SchemaBd.CreerBase(bd, Schema);
            AccesBD acces = new AccesBD("Data Source=" + bd);
            acces.ExecuteNonQuery("INSERT INTO batch (faire) VALUES ('O')");
            SchemaBd.CreerBase(bd, Schema);
            BDLib lib = new BDLib("Data Source=" + bd);
            foreach (string table in new[] { "batch", "fichiers_traitement", "Automatisation", "Parametrage_automatisation", "Parametrage_automatisation_fichier", "UM", "T_UM_EXH_RECAP" })
                Assert.IsTrue(lib.TableExiste(table), table);
            Assert.IsTrue(lib.TableContientLignes("batch"));
            Assert.IsFalse(lib.TableExiste("absente"));
        }

        [Test]
        public void Jet_ParametresParPosition_LotAutomatique()
        {
            // A batch and its files, read with a second reader while the first is open.
            SchemaBd.CreerBase(bd, Schema);
            AccesBD acces = new AccesBD("Data Source=" + bd);
            // One batch and two file rows pointing at batches 1 and 2; the inner query for the
            // batch's id must return only the a.rss row.
            acces.ExecuteNonQuery("INSERT INTO batch (faire, repertoiresortie) VALUES ('O', 'sortie')");
            acces.ExecuteNonQuery("INSERT INTO fichiers_traitement (batch_id, faire, chemin_fichier, type_fichier) VALUES (1, 'O', 'a.rss', 'Rss')");
            acces.ExecuteNonQuery("INSERT INTO fichiers_traitement (batch_id, faire, chemin_fichier, type_fichier) VALUES (2, 'O', 'b.rss', 'Rss')");
            using (DbConnection cnx = Jet())
            using (DbDataReader lot = Commande(cnx, "select * from batch where faire = 'O'").ExecuteReader())
            {
                Assert.IsTrue(lot.Read());
                // The id goes as text through a named parameter on a '?' placeholder, and this
                // second reader opens while the batch reader is still open on the same connection.
                using (DbDataReader fic = Commande(cnx, "SELECT * FROM fichiers_traitement WHERE batch_id = ?", "batch_id", lot["id"].ToString()).ExecuteReader())
                {
                    Assert.IsTrue(fic.Read());
                    Assert.AreEqual("a.rss", fic["chemin_fichier"]);
                    Assert.IsFalse(fic.Read());
                }
            }
            // ParamAutomatisation.GestionFiness.cs: the values are bound in the order of the "?", whatever their names.
            using (DbConnection cnx = Jet())
            {
                Commande(cnx, "INSERT INTO Parametrage_automatisation ([Numero_Finess], [Actif], [Exporter_enCoursLAMDA], [Type_FICMed_ou_FICSej], [Repertoire_export_EPMSI]) VALUES (?, ?, ?, ?, ?);",
                    "@Numero_Finess", "750000001", "@Actif", "1", "@Exporter_enCoursLAMDA", "0", "@Type_FICMed_ou_FICSej", "S", "@Repertoire_export_EPMSI", "x").ExecuteNonQuery();
                // The UPDATE passes its values in placeholder order, with Numero_Finess last for
                // the WHERE; the row becomes Actif 0, Exporter_enCoursLAMDA 1, type M, folder y.
                Commande(cnx, "UPDATE Parametrage_automatisation SET [Actif] = ?, [Exporter_enCoursLAMDA] = ?, [Type_FICMed_ou_FICSej] = ?, [Repertoire_export_EPMSI] = ? WHERE Numero_Finess = ?;",
                    "@Actif", "0", "@Exporter_enCoursLAMDA", "1", "@Type_FICMed_ou_FICSej", "M", "@Repertoire_export_EPMSI", "y", "@Numero_Finess", "750000001").ExecuteNonQuery();
            }
            DataRow r = acces.getDataTable("SELECT * FROM Parametrage_automatisation", "P").Rows[0];
            Assert.AreEqual(new object[] { "750000001", "0", "1", "M", "y" }, r.ItemArray);
        }

        [Test]
        public void Jet_ParametresNommesEtNumeroAuto_GrilleDesUM()
        {
            // TraitUM.Saisie.cs (CreaOleDatagrid): the UM grid saved through the adapter's @-parameter commands.
            SchemaBd.CreerBase(bd, Schema);
            using (DbConnection cnx = Jet())
            {
                Type t = typeof(SchemaBd).Assembly.GetType("System.Data.OleDb.OleDbDataAdapter");
                // The adapter's SELECT fills every UM column with ID first, so rows are added with
                // null for ID and the database numbers them.
                DbDataAdapter da = (DbDataAdapter)Activator.CreateInstance(t, "SELECT * FROM UM", cnx);
                da.InsertCommand = Commande(cnx, "INSERT INTO UM (COTUM,UNITEFONCT,AGE,TYPUM,COTYP,COGHM) VALUES (@COTUM,@UNITEFONCT,@AGE,@TYPUM,@COTYP,@COGHM)");
                da.DeleteCommand = Commande(cnx, "DELETE FROM UM WHERE (ID = @Original_ID)");
                foreach (string c in new[] { "COTUM", "UNITEFONCT", "AGE", "TYPUM", "COTYP", "COGHM" })
                {
                    DbParameter p = da.InsertCommand.CreateParameter();
                    // Each insert parameter takes the current value of the column with the same
                    // name.
                    p.ParameterName = "@" + c; p.SourceColumn = c;
                    da.InsertCommand.Parameters.Add(p);
                }
                DbParameter id = da.DeleteCommand.CreateParameter();
                // The delete binds the ID as it was read (the Original version), which is what
                // locates a row already marked deleted.
                id.ParameterName = "@Original_ID"; id.SourceColumn = "ID"; id.SourceVersion = DataRowVersion.Original;
                da.DeleteCommand.Parameters.Add(id);

                DataTable dt = new DataTable();
                da.Fill(dt);
                dt.Rows.Add(null, "1001", "750000001", "18", "01", "C", "N");
                // The second UM has an empty AGE.
                dt.Rows.Add(null, "1002", "750000001", "", "02", "C", "N");
                da.Update(dt);
                dt.AcceptChanges();

                DataTable relu = new DataTable();
                // A new table filled from the database gets the generated IDs, which must differ
                // between the two rows.
                da.Fill(relu);
                Assert.AreEqual(new[] { "1001", "1002" }, new[] { relu.Rows[0]["COTUM"], relu.Rows[1]["COTUM"] });
                Assert.AreNotEqual(relu.Rows[0]["ID"], relu.Rows[1]["ID"]);
                relu.Rows[0].Delete();
                // Deleting the first reloaded row and updating removes 1001; a separate AccesBD
                // then finds only 1002.
                da.Update(relu);
                Assert.AreEqual("1002", new AccesBD("Data Source=" + bd).getDataTable("SELECT COTUM FROM UM", "UM").Rows[0][0]);
            }
        }

        [Test]
        public void Jet_DeleteEtoile_ImportDunFichierDansUneTable()
        {
            // EtapTrait.ParamTriEtTablesLeg.cs (CreerTable): the file is loaded, then its header and blank lines deleted.
            string fichier = Path.Combine(dir, "legsta.txt");
            // Four lines: a header, two data lines and a blank line; the last data line has no
            // Description.
            File.WriteAllLines(fichier, new[] { "DatSta;Champ;Donnée;Description", "20240101;A;1;un", "", "20240102;B;2" });
            BDLib lib = new BDLib("Data Source=" + bd);
            string table = "Export_Leg";
            // The table is dropped if present and rebuilt with text columns, so the load starts
            // from an empty table.
            if (lib.TableExiste(table))
                lib.ExecuterRequete("drop Table " + table);
            lib.ExecuterRequete("create table " + table + " ( DatSta TEXT, Champ TEXT, Donnée TEXT, Description TEXT ) ");
            lib.charger_donnees_dans_table(fichier, table, 1);
            // DELETE * is Jet's form; the two deletes remove the header row and the row from the
            // blank line, leaving two rows.
            lib.ExecuterRequete("Delete * from " + table + " where DatSta = 'DatSta'");
            lib.ExecuterRequete("Delete * from " + table + " where DatSta = ''");
            DataTable dt = lib.getDataTable("SELECT * FROM Export_Leg ORDER BY DatSta", "T");
            Assert.AreEqual(2, dt.Rows.Count);
            // The missing Description reads back as an empty string, not null.
            Assert.AreEqual(new object[] { "20240102", "B", "2", "" }, dt.Rows[1].ItemArray);
            // A table that does not exist is created from the file's first line.
            Assert.IsTrue(lib.ImporterFichier(fichier, "UM_TYP_ORU", 1));
            // The created table returns three rows for Champ from the four-line file.
            Assert.AreEqual(3, lib.getDataTable("SELECT Champ FROM UM_TYP_ORU", "T").Rows.Count);
            // A missing source file is reported by false.
            Assert.IsFalse(lib.ImporterFichier(Path.Combine(dir, "absent.txt"), "UM_TYP_ORU", 1));
        }

        [Test]
        public void Jet_OuiNon_TableDesUEM()
        {
            // TraitUM.ControlesValeurs.cs (RecreeTableListeUM): Jet's Yes/No columns; a second creation fails.
            string creation = "Create TABLE UEM(UEMco TEXT(2)," + "UEMfo Yes/No," + "UEMnombre DOUBLE NULL," + "UEMmodele TEXT(1) NULL," + "UEMadapRea YES/NO," + "UEMseHAD1A7j YES/NO" + ");";
            AccesBD acces = new AccesBD("Data Source=" + bd);
            // The second CREATE, on an existing table, is reported by false without throwing.
            Assert.IsTrue(acces.doREQ_ACT(creation));
            Assert.IsFalse(acces.doREQ_ACT(creation));
            acces.ExecuteNonQuery("INSERT INTO UEM (UEMco, UEMfo, UEMnombre) VALUES ('01', 1, 2.5)");
            // A Yes/No column reads back as bool, so the 1 inserted gives true.
            Assert.AreEqual(true, acces.getDataTable("SELECT UEMfo FROM UEM", "UEM").Rows[0][0]);
        }

        [Test]
        public void Jet_IifMid_BaseAttacheeEtVueDesCorrespondances()
        {
            // EtapTrait.TraitementSejours.cs: the extracted database is attached as DbSource; V_RUM_COR reads CORRespM.
            string rout = Path.Combine(dir, "ROUT.mdb");
            File.WriteAllBytes(rout, new byte[0]);
            // ROUT.mdb gets its table through its own AccesBD before being attached.
            new AccesBD("Data Source=" + rout).ExecuteNonQuery("CREATE TABLE INFOCOURANTES (NOFINESS TEXT)");
            BDLib lib = new BDLib("Data Source=" + bd);
            lib.ExecuteSql("OPEN");
            // Once ROUT.mdb is attached under the name DbSource, its INFOCOURANTES table answers
            // to TableExiste on the main base.
            lib.AttacherBase(rout, "DbSource", 1);
            Assert.IsTrue(lib.BaseAttachee("DbSource"));
            Assert.IsTrue(lib.TableExiste("INFOCOURANTES"));
            // Attaching a file in a missing folder does not throw; it only leaves the name
            // unattached.
            lib.AttacherBase(Path.Combine(dir, "absent", "x.mdb"), "Autre", 1);
            Assert.IsFalse(lib.BaseAttachee("Autre"));

            lib.ExecuteNonQuery("CREATE TABLE CORRespM (CNI101T TEXT, CNI131 TEXT, CNI133 TEXT, CNI136 TEXT, CNI13D TEXT, CNI134 TEXT)");
            lib.ExecuteNonQuery("INSERT INTO CORRespM VALUES ('R1', 'GHS   0123', 'RSA   0456', ' ', 'EXH    0789', '1')");
            lib.ExecuteNonQuery("INSERT INTO CORRespM VALUES ('R2', ' ', 'RSA   0456', ' ', 'EXH    0789', '1')");
            // The view may not exist yet; the test goes on whether this drop succeeds or not.
            lib.ExecuteSql("drop view V_RUM_COR");
            // Mid is 1-based. 'GHS   0123' has six characters before the number, so Mid(...,7)
            // gives 0123, and 'EXH    0789' has seven, hence Mid(...,8). A single space means no
            // value and gives Null. RUM_GHS_CALCUL takes the RSA code when CNI131 and CNI133 are
            // both set, otherwise the whole CNI13D.
            lib.ExecuteSql("CREATE VIEW V_RUM_COR AS SELECT CORRespM.CNI101T as RUM_NUMERORUM" +
                 ",IIF(CORRespM.CNI131 <> ' ',Mid(CORRespM.CNI131,7),Null)  as RUM_GHS" +
                 ",IIF(CORRespM.CNI133 <> ' ',Mid(CORRespM.CNI133,7),Null) as RUM_GHS_RSA" +
                 ",IIF(CORRespM.CNI136 <> ' ',Mid(CORRespM.CNI136,7),Null) as RUM_GHS_NIVALO" +
                 ",IIF(CORRespM.CNI13D <> ' ',Mid(CORRespM.CNI13D,8),Null) as RUM_GHS_EXHAUSTIF" +
                 ",IIF((CORRespM.CNI131 <> ' ' And CORRespM.CNI133 <> ' '),Mid(CORRespM.CNI133,7),(CORRespM.CNI13D)) as RUM_GHS_CALCUL" +
                 ",CORRespM.CNI134 as RUM_COEF_UM" +
                 " FROM CORRespM");
            DataTable dt = lib.getDataTable("SELECT * FROM V_RUM_COR ORDER BY RUM_NUMERORUM", "V");
            Assert.AreEqual(new object[] { "R1", "0123", "0456", DBNull.Value, "0789", "0456", "1" }, dt.Rows[0].ItemArray);
            // R2 has a blank CNI131, so RUM_GHS is null and RUM_GHS_CALCUL falls back to CNI13D
            // unchanged.
            Assert.AreEqual(new object[] { DBNull.Value, "EXH    0789" }, new[] { dt.Rows[1]["RUM_GHS"], dt.Rows[1]["RUM_GHS_CALCUL"] });
        }

        [Test]
        public void GestionBDD_CreerTablesAutomatisations()
        {
            // GestionBDD reads Fic.bddGenrsa once, when first used.
            string avant = Fic.bddGenrsa;
            // The path is set before GestionBDD is first used and restored in finally, whatever
            // the call does.
            Fic.bddGenrsa = bd;
            try
            {
                Type t = typeof(SchemaBd).Assembly.GetType("Quatevia.GENRSA.Metier.Automatisation.GestionBDD");
                // A static method with no arguments, reached by reflection because GestionBDD is
                // looked up by name.
                t.GetMethod("CreerTablesAutomatisations").Invoke(null, null);
            }
            finally
            {
                Fic.bddGenrsa = avant;
            }
            BDLib lib = new BDLib("Data Source=" + bd);
            Assert.IsTrue(lib.TableExiste("FICHIER"));
            Assert.IsTrue(lib.TableExiste("FICHIER_LIGNE"));
        }
    }
}
