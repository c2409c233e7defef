using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // A line's values by field number, checked against every seeded layout: each field of a
    // layout must give the value of the column that its IFMT_DBFieldNo points at. The base
    // layouts (EditID = form) and the print layouts (n x 100) use the older numbering, the 2024
    // layouts (n x 100 + 2200) the newer one; form 21 uses F20T.
    public class FieldLayoutTests
    {
        [Fact]
        public void EveryFieldOfEveryLayoutGivesItsColumn()
        {
            OPT8DBIF_DAL db = TestDatabase.Open("TFFIELD");
            var layouts = new HashSet<int>();
            var wrong = new List<string>();
            foreach (DataRow f in TestDatabase.Select(db, "SELECT * FROM IFMT WHERE IFMT_Attribute1 <> 0").Rows)
            {
                int editID = Convert.ToInt32(f["IFMT_KUIT_EditID"]), no = Convert.ToInt32(f["IFMT_No"]);
                // 1500 prints form 15 without its floor area (F15T_Area, always stored empty), so its
                // numbers 9 and 10 are not the base layout's, which F15T follows.
                if (editID == 1500)
                {
                    continue;
                }
                bool newer = editID > 2200;
                string table = $"F{Math.Min(newer ? editID / 100 - 22 : editID < 100 ? editID : editID / 100, 20):00}T";
                object line = TestDatabase.Line(table);
                MethodInfo get = line.GetType().GetMethod("GetValueByIFMTNo").MakeGenericMethod(typeof(object));
                Assert.True(!newer || get.GetParameters().Length == 2, $"{editID}: {table} has one numbering only");
                object value = get.Invoke(line, get.GetParameters().Length == 1 ? new object[] { no } : new object[] { no, newer });
                string column = UtiwakeData_DAL.GetColumnNameByTableNameWithDBFieldNo(table, Convert.ToInt32(f["IFMT_DBFieldNo"]));
                if (!Equals(line.GetType().GetProperty(column).GetValue(line), value))
                {
                    wrong.Add($"{editID}/{no} {column}: {value}");
                }
                // F16T's GetListData gives the fields in the order of their numbers.
                if (editID == 16 && ((F16T)line).GetListData()[no - 1] != Convert.ToString(value))
                {
                    wrong.Add($"{editID}/{no} GetListData");
                }
                layouts.Add(editID);
            }
            Assert.Empty(wrong);
            // 21 base layouts, 8 print layouts and 14 layouts of 2024.
            Assert.Equal(43, layouts.Count);
        }
    }
}
