/*
 * Converts dates between the Western and era forms through OPT8ADX_DAL. The conversion kind is
 * chosen by an OPT8OPT_DAL constant, and every call sits between ADXGetGengoCreate and
 * ADXGetGengoRelease. Numeric results come back in the ref date, string results in text, and a
 * date that cannot be converted answers -1.
 */
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // Era dates through the host stand-in (stubs/AccOpt8Com).
    public class EraDateTests
    {
        [Fact]
        public void EraChangesOnItsFirstDay()
        {
            var adx = new OPT8ADX_DAL();
            Assert.Equal(0, adx.ADXGetGengoCreate());

            // The numeric era form packs the era digit, a two-digit year, the month and the day.
            // 2019-04-30 gives 4310430 (era 4, year 31) and 2019-05-01 gives 5010501 (era 5, year
            // 1).
            long before = 20190430, first = 20190501;
            string text = "";
            Assert.Equal(0, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiNumber, ref before, ref text));
            Assert.Equal(0, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiNumber, ref first, ref text));
            Assert.Equal(4310430, before);
            Assert.Equal(5010501, first);

            long date = 20190430;
            // WarekiStringP gives the full era name with 年, 月 and 日, and WarekiString gives the
            // short form R01/05/01.
            Assert.Equal(0, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiStringP, ref date, ref text));
            Assert.Equal("平成31年04月30日", text);
            text = "";
            date = 20190501;
            Assert.Equal(0, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiString, ref date, ref text));
            Assert.Equal("R01/05/01", text);

            long era = 5010501;
            Assert.Equal(0, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_SeirekiNumber, ref era, ref text));
            Assert.Equal(20190501, era);

            // An impossible date (April 31) answers -1, and so does an era-5 date before the era's
            // first day.
            long noDate = 20190431;
            Assert.Equal(-1, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiNumber, ref noDate, ref text));
            long beforeEra = 5010430;
            Assert.Equal(-1, adx.GetADXComGengo(OPT8OPT_DAL.Gengo_SeirekiNumber, ref beforeEra, ref text));

            Assert.Equal(0, adx.ADXGetGengoRelease());
        }
    }
}
