// Stand-in written from the program's callers: Machines.Slots.Info.GroupsIconComparerInfo is used here but not held by this program.

namespace Machines.Slots.Info
{
    public partial class GroupsIconComparerInfo
    {
        public GroupsIconComparerInfo() { }
        public GroupsIconComparerInfo(int[] scatterIconsIds, dynamic compareIconsYandX) { }
    }
}
