/*
 * Collects one game's fixed values: icon ids, a delay, a line count, icon id groups and icon
 * comparer tables. Every member is a constant or a static readonly field, so the class has no
 * state to set up and no call order.
 */
using System;
using Monosyne.Renderers.Model;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.ReelsEngine;


namespace BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete
{
    static class DespicableWolfConstants
    {
        public const int ProgressiveId = 0;

        public const int WolfScatterId = 1;

        public const int ProgressiveIconId = 16;

        public const int WildToWolfId = 20;
        public const int WolfToWildId = 21;
        public const int HybridWolfToWildId = 22;
        public const int FakeHybridWolfId1 = 23;
        public const int FakeHybridWolfId2 = 24;

        public const int HybridWolfId = 15;
        public const int StickyWildId = 14;

        public const int GrandmaWolfId = 13;

        public const int FirstEmptyIconId = 17;
        public const int FirstEmptyIconReplaceId = 11;

        public const int SecondEmptyIconId = 18;
        public const int SecondEmptyIconReplaceId = 12;

        public const int StickyWildFakeId = 114;

        public const int EmptyProgressiveIconId = 19;

        public const int AfterStopDelay = 150;

        public const int RealLineCount = 80;

        /// <summary>
        /// Ids in this group are ordered by SimpleIconComparer.CompareIconsY through the last entry
        /// of both comparer tables below.
        /// </summary>
        public static readonly int[] BigIconIds = { 1, 2, 13, 20, 21, 22, 23, 24 };

        /// <summary>
        /// Built from StickyWildFakeId and HybridWolfId, so changing either constant changes this
        /// group and the first entry of both comparer tables.
        /// </summary>
        public static readonly int[] StickyIconIds = { StickyWildFakeId, HybridWolfId };

        public static readonly Tuple<int, int> RegularIconsBorders = new Tuple<int, int>(3, 13);

        /// <summary>
        /// Three groups, each paired with a comparer: the sticky ids and StickyWildId use
        /// CompareIconsInvertYandX, and the big icons use CompareIconsY.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new GroupsIconComparerInfo[]
        {
            new GroupsIconComparerInfo(StickyIconIds, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(new []{StickyWildId}, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(BigIconIds, SimpleIconComparer.CompareIconsY)
        };

        /// <summary>
        /// Same as IconComparerInfos without the StickyWildId group, so StickyWildId is in no group
        /// of this table.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] AnimIconComparerInfos = new GroupsIconComparerInfo[]
        {
            new GroupsIconComparerInfo(StickyIconIds, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(BigIconIds, SimpleIconComparer.CompareIconsY)
        };
    }
}
