/*
 * Tests ConversionBuilder's specification strings. Steps separated by ';' run in order on the
 * value. Parts separated by '+' are each converted from the same input and then joined. A step
 * that throws makes the whole conversion return the input unchanged. The last test checks that
 * Get's converter follows the specification it is given each time.
 */
using System.Threading.Tasks;
using Xunit;
using ZenmeBex.Contracts.Conversion;

namespace ZenmeBex.Tests.Contracts
{
    public class ConversionBuilderTests
    {
        [Fact]
        public void ConvertsACardNumberThroughAChainOfSteps()
        {
            // A reader sends hex; the stored number is decimal, padded to ten digits.
            var converter = ConversionBuilder.Create("Hex2Dec;LeftPadding(0,10)", false);

            // 0x1F is 31 in decimal, and LeftPadding(0,10) fills the left with '0' up to ten
            // characters, so "31" becomes "0000000031".
            Assert.Equal("0000000031", converter.Convert("1F"));
        }

        [Fact]
        public void LeftAppendPrependsAndRightAppendAppends()
        {
            Assert.Equal("0012", ConversionBuilder.Create("LeftAppend(00)", false).Convert("12"));
            Assert.Equal("1200", ConversionBuilder.Create("RightAppend(00)", false).Convert("12"));
        }

        [Fact]
        public void ChainsSeparatedByPlusAreJoined()
        {
            var converter = ConversionBuilder.Create("Substring(2) + Const(-) + Substring(-2)", false);

            // Substring(2) gives the first two characters "AB", Const(-) the literal "-", and
            // Substring(-2) the last two "EF".
            Assert.Equal("AB-EF", converter.Convert("ABCDEF"));
        }

        [Fact]
        public void AFailingStepGivesTheInputBack()
        {
            // "XYZ" is no hex number, so Hex2Dec throws and the original value is kept.
            Assert.Equal("XYZ", ConversionBuilder.Create("Hex2Dec;LeftPadding(0,10)", false).Convert("XYZ"));
        }

        [Fact]
        public void ASpaceSignPadsAndAnEmptyLeftStripEnds()
        {
            // Each conversion runs on its own task with a five-second wait, so a conversion that
            // never ends fails the test instead of hanging the run.
            var padded = Task.Run(() => ConversionBuilder.Create("LeftPadding( ,6)", false).Convert("12"));
            var stripped = Task.Run(() => ConversionBuilder.Create("LeftStrip()", false).Convert("0012"));

            Assert.True(padded.Wait(5000), "the padding did not end");
            Assert.Equal("    12", padded.Result);
            Assert.True(stripped.Wait(5000), "the strip did not end");
            // With an empty sign, LeftStrip must end and leave "0012" as it was.
            Assert.Equal("0012", stripped.Result);
        }

        [Fact]
        public void GetRebuildsTheConverterWhenTheConfigurationChanges()
        {
            Assert.Equal("31", ConversionBuilder.Get("Hex2Dec").Convert("1F"));
            Assert.Equal("1f", ConversionBuilder.Get("LowerCase").Convert("1F"));
            ConversionBuilder.Create("UpperCase");
            Assert.Equal("AB", ConversionBuilder.Get("UpperCase").Convert("ab"));
        }
    }
}
