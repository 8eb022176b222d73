/*
 * Constant values for a progress map: timings, scene item and state names, text ids, prize lookups
 * and pairs of visibility offsets. The prize data is read in two steps: MapSuperCoinGrabPrizeIndex
 * turns a map position into a prize index, and PrizeData turns that index into a multiplier and
 * layout. Every value in the first table lies between 4 and 12, and each of those is a key of
 * PrizeData, so both lookups resolve for any listed position. For example, position 18 gives index
 * 10, which gives PrizeData(8, 10).
 */
using System.Collections.Generic;
using Monosyne;

namespace BRITEVEX.GrizzlyKingMap
{
    public class GrizzlyKingMapConstants
    {
        public const int TransitionDelay = 3500;
        public const float IncrementAnimationTime = 3500;

        /// <summary>
        /// Format pattern for item node ids: string.Format with index 3 gives "item3".
        /// </summary>
        public const string ItemsPatternId = "item{0}";
        public const string AnimState = "anim";

        public const string MoveToCrystalAnim = "move_crystal";
        public const string MoveToTableAnim = "move_table";

        public const string DimState = "dim";
        public const string WinState = "win";
        public const string HideState = "hide";
        public const string DefaultState = "default";
        public const string ShowState = "show";
        public const string ItemTypeId = "PATH";
        public const string SuperCoinGrabTypeId = "REPEAT_WIN";

        public const string TableStartTextId = "txt_table_start";
        public const string TableExtraTextId = "txt_table_extra";
        public const string TableTotalTextId = "txt_table_total";

        /// <summary>
        /// Keys are map positions and values are prize indices. Positions not listed here have no
        /// entry, so a plain indexer lookup throws KeyNotFoundException for them.
        /// </summary>
        public static readonly Dictionary<int, int> MapSuperCoinGrabPrizeIndex = new Dictionary<int, int>
        {
            {4, 4},
            {9, 5},
            {12, 6},
            {18, 10},
            {22, 7},
            {25, 9},
            {31, 7},
            {35, 10},
            {40, 6},
            {44, 8},
            {48, 4},
            {53, 11},
            {56, 8},
            {62, 6},
            {66, 11},
            {69, 7},
            {75, 5},
            {79, 9},
            {84, 8},
            {88, 11},
            {92, 6},
            {100, 12}
        };

        /// <summary>
        /// Each entry's Layout equals its own key. Multipliers rise with the index, from 1 at index
        /// 4 to 25 at index 12.
        /// </summary>
        public static readonly Dictionary<int, PrizeData> PrizeData = new Dictionary<int, PrizeData>
        {
            {4, new PrizeData(1, 4)},
            {5, new PrizeData(2, 5)},
            {6, new PrizeData(3, 6)},
            {7, new PrizeData(4, 7)},
            {8, new PrizeData(5, 8)},
            {9, new PrizeData(6, 9)},
            {10, new PrizeData(8, 10)},
            {11, new PrizeData(10, 11)},
            {12, new PrizeData(25, 12)}
        };

        public static readonly KeyValuePair<int, int> ItemVisibilityBuffer =
            new KeyValuePair<int, int>(170, 0);

        public static readonly KeyValuePair<int, int> SuperCoinGrabItemVisibilityBuffer =
            new KeyValuePair<int, int>(220, -220);

        public static readonly KeyValuePair<int, int> Bg0VisibilityBuffer =
            new KeyValuePair<int, int>(1120, -1120);

        public static readonly KeyValuePair<int, int> Bg1VisibilityBuffer =
            new KeyValuePair<int, int>(1120, -1120);

        public static readonly KeyValuePair<int, int> Bg2VisibilityBuffer =
            new KeyValuePair<int, int>(1722, -1722);
    }

    /// <summary>
    /// Immutable pair: both values are set once in the constructor and exposed only through
    /// get-only properties.
    /// </summary>
    public class PrizeData
    {
        public PrizeData(int multiplier, int layout)
        {
            Multiplier = multiplier;
            Layout = layout;
        }

        public int Multiplier { get; }
        public int Layout { get; }
    }
}
