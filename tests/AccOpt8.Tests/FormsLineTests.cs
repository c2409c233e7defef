/*
 * Writes each form's detail lines through its own FnnT_DAL class, reached by reflection, and reads
 * them back through UtiwakeData_DAL.GetUtiwakeData. IClassFixture creates FormsLineDatabase once
 * for the class, so every test shares one database and one data set. The tests stay apart because
 * each form writes rows under its own UtiwakeID. Line builds a line, Call runs a static DAL method
 * by name, and AssertLines compares every property of the expected lines with the returned rows,
 * in order.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // One data set for all the line tests: each form keeps its lines apart by UtiwakeID.
    public class FormsLineDatabase
    {
        /// <summary>
        /// Opened with the upgrade turned off. The data set's KDAT number is kept in No for every
        /// test.
        /// </summary>
        public readonly OPT8DBIF_DAL Db = TestDatabase.Open("TFLINE", out _, upgrade: false);
        public readonly int No;

        public FormsLineDatabase() => No = (int)TestDatabase.AddDataSet(Db, 1);
    }

    // Detail lines of every form, written by its FnnT_DAL and read back by UtiwakeData_DAL.
    // F15T_Area, dropped from form 15, is always stored empty.
    public class FormsLineTests : IClassFixture<FormsLineDatabase>
    {
        readonly OPT8DBIF_DAL db;
        readonly int no;

        public FormsLineTests(FormsLineDatabase data)
        {
            db = data.Db;
            no = data.No;
        }

        // A line of form n with a value of its own in every field; seed tells lines and updates apart.
        object Line(int n, int lineNo, int seed)
        {
            // TestDatabase.Line fills the properties from seed. The key properties are then
            // overwritten, so the line belongs to data set no, form n and line number lineNo.
            object line = TestDatabase.Line($"F{n:00}T", seed);
            foreach (PropertyInfo p in line.GetType().GetProperties())
            {
                if (p.Name.EndsWith("_KDAT_No")) p.SetValue(line, no);
                else if (p.Name.EndsWith("_UtiwakeID")) p.SetValue(line, n);
                else if (p.Name.EndsWith("_LineNo")) p.SetValue(line, lineNo);
            }
            return line;
        }

        /// <summary>
        /// Returns null when the form's DAL class has no method of that name, and the UpdateLineNo
        /// check depends on that.
        /// </summary>
        object Call(int n, string method, params object[] args) =>
            typeof(F10T).Assembly.GetType($"AccOpt8DAL.F{n:00}T_DAL").GetMethod(method)?.Invoke(null, args);

        void AssertLines(int n, params object[] lines)
        {
            DataTable tb = UtiwakeData_DAL.GetUtiwakeData($"F{n:00}T", no, n);
            // Rows are compared by position, so the expected lines must come in the order
            // GetUtiwakeData returns them.
            Assert.Equal(lines.Length, tb.Rows.Count);
            for (int r = 0; r < lines.Length; r++)
            {
                foreach (PropertyInfo p in lines[r].GetType().GetProperties())
                {
                    // Each column value is converted to the property's type before the compare.
                    // F15T_Area is expected to be "" whatever the line held.
                    object expected = p.Name == "F15T_Area" ? "" : p.GetValue(lines[r]), actual = Convert.ChangeType(tb.Rows[r][p.Name], p.PropertyType);
                    Assert.True(Equals(expected, actual), $"{p.Name}: {expected} <> {actual}");
                }
            }
        }

        [Theory]
        [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)]
        [InlineData(8)] [InlineData(9)] [InlineData(10)] [InlineData(11)] [InlineData(12)] [InlineData(13)]
        [InlineData(14)] [InlineData(15)] [InlineData(16)] [InlineData(17)] [InlineData(18)] [InlineData(19)]
        public void LineIsInsertedUpdatedRenumberedAndDeleted(int n)
        {
            // Seeds 0, 100 and 200 give the three lines different values. changed keeps line
            // number 1, so it overwrites first.
            object first = Line(n, 1, 0), second = Line(n, 2, 100), changed = Line(n, 1, 200);

            Assert.Equal(true, Call(n, "InsertByUtiwakeID", first));
            Assert.Equal(true, Call(n, "InsertByUtiwakeID", second));
            AssertLines(n, first, second);

            Assert.Equal(true, Call(n, "UpdateDataByLineNo", changed));
            AssertLines(n, changed, second);

            object moved = Call(n, "UpdateLineNo", changed, 3);
            // Only forms 1, 4, 5, 6, 11, 12, 13 and 18 have UpdateLineNo. For the others Call
            // returns null.
            Assert.Equal(new[] { 1, 4, 5, 6, 11, 12, 13, 18 }.Contains(n), moved != null);
            if (moved != null)
            {
                Assert.Equal(true, moved);
                changed.GetType().GetProperty($"F{n:00}T_LineNo").SetValue(changed, 3);
                AssertLines(n, second, changed);
            }

            Assert.Equal(true, Call(n, "DeleteDataByLineNo", no, n, 2));
            AssertLines(n, changed);
        }

        // F20T has no DAL of its own; forms 20 and 21 share it and are read and cleared apart.
        [Fact]
        public void F20TLinesOfOneFormAreReadAndCleared()
        {
            foreach (int id in new[] { 21, 20, 21 })
            {
                int lineNo = TestDatabase.Count(db, "SELECT * FROM F20T WHERE F20T_KUIT_UtiwakeID = " + id) + 1;
                // The values follow the table's column order, and {lineNo}00 gives amounts of 100
                // and 200.
                Assert.True(db.executeUpdateQuery($"INSERT INTO F20T VALUES ({no}, {id}, {lineNo}, 0, N'雑損失', N'取引{lineNo}', N'相手', NULL, {lineNo}00, NULL)"));
            }

            DataTable tb = UtiwakeData_DAL.GetUtiwakeData("F20T", no, 21);
            Assert.Equal(new object[] { "取引1", "取引2" }, new[] { tb.Rows[0]["F20T_Deal"], tb.Rows[1]["F20T_Deal"] });
            Assert.Equal(200m, Convert.ToDecimal(tb.Rows[1]["F20T_Money"]));

            // Clearing form 21 leaves form 20's line in the shared table.
            Assert.True(UtiwakeData_DAL.DeleteUtiwakeByUtiwakeID("F20T", no, 21));
            Assert.Equal(0, UtiwakeData_DAL.GetUtiwakeData("F20T", no, 21).Rows.Count);
            Assert.Equal(1, UtiwakeData_DAL.GetUtiwakeData("F20T", no, 20).Rows.Count);
        }
    }
}
