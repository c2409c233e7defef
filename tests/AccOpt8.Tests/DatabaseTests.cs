/*
 * Runs the data-set lifecycle of OPT8DBIF_DAL on databases that TestDatabase.Open prepares, each
 * test under a name of its own. Data sets are registered through TestDatabase.AddDataSet, and the
 * results are checked with raw SQL through TestDatabase.Count and TestDatabase.Select. Most calls
 * answer 0 on success. SelectData and GetDataStatus answer 1 when they find something, and
 * negative codes mark a refusal. UpdateData takes its values from the static KDATDB fields, so
 * these are set before each call.
 */
using System.Data;
using System.Linq;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // Opening, registering, finding, copying and deleting data sets through OPT8DBIF_DAL.
    public class DatabaseTests
    {
        [Fact]
        public void FirstOpenCreatesTheDatabaseAndTheNextOneUpgradesIt()
        {
            // With upgrade and create turned off, the checks before the first OpenDB see the
            // seeded tables without the rows that OpenDB's upgrade adds. adx is kept for the
            // package type switch at the end.
            OPT8DBIF_DAL db = TestDatabase.Open("TDBOPEN", out OPT8ADX_DAL adx, upgrade: false, create: false);

            // KUMT already holds its 22 rows, but layout 400 has no IFMT rows until OpenDB runs.
            Assert.Equal(0, db.CheckExistTable());
            Assert.Equal(22, TestDatabase.Count(db, "SELECT * FROM KUMT"));
            Assert.Equal(0, TestDatabase.Count(db, "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = 400"));

            // The first OpenDB must add layouts 400 and 2400, the sort options and titles of 2400,
            // and exactly one field 13 of layout 16.
            Assert.Equal(0, db.OpenDB());
            Assert.NotEqual(0, TestDatabase.Count(db, "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = 400"));
            Assert.NotEqual(0, TestDatabase.Count(db, "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = 2400"));
            Assert.NotEqual(0, TestDatabase.Count(db, "SELECT * FROM STMT WHERE STMT_KUIT_EditID = 2400"));
            Assert.NotEqual(0, TestDatabase.Count(db, "SELECT * FROM TLMT WHERE TLMT_KUIT_EditID = 2400"));
            Assert.Equal(1, TestDatabase.Count(db, "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = 16 AND IFMT_No = 13"));

            // A third start adds nothing twice.
            int nRows = TestDatabase.Count(db, "SELECT * FROM IFMT");
            // The IFMT row count must not change, so the upgrade inside OpenDB may add only the
            // rows that are still missing.
            Assert.Equal(0, db.OpenDB());
            Assert.Equal(nRows, TestDatabase.Count(db, "SELECT * FROM IFMT"));

            // A layout 16 from before field 13 gets it, and its fields 7 and 11 their lengths.
            db.executeUpdateQuery("DELETE FROM IFMT WHERE IFMT_KUIT_EditID = 16 AND IFMT_No = 13");
            // Every length of layout 16 is set to 99 and field 13 is removed, so the next OpenDB
            // has to restore both the field and the lengths.
            db.executeUpdateQuery("UPDATE IFMT SET IFMT_Length = 99 WHERE IFMT_KUIT_EditID = 16");
            Assert.Equal(0, db.OpenDB());
            // ORDER BY IFMT_No returns fields 7, 11 and 13 in that order, so "12,11,11" means
            // length 12 for field 7 and 11 for fields 11 and 13.
            DataTable lengths = TestDatabase.Select(db, "SELECT IFMT_Length FROM IFMT WHERE IFMT_KUIT_EditID = 16 AND IFMT_No IN (7, 11, 13) ORDER BY IFMT_No");
            Assert.Equal("12,11,11", string.Join(",", lengths.Rows.Cast<DataRow>().Select(r => r[0])));

            // Once detached, the database is gone: a LAN client may not create it.
            Assert.Equal(0, db.DettachDB());
            // ClearAllPools drops the pooled connections to the detached database, so the next
            // OpenDB has to open a fresh connection.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            // PackageType 2 is the LAN client case from the comment above. With the database gone,
            // OpenDB must answer -2 rather than create it.
            adx.PackageType = 2;
            Assert.Equal(-2, db.OpenDB());
        }

        [Fact]
        public void DataSetIsRegisteredFoundAndUpdated()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBDATA", out OPT8ADX_DAL adx);
            // AddDataSet returns the KDAT number of data set 1, which the queries below filter on.
            long no = TestDatabase.AddDataSet(db, 1);

            // The forms of a registered data set are there already: adding them again fails.
            Assert.Equal(-1, db.AddTable(no));
            // Every registered data set gets one KUIT row for each of the 21 forms.
            Assert.Equal(21, TestDatabase.Count(db, "SELECT * FROM KUIT WHERE KUIT_KDAT_No = " + no));
            // All TotalLine flags are cleared. InitKUIT_TotalLine must then copy each row's value
            // back from the KUMT row with the same EditID, so the join finds no row that differs.
            db.executeUpdateQuery("UPDATE KUIT SET KUIT_TotalLine = 0");
            Assert.Equal(0, db.InitKUIT_TotalLine(no));
            Assert.Equal(0, TestDatabase.Count(db, "SELECT * FROM KUIT, KUMT WHERE KUIT_EditID = KUMT_EditID AND KUIT_TotalLine <> KUMT_TotalLine"));
            long dupNo = 0, use = 0;
            // Registering identifier 1 a second time answers -2. dupNo and use are passed by ref
            // but are not checked here.
            Assert.Equal(-2, db.AddData(TestDatabase.Id(1), ref dupNo, 1, ref use));

            long found = 0, status = 0;
            string account = "";
            // With check false, SelectData returns 1 and puts the KDAT number in found and the use
            // status 1 in status. An unregistered identifier (Id(2)) gives 0.
            Assert.Equal(1, db.SelectData(TestDatabase.Id(1), false, ref found, ref account, 0, ref status));
            Assert.Equal(no, found);
            Assert.Equal(1, status);
            Assert.Equal(0, db.SelectData(TestDatabase.Id(2), false, ref found, ref account, 0, ref status));

            // UpdateData reads these static fields. DetailKDAT_DAL returns them under other names:
            // DatAtEnd as KDAT_DATT_KimatuDate and Datkessanki as KDAT_DATT_Kessanki.
            KDATDB.KDAT_UseStatus = 3;
            KDATDB.KDAT_DATT_DatkaishaName = "株式会社テスト";
            KDATDB.KDAT_DATT_DatAtStart = 20240401;
            KDATDB.KDAT_DATT_DatAtEnd = 20250331;
            KDATDB.KDAT_DATT_Datkessanki = 5;
            KDATDB.KDAT_AccountOffice = "事務所";
            Assert.Equal(0, db.UpdateData(true));
            KDAT kdat = KDAT_DAL.DetailKDAT_DAL(TestDatabase.Id(1));
            Assert.Equal("株式会社テスト", kdat.KDAT_DATT_KaisyaName);
            Assert.Equal(20250331, kdat.KDAT_DATT_KimatuDate);
            Assert.Equal(5, kdat.KDAT_DATT_Kessanki);

            // An update that the server refuses (no company name given) is reported as failed.
            KDATDB.KDAT_DATT_DatkaishaName = null;
            KDATDB.KDAT_DATT_Datkessanki = 6;
            Assert.Equal(-1, db.UpdateData(true));
            // Kessanki stays 5 although 6 was set, so the refused update did not store it.
            Assert.Equal(5, KDAT_DAL.DetailKDAT_DAL(TestDatabase.Id(1)).KDAT_DATT_Kessanki);

            KDATDB.KDAT_UseStatus = 2;
            KDATDB.KDAT_DATT_DatkaishaName = "別名";
            // With false, UpdateData stores the use status 2, which GetDataStatus reports, but
            // leaves the company name unchanged.
            Assert.Equal(0, db.UpdateData(false));
            Assert.Equal(1, db.GetDataStatus(ref status));
            Assert.Equal(2, status);
            Assert.Equal("株式会社テスト", KDAT_DAL.DetailKDAT_DAL(TestDatabase.Id(1)).KDAT_DATT_KaisyaName);

            // A second data set, then every one released.
            TestDatabase.AddDataSet(db, 2);
            long count = 0;
            // GetDataCount counts both registered data sets.
            Assert.Equal(0, db.GetDataCount(ref count));
            Assert.Equal(2, count);
            // ResetData must set KDAT_UseStatus to 0 on every row, which the count of non-zero
            // rows checks.
            Assert.Equal(0, db.ResetData());
            Assert.Equal(0, TestDatabase.Count(db, "SELECT * FROM KDAT WHERE KDAT_UseStatus <> 0"));

            // Checking only takes a released data set into use.
            found = 0; status = 0; account = "";
            // With check true and status 3 requested, SelectData reports the earlier status 0 in
            // status and stores 3 in KDAT_UseStatus.
            Assert.Equal(1, db.SelectData(TestDatabase.Id(1), true, ref found, ref account, 3, ref status));
            Assert.Equal(0, status);
            Assert.Equal(1, TestDatabase.Count(db, "SELECT * FROM KDAT WHERE KDAT_UseStatus = 3"));
        }

        [Fact]
        public void DeleteRemovesLinesThenSettingsThenTheDataSet()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBDEL");
            long no = TestDatabase.AddDataSet(db, 1);
            string lines = "SELECT * FROM F10T WHERE F10T_KDAT_No = " + no;
            string kuit = "SELECT * FROM KUIT WHERE KUIT_KDAT_No = " + no;
            string cbit = "SELECT * FROM CBIT WHERE CBIT_KDAT_No = " + no;
            string kdat = "SELECT * FROM KDAT WHERE KDAT_No = " + no;

            // One F10T line and one CBIT entry give each delete level something to remove.
            Assert.True(F10T_DAL.InsertByUtiwakeID(new F10T { F10T_KDAT_No = (int)no, F10T_KUIT_UtiwakeID = 10, F10T_LineNo = 1, F10T_Name = "甲" }));
            Assert.True(CBIT_DAL.InsertCBITByID((int)no, 2, 1, "普通"));

            // Mode 0 removes only the detail lines. The 21 KUIT rows, the CBIT entry and the KDAT
            // row all stay.
            db.deleteData(no, 0);
            Assert.Equal(new[] { 0, 21, 1, 1 }, new[] { TestDatabase.Count(db, lines), TestDatabase.Count(db, kuit), TestDatabase.Count(db, cbit), TestDatabase.Count(db, kdat) });
            // Mode 1 also removes the form settings and the combo list, and keeps the KDAT row.
            db.deleteData(no, 1);
            Assert.Equal(new[] { 0, 0, 1 }, new[] { TestDatabase.Count(db, kuit), TestDatabase.Count(db, cbit), TestDatabase.Count(db, kdat) });
            // Mode 2 removes the KDAT row itself.
            db.deleteData(no, 2);
            Assert.Equal(0, TestDatabase.Count(db, kdat));
        }

        [Fact]
        public void CopyReplacesLinesAndSettingsOfTheTarget()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBCOPY");
            long from = TestDatabase.AddDataSet(db, 1);
            long to = TestDatabase.AddDataSet(db, 2);
            Assert.True(F10T_DAL.InsertByUtiwakeID(new F10T { F10T_KDAT_No = (int)from, F10T_KUIT_UtiwakeID = 10, F10T_LineNo = 1, F10T_Name = "元" }));
            Assert.True(F10T_DAL.InsertByUtiwakeID(new F10T { F10T_KDAT_No = (int)to, F10T_KUIT_UtiwakeID = 10, F10T_LineNo = 1, F10T_Name = "先" }));
            Assert.True(CBIT_DAL.InsertCBITByID((int)from, 2, 1, "普通"));
            // A print title changed only in the source shows, once copied, in the target's KUIT
            // row.
            db.executeUpdateQuery("UPDATE KUIT SET KUIT_PrintTitle = N'元の題' WHERE KUIT_KDAT_No = " + from + " AND KUIT_UtiwakeID = 1");

            // MasterCopyTable copies the settings (the KUIT title and the CBIT entry) but not the
            // lines, so the target's F10T line still reads 先.
            Assert.Equal(0, db.MasterCopyTable(from, to));
            Assert.Equal("元の題", TestDatabase.Select(db, "SELECT KUIT_PrintTitle FROM KUIT WHERE KUIT_KDAT_No = " + to + " AND KUIT_UtiwakeID = 1").Rows[0][0]);
            Assert.Equal(1, TestDatabase.Count(db, "SELECT * FROM CBIT WHERE CBIT_KDAT_No = " + to));
            Assert.Equal("先", TestDatabase.Select(db, "SELECT F10T_Name FROM F10T WHERE F10T_KDAT_No = " + to).Rows[0][0]);

            // copyTable replaces the target's lines with the source's. The target keeps its 21
            // KUIT rows, and the source keeps its own line.
            Assert.Equal(0, db.copyTable(from, to));
            Assert.Equal("元", TestDatabase.Select(db, "SELECT F10T_Name FROM F10T WHERE F10T_KDAT_No = " + to).Rows[0][0]);
            Assert.Equal(21, TestDatabase.Count(db, "SELECT * FROM KUIT WHERE KUIT_KDAT_No = " + to));
            Assert.Equal(1, TestDatabase.Count(db, "SELECT * FROM F10T WHERE F10T_KDAT_No = " + from));
        }

        [Fact]
        public void DefaultsComeFromKUMTRow9999()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBDEF");
            KUIT kuit = new KUIT();

            // GetUtiwakeDefault fills the KUIT passed by ref, ID 9999 included. Three flags come
            // back set and two come back clear.
            Assert.Equal(0, db.GetUtiwakeDefault(ref kuit));
            Assert.Equal(9999, kuit.KUIT_UtiwakeID);
            Assert.True(kuit.KUIT_Print && kuit.KUIT_AllTotalOPT && kuit.KUIT_TotalLine);
            Assert.False(kuit.KUIT_MoneySort || kuit.KUIT_MiniTotalOPT);
        }
    }
}
