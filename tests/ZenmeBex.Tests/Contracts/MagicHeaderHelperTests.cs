/*
 * Checks that MagicHeaderHelper.Parse names the print language from a buffer's first bytes:
 * PostScript, PDF, PJL, PCL XL, ZIP and PCL escape. Anything else gives Unknown, including an
 * escape byte followed by a character no language starts with.
 */
using System.Text;
using Xunit;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Tests.Contracts
{
    public class MagicHeaderHelperTests
    {
        [Theory]
        [InlineData("%!PS", MagicHeader.Postscript)]
        [InlineData("%PDF", MagicHeader.Pdf)]
        [InlineData("\u001b%-1", MagicHeader.Pjl)]
        [InlineData(") HP", MagicHeader.Pclxl)]
        [InlineData("PK\u0003\u0004", MagicHeader.Zip)]
        [InlineData("\u001bE\u001b&", MagicHeader.Esc)]
        [InlineData("\u001b\u0010ab", MagicHeader.Unknown)]
        [InlineData("abcd", MagicHeader.Unknown)]
        public void DetectsThePrintLanguageFromTheFirstBytes(string start, MagicHeader expected)
        {
            // ASCII encoding turns each of these characters, all below 128, into one byte, so the
            // strings give exactly the bytes shown.
            Assert.Equal(expected, MagicHeaderHelper.Parse(Encoding.ASCII.GetBytes(start)));
        }
    }
}
