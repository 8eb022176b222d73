// The machines' draw-order group (BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo), written from the
// machine configurations that list them: icons drawn above the icons of no group, ordered among themselves by the comparison.
using System;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers
{
    public class GroupsIconComparerInfo
    {
        public GroupsIconComparerInfo(int[] topMostVisibilityIcons, Func<IconsInfo, IconsInfo, int> compareIcons)
        {
            TopMostVisibilityIcons = topMostVisibilityIcons ?? new int[0];
            CompareIcons = compareIcons;
        }

        /// <summary>The icon ids of the group.</summary>
        public int[] TopMostVisibilityIcons { get; }

        /// <summary>The order of two icons of the group.</summary>
        public Func<IconsInfo, IconsInfo, int> CompareIcons { get; }
    }
}
