/*
 * Holds the fixed visual states of the 15-wedge wheel. Each WedgeConfig pairs a state event name
 * for a wedge's sector with one for its value text. The Apply methods push these through
 * WedgeComponent.SetCurrentState: first a full default or golden layout by index, then optional
 * overrides for a few sectors keyed by wedge index. The override maps use the sector ids 3, 4 and
 * 11 declared as constants here.
 */
using System.Collections.Generic;
using BRITEVEX.MegaBonus.View.Wheel;

namespace BRITEVEX.MegaBonus.Model
{
    public struct WedgeConfig
    {
        public readonly string WedgeLabel;
        public readonly string TextLabel;

        public WedgeConfig(string wedgeLabel, string textLabel)
        {
            WedgeLabel = wedgeLabel;
            TextLabel = textLabel;
        }
    }

    public static class WheelWedgesConfigs
    {
        /// <summary>
        /// Every full-layout Apply method indexes the wedge list from 0 to 14, so the list needs at
        /// least this many entries, which WheelComponent builds.
        /// </summary>
        public const int WedgesCount = 15;
        public const int BlackWedgesSectorId = 3;
        public const int TwoWhiteWedgesSectorId = 4;
        public const int WhiteWedgesSectorId = 11;

        public static void ApplyDefaultConfig(List<WedgeComponent> wedges)
        {
            for (var i = 0; i < WedgesCount; i++)
            {
                wedges[i].SetCurrentState(DefaultConfig[i]);
            }
        }

        public static void ApplyGoldenConfig(List<WedgeComponent> wedges)
        {
            for (var i = 0; i < WedgesCount; i++)
            {
                wedges[i].SetCurrentState(GoldenConfig[i]);
            }
        }

        /// <summary>
        /// Only the listed keys change, so apply a full layout first. A key outside the list's
        /// range throws, while a null wedge at a valid key is skipped.
        /// </summary>
        public static void ApplyBonusWedges(List<WedgeComponent> wedges, IDictionary<int, WedgeConfig> bonusWedges)
        {
            foreach (var bonusWedge in bonusWedges)
            {
                wedges[bonusWedge.Key]?.SetCurrentState(bonusWedge.Value);
            }
        }

        private static readonly WedgeConfig[] DefaultConfig =
        {
            new WedgeConfig("wedge_0", "wedge_default"),
            new WedgeConfig("wedge_4", "wedge_default"),
            new WedgeConfig("wedge_2", "wedge_default"),
            new WedgeConfig("wedge_0", "wedge_default"),
            new WedgeConfig("wedge_1", "wedge_default"),
            new WedgeConfig("wedge_2", "wedge_default"),
            new WedgeConfig("wedge_3", "wedge_default"),
            new WedgeConfig("wedge_4", "wedge_default"),
            new WedgeConfig("wedge_0", "wedge_default"),
            new WedgeConfig("wedge_1", "wedge_default"),
            new WedgeConfig("wedge_2", "wedge_default"),
            new WedgeConfig("wedge_3", "wedge_default"),
            new WedgeConfig("wedge_0", "wedge_default"),
            new WedgeConfig("wedge_1", "wedge_default"),
            new WedgeConfig("wedge_3", "wedge_default")
        };

        /// <summary>
        /// Same sector states as DefaultConfig, in the same order, but each text state matches its
        /// sector instead of the shared wedge_default text state.
        /// </summary>
        private static readonly WedgeConfig[] GoldenConfig =
        {
            new WedgeConfig("wedge_0", "wedge_0"),
            new WedgeConfig("wedge_4", "wedge_4"),
            new WedgeConfig("wedge_2", "wedge_2"),
            new WedgeConfig("wedge_0", "wedge_0"),
            new WedgeConfig("wedge_1", "wedge_1"),
            new WedgeConfig("wedge_2", "wedge_2"),
            new WedgeConfig("wedge_3", "wedge_3"),
            new WedgeConfig("wedge_4", "wedge_4"),
            new WedgeConfig("wedge_0", "wedge_0"),
            new WedgeConfig("wedge_1", "wedge_1"),
            new WedgeConfig("wedge_2", "wedge_2"),
            new WedgeConfig("wedge_3", "wedge_3"),
            new WedgeConfig("wedge_0", "wedge_0"),
            new WedgeConfig("wedge_1", "wedge_1"),
            new WedgeConfig("wedge_3", "wedge_3")
        };

        /// <summary>
        /// Overrides sector 3 with the black state and sector 11 with the white state, matching
        /// BlackWedgesSectorId and WhiteWedgesSectorId.
        /// </summary>
        public static IDictionary<int, WedgeConfig> BlackWhiteConfig = new Dictionary<int, WedgeConfig>()
        {
            {3, new WedgeConfig("wedge_black", "wedge_black")},
            {11, new WedgeConfig("wedge_white", "wedge_white")}
        };

        /// <summary>
        /// As BlackWhiteConfig, plus a white state at sector 4, TwoWhiteWedgesSectorId.
        /// </summary>
        public static IDictionary<int, WedgeConfig> DoubleWhiteConfig = new Dictionary<int, WedgeConfig>()
        {
            {3, new WedgeConfig("wedge_black", "wedge_black")},
            {4, new WedgeConfig("wedge_white", "wedge_white")},
            {11, new WedgeConfig("wedge_white", "wedge_white")}
        };
    }
}
