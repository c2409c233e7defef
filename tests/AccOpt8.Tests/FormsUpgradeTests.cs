/*
 * Tests that OPT8DBIF_DAL's upgrade methods rewrite the form rows (KUIT), the period rows (F17T)
 * and the combo items (CBIT) of the current data set only. Each test opens a database with
 * upgrade: false, so the upgrade methods have not run yet. It registers one or two data sets with
 * TestDatabase.AddDataSet and alters rows to look like older data. It then calls one upgrade
 * method and reads the rows back with raw SQL. A second data set shows that rows outside the
 * current one are left as they were.
 */
using System.Linq;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // A data set's forms brought to newer layouts by OPT8DBIF_DAL.
    public class FormsUpgradeTests
    {
        /// <summary>
        /// Reads one column of the current data set's KUIT row for a form id; the column name is
        /// pasted into the SQL text, and Rows[0] throws if no row matches.
        /// </summary>
        static object Kuit(OPT8DBIF_DAL db, string column, int id) =>
            TestDatabase.Select(db, $"SELECT {column} FROM KUIT WHERE KUIT_KDAT_No = {KDATDB.KDAT_No} AND KUIT_UtiwakeID = {id}").Rows[0][0];

        [Fact]
        public void FormsMoveToThe2024LayoutsAndTitles()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFCONV", out _, upgrade: false);
            long other = TestDatabase.AddDataSet(db, 2);
            // The data set added last becomes current through KDATDB, so "no" is the one converted
            // and "other" is the one that must stay untouched.
            long no = TestDatabase.AddDataSet(db, 1);
            // STUFF replaces the two characters from position 2 with '09' in every data set's form
            // names, so a name of the shape 'CxxB01P' becomes 'C09B01P', like an old layout.
            db.executeUpdateQuery("UPDATE KUIT SET KUIT_JiveFormName = STUFF(KUIT_JiveFormName, 2, 2, '09')");
            // Form 9 gets a name of its own; the assertions below show the converter keeps both
            // its name and its EditID 9.
            db.executeUpdateQuery("UPDATE KUIT SET KUIT_JiveFormName = 'C09H04P' WHERE KUIT_UtiwakeID = 9");
            // An extra form 22 with an unusual letter X and EditID 3 checks a form outside the set
            // AddTable creates; it ends as EditID 2500 and 'C0BX22P'.
            Assert.True(KUIT_DAL.InsertKUIT_DAL(new KUIT { KUIT_KDAT_No = (int)no, KUIT_UtiwakeID = 22, KUIT_EditID = 3, KUIT_TableName = "F20T", KUIT_UtiwakeName = "追加", KUIT_JiveFormName = "C09X22P" }));

            db.ConvertKUITJFName(true);
            // Select keeps the id order, so each expected value lines up with ids 1, 2, 9, 17 and
            // 22: form 1 keeps EditID 1, forms 2, 17 and 22 get new ones, and form 9 is left
            // alone.
            Assert.Equal(new object[] { 1, 2400, 9, 3900, 2500 }, new[] { 1, 2, 9, 17, 22 }.Select(id => Kuit(db, "KUIT_EditID", id)));
            Assert.Equal(new object[] { "C0AB01P", "C0BB02P", "C09H04P", "C0BF01P", "C0BX22P" }, new[] { 1, 2, 9, 17, 22 }.Select(id => Kuit(db, "KUIT_JiveFormName", id)));
            // The other data set's form 1 still has the '09' name, so only the current data set
            // was converted.
            Assert.Equal("C09B01P", TestDatabase.Select(db, $"SELECT KUIT_JiveFormName FROM KUIT WHERE KUIT_KDAT_No = {other} AND KUIT_UtiwakeID = 1").Rows[0][0]);

            // A title is renamed only where it still has the old name.
            db.executeUpdateQuery($"UPDATE KUIT SET KUIT_PrintTitle = N'独自の題' WHERE KUIT_UtiwakeID = 12 AND KUIT_KDAT_No = {no}");
            // Form 12 has its name changed from the old text to the new one, while its print
            // title, already changed above, is kept.
            db.ConvertKUITTitle(12, "源泉所得税預り金の内訳", "源泉所得税預り金の内訳書");
            Assert.Equal(new object[] { "源泉所得税預り金の内訳書", "独自の題" }, new[] { Kuit(db, "KUIT_UtiwakeName", 12), Kuit(db, "KUIT_PrintTitle", 12) });
            // The other data set keeps the old name, so the rename is limited to the current data
            // set.
            Assert.Equal("源泉所得税預り金の内訳", TestDatabase.Select(db, $"SELECT KUIT_UtiwakeName FROM KUIT WHERE KUIT_KDAT_No = {other} AND KUIT_UtiwakeID = 12").Rows[0][0]);
        }

        [Fact]
        public void RentPeriodsLoseTheirDayOnOldFormsOrWhenAsked()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFF17T", out _, upgrade: false);
            long no = TestDatabase.AddDataSet(db, 1);
            // One period row of form 17 with full YYYYMMDD dates on the current data set.
            Assert.True(F17T_DAL.InsertByUtiwakeID(new F17T { F17T_KDAT_No = (int)no, F17T_KUIT_UtiwakeID = 17, F17T_LineNo = 1, F17T_P_Start = 20240415, F17T_P_End = 20250320 }));
            string period = "SELECT F17T_P_Start, F17T_P_End FROM F17T WHERE F17T_KDAT_No = " + no;

            // A new data set has the new form 16 and keeps its days unless asked.
            Assert.True(db.IsNewData());
            db.UpdateF17T(false);
            Assert.Equal(new object[] { 20240415, 20250320 }, TestDatabase.Select(db, period).Rows[0].ItemArray);
            // Asking clears the day to 00: 20240415 becomes 20240400 and 20250320 becomes
            // 20250300.
            db.UpdateF17T(true);
            Assert.Equal(new object[] { 20240400, 20250300 }, TestDatabase.Select(db, period).Rows[0].ItemArray);

            // The start is given a day again, because the previous call has already cleared both
            // days.
            db.executeUpdateQuery("UPDATE F17T SET F17T_P_Start = 20230101");
            // Giving form 16 an old-layout name makes IsNewData false, and on such data UpdateF17T
            // clears the day even when not asked: 20230101 becomes 20230100.
            db.executeUpdateQuery("UPDATE KUIT SET KUIT_JiveFormName = 'C09E04P' WHERE KUIT_UtiwakeID = 16");
            Assert.False(db.IsNewData());
            db.UpdateF17T(false);
            Assert.Equal(20230100, TestDatabase.Select(db, period).Rows[0][0]);
        }

        [Fact]
        public void DuplicateComboItemsAreRemovedAndRenumbered()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFCBDUP", out _, upgrade: false);
            long other = TestDatabase.AddDataSet(db, 2);
            long no = TestDatabase.AddDataSet(db, 1);
            foreach (long n in new[] { no, other })
            {
                // Both data sets get combo 2 with 普通 twice, at numbers 1 and 5, and 当座 at 2.
                CBIT_DAL.InsertCBITByID((int)n, 2, 1, "普通");
                CBIT_DAL.InsertCBITByID((int)n, 2, 2, "当座");
                CBIT_DAL.InsertCBITByID((int)n, 2, 5, "普通");
            }
            // Combo 3 has a single item at number 4 and no duplicate.
            CBIT_DAL.InsertCBITByID((int)no, 3, 4, "定期");

            db.CBIT_DeleteDuplicate();
            var list = CBIT_DAL.GetCBITDataByCBIT_ID((int)no, 2).Rows.Cast<System.Data.DataRow>();
            // Names are sorted before comparing, so the check does not rely on the order the rows
            // come back in.
            Assert.Equal(new[] { "当座", "普通" }, list.Select(r => (string)r["CBIT_ListName"]).OrderBy(s => s));
            Assert.Equal(new[] { 1, 2 }, list.Select(r => System.Convert.ToInt32(r["CBIT_ListNo"])));
            // Combo 3's item keeps number 4, so this combo, which has no duplicates, is not
            // renumbered.
            Assert.Equal(4, System.Convert.ToInt32(CBIT_DAL.GetCBITDataByCBIT_ID((int)no, 3).Rows[0]["CBIT_ListNo"]));
            // The other data set still has all three items, so duplicates are removed only from
            // the current data set.
            Assert.Equal(3, CBIT_DAL.GetCBITDataByCBIT_ID((int)other, 2).Rows.Count);
        }
    }
}
