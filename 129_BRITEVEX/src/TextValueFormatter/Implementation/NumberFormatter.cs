/*
 * Picks a range preset by FormatterType once, in the constructor, wraps it in a
 * RangeFormatContainer and forwards every Format call to that container. The presets are static
 * fields, so GetRangeFormatterPreset hands out the same array instance on each call rather than a
 * new one.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.TextValueFormatter.Implementation
{
    public class NumberFormatter : IValueFormatter
    {
        private readonly IValueFormatter _formatter;

        public NumberFormatter(FormatterType type)
        {
            _formatter = new RangeFormatContainer(GetRangeFormatterPreset(type));
        }

        public string Format(double value)
        {
            return _formatter.Format(value);
        }

        /// <summary>
        /// Each listed FormatterType maps to one preset. Simple, and any value without a case such
        /// as a cast integer outside the enum, both fall back to SimpleRangeFormatContainer, so
        /// construction does not fail on an unknown type.
        /// </summary>
        private static RangeFormatterInfo[] GetRangeFormatterPreset(FormatterType type)
        {
            switch (type)
            {
                case FormatterType.Default:
                    return RangeFormatterInfoPresets.DefaultRangeFormatterInfos;
                case FormatterType.DoubleDefault:
                    return RangeFormatterInfoPresets.DoubleRangeFormatterInfos;
                case FormatterType.ShortDoubleDefault:
                    return RangeFormatterInfoPresets.ShortDoubleRangeFormatterInfos;
                case FormatterType.Short:
                    return RangeFormatterInfoPresets.ShortRangeFormatterInfos;
                case FormatterType.ShortWithoutFractional:
                    return RangeFormatterInfoPresets.ShortWithoutFractionalRangeFormatterInfos;
                case FormatterType.ShortOneFractional:
                    return RangeFormatterInfoPresets.ShortWithOneFractionalRangeFormatterInfos;
                case FormatterType.Simple:
                    return RangeFormatterInfoPresets.SimpleRangeFormatContainer;
                case FormatterType.SimpleAfterMultiplier:
                    return RangeFormatterInfoPresets.SimpleAfterMultiplierRangeFormatContainer;
                case FormatterType.SimpleBeforeMultiplier:
                    return RangeFormatterInfoPresets.SimpleBeforeMultiplierRangeFormatContainer;
                case FormatterType.SimpleLowRegisterBeforeMultiplier:
                    return RangeFormatterInfoPresets.SimpleLowRegisterBeforeMultiplierRangeFormatContainer;
				// The truncated variants cut the scaled value instead of rounding it, so 2999
				// reads "2.9K" here but "3K" under Short.
				case FormatterType.ShortTruncated:
					return RangeFormatterInfoPresets.ShortRangeTruncatedFormatterInfos;
                case FormatterType.ShortOneFractionalTruncated:
                    return RangeFormatterInfoPresets.ShortWithOneFractionalTruncatedRangeFormatterInfos;
                // One range over all doubles with "{0:0.00}", so 3 prints "3.00".
                case FormatterType.Fixed2Decimals:
                    return RangeFormatterInfoPresets.Fixed2DecimalsRangeFormatterInfos;
                default:
                    return RangeFormatterInfoPresets.SimpleRangeFormatContainer;
            }
        }
    }
}
