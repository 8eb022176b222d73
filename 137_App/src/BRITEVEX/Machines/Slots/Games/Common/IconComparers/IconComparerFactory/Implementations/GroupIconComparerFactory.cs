// The machines' grouped draw order (BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory),
// written from the machine components that hand it to the icon renderers: icons of no group are drawn first (identical icons
// together), then each group's icons above the earlier groups, ordered by the group's comparison.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class GroupIconComparerFactory : IIconComparerFactory
    {
        private readonly GroupsIconComparerInfo[] _iconComparerInfos;

        public GroupIconComparerFactory(GroupsIconComparerInfo[] iconComparerInfos)
        {
            _iconComparerInfos = iconComparerInfos ?? new GroupsIconComparerInfo[0];
        }

        public IComparer<IconsInfo> Create(SlotParams slotParams) => new GroupComparer(_iconComparerInfos);

        private class GroupComparer : IComparer<IconsInfo>
        {
            private readonly GroupsIconComparerInfo[] _groups;
            private readonly IComparer<IconsInfo> _ungrouped = new DrawIconsTogetherComparer();

            public GroupComparer(GroupsIconComparerInfo[] groups)
            {
                _groups = groups;
            }

            public int Compare(IconsInfo x, IconsInfo y)
            {
                var xGroup = GroupOf(x);
                var yGroup = GroupOf(y);
                if (xGroup != yGroup)
                    return xGroup.CompareTo(yGroup);
                if (xGroup == 0)
                    return _ungrouped.Compare(x, y);
                var compare = _groups[xGroup - 1].CompareIcons;
                return compare != null ? compare(x, y) : _ungrouped.Compare(x, y);
            }

            /// <summary>The first group holding the icon, counted from 1; 0 for none.</summary>
            private int GroupOf(IconsInfo icon)
            {
                for (var i = 0; i < _groups.Length; i++)
                    if (_groups[i].TopMostVisibilityIcons.Contains(icon.Id))
                        return i + 1;
                return 0;
            }
        }
    }
}
