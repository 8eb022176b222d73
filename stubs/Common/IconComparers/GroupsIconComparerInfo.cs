// Stand-in written from the program's callers: Common.IconComparers.GroupsIconComparerInfo is used here but not held by this program.

namespace Common.IconComparers
{
    public partial class GroupsIconComparerInfo
    {
        public GroupsIconComparerInfo() { }
        public GroupsIconComparerInfo(int[] arg0, dynamic compareIconsY) { }
    }
}
