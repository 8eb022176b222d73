/*
 * Rewrites a spin's visible reel icons in place, using an icon group read from the spin's
 * FEATURE_MODE feature states. The map is keyed first by original icon id and then by group, so a
 * cell is swapped only when both keys match. TryReplaceIcons reports whether any cell changed.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game503.Slot.Icons
{
    public class GetMeAStoryIconReplacer : IIconReplacer
    {
        private readonly string _iconFeatureType;
        /// <summary>
        /// Outer key is the original icon id, inner key is the icon group from the feature state,
        /// and the value is the replacement id.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, int>> _replaceIconsMap;

        public GetMeAStoryIconReplacer(string iconFeatureType, Dictionary<int, Dictionary<int, int>> replaceIconsMap)
        {
            _iconFeatureType = iconFeatureType;
            _replaceIconsMap = replaceIconsMap;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool processed = false;

            var iconGroup = GetFeatureStateValue(iconReplaceContext.SpinResponse);

            // A group of zero or less, meaning no state had a positive value, leaves the reels
            // untouched and returns false.
            if (iconGroup > 0)
            {
                // Cells are assigned through the context's ViewReels indexers, so the caller sees
                // the replaced ids in the same collection.
                var originalViewReels = iconReplaceContext.ViewReels;

                for (int i = 0; i < originalViewReels.Count; i++)
                {
                    for (int j = 0; j < originalViewReels[i].Count; j++)
                    {
                        var originalIconId = originalViewReels[i][j];
                        // Example: with map {10: {2: 40}} and group 2, icon 10 becomes 40; with
                        // group 3 it stays 10.
                        if (_replaceIconsMap.ContainsKey(originalIconId) &&
                            _replaceIconsMap[originalIconId].TryGetValue(iconGroup, out var replacedIconId))
                        {
                            originalViewReels[i][j] = replacedIconId;
                            processed = true;
                        }
                    }
                }
            }

            return processed;
        }

        private int GetFeatureStateValue(SpinResponseEx spinResponse)
        {
            // The first FEATURE_MODE state with a positive value for the configured key wins, and
            // later states are not read.
            foreach (var featureState in spinResponse.FeatureStates.ByFeatureType("FEATURE_MODE"))
            {
                var iconGroup = featureState.GetFeatureStateValue(_iconFeatureType, Convert.ToInt32);
                if (iconGroup > 0)
                {
                    return iconGroup;
                }
            }

            return 0;
        }
    }
}
