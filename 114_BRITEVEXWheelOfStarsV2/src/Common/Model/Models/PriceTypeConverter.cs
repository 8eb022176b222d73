/*
 * Maps a price type string to the PriceType enum through a static lookup table and returns Unknown
 * for anything not in the table.
 */
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class PriceTypeConverter : IPriceTypeConverter
    {
        private static readonly Dictionary<string, PriceType> Map = new Dictionary<string, PriceType>()
        {
            {PriceTypeNames.Regular, PriceType.Regular},
            {PriceTypeNames.Special, PriceType.Special}
        };

        public PriceType ConvertToCardType(string priceType)
        {
            // Null or empty input returns Unknown here, because a null key would make the
            // dictionary lookup throw.
            if (string.IsNullOrEmpty(priceType)) return PriceType.Unknown;
            // The match is exact and case-sensitive, so "regular" gives Unknown.
            return Map.ContainsKey(priceType) ? Map[priceType] : PriceType.Unknown;
        }
    }
}
