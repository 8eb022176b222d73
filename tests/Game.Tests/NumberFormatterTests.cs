/*
 * Checks NumberFormatter's output for each FormatterType preset against fixed strings. The cases
 * mark rounding against truncation: ShortOneFractional turns 1960 into "2.0K", while
 * ShortTruncated turns 1999 into "1.9K".
 */
using BRITEVEX.TextValueFormatter.Implementation;
using Xunit;

namespace Game.Tests
{
    /// <summary>Numbers formatted for display (129) with each FormatterType preset.</summary>
    public class NumberFormatterTests
    {
        /// <summary>
        /// Default keeps three decimals after scaling (1234567 → "1.235M"), while Simple drops the
        /// fraction and groups thousands (1234567.89 → "1,234,567").
        /// </summary>
        [Theory]
        [InlineData(FormatterType.Simple, 1234567.89, "1,234,567")]
        [InlineData(FormatterType.Default, 1234567, "1.235M")]
        [InlineData(FormatterType.DoubleDefault, 9999.99, "9,999.99")]
        [InlineData(FormatterType.Short, 1500, "1.5K")]
        [InlineData(FormatterType.ShortWithoutFractional, 1600, "2K")]
        [InlineData(FormatterType.ShortOneFractional, 1960, "2.0K")]
        [InlineData(FormatterType.SimpleAfterMultiplier, 5, "5x")]
        [InlineData(FormatterType.SimpleBeforeMultiplier, 5, "X5")]
        [InlineData(FormatterType.SimpleLowRegisterBeforeMultiplier, 5, "x5")]
        [InlineData(FormatterType.ShortTruncated, 1999, "1.9K")]
        [InlineData(FormatterType.ShortOneFractionalTruncated, 2000, "2.0K")]
        [InlineData(FormatterType.ShortDoubleDefault, 12345, "12.3K")]
        public void FormatsANumberWithEachPreset(FormatterType type, double value, string expected)
        {
            Assert.Equal(expected, new NumberFormatter(type).Format(value));
        }

        /// <summary>
        /// A value exactly at 1000 or 1000000 is shown in the larger unit, "1K" or "1M", not as
        /// "1000" or "1000K". No fraction digit is shown when it is zero.
        /// </summary>
        [Theory]
        [InlineData(FormatterType.ShortTruncated, 1000, "1K")]
        [InlineData(FormatterType.ShortTruncated, 1000000, "1M")]
        public void AValueOnARangeBoundaryTakesTheLaterRange(FormatterType type, double value, string expected)
        {
            Assert.Equal(expected, new NumberFormatter(type).Format(value));
        }
    }
}
