/*
 * Shared constant values for a slot game: icon and animation ids, scene paths, event and feature
 * ids, grid size and a lookup map.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game507
{
    public class LucyCasinoConstants
    {
        public const int FlyIconId = 3;

        public const int FlyIconAnimId = 19;

        public const string FlyIconsPath = "slot/popups/FlyIcon/scene.object";

        public const string FlyIconPinCenterId = "pin_icon";

        /// <summary>
        /// Format string with two placeholders, so string.Format(FlyItemIdPattern, 2, 4) gives
        /// "item_2_4".
        /// </summary>
        public const string FlyItemIdPattern = "item_{0}_{1}";

        public const string ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_507";

        public const string StartAnimIconEvent = "StartAnimIconEvent";

        public const int FlyIconDuration = 600;
        /// <summary>
        /// With SlotColumns this describes a 3 by 5 grid of 15 cells.
        /// </summary>
        public const int SlotRows = 3;
        public const int SlotColumns = 5;
        public const string TwinkIconFeatureId = "TwinkIconFeatureId";
        
        /// <summary>
        /// Only the field is read-only; the dictionary's entries can still be changed at run time.
        /// </summary>
        public static readonly Dictionary<int, int> CollectingItemsMap = new Dictionary<int, int>{{29, 5}};
    }
}
