// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo is used here but not held by this program.
// One group of icon ids drawn above the icons of no group, and how icons inside the group are ordered among themselves.
using System;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers
{
    public partial class GroupsIconComparerInfo
    {
        public GroupsIconComparerInfo(int[] topMostVisibilityIcons, Func<IconsInfo, IconsInfo, int> compareIcons)
        {
            TopMostVisibilityIcons = topMostVisibilityIcons ?? Array.Empty<int>();
            CompareIcons = compareIcons;
        }

        public int[] TopMostVisibilityIcons { get; }

        public Func<IconsInfo, IconsInfo, int> CompareIcons { get; }
    }
}
