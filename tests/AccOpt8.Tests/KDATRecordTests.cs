/*
 * Round trips a KDAT row through KDAT_DAL by the text form of its 16-byte ID, inserts and deletes
 * a KUIT row, and checks that a failing ADXWalk leaves the KDAT rows in place. The text from
 * GUIDConvert has the same "0x" plus 32 uppercase hex digits form that TestDatabase.Id builds.
 * This lets a row added by AddData be read back by that ID.
 */
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // KDAT and KUIT records written and removed by KDAT_DAL and KUIT_DAL, and ADXWalk's failed walk.
    public class KDATRecordTests
    {
        [Fact]
        public void KDATIsInsertedUpdatedReadAndDeletedByItsID()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBKDAT", out _, upgrade: false);
            byte[] id = new byte[16];
            id[0] = 0xAB;
            id[15] = 0x01;
            string text = null;
            // The text, "0xAB" followed by 28 zeros and "01", is the key that DetailKDAT_DAL and
            // DeleteKDAT_DAL use to find the row.
            new OPT8ADX_DAL().GUIDConvert(id, ref text);

            Assert.True(KDAT_DAL.InsertKDAT_DAL(new KDAT { KDAT_UseStatus = 1, KDAT_DATT_ID = id, KDAT_DATT_KaisyaName = "甲社", KDAT_DATT_KishuDate = 20240401, KDAT_DATT_Kessanki = 3 }));
            KDAT kdat = KDAT_DAL.DetailKDAT_DAL(text);
            Assert.Equal(id, kdat.KDAT_DATT_ID);
            Assert.Equal("甲社", kdat.KDAT_DATT_KaisyaName);
            Assert.Equal(20240401, kdat.KDAT_DATT_KishuDate);
            // The number read back through the ID also finds the same row through
            // GetKDATInfoByKDATNo.
            Assert.Equal(kdat.KDAT_No, (int)KDAT_DAL.GetKDATInfoByKDATNo(kdat.KDAT_No).Rows[0]["KDAT_No"]);

            kdat.KDAT_DATT_KaisyaName = "乙社";
            kdat.KDAT_DATT_Kessanki = 4;
            Assert.True(KDAT_DAL.UpdateKDAT_DAL(kdat));
            KDAT updated = KDAT_DAL.DetailKDAT_DAL(text);
            Assert.Equal("乙社", updated.KDAT_DATT_KaisyaName);
            Assert.Equal(4, updated.KDAT_DATT_Kessanki);

            Assert.True(KDAT_DAL.DeleteKDAT_DAL(text));
            // After the delete, DetailKDAT_DAL returns null for the ID instead of throwing.
            Assert.Null(KDAT_DAL.DetailKDAT_DAL(text));

            // A data set that AddData has just registered has only its ID and use state.
            long no = 0, use = 0;
            Assert.Equal(0, db.AddData(TestDatabase.Id(1), ref no, 1, ref use));
            KDAT added = KDAT_DAL.DetailKDAT_DAL(TestDatabase.Id(1));
            // The number AddData returned by ref matches the row's number, and the date it never
            // set reads 0.
            Assert.Equal(new[] { no, 1, 0 }, new long[] { added.KDAT_No, added.KDAT_UseStatus, added.KDAT_DATT_KishuDate });
            Assert.Null(added.KDAT_DATT_KaisyaName);
        }

        [Fact]
        public void KUITRowIsInsertedAndDeleted()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBKUIT", out _, upgrade: false);
            long no = TestDatabase.AddDataSet(db, 1);
            // Form id 50 is outside the 21 forms that AddDataSet's AddTable creates.
            string form = "SELECT * FROM KUIT WHERE KUIT_KDAT_No = " + no + " AND KUIT_UtiwakeID = 50";

            Assert.True(KUIT_DAL.InsertKUIT_DAL(new KUIT { KUIT_KDAT_No = (int)no, KUIT_UtiwakeID = 50, KUIT_EditID = 50, KUIT_TableName = "F20T", KUIT_UtiwakeName = "追加の内訳書", KUIT_Print = true, KUIT_MaxLineCnt = 20 }));
            System.Data.DataTable tb = TestDatabase.Select(db, form);
            Assert.Equal("追加の内訳書", tb.Rows[0]["KUIT_UtiwakeName"]);
            Assert.Equal(true, tb.Rows[0]["KUIT_Print"]);

            Assert.True(KUIT_DAL.DeleteKUIT_DAL((int)no, 50));
            Assert.Equal(0, TestDatabase.Count(db, form));
            // Only form 50 is deleted; the 21 rows made for the data set remain.
            Assert.Equal(21, TestDatabase.Count(db, "SELECT * FROM KUIT WHERE KUIT_KDAT_No = " + no));
        }

        [Fact]
        public void FailedWalkDeletesNoDataSet()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TDBWALK", out _, upgrade: false);
            TestDatabase.AddDataSet(db, 1);
            TestDatabase.AddDataSet(db, 2);
            long count = 0, prevNo = 0;
            int prevEnd = 0;

            // Mono can't marshal the walk's struct, so every walk fails here.
            Assert.Equal(-1, new OPT8ADX_DAL().ADXWalk(db, ref count, ref prevNo, ref prevEnd));
            // Both data sets are still there, so the failed walk deleted nothing.
            Assert.Equal(2, TestDatabase.Count(db, "SELECT * FROM KDAT"));
        }
    }
}
