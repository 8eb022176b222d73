// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers
{
    public partial class GroupsIconComparerInfo
    {
        public GroupsIconComparerInfo() { }
        public GroupsIconComparerInfo(int[] topMostVisibilityIcons, global::System.Func<global::BRITEVEX.ReelsEngine.IconsInfo, global::BRITEVEX.ReelsEngine.IconsInfo, int> compareIconsInvertYandX) { }
    }
}
