// Written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.GroupsIconComparer is used here but not held by this program.
// The draw order of icons in groups of top-most icons: icons of no group are drawn first, ordered by the comparison given;
// then each group in the order given, a later group above an earlier one, its icons ordered by the group's own
// comparison (else the one given). An id in several groups counts for the first.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class GroupsIconComparer : IComparer<IconsInfo>
    {
        private readonly GroupsIconComparerInfo[] _groups;
        private readonly Func<IconsInfo, IconsInfo, int> _iconComparer;
        private readonly Dictionary<int, int> _groupByIcon = new Dictionary<int, int>();

        public GroupsIconComparer(GroupsIconComparerInfo[] groups, Func<IconsInfo, IconsInfo, int> iconComparer)
        {
            _groups = groups ?? Array.Empty<GroupsIconComparerInfo>();
            _iconComparer = iconComparer;
            for (var i = 0; i < _groups.Length; i++)
                foreach (var iconId in _groups[i].TopMostVisibilityIcons)
                    if (!_groupByIcon.ContainsKey(iconId))
                        _groupByIcon[iconId] = i;
        }

        public int Compare(IconsInfo x, IconsInfo y)
        {
            var groupX = _groupByIcon.TryGetValue(x.Id, out var gx) ? gx : -1;
            var groupY = _groupByIcon.TryGetValue(y.Id, out var gy) ? gy : -1;
            if (groupX != groupY)
                return groupX.CompareTo(groupY);
            var compare = groupX >= 0 && _groups[groupX].CompareIcons != null ? _groups[groupX].CompareIcons : _iconComparer;
            return compare?.Invoke(x, y) ?? 0;
        }
    }
}
