/*
 * Tests OPT8ADX_DAL's work file of data set entries and its byte-to-hex ID text, and checks how
 * OPT8OPT_DAL looks up a form's help context.
 */
using System.IO;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    public class HostWorkFileTests
    {
        [Fact]
        public void DatUnEnableRemovesTheDataSetFromTheWorkFile()
        {
            var adx = new OPT8ADX_DAL();
            string path = Path.GetTempPath() + "SACCOPT8DT";
            ADXDATA[] data = { new ADXDATA { DatNo = 1 }, new ADXDATA { DatNo = 2, DatkaishaName = "乙社" }, new ADXDATA { DatNo = 3 } };
            Assert.Equal(0, adx.ADXDATAFilePut(path, data));
            // The entry count is set by hand to match the three entries just written.
            adx.pDATACnt = 3;

            long count = 0;
            // Removing DatNo 2 leaves the count at 2 and entries 1 and 3, still in their order.
            Assert.Equal(0, adx.ADXDatUnEnable(2, ref count));

            ADXDATA[] back = null;
            Assert.Equal(0, adx.ADXDATAFileOutPut(path, ref back));
            Assert.Equal(2, count);
            Assert.Equal(new[] { 1, 3 }, System.Array.ConvertAll(back, d => d.DatNo));
            Assert.Equal(0, adx.ADXDATAFileClose(path));
            // Once the file is closed, reading it again returns -1.
            Assert.Equal(-1, adx.ADXDATAFileOutPut(path, ref back));
        }

        [Fact]
        public void GUIDConvertWritesTwoHexDigitsPerByte()
        {
            var id = new byte[16];
            id[0] = 0xAB;
            id[1] = 0x05;
            id[15] = 0xF0;
            string text = null;

            new OPT8ADX_DAL().GUIDConvert(id, ref text);

            // Every byte gives two uppercase hex digits after "0x", so 0x05 gives "05" and the 13
            // zero bytes give 26 zeros.
            Assert.Equal("0xAB05" + new string('0', 26) + "F0", text);
        }

        [Fact]
        public void MyHelpContextMatchesFormNamesExactly()
        {
            Assert.Equal(6, OPT8OPT_DAL.MyHelpContext("N010Win1"));
            // The lookup is case-sensitive: the same name in lowercase gives 0.
            Assert.Equal(0, OPT8OPT_DAL.MyHelpContext("n010win1"));
        }
    }
}
