/*
 * Maps in both directions between the string placement ids passed to the ad service and the
 * AdPlacement enum, from a single table; unknown input maps to AdPlacement.Undefined or to an
 * empty string rather than throwing.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.RewardedVideos.API;

namespace BRITEVEX.RewardedVideos.Model
{
    public static class AdPlacementStringConverter
    {
        private static readonly Dictionary<string, AdPlacement> StringToPlacementMap;
        private static readonly Dictionary<AdPlacement, string> PlacementToStringMap;

        static AdPlacementStringConverter()
        {
            StringToPlacementMap = new Dictionary<string, AdPlacement>
            {
                { "gcp", AdPlacement.GCPFreeze },
                { "SpecialBonus", AdPlacement.SpecialBonus }
            };

            // The reverse map is built by swapping keys and values, so each placement may appear
            // only once in the table; a second string for the same placement would make
            // ToDictionary throw inside the static constructor.
            PlacementToStringMap = StringToPlacementMap.ToDictionary(kp => kp.Value, kp => kp.Key);
        }

        public static bool IsPlacement(string placement)
        {
            return StringToPlacementMap.ContainsKey(placement);
        }

        public static AdPlacement ToPlacement(string placement)
        {
            if (StringToPlacementMap.TryGetValue(placement, out var adPlacement))
            {
                return adPlacement;
            }

            return AdPlacement.Undefined;
        }

        public static string ToStringPlacement(AdPlacement placement)
        {
            if (PlacementToStringMap.TryGetValue(placement, out var placementString))
            {
                return placementString; 
            }

            return string.Empty;
        }
    }
}
