/*
 * Reads the form settings tables through the BLL classes: KUIT through KUIT_BLL, sort options in
 * STMT, titles in TLMT, combo lists in CBIT, and field layouts in IFMT through IFMT_BLL and
 * UchiwakeData_BLL. Most tests open with the upgrade turned off and see only the seeded layouts.
 * PrintLayoutFieldsTypesAndTitles opens with the upgrade because it reads print layouts such as
 * 1600, which OpenDB adds. Several results come back as null instead of an empty list when nothing
 * matches.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AccOpt8BLL;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // Form settings, sort options, titles, combo lists and print layouts, as SACCOPT8DB and the
    // upgrade methods seed them.
    public class FormsLayoutTests
    {
        [Fact]
        public void FormSettingsAreReadWithTheirLineStateAndUpdated()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFKUIT", out _, upgrade: false);
            int no = (int)TestDatabase.AddDataSet(db, 1);
            Assert.True(F03T_DAL.InsertByUtiwakeID(new F03T { F03T_KDAT_No = no, F03T_KUIT_UtiwakeID = 3, F03T_LineNo = 1, F03T_Name = "甲" }));
            // The stored count of 10 does not come back for every form. Forms 3 and 6 read as 26
            // and 24, and only form 7 reads as 10.
            Assert.True(db.executeUpdateQuery("UPDATE KUIT SET KUIT_MaxLineCnt = 10 WHERE KUIT_UtiwakeID IN (3, 6, 7)"));

            List<KUIT> forms = KUIT_BLL.GetAllKUITInfo(no);
            Assert.Equal(21, forms.Count);
            Assert.Equal(new[] { 26, 24, 10 }, new[] { forms[2].KUIT_MaxLineCnt, forms[5].KUIT_MaxLineCnt, forms[6].KUIT_MaxLineCnt }.Select(x => (int)x));
            // Only form 3, the one holding a line, comes back with KUIT_RecordNo 1.
            Assert.Equal(new[] { 3 }, forms.Where(k => k.KUIT_RecordNo == 1).Select(k => k.KUIT_UtiwakeID));
            // A data set number with no KUIT rows gives null, not an empty list.
            Assert.Null(KUIT_BLL.GetAllKUITInfo(no + 1));
            // Form 21 keeps its lines in table F20T.
            Assert.Equal("F20T", KUIT_BLL.GetTableNameByUtiwakeID(no, 21));

            KUIT form = forms[0];
            form.KUIT_PrintTitle = "預金の内訳";
            form.KUIT_MoneySort = true;
            form.KUIT_STMT_No = 2;
            Assert.True(KUIT_BLL.UpdateKUIT(form));
            forms = KUIT_BLL.GetAllKUITInfo(no);
            KUIT read = forms[0];
            // KUIT_ZeiFormDisp reads back as the full-width "１" and KUIT_DetailName as "",
            // although neither was set here.
            Assert.Equal(("預金の内訳", true, 2, "１", ""), (read.KUIT_PrintTitle, read.KUIT_MoneySort, (int)read.KUIT_STMT_No, read.KUIT_ZeiFormDisp, read.KUIT_DetailName));
            Assert.Equal("受取手形の内訳書", forms[1].KUIT_PrintTitle);

            // A form without a print title is stored with none.
            forms[1].KUIT_PrintTitle = null;
            Assert.True(KUIT_BLL.UpdateKUIT(forms[1]));
            Assert.Equal("", KUIT_BLL.GetAllKUITInfo(no)[1].KUIT_PrintTitle);
        }

        [Fact]
        public void SortOptionsAndTitlesOfALayout()
        {
            TestDatabase.Open("TFSORT", out _, upgrade: false);

            // Layout 5 has sort options 0 to 4. Option 4 sorts by field 2, then field 1, with
            // STMT_CurFieldBit false.
            List<STMT> sorts = STMT_BLL.GetAllSTMTInfo(5);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, sorts.Select(s => (int)s.STMT_SortNo));
            Assert.Equal(("貸付先別＋長期／短期", "2,1", false), (sorts[4].STMT_SortTitle, sorts[4].STMT_FieldNo, sorts[4].STMT_CurFieldBit));
            // An unknown layout gives null.
            Assert.Null(STMT_BLL.GetAllSTMTInfo(99));
            Assert.Equal("5,6", STMT_BLL.GetFieldNoBySortNo(2, 3));

            // Layout 2 has three titles. GetTLMTFieldNo and GetTLMTListName count titles from 1,
            // so title 3 gives "5,6", and an unknown number gives empty strings rather than null.
            Assert.Equal(new[] { "1", "2", "5,6" }, TLMT_BLL.LoadTLMT(2).Select(t => t.TLMT_FieldNo));
            Assert.Null(TLMT_BLL.LoadTLMT(99));
            Assert.Equal(3, TLMT_BLL.GetTLMTCount(2));
            Assert.Equal(("5,6", "振出人別"), (TLMT_BLL.GetTLMTFieldNo(2, 3), TLMT_BLL.GetTLMTListName(2, 2)));
            Assert.Equal(("", ""), (TLMT_BLL.GetTLMTFieldNo(2, 9), TLMT_BLL.GetTLMTListName(2, 9)));
        }

        [Fact]
        public void ComboListIsReadInListOrderAndReplaced()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFCBIT", out _, upgrade: false);
            int no = (int)TestDatabase.AddDataSet(db, 1);
            // The entries go in out of order, and GetCBITDataByCBIT_ID returns them by
            // CBIT_ListNo.
            Assert.True(CBIT_DAL.InsertCBITByID(no, 23, 2, "乙銀行"));
            Assert.True(CBIT_DAL.InsertCBITByID(no, 23, 1, "甲銀行"));
            Assert.True(CBIT_DAL.InsertCBITByID(no, 24, 1, "本店"));

            DataTable tb = CBIT_DAL.GetCBITDataByCBIT_ID(no, 23);
            Assert.Equal(new object[] { "甲銀行", "乙銀行" }, tb.Rows.Cast<DataRow>().Select(r => r["CBIT_ListName"]));
            Assert.Equal(2, System.Convert.ToInt32(tb.Rows[1]["CBIT_ListNo"]));

            // Deleting list 23 leaves list 24 of the same data set in place.
            Assert.True(CBIT_DAL.DeleteCBITByID(no, 23));
            Assert.Equal(0, CBIT_DAL.GetCBITDataByCBIT_ID(no, 23).Rows.Count);
            Assert.Equal(1, CBIT_DAL.GetCBITDataByCBIT_ID(no, 24).Rows.Count);
        }

        [Fact]
        public void LayoutIsReadInFieldOrder()
        {
            TestDatabase.Open("TFIFMT", out _, upgrade: false);

            // GetN010ListHeaderInfo fills the static IFMT_BLL.lstIFMT rather than returning a
            // list, so the assertions read that field.
            IFMT_BLL.GetN010ListHeaderInfo(2);
            Assert.Equal(Enumerable.Range(0, 11), IFMT_BLL.lstIFMT.Select(f => f.IFMT_No));
            IFMT date = IFMT_BLL.lstIFMT[3];
            // Field 3 of layout 2 is 振出年月日, with Attribute1 3, Attribute3 1 and length 11.
            Assert.Equal((2, "振出年月日", 3, 1, 11), (date.IFMT_KUIT_EditID, date.IFMT_Name, (int)date.IFMT_Attribute1, (int)date.IFMT_Attribute3, (int)date.IFMT_Length));
        }

        [Fact]
        public void PrintLayoutFieldsTypesAndTitles()
        {
            TestDatabase.Open("TFPRINT");

            // Form 16 prints with layout 1600, whose field 11 is named 業績連動給与.
            List<string> titles = UchiwakeData_BLL.GetTitlePrint(16);
            Assert.Equal(13, titles.Count);
            Assert.Equal(("業績連動給与", "退職給与"), (titles[10], titles[12]));
            Assert.Equal(new[] { "振出人", "振出年月日" }, UchiwakeData_BLL.GetTitlePrint(2).Take(2));

            // PrintOut still answers true for field 99, which layout 2 does not have.
            Assert.Equal((true, false, true), (UchiwakeData_BLL.PrintOut(2, 1), UchiwakeData_BLL.PrintOut(2, 2), UchiwakeData_BLL.PrintOut(2, 99)));
            // GetListType gives one value for each of layout 2's eleven fields, fields 0 to 10.
            Assert.Equal(new[] { -1, -1, 1, 3, 3, 4, 4, 2, 1, 1, 1 }, UchiwakeData_BLL.GetListType(2));

            // A date of length 11 (yy/mm/dd) gives 333, of length 12 (yy/mm) 33; form 15 uses layout
            // 1500, which has no floor area field.
            Assert.Equal("415123334221133", UchiwakeData_BLL.GetFieldInfo(8));
            Assert.Equal("1114122511", UchiwakeData_BLL.GetFieldInfo(15));

            // Form 16's money fields are list indexes 7 to 13.
            Assert.Equal(new[] { 7, 8, 9, 10, 11, 12, 13 }, UchiwakeData_BLL.GetListIndexMoney(16));
        }

        [Fact]
        public void LineWithOnlyZerosOrSkippedFieldsIsEmpty()
        {
            TestDatabase.Open("TFNULL", out _, upgrade: false);

            // Form 2's values start at the drawer (field 2): drawer, two dates, bank, branch, amount …
            var values = new List<string> { " ", "0", "0", "", "", "0", "", "", "", "" };
            // A blank, empty strings and "0" all count as no value, so CheckNullData answers
            // false. A date at index 2 makes it answer true.
            Assert.False(UchiwakeData_BLL.CheckNullData(2, values));
            values[2] = "20240430";
            Assert.True(UchiwakeData_BLL.CheckNullData(2, values));

            // Form 5 leaves out its collateral (the seventh value) as well.
            Assert.False(UchiwakeData_BLL.CheckNullData(5, new List<string> { "", "", "", "0", "0", "0", "担保あり", "" }));
            Assert.True(UchiwakeData_BLL.CheckNullData(5, new List<string> { "", "", "", "0", "0", "1.5", "", "" }));
        }
    }
}
