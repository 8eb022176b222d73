/*
 * Converts a feature name into a ClanChallengesFeatureType, ignoring case, and returns Unknown
 * with an error log when parsing fails.
 */
using System;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Public
{
    public static class ClanChallengesFeatureTypeConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChallengesFeatureTypeConverter));

        public static ClanChallengesFeatureType ConvertToFeatureType(this string feature)
        {
            // Enum.TryParse also accepts numeric text, so a digit string parses even when no
            // member has that value.
            var cast = Enum.TryParse(feature, true, out ClanChallengesFeatureType featureType);
            if (!cast)
            {
                Log.Error($"Not possible to cast {feature} to a {nameof(ClanChallengesFeatureType)}");
            }

            return cast ? featureType : ClanChallengesFeatureType.Unknown;
        }
    }
}
