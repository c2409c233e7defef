/*
 * Checks the SQL that UchiwakeData_BLL builds, MakeSQL for subtotals and MakeSQL_Sort for sorted
 * lists, by running it through GetUtiwakeDataMiniTotal and GetUtiwakeDataSort. A comma-separated
 * list of field numbers picks the group or sort keys. Combo fields are ordered by their CBIT list
 * number, not by their text. MakeSQL also sets TitleFieldName, nTitleFileName and nMoneyField,
 * which the tests read after the call.
 */
using System.Data;
using System.Linq;
using AccOpt8BLL;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // Summary and sorted print queries built by UchiwakeData_BLL and run through UtiwakeData_DAL.
    public class FormsPrintQueryTests
    {
        static object[] Column(DataTable tb, string name) => tb.Rows.Cast<DataRow>().Select(r => r[name]).ToArray();

        /// <summary>
        /// MYTOTAL0 is the summed amount column of the subtotal query.
        /// </summary>
        static decimal[] Totals(DataTable tb) => tb.Rows.Cast<DataRow>().Select(r => System.Convert.ToDecimal(r["MYTOTAL0"])).ToArray();

        // Form 4: its kind (科目) is a combo field of list 4, ordered by the list, not by the text.
        static int Form4Lines()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFQRY4", out _, upgrade: false);
            int no = (int)TestDatabase.AddDataSet(db, 1);
            // List 4 gives 前渡金 number 1 and 仮払金 number 2, so every grouping or sort by kind puts
            // 前渡金 first.
            CBIT_DAL.InsertCBITByID(no, 4, 1, "前渡金");
            CBIT_DAL.InsertCBITByID(no, 4, 2, "仮払金");
            var lines = new[] { ("仮払金", "B商事", 100m), ("前渡金", "B商事", 200m), ("仮払金", "B商事", 50m), ("前渡金", "A商事", 30m), ("仮払金", "A商事", 5m) };
            for (int i = 0; i < lines.Length; i++)
            {
                Assert.True(F04T_DAL.InsertByUtiwakeID(new F04T { F04T_KDAT_No = no, F04T_KUIT_UtiwakeID = 4, F04T_LineNo = i + 1, F04T_Kind = lines[i].Item1, F04T_Name = lines[i].Item2, F04T_Money = lines[i].Item3 }));
            }
            return no;
        }

        [Fact]
        public void SummaryOfComboAndPlainFieldIsGroupedInListOrder()
        {
            int no = Form4Lines();

            // Grouping by 1,2 means kind, then name: 前渡金 A商事 30, 前渡金 B商事 200, 仮払金 A商事 5, and 仮払金
            // B商事 100+50=150.
            string sql = UchiwakeData_BLL.MakeSQL("F04T", 0, no, 4, 4, "1,2");
            DataTable tb = UtiwakeData_DAL.GetUtiwakeDataMiniTotal(sql, no, 4);

            Assert.Equal(new object[] { "前渡金", "前渡金", "仮払金", "仮払金" }, Column(tb, "F04T_Kind"));
            Assert.Equal(new object[] { "A商事", "B商事", "A商事", "B商事" }, Column(tb, "F04T_Name"));
            Assert.Equal(new[] { 30m, 200m, 5m, 150m }, Totals(tb));
            Assert.Equal(new[] { "F04T_Kind", "F04T_Name" }, UchiwakeData_BLL.TitleFieldName.Take(UchiwakeData_BLL.nTitleFileName));
            Assert.Equal(1, UchiwakeData_BLL.nMoneyField);

            // The plain field first, then the combo field.
            tb = UtiwakeData_DAL.GetUtiwakeDataMiniTotal(UchiwakeData_BLL.MakeSQL("F04T", 0, no, 4, 4, "2,1"), no, 4);
            Assert.Equal(new[] { 30m, 5m, 200m, 150m }, Totals(tb));

            // Five fields, the most that the list takes.
            tb = UtiwakeData_DAL.GetUtiwakeDataMiniTotal(UchiwakeData_BLL.MakeSQL("F04T", 0, no, 4, 4, "1,2,3,4,6"), no, 4);
            Assert.Equal(new[] { 30m, 200m, 5m, 150m }, Totals(tb));
            Assert.Equal(5, UchiwakeData_BLL.nTitleFileName);
        }

        [Fact]
        public void SortByComboFieldThenNameThenAmount()
        {
            int no = Form4Lines();
            var kuit = new KUIT { KUIT_KDAT_No = no, KUIT_UtiwakeID = 4, KUIT_EditID = 4, KUIT_TableName = "F04T", KUIT_MoneySort = true };

            DataTable tb = UtiwakeData_DAL.GetUtiwakeDataSort(UchiwakeData_BLL.MakeSQL_Sort(kuit, "1,2"));
            Assert.Equal(new object[] { 4, 2, 5, 1, 3 }, Column(tb, "F04T_LineNo"));

            // A list that ends early orders by the keys before the 0, then by amount.
            tb = UtiwakeData_DAL.GetUtiwakeDataSort(UchiwakeData_BLL.MakeSQL_Sort(kuit, "1,0"));
            Assert.Equal(new object[] { 2, 4, 1, 3, 5 }, Column(tb, "F04T_LineNo"));

            kuit.KUIT_MoneySort = false;
            // With no keys and no money sort, MakeSQL_Sort returns an empty string instead of a
            // query.
            Assert.Equal("", UchiwakeData_BLL.MakeSQL_Sort(kuit, "0"));
        }

        // Form 1: bank, branch and kind are combo fields, so the second one joins CBIT again as
        // CBIT_1 and the third as CBIT_2.
        [Fact]
        public void EachComboFieldJoinsItsList()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFQRY1", out _, upgrade: false);
            int no = (int)TestDatabase.AddDataSet(db, 1);
            CBIT_DAL.InsertCBITByID(no, 23, 1, "Z銀行");
            CBIT_DAL.InsertCBITByID(no, 23, 2, "A銀行");
            CBIT_DAL.InsertCBITByID(no, 24, 1, "本店");
            CBIT_DAL.InsertCBITByID(no, 24, 2, "駅前");
            CBIT_DAL.InsertCBITByID(no, 1, 1, "普通");
            CBIT_DAL.InsertCBITByID(no, 1, 2, "当座");
            var lines = new[] { ("A銀行", "本店", 10m, "当座"), ("Z銀行", "駅前", 20m, "普通"), ("Z銀行", "本店", 40m, "普通"), ("A銀行", "本店", 80m, "普通") };
            for (int i = 0; i < lines.Length; i++)
            {
                Assert.True(F01T_DAL.InsertByUtiwakeID(new F01T { F01T_KDAT_No = no, F01T_KUIT_UtiwakeID = 1, F01T_LineNo = i + 1, F01T_Bank = lines[i].Item1, F01T_Branch = lines[i].Item2, F01T_Money = lines[i].Item3, F01T_Kind = lines[i].Item4, F01T_LastIndex = i == 3 }));
            }
            // DB field 4 of F01T is the bank column. Field number 10 has no column and gives "".
            Assert.Equal("F01T_Bank", UtiwakeData_DAL.GetColumnNameByTableNameWithDBFieldNo("F01T", 4));
            Assert.Equal("", UtiwakeData_DAL.GetColumnNameByTableNameWithDBFieldNo("F01T", 10));

            DataTable tb = UtiwakeData_DAL.GetUtiwakeDataMiniTotal(UchiwakeData_BLL.MakeSQL("F01T", 0, no, 1, 1, "1,2"), no, 1);
            Assert.Equal(new object[] { "Z銀行", "Z銀行", "A銀行" }, Column(tb, "F01T_Bank"));
            Assert.Equal(new object[] { "本店", "駅前", "本店" }, Column(tb, "F01T_Branch"));
            Assert.Equal(new[] { 40m, 20m, 90m }, Totals(tb));
            tb = UtiwakeData_DAL.GetUtiwakeDataMiniTotal(UchiwakeData_BLL.MakeSQL("F01T", 0, no, 1, 1, "1,2,3"), no, 1);
            // Adding the kind splits A銀行 本店 into 普通 80 and then 当座 10.
            Assert.Equal(new object[] { "普通", "普通", "普通", "当座" }, Column(tb, "F01T_Kind"));
            Assert.Equal(new[] { 40m, 20m, 80m, 10m }, Totals(tb));

            var kuit = new KUIT { KUIT_KDAT_No = no, KUIT_UtiwakeID = 1, KUIT_EditID = 1, KUIT_TableName = "F01T" };
            tb = UtiwakeData_DAL.GetUtiwakeDataSort(UchiwakeData_BLL.MakeSQL_Sort(kuit, "1,2"));
            Assert.Equal(new object[] { 3, 2, 1, 4 }, Column(tb, "F01T_LineNo"));
        }
    }
}
