/*
 * Holds the fixed ids, animation state names, value format and icon index tables for game 457.
 * SlotComponents457 reads MeritsResourceId, passes TallIconsMapping to the fake reels rules
 * provider and uses ReplaceXInRowIconMapping as the x-in-row popup's ReplaceMap.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game457
{
    static class RobinHoodConstants
    {
        public const string MultiplayerAnimationId = "multiplier";
        public const string MultiplayerDisplayId = "fs_counter";

        public const string AnimateMultiplayerSetId = "AnimateMultiplayerSetId";
        public const string HideMultiplayerSetId = "HideMultiplayerSetId";

        public const string ShowMultiplayerState = "transition_fs";
        public const string AnimateMultiplayerState = "anim_fs";
        public const string HideMultiplayerState = "transition_regular";

        /// <summary>
        /// Composite format string: string.Format with 3 gives "x3".
        /// </summary>
        public const string MultiplayerValueFormat = "x{0}";

        public const string FreeSpinMultiplayerFeatureId = "FreeSpinMultiplayerFeature";

        public const int RetriggerScatterIconIndex = 17;
        public const int MeritsResourceId = 457;

        /**
        * Tall icons (3x5) to 2x5 icons mapping
        */
        public static readonly Dictionary<int, int> TallIconsMapping = new Dictionary<int, int>
        {
            {0, 21},
            {1, 21},
            {2, 22},
            {3, 23},
            {4, 24},
            {5, 25},
            {6, 26},
            {7, 27},
            {8, 28},
            {9, 29},
            {10, 30},
            {11, 31},
            {12, 32},
            {17, 21},
        };


        /// <summary>
        /// Uses the same targets as keys 3 through 12 of TallIconsMapping; keys 0, 1 and 17 are
        /// left out, so those indices pass through the popup unchanged.
        /// </summary>
        public static readonly Dictionary<int, int> ReplaceXInRowIconMapping = new Dictionary<int, int>
        {
            {3, 23},
            {4, 24},
            {5, 25},
            {6, 26},
            {7, 27},
            {8, 28},
            {9, 29},
            {10, 30},
            {11, 31},
            {12, 32},
        };
    }
}
