/*
 * Calls DBConnection's parameterized query and stored-procedure methods on a freshly opened
 * database. It then checks the codes that OPT8DBIF_DAL's methods return once the KDAT table is
 * gone.
 */
using System.Data.SqlClient;
using AccOpt8DAL;
using AccOpt8DAL.SqlHelper;
using Xunit;

namespace AccOpt8.Tests
{
    // The DAL's own SqlClient calls as the SQL Server stand-in answers them.
    public class SqlServerTests
    {
        [Fact]
        public void ParametersAndProceduresReachTheServer()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBSQL", out _, upgrade: false);
            long no = TestDatabase.AddDataSet(db, 1);
            var conn = new DBConnection();

            var tb = conn.executeSelectQuery("SELECT * FROM KUMT WHERE KUMT_UtiwakeID = @ID AND KUMT_TableName = @Table",
                new[] { new SqlParameter("@ID", 16), new SqlParameter("@Table", "F16T") });
            Assert.Equal("C0AE04P", tb.Rows[0]["KUMT_JiveFormName"]);
            // A bit column comes back as bool, not as a number.
            Assert.IsType<bool>(tb.Rows[0]["KUMT_Print"]);

            // The procedure takes the data set number and a form id and returns exactly that data
            // set's single row for form 3.
            tb = conn.executeSelectStoreProc("sp_KUIT_Select", new[] { new SqlParameter("@no", (int)no), new SqlParameter("@utiwakeid", 3) });
            Assert.Equal(3, (int)tb.Rows[0]["KUIT_UtiwakeID"]);
            Assert.Equal(1, tb.Rows.Count);
        }

        [Fact]
        public void MissingTableIsError208()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBNOTAB", out _, upgrade: false);
            // Dropping KDAT makes every later query hit SQL Server's invalid-object error 208.
            db.executeUpdateQuery("DROP TABLE KDAT");
            long status = 0;
            var tb = new System.Data.DataTable();

            // The same missing table gives -4 from GetDataStatus but -1 from ExecuteDB and
            // CheckExistTable.
            Assert.Equal(-4, db.GetDataStatus(ref status));
            Assert.Equal(-1, db.ExecuteDB("SELECT * FROM KDAT", ref tb));
            Assert.Equal(-1, db.CheckExistTable());
        }
    }
}
