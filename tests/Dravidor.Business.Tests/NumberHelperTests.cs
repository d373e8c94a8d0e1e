/*
 * Pins down the number helpers that pad, measure and step document-style numbers, and
 * NumberGenerator, which steps past numbers already in use.
 */
using Xunit;

namespace Dravidor.Business.Tests
{
    public class NumberHelperTests
    {
        [Theory]
        [InlineData(7, 3, "007")]
        [InlineData(1234, 3, "1234")]
        [InlineData(5, 0, "5")]
        public void PadWithZeroes(int value, int width, string expected)
        {
            // The width is a minimum: 1234 at width 3 is not cut, and width 0 adds nothing.
            Assert.Equal(expected, NumberHelper.PadWithZeroes(value, width));
        }

        [Theory]
        [InlineData("009", 3)]
        [InlineData("0", 0)]
        [InlineData("10", 0)]
        public void CalculateZeroPaddingKeepsLeadingZeroes(string number, int expected)
        {
            // Only a number that starts with a zero has a padding width: "009" gives 3, while "0"
            // and "10" give 0.
            Assert.Equal(expected, NumberHelper.CalculateZeroPadding(number));
        }

        [Theory]
        [InlineData("1", "2")]
        [InlineData("P09", "P10")]
        [InlineData("R99", "R100")]
        [InlineData("A", "B")]
        [InlineData("Z", "AA")]
        [InlineData("AZ", "BA")]
        [InlineData("ZZ", "AAA")]
        [InlineData("rev-z", "rev-aa")]
        [InlineData("2b", "2c")]
        [InlineData("A-", "A-")]
        [InlineData("", "")]
        [InlineData(null, "")]
        public void IncrementNumberOrBase26FromEnd(string value, string expected)
        {
            // Trailing digits step with carry, keeping their width (P09 to P10) or widening it
            // (R99 to R100). Trailing letters step in base 26 with the same case (Z to AA, rev-z
            // to rev-aa). A trailing sign that is neither a letter nor a digit leaves the value
            // unchanged, and null gives empty.
            Assert.Equal(expected, NumberHelper.IncrementNumberOrBase26FromEnd(value));
        }

        [Fact]
        public void NumberGeneratorSkipsNumbersInUseAndFailsWithEmpty()
        {
            // From D-101, d-102 counts as used despite its case, and so does D-103, so the next
            // free number is D-104.
            Assert.Equal("D-104", NumberGenerator.GetNextNumber("D-101", new[] { "d-102", "D-103", "D-105" }));
            // A start that cannot be stepped yields an empty string rather than the unchanged
            // number.
            Assert.Equal(string.Empty, NumberGenerator.GetNextNumber("A-", new string[0]));

            var generator = new NumberGenerator("09");
            // The generator remembers its last result, so successive calls give 10 and then 11.
            Assert.Equal("10", generator.GetNextNumber());
            Assert.Equal("11", generator.GetNextNumber());
        }
    }
}
