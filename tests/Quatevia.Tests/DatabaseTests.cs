using System.Data;
using System.Data.Common;
using System.IO;
using NUnit.Framework;
using QUATEVIA.API.PP.UTILS.BD;

namespace Quatevia.Tests
{
    /// <summary>The database layer: AccesBD/BDLib over the Jet stand-in, the Jet SQL the code sends, the schema.</summary>
    [TestFixture]
    public class DatabaseTests
    {
        string dir, bd;

        [SetUp]
        public void CreerBase()
        {
            dir = Path.Combine(Path.GetTempPath(), "qtest_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            bd = Path.Combine(dir, "base.mdb");
            File.WriteAllBytes(bd, new byte[0]);
        }

        [TearDown]
        public void SupprimerRepertoire()
        {
            Directory.Delete(dir, true);
        }

        [Test]
        public void AccesBD_ExecuteEtRelit()
        {
            AccesBD acces = new AccesBD("Data Source=" + bd);
            acces.ExecuteNonQuery("CREATE TABLE T_UM_EXH_RECAP (NIVEAU_RECAP TEXT(1), DATE_DEBUT_SEJOUR TEXT(8), NBJ_PRES DOUBLE)");
            acces.BDexecuteNonQuery("INSERT INTO T_UM_EXH_RECAP VALUES ('1', '20240105', 3)");
            acces.BDexecuteNonQuery("INSERT INTO T_UM_EXH_RECAP VALUES ('0', '20240101', 2)");
            DataTable dt = acces.getDataTable("SELECT NIVEAU_RECAP, DATE_DEBUT_SEJOUR, NBJ_PRES FROM T_UM_EXH_RECAP ORDER BY NIVEAU_RECAP, DATE_DEBUT_SEJOUR", "RECAP");
            Assert.AreEqual("RECAP", dt.TableName);
            Assert.AreEqual(2, dt.Rows.Count);
            Assert.AreEqual("20240101", dt.Rows[0]["DATE_DEBUT_SEJOUR"]);
            Assert.AreEqual(3.0, System.Convert.ToDouble(dt.Rows[1]["NBJ_PRES"]));
        }

        [Test]
        public void AccesBD_RequeteFausse_FauxOuErreur()
        {
            AccesBD acces = new AccesBD("Data Source=" + bd);
            Assert.IsFalse(acces.doREQ_ACT("DROP TABLE VERIF_A1_RSA"));
            Assert.Throws(Is.InstanceOf<DbException>(), () => acces.Execute("DROP TABLE VERIF_A1_RSA"));
            Assert.Throws(Is.InstanceOf<DbException>(), () => acces.RecInfo("SELECT * FROM UM", "UM"));
            Assert.IsFalse(new AccesBD("Data Source=" + Path.Combine(dir, "absente.mdb")).doREQ_ACT("CREATE TABLE A (B TEXT)"));
        }
    }
}
