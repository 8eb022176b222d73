/*
 * Holds the read-only settings of the fly-icon feature, which FlyIconFeatureComponent receives
 * through SetConfigDto.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon
{
    public class FlyIconFeatureConfigDto
    {
        public readonly string FlyIconPath;
        public readonly string FlyIconPinCenterId;
        /// <summary>
        /// Maps a collecting-item value from the start-game response to the icon id whose positions
        /// are collected.
        /// </summary>
        public readonly Dictionary<int, int> CollectingItemsMap;
        public readonly string ProgressiveBarSegmentationId;
        /// <summary>
        /// Number of item ids per icon id placed in the resource mapping; it does not depend on how
        /// many icons a spin lands.
        /// </summary>
        public readonly int IconsAmount;
        /// <summary>
        /// {0} takes the icon id and {1} the index within its group, so the default pattern gives
        /// item5_0 for the first icon of id 5.
        /// </summary>
        public readonly string FlyItemIdPattern;
        public readonly int FlyIconDuration;

        public FlyIconFeatureConfigDto(string flyIconPath, string flyIconPinCenterId, Dictionary<int, int> collectingItemsMap, string progressiveBarSegmentationId, int iconsAmount, string flyItemIdPattern = "item{0}_{1}", int flyIconDuration = 800)
        {
            FlyIconPath = flyIconPath;
            FlyIconPinCenterId = flyIconPinCenterId;
            CollectingItemsMap = collectingItemsMap;
            ProgressiveBarSegmentationId = progressiveBarSegmentationId;
            IconsAmount = iconsAmount;
            FlyItemIdPattern = flyItemIdPattern;
            FlyIconDuration = flyIconDuration;
        }
    }
}
