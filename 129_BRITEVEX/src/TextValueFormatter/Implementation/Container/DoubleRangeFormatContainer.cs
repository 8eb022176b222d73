/*
 * Container fixed to the double preset: the base constructor gets an empty array, and the
 * overridden RangeFormatterInfos property returns the double ranges.
 */
using System;
using BRITEVEX.TextValueFormatter.Model;


namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
    public class DoubleRangeFormatContainer : RangeFormatContainer
    {
        public DoubleRangeFormatContainer() : base(Array.Empty<RangeFormatterInfo>())
        {
        }

        protected override RangeFormatterInfo[] RangeFormatterInfos => RangeFormatterInfoPresets.DoubleRangeFormatterInfos;
    }
}
