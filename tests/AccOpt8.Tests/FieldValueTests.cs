/*
 * Reads values from single lines of F08T, F09T and F20T through GetValueByIFMTNo. The field number
 * and the flag for the newer layout together choose the property, and its value is returned as the
 * type argument. The same property can sit at a different number in each layout.
 */
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // A line's values by field number, in the older and the newer (R6.3.1) layout.
    public class FieldValueTests
    {
        [Fact]
        public void F08T_NewerLayoutMovesNameAfterNumber()
        {
            // In the older layout the name is field 10 and the get date field 12. The newer layout
            // puts the number at 10 and moves the name and the date up by one.
            var line = new F08T { F08T_KDAT_No = 7, F08T_Kind = "土地", F08T_Number = "N-1", F08T_Name = "山田", F08T_GetDate = 20240401 };

            Assert.Equal("土地", line.GetValueByIFMTNo<string>(1, false));
            Assert.Equal("山田", line.GetValueByIFMTNo<string>(10, false));
            Assert.Equal(20240401, line.GetValueByIFMTNo<int>(12, false));
            Assert.Equal("N-1", line.GetValueByIFMTNo<string>(10, true));
            Assert.Equal("山田", line.GetValueByIFMTNo<string>(11, true));
            Assert.Equal(20240401, line.GetValueByIFMTNo<int>(13, true));
            // Field 13 of the older layout gives F08T_KDAT_No, 7 here.
            Assert.Equal(7, line.GetValueByIFMTNo<int>(13, false));
        }

        [Fact]
        public void F09T_NewerLayoutInsertsNumberAfterKind()
        {
            var line = new F09T { F09T_Kind = "約手", F09T_Number = "A01", F09T_Drawer = "甲社", F09T_Money = 5000m, F09T_Tekiyo = "摘要" };

            // In the older layout, field 0 is the drawer and field 7 the amount. The newer layout
            // puts the number at field 2, which moves the amount to 8 and F09T_Tekiyo to 9.
            Assert.Equal("甲社", line.GetValueByIFMTNo<string>(0, false));
            Assert.Equal(5000m, line.GetValueByIFMTNo<decimal>(7, false));
            Assert.Equal("A01", line.GetValueByIFMTNo<string>(2, true));
            Assert.Equal(5000m, line.GetValueByIFMTNo<decimal>(8, true));
            Assert.Equal("摘要", line.GetValueByIFMTNo<string>(9, true));
        }

        [Fact]
        public void F20T_NumberIsThirdOnlyInNewerLayout()
        {
            var line = new F20T { F20T_Deal = "売買", F20T_Name = "乙", F20T_Money = 12m, F20T_Number = "9" };

            // The same field number 3 gives the name in the older layout and the number in the
            // newer one.
            Assert.Equal("乙", line.GetValueByIFMTNo<string>(3, false));
            Assert.Equal("9", line.GetValueByIFMTNo<string>(3, true));
            Assert.Equal(12m, line.GetValueByIFMTNo<decimal>(6, true));
            // GetListData returns six strings: null where a property was not set, the amount as
            // "12", and the number last.
            Assert.Equal(new[] { null, "売買", "乙", null, "12", "9" }, line.GetListData());
        }
    }
}
