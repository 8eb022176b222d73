/*
 * Container fixed to the default preset: the base constructor gets an empty array, and the
 * overridden RangeFormatterInfos property returns the default ranges.
 */
using System;
using BRITEVEX.TextValueFormatter.Model;


namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
    public class DefaultRangeFormatContainer : RangeFormatContainer
    {
        public DefaultRangeFormatContainer() : base(Array.Empty<RangeFormatterInfo>())
        {
        }

        protected override RangeFormatterInfo[] RangeFormatterInfos => RangeFormatterInfoPresets.DefaultRangeFormatterInfos;
    }
}
