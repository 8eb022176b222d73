/*
 * Maps an offer size string to FeatureOfferOptionType by upper-casing it with invariant culture
 * and looking it up in a fixed table, so "small", "Small" and "SMALL" all give Small. Any other
 * value gives Unknown and logs a warning.
 */
using System;
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.FeatureOffer.Enum
{
    
    public static class FeatureOfferStringToEnumConverter
    { 

        /// <summary>
        /// Keys are upper case, so lookups only match after the input is normalized.
        /// </summary>
        private static readonly Dictionary<string, FeatureOfferOptionType> DecoyOfferOptionSizes = new Dictionary<string, FeatureOfferOptionType>
        {
            {"SMALL",  FeatureOfferOptionType.Small},
            {"MEDIUM", FeatureOfferOptionType.Medium},
            {"LARGE", FeatureOfferOptionType.Large},
        };

        private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferStringToEnumConverter");

        public static FeatureOfferOptionType ConvertToDecoyOfferOptionSize (string stringValue)
        {
            var result = FeatureOfferOptionType.Unknown;
            // stringValue must not be null, because ToUpperInvariant is called on it directly.
            var normalizedString = stringValue.ToUpperInvariant();
            if (DecoyOfferOptionSizes.ContainsKey(normalizedString))
            {
                result = DecoyOfferOptionSizes[normalizedString];
            }
            else
            {
                Log.Warn($"Value '{stringValue}' is not supported for FeatureOfferOptionType enum");
            }

            return result;
        } 
    }
}
