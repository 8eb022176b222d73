// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory
// is used here but not held by this program. The machines hand it their groups of top-most icons: icons of no group are drawn
// first, kept together by id (as the render components' default comparer does); then each group in the order given, a later
// group above an earlier one, its icons ordered by the group's own comparison. An id in several groups counts for the first.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class GroupIconComparerFactory : IIconComparerFactory
    {
        private readonly GroupsIconComparerInfo[] _iconComparerInfos;

        public GroupIconComparerFactory(GroupsIconComparerInfo[] iconComparerInfos)
        {
            _iconComparerInfos = iconComparerInfos ?? Array.Empty<GroupsIconComparerInfo>();
        }

        public IComparer<IconsInfo> Create(SlotParams slotParams) => new GroupIconComparer(_iconComparerInfos);

        private sealed class GroupIconComparer : IComparer<IconsInfo>
        {
            private readonly GroupsIconComparerInfo[] _groups;
            private readonly Dictionary<int, int> _groupByIcon = new Dictionary<int, int>();
            private readonly DrawIconsTogetherComparer _ungrouped = new DrawIconsTogetherComparer();

            public GroupIconComparer(GroupsIconComparerInfo[] groups)
            {
                _groups = groups;
                for (var i = 0; i < groups.Length; i++)
                    foreach (var iconId in groups[i].TopMostVisibilityIcons)
                        if (!_groupByIcon.ContainsKey(iconId))
                            _groupByIcon[iconId] = i;
            }

            public int Compare(IconsInfo x, IconsInfo y)
            {
                var groupX = _groupByIcon.TryGetValue(x.Id, out var gx) ? gx : -1;
                var groupY = _groupByIcon.TryGetValue(y.Id, out var gy) ? gy : -1;
                if (groupX != groupY)
                    return groupX.CompareTo(groupY);
                if (groupX < 0 || _groups[groupX].CompareIcons == null)
                    return _ungrouped.Compare(x, y);
                return _groups[groupX].CompareIcons(x, y);
            }
        }
    }
}
