/*
 * Holds static configuration for a slot game with five reels, four rows and 50 lines. It defines
 * the groups of icon ids, a comparer for each group, icon replacement and remapping tables, and
 * weighted fake-reel destinations. All fields are const or static readonly, so their references
 * are fixed, and the other fields and constructors are built from these shared values.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game491
{
    public static class BaccaratConstants
    {
        public const int LinesCount = 50;
        public const int MysteryIconId = 12;
        public const int AddRedIconId = 18;
        public const int DelayBeforeFly = 900;
        public const int ProgressId = 0;
        public const int ProgressDelay = 500;
        public const string RedIconType = "red";
        public const string AddRedIconType = "red_0";
        public const string BlueIconType = "blue";
        public const string SegmentationFeatureId = "PROGRESSIVE_FEATURE_491";
        public const string IndicatorId = "indicator";

        public static readonly int[] WildIconsIds = new[] { 1, 21 };
        /// <summary>
        /// AddRedIconId is included by name, so changing that constant changes this scatter list
        /// and every table that reuses it.
        /// </summary>
        public static readonly int[] ScatterIconsIds = new[] { 15, 16, 17, AddRedIconId, 19, 20, 22, 23, 24, 25 };
        public static readonly int[] MysteryIconReplacingSource = new[]
        {
            1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11
        };

        public static readonly int[] CoinIconsIds = new[] { 13 };

        public static readonly int[] AllReels = { 0, 1, 2, 3, 4 };

        /// <summary>
        /// Scatter, wild and coin ids each get their own group, and all three groups use the same
        /// comparer.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
        {
            new GroupsIconComparerInfo(ScatterIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(WildIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(CoinIconsIds, SimpleIconComparer.CompareIconsYandX)
        };

        /// <summary>
        /// Key 21 is also a wild id. Its list is 2 through 11, which is MysteryIconReplacingSource
        /// without icon 1.
        /// </summary>
        public static readonly Dictionary<int, int[]> ReplaceIconsMap = new Dictionary<int, int[]>
        {
            {21, new[] {2, 3, 4, 5, 6, 7, 8, 9, 10, 11}}
        };

        /// <summary>
        /// Reuses the wild and scatter arrays above, so edits to those arrays reach SlotParams as
        /// well. The five reels rendered match the five indices in AllReels.
        /// </summary>
        public static readonly SlotParams SlotParams = new SlotParams(numberOfRows: 4, numberOfReelsToRender: 5, wildIconsIds: WildIconsIds, scatterIconsIds: ScatterIconsIds);

        public static readonly WinLinesMapping[] WinLinesMapping =
        {
            new WinLinesMapping(1, LinesCount),
        };

        /// <summary>
        /// The probabilities for one key add up to 1: here 0.71 + 0.29.
        /// </summary>
        public static readonly Dictionary<int, DestinationWithProbability[]> RegularFakeReelsMapping = new Dictionary<int, DestinationWithProbability[]>
        {
            {14, new[] { new DestinationWithProbability(15, 0.71), new DestinationWithProbability(16, 0.29)}},
        };

        /// <summary>
        /// Same source icon 14 as the regular table, with 0.95 + 0.05 = 1. Its destinations are 17
        /// and 18 instead of 15 and 16.
        /// </summary>
        public static readonly Dictionary<int, DestinationWithProbability[]> FreespinsFakeReelsMapping = new Dictionary<int, DestinationWithProbability[]>
        {
            {14, new[] { new DestinationWithProbability(17, 0.95), new DestinationWithProbability(AddRedIconId, 0.05)}},
        };

        public static readonly KeyValuePair<int, int>[] IconSoundMapping = 
        {
            new KeyValuePair<int, int>(1, 4),
            new KeyValuePair<int, int>(2, 4),
            new KeyValuePair<int, int>(3, 4),
            new KeyValuePair<int, int>(4, 4),
            new KeyValuePair<int, int>(5, 4),
            new KeyValuePair<int, int>(6, 4),
            new KeyValuePair<int, int>(7, 4),
            new KeyValuePair<int, int>(8, 10),
            new KeyValuePair<int, int>(9, 10),
            new KeyValuePair<int, int>(10, 10),
            new KeyValuePair<int, int>(11, 10),
            new KeyValuePair<int, int>(15, 0),
            new KeyValuePair<int, int>(16, 0),
            new KeyValuePair<int, int>(AddRedIconId, 17)
        };

        /// <summary>
        /// Pairs the free-spin destinations with the regular ones in order: 17 maps to 15 and 18
        /// maps to 16.
        /// </summary>
        public static readonly KeyValuePair<int, int>[] IconMapping =
        {
            new KeyValuePair<int, int>(17, 15),
            new KeyValuePair<int, int>(AddRedIconId, 16)
        };

        /// <summary>
        /// Keys 0 to 4 are the same values as AllReels. Every target is in ScatterIconsIds, and 21,
        /// a wild id, is skipped.
        /// </summary>
        public static readonly Dictionary<int, int> IconReplaceMapping = new Dictionary<int, int>
        {
            {0, 19},
            {1, 20},
            {2, 22},
            {3, 23},
            {4, 24},
        };
    }
}
